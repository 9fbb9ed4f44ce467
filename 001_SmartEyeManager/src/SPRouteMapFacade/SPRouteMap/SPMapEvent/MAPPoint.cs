/*
 * Wraps a longitude and latitude pair as decimals and converts it to the native BVMAP_Point
 * struct, either by value or copied into unmanaged memory. The double constructor serves
 * coordinates read back from native messages. The pointer form is what MAPLineParam falls back on
 * when it has no points to send.
 */
using static SelraRix.BVMapAdapter;
using System;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapEvent
{
    public class MAPPoint
    {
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

        //经度
        public decimal Lng
        {
            get { return _lng; }
        }

        //纬度
        public decimal Lat
        {
            get { return _lat; }
        }

        public BVMAP_Point GetCPoint()
        {
            return new BVMAP_Point()
            {
                dLng = Convert.ToDouble(this.Lng),
                dLat = Convert.ToDouble(this.Lat),
            };
        }

        public IntPtr GetCPtrPoint()
        {
            // The caller owns the returned block and must release it with Marshal.FreeHGlobal;
            // nothing in this class frees it.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Point)));
            Marshal.StructureToPtr(this.GetCPoint(), ptr, true);
            return ptr;
        }

        /// <summary>
        /// Two points are equal when both decimal coordinates match; a null or non-MAPPoint
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            MAPPoint item = obj as MAPPoint;
            return item != null && item.Lat == this.Lat && item.Lng == this.Lng;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
}
