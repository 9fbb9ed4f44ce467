using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// This class to sort the channel column in desending order
    /// </summary>
    public class ListViewSorterByChannelNumbDescending : IComparer
    {
        /// <summary>
        /// Each item needs at least five subitems, because the channel is read from index 4.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // The reversed operands give descending text order, so "9" comes before "10".
            return item2.SubItems[4].Text.CompareTo(item.SubItems[4].Text);
        }
    }
}
