/*
 * Swallows double clicks on a node's check box so the base TreeView never handles them; other
 * messages pass through.
 */
using System.Windows.Forms;

namespace SmartEyeManager
{
    /// <summary>
    /// 复选树：双击复选框只算一次勾选，避免节点勾选状态与显示不一致。
    /// </summary>
    public class TreeViewEx : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK && CheckBoxes)
            {
                // Cursor.Position is in screen coordinates, so it is converted to client
                // coordinates for the hit test.
                TreeViewHitTestInfo info = HitTest(PointToClient(Cursor.Position));
                if (info.Node != null && info.Location == TreeViewHitTestLocations.StateImage)
                {
                    // 第一次单击已经勾选，双击不再处理
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
