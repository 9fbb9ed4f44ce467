#region

using System.Drawing.Design;
using System.Windows.Forms;
using ManagedLayer;
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;

#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// An audio/video channel is also an IBVCUChannel, so the channel Open overloads are available
    /// on it as well.
    /// </summary>
    public interface IBVCUAudioVideo : IBVCUChannel, IBVCUBase
    {
        /// <summary>
        /// PTZIndex
        /// </summary>
        int PTZIndex { get; }

        /// <summary>
        ///		音视频通道收发状态
        /// </summary>
        GARNEMEXMediaDir MediaDir { get; }

        /// <summary>
        ///     事件处理
        /// </summary>
        GARNEMEXAudioVideoListenerManage EventListener { get; }

        /// <summary>
        /// The control that shows the video. It is settable, so a caller can change where the video
        /// is displayed.
        /// </summary>
        Control PlayerControl { get; set; }

        /// <summary>
        /// 打开流媒体对话框
        /// </summary>
        /// <param name="browControl">显示音视频的控件</param>
        /// <param name="plugInfo">插件信息</param>
        /// <returns>执行结果</returns>
        ResultValue Open(Control browControl, GARNEMEXPlugInformation plugInfo);


        /// <summary>
        /// 打开流媒体对话框
        /// </summary>
        /// <param name="plugInfo">插件信息</param>
        /// <param name="browControl">显示音视频的控件</param>
        /// <param name="streamDir">发送数据方向</param>
        /// <returns></returns>
        ResultValue Open(GARNEMEXPlugInformation plugInfo, Control browControl,BVCUEMediaDir streamDir);

        /// <summary>
        /// 关闭流媒体对话框
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        ResultValue Close(GARNEMEXPlugInformation plugInfo);

        /// <summary>
        /// 按照对话框参数更新实时媒体对话
        /// </summary>
        /// <param name="plugInfo">插件信息</param>
        /// <param name="param">对话参数</param>
        /// <returns></returns>
        ResultValue Update(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogParam param);

        /// <summary>
        /// 获取实时媒体对话的信息
        /// </summary>
        /// <param name="plugInfo">插件信息</param>
        /// <param name="dialogInfo">对话信息</param>
        /// <returns></returns>
        ResultValue GetInfo(GARNEMEXPlugInformation plugInfo, out Layer_GARNEMEX_DialogInfo dialogInfo);

        /// <summary>
        /// 按照对话框参数控制实时媒体对话
        /// </summary>
        /// <param name="plugInfo">插件信息</param>
        /// <param name="param">对话框控制参数</param>
        /// <returns></returns>
        ResultValue Control(GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_DialogControlParam param);

        /// <summary>
        /// 对话抓拍
        /// </summary>
        /// <param name="plugInfo">插件信息</param>
        /// <param name="filename">文件路径</param>
        /// <param name="quality">抓拍质量</param>
        /// <returns></returns>
        ResultValue Snapshot(GARNEMEXPlugInformation plugInfo, string filename, int quality);

        /// <summary>
        /// 后台进行，PTZ开始或停止
        /// </summary>
        /// <param name="plugInfo">插件数据</param>
        /// <param name="ctrlType">PTZ运动类型</param>
        /// <param name="startOrStop">true:开始，false:停止</param>
        /// <returns>结果</returns>
        ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType,bool startOrStop);

        /// <summary>
        /// Adds an explicit speed to the start/stop PTZ overload above.
        /// </summary>
        ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType, bool startOrStop,int speed);
        /// <summary>
        /// Adds separate horizontal and vertical speeds.
        /// </summary>
        ResultValue PTZCtrl(GARNEMEXPlugInformation plugInfo, PTZCtrlType ctrlType, bool startOrStop, int hSpeed, int vSpeed);
    }
}
