/*
 * Builds a static catalog of every skin image slot and groups it into named categories for
 * selection. The static constructor runs init, which appends one BmpDetail per slot to
 * mBmpDetailList in a fixed order, then calls initCategory to split that list into six groups
 * stored in mCategoryTable. Lookups assume each entry's list position equals its TBmpType integer
 * value. getBmpDetailByType indexes the list directly, while getSelectIndicesByType and
 * getCategoryByType turn a type into a group number and an offset inside that group.
 * getTypeByString goes the other way, from a group name and a description back to a type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using AndroidSkinTool.Forms;

namespace AndroidSkinTool
{
    /// <summary>
    /// 图片分类
    /// </summary>
    public class BmpAbout
    {
        /// <summary>
        /// Master list of slots, indexed by the integer value of TBmpType and replaced each time
        /// init runs.
        /// </summary>
        static private List<BmpDetail> mBmpDetailList;

        //类目
        static private ArrayList mCategoryList = new ArrayList();
        static private ArrayList mDetailCategoryList = new ArrayList();
        /// <summary>
        /// Maps each name from mCategoryList to an ArrayList of the BmpDetail entries in that
        /// group, kept in the order they were added.
        /// </summary>
        static private OrderMap mCategoryTable = new OrderMap();

        /// <summary>
        /// Static field initializers run before this body, so mCategoryList and mCategoryTable
        /// already exist when init reaches initCategory.
        /// </summary>
        static BmpAbout()
        {
            init();
        }

        public static void init()
        {
            // The addItem calls below must stay in TBmpType order, because getBmpDetailByType and
            // initCategory index this list by enum value. There are 48 entries in all: nine clock,
            // background and custom slots, followed by three weather icon sets of thirteen each.
            mBmpDetailList = new List<BmpDetail>();
            addItem(TBmpType.ETypeTimeHourTens,       "CT_TIME_HOUR_TENS",                "小时-十位数",               "n0.png");
            addItem(TBmpType.ETYpeTimeHourUnits,      "CT_TIME_HOUR_UNITS",               "小时-个位数",               "n9.png");
            addItem(TBmpType.ETypeTimeMinuteTens,     "CT_TIME_MINUTE_TENS",              "分钟-十位数",               "n5.png");
            addItem(TBmpType.ETypeTimeMinuteUnits,    "CT_TIME_MINUTE_UNITS",             "分钟-个位数",               "n8.png");
            addItem(TBmpType.ETypeTimeColon,          "CT_TIME_COLON",                    "时间-分割号",               "colon_b.png");
            addItem(TBmpType.ETypeTimeColonAuto,      "CT_TIME_COLON_AUTO",               "时间-分割号-自动",               "colon_b.png");
            addItem(TBmpType.ETypeTimeAMPM,           "CT_TIME_AMPM",                     "时间:AM/PM",                "w_amw.png");
            // Background and custom entries carry an empty file name. BmpInfo.getBmpFileName picks
            // their real file from the widget style or from the custom image name.
            addItem(TBmpType.ETypeBackground,         "CT_BACKGROUND",                    "背景",                    "");
            addItem(TBmpType.ETypeCustom,               "CT_CUSTOM",                    "自定义图片",                    "");
            //icon
            addItem(TBmpType.ETypeWeatherIconCur,       "CT_WEATHER_ICON_CURRENT",          "实况图标",                  "w0.png");
            addItem(TBmpType.ETypeWeatherIconFc0To12,   "CT_WEATHER_ICON_FORECAST_00_12",   "12小时预报图标",           "w0.png");
            addItem(TBmpType.ETypeWeatherIconFc12To24,  "CT_WEATHER_ICON_FORECAST_12_24",   "12-24小时预报图标",         "w0.png");
            addItem(TBmpType.ETypeWeatherIconFcDay1,    "CT_WEATHER_ICON_FORECAST_DAY_1",   "第1天白天预报图标",         "w0.png");
            addItem(TBmpType.ETypeWeatherIconFcDay2,    "CT_WEATHER_ICON_FORECAST_DAY_2",   "第2天白天预报图标",         "w0.png");
            addItem(TBmpType.ETypeWeatherIconFcDay3,    "CT_WEATHER_ICON_FORECAST_DAY_3",   "第3天白天预报图标",         "w0.png");
            addItem(TBmpType.ETypeWeatherIconFcDay4,    "CT_WEATHER_ICON_FORECAST_DAY_4",   "第4天白天预报图标",         "w0.png");
            addItem(TBmpType.ETypeWeatherIconFcDay5,    "CT_WEATHER_ICON_FORECAST_DAY_5",   "第5天白天预报图标",         "w0.png");
            // Night forecast slots default to a different file from the day slots. BmpInfo copies
            // this name through setType and loads it for weather types.
            addItem(TBmpType.ETypeWeatherIconFcNight1,  "CT_WEATHER_ICON_FORECAST_NIGHT_1", "第1天夜间预报图标",         "w30.png");
            addItem(TBmpType.ETypeWeatherIconFcNight2,  "CT_WEATHER_ICON_FORECAST_NIGHT_2", "第2天夜间预报图标",         "w30.png");
            addItem(TBmpType.ETypeWeatherIconFcNight3,  "CT_WEATHER_ICON_FORECAST_NIGHT_3", "第3天夜间预报图标",         "w30.png");
            addItem(TBmpType.ETypeWeatherIconFcNight4,  "CT_WEATHER_ICON_FORECAST_NIGHT_4", "第4天夜间预报图标",         "w30.png");
            addItem(TBmpType.ETypeWeatherIconFcNight5,  "CT_WEATHER_ICON_FORECAST_NIGHT_5", "第5天夜间预报图标",         "w30.png");
            //icon1
            addItem(TBmpType.ETypeWeatherIcon1Cur,       "CT_WEATHER_ICON1_CURRENT",          "实况图标",                  "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1Fc0To12,   "CT_WEATHER_ICON1_FORECAST_00_12",   "12小时预报图标",           "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1Fc12To24,  "CT_WEATHER_ICON1_FORECAST_12_24",   "12-24小时预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcDay1,    "CT_WEATHER_ICON1_FORECAST_DAY_1",   "第1天白天预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcDay2,    "CT_WEATHER_ICON1_FORECAST_DAY_2",   "第2天白天预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcDay3,    "CT_WEATHER_ICON1_FORECAST_DAY_3",   "第3天白天预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcDay4,    "CT_WEATHER_ICON1_FORECAST_DAY_4",   "第4天白天预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcDay5,    "CT_WEATHER_ICON1_FORECAST_DAY_5",   "第5天白天预报图标",         "x0.png");
            addItem(TBmpType.ETypeWeatherIcon1FcNight1,  "CT_WEATHER_ICON1_FORECAST_NIGHT_1", "第1天夜间预报图标",         "x30.png");
            addItem(TBmpType.ETypeWeatherIcon1FcNight2,  "CT_WEATHER_ICON1_FORECAST_NIGHT_2", "第2天夜间预报图标",         "x30.png");
            addItem(TBmpType.ETypeWeatherIcon1FcNight3,  "CT_WEATHER_ICON1_FORECAST_NIGHT_3", "第3天夜间预报图标",         "x30.png");
            addItem(TBmpType.ETypeWeatherIcon1FcNight4,  "CT_WEATHER_ICON1_FORECAST_NIGHT_4", "第4天夜间预报图标",         "x30.png");
            addItem(TBmpType.ETypeWeatherIcon1FcNight5,  "CT_WEATHER_ICON1_FORECAST_NIGHT_5", "第5天夜间预报图标",         "x30.png");
            //icon2
            addItem(TBmpType.ETypeWeatherIcon2Cur,       "CT_WEATHER_ICON2_CURRENT",          "实况图标",                  "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2Fc0To12,   "CT_WEATHER_ICON2_FORECAST_00_12",   "12小时预报图标",           "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2Fc12To24,  "CT_WEATHER_ICON2_FORECAST_12_24",   "12-24小时预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcDay1,    "CT_WEATHER_ICON2_FORECAST_DAY_1",   "第1天白天预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcDay2,    "CT_WEATHER_ICON2_FORECAST_DAY_2",   "第2天白天预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcDay3,    "CT_WEATHER_ICON2_FORECAST_DAY_3",   "第3天白天预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcDay4,    "CT_WEATHER_ICON2_FORECAST_DAY_4",   "第4天白天预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcDay5,    "CT_WEATHER_ICON2_FORECAST_DAY_5",   "第5天白天预报图标",         "y0.png");
            addItem(TBmpType.ETypeWeatherIcon2FcNight1,  "CT_WEATHER_ICON2_FORECAST_NIGHT_1", "第1天夜间预报图标",         "y30.png");
            addItem(TBmpType.ETypeWeatherIcon2FcNight2,  "CT_WEATHER_ICON2_FORECAST_NIGHT_2", "第2天夜间预报图标",         "y30.png");
            addItem(TBmpType.ETypeWeatherIcon2FcNight3,  "CT_WEATHER_ICON2_FORECAST_NIGHT_3", "第3天夜间预报图标",         "y30.png");
            addItem(TBmpType.ETypeWeatherIcon2FcNight4,  "CT_WEATHER_ICON2_FORECAST_NIGHT_4", "第4天夜间预报图标",         "y30.png");
            addItem(TBmpType.ETypeWeatherIcon2FcNight5,  "CT_WEATHER_ICON2_FORECAST_NIGHT_5", "第5天夜间预报图标",         "y30.png");
           

            // Grouping reads the list built above, so it must run after every addItem call.
            initCategory();
        }

        /// <summary>
        /// Walks the catalog once and starts a new group whenever the position equals the first
        /// type of a group. Every later entry joins the most recently opened group until the next
        /// start.
        /// </summary>
        private static void initCategory()
        {
            // Each time the loop opens a group it takes the next name in this order. These names
            // must therefore follow the same order as the group-start types in the switch below.
            mCategoryList.Add("时钟");
            mCategoryList.Add("背景");
            mCategoryList.Add("自定义图片");
            mCategoryList.Add("天气图标");
            mCategoryList.Add("天气图标1");
            mCategoryList.Add("天气图标2");

            ArrayList bmpList = null;
            int categoryIndex = 0;
            int bmpCount = getBmpDetailList().Count;
            for (int i = 0; i < bmpCount; i++)
            {
                // If TBmpType follows the addItem order, groups start at positions 0, 7, 8, 9, 22
                // and 35. That gives groups of 7, 1, 1, 13, 13 and 13 entries, which add up to the
                // 48 catalog entries.
                switch (i)
                {
                    case (int)TBmpType.ETypeTimeHourTens:
                    case (int)TBmpType.ETypeBackground:
                    case (int)TBmpType.ETypeCustom:
                    case (int)TBmpType.ETypeWeatherIconCur:
                    case (int)TBmpType.ETypeWeatherIcon1Cur:
                    case (int)TBmpType.ETypeWeatherIcon2Cur:
                        bmpList = new ArrayList();
                        getOrderMap().Add(mCategoryList[categoryIndex], bmpList);
                        ++categoryIndex;
                        break;
                    default:
                        break;
                }
                // Position 0 must be a group start; otherwise bmpList would still be null when the
                // first Add runs.
                BmpDetail item = getBmpDetailList()[i];
                bmpList.Add(item);
            }
        }

        /// <summary>
        /// Returns {category, offset within that category}, matching the grouping built by
        /// initCategory. Example: ETypeWeatherIcon1FcDay2 sits four entries after
        /// ETypeWeatherIcon1Cur in the addItem order, so the result is {4, 4}. Background and
        /// custom always give offset 0, and a value outside every range falls through to {0, 0}.
        /// </summary>
        public static int[] getSelectIndicesByType(TBmpType type)
        {
            int curCategory = 0;
            int curItemIndex = 0;
            int itemDetailType = (int)type;
            // Every type before ETypeBackground belongs to the clock group, so its offset is
            // simply its own value.
            if (itemDetailType >= 0 && itemDetailType < (int)TBmpType.ETypeBackground)
            {
                curCategory = 0;
                curItemIndex = itemDetailType;
            }
            else if (itemDetailType == (int)TBmpType.ETypeBackground)
            {
                curCategory = 1;
                curItemIndex = itemDetailType - (int)TBmpType.ETypeBackground;
            }
            else if (itemDetailType == (int)TBmpType.ETypeCustom)
            {
                curCategory = 2;
                curItemIndex = itemDetailType - (int)TBmpType.ETypeCustom;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIconCur && itemDetailType < (int)TBmpType.ETypeWeatherIcon1Cur)
            {
                curCategory = 3;
                curItemIndex = itemDetailType - (int)TBmpType.ETypeWeatherIconCur;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIcon1Cur && itemDetailType < (int)TBmpType.ETypeWeatherIcon2Cur)
            {
                curCategory = 4;
                curItemIndex = itemDetailType - (int)TBmpType.ETypeWeatherIcon1Cur;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIcon2Cur && itemDetailType <= (int)TBmpType.ETypeWeatherIcon2FcNight5)
            {
                curCategory = 5;
                curItemIndex = itemDetailType - (int)TBmpType.ETypeWeatherIcon2Cur;
            }
            return new int[] { curCategory, curItemIndex };
        }

        /// <summary>
        /// Uses the same ranges as getSelectIndicesByType but without the offset, so the two
        /// methods must be changed together. Unmatched values return 0.
        /// </summary>
        public static int getCategoryByType(TBmpType type)
        {
            int category = 0;
            int itemDetailType = (int)type;
            if (itemDetailType >= 0 && itemDetailType < (int)TBmpType.ETypeBackground)
            {
                category = 0;
            }
            else if (itemDetailType == (int)TBmpType.ETypeBackground)
            {
                category = 1;
            }
            else if (itemDetailType == (int)TBmpType.ETypeCustom)
            {
                category = 2;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIconCur && itemDetailType < (int)TBmpType.ETypeWeatherIcon1Cur)
            {
                category = 3;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIcon1Cur && itemDetailType < (int)TBmpType.ETypeWeatherIcon2Cur)
            {
                category = 4;
            }
            else if (itemDetailType >= (int)TBmpType.ETypeWeatherIcon2Cur && itemDetailType <= (int)TBmpType.ETypeWeatherIcon2FcNight5)
            {
                category = 5;
            }
            return category;
        }

        /// <summary>
        /// Appends to mBmpDetailList, so it can only run after init has created the list.
        /// </summary>
        private static void addItem(TBmpType type, string key, string desp, string fileName)
        {
            BmpDetail bmpDetail = new BmpDetail();
            bmpDetail.setInfos(type, key, desp, fileName);
            mBmpDetailList.Add(bmpDetail);
        }

        /// <summary>
        /// 获取图片详情列表
        /// </summary>
        public static List<BmpDetail> getBmpDetailList()
        {
            return mBmpDetailList;
        }

        /// <summary>
        /// Returns the shared table itself, so anything a caller adds or removes affects every
        /// later lookup.
        /// </summary>
        public static OrderMap getOrderMap()
        {
            return mCategoryTable;
        }

        /// <summary>
        /// 查找图片描述
        /// </summary>
        public static BmpDetail getBmpDetailByType(TBmpType type)
        {
            // Indexes by enum value, so a value outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            return mBmpDetailList[(int)type];
        }

        /// <summary>
        /// 根据大类和类型意义查找图片类型
        /// </summary>
        public static TBmpType getTypeByString(string category, string desp)
        {
            // category must be one of the six names added in initCategory. Descriptions repeat
            // across the three weather groups, which is why only the chosen group is searched, and
            // the first entry with a matching description wins.
            ArrayList detailList = (ArrayList)getOrderMap().Get(category);
            foreach (BmpDetail item in detailList)
            {
                if (desp.Equals(item.mDesp))
                {
                    return item.mType;
                }
            }
            // When nothing matches, the first clock type is returned instead of an error.
            return TBmpType.ETypeTimeHourTens;
        }
    }
}
