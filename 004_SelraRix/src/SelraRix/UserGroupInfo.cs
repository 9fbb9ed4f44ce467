/*
 * Mirrors the server's user and group data on the client. It keeps a tree of GroupInfo objects
 * rooted in m_groupList, each holding its users and PU resource permissions, plus the latest
 * online-user list and a single-user online snapshot. Request methods ending in Proc unpack a
 * NetworkCmdSend.NetCommand and call a BVSDKAdapter ManagedLayer function; on failure they show a
 * localized message, free the unmanaged buffers they handle and return CommandFail. Replies come
 * back through the on/On callbacks, which rebuild or patch the tree and then notify cuToInterface
 * or mainForm. Most user callbacks attach a user only when its group is already in the tree, so
 * the group tree must be loaded before user lists are applied.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;

// 信令回调：
//1（done）请求服务器在线用户列表
//2（done）请求服务器用户列表
//3（done）请求服务器用户组织树
namespace SelraRix
{
    //用户信息
    public class UserGroupInfo
    {
        //用户信息
        public class UserInfo
        {
            /// <summary>
            /// Registers the new user in groupInfo.userList, so groupInfo must not be null. If the
            /// list already holds a user with exactly the same id (case-sensitive Equals), the
            /// constructor returns early and leaves the new object out of the list. The caller
            /// still receives that object, with an empty resourceList.
            /// </summary>
            public UserInfo(GroupInfo groupInfo, string id)
            {
                resourceList = new ArrayList();
                this.groupInfo = groupInfo;
                this.id = id;

                foreach (UserInfo tuser in groupInfo.userList)
                {
                    if (id.Equals(tuser.id))
                    {
                        return;
                    }
                }
                groupInfo.userList.Add(this);                

                getInfoRetryTimes = 0;

            }
            ///<summary>
            ///从设备端获得的，未和服务器用户绑定的用户
            ///</summary>
            public UserInfo(string id)
            {
                // Creates a user that belongs to no group. resourceList stays null here, and such
                // users are kept in m_NotLinkUserList rather than in any group's userList.
                this.id = id;
                this.groupInfo = null;

                getInfoRetryTimes = 0;
            }
            public GroupInfo groupInfo = null;
            public string id = null;
            public string password = null;
            public string name = null;
            public string Name    {
              get
                {
                    // Falls back to the id whenever no display name is set: name "" with id "u01"
                    // gives "u01". The setter writes the raw field, so assigning null or "" brings
                    // the fallback back.
                    if (name == null || name.Length == 0)
                    {
                        return id;
                    }
                    else
                    {
                        return name;
                    }
                }
              set   {
                  name = value;
                }
            }
            /// <summary>
            /// Filled by GetUserInfoFromStruct from the server's szSysadmin fields. A field value
            /// of 1 gives true and any other value gives false, while ptzLevel is copied as the raw
            /// integer.
            /// </summary>
            public bool groupAdmin = false;
            public bool userAdmin = false;
            public bool deviceAdmin = false;
            public bool deviceAssign = false;
            public int ptzLevel = 0;
            public bool NRU = false;                //NetWork real-time upload断网实录上传权限
            public bool VTDU = false;               //VTDU真实解码
            public bool alarmLinkage = false;       //报警联动，直接就可以监看，不需要先申请才能看
            public bool electricFence = false;      //电子围栏权限
            public string serverId = null;
            public string createrId = null;
            public string phone = null;
            public string email = null;
            public string position = null;
            public string description = null;
            
            /// <summary>
            /// Holds ResourceInfo entries and is cleared and refilled on each user update, so
            /// entries do not pile up across notifications. noPermissionPu starts null and is
            /// created only by code that receives it by ref.
            /// </summary>
            public ArrayList resourceList = null;
            public ArrayList noPermissionPu = null;
            public int getInfoRetryTimes;         //重试次数
        }

        //组织信息
        public class GroupInfo
        {
            /// <summary>
            /// Every list except noPermissionPu is allocated here, so tree walks can iterate
            /// childGroupList and userList without null checks. name starts as "", so Name reports
            /// the id until the server supplies a name.
            /// </summary>
            public GroupInfo(string id)
            {
                this.id = id;
                resourceList = new ArrayList();
                childGroupList = new ArrayList();
                userList = new ArrayList();
                name = "";
                description = "";
                getInfoRetryTimes = 0;
                userTreeNode = null;
                logUserNode = null;

                LinkGroup = false;
                m_Abbreviation = "";
            }
            /// <summary>
            /// Null for root groups held in m_groupList. The group callbacks keep it in step with
            /// the parent's childGroupList when a group is created or moved.
            /// </summary>
            public GroupInfo parentInfo = null;
            public string id = null;
            public string name = null;
            public string Name
            {
                get
                {
                    if (name == null || name.Length == 0)
                    {
                        return id;
                    }
                    else
                    {
                        return name;
                    }
                }
                set
                {
                    name = value;
                }
            }

            private string m_Abbreviation;
            public string Abbreviation
            {
                get
                {
                    return m_Abbreviation;
                }
                set
                {
                    m_Abbreviation = value;
                }
            }
            
            
            public string description = null;
            public ArrayList resourceList = null;
            public ArrayList userList = null;
            public ArrayList childGroupList = null;
            public ArrayList noPermissionPu = null;
            public int getInfoRetryTimes;         //重试次数

            /// <summary>
            /// Typed as object so each UI part can store and later cast back its own control; no
            /// method of this class reads these fields.
            /// </summary>
            public object userTreeNode;     //UI界面用户控件指针
            public object logUserNode;      //本机日志用户控件指针
            public object personListTreeNode;      //人员列表用户控件指针
            public object p2pTalkNode;      //语音对讲指针
            private bool m_LinkGroup;
            /// <summary>
            /// Set to true when the group appears in an index-0 group-list reply or in a group-info
            /// reply.
            /// </summary>
            public bool LinkGroup 
            {
                get
                {
                    return m_LinkGroup;
                }
                set
                {
                    m_LinkGroup = value;
                }
            }
            
        }
        //通道信息
        public class ChannelPermission
        {
            /// <summary>
            /// channelNo is the position in the server's szPermissions.channel array whose flag was
            /// 1. browse is left false by NoPermissionChannel and by the no-permission branch of
            /// getResourceListFromResourceStruct.
            /// </summary>
            public bool browse = false;
            public int channelNo = 0;
        }

        //资源信息, PU对应的通道权限
        public class ResourceInfo
        {
            /// <summary>
            /// channel starts empty and collects ChannelPermission entries. noPermissionChannel
            /// stays null until getResourceListFromResourceStruct finds a permitted channel index
            /// that the PU does not have; it then holds plain int indexes.
            /// </summary>
            public ResourceInfo()
            {
                channel = new ArrayList();
            }
            public string puId = null;
            public bool config = false;
            public ArrayList channel = null;
            public ArrayList noPermissionChannel = null;
        }

        /// <summary>
        /// One row of the online-user list. Every field starts empty or zero until
        /// OnGetOnlineUserList or OnGetOnlineUserInfo copies values from the SDK structure.
        /// </summary>
        public class OnlineUserInfo
        {
            public OnlineUserInfo(string userId)
            {
                this.userId = userId;
                this.deviceId = "";
                this.addr = "";
                this.status = 0;
                this.applierId = 0;
                this.ireserved = new ArrayList();
                for (int i = 0; i < this.ireserved.Count; i++)
                {
                    this.ireserved[i] = 0;
                }
            }
            public string userId = null;                        //用户ID
            public string deviceId = null;                      //设备ID
            public string addr = null;                          //用户显示
            public int status = 0;                              //状态
            public int applierId = 0;                           //代理号
            public ArrayList ireserved = null;
            public GARNEMEX_WallTime wallTime;
        }

        /// <summary>
        /// Detailed online snapshot for one user: the base info plus, for each PU the user is
        /// currently using, the list of open dialogs.
        /// </summary>
        public class OnlineUserAllInfo
        {
            OnlineUserInfo baseUserInfo;            //用户基本信息
            List<InfoPU> currentPrevPU = null;      //当前预览PU信息列表

            public OnlineUserAllInfo(string userID)
            {
                this.baseUserInfo = new OnlineUserInfo(userID);
                this.currentPrevPU = new List<InfoPU>();
            }

            public OnlineUserInfo BaseUserInfo
            {
                get { return baseUserInfo; }
                set { baseUserInfo = value; }
            }

            public List<InfoPU> CurrentPrevPU
            {
                get { return currentPrevPU; }
                set { currentPrevPU = value; }
            }
            public override string ToString()
            {
                // Builds a multi-line dump. For example, user "u1" with one PU "p1" holding one
                // dialog gives "user:u1\n", then "PU ID:p1\n", then that dialog's line.
                string ss = "user:" + baseUserInfo.userId + "\n";
                foreach (InfoPU pu in CurrentPrevPU) 
                {
                    ss += pu.ToString();
                }
                return ss;
            }
        }

        public class InfoPU
        {
            public InfoPU()
            {
                this.DialogList = new List<InfoDialog>();
            }
            public string ID
            {
                get;
                set;
            }
            public List<InfoDialog> DialogList
            {
                get;
                set;
            }

            public override string ToString()
            {
                // Writes one header line per PU, followed by one line per dialog as produced by
                // InfoDialog.ToString.
                string ss = string.Format("PU ID:{0}\n", ID);
                foreach (InfoDialog dialog in DialogList) 
                {
                    ss += dialog.ToString();
                }
                return ss;
            }
        }

        public class InfoDialog
        {
            public int NO
            {
                get;
                set;
            }
            public int StreamNO
            {
                get;
                set;
            }
            public int AVStreamDir
            {
                get;
                set;
            }

            public int AVStreamWay
            {
                get;
                set;
            }

            public override string ToString()
            {
                // Prints NO, StreamNO and AVStreamDir on one line, for example "NO:2, StreamNO:0,
                // AVStreamDir:1\n". AVStreamWay is not part of the text.
                return string.Format("NO:{0}, StreamNO:{1}, AVStreamDir:{2}\n", NO, StreamNO, AVStreamDir);
            }
        }

        
        /// <summary>
        /// Shared application context: the SDK handle, sessions, configuration, current user and UI
        /// callback objects all come through it.
        /// </summary>
        private GlobalParam m_globalParam;
        public const int MAX_RETRY_USER_GROUP_INFO_RETRY_TIMES = 5;

        /// <summary>
        /// Holds only the root groups. Every other group is reached through childGroupList, so all
        /// lookups walk down from these roots.
        /// </summary>
        public ArrayList m_groupList;
        /// <summary>
        /// Rebuilt in place by OnGetOnlineUserList. The same instance is handed to mainForm and
        /// returned by getOnLineUserList, so every holder sees each refill.
        /// </summary>
        public ArrayList m_OnlineUserList = null;
        /// <summary>
        /// Single-slot handoff: OnGetOnlineUserInfo fills it and getOnLineUserInfo empties it.
        /// </summary>
        public OnlineUserAllInfo m_OnlineUserInfo = null;
        /// <summary>
        /// Created once in the constructor with the shared context. The add/modify success
        /// callbacks forward raw unmanaged pointers to it.
        /// </summary>
        private UsrGroupEventHandler m_usrGroupEventHandler;
        public UsrGroupEventHandler UserGroupEventHandler
        {
            get { return m_usrGroupEventHandler; }
        }
        /// <summary>
        /// 获得用户所有列表（组织中的用户和非组织中的用户）
        /// </summary>
        public ArrayList m_userListAll;     //所有用户（组织中的用户和非组织中的用户）
        /// <summary>
        /// 非组织中的用户列表
        /// </summary>
        public ArrayList m_NotLinkUserList; //非组织中的用户列表

        /// <summary>
        /// Every list, including m_userListAll and m_NotLinkUserList, is created here.
        /// clearResource later empties the group, online and not-linked lists but leaves
        /// m_userListAll as it is.
        /// </summary>
        public UserGroupInfo(GlobalParam mgp)
        {
            m_globalParam = mgp;
            m_groupList = new ArrayList();
            m_OnlineUserList = new ArrayList();
            m_usrGroupEventHandler = new UsrGroupEventHandler(m_globalParam);
            m_userListAll = new ArrayList();
            m_NotLinkUserList = new ArrayList();
        }

        //获取用户组织树
        public object getGroupListProc(object obj)
        {
            // cmd.commandData must hold the CuSession.Session to query, and cmd.userData a boxed
            // int retry count that is passed to the SDK unchanged. Without a default session
            // nothing is sent, yet the command still reports CommandSuccess.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Session session = (CuSession.Session)(cmd.commandData);
            int retryTimes = (int)cmd.userData;

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetGroupList(m_globalParam.garnemexSdkHandle,
                session.session, retryTimes)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetGroupListFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //清理资源
        public void clearResource()
        {
            // Empties the group tree, the online list and the not-linked users. m_userListAll and
            // the snapshot in m_OnlineUserInfo keep their contents.
            m_groupList.Clear();
            m_OnlineUserList.Clear();
            m_NotLinkUserList.Clear();
        }

        //通过ID获取组织树用户组
        public UserGroupInfo.GroupInfo getGroup(string groupId)
        {
            // Each root gets a fresh visit counter, so the 10000-visit limit of
            // GetGroupInfoFromGroup applies to each root tree separately. Ids compare
            // case-insensitively, and the first match in root order wins.
            for (int i = 0; i < m_groupList.Count; i++)
            {
                int h = 0;
                UserGroupInfo.GroupInfo group = GetGroupInfoFromGroup((UserGroupInfo.GroupInfo)m_groupList[i], groupId, ref h);
                
                if (group != null)
                {
                    return group;
                }
            }

            return null;
        }

        //通过组名获取用户组
        public UserGroupInfo.GroupInfo getGroupByName(string groupName)
        {
            // A null or empty name returns null at once instead of matching a group whose Name is
            // empty.
            if (string.IsNullOrEmpty(groupName))
            {
                return null;
            }

            foreach (GroupInfo group in this.m_groupList)
            {
                GroupInfo infoGroup = this.getGroupByGroup(group, groupName);
                if (infoGroup != null)
                {
                    return infoGroup;
                }
            }
            return null;
        }

        private GroupInfo getGroupByGroup(UserGroupInfo.GroupInfo groupInfo, string groupName)
        {
            GroupInfo _groupInfo = null;
            // Compares Name, which falls back to the id, using a case-sensitive ordinal
            // comparison, so "Admin" does not match "admin" here although the path lookup would.
            // The search is depth-first, checking a parent before its children.
            if (string.Equals(groupInfo.Name, groupName))
            {
                return groupInfo;
            }

            foreach (GroupInfo group in groupInfo.childGroupList)
            {
                _groupInfo = getGroupByGroup(group, groupName);
                if (_groupInfo != null)
                {
                    return _groupInfo;
                }
            }
            return _groupInfo;
        }

        //通过层级ID（/Admin）获取组织
        public UserGroupInfo.GroupInfo getGroupWithPath(string groupPath, ref bool bGroupExit)
        {
            // Walks paths shaped like "Root/Child/Grandchild": each '/'-separated segment must
            // match the name of a group at the next level. The result is the deepest group
            // reached. bGroupExit is set to true only when every segment matched and is never set
            // to false, so the caller must start it at false. A null path throws at Trim.
            if (groupPath.Trim() == string.Empty)
            {
                return null;
            }

            // For example, "Root/Sub" gives ["Root","Sub"]. step counts how many segments have
            // matched so far and is shared by ref across the recursion.
            string[] str = groupPath.Trim().Split('/');
            int step = 0;

            if (str.Length > 0)
            { 
                for (int i = 0; i < m_groupList.Count; i++)
                {
                    UserGroupInfo.GroupInfo groupInfo = (UserGroupInfo.GroupInfo)m_groupList[i];
                    UserGroupInfo.GroupInfo getGroup = StepCheckGroup(groupInfo, str, ref step);
                    if (getGroup != null)
                    {
                        // With Root containing Sub, "Root/Sub" reaches step 2 and sets bGroupExit.
                        // "Root/Missing" stops at step 1 and returns Root with bGroupExit
                        // untouched.
                        if (step == str.Length)
                        {
                            bGroupExit = true;
                        }
                        return getGroup;
                    }
                }
            }
        
            return null;
        }

        private GroupInfo StepCheckGroup(UserGroupInfo.GroupInfo groupInfo, string[] str, ref int step)
        {
            // Once every segment is consumed, the children below the last match return null, so
            // the matched parent becomes the result.
            if (str.Length <= step)
            {
                return null;
            }

            UserGroupInfo.GroupInfo getGroup = groupInfo;

            // Segment matching ignores case and compares against Name, so an unnamed group is
            // matched by its id.
            if (string.Equals(groupInfo.Name, str[step], StringComparison.OrdinalIgnoreCase))
            {
                ++step;
                // After each child that returns null, step is restored to this level, so the next
                // sibling is tried against the same segment. The first child whose own name
                // matches is taken, even if deeper segments fail beneath it.
                int stepTemp = step;
                //递归检查子组织
                 if (groupInfo.childGroupList != null && groupInfo.childGroupList.Count > 0)
                 {
                    foreach (UserGroupInfo.GroupInfo subGroup in groupInfo.childGroupList)
                    {
                        UserGroupInfo.GroupInfo childrenGroup = StepCheckGroup(subGroup, str, ref step);
                        if (childrenGroup != null)
                        {
                            getGroup = childrenGroup;
                            return childrenGroup;
                        }
                        else
                        {
                            step = stepTemp;
                        }
                    }
                 }
                 return getGroup;
                
            }
            return null;        
        }

        //通过ID获取用户
        public UserGroupInfo.UserInfo getUser(string userId)
        {
            // Searches only the group trees. Users in m_NotLinkUserList are found through
            // findUserFromAllUserList instead.
            for (int i = 0; i < m_groupList.Count; i++)
            {
                UserGroupInfo.UserInfo user = GetUserInfoFromGroup(
                    (UserGroupInfo.GroupInfo)m_groupList[i], userId
                    );
                if (user != null)
                {
                    return user;
                }
            }
            return null;
        }

        //获取在线用户列表--上交统一呼叫中心汇报数据
        public ArrayList getOnLineUserList()
        {
            // Returns the live list rather than a copy, so a later OnGetOnlineUserList clears and
            // refills what the caller holds.
            return (m_OnlineUserList != null) ? m_OnlineUserList : null;
        }

        //获取单用户在线信息--上交统一呼叫中心汇报数据,未获取信息将返回null
        public OnlineUserAllInfo getOnLineUserInfo()
        {
            // Read-and-clear: a second call returns null until OnGetOnlineUserInfo stores a new
            // snapshot.
            OnlineUserAllInfo getInfo = m_OnlineUserInfo;
            m_OnlineUserInfo = null;
            return getInfo;
        }

    #region 用户和组织函数

        //从组织中获取信息的函数,递归调用订阅组织信息---获取在线
        public UserGroupInfo.GroupInfo GetGroupInfoFromGroup(
            UserGroupInfo.GroupInfo group, string groupId, ref int iRecursiveTimes)
        {
            /*防止递归死循环，比对次数超过10000次，不再比较，返回*/
            if (iRecursiveTimes > 10000) return null;
            // The counter is passed by ref through the whole walk, so it counts visited groups
            // across all branches. After more than 10000 visits, every further call returns null.
            // Both ids are lowercased, so a null groupId throws.
            iRecursiveTimes++;

            if (group.id.ToLower().Equals(groupId.ToLower()))
            {
                return group;
            }

            /*比对子组织*/
            for (int i = 0; i < group.childGroupList.Count; i++)
            {
                UserGroupInfo.GroupInfo getGroup = GetGroupInfoFromGroup(
                    (UserGroupInfo.GroupInfo)group.childGroupList[i], groupId, ref iRecursiveTimes);
                if (getGroup != null)
                {
                    return getGroup;
                }
            }
            return null;
        }

        //从组织中获取相应用户
        public UserGroupInfo.UserInfo GetUserInfoFromGroup(
            UserGroupInfo.GroupInfo group, string userId)
        {
            // Checks the group's own users before descending, so a user in a parent wins over one
            // with the same id further down. Ids compare case-insensitively, and unlike the group
            // lookup there is no visit limit.
            if (group == null || userId == null || userId == "")
            {
                return null;
            }

            for (int i = 0; i < group.userList.Count; i++)
            {
                UserGroupInfo.UserInfo user = (UserGroupInfo.UserInfo)group.userList[i];
                if (user.id.ToLower().Equals(userId.ToLower()))
                {
                    return (UserGroupInfo.UserInfo)group.userList[i];
                }
            }
            for (int i = 0; i < group.childGroupList.Count; i++)
            {
                UserGroupInfo.GroupInfo groupInfo = (UserGroupInfo.GroupInfo)group.childGroupList[i];
                UserGroupInfo.UserInfo user = GetUserInfoFromGroup(groupInfo, userId);
                if (user != null)
                {
                    return user;
                }
            }
            return null;
        }

        public void onGetGroupList(IntPtr session, GARNEMEX_UCFG_UserGroup[] groups, int index)
        {
            // Replies for a session handle that is not known are ignored.
            CuSession.Session cuSession = m_globalParam.garnemexSession.getSession(session);
            if (cuSession == null)
            {
                return;
            }
            // index selects the kind of reply. 0 flags known groups as linked and then calls
            // onGetGroupListFinish; 1 rebuilds the whole tree; any other value does nothing.
            if (index == 0)
            {
                 // Only groups already in the tree are flagged, and an index-1 reply recreates
                 // every group with LinkGroup false. The flags therefore survive only if this
                 // reply is processed after the tree was built.
                 for (int i = 0; i < groups.Length; i++)
                {
                    GroupInfo group = getGroup(groups[i].sId);
                    if (group != null)
                    {
                        group.LinkGroup = true;
                    }
                }
                    //获取到信息后，查询所有用户对PU的权限        //调度回调地方
                 m_globalParam.cuToInterface.onGetGroupListFinish(cuSession);
            }
            else if (1 == index)
            {
                // After the roots are cleared, getGroup can find only groups added earlier in this
                // same loop, so every group is recreated from scratch. The move branch below runs
                // only when an id repeats within the array.
                m_groupList.Clear();
                // Parallel lists of groups whose parent id is set but not yet seen. Each group is
                // paired with its array index so its parent id can be read again later.
                ArrayList child = new ArrayList(); ;
                ArrayList index_child = new ArrayList(); ;

                for (int i = 0; i < groups.Length; i++)
                {
                    UserGroupInfo.GroupInfo group = getGroup(groups[i].sId);
                    UserGroupInfo.GroupInfo groupParent = getGroup(groups[i].sParentId);

                    //创建新的GroupInfo
                    if (group == null)
                    {
                        group = new GroupInfo(groups[i].sId);

                        if (groupParent == null)
                        {
                            // An empty parent id marks a root. Any other unknown parent is
                            // deferred, because the array may list a child before its parent.
                            if (groups[i].sParentId.Length == 0)
                            {
                                m_groupList.Add(group);
                            }
                            else
                            {
                                child.Add(group);
                                index_child.Add(i);
                            }
                        }
                        else //添加至父节点
                        {
                            groupParent.childGroupList.Add(group);
                            group.parentInfo = groupParent;
                        }
                    }
                    else if (group.parentInfo != groupParent)
                    {

                        // Detaches the group from its old parent before attaching it to the new
                        // one, so it appears under exactly one parent.
                        if (group.parentInfo != null)
                        {
                            group.parentInfo.childGroupList.Remove(group);
                        }

                        if (groupParent != null)
                        {
                            groupParent.childGroupList.Add(group);
                        }
                        group.parentInfo = groupParent;
                    }
                    // Name and abbreviation are applied on every pass, so a repeated id ends up
                    // with the values of its last occurrence.
                    group.name = groups[i].sName;
                    group.Abbreviation = groups[i].sAbbreviation;
                }

                bool ed = false;
                do
                {
                    ed = false;
                    // Each pass walks backward so that RemoveAt(i) does not shift entries still to
                    // be visited, and passes repeat while one attaches something. Example: array
                    // C(parent B), B(parent A), A(root) leaves [C,B] deferred; one backward pass
                    // attaches B to A, then C to B. Groups whose parent never arrives stay outside
                    // the tree, and getGroup cannot find them.
                    for (int i = child.Count - 1; i >= 0; i--)
                    {
                        int ddd = (int)index_child[i];
                        UserGroupInfo.GroupInfo group = (UserGroupInfo.GroupInfo)child[i];
                        UserGroupInfo.GroupInfo groupParent = getGroup(groups[ddd].sParentId);

                        if (groupParent != null)
                        {
                            group.parentInfo = groupParent;
                            groupParent.childGroupList.Add(group);

                            child.RemoveAt(i);
                            index_child.RemoveAt(i);

                            ed = true;
                        }
                    }
                } while (child.Count > 0 && ed != false);

                // Reports the finished tree only after every deferred group has had its chance to
                // attach.
                m_globalParam.cuToInterface.onGetAllGroupListFinish(0);
            }
        }
        private UserInfo GetUserInfoFromStruct(UserInfo userInfo, GroupInfo groupInfo, UsrGroupEventHandler.UserInfo user_info)
        {
            // Returns null when there is no group or the id is empty. Otherwise a missing user is
            // created through the constructor, which also files it into groupInfo.userList. An
            // existing user keeps its current groupInfo, so a move between groups relies on
            // isModUserGroup detaching the old entry first.
            if (groupInfo == null || user_info.id == string.Empty)
            {
                return null;
            }
            if (userInfo == null)
            {
                userInfo = new UserInfo(groupInfo, user_info.id);
            }
            userInfo.name = user_info.name;
            userInfo.password = user_info.password;
            // Only a value of exactly 1 grants a permission; 0 or any other value denies it.
            userInfo.groupAdmin = (user_info.szSysadmin.groupadmin == 1) ? true : false;
            userInfo.userAdmin = (user_info.szSysadmin.useradmin == 1) ? true : false;
            userInfo.deviceAdmin = (user_info.szSysadmin.devadmin == 1) ? true : false;
            userInfo.deviceAssign = (user_info.szSysadmin.devassign == 1) ? true : false;
            userInfo.ptzLevel = user_info.szSysadmin.ptz;
            userInfo.NRU = (user_info.szSysadmin.NRU == 1) ? true : false;
            userInfo.VTDU = (user_info.szSysadmin.VTDU == 1) ? true : false;
            userInfo.alarmLinkage = (user_info.szSysadmin.alarmLinkage == 1) ? true : false;
            userInfo.electricFence = (user_info.szSysadmin.electricFence == 1) ? true : false;
            userInfo.serverId = user_info.serverId;
            userInfo.createrId = user_info.createrId;
            userInfo.phone = user_info.phone;
            userInfo.email = user_info.email;
            userInfo.position = user_info.position;
            userInfo.description = user_info.description;
            // The resource list is cleared in place. noPermissionPu is dropped entirely and
            // recreated only by code that receives it by ref.
            if (userInfo.resourceList != null)
            {
                userInfo.resourceList.Clear();
            }
            if (userInfo.noPermissionPu != null)
            {
                userInfo.noPermissionPu.Clear();
                userInfo.noPermissionPu = null;
            }
            return userInfo;
        }
        //从组织中获取相应用户权限
        public void onGetUserInfo(IntPtr session, UsrGroupEventHandler.UserInfo[] usrInfos)
        {
            for (int j = 0; j < usrInfos.Length; j++)
            {
                // Runs before the lookups so that a user whose group changed is first removed from
                // the old group. getUser then misses it, and a fresh UserInfo is filed under the
                // new group.
                isModUserGroup(usrInfos[j]);
                UserGroupInfo.GroupInfo groupInfo = getGroup(usrInfos[j].groupId);

                // Users whose group is not known are skipped, except the logged-in user, who is
                // always processed.
                if (groupInfo != null
                    || usrInfos[j].id.Equals(m_globalParam.config.LoginUsrName)
                    )
                {
                    if (groupInfo == null)
                    {
                        // Builds a stand-alone group that is not added to m_groupList, so getGroup
                        // and getUser will not find it or the user filed in it.
                        groupInfo = new GroupInfo(usrInfos[j].groupId);
                    }
                    UserInfo usr = getUser(usrInfos[j].id);
                    usr = GetUserInfoFromStruct(usr, groupInfo, usrInfos[j]);
                    // Appends one ResourceInfo per resource with a non-empty PU id, each carrying
                    // the channels whose flag is 1.
                    GetResourceListFromResourceStruct(
                        ref usr.noPermissionPu, usr.resourceList, usrInfos[j].resources
                        );
                    // For the logged-in user, each resource's config flag is copied onto the
                    // matching PU of the reply's session. A group whose id is exactly "Admin"
                    // (case-sensitive) gets configuration rights on every such PU regardless of
                    // the flag.
                    if (usr.id.Equals(m_globalParam.config.LoginUsrName))
                    {
                        for (int k = 0; k < usr.resourceList.Count; k++)
                        {
                            ResourceInfo ri = (ResourceInfo)usr.resourceList[k];
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, ri.puId);
                            if (pu != null)
                            {
                                pu.userConfigPermission = ri.config;
                                if (usr.groupInfo.id.Equals("Admin"))
                                {
                                    pu.userConfigPermission = true;
                                }
                            }
                        }
                    }

                    if (usr.id.Equals(m_globalParam.config.LoginUsrName))
                    {
                        // currentUser now points at this tree object, which onNotifyUserInfo later
                        // compares against.
                        m_globalParam.currentUser = usr; 
                    }

                    //用户信息变化，将一改行的状态移除，重新刷新
                    m_globalParam.cuToInterface.onGetUserInfo(usr);
                }
            }
        }

        //更改了组织，从原组织中移除此用户信息
        private void isModUserGroup(UsrGroupEventHandler.UserInfo userInfo)
        {
            // Group ids are compared with != (ordinal, case-sensitive), while getUser matches user
            // ids ignoring case.
            UserGroupInfo.UserInfo alterUser = getUser(userInfo.id);
            if (alterUser != null &&
                alterUser.groupInfo.id != userInfo.groupId)
            {
                UserGroupInfo.GroupInfo groupInfo = getGroup(alterUser.groupInfo.id);

                if (groupInfo != null)
                {
                    foreach (UserInfo deleteUser in groupInfo.userList)
                    {
                        // The break right after Remove is required: continuing a foreach over a
                        // modified ArrayList throws InvalidOperationException.
                        if (deleteUser.id.Equals(userInfo.id))
                        {
                            groupInfo.userList.Remove(deleteUser);
                            break;
                        }
                    }
                }

            }
        }

        //查询某用户信息
        public object queryUserInfoProc(object obj)
        {
            // cmd.commandData must be the UserInfo to query; only its id is sent, marshalled into
            // an unmanaged GARNEMEX_UCFG_User. The buffer is freed before CommandFail is returned.
            // Without a default session nothing is sent and CommandSuccess is returned.
            IntPtr ptr = IntPtr.Zero;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                UserGroupInfo.UserInfo queryUser = (UserGroupInfo.UserInfo)cmd.commandData;

                GARNEMEX_UCFG_User userInfo = default(GARNEMEX_UCFG_User);
                userInfo.sId = queryUser.id;
                //申请内存和赋值
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo));
                Marshal.StructureToPtr(userInfo, ptr, false);

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetUserInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, ptr)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetUserInfoFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    Marshal.FreeHGlobal(ptr);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        private ResourceInfo GetNewResourceInfo(GARNEMEX_UCFG_Resource resource)
        {
            // An empty PU id yields null, so the caller skips the entry. config follows the same
            // rule as the user flags: 1 means true.
            if (resource.sPuID == string.Empty)
            {
                return null;
            }
            ResourceInfo newResource = new ResourceInfo();
            newResource.puId = resource.sPuID;
            newResource.config = (resource.szPermissions.config == 1) ? true : false;
            return newResource;
        }

        private void NoPermissionChannel(ref ArrayList channels, GARNEMEX_UCFG_Resource resource)
        {
            // Returns early on an empty PU id, a missing channel array or a null target list. Each
            // index whose flag is 1 is recorded with browse left false; for example, flags {0,1,1}
            // add channels 1 and 2.
            if (resource.sPuID == string.Empty || resource.szPermissions.channel == null
                || channels == null)
            {
                return;
            }

            for (int i = 0; i < resource.szPermissions.channel.Length; i++)
            {
                if (resource.szPermissions.channel[i] == 1)
                {
                    ChannelPermission channelPermission = new ChannelPermission();
                    channelPermission.channelNo = i;
                    channels.Add(channelPermission);
                }
            }

        }
        private void AddPermissionChannel(ref ArrayList channels, GARNEMEX_UCFG_Resource resource)
        {
            // There is no null guard, so resource.szPermissions.channel must be present. Only
            // flags equal to 1 are added, so browse is true for every entry; flags {1,0,1} add
            // channels 0 and 2, both browsable. The list passed by ref is appended to, not
            // replaced.
            for (int i = 0; i < resource.szPermissions.channel.Length; i++)
            {
                if (resource.szPermissions.channel[i] ==  1)
                {
                    ChannelPermission channelPermission = new ChannelPermission();
                    channelPermission.channelNo = i;
                    channelPermission.browse = resource.szPermissions.channel[i] == 1 ? true : false;
                    channels.Add(channelPermission);
                }
            }        
        }

        //用户权限资源信息赋值
        private void GetResourceListFromResourceStruct(
            ref ArrayList noPermissionPu, ArrayList resourceList, GARNEMEX_UCFG_Resource[] resourceStruct)
        {
            // Appends without checking for an existing entry, so callers clear resourceList first,
            // and a PU id listed twice produces two entries. noPermissionPu is passed through but
            // not filled here.
            for (int j = 0; j < resourceStruct.Length; j++)
            {
                ResourceInfo ri = GetNewResourceInfo(resourceStruct[j]);
                if (ri != null)
                {
                    resourceList.Add(ri);
                    AddPermissionChannel(ref ri.channel, resourceStruct[j]);
                }

            }
        }

        //从组织中获取相应用户权限
        private void getResourceListFromResourceStruct(
            ref ArrayList noPermissionPu, ArrayList resourceList, GARNEMEX_UCFG_Resource[] resourceStruct)
        {
            // Sorts each resource by whether its PU is known in the default session and whether
            // config is granted. An unknown PU without config goes to noPermissionPu; everything
            // else goes to resourceList. Channels are checked against the PU's own channels only
            // when the PU is known.
            for (int j = 0; j < resourceStruct.Length; j++)
            {
                ResourceInfo ri = new ResourceInfo();
                ri.puId = resourceStruct[j].sPuID;
                //是否存在于已连接到的CU的PU列表
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(
                    m_globalParam.garnemexSession.DefaultSessionName, resourceStruct[j].sPuID);
                ri.config = (resourceStruct[j].szPermissions.config == 1) ? true : false;
                // An unknown PU with config granted lands in resourceList with no channel entries,
                // because the per-channel check further down needs the PU object.
                if (pu == null && !ri.config)       //是CU上不存在的且没有PU的控制权限
                {
                    // Created lazily through the ref parameter, so the caller's field sees the new
                    // list.
                    if (noPermissionPu == null)
                    {
                        noPermissionPu = new ArrayList();
                    }
                    //添加到无权限控制的PU列表
                    noPermissionPu.Add(ri);
                    //通道授权信息
                    for (int i = 0; i < resourceStruct[j].szPermissions.channel.Length; i++)
                    {
                        //授权码为1：可以预览
                        if (resourceStruct[j].szPermissions.channel[i] == 1)
                        {
                            //记录预览的通道号
                            ChannelPermission channelPermission = new ChannelPermission();
                            channelPermission.channelNo = i;
                            ri.channel.Add(channelPermission);
                        }
                    }
                }
                else
                {
                    //添加到用户拥有权限控制的PU列表
                    resourceList.Add(ri);
                    //是CU上存在的
                    if (pu != null)
                    {
                        //通道授权信息
                        for (int i = 0; i < resourceStruct[j].szPermissions.channel.Length; i++)
                        {
                            // Example: flags {1,1} for a PU whose deviceInfo holds only channel 0
                            // give ri.channel with channel 0 (browse true) and a
                            // noPermissionChannel containing 1.
                            if (resourceStruct[j].szPermissions.channel[i] == 1)
                            {
                                bool findChannel = false;
                                // Searches the PU's channels linearly by number; the first match
                                // ends the search.
                                for (int k = 0; k < pu.channel.deviceInfo.Count; k++)
                                {
                                    CuSession.Channel channel = (CuSession.Channel)pu.channel.deviceInfo[k];
                                    if (channel.channelNo == i)
                                    {
                                        findChannel = true;
                                        ChannelPermission channelPermission = new ChannelPermission();
                                        channelPermission.channelNo = channel.channelNo;
                                        channelPermission.browse = (resourceStruct[j].szPermissions.channel[channel.channelNo] == 1) ? true : false;
                                        ri.channel.Add(channelPermission);
                                        break;
                                    }
                                }
                                if (!findChannel)
                                {
                                    if (ri.noPermissionChannel == null)
                                    {
                                        ri.noPermissionChannel = new ArrayList();
                                    }
                                    // Stores a boxed int channel index, not a ChannelPermission.
                                    ri.noPermissionChannel.Add(i);
                                }
                            }
                        }
                    }
                }
            }
        }

        //请求添加某组织
        public object addGroupInfoProc(object obj)
        {
            // cmd.userData must be an unmanaged pointer to a GARNEMEX_UCFG_UserGroupInfo whose
            // pResource is also unmanaged. Without a default session, res keeps -65536 and goes
            // through the same SUCCEEDED check. On failure both blocks are freed here, the
            // resource buffer first because its address is read from the struct. On success the
            // raw SDK result is returned instead of CommandSuccess.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_CuAddGroupInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_AddUserGroupFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_UCFG_UserGroupInfo userGroupInfo =
                    (GARNEMEX_UCFG_UserGroupInfo)Marshal.PtrToStructure(ptr,
                        typeof(GARNEMEX_UCFG_UserGroupInfo)
                        );
                Marshal.FreeHGlobal(userGroupInfo.pResource);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return res;
        }

        //修改某组织
        public object modGroupInfoProc(object obj)
        {
            // Same contract as addGroupInfoProc, including freeing pResource and the struct on
            // failure, but success returns CommandSuccess.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_CuModGroupInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_ModUserGroupInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_UCFG_UserGroupInfo userGroupInfo =
                    (GARNEMEX_UCFG_UserGroupInfo)Marshal.PtrToStructure(ptr,
                        typeof(GARNEMEX_UCFG_UserGroupInfo)
                        );
                Marshal.FreeHGlobal(userGroupInfo.pResource);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //删除某组织
        public object delGroupInfoProc(object obj)
        {
            // Builds a GARNEMEX_UCFG_UserGroup holding only the id of the GroupInfo in
            // cmd.commandData and stores its pointer in cmd.userData. Without a default session
            // ptr stays IntPtr.Zero, for which Marshal.FreeHGlobal does nothing. Success returns
            // the raw SDK result.
            int res = -65536;
            IntPtr ptr = IntPtr.Zero;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            { 
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                GroupInfo removeGroup = (GroupInfo)cmd.commandData;

                //PU信号结构体
                GARNEMEX_UCFG_UserGroup userGroup = default(GARNEMEX_UCFG_UserGroup);
                userGroup.sId = removeGroup.id;
                //申请内存和赋值
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(userGroup));
                Marshal.StructureToPtr(userGroup, ptr, false);

                cmd.userData = ptr;

                res = BVSDKAdapter.ManagedLayer_CuDelGroupInfo(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, ptr);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_DelUserGroupInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return res;
        }


        #endregion


        #region 查询用户

        /// <summary>
        /// cmd.commandData must be the GroupInfo to query; only its id is marshalled. The buffer is
        /// freed here when the call fails. Without a default session nothing is sent and
        /// CommandSuccess is returned.
        /// </summary>
        public object queryGroupInfoProc(object obj)
        {
            IntPtr ptr = IntPtr.Zero;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            { 
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                UserGroupInfo.GroupInfo alterGroup = (UserGroupInfo.GroupInfo)cmd.commandData;

                //PU信号结构体
                GARNEMEX_UCFG_UserGroup userGroup = default(GARNEMEX_UCFG_UserGroup);
                userGroup.sId = alterGroup.id;
                //申请内存和赋值
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(userGroup));
                Marshal.StructureToPtr(userGroup, ptr, false);

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetGroupInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, ptr)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetGroupInfoFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    Marshal.FreeHGlobal(ptr);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //从组织中获取组织信息
        public void onGetGroupInfo(IntPtr session, UsrGroupEventHandler.GroupInfo[] groups)
        {
            // Patches the tree in place, unlike the index-1 group-list reply, so existing groups
            // keep their users and children. A new group whose parent is not yet known becomes a
            // root, so a batch should list parents before children.
            for (int j = 0; j < groups.Length; j++)
            {
                GroupInfo newGroup = getGroup(groups[j].id);
                GroupInfo newGroupParent = getGroup(groups[j].parentId);

                //创建新的GroupInfo
                if (newGroup == null)
                {
                    newGroup = new GroupInfo(groups[j].id);

                    if (newGroupParent == null)
                    {
                        m_groupList.Add(newGroup);
                    }
                    else //添加至父节点
                    {
                        newGroupParent.childGroupList.Add(newGroup);
                    }
                }
                else if (newGroup.parentInfo != newGroupParent)
                {
                    if (newGroup.parentInfo != null)
                    {
                        newGroup.parentInfo.childGroupList.Remove(newGroup);
                    }
                    if (newGroupParent != null)
                    {
                        newGroupParent.childGroupList.Add(newGroup);
                        newGroup.parentInfo = newGroupParent;
                    }
                    newGroup.parentInfo = newGroupParent;
                }
                // parentInfo is re-read from a fresh lookup for every group, so it ends as the
                // currently known parent or null, including for groups just created.
                newGroup.parentInfo = getGroup(groups[j].parentId);
                newGroup.name = groups[j].name;
                newGroup.LinkGroup = true;
                newGroup.Abbreviation = groups[j].abbreviation;
                newGroup.description = groups[j].description;
                // Both resource lists are reset before GetResourceListFromResourceStruct appends
                // to them; otherwise repeated notifications would duplicate entries.
                newGroup.resourceList.Clear();
                if (newGroup.noPermissionPu != null)
                {
                    newGroup.noPermissionPu.Clear();
                    newGroup.noPermissionPu = null;
                }
                //组织资源赋值
                GetResourceListFromResourceStruct(
                    ref newGroup.noPermissionPu, newGroup.resourceList, groups[j].resources
                    );
                //更改了自身的资源信息 
                UserGroupInfo.UserInfo loginUser = getUser(m_globalParam.config.LoginUsrName);
                // PU groupConfigPermission flags are refreshed only when the logged-in user
                // belongs to this group. The "Admin" id forces true, exactly as in onGetUserInfo.
                if (loginUser != null && loginUser.groupInfo.id.Equals(newGroup.id))
                {
                    for (int i = 0; i < newGroup.resourceList.Count; i++)
                    {
                        ResourceInfo ri = (ResourceInfo)newGroup.resourceList[i];
                        CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, ri.puId);
                        if (pu != null)
                        {
                            pu.groupConfigPermission = ri.config;
                            if (newGroup.id.Equals("Admin"))
                            {
                                pu.groupConfigPermission = true;
                            }
                        }
                    }
                }

                m_globalParam.cuToInterface.onGetGroupInfo(newGroup);
            }
        }

        //添加用户
        public object addUserInfoProc(object obj)
        {
            // Same contract as addGroupInfoProc, but with a GARNEMEX_UCFG_UserInfo: pResource and
            // the struct are freed on failure, and success returns the raw SDK result.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_CuAddUserInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_AddUserInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_UCFG_UserInfo userInfo =
                    (GARNEMEX_UCFG_UserInfo)Marshal.PtrToStructure(ptr,
                        typeof(GARNEMEX_UCFG_UserInfo)
                        );
                Marshal.FreeHGlobal(userInfo.pResource);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return res;
        }


        //添加、修改用户信息成功
        public void onAddOrModUserInfoSuccess(IntPtr session, IntPtr userInfos)
        {
            // Hands the raw unmanaged pointer to the event handler created in the constructor; the
            // session argument is not passed on.
            m_usrGroupEventHandler.onAddUser(userInfos);
        }

        //添加、修改组织信息成功
        public void onAddOrModeGroupInfoSuccess(IntPtr session, IntPtr groupInfos)
        {
            // Forwards group data to onAddGroup in the same way.
            m_usrGroupEventHandler.onAddGroup(groupInfos);
        }

        //修改用户信息
        public object modifyUserInfoProc(object obj)
        {
            // Same contract as addUserInfoProc, but success returns CommandSuccess.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_CuModUserInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_ModUserInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_UCFG_UserInfo userInfo =
                    (GARNEMEX_UCFG_UserInfo)Marshal.PtrToStructure(ptr,
                        typeof(GARNEMEX_UCFG_UserInfo)
                        );
                Marshal.FreeHGlobal(userInfo.pResource);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //删除用户
        public object delUserInfoProc(object obj)
        {
            // Mirrors delGroupInfoProc for a user: only the id of the UserInfo in cmd.commandData
            // is marshalled, the pointer replaces cmd.userData, and success returns the raw SDK
            // result.
            int res = -65536;
            IntPtr ptr = IntPtr.Zero;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                UserInfo removeUser = (UserInfo)cmd.commandData;

                //PU信号结构体
                GARNEMEX_UCFG_User userInfo = default(GARNEMEX_UCFG_User);
                userInfo.sId = removeUser.id;
                //申请内存和赋值
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo));
                Marshal.StructureToPtr(userInfo, ptr, false);

                cmd.userData = ptr;

                res = BVSDKAdapter.ManagedLayer_CuDelUserInfo(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, ptr);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_DelUserInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return res;
        }

        //修改用户密码
        public object modifyUserPasswordProc(object obj)
        {
            // cmd.commandData must be the target UserInfo, and cmd.userData must hold a ChangePsw
            // on entry. userData is then overwritten with the unmanaged GARNEMEX_UCFG_ModPasswd
            // pointer, so afterwards the command carries the pointer instead of the ChangePsw.
            int res = -65536;
            IntPtr ptr = IntPtr.Zero;

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                UserInfo removeUser = (UserInfo)cmd.commandData;
                ChangePsw psw = (ChangePsw)cmd.userData;

                //PU信号结构体
                GARNEMEX_UCFG_ModPasswd modUserInfo = default(GARNEMEX_UCFG_ModPasswd);
                modUserInfo.sId = removeUser.id;
                modUserInfo.sNewPassword = psw.newPsw;
                modUserInfo.sPassword = psw.oldPsw;

                //申请内存和赋值
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(modUserInfo));
                Marshal.StructureToPtr(modUserInfo, ptr, false);

                cmd.userData = ptr;
                res = BVSDKAdapter.ManagedLayer_ModfiyUserPassword(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, ptr);
            }

            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_AddUserGroupFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //PU字符串被服务器停止使用，删除用户列表中任何相关的PU
        public void onPuDeleted(CuSession.Pu pu)
        {
            // Walks every root so that each group, subgroup and grouped user drops the PU. Users
            // in m_NotLinkUserList are not touched.
            foreach (GroupInfo group in m_groupList)
            {
                deletePuFromGroupResource(pu, group);
            }
        }

        private void deletePuFromGroupResource(CuSession.Pu pu, GroupInfo group)
        {
            // PU ids compare ignoring case under the current culture, and at most one matching
            // entry is removed from each list. The break after Remove is required because the
            // foreach would throw on a modified ArrayList.
            foreach (ResourceInfo resource in group.resourceList)
            {
                if (resource.puId.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    group.resourceList.Remove(resource);
                    break;
                }
            }

            foreach (UserInfo usr in group.userList)
            {
                foreach (ResourceInfo resource in usr.resourceList)
                {
                    if (resource.puId.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        usr.resourceList.Remove(resource);
                        break;
                    }
                }
            }

            foreach (GroupInfo subGroup in group.childGroupList)
            {
                deletePuFromGroupResource(pu, subGroup);
            }
        }

        //用户信息有更新，服务器主动通知----用户通知、报警联动等
        public void onNotifyUserInfo(UsrGroupEventHandler.UserInfo[] usrInfos)
        {
            foreach (UsrGroupEventHandler.UserInfo usr in usrInfos)
            {
                // m_globalParam.currentUser must already be set. The UI is told at most once, even
                // if several records match.
                if (usr.id.Equals(m_globalParam.currentUser.id))
                {
                    m_globalParam.cuToInterface.onCurrentUserModified();
                    break;
                }
            }

            // The records are then applied through onGetUserInfo using the default session's
            // handle.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.userGroupInfo.onGetUserInfo(
                m_globalParam.garnemexSession.DefaultSession.session, usrInfos);
            }
        }
        //用户组织信息有更新，服务器主动通知-----？
        public void onNotifyGroupInfo(UsrGroupEventHandler.GroupInfo[] groups)
        {
            foreach (UsrGroupEventHandler.GroupInfo tgroup in groups)
            {
                // Guards against a current user without a group; only a change to that group
                // triggers onCurrentGroupModified.
                if (m_globalParam.currentUser.groupInfo != null &&
                    tgroup.id.Equals(m_globalParam.currentUser.groupInfo.id))
                {
                    m_globalParam.cuToInterface.onCurrentGroupModified();
                    break;
                }
            }
            // The records are applied through onGetGroupInfo, which patches the tree in place.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.userGroupInfo.onGetGroupInfo(
                    m_globalParam.garnemexSession.DefaultSession.session, groups
                    );
            }
        }


    #endregion


    #region 在线用户函数


        /// <summary>
        /// Carried in cmd.userData into modifyUserPasswordProc, which copies newPsw and oldPsw into
        /// the marshalled request.
        /// </summary>
        public struct ChangePsw
        {
            public string newPsw;
            public string oldPsw;
        }

        //请求用户列表
        public object getUserListProc(object obj)
        {
            // Requests the user list for the session in cmd.commandData with a third argument of
            // 0, where getUserListAllProc passes 1.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Session session = (CuSession.Session)(cmd.commandData);

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetUserList(m_globalParam.garnemexSdkHandle,
                session.session, 0)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetUserListFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //请求在线用户列表
        public object getOnLineUserListProc(object obj)
        {
            // Same gate as the other requests: when there is no default session, nothing is sent
            // and CommandSuccess is returned.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Session session = (CuSession.Session)(cmd.commandData);

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle,
                session.session)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetOnLineUserListFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }
        /// <summary>
        /// 请求获得单用户详细信息
        /// </summary>
        /// <param name="objCMD"></param>
        /// <returns></returns>
        public object GetOnLineUserInfoProc(object objCMD)
        {
            // cmd.userData must be an IntPtr to a request structure built by the caller. The last
            // argument is IntPtr.Zero, whereas CmdGetOnLineUserInfo passes a marshalled
            // QueryUserData. The failure text is a fixed string rather than a MultiLanguage key.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)objCMD;
            CuSession.Session session = (CuSession.Session)cmd.commandData;
            IntPtr userData = (IntPtr)cmd.userData;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                int ret = BVSDKAdapter.ManagedLayer_GetUserOnlineInfo(m_globalParam.garnemexSdkHandle,
                session.session, userData, IntPtr.Zero);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    m_globalParam.cuToInterface.showMessageBox(
                        new Event.EventRecord("获得在线用户信息失败"),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //获得用户列表
        public void onGetUserList(IntPtr session, GARNEMEX_UCFG_User[] userCfgs)
        {
            // Applies only records whose group is already in the tree. Unknown users are created
            // and filed under that group; known users get their name and group reference updated.
            // onGetUserListFinish is called once after the whole array, even when nothing matched.
            bool bFind = false;
            //CU服务器连接session
            CuSession.Session cuSession = m_globalParam.garnemexSession.getSession(session);

            for (int i = 0; i < userCfgs.Length; i++)
            {
                UserInfo user = getUser(userCfgs[i].sId);
                UserGroupInfo.GroupInfo group = getGroup(userCfgs[i].sGroupId);

                if (group != null)
                {
                    if (user == null)
                    {
                        user = new UserInfo(group, userCfgs[i].sId);
                    }
                    if (user.id.Equals(m_globalParam.config.LoginUsrName))
                    {
                        bFind = true;
                    }
                    user.name = userCfgs[i].sName;
                    user.groupInfo = group;

                }
            }
            m_globalParam.cuToInterface.onGetUserListFinish(cuSession);
        }

        //获得搜索到的用户列表
        public void onGetSearchUserList(IntPtr session, GARNEMEX_UCFG_User[] userList, bool bFirst)
        {
            // Collects the users in this reply whose group is known, creating them in the tree
            // along the way, and passes the list to the UI with bFirst unchanged.
            ArrayList searchUserList = new ArrayList();
            searchUserList.Clear();
            m_globalParam.garnemexSession.getSession(session);

            for (int i = 0; i < userList.Length; i++)
            {
                UserInfo user = getUser(userList[i].sId);
                UserGroupInfo.GroupInfo group = getGroup(userList[i].sGroupId);

                if (group != null)
                {
                    if (user == null)
                    {
                        user = new UserInfo(group, userList[i].sId);
                    }
                    user.name = userList[i].sName;
                    user.groupInfo = group;
                    searchUserList.Add(user);
                }
            }
            m_globalParam.cuToInterface.OnGetSearchUserList(session, searchUserList, bFirst);
        }


        /// <summary>
        /// 查询在线用户，具体信息
        /// </summary>
        /// <param name="IMdata"></param>
        /// <returns></returns>
        public bool CmdGetOnLineUserInfo(IMMsgData IMdata)
        {
            // Sends two unmanaged blocks: a GARNEMEX_UCFG_User_Online carrying the source index
            // and id from IMdata, and a QueryUserData wrapping IMdata. DefaultSession is used
            // without a null check, so a default session must exist. On failure ptrBase is freed
            // before false is returned.
            bool bRunResult = false;
            GARNEMEX_UCFG_User_Online item = default(GARNEMEX_UCFG_User_Online);

            item.iApplierID = IMdata.iSourceIndex;
            item.szDevID = IMdata.sourceId;
            
            IntPtr ptrBase;
            ptrBase = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            Marshal.StructureToPtr(item, ptrBase, false);

            QueryCommon.QueryUserData itemEx = default(QueryCommon.QueryUserData);
            itemEx.userData = IMdata;

            IntPtr ptr;
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(itemEx));
            Marshal.StructureToPtr(itemEx, ptr, false);

            bRunResult = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetUserOnlineInfo(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, ptrBase, ptr));
            if (bRunResult == false)
            {
                m_globalParam.cuToInterface.showMessageBox(
                        new Event.EventRecord("获得在线用户信息失败"),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                Marshal.FreeHGlobal(ptrBase);
            }
            return bRunResult;

        }




        //获得在线用户列表
        /// <summary>
        /// 请求获得好友在线列表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="OnlineUserCfgs"></param>
        public void OnGetOnlineUserList(IntPtr session, GARNEMEX_UCFG_User_Online[] OnlineUserCfgs)
        {
            // A null array leaves the previous list intact. Otherwise the list is emptied and
            // rebuilt in server order, one OnlineUserInfo per entry.
            if(OnlineUserCfgs == null)
                return;
            m_OnlineUserList.Clear();

            for (int i = 0; i < OnlineUserCfgs.Length; i++)
            {
                OnlineUserInfo onlineUsr = new OnlineUserInfo(OnlineUserCfgs[i].sUserId);
                {
                    onlineUsr.userId = OnlineUserCfgs[i].sUserId;
                    onlineUsr.deviceId = OnlineUserCfgs[i].szDevID; 
                    onlineUsr.addr = OnlineUserCfgs[i].szAddr;
                    onlineUsr.status = OnlineUserCfgs[i].iStatus;
                    onlineUsr.applierId = OnlineUserCfgs[i].iApplierID;
                    onlineUsr.wallTime = OnlineUserCfgs[i].OnlineTime;                 
                }
                m_OnlineUserList.Add(onlineUsr);
            }

            //获得在线用户后，跟新界面
            m_globalParam.mainForm.OnGetOnLineUserList(m_OnlineUserList);
        }

        /// <summary>
        /// 请求获得用户详细在线信息
        /// </summary>
        /// <param name="session"></param>
        /// <param name="onlineUserInfo"></param>
        /// <param name="userData">CT_ShowOnlineInfoDlg的this指针</param>
        public void OnGetOnlineUserInfo(IntPtr session, GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo, IntPtr userData)
        {
            // A zero userData means the snapshot is built, stored for getOnLineUserInfo and shown
            // by mainForm. A non-zero userData is forwarded untouched, with the raw structure, to
            // cuToInterface, and no snapshot is stored.
            if (userData == IntPtr.Zero)
            {
                OnlineUserAllInfo onlineUsr = new OnlineUserAllInfo(onlineUserInfo.BaseInfo.sUserId);
                {
                    onlineUsr.BaseUserInfo.userId = onlineUserInfo.BaseInfo.sUserId;
                    onlineUsr.BaseUserInfo.deviceId = onlineUserInfo.BaseInfo.szDevID;
                    onlineUsr.BaseUserInfo.addr = onlineUserInfo.BaseInfo.szAddr;
                    onlineUsr.BaseUserInfo.status = onlineUserInfo.BaseInfo.iStatus;
                    onlineUsr.BaseUserInfo.applierId = onlineUserInfo.BaseInfo.iApplierID;
                    onlineUsr.BaseUserInfo.wallTime = onlineUserInfo.BaseInfo.OnlineTime;
                    // PUCount and dialogCount drive the loops, so ArrayPU and each ArrayDialog
                    // must hold at least that many elements. Example: PUCount 2 with dialog counts
                    // 1 and 3 gives two InfoPU entries holding 1 and 3 dialogs.
                    for (int i = 0; i < onlineUserInfo.PUCount; i++)
                    {
                        InfoPU tempPU = new InfoPU();
                        // The PU id is taken from DialogID, and each dialog number from
                        // iChannelIndex.
                        tempPU.ID = onlineUserInfo.ArrayPU[i].DialogID;
                        for (int j = 0; j < onlineUserInfo.ArrayPU[i].dialogCount; j++)
                        {
                            InfoDialog dialog = new InfoDialog();
                            dialog.AVStreamDir = onlineUserInfo.ArrayPU[i].ArrayDialog[j].iAVStreamDir;
                            dialog.AVStreamWay = onlineUserInfo.ArrayPU[i].ArrayDialog[j].iAVStreamWay;
                            dialog.NO = onlineUserInfo.ArrayPU[i].ArrayDialog[j].iChannelIndex;
                            dialog.StreamNO = onlineUserInfo.ArrayPU[i].ArrayDialog[j].iStreamIndex;
                            tempPU.DialogList.Add(dialog);
                        }
                        onlineUsr.CurrentPrevPU.Add(tempPU);
                    }  
                }
                // Overwrites any snapshot that was not yet collected through getOnLineUserInfo.
                m_OnlineUserInfo = onlineUsr;

                //获得用户详细信息后，跟新界面
                m_globalParam.mainForm.OnGetOnLineUserInfo(onlineUsr);
            }

            if (userData != IntPtr.Zero)
            {
                m_globalParam.cuToInterface.OnGetOnLineUserInfo(onlineUserInfo, userData);
            }
           
        }

    #endregion
        //获取强制退出在线用户
        public object kickOutOnlineUserProc(object obj)
        {

            // cmd.userData must be an unmanaged pointer to a GARNEMEX_UCFG_Kickout. The block is
            // read back and freed here when the kick-out call fails.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;

            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_KickOutUser(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_PushOnLineUserFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);

                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_UCFG_Kickout kickOutInfo =
                    (GARNEMEX_UCFG_Kickout)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_UCFG_Kickout));
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;

        }

        //邀请在线用户采用对讲
        public object InvitationOpenDialogProc(object obj)
        {
            // Same pattern for an unmanaged GARNEMEX_PUCFG_OpenDialog in cmd.userData, which is
            // freed here when the invitation fails. The failure text is a fixed string.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;

            int res = -65536;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                res = BVSDKAdapter.ManagedLayer_InviteOnlineUser(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(res))
            {
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord("邀请在线用户会话失败"),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);

                IntPtr ptr = (IntPtr)cmd.userData;
                GARNEMEX_PUCFG_OpenDialog invitationInfo =
                    (GARNEMEX_PUCFG_OpenDialog)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_OpenDialog));
                Marshal.FreeHGlobal(ptr);
                return NetworkCmdSend.TPRETURN.CommandFail;
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;

        }

     #region "获得所有用户列表"

        //获取全部用户
        public object getUserListAllProc(object obj)
        {
            // Same as getUserListProc, except that it calls ManagedLayer_CuGetUserListAll with a
            // third argument of 1.
            NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
            CuSession.Session session = (CuSession.Session)(cmd.commandData);

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetUserListAll(m_globalParam.garnemexSdkHandle,
                session.session, 1)))
                {
                    string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetUserListFail");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                        CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return NetworkCmdSend.TPRETURN.CommandFail;
                }
            }
            return NetworkCmdSend.TPRETURN.CommandSuccess;
        }

        //获得所有用户列表
        /// <summary>
        /// 获得所有用户列表（组织中的用户和非组织中的用户）
        /// </summary>
        /// <param name="session"></param>
        /// <param name="userCfgs"></param>
        public void onGetUserListAll(IntPtr session, GARNEMEX_UCFG_User[] userCfgs)
        {
        }
        /// <summary>
        /// 获取用户名和账户文字
        /// </summary>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public string getUserNameAndAccountText(string userAccount)
        {
            // Looks only in the group tree. A user "u1" named "Ops" gives "Ops(u1)", a user
            // without a name gives "u1(u1)", and an unknown "u9" gives "u9(u9)".
            string _str = "";
             UserInfo account= getUser(userAccount);
            if (account != null)
            {
                _str = account.Name;
            }
            else
            {
                _str = userAccount;
            }
            return _str + "(" +userAccount+ ")";
        }
        /// <summary>
        /// 查找非组织中的用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public UserInfo FindNotLinkUser(string userId)
        {
            // A null id throws at Length. Matching ignores case under the current culture and
            // returns the first hit.
            if (userId.Length <= 0)
            {
                return null;
            }
            if(m_NotLinkUserList == null || m_NotLinkUserList.Count <= 0)
            {
                return null;
            }

            for (int i = 0; i < m_NotLinkUserList.Count; i++)
            {
                UserInfo myUser = (UserInfo)m_NotLinkUserList[i];
                if (myUser.id.Equals(userId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return myUser;
                }
            }
            return null;
        }
        /// <summary>
        /// 添加到非组织中的用户列表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public bool AddNotLinkUser(UserInfo userInfo)
        {
            // Appends without a duplicate check, so callers look the id up with FindNotLinkUser
            // first, as onGetNotLinkUserInfo does.
            if (userInfo == null)
            {
                return false;
            }
            if (m_NotLinkUserList == null)
            {
                m_NotLinkUserList = new ArrayList();
            }
            m_NotLinkUserList.Add(userInfo);
            return true;
        }
        /// <summary>
        /// 请求获得不属于任何一个用户组的用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        public bool CmdGetNotLinkUserInfo(string userId, BVUserData.UserInfoData userData)
        {
            // Sends the user id and a copy of userData, each marshalled into unmanaged memory.
            // DefaultSession is used without a null check. On failure the message is shown and
            // written to the console, and ptrUserInfo is freed.
            if (userId.Length <= 0)
            {
                return false;
            }

            GARNEMEX_UCFG_User userInfo = default(GARNEMEX_UCFG_User);
            userInfo.sId = userId;

            IntPtr ptrUserInfo = IntPtr.Zero;
            ptrUserInfo = Marshal.AllocHGlobal(Marshal.SizeOf(userInfo));
            Marshal.StructureToPtr(userInfo, ptrUserInfo, false);

            IntPtr ptrUserData = IntPtr.Zero;
            ptrUserData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVUserData.UserInfoData)));
            Marshal.StructureToPtr(userData, ptrUserData, false);


            bool bRes = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetUserInfoV2(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, ptrUserInfo, ptrUserData));
            if (!bRes)
            {
                string str = MultiLanguage.ConvertDynamicString("UserGroupInfo_GetUserInfoFail");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(str),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
                Console.WriteLine(str);
                Marshal.FreeHGlobal(ptrUserInfo);
            }

            return bRes;
        }
        /// <summary>
        /// 获得非组织中的用户列表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="usrInfos"></param>
        /// <param name="userData"></param>
        public void onGetNotLinkUserInfo(IntPtr session, UsrGroupEventHandler.UserInfo[] usrInfos,
            IntPtr userData)
        {
            // Upserts each record into m_NotLinkUserList by id: an existing entry is updated in
            // place, and a new one is built with the group-less constructor. Permission flags and
            // resources are not copied for these users.
            if (usrInfos == null || usrInfos.Length <= 0)
            {
                return;
            }
            for (int j = 0; j < usrInfos.Length; j++)
            {
                // Starts true and is cleared only when the user was missing, so true means the
                // object already sits in the list and must not be added again.
                bool bIsAddTheUser = true;
                UserInfo newUser = FindNotLinkUser(usrInfos[j].id);
                if (newUser == null)
                {
                    newUser = new UserInfo(usrInfos[j].id);
                    bIsAddTheUser = false;
                }
                newUser.name = usrInfos[j].name;
                newUser.password = usrInfos[j].password;
                newUser.serverId = usrInfos[j].serverId;
                newUser.createrId = usrInfos[j].createrId;
                newUser.phone = usrInfos[j].phone;
                newUser.email = usrInfos[j].email;
                newUser.position = usrInfos[j].position;
                newUser.description = usrInfos[j].description;

                if (!bIsAddTheUser)
                {
                    AddNotLinkUser(newUser);
                }

                // userData from the request is passed on unchanged with each user.
                m_globalParam.cuToInterface.onGetUserInfoV2(newUser, userData);
            }
        }
        /// <summary>
        /// 查找用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public UserInfo findUserFromAllUserList(string userId)
        {
            // The group tree is searched first, so when an id exists both in a group and in
            // m_NotLinkUserList, the grouped user is returned.
            UserInfo myUser = null;                
            //在用户组织中查找用户
            myUser = getUser(userId);
            if (myUser != null)
            {
                return myUser;
            }
            //在所有查找中查找用户
            myUser = FindNotLinkUser(userId);
            return myUser;
        }
        #endregion
      
    }
}
