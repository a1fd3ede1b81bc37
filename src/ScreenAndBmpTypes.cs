/*
 * Defines the enums for the supported screen resolutions and for the kinds of image drawn on a
 * widget. TScreenType values from 0 upward serve as list indexes in WidgetInfo, so their order
 * must match the size lists built there. TBmpType lists the clock parts, the background and a
 * custom image, then three weather icon groups with the same layout.
 */
namespace AndroidSkinTool
{
    public enum TScreenType
    {
        /// <summary>
        /// -1 marks no screen and keeps the first real resolution at index 0; used as a list index,
        /// it would be out of range.
        /// </summary>
        EScreenTypeNone = -1,

        EScreen_240x320,
        EScreen_240x400,
        EScreen_320x480,
        EScreen_480x800,
        EScreen_480x854,
        EScreen_540x960,
        EScreen_600x1024,
        EScreen_640x960,
        EScreen_720x1184,
        EScreen_720x1280,
        EScreen_800x1280,
        EScreenEnd
    }


    /// <summary>描画する画像の種類</summary>
    public enum TBmpType
    {
        ETypeTimeHourTens = 0,
        ETYpeTimeHourUnits,
        ETypeTimeMinuteTens,
        ETypeTimeMinuteUnits,
        ETypeTimeColon,
        ETypeTimeColonAuto,
        ETypeTimeAMPM,
        ETypeBackground,
        /// <summary>
        /// Custom is 8, so the weather groups occupy 9..21, 22..34 and 35..47, with thirteen values
        /// each in the same order.
        /// </summary>
        ETypeCustom,

        // weather [0] 左上
        ETypeWeatherIconCur,      // 現在の天気アイコン
        ETypeWeatherIconFc0To12,
        ETypeWeatherIconFc12To24,
        ETypeWeatherIconFcDay1,
        ETypeWeatherIconFcDay2,    // 明日
        ETypeWeatherIconFcDay3,    // 明後日
        ETypeWeatherIconFcDay4,    
        ETypeWeatherIconFcDay5,
        ETypeWeatherIconFcNight1,
        ETypeWeatherIconFcNight2,
        ETypeWeatherIconFcNight3,    
        ETypeWeatherIconFcNight4,
        ETypeWeatherIconFcNight5,

        // weather [1] 左下
        ETypeWeatherIcon1Cur,      // 現在の天気アイコン
        ETypeWeatherIcon1Fc0To12,
        ETypeWeatherIcon1Fc12To24,
        ETypeWeatherIcon1FcDay1,
        ETypeWeatherIcon1FcDay2,   // 明日
        ETypeWeatherIcon1FcDay3,   // 明後日
        ETypeWeatherIcon1FcDay4,    
        ETypeWeatherIcon1FcDay5,
        ETypeWeatherIcon1FcNight1,
        ETypeWeatherIcon1FcNight2,
        ETypeWeatherIcon1FcNight3,    
        ETypeWeatherIcon1FcNight4,
        ETypeWeatherIcon1FcNight5,

        // weather [2] 右下
        ETypeWeatherIcon2Cur,      // 現在の天気アイコン
        ETypeWeatherIcon2Fc0To12,
        ETypeWeatherIcon2Fc12To24,
        ETypeWeatherIcon2FcDay1,
        ETypeWeatherIcon2FcDay2,   // 明日
        ETypeWeatherIcon2FcDay3,   // 明後日
        ETypeWeatherIcon2FcDay4,    
        ETypeWeatherIcon2FcDay5,
        ETypeWeatherIcon2FcNight1,
        ETypeWeatherIcon2FcNight2,
        ETypeWeatherIcon2FcNight3,    
        ETypeWeatherIcon2FcNight4,
        ETypeWeatherIcon2FcNight5
    }
}
