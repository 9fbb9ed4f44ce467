using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The left panel of the main window that holds the page buttons and the page's own panel;
    /// it scrolls when they do not fit.
    /// </summary>
    public class SizeablePanel : Panel
    {
        public void showScrollIfNeeded()
        {
            int height = 0;
            foreach (Control control in Controls)
            {
                if (control.Visible && control.Dock != DockStyle.Fill)
                {
                    height += control.Height;
                }
            }
            AutoScroll = height > ClientSize.Height;
        }
    }
}
