/*
 * Drives the left pane of a log query page: a PU tree (session node, PUs, their channels and
 * serial ports), a user/group tree and a detachable advanced-search tab. Session callbacks fill
 * and update the trees, and keep online PUs ahead of offline ones by reading each PU node's image
 * index. Right-clicking a node fills a context menu whose handlers build one of four search
 * filters from the node's Name and logFilter's time range, then call sndRequire. sndRequire
 * marshals that filter into a request and passes it to BVSearchLogAdapt.ManagedLayer_SearchLog,
 * and ShowLogQurryResult calls back into sndRequire for later pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;

namespace SmartEyeManager
{
    /// <summary>
    /// Holds the last node handed to SelectTreeNode and the last filter built for each log kind.
    /// Those filter fields persist between calls, so a page request that re-enters sndRequire sends
    /// the same filter again with only the position changed.
    /// </summary>
    public class LogManageLeftSetting : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Indices into the per-channel bDes flag array in updatePuDeviceStatus. CHANNEL_COUNT (8)
        /// is the array length, not a device kind.
        /// </summary>
        public enum PU_DEVICE_TYPE
        {
            CHANNEL=0,
            TSP=1,
            GPS=2,
            PTZ=3,
            SERIAL_Port=4,
            ALERT_IN=5,
            ALERT_OUT=6,
            STORAGE=7,
            CHANNEL_COUNT = 8,
        }

        /// <summary>
        /// Every node in treeViewPuList carries one of these values boxed in its Tag, and the
        /// handlers unbox Tag straight back to this enum, so each node added to that tree must get
        /// such a Tag before any click or lookup reaches it.
        /// </summary>
        public enum TREE_NODE_TYPE
        {
            SESSION = 0,
            REMOTE_PU_GROUP = 1,
            PU = 2,
            PU_DEVICE = 3,
            /// <summary>
            /// ROOT is only an alias of SESSION (both 0), so a session node's Tag compares equal to
            /// either.
            /// </summary>
            ROOT = SESSION
        };

        /// <summary>
        /// Shared application state: the default session, the SDK handle, the network command
        /// sender and the global page whose logQurryResult control shows search results.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        private const bool bOnlinePuOnTop = true;
        /// <summary>
        /// Indices into PUManageLeftSetting.imageListPuDevice, which initialImageList assigns to
        /// treeViewPuList. Each device kind uses an online/offline pair.
        /// </summary>
        internal const int IMAGE_IDX_CHANNEL_ONLINE = 0;
        internal const int IMAGE_IDX_CHANNEL_OFFLINE = 1;
        internal const int IMAGE_IDX_VIDEOIN_ONLINE = 2;
        internal const int IMAGE_IDX_VIDEOIN_OFFLINE = 3;
        internal const int IMAGE_IDX_AUDIOIN_ONLINE = 4;
        internal const int IMAGE_IDX_AUDIOIN_OFFLINE = 5;
        internal const int IMAGE_IDX_AUDIOOUT_ONLINE = 6;
        internal const int IMAGE_IDX_AUDIOOUT_OFFLINE = 7;
        internal const int IMAGE_IDX_GPS_ONLINE = 8;
        internal const int IMAGE_IDX_GPS_OFFLINE = 9;
        internal const int IMAGE_IDX_PTZ_ONLINE = 10;
        internal const int IMAGE_IDX_PTZ_OFFLINE = 11;
        internal const int IMAGE_IDX_SERIAL_ONLINE = 16;
        internal const int IMAGE_IDX_SERIAL_OFFLINE = 17;
        internal const int IMAGE_IDX_STORAGE_ONLINE = 18;
        internal const int IMAGE_IDX_STORAGE_OFFLINE = 19;
        internal const int IMAGE_IDX_ETHERNET_ONLINE = 20;
        internal const int IMAGE_IDX_ETHERNET_OFFLINE = 21;
        internal const int IMAGE_IDX_PU_SERVER_ONLINE = 22;
        internal const int IMAGE_IDX_PU_SERVER_OFFLINE = 23;
        internal const int IMAGE_IDX_RADIO_ONLINE = 24;
        internal const int IMAGE_IDX_RADIO_OFFLINE = 25;
        internal const int IMAGE_IDX_WIFI_ONLINE = 26;
        internal const int IMAGE_IDX_WIFI_OFFLINE = 27;
        internal const int IMAGE_IDX_ALERTIN_ONLINE = 29;
        internal const int IMAGE_IDX_ALERTIN_OFFLINE = 30;
        internal const int IMAGE_IDX_ALERTOUT_ONLINE = 31;
        internal const int IMAGE_IDX_ALERTOUT_OFFLINE = 32;

        /// <summary>
        /// The PU node's image doubles as its online flag. onNotifyPuChannel computes ONLINE +
        /// (online ? 0 : 1), which gives 12 or 13, and both reinsert searches test ImageIndex
        /// rather than the Pu object, so this pair must stay adjacent and in this order.
        /// </summary>
        internal const int IMAGE_IDX_PU_DEVICE_ONLINE = 12;
        internal const int IMAGE_IDX_PU_DEVICE_OFFLINE = 13;
        public const int IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;
        public const int IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;

        /// <summary>
        /// Indices into UserManageLeftSetting.imageListGroupUser, which initialImageList assigns to
        /// treeViewUserInfo.
        /// </summary>
        private const int GROUP_IMAGE_IDX = 0;
        private const int USR_IMAGE_IDX = 1;
        private const int SERVER_ONLINE_IMAGE_IDX = 2;

        /// <summary>
        /// Holds the advanced tab page after the constructor detaches it from the tab control.
        /// onGetCurrentUserInfo adds it back for group admins, and ClearAllNode detaches it again.
        /// </summary>
        public TabPage advancedQuery;
        /// <summary>
        /// Sorter for treeViewPuList. Its order applies whenever the tree sorts, which is why
        /// onNotifyPuChannel turns Sorted off before it inserts at an explicit index.
        /// </summary>
        private LogTreeNodeSort m_treeNodeSort;
        /// <summary>
        /// References the session's PU list and is set by CreatePuListTree, FirstLoadPuList and
        /// LoadNewPuList. searchPuid enumerates it, so it must be assigned by one of those before
        /// searchPuid is called.
        /// </summary>
        private ArrayList puList;

        /// <summary>
        /// True only while the PU tab is selected. It is false on both the user tab and the
        /// advanced tab.
        /// </summary>
        public bool IsDeviceTabPage
        {
            get { return tabControlLogQuery.SelectedTab == this.tabPagePu; }
        }

        /// <summary>
        /// Order matters here. InitializeComponent creates every control the later steps touch, the
        /// advanced tab is detached before the control is shown, and the shared image lists replace
        /// the designer's empty one. logFilter's search tree starts bound to the PU tree, matching
        /// the designer's SelectedIndex of 0.
        /// </summary>
        public LogManageLeftSetting(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            // The advanced tab is hidden by default and kept reachable through advancedQuery.
            this.tabControlLogQuery.TabPages.Remove(tabPageAdvanced);
            advancedQuery = tabPageAdvanced;

            initialImageList();

            initialMenuItem();
            m_treeNodeSort = new LogTreeNodeSort();
            this.treeViewUserInfo.TreeViewNodeSorter = new UserInfoTreeSort();
            this.treeViewPuList.TreeViewNodeSorter = m_treeNodeSort;
            // The second argument false marks the bound tree as the PU tree.
            // tabControl1_SelectedIndexChanged passes true for the user tree.
            logFilter.m_SearchTree.SetTree(this.treeViewPuList,false);
            logFilter.m_SearchTree.SetSearchServer(true);

            this.logFilter.SetGlobalParam(m_globalParam);
            changeLanguage();
        }

        /// <summary>
        /// Shares the image lists owned by the PU and user management panes, so every IMAGE_IDX and
        /// *_IMAGE_IDX constant here indexes those lists and not the designer's imageListPuDevice.
        /// </summary>
        private void initialImageList()
        {
            this.treeViewPuList.ImageList = PUManageLeftSetting.imageListPuDevice;

            this.treeViewUserInfo.ImageList = UserManageLeftSetting.imageListGroupUser;

        }

        /// <summary>
        /// Looks up the PU's node by id and removes it. If that node was the last one passed to
        /// SelectTreeNode, the result pages are cleared so they no longer show that device's logs.
        /// </summary>
        public void onDeleteDev(CuSession.Pu pu)
        {
            TreeNode node = findPuTreeNode(pu);
            this.treeViewPuList.Nodes.Remove(node);
            if (this.m_currentNode == node)
            {
                m_globalParam.globalPage.logQurryResult.clearAllPage();
            }
        }

        /// <summary>
        /// Resets the pane to its logged-out state. It empties both trees and the PU context menu,
        /// which treeViewPuList_MouseDown refills on every click, and it detaches the advanced tab
        /// until onGetCurrentUserInfo re-adds it.
        /// </summary>
        public void ClearAllNode()
        {
            treeViewPuList.Nodes.Clear();
            treeViewUserInfo.Nodes.Clear();
            this.contextMenuStripPuList.Items.Clear();
            this.tabControlLogQuery.TabPages.Remove(tabPageAdvanced);
            m_globalParam.globalPage.logQurryResult.clearAllPage();
        }

  
        /// <summary>
        /// Full rebuild of the PU tree from the default session. It does nothing when there is no
        /// default session, and it does the same steps as FirstLoadPuList.
        /// </summary>
        public void CreatePuListTree()
        {
            CuSession.Session session = m_globalParam.garnemexSession.DefaultSession;
            if (session == null) return;

            //create a pu list tree node if not exist
            if (this.treeViewPuList.Nodes.Count == 0)
            {
                createSessionNode();
            }
            // All PU nodes go, but the session node stays. SessionRoot cannot be null here because
            // the default session was checked above.
            SessionRoot.Nodes.Clear();

            puList = session.puList;
            this.treeViewPuList.BeginUpdate();
            for (int i = 0; i < puList.Count; ++i)
            {
                CuSession.Pu pu = (CuSession.Pu)puList[i];
                // addPuNode inserts online PUs at index 0 and appends offline ones, and the Sort
                // below then reorders the children with m_treeNodeSort.
                this.addPuNode(pu);
            }
            SessionRoot.Expand();
            this.treeViewPuList.Sort();
            this.treeViewPuList.EndUpdate();
        }

        /// <summary>
        /// Builds one PU node. Name holds the PU id, which findPuTreeNode matches and the
        /// context-menu handlers send as puID or targetID. Text is "Name[|](type)", where type is
        /// the second '_'-separated piece of the id, or the whole id when it has no '_'. Example:
        /// id "abc_def_1", name "Cam" gives the text "Cam[|](def)", which the DrawNode handler
        /// draws as black "Cam" followed by gray "(def)".
        /// </summary>
        private void addPuNode(CuSession.Pu puInfo)
        {
            TreeNode puNode = new TreeNode();
            if (puNode == null) return;

            puNode.Name = puInfo.id;

            string[] puStr = puInfo.id.Split('_');
            string puType = string.Empty;
            if (puStr.Length < 2)
            {
                puType = puInfo.id;
            }
            else
            {
                puType = puStr[1];
            }

            puNode.Text = string.Format("{0}[|]({1})", puInfo.Name, puType);
            puNode.Tag = TREE_NODE_TYPE.PU;

            // Online state sets both the text color and the image (12 online, 13 offline). The
            // image is what later status updates compare against.
            if (puInfo.onlineStatus)
            {
                puNode.ForeColor = Color.Black;
                puNode.ImageIndex = puNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
            }
            else
            {
                puNode.ForeColor = Color.Gray;
                puNode.ImageIndex = puNode.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;

            }

             // Children are built before the node is attached, so the insert below places a
             // complete subtree.
             updatePuDeviceStatus(puNode, puInfo);

            // Offline PUs are appended and online PUs are inserted at index 0. Before any sort,
            // online nodes therefore lead, with the most recently added online PU first.
            if (!puInfo.onlineStatus)
            {
                puNode.Tag = TREE_NODE_TYPE.PU;
                SessionRoot.Nodes.Add(puNode);
                return;
            }
            puNode.Tag = TREE_NODE_TYPE.PU;
            SessionRoot.Nodes.Insert(0, puNode);
        }

 
        /// <summary>
        /// Rebuilds a PU node's children from scratch on every call, so channels the PU no longer
        /// reports disappear and each child is a new TreeNode. Channels come first, then serial
        /// ports.
        /// </summary>
        private void updatePuDeviceStatus(TreeNode puNode,CuSession.Pu puInfo)
        {
            //remove all channels
            puNode.Nodes.Clear();

            //add channel
            CuSession.Channel devInfo;
            TreeNode devNode;
            int imageIndex = 0;
            // Bounded by the reported DeviceCount. The break below also stops the loop when
            // deviceInfo holds fewer entries than that count.
            for (int i1 = 0; i1 < puInfo.channel.DeviceCount; ++i1)
            {
                if (puInfo.channel.deviceInfo.Count <= i1)
                {
                    break;
                }

                bool[] bDes = new bool[(int)PU_DEVICE_TYPE.CHANNEL_COUNT];

                devInfo = (CuSession.Channel)puInfo.channel.deviceInfo[i1];
                devNode = null;

                // channelNo 0 to 65535 becomes a channel node with channel images. 65536 to 65791
                // (0x10000 to 0x100FF, 256 numbers) becomes a node with GPS images. Any other
                // number leaves devNode null and is skipped. Example: channelNo 65540 gives a
                // GPS-imaged node named "65540".
                if (devInfo.channelNo >= 0 && devInfo.channelNo <= 65535)
                {
                    bDes[(int)PU_DEVICE_TYPE.CHANNEL] = true;
                    devNode = new TreeNode();
                    // The node Name is the channel number as text. The channel handlers send it as
                    // channelIndex or targetIndex, with the parent PU's Name as the id.
                    devNode.Name = devInfo.channelNo.ToString();
                    devNode.Text = devInfo.channelName;
                    
                    if (devInfo.onlineStatus)

                        imageIndex = IMAGE_IDX_CHANNEL_ONLINE;
                    else
                        imageIndex = IMAGE_IDX_CHANNEL_OFFLINE;
                }
                if (devInfo.channelNo >= 65536
                    && devInfo.channelNo <= 65791)
                {
                    bDes[(int)PU_DEVICE_TYPE.GPS] = true;
                    devNode = new TreeNode();

                    devNode.Name = devInfo.channelNo.ToString();
                    devNode.Text = devInfo.channelName;

                    if (devInfo.onlineStatus)
                        imageIndex = IMAGE_IDX_GPS_ONLINE;
                    else
                        imageIndex = IMAGE_IDX_GPS_OFFLINE;
                }

                // imageIndex is always set in the same branch that creates devNode, so a stale
                // value from an earlier iteration never reaches a node.
                if (devNode != null)
                {
                    devNode.Tag = TREE_NODE_TYPE.PU_DEVICE;

                    devNode.SelectedImageIndex = devNode.ImageIndex = imageIndex;
                    puNode.Nodes.Add(devNode);
                }
            }


            CuSession.Channel serInfo;
            TreeNode serialNode;
            //add serial port(Serial)
            for (int i2 = 0; i2 < puInfo.serialInfo.DeviceCount; ++i2)
            {
                // The serial node's text is built from the loop index, e.g. "SerialPort0", while
                // its Name is the entry's channelNo. Its image follows the PU's online state, not
                // the serial entry's own state.
                if (puInfo.serialInfo.deviceInfo.Count > 0)
                {
                    serInfo = (CuSession.Channel)puInfo.serialInfo.deviceInfo[i2];
                    serialNode = new TreeNode();
                    serialNode.Name = serInfo.channelNo.ToString();
                    serialNode.Text = "SerialPort" + i2.ToString();
                    serialNode.Tag = TREE_NODE_TYPE.PU_DEVICE;
                    if (puInfo.onlineStatus)
                    {
                        imageIndex = IMAGE_IDX_SERIAL_ONLINE;
                    }
                    else
                    {
                        imageIndex = IMAGE_IDX_SERIAL_OFFLINE;
                    }
                    serialNode.SelectedImageIndex = serialNode.ImageIndex = imageIndex;
                    puNode.Nodes.Add(serialNode); 
                }
            }
        }

        // session node
        private TreeNode SessionRoot
        {
            // Creates the session node on demand. It returns null only when there is no default
            // session, and otherwise returns the first top-level node. Callers dereference the
            // result directly.
            get
            {
                if (this.treeViewPuList.Nodes.Count == 0)
                {
                    createSessionNode();
                    if (this.treeViewPuList.Nodes.Count == 0)
                        return null;
                }
                return this.treeViewPuList.Nodes[0];
            }
        }

        /// <summary>
        /// The session node is rebuilt, and the whole PU tree cleared, whenever the first node's
        /// text differs from the session alias. Switching to a session with another alias therefore
        /// drops every PU node. The node has no Name, only Text and a SESSION Tag.
        /// </summary>
        public void createSessionNode()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // add parent tree node if not exist, default session is the parent node
            if (this.treeViewPuList.Nodes.Count == 0 ||
                this.treeViewPuList.Nodes[0].Text != m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                TreeNode sessionNode = new TreeNode();
                sessionNode.Text = m_globalParam.garnemexSession.DefaultSession.Alias;
                sessionNode.Tag = TREE_NODE_TYPE.SESSION;
                this.treeViewPuList.Nodes.Clear();
                this.treeViewPuList.Nodes.Add(sessionNode);
                sessionNode.SelectedImageIndex = sessionNode.ImageIndex = IMAGE_IDX_SESSION_DEVICE_ONLINE;
            }
        }

        /// <summary>
        /// Scans the session node's children in order and returns the first whose Name equals the
        /// PU id, ignoring case (current culture). Nodes tagged REMOTE_PU_GROUP are searched
        /// depth-first through findPuTreeNodeInGroupNode. A null PU or no match returns null.
        /// </summary>
        private TreeNode findPuTreeNode(CuSession.Pu puInfo)
        {
            if ( puInfo == null)
            {
                return null;
            }

            for (int i = 0; i < this.SessionRoot.Nodes.Count; ++i)
            {
                TreeNode puNode = this.SessionRoot.Nodes[i];
                if ((TREE_NODE_TYPE)puNode.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {//remote pu group node
                    TreeNode findNewPuNode = findPuTreeNodeInGroupNode(puNode, puInfo);
                    if (findNewPuNode != null)
                    {
                        return findNewPuNode;
                    }
                }
                else if (puInfo.id.Equals(puNode.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return puNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the same rule inside a group node, recursing into nested REMOTE_PU_GROUP nodes
        /// and returning the first match found.
        /// </summary>
        private TreeNode findPuTreeNodeInGroupNode(TreeNode groupNode, CuSession.Pu pu)
        {
            for (int i = 0; i < groupNode.Nodes.Count; ++i)
            {
                TreeNode puNode = groupNode.Nodes[i];
                if ((TREE_NODE_TYPE)puNode.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {//remote pu group node
                    TreeNode findNewPuNode = findPuTreeNodeInGroupNode(puNode, pu);
                    if (findNewPuNode != null)
                    {
                        return findNewPuNode;
                    }
                }
                else if (pu.id.Equals(puNode.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return puNode;
                }
            }
            return null;
        }

        /**
        @brief notification callback function
        **/
        public void onGetPuDeviceInfo(CuSession.Pu puInfo)
        {
            // The call is ignored until a default session and the PU tree exist. For a PU already
            // in the tree it rebuilds the children and refreshes the "Name[|](type)" text. An
            // unknown PU is not added, and a known one is neither moved nor recolored;
            // onNotifyPuChannel handles those.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
 
            // session tree is not created
            if (this.treeViewPuList.Nodes.Count == 0)
            {
                return;
            }
            //update pu node and channel node
            TreeNode puNode = this.findPuTreeNode(puInfo);

            if (puNode != null)
            {
               
                updatePuDeviceStatus(puNode, puInfo);
            }
            string[] puStr = puInfo.id.Split('_');
            string puType = string.Empty;
            if (puStr.Length < 2)
            {
                puType = puInfo.id;
            }
            else
            {
                puType = puStr[1];
            }

            string text = string.Format("{0}[|]({1})", puInfo.Name, puType);
            if (puNode != null && puNode.Text != text)
            {
                puNode.Text = text;
            }
        }

        /// <summary>
        /// Returns the index of the first child whose image is the offline PU image, which is the
        /// slot just after the last leading online PU. Example: child images [12, 12, 13, 12] give
        /// 2. With no offline child it returns Count, so an insert there appends. A null or empty
        /// root gives 0.
        /// </summary>
        private int FindPosAfterLastOnlinePu(TreeNode tnRoot)
        {
            if (null == tnRoot)
            {
                return 0;
            }

            int i = 0;

            if(tnRoot.Nodes.Count == 0) return 0;

            for (TreeNode curNode = tnRoot.Nodes[0]; curNode != null; curNode = curNode.NextNode)
            {
                if (IMAGE_IDX_PU_DEVICE_OFFLINE == curNode.ImageIndex)
                {
                    break;
                }
                ++i;
            }
            Thread.Sleep(1);
            return i;
        }

        /// <summary>
        /// Strips the first three characters from both the given id and each UA entry's szDevID,
        /// then returns "(" + szUserName + ")" for the first entry whose remainder matches (current
        /// culture) and whose szDevName equals name exactly. It returns "" when id is shorter than
        /// 4 characters or nothing matches.
        /// </summary>
        string UADeviceName(string id,string name)

