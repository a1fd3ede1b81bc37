/*
 * Holds the application-wide choices for a skin in static fields and converts screen resolutions
 * and widget sizes between their enum values and display text. The static constructor fills
 * parallel string lists whose positions equal the enum integer values. The lookups index these
 * lists by cast, and the reverse lookups return the matching index as an enum. ScreenTypeItem and
 * WidgetStyleItem wrap one enum value with its cached text for the selection lists
 * mSelectScreenTypsItems and mSelectStyleItems.
 */
using System.Collections.Generic;
namespace AndroidSkinTool
{
    using System;

    public static class Gl
    {
        public const float KScreenSizeWidth = 360f;
        public const float KScreenSizeHeight = 600f;
        private const string RESOLUTION_240x320 = "240*320";
        private const string RESOLUTION_240x400 = "240*400";
        private const string RESOLUTION_320x480 = "320*480";
        private const string RESOLUTION_480x800 = "480*800";
        private const string RESOLUTION_480x854 = "480*854";
        private const string RESOLUTION_540x960 = "540*960";
        private const string RESOLUTION_600x1024 = "600*1024";
        private const string RESOLUTION_640x960 = "640*960";
        private const string RESOLUTION_720x1184 = "720*1184";
        private const string RESOLUTION_720x1280 = "720*1280";
        private const string RESOLUTION_800x1280 = "800*1280";
        private const string KSceenExample_240x320 = "机型: HTC G4,G8等";
        private const string KSceenExample_240x400 = "机型: 三星i5801等";
        private const string KSceenExample_320x480 = "机型: HTC G1,G2,G3等";
        private const string KSceenExample_480x800 = "机型: HTC G8等";
        private const string KSceenExample_480x854 = "机型: MOTO ME811等";
        private const string KSceenExample_540x960 = "机型: HTC G14,G18等";
        private const string KSceenExample_600x1024 = "机型: HTC Flyer等";
        private const string KSceenExample_640x960 = "机型: 魅族 M9等";
        private const string KSceenExample_720x1184 = "机型: 三星Galaxy Nexus等";
        private const string KSceenExample_720x1280 = "机型: MOTO XT928等";
        private const string KSceenExample_800x1280 = "机型: 三星 Galaxy Note";
        private const string WIDGET_TEXT_4x1 = "4x1";
        private const string WIDGET_TEXT_4x2 = "4x2";
        private const string WIDGET_TEXT_5x1 = "5x1";
        private const string WIDGET_TEXT_5x2 = "5x2";
        /// <summary>
        /// Unlike FileUtil's folder name, this one starts with a backslash.
        /// </summary>
        public const string KSkinElementFolder = @"\皮肤素材";
        public static string mSkinName;
        public static string mAuthorName;
        public static string mDesp;
        /// <summary>
        /// The constructor only creates these lists empty; nothing here adds to them.
        /// </summary>
        public static List<ScreenTypeItem> mSelectScreenTypsItems;
        public static List<WidgetStyleItem> mSelectStyleItems;
        private static List<string> mScreenTypeStrings;
        private static List<string> mScreenTypeExamples;
        private static List<string> mWidgetStyleString;
        public static TScreenType mCurScreenType;
        public static TWidgetStyle mCurWidgetStyle;
        public static bool mUseOrgNumIcon;
        public static bool mUseOrgBackground;
        public static bool mUseOrgWeatherIcon;
        public static string Typeface;
        public const string TypefaceDefault = "Droid.ttf";

