namespace SmartEyeManager.PUControlManager//PU配置界面->右侧
{
    partial class PuConf_StartInfo
    {
        /// <summary> 
        /// 由设计器生成的代码
        /// </summary> 
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理代码
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_StartInfo));
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.langLabel = new System.Windows.Forms.TabPage();
            this.labelBluetooth = new System.Windows.Forms.Label();
            this.panelTimeInfo = new System.Windows.Forms.Panel();
            this.textBoxOnlineAddr = new System.Windows.Forms.TextBox();
            this.labelOnlineAddr = new System.Windows.Forms.Label();
            this.textBoxDrawStyOfOnlineDev = new System.Windows.Forms.TextBox();
            this.labelDevOnlineTM = new System.Windows.Forms.Label();
            this.StyleOfOnlineDev = new System.Windows.Forms.Label();
            this.textBoxOnlineTM = new System.Windows.Forms.TextBox();
            this.textBoxBootTM = new System.Windows.Forms.TextBox();
            this.labelDevOpenTM = new System.Windows.Forms.Label();
            this.ComBoxLang = new System.Windows.Forms.ComboBox();
            this.labelLang = new System.Windows.Forms.Label();
            this.buttonOpenUpgradeFile = new System.Windows.Forms.Button();
            this.textBoxUpgradeFile = new System.Windows.Forms.TextBox();
            this.textBoxUpgradeTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.textBoxManufacturer = new System.Windows.Forms.TextBox();
            this.textBoxDeviceType = new System.Windows.Forms.TextBox();
            this.textBoxSoftVersion = new System.Windows.Forms.TextBox();
            this.textBoxHardVersion = new System.Windows.Forms.TextBox();
            this.textBoxDeviceId = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonDeviceShutdown = new System.Windows.Forms.Button();
            this.buttonDeviceRestart = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.buttonUpgrade = new System.Windows.Forms.Button();
            this.panelUpgradeStatus = new System.Windows.Forms.Panel();
            this.progressBarUpgradeStatus = new System.Windows.Forms.ProgressBar();
            this.labelUpgradeStatus = new System.Windows.Forms.Label();
            this.tabControlServerNetConf = new System.Windows.Forms.TabControl();
            this.tabPageMap = new System.Windows.Forms.TabPage();
            this.panelMap = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.tabPageNetConfig = new System.Windows.Forms.TabPage();
            this.tabControlNetConfig = new System.Windows.Forms.TabControl();
            this.tabPageEthernet = new System.Windows.Forms.TabPage();
            this.tabPageWifi = new System.Windows.Forms.TabPage();
            this.tabPageRadioNet = new System.Windows.Forms.TabPage();
            this.contextMenuStripMapReview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSetPuPos = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripMapPoint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDelPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.TextBoxBluetoothDev = new SelraRix.TNumEditBox();
            this.tNumEditBoxDeviceName = new SelraRix.TNumEditBox();
            this.panel3.SuspendLayout();
            this.langLabel.SuspendLayout();
            this.panelTimeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panelUpgradeStatus.SuspendLayout();
            this.tabControlServerNetConf.SuspendLayout();
            this.tabPageMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.tabPageNetConfig.SuspendLayout();
            this.tabControlNetConfig.SuspendLayout();
            this.contextMenuStripMapReview.SuspendLayout();
            this.contextMenuStripMapPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel3.Controls.Add(this.buttonConfig);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(709, 33);
            this.panel3.TabIndex = 47;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(630, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 27);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(3, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "配置中心";
            // 
            // langLabel
            // 
            this.langLabel.AutoScroll = true;
            this.langLabel.Controls.Add(this.TextBoxBluetoothDev);
            this.langLabel.Controls.Add(this.labelBluetooth);
            this.langLabel.Controls.Add(this.panelTimeInfo);
            this.langLabel.Controls.Add(this.ComBoxLang);
            this.langLabel.Controls.Add(this.labelLang);
            this.langLabel.Controls.Add(this.buttonOpenUpgradeFile);
            this.langLabel.Controls.Add(this.textBoxUpgradeFile);
            this.langLabel.Controls.Add(this.textBoxUpgradeTime);
            this.langLabel.Controls.Add(this.label2);
            this.langLabel.Controls.Add(this.label1);
            this.langLabel.Controls.Add(this.tNumEditBoxDeviceName);
            this.langLabel.Controls.Add(this.label46);
            this.langLabel.Controls.Add(this.pictureBox6);
            this.langLabel.Controls.Add(this.label75);
            this.langLabel.Controls.Add(this.label74);
            this.langLabel.Controls.Add(this.textBoxManufacturer);
            this.langLabel.Controls.Add(this.textBoxDeviceType);
            this.langLabel.Controls.Add(this.textBoxSoftVersion);
            this.langLabel.Controls.Add(this.textBoxHardVersion);
            this.langLabel.Controls.Add(this.textBoxDeviceId);
            this.langLabel.Controls.Add(this.label9);
            this.langLabel.Controls.Add(this.buttonDeviceShutdown);
            this.langLabel.Controls.Add(this.buttonDeviceRestart);
            this.langLabel.Controls.Add(this.label41);
            this.langLabel.Controls.Add(this.label40);
            this.langLabel.Controls.Add(this.label39);
            this.langLabel.Controls.Add(this.label38);
            this.langLabel.Controls.Add(this.buttonUpgrade);
            this.langLabel.Controls.Add(this.panelUpgradeStatus);
            this.langLabel.Location = new System.Drawing.Point(4, 22);
            this.langLabel.Name = "langLabel";
            this.langLabel.Size = new System.Drawing.Size(704, 640);
            this.langLabel.TabIndex = 3;
            this.langLabel.Text = "基本信息";
            this.langLabel.UseVisualStyleBackColor = true;
            // 
            // labelBluetooth
            // 
            this.labelBluetooth.Location = new System.Drawing.Point(50, 263);
            this.labelBluetooth.Name = "labelBluetooth";
            this.labelBluetooth.Size = new System.Drawing.Size(180, 21);
            this.labelBluetooth.TabIndex = 107;
            this.labelBluetooth.Text = "蓝牙设备：";
            this.labelBluetooth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelTimeInfo
            // 
            this.panelTimeInfo.Controls.Add(this.textBoxOnlineAddr);
            this.panelTimeInfo.Controls.Add(this.labelOnlineAddr);
            this.panelTimeInfo.Controls.Add(this.textBoxDrawStyOfOnlineDev);
            this.panelTimeInfo.Controls.Add(this.labelDevOnlineTM);
            this.panelTimeInfo.Controls.Add(this.StyleOfOnlineDev);
            this.panelTimeInfo.Controls.Add(this.textBoxOnlineTM);
            this.panelTimeInfo.Controls.Add(this.textBoxBootTM);
            this.panelTimeInfo.Controls.Add(this.labelDevOpenTM);
            this.panelTimeInfo.Location = new System.Drawing.Point(64, 504);
            this.panelTimeInfo.Name = "panelTimeInfo";
            this.panelTimeInfo.Size = new System.Drawing.Size(425, 122);
            this.panelTimeInfo.TabIndex = 106;
            // 
            // textBoxOnlineAddr
            // 
            this.textBoxOnlineAddr.Location = new System.Drawing.Point(176, 88);
            this.textBoxOnlineAddr.Name = "textBoxOnlineAddr";
            this.textBoxOnlineAddr.ReadOnly = true;
            this.textBoxOnlineAddr.Size = new System.Drawing.Size(218, 21);
            this.textBoxOnlineAddr.TabIndex = 110;
            // 
            // labelOnlineAddr
            // 
            this.labelOnlineAddr.Location = new System.Drawing.Point(20, 88);
            this.labelOnlineAddr.Name = "labelOnlineAddr";
            this.labelOnlineAddr.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelOnlineAddr.Size = new System.Drawing.Size(151, 21);
            this.labelOnlineAddr.TabIndex = 109;
            this.labelOnlineAddr.Text = "设备上线地址：";
            this.labelOnlineAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDrawStyOfOnlineDev
            // 
            this.textBoxDrawStyOfOnlineDev.Location = new System.Drawing.Point(176, 64);
            this.textBoxDrawStyOfOnlineDev.Name = "textBoxDrawStyOfOnlineDev";
            this.textBoxDrawStyOfOnlineDev.ReadOnly = true;
            this.textBoxDrawStyOfOnlineDev.Size = new System.Drawing.Size(218, 21);
            this.textBoxDrawStyOfOnlineDev.TabIndex = 108;
            this.textBoxDrawStyOfOnlineDev.Text = "未知";
            // 
            // labelDevOnlineTM
            // 
            this.labelDevOnlineTM.Location = new System.Drawing.Point(20, 39);
            this.labelDevOnlineTM.Name = "labelDevOnlineTM";
            this.labelDevOnlineTM.Size = new System.Drawing.Size(150, 21);
            this.labelDevOnlineTM.TabIndex = 3;
            this.labelDevOnlineTM.Text = "上线时间：";
            this.labelDevOnlineTM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StyleOfOnlineDev
            // 
            this.StyleOfOnlineDev.Location = new System.Drawing.Point(20, 64);
            this.StyleOfOnlineDev.Name = "StyleOfOnlineDev";
            this.StyleOfOnlineDev.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StyleOfOnlineDev.Size = new System.Drawing.Size(151, 21);
            this.StyleOfOnlineDev.TabIndex = 107;
            this.StyleOfOnlineDev.Text = "设备上线方式：";
            this.StyleOfOnlineDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxOnlineTM
            // 
            this.textBoxOnlineTM.Location = new System.Drawing.Point(176, 39);
            this.textBoxOnlineTM.Name = "textBoxOnlineTM";
            this.textBoxOnlineTM.ReadOnly = true;
            this.textBoxOnlineTM.Size = new System.Drawing.Size(218, 21);
            this.textBoxOnlineTM.TabIndex = 2;
            // 
            // textBoxBootTM
            // 
            this.textBoxBootTM.Location = new System.Drawing.Point(176, 13);
            this.textBoxBootTM.Name = "textBoxBootTM";
            this.textBoxBootTM.ReadOnly = true;
            this.textBoxBootTM.Size = new System.Drawing.Size(218, 21);
            this.textBoxBootTM.TabIndex = 1;
            // 
            // labelDevOpenTM
            // 
            this.labelDevOpenTM.Location = new System.Drawing.Point(19, 13);
            this.labelDevOpenTM.Name = "labelDevOpenTM";
            this.labelDevOpenTM.Size = new System.Drawing.Size(151, 21);
            this.labelDevOpenTM.TabIndex = 0;
            this.labelDevOpenTM.Text = "设备开机时间：";
            this.labelDevOpenTM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComBoxLang
            // 
            this.ComBoxLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComBoxLang.FormattingEnabled = true;
            this.ComBoxLang.Location = new System.Drawing.Point(240, 288);
            this.ComBoxLang.Name = "ComBoxLang";
            this.ComBoxLang.Size = new System.Drawing.Size(218, 20);
            this.ComBoxLang.TabIndex = 105;
            this.ComBoxLang.SelectedIndexChanged += new System.EventHandler(this.ComBoxLang_SelectedIndexChanged);
            // 
            // labelLang
            // 
            this.labelLang.Location = new System.Drawing.Point(52, 288);
            this.labelLang.Name = "labelLang";
            this.labelLang.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelLang.Size = new System.Drawing.Size(178, 20);
            this.labelLang.TabIndex = 104;
            this.labelLang.Text = "语 言：";
            this.labelLang.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOpenUpgradeFile
            // 
            this.buttonOpenUpgradeFile.Enabled = false;
            this.buttonOpenUpgradeFile.Location = new System.Drawing.Point(447, 402);
            this.buttonOpenUpgradeFile.Name = "buttonOpenUpgradeFile";
            this.buttonOpenUpgradeFile.Size = new System.Drawing.Size(116, 23);
            this.buttonOpenUpgradeFile.TabIndex = 101;
            this.buttonOpenUpgradeFile.Text = "浏览升级文件...";
            this.buttonOpenUpgradeFile.UseVisualStyleBackColor = true;
            this.buttonOpenUpgradeFile.Click += new System.EventHandler(this.buttonOpenUpgradeFile_Click);
            // 
            // textBoxUpgradeFile
            // 
            this.textBoxUpgradeFile.Location = new System.Drawing.Point(240, 375);
            this.textBoxUpgradeFile.Name = "textBoxUpgradeFile";
            this.textBoxUpgradeFile.ReadOnly = true;
            this.textBoxUpgradeFile.Size = new System.Drawing.Size(323, 21);
            this.textBoxUpgradeFile.TabIndex = 100;
            // 
            // textBoxUpgradeTime
            // 
            this.textBoxUpgradeTime.Location = new System.Drawing.Point(240, 348);
            this.textBoxUpgradeTime.Name = "textBoxUpgradeTime";
            this.textBoxUpgradeTime.ReadOnly = true;
            this.textBoxUpgradeTime.Size = new System.Drawing.Size(323, 21);
            this.textBoxUpgradeTime.TabIndex = 99;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(165, 348);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 21);
            this.label2.TabIndex = 98;
            this.label2.Text = "升级时间：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 348);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 21);
            this.label1.TabIndex = 97;
            this.label1.Text = "设备升级信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(56, 235);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(174, 21);
            this.label46.TabIndex = 94;
            this.label46.Text = "设备名：";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(30, 7);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 93;
            this.pictureBox6.TabStop = false;
            // 
            // label75
            // 
            this.label75.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label75.Location = new System.Drawing.Point(6, 85);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(148, 21);
            this.label75.TabIndex = 92;
            this.label75.Text = "硬件/软件信息";
            this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label74.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label74.Location = new System.Drawing.Point(60, 15);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(89, 19);
            this.label74.TabIndex = 91;
            this.label74.Text = "基本信息";
            // 
            // textBoxManufacturer
            // 
            this.textBoxManufacturer.Location = new System.Drawing.Point(240, 84);
            this.textBoxManufacturer.Name = "textBoxManufacturer";
            this.textBoxManufacturer.ReadOnly = true;
            this.textBoxManufacturer.Size = new System.Drawing.Size(323, 21);
            this.textBoxManufacturer.TabIndex = 14;
            // 
            // textBoxDeviceType
            // 
            this.textBoxDeviceType.Location = new System.Drawing.Point(240, 114);
            this.textBoxDeviceType.Name = "textBoxDeviceType";
            this.textBoxDeviceType.ReadOnly = true;
            this.textBoxDeviceType.Size = new System.Drawing.Size(323, 21);
            this.textBoxDeviceType.TabIndex = 7;
            // 
            // textBoxSoftVersion
            // 
            this.textBoxSoftVersion.Location = new System.Drawing.Point(240, 145);
            this.textBoxSoftVersion.Name = "textBoxSoftVersion";
            this.textBoxSoftVersion.ReadOnly = true;
            this.textBoxSoftVersion.Size = new System.Drawing.Size(323, 21);
            this.textBoxSoftVersion.TabIndex = 6;
            // 
            // textBoxHardVersion
            // 
            this.textBoxHardVersion.Location = new System.Drawing.Point(240, 176);
            this.textBoxHardVersion.Name = "textBoxHardVersion";
            this.textBoxHardVersion.ReadOnly = true;
            this.textBoxHardVersion.Size = new System.Drawing.Size(323, 21);
            this.textBoxHardVersion.TabIndex = 5;
            // 
            // textBoxDeviceId
            // 
            this.textBoxDeviceId.Location = new System.Drawing.Point(240, 207);
            this.textBoxDeviceId.Name = "textBoxDeviceId";
            this.textBoxDeviceId.ReadOnly = true;
            this.textBoxDeviceId.Size = new System.Drawing.Size(323, 21);
            this.textBoxDeviceId.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(160, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 21);
            this.label9.TabIndex = 13;
            this.label9.Text = "制造商：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonDeviceShutdown
            // 
            this.buttonDeviceShutdown.Enabled = false;
            this.buttonDeviceShutdown.Location = new System.Drawing.Point(458, 319);
            this.buttonDeviceShutdown.Name = "buttonDeviceShutdown";
            this.buttonDeviceShutdown.Size = new System.Drawing.Size(105, 23);
            this.buttonDeviceShutdown.TabIndex = 11;
            this.buttonDeviceShutdown.Text = "关闭设备";
            this.buttonDeviceShutdown.UseVisualStyleBackColor = true;
            this.buttonDeviceShutdown.Click += new System.EventHandler(this.buttonDeviceShutdown_Click);
            // 
            // buttonDeviceRestart
            // 
            this.buttonDeviceRestart.Enabled = false;
            this.buttonDeviceRestart.Location = new System.Drawing.Point(330, 319);
            this.buttonDeviceRestart.Name = "buttonDeviceRestart";
            this.buttonDeviceRestart.Size = new System.Drawing.Size(105, 23);
            this.buttonDeviceRestart.TabIndex = 11;
            this.buttonDeviceRestart.Text = "重启设备";
            this.buttonDeviceRestart.UseVisualStyleBackColor = true;
            this.buttonDeviceRestart.Click += new System.EventHandler(this.buttonDeviceRestart_Click);
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(52, 207);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(178, 21);
            this.label41.TabIndex = 3;
            this.label41.Text = "设备ID：";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(50, 176);
            this.label40.Name = "label40";
            this.label40.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label40.Size = new System.Drawing.Size(180, 21);
            this.label40.TabIndex = 2;
            this.label40.Text = "硬件版本号：";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(50, 145);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(180, 21);
            this.label39.TabIndex = 1;
            this.label39.Text = "软件版本号：";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(52, 114);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(178, 21);
            this.label38.TabIndex = 0;
            this.label38.Text = "设备型号：";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.Enabled = false;
            this.buttonUpgrade.Location = new System.Drawing.Point(240, 402);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Size = new System.Drawing.Size(75, 23);
            this.buttonUpgrade.TabIndex = 103;
            this.buttonUpgrade.Text = "升级设备";
            this.buttonUpgrade.UseVisualStyleBackColor = true;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // panelUpgradeStatus
            // 
            this.panelUpgradeStatus.Controls.Add(this.progressBarUpgradeStatus);
            this.panelUpgradeStatus.Controls.Add(this.labelUpgradeStatus);
            this.panelUpgradeStatus.Location = new System.Drawing.Point(241, 431);
            this.panelUpgradeStatus.Name = "panelUpgradeStatus";
            this.panelUpgradeStatus.Size = new System.Drawing.Size(322, 50);
            this.panelUpgradeStatus.TabIndex = 102;
            this.panelUpgradeStatus.Visible = false;
            // 
            // progressBarUpgradeStatus
            // 
            this.progressBarUpgradeStatus.Location = new System.Drawing.Point(3, 3);
            this.progressBarUpgradeStatus.Name = "progressBarUpgradeStatus";
            this.progressBarUpgradeStatus.Size = new System.Drawing.Size(316, 23);
            this.progressBarUpgradeStatus.Step = 1;
            this.progressBarUpgradeStatus.TabIndex = 1;
            // 
            // labelUpgradeStatus
            // 
            this.labelUpgradeStatus.AutoSize = true;
            this.labelUpgradeStatus.Location = new System.Drawing.Point(3, 29);
            this.labelUpgradeStatus.Name = "labelUpgradeStatus";
            this.labelUpgradeStatus.Size = new System.Drawing.Size(29, 12);
            this.labelUpgradeStatus.TabIndex = 0;
            this.labelUpgradeStatus.Text = "Text";
            // 
            // tabControlServerNetConf
            // 
            this.tabControlServerNetConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlServerNetConf.Controls.Add(this.langLabel);
            this.tabControlServerNetConf.Controls.Add(this.tabPageMap);
            this.tabControlServerNetConf.Controls.Add(this.tabPageNetConfig);
            this.tabControlServerNetConf.Location = new System.Drawing.Point(0, 34);
            this.tabControlServerNetConf.Name = "tabControlServerNetConf";
            this.tabControlServerNetConf.SelectedIndex = 0;
            this.tabControlServerNetConf.Size = new System.Drawing.Size(712, 666);
            this.tabControlServerNetConf.TabIndex = 0;
            this.tabControlServerNetConf.SelectedIndexChanged += new System.EventHandler(this.tabControlServerNetConf_SelectedIndexChanged);
            // 
            // tabPageMap
            // 
            this.tabPageMap.AutoScroll = true;
            this.tabPageMap.Controls.Add(this.panelMap);
            this.tabPageMap.Controls.Add(this.label47);
            this.tabPageMap.Controls.Add(this.pictureBox7);
            this.tabPageMap.Location = new System.Drawing.Point(4, 22);
            this.tabPageMap.Name = "tabPageMap";
            this.tabPageMap.Size = new System.Drawing.Size(704, 640);
            this.tabPageMap.TabIndex = 9;
            this.tabPageMap.Text = "位置设置";
            this.tabPageMap.UseVisualStyleBackColor = true;
            // 
            // panelMap
            // 
            this.panelMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMap.Location = new System.Drawing.Point(3, 44);
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new System.Drawing.Size(698, 593);
            this.panelMap.TabIndex = 96;
            this.panelMap.Visible = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label47.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label47.Location = new System.Drawing.Point(60, 15);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(89, 19);
            this.label47.TabIndex = 94;
            this.label47.Text = "位置设置";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(30, 6);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox7.TabIndex = 95;
            this.pictureBox7.TabStop = false;
            // 
            // tabPageNetConfig
            // 
            this.tabPageNetConfig.Controls.Add(this.tabControlNetConfig);
            this.tabPageNetConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageNetConfig.Name = "tabPageNetConfig";
            this.tabPageNetConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNetConfig.Size = new System.Drawing.Size(704, 640);
            this.tabPageNetConfig.TabIndex = 10;
            this.tabPageNetConfig.Text = "网络设置";
            this.tabPageNetConfig.UseVisualStyleBackColor = true;
            // 
            // tabControlNetConfig
            // 
            this.tabControlNetConfig.Controls.Add(this.tabPageEthernet);
            this.tabControlNetConfig.Controls.Add(this.tabPageWifi);
            this.tabControlNetConfig.Controls.Add(this.tabPageRadioNet);
            this.tabControlNetConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlNetConfig.Location = new System.Drawing.Point(3, 3);
            this.tabControlNetConfig.Name = "tabControlNetConfig";
            this.tabControlNetConfig.SelectedIndex = 0;
            this.tabControlNetConfig.Size = new System.Drawing.Size(698, 634);
            this.tabControlNetConfig.TabIndex = 0;
            // 
            // tabPageEthernet
            // 
            this.tabPageEthernet.Location = new System.Drawing.Point(4, 22);
            this.tabPageEthernet.Name = "tabPageEthernet";
            this.tabPageEthernet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEthernet.Size = new System.Drawing.Size(690, 608);
            this.tabPageEthernet.TabIndex = 0;
            this.tabPageEthernet.Text = "以太网设置";
            this.tabPageEthernet.UseVisualStyleBackColor = true;
            // 
            // tabPageWifi
            // 
            this.tabPageWifi.Location = new System.Drawing.Point(4, 22);
            this.tabPageWifi.Name = "tabPageWifi";
            this.tabPageWifi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWifi.Size = new System.Drawing.Size(690, 608);
            this.tabPageWifi.TabIndex = 1;
            this.tabPageWifi.Text = "WIFI设置";
            this.tabPageWifi.UseVisualStyleBackColor = true;
            // 
            // tabPageRadioNet
            // 
            this.tabPageRadioNet.Location = new System.Drawing.Point(4, 22);
            this.tabPageRadioNet.Name = "tabPageRadioNet";
            this.tabPageRadioNet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRadioNet.Size = new System.Drawing.Size(690, 608);
            this.tabPageRadioNet.TabIndex = 2;
            this.tabPageRadioNet.Text = "无线设置";
            this.tabPageRadioNet.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripMapReview
            // 
            this.contextMenuStripMapReview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSetPuPos});
            this.contextMenuStripMapReview.Name = "contextMenuStripMapReview";
            this.contextMenuStripMapReview.Size = new System.Drawing.Size(173, 26);
            // 
            // toolStripMenuItemSetPuPos
            // 
            this.toolStripMenuItemSetPuPos.Name = "toolStripMenuItemSetPuPos";
            this.toolStripMenuItemSetPuPos.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemSetPuPos.Text = "设置当前设备位置";
            this.toolStripMenuItemSetPuPos.Click += new System.EventHandler(this.toolStripMenuItemSetPuPos_Click);
            // 
            // contextMenuStripMapPoint
            // 
            this.contextMenuStripMapPoint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDelPoint});
            this.contextMenuStripMapPoint.Name = "contextMenuStripMapPoint";
            this.contextMenuStripMapPoint.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItemDelPoint
            // 
            this.toolStripMenuItemDelPoint.Name = "toolStripMenuItemDelPoint";
            this.toolStripMenuItemDelPoint.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemDelPoint.Text = "删除节点";
            this.toolStripMenuItemDelPoint.Click += new System.EventHandler(this.toolStripMenuItemDelPoint_Click);
            // 
            // TextBoxBluetoothDev
            // 
            this.TextBoxBluetoothDev.AllowedCharMode = 3;
            // 
            // TextBoxBluetoothDev.TextBoxEx
            // 
            this.TextBoxBluetoothDev.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxBluetoothDev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextBoxBluetoothDev.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TextBoxBluetoothDev.Location = new System.Drawing.Point(240, 263);
            this.TextBoxBluetoothDev.MaxByteLength = 63;
            this.TextBoxBluetoothDev.Name = "TextBoxBluetoothDev";
            this.TextBoxBluetoothDev.ReadOnly = true;
            this.TextBoxBluetoothDev.Size = new System.Drawing.Size(323, 21);
            this.TextBoxBluetoothDev.TabIndex = 108;
            // 
            // tNumEditBoxDeviceName
            // 
            this.tNumEditBoxDeviceName.AllowedCharMode = 3;
            // 
            // tNumEditBoxDeviceName.TextBoxEx
            // 
            this.tNumEditBoxDeviceName.BackColor = System.Drawing.SystemColors.Control;
            this.tNumEditBoxDeviceName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxDeviceName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tNumEditBoxDeviceName.Location = new System.Drawing.Point(240, 235);
            this.tNumEditBoxDeviceName.MaxByteLength = 63;
            this.tNumEditBoxDeviceName.Name = "tNumEditBoxDeviceName";
            this.tNumEditBoxDeviceName.ReadOnly = true;
            this.tNumEditBoxDeviceName.Size = new System.Drawing.Size(323, 21);
            this.tNumEditBoxDeviceName.TabIndex = 96;
            // 
            // PuConf_StartInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tabControlServerNetConf);
            this.Name = "PuConf_StartInfo";
            this.Size = new System.Drawing.Size(713, 701);
            this.Load += new System.EventHandler(this.PuConf_StartInfo_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.langLabel.ResumeLayout(false);
            this.langLabel.PerformLayout();
            this.panelTimeInfo.ResumeLayout(false);
            this.panelTimeInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panelUpgradeStatus.ResumeLayout(false);
            this.panelUpgradeStatus.PerformLayout();
            this.tabControlServerNetConf.ResumeLayout(false);
            this.tabPageMap.ResumeLayout(false);
            this.tabPageMap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.tabPageNetConfig.ResumeLayout(false);
            this.tabControlNetConfig.ResumeLayout(false);
            this.contextMenuStripMapReview.ResumeLayout(false);
            this.contextMenuStripMapPoint.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.TabPage langLabel;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox textBoxManufacturer;
        private System.Windows.Forms.TextBox textBoxDeviceType;
        private System.Windows.Forms.TextBox textBoxSoftVersion;
        private System.Windows.Forms.TextBox textBoxHardVersion;
        private System.Windows.Forms.TextBox textBoxDeviceId;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonDeviceRestart;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TabControl tabControlServerNetConf;
        private System.Windows.Forms.Label label46;
        private SelraRix.TNumEditBox tNumEditBoxDeviceName;
        private System.Windows.Forms.TabPage tabPageMap;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Panel panelMap;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMapReview;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetPuPos;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMapPoint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelPoint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxUpgradeTime;
        public System.Windows.Forms.Button buttonOpenUpgradeFile;
        private System.Windows.Forms.TextBox textBoxUpgradeFile;
        private System.Windows.Forms.Panel panelUpgradeStatus;
        private System.Windows.Forms.ProgressBar progressBarUpgradeStatus;
        private System.Windows.Forms.Label labelUpgradeStatus;
        private System.Windows.Forms.Button buttonUpgrade;
        private System.Windows.Forms.TabPage tabPageNetConfig;
        private System.Windows.Forms.TabControl tabControlNetConfig;
        private System.Windows.Forms.TabPage tabPageEthernet;
        private System.Windows.Forms.TabPage tabPageWifi;
        private System.Windows.Forms.TabPage tabPageRadioNet;
        private System.Windows.Forms.ComboBox ComBoxLang;
        private System.Windows.Forms.Label labelLang;
        private System.Windows.Forms.Panel panelTimeInfo;
        private System.Windows.Forms.Label labelDevOnlineTM;
        private System.Windows.Forms.TextBox textBoxOnlineTM;
        private System.Windows.Forms.TextBox textBoxBootTM;
        private System.Windows.Forms.Label labelDevOpenTM;
        private System.Windows.Forms.TextBox textBoxDrawStyOfOnlineDev;
        private System.Windows.Forms.Label StyleOfOnlineDev;
        private SelraRix.TNumEditBox TextBoxBluetoothDev;
        private System.Windows.Forms.Label labelBluetooth;
        private System.Windows.Forms.TextBox textBoxOnlineAddr;
        private System.Windows.Forms.Label labelOnlineAddr;
        private System.Windows.Forms.Button buttonDeviceShutdown;
    }
}
