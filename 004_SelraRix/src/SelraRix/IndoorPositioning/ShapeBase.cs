using System.Drawing;

namespace SelraRix.IndoorPositioning
{
    /**
     * A shape on the graph with a rectangle: it is hit inside the rectangle and moves with it.
     */
    public abstract class ShapeBase : Entity
    {
        protected RectangleF rectangle;
        protected Color shapeColor = Color.SteelBlue;
        private SolidBrush m_brush = null;
        protected string text = string.Empty;

        public ShapeBase(GraphControl site)
            : base(site)
        {
            rectangle = new RectangleF(0, 0, 100, 70);
        }

        public Color ShapeColor
        {
            get { return shapeColor; }
            set
            {
                shapeColor = value;
            }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        public float X
        {
            get { return rectangle.X; }
            set { rectangle.X = value; }
        }

        public float Y
        {
            get { return rectangle.Y; }
            set { rectangle.Y = value; }
        }

        public float Width
        {
            get { return rectangle.Width; }
        }

        public float Height
        {
            get { return rectangle.Height; }
        }

        public override bool Hit(PointF p)
        {
            return rectangle.Contains(p);
        }

        /// <summary>
        /// Moves the shape's top left corner to p.
        /// </summary>
        public override void Move(PointF p)
        {
            Invalidate();
            rectangle.Location = p;
            Invalidate();
        }

        public virtual void Resize(float width, float height)
        {
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// The brush of the shape's colour (made again when the colour changed).
        /// </summary>
        protected Brush shapeBrush
        {
            get
            {
                if (m_brush == null || m_brush.Color != shapeColor)
                {
                    m_brush = new SolidBrush(shapeColor);
                }
                return m_brush;
            }
        }
    }
}
