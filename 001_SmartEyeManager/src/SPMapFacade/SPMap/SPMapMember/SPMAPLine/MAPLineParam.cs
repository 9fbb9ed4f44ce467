/*
 * Holds the settings and points of a map line and converts them into the engine's BVMAP_LineParam
 * struct in unmanaged memory. The constructor copies the given list into a new list that still
 * refers to the same MAPPoint objects. Clone, by contrast, builds new points from their Lng and
 * Lat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelraRix;
using SPMapFacade.SPMap.SPMapEvent;

using System.Runtime.InteropServices;

namespace SPMapFacade.SPMap.SPMapMember.SPMAPLine
{
    public class MAPLineParam : ICloneable
    {
        public MAPLineParam(bool isShowInfo, bool isCleanOldPoints, List<MAPPoint> point) {
            IsShowInfo = isShowInfo;
            IsCleanOldPoints = isCleanOldPoints;
            Points = new List<MAPPoint>();
            foreach (MAPPoint p in point)
            {
                Points.Add(p);
            }
        }

        /// <summary>
        /// Shorthand that sets both flags to false.
        /// </summary>
        public MAPLineParam(List<MAPPoint> point)
            : this(false, false, point) { 
            
        }

        /// <summary>
        /// 设置路径[方向]是否显示
        /// </summary>
        public bool IsShowInfo
        {
            get;
            set;
        }

       /// <summary>
       /// 显示多边形：1；非多边形：0
       /// </summary>
        public int PloyType
        {
            get;
            set;
        }

        /// <summary>
        /// 新用户绑定时，是否清除以前的数据
        /// </summary>
        public bool IsCleanOldPoints
        {
            get;
            set;
        }

        /// <summary>
        /// 坐标点
        /// </summary>
        public List<MAPPoint> Points {
            get;
            set;
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 获取此C#类对应的C结构
        /// </summary>
        /// <returns></returns>
        public BVMapAdapter.BVMAP_LineParam GetCMapLineParam()
        {
            BVMapAdapter.BVMAP_LineParam bvLineParam = new BVMapAdapter.BVMAP_LineParam();
            // iSize tells the engine the marshalled size of the struct. The two flags are passed
            // as shorts, 1 for true and 0 for false.
            bvLineParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam));
            bvLineParam.bShowInfo = IsShowInfo ? (short)1 : (short)0;
            bvLineParam.bCleanOldPoints = IsCleanOldPoints ? (short)1 : (short)0;
            bvLineParam.iPoint = Points.Count;
            bvLineParam.iPolyType = PloyType;
            // One contiguous block holds all the points, each written to the next slot. With three
            // points and slot size s, they land at offsets 0, s and 2s.
            bvLineParam.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)) * Points.Count);
            if (Points.Count != 0)
            {
                IntPtr ptr = bvLineParam.pPoint;
                for (int i = 0; i < Points.Count; i++)
                {
                    Marshal.StructureToPtr(Points[i].GetCPoint(), ptr, true);
                    ptr += Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point));
                }
            }
            else {
                // With no points, pPoint is replaced by a single (0, 0) point from GetCPtrPoint,
                // while iPoint stays 0.
                bvLineParam.pPoint =  (new MAPPoint(0, 0)).GetCPtrPoint();
            }
            return bvLineParam;
        }

        public IntPtr GetCPtrMapLineParam()
        {
            // The caller owns the returned block and the pPoint block inside it and must free
            // both, as MAPFoldLine does.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
            Marshal.StructureToPtr(this.GetCMapLineParam(), ptr, true);
            return ptr;
        }

        /// <summary>
        /// The copy is built through the constructor, so only IsShowInfo, IsCleanOldPoints and new
        /// copies of the points are set on it.
        /// </summary>
        public object Clone()
        {
            List<MAPPoint> newMapPoints = new List<MAPPoint>();
            foreach (MAPPoint p in this.Points)
            {
                newMapPoints.Add(new MAPPoint(p.Lng, p.Lat));
            }
            MAPLineParam mapLineParam = new MAPLineParam(this.IsShowInfo,this.IsCleanOldPoints,newMapPoints);
            return mapLineParam;
        }
    }
}
