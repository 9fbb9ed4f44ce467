using spPlugInterrelate_Cmd;

namespace spPlugInterrelate
{
    /// <summary>
    /// 插件接口
    /// </summary>
    public interface AppInterface
    {
        /// <summary>
        /// 获取Session
        /// </summary>
        /// <param name="outSession"></param>
        /// <returns></returns>
        ResultValue GetSession(out spPlugInterrelate_Entity.IBVCUSession outSession);
        /// <summary>
        /// 音视频解码编码Assist
        /// </summary>
        IBVCUAssistFacade GARNEMEXAssist { get; }
    }
}
