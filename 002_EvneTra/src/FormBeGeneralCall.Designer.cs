namespace EvneTra
{
    partial class FormBeGeneralCall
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
            this.labelTipText = new System.Windows.Forms.Label();
            this.panelReceived = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labelTipText
            // 
            this.labelTipText.AutoSize = true;
            this.labelTipText.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTipText.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTipText.Location = new System.Drawing.Point(0, 0);
            this.labelTipText.Name = "labelTipText";
            this.labelTipText.Size = new System.Drawing.Size(72, 16);
            this.labelTipText.TabIndex = 0;
            this.labelTipText.Text = "等待发言";
            this.labelTipText.SizeChanged += new System.EventHandler(this.labelTipText_SizeChanged);
            // 
            // panelReceived
            // 
            this.panelReceived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReceived.AutoScroll = true;
            this.panelReceived.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelReceived.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelReceived.Location = new System.Drawing.Point(0, 28);
            this.panelReceived.Name = "panelReceived";
            this.panelReceived.Size = new System.Drawing.Size(632, 502);
            this.panelReceived.TabIndex = 7;
            // 
            // FormBeGeneralCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 529);
            this.ControlBox = false;
            this.Controls.Add(this.panelReceived);
            this.Controls.Add(this.labelTipText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormBeGeneralCall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "全呼";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormBeGeneralCall_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTipText;
        private System.Windows.Forms.Panel panelReceived;
    }
}
