/*
 * Compares tree nodes for a sort by image index first, with the lower index first, then by node
 * text in the current culture; arguments that are not TreeNodes compare as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 批量删除设备树的排序：在线设备（图标0）在前，离线（图标1）在后，同类按名称。
    /// </summary>
    public class DeleteDeviceTreeSort : IComparer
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
                // Differing indices decide alone; for example, 1 against 0 gives 1, so the other
                // node comes first.
                return node1.ImageIndex - node2.ImageIndex;
            }
            return string.Compare(node1.Text, node2.Text, StringComparison.CurrentCulture);
        }
    }
}
