/*
 * Drives the record-lookup panel: it builds device trees for local disk, device-side and
 * platform-side storage, turns tree clicks and context-menu commands into searches, and starts,
 * tracks and stops downloads of the files found. Local records come from File.nfo index files,
 * parsed into an in-memory PU, channel and file tree. Remote searches go through the SDK search
 * call first and fall back to an FTP search whose results arrive in callbacks. The date pickers,
 * the five file-type check boxes and the selected tree node feed every query through shared
 * properties such as CurrentPuId, BeginDate, EndDate and FilterFileType. Results and progress go
 * to the data sheet held in the shared MonitorGlobalParam, and per-download state lives in lists
 * found again by session, transfer handle or remote path.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SelraRix;
using IO = System.IO;

namespace EvneTra
{
    public partial class RecordCheckControl : UserControl
    {
        /// <summary>
        /// Kinds of local record file; addRecord picks one from the file extension. VIDEO is the
        /// zero value, so a LocalFileRecord whose extension matches none of the known ones keeps
        /// VIDEO.
        /// </summary>
        public enum FileType
        {
            VIDEO,
            FIGURE,
            GPS,
            AUDIO,
            LOG
        };

        /// <summary>
        /// One file entry as shown in the data sheet. addRecord fills reason, filePath, FileSize,
        /// fileType and the two times, and leaves recordType, recordThrough, des1, des2 and
        /// sourceID at their defaults. DownloadFileThroughNewFtp reads sourceID from the selected
        /// data-sheet row and, when it is non-empty, uses it as the search target.
        /// </summary>
        public struct LocalFileRecord
        {
            public string reason;
            public DateTime beginTime;
            /// <summary>
            /// Stays at DateTime.MinValue, the default, when the index line's end-time field is
            /// "##".
            /// </summary>
            public DateTime endTime;
            public FileType fileType;
            public float FileSize; // MB
            public string filePath;
            public string des1;
            public string des2;
            public string sourceID;
            public RecordCheckWorkingArea.RecordType recordType;
            public RecordCheckWorkingArea.RecordThrough recordThrough;
        };

        /// <summary>
        /// Channel level of the local tree. It is a struct, but record is an ArrayList reference,
        /// so a copy obtained through foreach still adds to the same list that m_localRecordTree
        /// holds.
        /// </summary>
        private struct LocalChannelRecord
        {
            public string channelName;
            public int channelNo;
            public ArrayList record;
        };

        /// <summary>
        /// Top level of the local tree, identified by puId together with puName. Its channel field
        /// is a reference as well, so copies made while enumerating the tree can grow the stored
        /// list.
        /// </summary>
        private struct LocalPuRecord
        {
            public string puId;
            public string puName;
            public ArrayList channel;
        };

        /// <summary>
        /// Stored in TreeNode.Tag of the device and platform PU trees. CurrentPuId,
        /// CurrentChannelInex and the stop, status and path helpers cast Tag to this enum, so every
        /// node in those trees must carry one: session nodes get Session, PU nodes Pu and channel
        /// nodes Channel.
        /// </summary>
        private enum RemoteNodeType
        {
            Nru,
            Session,
            Pu,
            Channel
        };

        private string toolTipText = "";

        /// <summary>
        /// False while the begin picker's calendar drop-down is open. checkBeginTime then skips its
        /// error box and reset, and CloseUp sets it back to true and reruns the check, so the user
        /// is warned once after picking rather than on every value change while browsing the
        /// calendar.
        /// </summary>
        private bool m_bDateTimePicker_CloseUp = true;
        /// <summary>
        /// Same role for the end picker. It is read by checkEndTime and by
        /// checkBoxDatePeriodEnable_CheckedChanged.
        /// </summary>
        private bool m_bDateTimePickerEnd_CloseUp = true;

        /// <summary>
        /// Indices into imageListEquipmentIcon. Each channel node's image is its PU's image plus
        /// one, which relies on this order: online PU 0 gives channel 1, offline PU 3 gives offline
        /// channel 4.
        /// </summary>
        public const int PU_IMAGE_INDEX = 0;
        public const int CHANNEL_IMAGE_INDEX = 1;
        const int SERVER_IMAGE_INDEX = 2;
        const int PU_OFFLINE_IMAGE_INDEX = 3;
        const int CHANNEL_OFFLINE_IMAGE_INDEX = 4;

        /// <summary>
        /// TreeNode.Level values in the local tree: root nodes are PUs and their children are
        /// channels.
        /// </summary>
        const int PU_LEVEL = 0;
        const int CHANNEL_LEVEL = 1;

        /// <summary>
        /// Heights applied to groupBoxAdvancedQuery by isAdvancedQueryDisplay; 0 hides the advanced
        /// query group and 152 is its full layout height.
        /// </summary>
        const int innormalHeight = 0;
        const int normalHeight = 152;

        /// <summary>
        /// Indices into imageListGroupUser, in the order its images are registered. addUserNode
        /// uses the user online and offline pair, and copied group nodes use 0.
        /// </summary>
        const int GROUP_IMAGE_IDX = 0;
        const int USER_ONLINE_IMAGE_IDX = 1;
        const int USER_OFFLINE_IMAGE_IDX = 2;
        const int SESSION_ONLINE_IMAGE_IDX = 3;
        const int SESSION_OFFLINE_IMAGE_IDX = 4;
        const int USER_AGENT_IMAGE_IDX = 5;

        /// <summary>
        /// PU ids gathered from every group whose name matched in the PU-group advanced query.
        /// m_CurrentPUIndex walks this list one PU at a time as search responses arrive.
        /// </summary>
        private List<String> m_GroupPUList = new List<string>();

        private MonitorGlobalParam m_globalParam;
        private RecordCheckTreeNodeSort.LocalTreeNodeSort m_localTreeNodeSort;
        private RecordCheckTreeNodeSort.DeviceRecordTreeNodeSort m_deviceRecordSort;
        private RecordCheckTreeNodeSort.RemoteRecordTreeNodeSort m_remoteRecordSort;
        /// <summary>
        /// In-memory local tree, a list of LocalPuRecord. It is rebuilt by
        /// refreshLocalEquipmentList, pruned by removeRecord, and mirrored into treeViewLocalRecord
        /// by refreshLocalRecordTree.
        /// </summary>
        private ArrayList m_localRecordTree;
        /// <summary>
        /// Last node clicked in the platform PU tree. It is set only by
        /// treeView_RemoteRecord_NodeMouseClick and read by the search, stop and path helpers,
        /// which expect it to be set before a right-click command runs.
        /// </summary>
        private TreeNode m_currentRemoteNode;
        /// <summary>
        /// Last node clicked in the device PU tree; set only by
        /// treeView_DeviceRecord_NodeMouseClick and read the same way as m_currentRemoteNode.
        /// </summary>
        private TreeNode m_currentDeviceNode;

        /// <summary>
        /// FTP session used for the platform fallback search, where zero means none.
        /// NruSearchLoginFtp fills it through a ref argument, and each logout, close event or
        /// failure puts it back to zero.
        /// </summary>
        private IntPtr m_NruSearchftpSession;
        /// <summary>
        /// Results of the latest FTP search, cleared at the start of each NruSearchFile.
        /// GetRecordFileInfo looks files up here, so FTP downloads and save-path calculations work
        /// only for files listed by the last search.
        /// </summary>
        private ArrayList m_NruSearchRecords;
        private SelraRix.CFtpInterface m_SearchftpInterface;
        /// <summary>
        /// Callback delegates created once in NruFtpInitalize, kept in fields and passed to each
        /// login and search call.
        /// </summary>
        private SelraRix.CFtpInterface.FTP_OnLoginEvent NruSearchOnLoginEvent;
        private SelraRix.CFtpInterface.FTP_OnSearchFileEvent NruOnSearchFileEvent;

        /// <summary>
        /// Delegates handed to every per-file download login and transfer, created once in
        /// NruDownloadInitalize.
        /// </summary>
        private SelraRix.CFtpInterface.FTP_OnLoginEvent NruDownloadLoginEvent;
        private SelraRix.CFtpInterface.FTP_OnTransferProgress NruDownloadTransferProgressEvent;
        private SelraRix.CFtpInterface.FTP_OnTransferClose NruDownloadTransferCloseEvent;

        /// <summary>
        /// Created on the first DownloadFileThroughNewFtp call and reused for every later transfer.
        /// </summary>
        private SelraRix.FileTransferNew.DeleOpenTransferEvent deleOnTransferOpenEvent;
        private SelraRix.FileTransferNew.DeleTickTransProgress deleTickTransProgress;

        /// <summary>
        /// InitializeComponent must run before the search box is bound to treeViewLocalRecord and
        /// the sorters are attached, since those controls are created there.
        /// </summary>
        public RecordCheckControl(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_localRecordTree = new ArrayList();
            InitializeComponent();
            searchTree_RecordCheck.SetTree(this.treeViewLocalRecord, false);
            searchTree_RecordCheck.SetGlobalParam(m_globalParam);
            searchTree_RecordCheck.SetSearchServer(true);
            // The begin picker starts one day before its current value, so with the end left at
            // now the default query covers the last day.
            dateTimePickerBegin.Value = dateTimePickerBegin.Value.AddDays(-1);
            m_localTreeNodeSort = new RecordCheckTreeNodeSort.LocalTreeNodeSort();
            treeViewLocalRecord.TreeViewNodeSorter = m_localTreeNodeSort;
            m_deviceRecordSort = new RecordCheckTreeNodeSort.DeviceRecordTreeNodeSort();
            treeView_DeviceRecord.TreeViewNodeSorter = m_deviceRecordSort;
            m_remoteRecordSort = new RecordCheckTreeNodeSort.RemoteRecordTreeNodeSort();
            treeView_RemoteRecord.TreeViewNodeSorter = m_remoteRecordSort;
            // These three create the lists and callback delegates that the FTP search, FTP
            // download and SDK download paths use; they must run before any search or download is
            // requested.
            NruFtpInitalize();
            NruDownloadInitalize();
            SearchDownInit();
            
            // Starts with the advanced query group collapsed.
            initialSize();
            // Assigned through the field rather than the property, so the data sheet's
            // panelIsEnable is not called during construction.
            m_CurrentSearchFilterType = SearchFilterType.SearchFilterType_Other;
            cbxPUGroup.SetInputType();            
            treeViewUARecord.TreeViewNodeSorter = new TreePersonnalListSort();
            treeViewUserRecord.TreeViewNodeSorter = new TreePersonnalListSort();
            m_UAList = new ArrayList();
        }

        /// <summary>
        /// Turns the data sheet's filter button on or off; the search result handlers call it after
        /// a response arrives.
        /// </summary>
        public void enable_buttonFilter(bool bEnable)
        {
            buttonSearchRecord.Enabled = bEnable;
        }

        /// <summary>
        /// Enables the end picker only in period mode. When the end date is earlier than the begin
        /// date and the end calendar is not open, the end value is moved up to the begin value so
        /// the period starts out valid.
        /// </summary>
        private void checkBoxDatePeriodEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDatePeriodEnable.Checked)
            {
                dateTimePickerEnd.Enabled = true;
                if (dateTimePickerEnd.Value.Date < dateTimePickerBegin.Value.Date && m_bDateTimePickerEnd_CloseUp)
                {
                    dateTimePickerEnd.Value = dateTimePickerBegin.Value;
                }
            }
            else
            {
                dateTimePickerEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Rescans local storage and resets the platform list's per-switch state.
        /// </summary>
        public void refreshEquipmentList()
        {
            refreshLocalEquipmentList();
            m_globalParam.nruList.clearAfterSwitch();

        }

        /// <summary>
        /// Returns "(userName)" for a PU that matches a user agent in the session's UAList,
        /// otherwise "". Both ids are compared without their first three characters, so "PU_A1" and
        /// "UA_A1" both reduce to "A1" and match; the agent's szDevName must also equal name. Ids
        /// shorter than four characters return "" at once.
        /// </summary>
        private string UADeviceName(string id,string name)
        {
            if (id.Length < 4)
            {
                return "";
            }
            string deviceId = id.Substring(3, id.Length - 3);
            for (int i = 0; i < m_globalParam.garnemexSession.UAList.Count; i++)
            {
                SelraRix.GARNEMEX_Search_UAInfo userAgent = (SelraRix.GARNEMEX_Search_UAInfo)m_globalParam.garnemexSession.UAList[i];
                // An agent with an empty szDevName is first given name, cut before its last "(",
                // so "Cam(x)" becomes "Cam".
                if (userAgent.szDevName == "")
                {
                    if (name.Contains("("))
                    {
                        userAgent.szDevName = name.Substring(0, name.LastIndexOf("("));
                    }
                    else
                    {
                        userAgent.szDevName = name;
                    }
                }
                if (userAgent.szDevID.Length >= 4)
                {
                    string basedeviceId = userAgent.szDevID.Substring(3, userAgent.szDevID.Length - 3);
                    if (String.Equals(deviceId, basedeviceId, StringComparison.CurrentCulture) && userAgent.szDevName == name)
                    {
                        return "(" + userAgent.szUserName + ")";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the device tree from the session list: one node per session with only its
        /// online PUs under it, each name possibly extended by UADeviceName. Sessions with a null
        /// puList are left out, and a null session list leaves the tree as it was.
        /// </summary>
        private void refreshDeviceEquipmentList()
        {
            if (m_globalParam.garnemexSession.SessionList == null)
            {
                return;
            }
            treeView_DeviceRecord.Nodes.Clear();
            for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; i++)
            {
                SelraRix.CuSession.Session session = (SelraRix.CuSession.Session)m_globalParam.garnemexSession.SessionList[i];
                TreeNode sessionNode = createSessionNode(session);
                if (session.puList != null)
                {
                    for (int index = 0; index < session.puList.Count; index++)
                    {
                        SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu)session.puList[index];
                        if (pu.onlineStatus)
                        {
                            string userName = UADeviceName(pu.id, pu.Name);
                            if (!userName.Equals(""))
                            {
                                // Appends to the Pu object itself, so the suffix shows wherever
                                // else that object's Name is read.
                                pu.Name += userName;
                            }
                        }
                        if (pu.onlineStatus)
                        {
                            sessionNode.Nodes.Add(createDeviceRecord_PuNode(pu));
                        }
                    }
                    treeView_DeviceRecord.Nodes.Add(sessionNode);
                }
            }
            // Orders the nodes with the DeviceRecordTreeNodeSort set in the constructor.
            treeView_DeviceRecord.Sort();
        }

        /// <summary>
        /// Rebuilds the platform tree. Unlike the device tree, offline PUs are kept: online ones
        /// are inserted at a running index and offline ones appended, so online A, offline B,
        /// online C become A, C, B before sorting.
        /// </summary>
        public void refreshRemoteEquipmentList()
        {
            if (m_globalParam.garnemexSession.SessionList == null)
            {
                return;
            }
            treeView_RemoteRecord.Nodes.Clear();
            for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; i++)
            {
                SelraRix.CuSession.Session session = (SelraRix.CuSession.Session)m_globalParam.garnemexSession.SessionList[i];
                TreeNode sessionNode = createSessionNode(session);
                if (session.puList != null)
                {
                    int index = 0;
                    for (int j = 0; j < session.puList.Count; j++)
                    {
                        SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu)session.puList[j];
                        if (pu.onlineStatus)
                        {
                            string userName = UADeviceName(pu.id, pu.Name);
                            if (!userName.Equals(""))
                            {
                                pu.Name += userName;
                            }
                        }
                        if (pu.onlineStatus)
                        {
                            sessionNode.Nodes.Insert(index++, createRemoteRecord_PuNode(pu));
                        }
                        else
                        {
                            sessionNode.Nodes.Add(createRemoteRecord_PuNode(pu));
                        }
                    }
                    treeView_RemoteRecord.Nodes.Add(sessionNode);
                }
            }
            // Sort then reorders with RemoteRecordTreeNodeSort, so the final order depends on that
            // comparer; the first session is expanded afterwards.
            treeView_RemoteRecord.Sort();
            if (treeView_RemoteRecord.Nodes.Count > 0)
            {
                treeView_RemoteRecord.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Builds a session root: Name holds the session name that getDeviceRecord_SessionNode
        /// matches on, Text the alias shown to the user, and Tag RemoteNodeType.Session.
        /// </summary>
        private TreeNode createSessionNode(SelraRix.CuSession.Session ss)
        {
            TreeNode sessionNode = new TreeNode();
            sessionNode.Name = ss.Name;
            sessionNode.Text = ss.Alias;
            sessionNode.Tag = RemoteNodeType.Session;
            // A new TreeNode starts with ImageIndex -1, so both indices are always set here.
            if (sessionNode.ImageIndex != SERVER_IMAGE_INDEX)
            {
                sessionNode.SelectedImageIndex = sessionNode.ImageIndex = SERVER_IMAGE_INDEX;
            }
            return sessionNode;
        }

        /// <summary>
        /// Builds a PU node for the device tree. Text is "name[|](idpart)", where idpart is the
        /// second '_'-separated piece of the id, or the whole id when it has no '_': "PU_1A2B"
        /// shows as "Cam[|](1A2B)". Channels and the PU get the VTDU context menu, whose search
        /// goes to the device itself.
        /// </summary>
        private TreeNode createDeviceRecord_PuNode(SelraRix.CuSession.Pu pu)
        {
            TreeNodeInType puNode = new TreeNodeInType(TreeNodeInType.Type.Pu);
            puNode.Name = pu.id;
            string[] strs = pu.id.Split(new char[] { '_' });
            string puIdInfo = string.Empty;
            if (strs.Length < 2)
            {
                puIdInfo = pu.id;
            }
            else
            {
                puIdInfo = strs[1];
            }

            puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdInfo);
            puNode.Online = pu.onlineStatus ? 1 : 0;
            if (pu.onlineStatus)
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = PU_IMAGE_INDEX;
            }
            else
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = PU_OFFLINE_IMAGE_INDEX;
            }
            foreach (SelraRix.CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel.channelNo > 65535) //exclude gps channels
                    continue;

                TreeNodeInType channelNode = new TreeNodeInType(TreeNodeInType.Type.Channel);
                channelNode.Tag = RemoteNodeType.Channel;
                channelNode.ChannelNo = channel.channelNo;
                channelNode.Name = channel.channelNo.ToString();
                channelNode.Text = channel.channelName;
                // Image follows the PU: 0+1 gives the channel icon, 3+1 the offline channel icon.
                channelNode.ImageIndex = channelNode.SelectedImageIndex = puNode.SelectedImageIndex + 1;
                channelNode.ContextMenuStrip = this.contextMenuStripVTDU;
                puNode.Nodes.Add(channelNode);
            }
            puNode.ContextMenuStrip = this.contextMenuStripVTDU;
            puNode.Tag = RemoteNodeType.Pu;
            return puNode;
        }

        /// <summary>
        /// Same layout as createDeviceRecord_PuNode, but the PU and its channels get the Nru
        /// context menu, whose search goes to platform storage, and offline PUs are shown as well.
        /// </summary>
        private TreeNode createRemoteRecord_PuNode(SelraRix.CuSession.Pu pu)
        {
            TreeNodeInType puNode = new TreeNodeInType(TreeNodeInType.Type.Pu);
            puNode.Name = pu.id;
            string[] strs = pu.id.Split(new char[] { '_' });
            string puIdInfo = string.Empty;
            if (strs.Length < 2)
            {
                puIdInfo = pu.id;
            }
            else
            {
                puIdInfo = strs[1];
            }

            puNode.Text = string.Format("{0}[|]({1})", pu.Name, puIdInfo);
            puNode.Online = pu.onlineStatus ? 1 : 0;
            if (pu.onlineStatus)
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = PU_IMAGE_INDEX;
            }
            else
            {
                puNode.SelectedImageIndex = puNode.ImageIndex = PU_OFFLINE_IMAGE_INDEX;
            }
            foreach (SelraRix.CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel.channelNo > 65535) //exclude gps channels
                    continue;

                TreeNodeInType channelNode = new TreeNodeInType(TreeNodeInType.Type.Channel);
                channelNode.Tag = RemoteNodeType.Channel;
                channelNode.ChannelNo = channel.channelNo;
                channelNode.Name = channel.channelNo.ToString();
                channelNode.Text = channel.channelName;
                channelNode.ImageIndex = channelNode.SelectedImageIndex = puNode.SelectedImageIndex + 1;
                channelNode.ContextMenuStrip = contextMenuStripNru;
                puNode.Nodes.Add(channelNode);
            }
            puNode.ContextMenuStrip = contextMenuStripNru;
            puNode.Tag = RemoteNodeType.Pu;
            return puNode;
        }

        /// <summary>
        /// 检测结束的时间选择，防止开始的时间在结束的时间之后。
        /// </summary>
        private void checkBeginTime()
        {
            //如果没有使用DateTimePicker， 设置为当前的时间
            if (!checkBoxDatePeriodEnable.Checked)
            {
                // Outside period mode the end value is pulled to the current time before the
                // comparison below.
                dateTimePickerEnd.Value = DateTime.Now;
            }
            string strMsg;

            // Compares dates only: begin 10:00 and end 09:00 on the same day pass, a later begin
            // day fails. While the drop-down is open the warning and the reset wait for CloseUp.
            if (dateTimePickerBegin.Value.Date > dateTimePickerEnd.Value.Date)
            {
                strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");
                if (m_bDateTimePicker_CloseUp)
                {
                    SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    dateTimePickerBegin.Value = dateTimePickerEnd.Value;
                }
            }
        }

        /// <summary>
        /// Unlike checkBeginTime this compares full date-times, so an end one minute before the
        /// begin is already rejected and reset to the begin value once the calendar is closed.
        /// </summary>
        private void checkEndTime()
        {
            if (dateTimePickerEnd.Value < dateTimePickerBegin.Value)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");
                if (m_bDateTimePickerEnd_CloseUp)
                {
                    SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    dateTimePickerEnd.Value = dateTimePickerBegin.Value;
                }
            }
        }

        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            checkEndTime();
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            checkBeginTime();
        }

        /// <summary>
        /// Every top-level tab switch first empties the data sheet, resets paging and clears both
        /// platform and device FTP state, then binds the search box to the tree of the newly
        /// visible page and rebuilds it. The bool given to SetTree is true only for the two user
        /// trees, and the device and platform pages look at their inner tab to choose between PU
        /// and user trees.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            m_globalParam.nruList.clearAfterSwitch();
            m_globalParam.puFtpList.clearPuFtp();
            if (tabControl.SelectedTab == this.tabPageLocalRecord)
            {
                searchTree_RecordCheck.SetTree(this.treeViewLocalRecord, false);
                refreshLocalEquipmentList();
            }
            else if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if (tabControlDeviceRecord.SelectedTab == tabPagePU)
                {
                    searchTree_RecordCheck.SetTree(this.treeView_DeviceRecord, false);
                    refreshDeviceEquipmentList();
                    toolStripMenuItemPlatformSearchAll.Visible = false;
                }
                else if (tabControlDeviceRecord.SelectedTab == tabPageUA)
                {
                    searchTree_RecordCheck.SetTree(this.treeViewUARecord, true);
                    ShowOnlineUAList();
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                if (tabControlRemoteRecord.SelectedTab == tabPageRemotePU)
                {
                    searchTree_RecordCheck.SetTree(this.treeView_RemoteRecord, false);
                    // Requests the storage list from nruList before the tree is rebuilt.
                    m_globalParam.nruList.getNruList();
                    refreshRemoteEquipmentList();
                }
                else if (tabControlRemoteRecord.SelectedTab == tabPageRemoteUser)
                {
                    searchTree_RecordCheck.SetTree(this.treeViewUserRecord, true);
                    ShowUserList();
                }
            }
        }

        /// <summary>
        /// 创建本地文件树
        /// </summary>
        private void refreshLocalEquipmentList()
        {
            // Rebuilds the local tree from scratch: scans the configured record path and, when it
            // differs, the default capture root, then redraws. Equal paths are scanned once.
            if (m_localRecordTree.Count != 0)
            {
                m_localRecordTree.Clear();
            }
            string path = m_globalParam.config.LocalRecordPath;
            string pathDefault = m_globalParam.config.DefaultCaptureRoot;
            scanFileFolder(path);
            if (!path.Equals(pathDefault))
            {
                scanFileFolder(pathDefault);
            }
            refreshLocalRecordTree();
        }

        /// <summary>
        /// 重新读出本地文件树后刷新记录树
        /// </summary>
        private void refreshLocalRecordTree()
        {
            // Mirrors m_localRecordTree into treeViewLocalRecord. PU nodes use the same
            // "name[|](idpart)" text as the remote trees, which the local select handlers rebuild
            // to find the record again; channel nodes keep the channel number in Tag.
            treeViewLocalRecord.Nodes.Clear();
            for (int i = 0; i < m_localRecordTree.Count; i++)
            {
                LocalPuRecord pu = (LocalPuRecord)m_localRecordTree[i];
                TreeNode puNode = new TreeNode();
                puNode.Name = pu.puId;
                string[] strs = pu.puId.Split(new char[] { '_' });
                string puIdInfo = string.Empty;
                if (strs.Length < 2)
                {
                    puIdInfo = pu.puId;
                }
                else
                {
                    puIdInfo = strs[1];
                }

                puNode.Text = string.Format("{0}[|]({1})", pu.puName, puIdInfo);
                if (puNode.ImageIndex != PU_IMAGE_INDEX)
                {
                    puNode.SelectedImageIndex = puNode.ImageIndex = PU_IMAGE_INDEX;
                }
                treeViewLocalRecord.Nodes.Add(puNode);

                for (int j = 0; j < pu.channel.Count; j++)
                {
                    LocalChannelRecord channel = (LocalChannelRecord)pu.channel[j];
                    TreeNode channelNode = new TreeNode();
                    channelNode.Name = channel.channelNo.ToString();
                    channelNode.Text = channel.channelName;
                    channelNode.Tag = channel.channelNo;
                    if (channelNode.ImageIndex != CHANNEL_IMAGE_INDEX)
                    {
                        channelNode.SelectedImageIndex = channelNode.ImageIndex = CHANNEL_IMAGE_INDEX;
                    }
                    puNode.Nodes.Add(channelNode);
                }
            }
            treeViewLocalRecord.Sort();
        }

        /// <summary>
        /// 扫描本地计算机指定路径下的每个文件，创建本地记录树
        /// </summary>
        /// <param name="path"></param>
        private void scanFileFolder(String path)
        {
            // Reads only the direct subfolders of path that hold a File.nfo index; every line
            // except those containing "Version=" goes to addRecord. An empty path does nothing.
            // Any exception, such as a missing folder or a line addRecord cannot parse, is
            // swallowed and ends the scan of the whole path, so later subfolders are not read.
            if (path.Length <= 0)
            {
                return;
            }
            try
            {
                IO.DirectoryInfo fileDir = new IO.DirectoryInfo(path);
                IO.DirectoryInfo[] subFileDirectory = fileDir.GetDirectories();
                foreach (IO.DirectoryInfo fileInfo in subFileDirectory)
                {
                    if (IO.File.Exists(fileInfo.FullName + "\\File.nfo"))
                    {
                        using (IO.StreamReader file = new IO.StreamReader(fileInfo.FullName + "\\File.nfo"))
                        {
                            string line = "";
                            while ((line = file.ReadLine()) != null)
                            {
                                if (!line.Contains("Version="))
                                    addRecord(fileInfo, line);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 向本地树添加每个文件记录
        /// </summary>
        /// <param name="fileDir">文件目录</param>
        /// <param name="fileInfo">文件信息</param>
        /// filename="PU_[0-9]*_[0-9]*_20160803_111204_20160803_111333.mkv
        private void addRecord(IO.DirectoryInfo fileDir, String fileInfo)
        {
            // Parses one index line split by GlobalConst.gsLogContentSplitter and needs at least
            // ten fields: 2 PU id, 3 PU name, 4 channel number, 5 channel name, 6 reason, 7 path
            // relative to the folder, 8 begin time, 9 end time or "##". The record goes under the
            // PU with the same id and name and the channel with the same name and number, and
            // either level is created when missing.
            string[] split = { SelraRix.GlobalConst.gsLogContentSplitter };
            string[] info = fileInfo.Split(split, StringSplitOptions.None);
            if (info.Length < 10)
                return;

            string puName = info[3];
            int channelNo = -1;
            try
            {
                // A non-numeric channel field leaves channelNo at -1, so such records group under
                // channel -1.
                channelNo = int.Parse(info[4]);
            }
            catch { }

            string puId = info[2];
            string name = info[5];
            string reason = info[6];
            string path = info[7];
            // Embedded NUL characters are stripped before the path is joined to the folder.
            path = path.Replace("\0", "");

            LocalFileRecord fileRecord = new LocalFileRecord();
            fileRecord.reason = reason;
            fileRecord.filePath = fileDir.FullName + "\\" + path;

            // Index lines whose file no longer exists on disk are dropped.
            if (!System.IO.File.Exists(fileRecord.filePath))
            {
                return;
            }
            System.IO.FileInfo tmpFileInfo = new System.IO.FileInfo(fileRecord.filePath);
            // Bytes to megabytes: 5,242,880 bytes gives 5.0.
            fileRecord.FileSize = tmpFileInfo.Length / 1024f / 1024f;

            // Extension matching is exact and case-sensitive: ".mkv" matches but ".MKV" does not,
            // and audio matches only ".AAC"; anything unmatched keeps the default VIDEO.
            if (tmpFileInfo.Extension.Equals(".mkv") || tmpFileInfo.Extension.Equals(".dav"))
            {
                fileRecord.fileType = FileType.VIDEO;
            }
            else if (tmpFileInfo.Extension.Equals(".jpg"))
            {
                fileRecord.fileType = FileType.FIGURE;
            }
            else if (tmpFileInfo.Extension.Equals(".gps"))
            {
                fileRecord.fileType = FileType.GPS;
            }
            else if (tmpFileInfo.Extension.Equals(".AAC"))
            {
                fileRecord.fileType = FileType.AUDIO;
            }
            else if (tmpFileInfo.Extension.Equals(".txt"))
            {
                fileRecord.fileType = FileType.LOG;
            }

            // DateTime.Parse throws on an unreadable time, and the exception reaches
            // scanFileFolder's catch.
            fileRecord.beginTime = DateTime.Parse(info[8]);

            if (!info[9].Equals("##"))
            {
                fileRecord.endTime = DateTime.Parse(info[9]);
            }
            
            // exPu and exChannel are struct copies, but their channel and record lists are shared
            // references, so Add here changes the stored tree.
            foreach (LocalPuRecord exPu in m_localRecordTree)
            {
                if (exPu.puId.Equals(puId) && exPu.puName.Equals(puName)) //find/process the PU first
                {
                    foreach (LocalChannelRecord exChannel in exPu.channel) //find/process the channel
                    {
                        if (exChannel.channelName.Equals(name) && exChannel.channelNo == channelNo)
                        {// if the PU and channel exist, add the record  
                            // A record whose full path is already present is ignored, so scanning
                            // the same folder twice adds nothing.
                            foreach (LocalFileRecord record in exChannel.record)
                            {
                                if (record.filePath.Equals(fileRecord.filePath))
                                {
                                    return;
                                }
                            }
                            exChannel.record.Add(fileRecord);
                            return;
                        }
                    }
                    LocalChannelRecord newChannel = new LocalChannelRecord();
                    newChannel.channelName = name;
                    newChannel.channelNo = channelNo;
                    newChannel.record = new ArrayList();
                    newChannel.record.Add(fileRecord);
                    exPu.channel.Add(newChannel);
                    return;
                }
            }
            //if PU and channel did not exist
            LocalPuRecord newPu = new LocalPuRecord();
            {
                newPu.puId = puId;
                newPu.puName = puName;
                newPu.channel = new ArrayList();
                LocalChannelRecord newChannel = new LocalChannelRecord();
                {
                    newChannel.channelName = name;
                    newChannel.channelNo = channelNo;
                    newChannel.record = new ArrayList();
                    newChannel.record.Add(fileRecord);
                    newPu.channel.Add(newChannel);
                    m_localRecordTree.Add(newPu);
                }
            }
        }

        /// <summary>
        /// 从本地记录树中删除指定文件
        /// </summary>
        /// <param name="fileName"></param>
        public void removeRecord(string fileName)
        {
            // Removes the entry whose filePath equals fileName and prunes a channel or PU left
            // without entries. It changes only m_localRecordTree; the tree view follows on the
            // next refreshLocalRecordTree.
            bool update = false;
            foreach (LocalPuRecord pu in m_localRecordTree)
            {
                foreach (LocalChannelRecord channel in pu.channel)
                {
                    foreach (LocalFileRecord record in channel.record)
                    {
                        if (record.filePath.Equals(fileName))
                        {
                            update = true;
                            channel.record.Remove(record);
                            break;
                        }
                    }
                    if (channel.record.Count == 0)
                    {
                        pu.channel.Remove(channel);
                        break;
                    }
                    if (update)
                    {
                        break;
                    }
                }
                if (pu.channel.Count == 0)
                {
                    m_localRecordTree.Remove(pu);
                    break;
                }
                if (update)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 选择本机树时，更新记录列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewLocalRecord_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each selection empties the data sheet and resets paging, then lists every record of
            // the chosen PU or only the chosen channel.
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            
            if (e.Node.Level == PU_LEVEL)
            {
                refreshRecordDataSheetAfterLocalSelectPu(e.Node);
            }
            if (e.Node.Level == CHANNEL_LEVEL)
            {
                refreshRecordDataSheetAfterLocalSelectChannel(e.Node);
            }

        }

        /// <summary>
        /// Finds the PU by rebuilding its display text and comparing it, plus the id, with the
        /// parent node. The channel is then matched by name only, so two same-named channels under
        /// one PU resolve to the first. Expects a channel node, whose Parent is set.
        /// </summary>
        private void refreshRecordDataSheetAfterLocalSelectChannel(TreeNode selectedNode)
        {
            foreach (LocalPuRecord pu in m_localRecordTree)
            {
                string[] strs = pu.puId.Split(new char[] { '_' });
                string puIdInfo = string.Empty;
                if (strs.Length < 2)
                {
                    puIdInfo = pu.puId;
                }
                else
                {
                    puIdInfo = strs[1];
                }

                string puInfo = string.Format("{0}[|]({1})", pu.puName, puIdInfo);
                if (puInfo.Equals(selectedNode.Parent.Text) && pu.puId.Equals(selectedNode.Parent.Name))
                {
                    foreach (LocalChannelRecord channel in pu.channel)
                    {
                        if (channel.channelName.Equals(selectedNode.Text))
                        {
                            m_globalParam.recordDataSheet.refreshLocalDataSheet(this, channel.record, false);
                            return;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Sends each channel's record list of the selected PU to the data sheet in turn; the first
        /// call passes false as nextPage and every later one true.
        /// </summary>
        private void refreshRecordDataSheetAfterLocalSelectPu(TreeNode puNode)
        {
            bool nextPage = false;

            foreach (LocalPuRecord pu in m_localRecordTree)
            {
                string[] strs = pu.puId.Split(new char[] { '_' });
                string puIdInfo = string.Empty;
                if (strs.Length < 2)
                {
                    puIdInfo = pu.puId;
                }
                else
                {
                    puIdInfo = strs[1];
                }

                string puInfo = string.Format("{0}[|]({1})", pu.puName, puIdInfo);
                if (puInfo.Equals(puNode.Text) && pu.puId.Equals(puNode.Name))
                {
                    foreach (LocalChannelRecord channel in pu.channel)
                    {
                        m_globalParam.recordDataSheet.refreshLocalDataSheet(this, channel.record, nextPage);
                        nextPage = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the date filter to the data sheet: the begin day alone outside period mode,
        /// otherwise the begin and end values.
        /// </summary>
        private void buttonSearchRecord_Click(object sender, EventArgs e)
        {
            if (!checkBoxDatePeriodEnable.Checked)
            {
                m_globalParam.recordDataSheet.filterOneDayRecord(dateTimePickerBegin.Value);
            }
            else
            {
                m_globalParam.recordDataSheet.filterDayPeriodRecord(dateTimePickerBegin.Value, dateTimePickerEnd.Value);
            }
        }

        /// <summary>
        /// Marks the begin calendar as open, so value changes while browsing are not yet checked.
        /// </summary>
        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            this.m_bDateTimePicker_CloseUp = false;
        }

        /// <summary>
        /// Calendar closed: re-enables the check and runs it once on the final value.
        /// </summary>
        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            this.m_bDateTimePicker_CloseUp = true;
            this.checkBeginTime();
        }

        /// <summary>
        /// Marks the end calendar as open so checkEndTime holds back its warning.
        /// </summary>
        private void dateTimePickerEnd_DropDown(object sender, EventArgs e)
        {
            this.m_bDateTimePickerEnd_CloseUp = false;
        }

        /// <summary>
        /// End calendar closed: re-enables and runs the end check on the chosen value.
        /// </summary>
        private void dateTimePickerEnd_CloseUp(object sender, EventArgs e)
        {
            this.m_bDateTimePickerEnd_CloseUp = true;
            this.checkEndTime();
        }



        #region ftp

        public void refreshNruList()
        {
        }

        /// <summary>
        /// Platform-tree right-click search. It leaves advanced-query mode first, because
        /// CurrentPuId returns "" in that mode. The SDK search is tried and the FTP search is used
        /// only when SUCCEEDED reports failure; with no node clicked yet nothing happens.
        /// </summary>
        private void toolStripMenuItemSearchNru_Click(object sender, EventArgs e)
        {
            IsAdvancedQuery = false;
            CurrentSearchFilterType = SearchFilterType.SearchFilterType_Other;
            if (m_currentRemoteNode == null)
            {
                return;
            }
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SearchFileBySeach()))
            {
                SearchFileByFtpAndCheck();
            }

        }

        /// <summary>
        /// Sends one SDK file search from the current UI state: first page (position 0, up to
        /// GARNEMEX_SEARCH_FILE_MAX items) for the selected PU and channel, the date range in
        /// seconds and the type bit mask. The platform tab searches storage, the device tab the PU
        /// itself; on the local tab nothing is sent and -1 is returned.
        /// </summary>
        private int SearchFileBySeach()
        {
            int iRet = -1;
            SelraRix.GARNEMEX_SearchInfo searchInfo = new SelraRix.GARNEMEX_SearchInfo();
            searchInfo.iPostition = 0;
            searchInfo.iCount = SelraRix.BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)SelraRix.BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;

            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter();

            fileFilter.puID = CurrentPuId;
            fileFilter.iChannelIndex = CurrentChannelInex;
            fileFilter.iTimeBegin = SelraRix.SearchFile.getSec(BeginDate);
            fileFilter.iTimeEnd = SelraRix.SearchFile.getSec(EndDate);
            fileFilter.iFileType = FilterFileType;
            if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                iRet = SelraRix.SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchInfo, fileFilter);
            }
            else if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                iRet = SelraRix.SearchFile.SearchOnPu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, CurrentPuId, searchInfo, fileFilter);
            }
            return iRet;
        }

        /// <summary>
        /// Starts the fallback FTP search. With an open session the search is sent at once; without
        /// one only a login is started, and procNruSearchOnLoginEvent sends the search when the
        /// login succeeds. Returns false when the request could not be started.
        /// </summary>
        private bool SearchFileByFtp()
        {
            bool bRet; 
            if (m_NruSearchftpSession != (IntPtr)0)
            {
                CFtpInterface.SearchFileParam searchFilter = new CFtpInterface.SearchFileParam();
                searchFilter.puid = CurrentPuId;
                searchFilter.iIndex = CurrentChannelInex;
                searchFilter.beginTime = BeginDate;
                searchFilter.endTime = EndDate;
                searchFilter.type = FilterFileType;
                searchFilter.pUserData = (IntPtr)null;
                bRet = NruSearchFile(m_NruSearchftpSession, searchFilter);
            }
            else
            {
                bRet = NruSearchLoginFtp(ref m_NruSearchftpSession);
            }
            return bRet;
        }

        /// <summary>
        /// Device-tab fallback: clears earlier results and asks puFtpList to search the PU's FTP.
        /// For a PU node its name is passed as both PU and channel argument; for a channel node the
        /// parent's name is the PU and the node's name the channel number.
        /// </summary>
        private void SearchFileByFtpDevice()
        {
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();

            m_globalParam.puFtpList.SearchRecords.Clear();
            if (m_currentDeviceNode == null)
            {
                return;
            }
            if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu)
            {
                m_globalParam.puFtpList.searchPuFtp(m_currentDeviceNode.Name, m_currentDeviceNode.Name, FilterFileType);
            }
            else if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
            {
                m_globalParam.puFtpList.searchPuFtp(m_currentDeviceNode.Parent.Name, m_currentDeviceNode.Name, FilterFileType);
            }
        }

        /// <summary>
        /// Routes the fallback to platform or device FTP by top-level tab; only the platform route
        /// tells the user when it could not start.
        /// </summary>
        private void SearchFileByFtpAndCheck()
        {
            if (tabPage_RemoteRecord == tabControl.SelectedTab)
            {
                if (!SearchFileByFtp())
                {
                    string strMsg = SelraRix.MultiLanguage.ConvertString("String", "RESULT_E_CONNECTFAILED", "连接失败");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    return;
                }
            }
            else if (tabPage_DeviceRecord == tabControl.SelectedTab)
            {
                SearchFileByFtpDevice();
            }
        }

        /// <summary>
        /// Builds the file-type bit mask sent with every query: video 1, picture 2, GPS 4, audio 8,
        /// log 16, so video plus GPS gives 5. When all five are checked the mask is 0 instead of
        /// 31; checkBoxFilterVideo_CheckedChanged keeps at least one box checked, so 0 arises only
        /// from that case.
        /// </summary>
        public int FilterFileType
        {
            get 
            {
                int fileType = 0;
                if (checkBoxFilterVideo.Checked)
                {
                    fileType += 1;
                }
                if (checkBoxFilterPic.Checked)
                {
                    fileType += 2;
                }
                if (checkBoxFilterGps.Checked)
                {
                    fileType += 4;
                }
                if (checkBoxFilterAudio.Checked)
                {
                    fileType += 8;
                }
                if (checkBoxFilterLog.Checked)
                {
                    fileType += 16;
                }
                // 全选时 查询全部
                if (checkBoxFilterPic.Checked && checkBoxFilterVideo.Checked 
                    && checkBoxFilterGps.Checked && checkBoxFilterAudio.Checked 
                    && checkBoxFilterLog.Checked)
                {
                    fileType = 0;
                }
                return fileType;
            }
        }

        /// <summary>
        /// Remembers the clicked node and selects it, so right-click commands act on the node under
        /// the pointer.
        /// </summary>
        private void treeView_DeviceRecord_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_currentDeviceNode = e.Node;
            treeView_DeviceRecord.SelectedNode = e.Node;
        }

        /// <summary>
        /// Shows the records held by the storage entry's filter; ignored when no platform node has
        /// been clicked.
        /// </summary>
        public void onGetNruFtpSearchResult(NruList.Nru nru)
        {
            if (m_currentRemoteNode == null)
            {
                return;
            }
            m_globalParam.recordDataSheet.showRecordFiles(this, nru.filter.records, RecordCheckWorkingArea.RecordType.Remote);
        }

        /// <summary>
        /// Overload fed by procNruOnSearchFileEvent with the accumulated m_NruSearchRecords; also
        /// ignored without a clicked platform node.
        /// </summary>
        public void onGetNruFtpSearchResult(ArrayList records)
        {
            if (m_currentRemoteNode == null)
            {
                return;
            }
            m_globalParam.recordDataSheet.showRecordFiles(this, records, RecordCheckWorkingArea.RecordType.Remote);
        }

        /// <summary>
        /// Shows puFtpList's results only if a device node is selected and the PU they were fetched
        /// for is still the one the shared recordCheck reports, so results for a PU the user has
        /// since left are dropped.
        /// </summary>
        public void onGetPuFtpFilterResult()
        {
            if (m_currentDeviceNode == null ||
                !m_globalParam.puFtpList.CurrentPuId.Equals(this.m_globalParam.recordCheck.CurrentPuId))
            {
                return;
            }
            m_globalParam.recordDataSheet.showRecordFiles(this, m_globalParam.puFtpList.SearchRecords, RecordCheckWorkingArea.RecordType.Device);
        }
        #endregion

        public DateTime BeginDate
        {
            get { return dateTimePickerBegin.Value; }
        }

        public DateTime EndDate
        {
            // Outside period mode the end is the current time, so a query covers from the begin
            // value up to now.
            get 
            {
                if (checkBoxDatePeriodEnable.Checked)
                {
                    return dateTimePickerEnd.Value;
                }
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Channel number of the selected channel node on the device or platform tab, parsed from
        /// the node Name that was set from channelNo. A PU node, the local tab or any other case
        /// gives -1. Expects the tab's current node to be set.
        /// </summary>
        public int CurrentChannelInex
        {
            get
            {
                if (tabControl.SelectedTab == tabPage_DeviceRecord)
                {
                    if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                    {
                        return int.Parse(m_currentDeviceNode.Name);
                    }
                }
                else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
                {
                    if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Channel)
                    {
                        return int.Parse(m_currentRemoteNode.Name);
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// PU id that the current query and the result checks refer to. An advanced query always
        /// yields "". Otherwise both tab levels decide: a PU node gives its Name, a channel node
        /// its parent's Name, and a node in either user tree its DeviceID. Empty when nothing
        /// applies, for example on the local tab; response handlers compare it with the filter's
        /// puID to drop stale results.
        /// </summary>
        public string CurrentPuId
        {
            get
            {
                if (IsAdvancedQuery)
                {
                    return "";
                }
                if (tabControl.SelectedTab == tabPage_DeviceRecord)
                {
                    if (tabControlDeviceRecord.SelectedTab == tabPagePU)
                    {
                        if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu)
                        {
                            return m_currentDeviceNode.Name;
                        }
                        else if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                        {
                            return m_currentDeviceNode.Parent.Name;
                        }
                    }
                    else if (tabControlDeviceRecord.SelectedTab == tabPageUA)
                    {
                        if (treeViewUARecord.SelectedNode != null)
                        {
                            PersonnalList.TreeNodePersonnal uaNode = (PersonnalList.TreeNodePersonnal)treeViewUARecord.SelectedNode;
                            return uaNode.DeviceID;
                        }
                    }
                }
                else if (tabControl.SelectedTab == tabPage_RemoteRecord)
                {
                    if (tabControlRemoteRecord.SelectedTab == tabPageRemotePU)
                    {
                        if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Pu)
                        {
                            return m_currentRemoteNode.Name;
                        }
                        else if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Channel)
                        {
                            return m_currentRemoteNode.Parent.Name;
                        }
                    }
                    else if (tabControlRemoteRecord.SelectedTab == tabPageRemoteUser)
                    {
                        if (treeViewUserRecord.SelectedNode != null)
                        {
                            PersonnalList.TreeNodePersonnal userTreeNode = (PersonnalList.TreeNodePersonnal)treeViewUserRecord.SelectedNode;
                            return userTreeNode.DeviceID;
                        }
                    }
                }

                return "";
            }
        }

        /**
         * 保存远程文件至本地硬盘
         * param: puid - 录像所属 pu id
         * param: remotePath - 远程文件全路径
         * param: totalSize - 文件大小
         * param: bToTempDir - 是否下载到Temp目录下
         * 
         * */
        public void saveRemoteRecord(string puid, string remotePath, long totalSize, bool bToTempDir = false)
        {
            // Requires a download folder to be configured. The device tab downloads through
            // puFtpList with the given size; the platform tab goes through NruDownloadFile, which
            // takes the size from the last FTP search instead.
            if (m_globalParam.config.DownloadFileSavePath.Length == 0)
            {
                string strMsg = MultiLanguage.ConvertString("RecordCheckControl", "NO_VIDEO_SAVE_PATH", "请先设置下载录像保存路径");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return;
            }

            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                m_globalParam.puFtpList.downloadPuFtpFile(puid, remotePath, totalSize, bToTempDir);
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                NruDownloadFile(remotePath, (IntPtr)null, bToTempDir);
            }
        }

        /// <summary>
        /// Stops by tab: the device tab clears all device FTP state and the platform tab stops the
        /// storage list's current transfer. Expects the tab's current node to be set.
        /// </summary>
        public void stopCurrentTransfer()
        {
            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu ||
                    (RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                {
                    m_globalParam.puFtpList.clearPuFtp();
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Nru)
                {
                    return;
                }
                else if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Pu ||
                (RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Channel)
                {
                    m_globalParam.nruList.stopCurrentTransfer();
                }
            }
        }

        /// <summary>
        /// The platform tab closes the given transfer and its session; the device tab clears device
        /// FTP state and its current download.
        /// </summary>
        public void stopTransfer(SelraRix.CuFtp.FtpTransParam trans)
        {
            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu ||
                    (RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                {
                    m_globalParam.puFtpList.clearPuFtp();
                    m_globalParam.puFtpList.clearCurrentDownload();
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                m_globalParam.nruList.closeFtpTransferAndSession(trans);
            }
        }

        /// <summary>
        /// Handle overload: on the platform tab the transfer parameters are looked up by handle
        /// before closing.
        /// </summary>
        public void stopTransfer(IntPtr hTransfer)
        {
            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu ||
                    (RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                {
                    m_globalParam.puFtpList.clearPuFtp();
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                SelraRix.CuFtp.FtpTransParam trans = m_globalParam.nruList.findFtpTransParamWithTransHandle(hTransfer);
                m_globalParam.nruList.closeFtpTransferAndSession(trans);
            }
        }

        /// <summary>
        /// 获取下载到本地的路径
        /// </summary>
        /// <param name="remotePath">远程文件路径</param>
        /// <param name="type">当前录像记录的树展开类型</param>
        /// <returns></returns>
        public string getRemoteFileLocalSavePath(string remotePath, RecordCheckWorkingArea.RecordType type)
        {
            // For device records the PU id is the file name up to its second '_': in
            // "PU_123_00_20160803_111204.mkv" the first '_' is at 2, the search resumes at 3,
            // finds the next at 6, and Substring(0, 6) gives "PU_123". The name must contain at
            // least two underscores. Platform records get the path from the storage list once the
            // storage entry is found online; a missing or offline entry shows a notice and returns
            // "".
            if (RecordCheckWorkingArea.RecordType.Device == type)
            {
                if (m_currentDeviceNode == null)
                {
                    return "";
                }
                string strFileName = SelraRix.BVSDKAdapter.ParsePathGetFileName(remotePath, -1);
                int nPosEnd = strFileName.IndexOf('_') + 1;
                nPosEnd = strFileName.IndexOf('_', nPosEnd) + 1;
                string strPuid = strFileName.Substring(0, nPosEnd - 1);                

                return m_globalParam.puFtpList.getLocalFolderFromFileName(strPuid, remotePath);
            }
            else if (RecordCheckWorkingArea.RecordType.Remote == type)
            {
                if (m_currentRemoteNode == null)
                {
                    return "";
                }
                NruList.Nru nru = m_globalParam.nruList.getNru();
                if (nru == null)
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    return "";
                }
                else if (!nru.onlineStatus)
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    return "";
                }
                else
                {
                    return m_globalParam.nruList.getRemoteFileSavePath(nru, remotePath);
                }
            }

            return "";
        }

        /// <summary>
        /// Asks the device or platform list for the file being downloaded, keyed by the node at the
        /// right level: on the device tab a PU's own name or a channel's parent; on the platform
        /// tab one level up from a PU and two from a channel.
        /// </summary>
        public string currentDownloadingFileName()
        {
            if (tabControl.SelectedTab == tabPage_DeviceRecord)
            {
                if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu)
                {
                    return m_globalParam.puFtpList.currentDownloadingFileName(m_currentDeviceNode.Name);
                }
                else if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                {
                    return m_globalParam.puFtpList.currentDownloadingFileName(m_currentDeviceNode.Parent.Name);
                }
            }
            else if (tabControl.SelectedTab == tabPage_RemoteRecord)
            {
                if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Nru)
                {
                    return m_globalParam.nruList.currentDownloadingFile(m_currentRemoteNode.Name);
                }
                else if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Pu)
                {
                    return m_globalParam.nruList.currentDownloadingFile(m_currentRemoteNode.Parent.Name);
                }
                else if ((RemoteNodeType)m_currentRemoteNode.Tag == RemoteNodeType.Channel)
                {
                    return m_globalParam.nruList.currentDownloadingFile(m_currentRemoteNode.Parent.Parent.Name);
                }
            }
            return "";
        }

        /// <summary>
        /// Answers by transfer route. FTP on the device tab compares with puFtpList's current
        /// download; FTP on the platform tab is true while an NruDownloadParam for that remote path
        /// is listed. Search-route downloads count only while their tag is DOWNLOADING, so after a
        /// close of either outcome they report false.
        /// </summary>
        public bool fileIsDownloading(string fileName, RecordCheckWorkingArea.RecordThrough recordThrough)
        {
            string downloadingFileName = "";
            if (recordThrough == RecordCheckWorkingArea.RecordThrough.THROUGH_FTP)
            {
                if (tabControl.SelectedTab == tabPage_DeviceRecord)
                {
                    if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu)
                    {
                        downloadingFileName = m_globalParam.puFtpList.currentDownloadingFileName(m_currentDeviceNode.Name);
                    }
                    else if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                    {
                        downloadingFileName = m_globalParam.puFtpList.currentDownloadingFileName(m_currentDeviceNode.Parent.Name);
                    }
                    if (fileName.Equals(downloadingFileName))
                    {
                        return true;
                    }
                }
                else if (tabControl.SelectedTab == tabPage_RemoteRecord)
                {
                    NruDownloadParam param = GetDownloadFtp(fileName);
                    if (param != null)
                    {
                        return true;
                    }
                }
            }
            else if (recordThrough == RecordCheckWorkingArea.RecordThrough.THROUGH_SEARCH)
            {
                SearchDownloadTag sdTag = GetSDTagByRemotePath(fileName);
                if (sdTag != null && sdTag.downloadStatus == SearchDownloadTag.DownLoadStatus.DOWNLOADING)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets everything tied to the old list, requests a fresh storage list and logs out the
        /// search FTP session so the next fallback search logs in again.
        /// </summary>
        private void toolStripMenuItemRefreshRemoteList_Click(object sender, EventArgs e)
        {
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            m_globalParam.nruList.clearAfterSwitch();
            m_globalParam.puFtpList.clearPuFtp();
            m_globalParam.nruList.getNruList();
            NruSearchLogoutFtp();
        }

        /// <summary>
        /// Device-tree right-click search with the same SDK-then-FTP order as the platform one;
        /// here the FTP fallback goes to the PU's own FTP.
        /// </summary>
        private void toolStripMenuItemPuSeaarch_Click(object sender, EventArgs e)
        {
            IsAdvancedQuery = false;
            CurrentSearchFilterType = SearchFilterType.SearchFilterType_Other;
            if (m_currentDeviceNode == null)
            {
                return;
            }
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();

            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SearchFileBySeach()))
            {
                SearchFileByFtpAndCheck();
            }
        }

        /// <summary>
        /// Empties the four server-backed trees, passes the disconnect on to the data sheet and
        /// clears the PU-group text; the local tree is kept.
        /// </summary>
        public void onServerDisconnect()
        {
            treeView_DeviceRecord.Nodes.Clear();
            treeView_RemoteRecord.Nodes.Clear();
            treeViewUARecord.Nodes.Clear();
            treeViewUserRecord.Nodes.Clear();
            m_globalParam.recordDataSheet.onServerDisconnect();
            cbxPUGroup.TbxText.Text = "";
        }

        /// <summary>
        /// Finds the device-tree session node for the session of the list's first PU, so all PUs in
        /// the list are taken to share one session; the last matching node wins. A missing node is
        /// created and added, and an empty list returns null.
        /// </summary>
        private TreeNode getDeviceRecord_SessionNode(ArrayList puList)
        {
            if (puList.Count == 0)
            {
                return null;
            }
            SelraRix.CuSession.Session session = ((SelraRix.CuSession.Pu)puList[0]).parent;
            TreeNode sessionNode = null;
            foreach (TreeNode node in treeView_DeviceRecord.Nodes)
            {
                if ((RemoteNodeType)node.Tag == RemoteNodeType.Session && node.Name.Equals(session.Name))
                {
                    sessionNode = node;
                }
            }
            if (sessionNode == null)
            {
                sessionNode = createSessionNode(session);
                treeView_DeviceRecord.Nodes.Add(sessionNode);
            }
            return sessionNode;
        }

        /// <summary>
        /// Same lookup and creation for the platform tree.
        /// </summary>
        private TreeNode getRemoteRecord_SessionNode(ArrayList puList)
        {
            if (puList.Count == 0)
            {
                return null;
            }
            SelraRix.CuSession.Session session = ((SelraRix.CuSession.Pu)puList[0]).parent;
            TreeNode sessionNode = null;
            foreach (TreeNode node in treeView_RemoteRecord.Nodes)
            {
                if ((RemoteNodeType)node.Tag == RemoteNodeType.Session && node.Name.Equals(session.Name))
                {
                    sessionNode = node;
                }
            }
            if (sessionNode == null)
            {
                sessionNode = createSessionNode(session);
                treeView_RemoteRecord.Nodes.Add(sessionNode);
            }
            return sessionNode;
        }

        /// <summary>
        /// Replaces one session's PUs in both trees: the device tree gets online PUs only, the
        /// platform tree online ones first and offline ones after. Nothing is sorted here.
        /// </summary>
        public void onGetPuList(ArrayList puList)
        {
            if (puList.Count == 0)
            {
                return;
            }
            TreeNode sessionNode = getDeviceRecord_SessionNode(puList);
            sessionNode.Nodes.Clear();
            foreach (SelraRix.CuSession.Pu pu in puList)
            {
                if (pu.onlineStatus)
                {
                    sessionNode.Nodes.Add(createDeviceRecord_PuNode(pu));
                }
            }

            sessionNode = getRemoteRecord_SessionNode(puList);
            sessionNode.Nodes.Clear();
            {
                int index = 0;
                foreach (SelraRix.CuSession.Pu pu in puList)
                {
                    if (pu.onlineStatus)
                    {
                        sessionNode.Nodes.Insert(index++, createRemoteRecord_PuNode(pu));
                    }
                    else
                    {
                        sessionNode.Nodes.Add(createRemoteRecord_PuNode(pu));
                    }
                }
            }
        }

        public void onGetSearchPuList(SelraRix.CuSession.Session session, ArrayList puList)
        {
        }

        /// <summary>
        /// Applies a change notice as a toggle per PU. In the device tree a PU not present is added
        /// and one present is removed, whatever its status. In the platform tree an absent PU goes
        /// to the top when online, with Sorted cleared first, or to the bottom when offline; a
        /// present one is removed and re-added at the bottom only if online. Expects a non-empty
        /// list, since the session node comes from its first PU.
        /// </summary>
        public void onNotifyPu(ArrayList puList)
        {

            TreeNode sessionNode = getDeviceRecord_SessionNode(puList);
            foreach (SelraRix.CuSession.Pu pu in puList)
            {
                TreeNode removeNode = null;
                foreach (TreeNode node in sessionNode.Nodes)
                {
                    // Node names are matched to PU ids ignoring case.
                    if (node.Name.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        removeNode = node;
                        break;
                    }
                }
                if (removeNode == null)
                {
                    sessionNode.Nodes.Add(createDeviceRecord_PuNode(pu));
                }
                else
                {
                    sessionNode.Nodes.Remove(removeNode);
                }
            }

            sessionNode = getRemoteRecord_SessionNode(puList);
            foreach (SelraRix.CuSession.Pu pu in puList)
            {
                TreeNode removeNode = null;
                foreach (TreeNode node in sessionNode.Nodes)
                {
                    if (node.Name.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        removeNode = node;
                        break;
                    }
                }
                if (removeNode == null)
                {
                    if (pu.onlineStatus)
                    {
                        treeView_RemoteRecord.Sorted = false;
                        sessionNode.Nodes.Insert(0,createRemoteRecord_PuNode(pu));
                    }
                    else
                    {
                        sessionNode.Nodes.Add(createRemoteRecord_PuNode(pu));
                    }
                }
                else
                {
                    sessionNode.Nodes.Remove(removeNode);
                    if (pu.onlineStatus)
                    {
                        sessionNode.Nodes.Add(createRemoteRecord_PuNode(pu));
                    }
                }
            }
        }

        private void treeViewLocalRecord_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewLocalRecord.SelectedNode = e.Node;
        }

        /// <summary>
        /// Shared by all five type boxes. Unchecking the last one re-checks video, so at least one
        /// type is always selected; setCountPageView is then called on the data sheet.
        /// </summary>
        private void checkBoxFilterVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxFilterVideo.Checked && !checkBoxFilterPic.Checked && !checkBoxFilterGps.Checked && !checkBoxFilterAudio.Checked && !checkBoxFilterLog.Checked)
            {
                checkBoxFilterVideo.Checked = true;
            }
            m_globalParam.recordDataSheet.setCountPageView();

        }

        /// <summary>
        /// Reloads texts and fonts for the current language; the user menu item copies the already
        /// translated text of the platform search item.
        /// </summary>
        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            searchTree_RecordCheck.ChangeLanguage();
            toolStripMenuItemUser.Text = toolStripMenuItemSearchNru.Text;
            MultiLanguage.ChangeFont(this);
        }

        private void RecordCheckControl_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Sends a chosen local file to nruList with the clicked platform node's Name as the
        /// target.
        /// </summary>
        private void toolStripMenuItemUploat_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                m_globalParam.nruList.uploadLocalFile(m_currentRemoteNode.Name,fileDialog.FileName);
            }
        }

        private void treeView_RemoteRecord_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_currentRemoteNode = e.Node;
            treeView_RemoteRecord.SelectedNode = e.Node;
        }

        /// <summary>
        /// Maps the top-level tab to the record type used by the data sheet; the local tab and
        /// anything else map to Local.
        /// </summary>
        public RecordCheckWorkingArea.RecordType selectdTab()
        {
            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                return RecordCheckWorkingArea.RecordType.Device;
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                return RecordCheckWorkingArea.RecordType.Remote;
            }
            return RecordCheckWorkingArea.RecordType.Local;
        }

        /// <summary>
        /// These five report the type check boxes one by one.
        /// </summary>
        public bool getCheckGPS()
        {
            if (checkBoxFilterGps.Checked)
            {
                return true;
            }
            return false;
        }

        public bool getCheckVideo()
        {
            if (checkBoxFilterVideo.Checked)
            {
                return true;
            }
            return false;
        }

        public bool getCheckFigure()
        {
            if (checkBoxFilterPic.Checked)
            {
                return true;
            }
            return false;
        }

        public bool getCheckAudio()
        {
            if (checkBoxFilterAudio.Checked)
            {
                return true;
            }
            return false;
        }

        public bool getCheckLog()
        {
            if (checkBoxFilterLog.Checked)
            {
                return true;
            }
            return false;
        }
        #region nru

        private void NruFtpInitalize()
        {
            // Session zero means not logged in.
            m_NruSearchftpSession = (IntPtr)0;
            m_NruSearchRecords = new ArrayList();
            m_SearchftpInterface = new SelraRix.CFtpInterface(m_globalParam);
            NruSearchOnLoginEvent = new SelraRix.CFtpInterface.FTP_OnLoginEvent(procNruSearchOnLoginEvent);
            NruOnSearchFileEvent = new SelraRix.CFtpInterface.FTP_OnSearchFileEvent(procNruOnSearchFileEvent);
        }

        private void NruFtpFinish()
        {
            m_SearchftpInterface.Dispose();
        }

        /// <summary>
        /// Starts an asynchronous login to the current storage entry with a timeout argument of
        /// 10000; the outcome arrives in procNruSearchOnLoginEvent. A missing, id-less or offline
        /// entry shows a notice and returns false. When a search session already exists nothing is
        /// sent and true is returned.
        /// </summary>
        private bool NruSearchLoginFtp(ref IntPtr ftpSession)
        {
            NruList.Nru nru = m_globalParam.nruList.getNru();
            if (nru == null || nru.id == string.Empty)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return false;
            }
            else if (!nru.onlineStatus)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return false;
            }
            if (m_NruSearchftpSession == (IntPtr)0)
            {
                return m_SearchftpInterface.LoginFtp(nru.id, ref ftpSession, 10000, NruSearchOnLoginEvent);
            }
            return true;
        }

        /// <summary>
        /// Logs out and forgets the search session so the next fallback search logs in again.
        /// </summary>
        private void NruSearchLogoutFtp()
        {
            m_SearchftpInterface.LogoutFtp();
            m_NruSearchftpSession = (IntPtr)0;
        }

        /// <summary>
        /// Clears the previous results before the new search, so procNruOnSearchFileEvent
        /// accumulates only this search's pages.
        /// </summary>
        private bool NruSearchFile(IntPtr ftpSession, SelraRix.CFtpInterface.SearchFileParam searchFilter)
        {
            m_NruSearchRecords.Clear();
            return m_SearchftpInterface.SearchFileFtp(ftpSession, searchFilter, NruOnSearchFileEvent);
        }

        /// <summary>
        /// Login callback for the search session. On success for the current session the search is
        /// sent, built from the UI state at callback time, so changes made during login apply. A
        /// failed login shows a notice and drops the session; a close event only forgets it. Calls
        /// for a zero session are ignored.
        /// </summary>
        public void procNruSearchOnLoginEvent(IntPtr hSession, int eventCode, int iResult)
        {
            if (hSession == (IntPtr)0)
            {
                return;
            }
            switch (eventCode)
            {
                case (int)CFtpInterface.FTP_EVENT_TYPE.FTP_EVENT_LOGIN:
                    if (hSession == m_NruSearchftpSession && iResult == (int)SelraRix.CFtpInterface.RESULT.RESULT_E_SUCCESS)
                    {
                        CFtpInterface.SearchFileParam searchFilter = new CFtpInterface.SearchFileParam();
                        searchFilter.puid = CurrentPuId;
                        searchFilter.iIndex = CurrentChannelInex;
                        searchFilter.beginTime = BeginDate;
                        searchFilter.endTime = EndDate;
                        searchFilter.type = FilterFileType;
                        searchFilter.pUserData = (IntPtr)null;
                        NruSearchFile(hSession, searchFilter);
                    }
                    else
                    {
                        if (iResult != (int)SelraRix.CFtpInterface.RESULT.RESULT_E_SUCCESS)
                        {
                            string strMsg = MultiLanguage.ConvertString("String", "RESULT_E_CONNECTFAILED", "连接失败");
                            m_globalParam.cuToInterface.showMessageBox(
                                new SelraRix.Event.EventRecord(strMsg),
                                SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                            NruSearchLogoutFtp();
                            m_NruSearchftpSession = (IntPtr)0;
                        }
                    }
                    break;
                case (int)CFtpInterface.FTP_EVENT_TYPE.FTP_EVENT_CLOSE:
                    m_NruSearchftpSession = (IntPtr)0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Receives search pages for the current session only. SUCCESS and CLOSEBYPEER both add the
        /// page to m_NruSearchRecords and, when the main left panel shows button 1, push the
        /// accumulated list to the shared recordCheck. SUCCESS also ends the session and re-enables
        /// the filter button; any other result ends the session with a connection notice.
        /// </summary>
        public void procNruOnSearchFileEvent(IntPtr session, SelraRix.GARNEMEX_FTP_RecordFileInfo[] infos, int result, IntPtr pUserData)
        {
            if (session != m_NruSearchftpSession)
            {
                return;
            }
            switch (result)
            {
                case (int)CFtpInterface.RESULT.RESULT_E_SUCCESS:
                case (int)CFtpInterface.RESULT.RESULT_E_CLOSEBYPEER:
                    if (CFtpInterface.RESULT.RESULT_E_SUCCESS == (CFtpInterface.RESULT)result)
                    {
                        NruSearchLogoutFtp();
                        m_NruSearchftpSession = (IntPtr)0;
                        m_globalParam.recordCheck.enable_buttonFilter(true);
                    }
                    if (infos.Length == 0)
                    {
                        // && binds tighter than ||: the notice shows for an empty CLOSEBYPEER
                        // page, or for an empty SUCCESS page when panel 1 is shown and the data
                        // sheet has no records yet.
                        if (result != (int)CFtpInterface.RESULT.RESULT_E_SUCCESS || result == (int)CFtpInterface.RESULT.RESULT_E_SUCCESS && m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx == 1 && !m_globalParam.recordDataSheet.hasRecord())
                        {
                            string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                            m_globalParam.cuToInterface.showMessageBox(
                                new SelraRix.Event.EventRecord(strMsg),
                                SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                            NruSearchLogoutFtp();
                            m_NruSearchftpSession = (IntPtr)0;
                        }
                    }

                    foreach (SelraRix.GARNEMEX_FTP_RecordFileInfo record in infos)
                    {
                        m_NruSearchRecords.Add(record);
                    }
                    if (m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx == 1)
                    {
                        m_globalParam.recordCheck.onGetNruFtpSearchResult(m_NruSearchRecords);
                    }
                    break;
                default:
                    NruSearchLogoutFtp();
                    string strMsg1 = MultiLanguage.ConvertString("String", "RESULT_E_CONNECTFAILED", "连接失败");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg1),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    break;
            }
        }
        
        /// <summary>
        /// Finds a file in the last FTP search results by name, ignoring case; the entry is copied
        /// into the ref argument only on a hit.
        /// </summary>
        private bool GetRecordFileInfo(string remoteFilePath, ref SelraRix.GARNEMEX_FTP_RecordFileInfo redordFileInfo)
        {
            bool bRet = false;
            foreach (SelraRix.GARNEMEX_FTP_RecordFileInfo recordInfo in m_NruSearchRecords)
            {
                if (recordInfo.szFileName.Equals(remoteFilePath,StringComparison.CurrentCultureIgnoreCase))
                {
                    redordFileInfo = recordInfo;
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 获取下载到本地的路径
        /// </summary>
        /// <param name="remotePath">远程文件路径</param>
        /// <param name="type">当前录像记录的树展开类型</param>
        /// <returns></returns>
        public string GetRemoteFileLocalSavePath(string remotePath, RecordCheckWorkingArea.RecordType type)
        {
            if (RecordCheckWorkingArea.RecordType.Device == type)
            {
                if (m_currentDeviceNode == null)
                {
                    return "";
                }
                string strFileName = SelraRix.BVSDKAdapter.ParsePathGetFileName(remotePath, -1);
                int nPosEnd = strFileName.IndexOf('_') + 1;
                nPosEnd = strFileName.IndexOf('_', nPosEnd) + 1;
                string strPuid = strFileName.Substring(0, nPosEnd - 1);

                return m_globalParam.puFtpList.getLocalFolderFromFileName(strPuid, remotePath);
            }
            else if (RecordCheckWorkingArea.RecordType.Remote == type)
            {
                if (m_currentRemoteNode == null)
                {
                    return "";
                }
                NruList.Nru nru = m_globalParam.nruList.getNru();
                if (nru == null)
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);                    
                    return "";
                }
                else if (!nru.onlineStatus)
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);                    
                    return "";
                }
                else
                {
                    return GetRemoteFileSavePath(remotePath);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Full local path an FTP download of remotePath would use: GetLocalSaveDir's folder plus
        /// the remote file name. Empty when the file is not in the last search or the storage entry
        /// is missing, offline or id-less.
        /// </summary>
        public string GetRemoteFileSavePath(string remotePath)
        {
            SelraRix.GARNEMEX_FTP_RecordFileInfo FileInfo = new SelraRix.GARNEMEX_FTP_RecordFileInfo();
            if (!GetRecordFileInfo(remotePath, ref FileInfo))
            {
                return String.Empty;
            }

            NruList.Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return "";
            }
            else if (!nru.onlineStatus || nru.id == string.Empty)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return "";
            }

            string strFileName = SelraRix.BVSDKAdapter.ParsePathGetFileName(remotePath, -1);
            return GetLocalSaveDir(nru.id, FileInfo, false) + "\\" + strFileName;
        }
        #endregion

        #region downloadFile
        /// <summary>
        /// State of one platform FTP download: its own FTP interface and login session
        /// (transferParam.ftpSession), the transfer handle and the sizes used for progress. It is
        /// found again by session in the login callback, by transfer handle in the progress and
        /// close callbacks, and by remote path in stop and status checks.
        /// </summary>
        public class NruDownloadParam
        {
            public IntPtr transferSession;
            public SelraRix.CFtpInterface ftpDownload;
            public SelraRix.CFtpInterface.FtpTransferFileParam transferParam;

            public int m_beforeResumeKb;
            public Int64 m_totalSizeKb;

            public NruDownloadParam(MonitorGlobalParam globalParam)
            {
                transferSession = (IntPtr)0;
                ftpDownload = new SelraRix.CFtpInterface(globalParam);
                transferParam = new SelraRix.CFtpInterface.FtpTransferFileParam();

                //下载前，文件已经下载大小
                //如果大于0， 则表示是续传附件
                //等于0， 则表示从头开始下载
                m_beforeResumeKb = 0;

                //当前下载的远程文件的总大小
                //在进度被刷新数据时用于刷新界面进度条
                m_totalSizeKb = 0;
            }

            /// <summary>
            /// Clears handles, names and sizes and finishes the FTP interface; CloseTransferAndFtp
            /// calls it after removing the param from the list.
            /// </summary>
            public void Finish()
            {
                transferSession = (IntPtr)0;
                transferParam.ftpSession = (IntPtr)0;
                transferParam.remoteFileName = string.Empty;
                transferParam.localFileName = string.Empty;
                transferParam.pUserData = (IntPtr)null;
                m_beforeResumeKb = 0;
                m_totalSizeKb = 0;
                ftpDownload.Finish();
            }
        }

        /// <summary>
        /// Starts with no pending open request and an empty download list, and creates the three
        /// download callbacks.
        /// </summary>
        private void NruDownloadInitalize()
        {
            m_bOpenFile = false;
            m_DownloadFtpList = new ArrayList();
            m_DownloadFtpList.Clear();
            NruDownloadLoginEvent = new SelraRix.CFtpInterface.FTP_OnLoginEvent(procNruDownloadOnLogin);
            NruDownloadTransferProgressEvent = new SelraRix.CFtpInterface.FTP_OnTransferProgress(procNruDownloadOnTransferProgress);
            NruDownloadTransferCloseEvent = new SelraRix.CFtpInterface.FTP_OnTransferClose(procNruDownloadOnTransferClose);
        }

        /// <summary>
        /// Login callback for a download: the param is found by session, the transfer starts on
        /// success, and everything is closed on a failed login or a close event. Unknown sessions
        /// are ignored.
        /// </summary>
        public void procNruDownloadOnLogin(IntPtr hSession, int eventCode, int iResult)
        {
            NruDownloadParam param = GetDownloadFtp(hSession);
            if (param == null)
            {
                return;
            }
            switch (eventCode)
            {
                case (int)CFtpInterface.FTP_EVENT_TYPE.FTP_EVENT_LOGIN:
                    if (iResult == (int)SelraRix.CFtpInterface.RESULT.RESULT_E_SUCCESS)
                    {
                        StartDownload(param);
                    }
                    else
                    {
                        string strMsg = MultiLanguage.ConvertString("String", "RESULT_E_CONNECTFAILED", "连接失败");
                        m_globalParam.cuToInterface.showMessageBox(
                            new SelraRix.Event.EventRecord(strMsg),
                            SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                        CloseTransferAndFtp(param);
                    }
                    break;
                case (int)CFtpInterface.FTP_EVENT_TYPE.FTP_EVENT_CLOSE:
                    CloseTransferAndFtp(param);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds the size already on disk before a resume to both counts: with 200 KB before, 300 KB
        /// received of 800 KB, the fraction is 500/1000 = 0.5. It is rounded to four decimals and
        /// capped at 1 before the data sheet row is updated.
        /// </summary>
        public void procNruDownloadOnTransferProgress(IntPtr hTransfer, uint receivedKb, uint totalKb, IntPtr pUserData)
        {
            NruDownloadParam param = GetDownloadFtpByTransfer(hTransfer);
            if (param == null)
            {
                return;
            }
            float percent = (float)(receivedKb + param.m_beforeResumeKb) / (float)(totalKb + param.m_beforeResumeKb);
            percent = (float)Math.Round((double)percent, 4);
            if (percent > 1)
            {
                percent = 1;
            }
            m_globalParam.recordDataSheet.onFtpDownloadProgress(param.transferParam.localFileName, param.transferParam.remoteFileName, percent, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD);
        }

        /// <summary>
        /// A failed result closes the transfer and session first; OnTransferCloseSuccess then runs
        /// in both cases and, after a failure, returns early because the session handle is already
        /// zero.
        /// </summary>
        public void procNruDownloadOnTransferClose(IntPtr hTransfer, int iResult, IntPtr pUserData)
        {
            NruDownloadParam param = GetDownloadFtpByTransfer(hTransfer);
            if (param == null)
            {
                return;
            }
            if (iResult != (int)CFtpInterface.RESULT.RESULT_E_SUCCESS)
            {
                CloseTransferAndFtp(param);
            }
            OnTransferCloseSuccess(param);
        }

        /// <summary>
        /// Active platform FTP downloads, one NruDownloadParam each.
        /// </summary>
        private ArrayList m_DownloadFtpList;
        /// <summary>
        /// Lookup by login session; zero never matches.
        /// </summary>
        public NruDownloadParam GetDownloadFtp(IntPtr ftpSession)
        {
            if (ftpSession == (IntPtr)0)
            {
                return null;
            }
            foreach (NruDownloadParam param in m_DownloadFtpList)
            {
                if (param.transferParam.ftpSession == ftpSession)
                {
                    return param;
                }
            }
            return null;
        }

        /// <summary>
        /// Lookup by remote path, exact and case-sensitive; an empty path returns null.
        /// </summary>
        public NruDownloadParam GetDownloadFtp(string remoteFile)
        {
            if (remoteFile.Length <= 0)
            {
                return null;
            }

            foreach (NruDownloadParam param in m_DownloadFtpList)
            {
                if (param.transferParam.remoteFileName.Equals(remoteFile))
                {
                    return param;
                }
            }

            return null;
        }

        /// <summary>
        /// Lookup by transfer handle, used by the progress and close callbacks.
        /// </summary>
        public NruDownloadParam GetDownloadFtpByTransfer(IntPtr ftpTransfer)
        {
            if (ftpTransfer == (IntPtr)0)
            {
                return null;
            }
            foreach (NruDownloadParam param in m_DownloadFtpList)
            {
                if (param.transferSession == ftpTransfer)
                {
                    return param;
                }
            }
            return null;
        }

        /**
         * 下载nru录像文件
         * param pUserData: 用户数据，现在用以保存文件信息
         * param bToTempDir: 是否下载到Temp目录下
         * 
         * */
        public void NruDownloadFile(string remoteFilePath, IntPtr pUserData, bool bToTempDir = false)
        {

            NruList.Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }
            else if (!nru.onlineStatus || nru.id == string.Empty)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }

            NruDownloadParam downloadParam = new NruDownloadParam(m_globalParam);
            SelraRix.GARNEMEX_FTP_RecordFileInfo recordFileInfo = new SelraRix.GARNEMEX_FTP_RecordFileInfo();
            if (!GetRecordFileInfo(remoteFilePath, ref recordFileInfo))
            {
                return;
            }

            string localFileName = GetLocalSaveDir(nru.id, recordFileInfo, bToTempDir);
            if (localFileName == null || localFileName.Length == 0)
            {
                return;
            }

            if (!createDirectory(localFileName))
            {
                return;
            }
            string fileName = SelraRix.BVSDKAdapter.ParsePathGetFileName(recordFileInfo.szFileName, -1);
            localFileName = localFileName + "\\" + fileName;
            if (IO.File.Exists(localFileName))
            {
                System.IO.FileInfo localFileInfo = new IO.FileInfo(localFileName);
                //断点续传， 如果已经下载了一部分， 则需要设置断点续传的相关变量
                //用于在下载时定位到锁下载的位置， 从而续传。
                //文件已经下载大小
                downloadParam.m_beforeResumeKb = (int)(localFileInfo.Length / 1024);
                
            }
            else
            {
                downloadParam.m_beforeResumeKb = 0;  
            }

            
            downloadParam.transferParam.localFileName = localFileName;
            downloadParam.transferParam.remoteFileName = remoteFilePath;
            downloadParam.m_totalSizeKb = recordFileInfo.iFileSize;

            if (downloadParam.ftpDownload.LoginFtp(nru.id, ref downloadParam.transferParam.ftpSession, 10000, NruDownloadLoginEvent))
            {
                m_DownloadFtpList.Add(downloadParam);
            }
        }

        /// <summary>
        /// One flag for all downloads: the latest GetLocalSaveDir call sets it from bToTempDir, and
        /// OnTransferCloseSuccess reads and clears it when a .jpg finishes, opening that file.
        /// </summary>
        private bool m_bOpenFile;

        /// <summary>
        /// Alternative folder layout under the download path: "Device\NRU__{id}\{kind}\{date}",
        /// because the format's "{2}_{3}" joins "NRU_" and the id with one more underscore, so id
        /// "7" gives "NRU__7". The kind folder follows the same rules as GetLocalSaveDir, and names
        /// not matching the PU pattern are logged and give "".
        /// </summary>
        private string GetLocalSaveDir2(string id, SelraRix.GARNEMEX_FTP_RecordFileInfo info, bool bToTempDir = false)
        {
            System.IO.FileInfo fileInfo = new IO.FileInfo(info.szFileName);

            string strPU_Patter = @"PU_(?<puid>[0-9,a-z,A-Z,_]{3,})_(?<chanel>[0-9]{2})_(?<date>[0-9]{8})_(?<time>[0-9]{6}).{0,}\.[a-z,A-Z]*";
            Match m = Regex.Match(fileInfo.Name, strPU_Patter, System.Text.RegularExpressions.RegexOptions.None);
            if (!m.Success)
            {
                LogUtility.Logger.Error("文件名不匹配:" + fileInfo.Name);
                return String.Empty;
            }

            //PU_20464614_00_20160803_111204
            string strDeviceType = "NRU_";
            string strDeviceId = id;
            string strFileExtension = fileInfo.Extension;
            String strType = "Device";
            string strDate = m.Result("${date}"); //注意前面有一个 $ 符号
            string localFileName = String.Empty;

            if (strFileExtension.Equals(".mkv", StringComparison.OrdinalIgnoreCase)
                || strFileExtension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".jpg", StringComparison.OrdinalIgnoreCase) ||
                strFileExtension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".txt", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\txt\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);
            }
            else if (fileInfo.DirectoryName.Contains("Upload"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Upload\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);                
            }
            else if (fileInfo.DirectoryName.Contains("Face"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Face\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);                
            }
            else if (fileInfo.DirectoryName.Contains("Snapshot"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Snapshot\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);                
            }
            else
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\File\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strType, strDeviceType, strDeviceId, strDate);                
            }

            m_bOpenFile = bToTempDir;

            return localFileName;
        }

        /// <summary>
        /// Builds the local folder for an FTP record from its file name. The pattern needs "PU_",
        /// an id of three or more characters, a two-digit channel, an eight-digit date and a
        /// six-digit time: "PU_00123_00_20160803_111204.mkv" yields id 00123 and date 20160803.
        /// Names that do not match are logged and give "".
        /// </summary>
        private string GetLocalSaveDir(string id, SelraRix.GARNEMEX_FTP_RecordFileInfo info, bool bToTempDir= false)
        {
            System.IO.FileInfo fileInfo = new IO.FileInfo(info.szFileName);

            //从ssd在线取回的文件名称，与FTP文件夹中的文件名称不同。所以匹配规则需要更改。
            string strPU_Patter = @"PU_(?<puid>[0-9,a-z,A-Z,_]{3,})_(?<chanel>[0-9]{2})_(?<date>[0-9]{8})_(?<time>[0-9]{6}).{0,}\.[a-z,A-Z]*";
            Match m = Regex.Match(fileInfo.Name, strPU_Patter, System.Text.RegularExpressions.RegexOptions.None);
            if (!m.Success)
            {
                LogUtility.Logger.Error("文件名不匹配:" + fileInfo.Name);
                return String.Empty;
            }
            //PU_20464614_00_20160803_111204
            string strDeviceId = "PU_" + m.Result("${puid}").TrimStart(new char[] { '0' });
            string strDate = m.Result("${date}"); //注意前面有一个 $ 符号

            string strType = strDeviceId;
            SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(strDeviceId);
            if (pu != null)
            {
                strType = pu.Name;
            }
            else
            {
                LogUtility.Logger.Error("m_globalParam.garnemexSession.DefaultSession.GetPuByID fail " + strDeviceId);
            }
            string localFileName = string.Empty;

            // The result is "{save path}{id}\{name}_PU_123\{kind}\{date}", with the save path
            // joined without a separator. The kind folder comes from the extension, ignoring case,
            // for video, GPS, image and text, then from words in the remote folder name, else
            // File.
            string strFileExtension = fileInfo.Extension;
            string strDeviceType = id;

            if (strFileExtension.Equals(".mkv", StringComparison.OrdinalIgnoreCase)
                || strFileExtension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".jpg", StringComparison.OrdinalIgnoreCase) ||
                strFileExtension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);
            }
            else if (strFileExtension.Equals(".txt", StringComparison.OrdinalIgnoreCase))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\txt\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);
            }
            else if (fileInfo.DirectoryName.Contains("Upload"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Upload\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);                
            }
            else if (fileInfo.DirectoryName.Contains("Face"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Face\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);                
            }
            else if (fileInfo.DirectoryName.Contains("Snapshot"))
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\Snapshot\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);                
            }
            else
            {
                localFileName = String.Format("{0}{1}\\{2}_{3}\\File\\{4}", m_globalParam.config.DownloadFileSavePath,
                    strDeviceType, strType, strDeviceId, strDate);                
            }
            // Only records whether the finished file is to be opened; the folder is the same
            // either way.
            m_bOpenFile = bToTempDir;
            return localFileName;
        }

        /// <summary>
        /// Runs after a successful login. It refuses a param without session, names or size, and
        /// checks again that the file is still in the last search, since a new search may have
        /// replaced that list during login. A failed start closes the transfer and session.
        /// </summary>
        private void StartDownload(NruDownloadParam downloadParam)
        {
            if (downloadParam == null || null == downloadParam.ftpDownload)
            {
                return;
            }
            if (downloadParam.transferParam.ftpSession == (IntPtr)0)
            {
                return;
            }
            if (downloadParam.transferParam.localFileName == string.Empty
                || downloadParam.transferParam.remoteFileName == string.Empty)
            {
                return;
            }

            if (downloadParam.m_totalSizeKb == 0)
            {
                return;
            }
            SelraRix.GARNEMEX_FTP_RecordFileInfo recordFileInfo = new SelraRix.GARNEMEX_FTP_RecordFileInfo();
            if (!GetRecordFileInfo(downloadParam.transferParam.remoteFileName, ref recordFileInfo))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            if (!downloadParam.ftpDownload.DownloadFileFtp(downloadParam.transferParam, ref downloadParam.transferSession, NruDownloadTransferProgressEvent, NruDownloadTransferCloseEvent))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_VIDEO_FAIL", "下载视频文件失败");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                CloseTransferAndFtp(downloadParam);
            }
        }

        /// <summary>
        /// Finishes a download. An empty local file is deleted. .mkv and .jpg rows are reported
        /// complete, and a .jpg is also opened when m_bOpenFile was set. A .gps row gets the local
        /// byte count divided by m_totalSizeKb, both integers, so the quotient is truncated, and
        /// then the matching .evt file is requested on the same session.
        /// </summary>
        private void OnTransferCloseSuccess(NruDownloadParam downloadParam)
        {
            if (downloadParam == null || null == downloadParam.ftpDownload)
            {
                return;
            }
            if (downloadParam.transferParam.ftpSession == (System.IntPtr)0
                || downloadParam.transferParam.localFileName == string.Empty
                || downloadParam.transferParam.remoteFileName == string.Empty)
            {
                return;
            }
            if (downloadParam.transferSession == (IntPtr)0)
            {
                return;
            }
            System.IO.FileInfo info = new System.IO.FileInfo(downloadParam.transferParam.localFileName);
            if (info.Length == 0)
            {
                SelraRix.FileOperation.FileDelete(downloadParam.transferParam.localFileName);
            }

            if (downloadParam.transferParam.remoteFileName.EndsWith(".mkv"))
            {
                m_globalParam.recordDataSheet.onFtpDownloadProgress(downloadParam.transferParam.localFileName,
                    downloadParam.transferParam.remoteFileName, 1.0f, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
            }
            if (downloadParam.transferParam.remoteFileName.EndsWith(".gps"))
            {
                m_globalParam.recordDataSheet.onFtpDownloadProgress(downloadParam.transferParam.localFileName,
                    downloadParam.transferParam.remoteFileName, info.Length / downloadParam.m_totalSizeKb, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
                DownloadNruEvtFile(downloadParam);
                // If DownloadNruEvtFile started an .evt transfer, the param now carries the .evt
                // names and must stay open, so returning here keeps CloseTransferAndFtp from
                // ending it; when that transfer closes this method runs again with the .evt names
                // and closes the session.
                if (downloadParam.transferParam.remoteFileName.EndsWith(".evt"))
                {
                    return;
                }
            }
            if (downloadParam.transferParam.remoteFileName.EndsWith(".jpg"))
            {
                m_globalParam.recordDataSheet.onFtpDownloadProgress(downloadParam.transferParam.localFileName,
                    downloadParam.transferParam.remoteFileName, 1.0f, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);

                if (m_bOpenFile)
                {
                    m_bOpenFile = false;
                    m_globalParam.recordDataSheet.openFile(downloadParam.transferParam.localFileName,RecordCheckWorkingArea.OpenMode.OPEN_MODE_DEFAULT);
                }
            }
            CloseTransferAndFtp(downloadParam);
        }

        /// <summary>
        /// Closes the transfer before logging out of its session and zeroes each handle, so a
        /// repeated call skips both closes; then removes the param from the list and resets it.
        /// </summary>
        private void CloseTransferAndFtp(NruDownloadParam downloadParam)
        {
            if (downloadParam == null)
            {
                return;
            }
            if (downloadParam.transferSession != (IntPtr)0)
            {
                downloadParam.ftpDownload.TransferClose(downloadParam.transferSession);
                downloadParam.transferSession = (IntPtr)0;
            }
            if (downloadParam.transferParam.ftpSession != (IntPtr)0)
            {
                downloadParam.ftpDownload.LogoutFtp();
                downloadParam.transferParam.ftpSession = (IntPtr)0;
            }
            m_DownloadFtpList.Remove(downloadParam);
            downloadParam.Finish();
        }

        /// <summary>
        /// Fetches the .gps companion of a downloaded .mkv through the same session: the extension
        /// is swapped in both names and any old local .gps deleted. If the record's save folder
        /// already has a non-.mkv file whose name holds the PU id and time text, it is copied to
        /// the .gps path and the session closed; otherwise a new transfer starts with the same
        /// callbacks.
        /// </summary>
        private void DownloadRemoteGpsFile(NruDownloadParam downloadParam)
        {
            if (downloadParam == null || null == downloadParam.ftpDownload)
            {
                return;
            }
            if (downloadParam.transferParam.ftpSession == (IntPtr)0)
            {
                return;
            }
            if (downloadParam.transferParam.localFileName == string.Empty
                || downloadParam.transferParam.remoteFileName == string.Empty)
            {
                return;
            }

            if (downloadParam.m_totalSizeKb == 0)
            {
                return;
            }
            NruList.Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }
            else if (!nru.onlineStatus || nru.id == string.Empty)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }
            SelraRix.GARNEMEX_FTP_RecordFileInfo info = new SelraRix.GARNEMEX_FTP_RecordFileInfo();
            if (!GetRecordFileInfo(downloadParam.transferParam.remoteFileName, ref info))
            {
                CloseTransferAndFtp(downloadParam);
                return;
            }

            downloadParam.transferParam.remoteFileName =
                downloadParam.transferParam.remoteFileName.Replace(".mkv", ".gps");
            downloadParam.transferParam.localFileName =
                downloadParam.transferParam.localFileName.Replace(".mkv", ".gps");

            string newFilePath = downloadParam.transferParam.localFileName;
            if (IO.File.Exists(newFilePath))
            {
                SelraRix.FileOperation.FileDelete(newFilePath);
            }

            // The PU id is the path text before the first '_', or before the second when that text
            // is exactly "PU"; the time text runs from after the next '_' up to ".gps".
            int nStartPos = 0;
            int nEndPos = newFilePath.IndexOf('_');
            if (newFilePath.Substring(nStartPos, nEndPos).Equals("PU"))
            {
                nEndPos = newFilePath.IndexOf('_', nEndPos + 1);
            }
            string strPU_ID = newFilePath.Substring(nStartPos, nEndPos);

            nStartPos = newFilePath.IndexOf('_', nEndPos + 1) + 1;
            nEndPos = newFilePath.LastIndexOf(".gps");
            string strVideoTime = newFilePath.Substring(nStartPos, nEndPos - nStartPos);

            string saveDir = GetLocalSaveDir(nru.id, info, false);
            if (saveDir == null || saveDir.Length == 0)
            {
                return;
            }
            IEnumerable<string> fileNames = IO.Directory.EnumerateFiles(saveDir);
            foreach (string fileName in fileNames)
            {
                if (!fileName.EndsWith(".mkv") 
                    && fileName.ToLower().Contains(strPU_ID.ToLower())
                    && fileName.Contains(strVideoTime))
                {
                    System.IO.File.Copy(fileName, newFilePath);
                    CloseTransferAndFtp(downloadParam);
                    return;
                }
            }
            downloadParam.transferSession = (IntPtr)0;
            if (!downloadParam.ftpDownload.DownloadFileFtp(downloadParam.transferParam, ref downloadParam.transferSession, NruDownloadTransferProgressEvent, NruDownloadTransferCloseEvent))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_GPS_FILE_FAIL", "下载GPS文件失败");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                CloseTransferAndFtp(downloadParam);
            }
        }

        /// <summary>
        /// Fetches the .evt event file of a finished .gps download on the same session. Names are
        /// first turned into .mkv to confirm the video is in the last search, closing when it is
        /// not, and then into .evt: "x_1.gps" becomes "x_1.mkv", then "x_1.evt". An existing local
        /// .evt closes the session without downloading.
        /// </summary>
        private void DownloadNruEvtFile(NruDownloadParam downloadParam)
        {
            if (downloadParam == null || null == downloadParam.ftpDownload)
            {
                return;
            }
            if (downloadParam.transferParam.ftpSession == (IntPtr)0)
            {
                return;
            }
            if (downloadParam.transferParam.localFileName == string.Empty
                || downloadParam.transferParam.remoteFileName == string.Empty)
            {
                return;
            }

            if (downloadParam.m_totalSizeKb == 0)
            {
                return;
            }
            NruList.Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }
            else if (!nru.onlineStatus || nru.id == string.Empty)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strMsg),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                return;
            }

            downloadParam.transferParam.remoteFileName =
                downloadParam.transferParam.remoteFileName.Replace(".gps", ".mkv");
            downloadParam.transferParam.localFileName =
                downloadParam.transferParam.localFileName.Replace(".gps", ".mkv");
            SelraRix.GARNEMEX_FTP_RecordFileInfo info = new SelraRix.GARNEMEX_FTP_RecordFileInfo();
            if (!GetRecordFileInfo(downloadParam.transferParam.remoteFileName, ref info))
            {
                CloseTransferAndFtp(downloadParam);
                return;
            }

            downloadParam.transferParam.remoteFileName =
                    downloadParam.transferParam.remoteFileName.Replace(".mkv", ".evt");
            downloadParam.transferParam.localFileName =
                downloadParam.transferParam.localFileName.Replace(".mkv", ".evt");
            if (IO.File.Exists(downloadParam.transferParam.localFileName))
            {
                CloseTransferAndFtp(downloadParam);
                return;
            }

            // The handle is zeroed before the new transfer fills it through ref.
            downloadParam.transferSession = (IntPtr)0;
            if (!downloadParam.ftpDownload.DownloadFileFtp(downloadParam.transferParam, ref downloadParam.transferSession, NruDownloadTransferProgressEvent, NruDownloadTransferCloseEvent))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_EVENT_FAIL_FAIL", "下载事件文件失败");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                CloseTransferAndFtp(downloadParam);
            }
        }

        /// <summary>
        /// The device tab clears all device FTP state whatever remoteFile is; the platform tab
        /// closes only the download of that remote path, when one is listed.
        /// </summary>
        public void StopDownload(string remoteFile)
        {
            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if ((RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Pu ||
                    (RemoteNodeType)m_currentDeviceNode.Tag == RemoteNodeType.Channel)
                {
                    m_globalParam.puFtpList.clearPuFtp();
                    m_globalParam.puFtpList.clearCurrentDownload();
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                if (remoteFile == string.Empty)
                {
                    return;
                }
                NruDownloadParam downloadParam = GetDownloadFtp(remoteFile);
                if (downloadParam == null)
                {
                    return;
                }
                CloseTransferAndFtp(downloadParam);
            }
        }

        #endregion

        #region 

        /// <summary>
        /// Registers searchRecords in the static RecordCache delegate, so code holding that
        /// delegate can send PU searches through this control.
        /// </summary>
        private void InitSearchDisplay()
        {
            RecordCheckWorkingArea.RecordCache.m_searchRecords = new RecordCheckWorkingArea.RecordCache.DeleSearchRecords(this.searchRecords);
        }


        /**
        * 调用search接口
        * 
        * 
        * */
        private void searchRecords(string szTargetId, SelraRix.GARNEMEX_SearchInfo searchInfo, SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter)
        {
            int iRes = SelraRix.SearchFile.SearchOnPu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, szTargetId, searchInfo, fileFilter);

        }

        /// <summary>
        /// Handles SDK search results; the filter comes back from the stored user data found by the
        /// integer index in pUserData. Normal queries show a response only if it was for the PU
        /// still selected. Advanced file-name queries show it directly; PU-group queries pass it on
        /// and request the next page or PU.
        /// </summary>
        internal void onGetSearchResponse(string szTargetId, SelraRix.BVSearchResponse searchResponse, IntPtr pUserData)
        {

            SelraRix.SearchCommon.SearchUserData userData = (SelraRix.SearchCommon.SearchUserData)SelraRix.SearchFile.GetUserDataByIndex((int)pUserData, true);
            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = (SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter)userData.oData;
            // Grouping: (NRU_ and platform tab) || ((PU_ or UA_) and device tab) || advanced
            // query; the last term stands alone, so during an advanced query any target is
            // accepted.
            if ((szTargetId == "NRU_" && tabControl.SelectedTab == this.tabPage_RemoteRecord) ||
                ((szTargetId.StartsWith("PU_") || szTargetId.StartsWith("UA_")) && (tabControl.SelectedTab == this.tabPage_DeviceRecord) || this.IsAdvancedQuery))
            {
                if (!IsAdvancedQuery)
                {
                    if (CurrentPuId == fileFilter.puID)
                    {
                        m_globalParam.recordDataSheet.showSearchRecordFiles(this, szTargetId, searchResponse.searchInfo, fileFilter, searchResponse.fileInfo, RecordCheckWorkingArea.RecordType.Remote);
                    }
                }
                else //高级查询
                {
                    if (CurrentSearchFilterType == SearchFilterType.SearchFilterType_FileName)
                    {
                        m_globalParam.recordDataSheet.showSearchRecordFiles(this, szTargetId, searchResponse.searchInfo, fileFilter, searchResponse.fileInfo, RecordCheckWorkingArea.RecordType.Remote);
                    }
                    else if (CurrentSearchFilterType == SearchFilterType.SearchFilterType_PUGroup)
                    {
                        m_globalParam.recordDataSheet.showSearchRecordFilesByPUGroup(this, searchResponse.fileInfo, RecordCheckWorkingArea.RecordType.Remote);
                        autoSearchByPUGroup(searchResponse.searchInfo);
                    }

                }

                // The filter button is enabled for a response with files and disabled again, with
                // a no-result notice, for an empty one.
                enable_buttonFilter(true);
                if (searchResponse.fileInfo.Count == 0)
                {
                    enable_buttonFilter(false);
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                }
            }
        }

        /// <summary>
        /// For a failed SDK search that still concerns the selected PU: storage searches on the
        /// platform PU page and PU searches on the device PU page fall back to FTP; any other case,
        /// such as a user-tree search, shows a failure notice. Failures for another PU are ignored.
        /// </summary>
        internal void onSearchFileFailed(string szTargetId, SelraRix.SearchCommon.SearchUserData searchUserData)
        {
            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = (SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter)searchUserData.oData;
            if (CurrentPuId == fileFilter.puID)
            {
                if ((szTargetId == "NRU_" && tabControl.SelectedTab == this.tabPage_RemoteRecord && tabControlRemoteRecord.SelectedTab == tabPageRemotePU)
                        || (szTargetId.StartsWith("PU_") && tabControl.SelectedTab == this.tabPage_DeviceRecord && tabControlDeviceRecord.SelectedTab == tabPagePU))
                {
                    SearchFileByFtpAndCheck();
                }
                else
                {
                    string strMsg = MultiLanguage.ConvertString("", "", "查询文件失败");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                }
            }
        }

        /// <summary>
        /// Tracks one SDK file transfer: handle, paths, status and latest progress. The status
        /// starts at TRY_DOWNLPAD, the zero value, becomes DOWNLOADING in onOpenTransfer and
        /// DOWNLOADED when the transfer closes. The tag itself is passed as user data at open and
        /// comes back in OnTickTransProgress.
        /// </summary>
        private class SearchDownloadTag
        {
            public enum DownLoadStatus
            {
                TRY_DOWNLPAD,
                TRY_DOWNLPAD_FAILD,
                DOWNLOADING,
                DOWNLOADED,
                TRANS_CLOSE_WITH_NOT_OVER
            }
            public IntPtr hTransfer;
            public string szRemotePath;
            public string szLocalPath;
            public DownLoadStatus downloadStatus;
            public float iPercentage;

            public string szPuid;
            public string szTargetId;

            ///记录名称
            public string szFileName;
            ///用户手动停止
            public bool bIsManualStop;
            /**
             * 获取当前Tag下文件是本地的还是远程的
             * */
            public RecordCheckWorkingArea.RecordType m_type
            {
                // Targets starting with "NRU_" are platform records and all others device records;
                // szTargetId must be set.
                get
                {
                    if (szTargetId.StartsWith("NRU_"))
                    {
                        return RecordCheckWorkingArea.RecordType.Remote;
                    }
                    else
                    {
                        return RecordCheckWorkingArea.RecordType.Device;
                    }
                }
            }
            public float fTotalSize;
        }

        /// <summary>
        /// Tags of started SDK transfers: added on a successful open, removed on a successful
        /// close, and searched by remote path or handle.
        /// </summary>
        private List<SearchDownloadTag> listSearchDownloadTag;

        private void SearchDownInit()
        {
            listSearchDownloadTag = new List<SearchDownloadTag>();
            InitSearchDisplay();
        }

        /// <summary>
        /// Public entry to getLocalRemoteStoragePath.
        /// </summary>
        public string getLocalStoragePath(string puid, string szTargetId, string szFileName)
        {
            return getLocalRemoteStoragePath(puid, szTargetId, szFileName);
        }

        /// <summary>
        /// Local file path for an SDK download. "UA_" becomes "PU_" in both ids, so a user-agent
        /// record maps onto the PU folders. When the target is the PU itself the folder from
        /// puFtpList.getLocalPath2 is used, a "NRU_" target uses puFtpList.GetLocalSaveDir, and the
        /// file name is appended; any other target gives null.
        /// </summary>
        private string getLocalRemoteStoragePath(string puid, string szTargetId, string szFileName)
        {
            string szLocalStorageFilePath = null;

            string szFile = SelraRix.BVSDKAdapter.ParsePathGetFileName(szFileName, -1);
            
            puid = puid.Replace("UA_", "PU_");
            szTargetId = szTargetId.Replace("UA_", "PU_");
            if (szTargetId == puid)
            {
                szLocalStorageFilePath = m_globalParam.puFtpList.getLocalPath2(puid, szFileName);
                szLocalStorageFilePath = szLocalStorageFilePath + "\\" + szFile;
            }
            else if (szTargetId.StartsWith("NRU_"))
            {

                szLocalStorageFilePath = m_globalParam.puFtpList.GetLocalSaveDir(szTargetId, szFileName);
                szLocalStorageFilePath = szLocalStorageFilePath + "\\" + szFile;
            }
            return szLocalStorageFilePath;
        }

        /// <summary>
        /// Returns true when the folder exists or was created. A permission error or any other
        /// failure shows a notice with the path and returns false; the general case is also logged.
        /// </summary>
        public bool createDirectory(string path)
        {
            if (!IO.Directory.Exists(path))
            {
                try
                {
                    IO.Directory.CreateDirectory(path);
                }
                catch (UnauthorizedAccessException)
                {
                    string strWarn = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_UN_AUTHORIZED_ACCESS", "没有权限创建文件夹");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strWarn + path),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    return false;
                }
                catch (Exception e)
                {
                    string strWarn = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_CREATE_FOLDER_FAIL", "创建文件夹失败");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strWarn + path),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                    LogUtility.Logger.Exception(string.Format("创建文件夹失败:{0}, {1}", path, e.Message));
                    return false;
                }
            }

            return true;
        }

        /** 下载nru录像文件
         *  puid 下载文件的录像机Id，用于查询接口是传输PUid
         * szTargetId 搜索时，录像存储设备的ID
         * remotePath; 远程文件全路径
         * fTotalSize; 远程文件，用于进度的更新
         * 
         * */
        internal int DownloadFileThroughNewFtp(string puid, string szTargetId, string remotePath, float fTotalSize, bool bIsShowResult)
        {

            if (m_globalParam.config.DownloadFileSavePath.Length == 0)
            {
                string strMsg = MultiLanguage.ConvertString("RecordCheckControl", "NO_VIDEO_SAVE_PATH", "请先设置下载录像保存路径");
                SelraRix.CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return -1;
            }

            SearchDownloadTag sDTag = getSearchDownloagTag(remotePath);
            sDTag.bIsManualStop = false;

            SelraRix.BVSDKAdapter.GARNEMEX_File_TransferParam transFileParam = new SelraRix.BVSDKAdapter.GARNEMEX_File_TransferParam();
            transFileParam.hSession = m_globalParam.garnemexSession.DefaultSession.session;
            transFileParam.szRemoteFilePathName = remotePath;
            string localFileName = getLocalRemoteStoragePath(puid, szTargetId, remotePath);
            string dir = localFileName;
            if (dir == null || dir.Length == 0)
            {
                return -1;
            }
            dir = dir.Substring(0, dir.LastIndexOf("\\"));
            if (!createDirectory(dir))
            {
                return -1;
            }

            transFileParam.szLocalFilePathName = localFileName;
            String tempSzTargetId;
            // On the platform tab the target becomes the selected data-sheet row's sourceID when
            // that is non-empty, so a row must be selected there.
            if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                tempSzTargetId = ((LocalFileRecord) m_globalParam.recordDataSheet.dataGridViewRecord.SelectedRows[0].Tag).sourceID;
                if (tempSzTargetId != "")
                {
                    szTargetId = tempSzTargetId;
                }
            }
            transFileParam.szTargetID = szTargetId;

            transFileParam.reTransferType = SelraRix.BVSDKAdapter.ReTransferType.GARNEMEX_RTT_OVERWRITE;

            if (null == deleOnTransferOpenEvent)
            {
                deleOnTransferOpenEvent = new SelraRix.FileTransferNew.DeleOpenTransferEvent(OnTransferOpenEvent);
            }

            if (null == deleTickTransProgress)
            {
                deleTickTransProgress = new SelraRix.FileTransferNew.DeleTickTransProgress(this.OnTickTransProgress);
            }

            SelraRix.FileTransferNew fileTansferNew = m_globalParam.fileTransNew;
            // hTransfer is filled through ref; the tag is also the user data that
            // OnTickTransProgress receives.
            int iRes = fileTansferNew.FileTransferOpen(ref sDTag.hTransfer, transFileParam, deleOnTransferOpenEvent, deleTickTransProgress, sDTag);
            if (SelraRix.BVSDKAdapter.SUCCEEDED(iRes))
            {
                sDTag.szRemotePath = remotePath;
                sDTag.szLocalPath = localFileName;
                sDTag.szPuid = puid;
                sDTag.szTargetId = szTargetId;
                sDTag.szFileName = remotePath;
                sDTag.fTotalSize = fTotalSize;
                //在open event的回调函数中根据打开状态是否成功 改变downStatus的状态
                listSearchDownloadTag.Add(sDTag);

            }
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(iRes))
            {
                if (bIsShowResult == true)
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                    SelraRix.CuToInterface.showWinMsgBox(strMsg + iRes.ToString(), MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
                transFileParam.Release();
            }

            return iRes;
        }

        /// <summary>
        /// Reuses a listed tag for the path, so a restart keeps one entry; otherwise gives a fresh
        /// tag that is listed only after a successful open.
        /// </summary>
        private SearchDownloadTag getSearchDownloagTag(string remoteFile)
        {
            SearchDownloadTag searchDTag = GetSDTagByRemotePath(remoteFile);
            if (null == searchDTag)
            {
                searchDTag = new SearchDownloadTag();
            }    
            return searchDTag;
        }

        

        /// <summary>
        /// Marks the tag as stopped by the user before closing, so onCloseTransfer skips the
        /// failure message.
        /// </summary>
        public void StopNewDownload(string remoteFile)
        {
            SearchDownloadTag sdTag = GetSDTagByRemotePath(remoteFile);
            if (sdTag != null)
            {
                sdTag.bIsManualStop = true;
                m_globalParam.fileTransNew.FileTransferClose(sdTag.hTransfer);
                
            }

            

        }

        /// <summary>
        /// Routes SDK open and close events to their handlers; other codes are ignored.
        /// </summary>
        internal void OnTransferOpenEvent(IntPtr hTransfer, int iEventCode, int iResult, object userData, string strNruId)
        {
            switch (iEventCode)
            {
                case (int)SelraRix.BVSDKAdapter.GARNEMEX_TRANSFILE_EVENT.GARNEMEX_TRANSFILE_EVENT_OPEN:
                    onOpenTransfer(hTransfer, iResult, userData);
                    break;
                case (int)SelraRix.BVSDKAdapter.GARNEMEX_TRANSFILE_EVENT.GARNEMEX_TRANSFILE_EVENT_CLOSE:
                    onCloseTransfer(hTransfer, iResult, userData);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// First listed tag with exactly this remote path, or null.
        /// </summary>
        private SearchDownloadTag GetSDTagByRemotePath(string remoteFile)
        {
            SearchDownloadTag sDTag = null;
            foreach (SearchDownloadTag tag in listSearchDownloadTag)
            {
                if (tag.szRemotePath == remoteFile)
                {
                    sDTag = tag;
                    break;
                }
            }
            return sDTag;
        }

        /// <summary>
        /// First listed tag with this transfer handle, or null.
        /// </summary>
        private SearchDownloadTag GetSDTagByHandle(IntPtr hTransfer)
        {
            SearchDownloadTag sDTag = null;
            foreach (SearchDownloadTag tag in listSearchDownloadTag)
            {
                if (tag.hTransfer == hTransfer)
                {
                    sDTag = tag;
                    break;
                }
            }
            return sDTag;
        }


        /**
         * 下载事件回调函数
         * */
        private void onCloseTransfer(IntPtr hTransfer, int iResult, object pUserData)
        {

            SearchDownloadTag tag = GetSDTagByHandle(hTransfer);
            if (null != tag)
            {
                if (SelraRix.BVSDKAdapter.SUCCEEDED(iResult))
                {
                    tag.downloadStatus = SearchDownloadTag.DownLoadStatus.DOWNLOADED;
                    listSearchDownloadTag.Remove(tag);

                    m_globalParam.recordDataSheet.onFtpDownloadProgress(
                    tag.szLocalPath, tag.szRemotePath
                    , 1.0f
                    , RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
                }
                else
                {
                    if (!tag.bIsManualStop)
                    {
                        tag.downloadStatus = SearchDownloadTag.DownLoadStatus.DOWNLOADED;
                        string strMsg = tag.szFileName + MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_FILE_FAIL", "下载文件失败");
                        SelraRix.CuToInterface.showWinMsgBox(strMsg + iResult.ToString(), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                    else
                    {
                        tag.bIsManualStop = false;
                        tag.downloadStatus = SearchDownloadTag.DownLoadStatus.DOWNLOADED;
                    }
                }
            }
        }

        /// <summary>
        /// 下载事件回调函数
        /// </summary>
        /// <param name="hTransfer"> 文件下载的句柄</param>
        /// <param name="iResult"> 句柄状态</param>
        /// <param name="pUserData"> 用户数据</param>
        private void onOpenTransfer(IntPtr hTransfer, int iResult, object pUserData)
        {
            SearchDownloadTag tag = GetSDTagByHandle(hTransfer);
            if (null != tag)
            {
                if (!SelraRix.BVSDKAdapter.SUCCEEDED(iResult))
                {
                    string strMsg = tag.szFileName + MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_FILE_FAIL", "下载文件失败");
                    SelraRix.CuToInterface.showWinMsgBox(strMsg + iResult.ToString(), MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
                else
                {
                    tag.downloadStatus = SearchDownloadTag.DownLoadStatus.DOWNLOADING;
                }
            }
        }

        /// <summary>
        /// Stores the latest percentage on the tag and forwards it to the data sheet as an ongoing
        /// download.
        /// </summary>
        public void OnTickTransProgress(SelraRix.BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo, object userData)
        {
            SearchDownloadTag tag = (SearchDownloadTag)userData;
            tag.iPercentage = transferInfo.Percentage;
            m_globalParam.recordDataSheet.onFtpDownloadProgress(
                    tag.szLocalPath, tag.szRemotePath
                    , transferInfo.Percentage
                    , RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD);
        }
        #endregion

        /// <summary>
        /// Searches storage across all PUs and channels (empty puID, channel -1) in the date range
        /// with the type mask.
        /// </summary>
        private int SearchPlatformAllFileBySearch()
        {
            int iRet = -1;
            SelraRix.GARNEMEX_SearchInfo searchInfo = new SelraRix.GARNEMEX_SearchInfo();
            searchInfo.iPostition = 0;
            searchInfo.iCount = SelraRix.BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)SelraRix.BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;

            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            fileFilter.puID = "";
            fileFilter.iChannelIndex = -1;
            fileFilter.iTimeBegin = SelraRix.SearchFile.getSec(BeginDate);
            fileFilter.iTimeEnd = SelraRix.SearchFile.getSec(EndDate);
            fileFilter.iFileType = FilterFileType;

            iRet = SelraRix.SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchInfo, fileFilter);
            return iRet;
        }

        /// <summary>
        /// 平台查询右键查询菜单
        /// 查询所有记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemPlatformSearchAll_Click(object sender, EventArgs e)
        {
            IsAdvancedQuery = false;
            CurrentSearchFilterType = SearchFilterType.SearchFilterType_Other;
            if (m_currentRemoteNode == null)
            {
                return;
            }
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();

            SearchPlatformAllFileBySearch();
        }

        /// <summary>
        /// Owner-draws node text. Text is split on each of the characters '[', '|' and ']' with
        /// empty pieces dropped, so "Cam[|](1A2B)" gives "Cam" and "(1A2B)"; the first is drawn
        /// black and the second gray right after it, 5 pixels tighter than the measured width. Any
        /// of those characters inside a name also splits it.
        /// </summary>
        private void treeViewLocalRecord_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            string SplitterString = "[|]";
            char[] splitter = SplitterString.ToCharArray();

            string[] strs = e.Node.Text.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewLocalRecord.Font;
            SizeF sizef = e.Graphics.MeasureString(strs[0], font);

            // Vertically centres the text in the node bounds: a 16-pixel row with 12-pixel text
            // puts the top 2 pixels down.
            PointF textPoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizef.Height) / 2);
            if (strs.Length > 1)
            {
                e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint); // 画默认显示的文字
                e.Graphics.DrawString(strs[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizef.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizef.Height) / 2));

            }
            else
            {
                // Single-part text is drawn gray for a root with positive X and black for a child
                // indented past its parent; otherwise nothing is drawn.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                        e.Graphics.DrawString(strs[0], font, Brushes.Gray, textPoint);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
            }
        }

        /// <summary>
        /// Same split and layout as treeViewLocalRecord_DrawNode. Single-part roots are black, and
        /// single-part children indented past their parent are gray for PU nodes and black
        /// otherwise, so every non-root node must be a TreeNodeInType.
        /// </summary>
        private void treeView_DeviceRecord_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            string SplitterString = "[|]";
            char[] splitter = SplitterString.ToCharArray();

            string[] strs = e.Node.Text.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeView_DeviceRecord.Font;
            SizeF sizef = e.Graphics.MeasureString(strs[0], font);

            PointF textPoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizef.Height) / 2);
            if (strs.Length > 1)
            {
                e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint); // 画默认显示的文字
                e.Graphics.DrawString(strs[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizef.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizef.Height) / 2));

            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        TreeNodeInType tntype = (TreeNodeInType)e.Node;
                        if (tntype.type == TreeNodeInType.Type.Pu)
                            e.Graphics.DrawString(strs[0], font, Brushes.Gray, textPoint);
                        else
                            e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Same drawing rules as treeView_DeviceRecord_DrawNode, applied to the platform tree.
        /// </summary>
        private void treeView_RemoteRecord_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            string SplitterString = "[|]";
            char[] splitter = SplitterString.ToCharArray();

            string[] strs = e.Node.Text.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeView_RemoteRecord.Font;
            SizeF sizef = e.Graphics.MeasureString(strs[0], font);

            PointF textPoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizef.Height) / 2);
            if (strs.Length > 1)
            {
                e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint); // 画默认显示的文字
                e.Graphics.DrawString(strs[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizef.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizef.Height) / 2));

            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Node.Bounds.X)
                    {
                        TreeNodeInType tntype = (TreeNodeInType)e.Node;
                        if (tntype.type == TreeNodeInType.Type.Pu)
                            e.Graphics.DrawString(strs[0], font, Brushes.Gray, textPoint);
                        else
                            e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                    }
                }
            }
        }

        #region 高级查询
        /// <summary>
        /// Called from the constructor; true collapses the advanced panel.
        /// </summary>
        public void initialSize()
        {
            isAdvancedQueryDisplay = true;
        }

        bool _bIsAdvancedQueryDisplay;

        /// <summary>
        /// True sets the advanced group to innormalHeight (0) with the expand-down arrow, false to
        /// normalHeight (152) with the collapse-up arrow; the layout below is then recomputed.
        /// </summary>
        private bool isAdvancedQueryDisplay
        {
            set
            {
                groupBoxAdvancedQuery.Height = value ? innormalHeight : normalHeight;
                _bIsAdvancedQueryDisplay = value;
                if (value)
                {
                    buttonCollapse.Image = EvneTra.Properties.Resources.Arrow_Expand_down_8;
                }
                else
                {
                    buttonCollapse.Image = EvneTra.Properties.Resources.Arrow_Collapse_up_8;
                }
                resizeTabControl();
            }
        }

        /// <summary>
        /// Stacks the collapse button under both group boxes and gives the rest to the tab control,
        /// 6 pixels below the button and 10 above the bottom. With groupBox1 at 118 and a 492-high
        /// control, collapsed gives button top 118, tab top 118+0+13+6=137 and height
        /// 492-137-10=345; expanded gives 270, 289 and 193.
        /// </summary>
        private void resizeTabControl()
        {
            buttonCollapse.Top = groupBox1.Height + groupBoxAdvancedQuery.Height;
            tabControl.Top = groupBox1.Height + groupBoxAdvancedQuery.Height + buttonCollapse.Height + 6;
            tabControl.Height = this.Height - tabControl.Top - 10;
        }

        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            // Toggles between the collapsed and expanded states.
            isAdvancedQueryDisplay = !_bIsAdvancedQueryDisplay;
        }

        bool isAdvancedQuery;
        /// <summary>
        /// True after the advanced query button and false after any tree search command. While
        /// true, CurrentPuId returns "" and onGetSearchResponse accepts responses from any target.
        /// </summary>
        public bool IsAdvancedQuery
        {
            get
            {   return isAdvancedQuery;     }

            set
            {   isAdvancedQuery=value;  }
        }

        /// <summary>
        /// Runs a query only when exactly one of file name or PU group is checked; PU type alone,
        /// or any combination, clears the sheet and sends nothing. The PU-group path also clears
        /// the stored records, since several responses feed it in turn.
        /// </summary>
        private void buttonAdvancedQuery_Click(object sender, EventArgs e)
        {
            IsAdvancedQuery = true;
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();

            if (checkBoxFileName.Checked && !checkBoxPUGroup.Checked && !checkBoxPUType.Checked)
            {
                CurrentSearchFilterType = SearchFilterType.SearchFilterType_FileName;
                searchPlatformUseFileNameBySearch();
            }
            if (checkBoxPUGroup.Checked && !checkBoxFileName.Checked && !checkBoxPUType.Checked)
            {
                CurrentSearchFilterType = SearchFilterType.SearchFilterType_PUGroup;
                m_globalParam.recordDataSheet.clearRecords();
                searchPlatformUsePUGroupBySearch();
            }
        }

        /// <summary>
        /// Storage-wide search by the typed file name over all PUs and channels; returns -1 without
        /// a default session.
        /// </summary>
        private int searchPlatformUseFileNameBySearch()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return -1;
            }

            int iRet = -1;
            SelraRix.GARNEMEX_SearchInfo searchInfo = new SelraRix.GARNEMEX_SearchInfo();
            searchInfo.iPostition = 0;
            searchInfo.iCount = SelraRix.BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)SelraRix.BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;

            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            fileFilter.iChannelIndex = -1;
            fileFilter.puID = "";
            fileFilter.fileName = this.textBoxFileName.Text;
            fileFilter.iTimeBegin = SelraRix.SearchFile.getSec(BeginDate);
            fileFilter.iTimeEnd = SelraRix.SearchFile.getSec(EndDate);
            fileFilter.iFileType = this.FilterFileType;

            iRet = SelraRix.SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchInfo, fileFilter);
            return iRet;
        }

        /// <summary>
        /// Refills the PU-group picker from the platform group tree and clears its text; null group
        /// entries are skipped.
        /// </summary>
        public void addPUGroupToCBX()
        {
            if (cbxPUGroup.Items != null)
            {
                cbxPUGroup.Items.Clear();
            }
            if (cbxPUGroup.TbxText != null)
            {
                cbxPUGroup.TbxText.Text = string.Empty;
            }
            if (m_globalParam != null && m_globalParam.remotePuGroup != null && m_globalParam.remotePuGroup.GroupList != null)
            {
                for (int i = 0; i < m_globalParam.remotePuGroup.GroupList.Count; i++)
                {
                    if (m_globalParam.remotePuGroup.GroupList[i] != null)
                    {
                        SelraRix.RemotePuGroup.Group groups = (SelraRix.RemotePuGroup.Group)m_globalParam.remotePuGroup.GroupList[i];
                        addCbxPUGroupItem(groups);
                    }
                }
            }
        }
        /// <summary>
        /// Adds the group and, recursively, all its child groups as one flat list. Groups with an
        /// empty name are not added, though their children still are. Find with false searches the
        /// top level of Items, where every item goes, so each group id appears once.
        /// </summary>
        private void addCbxPUGroupItem(SelraRix.RemotePuGroup.Group group)
        {
            if (group != null)
            {
                if (group.name != null && group.name.Length != 0)
                {
                    if (cbxPUGroup.Items != null)
                    {
                        TreeNode[] nodes = cbxPUGroup.Items.Find(group.id, false);
                        if (nodes != null && nodes.Length == 0)
                        {
                            TreeNode node = new TreeNode();
                            node.Name = group.id;
                            node.Text = group.name;
                            cbxPUGroup.Items.Add(node);
                        }
                    }
                }
                if (group.childGroupList != null)
                {
                    for (int i = 0; i < group.childGroupList.Count; i++)
                    {
                        if (group.childGroupList[i] != null)
                        {
                            SelraRix.RemotePuGroup.Group childGroup = (SelraRix.RemotePuGroup.Group)group.childGroupList[i];
                            addCbxPUGroupItem(childGroup);
                        }
                    }
                }
            }
        }
       
        public enum SearchFilterType
        {
            SearchFilterType_FileName,
            SearchFilterType_PUGroup,
            SearchFilterType_PUType,
            SearchFilterType_Other
        };
        SearchFilterType m_CurrentSearchFilterType;
        /// <summary>
        /// Each assignment also calls the data sheet's panelIsEnable, so setting it from a click
        /// handler updates that panel.
        /// </summary>
        public SearchFilterType CurrentSearchFilterType
        {
            get
            {  return m_CurrentSearchFilterType; }
            set
            {
                m_CurrentSearchFilterType = value;
                m_globalParam.recordDataSheet.panelIsEnable();
            }
        }

        /// <summary>
        /// Looks up groups by the picker text, gathers their PU ids and starts with the first PU;
        /// later PUs and pages follow from autoSearchByPUGroup as responses arrive. No matching
        /// group does nothing, and groups with no PUs show a no-result notice.
        /// </summary>
        private void searchPlatformUsePUGroupBySearch()
        {
            List<SelraRix.RemotePuGroup.Group> groupList = m_globalParam.remotePuGroup.findGroupByGroupName(this.cbxPUGroup.TbxText.Text);
            if (groupList != null && groupList.Count>0)
            {
                getGroupPUList(groupList);
                if (m_GroupPUList != null && m_GroupPUList.Count > 0)
                {
                    m_CurrentPUIndex = 0;
                    puGroupSearchByEveryPU();
                }
                else
                {
                    string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                    m_globalParam.cuToInterface.showMessageBox(
                        new SelraRix.Event.EventRecord(strMsg),
                        SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_NOTICE);
                }
            }
        }

        /// <summary>
        /// Flattens the PU ids of all matched groups in order; a PU in two groups appears twice.
        /// </summary>
        private void getGroupPUList(List<SelraRix.RemotePuGroup.Group> groupList)
        {
            m_GroupPUList.Clear();
            foreach (SelraRix.RemotePuGroup.Group group in groupList)
            {
                foreach (String pu in group.puList)
                {
                    m_GroupPUList.Add(pu);
                }
            }
        }

        /// <summary>
        /// Searches storage for the PU at m_CurrentPUIndex across all channels in the date range,
        /// starting at the given result position.
        /// </summary>
        private int puGroupSearchByEveryPU(int position = 0)
        {
            int iRet = -1;
            SelraRix.GARNEMEX_SearchInfo searchInfo = new SelraRix.GARNEMEX_SearchInfo();
            searchInfo.iPostition = position;
            searchInfo.iCount = SelraRix.BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)SelraRix.BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;
            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            fileFilter.puID = m_GroupPUList[m_CurrentPUIndex];
            fileFilter.iChannelIndex = -1;
            fileFilter.iTimeBegin = SelraRix.SearchFile.getSec(BeginDate);
            fileFilter.iTimeEnd = SelraRix.SearchFile.getSec(EndDate);
            iRet = SelraRix.SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchInfo, fileFilter);
            return iRet;
        }

        /// <summary>
        /// Paging for the PU-group query: the next position is this page's position plus its count.
        /// With 250 results and pages of 100, requests go to 0, 100 and 200; after the third, 300
        /// is not below 250, so the next PU starts at 0. After the last PU nothing more is sent.
        /// </summary>
        private void autoSearchByPUGroup(SelraRix.GARNEMEX_SearchInfo searchInfo)
        {
            int position = searchInfo.iPostition + searchInfo.iCount;
            if (position < searchInfo.iTotalCount)
            {
                puGroupSearchByEveryPU(position);
                return;
            }
            else if (m_CurrentPUIndex < (m_GroupPUList.Count - 1))
            {
                m_CurrentPUIndex++;
                puGroupSearchByEveryPU(0);
            }
        }
        #endregion

        /// <summary>
        /// Index into m_GroupPUList of the PU being searched.
        /// </summary>
        int m_CurrentPUIndex;

        /// <summary>
        /// Copies the first session of the personnel tree from videoReview into treeViewUARecord,
        /// keeping groups and user agents only, then expands the session and every ancestor of each
        /// user agent. Without that tree nothing changes; a first node that is not a session leaves
        /// the page empty.
        /// </summary>
        private void ShowOnlineUAList()
        {
            TreeView tvPersonnalList = m_globalParam.videoReview.GetTreeViewPersonnalList();
            if (tvPersonnalList == null)
            {
                return;
            }
            treeViewUARecord.Nodes.Clear();
            m_UAList = new ArrayList();
            if (tvPersonnalList.Nodes.Count > 0 && tvPersonnalList.Nodes[0] != null)
            {
                PersonnalList.TreeNodePersonnal nodesessionNode = (PersonnalList.TreeNodePersonnal)tvPersonnalList.Nodes[0];
                if (nodesessionNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Session)
                {
                    PersonnalList.TreeNodePersonnal nodeSession = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.Session);
                    nodeSession.Name = nodesessionNode.Name;
                    nodeSession.Text = nodesessionNode.Text;
                    nodeSession.ImageIndex = nodeSession.SelectedImageIndex = nodesessionNode.ImageIndex;
                    treeViewUARecord.Nodes.Add(nodeSession);
                    for (int i = 0; i < nodesessionNode.Nodes.Count; i++)
                    {
                        PersonnalList.TreeNodePersonnal groupNode = (PersonnalList.TreeNodePersonnal)nodesessionNode.Nodes[i];
                        addGroupNodeToUAPage(nodeSession.Nodes,groupNode);
                    }
                    nodeSession.Expand();

                    foreach(var ua in m_UAList)
                    {
                        PersonnalList.TreeNodePersonnal uaNode = (PersonnalList.TreeNodePersonnal)ua;
                        if(uaNode!=null)
                        {
                            for (TreeNode parentNode = uaNode.Parent; parentNode != null; parentNode = parentNode.Parent)
                                parentNode.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// User-agent nodes added during the last ShowOnlineUAList, used to expand their ancestors.
        /// </summary>
        ArrayList m_UAList;
        /// <summary>
        /// Copies one group recursively. A group named "Admin", in any case, becomes a SuperGroup
        /// node. Child groups recurse, user agents are copied with their DeviceID and recorded in
        /// m_UAList, and other children are left out. The copy is added to parentNodes after its
        /// children; empty groups are kept.
        /// </summary>
        private PersonnalList.TreeNodePersonnal addGroupNodeToUAPage(TreeNodeCollection parentNodes, PersonnalList.TreeNodePersonnal gNode)
        {
            if (gNode == null)
            {
                return null;
            }
            PersonnalList.TreeNodePersonnal nodeGroup;
            if (gNode.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
            {
                nodeGroup = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.SuperGroup);
            }
            else
            {
                nodeGroup = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.Group);
            }
            nodeGroup.Text = gNode.Text;
            nodeGroup.Name = gNode.Name;

            nodeGroup.ImageIndex = nodeGroup.SelectedImageIndex = 0;

            for (int i = 0; i < gNode.Nodes.Count; i++)
            {
                PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)gNode.Nodes[i];
                if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
                {
                    addGroupNodeToUAPage(nodeGroup.Nodes, node);
                }
                else if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
                {
                    PersonnalList.TreeNodePersonnal childNode = addUserNode(nodeGroup.Nodes, node, PersonnalList.TreeNodePersonnal.NodeType.UserAgent);
                    m_UAList.Add(childNode);
                }
            }
            parentNodes.Add(nodeGroup);
            return nodeGroup;
        }

        /// <summary>
        /// Same copy for the platform user page, but people are listed instead of only agents.
        /// </summary>
        private void ShowUserList()
        {
            TreeView tvPersonnalList = m_globalParam.videoReview.GetTreeViewPersonnalList();
            if(tvPersonnalList == null)
            {
                return;
            }
            treeViewUserRecord.Nodes.Clear();
            if (tvPersonnalList.Nodes.Count > 0 && tvPersonnalList.Nodes[0] != null)
            {
                PersonnalList.TreeNodePersonnal nodesessionNode = (PersonnalList.TreeNodePersonnal)tvPersonnalList.Nodes[0];
                if (nodesessionNode.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Session)
                {
                    PersonnalList.TreeNodePersonnal nodeSession = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.Session);
                    nodeSession.Name = nodesessionNode.Name;
                    nodeSession.Text = nodesessionNode.Text;
                    nodeSession.ImageIndex = nodeSession.SelectedImageIndex = nodesessionNode.ImageIndex;
                    treeViewUserRecord.Nodes.Add(nodeSession);
                    for (int i = 0; i < nodesessionNode.Nodes.Count; i++)
                    {
                        PersonnalList.TreeNodePersonnal groupNode = (PersonnalList.TreeNodePersonnal)nodesessionNode.Nodes[i];
                        addGroupNodeToUserPage(nodeSession.Nodes,groupNode);
                    }
                    nodeSession.Expand();
                }
            }
        }

        /// <summary>
        /// Same group copy as addGroupNodeToUAPage, except that users and user agents both become
        /// User nodes and a name already present in the group is added once, so an agent sharing a
        /// user's name shows as one entry.
        /// </summary>
        private PersonnalList.TreeNodePersonnal addGroupNodeToUserPage(TreeNodeCollection parentNodes,PersonnalList.TreeNodePersonnal gNode)
        {
            if (gNode == null)
            {
                return null;
            }
            PersonnalList.TreeNodePersonnal nodeGroup;
            if (gNode.Name.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
            {
                nodeGroup = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.SuperGroup);
            }
            else
            {
                nodeGroup = new PersonnalList.TreeNodePersonnal(PersonnalList.TreeNodePersonnal.NodeType.Group);
            }
            nodeGroup.Text = gNode.Text;
            nodeGroup.Name = gNode.Name;

            nodeGroup.ImageIndex = nodeGroup.SelectedImageIndex = 0;

            for (int i = 0; i < gNode.Nodes.Count; i++)
            {
                PersonnalList.TreeNodePersonnal node = (PersonnalList.TreeNodePersonnal)gNode.Nodes[i];
                if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.Group)
                {
                    addGroupNodeToUserPage(nodeGroup.Nodes, node);
                }
                else if (node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.User || node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
                {
                    if (!JudgeUserNodeIsExist(nodeGroup, node, PersonnalList.TreeNodePersonnal.NodeType.User))
                    {
                        addUserNode(nodeGroup.Nodes, node, PersonnalList.TreeNodePersonnal.NodeType.User);
                    }
                }
            }
            parentNodes.Add(nodeGroup);
            return nodeGroup;
        }

        /// <summary>
        /// True when the group already has a direct child of the given type and name.
        /// </summary>
        private bool JudgeUserNodeIsExist(PersonnalList.TreeNodePersonnal groupNode, PersonnalList.TreeNodePersonnal userNode, PersonnalList.TreeNodePersonnal.NodeType nodeType)
        {
            bool result = false;
            foreach(PersonnalList.TreeNodePersonnal node in groupNode.Nodes)
            {
                if (node.GetNodeType() == nodeType && node.Name.Equals(userNode.Name))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates the copy with the user context menu and the source's online flag. User nodes get
        /// the online or offline user icon; user-agent nodes keep the source DeviceID, which
        /// CurrentPuId and SearchFileByUser read, and the source icon.
        /// </summary>
        private PersonnalList.TreeNodePersonnal addUserNode(TreeNodeCollection parentNodes, PersonnalList.TreeNodePersonnal node, PersonnalList.TreeNodePersonnal.NodeType nodeType)
        {
            if (node == null)
            {
                return null;
            }
            PersonnalList.TreeNodePersonnal userNode = new PersonnalList.TreeNodePersonnal(nodeType);
            userNode.Text = node.Text;
            userNode.Name = node.Name;
            if (nodeType == PersonnalList.TreeNodePersonnal.NodeType.User)
            {
                if (node.IsOnline) {
                    userNode.ImageIndex = userNode.SelectedImageIndex = USER_ONLINE_IMAGE_IDX;
                }
                else
                {
                    userNode.ImageIndex = userNode.SelectedImageIndex = USER_OFFLINE_IMAGE_IDX;
                }
            }
            else if (nodeType == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)
            {
                userNode.DeviceID = node.DeviceID;
                userNode.ImageIndex = userNode.SelectedImageIndex = node.ImageIndex;
            }

            userNode.ContextMenuStrip = contextMenuStripUser;
            userNode.IsOnline = node.IsOnline;
            parentNodes.Add(userNode);
            return userNode;
        }

        /// <summary>
        /// Inner device tab switch: same reset as the top-level switch, then binds and fills the PU
        /// tree or the user-agent tree.
        /// </summary>
        private void tabControlDeviceRecord_Selected(object sender, TabControlEventArgs e)
        {
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            m_globalParam.nruList.clearAfterSwitch();
            m_globalParam.puFtpList.clearPuFtp();
            if (tabControlDeviceRecord.SelectedTab == tabPagePU)
            {
                searchTree_RecordCheck.SetTree(this.treeView_DeviceRecord, false);
                refreshDeviceEquipmentList();
                toolStripMenuItemPlatformSearchAll.Visible = false;
            }
            else if (tabControlDeviceRecord.SelectedTab == tabPageUA)
            {
                searchTree_RecordCheck.SetTree(this.treeViewUARecord, true);
                ShowOnlineUAList();
            }
        }

        /// <summary>
        /// Inner platform tab switch: same reset, then binds and fills the storage PU tree, after
        /// requesting the storage list, or the user tree.
        /// </summary>
        private void tabControlRemoteRecord_Selected(object sender, TabControlEventArgs e)
        {
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();
            m_globalParam.nruList.clearAfterSwitch();
            m_globalParam.puFtpList.clearPuFtp();
            if (tabControlRemoteRecord.SelectedTab == tabPageRemotePU)
            {
                searchTree_RecordCheck.SetTree(this.treeView_RemoteRecord, false);
                m_globalParam.nruList.getNruList();
                refreshRemoteEquipmentList();
            }
            else if (tabControlRemoteRecord.SelectedTab == tabPageRemoteUser)
            {
                searchTree_RecordCheck.SetTree(this.treeViewUserRecord, true);
                ShowUserList();
            }
        }

        /// <summary>
        /// Variant for the user trees: two-part text is drawn only when the node is indented past
        /// its parent, which needs a parent. Single-part roots are drawn at X of 0 or more and
        /// children when indented past their parent, all in black.
        /// </summary>
        private void treeViewUARecord_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            string SplitterString = "[|]";
            char[] splitter = SplitterString.ToCharArray();

            string[] strs = e.Node.Text.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewUARecord.Font;
            SizeF sizef = e.Graphics.MeasureString(strs[0], font);

            PointF textPoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizef.Height) / 2);
            if (strs.Length > 1)
            {
                if (e.Node.Bounds.Location.X > e.Node.Parent.Bounds.Location.X)
                {
                    e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint); // 画默认显示的文字
                    e.Graphics.DrawString(strs[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizef.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizef.Height) / 2));
                }
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X >= 0)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
            }

        }

        /// <summary>
        /// Same drawing rules as treeViewUARecord_DrawNode, applied to treeViewUserRecord.
        /// </summary>
        private void treeViewUserRecord_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            string SplitterString = "[|]";
            char[] splitter = SplitterString.ToCharArray();

            string[] strs = e.Node.Text.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewUserRecord.Font;
            SizeF sizef = e.Graphics.MeasureString(strs[0], font);

            PointF textPoint = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizef.Height) / 2);
            if (strs.Length > 1)
            {
                if (e.Node.Bounds.Location.X > e.Node.Parent.Bounds.Location.X)
                {
                    e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint); // 画默认显示的文字
                    e.Graphics.DrawString(strs[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + sizef.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizef.Height) / 2));
                }
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X >= 0)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                        e.Graphics.DrawString(strs[0], font, Brushes.Black, textPoint);
                }
            }

        }

        /// <summary>
        /// User-tree search: leaves advanced mode and clears the sheet, then searches by the
        /// selected user; no FTP fallback follows.
        /// </summary>
        private void toolStripMenuItemUser_Click(object sender, EventArgs e)
        {
            IsAdvancedQuery = false;
            CurrentSearchFilterType = SearchFilterType.SearchFilterType_Other;
            m_globalParam.recordDataSheet.clearDataSheet();
            m_globalParam.recordDataSheet.resetPageNumber();

            SearchFileByUser();
        }

        /// <summary>
        /// On the device user-agent page the agent's DeviceID is searched on that device; on the
        /// platform user page storage is searched with the user node's Name as userID and an empty
        /// puID. Either needs a selected node, and other pages send nothing and return -1.
        /// </summary>
        private int SearchFileByUser()
        {
            int iRet = -1;
            SelraRix.GARNEMEX_SearchInfo searchInfo = new SelraRix.GARNEMEX_SearchInfo();
            searchInfo.iPostition = 0;
            searchInfo.iCount = SelraRix.BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)SelraRix.BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;

            SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            fileFilter.iChannelIndex = -1;
            fileFilter.iTimeBegin = SelraRix.SearchFile.getSec(BeginDate);
            fileFilter.iTimeEnd = SelraRix.SearchFile.getSec(EndDate);
            fileFilter.iFileType = this.FilterFileType;

            if (tabControl.SelectedTab == this.tabPage_DeviceRecord)
            {
                if (tabControlDeviceRecord.SelectedTab == this.tabPageUA)
                {
                    PersonnalList.TreeNodePersonnal nodeUser = (PersonnalList.TreeNodePersonnal)treeViewUARecord.SelectedNode;
                    fileFilter.puID = nodeUser.DeviceID;
                    iRet = SelraRix.SearchFile.SearchOnPu(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, fileFilter.puID, searchInfo, fileFilter);
                }
            }
            else if (tabControl.SelectedTab == this.tabPage_RemoteRecord)
            {
                if (tabControlRemoteRecord.SelectedTab == this.tabPageRemoteUser)
                {
                    fileFilter.puID = "";
                    fileFilter.userID = this.treeViewUserRecord.SelectedNode.Name;
                    iRet = SelraRix.SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchInfo, fileFilter);
                }
            }
            return iRet;
        }

        /// <summary>
        /// Selects the node under the pointer so the context-menu search uses it.
        /// </summary>
        private void treeViewUARecord_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewUARecord.SelectedNode = e.Node;
        }

        /// <summary>
        /// Selects the node under the pointer so SearchFileByUser reads the right user.
        /// </summary>
        private void treeViewUserRecord_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewUserRecord.SelectedNode = e.Node;
        }

        private void contextMenuStripRemote_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

    }
}
