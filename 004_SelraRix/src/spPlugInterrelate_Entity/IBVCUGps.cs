/*
 * Describes a PU's GPS channel. Besides the channel and sub-device members it inherits, it exposes
 * event listeners, the latest real-time GPS data, and a Close request that returns a ResultValue.
 */
#region

using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     Gps数据管理实体
    /// </summary>
    public interface IBVCUGps : IBVCUPuSubDev, IBVCUChannel, IBVCUBase
    {
        GARNEMEXGpsListenerManage EventListener { get; }

        /// <summary>
        ///     实时Gps状态
        /// </summary>
        GARNEMEXGpsData ActualTimeData { get; }

        /// <summary>
        ///     关闭Gps数据对话
        /// </summary>
        /// <returns>OK</returns>
        ResultValue Close(GARNEMEXPlugInformation plugInfo);
    }
}
