/*
 * Lets a plug-in show text in the host UI: ShowMsg wraps the text in an EventRecord and hands it
 * to cuToInterface in SHOW mode. It returns E_FAILED only when GlobalParam has no instance.
 */
namespace spPlugInterrelate_Cmd
{
    using SelraRix;
    using static SelraRix.Event;

    public class GARNEMEXAssistFacade:IBVCUAssistFacade
    {
        /// <summary>
        /// 显示提示文字
        /// </summary>
        /// <param name="msg">提示内容</param>
        public ResultValue ShowMsg(string msg)
        {
            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            globalParam.cuToInterface.showMessageBox(new EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.SHOW);
            return ResultValue.GARNEMEX_RESULT_S_OK;
        }
    }
}
