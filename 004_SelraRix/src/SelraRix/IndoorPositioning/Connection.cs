/*
 * Draws a straight link between two connectors on a drawing surface, redraws the area around it,
 * and tests whether a point lies near the line. Paint, Invalidate and Hit all read both endpoints,
 * so From and To must be set first; the parameterless constructor leaves them null.
 */
using System;
using System.Drawing;

namespace SelraRix.IndoorPositioning
{
    public class Connection:Entity
    {
        protected Connector from, to;
        public Connector From
        {
            get { return from; }
            set { from = value; }
        }
        public Connector To
        {
            get { return to; }
            set { to = value; }
        }

        public Connection()
        { }
        /// <summary>
        /// Builds the two endpoint connectors and names them "From" and "To".
        /// </summary>
        public Connection(PointF from, PointF to)
        {
            this.from = new Connector(from);
            this.from.Name = "From";
            this.to = new Connector(to);
            this.To.Name = "To";
        }

        public override void Paint(Graphics g)
        {
            // Hover or selection draws the line red and 2 px wide; otherwise it uses the stock 1
            // px black pen.
            if (hovered || isSelected)
                g.DrawLine(new Pen(Color.Red, 2F), From.Point, To.Point);
            else
                g.DrawLine(Pens.Black, From.Point, To.Point);
        }

        public override void Invalidate()
        {
            // Each endpoint gets a 10×10 box with the point as its top-left corner. The union of
            // the two boxes, rounded to whole pixels, is the area redrawn.
            RectangleF fromRectangle = new RectangleF(this.from.Point, new Size(10, 10));
            RectangleF toRectangle = new RectangleF(this.to.Point, new Size(10, 10));
            Rectangle bigRect = Rectangle.Round(RectangleF.Union(fromRectangle,toRectangle));
            this.site.Invalidate(bigRect);
        }

        public override bool Hit(PointF p)
        {
            PointF fromPoint = from.Point;
            PointF toPoint = to.Point;
            //确保fromPoint在toPoint左侧
            if (fromPoint.X>toPoint.X)
            {
                PointF tempPoint = toPoint;
                toPoint = fromPoint;
                fromPoint = tempPoint;
            }
            // Each endpoint becomes a 6×6 square centred on it after Inflate(3,3). The union of
            // the two squares is a first, coarse bounds test.
            RectangleF r1=new RectangleF(fromPoint.X,fromPoint.Y , 0, 0);
            RectangleF r2=new RectangleF(toPoint.X,toPoint.Y , 0, 0);
            r1.Inflate(3F, 3F);
            r2.Inflate(3F, 3F);
            RectangleF bigRect = RectangleF.Union(r1, r2);
            if (bigRect.Contains(p))
            {
                // A horizontal line passes as soon as the box test passes. This also keeps
                // r2.Bottom - r1.Bottom from being zero in the divisions below.
                if (fromPoint.Y == toPoint.Y)
                    return true;
                if (fromPoint.Y < toPoint.Y)
                {
                    // The band's left and right edges are found by interpolating between the
                    // matching edges of the two squares at p.Y. Example: from (0,0) to (10,10)
                    // with p (5,5) gives left = -3 + 10·2/10 = -1 and right = 3 + 10·8/10 = 11, so
                    // the point hits.
                    float left = r1.Left + (r2.Left - r1.Left) * (p.Y - r1.Bottom) / (r2.Bottom - r1.Bottom);
                    float right = r1.Right + (r2.Right - r1.Right) * (p.Y - r1.Top) / (r2.Top - r1.Top);
                    return p.X > left && p.X < right;
                }
                else
                {
                    // The line rises to the right here, so the top and bottom edges swap roles in
                    // the interpolation.
                    float left = r1.Left + (r2.Left - r1.Left) * (p.Y - r1.Top) / (r2.Top - r1.Top);
                    float right = r1.Right + (r2.Right - r1.Right) * (p.Y - r1.Bottom) / (r2.Bottom - r1.Bottom);
                    return p.X > left && p.X < right;
                }
                
            }
            return false;
        }
        public override void Move(PointF p)
        {

        }
    }
}
