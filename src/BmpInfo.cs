/*
 * Describes one image placed on a widget skin and measures it from disk. Setting a type copies
 * that slot's catalog data through BmpDetail.setType and then calls LoadBmpInfo. LoadBmpInfo picks
 * a file name from the type, the widget style or the custom name, chooses the stock element folder
 * or the skin folder, and opens the image either directly or through DesUtil decryption. The image
 * is kept only long enough to record its width and height, and the finally blocks dispose it.
 * Position and hit-testing come from FieldInfo, and DoScale rescales position and size together.
 */
using System;
using System.Drawing;
using System.IO;
using AndroidSkinTool.Forms;

namespace AndroidSkinTool
{
    /// <summary>
    /// 图片字段描述
    /// </summary>
    public class BmpInfo : FieldInfo
    {
        /// <summary>
        /// 自定义图片名称
        /// </summary>
        public const string CUSTOMBMP_NAME = "custom.png";

        public bool m_NeedScale = false;

        /// <summary>
        /// Working image used only inside the load methods. Each load disposes it and resets it to
        /// null in its finally block, so it is normally null between calls.
        /// </summary>
        public Image m_tmpImage;

        /// <summary>
        /// Starts with the default slot from the BmpDetail constructor until setBmpType replaces
        /// its values.
        /// </summary>
        private BmpDetail mBmpDetail = new BmpDetail();

        public string mCusTomBmpName = CUSTOMBMP_NAME;
        /// <summary>
        /// Display size. These defaults stand until an image loads, after which ResetSize sets the
        /// size to the image's pixel dimensions.
        /// </summary>
        public int mWidth = 50;
        public int mHeight = 50;

        /// <summary>
        /// 原始宽度
        /// </summary>
        public int mOrginalWidth = 100;

        /// <summary>
        /// 原始高度
        /// </summary>
        public int mOrginalHeight = 100;

        public BmpInfo()
        {
        }

        /// <summary>
        /// Loads the image for the given type right away, so file access happens during
        /// construction.
        /// </summary>
        public BmpInfo(TBmpType type)
        {
            setBmpType(type);
        }

        /// <summary>
        /// mCusTomBmpName is copied before setBmpType because a custom slot's file name comes from
        /// it during the load. Width and height are copied after the load, so the copy keeps the
        /// source's displayed size rather than the file's pixel size. The original width and height
        /// come from the reload.
        /// </summary>
        public BmpInfo(BmpInfo inInfo)
        {
            mX = inInfo.mX;
            mY = inInfo.mY;
            mCusTomBmpName = (string)inInfo.mCusTomBmpName.Clone();
            setBmpType(inInfo.getBmpType());
            m_NeedScale = inInfo.m_NeedScale;
            mWidth = inInfo.mWidth;
            mHeight = inInfo.mHeight;
        }

        /// <summary>
        /// 设置图片类型并读取图片信息
        /// </summary>
        public void setBmpType(TBmpType type)
        {
            // The detail must be updated first, because LoadBmpInfo reads the type and file name
            // from it.
            mBmpDetail.setType(type);
            LoadBmpInfo();
        }

        public TBmpType getBmpType()
        {
            return mBmpDetail.mType;
        }

        public string getBmpDesp()
        {
            return mBmpDetail.mDesp;
        }

        public string getBmpKey()
        {
            return mBmpDetail.mKey;
        }

        public string getBmpFileName()
        {
            string fielName = "";

            // Background files depend on the global widget style; for example, EWidgetStyle_4x2
            // gives widget_4x2_bkg.png. A style not listed leaves the name empty, so no file is
            // found and the sizes stay as they were.
            if (getBmpType() == TBmpType.ETypeBackground)
            {
                switch (Gl.mCurWidgetStyle)
                {
                    case TWidgetStyle.EWidgetStyle_4x1:
                        fielName = "widget_4x1_bkg.png";
                        break;
                    case TWidgetStyle.EWidgetStyle_4x2:
                        fielName = "widget_4x2_bkg.png";
                        break;
                    case TWidgetStyle.EWidgetStyle_5x1:
                        fielName = "widget_5x1_bkg.png";
                        break;
                    case TWidgetStyle.EWidgetStyle_5x2:
                        fielName = "widget_5x2_bkg.png";
                        break;
                    default:
                        break;
                }
            }
            else if (getBmpType() == TBmpType.ETypeCustom)
            {
                fielName = mCusTomBmpName;
            }
            else
            {
                fielName = mBmpDetail.mFileName;
            }
            return fielName;
        }

