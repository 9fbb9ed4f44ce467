using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// This class to sort the requested column in ascending order
    /// </summary>
    public class ListViewSorterByRequested : IComparer
    {
        /// <summary>
        /// Each item needs at least seven subitems, because the requested value is read from index
        /// 6.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // This comparison is ordinal-insensitive and culture-based, so it follows the current
            // culture's text ordering.
            return item.SubItems[6].Text.CompareTo(item2.SubItems[6].Text);
        }
    }
}
