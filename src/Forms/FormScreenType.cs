/*
 * Shows each TScreenType from EScreen_240x320 up to, but not including, EScreenEnd as a checkbox,
 * pre-ticking those already in Gl.mSelectScreenTypsItems. OK needs at least one tick. It then
 * replaces that shared list with the ticked types and asks the main form to rebuild its resolution
 * list.
 */
using System;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Ticks the resolutions the skin supports.
    /// </summary>
    public class FormScreenType : Form
    {
        private FormMain mMain;

        private System.Windows.Forms.CheckedListBox clbScreenTypes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormScreenType(FormMain main)
        {
            mMain = main;
            InitializeComponent();
            // Item i is resolution i, so the ticked indices come back in TScreenType order.
            for (TScreenType type = TScreenType.EScreen_240x320; type < TScreenType.EScreenEnd; type++)
            {
                Gl.ScreenTypeItem item = new Gl.ScreenTypeItem(type);
                bool selected = Gl.mSelectScreenTypsItems.Exists(selectedItem => selectedItem.getScreenType() == type);
                clbScreenTypes.Items.Add(item.getText() + "    " + item.getExample(), selected);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (clbScreenTypes.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请至少选择一种分辨率");
                return;
            }
            // The list is cleared only after the empty check, so a rejected OK keeps the earlier
            // selection.
            Gl.mSelectScreenTypsItems.Clear();
            foreach (int index in clbScreenTypes.CheckedIndices)
            {
                // Casting the index back relies on EScreen_240x320 having the value 0; ticking
                // rows 0 and 2 then stores the first and third types.
                Gl.mSelectScreenTypsItems.Add(new Gl.ScreenTypeItem((TScreenType)index));
            }
            Close();
            mMain.reInitResolutionList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.clbScreenTypes = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbScreenTypes
            // 
            this.clbScreenTypes.CheckOnClick = true;
            this.clbScreenTypes.FormattingEnabled = true;
            this.clbScreenTypes.Location = new System.Drawing.Point(12, 12);
            this.clbScreenTypes.Name = "clbScreenTypes";
            this.clbScreenTypes.Size = new System.Drawing.Size(300, 196);
            this.clbScreenTypes.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 218);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(232, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormScreenType
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 253);
            this.Controls.Add(this.clbScreenTypes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScreenType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支持的分辨率";
            this.ResumeLayout(false);
        }
    }
}
