/*
 * Static senders that turn local region and route data into GARNEMEX command structures and hand
 * them to BVSDKAdapter. Every sender reads the SDK handle and the default session from the
 * GlobalParam singleton at call time. Each one does nothing, or returns -1, when the singleton is
 * null. ConvertCmdApp serves the add and set paths: it translates a MapRegionAPP with its paths
 * and GPS coordinates into a GARNEMEX_Region_Info with an all-day schedule. Only SendCmdMod and
 * the route-path SendCmdDel return the SDK result; the other senders return nothing.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using System.Windows.Forms;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using System.Runtime.InteropServices;
namespace SPRouteMapFacade
{
    public class MapRegionCmd
    {
        /// <summary>
        /// The base record holds the region id, name, version and type, with the type cast to int.
        /// Each path contributes its id, name, enable flag, type, width, speeds and buffer time,
        /// plus its coordinates.
        /// </summary>
        private static GARNEMEX_Region_Info ConvertCmdApp(MapRegionAPP mapRegionApp)
        {
            GARNEMEX_Region_Base baseRegionCmd = new GARNEMEX_Region_Base();
            baseRegionCmd.SetInstance(
                mapRegionApp.ID,
                mapRegionApp.Name,
                mapRegionApp.Version,
                (int)mapRegionApp.RegionType);

            List<GARNEMEX_Path_Info> pathInfoCmdList = new List<GARNEMEX_Path_Info>();
            foreach (MapPathAPP path in mapRegionApp.MapPathAppManage.PathList)
            {
                GARNEMEX_Path_Base pathInfo = new GARNEMEX_Path_Base();
                pathInfo.SetInstance(path.ID, path.Name, path.IsEnable, (int)path.PathType, path.PathWidth, path.MaxSpeed, path.MinSpeed, path.BufferTime);

                // Each path gets a fresh coordinate list, so coordinates never mix between paths.
                // Points are taken from GpsPoint, not MapPoint, and converted to double in
                // latitude-then-longitude order.
                List<GARNEMEX_Path_Coord> coordList = new List<GARNEMEX_Path_Coord>();
                foreach (PointMapping pinMap in path.PointList)
                {
                    double latitude = Convert.ToDouble(pinMap.GpsPoint.Lat);
                    double longitude = Convert.ToDouble(pinMap.GpsPoint.Lng);
                    GARNEMEX_Path_Coord coord = new GARNEMEX_Path_Coord(latitude, longitude);
                    coordList.Add(coord); 
                }
                GARNEMEX_Path_Info pathInfoCmd = new GARNEMEX_Path_Info();
                pathInfoCmd.SetInstance(pathInfo, coordList);

                pathInfoCmdList.Add(pathInfoCmd);
            }
            GARNEMEX_Region_Info GARNEMEX_Region_Info_Cmd = new GARNEMEX_Region_Info();
            GARNEMEX_Region_Info_Cmd.SetInstance(baseRegionCmd, pathInfoCmdList);
            // The schedule always covers 7 days of 6 slices each. Only the first slice of each day
            // is filled, spanning 00:00:00 to 23:59:59; the other five keep their default values.
            GARNEMEX_Region_Info_Cmd.stWeek = new GARNEMEX_Region_Info.GARNEMEX_DayTimeSlice_OneDay[7];
            for (int i = 0; i<GARNEMEX_Region_Info_Cmd.stWeek.Length;i++)
            {
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay = new GARNEMEX_DayTimeSlice[6];
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cHourBegin = 0;
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cMinuteBegin = 0;
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cSecondBegin = 0;
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cHourEnd = 23;
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cMinuteEnd = 59;
                GARNEMEX_Region_Info_Cmd.stWeek[i].stOneDay[0].cSecondEnd = 59;
            }

            return GARNEMEX_Region_Info_Cmd;
        }
        public static void SendCmdAdd(MapRegionAPP mapRegionApp)
        {
            // These senders check only the singleton for null; a missing garnemexSession or
            // DefaultSession throws here, unlike the list and route-path getters below.
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;
           
            if (globalParam == null)
            {
                return;
            }
            // The handle and session are read fresh on every call rather than cached on the class.
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            
            // The region is converted again on every call, and the SDK receives the pointer
            // returned by GetCoordCIntPtr on the result.
            GARNEMEX_Region_Info mapRegionInfo = ConvertCmdApp(mapRegionApp);

            BVSDKAdapter.ManagedLayer_CuAddRegion(garnemexSdkHandle, session, mapRegionInfo.GetCoordCIntPtr());
        }

        /// <summary>
        /// Copies the route into a fresh struct with its coordinates laid out in one unmanaged
        /// block, e.g. 3 coords use 3 times the GARNEMEX_Path_Coord size contiguously.
        /// </summary>
        public static int SendCmdMod(GARNEMEX_Route_Path routePath)
        {
            // Returns -1 without calling the SDK when the singleton is null; otherwise returns the
            // SDK's own result for the modify request.
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return -1;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;

            // Only the id, name, route type, coordinate count and width are copied; other fields
            // of routePath2 keep their defaults.
            GARNEMEX_Route_Path routePath2 = new GARNEMEX_Route_Path();
            routePath2.szID = routePath.szID;
            routePath2.szName = routePath.szName;
            routePath2.iRouteType = routePath.iRouteType;
            routePath2.iCoordSize = routePath.iCoordSize;
            routePath2.iWidth = routePath.iWidth;
            // The coordinate count sets both the block size and the loop bound, so CoordPointList
            // must hold at least iCoordSize entries. Each coordinate is written at index times the
            // struct size; for example, index 2 starts at twice the size.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)) * routePath.iCoordSize);
            for (int index = 0; index < routePath.iCoordSize; ++index)
			{
                GARNEMEX_Path_Coord coord = new GARNEMEX_Path_Coord(routePath.CoordPointList[index].iLatitude, routePath.CoordPointList[index].iLongitude);
                Marshal.StructureToPtr(coord, ptr + index * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)), false);
			}
            routePath2.pCoord = ptr;
            
            // The route struct, now pointing at the coordinate block, is itself marshalled into a
            // separate unmanaged block. That block's pointer is what the SDK receives.
            IntPtr ptrRoute =
                Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Path)));
            Marshal.StructureToPtr(routePath2, ptrRoute, false);

            return BVSDKAdapter.ManagedLayer_CuModRoutePathInfo(garnemexSdkHandle, session, ptrRoute);
        }
        public static int SendCmdDel(GARNEMEX_Route_Path routePath)
        {
            // Returns -1 when the singleton is null. Otherwise returns the SDK result for deleting
            // the route whose pointer comes from GetCIntPtr.
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return -1;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;

            return BVSDKAdapter.ManagedLayer_CuDelRoutePathInfo(garnemexSdkHandle, session, routePath.GetCIntPtr());
        }

        public static void SendCmdDel(GARNEMEX_Region_Base baseRegion) 
        {
            // Region-deletion counterpart of the route overload; unlike that overload, it returns
            // nothing.
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;
           
            if (globalParam == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            
            BVSDKAdapter.ManagedLayer_CuDelRegion(garnemexSdkHandle, session, baseRegion.GetCIntPtr());
        }
        /// <summary>
        /// Converts first, then reuses the struct overload, so both overloads share one send path.
        /// </summary>
        public static void SendCmdSet(MapRegionAPP mapRegionApp)
        {
            GARNEMEX_Region_Info mapRegionInfo = ConvertCmdApp(mapRegionApp);
            MapRegionCmd.SendCmdSet(mapRegionInfo);
        }
        public static void SendCmdSet(GARNEMEX_Region_Info mapRegionInfo) 
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            
            BVSDKAdapter.ManagedLayer_CuSetRegion(garnemexSdkHandle, session, mapRegionInfo.GetCoordCIntPtr());
        }

        /// <summary>
        /// Builds a base region record from the four values and requests that region's info; no
        /// reply is returned here.
        /// </summary>
        public static void SendCmdGetInfo(string regionID, string regionName, int regionVersion, int regionType)
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;

            GARNEMEX_Region_Base baseRegion = new GARNEMEX_Region_Base();
            baseRegion.SetInstance(regionID, regionName, regionVersion, regionType);
            BVSDKAdapter.ManagedLayer_CuGetRegion(garnemexSdkHandle, session, baseRegion.GetCIntPtr());
        }
        /// <summary>
        /// Like the list requests, this one checks each link of the session chain and returns
        /// silently if any of them is null.
        /// </summary>
        public static void SendCmdGetRoutePathInfo(GARNEMEX_Route_Path baseRegion)
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            if (globalParam.garnemexSession == null)
            {
                return;
            }
            if (globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRoutePathInfo(garnemexSdkHandle, session, baseRegion.GetCIntPtr());
        }

        /// <summary>
        /// Sends the same request as the four-argument overload, but with a base record the caller
        /// has already built.
        /// </summary>
        public static void SendCmdGetInfo(GARNEMEX_Region_Base baseRegion)
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRegion(garnemexSdkHandle, session, baseRegion.GetCIntPtr());
        }

        /// <summary>
        /// Requests the region list without returning anything. A missing singleton, session holder
        /// or default session ends the call silently.
        /// </summary>
        public static void SendCmdGetList()
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            if (globalParam.garnemexSession == null)
            {
                return;
            }
            if (globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            BVSDKAdapter.ManagedLayer_CuGetRegionList(garnemexSdkHandle, session);
        }
        /// <summary>
        /// Requests the route path list under the same null checks as SendCmdGetList.
        /// </summary>
        public static void SendGetRouteList()
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }
            if (globalParam.garnemexSession == null)
            {
                return;
            }
            if (globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            BVSDKAdapter.ManagedLayer_CuGetRoutePathList(garnemexSdkHandle, session);
        }

        /// <summary>
        /// Applies the same three null checks as the other list requests before asking for route
        /// plan info.
        /// </summary>
        public static void SendRouteCmdList()
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            IntPtr garnemexSdkHandle = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            if (globalParam == null)
            {
                return;
            }

            if (globalParam.garnemexSession == null)
            {
                return;
            }

            if (globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            garnemexSdkHandle = globalParam.garnemexSdkHandle;
            session = globalParam.garnemexSession.DefaultSession.session;
            // Requests route plan info with an empty plan struct; fDeleteOld is false on a block
            // just allocated.
            GARNEMEX_Route_Plan basePlan = new GARNEMEX_Route_Plan();
            IntPtr t = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Plan)));
            Marshal.StructureToPtr(basePlan, t, false);
            
            int iReslut = BVSDKAdapter.ManagedLayer_CuGetRoutePlanInfo(garnemexSdkHandle, session, t);
        }

    }
}
