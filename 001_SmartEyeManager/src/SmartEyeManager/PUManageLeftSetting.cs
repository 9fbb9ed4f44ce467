/*
 * Keeps the left-hand device tree in step with the server: one session root, nested device-group
 * nodes, one node per PU labelled "name[|](id)", and typed child nodes for each PU's channels and
 * ports. Device lists come in through CreatePuListTree, CreateSearchPuList and the batch loaders,
 * and onNotifyPuChannel, onDeletePu and the group callbacks then patch single nodes. Clicking a
 * node docks the matching configuration page into the main panel and queues a NetCommand whose
 * sendFunction calls the SDK. PU totals are kept in m_iPuCount and m_iOnlinePuCount and shown on
 * the quantity bar. Timers page through device and UA searches and re-sort the tree after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.PUControlManager;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading.Tasks;
using System.Text;

namespace SmartEyeManager
{
    /// <summary>
    /// A UserControl that owns treeViewPuInfo and three top-docked helpers: the quantity bar, the
    /// load control and the search box. Nodes are told apart only by the TREE_NODE_TYPE in their
    /// Tag and, for PU and group nodes, by their Name, which holds the PU or group id. Every lookup
    /// further down matches on those two values and nothing else.
    /// </summary>
    public class PUManageLeftSetting : UserControl
    {
        /// <summary>
        /// Indexes into imageListPuDevice. InitializeComponent keys index 12 to DeviceOnline.png
        /// and index 13 to DeviceOffline.png. onNotifyPuChannel builds the icon as 12 plus 0 for
        /// online or 1 for offline, so the offline icon must stay one slot after the online one.
        /// </summary>
        internal const int IMAGE_IDX_PU_DEVICE_ONLINE = 12;
        internal const int IMAGE_IDX_PU_DEVICE_OFFLINE = 13;
        /// <summary>
        /// Icons for the session root. createSessionNode only ever uses the online one, and nothing
        /// here switches the root to the offline icon.
        /// </summary>
        private const int IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;
        private const int IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;
        private const bool bOnlinePuOnTop = true;
        /// <summary>
        /// Folder icon, keyed PuFolder.png, used for every device-group node, whichever method
        /// creates the node.
        /// </summary>
        private const int IMAGE_IDX_REMOTE_PU_GROUP = 28;
        /// <summary>
        /// Checked against TreeNode.Level in toolStripMenuItemAddRemotePuGroup_Click. The session
        /// root is level 0 and a top-level group is level 1. A group at level 4 may still get a
        /// child at level 5, but a group at level 5 is refused.
        /// </summary>
        private const int MAX_GROUP_LEVEL_DEPTH = 5;          // 设备组的深度

        /// <summary>
        /// Shared application state: session data, SDK handle, command sender, main-panel pages and
        /// configuration. Every handler reaches the rest of the program through it. The constructor
        /// assigns it first because InitialTreeViewSortTimer reads its config.
        /// </summary>
        public ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Totals shown by puQuantityShowManageLeft. They are adjusted by hand at every add,
        /// removal and status flip and are never recounted from the tree. Any new path that adds or
        /// removes PU nodes has to adjust them as well.
        /// </summary>
        private int m_iPuCount;
        private int m_iOnlinePuCount;
        /// <summary>
        /// Counts the PUs that AddPuNode skipped because a root-level node with the same id already
        /// existed. The count is only written to the console.
        /// </summary>
        int added = 0;
        /// <summary>
        /// Batch-delete dialog created by ToolStripMenuItemDeleteBatchPu_Click. While its flag is
        /// 1, onDeletePu hands it each removed node.
        /// </summary>
        FormDeleteDevice formDeleteDevice;
        /// <summary>
        /// Comparer assigned to TreeViewNodeSorter. TreeNodeSort and ManualSortDeviceList sort the
        /// whole tree with it.
        /// </summary>
        private PuNodeSortString m_puNodeSortString;

        /// <summary>
        /// The node the user last clicked, or the node last opened through SelectTreeNode. Menu
        /// handlers act on it, and CurrentPuNode and CurrentDeviceNode are derived from it. It is
        /// set back to null when the view is switched off or when the selected PU is deleted.
        /// </summary>
        private TreeNode m_currentNode;
        /// <summary>
        /// Selection captured on click and on AfterSelect. RepositionScrollBar puts it back after a
        /// sort has moved nodes around.
        /// </summary>
        private TreeNode m_selectedNode;
        /// <summary>
        /// First visible node, saved on scroll and on selection so that RepositionScrollBar can
        /// scroll back to it after sorting.
        /// </summary>
        private TreeNode m_topTreeNode;
        /// <summary>
        /// Horizontal scroll offset saved by the HorizontalScroll handler. RepositionScrollBar
        /// replays it through SetHScrollPos after a sort.
        /// </summary>
        private int m_iHorizonPos;
        /// <summary>
        /// 单次定时器
        /// </summary>
        private System.Timers.Timer oneSearchByTimer;

        /// <summary>
        /// 批量检索UA
        /// </summary>
        private System.Timers.Timer searchUAByTimer;
        /// <summary>
        /// One-shot flags for the search throttle. The first tick that sees at least 1000 loaded
        /// and more than 256 still missing raises the interval to 30 s and increments the flag, so
        /// the switch happens only once. disposeTimer and disposeSendGetUATimer reset the flags to
        /// 0.
        /// </summary>
        int firstReachNub = 0;
        int firstReachUANub = 0;

        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread and may touch the tree directly. It
        /// delays a full sort after status changes.
        /// </summary>
        private System.Windows.Forms.Timer m_treeViewSortTimer;

        #region
        /// <summary>
        /// Designer container. It holds the image list and the context menus, and Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public SelraRix.SearchTree m_findTreeNode;
        private ContextMenuStrip contextMenuStripSessionNode;
        private ToolStripMenuItem toolStripMenuItemRefreshPuList;
        private TreeViewScroll treeViewPuInfo;
        private ContextMenuStrip contextMenuStripPuNode;
        private ToolStripMenuItem toolStripMenuItemPuRestart;
        private ToolStripMenuItem toolStripMenuItemDelDevice;
        private ContextMenuStrip contextMenuStripDevice;
        private ToolStripMenuItem toolStripMenuItemRefreshDevice;
        private ToolStripMenuItem toolStripMenuItemGetPuDevice;
        private ToolStripMenuItem toolStripMenuItemCreateRemotePuGroup;
        private ContextMenuStrip contextMenuStripRemotePuGroup;
        private ToolStripMenuItem toolStripMenuItemAddRemotePuGroup;
        private ToolStripMenuItem toolStripMenuItemDelRemotePuGroup;
        private ToolStripMenuItem toolStripMenuItemMovePu2RemoteGroup;
        private ToolStripMenuItem toolStripMenuItemPuGroupUpgrade;
        private ToolStripMenuItem toolStripMenuItemPuUpgrade;
        private ToolStripMenuItem ToolStripMenuItemDeleteBatchPu;
        private SelraRix.LoadPuList loadPuListControl;
        /// <summary>
        /// Static, so all instances share one ImageList. Each InitializeComponent call replaces it
        /// with a new list holding the same 33 images.
        /// </summary>
        public static ImageList imageListPuDevice;
        #endregion

        /// <summary>
        /// Tree node for one port or channel of a PU. Type says what kind of port it is and
        /// PuDeviceIndex says which one. Channel nodes use the channel number as the index; the
        /// other kinds use their position 0, 1, 2 ... in the PU's device list.
        /// </summary>
        public class TreeNodePuDevice : TreeNode
        {
            #region 子节点图片索引
            /// <summary>
            /// Icons for child nodes. Each offline index is its online index plus one, and
            /// updatePuDeviceStatus relies on this when it adds iOffset to the online index.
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

            /// <summary>
            /// 新修改的图标
            /// </summary>
            internal const int IMAGE_IDX_ALERTIN_ONLINE = 29;
            internal const int IMAGE_IDX_ALERTIN_OFFLINE = 30;
            internal const int IMAGE_IDX_ALERTOUT_ONLINE = 31;
            internal const int IMAGE_IDX_ALERTOUT_OFFLINE = 32;
            #endregion
            /// <summary>
            /// Kinds of child node. The values 0–9 also index the _PuDeviceNodePos table built in
            /// updatePuDeviceStatus, so the rows of that table must stay in this order.
            /// </summary>
            public enum PU_DEVICE_TYPE
            {
                CHANNEL = 0,
                VIDEO_IN,
                AUDIO_IN,
                AUDIO_OUT,
                GPS,
                PTZ,
                SERIAL_Port,
                ALERT_IN,
                ALERT_OUT,
                STORAGE,
                /// <summary>
                /// Marks a node whose kind was never set. The constructor gives every node this
                /// value, and updatePuDeviceStatus removes any node that still has it.
                /// </summary>
                DEVICE_END,
                EVECA_PVD_EXTERNAL_DEVICE
            };
            private PU_DEVICE_TYPE m_type;
            /// <summary>
            /// Index of a node whose port number was never set. The constructor pairs it with
            /// DEVICE_END.
            /// </summary>
            internal const int PU_DEVICE_NO_INDEX = -1;
            private int m_index;
            /// <summary>
            /// Serial port id, set only when updatePuDeviceStatus creates a serial node. It is the
            /// channel number from serialInfo, or 65792 plus the port's position when serialInfo
            /// has no entry for that position.
            /// </summary>
            public int tsp_device_index;

            /// <summary>
            /// A fresh node has no kind and no index until its creator sets Type and PuDeviceIndex.
            /// </summary>
            public TreeNodePuDevice()
            {
                m_type = PU_DEVICE_TYPE.DEVICE_END;
                m_index = PU_DEVICE_NO_INDEX;
            }

            public int PuDeviceIndex
            {
                get { return m_index; }
                set { m_index = value; }
            }

            public PU_DEVICE_TYPE Type
            {
                get { return m_type; }
                set { m_type = value; }
            }

            /// <summary>
            /// Orders two child nodes by kind, in the sequence CHANNEL, VIDEO_IN, AUDIO_IN,
            /// AUDIO_OUT, GPS, PTZ, SERIAL_Port, ALERT_IN, ALERT_OUT, STORAGE, and by index within
            /// one kind. Each block answers as soon as either side has its kind, so the kind that
            /// comes first in the list decides: GPS against PTZ returns -1 from the GPS block.
            /// </summary>
            public int CompareNodeType(TreeNodePuDevice newNodeDevice)
            {
                if (Type == PU_DEVICE_TYPE.CHANNEL && newNodeDevice.Type != PU_DEVICE_TYPE.CHANNEL)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.CHANNEL && newNodeDevice.Type == PU_DEVICE_TYPE.CHANNEL)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.CHANNEL && newNodeDevice.Type == PU_DEVICE_TYPE.CHANNEL)
                {
                    // Same kind: the sign of the index difference decides. For example, channel 3
                    // against channel 1 gives 2, so channel 1 sorts first.
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.VIDEO_IN && newNodeDevice.Type != PU_DEVICE_TYPE.VIDEO_IN)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.VIDEO_IN && newNodeDevice.Type == PU_DEVICE_TYPE.VIDEO_IN)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.VIDEO_IN && newNodeDevice.Type == PU_DEVICE_TYPE.VIDEO_IN)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.AUDIO_IN && newNodeDevice.Type != PU_DEVICE_TYPE.AUDIO_IN)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.AUDIO_IN && newNodeDevice.Type == PU_DEVICE_TYPE.AUDIO_IN)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.AUDIO_IN && newNodeDevice.Type == PU_DEVICE_TYPE.AUDIO_IN)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.AUDIO_OUT && newNodeDevice.Type != PU_DEVICE_TYPE.AUDIO_OUT)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.AUDIO_OUT && newNodeDevice.Type == PU_DEVICE_TYPE.AUDIO_OUT)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.AUDIO_OUT && newNodeDevice.Type == PU_DEVICE_TYPE.AUDIO_OUT)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.GPS && newNodeDevice.Type != PU_DEVICE_TYPE.GPS)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.GPS && newNodeDevice.Type == PU_DEVICE_TYPE.GPS)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.GPS && newNodeDevice.Type == PU_DEVICE_TYPE.GPS)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.PTZ && newNodeDevice.Type != PU_DEVICE_TYPE.PTZ)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.PTZ && newNodeDevice.Type == PU_DEVICE_TYPE.PTZ)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.PTZ && newNodeDevice.Type == PU_DEVICE_TYPE.PTZ)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                if (Type == PU_DEVICE_TYPE.SERIAL_Port && newNodeDevice.Type != PU_DEVICE_TYPE.SERIAL_Port)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.SERIAL_Port && newNodeDevice.Type == PU_DEVICE_TYPE.SERIAL_Port)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.SERIAL_Port && newNodeDevice.Type == PU_DEVICE_TYPE.SERIAL_Port)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                // Alert In排在Serial Port的次序之后，STORAGE之前
                if (Type == PU_DEVICE_TYPE.ALERT_IN && newNodeDevice.Type != PU_DEVICE_TYPE.ALERT_IN)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.ALERT_IN && newNodeDevice.Type == PU_DEVICE_TYPE.ALERT_IN)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.ALERT_IN && newNodeDevice.Type == PU_DEVICE_TYPE.ALERT_IN)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                // Alert Out排在Alert In的次序之后，STORAGE之前

                if (Type == PU_DEVICE_TYPE.ALERT_OUT && newNodeDevice.Type != PU_DEVICE_TYPE.ALERT_OUT)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.ALERT_OUT && newNodeDevice.Type == PU_DEVICE_TYPE.ALERT_OUT)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.ALERT_OUT && newNodeDevice.Type == PU_DEVICE_TYPE.ALERT_OUT)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }// STORAGE排在Alert out的次序之后
                if (Type == PU_DEVICE_TYPE.STORAGE && newNodeDevice.Type != PU_DEVICE_TYPE.STORAGE)
                {
                    return -1;
                }
                else if (Type != PU_DEVICE_TYPE.STORAGE && newNodeDevice.Type == PU_DEVICE_TYPE.STORAGE)
                {
                    return 1;
                }
                else if (Type == PU_DEVICE_TYPE.STORAGE && newNodeDevice.Type == PU_DEVICE_TYPE.STORAGE)
                {
                    return PuDeviceIndex - newNodeDevice.PuDeviceIndex;
                }
                // Reached only when neither side has a listed kind, for example two DEVICE_END
                // nodes, which then compare equal.
                return 0;
            }
        }
        /// <summary>
        /// Stored in the Tag of every node this class creates. The many (TREE_NODE_TYPE)node.Tag
        /// casts rely on every node in the tree carrying one.
        /// </summary>
        public enum TREE_NODE_TYPE
        {
            SESSION = 0,
            REMOTE_PU_GROUP,
            PU,
            PU_DEVICE,
        };

        public delegate void DeleTreeViewOperate();
        /// <summary>
        /// Builds a child's default label from its index passed as text. The DefaultName methods of
        /// the Pu* classes have this shape.
        /// </summary>
        private delegate string GetDefaultName(string index);

        /// <summary>
        /// One row of the table that updatePuDeviceStatus walks. A row holds the child kind,
        /// whether that kind gets nodes at all, the slice [iBegin, iEnd) of existing children
        /// holding that kind, the online icon, the PU's device list for the kind, and how to name a
        /// new node. A null name delegate means the channel name is used, or the text is left
        /// empty.
        /// </summary>
        private struct _PuDeviceNodePos
        {
            public TreeNodePuDevice.PU_DEVICE_TYPE type;
            public bool bSupport;
            public int iBegin;
            public int iEnd;
            public int iImageIdx;
            public CuSession.PuDevice puDeviceInfo;
            public GetDefaultName getDefaultName;

            public _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE _type, bool _bSupport, int _iBegin, int _iEnd, int _iImageIdx, CuSession.PuDevice _puDeviceInfo, GetDefaultName _getDefaultName)
            {
                type = _type;
                bSupport = _bSupport;
                iBegin = _iBegin;
                iEnd = _iEnd;
                iImageIdx = _iImageIdx;
                puDeviceInfo = _puDeviceInfo;
                getDefaultName = _getDefaultName;
            }
        }

        /// <summary>
        /// Empties the tree, the quantity bar and the load control, and sets both counters to zero.
        /// The next createSessionNode call, or the next read of SessionRoot, puts the root back.
        /// </summary>
        public void ClearAllNode()
        {
            treeViewPuInfo.Nodes.Clear();
            puQuantityShowManageLeft.ClearPuQuantityShow();

            m_iOnlinePuCount = 0;
            m_iPuCount = 0;
            loadPuListControl.ClearLoadPuList();
        }

        /// <summary>
        /// Queues a device-info request for one PU through the shared command sender. The command
        /// carries the PU both as commandData and as pu, and the session's getPuDeviceInfo is the
        /// function the sender runs for it.
        /// </summary>
        private void getPuDeviceInfo(CuSession.Pu pu)
        {
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = m_globalParam.garnemexSession.getPuDeviceInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Follows the same path as getPuDeviceInfo and runs the same session function. The only
        /// difference is the tag CMD_TYPE_PU_ALERTIN_GET_INFO, which lets the sender tell the two
        /// requests apart.
        /// </summary>
        private void getAlertInInfo(CuSession.Pu pu)
        {
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = m_globalParam.garnemexSession.getPuDeviceInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_ALERTIN_GET_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Rebuilds the child nodes of one PU from puInfo, using a table with one row per kind in
        /// enum order. The first passes drop children whose port is gone and measure the slice each
        /// kind occupies. The last pass walks the kinds from STORAGE back to CHANNEL, inserts
        /// missing ports and renames or re-icons existing ones. Because the children are cleared
        /// first, every call ends with a fresh set in enum order.
        /// </summary>
        private void updatePuDeviceStatus(TreeNode puNode, CuSession.Pu puInfo)
        {
            // While Sorted is true, TreeNodeCollection.Insert places a node at its sorted position
            // and ignores the given index. Turning Sorted off keeps the positions chosen below.
            treeViewPuInfo.Sorted = false;
            // 0 when online and 1 when offline. Adding it to a kind's online icon index gives the
            // matching offline icon.
            int iOffset = puInfo.onlineStatus ? 0 : 1;
            int iNodeCount = puNode.Nodes.Count;

            if (iNodeCount > 0)
            {
                // All children are removed here. The removal and slice loops below therefore see
                // an empty collection, and every port node is created afresh further down.
                puNode.Nodes.Clear();
            }
            // reset puNode:  remove deleted device
            {
                TreeNodePuDevice nodePuDevice;
                // Row i must describe enum value i (CHANNEL = 0 ... STORAGE = 9), because rows are
                // looked up with (int)Type. VIDEO_IN is marked unsupported and never gets nodes.
                // CHANNEL has no name delegate and takes the channel names instead.
                _PuDeviceNodePos[] puDeviceInfo = new _PuDeviceNodePos[]{
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL,true, 0, 0, TreeNodePuDevice.IMAGE_IDX_CHANNEL_ONLINE,  puInfo.channel,    null),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN, false, 0, 0, TreeNodePuDevice.IMAGE_IDX_VIDEOIN_ONLINE,  puInfo.videoIn,    null),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_AUDIOIN_ONLINE,  puInfo.audioIn,    PuAudioIn.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_AUDIOOUT_ONLINE, puInfo.audioOut,   PuAudioOut.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.GPS, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_GPS_ONLINE,      puInfo.gpsInfo,     PuGPS.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.PTZ,true, 0, 0, TreeNodePuDevice.IMAGE_IDX_PTZ_ONLINE,      puInfo.ptzInfo,     PuPtz.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_SERIAL_ONLINE,   puInfo.serialInfo,  PuSerial.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_ALERTIN_ONLINE,  puInfo.alertIn,     PuAlertIn.DefaultName),
                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT,true, 0, 0, TreeNodePuDevice.IMAGE_IDX_ALERTOUT_ONLINE, puInfo.alertOut,    PuAlertOut.DefaultName),

                    new _PuDeviceNodePos(TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE, true, 0, 0, TreeNodePuDevice.IMAGE_IDX_STORAGE_ONLINE,  puInfo.storage, PuStorage.DefaultName),
                };
                int iDeviceTypeCount = puDeviceInfo.Length;
                // Walks the children from the back so that RemoveAt does not shift the ones not
                // yet visited. The loop stops as soon as no children are left.
                for (int i = iNodeCount - 1; i >= 0; i--)
                {
                    if (puNode.Nodes.Count == 0)
                    {
                        break;
                    }
                    nodePuDevice = puNode.Nodes[i] as TreeNodePuDevice;
                    // A channel or GPS node is kept only if some channel in puInfo.channel has the
                    // node's PuDeviceIndex as its channelNo.
                    if (nodePuDevice.Type == TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL
                        || nodePuDevice.Type == TreeNodePuDevice.PU_DEVICE_TYPE.GPS)
                    {
                        int j;
                        for (j = 0; j < puInfo.channel.DeviceCount; j++)
                        {
                            CuSession.Channel channel = (CuSession.Channel)puInfo.channel.deviceInfo[j];
                            if (nodePuDevice.PuDeviceIndex == channel.channelNo)
                            {
                                break;
                            }
                        }
                        if (j >= puInfo.channel.DeviceCount)
                        {
                            puNode.Nodes.RemoveAt(i);
                        }
                    }
                    else if (nodePuDevice.Type < TreeNodePuDevice.PU_DEVICE_TYPE.DEVICE_END)
                    {
                        // Other kinds are kept while their index is below the device count for
                        // that kind. For example, a PTZ node with index 2 is removed once ptzInfo
                        // reports only 2 devices.
                        if (nodePuDevice.PuDeviceIndex >= puDeviceInfo[(int)(nodePuDevice.Type)].puDeviceInfo.DeviceCount)
                        {
                            puNode.Nodes.RemoveAt(i);
                        }
                    }
                    else
                    {
                        // DEVICE_END and any later kind have no row in the table.
                        puNode.Nodes.RemoveAt(i);	// remove root node
                        continue;
                    }
                }


                // reset puNode: remove deleted block
                iNodeCount = puNode.Nodes.Count;
                // Scanning from the back, the first child seen of kind t sets row t's iEnd to one
                // past its position, and sets row t+1's iBegin to the same value. Example:
                // children [CH0, CH1, AIN0] give CHANNEL.iEnd = 2, VIDEO_IN.iBegin = 2,
                // AUDIO_IN.iEnd = 3 and AUDIO_OUT.iBegin = 3. The next loop fills in the gaps.
                for (int i = iNodeCount - 1; i >= 0; i--)
                {
                    nodePuDevice = puNode.Nodes[i] as TreeNodePuDevice;
                    int ii = (int)nodePuDevice.Type;
                    if (puDeviceInfo[ii].iEnd == 0)
                    {
                        puDeviceInfo[ii].iEnd = i + 1;
                    }
                    if (ii < iDeviceTypeCount - 1 && puDeviceInfo[ii + 1].iBegin == 0)
                    {
                        puDeviceInfo[ii + 1].iBegin = i + 1;
                    }
                }
                // Makes the slices contiguous and non-overlapping. An empty kind gets iEnd =
                // iBegin, and each kind starts no earlier than the previous kind ends. Continuing
                // the example, VIDEO_IN becomes [2,2) and AUDIO_IN becomes [2,3).
                for (int i = 0; i < iDeviceTypeCount; i++)
                {
                    if (puDeviceInfo[i].iEnd < puDeviceInfo[i].iBegin)
                    {
                        puDeviceInfo[i].iEnd = puDeviceInfo[i].iBegin;
                    }
                    if (i < iDeviceTypeCount - 1 && puDeviceInfo[i + 1].iBegin < puDeviceInfo[i].iEnd)
                    {
                        puDeviceInfo[i + 1].iBegin = puDeviceInfo[i].iEnd;
                    }
                }
                // Processes the kinds from last to first. New nodes go inside their own kind's
                // slice, so only later slices shift, and those have already been handled. The
                // earlier kinds' iBegin and iEnd therefore stay valid. With an empty start every
                // slice is [0,0), and the result is still CHANNEL first and STORAGE last.
                for (int i = iDeviceTypeCount - 1; i >= 0; i--)
                {
                    if (puDeviceInfo[i].bSupport == false)
                    {
                        continue;
                    }
                    for (int j = 0; j < puDeviceInfo[i].puDeviceInfo.DeviceCount; j++)
                    {
                        nodePuDevice = null;
                        int tmpDeviceIndex;
                        // Channel ports are identified by channelNo rather than by position. A
                        // channel whose isSoundVideoChannel is false gets no node.
                        if ((puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL) && (puInfo.channel.deviceInfo.Count > 0))
                        {
                            CuSession.Channel channel = (CuSession.Channel)puInfo.channel.deviceInfo[j];
                            tmpDeviceIndex = channel.channelNo;
                            if (!channel.isSoundVideoChannel)
                                continue;
                        }
                        else
                        {
                            tmpDeviceIndex = j;
                        }
                        int k;
                        // Searches the kind's slice for the first node whose index is at least the
                        // wanted one. k ends on that node, or at the end of the slice, and that is
                        // where a new node goes. Example: for a slice holding indexes 0 and 2 and
                        // a wanted index of 1, k stops on index 2 and the new node is inserted
                        // before it.
                        for (k = puDeviceInfo[i].iBegin; k < puDeviceInfo[i].iEnd; k++)
                        {
                            if ((puNode.Nodes[k] as TreeNodePuDevice).Type != puDeviceInfo[i].type)
                            {
                                break;
                            }
                            if ((puNode.Nodes[k] as TreeNodePuDevice).PuDeviceIndex >= tmpDeviceIndex)
                            {
                                nodePuDevice = puNode.Nodes[k] as TreeNodePuDevice;
                                break;
                            }
                        }
                        // No node has exactly this index, either because none was found or because
                        // the one found has a larger index. A new node is built and inserted at k,
                        // which keeps the slice ordered.
                        if (nodePuDevice == null || nodePuDevice.PuDeviceIndex > tmpDeviceIndex)
                        {
                            nodePuDevice = new TreeNodePuDevice();
                            nodePuDevice.Type = puDeviceInfo[i].type;
                            nodePuDevice.PuDeviceIndex = tmpDeviceIndex;
                            if (puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port)
                            {
                                if (puInfo.serialInfo.deviceInfo.Count <= (0)
                                    || puInfo.serialInfo.deviceInfo.Count <= j)
                                {
                                    // Fallback used when serialInfo has no entry at position j:
                                    // the fixed base 65792 plus the position.
                                    nodePuDevice.tsp_device_index = 65792 + j;
                                }
                                else
                                {
                                    nodePuDevice.tsp_device_index = ((CuSession.Channel)puInfo.serialInfo.deviceInfo[j]).channelNo;
                                }
                            }
                            // The kind's online icon plus iOffset. For example, an offline PTZ
                            // port gets 10 + 1 = 11.
                            nodePuDevice.SelectedImageIndex = nodePuDevice.ImageIndex = puDeviceInfo[i].iImageIdx + iOffset;
                            nodePuDevice.Tag = TREE_NODE_TYPE.PU_DEVICE;
                            if (puDeviceInfo[i].getDefaultName != null)
                            {
                                #region AlertIn的输入口添加设备名称可变的前缀

                                // 判断NodeL表中是否有该设备
                                if (puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN)
                                {
                                    int j2;
                                    for (j2 = 0; j2 < NodeInfoList.Count; j2++)
                                    {
                                        // The id part of the label is the second '_'-separated
                                        // field, or the whole id if it contains no '_'. For
                                        // example, "PU_ABC" gives "ABC" and "PU_A_B" gives "A".
                                        string[] split = puInfo.id.Split('_');
                                        string puId = string.Empty;
                                        if (split.Length < 2)
                                        {
                                            puId = puInfo.id;
                                        }
                                        else
                                        {
                                            puId = split[1];
                                        }

                                        string Name = string.Format("{0}[|]({1})", puInfo.Name, puId);
                                        if (Name == NodeInfoList[j2].nodeName[0])
                                        {
                                            nodePuDevice.Text = NodeInfoList[j2].nodeName[tmpDeviceIndex + 1];
                                            break;
                                        }
                                    }

                                    // No entry matched, so a new one is appended. Its nodeName[0]
                                    // is the bare PU name, every port is named "AlertIn" and Cnt
                                    // is zeroed. This node also shows "AlertIn".
                                    if (j2 >= NodeInfoList.Count)
                                    {
                                        NodeInfo nodeInfo = new NodeInfo();
                                        nodeInfo.nodeName = new string[puDeviceInfo[i].puDeviceInfo.DeviceCount + 1];
                                        nodeInfo.nodeName[0] = puInfo.Name;
                                        nodeInfo.Cnt = new int[3];
                                        nodeInfo.Cnt[0] = nodeInfo.Cnt[1] = nodeInfo.Cnt[2] = 0;
                                        
                                        nodePuDevice.Text = "AlertIn";

                                        for (int j3 = 1; j3 <= puDeviceInfo[i].puDeviceInfo.DeviceCount; j3++)
                                        {
                                            nodeInfo.nodeName[j3] = "AlertIn";
                                        }

                                        NodeInfoList.Add(nodeInfo);
                                    }
                                }
                                else
                                {
                                    // Other kinds use the default-name delegate. When the PU has
                                    // exactly one device of the kind, the last character of the
                                    // default name is cut off.
                                    string name = puDeviceInfo[i].getDefaultName(tmpDeviceIndex.ToString());
                                    if (puDeviceInfo[i].puDeviceInfo.DeviceCount == 1)
                                    {
                                        nodePuDevice.Text = name.Substring(0, name.Length - 1);
                                    }
                                    else
                                    {
                                        nodePuDevice.Text = name;
                                    }
                                }
                                #endregion
                            }
                            else if ((puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL)
                                && (puInfo.channel.deviceInfo.Count > j))
                            {
                                // Channel nodes show the channel's own name. If j is past the end
                                // of the channel list, the text stays empty.
                                nodePuDevice.Text = ((CuSession.Channel)puInfo.channel.deviceInfo[j]).channelName;
                            }

                            nodePuDevice.ContextMenuStrip = contextMenuStripDevice;
                            // Inserts at k, then grows this kind's slice by one so that the next
                            // port of the same kind searches the enlarged range.
                            puNode.Nodes.Insert(k, nodePuDevice);

                            puDeviceInfo[i].iEnd++;
                        }
                        else
                        {
                            #region 更新设备子节点
                            // An existing node already has this index. Only its text, icon, kind
                            // and index are refreshed; its selection and expansion are left alone.
                            string strPuDeviceName = null;
                            if (puDeviceInfo[i].getDefaultName != null)
                            {
                                strPuDeviceName = puDeviceInfo[i].getDefaultName(tmpDeviceIndex.ToString());
                            }
                            else if (puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL)
                            {
                                strPuDeviceName = ((CuSession.Channel)puInfo.channel.deviceInfo[j]).channelName;
                            }

                            #region AlertIn的输入口添加设备名称可变的前缀
                            // An alert input keeps its NodeInfoList name when the PU label matches
                            // an entry. Otherwise its text is left as it is.
                            if (puDeviceInfo[i].type == TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN)
                            {
                                for (int j2 = 0; j2 < NodeInfoList.Count; j2++)
                                {
                                    string[] split = puInfo.id.Split('_');
                                    string puId = string.Empty;
                                    if (split.Length < 2)
                                    {
                                        puId = puInfo.id;
                                    }
                                    else
                                    {
                                        puId = split[1];
                                    }

                                    string Name = string.Format("{0}[|]({1})", puInfo.Name, puId);
                                    if (Name == NodeInfoList[j2].nodeName[0])
                                    {
                                        nodePuDevice.Text = NodeInfoList[j2].nodeName[tmpDeviceIndex + 1];
                                        break;
                                    }
                                }
                            }
                            else if (nodePuDevice.Text == null || !nodePuDevice.Text.Equals(strPuDeviceName))
                            {
                                nodePuDevice.Text = strPuDeviceName;
                            }
                            #endregion


                            // The icon is changed only when it differs, so nothing is redrawn when
                            // the online state is unchanged.
                            if (nodePuDevice.ImageIndex != puDeviceInfo[i].iImageIdx + iOffset)
                            {
                                nodePuDevice.SelectedImageIndex = nodePuDevice.ImageIndex = puDeviceInfo[i].iImageIdx + iOffset;
                            }
                            nodePuDevice.Type = puDeviceInfo[i].type;
                            nodePuDevice.PuDeviceIndex = tmpDeviceIndex;
                            #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a device-info reply for one PU. It adds the UA user suffix when the PU is
        /// online, refreshes the start-info page if this PU is the current node, and sets the node
        /// label. It does nothing without a default session or when the tree has no root.
        /// </summary>
        public void onGetPuDeviceInfo(CuSession.Pu puInfo)
        {
            #region 检验数据合法
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                return;
            }
            #endregion
            string strUAName;
            if (puInfo.onlineStatus)
            {
                // UADeviceName returns "(user)" for a matching UA entry, or an empty string. The
                // suffix is appended to puInfo.Name itself, so later labels built from this object
                // also carry it.
                strUAName = UADeviceName(puInfo.id, puInfo.Name);
                if (!strUAName.Equals(""))
                {
                    puInfo.Name += strUAName;
                }
            }
            TreeNode nodePu = findPuTreeNode(puInfo);
            if (nodePu != null)
            {
                // Only the page of the PU the user has open is refreshed. The id comparison
                // ignores case, like the other lookups.
                if (m_currentNode != null
                    && ((TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU)
                    && m_currentNode.Name.Equals(puInfo.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    ShowPuInfo(puInfo);
                }

                if (!m_globalParam.m_cuSearchPUList.bServerSupport)
                {
                    int audioInCnt = 0;
                    int audioOutCnt = 0;
                    int channelCnt = 0;
                    int gpsCnt = 0;
                    int ptzCnt = 0;
                    int serialCnt = 0;
                    int videoInCnt = 0;
                    foreach (TreeNodePuDevice node in nodePu.Nodes)
                    {
                        switch (node.Type)
                        {
                            case TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN:
                                audioInCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT:
                                audioOutCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL:
                                channelCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.GPS:
                                gpsCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.PTZ:
                                ptzCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port:
                                serialCnt++;
                                break;
                            case TreeNodePuDevice.PU_DEVICE_TYPE.VIDEO_IN:
                                videoInCnt++;
                                break;
                        }
                    }
                }
            }

            // Uses the same label rule as AddPuNode, "name[|](id part)". treeViewPuInfo_DrawNode
            // splits the label back into a black name and a gray id.
            string[] split = puInfo.id.Split('_');
            string puId = string.Empty;
            if (split.Length < 2)
            {
                puId = puInfo.id;
            }
            else
            {
                puId = split[1];
            }

            string Name = string.Format("{0}[|]({1})", puInfo.Name, puId);
            // The text is written only when it has changed.
            if (nodePu != null && nodePu.Text != Name)
            {
                nodePu.Text = Name;
            }
        }

        /// <summary>
        /// Returns the session root, which is the first top-level node. If the tree is empty it
        /// first tries to build the root, and it returns null only when there is still no root
        /// because there is no default session.
        /// </summary>
        private TreeNode SessionRoot
        {
            get
            {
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

        /// <summary>
        /// Creates the single root node for the default session, or replaces it when the alias
        /// shown differs. Replacing clears the whole tree, groups and PUs included. The load
        /// control is re-initialised on every call, even when the root is kept.
        /// </summary>
        public void createSessionNode()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            loadPuListControl.Initalize(m_globalParam);
            if (treeViewPuInfo.Nodes.Count == 0
                || treeViewPuInfo.Nodes[0].Text != m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                TreeNode node = new TreeNode();
                node.Text = m_globalParam.garnemexSession.DefaultSession.Alias;
                node.ContextMenuStrip = contextMenuStripSessionNode;
                node.Tag = TREE_NODE_TYPE.SESSION;
                treeViewPuInfo.Nodes.Clear();
                treeViewPuInfo.Nodes.Add(node);
                node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_SESSION_DEVICE_ONLINE;
            }
        }

        /// <summary>
        /// Adds one node per channel and chooses the icon by channel number. Numbers 0–65535 get
        /// the channel icon, 65536–65791 get the GPS icon, and any other number keeps the tree's
        /// default image.
        /// </summary>
        private void UpdateTreeViewPuInfo(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.channel.DeviceCount; i++)
            {
                TreeNodePuDevice nodeChannel = new TreeNodePuDevice();
                nodeChannel.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeChannel.Type = TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL;
                CuSession.Channel channel = (CuSession.Channel)puInfo.channel.deviceInfo[i];
                nodeChannel.Text = channel.channelName;
                nodeChannel.PuDeviceIndex = channel.channelNo;
                if (channel.channelNo >= 0 && channel.channelNo <= 65535)
                {
                    nodeChannel.SelectedImageIndex = nodeChannel.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_CHANNEL_ONLINE : TreeNodePuDevice.IMAGE_IDX_CHANNEL_OFFLINE;
                }
                else if (channel.channelNo >= 65536 && channel.channelNo <= 65791)
                {
                    nodeChannel.SelectedImageIndex = nodeChannel.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_GPS_ONLINE : TreeNodePuDevice.IMAGE_IDX_GPS_OFFLINE;
                }
                puNode.Nodes.Add(nodeChannel);
            }
        }

        /// <summary>
        /// Looks up the UA user attached to a device. Both ids are compared without their first
        /// three characters, so "PU_1234" matches "PU_1234" and also "XX_1234", and the stored
        /// device name must equal the given name exactly. Returns "(" + user name + ")", or an
        /// empty string.
        /// </summary>
        private string UADeviceName(string id, string name)
        {
            // An id shorter than 4 characters has nothing left after the prefix and never matches.
            if (id.Length < 4)
            {
                return "";
            }
            string puid = id.Substring(3, id.Length - 3);
            for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
            {
                GARNEMEX_Search_UAInfo item = (GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i];
                // Side effect: every entry whose szDevName is still empty takes this device's
                // name, cut before its last '(' if it has one, whether or not the entry's id
                // matches. For example, the name "Cam(user1)" is stored as "Cam".
                if (item.szDevName == "")
                {
                    if (name.Contains("("))
                    { item.szDevName = name.Substring(0, name.LastIndexOf("(")); }
                    else { item.szDevName = name; }
                }
                if (item.szDevID.Length >= 4)
                {
                    string szDevItem = item.szDevID.Substring(3, item.szDevID.Length - 3);
                    // Requires a case-sensitive id match and an exact name match. Once "(user1)"
                    // has been appended to a PU name, that name no longer equals the stored
                    // szDevName, so the suffix is not appended a second time.
                    if (String.Equals(puid, szDevItem, StringComparison.CurrentCulture) && item.szDevName == name)
                    {
                        return "(" + item.szUserName + ")";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds all PU nodes from the default session's puList. It sets up the load control,
        /// clears the root's children, and adds every PU with AddPuNode inside
        /// BeginUpdate/EndUpdate. It then recounts the online PUs. Group nodes are removed by the
        /// clear and are not re-added here.
        /// </summary>
        public void CreatePuListTree()
        {
            CuSession.Session session = m_globalParam.garnemexSession.DefaultSession;
            if (session == null)
            {
                return;
            }
            #region 初始化
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                createSessionNode();
            }
            loadPuListControl.SupportSearch();
            loadPuListControl.DisableControl();

            // The loaded count and the total count are both the list size, because the whole list
            // is already in memory.
            loadPuListControl.SetLoadedDeviceCount(session.puList.Count);
            loadPuListControl.SetAllDeviceCount(session.puList.Count);
            // Removes every child of the root, groups included.
            SessionRoot.Nodes.Clear();

            treeViewPuInfo.BeginUpdate();
            // The totals come from the whole list, including PUs that AddPuNode skips because they
            // are offline and hidden, or already present.
            m_iPuCount = session.puList.Count;
            #endregion
            int iOnlinePuCount = 0;
            for (int i = 0; i < session.puList.Count; i++)
            {
                CuSession.Pu pu = (CuSession.Pu)session.puList[i];
                string strUAName;
                if (pu.onlineStatus)
                {
                    strUAName = UADeviceName(pu.id, pu.Name);
                    if (!strUAName.Equals(""))
                    {
                        pu.Name += strUAName;
                    }
                }
                if (pu.onlineStatus)
                {
                    iOnlinePuCount++;
                }
                // Online PUs are inserted at the top of the root and offline PUs are appended. The
                // online PUs therefore end up above the offline ones, in reverse list order.
                AddPuNode(pu);
            }


            SessionRoot.Expand();
            treeViewPuInfo.EndUpdate();

            m_iOnlinePuCount = iOnlinePuCount;
            puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
        }

        /// <summary>
        /// Adds a batch of search results without blocking the UI thread. A long-running task drops
        /// PUs already under the root, splits the rest by online state, updates the counters, and
        /// builds finished PU nodes with their children. A continuation then moves the nodes into
        /// the root on the UI thread. A null or empty batch returns at once.
        /// </summary>
        public void LoadNewPuListV2(ArrayList newPuList)
        {
            if (newPuList == null || newPuList.Count <= 0)
                return;

            // The total grows by the full batch size here, on the calling thread, before the task
            // filters anything.
            m_iPuCount += newPuList.Count;

            // Runs on the worker thread, and every read or write of tree or control state goes
            // through Invoke. The node it returns only holds the new PU nodes and is never shown.
            Func<object, TreeNode> taskFunc = delegate (object state)
            {
                ArrayList paramList = state as ArrayList;
                List<CuSession.Pu> list_Online = new List<CuSession.Pu>();
                List<CuSession.Pu> list_Offline = new List<CuSession.Pu>();

                for (int i = 0; i < paramList.Count; i++)
                {
                    var pu = paramList[i] as CuSession.Pu;

                    // Invoke runs the Find on the UI thread and waits for it. Only direct children
                    // of the root are searched, so a PU that has been moved into a group is not
                    // seen here.
                    var resNodes = (TreeNode[])Invoke(new Func<TreeNode[]>(delegate { return treeViewPuInfo.Nodes[0].Nodes.Find(pu.id, false); }));
                    if (resNodes != null && resNodes.Length > 0)
                    {
                        continue;
                    }

                    if (pu.onlineStatus)
                        list_Online.Add(pu);
                    else
                        list_Offline.Add(pu);
                }

                // The online count and the quantity bar are updated on the UI thread before the
                // nodes exist.
                Invoke(new Action(delegate
                {
                    m_iOnlinePuCount += list_Online.Count;
                    puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
                }));

                
                // Builds PU nodes off the UI thread, before they belong to any TreeView. The
                // layout matches AddPuNode: label, menu and Tag, black for online or gray for
                // offline, then the children from addPuDevice_ChildNode. The UI-side step reads
                // ForeColor to tell online nodes from offline ones.
                Action<List<CuSession.Pu>, TreeNode[]> buildNodesTask = delegate (List<CuSession.Pu> puList, TreeNode[] nodeArray) {
                    for (int i = 0; i < puList.Count; i++)
                    {
                        var pu = puList[i];
                        if (pu != null)
                        {
                            TreeNode nodePu = new TreeNode();
                            nodePu.Name = pu.id;

                            string[] split = pu.id.Split('_');
                            string puId = string.Empty;
                            if (split.Length < 2)
                            {
                                puId = pu.id;
                            }
                            else
                            {
                                puId = split[1];
                            }

                            nodePu.Text = string.Format("{0}[|]({1})", pu.Name, puId);

                            nodePu.ContextMenuStrip = contextMenuStripPuNode;
                            nodePu.Tag = TREE_NODE_TYPE.PU;

                            if (pu.onlineStatus)
                            {
                                nodePu.ForeColor = Color.Black;
                                nodePu.ImageIndex = nodePu.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                            }
                            else
                            {
                                nodePu.ForeColor = Color.Gray;
                                nodePu.ImageIndex = nodePu.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                            }
                            addPuDevice_ChildNode(nodePu, pu);

                            nodeArray[i] = nodePu;
                        }
                    }
                };

                TreeNode[] onlineNodes = null;
                TreeNode[] offlineNodes = null;
                // A TreeNode array is allocated only when the list has entries. An empty list
                // leaves its array null, and null arrays are skipped when the holder is filled.
                if(list_Online.Count > 0)
                {
                    onlineNodes = new TreeNode[list_Online.Count];
                    buildNodesTask(list_Online, onlineNodes);
                }

                if (list_Offline.Count > 0)
                {
                    offlineNodes = new TreeNode[list_Offline.Count];
                    buildNodesTask(list_Offline, offlineNodes);
                }

                int ncOnlineNode = list_Online.Count;
                int ncOfflineNode = list_Offline.Count;

                // The holder node gets the online nodes first and then the offline ones, each in
                // list order.
                TreeNode nodeParent = new TreeNode();
                if (onlineNodes != null)
                    nodeParent.Nodes.AddRange(onlineNodes);
                if (offlineNodes != null)
                    nodeParent.Nodes.AddRange(offlineNodes);

                return nodeParent;
            };

            // LongRunning hints the scheduler to give the task its own thread rather than a pool
            // worker. The task spends much of its time blocked in Invoke.
            Task<TreeNode> task = Task.Factory.StartNew<TreeNode>(taskFunc, newPuList, TaskCreationOptions.LongRunning);
            task.ContinueWith((Task<TreeNode> t) => { 
                
                Action<TreeNode> updateTree = null;
                // A faulted task or a null holder ends the continuation. IsFaulted is tested
                // first, so Result is never read from a failed task.
                if (task.IsFaulted || t.Result == null)
                {
                    return;
                }
                // BeginInvoke needs a window handle. Without one, the built nodes are not added to
                // the tree.
                if(IsHandleCreated)
                {
                    updateTree = delegate (TreeNode node)
                    {
                        bool bUsingAddRange = false;

                        if (!bUsingAddRange)
                        {
                            for (int i = 0; i < node.Nodes.Count; i++)
                            {
                                if (SessionRoot != null)
                                {
                                    // Online nodes are inserted one by one at the top of the root,
                                    // so they appear in reverse order. Offline nodes go to the
                                    // end. A node with any other ForeColor is not inserted.
                                    if(node.Nodes[i].ForeColor == Color.Black)
                                        SessionRoot.Nodes.Insert(0, node.Nodes[i]);
                                    else if (node.Nodes[i].ForeColor == Color.Gray)
                                        SessionRoot.Nodes.Insert(SessionRoot.Nodes.Count, node.Nodes[i]);
                                }
                            }
                        }
                        else
                        {
                            TreeNode[] nodeArray = new TreeNode[node.Nodes.Count];
                            for (int i = 0; i < node.Nodes.Count; i++)
                            {
                                nodeArray[i] = node.Nodes[i];
                            }
                            try
                            {
                                SessionRoot.Nodes.AddRange(nodeArray);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    };

                    // Queues the update on the UI thread and returns without waiting for it.
                    BeginInvoke(updateTree, new object[] { t.Result });
                }
                
                
            });            
        }

        /// <summary>
        /// Adds one PU node, with all its children, under the root. Online PUs go to the top and
        /// offline PUs to the bottom.
        /// </summary>
        private void AddPuNode(CuSession.Pu puInfo)
        {
            // Offline PUs are left out while the load control is set to hide them.
            if (loadPuListControl.IsNoDisplayOfflinePU && !puInfo.onlineStatus)
            {
                return;
            }

            // Find with searchAllChildren set to false looks only at direct children of the root.
            // A PU inside a group node is therefore not detected as a duplicate.
            var resNodes = treeViewPuInfo.Nodes[0].Nodes.Find(puInfo.id, false);
            if (resNodes != null && resNodes.Length > 0)
            {
                added++;
                Console.WriteLine("第 {0} 个节点已添加，设备[{1}]", added.ToString(), puInfo.Name);
                return;
            }

            TreeNode nodePu = new TreeNode();
            if (nodePu == null)
            {
                return;
            }
            nodePu.Name = puInfo.id;

            string[] split = puInfo.id.Split('_');
            string puId = string.Empty;
            if (split.Length < 2)
            {
                puId = puInfo.id;
            }
            else
            {
                puId = split[1];
            }

            // Builds the label "name[|](id part)". For example, the name "Gate" and the id
            // "PU_ABC" give "Gate[|](ABC)", which treeViewPuInfo_DrawNode later splits at the
            // separator characters.
            nodePu.Text = string.Format("{0}[|]({1})", puInfo.Name, puId);

            nodePu.ContextMenuStrip = contextMenuStripPuNode;
            nodePu.Tag = TREE_NODE_TYPE.PU;

            if (puInfo.onlineStatus)
            {
                nodePu.ForeColor = Color.Black;
                nodePu.ImageIndex = nodePu.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
            }
            else
            {
                nodePu.ForeColor = Color.Gray;
                nodePu.ImageIndex = nodePu.SelectedImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
            }

            // The position follows the state: offline nodes go at the end, online nodes at index
            // 0.
            if (puInfo.onlineStatus == false)
            {
                SessionRoot.Nodes.Add(nodePu);
            }
            else
            {
                SessionRoot.Nodes.Insert(0, nodePu);
            }

            // generate device nodes under PU node
            if (nodePu.Nodes.Count > 0)
                nodePu.Nodes.Clear();

            // Children are added kind by kind, in the same order that CompareNodeType sorts them:
            // channels, audio in, audio out, GPS, PTZ, serial, alert in, alert out, storage.
            addPuDevice_AVChannelNode(nodePu, puInfo);
            addPuDevice_AudioInNode(nodePu, puInfo);
            addPuDevice_AudioOutNode(nodePu, puInfo);
            addPuDevice_GpsNode(nodePu, puInfo);
            addPuDevice_PtzNode(nodePu, puInfo);
            addPuDevice_SerialPort(nodePu, puInfo);
            addPuDevice_AlertIn(nodePu, puInfo);
            addPuDevice_AlertOut(nodePu, puInfo);
            addPuDevice_Storage(nodePu, puInfo);
        }
        /// <summary>
        /// Builds the same children as the addPuDevice_* methods, but collects them first and
        /// attaches them with a single AddRange. LoadNewPuListV2 calls it for nodes built on its
        /// worker thread.
        /// </summary>
        private void addPuDevice_ChildNode(TreeNode puNode, CuSession.Pu puInfo)
        {

            ArrayList arrChildNodes = new ArrayList();
            for (int i = 0; i < puInfo.channel.deviceInfo.Count; i++)
            {
                CuSession.Channel channel = (CuSession.Channel)puInfo.channel.deviceInfo[i];
                // Only channel numbers 0–65535 become channel nodes here; other channels are
                // skipped.
                if (channel.channelNo >= 0 && channel.channelNo <= 65535)
                {
                    TreeNodePuDevice nodeChannel = new TreeNodePuDevice();
                    nodeChannel.Type = TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL;
                    nodeChannel.Tag = TREE_NODE_TYPE.PU_DEVICE;
                    nodeChannel.PuDeviceIndex = channel.channelNo;
                    nodeChannel.Text = channel.channelName;
                    nodeChannel.SelectedImageIndex = nodeChannel.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_CHANNEL_ONLINE : TreeNodePuDevice.IMAGE_IDX_CHANNEL_OFFLINE;
                    arrChildNodes.Add(nodeChannel);
                }
            }
            for (int i = 0; i < puInfo.audioIn.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAudioIn = new TreeNodePuDevice();
                nodeAudioIn.Type = TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN;
                nodeAudioIn.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAudioIn.PuDeviceIndex = i;
                nodeAudioIn.SelectedImageIndex = nodeAudioIn.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_AUDIOIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_AUDIOIN_OFFLINE;
                string name = PuAudioIn.DefaultName(i.ToString());
                // With exactly one device of the kind, the last character is cut off the default
                // name. The same rule applies to each kind below.
                if (puInfo.audioIn.DeviceCount == 1)
                {
                    nodeAudioIn.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAudioIn.Text = name;
                }

                arrChildNodes.Add(nodeAudioIn);
            }
            for (int i = 0; i < puInfo.audioOut.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAudioOut = new TreeNodePuDevice();
                nodeAudioOut.Type = TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT;
                nodeAudioOut.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAudioOut.PuDeviceIndex = i;
                nodeAudioOut.SelectedImageIndex = nodeAudioOut.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_AUDIOIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_AUDIOIN_OFFLINE;
                string name = PuAudioOut.DefaultName(i.ToString());
                if (puInfo.audioOut.DeviceCount == 1)
                {
                    nodeAudioOut.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAudioOut.Text = name;
                }

                arrChildNodes.Add(nodeAudioOut);
            }
            for (int i = 0; i < puInfo.gpsInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodeGps = new TreeNodePuDevice();
                nodeGps.Type = TreeNodePuDevice.PU_DEVICE_TYPE.GPS;
                nodeGps.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeGps.PuDeviceIndex = i;
                nodeGps.SelectedImageIndex = nodeGps.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_GPS_ONLINE : TreeNodePuDevice.IMAGE_IDX_GPS_OFFLINE;
                string name = PuGPS.DefaultName(i.ToString());
                if (puInfo.gpsInfo.DeviceCount == 1)
                {
                    nodeGps.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeGps.Text = name;
                }

                arrChildNodes.Add(nodeGps);
            }
            for (int i = 0; i < puInfo.ptzInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodePtz = new TreeNodePuDevice();
                nodePtz.Type = TreeNodePuDevice.PU_DEVICE_TYPE.PTZ;
                nodePtz.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodePtz.PuDeviceIndex = i;
                nodePtz.SelectedImageIndex = nodePtz.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_PTZ_ONLINE : TreeNodePuDevice.IMAGE_IDX_PTZ_OFFLINE;
                string name = PuPtz.DefaultName(i.ToString());
                if (puInfo.ptzInfo.DeviceCount == 1)
                {
                    nodePtz.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodePtz.Text = name;
                }

                arrChildNodes.Add(nodePtz);
            }
            for (int i = 0; i < puInfo.serialInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodeSerial = new TreeNodePuDevice();
                nodeSerial.Type = TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port;
                nodeSerial.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeSerial.PuDeviceIndex = i;
                nodeSerial.SelectedImageIndex = nodeSerial.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_SERIAL_ONLINE : TreeNodePuDevice.IMAGE_IDX_SERIAL_OFFLINE;
                string name = PuSerial.DefaultName(i.ToString());
                if (puInfo.serialInfo.DeviceCount == 1)
                {
                    nodeSerial.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeSerial.Text = name;
                }

                arrChildNodes.Add(nodeSerial);
            }

            for (int i = 0; i < puInfo.alertIn.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAlertIn = new TreeNodePuDevice();
                nodeAlertIn.Type = TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN;
                nodeAlertIn.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAlertIn.PuDeviceIndex = i;
                nodeAlertIn.SelectedImageIndex = nodeAlertIn.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_ALERTIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_ALERTIN_OFFLINE;
                string name = PuAlertIn.DefaultName(i.ToString());
                if (puInfo.alertIn.DeviceCount == 1)
                {
                    nodeAlertIn.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAlertIn.Text = name;
                }

                arrChildNodes.Add(nodeAlertIn);
            }

            for (int i = 0; i < puInfo.alertOut.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAlertOut = new TreeNodePuDevice();
                nodeAlertOut.Type = TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT;
                nodeAlertOut.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAlertOut.PuDeviceIndex = i;
                nodeAlertOut.SelectedImageIndex = nodeAlertOut.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_ALERTOUT_ONLINE : TreeNodePuDevice.IMAGE_IDX_ALERTOUT_OFFLINE;
                string name = PuAlertOut.DefaultName(i.ToString());
                if (puInfo.alertOut.DeviceCount == 1)
                {
                    nodeAlertOut.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAlertOut.Text = name;
                }

                arrChildNodes.Add(nodeAlertOut);
            }

            for (int i = 0; i < puInfo.storage.DeviceCount; i++)
            {
                TreeNodePuDevice nodeStorage = new TreeNodePuDevice();
                nodeStorage.Type = TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE;
                nodeStorage.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeStorage.PuDeviceIndex = i;
                nodeStorage.SelectedImageIndex = nodeStorage.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_STORAGE_ONLINE : TreeNodePuDevice.IMAGE_IDX_STORAGE_OFFLINE;
                string name = PuStorage.DefaultName(i.ToString());
                if (puInfo.storage.DeviceCount == 1)
                {
                    nodeStorage.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeStorage.Text = name;
                }

                arrChildNodes.Add(nodeStorage);
            }

            // Copies the collected nodes into a typed array, because TreeNodeCollection.AddRange
            // takes a TreeNode[].
            TreeNode[] nodes = new TreeNode[arrChildNodes.Count];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i] = arrChildNodes[i] as TreeNodePuDevice;
            }

            puNode.Nodes.AddRange(nodes);
        }

        /// <summary>
        /// Counts the leading children of tnRoot that are group nodes or PUs not showing the
        /// offline icon. The result is the index of the first offline PU. For example, [group,
        /// online, online, offline] gives 3. A null or empty node gives 0.
        /// </summary>
        private int FindPosAfterLastOnlinePu(TreeNode tnRoot)
        {
            if (tnRoot == null)
            {
                return 0;
            }
            int iPos = 0;
            if (tnRoot.Nodes.Count == 0)
            {
                #region 不存在节点直接返回
                return 0;
                #endregion
            }
            else
            {
                TreeNode tnCurrent = tnRoot.Nodes[0];
                #region 存在节点组
                while (tnCurrent != null)
                {
                    if (((TREE_NODE_TYPE)tnCurrent.Tag) == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                    {
                        iPos++;
                        tnCurrent = tnCurrent.NextNode;
                        continue;
                    }
                    if ((IMAGE_IDX_PU_DEVICE_OFFLINE == tnCurrent.ImageIndex))
                    {
                        /*找到下线设备*/break;
                    }
                    iPos++;
                    tnCurrent = tnCurrent.NextNode;
                    continue;

                }
                #endregion
            }

            #region 优化UI界面
            // Pauses the calling thread for one millisecond before returning.
            System.Threading.Thread.Sleep(1);
            #endregion

            return iPos;
        }

        /// <summary>
        /// Keeps garnemexSession.UAList in step with user login and logout events whose device id
        /// starts with "UA_". The 20480 branch adds an entry. The 20481 branch removes the first
        /// entry with that device id.
        /// </summary>
        private void AddDelUAList(GARNEMEX_Event_Source source)
        {
            // Only login and logout events that carry a user id are handled; all others are
            // ignored.
            if (source.szID.Length > 0
                && ((source.iEventType
                == (int)CuToSender.EM_EVENT_TYPE.BVC_EVENT_TYPE_CMU_USERLOGIN)
                || (source.iEventType == (int)CuToSender.EM_EVENT_TYPE.BVC_EVENT_TYPE_CMU_USERLOGOUT)))
            {
                // Only user agents are tracked, that is, device ids starting with "UA_".
                if (!source.szDevID.StartsWith("UA_"))
                {
                    return;
                }
                if (source.iEventType == 20480)
                {
                    // An unknown user is created locally and a query for its attributes is queued.
                    // The new list entry takes its user name from that object as the object stands
                    // at this point.
                    UserGroupInfo.UserInfo user = m_globalParam.userGroupInfo.getUser(source.szID);
                    if (user == null)
                    {
                        user = new UserGroupInfo.UserInfo(source.szID);
                        NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
                        netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_SERVER_GET_USER_ATTR;
                        netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_SERVER_NONE;
                        netCmd.commandData = user;
                        netCmd.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
                        m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
                    }
                    GARNEMEX_Search_UAInfo ua;
                    ua = new GARNEMEX_Search_UAInfo();
                    // The id is stored as "PU_" plus the rest of the id, upper-cased, so that it
                    // lines up with PU ids in UADeviceName. For example, "UA_ab12" becomes
                    // "PU_AB12". szDevName stays empty until UADeviceName fills it in.
                    ua.szDevID = source.szDevID.Replace("UA_", "PU_").ToUpper();
                    ua.szUserName = user.Name;
                    ua.szDevName = "";
                    ua.szUserID = source.szID;
                    m_globalParam.garnemexSession.UAList.Add(ua);
                }
                else if (source.iEventType == 20481)
                {
                    for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
                    {
                        GARNEMEX_Search_UAInfo ua = (GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i];
                        // Logout compares case-insensitively, both as sent (entries from the
                        // user-agent search) and with the prefix mapped as above (entries from a
                        // login). Only the first match is removed.
                        if (source.szDevID.Equals(ua.szDevID, StringComparison.OrdinalIgnoreCase)
                            || source.szDevID.Replace("UA_", "PU_").Equals(ua.szDevID, StringComparison.OrdinalIgnoreCase))
                        {
                            m_globalParam.garnemexSession.UAList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for login and logout events. It only updates the UA list; PU labels show the
        /// change the next time UADeviceName runs for a PU.
        /// </summary>
        public void onUserLoginOut(GARNEMEX_Event_Source source)
        {
            AddDelUAList(source);
        }

        /// <summary>
        /// Applies a batch of PU status notifications. Unknown PUs are added and counted. A known
        /// PU is either removed, if it is offline while offline PUs are hidden, or relabelled,
        /// moved when its online state flipped, and given fresh children. The selection is
        /// refreshed or cleared for an affected PU. The delayed sort is started while the list is
        /// not fully loaded.
        /// </summary>
        public void onNotifyPuChannel(ArrayList puList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            TreeNode nodePuParent = null;
            foreach (CuSession.Pu pu in puList)
            {
                // Searches at root level and inside groups.
                TreeNode nodePu = findPuTreeNode(pu);

                if (pu.onlineStatus)
                {
                    // The UA suffix is appended to pu.Name before the label is built below.
                    string strUAName = UADeviceName(pu.id, pu.Name);
                    if (!strUAName.Equals(""))
                    {
                        pu.Name += strUAName;
                    }
                }

                // A new PU is added at root level, then moved into a group if a group is waiting
                // for it, and then counted.
                if (nodePu == null)
                {
                    AddPuNode(pu);
                    moveDevToGroup(pu.id);
                    m_iPuCount++;
                    if (pu.onlineStatus)
                    {
                        m_iOnlinePuCount++;
                    }
                    puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
                }
                else
                {
                    nodePuParent = nodePu.Parent;

                    // A hidden offline PU has its node removed from wherever the node sits. The
                    // counters are left as they are.
                    if (loadPuListControl.IsNoDisplayOfflinePU && !pu.onlineStatus)
                    {
                        nodePuParent.Nodes.Remove(nodePu);
                    }
                    else
                    {
                        string[] split = pu.id.Split('_');
                        string puId = string.Empty;
                        if (split.Length < 2)
                        {
                            puId = pu.id;
                        }
                        else
                        {
                            puId = split[1];
                        }

                        string Name = string.Format("{0}[|]({1})", pu.Name, puId);

                        bool bPuStatusChanged = false;
                        // A status flip shows up as a mismatch between the current icon and 12
                        // (online) or 13 (offline). The node is taken out so it can be reinserted
                        // at the right place.
                        if (nodePu.ImageIndex != IMAGE_IDX_PU_DEVICE_ONLINE + (pu.onlineStatus ? 0 : 1))
                        {
                            nodePu.SelectedImageIndex = nodePu.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE + (pu.onlineStatus ? 0 : 1);

                            nodePuParent.Nodes.Remove(nodePu);
                            bPuStatusChanged = true;
                        }
                        if (nodePu.Text != Name)
                        {
                            nodePu.Text = Name;
                        }

                        if (bPuStatusChanged)
                        {
                            // The PU went offline. Its node is reinserted just after the last
                            // online PU of the same parent, clamped to the child count, and the
                            // online count drops by one.
                            if (!pu.onlineStatus)
                            {//下线设备放到最后
                                treeViewPuInfo.Sorted = false;
                                if (nodePuParent != null && nodePuParent != SessionRoot)
                                {
                                    // The position is computed after the node was removed, so the
                                    // node does not count itself.
                                    int iOfflineNodeIndex = FindPosAfterLastOnlinePu(nodePuParent);
                                    if (iOfflineNodeIndex > nodePuParent.Nodes.Count)
                                    {
                                        iOfflineNodeIndex = nodePuParent.Nodes.Count;
                                    }
                                    nodePuParent.Nodes.Insert(iOfflineNodeIndex, nodePu);
                                }
                                else
                                {
                                    int iOfflineNodeIndex = FindPosAfterLastOnlinePu(SessionRoot);
                                    if (iOfflineNodeIndex > SessionRoot.Nodes.Count)
                                    {
                                        iOfflineNodeIndex = SessionRoot.Nodes.Count;
                                    }
                                    SessionRoot.Nodes.Insert(iOfflineNodeIndex, nodePu);
                                }
                                m_iOnlinePuCount--;
                            }
                            else
                            {//上线设备放到最前
                                // The PU came online. Its node is reinserted before the first
                                // child that is neither a group nor an online PU. For example,
                                // [group, online A, offline B] gives index 2, just before B.
                                if (nodePuParent != null && nodePuParent != SessionRoot)
                                {
                                    int iInsertFrontPuIndex = 0;
                                    if (nodePuParent.Nodes.Count > 0)
                                    {
                                        // The loop stops at the first other child or at the end;
                                        // the break keeps the index from running past Count.
                                        while (nodePuParent.Nodes[iInsertFrontPuIndex] != null
                                            && (((nodePuParent.Nodes[iInsertFrontPuIndex])).ImageIndex == IMAGE_IDX_PU_DEVICE_ONLINE
                                            || (TREE_NODE_TYPE.REMOTE_PU_GROUP == (TREE_NODE_TYPE)(nodePuParent.Nodes[iInsertFrontPuIndex]).Tag)))
                                        {
                                            iInsertFrontPuIndex++;
                                            if (iInsertFrontPuIndex >= nodePuParent.Nodes.Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    treeViewPuInfo.Sorted = false;
                                    nodePuParent.Nodes.Insert(iInsertFrontPuIndex, nodePu);
                                }
                                else
                                {
                                    int iInsertFrontPuIndex = 0;
                                    if (SessionRoot.Nodes.Count > 0)
                                    {
                                        while (SessionRoot.Nodes[iInsertFrontPuIndex] != null
                                            && ((SessionRoot.Nodes[iInsertFrontPuIndex]).ImageIndex == IMAGE_IDX_PU_DEVICE_ONLINE
                                            || (TREE_NODE_TYPE.REMOTE_PU_GROUP == (TREE_NODE_TYPE)(SessionRoot.Nodes[iInsertFrontPuIndex]).Tag)))
                                        {
                                            iInsertFrontPuIndex++;
                                            if (iInsertFrontPuIndex >= SessionRoot.Nodes.Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    treeViewPuInfo.Sorted = false;
                                    SessionRoot.Nodes.Insert(iInsertFrontPuIndex, nodePu);
                                }
                                // The online counter follows the flip in both directions and is
                                // left alone when the state did not flip.
                                m_iOnlinePuCount++;
                            }
                        }

                        // ForeColor follows the state as well, and LoadNewPuListV2 reads it to
                        // tell online nodes from offline ones.
                        if (pu.onlineStatus && nodePu.ForeColor != Color.Black) nodePu.ForeColor = Color.Black;
                        if (!pu.onlineStatus && nodePu.ForeColor != Color.Gray) nodePu.ForeColor = Color.Gray;

                        // The children are rebuilt from the notification, which also refreshes
                        // their online or offline icons.
                        updatePuDeviceStatus(nodePu, pu);
                        puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);

                        // If the PU or one of its children is selected, an online PU has its page
                        // reloaded through SelectTreeNode. For an offline PU the main panel is
                        // emptied and PTZ browsing is closed.
                        TreeNode nodeSelectPuOrPuDevice = null;
                        if (nodePu.IsSelected)
                        {
                            nodeSelectPuOrPuDevice = nodePu;
                        }
                        else
                        {
                            foreach (TreeNode node in nodePu.Nodes)
                            {
                                if (node.IsSelected)
                                {
                                    nodeSelectPuOrPuDevice = node;
                                    break;
                                }
                            }
                        }
                        if (nodeSelectPuOrPuDevice != null)
                        {
                            if (pu.onlineStatus)
                            {
                                SelectTreeNode(nodeSelectPuOrPuDevice);
                            }
                            else
                            {
                                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                                m_globalParam.globalPage.puPtzConf.closeBrowse();
                            }
                        }
                    }
                }
            }
            // While loading is not complete the sort is only scheduled. StartTreeNodeSort does not
            // restart a timer that is already running.
            if (!loadPuListControl.bLoadAll)
            {
                StartTreeNodeSort();
            }
        }

        /// <summary>
        ///  树形查找pu节点
        /// </summary>
        private TreeNode findPuTreeNode(CuSession.Pu puInfo)
        {
            // Looks for the PU's node among the root's children and, recursively, inside group
            // nodes. The id is compared with the node's Name, ignoring case. A null PU gives null.
            if (puInfo == null)
            {
                return null;
            }

            // Reads SessionRoot on every iteration, so an empty tree first gets its root built.
            for (int index = 0; index < SessionRoot.Nodes.Count; ++index)
            {
                TreeNode session = SessionRoot.Nodes[index];
                if ((TREE_NODE_TYPE)session.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    TreeNode findNode = findPuTreeNodeInGroupNode(session, puInfo);
                    if (findNode != null)
                    {
                        return findNode;
                    }
                }
                else if (puInfo.id.Equals(session.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return session;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search of one group node. Subgroups are searched as they are met, and other
        /// children are compared by Name.
        /// </summary>
        private TreeNode findPuTreeNodeInGroupNode(TreeNode groupNode, CuSession.Pu pu)
        {
            for (int edge = 0; edge < groupNode.Nodes.Count; ++edge)
            {
                TreeNode leaf = groupNode.Nodes[edge];
                if ((TREE_NODE_TYPE)leaf.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    TreeNode findNode = findPuTreeNodeInGroupNode(leaf, pu);
                    if (findNode != null)
                    {
                        return findNode;
                    }
                }
                else if (pu.id.Equals(leaf.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return leaf;
                }
            }
            return null;
        }

        /// <summary>
        /// Wires the control together. It runs the designer setup, sets the sort-button images,
        /// binds the search box to this tree, installs the node sorter and zeroes the counters. It
        /// then hooks the load-control events and scroll handlers and creates the sort timer.
        /// </summary>
        public PUManageLeftSetting(ManagerGlobalParam gl)
        {
            m_globalParam = gl;

            InitializeComponent();

            loadPuListControl.ImageBtnSort = global::SmartEyeManager.Properties.Resources.buttonTreeSort;
            loadPuListControl.ImageBtnSortHover = global::SmartEyeManager.Properties.Resources.buttonTreeSortHover;
            loadPuListControl.ImageBtnSortEnter = global::SmartEyeManager.Properties.Resources.buttonTreeSOrtEnter;

            m_findTreeNode.SetTree(treeViewPuInfo, true);
            m_findTreeNode.SetGlobalParam(m_globalParam);
            m_findTreeNode.SetSearchServer(true);

            m_puNodeSortString = new PuNodeSortString();
            // Assigning TreeViewNodeSorter also makes the TreeView sort its nodes with this
            // comparer.
            treeViewPuInfo.TreeViewNodeSorter = m_puNodeSortString;

            m_iPuCount = 0;
            m_iOnlinePuCount = 0;

            loadPuListControl.Initalize(m_globalParam);
            // Toggling the hide-offline option reloads the tree through isNoDisplayOfflinePU. The
            // sort button calls ManualSortDeviceList.
            loadPuListControl.DisplayPUListEvent += isNoDisplayOfflinePU;
            loadPuListControl.SortDeviceListEvent += ManualSortDeviceList;
            treeViewPuInfo.Scroll += new ScrollEventHandler(treeViewPuInfo_ScrollEventHandler);
            treeViewPuInfo.HorizontalScroll += new ScrollEventHandler(treeViewPuInfo_HorizonScrollEventHandler);

            //驱动排序显示
            InitialTreeViewSortTimer();
        }

        /// <summary>
        /// 当前选中的设备
        /// </summary>
        public TreeNode CurrentPuNode
        {
            // Returns the PU node itself, or the parent of a selected child node. It gives null
            // for the root, a group, or no selection.
            get
            {
                if (m_currentNode == null)
                {
                    return null;
                }
                if ((TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU)
                {
                    return m_currentNode;
                }
                if ((TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU_DEVICE)
                {
                    return m_currentNode.Parent;
                }
                return null;
            }
        }
        /// <summary>
        /// 当前选中的设备子节点
        /// </summary>
        public TreeNodePuDevice CurrentDeviceNode
        {
            // Returns the selected child node, or null when the current node is a PU, a group, the
            // root, or nothing.
            get
            {
                if (m_currentNode == null)
                {
                    return null;
                }
                if ((TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU)
                {
                    return null;
                }
                if ((TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU_DEVICE)
                {
                    return (TreeNodePuDevice)m_currentNode;
                }
                return null;
            }
        }

        /// <summary>
        /// Leaving this view stops PTZ browsing and clears both the TreeView selection and
        /// m_currentNode.
        /// </summary>
        public void leftSettingSwitchOff()
        {
            m_globalParam.globalPage.puPtzConf.closeBrowse();
            treeViewPuInfo.SelectedNode = m_currentNode = null;
        }

        /// <summary>
        /// Opens the page for a node. It empties the main panel, closes PTZ browsing, records the
        /// node and dispatches on its Tag. A PU shows its start-info page and asks for device info,
        /// a group shows group info, and a child node runs the show method for its kind. The root
        /// shows nothing.
        /// </summary>
        private void SelectTreeNode(TreeNode node)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The panel is emptied before the null check, so even a null node leaves it cleared.
            m_globalParam.globalPage.panelMainPage.Controls.Clear();

            #region 检验数据合法
            if (node == null)
            {
                return;
            }
            #endregion
            m_globalParam.globalPage.puPtzConf.closeBrowse();
            m_currentNode = node;

            #region 过滤
            if (((TREE_NODE_TYPE)node.Tag) == TREE_NODE_TYPE.SESSION)
            {
                return;
            }
            #endregion
            if ((TREE_NODE_TYPE)node.Tag == TREE_NODE_TYPE.PU)
            {//设备
                // The PU is looked up in the default session by the node's Name, which holds the
                // PU id.
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                if (pu == null)
                {
                    return;
                }
                m_globalParam.globalPage.puConfigStartInfo.setPu(pu);
                // While an upgrade transfer is running, restoreControls gets false. Otherwise it
                // gets true and the open-file button is disabled.
                if (m_globalParam.globalPage.puConfigStartInfo.bUpgradeTransferring(pu))
                {
                    m_globalParam.globalPage.puConfigStartInfo.restoreControls(false);
                }
                else
                {
                    m_globalParam.globalPage.puConfigStartInfo.restoreControls(true);
                    m_globalParam.globalPage.puConfigStartInfo.buttonOpenUpgradeFile.Enabled = false;
                }
                getPuDeviceInfo(pu);
                return;
            }
            if ((TREE_NODE_TYPE)node.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
            {//设备组
                RemotePuGroup.Group group = m_globalParam.remotePuGroup.getGroup(node.Name);
                if (group == null)
                {
                    return;
                }
                showRemotePuGroupInfo(group);
                return;
            }

            TreeNodePuDevice nodePuDevice = node as TreeNodePuDevice;
            if (nodePuDevice == null)
            {
                return;
            }
            m_globalParam.globalPage.mainPage.SetStatusStripInfo("", null);

            switch (nodePuDevice.Type)
            {
                case TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL:
                    #region pu的通道列表
                    // Removes several tab pages from the channel configuration page before the
                    // channel pages are shown.
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puConfigVideoIn.tabPageTimeParam);
                    //将时间设置从视频采集设置移除
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puConfigVideoIn.tabPageOSDInfo);
                    //将OSD设置从视频采集设置移除
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puConfigVideoIn.tabPageSnapshotParam);
                    //将抓拍配置从视频采集设置移除
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puConfigStorageSchedule.tabPageStorage_Schedule);
                    //将存储计划从视频采集设置移除
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puConfigSourceOfInput.tabPage_SourceOfInput);
                    //将源输入从视频采集设置移除
                    m_globalParam.globalPage.puConfigChannel.removeTabPage(m_globalParam.globalPage.puChannelStatus.tabPageChannelStatus);
                    //将通道状态从通道配置移除
                    m_globalParam.globalPage.puConfigVideoIn.DisVisibleCMOS();
                    // Order matters. showVideoInInfo stores the channel on the video-in page, and
                    // showImageExposure sends its request only when that page holds the same
                    // channel.
                    ShowChannelInfo(nodePuDevice);
                    showVideoInInfo(nodePuDevice);
                    showImageExposure(nodePuDevice);
                    showSnapshotParam(nodePuDevice);
                    showStorageSchedule(nodePuDevice);
                    showChannelStatus(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN:
                    #region pu的音频输入口
                    ShowAudioInInfo(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT:
                    #region pu的音频输出口
                    ShowAudioOutInfo(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port:
                    #region pu的串口
                    ShowSerialInfo(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.PTZ:
                    #region pu的云台
                    ShowPtzInfo(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.GPS:
                    #region pu的GPS
                    showPuGpsInfo(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN:
                    #region pu的报警输入口
                    showAlertIn(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT:
                    #region pu的报警输出口
                    showAlertOut(nodePuDevice);
                    break;
                #endregion
                case TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE:
                    #region pu的存储介质
                    showStorageInfo(nodePuDevice);
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Fills the PU pages. It puts the start-info page in the panel if it is not already there
        /// and points it at the PU. It then starts the server, Ethernet, radio, Wi-Fi, power,
        /// online-control, light and record-status requests. Several of these add their own page to
        /// the panel and disable it until the data arrives.
        /// </summary>
        private void ShowPuInfo(CuSession.Pu puInfo)
        {
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigStartInfo))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.puConfigStartInfo.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigStartInfo);
            }

            m_globalParam.globalPage.puConfigStartInfo.setPu(puInfo);

            showPuServerInfo(puInfo);
            m_globalParam.globalPage.puConfigPuServer.getPuDeviceTime(puInfo);
            showEthernetInfo(puInfo);
            showRadioNetInfo(puInfo);
            showWifiInfo(puInfo);
            showPowerInfo(puInfo);
            showOnlineControl(puInfo);
            showLightInfo(puInfo);
            showRecordStatusInfo(puInfo);
            m_globalParam.globalPage.puConfigStartInfo.showUpdateStatus(puInfo, 0);
            m_globalParam.globalPage.puConfigLinkAction.showLinkActionList(puInfo);
            m_globalParam.globalPage.puConfigCarInfo.showCarInfo(puInfo);//警车信息
            m_globalParam.globalPage.puConfigPoliceInfo.showZFYInfo(puInfo);//执法仪信息
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(puInfo, m_globalParam.globalPage.puConfigStartInfo.CurrentType);
        }

        private void showRecordStatusInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Points the record-status page at the PU and queues CMD_TYPE_PU_GET_RECORDSTATUS.
            // getRecordStatusInfo makes the SDK call when the sender runs the command.
            m_globalParam.globalPage.puConfigRecordStatus.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getRecordStatusInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_RECORDSTATUS;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Sender callback. With a session, it asks the SDK for the record status of netCmd.pu; on
        /// failure it shows a warning and returns BVC_ERR_FORMAT. Without a session it returns
        /// BVC_OK and makes no call. Most get* callbacks below follow this shape.
        /// </summary>
        private object getRecordStatusInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                // The PU id goes to the SDK as UTF-8 bytes, with the session taken from the PU's
                // parent.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuRecordStatus(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    string str = MultiLanguage.ConvertString("PUManageLeftSetting", "recordStatus", "获取设备存储状态失败");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Shows the group page, swapping it into the panel only if it is absent, and queues a
        /// group-info request.
        /// </summary>
        private void showRemotePuGroupInfo(RemotePuGroup.Group group)
        {
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.userControlRemotePuGroup))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.userControlRemotePuGroup.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.userControlRemotePuGroup);
            }

            m_globalParam.globalPage.userControlRemotePuGroup.setInfo(group);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_REMOTE_PU_GROUP_GET_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_REMOTE_PU_GROUP_NONE;
            netCmd.commandData = group;
            netCmd.sendFunction = getRemotePuGroupInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Unlike most callbacks, this one returns BVC_ERR_FORMAT when there is no session. The
        /// group is passed by id together with the default session.
        /// </summary>
        private object getRemotePuGroupInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
            }
            NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
            RemotePuGroup.Group group = (RemotePuGroup.Group)netCmd.commandData;
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_RemotePuGroupGetInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(group.id))))
            {
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备组信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }
        /// <summary>
        /// Looks up the channel by PU id (the parent node's Name) and channel number, and returns
        /// early for an unknown or offline channel. Otherwise it adds the channel page without
        /// clearing the panel, shows the cached encoder data and queues an encoder request.
        /// </summary>
        private void ShowChannelInfo(TreeNodePuDevice selectNode)
        {
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }

            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigChannel))
            {
                m_globalParam.globalPage.puConfigChannel.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigChannel);
            }
            m_globalParam.globalPage.puConfigChannel.setPuChannelEncorder(channel);
            m_globalParam.globalPage.puConfigChannel.onGetPuEncorderChannelInfo(channel);

            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_CHNNEL_ENCODE;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = channel;
            netCmd.pu = channel.parent;
            netCmd.sendFunction = getChannelEncode;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getChannelEncode(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Channel channel = (CuSession.Channel)netCmd.commandData;
                // The session is reached through channel.parent.parent, that is, from channel to
                // PU to session.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuEncoderChannel(m_globalParam.garnemexSdkHandle, channel.parent.parent.session, Encoding.UTF8.GetBytes(channel.parent.id), channel.channelNo)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取通道信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Points the storage-schedule page at the channel and shows it. No request is queued.
        /// </summary>
        private void showStorageSchedule(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigStorageSchedule.setChannel(channel);
            m_globalParam.globalPage.puConfigStorageSchedule.showStorageSchedule();
        }

        /// <summary>
        /// Follows the same pattern for the channel-status page.
        /// </summary>
        private void showChannelStatus(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puChannelStatus.setChannel(channel);
            m_globalParam.globalPage.puChannelStatus.showChannelStatus();
        }

        /// <summary>
        /// Stores the channel on the video-in page, then queues CMD_TYPE_PU_GET_CHANNEL_CFG, which
        /// getVideoInInfo handles.
        /// </summary>
        private void showVideoInInfo(TreeNodePuDevice selectNode)
        {
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigVideoIn.setChannel(channel);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_CHANNEL_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = channel;
            netCmd.pu = channel.parent;
            netCmd.sendFunction = getVideoInInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getVideoInInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Channel channel = (CuSession.Channel)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuVideoIn(m_globalParam.garnemexSdkHandle, channel.parent.parent.session, Encoding.UTF8.GetBytes(channel.parent.id), channel.channelNo)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取视频采集参数失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Requests the video-in configuration again for a PU id and a channel number in 0–65535.
        /// Empty ids and out-of-range numbers are ignored.
        /// </summary>
        public void RegetVideoInInfo(string puid, int channelIndex)
        {
            if (puid == null || puid == String.Empty || channelIndex < 0 || channelIndex > 65535)
            {
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, puid, channelIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigVideoIn.setChannel(channel);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_CHANNEL_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = channel;
            netCmd.pu = channel.parent;
            netCmd.sendFunction = getVideoInInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Queues an exposure request only when the video-in page still holds this channel.
        /// </summary>
        private void showImageExposure(TreeNodePuDevice selectNode)
        {
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            //如果设备已切换，则返回
            if (channel != m_globalParam.globalPage.puConfigVideoIn.getChannel())
                return;


            // The channel is set on the page again just before the request goes out.
            m_globalParam.globalPage.puConfigVideoIn.setChannel(channel);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_CHANNEL_EXPOSURE;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = channel;
            netCmd.pu = channel.parent;
            netCmd.sendFunction = getImageExposureInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getImageExposureInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Channel channel = (CuSession.Channel)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuImageExposure(m_globalParam.garnemexSdkHandle, channel.parent.parent.session, Encoding.UTF8.GetBytes(channel.parent.id), channel.channelNo)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取视频曝光参数参数失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// The audio-in page is disabled first and stays disabled for an offline PU. For an online
        /// PU it is added to the panel, given the PU and the port index, and told to show.
        /// </summary>
        private void ShowAudioInInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigAudioIn.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }

            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigAudioIn))
            {
                m_globalParam.globalPage.puConfigAudioIn.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigAudioIn);
            }
            m_globalParam.globalPage.puConfigAudioIn.setPu(pu);
            m_globalParam.globalPage.puConfigAudioIn.DeviceIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigAudioIn.showAudioIn();

        }

        /// <summary>
        /// Follows the same flow for the audio-out page.
        /// </summary>
        private void ShowAudioOutInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigAudioOut.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigAudioOut))
            {
                m_globalParam.globalPage.puConfigAudioOut.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigAudioOut);
            }
            m_globalParam.globalPage.puConfigAudioOut.setPu(pu);
            m_globalParam.globalPage.puConfigAudioOut.DeviceIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigAudioOut.showAudioOut();
        }

        /// <summary>
        /// Follows the same flow for the serial page. showSerialPort receives the tree node itself
        /// rather than just its index.
        /// </summary>
        private void ShowSerialInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            #region 检验数据合法
            if (pu == null)
            {
                return;
            }
            #endregion

            m_globalParam.globalPage.puConfigSerialPortConf.Enabled = false;

            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigSerialPortConf))
            {
                m_globalParam.globalPage.puConfigSerialPortConf.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigSerialPortConf);
            }
            m_globalParam.globalPage.puConfigSerialPortConf.setPu(pu);
            m_globalParam.globalPage.puConfigSerialPortConf.DeviceIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigSerialPortConf.showSerialPort(selectNode);
        }

        /// <summary>
        /// PTZ page. When the session has no PTZ object for this index, a new PuPtz is created and
        /// appended to the PU's ptzInfo list; otherwise the cached data is shown at once. A PTZ
        /// attribute request is queued in both cases.
        /// </summary>
        private void ShowPtzInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }
            m_globalParam.globalPage.puPtzConf.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            PuPtz ptz = m_globalParam.garnemexSession.getPtz(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (ptz == null)
            {
                ptz = new PuPtz(pu, selectNode.PuDeviceIndex);
                pu.ptzInfo.deviceInfo.Add(ptz);
            }
            else
            {
                m_globalParam.globalPage.puPtzConf.onGetPtzInfo(ptz);
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puPtzConf))
            {
                m_globalParam.globalPage.puPtzConf.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puPtzConf);
            }
            m_globalParam.globalPage.puPtzConf.setPtz(ptz);

            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_PTZ_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = ptz;
            netCmd.pu = ptz.parent;
            netCmd.sendFunction = getPuPtzInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Callback that asks for PTZ attributes by PU id and ptzIndex.
        /// </summary>
        private object getPuPtzInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                PuPtz ptz = (PuPtz)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuPtzAttr(m_globalParam.garnemexSdkHandle, ptz.parent.parent.session, Encoding.UTF8.GetBytes(ptz.parent.id), ptz.ptzIndex)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取云台信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// GPS page. It shows the first cached GPS record if there is one, then queues a GPS
        /// request and clears both fence lists on the page.
        /// </summary>
        private void showPuGpsInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Channel gpsChannel = m_globalParam.garnemexSession.getGpsChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (gpsChannel == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigGPS.Enabled = false;
            if (!gpsChannel.onlineStatus)
            {
                return;
            }
            if (gpsChannel.parent.gpsInfo.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigGPS.onGetGpsData(gpsChannel, (GARNEMEX_PUCFG_GPSData)gpsChannel.parent.gpsInfo.deviceInfo[0]);
            }

            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigGPS))
            {
                m_globalParam.globalPage.puConfigGPS.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigGPS);
            }
            m_globalParam.globalPage.puConfigGPS.setChannel(gpsChannel);

            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GETGPSCFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            netCmd.commandData = gpsChannel;
            netCmd.pu = gpsChannel.parent;
            netCmd.sendFunction = getPuGpsInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);

            m_globalParam.globalPage.puConfigGPS.clearRegionList();
            m_globalParam.globalPage.puConfigGPS.clearPuRegionList();
        }

        /// <summary>
        /// Runs five SDK calls in order: GPS info, GPS parameters, platform fence list, PU fence
        /// list and speed limit. It stops at the first failure and shows that call's warning. The
        /// GPS index is channelNo − 65536; for example, 65537 gives 1.
        /// </summary>
        private object getPuGpsInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Channel gpsChannel = (CuSession.Channel)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuGpsInfo(m_globalParam.garnemexSdkHandle, gpsChannel.parent.parent.session, Encoding.UTF8.GetBytes(gpsChannel.parent.id), gpsChannel.channelNo - 65536)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取GPS信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuGpsParam(m_globalParam.garnemexSdkHandle, gpsChannel.parent.parent.session, Encoding.UTF8.GetBytes(gpsChannel.parent.id), gpsChannel.channelNo - 65536)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取GPS信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetRegionList(m_globalParam.garnemexSdkHandle, gpsChannel.parent.parent.session)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取平台电子围栏信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuRegionList(m_globalParam.garnemexSdkHandle, gpsChannel.parent.parent.session, Encoding.UTF8.GetBytes(gpsChannel.parent.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备电子围栏信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuGpsSpeedLimit(m_globalParam.garnemexSdkHandle, gpsChannel.parent.parent.session, Encoding.UTF8.GetBytes(gpsChannel.parent.id), gpsChannel.channelNo - 65536)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取GPS全局限速信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Static table of alert-input names shared by every instance. updatePuDeviceStatus reads
        /// it and appends to it.
        /// </summary>
        public static List<NodeInfo> NodeInfoList = new List<NodeInfo>();
        /// <summary>
        /// nodeName[0] identifies the PU and nodeName[1..n] are the port labels. Cnt is a
        /// three-element array that is set to zeros when the entry is created.
        /// </summary>
        public struct NodeInfo
        {
            public bool Access;
            public string[] nodeName;
            public int[] Cnt;
        }

        /// <summary>
        /// Static holder of the alert-input node last opened through showAlertIn. It is set even
        /// when that method returns early.
        /// </summary>
        public static TreeNode tmpAlertInNode = new TreeNode();
        /// <summary>
        /// Alert-input page, following the same flow as the audio pages.
        /// </summary>
        private void showAlertIn(TreeNodePuDevice selectNode)
        {
            tmpAlertInNode = selectNode;
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }

            m_globalParam.globalPage.puConfigAlertIn.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigAlertIn))
            {
                m_globalParam.globalPage.puConfigAlertIn.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigAlertIn);
            }
            m_globalParam.globalPage.puConfigAlertIn.setPu(pu);
            m_globalParam.globalPage.puConfigAlertIn.DeviceIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigAlertIn.showAlertIn();
        }

        /// <summary>
        /// Alert-output page, following the same flow.
        /// </summary>
        private void showAlertOut(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigAlertOut.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigAlertOut))
            {
                m_globalParam.globalPage.puConfigAlertOut.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigAlertOut);
            }
            m_globalParam.globalPage.puConfigAlertOut.setPu(pu);
            m_globalParam.globalPage.puConfigAlertOut.DeviceIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigAlertOut.showAlertOut();
        }

        /// <summary>
        /// Storage page, following the same guard sequence. The medium is chosen through
        /// SelectIndex rather than DeviceIndex.
        /// </summary>
        private void showStorageInfo(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name);
            if (pu == null)
            {
                return;
            }

            m_globalParam.globalPage.puConfigStorage.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigStorage))
            {
                m_globalParam.globalPage.puConfigStorage.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigStorage);
            }
            m_globalParam.globalPage.puConfigStorage.setPu(pu);
            m_globalParam.globalPage.puConfigStorage.SelectIndex = selectNode.PuDeviceIndex;
            m_globalParam.globalPage.puConfigStorage.showStorageMedia();
            m_globalParam.globalPage.puConfigStorage.showStorageRule();
            m_globalParam.globalPage.puConfigStorage.showStorageFormat(0);
        }

        /// <summary>
        /// Server-config page. It is disabled first; for an online PU it is docked, pointed at the
        /// PU, and filled by a queued server-config request.
        /// </summary>
        private void showPuServerInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            //设备未初始化过，此面板暂时不可用，等获取到设备服务器信息后再做初始化和赋值操作
            m_globalParam.globalPage.puConfigPuServer.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigPuServer))
            {
                m_globalParam.globalPage.puConfigPuServer.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigPuServer);
            }
            m_globalParam.globalPage.puConfigPuServer.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuServerInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_SERVER_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuServerInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuServerInfo(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备配置信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Follows the same pattern for the Ethernet page.
        /// </summary>
        private void showEthernetInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigEthernet.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigEthernet))
            {
                m_globalParam.globalPage.puConfigEthernet.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigEthernet);

            }
            m_globalParam.globalPage.puConfigEthernet.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuEthernet;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_ETHERNET_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuEthernet(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuEthernet(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备以太网信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Follows the same pattern for the radio network page.
        /// </summary>
        private void showRadioNetInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigRadioNet.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigRadioNet))
            {
                m_globalParam.globalPage.puConfigRadioNet.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigRadioNet);
            }
            m_globalParam.globalPage.puConfigRadioNet.setPu(pu);

            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuRadioNet;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_RADIONET_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuRadioNet(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuRadioNet(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id), System.IntPtr.Zero)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备无线配置信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Follows the same pattern for the Wi-Fi page.
        /// </summary>
        private void showWifiInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigWifi.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puConfigWifi))
            {
                m_globalParam.globalPage.puConfigWifi.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.puConfigWifi);
            }
            m_globalParam.globalPage.puConfigWifi.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuWifi;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_WIFI_CFG;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuWifi(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuWifi(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备WIFI配置信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Power request. It shares puConfigPuServer with showPuServerInfo: it disables and
        /// re-targets that page but does not add it to the panel.
        /// </summary>
        private void showPowerInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            //设备未初始化过，此面板暂时不可用，等获取到设备服务器信息后再做初始化和赋值操作
            m_globalParam.globalPage.puConfigPuServer.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigPuServer.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuPowerInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_POWER_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuPowerInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuPowerInfo(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备电源信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Snapshot request for one channel. It stores the channel on puConfigPuServer.
        /// </summary>
        private void showSnapshotParam(TreeNodePuDevice selectNode)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Parent.Name, selectNode.PuDeviceIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigPuServer.setChannel(channel);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = channel;
            netCmd.pu = channel.parent;
            netCmd.sendFunction = getPuSnapshotParam;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GETSNAPCFG_BYCHANNEL;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuSnapshotParam(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Channel channel = (CuSession.Channel)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuSnapshotParam(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id), channel.channelNo)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备抓拍信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Online-control request. Like showPowerInfo, it works on puConfigPuServer without docking
        /// it.
        /// </summary>
        private void showOnlineControl(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            //设备未初始化过，此面板暂时不可用，等获取到设备服务器信息后再做初始化和赋值操作
            m_globalParam.globalPage.puConfigPuServer.Enabled = false;
            if (!pu.onlineStatus)
            {
                return;
            }
            m_globalParam.globalPage.puConfigPuServer.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuOnlineControl;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_ONLINE_CONTROL;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuOnlineControl(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuOnlineControl(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取设备上线控制信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Hardware-info request. Unlike its neighbours, it neither checks the online state nor
        /// disables a page.
        /// </summary>
        private void showLightInfo(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.globalPage.puConfigInfrared.setPu(pu);
            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getPuLightInfo;
            netCmd.commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_MISC_HARDWARE_INFO;
            netCmd.commandOper = (int)NetworkCmdSend.emCommandOper.CMD_OPER_PU_NONE;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        private object getPuLightInfo(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuMiscHardwareInfo(m_globalParam.garnemexSdkHandle, netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id))))
                {
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("获取外围硬件信息失败"), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                    return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }


        #region TREEVIEW事件处理
        /// <summary>
        /// Refresh from the root menu. The main page reloads the device tree, then the root is
        /// checked against the session alias.
        /// </summary>
        private void toolStripMenuItemRefreshPuList_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.globalPage.mainPage.refreshDeviceTree();
            createSessionNode();
        }

        private void toolStripMenuItemPuRestart_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Acts only when the current node is a PU. The reboot runs through the sender with
            // commandOper set to -1.
            if (m_currentNode != null && ((TREE_NODE_TYPE)m_currentNode.Tag) == TREE_NODE_TYPE.PU)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                #region
                if (pu == null)
                {
                    return;
                }
                NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
                netCmd.commandType = (int)NetCmdType.CMD_TYPE_PU_REBOOT;
                netCmd.commandOper = -1;
                netCmd.commandData = pu;
                netCmd.sendFunction = rebootPu;
                m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
                #endregion
            }
        }

        /// <summary>
        /// Reboot callback. On failure a warning popup names the PU. On success a local-operation
        /// event is logged with the no-popup message type.
        /// </summary>
        public object rebootPu(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
            }
            NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Pu pu = (CuSession.Pu)netCmd.commandData;
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuRebootPu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(pu.id))))
            {
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString("String", "DEV_REBOOT_FAIL", "重启设备失败：") + " " + pu.Name), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
            }
            else
            {
                Event.EventRecord ev = new Event.EventRecord(MultiLanguage.ConvertString("String", "DEV_REBOOT", "重启设备") + " " + pu.Name);
                ev.mainType = Event.MainEventType.LocalOperation;
                ev.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                ev.source = Event.EventSource.LOCAL;
                ev.subType = (int)Event.OperationEvent.RebootPu;
                ev.usrName = m_globalParam.config.LoginUsrName;
                m_globalParam.cuToInterface.showMessageBox(ev, CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING_NOPOPUP_WIN);
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
        }

        /// <summary>
        /// Shutdown callback with the same messages as rebootPu. It checks each object it touches
        /// for null.
        /// </summary>
        public object ShutdownPu(object obj)
        {
            if (m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
            }
            if (obj != null)
            {
                var networkCmd = (NetworkCmdSend.NetCommand)obj;
                if (networkCmd != null)
                {
                    if (networkCmd.commandData != null)
                    {
                        var pu = (CuSession.Pu)networkCmd.commandData;
                        if (pu != null)
                        {
                            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuShutdownPu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(pu.id))))
                            {
                                if (m_globalParam.cuToInterface != null)
                                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString("String", "DEV_Shutdown_FAIL", "关闭设备失败") + " " + pu.Name), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                            }
                            else
                            {
                                Event.EventRecord ev = new Event.EventRecord(MultiLanguage.ConvertString("String", "DEV_Shutdown", "关闭设备") + " " + pu.Name);
                                ev.mainType = Event.MainEventType.LocalOperation;
                                ev.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                                ev.source = Event.EventSource.LOCAL;
                                ev.subType = (int)Event.OperationEvent.Shutdown;
                                if (m_globalParam.config != null)
                                    ev.usrName = m_globalParam.config.LoginUsrName;
                                if (m_globalParam.cuToInterface != null)
                                    m_globalParam.cuToInterface.showMessageBox(ev, CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING_NOPOPUP_WIN);
                            }
                        }
                    }
                }
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
        }

        /// <summary>
        /// Reached from the delete menu or the Delete key. It asks for confirmation, naming the PU
        /// id, then queues the delete command. The tree is not changed here.
        /// </summary>
        private void toolStripMenuItemDelDevice_Click(object sender, EventArgs e)
        {
            if (m_currentNode != null && ((TREE_NODE_TYPE)m_currentNode.Tag) == TREE_NODE_TYPE.PU)
            {
                if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "确认删除设备") + m_currentNode.Name
                    + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "吗?"), MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
                // The node and the session are checked again after the dialog returns.
                if (m_currentNode == null || m_globalParam.garnemexSession.DefaultSession == null)
                {
                    return;
                }
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                if (pu == null)
                {
                    return;
                }
                NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
                netCmd.commandType = (int)NetCmdType.CMD_TYPE_PU_DELETE;
                netCmd.commandOper = -1;
                netCmd.commandData = pu;
                netCmd.sendFunction = deletePu;
                m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
            }
        }

        /// <summary>
        /// Delete callback. result keeps its initial -65536 when there is no default session, and
        /// SUCCEEDED then judges that value.
        /// </summary>
        private object deletePu(object obj)
        {
            int result = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                CuSession.Pu pu = (CuSession.Pu)netCmd.commandData;
                result = BVSDKAdapter.ManagedLayer_CuDeletePu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(pu.id));
            }
            if (!BVSDKAdapter.SUCCEEDED(result))
            {
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "删除设备失败")), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
                return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_ERR_FORMAT;
            }
            return (int)GARNEMEXDef.em_GARNEMEX_Result.BVC_OK;
        }

        /// <summary>
        /// Removes a deleted PU's node from whichever parent holds it and adjusts the counters. If
        /// it was the current node, the selection, the menu and the main panel are cleared first.
        /// The batch-delete dialog is told only while its flag is 1.
        /// </summary>
        public void onDeletePu(CuSession.Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            TreeNode nodePu = findPuTreeNode(pu);
            if (nodePu != null)
            {
                if (m_currentNode == nodePu)
                {
                    treeViewPuInfo.SelectedNode = null;
                    contextMenuStripPuNode.Close();
                    m_globalParam.globalPage.panelMainPage.Controls.Clear();
                    m_currentNode = null;
                }
                nodePu.Parent.Nodes.Remove(nodePu);
                m_iPuCount--;
                if (pu.onlineStatus)
                {
                    m_iOnlinePuCount--;
                }
                puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
                if (formDeleteDevice != null && formDeleteDevice.flag == 1)
                {
                    formDeleteDevice.OnDeleteDevice(nodePu);
                }
            }
        }

        /// <summary>
        /// The Delete key on a selected PU runs the same path as the delete menu, confirmation
        /// included.
        /// </summary>
        private void treeViewPuInf_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete
                && ((TREE_NODE_TYPE)m_currentNode.Tag) == TREE_NODE_TYPE.PU)
            {
                toolStripMenuItemDelDevice_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Refreshes the PTZ page only when the changed PTZ is the current node and the page is in
        /// the panel.
        /// </summary>
        public void onPtzModify(PuPtz ptz)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode == null)
            {
                return;
            }
            TreeNodePuDevice nodePtz = findPtzNode(ptz);
            if (m_currentNode == nodePtz	//修改的云台是当前选中的云台
                && m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.puPtzConf))
            {
                m_globalParam.globalPage.puPtzConf.onGetPtzInfo(ptz);
            }
        }

        /// <summary>
        /// Finds the PU's PTZ child by index. The foreach casts every child to TreeNodePuDevice.
        /// </summary>
        private TreeNodePuDevice findPtzNode(PuPtz ptz)
        {
            TreeNode nodePu = findPuTreeNode(ptz.parent);
            if (nodePu == null)
            {
                return null;
            }
            foreach (TreeNodePuDevice nodePtz in nodePu.Nodes)
            {
                if ((nodePtz.PuDeviceIndex == ptz.ptzIndex)
                    && (nodePtz.Type == TreeNodePuDevice.PU_DEVICE_TYPE.PTZ))
                {
                    return nodePtz;
                }
            }
            return null;
        }

        /// <summary>
        /// Click handler for both mouse buttons. It makes the node current and selected and opens
        /// its page. On a right click on a PU it also sets up the PU menu: restart needs config
        /// permission and an online PU, delete needs a device-admin user, and the move submenu
        /// lists the groups.
        /// </summary>
        private void treeViewPuInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_currentNode = e.Node;
            treeViewPuInfo.SelectedNode = m_currentNode;
            m_selectedNode = treeViewPuInfo.SelectedNode;
            if (m_currentNode == null)
            {
                return;
            }
            SelectTreeNode(e.Node);
            if (e.Button == MouseButtons.Right && ((TREE_NODE_TYPE)m_currentNode.Tag) == TREE_NODE_TYPE.PU)
            {
                TreeNode nodeGroupPu = null;
                #region 鉴定右键事件
                // A PU's parent is either the root or a group; only a group parent is remembered.
                if (((TREE_NODE_TYPE)m_currentNode.Parent.Tag) == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    nodeGroupPu = m_currentNode.Parent;
                }
                #endregion

                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                if (pu == null)
                {
                    toolStripMenuItemPuRestart.Enabled = false;
                }
                else
                {
                    toolStripMenuItemPuRestart.Enabled = pu.ConfigPermission && pu.onlineStatus;
                }

                if (m_globalParam.currentUser != null)
                {
                    toolStripMenuItemDelDevice.Enabled = m_globalParam.currentUser.deviceAdmin;
                }
                else
                {
                    toolStripMenuItemDelDevice.Enabled = false;
                }

                #region 更新toolStripMenuItemMovePu2RemoteGroup菜单项
                // The submenu is rebuilt on every right click. It lists all groups except the PU's
                // own, recursively, plus the root when the PU sits in a group. An empty submenu is
                // hidden.
                toolStripMenuItemMovePu2RemoteGroup.DropDownItems.Clear();
                if (m_globalParam != null && m_globalParam.remotePuGroup != null
                    && m_globalParam.remotePuGroup.GroupList != null)
                {
                    for (int i = 0; i < m_globalParam.remotePuGroup.GroupList.Count; i++)
                    {
                        if (m_globalParam.remotePuGroup.GroupList[i] != null)
                        {
                            RemotePuGroup.Group group = (RemotePuGroup.Group)m_globalParam.remotePuGroup.GroupList[i];
                            addMoveToDeviceGroupTSMI(nodeGroupPu, group);
                        }
                    }
                }
                // The root item's Tag is the root text, which lets the click handler tell "move
                // back to root" apart from a group id.
                if (nodeGroupPu != null)
                {
                    ToolStripMenuItem tsmiSession = new ToolStripMenuItem(SessionRoot.Text);
                    tsmiSession.Tag = SessionRoot.Text;
                    tsmiSession.Click += toolStripMenuItemPuRemotePuGroup_Click;
                    toolStripMenuItemMovePu2RemoteGroup.DropDownItems.Add(tsmiSession);
                }
                if (toolStripMenuItemMovePu2RemoteGroup.DropDownItems.Count == 0)
                {
                    toolStripMenuItemMovePu2RemoteGroup.Visible = false;
                }
                else
                {
                    toolStripMenuItemMovePu2RemoteGroup.Visible = true;
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds a menu item for the group unless the PU already sits in it, then recurses into the
        /// subgroups. The item's Tag holds the group id.
        /// </summary>
        private void addMoveToDeviceGroupTSMI(TreeNode parentGroupNode, RemotePuGroup.Group group)
        {
            if (group != null)
            {
                #region 为设备右键菜单添加设备组选项
                #region 只添加不包含当前设备的设备组
                if (parentGroupNode == null || !parentGroupNode.Name.Equals(group.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(group.name);
                    tsmi.Tag = group.id;
                    tsmi.Click += toolStripMenuItemPuRemotePuGroup_Click;
                    toolStripMenuItemMovePu2RemoteGroup.DropDownItems.Add(tsmi);
                }
                #endregion
                #region 遍历子组
                if (group.childGroupList != null)
                {
                    for (int i = 0; i < group.childGroupList.Count; i++)
                    {
                        if (group.childGroupList[i] != null)
                        {
                            RemotePuGroup.Group childGroup = (RemotePuGroup.Group)group.childGroupList[i];
                            addMoveToDeviceGroupTSMI(parentGroupNode, childGroup);
                        }
                    }
                }
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Move-to handler. If the item's Tag equals the root text, the PU is removed from its
        /// current group's list; otherwise it is appended to the target group's list unless it is
        /// already there. modGroup is called with the changed group, and the tree itself is not
        /// touched here.
        /// </summary>
        private void toolStripMenuItemPuRemotePuGroup_Click(object sender, EventArgs e)
        {
            #region  检查数据合法性
            if (m_globalParam.garnemexSession.DefaultSession == null
                || ((TREE_NODE_TYPE)m_currentNode.Tag)
                != TREE_NODE_TYPE.PU)
            {
                return;
            }
            #endregion
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (((string)tsmi.Tag).Equals(SessionRoot.Text))
            {//menu设备组菜单中的设备列表
                #region 从当前设备组中移除该设备
                if ((TREE_NODE_TYPE)m_currentNode.Parent.Tag != TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    return;
                }
                RemotePuGroup.Group currentGroup = m_globalParam.remotePuGroup.getGroup(m_currentNode.Parent.Name);
                if (currentGroup == null)
                {
                    return;
                }
                // Leaves the loop right after Remove, so the enumeration does not go on over a
                // list that has just changed.
                foreach (string puid in currentGroup.puList)
                {
                    if (puid.Equals(m_currentNode.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        currentGroup.puList.Remove(puid);
                        m_globalParam.remotePuGroup.modGroup(currentGroup, currentGroup.name, currentGroup.description);
                        break;
                    }
                }
                #endregion
                return;
            }
            else
            {//menu否则设备组菜单中的设备列表
                string groupId = (string)tsmi.Tag;
                #region 从当前设备组到另一个设备组
                RemotePuGroup.Group group = m_globalParam.remotePuGroup.getGroup(groupId);
                if (group == null)
                {
                    return;
                }
                // If the PU is already a member of the target group, nothing is changed.
                foreach (string puid in group.puList)
                {
                    if (puid.Equals(m_currentNode.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return;
                    }
                }
                group.puList.Add(m_currentNode.Name);
                m_globalParam.remotePuGroup.modGroup(group, group.name, group.description);
                #endregion
                return;
            }
        }

        /// <summary>
        /// Reloads the page of the current node.
        /// </summary>
        private void toolStripMenuItemRefreshDevice_Click(object sender, EventArgs e)
        {
            SelectTreeNode(m_currentNode);
        }

        /// <summary>
        /// Asks for fresh device info for the current PU, but only if it is online.
        /// </summary>
        private void toolStripMenuItemGetPuDevice_Click(object sender, EventArgs e)
        {
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (pu == null)
            {
                return;
            }
            if (pu.onlineStatus)
            {
                getPuDeviceInfo(pu);
            }
        }

        /// <summary>
        /// Finds a group node by id anywhere under the root. Returns null when the tree is empty.
        /// </summary>
        public TreeNode getRemotePuGroupNode(string groupId)
        {
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                return null;
            }
            return getRemotePuGroupNode(SessionRoot, groupId);
        }

        /// <summary>
        /// Depth-first search that enters only group nodes. Ids are compared ignoring case.
        /// </summary>
        private TreeNode getRemotePuGroupNode(TreeNode parentNode, string groupId)
        {
            foreach (TreeNode nodeGroup in parentNode.Nodes)
            {
                if ((TREE_NODE_TYPE)nodeGroup.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    if (nodeGroup.Name.Equals(groupId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return nodeGroup;
                    }
                    TreeNode nodeChild = getRemotePuGroupNode(nodeGroup, groupId);
                    if (nodeChild != null)
                    {
                        return nodeChild;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a node for every group in GroupList under the root, together with its subgroups and
        /// member PUs. It does not check first whether a group node already exists.
        /// </summary>
        public void onGetRemotePuGroup()
        {
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                return;
            }
            #region 从远程设备组获取
            if (m_globalParam != null && m_globalParam.remotePuGroup != null
                && m_globalParam.remotePuGroup.GroupList != null)
            {
                for (int i = 0; i < m_globalParam.remotePuGroup.GroupList.Count; i++)
                {
                    if (m_globalParam.remotePuGroup.GroupList[i] != null)
                    {
                        RemotePuGroup.Group group = (RemotePuGroup.Group)m_globalParam.remotePuGroup.GroupList[i];
                        addRemotePuGroupNode(SessionRoot, group);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Builds a group node, recurses into its subgroups, attaches the node to parentNode, then
        /// pulls the member PUs into it. Subgroup nodes are filled before their parent is attached,
        /// and findPuTreeNode still finds the PUs because they sit under the root.
        /// </summary>
        private TreeNode addRemotePuGroupNode(TreeNode parentNode, RemotePuGroup.Group group)
        {
            TreeNode nodeGroup = null;
            if (parentNode != null && group != null)
            {
                nodeGroup = new TreeNode(group.name);
                nodeGroup.Name = group.id;
                nodeGroup.Tag = TREE_NODE_TYPE.REMOTE_PU_GROUP;
                nodeGroup.SelectedImageIndex = nodeGroup.ImageIndex = IMAGE_IDX_REMOTE_PU_GROUP;
                nodeGroup.ContextMenuStrip = contextMenuStripRemotePuGroup;
                if (group.childGroupList != null)
                {
                    for (int i = 0; i < group.childGroupList.Count; i++)
                    {
                        if (group.childGroupList[i] != null)
                        {
                            RemotePuGroup.Group childGroup = (RemotePuGroup.Group)group.childGroupList[i];
                            addRemotePuGroupNode(nodeGroup, childGroup);
                        }
                    }
                }
                parentNode.Nodes.Add(nodeGroup);
                onGetRemotePuGroupInfo(group, nodeGroup);
            }
            return nodeGroup;
        }

        /// <summary>
        /// Group-info reply. It finds or creates the group node, placed at the top of its parent
        /// or, for a top-level group, at the top of the root. It then syncs the PU members and
        /// refreshes the group page if that page is open. If the parent group's node is missing,
        /// nothing is created.
        /// </summary>
        public void onGetRemotePuGroupInfo(RemotePuGroup.Group group)
        {
            TreeNode nodeGroup = getRemotePuGroupNode(group.id);
            if (nodeGroup == null)
            {
                nodeGroup = new TreeNode(group.name);
                nodeGroup.Name = group.id;
                nodeGroup.Tag = TREE_NODE_TYPE.REMOTE_PU_GROUP;
                nodeGroup.SelectedImageIndex = nodeGroup.ImageIndex = IMAGE_IDX_REMOTE_PU_GROUP;
                RemotePuGroup.Group parentGroup = group.parent;
                if (parentGroup == null)
                {
                    SessionRoot.Nodes.Insert(0, nodeGroup);
                }
                else
                {
                    TreeNode nodeParentGroup = getRemotePuGroupNode(parentGroup.id);
                    if (nodeParentGroup == null)
                    {
                        return;
                    }
                    nodeParentGroup.Nodes.Insert(0, nodeGroup);
                }
            }
            onGetRemotePuGroupInfo(group, nodeGroup);
            showRemotePuGroupInfoInMainPanel(group);
        }

        /// <summary>
        /// Updates the group page only when the page is in the panel and the current node is this
        /// group.
        /// </summary>
        private void showRemotePuGroupInfoInMainPanel(RemotePuGroup.Group group)
        {
            if (group == null)
            {
                return;
            }
            if (m_globalParam != null && m_globalParam.globalPage != null && m_globalParam.globalPage.panelMainPage != null
                && m_globalParam.globalPage.userControlRemotePuGroup != null
                && m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.userControlRemotePuGroup)
                && m_currentNode != null
                && m_currentNode.Tag != null && (TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP
                && m_currentNode.Name.Equals(group.id, StringComparison.CurrentCultureIgnoreCase))
            {
                m_globalParam.globalPage.userControlRemotePuGroup.setInfo(group);
            }
        }

        /// <summary>
        /// Makes a group node's children match the group. Subgroup nodes whose registered parent is
        /// not this group are dropped, and PU nodes not in puList move to the top of the root.
        /// Every listed PU not yet here is then pulled in from wherever it sits. Example: list [A,
        /// B] with children [A, C] sends C to the root and pulls B in.
        /// </summary>
        private void onGetRemotePuGroupInfo(RemotePuGroup.Group group, TreeNode node)
        {
            if (group == null || node == null)
            {
                return;
            }
            // checkFoundPuList[j] marks the puList entries that already have a node under this
            // group.
            bool[] checkFoundPuList = new bool[group.puList.Count];
            #region 清理不属于该设备组的节点
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode nodeChild = node.Nodes[i];
                #region 从子节点是设备组，获取父组，判断父组是否为当前组
                if ((TREE_NODE_TYPE)nodeChild.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    RemotePuGroup.Group childGroup = null;
                    #region 从远程设备组获取
                    if (m_globalParam != null && m_globalParam.remotePuGroup != null)
                    {
                        childGroup = m_globalParam.remotePuGroup.getGroup(nodeChild.Name);
                    }
                    #endregion
                    if (childGroup == null || childGroup.parent == null
                        || !childGroup.parent.id.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // i-- keeps the loop on the child that has just slid into this position.
                        node.Nodes.RemoveAt(i);
                        i--;
                    }
                }
                #endregion
                #region 从子节点是设备，判断该设备是否在当前组的设备列表中
                else
                {
                    bool bFoundPu = false;
                    for (int j = 0; j < group.puList.Count; j++)
                    {
                        string puid = (string)group.puList[j];
                        // 忽略大小写
                        if (puid.Equals(nodeChild.Name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            bFoundPu = true;
                            checkFoundPuList[j] = true;
                            break;
                        }
                    }
                    if (!bFoundPu)
                    {
                        node.Nodes.RemoveAt(i);
                        i--;
                        // The PU moves to the top of the root, whatever its online state.
                        SessionRoot.Nodes.Insert(0, nodeChild);
                    }
                }
                #endregion
            }
            #endregion

            #region 从全局临时的pu列表中找到不属于远程设备组的pu移到当前设备组中
            // Listed PUs not found here are moved from wherever findPuTreeNode finds them. A PU
            // with no session object or no node is skipped.
            for (int i = 0; i < checkFoundPuList.Length; i++)
            {
                if (checkFoundPuList[i] == false)
                {
                    #region 从未确认的设备列表中找到不属于远程设备组的pu
                    string puid = (string)group.puList[i];
                    CuSession.Pu pu = null;
                    #region 从远程设备组获取
                    if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                    {
                        pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, puid);
                    }
                    #endregion
                    if (pu != null)
                    {
                        TreeNode nodePu = findPuTreeNode(pu);
                        if (nodePu != null)
                        {
                            nodePu.Parent.Nodes.Remove(nodePu);
                            node.Nodes.Add(nodePu);
                        }
                    }
                    #endregion
                }
            }
            #endregion
        }

        /// <summary>
        /// Handles creation and modification of a group by id. It finds or creates the node,
        /// updates its text, and places it under its parent group, creating that first if needed,
        /// or under the root. It then pulls in the listed PUs and sends unlisted PU children to the
        /// end of the root.
        /// </summary>
        public void onAddRemotePuGroup(string groupId)
        {
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                return;
            }
            RemotePuGroup.Group group = m_globalParam.remotePuGroup.getGroup(groupId);
            if (group == null)
            {
                return;
            }
            #region 如果组节点不存在，则新建组节点
            // bNewNodeGroup tells whether the node must be inserted or only moved.
            TreeNode nodeGroup = getRemotePuGroupNode(group.id);
            bool bNewNodeGroup = false;
            if (nodeGroup == null)
            {
                bNewNodeGroup = true;
                nodeGroup = new TreeNode(group.name);
                nodeGroup.Name = group.id;
                nodeGroup.Tag = TREE_NODE_TYPE.REMOTE_PU_GROUP;
                nodeGroup.ImageIndex = nodeGroup.SelectedImageIndex = IMAGE_IDX_REMOTE_PU_GROUP;
                nodeGroup.ContextMenuStrip = contextMenuStripRemotePuGroup;
            }
            else if (!nodeGroup.Text.Equals(group.name))
            {
                nodeGroup.Text = group.name;
            }
            #endregion
            #region 有父组的情况下，查找父组节点，移动该节点到父组节点下面
            if (group.parent != null)
            {
                TreeNode nodeParentGroup = getRemotePuGroupNode(group.parent.id);
                if (nodeParentGroup != null)
                {
                    if (bNewNodeGroup)
                    {
                        nodeParentGroup.Nodes.Insert(0, nodeGroup);
                    }
                    else if (nodeGroup.Parent != nodeParentGroup)
                    {
                        nodeGroup.Parent.Nodes.Remove(nodeGroup);
                        nodeParentGroup.Nodes.Insert(0, nodeGroup);
                    }
                }
                else
                {
                    // The parent's node is missing, so a recursive call for the parent id creates
                    // it, walking up the chain as far as needed. If the parent node still cannot
                    // be found, the method stops and the new node is never inserted.
                    onAddRemotePuGroup(group.parent.id);
                    nodeParentGroup = getRemotePuGroupNode(group.parent.id);
                    if (nodeParentGroup == null)
                    {
                        return;
                    }
                    if (bNewNodeGroup)
                    {
                        nodeParentGroup.Nodes.Insert(0, nodeGroup);
                    }
                    else if (nodeGroup.Parent != nodeParentGroup)
                    {
                        nodeGroup.Parent.Nodes.Remove(nodeGroup);
                        nodeParentGroup.Nodes.Insert(0, nodeGroup);
                    }
                }
            }
            #endregion
            else
            {
                if (bNewNodeGroup)
                {
                    SessionRoot.Nodes.Insert(0, nodeGroup);
                }
                else if (nodeGroup.Parent != SessionRoot)
                {
                    nodeGroup.Parent.Nodes.Remove(nodeGroup);
                    SessionRoot.Nodes.Insert(0, nodeGroup);
                }
            }
            #region 将设备添加到组节点下面
            // Each listed PU whose node sits under another parent is moved in and appended after
            // the existing children.
            foreach (string puid in group.puList)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, puid);
                if (pu != null)
                {
                    TreeNode nodePu = findPuTreeNode(pu);
                    if (nodePu != null && !nodePu.Parent.Name.Equals(nodeGroup.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        nodePu.Parent.Nodes.Remove(nodePu);
                        nodeGroup.Nodes.Add(nodePu);
                    }
                }
            }
            #endregion
            #region 移动子项中没有的节点到SessionRoot上边
            // Unlisted PU children go to the end of the root; i-- re-reads the current position
            // after each Remove.
            for (int i = 0; i < nodeGroup.Nodes.Count; i++)
            {
                TreeNode nodeChild = nodeGroup.Nodes[i];
                if ((TREE_NODE_TYPE)nodeChild.Tag != TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    bool bFoundPuInGroup = false;
                    foreach (string puid in group.puList)
                    {
                        if (puid.Equals(nodeChild.Name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            bFoundPuInGroup = true;
                            break;
                        }
                    }
                    if (!bFoundPuInGroup)
                    {
                        nodeGroup.Nodes.Remove(nodeChild);
                        SessionRoot.Nodes.Add(nodeChild);
                        i--;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Modification uses the same code as creation.
        /// </summary>
        public void onModRemotePuGroup(string groupId)
        {
            onAddRemotePuGroup(groupId);
        }

        /// <summary>
        /// Moves every child, subgroups included, to the end of the root, removes the group node,
        /// and empties the main panel.
        /// </summary>
        public void onDelRemotePuGroup(string groupId)
        {
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                return;
            }
            TreeNode nodeGroup = getRemotePuGroupNode(groupId);
            if (nodeGroup == null)
            {
                return;
            }
            // Always takes child 0, because each removal shifts the remaining children forward.
            while (nodeGroup.Nodes.Count > 0)
            {
                TreeNode nodeChild = nodeGroup.Nodes[0];
                nodeGroup.Nodes.RemoveAt(0);
                SessionRoot.Nodes.Add(nodeChild);
            }
            nodeGroup.Nodes.Clear();
            nodeGroup.Parent.Nodes.Remove(nodeGroup);

            m_globalParam.globalPage.panelMainPage.Controls.Clear();
        }

        /// <summary>
        /// Opens the create dialog for a top-level group, passing an empty parent id, and hands the
        /// result to remotePuGroup.addGroup.
        /// </summary>
        private void toolStripMenuItemCreateRemotePuGroup_Click(object sender, EventArgs e)
        {
            FormCreateRemotePuGroup frm = new FormCreateRemotePuGroup("", m_globalParam);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            m_globalParam.remotePuGroup.addGroup(frm.GroupID, frm.GroupName, "", frm.GroupDescription, frm.PuNameList);
        }

        /// <summary>
        /// Creates a subgroup under the current group node, within MAX_GROUP_LEVEL_DEPTH. The
        /// current node's Name is used as the parent id.
        /// </summary>
        private void toolStripMenuItemAddRemotePuGroup_Click(object sender, EventArgs e)
        {
            if (m_currentNode.Level >= MAX_GROUP_LEVEL_DEPTH)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备组深度不能超过") + MAX_GROUP_LEVEL_DEPTH
                    + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "层"), MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }
            FormCreateRemotePuGroup frm = new FormCreateRemotePuGroup(m_currentNode.Text, m_globalParam);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            m_globalParam.remotePuGroup.addGroup(frm.GroupID, frm.GroupName, m_currentNode.Name, frm.GroupDescription, frm.PuNameList);
        }

        /// <summary>
        /// Refuses while the group still has subgroup nodes and names the first one by its id.
        /// Otherwise it asks remotePuGroup to delete the group.
        /// </summary>
        private void toolStripMenuItemDelRemotePuGroup_Click(object sender, EventArgs e)
        {
            #region 检验数据正确性
            if ((TREE_NODE_TYPE)m_currentNode.Tag != TREE_NODE_TYPE.REMOTE_PU_GROUP)
            {
                return;
            }
            #endregion

            #region 不能接受子组
            foreach (TreeNode nodeChild in m_currentNode.Nodes)
            {
                #region 先删除子组
                if ((TREE_NODE_TYPE)nodeChild.Tag == TREE_NODE_TYPE.REMOTE_PU_GROUP)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请先删除子组 ") + nodeChild.Name, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return;
                }
                #endregion
            }
            #endregion
            m_globalParam.remotePuGroup.delGroup(m_currentNode.Name);
        }

        /// <summary>
        /// Both upgrade menu items open the same dialog, and InitializeComponent makes both items
        /// invisible.
        /// </summary>
        private void toolStripMenuItemPuGroupUpgrade_Click(object sender, EventArgs e)
        {
            FormPuUpgrade frm = new FormPuUpgrade();
            frm.ShowDialog();
        }

        private void toolStripMenuItemPuUpgrade_Click(object sender, EventArgs e)
        {
            FormPuUpgrade frm = new FormPuUpgrade();
            frm.ShowDialog();
        }
        #endregion

        private void PUManageLeftSetting_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Reloads translated strings and fonts for this control. The method is virtual, so a
        /// derived class may override it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
        /// <summary>
        /// Opens the batch-delete dialog and keeps it in formDeleteDevice so that onDeletePu can
        /// report removals to it.
        /// </summary>
        private void ToolStripMenuItemDeleteBatchPu_Click(object sender, EventArgs e)
        {
            formDeleteDevice = new FormDeleteDevice(m_globalParam);
            formDeleteDevice.initDeleteDevice();
            formDeleteDevice.ShowPuList();
            formDeleteDevice.ShowDialog();
        }


        #region / Device Search Manual
        /// <summary>
        /// Count bar above the tree, showing the total and online PU counts.
        /// </summary>
        private PuQuantityShow puQuantityShowManageLeft;

        /// <summary>
        /// Create pu tree
        /// <param name="session">the list from</param>
        /// <param name="newPuList">new pu list to add</param>
        /// <param name="bFirstResult">true:create clear tree</param>
        /// </summary>
        public void CreateSearchPuList(CuSession.Session session, ArrayList newPuList, bool bFirstResult)
        {
            // Ignores results for any session other than the default one. The first result
            // rebuilds the tree through FirstLoadPuList; later results go to LoadNewPuListV2 and
            // its background task.
            CuSession.Session defSession = m_globalParam.garnemexSession.DefaultSession;
            if (defSession == null || defSession != session)
            {
                return;
            }
            if (bFirstResult)
            {
                treeViewPuInfo.BeginUpdate();

                FirstLoadPuList(session);

                treeViewPuInfo.EndUpdate();

                return;
            }

            LoadNewPuListV2(newPuList);

        }

        /// <summary>
        /// Adds every PU of the session, with UA suffixes, and recomputes both counters. Only the
        /// root is created if it is missing. Existing PU nodes stay, and AddPuNode skips ids
        /// already present.
        /// </summary>
        public void FirstLoadPuList(CuSession.Session session)
        {
            #region 清除掉session上所有的pu节点
            if (treeViewPuInfo.Nodes.Count == 0)
            {
                createSessionNode();
            }
            #endregion
            // The counts use the full list, including PUs that AddPuNode leaves out.
            m_iPuCount = session.puList.Count;
            int iOnlinePuCount = 0;
            for (int i = 0; i < session.puList.Count; i++)
            {
                CuSession.Pu pu = (CuSession.Pu)session.puList[i];
                string strUAName;
                if (pu.onlineStatus)
                {
                    strUAName = UADeviceName(pu.id, pu.Name);
                    if (!strUAName.Equals(""))
                    {
                        pu.Name += strUAName;
                    }
                }
                if (pu.onlineStatus)
                {
                    iOnlinePuCount++;
                }
                AddPuNode(pu);
            }

            SessionRoot.Expand();

            m_iOnlinePuCount = iOnlinePuCount;
            puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
        }

        /// <summary>
        /// Synchronous batch add. It counts the online PUs, adds each PU and moves it into a
        /// waiting group. The total grows by the batch size.
        /// </summary>
        public void LoadNewPuList(ArrayList newPuList)
        {
            #region 如果节点中已经存在了该pu连接，并且已经建立，就不添加此节点
            if (newPuList == null || newPuList.Count <= 0)
                return;

            m_iPuCount += newPuList.Count;

            int iOnlinePuCount = 0;
            for (int i = 0; i < newPuList.Count; i++)
            {
                CuSession.Pu pu = (CuSession.Pu)newPuList[i];
                if (pu.onlineStatus)
                {
                    iOnlinePuCount++;
                }
                AddPuNode(pu);
                moveDevToGroup(pu.id);
            }
            m_iOnlinePuCount += iOnlinePuCount;
            puQuantityShowManageLeft.UpdatePuQuantityShow(m_iPuCount, m_iOnlinePuCount);
            #endregion
        }


        /// <summary>
        /// If remotePuGroup still has this PU on its list of PUs not yet shown, moves the PU node
        /// into that group's node and takes the PU off the list. If the group node, the PU or the
        /// PU node is missing, it returns early and leaves the entry for a later call.
        /// </summary>
        private void moveDevToGroup(string puid)
        {
            RemotePuGroup.Group prgroup;
            if((prgroup=m_globalParam.remotePuGroup.IsExitNoshowList(puid))!=null)
            {
                TreeNode Groupnode = getRemotePuGroupNode(prgroup.id);
                if(Groupnode==null)
                {
                    return;
                }
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, puid);

                if (pu == null)
                {
                    return;
                }
                TreeNode Pu = findPuTreeNode(pu);
                if(Pu == null)
                {
                    return;
                }
                Pu.Parent.Nodes.Remove(Pu);
                Groupnode.Nodes.Add(Pu);
                m_globalParam.remotePuGroup.RemoveNoshowDev(puid);
            }
        }

        /// <summary>
        /// Adds channel nodes for channel numbers 0–65535, in list order. Other channels get no
        /// node here.
        /// </summary>
        private void addPuDevice_AVChannelNode(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.channel.deviceInfo.Count; i++)
            {
                CuSession.Channel channel = (CuSession.Channel)puInfo.channel.deviceInfo[i];
                if (channel.channelNo >= 0 && channel.channelNo <= 65535)
                {
                    TreeNodePuDevice nodeChannel = new TreeNodePuDevice();
                    nodeChannel.Type = TreeNodePuDevice.PU_DEVICE_TYPE.CHANNEL;
                    nodeChannel.Tag = TREE_NODE_TYPE.PU_DEVICE;
                    nodeChannel.PuDeviceIndex = channel.channelNo;
                    nodeChannel.Text = channel.channelName;
                    nodeChannel.SelectedImageIndex = nodeChannel.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_CHANNEL_ONLINE : TreeNodePuDevice.IMAGE_IDX_CHANNEL_OFFLINE;
                    puNode.Nodes.Add(nodeChannel);
                }
            }
        }

        /// <summary>
        /// Adds one audio-in node per device, with the position as index. A PU with a single device
        /// loses the last character of the default name. The addPuDevice_* methods below follow the
        /// same rule for their kinds.
        /// </summary>
        private void addPuDevice_AudioInNode(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.audioIn.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAudioIn = new TreeNodePuDevice();
                nodeAudioIn.Type = TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_IN;
                nodeAudioIn.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAudioIn.PuDeviceIndex = i;
                nodeAudioIn.SelectedImageIndex = nodeAudioIn.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_AUDIOIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_AUDIOIN_OFFLINE;
                string name = PuAudioIn.DefaultName(i.ToString());
                if (puInfo.audioIn.DeviceCount == 1)
                {
                    nodeAudioIn.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAudioIn.Text = name;
                }

                puNode.Nodes.Add(nodeAudioIn);
            }
        }

        /// <summary>
        /// Adds audio-out nodes, one per device, under the same naming rule.
        /// </summary>
        private void addPuDevice_AudioOutNode(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.audioOut.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAudioOut = new TreeNodePuDevice();
                nodeAudioOut.Type = TreeNodePuDevice.PU_DEVICE_TYPE.AUDIO_OUT;
                nodeAudioOut.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAudioOut.PuDeviceIndex = i;
                nodeAudioOut.SelectedImageIndex = nodeAudioOut.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_AUDIOIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_AUDIOIN_OFFLINE;
                string name = PuAudioOut.DefaultName(i.ToString());
                if (puInfo.audioOut.DeviceCount == 1)
                {
                    nodeAudioOut.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAudioOut.Text = name;
                }

                puNode.Nodes.Add(nodeAudioOut);
            }
        }

        /// <summary>
        /// GPS nodes are numbered by position 0, 1, ..., not by channel number.
        /// </summary>
        private void addPuDevice_GpsNode(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.gpsInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodeGps = new TreeNodePuDevice();
                nodeGps.Type = TreeNodePuDevice.PU_DEVICE_TYPE.GPS;
                nodeGps.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeGps.PuDeviceIndex = i;
                nodeGps.SelectedImageIndex = nodeGps.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_GPS_ONLINE : TreeNodePuDevice.IMAGE_IDX_GPS_OFFLINE;
                string name = PuGPS.DefaultName(i.ToString());
                if (puInfo.gpsInfo.DeviceCount == 1)
                {
                    nodeGps.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeGps.Text = name;
                }

                puNode.Nodes.Add(nodeGps);
            }
        }

        /// <summary>
        /// Adds PTZ nodes, numbered by position; findPtzNode matches this position against
        /// ptzIndex.
        /// </summary>
        private void addPuDevice_PtzNode(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.ptzInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodePtz = new TreeNodePuDevice();
                nodePtz.Type = TreeNodePuDevice.PU_DEVICE_TYPE.PTZ;
                nodePtz.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodePtz.PuDeviceIndex = i;
                nodePtz.SelectedImageIndex = nodePtz.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_PTZ_ONLINE : TreeNodePuDevice.IMAGE_IDX_PTZ_OFFLINE;
                string name = PuPtz.DefaultName(i.ToString());
                if (puInfo.ptzInfo.DeviceCount == 1)
                {
                    nodePtz.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodePtz.Text = name;
                }

                puNode.Nodes.Add(nodePtz);
            }
        }

        /// <summary>
        /// Serial nodes built here leave tsp_device_index at 0; only updatePuDeviceStatus sets it.
        /// </summary>
        private void addPuDevice_SerialPort(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.serialInfo.DeviceCount; i++)
            {
                TreeNodePuDevice nodeSerial = new TreeNodePuDevice();
                nodeSerial.Type = TreeNodePuDevice.PU_DEVICE_TYPE.SERIAL_Port;
                nodeSerial.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeSerial.PuDeviceIndex = i;
                nodeSerial.SelectedImageIndex = nodeSerial.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_SERIAL_ONLINE : TreeNodePuDevice.IMAGE_IDX_SERIAL_OFFLINE;
                string name = PuSerial.DefaultName(i.ToString());
                if (puInfo.serialInfo.DeviceCount == 1)
                {
                    nodeSerial.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeSerial.Text = name;
                }

                puNode.Nodes.Add(nodeSerial);
            }
        }

        /// <summary>
        /// Alert-input nodes here get default names, not the NodeInfoList names that
        /// updatePuDeviceStatus applies.
        /// </summary>
        private void addPuDevice_AlertIn(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.alertIn.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAlertIn = new TreeNodePuDevice();
                nodeAlertIn.Type = TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_IN;
                nodeAlertIn.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAlertIn.PuDeviceIndex = i;
                nodeAlertIn.SelectedImageIndex = nodeAlertIn.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_ALERTIN_ONLINE : TreeNodePuDevice.IMAGE_IDX_ALERTIN_OFFLINE;
                string name = PuAlertIn.DefaultName(i.ToString());
                if (puInfo.alertIn.DeviceCount == 1)
                {
                    nodeAlertIn.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAlertIn.Text = name;
                }

                puNode.Nodes.Add(nodeAlertIn);
            }
        }

        /// <summary>
        /// Adds alert-output nodes, one per device, under the same naming rule.
        /// </summary>
        private void addPuDevice_AlertOut(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.alertOut.DeviceCount; i++)
            {
                TreeNodePuDevice nodeAlertOut = new TreeNodePuDevice();
                nodeAlertOut.Type = TreeNodePuDevice.PU_DEVICE_TYPE.ALERT_OUT;
                nodeAlertOut.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeAlertOut.PuDeviceIndex = i;
                nodeAlertOut.SelectedImageIndex = nodeAlertOut.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_ALERTOUT_ONLINE : TreeNodePuDevice.IMAGE_IDX_ALERTOUT_OFFLINE;
                string name = PuAlertOut.DefaultName(i.ToString());
                if (puInfo.alertOut.DeviceCount == 1)
                {
                    nodeAlertOut.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeAlertOut.Text = name;
                }

                puNode.Nodes.Add(nodeAlertOut);
            }
        }

        /// <summary>
        /// Adds storage nodes, one per medium. showStorageInfo passes the index on as SelectIndex.
        /// </summary>
        private void addPuDevice_Storage(TreeNode puNode, CuSession.Pu puInfo)
        {
            for (int i = 0; i < puInfo.storage.DeviceCount; i++)
            {
                TreeNodePuDevice nodeStorage = new TreeNodePuDevice();
                nodeStorage.Type = TreeNodePuDevice.PU_DEVICE_TYPE.STORAGE;
                nodeStorage.Tag = TREE_NODE_TYPE.PU_DEVICE;
                nodeStorage.PuDeviceIndex = i;
                nodeStorage.SelectedImageIndex = nodeStorage.ImageIndex = puInfo.onlineStatus ? TreeNodePuDevice.IMAGE_IDX_STORAGE_ONLINE : TreeNodePuDevice.IMAGE_IDX_STORAGE_OFFLINE;
                string name = PuStorage.DefaultName(i.ToString());
                if (puInfo.storage.DeviceCount == 1)
                {
                    nodeStorage.Text = name.Substring(0, name.Length - 1);
                }
                else
                {
                    nodeStorage.Text = name;
                }
                puNode.Nodes.Add(nodeStorage);
            }
        }

        /// <summary>
        /// Empty; nothing happens at the start or the end of a search list.
        /// </summary>
        public void OnBeginSearchPuList()
        {
        }

        public void OnFinishSearchPuList()
        {

        }
        /// <summary>
        /// Start of one paged search. The load control and the search box enter search mode, and
        /// the refresh menu item is disabled until OnFinshOneSearchManual or OnSearchTimeout runs.
        /// </summary>
        public void OnBeginOneSearchManual()
        {
            loadPuListControl.BegeinOneSearch();
            m_findTreeNode.OnBeginOneSearcuPuList();
            if(toolStripMenuItemRefreshPuList.Enabled)
            {
                toolStripMenuItemRefreshPuList.Enabled = false;
            }
        }
        /// <summary>
        /// Copies the loaded and total counts from the manual search into the load control, ends
        /// search mode in the search box, and re-enables refresh.
        /// </summary>
        public void OnFinshOneSearchManual()
        {
            loadPuListControl.FinishOneSearch();

            SetDeviceCountLoaded(m_globalParam.m_SearchPuListManual.LoadedDeviceCount);
            SetDeviceCountAll(m_globalParam.m_SearchPuListManual.AllDeviceCount);

            m_findTreeNode.OnFinishOneSearchPuList();
            if(!toolStripMenuItemRefreshPuList.Enabled)
            {
                toolStripMenuItemRefreshPuList.Enabled = true;
            }
        }

        public void SetDeviceCountLoaded(int iLoadedCount)
        {
            loadPuListControl.SetLoadedDeviceCount(iLoadedCount);
        }
        public void SetDeviceCountAll(int iAllCount)
        {
            loadPuListControl.SetAllDeviceCount(iAllCount);
        }

        /// <summary>
        /// Puts the load control into search mode and ends any search state in the search box.
        /// </summary>
        public void OnSupportSearch()
        {
            loadPuListControl.SupportSearch();
            m_findTreeNode.OnFinishOneSearchPuList();
        }

        /// <summary>
        /// The server cannot search, so the load control is switched off and the device search
        /// timer is released.
        /// </summary>
        public void OnUnSupportSearch()
        {
            loadPuListControl.NotSupportSearch();
            disposeTimer();
        }

        /// <summary>
        /// Ends the search state, shows a timeout warning and re-enables refresh.
        /// </summary>
        public void OnSearchTimeout()
        {
            loadPuListControl.FinishOneSearch();
            string strInfo = MultiLanguage.ConvertString("LoadPuList", "LoadTimeout", "批量检索设备超时");
            m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strInfo), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);

            if(!toolStripMenuItemRefreshPuList.Enabled)
            {
                toolStripMenuItemRefreshPuList.Enabled = true;
            }
        }

        public void OnFinishKeywordSearch(string keyWord)
        {
            string strInfo = string.Empty;
            string strKey = MultiLanguage.ConvertString("LoadPuList", "Key", "关键字");
            string strFinish = MultiLanguage.ConvertString("LoadPuList", "KeyWordFinish", "没有检索到或者检索完毕");
            // With a keyword, the message quotes it. For example, the key "cam" gives the key
            // text, then "cam" in quotes, then the finished text.
            if (keyWord != null && keyWord.Length > 0)
            {
                strInfo = strKey + " \"" + keyWord + "\" " + strFinish;
            }
            else
            {
                strInfo = strFinish;
            }
            m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strInfo), CuToInterface.SHOW_MSG_TYPE.CUSTOM_SHOW_MSG_WARNING);
        }

        /// <summary>
        /// 单次定时器。
        /// </summary>
        public void initialOneSearchByTimer()
        {
            // UA search timer: fires every 2 s, repeats, and is enabled at once.
            searchUAByTimer = new System.Timers.Timer(2000);
            searchUAByTimer.Elapsed += new System.Timers.ElapsedEventHandler(searchUAByTime_Tick);
            searchUAByTimer.AutoReset = true;
            searchUAByTimer.Enabled = true;

            // Device search timer with the same period. It is created stopped, and
            // startOneSearchByTimer starts it.
            oneSearchByTimer = new System.Timers.Timer(2000);
            oneSearchByTimer.Elapsed += new System.Timers.ElapsedEventHandler(oneSearchByTimer_Tick);
            oneSearchByTimer.AutoReset = true;
        }

        /// <summary>
        /// 单次检索UA信息
        /// </summary>
        private void searchUAByTime_Tick(object sender, EventArgs e)
        {
            // Runs on a thread-pool thread, since no SynchronizingObject is set. It keeps
            // requesting UA pages until the loaded count reaches the total, and throttles once a
            // large list is under way.
            if (m_globalParam == null || m_globalParam.m_SearchPuListManual == null)
            {
                return;
            }

            // Continues while nothing is known yet (0 of 0) or pages are still missing. Otherwise
            // the timer is disposed.
            if ((m_globalParam.m_SearchPuListManual.LoadedUADeviceCount == 0 && m_globalParam.m_SearchPuListManual.AllUADeviceCount == 0)
                || m_globalParam.m_SearchPuListManual.LoadedUADeviceCount < m_globalParam.m_SearchPuListManual.AllUADeviceCount)
            {
                #region 服务端无设备必须中断
                // A count of 0 of 0 after a search has been sent and answered means the server has
                // no UA devices, so the timer is disposed.
                if (m_globalParam.m_SearchPuListManual.LoadedUADeviceCount == 0
                    && m_globalParam.m_SearchPuListManual.AllUADeviceCount == 0
                        && m_globalParam.m_SearchPuListManual.m_iUASearchSequence > 0
                        && !m_globalParam.m_SearchPuListManual.bSendUASearchCmd)
                {
                    disposeSendGetUATimer();
                    Console.WriteLine("服务器上无设备，结束定时器");
                }
                #endregion
                // Throttle: once at least 1000 are loaded and more than 256 are still missing, the
                // interval switches to 30 s, and only the first time. For example, 1000 of 1500
                // leaves 500 missing. That tick sends nothing, and the interval stays at 30 s
                // afterwards.
                if (m_globalParam.m_SearchPuListManual.LoadedUADeviceCount >= 1000
                    && m_globalParam.m_SearchPuListManual.AllUADeviceCount - m_globalParam.m_SearchPuListManual.LoadedUADeviceCount > 256
                    && firstReachUANub == 0)
                {
                    searchUAByTimer.Interval = 30000;
                    firstReachUANub++;
                    return;
                }
                // A new page is requested only when no request is outstanding.
                if (!m_globalParam.m_SearchPuListManual.bSendUASearchCmd)
                {
                    m_globalParam.m_SearchPuListManual.SearchUAManual();
                }
            }
            else
            {
                disposeSendGetUATimer();
            }
        }

        /// <summary>
        /// 单次检索设备信息
        /// </summary>
        private void oneSearchByTimer_Tick(object sender, EventArgs e)
        {
            // Mirrors searchUAByTime_Tick for the device list, using the device counts,
            // m_iSearchSequence and bSendSearchCmd.
            if (m_globalParam == null || m_globalParam.m_SearchPuListManual == null)
            {
                return;
            }

            if ((m_globalParam.m_SearchPuListManual.LoadedDeviceCount == 0 && m_globalParam.m_SearchPuListManual.AllDeviceCount == 0)
                || m_globalParam.m_SearchPuListManual.LoadedDeviceCount < m_globalParam.m_SearchPuListManual.AllDeviceCount)
            {
                #region 服务端无设备必须中断
                if (m_globalParam.m_SearchPuListManual.LoadedDeviceCount == 0
                    && m_globalParam.m_SearchPuListManual.AllDeviceCount == 0
                       && m_globalParam.m_SearchPuListManual.m_iSearchSequence > 0
                       && !m_globalParam.m_SearchPuListManual.bSendSearchCmd)
                {
                    disposeTimer();
                    Console.WriteLine("服务器上无设备，结束定时器");
                }
                #endregion
                // Same throttle as for UA devices. For example, 1200 loaded of 2000 leaves 800
                // missing and switches the timer to 30 s once.
                if (m_globalParam.m_SearchPuListManual.LoadedDeviceCount >= 1000
                    && m_globalParam.m_SearchPuListManual.AllDeviceCount - m_globalParam.m_SearchPuListManual.LoadedDeviceCount > 256
                    && firstReachNub == 0)
                {
                    oneSearchByTimer.Interval = 30000;
                    firstReachNub++;
                    return;
                }
                if (!m_globalParam.m_SearchPuListManual.bSendSearchCmd)
                {
                    m_globalParam.m_SearchPuListManual.SearchManual();
                }
            }
            else
            {
                disposeTimer();
            }
        }
        public void startOneSearchByTimer()
        {
            // Starts the timer if it exists. After disposeTimer it does nothing until
            // initialOneSearchByTimer runs again.
            if (oneSearchByTimer != null)
            {
                oneSearchByTimer.Start();
            }
        }

        public void startSearchUAByTimer()
        {
            // Starts the UA timer if it exists. It is already enabled by initialOneSearchByTimer.
            if (searchUAByTimer != null)
            {
                searchUAByTimer.Start();
            }
        }

        /// <summary>
        /// 释放定时器资源
        /// </summary>
        public void disposeTimer()
        {
            // Stops and releases the device search timer and resets its throttle flag. A second
            // call finds null and only resets the flag.
            if (oneSearchByTimer != null)
            {
                oneSearchByTimer.Stop();
                oneSearchByTimer.Dispose();
                oneSearchByTimer = null;
            }
            firstReachNub = 0;
        }

        /// <summary>
        /// 释放定时器资源
        /// </summary>
        public void disposeSendGetUATimer()
        {
            // Same as disposeTimer, but for the UA search timer and its flag.
            if (searchUAByTimer != null)
            {
                searchUAByTimer.Stop();
                searchUAByTimer.Dispose();
                searchUAByTimer = null;
            }
            firstReachUANub = 0;
        }
        #endregion

        #region 绘制字符
        /// <summary>
        /// Owner-drawn node text. A two-piece label draws the name in black with the id in gray
        /// right after it. A one-piece label is drawn in black, or in gray for a PU node. Text is
        /// drawn only when the node sits to the right of its parent, or for the root when X &gt; 0;
        /// otherwise nothing is drawn.
        /// </summary>
        private void treeViewPuInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            #region 检验数据合法
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            #endregion

            string[] str1 = { "[|]" };
            // The separator becomes a char array, so '[', '|' and ']' each split on their own and
            // empty pieces are dropped. "Gate[|](ABC)" gives ["Gate", "(ABC)"]. A name containing
            // one of these characters yields extra pieces, and only the first two are drawn.
            char[] spliter = str1[0].ToCharArray();
            string[] str = e.Node.Text.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
            Font fontPuDisplay = treeViewPuInfo.Font;
            SizeF sizeF = e.Graphics.MeasureString(str[0], fontPuDisplay);

            PointF pointF;
            // Centres the text vertically within the node's bounds.
            pointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeF.Height) / 2);
            if (str.Length > 1)
            {
                if (e.Node.Parent != null)
                {
                    if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                    {
                        #region split text with different color
                        e.Graphics.DrawString(str[0], fontPuDisplay, System.Drawing.Brushes.Black, pointF);
                        // The id starts at the name's measured width minus 5 px, which closes up
                        // the padding that MeasureString includes.
                        e.Graphics.DrawString(str[1], fontPuDisplay, System.Drawing.Brushes.Gray, new PointF(e.Node.Bounds.Left + sizeF.Width - 5,
                            e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeF.Height) / 2));
                        #endregion
                    }
                }
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(str[0], fontPuDisplay, System.Drawing.Brushes.Black, pointF);
                    }
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        if ((TREE_NODE_TYPE)e.Node.Tag == TREE_NODE_TYPE.PU)
                        {
                            e.Graphics.DrawString(str[0], fontPuDisplay, System.Drawing.Brushes.Gray, pointF);
                        }
                        else
                        {
                            e.Graphics.DrawString(str[0], fontPuDisplay, System.Drawing.Brushes.Black, pointF);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the current PU's children from puInfo, but only when that PU is the current
        /// node. The id comparison here is case-sensitive, unlike the one in findPuTreeNode.
        /// </summary>
        public void modifyDeviceChildNode(CuSession.Pu puInfo)
        {
            if (m_currentNode != null
                && (TREE_NODE_TYPE)m_currentNode.Tag == TREE_NODE_TYPE.PU
                && m_currentNode.Name.Equals(puInfo.id))
            {
                if (m_currentNode.Nodes.Count > 0)
                {
                    m_currentNode.Nodes.Clear();
                }

                addPuDevice_AVChannelNode(m_currentNode, puInfo);
                addPuDevice_AudioInNode(m_currentNode, puInfo);
                addPuDevice_AudioOutNode(m_currentNode, puInfo);
                addPuDevice_GpsNode(m_currentNode, puInfo);
                addPuDevice_PtzNode(m_currentNode, puInfo);
                addPuDevice_SerialPort(m_currentNode, puInfo);
                addPuDevice_AlertIn(m_currentNode, puInfo);
                addPuDevice_AlertOut(m_currentNode, puInfo);
                addPuDevice_Storage(m_currentNode, puInfo);
            }
        }

        /// <summary>
        /// 判断是否显示下线设备
        /// </summary>
        public void isNoDisplayOfflinePU()
        {
            // Reloads the root from the default session so that the hide-offline setting takes
            // effect, then re-adds the group nodes, all inside one BeginUpdate/EndUpdate pair.
            if (m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            treeViewPuInfo.BeginUpdate();
            SessionRoot.Nodes.Clear();
            FirstLoadPuList(m_globalParam.garnemexSession.DefaultSession);
            onGetRemotePuGroup();
            treeViewPuInfo.EndUpdate();
        }

        public void treeViewPuInfo_ScrollEventHandler(Object sender, ScrollEventArgs e)
        {
            // Remembers the top visible node after each vertical scroll.
            m_topTreeNode = treeViewPuInfo.TopNode;
        }
        private void treeViewPuInfo_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            // Keeps the latest selection and the top node for RepositionScrollBar.
            m_selectedNode = e.Node;
            m_topTreeNode = treeViewPuInfo.TopNode;
        }

        public void treeViewPuInfo_HorizonScrollEventHandler(Object sender, ScrollEventArgs e)
        {
            // Reads the horizontal offset from the TreeViewScroll control.
            m_iHorizonPos = treeViewPuInfo.HScrollPos;
        }

        private void TreeNodeSort()
        {
            // Sorts with PuNodeSortString while drawing is suspended.
            treeViewPuInfo.BeginUpdate();
            treeViewPuInfo.Sort();
            treeViewPuInfo.EndUpdate();
        }

        public void RepositionScrollBar()
        {
            // Puts back the selection, the top node and the horizontal offset that were saved
            // before the sort moved nodes.
            if (m_selectedNode != null)
            {
                treeViewPuInfo.SelectedNode = m_selectedNode;
            }
            if (m_topTreeNode != null)
            {
                treeViewPuInfo.TopNode = m_topTreeNode;
            }
            treeViewPuInfo.SetHScrollPos(0, m_iHorizonPos, true);
        }

        /// <summary>
        /// 树形刷新排序显示定时器
        /// </summary>
        private void InitialTreeViewSortTimer()
        {
            // Reads the interval from config in seconds, defaulting to 10, and converts it to
            // milliseconds; for example, 5 gives 5000. The timer is created stopped.
            int iInterval = 10;
            if (m_globalParam != null &&
                m_globalParam.config != null)
            {
                iInterval = m_globalParam.config.SortDeviceListInterval;
            }
            //驱动排序显示
            m_treeViewSortTimer = new System.Windows.Forms.Timer();
            m_treeViewSortTimer.Interval = iInterval * 1000;
            m_treeViewSortTimer.Tick += new EventHandler(treeViewSortTimer_Tick);
        }

        private void deleOnTreeViewOperate()
        {
            // Sorts and repositions only while none of the four context menus is open.
            if (!contextMenuStripSessionNode.Visible && !contextMenuStripRemotePuGroup.Visible
                        && !contextMenuStripPuNode.Visible && !contextMenuStripDevice.Visible)
            {
                TreeNodeSort();
                RepositionScrollBar();
            }
        }

        /// <summary>
        /// 按照设定的时间间隔进行排序显示
        /// </summary>
        private void treeViewSortTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer is stopped first, then the tree is sorted unless a context menu
            // is open. A skipped sort is not retried until StartTreeNodeSort is called again.
            if (m_treeViewSortTimer != null)
            {
                m_treeViewSortTimer.Stop();
            }
            if (!contextMenuStripSessionNode.Visible && !contextMenuStripRemotePuGroup.Visible
                        && !contextMenuStripPuNode.Visible && !contextMenuStripDevice.Visible)
            {
                TreeNodeSort();
                RepositionScrollBar();
            }
        }

        /// <summary>
        /// 启动树形刷新排序显示定时器
        /// </summary>
        public void StartTreeNodeSort()
        {
            // Recreates the timer after ClearSortTimer. A running timer is left alone, so repeated
            // notifications do not push the sort further out.
            if (m_treeViewSortTimer == null)
            {
                InitialTreeViewSortTimer();
            }
            if (m_treeViewSortTimer.Enabled)
                return;

            m_treeViewSortTimer.Start();
        }

        /// <summary>
        /// 停止树形刷新排序显示定时器
        /// </summary>
        public void ClearSortTimer()
        {
            // Stops and disposes the sort timer. StartTreeNodeSort creates a new one when it is
            // next needed.
            if (m_treeViewSortTimer != null)
            {
                m_treeViewSortTimer.Stop();
                m_treeViewSortTimer.Dispose();
                m_treeViewSortTimer = null;
            }
        }

        /// <summary>
        /// 按键排序节点树
        /// </summary>
        private void ManualSortDeviceList()
        {
            // Sort-button handler: sorts at once, then restores the selection and scroll position.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            treeViewPuInfo.BeginUpdate();
            treeViewPuInfo.Sort();
            treeViewPuInfo.EndUpdate();
            sw.Stop();
            TimeSpan tsp = sw.Elapsed;

            RepositionScrollBar();
        }

        public void SetLoadAllStatus(bool b)
        {
            // Passes the load-all state on to the load control.
            loadPuListControl.SetLoadAllStatus(b);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container. The timers created in code are not in it;
            // ClearSortTimer, disposeTimer and disposeSendGetUATimer release them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The four child controls dock in reverse order of Controls.Add, giving
        /// from the top: count bar, load control, search box, then the tree filling the rest. Image
        /// keys 0–32 line up with the IMAGE_IDX constants. DrawMode OwnerDrawText routes label
        /// drawing to treeViewPuInfo_DrawNode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PUManageLeftSetting));
            this.treeViewPuInfo = new TreeViewScroll();
            imageListPuDevice = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripSessionNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRefreshPuList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateRemotePuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteBatchPu = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPuNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDelDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGetPuDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMovePu2RemoteGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPuRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPuUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRefreshDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRemotePuGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddRemotePuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelRemotePuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPuGroupUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.m_findTreeNode = new SelraRix.SearchTree();
            this.loadPuListControl = new SelraRix.LoadPuList();
            this.puQuantityShowManageLeft = new SelraRix.PuQuantityShow();
            this.contextMenuStripSessionNode.SuspendLayout();
            this.contextMenuStripPuNode.SuspendLayout();
            this.contextMenuStripDevice.SuspendLayout();
            this.contextMenuStripRemotePuGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewPuInfo
            // 
            this.treeViewPuInfo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.treeViewPuInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPuInfo.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuInfo.HideSelection = false;
            this.treeViewPuInfo.ImageIndex = 0;
            this.treeViewPuInfo.ImageList = imageListPuDevice;
            this.treeViewPuInfo.ItemHeight = 20;
            this.treeViewPuInfo.LineColor = System.Drawing.Color.DimGray;
            this.treeViewPuInfo.Location = new System.Drawing.Point(0, 104);
            this.treeViewPuInfo.Name = "treeViewPuInfo";
            this.treeViewPuInfo.SelectedImageIndex = 0;
            this.treeViewPuInfo.ShowLines = false;
            this.treeViewPuInfo.Size = new System.Drawing.Size(276, 352);
            this.treeViewPuInfo.TabIndex = 0;
            this.treeViewPuInfo.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuInfo_DrawNode);
            this.treeViewPuInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPuInfo_AfterSelect);
            this.treeViewPuInfo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPuInfo_NodeMouseClick);
            this.treeViewPuInfo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewPuInf_KeyUp);
            // 
            // imageListPuDevice
            // 
            imageListPuDevice.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPuDevice.ImageStream")));
            imageListPuDevice.TransparentColor = System.Drawing.Color.Transparent;
            imageListPuDevice.Images.SetKeyName(0, "ChannelOnline.png");
            imageListPuDevice.Images.SetKeyName(1, "ChannelOffline.png");
            imageListPuDevice.Images.SetKeyName(2, "VideoInOnline.png");
            imageListPuDevice.Images.SetKeyName(3, "VideoInOffline.png");
            imageListPuDevice.Images.SetKeyName(4, "AudioInOnline.png");
            imageListPuDevice.Images.SetKeyName(5, "AudioInOffline.png");
            imageListPuDevice.Images.SetKeyName(6, "AudioOutOnline.png");
            imageListPuDevice.Images.SetKeyName(7, "AudioOutOffline.png");
            imageListPuDevice.Images.SetKeyName(8, "GpsOnline.png");
            imageListPuDevice.Images.SetKeyName(9, "GpsOffline.png");
            imageListPuDevice.Images.SetKeyName(10, "PtzOnline.png");
            imageListPuDevice.Images.SetKeyName(11, "PtzOffLine.png");
            imageListPuDevice.Images.SetKeyName(12, "DeviceOnline.png");
            imageListPuDevice.Images.SetKeyName(13, "DeviceOffline.png");
            imageListPuDevice.Images.SetKeyName(14, "ServerOnLine.png");
            imageListPuDevice.Images.SetKeyName(15, "ServerOffLine.png");
            imageListPuDevice.Images.SetKeyName(16, "SerialOnline.png");
            imageListPuDevice.Images.SetKeyName(17, "SerialOffline.png");
            imageListPuDevice.Images.SetKeyName(18, "StoreOnline.png");
            imageListPuDevice.Images.SetKeyName(19, "StoreOffline.png");
            imageListPuDevice.Images.SetKeyName(20, "Ethernet.png");
            imageListPuDevice.Images.SetKeyName(21, "EthernetOffline.png");
            imageListPuDevice.Images.SetKeyName(22, "PuServer.png");
            imageListPuDevice.Images.SetKeyName(23, "PuServerOffline.png");
            imageListPuDevice.Images.SetKeyName(24, "Radio.png");
            imageListPuDevice.Images.SetKeyName(25, "RadioOffLine.png");
            imageListPuDevice.Images.SetKeyName(26, "Wifi.png");
            imageListPuDevice.Images.SetKeyName(27, "WifiOffLine.png");
            imageListPuDevice.Images.SetKeyName(28, "PuFolder.png");
            imageListPuDevice.Images.SetKeyName(29, "AlertInOnline.png");
            imageListPuDevice.Images.SetKeyName(30, "AlertInOffline.png");
            imageListPuDevice.Images.SetKeyName(31, "AlertOutOnline.png");
            imageListPuDevice.Images.SetKeyName(32, "AlertOutOffline.png");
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
            this.toolStripMenuItemRefreshPuList.Click += new System.EventHandler(this.toolStripMenuItemRefreshPuList_Click);
            // 
            // toolStripMenuItemCreateRemotePuGroup
            // 
            this.toolStripMenuItemCreateRemotePuGroup.Name = "toolStripMenuItemCreateRemotePuGroup";
            this.toolStripMenuItemCreateRemotePuGroup.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemCreateRemotePuGroup.Text = "新建设备组...";
            this.toolStripMenuItemCreateRemotePuGroup.Click += new System.EventHandler(this.toolStripMenuItemCreateRemotePuGroup_Click);
            // 
            // ToolStripMenuItemDeleteBatchPu
            // 
            this.ToolStripMenuItemDeleteBatchPu.Name = "ToolStripMenuItemDeleteBatchPu";
            this.ToolStripMenuItemDeleteBatchPu.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemDeleteBatchPu.Text = "批量删除设备";
            this.ToolStripMenuItemDeleteBatchPu.Click += new System.EventHandler(this.ToolStripMenuItemDeleteBatchPu_Click);
            // 
            // contextMenuStripPuNode
            // 
            this.contextMenuStripPuNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDelDevice,
            this.toolStripMenuItemGetPuDevice,
            this.toolStripMenuItemMovePu2RemoteGroup,
            this.toolStripMenuItemPuRestart,
            this.toolStripMenuItemPuUpgrade});
            this.contextMenuStripPuNode.Name = "contextMenuStripPuNode";
            this.contextMenuStripPuNode.Size = new System.Drawing.Size(149, 114);
            // 
            // toolStripMenuItemDelDevice
            // 
            this.toolStripMenuItemDelDevice.Name = "toolStripMenuItemDelDevice";
            this.toolStripMenuItemDelDevice.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemDelDevice.Text = "删除设备";
            this.toolStripMenuItemDelDevice.Click += new System.EventHandler(this.toolStripMenuItemDelDevice_Click);
            // 
            // toolStripMenuItemGetPuDevice
            // 
            this.toolStripMenuItemGetPuDevice.Name = "toolStripMenuItemGetPuDevice";
            this.toolStripMenuItemGetPuDevice.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemGetPuDevice.Text = "刷新设备";
            this.toolStripMenuItemGetPuDevice.Click += new System.EventHandler(this.toolStripMenuItemGetPuDevice_Click);
            // 
            // toolStripMenuItemMovePu2RemoteGroup
            // 
            this.toolStripMenuItemMovePu2RemoteGroup.Name = "toolStripMenuItemMovePu2RemoteGroup";
            this.toolStripMenuItemMovePu2RemoteGroup.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemMovePu2RemoteGroup.Text = "移动到设备组";
            // 
            // toolStripMenuItemPuRestart
            // 
            this.toolStripMenuItemPuRestart.Name = "toolStripMenuItemPuRestart";
            this.toolStripMenuItemPuRestart.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemPuRestart.Text = "重启设备";
            this.toolStripMenuItemPuRestart.Click += new System.EventHandler(this.toolStripMenuItemPuRestart_Click);
            // 
            // toolStripMenuItemPuUpgrade
            // 
            this.toolStripMenuItemPuUpgrade.Name = "toolStripMenuItemPuUpgrade";
            this.toolStripMenuItemPuUpgrade.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemPuUpgrade.Text = "设备升级...";
            this.toolStripMenuItemPuUpgrade.Visible = false;
            this.toolStripMenuItemPuUpgrade.Click += new System.EventHandler(this.toolStripMenuItemPuUpgrade_Click);
            // 
            // contextMenuStripDevice
            // 
            this.contextMenuStripDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRefreshDevice});
            this.contextMenuStripDevice.Name = "contextMenuStripDevice";
            this.contextMenuStripDevice.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemRefreshDevice
            // 
            this.toolStripMenuItemRefreshDevice.Name = "toolStripMenuItemRefreshDevice";
            this.toolStripMenuItemRefreshDevice.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemRefreshDevice.Text = "刷新";
            this.toolStripMenuItemRefreshDevice.Click += new System.EventHandler(this.toolStripMenuItemRefreshDevice_Click);
            // 
            // contextMenuStripRemotePuGroup
            // 
            this.contextMenuStripRemotePuGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddRemotePuGroup,
            this.toolStripMenuItemDelRemotePuGroup,
            this.toolStripMenuItemPuGroupUpgrade});
            this.contextMenuStripRemotePuGroup.Name = "contextMenuStripRemotePuGroup";
            this.contextMenuStripRemotePuGroup.Size = new System.Drawing.Size(146, 70);
            // 
            // toolStripMenuItemAddRemotePuGroup
            // 
            this.toolStripMenuItemAddRemotePuGroup.Name = "toolStripMenuItemAddRemotePuGroup";
            this.toolStripMenuItemAddRemotePuGroup.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItemAddRemotePuGroup.Text = "新建设备组...";
            this.toolStripMenuItemAddRemotePuGroup.Click += new System.EventHandler(this.toolStripMenuItemAddRemotePuGroup_Click);
            // 
            // toolStripMenuItemDelRemotePuGroup
            // 
            this.toolStripMenuItemDelRemotePuGroup.Name = "toolStripMenuItemDelRemotePuGroup";
            this.toolStripMenuItemDelRemotePuGroup.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItemDelRemotePuGroup.Text = "删除设备组";
            this.toolStripMenuItemDelRemotePuGroup.Click += new System.EventHandler(this.toolStripMenuItemDelRemotePuGroup_Click);
            // 
            // toolStripMenuItemPuGroupUpgrade
            // 
            this.toolStripMenuItemPuGroupUpgrade.Name = "toolStripMenuItemPuGroupUpgrade";
            this.toolStripMenuItemPuGroupUpgrade.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItemPuGroupUpgrade.Text = "设备组升级...";
            this.toolStripMenuItemPuGroupUpgrade.Visible = false;
            this.toolStripMenuItemPuGroupUpgrade.Click += new System.EventHandler(this.toolStripMenuItemPuGroupUpgrade_Click);
            // 
            // m_findTreeNode
            // 
            this.m_findTreeNode.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_findTreeNode.Location = new System.Drawing.Point(0, 77);
            this.m_findTreeNode.Name = "m_findTreeNode";
            this.m_findTreeNode.Size = new System.Drawing.Size(276, 27);
            this.m_findTreeNode.TabIndex = 4;
            // 
            // loadPuListControl
            // 
            this.loadPuListControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.loadPuListControl.Location = new System.Drawing.Point(0, 27);
            this.loadPuListControl.Name = "loadPuListControl";
            this.loadPuListControl.Size = new System.Drawing.Size(276, 50);
            this.loadPuListControl.TabIndex = 6;
            // 
            // puQuantityShowManageLeft
            // 
            this.puQuantityShowManageLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.puQuantityShowManageLeft.Location = new System.Drawing.Point(0, 0);
            this.puQuantityShowManageLeft.Name = "puQuantityShowManageLeft";
            this.puQuantityShowManageLeft.Size = new System.Drawing.Size(276, 27);
            this.puQuantityShowManageLeft.TabIndex = 5;
            // 
            // PUManageLeftSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.treeViewPuInfo);
            this.Controls.Add(this.m_findTreeNode);
            this.Controls.Add(this.loadPuListControl);
            this.Controls.Add(this.puQuantityShowManageLeft);
            this.Name = "PUManageLeftSetting";
            this.Size = new System.Drawing.Size(276, 456);
            this.Load += new System.EventHandler(this.PUManageLeftSetting_Load);
            this.contextMenuStripSessionNode.ResumeLayout(false);
            this.contextMenuStripPuNode.ResumeLayout(false);
            this.contextMenuStripDevice.ResumeLayout(false);
            this.contextMenuStripRemotePuGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
