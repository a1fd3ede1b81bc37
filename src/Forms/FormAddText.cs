/*
 * Picks a text field in two steps. Categories are the keys of TextAbout's text order map, and each
 * category lists the detail descriptions of its TextDetail entries. Choosing a field shows its
 * detail string in a read-only box. On OK the dialog closes and the chosen TextDetail goes to one
 * of two main-form methods, chosen by the flag given to the constructor.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Picks a text field by category: a new text element (添加), or a field appended to the
    /// selected text (追加).
    /// </summary>
    public class FormAddText : Form
    {
        private FormMain mMain;
        /// <summary>
        /// True sends the choice to appendTextField and false to modifyTextField; it also picks the
        /// window title.
        /// </summary>
        private bool mNewText;

        private System.Windows.Forms.ListBox lstCategory;
        private System.Windows.Forms.ListBox lstFields;
        private System.Windows.Forms.TextBox tbDetail;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormAddText(FormMain main, bool newText)
        {
            mMain = main;
            mNewText = newText;
            InitializeComponent();
            this.Text = newText ? "添加文本" : "追加字段";
            foreach (object category in TextAbout.getTextOrderMap().GetKeys())
            {
                lstCategory.Items.Add(category);
            }
        }

        /// <summary>
        /// The field of the chosen category at the chosen row, or null when none is chosen.
        /// </summary>
        private TextDetail getSelectedDetail()
        {
            if (lstCategory.SelectedIndex == -1 || lstFields.SelectedIndex == -1)
            {
                return null;
            }
            ArrayList fields = (ArrayList)TextAbout.getTextOrderMap().Get(lstCategory.SelectedItem);
            // Indexing by row works because lstFields was filled from this same list in order, so
            // row i is entry i; for example, row 2 gives fields[2].
            return (TextDetail)fields[lstFields.SelectedIndex];
        }

        private void lstCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstFields.Items.Clear();
            // Cleared along with the field list, so no earlier field's detail stays shown after
            // the category changes.
            tbDetail.Text = "";
            if (lstCategory.SelectedIndex == -1)
            {
                return;
            }
            foreach (TextDetail detail in (ArrayList)TextAbout.getTextOrderMap().Get(lstCategory.SelectedItem))
            {
                lstFields.Items.Add(detail.mDetailDesp);
            }
        }

        private void lstFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextDetail detail = getSelectedDetail();
            // A null detail means one of the two lists has no selection, which leaves the box
            // empty.
            tbDetail.Text = detail == null ? "" : detail.toDetailString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TextDetail detail = getSelectedDetail();
            if (detail == null)
            {
                MessageBox.Show("请先选择一个字段");
                return;
            }
            Close();
            if (mNewText)
            {
                mMain.appendTextField(detail);
            }
            else
            {
                mMain.modifyTextField(detail);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lstCategory = new System.Windows.Forms.ListBox();
            this.lstFields = new System.Windows.Forms.ListBox();
            this.tbDetail = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstCategory
            // 
            this.lstCategory.FormattingEnabled = true;
            this.lstCategory.Location = new System.Drawing.Point(12, 12);
            this.lstCategory.Name = "lstCategory";
            this.lstCategory.Size = new System.Drawing.Size(130, 232);
            this.lstCategory.TabIndex = 0;
            this.lstCategory.SelectedIndexChanged += new System.EventHandler(this.lstCategory_SelectedIndexChanged);
            // 
            // lstFields
            // 
            this.lstFields.FormattingEnabled = true;
            this.lstFields.Location = new System.Drawing.Point(150, 12);
            this.lstFields.Name = "lstFields";
            this.lstFields.Size = new System.Drawing.Size(230, 232);
            this.lstFields.TabIndex = 1;
            this.lstFields.SelectedIndexChanged += new System.EventHandler(this.lstFields_SelectedIndexChanged);
            // 
            // tbDetail
            // 
            this.tbDetail.Location = new System.Drawing.Point(12, 252);
            this.tbDetail.Multiline = true;
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.ReadOnly = true;
            this.tbDetail.Size = new System.Drawing.Size(368, 72);
            this.tbDetail.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(214, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(300, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAddText
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 367);
            this.Controls.Add(this.lstCategory);
            this.Controls.Add(this.lstFields);
            this.Controls.Add(this.tbDetail);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
