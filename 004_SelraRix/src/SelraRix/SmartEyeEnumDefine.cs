namespace SelraRix
{
    /// <summary>
    /// 地图区域类型
    /// </summary>
    public enum BVMapRegionType
    {
        /// <summary>
        /// Route, region and point repeat in three groups, plain, overlay and alarm, numbered 1 to
        /// 9; 0 is unknown.
        /// </summary>
        BVREGION_TYPE_UNKNOWN = 0,
        BVREGION_TYPE_ROUTE = 1,
        BVREGION_TYPE_REGION = 2,
        BVREGION_TYPE_POINT = 3,
        BVREGION_TYPE_OVERLAY_ROUTE = 4,
        BVREGION_TYPE_OVERLAY_REGION = 5,
        BVREGION_TYPE_OVERLAY_POINT = 6,
        BVREGION_TYPE_ALARM_ROUTE = 7,
        BVREGION_TYPE_ALARM_REGION = 8,
        BVREGION_TYPE_ALARM_POINT = 9,
        // The manager's names: paths and route plans are routes, fences are regions.
        BV_MAP_REGION_TYPE_PATH = BVREGION_TYPE_ROUTE, MAP_REGION_ROUTE = BVREGION_TYPE_ROUTE, MapRegionType_RouteMap = BVREGION_TYPE_ROUTE, REGION_EDIT_MAP_ROUTE_PLAN = BVREGION_TYPE_ROUTE, BVMapPathPlanning = BVREGION_TYPE_ROUTE,
        BV_MAP_REGION_TYPE_FENCE = BVREGION_TYPE_REGION, MAP_REGION_FENCE = BVREGION_TYPE_REGION,
    }

    /// <summary>
    /// Numeric values are fixed at 0 to 2.
    /// </summary>
    public enum CheckResult
    {
        Ignore = 0,
        Close = 1,
        Reboot = 2
    }

    /// <summary>
    /// 流传输路径
    /// </summary>
    public enum EnumStreamPathWay
    {
        /// <summary>
        /// Auto is 0, so a zero-initialized value selects automatic.
        /// </summary>
        STREAM_PATHWAY_AUTO = 0,
        STREAM_PATHWAY_VTDU = 1,
        STREAM_PATHWAY_P2P = 2
    }

    public enum Event_LinkAction_Type
    {
        ORDINARY = 0,
        UNKNOWN = 1,
        BATCH = 2,
        ALL_DEVICE_BATCH = 3
    }

    public enum MapObjectParent
    {
        Point_Parent_Map_Review = 0,
        Point_Parent_Record_Play = 1,
        // The monitor's names: the live map and the track replay map.
        TYPE_LIVE_MAP = Point_Parent_Map_Review, TYPE_REPLAY_MAP = Point_Parent_Record_Play
    }

    public enum MapObjectType
    {
        MapObjectType_UnKnow = 0,
        MapObjectType_Point = 1,
        MapObjectType_Line = 2,
        MapObjectType_Point_Line = 3,
        // The monitor's names: a mark point, a drawn line, a line through mark points.
        TYPE_MARK_POINT = MapObjectType_Point, TYPE_POLYLINE = MapObjectType_Line, TYPE_MARK_POINTLINE = MapObjectType_Point_Line
    }
}
