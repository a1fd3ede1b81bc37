/*
 * Picks a picture type in two steps. The category list is filled once from the keys of BmpAbout's
 * order map, and choosing a category refills the type list with the descriptions of that key's
 * BmpDetail entries. On OK the two chosen strings are turned back into a TBmpType, this dialog
 * closes, and the type goes to the main form.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Picks the category and type of a new picture element.
    /// </summary>
    public class FormAddBmp : Form
    {
        private FormMain mMain;

        private System.Windows.Forms.ListBox lstCategory;
        private System.Windows.Forms.ListBox lstTypes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormAddBmp(FormMain main)
        {
            mMain = main;
            InitializeComponent();
            foreach (object category in BmpAbout.getOrderMap().GetKeys())
            {
                lstCategory.Items.Add(category);
            }
        }

        private void lstCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared before the selection check, so with no category chosen the type list is left
            // empty instead of showing the last category's types.
            lstTypes.Items.Clear();
            if (lstCategory.SelectedIndex == -1)
            {
                return;
            }
            foreach (BmpDetail detail in (ArrayList)BmpAbout.getOrderMap().Get(lstCategory.SelectedItem))
            {
                lstTypes.Items.Add(detail.mDesp);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstCategory.SelectedIndex == -1 || lstTypes.SelectedIndex == -1)
            {
                MessageBox.Show("请先选择图片类型");
                return;
            }
            // The lookup goes by the strings shown in the two lists, not by their indices.
            TBmpType type = BmpAbout.getTypeByString((string)lstCategory.SelectedItem, (string)lstTypes.SelectedItem);
            Close();
            mMain.AddBmpToList(type);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lstCategory = new System.Windows.Forms.ListBox();
            this.lstTypes = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstCategory
            // 
            this.lstCategory.FormattingEnabled = true;
            this.lstCategory.Location = new System.Drawing.Point(12, 12);
            this.lstCategory.Name = "lstCategory";
            this.lstCategory.Size = new System.Drawing.Size(110, 232);
            this.lstCategory.TabIndex = 0;
            this.lstCategory.SelectedIndexChanged += new System.EventHandler(this.lstCategory_SelectedIndexChanged);
            // 
            // lstTypes
            // 
            this.lstTypes.FormattingEnabled = true;
            this.lstTypes.Location = new System.Drawing.Point(130, 12);
            this.lstTypes.Name = "lstTypes";
            this.lstTypes.Size = new System.Drawing.Size(190, 232);
            this.lstTypes.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(240, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAddBmp
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 287);
            this.Controls.Add(this.lstCategory);
            this.Controls.Add(this.lstTypes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddBmp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加图片";
            this.ResumeLayout(false);
        }
    }
}
