/*
 * Holds the identity and fixed settings of a map line (owning map handle, ID, name, point capacity
 * and draw style) and marshals them into the native BVMAP_LineInfo used when the line is created.
 * MAPFoldLine calls GetCPtrMapLineInfo once in its constructor and frees the block right after the
 * create call. The ID is also the key that MAPLineManagerCmd and MAPFoldLine.Equals use to tell
 * lines apart.
 */
using static SelraRix.BVMapAdapter;
using System;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
    public class MAPLineInfo
    {
        public MAPLineInfo(IntPtr mapHandle, string id, string name, int maxPointCout,MAPLineBaseAttribute baseAttribute)
        {
            this.MapHandle = mapHandle;
            this.ID = id;
            this.Name = name;
            this.MaxPointCount = maxPointCout;
            this.BaseAttribute = baseAttribute;
        }
        //所属地图句柄
        public IntPtr MapHandle
        {
            get;
            set;
        }
        //线ID
        public string ID
        {
            get;
            set;
        }
        //线名称
        public string Name
        {
            get;
            set;
        }
        //线段最大点数
        public int MaxPointCount
        {
            get;
            set;
        }
        //线段基本属性
        public MAPLineBaseAttribute BaseAttribute
        {
            get;
            set;
        }

        public BVMAP_LineInfo GetCMAPLineInfo()
        {
            BVMAP_LineInfo item = new BVMAP_LineInfo();
            item.iMaxPointCount = this.MaxPointCount;
            item.iSize = Marshal.SizeOf(typeof(BVMAP_LineInfo));
            // BaseAttribute must be set before conversion, because a null attribute throws here.
            item.szLine = this.BaseAttribute.GetCMapLineOpetion();
            item.pMap = this.MapHandle;
            item.sID = this.ID;
            item.sName = this.Name;
            return item;
        }

        public IntPtr GetCPtrMapLineInfo()
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineInfo)));
            Marshal.StructureToPtr(this.GetCMAPLineInfo(), ptr, true);
            return ptr;
        }
        
    }
}
