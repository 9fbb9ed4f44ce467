namespace EvneTra
{
    partial class ConferenceDialogFile
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceDialogFile));
            this.pictureBoxFile = new System.Windows.Forms.PictureBox();
            this.progressBarFileTransfer = new System.Windows.Forms.ProgressBar();
            this.labelFileName = new System.Windows.Forms.Label();
            this.linkLabelReceiveOpen = new System.Windows.Forms.LinkLabel();
            this.linkLabelSaveAsOpenFolder = new System.Windows.Forms.LinkLabel();
            this.labelProcessInfo = new System.Windows.Forms.Label();
            this.toolTipFileName = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFile
            // 
            this.pictureBoxFile.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxFile.InitialImage")));
            this.pictureBoxFile.Location = new System.Drawing.Point(4, 8);
            this.pictureBoxFile.Name = "pictureBoxFile";
            this.pictureBoxFile.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxFile.TabIndex = 0;
            this.pictureBoxFile.TabStop = false;
            // 
            // progressBarFileTransfer
            // 
            this.progressBarFileTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFileTransfer.Location = new System.Drawing.Point(0, 50);
            this.progressBarFileTransfer.Name = "progressBarFileTransfer";
            this.progressBarFileTransfer.Size = new System.Drawing.Size(300, 10);
            this.progressBarFileTransfer.TabIndex = 1;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(61, 8);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(77, 12);
            this.labelFileName.TabIndex = 2;
            this.labelFileName.Text = "showFileName";
            this.toolTipFileName.SetToolTip(this.labelFileName, "showFileName");
            // 
            // linkLabelReceiveOpen
            // 
            this.linkLabelReceiveOpen.AutoSize = true;
            this.linkLabelReceiveOpen.Location = new System.Drawing.Point(185, 36);
            this.linkLabelReceiveOpen.Name = "linkLabelReceiveOpen";
            this.linkLabelReceiveOpen.Size = new System.Drawing.Size(29, 12);
            this.linkLabelReceiveOpen.TabIndex = 3;
            this.linkLabelReceiveOpen.TabStop = true;
            this.linkLabelReceiveOpen.Text = "接收";
            this.linkLabelReceiveOpen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelReceiveOpen_LinkClicked);
            // 
            // linkLabelSaveAsOpenFolder
            // 
            this.linkLabelSaveAsOpenFolder.AutoSize = true;
            this.linkLabelSaveAsOpenFolder.Location = new System.Drawing.Point(234, 36);
            this.linkLabelSaveAsOpenFolder.Name = "linkLabelSaveAsOpenFolder";
            this.linkLabelSaveAsOpenFolder.Size = new System.Drawing.Size(41, 12);
            this.linkLabelSaveAsOpenFolder.TabIndex = 4;
            this.linkLabelSaveAsOpenFolder.TabStop = true;
            this.linkLabelSaveAsOpenFolder.Text = "另存为";
            this.linkLabelSaveAsOpenFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveAsOpenFolder_LinkClicked);
            // 
            // labelProcessInfo
            // 
            this.labelProcessInfo.AutoSize = true;
            this.labelProcessInfo.Location = new System.Drawing.Point(61, 36);
            this.labelProcessInfo.Name = "labelProcessInfo";
            this.labelProcessInfo.Size = new System.Drawing.Size(71, 12);
            this.labelProcessInfo.TabIndex = 5;
            this.labelProcessInfo.Text = "showProcess";
            // 
            // ConferenceDialogFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.Controls.Add(this.labelProcessInfo);
            this.Controls.Add(this.linkLabelSaveAsOpenFolder);
            this.Controls.Add(this.linkLabelReceiveOpen);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.progressBarFileTransfer);
            this.Controls.Add(this.pictureBoxFile);
            this.DoubleBuffered = true;
            this.Name = "ConferenceDialogFile";
            this.Size = new System.Drawing.Size(300, 60);
            this.Load += new System.EventHandler(this.ConferenceDialogFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxFile;
        private System.Windows.Forms.ProgressBar progressBarFileTransfer;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.LinkLabel linkLabelReceiveOpen;
        private System.Windows.Forms.LinkLabel linkLabelSaveAsOpenFolder;
        private System.Windows.Forms.Label labelProcessInfo;
        private System.Windows.Forms.ToolTip toolTipFileName;
    }
}