{
            if (id.Length < 4)
            {
                return "";

            }
            string strID=id.Substring(3,id.Length-3);
            for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
            {
                GARNEMEX_Search_UAInfo info = (GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i];
                if (info.szDevName == "")//无设备名称
                { 
                    // An empty device name is filled from name up to its last '('. Example:
                    // "Cam(3)" gives "Cam".
                    if (name.Contains("("))
                    {
                        info.szDevName = name.Substring(0,name.LastIndexOf("("));
                    }
                    else
                    {
                        info.szDevName = name;
                    }
                }
                if (info.szDevID.Length>=4)
                {

                    string strId = info.szDevID.Substring(3, info.szDevID.Length - 3);
                    if (String.Equals(strID, strId, StringComparison.CurrentCulture) && info.szDevName== name)
                    {
                        return "(" + info.szUserName + ")";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Main status path for PU updates. An unknown PU is added through addPuNode. A known one
        /// has its text refreshed, is moved when its online state flips, is recolored, and gets its
        /// children rebuilt. Nothing happens without a default session.
        /// </summary>
        public void onNotifyPuChannel(ArrayList puList)
{
            if (m_globalParam.garnemexSession.DefaultSession == null)
{
                return;
}

            foreach (CuSession.Pu pu in puList)
{    
                TreeNode puNode = this.findPuTreeNode(pu);
                if (puNode == null)
{
                    addPuNode(pu);
}
                else
{
                    string[] puStr = pu.id.Split('_');
                    string puType = string.Empty;
                    if (puStr.Length < 2)
                    {
                        puType = pu.id;
                    }
                    else
                    {
                        puType = puStr[1];
                    }

                    string text = string.Format("{0}[|]({1})", pu.Name, puType);
                    if (puNode.Text != text)
                    {
                        puNode.Text = text;
                    }

                    
                    // The node's current image records its previous online state. Example: image
                    // 12 with the PU now offline gives an expected image of 13, so the node is
                    // re-imaged, removed and flagged for reinsertion.
                    bool needMove = false;
                    if (puNode.ImageIndex != (IMAGE_IDX_PU_DEVICE_ONLINE + (pu.onlineStatus ? 0 : 1)))
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE + (pu.onlineStatus ? 0 : 1);
                        this.SessionRoot.Nodes.Remove(puNode);
                        needMove = true;
                    }

                    if (needMove)
                    {
                        if (!pu.onlineStatus)
                        {
                            // With Sorted on, a TreeNodeCollection insert places the node by sort
                            // order and ignores the index, so sorting is switched off to make the
                            // computed position stick.
                            treeViewPuList.Sorted = false;
                            // An offline PU goes right after the last leading online PU. The node
                            // was removed above, so it is not counted.
                            int pos = this.FindPosAfterLastOnlinePu(this.SessionRoot);
                            this.SessionRoot.Nodes.Insert(pos, puNode);
                        }
                        else
                        {

                            // An online PU goes at the first child whose image is not the online
                            // image. Example: images [12, 13, 13] give i = 1. If every child is
                            // online, i ends at Count and the node is appended.
                            int i = 0;
                            if(this.SessionRoot.Nodes.Count > 0)
                            {
                                while (this.SessionRoot.Nodes[i] != null)
                                {
                                    if (this.SessionRoot.Nodes[i].ImageIndex != IMAGE_IDX_PU_DEVICE_ONLINE)
                                        break;
                                    i++;
                                    if (i >= this.SessionRoot.Nodes.Count)
                                        break;
                                }
                            }
                            treeViewPuList.Sorted = false;
                            this.SessionRoot.Nodes.Insert(i, puNode);
                        }
                    }
                    // Colors are written only when they differ from the target color, so nodes
                    // whose state did not change are left as they are.
                    if (pu.onlineStatus && puNode.ForeColor != Color.Black)
                    {
                        puNode.ForeColor = Color.Black;
                    }

                    if (!pu.onlineStatus && puNode.ForeColor != Color.Gray)
                    {
                        puNode.ForeColor = Color.Gray;
                    }

                    updatePuDeviceStatus(puNode, pu);

                    // The selected node is looked for on the PU itself and then among its freshly
                    // rebuilt children. SelectTreeNode is re-run only while the PU is online,
                    // which closes the PTZ browse and records m_currentNode again.
                    TreeNode selected = null;
                    if (puNode.IsSelected)
                    {
                        selected = puNode;
                    }
                    else
                    {
                        foreach (TreeNode child in puNode.Nodes)
                        {
                            if (child.IsSelected)
                            {
                                selected = child;
                                break;
                            }
                        }
                    }

                    if (selected != null && pu.onlineStatus)
                    {
                        SelectTreeNode(selected);
                    }
                }
            }
        }
      
        /// <summary>
        /// Sends a device-info search for one PU immediately through netCmdSender. The PU is both
        /// the command data and the target, CONF_SEARCH with DEVICE_INFO selects the request kind,
        /// and the session's getPuDeviceInfo performs the actual send.
        /// </summary>
        private void getPuDeviceInfo(CuSession.Pu pu)
        {
            SelraRix.NetworkCmdSend.NetCommand cmd = new SelraRix.NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.sendFunction = new SelraRix.NetworkCmdSend.NetCommand.SndCommandFunc(this.m_globalParam.garnemexSession.getPuDeviceInfo);
            cmd.commandType = (int)CuCfg.GARNEMEX_COMMAND_TYPE.CONF_SEARCH;
            cmd.commandOper = (int)CuCfg.GARNEMEX_SEARCH_CMD.DEVICE_INFO;
            this.m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// The last node passed to SelectTreeNode. onDeleteDev and onGetGroupInfo compare against
        /// it.
        /// </summary>
        TreeNode m_currentNode;
        /// <summary>
        /// Read by onGetGroupInfo. While it is null or not a group node, group updates never
        /// refresh the main page.
        /// </summary>
        UserManageLeftSetting.TreeNodeUsrType m_currentUserNode;

        /// <summary>
        /// Does nothing without a default session or node. Otherwise it closes the PTZ browse
        /// before recording the node. Session nodes stop there, and PU nodes go on to look up their
        /// Pu by the default session name and the node Name.
        /// </summary>
        private void SelectTreeNode(TreeNode node)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (node == null) return;

            m_globalParam.globalPage.puPtzConf.closeBrowse();

            m_currentNode = node;
           
            if ((int)(TREE_NODE_TYPE)node.Tag == (int)TREE_NODE_TYPE.SESSION)
            {
                return;
            }

            if ((TREE_NODE_TYPE)node.Tag == TREE_NODE_TYPE.PU)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
            }
        }

        /// <summary>
        /// Runs for any mouse button, after treeViewPuList_MouseDown has already selected the node
        /// and rebuilt its menu.
        /// </summary>
        private void treeViewPuList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            SelectTreeNode(e.Node);
        }

        /// <summary>
        /// User nodes use the text "Name[|](id)", so the user tree draws the id in gray. Name holds
        /// the user id, which the CU menu handlers send as userName. Each user node gets
        /// contextMenuStripUser.
        /// </summary>
        private void addUserNode(TreeNodeCollection parentNodes, UserGroupInfo.UserInfo user)
        {
            //add childnode
            UserManageLeftSetting.TreeNodeUsrType tn = new UserManageLeftSetting.TreeNodeUsrType(UserManageLeftSetting.TreeNodeUsrType.UserNodeType.User);

            tn.Text = string.Format("{0}[|]({1})", user.Name, user.id);

            tn.Name = user.id;
            tn.ImageIndex = tn.SelectedImageIndex = USR_IMAGE_IDX;
            tn.ContextMenuStrip = this.contextMenuStripUser;
            parentNodes.Add(tn);
        }

        /// <summary>
        /// Builds a group node holding its users. When LinkGroup is true, child groups nest under
        /// this node and the node is added to parentNodes. When it is false, child groups are added
        /// straight to parentNodes and this node is never attached, though it is still returned and
        /// stored. Example: an unlinked group G with child group C and user U puts C at the
        /// caller's level, while G keeps U but stays out of the tree.
        /// </summary>
        private UserManageLeftSetting.TreeNodeUsrType addGroupNode(TreeNodeCollection parentNodes, UserGroupInfo.GroupInfo group)
        {
            UserManageLeftSetting.TreeNodeUsrType tn = new UserManageLeftSetting.TreeNodeUsrType(UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup);

            tn.Text = group.Name;
            tn.Name = group.id;
            tn.ImageIndex = tn.SelectedImageIndex = GROUP_IMAGE_IDX;
            tn.ContextMenuStrip = this.contextMenuStripUsrGroup;

            if (group.childGroupList.Count > 0 || group.userList.Count > 0)
            {
                //add child node
                for (int i = 0; i < group.childGroupList.Count; ++i)
                {
                    UserGroupInfo.GroupInfo childGroup = (UserGroupInfo.GroupInfo)group.childGroupList[i];
                    if (group.LinkGroup)
                    {
                        this.addGroupNode(tn.Nodes, childGroup);
                    }
                    else
                    {
                        this.addGroupNode(parentNodes, childGroup);
                    }
                }

                //add child user node
                for (int j = 0; j < group.userList.Count; ++j)
                {
                    UserGroupInfo.UserInfo user = (UserGroupInfo.UserInfo)group.userList[j];
                    addUserNode(tn.Nodes, user);
                }
            }

            // Stored on the group so that loadSearchUserList can later append users under this
            // same node.
            group.logUserNode = tn;
            if (group.LinkGroup)
            {
                parentNodes.Add(tn);
            }
            return tn;
        }

        /// <summary>
        /// Same rule as createSessionNode, applied to the user tree. The root is a Server-type node
        /// whose Name is the session name and whose Text is the alias, and it is rebuilt, clearing
        /// the tree, whenever the alias differs.
        /// </summary>
        public void addSessionNodeUser()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null) return;

            // add parent tree node if not exist, default session is the parent node
            if (this.treeViewUserInfo.Nodes.Count == 0 ||
                this.treeViewUserInfo.Nodes[0].Text != m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                UserManageLeftSetting.TreeNodeUsrType sessionNode = new UserManageLeftSetting.TreeNodeUsrType(UserManageLeftSetting.TreeNodeUsrType.UserNodeType.Server);
                sessionNode.Name = this.m_globalParam.garnemexSession.DefaultSessionName;
                sessionNode.Text = this.m_globalParam.garnemexSession.DefaultSession.Alias;
                sessionNode.ImageIndex = sessionNode.SelectedImageIndex = SERVER_ONLINE_IMAGE_IDX;
                sessionNode.ContextMenuStrip = contextMenuStripUsrGroup;
                this.treeViewUserInfo.Nodes.Clear();
                this.treeViewUserInfo.Nodes.Add(sessionNode);
            }
        }

        /// <summary>
        /// Creates the user-tree root on demand. It returns null only when the tree is empty and
        /// there is no default session. The cast requires the first node to be a TreeNodeUsrType.
        /// </summary>
        private UserManageLeftSetting.TreeNodeUsrType SessionRootNode
        {
            get
            {
                if (0 == treeViewUserInfo.Nodes.Count)
                {
                    if (m_globalParam.garnemexSession.DefaultSession == null) return null;
                    addSessionNodeUser();


                }
                return (UserManageLeftSetting.TreeNodeUsrType)treeViewUserInfo.Nodes[0];
            }
        }

        /// <summary>
        /// Searches depth-first through every level and returns the first node whose Name equals
        /// name exactly (ordinal, case-sensitive) and whose type matches. A group and a user with
        /// the same id therefore do not collide. Every node is cast to TreeNodeUsrType, so the user
        /// tree may hold only that type.
        /// </summary>
        private UserManageLeftSetting.TreeNodeUsrType FindNode(TreeNodeCollection nodes, string name, UserManageLeftSetting.TreeNodeUsrType.UserNodeType type)
        {
            for (int i = 0; i < nodes.Count; ++i)
            {
                UserManageLeftSetting.TreeNodeUsrType node = (UserManageLeftSetting.TreeNodeUsrType)nodes[i];
                if (name.Equals(node.Name) && node.Type == type)
                {
                    return (UserManageLeftSetting.TreeNodeUsrType)nodes[i];
                }

                if (node.Nodes.Count > 0)
                {
                    UserManageLeftSetting.TreeNodeUsrType resultNode = FindNode(node.Nodes, name, type);
                    if (resultNode != null)
                    {
                        return resultNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Makes sure a group has a node, creating the parent chain first when it is missing.
        /// Example: group C with parent P, neither present. FindNode(C) and FindNode(P) both return
        /// null, the recursive call adds P (under the root when P has no parent), and C is then
        /// added under P's nodes.
        /// </summary>
        public UserManageLeftSetting.TreeNodeUsrType onGetGroupInfo(UserGroupInfo.GroupInfo group)
        {
            UserManageLeftSetting.TreeNodeUsrType tn = FindNode(SessionRootNode.Nodes, group.id, UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup);
            if (tn == null)
            {
                if (group.parentInfo != null)
                {
                    UserManageLeftSetting.TreeNodeUsrType parent = FindNode(SessionRootNode.Nodes, group.parentInfo.id, UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup);
                    if (parent == null)
                    {
                        parent = onGetGroupInfo(group.parentInfo);
                    }
                    tn = addGroupNode(parent.Nodes, group);
                }
                else
                {
                    tn = addGroupNode(SessionRootNode.Nodes, group);
                }
            }
            group.logUserNode = tn;
            // The group page is refreshed only when the recorded user node is a group and its id
            // matches this group.
            if (m_currentUserNode == null || m_currentUserNode.Type != UserManageLeftSetting.TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return tn;
            }

            if (group.id.Equals(m_currentNode.Name))
            {
                ShowGroupPage(m_currentUserNode);
            }

            return tn;
        }

        /// <summary>
        /// Does nothing when the node's Name is not a known group id. Otherwise it replaces the
        /// main panel's contents with the result control docked to fill.
        /// </summary>
        private void ShowGroupPage(UserManageLeftSetting.TreeNodeUsrType node)
        {
            UserGroupInfo.GroupInfo group = m_globalParam.userGroupInfo.getGroup(node.Name);
            if (group == null)
            {
                return;
            }
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.logQurryResult.Dock = DockStyle.Fill;
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.logQurryResult);
        }


        /// <summary>
        /// Returns the Name of the first PU in puList whose id is exactly equal (case-sensitive,
        /// unlike findPuTreeNode), or "" when none matches.
        /// </summary>
        public string searchPuid(string puid)
        {
            IEnumerator enmtor = puList.GetEnumerator();

            while (enmtor.MoveNext())
            {
                CuSession.Pu pu = (CuSession.Pu)enmtor.Current;
                if (pu.id == puid)
                {
                    return pu.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// Pass-throughs to logFilter's current time range.
        /// </summary>
        public DateTime StartTime { get { return logFilter.StartTime; } }
        public DateTime EndTime { get { return logFilter.EndTime; } }
        /// <summary>
        /// Items created once and reused. treeViewPuList_MouseDown clears contextMenuStripPuList
        /// and re-adds the items that suit the clicked node on every click.
        /// </summary>
        ToolStripMenuItem puMenuItemSession;
        ToolStripMenuItem m_puOnlineTimeReportMenuItem;
        ToolStripMenuItem puMenuItemPu;
        ToolStripMenuItem puMenuItemPuChannel;
        ToolStripMenuItem puOperation;
        ToolStripMenuItem puMenuItemChannelOperationLog;
        ToolStripMenuItem puMenuItemChannelLog;
        ToolStripMenuItem puMenuItemUser;
        ToolStripMenuItem cuChannelToolStripMenuItem;

        /// <summary>
        /// Creates the PU context-menu items with localized text and wires each to its search
        /// handler. The designer's cuLoginMenuItem and CuOperationMenuItem get their handlers here
        /// too, and cuChannelToolStripMenuItem is appended to contextMenuStripUser, so the user
        /// menu ends up as CU login, CU operation, CU channel.
        /// </summary>
        private void initialMenuItem()
        {

            m_puOnlineTimeReportMenuItem = new ToolStripMenuItem();
            m_puOnlineTimeReportMenuItem.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "PuOnlineTimeReportMenuItem", "生成在线时长月度报表");
            m_puOnlineTimeReportMenuItem.Click += new EventHandler(puOnlineTimeReportMenuItem_Click);

            puMenuItemPu = new ToolStripMenuItem();
            puMenuItemPu.Text =  MultiLanguage.ConvertString("ShowLogQurryResult", "PuLoginLog", "Pu Login");
            puMenuItemPu.Click += new EventHandler(puMenuItemPu_Click);

            puMenuItemPuChannel = new ToolStripMenuItem();
            puMenuItemPuChannel.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "PuChannel", "PuChannel");
            puMenuItemPuChannel.Click += new EventHandler(puMenuItemPuChannel_Click);

            puOperation = new ToolStripMenuItem();
            puOperation.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "PuOperation", "PuOperation");
            puOperation.Click += new EventHandler(puOperation_Click);
            puMenuItemChannelOperationLog = new ToolStripMenuItem();
            puMenuItemChannelOperationLog.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "PuOperationLog", "PuOperationLog");

            // The channel operation-log item is handled by puMenuItemChannel_Click, which sends an
            // operate-log search for the selected channel.
            puMenuItemChannelOperationLog.Click += new EventHandler(puMenuItemChannel_Click);
            
            puMenuItemChannelLog = new ToolStripMenuItem();
            puMenuItemChannelLog.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "PuChannelLog", "PuChannelLog");

            puMenuItemChannelLog.Click += new EventHandler(puMenuItemChannelLog_Click);
            puMenuItemUser = new ToolStripMenuItem();
            puMenuItemUser.Text = "Login";
            puMenuItemSession = new ToolStripMenuItem();
            puMenuItemSession.Text = "Total";
            cuLoginMenuItem.Click += new EventHandler(cuLoginMenuItem_Click);
            cuLoginMenuItem.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "CuLoginLog", "CuLoginLog");
            CuOperationMenuItem.Click += new EventHandler(CuOperationMenuItem_Click);

            CuOperationMenuItem.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "CuOperation", "CuOperation");
            cuChannelToolStripMenuItem = new ToolStripMenuItem();
            cuChannelToolStripMenuItem.Click += cuChannelToolStripMenuItem_Click;
            cuChannelToolStripMenuItem.Text = MultiLanguage.ConvertString("ShowLogQurryResult", "CuChannel", "CuChannel");
            contextMenuStripUser.Items.Add(cuChannelToolStripMenuItem);

        }

        /// <summary>
        /// Non-null only while the monthly export dialog is open. onSearchResponse forwards results
        /// to it only during that time.
        /// </summary>
        FormPuLoginLogMonthExportStatus  m_formPuLoginLogMonthExportStatus;

        public bool IsPuLoginLogMonthSearch
        {
            get { return m_formPuLoginLogMonthExportStatus != null; }
        }

        /// <summary>
        /// Asks for an .xls path with a default name made of a fixed prefix and the current time
        /// formatted as yyyy_MM_dd_HH_mm_ss. On OK, the export form is shown modally, and the field
        /// stays set until the dialog closes, so IsPuLoginLogMonthSearch is true exactly while it
        /// runs. Cancelling does nothing.
        /// </summary>
        void puOnlineTimeReportMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.FileName = "设备在线时长月度报表" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            save.Filter = "Excel 工作薄（*.xls）|*.xls";
            save.FilterIndex = 1;
            save.RestoreDirectory = true;

            if (save.ShowDialog() == DialogResult.OK)
            { 
                m_formPuLoginLogMonthExportStatus = new FormPuLoginLogMonthExportStatus(m_globalParam,save.FileName);

                m_formPuLoginLogMonthExportStatus.ShowDialog();
                m_formPuLoginLogMonthExportStatus.Dispose();
                m_formPuLoginLogMonthExportStatus = null;
            }
        }

        /// <summary>
        /// Search responses are routed to the export form only while it exists, and are dropped
        /// here otherwise.
        /// </summary>
        public void onSearchResponse(LogResult logResult)
        {
            if (m_formPuLoginLogMonthExportStatus!=null)
            {
                m_formPuLoginLogMonthExportStatus.onSearchResponse(logResult);
            }
        }


        /// <summary>
        /// CU channel log for the selected user. The result table and the filter are reset before
        /// the null check, so a click with no selected user still empties the results. userName is
        /// the node Name (user id), the time range comes from logFilter, and iChannelIndex -1 goes
        /// in the numeric field.
        /// </summary>
        void cuChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.DIALOGLOG);
            ChannelLog = new BVSearchLogAdapt.GARNEMEX_Search_DialogLog();
            if(this.treeViewUserInfo.SelectedNode==null)
            {
                return;
            }
            ChannelLog.userName = treeViewUserInfo.SelectedNode.Name;

            ChannelLog.iopenTime = this.logFilter.getFilterInfo().timeSlice.startTime;
            ChannelLog.icloseTime = this.logFilter.getFilterInfo().timeSlice.endTime;

            ChannelLog.iChannelIndex =-1;

            sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CHANNEL_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }
        
        /// <summary>
        /// Channel log for a channel or serial node. The parent's Name gives the PU id and the
        /// node's own Name gives the channel number. Either being empty stops the request. Example:
        /// a PU node's parent is the session node, which has no Name, so nothing is sent.
        /// </summary>
        void puMenuItemChannelLog_Click(object sender, EventArgs e)
       {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.DIALOGLOG);

            ChannelLog = new BVSearchLogAdapt.GARNEMEX_Search_DialogLog();

            if (this.treeViewPuList.SelectedNode == null || this.treeViewPuList.SelectedNode.Parent.Name == string.Empty)
            {
                return; 
            }
            ChannelLog.puID = this.treeViewPuList.SelectedNode.Parent.Name;

            if (this.treeViewPuList.SelectedNode.Name == string.Empty)
            {
                return;
            }
            ChannelLog.channelIndex = this.treeViewPuList.SelectedNode.Name;
            ChannelLog.iopenTime = this.logFilter.getFilterInfo().timeSlice.startTime;
            ChannelLog.icloseTime = this.logFilter.getFilterInfo().timeSlice.endTime;

            sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CHANNEL_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);

        }

        /// <summary>
        /// CU operation log for the selected user. The operate-log filter carries the time range in
        /// its iResult (end) and iOperateTime (start) fields. iTargetIndex -1 is sent in the
        /// numeric index field.
        /// </summary>
        void CuOperationMenuItem_Click(object sender, System.EventArgs e)
        {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.OPERATELOG);
            OperateLog = new BVSearchLogAdapt.GARNEMEX_Search_OperateLog();
            if(this.treeViewUserInfo.SelectedNode==null)
            {
                return;
            }
          
            OperateLog.userName = this.treeViewUserInfo.SelectedNode.Name;

            OperateLog.iResult = this.logFilter.getFilterInfo().timeSlice.endTime;
            OperateLog.iOperateTime = this.logFilter.getFilterInfo().timeSlice.startTime;
            OperateLog.iTargetIndex = -1;
            sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_OPERATE_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }

        /// <summary>
        /// Operate log for one channel. targetID is the parent PU id and targetIndex is the channel
        /// number, with the same empty-Name checks as puMenuItemChannelLog_Click.
        /// </summary>
        void puMenuItemChannel_Click(object sender, System.EventArgs e)
        {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.OPERATELOG);
            this.OperateLog = new BVSearchLogAdapt.GARNEMEX_Search_OperateLog();
            if (this.treeViewPuList.SelectedNode == null || this.treeViewPuList.SelectedNode.Parent.Name == string.Empty)
            {
                return;
            }
            this.OperateLog.targetID = this.treeViewPuList.SelectedNode.Parent.Name;

            if (this.treeViewPuList.SelectedNode.Name == string.Empty)
            {
                return;
            }

            this.OperateLog.targetIndex = this.treeViewPuList.SelectedNode.Name;
            this.OperateLog.iResult = this.logFilter.getFilterInfo().timeSlice.endTime;
            this.OperateLog.iOperateTime = this.logFilter.getFilterInfo().timeSlice.startTime;

            this.sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_OPERATE_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }
  
        /// <summary>
        /// Channel log for a whole PU. puID is the node Name and channelIndex is the text "-1".
        /// </summary>
        void puMenuItemPuChannel_Click(object sender, EventArgs e)
    {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.DIALOGLOG);

            ChannelLog = new BVSearchLogAdapt.GARNEMEX_Search_DialogLog();
            if ( this.treeViewPuList.SelectedNode == null)
            {
                return;
            }
            ChannelLog.puID = this.treeViewPuList.SelectedNode.Name;
            ChannelLog.channelIndex = (-1).ToString();
          
            ChannelLog.iopenTime = this.logFilter.getFilterInfo().timeSlice.startTime;
            ChannelLog.icloseTime = this.logFilter.getFilterInfo().timeSlice.endTime;

            sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CHANNEL_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);

        }

        /// <summary>
        /// Operate log for a whole PU. targetID is the node Name, targetIndex is the text "-1", and
        /// the times go in iResult and iOperateTime as in the other operate-log handlers.
        /// </summary>
        void puOperation_Click(object sender, EventArgs e)
   {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.OPERATELOG);
            OperateLog = new BVSearchLogAdapt.GARNEMEX_Search_OperateLog();


            if ( this.treeViewPuList.SelectedNode == null)
            {
                return;
            }
            this.OperateLog.targetID = this.treeViewPuList.SelectedNode.Name;

            OperateLog.targetIndex = (-1).ToString(); 
            OperateLog.iResult = this.logFilter.getFilterInfo().timeSlice.endTime;
            OperateLog.iOperateTime = this.logFilter.getFilterInfo().timeSlice.startTime;

            this.sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_OPERATE_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }

        /// <summary>
        /// CU login log for the selected user. It stops when logFilter reports an illegal time
        /// range or no user is selected. Only the times and userName are assigned on cuLoginLog;
        /// its other fields keep their previous values.
        /// </summary>
        void cuLoginMenuItem_Click(object sender, System.EventArgs e)
        {
            m_globalParam.globalPage.logQurryResult.clearTable (ShowLogQurryResult.iType.CULOGINLOG);

            ChannelLog = new BVSearchLogAdapt.GARNEMEX_Search_DialogLog();

            if (!logFilter.isTimeLegal)
            {
                return;
            }
            cuLoginLog.iOnlineTime = logFilter.getFilterInfo().timeSlice.startTime;
            cuLoginLog.iOfflineTime = logFilter.getFilterInfo().timeSlice.endTime;
            if (this.treeViewUserInfo.SelectedNode==null)
            {
                return;
            }
            cuLoginLog.userName = this.treeViewUserInfo.SelectedNode.Name;
            this.sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CU_LOGIN_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }

        /// <summary>
        /// PU login log for the selected node's Name. The menu offers this item only on PU nodes,
        /// so that Name is a PU id. An illegal time range stops the request after puID has been
        /// set.
        /// </summary>
        void puMenuItemPu_Click(object sender, EventArgs e)
    {
            m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.PULOGINLOG);
            this.puLoginLog = new BVSearchLogAdapt.GARNEMEX_Search_PULoginLog();

            if ( this.treeViewPuList.SelectedNode == null)
            {
                return;
            }
            puLoginLog.puID = this.treeViewPuList.SelectedNode.Name;
            if (!this.logFilter.isTimeLegal)
            {
                return;
            }
            puLoginLog.iOnlineTime = this.logFilter.getFilterInfo().timeSlice.startTime;
            puLoginLog.iOfflineTime = this.logFilter.getFilterInfo().timeSlice.endTime;
            this.sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_PU_LOGIN_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
        }
        /// <summary>
        /// The latest filter of each kind. sndRequire marshals the one matching the search type, so
        /// each must be filled before its search type is sent, including for later page requests.
        /// </summary>
        BVSearchLogAdapt.GARNEMEX_Search_DialogLog ChannelLog;
        BVSearchLogAdapt.GARNEMEX_Search_OperateLog OperateLog;
        BVSearchLogAdapt.GARNEMEX_Search_CULoginLog cuLoginLog;
        BVSearchLogAdapt.GARNEMEX_Search_PULoginLog puLoginLog;
        /// <summary>
        /// Sends one page of a log search. page becomes the request position and iCount the number
        /// of rows. The filter used is whichever field matches index, and any other index returns
        /// without sending.
        /// </summary>
        public void sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE index, int page, int iCount)
        {
            // The result control is put into the main panel only when it is not already there, so
            // repeated page requests leave the panel alone.
            if (!m_globalParam.globalPage.panelMainPage.Contains(m_globalParam.globalPage.logQurryResult))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.logQurryResult);
            }

            // Registered once, so ShowLogQurryResult can request further pages through this method
            // with the same filter fields.
            if (m_globalParam.globalPage.logQurryResult.sendRequire == null)
            {
                m_globalParam.globalPage.logQurryResult.sendRequire = new SmartEyeManager.ShowLogQurryResult.DeleSendRequire(sndRequire);
            }


            GARNEMEX_Search_Request stRequest;
            stRequest = new GARNEMEX_Search_Request();
            stRequest.pData = GARNEMEX_Search_Request.CreateDataArray() ;///由于marshal中不支持二义性的结构体，将stdata中的联合体用后面声明的结构体来代替作为一个整体的数组，并且将其分开。
            stRequest.stSearchInfo = new GARNEMEX_SearchInfo();
            stRequest.stSearchInfo.iType = ((int)index);
            stRequest.stSearchInfo.iPostition = page;
            stRequest.stSearchInfo.iCount = iCount;
            IntPtr mem = IntPtr.Zero;
            IntPtr pMem = IntPtr.Zero;

            // Each branch marshals its filter into a zeroed unmanaged block, then copies exactly
            // SizeOf(filter) bytes into the start of pData. pData must therefore be at least as
            // long as the largest filter.
            if (index == BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_PU_LOGIN_LOG)
            {
                mem = AllocZeroed(typeof(BVSearchLogAdapt.GARNEMEX_Search_PULoginLog));
                Marshal.StructureToPtr(puLoginLog, mem, false);

                Marshal.Copy(mem, stRequest.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_PULoginLog)));
            }
            else if (index == BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CU_LOGIN_LOG)
            {
                mem = AllocZeroed(typeof(BVSearchLogAdapt.GARNEMEX_Search_CULoginLog));
                Marshal.StructureToPtr(this.cuLoginLog, mem, false);

                Marshal.Copy(mem, stRequest.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_CULoginLog)));
            }
            else if (index == BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_OPERATE_LOG)
            {
                mem = AllocZeroed(typeof(BVSearchLogAdapt.GARNEMEX_Search_OperateLog));
                Marshal.StructureToPtr(this.OperateLog, mem, false);

                Marshal.Copy(mem, stRequest.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_OperateLog)));
            }
            else if (index == BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CHANNEL_LOG)
            {
                // The reserved field is cleared before every channel-log send, including page
                // requests that reuse an older filter.
                this.ChannelLog.setReserved = 0;
                mem = AllocZeroed(typeof(BVSearchLogAdapt.GARNEMEX_Search_DialogLog));
                Marshal.StructureToPtr(this.ChannelLog, mem, false);

                Marshal.Copy(mem, stRequest.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_DialogLog)));
            }

            // mem stays zero only when index matched none of the four types, and in that case
            // nothing is sent.
            if (mem == IntPtr.Zero)
            {
                return;
            }
            pMem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            Marshal.StructureToPtr(stRequest, pMem, false);
            // The call uses DefaultSession.session, so a default session must exist whenever a
            // search is sent.
            BVSearchLogAdapt.ManagedLayer_SearchLog( m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, pMem);
			// Both blocks are freed as soon as the call returns, so they are valid only for the
			// duration of that call.
			Marshal.FreeHGlobal(pMem);
            Marshal.FreeHGlobal(mem);
        }

        /// <summary>
        /// A filter block that starts zeroed: Mono's marshaller leaves the bytes of a null array
        /// field as they were, and the server read them as the ID to match.
        /// </summary>
        private static IntPtr AllocZeroed(Type type)
        {
            // AllocHGlobal does not clear memory, so a zero array of the marshalled size is copied
            // in. The caller owns the block and frees it with FreeHGlobal.
            byte[] zeros = new byte[Marshal.SizeOf(type)];
            IntPtr mem = Marshal.AllocHGlobal(zeros.Length);
            Marshal.Copy(zeros, 0, mem, zeros.Length);
            return mem;
        }

        /// <summary>
        /// Runs on every mouse button. Clicks on empty space are ignored. For a node, it rebuilds
        /// the context menu for that node's kind, attaches it to the node and selects the node, so
        /// the menu handlers read the clicked node through SelectedNode.
        /// </summary>
        private void treeViewPuList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode tn = treeViewPuList.GetNodeAt(e.X, e.Y);
            if (tn == null) return;

            this.contextMenuStripPuList.Items.Clear();
            // Session nodes get only the monthly report item, enabled when the root has at least
            // one PU child and disabled otherwise.
            if ((int)(TREE_NODE_TYPE)tn.Tag == (int)TREE_NODE_TYPE.SESSION)
            {
                this.contextMenuStripPuList.Items.Add(m_puOnlineTimeReportMenuItem);
                if (this.treeViewPuList.Nodes.Count > 0 &&
                    this.treeViewPuList.Nodes[0] != null &&
                    this.treeViewPuList.Nodes[0].Nodes.Count > 0)
                {
                    m_puOnlineTimeReportMenuItem.Enabled = true;//数据已经有了，可以导出月报表了，此菜单不再灰显。
                }
                else
                {
                    m_puOnlineTimeReportMenuItem.Enabled = false;//此时还没有数据不能导出月报表菜单项，灰显。
                }
            }
            // PU nodes get the PU login, PU operation and PU channel items, and device nodes get
            // the channel operation-log and channel-log items.
            if ((TREE_NODE_TYPE)tn.Tag == TREE_NODE_TYPE.PU)
            {
                this.contextMenuStripPuList.Items.Add(this.puMenuItemPu);
                this.contextMenuStripPuList.Items.Add(this.puOperation);
                this.contextMenuStripPuList.Items.Add(this.puMenuItemPuChannel);
            }
            else if ((TREE_NODE_TYPE)tn.Tag == TREE_NODE_TYPE.PU_DEVICE)
            {
                this.contextMenuStripPuList.Items.Add(this.puMenuItemChannelOperationLog);
                this.contextMenuStripPuList.Items.Add(this.puMenuItemChannelLog);
            }
            tn.ContextMenuStrip = contextMenuStripPuList;
            treeViewPuList.SelectedNode = tn;
        }

      
        /// <summary>
        /// Rebinds logFilter's search tree to the tree on the newly selected tab, passing true only
        /// for the user tree. On the advanced tab the tree stays null and null is passed. The root
        /// of the bound tree is expanded.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //update tree
            TreeView tree = null;
            bool userTree = false;
            if (this.tabControlLogQuery.SelectedTab == this.tabPagePu)
            {
                tree = this.treeViewPuList;
                userTree = false;
            }

            if (this.tabControlLogQuery.SelectedTab == this.tabPageUser)
            {
                tree = this.treeViewUserInfo;
                userTree = true;
            }

            this.logFilter.m_SearchTree.SetTree(tree, userTree);
            if (tree != null && tree.Nodes.Count != 0)
            {
                tree.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Every user-tree node is cast to TreeNodeUsrType. A right click selects the node under
        /// the cursor so the CU menu handlers read it. A right click on empty space sets
        /// SelectedNode to null, and those handlers then return early.
        /// </summary>
        private void treeViewUserInfo_MouseDown(object sender, MouseEventArgs e)
        {
            UserManageLeftSetting.TreeNodeUsrType node = (UserManageLeftSetting.TreeNodeUsrType)this.treeViewUserInfo.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                treeViewUserInfo.SelectedNode =node;
            }
        }

        /// <summary>
        /// Applies the localized strings and font to this control and its children.
        /// </summary>
        private void changeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);

        }
 
        void showEnterError()

        {
 
            MessageBox.Show(MultiLanguage.ConvertString("LogManageLeftSetting", "StrEnterError", "Enter error, please repeat"));
 
        }

        /// <summary>
        /// Validates TargetIndex as an integer before anything else. A non-integer, e.g. "abc", is
        /// replaced by "-1", the box is focused and the whole search is abandoned, whichever log
        /// type is chosen. The radio buttons share tabPageAdvanced, so one branch below runs.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {

            try
            {
                string s = textBoxTargetIndex.Text;

                int i = int.Parse(s);

            }
            catch (Exception exp)
            {
                textBoxTargetIndex.Focus();
                textBoxTargetIndex.Text = "-1" ;
                return;
 
            }

            if (this.radioButtonPuLogin .Checked)
            {
                m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.PULOGINLOG);
                // The PU login filter starts from default and takes the target-id box as the PU
                // id.
                puLoginLog = default(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_PULoginLog);
                puLoginLog.puID = this.textBoxtargetid.Text.Trim();
                puLoginLog.iOnlineTime = logFilter.getFilterInfo().timeSlice.startTime;
                puLoginLog.iOfflineTime = logFilter.getFilterInfo().timeSlice.endTime;
                sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_PU_LOGIN_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);

            }
            if (this.radioButtonCuLogin.Checked)
            {
                m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.CULOGINLOG);
                    // The CU login filter is recreated, with the user-name box as userName and the
                    // time range from logFilter.
                    cuLoginLog = new BVSearchLogAdapt.GARNEMEX_Search_CULoginLog();
                    cuLoginLog.userName = this.textBoxUserName.Text.Trim();
                cuLoginLog.iOnlineTime = logFilter.getFilterInfo().timeSlice.startTime;
                cuLoginLog.iOfflineTime = logFilter.getFilterInfo().timeSlice.endTime;

                sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CU_LOGIN_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);

            }
            if (this.radioButtonOperation.Checked)
            {
                m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.OPERATELOG);
                // Operate-log search built from every advanced field, with the times in iResult
                // (end) and iOperateTime (start).
                OperateLog = new BVSearchLogAdapt.GARNEMEX_Search_OperateLog();
                OperateLog.iResult = logFilter.getFilterInfo().timeSlice.endTime;
                OperateLog.iOperateTime = logFilter.getFilterInfo().timeSlice.startTime;


                OperateLog.sourseID = this.textBoxSourceId.Text.Trim();


                OperateLog.targetID = this.textBoxtargetid.Text.Trim();


                OperateLog.targetIndex = this.textBoxTargetIndex.Text.Trim();


                OperateLog.userName = this.textBoxUserName.Text.Trim();

                // An empty or non-integer sub-method becomes 0.
                if (!int.TryParse(this.textBoxSubMethod.Text.Trim(), out OperateLog.iSubMethod))
                {
                    this.OperateLog.iSubMethod = 0;
                }

                sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_OPERATE_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
            }
            // The channel log maps target id to puID and target index to channelIndex, and also
            // sends source id and user name.
            if (this.radioButtonChannel.Checked)
            {
                //PreWork
                if (this.textBoxUserName.Text.Trim() == "" && this.textBoxTargetIndex.Text.Trim() == "" && this.textBoxtargetid.Text.Trim() == "")
                {
                    showEnterError();
                    return;
                }
                m_globalParam.globalPage.logQurryResult.clearTable(ShowLogQurryResult.iType.DIALOGLOG);
                ChannelLog = default(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_DialogLog);
                ChannelLog.iopenTime = logFilter.getFilterInfo().timeSlice.startTime;
                ChannelLog.icloseTime = logFilter.getFilterInfo().timeSlice.endTime;


                ChannelLog.sourceID = this.textBoxSourceId.Text.Trim();


                ChannelLog.puID = this.textBoxtargetid.Text.Trim();


                ChannelLog.channelIndex = this.textBoxTargetIndex.Text.Trim();


                ChannelLog.userName = this.textBoxUserName.Text.Trim();

                sndRequire(BVSDKAdapter.GARNEMEX_SEARCH_TYPE.SEARCH_CHANNEL_LOG, 0, m_globalParam.globalPage.logQurryResult.iCountPerResult);
            }
        }

        /// <summary>
        /// Adds the advanced tab for group admins when it is missing. A non-admin call leaves the
        /// tab as it is.
        /// </summary>
        internal void onGetCurrentUserInfo(UserGroupInfo.UserInfo userInfo)
        {
            if (userInfo.groupAdmin)
            {
                if (!this.tabControlLogQuery.TabPages.Contains(tabPageAdvanced))
                {
                    this.tabControlLogQuery.TabPages.Add(tabPageAdvanced); 
                }
                else
                {
                    return;
                }
                  
            }
        }

        /// <summary>
        ///  create search pu list...
        /// </summary>
        /// <param name="session"></param>
        /// <param name="newPuList"></param>
        public void CreateSearchPuList(CuSession.Session session, ArrayList newPuList,bool bFirstResult)
        {
            // Requires a default session but loads from the session argument. The first result
            // rebuilds the tree, and later results only append. FirstLoadPuList makes its own
            // BeginUpdate/EndUpdate pair inside this one, and TreeView nests such pairs, resuming
            // drawing at the outer EndUpdate.
            CuSession.Session defaultSession = m_globalParam.garnemexSession.DefaultSession;
            if (defaultSession == null)
            {
                return;
            }

            if (bFirstResult)
            {
                this.treeViewPuList.BeginUpdate();
                FirstLoadPuList(session);
                this.treeViewPuList.EndUpdate();
            }
            else
            {
                this.treeViewPuList.BeginUpdate();
                LoadNewPuList(session,newPuList);
                this.treeViewPuList.EndUpdate();

            }
        }


        /// <summary>
        /// Load the pu list into the tree.第一次请求
        /// </summary>
        /// <param name="session"></param>
        public void FirstLoadPuList(CuSession.Session session)
        {
            //create a pu list tree node if not exist
            if (this.treeViewPuList.Nodes.Count == 0)
            {
                // Same steps as CreatePuListTree, but for the given session, which must not be
                // null.
                createSessionNode();
            }
            SessionRoot.Nodes.Clear();

            puList = session.puList;
            this.treeViewPuList.BeginUpdate();
            for (int i = 0; i < puList.Count; ++i)
            {
                CuSession.Pu pu = (CuSession.Pu)puList[i];
                this.addPuNode(pu);
            }
            SessionRoot.Expand();
            this.treeViewPuList.Sort();
            this.treeViewPuList.EndUpdate();
        }

        /// <summary>
        /// 之后load只增加
        /// </summary>
        /// <param name="session"></param>
        /// <param name="newPuList"></param>
        public void LoadNewPuList(CuSession.Session session, ArrayList newPuList)
        {
            // Append only. Nothing is removed or matched, so a PU already in the tree gets a
            // second node. A null session, a null list or an empty list is ignored.
            if (session == null || newPuList == null || newPuList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < newPuList.Count; ++i)
            {
                CuSession.Pu pu = (CuSession.Pu)newPuList[i];
                puList = session.puList;
                this.addPuNode(pu);
            }
        }
   
        /// <summary>
        /// Ensures every known group has a node in the user tree, creating parent chains as needed.
        /// </summary>
        internal void refreshUsrGroupTree()
        {
            foreach (UserGroupInfo.GroupInfo group in m_globalParam.userGroupInfo.m_groupList)
            {
                onGetGroupInfo(group);
            }
        }

        /// <summary>
        /// A null or empty user list does nothing, even for the first page. The first page clears
        /// the root and rebuilds every group from m_groupList, with addGroupNode adding the users
        /// those groups already hold. Later pages append each listed user under its group's stored
        /// node, skipping users with no group or no node.
        /// </summary>
        public void loadSearchUserList(ArrayList userList, bool bFirst)
        {
            if (userList == null || userList.Count <= 0)
            {
                return;
            }

            if (bFirst)
            {
                if (treeViewUserInfo.Nodes.Count == 0)
                {
                    addSessionNodeUser();
                }

                SessionRootNode.Nodes.Clear();

                for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; ++i)
                {
                    UserGroupInfo.GroupInfo group = (UserGroupInfo.GroupInfo)m_globalParam.userGroupInfo.m_groupList[i];
                    this.treeViewUserInfo.BeginUpdate();
                    addGroupNode(SessionRootNode.Nodes, group);
                    this.treeViewUserInfo.EndUpdate();
                }
            }
            else
            {
                for (int i = 0; i < userList.Count; ++i)
                {
                    UserGroupInfo.UserInfo user = (UserGroupInfo.UserInfo)userList[i];
                    if (user.groupInfo != null 
                        && user.groupInfo.logUserNode != null)
                    {
                        UserManageLeftSetting.TreeNodeUsrType group = (UserManageLeftSetting.TreeNodeUsrType)user.groupInfo.logUserNode;
                        this.treeViewUserInfo.BeginUpdate();
                        addUserNode(group.Nodes, user);
                        this.treeViewUserInfo.EndUpdate();
                    }
                }
            }

            SessionRootNode.Expand();
        }

        /// <summary>
        /// Owner-draws PU tree text. Split with a char array breaks on each of '[', '|' and ']' and
        /// drops empties. Example: "Cam[|](def)" gives ["Cam", "(def)"], where the first is drawn
        /// black and the second gray, starting 5 px before the first's measured end. Text is
        /// centred vertically: with a 20 px row and a 12 px text height the offset is 4.
        /// </summary>
        private void treeViewPuList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }

            //获取要显示的文本内容
            string seg = @"[|]";
            char[] capChar = seg.ToCharArray();
            string[] sText = e.Node.Text.Split(capChar, StringSplitOptions.RemoveEmptyEntries);
            Font nodeFont = this.treeViewPuList.Font;
            SizeF sizeText = e.Graphics.MeasureString(sText[0], nodeFont);

            PointF pointText;
            pointText = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            if (sText.Length > 1)
            {
                //绘制默认文本
                e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                //绘制子文本
                e.Graphics.DrawString(sText[1], nodeFont, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
            }
            else
            {
                // For single-piece text, a root is drawn black only when its bounds start right of
                // 0. A child is drawn only when indented past its parent, gray for a PU and black
                // otherwise. Otherwise nothing is drawn.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                    }
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        if ((TREE_NODE_TYPE)e.Node.Tag == TREE_NODE_TYPE.PU)
                        {
                            e.Graphics.DrawString(sText[0], nodeFont, Brushes.Gray, pointText);
                        }
                        else
                        {
                            e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same splitting and placement as the PU tree, but two-piece text is drawn only when the
        /// node is indented past its parent. Single-piece children are always black.
        /// </summary>
        private void treeViewUserInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            //获取要显示的文本内容
            string seg = @"[|]";
            char[] capChar = seg.ToCharArray();
            string[] sText = e.Node.Text.Split(capChar, StringSplitOptions.RemoveEmptyEntries);
            Font nodeFont = this.treeViewUserInfo.Font;
            SizeF sizeText = e.Graphics.MeasureString(sText[0], nodeFont);
            PointF pointText;
            pointText = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            if (sText.Length > 1)
            {
                if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    //绘制默认文本
                    e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                    //绘制子文本
                    e.Graphics.DrawString(sText[1], nodeFont, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
                }
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                    }
                }

                if (e.Node.Parent != null)
                {
                    if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                    {
                        e.Graphics.DrawString(sText[0], nodeFont, Brushes.Black, pointText);
                    }
                }
            }
        }

        /// <summary>
        /// Owns the designer image list and context menus, and is disposed with this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. logFilter is docked at the top (83 px high) and the tab control sits
        /// below it at y = 83. Both trees owner-draw their text through the DrawNode handlers. The
        /// advanced tab built here is detached again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlLogQuery = new System.Windows.Forms.TabControl();
            this.tabPagePu = new System.Windows.Forms.TabPage();
            this.treeViewPuList = new System.Windows.Forms.TreeView();
            this.imageListPuDevice = new System.Windows.Forms.ImageList(this.components);
            this.tabPageUser = new System.Windows.Forms.TabPage();
            this.treeViewUserInfo = new System.Windows.Forms.TreeView();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.textBoxSubMethod = new System.Windows.Forms.TextBox();
            this.labelSubMethod = new System.Windows.Forms.Label();
            this.textBoxtargetid = new System.Windows.Forms.TextBox();
            this.labeltargetid = new System.Windows.Forms.Label();
            this.textBoxSourceId = new System.Windows.Forms.TextBox();
            this.labelsourceid = new System.Windows.Forms.Label();
            this.radioButtonPuLogin = new System.Windows.Forms.RadioButton();
            this.textBoxTargetIndex = new System.Windows.Forms.TextBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelTargetIndex = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.radioButtonChannel = new System.Windows.Forms.RadioButton();
            this.radioButtonOperation = new System.Windows.Forms.RadioButton();
            this.radioButtonCuLogin = new System.Windows.Forms.RadioButton();
            this.contextMenuStripPuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPu = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cuLoginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CuOperationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripUsrGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.logFilter = new LogFilter();
            this.tabControlLogQuery.SuspendLayout();
            this.tabPagePu.SuspendLayout();
            this.tabPageUser.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.contextMenuStripPuList.SuspendLayout();
            this.contextMenuStripUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlLogQuery
            // 
            this.tabControlLogQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlLogQuery.Controls.Add(this.tabPagePu);
            this.tabControlLogQuery.Controls.Add(this.tabPageUser);
            this.tabControlLogQuery.Controls.Add(this.tabPageAdvanced);
            this.tabControlLogQuery.Location = new System.Drawing.Point(0, 83);
            this.tabControlLogQuery.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tabControlLogQuery.Name = "tabControlLogQuery";
            this.tabControlLogQuery.SelectedIndex = 0;
            this.tabControlLogQuery.Size = new System.Drawing.Size(260, 650);
            this.tabControlLogQuery.TabIndex = 1;
            this.tabControlLogQuery.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPagePu
            // 
            this.tabPagePu.Controls.Add(this.treeViewPuList);
            this.tabPagePu.Location = new System.Drawing.Point(4, 22);
            this.tabPagePu.Name = "tabPagePu";
            this.tabPagePu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePu.Size = new System.Drawing.Size(252, 627);
            this.tabPagePu.TabIndex = 0;
            this.tabPagePu.Text = "  Pu";
            this.tabPagePu.UseVisualStyleBackColor = true;
            // 
            // treeViewPuList
            // 
            this.treeViewPuList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewPuList.ImageIndex = 0;
            this.treeViewPuList.ImageList = this.imageListPuDevice;
            this.treeViewPuList.ItemHeight = 20;
            this.treeViewPuList.Location = new System.Drawing.Point(0, 0);
            this.treeViewPuList.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.treeViewPuList.Name = "treeViewPuList";
            this.treeViewPuList.SelectedImageIndex = 0;
            this.treeViewPuList.Size = new System.Drawing.Size(256, 627);
            this.treeViewPuList.StateImageList = this.imageListPuDevice;
            this.treeViewPuList.TabIndex = 0;
            this.treeViewPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuList_DrawNode);
            this.treeViewPuList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPuList_NodeMouseClick);
            this.treeViewPuList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewPuList_MouseDown);
            // 
            // imageListPuDevice
            // 
            this.imageListPuDevice.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListPuDevice.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListPuDevice.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabPageUser
            // 
            this.tabPageUser.Controls.Add(this.treeViewUserInfo);
            this.tabPageUser.Location = new System.Drawing.Point(4, 22);
            this.tabPageUser.Name = "tabPageUser";
            this.tabPageUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUser.Size = new System.Drawing.Size(252, 627);
            this.tabPageUser.TabIndex = 1;
            this.tabPageUser.Text = " User";
            this.tabPageUser.UseVisualStyleBackColor = true;
            // 
            // treeViewUserInfo
            // 
            this.treeViewUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewUserInfo.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUserInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewUserInfo.ItemHeight = 20;
            this.treeViewUserInfo.Location = new System.Drawing.Point(0, 0);
            this.treeViewUserInfo.Name = "treeViewUserInfo";
            this.treeViewUserInfo.Size = new System.Drawing.Size(253, 627);
            this.treeViewUserInfo.TabIndex = 1;
            this.treeViewUserInfo.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewUserInfo_DrawNode);
            this.treeViewUserInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewUserInfo_MouseDown);
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.AutoScroll = true;
            this.tabPageAdvanced.Controls.Add(this.textBoxSubMethod);
            this.tabPageAdvanced.Controls.Add(this.labelSubMethod);
            this.tabPageAdvanced.Controls.Add(this.textBoxtargetid);
            this.tabPageAdvanced.Controls.Add(this.labeltargetid);
            this.tabPageAdvanced.Controls.Add(this.textBoxSourceId);
            this.tabPageAdvanced.Controls.Add(this.labelsourceid);
            this.tabPageAdvanced.Controls.Add(this.radioButtonPuLogin);
            this.tabPageAdvanced.Controls.Add(this.textBoxTargetIndex);
            this.tabPageAdvanced.Controls.Add(this.textBoxUserName);
            this.tabPageAdvanced.Controls.Add(this.labelTargetIndex);
            this.tabPageAdvanced.Controls.Add(this.labelUserName);
            this.tabPageAdvanced.Controls.Add(this.buttonSearch);
            this.tabPageAdvanced.Controls.Add(this.radioButtonChannel);
            this.tabPageAdvanced.Controls.Add(this.radioButtonOperation);
            this.tabPageAdvanced.Controls.Add(this.radioButtonCuLogin);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Size = new System.Drawing.Size(252, 624);
            this.tabPageAdvanced.TabIndex = 2;
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // textBoxSubMethod
            // 
            this.textBoxSubMethod.Location = new System.Drawing.Point(82, 137);
            this.textBoxSubMethod.Name = "textBoxSubMethod";
            this.textBoxSubMethod.Size = new System.Drawing.Size(121, 21);
            this.textBoxSubMethod.TabIndex = 16;
            // 
            // labelSubMethod
            // 
            this.labelSubMethod.AutoSize = true;
            this.labelSubMethod.Location = new System.Drawing.Point(13, 140);
            this.labelSubMethod.Name = "labelSubMethod";
            this.labelSubMethod.Size = new System.Drawing.Size(77, 12);
            this.labelSubMethod.TabIndex = 15;
            this.labelSubMethod.Text = "iSubMethod：";
            // 
            // textBoxtargetid
            // 
            this.textBoxtargetid.Location = new System.Drawing.Point(82, 36);
            this.textBoxtargetid.Name = "textBoxtargetid";
            this.textBoxtargetid.Size = new System.Drawing.Size(121, 21);
            this.textBoxtargetid.TabIndex = 14;
            // 
            // labeltargetid
            // 
            this.labeltargetid.AutoSize = true;
            this.labeltargetid.Location = new System.Drawing.Point(19, 39);
            this.labeltargetid.Name = "labeltargetid";
            this.labeltargetid.Size = new System.Drawing.Size(65, 12);
            this.labeltargetid.TabIndex = 13;
            this.labeltargetid.Text = "targetid：";
            // 
            // textBoxSourceId
            // 
            this.textBoxSourceId.Location = new System.Drawing.Point(82, 9);
            this.textBoxSourceId.Name = "textBoxSourceId";
            this.textBoxSourceId.Size = new System.Drawing.Size(121, 21);
            this.textBoxSourceId.TabIndex = 12;
            // 
            // labelsourceid
            // 
            this.labelsourceid.AutoSize = true;
            this.labelsourceid.Location = new System.Drawing.Point(19, 12);
            this.labelsourceid.Name = "labelsourceid";
            this.labelsourceid.Size = new System.Drawing.Size(65, 12);
            this.labelsourceid.TabIndex = 11;
            this.labelsourceid.Text = "sourceid：";
            // 
            // radioButtonPuLogin
            // 
            this.radioButtonPuLogin.AutoSize = true;
            this.radioButtonPuLogin.Location = new System.Drawing.Point(130, 183);
            this.radioButtonPuLogin.Name = "radioButtonPuLogin";
            this.radioButtonPuLogin.Size = new System.Drawing.Size(71, 16);
            this.radioButtonPuLogin.TabIndex = 10;
            this.radioButtonPuLogin.Text = "Pu Login";
            this.radioButtonPuLogin.UseVisualStyleBackColor = true;
            // 
            // textBoxTargetIndex
            // 
            this.textBoxTargetIndex.Location = new System.Drawing.Point(103, 63);
            this.textBoxTargetIndex.Name = "textBoxTargetIndex";
            this.textBoxTargetIndex.Size = new System.Drawing.Size(100, 21);
            this.textBoxTargetIndex.TabIndex = 9;
            this.textBoxTargetIndex.Text = "-1";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(80, 110);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(121, 21);
            this.textBoxUserName.TabIndex = 7;
            // 
            // labelTargetIndex
            // 
            this.labelTargetIndex.AutoSize = true;
            this.labelTargetIndex.Location = new System.Drawing.Point(13, 66);
            this.labelTargetIndex.Name = "labelTargetIndex";
            this.labelTargetIndex.Size = new System.Drawing.Size(83, 12);
            this.labelTargetIndex.TabIndex = 6;
            this.labelTargetIndex.Text = "TargetIndex：";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(17, 113);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(65, 12);
            this.labelUserName.TabIndex = 4;
            this.labelUserName.Text = "UserName：";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(21, 260);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(200, 27);
            this.buttonSearch.TabIndex = 3;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // radioButtonChannel
            // 
            this.radioButtonChannel.AutoSize = true;
            this.radioButtonChannel.Location = new System.Drawing.Point(130, 206);
            this.radioButtonChannel.Name = "radioButtonChannel";
            this.radioButtonChannel.Size = new System.Drawing.Size(65, 16);
            this.radioButtonChannel.TabIndex = 2;
            this.radioButtonChannel.Text = "Channel";
            this.radioButtonChannel.UseVisualStyleBackColor = true;
            // 
            // radioButtonOperation
            // 
            this.radioButtonOperation.AutoSize = true;
            this.radioButtonOperation.Location = new System.Drawing.Point(21, 206);
            this.radioButtonOperation.Name = "radioButtonOperation";
            this.radioButtonOperation.Size = new System.Drawing.Size(77, 16);
            this.radioButtonOperation.TabIndex = 1;
            this.radioButtonOperation.Text = "Operation";
            this.radioButtonOperation.UseVisualStyleBackColor = true;
            // 
            // radioButtonCuLogin
            // 
            this.radioButtonCuLogin.AutoSize = true;
            this.radioButtonCuLogin.Checked = true;
            this.radioButtonCuLogin.Location = new System.Drawing.Point(21, 183);
            this.radioButtonCuLogin.Name = "radioButtonCuLogin";
            this.radioButtonCuLogin.Size = new System.Drawing.Size(71, 16);
            this.radioButtonCuLogin.TabIndex = 0;
            this.radioButtonCuLogin.TabStop = true;
            this.radioButtonCuLogin.Text = "Cu Login";
            this.radioButtonCuLogin.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripPuList
            // 
            this.contextMenuStripPuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPu});
            this.contextMenuStripPuList.Name = "contextMenuStripPuList";
            this.contextMenuStripPuList.Size = new System.Drawing.Size(117, 26);
            // 
            // toolStripMenuItemPu
            // 
            this.toolStripMenuItemPu.Name = "toolStripMenuItemPu";
            this.toolStripMenuItemPu.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItemPu.Text = "Pu Log";
            // 
            // contextMenuStripUser
            // 
            this.contextMenuStripUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cuLoginMenuItem,
            this.CuOperationMenuItem});
            this.contextMenuStripUser.Name = "contextMenuStripUserInfo";
            this.contextMenuStripUser.Size = new System.Drawing.Size(155, 48);
            // 
            // cuLoginMenuItem
            // 
            this.cuLoginMenuItem.Name = "cuLoginMenuItem";
            this.cuLoginMenuItem.Size = new System.Drawing.Size(154, 22);
            this.cuLoginMenuItem.Text = "Cu Login";
            // 
            // CuOperationMenuItem
            // 
            this.CuOperationMenuItem.Name = "CuOperationMenuItem";
            this.CuOperationMenuItem.Size = new System.Drawing.Size(154, 22);
            this.CuOperationMenuItem.Text = "Cu Operation";
            // 
            // contextMenuStripUsrGroup
            // 
            this.contextMenuStripUsrGroup.Name = "contextMenuStripUsrGroup";
            this.contextMenuStripUsrGroup.Size = new System.Drawing.Size(61, 4);
            // 
            // logFilter
            // 
            this.logFilter.AutoSize = true;
            this.logFilter.BackColor = System.Drawing.SystemColors.Control;
            this.logFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.logFilter.Location = new System.Drawing.Point(0, 0);
            this.logFilter.Name = "logFilter";
            this.logFilter.Size = new System.Drawing.Size(260, 83);
            this.logFilter.TabIndex = 0;
            // 
            // LogManageLeftSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.tabControlLogQuery);
            this.Controls.Add(this.logFilter);
            this.Name = "LogManageLeftSetting";
            this.Size = new System.Drawing.Size(260, 736);
            this.tabControlLogQuery.ResumeLayout(false);
            this.tabPagePu.ResumeLayout(false);
            this.tabPageUser.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            this.contextMenuStripPuList.ResumeLayout(false);
            this.contextMenuStripUser.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The designer's own list, which initialImageList replaces on treeViewPuList with the
        /// shared list.
        /// </summary>
        private System.Windows.Forms.ImageList imageListPuDevice;
        /// <summary>
        /// Supplies the time slice, the time-legality check and the search tree binding used by
        /// every search.
        /// </summary>
        public LogFilter logFilter;
        private System.Windows.Forms.TabControl tabControlLogQuery;
        private System.Windows.Forms.TabPage tabPagePu;
        private System.Windows.Forms.TabPage tabPageUser;
        private System.Windows.Forms.TreeView treeViewPuList;
        private System.Windows.Forms.TreeView treeViewUserInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPuList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUser;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUsrGroup;
        private System.Windows.Forms.ToolStripMenuItem cuLoginMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CuOperationMenuItem;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.RadioButton radioButtonCuLogin;
        private System.Windows.Forms.RadioButton radioButtonChannel;
        private System.Windows.Forms.RadioButton radioButtonOperation;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Button buttonSearch;
        /// <summary>
        /// Starts as "-1", and buttonSearch_Click resets it to "-1" whenever it is not an integer.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxTargetIndex;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelTargetIndex;
        private System.Windows.Forms.RadioButton radioButtonPuLogin;
        private System.Windows.Forms.TextBox textBoxtargetid;
        private System.Windows.Forms.Label labeltargetid;
        private System.Windows.Forms.TextBox textBoxSourceId;
        private System.Windows.Forms.Label labelsourceid;
        private System.Windows.Forms.TextBox textBoxSubMethod;
        private System.Windows.Forms.Label labelSubMethod;

    }
}
