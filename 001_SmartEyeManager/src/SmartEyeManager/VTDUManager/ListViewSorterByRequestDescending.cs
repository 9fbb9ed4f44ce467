using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// This class to sort the request column in descending order
    /// </summary>
    public class ListViewSorterByRequestDescending : IComparer
    {
        /// <summary>
        /// Both arguments must be ListViewItems, because a non-item becomes null through the cast.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // Swapping item2 and item reverses the ascending order, so ties still return zero.
            return item2.SubItems[0].Text.CompareTo(item.SubItems[0].Text);
        }
    }
}
