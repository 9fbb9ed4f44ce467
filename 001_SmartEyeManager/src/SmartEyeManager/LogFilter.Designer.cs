namespace SmartEyeManager
{
    partial class LogFilter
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.m_SearchTree = new SelraRix.SearchTree();
            this.SuspendLayout();
            // 
            // m_SearchTree
            // 
            this.m_SearchTree.Location = new System.Drawing.Point(3, 73);
            this.m_SearchTree.Name = "m_SearchTree";
            this.m_SearchTree.Size = new System.Drawing.Size(269, 27);
            this.m_SearchTree.TabIndex = 0;
            // 
            // LogFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_SearchTree);
            this.Name = "LogFilter";
            this.Size = new System.Drawing.Size(275, 112);
            this.Load += new System.EventHandler(this.LogFilter_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
