/*
 * Provides a search box that looks for the typed text among the direct children of a tree view's
 * first root node, and lists the matches in a separate FormFindResult window shown just below the
 * box. Each text change clears and repositions that window and arms a 200 ms one-shot timer. The
 * timer's tick runs the search, which adds each matching node, or a "Not found" line, to the
 * window. SetTreeView must be called before searching, because it supplies the tree and also
 * passes it on to the result window; until then a search returns without adding anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrariDex.Common.Control
{
    public class FindTreeNode : UserControl
    {
        /// <summary>
        /// Tree to search. It stays null until SetTreeView is called, and every search checks for
        /// that.
        /// </summary>
        TreeView m_treeView = null;
        /// <summary>
        /// One-shot delay between typing and searching: the tick handler disables it before it
        /// searches.
        /// </summary>
        Timer m_timerFindNode = null;
        /// <summary>
        /// Created once in Initalize and reused for every search; it receives both the tree and the
        /// matches.
        /// </summary>
        FormFindResult m_findResult = null;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFindNode;
        private System.Windows.Forms.TextBox textBoxFindTreeNode;

        public FindTreeNode()
        {
            // Must run first, because Initalize hands textBoxFindTreeNode to the result window and
            // that field is only created here.
            InitializeComponent();
            //定时器
            Initalize();
        }

        public void Initalize()
        { 
            m_timerFindNode = new System.Windows.Forms.Timer();
            m_timerFindNode.Tick += new System.EventHandler(TimerFindTreeNode);
            m_timerFindNode.Interval = 200;
            m_timerFindNode.Enabled = false;
            m_findResult = new FormFindResult();
            m_findResult.SetTextBox(textBoxFindTreeNode);
        }

        public void SetTreeView(TreeView treeView)
        {
            m_treeView = treeView;
            m_findResult.SetTreeView(m_treeView);
        }

        private void textBoxFindTreeNode_TextChanged(object sender, EventArgs e)
        {
            string szSearchKey = ((TextBox)sender).Text;

            // An empty box hides the result window instead of searching, so clearing the text also
            // removes the old list.
            if (textBoxFindTreeNode.Text.Length == 0)
            {
                m_findResult.Hide();
                return;
            }
            Rectangle rcTextBox = textBoxFindTreeNode.Bounds;
            rcTextBox.Y = rcTextBox.Y + rcTextBox.Height;

            if (m_findResult == null)
            {
                return;
            }
            
            // Old results are cleared at once, so the list stays empty until the timer tick fills
            // it.
            m_findResult.ClearListBox();
            m_findResult.Size = new System.Drawing.Size(textBoxFindTreeNode.Width, 100);
            m_findResult.ShowInTaskbar = false;
            m_findResult.TopMost = true;
            m_findResult.Show();
            // Focus goes back to the text box after Show, so typing can continue while the topmost
            // result window is visible.
            textBoxFindTreeNode.Focus();
            // Converts the point just under the text box from this control's coordinates to screen
            // coordinates; with the box at (72, 3) and height 21, the window's corner goes to
            // client point (72, 24).
            m_findResult.Location = this.PointToScreen(new Point(textBoxFindTreeNode.Location.X, textBoxFindTreeNode.Location.Y + textBoxFindTreeNode.Height));

            m_timerFindNode.Enabled = true;
        }

        public void TimerFindTreeNode(object myObject, EventArgs myEventArgs)
        {
            // Disabling the timer first means each arming in TextChanged leads to a single search.
            m_timerFindNode.Enabled = false;
            Console.WriteLine("开始搜索");
            SearchOnUserInputV2();
        }

        void  SearchOnUserInputV2()
        {
            if (m_treeView == null || textBoxFindTreeNode.Text == string.Empty || textBoxFindTreeNode.TextLength <= 0)
            {
                return;
            }
            
            if (m_treeView.Nodes.Count <=0)
            {
                return;
            }
             SearchAllNodes(textBoxFindTreeNode.Text);  
        }

        void SearchAllNodes(string sSearchKey)
        {
            if (sSearchKey.Length == 0 || m_treeView == null)
            {
                return;
            }
            // Only the first root and its direct children are examined; deeper descendants and any
            // other roots are not visited.
            TreeNode rootNode = m_treeView.Nodes[0];
            if (rootNode == null || rootNode.Nodes.Count == 0)
            {
                return;
            }
            TreeNode treenode = rootNode.Nodes[0];
            int n = 0;
            while (null != treenode)
            {
                if (SearchOneNode(treenode, sSearchKey))
                {
                    m_findResult.AddTreeNodeItem(treenode);
                    ++n;
                }
                treenode = treenode.NextNode;
                // Pauses 10 ms per child on the calling thread, so searching 50 children takes at
                // least 500 ms.
                System.Threading.Thread.Sleep(10);
            }

            //未找到
            if (null == treenode && n == 0)
            {
                // The loop ends only when treenode is null, so this line is added exactly when no
                // child matched.
                m_findResult.AddItemString("Not found");
            }
        }

        //搜索其中的一个节点
        bool SearchOneNode(TreeNode OneNode, string sSearchValue)
        {
            if (null == OneNode || sSearchValue.Length == 0)
            {
                return false;
            }
            //匹配不区分大小写
            if (OneNode.Text.IndexOf(sSearchValue, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Reached when the node text contains the key anywhere, compared ordinally and
                // ignoring case; for example, key "ab" matches node text "xABy".
                return true;
            }
            return false;
        }

        private void FindTreeNode_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            this.labelFindNode.Text = SelraRix.MultiLanguage.ConvertString("m_FindTreeNode", "labelFindNode.Ct", "查找");
            SelraRix.MultiLanguage.ChangeFont(this);
        }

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFindNode = new System.Windows.Forms.Label();
            this.textBoxFindTreeNode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelFindNode
            // 
            this.labelFindNode.AutoSize = true;
            this.labelFindNode.Location = new System.Drawing.Point(7, 8);
            this.labelFindNode.Name = "labelFindNode";
            this.labelFindNode.Size = new System.Drawing.Size(29, 12);
            this.labelFindNode.TabIndex = 0;
            this.labelFindNode.Text = "查找";
            // 
            // textBoxFindTreeNode
            // 
            this.textBoxFindTreeNode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFindTreeNode.Location = new System.Drawing.Point(72, 3);
            this.textBoxFindTreeNode.Name = "textBoxFindTreeNode";
            this.textBoxFindTreeNode.Size = new System.Drawing.Size(187, 21);
            this.textBoxFindTreeNode.TabIndex = 1;
            this.textBoxFindTreeNode.TextChanged += new System.EventHandler(this.textBoxFindTreeNode_TextChanged);
            // 
            // FindTreeNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxFindTreeNode);
            this.Controls.Add(this.labelFindNode);
            this.Name = "FindTreeNode";
            this.Size = new System.Drawing.Size(262, 27);
            this.Load += new System.EventHandler(this.FindTreeNode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
