/*
 * Lets the user tick the widget styles a skin supports. The checklist gets one item per
 * TWidgetStyle from EWidgetStyle_4x1 up to EDesktopStyleEnd, pre-ticked where the shared
 * Gl.mSelectStyleItems already holds that style. OK rejects an empty selection with a message.
 * Otherwise it replaces Gl.mSelectStyleItems with the ticked styles in index order, closes, and
 * has the FormMain given to the constructor rebuild its style list. Cancel only closes.
 */
using System;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Ticks the widget styles the skin supports.
    /// </summary>
    public class FormWidgetStyle : Form
    {
        private FormMain mMain;

        private System.Windows.Forms.CheckedListBox clbWidgetStyles;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormWidgetStyle(FormMain main)
        {
            mMain = main;
            InitializeComponent();
            // Item i is style i, so the ticked indices come back in TWidgetStyle order.
            for (TWidgetStyle style = TWidgetStyle.EWidgetStyle_4x1; style < TWidgetStyle.EDesktopStyleEnd; style++)
            {
                bool selected = Gl.mSelectStyleItems.Exists(selectedItem => selectedItem.getWidgetStyle() == style);
                clbWidgetStyles.Items.Add(Gl.getWidgetStyleStr(style), selected);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (clbWidgetStyles.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请至少选择一种桌面样式");
                return;
            }
            // The list is cleared only after the empty check, so a rejected OK keeps the old
            // selection.
            Gl.mSelectStyleItems.Clear();
            foreach (int index in clbWidgetStyles.CheckedIndices)
            {
                Gl.mSelectStyleItems.Add(new Gl.WidgetStyleItem((TWidgetStyle)index));
            }
            Close();
            mMain.reInitStyleList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.clbWidgetStyles = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbWidgetStyles
            // 
            this.clbWidgetStyles.CheckOnClick = true;
            this.clbWidgetStyles.FormattingEnabled = true;
            this.clbWidgetStyles.Location = new System.Drawing.Point(12, 12);
            this.clbWidgetStyles.Name = "clbWidgetStyles";
            this.clbWidgetStyles.Size = new System.Drawing.Size(300, 84);
            this.clbWidgetStyles.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 106);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(232, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormWidgetStyle
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 141);
            this.Controls.Add(this.clbWidgetStyles);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWidgetStyle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支持的桌面样式";
            this.ResumeLayout(false);
        }
    }
}
