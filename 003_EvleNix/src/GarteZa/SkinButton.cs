/*
 * A Label that acts as a flat button by changing the alpha of its black background with the mouse:
 * 30 at rest, 50 while hovered or just released, and 70 while pressed. Each override calls the
 * base handler first, so subscribed mouse events still fire.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace GarteZa
{
    public class SkinButton : Label
    {
        public SkinButton()
        {
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.FromArgb(30, Color.Black);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.BackColor = Color.FromArgb(70, Color.Black);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.BackColor = Color.FromArgb(50, Color.Black);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.BackColor = Color.FromArgb(50, Color.Black);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.BackColor = Color.FromArgb(30, Color.Black);
        }
    }
}
