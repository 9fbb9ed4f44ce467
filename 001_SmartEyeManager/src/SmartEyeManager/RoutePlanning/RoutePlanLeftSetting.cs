/*
 * Hosts a two-tab side panel that drives a FormRouteMapRegion editor. The first tab shows a route
 * tree: a "session" root, a "PathPlanning" group under it, and one node per route-map path.
 * Initialization builds the first two levels and asks for the route list; the list passed to
 * OnGetMapRegionRouteList is stored in _RoutePathRegionMamageCmd, and the route nodes are rebuilt
 * from it. Clicking a route node requests its details, which arrive through
 * OnGetRoutePathMapRegionInfo and are pushed into the editor. The second tab shows a flat device
 * (PU) tree under one session root, with online devices kept above offline ones. That tree is
 * filled from search results and kept current by onNotifyPuChannel. The Leftselect value (1 for
 * routes, 2 for devices) tells the editor which side is active.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using System.IO;
using System.Drawing;
using SPRouteMapFacade;

namespace SmartEyeManager.RoutePlanning
{
    public class RoutePlanLeftSetting : UserControl
    {
        #region//图片索引
        /// <summary>
        /// Indices into imageListPuDevice, whose keys are set in InitializeComponent. The online
        /// and offline device icons sit next to each other, so onNotifyPuChannel can compute the
        /// offline index as the online index plus 1.
        /// </summary>
        internal const int IMAGE_IDX_PU_DEVICE_ONLINE = 12;         //显示设备在线图标
        internal const int IMAGE_IDX_PU_DEVICE_OFFLINE = 13;        //显示设备离线图标
        /// <summary>
        /// createSessionNode gives the device tree's root the online session icon, index 14.
        /// </summary>
        public const int IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;      //显示会话在线图标
        public const int IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;     //显示会话离线图标
        private const bool bOnlinePuOnTop = true;//是否将在线设备始终放在显示最上部
        #endregion
        //tree node Type
        public enum TREE_NODE_TYPE
        {
            /// <summary>
            /// Stored as the Tag of the device tree's root node. PU nodes carry their CuSession.Pu
            /// object as Tag instead.
            /// </summary>
            SESSION = 0,
            REMOTE_PU_GROUP = 1,
            PU = 2,
            PU_DEVICE = 3,
        }

        //map region manage,chang tree list of map region
        public SPRouteMapFacade.RouteMapRegionManageCMD _mapRegionManageCmd = new RouteMapRegionManageCMD();
        /// <summary>
        /// Route store behind the route tree. OnGetMapRegionRouteList clears and refills it,
        /// OnGetRoutePathMapRegionInfo updates one entry, and the device planner receives it by
        /// ref. _TreeViewMapRegionListLinkage rebuilds the route nodes from its
        /// mapRegionRoutePathList.
        /// </summary>
        public SPRouteMapFacade.RoutePathMapRegionManageCMD _RoutePathRegionMamageCmd = new SPRouteMapFacade.RoutePathMapRegionManageCMD();

        public ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Editor created once in the constructor and reused. Every selection in either tree is
        /// forwarded to it through leftSelect, setRoutePathId, setPuInfo, SetDate and related
        /// calls.
        /// </summary>
        public FormRouteMapRegion _mapRegionCreateForm;

        /// <summary>
        /// Holds the result of BVSDKAdapter.DeepClone on the most recent route detail passed to
        /// OnGetRoutePathMapRegionInfo.
        /// </summary>
        public GARNEMEX_Route_Path LastSelectRoutePathInfo;

        /// <summary>
        /// Id of the route node last clicked, or last exported. It is forwarded to the editor
        /// through setRoutePathId.
        /// </summary>
        private string lastRoutePathId = "";
        public SelraRix.BVSDKAdapter.ERoutePlanType routePlanType
        {
            get;
            set;
        }

        public FormExportInfo formExportInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Options passed to AddPathPlanningPrelude. Each route-node click resets bRoutePathAdd to
        /// false, and menuItemAdd_Click sets type to PATH before using it.
        /// </summary>
        public FormRouteMapRegion.AddPathPlanningPreludeParma aParam;


        /// <summary>
        /// Totals shown by puQuantityShowManageLeft. FirstLoadPuList overwrites them from the whole
        /// session list, and LoadNewPuList adds each batch on top.
        /// </summary>
        private int m_iPuCount;
        private int m_iOnlinePuCount;

        /// <summary>
        /// NodeMouseClick is the route node under the last click; menuRightMapRegion_Opening reads
        /// it to decide which menu items to enable. MouseClickSelectNode is the node whose Tag gets
        /// replaced when route details arrive.
        /// </summary>
        private TreeNode NodeMouseClick;
        private TreeNode MouseClickSelectNode;
        /// <summary>
        /// 1 while the route tab or route tree is in use, 2 for the device tab or device tree. The
        /// value is passed to the editor's leftSelect.
        /// </summary>
        private int Leftselect;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public RoutePlanLeftSetting(ManagerGlobalParam globalParam)
        {
            // Runs first, so the designer-created controls below exist before they are configured.
            InitializeComponent();
            loadPuListControl.ImageBtnSort = SmartEyeManager.Properties.Resources.buttonTreeSort;
            loadPuListControl.ImageBtnSortHover = SmartEyeManager.Properties.Resources.buttonTreeSortHover;
            loadPuListControl.ImageBtnSortEnter = SmartEyeManager.Properties.Resources.buttonTreeSOrtEnter;

            // Binds the search box to the device tree.
            m_findTreeNode.SetTree(treeViewPuInfo, true);
            m_findTreeNode.SetGlobalParam(globalParam);
            m_findTreeNode.SetSearchServer(true);
            m_globalParam = globalParam;
            aParam = new FormRouteMapRegion.AddPathPlanningPreludeParma();
            aParam.bRoutePathAdd = false;
            _mapRegionCreateForm = new FormRouteMapRegion(globalParam);
            LastSelectRoutePathInfo = new GARNEMEX_Route_Path();
            // The route tree uses the shared icon list from CommResource; the device tree keeps
            // imageListPuDevice, set in InitializeComponent.
            trMapRegionList.ImageList = CommResource.Instance.ICOImgList;
        }

        #region//初始化
        public void Initialization()
        {
            // Clears the tree before the session checks, so a repeated call does not stack
            // duplicate roots. With no session, the tree stays empty and no route list is
            // requested.
            trMapRegionList.Nodes.Clear();
            _mapRegionCreateForm.ClearControlData();
            if (null == m_globalParam)
                return;

            CuSession cuSession = m_globalParam.garnemexSession;

            if (null == cuSession)
                return;
            
            if (null == cuSession.DefaultSession)
                return;

            // The key "session" is how the route tree's root is looked up later. A session named
            // ":0" is shown as "no connect".
            trMapRegionList.Nodes.Add("session", cuSession.DefaultSessionName == ":0" ? "no connect" : cuSession.DefaultSessionName);
            trMapRegionList.Nodes["session"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Session, cuSession.DefaultSessionName);
            trMapRegionList.Nodes["session"].ContextMenuStrip = menuRightMapRegion;
            // The root icon follows the session's status flag: server online or server offline.
            trMapRegionList.Nodes["session"].SelectedImageIndex = trMapRegionList.Nodes["session"].ImageIndex = cuSession.DefaultSession.status ? CommResource.ICOSelectIndex.PuServerOnLine : CommResource.ICOSelectIndex.PuServerOffline;
            System.Windows.Forms.TreeNodeCollection nodes = trMapRegionList.Nodes["session"].Nodes;

            string strStrName = MultiLanguage.ConvertString("PathManagerLeftSetting", "PathPlanning", "线路规划");
            // Every route node hangs under this "PathPlanning" group.
            // _TreeViewMapRegionListLinkage finds the group by this key.
            nodes.Add("PathPlanning", strStrName);
            nodes["PathPlanning"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.RegionType, SelraRix.BVMapRegionType.MapRegionType_RouteMap);
            nodes["PathPlanning"].ContextMenuStrip = menuRightMapRegion;
            nodes["PathPlanning"].SelectedImageIndex = nodes["PathPlanning"].ImageIndex = CommResource.ICOSelectIndex.pathPlanning;
          
            // Only sends the request. Route nodes are added later, when the list reaches
            // OnGetMapRegionRouteList.
            SPRouteMapFacade.MapRegionCmd.SendGetRouteList();
        }
        #endregion

        #region//处理线路控制函数
        /// <summary>
        /// Rebuilds the route nodes under "PathPlanning" from _RoutePathRegionMamageCmd, then
        /// attaches the context menu to every node.
        /// </summary>
        private void _TreeViewMapRegionListLinkage()
        {
            //获取虚拟根节点，若有错，则退出
            if (trMapRegionList.Nodes.Count == 0)
                return;
            // The guards stop the rebuild when Initialization returned early and no "session" root
            // or group exists.
            if (trMapRegionList.Nodes["session"] == null)
                return;
            //获取会话虚拟节点，若有错，则退出
            if (trMapRegionList.Nodes["session"].Nodes.Count == 0)
                return;
            //清空子节点
            trMapRegionList.Nodes["session"].Nodes["PathPlanning"].Nodes.Clear();
            System.Windows.Forms.TreeNodeCollection sessionNode = trMapRegionList.Nodes["session"].Nodes;
            System.Windows.Forms.TreeNodeCollection pathPlanningNode = sessionNode["PathPlanning"].Nodes;
            

            foreach (GARNEMEX_Route_Path mapRegionInfo in _RoutePathRegionMamageCmd.mapRegionRoutePathList)
            {
                // Only entries whose iRouteType equals the route-map type get nodes. Other entries
                // stay in the store but never appear in the tree.
                if ((int)BVMapRegionType.MapRegionType_RouteMap == mapRegionInfo.iRouteType)
                {
                    // Each route node is keyed by szID and labelled with szName. Its Tag carries
                    // the whole route, which the click and menu handlers read.
                    pathPlanningNode.Add(mapRegionInfo.szID, mapRegionInfo.szName);
                    pathPlanningNode[mapRegionInfo.szID].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, mapRegionInfo);
                    pathPlanningNode[mapRegionInfo.szID].SelectedImageIndex = pathPlanningNode[mapRegionInfo.szID].ImageIndex = CommResource.ICOSelectIndex.path;
                    System.Windows.Forms.TreeNodeCollection pathNode = pathPlanningNode[mapRegionInfo.szID].Nodes;

                }
            }
          
            ////右键菜单
            System.Collections.Generic.List<System.Windows.Forms.TreeNode> lstWindows = _GetTreeViewNodes(trMapRegionList.Nodes[0]);
            // Attaching menuRightMapRegion to the root and to every node from _GetTreeViewNodes
            // lets a right-click anywhere open it. menuRightMapRegion_Opening then enables items
            // per node type.
            trMapRegionList.Nodes[0].ContextMenuStrip = menuRightMapRegion;

            //设置右键
            for (int i = 0; i < lstWindows.Count; i++)
            {
                lstWindows[i].ContextMenuStrip = menuRightMapRegion;
            }
        }
        #endregion
        #region//处理线路
        /// <summary>
        /// Order matters here. The store and editor are cleared, refilled, handed to the device
        /// planner, and only then is the tree rebuilt from the store and expanded.
        /// </summary>
        public void OnGetMapRegionRouteList(System.Collections.Generic.List<GARNEMEX_Route_Path> routePathList)
        {
            _RoutePathRegionMamageCmd.Clear();
            _mapRegionCreateForm.ClearControlData();
            // A null list is handled like an empty one: the store ends up empty and the route
            // group is left with no children.
            if (null != routePathList)
            {
                foreach (GARNEMEX_Route_Path regionInfo in routePathList)
                {
                    _RoutePathRegionMamageCmd.Add(regionInfo);
                }
            }
            _mapRegionCreateForm.devicePlan.TransRegionManage(ref _RoutePathRegionMamageCmd);
            _TreeViewMapRegionListLinkage();
            trMapRegionList.ExpandAll();
        }
        #endregion
        #region//获取路线信息
        /// <summary>
        /// Receives the details of one route, normally after trMapRegionList_NodeMouseClick called
        /// SendCmdGetRoutePathInfo. It updates the store and the clicked node's Tag, then loads the
        /// route into the editor.
        /// </summary>
        public void OnGetRoutePathMapRegionInfo(GARNEMEX_Route_Path regionInfo)
        {
            LastSelectRoutePathInfo = BVSDKAdapter.DeepClone(regionInfo);

           _RoutePathRegionMamageCmd.Set(regionInfo);           
                       
            MapRegionTreeNodeTag nodeTag = null;
            // While the device tab is active, the remembered route node is dropped, so no route
            // node's Tag is overwritten. A standalone Region tag is built below instead.
            if (tabControlRoutePlan.SelectedTab == tabPageDevicePlan)
            {
                MouseClickSelectNode = null;
            }
            if (null != MouseClickSelectNode)
            {
                // Replaces the clicked node's Tag with the fresh details, so later clicks and menu
                // actions see the updated route.
                MouseClickSelectNode.Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, regionInfo);
                nodeTag = (MapRegionTreeNodeTag)MouseClickSelectNode.Tag;

                if (null == nodeTag)
                    return;
            }
            else
                nodeTag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, regionInfo);

            switch (nodeTag.NodeType)//按照节点类型 分类处理 
            {
                case MapRegionTreeNodeType.Region://地图节点
                    {
                        SPRouteMapFacade.MapRegionAPP mapRegion = new MapRegionAPP(regionInfo.szName, regionInfo.szID,
                            BVMapRegionType.MapRegionType_RouteMap, (int)mtMapFileType.mfRouteMap); 
                        _mapRegionCreateForm.routeManager.SetRouteManagerData(regionInfo);
                        // The tab index is converted to the Leftselect numbering: route tab 0
                        // gives 1, device tab 1 gives 2.
                        _mapRegionCreateForm.SetDate(regionInfo,tabControlRoutePlan.SelectedIndex+1);
                        
                        // When the store knows the route, it is marked as modified and made
                        // current in the editor. Otherwise the list is requested again.
                        if (_RoutePathRegionMamageCmd.Get(nodeTag.RoutePathBaseRegion, out mapRegion))
                        {
                            mapRegion.IsModify = true;
                            _mapRegionCreateForm.SetCurrentMapRegion(mapRegion);
                        }
                        else
                            SPRouteMapFacade.MapRegionCmd.SendCmdGetList();
                        break;
                    }
                default:break;
            }
        }

        /// <summary>
        /// 获取树状图的子节点列表
        /// </summary>
        /// <param name="rootNode"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<System.Windows.Forms.TreeNode> _GetTreeViewNodes(System.Windows.Forms.TreeNode rootNode)
        {
            // Collects descendants depth-first in pre-order, leaving out rootNode itself. For
            // root→A(A1),B the result is [A, A1, B].
            System.Collections.Generic.List<System.Windows.Forms.TreeNode> lstTemp = new System.Collections.Generic.List<System.Windows.Forms.TreeNode>();
            foreach (System.Windows.Forms.TreeNode node in rootNode.Nodes)
            {
                lstTemp.Add(node);
                lstTemp.AddRange(_GetTreeViewNodes(node));
            }
            return lstTemp;
        }

        #endregion
        #region//加载路线
        private void trMapRegionList_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // A click on the route tree switches the editor to route mode and cancels any pending
            // add before the node is inspected.
            Leftselect = 1;
            _mapRegionCreateForm.leftSelect(Leftselect);
            aParam.bRoutePathAdd = false;
            // Every node in this tree is built with a MapRegionTreeNodeTag, so this cast holds for
            // nodes created above.
            MapRegionTreeNodeTag nodeTag = (MapRegionTreeNodeTag)e.Node.Tag;

            
            GARNEMEX_Route_Path regionInfo = nodeTag.RoutePathBaseRegion;
            // A node whose route id is empty stops here, before lastRoutePathId, NodeMouseClick or
            // MouseClickSelectNode change.
            if (regionInfo.szID == "")
                return;
            lastRoutePathId = nodeTag.RoutePathBaseRegion.szID;
            _mapRegionCreateForm.setRoutePathId(lastRoutePathId);
            NodeMouseClick = e.Node;
            TreeNode tn_Level1 = e.Node;
            MapRegionTreeNodeTag tag = null;
            if (null == tn_Level1)
                return;
            tag = (MapRegionTreeNodeTag)tn_Level1.Tag;
            if (null == tag)
                return;
            MouseClickSelectNode = tn_Level1;
            switch (tag.NodeType)
            {
                case MapRegionTreeNodeType.Session:
                    {
                        break;
                    }
                case MapRegionTreeNodeType.RegionType:
                    {
                        break;
                    }
                case MapRegionTreeNodeType.Region:
                    {
                        // Only Region nodes request details. The reply is handled by
                        // OnGetRoutePathMapRegionInfo, which uses the MouseClickSelectNode set
                        // just above.
                        SPRouteMapFacade.MapRegionCmd.SendCmdGetRoutePathInfo(tag.RoutePathBaseRegion);
                        break;
                    }
                case MapRegionTreeNodeType.Path:
                    {
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Resets both trees and the editor. MouseClickSelectNode is cleared so a later detail
        /// reply does not touch a removed node.
        /// </summary>
        internal void ClearAllNode()
        {
            _mapRegionCreateForm.Clear();
            trMapRegionList.Nodes.Clear();
            treeViewPuInfo.Nodes.Clear();
            MouseClickSelectNode = null;
        }
        private void trMapRegionList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point ClickPoint = new System.Drawing.Point(e.X, e.Y);//获取点击的位置信息
            // MouseDown is raised before NodeMouseClick and before the context menu opens. A
            // right-click therefore selects the node and sets NodeMouseClick, which the Opening
            // handler and the Delete and Export items rely on.
            TreeNode MouseClickNode = trMapRegionList.GetNodeAt(ClickPoint);//根据鼠标点击的位置获取被点击的哪个节点
            if (null != MouseClickNode)
            {
                trMapRegionList.SelectedNode = NodeMouseClick = MouseClickSelectNode = MouseClickNode;//选中鼠标点击的哪个节点
            }
        }
        #endregion

        private void tabControlRoutePlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 is route management and tab 1 is device planning. The editor is switched to
            // the matching view and Leftselect follows.
            if (tabControlRoutePlan.SelectedIndex == 1)
            {
                _mapRegionCreateForm.showDevicePlan();
                Leftselect = 2;
            }
            if (tabControlRoutePlan.SelectedIndex == 0)
            {
                Leftselect = 1;
                _mapRegionCreateForm.showRouteManager();
            }
        }

        #region//添加载入设备
        /// <summary>
        /// Results are applied only when they come from the current default session, compared with
        /// !=. The first batch loads the session's full list; later batches add only the new PUs.
        /// </summary>
        public void CreateSearchPuList(CuSession.Session session, ArrayList newPuList, bool bFirstResult)
        {
            CuSession.Session curSession = m_globalParam.garnemexSession.DefaultSession;
            if (null == curSession || curSession != session)
            {
                return;
            }

            // PU搜索结果显示
            if (bFirstResult == true)
            {
                // BeginUpdate and EndUpdate suspend repainting while many nodes are added.
                treeViewPuInfo.BeginUpdate();
                FirstLoadPuList(session);
                treeViewPuInfo.EndUpdate();

            }
            else
            {
                
                treeViewPuInfo.BeginUpdate();
                LoadNewPuList(newPuList);
                treeViewPuInfo.EndUpdate();
            }
        }

        //首次加载PU列表
        public void FirstLoadPuList(CuSession.Session session)
        {
            // Creates the root when it is missing but does not remove existing PU nodes. AddPuNode
            // skips ids that are already present, so reloading the same list adds nothing twice.
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                createSessionNode();
            }

            // The count covers the session's whole list, including offline PUs that AddPuNode
            // hides and ids it skips as already added.
            m_iPuCount = session.puList.Count;
            int iOnlinePuCount = 0;
            for (int i = 0; i < session.puList.Count; ++i)
            {
                CuSession.Pu pu = (CuSession.Pu)session.puList[i];
                if (pu.onlineStatus)
                {
                    ++iOnlinePuCount;
                }

                AddPuNode(pu);
            }
            SessionRoot.Expand();

            m_iOnlinePuCount = iOnlinePuCount;
            puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
        }

        //加载新增PU列表
        public void LoadNewPuList(ArrayList newPuList)
        {
            // A null or empty batch leaves the totals and tree unchanged. Otherwise both totals
            // grow by the batch's counts.
            if (null == newPuList || newPuList.Count <= 0)
            {
                return;
            }
            m_iPuCount += newPuList.Count;
            int iOnlinePuCount = 0;
            for (int i = 0; i < newPuList.Count; ++i)
            {
                CuSession.Pu pu = (CuSession.Pu)newPuList[i];
                if (pu.onlineStatus)
                {
                    ++iOnlinePuCount;
                }
                AddPuNode(pu);
            }

            m_iOnlinePuCount += iOnlinePuCount;
            puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
        }

        //会话节点
        private TreeNode SessionRoot
        {
            get
            {
                // Creates the root on first use. It returns null when createSessionNode could not
                // build one because no default session exists.
                if (treeViewPuInfo.Nodes.Count == 0)
                {
                    createSessionNode();
                    if (treeViewPuInfo.Nodes.Count == 0)
                    {
                        return null;
                    }
                }
                return treeViewPuInfo.Nodes[0];
            }
        }

        //屏蔽离线PU
        public void isNoDisplayOfflinePU()
        {
            // Handler for loadPuListControl's DisplayPUListEvent. It empties the root and reloads
            // the session list so the offline filter in AddPuNode takes effect.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            treeViewPuInfo.BeginUpdate();

            SessionRoot.Nodes.Clear();
            FirstLoadPuList(m_globalParam.garnemexSession.DefaultSession);

            treeViewPuInfo.EndUpdate();
        }

        public void createSessionNode()
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // Initializes loadPuListControl and subscribes isNoDisplayOfflinePU to its
            // DisplayPUListEvent.
            loadPuListControl.Initalize(m_globalParam);
            loadPuListControl.DisplayPUListEvent +=
                new LoadPuList.DelDisplayPUList(isNoDisplayOfflinePU);

            // A new root is made only when none exists or the root's text no longer matches the
            // session alias. Replacing it clears all PU nodes.
            if (treeViewPuInfo.Nodes.Count == 0 || treeViewPuInfo.Nodes[0].Text != m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                TreeNode tnSession = new TreeNode();
                tnSession.Text = m_globalParam.garnemexSession.DefaultSession.Alias;
                tnSession.Tag = TREE_NODE_TYPE.SESSION;
                treeViewPuInfo.Nodes.Clear();
                treeViewPuInfo.Nodes.Add(tnSession);
                tnSession.SelectedImageIndex = tnSession.ImageIndex = IMAGE_IDX_SESSION_DEVICE_ONLINE;
            }
        }

        //在群组中查找PU节点
        private TreeNode findPuTreeNodeInGroupNode(TreeNode groupNode, CuSession.Pu pu)
        {
            for (int i = 0; i < groupNode.Nodes.Count; i++)
            {
                TreeNode node = groupNode.Nodes[i];
                if (((TREE_NODE_TYPE)node.Tag) == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    TreeNode resultNode = findPuTreeNodeInGroupNode(node, pu);
                    if (resultNode != null)
                    {
                        return resultNode;
                    }
                }
                else
                {
                    if (pu.id.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        //在树状结构中查找匹配的PU节点
        private TreeNode findPuTreeNode(CuSession.Pu puInfo)
        {
            if (null == puInfo)
            {
                return null;
            }

            // Looks only at the root's direct children and matches the PU id against node Name,
            // ignoring case. Name is set to the id when nodes are created.
            for (int i = 0; i < SessionRoot.Nodes.Count; i++)
            {
                TreeNode node = SessionRoot.Nodes[i];
                if (node.Name == "PU_2F3804A2")
                {
                    Console.WriteLine("");
                }
                if (puInfo.id.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            Console.WriteLine("");
            return null;
        }


        //添加PU节点
        private void addPuNode(CuSession.Pu puInfo)
        {
            // Used by onNotifyPuChannel for PUs not yet in the tree. Unlike AddPuNode, it does not
            // check for an existing id and does not apply the offline filter.
            TreeNode tnPuNode = new TreeNode();
            if (null == tnPuNode)
            {
                return;
            }

            tnPuNode.Name = puInfo.id;
            // The label's number is the part after the first '_'. For example, "AB_123" gives
            // "123" and "AB_1_2" gives "1"; an id without '_' is used whole. The text becomes
            // "Name[|](123)", which treeViewPuInfo_DrawNode splits to draw the two parts in
            // different colours.
            string[] sPuNumId = puInfo.id.Split('_');
            string strPuNumId = string.Empty;
            if (sPuNumId.Length < 2)
            {
                strPuNumId = puInfo.id;
            }
            else
            {
                strPuNumId = sPuNumId[1];
            }
            tnPuNode.Text = string.Format("{0}[|]({1})", puInfo.Name, strPuNumId);

            tnPuNode.Tag = puInfo;
            // Online PUs get black text and icon 12; offline PUs get gray text and icon 13.
            if (puInfo.onlineStatus)
            {
                tnPuNode.ForeColor = System.Drawing.Color.Black;
                tnPuNode.ImageIndex = tnPuNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
            }
            else
            {
                tnPuNode.ForeColor = Color.Gray;
                tnPuNode.ImageIndex = tnPuNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
            }

            // Offline nodes are appended and online nodes are inserted at index 0. This keeps
            // every online node above every offline one.
            if (!puInfo.onlineStatus)
            {
                tnPuNode.Tag = puInfo;
                SessionRoot.Nodes.Add(tnPuNode);
                return;
            }

            tnPuNode.Tag = puInfo;
            SessionRoot.Nodes.Insert(0, tnPuNode);
        }

       

        //寻找到最后面的在线节点的位置
        private int FindPosAfterLastOnlinePu(TreeNode tnRoot)
        {
            // Counts the children from the first one until it meets a node with the offline icon.
            // That count is the index just after the online block. For [on, on, off, on] it
            // returns 2; a null or childless root gives 0.
            if (null == tnRoot)
            {
                return 0;
            }

            int iRetPos = 0;
            if (tnRoot.Nodes.Count == 0)
            {
                return 0;
            }
            TreeNode tmpNode = tnRoot.Nodes[0];

            for (TreeNode tn = tmpNode; tn != null; tn = tn.NextNode)
            {
                if (IMAGE_IDX_PU_DEVICE_OFFLINE == tn.ImageIndex)
                {
                    break;
                }
                ++iRetPos;
            }
            System.Threading.Thread.Sleep(1);
            return iRetPos;
        }

        /// <summary>
        /// Applies a batch of PU updates. Unknown PUs are added; known ones get their label, icon,
        /// position and colour brought in line with the update.
        /// </summary>
        internal void onNotifyPuChannel(System.Collections.ArrayList puList)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            foreach (CuSession.Pu puInfo in puList)
            {
                TreeNode node = findPuTreeNode(puInfo);
                if (null == node)
                {
                    addPuNode(puInfo);
                }
                else
                {
                    // The name-only text set here is replaced below by the formatted
                    // "Name[|](number)" text whenever they differ, so the node ends up with the
                    // formatted label.
                    if (node.Text != puInfo.Name)
                    {
                        node.Text = puInfo.Name;
                    }

                    string[] sPuNumId = puInfo.id.Split('_');
                    string strPuNumId = string.Empty;
                    if (sPuNumId.Length < 2)
                    {
                        strPuNumId = puInfo.id;
                    }
                    else
                    {
                        strPuNumId = sPuNumId[1];
                    }
                    var text = string.Format("{0}[|]({1})", puInfo.Name, strPuNumId);
                    if (node.Text != text)
                    {
                        node.Text = text;
                    }

                    //设备上线状态变化
                    bool bOnlineStaChange = false;
                    // The expected icon is 12 + 0 = 12 when online and 12 + 1 = 13 when offline. A
                    // mismatch means the status changed, so the node is taken out to be reinserted
                    // in the right group.
                    if (node.ImageIndex != IMAGE_IDX_PU_DEVICE_ONLINE + (puInfo.onlineStatus ? 0 : 1))
                    {
                        node.SelectedImageIndex = node.ImageIndex =
                            IMAGE_IDX_PU_DEVICE_ONLINE + (puInfo.onlineStatus ? 0 : 1);//show online or offline
                        SessionRoot.Nodes.Remove(node);
                        bOnlineStaChange = true;
                    }

                    if (bOnlineStaChange)
                    {
                        if (!puInfo.onlineStatus)
                        {
                            // Sorted is turned off so the tree keeps the chosen Insert position. A
                            // PU going offline is placed right after the last online node.
                            treeViewPuInfo.Sorted = false;
                            //放在最后一个在线值的节点后
                            int iRetPos = FindPosAfterLastOnlinePu(SessionRoot);
                            //添加节点
                            SessionRoot.Nodes.Insert(iRetPos, node);
                        }
                        else
                        {
                            //放在session 后的第一个节点
                            int iPos = 0;

                            // A PU coming online goes at the first index whose node does not show
                            // the online icon. For [on, on, off] that is 2; when every node is
                            // online the loop stops at Count, so the node is appended.
                            if (SessionRoot.Nodes.Count > 0)
                            {
                                while (SessionRoot.Nodes[iPos] != null)
                                {
                                    if (SessionRoot.Nodes[iPos].ImageIndex != IMAGE_IDX_PU_DEVICE_ONLINE)
                                    {
                                        break;
                                    }
                                    ++iPos;
                                    if (iPos >= SessionRoot.Nodes.Count)
                                        break;
                                }
                            }

                            treeViewPuInfo.Sorted = false;
                            SessionRoot.Nodes.Insert(iPos, node);
                        }
                    }

                    // The text colour follows the new status: black when online, gray when
                    // offline.
                    if (puInfo.onlineStatus && node.ForeColor != System.Drawing.Color.Black)
                    {
                        node.ForeColor = System.Drawing.Color.Black;
                    }

                    if (!puInfo.onlineStatus && node.ForeColor != System.Drawing.Color.Gray)
                    {
                        node.ForeColor = System.Drawing.Color.Gray;
                    }
                }

            }


        }
       /// <summary>
       /// Counts only the PUs that AddPuNode skipped as already present; the count is used only in
       /// the console message.
       /// </summary>
       int added = 0;
        private void AddPuNode(CuSession.Pu puInfo)
        {
            // While loadPuListControl is set to hide offline PUs, they get no node at all.
            // isNoDisplayOfflinePU reloads the tree when that setting changes.
            if (loadPuListControl.IsNoDisplayOfflinePU && !puInfo.onlineStatus)
            {
                return;
            }

            // Looks for an existing node keyed by the PU id among the root's direct children,
            // which requires the root to exist. FirstLoadPuList creates it before adding.
            TreeNode[] nodes = treeViewPuInfo.Nodes[0].Nodes.Find(puInfo.id, false);
            if (nodes != null && nodes.Length > 0)
            {
                ++added;
                Console.WriteLine("第 {0} 个节点已添加，设备[{1}]", added.ToString(), puInfo.Name);

                return;
            }
           
            TreeNode tnPuNode = new TreeNode();
            if (null == tnPuNode)
            {
                return;
            }

            tnPuNode.Name = puInfo.id;
            string[] sPuNumId = puInfo.id.Split('_');
            string strPuNumId = string.Empty;
            if (sPuNumId.Length < 2)
            {
                strPuNumId = puInfo.id;
            }
            else
            {
                strPuNumId = sPuNumId[1];
            }
            tnPuNode.Text = string.Format("{0}[|]({1})", puInfo.Name, strPuNumId);

            tnPuNode.Tag = puInfo;
            if (puInfo.onlineStatus)
            {
                tnPuNode.ForeColor = System.Drawing.Color.Black;
                tnPuNode.ImageIndex = tnPuNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
            }
            else
            {
                tnPuNode.ForeColor = Color.Gray;
                tnPuNode.ImageIndex = tnPuNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
            }

            // Offline PUs are appended and online PUs are inserted at index 0, giving the same
            // ordering as addPuNode.
            if (!puInfo.onlineStatus)
            {
                //添加节点
                SessionRoot.Nodes.Add(tnPuNode);
            }
            else
            {
                //添加节点
                SessionRoot.Nodes.Insert(0, tnPuNode);
            }

            if (tnPuNode.Nodes.Count > 0)
            {
                tnPuNode.Nodes.Clear();
            }

        }
        #endregion
        #region//更新设备
        /// <summary>
        /// 获取所有已搜索到的设备数
        /// </summary>
        /// <param name="iLoadedCount"></param>
        public void SetDeviceCountLoaded(int iLoadedCount)
        {
            // Forwards the number of devices loaded so far to loadPuListControl.
            loadPuListControl.SetLoadedDeviceCount(iLoadedCount);
        }

        /// <summary>
        /// 获取搜索到的设备总数
        /// </summary>
        /// <param name="iAllCount"></param>
        public void SetDeviceCountAll(int iAllCount)
        {
            loadPuListControl.SetAllDeviceCount(iAllCount);
        }

        /// <summary>
        /// 手动搜索开始
        /// </summary>
        public void OnBeginOneSearchManual()
        {
            // The refresh item stays disabled while a manual search runs. OnFinshOneSearchManual
            // enables it again and shows the final counts from m_SearchPuListManual.
            loadPuListControl.BegeinOneSearch();
            m_findTreeNode.OnBeginOneSearcuPuList();
            if (toolStripMenuItemRefreshPuList.Enabled)
            {
                toolStripMenuItemRefreshPuList.Enabled = false;
            }
        }

        /// <summary>
        /// 手动搜索一次结束
        /// </summary>
        public void OnFinshOneSearchManual()
        {
            loadPuListControl.FinishOneSearch();
            SetDeviceCountLoaded(m_globalParam.m_SearchPuListManual.LoadedDeviceCount);
            SetDeviceCountAll(m_globalParam.m_SearchPuListManual.AllDeviceCount);

            m_findTreeNode.OnFinishOneSearchPuList();

            if (!toolStripMenuItemRefreshPuList.Enabled)
            {
                toolStripMenuItemRefreshPuList.Enabled = true;
            }
        }
        #endregion
        #region//选中设备
        private void treeViewPuInfo_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeViewPuInfo.SelectedNode != null)
            {
                // Undoes the gray-on-white look that treeViewPuInfo_Leave gives the selected node,
                // before the selection moves.
                treeViewPuInfo.SelectedNode.BackColor = Color.Empty;
                treeViewPuInfo.SelectedNode.ForeColor = Color.Black;
            }
        }

        private void treeViewPuInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
            // The editor's device data is cleared before the root check, so clicking the root
            // still empties the device plan.
            _mapRegionCreateForm.devicePlan.clearConctrolData();
            _mapRegionCreateForm.devicePlan.iOld = -1;
            if (e.Node.Parent == null)
            {
                return;
            }
            // Only non-root nodes reach this cast. Their Tag holds the CuSession.Pu set by
            // AddPuNode or addPuNode.
            CuSession.Pu pu = (CuSession.Pu)e.Node.Tag;
            _mapRegionCreateForm.setPuInfo(pu);

            Leftselect = 2;
            _mapRegionCreateForm.leftSelect(Leftselect);
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                // Asks for the selected PU's route plan only while a default session exists.
                _mapRegionCreateForm.devicePlan.GetRoutePlanInfo();
            }
        }

        private GARNEMEX_WallTime convertWallTime(DateTime time)
        {
            GARNEMEX_WallTime wtTime = new GARNEMEX_WallTime();
            wtTime.iYear = (short)(time.Year);
            wtTime.iMonth = (byte)(time.Month);
            wtTime.iDay = (byte)(time.Day);
            wtTime.iHour = (byte)(time.Hour);
            wtTime.iMinute = (byte)(time.Minute);
            wtTime.iSecond = (byte)(time.Second);
            return wtTime;
        }
        #endregion
        #region//通用变换语言 ChangeLanguage
        private void RoutePlanLeftSetting_Load(object sender, EventArgs e)
        {
            // Applies translated strings and the font once the control is loaded.
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
        #endregion
        #region//删除、编辑
        /// <summary>
        /// 删除地图区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemDel_Click(object sender, EventArgs e)
        {
            // Uses SelectedNode, which trMapRegionList_MouseDown set to the right-clicked node.
            // The name shown in the prompt comes from the node's route.
            MapRegionTreeNodeTag tag = (MapRegionTreeNodeTag)trMapRegionList.SelectedNode.Tag;
            string strQuestion = SelraRix.MultiLanguage.ConvertString("PathManagerLeftSetting", "strYouWillDelete", "你即将删除");
            DialogResult dlg = SelraRix.CuToInterface.showWinMsgBox(string.Format("{0} CMS:[ {1} ] ？",
                strQuestion, tag.RoutePathBaseRegion.szName), MessageBoxIcon.Question, MessageBoxButtons.OKCancel);
            if (dlg == DialogResult.OK)
            {
                // On a successful delete the editor's route data is cleared and the list is
                // requested again. The node disappears when the new list rebuilds the tree.
                if (BVSDKAdapter.SUCCEEDED(SPRouteMapFacade.MapRegionCmd.SendCmdDel(tag.RoutePathBaseRegion)))
                {
                    _mapRegionCreateForm.routeManager.ClearData();
                    SPRouteMapFacade.MapRegionCmd.SendGetRouteList();
                }
            }
        }

        private void menuItemAdd_Click(object sender, EventArgs e)//增加地图区
        {
            Leftselect = 1;
            _mapRegionCreateForm.leftSelect(Leftselect);

            // Switches the editor to route mode and starts adding a new path with aParam set to
            // PATH.
            aParam.type = FormRouteMapRegion.AddPathPlanningType.PATH;
            _mapRegionCreateForm.AddPathPlanningPrelude(aParam);
        }

        /// <summary>
        /// 编辑地图区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemSet_Click(object sender, EventArgs e)
        {
            Leftselect = 1;
            // Puts the editor in route mode and starts line editing of the route already loaded
            // into routeManager.
            _mapRegionCreateForm.judgetMarkSetData(false,true,false);
            _mapRegionCreateForm.leftSelect(Leftselect);
            _mapRegionCreateForm.routeManager.MapLineEdit();
        }


        private void menuRightMapRegion_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each pass disables one item and then re-enables the items the clicked node's type
            // allows. After the last pass, only those stay enabled: Add and Export on the
            // "PathPlanning" group; Modify, Delete and Export on a route; nothing on the session
            // root.
            for (int i = 0; i < menuRightMapRegion.Items.Count; ++i)
            {
                menuRightMapRegion.Items[i].Enabled = false;
                TreeNode nodeMouseClick = this.NodeMouseClick;
                MapRegionTreeNodeTag tag = null;
                if (null == nodeMouseClick)
                    return;
                tag = (MapRegionTreeNodeTag)nodeMouseClick.Tag;
                if (null == tag)
                    return;
                switch (tag.NodeType)
                {
                    case MapRegionTreeNodeType.Session:
                        {
                            break;
                        }
                    case MapRegionTreeNodeType.RegionType:
                        {
                            menuItemAdd.Enabled = true;
                            menuItemExport.Enabled = true;
                            break;
                        }
                    case MapRegionTreeNodeType.Region:
                        {
                            menuItemSet.Enabled = true;
                            menuItemDel.Enabled = true;
                            menuItemExport.Enabled = true;
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        #endregion
        #region//失去焦点
        private void treeViewPuInfo_Leave(object sender, EventArgs e)
        {
            if (treeViewPuInfo.SelectedNode != null)
            {
                // Keeps the selected device visible after focus leaves by painting it gray with
                // white text. treeViewPuInfo_BeforeSelect restores normal colours.
                treeViewPuInfo.SelectedNode.BackColor = Color.Gray;
                treeViewPuInfo.SelectedNode.ForeColor = Color.White;
            }
        }
        #endregion
        #region//绘制UA
        private string UADeviceName(string id,string name)
        {
            if (id.Length < 4) 
                return "";
            string pid = id.Substring(3, id.Length - 3);
            for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
            {
                GARNEMEX_Search_UAInfo uainfo = (GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i];
                if (uainfo.szDevName == "")
                {
                    if (name.Contains("("))
                        uainfo.szDevName = name.Substring(0, name.LastIndexOf("("));
                    else
                        uainfo.szDevName = name;
                }
                if (uainfo.szDevID.Length < 4)
                    continue;
                string uid = uainfo.szDevID.Substring(3, uainfo.szDevID.Length - 3);
                if (string.Equals(pid, uid,StringComparison.CurrentCulture) && uainfo.szDevName==name)
                {
                    return "(" + uainfo.szUserName + ")";
                }
            }
            return "";
        }

        /// <summary>
        /// The tree uses OwnerDrawText, so this handler draws every node's text. Split treats '[',
        /// '|' and ']' as separate separators and drops empty pieces. For example, "Cam[|](123)"
        /// becomes ["Cam", "(123)"].
        /// </summary>
        private void treeViewPuInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            string mChar = "[|]";
            char[] firstChar = mChar.ToCharArray();
            var res = e.Node.Text.Split(firstChar, StringSplitOptions.RemoveEmptyEntries);

            Font font = this.treeViewPuInfo.Font;
            var textSize = e.Graphics.MeasureString(res[0], font);

            PointF startPoint = new PointF(e.Node.Bounds.Location.X,
                                                       e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - textSize.Height) / 2);

            if (res.Length > 1)
            {
                // A two-part label is drawn only when the node sits to the right of its parent.
                // The name is drawn in black and the number in gray, starting 5 pixels before the
                // end of the measured name.
                if (e.Node.Parent != null && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(res[0], font, Brushes.Black, startPoint);
                    e.Graphics.DrawString(res[1], font, Brushes.Gray,
                                                        new PointF(e.Node.Bounds.Left + textSize.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - textSize.Height) / 2));
                }
            }
            else
            {
                // A single-part label is drawn in black for the root when its X is above 0, and in
                // gray for a child positioned right of its parent.
                if (e.Node.Parent == null && e.Node.Bounds.X > 0)
                {
                    e.Graphics.DrawString(res[0], font, Brushes.Black, startPoint);
                }
                if (e.Node.Parent != null && e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                {
                    e.Graphics.DrawString(res[0], font, Brushes.Gray, startPoint);
                }
            }
        }
        #endregion
        #region//导出
        private void menuItemExport_Click(object sender, EventArgs e)
        {
            // Uses the node selected by the last right-click. The dialog is modal, and
            // formExportInfo is reset to null once it closes.
            MapRegionTreeNodeTag tag = (MapRegionTreeNodeTag)trMapRegionList.SelectedNode.Tag;
            lastRoutePathId = tag.RoutePathBaseRegion.szID;
            formExportInfo = new FormExportInfo(m_globalParam, tag.RoutePathBaseRegion);
            formExportInfo.ShowDialog();
            formExportInfo = null;
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer-managed fields. Controls here are created and laid out by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControlRoutePlan;
        private System.Windows.Forms.TabPage tabPageRouteManager;
        private System.Windows.Forms.TabPage tabPageDevicePlan;
        private System.Windows.Forms.TreeView trMapRegionList;
        private System.Windows.Forms.ContextMenuStrip menuRightMapRegion;
        private System.Windows.Forms.ToolStripMenuItem menuItemRefer;
        private System.Windows.Forms.ToolStripMenuItem menuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem menuItemSet;
        private System.Windows.Forms.ToolStripMenuItem menuItemDel;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem menuItemPast;
        private System.Windows.Forms.TreeView treeViewPuInfo;
        public System.Windows.Forms.ImageList imageListPuDevice;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSessionNode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefreshPuList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateRemotePuGroup;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteBatchPu;
        public SelraRix.SearchTree m_findTreeNode;
        private SelraRix.LoadPuList loadPuListControl;
        private SelraRix.PuQuantityShow puQuantityShowManageLeft;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem menuItemExport;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns the image list and both context menus.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. imageListPuDevice must keep DeviceOnline, DeviceOffline, ServerOnLine
        /// and ServerOffLine at indices 12 to 15, because the IMAGE_IDX constants point there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoutePlanLeftSetting));
            this.tabControlRoutePlan = new System.Windows.Forms.TabControl();
            this.tabPageRouteManager = new System.Windows.Forms.TabPage();
            this.trMapRegionList = new System.Windows.Forms.TreeView();
            this.tabPageDevicePlan = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeViewPuInfo = new System.Windows.Forms.TreeView();
            this.imageListPuDevice = new System.Windows.Forms.ImageList(this.components);
            this.m_findTreeNode = new SelraRix.SearchTree();
            this.loadPuListControl = new SelraRix.LoadPuList();
            this.puQuantityShowManageLeft = new SelraRix.PuQuantityShow();
            this.menuRightMapRegion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPast = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSessionNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRefreshPuList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateRemotePuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteBatchPu = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlRoutePlan.SuspendLayout();
            this.tabPageRouteManager.SuspendLayout();
            this.tabPageDevicePlan.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuRightMapRegion.SuspendLayout();
            this.contextMenuStripSessionNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlRoutePlan
            // 
            this.tabControlRoutePlan.Controls.Add(this.tabPageRouteManager);
            this.tabControlRoutePlan.Controls.Add(this.tabPageDevicePlan);
            this.tabControlRoutePlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlRoutePlan.Location = new System.Drawing.Point(0, 0);
            this.tabControlRoutePlan.Name = "tabControlRoutePlan";
            this.tabControlRoutePlan.SelectedIndex = 0;
            this.tabControlRoutePlan.Size = new System.Drawing.Size(266, 471);
            this.tabControlRoutePlan.TabIndex = 0;
            this.tabControlRoutePlan.SelectedIndexChanged += new System.EventHandler(this.tabControlRoutePlan_SelectedIndexChanged);
            // 
            // tabPageRouteManager
            // 
            this.tabPageRouteManager.Controls.Add(this.trMapRegionList);
            this.tabPageRouteManager.Location = new System.Drawing.Point(4, 22);
            this.tabPageRouteManager.Name = "tabPageRouteManager";
            this.tabPageRouteManager.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRouteManager.Size = new System.Drawing.Size(258, 445);
            this.tabPageRouteManager.TabIndex = 0;
            this.tabPageRouteManager.Text = "线路管理";
            this.tabPageRouteManager.UseVisualStyleBackColor = true;
            // 
            // trMapRegionList
            // 
            this.trMapRegionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trMapRegionList.Location = new System.Drawing.Point(3, 3);
            this.trMapRegionList.Name = "trMapRegionList";
            this.trMapRegionList.ShowLines = false;
            this.trMapRegionList.Size = new System.Drawing.Size(252, 439);
            this.trMapRegionList.TabIndex = 2;
            this.trMapRegionList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trMapRegionList_NodeMouseClick);
            this.trMapRegionList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trMapRegionList_MouseDown);
            // 
            // tabPageDevicePlan
            // 
            this.tabPageDevicePlan.Controls.Add(this.panel1);
            this.tabPageDevicePlan.Controls.Add(this.m_findTreeNode);
            this.tabPageDevicePlan.Controls.Add(this.loadPuListControl);
            this.tabPageDevicePlan.Controls.Add(this.puQuantityShowManageLeft);
            this.tabPageDevicePlan.Location = new System.Drawing.Point(4, 22);
            this.tabPageDevicePlan.Name = "tabPageDevicePlan";
            this.tabPageDevicePlan.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDevicePlan.Size = new System.Drawing.Size(258, 445);
            this.tabPageDevicePlan.TabIndex = 1;
            this.tabPageDevicePlan.Text = "设备规划";
            this.tabPageDevicePlan.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeViewPuInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 107);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(252, 335);
            this.panel1.TabIndex = 10;
            // 
            // treeViewPuInfo
            // 
            this.treeViewPuInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPuInfo.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuInfo.ImageIndex = 0;
            this.treeViewPuInfo.ImageList = this.imageListPuDevice;
            this.treeViewPuInfo.Location = new System.Drawing.Point(0, 0);
            this.treeViewPuInfo.Name = "treeViewPuInfo";
            this.treeViewPuInfo.SelectedImageIndex = 0;
            this.treeViewPuInfo.Size = new System.Drawing.Size(252, 335);
            this.treeViewPuInfo.TabIndex = 0;
            this.treeViewPuInfo.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuInfo_DrawNode);
            this.treeViewPuInfo.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewPuInfo_BeforeSelect);
            this.treeViewPuInfo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPuInfo_NodeMouseClick);
            this.treeViewPuInfo.Leave += new System.EventHandler(this.treeViewPuInfo_Leave);
            // 
            // imageListPuDevice
            // 
            this.imageListPuDevice.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPuDevice.ImageStream")));
            this.imageListPuDevice.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPuDevice.Images.SetKeyName(0, "ChannelOnline.png");
            this.imageListPuDevice.Images.SetKeyName(1, "ChannelOffline.png");
            this.imageListPuDevice.Images.SetKeyName(2, "VideoInOnline.png");
            this.imageListPuDevice.Images.SetKeyName(3, "VideoInOffline.png");
            this.imageListPuDevice.Images.SetKeyName(4, "AudioInOnline.png");
            this.imageListPuDevice.Images.SetKeyName(5, "AudioInOffline.png");
            this.imageListPuDevice.Images.SetKeyName(6, "AudioOutOnline.png");
            this.imageListPuDevice.Images.SetKeyName(7, "AudioOutOffline.png");
            this.imageListPuDevice.Images.SetKeyName(8, "GpsOnline.png");
            this.imageListPuDevice.Images.SetKeyName(9, "GpsOffline.png");
            this.imageListPuDevice.Images.SetKeyName(10, "PtzOnline.png");
            this.imageListPuDevice.Images.SetKeyName(11, "PtzOffLine.png");
            this.imageListPuDevice.Images.SetKeyName(12, "DeviceOnline.png");
            this.imageListPuDevice.Images.SetKeyName(13, "DeviceOffline.png");
            this.imageListPuDevice.Images.SetKeyName(14, "ServerOnLine.png");
            this.imageListPuDevice.Images.SetKeyName(15, "ServerOffLine.png");
            this.imageListPuDevice.Images.SetKeyName(16, "SerialOnline.png");
            this.imageListPuDevice.Images.SetKeyName(17, "SerialOffline.png");
            this.imageListPuDevice.Images.SetKeyName(18, "StoreOnline.png");
            this.imageListPuDevice.Images.SetKeyName(19, "StoreOffline.png");
            this.imageListPuDevice.Images.SetKeyName(20, "Ethernet.png");
            this.imageListPuDevice.Images.SetKeyName(21, "EthernetOffline.png");
            this.imageListPuDevice.Images.SetKeyName(22, "PuServer.png");
            this.imageListPuDevice.Images.SetKeyName(23, "PuServerOffline.png");
            this.imageListPuDevice.Images.SetKeyName(24, "Radio.png");
            this.imageListPuDevice.Images.SetKeyName(25, "RadioOffLine.png");
            this.imageListPuDevice.Images.SetKeyName(26, "Wifi.png");
            this.imageListPuDevice.Images.SetKeyName(27, "WifiOffLine.png");
            this.imageListPuDevice.Images.SetKeyName(28, "PuFolder.png");
            this.imageListPuDevice.Images.SetKeyName(29, "AlertInOnline.png");
            this.imageListPuDevice.Images.SetKeyName(30, "AlertInOffline.png");
            this.imageListPuDevice.Images.SetKeyName(31, "AlertOutOnline.png");
            this.imageListPuDevice.Images.SetKeyName(32, "AlertOutOffline.png");
            // 
            // m_findTreeNode
            // 
            this.m_findTreeNode.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_findTreeNode.Location = new System.Drawing.Point(3, 80);
            this.m_findTreeNode.Name = "m_findTreeNode";
            this.m_findTreeNode.Size = new System.Drawing.Size(252, 27);
            this.m_findTreeNode.TabIndex = 7;
            // 
            // loadPuListControl
            // 
            this.loadPuListControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.loadPuListControl.Location = new System.Drawing.Point(3, 30);
            this.loadPuListControl.Name = "loadPuListControl";
            this.loadPuListControl.Size = new System.Drawing.Size(252, 50);
            this.loadPuListControl.TabIndex = 9;
            // 
            // puQuantityShowManageLeft
            // 
            this.puQuantityShowManageLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.puQuantityShowManageLeft.Location = new System.Drawing.Point(3, 3);
            this.puQuantityShowManageLeft.Name = "puQuantityShowManageLeft";
            this.puQuantityShowManageLeft.Size = new System.Drawing.Size(252, 27);
            this.puQuantityShowManageLeft.TabIndex = 8;
            // 
            // menuRightMapRegion
            // 
            this.menuRightMapRegion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRefer,
            this.menuItemAdd,
            this.menuItemSet,
            this.menuItemDel,
            this.menuItemCopy,
            this.menuItemPast,
            this.menuItemExport});
            this.menuRightMapRegion.Name = "menuRightMapRegion";
            this.menuRightMapRegion.Size = new System.Drawing.Size(125, 158);
            this.menuRightMapRegion.Opening += new System.ComponentModel.CancelEventHandler(this.menuRightMapRegion_Opening);
            // 
            // menuItemRefer
            // 
            this.menuItemRefer.Name = "menuItemRefer";
            this.menuItemRefer.Size = new System.Drawing.Size(124, 22);
            this.menuItemRefer.Text = "刷新";
            this.menuItemRefer.Visible = false;
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Name = "menuItemAdd";
            this.menuItemAdd.Size = new System.Drawing.Size(124, 22);
            this.menuItemAdd.Text = "增加";
            this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
            // 
            // menuItemSet
            // 
            this.menuItemSet.Name = "menuItemSet";
            this.menuItemSet.Size = new System.Drawing.Size(124, 22);
            this.menuItemSet.Text = "修改";
            this.menuItemSet.Click += new System.EventHandler(this.menuItemSet_Click);
            // 
            // menuItemDel
            // 
            this.menuItemDel.Name = "menuItemDel";
            this.menuItemDel.Size = new System.Drawing.Size(124, 22);
            this.menuItemDel.Text = "删除";
            this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new System.Drawing.Size(124, 22);
            this.menuItemCopy.Text = "复制";
            this.menuItemCopy.Visible = false;
            // 
            // menuItemPast
            // 
            this.menuItemPast.Name = "menuItemPast";
            this.menuItemPast.Size = new System.Drawing.Size(124, 22);
            this.menuItemPast.Text = "粘贴";
            this.menuItemPast.Visible = false;
            // 
            // menuItemExport
            // 
            this.menuItemExport.Name = "menuItemExport";
            this.menuItemExport.Size = new System.Drawing.Size(124, 22);
            this.menuItemExport.Text = "导出总表";
            this.menuItemExport.Click += new System.EventHandler(this.menuItemExport_Click);
            // 
            // contextMenuStripSessionNode
            // 
            this.contextMenuStripSessionNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRefreshPuList,
            this.toolStripMenuItemCreateRemotePuGroup,
            this.ToolStripMenuItemDeleteBatchPu});
            this.contextMenuStripSessionNode.Name = "contextMenuStripPuTreeNode";
            this.contextMenuStripSessionNode.Size = new System.Drawing.Size(149, 70);
            // 
            // toolStripMenuItemRefreshPuList
            // 
            this.toolStripMenuItemRefreshPuList.Name = "toolStripMenuItemRefreshPuList";
            this.toolStripMenuItemRefreshPuList.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRefreshPuList.Text = "刷新设备列表";
            // 
            // toolStripMenuItemCreateRemotePuGroup
            // 
            this.toolStripMenuItemCreateRemotePuGroup.Name = "toolStripMenuItemCreateRemotePuGroup";
            this.toolStripMenuItemCreateRemotePuGroup.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemCreateRemotePuGroup.Text = "新建设备组...";
            // 
            // ToolStripMenuItemDeleteBatchPu
            // 
            this.ToolStripMenuItemDeleteBatchPu.Name = "ToolStripMenuItemDeleteBatchPu";
            this.ToolStripMenuItemDeleteBatchPu.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemDeleteBatchPu.Text = "批量删除设备";
            // 
            // RoutePlanLeftSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlRoutePlan);
            this.Name = "RoutePlanLeftSetting";
            this.Size = new System.Drawing.Size(266, 471);
            this.Load += new System.EventHandler(this.RoutePlanLeftSetting_Load);
            this.tabControlRoutePlan.ResumeLayout(false);
            this.tabPageRouteManager.ResumeLayout(false);
            this.tabPageDevicePlan.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.menuRightMapRegion.ResumeLayout(false);
            this.contextMenuStripSessionNode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
