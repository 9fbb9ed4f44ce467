namespace SmartEyeManager.DecoderManager
{
    partial class DecoderOptions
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecoderOptions));
            this.pictureBoxDecoderOptions = new System.Windows.Forms.PictureBox();
            this.labelOptionsTitle = new System.Windows.Forms.Label();
            this.labelTimeOut = new System.Windows.Forms.Label();
            this.labelSMSRetryCount = new System.Windows.Forms.Label();
            this.labelRetryDelay = new System.Windows.Forms.Label();
            this.labelCaptureVolume = new System.Windows.Forms.Label();
            this.labelOptionsTimeoutMSecond = new System.Windows.Forms.Label();
            this.labelOptionsTimeMillseSecond = new System.Windows.Forms.Label();
            this.checkBoxbOSD = new System.Windows.Forms.CheckBox();
            this.labelDelayMax = new System.Windows.Forms.Label();
            this.labelDelayMin = new System.Windows.Forms.Label();
            this.trackBarSmoothDelayVsSmooth = new System.Windows.Forms.TrackBar();
            this.labelDelay = new System.Windows.Forms.Label();
            this.labelSmooth = new System.Windows.Forms.Label();
            this.labelDelayVsSmooth = new System.Windows.Forms.Label();
            this.numericUpDownExTimeOut = new SelraRix.NumericUpDownEx();
            this.numericUpDownExSMSRetryCount = new SelraRix.NumericUpDownEx();
            this.radioButtonNoneRetrying = new System.Windows.Forms.RadioButton();
            this.groupBoxSMSRetryCount = new System.Windows.Forms.GroupBox();
            this.radioButtonAssignRetryCount = new System.Windows.Forms.RadioButton();
            this.radioButtonAlwaysRetrying = new System.Windows.Forms.RadioButton();
            this.groupBoxChanRetryCount = new System.Windows.Forms.GroupBox();
            this.labelChanRetryCount = new System.Windows.Forms.Label();
            this.radioButtonAssignChanRetryCount = new System.Windows.Forms.RadioButton();
            this.numericUpDownExChanRetryCount = new SelraRix.NumericUpDownEx();
            this.radioButtonAlwaysChanRetrying = new System.Windows.Forms.RadioButton();
            this.radioButtonNoneChanRetrying = new System.Windows.Forms.RadioButton();
            this.numericUpDownExRetryDelay = new SelraRix.NumericUpDownEx();
            this.numericUpDownExCaptureVolume = new SelraRix.NumericUpDownEx();
            this.numericUpDownExDelayMax = new SelraRix.NumericUpDownEx();
            this.numericUpDownExDelayMin = new SelraRix.NumericUpDownEx();
            this.labelDelayMaxMSeconde = new System.Windows.Forms.Label();
            this.labelDelayMinMSecond = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecoderOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSmoothDelayVsSmooth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExSMSRetryCount)).BeginInit();
            this.groupBoxSMSRetryCount.SuspendLayout();
            this.groupBoxChanRetryCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExChanRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExRetryDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExCaptureVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExDelayMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExDelayMin)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxDecoderOptions
            // 
            this.pictureBoxDecoderOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecoderOptions.BackgroundImage")));
            this.pictureBoxDecoderOptions.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecoderOptions.Image")));
            this.pictureBoxDecoderOptions.Location = new System.Drawing.Point(23, 23);
            this.pictureBoxDecoderOptions.Name = "pictureBoxDecoderOptions";
            this.pictureBoxDecoderOptions.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDecoderOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDecoderOptions.TabIndex = 92;
            this.pictureBoxDecoderOptions.TabStop = false;
            // 
            // labelOptionsTitle
            // 
            this.labelOptionsTitle.AutoSize = true;
            this.labelOptionsTitle.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelOptionsTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelOptionsTitle.Location = new System.Drawing.Point(68, 30);
            this.labelOptionsTitle.Name = "labelOptionsTitle";
            this.labelOptionsTitle.Size = new System.Drawing.Size(189, 19);
            this.labelOptionsTitle.TabIndex = 93;
            this.labelOptionsTitle.Text = "解码器设置选项参数";
            // 
            // labelTimeOut
            // 
            this.labelTimeOut.AutoSize = true;
            this.labelTimeOut.Location = new System.Drawing.Point(70, 69);
            this.labelTimeOut.Name = "labelTimeOut";
            this.labelTimeOut.Size = new System.Drawing.Size(113, 12);
            this.labelTimeOut.TabIndex = 94;
            this.labelTimeOut.Text = "会话命令超时时间：";
            // 
            // labelSMSRetryCount
            // 
            this.labelSMSRetryCount.AutoSize = true;
            this.labelSMSRetryCount.Location = new System.Drawing.Point(16, 60);
            this.labelSMSRetryCount.Name = "labelSMSRetryCount";
            this.labelSMSRetryCount.Size = new System.Drawing.Size(125, 12);
            this.labelSMSRetryCount.TabIndex = 95;
            this.labelSMSRetryCount.Text = "服务器断线重连次数：";
            // 
            // labelRetryDelay
            // 
            this.labelRetryDelay.AutoSize = true;
            this.labelRetryDelay.Location = new System.Drawing.Point(70, 332);
            this.labelRetryDelay.Name = "labelRetryDelay";
            this.labelRetryDelay.Size = new System.Drawing.Size(113, 12);
            this.labelRetryDelay.TabIndex = 97;
            this.labelRetryDelay.Text = "断线重连时间间隔：";
            // 
            // labelCaptureVolume
            // 
            this.labelCaptureVolume.AutoSize = true;
            this.labelCaptureVolume.Location = new System.Drawing.Point(70, 371);
            this.labelCaptureVolume.Name = "labelCaptureVolume";
            this.labelCaptureVolume.Size = new System.Drawing.Size(89, 12);
            this.labelCaptureVolume.TabIndex = 98;
            this.labelCaptureVolume.Text = "音频采集音量：";
            // 
            // labelOptionsTimeoutMSecond
            // 
            this.labelOptionsTimeoutMSecond.AutoSize = true;
            this.labelOptionsTimeoutMSecond.Location = new System.Drawing.Point(362, 69);
            this.labelOptionsTimeoutMSecond.Name = "labelOptionsTimeoutMSecond";
            this.labelOptionsTimeoutMSecond.Size = new System.Drawing.Size(29, 12);
            this.labelOptionsTimeoutMSecond.TabIndex = 101;
            this.labelOptionsTimeoutMSecond.Text = "毫秒";
            // 
            // labelOptionsTimeMillseSecond
            // 
            this.labelOptionsTimeMillseSecond.AutoSize = true;
            this.labelOptionsTimeMillseSecond.Location = new System.Drawing.Point(322, 332);
            this.labelOptionsTimeMillseSecond.Name = "labelOptionsTimeMillseSecond";
            this.labelOptionsTimeMillseSecond.Size = new System.Drawing.Size(29, 12);
            this.labelOptionsTimeMillseSecond.TabIndex = 106;
            this.labelOptionsTimeMillseSecond.Text = "毫秒";
            // 
            // checkBoxbOSD
            // 
            this.checkBoxbOSD.AutoSize = true;
            this.checkBoxbOSD.Location = new System.Drawing.Point(72, 413);
            this.checkBoxbOSD.Name = "checkBoxbOSD";
            this.checkBoxbOSD.Size = new System.Drawing.Size(120, 16);
            this.checkBoxbOSD.TabIndex = 108;
            this.checkBoxbOSD.Text = "在显示中叠加信息";
            this.checkBoxbOSD.UseVisualStyleBackColor = true;
            // 
            // labelDelayMax
            // 
            this.labelDelayMax.AutoSize = true;
            this.labelDelayMax.Location = new System.Drawing.Point(70, 456);
            this.labelDelayMax.Name = "labelDelayMax";
            this.labelDelayMax.Size = new System.Drawing.Size(101, 12);
            this.labelDelayMax.TabIndex = 114;
            this.labelDelayMax.Text = "最大允许的延时：";
            // 
            // labelDelayMin
            // 
            this.labelDelayMin.AutoSize = true;
            this.labelDelayMin.Location = new System.Drawing.Point(366, 456);
            this.labelDelayMin.Name = "labelDelayMin";
            this.labelDelayMin.Size = new System.Drawing.Size(101, 12);
            this.labelDelayMin.TabIndex = 115;
            this.labelDelayMin.Text = "最小允许的延时：";
            // 
            // trackBarSmoothDelayVsSmooth
            // 
            this.trackBarSmoothDelayVsSmooth.LargeChange = 1;
            this.trackBarSmoothDelayVsSmooth.Location = new System.Drawing.Point(279, 510);
            this.trackBarSmoothDelayVsSmooth.Minimum = 1;
            this.trackBarSmoothDelayVsSmooth.Name = "trackBarSmoothDelayVsSmooth";
            this.trackBarSmoothDelayVsSmooth.Size = new System.Drawing.Size(259, 45);
            this.trackBarSmoothDelayVsSmooth.TabIndex = 118;
            this.trackBarSmoothDelayVsSmooth.Value = 5;
            // 
            // labelDelay
            // 
            this.labelDelay.AutoSize = true;
            this.labelDelay.Location = new System.Drawing.Point(220, 514);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Size = new System.Drawing.Size(41, 12);
            this.labelDelay.TabIndex = 119;
            this.labelDelay.Text = "实时性";
            // 
            // labelSmooth
            // 
            this.labelSmooth.AutoSize = true;
            this.labelSmooth.Location = new System.Drawing.Point(569, 514);
            this.labelSmooth.Name = "labelSmooth";
            this.labelSmooth.Size = new System.Drawing.Size(41, 12);
            this.labelSmooth.TabIndex = 120;
            this.labelSmooth.Text = "流畅性";
            // 
            // labelDelayVsSmooth
            // 
            this.labelDelayVsSmooth.AutoSize = true;
            this.labelDelayVsSmooth.Location = new System.Drawing.Point(70, 514);
            this.labelDelayVsSmooth.Name = "labelDelayVsSmooth";
            this.labelDelayVsSmooth.Size = new System.Drawing.Size(125, 12);
            this.labelDelayVsSmooth.TabIndex = 121;
            this.labelDelayVsSmooth.Text = "播放延迟与平滑选择：";
            // 
            // numericUpDownExTimeOut
            // 
            this.numericUpDownExTimeOut.Location = new System.Drawing.Point(273, 67);
            this.numericUpDownExTimeOut.MaxDigitLength = 6;
            this.numericUpDownExTimeOut.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownExTimeOut.Name = "numericUpDownExTimeOut";
            this.numericUpDownExTimeOut.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExTimeOut.TabIndex = 123;
            // 
            // numericUpDownExSMSRetryCount
            // 
            this.numericUpDownExSMSRetryCount.Location = new System.Drawing.Point(214, 58);
            this.numericUpDownExSMSRetryCount.MaxDigitLength = 3;
            this.numericUpDownExSMSRetryCount.Name = "numericUpDownExSMSRetryCount";
            this.numericUpDownExSMSRetryCount.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExSMSRetryCount.TabIndex = 124;
            // 
            // radioButtonNoneRetrying
            // 
            this.radioButtonNoneRetrying.AutoSize = true;
            this.radioButtonNoneRetrying.Location = new System.Drawing.Point(214, 26);
            this.radioButtonNoneRetrying.Name = "radioButtonNoneRetrying";
            this.radioButtonNoneRetrying.Size = new System.Drawing.Size(83, 16);
            this.radioButtonNoneRetrying.TabIndex = 125;
            this.radioButtonNoneRetrying.TabStop = true;
            this.radioButtonNoneRetrying.Text = "不断线重连";
            this.radioButtonNoneRetrying.UseVisualStyleBackColor = true;
            this.radioButtonNoneRetrying.CheckedChanged += new System.EventHandler(this.radioButtonNoneRetrying_CheckedChanged);
            // 
            // groupBoxSMSRetryCount
            // 
            this.groupBoxSMSRetryCount.Controls.Add(this.radioButtonAssignRetryCount);
            this.groupBoxSMSRetryCount.Controls.Add(this.numericUpDownExSMSRetryCount);
            this.groupBoxSMSRetryCount.Controls.Add(this.radioButtonAlwaysRetrying);
            this.groupBoxSMSRetryCount.Controls.Add(this.radioButtonNoneRetrying);
            this.groupBoxSMSRetryCount.Controls.Add(this.labelSMSRetryCount);
            this.groupBoxSMSRetryCount.Location = new System.Drawing.Point(72, 103);
            this.groupBoxSMSRetryCount.Name = "groupBoxSMSRetryCount";
            this.groupBoxSMSRetryCount.Size = new System.Drawing.Size(538, 95);
            this.groupBoxSMSRetryCount.TabIndex = 126;
            this.groupBoxSMSRetryCount.TabStop = false;
            this.groupBoxSMSRetryCount.Text = "服务器断线重连";
            // 
            // radioButtonAssignRetryCount
            // 
            this.radioButtonAssignRetryCount.AutoSize = true;
            this.radioButtonAssignRetryCount.Location = new System.Drawing.Point(18, 26);
            this.radioButtonAssignRetryCount.Name = "radioButtonAssignRetryCount";
            this.radioButtonAssignRetryCount.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAssignRetryCount.TabIndex = 127;
            this.radioButtonAssignRetryCount.TabStop = true;
            this.radioButtonAssignRetryCount.Text = "指定重连次数";
            this.radioButtonAssignRetryCount.UseVisualStyleBackColor = true;
            this.radioButtonAssignRetryCount.CheckedChanged += new System.EventHandler(this.radioButtonAssignRetryCount_CheckedChanged);
            // 
            // radioButtonAlwaysRetrying
            // 
            this.radioButtonAlwaysRetrying.AutoSize = true;
            this.radioButtonAlwaysRetrying.Location = new System.Drawing.Point(413, 26);
            this.radioButtonAlwaysRetrying.Name = "radioButtonAlwaysRetrying";
            this.radioButtonAlwaysRetrying.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAlwaysRetrying.TabIndex = 126;
            this.radioButtonAlwaysRetrying.TabStop = true;
            this.radioButtonAlwaysRetrying.Text = "断线一直重连";
            this.radioButtonAlwaysRetrying.UseVisualStyleBackColor = true;
            this.radioButtonAlwaysRetrying.CheckedChanged += new System.EventHandler(this.radioButtonAlwaysRetrying_CheckedChanged);
            // 
            // groupBoxChanRetryCount
            // 
            this.groupBoxChanRetryCount.Controls.Add(this.labelChanRetryCount);
            this.groupBoxChanRetryCount.Controls.Add(this.radioButtonAssignChanRetryCount);
            this.groupBoxChanRetryCount.Controls.Add(this.numericUpDownExChanRetryCount);
            this.groupBoxChanRetryCount.Controls.Add(this.radioButtonAlwaysChanRetrying);
            this.groupBoxChanRetryCount.Controls.Add(this.radioButtonNoneChanRetrying);
            this.groupBoxChanRetryCount.Location = new System.Drawing.Point(72, 215);
            this.groupBoxChanRetryCount.Name = "groupBoxChanRetryCount";
            this.groupBoxChanRetryCount.Size = new System.Drawing.Size(538, 95);
            this.groupBoxChanRetryCount.TabIndex = 127;
            this.groupBoxChanRetryCount.TabStop = false;
            this.groupBoxChanRetryCount.Text = "数据通道断线重连";
            // 
            // labelChanRetryCount
            // 
            this.labelChanRetryCount.AutoSize = true;
            this.labelChanRetryCount.Location = new System.Drawing.Point(16, 60);
            this.labelChanRetryCount.Name = "labelChanRetryCount";
            this.labelChanRetryCount.Size = new System.Drawing.Size(137, 12);
            this.labelChanRetryCount.TabIndex = 128;
            this.labelChanRetryCount.Text = "数据通道断线重连次数：";
            // 
            // radioButtonAssignChanRetryCount
            // 
            this.radioButtonAssignChanRetryCount.AutoSize = true;
            this.radioButtonAssignChanRetryCount.Location = new System.Drawing.Point(18, 26);
            this.radioButtonAssignChanRetryCount.Name = "radioButtonAssignChanRetryCount";
            this.radioButtonAssignChanRetryCount.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAssignChanRetryCount.TabIndex = 127;
            this.radioButtonAssignChanRetryCount.TabStop = true;
            this.radioButtonAssignChanRetryCount.Text = "指定重连次数";
            this.radioButtonAssignChanRetryCount.UseVisualStyleBackColor = true;
            this.radioButtonAssignChanRetryCount.CheckedChanged += new System.EventHandler(this.radioButtonAssignChanRetryCount_CheckedChanged);
            // 
            // numericUpDownExChanRetryCount
            // 
            this.numericUpDownExChanRetryCount.Location = new System.Drawing.Point(214, 58);
            this.numericUpDownExChanRetryCount.MaxDigitLength = 3;
            this.numericUpDownExChanRetryCount.Name = "numericUpDownExChanRetryCount";
            this.numericUpDownExChanRetryCount.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExChanRetryCount.TabIndex = 124;
            // 
            // radioButtonAlwaysChanRetrying
            // 
            this.radioButtonAlwaysChanRetrying.AutoSize = true;
            this.radioButtonAlwaysChanRetrying.Location = new System.Drawing.Point(413, 26);
            this.radioButtonAlwaysChanRetrying.Name = "radioButtonAlwaysChanRetrying";
            this.radioButtonAlwaysChanRetrying.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAlwaysChanRetrying.TabIndex = 126;
            this.radioButtonAlwaysChanRetrying.TabStop = true;
            this.radioButtonAlwaysChanRetrying.Text = "断线一直重连";
            this.radioButtonAlwaysChanRetrying.UseVisualStyleBackColor = true;
            this.radioButtonAlwaysChanRetrying.CheckedChanged += new System.EventHandler(this.radioButtonAlwaysChanRetrying_CheckedChanged);
            // 
            // radioButtonNoneChanRetrying
            // 
            this.radioButtonNoneChanRetrying.AutoSize = true;
            this.radioButtonNoneChanRetrying.Location = new System.Drawing.Point(214, 26);
            this.radioButtonNoneChanRetrying.Name = "radioButtonNoneChanRetrying";
            this.radioButtonNoneChanRetrying.Size = new System.Drawing.Size(83, 16);
            this.radioButtonNoneChanRetrying.TabIndex = 125;
            this.radioButtonNoneChanRetrying.TabStop = true;
            this.radioButtonNoneChanRetrying.Text = "不断线重连";
            this.radioButtonNoneChanRetrying.UseVisualStyleBackColor = true;
            this.radioButtonNoneChanRetrying.CheckedChanged += new System.EventHandler(this.radioButtonNoneChanRetrying_CheckedChanged);
            // 
            // numericUpDownExRetryDelay
            // 
            this.numericUpDownExRetryDelay.Location = new System.Drawing.Point(233, 330);
            this.numericUpDownExRetryDelay.MaxDigitLength = 6;
            this.numericUpDownExRetryDelay.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownExRetryDelay.Name = "numericUpDownExRetryDelay";
            this.numericUpDownExRetryDelay.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExRetryDelay.TabIndex = 128;
            // 
            // numericUpDownExCaptureVolume
            // 
            this.numericUpDownExCaptureVolume.Location = new System.Drawing.Point(233, 369);
            this.numericUpDownExCaptureVolume.MaxDigitLength = 3;
            this.numericUpDownExCaptureVolume.Name = "numericUpDownExCaptureVolume";
            this.numericUpDownExCaptureVolume.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExCaptureVolume.TabIndex = 129;
            // 
            // numericUpDownExDelayMax
            // 
            this.numericUpDownExDelayMax.Location = new System.Drawing.Point(198, 454);
            this.numericUpDownExDelayMax.MaxDigitLength = 5;
            this.numericUpDownExDelayMax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownExDelayMax.Name = "numericUpDownExDelayMax";
            this.numericUpDownExDelayMax.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExDelayMax.TabIndex = 130;
            // 
            // numericUpDownExDelayMin
            // 
            this.numericUpDownExDelayMin.Location = new System.Drawing.Point(485, 454);
            this.numericUpDownExDelayMin.MaxDigitLength = 5;
            this.numericUpDownExDelayMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownExDelayMin.Name = "numericUpDownExDelayMin";
            this.numericUpDownExDelayMin.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExDelayMin.TabIndex = 131;
            // 
            // labelDelayMaxMSeconde
            // 
            this.labelDelayMaxMSeconde.AutoSize = true;
            this.labelDelayMaxMSeconde.Location = new System.Drawing.Point(284, 456);
            this.labelDelayMaxMSeconde.Name = "labelDelayMaxMSeconde";
            this.labelDelayMaxMSeconde.Size = new System.Drawing.Size(29, 12);
            this.labelDelayMaxMSeconde.TabIndex = 132;
            this.labelDelayMaxMSeconde.Text = "毫秒";
            // 
            // labelDelayMinMSecond
            // 
            this.labelDelayMinMSecond.AutoSize = true;
            this.labelDelayMinMSecond.Location = new System.Drawing.Point(581, 456);
            this.labelDelayMinMSecond.Name = "labelDelayMinMSecond";
            this.labelDelayMinMSecond.Size = new System.Drawing.Size(29, 12);
            this.labelDelayMinMSecond.TabIndex = 133;
            this.labelDelayMinMSecond.Text = "毫秒";
            // 
            // DecoderOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.labelDelayMinMSecond);
            this.Controls.Add(this.labelDelayMaxMSeconde);
            this.Controls.Add(this.numericUpDownExDelayMin);
            this.Controls.Add(this.numericUpDownExDelayMax);
            this.Controls.Add(this.numericUpDownExCaptureVolume);
            this.Controls.Add(this.numericUpDownExRetryDelay);
            this.Controls.Add(this.groupBoxChanRetryCount);
            this.Controls.Add(this.groupBoxSMSRetryCount);
            this.Controls.Add(this.numericUpDownExTimeOut);
            this.Controls.Add(this.labelDelayVsSmooth);
            this.Controls.Add(this.labelSmooth);
            this.Controls.Add(this.labelDelay);
            this.Controls.Add(this.trackBarSmoothDelayVsSmooth);
            this.Controls.Add(this.labelDelayMin);
            this.Controls.Add(this.labelDelayMax);
            this.Controls.Add(this.checkBoxbOSD);
            this.Controls.Add(this.labelOptionsTimeMillseSecond);
            this.Controls.Add(this.labelOptionsTimeoutMSecond);
            this.Controls.Add(this.labelCaptureVolume);
            this.Controls.Add(this.labelRetryDelay);
            this.Controls.Add(this.labelTimeOut);
            this.Controls.Add(this.labelOptionsTitle);
            this.Controls.Add(this.pictureBoxDecoderOptions);
            this.Name = "DecoderOptions";
            this.Size = new System.Drawing.Size(704, 640);
            this.Load += new System.EventHandler(this.DecoderOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecoderOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSmoothDelayVsSmooth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExSMSRetryCount)).EndInit();
            this.groupBoxSMSRetryCount.ResumeLayout(false);
            this.groupBoxSMSRetryCount.PerformLayout();
            this.groupBoxChanRetryCount.ResumeLayout(false);
            this.groupBoxChanRetryCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExChanRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExRetryDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExCaptureVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExDelayMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExDelayMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxDecoderOptions;
        private System.Windows.Forms.Label labelOptionsTitle;
        private System.Windows.Forms.Label labelTimeOut;
        private System.Windows.Forms.Label labelSMSRetryCount;
        private System.Windows.Forms.Label labelRetryDelay;
        private System.Windows.Forms.Label labelCaptureVolume;
        private System.Windows.Forms.Label labelOptionsTimeoutMSecond;
        private System.Windows.Forms.Label labelOptionsTimeMillseSecond;
        private System.Windows.Forms.CheckBox checkBoxbOSD;
        private System.Windows.Forms.Label labelDelayMax;
        private System.Windows.Forms.Label labelDelayMin;
        private System.Windows.Forms.TrackBar trackBarSmoothDelayVsSmooth;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.Label labelSmooth;
        private System.Windows.Forms.Label labelDelayVsSmooth;
        private SelraRix.NumericUpDownEx numericUpDownExTimeOut;
        private SelraRix.NumericUpDownEx numericUpDownExSMSRetryCount;
        private System.Windows.Forms.RadioButton radioButtonNoneRetrying;
        private System.Windows.Forms.GroupBox groupBoxSMSRetryCount;
        private System.Windows.Forms.RadioButton radioButtonAlwaysRetrying;
        private System.Windows.Forms.RadioButton radioButtonAssignRetryCount;
        private System.Windows.Forms.GroupBox groupBoxChanRetryCount;
        private System.Windows.Forms.RadioButton radioButtonAssignChanRetryCount;
        private SelraRix.NumericUpDownEx numericUpDownExChanRetryCount;
        private System.Windows.Forms.RadioButton radioButtonAlwaysChanRetrying;
        private System.Windows.Forms.RadioButton radioButtonNoneChanRetrying;
        private System.Windows.Forms.Label labelChanRetryCount;
        private SelraRix.NumericUpDownEx numericUpDownExRetryDelay;
        private SelraRix.NumericUpDownEx numericUpDownExCaptureVolume;
        private SelraRix.NumericUpDownEx numericUpDownExDelayMax;
        private SelraRix.NumericUpDownEx numericUpDownExDelayMin;
        private System.Windows.Forms.Label labelDelayMaxMSeconde;
        private System.Windows.Forms.Label labelDelayMinMSecond;


    }
}
