/*
 * Drives FormMain and its dialogs end to end for resolutions, widget styles, text and picture
 * elements, positioning, alignment and scaling. Each test runs inside Ui.Run, starts a new skin
 * named rain, works on controls looked up by name, and checks both the controls and the element
 * lists of Ui.Current(main). Steps inside a dialog are registered with Ui.Expect before the click
 * or call that opens it. Tests that check persistence save with btnSaveSkin, dispose the form and
 * start again from the saved skin. Two private helpers read bitmaps pixel by pixel for the shadow
 * test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AndroidSkinTool.Forms;
using Xunit;

namespace AndroidSkinTool.Tests
{
    /// <summary>
    /// Resolutions and styles, text and picture elements, their attributes and positions.
    /// </summary>
    public class LayoutTests
    {
        [Fact]
        public void ScreenTypeDialog_RemovedResolutionLeavesTheListAndTheSavedSkin()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                Ui.Expect(form =>
                {
                    var list = Ui.Find<CheckedListBox>(form, "clbScreenTypes");
                    Assert.Equal("240*320    机型: HTC G4,G8等", list.Items[0]);
                    Assert.Equal(11, list.CheckedIndices.Count);
                    // Unticking item 0 drops 240*320, so 240*400 becomes the first resolution and
                    // the 11 ticked become 10, which the reloaded skin must also show.
                    list.SetItemChecked(0, false);
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "buttonAddResolution").PerformClick();
                Assert.Equal("240*400", Ui.Get<ListBox>(main, "listBoxResolution").Items[0]);
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                // The form is disposed and a second one is started from the skin name, so the
                // checks below read what btnSaveSkin wrote, not the first form's state.
                main.Dispose();

                main = Ui.StartWithSkin("rain");
                ListBox resolutions = Ui.Get<ListBox>(main, "listBoxResolution");
                Assert.Equal(10, resolutions.Items.Count);
                Assert.Equal("240*400", resolutions.Items[0]);
            });
        }

        [Fact]
        public void WidgetStyleDialog_Added5x1IsListedAndKeepsItsLayoutAtThisResolution()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                Ui.Expect(form =>
                {
                    // Item 2 is 5x1. 4x1 and 4x2 are already ticked in a new skin, so after OK the
                    // list holds all three in index order.
                    Ui.Find<CheckedListBox>(form, "clbWidgetStyles").SetItemChecked(2, true);
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "btnAddDesktopStype").PerformClick();
                ListBox styles = Ui.Get<ListBox>(main, "lstSupportStyle");
                Assert.Equal(new object[] { "4x1", "4x2", "5x1" }, styles.Items.Cast<object>().ToArray());
                Assert.True(Ui.Get<ToolStripMenuItem>(main, "accord4x1to5x1").Enabled);

                // The text is added while 5x1 is selected, so after the reload it must appear
                // under 5x1, at the resolution that comes up selected, 640*960.
                styles.SelectedItem = "5x1";
                main.appendTextField(Ui.Field("$city_name"));
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                main.Dispose();

                main = Ui.StartWithSkin("rain");
                styles = Ui.Get<ListBox>(main, "lstSupportStyle");
                Assert.Equal(new object[] { "4x1", "4x2", "5x1" }, styles.Items.Cast<object>().ToArray());
                styles.SelectedItem = "5x1";
                Assert.Equal("640*960", Ui.Get<ListBox>(main, "listBoxResolution").SelectedItem);
                Assert.Equal(new object[] { "『城市名』" }, Ui.Get<ListBox>(main, "lstTextUnits").Items.Cast<object>().ToArray());
            });
        }

        [Fact]
        public void SwitchingResolution_LoadsTheLayoutScaledFromThePreviousOne()
        {
            Ui.Run(tool =>
            {
                // A new skin has a layout for every resolution; one that a skin lacks is made when
                // it is first chosen.
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 100;
                Ui.Expect(form =>
                {
                    var list = Ui.Find<CheckedListBox>(form, "clbScreenTypes");
                    // The ticked indices are copied first because unticking changes CheckedIndices
                    // while the loop walks it.
                    foreach (int index in list.CheckedIndices.Cast<int>().ToList())
                    {
                        // Only 640*960 stays ticked, so the saved skin has that one resolution,
                        // holding the text at x = 100.
                        list.SetItemChecked(index, index == (int)TScreenType.EScreen_640x960);
                    }
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "buttonAddResolution").PerformClick();
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                main.Dispose();

                main = Ui.StartWithSkin("rain");
                Ui.Expect(form =>
                {
                    // The reloaded skin has only 640*960, and ticking 320*480 adds a resolution it
                    // has no layout for.
                    Ui.Find<CheckedListBox>(form, "clbScreenTypes").SetItemChecked((int)TScreenType.EScreen_320x480, true);
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "buttonAddResolution").PerformClick();
                Ui.Get<ListBox>(main, "listBoxResolution").SelectedItem = "320*480";
                Assert.Equal(TScreenType.EScreen_320x480, Ui.Current(main).mScreenType);
                // 320 / 640 halves the x, so 100 becomes 50.
                Assert.Equal(50, Ui.Current(main).mTextDrawList.Single().mX);
                Assert.Equal("插件尺寸大小:320x190", Ui.Get<Label>(main, "widgetDimensDesc").Text);
                Ui.Get<ListBox>(main, "listBoxResolution").SelectedItem = "640*960";
                // Back at 640*960 the saved layout is unchanged, so scaling into 320*480 did not
                // write back to its source.
                Assert.Equal(100, Ui.Current(main).mTextDrawList.Single().mX);
            });
        }

        [Fact]
        public void TextElements_AddAppendEditAndDelete()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                ListBox texts = Ui.Get<ListBox>(main, "lstTextUnits");
                Ui.Expect(form =>
                {
                    Ui.Find<ListBox>(form, "lstCategory").SelectedItem = "日期";
                    Ui.Find<ListBox>(form, "lstFields").SelectedItem = "『日期格式1』";
                    Assert.Contains("字段键值:$date_short_type1", Ui.Find<TextBox>(form, "tbDetail").Text);
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "btnAddTextUint").PerformClick();
                Assert.Equal(new object[] { "『日期格式1』" }, texts.Items.Cast<object>().ToArray());
                Assert.Equal("5月21日", Ui.Get<Button>(main, "tbExample").Text);

                // Ui.Choose takes the OK button and then list name and item pairs: the same
                // choices the lambda above makes by hand.
                Ui.Expect(Ui.Choose("btnOK", "lstCategory", "日期", "lstFields", "『单独年份』"));
                Ui.Get<Button>(main, "btnAddField").PerformClick();
                Assert.Equal("『日期格式1』 『单独年份』", texts.Items[0]);
                // btnAddField appends to the selected text rather than adding a new one. The
                // display names and the keys are each joined with a space.
                Assert.Equal("$date_short_type1 $date_year", Ui.Current(main).mTextDrawList[0].mUserSettingText);

                Ui.Get<TextBox>(main, "tbTextKey").Text = "今年『单独年份』";
                // Display names typed in tbTextKey are stored as their keys in mUserSettingText,
                // while the list keeps showing the names.
                Assert.Equal("今年$date_year", Ui.Current(main).mTextDrawList[0].mUserSettingText);
                Assert.Equal("今年『单独年份』", texts.Items[0]);
                Assert.Equal("$date_year", TextAbout.getTextInfo(TTextType.ETypeDateYear).mKey);

                // An emptied colour box keeps the colour while the text moves.
                Ui.Get<TextBox>(main, "tbColor").Text = "";
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 5;
                Assert.Equal(5, Ui.Current(main).mTextDrawList[0].mX);
                // The colour kept is 0xffffff, the one the text had before the box was emptied.
                Assert.Equal(0xffffff, Ui.Current(main).mTextDrawList[0].mColor);

                // A second text takes the selection, so edits and Delete go to it.
                main.appendTextField(Ui.Field("$city_name"));
                Assert.Equal(new[] { 1 }, texts.SelectedIndices.Cast<int>().ToArray());
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 77;
                Assert.Equal(77, Ui.Current(main).mTextDrawList[1].mX);
                // Delete is handled on key-up, so the event is raised as OnKeyUp. It removes the
                // selected second text.
                Ui.Raise(texts, "OnKeyUp", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new object[] { "今年『单独年份』" }, texts.Items.Cast<object>().ToArray());

                Ui.Raise(texts, "OnKeyUp", new KeyEventArgs(Keys.Delete));
                // The second Delete removes the text left over, so the first Delete left it
                // selected. Both the list box and mTextDrawList end empty.
                Assert.Empty(texts.Items);
                Assert.Empty(Ui.Current(main).mTextDrawList);
            });
        }

        [Fact]
        public void TextShadow_IsASoftHaloOfTheShadowColourAtTheOffset()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                Ui.Get<NumericUpDown>(main, "ncd_size").Value = 80;
                // Shadows are on in a new skin, so the shadow buffer is filled without ticking the
                // box.
                Assert.True(Ui.Get<CheckBox>(main, "cbUseShadows").Checked);
                Ui.Get<TextBox>(main, "tbShadowColors").Text = "ff0000";
                Ui.Get<TextBox>(main, "tbColor").Text = "00ff00";
                // With offset x at 0 the shadow sits under the text horizontally, so the two left
                // edges can be compared directly.
                Ui.Get<NumericUpDown>(main, "ncd_offsetx").Value = 0;
                Bitmap shadow = Ui.Get<Bitmap>(main, "mTextBuffer");
                Bitmap preview = Ui.Get<Bitmap>(main, "mBmpBuffer");
                // Every visible shadow pixel must be close to pure red. TextShadow.blur weights
                // colour by alpha, so the transparent pixels around a glyph lower only its alpha.
                // The 240 and 16 bounds leave room for integer division.
                Assert.All(Pixels(shadow).Where(p => p.A > 0), p => Assert.True(p.R > 240 && p.G < 16 && p.B < 16, p.ToString()));
                // The blur spreads the shadow past the text's own outline.
                int left = LeftEdge(shadow, p => p.A > 0);
                // TextShadow reaches KRadius = 2 pixels each way, so the shadow's left edge must
                // be at least 2 columns left of the green text's left edge in the preview.
                Assert.True(left <= LeftEdge(preview, p => p.G > 200 && p.R < 100 && p.B < 100) - 2);

                Ui.Get<NumericUpDown>(main, "ncd_offsetx").Value = 20;
                // An offset of 20 is expected to move the shadow's left edge by 10 to 12 pixels in
                // the buffer, measured from the edge found at offset 0.
                Assert.InRange(LeftEdge(shadow, p => p.A > 0) - left, 10, 12);

                Ui.Get<CheckBox>(main, "cbUseShadows").Checked = false;
                // Unticking must clear the buffer to fully transparent, not leave the last shadow
                // in it.
                Assert.All(Pixels(shadow), p => Assert.Equal(0, p.A));
            });
        }

        private static Color[] Pixels(Bitmap bitmap)
        {
            // Reads row by row: i % Width is the column and i / Width the row, so in a bitmap 3
            // wide, index 4 is (1, 1).
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width)).ToArray();
        }

        private static int LeftEdge(Bitmap bitmap, Func<Color, bool> match)
        {
            // Takes the smallest column among matching pixels. When none match, Min on an empty
            // sequence throws InvalidOperationException and the test fails.
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Where(i => match(bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width))).Min(i => i % bitmap.Width);
        }

        [Fact]
        public void PictureElements_AddByTypeAndFromAFileWithOneBackgroundOnly()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                ListBox pictures = Ui.Get<ListBox>(main, "lstBmpUnits");
                Ui.Expect(Ui.Choose("btnOK", "lstCategory", "时钟", "lstTypes", "小时-十位数"));
                Ui.Get<Button>(main, "btnAddBmpUnit").PerformClick();
                BmpInfo digit = Ui.Current(main).mBmpDrawList[0];
                Assert.Equal(TBmpType.ETypeTimeHourTens, digit.getBmpType());
                // Doubling this 60 to 120 below gives a height of 180, twice the start, because
                // the height follows the width at the same ratio.
                Assert.Equal(60, digit.mWidth);
                Ui.Get<NumericUpDown>(main, "ncd_width").Value = 120;
                Assert.Equal(180, digit.mHeight);
                Ui.Get<ComboBox>(main, "cbPicCategory").SelectedItem = "天气图标";
                Ui.Get<ComboBox>(main, "cb_type").SelectedItem = "实况图标";
                Assert.Equal(TBmpType.ETypeWeatherIconCur, digit.getBmpType());
                // Changing category and type retypes the element in place. It keeps index 0, and
                // its list text follows the new type.
                Assert.Equal("实况图标", pictures.Items[0]);

                string logo = Path.Combine(tool, "logo.png");
                using (var bitmap = new Bitmap(30, 20))
                {
                    bitmap.Save(logo);
                }
                Ui.Expect(Ui.Choose("btnOK", "lstCategory", "自定义图片", "lstTypes", "自定义图片"), Ui.FileName(logo));
                Ui.Get<Button>(main, "btnAddBmpUnit").PerformClick();
                Assert.Equal(new object[] { "实况图标", "自定义图片" }, pictures.Items.Cast<object>().ToArray());
                BmpInfo custom = Ui.Current(main).mBmpDrawList[1];
                // Only the file name is kept on the element, and a file of that name must exist in
                // the skin folder under tool.
                Assert.Equal("logo.png", custom.mCusTomBmpName);
                Assert.Equal(30, custom.mWidth);
                Assert.True(File.Exists(Path.Combine(tool, "rain", "logo.png")));

                main.AddBmpToList(TBmpType.ETypeBackground);
                // The answer is set up before the second add, which shows a message instead of
                // adding.
                Ui.Expect(Ui.Answer(DialogResult.OK));
                main.AddBmpToList(TBmpType.ETypeBackground);
                Assert.Equal("每个皮肤只能有一个背景图片", Ui.Messages.Last());
                Assert.Equal(3, pictures.Items.Count);

                // 时间-分割号-自动 shows colon_b.png and takes its size, as 时间-分割号 does.
                main.AddBmpToList(TBmpType.ETypeTimeColonAuto);
                BmpInfo colon = Ui.Current(main).mBmpDrawList.Last();
                Assert.Equal(30, Ui.Get<PictureBox>(main, "pb_resource_preview").Image.Width);
                Assert.Equal(new[] { 30, 90 }, new[] { colon.mWidth, colon.mHeight });
                // 约束比例 stops the height at its box's limit.
                Ui.Get<NumericUpDown>(main, "ncd_width").Value = 4000;
                // The height stays at three times the width: 4000 would give 12000, which stops at
                // 10240.
                Assert.Equal(new[] { 4000, 10240 }, new[] { colon.mWidth, colon.mHeight });
            });
        }

        [Fact]
        public void Position_ArrowKeysDragAndMoveAll()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                main.AddBmpToList(TBmpType.ETypeTimeHourTens);
                BmpInfo digit = Ui.Current(main).mBmpDrawList[0];
                TextInfo text = Ui.Current(main).mTextDrawList[0];

                Ui.Call(main, "ProcessDialogKey", Keys.Right);
                Assert.Equal(2, digit.mX);
                Assert.Equal(2, Ui.Get<NumericUpDown>(main, "ncd_x").Value);

                Panel preview = Ui.Get<Panel>(main, "pbMain");
                RectangleF rect = digit.getRect();
                // This point is 3 pixels inside the digit's bottom-left corner, so the press lands
                // on the digit.
                int x = (int)rect.X + 3, y = (int)rect.Bottom - 3;
                Ui.Raise(preview, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Ui.Raise(preview, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 11, y + 11, 0));
                Ui.Raise(preview, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 11, y + 11, 0));
                Assert.Equal(22, digit.mX);
                Assert.Equal(20, digit.mY);
                Assert.Equal(30, text.mX);

                Ui.Get<CheckBox>(main, "cbLockAll").Checked = true;
                Ui.Call(main, "ProcessDialogKey", Keys.Down);
                Assert.Equal(22, digit.mY);
                // With cbLockAll ticked, Down moves every element by 2: the digit's y goes from 20
                // to 22 and the text's from 30 to 32.
                Assert.Equal(32, text.mY);
            });
        }

        [Fact]
        public void MultiSelectAlignment_LinesUpTheSelectedPictures()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.AddBmpToList(TBmpType.ETypeTimeHourTens);
                main.AddBmpToList(TBmpType.ETypeTimeAMPM);
                BmpInfo digit = Ui.Current(main).mBmpDrawList[0];
                BmpInfo ampm = Ui.Current(main).mBmpDrawList[1];
                digit.mX = 10;
                digit.mY = 40;
                ampm.mX = 200;
                ampm.mY = 0;
                ListBox pictures = Ui.Get<ListBox>(main, "lstBmpUnits");
                pictures.SetSelected(0, true);
                pictures.SetSelected(1, true);
                // Ctrl+click, which multi-selects, turns the buttons on.
                foreach (string button in new[] { "multiAlignLeft", "multiAlignHAxis" })
                {
                    Ui.Get<Button>(main, button).Enabled = true;
                    Ui.Get<Button>(main, button).PerformClick();
                }
                // Align left puts both at the smaller x, 10, so only ampm moves.
                Assert.Equal(10, ampm.mX);
                Assert.Equal(10, digit.mX);
                Assert.Equal(20, digit.mY);
                // Aligning on the horizontal axis moves both pictures in y, from 40 and 0 to 20
                // and 50.
                Assert.Equal(50, ampm.mY);
            });
        }

        [Fact]
        public void ScaleAll_PlusTenPercentThenMinusOnePercent()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.AddBmpToList(TBmpType.ETypeTimeHourTens);
                main.appendTextField(Ui.Field("$date_year"));
                BmpInfo digit = Ui.Current(main).mBmpDrawList[0];
                TextInfo text = Ui.Current(main).mTextDrawList[0];
                digit.mX = 100;
                text.mX = 100;
                text.mSize = 30;
                Button plus = Ui.Get<Button>(main, "btnAllIncrease");
                plus.PerformClick();
                Assert.Equal(110, digit.mX);
                // The digit starts 60 wide, so +10% gives a width of 66 and moves x from 100 to
                // 110.
                Assert.Equal(66, digit.mWidth);
                // Each click scales the snapshot taken at the first.
                plus.PerformClick();
                plus.PerformClick();
                // Three clicks apply 1.3 to the snapshot, not 1.1 cubed: x goes from 100 to 130
                // rather than 133, width from 60 to 78, and size from 30 to 39.
                Assert.Equal(new[] { 130, 78, 130, 39 }, new[] { digit.mX, digit.mWidth, text.mX, text.mSize });

                // An element added since then takes a new snapshot.
                main.appendTextField(Ui.Field("$date_year"));
                plus.PerformClick();
                // The new snapshot is taken at 130, so +10% gives 143.
                Assert.Equal(143, digit.mX);
                Ui.Get<Button>(main, "btnDecreasePercent").PerformClick();
                // The result is kept in whole units: the 1% step down gives 142 rather than a
                // fraction.
                Assert.Equal(142, digit.mX);
            });
        }
    }
}
