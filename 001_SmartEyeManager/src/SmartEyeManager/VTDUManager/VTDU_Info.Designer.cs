namespace SmartEyeManager.VTDUManager
{
    partial class VTDU_Info
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VTDU_Info));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.label70 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.textBoxSoftVer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.listViewCandidateInfo = new System.Windows.Forms.ListView();
            this.columnHeaderAddressType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
            this.groupBoxNetInfo = new System.Windows.Forms.GroupBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxOnlineDlgCount = new System.Windows.Forms.TextBox();
            this.textBoxTotalUPBandwidth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxUsedDWPercent = new System.Windows.Forms.TextBox();
            this.textBoxUsedDWBandwidth = new System.Windows.Forms.TextBox();
            this.textBoxUsedUPPercent = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxUsedUPBandwidth = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTotalDWBandwidth = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.groupBoxServerAddres = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.groupBoxICEInfo = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxTCPDataPort = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tabControlVTDU = new System.Windows.Forms.TabControl();
            this.tabPageVTDU_Info = new System.Windows.Forms.TabPage();
            this.tabPageChannelStatus = new System.Windows.Forms.TabPage();
            this.textBoxChannelNumb = new System.Windows.Forms.TextBox();
            this.labelChannelNumb = new System.Windows.Forms.Label();
            this.textBoxDeviceId = new System.Windows.Forms.TextBox();
            this.labelDeviceId = new System.Windows.Forms.Label();
            this.buttonRefreshChannel = new System.Windows.Forms.Button();
            this.listViewChannelStatusInfo = new System.Windows.Forms.ListView();
            this.RequestObjectID = new System.Windows.Forms.ColumnHeader();
            this.RequestApplierID = new System.Windows.Forms.ColumnHeader();
            this.RequestMediaDir = new System.Windows.Forms.ColumnHeader();
            this.RequestOverTCP = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderChannelNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPathWay = new System.Windows.Forms.ColumnHeader();
            this.RequestedObjectID = new System.Windows.Forms.ColumnHeader();
            this.RequestedMediaDir = new System.Windows.Forms.ColumnHeader();
            this.RequestedOverTCP = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBoxNetInfo.SuspendLayout();
            this.groupBoxServerAddres.SuspendLayout();
            this.groupBoxICEInfo.SuspendLayout();
            this.tabControlVTDU.SuspendLayout();
            this.tabPageVTDU_Info.SuspendLayout();
            this.tabPageChannelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(26, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 95;
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.buttonConfig);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1180, 33);
            this.panel3.TabIndex = 94;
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
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(1087, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 27);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label70.Location = new System.Drawing.Point(62, 21);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(149, 19);
            this.label70.TabIndex = 93;
            this.label70.Text = "转发服务器配置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(241, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 96;
            this.label1.Text = "设备ID:";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(348, 56);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Size = new System.Drawing.Size(203, 21);
            this.textBoxID.TabIndex = 97;
            // 
            // textBoxSoftVer
            // 
            this.textBoxSoftVer.Location = new System.Drawing.Point(348, 82);
            this.textBoxSoftVer.Name = "textBoxSoftVer";
            this.textBoxSoftVer.ReadOnly = true;
            this.textBoxSoftVer.Size = new System.Drawing.Size(203, 21);
            this.textBoxSoftVer.TabIndex = 101;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(241, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 100;
            this.label3.Text = "软件版本:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(348, 107);
            this.textBoxName.MaxLength = 32;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(203, 21);
            this.textBoxName.TabIndex = 105;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(241, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 104;
            this.label5.Text = "设备名称:";
            // 
            // listViewCandidateInfo
            // 
            this.listViewCandidateInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderAddressType,
            this.columnHeaderIP,
            this.columnHeaderPort});
            this.listViewCandidateInfo.FullRowSelect = true;
            this.listViewCandidateInfo.GridLines = true;
            this.listViewCandidateInfo.HideSelection = false;
            this.listViewCandidateInfo.Location = new System.Drawing.Point(9, 55);
            this.listViewCandidateInfo.MinimumSize = new System.Drawing.Size(300, 180);
            this.listViewCandidateInfo.Name = "listViewCandidateInfo";
            this.listViewCandidateInfo.Size = new System.Drawing.Size(300, 180);
            this.listViewCandidateInfo.TabIndex = 116;
            this.listViewCandidateInfo.UseCompatibleStateImageBehavior = false;
            this.listViewCandidateInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderAddressType
            // 
            this.columnHeaderAddressType.Text = "地址类型";
            // 
            // columnHeaderIP
            // 
            this.columnHeaderIP.Text = "IP";
            this.columnHeaderIP.Width = 140;
            // 
            // columnHeaderPort
            // 
            this.columnHeaderPort.Text = "端口";
            this.columnHeaderPort.Width = 40;
            // 
            // groupBoxNetInfo
            // 
            this.groupBoxNetInfo.Controls.Add(this.buttonRefresh);
            this.groupBoxNetInfo.Controls.Add(this.label9);
            this.groupBoxNetInfo.Controls.Add(this.label15);
            this.groupBoxNetInfo.Controls.Add(this.textBoxOnlineDlgCount);
            this.groupBoxNetInfo.Controls.Add(this.textBoxTotalUPBandwidth);
            this.groupBoxNetInfo.Controls.Add(this.label7);
            this.groupBoxNetInfo.Controls.Add(this.textBoxUsedDWPercent);
            this.groupBoxNetInfo.Controls.Add(this.textBoxUsedDWBandwidth);
            this.groupBoxNetInfo.Controls.Add(this.textBoxUsedUPPercent);
            this.groupBoxNetInfo.Controls.Add(this.label6);
            this.groupBoxNetInfo.Controls.Add(this.textBoxUsedUPBandwidth);
            this.groupBoxNetInfo.Controls.Add(this.label4);
            this.groupBoxNetInfo.Controls.Add(this.textBoxTotalDWBandwidth);
            this.groupBoxNetInfo.Controls.Add(this.label11);
            this.groupBoxNetInfo.Controls.Add(this.label10);
            this.groupBoxNetInfo.Controls.Add(this.label14);
            this.groupBoxNetInfo.Controls.Add(this.label13);
            this.groupBoxNetInfo.Location = new System.Drawing.Point(243, 133);
            this.groupBoxNetInfo.Name = "groupBoxNetInfo";
            this.groupBoxNetInfo.Size = new System.Drawing.Size(314, 141);
            this.groupBoxNetInfo.TabIndex = 118;
            this.groupBoxNetInfo.TabStop = false;
            this.groupBoxNetInfo.Text = "网络基本信息";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(270, 113);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(38, 23);
            this.buttonRefresh.TabIndex = 98;
            this.buttonRefresh.Text = "刷新";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 120);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 15);
            this.label9.TabIndex = 96;
            this.label9.Text = "在传通道数:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(5, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 15);
            this.label15.TabIndex = 96;
            this.label15.Text = "上行总带宽:";
            // 
            // textBoxOnlineDlgCount
            // 
            this.textBoxOnlineDlgCount.Location = new System.Drawing.Point(105, 115);
            this.textBoxOnlineDlgCount.Name = "textBoxOnlineDlgCount";
            this.textBoxOnlineDlgCount.ReadOnly = true;
            this.textBoxOnlineDlgCount.Size = new System.Drawing.Size(157, 21);
            this.textBoxOnlineDlgCount.TabIndex = 97;
            // 
            // textBoxTotalUPBandwidth
            // 
            this.textBoxTotalUPBandwidth.Location = new System.Drawing.Point(105, 15);
            this.textBoxTotalUPBandwidth.MaxLength = 10;
            this.textBoxTotalUPBandwidth.Name = "textBoxTotalUPBandwidth";
            this.textBoxTotalUPBandwidth.Size = new System.Drawing.Size(157, 21);
            this.textBoxTotalUPBandwidth.TabIndex = 20;
            this.textBoxTotalUPBandwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTotalUPBandwidth_KeyPress);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 15);
            this.label7.TabIndex = 96;
            this.label7.Text = "已占用下行带宽:";
            // 
            // textBoxUsedDWPercent
            // 
            this.textBoxUsedDWPercent.Location = new System.Drawing.Point(105, 91);
            this.textBoxUsedDWPercent.Name = "textBoxUsedDWPercent";
            this.textBoxUsedDWPercent.ReadOnly = true;
            this.textBoxUsedDWPercent.Size = new System.Drawing.Size(55, 21);
            this.textBoxUsedDWPercent.TabIndex = 97;
            // 
            // textBoxUsedDWBandwidth
            // 
            this.textBoxUsedDWBandwidth.Location = new System.Drawing.Point(166, 91);
            this.textBoxUsedDWBandwidth.Name = "textBoxUsedDWBandwidth";
            this.textBoxUsedDWBandwidth.ReadOnly = true;
            this.textBoxUsedDWBandwidth.Size = new System.Drawing.Size(96, 21);
            this.textBoxUsedDWBandwidth.TabIndex = 97;
            // 
            // textBoxUsedUPPercent
            // 
            this.textBoxUsedUPPercent.Location = new System.Drawing.Point(105, 66);
            this.textBoxUsedUPPercent.Name = "textBoxUsedUPPercent";
            this.textBoxUsedUPPercent.ReadOnly = true;
            this.textBoxUsedUPPercent.Size = new System.Drawing.Size(55, 21);
            this.textBoxUsedUPPercent.TabIndex = 97;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 15);
            this.label6.TabIndex = 96;
            this.label6.Text = "已占用上行带宽:";
            // 
            // textBoxUsedUPBandwidth
            // 
            this.textBoxUsedUPBandwidth.Location = new System.Drawing.Point(166, 66);
            this.textBoxUsedUPBandwidth.Name = "textBoxUsedUPBandwidth";
            this.textBoxUsedUPBandwidth.ReadOnly = true;
            this.textBoxUsedUPBandwidth.Size = new System.Drawing.Size(96, 21);
            this.textBoxUsedUPBandwidth.TabIndex = 97;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 15);
            this.label4.TabIndex = 96;
            this.label4.Text = "下行总带宽:";
            // 
            // textBoxTotalDWBandwidth
            // 
            this.textBoxTotalDWBandwidth.Location = new System.Drawing.Point(105, 40);
            this.textBoxTotalDWBandwidth.MaxLength = 10;
            this.textBoxTotalDWBandwidth.Name = "textBoxTotalDWBandwidth";
            this.textBoxTotalDWBandwidth.Size = new System.Drawing.Size(157, 21);
            this.textBoxTotalDWBandwidth.TabIndex = 21;
            this.textBoxTotalDWBandwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTotalDWBandwidth_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(267, 45);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 96;
            this.label11.Text = "(Mbps)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(267, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 96;
            this.label10.Text = "(Mbps)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(267, 94);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 96;
            this.label14.Text = "(KBps)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(267, 69);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 96;
            this.label13.Text = "(KBps)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 96;
            this.label2.Text = "IP:";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(94, 18);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.ReadOnly = true;
            this.textBoxIP.Size = new System.Drawing.Size(157, 21);
            this.textBoxIP.TabIndex = 22;
            // 
            // groupBoxServerAddres
            // 
            this.groupBoxServerAddres.Controls.Add(this.label12);
            this.groupBoxServerAddres.Controls.Add(this.label2);
            this.groupBoxServerAddres.Controls.Add(this.textBoxPort);
            this.groupBoxServerAddres.Controls.Add(this.textBoxIP);
            this.groupBoxServerAddres.Location = new System.Drawing.Point(243, 278);
            this.groupBoxServerAddres.Name = "groupBoxServerAddres";
            this.groupBoxServerAddres.Size = new System.Drawing.Size(314, 69);
            this.groupBoxServerAddres.TabIndex = 119;
            this.groupBoxServerAddres.TabStop = false;
            this.groupBoxServerAddres.Text = "上线服务器地址";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 96;
            this.label12.Text = "端口:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(94, 42);
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.ReadOnly = true;
            this.textBoxPort.Size = new System.Drawing.Size(157, 21);
            this.textBoxPort.TabIndex = 23;
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            // 
            // groupBoxICEInfo
            // 
            this.groupBoxICEInfo.Controls.Add(this.listViewCandidateInfo);
            this.groupBoxICEInfo.Controls.Add(this.label18);
            this.groupBoxICEInfo.Controls.Add(this.textBoxTCPDataPort);
            this.groupBoxICEInfo.Controls.Add(this.label16);
            this.groupBoxICEInfo.Location = new System.Drawing.Point(243, 351);
            this.groupBoxICEInfo.Name = "groupBoxICEInfo";
            this.groupBoxICEInfo.Size = new System.Drawing.Size(314, 239);
            this.groupBoxICEInfo.TabIndex = 120;
            this.groupBoxICEInfo.TabStop = false;
            this.groupBoxICEInfo.Text = "地址信息";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 39);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 96;
            this.label18.Text = "UDP地址列表:";
            // 
            // textBoxTCPDataPort
            // 
            this.textBoxTCPDataPort.Location = new System.Drawing.Point(94, 15);
            this.textBoxTCPDataPort.Name = "textBoxTCPDataPort";
            this.textBoxTCPDataPort.ReadOnly = true;
            this.textBoxTCPDataPort.Size = new System.Drawing.Size(157, 21);
            this.textBoxTCPDataPort.TabIndex = 97;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 96;
            this.label16.Text = "TCP数据端口:";
            // 
            // tabControlVTDU
            // 
            this.tabControlVTDU.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlVTDU.Controls.Add(this.tabPageVTDU_Info);
            this.tabControlVTDU.Controls.Add(this.tabPageChannelStatus);
            this.tabControlVTDU.Location = new System.Drawing.Point(0, 34);
            this.tabControlVTDU.Name = "tabControlVTDU";
            this.tabControlVTDU.SelectedIndex = 0;
            this.tabControlVTDU.Size = new System.Drawing.Size(1180, 622);
            this.tabControlVTDU.TabIndex = 121;
            this.tabControlVTDU.SelectedIndexChanged += new System.EventHandler(this.tabControlVTDU_SelectedIndexChanged);
            // 
            // tabPageVTDU_Info
            // 
            this.tabPageVTDU_Info.Controls.Add(this.label70);
            this.tabPageVTDU_Info.Controls.Add(this.groupBoxICEInfo);
            this.tabPageVTDU_Info.Controls.Add(this.pictureBox1);
            this.tabPageVTDU_Info.Controls.Add(this.groupBoxServerAddres);
            this.tabPageVTDU_Info.Controls.Add(this.textBoxSoftVer);
            this.tabPageVTDU_Info.Controls.Add(this.groupBoxNetInfo);
            this.tabPageVTDU_Info.Controls.Add(this.label1);
            this.tabPageVTDU_Info.Controls.Add(this.textBoxName);
            this.tabPageVTDU_Info.Controls.Add(this.textBoxID);
            this.tabPageVTDU_Info.Controls.Add(this.label5);
            this.tabPageVTDU_Info.Controls.Add(this.label3);
            this.tabPageVTDU_Info.Location = new System.Drawing.Point(4, 22);
            this.tabPageVTDU_Info.Name = "tabPageVTDU_Info";
            this.tabPageVTDU_Info.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVTDU_Info.Size = new System.Drawing.Size(1172, 596);
            this.tabPageVTDU_Info.TabIndex = 0;
            this.tabPageVTDU_Info.Text = "转发服务器配置";
            this.tabPageVTDU_Info.UseVisualStyleBackColor = true;
            // 
            // tabPageChannelStatus
            // 
            this.tabPageChannelStatus.Controls.Add(this.textBoxChannelNumb);
            this.tabPageChannelStatus.Controls.Add(this.labelChannelNumb);
            this.tabPageChannelStatus.Controls.Add(this.textBoxDeviceId);
            this.tabPageChannelStatus.Controls.Add(this.labelDeviceId);
            this.tabPageChannelStatus.Controls.Add(this.buttonRefreshChannel);
            this.tabPageChannelStatus.Controls.Add(this.listViewChannelStatusInfo);
            this.tabPageChannelStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageChannelStatus.Name = "tabPageChannelStatus";
            this.tabPageChannelStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChannelStatus.Size = new System.Drawing.Size(1172, 596);
            this.tabPageChannelStatus.TabIndex = 1;
            this.tabPageChannelStatus.Text = "通道状态";
            this.tabPageChannelStatus.UseVisualStyleBackColor = true;
            // 
            // textBoxChannelNumb
            // 
            this.textBoxChannelNumb.Location = new System.Drawing.Point(389, 38);
            this.textBoxChannelNumb.Name = "textBoxChannelNumb";
            this.textBoxChannelNumb.Size = new System.Drawing.Size(165, 21);
            this.textBoxChannelNumb.TabIndex = 101;
            // 
            // labelChannelNumb
            // 
            this.labelChannelNumb.AutoSize = true;
            this.labelChannelNumb.Location = new System.Drawing.Point(328, 42);
            this.labelChannelNumb.Name = "labelChannelNumb";
            this.labelChannelNumb.Size = new System.Drawing.Size(53, 12);
            this.labelChannelNumb.TabIndex = 100;
            this.labelChannelNumb.Text = "通道号：";
            // 
            // textBoxDeviceId
            // 
            this.textBoxDeviceId.Location = new System.Drawing.Point(79, 37);
            this.textBoxDeviceId.Name = "textBoxDeviceId";
            this.textBoxDeviceId.Size = new System.Drawing.Size(165, 21);
            this.textBoxDeviceId.TabIndex = 101;
            // 
            // labelDeviceId
            // 
            this.labelDeviceId.AutoSize = true;
            this.labelDeviceId.Location = new System.Drawing.Point(13, 42);
            this.labelDeviceId.Name = "labelDeviceId";
            this.labelDeviceId.Size = new System.Drawing.Size(53, 12);
            this.labelDeviceId.TabIndex = 100;
            this.labelDeviceId.Text = "设备ID：";
            // 
            // buttonRefreshChannel
            // 
            this.buttonRefreshChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshChannel.Location = new System.Drawing.Point(1083, 32);
            this.buttonRefreshChannel.Name = "buttonRefreshChannel";
            this.buttonRefreshChannel.Size = new System.Drawing.Size(64, 28);
            this.buttonRefreshChannel.TabIndex = 99;
            this.buttonRefreshChannel.Text = "刷新";
            this.buttonRefreshChannel.UseVisualStyleBackColor = true;
            this.buttonRefreshChannel.Click += new System.EventHandler(this.buttonRefreshChannel_Click);
            // 
            // listViewChannelStatusInfo
            // 
            this.listViewChannelStatusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewChannelStatusInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.RequestObjectID,
            this.RequestApplierID,
            this.RequestMediaDir,
            this.RequestOverTCP,
            this.columnHeaderChannelNumber,
            this.columnHeaderPathWay,
            this.RequestedObjectID,
            this.RequestedMediaDir,
            this.RequestedOverTCP});
            this.listViewChannelStatusInfo.FullRowSelect = true;
            this.listViewChannelStatusInfo.GridLines = true;
            this.listViewChannelStatusInfo.HideSelection = false;
            this.listViewChannelStatusInfo.Location = new System.Drawing.Point(3, 65);
            this.listViewChannelStatusInfo.Name = "listViewChannelStatusInfo";
            this.listViewChannelStatusInfo.Size = new System.Drawing.Size(1166, 528);
            this.listViewChannelStatusInfo.TabIndex = 1;
            this.listViewChannelStatusInfo.UseCompatibleStateImageBehavior = false;
            this.listViewChannelStatusInfo.View = System.Windows.Forms.View.Details;
            this.listViewChannelStatusInfo.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewChannelStatusInfo_ColumnClick);
            this.listViewChannelStatusInfo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewChannelStatusInfo_MouseDoubleClick);
            // 
            // RequestObjectID
            // 
            this.RequestObjectID.Text = "请求者";
            this.RequestObjectID.Width = 200;
            // 
            // RequestApplierID
            // 
            this.RequestApplierID.Text = "登录标识";
            this.RequestApplierID.Width = 150;
            // 
            // RequestMediaDir
            // 
            this.RequestMediaDir.Text = "流媒体方向";
            this.RequestMediaDir.Width = 200;
            // 
            // RequestOverTCP
            // 
            this.RequestOverTCP.Text = "是否是TCP";
            this.RequestOverTCP.Width = 140;
            // 
            // columnHeaderChannelNumber
            // 
            this.columnHeaderChannelNumber.Text = "通道号";
            this.columnHeaderChannelNumber.Width = 130;
            // 
            // columnHeaderPathWay
            // 
            this.columnHeaderPathWay.Text = "途径";
            this.columnHeaderPathWay.Width = 110;
            // 
            // RequestedObjectID
            // 
            this.RequestedObjectID.Text = "被请求者";
            this.RequestedObjectID.Width = 200;
            // 
            // RequestedMediaDir
            // 
            this.RequestedMediaDir.Text = "流媒体方向";
            this.RequestedMediaDir.Width = 200;
            // 
            // RequestedOverTCP
            // 
            this.RequestedOverTCP.Text = "是否是TCP";
            this.RequestedOverTCP.Width = 140;
            // 
            // VTDU_Info
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(800, 500);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tabControlVTDU);
            this.Controls.Add(this.panel3);
            this.Name = "VTDU_Info";
            this.Size = new System.Drawing.Size(1180, 656);
            this.Load += new System.EventHandler(this.VTDU_Info_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBoxNetInfo.ResumeLayout(false);
            this.groupBoxNetInfo.PerformLayout();
            this.groupBoxServerAddres.ResumeLayout(false);
            this.groupBoxServerAddres.PerformLayout();
            this.groupBoxICEInfo.ResumeLayout(false);
            this.groupBoxICEInfo.PerformLayout();
            this.tabControlVTDU.ResumeLayout(false);
            this.tabPageVTDU_Info.ResumeLayout(false);
            this.tabPageVTDU_Info.PerformLayout();
            this.tabPageChannelStatus.ResumeLayout(false);
            this.tabPageChannelStatus.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxSoftVer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListView listViewCandidateInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderIP;
        private System.Windows.Forms.ColumnHeader columnHeaderPort;
        private System.Windows.Forms.ColumnHeader columnHeaderAddressType;
        private System.Windows.Forms.GroupBox groupBoxNetInfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxOnlineDlgCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxUsedDWBandwidth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxUsedUPBandwidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxTotalDWBandwidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBoxServerAddres;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxTotalUPBandwidth;
        private System.Windows.Forms.GroupBox groupBoxICEInfo;
        private System.Windows.Forms.TextBox textBoxTCPDataPort;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBoxUsedDWPercent;
        private System.Windows.Forms.TextBox textBoxUsedUPPercent;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.TabControl tabControlVTDU;
        private System.Windows.Forms.TabPage tabPageVTDU_Info;
        private System.Windows.Forms.TabPage tabPageChannelStatus;
        private System.Windows.Forms.ListView listViewChannelStatusInfo;
        private System.Windows.Forms.ColumnHeader RequestObjectID;
        private System.Windows.Forms.ColumnHeader RequestApplierID;
        private System.Windows.Forms.ColumnHeader RequestMediaDir;
        private System.Windows.Forms.ColumnHeader RequestOverTCP;
        private System.Windows.Forms.ColumnHeader columnHeaderChannelNumber;
        private System.Windows.Forms.ColumnHeader columnHeaderPathWay;
        private System.Windows.Forms.ColumnHeader RequestedObjectID;
        private System.Windows.Forms.ColumnHeader RequestedMediaDir;
        private System.Windows.Forms.ColumnHeader RequestedOverTCP;
        private System.Windows.Forms.Button buttonRefreshChannel;
        private System.Windows.Forms.TextBox textBoxChannelNumb;
        private System.Windows.Forms.Label labelChannelNumb;
        private System.Windows.Forms.TextBox textBoxDeviceId;
        private System.Windows.Forms.Label labelDeviceId;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
