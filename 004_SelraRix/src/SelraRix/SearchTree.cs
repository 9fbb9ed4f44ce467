/*
 * Finds the next node in an attached TreeView whose text contains the typed key, ignoring case,
 * and selects it. The button picks a mode from m_bSearchChild. One mode descends into every
 * subtree after the selected node; the other checks only nodes at or above the start level, plus
 * the first root's direct children. Each search begins after the current selection, so repeated
 * searches step forward, and one restart from the first root node lets the search wrap around.
 * When both passes miss and server search is on, the key goes to m_globalParam's
 * m_SearchPuListManual, and the button can be disabled while that list search runs.
 */
using System;
using System.Windows.Forms;
using BrariDex.Common.Control;

namespace SelraRix
{
    public partial class SearchTree : UserControl
    {
        public SearchTree()
        {
            InitializeComponent();
            // The server fallback stays off until SetSearchServer(true) is called.
            m_bSearchServer = false;
        }

        public void SetGlobalParam(GlobalParam globalParam)
        {
            // Only the first non-null GlobalParam is kept. Later calls and null arguments are
            // ignored.
            if(m_globalParam == null && globalParam != null)
            {
                m_globalParam = globalParam;
            }
        }

        public void SetSearchServer(bool bSearchServer)
        {
            m_bSearchServer = bSearchServer;
        }

        public void SetTree(TreeView tvTree, bool bChiled = false)
        {
            m_tvTree = tvTree;
            m_bSearchChild = bChiled;
            // Clearing the last match keeps a node from the previous tree from being used as a
            // start point in the new one.
            m_tnSelectNode = null;
        }

        public void bSearchChild(bool bChild)
        {
            m_bSearchChild = bChild;
        }

        private void SearchOnUserInput()
        {
            if (m_tvTree == null || textBoxSearch.Text == null || textBoxSearch.TextLength <= 0)
                return;

            if (m_tvTree.Nodes.Count <= 0)
                return;

            // Starting from the tree's current selection, rather than the stored last match, lets
            // a node the user clicked become the new starting point.
            m_tnSelectNode = m_tvTree.SelectedNode;

            TreeNode tnRestart = m_tnSelectNode;
            // The search runs in two passes. The first begins after the selected node. On a miss,
            // m_tnSelectNode becomes null, so the second begins at the first root node and wraps
            // around. Example: with roots A and B, B selected and a key matching A, pass one finds
            // nothing after B and pass two returns A.
            for (int i = 0; i < 2; ++i)
            {
                m_tnSelectNode = SearchNode(textBoxSearch.Text, null, m_tnSelectNode);
                if (m_tnSelectNode != null)
                {
                    try
                    {
                        if (m_tvTree != null)
                        {
                            // Selecting the match makes it the start of the next search. Any
                            // exception from selecting or focusing is ignored, and the loop still
                            // ends.
                            m_tvTree.SelectedNode = m_tnSelectNode;
                            m_tvTree.Focus();
                        }                        
                    }
                    catch (Exception)
                    {
                    	
                    }
                    break;
                }
                else
                {
                    if (tnRestart != null)
                    {
                        // When a selection existed, the server is asked only after the wrapped
                        // second pass has also missed.
                        if (m_bSearchServer && i == 1)
                            SearchFromServer();
                    }
                    else
                    {
                        // With no selection, the first pass already started at the top. There is
                        // nothing to wrap to, so the loop ends after one pass.
                        if (m_bSearchServer)
                            SearchFromServer();
                        break;
                    }
                }
            }
        } 

