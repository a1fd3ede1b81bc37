using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AndroidSkinTool.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace AndroidSkinTool.Tests
{
    /// <summary>
    /// Official elements, the preview background, fonts, saving, packing, the 生成… and 帮助
    /// menus and leaving.
    /// </summary>
    public class SkinFileTests
    {
        [Fact]
        public void OfficialElements_BackgroundComesFromTheElementFolderWhenTicked()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.AddBmpToList(TBmpType.ETypeBackground);
                Bitmap preview = Ui.Get<Bitmap>(main, "mBmpBuffer");
                // The preview bitmap is fetched once, so this and every later read rely on the
                // form redrawing into the same mBmpBuffer object rather than replacing it.
                Assert.Equal(Color.FromArgb(0x20, 0x20, 0x40), preview.GetPixel(100, 100));
                Ui.Get<CheckBox>(main, "cbUseOrgBackground").Checked = true;
                // No refresh call comes between ticking the box and this read, so ticking alone
                // must repaint the preview.
                Assert.Equal(Color.FromArgb(0xa0, 0x60, 0x31), preview.GetPixel(100, 100));
                Assert.True(Ui.Current(main).mUseOrgBackground);
            });
        }

        [Fact]
        public void PreviewBackground_ClearRestoreAndBorder()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                Bitmap preview = Ui.Get<Bitmap>(main, "mBmpBuffer");
                Ui.Get<Button>(main, "btnEraseBg").PerformClick();
                // btnEraseBg leaves white even at the corner pixel (2,2).
                Assert.Equal(Color.White.ToArgb(), preview.GetPixel(2, 2).ToArgb());
                Ui.Get<Button>(main, "btnResetBack").PerformClick();
                Assert.Equal(Color.FromArgb(0x70, 0x90, 0xb0), preview.GetPixel(2, 2));
                // Pixel (4,150) is read as the red border. btnReview removes it and btnRefresh
                // draws it again.
                Assert.Equal(Color.Red.ToArgb(), preview.GetPixel(4, 150).ToArgb());
                Ui.Get<Button>(main, "btnReview").PerformClick();
                Assert.NotEqual(Color.Red.ToArgb(), preview.GetPixel(4, 150).ToArgb());
                Ui.Get<Button>(main, "btnRefresh").PerformClick();
                Assert.Equal(Color.Red.ToArgb(), preview.GetPixel(4, 150).ToArgb());

                string picture = Path.Combine(tool, "back.png");
                using (var bitmap = new Bitmap(36, 60))
                {
                    Graphics.FromImage(bitmap).Clear(Color.Green);
                    bitmap.Save(picture);
                }
                // Ui.Expect queues the file dialog's answer before the click that opens the
                // dialog.
                Ui.Expect(Ui.FileName(picture));
                Ui.Get<Button>(main, "btnSelectBg").PerformClick();
                // Point (180,450) lies far outside a 36x60 picture, so green here means the
                // picture is not drawn only at its own size.
                Assert.Equal(Color.Green.ToArgb(), preview.GetPixel(180, 450).ToArgb());
            });
        }

        [Fact]
        public void GlobalFont_ListsTheFontsFolderAndSavesTheChoice()
        {
            Ui.Run(tool =>
            {
                Directory.CreateDirectory(Path.Combine(tool, "fonts"));
                // This relies on the DejaVu font file existing at this path on the machine that
                // runs the test.
                File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(tool, "fonts", "DejaVuSans.ttf"));
                FormMain main = Ui.StartWithNewSkin("rain");
                ComboBox fonts = Ui.Get<ComboBox>(main, "cb_Font");
                // Droid.ttf is listed first even though only DejaVuSans.ttf was put in the fonts
                // folder.
                Assert.Equal(new object[] { "Droid.ttf", "DejaVuSans.ttf" }, fonts.Items.Cast<object>().ToArray());
                fonts.SelectedItem = "DejaVuSans.ttf";
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                Assert.Contains("Typeface=\"DejaVuSans.ttf\"", Ui.SettingXml(Path.Combine(tool, "rain")));

                // Reopened where the decimal separator is a comma, the skin keeps its Typeface.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
                // The skin path must be set before reOpenSkinDir, which reloads from that folder.
                FileUtil.setSkinPath(Path.Combine(tool, "rain"));
                main.reOpenSkinDir();
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                Assert.Contains("Typeface=\"DejaVuSans.ttf\"", Ui.SettingXml(Path.Combine(tool, "rain")));
            });
        }

        [Fact]
        public void Save_RefusesAnOversizedIconThenWritesTheLayout()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                string icon = Path.Combine(tool, "rain", "w5.png");
                // 51 * 1024 bytes is just over the 50 KB limit, and the name starts with w, one of
                // the checked prefixes.
                File.WriteAllBytes(icon, new byte[51 * 1024]);
                // This answers the refusal message box that the save raises.
                Ui.Expect(Ui.Answer(DialogResult.OK));
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                Assert.Equal("请检查天气图标和时钟数字图标的大小（名称以w,x,y,n开头）,要求在50KB以内!", Ui.Messages.Single());
                // A refused save writes nothing, so the text field added above is absent.
                Assert.DoesNotContain("$date_year", Ui.SettingXml(Path.Combine(tool, "rain")));

                // With the oversized icon gone, the same save goes through.
                File.Delete(icon);
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                Assert.Contains("TextKey=\"$date_year\"", Ui.SettingXml(Path.Combine(tool, "rain")));
            });
        }

        /// <summary>
        /// Packs the open skin through 皮肤打包 bound to the MAC, or as an ordinary skin for "".
        /// </summary>
        internal static void Pack(FormMain main, string mja, string mac)
        {
            // The answers are consumed in this order: the pack form, a message, the save dialog,
            // and the success message.
            Ui.Expect(form =>
                {
                    // A non-empty MAC selects the device-bound option. An empty one selects the
                    // normal skin.
                    Ui.Find<RadioButton>(form, mac.Length > 0 ? "rbBindDevice" : "rbNormal").Checked = true;
                    // tbMac is filled even for "", so a normal package carries an empty MAC.
                    Ui.Fill("tbMac", mac, "btnOK")(form);
                },
                Ui.Answer(DialogResult.OK),
                Ui.FileName(mja),
                Ui.Answer(DialogResult.OK));
            Ui.Get<Button>(main, "btnMakeSkinToMja").PerformClick();
            Assert.Equal("皮肤打包成功!", Ui.Messages.Last());
        }

        /// <summary>
        /// Builds a skin with a background, a custom picture and a text field, so a package holds
        /// every kind of element.
        /// </summary>
        internal static FormMain SkinWithEveryKindOfElement(string tool)
        {
            FormMain main = Ui.StartWithNewSkin("rain");
            main.AddBmpToList(TBmpType.ETypeBackground);
            string logo = Path.Combine(tool, "pictures", "logo.png");
            Directory.CreateDirectory(Path.GetDirectoryName(logo));
            using (var bitmap = new Bitmap(30, 20))
            {
                // Bitmap.Save with a path and no format writes PNG, whose first byte is 0x89.
                bitmap.Save(logo);
            }
            Ui.Expect(Ui.FileName(logo));
            main.AddBmpToList(TBmpType.ETypeCustom);
            main.appendTextField(Ui.Field("$date_year"));
            return main;
        }

        [Fact]
        public void Package_BoundSkinIsAZipOfEncryptedFilesCarryingTheMac()
        {
            Ui.Run(tool =>
            {
                FormMain main = SkinWithEveryKindOfElement(tool);
                string mja = Path.Combine(tool, "out", "rain.mja");
                Directory.CreateDirectory(Path.GetDirectoryName(mja));
                Pack(main, mja, "00:11:22:33:44:55");

                string unpacked = Path.Combine(tool, "unpacked");
                new FastZip().ExtractZip(mja, unpacked, null);
                string[] names = Directory.GetFiles(unpacked).Select(Path.GetFileName).ToArray();
                Assert.Contains("setting.xml", names);
                Assert.Contains("verify.xml", names);
                Assert.Contains("widget_4x2_bkg.png", names);
                Assert.Contains("logo.png", names);
                // The package goes only where the save dialog pointed, not into the tool folder.
                Assert.False(File.Exists(Path.Combine(tool, "rain.mja")));
                byte[] logo = File.ReadAllBytes(Path.Combine(unpacked, "logo.png"));
                // The stored logo does not start like a PNG, so it is encrypted. Decrypting
                // restores the PNG first byte.
                Assert.NotEqual(0x89, logo[0]);
                Assert.Equal(0x89, DesUtil.DecryptFile(Path.Combine(unpacked, "logo.png")).ReadByte());
                string setting = Ui.SettingXml(unpacked);
                Assert.Contains("Mac=\"00:11:22:33:44:55\"", setting);
                Assert.Contains("TextKey=\"$date_year\"", setting);
                Assert.Contains("Name=\"rain\"", File.ReadAllText(Path.Combine(unpacked, "verify.xml")));

                mja = Path.Combine(tool, "out", "any.mja");
                Pack(main, mja, "");
                // Deleting the first package's setting.xml means the file read next can only come
                // from any.mja.
                File.Delete(Path.Combine(unpacked, "setting.xml"));
                new FastZip().ExtractZip(mja, unpacked, null);
                Assert.Contains("Mac=\"\"", Ui.SettingXml(unpacked));
            });
        }

        [Fact]
        public void ModifyBaseInfo_ChangesTheSavedAuthorAndDescription()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                Ui.Expect(form =>
                {
                    // The base-info form opens with the current skin name already filled in.
                    Assert.Equal("rain", Ui.Find<TextBox>(form, "tbSkinName").Text);
                    Ui.Find<TextBox>(form, "tbAuthor").Text = "Lee";
                    Ui.Fill("tbDesp", "晴天", "btnOK")(form);
                });
                Ui.Get<ToolStripMenuItem>(main, "modifySkinInfos").PerformClick();
                Ui.Get<Button>(main, "btnSaveSkin").PerformClick();
                string setting = Ui.SettingXml(Path.Combine(tool, "rain"));
                Assert.Contains("Author=\"Lee\"", setting);
                Assert.Contains("Description=\"晴天\"", setting);
            });
        }

        [Fact]
        public void GenerateMenu_ScalesToOtherResolutionsAndMakes5x1From4x1()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                ListBox styles = Ui.Get<ListBox>(main, "lstSupportStyle");
                ListBox resolutions = Ui.Get<ListBox>(main, "listBoxResolution");
                styles.SelectedItem = "4x1";
                main.appendTextField(Ui.Field("$date_year"));
                // This is x = 100 at 640*960.
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 100;
                // First Yes confirms the generation, then OK closes the success message.
                Ui.Expect(Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.OK));
                Ui.Get<ToolStripMenuItem>(main, "generateThisResolution").PerformClick();
                Assert.StartsWith("成功", Ui.Messages.Last());
                // An edit right after the generator goes to the layout that is kept.
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 123;
                // 320*480 is half of 640 wide, so x scales from 100 to 50.
                resolutions.SelectedItem = "320*480";
                Assert.Equal(50, Ui.Current(main).mTextDrawList.Single().mX);
                resolutions.SelectedItem = "640*960";
                // The edit to 123 landed only on 640*960, and the scaled copy at 320*480 keeps 50.
                Assert.Equal(123, Ui.Current(main).mTextDrawList.Single().mX);
                // Restored to 100 so the 5x1 copy below is checked against a known value.
                Ui.Get<NumericUpDown>(main, "ncd_x").Value = 100;

                Ui.Expect(form =>
                {
                    // Item 2 is the 5x1 style, which is selected as 5x1 further down.
                    Ui.Find<CheckedListBox>(form, "clbWidgetStyles").SetItemChecked(2, true);
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                Ui.Get<Button>(main, "btnAddDesktopStype").PerformClick();
                // Removing the 5x1 background means the byte equality below can only come from
                // accord4x1to5x1 copying the 4x1 one.
                File.Delete(Path.Combine(tool, "rain", "widget_5x1_bkg.png"));

                Ui.Expect(Ui.Answer(DialogResult.Yes), Ui.Answer(DialogResult.OK));
                Ui.Get<ToolStripMenuItem>(main, "accord4x1to5x1").PerformClick();
                Assert.StartsWith("成功", Ui.Messages.Last());
                Assert.Equal(File.ReadAllBytes(Path.Combine(tool, "rain", "widget_4x1_bkg.png")), File.ReadAllBytes(Path.Combine(tool, "rain", "widget_5x1_bkg.png")));
                styles.SelectedItem = "5x1";
                // 5x1 takes the 4x1 layout together with its scaled resolutions (100 at 640*960,
                // 50 at 320*480).
                Assert.Equal(100, Ui.Current(main).mTextDrawList.Single().mX);
                resolutions.SelectedItem = "320*480";
                Assert.Equal(50, Ui.Current(main).mTextDrawList.Single().mX);
            });
        }

        [Fact]
        public void HelpMenu_AboutDialogAndTheGuideInWord()
        {
            Ui.Run(tool =>
            {
                // A folder name with a space checks that each path reaches the program as a single
                // argument.
                string spaced = Path.Combine(tool, "my tools");
                Directory.CreateDirectory(spaced);
                Directory.SetCurrentDirectory(spaced);
                // FileUtil.init is called after changing the current directory, so the tool picks
                // up the spaced folder.
                FileUtil.init();
                FormMain main = Ui.Start(Ui.Click("btnCancel"));
                Ui.Expect(form =>
                {
                    Assert.IsType<FormAbout>(form);
                    Assert.Contains("V6.3", Ui.Find<Label>(form, "labelVersion").Text);
                    Ui.Click("btnOK")(form);
                });
                Ui.Get<ToolStripMenuItem>(main, "关于ToolStripMenuItem").PerformClick();

                // A winword.exe and a notepad.exe of this test's own record their arguments, a line
                // each.
                string bin = Path.Combine(tool, "bin");
                Directory.CreateDirectory(bin);
                foreach (string exe in new[] { "winword.exe", "notepad.exe" })
                {
                    // Each script writes one argument per line, so a path split at its space would
                    // fail the equality below.
                    File.WriteAllText(Path.Combine(bin, exe), "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + Path.Combine(tool, exe) + ".txt\n");
                    Process.Start("chmod", "+x " + Path.Combine(bin, exe)).WaitForExit();
                }
                string path = Environment.GetEnvironmentVariable("PATH");
                // ":" is the Unix PATH separator. Putting bin first makes these scripts win over
                // any real programs.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    Ui.Get<ToolStripMenuItem>(main, "教程ToolStripMenuItem").PerformClick();
                    Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItem5").PerformClick();
                    foreach (string record in new[] { "winword.exe.txt", "notepad.exe.txt" })
                    {
                        // Waits up to 100 × 50 ms = 5 s for each record to appear, since the
                        // programs run on their own.
                        for (int i = 0; i < 100 && !File.Exists(Path.Combine(tool, record)); i++)
                        {
                            Thread.Sleep(50);
                        }
                    }
                    // A file can exist before its line has been written, hence the extra wait.
                    Thread.Sleep(100);
                    Assert.Equal(spaced + "/皮肤工具使用说明.docx", File.ReadAllText(Path.Combine(tool, "winword.exe.txt")).Trim());
                    Assert.Equal(spaced + "/adb.txt", File.ReadAllText(Path.Combine(tool, "notepad.exe.txt")).Trim());
                }
                finally
                {
                    // PATH is restored even when an assertion fails, so later tests are
                    // unaffected.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            });
        }

        [Fact]
        public void Exit_SaveAndQuitWritesTheLayoutQuitWithoutSavingDoesNot()
        {
            Ui.Run(tool =>
            {
                FormMain main = Ui.StartWithNewSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                Ui.Get<ToolStripMenuItem>(main, "退出不保存ToolStripMenuItem").PerformClick();
                // Quitting without saving closes the form and leaves setting.xml without the new
                // field.
                Assert.True(main.IsDisposed);
                Assert.DoesNotContain("$date_year", Ui.SettingXml(Path.Combine(tool, "rain")));

                // The first form is disposed, so the skin is opened again for the saving exit.
                main = Ui.StartWithSkin("rain");
                main.appendTextField(Ui.Field("$date_year"));
                Ui.Get<ToolStripMenuItem>(main, "退出ToolStripMenuItem").PerformClick();
                Assert.True(main.IsDisposed);
                Assert.Contains("$date_year", Ui.SettingXml(Path.Combine(tool, "rain")));
            });
        }
    }
}
