/*
 * Renders the skin preview and keeps the selected element in step with the editing controls.
 * reDraw builds the picture in mBmpBuffer in layers: the base image, the first background element,
 * the other picture elements, blurred text shadows made in mTextBuffer, and then the text and
 * outlines. The finished picture is copied to mGraphics, and each element's drawn rectangle is
 * stored on it. The control handlers copy values from the numeric boxes, check boxes, combos and
 * text boxes into the selected TextInfo or BmpInfo, usually through saveInfoAndRedraw, and then
 * redraw. mInit blocks those writes while controls are being filled, and mStartDrag blocks them in
 * the X and Y handlers. mNeedSaveWhenExit, set by edits and cleared by saveToXml, decides whether
 * WndProc asks to save when the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace AndroidSkinTool.Forms
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the whole preview on every call, so each edit costs a full redraw. Layers are
        /// painted onto mBmpBuffer in a fixed order, and later layers cover earlier ones. The order
        /// is base image, background element, other pictures, blurred shadows, text, then outlines.
        /// Shadows are drawn first into the separate mTextBuffer, so that the blur applies to them
        /// alone.
        /// </summary>
        public void reDraw()
        {
            // The text buffer must start transparent each time, because the blur later runs over
            // all of it. Shadows left from the last call would otherwise be blurred and shown
            // again.
            this.mTextGraphics.Clear(Color.Transparent);
            // mBkgImage is drawn at its own size from the top-left corner; when there is none, the
            // buffer is cleared instead.
            if (this.mBkgImage != null)
            {
                this.mBmpGraphics.DrawImage(this.mBkgImage, 0, 0);
            }
            else
            {
                this.mBmpGraphics.Clear(Color.Transparent);
            }
            // With no skin selected there are no elements to place, so only the base layer is
            // shown.
            if (this.mCurSkinInfo == null)
            {
                this.mGraphics.DrawImage(this.mBmpBuffer, 0, 0);
                return;
            }
            Debug.WriteLine("redraw");
            // This pass only looks for a background element. It stops at the first one, whether
            // that one draws or fails, so at most one background is painted, and it lies under
            // every other picture.
            foreach (BmpInfo bmpInfo in this.mCurSkinInfo.mBmpDrawList)
            {
                string filePath = "";
                if (TBmpType.ETypeBackground == bmpInfo.getBmpType())
                {
                    string dirPath = "";
                    // mUseOrgBackground chooses the built-in element folder over the skin's own
                    // folder.
                    if (this.mCurSkinInfo.mUseOrgBackground)
                    {
                        dirPath = FileUtil.getSkinElementPath();
                    }
                    else
                    {
                        dirPath = FileUtil.getSkinPath();
                    }
                    filePath = dirPath + bmpInfo.getBmpFileName();
                    if (filePath.Length <= 0)
                    {
                        break;
                    }
                    try
                    {
                        Image image = null;
                        // From engine version 6.1 skin files may be stored encrypted.
                        // Original-resource files, developer mode and older versions are always
                        // read as plain images.
                        if (this.mSkinXmlLoader.mSkinEngineVersion >= 6.1f)
                        {
                            Stream stream = null;
                            if (!developerMode)
                            {
                                if (!this.mCurSkinInfo.mUseOrgBackground)
                                {
                                    // DesUtil's flag records that an encrypted file has already
                                    // been met. Until then a plain read is tried first, and a
                                    // failure leaves image null. Once the flag is set, the plain
                                    // read is skipped and the file goes straight to decryption.
                                    if (!DesUtil.getHasEncrypt())
                                    {
                                        try
                                        {
                                            image = Image.FromFile(filePath);
                                        }
                                        catch (System.Exception)
                                        {
                                            image = null;
                                        }
                                    }
                                    // A file that does not exist leaves image null here, so
                                    // DrawImage below throws and the catch reports it.
                                    if (image == null && new System.IO.FileInfo(filePath).Exists)
                                    {
                                        stream = DesUtil.DecryptFile(filePath);
                                        // A copy is drawn, as an image read from a stream needs
                                        // that stream for as long as it lives.
                                        using (Image decoded = Image.FromStream(stream))
                                        {
                                            image = new Bitmap(decoded);
                                        }
                                        if (stream != null)
                                        {
                                            stream.Dispose();
                                        }
                                        // Setting the flag here makes every later load, in this
                                        // pass and the next, skip the plain read.
                                        DesUtil.setHasEncrypt(true);
                                    }
                                }
                                else
                                {
                                    image = Image.FromFile(filePath);
                                }
                            }
                            else
                            {
                                image = Image.FromFile(filePath);
                            }
                        }
                        else
                        {
                            image = Image.FromFile(filePath);
                        }
                        // Moves from widget coordinates to preview pixels. X and Y both use the X
                        // scale, so the aspect ratio is kept. The KDrawOffsetX and KDrawOffsetY
                        // offsets match the red outline drawn at the end. For example, mX 100 at
                        // scale 0.5 gives drawX 54.
                        int drawX = (int)(bmpInfo.mX * WidgetInfo.getDrawScaleX()) + KDrawOffsetX;
                        int drawY = (int)(bmpInfo.mY * WidgetInfo.getDrawScaleX()) + KDrawOffsetY;
                        int drawWidth = (int)(bmpInfo.mWidth * WidgetInfo.getDrawScaleX());
                        int drawHeight = (int)(bmpInfo.mHeight * WidgetInfo.getDrawScaleX());
                        // The stored rectangle uses the same numbers that DrawImage uses, so it
                        // matches what is seen on screen.
                        bmpInfo.SetRectangle(drawX, drawY, drawWidth, drawHeight);
                        this.mBmpGraphics.DrawImage(image, drawX, drawY, drawWidth, drawHeight);
                        // A highlighted element gets a blue box, unless mNeedRemoveHighlight asks
                        // for a preview without marks.
                        if (bmpInfo.isHighLighted() && !this.mNeedRemoveHighlight)
                        {
                            this.mBmpGraphics.DrawRectangle(System.Drawing.Pens.Blue, drawX, drawY, drawWidth, drawHeight);
                        }
                        // Image.FromFile keeps its file open until the image is disposed, so
                        // disposing here releases the skin file.
                        image.Dispose();
                        break;
                    }
                    catch (System.Exception)
                    {
                        // The message appears only for a highlighted element and not while
                        // mArrowBtnDown is set. It says the named element does not exist and asks
                        // the user to check for the file.
                        if (!this.mArrowBtnDown && bmpInfo.isHighLighted())
                        {
                            System.Windows.Forms.MessageBox.Show("(" + bmpInfo.getBmpDesp() + ")不存在, 请检查是否有此文件: " + bmpInfo.getBmpFileName());
                        }
                        break;
                    }
                }
            }
            // The second pass draws every non-background element in list order, so later ones
            // cover earlier ones. A failure here skips only that element and the loop goes on.
            foreach (BmpInfo bmpInfo in this.mCurSkinInfo.mBmpDrawList)
            {
                string fileName = "";
                bool useOrgRes = false;
                if (TBmpType.ETypeBackground != bmpInfo.getBmpType())
                {
                    // The switch picks which file stands for each element in the preview. Time
                    // digits and colons use fixed sample files and follow mUseOrgNumberIcon. AM/PM
                    // and custom images leave useOrgRes false, so they always come from the skin
                    // folder. Weather icons use the element's own file name and follow
                    // mUseOrgWeatherIcon. A type not listed keeps an empty name, so only the
                    // folder path is loaded, and that load ends in the catch.
                    switch (bmpInfo.getBmpType())
                    {
                        case TBmpType.ETypeTimeHourTens:
                            fileName = "n0.png";
                            useOrgRes = this.mCurSkinInfo.mUseOrgNumberIcon;
                            break;
                        case TBmpType.ETYpeTimeHourUnits:
                            fileName = "n9.png";
                            useOrgRes = this.mCurSkinInfo.mUseOrgNumberIcon;
                            break;
                        case TBmpType.ETypeTimeMinuteTens:
                            fileName = "n5.png";
                            useOrgRes = this.mCurSkinInfo.mUseOrgNumberIcon;
                            break;
                        case TBmpType.ETypeTimeMinuteUnits:
                            fileName = "n8.png";
                            useOrgRes = this.mCurSkinInfo.mUseOrgNumberIcon;
                            break;
                        case TBmpType.ETypeTimeColon:
                        case TBmpType.ETypeTimeColonAuto:
                            fileName = "colon_b.png";
                            useOrgRes = this.mCurSkinInfo.mUseOrgNumberIcon;
                            break;
                        case TBmpType.ETypeTimeAMPM:
                            fileName = "w_amw.png";
                            break;
                        case TBmpType.ETypeCustom:
                            fileName = bmpInfo.mCusTomBmpName;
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
                            fileName = bmpInfo.getBmpFileName();
                            useOrgRes = this.mCurSkinInfo.mUseOrgWeatherIcon;
                            break;
                        // Night forecast icons take the same file and folder rule as the day icons
                        // above.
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
                            fileName = bmpInfo.getBmpFileName();
                            useOrgRes = this.mCurSkinInfo.mUseOrgWeatherIcon;
                            break;
                    }
                    if (useOrgRes)
                    {
                        fileName = FileUtil.getSkinElementPath() + fileName;
                    }
                    else
                    {
                        fileName = FileUtil.getSkinPath() + fileName;
                    }
                    if (fileName.Length > 0)
                    {
                        try
                        {
                            Image image = null;
                            // Same load rules as the background pass, with useOrgRes in place of
                            // mUseOrgBackground.
                            if (this.mSkinXmlLoader.mSkinEngineVersion >= 6.1f)
                            {
                                Stream stream = null;
                                if (!developerMode)
                                {
                                    if (!useOrgRes)
                                    {
                                        if (!DesUtil.getHasEncrypt())
                                        {
                                            try
                                            {
                                                image = Image.FromFile(fileName);
                                            }
                                            catch (System.Exception)
                                            {
                                                image = null;
                                            }
                                        }
                                        if (image == null && new System.IO.FileInfo(fileName).Exists)
                                        {
                                            stream = DesUtil.DecryptFile(fileName);
                                            using (Image decoded = Image.FromStream(stream))
                                            {
                                                image = new Bitmap(decoded);
                                            }
                                            if (stream != null)
                                            {
                                                stream.Dispose();
                                            }
                                            DesUtil.setHasEncrypt(true);
                                        }
                                    }
                                    else
                                    {
                                        image = Image.FromFile(fileName);
                                    }
                                }
                                else
                                {
                                    image = Image.FromFile(fileName);
                                }
                            }
                            else
                            {
                                image = Image.FromFile(fileName);
                            }
                            // Same scale and offsets as the background pass.
                            int drawX = (int)(bmpInfo.mX * WidgetInfo.getDrawScaleX()) + KDrawOffsetX;
                            int drawY = (int)(bmpInfo.mY * WidgetInfo.getDrawScaleX()) + KDrawOffsetY;
                            int drawWidth = (int)(bmpInfo.mWidth * WidgetInfo.getDrawScaleX());
                            int drawHeight = (int)(bmpInfo.mHeight * WidgetInfo.getDrawScaleX());
                            this.mBmpGraphics.DrawImage(image, drawX, drawY, drawWidth, drawHeight);
                            bmpInfo.SetRectangle(drawX, drawY, drawWidth, drawHeight);
                            if (bmpInfo.isHighLighted() && !this.mNeedRemoveHighlight)
                            {
                                this.mBmpGraphics.DrawRectangle(System.Drawing.Pens.Blue, drawX, drawY, drawWidth, drawHeight);
                            }
                            image.Dispose();
                        }
                        catch
                        {
                            // Custom images are left out here, so a missing custom picture fails
                            // silently. Other elements follow the same message rule as the
                            // background pass.
                            if (!bmpInfo.IsCustomImage() && !this.mArrowBtnDown && bmpInfo.isHighLighted())
                            {
                                System.Windows.Forms.MessageBox.Show("(" + bmpInfo.getBmpDesp() + ")不存在, 请检查是否有此文件: " + bmpInfo.getBmpFileName());
                            }
                        }
                    }
                }
            }
            // fontSize and location are shared by both text passes and are overwritten for each
            // item.
            float fontSize = 0f;
            System.Drawing.PointF location = default(System.Drawing.PointF);
            // In the shadow pass each text is drawn at its position plus the shadow offset, in its
            // shadow colour, onto mTextGraphics. Every item goes through this loop, even one
            // without a shadow. This loop is where mRealShowText is set, and the text pass later
            // measures that value.
            foreach (TextInfo textInfo in this.mCurSkinInfo.mTextDrawList)
            {
                location.X = (textInfo.mX + textInfo.m_ShadowOffsetX) * WidgetInfo.getDrawScaleX() + KDrawOffsetX;
                // The preview font size is two less than mSize, times the scale. For example,
                // mSize 20 at scale 0.5 gives 9. A size of 2 or less falls back to the scale
                // alone, for example 0.5, so the result is never zero or negative, which Font
                // would reject.
                if (textInfo.mSize > 2)
                {
                    fontSize = (textInfo.mSize - 2) * WidgetInfo.getDrawScaleX();
                }
                else
                {
                    fontSize = WidgetInfo.getDrawScaleX();
                }
                FontStyle fontStyle = textInfo.mFontStyle;
                // GraphicsUnit.Pixel makes fontSize a height in preview pixels rather than in
                // points.
                this.mMyFont = new Font(this.mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                textInfo.mRealShowText = TextAbout.replaceKeyToExample(textInfo.mUserSettingText);
                StringFormat stringFormat = new StringFormat();
                stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                if (SkinInfo.DirectionType.Horizontal == textInfo.m_DirecitonType)
                {
                    // Clearing or setting DirectionVertical chooses horizontal or vertical text. A
                    // new StringFormat starts with no flags set.
                    stringFormat.FormatFlags &= ~ (StringFormatFlags.DirectionVertical);
                }
                else
                {
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                // The layout width of 10000 gives enough room that the measured text is not
                // wrapped.
                SizeF sizeF = this.mTextGraphics.MeasureString(textInfo.mRealShowText, this.mMyFont, 10000, stringFormat);
                // Android places text by its baseline and GDI+ by its top-left corner.
                // KDrawOffsetY and ANDROID_TO_WIN_TEXT times the measured height move the point up
                // to match.
                location.Y = (textInfo.mY + textInfo.m_ShadowOffsetY) * WidgetInfo.getDrawScaleX() + KDrawOffsetY - sizeF.Height * ANDROID_TO_WIN_TEXT;
                // Alignment sets where the text sits against the point in its own direction:
                // starting at it (Near), centred on it (Center) or ending at it (Far).
                if (SkinInfo.AlignType.AT_LEFT == textInfo.m_Align)
                {
                    stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                }
                else
                {
                    if (textInfo.m_Align == SkinInfo.AlignType.AT_MID)
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Center;
                    }
                    else
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                    }
                }
                // Only the low 24 bits are used, as red, green and blue. Any alpha in the stored
                // value is dropped, and the colour is opaque. For example, 0x336699 gives 51, 102,
                // 153.
                Color color = Color.FromArgb((textInfo.mShadowColor & 0x00FF0000) >> 16, (textInfo.mShadowColor & 0xFF00) >> 8, (textInfo.mShadowColor & 0xFF));
                Brush brush = new SolidBrush(color);
                // Only text with m_UseShadow draws here, so the buffer stays empty where other
                // text sits.
                if (textInfo.m_UseShadow)
                {
                    this.mTextGraphics.DrawString(textInfo.mRealShowText, this.mMyFont, brush, location, stringFormat);
                }
                // A new brush, format and font are made for each item, so each is disposed at the
                // end of its round.
                brush.Dispose();
                stringFormat.Dispose();
                this.mMyFont.Dispose();
            }
            // The blur runs once over the whole shadow buffer. The result is then laid over the
            // pictures, so the sharp text drawn next sits on top of it.
            TextShadow textShadow = new TextShadow();
            textShadow.blur(this.mTextBuffer);
            this.mBmpGraphics.DrawImage(this.mTextBuffer, 0, 0);
            PointF tfShowPos = default(PointF);
            // The text pass draws each text at its own position, without the shadow offset,
            // straight onto mBmpGraphics. It also works out the text's on-screen box and stores
            // it.
            foreach (TextInfo textInfo in this.mCurSkinInfo.mTextDrawList)
            {
                if (textInfo.mSize > 2)
                {
                    fontSize = (textInfo.mSize - 2) * WidgetInfo.getDrawScaleX();
                }
                else
                {
                    fontSize = WidgetInfo.getDrawScaleX();
                }
                location.X = textInfo.mX * WidgetInfo.getDrawScaleX() + KDrawOffsetX;
                FontStyle fontStyle = textInfo.mFontStyle;
                this.mMyFont = new Font(this.mFontFamily, fontSize, fontStyle, GraphicsUnit.Pixel);
                StringFormat stringFormat = new StringFormat();
                stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                if (SkinInfo.DirectionType.Horizontal == textInfo.m_DirecitonType)
                {
                    stringFormat.FormatFlags &= ~ (StringFormatFlags.DirectionVertical);
                }
                else
                {
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                // This measures mRealShowText as the shadow pass set it; it is set again further
                // down, before drawing.
                SizeF sizeF = this.mTextGraphics.MeasureString(textInfo.mRealShowText, this.mMyFont, 10000, stringFormat);
                location.Y = textInfo.mY * WidgetInfo.getDrawScaleX() + KDrawOffsetY - sizeF.Height * ANDROID_TO_WIN_TEXT;
                // tfShowPos is the top-left corner of the box around the text. The alignment makes
                // the point the start, middle or end of the text. The box is therefore moved back
                // by none, half or all of the measured size along the text's direction.
                if (SkinInfo.DirectionType.Horizontal == textInfo.m_DirecitonType)
                {
                    // For horizontal text, the top of the box is placed two thirds of the font
                    // size above location.Y. With fontSize 9 that is 6 pixels up.
                    tfShowPos.Y = location.Y - fontSize / 3f * 2f;
                    if (SkinInfo.AlignType.AT_LEFT == textInfo.m_Align)
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                        tfShowPos.X = location.X;
                    }
                    else
                    {
                        if (textInfo.m_Align == SkinInfo.AlignType.AT_MID)
                        {
                            stringFormat.Alignment = System.Drawing.StringAlignment.Center;
                            // For example, with text width 40 at location.X 100, the box starts at
                            // 100 for left, 80 for middle and 60 for right alignment.
                            tfShowPos.X = location.X - sizeF.Width / 2f;
                        }
                        else
                        {
                            stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                            tfShowPos.X = location.X - sizeF.Width;
                        }
                    }
                }
                else
                {
                    // Vertical text is centred across its column, and its alignment moves the box
                    // along Y instead.
                    tfShowPos.X = location.X - sizeF.Width / 2f;
                    if (SkinInfo.AlignType.AT_LEFT == textInfo.m_Align)
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                        tfShowPos.Y = location.Y;
                    }
                    else
                    {
                        if (textInfo.m_Align == SkinInfo.AlignType.AT_MID)
                        {
                            stringFormat.Alignment = System.Drawing.StringAlignment.Center;
                            tfShowPos.Y = location.Y - sizeF.Height / 2f;
                        }
                        else
                        {
                            stringFormat.Alignment = System.Drawing.StringAlignment.Far;
                            tfShowPos.Y = location.Y - sizeF.Height;
                        }
                    }
                }
                // The text colour is decoded like the shadow colour: the low 24 bits, opaque.
                Color color = Color.FromArgb((textInfo.mColor & 0x00FF0000) >> 16, (textInfo.mColor & 0xFF00) >> 8, textInfo.mColor & 0xFF);
                Brush brush = new SolidBrush(color);
                textInfo.mRealShowText = TextAbout.replaceKeyToExample(textInfo.mUserSettingText);
                this.mBmpGraphics.DrawString(textInfo.mRealShowText, this.mMyFont, brush, location, stringFormat);
                // The stored box drops a sixth of the measured height in both directions. For
                // example, a height of 24 becomes 20.
                System.Drawing.RectangleF tfShowRect = new System.Drawing.RectangleF(tfShowPos.X, tfShowPos.Y, sizeF.Width, sizeF.Height - sizeF.Height / 6f);
                textInfo.SetRectangle(tfShowRect);
                if (textInfo.isHighLighted() && !this.mNeedRemoveHighlight)
                {
                    // The blue outline trims that sixth only for horizontal text. Vertical text is
                    // outlined at its full measured height, unlike its stored box.
                    float heightTrim = 0f;
                    if (SkinInfo.DirectionType.Horizontal == textInfo.m_DirecitonType)
                    {
                        heightTrim = sizeF.Height / 6f;
                    }
                    this.mBmpGraphics.DrawRectangle(System.Drawing.Pens.Blue, tfShowPos.X, tfShowPos.Y, sizeF.Width, sizeF.Height - heightTrim);
                }
                brush.Dispose();
                stringFormat.Dispose();
                this.mMyFont.Dispose();
            }
            if (!this.mNeedRemoveHighlight)
            {
                // The red rectangle marks the widget canvas edge, using the same KDrawOffsetX and
                // KDrawOffsetY origin as the elements.
                this.mBmpGraphics.DrawRectangle(System.Drawing.Pens.Red, KDrawOffsetX, KDrawOffsetY, WidgetInfo.getCanvasWidth() - 1, WidgetInfo.getCanvasHeight() - 1);
            }
            // Everything is composed off-screen and copied to the visible surface in a single
            // DrawImage at the end.
            if (this.mGraphics != null)
            {
                this.mGraphics.DrawImage(this.mBmpBuffer, 0, 0);
            }
        }
        /// <summary>
        /// Returns oldImage without reading any file when it is not null. Otherwise it loads
        /// bmpFileName from the element folder or the skin folder, as isUseOrgElement picks. The
        /// newImage argument is overwritten, so the caller gets the result only through the return
        /// value. An image loaded here keeps its file open until whoever holds it disposes it.
        /// </summary>
        private System.Drawing.Image getImage(bool isUseOrgElement, string bmpFileName, System.Drawing.Image newImage, System.Drawing.Image oldImage)
        {
            if (isUseOrgElement)
            {
                bmpFileName = FileUtil.getSkinElementPath() + bmpFileName;
            }
            else
            {
                bmpFileName = FileUtil.getSkinPath() + bmpFileName;
            }
            if (oldImage == null)
            {
                oldImage = System.Drawing.Image.FromFile(bmpFileName);
            }
            newImage = oldImage;
            return newImage;
        }
        /// <summary>
        /// Needs a loaded skin set. The style dialog is shown modally and then disposed, because a
        /// form shown with ShowDialog is only hidden, not disposed, when it closes.
        /// </summary>
        private void btnAddDesktopStype_Click(object sender, EventArgs e)
        {
            if (this.mSkinXmlLoader == null)
            {
                return;
            }
            FormWidgetStyle formWidgetStyle = new FormWidgetStyle(this);
            formWidgetStyle.ShowDialog();
            formWidgetStyle.Dispose();
        }
        /// <summary>
        /// The selected row number is used as an index into Gl.mSelectStyleItems, so the list order
        /// must match that array. The skin elements are reloaded only when the style really
        /// changes. The size label, which reads widget size width x height, is refreshed on every
        /// selection from the detail for the current screen type and style.
        /// </summary>
        private void lstSupportStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Gl.WidgetStyleItem widgetStyleItem = Gl.mSelectStyleItems[this.lstSupportStyle.SelectedIndex];
            if (widgetStyleItem.getWidgetStyle() != Gl.mCurWidgetStyle)
            {
                Gl.mCurWidgetStyle = widgetStyleItem.getWidgetStyle();
                this.loadCurSkinElement();
            }
            WidgetDetail deskTopDetail = WidgetInfo.getDeskTopDetail(Gl.mCurScreenType, Gl.mCurWidgetStyle);
            this.widgetDimensDesc.Text = "插件尺寸大小:" + deskTopDetail.mWidgetRealSizePx.Width + "x" + deskTopDetail.mWidgetRealSizePx.Height;
            this.NowClickBtn = null;
        }
        /// <summary>
        /// A selected text row wins: if both lists have a selection, only the text item is saved.
        /// </summary>
        private void saveInfoAndRedraw()
        {
            if (this.mCurSkinInfo == null)
            {
                return;
            }
            if (this.isSelectTextField())
            {
                this.saveTextInfoAndReDraw();
                return;
            }
            this.saveBmpInfoAndReDraw();
        }
        /// <summary>
        /// Skipped while mStartDrag is set, so the value changes made during a drag do not each
        /// save and redraw here.
        /// </summary>
        private void ncd_x_ValueChanged(object sender, EventArgs e)
        {
            if (this.mStartDrag)
            {
                return;
            }
            this.saveInfoAndRedraw();
        }
        private bool isSelectTextField()
        {
            return this.lstTextUnits.SelectedIndex >= 0;
        }
        private bool isSelectBmpFiled()
        {
            return this.lstBmpUnits.SelectedIndex >= 0;
        }
        /// <summary>
        /// Copies every text control into the selected TextInfo and redraws. mInit stops this while
        /// the controls are being filled, so that each filled control does not write values back
        /// before the rest are loaded. mNeedSaveWhenExit is set before the selection check, so the
        /// close prompt also appears when no item was selected.
        /// </summary>
        private void saveTextInfoAndReDraw()
        {
            if (this.mInit)
            {
                return;
            }
            this.mNeedSaveWhenExit = true;
            TextInfo selectedTextInfo = this.getSelectedTextInfo();
            if (selectedTextInfo == null)
            {
                return;
            }
            selectedTextInfo.mX = (int)this.ncd_x.Value;
            selectedTextInfo.mY = (int)this.ncd_y.Value;
            selectedTextInfo.m_UseShadow = this.cbUseShadows.Checked;
            // A colour box that is empty or not hex keeps the stored colour, as does the shadow
            // colour box while shadows are off and it shows "0".
            if (this.isHex(tbColor.Text))
            {
                // The box is parsed as hex, so "ff8800" is stored as 16746496.
                selectedTextInfo.mColor = Convert.ToInt32(tbColor.Text, 16);
            }
            if (this.cbUseShadows.Checked && this.isHex(this.tbShadowColors.Text))
            {
                selectedTextInfo.mShadowColor = Convert.ToInt32(this.tbShadowColors.Text, 16);
            }
            selectedTextInfo.mSize = (int)this.ncd_size.Value;
            selectedTextInfo.m_ShadowBlurSize = (int)this.ncd_BlurSize.Value;
            selectedTextInfo.m_ShadowOffsetX = (int)this.ncd_offsetx.Value;
            selectedTextInfo.m_ShadowOffsetY = (int)this.ncd_offsety.Value;
            // Each style bit is set when its box is checked and cleared when it is not. XOR is
            // used only after testing that the bit is on, because XOR alone would switch an absent
            // bit on.
            if (this.cbBold.Checked)
            {
                selectedTextInfo.mFontStyle |= System.Drawing.FontStyle.Bold;
            }
            else
            {
                if ((selectedTextInfo.mFontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold)
                {
                    selectedTextInfo.mFontStyle ^= System.Drawing.FontStyle.Bold;
                }
            }
            if (this.cbItalic.Checked)
            {
                selectedTextInfo.mFontStyle |= System.Drawing.FontStyle.Italic;
            }
            else
            {
                if ((selectedTextInfo.mFontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic)
                {
                    selectedTextInfo.mFontStyle ^= System.Drawing.FontStyle.Italic;
                }
            }
            if (this.cbUnderline.Checked)
            {
                selectedTextInfo.mFontStyle |= System.Drawing.FontStyle.Underline;
            }
            else
            {
                if ((selectedTextInfo.mFontStyle & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
                {
                    selectedTextInfo.mFontStyle ^= System.Drawing.FontStyle.Underline;
                }
            }
            // The box shows descriptive text. replaceDespToKey turns it into the key form that is
            // stored, and reDraw turns that into example text for the preview.
            selectedTextInfo.mUserSettingText = TextAbout.replaceDespToKey(this.tbTextKey.Text);
            // The combo index is cast straight to the enum, so the combo items must follow the
            // enum's order.
            selectedTextInfo.m_DirecitonType = (SkinInfo.DirectionType)this.cb_Direction.SelectedIndex;
            // Index 0 means left, 1 means middle, and anything else, including -1 for no
            // selection, means right.
            if (this.cb_Align.SelectedIndex == 0)
            {
                selectedTextInfo.m_Align = SkinInfo.AlignType.AT_LEFT;
            }
            else if (this.cb_Align.SelectedIndex == 1)
            {
                selectedTextInfo.m_Align = SkinInfo.AlignType.AT_MID;
            }
            else
            {
                selectedTextInfo.m_Align = SkinInfo.AlignType.AT_RIGHT;
            }
            this.reDraw();
        }
        /// <summary>
        /// saveBmpInfo checks mInit itself. The check here also keeps the redraw from running while
        /// the controls are being filled.
        /// </summary>
        private void saveBmpInfoAndReDraw()
        {
            this.saveBmpInfo();
            if (this.mInit)
            {
                return;
            }
            this.reDraw();
        }
        /// <summary>
        /// Writes position and size from the numeric boxes into the selected picture, and passes
        /// its current type back to setBmpType. It does not redraw, so a caller that needs a fresh
        /// preview must call reDraw.
        /// </summary>
        private void saveBmpInfo()
        {
            if (this.mInit)
            {
                return;
            }
            this.mNeedSaveWhenExit = true;
            BmpInfo selectedBmpInfo = this.getSelectedBmpInfo();
            if (selectedBmpInfo == null)
            {
                return;
            }
            selectedBmpInfo.setBmpType(selectedBmpInfo.getBmpType());
            selectedBmpInfo.mX = (int)this.ncd_x.Value;
            selectedBmpInfo.mY = (int)this.ncd_y.Value;
            selectedBmpInfo.mWidth = (int)this.ncd_width.Value;
            selectedBmpInfo.mHeight = (int)this.ncd_height.Value;
        }
        /// <summary>
        /// The shadow controls are enabled and painted white only when shadows are on and a text
        /// row is selected; otherwise they are disabled and painted light grey. When enabled, the
        /// box shows the stored shadow colour in hex without leading zeros, so 0x00FF00 shows as
        /// ff00. When disabled, the box shows 0, which saveTextInfoAndReDraw ignores because
        /// shadows are off.
        /// </summary>
        private void setUseShadowFontState()
        {
            if (this.cbUseShadows.Checked && this.lstTextUnits.SelectedIndex != -1)
            {
                this.btnShadowsColor.Enabled = true;
                this.tbShadowColors.Enabled = true;
                this.ncd_offsety.Enabled = true;
                this.ncd_offsetx.Enabled = true;
                this.ncd_BlurSize.Enabled = true;
                this.ncd_BlurSize.BackColor = System.Drawing.Color.White;
                this.tbShadowColors.BackColor = System.Drawing.Color.White;
                this.btnShadowsColor.BackColor = System.Drawing.Color.White;
                this.ncd_offsetx.BackColor = System.Drawing.Color.White;
                this.ncd_offsety.BackColor = System.Drawing.Color.White;
                TextInfo selectedTextInfo = this.getSelectedTextInfo();
                // With no item to read, the colour box keeps whatever text it had.
                if (selectedTextInfo == null)
                {
                    return;
                }
                this.tbShadowColors.Text = Convert.ToString(selectedTextInfo.mShadowColor, 16);
                return;
            }
            this.tbShadowColors.Text = "0";
            this.tbShadowColors.Enabled = false;
            this.btnShadowsColor.Enabled = false;
            this.ncd_offsetx.Enabled = false;
            this.ncd_offsety.Enabled = false;
            this.ncd_BlurSize.Enabled = false;
            this.ncd_BlurSize.BackColor = System.Drawing.Color.LightGray;
            this.tbShadowColors.BackColor = System.Drawing.Color.LightGray;
            this.btnShadowsColor.BackColor = System.Drawing.Color.LightGray;
            this.ncd_offsetx.BackColor = System.Drawing.Color.LightGray;
            this.ncd_offsety.BackColor = System.Drawing.Color.LightGray;
        }
        /// <summary>
        /// The controls are updated first. With shadows on, the box then holds the stored colour,
        /// so the save writes that colour back unchanged.
        /// </summary>
        private void cbUseShadows_CheckedChanged(object sender, EventArgs e)
        {
            this.setUseShadowFontState();
            this.saveInfoAndRedraw();
        }
        private void ncd_BlurSize_ValueChanged(object sender, EventArgs e)
        {
            this.saveInfoAndRedraw();
        }
        private void ncd_y_ValueChanged(object sender, EventArgs e)
        {
            if (this.mStartDrag)
            {
                return;
            }
            this.saveInfoAndRedraw();
        }
        private void cb_Direction_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.saveTextInfoAndReDraw();
        }
        private void cb_Align_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.saveTextInfoAndReDraw();
        }
        private void ncd_size_ValueChanged(object sender, EventArgs e)
        {
            this.saveTextInfoAndReDraw();
        }
        /// <summary>
        /// Text that is empty or not yet hex does nothing, so the stored colour and the preview
        /// change only when a valid value has been typed.
        /// </summary>
        private void tbColor_TextChanged(object sender, EventArgs e)
        {
            if (this.tbColor.Text.Length > 0 && this.isHex(this.tbColor.Text))
            {
                this.saveInfoAndRedraw();
                this.resetTextBackPnColor();
            }
        }
        /// <summary>
        /// The test is whatever KHexRange matches. Regex.IsMatch finds a match anywhere in the
        /// string unless the pattern is anchored.
        /// </summary>
        private bool isHex(string inStr)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(inStr, KHexRange);
        }
        /// <summary>
        /// Each channel is written as two hex digits, so red 10, green 200 and blue 255 give
        /// 0ac8ff. Without the padding, a channel below 16 would take one digit and shift the
        /// others. Setting tbColor.Text can run tbColor_TextChanged, and saveInfoAndRedraw runs
        /// again after the dialog whether or not it was confirmed.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            if (this.mCurSkinInfo == null)
            {
                return;
            }
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.ShowHelp = true;
            colorDialog.Color = this.pnlColor.BackColor;
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.pnlColor.BackColor = colorDialog.Color;
                string red = Convert.ToString(colorDialog.Color.R, 16);
                if (red.Length == 1)
                {
                    red = "0" + red;
                }
                string green = Convert.ToString(colorDialog.Color.G, 16);
                if (green.Length == 1)
                {
                    green = "0" + green;
                }
                string blue = Convert.ToString(colorDialog.Color.B, 16);
                if (blue.Length == 1)
                {
                    blue = "0" + blue;
                }
                this.tbColor.Text = red + green + blue;
            }
            this.saveInfoAndRedraw();
        }
        /// <summary>
        /// m_NeedSave drives only the save button; the close prompt follows mNeedSaveWhenExit
        /// instead.
        /// </summary>
        private void settingChanged()
        {
            this.m_NeedSave = true;
            this.DetermineSaveState();
        }
        private void DetermineSaveState()
        {
            if (this.m_NeedSave)
            {
                this.btnSaveSkin.Enabled = true;
                return;
            }
            this.btnSaveSkin.Enabled = false;
        }
        /// <summary>
        /// The row index is used directly on mTextDrawList, so the list rows must keep the same
        /// order as the items. getSelectedBmpInfo also checks the index against the list count.
        /// </summary>
        private TextInfo getSelectedTextInfo()
        {
            if (this.mCurSkinInfo != null && this.lstTextUnits.SelectedIndex != -1)
            {
                return this.mCurSkinInfo.mTextDrawList[this.lstTextUnits.SelectedIndex];
            }
            return null;
        }
        private BmpInfo getSelectedBmpInfo()
        {
            if (this.mCurSkinInfo != null && this.lstBmpUnits.SelectedIndex != -1 && this.mCurSkinInfo.mBmpDrawList.Count > this.lstBmpUnits.SelectedIndex)
            {
                return this.mCurSkinInfo.mBmpDrawList[this.lstBmpUnits.SelectedIndex];
            }
            return null;
        }
        /// <summary>
        /// Returns null until a loader exists and both a screen type and a style are chosen.
        /// Otherwise it asks the loader for the skin of that pair.
        /// </summary>
        private SkinInfo GetCurSkinInfo()
        {
            if (this.mSkinXmlLoader == null || Gl.mCurScreenType == TScreenType.EScreenTypeNone || Gl.mCurWidgetStyle == TWidgetStyle.EWidgetStyleNone)
            {
                return null;
            }
            return this.mSkinXmlLoader.GetSkin(Gl.mCurScreenType, Gl.mCurWidgetStyle);
        }
        /// <summary>
        /// Applies the type picked in the category and type combos to the selected picture, and
        /// does nothing if the type is unchanged. If background is picked while the skin already
        /// has one, a message says each skin may have only one background image. Both combos are
        /// then put back to the old type, using the two indexes from getSelectIndicesByType,
        /// category first and type second. Otherwise the new type is stored, and the row text and
        /// file-name label are refreshed.
        /// </summary>
        private void cb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mInit)
            {
                return;
            }
            BmpInfo selectedBmpInfo = this.getSelectedBmpInfo();
            if (selectedBmpInfo == null)
            {
                return;
            }
            TBmpType bmpType = selectedBmpInfo.getBmpType();
            TBmpType tBmpType = BmpAbout.getTypeByString(this.cbPicCategory.Text, this.cb_type.Text);
            if (bmpType != tBmpType)
            {
                if (TBmpType.ETypeBackground == tBmpType && this.mCurSkinInfo.hasBackground())
                {
                    System.Windows.Forms.MessageBox.Show("每个皮肤只能有一个背景图片");
                    int[] selectIndicesByType = BmpAbout.getSelectIndicesByType(bmpType);
                    this.cbPicCategory.SelectedIndex = selectIndicesByType[0];
                    this.cb_type.SelectedIndex = selectIndicesByType[1];
                    return;
                }
                selectedBmpInfo.setBmpType(tBmpType);
                // Replacing the Items entry keeps the row in place but shows the new description.
                this.lstBmpUnits.Items[this.lstBmpUnits.SelectedIndex] = selectedBmpInfo.getBmpDesp();
                this.bmpNameLabel.Text = selectedBmpInfo.getBmpFileName();
                // saveBmpInfo also writes the numeric boxes back, but no redraw follows here.
                this.saveBmpInfo();
                return;
            }
        }
        /// <summary>
        /// Asks whether to save the skin before exiting, with Yes, No and Cancel buttons.
        /// </summary>
        private DialogResult showCloseTipsMsgBox()
        {
            return this.showMsgBoxYesOrNo("退出--保存皮肤提示", "您正在退出本程序，是否保存皮肤？");
        }
        /// <summary>
        /// title and detail are passed to MessageBox.Show in its own order: message text first,
        /// caption second.
        /// </summary>
        private DialogResult showMsgBoxYesOrNo(string title, string detail)
        {
            return System.Windows.Forms.MessageBox.Show(detail, title, System.Windows.Forms.MessageBoxButtons.YesNoCancel);
        }
        /// <summary>
        /// Catches the system close command before the window acts on it. With unsaved changes and
        /// a skin open, Yes saves through the save button's click, No closes without saving and
        /// Cancel keeps the window open. With no unsaved changes, an OK/Cancel box asks to confirm
        /// closing. With unsaved changes but no skin, the window closes without asking.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == KWmSysCommand && (int)m.WParam == KScClose)
            {
                bool cancelClose = false;
                if (this.mNeedSaveWhenExit)
                {
                    if (this.mCurSkinInfo != null)
                    {
                        DialogResult dialogResult = this.showCloseTipsMsgBox();
                        if (dialogResult == DialogResult.Yes)
                        {
                            this.btnSaveSkin.PerformClick();
                        }
                        else
                        {
                            if (dialogResult == DialogResult.Cancel)
                            {
                                cancelClose = true;
                            }
                        }
                    }
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show("确认关闭?", "退出提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        cancelClose = true;
                    }
                }
                // Returning without calling base.WndProc drops the message, and that is what keeps
                // the window open.
                if (cancelClose)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Copies the typeface into the loader before writing the settings file. mNeedSaveWhenExit
        /// is then cleared so closing no longer prompts, while m_NeedSave is left unchanged.
        /// </summary>
        private void saveToXml()
        {
            if (this.mSkinXmlLoader != null)
            {
                this.mSkinXmlLoader.mTypeface = Gl.Typeface;
                this.mSkinXmlLoader.SaveXml(FileUtil.getSettingFile());
                this.mNeedSaveWhenExit = false;
            }
        }
        private void cbFixXY_CheckedChanged(object sender, EventArgs e)
        {
            this.lockProportion();
        }
        /// <summary>
        /// Takes the width-to-height ratio from the boxes when the lock is switched on; for
        /// example, 200 by 100 gives 2.0. The ratio stays fixed from then on and both size handlers
        /// use it. Because this is floating-point division, a height of 0 gives infinity rather
        /// than an error.
        /// </summary>
        private void lockProportion()
        {
            this.mFixXY = this.cbFixXY.Checked;
            if (this.mFixXY)
            {
                this.mFixXYScale = (double)this.ncd_width.Value / (double)this.ncd_height.Value;
            }
        }
        /// <summary>
        /// Same as above, but the ratio comes from the given size instead of the boxes.
        /// </summary>
        private void lockProportion(int width, int height)
        {
            this.mFixXY = this.cbFixXY.Checked;
            if (this.mFixXY)
            {
                this.mFixXYScale = (double)width / (double)height;
            }
        }
        /// <summary>
        /// With the lock on, a width change sets the height to width divided by the ratio,
        /// truncated; for example, 300 at 2.0 gives 150. The result is clamped to the height box's
        /// range, because NumericUpDown throws for values outside Minimum and Maximum. mIsFixingXY
        /// tells the height handler that the change came from here, so it clears the flag instead
        /// of computing the width back.
        /// </summary>
        private void ncd_width_ValueChanged(object sender, EventArgs e)
        {
            if (this.mFixXY)
            {
                if (this.mIsFixingXY)
                {
                    this.mIsFixingXY = false;
                }
                else
                {
                    int newHeight = (int)((double)this.ncd_width.Value / this.mFixXYScale);
                    if (newHeight < this.ncd_height.Minimum)
                    {
                        newHeight = (int)this.ncd_height.Minimum;
                    }
                    else if (newHeight > this.ncd_height.Maximum)
                    {
                        newHeight = (int)this.ncd_height.Maximum;
                    }
                    // The flag is set only when the value really changes, because an equal value
                    // raises no ValueChanged and would leave the flag set.
                    if (this.ncd_height.Value != newHeight)
                    {
                        this.mIsFixingXY = true;
                        this.ncd_height.Value = newHeight;
                    }
                }
            }
            // This runs after the nested height handler has already saved, so a locked edit saves
            // and redraws twice.
            this.saveInfoAndRedraw();
        }
        /// <summary>
        /// Mirror of the width handler: the width becomes the ratio times the height, so 2.0 and
        /// 120 give 240, clamped to the width box's range.
        /// </summary>
        private void ncd_height_ValueChanged(object sender, EventArgs e)
        {
            if (this.mFixXY)
            {
                if (this.mIsFixingXY)
                {
                    this.mIsFixingXY = false;
                }
                else
                {
                    int newWidth = (int)(this.mFixXYScale * (double)this.ncd_height.Value);
                    if (newWidth < this.ncd_width.Minimum)
                    {
                        newWidth = (int)this.ncd_width.Minimum;
                    }
                    else if (newWidth > this.ncd_width.Maximum)
                    {
                        newWidth = (int)this.ncd_width.Maximum;
                    }
                    if (this.ncd_width.Value != newWidth)
                    {
                        this.mIsFixingXY = true;
                        this.ncd_width.Value = newWidth;
                    }
                }
            }
            this.saveInfoAndRedraw();
        }
        /// <summary>
        /// Opens the add-text dialog modally, only when a skin is loaded.
        /// </summary>
        private void btnAddField_Click(object sender, EventArgs e)
        {
            if (this.mCurSkinInfo == null)
            {
                return;
            }
            FormAddText formAddText = new FormAddText(this, false);
            formAddText.ShowDialog();
        }
        private void tbTextKey_TextChanged(object sender, EventArgs e)
        {
            // The index is kept in a local because removing the row below clears the list's
            // selection.
            int selectedIndex = this.lstTextUnits.SelectedIndex;
            if (this.mInit)
            {
                return;
            }
            if (selectedIndex < 0)
            {
                return;
            }
            this.saveInfoAndRedraw();
            // The row is replaced with the new text and selected again, so the list shows the edit
            // and editing continues on the same item.
            this.lstTextUnits.Items.RemoveAt(selectedIndex);
            this.lstTextUnits.Items.Insert(selectedIndex, this.tbTextKey.Text);
            this.lstTextUnits.SelectedIndex = selectedIndex;
        }
        /// <summary>
        /// Adds a new picture element of the custom type.
        /// </summary>
        private void btnOpenPicture_Click(object sender, EventArgs e)
        {
            this.AddBmpToList(TBmpType.ETypeCustom);
        }
    }
}