        private void SearchOnlyBrother()
        {
            if (m_tvTree == null || textBoxSearch.Text == null || textBoxSearch.TextLength <= 0)
                return;

            if (m_tvTree.Nodes.Count <= 0)
                return;

            m_tnSelectNode = m_tvTree.SelectedNode;
            
            TreeNode tnRestart = m_tnSelectNode;
            for (int i = 0; i < 2; ++i)
            {
                // Uses the same two-pass wrap as SearchOnUserInput, but with the level-bound
                // matcher.
                m_tnSelectNode = SearchNodeOnlyBrother(textBoxSearch.Text, null, m_tnSelectNode);
                if (m_tnSelectNode != null)
                {
                    try
                    {
                        if (m_tvTree != null)
                        {
                            m_tvTree.SelectedNode = m_tnSelectNode;
                            m_tvTree.Focus();
                        }                        
                    }
                    catch (Exception)
                    {
                    	
                    }
                    break;
                }
                else
                {
                    // Here the server request is made on every missing pass when a selection
                    // existed, so a search that misses twice can reach SearchFromServer twice. The
                    // bServerSupport flag is checked before the call as well as inside it.
                    if (tnRestart != null)
                    {
                        Console.WriteLine("搜索到最后一个节点");
                        if (m_bSearchServer && m_globalParam != null && m_globalParam.m_SearchPuListManual != null && m_globalParam.m_SearchPuListManual.bServerSupport)
                            SearchFromServer();
                    }
                    else
                    {
                        Console.WriteLine("没有搜索到节点");
                        if (m_bSearchServer && m_globalParam != null && m_globalParam.m_SearchPuListManual != null && m_globalParam.m_SearchPuListManual.bServerSupport)
                            SearchFromServer();
                        break;
                    }
                }
            }
        } 

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // The button follows m_bSearchChild, while the Enter key path always uses
            // SearchOnUserInput.
            if (m_bSearchChild)
                SearchOnUserInput();
            else
                SearchOnlyBrother();
        }

        private void SearchFromServer()
        {
            Console.WriteLine("查找到头，检索设备列表");
            // Does nothing without a tree, a key or a GlobalParam. SearchDevice is called only
            // when m_SearchPuListManual reports bServerSupport, and nothing in this method reads a
            // result from it.
            if (m_tvTree == null || textBoxSearch.Text == null || textBoxSearch.TextLength <= 0 || m_globalParam == null)
                return;

            if (m_globalParam.m_SearchPuListManual != null && m_globalParam.m_SearchPuListManual.bServerSupport)
            {
                    m_globalParam.m_SearchPuListManual.SearchDevice(textBoxSearch.Text);
            }
        }
        
        //优先查找当前节点
        private TreeNode SearchOneTree(string sSearchKey, TreeNode tnRoot)
        {
            // Tests a whole subtree depth-first: the node itself, then each child subtree in
            // order. It returns the first node whose text contains the key, and any exception
            // yields null.
            TreeNode tnSearchNode = null;
            try
            {
                if (tnRoot == null)
                    return tnSearchNode;

                //优先查找当前节点
                if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                    return tnRoot;
                else
                {
                    if (tnRoot.Nodes.Count > 0)
                    {
                        for (int i = 0; i < tnRoot.Nodes.Count; ++i)
                        {
                            tnSearchNode = SearchOneTree(sSearchKey, tnRoot.Nodes[i]);
                            if (tnSearchNode != null)
                                return tnSearchNode;
                        }
                    }
                }
            }
            catch (Exception)
            {
                tnSearchNode = null;
            }

            return tnSearchNode;
        }

