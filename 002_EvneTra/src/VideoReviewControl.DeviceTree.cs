/*
 * Builds and keeps up the device tree of the video review panel: one session node, then local
 * folders or remote groups, then device (PU) nodes, with online devices placed ahead of offline
 * ones when bOnlinePUAtTop is set. The tab selected in tabControlPuList decides which grouping is
 * built, and the folder and group data come from the shared m_globalParam, which some methods also
 * change. A session node must exist before refreshSession or addSearchPUList can add anything, and
 * folders or groups are built before devices so devices can be placed inside them. A
 * System.Timers.Timer asks for a re-sort, which is handed to the UI thread, and the view position
 * is restored afterwards.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;
using System.Collections;
using SmartEyeManager;
using System.Threading;
using System.Diagnostics;
using EvneTra.MainLeftPanel;
using System.Collections.Generic;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        #region 私有成员

        /// <summary>
        /// Default transport mode for all channels, held as the string "MEDIA".
        /// </summary>
        private string curAllChannelDefaultTransMode = "MEDIA";

        //用于保存闪烁的树节点列表
        private List<TreeNode> treeNodeList = new List<TreeNode>();

        // 排序功能
        public bool bOnlinePUAtTop = true;

        //是否是第一次选中
        private bool bFirstSelected = true;

        //Alert Out设备列表
        private ArrayList arrAlertOutInfo = new ArrayList();
        private bool isPlay = true;

        //用于存放UA信息
        private ArrayList m_UAList = new ArrayList();

        private object m_thisLock = new object();

        Stopwatch stopwatch = new Stopwatch();

        #endregion

        /// <summary>
        /// Stores the caller's list reference itself, so later changes the caller makes to that
        /// ArrayList are seen here; the session argument is not read.
        /// </summary>
        public void getUAListInfo(Session session, ArrayList UAList)
        {
            m_UAList = UAList;
        }

        /// <summary>
        /// 关闭所有菜单
        /// </summary>
        public void CloseMenu() 
        {
            // Called before nodes are cleared or removed, so no context menu is left open over a
            // node that is about to disappear.
            contextMenuStripChannel.Close();
            contextMenuStripPuNode.Close();
            contextMenuStripPuFolder.Close();
            contextMenuStripSession.Close();
        }

        /// <summary>
        /// Finds the channel node by session name, PU id and the channel number as text; when no
        /// such node exists the call does nothing.
        /// </summary>
        public void changeNodeColor(
            string SessionName,
            string puId,
            int channelNo,
            Color color)
        {
            TreeNodeInType channel = this.getChannel(SessionName, puId, channelNo.ToString());
            if (channel == null)
            {
                return;
            }

            changeNodeColor(channel, color);
        }

        void changeNodeColor(TreeNodeInType channel, Color color)
        {
            if (channel.ForeColor.Equals(color))
            {
                // 颜色相同就不用再重新设置了，免得导致闪烁
                return;
            }
            // DEFAULT_COLOR returns the node to regular SimSun 9; every other color makes it bold,
            // so any highlighted channel stands out from the rest.
            if (color == DEFAULT_COLOR)
            {
                channel.NodeFont = new Font("SimSun", 9f, FontStyle.Regular);
            }
            else
            {
                // 下面两行的通道不再闪烁后面的通道名称格式变化
                String node = channel.Text;
                channel.NodeFont = new Font("SimSun", 9f, FontStyle.Bold);
                channel.Text = node;
            }
            // The color is set last; the equality check at the top compares against it, so a
            // repeated call with the same color returns early and leaves the font alone.
            channel.ForeColor = color;
        }

        /// <summary>
        /// True on NT platforms with a major version of 6 or higher; initImageList uses it to
        /// choose between a 36x24 and a 48x24 icon size.
        /// </summary>
        private static bool IsWindowsVistaOrNewer
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major >= 6;
            }
        }

        /// <summary>
        /// Sets up the panel in a fixed order: designer controls first, then the image list, then
        /// the objects that use it, then the timers and event handlers.
        /// </summary>
        public VideoReviewControl(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();

            //设置排序按钮的几种状态
            this.loadPuListControl.ImageBtnSort = EvneTra.Properties.Resources.buttonTreeSort;
            this.loadPuListControl.ImageBtnSortHover = EvneTra.Properties.Resources.buttonTreeSortHover;
            this.loadPuListControl.ImageBtnSortEnter = EvneTra.Properties.Resources.buttonTreeSOrtEnter;

            // The camera move control and the search panel get the same global parameter object as
            // this panel, so they share its state.
            m_cameraMoveCtrl.SetGlobalParam((SelraRix.GlobalParam)m_globalParam);
            // Must run before propagandaInitial, which passes m_puListImageList to Propaganda; if
            // the order were swapped, Propaganda would get the list before it is created.
            initImageList();
            //设置伸缩按钮图标
            if (splitContainerVideoReview.Panel1Collapsed)
            {
                this.buttonCollapse.Image = EvneTra.Properties.Resources.Arrow_Expand_down_8;
            }
            else
            {
                buttonCollapse.Image = EvneTra.Properties.Resources.Arrow_Collapse_up_8;
            }

            //设置查找面板
            m_findTreeNode.SetGlobalParam((SelraRix.GlobalParam)m_globalParam);
            m_findTreeNode.SetSearchServer(true);
            m_findTreeNode.SetTree(treeViewVideo, true);

            // The cycle time starts at 10; both form timers are only created and given handlers
            // here, and nothing in this constructor starts them.
            numericUpDownCycleTime.Value = 10;
            timerCycle = new System.Windows.Forms.Timer();
            timerCycle.Tick += new EventHandler(TimerEventProcessor);

            timerAlertOutInfo = new System.Windows.Forms.Timer();
            timerAlertOutInfo.Tick += new EventHandler(AlertOutInfoTimerEventProcessor);
            AlertOutInitializeControl();

            //实例化一个广播类对象
            propagandaInitial();
            this.m_TreeView = this.treeViewVideo;
            // Setting a node sorter on a WinForms TreeView makes it sort by that comparer.
            treeViewVideo.TreeViewNodeSorter = new TreeSortByString();

            this.timerTotalTime = new System.Windows.Forms.Timer();
            this.timerTotalTime.Tick += new EventHandler(this.timer_TotalTime);

            // Sort and offline-filter actions of the list control come back through these two
            // events: one to isNoDisplayOfflinePU, the other to ManualSortDeviceList.
            loadPuListControl.Initalize((SelraRix.GlobalParam)globalParam);
            loadPuListControl.DisplayPUListEvent += new LoadPuList.DelDisplayPUList(isNoDisplayOfflinePU);
            loadPuListControl.SortDeviceListEvent += new LoadPuList.DeleSortDeviceList(ManualSortDeviceList);
            m_treeNodeBlink = new TreeNodeBlink(m_globalParam, this);
            // Assigns personnalList on the shared global parameter object, so any other holder of
            // m_globalParam sees this new list.
            m_globalParam.personnalList = new PersonnalList(m_globalParam, this);
            formPropagandaUAInitial();

            treeViewVideo.Scroll += new ScrollEventHandler(treeViewVideo_ScrollEventHandler);
            treeViewVideo.HorizontalScroll += new ScrollEventHandler(treeViewVideo_HScrollEventHandler);

            //在设备列表初始化完成后调用
            InitialTreeViewSortTimer();
            m_storageExpandTreeNode = new ArrayList();
        }

        /// <summary>
        /// Returns the instance built in the constructor by propagandaInitial.
        /// </summary>
        public Propaganda PropagandaInstance
        {
            get 
            {
                return propagandaInstance;
            }
        }

        private void propagandaInitial()
        {
            propagandaInstance = new Propaganda(m_globalParam,this.m_puListImageList);            
        }

        private void initImageList()
        {
            // The order of the Add calls below sets each image's index, and nodes refer to images
            // by index: 0 and 1 are server online and offline, 2 to 6 are device states, 7 to 14
            // are channel states, 15 is the folder and 16 and 17 are the flicker frames. Inserting
            // or reordering an image shifts every index after it.
            m_puListImageList = new System.Windows.Forms.ImageList();

            if (!IsWindowsVistaOrNewer)
            {
                m_puListImageList.ImageSize = new System.Drawing.Size(36, 24);
            }
            else
            {
                m_puListImageList.ImageSize = new System.Drawing.Size(48, 24);
            }

            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ServerOnLine);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ServerOffLine);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.PuOnLineNoSpeak);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.PuOnLineSpeak);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.PuOnLineSpeaking);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.PuOffLineNoSpeak);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.PuOffLineSpeak);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOnLine);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOnLineA);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOnLineV);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOnLineAV);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOffLine);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOffLineA);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOffLineV);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.ChannelOffLineAV);
            m_puListImageList.Images.Add(EvneTra.Properties.Resources.PuFolder);

            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.FlickerLight);
            m_puListImageList.Images.Add(global::EvneTra.Properties.Resources.FlickerDark);

            this.treeViewVideo.ImageList = m_puListImageList;
        }

        /// <summary>
        /// Does nothing if a node for this session name already exists, so repeated login events do
        /// not add it twice.
        /// </summary>
        private void addSessionNode(Session session)
        {
            TreeNodeInType sessionNode = this.getSession(session.Name);
            if (sessionNode != null)
            {
                return;
            }

            // Any earlier root nodes are removed, so the tree holds only the session being added.
            if (this.treeViewVideo.Nodes.Count > 0)
            {
                this.treeViewVideo.Nodes.Clear();
            }
            sessionNode = new TreeNodeInType(TreeNodeInType.Type.Session);
            sessionNode.Text = session.Alias;
            // Name holds the session's name and Text its alias; getSession is called with the
            // name.
            sessionNode.Name = session.Name;
            this.treeViewVideo.Nodes.Add(sessionNode);

            sessionNode.ContextMenuStrip = this.contextMenuStripSession;
            // Index 0 is the server-online image.
            sessionNode.ImageIndex = sessionNode.SelectedImageIndex = 0;
        }

        /// <summary>
        /// 登陆成功时加入会话节点
        /// </summary>
        public void onSessionLoginOk(Session session)
        {
            // The session node has to exist before refreshSession, which returns early without it.
            addSessionNode(session);          
            loadPuListControl.Initalize((SelraRix.GlobalParam)m_globalParam);
            // Group names are reloaded only when the ViewGroup tab is the one showing.
            if (tabControlVideoReview.SelectedTab == ViewGroup)
            {
                loadReviewGroupName();
            }
        }

        public void removeSessionNode(string sessionName)
        {
            TreeNodeInType sessionNode = this.getSession(sessionName);
            if (sessionNode == null)
            {
                return;
            }
            // Menus are closed before the children are cleared; the sort timer is then disposed
            // and set to null, and StartTreeNodeSort creates a new one later.
            CloseMenu();
            sessionNode.Nodes.Clear();
            this.treeViewVideo.Nodes.Remove(sessionNode);
            m_cameraMoveCtrl.PTZDisable();
            disableVideoParamSet();
            ClearSortTimer();
        }

        /// <summary>
        /// Rebuilds the whole subtree of the session: folders or remote groups first, then every
        /// device in session.puList.
        /// </summary>
        public void refreshSession(Session session)
        {
            if (session == null || session.puList == null)
            {
                return;
            }

            TreeNodeInType sessionNode = this.getSession(session.Name);
            if (sessionNode == null)
            {
                return;
            }

            // Search counts come from m_SearchPuListManual and the count of devices already
            // loaded; the list control is disabled when the server does not support searching.
            loadPuListControl.SupportSearch();
            if (!m_globalParam.m_SearchPuListManual.bServerSupport)
            {
                loadPuListControl.DisableControl();
            }
            loadPuListControl.SetLoadedDeviceCount(session.puList.Count);
            loadPuListControl.SetAllDeviceCount(m_globalParam.m_SearchPuListManual.AllDeviceCount);
            CloseMenu();
            // The tree is hidden while its nodes are rebuilt and shown again at the end.
            this.treeViewVideo.Visible = false;
            sessionNode.Nodes.Clear();
            //先加载文件夹
            if (tabControlPuList.SelectedTab == LocalGroup)
            {
                for (int i = 0; i < this.m_globalParam.puGroup.PuFolderList.Count; i++)
                {
                    TreeNodeInType node = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
                    node.Text = ((PuGroup.PuFolder)m_globalParam.puGroup.PuFolderList[i]).name;
                    node.Tag = ((PuGroup.PuFolder)m_globalParam.puGroup.PuFolderList[i]).id;
                    node.ContextMenuStrip = this.contextMenuStripPuFolder;
                    node.ImageIndex = node.SelectedImageIndex = PU_FOLDER_IMAGE_IDX;
                    PuGroup.PuFolder t = (PuGroup.PuFolder)this.m_globalParam.puGroup.PuFolderList[i];
                    // Root folders go straight under the session node. A folder whose parent node
                    // has not been built yet is moved to the end of the list and the same index is
                    // tried again. Parents are therefore always built before their children,
                    // whatever order the list is in. A folder whose parent is no longer in the list
                    // goes under the session node, as it does after the list is read again.
                    if (null == t.parent)
                    {
                        sessionNode.Nodes.Add(node);
                    }
                    else
                    {
                        TreeNodeInType parentNode = getLocalFolderNode(sessionNode, t.parent.id);
                        if (null == parentNode && m_globalParam.puGroup.PuFolderList.Contains(t.parent))
                        {
                            // This reorders the shared PuFolderList itself. Example: [B (parent
                            // A), A (root)]. At i=0, B's parent node is not built yet, so B goes
                            // to the end, giving [A, B]; i is not advanced, so A is added at i=0
                            // and B is then put under A at i=1.
                            m_globalParam.puGroup.PuFolderList.Remove(t);
                            m_globalParam.puGroup.PuFolderList.Add(t);
                            i--;
                        }
                        else
                        {
                            (parentNode ?? sessionNode).Nodes.Add(node);
                        }
                    }
                }
            }
            else if (tabControlPuList.SelectedTab == RemotePuGroup
                     && m_globalParam != null
                     && m_globalParam.remotePuGroup != null
                     && m_globalParam.remotePuGroup.GroupList != null)
            {
                // Each group builds its own child groups recursively; null entries are skipped.
                for (int i = 0; i < m_globalParam.remotePuGroup.GroupList.Count; i++)
                {
                    if (m_globalParam.remotePuGroup.GroupList[i] != null)
                    {
                        SelraRix.RemotePuGroup.Group group = (SelraRix.RemotePuGroup.Group)m_globalParam.remotePuGroup.GroupList[i];
                        addRemotePuGroupNode(sessionNode, group);
                    }
                }
            }

            //媒体列表
            Console.WriteLine("测试session中的设备列表数为{0}", session.puList.Count);
            // For an online device, a "(user)" suffix from UADeviceName is appended to pu.Name on
            // the Pu object in session.puList itself, not only to the node text.
            for (int i = 0; i < session.puList.Count; i++)
            {
                SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu)session.puList[i];
                if (true == pu.onlineStatus)
                {
                    string strTemp = UADeviceName(pu.id, pu.Name);
                    if (strTemp.Equals("") == false)
                    {
                        pu.Name += strTemp;
                    }
                }
                addPuNode(sessionNode, pu);
            }
            this.treeViewVideo.Visible = true;
            sessionNode.Expand();

        }

        /// <summary>
        /// Builds a group node and its child groups depth first, so children are attached to
        /// groupNode before groupNode itself is attached.
        /// </summary>
        private TreeNodeInType addRemotePuGroupNode(TreeNode parentNode, RemotePuGroup.Group group)
        {
            TreeNodeInType groupNode = null;
            if (parentNode == null || null == group)
            {
                return groupNode;
            }
            groupNode = new TreeNodeInType(TreeNodeInType.Type.RemoteGroup);
            groupNode.Text = group.name;
            // The group id is stored as the node Name and the group name as its Text.
            groupNode.Name = group.id;
            groupNode.ImageIndex = groupNode.SelectedImageIndex = PU_FOLDER_IMAGE_IDX;
            if (group.childGroupList != null)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    if (group.childGroupList[i] != null)
                    {
                        SelraRix.RemotePuGroup.Group childGroup = (SelraRix.RemotePuGroup.Group)group.childGroupList[i];
                        addRemotePuGroupNode(groupNode, childGroup);
                    }
                }
            }

            TreeNodeInType sessionNode = null;
            if (m_globalParam != null
                && m_globalParam.garnemexSession != null
                && m_globalParam.garnemexSession.DefaultSession != null)
            {
                sessionNode = getSession(m_globalParam.garnemexSession.DefaultSession.Name);
            }

            // The node is attached only if the default session has a node, the group is not empty
            // according to IsEmptyGroup, and no node for this group id is already under the
            // session. Otherwise the node is still returned, but it is not attached to the tree.
            if (m_globalParam != null 
                && m_globalParam.remotePuGroup != null
                && !m_globalParam.remotePuGroup.IsEmptyGroup(group)
                && sessionNode != null
                && getRemotePuGroupNode(sessionNode, group.id) == null)
            {
                parentNode.Nodes.Add(groupNode);
            }
            return groupNode;
        }

        /// <summary>
        /// The first batch of search results rebuilds the whole session through refreshSession;
        /// each later batch only appends its devices. An empty batch returns before the tree is
        /// made visible.
        /// </summary>
        public void refreshSessionSearchPUList(Session session, ArrayList newPuList, bool bFirstResult)
        {
            if (session == null || session.puList == null)
            {
                return;
            }

            if (newPuList == null || newPuList.Count <= 0)
            {
                return;
            }

            if (treeViewVideo.Visible == false)
            {
                treeViewVideo.Visible = true;
            }

            if (bFirstResult)
            {
                this.treeViewVideo.BeginUpdate();
                refreshSession(session);
                this.treeViewVideo.EndUpdate();
            }
            else
            {
                this.treeViewVideo.BeginUpdate();
                addSearchPUList(session, newPuList);
                this.treeViewVideo.EndUpdate();
            }
        }

        /// <summary>
        /// Each device is added and then, if it is in the remote no-show list, moved under its
        /// group.
        /// </summary>
        public void addSearchPUList(Session session, ArrayList newPuList)
        {
            if (session == null || newPuList == null)
            {
                return;
            }

            TreeNodeInType sessionNode = this.getSession(session.Name);
            if (sessionNode == null)
            {
                return;
            }

            for (int i = 0; i < newPuList.Count; i++)
            {
                SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu)newPuList[i];
                addPuNode(sessionNode, pu);
                moveDevToGroup(session.Name, sessionNode, pu.id);         
            }
        }

        /// <summary>
        /// The device is looked up in the default session, not by sessionName; nothing happens if
        /// it is not found there or is not in the no-show list.
        /// </summary>
        private void moveDevToGroup(string sessionName, TreeNodeInType sessionNode, string puid)
        {
            SelraRix.CuSession.Pu pu = null;
            if (m_globalParam != null
                && m_globalParam.garnemexSession != null
                && m_globalParam.garnemexSession.DefaultSession != null)
            {
                pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, puid);
            }
            if (pu == null)
            {
                return;
            }
            RemotePuGroup.Group group;
            bool configSwitch = false;
            if (m_globalParam != null
                && m_globalParam.remotePuGroup != null
                && null != (group = m_globalParam.remotePuGroup.IsExitNoshowList(puid)))
            {
                //遍历树结构，将设备加到相应组中，文件夹不存在则新建后加设备
                //对树进行界面处理
                if (tabControlPuList.SelectedTab == RemotePuGroup)
                {
                    TreeNode groupNode = getRemotePuGroupNode(sessionNode, group.id);
                    // If the group has no node yet, the device is first recorded in the group's
                    // device list, which lets the group be built; configSwitch stops the same
                    // update from running again below. The top-level group is rebuilt so the whole
                    // chain down to this group is added.
                    if (groupNode == null)
                    {
                        group = m_globalParam.remotePuGroup.getGroup(group.id);
                        if (group != null)
                        {
                            m_globalParam.remotePuGroup.AddPuToGroupPuList(group.id, puid);
                            m_globalParam.remotePuGroup.RemoveNoshowDev(puid);
                            configSwitch = true;
                            RemotePuGroup.Group topGroup = m_globalParam.remotePuGroup.GetTopLevelGroup(group);
                            if (topGroup != null)
                            {
                                addRemotePuGroupNode(sessionNode, topGroup);
                            }
                        }
                        else
                        {
                            return;
                        }
                    }

                    // The device node can be absent, for example when offline devices are filtered
                    // out. This return also skips the list update at the end of the method.
                    TreeNodeInType puNode = getPu(sessionName, puid);
                    if (puNode == null)
                    {
                        return;
                    }

                    //再查找组并添加					
                    groupNode = getRemotePuGroupNode(sessionNode, group.id);
                    if (groupNode != null)
                    {
                        // The node is detached from its current parent, the session or another
                        // group, before it is added under the group.
                        puNode.Parent.Nodes.Remove(puNode);
                        groupNode.Nodes.Add(puNode);
                    }
                }

                // Runs when the Remote tab is not selected or the group node already existed, so
                // the device is recorded in the group and taken off the no-show list once in
                // either case.
                if (configSwitch == false)
                {
                    m_globalParam.remotePuGroup.AddPuToGroupPuList(group.id, puid);
                    m_globalParam.remotePuGroup.RemoveNoshowDev(puid);
                }
            }
        }

        public void TreeNodeSort()
        {
            // Installs a new TreeSortByString only when m_TreeSortByString is set; the Sort call
            // inside BeginUpdate/EndUpdate then reorders all nodes with a single redraw.
            if (m_TreeSortByString != null)
            {
                this.treeViewVideo.TreeViewNodeSorter = new TreeSortByString();
            }
            this.treeViewVideo.BeginUpdate();
            this.treeViewVideo.Sort();
            this.treeViewVideo.EndUpdate();
        }

        /// <summary>
        /// Sorting moves the view, so this restores the selected node, the top visible node and the
        /// horizontal scroll position from m_selectedNode, m_topTreeNode and m_iHorizonPos.
        /// </summary>
        public void RepositionScrollBar()
        {
            //恢复TreeNode上一次的滚动条位置操作
            if(m_selectedNode != null)
            {
                treeViewVideo.SelectedNode = m_selectedNode;
            }

            if (m_topTreeNode != null)
            {
                this.treeViewVideo.TopNode = m_topTreeNode;
            }

            this.treeViewVideo.SetHScrollPos(0, m_iHorizonPos, true);
        }

        private void InitialTreeViewSortTimer()
        {
            // The interval is in seconds and defaults to 10, giving 10000 ms. A configured value
            // of 0 or less makes the System.Timers.Timer constructor throw an ArgumentException.
            int AddSortInterval = 10;
            if (m_globalParam != null && m_globalParam.config != null)
            {
                AddSortInterval = m_globalParam.config.SortDeviceListInterval;
            }
            m_treeViewSortTimer = new System.Timers.Timer(AddSortInterval * 1000);
            //绑定Elapsed事件，定时触发排序操作
            m_treeViewSortTimer.Elapsed += new ElapsedEventHandler(treeViewSortTimer_Tick);
            // Although AutoReset is true, the tick handler stops the timer on its first tick, so
            // each start gives exactly one sort until StartTreeNodeSort runs again.
            m_treeViewSortTimer.AutoReset = true;
            m_treeViewSortTimer.Enabled = true;
        }

        private void deleOnTreeViewOperate()
        {
            TreeNodeSort();             
            RepositionScrollBar();   //恢复滚动条位置
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the tree is not touched
        /// here; the sort is posted to the UI thread with BeginInvoke.
        /// </summary>
        private void treeViewSortTimer_Tick(Object sender, EventArgs e)
        {
            if (m_treeViewSortTimer != null)
            {
                m_treeViewSortTimer.Stop();
            }

            // If any context menu is open, the sort is skipped and the timer stays stopped until
            // StartTreeNodeSort is called again.
            if (contextMenuStripSession.Visible != true
                && contextMenuStripPuFolder.Visible != true
                && contextMenuStripPuNode.Visible != true
                && contextMenuStripChannel.Visible != true)
            {                
                // BeginInvoke throws when the control has no window handle, so the call is made
                // only once the handle exists.
                if (true == this.IsHandleCreated)
                {
                    this.BeginInvoke(new DeleTreeViewOperate(deleOnTreeViewOperate));
                }                
            }
            
        }

        public void StartTreeNodeSort()
        {
            // After ClearSortTimer the timer is null; InitialTreeViewSortTimer both creates and
            // starts it, so the Enabled check below then returns.
            if (m_treeViewSortTimer == null)
            {
                InitialTreeViewSortTimer();   
            }
            // A timer that is already running is left alone, so repeated calls do not push back a
            // sort that is already due.
            if (m_treeViewSortTimer.Enabled)
            {
                return;
            }

            m_treeViewSortTimer.Start();
        }

        /// <summary>
        /// 清理排序的Timer
        /// </summary>
        private void ClearSortTimer()
        {
            if (m_treeViewSortTimer != null)
            {
                m_treeViewSortTimer.Stop(); 
                m_treeViewSortTimer.Dispose();
                m_treeViewSortTimer = null;
            }
        }

        /// <summary>
        /// Handler for the list control's sort event: sorts at once with the current sorter,
        /// without installing a new one, then restores the scroll position.
        /// </summary>
        void ManualSortDeviceList()
        {
            this.treeViewVideo.BeginUpdate();
            this.treeViewVideo.Sort();
            this.treeViewVideo.EndUpdate();

            //恢复TreeNode上一次的滚动条位置操作
            RepositionScrollBar();             
        }

        public void InsertFirstPos(TreeNode node)
        {        
            if (node == null)
            {
                return;
            }
            TreeNode SessionNode = treeViewVideo.Nodes[0];
            if (null == SessionNode)
            {
                return;
            }
            // Sorted is turned off first so the tree does not re-sort and move the node away from
            // position 0.
            this.treeViewVideo.Sorted = false;
            SessionNode.Nodes.Remove(node);
            SessionNode.Nodes.Insert(0, node);
        }

        public void refreshPuNode(Session session, SelraRix.CuSession.Pu pu)
        {
            if (session == null || pu == null)
            {
                return;
            }
            // The UA suffix is appended to pu.Name before the session node is checked, so the Pu
            // object is changed even when the method then returns.
            TreeNodeInType sessionNode = getSession(session.Name);
            if (true == pu.onlineStatus)
            {
                string strTemp = UADeviceName(pu.id, pu.Name);
                if (strTemp.Equals("") == false)
                {
                    pu.Name += strTemp;
                }
            }
            if (sessionNode == null)
            {
                return;
            }
            TreeNodeInType puNode = getPu(session.Name, pu.id);
            // A device without a node is added as new, and its text and status are set on that
            // path.
            if (puNode == null)
            {
                addPuNode(sessionNode, pu);
                return;
            }
            // The id shown is the second '_' part of pu.id. Example: "AB_1234_X" splits into
            // ["AB","1234","X"] and gives the text "Cam[|](1234)". An id without '_' is shown
            // whole.
            string[] puid = pu.id.Split('_');
            string id = string.Empty;
            if (puid.Length < 2)
            {
                id = pu.id;
            }
            else
            {
                id = puid[1];
            }

            string name = string.Format("{0}[|]({1})", pu.Name, id);
            // Text is written only when it differs, so an unchanged device does not cause a
            // redraw.
            if (puNode.Text != name)
            {
                puNode.Text = name;
            }
            setPuStatus(puNode, pu);
            this.refreshPu(puNode, pu);
        }

        private void addPuNode(TreeNodeInType sessionNode, SelraRix.CuSession.Pu pu)
        {
            if (pu == null)
            {
                return;
            }

            //在配置文件中，打开不显示离线终端列表，将离线设备过滤掉
            if (loadPuListControl.IsNoDisplayOfflinePU && !pu.onlineStatus)
            {
                return;
            }

            TreeNodeInType puNode = new TreeNodeInType(TreeNodeInType.Type.Pu);
            // Name holds the full device id, which getPu is called with; Tag holds the online flag
            // as a bool, and Online holds it as 1 or 0 for the position searches below.
            puNode.Name = pu.id;
            string[] puid = pu.id.Split('_');
            string id = string.Empty;
            if (puid.Length < 2)
            {
                id = pu.id;
            }
            else
            {
                id = puid[1];
            }

            puNode.Text = string.Format("{0}[|]({1})", pu.Name, id);
            puNode.ContextMenuStrip = this.contextMenuStripPuNode;
            puNode.Tag = pu.onlineStatus;
            puNode.Online = pu.onlineStatus?1:0;
            // Starts with image 5, offline without speech; setPuStatus in addPu2ParentNode runs
            // next.
            puNode.SelectedImageIndex = puNode.ImageIndex = 5;
            puNode.ToolTipText = pu.id;

            if (IsStorageExpandNode(pu.id))
            {
                puNode.Expand();
            }
            // Which tab is selected decides where the node goes; with neither tab selected, the
            // node is built but never added.
            if (tabControlPuList.SelectedTab == LocalGroup)
            {
                PuGroup.PuFolder pf = m_globalParam.puGroup.getPuFolderOnPuId(pu.id);
                if (null == pf)
                {
                    // A device outside any folder goes under the session; its insert position is
                    // the folder count, so online devices land just after the folder nodes built
                    // first by refreshSession.
                    addPu2ParentNode(sessionNode, m_globalParam.puGroup.PuFolderList.Count, puNode, pu);
                }
                else
                {
                    TreeNodeInType folderNode = getPuFolderNode(pf.id);
                    if (folderNode != null)
                    {
                        addPu2ParentNode(folderNode, 0, puNode, pu);
                    }
                    else
                    {
                        addPu2ParentNode(sessionNode, m_globalParam.puGroup.PuFolderList.Count, puNode, pu);
                    }
                }
            }
            else if (tabControlPuList.SelectedTab == RemotePuGroup)
            {
                // A device whose group exists but has no node in the tree is not added anywhere.
                RemotePuGroup.Group g = m_globalParam.remotePuGroup.findGroupByPuId(pu.id);
                if (null == g)
                {
                    addPu2ParentNode(sessionNode, m_globalParam.remotePuGroup.GroupList.Count, puNode, pu);
                    return;
                }
                else
                {
                    TreeNodeInType remoteGroupNode = getRemotePuGroupNode(sessionNode, g.id);
                    if (remoteGroupNode != null)
                    {
                        addPu2ParentNode(remoteGroupNode, 0, puNode, pu);
                    }
                }
            }
        }

        /// <summary>
        /// 将设备加入到文件夹或远程分组中
        /// </summary>
        /// <param name="parentNode">文件夹，远程分组或session节点</param>
        /// <param name="puNode">设备节点</param>
        /// <param name="pu">设备pu</param>
        private void addPu2ParentNode(TreeNodeInType parentNode, int insertPos, TreeNodeInType puNode, SelraRix.CuSession.Pu pu)
        {
            // Status and images are set before the node is attached, so it is first drawn in its
            // final state.
            if (pu == null || parentNode == null || puNode == null)
            {
                return;
            }

            setPuStatus(puNode, pu);
            refreshPu(puNode, pu);

            //在 显示在线设备置顶 开启的情况下，将在线的设备直接加到树头的最前面
            if (pu.onlineStatus && bOnlinePUAtTop)
            {
                parentNode.Nodes.Insert(insertPos, puNode);
            }
            else
            {
                parentNode.Nodes.Add(puNode);
            }

        }

       /// <summary>
        /// 在树结构中二分查找所有离线设备的头部位置
       /// </summary>
       /// <param name="tnRoot">树结构的根节点</param>
       /// <param name="iIndexBegin">起始点的下标</param>
       /// <param name="iIndexEnd">末尾点的下标</param>
       /// <returns>离线设备头部位置</returns>
        private int BinarySearchFirstOfflinePu(TreeNodeInType tnRoot, int iIndexBegin, int iIndexEnd)
        {
            // Expects the children in iIndexBegin..iIndexEnd to be ordered online first, then
            // offline (Online 1 then 0), and every child to be a TreeNodeInType.
            int iBegin = iIndexBegin;
            int iEnd = iIndexEnd;
            int iMid = (iBegin + iEnd) >> 1;
            int iTemp = iMid - 1;

            //折半查找，查到则返回下标，否则返回末尾下标加一
            if (iIndexEnd < 0)
            {
                return 0;
            }

            if (tnRoot != null)
            {
                // Halves the range until the middle index stops changing. Example: flags [1,1,0,0]
                // with range 0..3: mid 1 online gives begin 1, mid 2 offline gives end 2, mid 1
                // online gives begin 1, and mid stays 1, so the loop ends.
                while (iTemp != iMid)
                {
                    if (tnRoot.Nodes.Count > iMid && tnRoot.Nodes[iMid] != null)
                    {
                        if (((TreeNodeInType)tnRoot.Nodes[iMid]).Online == 0)
                        {
                            iEnd = iMid;
                        }
                        else
                        {
                            iBegin = iMid;
                        }
                    }

                    iTemp = iMid;
                    iMid = (iBegin + iEnd) >> 1;
                }
                
                // The loop can stop next to the boundary, so mid-1, mid and mid+1 are checked in
                // turn for the first offline node. In the example above, mid+1 = 2 is offline and
                // 2 is returned.
                if (iMid - 1 >= iIndexBegin
                    && tnRoot.Nodes.Count > iMid - 1
                    && tnRoot.Nodes[iMid - 1] != null
                    && ((TreeNodeInType)tnRoot.Nodes[iMid - 1]).Online == 0)
                {
                    return iMid - 1;
                }

                if (tnRoot.Nodes.Count > iMid && tnRoot.Nodes[iMid] != null)
                {
                    if (((TreeNodeInType)tnRoot.Nodes[iMid]).Online == 0)
                    {
                        return iMid;
                    }
                }

                if (iMid + 1 <= iIndexEnd
                   && tnRoot.Nodes.Count > iMid + 1
                   && tnRoot.Nodes[iMid + 1] != null
                   && ((TreeNodeInType)tnRoot.Nodes[iMid + 1]).Online == 0)
                {
                    return iMid + 1;
                }
            }

            // No offline node in the range: the position after its end is returned, so inserts go
            // there.
            return iIndexEnd + 1;
        }

        /// <summary>
        /// 在树结构中查找末尾在线节点的位置
        /// </summary>
        /// <param name="tnRoot">树结构的根节点</param>
        /// <returns>最后一个在线设备的下标</returns>
        private int FindPosAfterLastOnlinePu(TreeNodeInType tnRoot)
        {
            // Returns the index of the first offline device, which is also the number of children
            // before it. For a folder or group, only the leading run of children is counted.
            int iPos = 0;

            if (TreeNodeInType.Type.PuFolder == tnRoot.type || TreeNodeInType.Type.RemoteGroup == tnRoot.type)
            {
                TreeNodeInType tnNodeChild = (TreeNodeInType)tnRoot.Nodes[0];

                while (tnNodeChild != null)
                {
                    if (tnNodeChild.Online == 0)
                    {
                        return iPos;                       
                    }

                    iPos++;
                    tnNodeChild = (TreeNodeInType)tnNodeChild.NextNode;
                }
            }
            else
            {
                // Under a session, folder and group nodes are counted in the position but never
                // tested. Example: [folder, online PU, offline PU] gives 2. Other node types give
                // 0.
                if (tnRoot.type == TreeNodeInType.Type.Session)
                {
                    iPos = 0;
                    TreeNodeInType tnNode = (TreeNodeInType)tnRoot.Nodes[0];
                    while (tnNode != null)
                    {
                        if (TreeNodeInType.Type.Pu == tnNode.type)
                        {
                            if (tnNode.Online == 0)
                            {
                                return iPos;                                
                            }
                            iPos++;
                            tnNode = (TreeNodeInType)tnNode.NextNode;
                        }
                        else
                        {
                            iPos++;
                            tnNode = (TreeNodeInType)tnNode.NextNode;
                        }
                    }
                }
            }
            Thread.Sleep(1);
            return iPos;
        }

        //根据PuId提取相应设备的UA信息
        private string UADeviceName(String id,String name)
        {
            // Ids are compared from their fourth character on, so ids shorter than four characters
            // never match. Example: "ABC123" and "XYZ123" both become "123".
            if (id.Length < 4)
            {
                return "";
            }
            String SubId1 = id.Substring(3, (id.Length - 3));
            for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
            {
                GARNEMEX_Search_UAInfo garnemex = ((GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i]); 
                // An entry with an empty device name is given this device's name, cut before the
                // last "(" if it has one, for example "Cam(1)" becomes "Cam".
                if (garnemex.szDevName == "")
                {
                    if ((bool)(name.Contains("(")))
                    {
                        garnemex.szDevName = name.Substring(0, name.LastIndexOf("("));
                    }
                    else
                    {
                        garnemex.szDevName = name;
                    }
                }

                if (garnemex.szDevID.Length >= 4)
                {
                    String SubId2 = garnemex.szDevID.Substring(3, (garnemex.szDevID.Length - 3));
                    // A match needs both the id tail (compared with the current culture) and the
                    // entry's device name to be equal to the name passed in; the first matching
                    // entry's user name is returned in parentheses. The search reads
                    // garnemexSession.UAList, not m_UAList.
                    if (String.Equals(SubId1, SubId2, StringComparison.CurrentCulture) == true)
                    {
                        if (garnemex.szDevName == name)
                        {
                            return ("(" + garnemex.szUserName + ")");
                        }
                    }
                }
            }
            return "";
        }
    }
}
