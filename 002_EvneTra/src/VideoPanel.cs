using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The working area of the preview page; Monitors lays the video windows out in it.
    /// </summary>
    public class VideoPanel : Panel
    {
        private Monitors m_monitors;

        public VideoPanel(Monitors monitors)
        {
            m_monitors = monitors;
            BackColor = Color.Black;
        }

        /// <summary>A click on the panel between windows clears the selection.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_monitors.unSelectDlg();
        }
    }
}
