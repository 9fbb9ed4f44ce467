/*
 * Shows the session's PU devices as a checkable tree, with a find box and a select-all check box.
 * ShowPuTreeList builds one top-level node per device from the global parameters given to
 * SetGlobalParam, so SetGlobalParam must be called first, and online devices are placed first.
 * Check state is held in the tree's tri-state nodes, and GetSelectedPuNodes and
 * IsSelectedAllPuNodes read it back from top-level nodes only. The select-all box and the tree's
 * mouse click keep each other in step through the shared m_bManualSelectNode flag. A custom
 * DrawNode handler paints each node's name and id in two colours from text split on "[|]".
 */
using System;
using System.Collections;
using System.Drawing;
using SelraRix;
using System.Windows.Forms;
using SmartEyeManager.Common;
using SmartEyeManager.Properties;
using static SelraRix.CuSession;
using SmartEyeManager.CustomControls;
using BrariDex;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class UserControlSelectPu : UserControl
    {
        #region 图标定义
        /// <summary>
        /// Indexes into imageListAlarmSource; 0 to 34 follow the key order set in the designer, and
        /// index 28 has no constant here.
        /// </summary>
        internal const Int32 IMAGE_IDX_CHANNEL_ONLINE = 0;
        internal const Int32 IMAGE_IDX_CHANNEL_OFFLINE = 1;
        internal const Int32 IMAGE_IDX_VIDEOIN_ONLINE = 2;
        internal const Int32 IMAGE_IDX_VIDEOIN_OFFLINE = 3;
        internal const Int32 IMAGE_IDX_AUDIOIN_ONLINE = 4;
        internal const Int32 IMAGE_IDX_AUDIOIN_OFFLINE = 5;
        internal const Int32 IMAGE_IDX_AUDIOOUT_ONLINE = 6;
        internal const Int32 IMAGE_IDX_AUDIOOUT_OFFLINE = 7;
        internal const Int32 IMAGE_IDX_GPS_ONLINE = 8;
        internal const Int32 IMAGE_IDX_GPS_OFFLINE = 9;
        internal const Int32 IMAGE_IDX_PTZ_ONLINE = 10;
        internal const Int32 IMAGE_IDX_PTZ_OFFLINE = 11;
        internal const Int32 IMAGE_IDX_PU_DEVICE_ONLINE = 12;
        internal const Int32 IMAGE_IDX_PU_DEVICE_OFFLINE = 13;
        internal const Int32 IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;
        internal const Int32 IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;
        internal const Int32 IMAGE_IDX_SERIAL_ONLINE = 16;
        internal const Int32 IMAGE_IDX_SERIAL_OFFLINE = 17;
        internal const Int32 IMAGE_IDX_STORAGE_ONLINE = 18;
        internal const Int32 IMAGE_IDX_STORAGE_OFFLINE = 19;
        internal const Int32 IMAGE_IDX_ETHERNET_ONLINE = 20;
        internal const Int32 IMAGE_IDX_ETHERNET_OFFLINE = 21;
        internal const Int32 IMAGE_IDX_PU_SERVER_ONLINE = 22;
        internal const Int32 IMAGE_IDX_PU_SERVER_OFFLINE = 23;
        internal const Int32 IMAGE_IDX_RADIO_ONLINE = 24;
        internal const Int32 IMAGE_IDX_RADIO_OFFLINE = 25;
        internal const Int32 IMAGE_IDX_WIFI_ONLINE = 26;
        internal const Int32 IMAGE_IDX_WIFI_OFFLINE = 27;
        internal const Int32 IMAGE_IDX_ALERTIN_ONLINE = 29;
        internal const Int32 IMAGE_IDX_ALERTIN_OFFLINE = 30;
        internal const Int32 IMAGE_IDX_ALERTOUT_ONLINE = 31;
        internal const Int32 IMAGE_IDX_ALERTOUT_OFFLINE = 32;
        internal const Int32 IMAGE_IDX_GROUP_ENABLE = 33;
        internal const Int32 IMAGE_IDX_USER_ENABLE = 34;
        /// <summary>
        /// Indexes 35 to 37 are not in the designer list; they are the three images AddImage
        /// appends from imageListPu indexes 4, 5 and 6, so they are valid only after AddImage has
        /// run.
        /// </summary>
        internal const Int32 IMAGE_IDX_SELECTED = 35;
        internal const Int32 IMAGE_IDX_SUBSELECTED = 36;
        internal const Int32 IMAGE_IDX_UNSELECTED = 37;
        
        /// <summary>
        /// Node type codes stored in a node's Tag; ShowPuTreeList sets only TREE_NODE_TYPE_PU, on
        /// the top-level nodes it builds.
        /// </summary>
        public const Int32 TREE_NODE_TYPE_PU = 0;
        public const Int32 TREE_NODE_TYPE_CHANNEL = 1;
        public const Int32 TREE_NODE_TYPE_VIDEO_IN = 2;
        public const Int32 TREE_NODE_TYPE_ALERT_IN = 3;
        public const Int32 TREE_NODE_TYPE_ALERT_OUT = 4;
        public const Int32 TREE_NODE_TYPE_GPS = 5;
        #endregion

        /// <summary>
        /// Supplies the session whose PuList feeds ShowPuTreeList; it stays null until
        /// SetGlobalParam is called.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// Reloaded from the tree's selection at the start of every search, so it only carries the
        /// position between the two passes of one search.
        /// </summary>
        private TreeNode m_tnCurrent;
        /// <summary>
        /// True only while treeViewPuList_MouseClick assigns the select-all box, so
        /// checkBoxSelectAllPu_CheckedChanged can tell that sync apart from a click on the box
        /// itself.
        /// </summary>
        private bool m_bManualSelectNode;   //通过UI直接点击
        public UserControlSelectPu()
        {
            InitializeComponent();

            //初始化图标
            AddImage();

            // These point at the appended check-state images, so AddImage must run first or
            // indexes 35 to 37 would be past the end of the list.
            treeViewPuList.CheckedImageIndex = IMAGE_IDX_SELECTED;
            treeViewPuList.IndeterminateImageIndex = IMAGE_IDX_SUBSELECTED;
            treeViewPuList.UncheckedImageIndex = IMAGE_IDX_UNSELECTED;
            treeViewPuList.UseCustomImages = true;

            m_tnCurrent = null;
            checkBoxSelectAllPu.Checked = false;
            m_bManualSelectNode = false;
        }

        /// <summary>
        /// Must be called before ShowPuTreeList, which reads the session's PuList through this
        /// object.
        /// </summary>
        public void SetGlobalParam(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        private void AddImage()
        {
            // imageListPu has seven images: 0 to 3 are device and channel icons and 4 to 6 are
            // check-state bitmaps. Starting at 4 copies only the bitmaps, appending them after the
            // 35 designer images so they land at 35, 36 and 37.
            for (int i = 4; i < imageListPu.Images.Count; i++)
            {
                imageListAlarmSource.Images.Add(imageListPu.Images[i]);
            }
        }

        public void ShowPuTreeList()
        {
            // Rebuilds from scratch, so existing nodes and their check states are discarded.
            treeViewPuList.Nodes.Clear();
            treeViewPuList.BeginUpdate();
            for (Int32 i = 0; i < m_globalParam.garnemexSession.PuList.Count; i++)
            {
                Pu pu = (Pu)m_globalParam.garnemexSession.PuList[i];

                TriStateTreeNode node = new TriStateTreeNode();
                // Name keeps the full id so FindPuNode can match it, while the text shows only a
                // shorter part of it.
                node.Name = pu.id;
                // For an id such as "ab_123_x" the shown part is "123", the piece after the first
                // underscore; an id with no underscore is shown whole.
                string[] split = pu.id.Split('_');
                string id = string.Empty;
                if (split.Length < 2)
                {
                    id = pu.id;
                }
                else
                {
                    id = split[1];
                }

                // The "[|]" marker separates name from id for treeViewPuList_DrawNode, so a device
                // "Gate" with id "ab_123" gets the text "Gate[|](123)". Searching matches against
                // this full text, so typing part of the id also finds the node.
                node.Text = string.Format("{0}[|]({1})", pu.Name,id); 
                node.IsContainer = true;
                node.Tag = TREE_NODE_TYPE_PU;
                // Each online device is inserted at index 0, so online devices come first but in
                // reverse of their PuList order, while offline devices follow in list order.
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewPuList.Nodes.Insert(0, node);
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewPuList.Nodes.Add(node);
                }
            }
            treeViewPuList.EndUpdate();
        }


        /// <summary>
        /// The box is unchecked before the nodes are removed. If it was checked and the flag is
        /// false, its handler first clears every node's check state.
        /// </summary>
        public void onSessionDisconnect()
        {
            textBoxSearchPu.Text = string.Empty;
            checkBoxSelectAllPu.Checked = false;

            treeViewPuList.Nodes.Clear();

            m_bManualSelectNode = false;
        }

        public bool IsSelectedAllPuNodes()
        {
            // Counts only top-level device nodes, and a partly checked device counts as selected.
            // An empty tree returns false, so the box is never reported all-selected with no
            // devices.
            if (treeViewPuList.Nodes.Count > 0 && GetSelectedPuNodes().Count == treeViewPuList.Nodes.Count)
            {
                return true;
            }
            return false;
        }

        public System.Collections.ArrayList GetSelectedPuNodes()
        {
            ArrayList selectPuNodes = new ArrayList();

            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {
                TriStateTreeNode node = (TriStateTreeNode)treeViewPuList.Nodes[i];
                // Both Checked and Indeterminate pass, so a device with only some children checked
                // is still returned.
                if (node.CheckState != System.Windows.Forms.CheckState.Unchecked)
                {
                    //所有被选中的Pu设备节点
                    selectPuNodes.Add(node);
                }
            }
            return selectPuNodes;
        }

        #region 查找框中的查找设备

        private void buttonSearchPu_Click(object sender, EventArgs e)
        {
            SearchOnUserInput();
        }

        private void SearchOnUserInput()
        {
            if ((treeViewPuList == null) || (textBoxSearchPu.Text == null) || textBoxSearchPu.TextLength <= 0)
            {
                return;
            }
            if (treeViewPuList.Nodes.Count <= Common.CommonConstValue.INT_ZER0)
            {
                return;
            }
            // The search resumes from the current selection, so pressing Find again moves on to
            // the next match instead of the same one.
            m_tnCurrent = treeViewPuList.SelectedNode;
            TreeNode tnSearchBegin = m_tnCurrent;
            // At most two passes. The first searches forward from the selection; if it finds
            // nothing, m_tnCurrent is now null, so the second pass starts from the first node and
            // wraps around. With no selection, the first pass has already covered the whole tree,
            // so the loop stops.
            for (int i = 0; i < 2; i++)
            {
                m_tnCurrent = this.SearchNode(textBoxSearchPu.Text, null, m_tnCurrent);
                if (m_tnCurrent != null)
                {
                    try
                    {
                        if (m_tnCurrent.TreeView != null)
                        {
                            treeViewPuList.SelectedNode = m_tnCurrent;
                            // If the match is scrolled out of view, making it the top node brings
                            // it on screen.
                            if (!m_tnCurrent.IsVisible && m_tnCurrent.TreeView != null)
                            {
                                m_tnCurrent.TreeView.TopNode = m_tnCurrent;
                            }
                        }
                    }
                    catch
                    { 
                    }
                    break;
                }
                else if (tnSearchBegin == null)
                { 
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the next node after tnBegin, in tree order, whose text contains the key ignoring
        /// case. tnBegin itself is skipped unless there is no usable start; then the first
        /// top-level node is tested and becomes the start. Search order is tnBegin's subtree, then
        /// each later sibling's subtree, then the later siblings of each ancestor, climbing one
        /// level at a time and stopping at tnRoot. Any exception returns null.
        /// </summary>
        private TreeNode SearchNode(string sSearchKey, TreeNode tnRoot, TreeNode tnBegin)
        {
            // A start node that has been removed from the tree (TreeView null) is handled the same
            // as having no start.
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    // Nodes[0] exists here because SearchOnUserInput returns early on an empty
                    // tree.
                    tnBegin = treeViewPuList.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= Common.CommonConstValue.INT_ZER0)
                    {
                        return tnBegin;
                    }
                }
            }
            if (tnRoot != null)
            {
                if (tnRoot.Nodes.Count <= Common.CommonConstValue.INT_ZER0)
                { 
                    return null;
                }
            }
            TreeNode tnResult = null;
            try
            {
                if (tnBegin.Nodes.Count > Common.CommonConstValue.INT_ZER0)
                {
                    for (int i = 0; i < tnBegin.Nodes.Count; i++)
                    {
                        tnResult = this.SearchOneTree(sSearchKey, tnBegin.Nodes[i]);
                        if (tnResult != null)
                        {
                            return tnResult;
                        }
                    }
                }
                while (tnBegin.NextNode != null)
                {
                    tnResult = this.SearchOneTree(sSearchKey, tnBegin.NextNode);
                    if (tnResult != null)
                    {
                        return tnResult;
                    }
                    tnBegin = tnBegin.NextNode;
                }
                // After the last sibling, the search climbs to the parent and continues with that
                // parent's later siblings. For example, after the last child of top-level node A,
                // it goes on to node B and its subtree.
                while (tnBegin.Parent != null)
                {
                    tnBegin = tnBegin.Parent;
                    if (tnBegin == tnRoot)
                    {
                        break;
                    }
                    while (tnBegin.NextNode != null)
                    {
                        tnResult = this.SearchOneTree(sSearchKey, tnBegin.NextNode);
                        if (tnResult != null)
                        {
                            return tnResult;
                        }
                        tnBegin = tnBegin.NextNode;
                    }
                }
            }
            catch
            { 
                return null; 
            }
            return null;
        }

        /// <summary>
        /// Pre-order depth-first search: the root is tested before its children, and the first
        /// match in child order wins. Returns null if nothing matches or an exception occurs.
        /// </summary>
        private TreeNode SearchOneTree(string sSearchKey, TreeNode tnRoot)
        {
            TreeNode tnRet = null;
            try
            {
                if (tnRoot == null)
                {
                    return null;
                }
                else if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= Common.CommonConstValue.INT_ZER0)
                {
                    return tnRoot;
                }
                else if (tnRoot.Nodes.Count > Common.CommonConstValue.INT_ZER0)
                {
                    for (Int32 i = 0; i < tnRoot.Nodes.Count; i++)
                    {
                        tnRet = this.SearchOneTree(sSearchKey, tnRoot.Nodes[i]);
                        if (tnRet != null)
                        {
                            return tnRet;
                        }
                    }
                }
            }
            catch
            {
                tnRet = null;
            }

            return tnRet;
        }

        #endregion 查找框中的查找设备

        /// <summary>
        /// Looks only at top-level nodes and compares Name, which holds the full device id,
        /// ignoring case. Returns the first match or null.
        /// </summary>
        private TriStateTreeNode FindPuNode(string puId)
        {
            TriStateTreeNode node = null;
            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {
                TriStateTreeNode n = (TriStateTreeNode)treeViewPuList.Nodes[i];
                if (n.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    node = n;
                    break;
                }
            }
            return node;
        }

        public void SelectOneNode(string puId)
        {
            TriStateTreeNode node = FindPuNode(puId);
            // Only an unchecked device is checked, so a partly checked device keeps its state, and
            // an unknown id does nothing.
            if ((node != null) && (node.CheckState == System.Windows.Forms.CheckState.Unchecked))
            {
                treeViewPuList.SetNodeState(node, true, false);
            }
        }

        public void SelectAllNode()
        {
            // Sets every top-level node through SetNodeState while repainting is held off. The
            // select-all box is left unchanged.
            treeViewPuList.BeginUpdate();
            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {
                treeViewPuList.SetNodeState((treeViewPuList.Nodes[i] as TriStateTreeNode), true, false);
            }
            treeViewPuList.EndUpdate();
        }

        /// <summary>
        /// Both labels start hidden in the designer, so this handler and the next can fire only
        /// once a label is made visible.
        /// </summary>
        private void labelSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllNode();
        }

        private void labelCancelSelectAll_Click(object sender, EventArgs e)
        {
            // The reverse of SelectAllNode: unchecks every top-level node and leaves the
            // select-all box unchanged.
            treeViewPuList.BeginUpdate();
            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {
                treeViewPuList.SetNodeState((treeViewPuList.Nodes[i] as TriStateTreeNode), false, false);
            }
            treeViewPuList.EndUpdate();
        }

        /// <summary>
        /// Assigning Checked raises checkBoxSelectAllPu_CheckedChanged, which applies the new value
        /// to every node. So false clears all nodes only when the box was checked, and true selects
        /// all nodes through SelectAllNode even if the box was already checked.
        /// </summary>
        public void IsSelectAllPu(bool bSelectAll)
        {
            if (bSelectAll)
            {
                SelectAllNode();
            }
            // Comparing first skips a no-op assignment; a real change runs the box handler at
            // once.
            if (checkBoxSelectAllPu.Checked != bSelectAll)
            {
                checkBoxSelectAllPu.Checked = bSelectAll;
            }
        }

        private void checkBoxSelectAllPu_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            // m_bManualSelectNode is true when the tree's mouse click is syncing the box. In that
            // case, unchecking the box after one node was cleared must not clear every other node.
            // The flag is reset by this handler and again by the mouse click after it assigns
            // Checked, so it never outlasts that click.
            if ( !m_bManualSelectNode || 
                (m_bManualSelectNode && checkBoxSelectAllPu.Checked && !IsSelectedAllPuNodes())
               )
            {
                // Copies the box state onto every top-level node: a click that checks the box
                // checks all devices, and one that unchecks it clears them.
                treeViewPuList.BeginUpdate();
                //全选（取消）查看设备树下所有节点
                for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
                {
                    treeViewPuList.SetNodeState((treeViewPuList.Nodes[i] as TriStateTreeNode), checkBox.Checked, false);
                }
                treeViewPuList.EndUpdate();

                if (m_bManualSelectNode)
                {
                    m_bManualSelectNode = false; //是通过鼠标点击checkBoxSelectAllPu 全选或者全不选才设置这个变量
                }
            }
            else
            {
                // In the tree-click sync the box now mirrors the nodes, so the nodes are left as
                // they are.
                m_bManualSelectNode = false;
            }
        }

        /// <summary>
        /// Any click that lands on a node row, whether on its check box, image or text, recomputes
        /// whether all devices are selected and shows that in the box.
        /// </summary>
        private void treeViewPuList_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode nodeCurrentSelected = treeViewPuList.GetNodeAt(e.X, e.Y);
            if (nodeCurrentSelected != null) //树节点被选中
            {
                // Set before the assignment because assigning Checked runs the handler
                // synchronously. If the value does not change no event fires, and the reset below
                // is what clears the flag.
                m_bManualSelectNode = true; //是通过鼠标点击CheckBox or ImageIndex激活了树节点
                checkBoxSelectAllPu.Checked = IsSelectedAllPuNodes();
                m_bManualSelectNode = false;
            }
        }

        /// <summary>
        /// Owner-draws node text in two colours. "Gate[|](123)" gives "Gate" drawn in black and
        /// "(123)" in gray just after it.
        /// </summary>
        private void treeViewPuList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            string splitKey = "[|]";
            // Splits on each of the three characters '[', '|' and ']', not on the whole marker,
            // and drops empty pieces. A name containing any of them therefore splits early, and
            // only the first two pieces are drawn.
            char[] cSplit = splitKey.ToCharArray();
            string[] split = e.Node.Text.Split(cSplit, StringSplitOptions.RemoveEmptyEntries);//把字符串数组过滤掉空串
            Font f = treeViewPuList.Font;
            SizeF size = e.Graphics.MeasureString(split[0], f);
            // Centres the text vertically in the node bounds: a bounds height of 18 and a measured
            // height of 12 give an offset of 3.
            PointF p = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - size.Height) / 2);

            Brush bgBrush = new SolidBrush(Color.White);
            // The exact Focused plus Selected state, or the tree's selected node even without
            // focus, gets the blue highlight; every other node is filled white.
            if (e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected))
            {
                bgBrush = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(bgBrush, e.Node.Bounds);
            }
            else if (e.Node == treeViewPuList.SelectedNode)//如果当前TreeNode被选中的话
            {
                bgBrush = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(bgBrush, e.Node.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(bgBrush, e.Node.Bounds);
            }
            
            if (split.Length > 1)
            {
                e.Graphics.DrawString(split[0], f, Brushes.Black, p);
                // The id starts at e.Bounds.Left plus the name's measured width minus 5 pixels,
                // which pulls it close to the name.
                e.Graphics.DrawString(split[1], f, Brushes.Gray, new PointF(e.Bounds.Left + size.Width - 5, e.Bounds.Top + (e.Node.Bounds.Height - size.Height) / 2));
            }
            else
            {
                // For text with a single piece, a top-level node is drawn in gray only when its
                // bounds start right of x = 0, and a child is drawn in black only when it sits
                // further right than its parent.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(split[0], f, Brushes.Gray, p);
                    }
                }

                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        e.Graphics.DrawString(split[0], f, Brushes.Black, p);
                    }
                }
            }

         
        }

        private void UserControlSelectPu_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        #region Language

        /// <summary>
        /// Runs on Load through UserControlSelectPu_Load; it is virtual so a derived control can
        /// extend it.
        /// </summary>
        virtual public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        #endregion Language

    }
}
