/*
 * Keeps a WinForms tree of one session node, group nodes built from the shared user and group
 * configuration, and user nodes whose icon, node type and context menu follow login and logout
 * events. Online state is held in two places: flags on the tree nodes, and a list of online
 * records that a full query replaces and each login or logout event then patches. A device ID
 * starting with "UA_" turns a user node into a user-agent node, and only those nodes can open,
 * close or retune video and intercom dialogs through the shared dialog manager, from double-click,
 * drag, the right-click menu or menu items. When such a device comes back online, dialogs waiting
 * for it are queued, and a thread-pool timer hands one open per tick to the main form's thread.
 * Most lookups take the first root node to be the session node.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Borrows the parent control's TreeView and changes it directly from the handlers below; the
    /// only pool-thread code, the open-dialog timer callback, reaches the tree and dialogs only
    /// through BeginInvoke on the main form.
    /// </summary>
    public class PersonnalList
    {
        /// <summary>
        /// Indices into the tree view's image list; each node sets ImageIndex and
        /// SelectedImageIndex to the same value, so selecting a node never swaps its icon.
        /// </summary>
        private const int GROUP_IMAGE_IDX = 0;
        private const int USER_ONLINE_IMAGE_IDX = 1;
        private const int USER_OFFLINE_IMAGE_IDX = 2;
        private const int SESSION_ONLINE_IMAGE_IDX = 3;
        private const int SESSION_OFFLINE_IMAGE_IDX = 4;
        private const int USER_AGENT_IMAGE_IDX = 5;

        /// <summary>
        /// Event type codes compared with source.iEventType in OnUserLoginOut; any other value
        /// makes that method return without doing anything.
        /// </summary>
        private const int EVENT_USER_ONLINE = 0x5000;
        private const int EVENT_USER_OFFLINE = 0x5001;
        /// <summary>
        /// Status a record needs before addOnlineUserNode or UpdateOnlineUaNode shows it as online;
        /// records built from login events are given this value.
        /// </summary>
        private const int LINE_STATUS_ACTIVE = 1;
        /// <summary>
        /// Bit tested in a monitor dialog's MediaDirection when its device goes offline; dialogs
        /// with this bit set are closed, not only told about the outage.
        /// </summary>
        private const int AVSTREAMDIR_AUDIO_SEND = 4;
        /// <summary>
        /// Inclusive upper bound for channel numbers in BuildUaDialogParam; a negative channel
        /// number is rejected as well.
        /// </summary>
        private const int MAX_CHANNEL_NO = 0x101FF;
        /// <summary>
        /// Group id that, compared ignoring case, makes addGroupNode create a SuperGroup node
        /// instead of a Group node.
        /// </summary>
        private const string ADMIN_GROUP_ID = "Admin";

        /// <summary>
        /// Tree node that also carries its kind, online flag, device ID, open-dialog flag and an
        /// integer value. Lookups in this class cast children directly to this type, so a plain
        /// TreeNode placed in the tree would throw InvalidCastException.
        /// </summary>
        public class TreeNodePersonnal : TreeNode
        {
            /// <summary>
            /// Root has the same underlying value as Session, so a comparison against Root also
            /// matches session nodes. User and UserAgent are swapped at run time through
            /// SetNodeType when a "UA_" device logs in or out.
            /// </summary>
            public enum NodeType
            {
                Session,
                SuperGroup,
                Group,
                User,
                UserAgent,
                Root = Session
            }

            private NodeType m_type;
            private bool m_bOnline;
            /// <summary>
            /// Device ID of the online record that created or last updated the node; it stays empty
            /// on nodes built for offline users.
            /// </summary>
            private string m_szDeviceID;
            /// <summary>
            /// Backs IsOpenDialog; ChangeUaNodeColor sets it, and the code that restyles nodes
            /// reads it to choose between ACTIVE_COLOR and DEFAULT_COLOR.
            /// </summary>
            private bool m_beginTrans;
            /// <summary>
            /// Backs Value, which holds the record's iApplierID; together with the name and
            /// DeviceID it tells apart several sibling nodes for the same user id.
            /// </summary>
            private int m_iValue;

            /// <summary>
            /// A new node starts offline with an empty device ID and no open dialog; Value keeps
            /// its default of 0.
            /// </summary>
            public TreeNodePersonnal(NodeType type)
                : base()
            {
                this.m_type = type;
                this.m_bOnline = false;
                this.m_szDeviceID = String.Empty;
                this.m_beginTrans = false;
            }

            public NodeType GetNodeType()
            {
                return this.m_type;
            }

            /// <summary>
            /// Changes only the stored kind; callers must update the image index and context menu
            /// themselves to match.
            /// </summary>
            public void SetNodeType(NodeType type)
            {
                this.m_type = type;
            }

            /// <summary>
            /// Only a flag: setting it does not change the icon, so callers set the image index
            /// next to it.
            /// </summary>
            public bool IsOnline
            {
                set { this.m_bOnline = value; }
                get { return m_bOnline; }
            }

            public string DeviceID
            {
                set { this.m_szDeviceID = value; }
                get { return this.m_szDeviceID; }
            }

            /// <summary>
            /// Read when a node is restyled: true gives ACTIVE_COLOR, false gives DEFAULT_COLOR. It
            /// also decides the bold green drawing in OnTreeView_DrawNode, through that color.
            /// </summary>
            public bool IsOpenDialog
            {
                set { this.m_beginTrans = value; }
                get { return this.m_beginTrans; }
            }

            public int Value
            {
                set { this.m_iValue = value; }
                get { return this.m_iValue; }
            }
        }

        /// <summary>
        /// Shared state for the whole client: session, user and group configuration, dialog
        /// manager, monitors, config and main form.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Supplies the tree view, the context menus, the media menu items and the drag-and-drop
        /// source.
        /// </summary>
        private VideoReviewControl m_parent;

        /// <summary>
        /// Taken from the parent in the constructor; no node is created until a session node is
        /// added.
        /// </summary>
        private TreeView m_treeViewPersonnalList;
        //online user 
        private ArrayList m_onlineUserList;

        // 需等待PU设备创建完成之后才能打开视频呼叫对话框，为此需要增加定时器对就绪的UA设备进行统一呼叫
        private System.Threading.Timer m_openDlgTimer;
        // DialogNode(UA)列表
        private ArrayList m_dlgNodeList;
        // 当前打开对话框的DialogNode索引
        private int m_currentDlgNodeIndex;

        /// <summary>
        /// Created on first use in openDlgTimer and reused for every BeginInvoke after that.
        /// </summary>
        private OnDelegate deleOpenDlg;
        private OnUAOffline deleOnUAOffline;

        /// <summary>
        /// Turns on sorting with TreePersonnalListSort as the comparer; LoadUserList and
        /// UpdateOnlineUaNode still call Sort() themselves after bulk changes. The online list
        /// starts empty and not null.
        /// </summary>
        public PersonnalList(MonitorGlobalParam globalParam, VideoReviewControl parent)
        {
            m_globalParam = globalParam;
            m_parent = parent;
            m_treeViewPersonnalList = m_parent.GetTreeViewPersonnalList();
            m_treeViewPersonnalList.Sorted = true;
            m_treeViewPersonnalList.TreeViewNodeSorter = new TreePersonnalListSort();
            m_onlineUserList = new ArrayList();
        }

        /// <summary>
        /// A null session is ignored; addSessionNode also skips a session whose Name already has a
        /// root node, so repeated logins add no second root.
        /// </summary>
        public void OnSesssionLoginOk(Session session)
        {
            if (session == null)
                return;
            addSessionNode(session);
        }

        /// <summary>
        /// Besides clearing the tree and the online records, this drops the pending dialog queue
        /// and disposes its timer, so no queued dialog is opened after the disconnect.
        /// </summary>
        public void OnSessionDisconnect()
        {
            m_treeViewPersonnalList.Nodes.Clear();
            m_onlineUserList.Clear();
            ReleaseOpenDlgTimer();
        }

        public void LoadSearchUserList(ArrayList userList, bool bFirst)
        {
        }

        /// <summary>
        /// Only sends the query through the adapter for the given session; no tree or list state
        /// changes here.
        /// </summary>
        public void GetOnlineUserList(Session session)
        {
            if (session == null)
                return;
            m_globalParam.IfAdapter.GetOnlineUserList(session);
        }

        /// <summary>
        /// A null or empty result returns early, which leaves the previous records and tree as they
        /// were. Otherwise the received list object becomes the online list itself, not a copy, so
        /// later login and logout events add to and remove from it, and the tree is rebuilt from
        /// it.
        /// </summary>
        public void OnGetOnlineUserList(ArrayList onlineUserList)
        {
            if (onlineUserList == null || onlineUserList.Count <= 0)
                return;
            if (m_onlineUserList == null)
            {
                m_onlineUserList = new ArrayList();
            }
            if (m_onlineUserList.Count > 0)
            {
                m_onlineUserList.Clear();
            }
            // The old list object was cleared just above, before the field is pointed at the
            // caller's list.
            m_onlineUserList = onlineUserList;
            LoadUserList();
            if (m_globalParam.videoReview != null)
            {
                // Sent after the rebuild, so the listener sees the tree already updated.
                m_globalParam.videoReview.onUAOnlineStatusChanged();
            }
        }

        /// <summary>
        /// Rebuilds everything under the first root node from the group configuration and the
        /// current online records, and creates the default session node first when the tree is
        /// empty. Each top-level group is built inside its own BeginUpdate/EndUpdate pair. After
        /// the sort, the ancestors of each online user-agent node are expanded so that connected
        /// devices are visible.
        /// </summary>
        private void LoadUserList()
        {
            if (m_treeViewPersonnalList.Nodes.Count == 0)
            {
                addSessionNode(m_globalParam.garnemexSession.DefaultSession);
            }
            // Only Nodes[0] is rebuilt; any other root node is left as it is.
            TreeNodePersonnal sessionNode = (TreeNodePersonnal)m_treeViewPersonnalList.Nodes[0];
            // Clearing the children drops every old user node, and with them their open-dialog
            // flags; new nodes start with the flag off.
            sessionNode.Nodes.Clear();

            for (int i = 0; i < m_globalParam.userGroupInfo.m_groupList.Count; i++)
            {
                GroupInfo group = (GroupInfo)m_globalParam.userGroupInfo.m_groupList[i];
                m_treeViewPersonnalList.BeginUpdate();
                //addSuperGroup
                addGroupNode(sessionNode.Nodes, group);
                m_treeViewPersonnalList.EndUpdate();
            }
            m_treeViewPersonnalList.Sort();
            sessionNode.Expand();
            //online user -> tree
            if (m_onlineUserList != null)
            {
                foreach (GARNEMEX_UCFG_User_Online onlineItem in m_onlineUserList)
                {
                    // findNode returns the first UserAgent node with that id in depth-first order;
                    // that is enough here, because only its ancestors get expanded.
                    TreeNodePersonnal _node = findNode(m_treeViewPersonnalList.Nodes[0].Nodes, onlineItem.sUserId,
                        TreeNodePersonnal.NodeType.UserAgent);
                    if (_node != null)
                    {
                        // Walks up to the root, expanding each ancestor, so even a node nested
                        // several groups deep is shown.
                        for (TreeNode node = _node.Parent; node != null; node = node.Parent)
                        {
                            node.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the group from the configuration (from its parent's child list, or from the
        /// top-level list when it has none), then removes the first Group-typed node with that id
        /// from the tree.
        /// </summary>
        public void OnDeleteGroup(GroupInfo groupInfo)
        {
            if (groupInfo == null)
                return;
            if (groupInfo.parentInfo != null)
            {
                groupInfo.parentInfo.childGroupList.Remove(groupInfo);
            }
            else
            {
                m_globalParam.userGroupInfo.m_groupList.Remove(groupInfo);
            }
            // The search starts under the session node, so a session node must exist before a
            // group is deleted.
            TreeNodePersonnal node =
                findNode(m_treeViewPersonnalList.Nodes[0].Nodes, groupInfo.id, TreeNodePersonnal.NodeType.Group);
            if (node != null)
            {
                if (node.Parent != null)
                {
                    node.Parent.Nodes.Remove(node);
                }
                else
                {
                    m_treeViewPersonnalList.Nodes[0].Nodes.Remove(node);
                }
            }
        }

        /// <summary>
        /// The user is removed from its own group's list first, then the first node typed User with
        /// that id is taken out of its parent's children. usrInfo.groupInfo must not be null.
        /// </summary>
        public void OnDeleteUser(UserInfo usrInfo)
        {
            if (usrInfo == null)
                return;
            usrInfo.groupInfo.userList.Remove(usrInfo);
            TreeNodePersonnal.NodeType curNodeType = TreeNodePersonnal.NodeType.User;
            TreeNodePersonnal node =
                findNode(m_treeViewPersonnalList.Nodes[0].Nodes, usrInfo.id, curNodeType);
            if (node != null)
            {
                node.Parent.Nodes.Remove(node);
            }
        }

        /// <summary>
        /// Dispatches online and offline events; an empty ID or any other event type is ignored.
        /// </summary>
        public void OnUserLoginOut(GARNEMEX_Event_Source source)
        {
            if (source.szID.Length <= 0
                || (source.iEventType != EVENT_USER_ONLINE
                && source.iEventType != EVENT_USER_OFFLINE))
                return;
            if (source.iEventType == EVENT_USER_ONLINE)
            {
                onUserLogin(source);
            }
            else if (source.iEventType == EVENT_USER_OFFLINE)
            {
                // A logout needs the session node, because onUserLogout searches under Nodes[0];
                // with an empty tree the event is dropped.
                if (m_treeViewPersonnalList.Nodes.Count <= 0)
                    return;
                onUserLogout(source);
            }
        }

        /// <summary>
        /// Finds the group node through the user's configured group and counts its children named
        /// with the user id. When there is exactly one and it is offline, that node is reused. In
        /// every other case (none, several, or the single one already online) a new node is added,
        /// so one user id can show as several sibling nodes, one per online session. Example: u1
        /// has one offline node; a login from "UA_a" reuses it, a second login adds a sibling, and
        /// a third login also adds one because the count is then 2. If no group node is found, the
        /// event changes nothing.
        /// </summary>
        private void onUserLogin(GARNEMEX_Event_Source source)
        {
            TreeNodePersonnal groupNode = findGroupNode(source.szID);
            if (groupNode != null)
            {
                int _count = 0;
                TreeNodePersonnal node = null;
                foreach (TreeNode childNode in groupNode.Nodes)
                {
                    // This compares ordinally and with case, while findUserNode ignores case.
                    if (source.szID.Equals(childNode.Name))
                    {
                        _count++;
                    }
                }

                // The record copies id, device ID and applier ID from the event, so
                // RemoveOfflineUser can match it on the same three values at logout.
                GARNEMEX_UCFG_User_Online onlineUser = new GARNEMEX_UCFG_User_Online();
                onlineUser.iApplierID = source.iValue;
                onlineUser.iStatus = LINE_STATUS_ACTIVE;
                onlineUser.sUserId = source.szID;
                onlineUser.szDevID = source.szDevID;

                if (1 == _count)//user found and has only one
                {
                    node = findUserNode(groupNode, source.szID);
                    if (node != null && !node.IsOnline)
                    {
                        node.DeviceID = source.szDevID;
                        node.Value = source.iValue;
                        // A "UA_" device turns the node into a user agent with its own icon and
                        // context menu, and its ancestors are expanded so it can be seen.
                        if (source.szDevID.StartsWith("UA_"))
                        {
                            node.SetNodeType(TreeNodePersonnal.NodeType.UserAgent);
                            node.SelectedImageIndex = node.ImageIndex = USER_AGENT_IMAGE_IDX;
                            node.ContextMenuStrip = m_parent.GetUaContextMenuStrip();
                            //update parent expanded
                            for (TreeNode parentNode = node.Parent; parentNode != null; parentNode = parentNode.Parent)
                            {
                                parentNode.Expand();
                            }
                        }
                        else
                        {
                            node.SelectedImageIndex = node.ImageIndex = USER_ONLINE_IMAGE_IDX;
                        }
                        // The node is reused, so its open-dialog flag from earlier picks the color
                        // again.
                        if (node.IsOpenDialog)
                        {
                            node.ForeColor = VideoReviewControl.ACTIVE_COLOR;
                        }
                        else
                        {
                            node.ForeColor = VideoReviewControl.DEFAULT_COLOR;
                        }
                        node.IsOnline = true;
                        // The record is added only after the node is updated, and the early return
                        // below keeps this path from also adding a new node.
                        m_onlineUserList.Add(onlineUser);
                        // UA online
                        if (source.szDevID.StartsWith("UA_"))
                        {
                            if (m_globalParam.videoReview != null)
                            {
                                m_globalParam.videoReview.onUAOnlineStatusChanged();
                            }
                            HandleOnlineUAUser(source);
                        }
                        return;
                    }
                }

                // addOnlineUserNode builds no node when getUser returns null for the id; the
                // record is still appended to the online list on the next line.
                ArrayList userList = new ArrayList();
                userList.Add(onlineUser);
                addOnlineUserNode(groupNode.Nodes, userList);
                m_onlineUserList.Add(onlineUser);
                // UA online
                if (source.szDevID.StartsWith("UA_"))
                {
                    if (m_globalParam.videoReview != null)
                    {
                        m_globalParam.videoReview.onUAOnlineStatusChanged();
                    }
                    HandleOnlineUAUser(source);
                }
            }
        }

        /// <summary>
        /// Tells video review first for "UA_" devices, then finds the user's nodes in its group.
        /// With one node, that node is kept and reset to an offline User. With several, only the
        /// sibling whose id, device ID and applier ID all match is removed. The record with the
        /// same three values is then removed from the online list.
        /// </summary>
        private void onUserLogout(GARNEMEX_Event_Source source)
        {
            // UA offline
            if (source.szDevID.StartsWith("UA_"))
            {
                if (m_globalParam.videoReview != null)
                {
                    m_globalParam.videoReview.onUAOnlineStatusChanged();
                }
            }
            TreeNodePersonnal groupNode = findGroupNode(source.szID);
            if (groupNode != null)
            {
                int _count = 0;
                foreach (TreeNode childNode in groupNode.Nodes)
                {
                    if (source.szID.Equals(childNode.Name))
                    {
                        _count++;
                    }
                }
                // No node for this user in its group, so nothing is changed.
                if (_count == 0)
                    return;
                TreeNodePersonnal node = null;
                if (_count == 1)
                {
                    // The search runs over the whole tree under the session node, not only
                    // groupNode. A match typed User needs only the offline icon; a match typed
                    // UserAgent is turned back into a User below.
                    node = findNode(m_treeViewPersonnalList.Nodes[0].Nodes, source.szID, TreeNodePersonnal.NodeType.User);
                    if (node != null)
                    {
                        node.IsOnline = false;
                        node.SelectedImageIndex = node.ImageIndex = USER_OFFLINE_IMAGE_IDX;
                    }
                    else
                    {
                        node = findNode(m_treeViewPersonnalList.Nodes[0].Nodes, source.szID, TreeNodePersonnal.NodeType.UserAgent);
                        if (node != null)
                        {
                            node.IsOnline = false;
                            // The node type goes back to User, so user-agent lookups no longer
                            // find this node until the device logs in again.
                            node.SetNodeType(TreeNodePersonnal.NodeType.User);
                            node.SelectedImageIndex = node.ImageIndex = USER_OFFLINE_IMAGE_IDX;
                            //ua menu unavailable
                            node.ContextMenuStrip = null;
                            //UA offline
                            HandleOfflineUAUser(source);
                        }
                    }
                }
                else
                {
                    // Several sibling nodes: only the exact session that logged out is removed.
                    // RemoveAt followed by break means the index shift after removal does not
                    // matter.
                    for (int i = 0; i < groupNode.Nodes.Count; i++)
                    {
                        TreeNodePersonnal childNode = (TreeNodePersonnal)groupNode.Nodes[i];
                        if (childNode.Name.Equals(source.szID)
                            && childNode.DeviceID.Equals(source.szDevID)
                            && childNode.Value == source.iValue)
                        {
                            groupNode.Nodes.RemoveAt(i);
                            // Called for any device ID here; it acts only on dialogs the dialog
                            // manager matches to this device.
                            HandleOfflineUAUser(source);
                            break;
                        }
                    }
                }
                //update online list
                RemoveOfflineUser(source);
            }
        }

        /// <summary>
        /// Acts only when config.PuRetry is on. Builds a channel-0 key for the device and asks the
        /// dialog manager for dialogs tied to it. Intercom dialogs, and monitor dialogs that have a
        /// play control, are told the device went offline. Monitor dialogs whose MediaDirection has
        /// AVSTREAMDIR_AUDIO_SEND set are also flagged as manually closed and closed, so one
        /// monitor dialog can get both calls.
        /// </summary>
        private void HandleOfflineUAUser(GARNEMEX_Event_Source source)
        {
            // UA offline
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                source.szID, source.szDevID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            // An empty session name, user id or device ID gives a null key, and then nothing
            // happens.
            if (dialogParam == null)
                return;
            ArrayList list = m_globalParam.dialogManager.FindDialogNodeWithOfflineUAData(dialogParam);
            if (m_globalParam.config.PuRetry && list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    DialogNode node = (DialogNode)list[i];
                    if (node == null)
                        continue;
                    if (node.GetDialogParam().IsTalkOnly())//intercom dialog
                    {
                        node.HandleOfflineUAUser();
                    }
                    else//monitor dialog
                    {
                        if (node.GetDialogParam().PlayControl != null)
                        {
                            node.HandleOfflineUAUser();
                        }
                        // Example: MediaDirection 6 (binary 110) masked with 4 gives 4, so the
                        // dialog is closed; 3 masked with 4 gives 0, so it stays open.
                        if ((node.GetDialogParam().MediaDirection & AVSTREAMDIR_AUDIO_SEND) == AVSTREAMDIR_AUDIO_SEND)
                        {
                            // The flag is set before CloseDialog, so it is already in place while
                            // the close runs.
                            if (node != null)
                                node.ManuallyClose = true;
                            m_globalParam.dialogManager.CloseDialog(node);
                        }
                    }
                        
                }
            }
        }

        /// <summary>
        /// Runs on the main form's thread once per timer tick: opens the queued dialog at the
        /// current index unless the manager reports it open, then moves the index on. When the
        /// index reaches the end of the queue, or the queue is gone, the timer and queue are
        /// released. Example: with 3 queued items, the ticks at 0, 2.5 and 5 seconds handle items
        /// 0, 1 and 2, and the tick at 7.5 seconds finds index 3 and stops the timer.
        /// </summary>
        private void procOpenDlg()
        {
            if(m_dlgNodeList!=null)
            {
                if (m_currentDlgNodeIndex >= m_dlgNodeList.Count)
                {
                    ReleaseOpenDlgTimer();
                    return;
                }

                DialogNode dialogNode= (DialogNode)m_dlgNodeList[m_currentDlgNodeIndex];
                // A dialog that is already open is skipped but still takes up its tick, because
                // the index moves on either way.
                if(dialogNode!=null && !m_globalParam.dialogManager.IsOpenDialog(dialogNode))
                {
                    dialogNode.HandleOnlineUAUser();
                }
                m_currentDlgNodeIndex++;
            }
            else
                ReleaseOpenDlgTimer();
        }

        /// <summary>
        /// Timer callback on a thread-pool thread; it touches neither the queue nor the tree and
        /// only posts procOpenDlg to the main form. A tick that comes before the form's handle
        /// exists is dropped, not kept for later.
        /// </summary>
        private void openDlgTimer(object state) 
        {
            if(m_globalParam!=null && m_globalParam.mainForm!= null && m_globalParam.mainForm.IsHandleCreated ==true)
            {
                if (deleOpenDlg == null)
                    deleOpenDlg = new OnDelegate(procOpenDlg);
                m_globalParam.mainForm.BeginInvoke(deleOpenDlg);
            }
        }

        /// <summary>
        /// Drops the queue, resets the index and disposes the timer. A procOpenDlg already posted
        /// by BeginInvoke can still run after this; it then finds no queue and calls this again,
        /// which only sets the same fields to null and 0 again.
        /// </summary>
        private void ReleaseOpenDlgTimer()
        {
            m_dlgNodeList = null;
            m_currentDlgNodeIndex = 0;

            if (m_openDlgTimer != null)
            {
                m_openDlgTimer.Dispose();
                m_openDlgTimer = null;
            }
        }

        /// <summary>
        /// Starts the timer only when none is running, and resets the index but keeps any queue. If
        /// there is no queue, the first tick releases the timer right away.
        /// </summary>
        public void DelayOpenDlg()
        {
            if (m_openDlgTimer == null)
            {
                m_currentDlgNodeIndex = 0;
                m_openDlgTimer = new System.Threading.Timer(new TimerCallback(openDlgTimer));
                // Due time 0 runs the first callback at once; after that it runs every 2500 ms
                // until ReleaseOpenDlgTimer disposes it.
                m_openDlgTimer.Change(0, 2500);
            }
        }

        /// <summary>
        /// Appends to the queue, creating it if needed, and starts the timer when none is running.
        /// procOpenDlg reads Count again on each tick, so items added while the timer runs are
        /// still opened. The same dialog can be queued twice; procOpenDlg's open check skips the
        /// second copy.
        /// </summary>
        private void HandleOnlineUAOpenDlg(DialogNode dlgNode)
        {
            if(m_dlgNodeList==null)
                m_dlgNodeList = new ArrayList();
            m_dlgNodeList.Add(dlgNode);

            if (m_openDlgTimer == null)
            {
                DelayOpenDlg();
            }
        }

        // UA online
        private void HandleOnlineUAUser(GARNEMEX_Event_Source source)
        {
            // Acts only when config.PuRetry is on. For each waiting dialog whose DeviceID is still
            // exactly string.Empty, it writes the new device ID into the dialog's params and
            // queues the dialog unless the manager says it is already open. An intercom dialog is
            // queued on that check alone. A monitor dialog also needs a play control, and that
            // control is first unselected if it is the monitors' selected dialog. Dialogs that
            // already have a device ID are left as they are.
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                source.szID, source.szDevID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            ArrayList list = m_globalParam.dialogManager.FindDialogNodeWithOnlineUAData(dialogParam);
            if (m_globalParam.config.PuRetry&& list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    DialogNode dialogNode = (DialogNode)list[i];
                    if (dialogNode != null && dialogNode.GetDialogParam().DeviceID == string.Empty)
                    {
                        // The device ID is written before queuing, so the delayed open uses the
                        // device that has just come online.
                        dialogNode.GetDialogParam().DeviceID = source.szDevID;
                        if (dialogNode.GetDialogParam().IsTalkOnly())//intercom dialog
                        {
                            if (!m_globalParam.dialogManager.IsOpenDialog(dialogNode))
                            {
                                HandleOnlineUAOpenDlg(dialogNode);
                            }
                        }
                        else//monitor dialog
                        {
                            if (dialogNode.GetDialogParam().PlayControl != null)
                            {
                                // oldDlg is null
                                if (m_globalParam.monitors.SelectedDlg == dialogNode.GetDialogParam().PlayControl)
                                    m_globalParam.monitors.SelectedDlg = null;
                                if (!m_globalParam.dialogManager.IsOpenDialog(dialogNode))
                                {
                                    HandleOnlineUAOpenDlg(dialogNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first record matching user id, device ID and applier ID together.
        /// Example: two records for u1, ("UA_a", 7) and ("UA_b", 9); a logout of ("UA_b", 9)
        /// removes only the second one.
        /// </summary>
        private void RemoveOfflineUser(GARNEMEX_Event_Source source)
        {
            if (m_onlineUserList != null)
            {
                for (int i = 0; i < m_onlineUserList.Count; i++)
                {
                    GARNEMEX_UCFG_User_Online curUser = (GARNEMEX_UCFG_User_Online)m_onlineUserList[i];
                    if (curUser.sUserId.Equals(source.szID)
                        && curUser.szDevID.Equals(source.szDevID)
                        && curUser.iApplierID == source.iValue)
                    {
                        m_onlineUserList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a default session; otherwise it runs the full rebuild in
        /// LoadUserList.
        /// </summary>
        public void UpdateTreeNode(bool bHideOfflineUa)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            LoadUserList();
        }

        /// <summary>
        /// Walks a group's children recursively and removes every offline user node. After each
        /// removal it starts again at index 0, because the collection has shifted. Example: [A
        /// offline, B online, C offline] removes A, starts again, keeps B at index 0, removes C at
        /// index 1, starts again, and ends after B.
        /// </summary>
        private void UpdateGroupNode(TreeNodePersonnal groupNode)
        {
            if (groupNode == null)
                return;
            int i = 0;
            while (i < groupNode.Nodes.Count)
            {
                TreeNodePersonnal node = groupNode.Nodes[i] as TreeNodePersonnal;
                if (node != null)
                {
                    // The group check comes first, so group nodes, whose online flag is always
                    // false, are searched into and never removed.
                    if (IsGroupNode(node))
                        UpdateGroupNode(node);
                    // If the user is not online, hide it.
                    else if (node.IsOnline == false)
                    {
                        // Remove node silently, does not call the delete menu
                        node.Remove();
                        // restart
                        i=0;
                        continue;
                    }
                    i++;
                }
                else
                {
                    // Children that are not TreeNodePersonnal are stepped over and never removed.
                    i++;
                }
            }
        }

        /// <summary>
        /// Session nodes do not count as groups; only Group and SuperGroup do.
        /// </summary>
        private bool IsGroupNode(TreeNodePersonnal node)
        {
            if (node == null)
            {
                return false;
            }
            return (node.GetNodeType() == TreeNodePersonnal.NodeType.Group ||
                node.GetNodeType() == TreeNodePersonnal.NodeType.SuperGroup);
        }

        /// <summary>
        /// Goes through the active records, finds the user's first node in its configured group,
        /// and marks it online; a "UA_" record also turns it into a user agent with the matching
        /// icon, menu and expanded ancestors. findUserNode returns the first child with that id, so
        /// several records for one user all update that same node, and the last "UA_" record's
        /// device ID is the one that remains.
        /// </summary>
        private void UpdateOnlineUaNode()
        {
            if (m_onlineUserList == null || m_onlineUserList.Count <= 0)
                return;
            //update online-ua node
            for (int i = 0; i < m_onlineUserList.Count; i++)
            {
                GARNEMEX_UCFG_User_Online curUser = (GARNEMEX_UCFG_User_Online)m_onlineUserList[i];
                TreeNodePersonnal node = findUserNode(curUser.sUserId);
                if (node != null && curUser.iStatus == LINE_STATUS_ACTIVE)
                {
                    if (curUser.szDevID.StartsWith("UA_"))
                    {
                        node.SetNodeType(TreeNodePersonnal.NodeType.UserAgent);
                        node.DeviceID = curUser.szDevID;
                        node.SelectedImageIndex = node.ImageIndex = USER_AGENT_IMAGE_IDX;
                        node.ContextMenuStrip = m_parent.GetUaContextMenuStrip();
                        if (node.IsOpenDialog)
                        {
                            node.ForeColor = VideoReviewControl.ACTIVE_COLOR;
                        }
                        else
                        {
                            node.ForeColor = VideoReviewControl.DEFAULT_COLOR;
                        }
                        //update  expanded
                        for (TreeNode parentNode = node.Parent; parentNode != null; parentNode = parentNode.Parent)
                        {
                            parentNode.Expand();
                        }
                    }
                    else
                    {
                        node.SelectedImageIndex = node.ImageIndex = USER_ONLINE_IMAGE_IDX;
                    }
                    node.IsOnline = true;
                }
            }
            // Sorted once after all the updates instead of once per node.
            m_treeViewPersonnalList.Sort();
        }

        /// <summary>
        /// Signature used to post procOpenDlg through Control.BeginInvoke.
        /// </summary>
        private delegate void OnDelegate();
        private delegate void OnUAOffline();
        private void procOnUAOffline()
        {
        }

        /// <summary>
        /// Keeps the session root and removes only its children; the online records stay untouched.
        /// </summary>
        public void ClearUserNodes()
        {
            if (m_treeViewPersonnalList.Nodes.Count <= 0)
                return;
            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.Nodes[0];
            if (node != null && node.Nodes.Count > 0)
            {
                node.Nodes.Clear();
            }
        }

        /// <summary>
        /// Also removes the root nodes; unlike OnSessionDisconnect, it leaves the online records
        /// and the open-dialog timer as they are.
        /// </summary>
        public void ClearAllNodes()
        {
            if (m_treeViewPersonnalList.Nodes.Count <= 0)
                return;
            m_treeViewPersonnalList.Nodes.Clear();
        }

        /// <summary>
        /// Owner-draw handler: fills the background for selected nodes, then draws the text. Split
        /// treats '[', '|' and ']' each as a separator and drops empty pieces, so "Alice[|](u1)"
        /// becomes "Alice" and "(u1)". A two-part text is drawn as the name followed by the id in
        /// gray, bold and green when the node has ACTIVE_COLOR. A one-part text is drawn for a root
        /// whose X is not negative, or for a child indented past its parent. A name that holds one
        /// of those characters splits into more pieces, and only the first two are drawn.
        /// </summary>
        public void OnTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // A node with empty text is not drawn at all.
            if (e == null || e.Node == null || String.IsNullOrEmpty(e.Node.Text))
                return;
            // draw selected node:background Color
            if (e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected))        // draw node selected and focused
            {
                Brush brush = new SolidBrush(Color.FromArgb(4, 127, 222));
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }
            else if (e.Node == this.m_treeViewPersonnalList.SelectedNode)
            {
                Brush brush = new SolidBrush(Color.FromArgb(0, 180, 255));
                e.Graphics.FillRectangle(brush, e.Node.Bounds);
            }

            string splitStr = "[|]";
            char[] splitLs = splitStr.ToCharArray();
            string[] strItems = e.Node.Text.Split(splitLs,StringSplitOptions.RemoveEmptyEntries);
            // dual color
            Font font = m_treeViewPersonnalList.Font;
            // The text is centered vertically: top + (height - text height) / 2. Example: a bounds
            // height of 18 and a text height of 12 put the text 3 pixels below the top.
            SizeF fSize = e.Graphics.MeasureString(strItems[0], font);
            PointF pointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - fSize.Height) / 2);
            // A two-part text comes from addOnlineUserNode or addOfflineUserNode. The cast below
            // gives null for a node that is not TreeNodePersonnal, and reading ForeColor on it
            // would then throw.
            if (strItems.Length > 1)
            {
                // UserAgent
                TreeNodePersonnal node = (TreeNodePersonnal)(e.Node as TreeNodePersonnal);
                // The bold font is measured again because it is wider, so the id starts right
                // after the bold name. The id is drawn 5 pixels to the left of the measured end,
                // pulling it against the name.
                if (node.ForeColor == VideoReviewControl.ACTIVE_COLOR)
                {
                    font = new Font(@"SimSun", 9f, FontStyle.Bold);
                    fSize = e.Graphics.MeasureString(strItems[0], font);
                    pointF = new PointF(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + (e.Node.Bounds.Height - fSize.Height) / 2);
                    // draw friendly name
                    e.Graphics.DrawString(strItems[0], font, Brushes.Green, pointF);
                    // draw device id
                    e.Graphics.DrawString(strItems[1], font, Brushes.Gray,
                        new PointF(e.Node.Bounds.Left + fSize.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - fSize.Height) / 2));
                }
                else if (e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    // draw friendly name
                    e.Graphics.DrawString(strItems[0], font, Brushes.Black, pointF);
                    // draw device id
                    e.Graphics.DrawString(strItems[1], font, Brushes.Gray,
                        new PointF(e.Node.Bounds.Left + fSize.Width - 5, e.Node.Bounds.Top + (e.Node.Bounds.Height - fSize.Height) / 2));
                }
            }
            else
            {
                // A root has no parent to compare against, so its own X decides whether it is
                // drawn.
                if (e.Node.Parent == null)
                {
                    if (e.Node.Bounds.X >= 0)
                    {
                        // draw friendly name
                        e.Graphics.DrawString(strItems[0], font, Brushes.Black, pointF);
                    }
                }
                // A child is drawn only when indented past its parent's X.
                if (e.Node.Parent != null && e.Node.Bounds.X > e.Node.Parent.Bounds.X)
                {
                    // draw friendly name
                    e.Graphics.DrawString(strItems[0], font, Brushes.Black, pointF);
                }
            }
        }

        /// <summary>
        /// The alias is shown as the text, while Name holds the session name, which is the key
        /// getSessionNode checks. The tree is made visible when the first session node is added.
        /// </summary>
        private void addSessionNode(Session session)
        {
            TreeNodePersonnal currentSessionNode = getSessionNode(session.Name);
            if (currentSessionNode != null)
                return;
            currentSessionNode = new TreeNodePersonnal(TreeNodePersonnal.NodeType.Session);
            currentSessionNode.Text = session.Alias;
            currentSessionNode.Name = session.Name;
            currentSessionNode.SelectedImageIndex = currentSessionNode.ImageIndex = SESSION_ONLINE_IMAGE_IDX;
            m_treeViewPersonnalList.Nodes.Add(currentSessionNode);
            if (m_treeViewPersonnalList.Visible == false)
                m_treeViewPersonnalList.Visible = true;
        }

        /// <summary>
        /// Linear scan over the root nodes only, comparing Name ordinally and with case; it returns
        /// null when the tree view is missing or nothing matches.
        /// </summary>
        private TreeNodePersonnal getSessionNode(string szSessionName)
        { 
            if(m_treeViewPersonnalList == null)
                return null;

            for (int i = 0; i < m_treeViewPersonnalList.Nodes.Count; i++)
            {
                TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.Nodes[i];
                if (node.Name.Equals(szSessionName))
                {
                    return (TreeNodePersonnal)m_treeViewPersonnalList.Nodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the node for a group and fills it recursively. With LinkGroup true, subgroups
        /// nest inside this node, and the node is added to parentNodes once it is filled. With
        /// LinkGroup false, subgroups go into parentNodes, one level up, and this node is not added
        /// to the tree, although its user nodes are still built and it is still stored as the
        /// group's personListTreeNode. Example: G (LinkGroup false) holding S (LinkGroup true)
        /// shows S at G's level and does not show G.
        /// </summary>
        private TreeNodePersonnal addGroupNode(TreeNodeCollection parentNodes, GroupInfo group)
        {
            TreeNodePersonnal node;
            if (group.id.Equals(ADMIN_GROUP_ID, StringComparison.CurrentCultureIgnoreCase))
            {
                node = new TreeNodePersonnal(TreeNodePersonnal.NodeType.SuperGroup);
            }
            else
            {
                node = new TreeNodePersonnal(TreeNodePersonnal.NodeType.Group);
            }
            node.Text = group.Name;
            node.Name = group.id;
            node.ImageIndex = node.SelectedImageIndex = GROUP_IMAGE_IDX;

            // The loops themselves handle empty lists; this check only skips them when the group
            // has neither subgroups nor users.
            if (group.childGroupList.Count > 0 || group.userList.Count > 0)
            {
                for (int i = 0; i < group.childGroupList.Count; i++)
                {
                    GroupInfo subGroup = (GroupInfo)group.childGroupList[i];
                    if (group.LinkGroup)
                        addGroupNode(node.Nodes, subGroup);
                    else
                        addGroupNode(parentNodes, subGroup);
                }

                for (int i = 0; i < group.userList.Count; i++)
                {
                    UserInfo user = (UserInfo)group.userList[i];
                    // A user with several active sessions gets one online node per record; a user
                    // with no record gets one offline node, unless the parent hides offline users.
                    ArrayList onlineUsers = getOnlineUserListByAccount(user.id);
                    if (onlineUsers.Count > 0)
                    {
                        addOnlineUserNode(node.Nodes, onlineUsers);
                    }
                    else
                    {
                        addOfflineUserNode(node.Nodes, user);
                    }
                }
            }
            // The stored link is what findGroupNode and findUserNode use later; every rebuild
            // replaces it with the new node.
            group.personListTreeNode = node;
            // When only the managed subgroup is displayed in belonging to the group
            if(group.LinkGroup)
                parentNodes.Add(node);
            return node;
        }

        /// <summary>
        /// Compares ordinally and with case; it can return several records and returns an empty
        /// list, never null, when none match.
        /// </summary>
        private ArrayList getOnlineUserListByAccount(string userAccount)
        {
            ArrayList list = new ArrayList();
            foreach (GARNEMEX_UCFG_User_Online onlineUser in m_onlineUserList)
            {
                if (onlineUser.sUserId.Equals(userAccount))
                {
                    list.Add(onlineUser);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds one node per record whose user is configured and whose status is active; other
        /// records are skipped. Name is set to the user id, so sibling nodes for one user share a
        /// Name and differ by DeviceID and Value. A new node's open-dialog flag is always false, so
        /// these nodes always start with DEFAULT_COLOR.
        /// </summary>
        private void addOnlineUserNode(TreeNodeCollection parentNodes, ArrayList onlineUserList)
        {
            foreach (GARNEMEX_UCFG_User_Online curUser in onlineUserList)
            {
                UserInfo node = m_globalParam.userGroupInfo.getUser(curUser.sUserId);
                if (node != null && curUser.iStatus == LINE_STATUS_ACTIVE)
                {
                    TreeNodePersonnal userNode = new TreeNodePersonnal(TreeNodePersonnal.NodeType.User);
                    // Example: user name "Alice" and id "u1" give the text "Alice[|](u1)", which
                    // OnTreeView_DrawNode draws as "Alice" followed by "(u1)".
                    userNode.Text = String.Format(@"{0}[|]({1})", node.Name, curUser.sUserId);
                    userNode.Name = curUser.sUserId;
                    userNode.SelectedImageIndex = userNode.ImageIndex = USER_ONLINE_IMAGE_IDX;
                    userNode.DeviceID = curUser.szDevID;
                    userNode.Value = curUser.iApplierID;
                    // UserAgent
                    if (curUser.szDevID.StartsWith("UA_"))
                    {
                        userNode.SetNodeType(TreeNodePersonnal.NodeType.UserAgent);
                        userNode.SelectedImageIndex = userNode.ImageIndex = USER_AGENT_IMAGE_IDX;
                        //ua menu item(available)
                        userNode.ContextMenuStrip = m_parent.GetUaContextMenuStrip();
                    }
                    if (userNode.IsOpenDialog == true)
                    {
                        userNode.ForeColor = VideoReviewControl.ACTIVE_COLOR;
                    }
                    else
                    {
                        userNode.ForeColor = VideoReviewControl.DEFAULT_COLOR;
                    }
                    userNode.IsOnline = true;
                    parentNodes.Add(userNode);
                }
            }
        }

        /// <summary>
        /// Returns before building anything when the parent hides offline users. The text has the
        /// same "[|]" format as an online node, so both are drawn the same way.
        /// </summary>
        private void addOfflineUserNode(TreeNodeCollection parentNodes, UserInfo user)
        {
            if (m_parent.GetIsNoDisplayOfflinePU())
                return;
            TreeNodePersonnal node = new TreeNodePersonnal(TreeNodePersonnal.NodeType.User);
            node.Text = String.Format(@"{0}[|]({1})", user.Name, user.id);
            node.Name = user.id;
            node.ImageIndex = node.SelectedImageIndex = USER_OFFLINE_IMAGE_IDX;
            if (node.IsOpenDialog == true)
            {
                node.ForeColor = VideoReviewControl.ACTIVE_COLOR;
            }
            else
            {
                node.ForeColor = VideoReviewControl.DEFAULT_COLOR;
            }
            parentNodes.Add(node);
        }

        /// <summary>
        /// Clears the online record list and refills it with only the records whose device ID
        /// starts with "UA_" from the given list; the given list itself stays unchanged.
        /// </summary>
        private void getOnlineUaList(ArrayList onlineUserList)
        {
            if(m_onlineUserList==null)
            {
                m_onlineUserList =new ArrayList();
            }
            if (m_onlineUserList.Count > 0)
            {
                m_onlineUserList.Clear();
            }
            for (int i = 0; i < onlineUserList.Count; i++)
            {
                GARNEMEX_UCFG_User_Online onlineUser = (GARNEMEX_UCFG_User_Online)onlineUserList[i];
                if (onlineUser.szDevID.StartsWith("UA_"))
                {
                    m_onlineUserList.Add(onlineUser);
                }
            }
        }

        public void OnTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            TreeView treeView = sender as TreeView;
            TreeNodePersonnal selectedNode  = (TreeNodePersonnal)treeView.SelectedNode;
        }

        /// <summary>
        /// Works as a toggle for a user-agent node on channel 0. When no dialog exists, it takes
        /// the first unused video dialog, shows opening text, selects it, sets volume 50 and opens
        /// the dialog with the direction chosen in the menu; with no unused dialog, nothing
        /// happens. When a dialog exists, it clears the opening text, flags a manual close and
        /// closes it.
        /// </summary>
        public void OnTreeView_NodeDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            TreeNodePersonnal node = (TreeNodePersonnal)e.Node;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // media direction: from menu selection
            dialogParam.MediaDirection = MediaDirToolStripMenuItem();
            // add a new dialog node
            if (!m_globalParam.dialogManager.IsExistDialog(dialogParam))
            {
                //get first blank dialog object
                VideoDialog dialog = m_globalParam.monitors.getUnusedDialog();
                if (dialog == null)
                {
                    return;
                }
                // associate dlg control
                dialogParam.PlayControl = dialog;
                // Example: for a node named "u1", the text reads "Opening u1 0..." because the
                // channel is always 0 here.
                dialog.setOpeningText("Opening " + dialogParam.Name + " " + dialogParam.ChannelNo + "...");
                m_globalParam.monitors.SelectedDlg = dialog;
                dialog.Volume = 50;
                m_globalParam.dialogManager.OpenDialog(dialogParam);
            }
            else
            {
                DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
                if (dialogNode != null)
                {
                    VideoDialog dialog = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
                    if (dialog != null)
                    {
                        dialog.setOpeningText("");
                    }
                    // The manual-close flag is set before CloseDialog, so it is in place while the
                    // close runs.
                    dialogNode.ManuallyClose = true;
                }
                m_globalParam.dialogManager.CloseDialog(dialogParam);
            }
        }

        /// <summary>
        /// Selection is set first, even without a session, so a right-click selects the node that
        /// the menu handlers later read through SelectedNode. A right-click on a user-agent node
        /// also sets the menu labels and checks.
        /// </summary>
        public void OnTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_treeViewPersonnalList.SelectedNode = e.Node;

            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            TreeNodePersonnal node = e.Node as TreeNodePersonnal;
            if (node == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                if (node.GetNodeType() == TreeNodePersonnal.NodeType.UserAgent) //right-click
                {
                    OnRightClickUaNode(node);
                }
            }
        }

        /// <summary>
        /// Starts a link drag only for an online user-agent node that has a parent and whose device
        /// has no open dialog in the direction chosen in the menu.
        /// </summary>
        public void OnTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            TreeNodePersonnal uaNode = e.Item as TreeNodePersonnal;
            //skip Session & SuperGroup
            if (uaNode.GetNodeType() == TreeNodePersonnal.NodeType.UserAgent
                && uaNode.DeviceID.StartsWith("UA_"))//UserAgent
            {
                if (!uaNode.IsOnline || uaNode.Parent == null)
                    return;
                DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                    uaNode.Name, uaNode.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
                if (dialogParam == null)
                    return;
                dialogParam.MediaDirection = MediaDirToolStripMenuItem();
                if (!m_globalParam.dialogManager.IsOpenDialog(dialogParam))
                {
                    // The tree node itself is the drag data. DoDragDrop runs on the parent control
                    // and does not return until the drop ends.
                    m_parent.DoDragDrop(e.Item, DragDropEffects.Link);
                }
                    
            }
        }

        /// <summary>
        /// Same open-or-close toggle as a node double-click, but it acts on the selected node.
        /// </summary>
        public void ToolStripMenuItemOpenDialog(object sender, EventArgs e)
        {
            // No log-on, do not open the dialog
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.SelectedNode;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // media direction: from menu selection
            dialogParam.MediaDirection = MediaDirToolStripMenuItem();
            // add a new dialog node
            if (!m_globalParam.dialogManager.IsExistDialog(dialogParam))
            {
                //get first blank dialog object
                VideoDialog dialog = m_globalParam.monitors.getUnusedDialog();
                if (dialog == null)
                {
                    return;
                }
                // associate dlg control
                dialogParam.PlayControl = dialog;
                dialog.setOpeningText("Opening " + dialogParam.Name + " " + dialogParam.ChannelNo + "...");
                m_globalParam.monitors.SelectedDlg = dialog;
                dialog.Volume = 50;
                m_globalParam.dialogManager.OpenDialog(dialogParam);
            }
            else
            {
                DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
                if (dialogNode != null)
                {
                    VideoDialog dialog = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
                    if (dialog != null)
                    {
                        dialog.setOpeningText("");
                    }
                    dialogNode.ManuallyClose = true;
                }
                m_globalParam.dialogManager.CloseDialog(dialogParam);
            }
        }

        /// <summary>
        /// Toggles an intercom dialog with both sending and receiving audio. It uses IsOpenDialog
        /// rather than IsExistDialog, and attaches no video dialog control.
        /// </summary>
        public void ToolStripMenuItemTalk(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.SelectedNode;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // Intercom: input and output audio-stream 
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSND
                        | BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSRCV;

            if (!m_globalParam.dialogManager.IsOpenDialog(dialogParam))
            {
                m_globalParam.dialogManager.OpenDialog(dialogParam);
            }
            else
            {
                DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
                if (dialogNode != null)
                {
                    dialogNode.ManuallyClose = true;
                }
                m_globalParam.dialogManager.CloseDialog(dialogParam);
            }
        }

        /// <summary>
        /// The three media items behave like radio buttons: clicking the checked one does nothing,
        /// and any other click checks only its own item. The menu state changes even when no
        /// user-agent node is selected; only an already open dialog for the selected device is
        /// updated to the new direction.
        /// </summary>
        public void ToolStripMenuItem_BothAV(object sender, EventArgs e)
        {
            //No log-on, do not open the dialog
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            if (m_parent.GetToolStripMenuItemBothAV().Checked)
                return;
            m_parent.GetToolStripMenuItemBothAV().Checked = true;
            m_parent.GetToolStripMenuItemOnlyVideo().Checked = false;
            m_parent.GetToolStripMenuItemOnlyAudio().Checked = false;

            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.SelectedNode;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // media direction: both audio&video
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG | BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
            if (m_globalParam.dialogManager.IsOpenDialog(dialogParam))
            {
                m_globalParam.dialogManager.UpdateDialog(dialogParam);
            }
        }

        /// <summary>
        /// Same radio behavior as ToolStripMenuItem_BothAV, but it picks the TRANSSUB stream alone.
        /// </summary>
        public void ToolStripMenuItem_OnlyVideo(object sender, EventArgs e)
        {
            // No log-on, do not open the dialog
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            if (m_parent.GetToolStripMenuItemOnlyVideo().Checked)
                return;
            m_parent.GetToolStripMenuItemBothAV().Checked = false;
            m_parent.GetToolStripMenuItemOnlyVideo().Checked = true;
            m_parent.GetToolStripMenuItemOnlyAudio().Checked = false;

            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.SelectedNode;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // media direction: video only
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
            if (m_globalParam.dialogManager.IsOpenDialog(dialogParam))
            {
                m_globalParam.dialogManager.UpdateDialog(dialogParam);
            }
        }

        /// <summary>
        /// Same radio behavior as ToolStripMenuItem_BothAV, but it picks the TRANSORIG stream
        /// alone.
        /// </summary>
        public void ToolStripMenuItem_OnlyAudio(object sender, EventArgs e)
        {
            //No log-on, do not open the dialog
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            if (m_parent.GetToolStripMenuItemOnlyAudio().Checked)
                return;
            m_parent.GetToolStripMenuItemBothAV().Checked = false;
            m_parent.GetToolStripMenuItemOnlyVideo().Checked = false;
            m_parent.GetToolStripMenuItemOnlyAudio().Checked = true;

            TreeNodePersonnal node = (TreeNodePersonnal)m_treeViewPersonnalList.SelectedNode;

            if (node == null)
                return;

            if (node.Name.Length <= 0
                || node.GetNodeType() != TreeNodePersonnal.NodeType.UserAgent)
                return;
            if (node.DeviceID.Length <= 0 || !node.DeviceID.StartsWith("UA_"))
                return;

            // p2p-dialog
            DialogParam dialogParam = BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                node.Name, node.DeviceID, 0/*MonitorGlobalParam.CHN_NO_MIN*/, null);
            if (dialogParam == null)
                return;
            // media direction: audio only
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG;
            if (m_globalParam.dialogManager.IsOpenDialog(dialogParam))
            {
                m_globalParam.dialogManager.UpdateDialog(dialogParam);
            }
        }

        /// <summary>
        /// Returns true when the session has no dialog for this device and channel; otherwise it
        /// returns that dialog's channel online status.
        /// </summary>
        private bool checkChannelCanOpen(string sessionName, string puId, int channelNo)
        {
            SelraRix.CuDialog.Dialog curDlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            if (curDlg == null)
                return true;
            return curDlg.channel.onlineStatus;
        }

        /// <summary>
        /// Searches under the session node for the user-agent node with this name and device ID.
        /// DEFAULT_COLOR clears the open-dialog flag and any other color sets it; the color and
        /// font then change through changeNodeColor.
        /// </summary>
        public void ChangeUaNodeColor(string sessionName, string nodeName, string deviceId, int channelNo, System.Drawing.Color color)
        {
            if (m_treeViewPersonnalList.Nodes.Count <= 0)
                return;
            TreeNodePersonnal node = findNodeByDeviceID(m_treeViewPersonnalList.Nodes[0].Nodes, nodeName, deviceId, TreeNodePersonnal.NodeType.UserAgent);
            if (node == null)
                return;

            if (color == VideoReviewControl.DEFAULT_COLOR)
                node.IsOpenDialog = false;
            else
                node.IsOpenDialog = true;
            
            this.changeNodeColor(node, color);
        }

        /// <summary>
        /// The search starts at the roots, so it also works when more than one root node exists.
        /// The found node is scrolled to the top and selected, and its color is applied again from
        /// its open-dialog flag.
        /// </summary>
        public void SelectUaNode(string sessionName, string nodeName, string deviceId, int channelNo)
        {
            TreeNodePersonnal node = findNodeByDeviceID(m_treeViewPersonnalList.Nodes, nodeName, deviceId, TreeNodePersonnal.NodeType.UserAgent);
            if (node != null)
            {
                m_treeViewPersonnalList.TopNode = node;
                m_treeViewPersonnalList.SelectedNode = node;

                if (node.IsOpenDialog)
                {
                    node.ForeColor = VideoReviewControl.ACTIVE_COLOR;
                }
                else
                {
                    node.ForeColor = VideoReviewControl.DEFAULT_COLOR;
                }
            }
        }

        /// <summary>
        /// Retries only while the device still has a user-agent node in the tree, the dialog has a
        /// play control and it has not begun transmitting.
        /// </summary>
        public void RetryOpenDlg(DialogNode dialogNode)
        {
            if (dialogNode == null || dialogNode.GetDialogParam() == null)
                return;
            TreeNodePersonnal node = findNodeByDeviceID(m_treeViewPersonnalList.Nodes, dialogNode.GetName(),
                dialogNode.GetDeviceID(), TreeNodePersonnal.NodeType.UserAgent);
            if (node != null && dialogNode.GetDialogParam().PlayControl != null && dialogNode.GetBeginTrans() == false)
            {
                dialogNode.HandleRetryOpengDlg();
            }
        }

        /// <summary>
        /// Unlike HandleOnlineUAUser, this opens the dialog right away instead of queuing it for
        /// the timer. The play control is first unselected if it is the monitors' selected dialog.
        /// </summary>
        public void OpenDlgByRetryTimer(DialogNode dialogNode)
        {
            if (dialogNode == null || dialogNode.GetDialogParam() == null)
                return;
            TreeNodePersonnal node = findNodeByDeviceID(m_treeViewPersonnalList.Nodes, dialogNode.GetName(),
                dialogNode.GetDeviceID(), TreeNodePersonnal.NodeType.UserAgent);
            if (node != null && dialogNode.GetDialogParam().PlayControl != null)
            {
                // oldDlg is null
                if (m_globalParam.monitors.SelectedDlg == dialogNode.GetDialogParam().PlayControl)
                    m_globalParam.monitors.SelectedDlg = null;
                if (!m_globalParam.dialogManager.IsOpenDialog(dialogNode))
                {
                    dialogNode.OpenDialog();
                }
            }
        }

        /// <summary>
        /// Does nothing when the color is already the same. DEFAULT_COLOR gets a regular font and
        /// any other color a bold one. The text is assigned again after the bold font is set, so
        /// the tree refreshes the node with the wider font.
        /// </summary>
        private void changeNodeColor(TreeNodePersonnal node, System.Drawing.Color color)
        {
            if (node.ForeColor.Equals(color))
                return;
            if (
                color == VideoReviewControl.DEFAULT_COLOR)
                node.NodeFont = new Font(@"SimSun", 9f, FontStyle.Regular);
            else
            {
                string szNodeName = node.Text;
                node.NodeFont = new Font(@"SimSun", 9f, FontStyle.Bold);
                //hack refresh
                node.Text = szNodeName;
            }
            node.ForeColor = color;
        }

        #region Right-click UA node
        /// <summary>
        /// Builds a channel-0 monitor key for the node and sets the open item to stop or start,
        /// depending on whether a matching dialog is transmitting. For a transmitting dialog, the
        /// media items are checked from its flags: both bits check BothAV, TRANSSUB alone checks
        /// OnlyVideo, and TRANSORIG alone checks OnlyAudio; with neither bit, the checks stay as
        /// they were. The same param object is then given the intercom direction and looked up
        /// again to label the talk item.
        /// </summary>
        private void OnRightClickUaNode(TreeNodePersonnal uaNode)
        {
            if (uaNode == null)
                return;

            DialogParam dialogParam = new DialogParam(m_globalParam);
            dialogParam.SessionName = m_globalParam.garnemexSession.DefaultSessionName;
            dialogParam.Name = uaNode.Name;
            dialogParam.DeviceID = uaNode.DeviceID;
            dialogParam.ChannelNo = 0;
            dialogParam.m_dialogOwner.ComponentType = GlobalParam.ComponentType.COMPONENT_TYPE_VIDEOPUMONITOR;
            dialogParam.m_dialogOwner.Type = (int)CuDialog.DIALOG_TYPE.DIALOG_TYPE_VIDEOPUMONITOR;
            // media direction: both audio&video
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG
                + BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
            // add a new dialog node
            DialogNode dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
            if (dialogNode != null && dialogNode.GetBeginTrans() == true)
            {
                // Localized label with the given text as a fallback.
                m_parent.GettoolStripMenuItemOpenDialog().Text =
                    MultiLanguage.ConvertString("VideoReviewControl", "strStopTransmission", "停止传输");
                int iMediaFlags = dialogNode.GetDialogParam().MediaDirection;
                if ((iMediaFlags & BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB) == BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB
                    && (iMediaFlags & BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG) == BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG)
                {
                    m_parent.GetToolStripMenuItemBothAV().Checked = true;
                    m_parent.GetToolStripMenuItemOnlyVideo().Checked = false;
                    m_parent.GetToolStripMenuItemOnlyAudio().Checked = false;
                }
                else if ((iMediaFlags & BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB) == BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB)
                {
                    m_parent.GetToolStripMenuItemBothAV().Checked = false;
                    m_parent.GetToolStripMenuItemOnlyVideo().Checked = true;
                    m_parent.GetToolStripMenuItemOnlyAudio().Checked = false;
                }
                else if ((iMediaFlags & BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG) == BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG)
                {
                    m_parent.GetToolStripMenuItemBothAV().Checked = false;
                    m_parent.GetToolStripMenuItemOnlyVideo().Checked = false;
                    m_parent.GetToolStripMenuItemOnlyAudio().Checked = true;
                }
            }
            else
            {
                m_parent.GettoolStripMenuItemOpenDialog().Text =
                    MultiLanguage.ConvertString("VideoReviewControl", "strStartTransmission", "开始传输");
            }


            // Intercom: input and output audio-stream 
            dialogParam.MediaDirection = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSND
                        | BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSRCV;
            // The same param object is reused, so only its media direction differs from the first
            // lookup.
            dialogNode = m_globalParam.dialogManager.FindDialogNodeWithData(dialogParam);
            if (dialogNode != null && dialogNode.GetBeginTrans() == true)
            {
                m_parent.GetToolStripMenuItemTalk().Text =
                    MultiLanguage.ConvertString("VideoReviewControl", "strStopIntercom", "停止对讲");
            }
            else
            {
                m_parent.GetToolStripMenuItemTalk().Text =
                    MultiLanguage.ConvertString("VideoReviewControl", "strStartIntercom", "开始对讲");
            }
        }

        /// <summary>
        /// Returns -1 for a null param or when the dialog manager cannot provide the dialog's info;
        /// otherwise it returns the stream direction the manager reports.
        /// </summary>
        private int GetDialogMediaDir(DialogParam dialogParam)
        {
            if (dialogParam == null)
                return -1;

            GARNEMEX_DialogParam garnemexDialogParam = new GARNEMEX_DialogParam();
            GARNEMEX_DialogControlParam garnemexDialogControlParam = new GARNEMEX_DialogControlParam();
            if (m_globalParam.dialogManager.GetDialogInfo(dialogParam, ref garnemexDialogParam, ref garnemexDialogControlParam))
            {
                return garnemexDialogParam.iAVStreamDir;
            }
            return -1;
        }

        /// <summary>
        /// Returns null when the session name, name or device ID is empty, or when the channel is
        /// outside 0 to MAX_CHANNEL_NO. Example: 0x101FF is accepted and 0x10200 is rejected. A
        /// null string throws, because Length is read on it.
        /// </summary>
        public DialogParam BuildUaDialogParam(string SessionName, string Name, string DeviceID, int iChannelNo, object Owner = null)
        {
            if (SessionName.Length <= 0
                || Name.Length <= 0
                || DeviceID.Length <= 0)
                return null;
            if (iChannelNo < 0 || iChannelNo > MAX_CHANNEL_NO)
                return null;

            DialogParam dialogParam = new DialogParam(m_globalParam);
            dialogParam.SessionName = SessionName;
            dialogParam.Name = Name;
            dialogParam.DeviceID = DeviceID;
            dialogParam.ChannelNo = iChannelNo;
            dialogParam.m_dialogOwner.ComponentType = GlobalParam.ComponentType.COMPONENT_TYPE_VIDEOPUMONITOR;
            dialogParam.m_dialogOwner.Type = (int)CuDialog.DIALOG_TYPE.DIALOG_TYPE_VIDEOPUMONITOR;
            dialogParam.m_dialogOwner.Owner = Owner;

            return dialogParam;
        }

        /// <summary>
        /// The first checked item wins, in the order both, video, audio. When none is checked, both
        /// streams are used and the BothAV item is checked again so the menu matches what is
        /// returned.
        /// </summary>
        public int MediaDirToolStripMenuItem()
        {
            int iMedia = 0;
            // media direction: both audio&video
            if (m_parent.GetToolStripMenuItemBothAV().Checked)
            {
                iMedia = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG
                    + BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
            }
            else if (m_parent.GetToolStripMenuItemOnlyVideo().Checked) // video only
            {
                iMedia = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
            }
            else if (m_parent.GetToolStripMenuItemOnlyAudio().Checked) // audio only
            {
                iMedia = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG;
            }

            if (iMedia == 0)
            {
                iMedia = BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG | BVC_AvCfg_def.GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB;
                m_parent.GetToolStripMenuItemBothAV().Checked = true;
            }

            return iMedia;
        }
        #endregion

        /// <summary>
        /// Depth-first search in order: a node that matches name (ignoring case) and type is
        /// returned at once. A node that does not match is searched into before its next sibling,
        /// so the first match in tree order wins.
        /// </summary>
        private TreeNodePersonnal findNode(TreeNodeCollection nodes, string name, TreeNodePersonnal.NodeType type)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNodePersonnal node = (TreeNodePersonnal)nodes[i];
                if (name.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase) && node.GetNodeType() == type)
                {
                    return (TreeNodePersonnal)nodes[i];
                }
                else if (node.Nodes.Count > 0)
                {
                    TreeNodePersonnal tmp = findNode(node.Nodes, name, type);
                    if (tmp != null)
                        return tmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Same depth-first order as findNode, but the device ID must match as well, ignoring case;
        /// this picks one session among sibling nodes that share a user id.
        /// </summary>
        private TreeNodePersonnal findNodeByDeviceID(TreeNodeCollection nodes, string name, string deviceId, TreeNodePersonnal.NodeType type)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNodePersonnal node = (TreeNodePersonnal)nodes[i];
                if (name.Equals(node.Name, StringComparison.CurrentCultureIgnoreCase)
                    && deviceId.Equals(node.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                    && node.GetNodeType() == type)
                {
                    return (TreeNodePersonnal)nodes[i];
                }
                else if (node.Nodes.Count > 0)
                {
                    TreeNodePersonnal tmp = findNodeByDeviceID(node.Nodes, name, deviceId, type);
                    if (tmp != null)
                        return tmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the group node through the configuration, not by searching the tree. It returns
        /// whatever node addGroupNode last stored, which for a group with LinkGroup false is a node
        /// that was never added to the tree.
        /// </summary>
        private TreeNodePersonnal findGroupNode(string szUserID)
        {
            if (szUserID.Length <= 0)
                return null;
            UserInfo node = m_globalParam.userGroupInfo.getUser(szUserID);
            if (node == null || node.groupInfo == null || node.groupInfo.personListTreeNode == null)
                return null;
            return (TreeNodePersonnal)(node.groupInfo.personListTreeNode);
        }

        /// <summary>
        /// Resolves the user's group node through the configuration, then returns the first direct
        /// child with that id.
        /// </summary>
        private TreeNodePersonnal findUserNode(string szUserID)
        {
            if (szUserID.Length <= 0)
                return null;
            UserInfo node = m_globalParam.userGroupInfo.getUser(szUserID);
            if (node == null || node.groupInfo == null || node.groupInfo.personListTreeNode == null)
                return null;
            return findUserNode((TreeNodePersonnal)(node.groupInfo.personListTreeNode), szUserID);
        }

        /// <summary>
        /// Checks only the direct children of the group node, ignoring case, and returns the first
        /// match.
        /// </summary>
        private TreeNodePersonnal findUserNode(TreeNodePersonnal groupNode, string szUserID)
        {
            if (groupNode == null || szUserID.Length <= 0)
                return null;
            for (int i = 0; i < groupNode.Nodes.Count; i++)
            {
                TreeNodePersonnal node = (TreeNodePersonnal)groupNode.Nodes[i];
                if (node.Name.Equals(szUserID, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a node by device ID and applier ID under the session node, so the session node
        /// must exist. It returns a new UserInfo with the node's Name as id and the first text
        /// piece as the name: "Alice[|](u1)" gives "Alice". It returns null when no node matches.
        /// </summary>
        public UserInfo findOnlineUserInfo(string sourceId, int applierID)
        {
            UserInfo onlineUser = null;
            TreeNodePersonnal node = findOnlineUserNode(m_treeViewPersonnalList.Nodes[0].Nodes, sourceId, applierID);
            if (node != null)
            {
                onlineUser = new UserInfo(node.Name);
                string splitStr = "[|]";
                char[] splitLs = splitStr.ToCharArray();
                string[] strItems = node.Text.Split(splitLs, StringSplitOptions.RemoveEmptyEntries);
                // user name
                onlineUser.Name = strItems[0];
            }
            return onlineUser;
        }

        /// <summary>
        /// Any node type can match. Offline nodes have an empty DeviceID and a Value of 0, so a
        /// source ID that is not empty never matches them.
        /// </summary>
        private TreeNodePersonnal findOnlineUserNode(TreeNodeCollection nodes, string sourceId, int applierID)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNodePersonnal node = (TreeNodePersonnal)nodes[i];
                if (sourceId.Equals(node.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                    && applierID == node.Value)
                {
                    return (TreeNodePersonnal)nodes[i];
                }
                else if (node.Nodes.Count > 0)
                {
                    TreeNodePersonnal tmp = findOnlineUserNode(node.Nodes, sourceId, applierID);
                    if (tmp != null)
                        return tmp;
                }
            }
            return null;
        }
    }
}
