namespace EvneTra
{
    partial class DispitchWindow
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
            this.dispatchLayout1 = new EvneTra.DispatchLayout();
            this.SuspendLayout();
            // 
            // dispatchLayout1
            // 
            this.dispatchLayout1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dispatchLayout1.Location = new System.Drawing.Point(-1, -2);
            this.dispatchLayout1.Name = "dispatchLayout1";
            this.dispatchLayout1.Size = new System.Drawing.Size(685, 481);
            this.dispatchLayout1.TabIndex = 0;
            // 
            // DispitchWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 482);
            this.Controls.Add(this.dispatchLayout1);
            this.MinimumSize = new System.Drawing.Size(700, 39);
            this.Name = "DispitchWindow";
            this.Text = "调度";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DispitchWindow_FormClosing);
            this.Shown += new System.EventHandler(this.DispitchWindow_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private DispatchLayout dispatchLayout1;
    }
}
