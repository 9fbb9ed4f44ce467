/*
 * Keeps in-memory lists of SDK route paths, route plans and regions, and turns stored records back
 * into app-side MapRegionAPP and MapPathAPP objects. Most lookups scan a list linearly with the
 * record type's Compare method and use the first match, giving index -1, null or an empty record
 * on a miss. Add on an existing match does not append a second copy. Instead it calls Set, which
 * removes the match and appends the record Set was given, so that record moves to the end.
 * Converting back divides stored coordinates by 10,000,000, and for regions it also scales width
 * by 1/1000 and speeds by 0.0036.
 */
using System.Collections.Generic;
using System;
using SelraRix;

namespace SPMapFacade
{
    /// <summary>
    /// Local list of route paths, matched by the GARNEMEX_Route_Path Compare method.
    /// </summary>
    public class RoutePathMapRegionManageCMD
    {
        /// <summary>
        /// The property returns this live list, so callers who add or remove through it skip the
        /// Compare-based duplicate handling in Add.
        /// </summary>
        private List<GARNEMEX_Route_Path> _mapRegionRoutePathList = new List<GARNEMEX_Route_Path>();
        public List<GARNEMEX_Route_Path> mapRegionRoutePathList
        {
            get { return _mapRegionRoutePathList; }
        }

        public void Clear()
        {
            _mapRegionRoutePathList.Clear();
        }

        /// <summary>
        /// On a match, the stored route (not the passed one) goes to Set, which moves that route to
        /// the end. The passed route is then not stored.
        /// </summary>
        internal void Add(GARNEMEX_Route_Path region)
        {
            int regionInfoIndex;
            if (Get(region, out regionInfoIndex))
            {   //重复Add
                Set(mapRegionRoutePathList[regionInfoIndex]);
                return;
            }

            mapRegionRoutePathList.Add(region);
        }

        /// <summary>
        /// Replaces the first route that Compare matches and moves it to the end. An unknown route
        /// is ignored rather than added.
        /// </summary>
        public void Set(GARNEMEX_Route_Path garneMex_Route_Path)
        {
            int routePathInfoIndex;
            if (Get(garneMex_Route_Path, out routePathInfoIndex))
            {
                mapRegionRoutePathList.RemoveAt(routePathInfoIndex);
                mapRegionRoutePathList.Add(garneMex_Route_Path);
            }
        }

        /// <summary>
        /// On a match, the app region takes its ID, name and type from the matched route, with the
        /// version fixed at 1. It then gets one path for every route in the list, not only for the
        /// matched one.
        /// </summary>
        public bool Get(GARNEMEX_Route_Path baseRegion, out MapRegionAPP mapRegionApp)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {
                string regionID = mapRegionRoutePathList[regionInfoIndex].szID;
                string regionName = mapRegionRoutePathList[regionInfoIndex].szName;
                // Casting an int to an enum never throws, so a type value with no named member
                // passes through as it is.
                BVMapRegionType regionType = (BVMapRegionType)mapRegionRoutePathList[regionInfoIndex].iRouteType;
                int regionVersion = 1;

                mapRegionApp = new MapRegionAPP(regionName, regionID, regionType, regionVersion);
                foreach (var path in mapRegionRoutePathList)
                {
                    string pathID = path.szID;
                    double pathWidth = path.iWidth;
                    List<SPMapFacade.SPMap.SPMapEvent.MAPPoint> pointList = new List<SPMapFacade.SPMap.SPMapEvent.MAPPoint>();
                    foreach (var point in path.CoordPointList)
                    {
                        // Stored coordinates are integers scaled by 10,000,000, so an iLongitude
                        // of 1213456789 becomes 121.3456789. Decimal division keeps those digits
                        // exactly.
                        decimal longitude = (decimal)point.iLongitude / 10000000;
                        decimal latitude = (decimal)point.iLatitude / 10000000;
                        // MAPPoint takes longitude first, then latitude.
                        SPMapFacade.SPMap.SPMapEvent.MAPPoint nPoint = new SPMapFacade.SPMap.SPMapEvent.MAPPoint((decimal)longitude, (decimal)latitude);
                        pointList.Add(nPoint);
                    }
                    // Each route ID serves as both the name and the ID of its path. The path is
                    // added disabled, with buffer time 0 and the width value unscaled.
                    mapRegionApp.MapPathAppManage.AddPath(pathID, pathID, false , pathWidth, pointList, 0);
                }
                return true;
            }

