/*
 * Lets the user pick an alarm action type, choose a target in a device tree and fill in
 * type-specific settings, then turns those choices into an AlarmAction. Changing the combo
 * selection clears and rebuilds treeViewTarget from the session's PU list and places the matching
 * settings control in panelContainer. For text messages, online CU user nodes are added later by
 * onGetOnlineCuUsrList. Each tree node carries a TREE_NODE_TYPE_* int in Tag, and its Name holds a
 * PU id, a user id or a device/channel index. On OK, FormClosing checks the selection and can keep
 * the dialog open; the caller then reads Action, which repeats the checks and returns null when
 * they fail. When an existing action is being edited, the constructor locks the combo and
 * ChangeLanguage, run on Load, refills the controls from the positional actionList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SmartEyeManager.AlarmEventManager
{
    public partial class FormCreateAction : Form
    {
        /// <summary>
        /// Node-kind codes stored boxed in TreeNode.Tag. The form unboxes them with (int) casts, so
        /// every node added to treeViewTarget must carry one of these ints. The same values tell
        /// getPuDeviceTree which child devices to list under each PU.
        /// </summary>
        public const int TREE_NODE_TYPE_PU = 0;
        public const int TREE_NODE_TYPE_CHANNEL = 1;
        public const int TREE_NODE_TYPE_PTZ = 2;
        public const int TREE_NODE_TYPE_ALERTOUT = 3;
        public const int TREE_NODE_TYPE_VIDEO_IN = 4;
        public const int TREE_NODE_TYPE_AUDIO_OUT = 5;
        public const int TREE_NODE_TYPE_CU = 6;
        public const int TREE_NODE_TYPE_GPS = 7;

        /// <summary>
        /// Indexes into imageListAlarmAction. They must match the SetKeyName positions in
        /// InitializeComponent; for example, 12 is the image keyed there at position 12. Position
        /// 28 exists in the list but has no constant here.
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
        internal const int IMAGE_IDX_PU_DEVICE_ONLINE = 12;
        internal const int IMAGE_IDX_PU_DEVICE_OFFLINE = 13;
        internal const int IMAGE_IDX_SESSION_DEVICE_ONLINE = 14;
        internal const int IMAGE_IDX_SESSION_DEVICE_OFFLINE = 15;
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
        internal const int IMAGE_IDX_GROUP_ENABLE = 33;
        internal const int IMAGE_IDX_USER_ENABLE = 34;

        /// <summary>
        /// Positions in comboBoxType's item list. ChangeLanguage rebuilds the items in exactly this
        /// order, and the constructor, SelectedIndexChanged, Action and FormClosing all switch on
        /// these values. Adding or reordering an entry means updating the list, these constants and
        /// every switch together.
        /// </summary>
        private const int COMBO_IDX_PU_RECORD = 0;      //录像
        private const int COMBO_IDX_ALERT_OUT = 1;      //报警输出
        private const int COMBO_IDX_SNAPSHOT = 2;       //抓拍
        private const int COMBO_IDX_PTZ = 3;            //云台
        private const int COMBO_IDX_AUDIO_OUT = 4;      //音频输出
        private const int COMBO_IDX_SMS = 5;            //手机短信
        private const int COMBO_IDX_EMAIL = 6;          //电子邮件
        private const int COMBO_IDX_SHOW_MSG = 7;       //文字消息
        private const int COMBO_IDX_EVENT_RECORD = 8;   //平台录像
        private const int COMBO_IDX_OPENDIALOG = 9;     //打开会话
        private const int COMBO_IDX_OPENDIALOGGPS = 10; //打开GPS
        private const int COMBO_IDX_OPENTALKING = 11;   //打开对讲

        /// <summary>
        /// Shared application state: the session with its PU list and lookups, the SDK handle, the
        /// current user and the alarmEventAction text helpers.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Settings controls built once in the constructor and reused every time the combo changes,
        /// so a value entered under one type is still there after switching away and back.
        /// m_actionOpenDialog is shared by three combo entries, which toggle its visible parts
        /// before showing it.
        /// </summary>
        private UserControlActionPuRecord m_actionPuRecord;
        private UserControlActionAlertOut m_actionAlertOut;
        private UserControlActionSnapshot m_actionSnapshot;
        private UserControlActionPtz m_actionPtz;
        private UserControlActionSms m_actionSms;
        private UserControlActionEmail m_actionEmail;
        private UserControlActionShowMsg m_actionShowMsg;
        private UserControlActionEventRec m_actionEventRec;
        private UserControlActionOpenDialog m_actionOpenDialog;
        private AlarmActionSort m_alarmActionSort;

        /// <summary>
        /// -1 when creating a new action. Otherwise it is the combo index of the action being
        /// edited; ChangeLanguage then selects that index and reads values from actionList.
        /// </summary>
        private int infoType;
        /// <summary>
        /// Values of an edited action by position, as read in ChangeLanguage: 2 is the repeat
        /// count, 3 the interval, 4 the first delay, and 5 onward are type-specific fields. It is
        /// null when the constructor got no list.
        /// </summary>
        private ArrayList actionList;
        /// <summary>
        /// Node found by the last search. It is reset from the current selection at the start of
        /// each search, so repeated searches move forward from whatever is selected.
        /// </summary>
        private TreeNode m_tnCurrent;
        /// <summary>
        /// Filled only when a PTZ action is being edited. The position of the entry whose text
        /// matches the stored command becomes the PTZ control's command.
        /// </summary>
        private ArrayList PtzCmdList = new ArrayList();

        /// <summary>
        /// Limits in UTF-8 bytes, checked in FormClosing. A text is rejected once its byte count
        /// reaches the limit, so at most 254 bytes of email text and 126 bytes of message text
        /// pass. Most CJK characters take 3 bytes, so 42 of them (126 bytes) pass as a message and
        /// 43 (129 bytes) are rejected.
        /// </summary>
        private const int MAX_EMAIL_TEXT_LENGTH = 255;
        private const int MAX_MSG_TEXT_LENGTH = 127;

        /// <summary>
        /// The settings controls are created before InitializeComponent and the switch runs after
        /// it. Setting comboBoxType.SelectedIndex fires SelectedIndexChanged, which needs both the
        /// designer's controls and these settings controls to exist. The combo items at this point
        /// are the designer's fixed strings; ChangeLanguage replaces them on Load.
        /// </summary>
        public FormCreateAction(ManagerGlobalParam global, int infoType = -1, ArrayList list = null)
        {
            m_globalParam = global;//传递参数
            m_actionPuRecord = new UserControlActionPuRecord();
            m_actionAlertOut = new UserControlActionAlertOut();
            // The snapshot, event-record and open-dialog controls get the shared global parameter.
            // The PTZ control also gets this form, so it can reach its public members.
            m_actionSnapshot = new UserControlActionSnapshot(m_globalParam);
            m_actionPtz = new UserControlActionPtz(m_globalParam, this);
            m_actionSms = new UserControlActionSms();
            m_actionEmail = new UserControlActionEmail();
            m_actionShowMsg = new UserControlActionShowMsg();
            m_actionEventRec = new UserControlActionEventRec(m_globalParam);
            m_actionOpenDialog = new UserControlActionOpenDialog(m_globalParam);
            InitializeComponent();
            m_alarmActionSort = new AlarmActionSort();
            // Takes a shallow copy of the caller's list. If list is null, actionList stays null,
            // and ChangeLanguage only indexes it when infoType is 0 or more, so editing an action
            // needs a list.
            if (list != null)
            {
                this.actionList = new ArrayList(list);
            }
            this.infoType = infoType;
            // A known type index disables the combo so the type of the action being edited cannot
            // change, then selects it, which builds the matching tree and panel. Any other value,
            // including the default -1, leaves the combo enabled on the record type.
            switch (infoType)
            {
                case COMBO_IDX_PU_RECORD:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_PU_RECORD;//录像
                    break;
                case COMBO_IDX_ALERT_OUT:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_ALERT_OUT;//报警输出
                    break;
                case COMBO_IDX_SNAPSHOT:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_SNAPSHOT;//抓拍
                    break;
                case COMBO_IDX_PTZ:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_PTZ;//云台
                    break;
                case COMBO_IDX_AUDIO_OUT:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_AUDIO_OUT;//播放报警声音
                    break;
                case COMBO_IDX_SMS:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_SMS;       //手机短信
                    break;
                case COMBO_IDX_EMAIL:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_EMAIL;//电子邮件
                    break;
                case COMBO_IDX_SHOW_MSG:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_SHOW_MSG;//文字消息
                    break;
                case COMBO_IDX_OPENDIALOG:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_OPENDIALOG;//打开会话
                    break;
                case COMBO_IDX_EVENT_RECORD:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_EVENT_RECORD;//平台录像
                    break;
                case COMBO_IDX_OPENDIALOGGPS:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_OPENDIALOGGPS;
                    break;
                case COMBO_IDX_OPENTALKING:
                    this.comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = COMBO_IDX_OPENTALKING;
                    break;
                default:
                    comboBoxType.SelectedIndex = COMBO_IDX_PU_RECORD;//录像
                    break;
            }
        }

        /// <summary>
        /// 获取PU树, deviceType：1--通道 2--云台 3类AlertOut 4--VideoIn
        /// </summary>
        private void getPuDeviceTree(int deviceType)
        {
            // Each PU in the session becomes a root node whose text is its name, the marker "[|]"
            // and a number in brackets. treeViewTarget_DrawNode splits on the marker's characters
            // to draw the name black and the bracketed part gray. The number is the piece after
            // the first '_' in the id: "ab_123_x" splits into ab, 123 and x and shows 123. An id
            // without '_' is shown whole.
            foreach (SelraRix.CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
            {
                TreeNode node = new TreeNode();
                string[] puIDs = pu.id.Split('_');
                string pu_no = String.Empty;
                if (puIDs.Length < 2)
                {
                    pu_no = pu.id;
                }
                else
                {
                    pu_no = puIDs[1];
                }
                node.Text = pu.Name + "[|]" + "(" + pu_no + ")";
                // The PU id goes into Name. CurrentPu, Action, FormClosing and onGetPtzInfo read
                // it back from here.
                node.Name = pu.id;
                node.Tag = TREE_NODE_TYPE_PU;
                // deviceType picks which children are listed under the PU. TREE_NODE_TYPE_PU, or
                // any code not listed here, leaves the node childless; that is used when the PU
                // itself is the target, as for SMS, text messages and talking.
                switch (deviceType)
                {
                    case TREE_NODE_TYPE_CHANNEL:
                        getChannelTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_PTZ:
                        getPtzTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_ALERTOUT:
                        getAlertOutDeviceTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_VIDEO_IN:
                        getVideoInTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_AUDIO_OUT:
                        getAudioOutTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_GPS:
                        getGpsTree(pu, node);
                        break;
                    case TREE_NODE_TYPE_PU:
                        break;
                    default:
                        break;
                }
                // Online PUs are inserted at the top and offline ones appended, so online devices
                // come first, but in reverse of their order in PuList. For PuList A online, B
                // offline and C online, the tree order is C, A, B.
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_DEVICE_ONLINE;
                    treeViewTarget.Nodes.Insert(0, node);
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PU_DEVICE_OFFLINE;
                    treeViewTarget.Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// Adds no nodes itself. It only asks the SDK for the online user list and shows an error
        /// box if that request fails. User nodes are added only by onGetOnlineCuUsrList.
        /// </summary>
        private void getCuTree()
        {
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "获取在线用户列表失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }
		
        /// <summary>
        /// Adds one child per audio output, with indexes 0 to DeviceCount-1. The index string in
        /// Name is what Action parses into iIndex. A PU with exactly one device drops the "(i)"
        /// suffix, and a count of zero adds no children.
        /// </summary>
        private void getAudioOutTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            for (int i = 0; i < pu.audioOut.DeviceCount; i++)
            {
                TreeNode node = new TreeNode(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "音频输出设备") + "(" + i + ")");
                if (1 == pu.audioOut.DeviceCount)
                {
                    node.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "音频输出设备");
                }
                node.Name = (i).ToString();
                node.Tag = TREE_NODE_TYPE_AUDIO_OUT;
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_AUDIOIN_ONLINE;
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_AUDIOIN_OFFLINE;
                }
                puNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Same layout as the audio-output list, but for video inputs, which are the targets of a
        /// snapshot action. The child's Name is the zero-based input index.
        /// </summary>
        private void getVideoInTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            for (int i = 0; i < pu.videoIn.DeviceCount; i++)
            {
                TreeNode node = new TreeNode(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "视频输入设备") + "(" + i + ")");
                if (1 == pu.videoIn.DeviceCount)
                {
                    node.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "视频输入设备");
                }
                node.Name = (i).ToString();
                node.Tag = TREE_NODE_TYPE_VIDEO_IN;
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_VIDEOIN_ONLINE;
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_VIDEOIN_OFFLINE;
                }
                puNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Only channels flagged as sound/video get a node. Name is the channel's own number, not
        /// its position, so there can be gaps: channels 0, 1 (GPS only) and 2 produce nodes named
        /// "0" and "2". Action and the session lookups use that number as the channel index.
        /// </summary>
        private void getChannelTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            foreach (SelraRix.CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel.isSoundVideoChannel)
                {
                    TreeNode node = new TreeNode(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "通道") + "(" + channel.channelName + ")");
                    node.Name = channel.channelNo.ToString();
                    node.Tag = TREE_NODE_TYPE_CHANNEL;
                    if (pu.onlineStatus)
                    {
                        node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_CHANNEL_ONLINE;
                    }
                    else
                    {
                        node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_CHANNEL_OFFLINE;
                    }
                    puNode.Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// Walks the same channel list as getChannelTree but keeps only GPS channels. Nodes show
        /// the channel name without a prefix, and Name holds the channel number used by the GPS
        /// open-dialog action.
        /// </summary>
        private void getGpsTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            foreach (SelraRix.CuSession.Channel channel in pu.channel.deviceInfo)
            {
                if (channel.isGpsChannel)
                {
                    TreeNode node = new TreeNode(channel.channelName);
                    node.Name = channel.channelNo.ToString();
                    node.Tag = TREE_NODE_TYPE_GPS;
                    if (pu.onlineStatus)
                    {
                        node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_GPS_ONLINE;
                    }
                    else
                    {
                        node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_GPS_OFFLINE;
                    }
                    puNode.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// One child per PTZ index. The "PTZ" label is not passed through the language lookup, and
        /// a single device is shown without an index.
        /// </summary>
        private void getPtzTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            for (int i = 0; i < pu.ptzInfo.DeviceCount; i++)
            {
                TreeNode node = new TreeNode("PTZ(" + i + ")");
                if (1 == pu.ptzInfo.DeviceCount)
                {
                    node.Text = "PTZ";
                }
                node.Name = i.ToString();
                node.Tag = TREE_NODE_TYPE_PTZ;
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PTZ_ONLINE;
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_PTZ_OFFLINE;
                }
                puNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// One child per alarm-output index, with the same naming rule as the other device lists;
        /// only the icons and the Tag differ.
        /// </summary>
        private void getAlertOutDeviceTree(SelraRix.CuSession.Pu pu, TreeNode puNode)
        {
            for (int i = 0; i < pu.alertOut.DeviceCount; i++)
            {
                TreeNode node = new TreeNode(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输出设备") + "(" + i + ")");
                if (1 == pu.alertOut.DeviceCount)
                {
                    node.Text = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输出设备");
                }
                node.Name = (i).ToString();
                node.Tag = TREE_NODE_TYPE_ALERTOUT;
                if (pu.onlineStatus)
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_ALERTOUT_ONLINE;
                }
                else
                {
                    node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_ALERTOUT_OFFLINE;
                }
                puNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Every type change starts from an empty panel and an empty tree and rebuilds both. The
        /// email type builds no tree at all, so Action falls back to the session name as its
        /// target. Tree and settings are rebuilt, but values already typed into the reused settings
        /// controls are kept.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This clear is needed because resizeAndShowContainerPanel adds a control without
            // removing the previous one.
            panelContainer.Controls.Clear();
            treeViewTarget.Nodes.Clear();
            switch (comboBoxType.SelectedIndex)
            {
                case COMBO_IDX_PU_RECORD:
                    getPuDeviceTree(TREE_NODE_TYPE_CHANNEL);
                    resizeAndShowContainerPanel(m_actionPuRecord);
                    break;
                case COMBO_IDX_ALERT_OUT:
                    getPuDeviceTree(TREE_NODE_TYPE_ALERTOUT);
                    resizeAndShowContainerPanel(m_actionAlertOut);
                    break;
                case COMBO_IDX_SNAPSHOT:
                    getPuDeviceTree(TREE_NODE_TYPE_VIDEO_IN);
                    resizeAndShowContainerPanel(m_actionSnapshot);
                    break;
                case COMBO_IDX_PTZ:
                    getPuDeviceTree(TREE_NODE_TYPE_PTZ);
                    resizeAndShowContainerPanel(m_actionPtz);
                    break;
                case COMBO_IDX_AUDIO_OUT:
                    getPuDeviceTree(TREE_NODE_TYPE_AUDIO_OUT);
                    // Playing the alarm sound has no settings control; null collapses the panel to
                    // zero height so the tree moves up.
                    resizeAndShowContainerPanel(null);
                    break;
                case COMBO_IDX_SMS:
                    getPuDeviceTree(TREE_NODE_TYPE_PU);
                    resizeAndShowContainerPanel(m_actionSms);
                    break;
                case COMBO_IDX_EMAIL:
                    resizeAndShowContainerPanel(m_actionEmail);
                    break;
                case COMBO_IDX_SHOW_MSG:
                    getPuDeviceTree(TREE_NODE_TYPE_PU);
                    // The PU roots are built first and the user list is requested after. User
                    // nodes are inserted at index 0, so they end up above the PUs.
                    getCuTree();
                    resizeAndShowContainerPanel(m_actionShowMsg);
                    break;
                case COMBO_IDX_EVENT_RECORD:
                    getPuDeviceTree(TREE_NODE_TYPE_CHANNEL);
                    resizeAndShowContainerPanel(m_actionEventRec);
                    break;
                case COMBO_IDX_OPENDIALOG:
                    getPuDeviceTree(TREE_NODE_TYPE_CHANNEL);
                    // The three open-dialog entries share one control. Each sets both visibility
                    // flags before showing it, so settings left by a previously chosen entry are
                    // not carried over.
                    m_actionOpenDialog.IsVisibleSaveData(true);
                    m_actionOpenDialog.IsVisibleChannelDirection(true);
                    resizeAndShowContainerPanel(m_actionOpenDialog);
                    break;
				case COMBO_IDX_OPENDIALOGGPS:
                    getPuDeviceTree(TREE_NODE_TYPE_GPS);
                    m_actionOpenDialog.IsVisibleSaveData(true);
                    m_actionOpenDialog.IsVisibleChannelDirection(false);
                    resizeAndShowContainerPanel(m_actionOpenDialog);
                    break;
                case COMBO_IDX_OPENTALKING:
                    getPuDeviceTree(TREE_NODE_TYPE_PU);
                    m_actionOpenDialog.IsVisibleSaveData(false);
                    m_actionOpenDialog.IsVisibleChannelDirection(false);
                    resizeAndShowContainerPanel(m_actionOpenDialog);
                    break;
                default:
                    resizeAndShowContainerPanel(null);
                    break;
            }
        }

        /// <summary>
        /// Resolves the PU for the selection: the node itself if it is a PU root, or its parent if
        /// the selection is a direct child of a PU. For nothing selected, a user node or any deeper
        /// node it returns null. The PU is looked up again in the default session by the node's
        /// Name.
        /// </summary>
        public SelraRix.CuSession.Pu CurrentPu
        {
            get
            {
                if (treeViewTarget.SelectedNode == null)
                {
                    return null;
                }
                TreeNode puNode = null;
                // The (int) unbox only works if Tag holds an int, which every builder in this form
                // sets.
                if (TREE_NODE_TYPE_PU != (int)treeViewTarget.SelectedNode.Tag)
                {
                    if (null != treeViewTarget.SelectedNode.Parent && TREE_NODE_TYPE_PU == (int)treeViewTarget.SelectedNode.Parent.Tag)
                    {
                        puNode = treeViewTarget.SelectedNode.Parent;
                    }
                }
                else
                {
                    puNode = treeViewTarget.SelectedNode;
                }
                if (puNode == null)
                {
                    return null;
                }

                return m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puNode.Name);
            }
        }

        /// <summary>
        /// 当前选中节点的device index，如channel index，ptz index
        /// </summary>
        public int CurrentDeviceIdx
        {
            // Returns -1 unless the selection is a direct child of a PU node; roots, user nodes
            // and no selection all give -1. A Name that does not parse as an int also gives -1
            // through the catch.
            get
            {
                if (treeViewTarget.SelectedNode == null || treeViewTarget.SelectedNode.Parent == null ||
                    (int)TREE_NODE_TYPE_PU != (int)treeViewTarget.SelectedNode.Parent.Tag)
                {
                    return -1;
                }
                try
                {
                    return int.Parse(treeViewTarget.SelectedNode.Name);
                }
                catch
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// 调整容器面板的高度，设置容器面板中显示的控件
        /// </summary>
        private void resizeAndShowContainerPanel(Control control)
        {
            // The panel takes the control's height, and the tree is placed 5 pixels below the
            // panel and stretched to end 5 pixels above the OK button. With the panel at Y 114 and
            // a control 100 high, the tree starts at 219 and, with OK at 634, is 410 high. With
            // null, it starts at 119 and is 510 high.
            if (control == null)
            {
                panelContainer.Height = 0;
            }
            else
            {
                panelContainer.Height = control.Height;
            }
            treeViewTarget.Location = new Point(panelContainer.Location.X, panelContainer.Location.Y + panelContainer.Height + 5);
            treeViewTarget.Height = buttonOk.Location.Y - treeViewTarget.Location.Y - 5;
            panelContainer.Controls.Add(control);
        }

        /// <summary>
        /// 判断当前设备树节点类择是否为指定的类型
        /// </summary>
        /// <param name="type">节点类型</param>
        private bool puDeviceNodeTypeSelected(int type)
        {
            // Checks that the selected node has the given kind and sits where that kind belongs. A
            // root matches only when the kind asked for is PU or CU and the Tag is equal. A child
            // matches only when its Tag equals the kind and its parent is a PU. Selecting a
            // channel and asking for PU gives false, and selecting a PU root and asking for
            // CHANNEL gives false.
            if (treeViewTarget.SelectedNode == null)
            {
                return false;
            }

            if (treeViewTarget.SelectedNode.Parent == null)
            {
                if (TREE_NODE_TYPE_CU == type || TREE_NODE_TYPE_PU == type)
                {
                    if (type == (int)treeViewTarget.SelectedNode.Tag)
                    {
                        return true;
                    }
                }
                return false;
            }

            if (type != (int)treeViewTarget.SelectedNode.Tag ||
                TREE_NODE_TYPE_PU != (int)treeViewTarget.SelectedNode.Parent.Tag)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds an AlarmAction from the selection and the visible settings, or returns null when
        /// the selection does not fit the chosen type. Some branches also show a message box before
        /// returning null. The type checks here repeat those in FormClosing, so a caller reading
        /// Action without going through OK still gets null for a wrong selection.
        /// </summary>
        public SelraRix.AlarmEventAction.AlarmAction Action
        {
            get
            {
                SelraRix.AlarmEventAction.AlarmAction action = new SelraRix.AlarmEventAction.AlarmAction();
                // Read after the dialog has closed: on Mono the tree has lost its handle then, and reads no selection without one.
                IntPtr treeHandle = treeViewTarget.Handle;
                // For a device under a PU the target text joins the PU's text, which still
                // contains the "[|]" marker, with a space and the device text; a root uses its own
                // text. Email with nothing selected falls back to the default session name, and
                // any other type with no selection returns null.
                if (treeViewTarget.SelectedNode != null)
                {
                    if (treeViewTarget.SelectedNode.Parent != null && (int)treeViewTarget.SelectedNode.Parent.Tag == TREE_NODE_TYPE_PU)
                    {
                        action.target = treeViewTarget.SelectedNode.Parent.Text + " " + treeViewTarget.SelectedNode.Text;
                    }
                    else
                    {
                        action.target = treeViewTarget.SelectedNode.Text;
                    }
                }
                else if (COMBO_IDX_EMAIL == comboBoxType.SelectedIndex)
                {
                    action.target = m_globalParam.garnemexSession.DefaultSessionName;
                }
                else
                {
                    return null;
                }

                // The repeat count is 1 to 1000 and the delay and interval are 0 to 60000, as
                // bounded by the designer's numeric controls. decimal-to-int casts cannot overflow
                // in that range.
                action.iCount = (int)this.numericUpDownTimes.Value;
                action.iDelay = (int)this.numericUpDownDelay.Value;
                action.iInterval = (int)this.numericUpDownInterval.Value;
                switch (comboBoxType.SelectedIndex)
                {
                    case COMBO_IDX_PU_RECORD:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CHANNEL))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_RECORD;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像");
                        SelraRix.GARNEMEX_Event_Action_PURecord puRecord = new SelraRix.GARNEMEX_Event_Action_PURecord();
                        // The parent's Name is the PU id and the selected node's Name is the
                        // channel number set by getChannelTree.
                        puRecord.szID = treeViewTarget.SelectedNode.Parent.Name;
                        puRecord.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        puRecord.iPostRecord = this.m_actionPuRecord.AfterAlarmRecordSecond;
                        puRecord.iPreRecord = this.m_actionPuRecord.PreAlarmRecordSecond;
                        // action.others is a readable summary. Entries are separated by '\n', or
                        // by two spaces where two entries share a line.
                        action.action = puRecord;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionPuRecord", "PreAlarmRecordTime", "报警预录时间长度:") + puRecord.iPreRecord.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionPuRecord", "label2.Ct", "报警后延录时间长度:") + puRecord.iPostRecord.ToString();
                        break;
                    case COMBO_IDX_ALERT_OUT:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_ALERTOUT))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_ALARMOUT;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "报警输出");
                        SelraRix.GARNEMEX_Event_Action_AlertOut alertOut = new SelraRix.GARNEMEX_Event_Action_AlertOut();
                        alertOut.bAction = this.m_actionAlertOut.DeviceOpen ? 0 : 1;
                        alertOut.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        // Here the PU id comes from the session object found through CurrentPu
                        // rather than from the node name. An empty id makes the whole action null.
                        if (this.CurrentPu.id.Length <= 0)
                        {
                            return null;
                        }
                        alertOut.szID = this.CurrentPu.id;
                        action.action = alertOut;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionAlertOut", "AlarmOutDevice", "报警输出设备:") + (this.m_actionAlertOut.DeviceOpen ? "打开" : "关闭");
                        break;
                    case COMBO_IDX_SNAPSHOT:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_VIDEO_IN))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_SNAPSHOT;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "抓拍");
                        SelraRix.GARNEMEX_Event_Action_Snapshot snapshot = new SelraRix.GARNEMEX_Event_Action_Snapshot();
                        // Each bool is stored as 1 or 0 in the SDK struct. The NRU id is read
                        // whether or not upload is enabled.
                        snapshot.bAttach = this.m_actionSnapshot.SendAttach ? 1 : 0;
                        snapshot.szID = treeViewTarget.SelectedNode.Parent.Name;
                        snapshot.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        snapshot.iDuration = (int)this.m_actionSnapshot.DuringTime;
                        snapshot.bLocal = this.m_actionSnapshot.LocalSave ? 1 : 0;
                        snapshot.bUpload = this.m_actionSnapshot.Upload2Nru ? 1 : 0;
                        snapshot.bEmail = this.m_actionSnapshot.SendEmail ? 1 : 0;
                        snapshot.szNRUID = this.m_actionSnapshot.UploadNru.id;
                        snapshot.bAttach = this.m_actionSnapshot.SendAttach ? 1 : 0;
                        // The email fields of stEmail are filled only when sending email is
                        // enabled; otherwise they keep the new struct's values.
                        if (this.m_actionSnapshot.SendEmail)
                        {
                            snapshot.stEmail.szReceiverAddr = this.m_actionSnapshot.EmailAddr;
                            snapshot.stEmail.sCcAddr = this.m_actionSnapshot.Copy2Addr;
                            snapshot.stEmail.sBccAddr = this.m_actionSnapshot.SilentCopy2Addr;
                            snapshot.stEmail.szTitle = this.m_actionSnapshot.EmailText;
                        }
                        action.action = snapshot;
                        // ChangeLanguage reads an edited snapshot back in the same field order:
                        // duration, local save, upload, email, attachment, then the four email
                        // texts.
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "KeepTime", "持续时间:") + snapshot.iDuration.ToString() + "  "
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxLocalSave.Ct", "本地存储抓拍图片") + ":" + (this.m_actionSnapshot.LocalSave ? "是" : "否") + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxUpload.Ct", "上传抓拍图片") + ":" + (this.m_actionSnapshot.Upload2Nru ? "是" : "否") + "  "
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxSendEmail.Ct", "发送Email") + ":" + (this.m_actionSnapshot.SendEmail ? "是" : "否") + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxEmailAttach.Ct", "图片作为附件") + ":" + (this.m_actionSnapshot.SendAttach ? "是" : "否");
                        if (this.m_actionSnapshot.SendEmail)
                        {
                            action.others += '\n' + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "label3.Ct", "发送到:") + this.m_actionSnapshot.EmailAddr.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "label4.Ct:", "抄送到:") + this.m_actionSnapshot.Copy2Addr.ToString() + '\n' 
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "label5.Ct", "暗送到:") + this.m_actionSnapshot.SilentCopy2Addr.ToString() + '\n' 
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "label6.Ct", "邮件正文:") + this.m_actionSnapshot.EmailText.ToString();
                        }
                        break;
                    case COMBO_IDX_PTZ:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PTZ))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_PTZ;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "移动云台");
                        SelraRix.GARNEMEX_Event_Action_PTZ ptz = new SelraRix.GARNEMEX_Event_Action_PTZ();
                        ptz.szID = treeViewTarget.SelectedNode.Parent.Name;
                        ptz.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        ptz.iCommand = m_actionPtz.PTZCommand;
                        ptz.iParam = m_actionPtz.PresetNumber;
                        action.action = ptz;

                        string ptzCommonString="";
                        // Turns the chosen command into a localized label for the summary only. A
                        // command not listed here is summarized with a fixed error text, but
                        // ptz.iCommand keeps the raw value.
                        switch(ptz.iCommand)
                        {
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_INC:
                                ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "放大", "放大");
                                break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_DEC:
                                ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "缩小", "缩小");
                                break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_DEC:
                                ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "焦距调远", "焦距调远");
                                break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_INC:
                                ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "焦距调近", "焦距调近");
                                break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.PRESET_GO:
			                    ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "转到预置点", "转到预置点");
			                    break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_GO:
			                    ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "启动巡航", "启动巡航");
                                break;
                            case SelraRix.BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_STOP:
			                    ptzCommonString = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "停止巡航", "停止巡航");
 			                    break;
                            default:
                                ptzCommonString = "错误";
                                break;
                        }
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "PtzOperate", "云台操作:") + ptzCommonString + "  "+ 
                            SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "PrePositionInfo", "预置点信息:") + ptz.iParam.ToString();
                        break;
                    case COMBO_IDX_AUDIO_OUT:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_AUDIO_OUT))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_AUDIO_OUT;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "播放报警声音");
                        // The sound action carries only the PU id and the audio-output index; it
                        // has no settings, so others is left unset.
                        SelraRix.GARNEMEX_Event_Action_AudioOut cutOut = new SelraRix.GARNEMEX_Event_Action_AudioOut();
                        cutOut.szID = treeViewTarget.SelectedNode.Parent.Name;
                        cutOut.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        action.action = cutOut;
                        break;
                    case COMBO_IDX_SMS:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PU))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_SMS;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送手机短信");
                        SelraRix.GARNEMEX_Event_Action_SMS sms = new SelraRix.GARNEMEX_Event_Action_SMS();
                        // For SMS the selected node is a PU root, so its Name is the PU id itself
                        // rather than a parent's.
                        sms.szID = treeViewTarget.SelectedNode.Name;
                        sms.szCardNum = m_actionSms.PhoneNumber;
                        action.action = sms;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionSms", "CardID", "卡号:") + sms.szCardNum.ToString();
                        break;
                    case COMBO_IDX_EMAIL:
                        // No tree check here: the email action does not depend on a selection, and
                        // the text fields come straight from the email control.
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_EMAIL;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送电子邮件");
                        SelraRix.GARNEMEX_Event_Action_Email email = new SelraRix.GARNEMEX_Event_Action_Email();
                        email.szReceiverAddr = m_actionEmail.EmailAddr;
                        email.sCcAddr = m_actionEmail.Copy2Addr;
                        email.sBccAddr = m_actionEmail.SlientCopy2Addr;
                        email.szTitle = m_actionEmail.EmailText;
                        action.action = email;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "SendTo", "发送到:") + this.m_actionEmail.EmailAddr.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "SendToAlso", "抄送到:") + this.m_actionEmail.Copy2Addr.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "SendToHidly", "暗送到:") + this.m_actionEmail.SlientCopy2Addr.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionSnapshot", "MailContext", "邮件正文:") + this.m_actionEmail.EmailText.ToString();
                        break;
                    case COMBO_IDX_SHOW_MSG:
                        // A text message can go to an online user root or to a PU root. szID is
                        // then the user id or the PU id, taken from the node's Name.
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CU)
                            && !puDeviceNodeTypeSelected(TREE_NODE_TYPE_PU))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_SHOW_MSG;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "发送文字消息");
                        SelraRix.GARNEMEX_Event_Action_ShowMsg showMsg = new SelraRix.GARNEMEX_Event_Action_ShowMsg();
                        // The control's sound setting is stored as an int flag. The summary turns
                        // it back into text through alarmEventAction, and ChangeLanguage reverses
                        // that with GetSoundAlertTypeByText.
                        showMsg.bSoundAlert = (int)m_actionShowMsg.Sound;
                        showMsg.szID = treeViewTarget.SelectedNode.Name;
                        showMsg.szText = m_actionShowMsg.MsgText;
                        action.action = showMsg;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionShowMsg", "label1.Ct", "文字内容:") + m_actionShowMsg.MsgText.ToString() + '\n'
                            + SelraRix.MultiLanguage.ConvertString("UserControlActionShowMsg", "strPromptType", "提示类型") + ":" + m_globalParam.alarmEventAction.GetSoundAlertTypeText(m_actionShowMsg.Sound);
                        break;
                    case COMBO_IDX_EVENT_RECORD:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CHANNEL))
                        {
                            return null;
                        }
                        // This check is made only here, when Action is read. If no file server is
                        // chosen, the user sees a box and the action is null even though the
                        // dialog already closed with OK.
                        if (m_actionEventRec.Nru == null)
                        {
                            string strMessageBox = SelraRix.MultiLanguage.ConvertString("UserControlActionEventRec", "strNoFileServer", "没有可用的文件服务器");
                            SelraRix.CuToInterface.showWinMsgBox(strMessageBox, MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_EVT_RECORD;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "平台录像");
                        SelraRix.GARNEMEX_Event_Action_EventRecord eventRecord = new SelraRix.GARNEMEX_Event_Action_EventRecord();

                        eventRecord.szPUID = treeViewTarget.SelectedNode.Parent.Name;
                        eventRecord.iIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        eventRecord.szNRUID = m_actionEventRec.Nru.id;
                        eventRecord.iFileLen = m_actionEventRec.RecordLength;
                        action.action = eventRecord;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionEventRec", "FileServer", "文件服务器:") + m_actionEventRec.Nru.id.ToString() + '\n' + 
                                        SelraRix.MultiLanguage.ConvertString("UserControlActionEventRec", "RecordTime", "录像时间长度:") + m_actionEventRec.RecordLength.ToString();
                        break;
                    case COMBO_IDX_OPENDIALOG:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CHANNEL))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开会话");
                        SelraRix.GARNEMEX_Event_Action_OpenDialog openDialog = new SelraRix.GARNEMEX_Event_Action_OpenDialog();

                        // An empty user id is also checked only when Action is read, not in
                        // FormClosing.
                        if (m_actionOpenDialog.szUserID == null || m_actionOpenDialog.szUserID == "")
                        {
                            string strMessageBox = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strUserIdNotNull", "用户ID不能为空");
                            SelraRix.CuToInterface.showWinMsgBox(strMessageBox, MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return null;
                        }
                        openDialog.szUserID = m_actionOpenDialog.szUserID;
                        openDialog.szID = treeViewTarget.SelectedNode.Parent.Name;
                        openDialog.iChannelIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        openDialog.bRecord = m_actionOpenDialog.bSaveData ? 1 : 0;
                        // -1 is written to every open-dialog variant's stream index.
                        openDialog.iStreamIndex = -1;
                        SelraRix.CuSession.Channel ch = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                                                                                                openDialog.szID, openDialog.iChannelIndex);
                        if (null == ch)
                        {
                            return null;
                        }
                        // Starts from the NULL direction and adds the flag for each receive
                        // direction the channel supports, then ANDs with the directions chosen in
                        // the control, so only bits in both remain. If the channel supports audio
                        // and video receive and the user chose video only, only the video bit is
                        // kept.
                        openDialog.iAVStreamDir = (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_NULL;
                        if (ch.avDirection.audioRecv)
                        {
                            openDialog.iAVStreamDir += (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_AUDIO_RECV;
                        }
                        if (ch.avDirection.videoRecv)
                        {
                            openDialog.iAVStreamDir += (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_VIDEO_RECV;
                        }
                        openDialog.iAVStreamDir &= m_actionOpenDialog.AVStreamDir;

                        action.action = openDialog;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionOpenDialog","UserID","用户ID:") + m_actionOpenDialog.szUserID.ToString()+ '\n' +
                                        SelraRix.MultiLanguage.ConvertString("UserControlActionOpenDialog", "IsSaveDialogDate", "是否保存会话数据") + ":" + (m_actionOpenDialog.bSaveData ? "是" : "否");
                        break;
                    case COMBO_IDX_OPENDIALOGGPS:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_GPS))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开GPS");
                        SelraRix.GARNEMEX_Event_Action_OpenDialog openDialogGps = new SelraRix.GARNEMEX_Event_Action_OpenDialog();
                        if (m_actionOpenDialog.szUserID == null || m_actionOpenDialog.szUserID == "")
                        {
                            string strMessageBox = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strUserIdNotNull", "用户ID不能为空");
                            SelraRix.CuToInterface.showWinMsgBox(strMessageBox, MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return null;
                        }
                        openDialogGps.szUserID = m_actionOpenDialog.szUserID;
                        openDialogGps.szID = treeViewTarget.SelectedNode.Parent.Name;
                        openDialogGps.iChannelIndex = int.Parse(treeViewTarget.SelectedNode.Name);
                        openDialogGps.bRecord = m_actionOpenDialog.bSaveData ? 1 : 0;
                        openDialogGps.iStreamIndex = -1;
                        SelraRix.CuSession.Channel chGps = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                                                                                                openDialogGps.szID, openDialogGps.iChannelIndex);
                        if (null == chGps)
                        {
                            return null;
                        }
                        openDialogGps.iAVStreamDir = (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_NULL;
                        // The GPS variant asks only for data receive when the channel supports it,
                        // and applies no mask from the control.
                        if (chGps.avDirection.dataRecv)
                        {
                            openDialogGps.iAVStreamDir += (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_DATA_RECV;
                        }
                        action.action = openDialogGps;
                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionOpenDialog", "UserID:", "用户ID:") + m_actionOpenDialog.szUserID + '\n' +
                                        SelraRix.MultiLanguage.ConvertString("UserControlActionOpenDialog", "IsSaveDialogDate", "是否保存会话数据") + ":" + (m_actionOpenDialog.bSaveData ? "是" : "否");
                        break;
                    case COMBO_IDX_OPENTALKING:
                        if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PU))
                        {
                            return null;
                        }
                        action.actionType = SelraRix.AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG;
                        action.type = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开对讲");                        
                        SelraRix.GARNEMEX_Event_Action_OpenDialog openDialogTalking = new SelraRix.GARNEMEX_Event_Action_OpenDialog();

                        if (m_actionOpenDialog.szUserID == null || m_actionOpenDialog.szUserID == "")
                        {
                            string strMessageBox = SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strUserIdNotNull", "用户ID不能为空");
                            SelraRix.CuToInterface.showWinMsgBox(strMessageBox, MessageBoxIcon.Information, MessageBoxButtons.OK);
                            return null;
                        }
                        openDialogTalking.szUserID = m_actionOpenDialog.szUserID;
                        // For talking the selected node is a PU root, so szID is the PU id. The
                        // channel index is taken from the PU's speak channel further down.
                        openDialogTalking.szID = treeViewTarget.SelectedNode.Name;
                        openDialogTalking.bRecord = 0;
                        openDialogTalking.iStreamIndex = -1;
                        SelraRix.CuSession.Channel chTalking = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName,
                                                                                                openDialogTalking.szID, openDialogTalking.iChannelIndex);
                        SelraRix.CuSession.Pu puTalking = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, openDialogTalking.szID);

                        // A PU missing from the session, or one without a speak channel, makes the
                        // action null.
                        if (null == puTalking)
                        {
                            return null;
                        }
                        if (null == puTalking.speakChannel)
                        {
                            return null;
                        }
                        // Audio receive and audio send are each added when the speak channel
                        // supports them; no user mask is applied.
                        openDialogTalking.iAVStreamDir = (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_NULL;
                        if (puTalking.speakChannel.avDirection.audioRecv)
                        {
                            openDialogTalking.iAVStreamDir += (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_AUDIO_RECV;
                        }
                        if (puTalking.speakChannel.avDirection.audioSnd)
                        {
                            openDialogTalking.iAVStreamDir += (int)SelraRix.GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_AUDIO_SND;
                        }  
                        openDialogTalking.iChannelIndex = puTalking.speakChannel.channelNo;

                        action.action = openDialogTalking;

                        action.others = SelraRix.MultiLanguage.ConvertString("UserControlActionOpenDialog", "UserID", "用户ID:") + m_actionOpenDialog.szUserID.ToString();
                        break;
                    default:
                        return null;
                }
                return action;
            }
        }

        /// <summary>
        /// Runs checks only when the dialog is closing with OK, which buttonOk sets. Cancel or the
        /// window's close box skip them. On a failed check it shows an error and sets e.Cancel, so
        /// the dialog stays open with the user's input intact.
        /// </summary>
        private void FormCreateAction_FormClosing(object sender, FormClosingEventArgs e)
        {               
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            switch (comboBoxType.SelectedIndex)
            {
                case COMBO_IDX_PU_RECORD:
                case COMBO_IDX_EVENT_RECORD:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CHANNEL))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_ALERT_OUT:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_ALERTOUT))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个报警设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_SNAPSHOT:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_VIDEO_IN))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个视频设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    // The snapshot's email text is checked against the byte limit even when
                    // sending email is turned off.
                    if (Encoding.UTF8.GetByteCount(this.m_actionSnapshot.EmailText) >= MAX_EMAIL_TEXT_LENGTH)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "邮件正文超长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_PTZ:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PTZ))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个云台设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_AUDIO_OUT:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_AUDIO_OUT))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个声音播放设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_SMS:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PU))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    // SMS needs more than a PU selection: the PU must still be found in the
                    // session and must report SMS support.
                    SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, treeViewTarget.SelectedNode.Name);
                    if (null == pu)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "无法获取当前选择的设备信息"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    if (!pu.supportSMS)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "当前选择的设备不支持发送手机短信"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_EMAIL:
                    if (Encoding.UTF8.GetByteCount(m_actionEmail.EmailText) >= MAX_EMAIL_TEXT_LENGTH)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "邮件正文超长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_SHOW_MSG:
                    // A text message accepts a PU root or an online user root; the message text
                    // must also stay under its byte limit.
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PU)
                        && !puDeviceNodeTypeSelected(TREE_NODE_TYPE_CU))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个设备或用户"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    if (Encoding.UTF8.GetByteCount(this.m_actionShowMsg.MsgText) >= MAX_MSG_TEXT_LENGTH)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "消息正文超长"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_OPENDIALOG:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_CHANNEL))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    break;
                case COMBO_IDX_OPENDIALOGGPS:
                    if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_GPS))
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个通道"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 接收对应PU的PTZ信息
        /// </summary>
        /// <param name="puPtz"></param>
        public void onGetPtzInfo(SelraRix.PuPtz puPtz)
        {
            // Hands PTZ data to the PTZ control only if a PTZ node is selected and both its index
            // and its parent PU id match the data. Anything else is dropped. Both comparisons
            // ignore case.
            if (!puDeviceNodeTypeSelected(TREE_NODE_TYPE_PTZ))
            {
                return;
            }
            if (!treeViewTarget.SelectedNode.Name.Equals(puPtz.ptzIndex.ToString(), StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            if (!treeViewTarget.SelectedNode.Parent.Name.Equals(puPtz.parent.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            this.m_actionPtz.onGetPuPtz(puPtz);
        }

        /// <summary>
        /// 接收查询到的用户列表
        /// </summary>
        /// <param name="userList"></param>
        public void onGetOnlineCuUsrList(ArrayList userList)
        {
            // A user list is used only while the text-message type is selected; otherwise it is
            // ignored.
            if (this.comboBoxType.SelectedIndex != COMBO_IDX_SHOW_MSG)
            {
                return;
            }
            // Each entry must be a GARNEMEX_UCFG_User_Online, since the foreach cast throws on any
            // other type.
            foreach (SelraRix.GARNEMEX_UCFG_User_Online user in userList)
            {
                // Skips this client's own login: same user id, same session CU id and same applier
                // id. Other logins of the same user are still listed.
                if (user.sUserId.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (m_globalParam.garnemexSession.DefaultSession.cuId.Equals(user.szDevID, StringComparison.CurrentCultureIgnoreCase)
                        && user.iApplierID == m_globalParam.garnemexSession.DefaultSession.applyId)
                    {
                        continue;
                    }
                }
                // Each user becomes a root tagged CU, with the user id in Name for Action's szID.
                // It shows the id with the address in brackets and is inserted at the top, above
                // the PUs.
                TreeNode node = new TreeNode(user.sUserId + "(" + user.szAddr + ")");
                node.Tag = TREE_NODE_TYPE_CU;
                node.Name = user.sUserId;
                node.SelectedImageIndex = node.ImageIndex = IMAGE_IDX_USER_ENABLE;
                treeViewTarget.Nodes.Insert(0, node);
            }
        }

        private void FormCreateAction_Load(object sender, EventArgs e)
        {
            // Language texts and edited values are applied on Load rather than in the constructor.
            ChangeLanguage();
        }

        /// <summary>
        /// 多语言支持
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Applies the translated texts to the form's own controls first; the combo items are
            // rebuilt below.
            SelraRix.MultiLanguage.ReadConvertString(this);

            // Clearing the items drops the selection. Setting SelectedIndex again below fires
            // SelectedIndexChanged, which rebuilds the tree and the panel for the chosen type.
            this.comboBoxType.Items.Clear();
            this.comboBoxType.Items.AddRange(new Object[] { 
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strRecord", "录像"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strAlermOut", "报警输出"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strSnapped", "抓拍"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strPTZ", "移动云台"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strPlayAlerm", "播放报警声音"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strSendSMS", "发送手机短信"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strSendEmail", "发送电子邮件"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strSendTxt", "发送文字消息"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strPTZRecord", "平台录像"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strOpenDialog", "打开会话"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strOpenDialogGPS", "打开GPS"),
                              SelraRix.MultiLanguage.ConvertString("FormCreateAction", "strOpenTalking", "打开对讲"),
            });
            // A new action starts on the record type. When editing, the type is selected first and
            // the stored values are then written into the reused controls, which the rebuild does
            // not reset.
            if (infoType < 0)
            {
                comboBoxType.SelectedIndex = COMBO_IDX_PU_RECORD;
            }
            else
            {
                comboBoxType.SelectedIndex = infoType;
                // NumericUpDown.Value throws when given a value outside its Minimum and Maximum,
                // so a stored count of 0 or a delay above 60000 fails here.
                numericUpDownTimes.Value = (int.Parse(actionList[2].ToString()));
                numericUpDownInterval.Value = (int.Parse(actionList[3].ToString()));
                numericUpDownDelay.Value = (int.Parse(actionList[4].ToString()));
                switch (infoType)
                {
                    case COMBO_IDX_PU_RECORD:
                        m_actionPuRecord.PreAlarmRecordSecond = short.Parse(actionList[5].ToString());
                        m_actionPuRecord.AfterAlarmRecordSecond = short.Parse(actionList[6].ToString());
                        break;
                    case COMBO_IDX_ALERT_OUT:
                        if (actionList[5].ToString() == "1")
                        {
                            m_actionAlertOut.DeviceOpen = true;
                            m_actionAlertOut.DeviceClose = false;
                        }
                        else 
                        {
                            m_actionAlertOut.DeviceOpen = false;
                            m_actionAlertOut.DeviceClose = true;
                        }
                        break;
                    case COMBO_IDX_SNAPSHOT:
                        m_actionSnapshot.DuringTime = int.Parse(actionList[5].ToString());
                        // Each stored flag is compared with the same literal Yes text that Action
                        // writes into its summary; any other text gives false.
                        m_actionSnapshot.LocalSave = (actionList[6].ToString() == "是" ? 1 : 0) !=0;
                        m_actionSnapshot.Upload2Nru = (actionList[7].ToString() == "是" ? 1 : 0) != 0;
                        m_actionSnapshot.SendEmail = (actionList[8].ToString() == "是" ? 1 : 0) != 0;
                        m_actionSnapshot.SendAttach = (actionList[9].ToString() == "是" ? 1 : 0) != 0;
                        if (m_actionSnapshot.SendEmail)
                        {
                            m_actionSnapshot.EmailAddr = actionList[10].ToString();
                            m_actionSnapshot.Copy2Addr = actionList[11].ToString();
                            m_actionSnapshot.SilentCopy2Addr = actionList[12].ToString();
                            m_actionSnapshot.EmailText = actionList[13].ToString();
                        }
                        break;
                    case COMBO_IDX_PTZ:
                        // The labels are added in the same order as Action's PTZ switch. The
                        // position of the one matching actionList[5] is assigned as PTZCommand,
                        // and with no match the control keeps its current command.
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "放大", "放大"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "缩小", "缩小"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "焦距调远", "焦距调远"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "焦距调近", "焦距调近"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "转到预置点", "转到预置点"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "启动巡航", "启动巡航"));
                        PtzCmdList.Add(SelraRix.MultiLanguage.ConvertString("UserControlActionPtz", "停止巡航", "停止巡航"));
                        for(int i=0;i<PtzCmdList.Count;i++)
                        {
                            if(actionList[5].ToString()==(PtzCmdList[i].ToString()))
                            {
                                this.m_actionPtz.PTZCommand=i;
                            }
                        }
                        break;
                    case COMBO_IDX_SMS:
                        // Email and text-message values are copied back as stored. The message
                        // sound is mapped back from its summary text by alarmEventAction.
                        m_actionSms.PhoneNumber = actionList[5].ToString();
                        break;
                    case COMBO_IDX_EMAIL:
                        m_actionEmail.EmailAddr = actionList[5].ToString();
                        m_actionEmail.Copy2Addr = actionList[6].ToString();
                        m_actionEmail.SlientCopy2Addr = actionList[7].ToString();
                        m_actionEmail.EmailText = actionList[8].ToString();
                        break;
                    case COMBO_IDX_SHOW_MSG:
                        m_actionShowMsg.MsgText = actionList[5].ToString();
                        m_actionShowMsg.Sound = m_globalParam.alarmEventAction.GetSoundAlertTypeByText(actionList[6].ToString());
                        break;
                    case COMBO_IDX_OPENDIALOG:
                        m_actionOpenDialog.szUserID = actionList[5].ToString();
                        m_actionOpenDialog.bSaveData = (actionList[6].ToString() == "是" ? 1 : 0) != 0;
                        break;
                    case COMBO_IDX_EVENT_RECORD:
                        // The event-record control gets its file server back by display text, with
                        // the record length parsed as an int.
                        m_actionEventRec.ComBoText = actionList[5].ToString();
                        m_actionEventRec.RecordLength = int.Parse(actionList[6].ToString());
                        break;
                    case COMBO_IDX_OPENDIALOGGPS:
                        m_actionOpenDialog.szUserID = actionList[5].ToString();
                        m_actionOpenDialog.bSaveData = (actionList[6].ToString() == "是" ? 1 : 0) != 0;
                        break;
                    case COMBO_IDX_OPENTALKING:
                        m_actionOpenDialog.szUserID = actionList[5].ToString();
                        break;
                    default:
                        break;
                }
            }

            // These three labels have fixed widths and no AutoSize, so the tooltips show their
            // full translated text.
            toolTip1.SetToolTip(label2, label2.Text);
            toolTip1.SetToolTip(label3, label3.Text);
            toolTip1.SetToolTip(label6, label6.Text);

            // Runs last so the font change covers the texts set above.
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        ////////////////搜索///////////////
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchOnUserInput();
        }

        /// <summary>
        /// Finds the next node after the selection whose text contains the search text, ignoring
        /// case, then selects it and scrolls it to the top if it is hidden. Empty search text or an
        /// empty tree does nothing.
        /// </summary>
        private void SearchOnUserInput()
        {
            if (treeViewTarget == null || textBoxSearch.Text == null || textBoxSearch.TextLength <= 0)
            {
                return;
            }
            if (treeViewTarget.Nodes.Count <= 0)
            {
                return;
            }

            m_tnCurrent = treeViewTarget.SelectedNode;

            TreeNode tnBegin = m_tnCurrent;
            // Two passes give wrap-around. The first starts after the selection. If it finds
            // nothing, m_tnCurrent is null, so the second pass starts from the top. With nothing
            // selected, the first pass already began at the top and the loop stops.
            for (int i = 0; i < 2; ++i)
            {
                m_tnCurrent = SearchNode(textBoxSearch.Text, null, m_tnCurrent);
                if (m_tnCurrent != null)
                {
                    // check the node is valid.
                    try
                    {
                        if (m_tnCurrent.TreeView != null)
                        {
                            treeViewTarget.SelectedNode = m_tnCurrent;
                            // TopNode scrolls only when the hit is not already visible; a node
                            // that has left the tree is skipped through the TreeView check.
                            if (m_tnCurrent.IsVisible == false && m_tnCurrent.TreeView != null)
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
                if (tnBegin == null)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Searches forward in tree order from tnBegin, not counting tnBegin itself, so a repeated
        /// search moves past the last hit. The order is tnBegin's children, then each following
        /// sibling's subtree, then, climbing one parent at a time, the subtrees after each
        /// ancestor. For roots A(a1, a2) and B(b1) with a1 selected, it checks a2 and then B and
        /// b1. Any exception gives null.
        /// </summary>
        private TreeNode SearchNode(string sSearchKey, TreeNode tnRoot, TreeNode tnBegin)
        {
            // A null or detached start falls back to tnRoot, and then to the first root node. Only
            // in that fallback is the start node's own text tested, so the top node can be found.
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    tnBegin = this.treeViewTarget.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return tnBegin;
                    }
                }
            }
            // tnRoot is null from every caller in this form; a non-null root with no children
            // would end the search at once.
            if (tnRoot != null)
            {
                if (tnRoot.Nodes.Count <= 0)
                {
                    return null;
                }
            }

            TreeNode tnFound = null;
            try
            {
                if (tnBegin.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnBegin.Nodes.Count; ++i)
                    {
                        tnFound = SearchOneTree(sSearchKey, tnBegin.Nodes[i]);
                        if (tnFound != null)
                        {
                            return tnFound;
                        }
                    }
                }
                while (tnBegin.NextNode != null)
                {
                    tnFound = SearchOneTree(sSearchKey, tnBegin.NextNode);
                    if (tnFound != null)
                    {
                        return tnFound;
                    }
                    tnBegin = tnBegin.NextNode;
                }
                while (tnBegin.Parent != null)
                {
                    tnBegin = tnBegin.Parent;
                    // Climbing stops at tnRoot. With tnRoot null the loop ends only when a root
                    // node is reached.
                    if (tnBegin == tnRoot)
                    {
                        break;
                    }
                    while (tnBegin.NextNode != null)
                    {
                        tnFound = SearchOneTree(sSearchKey, tnBegin.NextNode);
                        if (tnFound != null)
                        {
                            return tnFound;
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
        /// Depth-first preorder match: the node's own text first, then each child subtree in order.
        /// The first containing the key, ignoring case, is returned; null input, no match or an
        /// exception gives null.
        /// </summary>
        private TreeNode SearchOneTree(string sSearchKey, TreeNode tnRoot)
        {
            TreeNode tnFind = null;
            try
            {
                if (tnRoot == null)
                {
                    return null;
                }

                if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return tnRoot;
                }

                if (tnRoot.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnRoot.Nodes.Count; i++)
                    {
                        tnFind = SearchOneTree(sSearchKey, tnRoot.Nodes[i]);
                        if (tnFind != null)
                        {
                            return tnFind;
                        }
                    }
                }
            }
            catch
            {
                tnFind = null;
            }
            return tnFind;
        }

        /// <summary>
        /// Returns -1 when the talking type is chosen but no PU root is selected, and 0 otherwise.
        /// FormClosing has no case for talking, so this is the selection test callers can use for
        /// it before reading Action.
        /// </summary>
        public int JugeOpenTalking()
        {
            if (COMBO_IDX_OPENTALKING == this.comboBoxType.SelectedIndex && (treeViewTarget.SelectedNode == null || TREE_NODE_TYPE_PU != (int)treeViewTarget.SelectedNode.Tag))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The tree uses OwnerDrawText, so this handler draws every node's text and draws nothing
        /// where it returns early. The text is split on the characters '[', '|' and ']' with empty
        /// pieces removed, so "Cam[|](12)" gives "Cam" and "(12)". A name that itself contains one
        /// of those characters is split further.
        /// </summary>
        private void treeViewTarget_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text)) { return; }

            String sh = "[|]";
            char[] ch = sh.ToCharArray();
            //调用样式方法
            String[] str = e.Node.Text.Split(ch, StringSplitOptions.RemoveEmptyEntries);
            Font nodeFont = treeViewTarget.Font;
            SizeF pixSize = e.Graphics.MeasureString(str[0], nodeFont);
            // Centres the text vertically in the node's bounds: with a bounds height of 18 and a
            // text height of 12, the text starts 3 pixels below the top.
            PointF pointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - pixSize.Height) / 2);
            // Two or more pieces: the first is drawn black and the second gray, starting 5 pixels
            // before the end of the first piece's measured width.
            if (str.Length > 1)
            {
                e.Graphics.DrawString(str[0], nodeFont, new SolidBrush(System.Drawing.Color.Black), pointF);
                e.Graphics.DrawString(str[1], nodeFont, new SolidBrush(System.Drawing.Color.Gray), new PointF(e.Bounds.Left + pixSize.Width - 5, e.Bounds.Top + (e.Node.Bounds.Height - pixSize.Height) / 2));
            }
            else
            {
                // A root without the marker is drawn only when its bounds start right of 0. A PU
                // root is drawn gray and a user root black.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        if ((int)e.Node.Tag == TREE_NODE_TYPE_PU)
                        {
                            e.Graphics.DrawString(str[0], nodeFont, new SolidBrush(System.Drawing.Color.Gray), pointF);
                        }
                        else
                        {
                            e.Graphics.DrawString(str[0], nodeFont, new SolidBrush(System.Drawing.Color.Black), pointF);
                        }
                    }
                }
                // A child without the marker is drawn black only when its parent's X is less than
                // its own.
                if (e.Node.Parent != null)
                {
                    if (e.Node.Parent.Bounds.X < e.Bounds.X)
                    {
                        e.Graphics.DrawString(str[0], nodeFont, new SolidBrush(System.Drawing.Color.Black), pointF);
                    }
                }
            }
        }
    }
}
