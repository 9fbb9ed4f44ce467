/*
 * A flat, borderless button for an outlook-style bar. It draws an outline in its own back color
 * and adds a light gray bottom line unless the back color is CornflowerBlue.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EvneTra
{
    public class OutlookBar : Button
    {
        public int index;
        public UserControl userControl;

        Pen pen;
        public OutlookBar()
        {
            pen = new Pen(BackColor);
             FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // The pen is rebuilt on each color change so that the outline drawn in OnPaint
                // matches the new back color.
                pen = new Pen(BackColor);
            }
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            pevent.Graphics.DrawRectangle(pen, 0, 0, Width, Height);
            if (BackColor != Color.CornflowerBlue)
            {
                // Height - 1 is the last visible pixel row, so the separator sits on the bottom
                // edge.
                pevent.Graphics.DrawLine(Pens.LightGray, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
