namespace EvneTra
{
    partial class UserControlGeneralCallLayout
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
            this.components = new System.ComponentModel.Container();
            this.splitContainerGeneralCall = new System.Windows.Forms.SplitContainer();
            this.btn_StartOrEndGeneralCall = new System.Windows.Forms.Button();
            this.panelReceived = new System.Windows.Forms.Panel();
            this.toolTipGeneralCall = new System.Windows.Forms.ToolTip(this.components);
            this.m_ucGeneralCallRight = new UserControlGeneralCallRight();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerGeneralCall)).BeginInit();
            this.splitContainerGeneralCall.Panel1.SuspendLayout();
            this.splitContainerGeneralCall.Panel2.SuspendLayout();
            this.splitContainerGeneralCall.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerGeneralCall
            // 
            this.splitContainerGeneralCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerGeneralCall.Location = new System.Drawing.Point(0, 0);
            this.splitContainerGeneralCall.Name = "splitContainerGeneralCall";
            this.splitContainerGeneralCall.Panel1.Controls.Add(this.btn_StartOrEndGeneralCall);
            this.splitContainerGeneralCall.Panel1.Controls.Add(this.panelReceived);
            this.splitContainerGeneralCall.Panel2.Controls.Add(this.m_ucGeneralCallRight);
            this.splitContainerGeneralCall.Size = new System.Drawing.Size(745, 525);
            this.splitContainerGeneralCall.SplitterDistance = 469;
            this.splitContainerGeneralCall.TabIndex = 0;
            // 
            // btn_StartOrEndGeneralCall
            // 
            this.btn_StartOrEndGeneralCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_StartOrEndGeneralCall.Location = new System.Drawing.Point(162, 359);
            this.btn_StartOrEndGeneralCall.Name = "btn_StartOrEndGeneralCall";
            this.btn_StartOrEndGeneralCall.Size = new System.Drawing.Size(128, 135);
            this.btn_StartOrEndGeneralCall.TabIndex = 12;
            this.toolTipGeneralCall.SetToolTip(this.btn_StartOrEndGeneralCall, "开始发言");
            this.btn_StartOrEndGeneralCall.UseVisualStyleBackColor = true;
            this.btn_StartOrEndGeneralCall.Click += new System.EventHandler(this.btn_StartOrEndGeneralCall_Click);
            // 
            // panelReceived
            // 
            this.panelReceived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReceived.AutoScroll = true;
            this.panelReceived.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelReceived.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelReceived.Location = new System.Drawing.Point(0, 0);
            this.panelReceived.Name = "panelReceived";
            this.panelReceived.Size = new System.Drawing.Size(466, 331);
            this.panelReceived.TabIndex = 6;
            // 
            // m_ucGeneralCallRight
            // 
            this.m_ucGeneralCallRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucGeneralCallRight.Location = new System.Drawing.Point(0, 0);
            this.m_ucGeneralCallRight.Name = "m_ucGeneralCallRight";
            this.m_ucGeneralCallRight.Size = new System.Drawing.Size(272, 522);
            this.m_ucGeneralCallRight.TabIndex = 0;
            // 
            // UserControlGeneralCallLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerGeneralCall);
            this.Name = "UserControlGeneralCallLayout";
            this.Size = new System.Drawing.Size(745, 525);
            this.Load += new System.EventHandler(this.UserControlGeneralCallLayout_Load);
            this.splitContainerGeneralCall.Panel1.ResumeLayout(false);
            this.splitContainerGeneralCall.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerGeneralCall)).EndInit();
            this.splitContainerGeneralCall.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainerGeneralCall;
        private UserControlGeneralCallRight m_ucGeneralCallRight;
        private System.Windows.Forms.Panel panelReceived;
        private System.Windows.Forms.Button btn_StartOrEndGeneralCall;
        private System.Windows.Forms.ToolTip toolTipGeneralCall;
    }
}
