/*
 * Keeps the conference tree view and its image list in step, so that each node's image index
 * points at an image slot of its own. The root session node added by AddSessionNode owns the first
 * slots, which hold the online and offline server images. Each conference node is a child of that
 * root and uses slot m_iServerImgCount plus its position among the children. Adding a conference
 * appends a Conference image and removing one drops its slot. Inserting or moving a conference
 * renumbers the children whose positions shifted. AddSessionNode has to run first, because the
 * conference methods read the root node and the server image count it sets.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using EvneTra.Properties;

namespace EvneTra
{
    /// <summary>
    /// 会议列表树操作
    /// </summary>
    public class ConfNodeManager
    {
        /// <summary>
        /// Owner that supplies the tree view and the global parameters in the constructor.
        /// </summary>
        private ConferenceLeft m_conferenceLeft;
        /// <summary>
        /// Image list shared with the tree view: server images first, then one slot for each
        /// conference child.
        /// </summary>
        private ImageList m_confTreeImageList;
        /// <summary>
        /// Session node most recently added as a root by AddSessionNode.
        /// </summary>
        private TreeNodeConference m_sessionNode;
        private TreeView m_treeViewConference;
        /// <summary>
        /// Number of server images at the front of the image list, set by AddSessionNode to 2; it
        /// stays 0 until then.
        /// </summary>
        private int m_iServerImgCount;
        private MonitorGlobalParam m_globalParam;   // 监控端全局参数

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="conferenceLeft">MonitorMain窗体中包含的类对象</param>
        public ConfNodeManager(ConferenceLeft conferenceLeft)
        {
            m_conferenceLeft = conferenceLeft;
            m_treeViewConference = conferenceLeft.GetTreeViewConference();
            m_confTreeImageList = new ImageList();
            // Images are 48x24 on Windows NT major version 6 or later and 36x24 otherwise; the
            // empty list is then handed to the tree view so every node draws from it.
            m_confTreeImageList.ImageSize = IsWindowsVistaOrNewer ? new Size(48, 24) : new Size(36, 24);
            m_confTreeImageList.Images.Clear();
            m_treeViewConference.ImageList = m_confTreeImageList;
            m_globalParam = conferenceLeft.GetGlobalParam();
        }

        /// <summary>
        /// 获得监控端全局参数
        /// </summary>
        /// <returns>监控端全局参数</returns>
        public MonitorGlobalParam GetGlobalParam()
        {
            return m_globalParam;
        }

        /// <summary>
        /// 得到当前会议树图片列表
        /// </summary>
        /// <returns>会议树图片列表</returns>
        public ImageList GetConfNodeImageList()
        {
            return m_confTreeImageList;
        }

        /// <summary>
        /// 根据会议节点索引得到图片
        /// </summary>
        /// <param name="iNodeIndex">会议节点索引</param>
        /// <returns>根据会议节点索引获得的图片</returns>
        public Image GetConfNodeImage(int iNodeIndex)
        {
            // The index is first checked against the number of root nodes and only then against
            // the image slots.
            if ((iNodeIndex < 0) || (iNodeIndex >= m_treeViewConference.Nodes.Count))
            {
                return null;
            }
            // An image is returned only when the index is a slot in the image list. Any
            // other index gives null.
            if (iNodeIndex >= m_confTreeImageList.Images.Count)
            {
                return null;
            }
            return m_confTreeImageList.Images[iNodeIndex];
        }

        /// <summary>
        /// 得到会议树视图
        /// </summary>
        /// <returns>会议树视图</returns>
        public TreeView GetTreeView()
        {
            return m_treeViewConference;
        }

        /// <summary>
        /// 创建会议会话节点
        /// </summary>
        /// <param name="sessionName">会话节点名</param>
        /// <returns>会话节点</returns>
        public TreeNodeConference CreateSessionNode(String sessionName)
        {
            // An empty name returns null without creating a node.
            if (sessionName.Length <= 0)
            {
                return null;
            }

            TreeNodeConference node = new TreeNodeConference(sessionName, this);
            return node;
        }

        /// <summary>
        /// 添加会议主会话节点到会议列表中
        /// </summary>
        /// <param name="sessionNode">会话节点</param>
        /// <returns>会话节点</returns>
        public TreeNodeConference AddSessionNode(TreeNodeConference sessionNode)
        {
            if (sessionNode == null)
            {
                return null;
            }
            // Clearing restarts the list at slot 0, so images added for earlier conferences are
            // dropped as well.
            if (m_confTreeImageList.Images.Count > 0)
            {
                m_confTreeImageList.Images.Clear();
            }

            // This order fixes ServerOnLine at slot 0 and ServerOffLine at slot 1, which
            // AssignSessionNodeOnline and AssignSessionNodeOffline depend on.
            m_confTreeImageList.Images.Add(Resources.ServerOnLine);
            m_confTreeImageList.Images.Add(Resources.ServerOffLine);
            // Read after both adds, so it is 2.
            m_iServerImgCount = m_confTreeImageList.Images.Count;
            int index = m_treeViewConference.Nodes.Add(sessionNode);
            // The session node's image index is its root position, so the first root node gets 0,
            // the online image.
            sessionNode.SelectedImageIndex = sessionNode.ImageIndex = index;
            m_sessionNode = sessionNode;
            return sessionNode;
        }

        /// <summary>
        /// 创建会议节点
        /// </summary>
        /// <param name="name">会议的名称</param>
        /// <returns>新创建的会议节点</returns>
        public TreeNodeConference CreateConferenceNode(string name)
        {
            if ((name == null) || (name.Length <= 0))
            {
                return null;
            }
            // The name is passed to the constructor and also set as Text.
            return new TreeNodeConference(name, this) { Text = name };
        }

        /// <summary>
        /// 添加会议节点到会议树末尾
        /// </summary>
        /// <param name="node">会议节点</param>
        /// <returns>添加到会议树后的会议节点</returns>
        public TreeNodeConference AddConferenceNode(TreeNodeConference node)
        {
            if (node == null)
            {
                return null;
            }
            if (m_treeViewConference.Nodes[0] == null)
            {
                return null;
            }
            // One Conference image is appended per added conference, so the list holds the server
            // images plus one slot per conference.
            m_confTreeImageList.Images.Add(Resources.Conference);
            int index = m_treeViewConference.Nodes[0].Nodes.Add(node);
            // Example: with 2 server images, a conference added at child position 2 gets image
            // index 4.
            node.SelectedImageIndex = node.ImageIndex = m_iServerImgCount + index;
            return node;
        }

        /// <summary>
        /// 添加置顶的会议节点到会议树中（min<=iIndex<=max，min为置顶会议树之下的第一个结点的索引,max为会议树最后一个结点的索引）
        /// </summary>
        /// <param name="node">会议节点</param>
        /// <param name="iIndex">会议要插入的索引</param>
        /// <returns>添加到会议树后的会议节点</returns>
        public TreeNodeConference AddTopConfNode(TreeNodeConference node, int iIndex)
        {
            if (node == null)
            {
                return null;
            }
            if (m_treeViewConference.Nodes[0] == null)
            {
                return null;
            }

            m_confTreeImageList.Images.Add(Resources.Conference);
            // Marks the node as pinned to the top before it is placed.
            node.IsTop = true;
            // The image slot is appended at the end rather than inserted. Every conference slot
            // added in this class holds the same Conference image, so each child still has one
            // slot of its own.
            m_treeViewConference.Nodes[0].Nodes.Insert(iIndex, node);
            node.SelectedImageIndex = node.ImageIndex = m_iServerImgCount + iIndex;

            // Children after iIndex each moved down one position, so each gets server count plus
            // its new position and is redrawn. Example: inserting at 1 into four children
            // renumbers positions 2 to 4 to images 4 to 6.
            for (int i = iIndex + 1; i < m_treeViewConference.Nodes[0].Nodes.Count; ++i)
            {
                TreeNodeConference curTreeNodeConference = (TreeNodeConference)m_treeViewConference.Nodes[0].Nodes[i];
                curTreeNodeConference.SelectedImageIndex = curTreeNodeConference.ImageIndex = m_iServerImgCount + i;
                curTreeNodeConference.DrawConferenceNode();
            }
            return node;
        }

        /// <summary>
        /// 移动会议节点
        /// </summary>
        /// <param name="iInsertIndex">要插入的索引</param>
        /// <param name="node">会议节点</param>
        /// <param name="bTop">是否置顶</param>
        /// <returns>移动后的会议节点</returns>
        public TreeNodeConference InsertConferenceNode(int iInsertIndex, TreeNodeConference node, bool bTop)
        {
            if (node == null)
            {
                return null;
            }
            if (m_treeViewConference.Nodes[0] == null)
            {
                return null;
            }
            // Bounds of the positions whose image index must change because of the move.
            int min = 0;
            int max = 0;
            if (bTop)
            {
                min = iInsertIndex;
                // Moving up: the range runs from the new position to the old one.
                max = node.Index;
            }
            else
            {
                // Moving down: the range runs from the old position to the new one.
                min = node.Index;
                max = iInsertIndex;
            }

            // node.Index was read above, before this insert, so min and max describe the position
            // before the move.
            m_treeViewConference.Nodes[0].Nodes.Insert(iInsertIndex, node);

            // Inclusive range covering the moved node and every node it passed. Example: with
            // bTop, moving from 5 to 2 renumbers positions 2 to 5 to images 4 to 7.
            for (int i = min; i <= max; i++)
            {
                TreeNodeConference curTreeNodeConference = (TreeNodeConference)m_treeViewConference.Nodes[0].Nodes[i];
                curTreeNodeConference.SelectedImageIndex = curTreeNodeConference.ImageIndex = m_iServerImgCount + i;
                curTreeNodeConference.DrawConferenceNode();
            }

            return node;
        }

        /// <summary>
        /// 删除会议树上指定的会议节点
        /// </summary>
        /// <param name="node">要删除的会议节点</param>
        public void RemoveConfNode(TreeNodeConference node)
        {
            if (node == null)
            {
                return;
            }
            if ((m_treeViewConference.Nodes[0] == null) || (m_treeViewConference.Nodes[0].Nodes.Count <= 0))
            {
                return;
            }

            // Only detaches the node. Unlike RemoveConferenceNode, this neither removes its image
            // slot nor renumbers the other children.
            node.Remove();
        }

        /// <summary>
        /// 从会议树上删除指定的会议节点
        /// </summary>
        /// <param name="node">要删除的会议节点</param>
        /// <returns>删除的会议节点</returns>
        public TreeNodeConference RemoveConferenceNode(TreeNodeConference node)
        {
            if (node == null)
            {
                return null;
            }
            if ((m_treeViewConference.Nodes[0] == null) || (m_treeViewConference.Nodes[0].Nodes.Count <= 0))
            {
                return null;
            }

            // Removal happens only when the node's image index still equals its position plus the
            // server count and lies inside the image list. Otherwise nothing changes and null is
            // returned.
            if ((node.ImageIndex > 0) && ((node.ImageIndex - node.Index) == m_iServerImgCount) && (node.ImageIndex < m_confTreeImageList.Images.Count))
            {
                // Dropping the slot moves every later conference image down by one. Example: with
                // 2 server images, removing position 3 drops slot 5.
                m_confTreeImageList.Images.RemoveAt(node.Index+m_iServerImgCount);
                m_treeViewConference.Nodes[0].Nodes.Remove(node);
                // Reassigns server count plus position to the children from the given start index
                // to the end, to match the shifted image slots.
                UpdateNodeImageIndex(node.Index);
                return node;
            }

            return null;
        }

        /// <summary>
        /// 配置Monitor会话节点在线
        /// </summary>
        public void AssignSessionNodeOnline()
        {
            if (m_treeViewConference.Nodes.Count <= 0)
            {
                return;
            }
            // Slot 0 holds ServerOnLine, the first image added in AddSessionNode.
            m_treeViewConference.Nodes[0].SelectedImageIndex = m_treeViewConference.Nodes[0].ImageIndex = 0;
        }

        /// <summary>
        /// 配置Monitor会话节点离线
        /// </summary>
        public void AssignSessionNodeOffline()
        {
            if (m_treeViewConference.Nodes.Count <= 0)
            {
                return;
            }
            // Slot 1 holds ServerOffLine.
            m_treeViewConference.Nodes[0].SelectedImageIndex = m_treeViewConference.Nodes[0].ImageIndex = 1;
        }

        /// <summary>
        /// 重新安排会议节点图片的位置索引
        /// </summary>
        private void UpdateNodeImageIndex()
        {
            if ((m_treeViewConference == null) || (m_treeViewConference.Nodes[0] == null))
            {
                return;
            }
            int nodeCount = m_treeViewConference.Nodes[0].Nodes.Count;

            if (nodeCount <= 0)
            {
                return;
            }
            // Sets every child's image index to server count plus its current position; null
            // children are skipped.
            for (int i = 0; i < m_treeViewConference.Nodes[0].Nodes.Count; ++i)
            {
                TreeNodeConference curTreeNodeConference = (TreeNodeConference)m_treeViewConference.Nodes[0].Nodes[i];
                if (curTreeNodeConference == null)
                {
                    continue;
                }
                curTreeNodeConference.SelectedImageIndex = curTreeNodeConference.ImageIndex = m_iServerImgCount + curTreeNodeConference.Index;
            }
        }

        /// <summary>
        /// 根据节点索引，重新安排会议节点图片的位置索引
        /// </summary>
        /// <param name="iStartIndex">当前会议节点位置索引</param>
        private void UpdateNodeImageIndex(int iStartIndex)
        {
            if ((m_treeViewConference == null) || (m_treeViewConference.Nodes[0] == null))
            {
                return;
            }
            int nodeCount = m_treeViewConference.Nodes[0].Nodes.Count;

            if (nodeCount <= 0)
            {
                return;
            }
            // A start index outside the children range leaves all image indexes unchanged.
            if ((iStartIndex < 0) || (iStartIndex >= nodeCount))
            {
                return;
            }

            for (int i = iStartIndex; i < m_treeViewConference.Nodes[0].Nodes.Count; ++i)
            {
                TreeNodeConference curTreeNodeConference = (TreeNodeConference)m_treeViewConference.Nodes[0].Nodes[i];
                if (curTreeNodeConference == null)
                {
                    continue;
                }
                curTreeNodeConference.SelectedImageIndex = curTreeNodeConference.ImageIndex = m_iServerImgCount + curTreeNodeConference.Index;
            }
        }

        /// <summary>
        /// 判断是不是装了Windows Vista或者比这更新的系统
        /// </summary>
        private static bool IsWindowsVistaOrNewer
        {
            get
            {
                // True for the Windows NT platform with major version 6 or later.
                return (Environment.OSVersion.Platform == PlatformID.Win32NT)
                && (Environment.OSVersion.Version.Major >= 6);
            }
        }
    }
}