        //广度搜索树
        private TreeNode SearchNode(string sSearchKey, TreeNode tnRoot, TreeNode tnBegin)
        {
            //如果检索开始的节点为空，则从根节点开始检索
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                // A null start node, or one no longer attached to a TreeView, falls back to
                // tnRoot. Both callers pass null for tnRoot, so the search starts at the first
                // root node, which only in this case is tested itself. A valid start node is
                // skipped, so the search moves past the current match.
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    tnBegin = m_tvTree.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                        return tnBegin;
                }
            }

            // Both callers pass null for tnRoot, so this early exit and the tnRoot stop while
            // climbing apply only when a root is supplied.
            if (tnRoot != null && tnRoot.Nodes.Count <= 0)
            {
                return null;
            }

            TreeNode tnSearchNode = null;
            try
            {
                //优先查找子节点
                if (tnBegin.Nodes.Count > 0)
                {
                    // The order after the start node is: its child subtrees, then each following
                    // sibling's subtree, then, for each ancestor in turn, that ancestor's
                    // following siblings' subtrees. Example: with roots A(a1, a2) and B, a1
                    // selected and key "b", a1 has no children, a2 does not match, and climbing to
                    // A reaches sibling B, which is returned.
                    for (int i = 0; i < tnBegin.Nodes.Count; ++i)
                    {
                        tnSearchNode = SearchOneTree(sSearchKey, tnBegin.Nodes[i]);
                        if (tnSearchNode != null)
                            return tnSearchNode;
                    }
                }

                //优先向下查找
                while (tnBegin.NextNode != null)
                {
                    //查找兄弟节点
                    tnSearchNode = SearchOneTree(sSearchKey, tnBegin.NextNode);
                    if (tnSearchNode != null)
                        return tnSearchNode;

                    tnBegin = tnBegin.NextNode;
                }

                //已到最底层，向上继续查找
                while (tnBegin.Parent != null)
                {
                    tnBegin = tnBegin.Parent;
                    if (tnBegin == tnRoot)
                        break;
                        
                    while (tnBegin.NextNode != null)
                    {
                        //查找兄弟节点
                        tnSearchNode = SearchOneTree(sSearchKey, tnBegin.NextNode);
                        if (tnSearchNode != null)
                            return tnSearchNode;

                        tnBegin = tnBegin.NextNode;
                    }
                }
            }
            catch (Exception )
            {
            	// Any exception ends the search as a miss, which the callers treat the same as
            	// finding no match.
            	return null;
            }

            return null;
        }

        private TreeNode SearchOneTreeNoneChild(string sSearchKey, TreeNode tnRoot)
        {
            // Unlike SearchOneTree, this tests only the node itself and never its children.
            TreeNode tnSearchNode = null;
            try
            {
                if (tnRoot == null)
                    return tnSearchNode;

                //优先查找当前节点
                if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                    return tnRoot;
            }
            catch (Exception)
            {
                tnSearchNode = null;
            }

            return tnSearchNode;
        }

        //广度搜索树
        private TreeNode SearchNodeOnlyBrother(string sSearchKey, TreeNode tnRoot, TreeNode tnBegin)
        {
            //如果检索开始的节点为空，则从根节点开始检索
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    tnBegin = m_tvTree.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                        return tnBegin;
                }
            }

            if (tnRoot != null && tnRoot.Nodes.Count <= 0)
            {
                return null;
            }

            TreeNode tnSearchNode = null;
            try
            {
                //优先查找子节点
                if (tnBegin == m_tvTree.Nodes[0] && tnBegin.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnBegin.Nodes.Count; ++i)
                    {
                        tnSearchNode = SearchOneTreeNoneChild(sSearchKey, tnBegin.Nodes[i]);
                        if (tnSearchNode != null)
                            return tnSearchNode;
                    }
                }

                //优先向下查找
                while (tnBegin.NextNode != null)
                {
                    //查找兄弟节点
                    tnSearchNode = SearchOneTreeNoneChild(sSearchKey, tnBegin.NextNode);
                    if (tnSearchNode != null)
                        return tnSearchNode;

                    tnBegin = tnBegin.NextNode;
                }

                //已到最底层，向上继续查找
                while (tnBegin.Parent != null)
                {
                    tnBegin = tnBegin.Parent;
                    if (tnBegin == tnRoot)
                        break;
                        
                    while (tnBegin.NextNode != null)
                    {
                        //查找兄弟节点
                        tnSearchNode = SearchOneTreeNoneChild(sSearchKey, tnBegin.NextNode);
                        if (tnSearchNode != null)
                            return tnSearchNode;

                        tnBegin = tnBegin.NextNode;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus moves to the button first; a successful search then moves it to the tree.
            if (e.KeyCode == Keys.Enter)
            {
                buttonSearch.Focus();
                SearchOnUserInput();                
            }
        }

        private void SearchTree_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            // Called on Load so the caption is set when the control is loaded. It is public so
            // callers can reapply the text and font after changing language.
            buttonSearch.Text = MultiLanguage.ConvertString("searchTree", "buttonSearch.Ct", "查找");

            MultiLanguage.ChangeFont(this);
        }

        private void DisableControl()
        {
            if (buttonSearch.Enabled)
            {
                buttonSearch.Enabled = false;
            }
        }

        private void EnableControl()
        {
            if (!buttonSearch.Enabled)
            {
                buttonSearch.Enabled = true;
            }
        }

        public void OnBeginOneSearcuPuList()
        {
            // The button stays disabled from OnBeginOneSearcuPuList until OnFinishOneSearchPuList.
            // The Enter key path does not check it, so a search can still start from the text box.
            DisableControl();
        }

        public void OnFinishOneSearchPuList()
        {
            EnableControl();
        }

    }
}
