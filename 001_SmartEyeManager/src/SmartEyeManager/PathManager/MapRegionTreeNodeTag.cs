/*
 * Holds the payload of a map region tree node: a node type plus at most one of a string, a map
 * region type, a region object or a path object, chosen by which constructor is called. Fields are
 * set only in constructors and exposed through read-only properties, so a tag does not change
 * after it is created. Fields the chosen constructor does not set keep their default values, such
 * as null for the region and path.
 */
using SelraRix;

namespace SmartEyeManager.PathManager
{
    // 存放地图区域树节点的tag信息
    public class MapRegionTreeNodeTag
    {
        // 节点类型
        private MapRegionTreeNodeType _nodeType;

        // 基础区域信息
        private GARNEMEX_Region_Base _baseRegion;

        // 基础路径信息
        private GARNEMEX_Path_Base _basePathInfo;

        // 此节点中保存的字符串
        private string _nodeStringData;

        // 节点中地图区域信息类型
        private BVMapRegionType _mapRegionType;

        public GARNEMEX_Path_Base BasePathInfo {
            get {
                return _basePathInfo;
            }
        }

        public MapRegionTreeNodeType NodeType
        {
            get
            {
                return _nodeType;
            }
        }

        public GARNEMEX_Region_Base BaseRegion
        {
            get
            {
                return _baseRegion;
            }
        }

        public string NodeStringData
        {
            get
            {
                return _nodeStringData;
            }
        }

        public BVMapRegionType MapRegionInfoType
        {
            get
            {
                return _mapRegionType;
            }
        }

        // 构造函数，传入节点类型和地图区域字符串数据
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, string nodeStringData)
        {
            _nodeType = nodeType;
            _nodeStringData = nodeStringData;
        }

        // 构造函数，传入节点类型和地图区域类型
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, BVMapRegionType mapRegionType)
        {
            _nodeType = nodeType;
            _mapRegionType = mapRegionType;
        }

        // 构造函数，传入节点类型和区域信息
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, 
                                    GARNEMEX_Region_Base baseRegion)
        {
            _nodeType = nodeType;
            // The region is stored only when the node type is Region; for any other type,
            // BaseRegion stays null even if a region was passed.
            if (MapRegionTreeNodeType.Region == _nodeType)
            {
                _baseRegion = baseRegion;
            }
        }

        // 构造函数，传入节点类型和路径信息
        public MapRegionTreeNodeTag(MapRegionTreeNodeType nodeType, GARNEMEX_Path_Base pathInfo)
        {
            _nodeType = nodeType;
            // This uses the same guard as the region constructor: a path passed with a node type
            // other than Path is dropped, and BasePathInfo stays null.
            if (MapRegionTreeNodeType.Path == _nodeType)
            {
                _basePathInfo = pathInfo;
            }
        }
    }  
}
