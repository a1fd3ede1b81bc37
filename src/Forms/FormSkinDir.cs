/*
 * Lists the names of the sub-folders under the skin tool path. On Open it joins the chosen name to
 * that path, sets the result as FileUtil's skin path and has the main form reopen the skin. New
 * closes this dialog and opens the base-info dialog in create mode. Double-clicking a selected row
 * does the same as Open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Lists the skin folders of the tool folder, opens one of them or starts a new skin.
    /// </summary>
    public class FormSkinDir : Form
    {
        private FormMain mMain;

        private System.Windows.Forms.Label labelSkins;
        private System.Windows.Forms.ListBox lstSkinDirs;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnCancel;

        public FormSkinDir(FormMain main)
        {
            mMain = main;
            InitializeComponent();
            // A skin folder is a sub-folder holding setting.xml; the system template is not one.
            foreach (string dir in Directory.GetDirectories(FileUtil.getSkinToolPath()))
            {
                string name = Path.GetFileName(dir);
                if (!name.Equals(FileUtil.KSrcSkinFolder) && File.Exists(Path.Combine(dir, FileUtil.KSettingFileName)))
                {
                    lstSkinDirs.Items.Add(name);
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lstSkinDirs.SelectedIndex == -1)
            {
                MessageBox.Show("请先选择要打开的皮肤");
                return;
            }
            // The name is joined with no separator added, the same way FormBaseInfo builds a new
            // skin's path.
            string folder = FileUtil.getSkinToolPath() + lstSkinDirs.SelectedItem;
            Close();
            FileUtil.setSkinPath(folder);
            mMain.reOpenSkinDir();
        }

        private void lstSkinDirs_DoubleClick(object sender, EventArgs e)
        {
            if (lstSkinDirs.SelectedIndex != -1)
            {
                // PerformClick runs btnOpen_Click, so a double-click goes through the same check
                // and path steps as the button.
                btnOpen.PerformClick();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Close();
            mMain.openFormBaseInfo(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelSkins = new System.Windows.Forms.Label();
            this.lstSkinDirs = new System.Windows.Forms.ListBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSkins
            // 
            this.labelSkins.AutoSize = true;
            this.labelSkins.Location = new System.Drawing.Point(12, 9);
            this.labelSkins.Name = "labelSkins";
            this.labelSkins.Text = "皮肤目录列表:";
            // 
            // lstSkinDirs
            // 
            this.lstSkinDirs.FormattingEnabled = true;
            this.lstSkinDirs.Location = new System.Drawing.Point(12, 28);
            this.lstSkinDirs.Name = "lstSkinDirs";
            this.lstSkinDirs.Size = new System.Drawing.Size(260, 184);
            this.lstSkinDirs.TabIndex = 0;
            this.lstSkinDirs.DoubleClick += new System.EventHandler(this.lstSkinDirs_DoubleClick);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(12, 224);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(80, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "打开";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(102, 224);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "新建";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(192, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSkinDir
            // 
            this.AcceptButton = this.btnOpen;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 259);
            this.Controls.Add(this.labelSkins);
            this.Controls.Add(this.lstSkinDirs);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSkinDir";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打开皮肤";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
