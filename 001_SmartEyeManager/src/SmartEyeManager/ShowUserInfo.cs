/*
 * Shows one user's account details and permissions, lets the operator edit them, and sends the
 * result to the server. showUserInfo fills the controls from a UserInfo and builds the department
 * tree from the logged-in user's group. Edits to the text boxes, check boxes, PTZ level or
 * department tree enable the apply button. The device-permission tab passes snapshots of its trees
 * back through getManagerTreeChangeDate and getBrowseTreeChangeDate. On apply, buttonConfig_Click
 * copies the form into m_userInfo and builds a GARNEMEX_UCFG_UserInfo whose resource array sits in
 * unmanaged memory, taken from those snapshots when present or else from the stored resource list,
 * then hands it to netCmdSender; showUserInfo must run before any handler that reads m_userInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager
{
    public partial class ShowUserInfo : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Back colour that marks group-level resource nodes in the device trees. GetUserResource
        /// and AddResourceToList with group false skip nodes of this colour; AddResourceToList with
        /// group true takes only them.
        /// </summary>
        private System.Drawing.Color GROUP_RESOURCE_COLOR = System.Drawing.Color.Chocolate;
        /// <summary>
        /// The user being shown, set by showUserInfo. setUserInfo writes form values into this same
        /// object in place, and the resource and apply handlers read it.
        /// </summary>
        private UserGroupInfo.UserInfo m_userInfo;
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Department name captured when the user was loaded; put back into textBoxUserGroup when a
        /// department node is unchecked.
        /// </summary>
        private string m_initGroupText = "";
        /// <summary>
        /// While true, TextChanged does not enable the apply button, so code that fills the boxes
        /// can set it to avoid a false "modified" state. The first key press in any bound text box
        /// clears it, and from then on every text change enables the button.
        /// </summary>
        public bool bAutoShow;

        public ShowUserInfo(ManagerGlobalParam global)
        {
            m_globalParam = global;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Created here so showUserInfo and the snapshot setters can call Clear on them without
            // null checks.
            m_configDeviceTree = new ArrayList();
            m_browseDeviceTree = new ArrayList();
        }

        /// <summary>
        /// Builds the node for one group (key = group id, Tag = the GroupInfo) and recurses into
        /// its children. Only groups with LinkGroup true are attached to the tree: their children
        /// nest under their node, while children of a group with LinkGroup false go straight into
        /// parentNodes, taking the group's place. Example: A (linked) holding B (not linked)
        /// holding C (linked) gives A with C directly under it; B's node is built and stored in
        /// userTreeNode but never added.
        /// </summary>
        private TreeNode addGroupNode(TreeNodeCollection parentNodes, UserGroupInfo.GroupInfo group)
        {
            TreeNode node = new TreeNode();
            node.Text = group.Name;
            node.Name = group.id;
            node.Tag = group;

            if (group.childGroupList.Count > 0)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    UserGroupInfo.GroupInfo childGroup = (UserGroupInfo.GroupInfo)group.childGroupList[i];
                    if (group.LinkGroup)
                    {
                        addGroupNode(node.Nodes, childGroup);
                    }
                    else
                    {
                        addGroupNode(parentNodes, childGroup);
                    }
                }
            }

            group.userTreeNode = node;

            if (group.LinkGroup)
            {
                parentNodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Rebuilds the department tree from scratch on each call. A user in the group with id
        /// "Admin" sees every group in the global m_groupList as roots; any other user sees only
        /// the subtree of their own group.
        /// </summary>
        private void getUserGroupListByUser(UserGroupInfo.UserInfo user)
        {
            if (user.groupInfo.id.Equals("Admin"))
            {
                treeViewUserGroupList.Nodes.Clear();   //先清空树

                for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
                {
                    addGroupNode(treeViewUserGroupList.Nodes,
                         (UserGroupInfo.GroupInfo)m_globalParam.userGroupInfo.m_groupList[i]);

                }

            }
            else
            {
                treeViewUserGroupList.Nodes.Clear();

                UserGroupInfo.GroupInfo rootGroup = user.groupInfo;
                addGroupNode(treeViewUserGroupList.Nodes, rootGroup);

            }
        }

        /// <summary>
        /// Loads a user into the form. The device-permission pages and both snapshots are cleared
        /// first, so trees from the previous user cannot feed GetUserResource. Assigning the text
        /// boxes below raises TextChanged, so the apply button stays disabled after loading only if
        /// bAutoShow is true.
        /// </summary>
        public void showUserInfo(UserGroupInfo.UserInfo ui)
        {
            //清除权限配置的数据
            m_globalParam.globalPage.deviceAuth.clearTabPages_DeviceAuth(tabControlUserInfo);
            m_configDeviceTree.Clear();
            m_browseDeviceTree.Clear();

            buttonConfig.Enabled = false;

            m_userInfo = ui;
            textBoxUserId.Text = ui.id;
            checkBoxGroupManage.Checked = ui.groupAdmin;
            checkBoxUserManage.Checked = ui.userAdmin;
            checkBoxDeviceManage.Checked = ui.deviceAdmin;
            checkBoxDeviceAllocate.Checked = ui.deviceAssign;

            checkBoxNRUPermission.Checked = ui.NRU;
            checkBoxVTDUPermission.Checked = ui.VTDU;
            checkBoxAlarmLinkagePermission.Checked = ui.alarmLinkage;
            checkBoxelEctricFencePermission.Checked = ui.electricFence;

            // The logged-in user viewing their own record gets the permission controls disabled
            // and no device-permission tab, unless their group is "Admin"; every other case gets
            // the tab and enabled controls.
            if (ui.id.Equals(m_globalParam.config.LoginUsrName) && !ui.groupInfo.id.Equals("Admin"))
            {
                EnabelAuthCheck(false);
            }
            else
            {
                m_globalParam.globalPage.deviceAuth.addTabPages_DeviceAuth(tabControlUserInfo, UserControlManagerType.USERINFO);

                EnabelAuthCheck(true);
            }
            // Each load resets password editing: box unchecked and both fields emptied.
            checkBoxModPasswd.Checked = false;
            textBoxPassword.Text = "";
            textBoxConfirmPassword.Text = "";
            textBoxUserName.Text = ui.name;
            textBoxPhone.Text = ui.phone;
            textBoxEmail.Text = ui.email;
            textBoxUserPosition.Text = ui.position;
            if (ui.groupInfo != null)
            {
                string name = "";
                GetPreGroupName(ui.groupInfo, ref name);
                // The chained assignment shows the group name and keeps it for later restore;
                // CurrentUserGroup starts as the user's own group, so apply sends it unchanged
                // unless a department node is picked.
                textBoxUserGroup.Text = m_initGroupText = ui.groupInfo.Name;
                CurrentUserGroup = ui.groupInfo;
            }
            else
            {
                textBoxUserGroup.Text = "";
            }

            // The department choices come from the logged-in account, not from the user being
            // shown, so what can be picked depends on who is operating.
            UserGroupInfo.UserInfo loginUser = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            getUserGroupListByUser(loginUser);

            textBoxAllocator.Text = ui.createrId;
            // Clamped because assigning a NumericUpDown Value above Maximum (63 here) throws
            // ArgumentOutOfRangeException; a stored level of 100 shows as 63.
            numericUpDownPtzLevel.Value = Math.Min(ui.ptzLevel, numericUpDownPtzLevel.Maximum);

            textBoxDescription.Text = ui.description;
        }

        /// <summary>
        /// Builds the full department path by walking parentInfo upwards and prepending each name
        /// with " / " between. Example: "Team" under "Dept" under "HQ" yields "Team", then " /
        /// Team", then "Dept / Team", then "HQ / Dept / Team". A null group leaves name unchanged.
        /// </summary>
        private void GetPreGroupName(UserGroupInfo.GroupInfo parentGroup,ref string name)
        {
            if (parentGroup != null)
            {
                name = name.Insert(0, parentGroup.Name);

                if (parentGroup.parentInfo != null)
                {
                    name = name.Insert(0, " / ");
                    GetPreGroupName(parentGroup.parentInfo,ref name);
                }
            }
        }

        /// <summary>
        /// Opens a modal list of the user's own resources, with the group's resources added
        /// separately; it reads m_userInfo and its groupInfo, so a user must have been shown first.
        /// </summary>
        private void buttonResourceInfo_Click(object sender, EventArgs e)
        {
            ShowResource showResource = new ShowResource(m_userInfo.resourceList, m_globalParam, m_userInfo.noPermissionPu);
            showResource.addGroupResource(m_userInfo.groupInfo.resourceList, m_userInfo.groupInfo.noPermissionPu);
            showResource.StartPosition = FormStartPosition.CenterParent;
            showResource.ShowDialog();
        }

        /// <summary>
        /// Language strings and fonts are applied once the control is loaded and its child controls
        /// exist.
        /// </summary>
        private void ShowUserInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Passes the whole control to MultiLanguage; virtual so a derived control can extend it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Each time the device-permission page (owned by globalPage.deviceAuth and added in
        /// showUserInfo) is selected, it is given the current user so it can add group resources.
        /// </summary>
        private void tabControlUserInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlUserInfo.SelectedTab == m_globalParam.globalPage.deviceAuth.tabPageDeviceAuth)
            {
                m_globalParam.globalPage.deviceAuth.addGroupResource(m_userInfo);
            }
        }

        private void textBoxUserInfo_TextChanged(object sender, EventArgs e)
        {
            if (!bAutoShow)
            {
                buttonConfig.Enabled = true;
            }
        }

        private void textBoxUserInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key typed by the operator ends the suppression, so later TextChanged events
            // enable the apply button.
            bAutoShow = false;
        }

        /// <summary>
        /// Copies the account flags and text fields from the form into the shared m_userInfo object
        /// in place.
        /// </summary>
        private void setUserInfo()
        {
            m_userInfo.id = textBoxUserId.Text;
            m_userInfo.groupAdmin = checkBoxGroupManage.Checked;
            m_userInfo.userAdmin = checkBoxUserManage.Checked;
            m_userInfo.deviceAdmin = checkBoxDeviceManage.Checked;
            m_userInfo.deviceAssign = checkBoxDeviceAllocate.Checked;

            m_userInfo.NRU = checkBoxNRUPermission.Checked;
            m_userInfo.VTDU = checkBoxVTDUPermission.Checked;
            m_userInfo.alarmLinkage = checkBoxAlarmLinkagePermission.Checked;
            m_userInfo.electricFence = checkBoxelEctricFencePermission.Checked;

            m_userInfo.name = textBoxUserName.Text;
            m_userInfo.phone = textBoxPhone.Text;
            m_userInfo.email = textBoxEmail.Text;
            m_userInfo.position = textBoxUserPosition.Text;

        }

        /// <summary>
        /// Returns the typed password only when both boxes match, otherwise an empty string.
        /// Example: "abc" and "abd" give ""; two empty boxes also give "".
        /// </summary>
        public string Password
        {
            get
            {
                if (textBoxPassword.Text.Equals(textBoxConfirmPassword.Text))
                {
                    return textBoxPassword.Text;
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Merges one device node from the browse tree into deviceList, matched by sPuID against
        /// the node's Name. Unchecked device nodes are ignored. Channel node names must be decimal
        /// integers, since int.Parse throws otherwise. The group flag chooses whether only own
        /// channels or only group-coloured channels are taken.
        /// </summary>
        private void AddResourceToList(CustomControls.TriStateTreeNode TriNode, ref ArrayList deviceList, bool group = false)
        {
            if (TriNode == null || deviceList == null)
            {
                return;
            }

            if (TriNode.CheckState == CheckState.Unchecked) //如果上级节点都不打勾，就不需要添加
            {
                return;
            }

            bool bFind = false;
            for (int i = 0; i < deviceList.Count; i++)
            {
                GARNEMEX_UCFG_Resource rsc = (GARNEMEX_UCFG_Resource)deviceList[i];

                // Entry already present, typically added with config 1 by the config pass of
                // GetUserResource: its channel flags are rebuilt from this node. Example: channels
                // "0" and "2" checked give channel[0] = 1 and channel[2] = 1, all others 0.
                if (rsc.sPuID.Equals(TriNode.Name))
                {

                    rsc.szPermissions.channel = new byte[64];

                    for (int ii = 0; ii < TriNode.Nodes.Count; ii++)
                    {
                        CustomControls.TriStateTreeNode channelNode = TriNode.Nodes[ii] as CustomControls.TriStateTreeNode;
                        if (channelNode != null)
                        {
                            if (!group)
                            {
                                if (channelNode != null && channelNode.Checked && channelNode.BackColor != GROUP_RESOURCE_COLOR) //打勾的节点
                                {
                                    int chNo = int.Parse(channelNode.Name);
                                    if (chNo >= 0 && chNo < 63)
                                    {
                                        rsc.szPermissions.channel[chNo] = 1;
                                    }
                                }
                            }
                            else
                            {
                                if (channelNode != null && channelNode.Checked && channelNode.BackColor == GROUP_RESOURCE_COLOR) //打勾的节点
                                {
                                    int chNo = int.Parse(channelNode.Name);
                                    if (chNo >= 0 && chNo < 63)
                                    {
                                        rsc.szPermissions.channel[chNo] = 1;
                                    }
                                }

                            }

                        }
                    }

                    // Stored back at index i so the list holds the updated permissions.
                    deviceList[i] = rsc; //修改设备权限
                    bFind = true;
                    break;
                }
            }

            // Device not in the list yet: a browse-only entry (config 0) is built from the
            // device's own checked channels, skipping group-coloured ones.
            if (!bFind) //如果列表中找不到，则新建一个
            {
                GARNEMEX_UCFG_Resource rsc = new GARNEMEX_UCFG_Resource();
                bool bReadChannel = false;

                rsc.sPuID = TriNode.Name;
                rsc.szPermissions = new AAA_PUPermissions();
                rsc.szPermissions.config = 0;
                rsc.szPermissions.iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(AAA_PUPermissions));
                rsc.szPermissions.channel = new byte[64];

                for (int ii = 0; ii < TriNode.Nodes.Count; ii++)
                {
                    CustomControls.TriStateTreeNode channelNode = TriNode.Nodes[ii] as CustomControls.TriStateTreeNode;
                    if (channelNode != null && channelNode.Checked && channelNode.BackColor != GROUP_RESOURCE_COLOR)
                    {
                        int chNo = int.Parse(TriNode.Nodes[ii].Name);
                        if (chNo >= 0 && chNo < 64)
                        {
                            rsc.szPermissions.channel[chNo] = 1;
                            bReadChannel = true;
                        }
                    }
                }

                if (bReadChannel) //和服务器约定，如果配置权限，浏览权限都不选时，则表示没有该资源
                {
                    deviceList.Add(rsc); //添加设备权限
                }

            }

        }
        /// <summary>
        /// 把界面上的权限信息转化成资源列表结构体
        /// </summary>
        /// <returns>返回资源列表结构体数量</returns>
        private int GetUserResource2(ref IntPtr resPt)
        {
            // Fallback when no tree snapshots exist: marshals the stored resourceList into one
            // contiguous unmanaged block, one GARNEMEX_UCFG_Resource per entry, with config from
            // resInfo.config and per-channel browse flags. Returns 0 and leaves resPt untouched
            // when there is no user or no resources. Example: 3 resources give a block of 3 ×
            // SizeOf(GARNEMEX_UCFG_Resource) bytes, with iptr advancing one struct size per entry.
            if (m_userInfo == null || m_userInfo.resourceList.Count == 00)
            {
                return 0;
            }
            //先申请内存空间，把采集的数据按照一定顺序放入内存空间
            resPt = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * m_userInfo.resourceList.Count);
            IntPtr iptr = resPt;//用来累加的

            GARNEMEX_UCFG_Resource tempRes;
            foreach (UserGroupInfo.ResourceInfo resInfo in m_userInfo.resourceList)
            {
                tempRes = new GARNEMEX_UCFG_Resource();
                tempRes.sPuID = resInfo.puId;
                tempRes.szPermissions.config = resInfo.config ? (byte)1 : (byte)0;
                tempRes.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                tempRes.szPermissions.channel = new byte[64];

                for (int i = 0; i < resInfo.channel.Count; i++)
                {
                    UserGroupInfo.ChannelPermission chPmn = (UserGroupInfo.ChannelPermission)resInfo.channel[i];
                    if (chPmn.channelNo >= 0 && chPmn.channelNo < 63)
                    {
                        tempRes.szPermissions.channel[chPmn.channelNo] = chPmn.browse ? (byte)1 : (byte)0;
                    }
                }

                // fDeleteOld is false because the target is fresh AllocHGlobal memory holding no
                // earlier structure whose contents would need freeing.
                Marshal.StructureToPtr(tempRes, iptr, false);
                iptr += System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));

            }

            // The block stays allocated after return; the caller keeps the pointer in pResource of
            // the outgoing struct.
            return m_userInfo.resourceList.Count;
        }
        /// <summary>
        /// 设置该用户的设备列表结构体
        /// </summary>
        /// <param name="resPt"></param>
        /// <returns>返回根据界面设置的设备列表结构体项数</returns>
        private int GetUserResource(ref IntPtr resPt)
        {
            // Builds the resource list from the tree snapshots in two passes. First, each checked
            // top-level config node that is not group-coloured becomes an entry with config 1.
            // Then each browse device node that is checked or indeterminate is merged by
            // AddResourceToList. Example: device D checked in the config tree with channels 1 and
            // 3 checked in the browse tree gives one entry with config 1, channel[1] = 1 and
            // channel[3] = 1.
            ArrayList tempResourceList = new ArrayList();

            for (int i = 0; i < m_configDeviceTree.Count; i++)
            {
                TreeNode Node = (TreeNode)(m_configDeviceTree[i]);
                CustomControls.TriStateTreeNode TriNode = (m_configDeviceTree[i] as TreeNode) as CustomControls.TriStateTreeNode;
                if (TriNode.Checked && Node.BackColor != GROUP_RESOURCE_COLOR)//第一层节点
                {
                    GARNEMEX_UCFG_Resource rsc = new GARNEMEX_UCFG_Resource();
                    rsc.sPuID = Node.Name;
                    rsc.szPermissions = new AAA_PUPermissions();
                    rsc.szPermissions.config = 1;
                    rsc.szPermissions.iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(AAA_PUPermissions));
                    tempResourceList.Add(rsc);
                }
            }

            for (int i = 0; i < m_browseDeviceTree.Count; i++)
            {
                CustomControls.TriStateTreeNode Node = (CustomControls.TriStateTreeNode)(m_browseDeviceTree[i]);
                CheckState cs = Node.CheckState;

                if (cs != CheckState.Unchecked)
                {
                    AddResourceToList(Node, ref tempResourceList);
                }
            }

            // Entries are copied back to back in list order; the returned count becomes iResource
            // so the reader knows how many structs follow pResource.
            resPt = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * tempResourceList.Count);
            IntPtr iptr = resPt;//用来累加的
            foreach (GARNEMEX_UCFG_Resource tempRes in tempResourceList)
            {
                Marshal.StructureToPtr(tempRes, iptr, false);
                iptr += System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }

            return tempResourceList.Count;
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            //判断是否连接
            if (m_globalParam.garnemexSession.DefaultSession == null || !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            // setUserInfo writes the form into m_userInfo before the lookups and checks below, so
            // those values are already stored when any of the later returns is taken.
            setUserInfo();

            // The stored user matching the id (a read-only box) supplies the command data and the
            // "Admin" test further down.
            UserGroupInfo.UserInfo uf = m_globalParam.userGroupInfo.getUser(m_userInfo.id);
            if (uf == null)
            {
                return;
            }

            if (uf.id.Equals(m_globalParam.config.LoginUsrName))
            {
                //不允许修改自身的权限
                string messageString = SelraRix.MultiLanguage.ConvertString2("ModResource", "不可修改自己的资源");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(messageString), CuToInterface.SHOW_MSG_TYPE.MSGBOX_TYPE_ERROR);
                return;

            }

            // A mismatch only blocks the send when a password change was asked for.
            if (checkBoxModPasswd.Checked && !textBoxPassword.Text.Equals(textBoxConfirmPassword.Text))
            {
                SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "两次输入密码不一致"), MessageBoxIcon.Error , MessageBoxButtons.OK);
                return;
            }

            //构建结构体并拷贝数据
            GARNEMEX_UCFG_UserInfo userInfo = new GARNEMEX_UCFG_UserInfo();
            //创建设定用户信息的命令
            NetworkCmdSend.NetCommand userInfoCommand = new NetworkCmdSend.NetCommand();

            userInfoCommand.commandOper = -1;    //表示同步指令
            userInfoCommand.commandType = 139268;
            userInfoCommand.commandData = uf;
            userInfoCommand.sendFunction = m_globalParam.userGroupInfo.modifyUserInfoProc;

            // Each permission is packed as a byte 0 or 1; the PTZ level comes from the numeric
            // control, whose maximum of 63 fits in a byte.
            userInfo.sId = m_userInfo.id;
            userInfo.szSysadmin.devadmin = (byte)(checkBoxDeviceManage.Checked ? 1 : 0);
            userInfo.szSysadmin.devassign = (byte)(checkBoxDeviceAllocate.Checked ? 1 : 0);
            userInfo.szSysadmin.useradmin = (byte)(checkBoxUserManage.Checked ? 1 : 0);
            userInfo.szSysadmin.groupadmin = (byte)(checkBoxGroupManage.Checked ? 1 : 0);
            userInfo.szSysadmin.ptz = (byte)(numericUpDownPtzLevel.Value);
            userInfo.szSysadmin.NRU = (byte)(checkBoxNRUPermission.Checked ? 1 : 0);
            userInfo.szSysadmin.VTDU = (byte)(checkBoxVTDUPermission.Checked ? 1 : 0);
            userInfo.szSysadmin.alarmLinkage = (byte)(checkBoxAlarmLinkagePermission.Checked ? 1 : 0);
            userInfo.szSysadmin.electricFence = (byte)(checkBoxelEctricFencePermission.Checked ? 1 : 0);
            userInfo.sName = textBoxUserName.Text;
            userInfo.sPhone = textBoxPhone.Text;
            userInfo.sEmail = textBoxEmail.Text;
            userInfo.sPosition = textBoxUserPosition.Text;
            userInfo.sDescription = textBoxDescription.Text;

            // Without the check box, bSetPasswd keeps its default and no password is sent; with
            // it, the boxes are already known to match, so Password returns the typed text.
            if (checkBoxModPasswd.Checked)
            {
                userInfo.bSetPasswd = 1;
                userInfo.sPasswd = Password;
            }
            
            // Either the department picked in the tree or the user's original group restored by
            // treeViewUserGroupList_MouseClick.
            userInfo.sGroupId = CurrentUserGroup.id;

            if (m_userInfo.createrId != null && m_userInfo.createrId != "")
            {
                userInfo.sAllocateId = m_userInfo.createrId;
            }

            //Create Device List. 如果是管理员用户，不需要设置用户的设备权限结构体
            if (uf.groupInfo.id.Equals("Admin"))
            {
                // Users in the "Admin" group send no resource array.
                userInfo.iResource = 0;
                userInfo.pResource = IntPtr.Zero;
            }
            else
            {
                //判断是否浏览树和配置树选中状态，是否全部为非选中状态
                if (m_configDeviceTree.Count == 0 && m_browseDeviceTree.Count == 0)
                {
                    // No snapshots since the last showUserInfo means the device trees were not
                    // changed, so the stored resources are resent; otherwise the current tree
                    // state is used.
                    userInfo.iResource = (UInt32)GetUserResource2(ref userInfo.pResource);
                }
                else
                {
                    userInfo.iResource = (UInt32)GetUserResource(ref userInfo.pResource);
                }
            }

            buttonConfig.Enabled = true; //刷新

            //动态创建指令内存
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo)); //关闭连接时再做释放使用
            // Copies the whole struct, including the pResource pointer, into an unmanaged block
            // that becomes the command's userData.
            Marshal.StructureToPtr(userInfo, ptr, false);
            userInfoCommand.userData = ptr;
            //发送指令
            m_globalParam.netCmdSender.sendCmdImmediate(userInfoCommand);
            // Disabled after handing off the command, so the next edit must enable it again.
            buttonConfig.Enabled = false; //刷新
        }

        /// <summary>
        /// The password boxes are editable only while password change is checked.
        /// </summary>
        private void checkBoxModPasswd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxModPasswd.Checked)
            {
                textBoxPassword.ReadOnly = false;
                textBoxConfirmPassword.ReadOnly = false;
            }
            else
            {
                textBoxPassword.ReadOnly = true;
                textBoxConfirmPassword.ReadOnly = true;
            }
        }

        /// <summary>
        /// Snapshots of the top-level nodes of the device-permission config and browse trees. They
        /// hold references to the live TreeNode objects, so check states are read when
        /// GetUserResource runs, not when the snapshot is taken.
        /// </summary>
        ArrayList m_configDeviceTree;
        ArrayList m_browseDeviceTree;
        /// <summary>
        /// Replaces the config snapshot with the nodes of source and marks the form modified.
        /// </summary>
        internal void getManagerTreeChangeDate(TreeNodeCollection source)
        {
            m_configDeviceTree.Clear();
            buttonConfig.Enabled = true;
            backupTreeViewNode(source, m_configDeviceTree);
        }
        /// <summary>
        /// Same as getManagerTreeChangeDate, for the browse snapshot.
        /// </summary>
        internal void getBrowseTreeChangeDate(TreeNodeCollection source)
        {
            m_browseDeviceTree.Clear();
            buttonConfig.Enabled = true;
            backupTreeViewNode(source, m_browseDeviceTree);
        }

        /// <summary>
        /// The typed foreach casts each node, so every node in source must be a TriStateTreeNode or
        /// an InvalidCastException is thrown.
        /// </summary>
        private void backupTreeViewNode(TreeNodeCollection source, ArrayList dest)
        {
            foreach (CustomControls.TriStateTreeNode node in source)
            {
                dest.Add(node);
            }
        }

        /// <summary>
        /// Toggles the department drop-down and switches the arrow image to match its open or
        /// closed state.
        /// </summary>
        private void userGroupListIsVisible()
        {
            if (treeViewUserGroupList.Visible == true)
            {
                treeViewUserGroupList.Visible = false;
                labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            }
            else
            {
                treeViewUserGroupList.Visible = true;
                labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_down;
            }
        }

        private void labelUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            userGroupListIsVisible();
        }

        private void labelUpDown_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight only while the list is closed, so the "down" image stays while it is
            // open.
            if (treeViewUserGroupList.Visible == false)
            {
                labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_highlight;
            }
        }

        private void labelUpDown_MouseLeave(object sender, EventArgs e)
        {
            if (treeViewUserGroupList.Visible == false)
            {
                labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            }
        }

        private UserGroupInfo.GroupInfo m_CurrentUserGroup;

        public UserGroupInfo.GroupInfo CurrentUserGroup
        {
            get { return m_CurrentUserGroup; }
            set { m_CurrentUserGroup = value; }
        }
        /// <summary>
        /// Last node checked in the department tree, unchecked when another node is checked.
        /// </summary>
        private TreeNode m_preCheckedNode;
        /// <summary>
        /// Checking a group node unchecks the previously checked one, so at most one department is
        /// picked. Unchecking restores both the text and CurrentUserGroup to the user's original
        /// group.
        /// </summary>
        private void treeViewUserGroupList_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = treeViewUserGroupList.GetNodeAt(new Point(e.X, e.Y));

            if (selectedNode != null)
            {
                // Any click that lands on a node counts as an edit and enables the apply button.
                if (buttonConfig.Enabled == false)
                {
                    buttonConfig.Enabled = true;
                }
                if (selectedNode.Checked == true)
                {
                    if (m_preCheckedNode != null && m_preCheckedNode != selectedNode)
                    {
                        m_preCheckedNode.Checked = false;
                    }
                    m_preCheckedNode = selectedNode;
                    CurrentUserGroup = (UserGroupInfo.GroupInfo)selectedNode.Tag;
                    textBoxUserGroup.Text = selectedNode.Text;
                }
                else
                {
                    textBoxUserGroup.Text = m_initGroupText;
                    CurrentUserGroup = m_userInfo.groupInfo;
                }
            }
        }

        /// <summary>
        /// Enables or disables every permission check box, the PTZ level and the password check box
        /// together.
        /// </summary>
        private void EnabelAuthCheck(bool bEnabel)
        {
            //预览权限不可以自己配置
            checkBoxUserManage.Enabled = bEnabel;
            checkBoxGroupManage.Enabled = bEnabel;
            checkBoxDeviceAllocate.Enabled = bEnabel;
            checkBoxDeviceManage.Enabled = bEnabel;

            checkBoxNRUPermission.Enabled = bEnabel;
            checkBoxVTDUPermission.Enabled = bEnabel;
            checkBoxAlarmLinkagePermission.Enabled = bEnabel;
            checkBoxelEctricFencePermission.Enabled = bEnabel;

            numericUpDownPtzLevel.Enabled = bEnabel;
            checkBoxModPasswd.Enabled = bEnabel;

        }

        /// <summary>
        /// Group management and device allocation depend on user management: unchecking it clears
        /// and disables both, checking it enables them. Setting Checked in showUserInfo also runs
        /// this when the value changes.
        /// </summary>
        private void checkBoxUserManage_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUserManage.Checked)
            {
                checkBoxGroupManage.Enabled = true;
                checkBoxDeviceAllocate.Enabled = true;
            }
            else
            {
                checkBoxGroupManage.Checked = false;
                checkBoxDeviceAllocate.Checked = false;
                checkBoxGroupManage.Enabled = false;
                checkBoxDeviceAllocate.Enabled = false;
            }
        }

        /// <summary>
        /// Shared MouseClick handler for the permission check boxes and the password check box;
        /// marks the form modified.
        /// </summary>
        private void checkBoxAuthState_MouseClick(object sender, MouseEventArgs e)
        {
            if (buttonConfig.Enabled == false)
            {
                buttonConfig.Enabled = true;
            }
        }

        /// <summary>
        /// A mouse click on the PTZ level control marks the form modified.
        /// </summary>
        private void numericUpDownPtzLevel_MouseClick(object sender, MouseEventArgs e)
        {
            if (buttonConfig.Enabled == false)
            {
                buttonConfig.Enabled = true;
            }

        }
    }
}
