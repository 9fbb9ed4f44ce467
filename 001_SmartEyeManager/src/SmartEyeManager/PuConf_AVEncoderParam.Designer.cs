namespace SmartEyeManager
{
    partial class PuConf_AVEncoderParam
    {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_AVEncoderParam));
            this.comboBoxTimeSlot = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxEnableVideoEncoder = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxVideoEncoder = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxVideoRateControl = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxEnableAudioEncoder = new System.Windows.Forms.CheckBox();
            this.comboBoxChannelCount = new System.Windows.Forms.ComboBox();
            this.comboBoxBitsPerSample = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxSamplesPerSec = new System.Windows.Forms.ComboBox();
            this.comboBoxAudioEncoder = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBoxImageRect = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxCanTrans = new System.Windows.Forms.CheckBox();
            this.comboBoxBitRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelKbpsLimit = new System.Windows.Forms.Label();
            this.trackBarImageQuality = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.numericUpDownExKbps = new SelraRix.NumericUpDownEx();
            this.numericUpDownExKeyFrameInterval = new SelraRix.NumericUpDownEx();
            this.numericUpDownExFramesPerSec = new SelraRix.NumericUpDownEx();
            this.comboBoxEncodeStreamType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBoxEncodeTime = new System.Windows.Forms.CheckBox();
            this.checkBoxEncodeText = new System.Windows.Forms.CheckBox();
            this.checkBoxEncodeGPS = new System.Windows.Forms.CheckBox();
            this.checkBoxEncodeAlarm = new System.Windows.Forms.CheckBox();
            this.checkBoxEncodeName = new System.Windows.Forms.CheckBox();
            this.groupBoxKbps = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxKbpsCustom = new System.Windows.Forms.TextBox();
            this.checkBoxKbpsCustom = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExKbps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExKeyFrameInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExFramesPerSec)).BeginInit();
            this.groupBoxKbps.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxTimeSlot
            // 
            this.comboBoxTimeSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeSlot.FormattingEnabled = true;
            this.comboBoxTimeSlot.Location = new System.Drawing.Point(230, 123);
            this.comboBoxTimeSlot.Name = "comboBoxTimeSlot";
            this.comboBoxTimeSlot.Size = new System.Drawing.Size(138, 20);
            this.comboBoxTimeSlot.TabIndex = 1;
            this.comboBoxTimeSlot.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeSlot_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(148, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "时间段：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(565, 362);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(17, 12);
            this.label17.TabIndex = 16;
            this.label17.Text = "帧";
            // 
            // checkBoxEnableVideoEncoder
            // 
            this.checkBoxEnableVideoEncoder.AutoSize = true;
            this.checkBoxEnableVideoEncoder.Location = new System.Drawing.Point(168, 195);
            this.checkBoxEnableVideoEncoder.Name = "checkBoxEnableVideoEncoder";
            this.checkBoxEnableVideoEncoder.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEnableVideoEncoder.TabIndex = 3;
            this.checkBoxEnableVideoEncoder.Text = "使能";
            this.checkBoxEnableVideoEncoder.UseVisualStyleBackColor = true;
            this.checkBoxEnableVideoEncoder.CheckedChanged += new System.EventHandler(this.checkBoxEnableVideoEncoder_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(64, 214);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 22);
            this.label6.TabIndex = 3;
            this.label6.Text = "编码器：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxVideoEncoder
            // 
            this.comboBoxVideoEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoEncoder.FormattingEnabled = true;
            this.comboBoxVideoEncoder.Location = new System.Drawing.Point(229, 216);
            this.comboBoxVideoEncoder.Name = "comboBoxVideoEncoder";
            this.comboBoxVideoEncoder.Size = new System.Drawing.Size(121, 20);
            this.comboBoxVideoEncoder.TabIndex = 4;
            this.comboBoxVideoEncoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoEncoder_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(62, 245);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(147, 22);
            this.label7.TabIndex = 5;
            this.label7.Text = "码率控制类型：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(326, 362);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "fps";
            // 
            // comboBoxVideoRateControl
            // 
            this.comboBoxVideoRateControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoRateControl.FormattingEnabled = true;
            this.comboBoxVideoRateControl.Items.AddRange(new object[] {
            "CBR",
            "VBR",
            "CVBR"});
            this.comboBoxVideoRateControl.Location = new System.Drawing.Point(230, 245);
            this.comboBoxVideoRateControl.Name = "comboBoxVideoRateControl";
            this.comboBoxVideoRateControl.Size = new System.Drawing.Size(121, 20);
            this.comboBoxVideoRateControl.TabIndex = 5;
            this.comboBoxVideoRateControl.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoRateControl_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(355, 362);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(130, 18);
            this.label14.TabIndex = 10;
            this.label14.Text = "关键帧间隔：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 9;
            this.label13.Text = "编码质量：";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(80, 361);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(142, 19);
            this.label12.TabIndex = 8;
            this.label12.Text = "帧率：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxEnableAudioEncoder
            // 
            this.checkBoxEnableAudioEncoder.AutoSize = true;
            this.checkBoxEnableAudioEncoder.Location = new System.Drawing.Point(170, 457);
            this.checkBoxEnableAudioEncoder.Name = "checkBoxEnableAudioEncoder";
            this.checkBoxEnableAudioEncoder.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEnableAudioEncoder.TabIndex = 11;
            this.checkBoxEnableAudioEncoder.Text = "使能";
            this.checkBoxEnableAudioEncoder.UseVisualStyleBackColor = true;
            this.checkBoxEnableAudioEncoder.CheckedChanged += new System.EventHandler(this.checkBoxEnableAudioEncoder_CheckedChanged);
            // 
            // comboBoxChannelCount
            // 
            this.comboBoxChannelCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannelCount.FormattingEnabled = true;
            this.comboBoxChannelCount.Location = new System.Drawing.Point(230, 514);
            this.comboBoxChannelCount.Name = "comboBoxChannelCount";
            this.comboBoxChannelCount.Size = new System.Drawing.Size(121, 20);
            this.comboBoxChannelCount.TabIndex = 13;
            this.comboBoxChannelCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannelCount_SelectedIndexChanged);
            // 
            // comboBoxBitsPerSample
            // 
            this.comboBoxBitsPerSample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBitsPerSample.FormattingEnabled = true;
            this.comboBoxBitsPerSample.Location = new System.Drawing.Point(500, 514);
            this.comboBoxBitsPerSample.Name = "comboBoxBitsPerSample";
            this.comboBoxBitsPerSample.Size = new System.Drawing.Size(121, 20);
            this.comboBoxBitsPerSample.TabIndex = 14;
            this.comboBoxBitsPerSample.SelectedIndexChanged += new System.EventHandler(this.comboBoxBitsPerSample_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(66, 483);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(158, 20);
            this.label29.TabIndex = 44;
            this.label29.Text = "编码器：";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxSamplesPerSec
            // 
            this.comboBoxSamplesPerSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSamplesPerSec.FormattingEnabled = true;
            this.comboBoxSamplesPerSec.Location = new System.Drawing.Point(500, 549);
            this.comboBoxSamplesPerSec.Name = "comboBoxSamplesPerSec";
            this.comboBoxSamplesPerSec.Size = new System.Drawing.Size(121, 20);
            this.comboBoxSamplesPerSec.TabIndex = 16;
            this.comboBoxSamplesPerSec.SelectedIndexChanged += new System.EventHandler(this.comboBoxSamplesPerSec_SelectedIndexChanged);
            // 
            // comboBoxAudioEncoder
            // 
            this.comboBoxAudioEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioEncoder.FormattingEnabled = true;
            this.comboBoxAudioEncoder.Location = new System.Drawing.Point(230, 483);
            this.comboBoxAudioEncoder.Name = "comboBoxAudioEncoder";
            this.comboBoxAudioEncoder.Size = new System.Drawing.Size(121, 20);
            this.comboBoxAudioEncoder.TabIndex = 12;
            this.comboBoxAudioEncoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioEncoder_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(66, 514);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(158, 20);
            this.label24.TabIndex = 50;
            this.label24.Text = "声道数：";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(359, 549);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(135, 20);
            this.label23.TabIndex = 46;
            this.label23.Text = "采样率：";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(78, 549);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(146, 20);
            this.label22.TabIndex = 47;
            this.label22.Text = "码率：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(357, 517);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(137, 17);
            this.label21.TabIndex = 48;
            this.label21.Text = "采样精度：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label70.Location = new System.Drawing.Point(59, 194);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(37, 14);
            this.label70.TabIndex = 59;
            this.label70.Text = "视频";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label25.Location = new System.Drawing.Point(60, 456);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(37, 14);
            this.label25.TabIndex = 72;
            this.label25.Text = "音频";
            // 
            // comboBoxImageRect
            // 
            this.comboBoxImageRect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageRect.FormattingEnabled = true;
            this.comboBoxImageRect.Location = new System.Drawing.Point(491, 245);
            this.comboBoxImageRect.Name = "comboBoxImageRect";
            this.comboBoxImageRect.Size = new System.Drawing.Size(103, 20);
            this.comboBoxImageRect.TabIndex = 6;
            this.comboBoxImageRect.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageRect_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(357, 245);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 22);
            this.label1.TabIndex = 77;
            this.label1.Text = "编码分辨率：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxCanTrans
            // 
            this.checkBoxCanTrans.AutoSize = true;
            this.checkBoxCanTrans.Location = new System.Drawing.Point(385, 125);
            this.checkBoxCanTrans.Name = "checkBoxCanTrans";
            this.checkBoxCanTrans.Size = new System.Drawing.Size(72, 16);
            this.checkBoxCanTrans.TabIndex = 2;
            this.checkBoxCanTrans.Text = "使能传输";
            this.checkBoxCanTrans.UseVisualStyleBackColor = true;
            // 
            // comboBoxBitRate
            // 
            this.comboBoxBitRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBitRate.FormattingEnabled = true;
            this.comboBoxBitRate.Location = new System.Drawing.Point(230, 549);
            this.comboBoxBitRate.Name = "comboBoxBitRate";
            this.comboBoxBitRate.Size = new System.Drawing.Size(121, 20);
            this.comboBoxBitRate.TabIndex = 15;
            this.comboBoxBitRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBitRate_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(228, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 17);
            this.label2.TabIndex = 82;
            this.label2.Text = "码率上限：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(425, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "kbps";
            // 
            // labelKbpsLimit
            // 
            this.labelKbpsLimit.AutoSize = true;
            this.labelKbpsLimit.Location = new System.Drawing.Point(454, 60);
            this.labelKbpsLimit.Name = "labelKbpsLimit";
            this.labelKbpsLimit.Size = new System.Drawing.Size(53, 12);
            this.labelKbpsLimit.TabIndex = 85;
            this.labelKbpsLimit.Text = "(0-8000)";
            // 
            // trackBarImageQuality
            // 
            this.trackBarImageQuality.AutoSize = false;
            this.trackBarImageQuality.LargeChange = 1;
            this.trackBarImageQuality.Location = new System.Drawing.Point(96, 55);
            this.trackBarImageQuality.Maximum = 6;
            this.trackBarImageQuality.Minimum = 1;
            this.trackBarImageQuality.Name = "trackBarImageQuality";
            this.trackBarImageQuality.Size = new System.Drawing.Size(99, 20);
            this.trackBarImageQuality.TabIndex = 7;
            this.trackBarImageQuality.Value = 1;
            this.trackBarImageQuality.ValueChanged += new System.EventHandler(this.trackBarImageQuality_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(73, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 87;
            this.label4.Text = "低";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(200, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 88;
            this.label8.Text = "高";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label9.Location = new System.Drawing.Point(60, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(149, 19);
            this.label9.TabIndex = 89;
            this.label9.Text = "音视频编码参数";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(0, 126);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 14);
            this.label10.TabIndex = 90;
            this.label10.Text = "时间段选择";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 91;
            this.pictureBox1.TabStop = false;
            // 
            // numericUpDownExKbps
            // 
            this.numericUpDownExKbps.Location = new System.Drawing.Point(351, 56);
            this.numericUpDownExKbps.MaxDigitLength = 6;
            this.numericUpDownExKbps.Name = "numericUpDownExKbps";
            this.numericUpDownExKbps.Size = new System.Drawing.Size(68, 21);
            this.numericUpDownExKbps.TabIndex = 8;
            this.numericUpDownExKbps.ValueChanged += new System.EventHandler(this.numericUpDownExKbps_ValueChanged);
            // 
            // numericUpDownExKeyFrameInterval
            // 
            this.numericUpDownExKeyFrameInterval.Location = new System.Drawing.Point(491, 359);
            this.numericUpDownExKeyFrameInterval.MaxDigitLength = 4;
            this.numericUpDownExKeyFrameInterval.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownExKeyFrameInterval.Name = "numericUpDownExKeyFrameInterval";
            this.numericUpDownExKeyFrameInterval.Size = new System.Drawing.Size(68, 21);
            this.numericUpDownExKeyFrameInterval.TabIndex = 10;
            this.numericUpDownExKeyFrameInterval.ValueChanged += new System.EventHandler(this.numericUpDownExKeyFrameInterval_ValueChanged);
            // 
            // numericUpDownExFramesPerSec
            // 
            this.numericUpDownExFramesPerSec.Location = new System.Drawing.Point(228, 359);
            this.numericUpDownExFramesPerSec.MaxDigitLength = 3;
            this.numericUpDownExFramesPerSec.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownExFramesPerSec.Name = "numericUpDownExFramesPerSec";
            this.numericUpDownExFramesPerSec.Size = new System.Drawing.Size(93, 21);
            this.numericUpDownExFramesPerSec.TabIndex = 9;
            this.numericUpDownExFramesPerSec.ValueChanged += new System.EventHandler(this.numericUpDownExFramesPerSec_ValueChanged);
            // 
            // comboBoxEncodeStreamType
            // 
            this.comboBoxEncodeStreamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncodeStreamType.FormattingEnabled = true;
            this.comboBoxEncodeStreamType.Location = new System.Drawing.Point(230, 67);
            this.comboBoxEncodeStreamType.Name = "comboBoxEncodeStreamType";
            this.comboBoxEncodeStreamType.Size = new System.Drawing.Size(139, 20);
            this.comboBoxEncodeStreamType.TabIndex = 92;
            this.comboBoxEncodeStreamType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncodeStreamType_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(166, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 93;
            this.label11.Text = "流类型：";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(0, 68);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(143, 14);
            this.label16.TabIndex = 94;
            this.label16.Text = "编码流选择";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(69, 384);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(154, 25);
            this.label18.TabIndex = 95;
            this.label18.Text = "叠加信息：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxEncodeTime
            // 
            this.checkBoxEncodeTime.AutoSize = true;
            this.checkBoxEncodeTime.Location = new System.Drawing.Point(229, 389);
            this.checkBoxEncodeTime.Name = "checkBoxEncodeTime";
            this.checkBoxEncodeTime.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEncodeTime.TabIndex = 96;
            this.checkBoxEncodeTime.Text = "时间";
            this.checkBoxEncodeTime.UseVisualStyleBackColor = true;
            this.checkBoxEncodeTime.Click += new System.EventHandler(this.checkBoxEncodeTime_Click);
            // 
            // checkBoxEncodeText
            // 
            this.checkBoxEncodeText.AutoSize = true;
            this.checkBoxEncodeText.Location = new System.Drawing.Point(304, 389);
            this.checkBoxEncodeText.Name = "checkBoxEncodeText";
            this.checkBoxEncodeText.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEncodeText.TabIndex = 97;
            this.checkBoxEncodeText.Text = "文本";
            this.checkBoxEncodeText.UseVisualStyleBackColor = true;
            this.checkBoxEncodeText.Click += new System.EventHandler(this.checkBoxEncodeText_Click);
            // 
            // checkBoxEncodeGPS
            // 
            this.checkBoxEncodeGPS.AutoSize = true;
            this.checkBoxEncodeGPS.Location = new System.Drawing.Point(393, 389);
            this.checkBoxEncodeGPS.Name = "checkBoxEncodeGPS";
            this.checkBoxEncodeGPS.Size = new System.Drawing.Size(42, 16);
            this.checkBoxEncodeGPS.TabIndex = 98;
            this.checkBoxEncodeGPS.Text = "GPS";
            this.checkBoxEncodeGPS.UseVisualStyleBackColor = true;
            this.checkBoxEncodeGPS.Click += new System.EventHandler(this.checkBoxEncodeGPS_Click);
            // 
            // checkBoxEncodeAlarm
            // 
            this.checkBoxEncodeAlarm.AutoSize = true;
            this.checkBoxEncodeAlarm.Location = new System.Drawing.Point(463, 389);
            this.checkBoxEncodeAlarm.Name = "checkBoxEncodeAlarm";
            this.checkBoxEncodeAlarm.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEncodeAlarm.TabIndex = 99;
            this.checkBoxEncodeAlarm.Text = "报警";
            this.checkBoxEncodeAlarm.UseVisualStyleBackColor = true;
            this.checkBoxEncodeAlarm.Click += new System.EventHandler(this.checkBoxEncodeAlarm_Click);
            // 
            // checkBoxEncodeName
            // 
            this.checkBoxEncodeName.AutoSize = true;
            this.checkBoxEncodeName.Location = new System.Drawing.Point(552, 389);
            this.checkBoxEncodeName.Name = "checkBoxEncodeName";
            this.checkBoxEncodeName.Size = new System.Drawing.Size(60, 16);
            this.checkBoxEncodeName.TabIndex = 100;
            this.checkBoxEncodeName.Text = "通道名";
            this.checkBoxEncodeName.UseVisualStyleBackColor = true;
            this.checkBoxEncodeName.Click += new System.EventHandler(this.checkBoxEncodeName_Click);
            // 
            // groupBoxKbps
            // 
            this.groupBoxKbps.Controls.Add(this.label19);
            this.groupBoxKbps.Controls.Add(this.textBoxKbpsCustom);
            this.groupBoxKbps.Controls.Add(this.checkBoxKbpsCustom);
            this.groupBoxKbps.Controls.Add(this.numericUpDownExKbps);
            this.groupBoxKbps.Controls.Add(this.label13);
            this.groupBoxKbps.Controls.Add(this.label2);
            this.groupBoxKbps.Controls.Add(this.label3);
            this.groupBoxKbps.Controls.Add(this.labelKbpsLimit);
            this.groupBoxKbps.Controls.Add(this.trackBarImageQuality);
            this.groupBoxKbps.Controls.Add(this.label4);
            this.groupBoxKbps.Controls.Add(this.label8);
            this.groupBoxKbps.Location = new System.Drawing.Point(165, 270);
            this.groupBoxKbps.Name = "groupBoxKbps";
            this.groupBoxKbps.Size = new System.Drawing.Size(523, 84);
            this.groupBoxKbps.TabIndex = 101;
            this.groupBoxKbps.TabStop = false;
            this.groupBoxKbps.Text = "码率";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(248, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 91;
            this.label19.Text = "(kbps)";
            // 
            // textBoxKbpsCustom
            // 
            this.textBoxKbpsCustom.Enabled = false;
            this.textBoxKbpsCustom.Location = new System.Drawing.Point(140, 12);
            this.textBoxKbpsCustom.MaxLength = 10;
            this.textBoxKbpsCustom.Name = "textBoxKbpsCustom";
            this.textBoxKbpsCustom.Size = new System.Drawing.Size(100, 21);
            this.textBoxKbpsCustom.TabIndex = 90;
            this.textBoxKbpsCustom.TextChanged += new System.EventHandler(this.textBoxKbpsCustom_TextChanged);
            this.textBoxKbpsCustom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKbpsCustom_KeyPress);
            // 
            // checkBoxKbpsCustom
            // 
            this.checkBoxKbpsCustom.AutoSize = true;
            this.checkBoxKbpsCustom.Location = new System.Drawing.Point(13, 17);
            this.checkBoxKbpsCustom.Name = "checkBoxKbpsCustom";
            this.checkBoxKbpsCustom.Size = new System.Drawing.Size(84, 16);
            this.checkBoxKbpsCustom.TabIndex = 89;
            this.checkBoxKbpsCustom.Text = "自定义码率";
            this.checkBoxKbpsCustom.UseVisualStyleBackColor = true;
            this.checkBoxKbpsCustom.CheckedChanged += new System.EventHandler(this.checkBoxKbpsCustom_CheckedChanged);
            // 
            // PuConf_AVEncoderParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.groupBoxKbps);
            this.Controls.Add(this.checkBoxEncodeName);
            this.Controls.Add(this.checkBoxEncodeAlarm);
            this.Controls.Add(this.checkBoxEncodeGPS);
            this.Controls.Add(this.checkBoxEncodeText);
            this.Controls.Add(this.checkBoxEncodeTime);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.comboBoxEncodeStreamType);
            this.Controls.Add(this.numericUpDownExKeyFrameInterval);
            this.Controls.Add(this.numericUpDownExFramesPerSec);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxBitRate);
            this.Controls.Add(this.checkBoxCanTrans);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxImageRect);
            this.Controls.Add(this.checkBoxEnableAudioEncoder);
            this.Controls.Add(this.comboBoxChannelCount);
            this.Controls.Add(this.comboBoxBitsPerSample);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.comboBoxSamplesPerSec);
            this.Controls.Add(this.comboBoxAudioEncoder);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboBoxTimeSlot);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkBoxEnableVideoEncoder);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxVideoRateControl);
            this.Controls.Add(this.comboBoxVideoEncoder);
            this.Controls.Add(this.label7);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "PuConf_AVEncoderParam";
            this.Size = new System.Drawing.Size(702, 574);
            this.Load += new System.EventHandler(this.PuConf_AVEncoderParam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExKbps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExKeyFrameInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExFramesPerSec)).EndInit();
            this.groupBoxKbps.ResumeLayout(false);
            this.groupBoxKbps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxTimeSlot;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBoxEnableVideoEncoder;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxVideoEncoder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxVideoRateControl;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox checkBoxEnableAudioEncoder;
        private System.Windows.Forms.ComboBox comboBoxChannelCount;
        private System.Windows.Forms.ComboBox comboBoxBitsPerSample;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox comboBoxSamplesPerSec;
        private System.Windows.Forms.ComboBox comboBoxAudioEncoder;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox comboBoxImageRect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxCanTrans;
        private System.Windows.Forms.ComboBox comboBoxBitRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelKbpsLimit;
        private System.Windows.Forms.TrackBar trackBarImageQuality;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SelraRix.NumericUpDownEx numericUpDownExKbps;
        private SelraRix.NumericUpDownEx numericUpDownExFramesPerSec;
        private SelraRix.NumericUpDownEx numericUpDownExKeyFrameInterval;
        private System.Windows.Forms.ComboBox comboBoxEncodeStreamType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxEncodeTime;
        private System.Windows.Forms.CheckBox checkBoxEncodeText;
        private System.Windows.Forms.CheckBox checkBoxEncodeGPS;
        private System.Windows.Forms.CheckBox checkBoxEncodeAlarm;
        private System.Windows.Forms.CheckBox checkBoxEncodeName;
        private System.Windows.Forms.GroupBox groupBoxKbps;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxKbpsCustom;
        private System.Windows.Forms.CheckBox checkBoxKbpsCustom;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
