namespace SmartEyeManager.RoutePlanning
{
    /// <summary>
    /// 地图区域树菜单类型
    /// </summary>
    public enum MapRegionTreeNodeType
    {
        /// <summary>
        /// Values match the enum of the same name in SmartEyeManager.PathManager.
        /// </summary>
        Session = 0,
        RegionType = 1,
        Region = 2,
        Path = 3
    }
}
