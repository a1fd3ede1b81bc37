/*
 * Chooses between a plain package and one bound to a MAC address, then closes and hands the MAC
 * string to the main form, which saves it and makes the skin. The MAC box is enabled only while
 * the bind option is checked. For a bound skin, a MAC that is blank after trimming shows a message
 * and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace AndroidSkinTool.Forms
{
    /// <summary>
    /// Chooses an ordinary skin, for any device, or one bound to a device's MAC address, then packs
    /// the skin.
    /// </summary>
    public class FormPackageType : Form
    {
        private FormMain mMain;

        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.RadioButton rbBindDevice;
        private System.Windows.Forms.Label labelMac;
        private System.Windows.Forms.TextBox tbMac;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormPackageType(FormMain main)
        {
            mMain = main;
            InitializeComponent();
        }

        private void rbBindDevice_CheckedChanged(object sender, EventArgs e)
        {
            // The plain option starts checked and the box starts disabled, so the two stay in step
            // from the first toggle on.
            tbMac.Enabled = rbBindDevice.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An ordinary skin passes "", so no MAC from an earlier bound package stays.
            string mac = "";
            if (rbBindDevice.Checked)
            {
                mac = tbMac.Text.Trim();
                if (mac.Length == 0)
                {
                    MessageBox.Show("请输入要绑定设备的MAC地址");
                    return;
                }
            }
            Close();
            mMain.saveMacAndMakeSkin(mac);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.rbNormal = new System.Windows.Forms.RadioButton();
            this.rbBindDevice = new System.Windows.Forms.RadioButton();
            this.labelMac = new System.Windows.Forms.Label();
            this.tbMac = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Checked = true;
            this.rbNormal.Location = new System.Drawing.Point(12, 12);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.TabIndex = 0;
            this.rbNormal.TabStop = true;
            this.rbNormal.Text = "普通皮肤";
            this.rbNormal.UseVisualStyleBackColor = true;
            // 
            // rbBindDevice
            // 
            this.rbBindDevice.AutoSize = true;
            this.rbBindDevice.Location = new System.Drawing.Point(12, 38);
            this.rbBindDevice.Name = "rbBindDevice";
            this.rbBindDevice.TabIndex = 1;
            this.rbBindDevice.Text = "绑定设备";
            this.rbBindDevice.UseVisualStyleBackColor = true;
            this.rbBindDevice.CheckedChanged += new System.EventHandler(this.rbBindDevice_CheckedChanged);
            // 
            // labelMac
            // 
            this.labelMac.AutoSize = true;
            this.labelMac.Location = new System.Drawing.Point(30, 67);
            this.labelMac.Name = "labelMac";
            this.labelMac.Text = "MAC地址";
            // 
            // tbMac
            // 
            this.tbMac.Enabled = false;
            this.tbMac.Location = new System.Drawing.Point(90, 64);
            this.tbMac.Name = "tbMac";
            this.tbMac.Size = new System.Drawing.Size(160, 21);
            this.tbMac.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(84, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(170, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPackageType
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(262, 135);
            this.Controls.Add(this.rbNormal);
            this.Controls.Add(this.rbBindDevice);
            this.Controls.Add(this.labelMac);
            this.Controls.Add(this.tbMac);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPackageType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "皮肤打包";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
