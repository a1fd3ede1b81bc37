/*
 * Edits the skin's name, author and description, which are kept in static fields of Gl and copied
 * into the boxes when the dialog opens. OK needs a name that is not blank after trimming. It then
 * writes the three values back to Gl. Next it either tells the main form to update the base info
 * or, for a new skin, points FileUtil at a folder named after the skin and creates it before the
 * main form saves the new skin's info.
 */
using System;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Asks for the name, author and description of a new skin, or changes those of the open one.
    /// </summary>
    public class FormBaseInfo : Form
    {
        private FormMain mMain;
        private bool mCreateNewSkin;

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelAuthor;
        private System.Windows.Forms.Label labelDesp;
        private System.Windows.Forms.TextBox tbSkinName;
        private System.Windows.Forms.TextBox tbAuthor;
        private System.Windows.Forms.TextBox tbDesp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormBaseInfo(FormMain main, bool createNewSkin)
        {
            mMain = main;
            mCreateNewSkin = createNewSkin;
            InitializeComponent();
            this.Text = createNewSkin ? "新建皮肤" : "修改基本信息";
            tbSkinName.Text = Gl.mSkinName;
            tbAuthor.Text = Gl.mAuthorName;
            tbDesp.Text = Gl.mDesp;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = tbSkinName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("皮肤名称不能为空");
                return;
            }
            // Gl is written before the folder is tried, so the new values stay in Gl even when
            // creation fails.
            Gl.mSkinName = name;
            Gl.mAuthorName = tbAuthor.Text;
            Gl.mDesp = tbDesp.Text;
            if (!mCreateNewSkin)
            {
                Close();
                mMain.modifyBaseInfo();
                return;
            }
            // The new skin's folder is named after it. When it cannot be made, the skin that was
            // open keeps its path and the dialog stays for another name.
            string oldSkinPath = FileUtil.getSkinPath();
            FileUtil.setSkinPath(FileUtil.getSkinToolPath() + name);
            if (!FileUtil.createNewSkinFolder())
            {
                if (oldSkinPath.Length > 0)
                {
                    // Cuts KPathSplit.Length characters off the end of the path getSkinPath
                    // returned before setting it back; for example, with a 1-character KPathSplit
                    // a 20-character path becomes 19 characters.
                    FileUtil.setSkinPath(oldSkinPath.Substring(0, oldSkinPath.Length - FileUtil.KPathSplit.Length));
                }
                return;
            }
            Close();
            mMain.saveNewSkinInfo();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelAuthor = new System.Windows.Forms.Label();
            this.labelDesp = new System.Windows.Forms.Label();
            this.tbSkinName = new System.Windows.Forms.TextBox();
            this.tbAuthor = new System.Windows.Forms.TextBox();
            this.tbDesp = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "皮肤名称";
            // 
            // labelAuthor
            // 
            this.labelAuthor.AutoSize = true;
            this.labelAuthor.Location = new System.Drawing.Point(12, 44);
            this.labelAuthor.Name = "labelAuthor";
            this.labelAuthor.Text = "作者";
            // 
            // labelDesp
            // 
            this.labelDesp.AutoSize = true;
            this.labelDesp.Location = new System.Drawing.Point(12, 73);
            this.labelDesp.Name = "labelDesp";
            this.labelDesp.Text = "描述";
            // 
            // tbSkinName
            // 
            this.tbSkinName.Location = new System.Drawing.Point(80, 12);
            this.tbSkinName.Name = "tbSkinName";
            this.tbSkinName.Size = new System.Drawing.Size(220, 21);
            this.tbSkinName.TabIndex = 0;
            // 
            // tbAuthor
            // 
            this.tbAuthor.Location = new System.Drawing.Point(80, 41);
            this.tbAuthor.Name = "tbAuthor";
            this.tbAuthor.Size = new System.Drawing.Size(220, 21);
            this.tbAuthor.TabIndex = 1;
            // 
            // tbDesp
            // 
            this.tbDesp.Location = new System.Drawing.Point(80, 70);
            this.tbDesp.Multiline = true;
            this.tbDesp.Name = "tbDesp";
            this.tbDesp.Size = new System.Drawing.Size(220, 80);
            this.tbDesp.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(134, 162);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormBaseInfo
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 197);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelAuthor);
            this.Controls.Add(this.labelDesp);
            this.Controls.Add(this.tbSkinName);
            this.Controls.Add(this.tbAuthor);
            this.Controls.Add(this.tbDesp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBaseInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
