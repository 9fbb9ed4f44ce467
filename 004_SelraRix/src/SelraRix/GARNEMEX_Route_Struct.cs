using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelraRix
{
    // Building and comparing the region, path and route structures the map pages send: each
    // Get*CIntPtr returns unmanaged memory the SDK call reads; the caller does not free it.

    public partial struct GARNEMEX_Path_Base
    {
        public void SetInstance(string id, string name, bool isEnable, int actionType, double width, double maxSpeed, double minSpeed, int bufferTime)
        {
            szID = id;
            szPathName = name;
            bEnable = isEnable ? 1 : 0;
            iActionType = actionType;
            // in the units the map pages read them in: the width in thousandths, the speeds (km/h) as 36/10000 per unit
            iWidth = (int)Math.Round(width * 1000);
            iMaxSpeed = (int)Math.Round(maxSpeed * 10000 / 36);
            iMinSpeed = (int)Math.Round(minSpeed * 10000 / 36);
            iBufferTime = bufferTime;
        }
    }

    public partial class GARNEMEX_Path_Info
    {
        public void SetInstance(GARNEMEX_Path_Base pathBase, List<GARNEMEX_Path_Coord> coords)
        {
            szBase = pathBase;
            CoordPointList = coords ?? new List<GARNEMEX_Path_Coord>();
        }
    }

    public partial struct GARNEMEX_Region_Info
    {
        /// <summary>
        /// A region of the given base and paths, active all day on every day of the week.
        /// </summary>
        public void SetInstance(GARNEMEX_Region_Base regionBase, List<GARNEMEX_Path_Info> pathList = null)
        {
            stBase = regionBase;
            stWeek = new GARNEMEX_DayTimeSlice_OneDay[7];
            for (int i = 0; i < stWeek.Length; i++)
            {
                stWeek[i].stOneDay = new GARNEMEX_DayTimeSlice[6];
                stWeek[i].stOneDay[0].cHourEnd = 23;
                stWeek[i].stOneDay[0].cMinuteEnd = 59;
                stWeek[i].stOneDay[0].cSecondEnd = 59;
            }
            SetPathInfo(pathList ?? new List<GARNEMEX_Path_Info>());
        }

        /// <summary>Replaces the region's paths (PathInfoList).</summary>
        public void SetPathInfo(List<GARNEMEX_Path_Info> pathList)
        {
            lock (paths)
            {
                paths[stBase.szID ?? ""] = pathList;
            }
            iPathCount = pathList.Count;
            pPath = IntPtr.Zero;
        }

        /// <summary>
        /// The region with its paths laid out as Copy reads them: each path's base, its coordinate
        /// count and a pointer to its coordinates.
        /// </summary>
        public IntPtr GetCoordCIntPtr()
        {
            List<GARNEMEX_Path_Info> list = PathInfoList;
            int baseSize = Marshal.SizeOf(typeof(GARNEMEX_Path_Base));
            int coordSize = Marshal.SizeOf(typeof(GARNEMEX_Path_Coord));
            int entrySize = baseSize + 4 + IntPtr.Size;
            GARNEMEX_Region_Info region = this;
            region.iPathCount = list.Count;
            region.pPath = list.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(entrySize * list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                IntPtr entry = IntPtr.Add(region.pPath, i * entrySize);
                Marshal.StructureToPtr(list[i].szBase, entry, false);
                List<GARNEMEX_Path_Coord> coords = list[i].CoordPointList;
                IntPtr pCoords = coords.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(coordSize * coords.Count);
                for (int j = 0; j < coords.Count; j++)
                {
                    Marshal.StructureToPtr(coords[j], IntPtr.Add(pCoords, j * coordSize), false);
                }
                Marshal.WriteInt32(entry, baseSize, coords.Count);
                Marshal.WriteIntPtr(entry, baseSize + 4, pCoords);
            }
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Info)));
            Marshal.StructureToPtr(region, ptr, false);
            return ptr;
        }
    }

    public partial struct GARNEMEX_Route_Path
    {
        /// <summary>The route's coordinates (iCoordSize at pCoord); empty without them.</summary>
        public List<GARNEMEX_Path_Coord> CoordPointList
        {
            get
            {
                List<GARNEMEX_Path_Coord> list = new List<GARNEMEX_Path_Coord>();
                int size = Marshal.SizeOf(typeof(GARNEMEX_Path_Coord));
                for (int i = 0; pCoord != IntPtr.Zero && i < iCoordSize; i++)
                {
                    list.Add((GARNEMEX_Path_Coord)Marshal.PtrToStructure(IntPtr.Add(pCoord, i * size), typeof(GARNEMEX_Path_Coord)));
                }
                return list;
            }
        }

        public IntPtr GetCIntPtr()
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Path)));
            Marshal.StructureToPtr(this, ptr, false);
            return ptr;
        }

        /// <summary>The same route: the same ID.</summary>
        public bool Compare(GARNEMEX_Route_Path other)
        {
            return Compare(other.szID);
        }

        public bool Compare(string id)
        {
            return szID != null && szID.Equals(id);
        }
    }

    public partial struct GARNEMEX_Route_Plan
    {
        public void SetInstance(string id, string name, string targetId, string routePathId)
        {
            szID = id;
            szName = name;
            szTargetID = targetId;
            szRoutePathID = routePathId;
        }

        public IntPtr GetCIntPtr()
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Plan)));
            Marshal.StructureToPtr(this, ptr, false);
            return ptr;
        }

        /// <summary>The same plan: the same ID.</summary>
        public bool Compare(GARNEMEX_Route_Plan other)
        {
            return szID != null && szID.Equals(other.szID);
        }
    }
}
