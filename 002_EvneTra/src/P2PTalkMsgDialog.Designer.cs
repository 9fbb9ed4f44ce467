namespace EvneTra
{
    partial class P2PTalkMsgDialog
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
            this.m_MsgUserName = new System.Windows.Forms.Label();
            this.m_MsgHeadPortrait = new System.Windows.Forms.PictureBox();
            this.m_MsgContent = new EvneTra.P2PTalkMsgContent();
            ((System.ComponentModel.ISupportInitialize)(this.m_MsgHeadPortrait)).BeginInit();
            this.SuspendLayout();
            // 
            // m_MsgUserName
            // 
            this.m_MsgUserName.AutoSize = true;
            this.m_MsgUserName.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_MsgUserName.Location = new System.Drawing.Point(53, 8);
            this.m_MsgUserName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_MsgUserName.Name = "m_MsgUserName";
            this.m_MsgUserName.Size = new System.Drawing.Size(71, 15);
            this.m_MsgUserName.TabIndex = 5;
            this.m_MsgUserName.Text = "UserName";
            // 
            // m_MsgHeadPortrait
            // 
            this.m_MsgHeadPortrait.Image = global::EvneTra.Properties.Resources.AlarmSetting;
            this.m_MsgHeadPortrait.Location = new System.Drawing.Point(8, 8);
            this.m_MsgHeadPortrait.Margin = new System.Windows.Forms.Padding(2);
            this.m_MsgHeadPortrait.Name = "m_MsgHeadPortrait";
            this.m_MsgHeadPortrait.Size = new System.Drawing.Size(38, 37);
            this.m_MsgHeadPortrait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_MsgHeadPortrait.TabIndex = 4;
            this.m_MsgHeadPortrait.TabStop = false;
            // 
            // m_MsgContent
            // 
            this.m_MsgContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_MsgContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_MsgContent.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.m_MsgContent.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_MsgContent.Location = new System.Drawing.Point(52, 28);
            this.m_MsgContent.Margin = new System.Windows.Forms.Padding(2);
            this.m_MsgContent.Name = "m_MsgContent";
            this.m_MsgContent.Size = new System.Drawing.Size(150, 32);
            this.m_MsgContent.TabIndex = 6;
            // 
            // P2PTalkMsgDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_MsgContent);
            this.Controls.Add(this.m_MsgUserName);
            this.Controls.Add(this.m_MsgHeadPortrait);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "P2PTalkMsgDialog";
            this.Size = new System.Drawing.Size(225, 64);
            this.Resize += new System.EventHandler(this.P2PTalkMsgDialog_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_MsgHeadPortrait)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_MsgUserName;
        private System.Windows.Forms.PictureBox m_MsgHeadPortrait;
        private P2PTalkMsgContent m_MsgContent;
    }
}
