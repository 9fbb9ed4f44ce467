#region

using System;
using System.Windows.Forms;
using ManagedLayer;
using spPlugInterrelate_Cmd;

#endregion

namespace spPlugInterrelate_Entity {
    /// <summary>
    ///     通道接口
    /// </summary>
    public interface IBVCUChannel : IBVCUBase {
        /// <summary>
        ///     父节点
        /// </summary>
        IBVCUPu Parent { get; }
        /// <summary>
        ///     句柄
        /// </summary>
        IntPtr Handle { get; }
        /// <summary>
        ///     Id
        /// </summary>
        int ID { get; }
        /// <summary>
        ///     名称
        /// </summary>
        string Name { get; }
        /// <summary>
        ///     类型
        /// </summary>
        ChannelType Type { get; }

        //录像,GPS,TSP等通道的打开

        /// <summary>
        ///     打开实时媒体对话的远程命令，返回对话对象
        /// </summary>
        /// <param name="plugInfo">插件数据</param>
        /// <returns>结果集</returns>
        ResultValue Open(GARNEMEXPlugInformation plugInfo);

        /// <summary>
        /// Overload that takes explicit dialog and control parameters instead of defaults.
        /// </summary>
        ResultValue Open(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogParam dialogParam,
            Layer_GARNEMEX_DialogControlParam dialogControlParam);
    }

    /// <summary>
    ///     通道管理接口
    /// </summary>
    public interface IBVCUChannelManage {
        /// <summary>
        ///     会话对话框管理
        /// </summary>
        IBVCUAudioVideoManage AudioVideoManage { get; }
        /// <summary>
        ///     Gps管理对象
        /// </summary>
        IBVCUGpsManage GpsManage { get; }

        /// <summary>
        ///     Tsp管理对象
        /// </summary>
        IBVCUTspManage TspManage { get; }
    }
}
