namespace SmartEyeManager
{
    partial class PuConf_PuServers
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_PuServers));
            this.tabPagePower = new System.Windows.Forms.TabPage();
            this.labelAlarm = new System.Windows.Forms.Label();
            this.LowBatteryAlarm_num = new System.Windows.Forms.NumericUpDown();
            this.LowBatteryAlarm_cb = new System.Windows.Forms.CheckBox();
            this.textBoxBatteryStatus = new System.Windows.Forms.TextBox();
            this.labelBatteryStatus = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.textBoxBatteryPower = new System.Windows.Forms.TextBox();
            this.labelBatteryPower = new System.Windows.Forms.Label();
            this.numericUpDownOffDelay = new System.Windows.Forms.NumericUpDown();
            this.checkBoxOnOff = new System.Windows.Forms.CheckBox();
            this.label102 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.puConf_TimeSlice_power = new SmartEyeManager.PUControlManager.PuConf_TimeSlice();
            this.tabPageServerTime = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox_LocalTimezone = new System.Windows.Forms.ComboBox();
            this.button_SetDeviceTime = new System.Windows.Forms.Button();
            this.dateTimePicker_DeviceTime = new System.Windows.Forms.DateTimePicker();
            this.label_DeviceTime = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.tNumEditBoxSyncInterval = new SelraRix.TNumEditBox();
            this.tNumEditBoxGPSTimeSourcePrior = new SelraRix.TNumEditBox();
            this.label76 = new System.Windows.Forms.Label();
            this.tNumEditBoxNTPTimeSourcePrior = new SelraRix.TNumEditBox();
            this.label73 = new System.Windows.Forms.Label();
            this.tNumEditBoxLocalTimezone = new SelraRix.TNumEditBox();
            this.tNumEditBoxNTPServerPort3 = new SelraRix.TNumEditBox();
            this.tNumEditBoxNTPServerPort2 = new SelraRix.TNumEditBox();
            this.tNumEditBoxNTPServerPort1 = new SelraRix.TNumEditBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBoxEnableDST = new System.Windows.Forms.CheckBox();
            this.textBoxNTPServerIP3 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxNTPServerIP2 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.textBoxNTPServerIP1 = new System.Windows.Forms.TextBox();
            this.checkBoxSyncImmediate = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabPagePuServer = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox_data_translate_style_reserve = new System.Windows.Forms.ComboBox();
            this.labelReserveTransType = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tNumEditBoxReservedMqttTimeOut = new SelraRix.TNumEditBox();
            this.labelReserveTimeout = new System.Windows.Forms.Label();
            this.tNumEditBoxReserveRegisterPort = new SelraRix.TNumEditBox();
            this.comboBoxReserveRegisterProtocol = new System.Windows.Forms.ComboBox();
            this.labelReserveIp = new System.Windows.Forms.Label();
            this.label1ReservePort = new System.Windows.Forms.Label();
            this.labelReserveProtto = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxReserveRegisterIP = new System.Windows.Forms.TextBox();
            this.comboBox_data_translate_style = new System.Windows.Forms.ComboBox();
            this.label_data_translate_style = new System.Windows.Forms.Label();
            this.rangeOfTime = new System.Windows.Forms.Label();
            this.tNumEditBoxMqttTimeOut = new SelraRix.TNumEditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tNumEditBoxUpdateServerPort = new SelraRix.TNumEditBox();
            this.tNumEditBoxRegisterPort = new SelraRix.TNumEditBox();
            this.comboBoxRegisterProtocol = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDDNSDynamicName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDDNSPassword = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxDDNSUserName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxDDNSAddr = new System.Windows.Forms.TextBox();
            this.textBoxUpdatePassword = new System.Windows.Forms.TextBox();
            this.textBoxDDNSProvider = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxUpdateProtocol = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.textBoxUpdateName = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBoxUsedDDNS = new System.Windows.Forms.CheckBox();
            this.textBoxUpdateServerIP = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.textBoxRegisterIP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControlPuServer = new System.Windows.Forms.TabControl();
            this.tabPageOnlineControl = new System.Windows.Forms.TabPage();
            this.numericUpDownOnlineTime = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_TriggerOnTime = new System.Windows.Forms.CheckBox();
            this.checkBox_TriggerPhone = new System.Windows.Forms.CheckBox();
            this.checkBox_TriggerSMS = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.radioButton_Other = new System.Windows.Forms.RadioButton();
            this.groupBox_PhoneNumber = new System.Windows.Forms.GroupBox();
            this.dataGridViewPhoneList = new System.Windows.Forms.DataGridView();
            this.ColumnPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxReply = new System.Windows.Forms.CheckBox();
            this.buttonPhoneDel = new System.Windows.Forms.Button();
            this.buttonPhoneAdd = new System.Windows.Forms.Button();
            this.textBoxSmsContent = new System.Windows.Forms.TextBox();
            this.textBoxPhoneNum = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.radioButton_PowerOnOnline = new System.Windows.Forms.RadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxRadio = new System.Windows.Forms.CheckBox();
            this.checkBoxWIFI = new System.Windows.Forms.CheckBox();
            this.checkBoxEthernet = new System.Windows.Forms.CheckBox();
            this.puConf_TimeSlice_OnlineControl = new SmartEyeManager.PUControlManager.PuConf_TimeSlice();
            this.tabPagePower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowBatteryAlarm_num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffDelay)).BeginInit();
            this.tabPageServerTime.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPagePuServer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControlPuServer.SuspendLayout();
            this.tabPageOnlineControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOnlineTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox_PhoneNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhoneList)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPagePower
            // 
            this.tabPagePower.AutoScroll = true;
            this.tabPagePower.Controls.Add(this.labelAlarm);
            this.tabPagePower.Controls.Add(this.LowBatteryAlarm_num);
            this.tabPagePower.Controls.Add(this.LowBatteryAlarm_cb);
            this.tabPagePower.Controls.Add(this.textBoxBatteryStatus);
            this.tabPagePower.Controls.Add(this.labelBatteryStatus);
            this.tabPagePower.Controls.Add(this.labelPercent);
            this.tabPagePower.Controls.Add(this.textBoxBatteryPower);
            this.tabPagePower.Controls.Add(this.labelBatteryPower);
            this.tabPagePower.Controls.Add(this.numericUpDownOffDelay);
            this.tabPagePower.Controls.Add(this.checkBoxOnOff);
            this.tabPagePower.Controls.Add(this.label102);
            this.tabPagePower.Controls.Add(this.label101);
            this.tabPagePower.Controls.Add(this.puConf_TimeSlice_power);
            this.tabPagePower.Location = new System.Drawing.Point(4, 22);
            this.tabPagePower.Name = "tabPagePower";
            this.tabPagePower.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePower.Size = new System.Drawing.Size(838, 767);
            this.tabPagePower.TabIndex = 2;
            this.tabPagePower.Text = "电源控制";
            this.tabPagePower.UseVisualStyleBackColor = true;
            // 
            // labelAlarm
            // 
            this.labelAlarm.AutoSize = true;
            this.labelAlarm.Location = new System.Drawing.Point(443, 74);
            this.labelAlarm.Name = "labelAlarm";
            this.labelAlarm.Size = new System.Drawing.Size(11, 12);
            this.labelAlarm.TabIndex = 14;
            this.labelAlarm.Text = "%";
            this.labelAlarm.Visible = false;
            // 
            // LowBatteryAlarm_num
            // 
            this.LowBatteryAlarm_num.Location = new System.Drawing.Point(360, 69);
            this.LowBatteryAlarm_num.Name = "LowBatteryAlarm_num";
            this.LowBatteryAlarm_num.Size = new System.Drawing.Size(77, 21);
            this.LowBatteryAlarm_num.TabIndex = 13;
            this.LowBatteryAlarm_num.Visible = false;
            // 
            // LowBatteryAlarm_cb
            // 
            this.LowBatteryAlarm_cb.AutoSize = true;
            this.LowBatteryAlarm_cb.Location = new System.Drawing.Point(178, 74);
            this.LowBatteryAlarm_cb.Name = "LowBatteryAlarm_cb";
            this.LowBatteryAlarm_cb.Size = new System.Drawing.Size(84, 16);
            this.LowBatteryAlarm_cb.TabIndex = 12;
            this.LowBatteryAlarm_cb.Text = "低电量报警";
            this.LowBatteryAlarm_cb.UseVisualStyleBackColor = true;
            this.LowBatteryAlarm_cb.CheckedChanged += new System.EventHandler(this.LowBatteryAlarm_CheckedChanged);
            // 
            // textBoxBatteryStatus
            // 
            this.textBoxBatteryStatus.Location = new System.Drawing.Point(606, 17);
            this.textBoxBatteryStatus.Name = "textBoxBatteryStatus";
            this.textBoxBatteryStatus.ReadOnly = true;
            this.textBoxBatteryStatus.Size = new System.Drawing.Size(82, 21);
            this.textBoxBatteryStatus.TabIndex = 11;
            // 
            // labelBatteryStatus
            // 
            this.labelBatteryStatus.Location = new System.Drawing.Point(447, 20);
            this.labelBatteryStatus.Name = "labelBatteryStatus";
            this.labelBatteryStatus.Size = new System.Drawing.Size(153, 12);
            this.labelBatteryStatus.TabIndex = 10;
            this.labelBatteryStatus.Text = "当前状态：";
            this.labelBatteryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(430, 20);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(11, 12);
            this.labelPercent.TabIndex = 9;
            this.labelPercent.Text = "%";
            // 
            // textBoxBatteryPower
            // 
            this.textBoxBatteryPower.Location = new System.Drawing.Point(360, 17);
            this.textBoxBatteryPower.Name = "textBoxBatteryPower";
            this.textBoxBatteryPower.ReadOnly = true;
            this.textBoxBatteryPower.Size = new System.Drawing.Size(64, 21);
            this.textBoxBatteryPower.TabIndex = 8;
            // 
            // labelBatteryPower
            // 
            this.labelBatteryPower.AutoSize = true;
            this.labelBatteryPower.Location = new System.Drawing.Point(276, 20);
            this.labelBatteryPower.Name = "labelBatteryPower";
            this.labelBatteryPower.Size = new System.Drawing.Size(65, 12);
            this.labelBatteryPower.TabIndex = 7;
            this.labelBatteryPower.Text = "当前电量：";
            // 
            // numericUpDownOffDelay
            // 
            this.numericUpDownOffDelay.Location = new System.Drawing.Point(129, 18);
            this.numericUpDownOffDelay.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownOffDelay.Name = "numericUpDownOffDelay";
            this.numericUpDownOffDelay.Size = new System.Drawing.Size(77, 21);
            this.numericUpDownOffDelay.TabIndex = 5;
            // 
            // checkBoxOnOff
            // 
            this.checkBoxOnOff.AutoSize = true;
            this.checkBoxOnOff.Location = new System.Drawing.Point(39, 74);
            this.checkBoxOnOff.Name = "checkBoxOnOff";
            this.checkBoxOnOff.Size = new System.Drawing.Size(84, 16);
            this.checkBoxOnOff.TabIndex = 4;
            this.checkBoxOnOff.Text = "定时开关机";
            this.checkBoxOnOff.UseVisualStyleBackColor = true;
            this.checkBoxOnOff.CheckedChanged += new System.EventHandler(this.checkBoxOnOff_CheckedChanged);
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(212, 20);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(17, 12);
            this.label102.TabIndex = 2;
            this.label102.Text = "秒";
            // 
            // label101
            // 
            this.label101.Location = new System.Drawing.Point(6, 20);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(117, 12);
            this.label101.TabIndex = 2;
            this.label101.Text = "ACC关机延时：";
            this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // puConf_TimeSlice_power
            // 
            this.puConf_TimeSlice_power.Location = new System.Drawing.Point(26, 114);
            this.puConf_TimeSlice_power.Name = "puConf_TimeSlice_power";
            this.puConf_TimeSlice_power.Size = new System.Drawing.Size(778, 293);
            this.puConf_TimeSlice_power.TabIndex = 6;
            // 
            // tabPageServerTime
            // 
            this.tabPageServerTime.AutoScroll = true;
            this.tabPageServerTime.Controls.Add(this.panel2);
            this.tabPageServerTime.Controls.Add(this.label44);
            this.tabPageServerTime.Controls.Add(this.pictureBox2);
            this.tabPageServerTime.Location = new System.Drawing.Point(4, 22);
            this.tabPageServerTime.Name = "tabPageServerTime";
            this.tabPageServerTime.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageServerTime.Size = new System.Drawing.Size(838, 767);
            this.tabPageServerTime.TabIndex = 1;
            this.tabPageServerTime.Text = "校时设置";
            this.tabPageServerTime.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.comboBox_LocalTimezone);
            this.panel2.Controls.Add(this.button_SetDeviceTime);
            this.panel2.Controls.Add(this.dateTimePicker_DeviceTime);
            this.panel2.Controls.Add(this.label_DeviceTime);
            this.panel2.Controls.Add(this.label72);
            this.panel2.Controls.Add(this.tNumEditBoxSyncInterval);
            this.panel2.Controls.Add(this.tNumEditBoxGPSTimeSourcePrior);
            this.panel2.Controls.Add(this.label76);
            this.panel2.Controls.Add(this.tNumEditBoxNTPTimeSourcePrior);
            this.panel2.Controls.Add(this.label73);
            this.panel2.Controls.Add(this.tNumEditBoxLocalTimezone);
            this.panel2.Controls.Add(this.tNumEditBoxNTPServerPort3);
            this.panel2.Controls.Add(this.tNumEditBoxNTPServerPort2);
            this.panel2.Controls.Add(this.tNumEditBoxNTPServerPort1);
            this.panel2.Controls.Add(this.label59);
            this.panel2.Controls.Add(this.label58);
            this.panel2.Controls.Add(this.label61);
            this.panel2.Controls.Add(this.label45);
            this.panel2.Controls.Add(this.label57);
            this.panel2.Controls.Add(this.label55);
            this.panel2.Controls.Add(this.label60);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label56);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.checkBoxEnableDST);
            this.panel2.Controls.Add(this.textBoxNTPServerIP3);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.textBoxNTPServerIP2);
            this.panel2.Controls.Add(this.label54);
            this.panel2.Controls.Add(this.textBoxNTPServerIP1);
            this.panel2.Controls.Add(this.checkBoxSyncImmediate);
            this.panel2.Location = new System.Drawing.Point(6, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(826, 431);
            this.panel2.TabIndex = 98;
            // 
            // comboBox_LocalTimezone
            // 
            this.comboBox_LocalTimezone.FormattingEnabled = true;
            this.comboBox_LocalTimezone.Location = new System.Drawing.Point(259, 257);
            this.comboBox_LocalTimezone.Name = "comboBox_LocalTimezone";
            this.comboBox_LocalTimezone.Size = new System.Drawing.Size(233, 20);
            this.comboBox_LocalTimezone.TabIndex = 45;
            // 
            // button_SetDeviceTime
            // 
            this.button_SetDeviceTime.Location = new System.Drawing.Point(345, 327);
            this.button_SetDeviceTime.Name = "button_SetDeviceTime";
            this.button_SetDeviceTime.Size = new System.Drawing.Size(75, 23);
            this.button_SetDeviceTime.TabIndex = 44;
            this.button_SetDeviceTime.Text = "校时";
            this.button_SetDeviceTime.UseVisualStyleBackColor = true;
            this.button_SetDeviceTime.Click += new System.EventHandler(this.button_SetDeviceTime_Click);
            // 
            // dateTimePicker_DeviceTime
            // 
            this.dateTimePicker_DeviceTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker_DeviceTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DeviceTime.Location = new System.Drawing.Point(172, 328);
            this.dateTimePicker_DeviceTime.Name = "dateTimePicker_DeviceTime";
            this.dateTimePicker_DeviceTime.Size = new System.Drawing.Size(167, 21);
            this.dateTimePicker_DeviceTime.TabIndex = 43;
            // 
            // label_DeviceTime
            // 
            this.label_DeviceTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label_DeviceTime.Location = new System.Drawing.Point(3, 331);
            this.label_DeviceTime.Name = "label_DeviceTime";
            this.label_DeviceTime.Size = new System.Drawing.Size(129, 14);
            this.label_DeviceTime.TabIndex = 42;
            this.label_DeviceTime.Text = "设备时间";
            this.label_DeviceTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(70, 168);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(83, 12);
            this.label72.TabIndex = 41;
            this.label72.Text = "(优先级1~100)";
            // 
            // tNumEditBoxSyncInterval
            // 
            this.tNumEditBoxSyncInterval.AllowedCharMode = 0;
            this.tNumEditBoxSyncInterval.AllowNegative = false;
            this.tNumEditBoxSyncInterval.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxSyncInterval.Location = new System.Drawing.Point(259, 223);
            this.tNumEditBoxSyncInterval.MaxByteLength = 3;
            this.tNumEditBoxSyncInterval.Name = "tNumEditBoxSyncInterval";
            this.tNumEditBoxSyncInterval.Size = new System.Drawing.Size(90, 21);
            this.tNumEditBoxSyncInterval.TabIndex = 40;
            // 
            // tNumEditBoxGPSTimeSourcePrior
            // 
            this.tNumEditBoxGPSTimeSourcePrior.AllowedCharMode = 0;
            this.tNumEditBoxGPSTimeSourcePrior.AllowNegative = false;
            this.tNumEditBoxGPSTimeSourcePrior.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxGPSTimeSourcePrior.Location = new System.Drawing.Point(259, 165);
            this.tNumEditBoxGPSTimeSourcePrior.MaxByteLength = 3;
            this.tNumEditBoxGPSTimeSourcePrior.Name = "tNumEditBoxGPSTimeSourcePrior";
            this.tNumEditBoxGPSTimeSourcePrior.Size = new System.Drawing.Size(48, 21);
            this.tNumEditBoxGPSTimeSourcePrior.TabIndex = 39;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(170, 168);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(59, 12);
            this.label76.TabIndex = 38;
            this.label76.Text = "GPS优先级";
            // 
            // tNumEditBoxNTPTimeSourcePrior
            // 
            this.tNumEditBoxNTPTimeSourcePrior.AllowedCharMode = 0;
            this.tNumEditBoxNTPTimeSourcePrior.AllowNegative = false;
            this.tNumEditBoxNTPTimeSourcePrior.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxNTPTimeSourcePrior.Location = new System.Drawing.Point(259, 138);
            this.tNumEditBoxNTPTimeSourcePrior.MaxByteLength = 3;
            this.tNumEditBoxNTPTimeSourcePrior.Name = "tNumEditBoxNTPTimeSourcePrior";
            this.tNumEditBoxNTPTimeSourcePrior.Size = new System.Drawing.Size(48, 21);
            this.tNumEditBoxNTPTimeSourcePrior.TabIndex = 37;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(170, 141);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(59, 12);
            this.label73.TabIndex = 36;
            this.label73.Text = "NTP优先级";
            // 
            // tNumEditBoxLocalTimezone
            // 
            this.tNumEditBoxLocalTimezone.AllowedCharMode = 0;
            this.tNumEditBoxLocalTimezone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxLocalTimezone.Location = new System.Drawing.Point(259, 283);
            this.tNumEditBoxLocalTimezone.MaxByteLength = 3;
            this.tNumEditBoxLocalTimezone.Name = "tNumEditBoxLocalTimezone";
            this.tNumEditBoxLocalTimezone.Size = new System.Drawing.Size(96, 21);
            this.tNumEditBoxLocalTimezone.TabIndex = 35;
            // 
            // tNumEditBoxNTPServerPort3
            // 
            this.tNumEditBoxNTPServerPort3.AllowedCharMode = 0;
            this.tNumEditBoxNTPServerPort3.AllowNegative = false;
            this.tNumEditBoxNTPServerPort3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxNTPServerPort3.Location = new System.Drawing.Point(498, 90);
            this.tNumEditBoxNTPServerPort3.MaxByteLength = 5;
            this.tNumEditBoxNTPServerPort3.Name = "tNumEditBoxNTPServerPort3";
            this.tNumEditBoxNTPServerPort3.Size = new System.Drawing.Size(48, 21);
            this.tNumEditBoxNTPServerPort3.TabIndex = 33;
            // 
            // tNumEditBoxNTPServerPort2
            // 
            this.tNumEditBoxNTPServerPort2.AllowedCharMode = 0;
            this.tNumEditBoxNTPServerPort2.AllowNegative = false;
            this.tNumEditBoxNTPServerPort2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxNTPServerPort2.Location = new System.Drawing.Point(498, 54);
            this.tNumEditBoxNTPServerPort2.MaxByteLength = 5;
            this.tNumEditBoxNTPServerPort2.Name = "tNumEditBoxNTPServerPort2";
            this.tNumEditBoxNTPServerPort2.Size = new System.Drawing.Size(48, 21);
            this.tNumEditBoxNTPServerPort2.TabIndex = 32;
            // 
            // tNumEditBoxNTPServerPort1
            // 
            this.tNumEditBoxNTPServerPort1.AllowedCharMode = 0;
            this.tNumEditBoxNTPServerPort1.AllowNegative = false;
            this.tNumEditBoxNTPServerPort1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxNTPServerPort1.Location = new System.Drawing.Point(498, 18);
            this.tNumEditBoxNTPServerPort1.MaxByteLength = 5;
            this.tNumEditBoxNTPServerPort1.Name = "tNumEditBoxNTPServerPort1";
            this.tNumEditBoxNTPServerPort1.Size = new System.Drawing.Size(48, 21);
            this.tNumEditBoxNTPServerPort1.TabIndex = 31;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(170, 21);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(83, 12);
            this.label59.TabIndex = 0;
            this.label59.Text = "服务器1地址：";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(451, 21);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(41, 12);
            this.label58.TabIndex = 2;
            this.label58.Text = "端口：";
            // 
            // label61
            // 
            this.label61.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label61.Location = new System.Drawing.Point(3, 141);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(129, 14);
            this.label61.TabIndex = 30;
            this.label61.Text = "时间源优先级";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label45.Location = new System.Drawing.Point(3, 19);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(129, 14);
            this.label45.TabIndex = 8;
            this.label45.Text = "NTP服务器";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(170, 57);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(83, 12);
            this.label57.TabIndex = 0;
            this.label57.Text = "服务器2地址：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(170, 93);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(83, 12);
            this.label55.TabIndex = 0;
            this.label55.Text = "服务器3地址：";
            // 
            // label60
            // 
            this.label60.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label60.Location = new System.Drawing.Point(3, 226);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(129, 14);
            this.label60.TabIndex = 28;
            this.label60.Text = "其它";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(404, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "(分钟)";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(451, 57);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 2;
            this.label56.Text = "端口：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(170, 260);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 18;
            this.label20.Text = "本地时区：";
            // 
            // checkBoxEnableDST
            // 
            this.checkBoxEnableDST.AutoSize = true;
            this.checkBoxEnableDST.Location = new System.Drawing.Point(498, 256);
            this.checkBoxEnableDST.Name = "checkBoxEnableDST";
            this.checkBoxEnableDST.Size = new System.Drawing.Size(84, 16);
            this.checkBoxEnableDST.TabIndex = 19;
            this.checkBoxEnableDST.Text = "启用夏令时";
            this.checkBoxEnableDST.UseVisualStyleBackColor = true;
            // 
            // textBoxNTPServerIP3
            // 
            this.textBoxNTPServerIP3.Location = new System.Drawing.Point(259, 90);
            this.textBoxNTPServerIP3.MaxLength = 127;
            this.textBoxNTPServerIP3.Name = "textBoxNTPServerIP3";
            this.textBoxNTPServerIP3.Size = new System.Drawing.Size(186, 21);
            this.textBoxNTPServerIP3.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(170, 226);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "同步时间间隔：";
            // 
            // textBoxNTPServerIP2
            // 
            this.textBoxNTPServerIP2.Location = new System.Drawing.Point(259, 54);
            this.textBoxNTPServerIP2.MaxLength = 127;
            this.textBoxNTPServerIP2.Name = "textBoxNTPServerIP2";
            this.textBoxNTPServerIP2.Size = new System.Drawing.Size(186, 21);
            this.textBoxNTPServerIP2.TabIndex = 1;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(451, 93);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 2;
            this.label54.Text = "端口：";
            // 
            // textBoxNTPServerIP1
            // 
            this.textBoxNTPServerIP1.Location = new System.Drawing.Point(259, 18);
            this.textBoxNTPServerIP1.MaxLength = 127;
            this.textBoxNTPServerIP1.Name = "textBoxNTPServerIP1";
            this.textBoxNTPServerIP1.Size = new System.Drawing.Size(186, 21);
            this.textBoxNTPServerIP1.TabIndex = 1;
            // 
            // checkBoxSyncImmediate
            // 
            this.checkBoxSyncImmediate.AutoSize = true;
            this.checkBoxSyncImmediate.Location = new System.Drawing.Point(498, 222);
            this.checkBoxSyncImmediate.Name = "checkBoxSyncImmediate";
            this.checkBoxSyncImmediate.Size = new System.Drawing.Size(72, 16);
            this.checkBoxSyncImmediate.TabIndex = 22;
            this.checkBoxSyncImmediate.Text = "立即同步";
            this.checkBoxSyncImmediate.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label44.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label44.Location = new System.Drawing.Point(70, 21);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(89, 19);
            this.label44.TabIndex = 96;
            this.label44.Text = "校时设置";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(29, 6);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(35, 34);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 97;
            this.pictureBox2.TabStop = false;
            // 
            // tabPagePuServer
            // 
            this.tabPagePuServer.AutoScroll = true;
            this.tabPagePuServer.Controls.Add(this.panel1);
            this.tabPagePuServer.Controls.Add(this.label10);
            this.tabPagePuServer.Controls.Add(this.pictureBox1);
            this.tabPagePuServer.Location = new System.Drawing.Point(4, 22);
            this.tabPagePuServer.Name = "tabPagePuServer";
            this.tabPagePuServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePuServer.Size = new System.Drawing.Size(838, 767);
            this.tabPagePuServer.TabIndex = 0;
            this.tabPagePuServer.Text = "服务器设置";
            this.tabPagePuServer.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.comboBox_data_translate_style_reserve);
            this.panel1.Controls.Add(this.labelReserveTransType);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.tNumEditBoxReservedMqttTimeOut);
            this.panel1.Controls.Add(this.labelReserveTimeout);
            this.panel1.Controls.Add(this.tNumEditBoxReserveRegisterPort);
            this.panel1.Controls.Add(this.comboBoxReserveRegisterProtocol);
            this.panel1.Controls.Add(this.labelReserveIp);
            this.panel1.Controls.Add(this.label1ReservePort);
            this.panel1.Controls.Add(this.labelReserveProtto);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.textBoxReserveRegisterIP);
            this.panel1.Controls.Add(this.comboBox_data_translate_style);
            this.panel1.Controls.Add(this.label_data_translate_style);
            this.panel1.Controls.Add(this.rangeOfTime);
            this.panel1.Controls.Add(this.tNumEditBoxMqttTimeOut);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.tNumEditBoxUpdateServerPort);
            this.panel1.Controls.Add(this.tNumEditBoxRegisterPort);
            this.panel1.Controls.Add(this.comboBoxRegisterProtocol);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxDDNSDynamicName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxDDNSPassword);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.textBoxDDNSUserName);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.textBoxDDNSAddr);
            this.panel1.Controls.Add(this.textBoxUpdatePassword);
            this.panel1.Controls.Add(this.textBoxDDNSProvider);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label53);
            this.panel1.Controls.Add(this.comboBoxUpdateProtocol);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.textBoxUpdateName);
            this.panel1.Controls.Add(this.label51);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.checkBoxUsedDDNS);
            this.panel1.Controls.Add(this.textBoxUpdateServerIP);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.textBoxRegisterIP);
            this.panel1.Location = new System.Drawing.Point(6, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 718);
            this.panel1.TabIndex = 97;
            // 
            // comboBox_data_translate_style_reserve
            // 
            this.comboBox_data_translate_style_reserve.FormattingEnabled = true;
            this.comboBox_data_translate_style_reserve.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.comboBox_data_translate_style_reserve.Location = new System.Drawing.Point(327, 311);
            this.comboBox_data_translate_style_reserve.Name = "comboBox_data_translate_style_reserve";
            this.comboBox_data_translate_style_reserve.Size = new System.Drawing.Size(218, 20);
            this.comboBox_data_translate_style_reserve.TabIndex = 41;
            // 
            // labelReserveTransType
            // 
            this.labelReserveTransType.Location = new System.Drawing.Point(173, 313);
            this.labelReserveTransType.Name = "labelReserveTransType";
            this.labelReserveTransType.Size = new System.Drawing.Size(131, 12);
            this.labelReserveTransType.TabIndex = 39;
            this.labelReserveTransType.Text = "数据传输方式：";
            this.labelReserveTransType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(553, 287);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 12);
            this.label7.TabIndex = 38;
            this.label7.Text = "（40~200s）";
            // 
            // tNumEditBoxReservedMqttTimeOut
            // 
            this.tNumEditBoxReservedMqttTimeOut.AllowedCharMode = 0;
            this.tNumEditBoxReservedMqttTimeOut.AllowNegative = false;
            this.tNumEditBoxReservedMqttTimeOut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxReservedMqttTimeOut.Location = new System.Drawing.Point(329, 284);
            this.tNumEditBoxReservedMqttTimeOut.MaxByteLength = 5;
            this.tNumEditBoxReservedMqttTimeOut.Name = "tNumEditBoxReservedMqttTimeOut";
            this.tNumEditBoxReservedMqttTimeOut.Size = new System.Drawing.Size(218, 21);
            this.tNumEditBoxReservedMqttTimeOut.TabIndex = 37;
            // 
            // labelReserveTimeout
            // 
            this.labelReserveTimeout.Location = new System.Drawing.Point(171, 284);
            this.labelReserveTimeout.Name = "labelReserveTimeout";
            this.labelReserveTimeout.Size = new System.Drawing.Size(133, 12);
            this.labelReserveTimeout.TabIndex = 36;
            this.labelReserveTimeout.Text = "心跳超时时间：";
            this.labelReserveTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNumEditBoxReserveRegisterPort
            // 
            this.tNumEditBoxReserveRegisterPort.AllowedCharMode = 0;
            this.tNumEditBoxReserveRegisterPort.AllowNegative = false;
            this.tNumEditBoxReserveRegisterPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxReserveRegisterPort.Location = new System.Drawing.Point(329, 219);
            this.tNumEditBoxReserveRegisterPort.MaxByteLength = 5;
            this.tNumEditBoxReserveRegisterPort.Name = "tNumEditBoxReserveRegisterPort";
            this.tNumEditBoxReserveRegisterPort.Size = new System.Drawing.Size(218, 21);
            this.tNumEditBoxReserveRegisterPort.TabIndex = 35;
            // 
            // comboBoxReserveRegisterProtocol
            // 
            this.comboBoxReserveRegisterProtocol.FormattingEnabled = true;
            this.comboBoxReserveRegisterProtocol.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.comboBoxReserveRegisterProtocol.Location = new System.Drawing.Point(329, 252);
            this.comboBoxReserveRegisterProtocol.Name = "comboBoxReserveRegisterProtocol";
            this.comboBoxReserveRegisterProtocol.Size = new System.Drawing.Size(218, 20);
            this.comboBoxReserveRegisterProtocol.TabIndex = 33;
            // 
            // labelReserveIp
            // 
            this.labelReserveIp.Location = new System.Drawing.Point(169, 190);
            this.labelReserveIp.Name = "labelReserveIp";
            this.labelReserveIp.Size = new System.Drawing.Size(135, 12);
            this.labelReserveIp.TabIndex = 29;
            this.labelReserveIp.Text = "服务器IP(域名)：";
            this.labelReserveIp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1ReservePort
            // 
            this.label1ReservePort.Location = new System.Drawing.Point(171, 222);
            this.label1ReservePort.Name = "label1ReservePort";
            this.label1ReservePort.Size = new System.Drawing.Size(133, 12);
            this.label1ReservePort.TabIndex = 30;
            this.label1ReservePort.Text = "服务器端口：";
            this.label1ReservePort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelReserveProtto
            // 
            this.labelReserveProtto.Location = new System.Drawing.Point(171, 252);
            this.labelReserveProtto.Name = "labelReserveProtto";
            this.labelReserveProtto.Size = new System.Drawing.Size(133, 12);
            this.labelReserveProtto.TabIndex = 32;
            this.labelReserveProtto.Text = "协议类型：";
            this.labelReserveProtto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(10, 188);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(162, 14);
            this.label23.TabIndex = 34;
            this.label23.Text = "备用注册服务器";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxReserveRegisterIP
            // 
            this.textBoxReserveRegisterIP.Location = new System.Drawing.Point(329, 188);
            this.textBoxReserveRegisterIP.MaxLength = 127;
            this.textBoxReserveRegisterIP.Name = "textBoxReserveRegisterIP";
            this.textBoxReserveRegisterIP.Size = new System.Drawing.Size(218, 21);
            this.textBoxReserveRegisterIP.TabIndex = 31;
            // 
            // comboBox_data_translate_style
            // 
            this.comboBox_data_translate_style.FormattingEnabled = true;
            this.comboBox_data_translate_style.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.comboBox_data_translate_style.Location = new System.Drawing.Point(329, 152);
            this.comboBox_data_translate_style.Name = "comboBox_data_translate_style";
            this.comboBox_data_translate_style.Size = new System.Drawing.Size(218, 20);
            this.comboBox_data_translate_style.TabIndex = 28;
            // 
            // label_data_translate_style
            // 
            this.label_data_translate_style.Location = new System.Drawing.Point(179, 155);
            this.label_data_translate_style.Name = "label_data_translate_style";
            this.label_data_translate_style.Size = new System.Drawing.Size(125, 12);
            this.label_data_translate_style.TabIndex = 27;
            this.label_data_translate_style.Text = "数据传输方式：";
            this.label_data_translate_style.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rangeOfTime
            // 
            this.rangeOfTime.AutoSize = true;
            this.rangeOfTime.Location = new System.Drawing.Point(553, 129);
            this.rangeOfTime.Name = "rangeOfTime";
            this.rangeOfTime.Size = new System.Drawing.Size(71, 12);
            this.rangeOfTime.TabIndex = 26;
            this.rangeOfTime.Text = "（40~200s）";
            // 
            // tNumEditBoxMqttTimeOut
            // 
            this.tNumEditBoxMqttTimeOut.AllowedCharMode = 0;
            this.tNumEditBoxMqttTimeOut.AllowNegative = false;
            this.tNumEditBoxMqttTimeOut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxMqttTimeOut.Location = new System.Drawing.Point(329, 126);
            this.tNumEditBoxMqttTimeOut.MaxByteLength = 5;
            this.tNumEditBoxMqttTimeOut.Name = "tNumEditBoxMqttTimeOut";
            this.tNumEditBoxMqttTimeOut.Size = new System.Drawing.Size(218, 21);
            this.tNumEditBoxMqttTimeOut.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(179, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "心跳超时时间：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNumEditBoxUpdateServerPort
            // 
            this.tNumEditBoxUpdateServerPort.AllowedCharMode = 0;
            this.tNumEditBoxUpdateServerPort.AllowNegative = false;
            this.tNumEditBoxUpdateServerPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxUpdateServerPort.Location = new System.Drawing.Point(329, 379);
            this.tNumEditBoxUpdateServerPort.MaxByteLength = 5;
            this.tNumEditBoxUpdateServerPort.Name = "tNumEditBoxUpdateServerPort";
            this.tNumEditBoxUpdateServerPort.Size = new System.Drawing.Size(218, 21);
            this.tNumEditBoxUpdateServerPort.TabIndex = 23;
            // 
            // tNumEditBoxRegisterPort
            // 
            this.tNumEditBoxRegisterPort.AllowedCharMode = 0;
            this.tNumEditBoxRegisterPort.AllowNegative = false;
            this.tNumEditBoxRegisterPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxRegisterPort.Location = new System.Drawing.Point(329, 61);
            this.tNumEditBoxRegisterPort.MaxByteLength = 5;
            this.tNumEditBoxRegisterPort.Name = "tNumEditBoxRegisterPort";
            this.tNumEditBoxRegisterPort.Size = new System.Drawing.Size(218, 21);
            this.tNumEditBoxRegisterPort.TabIndex = 22;
            // 
            // comboBoxRegisterProtocol
            // 
            this.comboBoxRegisterProtocol.FormattingEnabled = true;
            this.comboBoxRegisterProtocol.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.comboBoxRegisterProtocol.Location = new System.Drawing.Point(329, 94);
            this.comboBoxRegisterProtocol.Name = "comboBoxRegisterProtocol";
            this.comboBoxRegisterProtocol.Size = new System.Drawing.Size(218, 20);
            this.comboBoxRegisterProtocol.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(167, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "服务器IP(域名)：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDDNSDynamicName
            // 
            this.textBoxDDNSDynamicName.Location = new System.Drawing.Point(327, 667);
            this.textBoxDDNSDynamicName.MaxLength = 127;
            this.textBoxDDNSDynamicName.Name = "textBoxDDNSDynamicName";
            this.textBoxDDNSDynamicName.Size = new System.Drawing.Size(218, 21);
            this.textBoxDDNSDynamicName.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(191, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "服务器端口：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDDNSPassword
            // 
            this.textBoxDDNSPassword.Location = new System.Drawing.Point(327, 637);
            this.textBoxDDNSPassword.MaxLength = 31;
            this.textBoxDDNSPassword.Name = "textBoxDDNSPassword";
            this.textBoxDDNSPassword.PasswordChar = '*';
            this.textBoxDDNSPassword.Size = new System.Drawing.Size(218, 21);
            this.textBoxDDNSPassword.TabIndex = 9;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(169, 351);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(135, 12);
            this.label14.TabIndex = 10;
            this.label14.Text = "服务器IP(域名)：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDDNSUserName
            // 
            this.textBoxDDNSUserName.Location = new System.Drawing.Point(327, 605);
            this.textBoxDDNSUserName.MaxLength = 31;
            this.textBoxDDNSUserName.Name = "textBoxDDNSUserName";
            this.textBoxDDNSUserName.Size = new System.Drawing.Size(218, 21);
            this.textBoxDDNSUserName.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(175, 382);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(129, 12);
            this.label13.TabIndex = 11;
            this.label13.Text = "服务器端口：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDDNSAddr
            // 
            this.textBoxDDNSAddr.Location = new System.Drawing.Point(327, 575);
            this.textBoxDDNSAddr.MaxLength = 127;
            this.textBoxDDNSAddr.Name = "textBoxDDNSAddr";
            this.textBoxDDNSAddr.Size = new System.Drawing.Size(218, 21);
            this.textBoxDDNSAddr.TabIndex = 7;
            // 
            // textBoxUpdatePassword
            // 
            this.textBoxUpdatePassword.Location = new System.Drawing.Point(329, 440);
            this.textBoxUpdatePassword.MaxLength = 31;
            this.textBoxUpdatePassword.Name = "textBoxUpdatePassword";
            this.textBoxUpdatePassword.PasswordChar = '*';
            this.textBoxUpdatePassword.Size = new System.Drawing.Size(218, 21);
            this.textBoxUpdatePassword.TabIndex = 19;
            // 
            // textBoxDDNSProvider
            // 
            this.textBoxDDNSProvider.Location = new System.Drawing.Point(327, 544);
            this.textBoxDDNSProvider.MaxLength = 63;
            this.textBoxDDNSProvider.Name = "textBoxDDNSProvider";
            this.textBoxDDNSProvider.Size = new System.Drawing.Size(218, 21);
            this.textBoxDDNSProvider.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(203, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "协议类型：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label43.Location = new System.Drawing.Point(13, 514);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(159, 14);
            this.label43.TabIndex = 21;
            this.label43.Text = "动态域名";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(171, 474);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(133, 12);
            this.label12.TabIndex = 14;
            this.label12.Text = "协议类型：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(201, 671);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(101, 12);
            this.label53.TabIndex = 5;
            this.label53.Text = "申请的动态域名：";
            // 
            // comboBoxUpdateProtocol
            // 
            this.comboBoxUpdateProtocol.FormattingEnabled = true;
            this.comboBoxUpdateProtocol.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this.comboBoxUpdateProtocol.Location = new System.Drawing.Point(329, 472);
            this.comboBoxUpdateProtocol.Name = "comboBoxUpdateProtocol";
            this.comboBoxUpdateProtocol.Size = new System.Drawing.Size(218, 20);
            this.comboBoxUpdateProtocol.TabIndex = 15;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(177, 640);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(125, 12);
            this.label52.TabIndex = 4;
            this.label52.Text = "动态域名服务器密码：";
            // 
            // textBoxUpdateName
            // 
            this.textBoxUpdateName.Location = new System.Drawing.Point(329, 410);
            this.textBoxUpdateName.MaxLength = 31;
            this.textBoxUpdateName.Name = "textBoxUpdateName";
            this.textBoxUpdateName.Size = new System.Drawing.Size(218, 21);
            this.textBoxUpdateName.TabIndex = 18;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(165, 605);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(137, 12);
            this.label51.TabIndex = 3;
            this.label51.Text = "动态域名服务器用户名：";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(173, 412);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(131, 12);
            this.label15.TabIndex = 16;
            this.label15.Text = "用户名：";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(177, 578);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(125, 12);
            this.label19.TabIndex = 2;
            this.label19.Text = "动态域名服务器地址：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(201, 546);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(101, 12);
            this.label18.TabIndex = 1;
            this.label18.Text = "动态域名提供商：";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(13, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(159, 14);
            this.label21.TabIndex = 10;
            this.label21.Text = "注册服务器";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxUsedDDNS
            // 
            this.checkBoxUsedDDNS.AutoSize = true;
            this.checkBoxUsedDDNS.Location = new System.Drawing.Point(206, 511);
            this.checkBoxUsedDDNS.Name = "checkBoxUsedDDNS";
            this.checkBoxUsedDDNS.Size = new System.Drawing.Size(96, 16);
            this.checkBoxUsedDDNS.TabIndex = 0;
            this.checkBoxUsedDDNS.Text = "启用动态域名";
            this.checkBoxUsedDDNS.UseVisualStyleBackColor = true;
            this.checkBoxUsedDDNS.CheckedChanged += new System.EventHandler(this.checkBoxUsedDDNS_CheckedChanged);
            // 
            // textBoxUpdateServerIP
            // 
            this.textBoxUpdateServerIP.Location = new System.Drawing.Point(329, 348);
            this.textBoxUpdateServerIP.MaxLength = 127;
            this.textBoxUpdateServerIP.Name = "textBoxUpdateServerIP";
            this.textBoxUpdateServerIP.Size = new System.Drawing.Size(218, 21);
            this.textBoxUpdateServerIP.TabIndex = 12;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(171, 444);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(133, 12);
            this.label17.TabIndex = 17;
            this.label17.Text = "密码：";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label42.Location = new System.Drawing.Point(13, 349);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(159, 14);
            this.label42.TabIndex = 12;
            this.label42.Text = "升级服务器";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxRegisterIP
            // 
            this.textBoxRegisterIP.Location = new System.Drawing.Point(329, 30);
            this.textBoxRegisterIP.MaxLength = 127;
            this.textBoxRegisterIP.Name = "textBoxRegisterIP";
            this.textBoxRegisterIP.Size = new System.Drawing.Size(218, 21);
            this.textBoxRegisterIP.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label10.Location = new System.Drawing.Point(70, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(109, 19);
            this.label10.TabIndex = 95;
            this.label10.Text = "服务器设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 96;
            this.pictureBox1.TabStop = false;
            // 
            // tabControlPuServer
            // 
            this.tabControlPuServer.Controls.Add(this.tabPagePuServer);
            this.tabControlPuServer.Controls.Add(this.tabPageServerTime);
            this.tabControlPuServer.Controls.Add(this.tabPagePower);
            this.tabControlPuServer.Controls.Add(this.tabPageOnlineControl);
            this.tabControlPuServer.Location = new System.Drawing.Point(10, 42);
            this.tabControlPuServer.Name = "tabControlPuServer";
            this.tabControlPuServer.SelectedIndex = 0;
            this.tabControlPuServer.Size = new System.Drawing.Size(846, 793);
            this.tabControlPuServer.TabIndex = 98;
            // 
            // tabPageOnlineControl
            // 
            this.tabPageOnlineControl.AutoScroll = true;
            this.tabPageOnlineControl.Controls.Add(this.numericUpDownOnlineTime);
            this.tabPageOnlineControl.Controls.Add(this.groupBox1);
            this.tabPageOnlineControl.Controls.Add(this.label30);
            this.tabPageOnlineControl.Controls.Add(this.radioButton_Other);
            this.tabPageOnlineControl.Controls.Add(this.groupBox_PhoneNumber);
            this.tabPageOnlineControl.Controls.Add(this.radioButton_PowerOnOnline);
            this.tabPageOnlineControl.Controls.Add(this.label25);
            this.tabPageOnlineControl.Controls.Add(this.groupBox3);
            this.tabPageOnlineControl.Controls.Add(this.puConf_TimeSlice_OnlineControl);
            this.tabPageOnlineControl.Location = new System.Drawing.Point(4, 22);
            this.tabPageOnlineControl.Name = "tabPageOnlineControl";
            this.tabPageOnlineControl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnlineControl.Size = new System.Drawing.Size(838, 767);
            this.tabPageOnlineControl.TabIndex = 4;
            this.tabPageOnlineControl.Text = "上线控制";
            this.tabPageOnlineControl.UseVisualStyleBackColor = true;
            // 
            // numericUpDownOnlineTime
            // 
            this.numericUpDownOnlineTime.Location = new System.Drawing.Point(722, 271);
            this.numericUpDownOnlineTime.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numericUpDownOnlineTime.Name = "numericUpDownOnlineTime";
            this.numericUpDownOnlineTime.Size = new System.Drawing.Size(63, 21);
            this.numericUpDownOnlineTime.TabIndex = 27;
            this.numericUpDownOnlineTime.ValueChanged += new System.EventHandler(this.numericUpDownOnlineTime_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox1.Controls.Add(this.checkBox_TriggerOnTime);
            this.groupBox1.Controls.Add(this.checkBox_TriggerPhone);
            this.groupBox1.Controls.Add(this.checkBox_TriggerSMS);
            this.groupBox1.Location = new System.Drawing.Point(716, 148);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(100, 96);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "上线控制";
            // 
            // checkBox_TriggerOnTime
            // 
            this.checkBox_TriggerOnTime.AutoSize = true;
            this.checkBox_TriggerOnTime.Location = new System.Drawing.Point(18, 37);
            this.checkBox_TriggerOnTime.Name = "checkBox_TriggerOnTime";
            this.checkBox_TriggerOnTime.Size = new System.Drawing.Size(48, 16);
            this.checkBox_TriggerOnTime.TabIndex = 0;
            this.checkBox_TriggerOnTime.Text = "定时";
            this.checkBox_TriggerOnTime.UseVisualStyleBackColor = true;
            this.checkBox_TriggerOnTime.CheckedChanged += new System.EventHandler(this.checkBox_TriggerOnTime_CheckedChanged);
            // 
            // checkBox_TriggerPhone
            // 
            this.checkBox_TriggerPhone.AutoSize = true;
            this.checkBox_TriggerPhone.Location = new System.Drawing.Point(19, 16);
            this.checkBox_TriggerPhone.Name = "checkBox_TriggerPhone";
            this.checkBox_TriggerPhone.Size = new System.Drawing.Size(48, 16);
            this.checkBox_TriggerPhone.TabIndex = 0;
            this.checkBox_TriggerPhone.Text = "来电";
            this.checkBox_TriggerPhone.UseVisualStyleBackColor = true;
            this.checkBox_TriggerPhone.Visible = false;
            // 
            // checkBox_TriggerSMS
            // 
            this.checkBox_TriggerSMS.AutoSize = true;
            this.checkBox_TriggerSMS.Location = new System.Drawing.Point(18, 59);
            this.checkBox_TriggerSMS.Name = "checkBox_TriggerSMS";
            this.checkBox_TriggerSMS.Size = new System.Drawing.Size(48, 16);
            this.checkBox_TriggerSMS.TabIndex = 0;
            this.checkBox_TriggerSMS.Text = "短信";
            this.checkBox_TriggerSMS.UseVisualStyleBackColor = true;
            this.checkBox_TriggerSMS.CheckedChanged += new System.EventHandler(this.checkBox_TriggerOnTime_CheckedChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label30.Location = new System.Drawing.Point(791, 273);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(17, 12);
            this.label30.TabIndex = 9;
            this.label30.Text = "秒";
            // 
            // radioButton_Other
            // 
            this.radioButton_Other.AutoSize = true;
            this.radioButton_Other.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radioButton_Other.Checked = true;
            this.radioButton_Other.Location = new System.Drawing.Point(694, 466);
            this.radioButton_Other.Name = "radioButton_Other";
            this.radioButton_Other.Size = new System.Drawing.Size(71, 16);
            this.radioButton_Other.TabIndex = 31;
            this.radioButton_Other.TabStop = true;
            this.radioButton_Other.Text = "其他模式";
            this.radioButton_Other.UseVisualStyleBackColor = false;
            this.radioButton_Other.Visible = false;
            this.radioButton_Other.CheckedChanged += new System.EventHandler(this.radioButton_Other_CheckedChanged);
            // 
            // groupBox_PhoneNumber
            // 
            this.groupBox_PhoneNumber.Controls.Add(this.dataGridViewPhoneList);
            this.groupBox_PhoneNumber.Controls.Add(this.checkBoxReply);
            this.groupBox_PhoneNumber.Controls.Add(this.buttonPhoneDel);
            this.groupBox_PhoneNumber.Controls.Add(this.buttonPhoneAdd);
            this.groupBox_PhoneNumber.Controls.Add(this.textBoxSmsContent);
            this.groupBox_PhoneNumber.Controls.Add(this.textBoxPhoneNum);
            this.groupBox_PhoneNumber.Controls.Add(this.label29);
            this.groupBox_PhoneNumber.Controls.Add(this.label28);
            this.groupBox_PhoneNumber.Location = new System.Drawing.Point(35, 433);
            this.groupBox_PhoneNumber.Name = "groupBox_PhoneNumber";
            this.groupBox_PhoneNumber.Size = new System.Drawing.Size(621, 138);
            this.groupBox_PhoneNumber.TabIndex = 32;
            this.groupBox_PhoneNumber.TabStop = false;
            this.groupBox_PhoneNumber.Text = "号码管理";
            // 
            // dataGridViewPhoneList
            // 
            this.dataGridViewPhoneList.AllowUserToAddRows = false;
            this.dataGridViewPhoneList.AllowUserToDeleteRows = false;
            this.dataGridViewPhoneList.AllowUserToResizeColumns = false;
            this.dataGridViewPhoneList.AllowUserToResizeRows = false;
            this.dataGridViewPhoneList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewPhoneList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPhoneList.ColumnHeadersVisible = false;
            this.dataGridViewPhoneList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPhone});
            this.dataGridViewPhoneList.Location = new System.Drawing.Point(214, 31);
            this.dataGridViewPhoneList.Name = "dataGridViewPhoneList";
            this.dataGridViewPhoneList.ReadOnly = true;
            this.dataGridViewPhoneList.RowHeadersWidth = 20;
            this.dataGridViewPhoneList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewPhoneList.RowTemplate.Height = 23;
            this.dataGridViewPhoneList.Size = new System.Drawing.Size(145, 91);
            this.dataGridViewPhoneList.TabIndex = 38;
            // 
            // ColumnPhone
            // 
            this.ColumnPhone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnPhone.HeaderText = "手机号码";
            this.ColumnPhone.MaxInputLength = 16;
            this.ColumnPhone.Name = "ColumnPhone";
            this.ColumnPhone.ReadOnly = true;
            this.ColumnPhone.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnPhone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // checkBoxReply
            // 
            this.checkBoxReply.AutoSize = true;
            this.checkBoxReply.Location = new System.Drawing.Point(386, 101);
            this.checkBoxReply.Name = "checkBoxReply";
            this.checkBoxReply.Size = new System.Drawing.Size(72, 16);
            this.checkBoxReply.TabIndex = 37;
            this.checkBoxReply.Text = "回复短信";
            this.checkBoxReply.UseVisualStyleBackColor = true;
            // 
            // buttonPhoneDel
            // 
            this.buttonPhoneDel.Location = new System.Drawing.Point(148, 98);
            this.buttonPhoneDel.Name = "buttonPhoneDel";
            this.buttonPhoneDel.Size = new System.Drawing.Size(55, 23);
            this.buttonPhoneDel.TabIndex = 35;
            this.buttonPhoneDel.Text = "< 删除";
            this.buttonPhoneDel.UseVisualStyleBackColor = true;
            this.buttonPhoneDel.Click += new System.EventHandler(this.buttonPhoneDel_Click);
            // 
            // buttonPhoneAdd
            // 
            this.buttonPhoneAdd.Location = new System.Drawing.Point(149, 31);
            this.buttonPhoneAdd.Name = "buttonPhoneAdd";
            this.buttonPhoneAdd.Size = new System.Drawing.Size(55, 23);
            this.buttonPhoneAdd.TabIndex = 36;
            this.buttonPhoneAdd.Text = "添加 >";
            this.buttonPhoneAdd.UseVisualStyleBackColor = true;
            this.buttonPhoneAdd.Click += new System.EventHandler(this.buttonPhoneAdd_Click);
            // 
            // textBoxSmsContent
            // 
            this.textBoxSmsContent.Location = new System.Drawing.Point(386, 56);
            this.textBoxSmsContent.Name = "textBoxSmsContent";
            this.textBoxSmsContent.Size = new System.Drawing.Size(198, 21);
            this.textBoxSmsContent.TabIndex = 33;
            // 
            // textBoxPhoneNum
            // 
            this.textBoxPhoneNum.Location = new System.Drawing.Point(36, 101);
            this.textBoxPhoneNum.Name = "textBoxPhoneNum";
            this.textBoxPhoneNum.Size = new System.Drawing.Size(100, 21);
            this.textBoxPhoneNum.TabIndex = 34;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(387, 31);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 12);
            this.label29.TabIndex = 31;
            this.label29.Text = "触发短信内容：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(34, 36);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 32;
            this.label28.Text = "手机号码：";
            // 
            // radioButton_PowerOnOnline
            // 
            this.radioButton_PowerOnOnline.AutoSize = true;
            this.radioButton_PowerOnOnline.Location = new System.Drawing.Point(694, 444);
            this.radioButton_PowerOnOnline.Name = "radioButton_PowerOnOnline";
            this.radioButton_PowerOnOnline.Size = new System.Drawing.Size(71, 16);
            this.radioButton_PowerOnOnline.TabIndex = 31;
            this.radioButton_PowerOnOnline.Text = "上电模式";
            this.radioButton_PowerOnOnline.UseVisualStyleBackColor = true;
            this.radioButton_PowerOnOnline.Visible = false;
            this.radioButton_PowerOnOnline.CheckedChanged += new System.EventHandler(this.radioButton_PowerOnOnline_CheckedChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label25.Location = new System.Drawing.Point(720, 256);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(65, 12);
            this.label25.TabIndex = 9;
            this.label25.Text = "在线时间：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxRadio);
            this.groupBox3.Controls.Add(this.checkBoxWIFI);
            this.groupBox3.Controls.Add(this.checkBoxEthernet);
            this.groupBox3.Location = new System.Drawing.Point(35, 344);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(621, 70);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "上线方式";
            // 
            // checkBoxRadio
            // 
            this.checkBoxRadio.AutoSize = true;
            this.checkBoxRadio.Location = new System.Drawing.Point(320, 30);
            this.checkBoxRadio.Name = "checkBoxRadio";
            this.checkBoxRadio.Size = new System.Drawing.Size(48, 16);
            this.checkBoxRadio.TabIndex = 23;
            this.checkBoxRadio.Text = "无线";
            this.checkBoxRadio.UseVisualStyleBackColor = true;
            this.checkBoxRadio.CheckedChanged += new System.EventHandler(this.checkBoxRadio_CheckedChanged);
            // 
            // checkBoxWIFI
            // 
            this.checkBoxWIFI.AutoSize = true;
            this.checkBoxWIFI.Location = new System.Drawing.Point(212, 30);
            this.checkBoxWIFI.Name = "checkBoxWIFI";
            this.checkBoxWIFI.Size = new System.Drawing.Size(48, 16);
            this.checkBoxWIFI.TabIndex = 23;
            this.checkBoxWIFI.Text = "WIFI";
            this.checkBoxWIFI.UseVisualStyleBackColor = true;
            this.checkBoxWIFI.CheckedChanged += new System.EventHandler(this.checkBoxWIFI_CheckedChanged);
            // 
            // checkBoxEthernet
            // 
            this.checkBoxEthernet.AutoSize = true;
            this.checkBoxEthernet.Location = new System.Drawing.Point(91, 30);
            this.checkBoxEthernet.Name = "checkBoxEthernet";
            this.checkBoxEthernet.Size = new System.Drawing.Size(60, 16);
            this.checkBoxEthernet.TabIndex = 23;
            this.checkBoxEthernet.Text = "以太网";
            this.checkBoxEthernet.UseVisualStyleBackColor = true;
            this.checkBoxEthernet.CheckedChanged += new System.EventHandler(this.checkBoxEthernet_CheckedChanged);
            // 
            // puConf_TimeSlice_OnlineControl
            // 
            this.puConf_TimeSlice_OnlineControl.Location = new System.Drawing.Point(15, 28);
            this.puConf_TimeSlice_OnlineControl.Name = "puConf_TimeSlice_OnlineControl";
            this.puConf_TimeSlice_OnlineControl.Size = new System.Drawing.Size(817, 295);
            this.puConf_TimeSlice_OnlineControl.TabIndex = 33;
            // 
            // PuConf_PuServers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tabControlPuServer);
            this.Name = "PuConf_PuServers";
            this.Size = new System.Drawing.Size(859, 838);
            this.Load += new System.EventHandler(this.PuConf_PuServers_Load);
            this.tabPagePower.ResumeLayout(false);
            this.tabPagePower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowBatteryAlarm_num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffDelay)).EndInit();
            this.tabPageServerTime.ResumeLayout(false);
            this.tabPageServerTime.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPagePuServer.ResumeLayout(false);
            this.tabPagePuServer.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControlPuServer.ResumeLayout(false);
            this.tabPageOnlineControl.ResumeLayout(false);
            this.tabPageOnlineControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOnlineTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_PhoneNumber.ResumeLayout(false);
            this.groupBox_PhoneNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhoneList)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.TabPage tabPagePower;
        private System.Windows.Forms.NumericUpDown numericUpDownOffDelay;
        private System.Windows.Forms.CheckBox checkBoxOnOff;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label101;
        public System.Windows.Forms.TabPage tabPageServerTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label72;
        private SelraRix.TNumEditBox tNumEditBoxSyncInterval;
        private SelraRix.TNumEditBox tNumEditBoxGPSTimeSourcePrior;
        private System.Windows.Forms.Label label76;
        private SelraRix.TNumEditBox tNumEditBoxNTPTimeSourcePrior;
        private System.Windows.Forms.Label label73;
        private SelraRix.TNumEditBox tNumEditBoxLocalTimezone;
        private SelraRix.TNumEditBox tNumEditBoxNTPServerPort3;
        private SelraRix.TNumEditBox tNumEditBoxNTPServerPort2;
        private SelraRix.TNumEditBox tNumEditBoxNTPServerPort1;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkBoxEnableDST;
        private System.Windows.Forms.TextBox textBoxNTPServerIP3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxNTPServerIP2;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox textBoxNTPServerIP1;
        private System.Windows.Forms.CheckBox checkBoxSyncImmediate;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label44;
        public System.Windows.Forms.TabPage tabPagePuServer;
        private System.Windows.Forms.Panel panel1;
        private SelraRix.TNumEditBox tNumEditBoxUpdateServerPort;
        private SelraRix.TNumEditBox tNumEditBoxRegisterPort;
        private System.Windows.Forms.ComboBox comboBoxRegisterProtocol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDDNSDynamicName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDDNSPassword;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxDDNSUserName;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxDDNSAddr;
        private System.Windows.Forms.TextBox textBoxUpdatePassword;
        private System.Windows.Forms.TextBox textBoxDDNSProvider;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox comboBoxUpdateProtocol;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox textBoxUpdateName;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBoxUsedDDNS;
        private System.Windows.Forms.TextBox textBoxUpdateServerIP;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBoxRegisterIP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.TabControl tabControlPuServer;
        public System.Windows.Forms.TabPage tabPageOnlineControl;
        private System.Windows.Forms.NumericUpDown numericUpDownOnlineTime;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxRadio;
        private System.Windows.Forms.CheckBox checkBoxWIFI;
        private System.Windows.Forms.CheckBox checkBoxEthernet;
        private System.Windows.Forms.RadioButton radioButton_PowerOnOnline;
        private System.Windows.Forms.RadioButton radioButton_Other;
        private System.Windows.Forms.CheckBox checkBox_TriggerPhone;
        private System.Windows.Forms.CheckBox checkBox_TriggerSMS;
        private System.Windows.Forms.CheckBox checkBox_TriggerOnTime;
        private System.Windows.Forms.GroupBox groupBox_PhoneNumber;
        private System.Windows.Forms.DataGridView dataGridViewPhoneList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhone;
        private System.Windows.Forms.CheckBox checkBoxReply;
        private System.Windows.Forms.Button buttonPhoneDel;
        private System.Windows.Forms.Button buttonPhoneAdd;
        private System.Windows.Forms.TextBox textBoxSmsContent;
        private System.Windows.Forms.TextBox textBoxPhoneNum;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DeviceTime;
        private System.Windows.Forms.Label label_DeviceTime;
        private System.Windows.Forms.Button button_SetDeviceTime;
        private System.Windows.Forms.ComboBox comboBox_LocalTimezone;
        private System.Windows.Forms.Label label4;
        private SelraRix.TNumEditBox tNumEditBoxMqttTimeOut;
        private System.Windows.Forms.Label rangeOfTime;
        private SmartEyeManager.PUControlManager.PuConf_TimeSlice puConf_TimeSlice_power;
        private SmartEyeManager.PUControlManager.PuConf_TimeSlice puConf_TimeSlice_OnlineControl;
        private System.Windows.Forms.ComboBox comboBox_data_translate_style;
        private System.Windows.Forms.Label label_data_translate_style;
        private System.Windows.Forms.Label labelReserveTransType;
        private System.Windows.Forms.Label label7;
        private SelraRix.TNumEditBox tNumEditBoxReservedMqttTimeOut;
        private System.Windows.Forms.Label labelReserveTimeout;
        private SelraRix.TNumEditBox tNumEditBoxReserveRegisterPort;
        private System.Windows.Forms.ComboBox comboBoxReserveRegisterProtocol;
        private System.Windows.Forms.Label labelReserveIp;
        private System.Windows.Forms.Label label1ReservePort;
        private System.Windows.Forms.Label labelReserveProtto;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxReserveRegisterIP;
        private System.Windows.Forms.ComboBox comboBox_data_translate_style_reserve;
        private System.Windows.Forms.Label labelBatteryPower;
        private System.Windows.Forms.TextBox textBoxBatteryPower;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelBatteryStatus;
        private System.Windows.Forms.TextBox textBoxBatteryStatus;
        private System.Windows.Forms.CheckBox LowBatteryAlarm_cb;
        private System.Windows.Forms.NumericUpDown LowBatteryAlarm_num;
        private System.Windows.Forms.Label labelAlarm;
    }
}
