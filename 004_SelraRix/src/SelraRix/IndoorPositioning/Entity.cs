using System.ComponentModel; // Necessary for browsabel property
using System.Drawing;

namespace SelraRix.IndoorPositioning
{
    /**
     * Base module of objects that represent each component on the graph.
     */
    public abstract class Entity
    {
        /// <summary>
        /// Accessible to any class in the assembly, so hover state can be set from outside the
        /// entity hierarchy.
        /// </summary>
        protected internal bool hovered;
        /// <summary>
        /// reference to the site control containing the shape
        /// </summary>
        protected GraphControl site;
        protected bool isSelected; // only want to set it in the derived class

        // A shape implementation must know how to paint it's own graphics
        // and in addition needs a hit test function

        public abstract void Paint(Graphics g);
        public abstract bool Hit(PointF p);
        // Selection state, publicly visible, but not browsable
        [Browsable(false)]
        public bool IsSelected
        {
            get { return isSelected; }
            // Setting this does not repaint the shape; call Invalidate after changing it.
            set { isSelected = value; }
        }

        // Site property publicly visible, but not browsable
        [Browsable(false)]
        public GraphControl Site
        {
            get { return site; }
            set { site = value; }
        }

        // Invalidates the region of the site covered by the shape
        public abstract void Invalidate();

        // abstract method to move shape
        public abstract void Move(PointF p);

        /// <summary>
        /// Each entity creates its own font and pen.
        /// </summary>
        protected Font font = new Font("Verdana", 10);
        protected Pen blackPen = new Pen(Brushes.Black, 1);
        /// <summary>
        /// Leaves site null until the Site property is assigned.
        /// </summary>
        public Entity()
        { }
        public Entity(GraphControl site)
        {
            this.site = site;
        }

    }
}
