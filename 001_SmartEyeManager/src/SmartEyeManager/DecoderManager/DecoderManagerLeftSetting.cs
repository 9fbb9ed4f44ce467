/*
 * Shows the decoder devices of the default session as a tree and turns clicks on it into parameter
 * queries. Their results are handed to pages on globalPage. The tree has one root for the session,
 * device nodes under it, and decoder and display channel nodes under each device; the node's type
 * and online flag choose its icon. The private get* helpers only send a query through BVSDKAdapter
 * and show an error box when it fails. The public on* methods take device objects and pass their
 * data on. m_CurrentDecoderNode is set by clicks and decides whose device info is accepted.
 * createSessionNode must run first, since later steps look under the first root node.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.DecoderManager
{
    public partial class DecoderManagerLeftSetting : UserControl
    {
        /// <summary>
        /// Tree node carrying what the click handler and the lookups need: node type, online flag,
        /// device id and channel index.
        /// </summary>
        public class TreeNodeDecoder : TreeNode
        {
            /// <summary>
            /// The order matters: NodeType stores the integer values 0 to 3, and the click handler
            /// compares them as the literals 1, 2 and 3.
            /// </summary>
            public enum DecoderTreeNodeType
            {
                TREENODE_SESSION,
                TREENODE_DECODER_DEVICE,
                TREENODE_DECODER_CHANNEL,
                TREENODE_DISPLAY_CHANNEL
            }

            //0 代表根服务器节点，1 代表解码器设备节点，2 代表解码通道节点，3 代表显示通道节点
            private int m_iNodeType;
            /// <summary>
            /// 1 means online and 0 offline; channel nodes copy their device's value, and the click
            /// handler stops on 0.
            /// </summary>
            private int m_iOnlineStatus;
            /// <summary>
            /// Device id of a device node, matched case-insensitively by getDecoderNode; session
            /// and channel nodes leave it unset.
            /// </summary>
            private string m_id;
            /// <summary>
            /// Zero-based index within the device's decoder channels or within its display
            /// channels; the two lists count separately.
            /// </summary>
            private int m_iChannelIndex;

            public int NodeType
            {
                get { return m_iNodeType; }
                set { m_iNodeType = value; }
            }

            public int OnlineStatus
            {
                get { return m_iOnlineStatus; }
                set { m_iOnlineStatus = value; }
            }

            public string nodeID
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public int ChannelIndex
            {
                get { return m_iChannelIndex; }
                set { m_iChannelIndex = value; }
            }

            /// <summary>
            /// Every node starts with the session-online icon and ChannelIndex -1, so a node that
            /// is not a channel fails the index &gt;= 0 checks in the channel query methods.
            /// </summary>
            public TreeNodeDecoder(int iType)
            {
                NodeType = iType;
                SelectedImageIndex = ImageIndex = IMAGE_INDEX_SESSION_ONLINE;
                ChannelIndex = -1;
            }
        }

        //解码器管理
        private ManagerGlobalParam m_globalParam = null;
        ///////////////////////////////////////////////////
        //定义界面列表图标变换
        private const int IMAGE_INDEX_SESSION_ONLINE = 0;
        /// <summary>
        /// Indices into imageListDecoderDevice, in the order its designer keys are set, each online
        /// image followed by its offline one.
        /// </summary>
        private const int IMAGE_INDEX_SESSION_OFFLINE = 1;
        private const int IMAGE_INDEX_DECODER_DEVICE_ONLINE = 2;
        private const int IMAGE_INDEX_DECODER_DEVICE_OFFLINE = 3;
        private const int IMAGE_INDEX_DECODER_CHANNEL_ONLINE = 4;
        private const int IMAGE_INDEX_DECODER_CHANNEL_OFFLINE = 5;
        private const int IMAGE_INDEX_DISPLAY_CHANNEL_ONLINE = 6;
        private const int IMAGE_INDEX_DISPLAY_CHANNEL_OFFLINE = 7;

        //当前点击的解码设备节点
        TreeNodeDecoder m_CurrentDecoderNode = null;

        /// <summary>
        /// The sorter is set after InitializeComponent because treeViewDecoder only exists from
        /// then on; onGetDecoderDeviceList sorts with it after each rebuild.
        /// </summary>
        public DecoderManagerLeftSetting(ManagerGlobalParam globalParam)
        {
            this.m_globalParam = globalParam;
            InitializeComponent();
            this.m_searchTree.SetTree(this.treeViewDecoder, false);
            this.treeViewDecoder.TreeViewNodeSorter = new DecoderNodeSort();
        }

        //创建服务器节点
        public void createSessionNode()
        {
            // Without a default session there is no alias to show, so the tree is left unchanged.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The root is replaced only when the tree is empty or the alias differs: a root "A"
            // with alias still "A" keeps all device nodes, while alias "B" clears the tree and
            // leaves a single empty root until the device list is loaded again.
            if (this.treeViewDecoder.Nodes.Count == 0 || this.treeViewDecoder.Nodes[0].Text != this.m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                TreeNodeDecoder sessionNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_SESSION));
                sessionNode.Text = this.m_globalParam.garnemexSession.DefaultSession.Alias;
                sessionNode.SelectedImageIndex = sessionNode.ImageIndex = IMAGE_INDEX_SESSION_ONLINE;

                this.treeViewDecoder.Nodes.Clear();
                this.treeViewDecoder.Nodes.Add(sessionNode);
            }
        }

        //获取服务器节点
        TreeNodeDecoder getSessionNode()
        {
            // Returns the single root, or null before createSessionNode has run or after
            // ClearAllNode.
            if (this.treeViewDecoder.Nodes.Count == 0)
                return null;

            return (TreeNodeDecoder)this.treeViewDecoder.Nodes[0];
        }

        //获取解码设备节点
        TreeNodeDecoder getDecoderNode(CDecoderManage.CDecoderDevice decoderDevice)
        {
            // Linear search over the root's direct children only, so the root must exist; channel
            // nodes are never compared.
            foreach (TreeNodeDecoder node in this.treeViewDecoder.Nodes[0].Nodes)
            {
                if (node.nodeID.Equals(decoderDevice.deviceId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the whole device level from decoderManage.DecoderDeviceList, dropping the old
        /// device and channel nodes first so that repeated calls add no duplicates.
        /// </summary>
        public void onGetDecoderDeviceList()
        {
            //获取服务器节点
            TreeNodeDecoder sessionNode = getSessionNode();
            if (sessionNode == null)
            {
                return;
            }

            sessionNode.Nodes.Clear();
            foreach (CDecoderManage.CDecoderDevice decoderDevice in this.m_globalParam.decoderManage.DecoderDeviceList)
            {
                TreeNodeDecoder deviceNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_DEVICE));
                deviceNode.Name = decoderDevice.deviceId;
                // A device without a name is shown by its id.
                if (decoderDevice.decoderName.Length > 0)
                {
                    deviceNode.Text = decoderDevice.decoderName;
                }
                else
                {
                    deviceNode.Text = decoderDevice.deviceId;
                }
                deviceNode.nodeID = decoderDevice.deviceId;
                deviceNode.ContextMenuStrip = null;
                // The channel icons below follow this flag, so an offline device shows all of its
                // channels as offline.
                deviceNode.OnlineStatus = (decoderDevice.onlineStatus ? 1 : 0);
                deviceNode.SelectedImageIndex = deviceNode.ImageIndex = deviceNode.OnlineStatus == 1 ? IMAGE_INDEX_DECODER_DEVICE_ONLINE : IMAGE_INDEX_DECODER_DEVICE_OFFLINE;
                sessionNode.Nodes.Add(deviceNode);

                //根据解码通道数量创建节点
                TreeNodeDecoder decChanNode;
                // One node is added per decoder channel, then one per display channel. With
                // decChanCount 2 and dispChanCount 1 the children are decoder channels 0 and 1,
                // then display channel 0. A count of zero or less adds none.
                for (int i = 0; i < decoderDevice.decChanCount; i++)
                {
                    decChanNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_CHANNEL));
                    decChanNode.ChannelIndex = i;
                    decChanNode.Text = MultiLanguage.ConvertString("DecoderManagerLeftSetting", "DECODER_CHANNEL", "解码通道") + i.ToString();
                    decChanNode.ContextMenuStrip = null;
                    decChanNode.OnlineStatus = deviceNode.OnlineStatus;
                    decChanNode.SelectedImageIndex = decChanNode.ImageIndex = deviceNode.OnlineStatus == 1 ? IMAGE_INDEX_DECODER_CHANNEL_ONLINE : IMAGE_INDEX_DECODER_CHANNEL_OFFLINE;
                    deviceNode.Nodes.Add(decChanNode);
                }

                //根据显示通道数量创建节点
                TreeNodeDecoder disChanNode;
                for (int i = 0; i < decoderDevice.dispChanCount; i++)
                {
                    disChanNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DISPLAY_CHANNEL));
                    disChanNode.Text = MultiLanguage.ConvertString("DecoderManagerLeftSetting", "DISPLAY_CHANNEL", "显示通道") + i.ToString();
                    disChanNode.ChannelIndex = i;
                    disChanNode.ContextMenuStrip = null;
                    disChanNode.OnlineStatus = deviceNode.OnlineStatus;
                    disChanNode.SelectedImageIndex = disChanNode.ImageIndex = deviceNode.OnlineStatus == 1 ? IMAGE_INDEX_DISPLAY_CHANNEL_ONLINE : IMAGE_INDEX_DISPLAY_CHANNEL_OFFLINE;
                    deviceNode.Nodes.Add(disChanNode);
                }
            }

            // The root is expanded only when at least one device was added.
            if (sessionNode.Nodes.Count > 0)
            {
                sessionNode.Expand();
            }
            this.treeViewDecoder.Sort();
        }

        /// <summary>
        /// Takes device info only for the device node last clicked. It adds that node's channel
        /// nodes if it has none, shows the info, and then requests the device options.
        /// </summary>
        public void onGetDecoderDeviceInfo(CDecoderManage.CDecoderDevice decoderDevice)
        {
            if (decoderDevice == null)
            {
                return;
            }

            //获取当前解码设备节点
            TreeNodeDecoder node = getDecoderNode(decoderDevice);
            if (node == null)
            {
                return;
            }

            //检查是否为当前的解码视频解码设备节点，如果不是，则不处理
            if (node != m_CurrentDecoderNode)
                return;

            if (m_CurrentDecoderNode == null || m_CurrentDecoderNode.nodeID != decoderDevice.deviceId)
            {
                return;
            }

            // Only info for the current device gets this far. Its channels are rebuilt only when
            // it has no children, as after onDecoderDeviceOnlineStatusChange cleared them.
            // Existing channel nodes are kept even if the counts in decoderDevice now differ.
            if (m_CurrentDecoderNode.Nodes.Count == 0)
            {
                //根据解码通道数量创建节点
                TreeNodeDecoder decChanNode;
                for (int i = 0; i < decoderDevice.decChanCount; i++)
                {
                    decChanNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_CHANNEL));
                    decChanNode.ChannelIndex = i;
                    decChanNode.Text = MultiLanguage.ConvertString("DecoderManagerLeftSetting", "DECODER_CHANNEL", "解码通道") + i.ToString();
                    decChanNode.ContextMenuStrip = null;
                    decChanNode.OnlineStatus = m_CurrentDecoderNode.OnlineStatus;
                    decChanNode.SelectedImageIndex = decChanNode.ImageIndex = m_CurrentDecoderNode.OnlineStatus == 1 ? IMAGE_INDEX_DECODER_CHANNEL_ONLINE : IMAGE_INDEX_DECODER_CHANNEL_OFFLINE;
                    m_CurrentDecoderNode.Nodes.Add(decChanNode);
                }

                //根据显示通道数量创建节点
                TreeNodeDecoder disChanNode;
                for (int i = 0; i < decoderDevice.dispChanCount; i++)
                {
                    disChanNode = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DISPLAY_CHANNEL));
                    disChanNode.Text = MultiLanguage.ConvertString("DecoderManagerLeftSetting", "DISPLAY_CHANNEL", "显示通道") + i.ToString();
                    disChanNode.ChannelIndex = i;
                    disChanNode.ContextMenuStrip = null;
                    disChanNode.OnlineStatus = m_CurrentDecoderNode.OnlineStatus;
                    disChanNode.SelectedImageIndex = disChanNode.ImageIndex = m_CurrentDecoderNode.OnlineStatus == 1 ? IMAGE_INDEX_DISPLAY_CHANNEL_ONLINE : IMAGE_INDEX_DISPLAY_CHANNEL_OFFLINE;
                    m_CurrentDecoderNode.Nodes.Add(disChanNode);
                }
            }

            //把解码设备的信息参数显示到界面上
            this.m_globalParam.globalPage.decoderDeviceStartInfo.GetDecoderDevice(decoderDevice);

            // Options are requested only after device info has arrived for the current device, so
            // a click on a device leads to two queries in turn.
            getDecoderDeviceOptions(decoderDevice);
        }

        public void onGetDecoderOptions(CDecoderManage.CDecoderDevice decoderDevice)
        {
            if (decoderDevice == null)
            {
                return;
            }
            this.m_globalParam.globalPage.decoderDeviceStartInfo.GetDecoderOptions(decoderDevice);
        }

        /// <summary>
        /// Looks up one decoder channel's parameters on the device and shows them with the device
        /// id; a negative index or an unknown channel is dropped without a message.
        /// </summary>
        public void onGetDecoderChannelParam(CDecoderManage.CDecoderDevice decoderDevice, int decChanIndex)
        {
            if (decoderDevice == null || decChanIndex < 0)
            {
                return;
            }
            CDecoderManage.CDecoderChannelParam decChanParam = decoderDevice.getDecoderChannelParam(decChanIndex);
            if (decChanParam == null)
            {
                return;
            }
            this.m_globalParam.globalPage.decoderChannelStartInfo.GetDecoderChannelInfo(decoderDevice.deviceId, decChanParam);
        }

        /// <summary>
        /// Same flow as onGetDecoderChannelParam, but for a display channel and its own start-info
        /// page.
        /// </summary>
        public void onGetDisplayChannelParam(CDecoderManage.CDecoderDevice decoderDevice, int disChanIndex)
        {
            if (decoderDevice == null || disChanIndex < 0)
            {
                return;
            }
            CDecoderManage.CDisplayChannelParam disChanParam = decoderDevice.getDisplayChannelParam(disChanIndex);
            if (disChanParam == null)
            {
                return;
            }
            this.m_globalParam.globalPage.displayChannelStartInfo.GetDisplayChannelInfo(decoderDevice.deviceId, disChanParam);
        }

        //点击树形控件响应
        private void treeViewDecoder_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNodeDecoder currNode = (TreeNodeDecoder)e.Node;
            // The main page is cleared before any check, so every click leaves it empty until new
            // data is shown, even a click on the session node or an offline node.
            this.m_globalParam.globalPage.panelMainPage.Controls.Clear();
            //解码设备管理
            if (currNode == null)
            {
                return;
            }
            if (currNode.NodeType == (int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_SESSION))
            {
                //do nothing
            }
            else if (1 == currNode.NodeType) //解码器设备位置
            {
                // Recorded before the online check, so an offline device still becomes the current
                // node, and its later status change clears the page.
                m_CurrentDecoderNode = currNode;
                if (currNode.OnlineStatus == 0)
                {
                    return;
                }
                //获取设备的详细信息
                CDecoderManage.CDecoderDevice decoderDevice = this.m_globalParam.decoderManage.getDecoderDevice(currNode.nodeID);
                if (decoderDevice == null)
                {
                    return;
                }

                this.getDecoderDeviceInfo(decoderDevice);
            }
            else if (2 == currNode.NodeType) //解码通道节点位置
            {
                // A channel node without a parent has no device to query; otherwise the parent
                // device becomes the current node.
                if (currNode.Parent == null)
                {
                    return;
                }

                m_CurrentDecoderNode = (TreeNodeDecoder)(currNode.Parent);
                if (currNode.OnlineStatus == 0)
                {
                    return;
                }

                // The device is found in decoderManage by the parent's id. The query then uses
                // that device's id and the clicked node's ChannelIndex.
                TreeNodeDecoder node = (TreeNodeDecoder)(currNode.Parent);
                //获取设备的详细信息
                CDecoderManage.CDecoderDevice decoderDevice = this.m_globalParam.decoderManage.getDecoderDevice(node.nodeID);
                if (node == null || decoderDevice == null) //查找当前选中的解码设备节点失败回退
                {
                    return;
                }

                //获取解码通道参数
                this.getDecoderChannelInfo(decoderDevice.deviceId, currNode.ChannelIndex);
            }
            else if (3 == currNode.NodeType)//显示通道节点位置
            {
                if (currNode.Parent == null)
                {
                    return;
                }

                m_CurrentDecoderNode = (TreeNodeDecoder)(currNode.Parent);
                if (currNode.OnlineStatus == 0)
                {
                    return;
                }

                TreeNodeDecoder node = (TreeNodeDecoder)(currNode.Parent);
                //获取设备的详细信息
                CDecoderManage.CDecoderDevice decoderDevice = this.m_globalParam.decoderManage.getDecoderDevice(node.nodeID);
                if (node == null || decoderDevice == null) //查找当前选中的解码设备节点失败回退
                {
                    return;
                }

                //获取显示通道参数
                this.getDisplayChannelInfo(decoderDevice.deviceId, currNode.ChannelIndex);
            }
        }

        //获取解码设备详细信息
        void getDecoderDeviceInfo(CDecoderManage.CDecoderDevice decoderDevice)
        {
            // Sends the device-info query on the default session; if the call fails, a localized
            // error box is shown and nothing else changes.
            if (decoderDevice == null)
            {
                return;
            }

            //查询设备信息
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_DecoderGetDeviceInfo(
                this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(decoderDevice.deviceId), 0)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecoderManagerLeftSetting", "GET_DEIVCE_INFO_FAILED", "获取解码器设备详细信息失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        //获取级联解码设备选项参数
        void getDecoderDeviceOptions(CDecoderManage.CDecoderDevice decoderDevice)
        {
            if (null == decoderDevice) //是否已经选择级联解码器设备，不存在则退出
            {
                return;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_DecoderGetOptions(
                this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(decoderDevice.deviceId), 0)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecoderManagerLeftSetting", "GET_DEVICE_OPTIONS_FAILED", "获取解码器设置选项参数息失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        //获取解码通道参数
        void getDecoderChannelInfo(string decoderID, int decoderChaIndex)
        {
            // An empty id or a negative index, such as the -1 of a non-channel node, sends no
            // query.
            if (decoderID.Length == 0 || decoderChaIndex < 0)
            {
                return;
            }

            //查询解码通道参数
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetDecoderChannelParam(
                this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(decoderID), decoderChaIndex, 0)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecoderManagerLeftSetting", "GET_DEC_CHANNELPARAM_FAILED", "获取解码器通道参数失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        //获取显示通道参数
        void getDisplayChannelInfo(string decoderID, int displayChanIndex)
        {

            if (decoderID.Length == 0 || displayChanIndex < 0)
            {
                return;
            }

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetDisplayChannelParam(
                this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(decoderID), displayChanIndex, 0)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecoderManagerLeftSetting", "GET_DIS_CHANNELPARAM_FAILED", "获取显示通道参数失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        //解码器设备上下线状态变化
        public void onDecoderDeviceOnlineStatusChange(CDecoderManage.CDecoderDevice decoderDevice)
        {
            if (decoderDevice == null)
            {
                return;
            }
            // Updates the device node in place, or creates it for a new device, and always drops
            // its channel nodes. They return through onGetDecoderDeviceList or, for the current
            // device, through onGetDecoderDeviceInfo.
            TreeNodeDecoder node = getDecoderNode(decoderDevice);

            bool bAdd = false; //不存在，则添加节点
            if (node == null)
            {
                node = new TreeNodeDecoder((int)(TreeNodeDecoder.DecoderTreeNodeType.TREENODE_DECODER_DEVICE));
                bAdd = true;
            }

            //刷新节点图标
            node.nodeID = decoderDevice.deviceId;
            node.Name = decoderDevice.deviceId;
            node.Text = decoderDevice.decoderName.Length > 0 ? decoderDevice.decoderName : decoderDevice.deviceId;
            node.OnlineStatus = decoderDevice.onlineStatus ? 1 : 0;
            node.SelectedImageIndex = node.ImageIndex = decoderDevice.onlineStatus ? IMAGE_INDEX_DECODER_DEVICE_ONLINE : IMAGE_INDEX_DECODER_DEVICE_OFFLINE;

            //清空通道节点
            node.Nodes.Clear();
            if (bAdd)
            {
                this.treeViewDecoder.Nodes[0].Nodes.Add(node);
            }

           // The page of the current device would show outdated data after a status change, so the
           // main page is cleared.
           if (m_CurrentDecoderNode == node)
           {
               this.m_globalParam.globalPage.panelMainPage.Controls.Clear();
           }
        }

        /// <summary>
        /// 删除所有节点
        /// </summary>
        public void ClearAllNode()
        {
            // The root is removed too, so createSessionNode must run again before devices can be
            // listed.
            this.treeViewDecoder.Nodes.Clear();
        }


        /// <summary>
        /// Applies the localized strings and font once the control has loaded.
        /// </summary>
        private void DecoderManagerLeftSetting_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// 动态语言修改
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
