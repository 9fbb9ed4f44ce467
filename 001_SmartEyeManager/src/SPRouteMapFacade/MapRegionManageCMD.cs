/*
 * Stores GARNEMEX_Region_Info entries and matches them through GARNEMEX_Region_Base.Compare when
 * adding, replacing, deleting or looking them up. Get converts a stored region and its paths into
 * MapRegionAPP or MapPathAPP objects, rescaling the integer widths, speeds and coordinates into
 * doubles and decimals. Set and Add replace a matched entry by removing it and appending the new
 * one, so replaced regions move to the end of the list until Sort orders regions and their paths
 * by name.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using System.Windows.Forms;


namespace SPRouteMapFacade
{
    /*
     * 地图轮廓管理器
     * 主要是 用于存储多个BVCU_Region_Info对象，方便组件对BVCU_Region_Info对象的管理。
     * 对轮廓的相关操作，如添加、修改、设置
     * 同一个轮廓下会存在多个轮廓线路
     */
    public class MapRegionManageCMD
    {
        /// <summary>
        /// 轮廓列表
        /// </summary>
        public List<SelraRix.GARNEMEX_Region_Info> MapRegionList
        {
            get { return _mapRegionList; }
        }
        private List<SelraRix.GARNEMEX_Region_Info> _mapRegionList = new List<SelraRix.GARNEMEX_Region_Info>();
        /// <summary>
        /// 添加入轮廓
        /// </summary>
        /// <param name="regionInfo"></param>
        public void Add(SelraRix.GARNEMEX_Region_Info regionInfo)
        {
            int index;
            // Regions are matched through GARNEMEX_Region_Base.Compare, so a region already present is
            // not added a second time.
            if (Get(regionInfo.stBase, out index))
            {
                // When a match exists the incoming regionInfo is passed to Set and replaces the
                // stored entry.
                Set(regionInfo);
                return;
            }
            MapRegionList.Add(regionInfo);
        }
        public void Add(SelraRix.GARNEMEX_Region_Base baseRegion)
        {
            int index;
            if (Get(baseRegion, out index))
            {
                // Passes the stored entry itself to Set, which removes it and appends it again.
                // The base argument is not stored; the match only moves the existing region to the
                // end.
                Set(this.MapRegionList[index]);
                return;
            }

            // Wraps a bare region base in a fresh GARNEMEX_Region_Info through SetInstance before
            // storing it.
            SelraRix.GARNEMEX_Region_Info regionInfo = new SelraRix.GARNEMEX_Region_Info();
            regionInfo.SetInstance(baseRegion);
            this.MapRegionList.Add(regionInfo);
        }
        /// <summary>
        /// 获取轮廓
        /// </summary>
        /// <param name="baseRegion"></param>
        /// <param name="regionInfo"></param>
        /// <returns></returns>
        public bool Get(SelraRix.GARNEMEX_Region_Base baseRegion, out SelraRix.GARNEMEX_Region_Info regionInfo)
        {
            // On a miss the out value is a new empty GARNEMEX_Region_Info rather than null, so callers
            // must check the return value.
            int index;
            if (Get(baseRegion, out index))
            {
                regionInfo = MapRegionList[index];
                return true;
            }
            regionInfo = new SelraRix.GARNEMEX_Region_Info();
            return false;
        }
        /// <summary>
        /// 获取轮廓
        /// </summary>
        /// <param name="baseRegion"></param>
        /// <param name="mapRegionApp"></param>
        /// <returns></returns>
        public bool Get(SelraRix.GARNEMEX_Region_Base baseRegion, out MapRegionAPP mapRegionApp)
        {
            int index;
            if (Get(baseRegion, out index))
            {
                string regionID = MapRegionList[index].stBase.szID;
                string regionName = MapRegionList[index].stBase.szName;
                BVMapRegionType regionType = (SelraRix.BVMapRegionType)MapRegionList[index].stBase.iRegionType;
                int version = MapRegionList[index].stBase.iVersion;
                mapRegionApp = new MapRegionAPP(regionName, regionID, regionType, version);
                SelraRix.GARNEMEX_Region_Info regionInfo = MapRegionList[index];
                foreach (SelraRix.GARNEMEX_Path_Info linePath in regionInfo.PathInfoList)
                {
                    SelraRix.GARNEMEX_Path_Info linePathInfo = linePath;
                    string pathID = linePathInfo.szBase.szID;
                    string pathName = linePathInfo.szBase.szPathName;
                    // Width is divided by 1000: 2500 becomes 2.5.
                    double pathWeith = (double)(linePathInfo.szBase.iWidth / 1000.0);
                    // Any nonzero value counts as enabled.
                    bool pathIsEnable = (linePathInfo.szBase.bEnable == 0 ? false : true);
                    LimitType pathActionType = (LimitType)linePathInfo.szBase.iActionType;
                    // Speed is multiplied by 36 and divided by 10000, so 10000 becomes 36.0. The
                    // result is rounded to 3 decimals when it is assigned below.
                    double maxVel = (double)(linePathInfo.szBase.iMaxSpeed * 36.0 / 10000.0);
                    double minVel = (double)(linePathInfo.szBase.iMinSpeed * 36.0 / 10000.0);
                    int bufferTime = linePathInfo.szBase.iBufferTime;
                    List<SelraRix.GARNEMEX_Path_Coord> cordList = linePathInfo.CoordPointList;
                    List<SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint> mapPointList = new List<SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint>();
                    foreach (GARNEMEX_Path_Coord point in cordList)
                    {
                        // Coordinates are divided by 10,000,000 in decimal, so 1163584000 becomes
                        // 116.3584 with no binary rounding.
                        decimal longitude = ((decimal)point.iLongitude / (decimal)(10000.0 * 1000));
                        decimal latitude = ((decimal)point.iLatitude / (decimal)(10000.0 * 1000));
                        SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint pointGPS = new SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint(longitude, latitude);
                        mapPointList.Add(pointGPS);
                    }
                    // If two path infos share an ID, AddPath keeps the first one, and GetPath
                    // below returns that first path, so the speeds and type applied next come from
                    // the later info.
                    mapRegionApp.MapPathAppManage.AddPath(pathName, pathID, pathIsEnable, pathWeith, mapPointList, bufferTime);

                    // Speeds and type are set after AddPath because AddPath takes no speeds and
                    // always starts a route with type NONE.
                    MapPathAPP pathApp = mapRegionApp.MapPathAppManage.GetPath(pathID);
                    if (pathApp != null)
                    {
                        pathApp.MaxSpeed = Math.Round(maxVel,3);
                        pathApp.MinSpeed = Math.Round(minVel,3);
                        pathApp.PathType = pathActionType;
                    }
                }
                return true;
            }
            mapRegionApp = null;
            return false;
        }
        /// <summary>
        /// 获取指定轮廓
        /// </summary>
        /// <param name="baseRegion"></param>
        /// <param name="regionInfoIndex"></param>
        /// <returns></returns>
        public bool Get(SelraRix.GARNEMEX_Region_Base baseRegion, out int regionInfoIndex)
        {
            for (int i = 0; i < MapRegionList.Count; i++)
            {
                SelraRix.GARNEMEX_Region_Base r = MapRegionList[i].stBase;
                // Returns the first entry that Compare accepts. On a miss the index is -1.
                if (r.Compare(baseRegion))
                {
                    regionInfoIndex = i;
                    return true;
                }
            }

            regionInfoIndex = -1;
            return false;
        }
        /// <summary>
        /// 根据线路寻找轮廓下的线路
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="pathApp"></param>
        /// <returns></returns>
        public bool Get(string pathID, out MapPathAPP pathApp)
        {
            foreach (SelraRix.GARNEMEX_Region_Info region in this.MapRegionList)
            {
                foreach (SelraRix.GARNEMEX_Path_Info linePathInfo in region.PathInfoList)
                {
                    SelraRix.GARNEMEX_Path_Info path = linePathInfo;
                    if (path.szBase.szID.Equals(pathID))
                    {
                        // The route gets a freshly generated ID instead of the stored szID, so it
                        // cannot be found again by the ID searched for. It has no linked controls,
                        // so the ID assignment below does no control work.
                        pathApp = new MapPathAPP(path.szBase.szPathName, System.Guid.NewGuid().ToString(), (LimitType)path.szBase.iActionType, (path.szBase.bEnable == 0 ? false : true), path.szBase.iWidth / 1000.0, path.szBase.iBufferTime);
                        // 3.6/1000 is the same factor as the 36/10000 used in the other Get, but
                        // these speeds are not rounded.
                        pathApp.MaxSpeed = path.szBase.iMaxSpeed * 3.6 / 1000;
                        pathApp.MinSpeed = path.szBase.iMinSpeed * 3.6 / 1000;
                        List<SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint> pointList = new List<SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint>();
                        foreach (SelraRix.GARNEMEX_Path_Coord point in path.CoordPointList)
                        {
                            pointList.Add(new SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint((decimal)point.iLongitude / (decimal)1.0E7, (decimal)point.iLatitude / (decimal)1.0E7));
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
        /// 设置轮廓
        /// </summary>
        /// <param name="regionInfo"></param>
        /// <returns></returns>
        public void Set(SelraRix.GARNEMEX_Region_Info regionInfo)
        {
            int index;
            // Only a region that already matches is replaced; an unmatched one is ignored here,
            // while Add appends it. The replacement goes to the end of the list.
            if (Get(regionInfo.stBase, out index))
            {
                MapRegionList.RemoveAt(index);
                MapRegionList.Add(regionInfo);
            }
        }
        /// <summary>
        /// 删除轮廓
        /// </summary>
        /// <param name="baseRegion"></param>
        public void Del(SelraRix.GARNEMEX_Region_Base baseRegion)
        {
            int index;
            if (Get(baseRegion, out index))
            {
                MapRegionList.RemoveAt(index);
            }
        }
        /// <summary>
        /// 删除轮廓
        /// </summary>
        /// <param name="regionInfo"></param>
        public void Del(SelraRix.GARNEMEX_Region_Info regionInfo)
        {
            int index;
            if (Get(regionInfo.stBase, out index))
            {
                MapRegionList.RemoveAt(index);
            }
        }
        /// <summary>
        /// 按名称 排序 轮廓 及轮廓线路
        /// </summary>
        public void Sort()
        {
            // string.Compare is culture-sensitive. List.Sort is not stable, so regions or paths
            // with equal names may change their relative order.
            this.MapRegionList.Sort(new Comparison<GARNEMEX_Region_Info>(_CompareMapRegion));
            for (int i = 0; i < this.MapRegionList.Count; i++)
            {
                this.MapRegionList[i].PathInfoList.Sort(new Comparison<GARNEMEX_Path_Info>(_ComparePathInfo));
            }
        }


        private int _CompareMapRegion(GARNEMEX_Region_Info a, GARNEMEX_Region_Info b)
        {
            return string.Compare(a.stBase.szName, b.stBase.szName);
        }

        private int _ComparePathInfo(GARNEMEX_Path_Info a, GARNEMEX_Path_Info b)
        {
            return string.Compare(a.szBase.szPathName, b.szBase.szPathName);
        }

        public void Clear()
        {
            this.MapRegionList.Clear();
        }






    }
}
