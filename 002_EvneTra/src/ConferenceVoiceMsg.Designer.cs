namespace EvneTra
{
    partial class ConferenceVoiceMsg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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
            this.panelProgressbar = new System.Windows.Forms.Panel();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelRecording = new System.Windows.Forms.Label();
            this.labelProgressbar = new System.Windows.Forms.Label();
            this.panelProgressbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelProgressbar
            // 
            this.panelProgressbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelProgressbar.BackColor = System.Drawing.Color.FromArgb(213, 220, 226);
            this.panelProgressbar.Controls.Add(this.buttonSend);
            this.panelProgressbar.Controls.Add(this.buttonCancel);
            this.panelProgressbar.Controls.Add(this.labelRecording);
            this.panelProgressbar.Controls.Add(this.labelProgressbar);
            this.panelProgressbar.Location = new System.Drawing.Point(0, 0);
            this.panelProgressbar.Name = "panelProgressbar";
            this.panelProgressbar.Size = new System.Drawing.Size(583, 32);
            this.panelProgressbar.TabIndex = 7;
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSend.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.buttonSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSend.Location = new System.Drawing.Point(458, 3);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(55, 26);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "发送" ;
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Location = new System.Drawing.Point(521, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(55, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelRecording
            // 
            this.labelRecording.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelRecording.AutoSize = true;
            this.labelRecording.BackColor = System.Drawing.Color.FromArgb(213, 220, 226);
            this.labelRecording.Location = new System.Drawing.Point(50, 10);
            this.labelRecording.Name = "labelRecording";
            this.labelRecording.Size = new System.Drawing.Size(71, 12);
            this.labelRecording.TabIndex = 1;
            this.labelRecording.Text = "正在录音...";
            // 
            // labelProgressbar
            // 
            this.labelProgressbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelProgressbar.BackColor = System.Drawing.Color.FromArgb(190, 232, 248);
            this.labelProgressbar.Location = new System.Drawing.Point(2, 2);
            this.labelProgressbar.Name = "labelProgressbar";
            this.labelProgressbar.Size = new System.Drawing.Size(42, 28);
            this.labelProgressbar.TabIndex = 0;
            // 
            // ConferenceVoiceMsg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelProgressbar);
            this.Name = "ConferenceVoiceMsg";
            this.Size = new System.Drawing.Size(583, 32);
            this.Load += new System.EventHandler(this.ConferenceVoiceMsg_Load);
            this.panelProgressbar.ResumeLayout(false);
            this.panelProgressbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelProgressbar;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelRecording;
        private System.Windows.Forms.Label labelProgressbar;
    }
}
