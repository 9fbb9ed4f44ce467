namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_Channel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_Channel));
            this.tabControlEncoderChannel = new System.Windows.Forms.TabControl();
            this.tabPageNormalInfo = new System.Windows.Forms.TabPage();
            this.textBoxMediaDir = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxUsedPtzDevice = new System.Windows.Forms.TextBox();
            this.textBoxUsedAudioOutDevice = new System.Windows.Forms.TextBox();
            this.textBoxUsedAudioInDevice = new System.Windows.Forms.TextBox();
            this.textBoxUsedVideoInDevice = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tNumEditBoxName = new SelraRix.TNumEditBox();
            this.tabControlEncoderChannel.SuspendLayout();
            this.tabPageNormalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlEncoderChannel
            // 
            this.tabControlEncoderChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlEncoderChannel.Controls.Add(this.tabPageNormalInfo);
            this.tabControlEncoderChannel.Location = new System.Drawing.Point(0, 34);
            this.tabControlEncoderChannel.Name = "tabControlEncoderChannel";
            this.tabControlEncoderChannel.SelectedIndex = 0;
            this.tabControlEncoderChannel.Size = new System.Drawing.Size(750, 506);
            this.tabControlEncoderChannel.TabIndex = 6;
            this.tabControlEncoderChannel.SelectedIndexChanged += new System.EventHandler(this.tabControlEncoderChannel_SelectedIndexChanged);
            // 
            // tabPageNormalInfo
            // 
            this.tabPageNormalInfo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tabPageNormalInfo.Controls.Add(this.tNumEditBoxName);
            this.tabPageNormalInfo.Controls.Add(this.textBoxMediaDir);
            this.tabPageNormalInfo.Controls.Add(this.label2);
            this.tabPageNormalInfo.Controls.Add(this.label1);
            this.tabPageNormalInfo.Controls.Add(this.pictureBox1);
            this.tabPageNormalInfo.Controls.Add(this.label10);
            this.tabPageNormalInfo.Controls.Add(this.label70);
            this.tabPageNormalInfo.Controls.Add(this.textBoxUsedPtzDevice);
            this.tabPageNormalInfo.Controls.Add(this.textBoxUsedAudioOutDevice);
            this.tabPageNormalInfo.Controls.Add(this.textBoxUsedAudioInDevice);
            this.tabPageNormalInfo.Controls.Add(this.textBoxUsedVideoInDevice);
            this.tabPageNormalInfo.Controls.Add(this.label20);
            this.tabPageNormalInfo.Controls.Add(this.label19);
            this.tabPageNormalInfo.Controls.Add(this.label4);
            this.tabPageNormalInfo.Controls.Add(this.label3);
            this.tabPageNormalInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageNormalInfo.Name = "tabPageNormalInfo";
            this.tabPageNormalInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNormalInfo.Size = new System.Drawing.Size(742, 480);
            this.tabPageNormalInfo.TabIndex = 0;
            this.tabPageNormalInfo.Text = "基本信息";
            // 
            // textBoxMediaDir
            // 
            this.textBoxMediaDir.Location = new System.Drawing.Point(280, 94);
            this.textBoxMediaDir.Multiline = true;
            this.textBoxMediaDir.Name = "textBoxMediaDir";
            this.textBoxMediaDir.ReadOnly = true;
            this.textBoxMediaDir.Size = new System.Drawing.Size(267, 56);
            this.textBoxMediaDir.TabIndex = 96;
            this.textBoxMediaDir.Text = "音频接收；音频发送；视频接收；视频发送；数据接收；数据发送";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(52, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(209, 22);
            this.label2.TabIndex = 95;
            this.label2.Text = "支持的媒体方向：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(127, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 21);
            this.label1.TabIndex = 93;
            this.label1.Text = "通道名：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(51, 180);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 14);
            this.label10.TabIndex = 91;
            this.label10.Text = "使用设备";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label70.Location = new System.Drawing.Point(60, 15);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(89, 19);
            this.label70.TabIndex = 60;
            this.label70.Text = "基本信息";
            // 
            // textBoxUsedPtzDevice
            // 
            this.textBoxUsedPtzDevice.Location = new System.Drawing.Point(280, 275);
            this.textBoxUsedPtzDevice.Name = "textBoxUsedPtzDevice";
            this.textBoxUsedPtzDevice.ReadOnly = true;
            this.textBoxUsedPtzDevice.Size = new System.Drawing.Size(267, 21);
            this.textBoxUsedPtzDevice.TabIndex = 9;
            // 
            // textBoxUsedAudioOutDevice
            // 
            this.textBoxUsedAudioOutDevice.Location = new System.Drawing.Point(280, 243);
            this.textBoxUsedAudioOutDevice.Name = "textBoxUsedAudioOutDevice";
            this.textBoxUsedAudioOutDevice.ReadOnly = true;
            this.textBoxUsedAudioOutDevice.Size = new System.Drawing.Size(267, 21);
            this.textBoxUsedAudioOutDevice.TabIndex = 8;
            // 
            // textBoxUsedAudioInDevice
            // 
            this.textBoxUsedAudioInDevice.Location = new System.Drawing.Point(280, 211);
            this.textBoxUsedAudioInDevice.Name = "textBoxUsedAudioInDevice";
            this.textBoxUsedAudioInDevice.ReadOnly = true;
            this.textBoxUsedAudioInDevice.Size = new System.Drawing.Size(267, 21);
            this.textBoxUsedAudioInDevice.TabIndex = 7;
            // 
            // textBoxUsedVideoInDevice
            // 
            this.textBoxUsedVideoInDevice.Location = new System.Drawing.Point(280, 179);
            this.textBoxUsedVideoInDevice.Name = "textBoxUsedVideoInDevice";
            this.textBoxUsedVideoInDevice.ReadOnly = true;
            this.textBoxUsedVideoInDevice.Size = new System.Drawing.Size(267, 21);
            this.textBoxUsedVideoInDevice.TabIndex = 6;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(54, 278);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(209, 18);
            this.label20.TabIndex = 5;
            this.label20.Text = "使用的云台设备：";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(54, 246);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(207, 18);
            this.label19.TabIndex = 4;
            this.label19.Text = "使用的音频输出设备：";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(56, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(207, 18);
            this.label4.TabIndex = 1;
            this.label4.Text = "使用的音频采集设备：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(127, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "使用的视频采集设备：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.panel3.Size = new System.Drawing.Size(750, 33);
            this.panel3.TabIndex = 47;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(671, 3);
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
            // tNumEditBoxName
            // 
            this.tNumEditBoxName.AllowedCharMode = 2;
            this.tNumEditBoxName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxName.Location = new System.Drawing.Point(280, 67);
            this.tNumEditBoxName.MaxByteLength = 63;
            this.tNumEditBoxName.Name = "tNumEditBoxName";
            this.tNumEditBoxName.Size = new System.Drawing.Size(267, 21);
            this.tNumEditBoxName.TabIndex = 97;
            // 
            // PuConf_Channel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tabControlEncoderChannel);
            this.Name = "PuConf_Channel";
            this.Size = new System.Drawing.Size(750, 540);
            this.Load += new System.EventHandler(this.PuConf_Channel_Load);
            this.tabControlEncoderChannel.ResumeLayout(false);
            this.tabPageNormalInfo.ResumeLayout(false);
            this.tabPageNormalInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlEncoderChannel;
        private System.Windows.Forms.TabPage tabPageNormalInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxUsedPtzDevice;
        private System.Windows.Forms.TextBox textBoxUsedAudioOutDevice;
        private System.Windows.Forms.TextBox textBoxUsedAudioInDevice;
        private System.Windows.Forms.TextBox textBoxUsedVideoInDevice;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxMediaDir;
        private System.Windows.Forms.Label label2;
        private SelraRix.TNumEditBox tNumEditBoxName;
    }
}
