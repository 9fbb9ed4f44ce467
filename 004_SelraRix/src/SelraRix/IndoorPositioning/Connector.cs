using System.Drawing;

namespace SelraRix.IndoorPositioning
{
    /**
     * An end of a connection: a named point.
     */
    public class Connector
    {
        public Connector(PointF point)
        {
            Point = point;
        }

        public PointF Point { get; set; }

        public string Name { get; set; }
    }
}
