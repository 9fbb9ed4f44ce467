namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_VideoIn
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_VideoIn));
            this.tabControlVideoInConf = new System.Windows.Forms.TabControl();
            this.tabPageTimeParam = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_NightBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_NightEnd = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimePicker_DayEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_DayBegin = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.tabPageVideoCapture = new System.Windows.Forms.TabPage();
            this.groupBox_imageExposure = new System.Windows.Forms.GroupBox();
            this.comboBox_MinShutter = new System.Windows.Forms.ComboBox();
            this.label_MinShutter = new System.Windows.Forms.Label();
            this.labelMaxGainScope = new System.Windows.Forms.Label();
            this.numericUpDown_MaxGainLimited = new System.Windows.Forms.NumericUpDown();
            this.label_MaxGainLimited = new System.Windows.Forms.Label();
            this.comboBox_MaxShutter = new System.Windows.Forms.ComboBox();
            this.label_MaxShutter = new System.Windows.Forms.Label();
            this.label_ManualGainValue = new System.Windows.Forms.Label();
            this.numericUpDown_ManualGain = new System.Windows.Forms.NumericUpDown();
            this.label_ManualGain = new System.Windows.Forms.Label();
            this.comboBox_ManualShutter = new System.Windows.Forms.ComboBox();
            this.label_ManualShutter = new System.Windows.Forms.Label();
            this.comboBox_ExposureMode = new System.Windows.Forms.ComboBox();
            this.label_ExposureMode = new System.Windows.Forms.Label();
            this.textBoxFPSMax = new System.Windows.Forms.TextBox();
            this.comboBoxVideoSize = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.numericUpDownSaturation = new System.Windows.Forms.NumericUpDown();
            this.labelFPSMax = new System.Windows.Forms.Label();
            this.numericUpDownHue = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxCaptureType = new System.Windows.Forms.ComboBox();
            this.numericUpDownContrast = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxCaptureTime = new System.Windows.Forms.ComboBox();
            this.numericUpDownBrightness = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tabPageOSDInfo = new System.Windows.Forms.TabPage();
            this.button_show_word = new System.Windows.Forms.Button();
            this.groupBoxIcon = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxShowIconPath = new System.Windows.Forms.TextBox();
            this.buttonGetIconPath = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numericUpDownIconXPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIconYPos = new System.Windows.Forms.NumericUpDown();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownNameYPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGPSYPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeYPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNameXPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGPSXPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTimeXPos = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTitleFontSize = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.numericUpDownNameFontSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGPSFontSize = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.numericUpDownTimeFontSize = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.numericUpDownTitleYPos = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxShowTimeSplitChar = new System.Windows.Forms.ComboBox();
            this.numericUpDownTitleXPos = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBoxShowTimeFormat = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelOSDName = new System.Windows.Forms.Label();
            this.labelOSDGPS = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.tabPageSnapshotParam = new System.Windows.Forms.TabPage();
            this.comboBoxNumericUpDown = new System.Windows.Forms.ComboBox();
            this.numericUpDown_MaxSequence = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPicCount = new System.Windows.Forms.NumericUpDown();
            this.checkBoxName = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarm = new System.Windows.Forms.CheckBox();
            this.checkBoxGps = new System.Windows.Forms.CheckBox();
            this.checkBoxText = new System.Windows.Forms.CheckBox();
            this.checkBoxTime = new System.Windows.Forms.CheckBox();
            this.trackBarQuality = new System.Windows.Forms.TrackBar();
            this.labelQuality = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label_MaxSequence2 = new System.Windows.Forms.Label();
            this.label_MaxSequence = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.openFileDialogIconPath = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tNumEditBoxTitle = new SelraRix.TNumEditBox();
            this.tabControlVideoInConf.SuspendLayout();
            this.tabPageTimeParam.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageVideoCapture.SuspendLayout();
            this.groupBox_imageExposure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxGainLimited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ManualGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).BeginInit();
            this.tabPageOSDInfo.SuspendLayout();
            this.groupBoxIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeXPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleYPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleXPos)).BeginInit();
            this.tabPageSnapshotParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSequence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPicCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlVideoInConf
            // 
            this.tabControlVideoInConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlVideoInConf.Controls.Add(this.tabPageTimeParam);
            this.tabControlVideoInConf.Controls.Add(this.tabPageVideoCapture);
            this.tabControlVideoInConf.Controls.Add(this.tabPageOSDInfo);
            this.tabControlVideoInConf.Controls.Add(this.tabPageSnapshotParam);
            this.tabControlVideoInConf.Location = new System.Drawing.Point(0, 33);
            this.tabControlVideoInConf.Name = "tabControlVideoInConf";
            this.tabControlVideoInConf.SelectedIndex = 0;
            this.tabControlVideoInConf.Size = new System.Drawing.Size(822, 594);
            this.tabControlVideoInConf.TabIndex = 0;
            // 
            // tabPageTimeParam
            // 
            this.tabPageTimeParam.AutoScroll = true;
            this.tabPageTimeParam.Controls.Add(this.groupBox2);
            this.tabPageTimeParam.Controls.Add(this.groupBox1);
            this.tabPageTimeParam.Controls.Add(this.pictureBox1);
            this.tabPageTimeParam.Controls.Add(this.label46);
            this.tabPageTimeParam.Controls.Add(this.label42);
            this.tabPageTimeParam.Controls.Add(this.label41);
            this.tabPageTimeParam.Location = new System.Drawing.Point(4, 22);
            this.tabPageTimeParam.Name = "tabPageTimeParam";
            this.tabPageTimeParam.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTimeParam.Size = new System.Drawing.Size(814, 568);
            this.tabPageTimeParam.TabIndex = 0;
            this.tabPageTimeParam.Text = "时间参数";
            this.tabPageTimeParam.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateTimePicker_NightBegin);
            this.groupBox2.Controls.Add(this.dateTimePicker_NightEnd);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(197, 215);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(365, 60);
            this.groupBox2.TabIndex = 97;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "夜间时段";
            this.groupBox2.Visible = false;
            // 
            // dateTimePicker_NightBegin
            // 
            this.dateTimePicker_NightBegin.CustomFormat = "HH:mm";
            this.dateTimePicker_NightBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_NightBegin.Location = new System.Drawing.Point(115, 22);
            this.dateTimePicker_NightBegin.Name = "dateTimePicker_NightBegin";
            this.dateTimePicker_NightBegin.ShowUpDown = true;
            this.dateTimePicker_NightBegin.Size = new System.Drawing.Size(60, 21);
            this.dateTimePicker_NightBegin.TabIndex = 95;
            this.dateTimePicker_NightBegin.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            // 
            // dateTimePicker_NightEnd
            // 
            this.dateTimePicker_NightEnd.CustomFormat = "HH:mm";
            this.dateTimePicker_NightEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_NightEnd.Location = new System.Drawing.Point(274, 22);
            this.dateTimePicker_NightEnd.Name = "dateTimePicker_NightEnd";
            this.dateTimePicker_NightEnd.ShowUpDown = true;
            this.dateTimePicker_NightEnd.Size = new System.Drawing.Size(60, 21);
            this.dateTimePicker_NightEnd.TabIndex = 96;
            this.dateTimePicker_NightEnd.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(198, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 94;
            this.label6.Text = "结束时间";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 93;
            this.label5.Text = "起始时间";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.dateTimePicker_DayEnd);
            this.groupBox1.Controls.Add(this.dateTimePicker_DayBegin);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(197, 85);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 60);
            this.groupBox1.TabIndex = 97;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "白天时段";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(39, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 93;
            this.label9.Text = "起始时间";
            // 
            // dateTimePicker_DayEnd
            // 
            this.dateTimePicker_DayEnd.CustomFormat = "HH:mm";
            this.dateTimePicker_DayEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DayEnd.Location = new System.Drawing.Point(274, 23);
            this.dateTimePicker_DayEnd.Name = "dateTimePicker_DayEnd";
            this.dateTimePicker_DayEnd.ShowUpDown = true;
            this.dateTimePicker_DayEnd.Size = new System.Drawing.Size(60, 21);
            this.dateTimePicker_DayEnd.TabIndex = 96;
            this.dateTimePicker_DayEnd.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            // 
            // dateTimePicker_DayBegin
            // 
            this.dateTimePicker_DayBegin.CustomFormat = "HH:mm";
            this.dateTimePicker_DayBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DayBegin.Location = new System.Drawing.Point(115, 23);
            this.dateTimePicker_DayBegin.Name = "dateTimePicker_DayBegin";
            this.dateTimePicker_DayBegin.ShowUpDown = true;
            this.dateTimePicker_DayBegin.Size = new System.Drawing.Size(60, 21);
            this.dateTimePicker_DayBegin.TabIndex = 95;
            this.dateTimePicker_DayBegin.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(198, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 94;
            this.label8.Text = "结束时间";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(30, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 92;
            this.pictureBox1.TabStop = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(195, 169);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(197, 12);
            this.label46.TabIndex = 93;
            this.label46.Text = "白天时段以外的时段都属于夜间时段";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label42.Location = new System.Drawing.Point(60, 85);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(99, 14);
            this.label42.TabIndex = 45;
            this.label42.Text = "白天<-->夜晚";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label41.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label41.Location = new System.Drawing.Point(60, 15);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(89, 19);
            this.label41.TabIndex = 43;
            this.label41.Text = "时间参数";
            // 
            // tabPageVideoCapture
            // 
            this.tabPageVideoCapture.AutoScroll = true;
            this.tabPageVideoCapture.Controls.Add(this.groupBox_imageExposure);
            this.tabPageVideoCapture.Controls.Add(this.textBoxFPSMax);
            this.tabPageVideoCapture.Controls.Add(this.comboBoxVideoSize);
            this.tabPageVideoCapture.Controls.Add(this.pictureBox2);
            this.tabPageVideoCapture.Controls.Add(this.numericUpDownSaturation);
            this.tabPageVideoCapture.Controls.Add(this.labelFPSMax);
            this.tabPageVideoCapture.Controls.Add(this.numericUpDownHue);
            this.tabPageVideoCapture.Controls.Add(this.label11);
            this.tabPageVideoCapture.Controls.Add(this.comboBoxCaptureType);
            this.tabPageVideoCapture.Controls.Add(this.numericUpDownContrast);
            this.tabPageVideoCapture.Controls.Add(this.label3);
            this.tabPageVideoCapture.Controls.Add(this.comboBoxCaptureTime);
            this.tabPageVideoCapture.Controls.Add(this.numericUpDownBrightness);
            this.tabPageVideoCapture.Controls.Add(this.label37);
            this.tabPageVideoCapture.Controls.Add(this.label10);
            this.tabPageVideoCapture.Controls.Add(this.label15);
            this.tabPageVideoCapture.Controls.Add(this.label36);
            this.tabPageVideoCapture.Controls.Add(this.label14);
            this.tabPageVideoCapture.Controls.Add(this.label13);
            this.tabPageVideoCapture.Controls.Add(this.label35);
            this.tabPageVideoCapture.Controls.Add(this.label12);
            this.tabPageVideoCapture.Location = new System.Drawing.Point(4, 22);
            this.tabPageVideoCapture.Name = "tabPageVideoCapture";
            this.tabPageVideoCapture.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVideoCapture.Size = new System.Drawing.Size(814, 568);
            this.tabPageVideoCapture.TabIndex = 1;
            this.tabPageVideoCapture.Text = "采集设置";
            this.tabPageVideoCapture.UseVisualStyleBackColor = true;
            // 
            // groupBox_imageExposure
            // 
            this.groupBox_imageExposure.Controls.Add(this.comboBox_MinShutter);
            this.groupBox_imageExposure.Controls.Add(this.label_MinShutter);
            this.groupBox_imageExposure.Controls.Add(this.labelMaxGainScope);
            this.groupBox_imageExposure.Controls.Add(this.numericUpDown_MaxGainLimited);
            this.groupBox_imageExposure.Controls.Add(this.label_MaxGainLimited);
            this.groupBox_imageExposure.Controls.Add(this.comboBox_MaxShutter);
            this.groupBox_imageExposure.Controls.Add(this.label_MaxShutter);
            this.groupBox_imageExposure.Controls.Add(this.label_ManualGainValue);
            this.groupBox_imageExposure.Controls.Add(this.numericUpDown_ManualGain);
            this.groupBox_imageExposure.Controls.Add(this.label_ManualGain);
            this.groupBox_imageExposure.Controls.Add(this.comboBox_ManualShutter);
            this.groupBox_imageExposure.Controls.Add(this.label_ManualShutter);
            this.groupBox_imageExposure.Controls.Add(this.comboBox_ExposureMode);
            this.groupBox_imageExposure.Controls.Add(this.label_ExposureMode);
            this.groupBox_imageExposure.Location = new System.Drawing.Point(201, 119);
            this.groupBox_imageExposure.Name = "groupBox_imageExposure";
            this.groupBox_imageExposure.Size = new System.Drawing.Size(535, 150);
            this.groupBox_imageExposure.TabIndex = 97;
            this.groupBox_imageExposure.TabStop = false;
            this.groupBox_imageExposure.Text = "曝光参数";
            // 
            // comboBox_MinShutter
            // 
            this.comboBox_MinShutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MinShutter.FormattingEnabled = true;
            this.comboBox_MinShutter.Location = new System.Drawing.Point(382, 66);
            this.comboBox_MinShutter.Name = "comboBox_MinShutter";
            this.comboBox_MinShutter.Size = new System.Drawing.Size(96, 20);
            this.comboBox_MinShutter.TabIndex = 13;
            // 
            // label_MinShutter
            // 
            this.label_MinShutter.AutoSize = true;
            this.label_MinShutter.Location = new System.Drawing.Point(292, 69);
            this.label_MinShutter.Name = "label_MinShutter";
            this.label_MinShutter.Size = new System.Drawing.Size(65, 12);
            this.label_MinShutter.TabIndex = 12;
            this.label_MinShutter.Text = "最小快门：";
            // 
            // labelMaxGainScope
            // 
            this.labelMaxGainScope.AutoSize = true;
            this.labelMaxGainScope.Location = new System.Drawing.Point(459, 116);
            this.labelMaxGainScope.Name = "labelMaxGainScope";
            this.labelMaxGainScope.Size = new System.Drawing.Size(65, 12);
            this.labelMaxGainScope.TabIndex = 11;
            this.labelMaxGainScope.Text = "(0 - 1000)";
            // 
            // numericUpDown_MaxGainLimited
            // 
            this.numericUpDown_MaxGainLimited.Location = new System.Drawing.Point(382, 112);
            this.numericUpDown_MaxGainLimited.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_MaxGainLimited.Name = "numericUpDown_MaxGainLimited";
            this.numericUpDown_MaxGainLimited.Size = new System.Drawing.Size(62, 21);
            this.numericUpDown_MaxGainLimited.TabIndex = 10;
            // 
            // label_MaxGainLimited
            // 
            this.label_MaxGainLimited.AutoSize = true;
            this.label_MaxGainLimited.Location = new System.Drawing.Point(292, 114);
            this.label_MaxGainLimited.Name = "label_MaxGainLimited";
            this.label_MaxGainLimited.Size = new System.Drawing.Size(65, 12);
            this.label_MaxGainLimited.TabIndex = 9;
            this.label_MaxGainLimited.Text = "最大增益：";
            // 
            // comboBox_MaxShutter
            // 
            this.comboBox_MaxShutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MaxShutter.FormattingEnabled = true;
            this.comboBox_MaxShutter.Location = new System.Drawing.Point(112, 66);
            this.comboBox_MaxShutter.Name = "comboBox_MaxShutter";
            this.comboBox_MaxShutter.Size = new System.Drawing.Size(96, 20);
            this.comboBox_MaxShutter.TabIndex = 8;
            // 
            // label_MaxShutter
            // 
            this.label_MaxShutter.AutoSize = true;
            this.label_MaxShutter.Location = new System.Drawing.Point(21, 69);
            this.label_MaxShutter.Name = "label_MaxShutter";
            this.label_MaxShutter.Size = new System.Drawing.Size(65, 12);
            this.label_MaxShutter.TabIndex = 7;
            this.label_MaxShutter.Text = "最大快门：";
            // 
            // label_ManualGainValue
            // 
            this.label_ManualGainValue.AutoSize = true;
            this.label_ManualGainValue.Location = new System.Drawing.Point(179, 116);
            this.label_ManualGainValue.Name = "label_ManualGainValue";
            this.label_ManualGainValue.Size = new System.Drawing.Size(65, 12);
            this.label_ManualGainValue.TabIndex = 6;
            this.label_ManualGainValue.Text = "(0 - 1000)";
            // 
            // numericUpDown_ManualGain
            // 
            this.numericUpDown_ManualGain.Location = new System.Drawing.Point(111, 114);
            this.numericUpDown_ManualGain.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_ManualGain.Name = "numericUpDown_ManualGain";
            this.numericUpDown_ManualGain.Size = new System.Drawing.Size(62, 21);
            this.numericUpDown_ManualGain.TabIndex = 5;
            // 
            // label_ManualGain
            // 
            this.label_ManualGain.AutoSize = true;
            this.label_ManualGain.Location = new System.Drawing.Point(21, 116);
            this.label_ManualGain.Name = "label_ManualGain";
            this.label_ManualGain.Size = new System.Drawing.Size(65, 12);
            this.label_ManualGain.TabIndex = 4;
            this.label_ManualGain.Text = "手动增益：";
            // 
            // comboBox_ManualShutter
            // 
            this.comboBox_ManualShutter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ManualShutter.FormattingEnabled = true;
            this.comboBox_ManualShutter.Location = new System.Drawing.Point(382, 24);
            this.comboBox_ManualShutter.Name = "comboBox_ManualShutter";
            this.comboBox_ManualShutter.Size = new System.Drawing.Size(96, 20);
            this.comboBox_ManualShutter.TabIndex = 3;
            // 
            // label_ManualShutter
            // 
            this.label_ManualShutter.AutoSize = true;
            this.label_ManualShutter.Location = new System.Drawing.Point(292, 27);
            this.label_ManualShutter.Name = "label_ManualShutter";
            this.label_ManualShutter.Size = new System.Drawing.Size(65, 12);
            this.label_ManualShutter.TabIndex = 2;
            this.label_ManualShutter.Text = "手动快门：";
            // 
            // comboBox_ExposureMode
            // 
            this.comboBox_ExposureMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExposureMode.FormattingEnabled = true;
            this.comboBox_ExposureMode.Location = new System.Drawing.Point(111, 24);
            this.comboBox_ExposureMode.Name = "comboBox_ExposureMode";
            this.comboBox_ExposureMode.Size = new System.Drawing.Size(97, 20);
            this.comboBox_ExposureMode.TabIndex = 1;
            this.comboBox_ExposureMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExposureMode_SelectedIndexChanged);
            // 
            // label_ExposureMode
            // 
            this.label_ExposureMode.AutoSize = true;
            this.label_ExposureMode.Location = new System.Drawing.Point(21, 27);
            this.label_ExposureMode.Name = "label_ExposureMode";
            this.label_ExposureMode.Size = new System.Drawing.Size(65, 12);
            this.label_ExposureMode.TabIndex = 0;
            this.label_ExposureMode.Text = "曝光模式：";
            // 
            // textBoxFPSMax
            // 
            this.textBoxFPSMax.Enabled = false;
            this.textBoxFPSMax.Location = new System.Drawing.Point(312, 388);
            this.textBoxFPSMax.Name = "textBoxFPSMax";
            this.textBoxFPSMax.Size = new System.Drawing.Size(120, 21);
            this.textBoxFPSMax.TabIndex = 96;
            // 
            // comboBoxVideoSize
            // 
            this.comboBoxVideoSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoSize.FormattingEnabled = true;
            this.comboBoxVideoSize.Location = new System.Drawing.Point(312, 355);
            this.comboBoxVideoSize.Name = "comboBoxVideoSize";
            this.comboBoxVideoSize.Size = new System.Drawing.Size(120, 20);
            this.comboBoxVideoSize.TabIndex = 94;
            this.comboBoxVideoSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoSize_SelectedIndexChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(30, 9);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 93;
            this.pictureBox2.TabStop = false;
            // 
            // numericUpDownSaturation
            // 
            this.numericUpDownSaturation.Location = new System.Drawing.Point(547, 90);
            this.numericUpDownSaturation.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownSaturation.Name = "numericUpDownSaturation";
            this.numericUpDownSaturation.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownSaturation.TabIndex = 7;
            // 
            // labelFPSMax
            // 
            this.labelFPSMax.Location = new System.Drawing.Point(199, 391);
            this.labelFPSMax.Name = "labelFPSMax";
            this.labelFPSMax.Size = new System.Drawing.Size(107, 18);
            this.labelFPSMax.TabIndex = 3;
            this.labelFPSMax.Text = "最大采样帧率：";
            // 
            // numericUpDownHue
            // 
            this.numericUpDownHue.Location = new System.Drawing.Point(546, 58);
            this.numericUpDownHue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownHue.Name = "numericUpDownHue";
            this.numericUpDownHue.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownHue.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(199, 358);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "视频分辨率：";
            // 
            // comboBoxCaptureType
            // 
            this.comboBoxCaptureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptureType.FormattingEnabled = true;
            this.comboBoxCaptureType.Location = new System.Drawing.Point(312, 321);
            this.comboBoxCaptureType.Name = "comboBoxCaptureType";
            this.comboBoxCaptureType.Size = new System.Drawing.Size(120, 20);
            this.comboBoxCaptureType.TabIndex = 1;
            this.comboBoxCaptureType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaptureType_SelectedIndexChanged);
            // 
            // numericUpDownContrast
            // 
            this.numericUpDownContrast.Location = new System.Drawing.Point(312, 90);
            this.numericUpDownContrast.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownContrast.Name = "numericUpDownContrast";
            this.numericUpDownContrast.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownContrast.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(199, 324);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "采集视频类型：";
            // 
            // comboBoxCaptureTime
            // 
            this.comboBoxCaptureTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCaptureTime.FormattingEnabled = true;
            this.comboBoxCaptureTime.Location = new System.Drawing.Point(312, 25);
            this.comboBoxCaptureTime.Name = "comboBoxCaptureTime";
            this.comboBoxCaptureTime.Size = new System.Drawing.Size(132, 20);
            this.comboBoxCaptureTime.TabIndex = 1;
            this.comboBoxCaptureTime.Visible = false;
            this.comboBoxCaptureTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxCaptureTime_SelectedIndexChanged);
            // 
            // numericUpDownBrightness
            // 
            this.numericUpDownBrightness.Location = new System.Drawing.Point(312, 58);
            this.numericUpDownBrightness.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownBrightness.Name = "numericUpDownBrightness";
            this.numericUpDownBrightness.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownBrightness.TabIndex = 4;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label37.Location = new System.Drawing.Point(60, 322);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(67, 14);
            this.label37.TabIndex = 44;
            this.label37.Text = "采集设置";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(197, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "时间段：";
            this.label10.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(427, 95);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "饱和度(0-255)：";
            // 
            // label36
            // 
            this.label36.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label36.Location = new System.Drawing.Point(3, 59);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(154, 14);
            this.label36.TabIndex = 43;
            this.label36.Text = "视频参数调节";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(427, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "色调(0-255)：";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(64, 92);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(228, 19);
            this.label13.TabIndex = 1;
            this.label13.Text = "对比度(0-255)：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label35.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label35.Location = new System.Drawing.Point(60, 15);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(89, 19);
            this.label35.TabIndex = 41;
            this.label35.Text = "采集设置";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(197, 60);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "亮度(0-255)：";
            // 
            // tabPageOSDInfo
            // 
            this.tabPageOSDInfo.AutoScroll = true;
            this.tabPageOSDInfo.Controls.Add(this.button_show_word);
            this.tabPageOSDInfo.Controls.Add(this.tNumEditBoxTitle);
            this.tabPageOSDInfo.Controls.Add(this.groupBoxIcon);
            this.tabPageOSDInfo.Controls.Add(this.pictureBox3);
            this.tabPageOSDInfo.Controls.Add(this.label2);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownNameYPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownGPSYPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTimeYPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownNameXPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownGPSXPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTimeXPos);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTitleFontSize);
            this.tabPageOSDInfo.Controls.Add(this.label55);
            this.tabPageOSDInfo.Controls.Add(this.label50);
            this.tabPageOSDInfo.Controls.Add(this.label54);
            this.tabPageOSDInfo.Controls.Add(this.label49);
            this.tabPageOSDInfo.Controls.Add(this.label30);
            this.tabPageOSDInfo.Controls.Add(this.label31);
            this.tabPageOSDInfo.Controls.Add(this.label53);
            this.tabPageOSDInfo.Controls.Add(this.label48);
            this.tabPageOSDInfo.Controls.Add(this.label27);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownNameFontSize);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownGPSFontSize);
            this.tabPageOSDInfo.Controls.Add(this.label32);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTimeFontSize);
            this.tabPageOSDInfo.Controls.Add(this.label52);
            this.tabPageOSDInfo.Controls.Add(this.label47);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTitleYPos);
            this.tabPageOSDInfo.Controls.Add(this.label29);
            this.tabPageOSDInfo.Controls.Add(this.comboBoxShowTimeSplitChar);
            this.tabPageOSDInfo.Controls.Add(this.numericUpDownTitleXPos);
            this.tabPageOSDInfo.Controls.Add(this.label28);
            this.tabPageOSDInfo.Controls.Add(this.comboBoxShowTimeFormat);
            this.tabPageOSDInfo.Controls.Add(this.label17);
            this.tabPageOSDInfo.Controls.Add(this.label26);
            this.tabPageOSDInfo.Controls.Add(this.label24);
            this.tabPageOSDInfo.Controls.Add(this.label25);
            this.tabPageOSDInfo.Controls.Add(this.label16);
            this.tabPageOSDInfo.Controls.Add(this.labelOSDName);
            this.tabPageOSDInfo.Controls.Add(this.labelOSDGPS);
            this.tabPageOSDInfo.Controls.Add(this.label40);
            this.tabPageOSDInfo.Controls.Add(this.label39);
            this.tabPageOSDInfo.Controls.Add(this.label38);
            this.tabPageOSDInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageOSDInfo.Name = "tabPageOSDInfo";
            this.tabPageOSDInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOSDInfo.Size = new System.Drawing.Size(814, 568);
            this.tabPageOSDInfo.TabIndex = 2;
            this.tabPageOSDInfo.Text = "叠加信息";
            this.tabPageOSDInfo.UseVisualStyleBackColor = true;
            // 
            // button_show_word
            // 
            this.button_show_word.Location = new System.Drawing.Point(690, 234);
            this.button_show_word.Name = "button_show_word";
            this.button_show_word.Size = new System.Drawing.Size(75, 23);
            this.button_show_word.TabIndex = 99;
            this.button_show_word.Text = "预览";
            this.button_show_word.UseVisualStyleBackColor = true;
            this.button_show_word.Click += new System.EventHandler(this.button_show_word_Click);
            // 
            // groupBoxIcon
            // 
            this.groupBoxIcon.Controls.Add(this.label18);
            this.groupBoxIcon.Controls.Add(this.label21);
            this.groupBoxIcon.Controls.Add(this.textBoxShowIconPath);
            this.groupBoxIcon.Controls.Add(this.buttonGetIconPath);
            this.groupBoxIcon.Controls.Add(this.label19);
            this.groupBoxIcon.Controls.Add(this.label20);
            this.groupBoxIcon.Controls.Add(this.numericUpDownIconXPos);
            this.groupBoxIcon.Controls.Add(this.numericUpDownIconYPos);
            this.groupBoxIcon.Enabled = false;
            this.groupBoxIcon.Location = new System.Drawing.Point(192, 77);
            this.groupBoxIcon.Name = "groupBoxIcon";
            this.groupBoxIcon.Size = new System.Drawing.Size(479, 92);
            this.groupBoxIcon.TabIndex = 97;
            this.groupBoxIcon.TabStop = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 21);
            this.label18.TabIndex = 57;
            this.label18.Text = "图标的路径：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(17, 56);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(79, 21);
            this.label21.TabIndex = 63;
            this.label21.Text = "图标的位置：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxShowIconPath
            // 
            this.textBoxShowIconPath.Location = new System.Drawing.Point(107, 23);
            this.textBoxShowIconPath.Name = "textBoxShowIconPath";
            this.textBoxShowIconPath.ReadOnly = true;
            this.textBoxShowIconPath.Size = new System.Drawing.Size(251, 21);
            this.textBoxShowIconPath.TabIndex = 65;
            // 
            // buttonGetIconPath
            // 
            this.buttonGetIconPath.Location = new System.Drawing.Point(386, 21);
            this.buttonGetIconPath.Name = "buttonGetIconPath";
            this.buttonGetIconPath.Size = new System.Drawing.Size(75, 23);
            this.buttonGetIconPath.TabIndex = 66;
            this.buttonGetIconPath.Text = "浏览";
            this.buttonGetIconPath.UseVisualStyleBackColor = true;
            this.buttonGetIconPath.Click += new System.EventHandler(this.buttonGetIconPath_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(315, 59);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 12);
            this.label19.TabIndex = 59;
            this.label19.Text = "Y(0-2000)：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(104, 59);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 12);
            this.label20.TabIndex = 60;
            this.label20.Text = "X(0-3000)：";
            // 
            // numericUpDownIconXPos
            // 
            this.numericUpDownIconXPos.Location = new System.Drawing.Point(181, 56);
            this.numericUpDownIconXPos.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownIconXPos.Name = "numericUpDownIconXPos";
            this.numericUpDownIconXPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownIconXPos.TabIndex = 67;
            // 
            // numericUpDownIconYPos
            // 
            this.numericUpDownIconYPos.Location = new System.Drawing.Point(386, 56);
            this.numericUpDownIconYPos.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownIconYPos.Name = "numericUpDownIconYPos";
            this.numericUpDownIconYPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownIconYPos.TabIndex = 68;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(32, 7);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 95;
            this.pictureBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(70, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(191, 19);
            this.label2.TabIndex = 94;
            this.label2.Text = "叠加图片-文字-时间";
            // 
            // numericUpDownNameYPos
            // 
            this.numericUpDownNameYPos.Location = new System.Drawing.Point(577, 494);
            this.numericUpDownNameYPos.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownNameYPos.Name = "numericUpDownNameYPos";
            this.numericUpDownNameYPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownNameYPos.TabIndex = 84;
            // 
            // numericUpDownGPSYPos
            // 
            this.numericUpDownGPSYPos.Location = new System.Drawing.Point(577, 439);
            this.numericUpDownGPSYPos.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownGPSYPos.Name = "numericUpDownGPSYPos";
            this.numericUpDownGPSYPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownGPSYPos.TabIndex = 84;
            // 
            // numericUpDownTimeYPos
            // 
            this.numericUpDownTimeYPos.Location = new System.Drawing.Point(578, 379);
            this.numericUpDownTimeYPos.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownTimeYPos.Name = "numericUpDownTimeYPos";
            this.numericUpDownTimeYPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTimeYPos.TabIndex = 84;
            // 
            // numericUpDownNameXPos
            // 
            this.numericUpDownNameXPos.Location = new System.Drawing.Point(417, 494);
            this.numericUpDownNameXPos.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownNameXPos.Name = "numericUpDownNameXPos";
            this.numericUpDownNameXPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownNameXPos.TabIndex = 83;
            // 
            // numericUpDownGPSXPos
            // 
            this.numericUpDownGPSXPos.Location = new System.Drawing.Point(417, 439);
            this.numericUpDownGPSXPos.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownGPSXPos.Name = "numericUpDownGPSXPos";
            this.numericUpDownGPSXPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownGPSXPos.TabIndex = 83;
            // 
            // numericUpDownTimeXPos
            // 
            this.numericUpDownTimeXPos.Location = new System.Drawing.Point(417, 377);
            this.numericUpDownTimeXPos.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownTimeXPos.Name = "numericUpDownTimeXPos";
            this.numericUpDownTimeXPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTimeXPos.TabIndex = 83;
            // 
            // numericUpDownTitleFontSize
            // 
            this.numericUpDownTitleFontSize.Location = new System.Drawing.Point(577, 219);
            this.numericUpDownTitleFontSize.Name = "numericUpDownTitleFontSize";
            this.numericUpDownTitleFontSize.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTitleFontSize.TabIndex = 80;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(190, 496);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(89, 12);
            this.label55.TabIndex = 82;
            this.label55.Text = "通道名的位置：";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(190, 441);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(71, 12);
            this.label50.TabIndex = 82;
            this.label50.Text = "GPS的位置：";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(342, 498);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(71, 12);
            this.label54.TabIndex = 81;
            this.label54.Text = "X(0-3000)：";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(342, 443);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(71, 12);
            this.label49.TabIndex = 81;
            this.label49.Text = "X(0-3000)：";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(190, 381);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(77, 12);
            this.label30.TabIndex = 82;
            this.label30.Text = "时间的位置：";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(342, 381);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(71, 12);
            this.label31.TabIndex = 81;
            this.label31.Text = "X(0-3000)：";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(502, 498);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(71, 12);
            this.label53.TabIndex = 78;
            this.label53.Text = "Y(0-2000)：";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(501, 443);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(71, 12);
            this.label48.TabIndex = 78;
            this.label48.Text = "Y(0-2000)：";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(506, 219);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 21);
            this.label27.TabIndex = 79;
            this.label27.Text = "文字大小：";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownNameFontSize
            // 
            this.numericUpDownNameFontSize.Location = new System.Drawing.Point(733, 494);
            this.numericUpDownNameFontSize.Name = "numericUpDownNameFontSize";
            this.numericUpDownNameFontSize.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownNameFontSize.TabIndex = 62;
            // 
            // numericUpDownGPSFontSize
            // 
            this.numericUpDownGPSFontSize.Location = new System.Drawing.Point(733, 439);
            this.numericUpDownGPSFontSize.Name = "numericUpDownGPSFontSize";
            this.numericUpDownGPSFontSize.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownGPSFontSize.TabIndex = 62;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(501, 383);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(71, 12);
            this.label32.TabIndex = 78;
            this.label32.Text = "Y(0-2000)：";
            // 
            // numericUpDownTimeFontSize
            // 
            this.numericUpDownTimeFontSize.Location = new System.Drawing.Point(578, 343);
            this.numericUpDownTimeFontSize.Name = "numericUpDownTimeFontSize";
            this.numericUpDownTimeFontSize.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTimeFontSize.TabIndex = 62;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(662, 496);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 19);
            this.label52.TabIndex = 61;
            this.label52.Text = "字体大小：";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(662, 439);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(65, 21);
            this.label47.TabIndex = 61;
            this.label47.Text = "字体大小：";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownTitleYPos
            // 
            this.numericUpDownTitleYPos.Location = new System.Drawing.Point(577, 254);
            this.numericUpDownTitleYPos.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownTitleYPos.Name = "numericUpDownTitleYPos";
            this.numericUpDownTitleYPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTitleYPos.TabIndex = 77;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(452, 343);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(120, 21);
            this.label29.TabIndex = 61;
            this.label29.Text = "字体大小：";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxShowTimeSplitChar
            // 
            this.comboBoxShowTimeSplitChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShowTimeSplitChar.FormattingEnabled = true;
            this.comboBoxShowTimeSplitChar.Location = new System.Drawing.Point(298, 344);
            this.comboBoxShowTimeSplitChar.Name = "comboBoxShowTimeSplitChar";
            this.comboBoxShowTimeSplitChar.Size = new System.Drawing.Size(60, 20);
            this.comboBoxShowTimeSplitChar.TabIndex = 58;
            // 
            // numericUpDownTitleXPos
            // 
            this.numericUpDownTitleXPos.Location = new System.Drawing.Point(373, 252);
            this.numericUpDownTitleXPos.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownTitleXPos.Name = "numericUpDownTitleXPos";
            this.numericUpDownTitleXPos.Size = new System.Drawing.Size(76, 21);
            this.numericUpDownTitleXPos.TabIndex = 76;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(190, 347);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(53, 12);
            this.label28.TabIndex = 56;
            this.label28.Text = "间隔符：";
            // 
            // comboBoxShowTimeFormat
            // 
            this.comboBoxShowTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShowTimeFormat.FormattingEnabled = true;
            this.comboBoxShowTimeFormat.Location = new System.Drawing.Point(298, 312);
            this.comboBoxShowTimeFormat.Name = "comboBoxShowTimeFormat";
            this.comboBoxShowTimeFormat.Size = new System.Drawing.Size(220, 20);
            this.comboBoxShowTimeFormat.TabIndex = 55;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(42, 252);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(225, 21);
            this.label17.TabIndex = 74;
            this.label17.Text = "文字的位置：";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(190, 315);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 54;
            this.label26.Text = "时间格式：";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(296, 255);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(71, 12);
            this.label24.TabIndex = 72;
            this.label24.Text = "X(0-3000)：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(500, 261);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(71, 12);
            this.label25.TabIndex = 69;
            this.label25.Text = "Y(0-2000)：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(190, 222);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 53;
            this.label16.Text = "叠加的文字：";
            // 
            // labelOSDName
            // 
            this.labelOSDName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.labelOSDName.Location = new System.Drawing.Point(6, 494);
            this.labelOSDName.Name = "labelOSDName";
            this.labelOSDName.Size = new System.Drawing.Size(145, 14);
            this.labelOSDName.TabIndex = 86;
            this.labelOSDName.Text = "视频叠加通道名";
            this.labelOSDName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOSDGPS
            // 
            this.labelOSDGPS.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.labelOSDGPS.Location = new System.Drawing.Point(6, 439);
            this.labelOSDGPS.Name = "labelOSDGPS";
            this.labelOSDGPS.Size = new System.Drawing.Size(124, 14);
            this.labelOSDGPS.TabIndex = 86;
            this.labelOSDGPS.Text = "视频叠加GPS";
            this.labelOSDGPS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label40.Location = new System.Drawing.Point(6, 86);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(130, 14);
            this.label40.TabIndex = 87;
            this.label40.Text = "视频叠加图标";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            this.label39.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label39.Location = new System.Drawing.Point(6, 313);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(130, 14);
            this.label39.TabIndex = 86;
            this.label39.Text = "视频叠加时间";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label38.Location = new System.Drawing.Point(6, 220);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(130, 14);
            this.label38.TabIndex = 85;
            this.label38.Text = "视频叠加文字";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageSnapshotParam
            // 
            this.tabPageSnapshotParam.AutoScroll = true;
            this.tabPageSnapshotParam.Controls.Add(this.comboBoxNumericUpDown);
            this.tabPageSnapshotParam.Controls.Add(this.numericUpDown_MaxSequence);
            this.tabPageSnapshotParam.Controls.Add(this.numericUpDownDelay);
            this.tabPageSnapshotParam.Controls.Add(this.numericUpDownInterval);
            this.tabPageSnapshotParam.Controls.Add(this.numericUpDownPicCount);
            this.tabPageSnapshotParam.Controls.Add(this.checkBoxName);
            this.tabPageSnapshotParam.Controls.Add(this.checkBoxAlarm);
            this.tabPageSnapshotParam.Controls.Add(this.checkBoxGps);
            this.tabPageSnapshotParam.Controls.Add(this.checkBoxText);
            this.tabPageSnapshotParam.Controls.Add(this.checkBoxTime);
            this.tabPageSnapshotParam.Controls.Add(this.trackBarQuality);
            this.tabPageSnapshotParam.Controls.Add(this.labelQuality);
            this.tabPageSnapshotParam.Controls.Add(this.label23);
            this.tabPageSnapshotParam.Controls.Add(this.label_MaxSequence2);
            this.tabPageSnapshotParam.Controls.Add(this.label_MaxSequence);
            this.tabPageSnapshotParam.Controls.Add(this.label4);
            this.tabPageSnapshotParam.Controls.Add(this.label22);
            this.tabPageSnapshotParam.Controls.Add(this.label43);
            this.tabPageSnapshotParam.Controls.Add(this.label44);
            this.tabPageSnapshotParam.Controls.Add(this.label45);
            this.tabPageSnapshotParam.Location = new System.Drawing.Point(4, 22);
            this.tabPageSnapshotParam.Name = "tabPageSnapshotParam";
            this.tabPageSnapshotParam.Size = new System.Drawing.Size(814, 568);
            this.tabPageSnapshotParam.TabIndex = 3;
            this.tabPageSnapshotParam.Text = "抓拍配置";
            this.tabPageSnapshotParam.UseVisualStyleBackColor = true;
            // 
            // comboBoxNumericUpDown
            // 
            this.comboBoxNumericUpDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumericUpDown.FormattingEnabled = true;
            this.comboBoxNumericUpDown.Location = new System.Drawing.Point(160, 27);
            this.comboBoxNumericUpDown.Name = "comboBoxNumericUpDown";
            this.comboBoxNumericUpDown.Size = new System.Drawing.Size(119, 20);
            this.comboBoxNumericUpDown.TabIndex = 27;
            // 
            // numericUpDown_MaxSequence
            // 
            this.numericUpDown_MaxSequence.Location = new System.Drawing.Point(176, 248);
            this.numericUpDown_MaxSequence.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_MaxSequence.Name = "numericUpDown_MaxSequence";
            this.numericUpDown_MaxSequence.Size = new System.Drawing.Size(77, 21);
            this.numericUpDown_MaxSequence.TabIndex = 26;
            // 
            // numericUpDownDelay
            // 
            this.numericUpDownDelay.Location = new System.Drawing.Point(176, 209);
            this.numericUpDownDelay.Maximum = new decimal(new int[] {
            2147483,
            0,
            0,
            0});
            this.numericUpDownDelay.Name = "numericUpDownDelay";
            this.numericUpDownDelay.Size = new System.Drawing.Size(77, 21);
            this.numericUpDownDelay.TabIndex = 26;
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Location = new System.Drawing.Point(176, 170);
            this.numericUpDownInterval.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(77, 21);
            this.numericUpDownInterval.TabIndex = 25;
            // 
            // numericUpDownPicCount
            // 
            this.numericUpDownPicCount.Location = new System.Drawing.Point(176, 131);
            this.numericUpDownPicCount.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownPicCount.Name = "numericUpDownPicCount";
            this.numericUpDownPicCount.Size = new System.Drawing.Size(77, 21);
            this.numericUpDownPicCount.TabIndex = 24;
            // 
            // checkBoxName
            // 
            this.checkBoxName.AutoSize = true;
            this.checkBoxName.Location = new System.Drawing.Point(429, 295);
            this.checkBoxName.Name = "checkBoxName";
            this.checkBoxName.Size = new System.Drawing.Size(60, 16);
            this.checkBoxName.TabIndex = 22;
            this.checkBoxName.Text = "通道名";
            this.checkBoxName.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlarm
            // 
            this.checkBoxAlarm.AutoSize = true;
            this.checkBoxAlarm.Location = new System.Drawing.Point(340, 294);
            this.checkBoxAlarm.Name = "checkBoxAlarm";
            this.checkBoxAlarm.Size = new System.Drawing.Size(48, 16);
            this.checkBoxAlarm.TabIndex = 22;
            this.checkBoxAlarm.Text = "报警";
            this.checkBoxAlarm.UseVisualStyleBackColor = true;
            // 
            // checkBoxGps
            // 
            this.checkBoxGps.AutoSize = true;
            this.checkBoxGps.Location = new System.Drawing.Point(284, 294);
            this.checkBoxGps.Name = "checkBoxGps";
            this.checkBoxGps.Size = new System.Drawing.Size(42, 16);
            this.checkBoxGps.TabIndex = 21;
            this.checkBoxGps.Text = "GPS";
            this.checkBoxGps.UseVisualStyleBackColor = true;
            // 
            // checkBoxText
            // 
            this.checkBoxText.AutoSize = true;
            this.checkBoxText.Location = new System.Drawing.Point(222, 294);
            this.checkBoxText.Name = "checkBoxText";
            this.checkBoxText.Size = new System.Drawing.Size(48, 16);
            this.checkBoxText.TabIndex = 23;
            this.checkBoxText.Text = "文本";
            this.checkBoxText.UseVisualStyleBackColor = true;
            // 
            // checkBoxTime
            // 
            this.checkBoxTime.AutoSize = true;
            this.checkBoxTime.Location = new System.Drawing.Point(160, 294);
            this.checkBoxTime.Name = "checkBoxTime";
            this.checkBoxTime.Size = new System.Drawing.Size(48, 16);
            this.checkBoxTime.TabIndex = 20;
            this.checkBoxTime.Text = "时间";
            this.checkBoxTime.UseVisualStyleBackColor = true;
            // 
            // trackBarQuality
            // 
            this.trackBarQuality.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.trackBarQuality.Location = new System.Drawing.Point(160, 64);
            this.trackBarQuality.Maximum = 100;
            this.trackBarQuality.Minimum = 1;
            this.trackBarQuality.Name = "trackBarQuality";
            this.trackBarQuality.Size = new System.Drawing.Size(104, 45);
            this.trackBarQuality.TabIndex = 19;
            this.trackBarQuality.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarQuality.Value = 1;
            this.trackBarQuality.Scroll += new System.EventHandler(this.trackBarQuality_Scroll);
            // 
            // labelQuality
            // 
            this.labelQuality.AutoSize = true;
            this.labelQuality.Location = new System.Drawing.Point(270, 64);
            this.labelQuality.Name = "labelQuality";
            this.labelQuality.Size = new System.Drawing.Size(11, 12);
            this.labelQuality.TabIndex = 16;
            this.labelQuality.Text = "0";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(19, 295);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 12);
            this.label23.TabIndex = 15;
            this.label23.Text = "叠加信息：";
            // 
            // label_MaxSequence2
            // 
            this.label_MaxSequence2.AutoSize = true;
            this.label_MaxSequence2.Location = new System.Drawing.Point(259, 250);
            this.label_MaxSequence2.Name = "label_MaxSequence2";
            this.label_MaxSequence2.Size = new System.Drawing.Size(149, 12);
            this.label_MaxSequence2.TabIndex = 14;
            this.label_MaxSequence2.Text = "(0:表示不限制最大周期数)";
            // 
            // label_MaxSequence
            // 
            this.label_MaxSequence.Location = new System.Drawing.Point(19, 250);
            this.label_MaxSequence.Name = "label_MaxSequence";
            this.label_MaxSequence.Size = new System.Drawing.Size(151, 19);
            this.label_MaxSequence.TabIndex = 14;
            this.label_MaxSequence.Text = "连续抓拍的最大周期数：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(19, 211);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 19);
            this.label4.TabIndex = 14;
            this.label4.Text = "一次连拍后延时(s)：";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(19, 131);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(151, 21);
            this.label22.TabIndex = 13;
            this.label22.Text = "单次连拍数量：";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(19, 172);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(151, 19);
            this.label43.TabIndex = 12;
            this.label43.Text = "连拍时间间隔(ms)：";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(19, 73);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(83, 12);
            this.label44.TabIndex = 18;
            this.label44.Text = "JPG压缩质量：";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(19, 30);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(77, 12);
            this.label45.TabIndex = 11;
            this.label45.Text = "抓拍分辨率：";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.buttonConfig);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(790, 33);
            this.panel3.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "配置中心";
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(711, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(76, 27);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            // 
            // tNumEditBoxTitle
            // 
            this.tNumEditBoxTitle.AllowedCharMode = 2;
            this.tNumEditBoxTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxTitle.Location = new System.Drawing.Point(298, 219);
            this.tNumEditBoxTitle.MaxByteLength = 63;
            this.tNumEditBoxTitle.Name = "tNumEditBoxTitle";
            this.tNumEditBoxTitle.Size = new System.Drawing.Size(191, 21);
            this.tNumEditBoxTitle.TabIndex = 98;
            // 
            // PuConf_VideoIn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tabControlVideoInConf);
            this.Name = "PuConf_VideoIn";
            this.Size = new System.Drawing.Size(822, 627);
            this.Load += new System.EventHandler(this.PuConf_VideoIn_Load);
            this.tabControlVideoInConf.ResumeLayout(false);
            this.tabPageTimeParam.ResumeLayout(false);
            this.tabPageTimeParam.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageVideoCapture.ResumeLayout(false);
            this.tabPageVideoCapture.PerformLayout();
            this.groupBox_imageExposure.ResumeLayout(false);
            this.groupBox_imageExposure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxGainLimited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ManualGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).EndInit();
            this.tabPageOSDInfo.ResumeLayout(false);
            this.tabPageOSDInfo.PerformLayout();
            this.groupBoxIcon.ResumeLayout(false);
            this.groupBoxIcon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeXPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNameFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGPSFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleYPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTitleXPos)).EndInit();
            this.tabPageSnapshotParam.ResumeLayout(false);
            this.tabPageSnapshotParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSequence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPicCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlVideoInConf;
        public System.Windows.Forms.TabPage tabPageTimeParam;
        public System.Windows.Forms.TabPage tabPageVideoCapture;
        private System.Windows.Forms.ComboBox comboBoxCaptureTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownSaturation;
        private System.Windows.Forms.NumericUpDown numericUpDownHue;
        private System.Windows.Forms.NumericUpDown numericUpDownContrast;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightness;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxCaptureType;
        private System.Windows.Forms.Label labelFPSMax;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.TabPage tabPageOSDInfo;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeYPos;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeXPos;
        private System.Windows.Forms.NumericUpDown numericUpDownTitleFontSize;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown numericUpDownTimeFontSize;
        public System.Windows.Forms.NumericUpDown numericUpDownTitleYPos;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox comboBoxShowTimeSplitChar;
        public System.Windows.Forms.NumericUpDown numericUpDownTitleXPos;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboBoxShowTimeFormat;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numericUpDownIconYPos;
        private System.Windows.Forms.NumericUpDown numericUpDownIconXPos;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button buttonGetIconPath;
        private System.Windows.Forms.TextBox textBoxShowIconPath;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker dateTimePicker_NightBegin;
        private System.Windows.Forms.DateTimePicker dateTimePicker_NightEnd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DayEnd;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DayBegin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxIcon;
        private System.Windows.Forms.OpenFileDialog openFileDialogIconPath;
        private SelraRix.TNumEditBox tNumEditBoxTitle;
        public System.Windows.Forms.TabPage tabPageSnapshotParam;
        private System.Windows.Forms.NumericUpDown numericUpDownDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownPicCount;
        private System.Windows.Forms.CheckBox checkBoxAlarm;
        private System.Windows.Forms.CheckBox checkBoxGps;
        private System.Windows.Forms.CheckBox checkBoxText;
        private System.Windows.Forms.CheckBox checkBoxTime;
        private System.Windows.Forms.TrackBar trackBarQuality;
        private System.Windows.Forms.Label labelQuality;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox comboBoxVideoSize;
        private System.Windows.Forms.TextBox textBoxFPSMax;
        private System.Windows.Forms.CheckBox checkBoxName;
        private System.Windows.Forms.NumericUpDown numericUpDownNameYPos;
        private System.Windows.Forms.NumericUpDown numericUpDownGPSYPos;
        private System.Windows.Forms.NumericUpDown numericUpDownNameXPos;
        private System.Windows.Forms.NumericUpDown numericUpDownGPSXPos;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.NumericUpDown numericUpDownNameFontSize;
        private System.Windows.Forms.NumericUpDown numericUpDownGPSFontSize;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label labelOSDName;
        private System.Windows.Forms.Label labelOSDGPS;
        private System.Windows.Forms.ComboBox comboBoxNumericUpDown;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxSequence;
        private System.Windows.Forms.Label label_MaxSequence;
        private System.Windows.Forms.Label label_MaxSequence2;
        private System.Windows.Forms.Button button_show_word;
        private System.Windows.Forms.GroupBox groupBox_imageExposure;
        private System.Windows.Forms.Label label_ExposureMode;
        private System.Windows.Forms.ComboBox comboBox_ExposureMode;
        private System.Windows.Forms.Label label_ManualShutter;
        private System.Windows.Forms.ComboBox comboBox_ManualShutter;
        private System.Windows.Forms.Label label_ManualGain;
        private System.Windows.Forms.NumericUpDown numericUpDown_ManualGain;
        private System.Windows.Forms.Label label_ManualGainValue;
        private System.Windows.Forms.Label label_MaxShutter;
        private System.Windows.Forms.ComboBox comboBox_MaxShutter;
        private System.Windows.Forms.Label label_MaxGainLimited;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxGainLimited;
        private System.Windows.Forms.Label labelMaxGainScope;
        private System.Windows.Forms.Label label_MinShutter;
        private System.Windows.Forms.ComboBox comboBox_MinShutter;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
