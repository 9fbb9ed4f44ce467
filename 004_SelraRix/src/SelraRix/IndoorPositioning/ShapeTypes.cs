namespace SelraRix.IndoorPositioning
{
    /// <summary>
    /// 形状枚举
    /// </summary>
    public enum ShapeTypes
    {
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangular=0,
        /// <summary>
        /// 圆形
        /// </summary>
        Oval=1,   
        /// <summary>
        /// Member with no description; its value is 2 between Oval and Map.
        /// </summary>
        TextLabel=2,
        /// <summary>
        /// 地图
        /// </summary>
        Map=3
    }
}
