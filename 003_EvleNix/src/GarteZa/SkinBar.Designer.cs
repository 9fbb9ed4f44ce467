namespace GarteZa
{
    partial class SkinBar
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
            this.mPicButton = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mPicButton)).BeginInit();
            this.SuspendLayout();
            // 
            // mPicButton
            // 
            this.mPicButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.mPicButton.BackColor = System.Drawing.Color.Transparent;
            this.mPicButton.Location = new System.Drawing.Point(181, 0);
            this.mPicButton.Name = "mPicButton";
            this.mPicButton.Size = new System.Drawing.Size(31, 36);
            this.mPicButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mPicButton.TabIndex = 0;
            this.mPicButton.TabStop = false;
            this.mPicButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPicButton_MouseDown);
            this.mPicButton.MouseEnter += new System.EventHandler(this.mPicButton_MouseEnter);
            this.mPicButton.MouseLeave += new System.EventHandler(this.mPicButton_MouseLeave);
            this.mPicButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mPicButton_MouseMove);
            this.mPicButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mPicButton_MouseUp);
            // 
            // SkinBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPicButton);
            this.DoubleBuffered = true;
            this.Name = "SkinBar";
            this.Size = new System.Drawing.Size(467, 36);
            ((System.ComponentModel.ISupportInitialize)(this.mPicButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox mPicButton;
    }
}
