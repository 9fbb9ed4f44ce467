/*
 * Turns application-side map regions and route paths into GARNEMEX SDK structures and sends add,
 * modify, delete, set and query commands through BVSDKAdapter. Before each SDK call a method
 * fetches the shared GlobalParam singleton, returns early when it is null, and reads the SDK
 * handle and the default session pointer from it. ConvertCmdApp does the region conversion for
 * both SendCmdAdd and SendCmdSet. The region is built in order: identity first, then each path
 * with its settings and GPS points, then an all-day schedule for every weekday. The route modify
 * and route plan requests marshal their structures into unmanaged memory here, while the other
 * calls pass pointers from GetCIntPtr or GetCoordCIntPtr.
 */
using SelraRix;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;

namespace SPRouteMapFacade
{
    public class MapRegionCmd
    {
        /// <summary>
        /// Builds a new SDK region record on each call, so SendCmdAdd and SendCmdSet(MapRegionAPP)
        /// always send the same shape, and a change here affects both of them.
        /// </summary>
        static GARNEMEX_Region_Info ConvertCmdApp(MapRegionAPP mapRegionApp)
        {
            // AppCmd规则转CmdAPP规则
            var baseR = new GARNEMEX_Region_Base();
            // RegionType is an enum on the app side and reaches the SDK as its integer value,
            // while the ID, name and version pass through unchanged.
            baseR.SetInstance(mapRegionApp.ID, mapRegionApp.Name, mapRegionApp.Version, (int)mapRegionApp.RegionType);
            List<GARNEMEX_Path_Info> paths = new List<GARNEMEX_Path_Info>();
            // Each path in the region becomes one GARNEMEX_Path_Info, in the order the path manager
            // lists them.
            foreach (var pathApp in mapRegionApp.MapPathAppManage.PathList)
            {
                var pathBase = new GARNEMEX_Path_Base();
                // PathType is cast to its integer value. Width, speeds and buffer time go to
                // SetInstance as the app holds them, with no scaling in this method.
                pathBase.SetInstance(pathApp.ID, pathApp.Name, pathApp.IsEnable, (int)pathApp.PathType, pathApp.PathWidth, pathApp.MaxSpeed, pathApp.MinSpeed, pathApp.BufferTime);
                List<GARNEMEX_Path_Coord> sr_coorList = new List<GARNEMEX_Path_Coord>();
                foreach (var point in pathApp.PointList)
                {
                    // Only the GPS coordinate of each point is sent, taken in latitude, longitude
                    // order as the GARNEMEX_Path_Coord constructor expects.
                    double lat = Convert.ToDouble(point.GpsPoint.Lat);
                    double lng = Convert.ToDouble(point.GpsPoint.Lng);
                    var npoint = new GARNEMEX_Path_Coord(lat, lng);
                    // An app path with no points yields an empty coordinate list, and its path
                    // record is still added.
                    sr_coorList.Add(npoint);
                }

                GARNEMEX_Path_Info pathInfo = new GARNEMEX_Path_Info();
                pathInfo.SetInstance(pathBase, sr_coorList);
                paths.Add(pathInfo);
            }

            var region = new GARNEMEX_Region_Info();
            // An app region with no paths yields an empty path list, not null.
            region.SetInstance(baseR, paths);

            region.stWeek = new GARNEMEX_Region_Info.GARNEMEX_DayTimeSlice_OneDay[7];     // 七天 每天00:00 - 24:00 全天
            for (int index = 0; index < region.stWeek.Length; index++)
            {
                // Each day gets six time slices, but only slice 0 is filled. Slices 1 to 5 keep
                // the default value of every field.
                region.stWeek[index].stOneDay = new GARNEMEX_DayTimeSlice[6];
                region.stWeek[index].stOneDay[0].cHourBegin = 0;
                region.stWeek[index].stOneDay[0].cMinuteBegin = 0;
                region.stWeek[index].stOneDay[0].cSecondBegin = 0;

                // 23:59:59 is the last second that the hour, minute and second fields can hold, so
                // slice 0 spans the whole day from 00:00:00.
                region.stWeek[index].stOneDay[0].cHourEnd = 23;
                region.stWeek[index].stOneDay[0].cMinuteEnd = 59;
                region.stWeek[index].stOneDay[0].cSecondEnd = 59;
            }

            return region;
        }

