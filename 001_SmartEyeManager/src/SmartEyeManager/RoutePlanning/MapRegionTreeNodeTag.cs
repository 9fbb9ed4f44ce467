/*
 * A tag object for tree nodes that pairs a node type with at most one payload: a route plan, a
 * string, a region type, a region object or a path object. Each constructor sets the type and
 * fills one payload field, or none, and leaves the other fields at their defaults. The read-only
 * getters expose the node type and the payloads, and nothing can be changed after construction.
 */
using SelraRix;

namespace SmartEyeManager.RoutePlanning {
    public class MapRegionTreeNodeTag
    {


        #region 属性
        /// <summary>
        /// Set by every constructor, so it is the one value each tag is sure to carry.
        /// </summary>
        private MapRegionTreeNodeType _nodeType;
		
		private GARNEMEX_Region_Base _baseRegion;
        /// <summary>
        /// 火眼线路信息
        /// </summary>
        private GARNEMEX_Path_Base _basePathInfo;

        private GARNEMEX_Route_Path _nodeData;
        private string _nodeStringData;

        /// <summary>
        /// 火眼重点区域
        /// </summary>
        private BVMapRegionType _mapRegionType;
        #endregion

        #region 获取方法

        /// <summary>
        /// 线路规划信息
        /// </summary>
        public GARNEMEX_Route_Path RoutePathBaseRegion
        {
            get { return _nodeData; }
        }

        /// <summary>
        /// 火眼线路信息
        /// </summary>
        public GARNEMEX_Path_Base BasePathInfo
        {
            get { return _basePathInfo; }
        }

        /// <summary>
        /// 火眼重点区域信息
        /// </summary>
        public GARNEMEX_Region_Base BaseRegion
        {
            get { return _baseRegion; }
        }

        /// <summary>
        /// Returns the same field as RoutePathBaseRegion, which is null unless the route-path
        /// constructor was used.
        /// </summary>
        public GARNEMEX_Route_Path routePlan
        {
            get { return _nodeData; }
        }
        /// <summary>
        /// 节点类型
        /// </summary>
        public MapRegionTreeNodeType NodeType
        {
            get { return _nodeType; }
        }


        /// <summary>
        /// 重点区域类型
        /// </summary>
        public BVMapRegionType MapRegionInfoType
        {
            // Returns the enum's default value unless the region-type constructor was used.
            get { return _mapRegionType; }
        }
        #endregion

        #region "初始化方法"

        /// <summary>
        /// The argument is a route path despite its name, and it is stored in _nodeData.
        /// </summary>
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, GARNEMEX_Route_Path nodeStringData)
        {
            _nodeType = nodeType;
            _nodeData = nodeStringData;
        }

        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, string nodeStringData)
        {
            _nodeType = nodeType;
            _nodeStringData = nodeStringData;
        }


        /// <summary>
        /// 构造函数, 指定重点区域类型
        /// </summary>
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, BVMapRegionType mapRegionType)
        {
            _nodeType = nodeType;
            _mapRegionType = mapRegionType;
        }

        /// <summary>
        /// 构造函数, 如节点类型为 MapRegionTreeNodeType.Region时
        /// </summary>
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, GARNEMEX_Region_Base baseRegion)
        {
            _nodeType = nodeType;
            // For example, passing MapRegionTreeNodeType.Path together with a region object stores
            // only the type, and BaseRegion stays null.
            if (MapRegionTreeNodeType.Region == _nodeType)
            {
                _baseRegion = baseRegion;
            }
        }

        /// <summary>
        /// 火眼线路信息
        /// </summary>
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, GARNEMEX_Path_Base pathInfo)
        {
            _nodeType = nodeType;
            // Any type other than Path drops the path object, and BasePathInfo then returns null.
            if (MapRegionTreeNodeType.Path == _nodeType)
            {
                _basePathInfo = pathInfo;
            }
        }
        #endregion
    }
}
