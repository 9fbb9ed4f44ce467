namespace EvneTra
{
    partial class GeneralCallWindow
    {
        private System.ComponentModel.IContainer components = null;
        private UserControlGeneralCallLayout m_ucGeneralCallLayout;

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
            this.m_ucGeneralCallLayout = new UserControlGeneralCallLayout();
            this.SuspendLayout();
            // 
            // m_ucGeneralCallLayout
            // 
            this.m_ucGeneralCallLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucGeneralCallLayout.Location = new System.Drawing.Point(0, 0);
            this.m_ucGeneralCallLayout.Name = "m_ucGeneralCallLayout";
            this.m_ucGeneralCallLayout.Size = new System.Drawing.Size(716, 531);
            this.m_ucGeneralCallLayout.TabIndex = 0;
            // 
            // GeneralCallWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(718, 533);
            this.Controls.Add(this.m_ucGeneralCallLayout);
            this.Name = "GeneralCallWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "全呼";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeneralCallWindow_FormClosing);
            this.Load += new System.EventHandler(this.GeneralCallWindow_Load);
            this.ResumeLayout(false);
        }
    }
}
