/*
 * Builds a fixed catalogue of text placeholders once, in the static constructor, and offers
 * lookups and string substitution over it. init adds each entry through addItem in a set order and
 * generates seven forecast fields for each of five days. It then groups the whole list into named
 * categories in textOrderMap. The replace methods walk the catalogue in that order, swapping each
 * placeholder key for its sample value or description, or a description back to its key.
 */
namespace AndroidSkinTool
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class TextAbout
    {
        /// <summary>
        /// Entries are kept in the order they are added. initTextCategory relies on that position.
        /// </summary>
        private static List<TextDetail> mTextDetails;
        /// <summary>
        /// Maps each category name to an ArrayList of its entries; filled by initTextCategory.
        /// </summary>
        private static OrderMap textOrderMap;

        /// <summary>
        /// textOrderMap must exist before init, since init ends by filling it.
        /// </summary>
        static TextAbout()
        {
            textOrderMap = new OrderMap();
            init();
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers alter the catalogue that
        /// the replace methods use.
        /// </summary>
        public static List<TextDetail> getTextDetails()
        {
            return mTextDetails;
        }

        /// <summary>
        /// Adds 36 single entries at positions 0 to 35, then 35 forecast entries at 36 to 70, for
        /// 71 in all.
        /// </summary>
        public static void init()
        {
            mTextDetails = new List<TextDetail>();
            addItem(TTextType.ETypeCustom, "$custom", "『自定义文本』", "请修改");
            addItem(TTextType.ETypeCustom, "$city_name", "『城市名』", "呼伦贝尔");
            addItem(TTextType.ETypeDateFormat1, "$date_short_type1", "『日期格式1』", "5月21日");
            addItem(TTextType.ETypeDateFormat2, "$date_short_type2", "『日期格式2』", "05-21");
            addItem(TTextType.ETypeDateFormat3, "$date_short_type3", "『日期格式3』", "05/21");
            addItem(TTextType.ETypeDateYear, "$date_year", "『单独年份』", "2013");
            addItem(TTextType.ETypeDateMonth, "$date_month", "『单独月份』", "5");
            addItem(TTextType.ETypeDateDay, "$date_day", "『单独日份』", "10");
            addItem(TTextType.ETypeDateEnMonth1, "$date_en_month1", "『英文月份全拼』", "January");
            addItem(TTextType.ETypeDateEnMonth2, "$date_en_month2", "『英文月份简写』", "Jan.");
            addItem(TTextType.ETypeCalendarFormat1, "$date_nl", "『农历格式1』", "十一月初五");
            addItem(TTextType.ETypeCalendarFormat2, "$date_nongli_type2", "『农历格式2』", "庚寅年十一月初五");
            addItem(TTextType.ETypeWeek1, "$week", "『当前星期 - 格式1』", "周一");
            addItem(TTextType.ETypeWeek2, "$cur_week_type2", "『当前星期 - 格式2』", "星期一");
            addItem(TTextType.ETypeWeek3, "$cur_week_type3", "『当前星期 - 格式3』", "一");
            addItem(TTextType.ETypeWeek4, "$cur_week_type4", "『当前星期 - 格式4』", "Monday");
            addItem(TTextType.ETypeWeek5, "$cur_week_type5", "『当前星期 - 格式5』", "Mon.");
            addItem(TTextType.ETypeTimeType1, "$time_type1", "『时间格式1』", "10点15分");
            addItem(TTextType.ETypeTimeType2, "$time_type2", "『时间格式2』", "10:15");
            addItem(TTextType.ETypeTimeOnlyHour1, "$time_hour_type1", "『时间 - 小时』", "10");
            addItem(TTextType.ETypeTimeOnlyMinute1, "$time_minute_type1", "『时间 - 分钟』", "15");
            addItem(TTextType.ETypeCurConditioin, "$w_cd_temp_type1", "『实况-温度』", "33");
            addItem(TTextType.ETypeCurDesp, "$w_cd_desp", "『实况-描述』", "多云转晴");
            addItem(TTextType.ETypeCurReleaseDate, "$w_cd_date", "『实况-数据发布日期』", "5月21日");
            addItem(TTextType.ETypeCurReleaseTime, "$w_cd_time", "『实况-数据发布时间』", "10:10");
            addItem(TTextType.ETypeUpdateDateAndTime, "$w_cd_update_time", "『数据同步日期和时间』", "2012-05-21 10:15");
            addItem(TTextType.ETypeUpdateDate, "$w_cd_update_date", "『数据同步日期』", "2012-05-21");
            addItem(TTextType.ETypeUpdateTime, "$w_cd_update_only_time", "『数据同步时间』", "10:15");
            addItem(TTextType.ETypeHumidity, "$w_cd_Humidity", "『湿度』", "70");
            addItem(TTextType.ETypeUv, "$w_cd_uv", "『紫外线指数』", "很强");
            addItem(TTextType.ETypeWind, "$w_cd_wind", "『风力描述』", "微风<3级");
            addItem(TTextType.ETypeSunrise, "$time_sunrise", "『日出时间』", "07:00");
            addItem(TTextType.ETypeSunset, "$time_sunset", "『日落时间』", "19:00");
            addItem(TTextType.ETypeSolarTerm, "$date_jq", "『下一个节气』", "距谷雨还有12天");
            addItem(TTextType.ETypeAqiIndex1, "$aqi_index_type1", "『空气指数』", "106");
            addItem(TTextType.ETypeAqiQualityDesp1, "$aqi_quality_desp_type1", "『空气质量』", "轻微污染");
            TTextType eTypeFcDayWeather1 = TTextType.ETypeFcDayWeather1;
            TTextType eTypeFcNightWeather1 = TTextType.ETypeFcNightWeather1;
            TTextType eTypeFcType1Date1 = TTextType.ETypeFcType1Date1;
            TTextType eTypeFcType2Date1 = TTextType.ETypeFcType2Date1;
            TTextType eTypeFcWeek1 = TTextType.ETypeFcWeek1;
            TTextType eTypeFcDayDesp1 = TTextType.ETypeFcDayDesp1;
            TTextType eTypeFcNightDesp1 = TTextType.ETypeFcNightDesp1;
            // Runs for days 1 to 5. Each of the seven type counters starts at its day-1 member and
            // moves up by one per day, so the enum must declare days 1 to 5 of each field
            // consecutively. For i = 3 the first entry gets type ETypeFcDayWeather1 + 2 and key
            // "$w_fd3_day_temp".
            for (int i = 1; i < 6; i++)
            {
                addItem(eTypeFcDayWeather1, "$w_fd" + i + "_day_temp", "『预报 第" + i + "日 白天最高气温』", "33");
                eTypeFcDayWeather1 = (TTextType)(((int)eTypeFcDayWeather1) + 1);
                addItem(eTypeFcNightWeather1, "$w_fd" + i + "_night_temp", "『预报 第" + i + "日 夜间最低气温』", "22");
                eTypeFcNightWeather1 = (TTextType)(((int)eTypeFcNightWeather1) + 1);
                // The sample date is built by appending the day number, so day 3 gives "5月13 日".
                addItem(eTypeFcType1Date1, "$w_fd" + i + "_date_type1", "『预报 第" + i + "日 日期格式1』", "5月1" + i + " 日");
                eTypeFcType1Date1 = (TTextType)(((int)eTypeFcType1Date1) + 1);
                addItem(eTypeFcType2Date1, "$w_fd" + i + "_date_type2", "『预报 第" + i + "日 日期格式2』", "05/1" + i);
                eTypeFcType2Date1 = (TTextType)(((int)eTypeFcType2Date1) + 1);
                addItem(eTypeFcWeek1, "$w_fd" + i + "_week", "『预报 第" + i + "日 星期』", "周三");
                eTypeFcWeek1 = (TTextType)(((int)eTypeFcWeek1) + 1);
                addItem(eTypeFcDayDesp1, "$w_fd" + i + "_day_desp", "『预报 第" + i + "日 白天天气描述』", "晴");
                eTypeFcDayDesp1 = (TTextType)(((int)eTypeFcDayDesp1) + 1);
                addItem(eTypeFcNightDesp1, "$w_fd" + i + "_night_desp", "『预报 第" + i + "日 晚间天气描述』", "多云");
                eTypeFcNightDesp1 = (TTextType)(((int)eTypeFcNightDesp1) + 1);
            }
            // Must run after every addItem call, because the category breaks are fixed positions
            // in the finished list.
            initTextCategory();
        }

        /// <summary>
        /// The first entry of the type, or null when there is none. ETypeCustom and ETypeCityName
        /// share 0, so both give the custom text entry.
        /// </summary>
        public static TextDetail getTextInfo(TTextType type)
        {
            return mTextDetails.Find(detail => detail.mType == type);
        }

        /// <summary>
        /// Appends in call order, which sets each entry's position for initTextCategory and the
        /// replace methods.
        /// </summary>
        private static void addItem(TTextType type, string key, string desp, string example)
        {
            TextDetail item = new TextDetail();
            item.setInfos(type, key, desp, example);
            mTextDetails.Add(item);
        }

        /// <summary>
        /// Groups consecutive entries under the eight headings, in order. A new group starts at
        /// indices 0, 1, 2, 17, 21, 33, 34 and 36. These are the first entries of custom, city,
        /// date, time, current weather, solar term, air index and forecast.
        /// </summary>
        private static void initTextCategory()
        {
            List<string> textNames = new List<string>();
            textNames.Add("自定义文字");
            textNames.Add("城市名");
            textNames.Add("日期");
            textNames.Add("时间");
            textNames.Add("当天天气相关");
            textNames.Add("节气");
            textNames.Add("空气指数");
            textNames.Add("预报与趋势相关");
            // Starts null; position 0 is a break, so a list exists before the first Add.
            ArrayList list = null;
            int index = 0;
            for (int i = 0; i < getTextDetails().Count; i++)
            {
                // The eight breaks match the eight names, so index reaches 7 at position 36, and
                // each later entry joins the forecast group. Inserting or removing an entry before
                // position 36 shifts these numbers, and they must then be updated.
                if (i == 0 || i == 1 || i == 2 || i == 17 || i == 21 || i == 33 || i == 34 || i == 36)
                {
                    list = new ArrayList();
                    textOrderMap.Add(textNames[index], list);
                    index++;
                }
                TextDetail info = getTextDetails()[i];
                list.Add(info);
            }
        }

        public static OrderMap getTextOrderMap()
        {
            return textOrderMap;
        }

        /// <summary>
        /// Replaces keys in catalogue order, so a key contained in a later key would be swapped
        /// first. For example, "$city_name $week" becomes "呼伦贝尔 周一". A string with no keys comes
        /// back unchanged.
        /// </summary>
        public static string replaceKeyToExample(string inString)
        {
            string str = inString;
            for (int i = 0; i < mTextDetails.Count; i++)
            {
                str = str.Replace(mTextDetails[i].mKey, mTextDetails[i].mExample);
            }
            return str;
        }

        /// <summary>
        /// Same walk as replaceKeyToExample, producing the bracketed descriptions.
        /// </summary>
        public static string replaceKeyToDesp(string inString)
        {
            string str = inString;
            for (int i = 0; i < mTextDetails.Count; i++)
            {
                str = str.Replace(mTextDetails[i].mKey, mTextDetails[i].mDetailDesp);
            }
            return str;
        }

        /// <summary>
        /// Inverse of replaceKeyToDesp. Each description is wrapped in 『』 and none contains those
        /// marks inside, so one description cannot match within another; for instance, 『日期格式1』 does
        /// not occur inside 『预报 第1日 日期格式1』.
        /// </summary>
        public static string replaceDespToKey(string inString)
        {
            string str = inString;
            for (int i = 0; i < mTextDetails.Count; i++)
            {
                str = str.Replace(mTextDetails[i].mDetailDesp, mTextDetails[i].mKey);
            }
            return str;
        }
    }
}