            mapRegionApp = null;
            return false;
        }

        /// <summary>
        /// Returns the index of the first route that Compare accepts, or -1. A later duplicate is
        /// never found.
        /// </summary>
        public bool Get(GARNEMEX_Route_Path baseRegion, out int regionInfoIndex)
        {
            for (int index = 0; index < _mapRegionRoutePathList.Count; index++)
            {
                if (_mapRegionRoutePathList[index].Compare(baseRegion))
                {
                    regionInfoIndex = index;
                    return true;
                }
            }

            regionInfoIndex = -1;
            return false;
        }
    }

    /// <summary>
    /// Uses the same list handling as the class above, for route plans: first match by Compare, Add
    /// on a match hands the stored plan to Set, and Set ignores unknown plans.
    /// </summary>
    public class RouteMapRegionManageCMD
    {
        private List<GARNEMEX_Route_Plan> _mapRegionList = new List<GARNEMEX_Route_Plan>();
        public List<GARNEMEX_Route_Plan> MapRegionList
        {
            get { return _mapRegionList; }
        }

        public void Add(GARNEMEX_Route_Plan baseRegion)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {   //重复Add
                Set(MapRegionList[regionInfoIndex]);
                return;
            }

            MapRegionList.Add(baseRegion);
        }

        public bool Get(GARNEMEX_Route_Plan baseRegion, out int regionInfoIndex)
        {
            for (int index = 0; index < MapRegionList.Count; index++)
            {
                if (MapRegionList[index].Compare(baseRegion))
                {
                    regionInfoIndex = index;
                    return true;
                }
            }

            regionInfoIndex = -1;
            return false;
        }

        public void Set(GARNEMEX_Route_Plan regionInfo)
        {
            int routePlanInfoIndex;
            if (Get(regionInfo, out routePlanInfoIndex))
            {
                MapRegionList.RemoveAt(routePlanInfoIndex);
                MapRegionList.Add(regionInfo);
            }
        }

        public void Clear()
        {
            MapRegionList.Clear();
        }
    }

    public class MapRegionManageCMD
    {
        List<GARNEMEX_Region_Info> _mapRegionList = new List<GARNEMEX_Region_Info>();
        public List<GARNEMEX_Region_Info> MapRegionList
        {
            get { return _mapRegionList; }
        }

        /// <summary>
        /// On a duplicate, the passed record replaces the stored region and moves to the end.
        /// </summary>
        public void Add(GARNEMEX_Region_Info regionInfo)
        {
            int regionInfoIndex;
            if (Get(regionInfo.stBase, out regionInfoIndex))
            {   //重复Add
                Set(regionInfo);
                return;
            }

            MapRegionList.Add(regionInfo);
        }


        /// <summary>
        /// On a duplicate, the stored region goes to Set and the passed base is dropped. Otherwise
        /// a new region record is added with this base and null given as its path list.
        /// </summary>
        public void Add(GARNEMEX_Region_Base baseRegion)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {   //重复Add
                Set(MapRegionList[regionInfoIndex]);
                return;
            }

            GARNEMEX_Region_Info region = new GARNEMEX_Region_Info();
            region.SetInstance(baseRegion, null);
            MapRegionList.Add(region);
        }

        /// <summary>
        /// On a miss the out value is a new empty region record, not null, so callers must check
        /// the returned bool.
        /// </summary>
        public bool Get(GARNEMEX_Region_Base baseRegion, out GARNEMEX_Region_Info regionInfo)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {
                regionInfo = MapRegionList[regionInfoIndex];
                return true;
            }

            regionInfo = new GARNEMEX_Region_Info();
            return false;
        }

        /// <summary>
        /// Rebuilds an app region from a stored record: identity and version from stBase, then one
        /// app path per stored path, with units converted before AddPath.
        /// </summary>
        public bool Get(GARNEMEX_Region_Base baseRegion, out MapRegionAPP mapRegionApp)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {
                string regionID = MapRegionList[regionInfoIndex].stBase.szID;
                string regionName = MapRegionList[regionInfoIndex].stBase.szName;
                BVMapRegionType regionType = (BVMapRegionType)MapRegionList[regionInfoIndex].stBase.iRegionType;
                int regionVersion = MapRegionList[regionInfoIndex].stBase.iVersion;

                mapRegionApp = new MapRegionAPP(regionName, regionID, regionType, regionVersion);
                GARNEMEX_Region_Info region = MapRegionList[regionInfoIndex];
                foreach (var path in region.PathInfoList)
                {
                    GARNEMEX_Path_Info pathInfo = path;
                    string pathID = pathInfo.szBase.szID;
                    string pathName = pathInfo.szBase.szPathName;
                    // Width is divided by 1000, so an iWidth of 3500 becomes 3.5. bEnable counts
                    // as true for any nonzero value.
                    double pathWidth = (double)(pathInfo.szBase.iWidth) / 1000.0;
                    bool isEnable = (pathInfo.szBase.bEnable == 0) ? false : true;
                    LimitType actionType = (LimitType)(pathInfo.szBase.iActionType);
                    // Speeds are multiplied by 36/10000, so an iMaxSpeed of 2500 gives 9.0.
                    double maxSpeed = (double)(pathInfo.szBase.iMaxSpeed) * 36.0 / 10000.0;
                    double minSpeed = (double)(pathInfo.szBase.iMinSpeed) * 36.0 / 10000.0;
                    int bufferTime = (int)(pathInfo.szBase.iBufferTime);

                    List<SPMapFacade.SPMap.SPMapEvent.MAPPoint> pointList = new List<SPMapFacade.SPMap.SPMapEvent.MAPPoint>();
                    foreach (var item in pathInfo.CoordPointList)
                    {
                        decimal longitude = (decimal)item.iLongitude / 10000000;
                        decimal latitude = (decimal)item.iLatitude / 10000000;
                        SPMapFacade.SPMap.SPMapEvent.MAPPoint point = new SPMapFacade.SPMap.SPMapEvent.MAPPoint((decimal)longitude, (decimal)latitude);
                        pointList.Add(point);
                    }

                    mapRegionApp.MapPathAppManage.AddPath(pathName, pathID, isEnable, pathWidth , pointList , bufferTime);

                    // AddPath takes no speed or path type, so these are set afterwards on the path
                    // fetched back by ID, with speeds rounded to three decimals. If GetPath finds
                    // nothing, they stay as AddPath left them.
                    var app = mapRegionApp.MapPathAppManage.GetPath(pathID);

                    if (app != null)
                    {
                        app.MaxSpeed = Math.Round(maxSpeed, 3);
                        app.MinSpeed = Math.Round(minSpeed, 3);
                        app.PathType = actionType;
                    }
                }
                return true;
            }

            mapRegionApp = null;
            return false;
        }

        /// <summary>
        /// Finds the first stored region whose stBase Compare accepts the given base, or returns
        /// -1. Add, Set, Del and the other Get overloads all rely on this scan.
        /// </summary>
        public bool Get(GARNEMEX_Region_Base baseRegion, out int regionInfoIndex)
        {
            for (int index = 0; index < MapRegionList.Count; index++)
            {
                GARNEMEX_Region_Base mapRegionInfo = MapRegionList[index].stBase;
                if (mapRegionInfo.Compare(baseRegion))
                {
                    regionInfoIndex = index;
                    return true;
                }
            }

            regionInfoIndex = -1;
            return false;
        }

        /// <summary>
        /// Searches the paths of every region in list order and converts the first path whose ID
        /// equals pathID, using case-sensitive ordinal string equality.
        /// </summary>
        public bool Get(string pathID, out MapPathAPP pathApp)
        {
            foreach (var item in MapRegionList)
            {
                foreach (var path in item.PathInfoList)
                {
                    GARNEMEX_Path_Info pathInfo = path;
                    if (pathInfo.szBase.szID.Equals(pathID))
                    {
                        // The app path gets a fresh GUID as its ID here and another one at the
                        // end, so the returned ID never equals pathID.
                        pathApp = new MapPathAPP(
                                            pathInfo.szBase.szPathName,
                                            System.Guid.NewGuid().ToString(),
                                            (LimitType)(pathInfo.szBase.iActionType),                           
                                            (pathInfo.szBase.bEnable == 0) ? false : true,
                                           pathInfo.szBase.iWidth / 1000.0,
                                            (int)(pathInfo.szBase.iBufferTime));

                        // 3.6/1000 is the same factor as the 36/10000 used above, but these speeds
                        // are not rounded.
                        pathApp.MaxSpeed = (double)(pathInfo.szBase.iMaxSpeed) * 3.6 / 1000.0;
                        pathApp.MinSpeed = (double)(pathInfo.szBase.iMinSpeed) * 3.6 / 1000.0;
                        List<SPMapFacade.SPMap.SPMapEvent.MAPPoint> pointList = new List<SPMapFacade.SPMap.SPMapEvent.MAPPoint>();
                        foreach (var point in pathInfo.CoordPointList)
                        {
                            pointList.Add(new SPMapFacade.SPMap.SPMapEvent.MAPPoint((decimal)point.iLongitude / 10000000, (decimal)point.iLatitude / 10000000));
                        }
                        pathApp.SetPath(pointList);
                        pathApp.ID = System.Guid.NewGuid().ToString();
                        return true;
                    }
                }
            }

            pathApp = null;
            return false;
        }
        
        /// <summary>
        /// Replaces the first match with the given record and moves it to the end. An unknown
        /// region is ignored.
        /// </summary>
        public void Set(GARNEMEX_Region_Info regionInfo)
        {
            int regionInfoIndex;
            if (Get(regionInfo.stBase, out regionInfoIndex))
            {
                MapRegionList.RemoveAt(regionInfoIndex);
                MapRegionList.Add(regionInfo);
            }
        }

        /// <summary>
        /// Removes only the first region that matches. An unknown region leaves the list unchanged.
        /// </summary>
        public void Del(GARNEMEX_Region_Base baseRegion)
        {
            int regionInfoIndex;
            if (Get(baseRegion, out regionInfoIndex))
            {
                MapRegionList.RemoveAt(regionInfoIndex);
            }
        }

        public void Del(GARNEMEX_Region_Info regionInfo)
        {
            int regionInfoIndex;
            if (Get(regionInfo.stBase, out regionInfoIndex))
            {
                MapRegionList.RemoveAt(regionInfoIndex);
            }
        }

        /// <summary>
        /// Sorts regions by name, then each region's paths by path name, using culture-sensitive
        /// string.Compare, where a null name sorts first. List.Sort is not stable, so records with
        /// equal names may swap places.
        /// </summary>
        public void Sort()
        {
            MapRegionList.Sort(_CompareMapRegion);
            for (int index = 0; index < MapRegionList.Count; index++)
            {
                MapRegionList[index].PathInfoList.Sort(_ComparePathInfo);
            }
        }

        private int _CompareMapRegion(GARNEMEX_Region_Info a , GARNEMEX_Region_Info b)
        {
            return string.Compare(a.stBase.szName, b.stBase.szName);
        }

        private int _ComparePathInfo(GARNEMEX_Path_Info a, GARNEMEX_Path_Info b)
        {
            return string.Compare(a.szBase.szPathName, b.szBase.szPathName);
        }

        public void Clear()
        {
            MapRegionList.Clear();
        }
    }
}
