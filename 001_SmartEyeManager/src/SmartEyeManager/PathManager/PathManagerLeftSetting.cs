/*
 * Shows a server's map regions as a tree and drives the region commands from that tree.
 * Initialization builds a session root with a route category and a fence category, then asks for
 * the region list through MapRegionCmd. Replies arrive through the public On… methods, which fill
 * the _mapRegionManageCmd cache and rebuild the category children from it. Clicks and the context
 * menu send info, set and delete requests, or hand data to the FormMapRegion editor. The cache,
 * the two remembered click nodes and the paste board are shared by all handlers, so a reply is
 * read against whatever node the user touched last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using SelraRix;
using SPDebugFacade;
using SPRouteMapFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
namespace SmartEyeManager.PathManager
{
    public partial class PathManagerLeftSetting : UserControl
    {
        /// <summary>
        /// Local cache of the regions and their paths, filled from server replies; the tree is
        /// always rebuilt from it rather than edited node by node.
        /// </summary>
        public MapRegionManageCMD _mapRegionManageCmd = new MapRegionManageCMD();
        /// <summary>
        /// One editor form is created per control in the constructor and reused for every region
        /// shown, added or deleted.
        /// </summary>
        public FormMapRegion _mapRegionCreateForm = null;

        public ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Holds only a data type and an ID from Copy; Paste looks that ID up in the cache again at
        /// paste time.
        /// </summary>
        private PasteBoard pastBord = null;
        /// <summary>
        /// Node under the last mouse-down or node click of any button; the menu Opening handler
        /// enables items from its tag.
        /// </summary>
        private TreeNode NodeMouseClick;
        /// <summary>
        /// Node whose info reply should be shown; OnGetMapRegionInfo returns early while it is
        /// null.
        /// </summary>
        private TreeNode MouseClickSelectNode;

        public PathManagerLeftSetting(ManagerGlobalParam globalParam)
        {
            // Must run first, because it creates trMapRegionList before the image list is assigned
            // to it below.
            InitializeComponent();

            m_globalParam = globalParam;
            _mapRegionCreateForm = new FormMapRegion(globalParam);
            trMapRegionList.ImageList = SelraRix.CommResource.Instance.ICOImgList;
        }

        public void DisconnectServer(IntPtr session)
        {
            // Drops every node, so later rebuilds return at their first check until Initialization
            // creates the root again.
            trMapRegionList.Nodes.Clear();

            _mapRegionCreateForm.CloseSet();
        }

        public void OnGetMapRegionList(List<GARNEMEX_Region_Base> baseRegionList)
        {
            // The cache is replaced, not merged, so regions missing from this reply disappear from
            // the tree.
            _mapRegionManageCmd.Clear();

            // A null list is treated like an empty one: the cache stays empty and the rebuild
            // below empties both category nodes.
            if (baseRegionList != null)
            {
                foreach (GARNEMEX_Region_Base baseRegion in baseRegionList)
                {
                    {
                        _mapRegionManageCmd.Add(baseRegion);
                    }
                }
            }

            _TreeViewMapRegionListLinkage();
            trMapRegionList.ExpandAll();
        }
        private void setLastCMSAsCurrent()
        {
            // Does nothing unless the form holds a non-empty CMS ID; the lookup below needs at
            // least one root node.
            if (_mapRegionCreateForm.CMSID != null && _mapRegionCreateForm.CMSID.Length > 0)
            {
                MapRegionTreeNodeTag tag;
                TreeNode node = getTreeNodeByBaseRegionInfo(_mapRegionCreateForm.CMSID);
                if (node != null)
                {
                    tag = (MapRegionTreeNodeTag)node.Tag;
                    // All three node references are set to the same node so the menu, the
                    // selection and the next info reply all agree on it.
                    trMapRegionList.SelectedNode = NodeMouseClick = MouseClickSelectNode = node;
                    // The reply comes back through OnGetMapRegionInfo, which then shows this
                    // region in the form because MouseClickSelectNode was just set.
                    MapRegionCmd.SendCmdGetInfo(tag.BaseRegion);
                }
            }
        }
        /// <summary>
        /// Each info reply is stored in the cache first, even when no node is selected, so that
        /// later rebuilds and pastes see the newest data, and the tree is rebuilt from it (the
        /// region's paths as nodes under it). It is shown in the form only when the selected node
        /// is a Region.
        /// </summary>
        public void OnGetMapRegionInfo(GARNEMEX_Region_Info regionInfo)
        {
            _mapRegionManageCmd.Set(regionInfo);
            _TreeViewMapRegionListLinkage();
            trMapRegionList.ExpandAll();

            if (MouseClickSelectNode == null)
            {
                return;
            }
            // The rebuild above replaced every region node, so this may be a node already removed
            // from the tree; its Tag is still read from it.
            MapRegionTreeNodeTag currTag = (MapRegionTreeNodeTag)MouseClickSelectNode.Tag;
            {
                if (currTag == null)
                {
                    return;
                }
                switch (currTag.NodeType)
                {
                    case MapRegionTreeNodeType.Region:
                        {
                            MapRegionAPP mapRegionInfo = null;

                            if (_mapRegionManageCmd.Get(currTag.BaseRegion, out mapRegionInfo))
                            {
                                // Flags the cached entry as modified before it is handed to the
                                // form.
                                mapRegionInfo.IsModify = true;
                                _mapRegionCreateForm.SetCurrentMapRegion(mapRegionInfo);
                            }
                            else
                            {
                                // No cache entry matched the selected region, so its info is
                                // requested again and this method runs once more on the reply.
                                MapRegionCmd.SendCmdGetInfo(currTag.BaseRegion);
                            }
                            break;
                        }
                }

            }
        }

        public void ClearSelectTreeNode()
        {
        }

        public void Initialization()
        {
            // The tree and the editor are emptied first, so when any of the null checks below
            // returns, the control is left blank.
            trMapRegionList.Nodes.Clear();

            _mapRegionCreateForm.savePathId(false);
            _mapRegionCreateForm.ClearControlData();
            if (null == m_globalParam)
            {
                return;
            }

            if (null == m_globalParam.garnemexSession)
            {
                return;
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // A default session named ":0" is labelled "no connect"; otherwise the label is the
            // session name.
            trMapRegionList.Nodes.Add("session", m_globalParam.garnemexSession.DefaultSessionName == ":0" ? "no connect" : m_globalParam.garnemexSession.DefaultSessionName);
            // The node key "session" is what _TreeViewMapRegionListLinkage and the other lookups
            // use, so the key must not change.
            trMapRegionList.Nodes["session"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Session, m_globalParam.garnemexSession.DefaultSessionName);
            trMapRegionList.Nodes["session"].ContextMenuStrip = menuRightMapRegion;
            // The root icon follows the default session's status flag: online or offline.
            trMapRegionList.Nodes["session"].SelectedImageIndex = trMapRegionList.Nodes["session"].ImageIndex = m_globalParam.garnemexSession.DefaultSession.status ? CommResource.ICOSelectIndex.PuServerOnLine : CommResource.ICOSelectIndex.PuServerOffline;


            TreeNodeCollection treeNodeCollect = trMapRegionList.Nodes["session"].Nodes;
            {
                // The third argument is the fallback text used when the language table has no
                // entry for this key.
                string pathPlanning = MultiLanguage.ConvertString("PathManagerLeftSetting", "PathPlanning", "线路规划");
                string fencingPlanning = MultiLanguage.ConvertString("PathManagerLeftSetting", "FencePlanning", "电子围栏");

                // The keys "PathPlanning" and "FencingPlanning" are looked up by name during every
                // rebuild; renaming them here stops the tree from filling.
                treeNodeCollect.Add("PathPlanning", pathPlanning);
                treeNodeCollect.Add("FencingPlanning", fencingPlanning);

                // Each category tag carries its region type, which the Add command reads to choose
                // between route and fence editing.
                treeNodeCollect["PathPlanning"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.RegionType, BVMapRegionType.MAP_REGION_ROUTE);
                treeNodeCollect["PathPlanning"].ContextMenuStrip = menuRightMapRegion;
                treeNodeCollect["PathPlanning"].SelectedImageIndex = treeNodeCollect["PathPlanning"].ImageIndex = CommResource.ICOSelectIndex.pathPlanning;

                treeNodeCollect["FencingPlanning"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.RegionType, BVMapRegionType.MAP_REGION_FENCE);
                treeNodeCollect["FencingPlanning"].ContextMenuStrip = menuRightMapRegion;
                treeNodeCollect["FencingPlanning"].SelectedImageIndex = treeNodeCollect["FencingPlanning"].ImageIndex = CommResource.ICOSelectIndex.fencingPlanning;

                // The list reply arrives later through OnGetMapRegionList, which fills the two
                // category nodes created above.
                MapRegionCmd.SendCmdGetList();
            }

        }


        private void _TreeViewMapRegionListLinkage()
        {
            // These checks return quietly when Initialization has not yet built the root and the
            // categories, so a reply that arrives early leaves the tree unchanged.
            if(trMapRegionList.Nodes.Count == 0)
            {
                return;
            }
            if (trMapRegionList.Nodes["session"] == null)
            {
                return;
            }
            if (trMapRegionList.Nodes["session"].Nodes.Count == 0)
            {
                return;
            }
            if (trMapRegionList.Nodes["session"].Nodes["FencingPlanning"] == null)
            {
                return;
            }
            if (trMapRegionList.Nodes["session"].Nodes["FencingPlanning"] == null)
            {
                return;
            }
   
            // Sorting the cache first makes the children appear in the order Sort leaves
            // MapRegionList.
            _mapRegionManageCmd.Sort();


            // Both categories are emptied before they are filled, so repeated replies never
            // duplicate nodes; any node reference kept elsewhere now points outside the tree.
            trMapRegionList.Nodes["session"].Nodes["PathPlanning"].Nodes.Clear();
            trMapRegionList.Nodes["session"].Nodes["FencingPlanning"].Nodes.Clear();
            TreeNodeCollection treeNodeCollect = trMapRegionList.Nodes["session"].Nodes;
            TreeNodeCollection pathPlanningNodes = treeNodeCollect["PathPlanning"].Nodes;
            TreeNodeCollection fencingPlanningNodes = treeNodeCollect["FencingPlanning"].Nodes;

            foreach (GARNEMEX_Region_Info mapRegion in _mapRegionManageCmd.MapRegionList)
            {
                GARNEMEX_Region_Info regionInfo = mapRegion;
                TreeNodeCollection treeNodes = null;

                // Only route and fence regions get a node; the type is compared as an int against
                // the enum value.
                if ((int)BVMapRegionType.MAP_REGION_ROUTE == regionInfo.stBase.iRegionType)
                {
                    // The region ID is the node key, so the node can be found by ID right after it
                    // is added; its tag keeps the whole base record.
                    pathPlanningNodes.Add(regionInfo.stBase.szID, regionInfo.stBase.szName);
                    pathPlanningNodes[regionInfo.stBase.szID].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, regionInfo.stBase);
                    pathPlanningNodes[regionInfo.stBase.szID].SelectedImageIndex = pathPlanningNodes[regionInfo.stBase.szID].ImageIndex = CommResource.ICOSelectIndex.path;
                    treeNodes = pathPlanningNodes[regionInfo.stBase.szID].Nodes;
                }
                else if ((int)BVMapRegionType.MAP_REGION_FENCE == regionInfo.stBase.iRegionType)
                {
                    fencingPlanningNodes.Add(regionInfo.stBase.szID, regionInfo.stBase.szName);
                    fencingPlanningNodes[regionInfo.stBase.szID].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, regionInfo.stBase);
                    fencingPlanningNodes[regionInfo.stBase.szID].SelectedImageIndex = fencingPlanningNodes[regionInfo.stBase.szID].ImageIndex = CommResource.ICOSelectIndex.fencing;
                    treeNodes = fencingPlanningNodes[regionInfo.stBase.szID].Nodes;
                }

                // Paths become children of their region node, keyed by path ID, with a Path tag
                // that holds the path's base record.
                foreach (GARNEMEX_Path_Info pathInfo in regionInfo.PathInfoList)
                {
                    treeNodes.Add(pathInfo.szBase.szID, pathInfo.szBase.szPathName);
                    treeNodes[pathInfo.szBase.szID].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Path, pathInfo.szBase);
                }
            }

            // Rebuilt nodes are new objects with no menu, so the root and every descendant get the
            // shared context menu again after each rebuild.
            List<TreeNode> allNodeList = _GetTreeViewNodes(trMapRegionList.Nodes[0]);
            trMapRegionList.Nodes[0].ContextMenuStrip = menuRightMapRegion;
            {
                for (int nodeIndex = 0; nodeIndex < allNodeList.Count; nodeIndex++)
                {
                    allNodeList[nodeIndex].ContextMenuStrip = menuRightMapRegion;
                }
            }

        }

        /// <summary>
        /// Walks every node below the first root and returns the first Region node whose base
        /// record Compare accepts; false with a null node when the tree is empty or nothing
        /// matches.
        /// </summary>
        private bool _GetMapRegionTreeNode(GARNEMEX_Region_Base baseRegion, out TreeNode outNode)
        {
            if (trMapRegionList.Nodes.Count == 0)
            {
                outNode = null;
                return false;
            }

            List<TreeNode> allNodeList = _GetTreeViewNodes(trMapRegionList.Nodes[0]);
            foreach (TreeNode node in allNodeList)
            {
                MapRegionTreeNodeTag tag = (MapRegionTreeNodeTag)node.Tag;
                if (tag != null)
                {
                    if (MapRegionTreeNodeType.Region == tag.NodeType)
                    {
                        if (baseRegion.Compare(tag.BaseRegion))
                        {
                            outNode = node;
                            return true;
                        }
                    }
                }
            }

            outNode = null;
            return false;
        }

        /// <summary>
        /// Depth-first, pre-order, root excluded. Example: session with PathPlanning→R1→P1 and
        /// FencingPlanning gives [PathPlanning, R1, P1, FencingPlanning].
        /// </summary>
        private List<TreeNode> _GetTreeViewNodes(TreeNode rootNode)
        {
            List<TreeNode> nodeList = new List<TreeNode>();

            foreach (TreeNode node in rootNode.Nodes)
            {
                nodeList.Add(node);
                nodeList.AddRange(_GetTreeViewNodes(node));
            }

            return nodeList;
        }

        private void PathManagerLeftSetting_Load(object sender, EventArgs e)
        {
            // The texts and fonts are converted when the control loads, after InitializeComponent
            // has set the designer texts.
            ChangeLanguage();
        }


        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void trMapRegionList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode treeNode = e.Node;
            MapRegionTreeNodeTag treeNodeTag = null;

            if (treeNode == null)
            {
                return;
            }
            treeNodeTag = (MapRegionTreeNodeTag)treeNode.Tag;

            if (treeNodeTag == null)
            {
                return;
            }
            // Double-clicking the session node rebuilds the whole tree; double-clicking a region
            // asks for its info, and the reply goes to OnGetMapRegionInfo.
            switch (treeNodeTag.NodeType)
            {
                case MapRegionTreeNodeType.Session:
                    {
                        Initialization();
                    }
                    break;
                case MapRegionTreeNodeType.Region:
                    {
                        MapRegionCmd.SendCmdGetInfo(treeNodeTag.BaseRegion);
                    }
                    break;
            }
        }

        private void menuRightMapRegion_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every item starts disabled and Refresh is always enabled, so a menu opened over
            // empty space or over an untagged node offers only Refresh.
            for (int menuItemIndex = 0; menuItemIndex < menuRightMapRegion.Items.Count; menuItemIndex++)
            {
                menuRightMapRegion.Items[menuItemIndex].Enabled = false;
            }
            
            menuItemRefer.Enabled = true;
            TreeNode currNode = NodeMouseClick;
            MapRegionTreeNodeTag tag = null;

            if (currNode == null)
            {
                return;
            }
            tag = (MapRegionTreeNodeTag)currNode.Tag;

            if (tag == null)
            {
                return;
            }

            // Enabled items by node type: category → Add, plus Paste if a region is on the board;
            // region → Delete, plus Paste if a path is on the board; path → Delete and Copy.
            switch (tag.NodeType)
            {
                case MapRegionTreeNodeType.Session:
                    {
                        menuItemRefer.Enabled = true;
                    }
                    break;
                case MapRegionTreeNodeType.RegionType:
                    {
                        menuItemAdd.Enabled = true;
                        if (pastBord != null && PasteBoardDataType.Region == pastBord.DataType)
                        {
                            menuItemPast.Enabled = true;
                        }
                    }
                    break;
                case MapRegionTreeNodeType.Region:
                    {
                        menuItemDel.Enabled = true;
                        if (pastBord != null && PasteBoardDataType.Path == pastBord.DataType)
                        {
                            menuItemPast.Enabled = true;
                        }
                    }
                    break;
                case MapRegionTreeNodeType.Path:
                    {
                        menuItemDel.Enabled = true;
                        menuItemCopy.Enabled = true;
                    }
                    break;
            }
        }

        private void menuItemRight_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // The action runs on SelectedNode, which the MouseDown handler sets to the node under
            // the pointer before the menu opens.
            TreeNode currNode = trMapRegionList.SelectedNode;
            MapRegionTreeNodeTag tag = null;

            // All six menu items share this handler; the branch is chosen by comparing the sender
            // with each item field.
            if (menuItem == menuItemAdd)
            {
                if (currNode == null)
                {
                    return;
                }
                tag = (MapRegionTreeNodeTag)currNode.Tag;

                if (tag == null)
                {
                    return;
                }

                switch (tag.NodeType)
                {
                    case MapRegionTreeNodeType.RegionType:
                        {
                            // The category tag's region type picks which editor prelude runs; only
                            // route and fence have one.
                            if (BVMapRegionType.MAP_REGION_ROUTE == tag.MapRegionInfoType)
                            {
                                _mapRegionCreateForm.AddPathPlanningPrelude();
                            }
                            if (BVMapRegionType.MAP_REGION_FENCE == tag.MapRegionInfoType)
                            {
                                _mapRegionCreateForm.AddFencingPlanningPrelude();
                            }
                            // Called after the prelude with false on the editor's workspace-change
                            // notice.
                            _mapRegionCreateForm.onAnythingChangeOnWorkSpace(false);
                        }
                        break;
                    case MapRegionTreeNodeType.Path:
                        {
                            DebugHelper.Printf("此处增加路径未实现");
                        }
                        break;
                }
            }
            else if (menuItem == menuItemDel)
            {
                if (currNode == null)
                {
                    return;
                }
                tag = (MapRegionTreeNodeTag)currNode.Tag;

                if (tag == null)
                {
                    return;
                }

                switch (tag.NodeType)
                {
                    case MapRegionTreeNodeType.Region:
                        {
                            String deleteStr = MultiLanguage.ConvertString("PathManagerLeftSetting", "strYouWillDelete", "你即将删除");
                            // The region is deleted only when the user presses OK; Cancel or
                            // closing the box leaves everything as it was.
                            DialogResult result = CuToInterface.showWinMsgBox(String.Format("{0} CMS:[ {1} ] ？", deleteStr, tag.BaseRegion.szName), MessageBoxIcon.Question, MessageBoxButtons.OKCancel);

                            if (result == DialogResult.OK)
                            {
                                // After the delete request the editor is cleared; the server's
                                // reply comes back through OnGetSetRegionReply, which asks for the
                                // list again.
                                MapRegionCmd.SendCmdDel(tag.BaseRegion);
                                _mapRegionCreateForm.ClearControlData();
                                _mapRegionCreateForm.DeleteCMS();
                            }
                        }
                        break;
                    case MapRegionTreeNodeType.Path:
                        {
                            // A path's region is its parent node, whose tag holds the region
                            // record used for both the confirmation text and the cache lookup.
                            TreeNode parentNode = currNode.Parent;
                            MapRegionTreeNodeTag parentTag = null;

                            if (parentNode == null)
                            {
                                return;
                            }
                            parentTag = (MapRegionTreeNodeTag)parentNode.Tag;

                            if (parentTag == null)
                            {
                                return;
                            }

                            // Button2 is the default, so pressing Enter answers No; only Yes
                            // deletes.
                            if (MessageBox.Show(String.Format("你即将删除[ {0} ] 的 [ {1} ]？", parentTag.BaseRegion.szName, tag.BasePathInfo.szPathName), "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {

                                int regionIndex = -1;
                                // This overload returns the region's index in MapRegionList; the
                                // edit works on the result of Copy() taken from that entry.
                                if (_mapRegionManageCmd.Get(parentTag.BaseRegion, out regionIndex))
                                {
                                    GARNEMEX_Region_Info regionInfo = _mapRegionManageCmd.MapRegionList[regionIndex].Copy();
                                    for (int j = 0; j < regionInfo.PathInfoList.Count; j++)
                                    {
                                        // Paths are matched by ID and the loop stops at the first
                                        // match, so at most one path is removed per delete.
                                        if (regionInfo.PathInfoList[j].szBase.szID.Equals(tag.BasePathInfo.szID))
                                        {
                                            List<GARNEMEX_Path_Info> pathList = regionInfo.PathInfoList;
                                            pathList.RemoveAt(j);
                                            regionInfo.SetPathInfo(pathList);
                                            // The region is sent back with the shortened path
                                            // list, then its info is requested so the reply
                                            // rebuilds the tree from fresh data.
                                            MapRegionCmd.SendCmdSet(regionInfo);
                                            MapRegionCmd.SendCmdGetInfo(parentTag.BaseRegion);
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                        break;
                }
            }
            else if (menuItem == menuItemSet)
            {
            }
            else if (menuItem == menuItemRefer)
            {
                Initialization();
            }
            else if (menuItem == menuItemCopy)
            {
                if (currNode == null)
                {
                    return;
                }
                tag = (MapRegionTreeNodeTag)currNode.Tag;

                if (tag == null)
                {
                    return;
                }

                switch (tag.NodeType)
                {
                    case MapRegionTreeNodeType.Region:
                        {
                            // Only the type and the ID are kept; if the cache is refreshed and the
                            // item is gone by paste time, the lookup fails and Paste does nothing.
                            pastBord = new PasteBoard(PasteBoardDataType.Region, tag.BaseRegion.szID);
                        }
                        break;
                    case MapRegionTreeNodeType.Path:
                        {
                            pastBord = new PasteBoard(PasteBoardDataType.Path, tag.BasePathInfo.szID);
                        }

                        break;
                }
            }
            else if (menuItem == menuItemPast)
            {
                if (pastBord == null)
                {
                    return;
                }

                if (currNode == null)
                {
                    return;
                }
                tag = (MapRegionTreeNodeTag)currNode.Tag;

                if (tag == null)
                {
                    return;
                }

                switch (tag.NodeType)
                {
                    case MapRegionTreeNodeType.RegionType:
                        {
                            DebugHelper.Printf("黏贴region功能未完成");
                        }
                        break;
                    case MapRegionTreeNodeType.Region:
                        {
                            // A region accepts only a path on the board; anything else returns
                            // without a change.
                            if (PasteBoardDataType.Path != pastBord.DataType)
                            {
                                return;
                            }
                            MapPathAPP pathInfo = null;
                            if (_mapRegionManageCmd.Get(pastBord.DataID, out pathInfo))
                            {
                                MapRegionAPP regionInfo = null;
                                if (_mapRegionManageCmd.Get(tag.BaseRegion, out regionInfo))
                                {
                                    regionInfo.IsModify = true;
                                    List<MAPPoint> pointList = new List<MAPPoint>();
                                    // The editor takes plain GPS points, so each stored point
                                    // mapping is reduced to its GpsPoint before the path is added.
                                    foreach (PointMapping mapping in pathInfo.PointList)
                                    {
                                        pointList.Add(mapping.GpsPoint);
                                    }

                                    // The copy keeps the source path's name, ID, enable flag,
                                    // width and buffer time, and is added to the cached region
                                    // object.
                                    regionInfo.MapPathAppManage.AddPath(pathInfo.Name, pathInfo.ID, pathInfo.IsEnable, pathInfo.PathWidth, pointList, pathInfo.BufferTime);
                                    // No command is sent here; the region is marked modified and
                                    // shown in the editor, where it can be saved.
                                    _mapRegionCreateForm.SetCurrentMapRegion(regionInfo);
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                DebugHelper.Printf("未知命令1");
            }
        }

        private void clickLastCmsButton()
        {
            for (int i = 0; i < trMapRegionList.Nodes.Count; i++)
            {
                TreeNode Node = trMapRegionList.Nodes[i];
            }
        }
        private void trMapRegionList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {


            // Recorded before the button check, so a right-click also updates the node the context
            // menu reads.
            NodeMouseClick = e.Node;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            TreeNode treeNode = e.Node;
            MapRegionTreeNodeTag treeNodeTag = null;

            if (treeNode == null)
            {
                return;
            }
            treeNodeTag = (MapRegionTreeNodeTag)treeNode.Tag;

            if (treeNodeTag == null)
            {
                return;
            }

            // Left-clicks on a tagged node mark it as the node whose info reply should be shown.
            MouseClickSelectNode = treeNode;

            switch (treeNodeTag.NodeType)
            {
                case MapRegionTreeNodeType.Region:
                    // Only Region nodes request info; the reply goes to OnGetMapRegionInfo, which
                    // shows it in the editor.
                    MapRegionCmd.SendCmdGetInfo(treeNodeTag.BaseRegion);
                    break;
            }
        }

        private void trMapRegionList_MouseDown(object sender, MouseEventArgs e)
        {
            Point nodePoint = new Point(e.X, e.Y);
            // GetNodeAt returns null over empty space, and in that case all three node references
            // keep their previous values.
            TreeNode node = trMapRegionList.GetNodeAt(nodePoint);

            if (node != null)
            {
                // Setting SelectedNode on any button's mouse-down makes a right-clicked node the
                // target of the menu commands.
                trMapRegionList.SelectedNode = NodeMouseClick = MouseClickSelectNode = node;
            }
        }
        public TreeNode getTreeNodeByBaseRegionInfo(string regionID)
        {
            TreeNode resultNode = null;
            // Needs at least one root node, since it starts at Nodes[0]; returns null when nothing
            // matches.
            getTreeNodeByBaseRegionInfo(regionID, trMapRegionList.Nodes[0], ref resultNode);
            return resultNode;
        }

        private void getTreeNodeByBaseRegionInfo(string regionID, TreeNode mainNode, ref TreeNode resultNode)
        {

            // Children are searched before the node itself, and the search does not stop at a hit,
            // so the last match in depth-first order wins.
            if (mainNode.Nodes.Count != 0)
            {
                foreach (TreeNode node in mainNode.Nodes)
                {
                    getTreeNodeByBaseRegionInfo(regionID, node, ref resultNode);
                }
            }
            // Only leaf nodes are tested, so a Region with path children is never matched itself,
            // only its paths.
            if (mainNode.Nodes.Count == 0)
            {
                MapRegionTreeNodeTag tag = (MapRegionTreeNodeTag)mainNode.Tag;
                if (tag == null)
                {
                    return;
                }
                if (tag.NodeType == MapRegionTreeNodeType.Path)
                {
                    // A Path leaf needs an exact ID match.
                    if (tag.BasePathInfo.szID == regionID)
                    {
                        resultNode = mainNode;
                        return;
                    }

                }
                else if (tag.NodeType == MapRegionTreeNodeType.Region)
                {
                    // A Region leaf matches when the given ID contains the region's ID anywhere,
                    // so it is not an exact comparison.
                    if (regionID.Contains(tag.BaseRegion.szID))
                    {

                        resultNode = mainNode;
                    }

                }
            }
        }

        /// <summary>
        /// Passes the server's reply to a region add, set or delete on to the form, and reads the
        /// region list again so the tree shows the change.
        /// </summary>
        public void OnGetSetRegionReply(bool result, GARNEMEX_Region_Base regionBase)
        {
            _mapRegionCreateForm.onGetSetRegionReply(result, regionBase);
            // The list reply arrives through OnGetMapRegionList, which replaces the cache and
            // rebuilds the tree.
            MapRegionCmd.SendCmdGetList();
        }

        //清除所有的内存数据
        internal void ClearAllNode()
        {
            _mapRegionCreateForm.Clear();

            trMapRegionList.Nodes.Clear();
            // Reset so that an info reply arriving after the clear returns at the null check
            // instead of acting on a removed node.
            MouseClickSelectNode = null;
        }
    }
}
