using System;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The list of a device's alarm outputs in the preview page (state, mode, number, alias).
    /// VideoReviewControl edits a row's mode with a combo box laid over that row
    /// (alertOutListViewAlert_MouseUp); once the list scrolls the row has moved away from the
    /// combo, so the list hides the combo boxes laid over it, as a click on the list does.
    /// </summary>
    public class AlertOutListView : ListView
    {
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                hideEditors();
            }
        }

        private void hideEditors()
        {
            if (Parent == null)
            {
                return;
            }
            foreach (Control control in Parent.Controls)
            {
                if (control is ComboBox && control.Visible && control.Bounds.IntersectsWith(Bounds))
                {
                    control.Visible = false;
                }
            }
        }
    }
}
