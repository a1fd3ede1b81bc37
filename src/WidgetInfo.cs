/*
 * Builds static lookup tables of screen resolutions and per-layout widget pixel sizes, all indexed
 * by TScreenType. From them it derives the scale and canvas size used to draw a widget in a fixed
 * 350 x 600 editing area. WidgetInfo.init fills the lists, then creates one WidgetDetail per
 * screen and layout, each copying its widget size from the tables; init has to run before any
 * lookup, since the lists start null. calculateScales picks a detail with getDeskTopDetail and
 * sets both scales from its screen size, then calDefaultWidghtSize sets the canvas size. All of
 * this is kept in static fields that the getters return.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using AndroidSkinTool;

namespace AndroidSkinTool
{
    /// <summary>表示画面情報</summary>
    class WidgetDetail
    {
        /// <summary>画面の解像度</summary>
        public TScreenType mType;
        /// <summary>ウィジェット配置情報</summary>
        public TWidgetStyle mStyle;
        /// <summary>ウィジェットのサイズ[Px]</summary>
        public SizeF mWidgetRealSizePx;
        /// <summary>画面のサイズ[Px]</summary>
        public SizeF mScreenSizePx;

        /// <summary>デフォルトコンストラクタ</summary>
        public WidgetDetail()
        {
        }

        /// <summary>情報を設定</summary>
        public void setInfos(TScreenType type, TWidgetStyle style, SizeF screenSizePx)
        {
            mType = type;
            mStyle = style;
            mScreenSizePx = screenSizePx;
            // Must come after mType is set, since calWidgetRealSize indexes the size lists by it;
            // those lists must already exist, so this only works after WidgetInfo.init has built
            // them.
            calWidgetRealSize(mStyle);
        }

        /// <summary>ウィジェットの実サイズを計算する</summary>
        public void calWidgetRealSize(TWidgetStyle style)
        {
            // Each case copies one row of the matching size list, chosen by (int)mType; for
            // EScreen_480x800 (3) with 4x1 this gives 480 x 130. A style outside these four leaves
            // the size unchanged, and EScreenTypeNone (-1) or EScreenEnd (11) would fall outside
            // the list range.
            switch (style)
            {
                case TWidgetStyle.EWidgetStyle_4x1:
                    mWidgetRealSizePx.Width = WidgetInfo.mWidget4x1SizeList[(int)mType].Width;
                    mWidgetRealSizePx.Height = WidgetInfo.mWidget4x1SizeList[(int)mType].Height;
                    break;

                case TWidgetStyle.EWidgetStyle_4x2:
                    mWidgetRealSizePx.Width = WidgetInfo.mWidget4x2SizeList[(int)mType].Width;
                    mWidgetRealSizePx.Height = WidgetInfo.mWidget4x2SizeList[(int)mType].Height;
                    break;

                case TWidgetStyle.EWidgetStyle_5x1:
                    mWidgetRealSizePx.Width = WidgetInfo.mWidget5x1SizeList[(int)mType].Width;
                    mWidgetRealSizePx.Height = WidgetInfo.mWidget5x1SizeList[(int)mType].Height;
                    break;

                case TWidgetStyle.EWidgetStyle_5x2:
                    mWidgetRealSizePx.Width = WidgetInfo.mWidget5x2SizeList[(int)mType].Width;
                    mWidgetRealSizePx.Height = WidgetInfo.mWidget5x2SizeList[(int)mType].Height;
                    break;
            }
        }
    }


    /// <summary>WidgetInfoクラス</summary>
    class WidgetInfo
    {
        /// <summary>編集画面キャンバスサイズ</summary>
        private static int mCanvasWidthPx = 1;
        /// <summary>編集画面キャンバスサイズ</summary>
        private static int mCanvasHeightPx = 1;
        /// <summary>表示縮尺</summary>
        private static float mDrawScaleX = 1.0f;
        private static float mDrawScaleY = 1.0f;

        /// <summary>有効キャンバスサイズ[Px]</summary>
        public const float KValidCanvasWidth = 350.0f;
        /// <summary>
        /// Screen sizes are scaled into this fixed editing area, and its width becomes the canvas
        /// width.
        /// </summary>
        public const float KValidCanvasHeight = 600.0f;

        /// <summary>表示parameterリスト</summary>
        public static List<WidgetDetail> mDesktopDetailList;

        /// <summary>解像度リスト</summary>
        private static List<SizeF> mScreenSizeList;

        /// <summary>Widgetサイズリスト [4x1]</summary>
        public static List<SizeF> mWidget4x1SizeList;
        /// <summary>Widgetサイズリスト [4x2]</summary>
        public static List<SizeF> mWidget4x2SizeList;
        /// <summary>Widgetサイズリスト [5x1]</summary>
        public static List<SizeF> mWidget5x1SizeList;
        /// <summary>Widgetサイズリスト [5x2]</summary>
        public static List<SizeF> mWidget5x2SizeList;


        /// <summary>コンストラクタ</summary>
        public WidgetInfo()
        {
        }

        /// <summary>初期化</summary>
        public static void init()
        {
            //----------------------------------
            // 解像度リストを作る
            //----------------------------------
            // (1)
            mScreenSizeList = new List<SizeF>();
            // Entry i is the resolution for TScreenType value i, so the order here must follow the
            // enum; addItem reads it with (int)type.
            mScreenSizeList.Add(new SizeF(240.0f, 320.0f));     // T-01
            mScreenSizeList.Add(new SizeF(240.0f, 400.0f));     // P998
            mScreenSizeList.Add(new SizeF(320.0f, 480.0f));     // Grope
            mScreenSizeList.Add(new SizeF(480.0f, 800.0f));     // IS03,IS05,IS06,IS12S
            mScreenSizeList.Add(new SizeF(480.0f, 854.0f));     // Premier Light
            mScreenSizeList.Add(new SizeF(540.0f, 960.0f));     // N-01D
            mScreenSizeList.Add(new SizeF(600.0f, 1024.0f));    // IS12M
            mScreenSizeList.Add(new SizeF(640.0f, 960.0f));     // FUJITSU SH-13C
            mScreenSizeList.Add(new SizeF(720.0f, 1184.0f));    // ICONIA TAB
            mScreenSizeList.Add(new SizeF(720.0f, 1280.0f));    // IS11CA,IS11SH,SC01,SC-03D
            mScreenSizeList.Add(new SizeF(800.0f, 1280.0f));     // LGT-LYT9L,IS15SH

            //----------------------------------
            // Widgetのサイズリストを作る
            //----------------------------------
            mWidget4x1SizeList = new List<SizeF>();
            // Each widget size list likewise has eleven rows aligned with TScreenType, giving
            // width x height in pixels; for example, row 5 (540 x 960) gives 540 x 135 for 4x1 and
            // 540 x 305 for 4x2.
            mWidget4x1SizeList.Add(new SizeF(240.0f, 60.0f));
            mWidget4x1SizeList.Add(new SizeF(240.0f, 75.0f));
            mWidget4x1SizeList.Add(new SizeF(320.0f, 100.0f));
            mWidget4x1SizeList.Add(new SizeF(480.0f, 130.0f));
            mWidget4x1SizeList.Add(new SizeF(480.0f, 150.0f));
            mWidget4x1SizeList.Add(new SizeF(540.0f, 135.0f));
            mWidget4x1SizeList.Add(new SizeF(600.0f, 150.0f));
            mWidget4x1SizeList.Add(new SizeF(640.0f, 170.0f));
            mWidget4x1SizeList.Add(new SizeF(720.0f, 180.0f));
            mWidget4x1SizeList.Add(new SizeF(720.0f, 180.0f));
            mWidget4x1SizeList.Add(new SizeF(800.0f, 200.0f));

            mWidget4x2SizeList = new List<SizeF>();
            mWidget4x2SizeList.Add(new SizeF(240.0f, 125.0f));
            mWidget4x2SizeList.Add(new SizeF(240.0f, 160.0f));
            mWidget4x2SizeList.Add(new SizeF(320.0f, 190.0f));
            mWidget4x2SizeList.Add(new SizeF(480.0f, 280.0f));
            mWidget4x2SizeList.Add(new SizeF(480.0f, 300.0f));
            mWidget4x2SizeList.Add(new SizeF(540.0f, 305.0f));
            mWidget4x2SizeList.Add(new SizeF(600.0f, 320.0f));
            mWidget4x2SizeList.Add(new SizeF(640.0f, 350.0f));
            mWidget4x2SizeList.Add(new SizeF(720.0f, 390.0f));
            mWidget4x2SizeList.Add(new SizeF(720.0f, 390.0f));
            mWidget4x2SizeList.Add(new SizeF(800.0f, 475.0f));

            // The 5x1 rows hold the same values as the 4x1 rows.
            mWidget5x1SizeList = new List<SizeF>();
            mWidget5x1SizeList.Add(new SizeF(240.0f, 60.0f));
            mWidget5x1SizeList.Add(new SizeF(240.0f, 75.0f));
            mWidget5x1SizeList.Add(new SizeF(320.0f, 100.0f));
            mWidget5x1SizeList.Add(new SizeF(480.0f, 130.0f));
            mWidget5x1SizeList.Add(new SizeF(480.0f, 150.0f));
            mWidget5x1SizeList.Add(new SizeF(540.0f, 135.0f));
            mWidget5x1SizeList.Add(new SizeF(600.0f, 150.0f));
            mWidget5x1SizeList.Add(new SizeF(640.0f, 170.0f));
            mWidget5x1SizeList.Add(new SizeF(720.0f, 180.0f));
            mWidget5x1SizeList.Add(new SizeF(720.0f, 180.0f));
            mWidget5x1SizeList.Add(new SizeF(800.0f, 200.0f));

            // The 5x2 rows match 4x2 except row 7 (height 360 rather than 350) and row 10 (400
            // rather than 475).
            mWidget5x2SizeList = new List<SizeF>();
            mWidget5x2SizeList.Add(new SizeF(240.0f, 125.0f));
            mWidget5x2SizeList.Add(new SizeF(240.0f, 160.0f));
            mWidget5x2SizeList.Add(new SizeF(320.0f, 190.0f));
            mWidget5x2SizeList.Add(new SizeF(480.0f, 280.0f));
            mWidget5x2SizeList.Add(new SizeF(480.0f, 300.0f));
            mWidget5x2SizeList.Add(new SizeF(540.0f, 305.0f));
            mWidget5x2SizeList.Add(new SizeF(600.0f, 320.0f));
            mWidget5x2SizeList.Add(new SizeF(640.0f, 360.0f));
            mWidget5x2SizeList.Add(new SizeF(720.0f, 390.0f));
            mWidget5x2SizeList.Add(new SizeF(720.0f, 390.0f));
            mWidget5x2SizeList.Add(new SizeF(800.0f, 400.0f));

            //----------------------------------
            // デスクトップ情報をリスト登録
            //----------------------------------
            mDesktopDetailList = new List<WidgetDetail>();  
            // Runs only after all size lists exist, because each addItem reads them. Four entries
            // per screen yield 44 entries, and entry (int)type * 4 + k holds layout k in the order
            // 4x1, 4x2, 5x1, 5x2, so entry 0 is 240 x 320 with 4x1.
            addItem(TScreenType.EScreen_240x320);
            addItem(TScreenType.EScreen_240x400);
            addItem(TScreenType.EScreen_320x480);
            addItem(TScreenType.EScreen_480x800);
            addItem(TScreenType.EScreen_480x854);
            addItem(TScreenType.EScreen_540x960);
            addItem(TScreenType.EScreen_600x1024);
            addItem(TScreenType.EScreen_640x960);
            addItem(TScreenType.EScreen_720x1184);
            addItem(TScreenType.EScreen_720x1280);
            addItem(TScreenType.EScreen_800x1280);
        }

        /// <summary>該当するdesktopの情報を返す</summary>
        //----------------------------------
        public static WidgetDetail getDeskTopDetail(TScreenType type, TWidgetStyle style)
        {
            //----------------------------------
            for (int j = 0; j < mDesktopDetailList.Count; j++)
            {
                // A linear scan returns the first entry whose screen and layout both match; each
                // pair is added once, so the match is unique. When nothing matches, the method
                // falls back to entry 0, the 240 x 320 4x1 detail, instead of returning null.
                // Calling it before init throws, because the list is still null.
                var detail = mDesktopDetailList[j];
                if (detail.mType == type && detail.mStyle == style)
                {
                    return detail;
                }
            }

			//----------------------------------
			// 該当データが無いときは、最小のを返す
            //----------------------------------
			return mDesktopDetailList[0];
		}

        /// <summary>追加</summary>
        private static void addItem(TScreenType type)
		{
			// The screen size is looked up once and passed by value to all four details of this
			// screen.
			SizeF screenSizePx = mScreenSizeList[(int)type];

            // (1) EWidgetStyle_4x1 表示情報を登録
            //----------------------------------
            var detail1 = new WidgetDetail();
            // The four details are added in this order, so each screen's group lies contiguously
            // in the list.
            detail1.setInfos(type, TWidgetStyle.EWidgetStyle_4x1, screenSizePx);
			mDesktopDetailList.Add(detail1);

            // (2) EWidgetStyle_4x2 表示情報を登録
            //----------------------------------
            var detail2 = new WidgetDetail();
            detail2.setInfos(type, TWidgetStyle.EWidgetStyle_4x2, screenSizePx);
            mDesktopDetailList.Add(detail2);

            // (3) EWidgetStyle_5x1 表示情報を登録
            //----------------------------------
            var detail3 = new WidgetDetail();
            detail3.setInfos(type, TWidgetStyle.EWidgetStyle_5x1, screenSizePx);
            mDesktopDetailList.Add(detail3);

            // (4) EWidgetStyle_5x2 表示情報を登録
            //----------------------------------
            var detail4 = new WidgetDetail();
            detail4.setInfos(type, TWidgetStyle.EWidgetStyle_5x2, screenSizePx);
            mDesktopDetailList.Add(detail4);
        }

        /// <summary>デフォルトのWidghtのサイズを計算する</summary>
        //----------------------------------
        public static void calDefaultWidghtSize(TScreenType type, TWidgetStyle style)
        {
            // The detail is fetched only for its widget height; an unmatched pair uses the 240 x
            // 320 4x1 detail.
            var detail = getDeskTopDetail(type, style);

            // 横長
            //---------------------------- 
            mCanvasWidthPx = (int)KValidCanvasWidth;
            // The height scales the widget height by the X scale, not Y, so the widget keeps its
            // aspect ratio against the fixed 350 px width. For 480 x 800 with 4x1, mDrawScaleX =
            // 350 / 480 ≈ 0.729 and 130 x 0.729 ≈ 94.8, which the cast truncates to 94. Called
            // directly, this uses whatever scale the last calculateScales left, 1.0 at first.
            mCanvasHeightPx = (int)(detail.mWidgetRealSizePx.Height * mDrawScaleX);
        }

        //----------------------------------
        /// <summary>縮尺値を計算する</summary>
        public static void calculateScales(TScreenType type, TWidgetStyle style)
        {
            var detail = getDeskTopDetail(type, style);

            // Each axis is scaled on its own; for 480 x 800, the X scale is 350 / 480 ≈ 0.729 and
            // the Y scale is 600 / 800 = 0.75, so the two usually differ.
            mDrawScaleX = (KValidCanvasWidth) / detail.mScreenSizePx.Width;
            mDrawScaleY = (KValidCanvasHeight) / detail.mScreenSizePx.Height;

            // Must follow the scale assignment, because the canvas height is computed from the new
            // mDrawScaleX.
            calDefaultWidghtSize(type, style);
        }

        //----------------------------------
        /// <summary>描画用のクロックwidghtのwidghtの幅を取得</summary>
        public static int getCanvasWidth()
        {
            // Returns the value left by the last calDefaultWidghtSize: 350 once it has run and 1
            // before.
            return mCanvasWidthPx;
        }

        /// <summary>描画用のクロックwidght用ダイアログの高さを取得</summary>
        public static int getCanvasHeight()
        {
            // Before any calculateScales or calDefaultWidghtSize call, this is still 1.
            return mCanvasHeightPx;
        }

        /// <summary>X描画縮尺</summary>
        public static float getDrawScaleX()
        {
            // Both scale getters return 1.0 until calculateScales has run for some screen and
            // layout.
            return mDrawScaleX;
        }

        /// <summary>Y描画縮尺</summary>
        public static float getDrawScaleY()
        {
            return mDrawScaleY;
        }

    }
}