        /// <summary>
        /// The int casts truncate toward zero, so for example mWidth 50 at scale 0.75 becomes 37.
        /// mOrginalWidth and mOrginalHeight are not changed.
        /// </summary>
        public void DoScale(double inScale)
        {
            mX = (int)(mX * inScale);
            mY = (int)(mY * inScale);

            mWidth = (int)(mWidth * inScale);
            mHeight = (int)(mHeight * inScale);
        }

        /// <summary>自定义图片</summary>
        public bool IsCustomImage()
        { return (getBmpType() == TBmpType.ETypeCustom); }

        //加载自定义图片 
        public void loadCustomBmpInfo(string fileName)
        {
            // The name is stored even when the file is missing, so getBmpFileName returns it for
            // later loads.
            mCusTomBmpName = fileName;
            string filePath = FileUtil.getSkinPath() + fileName;
            if (File.Exists(filePath))
            {
                try
                {
                    Stream stream = null;
                    try
                    {
                        // Tries to open the file as a plain image first; only if that fails does
                        // it fall back to decryption below.
                        m_tmpImage = Image.FromFile(filePath);
                    }
                    catch (Exception)
                    { m_tmpImage = null; }
                    if (m_tmpImage == null && new FileInfo(filePath).Exists)
                    {
                        // If decryption fails, DecryptFile returns null and Image.FromStream
                        // throws. The outer catch swallows that exception and the previous sizes
                        // remain.
                        stream = DesUtil.DecryptFile(filePath);
                        m_tmpImage = Image.FromStream(stream);
                        stream.Dispose();
                    }
                    if (m_tmpImage != null)
                    {
                        mOrginalWidth = m_tmpImage.Size.Width;
                        mOrginalHeight = m_tmpImage.Size.Height;
                    }
                    // Replaces mWidth and mHeight with the image's pixel size, discarding any
                    // earlier scaling.
                    ResetSize(m_tmpImage);

                }
                catch (Exception)
                {
                }
                finally
                {
                    // Only the measured sizes are kept, and the image itself is released.
                    if (m_tmpImage != null)
                    {
                        m_tmpImage.Dispose();
                        m_tmpImage = null;
                    }
                }
            }
        }

