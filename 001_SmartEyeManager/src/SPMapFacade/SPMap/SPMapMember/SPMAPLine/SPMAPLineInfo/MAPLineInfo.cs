/*
 * Describes a line to create on a map, bound to a map handle, and builds its native BVMAP_LineInfo
 * either as a value or in unmanaged memory. The nested style comes from
 * MAPLineBaseAttribute.GetCMapLineOpetion.
 */
using System;
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;

namespace SPMapFacade.SPMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
   public class MAPLineInfo
    {
       public MAPLineInfo(IntPtr mapHandle, string id, string name, int maxPointCout, MAPLineBaseAttribute baseAttribute)
       {
           this.MapHandle = mapHandle;
           this.ID = id;
           this.Name = name;
           this.MaxPointCount = maxPointCout;
           this.BaseAttribute = baseAttribute;
       }
       public IntPtr MapHandle { get; set; }
       public string ID { get; set; }
       public string Name { get; set; }
       public int MaxPointCount { get; set; }
       public MAPLineBaseAttribute BaseAttribute { get; set; }
       /// <summary>
       /// BaseAttribute must be non-null here, or a NullReferenceException is thrown. The nested
       /// line options are copied by value into szLine.
       /// </summary>
       public BVMAP_LineInfo GetCMAPLineInfo()
       {
           BVMAP_LineInfo bvmapLineInfo=new BVMAP_LineInfo()
           {
               iMaxPointCount=MaxPointCount,
                iSize=Marshal.SizeOf(typeof(BVMAP_LineInfo)),
                szLine=BaseAttribute.GetCMapLineOpetion(),
                pMap=MapHandle,
                sID=ID,
                sName=Name
           };

           return bvmapLineInfo;
       }
       /// <summary>
       /// If the string fields are marshalled as pointers, StructureToPtr allocates native copies
       /// of them, which Marshal.DestroyStructure releases before the block itself is freed with
       /// FreeHGlobal.
       /// </summary>
       public IntPtr GetCPtrMapLineInfo()
       {
           //需要手动释放掉堆内存
          IntPtr result= Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineInfo)));
          // fDeleteOld is false, since the fresh, uninitialised block holds no fields to free
          // before writing.
          Marshal.StructureToPtr(GetCMAPLineInfo(), result, false);
          return result;
       }
       
    }
}
