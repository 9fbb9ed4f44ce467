namespace SPRouteMapFacade.SPRouteMap.SPMapEvent
{
    /// <summary>
    /// 事件类型枚举
    /// </summary>
    public enum MAPEventType
    {
        /// <summary>
        /// Same codes as SPMapFacade's MAPEventType, so events convert between the two by number.
        /// </summary>
        BVMAP_EVENT_TYPE_UNKNOWN = 0,	    //未知
        BVMAP_EVENT_TYPE_LCLICK = 1,	    //鼠标左键
        BVMAP_EVENT_TYPE_DCLICK = 2,	    //鼠标双击
        BVMAP_EVENT_TYPE_RCLICK = 3,	    //鼠标右键
        BVMAP_EVENT_TYPE_DRAG = 4,	        //拖动
        BVMAP_EVENT_TYPE_MAPINI = 5,	    //地图控件初始化完成
        BVMAP_EVENT_TYPE_MOUSEMOVE = 6,     //鼠标移动
        BVMAP_EVENT_TYPE_RESERVED = 0xff    //预留项
    }
}
