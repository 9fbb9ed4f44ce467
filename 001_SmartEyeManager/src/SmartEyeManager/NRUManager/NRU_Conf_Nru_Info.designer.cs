namespace SmartEyeManager.NRUManager {
    partial class NRU_Conf_Nru_Info {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NRU_Conf_Nru_Info));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.label70 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.textBoxManufactor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSoftVer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFirmVer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxDiskOut = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownVideoSaveDay = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimePickerSingleRecordTime = new System.Windows.Forms.DateTimePicker();
            this.numericUpDownCaptureSaveDay = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownGPSSaveDay = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.listViewDiskInfo = new System.Windows.Forms.ListView();
            this.columnHeaderIfUse = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUsed = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTotal = new System.Windows.Forms.ColumnHeader();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numbMinSpaceLimit = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxSaveAllGPS = new System.Windows.Forms.CheckBox();
            this.groupBoxAutoSaveAVStream = new System.Windows.Forms.GroupBox();
            this.checkBoxPuUpload = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveAVCallData = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveAllOpenAudio = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveAllOpenVideo = new System.Windows.Forms.CheckBox();
            this.radioButtonSaveAll = new System.Windows.Forms.RadioButton();
            this.radioButtonPuUpload = new System.Windows.Forms.RadioButton();
            this.radioButtonNoSaving = new System.Windows.Forms.RadioButton();
            this.toolTipTextPrompt = new System.Windows.Forms.ToolTip(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDownfileDownloadNum = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxTransConcur = new System.Windows.Forms.NumericUpDown();
            this.groupBoxFtp = new System.Windows.Forms.GroupBox();
            this.textBoxFtpTotalLimitSpeed = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.radioButtonMKV = new System.Windows.Forms.RadioButton();
            this.radioButtonMP4 = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoSaveDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCaptureSaveDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSSaveDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbMinSpaceLimit)).BeginInit();
            this.groupBoxAutoSaveAVStream.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownfileDownloadNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTransConcur)).BeginInit();
            this.groupBoxFtp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFtpTotalLimitSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(42, 43);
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
            this.panel3.Size = new System.Drawing.Size(832, 33);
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
            this.buttonConfig.Location = new System.Drawing.Point(753, 3);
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
            this.label70.Location = new System.Drawing.Point(72, 50);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(189, 19);
            this.label70.TabIndex = 93;
            this.label70.Text = "录像存储服务器配置";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(291, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 96;
            this.label1.Text = "设备ID:";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(404, 70);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Size = new System.Drawing.Size(203, 21);
            this.textBoxID.TabIndex = 97;
            // 
            // textBoxManufactor
            // 
            this.textBoxManufactor.Location = new System.Drawing.Point(404, 95);
            this.textBoxManufactor.Name = "textBoxManufactor";
            this.textBoxManufactor.ReadOnly = true;
            this.textBoxManufactor.Size = new System.Drawing.Size(203, 21);
            this.textBoxManufactor.TabIndex = 99;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(291, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 98;
            this.label2.Text = "设备制造商:";
            // 
            // textBoxSoftVer
            // 
            this.textBoxSoftVer.Location = new System.Drawing.Point(404, 122);
            this.textBoxSoftVer.Name = "textBoxSoftVer";
            this.textBoxSoftVer.ReadOnly = true;
            this.textBoxSoftVer.Size = new System.Drawing.Size(203, 21);
            this.textBoxSoftVer.TabIndex = 101;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(291, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 100;
            this.label3.Text = "软件版本:";
            // 
            // textBoxFirmVer
            // 
            this.textBoxFirmVer.Location = new System.Drawing.Point(404, 148);
            this.textBoxFirmVer.Name = "textBoxFirmVer";
            this.textBoxFirmVer.ReadOnly = true;
            this.textBoxFirmVer.Size = new System.Drawing.Size(203, 21);
            this.textBoxFirmVer.TabIndex = 103;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(291, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 102;
            this.label4.Text = "硬件版本:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(404, 174);
            this.textBoxName.MaxLength = 32;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(203, 21);
            this.textBoxName.TabIndex = 105;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(291, 181);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 12);
            this.label5.TabIndex = 104;
            this.label5.Text = "设备名称:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(291, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 12);
            this.label6.TabIndex = 106;
            this.label6.Text = "磁盘不足时:";
            // 
            // comboBoxDiskOut
            // 
            this.comboBoxDiskOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiskOut.FormattingEnabled = true;
            this.comboBoxDiskOut.Items.AddRange(new object[] {
            "停止录像",
            "覆盖旧录像"});
            this.comboBoxDiskOut.Location = new System.Drawing.Point(404, 200);
            this.comboBoxDiskOut.Name = "comboBoxDiskOut";
            this.comboBoxDiskOut.Size = new System.Drawing.Size(128, 20);
            this.comboBoxDiskOut.TabIndex = 107;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(291, 255);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 108;
            this.label7.Text = "录像文件保留天数:";
            // 
            // numericUpDownVideoSaveDay
            // 
            this.numericUpDownVideoSaveDay.Location = new System.Drawing.Point(404, 250);
            this.numericUpDownVideoSaveDay.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownVideoSaveDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownVideoSaveDay.Name = "numericUpDownVideoSaveDay";
            this.numericUpDownVideoSaveDay.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownVideoSaveDay.TabIndex = 109;
            this.numericUpDownVideoSaveDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(291, 282);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 12);
            this.label9.TabIndex = 110;
            this.label9.Text = "单个录像文件时间:";
            // 
            // dateTimePickerSingleRecordTime
            // 
            this.dateTimePickerSingleRecordTime.CustomFormat = "HH:mm:ss";
            this.dateTimePickerSingleRecordTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSingleRecordTime.Location = new System.Drawing.Point(404, 276);
            this.dateTimePickerSingleRecordTime.Name = "dateTimePickerSingleRecordTime";
            this.dateTimePickerSingleRecordTime.ShowUpDown = true;
            this.dateTimePickerSingleRecordTime.Size = new System.Drawing.Size(120, 21);
            this.dateTimePickerSingleRecordTime.TabIndex = 111;
            this.dateTimePickerSingleRecordTime.Value = new System.DateTime(2013, 4, 2, 0, 30, 0, 0);
            this.dateTimePickerSingleRecordTime.ValueChanged += new System.EventHandler(this.dateTimePickerSingleRecordTime_ValueChanged);
            // 
            // numericUpDownCaptureSaveDay
            // 
            this.numericUpDownCaptureSaveDay.Location = new System.Drawing.Point(404, 302);
            this.numericUpDownCaptureSaveDay.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownCaptureSaveDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCaptureSaveDay.Name = "numericUpDownCaptureSaveDay";
            this.numericUpDownCaptureSaveDay.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownCaptureSaveDay.TabIndex = 113;
            this.numericUpDownCaptureSaveDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(291, 307);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 12);
            this.label10.TabIndex = 112;
            this.label10.Text = "抓图文件保留天数:";
            // 
            // numericUpDownGPSSaveDay
            // 
            this.numericUpDownGPSSaveDay.Location = new System.Drawing.Point(404, 327);
            this.numericUpDownGPSSaveDay.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownGPSSaveDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownGPSSaveDay.Name = "numericUpDownGPSSaveDay";
            this.numericUpDownGPSSaveDay.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownGPSSaveDay.TabIndex = 115;
            this.numericUpDownGPSSaveDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(291, 329);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 12);
            this.label11.TabIndex = 114;
            this.label11.Text = "GPS文件保留天数:";
            // 
            // listViewDiskInfo
            // 
            this.listViewDiskInfo.CheckBoxes = true;
            this.listViewDiskInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIfUse,
            this.columnHeaderName,
            this.columnHeaderUsed,
            this.columnHeaderTotal});
            this.listViewDiskInfo.FullRowSelect = true;
            this.listViewDiskInfo.GridLines = true;
            this.listViewDiskInfo.Location = new System.Drawing.Point(293, 631);
            this.listViewDiskInfo.MinimumSize = new System.Drawing.Size(300, 180);
            this.listViewDiskInfo.Name = "listViewDiskInfo";
            this.listViewDiskInfo.Size = new System.Drawing.Size(337, 181);
            this.listViewDiskInfo.TabIndex = 116;
            this.listViewDiskInfo.UseCompatibleStateImageBehavior = false;
            this.listViewDiskInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderIfUse
            // 
            this.columnHeaderIfUse.Text = "是否使用";
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "名称";
            // 
            // columnHeaderUsed
            // 
            this.columnHeaderUsed.Text = "总空间(MB)";
            this.columnHeaderUsed.Width = 100;
            // 
            // columnHeaderTotal
            // 
            this.columnHeaderTotal.Text = "剩余空间(MB)";
            this.columnHeaderTotal.Width = 100;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(291, 616);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 117;
            this.label12.Text = "存储器信息:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(291, 228);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 12);
            this.label13.TabIndex = 118;
            this.label13.Text = "磁盘预留空间:";
            // 
            // numbMinSpaceLimit
            // 
            this.numbMinSpaceLimit.Location = new System.Drawing.Point(404, 224);
            this.numbMinSpaceLimit.Maximum = new decimal(new int[] {
            102400,
            0,
            0,
            0});
            this.numbMinSpaceLimit.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numbMinSpaceLimit.Name = "numbMinSpaceLimit";
            this.numbMinSpaceLimit.Size = new System.Drawing.Size(120, 21);
            this.numbMinSpaceLimit.TabIndex = 119;
            this.numbMinSpaceLimit.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(526, 228);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 12);
            this.label14.TabIndex = 120;
            this.label14.Text = "(MB 100-102400)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(535, 205);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(161, 12);
            this.label15.TabIndex = 121;
            this.label15.Text = "(磁盘剩余空间小于预留空间)";
            // 
            // checkBoxSaveAllGPS
            // 
            this.checkBoxSaveAllGPS.Location = new System.Drawing.Point(532, 327);
            this.checkBoxSaveAllGPS.Name = "checkBoxSaveAllGPS";
            this.checkBoxSaveAllGPS.Size = new System.Drawing.Size(294, 24);
            this.checkBoxSaveAllGPS.TabIndex = 122;
            this.checkBoxSaveAllGPS.Text = "保存所有在线设备的GPS";
            this.checkBoxSaveAllGPS.UseVisualStyleBackColor = true;
            // 
            // groupBoxAutoSaveAVStream
            // 
            this.groupBoxAutoSaveAVStream.Controls.Add(this.checkBoxPuUpload);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.checkBoxSaveAVCallData);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.checkBoxSaveAllOpenAudio);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.checkBoxSaveAllOpenVideo);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.radioButtonSaveAll);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.radioButtonPuUpload);
            this.groupBoxAutoSaveAVStream.Controls.Add(this.radioButtonNoSaving);
            this.groupBoxAutoSaveAVStream.Location = new System.Drawing.Point(293, 357);
            this.groupBoxAutoSaveAVStream.Name = "groupBoxAutoSaveAVStream";
            this.groupBoxAutoSaveAVStream.Size = new System.Drawing.Size(337, 110);
            this.groupBoxAutoSaveAVStream.TabIndex = 123;
            this.groupBoxAutoSaveAVStream.TabStop = false;
            this.groupBoxAutoSaveAVStream.Text = "是否自动保存音视频";
            // 
            // checkBoxPuUpload
            // 
            this.checkBoxPuUpload.AutoSize = true;
            this.checkBoxPuUpload.Location = new System.Drawing.Point(18, 20);
            this.checkBoxPuUpload.Name = "checkBoxPuUpload";
            this.checkBoxPuUpload.Size = new System.Drawing.Size(168, 16);
            this.checkBoxPuUpload.TabIndex = 6;
            this.checkBoxPuUpload.Text = "自动保存设备主动上传视频";
            this.toolTipTextPrompt.SetToolTip(this.checkBoxPuUpload, "设备一键请求平台实时音视频录像");
            this.checkBoxPuUpload.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveAVCallData
            // 
            this.checkBoxSaveAVCallData.AutoSize = true;
            this.checkBoxSaveAVCallData.Location = new System.Drawing.Point(18, 86);
            this.checkBoxSaveAVCallData.Name = "checkBoxSaveAVCallData";
            this.checkBoxSaveAVCallData.Size = new System.Drawing.Size(180, 16);
            this.checkBoxSaveAVCallData.TabIndex = 6;
            this.checkBoxSaveAVCallData.Text = "自动保存音视频通话媒体数据";
            this.checkBoxSaveAVCallData.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveAllOpenAudio
            // 
            this.checkBoxSaveAllOpenAudio.AutoSize = true;
            this.checkBoxSaveAllOpenAudio.Location = new System.Drawing.Point(18, 63);
            this.checkBoxSaveAllOpenAudio.Name = "checkBoxSaveAllOpenAudio";
            this.checkBoxSaveAllOpenAudio.Size = new System.Drawing.Size(156, 16);
            this.checkBoxSaveAllOpenAudio.TabIndex = 6;
            this.checkBoxSaveAllOpenAudio.Text = "自动保存所有打开的音频";
            this.toolTipTextPrompt.SetToolTip(this.checkBoxSaveAllOpenAudio, "只打开视频不存储");
            this.checkBoxSaveAllOpenAudio.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveAllOpenVideo
            // 
            this.checkBoxSaveAllOpenVideo.AutoSize = true;
            this.checkBoxSaveAllOpenVideo.Location = new System.Drawing.Point(18, 41);
            this.checkBoxSaveAllOpenVideo.Name = "checkBoxSaveAllOpenVideo";
            this.checkBoxSaveAllOpenVideo.Size = new System.Drawing.Size(156, 16);
            this.checkBoxSaveAllOpenVideo.TabIndex = 6;
            this.checkBoxSaveAllOpenVideo.Text = "自动保存所有打开的视频";
            this.toolTipTextPrompt.SetToolTip(this.checkBoxSaveAllOpenVideo, "只打开音频不存储");
            this.checkBoxSaveAllOpenVideo.UseVisualStyleBackColor = true;
            // 
            // radioButtonSaveAll
            // 
            this.radioButtonSaveAll.Location = new System.Drawing.Point(18, 63);
            this.radioButtonSaveAll.Name = "radioButtonSaveAll";
            this.radioButtonSaveAll.Size = new System.Drawing.Size(0, 0);
            this.radioButtonSaveAll.TabIndex = 5;
            this.radioButtonSaveAll.TabStop = true;
            this.radioButtonSaveAll.Text = "主动保存所有打开的视频";
            this.radioButtonSaveAll.UseVisualStyleBackColor = true;
            this.radioButtonSaveAll.Visible = false;
            // 
            // radioButtonPuUpload
            // 
            this.radioButtonPuUpload.Location = new System.Drawing.Point(18, 41);
            this.radioButtonPuUpload.Name = "radioButtonPuUpload";
            this.radioButtonPuUpload.Size = new System.Drawing.Size(0, 0);
            this.radioButtonPuUpload.TabIndex = 4;
            this.radioButtonPuUpload.TabStop = true;
            this.radioButtonPuUpload.Text = "自动保存设备主动上传视频";
            this.radioButtonPuUpload.UseVisualStyleBackColor = true;
            this.radioButtonPuUpload.Visible = false;
            // 
            // radioButtonNoSaving
            // 
            this.radioButtonNoSaving.Location = new System.Drawing.Point(18, 19);
            this.radioButtonNoSaving.Name = "radioButtonNoSaving";
            this.radioButtonNoSaving.Size = new System.Drawing.Size(0, 0);
            this.radioButtonNoSaving.TabIndex = 3;
            this.radioButtonNoSaving.TabStop = true;
            this.radioButtonNoSaving.Text = "不保存";
            this.radioButtonNoSaving.UseVisualStyleBackColor = true;
            this.radioButtonNoSaving.Visible = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(118, 12);
            this.label18.TabIndex = 1;
            this.label18.Text = "下载文件并发数:";
            this.toolTipTextPrompt.SetToolTip(this.label18, "最大下载计划下载文件并发数");
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(118, 12);
            this.label17.TabIndex = 1;
            this.label17.Text = "网络传输总限速:";
            this.toolTipTextPrompt.SetToolTip(this.label17, "文件传输总限速，所有的文件传输在一起的限速，单位Kbytes。0-不限制");
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(4, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(118, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "最大传输并发数:";
            this.toolTipTextPrompt.SetToolTip(this.label16, "最大文件传输并发数，所有的文件传输在一起的总数。0-不限制.");
            // 
            // numericUpDownfileDownloadNum
            // 
            this.numericUpDownfileDownloadNum.Location = new System.Drawing.Point(130, 74);
            this.numericUpDownfileDownloadNum.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numericUpDownfileDownloadNum.Name = "numericUpDownfileDownloadNum";
            this.numericUpDownfileDownloadNum.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownfileDownloadNum.TabIndex = 0;
            this.toolTipTextPrompt.SetToolTip(this.numericUpDownfileDownloadNum, "最小值为5");
            // 
            // numericUpDownMaxTransConcur
            // 
            this.numericUpDownMaxTransConcur.Location = new System.Drawing.Point(130, 20);
            this.numericUpDownMaxTransConcur.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numericUpDownMaxTransConcur.Name = "numericUpDownMaxTransConcur";
            this.numericUpDownMaxTransConcur.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownMaxTransConcur.TabIndex = 0;
            this.toolTipTextPrompt.SetToolTip(this.numericUpDownMaxTransConcur, "最小值为10");
            // 
            // groupBoxFtp
            // 
            this.groupBoxFtp.Controls.Add(this.textBoxFtpTotalLimitSpeed);
            this.groupBoxFtp.Controls.Add(this.label19);
            this.groupBoxFtp.Controls.Add(this.label18);
            this.groupBoxFtp.Controls.Add(this.label17);
            this.groupBoxFtp.Controls.Add(this.label16);
            this.groupBoxFtp.Controls.Add(this.numericUpDownfileDownloadNum);
            this.groupBoxFtp.Controls.Add(this.numericUpDownMaxTransConcur);
            this.groupBoxFtp.Location = new System.Drawing.Point(293, 473);
            this.groupBoxFtp.Name = "groupBoxFtp";
            this.groupBoxFtp.Size = new System.Drawing.Size(337, 104);
            this.groupBoxFtp.TabIndex = 124;
            this.groupBoxFtp.TabStop = false;
            this.groupBoxFtp.Text = "文件传输";
            // 
            // textBoxFtpTotalLimitSpeed
            // 
            this.textBoxFtpTotalLimitSpeed.Location = new System.Drawing.Point(130, 47);
            this.textBoxFtpTotalLimitSpeed.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.textBoxFtpTotalLimitSpeed.Name = "textBoxFtpTotalLimitSpeed";
            this.textBoxFtpTotalLimitSpeed.Size = new System.Drawing.Size(120, 21);
            this.textBoxFtpTotalLimitSpeed.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(256, 49);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 3;
            this.label19.Text = "Kbytes";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(291, 594);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(83, 12);
            this.label20.TabIndex = 125;
            this.label20.Text = "录像文件格式:";
            // 
            // radioButtonMKV
            // 
            this.radioButtonMKV.AutoSize = true;
            this.radioButtonMKV.Checked = true;
            this.radioButtonMKV.Location = new System.Drawing.Point(380, 592);
            this.radioButtonMKV.Name = "radioButtonMKV";
            this.radioButtonMKV.Size = new System.Drawing.Size(41, 16);
            this.radioButtonMKV.TabIndex = 126;
            this.radioButtonMKV.TabStop = true;
            this.radioButtonMKV.Text = "MKV";
            this.radioButtonMKV.UseVisualStyleBackColor = true;
            // 
            // radioButtonMP4
            // 
            this.radioButtonMP4.AutoSize = true;
            this.radioButtonMP4.Location = new System.Drawing.Point(438, 592);
            this.radioButtonMP4.Name = "radioButtonMP4";
            this.radioButtonMP4.Size = new System.Drawing.Size(41, 16);
            this.radioButtonMP4.TabIndex = 127;
            this.radioButtonMP4.Text = "MP4";
            this.radioButtonMP4.UseVisualStyleBackColor = true;
            // 
            // NRU_Conf_Nru_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(800, 500);
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.radioButtonMP4);
            this.Controls.Add(this.radioButtonMKV);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.groupBoxAutoSaveAVStream);
            this.Controls.Add(this.checkBoxSaveAllGPS);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.numbMinSpaceLimit);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.listViewDiskInfo);
            this.Controls.Add(this.numericUpDownGPSSaveDay);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.numericUpDownCaptureSaveDay);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePickerSingleRecordTime);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numericUpDownVideoSaveDay);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxDiskOut);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxFirmVer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxSoftVer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxManufactor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.groupBoxFtp);
            this.Name = "NRU_Conf_Nru_Info";
            this.Size = new System.Drawing.Size(832, 900);
            this.Load += new System.EventHandler(this.NRU_Conf_Nru_Info_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoSaveDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCaptureSaveDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSSaveDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbMinSpaceLimit)).EndInit();
            this.groupBoxAutoSaveAVStream.ResumeLayout(false);
            this.groupBoxAutoSaveAVStream.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownfileDownloadNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTransConcur)).EndInit();
            this.groupBoxFtp.ResumeLayout(false);
            this.groupBoxFtp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFtpTotalLimitSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxManufactor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSoftVer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxFirmVer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxDiskOut;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownVideoSaveDay;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dateTimePickerSingleRecordTime;
        private System.Windows.Forms.NumericUpDown numericUpDownCaptureSaveDay;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownGPSSaveDay;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListView listViewDiskInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderUsed;
        private System.Windows.Forms.ColumnHeader columnHeaderTotal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numbMinSpaceLimit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ColumnHeader columnHeaderIfUse;
        private System.Windows.Forms.CheckBox checkBoxSaveAllGPS;
        private System.Windows.Forms.GroupBox groupBoxAutoSaveAVStream;
        private System.Windows.Forms.RadioButton radioButtonNoSaving;
        private System.Windows.Forms.RadioButton radioButtonPuUpload;
        private System.Windows.Forms.RadioButton radioButtonSaveAll;
        private System.Windows.Forms.CheckBox checkBoxPuUpload;
        private System.Windows.Forms.CheckBox checkBoxSaveAVCallData;
        private System.Windows.Forms.CheckBox checkBoxSaveAllOpenAudio;
        private System.Windows.Forms.CheckBox checkBoxSaveAllOpenVideo;
        private System.Windows.Forms.ToolTip toolTipTextPrompt;
        private System.Windows.Forms.GroupBox groupBoxFtp;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxTransConcur;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numericUpDownfileDownloadNum;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton radioButtonMKV;
        private System.Windows.Forms.RadioButton radioButtonMP4;
        private System.Windows.Forms.NumericUpDown textBoxFtpTotalLimitSpeed;
        private System.Windows.Forms.ToolTip toolTip1;


    }
}
