#region 引用

using System.Windows.Forms;
using GARNEMEX.Search;
using ManagedLayer;
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

#endregion

namespace spPlugInterrelate_Entity {
    /// <summary>
    ///     pu设备
    /// </summary>
    public interface IBVCUPu : IBVCUBase {
        /// <summary>
        ///     id
        /// </summary>
        string ID { get; }
        /// <summary>
        ///     名称
        /// </summary>
        string Name { get; }
        /// <summary>
        ///     地址
        /// </summary>
        GARNEMEXPoint Location { get; }
        /// <summary>
        ///     在线状态
        /// </summary>
        GARNEMEXOnLineStatus OnlineStatus { get; }

        // 实实在在的属性
        /// <summary>
        ///     通道管理
        /// </summary>
        IBVCUChannelManage ChannelManage { get; }
        /// <summary>
        ///     报警输入管理
        /// </summary>
        IBVCUAlertInManage AlertInManage { get; }

        /// <summary>
        ///     GPS管理
        /// </summary>
        IBVCUGpsManage GPSManage { get; }
        /// <summary>
        ///     透明串口管理
        /// </summary>
        IBVCUTspManage TspManage { get; }

        // 和实体挂钩的属性
        /// <summary>
        ///     所属会话
        /// </summary>
        IBVCUSession Parent { get; }

        /// <summary>
        ///     事件管理
        /// </summary>
        GARNEMEXPuListenerManage EventListener { get; }


        //方法的聚合属性  


        /// <summary>
        ///     请求获取子设备信息
        /// </summary>
        /// <param name="plugInfo"></param>
        ResultValue GetSubDeviceInfo(GARNEMEXPlugInformation plugInfo);

        /// <summary>
        ///     重新启动PU设备
        /// </summary>
        /// <param name="plugInfo"></param>
        ResultValue Reboot(GARNEMEXPlugInformation plugInfo);
    }
}
