/*
 * Keeps an in-memory list of GARNEMEX_Route_Path records, matched through Compare, with the same
 * insert-or-replace rule as the route plan list. Besides index lookup, it can look up a path name
 * by id. It can also rebuild a MapRegionAPP whose paths come from the stored records.
 */
using System.Collections.Generic;
using SelraRix;

using SPRouteMapFacade.SPRouteMap.SPMapEvent;
namespace SPRouteMapFacade
{
    public class RoutePathMapRegionManageCMD
    {
        List<GARNEMEX_Route_Path> _mapRegionRoutePathList = new List<GARNEMEX_Route_Path>();
        public List<GARNEMEX_Route_Path> mapRegionRoutePathList
        {
            get
            {
                return _mapRegionRoutePathList;
            }
        }
        public void Clear()
        {
            _mapRegionRoutePathList.Clear();
        }

        /// <summary>
        /// 根据区域信息添加 自定义线路 信息
        /// </summary>
        /// <param name="region"></param>
        internal void Add(GARNEMEX_Route_Path region)
        {
            // An existing match is removed and the new record appended at the end; otherwise the
            // record is simply appended.
            int idx = -1;
            if (Get(region, out idx))
            {
                this.Set(region);
                return;
            }
            this.mapRegionRoutePathList.Add(region);
        }
        /// <summary>
        /// Does nothing when no stored record matches; Add is the way to insert a new one.
        /// </summary>
        public void Set(GARNEMEX_Route_Path garneMex_Route_Path)
        {
            int posIndex = -1;
            if (this.Get(garneMex_Route_Path, out posIndex))
            {
                this.mapRegionRoutePathList.RemoveAt(posIndex);
                this.mapRegionRoutePathList.Add(garneMex_Route_Path);
            }
            
        }
        /// <summary>
        /// The region's id, name, type and width come from the matched record, with iRouteType cast
        /// to BVMapRegionType. Every stored record, not just the match, is then added as a path of
        /// that region with its own id, name, width and converted points.
        /// </summary>
        public bool Get(GARNEMEX_Route_Path baseRegion, out MapRegionAPP mapRegionApp)
        {
            int posIndex = -1;
            if (Get(baseRegion, out posIndex))
            {

                string id = this.mapRegionRoutePathList[posIndex].szID;
                string name = this.mapRegionRoutePathList[posIndex].szName;
                BVMapRegionType regionType = (BVMapRegionType)this.mapRegionRoutePathList[posIndex].iRouteType;
                int width = this.mapRegionRoutePathList[posIndex].iWidth;
                mapRegionApp = new MapRegionAPP(name, id, regionType, width);
                foreach (GARNEMEX_Route_Path path in this.mapRegionRoutePathList)
                {
                    string pathID = path.szID;
                    string pathname = path.szName;
                    double pathWidth = path.iWidth;
                    List<MAPPoint> pointList = new List<MAPPoint>();
                    foreach (GARNEMEX_Path_Coord cord in path.CoordPointList)
                    {
                        // Stored coordinates are integers scaled by 10,000,000; for example,
                        // iLatitude 301234567 becomes 30.1234567. Decimal division keeps all seven
                        // fractional digits, and longitude is passed before latitude.
                        decimal longitude = ((decimal)cord.iLongitude) / 10000000;
                        decimal latitude = ((decimal)cord.iLatitude) / 10000000;
                        MAPPoint point = new MAPPoint(longitude, latitude);
                        pointList.Add(point);
                    }
                    mapRegionApp.MapPathAppManage.AddPath(pathname, pathID, false, pathWidth, pointList, 0);
                }
                return true;
            }
            mapRegionApp = null;
            return false;
        }
        public bool Get(GARNEMEX_Route_Path baseRegion, out int regionInfoIndex)
        {
            for (int index = 0; index < _mapRegionRoutePathList.Count; ++index)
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
        /// <summary>
        /// 按照线路id查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string Get(string id)
        {
            // Returns the name of the first record whose Compare accepts the id, or an empty
            // string when none does.
            for (int index = 0; index < _mapRegionRoutePathList.Count; ++index)
            {
                GARNEMEX_Route_Path routePath = _mapRegionRoutePathList[index];
                if (routePath.Compare(id))
                {
                    return _mapRegionRoutePathList[index].szName;
                }
            }
            return "";
        }
        


    }
}
