namespace SmartEyeManager.DecoderManager
{
    partial class DecoderChanStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecoderChanStatus));
            this.pictureBoxDecoderOptions = new System.Windows.Forms.PictureBox();
            this.labelDecoderDstatisTitle = new System.Windows.Forms.Label();
            this.labelDecStatusAudioinfo = new System.Windows.Forms.Label();
            this.labelDecStatusVideoinfo = new System.Windows.Forms.Label();
            this.listViewDecChanData = new System.Windows.Forms.ListView();
            this.labelDecodeStatus = new System.Windows.Forms.Label();
            this.labelbOnline = new System.Windows.Forms.Label();
            this.textBoxOnline = new System.Windows.Forms.TextBox();
            this.labelCodeIDA = new System.Windows.Forms.Label();
            this.textBoxCodeIDA = new System.Windows.Forms.TextBox();
            this.labelFpsDecA = new System.Windows.Forms.Label();
            this.textBoxFpsDecA = new System.Windows.Forms.TextBox();
            this.labelFramePerSecond = new System.Windows.Forms.Label();
            this.labelDecodedA = new System.Windows.Forms.Label();
            this.textBoxDecodedA = new System.Windows.Forms.TextBox();
            this.labelLostRateA = new System.Windows.Forms.Label();
            this.textBoxLostRateA = new System.Windows.Forms.TextBox();
            this.labelLostRateAUint = new System.Windows.Forms.Label();
            this.labelKbpsA = new System.Windows.Forms.Label();
            this.textBoxKbpsA = new System.Windows.Forms.TextBox();
            this.labelKbpsAUnit = new System.Windows.Forms.Label();
            this.textBoxCodeIDV = new System.Windows.Forms.TextBox();
            this.labelCodeIDV = new System.Windows.Forms.Label();
            this.labelFpsDecV = new System.Windows.Forms.Label();
            this.textBoxFpsDecV = new System.Windows.Forms.TextBox();
            this.labelFpsDecVUnit = new System.Windows.Forms.Label();
            this.labelDecodedV = new System.Windows.Forms.Label();
            this.textBoxDecodedV = new System.Windows.Forms.TextBox();
            this.labelLostRateV = new System.Windows.Forms.Label();
            this.textBoxLostRateV = new System.Windows.Forms.TextBox();
            this.labelLostRateVUint = new System.Windows.Forms.Label();
            this.labelKbpsV = new System.Windows.Forms.Label();
            this.textBoxKbpsV = new System.Windows.Forms.TextBox();
            this.labelKbpsVUnit = new System.Windows.Forms.Label();
            this.labelImageSize = new System.Windows.Forms.Label();
            this.textBoxImageSize = new System.Windows.Forms.TextBox();
            this.textBoxDecodeStatus = new CDecChanTestBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecoderOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxDecoderOptions
            // 
            this.pictureBoxDecoderOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecoderOptions.BackgroundImage")));
            this.pictureBoxDecoderOptions.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecoderOptions.Image")));
            this.pictureBoxDecoderOptions.Location = new System.Drawing.Point(23, 1);
            this.pictureBoxDecoderOptions.Name = "pictureBoxDecoderOptions";
            this.pictureBoxDecoderOptions.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDecoderOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDecoderOptions.TabIndex = 93;
            this.pictureBoxDecoderOptions.TabStop = false;
            // 
            // labelDecoderDstatisTitle
            // 
            this.labelDecoderDstatisTitle.AutoSize = true;
            this.labelDecoderDstatisTitle.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecoderDstatisTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDecoderDstatisTitle.Location = new System.Drawing.Point(77, 8);
            this.labelDecoderDstatisTitle.Name = "labelDecoderDstatisTitle";
            this.labelDecoderDstatisTitle.Size = new System.Drawing.Size(129, 19);
            this.labelDecoderDstatisTitle.TabIndex = 94;
            this.labelDecoderDstatisTitle.Text = "解码通道状态";
            // 
            // labelDecStatusAudioinfo
            // 
            this.labelDecStatusAudioinfo.AutoSize = true;
            this.labelDecStatusAudioinfo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecStatusAudioinfo.Location = new System.Drawing.Point(20, 341);
            this.labelDecStatusAudioinfo.Name = "labelDecStatusAudioinfo";
            this.labelDecStatusAudioinfo.Size = new System.Drawing.Size(97, 14);
            this.labelDecStatusAudioinfo.TabIndex = 108;
            this.labelDecStatusAudioinfo.Text = "音频数据信息";
            // 
            // labelDecStatusVideoinfo
            // 
            this.labelDecStatusVideoinfo.AutoSize = true;
            this.labelDecStatusVideoinfo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecStatusVideoinfo.Location = new System.Drawing.Point(20, 489);
            this.labelDecStatusVideoinfo.Name = "labelDecStatusVideoinfo";
            this.labelDecStatusVideoinfo.Size = new System.Drawing.Size(97, 14);
            this.labelDecStatusVideoinfo.TabIndex = 109;
            this.labelDecStatusVideoinfo.Text = "视频数据信息";
            // 
            // listViewDecChanData
            // 
            this.listViewDecChanData.Location = new System.Drawing.Point(23, 82);
            this.listViewDecChanData.Name = "listViewDecChanData";
            this.listViewDecChanData.Size = new System.Drawing.Size(660, 205);
            this.listViewDecChanData.TabIndex = 110;
            this.listViewDecChanData.UseCompatibleStateImageBehavior = false;
            this.listViewDecChanData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewDecChanData_MouseClick);
            this.listViewDecChanData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewDecChanData_MouseDown);
            this.listViewDecChanData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewDecChanData_MouseMove);
            // 
            // labelDecodeStatus
            // 
            this.labelDecodeStatus.AutoSize = true;
            this.labelDecodeStatus.Location = new System.Drawing.Point(21, 49);
            this.labelDecodeStatus.Name = "labelDecodeStatus";
            this.labelDecodeStatus.Size = new System.Drawing.Size(65, 12);
            this.labelDecodeStatus.TabIndex = 111;
            this.labelDecodeStatus.Text = "当前状态：";
            // 
            // labelbOnline
            // 
            this.labelbOnline.AutoSize = true;
            this.labelbOnline.Location = new System.Drawing.Point(21, 309);
            this.labelbOnline.Name = "labelbOnline";
            this.labelbOnline.Size = new System.Drawing.Size(65, 12);
            this.labelbOnline.TabIndex = 113;
            this.labelbOnline.Text = "是否在线：";
            // 
            // textBoxOnline
            // 
            this.textBoxOnline.Location = new System.Drawing.Point(155, 306);
            this.textBoxOnline.Name = "textBoxOnline";
            this.textBoxOnline.ReadOnly = true;
            this.textBoxOnline.Size = new System.Drawing.Size(170, 21);
            this.textBoxOnline.TabIndex = 114;
            // 
            // labelCodeIDA
            // 
            this.labelCodeIDA.AutoSize = true;
            this.labelCodeIDA.Location = new System.Drawing.Point(41, 370);
            this.labelCodeIDA.Name = "labelCodeIDA";
            this.labelCodeIDA.Size = new System.Drawing.Size(65, 12);
            this.labelCodeIDA.TabIndex = 115;
            this.labelCodeIDA.Text = "编码格式：";
            // 
            // textBoxCodeIDA
            // 
            this.textBoxCodeIDA.Location = new System.Drawing.Point(155, 367);
            this.textBoxCodeIDA.Name = "textBoxCodeIDA";
            this.textBoxCodeIDA.ReadOnly = true;
            this.textBoxCodeIDA.Size = new System.Drawing.Size(121, 21);
            this.textBoxCodeIDA.TabIndex = 116;
            // 
            // labelFpsDecA
            // 
            this.labelFpsDecA.AutoSize = true;
            this.labelFpsDecA.Location = new System.Drawing.Point(338, 370);
            this.labelFpsDecA.Name = "labelFpsDecA";
            this.labelFpsDecA.Size = new System.Drawing.Size(65, 12);
            this.labelFpsDecA.TabIndex = 117;
            this.labelFpsDecA.Text = "解码帧率：";
            // 
            // textBoxFpsDecA
            // 
            this.textBoxFpsDecA.Location = new System.Drawing.Point(449, 367);
            this.textBoxFpsDecA.Name = "textBoxFpsDecA";
            this.textBoxFpsDecA.ReadOnly = true;
            this.textBoxFpsDecA.Size = new System.Drawing.Size(121, 21);
            this.textBoxFpsDecA.TabIndex = 118;
            // 
            // labelFramePerSecond
            // 
            this.labelFramePerSecond.AutoSize = true;
            this.labelFramePerSecond.Location = new System.Drawing.Point(582, 370);
            this.labelFramePerSecond.Name = "labelFramePerSecond";
            this.labelFramePerSecond.Size = new System.Drawing.Size(101, 12);
            this.labelFramePerSecond.TabIndex = 119;
            this.labelFramePerSecond.Text = "(1/10000)Frmae/s";
            // 
            // labelDecodedA
            // 
            this.labelDecodedA.AutoSize = true;
            this.labelDecodedA.Location = new System.Drawing.Point(17, 405);
            this.labelDecodedA.Name = "labelDecodedA";
            this.labelDecodedA.Size = new System.Drawing.Size(89, 12);
            this.labelDecodedA.TabIndex = 120;
            this.labelDecodedA.Text = "已解码的帧数：";
            // 
            // textBoxDecodedA
            // 
            this.textBoxDecodedA.Location = new System.Drawing.Point(155, 402);
            this.textBoxDecodedA.Name = "textBoxDecodedA";
            this.textBoxDecodedA.ReadOnly = true;
            this.textBoxDecodedA.Size = new System.Drawing.Size(121, 21);
            this.textBoxDecodedA.TabIndex = 121;
            // 
            // labelLostRateA
            // 
            this.labelLostRateA.AutoSize = true;
            this.labelLostRateA.Location = new System.Drawing.Point(350, 405);
            this.labelLostRateA.Name = "labelLostRateA";
            this.labelLostRateA.Size = new System.Drawing.Size(53, 12);
            this.labelLostRateA.TabIndex = 122;
            this.labelLostRateA.Text = "丢包率：";
            // 
            // textBoxLostRateA
            // 
            this.textBoxLostRateA.Location = new System.Drawing.Point(449, 402);
            this.textBoxLostRateA.Name = "textBoxLostRateA";
            this.textBoxLostRateA.ReadOnly = true;
            this.textBoxLostRateA.Size = new System.Drawing.Size(121, 21);
            this.textBoxLostRateA.TabIndex = 123;
            // 
            // labelLostRateAUint
            // 
            this.labelLostRateAUint.AutoSize = true;
            this.labelLostRateAUint.Location = new System.Drawing.Point(582, 405);
            this.labelLostRateAUint.Name = "labelLostRateAUint";
            this.labelLostRateAUint.Size = new System.Drawing.Size(59, 12);
            this.labelLostRateAUint.TabIndex = 124;
            this.labelLostRateAUint.Text = "(1/10000)";
            // 
            // labelKbpsA
            // 
            this.labelKbpsA.AutoSize = true;
            this.labelKbpsA.Location = new System.Drawing.Point(68, 441);
            this.labelKbpsA.Name = "labelKbpsA";
            this.labelKbpsA.Size = new System.Drawing.Size(41, 12);
            this.labelKbpsA.TabIndex = 125;
            this.labelKbpsA.Text = "码率：";
            // 
            // textBoxKbpsA
            // 
            this.textBoxKbpsA.Location = new System.Drawing.Point(155, 438);
            this.textBoxKbpsA.Name = "textBoxKbpsA";
            this.textBoxKbpsA.ReadOnly = true;
            this.textBoxKbpsA.Size = new System.Drawing.Size(121, 21);
            this.textBoxKbpsA.TabIndex = 126;
            // 
            // labelKbpsAUnit
            // 
            this.labelKbpsAUnit.AutoSize = true;
            this.labelKbpsAUnit.Location = new System.Drawing.Point(288, 441);
            this.labelKbpsAUnit.Name = "labelKbpsAUnit";
            this.labelKbpsAUnit.Size = new System.Drawing.Size(59, 12);
            this.labelKbpsAUnit.TabIndex = 127;
            this.labelKbpsAUnit.Text = "(Kbits/s)";
            // 
            // textBoxCodeIDV
            // 
            this.textBoxCodeIDV.Location = new System.Drawing.Point(155, 516);
            this.textBoxCodeIDV.Name = "textBoxCodeIDV";
            this.textBoxCodeIDV.ReadOnly = true;
            this.textBoxCodeIDV.Size = new System.Drawing.Size(121, 21);
            this.textBoxCodeIDV.TabIndex = 129;
            // 
            // labelCodeIDV
            // 
            this.labelCodeIDV.AutoSize = true;
            this.labelCodeIDV.Location = new System.Drawing.Point(41, 519);
            this.labelCodeIDV.Name = "labelCodeIDV";
            this.labelCodeIDV.Size = new System.Drawing.Size(65, 12);
            this.labelCodeIDV.TabIndex = 128;
            this.labelCodeIDV.Text = "编码格式：";
            // 
            // labelFpsDecV
            // 
            this.labelFpsDecV.AutoSize = true;
            this.labelFpsDecV.Location = new System.Drawing.Point(338, 519);
            this.labelFpsDecV.Name = "labelFpsDecV";
            this.labelFpsDecV.Size = new System.Drawing.Size(65, 12);
            this.labelFpsDecV.TabIndex = 130;
            this.labelFpsDecV.Text = "解码帧率：";
            // 
            // textBoxFpsDecV
            // 
            this.textBoxFpsDecV.Location = new System.Drawing.Point(449, 516);
            this.textBoxFpsDecV.Name = "textBoxFpsDecV";
            this.textBoxFpsDecV.ReadOnly = true;
            this.textBoxFpsDecV.Size = new System.Drawing.Size(121, 21);
            this.textBoxFpsDecV.TabIndex = 131;
            // 
            // labelFpsDecVUnit
            // 
            this.labelFpsDecVUnit.AutoSize = true;
            this.labelFpsDecVUnit.Location = new System.Drawing.Point(582, 519);
            this.labelFpsDecVUnit.Name = "labelFpsDecVUnit";
            this.labelFpsDecVUnit.Size = new System.Drawing.Size(101, 12);
            this.labelFpsDecVUnit.TabIndex = 132;
            this.labelFpsDecVUnit.Text = "(1/10000)Frmae/s";
            // 
            // labelDecodedV
            // 
            this.labelDecodedV.AutoSize = true;
            this.labelDecodedV.Location = new System.Drawing.Point(17, 554);
            this.labelDecodedV.Name = "labelDecodedV";
            this.labelDecodedV.Size = new System.Drawing.Size(89, 12);
            this.labelDecodedV.TabIndex = 133;
            this.labelDecodedV.Text = "已解码的帧数：";
            // 
            // textBoxDecodedV
            // 
            this.textBoxDecodedV.Location = new System.Drawing.Point(155, 554);
            this.textBoxDecodedV.Name = "textBoxDecodedV";
            this.textBoxDecodedV.ReadOnly = true;
            this.textBoxDecodedV.Size = new System.Drawing.Size(121, 21);
            this.textBoxDecodedV.TabIndex = 134;
            // 
            // labelLostRateV
            // 
            this.labelLostRateV.AutoSize = true;
            this.labelLostRateV.Location = new System.Drawing.Point(350, 557);
            this.labelLostRateV.Name = "labelLostRateV";
            this.labelLostRateV.Size = new System.Drawing.Size(53, 12);
            this.labelLostRateV.TabIndex = 135;
            this.labelLostRateV.Text = "丢包率：";
            // 
            // textBoxLostRateV
            // 
            this.textBoxLostRateV.Location = new System.Drawing.Point(449, 554);
            this.textBoxLostRateV.Name = "textBoxLostRateV";
            this.textBoxLostRateV.ReadOnly = true;
            this.textBoxLostRateV.Size = new System.Drawing.Size(121, 21);
            this.textBoxLostRateV.TabIndex = 136;
            // 
            // labelLostRateVUint
            // 
            this.labelLostRateVUint.AutoSize = true;
            this.labelLostRateVUint.Location = new System.Drawing.Point(582, 561);
            this.labelLostRateVUint.Name = "labelLostRateVUint";
            this.labelLostRateVUint.Size = new System.Drawing.Size(59, 12);
            this.labelLostRateVUint.TabIndex = 137;
            this.labelLostRateVUint.Text = "(1/10000)";
            // 
            // labelKbpsV
            // 
            this.labelKbpsV.AutoSize = true;
            this.labelKbpsV.Location = new System.Drawing.Point(65, 592);
            this.labelKbpsV.Name = "labelKbpsV";
            this.labelKbpsV.Size = new System.Drawing.Size(41, 12);
            this.labelKbpsV.TabIndex = 138;
            this.labelKbpsV.Text = "码率：";
            // 
            // textBoxKbpsV
            // 
            this.textBoxKbpsV.Location = new System.Drawing.Point(155, 589);
            this.textBoxKbpsV.Name = "textBoxKbpsV";
            this.textBoxKbpsV.ReadOnly = true;
            this.textBoxKbpsV.Size = new System.Drawing.Size(121, 21);
            this.textBoxKbpsV.TabIndex = 139;
            // 
            // labelKbpsVUnit
            // 
            this.labelKbpsVUnit.AutoSize = true;
            this.labelKbpsVUnit.Location = new System.Drawing.Point(288, 592);
            this.labelKbpsVUnit.Name = "labelKbpsVUnit";
            this.labelKbpsVUnit.Size = new System.Drawing.Size(59, 12);
            this.labelKbpsVUnit.TabIndex = 140;
            this.labelKbpsVUnit.Text = "(Kbits/s)";
            // 
            // labelImageSize
            // 
            this.labelImageSize.AutoSize = true;
            this.labelImageSize.Location = new System.Drawing.Point(17, 627);
            this.labelImageSize.Name = "labelImageSize";
            this.labelImageSize.Size = new System.Drawing.Size(89, 12);
            this.labelImageSize.TabIndex = 141;
            this.labelImageSize.Text = "当前图像大小：";
            // 
            // textBoxImageSize
            // 
            this.textBoxImageSize.Location = new System.Drawing.Point(155, 624);
            this.textBoxImageSize.Name = "textBoxImageSize";
            this.textBoxImageSize.ReadOnly = true;
            this.textBoxImageSize.Size = new System.Drawing.Size(121, 21);
            this.textBoxImageSize.TabIndex = 142;
            // 
            // textBoxDecodeStatus
            // 
            this.textBoxDecodeStatus.Location = new System.Drawing.Point(177, 46);
            this.textBoxDecodeStatus.Name = "textBoxDecodeStatus";
            this.textBoxDecodeStatus.ReadOnly = true;
            this.textBoxDecodeStatus.Size = new System.Drawing.Size(170, 21);
            this.textBoxDecodeStatus.TabIndex = 112;
            // 
            // DecoderChanStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.textBoxImageSize);
            this.Controls.Add(this.labelImageSize);
            this.Controls.Add(this.labelKbpsVUnit);
            this.Controls.Add(this.textBoxKbpsV);
            this.Controls.Add(this.labelKbpsV);
            this.Controls.Add(this.labelLostRateVUint);
            this.Controls.Add(this.textBoxLostRateV);
            this.Controls.Add(this.labelLostRateV);
            this.Controls.Add(this.textBoxDecodedV);
            this.Controls.Add(this.labelDecodedV);
            this.Controls.Add(this.labelFpsDecVUnit);
            this.Controls.Add(this.textBoxFpsDecV);
            this.Controls.Add(this.labelFpsDecV);
            this.Controls.Add(this.textBoxCodeIDV);
            this.Controls.Add(this.labelCodeIDV);
            this.Controls.Add(this.labelKbpsAUnit);
            this.Controls.Add(this.textBoxKbpsA);
            this.Controls.Add(this.labelKbpsA);
            this.Controls.Add(this.labelLostRateAUint);
            this.Controls.Add(this.textBoxLostRateA);
            this.Controls.Add(this.labelLostRateA);
            this.Controls.Add(this.textBoxDecodedA);
            this.Controls.Add(this.labelDecodedA);
            this.Controls.Add(this.labelFramePerSecond);
            this.Controls.Add(this.textBoxFpsDecA);
            this.Controls.Add(this.labelFpsDecA);
            this.Controls.Add(this.textBoxCodeIDA);
            this.Controls.Add(this.labelCodeIDA);
            this.Controls.Add(this.textBoxOnline);
            this.Controls.Add(this.labelbOnline);
            this.Controls.Add(this.textBoxDecodeStatus);
            this.Controls.Add(this.labelDecodeStatus);
            this.Controls.Add(this.listViewDecChanData);
            this.Controls.Add(this.labelDecStatusVideoinfo);
            this.Controls.Add(this.labelDecStatusAudioinfo);
            this.Controls.Add(this.labelDecoderDstatisTitle);
            this.Controls.Add(this.pictureBoxDecoderOptions);
            this.Name = "DecoderChanStatus";
            this.Size = new System.Drawing.Size(704, 672);
            this.Load += new System.EventHandler(this.DecoderChanStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecoderOptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxDecoderOptions;
        private System.Windows.Forms.Label labelDecoderDstatisTitle;
        private System.Windows.Forms.Label labelDecStatusAudioinfo;
        private System.Windows.Forms.Label labelDecStatusVideoinfo;
        private System.Windows.Forms.ListView listViewDecChanData;
        private System.Windows.Forms.Label labelDecodeStatus;
        private CDecChanTestBox textBoxDecodeStatus;
        private System.Windows.Forms.Label labelbOnline;
        private System.Windows.Forms.TextBox textBoxOnline;
        private System.Windows.Forms.Label labelCodeIDA;
        private System.Windows.Forms.TextBox textBoxCodeIDA;
        private System.Windows.Forms.Label labelFpsDecA;
        private System.Windows.Forms.TextBox textBoxFpsDecA;
        private System.Windows.Forms.Label labelFramePerSecond;
        private System.Windows.Forms.Label labelDecodedA;
        private System.Windows.Forms.TextBox textBoxDecodedA;
        private System.Windows.Forms.Label labelLostRateA;
        private System.Windows.Forms.TextBox textBoxLostRateA;
        private System.Windows.Forms.Label labelLostRateAUint;
        private System.Windows.Forms.Label labelKbpsA;
        private System.Windows.Forms.TextBox textBoxKbpsA;
        private System.Windows.Forms.Label labelKbpsAUnit;
        private System.Windows.Forms.TextBox textBoxCodeIDV;
        private System.Windows.Forms.Label labelCodeIDV;
        private System.Windows.Forms.Label labelFpsDecV;
        private System.Windows.Forms.TextBox textBoxFpsDecV;
        private System.Windows.Forms.Label labelFpsDecVUnit;
        private System.Windows.Forms.Label labelDecodedV;
        private System.Windows.Forms.TextBox textBoxDecodedV;
        private System.Windows.Forms.Label labelLostRateV;
        private System.Windows.Forms.TextBox textBoxLostRateV;
        private System.Windows.Forms.Label labelLostRateVUint;
        private System.Windows.Forms.Label labelKbpsV;
        private System.Windows.Forms.TextBox textBoxKbpsV;
        private System.Windows.Forms.Label labelKbpsVUnit;
        private System.Windows.Forms.Label labelImageSize;
        private System.Windows.Forms.TextBox textBoxImageSize;
    }
}
