/*
 * Holds the drawing parameters and point list for a map line and marshals them into the native
 * BVMAP_LineParam. GetCPtrMapLineParam produces an unmanaged block whose pPoint field points to a
 * second unmanaged array, so releasing the result takes two FreeHGlobal calls, as
 * MAPFoldLine.AddPoint does. Clone deep-copies the points, so changes to the copy's list do not
 * affect this one.
 */
using static SelraRix.BVMapAdapter;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine
{
    public class MAPLineParam:ICloneable
    {
        public MAPLineParam(bool isShowInfo, bool isCleanOldPoints, List<MAPPoint> point)
        {
            this.IsShowInfo = isShowInfo;
            this.IsCleanOldPoints = isCleanOldPoints;
            // Points are copied into a new list so that later changes to the caller's list do not
            // reach this parameter; a null list throws in the loop.
            this.Points = new List<MAPPoint>();
            foreach (MAPPoint p in point)
            {
                this.Points.Add(p);
            }
        }

        public MAPLineParam(List<MAPPoint> point)
            : this(false, false, point)
        {
           
        }
        //是否显示点信息。
        public bool IsShowInfo
        {
            get;
            set;
        }

        //连线类型
        public int PloyType
        {
            get;
            set;
        }

        //是否清除上一次的数据覆盖原有线段显示
        public bool IsCleanOldPoints
        {
            get;
            set;
        }

        //坐标点集合
        public List<MAPPoint> Points
        {
            get;
            set;
        }

        //线段描述
        public string Description
        {
            get;
            set;
        }

        public BVMAP_LineParam GetCMapLineParam()
        {
            BVMAP_LineParam item = new BVMAP_LineParam();
            item.iSize = Marshal.SizeOf(typeof(BVMAP_LineParam));
            item.bShowInfo = this.IsShowInfo ? 1 : 0;
            item.bCleanOldPoints = this.IsCleanOldPoints ? 1 : 0;
            // iPoint carries the real count, so with no points the native side is told zero even
            // though pPoint is given a single (0, 0) point.
            item.iPoint = this.Points.Count;
            item.iPolyType = this.PloyType;
            item.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Point)) * this.Points.Count);
            if (this.Points.Count != 0) 
            {
                IntPtr temp = item.pPoint;
                // Points are written back to back, so with three points the third lands at pPoint
                // plus two BVMAP_Point sizes.
                for (int i = 0; i < this.Points.Count; i++)
                {
                    Marshal.StructureToPtr(this.Points[i].GetCPoint(), temp, true);
                    temp += Marshal.SizeOf(typeof(BVMAP_Point));
                }
            }
            else 
            {
                item.pPoint = new MAPPoint(0m, 0m).GetCPtrPoint();
            }
            return item;
        }

        public IntPtr GetCPtrMapLineParam()
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineParam)));
            Marshal.StructureToPtr(this.GetCMapLineParam(), ptr, true);
            return ptr;
        }

        public object Clone()
        {
            
            List<MAPPoint> lsitPoint = new List<MAPPoint>();
            foreach (MAPPoint p in this.Points)
            {
                // New MAPPoint instances are created so that the copy shares no point objects with
                // the original.
                lsitPoint.Add( new MAPPoint(p.Lng, p.Lat));
            }
            MAPLineParam item = new MAPLineParam(this.IsShowInfo, this.IsCleanOldPoints, lsitPoint);
            item.PloyType = this.PloyType;
            item.Description = this.Description;
            return item;
        }
    }
}
