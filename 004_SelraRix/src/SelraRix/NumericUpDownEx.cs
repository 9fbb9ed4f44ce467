/*
 * Provides a numeric input box with typing limits and a handler that turns native SDK user and
 * group callbacks into managed calls on the UI thread. NumericUpDownEx refuses minus signs and
 * caps typed length. It clamps typed text to Minimum or Maximum. In UsrGroupEventHandler, each
 * public callback copies the unmanaged arrays into managed structs or GroupInfo/UserInfo objects
 * and posts them with mainForm.BeginInvoke to a matching proc method. The proc methods check for a
 * default session and forward to userGroupInfo or cuToInterface. If mainForm is null or has no
 * handle yet, the callback posts nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SelraRix
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(NumericUpDown))]
    public class NumericUpDownEx : NumericUpDown
    {
        /// <summary>
        /// Length limit used by both text-box overrides; 0 or below turns off the keystroke limit
        /// in OnTextBoxKeyPress.
        /// </summary>
        private int m_maxDigitLength = 0;

        [DefaultValue(0)]
        [Category("Custom"), Description("Set/Get dot length(0 is integer, 10 is maximum).")]
        public int MaxDigitLength
        {
            get { return m_maxDigitLength; }
            // Stored as given with no range check, so any int is accepted here.
            set { m_maxDigitLength = value; }
        }
        public NumericUpDownEx()
            : base()
        {
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            // The base handler runs first. Setting Handled afterwards adds these refusals on top
            // of whatever the base already decided.
            base.OnTextBoxKeyPress(source, e);

            // The selected text is subtracted because typing replaces it. With MaxDigitLength 3
            // and text "123" with one character selected, 3 - 1 = 2 < 3, so the key is allowed.
            TextBox txtBox = (TextBox)source;
            // A minus sign is always refused, so negative numbers can't be typed. When
            // MaxDigitLength is above 0 and the remaining length reaches it, every key except
            // backspace (char 8) is refused.
            if ((e.KeyChar == '-')||((m_maxDigitLength > 0)&&(txtBox.TextLength - txtBox.SelectedText.Length >= m_maxDigitLength)&&(!(e.KeyChar==8))))
            {
                e.Handled = true;
            }
        }
        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
           
            TextBox txtBox = (TextBox)source;
            // be records whether the whole text parsed as an int; number stays 0 when it did not.
            Boolean be = false;
            int number = 0;
            try
            {
                number = int.Parse(txtBox.Text);
                be = true;
            }
            catch
            {
            }

            // Empty or unparsable text is reset to Minimum. Assigning txtBox.Text raises
            // TextChanged again, so this handler re-runs with the new text.
            if (txtBox.TextLength == 0 || (!be))
            {
                Value = Minimum;
                txtBox.Text = Minimum.ToString();
            }

            // When MaxDigitLength is 0 the length test is always true, so only the Maximum
            // comparison decides. With Maximum 100 and typed "250", number 250 > 100, so Value and
            // text become 100.
            if ((txtBox.TextLength >= m_maxDigitLength) && (number > Maximum))
            {
                Value = Maximum;
                txtBox.Text = Maximum.ToString();
            }

            // The base handler runs last, after any reset or clamp has replaced the text.
            base.OnTextBoxTextChanged(source, e);
        }
    }
    /// <summary>
    /// Receives the native SDK's user, group and online-user callbacks. Each delegate field below
    /// is created on first use and reused for every later post.
    /// </summary>
    public class UsrGroupEventHandler
    {
        /// <summary>
        /// Shared context giving access to the session, the main form, the command sender and the
        /// two receivers of the results.
        /// </summary>
        private GlobalParam m_globalParam;
        
        /// <summary>
        /// Managed copy of one native group record, with its resource list copied into an array.
        /// </summary>
        public class GroupInfo
        {
            public string id;
            public string name;
            public string parentId;
            public string abbreviation;
            public string description;
            public GARNEMEX_UCFG_Resource[] resources;
        }
        /// <summary>
        /// Managed copy of one native user record; createrId is filled from the record's
        /// sAllocateId.
        /// </summary>
        public class UserInfo
        {
            public string id;
            public string password;
            public AAA_UserPermissions szSysadmin;
            public string serverId;
            public string groupId;
            public string createrId;
            public string name;
            public string phone;
            public string email;
            public string position;
            public string description;
            public GARNEMEX_UCFG_Resource[] resources;
        }
        
        public UsrGroupEventHandler(GlobalParam globalParam)
        {
            this.m_globalParam = globalParam;
        }

        //Get GroupList
        private delegate void OnGroupList(GARNEMEX_UCFG_UserGroup[] groups, int index);
        /// <summary>
        /// Built lazily in Cmd_OnGetGroupList and then reused, so each callback after the first
        /// allocates no new delegate.
        /// </summary>
        private OnGroupList deleGroupList = null;

        //获取群组信息
        private delegate void OnGroupInfo(GroupInfo[] groupList);
        private OnGroupInfo deleGroupInfo = null;
  
        /// <summary>
        /// Shares the OnGroupInfo signature but targets procGroupInfoNotify, so change
        /// notifications reach onNotifyGroupInfo instead of onGetGroupInfo.
        /// </summary>
        private OnGroupInfo deleGroupInfoNotify = null;

        //Get UserList(By groupid)
        private delegate void OnUserList(GARNEMEX_UCFG_User[] userCfgs);
        private OnUserList deleUserList = null;

        //Get UserList(based on Rights)
        private delegate void OnUserListAll(GARNEMEX_UCFG_User[] userCfgs);
        private OnUserListAll deleUserListAll = null;

        //Get Search UserList
        private delegate void OnSearchUserList(GARNEMEX_UCFG_User[] userCfgs,bool bFirst);
        private OnSearchUserList deleOnSearchUserList = null;

        private delegate void OnUserInfo(UserInfo[] infos);
        private OnUserInfo deleUserInfo = null;

        private delegate void OnUserInfoV2(UserInfo[] infos,IntPtr userData);
        private OnUserInfoV2 deleUserInfoV2 = null;

        //Get UserOnlineList
        private delegate void OnlineUserList(GARNEMEX_UCFG_User_Online[] OnlineUserList);
        private OnlineUserList deleOnlineUserList = null;

        //Get User_Online_old
        private delegate void OnlineUserInfo(GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo, IntPtr userData);
        private OnlineUserInfo dealOnlineUserInfo = null;

        private delegate void OnEmpty();
        private OnEmpty deleOnEmptyUserInfo;

        /// <summary>
        /// Shares the OnUserInfo signature but targets procUserInfoNotify for pushed user changes.
        /// </summary>
        private OnUserInfo deleUserInfoNotify = null;

        private delegate void OnStringDelegate(string str);
        private OnStringDelegate deleUserDel = null;

        /// <summary>
        /// Shares OnStringDelegate with deleUserDel; the two differ only in the proc method they
        /// call.
        /// </summary>
        private OnStringDelegate deleGroupDel = null;

        /// <summary>
        /// Runs on the UI thread. It first sends a GET "done" command for USER_GROUPLIST, then
        /// hands the groups and index to userGroupInfo.
        /// </summary>
        private void procGroupList(GARNEMEX_UCFG_UserGroup[] groups, int index)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            NetworkCmdSend.NetCommand netCmd = new NetworkCmdSend.NetCommand();
            netCmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            netCmd.pu = null;
            netCmd.commandType = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_GROUPLIST;
            netCmd.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
            m_globalParam.netCmdSender.sendDone(netCmd);
            
            m_globalParam.userGroupInfo.onGetGroupList(m_globalParam.garnemexSession.DefaultSession.session, groups, index);
        }
        // For native Sdk calls
        public void Cmd_OnGetGroupList(IntPtr session, IntPtr groupsPt, int arrayCnt, int index) 
		{
            // The records are copied out one struct size at a time before the call is posted. An
            // arrayCnt of 0 gives an empty array; a negative count throws when the array is
            // created.
            GARNEMEX_UCFG_UserGroup[] groups = new GARNEMEX_UCFG_UserGroup[arrayCnt];
            IntPtr current = groupsPt;
            for (int i = 0; i < arrayCnt; i++)
            {
                groups[i] = (GARNEMEX_UCFG_UserGroup)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_UserGroup));
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_UserGroup));
            }

            // When the form is missing or has no handle, the copied array is simply dropped.
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleGroupList == null)
                {
                    deleGroupList = new OnGroupList(this.procGroupList);
                }
                // BeginInvoke returns at once, so this native callback does not wait for
                // procGroupList to run.
                m_globalParam.mainForm.BeginInvoke(deleGroupList, new object[] { groups, index });
            }       
        }

        /// <summary>
        /// Unlike procGroupList, this sends no "done" command; it only forwards to onGetGroupInfo.
        /// </summary>
        private void procGroupInfo(GroupInfo[] groupList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            
            m_globalParam.userGroupInfo.onGetGroupInfo(m_globalParam.garnemexSession.DefaultSession.session, groupList);
        }
        public void Cmd_OnGetGroupInfo(IntPtr session, IntPtr groupInfos, int arrayCnt) 
		{
            // For native Sdk calls
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleGroupInfo == null)
                {
                    deleGroupInfo = new OnGroupInfo(this.procGroupInfo);
                }
                // The argument is evaluated before BeginInvoke, so the native memory is read on
                // the callback's thread; only the finished GroupInfo array crosses to the UI
                // thread.
                m_globalParam.mainForm.BeginInvoke(deleGroupInfo, new object[] { getGroupListFromPtr(groupInfos, arrayCnt) });
            }
		}

        private void procGroupInfoNotify(GroupInfo[] groupList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.userGroupInfo.onNotifyGroupInfo(groupList);
        }
		/// <summary>
		/// userData is released with FreeHGlobal first, whether or not anything is posted. It must
		/// therefore be an HGlobal allocation, and it is not touched again afterwards.
		/// </summary>
		public void notify_GroupInfo(IntPtr session,IntPtr groupInfos,int arrayCnt,IntPtr userData) 
		{
            Marshal.FreeHGlobal(userData);

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleGroupInfoNotify == null)
                {
                    deleGroupInfoNotify = new OnGroupInfo(this.procGroupInfoNotify);
                }
                m_globalParam.mainForm.BeginInvoke(deleGroupInfoNotify, new object[] { getGroupListFromPtr(groupInfos, arrayCnt) });
            }
		}
        /// <summary>
        /// Builds arrayCnt GroupInfo objects from consecutive native records. For example, with
        /// arrayCnt 2 and a first record whose iResource is 3, three resources are read from that
        /// record's pResource. Then current moves one UserGroupInfo size to the second record. An
        /// iResource of 0 gives an empty resources array.
        /// </summary>
        private GroupInfo[] getGroupListFromPtr(IntPtr groupInfos,int arrayCnt)
        {
            GARNEMEX_UCFG_UserGroupInfo[] groupinfos = new GARNEMEX_UCFG_UserGroupInfo[arrayCnt];
            GroupInfo[] groupList = new GroupInfo[arrayCnt];
            IntPtr current = groupInfos;
            for (int i = 0; i < arrayCnt; ++i)
            {
                groupinfos[i] = (GARNEMEX_UCFG_UserGroupInfo)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_UserGroupInfo));
                groupList[i] = new GroupInfo();
                groupList[i].id = groupinfos[i].sId;
                groupList[i].name = groupinfos[i].sName;
                groupList[i].parentId = groupinfos[i].sParentId;
                groupList[i].abbreviation = groupinfos[i].sAbbreviation;
                groupList[i].description = groupinfos[i].sDescription;
                groupList[i].resources = new GARNEMEX_UCFG_Resource[groupinfos[i].iResource];

                IntPtr Ipresource = groupinfos[i].pResource;

                // Resources are read from the record's own pResource pointer, stepping one
                // GARNEMEX_UCFG_Resource size each time. The outer pointer is not used for this.
                for (int j = 0; j < groupinfos[i].iResource; ++j)
                {
                    groupList[i].resources[j] = (GARNEMEX_UCFG_Resource)Marshal.PtrToStructure(Ipresource, typeof(GARNEMEX_UCFG_Resource));
                    Ipresource += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
                }
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_UserGroupInfo));
            }

            return groupList;
        }
        /// <summary>
        /// Treats the pointer as a single group record and calls procGroupInfo directly on the
        /// calling thread, without the BeginInvoke step the Cmd_ callbacks use.
        /// </summary>
        public void onAddGroup(IntPtr group)
        {
            GroupInfo[] groupInfo = getGroupListFromPtr(group, 1);
            procGroupInfo(groupInfo);

        }

        /// <summary>
        /// Like procGroupList, it sends a GET "done" command, here for USER_USERLIST, before
        /// forwarding the list to onGetUserList.
        /// </summary>
        private void procUserList(GARNEMEX_UCFG_User[] userCfgs)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.netCmdSender.sendDone(new NetworkCmdSend.NetCommand { commandType = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_USERLIST,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = m_globalParam.garnemexSession.DefaultSession });
            m_globalParam.userGroupInfo.onGetUserList(m_globalParam.garnemexSession.DefaultSession.session, userCfgs);

            return;
        }
        // For native Sdk calls
        public void Cmd_OnGetUserList(IntPtr session, IntPtr userCfgArray, int arrayCnt)
        {
            // Same copy pattern as the group list, stepping by the size of GARNEMEX_UCFG_User.
            GARNEMEX_UCFG_User[] users = new GARNEMEX_UCFG_User[arrayCnt];
            IntPtr current = userCfgArray;
            for (int i = 0; i < arrayCnt; i++)
            {
                users[i] = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_User));
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_User));
            }

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserList == null)
                {
                    deleUserList = new OnUserList(this.procUserList);
                }
                m_globalParam.mainForm.BeginInvoke(deleUserList, new object[] { users });
            }

        }

        /// <summary>
        /// Forwards to onGetUserListAll and sends no "done" command, unlike procUserList.
        /// </summary>
        private void procUserListAll(GARNEMEX_UCFG_User[] userCfgs)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.userGroupInfo.onGetUserListAll(m_globalParam.garnemexSession.DefaultSession.session, userCfgs);

            return;
        }
        // For native Sdk calls
        public void Cmd_OnGetUserListAll(IntPtr session, IntPtr userCfgArray, int arrayCnt) 
		{
            // Copies the users on the callback thread; only the managed array is posted to the UI
            // thread.
            GARNEMEX_UCFG_User[] users = new GARNEMEX_UCFG_User[arrayCnt];
            IntPtr current = userCfgArray;
            for (int i = 0; i < arrayCnt; i++)
            {
                users[i] = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_User));
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_User));
            }

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserListAll == null)
                {
                    deleUserListAll = new OnUserListAll(this.procUserListAll);
                }
                m_globalParam.mainForm.BeginInvoke(deleUserListAll, new object[] { users });
            }
		}

        /// <summary>
        /// bFirst is passed through unchanged so the receiver can tell a first page of results from
        /// a later one.
        /// </summary>
        private void procOnSearchUserList(GARNEMEX_UCFG_User[] userList,bool bFirst)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.userGroupInfo.onGetSearchUserList(m_globalParam.garnemexSession.DefaultSession.session, userList,bFirst);
            return;
        }
        public void Cmd_OnSearchUserList(IntPtr session, GARNEMEX_Search_Response response,bool bFirst)
        {
            // The early return tests response.iCount, but the array size and loop count come from
            // stSearchInfo.iCount. Records are read from response.pData.
            GARNEMEX_SearchInfo realResponse = response.stSearchInfo;
            if (response.iCount <= 0)
            {
                return;
            }
          
            IntPtr current = response.pData;
            GARNEMEX_UCFG_User[] users = new GARNEMEX_UCFG_User[realResponse.iCount];
            for (int i = 0; i < realResponse.iCount; i++)
            {
                users[i] = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_User));
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_User));
            }

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleOnSearchUserList == null)
                {
                    deleOnSearchUserList = new OnSearchUserList(this.procOnSearchUserList);
                }
                // Both the copied users and bFirst are boxed into the argument array for
                // BeginInvoke.
                m_globalParam.mainForm.BeginInvoke(deleOnSearchUserList, new object[] { users, bFirst });
            }
        }

        private void procUserInfo(UserInfo[] infos)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.userGroupInfo.onGetUserInfo(m_globalParam.garnemexSession.DefaultSession.session, infos);
        }
        // For native Sdk calls
        public void Cmd_OnGetUserInfo(IntPtr session, IntPtr userInfos, int arrayCnt) 
		{
            // Conversion happens inside the BeginInvoke argument, so nothing is read from
            // userInfos when the form is not ready.
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserInfo == null)
                {
                    deleUserInfo = new OnUserInfo(this.procUserInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleUserInfo, new object[] { getUserInfoListFromPtr(userInfos, arrayCnt) });
            }     
		}

        /// <summary>
        /// Delivers the same infos twice, first to onGetUserInfo and then to onGetNotLinkUserInfo,
        /// which also receives userData.
        /// </summary>
        private void procUserInfoV2(UserInfo[] infos, IntPtr userData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.userGroupInfo.onGetUserInfo(m_globalParam.garnemexSession.DefaultSession.session, infos);
            m_globalParam.userGroupInfo.onGetNotLinkUserInfo(m_globalParam.garnemexSession.DefaultSession.session, infos,userData);
        }
        // For native Sdk calls
        public void Cmd_OnGetUserInfoV2(IntPtr session, IntPtr userInfos, int arrayCnt, IntPtr userData)
        {
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserInfoV2 == null)
                {
                    deleUserInfoV2 = new OnUserInfoV2(this.procUserInfoV2);
                }
                // userData is posted as the raw pointer; this method neither reads nor frees it.
                m_globalParam.mainForm.BeginInvoke(deleUserInfoV2, new object[] { getUserInfoListFromPtr(userInfos, arrayCnt), userData });
            }
        }
        /// <summary>
        /// Forwards the online-user array to OnGetOnlineUserList when a default session exists.
        /// </summary>
        private void procOnlineUserList(GARNEMEX_UCFG_User_Online[] OnlineuserCfgs)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.userGroupInfo.OnGetOnlineUserList(m_globalParam.garnemexSession.DefaultSession.session, OnlineuserCfgs);

            return;
        }
        // For native Sdk calls
        public void Cmd_OnGetOnLineUserList(IntPtr session, IntPtr OnlineUsersArray, int arrayCnt) 
		{
            // Online records are copied in the same struct-size steps as the other list callbacks.
            GARNEMEX_UCFG_User_Online[] users=new GARNEMEX_UCFG_User_Online[arrayCnt];
            IntPtr current = OnlineUsersArray;
            for (int i = 0; i < arrayCnt; i++)
            {
                users[i] = (GARNEMEX_UCFG_User_Online)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_User_Online));
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_User_Online));
            }
             if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
             {
                if (deleOnlineUserList == null)
                {
                    deleOnlineUserList = new OnlineUserList(this.procOnlineUserList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnlineUserList, new object[] { users });
             }
		}

        private void procOnlineUserInfo(GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo,IntPtr userData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Passes the single online record and userData unchanged to OnGetOnlineUserInfo.
            m_globalParam.userGroupInfo.OnGetOnlineUserInfo(m_globalParam.garnemexSession.DefaultSession.session, onlineUserInfo,userData);

            return;
        }
        //Get the only user online
        // For native Sdk calls
        public void Cmd_OnGetOnLineUserInfo(IntPtr session, IntPtr OnlineUsersInfoArray, int arrayCnt, IntPtr userData) 
		{
            GARNEMEX_UCFG_User_OnlineInfo OnlineusersInfo = new GARNEMEX_UCFG_User_OnlineInfo();
            // Only the one record at the start of the pointer is copied.
            OnlineusersInfo = (GARNEMEX_UCFG_User_OnlineInfo)Marshal.PtrToStructure(OnlineUsersInfoArray, typeof(GARNEMEX_UCFG_User_OnlineInfo));
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (dealOnlineUserInfo == null)
                {
                    dealOnlineUserInfo = new OnlineUserInfo(this.procOnlineUserInfo);
                }
                m_globalParam.mainForm.BeginInvoke(dealOnlineUserInfo, new object[] { OnlineusersInfo, userData });
            }
		}

        /// <summary>
        /// Unlike the other proc methods, this does not check the default session before calling
        /// onGetEmptyUserInfo.
        /// </summary>
        private void procEmptyUserInfo()
        {
            m_globalParam.cuToInterface.onGetEmptyUserInfo();
        }
        // For native Sdk calls
        public void Cmd_OnGetEmptyUserInfo(IntPtr session)
        {
            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleOnEmptyUserInfo == null)
                {
                    deleOnEmptyUserInfo = new OnEmpty(this.procEmptyUserInfo);
                }
                // The delegate takes no parameters, so it is posted without an argument array.
                m_globalParam.mainForm.BeginInvoke(deleOnEmptyUserInfo);
            }
        }

        private void procUserInfoNotify(UserInfo[] infos)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Forwards to onNotifyUserInfo, the notification path, not to onGetUserInfo.
            m_globalParam.userGroupInfo.onNotifyUserInfo(infos);
        }
        // For native Sdk calls
        public void notify_UserInfo(IntPtr session, IntPtr userInfos, int arrayCnt, IntPtr userData)
        {
            // Freed first, as in notify_GroupInfo, so the early return below cannot skip the
            // release.
            Marshal.FreeHGlobal(userData);

            // The notification is dropped unless it belongs to the current default session and
            // that session's status is true. This check is stricter than any other callback in
            // this class.
            if ((m_globalParam.garnemexSession.DefaultSession == null)
                || (session != m_globalParam.garnemexSession.DefaultSession.session)
                || (m_globalParam.garnemexSession.DefaultSession.status == false))
            {
                return;
            }

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserInfoNotify == null)
                {
                    deleUserInfoNotify = new OnUserInfo(this.procUserInfoNotify);
                }
                m_globalParam.mainForm.BeginInvoke(deleUserInfoNotify, new object[] { getUserInfoListFromPtr(userInfos, arrayCnt) });
            }
        }
        /// <summary>
        /// Mirrors getGroupListFromPtr for user records: each record's resources come from its own
        /// pResource and iResource. After that, current moves one UserInfo size.
        /// </summary>
        private UserInfo[] getUserInfoListFromPtr(IntPtr userInfos, int arrayCnt)
        {
            GARNEMEX_UCFG_UserInfo[] userinfos = new GARNEMEX_UCFG_UserInfo[arrayCnt];
            UserInfo[] infos = new UserInfo[arrayCnt];

            IntPtr current = userInfos;
            for (int i = 0; i < arrayCnt; ++i)
            {
                userinfos[i] = (GARNEMEX_UCFG_UserInfo)Marshal.PtrToStructure(current, typeof(GARNEMEX_UCFG_UserInfo));
                infos[i] = new UserInfo();
                infos[i].createrId = userinfos[i].sAllocateId;
                infos[i].description = userinfos[i].sDescription;
                infos[i].email = userinfos[i].sEmail;
                infos[i].position = userinfos[i].sPosition;
                infos[i].groupId = userinfos[i].sGroupId;
                infos[i].id = userinfos[i].sId;
                infos[i].name = userinfos[i].sName;
                infos[i].password = userinfos[i].sPasswd;
                infos[i].phone = userinfos[i].sPhone;
                infos[i].serverId = userinfos[i].sServerId;
                infos[i].szSysadmin = userinfos[i].szSysadmin;
                infos[i].resources = new GARNEMEX_UCFG_Resource[userinfos[i].iResource];

                IntPtr ipresource = userinfos[i].pResource;

                for (int j = 0; j < userinfos[i].iResource; ++j)
                {
                    infos[i].resources[j] = (GARNEMEX_UCFG_Resource)Marshal.PtrToStructure(ipresource, typeof(GARNEMEX_UCFG_Resource));
                    ipresource += Marshal.SizeOf(typeof(GARNEMEX_UCFG_Resource));
                }
                current += Marshal.SizeOf(typeof(GARNEMEX_UCFG_UserInfo));
            }

            return infos;
        }

        /// <summary>
        /// Reads a single user record and calls procUserInfo synchronously on the calling thread.
        /// </summary>
        public void onAddUser(IntPtr user)
        {
            UserInfo[] userInfo = this.getUserInfoListFromPtr(user, 1);
            this.procUserInfo(userInfo);
        }
        /// <summary>
        /// Receives only the deleted user's id and passes it to cuToInterface.onUserDel.
        /// </summary>
        private void procUserDel(string usrId)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.cuToInterface.onUserDel(usrId);
        }
        public void notify_DelUser(IntPtr session, IntPtr userCfgArray, int arrayCnt) 
        {
            GARNEMEX_UCFG_User usercfg = new GARNEMEX_UCFG_User();
            // Only the first record is read, and only its sId is posted to the UI thread.
            usercfg = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(userCfgArray, typeof(GARNEMEX_UCFG_User));

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleUserDel == null)
                {
                    deleUserDel = new OnStringDelegate(this.procUserDel);
                }
                m_globalParam.mainForm.BeginInvoke(deleUserDel, new object[] { usercfg.sId });
            }
		}

        /// <summary>
        /// Passes the deleted group's id to cuToInterface.onGroupDel once a default session exists.
        /// </summary>
        private void procGroupDel(string groupId)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            m_globalParam.cuToInterface.onGroupDel(groupId);
        }
        // For native Sdk calls
        public void notify_DelGroup(IntPtr session, IntPtr groupsPt, int arrayCnt) 
		{
            // As with user deletion, only the first group record is copied. Its sId is all that
            // reaches procGroupDel.
            GARNEMEX_UCFG_UserGroup group = new GARNEMEX_UCFG_UserGroup();
            group = (GARNEMEX_UCFG_UserGroup)Marshal.PtrToStructure(groupsPt, typeof(GARNEMEX_UCFG_UserGroup));

            if ((m_globalParam.mainForm != null) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (deleGroupDel == null)
                {
                    deleGroupDel = new OnStringDelegate(this.procGroupDel);
                }
                m_globalParam.mainForm.BeginInvoke(deleGroupDel, new object[] { group.sId });
            }

		}
    }
}
