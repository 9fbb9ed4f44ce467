using System.Drawing;
using System.Windows.Forms;

namespace CtrlTransparent
{
    /// <summary>
    /// A half-transparent layer over a control while it loads, with the loading picture in its middle.
    /// </summary>
    public class OpaqueLayer : Control
    {
        private readonly int m_alpha;
        private readonly Image m_image;

        public OpaqueLayer(int alpha, Image image)
        {
            m_alpha = alpha;
            m_image = image;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(System.Math.Min(255, System.Math.Max(0, m_alpha)), Color.Black)))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            if (m_image != null)
            {
                e.Graphics.DrawImage(m_image, (Width - m_image.Width) / 2, (Height - m_image.Height) / 2, m_image.Width, m_image.Height);
            }
            base.OnPaint(e);
        }
    }
}
