/*
 * Loads a skin folder into the editor and drives the form's panels for the selected text or bitmap
 * element. openSkinDir parses the skin's setting file and converts the older layout. It decrypts
 * setting.xml and the font files, and in developer mode the images too, going through the temp
 * directory. Outside developer mode it encrypts the setting file and fonts again. It then fills
 * the shared Gl lists of screen types and widget styles before loading the current element.
 * Selecting a text or bitmap row reloads the matching fields, enables or greys out controls, and
 * refreshes the preview, which reads files directly or through DesUtil depending on the shared
 * encrypt flag. The remaining handlers open dialogs, replace the background bitmap and call
 * reDraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Collections;
using System.Diagnostics;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using AndroidSkinTool;
using AndroidSkinTool.Properties;
using System.Security.Cryptography;
namespace AndroidSkinTool.Forms
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Returns true once the skin is loaded and the current element is ready, and false when
        /// loadCurSkinElement fails. mInit is true for the whole load and is cleared only on the
        /// success path.
        /// </summary>
        public Boolean openSkinDir()
        {
            mInit = true;
            // Clears the shared flag that refreshPicReviewArea sets after a preview had to be
            // decrypted, so the first preview of this skin tries a plain image load first.
            DesUtil.setHasEncrypt(false);
            // A new loader on each call, so skin types, names and version from a previously opened
            // skin are not carried over.
            mSkinXmlLoader = new SkinXmlLoader();
            String settingFile = FileUtil.getSettingFile();
            // Without a setting file the conversion and font block is skipped, and the loader's
            // skin type list alone decides below whether default combinations are generated.
            if (File.Exists(settingFile))
            {
                mSkinXmlLoader.GetSkinInfoFromDirectory(settingFile);
                String tempDir = FileUtil.getTempDir();
                //旧（车机）格式，需要加密转换
                if (mSkinXmlLoader.mSkinTypeList.Count == 0)
                {
                    // An empty type list after parsing is treated as the older layout. Only the
                    // top-level files of the skin folder are listed, and fileNames holds their
                    // bare names in the same order as files, so index i refers to the same file in
                    // both arrays.
                    String[] files = Directory.GetFiles(FileUtil.getSkinPath(), "*.*", SearchOption.TopDirectoryOnly);
                    int size = files.Length;
                    String[] fileNames = new String[size];
                    for (int i = 0; i < size; i++)
                    {
                        fileNames[i] = Path.GetFileName(files[i]);
                    }
                    // When verify.xml is present, the engine version read from it picks the
                    // conversion. Without it, developer mode converts all files and other modes
                    // decrypt only setting.xml and the fonts.
                    if (fileNames.Contains("verify.xml"))
                    {
                        mSkinXmlLoader.GetSkinInfoFromVerifyFile(FileUtil.getSkinPath() + "verify.xml");
                        // Version 6.1 or above takes the full conversion and exactly 6.0 only
                        // moves verify.xml. Any other value, such as 5.0 or 6.05, leaves the files
                        // untouched before the re-parse.
                        if (mSkinXmlLoader.mSkinEngineVersion >= 6.1f)
                        {
                            // Developer mode rebuilds the folder through the temp directory.
                            // Matching files are decrypted into it and the rest are copied, then
                            // every original is deleted. The temp directory is copied back as a
                            // whole, and the temp copies are removed except verify.xml.
                            if (developerMode)
                            {
                                for (int i = 0; i < size; i++)
                                {
                                    // Matching is by name: setting.xml exactly, and any name
                                    // containing .png, .ttf or .otf anywhere, so a name like
                                    // icon.png.bak is decrypted too.
                                    if (fileNames[i].Equals("setting.xml")
                                        || fileNames[i].Contains(".png")
                                        || fileNames[i].Contains(".ttf")
                                        || fileNames[i].Contains(".otf") 
                                        )
                                    {
                                        DesUtil.DecryptFile(files[i], tempDir + fileNames[i]);
                                    }
                                    else
                                    {
                                        FileUtil.copyFile(files[i], tempDir + fileNames[i]);
                                    }
                                }
                                // Originals are deleted only after every file has been written to
                                // the temp directory, so an exception during decryption leaves the
                                // skin folder as it was.
                                for (int i = 0; i < size; i++)
                                {
                                    File.Delete(files[i]);
                                }
                                // The whole temp directory is copied, so anything else already in
                                // it also lands in the skin folder.
                                FileUtil.copyDirectory(tempDir, FileUtil.getSkinPath());
                                // verify.xml stays in the temp directory while the skin folder's
                                // copy is deleted right after.
                                for (int i = 0; i < size; i++)
                                {
                                    if (!fileNames[i].Equals("verify.xml"))
                                    {
                                        File.Delete(tempDir + fileNames[i]);
                                    }
                                }
                                File.Delete(FileUtil.getSkinPath() + "verify.xml");
                            }
                            else
                            {
                                //去掉verify.xml，并解密
                                File.Delete(FileUtil.getSkinPath() + "verify.xml");
                                // Only setting.xml and the font files are decrypted here; images
                                // stay as they are, and the setting and fonts are encrypted again
                                // after LoadFont below.
                                EncryptOrDecryptSettingAndFontFile(false);
                            }
                        }
                        else if (mSkinXmlLoader.mSkinEngineVersion == 6.0f)
                        {
                            // Version 6.0 files are left as they are; verify.xml is moved into the
                            // temp directory by a copy followed by a delete.
                            FileUtil.copyFile(FileUtil.getSkinPath() + "verify.xml", FileUtil.getTempDir() + "verify.xml");
                            File.Delete(FileUtil.getSkinPath() + "verify.xml");
                        }
                    }
                    //解密setting.xml和fonts
                    else if (developerMode)
                    {
                        // Same conversion as the 6.1 developer branch, used when the folder has no
                        // verify.xml; File.Delete does not throw when the file is absent.
                        for (int i = 0; i < size; i++)
                        {
                            if (fileNames[i].Equals("setting.xml")
                                || fileNames[i].Contains(".png")
                                || fileNames[i].Contains(".ttf")
                                || fileNames[i].Contains(".otf")
                                )
                            {
                                DesUtil.DecryptFile(files[i], tempDir + fileNames[i]);
                            }
                            else
                            {
                                FileUtil.copyFile(files[i], tempDir + fileNames[i]);
                            }
                        }
                        for (int i = 0; i < size; i++)
                        {
                            File.Delete(files[i]);
                        }
                        FileUtil.copyDirectory(tempDir, FileUtil.getSkinPath());
                        for (int i = 0; i < size; i++)
                        {
                            if (!fileNames[i].Equals("verify.xml"))
                            {
                                File.Delete(tempDir + fileNames[i]);
                            }
                        }
                        File.Delete(FileUtil.getSkinPath() + "verify.xml");
                    }
                    else
                    {
                        // The non-developer path without verify.xml decrypts setting.xml and the
                        // fonts in place.
                        EncryptOrDecryptSettingAndFontFile(false);
                    }
                    // The setting file is parsed again after conversion, so the type list and
                    // names come from the converted files.
                    mSkinXmlLoader.GetSkinInfoFromDirectory(settingFile);
                }
                //新格式，需要删除verify.xml
                else
                {
                    FileUtil.deleteIfNoNull(FileUtil.getSkinPath() + "verify.xml");
                }
                // The names are copied to the shared Gl fields before the fonts are loaded and
                // before the files are encrypted again.
                Gl.mAuthorName = mSkinXmlLoader.mAuthorName;
                Gl.mDesp = mSkinXmlLoader.mDesp;
                Gl.mSkinName = mSkinXmlLoader.mSkinName;
                // LoadFont(true) runs before the non-developer re-encryption, so for the converted
                // old layout it reads the decrypted font files.
                LoadFont(true);
                if (!developerMode)
                {
                    // Outside developer mode, setting.xml and every font file returned by
                    // GetFontFiles are encrypted in place on each load, including the new-format
                    // branch, which decrypted nothing first. In developer mode they stay readable
                    // on disk.
                    EncryptOrDecryptSettingAndFontFile(true);
                }
                
            }
            // Both selection lists are rebuilt from scratch on every open.
            Gl.mSelectStyleItems.Clear();
            Gl.mSelectScreenTypsItems.Clear();
            // ignoreFlag marks a value that is already present and is reset inside each duplicate
            // scan; for the very first item both lists are empty, so it keeps its initial false.
            Boolean ignoreFlag = false;
            if (mSkinXmlLoader.mSkinTypeList.Count > 0)
            {
                // Collects each distinct screen type and widget style in first-seen order with a
                // linear scan. For example, skin types (S1,W1), (S1,W2) and (S2,W1) give screens
                // S1, S2 and styles W1, W2.
                for (int i = 0; i < mSkinXmlLoader.mSkinTypeList.Count; i++)
                {
                    Gl.ScreenTypeItem screenItem = new Gl.ScreenTypeItem(mSkinXmlLoader.mSkinTypeList[i].mScreenType);
                    for (int j = 0; j < Gl.mSelectScreenTypsItems.Count; j++)
                    {
                        ignoreFlag = false;
                        if (Gl.mSelectScreenTypsItems[j].getScreenType().Equals(screenItem.getScreenType()))
                        {
                            ignoreFlag = true;
                            break;
                        }
                    }
                    if (!ignoreFlag)
                    {
                        Gl.mSelectScreenTypsItems.Add(screenItem);
                    }
                    Gl.WidgetStyleItem widgetItem = new Gl.WidgetStyleItem(mSkinXmlLoader.mSkinTypeList[i].mWidgetStyle);
                    for (int j = 0; j < Gl.mSelectStyleItems.Count; j++)
                    {
                        ignoreFlag = false;
                        Gl.WidgetStyleItem en = Gl.mSelectStyleItems[j];
                        if (en.getWidgetStyle().Equals(widgetItem.getWidgetStyle()))
                        {
                            ignoreFlag = true;
                            break;
                        }
                    }
                    if (!ignoreFlag)
                    {
                        Gl.mSelectStyleItems.Add(widgetItem);
                    }
                }
                //4x2 1x1
                for (int i = 0; i < Gl.mSelectStyleItems.Count; i++)
                {
                    // Bubble sort into ascending TWidgetStyle order, swapping the style values
                    // inside the existing items rather than the items themselves. For values 2,0,1
                    // the pass with i=0 gives 0,2,1 and the pass with i=1 gives 0,1,2.
                    for (int j = Gl.mSelectStyleItems.Count - 1; j > i; j--)
                    {
                        TWidgetStyle type_j = Gl.mSelectStyleItems[j].getWidgetStyle();
                        TWidgetStyle type_j_1 = Gl.mSelectStyleItems[j - 1].getWidgetStyle();
                        if (type_j < type_j_1)
                        {
                            Gl.mSelectStyleItems[j - 1].setWidgetStyle(type_j);
                            Gl.mSelectStyleItems[j].setWidgetStyle(type_j_1);
                        }
                    }
                }
            }
            else
            {
                // With no skin types, every screen type from 0 up to but not including EScreenEnd
                // is selected, along with the widget styles of value 0 and 1. A SkinInfo is
                // created for each pairing, using the Gl defaults for the original background,
                // number and weather icons, so five screen types give ten entries.
                for (int i = 0; i < (int)TScreenType.EScreenEnd; i++)
                {
                    Gl.ScreenTypeItem screenItem = new Gl.ScreenTypeItem((TScreenType)i);
                    Gl.mSelectScreenTypsItems.Add(screenItem);
                }
                for (int i = 0; i < 2; i++)
                {
                    Gl.WidgetStyleItem widgetItem = new Gl.WidgetStyleItem((TWidgetStyle)i);
                    Gl.mSelectStyleItems.Add(widgetItem);
                }
                foreach (Gl.ScreenTypeItem st in Gl.mSelectScreenTypsItems)
                {
                    foreach (Gl.WidgetStyleItem wt in Gl.mSelectStyleItems)
                    {
                        SkinInfo skinInfo = new SkinInfo();
                        skinInfo.mWidgetStyle = wt.getWidgetStyle();
                        skinInfo.mScreenType = st.getScreenType();
                        skinInfo.mUseOrgBackground = Gl.mUseOrgBackground;
                        skinInfo.mUseOrgNumberIcon = Gl.mUseOrgNumIcon;
                        skinInfo.mUseOrgWeatherIcon = Gl.mUseOrgWeatherIcon;
                        mSkinXmlLoader.mSkinTypeList.Add(skinInfo);
                    }
                }
            }
            // The current screen defaults to 640x960 and the style to 4x2 when they are present,
            // otherwise to the first entry. The style list is non-empty whenever the screen list
            // is, because both are filled in the same loops.
            if (Gl.mSelectScreenTypsItems.Count > 0)
            {
                int screenTypeIndex = getCurrentScreenTypeIndex();
                Gl.mCurScreenType = Gl.mSelectScreenTypsItems[screenTypeIndex].getScreenType();
                int widgetTypeIndex = getCurrentWidgetTypeIndex();
                Gl.mCurWidgetStyle = Gl.mSelectStyleItems[widgetTypeIndex].getWidgetStyle();
            }
            // Loading the element for the chosen screen and style is the last step; on failure
            // false is returned before mInit is cleared.
            if (!loadCurSkinElement())
            {
                return false;
            }
            mInit = false;
            return true;
        }

        /// <summary>
        /// 加密或解密setting.xml和所有字体文件（经临时目录中转）
        /// </summary>
        /// <param name="encrypt"></param>
        private void EncryptOrDecryptSettingAndFontFile(Boolean encrypt)
        {
            //处理setting.xml
            String settingFile = FileUtil.getSettingFile();
            // Each file is converted into a temp path named after it and then copied back over the
            // original by EncryptOrDecryptFile.
            String tempSetting = FileUtil.getTempDir() + "setting.xml";
            EncryptOrDecryptFile(encrypt, settingFile,tempSetting);
            //处理字体文件
            IList<String> fonts = GetFontFiles(true);
            String tempFontFile;
            foreach (String fontFile in fonts)
            {
                // GetNameInTempDir keeps only the file name, so fonts in different folders with
                // the same name map to one temp path. Each file is processed and its temp copy
                // deleted before the next one starts.
                tempFontFile = GetNameInTempDir(fontFile);
                EncryptOrDecryptFile(encrypt, fontFile, tempFontFile);
            }
            
        }

        /// <summary>
        /// Writes the converted content to tempFile, deletes the original, copies the temp file
        /// into its place and then removes it. The delete happens only after DesUtil has written
        /// the temp file, so an exception from DesUtil leaves the original untouched.
        /// </summary>
        private void EncryptOrDecryptFile(Boolean encrypt, String file, String tempFile)
        {
            if (encrypt)
            {
                DesUtil.EncryptFile(file, tempFile);
            }
            else
            {
                DesUtil.DecryptFile(file, tempFile);
            }
            File.Delete(file);
            FileUtil.copyFile(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Maps a path into the temp directory. Only an existing file has its directory stripped; a
        /// string naming no existing file is appended as given. For example, an existing
        /// C:\skin\a.ttf gives temp + a.ttf, while a missing sub\a.ttf gives temp + sub\a.ttf.
        /// </summary>
        private String GetNameInTempDir(String file)
        {
            String name = file;
            //包含目录  
            if (File.Exists(file))
            {
                name = Path.GetFileName(file);
            }
            //完整文件名
            return FileUtil.getTempDir()+ name;
        }

        /// <summary>
        /// Index of the 640x960 entry in the screen list, or 0 when it is absent; the caller must
        /// make sure the list is non-empty before indexing with it.
        /// </summary>
        private int getCurrentScreenTypeIndex()
        {
            int index = 0;
            for (int i = 0; i < Gl.mSelectScreenTypsItems.Count; i++)
            {
                if (Gl.mSelectScreenTypsItems[i].getScreenType().Equals(TScreenType.EScreen_640x960))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Same search for the 4x2 widget style, falling back to index 0.
        /// </summary>
        private int getCurrentWidgetTypeIndex()
        {
            int index = 0;
            for (int i = 0; i < Gl.mSelectStyleItems.Count; i++)
            {
                if (Gl.mSelectStyleItems[i].getWidgetStyle().Equals(TWidgetStyle.EWidgetStyle_4x2))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Enables or disables only the shadow checkbox, then calls setUseShadowFontState after the
        /// change.
        /// </summary>
        private void shadowFontControls(Boolean enabled)
        {
            if (enabled)
            {
                cbUseShadows.Enabled = true;
            }
            else
            {
                cbUseShadows.Enabled = false;
            }
            setUseShadowFontState();
        }
        /// <summary>
        /// Toggles the font controls together; disabled controls get a light grey background and
        /// enabled ones white, the same scheme reloadTextField and reloadBmpField use for other
        /// controls.
        /// </summary>
        private void setFontAttrEnable(Boolean enabled)
        {
            if (enabled)
            {
                ncd_size.Enabled = true;
                ncd_size.BackColor = Color.White;
                cb_Align.Enabled = true;
                cb_Align.BackColor = Color.White;
                tbColor.Enabled = true;
                tbColor.BackColor = Color.White;
                btnColor.Enabled = true;
                btnColor.BackColor = Color.White;
                cbBold.Enabled = true;
                cbItalic.Enabled = true;
                cbUnderline.Enabled = true;
            }
            else
            {
                ncd_size.Enabled = false;
                ncd_size.BackColor = Color.LightGray;
                cb_Align.Enabled = false;
                cb_Align.BackColor = Color.LightGray;
                tbColor.Enabled = false;
                tbColor.BackColor = Color.LightGray;
                btnColor.Enabled = false;
                btnColor.BackColor = Color.LightGray;
                cbBold.Enabled = false;
                cbItalic.Enabled = false;
                cbUnderline.Enabled = false;
            }
        }
        /// <summary>
        /// The colour is stored as 0xRRGGBB in an int. The masks pull out each byte and ignore
        /// alpha, so the panel is always opaque. For 0x12AB34 this gives red 18, green 171, blue
        /// 52.
        /// </summary>
        private void resetTextBackPnColor()
        {
            TextInfo info = getSelectedTextInfo();
            if (info != null)
            {
                int color = info.mColor;
                pnlColor.BackColor = Color.FromArgb((color & 0xFF0000) >> 16, (color & 0xFF00) >> 8, (color & 0xFF));
            }
        }
        
        /// <summary>
        /// Same unpacking for the shadow colour into its own panel; nothing changes when no text is
        /// selected.
        /// </summary>
        private void resetShadowTextBackPnColor()
        {
            TextInfo info = getSelectedTextInfo();
            if (info != null)
            {
                int color = info.mShadowColor;
                pnlShadowsColor.BackColor = Color.FromArgb((color & 0xFF0000) >> 16, (color & 0xFF00) >> 8, (color & 0xFF));
            }
        }
        /// <summary>
        /// Fills the editor from the selected text element and switches the panel to text mode:
        /// font, shadow and text fields are enabled, and the size and picture fields are greyed
        /// out. The selected text is used without a null check, so this must only be called with a
        /// text selected.
        /// </summary>
        private void reloadTextField()
        {
            TextInfo info = getSelectedTextInfo();
            info.setHighLight(true);
            ncd_x.Value = info.mX;
            ncd_y.Value = info.mY;

            // NumericUpDown throws ArgumentOutOfRangeException for a Value outside Minimum to
            // Maximum, so the lower limits are set before the values below. Stored sizes and blur
            // must be at least 1 and offsets at least 0.
            ncd_size.Minimum = 1;
            ncd_BlurSize.Minimum = 1;
            ncd_offsetx.Minimum = 0;
            ncd_offsety.Minimum = 0;
            ncd_width.Minimum = 1;
            ncd_height.Minimum = 1;

            ncd_size.Value = info.mSize;
            ncd_BlurSize.Value = info.m_ShadowBlurSize;

            ncd_offsetx.Value = info.m_ShadowOffsetX;

            ncd_offsety.Value = info.m_ShadowOffsetY;
            // Each checkbox reflects one flag of the FontStyle bit set, so a Bold|Italic style
            // checks both boxes.
            cbBold.Checked = ((info.mFontStyle & FontStyle.Bold) == FontStyle.Bold);
            cbItalic.Checked = ((info.mFontStyle & FontStyle.Italic) == FontStyle.Italic);
            cbUnderline.Checked = ((info.mFontStyle & FontStyle.Underline) == FontStyle.Underline);
            resetTextBackPnColor();

            resetShadowTextBackPnColor();

            // Shown as lowercase hex with no prefix or padding, so 0x00FF00 becomes ff00.
            tbColor.Text = Convert.ToString(info.mColor, 16);
            cbUseShadows.Checked = info.m_UseShadow;
            shadowFontControls(true);
            // The stored key text appears as descriptions in tbTextKey and as sample output in
            // tbExample, both converted by TextAbout.
            tbTextKey.Text = TextAbout.replaceKeyToDesp(info.mUserSettingText);
            tbExample.Text = TextAbout.replaceKeyToExample(info.mUserSettingText);
            setFontAttrEnable(true);

            tbTextKey.Enabled = true;
            ncd_width.Enabled = false;
            ncd_height.Enabled = false;
            cbFixXY.Enabled = false;
            cbPicCategory.Enabled = false;
            cb_type.Enabled = false;
            ncd_x.Enabled = true;
            ncd_y.Enabled = true;
            bmpNameLabel.Text = "";
            tbTextKey.BackColor = Color.White;
            ncd_width.BackColor = Color.LightGray;
            ncd_height.BackColor = Color.LightGray;
            cb_type.BackColor = Color.LightGray;
            // The same placeholder location refreshPicReviewArea sets when no bitmap is selected.
            pb_resource_preview.ImageLocation = "x";
            // Enum values are used directly as combo indices, so the item order in cb_Align and
            // cb_Direction must match the enum order.
            cb_Align.SelectedIndex = (int)info.m_Align;
            cb_Direction.SelectedIndex = (int)info.m_DirecitonType;
            btnAddField.Enabled = true;
            btnAddField.BackColor = Color.White;
        }
        /// <summary>
        /// Chooses the preview file for the selected bitmap and swaps it into the preview box.
        /// Built-in assets come from the element folder when the matching use-original flag
        /// (numbers, background or weather) is set, otherwise from the skin folder.
        /// </summary>
        private void refreshPicReviewArea()
        {
            BmpInfo info = getSelectedBmpInfo();
            if (info == null)
            {
                pb_resource_preview.ImageLocation = "x";
                return;
            }
            String file = "";
            String tFilePath = "";
            switch (info.getBmpType())
            {
                // Each time digit is previewed with one fixed sample image: n0 for hour tens, n9
                // for hour units, n5 for minute tens and n8 for minute units.
                case TBmpType.ETypeTimeHourTens:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "n0.png";
                    break;
                case TBmpType.ETYpeTimeHourUnits:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "n9.png";
                    break;
                case TBmpType.ETypeTimeMinuteTens:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "n5.png";
                    break;
                case TBmpType.ETypeTimeMinuteUnits:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "n8.png";
                    break;
                // Both colon types share colon_b.png, and AM/PM below follows the number icon flag
                // too.
                case TBmpType.ETypeTimeColon:
                case TBmpType.ETypeTimeColonAuto:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "colon_b.png";
                    break;
                case TBmpType.ETypeTimeAMPM:
                    if (mCurSkinInfo.mUseOrgNumberIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + "w_amw.png";
                    break;
                case TBmpType.ETypeBackground:
                    if (mCurSkinInfo.mUseOrgBackground)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + info.getBmpFileName();
                    break;
                // mCusTomBmpName is taken relative to the skin folder whatever the use-original
                // flags say.
                case TBmpType.ETypeCustom:
                    file = FileUtil.getSkinPath() + info.mCusTomBmpName;
                    break;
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
                    if (mCurSkinInfo.mUseOrgWeatherIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + info.getBmpFileName();
                    break;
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
                    if (mCurSkinInfo.mUseOrgWeatherIcon)
                    {
                        tFilePath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        tFilePath = FileUtil.getSkinPath();
                    }
                    file = tFilePath + info.getBmpFileName();
                    break;
                // Any other type leaves file as the empty string set above.
                default:
                    break;
            }
            
            Image preViewImage = null;
            // This branch is taken when at least one use-original flag is off, meaning some images
            // may come from the skin folder and may be encrypted; with all three on, the file is
            // read directly.
            if (!mCurSkinInfo.mUseOrgWeatherIcon || !mCurSkinInfo.mUseOrgBackground || !mCurSkinInfo.mUseOrgNumberIcon)
            {
                try
                {
                    Stream stream=null;
                    // Until a preview has needed decryption for this skin, a plain load is tried
                    // first, and any failure is treated as an encrypted file.
                    if (!DesUtil.getHasEncrypt())
                    {
                        try
                        {
                            preViewImage = Image.FromFile(file);
                        }
                        catch (Exception)
                        {
                            preViewImage = null;
                        }
                    }
                    // Decryption is tried only for an existing file; a missing file leaves the
                    // preview null, which clears the picture.
                    if(preViewImage==null&&new FileInfo(file).Exists)
                    {
                        stream=DesUtil.DecryptFile(file);
                        // The preview keeps a copy, as an image read from a stream needs that
                        // stream for as long as it lives.
                        using (Image decoded = Image.FromStream(stream))
                        {
                            preViewImage = new Bitmap(decoded);
                        }
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                        // Once decryption has been needed, later previews skip the plain load
                        // until openSkinDir resets the flag.
                        DesUtil.setHasEncrypt(true);
                    }
                }
                catch (Exception ex)
                {
                    // The failing path is shown to the user and the exception still propagates to
                    // the caller.
                    MessageBox.Show(ex.Message + " " + file);
                    throw;
                }

            }
            else
            {
                // This load is not wrapped in a try, so a missing file throws out of this method.
                preViewImage = Image.FromFile(file);
            }
            // The previous preview is released, so the file it was read from is not kept open.
            Image oldPreview = pb_resource_preview.Image;
            pb_resource_preview.Image = preViewImage;
            // ErrorImage and InitialImage belong to the PictureBox and are not disposed; any other
            // previous image is.
            if (oldPreview != null && oldPreview != pb_resource_preview.ErrorImage && oldPreview != pb_resource_preview.InitialImage)
            {
                oldPreview.Dispose();
            }
        }
        /// <summary>
        /// Switches the panel to bitmap mode. The combos are refilled before their indices are set,
        /// because a SelectedIndex must refer to an existing item, and the text and shadow controls
        /// are disabled.
        /// </summary>
        private void reloadBmpField()
        {
            BmpInfo info = getSelectedBmpInfo();
            if (info == null)
            {
                return;
            }
            info.setHighLight(true);
            cb_type.Items.Clear();
            cbPicCategory.Items.Clear();
            insertPicFieldTypeToCmbBox(info.getBmpType());
            TBmpType bmpType = info.getBmpType();
            // The returned pair holds the category index first and the detail index within that
            // category second, matching the items just inserted.
            int[] selectIndices = BmpAbout.getSelectIndicesByType(bmpType);
            cbPicCategory.SelectedIndex = selectIndices[0];
            cb_type.SelectedIndex = selectIndices[1];
            bmpNameLabel.Text = info.getBmpFileName();
            refreshPicReviewArea();
            ncd_x.Value = info.mX;
            ncd_y.Value = info.mY;
            lockProportion(info.mWidth, info.mHeight);
            ncd_width.Value = info.mWidth;
            ncd_height.Value = info.mHeight;
            setFontAttrEnable(false);
            tbTextKey.Enabled = false;
            tbExample.Enabled = false;
            shadowFontControls(false);
            ncd_width.Enabled = true;
            ncd_height.Enabled = true;
            cbPicCategory.Enabled = true;
            cb_type.Enabled = true;
            ncd_x.Enabled = true;
            ncd_y.Enabled = true;
            tbTextKey.BackColor = Color.LightGray;
            tbExample.BackColor = Color.LightGray;
            ncd_width.BackColor = Color.White;
            ncd_height.BackColor = Color.White;
            cb_type.BackColor = Color.White;
            btnAddField.Enabled = false;
            btnAddField.BackColor = Color.LightGray;
            ncd_x.Enabled = true;
            ncd_y.Enabled = true;
            ncd_width.Enabled = true;
            ncd_height.Enabled = true;
            // Bitmaps get fixed position by default: cbFixXY is checked on every selection.
            cbFixXY.Enabled = true;
            cbFixXY.Checked = true;
        }

        /// <summary>
        /// With Control held, the selection is treated as multi-choice: every text is
        /// unhighlighted, then each selected index is highlighted again. Otherwise a single
        /// selection loads its fields, and a cleared selection returns without redrawing.
        /// </summary>
        private void lstTextUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            judgeIsControlPressed();
            if(isControlPressed)
            {
                mInit = true;
                // Components are disabled for multi-choice unless a paste is in progress.
                if (!pastePressed)
                {
                    DisableComponentInMultiChoiceMode();
                }
                foreach (TextInfo info in mCurSkinInfo.mTextDrawList)
                {
                    info.setHighLight(false);
                }
                ListBox.SelectedIndexCollection selectCol = lstTextUnits.SelectedIndices;
                for (int i = selectCol.Count - 1; i >= 0; i--)
                {
                    int index = selectCol[i];
                    TextInfo info = mCurSkinInfo.mTextDrawList[index];
                    info.setHighLight(true);
                }
                mInit = false;
            }
            else{
                if (lstTextUnits.SelectedIndex == -1)
                {
                    return;
                }
                mInit = true;
                // Text and bitmap selections are exclusive, so choosing a text deselects any
                // bitmap.
                lstBmpUnits.ClearSelected();
                mCurSkinInfo.clearHightLight();
                reloadTextField();
                mInit = false;
                mNeedRemoveHighlight = false;
            }
            
            reDraw();
        }

        /// <summary>
        /// Fills the category combo with every key of the order map, and the detail combo with the
        /// descriptions of the category that contains type. Categories are added in key order, so
        /// the index from getCategoryByType also indexes the combo. A category without a detail
        /// list leaves the detail combo empty.
        /// </summary>
        private void insertPicFieldTypeToCmbBox(TBmpType type)
        {
            ArrayList categories = BmpAbout.getOrderMap().GetKeys();
            for (int i = 0; i < categories.Count; i++)
            {
                cbPicCategory.Items.Add(categories[i]);
            }
            int index = BmpAbout.getCategoryByType(type);
            ArrayList detailList = (ArrayList)BmpAbout.getOrderMap().Get(categories[index]);
            if(detailList!=null){
                foreach (BmpDetail detail in detailList)
                {
                    cb_type.Items.Add(detail.mDesp);
                }
            }
        }

        /// <summary>
        /// Appends the chosen key to the selected text after a space, so K1 plus K2 gives K1 K2.
        /// The list entry is removed and reinserted at the same index so the ListBox shows the new
        /// description, then reselected before saving.
        /// </summary>
        public void modifyTextField(TextDetail newInfo)
        {
            TextInfo info = getSelectedTextInfo();
            if (info == null)
            {
                return;
            }
            info.mUserSettingText = info.mUserSettingText + " " + newInfo.mKey;
            int index = lstTextUnits.SelectedIndex;
            lstTextUnits.Items.RemoveAt(index);
            lstTextUnits.Items.Insert(index, TextAbout.replaceKeyToDesp(info.mUserSettingText));
            lstTextUnits.SelectedIndex = index;
            saveTextInfoAndReDraw();
        }

        /// <summary>
        /// Adds a new text element holding just the key and appends its description to the list.
        /// The new last row is then selected on its own, and NowClickBtn is cleared.
        /// </summary>
        public void appendTextField(TextDetail newInfo)
        {
            TextInfo info = new TextInfo();
            info.mUserSettingText = newInfo.mKey;
            mCurSkinInfo.mTextDrawList.Add(info);
            NowClickBtn = null;
           
            lstTextUnits.Items.Add(TextAbout.replaceKeyToDesp(info.mUserSettingText));
            int index = lstTextUnits.Items.Count - 1;
            if (lstTextUnits.Items.Count > 0)
            {
                lstTextUnits.ClearSelected();
                lstTextUnits.SelectedIndex = index;
            }
            saveTextInfoAndReDraw();
        }
        /// <summary>
        /// ShowDialog blocks until the base info form closes; createNewSkin is passed through to
        /// it.
        /// </summary>
        public void openFormBaseInfo(Boolean createNewSkin)
        {
            FormBaseInfo fbi = new FormBaseInfo(this,createNewSkin);
            fbi.ShowDialog();
        }
        private void openFromSkinDir()
        {
            FormSkinDir toFormSkinDir = new FormSkinDir(this);
            toFormSkinDir.ShowDialog();
        }
        private void 新建皮肤toolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFormBaseInfo(true);
        }

        /// <summary>
        /// When there are unsaved changes and a skin is open, Yes saves through the save button
        /// before opening and No opens without saving. Cancel keeps the current skin open.
        /// </summary>
        private void Open皮肤toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Boolean ret = true;
            if (mNeedSaveWhenExit&&mCurSkinInfo!=null)
            {
                DialogResult dr = showCloseTipsMsgBox();
                if (dr == DialogResult.Yes)
                {
                    btnSaveSkin.PerformClick();
                }
                else if (dr == DialogResult.Cancel)
                {
                    ret = false;
                }
            }
            if (ret)
            {
                openFromSkinDir();
            }
        }

        /// <summary>
        /// Saves the skin XML before closing; the next handler closes without saving.
        /// </summary>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveToXml();
            Close();
        }

        private void 退出不保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The path is quoted so a folder name with spaces reaches the external program as one
        /// argument.
        /// </summary>
        private void 教程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("winword.exe", "\"" + FileUtil.getIntroductionFile() + "\"");
        }

        private void ADB命令toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("notepad.exe", "\"" + FileUtil.getAdbFile() + "\"");
        }

        /// <summary>
        /// true starts in the element folder and false in the skin folder; FilterIndex is 1-based,
        /// so png is preselected.
        /// </summary>
        private OpenFileDialog getFileDialog(Boolean openElementOrSkinFolder)
        {
            OpenFileDialog fdlg = new OpenFileDialog();
            if (openElementOrSkinFolder)
            {
                fdlg.InitialDirectory = FileUtil.getSkinElementPath();
            }
            else
            {
                fdlg.InitialDirectory = FileUtil.getSkinPath();
            }
            fdlg.Filter = "png|*.png|jpg|*.jpg";
            fdlg.RestoreDirectory = true;
            fdlg.FilterIndex = 1;
            return fdlg;
        }
        /// <summary>
        /// Proposes the current skin name as the file name; RestoreDirectory puts the working
        /// directory back after the dialog closes.
        /// </summary>
        private SaveFileDialog openSaveFileDialog()
        {
            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.FileName = FileUtil.getSkinName();
            sdlg.ValidateNames = true;
            sdlg.Filter = "Zephyr皮肤文件|*.mja";
            sdlg.FilterIndex = 2;
            sdlg.RestoreDirectory = true;
            return sdlg;
        }

        /// <summary>
        /// Resetting, choosing a picture and choosing a colour all end with setClippingRect and
        /// reDraw, so the canvas shows the new background.
        /// </summary>
        private void btnResetBack_Click(object sender, EventArgs e)
        {
            mBackPath = FileUtil.getDefaultBackPicPath();
            LoadBackgroundImage();
            setClippingRect();
            reDraw();
        }

        private void btnSelectBg_Click(object sender, EventArgs e)
        {
            FileDialog fileDlg = getFileDialog(true);

            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                mBackPath = fileDlg.FileName;

                LoadBackgroundImage();
                setClippingRect();
                reDraw();
            }
        }

        /// <summary>
        /// A screen-size bitmap filled with the chosen colour becomes the background; cancelling
        /// keeps the old background but still re-clips and redraws.
        /// </summary>
        private void btnSelectBgColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.AllowFullOpen = false;
            cd.ShowHelp = true;

            if (cd.ShowDialog() == DialogResult.OK)
            {
                mBkgImage = new Bitmap((int)Gl.KScreenSizeWidth, (int)Gl.KScreenSizeHeight);

                Graphics g = Graphics.FromImage(mBkgImage);
                g.Clear(cd.Color);
                g.Dispose();
            }
            setClippingRect();
            reDraw();
        }

        /// <summary>
        /// Replaces the background with a white screen-size bitmap and leaves mBackPath unchanged.
        /// </summary>
        private void btnEraseBg_Click(object sender, EventArgs e)
        {
            mBkgImage = new Bitmap((int)Gl.KScreenSizeWidth, (int)Gl.KScreenSizeHeight);

            Graphics g = Graphics.FromImage(mBkgImage);
            g.Clear(Color.White);
            g.Dispose();
            setClippingRect();
            reDraw();
        }
        /// <summary>
        /// Loads mBackPath into mBkgImage and scales it when its size differs from the screen size;
        /// with a 640x960 screen, a 720x1280 picture is resized to 640x960. An empty or missing
        /// path leaves mBkgImage as it was.
        /// </summary>
        private void LoadBackgroundImage()
        {
            if ((mBackPath.Length > 0) && (File.Exists(mBackPath)))
            {
                try
                {
                    mBkgImage = CommonUtil.LoadBitmap(mBackPath);
                    if (mBkgImage.Width != Gl.KScreenSizeWidth || mBkgImage.Height != Gl.KScreenSizeHeight)
                    {
                        mBkgImage = BmpInfo.ResizeImage(mBkgImage, (int)Gl.KScreenSizeWidth, (int)Gl.KScreenSizeHeight);
                    }
                }
                catch (Exception)
                {
                    // If loading fails, mBkgImage is null, so drawing code must allow for no
                    // background, and the user is told which file did not load.
                    mBkgImage = null;
                    MessageBox.Show("无法加载图片: " + mBackPath);
                }
            }
        }
    }
}
