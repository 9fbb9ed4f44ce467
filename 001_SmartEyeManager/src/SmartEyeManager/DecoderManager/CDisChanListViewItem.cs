/*
 * Subclasses ListViewItem without adding any fields, properties or behaviour of its own.
 */
using System.Windows.Forms;

namespace SmartEyeManager.DecoderManager
{
    /// <summary>
    /// 解码器通道ListView节点
    /// </summary>
    public class CDisChanListViewItem : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// Does nothing beyond the base parameterless constructor, so the item starts empty.
        /// </summary>
        public CDisChanListViewItem()
        {
        }
    }
}
