/*
 * A picture box that swaps its displayed image among three optional skins as the mouse enters, is
 * pressed, is released and leaves. Each handler calls the base method first, so subscribers to the
 * mouse events are still raised. It then replaces Image only when the matching skin has been set,
 * so an unset skin leaves the current picture showing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarteZa
{
    public class SkinPicture2 : PictureBox
    {
        public Image SkinNormal { get; set; }
        public Image SkinHighLight { get; set; }
        public Image SkinPress { get; set; }
        /// <summary>
        /// The transparent background lets the parent show around the skin, and CenterImage draws
        /// it at its natural size without scaling.
        /// </summary>
        public SkinPicture2()
            : base()
        {
            this.BackColor = Color.Transparent;
            this.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (SkinPress != null)
            {
                this.Image = SkinPress;
            }
        }

        /// <summary>
        /// Release shows the highlight skin rather than the normal one, matching the hover state
        /// set on enter.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (SkinHighLight != null)
            {
                this.Image = SkinHighLight;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (SkinHighLight != null)
            {
                this.Image = SkinHighLight;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (SkinNormal != null)
            {
                this.Image = SkinNormal;
            }
        }
    }
}
