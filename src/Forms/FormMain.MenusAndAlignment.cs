/*
 * Holds the main form's menu, button, checkbox and keyboard handlers, plus the multi-selection
 * alignment of skin elements. Most skin commands follow one path: pleaseLoadSkinWhenNoSkin guards
 * against having no skin loaded, a Yes/No MessageBox asks for confirmation, the work goes to the
 * shared mSkinXmlLoader, and loadCurSkinElement refreshes the editor from the result. Checkbox
 * handlers copy their state into Gl flags and then call modifyBaseInfo or saveTextInfoAndReDraw.
 * multiAlignClick reads the selected rows of lstBmpUnits and lstTextUnits, finds their combined
 * bounding box, moves every selected element onto one of its edges or centre lines, and calls
 * reDraw.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace AndroidSkinTool.Forms
{
	public partial class FormMain : Form
	{ 
        /// <summary>
        /// Opens the skin folder in the system file browser, because Process.Start is given a
        /// directory path; it returns early when pleaseLoadSkinWhenNoSkin reports that no skin is
        /// loaded.
        /// </summary>
        private void 打开皮肤目录ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            System.Diagnostics.Process.Start(FileUtil.getSkinPath());
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Reuses the menu item's handler so the button and the menu share the same no-skin
            // guard and folder path.
            this.打开皮肤目录ToolStripMenuItem1.PerformClick();
            
        }
        /// <summary>
        /// Bold, italic and underline all go through saveTextInfoAndReDraw, so the selected text's
        /// style is stored before the canvas is repainted.
        /// </summary>
        private void cbBold_CheckedChanged(object sender, EventArgs e)
        {
            saveTextInfoAndReDraw();
        }

        private void cbItalic_CheckedChanged(object sender, EventArgs e)
        {
            saveTextInfoAndReDraw();
        }

        private void cbPicCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the range check skips that case.
            int index = cbPicCategory.SelectedIndex;
            if(index >= 0 && index < cbPicCategory.Items.Count)
            {
                // cb_type is cleared first so that it lists only the chosen category's entries; if
                // the category has no unit list it stays empty.
                cb_type.Items.Clear();
                System.Collections.ArrayList list = BmpAbout.getOrderMap().GetKeys();
                // The combo index is used directly as a position in the order map's key list, so
                // the categories in cbPicCategory must be listed in the same order as GetKeys
                // returns them.
                System.Collections.ArrayList units = (System.Collections.ArrayList)BmpAbout.getOrderMap().Get(list[index]);
                if(units != null)
                {
                    foreach(BmpDetail d in units)
                        this.cb_type.Items.Add(d.mDesp);
                }
            }
        }

        private void cbUnderline_CheckedChanged(object sender, EventArgs e)
        {
            saveTextInfoAndReDraw();
        }

        private void multiAlignType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void moveUp_Click(object sender, EventArgs e)
        {

        }

        private void generateThisResolution_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            if (DialogResult.Yes == MessageBox.Show("此功能将根据当前分辨率自动缩放，只会覆盖当前桌面样式的配置，确认继续?", "", MessageBoxButtons.YesNo))
            {
                // A false result leads to the failure message, which tells the user to save the
                // skin first; on success the editor reloads so it shows the rescaled current
                // style.
                if (mSkinXmlLoader.makeCurrentStyles(mCurSkinInfo.mScreenType, mCurSkinInfo.mWidgetStyle))
                {
                    loadCurSkinElement();
                    MessageBox.Show("成功，注意不同分辨率的坐标会有微小差别，需手动进行调整！");
                }
                else
                    MessageBox.Show("失败，还未制作或保存此样式！（如已制作完毕请使用“保存皮肤”功能后重试）");
            }
        }

        private void generateAllResolution_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            if (DialogResult.Yes == MessageBox.Show("此功能将根据当前分辨率自动缩放，会覆盖其他分辨率的配置，确认继续？", "", MessageBoxButtons.YesNo))
            {
                // makeAllStyles returns no result here, so once the user confirms, the success
                // message is always shown.
                mSkinXmlLoader.makeAllStyles(mCurSkinInfo.mScreenType);
                loadCurSkinElement();
                MessageBox.Show("成功，注意不同分辨率的坐标会有微小差别，需手动进行调整！");
            }
        }

        private void accord4x2to5x2_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            if (DialogResult.Yes == MessageBox.Show("此功能将根据当前4x2样式自动缩放，覆盖所有5x2的配置，确认继续?", "", MessageBoxButtons.YesNo))
            {
                // Scales the 4x2 layout into every 5x2 layout; false means no saved 4x2 style was
                // found to scale from.
                if (mSkinXmlLoader.make5x2By4x2(mCurSkinInfo.mScreenType))
                {
                    loadCurSkinElement();
                    MessageBox.Show("成功，注意不同分辨率的坐标会有微小差别，需手动进行调整！");
                }
                else
                    MessageBox.Show("失败，还未制作或保存4x2的样式！（如已制作完毕请使用“保存皮肤”功能后重试）");
            }
        }

        private void accord4x1to5x1_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            if (DialogResult.Yes == MessageBox.Show("此功能将根据当前4x1样式自动缩放，覆盖所有5x1的配置，确认继续?", "", MessageBoxButtons.YesNo))
            {
                // Same flow as the 4x2 case, but builds the 5x1 layouts from the saved 4x1 layout.
                if (mSkinXmlLoader.make5x1By4x1(mCurSkinInfo.mScreenType))
                {
                    loadCurSkinElement();
                    MessageBox.Show("成功，注意不同分辨率的坐标会有微小差别，需手动进行调整！");
                }
                else
                    MessageBox.Show("失败，还未制作或保存4x1的样式！（如已制作完毕请使用“保存皮肤”功能后重试）");
            }
        }

        private void cbUseOrgBackground_CheckedChanged(object sender, EventArgs e)
        {
            // The Gl flag is set before modifyBaseInfo runs so that call sees the new checkbox
            // state. The number-icon and weather-icon checkboxes below follow the same order.
            Gl.mUseOrgBackground = this.cbUseOrgBackground.Checked;
            modifyBaseInfo();
        }

        private void cbUseOrgNumberIcon_CheckedChanged(object sender, EventArgs e)
        {
            Gl.mUseOrgNumIcon = this.cbUseOrgNumberIcon.Checked;
            modifyBaseInfo();
        }

        private void cbUseOrgWeatherIcon_CheckedChanged(object sender, EventArgs e)
        {
            Gl.mUseOrgWeatherIcon = this.cbUseOrgWeatherIcon.Checked;
            modifyBaseInfo();
        }


        /// <summary>
        /// Each of the six alignment buttons only picks a TAlignType. The vertical-axis button
        /// centres elements left to right, and the horizontal-axis button centres them top to
        /// bottom.
        /// </summary>
        private void multiAlignLeft_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignLeft);
        }

        private void multiAlignRight_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignRigth);
        }

        private void multiAlignTop_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignUp);
        }

        private void multiAlignBottom_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignDown);
        }

        private void multiAlignVAxis_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignVerticalAxis);
        }

        private void multiAlignHAxis_Click(object sender, EventArgs e)
        {
            multiAlignClick(TAlignType.EAlignHorizontalAxis);
        }

        //水平只有左右，垂直只有上下。根据当前选择项，获得水平或垂直的边界坐标
        private void multiAlignClick(TAlignType type)
        {

            // Selected list-box indices are used directly as indices into mBmpDrawList and
            // mTextDrawList, so each list box must keep the same order as its draw list.
            ListBox.SelectedIndexCollection indexBmp = lstBmpUnits.SelectedIndices;
            ListBox.SelectedIndexCollection indexText = lstTextUnits.SelectedIndices;
            // The bounds start at opposite extremes so the first element sets them. If nothing is
            // selected, the loops do nothing and only reDraw runs.
            int left = Int32.MaxValue;
            int right = Int32.MinValue;
            int up = Int32.MaxValue;
            int down = Int32.MinValue;
            int horizonAxis = 0;
            int verticalAxis = 0;
            foreach(int i in indexBmp)
            {
                // A bitmap covers mX to mX+mWidth and mY to mY+mHeight. For example, x=10 with
                // width 40 extends the box to at least 10..50.
                BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                if(bmp.mX < left)
                    left = bmp.mX;
                if(bmp.mX + bmp.mWidth > right)
                    right = bmp.mX + bmp.mWidth;
                if(bmp.mY < up)
                    up = bmp.mY;
                if(bmp.mY + bmp.mHeight > down)
                    down = bmp.mY + bmp.mHeight;
            }
            foreach(int i in indexText)
            {
                TextInfo text = mCurSkinInfo.mTextDrawList[i];
                float fontSize = text.mSize;
                FontStyle fontStyle = text.mFontStyle;
                SkinInfo.AlignType align = text.m_Align;


                // Text size is measured with the current mFontFamily in pixel units, at the text's
                // own size and style. The font and Graphics are created and disposed on each pass.
                Font measureFont = new Font( mFontFamily , fontSize, fontStyle, GraphicsUnit.Pixel);
                Graphics g = this.CreateGraphics();
                TextAbout.replaceKeyToExample(text.mUserSettingText);
                string textS = text.mRealShowText;
                SizeF textSize = g.MeasureString(textS, measureFont);
                g.Dispose();
                measureFont.Dispose();
                // For text, mX is an anchor whose meaning depends on m_Align: the left edge for
                // AT_LEFT, the centre for AT_MID and the right edge for AT_RIGHT. With mX=100 and
                // width 60, the text spans 100..160, 70..130 or 40..100. The width is cast to int
                // before halving, so a width of 61.7 gives 30.
                if(align == SkinInfo.AlignType.AT_LEFT)
                {
                    if(text.mX < left)
                        left = text.mX;
                }
                else if(align == SkinInfo.AlignType.AT_MID)
                {
                    if(text.mX - (int)textSize.Width / 2 < left)
                        left = text.mX  - (int)textSize.Width / 2;
                }
                else if(align == SkinInfo.AlignType.AT_RIGHT)
                {
                    if(text.mX - (int)textSize.Width < left)
                        left = text.mX - (int)textSize.Width;
                }
                if(align == SkinInfo.AlignType.AT_LEFT)
                {
                    if(text.mX + (int)textSize.Width > right)
                        right = text.mX + (int)textSize.Width;
                }
                else if(align == SkinInfo.AlignType.AT_MID)
                {
                    if(text.mX + (int)textSize.Width / 2 > right)
                        right = text.mX + (int)textSize.Width / 2;
                }
                else if(align == SkinInfo.AlignType.AT_RIGHT)
                {
                    if(text.mX > right)
                        right = text.mX;
                }
                // mY is not the top of the text. The top is estimated as mY minus two thirds of
                // the font size minus the measured height scaled by ANDROID_TO_WIN_TEXT. The
                // bottom is mY plus half the font size minus that same scaled height. With size
                // 24, the top offset is 16 plus the scaled height.
                if(text.mY - (int)(fontSize/3f*2f + textSize.Height*ANDROID_TO_WIN_TEXT) < up)
                    up = text.mY - (int)(fontSize/3f*2f + textSize.Height*ANDROID_TO_WIN_TEXT);
                if(text.mY + (int)(fontSize/2f - textSize.Height*ANDROID_TO_WIN_TEXT) > down)
                    down = text.mY + (int)(fontSize/2f - textSize.Height*ANDROID_TO_WIN_TEXT);

            }
            // verticalAxis is the middle y between up and down, and horizonAxis is the middle x
            // between left and right. For example, up=20 and down=80 give verticalAxis=50.
            verticalAxis = up + (down - up) / 2;
            horizonAxis = left + (right - left) / 2;

            //调整组件位置
            switch(type)
            {
                case TAlignType.EAlignLeft:
                    {//左对齐，边界坐标为最小值
                        // Texts are switched to AT_LEFT so that their mX, now set to left, means
                        // their left edge, matching the bitmaps.
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            bmp.mX = left;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            tmpText.m_Align = SkinInfo.AlignType.AT_LEFT;
                            tmpText.mX = left;
                        }
                    }
                    break;
                case TAlignType.EAlignRigth:
                    {//右对齐，边界坐标为最大值
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            // A bitmap's right edge is placed on the box's right side. Texts
                            // become AT_RIGHT so mX=right is their right edge.
                            bmp.mX = right - bmp.mWidth;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            tmpText.m_Align = SkinInfo.AlignType.AT_RIGHT;
                            tmpText.mX = right;
                        }
                    }
                    break;
                case TAlignType.EAlignUp:
                    {//上对齐，边界坐标为最小值
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            bmp.mY = up;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            float fontSize = tmpText.mSize;
                            FontStyle fontStyle = tmpText.mFontStyle;


                            Font measureFont = new Font(mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                            Graphics g = this.CreateGraphics();
                            string text = tmpText.mRealShowText;
                            SizeF textSize = g.MeasureString(text, measureFont);
                            g.Dispose();
                            measureFont.Dispose();
                            // This inverts the top estimate used while building the box, so the
                            // text's estimated top lands exactly on up. That is why each text is
                            // measured again here.
                            tmpText.mY = up + (int)((fontSize / 3f) * 2f + textSize.Height * ANDROID_TO_WIN_TEXT);
                        }
                    }
                    break;
                case TAlignType.EAlignDown:
                    {//下对齐，边界坐标为最大值
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            bmp.mY = down - bmp.mHeight;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            float fontSize = tmpText.mSize;
                            FontStyle fontStyle = tmpText.mFontStyle;


                            mMyFont = new Font(mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                            Graphics g = this.CreateGraphics();
                            string text = tmpText.mRealShowText;
                            SizeF textSize = g.MeasureString(text, mMyFont);
                            g.Dispose();
                            mMyFont.Dispose();
                            // This inverts the bottom estimate from the bounds pass, so the text's
                            // estimated bottom lands on down.
                            tmpText.mY = down - (int)((fontSize / 2) - textSize.Height * ANDROID_TO_WIN_TEXT);
                        }
                    }
                    break;
                case TAlignType.EAlignHorizontalAxis:
                    {//水平中心对齐，边界坐标为垂直中心轴
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            // Centres bitmaps on the middle y of the box. For example, axis 50 and
                            // height 30 give Y=35, since the height is halved with integer
                            // division.
                            bmp.mY = verticalAxis - bmp.mHeight / 2;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            float fontSize = tmpText.mSize;
                            FontStyle fontStyle = tmpText.mFontStyle;

                            mMyFont = new Font(mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                            Graphics g = this.CreateGraphics();
                            string text = tmpText.mRealShowText;
                            SizeF textSize = g.MeasureString(text, mMyFont);
                            g.Dispose();
                            mMyFont.Dispose();
                            // A text's mY is set to the axis plus its height scaled by
                            // ANDROID_TO_WIN_TEXT; the font size is not part of this offset.
                            tmpText.mY = verticalAxis + (int)(textSize.Height * ANDROID_TO_WIN_TEXT);
                        }
                    }
                    break;
                case TAlignType.EAlignVerticalAxis:
                    {//垂直中心对齐，边界坐标为水平中心轴
                        foreach(int i in indexBmp)
                        {
                            BmpInfo bmp = mCurSkinInfo.mBmpDrawList[i];
                            // Centres bitmaps on the middle x of the box. For example, axis 100
                            // and width 41 give X=80.
                            bmp.mX = horizonAxis - bmp.mWidth / 2;
                        }
                        foreach(int i in indexText)
                        {
                            TextInfo tmpText = mCurSkinInfo.mTextDrawList[i];
                            float fontSize = tmpText.mSize;
                            FontStyle fontStyle = tmpText.mFontStyle;

                            mMyFont = new Font(mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                            Graphics g = this.CreateGraphics();
                            string text = tmpText.mRealShowText;
                            SizeF textSize = g.MeasureString(text, mMyFont);
                            g.Dispose();
                            mMyFont.Dispose();
                            // The text is anchored AT_MID at the axis, so the measured size is not
                            // needed to place it horizontally.
                            tmpText.mX = horizonAxis;
                            tmpText.m_Align = SkinInfo.AlignType.AT_MID;
                        }
                    }
                    break;
            }

            // reDraw runs after all positions and alignments have changed, so the canvas is
            // repainted once.
            reDraw();
        }

        /// <summary>
        /// Arrow keys are caught here before the form's default dialog-key handling, and returning
        /// true consumes them. Each press moves the selection by one screen pixel turned into skin
        /// units with Math.Round(1/scale); for example, a draw scale of 0.5 gives a step of 2.
        /// mStartDrag is set only for the duration of modifyElementPos and is false again when the
        /// handler returns.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch(keyData)
            {
                case Keys.Up:
                {
                    mStartDrag = true;
                    modifyElementPos(0, -(int)Math.Round(1.0f/WidgetInfo.getDrawScaleX()));
                    mStartDrag = false;
                    return true;
                }
                case Keys.Down:
                {
                    mStartDrag = true;
                    modifyElementPos(0, (int)Math.Round(1.0f / WidgetInfo.getDrawScaleX()));
                    mStartDrag = false;
                    return true;
                }
                case Keys.Left:
                {
                    mStartDrag = true;
                    modifyElementPos(-(int)Math.Round(1.0f / WidgetInfo.getDrawScaleX()), 0);
                    mStartDrag = false;
                    return true;
                }
                case Keys.Right:
                {
                    mStartDrag = true;
                    modifyElementPos((int)Math.Round(1.0f / WidgetInfo.getDrawScaleX()), 0);
                    mStartDrag = false;
                    return true;
                }
                default:
                    // Any other key keeps the normal dialog-key behaviour, such as Tab navigation.
                    return base.ProcessDialogKey(keyData);
            }
        }

        private void pbMain_Click(object sender, EventArgs e)
        {
            // Clicking the canvas gives it focus, so arrow keys are not taken by a text or list
            // control and reach ProcessDialogKey.
            this.ActiveControl = this.pbMain;
        }

        private void tbTextKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // pastePressed is true only when the modifiers are exactly Control and the key is V.
            // Ctrl+Shift+V or any other key clears the flag.
            if (e.Modifiers.CompareTo(System.Windows.Forms.Keys.Control) == 0 && e.KeyCode == Keys.V)
                pastePressed = true;
            else
                pastePressed = false;
        }

        public SkinXmlLoader getSkinLoader()
        {
            // Exposes the form's single SkinXmlLoader so other code can work on the same loaded
            // skin.
            return mSkinXmlLoader;
        }

        private void cb_Font_SelectedIndexChanged(object sender, EventArgs e)
        {
            // mFontFamily is the family that multiAlignClick and drawing use to measure text, so
            // changing it also changes later alignment results.
            if (mPfc.Families.Length > cb_Font.SelectedIndex)
            {
                mFontFamily = DrawableFamily(mPfc.Families[cb_Font.SelectedIndex]);
                Gl.Typeface = cb_Font.SelectedItem.ToString();
                // The first entry stores an empty typeface name in Gl.Typeface rather than the
                // item's text.
                if (cb_Font.SelectedIndex == 0)
                    Gl.Typeface = String.Empty;
            }
            // mInit suppresses the redraw while the form is still initialising.
            if (!mInit)
                this.reDraw();
        }

        private void buttonFontFolder_Click(object sender, EventArgs e)
        {
            if (pleaseLoadSkinWhenNoSkin())
                return;

            // Opens the font directory in the system file browser, with the same no-skin guard as
            // the skin folder command.
            System.Diagnostics.Process.Start(FileUtil.getFontDir());
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit dispose, not from a
            // finaliser; the base class is always called so the form's own resources are released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
