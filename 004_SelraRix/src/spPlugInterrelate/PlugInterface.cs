using spPlugInterrelate_Entity;
using spPlugInterrelate_Cmd;

namespace spPlugInterrelate
{
    /// <summary>
    /// 插件的接口
    /// </summary>
    public interface PlugInterface
    {
        /// <summary>
        /// 调用程序的接口类型
        /// </summary>
        AppInterface app { get; set; }
        /// <summary>
        /// 初始化控件，这个方法应当只被调用一次，且在获取MainControl和CtrlControl前
        /// </summary>
        /// <returns></returns>
        ResultValue Initialise();
        /// <summary>
        /// 获取主界面控件，需要由调用函数在合适的地方添加此控件显示出来
        /// </summary>
        System.Windows.Forms.UserControl MainControl { get; }
        /// <summary>
        /// 获取控制界面控件，需要由调用函数在合适的地方添加此控件显示出来
        /// </summary>
        System.Windows.Forms.UserControl CtrlControl { get; }
        /// <summary>
        /// 插件提供的信息说明
        /// </summary>
        GARNEMEXPlugInformation Info { get; }
    }
}
