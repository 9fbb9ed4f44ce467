namespace SPRouteMapFacade
{
    public enum LimitType
    {

        /// <summary>
        /// Values 1 and 2 are one-sided occupation and 3 is full occupation, so the values run from
        /// least to most of the road occupied.
        /// </summary>
        PATH_ACTION_TYPE_NONE = 0, //未占道

        PATH_ACTION_TYPE_LEAVE = 1, //单边占道(离去)

        PATH_ACTION_TYPE_ENTRY = 2, //单边占道(进入)

        PATH_ACTION_TYPE_ALL = 3  //全部占道
    }

    /// <summary>
    /// 坐标转换之后的类型
    /// </summary>
    public enum OperateAfterCoordConvert
    {
        /// <summary>
        /// Only this member converts toward WGS; the named ones after it say what to do once the
        /// point is back in Baidu coordinates.
        /// </summary>
        BaiduToWgs,

        /// <summary>
        /// 创建线,延伸线上点
        /// </summary>
        CreateOrExtendLine_WgsToBaidu,

        /// <summary>
        /// 修改线上点
        /// </summary>
        ModLinePoint_WgsToBaidu,

        /// <summary>
        /// 修改划区上的点
        /// </summary>
        ModAreaPoint_WgsToBaidu,

        /// <summary>
        /// Kept last so adding a new follow-up before it leaves the earlier values unchanged.
        /// </summary>
        UnKnown
    }
}
