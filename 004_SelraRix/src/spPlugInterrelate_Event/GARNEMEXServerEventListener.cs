/*
 * Relays server events to ServerEvent subscribers by queuing them onto the main form's UI thread,
 * and drops the event when nothing can receive it.
 */
using System;

namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 服务器事件监听类
    /// </summary>
    public class GARNEMEXServerEventListener : spPlugInterrelate_Event.GARNEMEXBaseListener
    {
        /// <summary>
        /// 服务器事件
        /// </summary>
        public event GARNEMEXEventHandler.GARNEMEXServerEventEventHandler ServerEvent;

        /// <summary>
        /// 服务器事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnServerEvent(object sender, GARNEMEXServerEventArgs e)
        {
            // With no subscribers there is nothing to marshal, so the global instance is not
            // looked up at all.
            if (this.ServerEvent != null)
            {
                SelraRix.GlobalParam globalParam = SelraRix.GlobalParam.GetInstance();
                if (globalParam == null || globalParam.mainForm == null)
                {
                    return;
                }

                // BeginInvoke returns at once and runs the handlers later on the UI thread. Any
                // exception it throws, such as when the form has no window handle, is discarded
                // and that event is lost.
                try
                {
                    // 强制调用UI线程
                    globalParam.mainForm.BeginInvoke(ServerEvent, sender, e);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GARNEMEXServerEventListener()
            : base()
        { }
    }
}
