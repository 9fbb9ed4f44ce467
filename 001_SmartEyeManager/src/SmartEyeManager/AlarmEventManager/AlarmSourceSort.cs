/*
 * Orders sibling tree nodes by ImageIndex, lower first, then by Text under the current culture.
 * Anything that is not a TreeNode compares as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 报警源树的排序：同级节点按图标（在线在前）再按名称。
    /// </summary>
    public class AlarmSourceSort : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode node1 = x as TreeNode;
            TreeNode node2 = y as TreeNode;
            if (node1 == null || node2 == null)
            {
                return 0;
            }
            if (node1.ImageIndex != node2.ImageIndex)
            {
                // For example, indices 0 and 1 give -1, so the node with image 0 sorts first.
                return node1.ImageIndex - node2.ImageIndex;
            }
            return string.Compare(node1.Text, node2.Text, StringComparison.CurrentCulture);
        }
    }
}
