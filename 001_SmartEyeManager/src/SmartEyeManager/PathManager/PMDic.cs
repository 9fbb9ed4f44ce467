namespace SmartEyeManager.PathManager
{
    /// <summary>
    /// 地图区域树菜单类型
    /// </summary>
    public enum MapRegionTreeNodeType
    {
        /// <summary>
        /// Values match the enum of the same name in SmartEyeManager.RoutePlanning, so converting between
        /// the two by number keeps the meaning.
        /// </summary>
        Session = 0,
        RegionType = 1,
        Region = 2,
        Path = 3
    }

    /// <summary>
    /// 剪切板数据类型
    /// </summary>
    public enum PasteBoardDataType
    {
        /// <summary>
        /// The number stored for clipboard contents is read back with this enum, so these values
        /// must stay fixed.
        /// </summary>
        Path = 0,
        Region = 1
    }
}
