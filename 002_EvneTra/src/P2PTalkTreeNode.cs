/*
 * A tree node for the peer-to-peer talk list that adds a node kind, an online flag, an identifier
 * string and an integer count used for sorting to the standard TreeNode. A new node starts
 * offline, with an empty identifier and a count of zero, and its kind is set from the constructor
 * argument. Each property reads or writes its field directly, with no checks.
 */
using System;
using System.Windows.Forms;

namespace EvneTra
{
    public class P2PTalkTreeNode : TreeNode
    {
        #region enum

        public enum P2PTalkNodeType
        {
            Session,                                // 多人会话组
            Group,                                  // 分组节点
            User,                                   // 用户节点
            UserAgent,                              // 其他用户节点
            StrangerGroup,                          // 陌生人分组节点
            StrangeUser,                            // 陌生人节点
            /// <summary>
            /// RootNode shares Session's value, so NodeType alone cannot tell a root apart from a
            /// session group node.
            /// </summary>
            RootNode = Session,
        }

        #endregion
        #region Member Variables

        private P2PTalkNodeType m_NodeType;         // 节点类型
        private bool m_bOnline;                     // 节点是否在线
        private string m_szDeviceID;                // 节点ID
        private int m_iValue;                       // 用于记录存放数量就,方便排序

        #endregion

        /// <summary>
        /// TreeNode - Construction
        /// </summary>
        public P2PTalkTreeNode(P2PTalkNodeType type)
        {
            m_NodeType = type;
            m_bOnline = false;
            m_szDeviceID = String.Empty;
            m_iValue = 0;
        }

        #region Properties

        public P2PTalkNodeType NodeType
        {
            get { return m_NodeType; }
            set { m_NodeType = value; }
        }

        public bool IsOnline
        {
            get { return m_bOnline; }
            set { m_bOnline = value; }
        }

        public string DeviceID
        {
            get { return m_szDeviceID; }
            set { m_szDeviceID = value; }
        }

        public int Value
        {
            get { return m_iValue; }
            set { m_iValue = value; }
        }

        #endregion
    }
}
