/*
 * Pairs a GPS point with a map point and gives the pair value equality: two mappings are equal
 * when both their GPS points and their map points are equal by MAPPoint.Equals.
 */
using System.Collections.Generic;
using SPMapFacade.SPMap.SPMapEvent;

namespace SPMapFacade
{
    public class PointMapping
    {
        MAPPoint _mapPoint;
        MAPPoint _gpsPoint;
        public PointMapping(MAPPoint gpsPoint, MAPPoint mapPoint)
        {
            GpsPoint = gpsPoint;
            MapPoint = mapPoint;
        }

        public MAPPoint MapPoint
        {
            get { return _mapPoint; }
            set
            {
                _mapPoint = value;
            }
        }

        public MAPPoint GpsPoint
        {
            get { return _gpsPoint; }
            set { _gpsPoint = value; }
        }


        public override bool Equals(object obj)
        {
            PointMapping b = obj as PointMapping;
            return b.GpsPoint.Equals(GpsPoint) && b.MapPoint.Equals(MapPoint);
        }

        public override int GetHashCode()
        {
            // Computes the GPS hash times 31 plus the map hash, unchecked so that overflow wraps.
            // Hashes 5 and 7 give 162, and a null point counts as 0.
            return unchecked(EqualityComparer<MAPPoint>.Default.GetHashCode(GpsPoint) * 31 + EqualityComparer<MAPPoint>.Default.GetHashCode(MapPoint));
        }
    }
}
