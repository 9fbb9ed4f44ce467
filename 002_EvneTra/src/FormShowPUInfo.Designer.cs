namespace EvneTra
{
    partial class FormShowPUInfo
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
            this.textBoxPUId = new System.Windows.Forms.TextBox();
            this.textBoxDefaultConf = new System.Windows.Forms.TextBox();
            this.labelDefaultConf = new System.Windows.Forms.Label();
            this.textBoxPUName = new System.Windows.Forms.TextBox();
            this.labelPUId = new System.Windows.Forms.Label();
            this.labelPUName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxPUId
            // 
            this.textBoxPUId.Enabled = false;
            this.textBoxPUId.Location = new System.Drawing.Point(125, 21);
            this.textBoxPUId.Name = "textBoxPUId";
            this.textBoxPUId.Size = new System.Drawing.Size(415, 21);
            this.textBoxPUId.TabIndex = 138;
            // 
            // textBoxDefaultConf
            // 
            this.textBoxDefaultConf.Enabled = false;
            this.textBoxDefaultConf.Location = new System.Drawing.Point(125, 103);
            this.textBoxDefaultConf.Name = "textBoxDefaultConf";
            this.textBoxDefaultConf.Size = new System.Drawing.Size(415, 21);
            this.textBoxDefaultConf.TabIndex = 137;
            // 
            // labelDefaultConf
            // 
            this.labelDefaultConf.AutoSize = true;
            this.labelDefaultConf.Location = new System.Drawing.Point(21, 108);
            this.labelDefaultConf.Name = "labelDefaultConf";
            this.labelDefaultConf.Size = new System.Drawing.Size(65, 12);
            this.labelDefaultConf.TabIndex = 135;
            this.labelDefaultConf.Text = "默认会议：";
            // 
            // textBoxPUName
            // 
            this.textBoxPUName.Enabled = false;
            this.textBoxPUName.Location = new System.Drawing.Point(125, 62);
            this.textBoxPUName.Name = "textBoxPUName";
            this.textBoxPUName.Size = new System.Drawing.Size(415, 21);
            this.textBoxPUName.TabIndex = 136;
            // 
            // labelPUId
            // 
            this.labelPUId.AutoSize = true;
            this.labelPUId.Location = new System.Drawing.Point(21, 26);
            this.labelPUId.Name = "labelPUId";
            this.labelPUId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelPUId.Size = new System.Drawing.Size(53, 12);
            this.labelPUId.TabIndex = 134;
            this.labelPUId.Text = "设备ID：";
            // 
            // labelPUName
            // 
            this.labelPUName.AutoSize = true;
            this.labelPUName.Location = new System.Drawing.Point(21, 67);
            this.labelPUName.Name = "labelPUName";
            this.labelPUName.Size = new System.Drawing.Size(53, 12);
            this.labelPUName.TabIndex = 133;
            this.labelPUName.Text = "设备名：";
            // 
            // FormShowPUInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 145);
            this.Controls.Add(this.textBoxPUId);
            this.Controls.Add(this.textBoxDefaultConf);
            this.Controls.Add(this.labelDefaultConf);
            this.Controls.Add(this.textBoxPUName);
            this.Controls.Add(this.labelPUId);
            this.Controls.Add(this.labelPUName);
            this.Name = "FormShowPUInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设备信息" ;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormShowPUInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPUId;
        private System.Windows.Forms.TextBox textBoxDefaultConf;
        private System.Windows.Forms.Label labelDefaultConf;
        private System.Windows.Forms.TextBox textBoxPUName;
        private System.Windows.Forms.Label labelPUId;
        private System.Windows.Forms.Label labelPUName;
    }
}
