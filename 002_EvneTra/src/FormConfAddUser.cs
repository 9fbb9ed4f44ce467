/*
 * Builds a modal picker that lets the operator choose devices, directory users and members of
 * other conferences, then adds the checked entries to the current conference through the SDK, or
 * in SelectUser mode only returns the checked users. The constructor fills the device tab and the
 * other-conference tab at once; the user tab is rebuilt by loadUserList when onGetOnlineUserList
 * delivers the online records stored in m_OnlineUserList. The three tab trees and the search tree
 * share one screen area and are swapped by the search box handlers. buttonOK_Click only enforces
 * the selection limit; the add itself runs when addConfUser is called, and it reads the checked
 * nodes gathered by getAllSelectedNode.
 */
namespace EvneTra
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using static EvneTra.Conference;
    using SelraRix;
    using static SelraRix.CuSession;
    using EvneTra.Properties;

    public class FormConfAddUser : Form
    {
        // 节点类型
        public class TreeNodeUsrType : TreeNode
        {
            /// <summary>
            /// Kinds of node held in the form's trees; the selection, search and cascade-check code
            /// branches on these values rather than on node depth.
            /// </summary>
            public enum UserNodeType
            {
                Server,
                SuperGroup,
                UserGroup,
                User,
                Pu,
                Conf
            }

            /// <summary>
            /// Fixed at construction, so a node keeps its kind for its whole life.
            /// </summary>
            public FormConfAddUser.TreeNodeUsrType.UserNodeType Type
            {
                get
                {
                    return this.m_type;
                }
            }
            /// <summary>
            /// Only addOnlineUserNode in SelectUser mode sets this to true; every other node keeps
            /// the false set by the constructor.
            /// </summary>
            public bool IsOnline
            {
                get
                {
                    return this.m_bIsOnline;
                }
                set
                {
                    this.m_bIsOnline = value;
                }
            }
            /// <summary>
            /// Every node starts offline; callers set IsOnline, image and Tag after construction.
            /// </summary>
            public TreeNodeUsrType(TreeNodeUsrType.UserNodeType type)
            {
                this.m_type = type;
                this.m_bIsOnline = false;
            }
            private TreeNodeUsrType.UserNodeType m_type;
            private bool m_bIsOnline;
        }
        // 功能类型
        public enum EFunctionType
        {
            /// <summary>
            /// SelectUser keeps only the user tab (see SetInterfaceDisplay) and skips the
            /// in-conference filters; AddUser hides members that are already present.
            /// </summary>
            SelectUser,
            AddUser
        }
        // 图标
        private const int GROUP_IMAGE_IDX = 0;
        /// <summary>
        /// Indices into imageListGroupUser, whose designer keys put the group icon at 0,
        /// "user_online.png" at 1 and "user_offline.png" at 2.
        /// </summary>
        private const int USR_ONLINE_IMAGE_IDX = 1;
        private const int USR_OFFLINE_IMAGE_IDX = 2;
        /// <summary>
        /// Indices into imageListGroupChat, where the designer puts "DeviceOnline.png" at 0 and
        /// "DeviceOffline.png" at 1.
        /// </summary>
        private const int CONF_PU_ONLINE_IMAGE_IDX = 0;
        private const int CONF_PU_OFFLINE_IMAGE_IDX = 1;
        /// <summary>
        /// Matches the designer key "Conference_16.png" at position 14 of imageListGroupChat.
        /// </summary>
        private const int CONF_IMAGE_IDX = 14;
        /// <summary>
        /// The designer fills imageListGroupChat with indices 0 to 14, and
        /// initialImageListGroupChat then appends the online and offline user icons, so they land
        /// at 15 and 16; these constants rely on that call having run first.
        /// </summary>
        private const int CONF_USR_ONLINE_IMAGE_IDX = 15;
        private const int CONF_USR_OFFLINE_IMAGE_IDX = 16;
        // Fields
        private IContainer components;
        private Button buttonCancel;
        private Button buttonOK;
        /// <summary>
        /// Conference that members are added to; addConfUser and the in-conference filters read its
        /// id, mode and userList, and LoadGroupChatList leaves it out of the other-conference tab.
        /// </summary>
        private Conference.Conf m_currentConf;
        /// <summary>
        /// Set by the constructor after the trees are filled; the user tree builders read it each
        /// time they run.
        /// </summary>
        private EFunctionType m_eFuncType;
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Online user records last handed to onGetOnlineUserList; getOnlineUserListById reads it
        /// and treats null as no one online.
        /// </summary>
        private ArrayList m_OnlineUserList;
        /// <summary>
        /// Hidden flat list (designer sets Visible false and height 0) filled by showPuList,
        /// onGetOnlineUserList and getAllUser; none of the selection or add code reads it.
        /// </summary>
        private TreeView treeView;
        private ImageList imageList;
        private CheckBox checkBoxDisplayOfflineUser;
        private TextBox textBoxQueryContent;
        private Label labelCloseQuery;
        /// <summary>
        /// Occupies the same location and size as tabControlPUOrUserTree; the search box handlers
        /// show one and hide the other.
        /// </summary>
        private TreeView treeViewSearchDisplay;
        /// <summary>
        /// Holds the user, device and other-conference tabs; the selected tab decides which tree
        /// the search box filters.
        /// </summary>
        private TabControl tabControlPUOrUserTree;
        private TabPage tabPageUserTree;
        private TabPage tabPagePUTree;
        private TreeView treeViewUserList;
        private TreeView treeViewPUList;
        public ImageList imageListGroupUser;
        private TabPage tabPageGroupChatTree;
        private TreeView treeViewGroupChatList;
        private ImageList imageListGroupChat;

        // Methods
        public FormConfAddUser(MonitorGlobalParam global, Conference.Conf conf, EFunctionType funcType = EFunctionType.AddUser)
        {
            // Must come first, because every later step fills controls that it creates.
            this.InitializeComponent();
            m_globalParam = global;
            m_currentConf = conf;
            showPuList_tabPagePUTree();
            LoadGroupChatList();
            // The device sorter is attached after showPuList_tabPagePUTree has filled the tree;
            // the user tree stays empty until loadUserList runs.
            this.treeViewPUList.TreeViewNodeSorter = new TreeViewPUListSort();
            // 初始化用户列表树的排序器
            this.treeViewUserList.TreeViewNodeSorter = new TreeUserListSort();
            // Stored last, so neither tree filled above depends on the mode; call
            // SetInterfaceDisplay afterwards to hide tabs for SelectUser.
            this.m_eFuncType = funcType;
        }

        /// <summary>
        /// Rebuilds the hidden flat tree with devices that are online and for which
        /// conferenceRight.findItem, given the device id, an empty name and zero, returns null.
        /// </summary>
        private void showPuList()
        {
            this.treeView.Nodes.Clear();
            foreach (SelraRix.CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
            {
                if (pu.onlineStatus && (this.m_globalParam.conferenceRight.findItem(pu.id, "", 0) == null))
                {
                    TreeNode node = new TreeNode();
                    node.Name = pu.id;
                    node.Text = pu.Name;
                    this.treeView.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Receives the online user records, keeps them in m_OnlineUserList and then rebuilds the
        /// user tab through loadUserList.
        /// </summary>
        public void onGetOnlineUserList(ArrayList list)
        {
            // The previous list is emptied before it is replaced; when list is null,
            // m_OnlineUserList keeps that emptied object and loadUserList shows every user as
            // offline.
            if (this.m_OnlineUserList != null)
            {
                this.m_OnlineUserList.Clear();
            }
            if (list != null)
            {
                this.m_OnlineUserList = list;
            }

            // In AddUser mode each record is also added to the hidden flat tree, applying the same
            // in-conference and own-client filters as addOnlineUserNode.
            if (EFuncType == EFunctionType.AddUser && list != null)
            {
                foreach (GARNEMEX_UCFG_User_Online onlineUser in list)
                {
                    // 过滤掉已加入当前会议的cu用户（可申请的重复的）
                    User user = null;
                    // A conference member matches only when apply id, account name and device id
                    // all agree, so the same account logged in from another client still counts as
                    // a new candidate.
                    if (this.m_currentConf != null && this.m_currentConf.userList != null)
                    {
                        foreach (User tempUser in this.m_currentConf.userList)
                        {
                            if (tempUser.applyID == onlineUser.iApplierID
                                && onlineUser.sUserId.Equals(tempUser.cuUserName, StringComparison.CurrentCultureIgnoreCase)
                                && tempUser.id.Equals(onlineUser.szDevID, StringComparison.CurrentCultureIgnoreCase))
                            {
                                user = tempUser;
                                break;
                            }
                        }
                    }
                    // 不添加本cu用户
                    if (this.m_globalParam.currentUser != null
                        && onlineUser.sUserId.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                        && this.m_globalParam.garnemexSession.DefaultSession.cuId.Equals(onlineUser.szDevID, StringComparison.CurrentCultureIgnoreCase)
                        && onlineUser.iApplierID == this.m_globalParam.garnemexSession.DefaultSession.applyId
                        )
                    {
                        continue;
                    }
                    // The record is listed when no matching member was found, or when
                    // conferenceRight.findItem has no entry for that member.
                    if ((user == null) || (this.m_globalParam.conferenceRight.findItem(user.id, user.cuUserName, user.PID) == null))
                    {
                        TreeNode node = new TreeNode();
                        // Several records of one account get distinct names here, since each
                        // client carries its own device id.
                        node.Name = onlineUser.szDevID;
                        node.Text = User.GetCuTextFromIpUsrName(onlineUser.sUserId, onlineUser.szAddr);
                        node.Tag = onlineUser;
                        this.treeView.Nodes.Add(node);
                    }
                }
            }

            // Runs in both modes and even when list is null, so the user tab is always rebuilt
            // from the current m_OnlineUserList.
            loadUserList();
        }

        /// <summary>
        /// Setting this after the trees are built does not rebuild them; the mode only takes effect
        /// on the next loadUserList.
        /// </summary>
        public EFunctionType EFuncType
        {
            get
            {
                return this.m_eFuncType;
            }
            set
            {
                this.m_eFuncType = value;
            }
        }

        /// <summary>
        /// In SelectUser mode the title changes and the device and other-conference tabs are
        /// removed, leaving only the user tab; Contains keeps repeated calls from failing.
        /// </summary>
        public void SetInterfaceDisplay()
        {
            if (this.EFuncType == EFunctionType.SelectUser)
            {
                this.Text = MultiLanguage.ConvertString("FormConfAddUser", "strSelectUser", "选择人员");

                if (this.tabControlPUOrUserTree.TabPages.Contains(this.tabPagePUTree))
                {
                    this.tabControlPUOrUserTree.TabPages.Remove(this.tabPagePUTree);
                }

                if (this.tabControlPUOrUserTree.TabPages.Contains(this.tabPageGroupChatTree))
                {
                    this.tabControlPUOrUserTree.TabPages.Remove(this.tabPageGroupChatTree);
                }
            }
        }

        /// <summary>
        /// Returns the GARNEMEX_UCFG_User_Online records of checked User nodes in the user tree.
        /// Offline users come back with szDevID "CU_" and an empty szAddr.
        /// </summary>
        public ArrayList GetAllSelectedUser()
        {
            ArrayList selectedUserList = new ArrayList();

            // Only the user tab is scanned; checked devices and other-conference members are not
            // returned here.
            for (int i = 0; i < this.treeViewUserList.Nodes.Count; i++)
            {
                getSelectedUserList(selectedUserList, (TreeNodeUsrType)this.treeViewUserList.Nodes[i]);
            }

            return selectedUserList;
        }

        /// <summary>
        /// Walks the children of one root. It recurses only into UserGroup nodes that have children
        /// and collects checked User nodes, so SuperGroup nodes below the root are neither
        /// descended into nor returned.
        /// </summary>
        private void getSelectedUserList(ArrayList selectedUserList, TreeNodeUsrType groupNode)
        {
            if (groupNode.Nodes.Count > 0)
            {
                for (int i = 0; i < groupNode.Nodes.Count; i++)
                {
                    TreeNodeUsrType nodeUser = (TreeNodeUsrType)(groupNode.Nodes[i]);
                    if (nodeUser.Type == TreeNodeUsrType.UserNodeType.UserGroup)
                    {
                        if (nodeUser.Nodes.Count > 0)
                        {
                            getSelectedUserList(selectedUserList, nodeUser);
                        }
                    }
                    else
                    {
                        // Every User node built in this form carries a GARNEMEX_UCFG_User_Online
                        // in Tag, so the cast holds for nodes from loadUserList.
                        if (nodeUser.Type == TreeNodeUsrType.UserNodeType.User && nodeUser.Checked)
                        {
                            // 选择了该节点
                            GARNEMEX_UCFG_User_Online onlineUser = (GARNEMEX_UCFG_User_Online)(nodeUser.Tag);
                            selectedUserList.Add(onlineUser);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the online record whose device id shares its second underscore segment with id
        /// once "PU_" is stripped. For example, id "PU_7" and a record with szDevID "CU_7" split to
        /// "CU" and "7", so they match, the record is copied into onlineUser and true is returned.
        /// </summary>
        public static bool getOnlineDevByID(string id, ArrayList onlineUserList, ref GARNEMEX_UCFG_User_Online onlineUser)
        {
            // With an empty list only szDevID is overwritten with id; the other fields of the
            // caller's struct stay as they were.
            if (onlineUserList.Count == 0)
            {
                onlineUser.szDevID = id;
                return false;
            }
            foreach (GARNEMEX_UCFG_User_Online user in onlineUserList)
            {
                // Device ids with no underscore split into one part and are skipped by the length
                // check.
                string[] strTemp = user.szDevID.Split('_');
                if ((strTemp.Length >= 2) && (id.Replace("PU_", string.Empty).Equals(strTemp[1], StringComparison.OrdinalIgnoreCase)))
                {
                    onlineUser = user;
                    return true;
                }
            }

            // On no match the caller sees szDevID equal to the requested id, which
            // addConfUserToDispitch then tests for the "PU_" prefix.
            onlineUser.szDevID = id;
            return false;
        }

        /// <summary>
        /// Adds the given ids to conf as participants and returns 0 when nothing is left to add or
        /// the SDK call succeeds, and -1 when the SDK call fails. An id whose online record has a
        /// "CU_" or "UA_" device id is sent as that online client with its address, account and
        /// apply id. Otherwise it is sent under its own id, and a "PU_" id is only kept when the
        /// session knows the device.
        /// </summary>
        public static int addConfUserToDispitch(MonitorGlobalParam globalParam, Conference.Conf conf, string[] szPuid, ArrayList onlineUserList)
        {
            ArrayList userList = new ArrayList();
            foreach (string szPu in szPuid)
            {
                GARNEMEX_Conf_Participator_Info pInfo = new GARNEMEX_Conf_Participator_Info();
                pInfo.szID = szPu;
                pInfo.iStatus = -1;         // 无摄像头在线
                // Volume 128 is set for every participant; addConfUser uses the same value.
                pInfo.iVolume = 128;
                // Discussion groups get send and receive, chairman conferences receive only; for
                // any other mode iAllowedMediaDir keeps the struct's default value.
                if (conf.mode == Conference.Conf.Mode.DiscussionGroup)
                {
                    pInfo.iAllowedMediaDir = (int)(GARNEMEX_StreamDirection.GARNEMEX_SDIR_SEND | GARNEMEX_StreamDirection.GARNEMEX_SDIR_RECV);	//讨论组上下行全开
                }
                else if (conf.mode == Conference.Conf.Mode.Chairman)
                {
                    pInfo.iAllowedMediaDir = (int)(GARNEMEX_StreamDirection.GARNEMEX_SDIR_RECV);	//会管下行开
                }
                GARNEMEX_UCFG_User_Online onlineInfo = new GARNEMEX_UCFG_User_Online();
                // 调度时，如果在线cu登陆上去之前不是会议成员，会停留在等待接入状态。
                // 传在线状态id和办公地址添加会议成员，会直接更新出在线cu并接入
                if (getOnlineDevByID(szPu, onlineUserList, ref onlineInfo))
                {
                    // A match whose device id has some other prefix leaves pInfo under the
                    // requested id.
                    if (onlineInfo.szDevID.StartsWith("CU_") || onlineInfo.szDevID.StartsWith("UA_"))
                    {
                        pInfo.szID = onlineInfo.szDevID;
                        if (null != onlineInfo.szAddr)
                        {
                            pInfo.szAddr = onlineInfo.szAddr;
                        }
                        pInfo.szUserName = onlineInfo.sUserId;
                        pInfo.iApplierID = onlineInfo.iApplierID;
                    }
                }

                // For a matched client onlineInfo.szDevID starts with "CU_" or "UA_", so the
                // device check below is skipped and the pu lookup is not used.
                var pu = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, szPu);
                // pu信息校验
                if (onlineInfo.szDevID.StartsWith("PU_"))
                {
                    if (null != pu)
                    {
                        userList.Add(pInfo);
                    }
                }
                else
                {
                    userList.Add(pInfo);
                }
            }

            // An empty result makes no SDK call and counts as success.
            if (userList.Count == 0)
            {
                return 0;
            }
            else
            {
                // One unmanaged block sized for all entries; StructureToPtr writes them back to
                // back in list order, so the SDK receives a contiguous array of userList.Count
                // structs.
                IntPtr pIntpTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)) * userList.Count);
                IntPtr pIntpStartMem = pIntpTemp;
                foreach (GARNEMEX_Conf_Participator_Info pInfo in userList)
                {
                    Marshal.StructureToPtr(pInfo, pIntpTemp, false);
                    // Advances by the marshalled size of one struct; three entries occupy offsets
                    // 0, 1 and 2 times that size.
                    pIntpTemp = pIntpTemp + Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
                }
                // The conference id is passed as UTF-8 bytes. On failure the block is released
                // here and -1 returned; on success the method returns without releasing it.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfAddParticipator(globalParam.garnemexSdkHandle, globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(conf.id), pIntpStartMem, userList.Count)))
                {
                    Marshal.FreeHGlobal(pIntpStartMem);
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Turns every checked node from the three tabs into a participant record and sends them to
        /// the SDK in one call. It does nothing when there is no default session or no current
        /// conference.
        /// </summary>
        public void addConfUser()
        {
            // The double negation reads as "DefaultSession is null".
            if ((!(this.m_globalParam.garnemexSession.DefaultSession != null)) || (this.m_currentConf == null))
            {
                return;
            }
            ArrayList userList = new ArrayList();
            // Also includes checked group chat members that are not already in the current
            // conference (see getAllSelectedNode).
            ArrayList arraySelectedNode = this.getAllSelectedNode();
            foreach (TreeNode node in arraySelectedNode)
            {
                if (node.Checked)
                {
                    GARNEMEX_Conf_Participator_Info pInfo = new GARNEMEX_Conf_Participator_Info();
                    // The node Name prefix picks the record. User-tree and group chat user nodes
                    // carry a GARNEMEX_UCFG_User_Online in Tag, offline users under the bare name
                    // "CU_". Device nodes carry only their id. Any other prefix is dropped.
                    if (node.Name.StartsWith("CU_") || node.Name.StartsWith("UA_"))
                    {
                        GARNEMEX_UCFG_User_Online onlineUser = (GARNEMEX_UCFG_User_Online)node.Tag;
                        pInfo.szID = onlineUser.szDevID;
                        pInfo.szAddr = onlineUser.szAddr;
                        pInfo.szUserName = onlineUser.sUserId;
                        pInfo.iApplierID = onlineUser.iApplierID;
                    }
                    else if (node.Name.StartsWith("PU_"))
                    {
                        pInfo.szID = node.Name;
                    }
                    else
                    {
                        continue;
                    }
                    // Status, media direction and volume follow the same rules as
                    // addConfUserToDispitch, so both paths create participants alike.
                    pInfo.iStatus = -1;         // 无摄像头在线
                    if (this.m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
                    {
                        pInfo.iAllowedMediaDir = (int)(GARNEMEX_StreamDirection.GARNEMEX_SDIR_SEND | GARNEMEX_StreamDirection.GARNEMEX_SDIR_RECV);	//讨论组上下行全开
                    }
                    else if (this.m_currentConf.mode == Conference.Conf.Mode.Chairman)
                    {
                        pInfo.iAllowedMediaDir = (int)(GARNEMEX_StreamDirection.GARNEMEX_SDIR_RECV);	//会管下行开
                    }
                    pInfo.iVolume = 128;

                    // Device nodes are kept only when the session still knows the device; client
                    // nodes skip this check.
                    var pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                    // pu信息校验
                    if (node.Name.StartsWith("PU_"))
                    {
                        if (null != pu)
                        {
                            userList.Add(pInfo);
                        }
                    }
                    else
                    {
                        userList.Add(pInfo);
                    }
                }
            }
            if (userList.Count == 0)
            {
                return;
            }
            else
            {
                // Same contiguous layout as in addConfUserToDispitch, written in the order the
                // nodes were collected.
                IntPtr pIntpTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)) * userList.Count);
                IntPtr pIntpStartMem = pIntpTemp;
                foreach (GARNEMEX_Conf_Participator_Info pInfo in userList)
                {
                    Marshal.StructureToPtr(pInfo, pIntpTemp, false);
                    pIntpTemp = pIntpTemp + Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
                }
                // Failure releases the block and returns with nothing shown to the user; success
                // leaves the block as passed to the SDK.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfAddParticipator(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(this.m_currentConf.id), pIntpStartMem, userList.Count)))
                {
                    Marshal.FreeHGlobal(pIntpStartMem);
                }
            }
        }

        /// <summary>
        /// buttonOK has DialogResult OK, so the dialog closes after this handler unless the handler
        /// resets DialogResult.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 限制一次最多只能添加1024个用户
            ArrayList selectedNodeList = this.getAllSelectedNode();
            // The count includes every checked node from all three tabs, so 1024 or more checked
            // entries in total is refused.
            if (selectedNodeList.Count >= 1024)
            {
                string szTemp1 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ONE_TIME_ADD", "一次最多只能添加");
                string szTemp2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "USER_NUMBERS", "个用户");
                CuToInterface.showWinMsgBox(szTemp1 + 1024 + szTemp2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                // Resetting DialogResult keeps the dialog open so the user can reduce the
                // selection.
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Texts are loaded on Load, not in the constructor, so they are set before the form is
        /// first shown.
        /// </summary>
        private void FormConfAddUser_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
        }

        /// <summary>
        /// Reapplies the translated tab captions and, in SelectUser mode, the title again, since
        /// the generic pass could otherwise leave the default title.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Runs before the explicit captions below so that they win over whatever the generic
            // pass sets.
            MultiLanguage.ReadConvertString(this);

            this.tabPageUserTree.Text = MultiLanguage.ConvertString("FormConfAddUser", "tabPageUserTreeText", "用户列表");
            this.tabPagePUTree.Text = MultiLanguage.ConvertString("FormConfAddUser", "tabPagePUTreeText", "设备列表");
            this.tabPageGroupChatTree.Text = MultiLanguage.ConvertString("FormConfAddUser", "tabPageGroupChatTreeText", "集群列表");
            if (this.EFuncType == EFunctionType.SelectUser)
            {
                this.Text = MultiLanguage.ConvertString("FormConfAddUser", "strSelectUser", "选择人员");
            }

            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// The checkbox is hidden and zero-sized in the designer, so this handler runs only when
        /// code changes Checked.
        /// </summary>
        private void checkBoxDisplayOfflineUser_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDisplayOfflineUser.Checked)
            {
                // Both branches rebuild the hidden flat tree with online devices first; checked
                // then appends every directory user as an offline entry.
                showPuList();
                this.getAllUser();
            }
            else
            {
                showPuList();
                if (this.m_globalParam.garnemexSession.DefaultSession == null)  // 防止sdk没有登陆的时候调用该函数出错弹框
                {
                    return;
                }
                // Asks the SDK for the online user list; the return code is passed to SUCCEEDED
                // and the result is ignored.
                BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session));
            }
        }

        /// <summary>
        /// Walks every top-level group and appends all of its users, at any depth, to the hidden
        /// flat tree.
        /// </summary>
        private void getAllUser()
        {
            for (int i = 0; i < this.m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                SelraRix.UserGroupInfo.GroupInfo userGroup = (SelraRix.UserGroupInfo.GroupInfo)this.m_globalParam.userGroupInfo.m_groupList[i];
                this.addUserToTreeView(userGroup);
            }
        }

        /// <summary>
        /// Child groups are handled before the group's own users, so deeper users appear first in
        /// the flat list.
        /// </summary>
        private void addUserToTreeView(SelraRix.UserGroupInfo.GroupInfo group)
        {
            for (int i = 0; i < group.childGroupList.Count; i++)
            {
                SelraRix.UserGroupInfo.GroupInfo childGroup = (SelraRix.UserGroupInfo.GroupInfo)group.childGroupList[i];

                this.addUserToTreeView(childGroup);
            }

            for (int j = 0; j < group.userList.Count; j++)
            {
                SelraRix.UserGroupInfo.UserInfo user = (SelraRix.UserGroupInfo.UserInfo)group.userList[j];
                GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
                onlineUser.sUserId = user.id;
                // Offline users get the bare prefix "CU_" as device id and an empty address, the
                // same placeholder record used by addOfflineUserNode.
                onlineUser.szDevID = "CU_";
                onlineUser.szAddr = "";
                TreeNode node = new TreeNode();
                node.Name = onlineUser.szDevID;
                node.Text = User.GetCuTextFromIpUsrName(onlineUser.sUserId, onlineUser.szAddr);
                node.Tag = onlineUser;
                this.treeView.Nodes.Add(node);
            }
        }


        /// <summary>
        /// Returns from search mode to the tab view; the checks make repeated calls harmless.
        /// </summary>
        private void switchPage()
        {
            if (!this.tabControlPUOrUserTree.Visible)  // 如果页面2不可选择，切换为可选择
            {
                this.tabControlPUOrUserTree.Visible = true;
            }
            if (this.treeViewSearchDisplay.Visible)   // 隐藏页面3
            {
                this.treeViewSearchDisplay.Visible = false;
            }
        }
        /// <summary>
        /// Clicking the search box switches to search mode right away, even before any text is
        /// typed.
        /// </summary>
        private void textBoxQueryContent_Click(object sender, EventArgs e)
        {
            if (this.tabControlPUOrUserTree.Visible)  // 如果页面2可选择，切换为不可选择
            {
                this.tabControlPUOrUserTree.Visible = false;
            }
            if (!this.treeViewSearchDisplay.Visible)    // 显示页面3
            {
                this.treeViewSearchDisplay.Visible = true;
            }
        }


        /// <summary>
        /// Leaving with text still present keeps the search results visible.
        /// </summary>
        private void textBoxQueryContent_Leave(object sender, EventArgs e)
        {
            if (this.textBoxQueryContent.Text == "")
            {
                switchPage();
            }
        }

        /// <summary>
        /// Clears the search and returns to the tab view.
        /// </summary>
        private void labelCloseQuery_Click(object sender, EventArgs e)
        {
            // Moving focus onto the label fires the text box Leave while the text is still
            // present, so Leave does not switch pages; the switch happens below after the text is
            // cleared.
            labelCloseQuery.Focus();
            this.textBoxQueryContent.Text = "";
            this.treeViewSearchDisplay.Nodes.Clear();
            switchPage();

        }

        private void labelCloseQuery_MouseEnter(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = Resources.close_enter;

        }
        private void labelCloseQuery_MouseLeave(object sender, EventArgs e)
        {
            this.labelCloseQuery.Image = Resources.close_normal1;
        }

        /// <summary>
        /// Linear scan of the session's UA list by exact device id; used to keep UA devices out of
        /// the device tab.
        /// </summary>
        private bool isUADevice(string id)
        {
            for (int i = 0; i < this.m_globalParam.garnemexSession.UAList.Count; i++)
            {
                if (((GARNEMEX_Search_UAInfo)this.m_globalParam.garnemexSession.UAList[i]).szDevID == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 显示树形设备列表
        /// </summary>
        private void showPuList_tabPagePUTree()
        {
            this.treeViewPUList.Nodes.Clear();
            foreach (SelraRix.CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
            {
                // A device is left out when it is a UA device or when conferenceRight.findItem,
                // given its id, an empty name and zero, finds an entry.
                if (!isUADevice(pu.id) && (m_globalParam.conferenceRight.findItem(pu.id, "", 0) == null))
                {
                    TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.Pu);
                    node.Name = pu.id;
                    // The id part shown in brackets is the second underscore segment, or the whole
                    // id when there is none.
                    string[] strSplit = pu.id.Split('_');
                    string szId = string.Empty;
                    if (strSplit.Length < 2)
                    {
                        szId = pu.id;
                    }
                    else
                    {
                        szId = strSplit[1];
                    }
                    // "[|]" joins the name and the id part for the owner-draw handlers; for
                    // example name "Gate" and id "PU_7" give "Gate[|](7)", drawn as "Gate" in
                    // black followed by "(7)" in gray.
                    node.Text = string.Format("{0}[|]({1})", pu.Name, szId);
                    // pu是否在线
                    if (pu.onlineStatus)
                    {
                        // Tag holds 1 for online and 0 for offline, alongside the online and
                        // offline device icons.
                        node.ImageIndex = node.SelectedImageIndex = 0;
                        node.Tag = 1;
                    }
                    else
                    {
                        node.ImageIndex = node.SelectedImageIndex = 1;
                        node.Tag = 0;
                    }
                    this.treeViewPUList.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Brings the device tab up to date without clearing it: new devices are appended and
        /// existing ones only get their online state and icon updated. Only the UA filter is
        /// applied here, and nodes of devices no longer in PuList are kept.
        /// </summary>
        private void refreshPuList_tabPagePUTree()
        {
            foreach (SelraRix.CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
            {
                if (!isUADevice(pu.id))
                {
                    // Looks up a root node by Name equal to the device id; false keeps the search
                    // to the top level, where all device nodes live.
                    var node = treeViewPUList.Nodes.Find(pu.id, false);
                    if (node.Length <= 0)
                    {
                        TreeNodeUsrType treeNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.Pu);
                        treeNode.Name = pu.id;
                        string[] strSplit = pu.id.Split('_');
                        string szId = string.Empty;
                        if (strSplit.Length < 2)
                        {
                            szId = pu.id;
                        }
                        else
                        {
                            szId = strSplit[1];
                        }
                        treeNode.Text = string.Format("{0}[|]({1})", pu.Name, szId);
                        // pu是否在线
                        if (pu.onlineStatus)
                        {
                            treeNode.ImageIndex = treeNode.SelectedImageIndex = 0;
                            treeNode.Tag = 1;
                        }
                        else
                        {
                            treeNode.ImageIndex = treeNode.SelectedImageIndex = 1;
                            treeNode.Tag = 0;
                        }
                        this.treeViewPUList.Nodes.Add(treeNode);
                    }
                    else
                    {
                        // Only Tag and icon change; the node text keeps the name it was created
                        // with.
                        node[0].Tag = pu.onlineStatus ? 1 : 0;
                        node[0].ImageIndex = node[0].SelectedImageIndex = pu.onlineStatus ? 0 : 1;
                    }
                }
            }
        }

        /// <summary>
        /// Device notifications refresh the device tab in place, so existing checks are kept.
        /// </summary>
        public void onNotifyPu()
        {
            refreshPuList_tabPagePUTree();
        }

        /// <summary>
        /// Rebuilds the user tab from the directory groups and the current online records; any
        /// check marks on the old nodes are lost.
        /// </summary>
        public void loadUserList()
        {
            this.treeViewUserList.Nodes.Clear();
            for (int i = 0; i < this.m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                SelraRix.UserGroupInfo.GroupInfo group = (SelraRix.UserGroupInfo.GroupInfo)this.m_globalParam.userGroupInfo.m_groupList[i];
                // Updates are suspended per top-level group, so each group's subtree is added
                // without a redraw per node.
                this.treeViewUserList.BeginUpdate();
                this.addGroupNode(this.treeViewUserList.Nodes, group);
                this.treeViewUserList.EndUpdate();
            }
        }

        /// <summary>
        /// Builds the node for one directory group, fills it with child groups and users, and
        /// returns it. A group whose LinkGroup is set is added under parentNodes with its child
        /// groups nested inside it. Otherwise its child groups are added straight to parentNodes
        /// and the node itself is not added, which leaves its users outside the tree.
        /// </summary>
        private TreeNodeUsrType addGroupNode(TreeNodeCollection parentNodes, SelraRix.UserGroupInfo.GroupInfo group)
        {
            TreeNodeUsrType tn;

            // Only a group with id "Admin" (any case) becomes SuperGroup; the cascade check and
            // the selection walks treat that type as a leaf when it is not a root.
            if (group.id.Equals("Admin", StringComparison.CurrentCultureIgnoreCase))
            {
                tn = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.SuperGroup);
            }
            else
            {
                tn = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.UserGroup);
            }

            tn.Text = group.Name;
            tn.Name = group.id;
            tn.ImageIndex = tn.SelectedImageIndex = GROUP_IMAGE_IDX;

            // An empty group still gets a node, so it still shows as a childless group when
            // linked.
            if (group.childGroupList.Count > 0 || group.userList.Count > 0)
            {
                // 处理目录
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    SelraRix.UserGroupInfo.GroupInfo childGroup = (SelraRix.UserGroupInfo.GroupInfo)group.childGroupList[i];
                    // Recursion into child groups of unlinked groups passes the grandparent
                    // collection, so each unlinked level is skipped.
                    if (group.LinkGroup)
                    {
                        this.addGroupNode(tn.Nodes, childGroup);
                    }
                    else
                    {
                        this.addGroupNode(parentNodes, childGroup);
                    }
                }

                // 处理用户
                for (int j = 0; j < group.userList.Count; j++)
                {
                    SelraRix.UserGroupInfo.UserInfo user = (SelraRix.UserGroupInfo.UserInfo)group.userList[j];

                    // One account can have several online records, one per client, and each
                    // becomes its own node.
                    ArrayList onlineUserList = getOnlineUserListById(user.id);

                    // Online nodes go to the top of the group via Insert(0, ...), offline ones are
                    // appended, so online users list first.
                    if (onlineUserList.Count > 0)
                    {
                        addOnlineUserNode(tn.Nodes, onlineUserList);
                    }
                    else
                    {
                        addOfflineUserNode(tn.Nodes, user);
                    }
                }
            }

            // The built node is stored on the shared directory group object, replacing any node
            // saved by an earlier build.
            group.userTreeNode = tn;
            if (group.LinkGroup)
            {
                parentNodes.Add(tn);
            }

            return tn;
        }

        /// <summary>
        /// Returns every online record whose account equals userId under an ordinal, case-sensitive
        /// comparison, or an empty list when no records have arrived.
        /// </summary>
        private ArrayList getOnlineUserListById(string userId)
        {
            ArrayList list = new ArrayList();

            if (this.m_OnlineUserList == null)
            {
                return list;
            }

            foreach (GARNEMEX_UCFG_User_Online user in this.m_OnlineUserList)
            {
                // Unlike the other account checks in this form, this one is case-sensitive.
                if (user.sUserId.Equals(userId))
                {
                    list.Add(user);
                }
            }

            return list;
        }

        /// <summary>
        /// Adds one User node per online record, at the top of parentNodes. AddUser mode skips this
        /// operator's own client and clients already in the conference; SelectUser mode skips only
        /// the own client and marks the node online.
        /// </summary>
        private void addOnlineUserNode(TreeNodeCollection parentNodes, ArrayList onlineUserList)
        {
            foreach (GARNEMEX_UCFG_User_Online onlineUser in onlineUserList)
            {
                // A mode other than the two known values adds nothing.
                if (EFuncType == EFunctionType.AddUser)
                {
                    // 过滤掉已加入当前会议的cu用户（可申请的重复的）
                    User user = null;
                    if (this.m_currentConf != null && this.m_currentConf.userList != null)
                    {
                        foreach (User tempUser in this.m_currentConf.userList)
                        {
                            // Same three-field member match as onGetOnlineUserList: apply id,
                            // account name and device id.
                            if (tempUser.applyID == onlineUser.iApplierID
                                && onlineUser.sUserId.Equals(tempUser.cuUserName, StringComparison.CurrentCultureIgnoreCase)
                                && tempUser.id.Equals(onlineUser.szDevID, StringComparison.CurrentCultureIgnoreCase))
                            {
                                user = tempUser;
                                break;
                            }
                        }
                    }

                    // 不添加本cu用户
                    if (this.m_globalParam.currentUser != null
                        && onlineUser.sUserId.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                        && this.m_globalParam.garnemexSession.DefaultSession.cuId.Equals(onlineUser.szDevID, StringComparison.CurrentCultureIgnoreCase)
                        && onlineUser.iApplierID == this.m_globalParam.garnemexSession.DefaultSession.applyId
                        )
                    {
                        continue;
                    }

                    // 不添加会议中的用户
                    if ((user == null) || (this.m_globalParam.conferenceRight.findItem(user.id, user.cuUserName, user.PID) == null))
                    {
                        // Name carries the device id, whose "CU_" or "UA_" prefix addConfUser uses
                        // to read the record from Tag.
                        TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
                        node.Name = onlineUser.szDevID;

                        // BVSip_BVSipUser_Login接口可能会改变用户的user name与ip，
                        // 此处用online的user name（服务器net库user表中记录）获取基础数据user实体，获取用户名
                        string strTemp = string.Empty;
                        // The display name comes from the directory entry when one exists,
                        // otherwise an empty name is passed to the text builder.
                        UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(onlineUser.sUserId);
                        if (null != usrInfo)
                        {
                            strTemp = usrInfo.Name;
                        }
                        node.Text = User.GetCuTextFromIpUsrName_New(strTemp, onlineUser.sUserId, onlineUser.szAddr, true);
                        node.ImageIndex = node.SelectedImageIndex = USR_ONLINE_IMAGE_IDX;
                        node.Tag = onlineUser;

                        // Inserting at 0 places later records above earlier ones.
                        parentNodes.Insert(0, node);
                    }
                }
                else if (this.EFuncType == EFunctionType.SelectUser)
                {
                    // 不添加本cu用户
                    if (this.m_globalParam.currentUser != null
                        && onlineUser.sUserId.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                        && this.m_globalParam.garnemexSession.DefaultSession.cuId.Equals(onlineUser.szDevID, StringComparison.CurrentCultureIgnoreCase)
                        && onlineUser.iApplierID == this.m_globalParam.garnemexSession.DefaultSession.applyId
                        )
                    {
                        continue;
                    }

                    TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
                    node.Name = onlineUser.szDevID;
                    // BVSip_BVSipUser_Login接口可能会改变用户的user name与ip，
                    // 此处用online的user name（服务器net库user表中记录）获取基础数据user实体，获取用户名
                    string strTemp = string.Empty;
                    UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(onlineUser.sUserId);
                    if (null != usrInfo)
                    {
                        strTemp = usrInfo.Name;
                    }
                    node.Text = User.GetCuTextFromIpUsrName_New(strTemp, onlineUser.sUserId, onlineUser.szAddr, true);
                    node.ImageIndex = node.SelectedImageIndex = USR_ONLINE_IMAGE_IDX;
                    node.Tag = onlineUser;
                    // The only place that sets IsOnline; AddUser nodes keep it false even when
                    // online.
                    node.IsOnline = true;

                    parentNodes.Insert(0, node);
                }
            }
        }

        /// <summary>
        /// Adds an offline User node at the end of parentNodes with a placeholder record. In
        /// AddUser mode the user is skipped when conferenceRight.findItemByUserAccount finds the
        /// account.
        /// </summary>
        private void addOfflineUserNode(TreeNodeCollection parentNodes, UserGroupInfo.UserInfo user)
        {
            if (EFuncType == EFunctionType.AddUser)
            {
                // 过滤掉已加入当前会议的cu用户（可申请的重复的）
                if ((user != null) && (this.m_globalParam.conferenceRight.findItemByUserAccount(user.id) != null))
                {
                    return;
                }

                GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
                onlineUser.sUserId = user.id;
                // Every offline node shares the Name and device id "CU_", so addConfUser sends
                // "CU_" as the participant id with the account name.
                onlineUser.szDevID = "CU_";
                onlineUser.szAddr = "";

                TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
                node.Text = User.GetCuTextFromIpUsrName_New(user.Name, user.id, "", false);
                // Name is the placeholder, so several offline nodes in one group have the same
                // Name.
                node.Name = onlineUser.szDevID;
                node.ImageIndex = node.SelectedImageIndex = USR_OFFLINE_IMAGE_IDX;
                node.Tag = onlineUser;
                parentNodes.Add(node);
            }
            else if (this.EFuncType == EFunctionType.SelectUser)
            {
                GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
                onlineUser.sUserId = user.id;
                onlineUser.szDevID = "CU_";
                onlineUser.szAddr = "";

                TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
                node.Text = User.GetCuTextFromIpUsrName_New(user.Name, user.id, "", false);
                node.Name = onlineUser.szDevID;
                node.ImageIndex = node.SelectedImageIndex = USR_OFFLINE_IMAGE_IDX;
                node.Tag = onlineUser;
                parentNodes.Add(node);
            }
        }

        /// <summary>
        /// Gathers checked nodes from all three tabs for buttonOK_Click and addConfUser: top-level
        /// devices, User nodes from the user tree, and conference members from the other-conference
        /// tab.
        /// </summary>
        private ArrayList getAllSelectedNode()
        {
            ArrayList selectedNodeList = new ArrayList();

            // 添加设备节点
            foreach (TreeNode node in this.treeViewPUList.Nodes)
            {
                // Only root nodes are read, which is where the device tab puts every device.
                if (node.Checked)
                {
                    selectedNodeList.Add(node);
                }
            }

            // Each root group is walked by getSelectedUserNode, which collects checked User nodes
            // only.
            for (int i = 0; i < this.treeViewUserList.Nodes.Count; i++)
            {
                getSelectedUserNode(selectedNodeList, (TreeNodeUsrType)this.treeViewUserList.Nodes[i]);
            }

            foreach (TreeNodeUsrType confNode in treeViewGroupChatList.Nodes)
            {
                foreach (TreeNodeUsrType node in confNode.Nodes)
                {
                    // Members of another conference who are already in the current one are dropped
                    // here, so they count neither toward the limit nor toward the add.
                    if (node.Checked && !UserIsExistInCurrentConf(node))
                    {
                        selectedNodeList.Add(node);
                    }
                }
            }

            return selectedNodeList;
        }

        /// <summary>
        /// Same walk as getSelectedUserList but collects the nodes themselves, so callers can read
        /// both Name and Tag.
        /// </summary>
        private void getSelectedUserNode(ArrayList selectedNodes, TreeNodeUsrType groupNode)
        {
            if (groupNode.Nodes.Count > 0)
            {
                for (int i = 0; i < groupNode.Nodes.Count; i++)
                {
                    TreeNodeUsrType nodeUser = (TreeNodeUsrType)(groupNode.Nodes[i]);
                    if (nodeUser.Type == TreeNodeUsrType.UserNodeType.UserGroup)
                    {
                        if (nodeUser.Nodes.Count > 0)
                        {
                            getSelectedUserNode(selectedNodes, nodeUser);
                        }
                    }
                    else
                    {
                        if (nodeUser.Type == TreeNodeUsrType.UserNodeType.User && nodeUser.Checked)
                        {
                            // 选择了该节点
                            selectedNodes.Add(nodeUser);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the node's device, or the node's account for a User node, is already a
        /// member of the current conference. Both comparisons are ordinal and case-sensitive, and
        /// any other node type always gives false.
        /// </summary>
        private bool UserIsExistInCurrentConf(TreeNodeUsrType userNode)
        {
            if (this.m_currentConf != null && this.m_currentConf.userList != null)
            {
                foreach (User user in this.m_currentConf.userList)
                {
                    if (userNode.Type == TreeNodeUsrType.UserNodeType.Pu)
                    {
                        // A device node matches a member whose id equals the node Name.
                        if (userNode.Name.Equals(user.id))
                        {
                            // 在会议中已存在该用户
                            return true;
                        }
                    }
                    else if (userNode.Type == TreeNodeUsrType.UserNodeType.User)
                    {
                        GARNEMEX_UCFG_User_Online onlineUser = (GARNEMEX_UCFG_User_Online)userNode.Tag;
                        // A user node matches on account alone, so any client of that account in
                        // the conference counts as present.
                        if ((onlineUser.sUserId != null) && onlineUser.sUserId.Equals(user.cuUserName))
                        {
                            // 在会议中已存在该用户
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Shows copies of the matched nodes in the search tree, flat and without children.
        /// </summary>
        private void showSearchNodes(ArrayList searchNodes)
        {
            this.treeViewSearchDisplay.Nodes.Clear();

            foreach (TreeNodeUsrType node in searchNodes)
            {
                TreeNodeUsrType newNode = new TreeNodeUsrType(node.Type);
                newNode.Text = node.Text;
                newNode.ImageIndex = newNode.SelectedImageIndex = node.ImageIndex;
                newNode.Checked = node.Checked;
                // The copy keeps a reference to its source node in Tag, so
                // treeViewSearchDisplay_MouseClick can push check changes back to the real tab.
                newNode.Tag = node;
                this.treeViewSearchDisplay.Nodes.Add(newNode);
            }
        }
        /// <summary>
        /// 从设备列表中搜索
        /// </summary>
        /// <returns></returns>
        private ArrayList getSearchNodesFromPUList()
        {
            ArrayList searchNodeList = new ArrayList();

            // 添加设备节点
            foreach (TreeNode node in this.treeViewPUList.Nodes)
            {
                // Matches anywhere in the node text, case-insensitively, so the id part after
                // "[|]" is searched as well as the name.
                if (node.Text.IndexOf(textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    searchNodeList.Add(node);
                }
            }

            return searchNodeList;
        }
        /// <summary>
        /// 从全部用户中搜索
        /// </summary>
        /// <returns></returns>
        private ArrayList getSearchNodesFromUserList()
        {
            // Searches every User node in the user tab through getSearchUserNode, using the same
            // recursion rule as the selection walk.
            ArrayList searchNodeList = new ArrayList();
            for (int i = 0; i < this.treeViewUserList.Nodes.Count; i++)
            {
                getSearchUserNode(searchNodeList, (TreeNodeUsrType)this.treeViewUserList.Nodes[i]);
            }
            return searchNodeList;
        }

        private void getSearchUserNode(ArrayList selectedNodes, TreeNodeUsrType groupNode)
        {
            if (groupNode.Nodes.Count > 0)
            {
                for (int i = 0; i < groupNode.Nodes.Count; i++)
                {
                    TreeNodeUsrType nodeUser = (TreeNodeUsrType)(groupNode.Nodes[i]);
                    if (nodeUser.Type == TreeNodeUsrType.UserNodeType.UserGroup)
                    {
                        if (nodeUser.Nodes.Count > 0)
                        {
                            getSearchUserNode(selectedNodes, nodeUser);
                        }
                    }
                    else
                    {
                        // Group nodes themselves never match; only User nodes whose text contains
                        // the query are collected.
                        if (nodeUser.Type == TreeNodeUsrType.UserNodeType.User && nodeUser.Text.IndexOf(textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // 选择了该节点
                            selectedNodes.Add(nodeUser);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches members one level under each conference node; conference nodes themselves are
        /// not matched.
        /// </summary>
        private ArrayList getSearchNodesFromGroupChatList()
        {
            ArrayList searchNodeList = new ArrayList();
            foreach (TreeNodeUsrType confNode in treeViewGroupChatList.Nodes)
            {
                foreach (TreeNodeUsrType node in confNode.Nodes)
                {
                    if (node.Text.IndexOf(textBoxQueryContent.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        searchNodeList.Add(node);
                    }
                }
            }
            return searchNodeList;
        }

        /// <summary>
        /// Rebuilds the search results on every keystroke from the currently selected tab.
        /// </summary>
        private void textBoxQueryContent_TextChanged(object sender, EventArgs e)
        {
            // 当搜索框内容为空的时候，不显示
            if (this.textBoxQueryContent.Text == "")
            {
                this.treeViewSearchDisplay.Nodes.Clear();
                return;
            }
            // 根据当前页面的信息加入
            if (this.tabControlPUOrUserTree.SelectedTab == this.tabPagePUTree)
            {
                // Copied nodes keep their source icon index, so the search tree must use the same
                // image list as that tab: device and conference icons for the device and
                // conference tabs, user icons for the user tab.
                treeViewSearchDisplay.ImageList = imageListGroupChat;
                showSearchNodes(getSearchNodesFromPUList());
            }
            else if (this.tabControlPUOrUserTree.SelectedTab == this.tabPageUserTree)
            {
                treeViewSearchDisplay.ImageList = imageListGroupUser;
                showSearchNodes(getSearchNodesFromUserList());
            }
            else if (this.tabControlPUOrUserTree.SelectedTab == this.tabPageGroupChatTree)
            {
                treeViewSearchDisplay.ImageList = imageListGroupChat;
                showSearchNodes(getSearchNodesFromGroupChatList());
            }
        }

        /// <summary>
        /// Runs on any click inside the search tree, including clicks on the text.
        /// </summary>
        private void treeViewSearchDisplay_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewSearchDisplay.GetNodeAt(new Point(e.X, e.Y));
            if (node != null)
            {
                TreeNodeUsrType treeNode = (TreeNodeUsrType)node.Tag;
                // Copies the copy's check state back to the source node, which also fires that
                // tree's AfterCheck.
                treeNode.Checked = node.Checked;
            }
        }

        /// <summary>
        /// 设备列表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewPUList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text)) return;
            string splitOfNodeText = "[|]";
            char[] separatorOfNodeText = splitOfNodeText.ToCharArray();
            // The separator string is split into the three characters '[', '|' and ']', each a
            // separator, and empty entries are dropped. "Gate[|](7)" gives "Gate" and "(7)"; a
            // name that itself holds any of these characters splits into more parts.
            string[] splitOfStrs = e.Node.Text.Split(separatorOfNodeText, StringSplitOptions.RemoveEmptyEntries);
            Font editFont = treeViewPUList.Font;
            var sizeText = e.Graphics.MeasureString(splitOfStrs[0], editFont);
            PointF splitOfLeftFontLocation;
            // The text is centred vertically in the node row: with a row height of 20 and a text
            // height of 12, the top is 4 below the row top.
            splitOfLeftFontLocation = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            // With OwnerDrawText and nothing drawn otherwise, a device node whose text has no
            // separator shows no text.
            if (splitOfStrs.Length > 1)
            {
                e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                // The gray part starts at the measured width of the first part minus 5, closing
                // the gap left by MeasureString padding.
                e.Graphics.DrawString(splitOfStrs[1], editFont, Brushes.Gray,
                    new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
            }
        }
        /// <summary>
        /// 用户列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewUserList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text)) return;
            string splitOfNodeText = "[|]";
            char[] separatorOfNodeText = splitOfNodeText.ToCharArray();
            string[] splitOfStrs = e.Node.Text.Split(separatorOfNodeText, StringSplitOptions.RemoveEmptyEntries);
            Font editFont = treeViewUserList.Font;
            var sizeText = e.Graphics.MeasureString(splitOfStrs[0], editFont);
            PointF splitOfLeftFontLocation;
            splitOfLeftFontLocation = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            if (splitOfStrs.Length > 1)
            {
                // Two-part text is drawn only when the node's bounds are indented past its
                // parent's, so it skips any node whose bounds are not laid out under its parent.
                if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                    e.Graphics.DrawString(splitOfStrs[1], editFont, Brushes.Gray,
                        new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
                }
            }
            else
            {
                // Single-part text covers group nodes: a root is drawn when its bounds start at or
                // right of 0, a child when it is indented past its parent.
                if (null == e.Node.Parent && e.Node.Bounds.X >= 0)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                }

                if (null != e.Node.Parent && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                }
            }
        }

        private void treeViewSearchDisplay_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text)) return;
            string splitOfNodeText = "[|]";
            char[] separatorOfNodeText = splitOfNodeText.ToCharArray();
            string[] splitOfStrs = e.Node.Text.Split(separatorOfNodeText, StringSplitOptions.RemoveEmptyEntries);
            // Measures and draws with the device tree's font, whichever tab the results came from;
            // single-part text such as group-less names is not drawn.
            Font editFont = treeViewPUList.Font;
            var sizeText = e.Graphics.MeasureString(splitOfStrs[0], editFont);
            PointF splitOfLeftFontLocation;
            splitOfLeftFontLocation = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            if (splitOfStrs.Length > 1)
            {
                e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                e.Graphics.DrawString(splitOfStrs[1], editFont, Brushes.Gray,
                    new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
            }
        }

        /// <summary>
        /// Checking a UserGroup node sets every direct child to the same state; since each change
        /// raises AfterCheck again, nested UserGroup nodes pass it down the whole subtree.
        /// </summary>
        private void treeViewUserList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNodeUsrType checkNode = (TreeNodeUsrType)(e.Node);
            if (checkNode.Type == TreeNodeUsrType.UserNodeType.UserGroup)
            {
                for (int i = 0; i < checkNode.Nodes.Count; i++)
                {
                    // SuperGroup nodes do not cascade, because only the UserGroup type is tested
                    // above.
                    checkNode.Nodes[i].Checked = checkNode.Checked;
                }
            }
        }


        /// <summary>
        /// Appends two icons to imageListGroupChat at indices 15 and 16 for conference members, and
        /// appends the conference icon to imageListGroupUser.
        /// </summary>
        private void initialImageListGroupChat()
        {
            // Index 1 and 2 of the user list are the online and offline user icons, per the
            // designer keys.
            imageListGroupChat.Images.Add(imageListGroupUser.Images[1]);//在线用户
            imageListGroupChat.Images.Add(imageListGroupUser.Images[2]);//离线用户
            // This call adds to imageListGroupUser, not imageListGroupChat; the conference nodes
            // use CONF_IMAGE_IDX 14 from imageListGroupChat.
            imageListGroupUser.Images.Add(Resources.Conference_16);//会议
        }

        /// <summary>
        /// Fills the other-conference tab from the main conference tree, one node per conference
        /// except the current one; with no current conference nothing is added.
        /// </summary>
        private void LoadGroupChatList()
        {
            initialImageListGroupChat();
            treeViewGroupChatList.Nodes.Clear();

            // Only the children of the first root of that tree are read as conferences.
            TreeView treeView = m_globalParam.conferenceLeft.GetTreeView_Conference;
            if ((treeView != null) && (treeView.Nodes.Count > 0)
                && (treeView.Nodes[0] != null))
            {
                ConferenceLeft.ConferenceInfo confInfo;
                Conference.Conf conf;
                foreach (TreeNode node in treeView.Nodes[0].Nodes)
                {
                    // Each conference node must carry a ConferenceInfo in Tag; a non-Conf info
                    // gives null and is skipped below.
                    confInfo = node.Tag as ConferenceLeft.ConferenceInfo;
                    conf = confInfo.info as Conference.Conf;

                    // Excluding the current conference keeps its own members out of this tab.
                    if ((conf != null) && (m_currentConf != null) && !conf.id.Equals(m_currentConf.id))
                    {
                        AddGroupChatNode(conf);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one conference node with its device and client members, online members first;
        /// members of other types are left out.
        /// </summary>
        private void AddGroupChatNode(Conference.Conf conf)
        {
            TreeNodeUsrType confNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.Conf);
            confNode.Text = conf.name;
            confNode.Name = conf.id;
            // Conference nodes use the icon at 14 of imageListGroupChat, the list this tab draws
            // from.
            confNode.ImageIndex = confNode.SelectedImageIndex = CONF_IMAGE_IDX;

            foreach (User user in conf.userList)
            {
                if (user.type == User.Type.Pu)
                {
                    TreeNodeUsrType PuNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.Pu);
                    PuNode.Name = user.id;
                    // Same id split as the device tab, so a member id "PU_7" shows "(7)".
                    string[] strSplit = user.id.Split('_');
                    string szId = string.Empty;
                    if (strSplit.Length < 2)
                    {
                        szId = user.id;
                    }
                    else
                    {
                        szId = strSplit[1];
                    }

                    var pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, user.id);
                    if (null == pu)
                    {
                        PuNode.Text = string.Format("{0}[|]({1})", user.id, szId);
                    }
                    else
                    {
                        PuNode.Text = string.Format("{0}[|]({1})", pu.Name, szId);
                    }

                    // A non-zero status counts as online and is placed at the top; the rest are
                    // appended.
                    if (user.StatusCode != 0)
                    {
                        PuNode.ImageIndex = PuNode.SelectedImageIndex = CONF_PU_ONLINE_IMAGE_IDX;
                        confNode.Nodes.Insert(0, PuNode);
                    }
                    else
                    {
                        PuNode.ImageIndex = PuNode.SelectedImageIndex = CONF_PU_OFFLINE_IMAGE_IDX;
                        confNode.Nodes.Add(PuNode);
                    }
                }
                else if (user.type == User.Type.Client)
                {
                    // The member is rebuilt as an online record so addConfUser can read it from
                    // Tag like a user tab node; the member id becomes the device id and its stored
                    // address and apply id are kept.
                    GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
                    onlineUser.sUserId = user.cuUserName;
                    onlineUser.szDevID = user.id;
                    onlineUser.szAddr = user.cuIp;
                    onlineUser.iApplierID = user.applyID;

                    TreeNodeUsrType userNode = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
                    userNode.Text = getCuItemText(user);
                    // Name is the member id, whose prefix addConfUser uses to decide whether the
                    // node is added as a client.
                    userNode.Name = user.id;
                    userNode.Tag = onlineUser;

                    if (user.StatusCode != 0)
                    {
                        userNode.ImageIndex = userNode.SelectedImageIndex = CONF_USR_ONLINE_IMAGE_IDX;
                        confNode.Nodes.Insert(0, userNode);
                    }
                    else
                    {
                        userNode.ImageIndex = userNode.SelectedImageIndex = CONF_USR_OFFLINE_IMAGE_IDX;
                        confNode.Nodes.Add(userNode);
                    }
                }
            }

            treeViewGroupChatList.Nodes.Add(confNode);
        }

        /// <summary>
        /// Builds the display text for a client member: the directory name, "[|]", the account in
        /// parentheses and, when online, the address in angle brackets, for example
        /// "Ann[|](ann)&lt;cuIp&gt;".
        /// </summary>
        private string getCuItemText(User user)
        {
            string cuName = "";
            UserGroupInfo.UserInfo ugUser = this.m_globalParam.userGroupInfo.getUser(user.cuUserName);
            if (null != ugUser)
            {
                cuName = ugUser.Name;
            }
            else if (m_currentConf != null) // 服务器上在线的cu不属于该conf的linkgroup中包含的用户
            {
                // The fallback lookup is only tried when a current conference is set; with neither
                // lookup the name part is empty and the text begins with "[|]".
                UserGroupInfo.UserInfo info = m_globalParam.userGroupInfo.FindNotLinkUser(user.cuUserName);
                if (info != null)
                {
                    cuName = info.Name;
                }
            }
            // Online is any non-zero status code, as in AddGroupChatNode.
            if (user.StatusCode != 0)
            {
                return cuName + "[|](" + user.cuUserName + ")<" + user.cuIp + ">";
            }
            else
            {
                return cuName + "[|](" + user.cuUserName + ")";
            }
        }

        /// <summary>
        /// Same rules as the user tree handler: two-part member text is drawn only when indented
        /// past its parent, and conference names are drawn for roots at X 0 or more.
        /// </summary>
        private void treeViewGroupChatList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text)) return;
            string splitOfNodeText = "[|]";
            char[] separatorOfNodeText = splitOfNodeText.ToCharArray();
            string[] splitOfStrs = e.Node.Text.Split(separatorOfNodeText, StringSplitOptions.RemoveEmptyEntries);
            Font editFont = treeViewGroupChatList.Font;
            var sizeText = e.Graphics.MeasureString(splitOfStrs[0], editFont);
            PointF splitOfLeftFontLocation;
            splitOfLeftFontLocation = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - sizeText.Height) / 2);
            if (splitOfStrs.Length > 1)
            {
                if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                    e.Graphics.DrawString(splitOfStrs[1], editFont, Brushes.Gray,
                        new PointF(e.Node.Bounds.Left + sizeText.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - sizeText.Height) / 2));
                }
            }
            else
            {
                if (null == e.Node.Parent && e.Node.Bounds.X >= 0)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                }

                if (null != e.Node.Parent && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(splitOfStrs[0], editFont, Brushes.Black, splitOfLeftFontLocation);
                }
            }
        }

        /// <summary>
        /// Checking a conference node checks or clears all its members; member nodes have no
        /// children, so nothing cascades further.
        /// </summary>
        private void treeViewGroupChatList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNodeUsrType checkNode = (TreeNodeUsrType)(e.Node);
            if (checkNode.Type == TreeNodeUsrType.UserNodeType.Conf)
            {
                for (int i = 0; i < checkNode.Nodes.Count; i++)
                {
                    checkNode.Nodes[i].Checked = checkNode.Checked;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the three image lists created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tabControlPUOrUserTree and treeViewSearchDisplay share location and
        /// size so only one shows at a time, the flat treeView and the offline checkbox are hidden,
        /// and OK and Cancel carry dialog results so the dialog closes on either unless a handler
        /// resets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfAddUser));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxDisplayOfflineUser = new System.Windows.Forms.CheckBox();
            this.textBoxQueryContent = new System.Windows.Forms.TextBox();
            this.labelCloseQuery = new System.Windows.Forms.Label();
            this.treeViewSearchDisplay = new System.Windows.Forms.TreeView();
            this.tabControlPUOrUserTree = new System.Windows.Forms.TabControl();
            this.tabPageUserTree = new System.Windows.Forms.TabPage();
            this.treeViewUserList = new System.Windows.Forms.TreeView();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.tabPagePUTree = new System.Windows.Forms.TabPage();
            this.treeViewPUList = new System.Windows.Forms.TreeView();
            this.imageListGroupChat = new System.Windows.Forms.ImageList(this.components);
            this.tabPageGroupChatTree = new System.Windows.Forms.TabPage();
            this.treeViewGroupChatList = new System.Windows.Forms.TreeView();
            this.tabControlPUOrUserTree.SuspendLayout();
            this.tabPageUserTree.SuspendLayout();
            this.tabPagePUTree.SuspendLayout();
            this.tabPageGroupChatTree.SuspendLayout();
            base.SuspendLayout();
            this.buttonCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(391, 439);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(310, 439);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.treeView.CheckBoxes = true;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(12, 12);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(0xffff, 0);
            this.treeView.TabIndex = 2;
            this.treeView.Visible = false;
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageList.Images.SetKeyName(1, "ConfListener.png");
            this.checkBoxDisplayOfflineUser.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.checkBoxDisplayOfflineUser.Location = new System.Drawing.Point(2, 440);
            this.checkBoxDisplayOfflineUser.Name = "checkBoxDisplayOfflineUser";
            this.checkBoxDisplayOfflineUser.Size = new System.Drawing.Size(0, 0);
            this.checkBoxDisplayOfflineUser.TabIndex = 3;
            this.checkBoxDisplayOfflineUser.Text = "显示不在线用户";
            this.checkBoxDisplayOfflineUser.UseVisualStyleBackColor = true;
            this.checkBoxDisplayOfflineUser.Visible = false;
            this.checkBoxDisplayOfflineUser.CheckedChanged += new System.EventHandler(this.checkBoxDisplayOfflineUser_CheckedChanged);
            this.textBoxQueryContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.textBoxQueryContent.Location = new System.Drawing.Point(9, 12);
            this.textBoxQueryContent.Name = "textBoxQueryContent";
            this.textBoxQueryContent.Size = new System.Drawing.Size(0x1a5, 0x15);
            this.textBoxQueryContent.TabIndex = 4;
            this.textBoxQueryContent.Click += new System.EventHandler(this.textBoxQueryContent_Click);
            this.textBoxQueryContent.TextChanged += new System.EventHandler(this.textBoxQueryContent_TextChanged);
            this.textBoxQueryContent.Leave += new System.EventHandler(this.textBoxQueryContent_Leave);
            this.labelCloseQuery.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.labelCloseQuery.BackColor = System.Drawing.Color.White;
            this.labelCloseQuery.Image = Resources.close_normal1;
            this.labelCloseQuery.Location = new System.Drawing.Point(430, 12);
            this.labelCloseQuery.Name = "labelCloseQuery";
            this.labelCloseQuery.Size = new System.Drawing.Size(0x15, 0x15);
            this.labelCloseQuery.TabIndex = 5;
            this.labelCloseQuery.Click += new System.EventHandler(this.labelCloseQuery_Click);
            this.labelCloseQuery.MouseEnter += new System.EventHandler(this.labelCloseQuery_MouseEnter);
            this.labelCloseQuery.MouseLeave += new System.EventHandler(this.labelCloseQuery_MouseLeave);
            this.treeViewSearchDisplay.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
            this.treeViewSearchDisplay.CheckBoxes = true;
            this.treeViewSearchDisplay.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewSearchDisplay.ItemHeight = 20;
            this.treeViewSearchDisplay.Location = new System.Drawing.Point(9, 0x38);
            this.treeViewSearchDisplay.Name = "treeViewSearchDisplay";
            this.treeViewSearchDisplay.Size = new System.Drawing.Size(0x1c4, 0x16f);
            this.treeViewSearchDisplay.TabIndex = 6;
            this.treeViewSearchDisplay.Visible = false;
            this.treeViewSearchDisplay.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewSearchDisplay_DrawNode);
            this.treeViewSearchDisplay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewSearchDisplay_MouseClick);
            this.tabControlPUOrUserTree.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlPUOrUserTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
            this.tabControlPUOrUserTree.Controls.Add(this.tabPageUserTree);
            this.tabControlPUOrUserTree.Controls.Add(this.tabPagePUTree);
            this.tabControlPUOrUserTree.Controls.Add(this.tabPageGroupChatTree);
            this.tabControlPUOrUserTree.Location = new System.Drawing.Point(9, 0x38);
            this.tabControlPUOrUserTree.Name = "tabControlPUOrUserTree";
            this.tabControlPUOrUserTree.SelectedIndex = 0;
            this.tabControlPUOrUserTree.Size = new System.Drawing.Size(0x1c4, 0x16f);
            this.tabControlPUOrUserTree.TabIndex = 7;
            this.tabPageUserTree.Controls.Add(this.treeViewUserList);
            this.tabPageUserTree.Location = new System.Drawing.Point(4, 4);
            this.tabPageUserTree.Name = "tabPageUserTree";
            this.tabPageUserTree.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserTree.Size = new System.Drawing.Size(0x1bc, 0x155);
            this.tabPageUserTree.TabIndex = 0;
            this.tabPageUserTree.Text = "用户列表";
            this.tabPageUserTree.UseVisualStyleBackColor = true;
            this.treeViewUserList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewUserList.CheckBoxes = true;
            this.treeViewUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewUserList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUserList.ImageIndex = 0;
            this.treeViewUserList.ImageList = this.imageListGroupUser;
            this.treeViewUserList.ItemHeight = 20;
            this.treeViewUserList.Location = new System.Drawing.Point(3, 3);
            this.treeViewUserList.Name = "treeViewUserList";
            this.treeViewUserList.SelectedImageIndex = 0;
            this.treeViewUserList.Size = new System.Drawing.Size(0x1b6, 0x14f);
            this.treeViewUserList.TabIndex = 0;
            this.treeViewUserList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewUserList_AfterCheck);
            this.treeViewUserList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewUserList_DrawNode);
            this.imageListGroupUser.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListGroupUser.ImageStream");
            this.imageListGroupUser.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
            this.imageListGroupUser.Images.SetKeyName(1, "user_online.png");
            this.imageListGroupUser.Images.SetKeyName(2, "user_offline.png");
            this.imageListGroupUser.Images.SetKeyName(3, "ServerOnLine.png");
            this.imageListGroupUser.Images.SetKeyName(4, "ServerOffLine.png");
            this.tabPagePUTree.Controls.Add(this.treeViewPUList);
            this.tabPagePUTree.Location = new System.Drawing.Point(4, 4);
            this.tabPagePUTree.Name = "tabPagePUTree";
            this.tabPagePUTree.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePUTree.Size = new System.Drawing.Size(0x1bc, 0x155);
            this.tabPagePUTree.TabIndex = 1;
            this.tabPagePUTree.Text = "设备列表";
            this.tabPagePUTree.UseVisualStyleBackColor = true;
            this.treeViewPUList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewPUList.CheckBoxes = true;
            this.treeViewPUList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPUList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPUList.ImageIndex = 0;
            this.treeViewPUList.ImageList = this.imageListGroupChat;
            this.treeViewPUList.ItemHeight = 20;
            this.treeViewPUList.Location = new System.Drawing.Point(3, 3);
            this.treeViewPUList.Name = "treeViewPUList";
            this.treeViewPUList.SelectedImageIndex = 0;
            this.treeViewPUList.Size = new System.Drawing.Size(0x1b6, 0x14f);
            this.treeViewPUList.TabIndex = 0;
            this.treeViewPUList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPUList_DrawNode);
            this.imageListGroupChat.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListGroupChat.ImageStream");
            this.imageListGroupChat.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupChat.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListGroupChat.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListGroupChat.Images.SetKeyName(2, "AudioInOffline.png");
            this.imageListGroupChat.Images.SetKeyName(3, "AudioInOnline.png");
            this.imageListGroupChat.Images.SetKeyName(4, "AudioOutOffline.png");
            this.imageListGroupChat.Images.SetKeyName(5, "AudioOutOnline.png");
            this.imageListGroupChat.Images.SetKeyName(6, "ConfAdmin.png");
            this.imageListGroupChat.Images.SetKeyName(7, "ConfCreater.png");
            this.imageListGroupChat.Images.SetKeyName(8, "ConfListener.png");
            this.imageListGroupChat.Images.SetKeyName(9, "ConfSpeaker.png");
            this.imageListGroupChat.Images.SetKeyName(10, "ConfStop.png");
            this.imageListGroupChat.Images.SetKeyName(11, "ConfAdminOffline.png");
            this.imageListGroupChat.Images.SetKeyName(12, "ConfCreaterOffline.png");
            this.imageListGroupChat.Images.SetKeyName(13, "ConfListenerOffline.png");
            this.imageListGroupChat.Images.SetKeyName(14, "Conference_16.png");
            this.tabPageGroupChatTree.Controls.Add(this.treeViewGroupChatList);
            this.tabPageGroupChatTree.Location = new System.Drawing.Point(4, 4);
            this.tabPageGroupChatTree.Name = "tabPageGroupChatTree";
            this.tabPageGroupChatTree.Size = new System.Drawing.Size(0x1bc, 0x155);
            this.tabPageGroupChatTree.TabIndex = 2;
            this.tabPageGroupChatTree.Text = "集群列表";
            this.tabPageGroupChatTree.UseVisualStyleBackColor = true;
            this.treeViewGroupChatList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewGroupChatList.CheckBoxes = true;
            this.treeViewGroupChatList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewGroupChatList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewGroupChatList.ImageIndex = 0;
            this.treeViewGroupChatList.ImageList = this.imageListGroupChat;
            this.treeViewGroupChatList.ItemHeight = 20;
            this.treeViewGroupChatList.Location = new System.Drawing.Point(0, 0);
            this.treeViewGroupChatList.Name = "treeViewGroupChatList";
            this.treeViewGroupChatList.SelectedImageIndex = 0;
            this.treeViewGroupChatList.Size = new System.Drawing.Size(0x1bc, 0x155);
            this.treeViewGroupChatList.TabIndex = 0;
            this.treeViewGroupChatList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGroupChatList_AfterCheck);
            this.treeViewGroupChatList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewGroupChatList_DrawNode);
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new System.Drawing.Size(0x1d7, 0x1d9);
            base.Controls.Add(this.tabControlPUOrUserTree);
            base.Controls.Add(this.treeViewSearchDisplay);
            base.Controls.Add(this.labelCloseQuery);
            base.Controls.Add(this.textBoxQueryContent);
            base.Controls.Add(this.checkBoxDisplayOfflineUser);
            base.Controls.Add(this.treeView);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.MinimumSize = new System.Drawing.Size(0x139, 0x1e1);
            base.Name = "FormConfAddUser";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加用户";
            base.TopMost = true;
            base.Load += new System.EventHandler(this.FormConfAddUser_Load);
            this.tabControlPUOrUserTree.ResumeLayout(false);
            this.tabPageUserTree.ResumeLayout(false);
            this.tabPagePUTree.ResumeLayout(false);
            this.tabPageGroupChatTree.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
