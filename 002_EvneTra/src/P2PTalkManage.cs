/*
 * Keeps an in-memory list of point-to-point talk nodes and finds them by talk user ID, applier ID
 * or device ID. Each node is built with the shared global parameters and this manager. The string
 * overload of CreateP2PTalk sets only the user ID. The user-object overloads set the user, applier
 * ID and device ID, then call Initialize before adding the node. Login and logout events bind,
 * clear or close the matching node, depending on how many nodes share the event's user ID. Every
 * lookup scans the list in creation order and returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// 实时通话管理类
    /// </summary>
    public class P2PTalkManage
    {
        /// <summary>
        /// 全局参数
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        /// <summary>
        /// 通话列表
        /// </summary>
        private List<P2PTalkNode> m_P2PTalkList;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globalParam">全局参数</param>
        public P2PTalkManage(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // Nodes are appended in creation order, so when several nodes match a lookup, the
            // earliest-created one is returned.
            m_P2PTalkList = new List<P2PTalkNode>();
        }

        /// <summary>
        /// 创建实时通话
        /// </summary>
        /// <param name="szUserID">呼叫用户ID</param>
        /// <returns>实时通话节点</returns>
        public P2PTalkNode CreateP2PTalk(string szUserID)
        {
            // A null or empty user ID returns null and adds nothing to the list.
            if (null == szUserID
                || 0 >= szUserID.Length)
            {
                return null;
            }

            P2PTalkNode p2pTalkNode = new P2PTalkNode(m_globalParam, this);

            // ApplierID is not set here and Initialize is not called; onUserLogin later fills
            // ApplierID only while it reads 0.
            p2pTalkNode.szTalkUserID = szUserID;

            // No check for an existing node with the same user ID, so duplicates can exist;
            // onUserLogin and onUserLogout count them to decide what to do.
            m_P2PTalkList.Add(p2pTalkNode);

            return p2pTalkNode;
        }

        /// <summary>
        /// 创建实时通话
        /// </summary>
        /// <param name="user">呼叫用户</param>
        /// <param name="applyId">申请者ID</param>
        /// <returns></returns>
        public P2PTalkNode CreateP2PTalk(SelraRix.UserGroupInfo.UserInfo user, int applyId)
        {
            // A null user returns null and leaves the list unchanged.
            if (null == user)
            {
                return null;
            }

            P2PTalkNode talkNode = new P2PTalkNode(m_globalParam, this);

            talkNode.TalkUser = user;
            talkNode.ApplierID = applyId;

            // Initialize runs after TalkUser and ApplierID are assigned, so it sees them, and the
            // node is added to the list only after it returns.
            talkNode.Initialize();

            m_P2PTalkList.Add(talkNode);

            return talkNode;
        }

        public P2PTalkNode CreateP2PTalk(SelraRix.UserGroupInfo.UserInfo user, int applierId, string deviceId)
        {
            if (null == user)
            {
                return null;
            }

            P2PTalkNode talkNode = new P2PTalkNode(m_globalParam, this);

            talkNode.TalkUser = user;
            talkNode.ApplierID = applierId;
            // The device ID is stored as given, without a null or empty check; FindP2PTalk(int,
            // string) later compares against it.
            talkNode.DeviceID = deviceId;

            talkNode.Initialize();

            m_P2PTalkList.Add(talkNode);

            return talkNode;
        }

        /// <summary>
        /// 查找实时通话节点
        /// </summary>
        /// <param name="szUserID">用户ID</param>
        /// <returns>实时通话节点</returns>
        public P2PTalkNode FindP2PTalk(string szUserID)
        {
            if (null == szUserID
                || 0 >= szUserID.Length)
            {
                return null;
            }

            P2PTalkNode p2pTalkNodeFind = null;

            // Linear scan using a case-insensitive comparison under the current culture, so "abc"
            // finds a node stored as "ABC".
            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode p2pTalkNode = (P2PTalkNode)m_P2PTalkList[iP2PTalkIndex];

                if (p2pTalkNode.szTalkUserID.Equals(szUserID, StringComparison.CurrentCultureIgnoreCase))
                {
                    p2pTalkNodeFind = p2pTalkNode;

                    break;
                }
            }

            return p2pTalkNodeFind;
        }

        public P2PTalkNode FindP2PTalk(string szUserID, int applyId)
        {
            if (null == szUserID
                || 0 >= szUserID.Length)
            {
                return null;
            }

            P2PTalkNode p2pTalkNodeFind = null;

            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode p2pTalkNode = m_P2PTalkList[iP2PTalkIndex];

                // Both must match: with two nodes for user "A" with appliers 3 and 5,
                // FindP2PTalk("A", 5) returns the second.
                if (p2pTalkNode.szTalkUserID.Equals(szUserID, StringComparison.CurrentCultureIgnoreCase)
                    && p2pTalkNode.ApplierID == applyId)
                {
                    p2pTalkNodeFind = p2pTalkNode;

                    break;
                }
            }

            return p2pTalkNodeFind;
        }

        public P2PTalkNode FindP2PTalk(int applyId)
        {
            P2PTalkNode p2pTalkNodeFind = null;

            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode p2pTalkNode = m_P2PTalkList[iP2PTalkIndex];

                // Passing 0 matches the first node whose ApplierID is still 0, such as one made by
                // the string overload before any login.
                if (p2pTalkNode.ApplierID == applyId)
                {
                    p2pTalkNodeFind = p2pTalkNode;

                    break;
                }
            }

            return p2pTalkNodeFind;
        }

        public P2PTalkNode FindP2PTalk(int applierId, string deviceID)
        {
            // An empty device ID returns null before scanning, so nodes whose DeviceID
            // onUserLogout cleared to empty cannot be found this way.
            if (null == deviceID
                || 0 >= deviceID.Length)
            {
                return null;
            }

            P2PTalkNode p2pTalkNodeFind = null;

            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode p2pTalkNode = m_P2PTalkList[iP2PTalkIndex];

                if (p2pTalkNode.DeviceID.Equals(deviceID, StringComparison.CurrentCultureIgnoreCase)
                    && p2pTalkNode.ApplierID == applierId)
                {
                    p2pTalkNodeFind = p2pTalkNode;

                    break;
                }
            }

            return p2pTalkNodeFind;
        }

        /// <summary>
        /// 删除实时通话
        /// </summary>
        /// <param name="p2pTalkNode">实时通话节点</param>
        /// <returns>实时通话节点</returns>
        public P2PTalkNode DeleteP2PTalk(P2PTalkNode p2pTalkNode)
        {
            if (null == p2pTalkNode)
            {
                return null;
            }

            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode findedTalkNode = (P2PTalkNode)m_P2PTalkList[iP2PTalkIndex];

                // Reference comparison: another node with identical IDs is not removed, and only
                // one entry is removed.
                if (findedTalkNode == p2pTalkNode)
                {
                    m_P2PTalkList.Remove(findedTalkNode);

                    break;
                }
            }

            // The argument is returned whether or not it was found in the list.
            return p2pTalkNode;
        }

        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="source"></param>
        public void onUserLogin(SelraRix.GARNEMEX_Event_Source source)
        {
            if (null != m_P2PTalkList)
            {
                int iP2PTalkIndex = 0;

                foreach (P2PTalkNode talkNode in m_P2PTalkList)
                {
                    // Unlike FindP2PTalk, this comparison is case-sensitive, so the count and the
                    // later lookup can disagree on letter case.
                    if (source.szID.Equals(talkNode.szTalkUserID))
                    {
                        iP2PTalkIndex++;
                    }
                }

                // With zero or several matching nodes a login changes nothing.
                if (1 == iP2PTalkIndex)  // 只有一个登陆用户ID相同的通话
                {
                    P2PTalkNode foundTalkNode = FindP2PTalk(source.szID);
                    // A node already bound to an applier is not overwritten by a later login.
                    if (null != foundTalkNode && foundTalkNode.ApplierID == 0)
                    {
                        // 记录设备ID和申请者ID用于后续用户登出时处理该通话
                        foundTalkNode.DeviceID = source.szDevID;
                        // The event's iValue becomes the applier ID that onUserLogout later uses
                        // to pick which node to close.
                        foundTalkNode.ApplierID = source.iValue;
                    }
                }
            }
        }

        /// <summary>
        /// 用户退出
        /// </summary>
        /// <param name="source"></param>
        public void onUserLogout(SelraRix.GARNEMEX_Event_Source source)
        {
            if (null != m_P2PTalkList)
            {
                int iP2PTalkIndex = 0;

                foreach (P2PTalkNode talkNode in m_P2PTalkList)
                {
                    if (source.szID.Equals(talkNode.szTalkUserID))
                    {
                        iP2PTalkIndex++;
                    }
                }

                if (0 == iP2PTalkIndex) // 不存在这个呼叫的通话
                {
                    return;
                }

                // With one matching node, the node stays in the list and only its binding is
                // cleared, so the next login can bind it again.
                if (1 == iP2PTalkIndex)  // 只有一个登陆用户ID相同的通话
                {
                    P2PTalkNode foundTalkNode = FindP2PTalk(source.szID);
                    if (null != foundTalkNode)
                    {
                        // 清除申请者ID和设备ID
                        foundTalkNode.ApplierID = 0;
                        foundTalkNode.DeviceID = string.Empty;
                    }
                }
                else                    // 有多个登陆用户ID相同的通话
                {
                    // With several matches, the event's iValue selects which node to close; if no
                    // node's ApplierID equals it, nothing is closed.
                    for (iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
                    {
                        P2PTalkNode foundTalkNode = m_P2PTalkList[iP2PTalkIndex];

                        if (foundTalkNode.szTalkUserID.Equals(source.szID) && foundTalkNode.ApplierID == source.iValue)
                        {
                            // Closing goes through the p2pTalkMain held in the global parameters,
                            // and the loop stops right after, so at most one node is closed per
                            // logout event.
                            m_globalParam.p2pTalkMain.CloseTalkNode(m_P2PTalkList[iP2PTalkIndex]);

                            break;
                        }
                    }
                }
            }
        }

        public void OnSessionDisconnect()
        {
            // A session disconnect drops every node from the list without calling anything on the
            // individual nodes.
            ClearP2PTalks();
        }

        /// <summary>
        /// 清除所有通话
        /// </summary>
        public void ClearP2PTalks()
        {
            m_P2PTalkList.Clear();
        }

        /// <summary>
        /// 获取当前正在呼叫的通话
        /// </summary>
        /// <returns></returns>
        public P2PTalkNode GetCurrentVoiceCallTalkNode()
        {
            P2PTalkNode talkNodeFind = null;

            for (int iP2PTalkIndex = 0; iP2PTalkIndex < m_P2PTalkList.Count; iP2PTalkIndex++)
            {
                P2PTalkNode talkNode = (P2PTalkNode)m_P2PTalkList[iP2PTalkIndex];

                // Returns the first node whose voice call status is not Normal, or null if the
                // list is empty or every node is Normal.
                if (P2PTalkNode.EVoiceCallStatus.Normal != talkNode.VoiceCallStatus)
                {
                    talkNodeFind = talkNode;

                    break;
                }
            }

            return talkNodeFind;
        }
    }

}
