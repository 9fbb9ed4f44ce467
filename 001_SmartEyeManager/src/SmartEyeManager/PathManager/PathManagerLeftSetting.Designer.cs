namespace SmartEyeManager.PathManager
{
    partial class PathManagerLeftSetting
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
            this.label1 = new System.Windows.Forms.Label();
            this.trMapRegionList = new System.Windows.Forms.TreeView();
            this.menuRightMapRegion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPast = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRightMapRegion.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "线路管理";
            // 
            // trMapRegionList
            // 
            this.trMapRegionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trMapRegionList.Location = new System.Drawing.Point(0, 0);
            this.trMapRegionList.Name = "trMapRegionList";
            this.trMapRegionList.ShowLines = false;
            this.trMapRegionList.Size = new System.Drawing.Size(284, 505);
            this.trMapRegionList.TabIndex = 1;
            this.trMapRegionList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trMapRegionList_NodeMouseClick);
            this.trMapRegionList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trMapRegionList_NodeMouseDoubleClick);
            this.trMapRegionList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trMapRegionList_MouseDown);
            // 
            // menuRightMapRegion
            // 
            this.menuRightMapRegion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRefer,
            this.menuItemAdd,
            this.menuItemSet,
            this.menuItemDel,
            this.menuItemCopy,
            this.menuItemPast});
            this.menuRightMapRegion.Name = "menuRightMapRegion";
            this.menuRightMapRegion.Size = new System.Drawing.Size(99, 136);
            this.menuRightMapRegion.Opening += new System.ComponentModel.CancelEventHandler(this.menuRightMapRegion_Opening);
            // 
            // menuItemRefer
            // 
            this.menuItemRefer.Name = "menuItemRefer";
            this.menuItemRefer.Size = new System.Drawing.Size(98, 22);
            this.menuItemRefer.Text = "刷新";
            this.menuItemRefer.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Name = "menuItemAdd";
            this.menuItemAdd.Size = new System.Drawing.Size(98, 22);
            this.menuItemAdd.Text = "增加";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemSet
            // 
            this.menuItemSet.Name = "menuItemSet";
            this.menuItemSet.Size = new System.Drawing.Size(98, 22);
            this.menuItemSet.Text = "修改";
            this.menuItemSet.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemDel
            // 
            this.menuItemDel.Name = "menuItemDel";
            this.menuItemDel.Size = new System.Drawing.Size(98, 22);
            this.menuItemDel.Text = "删除";
            this.menuItemDel.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new System.Drawing.Size(98, 22);
            this.menuItemCopy.Text = "复制";
            this.menuItemCopy.Visible = false;
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // menuItemPast
            // 
            this.menuItemPast.Name = "menuItemPast";
            this.menuItemPast.Size = new System.Drawing.Size(98, 22);
            this.menuItemPast.Text = "粘贴";
            this.menuItemPast.Visible = false;
            this.menuItemPast.Click += new System.EventHandler(this.menuItemRight_Click);
            // 
            // PathManagerLeftSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trMapRegionList);
            this.Controls.Add(this.label1);
            this.Name = "PathManagerLeftSetting";
            this.Size = new System.Drawing.Size(284, 505);
            this.Load += new System.EventHandler(this.PathManagerLeftSetting_Load);
            this.menuRightMapRegion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView trMapRegionList;
        private System.Windows.Forms.ContextMenuStrip menuRightMapRegion;
        private System.Windows.Forms.ToolStripMenuItem menuItemRefer;
        private System.Windows.Forms.ToolStripMenuItem menuItemDel;
        private System.Windows.Forms.ToolStripMenuItem menuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem menuItemSet;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem menuItemPast;
    }
}
