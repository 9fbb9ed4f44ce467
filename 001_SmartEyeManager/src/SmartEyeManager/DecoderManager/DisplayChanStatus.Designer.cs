namespace SmartEyeManager.DecoderManager
{
    partial class DisplayChanStatus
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayChanStatus));
            this.labelDisplayChanStatusTitle = new System.Windows.Forms.Label();
            this.pictureBoxDisplayStatus = new System.Windows.Forms.PictureBox();
            this.labelDispStatus = new System.Windows.Forms.Label();
            this.labelDispFormat = new System.Windows.Forms.Label();
            this.comboBoxDispFormat = new System.Windows.Forms.ComboBox();
            this.labelVideoFormat = new System.Windows.Forms.Label();
            this.labelWindowMode = new System.Windows.Forms.Label();
            this.imageListVideoArrange = new System.Windows.Forms.ImageList(this.components);
            this.listViewSubWindowStatus = new System.Windows.Forms.ListView();
            this.imageListForListviewStatus = new System.Windows.Forms.ImageList(this.components);
            this.ComboWindowModeSupStatus = new SmartEyeManager.CustomCtrls.ImageCombo();
            this.cDecChanTextVideoFormat = new CDecChanTestBox();
            this.textBoxDispStatus = new CDecChanTestBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplayStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDisplayChanStatusTitle
            // 
            this.labelDisplayChanStatusTitle.AutoSize = true;
            this.labelDisplayChanStatusTitle.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDisplayChanStatusTitle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDisplayChanStatusTitle.Location = new System.Drawing.Point(77, 8);
            this.labelDisplayChanStatusTitle.Name = "labelDisplayChanStatusTitle";
            this.labelDisplayChanStatusTitle.Size = new System.Drawing.Size(129, 19);
            this.labelDisplayChanStatusTitle.TabIndex = 96;
            this.labelDisplayChanStatusTitle.Text = "显示通道状态";
            // 
            // pictureBoxDisplayStatus
            // 
            this.pictureBoxDisplayStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisplayStatus.BackgroundImage")));
            this.pictureBoxDisplayStatus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisplayStatus.Image")));
            this.pictureBoxDisplayStatus.Location = new System.Drawing.Point(23, 1);
            this.pictureBoxDisplayStatus.Name = "pictureBoxDisplayStatus";
            this.pictureBoxDisplayStatus.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDisplayStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDisplayStatus.TabIndex = 95;
            this.pictureBoxDisplayStatus.TabStop = false;
            // 
            // labelDispStatus
            // 
            this.labelDispStatus.AutoSize = true;
            this.labelDispStatus.Location = new System.Drawing.Point(79, 72);
            this.labelDispStatus.Name = "labelDispStatus";
            this.labelDispStatus.Size = new System.Drawing.Size(65, 12);
            this.labelDispStatus.TabIndex = 97;
            this.labelDispStatus.Text = "显示状态：";
            this.labelDispStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDispFormat
            // 
            this.labelDispFormat.AutoSize = true;
            this.labelDispFormat.Location = new System.Drawing.Point(398, 72);
            this.labelDispFormat.Name = "labelDispFormat";
            this.labelDispFormat.Size = new System.Drawing.Size(89, 12);
            this.labelDispFormat.TabIndex = 99;
            this.labelDispFormat.Text = "显示接口类型：";
            this.labelDispFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxDispFormat
            // 
            this.comboBoxDispFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDispFormat.FormattingEnabled = true;
            this.comboBoxDispFormat.Location = new System.Drawing.Point(530, 69);
            this.comboBoxDispFormat.Name = "comboBoxDispFormat";
            this.comboBoxDispFormat.Size = new System.Drawing.Size(111, 20);
            this.comboBoxDispFormat.TabIndex = 101;
            // 
            // labelVideoFormat
            // 
            this.labelVideoFormat.AutoSize = true;
            this.labelVideoFormat.Location = new System.Drawing.Point(79, 125);
            this.labelVideoFormat.Name = "labelVideoFormat";
            this.labelVideoFormat.Size = new System.Drawing.Size(65, 12);
            this.labelVideoFormat.TabIndex = 102;
            this.labelVideoFormat.Text = "视频制式：";
            this.labelVideoFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelWindowMode
            // 
            this.labelWindowMode.AutoSize = true;
            this.labelWindowMode.Location = new System.Drawing.Point(79, 209);
            this.labelWindowMode.Name = "labelWindowMode";
            this.labelWindowMode.Size = new System.Drawing.Size(65, 12);
            this.labelWindowMode.TabIndex = 104;
            this.labelWindowMode.Text = "画面模式：";
            this.labelWindowMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageListVideoArrange
            // 
            this.imageListVideoArrange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVideoArrange.ImageStream")));
            this.imageListVideoArrange.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVideoArrange.Images.SetKeyName(0, "0.png");
            this.imageListVideoArrange.Images.SetKeyName(1, "1.png");
            this.imageListVideoArrange.Images.SetKeyName(2, "2.png");
            this.imageListVideoArrange.Images.SetKeyName(3, "3.png");
            this.imageListVideoArrange.Images.SetKeyName(4, "4.png");
            this.imageListVideoArrange.Images.SetKeyName(5, "5.png");
            this.imageListVideoArrange.Images.SetKeyName(6, "6.png");
            this.imageListVideoArrange.Images.SetKeyName(7, "7.png");
            this.imageListVideoArrange.Images.SetKeyName(8, "8.png");
            this.imageListVideoArrange.Images.SetKeyName(9, "16.png");
            this.imageListVideoArrange.Images.SetKeyName(10, "10.png");
            this.imageListVideoArrange.Images.SetKeyName(11, "11.png");
            this.imageListVideoArrange.Images.SetKeyName(12, "12.png");
            this.imageListVideoArrange.Images.SetKeyName(13, "13.png");
            // 
            // listViewSubWindowStatus
            // 
            this.listViewSubWindowStatus.Location = new System.Drawing.Point(81, 279);
            this.listViewSubWindowStatus.Name = "listViewSubWindowStatus";
            this.listViewSubWindowStatus.Size = new System.Drawing.Size(475, 290);
            this.listViewSubWindowStatus.StateImageList = this.imageListVideoArrange;
            this.listViewSubWindowStatus.TabIndex = 106;
            this.listViewSubWindowStatus.UseCompatibleStateImageBehavior = false;
            // 
            // imageListForListviewStatus
            // 
            this.imageListForListviewStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListForListviewStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListForListviewStatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ComboWindowModeSupStatus
            // 
            this.ComboWindowModeSupStatus.BackColor = System.Drawing.SystemColors.Control;
            this.ComboWindowModeSupStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboWindowModeSupStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboWindowModeSupStatus.DropDownWidth = 69;
            this.ComboWindowModeSupStatus.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ComboWindowModeSupStatus.ImageList = this.imageListVideoArrange;
            this.ComboWindowModeSupStatus.ItemHeight = 38;
            this.ComboWindowModeSupStatus.Location = new System.Drawing.Point(223, 190);
            this.ComboWindowModeSupStatus.Name = "ComboWindowModeSupStatus";
            this.ComboWindowModeSupStatus.Size = new System.Drawing.Size(69, 44);
            this.ComboWindowModeSupStatus.TabIndex = 105;
            // 
            // cDecChanTextVideoFormat
            // 
            this.cDecChanTextVideoFormat.Location = new System.Drawing.Point(181, 122);
            this.cDecChanTextVideoFormat.Name = "cDecChanTextVideoFormat";
            this.cDecChanTextVideoFormat.ReadOnly = true;
            this.cDecChanTextVideoFormat.Size = new System.Drawing.Size(111, 21);
            this.cDecChanTextVideoFormat.TabIndex = 103;
            // 
            // textBoxDispStatus
            // 
            this.textBoxDispStatus.Location = new System.Drawing.Point(181, 69);
            this.textBoxDispStatus.Name = "textBoxDispStatus";
            this.textBoxDispStatus.ReadOnly = true;
            this.textBoxDispStatus.Size = new System.Drawing.Size(111, 21);
            this.textBoxDispStatus.TabIndex = 98;
            // 
            // DisplayChanStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.listViewSubWindowStatus);
            this.Controls.Add(this.ComboWindowModeSupStatus);
            this.Controls.Add(this.labelWindowMode);
            this.Controls.Add(this.cDecChanTextVideoFormat);
            this.Controls.Add(this.labelVideoFormat);
            this.Controls.Add(this.comboBoxDispFormat);
            this.Controls.Add(this.labelDispFormat);
            this.Controls.Add(this.textBoxDispStatus);
            this.Controls.Add(this.labelDispStatus);
            this.Controls.Add(this.labelDisplayChanStatusTitle);
            this.Controls.Add(this.pictureBoxDisplayStatus);
            this.Name = "DisplayChanStatus";
            this.Size = new System.Drawing.Size(716, 672);
            this.Load += new System.EventHandler(this.DisplayChanStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisplayStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelDisplayChanStatusTitle;
        private System.Windows.Forms.PictureBox pictureBoxDisplayStatus;
        private CDecChanTestBox textBoxDispStatus;
        private System.Windows.Forms.Label labelDispStatus;
        private System.Windows.Forms.Label labelDispFormat;
        private System.Windows.Forms.ComboBox comboBoxDispFormat;
        private System.Windows.Forms.Label labelVideoFormat;
        private CDecChanTestBox cDecChanTextVideoFormat;
        private System.Windows.Forms.Label labelWindowMode;
        private SmartEyeManager.CustomCtrls.ImageCombo ComboWindowModeSupStatus;
        private System.Windows.Forms.ImageList imageListVideoArrange;
        private System.Windows.Forms.ListView listViewSubWindowStatus;
        private System.Windows.Forms.ImageList imageListForListviewStatus;
    }
}
