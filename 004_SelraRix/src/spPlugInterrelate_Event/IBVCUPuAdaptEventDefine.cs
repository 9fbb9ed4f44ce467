/*
 * Four listener classes each expose one event and forward a raised event to the application's main
 * form. Each On... method does nothing when no handler is subscribed or when
 * GlobalParam.GetInstance returns null. Otherwise BeginInvoke queues the handlers on the form's UI
 * thread and returns without waiting, so the handlers run later on that thread.
 */
namespace spPlugInterrelate_Event
{
    //透明通道对话事件
    public class GARNEMEXTspDialogEventListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXTspDialogEventHandler TspDialogEvent;

        public void OnTspDialogEvent(object sender, GARNEMEXTspDialogEventArgs e)
        {
            if (null != TspDialogEvent)
            {
                SelraRix.GlobalParam global = SelraRix.GlobalParam.GetInstance();
                if (null == global)
                {
                    return;
                }
                // The sender and the arguments go in as the object array that BeginInvoke unpacks
                // into the handler's two parameters.
                global.mainForm.BeginInvoke(TspDialogEvent, new object[] { sender, e });
            }
        }
    }

    //透明通道数据
    public class GARNEMEXTspDialogDataListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXTspDialogDataHandler TspDialogData;

        public void OnGetGpsDialogData(object sender, GARNEMEXTspDialogDataArgs e)
        {
            if (null != TspDialogData)
            {
                SelraRix.GlobalParam global = SelraRix.GlobalParam.GetInstance();
                if (null == global)
                {
                    return;
                }
                // Data events take the same queued path onto the main form's thread, and the
                // caller does not wait for the handlers.
                global.mainForm.BeginInvoke(TspDialogData, new object[] { sender, e });
            }
        }
    }

    //告警输入数据
    public class GARNEMEXGetAlertDataListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXGetAlertInDataEventHandler GetAlertInDataEvent;

        public void OnGetAlertInData(object sender, GARNEMEXAlertInArgs e)
        {
            if (null != GetAlertInDataEvent)
            {
                SelraRix.GlobalParam global = SelraRix.GlobalParam.GetInstance();
                if (null == global)
                {
                    return;
                }
                // Alert input data reaches its subscribers on the UI thread, after this method has
                // returned.
                global.mainForm.BeginInvoke(GetAlertInDataEvent, new object[] { sender, e });
            }
        }
    }

    //gps设备对话事件
    public class GARNEMEXGpsDialogEventListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXGpsDialogEventHandler GpsDialogEvent;

        public void OnGpsDialogEvent(object sender, GARNEMEXGpsDialogEventArgs e)
        {
            if (null != GpsDialogEvent)
            {
                SelraRix.GlobalParam global = SelraRix.GlobalParam.GetInstance();
                if (null == global)
                {
                    return;
                }
                // The GPS dialog event is queued the same way, so its handlers can touch form
                // controls directly.
                global.mainForm.BeginInvoke(GpsDialogEvent, new object[] { sender, e });
            }
        }
    }
}
