/*
 * Keeps, for each plug-in, one listener for GPS dialog data and one for GPS dialog events, and
 * routes incoming args to them. RegisterListener reuses the listener whose plug-in ID matches, or
 * creates one only for a plug-in present in the main form's PlugManage list. Dispatch reaches
 * either every listener or only the first one whose plug-in ID hash equals args.HashCode. The data
 * listener posts its event to the main form with BeginInvoke, so its handlers run on the UI
 * thread.
 */
namespace spPlugInterrelate_Event
{
    using SelraRix;
    using spPlugInterrelate;
    using spPlugInterrelate_Cmd;
    using spPlugInterrelate_Entity;
    using System;
    using System.Collections.Generic;

    public class GARNEMEXGpsDialogDataListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXGpsDialogDataHandler GpsDialogData;
        /// <summary>
        /// Does nothing when no handler is attached or GlobalParam is missing. Otherwise the whole
        /// multicast event is posted asynchronously with sender and e, so the caller does not wait
        /// for the handlers.
        /// </summary>
        public void OnGetGpsDialogData(object sender, GARNEMEXGpsDialogDataArgs e)
        {
            if (GpsDialogData != null)
            {
                GlobalParam globalParam = GlobalParam.GetInstance();
                if (globalParam != null)
                {
                    globalParam.mainForm.BeginInvoke(GpsDialogData, sender, e);
                }
            }
        }
    }

    public class GARNEMEXGpsListenerManage
    {
        /// <summary>
        /// Each list holds at most one listener per plug-in ID hash, because RegisterListener adds
        /// a listener only when no match already exists.
        /// </summary>
        private IList<GARNEMEXGpsDialogDataListener> GpsDialogDataListenerList = new List<GARNEMEXGpsDialogDataListener>();
        private IList<GARNEMEXGpsDialogEventListener> GpsDialogEventListenerList = new List<GARNEMEXGpsDialogEventListener>();

        /// <summary>
        /// Plug-ins are matched only by the hash code of their ID. Removing before adding keeps a
        /// handler from being subscribed twice: removing a handler that is not attached does
        /// nothing, so registering the same method repeatedly still fires it once. Returns false
        /// when GlobalParam is missing or no loaded plug-in matches.
        /// </summary>
        public bool RegisterListener(GARNEMEXPlugInformation info, GARNEMEXEventHandler.GARNEMEXGpsDialogDataHandler fOnGetGpsDialogData)
        {
            int index = 0;
            while (index < this.GpsDialogDataListenerList.Count)
            {
                GARNEMEXGpsDialogDataListener listener = this.GpsDialogDataListenerList[index];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.GpsDialogData -= fOnGetGpsDialogData;
                    listener.GpsDialogData += fOnGetGpsDialogData;
                    return true;
                }
                index++;
            }

            // 如果没注册过
            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam == null)
            {
                return false;
            }
            foreach (PlugInterface plug in globalParam.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXGpsDialogDataListener dataListener = new GARNEMEXGpsDialogDataListener();
                    // The new listener stores the loaded plug-in's own Info object, not the info
                    // passed by the caller.
                    dataListener.PlugInfo = plug.Info;
                    dataListener.GpsDialogData -= fOnGetGpsDialogData;
                    dataListener.GpsDialogData += fOnGetGpsDialogData;
                    GpsDialogDataListenerList.Add(dataListener);
                    return true;
                }
            }
            return false;
        }

        protected void OnGpsDialogDataListener(GARNEMEXGpsDialogDataArgs args)
        {
            // In EveryOne mode every listener is notified; otherwise the loop returns after the
            // first matching listener.
            for (int index = 0; index < this.GpsDialogDataListenerList.Count; index++)
            {
                if ((args.Mode == TouchListenerMode.EveryOne) || (this.GpsDialogDataListenerList[index].PlugInfo.ID.GetHashCode() == args.HashCode))
                {
                    this.GpsDialogDataListenerList[index].OnGetGpsDialogData(args.Sender, args);
                    if (args.Mode != TouchListenerMode.EveryOne)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same registration rules as the data overload, applied to the dialog event list.
        /// </summary>
        public bool RegisterListener(GARNEMEXPlugInformation info, GARNEMEXEventHandler.GARNEMEXGpsDialogEventHandler fOnGpsDialogEvent)
        {
            int index = 0;
            while (index < this.GpsDialogEventListenerList.Count)
            {
                GARNEMEXGpsDialogEventListener listener = this.GpsDialogEventListenerList[index];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.GpsDialogEvent -= fOnGpsDialogEvent;
                    listener.GpsDialogEvent += fOnGpsDialogEvent;
                    return true;
                }
                index++;
            }
            // 如果没注册过
            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam == null)
            {
                return false;
            }
            foreach (PlugInterface plug in globalParam.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXGpsDialogEventListener eventListerer = new GARNEMEXGpsDialogEventListener();
                    eventListerer.PlugInfo = plug.Info;
                    eventListerer.GpsDialogEvent -= fOnGpsDialogEvent;
                    eventListerer.GpsDialogEvent += fOnGpsDialogEvent;
                    GpsDialogEventListenerList.Add(eventListerer);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same dispatch as the data overload: EveryOne reaches every event listener, and any other
        /// mode reaches only the first listener whose plug-in hash matches args.HashCode. For
        /// example, with two plug-ins and a hash that matches the second, only the second is
        /// called.
        /// </summary>
        protected void OnGpsDialogDataListener(GARNEMEXGpsDialogEventArgs args)
        {
            for (int index = 0; index < this.GpsDialogEventListenerList.Count; index++)
            {
                if ((args.Mode == TouchListenerMode.EveryOne) || (this.GpsDialogEventListenerList[index].PlugInfo.ID.GetHashCode() == args.HashCode))
                {
                    this.GpsDialogEventListenerList[index].OnGpsDialogEvent(args.Sender, args);
                    if (args.Mode != TouchListenerMode.EveryOne)
                    {
                        return;
                    }
                }
            }
        }
    }
}
