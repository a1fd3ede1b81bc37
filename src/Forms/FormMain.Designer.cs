#region Using_clause
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using AndroidSkinTool.Properties;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
#endregion

namespace AndroidSkinTool.Forms
{
	/// <summary>
	/// 皮肤设计主窗口
	/// </summary>
	public partial class FormMain : Form
	{
		/// <summary>
		/// Builds and wires every control of the window; layout stays suspended until all sizes and
		/// handlers are set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.gbView = new System.Windows.Forms.GroupBox();
			this.pbMain = new System.Windows.Forms.Panel();
			this.groupBoxResolution = new System.Windows.Forms.GroupBox();
			this.buttonAddResolution = new System.Windows.Forms.Button();
			this.listBoxResolution = new System.Windows.Forms.ListBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.退出不保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.modifySkinInfos = new System.Windows.Forms.ToolStripMenuItem();
			this.打开皮肤目录ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.generateThisResolution = new System.Windows.Forms.ToolStripMenuItem();
			this.generateAllResolution = new System.Windows.Forms.ToolStripMenuItem();
			this.accord4x2to5x2 = new System.Windows.Forms.ToolStripMenuItem();
			this.accord4x1to5x1 = new System.Windows.Forms.ToolStripMenuItem();
			this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.教程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gbUnitsShow = new System.Windows.Forms.GroupBox();
			this.btnDeleteTextUnit = new System.Windows.Forms.Button();
			this.btnAddTextUint = new System.Windows.Forms.Button();
			this.gbTextAttr = new System.Windows.Forms.GroupBox();
			this.cbUnderline = new System.Windows.Forms.CheckBox();
			this.cbItalic = new System.Windows.Forms.CheckBox();
			this.cbBold = new System.Windows.Forms.CheckBox();
			this.tbExample = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.lbFontColor = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.btnAddField = new System.Windows.Forms.Button();
			this.ncd_BlurSize = new System.Windows.Forms.NumericUpDown();
			this.ncd_size = new System.Windows.Forms.NumericUpDown();
			this.cbUseShadows = new System.Windows.Forms.CheckBox();
			this.tbTextKey = new System.Windows.Forms.TextBox();
			this.tbShadowColors = new System.Windows.Forms.TextBox();
			this.btnColor = new System.Windows.Forms.Button();
			this.btnShadowsColor = new System.Windows.Forms.Button();
			this.pnlShadowsColor = new System.Windows.Forms.Panel();
			this.ncd_offsety = new System.Windows.Forms.NumericUpDown();
			this.tbColor = new System.Windows.Forms.TextBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label9 = new System.Windows.Forms.Label();
			this.ncd_offsetx = new System.Windows.Forms.NumericUpDown();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.Label6 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.cb_Direction = new System.Windows.Forms.ComboBox();
			this.cb_Align = new System.Windows.Forms.ComboBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.lstTextUnits = new System.Windows.Forms.ListBox();
			this.btnSelectBg = new System.Windows.Forms.Button();
			this.gbSupportStyle = new System.Windows.Forms.GroupBox();
			this.btnAddDesktopStype = new System.Windows.Forms.Button();
			this.lstSupportStyle = new System.Windows.Forms.ListBox();
			this.cbLockAll = new System.Windows.Forms.CheckBox();
			this.btnSaveSkin = new System.Windows.Forms.Button();
			this.gb_Attributes = new System.Windows.Forms.GroupBox();
			this.gbScaleAll = new System.Windows.Forms.GroupBox();
			this.btnDecreasePercent = new System.Windows.Forms.Button();
			this.btnIncreasePercent = new System.Windows.Forms.Button();
			this.btnAllDecrease = new System.Windows.Forms.Button();
			this.btnAllIncrease = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.multiAlignBottom = new System.Windows.Forms.Button();
			this.multiAlignTop = new System.Windows.Forms.Button();
			this.multiAlignVAxis = new System.Windows.Forms.Button();
			this.multiAlignLeft = new System.Windows.Forms.Button();
			this.multiAlignHAxis = new System.Windows.Forms.Button();
			this.multiAlignRight = new System.Windows.Forms.Button();
			this.gbCoor = new System.Windows.Forms.GroupBox();
			this.widgetDimensDesc = new System.Windows.Forms.Label();
			this.lbCoorY = new System.Windows.Forms.Label();
			this.lbCoorX = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.ncd_x = new System.Windows.Forms.NumericUpDown();
			this.ncd_y = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.moveBottom = new System.Windows.Forms.Button();
			this.moveTop = new System.Windows.Forms.Button();
			this.moveDown = new System.Windows.Forms.Button();
			this.moveUp = new System.Windows.Forms.Button();
			this.cbFixXY = new System.Windows.Forms.CheckBox();
			this.ncd_height = new System.Windows.Forms.NumericUpDown();
			this.ncd_width = new System.Windows.Forms.NumericUpDown();
			this.cb_type = new System.Windows.Forms.ComboBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.btnOpenPicture = new System.Windows.Forms.Button();
			this.Label10 = new System.Windows.Forms.Label();
			this.Label11 = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnMakeSkinToMja = new System.Windows.Forms.Button();
			this.btnReview = new System.Windows.Forms.Button();
			this.gbBmpUnits = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.bmpNameLabel = new System.Windows.Forms.Label();
			this.cbPicCategory = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.pb_resource_preview = new System.Windows.Forms.PictureBox();
			this.lstBmpUnits = new System.Windows.Forms.ListBox();
			this.btnDeleteBmpUnit = new System.Windows.Forms.Button();
			this.btnAddBmpUnit = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbUseOrgNumberIcon = new System.Windows.Forms.CheckBox();
			this.cbUseOrgBackground = new System.Windows.Forms.CheckBox();
			this.cbUseOrgWeatherIcon = new System.Windows.Forms.CheckBox();
			this.btnEraseBg = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnResetBack = new System.Windows.Forms.Button();
			this.btnSelectBgColor = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.buttonFontFolder = new System.Windows.Forms.Button();
			this.cb_Font = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.gbView.SuspendLayout();
			this.groupBoxResolution.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.gbUnitsShow.SuspendLayout();
			this.gbTextAttr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ncd_BlurSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_size)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_offsety)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_offsetx)).BeginInit();
			this.gbSupportStyle.SuspendLayout();
			this.gb_Attributes.SuspendLayout();
			this.gbScaleAll.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.gbCoor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ncd_x)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_y)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ncd_height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_width)).BeginInit();
			this.gbBmpUnits.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_resource_preview)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbView
			// 
			this.gbView.Controls.Add(this.pbMain);
			this.gbView.Location = new System.Drawing.Point(12, 32);
			this.gbView.Name = "gbView";
			this.gbView.Size = new System.Drawing.Size(374, 631);
			this.gbView.TabIndex = 0;
			this.gbView.TabStop = false;
			this.gbView.Text = "预览区: (鼠标:点选,拖动;ctrl+鼠标:多选，多个拖动)";
			// 
			// pbMain
			// 
			this.pbMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbMain.Location = new System.Drawing.Point(7, 20);
			this.pbMain.Name = "pbMain";
			this.pbMain.Size = new System.Drawing.Size(360, 600);
			this.pbMain.TabIndex = 0;
			this.pbMain.Click += new System.EventHandler(this.pbMain_Click);
			this.pbMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pbMain_Paint);
			this.pbMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMain_OnMouseDown);
			this.pbMain.MouseLeave += new System.EventHandler(this.pbMain_OnMouseLeave);
			this.pbMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMain_OnMouseMove);
			this.pbMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMain_OnMouseUp);
			// 
			// groupBoxResolution
			// 
			this.groupBoxResolution.Controls.Add(this.buttonAddResolution);
			this.groupBoxResolution.Controls.Add(this.listBoxResolution);
			this.groupBoxResolution.Location = new System.Drawing.Point(392, 32);
			this.groupBoxResolution.Name = "groupBoxResolution";
			this.groupBoxResolution.Size = new System.Drawing.Size(200, 128);
			this.groupBoxResolution.TabIndex = 1;
			this.groupBoxResolution.TabStop = false;
			this.groupBoxResolution.Text = "支持的分辨率列表";
			// 
			// buttonAddResolution
			// 
			this.buttonAddResolution.Location = new System.Drawing.Point(135, 20);
			this.buttonAddResolution.Name = "buttonAddResolution";
			this.buttonAddResolution.Size = new System.Drawing.Size(54, 23);
			this.buttonAddResolution.TabIndex = 0;
			this.buttonAddResolution.Text = "修改";
			this.buttonAddResolution.UseVisualStyleBackColor = true;
			this.buttonAddResolution.Click += new System.EventHandler(this.buttonAddResolution_Click);
			// 
			// listBoxResolution
			// 
			this.listBoxResolution.FormattingEnabled = true;
			this.listBoxResolution.ItemHeight = 12;
			this.listBoxResolution.Location = new System.Drawing.Point(6, 20);
			this.listBoxResolution.Name = "listBoxResolution";
			this.listBoxResolution.Size = new System.Drawing.Size(123, 100);
			this.listBoxResolution.TabIndex = 0;
			this.listBoxResolution.SelectedIndexChanged += new System.EventHandler(this.listBoxResolution_SelectedIndexChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem4,
            this.帮助ToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1191, 25);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.退出ToolStripMenuItem,
            this.退出不保存ToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 21);
			this.toolStripMenuItem1.Text = "选项";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(144, 22);
			this.toolStripMenuItem3.Text = "新建皮肤";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.新建皮肤toolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(144, 22);
			this.toolStripMenuItem2.Text = "打开皮肤";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.Open皮肤toolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(141, 6);
			// 
			// 退出ToolStripMenuItem
			// 
			this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
			this.退出ToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.退出ToolStripMenuItem.Text = "保存并退出";
			this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
			// 
			// 退出不保存ToolStripMenuItem
			// 
			this.退出不保存ToolStripMenuItem.Name = "退出不保存ToolStripMenuItem";
			this.退出不保存ToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.退出不保存ToolStripMenuItem.Text = "退出(不保存)";
			this.退出不保存ToolStripMenuItem.Click += new System.EventHandler(this.退出不保存ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modifySkinInfos,
            this.打开皮肤目录ToolStripMenuItem1,
            this.toolStripSeparator3,
            this.generateThisResolution,
            this.generateAllResolution,
            this.accord4x2to5x2,
            this.accord4x1to5x1});
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(54, 21);
			this.toolStripMenuItem4.Text = "生成…";
			// 
			// modifySkinInfos
			// 
			this.modifySkinInfos.Name = "modifySkinInfos";
			this.modifySkinInfos.Size = new System.Drawing.Size(328, 22);
			this.modifySkinInfos.Text = "修改基本信息";
			this.modifySkinInfos.Click += new System.EventHandler(this.modifySkinInfos_Click);
			// 
			// 打开皮肤目录ToolStripMenuItem1
			// 
			this.打开皮肤目录ToolStripMenuItem1.Name = "打开皮肤目录ToolStripMenuItem1";
			this.打开皮肤目录ToolStripMenuItem1.Size = new System.Drawing.Size(328, 22);
			this.打开皮肤目录ToolStripMenuItem1.Text = "打开皮肤目录";
			this.打开皮肤目录ToolStripMenuItem1.Click += new System.EventHandler(this.打开皮肤目录ToolStripMenuItem1_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(325, 6);
			// 
			// generateThisResolution
			// 
			this.generateThisResolution.Name = "generateThisResolution";
			this.generateThisResolution.Size = new System.Drawing.Size(328, 22);
			this.generateThisResolution.Text = "根据当前样式，生成其他分辨率的当前样式";
			this.generateThisResolution.Click += new System.EventHandler(this.generateThisResolution_Click);
			// 
			// generateAllResolution
			// 
			this.generateAllResolution.Name = "generateAllResolution";
			this.generateAllResolution.Size = new System.Drawing.Size(328, 22);
			this.generateAllResolution.Text = "根据当前所有的样式，生成其他分辨的所有样式";
			this.generateAllResolution.Click += new System.EventHandler(this.generateAllResolution_Click);
			// 
			// accord4x2to5x2
			// 
			this.accord4x2to5x2.Name = "accord4x2to5x2";
			this.accord4x2to5x2.Size = new System.Drawing.Size(328, 22);
			this.accord4x2to5x2.Text = "根据4x2生成5x2";
			this.accord4x2to5x2.Click += new System.EventHandler(this.accord4x2to5x2_Click);
			// 
			// accord4x1to5x1
			// 
			this.accord4x1to5x1.Name = "accord4x1to5x1";
			this.accord4x1to5x1.Size = new System.Drawing.Size(328, 22);
			this.accord4x1to5x1.Text = "根据4x1生成5x1";
			this.accord4x1to5x1.Click += new System.EventHandler(this.accord4x1to5x1_Click);
			// 
			// 帮助ToolStripMenuItem
			// 
			this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.教程ToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripSeparator2,
            this.toolStripMenuItem6,
            this.关于ToolStripMenuItem});
			this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
			this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
			this.帮助ToolStripMenuItem.Text = "帮助";
			// 
			// 教程ToolStripMenuItem
			// 
			this.教程ToolStripMenuItem.Name = "教程ToolStripMenuItem";
			this.教程ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.教程ToolStripMenuItem.Text = "使用说明";
			this.教程ToolStripMenuItem.Click += new System.EventHandler(this.教程ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(172, 22);
			this.toolStripMenuItem5.Text = "ADB命令";
			this.toolStripMenuItem5.Click += new System.EventHandler(this.ADB命令toolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(172, 22);
			this.toolStripMenuItem6.Text = "登陆示例皮肤专区";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
			// 
			// 关于ToolStripMenuItem
			// 
			this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
			this.关于ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.关于ToolStripMenuItem.Text = "关于";
			this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
			// 
			// gbUnitsShow
			// 
			this.gbUnitsShow.Controls.Add(this.btnDeleteTextUnit);
			this.gbUnitsShow.Controls.Add(this.btnAddTextUint);
			this.gbUnitsShow.Controls.Add(this.gbTextAttr);
			this.gbUnitsShow.Controls.Add(this.lstTextUnits);
			this.gbUnitsShow.Location = new System.Drawing.Point(604, 32);
			this.gbUnitsShow.Name = "gbUnitsShow";
			this.gbUnitsShow.Size = new System.Drawing.Size(308, 546);
			this.gbUnitsShow.TabIndex = 3;
			this.gbUnitsShow.TabStop = false;
			this.gbUnitsShow.Text = "文本元素区";
			// 
			// btnDeleteTextUnit
			// 
			this.btnDeleteTextUnit.Location = new System.Drawing.Point(209, 49);
			this.btnDeleteTextUnit.Name = "btnDeleteTextUnit";
			this.btnDeleteTextUnit.Size = new System.Drawing.Size(87, 23);
			this.btnDeleteTextUnit.TabIndex = 3;
			this.btnDeleteTextUnit.Text = "删除";
			this.btnDeleteTextUnit.UseVisualStyleBackColor = true;
			this.btnDeleteTextUnit.Click += new System.EventHandler(this.btnDeleteTextUnit_Click);
			// 
			// btnAddTextUint
			// 
			this.btnAddTextUint.Location = new System.Drawing.Point(209, 20);
			this.btnAddTextUint.Name = "btnAddTextUint";
			this.btnAddTextUint.Size = new System.Drawing.Size(87, 23);
			this.btnAddTextUint.TabIndex = 3;
			this.btnAddTextUint.Text = "添加";
			this.btnAddTextUint.UseVisualStyleBackColor = true;
			this.btnAddTextUint.Click += new System.EventHandler(this.btnAddTextUint_Click);
			// 
			// gbTextAttr
			// 
			this.gbTextAttr.Controls.Add(this.cbUnderline);
			this.gbTextAttr.Controls.Add(this.cbItalic);
			this.gbTextAttr.Controls.Add(this.cbBold);
			this.gbTextAttr.Controls.Add(this.tbExample);
			this.gbTextAttr.Controls.Add(this.label3);
			this.gbTextAttr.Controls.Add(this.Label5);
			this.gbTextAttr.Controls.Add(this.lbFontColor);
			this.gbTextAttr.Controls.Add(this.Label4);
			this.gbTextAttr.Controls.Add(this.btnAddField);
			this.gbTextAttr.Controls.Add(this.ncd_BlurSize);
			this.gbTextAttr.Controls.Add(this.ncd_size);
			this.gbTextAttr.Controls.Add(this.cbUseShadows);
			this.gbTextAttr.Controls.Add(this.tbTextKey);
			this.gbTextAttr.Controls.Add(this.tbShadowColors);
			this.gbTextAttr.Controls.Add(this.btnColor);
			this.gbTextAttr.Controls.Add(this.btnShadowsColor);
			this.gbTextAttr.Controls.Add(this.pnlShadowsColor);
			this.gbTextAttr.Controls.Add(this.ncd_offsety);
			this.gbTextAttr.Controls.Add(this.tbColor);
			this.gbTextAttr.Controls.Add(this.Label7);
			this.gbTextAttr.Controls.Add(this.Label9);
			this.gbTextAttr.Controls.Add(this.ncd_offsetx);
			this.gbTextAttr.Controls.Add(this.pnlColor);
			this.gbTextAttr.Controls.Add(this.Label6);
			this.gbTextAttr.Controls.Add(this.label15);
			this.gbTextAttr.Controls.Add(this.label16);
			this.gbTextAttr.Controls.Add(this.cb_Direction);
			this.gbTextAttr.Controls.Add(this.cb_Align);
			this.gbTextAttr.Controls.Add(this.Label8);
			this.gbTextAttr.Location = new System.Drawing.Point(9, 183);
			this.gbTextAttr.Name = "gbTextAttr";
			this.gbTextAttr.Size = new System.Drawing.Size(293, 357);
			this.gbTextAttr.TabIndex = 1;
			this.gbTextAttr.TabStop = false;
			this.gbTextAttr.Text = "文本预览及属性";
			// 
			// cbUnderline
			// 
			this.cbUnderline.AutoSize = true;
			this.cbUnderline.Location = new System.Drawing.Point(228, 172);
			this.cbUnderline.Name = "cbUnderline";
			this.cbUnderline.Size = new System.Drawing.Size(KDrawOffsetY, 16);
			this.cbUnderline.TabIndex = 78;
			this.cbUnderline.Text = "下划线";
			this.cbUnderline.UseVisualStyleBackColor = true;
			this.cbUnderline.CheckedChanged += new System.EventHandler(this.cbUnderline_CheckedChanged);
			// 
			// cbItalic
			// 
			this.cbItalic.AutoSize = true;
			this.cbItalic.Location = new System.Drawing.Point(182, 172);
			this.cbItalic.Name = "cbItalic";
			this.cbItalic.Size = new System.Drawing.Size(48, 16);
			this.cbItalic.TabIndex = 77;
			this.cbItalic.Text = "斜体";
			this.cbItalic.UseVisualStyleBackColor = true;
			this.cbItalic.CheckedChanged += new System.EventHandler(this.cbItalic_CheckedChanged);
			// 
			// cbBold
			// 
			this.cbBold.AutoSize = true;
			this.cbBold.Location = new System.Drawing.Point(135, 172);
			this.cbBold.Name = "cbBold";
			this.cbBold.Size = new System.Drawing.Size(48, 16);
			this.cbBold.TabIndex = 76;
			this.cbBold.Text = "粗体";
			this.cbBold.UseVisualStyleBackColor = true;
			this.cbBold.CheckedChanged += new System.EventHandler(this.cbBold_CheckedChanged);
			// 
			// tbExample
			// 
			this.tbExample.Enabled = false;
			this.tbExample.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.tbExample.Location = new System.Drawing.Point(9, 20);
			this.tbExample.Name = "tbExample";
			this.tbExample.Size = new System.Drawing.Size(278, 112);
			this.tbExample.TabIndex = 75;
			this.tbExample.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 252);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 74;
			this.label3.Text = "阴影属性";
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(149, 273);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(53, 12);
			this.Label5.TabIndex = 71;
			this.Label5.Text = "模糊大小";
			// 
			// lbFontColor
			// 
			this.lbFontColor.AutoSize = true;
			this.lbFontColor.Location = new System.Drawing.Point(12, 227);
			this.lbFontColor.Name = "lbFontColor";
			this.lbFontColor.Size = new System.Drawing.Size(53, 12);
			this.lbFontColor.TabIndex = 64;
			this.lbFontColor.Text = "文字颜色";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(12, 330);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(53, 12);
			this.Label4.TabIndex = 24;
			this.Label4.Text = "阴影颜色";
			// 
			// btnAddField
			// 
			this.btnAddField.Location = new System.Drawing.Point(230, 141);
			this.btnAddField.Name = "btnAddField";
			this.btnAddField.Size = new System.Drawing.Size(KKeyValueDelete, 23);
			this.btnAddField.TabIndex = 69;
			this.btnAddField.Text = "追加";
			this.btnAddField.UseVisualStyleBackColor = true;
			this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
			// 
			// ncd_BlurSize
			// 
			this.ncd_BlurSize.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_BlurSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_BlurSize.Location = new System.Drawing.Point(217, 269);
			this.ncd_BlurSize.Name = "ncd_BlurSize";
			this.ncd_BlurSize.Size = new System.Drawing.Size(59, 21);
			this.ncd_BlurSize.TabIndex = 72;
			this.ncd_BlurSize.ValueChanged += new System.EventHandler(this.ncd_BlurSize_ValueChanged);
			// 
			// ncd_size
			// 
			this.ncd_size.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_size.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_size.Location = new System.Drawing.Point(73, 169);
			this.ncd_size.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.ncd_size.Name = "ncd_size";
			this.ncd_size.Size = new System.Drawing.Size(59, 21);
			this.ncd_size.TabIndex = 52;
			this.ncd_size.ValueChanged += new System.EventHandler(this.ncd_size_ValueChanged);
			// 
			// cbUseShadows
			// 
			this.cbUseShadows.AutoSize = true;
			this.cbUseShadows.BackColor = System.Drawing.SystemColors.Control;
			this.cbUseShadows.Location = new System.Drawing.Point(73, 271);
			this.cbUseShadows.Name = "cbUseShadows";
			this.cbUseShadows.Size = new System.Drawing.Size(72, 16);
			this.cbUseShadows.TabIndex = 26;
			this.cbUseShadows.Text = "使用阴影";
			this.cbUseShadows.UseVisualStyleBackColor = false;
			this.cbUseShadows.CheckedChanged += new System.EventHandler(this.cbUseShadows_CheckedChanged);
			// 
			// tbTextKey
			// 
			this.tbTextKey.BackColor = System.Drawing.SystemColors.Window;
			this.tbTextKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbTextKey.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.tbTextKey.Location = new System.Drawing.Point(72, 142);
			this.tbTextKey.MaxLength = 100;
			this.tbTextKey.Name = "tbTextKey";
			this.tbTextKey.Size = new System.Drawing.Size(152, 21);
			this.tbTextKey.TabIndex = 35;
			this.tbTextKey.TextChanged += new System.EventHandler(this.tbTextKey_TextChanged);
			this.tbTextKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tbTextKey_PreviewKeyDown);
			// 
			// tbShadowColors
			// 
			this.tbShadowColors.BackColor = System.Drawing.SystemColors.Window;
			this.tbShadowColors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbShadowColors.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.tbShadowColors.Location = new System.Drawing.Point(73, 327);
			this.tbShadowColors.MaxLength = 6;
			this.tbShadowColors.Name = "tbShadowColors";
			this.tbShadowColors.Size = new System.Drawing.Size(59, 21);
			this.tbShadowColors.TabIndex = 37;
			this.tbShadowColors.TextChanged += new System.EventHandler(this.tbShadowColors_TextChanged);
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(224, 221);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(53, 25);
			this.btnColor.TabIndex = 38;
			this.btnColor.Text = "选色板";
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnShadowsColor
			// 
			this.btnShadowsColor.Location = new System.Drawing.Point(224, 325);
			this.btnShadowsColor.Name = "btnShadowsColor";
			this.btnShadowsColor.Size = new System.Drawing.Size(53, 25);
			this.btnShadowsColor.TabIndex = 39;
			this.btnShadowsColor.Text = "选色板";
			this.btnShadowsColor.UseVisualStyleBackColor = true;
			this.btnShadowsColor.Click += new System.EventHandler(this.btnShadowsColor_Click);
			// 
			// pnlShadowsColor
			// 
			this.pnlShadowsColor.Location = new System.Drawing.Point(151, 327);
			this.pnlShadowsColor.Name = "pnlShadowsColor";
			this.pnlShadowsColor.Size = new System.Drawing.Size(58, 21);
			this.pnlShadowsColor.TabIndex = 64;
			// 
			// ncd_offsety
			// 
			this.ncd_offsety.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_offsety.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_offsety.Location = new System.Drawing.Point(217, 297);
			this.ncd_offsety.Name = "ncd_offsety";
			this.ncd_offsety.Size = new System.Drawing.Size(59, 21);
			this.ncd_offsety.TabIndex = 55;
			this.ncd_offsety.ValueChanged += new System.EventHandler(this.ncd_offsety_ValueChanged);
			// 
			// tbColor
			// 
			this.tbColor.BackColor = System.Drawing.SystemColors.Window;
			this.tbColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbColor.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.tbColor.Location = new System.Drawing.Point(74, 223);
			this.tbColor.MaxLength = 6;
			this.tbColor.Name = "tbColor";
			this.tbColor.Size = new System.Drawing.Size(59, 21);
			this.tbColor.TabIndex = 33;
			this.tbColor.TextChanged += new System.EventHandler(this.tbColor_TextChanged);
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(12, 299);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(35, 12);
			this.Label7.TabIndex = 27;
			this.Label7.Text = "X偏移";
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Location = new System.Drawing.Point(12, 147);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(53, 12);
			this.Label9.TabIndex = 34;
			this.Label9.Text = "文本内容";
			// 
			// ncd_offsetx
			// 
			this.ncd_offsetx.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_offsetx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_offsetx.Location = new System.Drawing.Point(73, 297);
			this.ncd_offsetx.Name = "ncd_offsetx";
			this.ncd_offsetx.Size = new System.Drawing.Size(59, 21);
			this.ncd_offsetx.TabIndex = 54;
			this.ncd_offsetx.ValueChanged += new System.EventHandler(this.ncd_offsetx_ValueChanged);
			// 
			// pnlColor
			// 
			this.pnlColor.Location = new System.Drawing.Point(151, 223);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(58, 21);
			this.pnlColor.TabIndex = 63;
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(151, 299);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(35, 12);
			this.Label6.TabIndex = 29;
			this.Label6.Text = "Y偏移";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(157, 200);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(53, 12);
			this.label15.TabIndex = 59;
			this.label15.Text = "文字方向";
			this.label15.Visible = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(12, 199);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(53, 12);
			this.label16.TabIndex = 59;
			this.label16.Text = "对齐方式";
			// 
			// cb_Direction
			// 
			this.cb_Direction.BackColor = System.Drawing.SystemColors.Window;
			this.cb_Direction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cb_Direction.FormattingEnabled = true;
			this.cb_Direction.Location = new System.Drawing.Point(216, 197);
			this.cb_Direction.Name = "cb_Direction";
			this.cb_Direction.Size = new System.Drawing.Size(71, 20);
			this.cb_Direction.TabIndex = KDrawOffsetY;
			this.cb_Direction.Visible = false;
			this.cb_Direction.SelectedIndexChanged += new System.EventHandler(this.cb_Direction_SelectedIndexChanged);
			// 
			// cb_Align
			// 
			this.cb_Align.BackColor = System.Drawing.SystemColors.Window;
			this.cb_Align.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cb_Align.FormattingEnabled = true;
			this.cb_Align.Location = new System.Drawing.Point(74, 196);
			this.cb_Align.Name = "cb_Align";
			this.cb_Align.Size = new System.Drawing.Size(71, 20);
			this.cb_Align.TabIndex = KDrawOffsetY;
			this.cb_Align.SelectedIndexChanged += new System.EventHandler(this.cb_Align_SelectedIndexChanged);
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.Location = new System.Drawing.Point(12, 171);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(53, 12);
			this.Label8.TabIndex = 31;
			this.Label8.Text = "文字大小";
			// 
			// lstTextUnits
			// 
			this.lstTextUnits.FormattingEnabled = true;
			this.lstTextUnits.ItemHeight = 12;
			this.lstTextUnits.Location = new System.Drawing.Point(7, 20);
			this.lstTextUnits.Name = "lstTextUnits";
			this.lstTextUnits.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTextUnits.Size = new System.Drawing.Size(193, 148);
			this.lstTextUnits.TabIndex = 0;
			this.lstTextUnits.SelectedIndexChanged += new System.EventHandler(this.lstTextUnits_SelectedIndexChanged);
			this.lstTextUnits.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstTextUnits_KeyUp);
			// 
			// btnSelectBg
			// 
			this.btnSelectBg.Location = new System.Drawing.Point(5, 22);
			this.btnSelectBg.Name = "btnSelectBg";
			this.btnSelectBg.Size = new System.Drawing.Size(90, 31);
			this.btnSelectBg.TabIndex = 6;
			this.btnSelectBg.Text = "选择调试图片";
			this.btnSelectBg.UseVisualStyleBackColor = true;
			this.btnSelectBg.Click += new System.EventHandler(this.btnSelectBg_Click);
			// 
			// gbSupportStyle
			// 
			this.gbSupportStyle.Controls.Add(this.btnAddDesktopStype);
			this.gbSupportStyle.Controls.Add(this.lstSupportStyle);
			this.gbSupportStyle.Location = new System.Drawing.Point(392, 166);
			this.gbSupportStyle.Name = "gbSupportStyle";
			this.gbSupportStyle.Size = new System.Drawing.Size(200, 80);
			this.gbSupportStyle.TabIndex = 7;
			this.gbSupportStyle.TabStop = false;
			this.gbSupportStyle.Text = "支持的桌面样式列表";
			// 
			// btnAddDesktopStype
			// 
			this.btnAddDesktopStype.Location = new System.Drawing.Point(135, 20);
			this.btnAddDesktopStype.Name = "btnAddDesktopStype";
			this.btnAddDesktopStype.Size = new System.Drawing.Size(54, 23);
			this.btnAddDesktopStype.TabIndex = 1;
			this.btnAddDesktopStype.Text = "修改";
			this.btnAddDesktopStype.UseVisualStyleBackColor = true;
			this.btnAddDesktopStype.Click += new System.EventHandler(this.btnAddDesktopStype_Click);
			// 
			// lstSupportStyle
			// 
			this.lstSupportStyle.FormattingEnabled = true;
			this.lstSupportStyle.ItemHeight = 12;
			this.lstSupportStyle.Location = new System.Drawing.Point(6, 19);
			this.lstSupportStyle.Name = "lstSupportStyle";
			this.lstSupportStyle.Size = new System.Drawing.Size(123, 52);
			this.lstSupportStyle.TabIndex = 0;
			this.lstSupportStyle.SelectedIndexChanged += new System.EventHandler(this.lstSupportStyle_SelectedIndexChanged);
			// 
			// cbLockAll
			// 
			this.cbLockAll.AutoSize = true;
			this.cbLockAll.Location = new System.Drawing.Point(12, 69);
			this.cbLockAll.Name = "cbLockAll";
			this.cbLockAll.Size = new System.Drawing.Size(72, 16);
			this.cbLockAll.TabIndex = 9;
			this.cbLockAll.Text = "整体移动";
			this.cbLockAll.UseVisualStyleBackColor = true;
			// 
			// btnSaveSkin
			// 
			this.btnSaveSkin.ForeColor = System.Drawing.Color.Green;
			this.btnSaveSkin.Location = new System.Drawing.Point(887, 626);
			this.btnSaveSkin.Name = "btnSaveSkin";
			this.btnSaveSkin.Size = new System.Drawing.Size(147, 30);
			this.btnSaveSkin.TabIndex = 12;
			this.btnSaveSkin.Text = "保存皮肤(建议随时保存)";
			this.btnSaveSkin.UseVisualStyleBackColor = true;
			this.btnSaveSkin.Click += new System.EventHandler(this.btnSaveSkin_Click);
			// 
			// gb_Attributes
			// 
			this.gb_Attributes.BackColor = System.Drawing.SystemColors.Control;
			this.gb_Attributes.Controls.Add(this.gbScaleAll);
			this.gb_Attributes.Controls.Add(this.groupBox5);
			this.gb_Attributes.Controls.Add(this.cbLockAll);
			this.gb_Attributes.Controls.Add(this.gbCoor);
			this.gb_Attributes.Controls.Add(this.Label1);
			this.gb_Attributes.Controls.Add(this.Label2);
			this.gb_Attributes.Controls.Add(this.ncd_x);
			this.gb_Attributes.Controls.Add(this.ncd_y);
			this.gb_Attributes.Location = new System.Drawing.Point(392, 253);
			this.gb_Attributes.Name = "gb_Attributes";
			this.gb_Attributes.Size = new System.Drawing.Size(200, 301);
			this.gb_Attributes.TabIndex = 37;
			this.gb_Attributes.TabStop = false;
			this.gb_Attributes.Text = "文本图片公共属性";
			// 
			// gbScaleAll
			// 
			this.gbScaleAll.Controls.Add(this.btnDecreasePercent);
			this.gbScaleAll.Controls.Add(this.btnIncreasePercent);
			this.gbScaleAll.Controls.Add(this.btnAllDecrease);
			this.gbScaleAll.Controls.Add(this.btnAllIncrease);
			this.gbScaleAll.Location = new System.Drawing.Point(8, 161);
			this.gbScaleAll.Name = "gbScaleAll";
			this.gbScaleAll.Size = new System.Drawing.Size(185, 53);
			this.gbScaleAll.TabIndex = 54;
			this.gbScaleAll.TabStop = false;
			this.gbScaleAll.Text = "整体缩放";
			// 
			// btnDecreasePercent
			// 
			this.btnDecreasePercent.Location = new System.Drawing.Point(95, 19);
			this.btnDecreasePercent.Name = "btnDecreasePercent";
			this.btnDecreasePercent.Size = new System.Drawing.Size(40, 23);
			this.btnDecreasePercent.TabIndex = 2;
			this.btnDecreasePercent.Text = "-1%";
			this.btnDecreasePercent.UseVisualStyleBackColor = true;
			this.btnDecreasePercent.Click += new System.EventHandler(this.btnDecreasePercent_Click);
			// 
			// btnIncreasePercent
			// 
			this.btnIncreasePercent.Location = new System.Drawing.Point(51, 19);
			this.btnIncreasePercent.Name = "btnIncreasePercent";
			this.btnIncreasePercent.Size = new System.Drawing.Size(40, 23);
			this.btnIncreasePercent.TabIndex = 1;
			this.btnIncreasePercent.Text = "+1%";
			this.btnIncreasePercent.UseVisualStyleBackColor = true;
			this.btnIncreasePercent.Click += new System.EventHandler(this.btnIncreasePercent_Click);
			// 
			// btnAllDecrease
			// 
			this.btnAllDecrease.Location = new System.Drawing.Point(139, 19);
			this.btnAllDecrease.Name = "btnAllDecrease";
			this.btnAllDecrease.Size = new System.Drawing.Size(40, 23);
			this.btnAllDecrease.TabIndex = 0;
			this.btnAllDecrease.Text = "-10%";
			this.btnAllDecrease.UseVisualStyleBackColor = true;
			this.btnAllDecrease.Click += new System.EventHandler(this.btnAllDecrease_Click);
			// 
			// btnAllIncrease
			// 
			this.btnAllIncrease.Location = new System.Drawing.Point(7, 19);
			this.btnAllIncrease.Name = "btnAllIncrease";
			this.btnAllIncrease.Size = new System.Drawing.Size(40, 23);
			this.btnAllIncrease.TabIndex = 0;
			this.btnAllIncrease.Text = "+10%";
			this.btnAllIncrease.UseVisualStyleBackColor = true;
			this.btnAllIncrease.Click += new System.EventHandler(this.btnAllIncrease_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.multiAlignBottom);
			this.groupBox5.Controls.Add(this.multiAlignTop);
			this.groupBox5.Controls.Add(this.multiAlignVAxis);
			this.groupBox5.Controls.Add(this.multiAlignLeft);
			this.groupBox5.Controls.Add(this.multiAlignHAxis);
			this.groupBox5.Controls.Add(this.multiAlignRight);
			this.groupBox5.Location = new System.Drawing.Point(7, 100);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(186, 49);
			this.groupBox5.TabIndex = 79;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "多选情况下对齐方式";
			// 
			// multiAlignBottom
			// 
			this.multiAlignBottom.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignBottom;
			this.multiAlignBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignBottom.Location = new System.Drawing.Point(65, 17);
			this.multiAlignBottom.Name = "multiAlignBottom";
			this.multiAlignBottom.Size = new System.Drawing.Size(25, 25);
			this.multiAlignBottom.TabIndex = 61;
			this.multiAlignBottom.UseVisualStyleBackColor = true;
			this.multiAlignBottom.Click += new System.EventHandler(this.multiAlignBottom_Click);
			// 
			// multiAlignTop
			// 
			this.multiAlignTop.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignUp;
			this.multiAlignTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignTop.Location = new System.Drawing.Point(5, 17);
			this.multiAlignTop.Name = "multiAlignTop";
			this.multiAlignTop.Size = new System.Drawing.Size(25, 25);
			this.multiAlignTop.TabIndex = 58;
			this.multiAlignTop.UseVisualStyleBackColor = true;
			this.multiAlignTop.Click += new System.EventHandler(this.multiAlignTop_Click);
			// 
			// multiAlignVAxis
			// 
			this.multiAlignVAxis.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignVAxis;
			this.multiAlignVAxis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignVAxis.Location = new System.Drawing.Point(126, 17);
			this.multiAlignVAxis.Name = "multiAlignVAxis";
			this.multiAlignVAxis.Size = new System.Drawing.Size(25, 25);
			this.multiAlignVAxis.TabIndex = 59;
			this.multiAlignVAxis.UseVisualStyleBackColor = true;
			this.multiAlignVAxis.Click += new System.EventHandler(this.multiAlignVAxis_Click);
			// 
			// multiAlignLeft
			// 
			this.multiAlignLeft.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignLeft;
			this.multiAlignLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignLeft.Location = new System.Drawing.Point(96, 17);
			this.multiAlignLeft.Name = "multiAlignLeft";
			this.multiAlignLeft.Size = new System.Drawing.Size(25, 25);
			this.multiAlignLeft.TabIndex = 56;
			this.multiAlignLeft.UseVisualStyleBackColor = true;
			this.multiAlignLeft.Click += new System.EventHandler(this.multiAlignLeft_Click);
			// 
			// multiAlignHAxis
			// 
			this.multiAlignHAxis.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignHAxis;
			this.multiAlignHAxis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignHAxis.Location = new System.Drawing.Point(35, 17);
			this.multiAlignHAxis.Name = "multiAlignHAxis";
			this.multiAlignHAxis.Size = new System.Drawing.Size(25, 25);
			this.multiAlignHAxis.TabIndex = KDrawOffsetY;
			this.multiAlignHAxis.UseVisualStyleBackColor = true;
			this.multiAlignHAxis.Click += new System.EventHandler(this.multiAlignHAxis_Click);
			// 
			// multiAlignRight
			// 
			this.multiAlignRight.BackgroundImage = global::AndroidSkinTool.Properties.Resources.AlignRight;
			this.multiAlignRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.multiAlignRight.Location = new System.Drawing.Point(156, 17);
			this.multiAlignRight.Name = "multiAlignRight";
			this.multiAlignRight.Size = new System.Drawing.Size(25, 25);
			this.multiAlignRight.TabIndex = 57;
			this.multiAlignRight.UseVisualStyleBackColor = true;
			this.multiAlignRight.Click += new System.EventHandler(this.multiAlignRight_Click);
			// 
			// gbCoor
			// 
			this.gbCoor.Controls.Add(this.widgetDimensDesc);
			this.gbCoor.Controls.Add(this.lbCoorY);
			this.gbCoor.Controls.Add(this.lbCoorX);
			this.gbCoor.Location = new System.Drawing.Point(7, 230);
			this.gbCoor.Name = "gbCoor";
			this.gbCoor.Size = new System.Drawing.Size(186, 61);
			this.gbCoor.TabIndex = 54;
			this.gbCoor.TabStop = false;
			this.gbCoor.Text = "预览区有效坐标(大致精准)";
			// 
			// widgetDimensDesc
			// 
			this.widgetDimensDesc.AutoSize = true;
			this.widgetDimensDesc.Location = new System.Drawing.Point(24, 22);
			this.widgetDimensDesc.Name = "widgetDimensDesc";
			this.widgetDimensDesc.Size = new System.Drawing.Size(131, 12);
			this.widgetDimensDesc.TabIndex = 2;
			this.widgetDimensDesc.Text = "插件尺寸大小：720x388";
			// 
			// lbCoorY
			// 
			this.lbCoorY.AutoSize = true;
			this.lbCoorY.Location = new System.Drawing.Point(103, 42);
			this.lbCoorY.Name = "lbCoorY";
			this.lbCoorY.Size = new System.Drawing.Size(35, 12);
			this.lbCoorY.TabIndex = 1;
			this.lbCoorY.Text = "Y = ?";
			// 
			// lbCoorX
			// 
			this.lbCoorX.AutoSize = true;
			this.lbCoorX.Location = new System.Drawing.Point(38, 42);
			this.lbCoorX.Name = "lbCoorX";
			this.lbCoorX.Size = new System.Drawing.Size(35, 12);
			this.lbCoorX.TabIndex = 0;
			this.lbCoorX.Text = "X = ?";
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(8, 39);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(35, 12);
			this.Label1.TabIndex = 19;
			this.Label1.Text = "X坐标";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(101, 39);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(35, 12);
			this.Label2.TabIndex = 21;
			this.Label2.Text = "Y坐标";
			// 
			// ncd_x
			// 
			this.ncd_x.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_x.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_x.Location = new System.Drawing.Point(48, 34);
			this.ncd_x.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
			this.ncd_x.Minimum = new decimal(new int[] {
            10240,
            0,
            0,
            -2147483648});
			this.ncd_x.Name = "ncd_x";
			this.ncd_x.Size = new System.Drawing.Size(47, 21);
			this.ncd_x.TabIndex = 52;
			this.ncd_x.ValueChanged += new System.EventHandler(this.ncd_x_ValueChanged);
			// 
			// ncd_y
			// 
			this.ncd_y.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_y.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_y.Location = new System.Drawing.Point(141, 34);
			this.ncd_y.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.ncd_y.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            -2147483648});
			this.ncd_y.Name = "ncd_y";
			this.ncd_y.Size = new System.Drawing.Size(47, 21);
			this.ncd_y.TabIndex = 53;
			this.ncd_y.ValueChanged += new System.EventHandler(this.ncd_y_ValueChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.moveBottom);
			this.groupBox3.Controls.Add(this.moveTop);
			this.groupBox3.Controls.Add(this.moveDown);
			this.groupBox3.Controls.Add(this.moveUp);
			this.groupBox3.Location = new System.Drawing.Point(813, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(70, 14);
			this.groupBox3.TabIndex = 55;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "调整图层的位置";
			this.groupBox3.Visible = false;
			// 
			// moveBottom
			// 
			this.moveBottom.Location = new System.Drawing.Point(239, 20);
			this.moveBottom.Name = "moveBottom";
			this.moveBottom.Size = new System.Drawing.Size(65, 23);
			this.moveBottom.TabIndex = 3;
			this.moveBottom.Text = "置于底层";
			this.moveBottom.UseVisualStyleBackColor = true;
			// 
			// moveTop
			// 
			this.moveTop.Location = new System.Drawing.Point(161, 20);
			this.moveTop.Name = "moveTop";
			this.moveTop.Size = new System.Drawing.Size(65, 23);
			this.moveTop.TabIndex = 2;
			this.moveTop.Text = "置于顶层";
			this.moveTop.UseVisualStyleBackColor = true;
			// 
			// moveDown
			// 
			this.moveDown.Location = new System.Drawing.Point(83, 20);
			this.moveDown.Name = "moveDown";
			this.moveDown.Size = new System.Drawing.Size(65, 23);
			this.moveDown.TabIndex = 1;
			this.moveDown.Text = "向下一层";
			this.moveDown.UseVisualStyleBackColor = true;
			// 
			// moveUp
			// 
			this.moveUp.Location = new System.Drawing.Point(6, 20);
			this.moveUp.Name = "moveUp";
			this.moveUp.Size = new System.Drawing.Size(65, 23);
			this.moveUp.TabIndex = 0;
			this.moveUp.Text = "向上一层";
			this.moveUp.UseVisualStyleBackColor = true;
			this.moveUp.Click += new System.EventHandler(this.moveUp_Click);
			// 
			// cbFixXY
			// 
			this.cbFixXY.AutoSize = true;
			this.cbFixXY.Location = new System.Drawing.Point(16, 162);
			this.cbFixXY.Name = "cbFixXY";
			this.cbFixXY.Size = new System.Drawing.Size(72, 16);
			this.cbFixXY.TabIndex = 70;
			this.cbFixXY.Text = "约束比例";
			this.cbFixXY.UseVisualStyleBackColor = true;
			this.cbFixXY.CheckedChanged += new System.EventHandler(this.cbFixXY_CheckedChanged);
			// 
			// ncd_height
			// 
			this.ncd_height.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_height.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_height.Location = new System.Drawing.Point(184, 182);
			this.ncd_height.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
			this.ncd_height.Name = "ncd_height";
			this.ncd_height.Size = new System.Drawing.Size(58, 21);
			this.ncd_height.TabIndex = 57;
			this.ncd_height.ValueChanged += new System.EventHandler(this.ncd_height_ValueChanged);
			// 
			// ncd_width
			// 
			this.ncd_width.BackColor = System.Drawing.SystemColors.Window;
			this.ncd_width.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ncd_width.Location = new System.Drawing.Point(66, 182);
			this.ncd_width.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
			this.ncd_width.Name = "ncd_width";
			this.ncd_width.Size = new System.Drawing.Size(58, 21);
			this.ncd_width.TabIndex = 56;
			this.ncd_width.ValueChanged += new System.EventHandler(this.ncd_width_ValueChanged);
			// 
			// cb_type
			// 
			this.cb_type.BackColor = System.Drawing.SystemColors.Window;
			this.cb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_type.FormattingEnabled = true;
			this.cb_type.Location = new System.Drawing.Point(98, 228);
			this.cb_type.Name = "cb_type";
			this.cb_type.Size = new System.Drawing.Size(144, 20);
			this.cb_type.TabIndex = 50;
			this.cb_type.SelectedIndexChanged += new System.EventHandler(this.cb_type_SelectedIndexChanged);
			// 
			// Label14
			// 
			this.Label14.AutoSize = true;
			this.Label14.Location = new System.Drawing.Point(15, 208);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(53, 12);
			this.Label14.TabIndex = 49;
			this.Label14.Text = "图片类型";
			// 
			// btnOpenPicture
			// 
			this.btnOpenPicture.Location = new System.Drawing.Point(173, 145);
			this.btnOpenPicture.Name = "btnOpenPicture";
			this.btnOpenPicture.Size = new System.Drawing.Size(87, 23);
			this.btnOpenPicture.TabIndex = 47;
			this.btnOpenPicture.Text = "自定义图片…";
			this.btnOpenPicture.UseVisualStyleBackColor = true;
			this.btnOpenPicture.Click += new System.EventHandler(this.btnOpenPicture_Click);
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.Location = new System.Drawing.Point(130, 186);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(53, 12);
			this.Label10.TabIndex = 43;
			this.Label10.Text = "高(像素)";
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.Location = new System.Drawing.Point(14, 185);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(53, 12);
			this.Label11.TabIndex = 41;
			this.Label11.Text = "宽(像素)";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(748, 626);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(135, 30);
			this.btnRefresh.TabIndex = 12;
			this.btnRefresh.Text = "显示边框";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnMakeSkinToMja
			// 
			this.btnMakeSkinToMja.ForeColor = System.Drawing.Color.Teal;
			this.btnMakeSkinToMja.Location = new System.Drawing.Point(1039, 626);
			this.btnMakeSkinToMja.Name = "btnMakeSkinToMja";
			this.btnMakeSkinToMja.Size = new System.Drawing.Size(140, 30);
			this.btnMakeSkinToMja.TabIndex = 12;
			this.btnMakeSkinToMja.Text = "皮肤打包(生成mja格式)";
			this.btnMakeSkinToMja.UseVisualStyleBackColor = true;
			this.btnMakeSkinToMja.Click += new System.EventHandler(this.btnMakeSkinToMja_Click);
			// 
			// btnReview
			// 
			this.btnReview.Location = new System.Drawing.Point(602, 626);
			this.btnReview.Name = "btnReview";
			this.btnReview.Size = new System.Drawing.Size(143, 30);
			this.btnReview.TabIndex = 38;
			this.btnReview.Text = "去除边框";
			this.btnReview.UseVisualStyleBackColor = true;
			this.btnReview.Click += new System.EventHandler(this.btnReview_Click);
			// 
			// gbBmpUnits
			// 
			this.gbBmpUnits.Controls.Add(this.groupBox1);
			this.gbBmpUnits.Controls.Add(this.lstBmpUnits);
			this.gbBmpUnits.Controls.Add(this.btnDeleteBmpUnit);
			this.gbBmpUnits.Controls.Add(this.btnAddBmpUnit);
			this.gbBmpUnits.Controls.Add(this.btnOpenPicture);
			this.gbBmpUnits.Location = new System.Drawing.Point(918, 32);
			this.gbBmpUnits.Name = "gbBmpUnits";
			this.gbBmpUnits.Size = new System.Drawing.Size(269, 514);
			this.gbBmpUnits.TabIndex = 39;
			this.gbBmpUnits.TabStop = false;
			this.gbBmpUnits.Text = "图片元素区";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.bmpNameLabel);
			this.groupBox1.Controls.Add(this.cbPicCategory);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.cb_type);
			this.groupBox1.Controls.Add(this.cbFixXY);
			this.groupBox1.Controls.Add(this.ncd_height);
			this.groupBox1.Controls.Add(this.Label14);
			this.groupBox1.Controls.Add(this.ncd_width);
			this.groupBox1.Controls.Add(this.Label11);
			this.groupBox1.Controls.Add(this.Label10);
			this.groupBox1.Controls.Add(this.pb_resource_preview);
			this.groupBox1.Location = new System.Drawing.Point(8, 183);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(255, 321);
			this.groupBox1.TabIndex = 77;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "图片预览及属性";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(15, 141);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(41, 12);
			this.label13.TabIndex = 83;
			this.label13.Text = "文件名";
			// 
			// bmpNameLabel
			// 
			this.bmpNameLabel.AutoSize = true;
			this.bmpNameLabel.Location = new System.Drawing.Point(68, 142);
			this.bmpNameLabel.Name = "bmpNameLabel";
			this.bmpNameLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.bmpNameLabel.Size = new System.Drawing.Size(0, 12);
			this.bmpNameLabel.TabIndex = 82;
			this.bmpNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbPicCategory
			// 
			this.cbPicCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPicCategory.FormattingEnabled = true;
			this.cbPicCategory.Location = new System.Drawing.Point(13, 228);
			this.cbPicCategory.Name = "cbPicCategory";
			this.cbPicCategory.Size = new System.Drawing.Size(79, 20);
			this.cbPicCategory.TabIndex = 81;
			this.cbPicCategory.SelectedIndexChanged += new System.EventHandler(this.cbPicCategory_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(13, 260);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(231, 45);
			this.button1.TabIndex = 79;
			this.button1.Text = "打开皮肤素材目录";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pb_resource_preview
			// 
			this.pb_resource_preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_resource_preview.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pb_resource_preview.ErrorImage")));
			this.pb_resource_preview.Location = new System.Drawing.Point(10, 20);
			this.pb_resource_preview.Name = "pb_resource_preview";
			this.pb_resource_preview.Size = new System.Drawing.Size(235, 112);
			this.pb_resource_preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_resource_preview.TabIndex = 51;
			this.pb_resource_preview.TabStop = false;
			// 
			// lstBmpUnits
			// 
			this.lstBmpUnits.FormattingEnabled = true;
			this.lstBmpUnits.ItemHeight = 12;
			this.lstBmpUnits.Location = new System.Drawing.Point(7, 20);
			this.lstBmpUnits.Name = "lstBmpUnits";
			this.lstBmpUnits.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstBmpUnits.Size = new System.Drawing.Size(155, 148);
			this.lstBmpUnits.TabIndex = 0;
			this.lstBmpUnits.SelectedIndexChanged += new System.EventHandler(this.lstBmpUnits_SelectedIndexChanged);
			this.lstBmpUnits.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstBmpUnits_KeyUp);
			// 
			// btnDeleteBmpUnit
			// 
			this.btnDeleteBmpUnit.Location = new System.Drawing.Point(173, 49);
			this.btnDeleteBmpUnit.Name = "btnDeleteBmpUnit";
			this.btnDeleteBmpUnit.Size = new System.Drawing.Size(87, 23);
			this.btnDeleteBmpUnit.TabIndex = 3;
			this.btnDeleteBmpUnit.Text = "删除";
			this.btnDeleteBmpUnit.UseVisualStyleBackColor = true;
			this.btnDeleteBmpUnit.Click += new System.EventHandler(this.btnDeleteBmpUnit_Click);
			// 
			// btnAddBmpUnit
			// 
			this.btnAddBmpUnit.Location = new System.Drawing.Point(173, 20);
			this.btnAddBmpUnit.Name = "btnAddBmpUnit";
			this.btnAddBmpUnit.Size = new System.Drawing.Size(87, 23);
			this.btnAddBmpUnit.TabIndex = 3;
			this.btnAddBmpUnit.Text = "添加";
			this.btnAddBmpUnit.UseVisualStyleBackColor = true;
			this.btnAddBmpUnit.Click += new System.EventHandler(this.btnAddBmpUnit_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbUseOrgNumberIcon);
			this.groupBox4.Controls.Add(this.cbUseOrgBackground);
			this.groupBox4.Controls.Add(this.cbUseOrgWeatherIcon);
			this.groupBox4.Location = new System.Drawing.Point(918, 552);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(269, 68);
			this.groupBox4.TabIndex = 84;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "是否使用官方素材";
			// 
			// cbUseOrgNumberIcon
			// 
			this.cbUseOrgNumberIcon.AutoSize = true;
			this.cbUseOrgNumberIcon.Location = new System.Drawing.Point(144, 19);
			this.cbUseOrgNumberIcon.Name = "cbUseOrgNumberIcon";
			this.cbUseOrgNumberIcon.Size = new System.Drawing.Size(96, 16);
			this.cbUseOrgNumberIcon.TabIndex = 4;
			this.cbUseOrgNumberIcon.Text = "使用官方数字";
			this.cbUseOrgNumberIcon.UseVisualStyleBackColor = true;
			this.cbUseOrgNumberIcon.CheckedChanged += new System.EventHandler(this.cbUseOrgNumberIcon_CheckedChanged);
			// 
			// cbUseOrgBackground
			// 
			this.cbUseOrgBackground.AutoSize = true;
			this.cbUseOrgBackground.Location = new System.Drawing.Point(21, 19);
			this.cbUseOrgBackground.Name = "cbUseOrgBackground";
			this.cbUseOrgBackground.Size = new System.Drawing.Size(96, 16);
			this.cbUseOrgBackground.TabIndex = 3;
			this.cbUseOrgBackground.Text = "使用官方背景";
			this.cbUseOrgBackground.UseVisualStyleBackColor = true;
			this.cbUseOrgBackground.CheckedChanged += new System.EventHandler(this.cbUseOrgBackground_CheckedChanged);
			// 
			// cbUseOrgWeatherIcon
			// 
			this.cbUseOrgWeatherIcon.AutoSize = true;
			this.cbUseOrgWeatherIcon.Location = new System.Drawing.Point(21, 41);
			this.cbUseOrgWeatherIcon.Name = "cbUseOrgWeatherIcon";
			this.cbUseOrgWeatherIcon.Size = new System.Drawing.Size(120, 16);
			this.cbUseOrgWeatherIcon.TabIndex = 2;
			this.cbUseOrgWeatherIcon.Text = "使用官方天气图标";
			this.cbUseOrgWeatherIcon.UseVisualStyleBackColor = true;
			this.cbUseOrgWeatherIcon.CheckedChanged += new System.EventHandler(this.cbUseOrgWeatherIcon_CheckedChanged);
			// 
			// btnEraseBg
			// 
			this.btnEraseBg.Location = new System.Drawing.Point(5, 65);
			this.btnEraseBg.Name = "btnEraseBg";
			this.btnEraseBg.Size = new System.Drawing.Size(90, 31);
			this.btnEraseBg.TabIndex = 43;
			this.btnEraseBg.Text = "清除调试背景";
			this.btnEraseBg.UseVisualStyleBackColor = true;
			this.btnEraseBg.Click += new System.EventHandler(this.btnEraseBg_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnResetBack);
			this.groupBox2.Controls.Add(this.btnSelectBgColor);
			this.groupBox2.Controls.Add(this.btnSelectBg);
			this.groupBox2.Controls.Add(this.btnEraseBg);
			this.groupBox2.Location = new System.Drawing.Point(392, 560);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 103);
			this.groupBox2.TabIndex = 44;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "预览区背景调试信息";
			// 
			// btnResetBack
			// 
			this.btnResetBack.Location = new System.Drawing.Point(102, 65);
			this.btnResetBack.Name = "btnResetBack";
			this.btnResetBack.Size = new System.Drawing.Size(90, 31);
			this.btnResetBack.TabIndex = KKeyValueDelete;
			this.btnResetBack.Text = "还原默认背景";
			this.btnResetBack.UseVisualStyleBackColor = true;
			this.btnResetBack.Click += new System.EventHandler(this.btnResetBack_Click);
			// 
			// btnSelectBgColor
			// 
			this.btnSelectBgColor.Location = new System.Drawing.Point(102, 22);
			this.btnSelectBgColor.Name = "btnSelectBgColor";
			this.btnSelectBgColor.Size = new System.Drawing.Size(90, 31);
			this.btnSelectBgColor.TabIndex = 45;
			this.btnSelectBgColor.Text = "选择调试颜色";
			this.btnSelectBgColor.UseVisualStyleBackColor = true;
			this.btnSelectBgColor.Click += new System.EventHandler(this.btnSelectBgColor_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 200;
			this.toolTip1.ShowAlways = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.buttonFontFolder);
			this.groupBox6.Controls.Add(this.cb_Font);
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Location = new System.Drawing.Point(604, 578);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(308, 42);
			this.groupBox6.TabIndex = 85;
			this.groupBox6.TabStop = false;
			this.groupBox6.Visible = false;
			// 
			// buttonFontFolder
			// 
			this.buttonFontFolder.Location = new System.Drawing.Point(205, 10);
			this.buttonFontFolder.Name = "buttonFontFolder";
			this.buttonFontFolder.Size = new System.Drawing.Size(80, 25);
			this.buttonFontFolder.TabIndex = 61;
			this.buttonFontFolder.Text = "查看字体";
			this.buttonFontFolder.UseVisualStyleBackColor = true;
			this.buttonFontFolder.Click += new System.EventHandler(this.buttonFontFolder_Click);
			// 
			// cb_Font
			// 
			this.cb_Font.BackColor = System.Drawing.SystemColors.Window;
			this.cb_Font.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cb_Font.FormattingEnabled = true;
			this.cb_Font.Location = new System.Drawing.Point(99, 13);
			this.cb_Font.Name = "cb_Font";
			this.cb_Font.Size = new System.Drawing.Size(91, 20);
			this.cb_Font.TabIndex = 63;
			this.cb_Font.SelectedIndexChanged += new System.EventHandler(this.cb_Font_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 18);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(77, 12);
			this.label12.TabIndex = 24;
			this.label12.Text = "全局字体设置";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1191, 672);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gbBmpUnits);
			this.Controls.Add(this.btnReview);
			this.Controls.Add(this.gb_Attributes);
			this.Controls.Add(this.btnMakeSkinToMja);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnSaveSkin);
			this.Controls.Add(this.gbSupportStyle);
			this.Controls.Add(this.gbUnitsShow);
			this.Controls.Add(this.groupBoxResolution);
			this.Controls.Add(this.gbView);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1207, 711);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "示例天气Android版皮肤设计器 V6.3正式版 @版权所有 示例科技 2009-2014";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.gbView.ResumeLayout(false);
			this.groupBoxResolution.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.gbUnitsShow.ResumeLayout(false);
			this.gbTextAttr.ResumeLayout(false);
			this.gbTextAttr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ncd_BlurSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_size)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_offsety)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_offsetx)).EndInit();
			this.gbSupportStyle.ResumeLayout(false);
			this.gb_Attributes.ResumeLayout(false);
			this.gb_Attributes.PerformLayout();
			this.gbScaleAll.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.gbCoor.ResumeLayout(false);
			this.gbCoor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ncd_x)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_y)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ncd_height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ncd_width)).EndInit();
			this.gbBmpUnits.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_resource_preview)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
