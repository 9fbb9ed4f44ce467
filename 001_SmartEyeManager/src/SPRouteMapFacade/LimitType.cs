namespace SPRouteMapFacade
{
    /// <summary>
    /// 线路限行方式
    /// </summary>
    public enum LimitType
    {
        /// <summary>
        /// Same values as SPMapFacade.LimitType, so a cast by number between the two keeps the
        /// meaning.
        /// </summary>
        PATH_ACTION_TYPE_NONE = 0, //未占道

        PATH_ACTION_TYPE_LEAVE = 1, //单边占道(离去)

        PATH_ACTION_TYPE_ENTRY = 2, //单边占道(进入)

        PATH_ACTION_TYPE_ALL = 3  //全部占道
    }
}
