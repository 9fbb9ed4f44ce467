/*
 * Keeps a client-side tree of device groups for the default session and keeps it in step with a
 * remote SDK. getGroupList asks the SDK for the flat group list, and onGetGroupList rebuilds the
 * tree from it. GetAllGroupInfo then queues one info request per group, and each reply lands in
 * onGetGroupInfo, which fills in the name, description and device IDs. addGroup, modGroup and
 * delGroup send changes to the SDK without touching the tree, which changes only in the on...
 * callbacks. The root list and the map of devices the session does not yet know are shared by all
 * these paths and are cleared together on disconnect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class RemotePuGroup
    {
        /// <summary>
        /// Both collections start empty, and nothing is fetched until getGroupList is called.
        /// </summary>
        public RemotePuGroup(GlobalParam global)
        {
            m_globalParam = global;
            m_groupList = new ArrayList();
            m_NoShowGroupDev = new Dictionary<string, Group>();
        }

        // 获取设备分组
        public void getGroupList()
        {
            // Without a default session there is nothing to query, so the tree is left as it was.
            if (null == m_globalParam 
                || null == m_globalParam.garnemexSession
                || null == m_globalParam.garnemexSession.DefaultSession
                )
            {
                return;
            }

            // The tree is emptied before the request is sent. The result arrives later through
            // onGetGroupList, which clears it again and rebuilds it.
            m_groupList.Clear();
            m_NoShowGroupDev.Clear();

            BVSDKAdapter.ManagedLayer_RemotePuGroupGetList(m_globalParam.garnemexSdkHandle
                                , m_globalParam.garnemexSession.DefaultSession.session);
        }

        // SDK回调 - 收到设备分组
        public void onGetGroupList(GARNEMEX_PUCFG_GroupItem[] list)
        {
            // Rebuilds the whole tree from a flat list in which a child may come before its
            // parent. A group with an empty parent ID becomes a root, and a child whose parent is
            // already built is attached at once. Every other group is held with its list index for
            // the retry pass below.
            m_groupList.Clear();
            m_NoShowGroupDev.Clear();
            // These are parallel lists: entry k of noFindParentGroupIndex is the position in list
            // of the group at entry k of noFindParentGroup.
            ArrayList noFindParentGroup = new ArrayList();
            ArrayList noFindParentGroupIndex = new ArrayList();

            for (int i = 0; i < list.Length; i++)
            {
                // The tree was just cleared, so a non-null group here means the same ID appeared
                // earlier in this list.
                Group group = getGroup(list[i].szID);
                Group parent = getGroup(list[i].szParentID);

                if (null == group)
                {
                    group = new Group(list[i].szID);

                    if (null == parent)
                    {
                        if (0 == list[i].szParentID.Length)
                        {
                            m_groupList.Add(group);
                        }
                        else
                        {
                            noFindParentGroup.Add(group);
                            noFindParentGroupIndex.Add(i);
                        }
                    }
                    else
                    {
                        parent.childGroupList.Add(group);
                        group.parent = parent;
                    }
                }
                else
                {
                    // For a repeated ID, the group is moved under the parent named by this later
                    // entry.
                    if(group.parent != parent)
                    {
                        if (null != group.parent)
                        {
                            group.parent.childGroupList.Remove(group);
                        }

                        if (null != parent)
                        {
                            parent.childGroupList.Add(group);
                        }
                        group.parent = parent;
                    }
                }

                // When an ID repeats, the name from its last entry wins.
                group.name = list[i].szName;
            }

            bool findParent = false;

            // Worked example: the list [B (parent A), A (empty parent)] leaves B pending and makes
            // A a root. The first pass then finds A and attaches B, so nothing is left pending. A
            // pass that attaches nothing ends the loop, and any groups still pending stay out of
            // the tree.
            do 
            {
                findParent = false;
                // The loop walks backward so that RemoveAt on both parallel lists does not shift
                // the entries still to be visited.
                for (int i = noFindParentGroupIndex.Count - 1 ; i >= 0; i--)
                {
                    int index = (int)noFindParentGroupIndex[i];
                    Group group = (Group)noFindParentGroup[i];
                    Group parent = getGroup(list[index].szParentID);

                    if (null != parent)
                    {
                        group.parent = parent;
                        parent.childGroupList.Add(group);
                        noFindParentGroup.RemoveAt(i);
                        noFindParentGroupIndex.RemoveAt(i);
                        findParent = true;
                    }
                }
            }
            while(noFindParentGroupIndex.Count > 0 && false != findParent) ;
        }

        /// <summary>
        /// Returns the live root list, not a copy, so callers see later rebuilds and changes.
        /// </summary>
        public ArrayList GroupList
        {
            get
            {
                return m_groupList;
            }
        }

        // 根据Group ID获取Group
        public Group getGroup(string id)
        {
            // Searches each root's subtree depth-first, parent before children, and returns the
            // first match. IDs are compared case-insensitively through ToLower, and each root gets
            // its own visit counter.
            if (null != m_groupList)
            {
                for (int i = 0; i < m_groupList.Count; i++)
                {
                    if (null != m_groupList[i])
                    {
                        int iRecursiveTimes = 0;
                        Group group = GetGroupFromGroup((Group)m_groupList[i], id, ref iRecursiveTimes);
                        if (group != null)
                            return group;
                    }
                }
            }
            return null;
        }

        public Group GetGroupFromGroup(Group group, string groupId, ref int iRecursiveTimes)
        {
            // The counter is shared by ref across the whole recursion, so one search stops after
            // about 10000 visited groups. Past that point, every remaining call returns null.
            if (iRecursiveTimes > 10000)
                return null;

            iRecursiveTimes++;


            if (null != group)
            {
                // Lower-casing both sides makes "Ab" and "aB" match.
                if (group.id.ToLower() == groupId.ToLower())
                {
                    return group;
                }

                if (null != group.childGroupList)
                {
                    for (int j = 0; j < group.childGroupList.Count; j++)
                    {
                        if (null != group.childGroupList[j])
                        {
                            Group group1 = GetGroupFromGroup((Group)group.childGroupList[j], groupId, ref iRecursiveTimes);
                            if (group1 != null)
                                return group1;
                        }
                    }
                }
            }


            return null;
        }

        // 查询设备分组中所有设备的信息
        public void GetAllGroupInfo()
        {
            // Queues one info request for every group in the tree, in depth-first order.
            if (null != m_groupList)
            {
                for (int i = 0; i < m_groupList.Count; i++)
                {
                    if (null != m_groupList[i])
                    {
                        Group group = (Group)m_groupList[i];
                        getGroupInfo(group);
                    }
                }
            }
        }

        private void getGroupInfo(Group group)
        {
            // A group's request is queued before any of its children's requests.
            sendGetGroupInfoCmd(group);

            if (null != group && null != group.childGroupList)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    if (null != group.childGroupList[i])
                    {
                        Group childGroup = (Group)group.childGroupList[i];
                        getGroupInfo(childGroup);
                    }
                }
            }
        }

        private void sendGetGroupInfoCmd(Group group)
        {
            // The command carries the group as its data and getGroupInfoFunc as the function the
            // sender runs. It is dropped when no sender exists.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();

            cmd.commandData = group;
            cmd.sendFunction = getGroupInfoFunc;
            cmd.commandType = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_GROUPINFO;
            cmd.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.SET;
            if (m_globalParam != null && m_globalParam.netCmdSender != null)
            {
                m_globalParam.netCmdSender.sendCmd(cmd);
            }
        }

        public object getGroupInfoFunc(object obj)
        {
            // The command sender calls this with the NetCommand itself, and it asks the SDK for
            // one group's info, passing the ID as UTF-8 bytes. It returns CommandSuccess only when
            // the SDK call succeeds, and CommandFail when the command, group or session is
            // missing. The reply arrives separately in onGetGroupInfo.
            if (null != obj)
            {
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;
                if (null != cmd.commandData)
                {
                    Group group = (Group)cmd.commandData;
                    if (null != m_globalParam
                        && null != m_globalParam.garnemexSession
                        && null != m_globalParam.garnemexSession.DefaultSession)
                    {
                        int ret = BVSDKAdapter.ManagedLayer_RemotePuGroupGetInfo(m_globalParam.garnemexSdkHandle
                                    , m_globalParam.garnemexSession.DefaultSession.session
                                    , Encoding.UTF8.GetBytes(group.id));
                        if (BVSDKAdapter.SUCCEEDED(ret))
                        {
                            return NetworkCmdSend.TPRETURN.CommandSuccess;
                        }
                    }
                }
            }

            return NetworkCmdSend.TPRETURN.CommandFail;
        }

        //收到设备分组信息
        public void onGetGroupInfo(GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList)
        {
            // Creates the group or moves it to match the parent named in the info, then replaces
            // its name, description and device list. An empty or unknown parent ID makes it a
            // root.
            Group group = getGroup(info.szID);
            Group parent = getGroup(info.szParentID);

            if (null == group)
            {
                group = new Group(info.szID);
                // 没有父级，加入到根目录
                if (null == parent)
                {
                    m_groupList.Add(group);
                }
                else
                {
                    parent.childGroupList.Add(group);
                }
            }
            else
            {
                // 目录改变
                if (group.parent != parent)
                {
                    // A group with no parent sits in the root list, so leaving its old place means
                    // removing it from whichever list holds it.
                    if (null != group.parent)
                    {
                        group.parent.childGroupList.Remove(group);
                    }
                    else
                    {
                        m_groupList.Remove(group);
                    }

                    if (null != parent)
                    {
                        parent.childGroupList.Add(group);
                    }
                    else
                    {
                        m_groupList.Add(group);
                    }
                }
            }

            // This is set after both branches, so a newly created child also gets its parent link.
            group.parent = parent;
            group.name = info.szName;
            group.description = info.szDescription;
            // The device list is rebuilt from scratch on every info message.
            group.puList.Clear();


            foreach (GARNEMEX_PUCFG_GroupPU pu in puList)
            {
                CuSession.Pu session_pu = null;
                if (null != m_globalParam && null != m_globalParam.garnemexSession)
                {
                    session_pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, pu.szPUID);
                }

                // A device the default session does not know is recorded in m_NoShowGroupDev
                // against this group instead of being listed, but only the first time its ID is
                // seen. If the ID is already recorded, from this or another group, it is added to
                // puList like a known device. Example: an unknown D in G1 and then in G2 yields
                // the map entry D→G1 and a G2.puList that contains D.
                if (null == session_pu && !m_NoShowGroupDev.ContainsKey(pu.szPUID))
                {
                    m_NoShowGroupDev.Add(pu.szPUID, group);
                }
                else
                {
                    group.puList.Add(pu.szPUID);
                }
            }
            
        }

        //检查设备是否记录分组信息
        public Group IsExitNoshowList(string puid)
        {
            // Returns the group recorded for a device the session did not yet know, or null if
            // none was recorded.
            if (m_NoShowGroupDev.ContainsKey(puid))
            {
                return  m_NoShowGroupDev[puid]; 
            }
            return null;
        }
        //移除已记录的设备分组信息
        public void RemoveNoshowDev(string puid)
        {
            if (m_NoShowGroupDev.ContainsKey(puid))
            {
                m_NoShowGroupDev.Remove(puid);
            }
        }
        //补齐在线后设备分组信息
        public void AddPuToGroupPuList(string groupId, string puId)
        {
            // Appends without checking for duplicates, and an unknown group ID does nothing.
            Group group = getGroup(groupId);
            if (null != group && null != group.puList)
            {
                group.puList.Add(puId);
            }
        }

        // 增加设备分组
        public void addGroup(string id, string name, string parent, string descript, ArrayList puList)
        {
            // Sends a create request to the SDK without changing the local tree.
            if (null == m_globalParam 
                || null == m_globalParam.garnemexSession
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // A matching local ID, compared case-insensitively through getGroup, stops the request
            // and shows an error box.
            Group group = getGroup(id);
            if (null != group)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备分组已存在")
                     , MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            GARNEMEX_PUCFG_GroupInfo info = new GARNEMEX_PUCFG_GroupInfo();
            info.szID = id;
            info.szName = name;
            info.szParentID = parent;
            info.szDescription = descript;
            info.iPUCount = puList.Count;
            // Packs the device IDs into one unmanaged array of GroupPU structs laid end to end;
            // pPU points to its start and iPUCount gives its length. Example: three IDs take three
            // struct sizes, written at offsets of 0, 1 and 2 times that size.
            info.pPU = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU)) * info.iPUCount);
            IntPtr buf = info.pPU;
            foreach (string puid in puList)
            {
                GARNEMEX_PUCFG_GroupPU pu = new GARNEMEX_PUCFG_GroupPU();
                pu.szPUID = puid;
                Marshal.StructureToPtr(pu, buf, false);
                buf += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU));
            }

            // The info struct, including the pPU pointer, is copied into its own unmanaged block,
            // and that block is what the SDK call receives.
            IntPtr buff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupInfo)));
            Marshal.StructureToPtr(info, buff, false);

            if (
                    BVSDKAdapter.SUCCEEDED(
                        BVSDKAdapter.ManagedLayer_RemotePuGroupAdd(m_globalParam.garnemexSdkHandle
                            , m_globalParam.garnemexSession.DefaultSession.session, buff)
                        )
               )
            {
            }
            else
            {
                // On failure the user is told, and both unmanaged blocks are released.
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "创建设备分组失败")
                     , MessageBoxIcon.Error, MessageBoxButtons.OK);
                Marshal.FreeHGlobal(info.pPU);
                Marshal.FreeHGlobal(buff);
            }
        }

        // 修改设备分组
        public void modGroup(Group group, string name, string descript)
        {
            // Sends the group's current device list with the given name and description. Like
            // addGroup, it leaves the local tree alone.
            if (null == m_globalParam 
                || null == m_globalParam.garnemexSession
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }


            GARNEMEX_PUCFG_GroupInfo info = new GARNEMEX_PUCFG_GroupInfo();
            info.szID = group.id;
            info.szName = name;
            // A root group sends no parent ID.
            if (null != group.parent)
                info.szParentID = group.parent.id;
            info.szDescription = descript;
            // The buffer is sized for every listed device, but only devices the session knows are
            // written. The count reports only the written entries.
            info.iPUCount = group.puList.Count;
            info.pPU = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU)) * info.iPUCount);
            IntPtr buf = info.pPU;
            info.iPUCount = 0;

            foreach (string puid in group.puList)
            {
                // Devices the session does not know are skipped, and the ID written is the one
                // held by the session's device entry.
                CuSession.Pu session_pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puid);
                if (null != session_pu)
                {
                    GARNEMEX_PUCFG_GroupPU pu = new GARNEMEX_PUCFG_GroupPU();
                    pu.szPUID = session_pu.id;
                    Marshal.StructureToPtr(pu, buf, false);
                    buf += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU));
                    info.iPUCount++;
                }
            }

            

            IntPtr buff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupInfo)));
            Marshal.StructureToPtr(info, buff, false);
            if (
                BVSDKAdapter.SUCCEEDED(
                    BVSDKAdapter.ManagedLayer_RemotePuGroupMod(m_globalParam.garnemexSdkHandle
                        , m_globalParam.garnemexSession.DefaultSession.session, buff)
                    )
               )
            {
            }
            else
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "修改设备分组失败")
                     , MessageBoxIcon.Error, MessageBoxButtons.OK);

                Marshal.FreeHGlobal(info.pPU);
                Marshal.FreeHGlobal(buff);
            }
        }

        // 删除设备分组
        public void delGroup(string id)
        {
            if (null == m_globalParam 
                || null == m_globalParam.garnemexSession
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            // Only IDs found in the local tree are sent; an unknown ID shows an error box instead.
            Group group = getGroup(id);
            if (null == group)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备分组不存在")
                     , MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            delGroup(group);
        }

        private void delGroup(Group group)
        {
            if (null == m_globalParam 
                || null == m_globalParam.garnemexSession
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // Only the ID is filled in. The local tree changes only when onDelGroup runs.
            GARNEMEX_PUCFG_GroupItem item = new GARNEMEX_PUCFG_GroupItem();
            item.szID = group.id;

            IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupItem)));
            Marshal.StructureToPtr(item, buf, true);

            BVSDKAdapter.ManagedLayer_RemotePuGroupDel(m_globalParam.garnemexSdkHandle
                        , m_globalParam.garnemexSession.DefaultSession.session, buf);
        }

        // SDK回调 - 增加设备分组
        public void onAddGroup(string id)
        {
            // An added group is handled exactly like a modified one.
            onModGroup(id);
        }

        /// <summary>
        /// Removes puId from this group and from every group below it, matching case-insensitively.
        /// Each group that loses the device is recorded in modGroupList once.
        /// </summary>
        private void moveDeviceInGroup(string puId, Group group, ref ArrayList modGroupList)
        {
            if (null != group && null != modGroupList)
            {
                if (null != group.puList)
                {
                    // 移除Group中的设备
                    for (int pos = 0; pos < group.puList.Count; pos++)
                    {
                        String find_puId = (string)group.puList[pos];
                        if (find_puId.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Remove deletes the first element equal to find_puId, which is the
                            // entry at pos, because no earlier entry matched even ignoring case.
                            // The break then limits removal to that one entry per group.
                            group.puList.Remove(find_puId);
                            if (!modGroupList.Contains(group))
                            {
                                modGroupList.Add(group);
                            }
                            break;
                        }
                    }
                }

                if (null != group.childGroupList)
                {
                    for (int pos = 0; pos < group.childGroupList.Count; pos++)
                    {
                        moveDeviceInGroup(puId, (Group)group.childGroupList[pos], ref modGroupList);
                    }
                }
            }
        }

        // SDK回调 - 修改设备分组
        public void onModGroup(string id)
        {
            // Does nothing for a group that is missing from the local tree.
            Group group = getGroup(id);
            if (null == group)
            {
                return;
            }

            // For each device of this group, every root tree that does not contain the group loses
            // that device throughout. The groups that lost it are then sent back to the SDK
            // through modGroup.
            ArrayList modGroupList = new ArrayList();
            // 如果有设备已经随着目录发生了改变，需要需要将设备移动到对应的分组中。
            // 这时有些设备在设备生成的时候已经加入到了其它地方
            for (int i = 0; i < group.puList.Count; i++)
            {
                string puid = (string)group.puList[i];
                for (int j = 0; j < m_groupList.Count; j++)
                {
                    Group group2 = (Group)m_groupList[j];
                    Group tmp = group;
                    // Climbs from the group toward its root. Meeting group2 means this root holds
                    // the group, so it is skipped; reaching null means it does not, so the device
                    // is removed from that whole root tree. Example: G sits under R1 and device D
                    // is also listed in a child of R2. For R1 the climb meets R1; for R2 it
                    // reaches null, so D leaves R2's child, which is then re-sent.
                    while (group2 != tmp)
                    {
                        tmp = tmp.parent;
                        if (null == tmp)
                        {
                            moveDeviceInGroup(puid, group2, ref modGroupList);
                            break;
                        }
                    }
                }
            }

            // No group changed, so no request is sent.
            if (modGroupList.Count == 0)
            {
                return;
            }

            foreach(Group temGroup in modGroupList)
            {
                modGroup(temGroup, temGroup.name, temGroup.description);
            }
        }

        // SDK回调 - 删除设备分组
        public void onDelGroup(string id)
        {
            // Detaching the group takes its whole subtree with it. Entries in m_NoShowGroupDev
            // that point at these groups are kept.
            Group group = getGroup(id);
            if (null != group)
            {
                if (null != group.parent)
                {
                    if (null != group.parent.childGroupList)
                    {
                        group.parent.childGroupList.Remove(group);
                    }
                }
                else
                {
                    m_groupList.Remove(group);
                }
            }
        }

        public void onNotifyGroupInfo(GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList)
        {
            // A pushed change is applied the same way as a reply to an info request.
            onGetGroupInfo(info, puList);
        }

        public void onSessionDisconnect()
        {
            // Both collections are emptied together, so no recorded device still points into the
            // old tree.
            m_groupList.Clear();
            m_NoShowGroupDev.Clear();
        }

        public Group findGroupByPuId(string puId)
        {
            // Returns the first group, searching depth-first from each root, whose device list
            // holds puId ignoring case. Each root gets its own 10000-visit cap, and null means no
            // group lists the device.
            if (null != m_groupList)
            {
                for (int i = 0; i < m_groupList.Count; i++)
                {
                    if (null != m_groupList[i])
                    {
                        int iRecursiveTimes = 0;
                        Group group = GetGroupFromGroupByPuId((Group)m_groupList[i], puId, ref iRecursiveTimes);
                        if (group != null)
                            return group;
                    }
                }
            }

            return null;
        }

        public Group GetGroupFromGroupByPuId(Group group, string puId, ref int iRecursiveTimes)
        {
            // Uses the same shared-counter cap as GetGroupFromGroup.
            if (iRecursiveTimes > 10000)
                return null;

            iRecursiveTimes++;
            
            if (null != group)
            {
                // A group's own devices are checked before its children's.
                if (null != group.puList)
                {
                    for (int i = 0; i < group.puList.Count; i++)
                    {
                        string id = (string)group.puList[i];
                        if (id.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return group;
                        }
                    }
                }

                if (null != group.childGroupList)
                {
                    for (int j = 0; j < group.childGroupList.Count; j++)
                    {
                        if (null != group.childGroupList[j])
                        {
                            Group group1 = GetGroupFromGroupByPuId((Group)group.childGroupList[j], puId, ref iRecursiveTimes);
                            if (group1 != null)
                                return group1;
                        }
                    }
                }
            }

            return null;
        }

        public List<Group> findGroupByGroupName(string groupName)
        {
            // Collects every group whose name equals groupName exactly, with case counting, in
            // depth-first order. An empty list means no match.
            List<Group> groupList = new List<Group>();
            if (null != m_groupList)
            {
                for (int i = 0; i < m_groupList.Count; i++)
                {
                    if (null != m_groupList[i])
                    {
                        Group group = (Group)m_groupList[i];
                        if (group.name.Equals(groupName))
                        {
                            groupList.Add(group);
                        }

                        getGroupByGroupName(group, groupName, ref groupList);
                    }
                }
            }
            return groupList;
        }

        private void getGroupByGroupName(Group group, string groupName, ref List<Group> groupList)
        {
            // Tests each child and then descends into it, so the caller checks only the roots
            // itself.
            if (null != group && null != groupList && null != group.childGroupList)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    if (null != group.childGroupList[i])
                    {
                        Group findGroup = (Group)group.childGroupList[i];
                        if (findGroup.name.Equals(groupName))
                        {
                            groupList.Add(findGroup);
                        }
                        getGroupByGroupName(findGroup, groupName, ref groupList);
                    }
                }
            }
        }

        public bool IsEmptyGroup(Group group)
        {
            // Returns false as soon as any device in the group or below it is known to the default
            // session; devices that are only listed by ID do not count. A null group counts as
            // empty.
            if (null != group)
            {
                if (null != group.puList)
                {
                    for (int i = 0; i < group.puList.Count; i++)
                    {
                        if (null != group.puList[i])
                        {
                            string id = (string)group.puList[i];
                            CuSession.Pu session_pu = null;
                            if (null != m_globalParam && null != m_globalParam.garnemexSession)
                            {
                                session_pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, id);
                            }
                            if (null != session_pu)
                            {
                                return false;
                            }
                        }
                    }
                }

                if (null != group.childGroupList)
                {
                    for (int i = 0; i < group.childGroupList.Count; i++)
                    {
                        if (null != group.childGroupList[i])
                        {
                            Group child_group = (Group)group.childGroupList[i];
                            bool ret = IsEmptyGroup(child_group);
                            if (!ret)
                            {
                                return ret;
                            }
                        }
                    }
                }
            }

            return true;
        }

        public Group GetTopLevelGroup(Group group)
        {
            // Follows parent links upward recursively and returns the group whose parent is null.
            // A null input gives null.
            if (null != group)
            {
                if (null == group.parent)
                {
                    return group;
                }

                Group topGroup = GetTopLevelGroup(group.parent);

                if (null != topGroup)
                {
                    return topGroup;
                }
            }

            return null;
        }

        public void Dispose()
        {
            // Disposing only empties the local state; nothing is sent to the SDK.
            onSessionDisconnect();
        }

        /// <summary>
        /// A node of the tree. RemotePuGroup keeps the parent link and childGroupList in step, and
        /// puList holds device IDs as strings.
        /// </summary>
        public class Group
        {
            //设备分组编号
            public string id;
            //设备分组名称
            public string name;
            //父设备分组
            public Group parent;
            //设备分组描述
            public string description;
            //子设备分组列表
            public ArrayList childGroupList;
            //设备列表
            public ArrayList puList;

            public Group(string id)
            {
                // Both lists start empty so they can be added to at once.
                childGroupList = new ArrayList();
                puList = new ArrayList();
                this.id = id;
            }
        }

        
        /// <summary>
        /// Supplies the SDK handle, the session, the command sender and the device lookup used
        /// throughout.
        /// </summary>
        private GlobalParam m_globalParam;
        //分组列表
        private ArrayList m_groupList;
        //分组中存的没有在UI列表的设备集合
        private Dictionary<string, Group> m_NoShowGroupDev;
    }
}
