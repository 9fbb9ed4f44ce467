using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// A drop-down list whose items are drawn in the box's own font and colours (the login form's
    /// USB key list).
    /// </summary>
    public class MComboBox : ComboBox
    {
        public MComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                    (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
