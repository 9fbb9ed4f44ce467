namespace spPlugInterrelate_Cmd
{
    /// <summary>
    /// BVCU消息类型枚举
    /// </summary>
    public enum GARNEMEXCmdMainMthod
    {
        /// <summary>
        /// BVCU未知方法
        /// </summary>
        GARNEMEX_METHOD_UNKNOWN = 0x00,
        /// <summary>
        /// BVCU查询方法
        /// </summary>
        GARNEMEX_METHOD_QUERY = 0x01,
        /// <summary>
        /// BVCU控制方法
        /// </summary>
        GARNEMEX_METHOD_CONTROL = 0x02,
        /// <summary>
        /// BVCU订阅方法
        /// </summary>
        GARNEMEX_METHOD_SUBSCRIBE = 0x03,
        /// <summary>
        /// BVCU保留方法
        /// </summary>
        GARNEMEX_METHOD_RESERVED = 0x00080000
    }
    /// <summary>
    /// 外部报警触发类型
    /// </summary>
    public enum GARNEMEXAlertInType
    {
        /// <summary>
        /// 无效的
        /// </summary>
        GARNEMEX_ALERTIN_TYPE_INVALID = -1,
        /// <summary>
        /// 普通报警
        /// </summary>
        GARNEMEX_ALERTIN_TYPE_NORMAL = 0x00,
        /// <summary>
        /// 温度报警
        /// </summary>
        GARNEMEX_ALERTIN_TYPE_TEMPERATURE = 0x01,
        /// <summary>
        /// 电压报警
        /// </summary>
        GARNEMEX_ALERTIN_TYPE_VOLTAGE = 0x02
    }
    /// <summary>
    /// 猫眼接近类型
    /// </summary>
    public enum GARNEMEXAlartMode
    {
        /// <summary>
        /// 常开
        /// </summary>
        OpenCircuit,
        /// <summary>
        /// 常闭
        /// </summary>
        ClosedCircuit
    }

    /// <summary>
    /// Stored as an int, with 0 for bad and 1 for good.
    /// </summary>
    public enum AntennaState : int
    {
        BAD = 0,
        GOOD = 1
    }
}