        /// <summary>
        /// 读取图片信息
        /// </summary>
        public void LoadBmpInfo()
        {
            string iconName = "";
            bool isTime = false;
            bool isOrgIcon = false;
            // Each branch picks a file name and reads the matching Gl flag to decide whether the
            // stock element folder applies. The custom slot always uses the skin folder.
            switch (getBmpType())
            {
                case TBmpType.ETypeTimeHourTens:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "n0.png";
                    break;
                case TBmpType.ETYpeTimeHourUnits:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "n9.png";
                    break;
                case TBmpType.ETypeTimeMinuteTens:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "n5.png";
                    break;
                case TBmpType.ETypeTimeMinuteUnits:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "n8.png";
                    break;
                #region 使用原始默认天气图标
                case TBmpType.ETypeWeatherIconCur:
                case TBmpType.ETypeWeatherIconFc0To12:
                case TBmpType.ETypeWeatherIconFc12To24:
                case TBmpType.ETypeWeatherIconFcDay1:
                case TBmpType.ETypeWeatherIconFcDay2:
                case TBmpType.ETypeWeatherIconFcDay3:
                case TBmpType.ETypeWeatherIconFcDay4:
                case TBmpType.ETypeWeatherIconFcDay5:
                   
                case TBmpType.ETypeWeatherIcon1Cur:
                case TBmpType.ETypeWeatherIcon1Fc0To12:
                case TBmpType.ETypeWeatherIcon1Fc12To24:
                case TBmpType.ETypeWeatherIcon1FcDay1:
                case TBmpType.ETypeWeatherIcon1FcDay2:
                case TBmpType.ETypeWeatherIcon1FcDay3:
                case TBmpType.ETypeWeatherIcon1FcDay4:
                case TBmpType.ETypeWeatherIcon1FcDay5:                 

                case TBmpType.ETypeWeatherIcon2Cur:
                case TBmpType.ETypeWeatherIcon2Fc0To12:
                case TBmpType.ETypeWeatherIcon2Fc12To24:
                case TBmpType.ETypeWeatherIcon2FcDay1:
                case TBmpType.ETypeWeatherIcon2FcDay2:
                case TBmpType.ETypeWeatherIcon2FcDay3:
                case TBmpType.ETypeWeatherIcon2FcDay4:
                case TBmpType.ETypeWeatherIcon2FcDay5:
                    // Day and night weather slots both use the catalog file name that setType
                    // copied in.
                    isOrgIcon = Gl.mUseOrgWeatherIcon;
                    iconName = mBmpDetail.mFileName;
                    break;
                #endregion
                #region 使用原始夜晚天气图标
                case TBmpType.ETypeWeatherIconFcNight1:
                case TBmpType.ETypeWeatherIconFcNight2:
                case TBmpType.ETypeWeatherIconFcNight3:
                case TBmpType.ETypeWeatherIconFcNight4:
                case TBmpType.ETypeWeatherIconFcNight5:
                    
                case TBmpType.ETypeWeatherIcon1FcNight1:
                case TBmpType.ETypeWeatherIcon1FcNight2:
                case TBmpType.ETypeWeatherIcon1FcNight3:
                case TBmpType.ETypeWeatherIcon1FcNight4:
                case TBmpType.ETypeWeatherIcon1FcNight5:

                case TBmpType.ETypeWeatherIcon2FcNight1:
                case TBmpType.ETypeWeatherIcon2FcNight2:
                case TBmpType.ETypeWeatherIcon2FcNight3:
                case TBmpType.ETypeWeatherIcon2FcNight4:
                case TBmpType.ETypeWeatherIcon2FcNight5:
                    isOrgIcon = Gl.mUseOrgWeatherIcon;
                    iconName = mBmpDetail.mFileName;
                    break;
                #endregion


                case TBmpType.ETypeBackground:
                    isOrgIcon = Gl.mUseOrgBackground;
                    // Reuses the widget-style lookup, so changing Gl.mCurWidgetStyle changes which
                    // background gets measured.
                    iconName = getBmpFileName();
                    break;
                case TBmpType.ETypeTimeAMPM:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "w_amw.png";
                    break;
                case TBmpType.ETypeTimeColon:
                case TBmpType.ETypeTimeColonAuto:
                    isOrgIcon = Gl.mUseOrgNumIcon;
                    iconName = "colon_b.png";
                    break;
                case TBmpType.ETypeCustom:
                    isOrgIcon = false;
                    iconName = getBmpFileName();
                    break;
            }
            string fileSrcPath = "";
            if (isOrgIcon)
            {
                fileSrcPath = FileUtil.getSkinElementPath();
            }
            else
            {
                fileSrcPath = FileUtil.getSkinPath();
            }
            string filePath = fileSrcPath + iconName;
            // A missing file skips loading entirely and leaves all sizes unchanged.
            if (File.Exists(filePath))
            {
                try
                {
                    //如果是原始资源文件不需要解密
                    if (!isOrgIcon)
                    {
                        // Once any skin file has needed decryption, the shared flag is set and
                        // later loads skip the plain attempt. m_tmpImage is null at this point in
                        // that case, because every earlier load clears it in its finally block.
                        if (!DesUtil.getHasEncrypt())
                        {
                            try
                            { m_tmpImage = Image.FromFile(filePath); }
                            catch (Exception)
                            { m_tmpImage = null; }
                        }
                        if (m_tmpImage == null && new FileInfo(filePath).Exists)
                        {
                            Stream stream = DesUtil.DecryptFile(filePath);
                            m_tmpImage = Image.FromStream(stream);
                            if (stream != null)
                            {
                                stream.Dispose();
                            }
                            // Marks the skin as encrypted for every BmpInfo in the process.
                            DesUtil.setHasEncrypt(true);
                        }
                    }
                    else
                    {
                        // Stock element files are read without decryption, and any failure lands
                        // in the outer catch.
                        m_tmpImage = Image.FromFile(filePath);
                    }
                    if (m_tmpImage != null)
                    {
                        mOrginalWidth = m_tmpImage.Width;
                        mOrginalHeight = m_tmpImage.Height;
                    }
                    ResetSize(m_tmpImage);

                }
                catch (Exception)
                {
                }
                finally
                {
                    if (m_tmpImage != null)
                    {
                        m_tmpImage.Dispose();
                        m_tmpImage = null;
                    }
                }
            }

            if (isTime)
            {
                mX = 0;
                mY = 0;
            }

        }

        public void ResetSize(Image image)
        {
            // A null image leaves the size untouched.
            if (image != null)
            {
                mWidth = image.Width;
                mHeight = image.Height;
            }
        }

        // 图片转换 	
        public static System.Drawing.Bitmap ResizeImage(System.Drawing.Bitmap bmp, int newW, int newH)
        {
            try
            {
                // Draws the whole source into a new newW by newH bitmap using high-quality bicubic
                // interpolation, stretching it if the aspect ratio differs. The caller owns the
                // returned bitmap, and bmp is not disposed.
                System.Drawing.Bitmap b = new System.Drawing.Bitmap(newW, newH);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b);
                // 插值算法的质量 
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, newW, newH),
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.GraphicsUnit.Pixel);
                g.Dispose();
                return b;
            }
            catch
            {
                // Any exception returns null, for example a zero or negative size rejected by the
                // Bitmap constructor.
                return null;
            }
        }

    }
}
