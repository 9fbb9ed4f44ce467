// Stand-in for the ImageGlass ImageBox control (not served by any registry): a small WinForms control
// with only the members the player (003 FormImage) uses. It shows an image, zooms (a percentage, with
// the mouse wheel around the cursor), fits the image to the control and pans it with the left mouse
// button. Scroll bars and the grid are not drawn: their settings are kept only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImageGlass
{
    public enum ImageBoxGridDisplayMode { None, Client, Image }

    public enum ImageBoxScrollBarStyle { Auto, Show, Hide, WhenZoomed }

    public class ImageBoxZoomEventArgs : EventArgs { }

    public class ImageBox : Control
    {
        private Image image;
        private double zoom = 100;
        private PointF offset;      // top-left corner of the drawn image, in client pixels
        private Point dragStart;
        private PointF dragOffset;

        public ImageBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public event EventHandler<ImageBoxZoomEventArgs> Zoomed;

        public BorderStyle BorderStyle { get; set; }
        public ImageBoxGridDisplayMode GridDisplayMode { get; set; }
        public ImageBoxScrollBarStyle HorizontalScrollBarStyle { get; set; }
        public ImageBoxScrollBarStyle VerticalScrollBarStyle { get; set; }
        public InterpolationMode InterpolationMode { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; Center(); Invalidate(); }
        }

        /// <summary>Zoom in percent: 100 shows the image at its own size.</summary>
        public double Zoom
        {
            get { return zoom; }
            set { SetZoom(value, new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f)); }
        }

        /// <summary>Fits an image larger than the control into it; a smaller one shows at 100%.</summary>
        public void ZoomAuto()
        {
            if (image == null) { return; }
            double fit = 100.0 * Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height);
            SetZoom(fit > 0 && fit < 100 ? fit : 100, PointF.Empty);
            Center();
            Invalidate();
        }

        /// <summary>One wheel notch zooms by a fifth, keeping the image point under location in place.</summary>
        public void ZoomWithMouseWheel(int delta, Point location)
        {
            if (delta == 0) { return; }
            SetZoom(zoom * Math.Pow(1.2, delta / 120.0), location);
        }

        private void SetZoom(double value, PointF around)
        {
            value = Math.Max(1, Math.Min(3500, value));
            if (value == zoom) { return; }
            float k = (float)(value / zoom);
            offset = new PointF(around.X - (around.X - offset.X) * k, around.Y - (around.Y - offset.Y) * k);
            zoom = value;
            Invalidate();
            Zoomed?.Invoke(this, new ImageBoxZoomEventArgs());
        }

        private void Center()
        {
            if (image == null) { return; }
            offset = new PointF((ClientSize.Width - (float)(image.Width * zoom / 100)) / 2,
                (ClientSize.Height - (float)(image.Height * zoom / 100)) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (image == null) { return; }
            e.Graphics.InterpolationMode = InterpolationMode;
            e.Graphics.DrawImage(image, offset.X, offset.Y, (float)(image.Width * zoom / 100), (float)(image.Height * zoom / 100));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();    // the wheel goes to the control that has the focus
            dragStart = e.Location;
            dragOffset = offset;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && image != null)
            {
                offset = new PointF(dragOffset.X + e.X - dragStart.X, dragOffset.Y + e.Y - dragStart.Y);
                Invalidate();
            }
        }
    }
}
