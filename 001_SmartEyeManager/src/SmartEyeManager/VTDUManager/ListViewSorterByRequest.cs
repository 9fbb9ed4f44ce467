using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// this class to sort the request column in ascending order
    /// </summary>
    public class ListViewSorterByRequest : IComparer
    {
        /// <summary>
        /// Both arguments must be ListViewItems with at least one subitem, because subitem 0 holds
        /// the request text.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // This is a culture-sensitive string comparison, so "B" sorts after "a" by culture
            // rules rather than by character code.
            return item.SubItems[0].Text.CompareTo(item2.SubItems[0].Text);
        }
    }
}
