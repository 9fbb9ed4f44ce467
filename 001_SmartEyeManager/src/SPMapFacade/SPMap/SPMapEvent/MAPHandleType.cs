/*
 * Gives the fixed numbers 0, 1 and 2 to the map, a point and a line.
 */
namespace SPMapFacade.SPMap.SPMapEvent
{
    /// <summary>
    /// 事件源标识
    /// </summary>
    public enum MAPHandleType
    {
        MAP = 0,
        POINT = 1,
        LINE = 2
    }
}
