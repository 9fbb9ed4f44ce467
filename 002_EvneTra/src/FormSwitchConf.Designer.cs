namespace EvneTra
{
    partial class FormSwitchConf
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSwitchConf));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.contextMenuStripOnConf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReturnConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGetInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelConf = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripOnConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(250, 334);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(169, 334);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(12, 12);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(313, 316);
            this.treeView.TabIndex = 2;
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "ConfStop.png");
            this.imageList.Images.SetKeyName(1, "ConfStart.png");
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRefresh.Location = new System.Drawing.Point(12, 334);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 3;
            this.buttonRefresh.Text = "刷新";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // contextMenuStripOnConf
            // 
            this.contextMenuStripOnConf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReturnConf,
            this.toolStripMenuItemGetInfo,
            this.toolStripMenuItemDelConf});
            this.contextMenuStripOnConf.Name = "contextMenuStripOnConf";
            this.contextMenuStripOnConf.Size = new System.Drawing.Size(149, 70);
            // 
            // toolStripMenuItemReturnConf
            // 
            this.toolStripMenuItemReturnConf.Name = "toolStripMenuItemReturnConf";
            this.toolStripMenuItemReturnConf.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemReturnConf.Text = "进入会议";
            this.toolStripMenuItemReturnConf.Click += new System.EventHandler(this.toolStripMenuItemReturnConf_Click);
            // 
            // toolStripMenuItemGetInfo
            // 
            this.toolStripMenuItemGetInfo.Name = "toolStripMenuItemGetInfo";
            this.toolStripMenuItemGetInfo.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemGetInfo.Text = "查看会议信息";
            this.toolStripMenuItemGetInfo.Click += new System.EventHandler(this.toolStripMenuItemGetInfo_Click);
            // 
            // toolStripMenuItemDelConf
            // 
            this.toolStripMenuItemDelConf.Name = "toolStripMenuItemDelConf";
            this.toolStripMenuItemDelConf.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemDelConf.Text = "退出";
            this.toolStripMenuItemDelConf.Click += new System.EventHandler(this.toolStripMenuItemDelConf_Click);
            // 
            // FormSwitchConf
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(337, 369);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormSwitchConf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSwitchConf_FormClosing);
            this.Load += new System.EventHandler(this.FormSwitchConf_Load);
            this.contextMenuStripOnConf.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOnConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelConf;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReturnConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGetInfo;
    }
}
