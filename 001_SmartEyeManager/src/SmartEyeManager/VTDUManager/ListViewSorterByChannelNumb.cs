using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager.VTDUManager
{
    /// <summary>
    /// This class to soet the channel column in ascending order
    /// </summary>
    public class ListViewSorterByChannelNumb : IComparer
    {
        /// <summary>
        /// Each item needs at least five subitems, because the channel is read from index 4.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem item = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;
            // Channels compare as text, so "10" sorts before "9" rather than after it.
            return item.SubItems[4].Text.CompareTo(item2.SubItems[4].Text);
        }
    }
}
