/*
 * Builds a user control for entering or editing one user account: ID, name, password, group,
 * permission check boxes, PTZ level and contact fields. Each constructor takes the shared
 * ManagerGlobalParam and either a group name or a GroupInfo, looks up the logged-in user, and
 * enables only the permission boxes that user may grant; an Admin target group gets its boxes
 * checked and locked. For editing, setModifyUserInterface loads an existing UserInfo into the
 * controls and locks the ID field. ValidInput checks the entries in a fixed order, and the
 * read-only properties return the values from the controls. With the GroupInfo constructor in
 * modify mode, the group can be picked from a drop-down tree built from the shared group data, and
 * each pick updates CurrentUserGroup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.UserGroupInfo;

namespace SmartEyeManager
{
    public partial class AddUserOne : UserControl
    {
        ManagerGlobalParam          m_globalParam;
        /// <summary>
        /// True when the target group is Admin; the user-admin handler reads it so that it does not
        /// re-enable the group and allocation boxes for that group.
        /// </summary>
        bool                        m_isAdminUser = false;
        GroupInfo m_CurrentUserGroup;
        /// <summary>
        /// Last node checked in the group tree; the click handler clears it when another node is
        /// checked, so at most one group stays checked through that path.
        /// </summary>
        System.Windows.Forms.TreeNode m_preCheckedNode;

        public AddUserOne(ManagerGlobalParam global, String groupName)
        {

            m_globalParam = global;
            UserInfo curLoginUser = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            // With no logged-in user found, the constructor returns before InitializeComponent, so
            // none of the child controls are created.
            if (curLoginUser == null) return;

            InitializeComponent();
            // The combo box is hidden and disabled in the designer, so it only holds the group
            // name as its single selected item.
            this.comboBoxUserGroup.Items.Add(groupName);
            this.comboBoxUserGroup.SelectedIndex = 0;
            this.checkBoxUserConfig.Enabled = curLoginUser.userAdmin;
            this.checkBoxDeviceConfig.Enabled = true;
            this.checkBoxDeviceConfig.Checked = true;
            // Right after InitializeComponent the user-admin box is unchecked, so this evaluates
            // to false; the box is enabled later by checkBoxUserConfig_CheckedChanged.
            this.checkBoxDeviceAllocateConfig.Enabled = this.checkBoxUserConfig.Checked && (curLoginUser.deviceAssign);
            if (groupName.Equals("Admin"))
            {
                // Set before the boxes below are changed: checking checkBoxUserConfig fires its
                // CheckedChanged handler, which leaves group and allocation rights enabled for
                // non-Admin targets only.
                m_isAdminUser = true;
                this.checkBoxDeviceConfig.Enabled = false;
                this.checkBoxDeviceConfig.Checked = true;
                this.checkBoxGroupConfig.Checked = true;
                this.checkBoxGroupConfig.Enabled = false;
                this.checkBoxUserConfig.Checked = true;
                this.checkBoxUserConfig.Enabled = false;
                this.checkBoxDeviceAllocateConfig.Checked = true;
                this.checkBoxDeviceAllocateConfig.Enabled = false;


            }
        }
        /// <summary>
        /// Called after a constructor to switch the form to editing an existing user. The ID and
        /// both password boxes are disabled, so ValidInput skips its duplicate-ID and
        /// password-match checks unless the password checkbox is ticked again.
        /// </summary>
        public void setModifyUserInterface(UserInfo user)
        {
            this.textBoxUserId.Enabled = false;
            this.textBoxUserId.Text = user.id;
            this.textBoxUserName.Text = user.name;
            this.textBoxPassword.Enabled = false;
            this.textBoxConfirmPassword.Enabled = false;

            // Setting this fires checkBoxUserConfig_CheckedChanged, which may clear the group and
            // allocation boxes; the next lines then restore them from the user record.
            this.checkBoxUserConfig.Checked = user.userAdmin;
            this.checkBoxGroupConfig.Checked = user.groupAdmin;
            this.checkBoxDeviceConfig.Checked = user.deviceAdmin;
            // Allocation rights show as checked only together with user-admin rights, e.g.
            // userAdmin false and deviceAssign true gives an unchecked box.
            this.checkBoxDeviceAllocateConfig.Checked = this.checkBoxUserConfig.Checked && (user.deviceAssign);

            this.checkBoxNRUPermission.Checked = user.NRU;
            this.checkBoxVTDUPermission.Checked = user.VTDU;
            this.checkBoxAlarmLinkagePermission.Checked = user.alarmLinkage;
            this.checkBoxelEctricFencePermission.Checked = user.electricFence;
            // The comparison is case-sensitive. When the logged-in user edits their own account,
            // every permission control and the PTZ level are locked.
            if (user.id.Equals(m_globalParam.config.LoginUsrName))
            {
                this.checkBoxDeviceConfig.Enabled = false;
                this.checkBoxDeviceAllocateConfig.Enabled = false;
                this.checkBoxUserConfig.Enabled = false;
                this.checkBoxGroupConfig.Enabled = false;
                this.numericUpDownPtzLevel.Enabled = false;

                checkBoxNRUPermission.Enabled = false;
                checkBoxVTDUPermission.Enabled = false;
                checkBoxAlarmLinkagePermission.Enabled = false;
                checkBoxelEctricFencePermission.Enabled = false;
            }
            else
            {
                this.checkBoxModPasswd.Visible = true;
                // Shows the change-password checkbox and pushes the panel down to make room: with
                // a 16-pixel checkbox the panel moves 26 pixels lower.
                this.panelModifyUser.Location = new Point(this.panelModifyUser.Location.X, this.panelModifyUser.Location.Y + this.checkBoxModPasswd.Height + 10);
            }

            this.numericUpDownPtzLevel.Value = user.ptzLevel;

            this.textBoxPhone.Text = user.phone;
            this.textBoxEMail.Text = user.email;
            this.textBoxUserPosition.Text = user.position;
            this.textBoxDescription.Text =
           user.description;

        }

        /// <summary>
        /// Keeps the dependent rights consistent: group and device-allocation rights can only be
        /// enabled while user-admin is checked, and only if the logged-in user holds them too.
        /// Unchecking user-admin clears and disables both.
        /// </summary>
        private void checkBoxUserConfig_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxGroupConfig.Enabled = false;
            UserInfo curLoginUser = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            if (this.checkBoxUserConfig.Checked)
            {
                if (curLoginUser.groupAdmin && !m_isAdminUser)
                {
                    checkBoxGroupConfig.Enabled = true;
                }
                if (curLoginUser.deviceAssign && !m_isAdminUser)
                {
                    this.checkBoxDeviceAllocateConfig.Enabled = true;
                }
            }
            else
            {
                checkBoxGroupConfig.Checked = false;
                this.checkBoxDeviceAllocateConfig.Checked = false;
                checkBoxGroupConfig.Enabled = false;
                this.checkBoxDeviceAllocateConfig.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the password labels and boxes only while the change-password checkbox is ticked;
        /// ValidInput compares the two boxes only while they are enabled.
        /// </summary>
        private void checkBoxModPasswd_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = this.checkBoxModPasswd.Checked;
            this.labelPassword.Enabled = isChecked;
            this.labelConfirmPassword.Enabled = isChecked;
            this.textBoxPassword.Enabled = isChecked;
            this.textBoxConfirmPassword.Enabled = isChecked;
        }

        public string UserId
        {
            get 
            {
                return this.textBoxUserId.Text;
            }
        }

        public string UserName
        {
            get 
            {
                return this.textBoxUserName.Text;
            }
        }

        public bool ChangePassword
        {
            get {
                return this.checkBoxModPasswd.Checked;
            }
        }
        /// <summary>
        /// Returns the password only if both boxes match. For example, "abc" and "abd" give an
        /// empty string, and two empty boxes also give an empty string.
        /// </summary>
        public string Password
        {
            get
            {
                if (this.textBoxPassword.Text.Equals(this.textBoxConfirmPassword.Text))
                {
                    return this.textBoxPassword.Text;
                }
                else
                {
                    return "";
                }
            }
        }

        public bool UserAdmin
        {
            get
            {
                return checkBoxUserConfig.Checked;
            }
        }

        public bool GroupAdmin
        {
            get
            {
                return checkBoxGroupConfig.Checked;
            }
        }

        public bool DeviceAdmin
        {
            get
            {
                return checkBoxDeviceConfig.Checked;
            }
        }

        public bool DeviceAllocate
        {
            get {
                return checkBoxDeviceAllocateConfig.Checked;
            }
        }

        public bool NRUManager{
            get{
                return checkBoxNRUPermission.Checked;
            }
        }

        public bool VTDUManager{
            get{
                return checkBoxVTDUPermission.Checked;
            }
        }

        public bool AlarmLinkageManager{
            get{
                return checkBoxAlarmLinkagePermission.Checked;
            }
        }

        public bool EctricFenceManager{
            get{
                return checkBoxelEctricFencePermission.Checked;
            }
        }

        public string Phone
        {
            get {
                return this.textBoxPhone.Text;
            }
        }
        public string Email
        {
            get {
                return this.textBoxEMail.Text;  
            }
        }

        public string Position
        {
            get
            {
                return this.textBoxUserPosition.Text;
            }
        }

        public string Description
        {
            get {
                return this.textBoxDescription.Text;
            }
        }
        /// <summary>
        /// The decimal value is cast to int; the designer limits the control to a maximum of 63 and
        /// starts it at 63.
        /// </summary>
        public int PtzLevel {
            get
            {
                return (int)this.numericUpDownPtzLevel.Value;
            }
        }

        /// <summary>
        /// Checks run in this order, and the first failure shows a localized error box and returns
        /// false: empty ID, duplicate ID, password mismatch, empty name. A true result means all
        /// four checks passed.
        /// </summary>
        public bool ValidInput
        {
            get 
            {
                if (this.UserId.Length == 0)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "帐号不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }

                // The existing-user check looks up the lower-cased ID and applies only while the
                // ID box is enabled, which is the add case; in edit mode the box is disabled, so
                // the account's own ID does not count as a duplicate.
                if (m_globalParam.userGroupInfo.getUser(this.UserId.ToLower()) != null
                    && this.textBoxUserId.Enabled)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "不能与现有用户重名"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }

                if (this.textBoxPassword.Enabled && !this.textBoxPassword.Text.Equals(this.textBoxConfirmPassword.Text))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "两次输入密码不一致"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }

                if (this.textBoxUserName.Text.Length == 0)
                {
                    string strTmp = MultiLanguage.ConvertString("AddUserOne", "USER_NAME_NOT_NULL", "用户姓名不能为空");
                    CuToInterface.showWinMsgBox(strTmp, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }

                return true;
            }
        }

        private void AddUserOne_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Localizes the control's texts first, then copies each translated caption into its
        /// tooltip, so the tooltips always hold the current language; swapping the order would
        /// leave the previous language in the tooltips.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
            // 提示框文本
            toolTip1.SetToolTip(checkBoxUserConfig, checkBoxUserConfig.Text);
            toolTip1.SetToolTip(checkBoxGroupConfig, checkBoxGroupConfig.Text);
            toolTip1.SetToolTip(checkBoxDeviceAllocateConfig, checkBoxDeviceAllocateConfig.Text);
            toolTip1.SetToolTip(checkBoxDeviceConfig, checkBoxDeviceConfig.Text);
            toolTip1.SetToolTip(checkBoxNRUPermission, checkBoxNRUPermission.Text);
            toolTip1.SetToolTip(checkBoxVTDUPermission, checkBoxVTDUPermission.Text);
            toolTip1.SetToolTip(checkBoxAlarmLinkagePermission, checkBoxAlarmLinkagePermission.Text);
            toolTip1.SetToolTip(checkBoxelEctricFencePermission, checkBoxelEctricFencePermission.Text);
            toolTip1.SetToolTip(labelConfirmPassword, labelConfirmPassword.Text);
            toolTip1.SetToolTip(label2, label2.Text);
            toolTip1.SetToolTip(label7, label7.Text);
        }

        public GroupInfo CurrentUserGroup
        {
            get
            {
                return m_CurrentUserGroup;
            }
            set
            {
                m_CurrentUserGroup = value;
            }
        }
        /// <summary>
        /// In add mode (isAddUser true) the group is fixed to the given one. In modify mode the
        /// group text box and drop-down button are enabled, and the tree is filled with the groups
        /// the logged-in user can see.
        /// </summary>
        public AddUserOne(ManagerGlobalParam global, GroupInfo group, bool isAddUser = true)
        {
            m_globalParam = global;
            UserInfo curLoginUser = m_globalParam.userGroupInfo.getUser(m_globalParam.config.LoginUsrName);
            if (curLoginUser == null) return;

            InitializeComponent();
            this.textBoxUserGroup.Text = group.Name;
            // 本次添加|修改 所属的用户组
            CurrentUserGroup = group;
            if (isAddUser)
            {
                this.textBoxUserGroup.Enabled = false;
                this.labelUpDown.Enabled = false;
            }
            else
            {
                this.textBoxUserGroup.Enabled = true;
                this.labelUpDown.Enabled = true;
                getUserGroupListByUser(curLoginUser);
            }
            this.checkBoxUserConfig.Enabled = curLoginUser.userAdmin;
            this.checkBoxDeviceConfig.Enabled = true;
            this.checkBoxDeviceConfig.Checked = true;
            this.checkBoxDeviceAllocateConfig.Enabled = this.checkBoxUserConfig.Checked && (curLoginUser.deviceAssign);
            // Unlike the group-name constructor, this one matches the group's id and also checks
            // and locks the NRU, VTDU, alarm-linkage and electric-fence boxes.
            if (group.id.Equals("Admin"))
            {
                m_isAdminUser = true;
                this.checkBoxDeviceConfig.Enabled = false;
                this.checkBoxDeviceConfig.Checked = true;
                this.checkBoxGroupConfig.Checked = true;
                this.checkBoxGroupConfig.Enabled = false;
                this.checkBoxUserConfig.Checked = true;
                this.checkBoxUserConfig.Enabled = false;
                this.checkBoxDeviceAllocateConfig.Checked = true;
                this.checkBoxDeviceAllocateConfig.Enabled = false;
                checkBoxNRUPermission.Checked = true;
                checkBoxNRUPermission.Enabled = false;
                checkBoxVTDUPermission.Checked = true;
                checkBoxVTDUPermission.Enabled = false;
                checkBoxAlarmLinkagePermission.Checked = true;
                checkBoxAlarmLinkagePermission.Enabled = false;
                checkBoxelEctricFencePermission.Checked = true;
                checkBoxelEctricFencePermission.Enabled = false;
            }
        }

        /// <summary>
        /// A logged-in user whose own group id is Admin gets a node for each entry in the shared
        /// group list; any other user sees only their own group and its descendants.
        /// </summary>
        private void getUserGroupListByUser(UserInfo user)
        {
            if (user.groupInfo.id.Equals("Admin"))
            {
                this.treeViewUserGroupList.Nodes.Clear();
                for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
                {
                    SelraRix.UserGroupInfo.GroupInfo group = (GroupInfo)m_globalParam.userGroupInfo.m_groupList[i];
                    addGroupNode(this.treeViewUserGroupList.Nodes, group);
                }
            }
            else
            {
                this.treeViewUserGroupList.Nodes.Clear();
                SelraRix.UserGroupInfo.GroupInfo group = user.groupInfo;
                addGroupNode(this.treeViewUserGroupList.Nodes, group);
            }
        }
        /// <summary>
        /// Builds the tree recursively. A group whose LinkGroup is false gets no visible node, and
        /// its children are attached to that group's parent collection instead. For example,
        /// A(linked) → B(unlinked) → C(linked) shows C directly under A.
        /// </summary>
        private TreeNode addGroupNode(TreeNodeCollection parentNodes, SelraRix.UserGroupInfo.GroupInfo group)
        {
            TreeNode treeNode = new TreeNode();
            // 显示树节点的文本
            treeNode.Text = group.Name;
            treeNode.Name = group.id;
            treeNode.Tag = group;
            if (group.childGroupList.Count > 0)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    SelraRix.UserGroupInfo.GroupInfo g = (GroupInfo)group.childGroupList[i];
                    if (group.LinkGroup)
                    {
                        addGroupNode(treeNode.Nodes, g);
                    }
                    else
                    {
                        addGroupNode(parentNodes, g);
                    }
                }
            }

            // 更新树节点与用户组的关系
            group.userTreeNode = treeNode;

            if (group.LinkGroup)
            {
                parentNodes.Add(treeNode);
            }
            return treeNode;
        }

        /// <summary>
        /// Handles only a click on a node that is checked at that moment: the previously checked
        /// node is unchecked, then the clicked node's group becomes CurrentUserGroup and its name
        /// fills the group text box.
        /// </summary>
        private void treeViewUserGroupList_MouseClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.TreeNode pNode;
            if ((pNode = treeViewUserGroupList.GetNodeAt(new Point(e.X, e.Y))) != null)
            {
                if (pNode.Checked)
                {
                    if (m_preCheckedNode != null && m_preCheckedNode != pNode)
                    {
                        m_preCheckedNode.Checked = false;
                    }
                    m_preCheckedNode = pNode;
                    CurrentUserGroup = (GroupInfo)pNode.Tag;
                    this.textBoxUserGroup.Text = pNode.Text;
                }
            }
        }

        /// <summary>
        /// Toggles the drop-down tree and switches the arrow image to match its open or closed
        /// state.
        /// </summary>
        private void userGroupListIsVisible()
        {
            if (this.treeViewUserGroupList.Visible)
            {
                this.treeViewUserGroupList.Visible = false;
                this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            }
            else
            {
                this.treeViewUserGroupList.Visible = true;
                this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_down;
            }
        }

        private void labelUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            userGroupListIsVisible();
        }

        private void labelUpDown_MouseEnter(object sender, EventArgs e)
        {
            // The hover image applies only while the tree is closed, so the "down" image stays in
            // place while the list is open.
            if (!this.treeViewUserGroupList.Visible)
            {
                this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_highlight;
            }
        }

        private void labelUpDown_MouseLeave(object sender, EventArgs e)
        {
            if (!this.treeViewUserGroupList.Visible)
            {
                this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            }
        }

        private void panelModifyUser_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
