/*
 * Shows a tree of one server node, the user groups under it and their users, and lets the operator
 * add, modify or delete groups and users, change passwords and import groups from a CSV file.
 * Group and user data comes from m_globalParam.userGroupInfo and is turned into nodes by
 * addGroupNode and addUserNode. Clicks and selection set m_currentNode, which every menu action
 * and the permission check read. Changes go to the server as NetCommand objects, and the delete
 * and query callbacks patch the tree afterwards. A CSV import handles one row at a time and waits
 * for onAddGroupResult after each row that sends an add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.NetworkCmdSend;
using System.Data;

namespace SmartEyeManager
{
    public class UserManageLeftSetting : UserControl
    {        
        /// <summary>
        /// Tree node whose kind is fixed at construction. FindNode, the permission check and all
        /// click handlers branch on Type, so every node this control adds is of this class.
        /// </summary>
        public class TreeNodeUsrType : TreeNode
        {
            public enum UserNodeType
            {
                Server,
                UserGroup,
                User,
                /// <summary>
                /// Alias with the same underlying value as Server, so a comparison against Server
                /// also matches UserSystem.
                /// </summary>
                UserSystem = Server
            }

            private UserNodeType m_type;
            public UserNodeType Type
            {
                get { return m_type; }
            }

            public TreeNodeUsrType(UserNodeType type)
                : base()
            {
                m_type = type;
            }
        }

        /// <summary>
        /// Indexes into imageListGroupUser. They follow the order of the SetKeyName calls in
        /// InitializeComponent, so reordering those images changes which icon each node kind gets.
        /// </summary>
        private const int GROUP_IMAGE_IDX = 0;
        private const int USR_IMAGE_IDX = 1;
        private const int SERVER_ONLINE_IMAGE_IDX = 2;

        private IContainer components;
        private TreeView treeViewUserInfo;
        private ContextMenuStrip contextMenuStripUsrGroup;
        private ContextMenuStrip contextMenuStripUser;
        private ToolStripMenuItem toolStripMenuItemAddUsrGroup;
        private ToolStripMenuItem toolStripMenuItemDelUsrGroup;
        private ToolStripMenuItem toolStripMenuItemModifyUsrGroup;
        private ToolStripMenuItem toolStripMenuItemModifyUser;
        private ToolStripMenuItem toolStripMenuItemDelUser;
        private ToolStripMenuItem toolStripMenuItemChangeUsrPsw;
        private ToolStripMenuItem toolStripMenuItemAddUser;
        /// <summary>
        /// Search box docked above the tree. The constructor binds it to treeViewUserInfo.
        /// </summary>
        private SearchTree m_searchTree;
        /// <summary>
        /// Counter bar showing loaded and total user counts. ClearAllNode resets it and
        /// FinishOneSearch updates it.
        /// </summary>
        private LoadUserList m_loadUserList;
        private ToolStripMenuItem toolStripMenuItemImportUserGroup;
        /// <summary>
        /// Static, so it is shared by every instance of this control, and each call to
        /// InitializeComponent replaces it with a new list.
        /// </summary>
        public static ImageList imageListGroupUser;

        /// <summary>
        /// Disposes the components container, which owns the image list and both context menus
        /// because they were created with it as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All menu items start disabled. NodeMouseClick enables them from the permission flags
        /// when a node is right-clicked. The tree is owner-drawn (OwnerDrawText), so node text only
        /// appears through treeViewUserInfo_DrawNode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserManageLeftSetting));
            treeViewUserInfo = new TreeView();
            imageListGroupUser = new ImageList(components);
            contextMenuStripUsrGroup = new ContextMenuStrip(components);
            toolStripMenuItemAddUsrGroup = new ToolStripMenuItem();
            toolStripMenuItemDelUsrGroup = new ToolStripMenuItem();
            toolStripMenuItemModifyUsrGroup = new ToolStripMenuItem();
            toolStripMenuItemAddUser = new ToolStripMenuItem();
            toolStripMenuItemImportUserGroup = new ToolStripMenuItem();
            contextMenuStripUser = new ContextMenuStrip(components);
            toolStripMenuItemModifyUser = new ToolStripMenuItem();
            toolStripMenuItemDelUser = new ToolStripMenuItem();
            toolStripMenuItemChangeUsrPsw = new ToolStripMenuItem();
            m_searchTree = new SearchTree();
            m_loadUserList = new LoadUserList();
            contextMenuStripUsrGroup.SuspendLayout();
            contextMenuStripUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewUserInfo
            // 
            treeViewUserInfo.Dock = DockStyle.Fill;
            treeViewUserInfo.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeViewUserInfo.HideSelection = false;
            treeViewUserInfo.ImageIndex = 0;
            treeViewUserInfo.ImageList = imageListGroupUser;
            treeViewUserInfo.ItemHeight = 20;
            treeViewUserInfo.Location = new Point(0, 54);
            treeViewUserInfo.Name = "treeViewUserInfo";
            treeViewUserInfo.SelectedImageIndex = 0;
            treeViewUserInfo.Size = new Size(261, 413);
            treeViewUserInfo.TabIndex = 0;
            treeViewUserInfo.DrawNode += new DrawTreeNodeEventHandler(treeViewUserInfo_DrawNode);
            treeViewUserInfo.AfterSelect += new TreeViewEventHandler(treeViewUserInfo_AfterSelect);
            treeViewUserInfo.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeViewUserInfo_NodeMouseClick);
            treeViewUserInfo.KeyUp += new KeyEventHandler(treeViewUserInfo_KeyUp);
            // 
            // imageListGroupUser
            // 
            imageListGroupUser.ImageStream = (ImageListStreamer)resources.GetObject("imageListGroupUser.ImageStream");
            imageListGroupUser.TransparentColor = Color.Transparent;
            imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
            imageListGroupUser.Images.SetKeyName(1, "UserEnable_24.png");
            imageListGroupUser.Images.SetKeyName(2, "ServerOnLine.png");
            imageListGroupUser.Images.SetKeyName(3, "ServerOffLine.png");
            // 
            // contextMenuStripUsrGroup
            // 
            contextMenuStripUsrGroup.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItemAddUsrGroup,
                toolStripMenuItemDelUsrGroup,
                toolStripMenuItemModifyUsrGroup,
                toolStripMenuItemAddUser,
                toolStripMenuItemImportUserGroup});
            contextMenuStripUsrGroup.Name = "contextMenuStripUsrGroup";
            contextMenuStripUsrGroup.Size = new Size(153, 136);
            // 
            // toolStripMenuItemAddUsrGroup
            // 
            toolStripMenuItemAddUsrGroup.Enabled = false;
            toolStripMenuItemAddUsrGroup.Name = "toolStripMenuItemAddUsrGroup";
            toolStripMenuItemAddUsrGroup.Size = new Size(152, 22);
            toolStripMenuItemAddUsrGroup.Text = "新建用户组";
            toolStripMenuItemAddUsrGroup.Click += new EventHandler(toolStripMenuItemAddUsrGroup_Click);
            // 
            // toolStripMenuItemDelUsrGroup
            // 
            toolStripMenuItemDelUsrGroup.Enabled = false;
            toolStripMenuItemDelUsrGroup.Name = "toolStripMenuItemDelUsrGroup";
            toolStripMenuItemDelUsrGroup.Size = new Size(152, 22);
            toolStripMenuItemDelUsrGroup.Text = "删除用户组";
            toolStripMenuItemDelUsrGroup.Click += new EventHandler(toolStripMenuItemDelUsrGroup_Click);
            // 
            // toolStripMenuItemModifyUsrGroup
            // 
            toolStripMenuItemModifyUsrGroup.Enabled = false;
            toolStripMenuItemModifyUsrGroup.Name = "toolStripMenuItemModifyUsrGroup";
            toolStripMenuItemModifyUsrGroup.Size = new Size(152, 22);
            toolStripMenuItemModifyUsrGroup.Text = "修改用户组";
            toolStripMenuItemModifyUsrGroup.Click += new EventHandler(toolStripMenuItemModifyUsrGroup_Click);
            // 
            // toolStripMenuItemAddUser
            // 
            toolStripMenuItemAddUser.Enabled = false;
            toolStripMenuItemAddUser.Name = "toolStripMenuItemAddUser";
            toolStripMenuItemAddUser.Size = new Size(152, 22);
            toolStripMenuItemAddUser.Text = "添加用户";
            toolStripMenuItemAddUser.Click += new EventHandler(toolStripMenuItemAddUser_Click);
            // 
            // toolStripMenuItemImportUserGroup
            // 
            toolStripMenuItemImportUserGroup.Enabled = false;
            toolStripMenuItemImportUserGroup.Name = "toolStripMenuItemImportUserGroup";
            toolStripMenuItemImportUserGroup.Size = new Size(152, 22);
            toolStripMenuItemImportUserGroup.Text = "导入用户组";
            toolStripMenuItemImportUserGroup.Click += new EventHandler(toolStripMenuItemImportUserGroup_Click);
            // 
            // contextMenuStripUser
            // 
            contextMenuStripUser.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItemModifyUser,
                toolStripMenuItemDelUser,
                toolStripMenuItemChangeUsrPsw});
            contextMenuStripUser.Name = "contextMenuStripUser";
            contextMenuStripUser.Size = new Size(125, 70);
            // 
            // toolStripMenuItemModifyUser
            // 
            toolStripMenuItemModifyUser.Enabled = false;
            toolStripMenuItemModifyUser.Name = "toolStripMenuItemModifyUser";
            toolStripMenuItemModifyUser.Size = new Size(124, 22);
            toolStripMenuItemModifyUser.Text = "修改用户";
            toolStripMenuItemModifyUser.Click += new EventHandler(toolStripMenuItemModifyUser_Click);
            // 
            // toolStripMenuItemDelUser
            // 
            toolStripMenuItemDelUser.Enabled = false;
            toolStripMenuItemDelUser.Name = "toolStripMenuItemDelUser";
            toolStripMenuItemDelUser.Size = new Size(124, 22);
            toolStripMenuItemDelUser.Text = "删除用户";
            toolStripMenuItemDelUser.Click += new EventHandler(toolStripMenuItemDelUser_Click);
            // 
            // toolStripMenuItemChangeUsrPsw
            // 
            toolStripMenuItemChangeUsrPsw.Enabled = false;
            toolStripMenuItemChangeUsrPsw.Name = "toolStripMenuItemChangeUsrPsw";
            toolStripMenuItemChangeUsrPsw.Size = new Size(124, 22);
            toolStripMenuItemChangeUsrPsw.Text = "修改密码";
            toolStripMenuItemChangeUsrPsw.Click += new EventHandler(toolStripMenuItemChangeUsrPsw_Click);
            // 
            // m_searchTree
            // 
            m_searchTree.BackColor = SystemColors.Control;
            m_searchTree.Dock = DockStyle.Top;
            m_searchTree.Location = new Point(0, 27);
            m_searchTree.Name = "m_searchTree";
            m_searchTree.Size = new Size(261, 27);
            m_searchTree.TabIndex = 2;
            // 
            // m_loadUserList
            // 
            m_loadUserList.BackColor = SystemColors.Control;
            m_loadUserList.Dock = DockStyle.Top;
            m_loadUserList.Location = new Point(0, 0);
            m_loadUserList.Name = "m_loadUserList";
            m_loadUserList.Size = new Size(261, 27);
            m_loadUserList.TabIndex = 3;
            // 
            // UserManageLeftSetting
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ButtonHighlight;
            this.Controls.Add(treeViewUserInfo);
            this.Controls.Add(m_searchTree);
            this.Controls.Add(m_loadUserList);
            this.Name = "UserManageLeftSetting";
            this.Size = new Size(261, 467);
            this.Load += new EventHandler(UserManageLeftSetting_Load);
            contextMenuStripUsrGroup.ResumeLayout(false);
            contextMenuStripUser.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the server node on demand when the tree is empty and a default session exists.
        /// It returns null only when the tree is empty and there is no default session, so callers
        /// that use it directly need a session to be open.
        /// </summary>
        private TreeNodeUsrType SessionRootNode
        {
            get
            {
                if (treeViewUserInfo.Nodes.Count == 0)
                {
                    if (m_globalParam.garnemexSession.DefaultSession == null)
                    {
                        return null;
                    }
                    addSessionNode();
                }
                return treeViewUserInfo.Nodes[0] as TreeNodeUsrType;
            }
        }

        /// <summary>
        /// Shared application state: the session, the group model, the command sender, the main
        /// pages and the login config.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// Node most recently chosen by click or selection. Every menu and key action works on it,
        /// and it is set back to null when the node it refers to is deleted.
        /// </summary>
        private TreeNodeUsrType m_currentNode;

        /// <summary>
        /// Row count of the CSV import. When this and m_currentIndex are both zero, no import is
        /// running.
        /// </summary>
        private int m_maxImportCount;

        /// <summary>
        /// CSV table being imported. It is kept between add results and released when the last row
        /// is done.
        /// </summary>
        private DataTable m_dt;

        /// <summary>
        /// Records whether the CSV headers were wrapped in double quotes, so rows are read with the
        /// matching column names.
        /// </summary>
        private ImportHeadType m_importHeadType;

        private TimerUserGroupInfo m_timerUserGroupInfo;

        /// <summary>
        /// Set to true by AddUserGroup when a row sends an add request. While it is true,
        /// ImportUserByType stops and the next row waits for onAddGroupResult.
        /// </summary>
        private bool bAddGroup;

        private bool bShowWinMsgBox = true;

        /// <summary>
        /// ON means the CSV header names carry surrounding double quotes; OFF means they do not.
        /// </summary>
        private enum ImportHeadType//标题格式
        {
            ON = 0,
            OFF
        }

        #region 构造函数+析构函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserManageLeftSetting(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            // Binds the search box to this tree.
            m_searchTree.SetTree(treeViewUserInfo, true);
            // With a custom sorter set, added nodes are placed in sorted position. The explicit
            // Sort calls after bulk loads re-sort the whole tree.
            treeViewUserInfo.Sorted = true;
            treeViewUserInfo.TreeViewNodeSorter = new UserInfoTreeSort();
        }

        /// <summary>
        /// 清除列表
        /// </summary>
        public void ClearAllNode()
        {
            // Empties the tree and the counter, and drops m_currentNode so later actions do not
            // act on a node that is gone.
            treeViewUserInfo.Nodes.Clear();
            m_loadUserList.ZeroCount();
            m_currentNode = null;
        }
        #endregion


        /// <summary>
        /// Rebuilds the groups under the server node from the top-level group list. Child groups
        /// and users are added by the recursion in addGroupNode. This needs a default session,
        /// because SessionRootNode is used directly.
        /// </summary>
        public void refreshUsrGroupTree()
        {
            if (treeViewUserInfo.Nodes.Count == 0)
            {
                addSessionNode();
            }
            SessionRootNode.Nodes.Clear();
            for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                UserGroupInfo.GroupInfo tmpGroup = 
                    m_globalParam.userGroupInfo.m_groupList[i] as UserGroupInfo.GroupInfo;

                addGroupNode(SessionRootNode.Nodes, tmpGroup);
            }
            SessionRootNode.Expand();
            treeViewUserInfo.Sort();
        }

        #region 更新用户列表
        /// <summary>
        /// Has two modes. With bFirst, it rebuilds the group skeleton from the model, and userList
        /// only has to be non-empty. Otherwise, it appends user nodes from userList under the group
        /// nodes recorded in each group's userTreeNode.
        /// </summary>
        public void loadSearchUserList(ArrayList userList, bool bFirst)
        {
            if (userList == null)
            {
                return;
            }

            if (userList.Count <= 0)
            {
                return;
            }
            
            // First batch: the old tree under the root is discarded and groups are re-added, so
            // user nodes from a previous search are lost.
            if (bFirst)
            {
                if (treeViewUserInfo.Nodes.Count == 0)
                {
                    addSessionNode();
                }
                SessionRootNode.Nodes.Clear();
                // 刷新用户列表
                for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
                {
                    UserGroupInfo.GroupInfo tmpGroup = m_globalParam.userGroupInfo.m_groupList[i] as UserGroupInfo.GroupInfo;
                    // 更新到树
                    treeViewUserInfo.BeginUpdate();
                    addGroupNode(SessionRootNode.Nodes, tmpGroup);
                    treeViewUserInfo.EndUpdate();
                }
                SessionRootNode.Expand();
            }
            else
            {
                for (int i = 0; i < userList.Count; i++)
                {
                    UserGroupInfo.UserInfo user = userList[i] as UserGroupInfo.UserInfo;

                    // Users without a group, or whose group has no node yet, are skipped. For
                    // example, with three users where one group is missing, two nodes are added.
                    if (user.groupInfo == null)
                    {
                        continue;
                    }
                    if (user.groupInfo.userTreeNode == null)
                    {
                        continue;
                    }
                    TreeNodeUsrType groupNode = user.groupInfo.userTreeNode as TreeNodeUsrType;
                    //UI 登录人在userList管理上进行管控
                    if ((groupNode != null) && (!user.id.Equals(m_globalParam.currentUser.id, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        addUserNode(groupNode.Nodes, user);
                    }
                }
                // Unlike the first batch, the subsequent-batch branch has no BeginUpdate/EndUpdate
                // around the additions.
                SessionRootNode.Expand();
            }
            treeViewUserInfo.Sort();
        } 
        #endregion

        #region 添加增加节点
        /// <summary>
        /// 添加用户组节点
        /// </summary>
        /// <param name="parentNodes"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private TreeNodeUsrType addGroupNode(TreeNodeCollection parentNodes, UserGroupInfo.GroupInfo group)
        {
            TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.UserGroup);
            node.Text = group.Name;
            node.Name = group.id;
            node.ImageIndex = node.SelectedImageIndex = GROUP_IMAGE_IDX;
            node.ContextMenuStrip = contextMenuStripUsrGroup;
            //是否是要添加到树中
            if (group.childGroupList.Count > 0 ||
                group.userList.Count > 0)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    UserGroupInfo.GroupInfo childGroup = group.childGroupList[i] as UserGroupInfo.GroupInfo;
                    if (group.LinkGroup)
                    {
                        addGroupNode(node.Nodes, childGroup);
                    }
                    else
                    {
                        addGroupNode(parentNodes, childGroup);
                    }
                }
                for (int i = 0; i < group.userList.Count; i++)
                {
                    UserGroupInfo.UserInfo user = group.userList[i] as UserGroupInfo.UserInfo;
                    addUserNode(node.Nodes, user);
                }
            }
            // Recorded even for a detached node. loadSearchUserList later adds users through this
            // reference.
            group.userTreeNode = node;
            //父目录是否已经添加到树中
            if (group.LinkGroup)
            {
                parentNodes.Add(node);
            }
            return node;
        }

        /// <summary>
        /// 添加Session节点
        /// </summary>
        public void addSessionNode()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (treeViewUserInfo.Nodes.Count == 0 || treeViewUserInfo.Nodes[0].Text != m_globalParam.garnemexSession.DefaultSession.Alias)
            {
                TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.Server);
                node.Name = m_globalParam.garnemexSession.DefaultSessionName;
                node.Text = m_globalParam.garnemexSession.DefaultSession.Alias;
                node.ImageIndex = node.SelectedImageIndex = SERVER_ONLINE_IMAGE_IDX;
                // The server node uses the group menu, so that new top-level groups and CSV
                // imports can start from it.
                node.ContextMenuStrip = contextMenuStripUsrGroup;
                treeViewUserInfo.Nodes.Clear();
                treeViewUserInfo.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 添加用户节点
        /// </summary>
        /// <param name="parentNodes"></param>
        /// <param name="user"></param>
        private void addUserNode(TreeNodeCollection parentNodes, UserGroupInfo.UserInfo user)
        {
            // Node Text is "name[|](id)". For example, name Li and id u01 give "Li[|](u01)", which
            // DrawNode splits into "Li" and "(u01)". Name holds only the id, which FindNode and
            // getUser match on.
            TreeNodeUsrType node = new TreeNodeUsrType(TreeNodeUsrType.UserNodeType.User);
            node.Text = string.Format("{0}[|]({1})", user.Name,user.id);
            node.Name = user.id;
            node.ImageIndex = node.SelectedImageIndex = USR_IMAGE_IDX;
            node.ContextMenuStrip = contextMenuStripUser;
            parentNodes.Add(node);
        } 
        #endregion


        #region 查找节点
        /// <summary>
        /// Depth-first, pre-order search that returns the first node whose Name equals name
        /// (case-sensitive) and whose Type matches, or null. Every node in the tree must be a
        /// TreeNodeUsrType, and name must not be null.
        /// </summary>
        private TreeNodeUsrType FindNode(TreeNodeCollection nodes, string name, TreeNodeUsrType.UserNodeType type)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNodeUsrType node = nodes[i] as TreeNodeUsrType;
                if (name.Equals(node.Name) && node.Type == type)
                {
                    return nodes[i] as TreeNodeUsrType;
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNodeUsrType tmpNode = FindNode(node.Nodes, name, type);
                    if (tmpNode != null)
                    {
                        return tmpNode;
                    }
                }
            }
            return null;
        }
        #endregion

        #region 添加用户组 修改用户组 删除用户组

        /// <summary>
        /// 添加新的用户组
        /// </summary>
        private void toolStripMenuItemAddUsrGroup_Click(object sender, EventArgs e)
        {
            // Without a default session there is no server to send changes to, so each menu
            // handler returns before doing anything.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            addGroup();
        }
        /// <summary>
        /// The checks run in this order: the selection must be a group or the server, it must not
        /// be the Admin group, the bAdd permission must be true, and the depth limit must hold. The
        /// server is at Level 0, so a group at Level 4 may still get a child while a group at Level
        /// 5 is refused.
        /// </summary>
        public void addGroup()
        {
            if (m_currentNode == null ||
                (m_currentNode.Type != TreeNodeUsrType.UserNodeType.UserGroup &&
                m_currentNode.Type != TreeNodeUsrType.UserNodeType.Server))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_SelectUserGroup"), MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return;
            }
            if (m_currentNode.Name.Equals("Admin"))
            {
                CuToInterface.showWinMsgBox("<Admin" + MultiLanguage.ConvertDynamicString("User_CantCreateGroup"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            //判断层次深度
            bool bAdd = false, bModify = false, bDelete = false, bAddUsr = false, bModifyUsr = false, bDeleteUsr = false, bChangePsw = false;
            getUserGroupPermission(ref bAdd, ref bModify, ref bDelete, ref bAddUsr, ref bModifyUsr, ref bDeleteUsr, ref bChangePsw);
            if (!bAdd)
            { //错误提示---你没有创建用户组权限
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_NoGroupPower"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            if (m_currentNode.Level >= 5)
            {//错误提示---用户组超过5层
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_OverLayer")+5, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            // When the server is selected, groupInfo stays null and the dialog gets no parent
            // group. The same dialog is used for modifying, which passes true instead of false.
            UserGroupInfo.GroupInfo groupInfo = null;
            if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.UserGroup && !m_currentNode.Name.Equals("Admin"))
            {
                groupInfo = m_globalParam.userGroupInfo.getGroup(m_currentNode.Name);
            }
            AddUser addUser = new AddUser(groupInfo, m_globalParam, false);
            addUser.ShowDialog();
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        private void toolStripMenuItemDelUsrGroup_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Only a selected group node can be deleted here.
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return;
            }
            // A group with child groups cannot be deleted. A group that holds only users gets a
            // stronger confirmation than an empty group.
            if (m_currentNode.Nodes.Count > 0)
            {
                for (int i = 0; i < m_currentNode.Nodes.Count; i++)
                {
                    TreeNodeUsrType node = m_currentNode.Nodes[i] as TreeNodeUsrType;
                    if (node.Type == TreeNodeUsrType.UserNodeType.UserGroup)
                    {//“存在子用户组无法删除！”
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_HasChildGroup"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                        return;
                    }
                }
                if (CuToInterface.showWinMsgBox("<" + m_currentNode.Text + MultiLanguage.ConvertDynamicString("User_NonemptySureDlt"), MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }
            else
            {//“确定要删除用户组”
                if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_SureDltGroup") +
                    m_currentNode.Text + ">？", MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }
            // Checked again after the modal confirmation, because events processed while the box
            // was open may have cleared the selection or the session.
            if (m_currentNode == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroup(m_currentNode.Name);
            if (groupInfo == null)
            {
                return;
            }
            //设置要发送的消息
            NetCommand cmd = new NetCommand();
            cmd.commandType = NetCommandType.USER_GROUP_DELETE;
            cmd.commandOper = NetCommandOpType.DO_REQUEST;
            cmd.commandData = groupInfo;
            cmd.sendDoneFunction = delGroupInfoProc;
            cmd.sendFunction = m_globalParam.userGroupInfo.delGroupInfoProc;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// 发送用户组删除命令回调函数
        /// </summary>
        /// <param name="cmd"></param>
        private object delGroupInfoProc(object obj)
        {
            NetCommand cmd = obj as NetCommand;
            //验证
            if (cmd.userResult != (int)NetCmdUserErrCode.ERR_SUCCESS && 
                cmd.userResult != (int)NetCmdUserErrCode.ERR_NODE_NOT_EXIST)
            {
                return 0;
            }
            UserGroupInfo.GroupInfo groupInfo = cmd.commandData as UserGroupInfo.GroupInfo;

            delGroup(groupInfo);


            return 0;
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        public void delGroup(UserGroupInfo.GroupInfo groupInfo)
        {
            if (groupInfo.parentInfo != null)
            {
                groupInfo.parentInfo.childGroupList.Remove(groupInfo);
            }
            else
            {
                m_globalParam.userGroupInfo.m_groupList.Remove(groupInfo);
            }

            //刷新界面
            //根节点应该时Session
            TreeNodeUsrType tmpNode = FindNode(SessionRootNode.Nodes, groupInfo.id, TreeNodeUsrType.UserNodeType.UserGroup);
            if (tmpNode != null)
            {
                if (tmpNode == m_currentNode)
                {
                    m_currentNode = null;
                    treeViewUserInfo.SelectedNode = null;
                    m_globalParam.globalPage.panelMainPage.Controls.Clear();
                    contextMenuStripUsrGroup.Close();
                }
                if (tmpNode.Parent != null)
                {
                    tmpNode.Parent.Nodes.Remove(tmpNode);
                }
                else
                {
                    SessionRootNode.Nodes.Remove(tmpNode);
                }
            }
        }

        /// <summary>
        /// 修改用户组
        /// </summary>
        private void toolStripMenuItemModifyUsrGroup_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return;
            }
            UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroup(m_currentNode.Name);
            if (groupInfo == null)
            {
                return;
            }
            AddUser addUser = new AddUser(groupInfo, m_globalParam,true);
            addUser.ShowDialog();
        }
        #endregion

        #region 用户组下添加添加用户

        /// <summary>
        /// 添加用户
        /// </summary>
        private void toolStripMenuItemAddUser_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            addUser();
        }
         /// <summary>
         /// A user can only be added under a selected group node, and only when the bAddUsr flag is
         /// true for that group.
         /// </summary>
         public void addUser()
         {
             if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.UserGroup)
             {  //请选择添加用户的用户组
                 CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_SelectAddUserGroup"), MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                 return;
             }

             bool bAdd = false, bModify = false, bDelete = false, bAddUsr = false, bModifyUsr = false, bDeleteUsr = false, bChangePsw = false;
             getUserGroupPermission(ref bAdd, ref bModify, ref bDelete, ref bAddUsr, ref bModifyUsr, ref bDeleteUsr, ref bChangePsw);
             if (!bAddUsr)
             {  //你没有添加用户权限！
                 CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_NoUserPower"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                 return;
             }

             UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroup(m_currentNode.Name);
             if (groupInfo == null)
             {
                 return;
             }
             AddUser addUser = new AddUser(groupInfo, m_globalParam);
             addUser.ShowDialog();
         } 
         #endregion

        #region 用户的编辑+删除
        /// <summary>
        /// 修改用户
        /// </summary>
        private void toolStripMenuItemModifyUser_Click(object sender, EventArgs e)
        {
            // Works only on a user node whose id the model still knows.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.User)
            {
                return;
            }
            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(m_currentNode.Name);
            if (usrInfo == null)
            {
                return;
            }
            AddUser addUser = new AddUser(usrInfo, m_globalParam);
            addUser.ShowDialog();
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        private void toolStripMenuItemDelUser_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // A user node without a parent is skipped, because delUser later removes the node
            // through its parent.
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.User ||
                m_currentNode.Parent == null)
            {
                return;
            }
            // The confirmation shows the name and id joined by splitNodeText. For example,
            // "Li[|](u01)" is shown as "Li(u01)".
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_SureDltUser") +
                splitNodeText(m_currentNode.Text)
                + ">?", MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
           
            // Checked again after the modal box, for the same reason as in group deletion.
            if (m_currentNode == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(m_currentNode.Name);
            if (usrInfo == null)
            {
                return;
            }
            
            NetCommand cmd = new NetCommand();
            cmd.commandType = NetCommandType.USER_USER_DELETE;
            cmd.commandOper = NetCommandOpType.DO_REQUEST;
            cmd.commandData = usrInfo;
            cmd.sendDoneFunction = delUserInfoProc;
            cmd.sendFunction = m_globalParam.userGroupInfo.delUserInfoProc;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// 删除用户命令发送回调函数
        /// </summary>
        /// <param name="cmd"></param>
        private object delUserInfoProc(object obj)
        {
            NetCommand cmd = obj as NetCommand;
            if (cmd.userResult != (int)NetCmdUserErrCode.ERR_SUCCESS &&
                cmd.userResult != (int)NetCmdUserErrCode.ERR_NODE_NOT_EXIST)
            {
                return 0;
            }
            UserGroupInfo.UserInfo usrInfo = cmd.commandData as UserGroupInfo.UserInfo;

            delUser(usrInfo);
            

            return 0;
        }
        /// <summary>
        /// Removes the user from its group's list, then removes its tree node, clearing the
        /// selection and page first when that node was current. usrInfo.groupInfo must not be null.
        /// </summary>
        public void delUser(UserGroupInfo.UserInfo usrInfo)
        {
            usrInfo.groupInfo.userList.Remove(usrInfo);

            TreeNodeUsrType userNode = FindNode(SessionRootNode.Nodes, usrInfo.id, TreeNodeUsrType.UserNodeType.User);
            if (userNode != null)
            {
                if (userNode == m_currentNode)
                {
                    m_currentNode = null;
                    treeViewUserInfo.SelectedNode = null;
                    m_globalParam.globalPage.panelMainPage.Controls.Clear();
                    contextMenuStripUser.Close();
                }
                userNode.Parent.Nodes.Remove(userNode);
            }
        }

        /// <summary>
        /// 修改用户密码
        /// </summary>
        private void toolStripMenuItemChangeUsrPsw_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Acts on any node whose Name matches a user id; when getUser finds none, nothing
            // happens.
            if (m_currentNode == null)
            {
                return;
            }
            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(m_currentNode.Name);
            if (usrInfo != null)
            {
                SelfChangePassword usrChangePsw = new SelfChangePassword(usrInfo,m_globalParam);
                usrChangePsw.ShowDialog();
            }
        } 
        #endregion

        #region 用户组的详细信息展示
        /// <summary>
        /// Selecting a group or user shows its page and asks the server for fresh data. A server
        /// node only becomes current here; its online-user page is opened by SelectTreeNode on
        /// click.
        /// </summary>
        private void treeViewUserInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            TreeNodeUsrType selectedNode = e.Node as TreeNodeUsrType;
            if (selectedNode == null)
            {
                return;
            }

            m_currentNode = (e.Node as TreeNodeUsrType);
            if (selectedNode.Type == TreeNodeUsrType.UserNodeType.UserGroup)
            {
                ShowGroupPage(selectedNode, true); 
            }
            else if (selectedNode.Type == TreeNodeUsrType.UserNodeType.User)
            {
                ShowUserPage(selectedNode, true); 
            }
        }

        /// <summary>
        /// 显示用户组信息
        /// </summary>
        /// <param name="node"></param>
        /// <param name="bNeedRefresh">是否需要去向PU获取信息</param>
        private void ShowGroupPage(TreeNodeUsrType node, bool bNeedRefresh)
        {
            UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroup(node.Name);
            //需要从PU重新获取信息，其他点击情况不用重新获取
            if (groupInfo == null || m_currentNode == null || !groupInfo.id.Equals(m_currentNode.Name))
            {
                return;
            }       
            //更新ShowGroupInfo页面数据 并更新为活动显示对象
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.groupInfo.showGroupInfo(groupInfo);
            m_globalParam.globalPage.groupInfo.Dock = DockStyle.Fill;
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.groupInfo);
            if (bNeedRefresh)   //向PU更新信息
            {
                NetCommand cmd = new NetCommand();
                cmd.commandType = NetCommandType.USER_GROUP_QUERY;
                cmd.commandOper = -2;
                cmd.commandData = groupInfo;
                cmd.sendFunction = m_globalParam.userGroupInfo.queryGroupInfoProc;
                m_globalParam.netCmdSender.sendCmd(cmd);
            }
        }

        /// <summary>
        /// 显示用户信息
        /// </summary>
        /// <param name="node"></param>
        /// <param name="bNeedRefresh">是否需要去向PU获取信息</param>
        private void ShowUserPage(TreeNodeUsrType node, bool bNeedRefresh)
        {
            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(node.Name);
            if (usrInfo == null ||m_currentNode == null || !usrInfo.id.Equals(m_currentNode.Name))
            {
                return;
            }
            //更新showUserInfo界面显示用户信息
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.userInfo.showUserInfo(usrInfo);
            m_globalParam.globalPage.userInfo.Dock = DockStyle.Fill;
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.userInfo);

            if (bNeedRefresh)
            {
                NetCommand cmd = new NetCommand();
                cmd.commandType = NetCommandType.USER_USER_QUERY;
                cmd.commandOper = -2;
                cmd.commandData = usrInfo;
                cmd.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
                m_globalParam.netCmdSender.sendCmd(cmd);
            }
        }

        /// <summary>
        /// 跳转到在线用户界面
        /// </summary>
        public void ShowToOnlineUserPage()
        {
            // Replaces whatever page is shown with the online user page.
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.OnlineUserInfo);
        }

        /// <summary>
        /// 获取用户权限
        /// </summary>
        /// <param name="addGroup"></param>
        /// <param name="modGroup"></param>
        /// <param name="delGroup"></param>
        /// <param name="addUsr"></param>
        /// <param name="modUsr"></param>
        /// <param name="delUsr"></param>
        /// <param name="changePswUsr"></param>
        private void getUserGroupPermission(ref bool addGroup,
            ref bool modGroup,
            ref bool delGroup,
            ref bool addUsr,
            ref bool modUsr,
            ref bool delUsr,
            ref bool changePswUsr)
        {
            bool bAddGroup = false;
            bool bModGroup = false;
            bool bDelGroup = false;
            bool bAddUsr = false;
            bool bModUsr = false;
            bool bDelUsr = false;
            bool bChgPsw = false;

            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            if (usrInfo != null)
            {
                if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.Server)
                {
                    if (usrInfo.groupInfo.id.Equals("Admin"))
                    {
                        bAddGroup = true;
                    }
                    else
                    {
                        bAddGroup = false;
                    }
                    bDelGroup = false;
                    bModGroup = false;
                    bAddUsr = false;
                }
                else//右键选中节点的权限
                {
                    if (usrInfo.groupInfo.id.Equals("Admin"))
                    {
                        if (m_currentNode.Name.Equals("Admin"))
                        {
                            bAddGroup = false;
                            bDelGroup = false;
                            bModGroup = false;
                        }
                        else
                        {
                            bAddGroup = true;
                            bDelGroup = true;
                            bModGroup = true;
                        }
                        bAddUsr = true;
                        if (m_currentNode.Name.Equals("admin") ||
                            m_currentNode.Name.Equals(m_globalParam.config.LoginUsrName))
                        {
                            bDelUsr = false;
                        }
                        else
                        {
                            bDelUsr = true;
                        }
                        bModUsr = true;
                        bChgPsw = true;//用户修改密码权限---Mod权限
                    }
                    else
                    {
                        bAddUsr = false;
                        bAddGroup = false;
                        bDelGroup = false;
                        bModGroup = false;
                        bDelUsr = false;
                        bModUsr = false;
                        bChgPsw = false;
                        int depth = 0;
                        //检查当前是用户组
                        if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.UserGroup)
                        {
                            if (m_globalParam.userGroupInfo.GetGroupInfoFromGroup(usrInfo.groupInfo,m_currentNode.Name,ref depth)!= null)
                            {
                                bAddUsr = usrInfo.userAdmin;
                                bAddGroup = usrInfo.groupAdmin;
                                if (!usrInfo.groupInfo.id.Equals(m_currentNode.Name))
                                {
                                    bDelGroup = usrInfo.groupAdmin;
                                }
                                if (usrInfo.groupInfo.id != m_currentNode.Name)
                                {
                                    bModGroup = usrInfo.groupAdmin;
                                }
                            }
                        }
                        if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.User)
                        {
                            if (m_globalParam.userGroupInfo.GetUserInfoFromGroup(usrInfo.groupInfo, m_currentNode.Name) != null)
                            {
                                if (!m_globalParam.config.LoginUsrName.Equals(m_currentNode.Name))
                                {
                                    bDelUsr = usrInfo.userAdmin;
                                }
                                bModUsr = usrInfo.userAdmin;
                                bChgPsw = usrInfo.userAdmin;
                            }
                        }
                        // Anyone may change their own password, whatever the other flags are.
                        if (m_currentNode.Name.Equals(m_globalParam.config.LoginUsrName))
                        {//自己修改密码的时候需要权限
                            bChgPsw = true;
                        }
                    }
                }
            } 
            // All outputs are assigned at the end, so every ref argument is overwritten even when
            // the user was not found.
            addGroup = bAddGroup;
            modGroup = bModGroup;
            delGroup = bDelGroup;
            addUsr = bAddUsr;
            modUsr = bModUsr;
            delUsr = bDelUsr;
            changePswUsr = bChgPsw;
        }

        /// <summary>
        /// Drops the current node without touching the tree selection.
        /// </summary>
        public void clearCurrentNode()
        {
            m_currentNode = null;
        }
        #endregion

        #region 收到第三级命令显示接口
        /// <summary>
        /// 回调函数 查询的用户信息
        /// </summary>
        /// <param name="user"></param>
        public void onGetUserInfo(UserGroupInfo.UserInfo user)
        {
            //第一次登入检查
            if (m_globalParam.globalPage.mainPage.m_IsFirstLogin && //GetUseInfo是否为本用户
                m_globalParam.currentUser.id == user.id
                && user != null 
                && !user.deviceAdmin && !user.deviceAssign && !user.userAdmin && !user.groupAdmin)
            {
                MessageBox.Show("Sorry, No Right To Manage!");
                m_globalParam.globalPage.mainPage.LogoutWithNoConfirm();
                return;
            }
            //Login情况检查
            m_globalParam.globalPage.mainPage.m_IsFirstLogin = false;
            //修改信息后如果组织变化则做适当调整
            isModUserGroup(user);
            //根据用户Id获取用户节点
            TreeNodeUsrType userNode = FindNode(SessionRootNode.Nodes, user.id, TreeNodeUsrType.UserNodeType.User);
            //没有找到节点检查用户组新建用户
            if (userNode == null)
            {
                TreeNodeUsrType groupNode = FindNode(SessionRootNode.Nodes, user.groupInfo.id, TreeNodeUsrType.UserNodeType.UserGroup);
                if (groupNode == null)
                {
                    return;
                }
                addUserNode(groupNode.Nodes, user);
            }
            //用户节点更新名
            string userName = string.Format("{0}[|]({1})", user.Name,user.id);
            // Renames an existing node when name or id text changed; a node added just above
            // already has the new text.
            if (userNode != null && userNode.Text != userName)
            {
                userNode.Text = userName;
            }
            //当前用户节点检查 如果当前管理的那个用户则刷新一下
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.User)
            {
                return;
            }
            // Redraws the page without sending another query when the updated user is the one
            // shown.
            if (user.id.Equals(m_currentNode.Name))
            {
                m_globalParam.globalPage.userInfo.bAutoShow = true;
                ShowUserPage(m_currentNode, false); 
            }
        }
        
        /// <summary>
        /// 如果是修改用户且修改局域组分组变化 则更改树界面显示
        /// </summary>
        /// <param name="user"></param>
        private void isModUserGroup(UserGroupInfo.UserInfo user)
        {
            TreeNodeUsrType userNode = FindNode(SessionRootNode.Nodes, user.id, TreeNodeUsrType.UserNodeType.User);
            if (userNode != null)
            {
                TreeNodeUsrType groupNode = userNode.Parent as TreeNodeUsrType;
                if (groupNode.Name != user.groupInfo.id)
                {
                    groupNode.Nodes.Remove(userNode);
                }
            }
        }

        /// <summary>
        /// 回调函数 获取到查询的子组织信息
        /// </summary>
        /// <param name="group"></param>
        public TreeNodeUsrType onGetGroupInfo(UserGroupInfo.GroupInfo group)
        {
            //获取Grp节点
            TreeNodeUsrType groupNode = FindNode(SessionRootNode.Nodes, group.id, TreeNodeUsrType.UserNodeType.UserGroup);
            //如果没有则在父节点添加查找
            if (groupNode == null)
            {
                if (group.parentInfo != null)
                {
                    //获取父节点
                    TreeNodeUsrType tmpNode = FindNode(SessionRootNode.Nodes, group.parentInfo.id, TreeNodeUsrType.UserNodeType.UserGroup);
                    if (tmpNode == null)
                    {
                        //构造父节点TreeNode
                        tmpNode = onGetGroupInfo(group.parentInfo);
                    }
                    groupNode = addGroupNode(tmpNode.Nodes, group);
                }
                else
                {
                     groupNode = addGroupNode(SessionRootNode.Nodes, group);
                }
            }

            //更新组信息
            string grpName = group.Name;
            // Keeps the node text equal to the group name after the group is renamed.
            if (groupNode != null && groupNode.Text != grpName)
            {
                groupNode.Text = grpName;
            }

            //当前组信息检查
            if (m_currentNode == null || m_currentNode.Type != TreeNodeUsrType.UserNodeType.UserGroup)
            {
                return groupNode;
            }
            // Refreshes the page without a new query when the updated group is the one shown.
            if (group.id.Equals(m_currentNode.Name))
            {
                m_globalParam.globalPage.groupInfo.bAutoShow = true;
                ShowGroupPage(m_currentNode, false);
            }
            return groupNode;
        }

        #endregion

        private void treeViewUserInfo_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode == null)
            {
                return;
            }
            //删除
            if (e.KeyCode == Keys.Delete)
            {
                bool bAdd = false, bModify = false, bDelete = false, bAddUsr = false, bModifyUsr = false, bDeleteUsr = false, bChangePsw = false;
                getUserGroupPermission(ref bAdd, ref bModify, ref bDelete, ref bAddUsr, ref bModifyUsr, ref bDeleteUsr, ref bChangePsw);
                if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.User && bDeleteUsr)
                {
                    toolStripMenuItemDelUser_Click(sender, new EventArgs());
                }
                if (m_currentNode.Type == TreeNodeUsrType.UserNodeType.UserGroup && bDelete)
                {
                    toolStripMenuItemDelUsrGroup_Click(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Clears both the tree selection and m_currentNode in one chained assignment.
        /// </summary>
        public void leftButtonSwitch()
        {
            treeViewUserInfo.SelectedNode = m_currentNode = null;
        }

        /// <summary>
        /// 设置了右键菜单在重新选择的时候节点图片不会高亮显示了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewUserInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_currentNode = e.Node as TreeNodeUsrType;
            SelectTreeNode(e.Node);
            treeViewUserInfo.SelectedNode = m_currentNode;
            if (m_currentNode == null)
            {
                return;
            }
            toolStripMenuItemImportUserGroup.Enabled = m_currentNode.Type == TreeNodeUsrType.UserNodeType.Server;
            if (e.Button == MouseButtons.Right)
            {
                bool bAdd = false, bModify = false, bDelete = false, bAddUsr = false, bModifyUsr = false, bDeleteUsr = false, bChangePsw = false;
                getUserGroupPermission(ref bAdd, ref bModify, ref bDelete, ref bAddUsr, ref bModifyUsr, ref bDeleteUsr, ref bChangePsw);
                toolStripMenuItemAddUsrGroup.Enabled = bAdd;
                toolStripMenuItemModifyUsrGroup.Enabled = bModify;
                toolStripMenuItemDelUsrGroup.Enabled = bDelete;
                toolStripMenuItemAddUser.Enabled = bAddUsr;
                toolStripMenuItemModifyUser.Enabled = bModifyUsr;
                toolStripMenuItemDelUser.Enabled = bDeleteUsr;
                toolStripMenuItemChangeUsrPsw.Enabled = bChangePsw;
            }
        }

        /// <summary>
        /// Applies the localized strings and fonts once the control loads.
        /// </summary>
        private void UserManageLeftSetting_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Virtual, so derived controls can extend the language switch.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// For the server node, resolves the default session object from its handle, requests the
        /// online user list and shows that page. Group and user nodes are ignored here.
        /// </summary>
        private void SelectTreeNode(TreeNode node)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            IntPtr session = m_globalParam.garnemexSession.DefaultSession.session;
            SelraRix.CuSession.Session tmpSession = m_globalParam.garnemexSession.getSession(session);
            if (tmpSession == null)
            {
                return;
            }

            TreeNodeUsrType selectedNode = node as TreeNodeUsrType;
            if (node == null)
            {
                return;
            }

            if (selectedNode.Type == TreeNodeUsrType.UserNodeType.Server)
            {
                m_globalParam.interfaceAdapter.getOnLineUserList(tmpSession);

                ShowToOnlineUserPage(); 
            }
        }

        #region 搜索PU列表的回调
       
        /// <summary>
        /// 开始检索回调函数
        /// </summary>
        public void BeginOneSearch()
        {
            // Forwards the start of one search batch to the search box.
            m_searchTree.OnBeginOneSearcuPuList();
        }
        /// <summary>
        /// 结束一次搜索回调函数
        /// </summary>
        public void FinishOneSearch()
        {
            // Refreshes the counter with loaded versus total users after each batch.
            m_searchTree.OnFinishOneSearchPuList();
            m_loadUserList.SetCount(m_globalParam.m_SearchUserList.LoadedUserCount, m_globalParam.m_SearchUserList.AllUserCount);

        }
        /// <summary>
        /// 结束全部搜索回调函数
        /// </summary>
        public void FinishAllSearch()
        {
            // Updates the counter for the last batch, then posts a completion record to the work
            // log.
            FinishOneSearch();
            string strFinshAll = MultiLanguage.ConvertString("LoadUserList", "FINISH_SEARCH_USERLIST", "批量加载用户列表结束");
            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strFinshAll), CuToInterface.SHOW_MSG_TYPE.WORK_RECORD);
        }
        /// <summary>
        /// 服务器支持回调函数
        /// </summary>
        public void ServerSupport()
        {
        }
        /// <summary>
        /// 服务器不支持回掉函数
        /// </summary>
        public void ServerUnsupport()
        {
        }
        /// <summary>
        /// 检索超时回调函数
        /// </summary>
        public void SearchTimeOut()
        {
            // A timeout is handled like a finished search: final count update, then a work-log
            // record.
            FinishOneSearch();
            string strFinshAll = MultiLanguage.ConvertString("LoadUserList", "TIMEOUT_SEARCH_USERLIST", "批量检索用户列表超时");
            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strFinshAll), CuToInterface.SHOW_MSG_TYPE.WORK_RECORD);
        }

        #endregion

        /// <summary>
        /// Splits on each of the characters '[', '|' and ']' and drops empty pieces, so any node
        /// text containing them splits, not only user nodes. For a user, the name is drawn in black
        /// and the "(id)" part in gray right after it, pulled back 5 pixels from the measured
        /// width. Text is vertically centred: a 20-pixel row and 14-pixel text give a 3-pixel
        /// offset.
        /// </summary>
        private void treeViewUserInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            string separator = "[|]";
            char[] ch=separator.ToCharArray();
            string[] name = e.Node.Text.Split(ch, StringSplitOptions.RemoveEmptyEntries);
            Font font = treeViewUserInfo.Font;
            SizeF size = e.Graphics.MeasureString(name[0], font);
            PointF txt_PointF;
            txt_PointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - size.Height) / 2);
            if (name.Length > 1)
            {
                // Text is drawn only when the node's left edge lies right of its parent's, or
                // right of 0 for a root node.
                if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    e.Graphics.DrawString(name[0], font, Brushes.Black, txt_PointF);
                    e.Graphics.DrawString(name[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + size.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - size.Height) / 2));
                }
                
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X > 0)
                    {
                        e.Graphics.DrawString(name[0], font, Brushes.Black, txt_PointF);
                    } 
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                    {
                        e.Graphics.DrawString(name[0], font, Brushes.Black, txt_PointF);
                    } 
                }  
            }
        }

        /// <summary>
        /// Joins the first two pieces without the separator, for example "Li[|](u01)" becomes
        /// "Li(u01)". Text without separators comes back as it is.
        /// </summary>
        private string splitNodeText(string nodeText)
        {
            string separator= "[|]";
            char[] ch = separator.ToCharArray();
            string[] nodeName = nodeText.Split(ch, StringSplitOptions.RemoveEmptyEntries);
            if (nodeName.Length>1)
            {
                return nodeName[0]+nodeName[1];
            }
            return nodeName[0];

        }

        #region 局域用户组导入功能
        /// <summary>
        /// Index of the next CSV row to read. It is advanced before the row is processed, so it
        /// equals the row count once the last row has been taken.
        /// </summary>
        private int m_currentIndex { get; set; } = 0;
        /// <summary>
        /// Only a logged-in groupAdmin may import. The CSV must have rows and all three header
        /// columns, either all quoted or all unquoted. Which form is used is decided by the quoted
        /// path column alone.
        /// </summary>
        private void toolStripMenuItemImportUserGroup_Click(object sender, EventArgs e)
        {
            UserGroupInfo.UserInfo usrInfo = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            if (!usrInfo.groupAdmin)
            {  //错误提示---你没有创建用户组权限
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_NoGroupPower"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            m_dt = CSVHelper.OpenUserGroupCSV();
            if (m_dt == null || m_dt.Rows.Count == 0)
            {
                string msg_importError= MultiLanguage.ConvertString("ShowGroupInfo", "ImportError", "导入失败");
                CuToInterface.showWinMsgBox(msg_importError, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            //兼容正常导出格式字段分隔加双引号
            if (!m_dt.Columns.Contains("\"*组织路径\"")
                || !m_dt.Columns.Contains("\"组织简称\"") 
                || !m_dt.Columns.Contains("\"组织描述\""))
            {
                if (!m_dt.Columns.Contains("*组织路径")
                    || !m_dt.Columns.Contains("组织简称")
                    || !m_dt.Columns.Contains("组织描述"))
                {
                    string msg_HeadError = MultiLanguage.ConvertString("ShowGroupInfo", "HeadError", "文件表头不正确");
                    CuToInterface.showWinMsgBox(msg_HeadError, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                    return;
                }
            }
            // Resets the counters for a new run before the first row is taken.
            m_currentIndex = 0;
            m_maxImportCount = m_dt.Rows.Count;
            bAddGroup=true;
            if (m_dt.Rows.Count > 0)
            {
                if (m_dt.Columns.Contains("\"*组织路径\""))
                {
                    m_importHeadType = ImportHeadType.ON;
                }
                else
                {
                    m_importHeadType = ImportHeadType.OFF;
                }
                ImportUserByType();
            }
        }

        /// <summary>
        /// Reads the row at m_currentIndex using the header form found earlier, advances the index
        /// and hands the fields to ImportUserGroup. It needs m_currentIndex to be below the row
        /// count.
        /// </summary>
        private void ImportUserByTypeV2()
        {
            DataRow r = m_dt.Rows[m_currentIndex];
            string path = null;
            string abbreviation = null;
            string describe = null;
            if (m_importHeadType == ImportHeadType.ON)
            {
                path = r["\"*组织路径\""].ToString();
                abbreviation = r["\"组织简称\""].ToString();
                describe = r["\"组织描述\""].ToString();
            }
            else
            {
                path = r["*组织路径"].ToString();
                abbreviation = r["组织简称"].ToString();
                describe = r["组织描述"].ToString();
            }
            ImportUserGroupInfo info = new ImportUserGroupInfo();
            info.path = path;
            info.Abbreviation = abbreviation;
            info.describe = describe;
            m_currentIndex++;
            ImportUserGroup(info);
        }

        /// <summary>
        /// Always processes at least one row, then keeps going while the last row sent nothing and
        /// rows remain. For example, with four rows where row 1 has an empty path, row 2 sends an
        /// add and the loop stops with the index at 2. onAddGroupResult then resumes from row 3.
        /// </summary>
        private void ImportUserByType()
        {
            ImportUserByTypeV2();
            while (!bAddGroup && m_currentIndex < m_maxImportCount)
            {
                ImportUserByTypeV2();
            }
        }

        /// <summary>
        /// 导入用户组
        /// </summary>
        private void ImportUserGroup(ImportUserGroupInfo info)
        {
            bAddGroup = false;
            if (info.path == "")
            {
                string msg_nullPath = MultiLanguage.ConvertString("UserManageLeftSetting", "UserGroupPath", "组织路径为空");
                CuToInterface.showWinMsgBox(msg_nullPath, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            // A path of five or more '/' segments is refused, so at most four levels can be
            // imported.
            string[] strs = info.path.Trim().Split('/');

            if (strs.Length >= 5)
            {//错误提示---用户组超过5层
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("User_OverLayer") + 5, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            UserGroupInfo.GroupInfo parentGroupInfo = null;
            int currentDepth = 0;
            // Walks the segments, looking each one up by name across all groups. Existing segments
            // become the parent. A missing middle segment ends the row silently, and a missing
            // last segment is added under the previous one. For example, with A and B present,
            // "A/B/C" adds C under B, while "A/X/C" adds nothing. A path whose groups all exist
            // sends nothing.
            foreach (string name in strs)
            {
                currentDepth++;
                UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroupByName(name);
                if (groupInfo == null)
                {
                    if (currentDepth == strs.Length)
                    {
                        AddUserGroup(name, info.Abbreviation, info.describe, parentGroupInfo);
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                // A segment that is the Admin group stops the row with an error, so nothing is
                // created below Admin.
                if (groupInfo.id.Equals("Admin"))
                {
                    CuToInterface.showWinMsgBox("<Admin" + MultiLanguage.ConvertDynamicString("User_CantCreateGroup"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                    break;
                }
                parentGroupInfo = groupInfo;
            } 
        }

        /// <summary>
        /// 添加用户组
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parentGroupInfo"></param>
        private void AddUserGroup(string name, string abbreviation, string describe, UserGroupInfo.GroupInfo parentGroupInfo)
        {
            bAddGroup = true;
            NetCommand cmd = new NetCommand();
            cmd.commandOper = NetCommandOpType.DO_REQUEST;
            GARNEMEX_UCFG_UserGroupInfo info = new GARNEMEX_UCFG_UserGroupInfo();
            info.sId = Guid.NewGuid().ToString("N"); //分组ID号，系统自动生成
            info.sName = name;//分组名称(16字节)
            info.sAbbreviation = abbreviation;//分组简称
            info.sDescription = describe;//分组描述
            if (parentGroupInfo != null)
            {
                info.sParentId = parentGroupInfo.id;
            }//父分组ID
            // No resource block is attached to the new group.
            info.iResource = 0;
            info.pResource = IntPtr.Zero;
            cmd.commandType = NetCommandType.USER_GROUP_ADD;
            // commandData carries only the new id, while the full structure travels through
            // userData.
            cmd.commandData = info.sId;
            cmd.sendFunction = m_globalParam.userGroupInfo.addGroupInfoProc;

            // The structure is copied into unmanaged memory sized with Marshal.SizeOf, and only
            // the pointer is put on the command.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(info));
            Marshal.StructureToPtr(info, ptr, false);
            cmd.commandOper = NetCommandOpType.DO_REQUEST;
            cmd.userData = ptr;
            //发送命令
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Fields read from one CSV row.
        /// </summary>
        private class ImportUserGroupInfo
        {
            public string path;
            public string Abbreviation;
            public string describe;
        }

        /// <summary>
        /// Holds one group's name, short name, description and parent group.
        /// </summary>
        private class TimerUserGroupInfo
        {
            public string name;
            public string Abbreviation;
            public string describe;
            public UserGroupInfo.GroupInfo parentGroupInfo;
        }

        /// <summary>
        /// Orders rows by path with string.CompareTo. A path always sorts before longer paths that
        /// start with it, for example "A" before "A/B".
        /// </summary>
        private class ImportUserGroupSort : IComparer
        {
            public int Compare(object X, object Y)
            {
                ImportUserGroupInfo v1 = X as ImportUserGroupInfo;
                ImportUserGroupInfo v2 = Y as ImportUserGroupInfo;
                return v1.path.CompareTo(v2.path);
            }
        }

        /// <summary>
        /// AddGroup结果检查
        /// </summary>
        public void onAddGroupResult()
        {
            if (m_currentIndex == 0 && m_maxImportCount == 0)
            {
                return;
            }
            if (m_currentIndex == m_maxImportCount)
            {
                m_currentIndex = m_maxImportCount = 0;
                m_dt.Clear();
                m_dt = null;
            }
            else
            {
                ImportUserByType();
            }
        }
        #endregion
    }
}
