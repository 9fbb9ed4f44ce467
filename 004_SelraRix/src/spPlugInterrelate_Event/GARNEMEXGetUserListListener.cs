/*
 * Relays user-list notifications for one plugin to its GetUserListEvent subscribers on the main
 * form's thread. OnGetUserList does nothing when no handler is attached or when
 * GlobalParam.GetInstance returns null.
 */
using SelraRix;

namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 告诉目标对象, 获取在线用户列表
    /// </summary>
    public class GARNEMEXGetUserListListener : GARNEMEXBaseListener
    {
        /// <summary>
        /// 定义当有信号通知时回调的事件
        /// </summary>
        public event GARNEMEXEventHandler.GARNEMEXGetUserListEventHandler GetUserListEvent;

        /// <summary>
        /// 处理事件
        /// </summary>
        /// <param name="sender">触发事件对象</param>
        /// <param name="e"></param>
        public void OnGetUserList(object sender, spPlugInterrelate_Event.GARNEMEXUserListArgs e)
        {
            if (GetUserListEvent != null)
            {
                GlobalParam param = GlobalParam.GetInstance();

                if (param == null)
                {
                    return;
                }

                // BeginInvoke queues the call and returns at once, so the handlers run later on
                // the form's thread, not before OnGetUserList returns.
                param.mainForm.BeginInvoke(GetUserListEvent, new object[] { sender, e });
            }
        }
    }
}
