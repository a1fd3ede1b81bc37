using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AndroidSkinTool.Forms;
using Xunit;

namespace AndroidSkinTool.Tests
{
    /// <summary>
    /// The start dialog, new skins and opening skins.
    /// </summary>
    public class SkinFolderTests
    {
        [Fact]
        public void Start_ShowsTheSkinFolderDialogListingSkinFoldersOnly()
        {
            Ui.Run(tool =>
            {
                Directory.CreateDirectory(Path.Combine(tool, "old"));
                File.WriteAllText(Path.Combine(tool, "old", "setting.xml"), "");
                Directory.CreateDirectory(Path.Combine(tool, "notes"));
                // system also holds a setting.xml, and notes has none. Only old may be listed.
                File.WriteAllText(Path.Combine(tool, "system", "setting.xml"), "");
                object[] listed = null;
                FormMain main = Ui.Start(form =>
                {
                    Assert.IsType<FormSkinDir>(form);
                    listed = Ui.Find<ListBox>(form, "lstSkinDirs").Items.Cast<object>().ToArray();
                    Ui.Find<Button>(form, "btnCancel").PerformClick();
                });
                Assert.Equal(new object[] { "old" }, listed);
                // After Cancel the main form still shows, but with no skin the units group stays
                // disabled.
                Assert.True(main.Visible);
                Assert.False(Ui.Get<GroupBox>(main, "gbUnitsShow").Enabled);
            });
        }

