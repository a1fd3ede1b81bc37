/*
 * Handles editing of a skin's bitmap and text elements on the preview, and packages the skin
 * folder into a zip archive. Mouse handlers hit-test the elements in mCurSkinInfo and select the
 * matching ListBox rows. Dragging and the scale buttons then change positions, sizes and font
 * sizes in place before a redraw. lstBmpUnits and lstTextUnits are kept index-aligned with
 * mBmpDrawList and mTextDrawList, so every add or delete touches both. Packaging saves the XML,
 * checks icon and font file sizes and that all needed pictures exist, then encrypts or copies each
 * file into the temp directory, adds verify.xml and zips them to the chosen path.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.Configuration;

namespace AndroidSkinTool.Forms
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Finishes adding a custom bitmap that AddBmpToList has just appended as the last entry of
        /// both lists. If the user cancels the file dialog, that trailing entry is removed from
        /// mBmpDrawList and lstBmpUnits so the two stay aligned, and the new last row is selected.
        /// </summary>
        private void addCustomBmp()
        {
            if (mCurSkinInfo == null)
            {
                return;
            }
            var dlg = getFileDialog(false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var isOverWrite = false;

                string filePath = "";

                BmpInfo selectedBmpInfo = getSelectedBmpInfo();
                if (selectedBmpInfo == null)
                {
                    return;
                }

                // mInit stays set while the custom name is stored and reloadBmpField refills the
                // editor fields; it is cleared before the single reDraw.
                mInit = true;
                filePath = FileUtil.getSkinPath() + selectedBmpInfo.getBmpFileName();
                if (System.IO.File.Exists(filePath))
                {
                    isOverWrite = true;
                }
                selectedBmpInfo.mCusTomBmpName = dlg.SafeFileName;
                var dirInPath = FileUtil.getPathFromFileName(dlg.FileName);

                // The chosen file is copied into the skin folder only when it is not already
                // there. The directory is compared with a trailing separator added because
                // getSkinPath ends with one, so picking a file inside the skin folder does not
                // copy it onto itself.
                if (!FileUtil.getSkinPath().Equals(dirInPath + FileUtil.KPathSplit))
                {
                    FileUtil.copyFile(dlg.FileName, FileUtil.getSkinPath() + dlg.SafeFileName);
                }

                selectedBmpInfo.loadCustomBmpInfo(dlg.SafeFileName);
                reloadBmpField();
                mInit = false;
                reDraw();

                if (isOverWrite)
                {
                    return;
                }
            }
            else
            {
                mCurSkinInfo.mBmpDrawList.RemoveAt(mCurSkinInfo.mBmpDrawList.Count - 1);
                lstBmpUnits.Items.RemoveAt(lstBmpUnits.Items.Count - 1);
                lstBmpUnits.SelectedIndex = lstBmpUnits.Items.Count - 1;
            }
        }

        /// <summary>
        /// Lets the user pick a shadow colour and writes it to tbShadowColors as six hex digits,
        /// two per channel.
        /// </summary>
        private void btnShadowsColor_Click(object sender, EventArgs e)
        {
            if (mCurSkinInfo == null)
            {
                return;
            }
            // mInit is set before tbShadowColors.Text changes, so tbShadowColors_TextChanged,
            // which runs when the text is assigned, sees it set; saveInfoAndRedraw then runs once
            // after it is cleared.
            mInit = true;
            var aColorDialog = new ColorDialog();
            aColorDialog.AllowFullOpen = true;
            aColorDialog.ShowHelp = true;
            aColorDialog.Color = pnlShadowsColor.BackColor;

            if (aColorDialog.ShowDialog() == DialogResult.OK)
            {
                pnlShadowsColor.BackColor = aColorDialog.Color;
                string R, G, B;
                // Convert.ToString(value, 16) drops leading zeros, so one-digit channels are
                // padded. For R=255, G=10, B=0 the parts are "ff", "a" → "0a" and "0" → "00",
                // giving "ff0a00".
                R = Convert.ToString(aColorDialog.Color.R, 16);
                if (R.Length == 1)
                {
                    R = "0" + R;
                }
                G = Convert.ToString(aColorDialog.Color.G, 16);
                if (G.Length == 1)
                {
                    G = "0" + G;
                }
                B = Convert.ToString(aColorDialog.Color.B, 16);
                if (B.Length == 1)
                {
                    B = "0" + B;
                }
                tbShadowColors.Text = R + G + B;
            }

            mInit = false;
            saveInfoAndRedraw();
        }

        private void ncd_offsetx_ValueChanged(object sender, EventArgs e)
        {

            saveInfoAndRedraw();
        }

        private void ncd_offsety_ValueChanged(object sender, EventArgs e)
        {
            saveInfoAndRedraw();
        }

        /// <summary>
        /// Moves elements by offsetX/offsetY widget pixels. With cbLockAll checked, every bitmap
        /// and text element moves. Otherwise only the rows selected in either list move, and
        /// because the list indices match the draw lists, each index picks its element directly.
        /// </summary>
        private void modifyElementPos(int offsetX, int offsetY)
        {
            if (mCurSkinInfo == null)
            {
                return;
            }

            if (cbLockAll.Checked)  //if all is locked
            {
                foreach (var bmp in mCurSkinInfo.mBmpDrawList )
                {
                    bmp.mX += offsetX;
                    bmp.mY += offsetY;
                }

                foreach (TextInfo tf in mCurSkinInfo.mTextDrawList )
                {
                    tf.mX += offsetX;
                    tf.mY += offsetY;
                }
            }
            else
            {
                if (lstTextUnits.SelectedIndices.Count > 0)
                {
                    foreach (var index in lstTextUnits.SelectedIndices)
                    {
                        var tf = mCurSkinInfo.mTextDrawList[(int)index];
                        tf.mX += offsetX;
                        tf.mY += offsetY;
                    }
                }

                if (lstBmpUnits.SelectedIndices.Count > 0)
                {
                    foreach (var index in lstBmpUnits.SelectedIndices)
                    {
                        var bmp = mCurSkinInfo.mBmpDrawList[(int)index];
                        bmp.mX += offsetX;
                        bmp.mY += offsetY;
                    }
                }
            }

            // The X/Y boxes are shifted by the same offset so they keep showing the dragged
            // position.
            ncd_x.Value += offsetX;
            ncd_y.Value += offsetY;

            mNeedRemoveHighlight = false;
            mNeedSaveWhenExit = true;
            // Only a live drag redraws here; other callers handle their own redraw.
            if (mStartDrag)
            {
                reDraw();
            }
        }

        /// <summary>
        /// Redraws with highlighting kept (mNeedRemoveHighlight false), unlike btnReview_Click
        /// which redraws with it removed.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            mNeedRemoveHighlight = false;
            reDraw();
        }

        /// <summary>
        /// Returns false and shows a message naming the first bitmap whose file name is not in
        /// files. Null entries are skipped because makeSkin passes an array whose trailing slots
        /// are reserved for the font and verify.xml and are still empty at this point.
        /// </summary>
        private bool ensureAllFilesExist(string[] files)
        {
            var allFiles = new Dictionary<string, int>();
            for (var i = 0; i < files.Length; i++)
            {
                if (files[i] != null)
                {
                    allFiles.Add(files[i], i);
                }
            }
            var count = mCurSkinInfo.mBmpDrawList.Count;
            for (var i = 0; i < count; i++)
            {
                var name = mCurSkinInfo.mBmpDrawList[i].getBmpFileName();

                TBmpType type = mCurSkinInfo.mBmpDrawList[i].getBmpType();
                // Bitmaps whose category uses the original built-in art are not checked: weather
                // icons of all three sets when mUseOrgWeatherIcon is set, the background when
                // mUseOrgBackground is set, and clock digits and colons when mUseOrgNumberIcon is
                // set. continue skips the existence test, while break falls through to it.
                switch (type)
                {
                    case TBmpType.ETypeWeatherIconCur:
                    case TBmpType.ETypeWeatherIconFc0To12:
                    case TBmpType.ETypeWeatherIconFc12To24:
                    case TBmpType.ETypeWeatherIconFcDay1:
                    case TBmpType.ETypeWeatherIconFcDay2:
                    case TBmpType.ETypeWeatherIconFcDay3:
                    case TBmpType.ETypeWeatherIconFcDay4:
                    case TBmpType.ETypeWeatherIconFcDay5:
                    case TBmpType.ETypeWeatherIconFcNight1:
                    case TBmpType.ETypeWeatherIconFcNight2:
                    case TBmpType.ETypeWeatherIconFcNight3:
                    case TBmpType.ETypeWeatherIconFcNight4:
                    case TBmpType.ETypeWeatherIconFcNight5:
                    case TBmpType.ETypeWeatherIcon1Cur:
                    case TBmpType.ETypeWeatherIcon1Fc0To12:
                    case TBmpType.ETypeWeatherIcon1Fc12To24:
                    case TBmpType.ETypeWeatherIcon1FcDay1:
                    case TBmpType.ETypeWeatherIcon1FcDay2:
                    case TBmpType.ETypeWeatherIcon1FcDay3:
                    case TBmpType.ETypeWeatherIcon1FcDay4:
                    case TBmpType.ETypeWeatherIcon1FcDay5:
                    case TBmpType.ETypeWeatherIcon1FcNight1:
                    case TBmpType.ETypeWeatherIcon1FcNight2:
                    case TBmpType.ETypeWeatherIcon1FcNight3:
                    case TBmpType.ETypeWeatherIcon1FcNight4:
                    case TBmpType.ETypeWeatherIcon1FcNight5:
                    case TBmpType.ETypeWeatherIcon2Cur:
                    case TBmpType.ETypeWeatherIcon2Fc0To12:
                    case TBmpType.ETypeWeatherIcon2Fc12To24:
                    case TBmpType.ETypeWeatherIcon2FcDay1:
                    case TBmpType.ETypeWeatherIcon2FcDay2:
                    case TBmpType.ETypeWeatherIcon2FcDay3:
                    case TBmpType.ETypeWeatherIcon2FcDay4:
                    case TBmpType.ETypeWeatherIcon2FcDay5:
                    case TBmpType.ETypeWeatherIcon2FcNight1:
                    case TBmpType.ETypeWeatherIcon2FcNight2:
                    case TBmpType.ETypeWeatherIcon2FcNight3:
                    case TBmpType.ETypeWeatherIcon2FcNight4:
                    case TBmpType.ETypeWeatherIcon2FcNight5:
                        if (mCurSkinInfo.mUseOrgWeatherIcon)
                        {
                            continue;
                        }
                        break;
                    case TBmpType.ETypeBackground:
                        if (mCurSkinInfo.mUseOrgBackground)
                        {
                            continue;
                        }
                        break;
                    case TBmpType.ETypeTimeHourTens:
                    case TBmpType.ETYpeTimeHourUnits:
                    case TBmpType.ETypeTimeMinuteTens:
                    case TBmpType.ETypeTimeMinuteUnits:
                    case TBmpType.ETypeTimeColon:
                    case TBmpType.ETypeTimeColonAuto:
                        if (mCurSkinInfo.mUseOrgNumberIcon)
                        {
                            continue;
                        }
                        break;
                }

                // The check is an exact, case-sensitive match against the file names found in the
                // skin folder.
                if (!allFiles.ContainsKey(name))
                {
                    MessageBox.Show("打包失败，请检查'" + name + "'等图片是否存在！");
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Opens FormPackageType modally and passes this form to it.
        /// </summary>
        private void btnMakeSkinToMja_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            FormPackageType f = new FormPackageType(this);
            f.ShowDialog();
        }

        /// <summary>
        /// Stores the MAC address on the XML loader when one exists, then packages. makeSkin still
        /// runs when mSkinXmlLoader is null.
        /// </summary>
        public void saveMacAndMakeSkin(string mac)
        {
            if (mSkinXmlLoader!=null)
            {
                mSkinXmlLoader.mMacAddr = mac;
            }
            makeSkin();
        }

        /// <summary>
        /// Checks file sizes against two limits read from app settings. int.Parse throws if a
        /// setting is missing or not a number. Icons are limited in KB: with MaxIconSize 50, a
        /// matching file over 51200 bytes fails.
        /// </summary>
        private bool CheckFilesSize()
        {
            string[] sourcefile = System.IO.Directory.GetFiles(FileUtil.getSkinPath(), "*.*", System.IO.SearchOption.TopDirectoryOnly);
            int file_num = sourcefile.Length;
            int maxIconSize = int.Parse(ConfigurationSettings.AppSettings["MaxIconSize"]);
            // IsMatch is not anchored, so a name matches if it contains n, w, x or y followed by 0
            // to 99, any one character and "png" anywhere in it, such as "w12.png" or "n0.png".
            Regex reg = new Regex(@"[nwxy](0|[1-9][0-9]?).png");
            FileInfo fileInfo = null;
            //检查数字图标、天气图标大小
            for (int i = 0; i < file_num; i++)
            {
                string shortPath = Path.GetFileName(sourcefile[i]);
                if (reg.IsMatch(shortPath))
                {
                    fileInfo = new FileInfo(sourcefile[i]);
                    if (fileInfo.Length > maxIconSize * 1024)
                    {
                        MessageBox.Show(String.Format("请检查天气图标和时钟数字图标的大小（名称以w,x,y,n开头）,要求在{0}KB以内!", maxIconSize));
                        return false;
                    }
                }
            }
            //检查字体大小
            sourcefile = System.IO.Directory.GetFiles(FileUtil.getFontDir(), "*.*", System.IO.SearchOption.TopDirectoryOnly);
            file_num = sourcefile.Length;
            // Fonts are limited in MB: with MaxFontSize 2, the selected font fails above 2097152
            // bytes. Only the file named exactly Gl.Typeface with a ttf or otf ending is checked.
            int maxFontSize = int.Parse(ConfigurationSettings.AppSettings["MaxFontSize"]);
            for (int i = 0; i < file_num; i++)
            {
                string shortPath = Path.GetFileName(sourcefile[i]);
                if (shortPath.Equals(Gl.Typeface))
                {
                    if (shortPath.EndsWith("ttf") || shortPath.EndsWith("otf"))
                    {
                        fileInfo = new FileInfo(sourcefile[i]);
                        if (fileInfo.Length > maxFontSize * 1024*1024)
                        {
                            MessageBox.Show(String.Format("请检查字体文件大小,要求在{0}MB以内!", maxFontSize));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Packages the skin. Order matters: the XML is saved first so setting files on disk are
        /// current, sizes are checked before the save dialog, and existence is checked before any
        /// file is written to the temp directory. Each failure stops with a message, and nothing is
        /// written before the existence check passes.
        /// </summary>
        public void makeSkin()
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            saveToXml();

            // Reminds the user to remove unneeded files from the skin folder, since every
            // top-level file there goes into the package.
            MessageBox.Show("请手动检查不需要的文件，进行剔除，保证皮肤包不会有多余的文件！");

            if (!CheckFilesSize())
            {
                return;
            }
            SaveFileDialog saveDialog = openSaveFileDialog();
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            // if there is an old verify.xml, delete it
            File.Delete(FileUtil.getSkinPath() + "verify.xml");
            
            string filename = saveDialog.FileName;
            // The folder is listed after the old verify.xml is deleted, so it is not picked up as
            // a source file and then added a second time as the last entry.
            string[] sourcefile = System.IO.Directory.GetFiles(FileUtil.getSkinPath(), "*.*",
                    System.IO.SearchOption.TopDirectoryOnly);//获取源文件绝对路径

            int file_num = sourcefile.Length;//源文件个数

            string fontFile = string.Empty;
            // fileCount reserves extra array slots after the folder's files: one for verify.xml,
            // and one more for a custom font when Gl.Typeface is set and is not Droid.ttf. With 5
            // files and a custom font, both arrays have 7 slots: 0–4 for files, 5 for the font, 6
            // for verify.xml.
            int fileCount = 1;
            if(!Gl.Typeface.Equals(string.Empty) && !Gl.Typeface.Equals("Droid.ttf"))
            {
                fontFile = FileUtil.getFontDir() + Gl.Typeface;
                fileCount++;
            }
            string[] shortsourcefile = new string[file_num + fileCount];
            for (int i = 0; i < file_num; i++)
                shortsourcefile[i] = Path.GetFileName(sourcefile[i]);//按个获取源文件名称
            if (!ensureAllFilesExist(shortsourcefile))
            {
                return;
            }

            if (sourcefile.Length > 0)
            {
                // allfile holds the temp-directory path of each entry, parallel to
                // shortsourcefile's entry names.
                string[] allfile = new string[file_num + fileCount];
                var temp_path = FileUtil.getTempDir();
                if (fileCount == 2)
                {
                    shortsourcefile[shortsourcefile.Length - 2] = Gl.Typeface;
                    // shortsourcefile.Length - 2 equals file_num here, so the font's name, temp
                    // path and encryption target all use the same slot.
                    allfile[shortsourcefile.Length - 2] = temp_path + Gl.Typeface;
                    // The font comes plain from the fonts folder, so it is encrypted even when
                    // the skin's pictures already are.
                    DesUtil.EncryptFile(fontFile, allfile[file_num]);
                }
                for (int i = 0; i < file_num; i++)
                {
                    allfile[i] = temp_path + shortsourcefile[i];
                    // PNGs are encrypted into the temp directory only when DesUtil.getHasEncrypt()
                    // is false. In developerMode, setting.xml is encrypted too. Every other file
                    // is copied unchanged.
                    if (!DesUtil.getHasEncrypt() && shortsourcefile[i].Contains(".png"))
                    {
                        DesUtil.EncryptFile(sourcefile[i], temp_path + shortsourcefile[i]);
                    }
                    else if (developerMode && shortsourcefile[i].Equals("setting.xml"))
                    {
                        DesUtil.EncryptFile(sourcefile[i], temp_path + shortsourcefile[i]);
                    }
                    else
                    {
                        FileUtil.copyFile(sourcefile[i], temp_path + shortsourcefile[i]);
                    }
                }
                string shortfilename = FileUtil.getFileNameFromFullPath(filename);

                // The last slot of both arrays is filled with verify.xml after SaveInfoToVerify
                // runs; the archive reads it from the temp directory.
                mSkinXmlLoader.SaveInfoToVerify();
                shortsourcefile[shortsourcefile.Length - 1] = "verify.xml";
                allfile[allfile.Length - 1] = temp_path + "verify.xml";

                // The zip is written under the skin tool path with the chosen file's short name,
                // then copied to the user's chosen path and the intermediate copy is deleted.
                FileUtil.zipFile(shortsourcefile, allfile, shortfilename, 0, null, null);
                try
                {
                    FileUtil.copyFile(FileUtil.getSkinToolPath() + shortfilename, filename);
                    File.Delete(FileUtil.getSkinToolPath() + shortfilename);
                    MessageBox.Show("皮肤打包成功!");
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.StackTrace);
                    MessageBox.Show("皮肤打包失败!");
                }

                // Temp copies are removed after packaging, whether it succeeded or not; delete
                // errors are ignored so they do not affect the success message already shown.
                try
                {
                    for (int i = 0; i < allfile.Length; i++)
                        File.Delete(allfile[i]);
                }
                catch { }
            }
            else
                MessageBox.Show("没有文件");
        }

        /// <summary>
        /// Saving runs the same size check as packaging, and the XML is not written if a limit is
        /// exceeded.
        /// </summary>
        private void btnSaveSkin_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            if (!CheckFilesSize())
            {
                return;
            }
            saveToXml();
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://forum.skinmaker.example/forum.php?mod=forumdisplay&fid=59");
        }

        /// <summary>
        /// Redraws with highlighting removed, to show the skin as it will look.
        /// </summary>
        private void btnReview_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            mNeedRemoveHighlight = true;
            reDraw();
        }

        /// <summary>
        /// Left-click selection on the preview. Text elements are checked first, from the start of
        /// the list. Bitmaps are only checked when no text element is hit, and they are searched
        /// from the end of the list, so a later entry wins where rectangles overlap. A hit starts a
        /// drag from the click point.
        /// </summary>
        private void pbMain_OnMouseDown(object sender, MouseEventArgs mouseEvent)
        {
            if (mouseEvent.Button != MouseButtons.Left || mCurSkinInfo == null)
            {
                return;
            }
            // With Ctrl held, the existing selection in both lists is kept and the hit row is
            // added, giving multi-select; otherwise both lists are cleared first.
            judgeIsControlPressed();
            var selectedIndex = -1;
            for (var i = 0; i < mCurSkinInfo.mTextDrawList.Count; i++)
            {
                FieldInfo aTextInfo = mCurSkinInfo.mTextDrawList[i];
                if (aTextInfo.IsPointInMyRect(mouseEvent.Location))
                {
                    selectedIndex = i;

                    mSelectedFieldInfo = aTextInfo;
                    break;
                }
            }
            if (selectedIndex == -1)    //if no text pic detected
            {
                for (var i = mCurSkinInfo.mBmpDrawList.Count - 1; i >= 0; i--)
                {
                    BmpInfo bmpInfo = mCurSkinInfo.mBmpDrawList[i];
                    if (bmpInfo.IsPointInMyRect(mouseEvent.Location))
                    {
                        selectedIndex = i;

                        mSelectedFieldInfo = bmpInfo;
                        break;
                    }
                }
            }
            else    //if text pic detected
            {
                if (!isControlPressed)
                {
                    lstBmpUnits.ClearSelected();
                    lstTextUnits.ClearSelected();
                }
                lstTextUnits.SetSelected(selectedIndex, true);
                mStartDrag = true;
                mDragStartPos = mouseEvent.Location;
                return;
            }
            if (selectedIndex != -1)      // if text unit not selected
            {
                if (!isControlPressed)
                {
                    lstTextUnits.ClearSelected();  //clear previous selection
                    lstBmpUnits.ClearSelected();   //clear previous selection
                }
                lstBmpUnits.SetSelected(selectedIndex, true);
                mStartDrag = true;
                mDragStartPos = mouseEvent.Location;
            }
        }

        /// <summary>
        /// Reads Control.ModifierKeys at the moment of the event, so Ctrl counts only if held
        /// during the click or selection change. The six multi-align controls are enabled only in
        /// that case.
        /// </summary>
        private void judgeIsControlPressed()
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                isControlPressed = true;
                multiAlignLeft.Enabled = true;
                multiAlignRight.Enabled = true;
                multiAlignTop.Enabled = true;
                multiAlignBottom.Enabled = true;
                multiAlignHAxis.Enabled = true;
                multiAlignVAxis.Enabled = true;
            }
            else
            {
                isControlPressed = false;
                multiAlignLeft.Enabled = false;
                multiAlignRight.Enabled = false;
                multiAlignTop.Enabled = false;
                multiAlignBottom.Enabled = false;
                multiAlignHAxis.Enabled = false;
                multiAlignVAxis.Enabled = false;
            }
        }

        /// <summary>
        /// In multi-select mode, per-element editors (font, text key, shadow, size, position, type)
        /// are disabled and some are greyed, since one set of field values cannot stand for several
        /// elements.
        /// </summary>
        private void DisableComponentInMultiChoiceMode()
        {
            setFontAttrEnable(false);

            tbTextKey.Enabled = false;
            tbExample.Enabled = false;
            shadowFontControls(false);

            // Assigning "0" changes the text, which also runs tbShadowColors_TextChanged.
            tbShadowColors.Text = "0";
            tbShadowColors.Enabled = false;
            btnShadowsColor.Enabled = false;

            ncd_offsetx.Enabled = false;
            ncd_offsety.Enabled = false;

            ncd_BlurSize.Enabled = false;
            ncd_BlurSize.BackColor = Color.LightGray;
            tbShadowColors.BackColor = Color.LightGray;
            btnShadowsColor.BackColor = Color.LightGray;
            ncd_offsetx.BackColor = Color.LightGray;
            ncd_offsety.BackColor = Color.LightGray;
            ncd_width.Enabled = false;
            ncd_height.Enabled = false;
            cbFixXY.Enabled = false;
            cbPicCategory.Enabled = false;
            cb_type.Enabled = false;
            btnAddField.Enabled = false;
            ncd_y.Enabled = false;
            ncd_x.Enabled = false;
        }

        /// <summary>
        /// Updates the coordinate labels on every move and, while dragging, moves the selection.
        /// mDragStartPos is reset on every event, so each call applies only the movement since the
        /// previous event.
        /// </summary>
        private void pbMain_OnMouseMove(object sender, MouseEventArgs mouseEvent)
        {
            var offsetX = mouseEvent.Location.X - mDragStartPos.X;
            var offsetY = mouseEvent.Location.Y - mDragStartPos.Y;
            mDragStartPos = mouseEvent.Location;
            WidgetDetail widgetDetail = WidgetInfo.getDeskTopDetail(Gl.mCurScreenType, Gl.mCurWidgetStyle);

            // The screen position is converted to widget coordinates using KDrawOffsetX and
            // KDrawOffsetY, then clamped to the widget size for the coordinate labels. The Y
            // value is also divided by getDrawScaleX.
            int x = (int)((mouseEvent.Location.X - KDrawOffsetX) / WidgetInfo.getDrawScaleX());
            if (x < 0)
            {
                x = 0;
            }
            else if (x > widgetDetail.mWidgetRealSizePx.Width)
            {
                x = (int)widgetDetail.mWidgetRealSizePx.Width;
            }
            int y = (int)((mouseEvent.Location.Y - KDrawOffsetY) / WidgetInfo.getDrawScaleX());
            if (y < 0)
            {
                y = 0;
            }
            else if (y > widgetDetail.mWidgetRealSizePx.Height)
            {
                y = (int)widgetDetail.mWidgetRealSizePx.Height;
            }

            lbCoorX.Text = "X = " + x;
            lbCoorY.Text = "Y = " + y;

            if (mStartDrag)
            {

                // Screen deltas are divided by the draw scale to get widget pixels. Math.Round
                // rounds halves to even: at scale 2, a 5 px move gives 2.5 → 2, and 3 px gives 1.5
                // → 2.
                modifyElementPos((int)Math.Round(offsetX / WidgetInfo.getDrawScaleX()), (int)Math.Round(offsetY / WidgetInfo.getDrawScaleX()));
            }
        }

        /// <summary>
        /// Ending the drag on release or when the pointer leaves the preview stops later mouse
        /// moves from shifting elements until the next press.
        /// </summary>
        private void pbMain_OnMouseUp(object sender, MouseEventArgs mouseEvent)
        {
            if (mCurSkinInfo == null || !mStartDrag)
            {
                return;
            }
            mStartDrag = false;
        }

        private void pbMain_OnMouseLeave(object sender, EventArgs mouseEvent)
        {
            mStartDrag = false;
        }

        private void btnAddTextUint_Click(object sender, EventArgs e)
        {
            if (mCurSkinInfo == null)
            {
                return;
            }
            FormAddText ft = new FormAddText(this, true);
            ft.ShowDialog();
        }

        /// <summary>
        /// Deletes the selected text element from both the data list and the ListBox at the same
        /// index. NowClickBtn is cleared so the next scale click takes a new snapshot that matches
        /// the shorter list.
        /// </summary>
        private void btnDeleteTextUnit_Click(object sender, EventArgs e)
        {
            if (mCurSkinInfo == null || lstTextUnits.SelectedIndex == -1)
            {
                return;
            }

            mInit = true;
            
            int selIndex = lstTextUnits.SelectedIndex;
            mCurSkinInfo.mTextDrawList.RemoveAt(selIndex);
            NowClickBtn = null;
            lstTextUnits.Items.RemoveAt(selIndex);

            //if still some items, then select 1 item
            if (lstTextUnits.Items.Count > 0)
            {
                if (selIndex > lstTextUnits.Items.Count - 1)
                {
                    selIndex = lstTextUnits.Items.Count - 1;
                }
                lstTextUnits.SelectedIndex = selIndex;
            }
            
            mInit = false;
            
            saveTextInfo();
        }

        /// <summary>
        /// Calls saveTextInfoAndReDraw, then redraws again only when mInit is clear.
        /// </summary>
        private void saveTextInfo()
        {
            saveTextInfoAndReDraw();
            if (!mInit)
            {
                reDraw();
            }
        }

        private void btnAddBmpUnit_Click(object sender, EventArgs e)
        {
            if (mCurSkinInfo == null)
            {
                return;
            }
            FormAddBmp fb = new FormAddBmp(this);
            fb.ShowDialog();
            
        }

        /// <summary>
        /// Appends a new bitmap of the given type to mBmpDrawList and lstBmpUnits together, so
        /// their indices stay aligned, and selects it. A second background is refused with a
        /// message. Custom bitmaps go through addCustomBmp, which removes this new entry again if
        /// its file dialog is cancelled.
        /// </summary>
        public void AddBmpToList(TBmpType type)
        {
            if (type == TBmpType.ETypeBackground
                && mCurSkinInfo.hasBackground())
            {
                MessageBox.Show("每个皮肤只能有一个背景图片");
                return;
            }
            var bmpInfo = new BmpInfo(type);
            mCurSkinInfo.mBmpDrawList.Add(bmpInfo);
            // Clearing NowClickBtn makes the next scale click take a new snapshot that includes
            // the added element.
            NowClickBtn = null;

            lstBmpUnits.Items.Add(bmpInfo.getBmpDesp());

            lstBmpUnits.ClearSelected();
            lstBmpUnits.SelectedIndex = lstBmpUnits.Items.Count - 1;

            if (type == TBmpType.ETypeCustom)
            {
                addCustomBmp();
            }
            else
            {
                saveBmpInfoAndReDraw();
            }
        }

        /// <summary>
        /// Removes the selected bitmap from the ListBox and from mBmpDrawList at the same index
        /// with mInit set. The selection then moves to the same index or the new last row, as for
        /// text deletion.
        /// </summary>
        private void btnDeleteBmpUnit_Click(object sender, EventArgs e)
        {
            if (mCurSkinInfo == null || lstBmpUnits.SelectedIndex == -1)
            {
                return;
            }
            var selLocation = lstBmpUnits.SelectedIndex;
            if (selLocation == -1)
            {
                return;
            }

            mInit = true;
            lstBmpUnits.Items.RemoveAt(selLocation);
            mCurSkinInfo.mBmpDrawList.RemoveAt(selLocation);
            NowClickBtn = null;

            //if still some items, then select 1 item
            if (lstBmpUnits.Items.Count > 0)
            {
                if (selLocation > lstBmpUnits.Items.Count - 1)
                {
                    selLocation = lstBmpUnits.Items.Count - 1;
                }
                lstBmpUnits.SelectedIndex = selLocation;
            }
            mInit = false;
            saveBmpInfoAndReDraw();
        }

        /// <summary>
        /// With Ctrl held, switches to multi-select mode: editors are disabled, every bitmap's
        /// highlight is cleared and then set again for each selected index. Without Ctrl, the text
        /// selection and all highlights are cleared and the editor fields are loaded from the
        /// single selected bitmap. Both paths end in a redraw, except when nothing is selected in
        /// single mode.
        /// </summary>
        private void lstBmpUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            judgeIsControlPressed();
            if (isControlPressed)
            {
                mInit = true;
                DisableComponentInMultiChoiceMode();
                foreach (BmpInfo bmpInfo in mCurSkinInfo.mBmpDrawList )
                {
                    bmpInfo.setHighLight(false);
                }
                lock (lstBmpUnits.SelectedIndices)
                {
                    ListBox.SelectedIndexCollection indices = lstBmpUnits.SelectedIndices;
                    for (int i = 0; i < indices.Count; i++)
                    {
                        BmpInfo bmpInfo = mCurSkinInfo.mBmpDrawList[indices[i]];
                        bmpInfo.setHighLight(true);
                    }

                    mInit = false;
                }
            }
            else
            {
                if (lstBmpUnits.SelectedIndex == -1)
                {
                    return;
                }
                mInit = true;

                lstTextUnits.ClearSelected();
                mCurSkinInfo.clearHightLight();
                reloadBmpField();

                mInit = false;
                mNeedRemoveHighlight = false;
            }

            reDraw();
        }

        /// <summary>
        /// Shows a "load a skin first" message and returns true when no skin is loaded; callers
        /// return early on true.
        /// </summary>
        private bool pleaseLoadSkinWhenNoSkin()
        {
            if (mCurSkinInfo == null)
            {
                MessageBox.Show("请先加载皮肤");
                return true;
            }
            return false;
        }

        /// <summary>
        /// The Delete key reuses the delete button's handler through PerformClick, so the keyboard
        /// and button paths stay the same.
        /// </summary>
        private void lstTextUnits_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == KKeyValueDelete && lstTextUnits.SelectedIndex != -1)
            {
                btnDeleteTextUnit.PerformClick();
            }
        }

        private void lstBmpUnits_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == KKeyValueDelete && lstBmpUnits.SelectedIndex != -1)
            {
                btnDeleteBmpUnit.PerformClick();
            }
        }

        /// <summary>
        /// The four scale buttons share one scheme. The first click on a button different from
        /// NowClickBtn clones the current skin into baseSkinInfo and resets ClickCount. Later
        /// clicks on the same button change ClickCount by one, and IncreaseScale recomputes from
        /// the snapshot instead of compounding. Switching to another button starts again from the
        /// current values.
        /// </summary>
        private void btnAllIncrease_Click(object sender, EventArgs e)
        {
            var aButton = (Button)sender;
            if (NowClickBtn != aButton)
            {
                NowClickBtn = aButton;
                // clone() runs only when a skin is loaded; otherwise baseSkinInfo becomes null and
                // IncreaseScale returns before using it.
                baseSkinInfo = mCurSkinInfo?.clone();
                ClickCount = 0;
            }
            IncreaseScale(KIncreaseTenth, ++ClickCount);
        }

        private void btnAllDecrease_Click(object sender, EventArgs e)
        {
            var aButton = (Button)sender;
            if (NowClickBtn != aButton)
            {
                NowClickBtn = aButton;
                baseSkinInfo = mCurSkinInfo?.clone();
                ClickCount = 0;
            }
            IncreaseScale(KIncreaseTenth, --ClickCount);
        }

        private void btnIncreasePercent_Click(object sender, EventArgs e)
        {
            var aButton = (Button)sender;
            if (NowClickBtn != aButton)
            {
                NowClickBtn = aButton;
                baseSkinInfo = mCurSkinInfo?.clone();
                ClickCount = 0;
            }
            IncreaseScale(KIncreasePercent, ++ClickCount);
        }

        private void btnDecreasePercent_Click(object sender, EventArgs e)
        {
            var aButton = (Button)sender;
            if (NowClickBtn != aButton)
            {
                NowClickBtn = aButton;
                baseSkinInfo = mCurSkinInfo?.clone();
                ClickCount = 0;
            }
            IncreaseScale(KIncreasePercent, --ClickCount);
        }

        /// <summary>
        /// Result per value: base + round(base * step * clickCount), clamped to the numeric box
        /// limits, so repeated clicks scale from the snapshot. Adding or deleting an element
        /// clears NowClickBtn, so the lists have the same length as the snapshot.
        /// </summary>
        private void IncreaseScale(float step, int clickCount)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            // Both selections and all highlights are cleared because every element changes, not
            // just the selected ones.
            lstTextUnits.ClearSelected();
            lstBmpUnits.ClearSelected();
            mCurSkinInfo.clearHightLight();
            var movedDistanceX = 0;
            var movedDistanceY = 0;

            for (int i = 0; i < mCurSkinInfo.mBmpDrawList.Count; i++)
            {
                BmpInfo bmpInfo = mCurSkinInfo.mBmpDrawList[i];

                // baseSkinInfo is read by the same index i, which relies on the lists matching the
                // snapshot's lengths.
                var basedBmpInfo = this.baseSkinInfo.mBmpDrawList[i];
                bmpInfo.mWidth = (int)Math.Round(basedBmpInfo.mWidth * step * clickCount) + basedBmpInfo.mWidth;
                if (bmpInfo.mWidth > ncd_width.Maximum)
                {
                    bmpInfo.mWidth = (int)ncd_width.Maximum;
                }

                if (bmpInfo.mWidth < ncd_width.Minimum)
                {
                    bmpInfo.mWidth = (int)ncd_width.Minimum;
                }
                
                bmpInfo.mHeight = (int)Math.Round(basedBmpInfo.mHeight * step * clickCount) + basedBmpInfo.mHeight;
                if (bmpInfo.mHeight > ncd_height.Maximum)
                {
                    bmpInfo.mHeight = (int)ncd_height.Maximum;
                }
               
                if (bmpInfo.mHeight < ncd_height.Minimum)
                {
                    bmpInfo.mHeight = (int)ncd_height.Minimum;
                }

                movedDistanceX = (int)Math.Round(basedBmpInfo.mX * step * clickCount);

                bmpInfo.mX = movedDistanceX + basedBmpInfo.mX;
                if (bmpInfo.mX > ncd_x.Maximum)
                {
                    bmpInfo.mX = (int)ncd_x.Maximum;
                }

                if (bmpInfo.mX < ncd_x.Minimum)
                {
                    bmpInfo.mX = (int)ncd_x.Minimum;
                }

                movedDistanceY = (int)Math.Round(basedBmpInfo.mY * step * clickCount);

                bmpInfo.mY = movedDistanceY + basedBmpInfo.mY;
                if (bmpInfo.mY > ncd_y.Maximum)
                {
                    bmpInfo.mY = (int)ncd_y.Maximum;
                }

                if (bmpInfo.mY < ncd_y.Minimum)
                {
                    bmpInfo.mY = (int)ncd_y.Minimum;
                }
            }
            int px = 0;
            for (int i = 0; i < mCurSkinInfo.mTextDrawList.Count; i++)
            {
                TextInfo aTextInfo = mCurSkinInfo.mTextDrawList[i];

                var basedTextInfo = this.baseSkinInfo.mTextDrawList[i];
                movedDistanceX = (int)Math.Round(basedTextInfo.mX * step * clickCount);
                movedDistanceY = (int)Math.Round(basedTextInfo.mY * step * clickCount);

                aTextInfo.mX = movedDistanceX + basedTextInfo.mX;
                if (aTextInfo.mX > ncd_x.Maximum)
                {
                    aTextInfo.mX = (int)ncd_x.Maximum;
                }

                if (aTextInfo.mX < ncd_x.Minimum)
                {
                    aTextInfo.mX = (int)ncd_x.Minimum;
                }

                aTextInfo.mY = movedDistanceY + basedTextInfo.mY;
                if (aTextInfo.mY > ncd_y.Maximum)
                {
                    aTextInfo.mY = (int)ncd_y.Maximum;
                }

                if (aTextInfo.mY < ncd_y.Minimum)
                {
                    aTextInfo.mY = (int)ncd_y.Minimum;
                }

                // Text font size scales the same way and is clamped to ncd_size's limits; a result
                // equal to the minimum is assigned that same value.
                px = (int)Math.Round(basedTextInfo.mSize * step * clickCount);

                aTextInfo.mSize = px + basedTextInfo.mSize;
                if (aTextInfo.mSize > ncd_size.Maximum)
                {
                    aTextInfo.mSize = (int)ncd_size.Maximum;
                }

                if (aTextInfo.mSize <= ncd_size.Minimum)
                {
                    aTextInfo.mSize = (int)ncd_size.Minimum;
                }
            }

            reDraw();
        }

        /// <summary>
        /// Shrinks every element by step relative to its current values, so repeated calls
        /// compound: width 100 with step 0.1 becomes 90, then 81. Values are clamped only at the
        /// minimums, and the background bitmap is resized but keeps its position.
        /// </summary>
        private void DecreaseScale(float step)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            lstTextUnits.ClearSelected();
            lstBmpUnits.ClearSelected();
            mCurSkinInfo.clearHightLight();
            int movedDistanceX = 0;
            int movedDistanceY = 0;

            foreach (BmpInfo bmpInfo in mCurSkinInfo.mBmpDrawList)
            {
                bmpInfo.mWidth -= (int)Math.Round(bmpInfo.mWidth * step);
                if (bmpInfo.mWidth < ncd_width.Minimum)
                {
                    bmpInfo.mWidth = (int)ncd_width.Minimum;
                }

                bmpInfo.mHeight -= (int)Math.Round(bmpInfo.mHeight * step);
                if (bmpInfo.mHeight < ncd_height.Minimum)
                {
                    bmpInfo.mHeight = (int)ncd_height.Minimum;
                }
                if (bmpInfo.getBmpType() != TBmpType.ETypeBackground)
                {
                    movedDistanceX = (int)Math.Round(bmpInfo.mX * step);
                    bmpInfo.mX -= movedDistanceX;

                    if (bmpInfo.mX < ncd_x.Minimum)
                    {
                        bmpInfo.mX = (int)ncd_x.Minimum;
                    }

                    movedDistanceY = (int)Math.Round(bmpInfo.mY * step);
                    bmpInfo.mY -= movedDistanceY;

                    if (bmpInfo.mY < ncd_y.Minimum)
                    {
                        bmpInfo.mY = (int)ncd_y.Minimum;
                    }
                }
            }
            int px = 0;
            foreach (TextInfo aTextInfo in mCurSkinInfo.mTextDrawList)
            {
                movedDistanceX = (int)Math.Round(aTextInfo.mX * step);
                movedDistanceY = (int)Math.Round(aTextInfo.mY * step);

                aTextInfo.mX -= movedDistanceX;

                if (aTextInfo.mX < ncd_x.Minimum)
                {
                    aTextInfo.mX = (int)ncd_x.Minimum;
                }

                aTextInfo.mY -= movedDistanceY;

                if (aTextInfo.mY < ncd_y.Minimum)
                {
                    aTextInfo.mY = (int)ncd_y.Minimum;
                }

                px = (int)Math.Round(aTextInfo.mSize * step);

                aTextInfo.mSize -= px;
                if (aTextInfo.mSize <= ncd_size.Minimum)
                {
                    aTextInfo.mSize = (int)ncd_size.Minimum;
                }
            }

            reDraw();

        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
        }

        private void 根据4x1生成5x1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 根据当前4x2生成5x2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves and redraws only when the text is non-empty and passes isHex; empty or non-hex
        /// text is not saved.
        /// </summary>
        private void tbShadowColors_TextChanged(object sender, EventArgs e)
        {
            if (tbShadowColors.Text.Length <= 0 || !isHex(tbShadowColors.Text))
            {
                return;
            }
            saveInfoAndRedraw();
        }

        /// <summary>
        /// Copies author, description and skin name from the XML loader into Gl before opening the
        /// base-info form with false, so that form starts from the loaded skin's values.
        /// </summary>
        private void modifySkinInfos_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
            {
                return;
            }
            mInit = false;
            Gl.mAuthorName = mSkinXmlLoader.mAuthorName;
            Gl.mDesp = mSkinXmlLoader.mDesp;
            Gl.mSkinName = mSkinXmlLoader.mSkinName;
            openFormBaseInfo(false);
        }
        
        
    }


}
