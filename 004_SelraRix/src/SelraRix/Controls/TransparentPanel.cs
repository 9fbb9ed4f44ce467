using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// A panel laid over another control (a map) that lets it show through: Opacity is the share in
    /// percent of the panel's own color over it (0: fully clear), BorderColor an optional frame. The
    /// panel still takes the clicks.
    /// </summary>
    public class TransparentPanel : Panel
    {
        private int m_opacity;
        private Color m_borderColor = Color.Empty;

        public TransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
        }

        public int Opacity
        {
            get { return m_opacity; }
            set { m_opacity = value < 0 ? 0 : (value > 100 ? 100 : value); Invalidate(); }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_opacity > 0)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(m_opacity * 255 / 100, ForeColor)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (!m_borderColor.IsEmpty)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, m_borderColor, ButtonBorderStyle.Solid);
            }
        }
    }
}
