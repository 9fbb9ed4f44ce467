using System.ComponentModel; // Necessary for browsabel property
using System.Drawing;

namespace SelraRix.IndoorPositioning
{
    public class MapShape : ShapeBase
    {
        
        private string mImagePath;
        private Image mImage;
        private HTTPOperation.IndoorMap mIndoorMap;



        public Image MapImage
        {
            set { mImage = value; }
        }

        public HTTPOperation.IndoorMap MyIndoorMap
        {
            get { return mIndoorMap; }
            set { mIndoorMap = value; }
        }

        public PointF MapCoordinatesOrigin
        {
            get {
                // The origin is the on-screen image centre shifted by the map offset scaled by
                // zoom: x subtracts the offset and y adds it. This needs site, MyIndoorMap and an
                // image to be set. For example, X=10, Zoom=2, Width=200 and offset_x=30 give
                // 10+200-60=150.
                float new_x0 = (float)site.Zoom * (float)(MyIndoorMap.offset_x);
                float new_y0 = (float)site.Zoom * (float)(MyIndoorMap.offset_y);

                float map_midpoint = rectangle.X + site.Zoom * mImage.Width / 2;
                float x_value = map_midpoint + (-new_x0);
                float y_value = rectangle.Y +  site.Zoom * mImage.Height / 2 + new_y0;
                return new PointF(x_value,y_value);
            }
        }
        /// <summary>
        /// constructor
        /// </summary>
        public MapShape(GraphControl s) : base(s)
        {           
            // With no image set, Paint draws the filled placeholder box.
            mImage = null;
            mIndoorMap = null;
        }

        // overriden to paint a Rectangle
        public override void Paint(Graphics g)
        {
            RectangleF zoomRect = site.ZoomRectangleF(rectangle);

            // Draw picture if image is not null
            if (mImage != null)
            {
                g.DrawImage(mImage, zoomRect);
            }
            else // draw rectangle and text 
            {
                g.FillRectangle(shapeBrush, zoomRect);

                // These probably shoud be put into fields, but we keep it simple 
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;

                g.DrawString("Image shape", font, Brushes.Black,
                    rectangle.X + rectangle.Width / 2,
                    rectangle.Y + 3, sf);
            }
        }
        // implements abstract function Invalidate
        public override void Invalidate()
        {
            // need a rectangle to invalidate, use the rectangle given in
            // geometric coordinates and convert to device coordinates
            // The use a few pixels extra (enlarge the rectangle)
            Rectangle r = Rectangle.Round(rectangle);
            // Offset and then inflate, so the repainted area reaches 25 px beyond the left and top
            // edges and 15 px beyond the right and bottom.
            r.Offset(-5, -5);
            r.Inflate(20, 20);
            site.Invalidate(r);
        }
        /// <summary>
        /// Invalidates after the base resize so the shape repaints at its new size.
        /// </summary>
        public override void Resize(float width, float height)
        {
            // resize the graphic itself
            base.Resize(width, height);
            // invalidate the shape to cause Paint to be called to draw
            // the shape with its new size
            Invalidate();
        }
    }
}
