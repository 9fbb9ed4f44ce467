using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// This class to sort the requested column in descending order
    /// </summary>
    public class ListViewSorterByRequestedDescending : IComparer
    {
        /// <summary>
        /// Both arguments must be ListViewItems with at least seven subitems, because index 6 is
        /// read.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // Passing item2 first reverses the order, so the largest requested text comes first.
            return item2.SubItems[6].Text.CompareTo(item.SubItems[6].Text);
        }
    }
}
