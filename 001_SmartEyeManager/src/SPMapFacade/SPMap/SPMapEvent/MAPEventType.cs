namespace SPMapFacade.SPMap.SPMapEvent
{
    /// <summary>
    /// 事件类型枚举
    /// </summary>
    public enum MAPEventType
    {
        /// <summary>
        /// Values are fixed explicitly because event codes are compared by number, and 0 is what an
        /// unset field holds.
        /// </summary>
        BVMAP_EVENT_TYPE_UNKNOWN = 0,	    //未知
        BVMAP_EVENT_TYPE_LCLICK = 1,	    //鼠标左键
        BVMAP_EVENT_TYPE_DCLICK = 2,	    //鼠标双击
        BVMAP_EVENT_TYPE_RCLICK = 3,	    //鼠标右键
        BVMAP_EVENT_TYPE_DRAG = 4,	        //拖动
        BVMAP_EVENT_TYPE_MAPINI = 5,	    //地图控件初始化完成
        BVMAP_EVENT_TYPE_MOUSEMOVE = 6,     //鼠标移动
        /// <summary>
        /// 0xff keeps room for new codes between 7 and 254 without moving this one.
        /// </summary>
        BVMAP_EVENT_TYPE_RESERVED = 0xff    //预留项
    }
}
