/*
 * Draws a rectangular text label on a GraphControl surface: a fill, a red outline while hovered or
 * selected, and the text inset 10 units from the top-left corner, with hit testing and repaint
 * areas sized around its rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelraRix.IndoorPositioning
{
    /// <summary>
    /// TextLabel object. You can just set text on a surface.
    /// </summary>
    public class TextLabel :ShapeBase
    {
        public TextLabel(GraphControl s)
            : base(s) { shapeColor = Color.Transparent; }
        public override bool Hit(PointF p)
        {
            // The whole 5x5 box starting at p must lie inside the rectangle, so points within 5
            // units of the right or bottom edge miss.
            RectangleF testRect = new RectangleF(p, new Size(5, 5));
            return rectangle.Contains(testRect);
        }
        public override void Paint(Graphics g)
        {
            g.FillRectangle(shapeBrush, rectangle);
            Rectangle rect = Rectangle.Round(rectangle);
            if (hovered || isSelected)
            {
                g.DrawRectangle(new Pen(Color.Red, 2), rect);
            }
            if (text != string.Empty)
            {
                g.DrawString(text, font, Brushes.Black, rectangle.X + 10, rectangle.Y + 10);
            }
        }
        public override void Invalidate()
        {
            Rectangle rect = Rectangle.Round(rectangle);

            // For example, rect (10,10,40,20) becomes (5,5,40,20) and then (-15,-15,80,60), which
            // covers the 2-unit outline with margin.
            rect.Offset(-5, -5);
            rect.Inflate(20, 20);
            site.Invalidate(rect);
        }
		public override void Resize(float width, float height)
		{
			base.Resize(width, height);
			// Repaints after the base resize so that the new bounds are redrawn.
			Invalidate();
		}
    }
}
