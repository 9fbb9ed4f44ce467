namespace SPRouteMapFacade.SPRouteMap.SPMapEvent
{
    /// <summary>
    /// 事件源标识
    /// </summary>
    public enum MAPHandleType
    {
        /// <summary>
        /// Same values as SPMapFacade's MAPHandleType.
        /// </summary>
        MAP = 0,
        POINT = 1,
        LINE = 2,
        // The map itself (no point or line) under the names the path and route pages use.
        NONE = MAP, REGION = MAP
    }
}
