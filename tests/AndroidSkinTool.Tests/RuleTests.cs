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
    /// The rules the editor rests on: the ordered category map, the shadow blur, the saved text
    /// attributes and the dialogs' refusals.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// GetKeys returns keys in the order they were added, and Get returns null for a missing
        /// key instead of throwing.
        /// </summary>
        [Fact]
        public void OrderMap_KeepsTheOrderOfAddingAndAnswersNullForAMissingKey()
        {
            var map = new OrderMap();
            map.Add("时钟", 1);
            map.Add("背景", 2);
            map.Add("天气图标", 3);
            Assert.Equal(new object[] { "时钟", "背景", "天气图标" }, map.GetKeys().Cast<object>().ToArray());
            Assert.Equal(2, map.Get("背景"));
            Assert.Null(map.Get("自定义图片"));
            // The picture categories keep this fixed order, with 自定义图片 third.
            Assert.Equal(new object[] { "时钟", "背景", "自定义图片", "天气图标", "天气图标1", "天气图标2" }, BmpAbout.getOrderMap().GetKeys().Cast<object>().ToArray());
        }

        [Fact]
        public void TextShadowBlur_SpreadsAlphaAndKeepsTheColourOfTheShadow()
        {
            // Red covers x 10–19 and blue covers x 20–29, both in rows 10–19, on a transparent
            // ground.
            using (var bitmap = new Bitmap(40, 40))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    graphics.FillRectangle(Brushes.Red, 10, 10, 10, 10);
                    graphics.FillRectangle(Brushes.Blue, 20, 10, 10, 10);
                }
                new TextShadow().blur(bitmap);
                // Every pixel in the five-wide window around (12,15) is red, so the pixel stays
                // opaque red.
                Assert.Equal(Color.FromArgb(255, 255, 0, 0), bitmap.GetPixel(12, 15));
                // Two of the five pixels across are red, all five down; the transparent white
                // around does not lighten it.
                Assert.Equal(Color.FromArgb(102, 255, 0, 0), bitmap.GetPixel(9, 15));
                // The window around x 7 spans x 5–9 and reaches no red.
                Assert.Equal(0, bitmap.GetPixel(7, 15).A);
                // The window around x 20 takes two red and three blue pixels. Alpha stays 255, and
                // the colour mixes to about R 102 and B 153.
                Color edge = bitmap.GetPixel(20, 15);
                Assert.Equal(255, edge.A);
                Assert.True(edge.R > 90 && edge.B > 140 && edge.G == 0, edge.ToString());
            }
        }

        /// <summary>
        /// Every attribute is changed before saving, so any that is not written or not read back
        /// shows up after reopening.
        /// </summary>
        [Fact]
        public void TextAttributes_SurviveSavingAndReopening()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                Ui.Get<CheckBox>(main, "cbBold").Checked = true;
                Ui.Get<CheckBox>(main, "cbItalic").Checked = true;
                Ui.Get<CheckBox>(main, "cbUnderline").Checked = true;
                Ui.Get<ComboBox>(main, "cb_Align").SelectedItem = "居中";
                Ui.Get<ComboBox>(main, "cb_Direction").SelectedItem = "纵向";
                Ui.Get<TextBox>(main, "tbColor").Text = "336699";
                Ui.Get<TextBox>(main, "tbShadowColors").Text = "112233";
                Ui.Get<NumericUpDown>(main, "ncd_size").Value = 40;
                Ui.Get<NumericUpDown>(main, "ncd_BlurSize").Value = 3;
                Ui.Get<NumericUpDown>(main, "ncd_offsetx").Value = 4;
                Ui.Get<NumericUpDown>(main, "ncd_offsety").Value = 5;
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                main.Dispose();

                main = Ui.StartWithSkin("rain");
                TextInfo text = Ui.Current(main).mTextDrawList.Single();
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, text.mFontStyle);
                Assert.Equal(SkinInfo.AlignType.AT_MID, text.m_Align);
                Assert.Equal(SkinInfo.DirectionType.Vertical, text.m_DirecitonType);
                Assert.Equal(0x336699, text.mColor);
                Assert.Equal(0x112233, text.mShadowColor);
                Assert.Equal(40, text.mSize);
                Assert.Equal(3, text.m_ShadowBlurSize);
                Assert.Equal(4, text.m_ShadowOffsetX);
                Assert.Equal(5, text.m_ShadowOffsetY);
                // The controls also show the loaded values once the skin is reopened.
                Assert.True(Ui.Get<CheckBox>(main, "cbItalic").Checked);
                Assert.Equal("纵向", Ui.Get<ComboBox>(main, "cb_Direction").SelectedItem);
            });
        }

        [Fact]
        public void Dialogs_RefuseIncompleteChoicesAndCancelChangesNothing()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                Directory.CreateDirectory(Path.Combine(tool, "taken"));
                // Each ok answers one refusal message. There are eight, one for each entry in the
                // list at the end.
                Action<Form> ok = Ui.Answer(DialogResult.OK);

                Ui.Expect(form => { Ui.Click("btnOpen")(form); Ui.Click("btnCancel")(form); }, ok);
                Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem2").PerformClick();

                Ui.Expect(form =>
                {
                    // A name of a single space counts as empty.
                    Ui.Fill("tbSkinName", " ", "btnOK")(form);
                    // A folder named taken was made above, so this name is refused as already
                    // existing.
                    Ui.Fill("tbSkinName", "taken", "btnOK")(form);
                    Ui.Click("btnCancel")(form);
                }, ok, ok);
                Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem3").PerformClick();
                // Both refusals and the cancel leave the current skin path unchanged.
                Assert.Equal(Path.Combine(tool, "rain") + "/", FileUtil.getSkinPath());

                Ui.Expect(form =>
                {
                    var list = Ui.Find<CheckedListBox>(form, "clbScreenTypes");
                    // With every resolution unticked, OK is refused and Cancel keeps all 11.
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetItemChecked(i, false);
                    }
                    Ui.Click("btnOK")(form);
                    Ui.Click("btnCancel")(form);
                }, ok);
                Ui.Get<Button>(main, "buttonAddResolution").PerformClick();
                Assert.Equal(11, Ui.Get<ListBox>(main, "listBoxResolution").Items.Count);

                Ui.Expect(form =>
                {
                    // Unticking 4x1 and 4x2 leaves nothing ticked, so OK is refused and both
                    // styles stay.
                    Ui.Find<CheckedListBox>(form, "clbWidgetStyles").SetItemChecked(0, false);
                    Ui.Find<CheckedListBox>(form, "clbWidgetStyles").SetItemChecked(1, false);
                    Ui.Click("btnOK")(form);
                    Ui.Click("btnCancel")(form);
                }, ok);
                Ui.Get<Button>(main, "btnAddDesktopStype").PerformClick();
                Assert.Equal(2, Ui.Get<ListBox>(main, "lstSupportStyle").Items.Count);

                // OK with no field or picture type chosen is refused in both dialogs, so no
                // element is added.
                Ui.Expect(form => { Ui.Click("btnOK")(form); Ui.Click("btnCancel")(form); }, ok);
                Ui.Get<Button>(main, "btnAddTextUint").PerformClick();
                Ui.Expect(form => { Ui.Click("btnOK")(form); Ui.Click("btnCancel")(form); }, ok);
                Ui.Get<Button>(main, "btnAddBmpUnit").PerformClick();
                Assert.Empty(Ui.Get<ListBox>(main, "lstTextUnits").Items);
                Assert.Empty(Ui.Get<ListBox>(main, "lstBmpUnits").Items);

                Ui.Expect(form =>
                {
                    // Binding to a device needs a MAC address, and a single space is refused.
                    Ui.Find<RadioButton>(form, "rbBindDevice").Checked = true;
                    Ui.Fill("tbMac", " ", "btnOK")(form);
                    Ui.Click("btnCancel")(form);
                }, ok);
                Ui.Get<Button>(main, "btnMakeSkinToMja").PerformClick();

                // The messages must match in the order the dialogs raised them.
                Assert.Equal(new[]
                {
                    "请先选择要打开的皮肤", "皮肤名称不能为空", "此名称皮肤已存在, 请更换皮肤名称", "请至少选择一种分辨率",
                    "请至少选择一种桌面样式", "请先选择一个字段", "请先选择图片类型", "请输入要绑定设备的MAC地址",
                }, Ui.Messages);
            });
        }
    }
}