        /// <summary>
        /// Fills the three lookup lists in enum order: the eleven resolutions, their example-device
        /// texts at the same positions, and the four widget sizes. Adding a screen type means
        /// adding its string and example at matching positions and an enum member at the same
        /// place.
        /// </summary>
        static Gl()
        {
            mSkinName = "";
            mAuthorName = "";
            mDesp = "";
            mSelectScreenTypsItems = new List<ScreenTypeItem>();
            mSelectStyleItems = new List<WidgetStyleItem>();
            mScreenTypeStrings = new List<string>();
            mScreenTypeExamples = new List<string>();
            mWidgetStyleString = new List<string>();
            // Defaults: 480*800 screen, 4x1 widget, original number and weather icons on, original
            // background off.
            mCurScreenType = TScreenType.EScreen_480x800;
            mCurWidgetStyle = TWidgetStyle.EWidgetStyle_4x1;
            mUseOrgNumIcon = true;
            mUseOrgBackground = false;
            mUseOrgWeatherIcon = true;
            Typeface = TypefaceDefault;
            mScreenTypeStrings.Add(RESOLUTION_240x320);
            mScreenTypeStrings.Add(RESOLUTION_240x400);
            mScreenTypeStrings.Add(RESOLUTION_320x480);
            mScreenTypeStrings.Add(RESOLUTION_480x800);
            mScreenTypeStrings.Add(RESOLUTION_480x854);
            mScreenTypeStrings.Add(RESOLUTION_540x960);
            mScreenTypeStrings.Add(RESOLUTION_600x1024);
            mScreenTypeStrings.Add(RESOLUTION_640x960);
            mScreenTypeStrings.Add(RESOLUTION_720x1184);
            mScreenTypeStrings.Add(RESOLUTION_720x1280);
            mScreenTypeStrings.Add(RESOLUTION_800x1280);
            mScreenTypeExamples.Add(KSceenExample_240x320);
            mScreenTypeExamples.Add(KSceenExample_240x400);
            mScreenTypeExamples.Add(KSceenExample_320x480);
            mScreenTypeExamples.Add(KSceenExample_480x800);
            mScreenTypeExamples.Add(KSceenExample_480x854);
            mScreenTypeExamples.Add(KSceenExample_540x960);
            mScreenTypeExamples.Add(KSceenExample_600x1024);
            mScreenTypeExamples.Add(KSceenExample_640x960);
            mScreenTypeExamples.Add(KSceenExample_720x1184);
            mScreenTypeExamples.Add(KSceenExample_720x1280);
            mScreenTypeExamples.Add(KSceenExample_800x1280);
            mWidgetStyleString.Add(WIDGET_TEXT_4x1);
            mWidgetStyleString.Add(WIDGET_TEXT_4x2);
            mWidgetStyleString.Add(WIDGET_TEXT_5x1);
            mWidgetStyleString.Add(WIDGET_TEXT_5x2);
        }

        /// <summary>
        /// Indexes by the enum's integer value, so a value outside 0 to 10 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string getScreenTypeStr(TScreenType type)
        {
            return mScreenTypeStrings[(int) type];
        }

        /// <summary>
        /// Uses the same index as getScreenTypeStr, so the example list must stay aligned with the
        /// resolution list.
        /// </summary>
        public static string getScreenExampleStr(TScreenType type)
        {
            return mScreenTypeExamples[(int) type];
        }

        /// <summary>
        /// Matches exactly and case-sensitively: "480*800" is at position 3 and gives
        /// (TScreenType)3, while "480x800" finds nothing and gives EScreenTypeNone.
        /// </summary>
        public static TScreenType getScreenType(string inString)
        {
            for (int i = 0; i < mScreenTypeStrings.Count; i++)
            {
                if (mScreenTypeStrings[i].Equals(inString))
                {
                    return (TScreenType) i;
                }
            }
            return TScreenType.EScreenTypeNone;
        }

        /// <summary>
        /// Valid only for 0 to 3; other values throw ArgumentOutOfRangeException.
        /// </summary>
        public static string getWidgetStyleStr(TWidgetStyle style)
        {
            return mWidgetStyleString[(int) style];
        }

        /// <summary>
        /// Reverse of getWidgetStyleStr: "5x1" gives (TWidgetStyle)2, and an unknown string gives
        /// EWidgetStyleNone.
        /// </summary>
        public static TWidgetStyle getWidgetStyle(string inString)
        {
            for (int i = 0; i < mWidgetStyleString.Count; i++)
            {
                if (mWidgetStyleString[i].Equals(inString))
                {
                    return (TWidgetStyle) i;
                }
            }
            return TWidgetStyle.EWidgetStyleNone;
        }

        /// <summary>
        /// Text and example are read once in the constructor, so the type passed in must be one of
        /// the eleven valid positions.
        /// </summary>
        public class ScreenTypeItem
        {
            private string mText;
            private TScreenType mType;
            private string mExample;

            public ScreenTypeItem(TScreenType type)
            {
                this.mType = type;
                this.mText = Gl.getScreenTypeStr(type);
                this.mExample = Gl.getScreenExampleStr(type);
            }

            public string getText()
            {
                return this.mText;
            }

            public TScreenType getScreenType()
            {
                return this.mType;
            }

            public string getExample()
            {
                return this.mExample;
            }
        }

        /// <summary>
        /// Keeps its display text in step with its style: both the constructor and setWidgetStyle
        /// refresh mText through getWidgetStyleStr.
        /// </summary>
        public class WidgetStyleItem
        {
            private string mText;
            private TWidgetStyle mWidgetStyle;

            public WidgetStyleItem(TWidgetStyle style)
            {
                this.mWidgetStyle = style;
                this.mText = Gl.getWidgetStyleStr(this.mWidgetStyle);
            }

            public string getWidgetDesp()
            {
                return this.mText;
            }

            public TWidgetStyle getWidgetStyle()
            {
                return this.mWidgetStyle;
            }

            public void setWidgetStyle(TWidgetStyle style)
            {
                this.mWidgetStyle = style;
                this.mText = Gl.getWidgetStyleStr(this.mWidgetStyle);
            }
        }
    }
}
