/*
 * Orders tree nodes for sorting: a node with image index 0 comes before one with index 1, and any
 * other pair is ordered by text.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace SmartEyeManager.PUControlManager
{
    class TreeNodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode Tx = x as TreeNode;
            TreeNode Ty = y as TreeNode;
            if (Tx == null || Ty == null)
            {
                return 0;
            }

            if (Tx.ImageIndex == 0 && 1 == Ty.ImageIndex)
            {
                return -1;
            }
            else if (1 == Tx.ImageIndex && Ty.ImageIndex == 0)
            {
                return 1;
            }
            else
            {
                // Matching image indexes also land here, so two index-0 nodes are ordered by text
                // alone.
                return Tx.Text.CompareTo(Ty.Text);
            }
        }
    }
}
