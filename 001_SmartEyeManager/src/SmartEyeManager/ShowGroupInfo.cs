/*
 * Shows one user group's details for editing and turns those edits into network commands.
 * showGroupInfo loads a group into the text boxes, clears the two cached device-tree node lists
 * and disables Apply. Text edits, or tree snapshots pushed in through getManagerTreeChangeDate and
 * getBrowseTreeChangeDate, enable Apply again. buttonConfig_Click then builds an unmanaged group
 * record whose resource array comes from the group's stored resource list when no snapshot exists,
 * or from the snapshots otherwise. The CSV buttons import users into groups given by a
 * slash-separated path, export the users of the group and all its descendants, and merge device
 * rows from a file into the group's resources before sending a modify-group command.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.CustomControls;
using NPOI.SS.Formula.Functions;
using System.Collections;

namespace SmartEyeManager
{
    public partial class ShowGroupInfo : UserControl
    {
        /// <summary>
        /// Decides whether a missing group is reported during a user import. Each import resets it
        /// to true, and choosing Cancel on one warning sets it false, so the remaining rows of that
        /// import are skipped without further prompts.
        /// </summary>
        private bool bShowWinMsgBox = true;
        /// <summary>
        /// Group being shown. It stays null until showGroupInfo runs. buttonImportDevSrc_Click,
        /// GetUserResource2 and GetGroupResourceV2 return early when it is null.
        /// </summary>
        private UserGroupInfo.GroupInfo m_groupInfo = null;
        ManagerGlobalParam m_globalParam = null;
        /// <summary>
        /// Snapshots of the top-level nodes of the manage and browse device trees. When both are
        /// empty, nothing has changed in the trees since showGroupInfo, and buttonConfig_Click
        /// sends the stored resource list instead.
        /// </summary>
        private ArrayList m_configDeviceTree = null, m_browseDeviceTree = null;
        /// <summary>
        /// Back color that marks channel nodes coming from a resource group. AddResourceToList uses
        /// it to choose which checked channels to keep.
        /// </summary>
        private Color GROUP_RESOURCE_COLOR = Color.Chocolate;
        /// <summary>
        /// Parent saved by showGroupInfo. Its id becomes sParentId of the record sent on Apply,
        /// because the parent text box is read-only and only shows that id.
        /// </summary>
        private UserGroupInfo.GroupInfo currentParrentGroup = null;
        /// <summary>
        /// While this is true, text changes leave Apply disabled. The first key press in the name,
        /// abbreviation or description box sets it back to false.
        /// </summary>
        public bool bAutoShow = false;

        public ShowGroupInfo(ManagerGlobalParam global)
        {
            m_globalParam = global;
            InitializeComponent();

            // Both lists are created here so that showGroupInfo and the tree callbacks can call
            // Clear on them without null checks.
            m_configDeviceTree = new ArrayList();
            m_browseDeviceTree = new ArrayList();
         

            // Each ConvertString call takes a section, a key and default text, and returns the
            // localized string for the key.
            string szToolTip1 = MultiLanguage.ConvertString("ShowGroupInfo", "szToolTip1", "1.表头格式为PuID,ManageAuth,BrowseAuth逗号为英文");
            string szToolTip2 = MultiLanguage.ConvertString("ShowGroupInfo", "szToolTip2", "2.ManageAuth和BrowseAuth不填默认为true");
            string szToolTip3 = MultiLanguage.ConvertString("ShowGroupInfo", "szToolTip3", "3.文件后缀名为.csv");

            // The tooltip on the import-device button shows the header-format hint and the
            // default-value hint on two lines.
            toolTipImport.SetToolTip(this.buttonImportDevSrc, szToolTip1 + "\n" + szToolTip2);
        }

        public void showGroupInfo(UserGroupInfo.GroupInfo gi)
        {
            // The shared device-auth pages are removed and then added again for the group context,
            // so the tab control holds one fresh set of those pages for this group.
            m_globalParam.globalPage.deviceAuth.clearTabPages_DeviceAuth(tabControlBaseInfo);
            m_globalParam.globalPage.deviceAuth.addTabPages_DeviceAuth(tabControlBaseInfo, UserControlManagerType.GROUPINFO);
            m_configDeviceTree.Clear();
            m_browseDeviceTree.Clear();
            m_groupInfo = gi;
            // Setting Text on the editable boxes raises TextChanged, which enables Apply when
            // bAutoShow is false.
            textBoxGroupId.Text = gi.id;
            textBoxGroupName.Text = gi.name;
            textBoxDescription.Text = gi.description;
            textBoxParentGroup.Text = gi.parentInfo != null ? gi.parentInfo.id : String.Empty;
            currentParrentGroup = (gi.parentInfo != null) ? gi.parentInfo : null;
            textBoxAbbreviation.Text = gi.Abbreviation;
            // This has to come after the text assignments above, or the TextChanged they raise
            // would leave Apply enabled for an unedited group.
            buttonConfig.Enabled = false;
        }

        private void buttonResourceInfo_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog over the group's resources and its no-permission list. The
            // designer creates this button hidden.
            ShowResource sr = new ShowResource(m_groupInfo.resourceList, m_globalParam, m_groupInfo.noPermissionPu);
            sr.StartPosition = FormStartPosition.CenterParent;
            sr.ShowDialog();
        }

        private void ShowGroupInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Applies the translated strings and font to this control. The Load handler calls it once.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void tabControlBaseInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The device-auth page belongs to the shared deviceAuth object. It is refilled with
            // this group's resources each time that page is selected.
            if (this.tabControlBaseInfo.SelectedTab == m_globalParam.globalPage.deviceAuth.tabPageDeviceAuth)
            {
                m_globalParam.globalPage.deviceAuth.addGroupBaseResource(m_groupInfo);
            }
        }

        /// <summary>
        /// Merges one device node into deviceList. A null node or list, or an unchecked node, is
        /// ignored. If an entry with the node's name as PU id exists, its channel flags are rebuilt
        /// from the checked children: with group false only channels without the group color count,
        /// with group true only the group-colored ones. Otherwise a new entry with config 0 is
        /// built from checked non-group channels. Child node names must parse as channel numbers.
        /// </summary>
        private void AddResourceToList(TriStateTreeNode TriNode, ref ArrayList deviceList, bool group = false)
        {
            if (TriNode == null || deviceList == null)
            {
                return;
            }

            if (TriNode.CheckState == CheckState.Unchecked)
            {
                return;
            }

            bool bInDeviceList = false;

            for (int i = 0; i < deviceList.Count; i++)
            {
                GARNEMEX_UCFG_Resource res = (GARNEMEX_UCFG_Resource)deviceList[i];
                if (res.sPuID.Equals(TriNode.Name))
                {
                    // Earlier channel flags are discarded. For example, an entry that had channel
                    // 2 set, whose node now has only channel 5 checked, ends up with only channel
                    // 5.
                    res.szPermissions.channel = new byte[64];

                    for (int j = 0; j < TriNode.Nodes.Count; j++)
                    {
                        TriStateTreeNode childNode = TriNode.Nodes[j] as TriStateTreeNode;
                        if (!group)
                        {
                            if (childNode != null && childNode.Checked == true && childNode.BackColor != GROUP_RESOURCE_COLOR)
                            {
                                // int.Parse throws FormatException on a non-numeric node name.
                                // Only channels 0 through 62 are stored in this branch.
                                int nChannel = int.Parse(childNode.Name);
                                if (nChannel >= 0 && nChannel < 63)
                                {
                                    res.szPermissions.channel[nChannel] = 1;
                                }
                            }
                        }
                        else
                        {
                            //添加资源组通道
                            if (childNode != null && childNode.Checked == true && childNode.BackColor == GROUP_RESOURCE_COLOR)
                            {
                                int nChannel = int.Parse(childNode.Name);
                                if (nChannel >= 0 && nChannel < 63)
                                {
                                    res.szPermissions.channel[nChannel] = 1;
                                }
                            }
                        }
                    }
                    // Writing res back at index i makes the edited copy the list entry. With a
                    // value-type element, the unboxed edits would otherwise be lost.
                    deviceList[i] = res;
                    bInDeviceList = true;
                    break;
                }
            }

            if (bInDeviceList == false)
            {
                GARNEMEX_UCFG_Resource res = new GARNEMEX_UCFG_Resource();
                // Becomes true once a channel is recorded. A checked device whose checked channels
                // are all group-colored or out of range adds no entry.
                bool hasChooseTip = false;
                res.sPuID = TriNode.Name;
                res.szPermissions = new AAA_PUPermissions();
                res.szPermissions.config = 0;
                // iSize carries the marshaled byte size of the permission structure inside each
                // record.
                res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                res.szPermissions.channel = new byte[64];

                for (int j = 0; j < TriNode.Nodes.Count; j++)
                {
                    TriStateTreeNode childNode = TriNode.Nodes[j] as TriStateTreeNode;
                    if (childNode != null && childNode.Checked == true && childNode.BackColor != GROUP_RESOURCE_COLOR)
                    {
                        // In this branch the accepted range is 0 through 63.
                        int nChannel = int.Parse(TriNode.Nodes[j].Name);
                        if (nChannel >= 0 && nChannel < 64)
                        {
                            res.szPermissions.channel[nChannel] = 1;
                            hasChooseTip = true;
                        }
                    }
                }

                if (hasChooseTip)
                {
                    deviceList.Add(res);
                }
            }
        }

        /// <summary>
        /// Serializes the group's stored resourceList into one AllocHGlobal block and hands it out
        /// through resPt. It returns the entry count, or returns 0 without touching resPt when
        /// there is no group or the list is empty. Example: a resource with channel 0 browsable,
        /// channel 3 not browsable and channel 70 gets channel[0]=1 and channel[3]=0, and channel
        /// 70 is dropped by the range check.
        /// </summary>
        private int GetUserResource2(ref IntPtr resPt)
        {
            if (m_groupInfo == null || m_groupInfo.resourceList.Count == 0)
            {
                return 0;
            }
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * m_groupInfo.resourceList.Count);
            IntPtr pPtr = resPt;
            foreach (UserGroupInfo.ResourceInfo res in m_groupInfo.resourceList)
            {
                GARNEMEX_UCFG_Resource t_res = new GARNEMEX_UCFG_Resource();

                t_res.sPuID = res.puId;
                // The manage flag becomes config, and each channel byte holds that channel's
                // browse permission.
                t_res.szPermissions.config = (byte)(res.config == true ? 1 : 0);
                t_res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                t_res.szPermissions.channel = new byte[64];
                for (int i = 0; i < res.channel.Count; i++)
                {
                    UserGroupInfo.ChannelPermission cp = (UserGroupInfo.ChannelPermission)res.channel[i];
                    int nChannel = cp.channelNo;
                    if (nChannel >= 0 && nChannel < 63)
                    {
                        t_res.szPermissions.channel[nChannel] = (byte)(cp.browse == true ? 1 : 0);
                    }
                }
                // fDeleteOld is false because the block is newly allocated and holds nothing to
                // free.
                Marshal.StructureToPtr(t_res, pPtr, false);
                // Advances by one record size, so entry k starts at resPt + k times the record
                // size.
                pPtr += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return m_groupInfo.resourceList.Count;
        }

        /// <summary>
        /// Builds resources from the tree snapshots. First, each checked node of the manage tree
        /// becomes an entry with config 1 and no channel array assigned. Then every browse node
        /// that is not unchecked is merged with AddResourceToList. Because the manage pass runs
        /// first, browse channels land in those entries. Example: PU A checked in the manage tree,
        /// with channels 1 and 2 checked in the browse tree, gives one entry with config 1 and
        /// channels 1 and 2.
        /// </summary>
        private int GetGroupResource(ref IntPtr resPt)
        {
            ArrayList resArray = new ArrayList();
            for (int i = 0; i < m_configDeviceTree.Count; i++)
            {
                TreeNode tn = (TreeNode)m_configDeviceTree[i];
                TriStateTreeNode t_tn = (TreeNode)m_configDeviceTree[i] as TriStateTreeNode;
                // t_tn is the same node as tn, read through the tri-state type.
                if (t_tn.Checked)
                {
                    GARNEMEX_UCFG_Resource res = new GARNEMEX_UCFG_Resource();
                    res.sPuID = tn.Name;
                    res.szPermissions = new AAA_PUPermissions();
                    res.szPermissions.config = 1;
                    res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    resArray.Add(res);
                }
            }

            for (int i = 0; i < m_browseDeviceTree.Count; i++)
            {
                TriStateTreeNode tn = (TriStateTreeNode)m_browseDeviceTree[i];
                CheckState cs = tn.CheckState;
                if (cs != CheckState.Unchecked)
                {
                    AddResourceToList(tn, ref resArray);
                }
            }

            // Entries are laid out back to back with a stride of
            // Marshal.SizeOf(GARNEMEX_UCFG_Resource). With a size S and 3 entries, the block is 3*S
            // bytes and entry k starts at resPt + k*S.
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * resArray.Count);
            IntPtr pPtr = resPt;
            foreach (GARNEMEX_UCFG_Resource res in resArray)
            {
                Marshal.StructureToPtr(res, pPtr, false);
                pPtr += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return resArray.Count;
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // commandOper is set to -1 again just before sending.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandOper = -1;
            GARNEMEX_UCFG_UserGroupInfo t_gi = new GARNEMEX_UCFG_UserGroupInfo();
            t_gi.sId = textBoxGroupId.Text;
            t_gi.sName = textBoxGroupName.Text;
            t_gi.sAbbreviation = textBoxAbbreviation.Text;

            if (currentParrentGroup != null)
            {
                t_gi.sParentId = currentParrentGroup.id;
            }

            cmd.commandType = 139265;

            // The command carries the group object from the global user-group model. If no group
            // there matches the shown id, nothing is sent and Apply stays enabled.
            UserGroupInfo.GroupInfo group = m_globalParam.userGroupInfo.getGroup(m_groupInfo.id);
            if (group == null)
            {
                return;
            }

            cmd.commandData = group;
            cmd.sendFunction = m_globalParam.userGroupInfo.modGroupInfoProc;

            t_gi.sDescription = textBoxDescription.Text;

            // No snapshot means the device trees are untouched, so the stored resource list is
            // re-sent unchanged with the edited text fields.
            if (m_configDeviceTree.Count == 0 && m_browseDeviceTree.Count == 0)
            {
                t_gi.iResource = (uint)GetUserResource2(ref t_gi.pResource);
            }
            else
            {
                t_gi.iResource = (uint)GetGroupResource(ref t_gi.pResource);
            }
            // The record is copied into unmanaged memory only after iResource and pResource are
            // set. StructureToPtr writes the field values as they are at that moment.
            IntPtr pUserGroupInfo = Marshal.AllocHGlobal(Marshal.SizeOf(t_gi));
            System.Runtime.InteropServices.Marshal.StructureToPtr(t_gi, pUserGroupInfo, false);
            cmd.commandOper = -1;
            cmd.userData = pUserGroupInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);

            // Apply is disabled once the command has been handed to sendCmdImmediate.
            buttonConfig.Enabled = false;
        }

        /// <summary>
        /// Stores node references, not copies. Later changes to those nodes are seen when Apply
        /// reads them. Each node is cast to TriStateTreeNode by the foreach, so a plain TreeNode in
        /// source throws InvalidCastException.
        /// </summary>
        private void backupTreeViewNode(TreeNodeCollection source, ArrayList dest)
        {
            foreach (TriStateTreeNode node in source)
            {
                dest.Add(node);
            }
        }

        /// <summary>
        /// Called with the manage tree's nodes when that tree changes. It replaces the snapshot and
        /// enables Apply.
        /// </summary>
        internal void getManagerTreeChangeDate(TreeNodeCollection source)
        {
            m_configDeviceTree.Clear();
            buttonConfig.Enabled = true;
            backupTreeViewNode(source, m_configDeviceTree);
        }

        /// <summary>
        /// Same as the manage-tree callback, but for the browse tree.
        /// </summary>
        internal void getBrowseTreeChangeDate(TreeNodeCollection source)
        {
            m_browseDeviceTree.Clear();
            buttonConfig.Enabled = true;
            backupTreeViewNode(source, m_browseDeviceTree);
        }

        private void textBoxGroupInfo_TextChanged(object sender, EventArgs e)
        {
            // Only edits made after bAutoShow is cleared count as changes.
            if (!bAutoShow)
            {
                buttonConfig.Enabled = true;
            } 
        }

        private void textBoxGroupInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key presses come only from the three editable boxes, so typing in any of them marks
            // the following text changes as user edits.
            bAutoShow = false;
        }

        ///////////////////////////////////////////////////////////////////////////////////////
        ///////////////////////////////csv 导入导出相关////////////////////////////////
        private void buttonImportUser_Click(object sender, EventArgs e)
        {
            // Resetting here makes the missing-group warning appear again for each new import.
            bShowWinMsgBox = true;

            // A null table ends the import with no message.
            DataTable ds = CSVHelper.OpenCSV(
                );
            if (ds == null)
            {
                return;
            }

            // All three columns must exist. If any is missing, a warning is shown and no row is
            // processed.
            if (!ds.Columns.Contains("userId") || !ds.Columns.Contains("userName") || !ds.Columns.Contains("userGroup"))
            {
                string optRet = MultiLanguage.ConvertString("ShowGroupInfo", "ImportCSVFailedByHead", "用户批量导入失败!");
                CuToInterface.showWinMsgBox(
              optRet, MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }           

            // One password from this dialog is given to every imported user. The dialog is
            // disposed on both the cancel path and the success path.
            FormSetPassword formSetPassword = new FormSetPassword();

            formSetPassword.ShowDialog();

            String password = formSetPassword.Password;
            if (formSetPassword.DialogResult != DialogResult.OK)
            {
                formSetPassword.Dispose();
                return;
            }

            // Rows are sent one at a time, each as its own add-user command. A row that is skipped
            // does not stop the rows after it.
            for(int i = 0; i < ds.Rows.Count;i++)
            {
                DataRow dr = ds.Rows[i];
                AddUserWithTable(dr, password);
            }            
            formSetPassword.Dispose();
        }

        /// <summary>
        /// Builds and sends an add-user command for one CSV row. A row with an empty id, name or
        /// group is skipped with a console message. The group is resolved by path and must be both
        /// non-null and reported found. Otherwise the row is dropped, with an OK/Cancel warning
        /// unless warnings were already suppressed. Export writes userGroup as the slash-joined
        /// path from GetGroupFullName, so exported files carry that form.
        /// </summary>
        private void AddUserWithTable(DataRow dataRow,string password)
        {
            string userId = dataRow["userId"].ToString();
            string userName = dataRow["userName"].ToString();
            string userGruop = dataRow["userGroup"].ToString();

            if (userId == string.Empty || userName == string.Empty || userGruop == string.Empty)
            {
                Console.WriteLine("账号，用户名，用户组为空");
                return;
            }
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandOper = -1;
            GARNEMEX_UCFG_UserInfo userInfo = new GARNEMEX_UCFG_UserInfo();
            userInfo.sId = userId;

            bool bhasGroup = false;
            UserGroupInfo.GroupInfo groupInfo = m_globalParam.userGroupInfo.getGroupWithPath(userGruop,ref bhasGroup);
            if (groupInfo != null && bhasGroup!=false)
            {
                // Admin flags depend only on the resolved group id.
                AddUserPermissions(ref userInfo, groupInfo.id);
            }
            else
            {
                if (bShowWinMsgBox)
                {
                    string optRet = MultiLanguage.ConvertString("ShowGroupInfo", "ImportCSVFailedByNoGroup", "组不存在!");
                    // Cancel suppresses this warning for the rest of the current import.
                    if (CuToInterface.showWinMsgBox(
                  userGruop + optRet, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel)==DialogResult.Cancel)
                {
                    bShowWinMsgBox = false;
                }
                }
                return;
            }          

            userInfo.sName = userName;
            userInfo.sPhone = "";
            userInfo.sEmail = "";
            userInfo.sPosition = "";
            userInfo.sDescription = "";
            userInfo.sPasswd = password;            
            // The allocating id is the logged-in user's name from the global config.
            userInfo.sAllocateId = m_globalParam.config.LoginUsrName;
            userInfo.sGroupId = groupInfo.id;
            // Tells the receiver to use sPasswd as the new user's password.
            userInfo.bSetPasswd = 1;

            cmd.commandType = 139267;
            // The command data is the user id, and addUserInfoProc is the send function.
            cmd.commandData = userId;
            cmd.sendFunction = m_globalParam.userGroupInfo.addUserInfoProc;

            userInfo.iResource = 0;
            userInfo.pResource = IntPtr.Zero;    //添加用户时不设置资源
            IntPtr pUserInfo = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo));
            Marshal.StructureToPtr(userInfo, pUserInfo, false);
            cmd.userData = pUserInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// When the group id is exactly "Admin", all admin flags are set. Any other id sets only
        /// devadmin. Both cases set ptz to 64.
        /// </summary>
        private void AddUserPermissions(ref GARNEMEX_UCFG_UserInfo usrInfo, string id)
        {
            if(id.Equals("Admin"))
            {
                usrInfo.szSysadmin.devadmin = 1;
                usrInfo.szSysadmin.devassign = 1;
                usrInfo.szSysadmin.useradmin = 1;
                usrInfo.szSysadmin.groupadmin = 1;
                usrInfo.szSysadmin.ptz = 64;
                usrInfo.szSysadmin.NRU = 1;
                usrInfo.szSysadmin.VTDU = 1;
                usrInfo.szSysadmin.alarmLinkage = 1;
                usrInfo.szSysadmin.electricFence = 1;
               
            }
            else
            {
                usrInfo.szSysadmin.devadmin = 1;
                usrInfo.szSysadmin.devassign = 0;
                usrInfo.szSysadmin.useradmin = 0;
                usrInfo.szSysadmin.groupadmin = 0;
                usrInfo.szSysadmin.ptz = 64;
                usrInfo.szSysadmin.NRU = 0;
                usrInfo.szSysadmin.VTDU = 0;
                usrInfo.szSysadmin.alarmLinkage = 0;
                usrInfo.szSysadmin.electricFence = 0;            
            }
        }

        private void buttonExportUser_Click(object sender, EventArgs e)
        {
            // The table is filled from the shown group and every descendant. When no user is
            // found, the export stops after a console message.
            String groupId = m_groupInfo.id;
            DataTable dt = new DataTable();
            AddDataToTable(dt, m_groupInfo);

            if (dt.Rows.Count == 0)
            {
                Console.WriteLine("当前组没有没有用户");
                return;
            }
            string sTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            // An empty path ends the export without writing a file.
            string filepath = CSVHelper.getOpenFilePath();
            if (filepath == "")
            {
                return;
            }
            // The file name ends with a 14-digit local timestamp running from year to second, so
            // exports made in different seconds get different names.
            string csvFilePath = filepath + "\\UserInfo_" + sTime + ".csv";

            if (csvFilePath != "")
            {
                CSVHelper.SaveCSV(dt, csvFilePath);
            }
            string optRet = MultiLanguage.ConvertString("ShowGroupInfo","ImportCSVSucc","用户批量导入成功");
           CuToInterface.showWinMsgBox(
              optRet + ":" + csvFilePath,MessageBoxIcon.Warning, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Pre-order walk: the group's own users come first, then each child subtree in list order.
        /// Example: group A with user u1 and child B with user u2 gives rows u1 with "A" and u2
        /// with "A/B".
        /// </summary>
        private void AddDataToTable(DataTable  dt,UserGroupInfo.GroupInfo groupInfo)
        {
         
            SingleGroupToData(dt, groupInfo);
            foreach(UserGroupInfo.GroupInfo childGroup in groupInfo.childGroupList)
            {
                AddDataToTable(dt, childGroup);
            }
        }

        /// <summary>
        /// Writes one row per user: id, Name, and the group's full path under the userId, userName
        /// and userGroup headers that the import checks for.
        /// </summary>
        private void SingleGroupToData(DataTable dt, UserGroupInfo.GroupInfo groupInfo)
        {
            foreach (UserGroupInfo.UserInfo userInfo in groupInfo.userList)
            {
                string[] item = { "userId", "userName", "userGroup" };
                string groupName = GetGroupFullName(groupInfo);
                string[] val = { userInfo.id, userInfo.Name, groupName };
                CSVHelper.BindDataTable(dt, item, val);
            }          
        }

        /// <summary>
        /// Recurses up the parent chain and joins names with "/" from the root down. Example: root
        /// "HQ", child "East", grandchild "Cam" gives "HQ/East/Cam".
        /// </summary>
        private string GetGroupFullName(UserGroupInfo.GroupInfo  groupInfo)
        {
            string groupFullName = groupInfo.Name;
            if(groupInfo.parentInfo!=null)
            {
               return GetGroupFullName(groupInfo.parentInfo )+"/"+ groupFullName;
            }
            else
            {
                return groupFullName;
            }
        }

        private void buttonImportDevSrc_Click(object sender, EventArgs e)
        {
            if(m_groupInfo==null)
            {
                return;
            }

            // A null or empty table, or a missing column, ends the import with an error message
            // and sends nothing.
            DataTable ds = CSVHelper.OpenCSV();

            if (ds == null || ds.Rows.Count == 0)
            {
                string ret  = MultiLanguage.ConvertString("ShowGroupInfo", "ImportError", "导入失败");
                CuToInterface.showWinMsgBox(
              ret, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            if(!ds.Columns.Contains("PuID")||!ds.Columns.Contains("ManageAuth")||!ds.Columns.Contains("BrowseAuth"))
            {
                string ret = MultiLanguage.ConvertString("ShowGroupInfo", "HeadError", "文件表头不正确,例:PuID,ManageAuth,BrowseAuth");
                CuToInterface.showWinMsgBox(
              ret, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // Uses the same command type and send function as Apply, with the shown group as
            // command data.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandOper = -1;
            cmd.commandType = 139265;
            cmd.commandData = m_groupInfo;
            cmd.sendFunction = m_globalParam.userGroupInfo.modGroupInfoProc;

            GARNEMEX_UCFG_UserGroupInfo t_gi = new GARNEMEX_UCFG_UserGroupInfo();
            // The record takes name, abbreviation, parent and description from the stored group,
            // not from the text boxes, so unsent edits in the boxes are not included.
            t_gi.sId = m_groupInfo.id;
            t_gi.sName = m_groupInfo.Name;
            t_gi.sAbbreviation = m_groupInfo.Abbreviation;
            if (m_groupInfo.parentInfo != null)
            {
                t_gi.sParentId = m_groupInfo.parentInfo.id;
            }
            t_gi.sDescription = m_groupInfo.description;

            
            // -1 means no group is shown. Any other value is the number of records written to
            // pResource.
            var resourceCount = GetGroupResourceV2(ref t_gi.pResource, ds);
            if(resourceCount == -1 )
            {
                string szRet = MultiLanguage.ConvertString("ShowGroupInfo", "ImportError", "导入失败");
                CuToInterface.showWinMsgBox(
              szRet, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            t_gi.iResource = (uint)resourceCount;

            IntPtr pUserGroupInfo = Marshal.AllocHGlobal(Marshal.SizeOf(t_gi));
            System.Runtime.InteropServices.Marshal.StructureToPtr(t_gi, pUserGroupInfo, false);
            cmd.userData = pUserGroupInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);

            // The success message appears as soon as the command has been handed to
            // sendCmdImmediate.
            string szOpt = MultiLanguage.ConvertString("ShowGroupInfo", "ImportDevSrc", "导入设备资源成功");
            CuToInterface.showWinMsgBox(
              szOpt, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Starts from the group's stored resources, converted the same way as in GetUserResource2,
        /// then applies the CSV rows. Rows with an empty PuID, or whose device is not found in the
        /// default session, are skipped. ManageAuth and BrowseAuth give 0 only for "false" in any
        /// case; blank or any other text gives 1. The browse value is written to every device
        /// channel from 0 through 62. The function returns the record count after marshaling
        /// everything into one block.
        /// </summary>
        private int GetGroupResourceV2(ref IntPtr resPt, DataTable dt)
        {
            ArrayList resArray = new ArrayList();

            if (m_groupInfo == null)
            {
                //错误
                return -1;
            }

            foreach (UserGroupInfo.ResourceInfo res in m_groupInfo.resourceList)
            {
                GARNEMEX_UCFG_Resource t_res = new GARNEMEX_UCFG_Resource();
                t_res.szPermissions = new AAA_PUPermissions();
                t_res.sPuID = res.puId;
                t_res.szPermissions.config = (byte)(res.config == true ? 1 : 0);
                t_res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                t_res.szPermissions.channel = new byte[64];
                for (int i = 0; i < res.channel.Count; i++)
                {
                    UserGroupInfo.ChannelPermission cp = (UserGroupInfo.ChannelPermission)res.channel[i];
                    int nChannel = cp.channelNo;
                    if (nChannel >= 0 && nChannel < 63)
                    {
                        t_res.szPermissions.channel[nChannel] = (byte)(cp.browse == true ? 1 : 0);
                    }
                }
                resArray.Add(t_res);
            }

            
            foreach (DataRow dataRow in dt.Rows)
            {
                string szUniquePuId = dataRow["PuID"].ToString();
                if (string.IsNullOrEmpty(szUniquePuId))
                {
                    continue;
                }
                // The prefix check ignores case. For example, "1001" becomes "PU_1001", while
                // "pu_1001" stays as it is.
                if(!szUniquePuId.StartsWith("PU_",StringComparison.CurrentCultureIgnoreCase))
                {
                    szUniquePuId = "PU_" + szUniquePuId;
                }
              
                string szManageAuth = dataRow["ManageAuth"].ToString();

                string szBrowseAuth = dataRow["BrowseAuth"].ToString();

                CuSession.Pu pu =  m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName,szUniquePuId);
                if (pu == null)
                {
                    continue;
                }

                GARNEMEX_UCFG_Resource t_res = new GARNEMEX_UCFG_Resource();
                t_res.szPermissions = new AAA_PUPermissions();

                bool bInGroup = false;
                // A matching stored entry is taken out of resArray and replaced by a new one built
                // from the row, so the row's flags override the stored channels instead of merging
                // with them. If the same PU appears twice, the second row finds and removes the
                // first row's entry, so the last row wins.
                GARNEMEX_UCFG_Resource res = InGroupResList(szUniquePuId, ref resArray, ref bInGroup);
                if (bInGroup)
                {
                    // Reusing the stored entry's id keeps its spelling, since the match ignores
                    // case.
                    t_res.sPuID = res.sPuID;
                    t_res.szPermissions.config = szManageAuth.Equals("false", StringComparison.CurrentCultureIgnoreCase) ? (byte)(0) : (byte)(1);
                    t_res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    t_res.szPermissions.channel = new byte[64];
                    foreach (CuSession.Channel channel in pu.channel.deviceInfo)
                    {
                        int nChannel = channel.channelNo;
                        if (nChannel >= 0 && nChannel < 63)
                        {
                            t_res.szPermissions.channel[nChannel] = szBrowseAuth.Equals("false", StringComparison.CurrentCultureIgnoreCase) ? (byte)(0) : (byte)(1);
                        }
                    }
                }
                else
                {
                    // A device not yet in the group takes its id from the session's device object.
                    t_res.sPuID = pu.id;
                    t_res.szPermissions.iSize = Marshal.SizeOf(typeof(AAA_PUPermissions));
                    t_res.szPermissions.config = szManageAuth.Equals("false", StringComparison.CurrentCultureIgnoreCase) ? (byte)(0) : (byte)(1);
                    t_res.szPermissions.channel = new byte[64];
                    foreach (CuSession.Channel channel in pu.channel.deviceInfo)
                    {
                        int nChannel = channel.channelNo;
                        if (nChannel >= 0 && nChannel < 63)
                        {
                            t_res.szPermissions.channel[nChannel] = szBrowseAuth.Equals("false", StringComparison.CurrentCultureIgnoreCase) ? (byte)(0) : (byte)(1);
                        }
                    }
                }

                // Replaced and new entries are appended after the stored ones that were left in
                // place.
                resArray.Add(t_res);
            }
            resPt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource)) * resArray.Count);
            IntPtr pPtr = resPt;
            foreach (GARNEMEX_UCFG_Resource res in resArray)
            {
                Marshal.StructureToPtr(res, pPtr, false);
                pPtr += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
            }
            return resArray.Count;
        }

        /// <summary>
        /// Finds the first entry whose PU id matches, ignoring case, removes it from deviceList and
        /// returns it with bInGroup true. If nothing matches, bInGroup is false and the returned
        /// value is either the last entry examined or a new default instance when the list is
        /// empty. Callers should use it only when bInGroup is true.
        /// </summary>
        public GARNEMEX_UCFG_Resource InGroupResList(string puId, ref ArrayList deviceList, ref bool bInGroup)
        {
            GARNEMEX_UCFG_Resource res = new GARNEMEX_UCFG_Resource();

            for (int i = 0; i < deviceList.Count; i++)
            {
                res = (GARNEMEX_UCFG_Resource)deviceList[i];
                if (res.sPuID.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    deviceList.RemoveAt(i);
                    bInGroup = true;
                    return res;
                }
            }
            bInGroup = false;
            return res;

        }
    }
}
