namespace EvneTra
{
    partial class ConferenceDialogReceivedItemContent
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripContent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripContent
            // 
            this.contextMenuStripContent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem,
            this.toolStripMenuItemSaveAs});
            this.contextMenuStripContent.Name = "contextMenuStripContent";
            this.contextMenuStripContent.Size = new System.Drawing.Size(122, 48);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.ToolStripMenuItem.Text = "复制";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(121, 22);
            this.toolStripMenuItemSaveAs.Text = "另存为...";
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
            // 
            // ConferenceDialogReceivedItemContent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "ConferenceDialogReceivedItemContent";
            this.Size = new System.Drawing.Size(390, 263);
            this.Load += new System.EventHandler(this.ConferenceDialogReceivedItemContent_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ConferenceDialogReceivedItemContent_MouseDoubleClick);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ConferenceDialogReceivedItemContent_MouseUp);
            this.Resize += new System.EventHandler(this.ConferenceDialogReceivedItemContent_Resize);
            this.contextMenuStripContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStripContent;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
    }
}