        /// <summary>
        /// Nothing is sent and no error is reported when GlobalParam has no instance. The SDK
        /// call's return value is dropped.
        /// </summary>
        public static void SendCmdAdd(MapRegionAPP mapRegionApp)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            var region = ConvertCmdApp(mapRegionApp);

            // Add and set pass the pointer from the region record's GetCoordCIntPtr, while the get
            // and delete calls pass GetCIntPtr of a base record.
            BVSDKAdapter.ManagedLayer_CuAddRegion(garnemex_handle, bvc_session, region.GetCoordCIntPtr());
        }

        /// <summary>
        /// Returns the SDK result, or -1 when GlobalParam has no instance.
        /// </summary>
        public static int SendCmdMod(GARNEMEX_Route_Path routePath)
        {
            GlobalParam global = GlobalParam.GetInstance();
            System.IntPtr garnemex_handle = System.IntPtr.Zero; // 指向SDK对象的指针
            System.IntPtr bvc_session = System.IntPtr.Zero; // 会话指针

            if (global == null)
            {
                return -1;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            // The new route copies five fields from the one passed in. pCoord is set below to the
            // unmanaged coordinates, and any other field keeps its default value.
            var route = new GARNEMEX_Route_Path
            {
                szID = routePath.szID,
                szName = routePath.szName,
                iRouteType = routePath.iRouteType,
                iCoordSize = routePath.iCoordSize,
                iWidth = routePath.iWidth,
            };

            // One unmanaged block holds iCoordSize coordinate structures back to back. If a
            // GARNEMEX_Path_Coord marshalled to 16 bytes, three points would take 48 bytes.
            IntPtr routeCoordID = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)) * routePath.iCoordSize);
            // The loop is bounded by iCoordSize, not by the list length, so CoordPointList must
            // hold at least that many points or the indexer throws. An iCoordSize of 0 writes
            // nothing.
            for (int i = 0; i < routePath.iCoordSize; i++)
            {
                var coord = new GARNEMEX_Path_Coord(routePath.CoordPointList[i].iLatitude, routePath.CoordPointList[i].iLongitude);
                // Element i lands at byte offset i times the structure size, for example offsets
                // 0, 16 and 32 in the 16-byte case above.
                Marshal.StructureToPtr(coord, routeCoordID + (i * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord))), false);
            }
            route.pCoord = routeCoordID;

            // The route record, now carrying the coordinate pointer, is marshalled into its own
            // block. The SDK receives the address of that block.
            IntPtr routeID = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Path)));
            Marshal.StructureToPtr(route, routeID, false);
            return BVSDKAdapter.ManagedLayer_CuModRoutePathInfo(garnemex_handle, bvc_session, routeID);
        }

        /// <summary>
        /// Returns the SDK result, or -1 when GlobalParam has no instance. The region overload
        /// below returns nothing.
        /// </summary>
        public static int SendCmdDel(GARNEMEX_Route_Path routePath)
        {
            GlobalParam global = GlobalParam.GetInstance();
            System.IntPtr garnemex_handle = System.IntPtr.Zero; // 指向SDK对象的指针
            System.IntPtr bvc_session = System.IntPtr.Zero; // 会话指针

            if (global == null)
            {
                return -1;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            return BVSDKAdapter.ManagedLayer_CuDelRoutePathInfo(garnemex_handle, bvc_session, routePath.GetCIntPtr());
        }

        public static void SendCmdDel(GARNEMEX_Region_Base baseRegion)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuDelRegion(garnemex_handle, bvc_session, baseRegion.GetCIntPtr());
        }

        /// <summary>
        /// Converts the app region exactly as SendCmdAdd does, then sends it through the overload
        /// below.
        /// </summary>
        public static void SendCmdSet(MapRegionAPP mapRegionApp)
        {
            var region = ConvertCmdApp(mapRegionApp);
            SendCmdSet(region);
        }

        public static void SendCmdSet(GARNEMEX_Region_Info mapRegionInfo)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuSetRegion(garnemex_handle, bvc_session, mapRegionInfo.GetCoordCIntPtr());
        }

        /// <summary>
        /// Builds a base record from the four identity values and asks the SDK for that region. The
        /// call's return value is dropped.
        /// </summary>
        public static void SendCmdGetInfo(string regionID, string regionName, int regionVersion, int regionType)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            var baseRegion = new GARNEMEX_Region_Base();
            baseRegion.SetInstance(regionID, regionName, regionVersion, regionType);
            BVSDKAdapter.ManagedLayer_CuGetRegion(garnemex_handle, bvc_session, baseRegion.GetCIntPtr());
        }

        /// <summary>
        /// Asks for the route path info of a route plan record (its route path ID), through the
        /// same SDK call as SendCmdGetRoutePathInfo.
        /// </summary>
        public static void SendCmdGetRouteInfo(GARNEMEX_Route_Plan baseRegion)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            // Only szID is taken from the plan's szRoutePathID, and every other route field keeps
            // its default value.
            var routePath = new GARNEMEX_Route_Path();
            routePath.szID = baseRegion.szRoutePathID;
            BVSDKAdapter.ManagedLayer_CuGetRoutePathInfo(garnemex_handle, bvc_session, routePath.GetCIntPtr());
        }

        /// <summary>
        /// Also returns early when the session holder or its default session is null, before the
        /// session pointer is read.
        /// </summary>
        public static void SendCmdGetRoutePathInfo(GARNEMEX_Route_Path baseRegion) 
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            if (global.garnemexSession == null)
            {
                return;
            }

            if (global.garnemexSession.DefaultSession == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRoutePathInfo(garnemex_handle, bvc_session, baseRegion.GetCIntPtr());
        }

        public static void SendCmdGetInfo(GARNEMEX_Region_Base baseRegion)
        {
            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRegion(garnemex_handle, bvc_session, baseRegion.GetCIntPtr());
        }

        /// <summary>
        /// Asks for the whole region list with no filter, after the same null checks on the session
        /// chain.
        /// </summary>
        public static void SendCmdGetList() 
        {

            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            if (global.garnemexSession == null)
            {
                return;
            }

            if (global.garnemexSession.DefaultSession == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRegionList(garnemex_handle, bvc_session);
        }

        public static void SendGetRouteList()
        {

            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            if (global.garnemexSession == null)
            {
                return;
            }

            if (global.garnemexSession.DefaultSession == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            BVSDKAdapter.ManagedLayer_CuGetRoutePathList(garnemex_handle, bvc_session);
        }

        /// <summary>
        /// Asks for route plan info by passing a route plan record with every field at its default
        /// value, marshalled into unmanaged memory.
        /// </summary>
        public static void SendRouteCmdList() 
        {

            GlobalParam global = GlobalParam.GetInstance();
            IntPtr garnemex_handle = IntPtr.Zero; // 指向SDK对象的指针
            IntPtr bvc_session = IntPtr.Zero; // 会话指针
            if (global == null)
            {
                return;
            }

            if (global.garnemexSession == null)
            {
                return;
            }

            if (global.garnemexSession.DefaultSession == null)
            {
                return;
            }

            garnemex_handle = global.garnemexSdkHandle;
            bvc_session = global.garnemexSession.DefaultSession.session;

            GARNEMEX_Route_Plan emptyPlan = new GARNEMEX_Route_Plan();
            IntPtr pPlan = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Plan)));
            // The fDeleteOld argument is false here, as in the other StructureToPtr calls in this
            // class.
            Marshal.StructureToPtr(emptyPlan, pPlan, false);
            BVSDKAdapter.ManagedLayer_CuGetRoutePlanInfo(garnemex_handle, bvc_session, pPlan);
        }
    }
}
