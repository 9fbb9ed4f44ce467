/*
 * Orders TreeView nodes for a sort that takes an IComparer, using the node type stored in each
 * node's Tag and the node's ImageIndex; only pairs of PU nodes are ordered by their text.
 */
using System;
using System.Collections.Generic;

namespace SmartEyeManager
{
    /// <summary>
    /// 树状列表排序
    /// </summary>
    public class LogTreeNodeSort : System.Collections.IComparer
    {
        //比较TreeView结点，设备结点按结点Text排序
        public int Compare(object x, object y)
        {
            // 转换为TreeNode
            System.Windows.Forms.TreeNode node_a = x as System.Windows.Forms.TreeNode;
            System.Windows.Forms.TreeNode node_b = y as System.Windows.Forms.TreeNode;
            // If either argument is not a TreeNode, the pair counts as equal.
            if (node_a == null || node_b == null)
            {
                return 0;
            }

            LogManageLeftSetting.TREE_NODE_TYPE tree_type_a = (LogManageLeftSetting.TREE_NODE_TYPE)node_a.Tag;
            LogManageLeftSetting.TREE_NODE_TYPE tree_type_b = (LogManageLeftSetting.TREE_NODE_TYPE)node_b.Tag;
            // A root node on either side compares as equal.
            if (tree_type_a == LogManageLeftSetting.TREE_NODE_TYPE.ROOT ||
                tree_type_b == LogManageLeftSetting.TREE_NODE_TYPE.ROOT)
            {
                return 0;
            }


            // For non-root nodes of any type, image index 12 sorts before 13.
            if (12 == node_a.ImageIndex &&
                13 == node_b.ImageIndex)
            {
                return -1;
            }

            if (13 == node_a.ImageIndex &&
                12 == node_b.ImageIndex)
            {
                return 1;
            }

            if (tree_type_a == LogManageLeftSetting.TREE_NODE_TYPE.PU &&
                tree_type_b == LogManageLeftSetting.TREE_NODE_TYPE.PU)
            {
                // Culture-sensitive comparison of the text, so "A" before "B" gives a negative
                // result.
                return node_a.Text.CompareTo(node_b.Text);
            }



            // All other pairs count as equal.
            return 0;
        }
    }
}
