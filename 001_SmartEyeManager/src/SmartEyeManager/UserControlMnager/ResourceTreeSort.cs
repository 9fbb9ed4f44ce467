/*
 * Compares tree nodes for sorting: nodes with image index 0 or 1 put checked or partially checked
 * before unchecked, then index 0 before 1, then order by text. Nodes with index 2 or 3 order by
 * the integer in their Tag, and any other pairing compares as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SmartEyeManager.CustomControls;

namespace SmartEyeManager.UserControlMnager
{
    public class ResourceTreeSort : IComparer
    {
        public int Compare(object x, object y)
        {
            TriStateTreeNode entry = x as TriStateTreeNode;
            TriStateTreeNode rhs = y as TriStateTreeNode;
            // Inputs that are not TriStateTreeNode count as equal rather than throwing.
            if (entry == null || rhs == null)
            {
                return 0;
            }
            if ((((entry.ImageIndex == 0) || (1 == entry.ImageIndex)) 
                && ((rhs.ImageIndex == 0) || (1 == rhs.ImageIndex))))
            {
                CheckState state = entry.CheckState;
                CheckState state2 = rhs.CheckState;
                if (state != CheckState.Unchecked && state2 == CheckState.Unchecked)
                {
                    return -1;
                }
                if (state == CheckState.Unchecked && state2 != CheckState.Unchecked)
                {
                    return 1;
                }
                if (entry.ImageIndex == 0 && 1 == rhs.ImageIndex)
                {
                    return -1;
                }
                if (1 == entry.ImageIndex && rhs.ImageIndex == 0)
                {
                    return 1;
                }
                return entry.Text.CompareTo(rhs.Text);
            }
            if ((((entry.ImageIndex == 2) || (3 == entry.ImageIndex)) 
                && ((rhs.ImageIndex == 2) || (3 == rhs.ImageIndex))))
            {
                // Tag must hold a boxed int or the cast throws; Tags 3 and 7 give -4, so the
                // smaller Tag comes first.
                return ((int)entry.Tag - (int)rhs.Tag);
            }
            return 0;
        }
    }
}
