/*
 * Describes one alarm region: its name, ID, region type, version and the MapPathManageAPP holding
 * its routes. Copy produces a separate region whose routes and points are new objects.
 */
using System;
using System.Collections.Generic;
using SelraRix;

namespace SPMapFacade
{
    public class MapRegionAPP
    {
        private string _name;
        private string _id;
        private BVMapRegionType _regionType;
        private MapPathManageAPP _mapPathAppManage = new MapPathManageAPP();
        private int _version;


        /// <summary>
        /// Assigning Name here sets IsModifyRegionType to true for any non-null name, because _name
        /// starts as null.
        /// </summary>
        public MapRegionAPP(string name, string id,BVMapRegionType regionType, int version) {
            Name = name;
            ID = id;
            RegionType = regionType;
            this.Version = version;
        }

        public string Name {
            get { return _name; }
            // IsModifyRegionType reports whether the last assignment changed the name. Renaming A
            // to B sets it true, and assigning A to a region already named A sets it false.
            set { if (_name != value) {
                IsModifyRegionType = true;
                _name = value;
            } else {
                IsModifyRegionType = false;
            }  }
        }

        public string ID {
            get { return _id; }
            set { _id = value; }
        }

        public MapPathManageAPP MapPathAppManage
        {
            get { return _mapPathAppManage; }
            set { _mapPathAppManage = value; }
        }

        public int Version {
            get { return _version; }
            set { _version = value; }
        }

        public BVMapRegionType RegionType {
            get { return _regionType; }
            set { _regionType = value; }
        }

        /// <summary>
        /// 判断要修改的区域是否发生修改
        /// </summary>
        public bool IsModify {
            get; set;
        }

        public bool IsModifyRegionType
        {
            get; set;
        }

        /// <summary>
        /// 拷贝区域信息
        /// </summary>
        /// <returns></returns>
        public MapRegionAPP Copy() {

            // The copy gets a fresh route manager with no linked controls. Only name, ID, enable
            // flag, width, buffer time and points pass through AddPath, so copied routes start as
            // PATH_ACTION_TYPE_NONE with zero speeds. If a route ID repeats, only the first route
            // with that ID is kept. IsModify is not copied.
            MapRegionAPP region = new MapRegionAPP(Name, ID, RegionType, Version);
            foreach (var path in MapPathAppManage.PathList)
            {
                List<SPMapFacade.SPMap.SPMapEvent.MAPPoint> pointList = new List<SPMapFacade.SPMap.SPMapEvent.MAPPoint>();
                foreach (var pm in path.PointList)
                {
                    SPMapFacade.SPMap.SPMapEvent.MAPPoint p = new SPMapFacade.SPMap.SPMapEvent.MAPPoint(pm.GpsPoint.Lng, pm.GpsPoint.Lat);
                    pointList.Add(p);
                }

                region.MapPathAppManage.AddPath(path.Name, path.ID, path.IsEnable, path.PathWidth, pointList, path.BufferTime);
            }
            return region;
        }
    }
}