        [Fact]
        public void NewSkin_CopiesTheTemplateAndWritesEncryptedSettings()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                string skin = Path.Combine(tool, "rain");
                Assert.True(File.Exists(Path.Combine(skin, "n0.png")));
                // A first byte other than '<' shows that setting.xml is not stored as plain XML.
                // Ui.SettingXml reads it decrypted.
                Assert.NotEqual('<', (char)File.ReadAllBytes(Path.Combine(skin, "setting.xml"))[0]);
                Assert.Contains("Name=\"rain\"", Ui.SettingXml(skin));
                ListBox resolutions = Ui.Get<ListBox>(main, "listBoxResolution");
                ListBox styles = Ui.Get<ListBox>(main, "lstSupportStyle");
                Assert.Equal(11, resolutions.Items.Count);
                Assert.Equal("640*960", resolutions.SelectedItem);
                Assert.Equal(new object[] { "4x1", "4x2" }, styles.Items.Cast<object>().ToArray());
                Assert.Equal("4x2", styles.SelectedItem);
            });
        }
    
        [Fact]
        public void OpenSkin_BringsBackTheSavedListsAndElements()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.Start(Ui.Click("btnNew"), form =>
                {
                    Ui.Find<TextBox>(form, "tbAuthor").Text = "Tester";
                    Ui.Fill("tbSkinName", "rain", "btnOK")(form);
                });
                main.appendTextField(Ui.Field("$date_year"));
                main.AddBmpToList(TBmpType.ETypeTimeHourTens);
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                // Disposing the form alone does not clear Gl's static fields, hence the reset
                // below.
                main.Dispose();

                // A new start: Gl holds no skin's name.
                typeof(Gl).TypeInitializer.Invoke(null, null);
                main = Ui.StartWithSkin("rain");
                Assert.Equal(11, Ui.Get<ListBox>(main, "listBoxResolution").Items.Count);
                Assert.Equal(new object[] { "『单独年份』" }, Ui.Get<ListBox>(main, "lstTextUnits").Items.Cast<object>().ToArray());
                Assert.Equal(new object[] { "小时-十位数" }, Ui.Get<ListBox>(main, "lstBmpUnits").Items.Cast<object>().ToArray());
                // Opening a skin leaves its setting.xml encrypted on disk.
                Assert.NotEqual('<', (char)File.ReadAllBytes(Path.Combine(tool, "rain", "setting.xml"))[0]);
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                // The author comes back from the file, because Gl was reset before opening.
                Assert.Contains("Name=\"rain\" Author=\"Tester\"", Ui.SettingXml(Path.Combine(tool, "rain")));

                // 选项 ▸ 打开皮肤 after another skin was made: rain keeps its own base info, and a
                // style ticked then gets a layout.
                Ui.Expect(form =>
                {
                    Ui.Find<TextBox>(form, "tbAuthor").Text = "Other";
                    Ui.Fill("tbSkinName", "hail", "btnOK")(form);
                });
                // The queued form answers the dialog shown by toolStripMenuItem3, which makes
                // hail.
                Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem3").PerformClick();
                Ui.Expect(form =>
                {
                    Ui.Find<ListBox>(form, "lstSkinDirs").SelectedItem = "rain";
                    Ui.Click("btnOpen")(form);
                });
                // The queued form answers the folder dialog shown by toolStripMenuItem2 and
                // reopens rain.
                Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem2").PerformClick();
                Ui.Expect(form =>
                {
                    Ui.Find<CheckedListBox>(form, "clbWidgetStyles").SetItemChecked(2, true);
                    Ui.Click("btnOK")(form);
                });
                Ui.Get<Button>(main, "btnAddDesktopStype").PerformClick();
                Ui.Get<ListBox>(main, "lstSupportStyle").SelectedItem = "5x1";
                Assert.Equal(TWidgetStyle.EWidgetStyle_5x1, Ui.Current(main).mWidgetStyle);
                // A style added after opening starts with no text elements.
                Assert.Empty(Ui.Get<ListBox>(main, "lstTextUnits").Items);
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                // Rain still saves its own author rather than hail's.
                Assert.Contains("Name=\"rain\" Author=\"Tester\"", Ui.SettingXml(Path.Combine(tool, "rain")));
            });
        }
    
        [Fact]
        public void OpenSkin_UnpackedFromAnMjaWithItsEncryptedPictures()
        {
            Ui.Run(tool =>
            {
                FormMain main = SkinFileTests.SkinWithEveryKindOfElement(tool);
                string mja = Path.Combine(tool, "out", "rain.mja");
                Directory.CreateDirectory(Path.GetDirectoryName(mja));
                SkinFileTests.Pack(main, mja, "");
                string unpacked = Path.Combine(tool, "fromMja");
                new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(mja, unpacked, null);

                FileUtil.setSkinPath(unpacked);
                main.reOpenSkinDir();
                // Opening an unpacked skin removes its verify.xml.
                Assert.False(File.Exists(Path.Combine(unpacked, "verify.xml")));
                Assert.Equal(11, Ui.Get<ListBox>(main, "listBoxResolution").Items.Count);
                Assert.Equal(new object[] { "『单独年份』" }, Ui.Get<ListBox>(main, "lstTextUnits").Items.Cast<object>().ToArray());
                Assert.Equal(new object[] { "背景", "自定义图片" }, Ui.Get<ListBox>(main, "lstBmpUnits").Items.Cast<object>().ToArray());
                // Reading this pixel shows the encrypted background picture was decrypted for the
                // preview.
                Assert.Equal(System.Drawing.Color.FromArgb(0x20, 0x20, 0x40), Ui.Get<System.Drawing.Bitmap>(main, "mBmpBuffer").GetPixel(100, 100));
                Assert.Contains("TextKey=\"$date_year\"", Ui.SettingXml(unpacked));

                // Packed again with a font, whose file comes plain from the fonts folder.
                Directory.CreateDirectory(Path.Combine(tool, "fonts"));
                string font = Path.Combine(tool, "fonts", "DejaVuSans.ttf");
                File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", font);
                // Setting Gl.Typeface directly has the same effect as choosing the font in the
                // combo box.
                Gl.Typeface = "DejaVuSans.ttf";
                mja = Path.Combine(tool, "out", "again.mja");
                SkinFileTests.Pack(main, mja, "");
                string repacked = Path.Combine(tool, "repacked");
                new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(mja, repacked, null);
                // The cast relies on DecryptFile returning a MemoryStream. The packed font
                // decrypts to the original bytes.
                Assert.Equal(File.ReadAllBytes(font), ((MemoryStream)DesUtil.DecryptFile(Path.Combine(repacked, "DejaVuSans.ttf"))).ToArray());

                // A setting.xml that does not decrypt is left as it was.
                string broken = Path.Combine(tool, "broken");
                Directory.CreateDirectory(broken);
                File.WriteAllText(Path.Combine(broken, "setting.xml"), "not a skin");
                FileUtil.setSkinPath(broken);
                // An undecryptable setting.xml makes reopening throw, and the file is not
                // rewritten.
                Assert.ThrowsAny<Exception>(() => main.reOpenSkinDir());
                Assert.Equal("not a skin", File.ReadAllText(Path.Combine(broken, "setting.xml")));
            });
        }
    }
}
