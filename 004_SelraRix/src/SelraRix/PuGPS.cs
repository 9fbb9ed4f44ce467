/*
 * Holds one GPS report from a named source (wall time, position, height, angle, speed, star count,
 * antenna and orientation states) and builds default source names.
 */
using System.Xml.Serialization;

namespace SelraRix
{
    public class PuGPS
    {
        public string sourceName;
        public string sourceDescription;
        public WallTime wTime;
        public int longitude;
        public int latidude;
        public int height;
        public int angle;
        public int speed;
        public int starCount;
        public int antennaState;
        public int orientationState;
        public int reportInterval;

        public static string DefaultName(string index)
        {
            // A zero-based index string becomes a one-based label, so "0" gives "GPS1"; int.Parse
            // throws on non-integer text.
            return "GPS" + (int.Parse(index) + 1);
        }

        /// <summary>
        /// Sets only the report values; the source name, description and report interval keep their
        /// defaults.
        /// </summary>
        private PuGPS(WallTime wt, int lo, int la, int he, int an, int sp, int st, int ant, int or)
        {
            wTime = wt;
            longitude = lo;
            latidude = la;
            height = he;
            angle = an;
            speed = sp;
            starCount = st;
            antennaState = ant;
            orientationState = or;
        }
    }
}
