/*
 * Main editor window for widget skins. Construction builds two off-screen bitmaps, fills the
 * alignment and direction combo boxes and the numeric ranges, loads fonts into a private
 * collection, and then opens the skin directory. Choosing a resolution stores the new screen type
 * in Gl and calls loadCurSkinElement. That method finds or generates the SkinInfo for the current
 * screen type and widget style, refills the text and bitmap lists, and clips the bitmap buffer to
 * the canvas. Most shared state lives in the static Gl, and CommonUtil.m_FrmMain gives other code
 * a handle to this form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace AndroidSkinTool.Forms
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region 设置类
        private const int KErrNotFound = -1;

        /// <summary>
        /// The three alignment labels are added to cb_Align in this order, so item 0 is left, 1 is
        /// centre and 2 is right.
        /// </summary>
        private const string KAlignLeft = "居左";

        private const string KAlignCenter = "居中";

        private const string KAlignRight = "居右";

        /// <summary>
        /// Added to cb_Direction in this order, so item 0 is horizontal and item 1 is vertical.
        /// </summary>
        private const string KDirectionHorizontal = "横向";

        private const string KDirectionVertical = "纵向";

        private const int KOffsetSmall = 1;

        private const int KOffsetBig = 5;

        /// <summary>
        /// Origin of the widget canvas inside the bitmap buffer; setClippingRect starts its clip
        /// rectangle at (4, 60).
        /// </summary>
        private const int KDrawOffsetX = 4;

        private const int KDrawOffsetY = 60;

        private const int KKeyInterval = 150;

        /// <summary>
        /// Pattern that accepts one or more hexadecimal digits and nothing else.
        /// </summary>
        private const string KHexRange = "^[0-9a-fA-F]+$";

        private const string KFixZeroColorChar = "0";

        /// <summary>
        /// Stays null until a skin is opened; buttonAddResolution_Click returns early while it is
        /// null, and LoadFont(true) reads its typeface.
        /// </summary>
        private SkinXmlLoader mSkinXmlLoader;

        /// <summary>
        /// Raised while init and LoadFont fill controls from code, and lowered again when they
        /// finish.
        /// </summary>
        private bool mInit;

        private FieldInfo mSelectedFieldInfo;

        /// <summary>
        /// Screen type in use before the last switch in listBoxResolution_SelectedIndexChanged;
        /// loadCurSkinElement passes it as the source when it generates a skin for a screen type
        /// that has none.
        /// </summary>
        private TScreenType mPreviousScreenType;

        /// <summary>
        /// Set by the list rebuilds and modifyBaseInfo, and cleared at the end of reOpenSkinDir.
        /// </summary>
        private bool mNeedSaveWhenExit;

        /// <summary>
        /// Created on the first paint from pbMain.CreateGraphics and kept afterwards, rather than
        /// taken from each paint event.
        /// </summary>
        private Graphics mGraphics = null;
        private Graphics mTextGraphics = null;
        /// <summary>
        /// Buffers and their Graphics are sized to Gl.KScreenSizeWidth by Gl.KScreenSizeHeight in
        /// initBuffers and live as long as the form.
        /// </summary>
        private Graphics mBmpGraphics = null;
        private Bitmap mBmpBuffer = null;
        private Bitmap mTextBuffer = null;

        /// <summary>
        /// AddFont compares this collection's family count with the cb_Font item count to tell
        /// whether a font file brought in a new family.
        /// </summary>
        private PrivateFontCollection mPfc = new PrivateFontCollection();

        private bool mFixXY = false;
        private bool mIsFixingXY = false;
        private double mFixXYScale = 0.0;

        private Boolean m_NeedSave = false;

        private Font mMyFont;
        private FontFamily mFontFamily;

        /// <summary>
        /// Set by loadCurSkinElement; saveNewSkinInfo and modifyBaseInfo write into it without a
        /// null check.
        /// </summary>
        SkinInfo mCurSkinInfo = null;
        bool mNeedRemoveHighlight = false;

        /// <summary>
        /// Windows message id for WM_SYSCOMMAND and the SC_CLOSE command value.
        /// </summary>
        const int KWmSysCommand = 0x0112;
        const int KScClose = 0xF060;

        Dictionary<string, string> txtNameTypeMap = new Dictionary<string, string>();

        Dictionary<string, string> picNameTypeMap = new Dictionary<string, string>();

        /// <summary>
        /// Filled by initPath from FileUtil.getDefaultBackPicPath.
        /// </summary>
        string mBackPath = "";

        bool mArrowBtnDown = false;

        private Timer mPressTimer = new Timer();

        /// <summary>
        /// When set, setClippingRect draws it at (0, 0) before the canvas clip is applied.
        /// </summary>
        private Bitmap mBkgImage = null;

        const int KKeyValueDelete = (int)Keys.Delete;

        private Point mDragStartPos = new Point();
        private bool mStartDrag = false;

        private Point m_PreviewBasePoint = new Point(0, 0);

        /// <summary>
        /// Scale steps of one tenth and one hundredth.
        /// </summary>
        const float KIncreaseTenth = 0.1f;

        const float KIncreasePercent = 0.01f;

        #endregion
        
        private bool isControlPressed = false; //按ctrl的状态
        int ClickCount = 0; //选择皮肤文字与图片的数目
        Button NowClickBtn = null; //用来判断选择的所有文字
        SkinInfo baseSkinInfo; //用来缓存当前皮肤的样式
        bool pastePressed = false; //粘贴的状态
       
        #region C#设计器中的控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.Panel pbMain;
        private System.Windows.Forms.GroupBox groupBoxResolution;
        private System.Windows.Forms.ListBox listBoxResolution;
        private System.Windows.Forms.Button buttonAddResolution;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出不保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 教程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.GroupBox gbUnitsShow;
        private System.Windows.Forms.ListBox lstTextUnits;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.Button btnSelectBg;
        private System.Windows.Forms.GroupBox gbSupportStyle;
        private System.Windows.Forms.ListBox lstSupportStyle;
        private System.Windows.Forms.Button btnAddDesktopStype;
        private System.Windows.Forms.Button btnSaveSkin;
        internal System.Windows.Forms.GroupBox gb_Attributes;
        private System.Windows.Forms.Button btnAddField;
        private System.Windows.Forms.Panel pnlShadowsColor;
        private System.Windows.Forms.Panel pnlColor;
        internal System.Windows.Forms.ComboBox cb_Align;
        internal System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown ncd_height;
        private System.Windows.Forms.NumericUpDown ncd_width;
        private System.Windows.Forms.NumericUpDown ncd_offsety;
        private System.Windows.Forms.NumericUpDown ncd_offsetx;
        private System.Windows.Forms.NumericUpDown ncd_y;
        private System.Windows.Forms.NumericUpDown ncd_size;
        private System.Windows.Forms.NumericUpDown ncd_x;
        internal System.Windows.Forms.PictureBox pb_resource_preview;
        internal System.Windows.Forms.ComboBox cb_type;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Button btnOpenPicture;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Button btnShadowsColor;
        internal System.Windows.Forms.Button btnColor;
        internal System.Windows.Forms.TextBox tbShadowColors;
        internal System.Windows.Forms.TextBox tbTextKey;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.TextBox tbColor;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.CheckBox cbUseShadows;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Button btnRefresh;
        internal System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cbFixXY;
        private System.Windows.Forms.NumericUpDown ncd_BlurSize;
        internal System.Windows.Forms.Label Label5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.Button btnMakeSkinToMja;
        internal System.Windows.Forms.ComboBox cb_Direction;
        private System.Windows.Forms.Button btnReview;
        private System.Windows.Forms.CheckBox cbLockAll;
        private System.Windows.Forms.GroupBox gbBmpUnits;
        private System.Windows.Forms.GroupBox gbTextAttr;
        private System.Windows.Forms.Button btnAddTextUint;
        private System.Windows.Forms.Button btnDeleteTextUnit;
        private System.Windows.Forms.Label lbFontColor;
        private System.Windows.Forms.ListBox lstBmpUnits;
        private System.Windows.Forms.Button btnDeleteBmpUnit;
        private System.Windows.Forms.Button btnAddBmpUnit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnEraseBg;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSelectBgColor;
        private System.Windows.Forms.GroupBox gbScaleAll;
        private System.Windows.Forms.Button btnAllIncrease;
        private System.Windows.Forms.Button btnAllDecrease;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.GroupBox gbCoor;
        private System.Windows.Forms.Label lbCoorX;
        private System.Windows.Forms.Label lbCoorY;
        private System.Windows.Forms.Button btnResetBack;
        private System.Windows.Forms.ToolStripMenuItem modifySkinInfos;
        private System.Windows.Forms.ToolStripMenuItem 打开皮肤目录ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Button btnDecreasePercent;
        private System.Windows.Forms.Button btnIncreasePercent;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button moveBottom;
        private System.Windows.Forms.Button moveTop;
        private System.Windows.Forms.Button moveDown;
        private System.Windows.Forms.Button moveUp;
        private ComboBox cbPicCategory;
        private Button button1;
        private Label bmpNameLabel;
        private Label label3;
        internal Button buttonFontFolder;
        internal ComboBox cb_Font;
        internal Label label12;
        private Button tbExample;
        private CheckBox cbItalic;
        private CheckBox cbBold;
        internal Label label13;
        private CheckBox cbUnderline;
        private Label widgetDimensDesc;
        private ToolStripMenuItem generateAllResolution;
        private ToolStripMenuItem accord4x2to5x2;
        private ToolStripMenuItem accord4x1to5x1;
        private ToolStripMenuItem generateThisResolution;
        private GroupBox groupBox4;
        private CheckBox cbUseOrgNumberIcon;
        private CheckBox cbUseOrgBackground;
        private CheckBox cbUseOrgWeatherIcon;
        private Button multiAlignBottom;
        private Button multiAlignHAxis;
        private Button multiAlignVAxis;
        private Button multiAlignTop;
        private Button multiAlignRight;
        private Button multiAlignLeft;
        private ToolTip toolTip1;
        private GroupBox groupBox5;
        private GroupBox groupBox6;

        #endregion

        #region 构造函数

        /// <summary>
        /// InitializeComponent must run first because init reads and fills the designer controls.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            // Kept raised until every control has been filled, and lowered before the settings
            // panels are disabled and the skin directory is opened.
            mInit = true;
            // Registers this form globally so other code can call back into it.
            CommonUtil.m_FrmMain = this;
            // Buffers are created before anything can draw into them.
            initBuffers();
            cb_Align.Items.Add(KAlignLeft);
            cb_Align.Items.Add(KAlignCenter);
            cb_Align.Items.Add(KAlignRight);
            cb_Direction.Items.Add(KDirectionHorizontal);
            cb_Direction.Items.Add(KDirectionVertical);
            // Coordinates and width/height may go up to 10240, offsets to ±1024, text size from 1
            // to 1024 and blur from 1 to 15.
            int KCoordinateMax = 10240;
            int KCoordinateMaxY = 10240;
            int KSizeMax = 1024;
            int KBlurMax = 15;
            ncd_x.Maximum = KCoordinateMax;
            ncd_x.Minimum = -KCoordinateMax;
            ncd_y.Maximum = KCoordinateMaxY;
            ncd_y.Minimum = -KCoordinateMaxY;
            ncd_size.Maximum = KSizeMax;
            ncd_BlurSize.Maximum = KBlurMax;

            ncd_offsetx.Maximum = KSizeMax;
            ncd_offsety.Maximum = KSizeMax;
            ncd_width.Maximum = KCoordinateMax;
            ncd_height.Maximum = KCoordinateMaxY;

            ncd_size.Minimum = 1;
            ncd_BlurSize.Minimum = 1;
            ncd_offsetx.Minimum = -KSizeMax;
            ncd_offsety.Minimum = -KSizeMax;
            ncd_width.Minimum = 1;
            ncd_height.Minimum = 1;

            // Fonts are loaded before WidgetInfo and the file paths are initialised.
            LoadFont(false);
            WidgetInfo.init();
            initPath();
            LoadBackgroundImage();
            mInit = false;
            // Editing stays disabled until loadCurSkinElement finds a skin for the current screen
            // type and turns the panels back on.
            EnaleSettingsPanel(false);
            openFromSkinDir();
            this.toolTip1.SetToolTip(this.multiAlignLeft, "左对齐");
            this.toolTip1.SetToolTip(this.multiAlignRight, "右对齐");
            this.toolTip1.SetToolTip(this.multiAlignTop, "上对齐");
            this.toolTip1.SetToolTip(this.multiAlignBottom, "下对齐");
            this.toolTip1.SetToolTip(this.multiAlignVAxis, "垂直中线对齐");
            this.toolTip1.SetToolTip(this.multiAlignHAxis, "水平中线对齐");
        }

        /// <summary>
        /// Enables or disables every editing group box together; in this file only
        /// loadCurSkinElement passes true.
        /// </summary>
        private void EnaleSettingsPanel(bool isEnable)
        {
            groupBox1.Enabled = isEnable;
            groupBox2.Enabled = isEnable;
            groupBox3.Enabled = isEnable;
            groupBox4.Enabled = isEnable;
            groupBox5.Enabled = isEnable;
            groupBox6.Enabled = isEnable;
            groupBoxResolution.Enabled = isEnable;
            gb_Attributes.Enabled = isEnable;
            gbBmpUnits.Enabled = isEnable;
            gbSupportStyle.Enabled = isEnable;
            gbUnitsShow.Enabled = isEnable;
        }

        /// <summary>
        /// Lists only the top-level .ttf files and then the .otf files. They come from the font
        /// directory, or from the skin folder when inUse is true. Directory.GetFiles throws if the
        /// folder does not exist.
        /// </summary>
        private IList<string> GetFontFiles(bool inUse)
        {
            string fontFolder = FileUtil.getFontDir();
            if (inUse)
            {
                fontFolder = FileUtil.getSkinPath();
            }
            var fontFiles = new List<string>();
            IList<string> files = null;
            files = Directory.GetFiles(fontFolder, "*.ttf", SearchOption.TopDirectoryOnly).ToList();
            fontFiles.AddRange(files);
            files = Directory.GetFiles(fontFolder, "*.otf", SearchOption.TopDirectoryOnly).ToList();
            fontFiles.AddRange(files);
            return fontFiles;
        }

        /// <summary>
        /// Without a custom skin, loads the bundled Droid.ttf and then the font directory. With
        /// one, copies the skin's typeface into Gl.Typeface and loads only the fonts in the skin
        /// folder. If nothing ends up selected, the first combo item and the first collection
        /// family become current.
        /// </summary>
        private void LoadFont(bool loadCustom)
        {
            mInit = true;
            List<string> fonts = new List<string>();
            if (!loadCustom)
            {
                string defaultFont = CommonUtil.GetBaseDir() + "Droid.ttf";
                fonts.Add(defaultFont);
                // Droid.ttf is added here and again in the loop below; the second call is skipped
                // because its file name is already in cb_Font.
                AddFont(defaultFont);
                var fontFiles = GetFontFiles(false);
                fonts.AddRange(fontFiles);
            }
            else
            {
                Gl.Typeface = mSkinXmlLoader.mTypeface;
                fonts = GetFontFiles(true).ToList();
            }

            foreach (string font in fonts)
            {
                AddFont(font);
            }
            // Fallback for when no added file matched Gl.Typeface in AddFont.
            if (cb_Font.Items.Count > 0 && cb_Font.SelectedIndex == -1)
            {
                cb_Font.SelectedIndex = 0;
                mFontFamily = DrawableFamily(mPfc.Families[0]);
            }
            mInit = false;
        }

        /// <summary>
        /// Duplicates are detected by file name only, so a same-named file from another folder is
        /// ignored. After AddFontFile the file is listed only if the family count is exactly one
        /// more than the item count. For example, 2 families and 2 items become 3 families, so the
        /// file is listed. A file whose family is already in the collection does not raise the
        /// count, so it is not listed.
        /// </summary>
        private void AddFont(string fontFile)
        {
            try
            {
                string fontFileName = Path.GetFileName(fontFile);
                if (!cb_Font.Items.Contains(fontFileName))
                {
                    mPfc.AddFontFile(fontFile);
                    if (mPfc.Families.Length == cb_Font.Items.Count + 1)
                    {
                        cb_Font.Items.Add(fontFileName);
                        // A file named like the skin's typeface is selected at once, taking the
                        // collection's last family as the one just added.
                        if (Gl.Typeface == fontFileName)
                        {
                            cb_Font.SelectedItem = fontFileName;
                            mFontFamily = DrawableFamily(mPfc.Families.Last());
                        }
                    }
                }

            }
            catch (Exception fileError)  //如字体文件无法被加载
            {
                // The message shows the error text followed directly by the file path, and loading
                // continues with the next file.
                MessageBox.Show(fileError.Message + fontFile);
            }
        }

        /// <summary>
        /// Mono's libgdiplus draws the text of a private font collection's family as boxes of one
        /// size, while an installed font of the same name draws as it should. The installed family
        /// is taken where there is one; elsewhere the private family stays. Windows throws for a
        /// name that is not installed, Mono answers with another family.
        /// </summary>
        private static FontFamily DrawableFamily(FontFamily family)
        {
            try
            {
                FontFamily installed = new FontFamily(family.Name);
                return installed.Name == family.Name ? installed : family;
            }
            catch (ArgumentException)
            {
                return family;
            }
        }

        /// <summary>
        /// Draws into two screen-sized bitmaps, one for bitmap units and one for text, each with
        /// its own Graphics.
        /// </summary>
        private void initBuffers()
        {
            mBmpBuffer = new System.Drawing.Bitmap((int)Gl.KScreenSizeWidth, (int)Gl.KScreenSizeHeight);
            mBmpGraphics = System.Drawing.Graphics.FromImage(mBmpBuffer);
            mBmpGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // This assignment replaces the AntiAlias mode set on the line above.
            mBmpGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            mTextBuffer = new Bitmap((int)Gl.KScreenSizeWidth, (int)Gl.KScreenSizeHeight);
            mTextGraphics = Graphics.FromImage(mTextBuffer);
            mTextGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            mTextGraphics.SmoothingMode = SmoothingMode.HighQuality;
        }

        private void initPath()
        {
            // FileUtil must be initialised before it can return the default background path.
            FileUtil.init();
            mBackPath = FileUtil.getDefaultBackPicPath();
        }

        /// <summary>
        /// Rebuilds the resolution list from Gl.mSelectScreenTypsItems and selects the current
        /// screen type. After Clear the index is -1, so setting SelectedIndex raises
        /// SelectedIndexChanged.
        /// </summary>
        public void reInitResolutionList()
        {
            if (listBoxResolution.Items.Count > 0)
            {
                listBoxResolution.Items.Clear();
            }
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; ++i)
            {
                listBoxResolution.Items.Add(Gl.mSelectScreenTypsItems[i].getText());
            }
            if (listBoxResolution.Items.Count > 0)
            {
                listBoxResolution.SelectedIndex = getCurrentScreenTypeIndex();
            }
            mNeedSaveWhenExit = true;
        }

        /// <summary>
        /// Rebuilds the style list from Gl.mSelectStyleItems and selects the current widget type.
        /// It then scans the styles so that each copy-layout menu item is enabled only when both
        /// sizes of its pair exist. For example, styles 4x1, 4x2 and 5x1 enable 4x1→5x1 but disable
        /// 4x2→5x2.
        /// </summary>
        public void reInitStyleList()
        {
            if (lstSupportStyle.Items.Count > 0)
            {
                lstSupportStyle.Items.Clear();
            }

            for (int i = 0; i < Gl.mSelectStyleItems.Count; ++i)
            {
                lstSupportStyle.Items.Add(Gl.mSelectStyleItems[i].getWidgetDesp());
            }
            if (lstSupportStyle.Items.Count > 0)
            {
                lstSupportStyle.SelectedIndex = getCurrentWidgetTypeIndex();
            }

            bool hasWidgetStyle_4x1 = false;
            bool hasWidgetStyle_4x2 = false;
            bool hasWidgetStyle_5x1 = false;
            bool hasWidgetStyle_5x2 = false;
            for (int i = 0; i < Gl.mSelectStyleItems.Count; ++i)
            {
                if (Gl.mSelectStyleItems[i].getWidgetStyle() == TWidgetStyle.EWidgetStyle_4x1)
                {
                    hasWidgetStyle_4x1 = true;
                }
                else if(Gl.mSelectStyleItems[i].getWidgetStyle() == TWidgetStyle.EWidgetStyle_4x2)
                {
                    hasWidgetStyle_4x2 = true;
                }
                else if (Gl.mSelectStyleItems[i].getWidgetStyle() == TWidgetStyle.EWidgetStyle_5x1)
                {
                    hasWidgetStyle_5x1 = true;
                }
                else if (Gl.mSelectStyleItems[i].getWidgetStyle() == TWidgetStyle.EWidgetStyle_5x2)
                {
                    hasWidgetStyle_5x2 = true;
                }
            }

            if (hasWidgetStyle_4x1 && hasWidgetStyle_5x1)
            {
                accord4x1to5x1.Enabled = true;
            }
            else
            {
                accord4x1to5x1.Enabled = false;
            }

            if (hasWidgetStyle_4x2 && hasWidgetStyle_5x2)
            {
                accord4x2to5x2.Enabled = true;
            }
            else
            {
                accord4x2to5x2.Enabled = false;
            }
            mNeedSaveWhenExit = true;
        }

        /// <summary>
        /// The dirty flag is cleared last because reInitResolutionList and reInitStyleList both set
        /// it.
        /// </summary>
        public void reOpenSkinDir()
        {
            openSkinDir();
            reInitResolutionList();
            reInitStyleList();
            reDraw();
            mNeedSaveWhenExit = false;
        }

        /// <summary>
        /// Reopens the skin folder, then copies the name, description, author and typeface from Gl
        /// into the loader. It also copies the three use-original flags into the current skin,
        /// writes the XML and redraws.
        /// </summary>
        public void saveNewSkinInfo()
        {
            openSkinDir();
            reInitResolutionList();
            reInitStyleList();

            mSkinXmlLoader.mSkinName = Gl.mSkinName;
            mSkinXmlLoader.mDesp = Gl.mDesp;
            mSkinXmlLoader.mAuthorName = Gl.mAuthorName;
            mSkinXmlLoader.mTypeface = Gl.Typeface;
            mCurSkinInfo.mUseOrgBackground = Gl.mUseOrgBackground;
            mCurSkinInfo.mUseOrgWeatherIcon = Gl.mUseOrgWeatherIcon;
            mCurSkinInfo.mUseOrgNumberIcon = Gl.mUseOrgNumIcon;
            saveToXml();  //保存
            reDraw();
        }

        /// <summary>
        /// Like saveNewSkinInfo but leaves the typeface alone, writes nothing to disk and marks the
        /// skin as needing a save instead.
        /// </summary>
        public void modifyBaseInfo()
        {
            mNeedSaveWhenExit = true;

            mSkinXmlLoader.mSkinName = Gl.mSkinName;
            mSkinXmlLoader.mDesp = Gl.mDesp;
            mSkinXmlLoader.mAuthorName = Gl.mAuthorName;
            mCurSkinInfo.mUseOrgBackground = Gl.mUseOrgBackground;
            mCurSkinInfo.mUseOrgWeatherIcon = Gl.mUseOrgWeatherIcon;
            mCurSkinInfo.mUseOrgNumberIcon = Gl.mUseOrgNumIcon;
            refreshPicReviewArea();
            lstBmpUnits.ClearSelected();  //固定元素都被清空
            lstTextUnits.ClearSelected();  //固定元素都被清空
            reDraw();
        }

        #endregion

        #region 绘画事件

        /// <summary>
        /// All drawing goes through reDraw; the event's own Graphics is not used.
        /// </summary>
        private void pbMain_Paint(object sender, PaintEventArgs e)
        {
            if (mGraphics == null)
            {
                mGraphics = pbMain.CreateGraphics();
                mGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                mGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            }
            reDraw();
        }

        #endregion


        #region 控件事件

        private void buttonAddResolution_Click(object sender, EventArgs e)
        {
            // Adding a resolution needs an open skin.
            if (mSkinXmlLoader == null)
            {
                return;
            }

            // The modal dialog receives this form and is disposed once it closes.
            FormScreenType dialog = new FormScreenType(this);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout dialog = new FormAbout();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void listBoxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {            
            int index = listBoxResolution.SelectedIndex;
            // Ignores -1, which a cleared or deselected list reports, and any index past
            // Gl.mSelectScreenTypsItems.
            if (index < 0 || index >= Gl.mSelectScreenTypsItems.Count)
            {
                return;
            }
            Gl.ScreenTypeItem item = Gl.mSelectScreenTypsItems[index];
            // Reloads only on a real change. The old type is stored first so a skin missing for
            // the new type can be generated from it.
            if (item.getScreenType() != Gl.mCurScreenType)
            {
                mPreviousScreenType = Gl.mCurScreenType;
                Gl.mCurScreenType = item.getScreenType();
                loadCurSkinElement();
            }
            WidgetDetail detail = WidgetInfo.getDeskTopDetail(Gl.mCurScreenType, Gl.mCurWidgetStyle);
            // Shows the widget's real pixel size for the current screen type and style, e.g.
            // "插件尺寸大小:320x100".
            widgetDimensDesc.Text = "插件尺寸大小:" + detail.mWidgetRealSizePx.Width + "x" + detail.mWidgetRealSizePx.Height;
            NowClickBtn = null;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Prepares mBmpBuffer for a new frame. ResetClip comes first so that both the white clear
        /// and the background cover the whole buffer. Later drawing is then limited to the canvas
        /// rectangle, e.g. a 320x100 canvas clips to x 4..324, y 60..160.
        /// </summary>
        private void setClippingRect()
        {
            mBmpGraphics.ResetClip();
            mBmpGraphics.Clear(Color.White);
            if (mBkgImage != null)
            {
                mBmpGraphics.DrawImage(mBkgImage, 0, 0);
            }
            RectangleF rect = new RectangleF(KDrawOffsetX, KDrawOffsetY, WidgetInfo.getCanvasWidth(), WidgetInfo.getCanvasHeight());
            Region region = new Region(rect);
            mBmpGraphics.SetClip(region, CombineMode.Replace);
            region.Dispose();
        }

        /// <summary>
        /// Picks the skin for the current screen type and widget style and recalculates the
        /// WidgetInfo scales. When none exists and both selection lists are non-empty, it generates
        /// one from mPreviousScreenType and registers it. It returns false, with a message, only
        /// when no skin can be had. Otherwise it syncs the flags and lists and returns true.
        /// </summary>
        public bool loadCurSkinElement()
        {
            mCurSkinInfo = GetCurSkinInfo();
            WidgetInfo.calculateScales(Gl.mCurScreenType, Gl.mCurWidgetStyle);
            bool choosed = false;
            if (mCurSkinInfo == null && Gl.mSelectScreenTypsItems.Count > 0 && Gl.mSelectStyleItems.Count > 0)
            {
                mCurSkinInfo = mSkinXmlLoader.generateNewSkinAccordingToScreenType(mPreviousScreenType, Gl.mCurScreenType, Gl.mCurWidgetStyle);
                choosed = true;
            }
            if (mCurSkinInfo == null)
            {
                MessageBox.Show("此分辨率未添加任何元素");
                return false;
            }

            // Only a generated skin is added, so an existing one is not listed twice in
            // mSkinTypeList.
            if (choosed)
            {
                mSkinXmlLoader.mSkinTypeList.Add(mCurSkinInfo);
            }

            EnaleSettingsPanel(true);

            // The use-original flags are copied from the skin into Gl and then into the check
            // boxes; the weather box reads the skin directly, which gives the same value.
            Gl.mUseOrgBackground = mCurSkinInfo.mUseOrgBackground;
            Gl.mUseOrgNumIcon = mCurSkinInfo.mUseOrgNumberIcon;
            Gl.mUseOrgWeatherIcon = mCurSkinInfo.mUseOrgWeatherIcon;
            cbUseOrgBackground.Checked = Gl.mUseOrgBackground;
            cbUseOrgNumberIcon.Checked = Gl.mUseOrgNumIcon;
            cbUseOrgWeatherIcon.Checked = mCurSkinInfo.mUseOrgWeatherIcon;

            lstTextUnits.Items.Clear();
            lstBmpUnits.Items.Clear();
            foreach (TextInfo o in mCurSkinInfo.mTextDrawList)
            {
                // List rows follow the order of mTextDrawList and mBmpDrawList, so a row index is
                // also the index into these lists.
                lstTextUnits.Items.Add(TextAbout.replaceKeyToDesp(o.mUserSettingText));
            }
            foreach (BmpInfo o in mCurSkinInfo.mBmpDrawList)
            {
                lstBmpUnits.Items.Add(o.getBmpDesp());
            }
            // The clip must be set before anything is selected or drawn.
            setClippingRect();
            // The first text unit is preferred over the first bitmap unit; only when both lists
            // are empty does this method call reDraw itself.
            if (lstTextUnits.Items.Count > 0)   //选中第一项
            {
                lstTextUnits.SelectedIndex = 0;
                lstBmpUnits.ClearSelected();
            }
            else if (lstBmpUnits.Items.Count > 0)
            {
                lstBmpUnits.SelectedIndex = 0;
                lstTextUnits.ClearSelected();
            }
            else
            {
                reDraw();
            }
            return true;
        }

    }
}
