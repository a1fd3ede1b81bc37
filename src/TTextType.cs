/*
 * Enumerates the kinds of text a widget element can show, each with an explicit integer code from
 * -1 to 69. The codes are grouped by topic: static text, date and lunar calendar formats, weekday,
 * time, current conditions, update time, other readings, and five-entry forecast groups. Every
 * value is written out, so inserting or reordering a name never shifts another name's code.
 */
namespace AndroidSkinTool
{
    public enum TTextType
    {
        ETypeNone = -1, // invalid
        ETypeCustom = 0, // static text
        /// <summary>
        /// Shares the value 0 with ETypeCustom, so both names denote the same code, and a switch
        /// statement cannot have separate cases for them.
        /// </summary>
        ETypeCityName = 0,

        ETypeDateFormat1 = 1, // 2012-09-12
        ETypeDateFormat2 = 2, // 2012年9月12日
        ETypeDateFormat3 = 3, // 2012/09/12
        ETypeDateYear = 4, // 2012年
        ETypeDateMonth = 5, // 9月
        ETypeDateDay = 6, // 12日
        ETypeDateEnMonth1 = 7,  // SEP
        ETypeDateEnMonth2 = 8,  // SEPT

        ETypeCalendarFormat1 = 9,  // 壬辰年八月廿四
        ETypeCalendarFormat2 = 10, // 龙年八月廿四

        ETypeWeek1 = 11, // 星期二
        ETypeWeek2 = 12, // 周二
        ETypeWeek3 = 13, // 二
        ETypeWeek4 = 14, // Mon
        ETypeWeek5 = 15, // Monday

        // time
        ETypeTimeType1 = 16, // 12:20
        ETypeTimeType2 = 17, // 12时20分
        ETypeTimeOnlyHour1 = 18,  // 12
        ETypeTimeOnlyMinute1 = 19, // 20

        // realtime info
        ETypeCurConditioin = 20,  
        ETypeCurDesp = 21,
        ETypeCurReleaseDate = 22,
        ETypeCurReleaseTime = 23,

        // update time
        ETypeUpdateDateAndTime = 24, // 0000-00-00 12:12
        ETypeUpdateDate = 25,
        ETypeUpdateTime = 26,

        ETypeHumidity = 27,
        ETypeUv = 28,
        ETypeWind = 29,
      
        ETypeSunrise = 30,
        ETypeSunset = 31,
       
        ETypeSolarTerm = 32,
   
        ETypeAqiIndex1 = 33,
        ETypeAqiQualityDesp1 = 34,

        // forecast day weather
        ETypeFcDayWeather1 = 35,
        ETypeFcDayWeather2 = 36,
        ETypeFcDayWeather3 = 37,
        ETypeFcDayWeather4 = 38,
        ETypeFcDayWeather5 = 39,

        // forecast night weather
        ETypeFcNightWeather1 = 40,
        ETypeFcNightWeather2 = 41,
        ETypeFcNightWeather3 = 42,
        ETypeFcNightWeather4 = 43,
        ETypeFcNightWeather5 = 44,

        // forecast date
        ETypeFcType1Date1 = 45, // 12-12
        ETypeFcType1Date2 = 46,
        ETypeFcType1Date3 = 47,
        ETypeFcType1Date4 = 48,
        ETypeFcType1Date5 = 49,

        // Type2: forecast date
        ETypeFcType2Date1 = 50, // 12/12
        ETypeFcType2Date2 = 51,
        ETypeFcType2Date3 = 52,
        ETypeFcType2Date4 = 53,
        ETypeFcType2Date5 = 54,

        // forecast week
        ETypeFcWeek1 = 55,
        ETypeFcWeek2 = 56,
        ETypeFcWeek3 = 57,
        ETypeFcWeek4 = 58,
        ETypeFcWeek5 = 59,

        // day description
        ETypeFcDayDesp1 = 60, // 晴
        ETypeFcDayDesp2 = 61,
        ETypeFcDayDesp3 = 62,
        ETypeFcDayDesp4 = 63,
        ETypeFcDayDesp5 = 64,

        // night description
        ETypeFcNightDesp1 = 65,  // 晴
        ETypeFcNightDesp2 = 66,
        ETypeFcNightDesp3 = 67,
        ETypeFcNightDesp4 = 68,
        ETypeFcNightDesp5 = 69,
    }

}
