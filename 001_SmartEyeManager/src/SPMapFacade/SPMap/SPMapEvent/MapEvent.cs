/*
 * Turns raw map callback arguments into managed event data, and holds the coordinate and drag
 * values those events carry. AnalyzeMapMsg casts the two integer codes to the adapter's enums and
 * passes the info pointer to MAPEventInfo, which parses it during construction. MAPPoint goes the
 * other way as well, converting a managed coordinate back into a native BVMAP_Point, either by
 * value or in unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using static SelraRix.BVMapAdapter;
using SPMapFacade.SPMap.SPMapEvent.SPMAPEventData;
namespace SPMapFacade.SPMap.SPMapEvent
{
    public class MapEvent
    {
        public delegate void MAPEventHandle(IntPtr sender, MAPEventData e);
        /// <summary>
        /// The casts are unchecked, so a code with no named enum member still passes through. info
        /// must point to a readable BVMAP_Message at call time because MAPEventInfo reads it at
        /// once.
        /// </summary>
        public static MAPEventData AnalyzeMapMsg(int handleType, int eventType, IntPtr info)
        { 
            MAPHandleType mapHandleType=(MAPHandleType)handleType;
            MAPEventType mapEventType=(MAPEventType)eventType;
            MAPEventData mapEventArgs = new MAPEventData(mapHandleType,new MAPEventInfo(mapEventType,info));//解析指针数组
            return mapEventArgs;
        }

    }
    /// <summary>
    /// 地图坐标点
    /// </summary>
    public class MAPPoint
    {
        /// <summary>
        /// Coordinates are stored as decimal, so Equals compares exact values. The double
        /// constructor goes through Convert.ToDecimal, which rounds to about 15 significant digits
        /// and throws OverflowException for NaN, infinity or out-of-range values.
        /// </summary>
        private decimal _lng;
        private decimal _lat;

        public MAPPoint(decimal lng, decimal lat)
        {
            this._lng = lng;
            this._lat = lat;
        }

        public MAPPoint(double lng, double lat)
        {
            this._lng = Convert.ToDecimal(lng);
            this._lat = Convert.ToDecimal(lat);

        }

        public decimal Lng
        {
            get { return _lng; }
        }
        public decimal Lat
        {
            get { return _lat; }
        }

        /// <summary>
        /// Converts back to double for the native struct, so a point built from doubles may not
        /// round-trip bit for bit.
        /// </summary>
        public BVMAP_Point GetCPoint()
        {
            BVMAP_Point bvmappoint = new BVMAP_Point()
            {
                dLng = Convert.ToDouble(this.Lng),
                dLat = Convert.ToDouble(this.Lat)
            };
            return bvmappoint;
        }

        /// <summary>
        /// The caller owns the returned block and must release it with Marshal.FreeHGlobal.
        /// </summary>
        public IntPtr GetCPtrPoint()
        {
            IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Point)));
            Marshal.StructureToPtr(this.GetCPoint(),intptr, true);

            return intptr;
        }
        /// <summary>
        /// Two points are equal only when both decimal coordinates match exactly. For example,
        /// (116.3, 39.9) equals another (116.3, 39.9), but not (116.30001, 39.9).
        /// </summary>
        public override bool Equals(object obj)
        {
          MAPPoint  map = obj as MAPPoint;
          if (map == null)
          {
              return false;
          }
          if (map.Lat == this.Lat && map.Lng == this.Lng)
          {
              return true;
          }
            return false;
        }
        /// <summary>
        /// Equal points give equal hashes through the XOR. A point with lng and lat swapped also
        /// hashes the same, which is allowed because Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Lng.GetHashCode() ^ this.Lat.GetHashCode();
        }
    }

    /// <summary>
    /// One sample of a drag gesture: the current map position and whether this sample ends the
    /// drag.
    /// </summary>
    public class MAPDrag
    {
        private  bool  _isEndDrag;
        private  MAPPoint  _currentPoint;
        public  MAPDrag(bool isEndDrag,MAPPoint currentPoint)
        {
            this._isEndDrag = isEndDrag;
            this._currentPoint = currentPoint;
        }

        public bool IsEndDrag { get { return _isEndDrag; } }

        public MAPPoint CurrentPoint { get { return _currentPoint; } }
    }

}
