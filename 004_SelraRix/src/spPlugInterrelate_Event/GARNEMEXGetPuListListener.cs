/*
 * Relays a platform device-list result to subscribers of GetPuListEvent on the main form's thread.
 * Nothing happens when there are no subscribers or GlobalParam.GetInstance returns null.
 */
using SelraRix;


namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 获取平台设备列表消息回调监听器 
    /// </summary>
    public class GARNEMEXGetPuListListener : GARNEMEXBaseListener
    {

        /// <summary>
        /// 获取平台设备列表事件
        /// </summary>
        public event GARNEMEXEventHandler.GARNEMEXGetPuListEventHandler GetPuListEvent;

        /// <summary>
        /// 触发获取平台设备列表事件
        /// </summary>
        /// <param name="sender">发送事件的对象，可转换为CBVCUAndPlug对象</param>
        /// <param name="args">事件参数</param>
        public void OnGetPuList(object sender,GARNEMEXPuListArgs e)
        {
            if(GetPuListEvent !=null)
            {
                //分发到主线程中执行

                GlobalParam globalParam = GlobalParam.GetInstance();
                if (null == globalParam)
                {
                    return;
                }
                // BeginInvoke queues the handlers and returns at once, so they run later on
                // mainForm's UI thread, not on the caller's thread.
                globalParam.mainForm.BeginInvoke(GetPuListEvent, sender, e);
            }
        }
    }

}
