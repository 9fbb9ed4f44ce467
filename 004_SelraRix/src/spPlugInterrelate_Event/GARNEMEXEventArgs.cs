/*
 * Carries device, alert-input, user, server and data events from the client core to plug-ins. Each
 * event's args class records a sender, a delivery mode and a target hash. A plug-in calls a
 * manager's RegisterListener with its information and a handler, and the manager keeps one
 * listener per plug-in ID hash. When a subclass raises the manager's protected method, every
 * matching listener hands the same args object to BeginInvokeOnMainForm. That method queues the
 * listener's handlers on the shared main form, so they run later on its UI thread and never inside
 * the raising call.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using spPlugInterrelate;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;

namespace spPlugInterrelate_Event
{
    /// <summary>
    /// The handler types plug-ins register with the listener managers. Every handler is called on the
    /// main form's thread.
    /// </summary>
    public class GARNEMEXEventHandler
    {
        /// <summary>
        /// Each delegate pairs with one args class below. Control.BeginInvoke calls a handler with
        /// the sender and args by reflection, so a handler must take exactly this (object, args)
        /// shape.
        /// </summary>
        public delegate void GARNEMEXGetPuListEventHandler(object sender, GARNEMEXPuListArgs e);
        public delegate void GARNEMEXPuDeviceInfoEventHandler(object sender, GARNEMEXPuArgs e);
        public delegate void GARNEMEXServerEventEventHandler(object sender, GARNEMEXServerEventArgs e);
        public delegate void GARNEMEXServerNotifyEventHandler(object sender, GARNEMEXServerNortifyArgs e);
        public delegate void GARNEMEXGetUserGroupListEventHandler(object sender, GARNEMEXUserGroupListArgs e);
        public delegate void GARNEMEXGetUserListEventHandler(object sender, GARNEMEXUserListArgs e);
        public delegate void GARNEMEXProtobufEventHandler(object sender, GARNEMEXProtobufDataArgs e);
        public delegate void GARNEMEXGetAlertInDataEventHandler(object sender, GARNEMEXAlertInArgs e);
        public delegate void GARNEMEXGpsDialogDataHandler(object sender, GARNEMEXGpsDialogDataArgs e);
        public delegate void GARNEMEXGpsDialogEventHandler(object sender, GARNEMEXGpsDialogEventArgs e);
        public delegate void GARNEMEXTspDialogDataHandler(object sender, GARNEMEXTspDialogDataArgs e);
        public delegate void GARNEMEXTspDialogEventHandler(object sender, GARNEMEXTspDialogEventArgs e);
        public delegate void GARNEMEXAudioVideoDialogEventHandler(object sender, GARNEMEXAudioVideoDialogEventArgs e);
    }

    #region Args
    /// <summary>
    /// Who raised the event and who gets it: everyone, or the plug-in whose ID hash is HashCode.
    /// </summary>
    public class GARNEMEXBaseArgs : EventArgs
    {
        /// <summary>
        /// Managers pass this value, not themselves, as the sender that handlers receive.
        /// </summary>
        public object Sender { get; set; }

        /// <summary>
        /// EveryOne reaches every listener a manager holds. Any other mode reaches only the
        /// listeners whose plug-in ID hash equals HashCode.
        /// </summary>
        public TouchListenerMode Mode { get; set; }

        /// <summary>
        /// Compared with PlugInfo.ID.GetHashCode() and ignored under EveryOne. For example, a
        /// plug-in whose ID hashes to 12345 gets a targeted event only when HashCode is 12345.
        /// </summary>
        public int HashCode { get; set; }
    }

    public class GARNEMEXPuListArgs : GARNEMEXBaseArgs
    {
        public List<IBVCUPu> PuList { get; set; }
    }

    public class GARNEMEXPuArgs : GARNEMEXBaseArgs
    {
        public IBVCUPu Pu { get; set; }
    }

    public class GARNEMEXAlertInArgs : GARNEMEXBaseArgs
    {
        public IBVCUAlertIn AlertIn { get; set; }
    }

    public class GARNEMEXUserGroupListArgs : GARNEMEXBaseArgs
    {
        public GARNEMEX_UCFG_UserGroup[] UserGroupList { get; set; }
    }

    public class GARNEMEXUserListArgs : GARNEMEXBaseArgs
    {
        public GARNEMEX_UCFG_User[] UserList { get; set; }
    }

    public class GARNEMEXServerEventArgs : GARNEMEXBaseArgs
    {
        public SessionEvent EventType { get; set; }

        public ResultValue EventCode { get; set; }
    }

    public class GARNEMEXServerNortifyArgs : GARNEMEXBaseArgs
    {
        public GARNEMEX_NotifyMsgContent Notify { get; set; }
    }

    public class GARNEMEXProtobufDataArgs : GARNEMEXBaseArgs
    {
        public int Method { get; set; }

        public int SubMethod { get; set; }

        public int CustomMethod { get; set; }

        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Adds the layer's response to the method numbers and data of its base.
    /// </summary>
    public class DataEventArgs : GARNEMEXProtobufDataArgs
    {
        public ManagedLayer.LayerResponse Response { get; set; }
    }

    public class GARNEMEXGpsDialogDataArgs : GARNEMEXBaseArgs
    {
        public IBVCUGps Gps { get; set; }

        public GARNEMEXGpsData Data { get; set; }
    }

    public class GARNEMEXGpsDialogEventArgs : GARNEMEXBaseArgs
    {
        public IBVCUGps Gps { get; set; }

        public DialogEventType EventType { get; set; }

        public ResultValue EventCode { get; set; }
    }

    public class GARNEMEXTspDialogDataArgs : GARNEMEXBaseArgs
    {
        public IBVCUTsp Tsp { get; set; }

        public byte[] Data { get; set; }
    }

    public class GARNEMEXTspDialogEventArgs : GARNEMEXBaseArgs
    {
        public IBVCUTsp Tsp { get; set; }

        public DialogEventType EventType { get; set; }

        public ResultValue EventCode { get; set; }
    }

    public class GARNEMEXAudioVideoDialogEventArgs : GARNEMEXBaseArgs
    {
        public IBVCUAudioVideo AudioVideo { get; set; }

        public DialogEventType EventType { get; set; }

        public ResultValue EventCode { get; set; }

        public GARNEMEXMediaDir MediaDir { get; set; }
    }
    #endregion

    /// <summary>
    /// What a plug-in implements to get the protobuf replies: file searches, file transfer and
    /// dialog notices.
    /// </summary>
    public interface GARNEMEXDataEvent
    {
        void OnSearchFile(ResultValue result, List<GARNEMEX.Search.Search_FileInfo> fileInfo);

        void FileTransferOnEvent(ResultValue result, ManagedLayer.Layer_LCMT_File_TransferParam_OnEvent message);

        void OnDialogEvent(ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_OnEvent message);
    }

    #region listeners
    public class GARNEMEXGetUserGroupListListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXGetUserGroupListEventHandler GetUserGroupListEvent;

        /// <summary>
        /// Returns at once; the handlers run later on the main form's thread.
        /// </summary>
        public void OnGetUserGroupList(object sender, GARNEMEXUserGroupListArgs e)
        {
            BeginInvokeOnMainForm(GetUserGroupListEvent, sender, e);
        }

        /// <summary>
        /// Queues the handler on the main form's thread; with no handler or no main form the event
        /// is dropped.
        /// </summary>
        internal static void BeginInvokeOnMainForm(Delegate handler, object sender, EventArgs e)
        {
            // An event with no subscribers is null, so a listener whose handlers were all removed
            // delivers nothing.
            if (handler == null)
            {
                return;
            }
            // The args object is passed by reference and read only when the UI thread runs the
            // handler. The same object goes to every matching listener, so changing it after
            // raising changes what every handler sees.
            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam == null || globalParam.mainForm == null)
            {
                return;
            }
            try
            {
                // On a delegate with several handlers, all of them run in subscription order.
                // BeginInvoke throws when the form has no window handle or is disposed, and the
                // catch drops the event. An exception from a handler is raised later on the UI
                // thread and is not caught here.
                globalParam.mainForm.BeginInvoke(handler, sender, e);
            }
            catch (Exception)
            {
            }
        }
    }

    public class GARNEMEXProtobufDataListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXProtobufEventHandler ProtbufEvent;

        public void OnProtbufData(object sender, GARNEMEXProtobufDataArgs e)
        {
            // Uses the same helper as the user-group listener, so every listener queues its
            // handlers alike.
            GARNEMEXGetUserGroupListListener.BeginInvokeOnMainForm(ProtbufEvent, sender, e);
        }
    }

    public class GARNEMEXPuDeviceInfoListener : GARNEMEXBaseListener
    {
        public event GARNEMEXEventHandler.GARNEMEXPuDeviceInfoEventHandler PuDeviceInfoEvent;

        public void OnPuDeviceInfo(object sender, GARNEMEXPuArgs e)
        {
            GARNEMEXGetUserGroupListListener.BeginInvokeOnMainForm(PuDeviceInfoEvent, sender, e);
        }
    }
    #endregion

    #region managers
    /// <summary>
    /// Finds the loaded plug-in with the same ID hash as info, for a new listener.
    /// </summary>
    internal static class GARNEMEXPlugLookup
    {
        /// <summary>
        /// Returns the Info object held in the plug-in list, not the caller's. Matching compares ID
        /// hash codes only, and the first loaded plug-in in list order that matches wins.
        /// </summary>
        public static GARNEMEXPlugInformation LoadedPlugInfo(GARNEMEXPlugInformation info)
        {
            if (info == null || info.ID == null)
            {
                return null;
            }
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null || param.mainForm == null)
            {
                return null;
            }
            foreach (PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    return plug.Info;
                }
            }
            // Logs that the plug-in is not loaded. The null that follows makes the caller's
            // registration fail.
            LogUtility.Logger.Error(string.Format("注册事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return null;
        }
    }

    /// <summary>
    /// The listeners of one device: its device information (sub devices) as it arrives.
    /// </summary>
    public class GARNEMEXPuListenerManage
    {
        /// <summary>
        /// Holds at most one listener per plug-in ID hash, because RegisterListener reuses a match
        /// before adding. Kept in registration order, which is the order of delivery.
        /// </summary>
        private IList<GARNEMEXPuDeviceInfoListener> PuDeviceInfoListenerList = new List<GARNEMEXPuDeviceInfoListener>();

        /// <summary>
        /// Returns false for a null info or ID, or for a plug-in that is not loaded. Otherwise the
        /// handler is attached and the method returns true.
        /// </summary>
        public bool RegisterListener(GARNEMEXPlugInformation info, GARNEMEXEventHandler.GARNEMEXPuDeviceInfoEventHandler fOnPuDeviceInfo)
        {
            if (info == null || info.ID == null)
            {
                return false;
            }
            foreach (GARNEMEXPuDeviceInfoListener listener in PuDeviceInfoListenerList)
            {
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    // Removing before adding keeps one copy of a handler registered twice: -=
                    // drops the attached one and += puts it back once. For a new handler, -= does
                    // nothing. Different handlers of one plug-in all collect on its single
                    // listener.
                    listener.PuDeviceInfoEvent -= fOnPuDeviceInfo;
                    listener.PuDeviceInfoEvent += fOnPuDeviceInfo;
                    return true;
                }
            }
            // Only a plug-in's first registration checks that it is loaded; later ones match by
            // hash alone.
            GARNEMEXPlugInformation plugInfo = GARNEMEXPlugLookup.LoadedPlugInfo(info);
            if (plugInfo == null)
            {
                return false;
            }
            GARNEMEXPuDeviceInfoListener data = new GARNEMEXPuDeviceInfoListener();
            data.PlugInfo = plugInfo;
            data.PuDeviceInfoEvent += fOnPuDeviceInfo;
            PuDeviceInfoListenerList.Add(data);
            return true;
        }

        /// <summary>
        /// Suppose listeners hold plug-ins A (hash 11) and B (hash 22). Mode EveryOne queues both.
        /// Any other mode with HashCode 22 queues only B's handlers, and HashCode 33 queues none.
        /// </summary>
        protected void OnPuDeviceInfoEventListener(GARNEMEXPuArgs args)
        {
            for (int i = 0; i < PuDeviceInfoListenerList.Count; ++i)
            {
                if (args.Mode == TouchListenerMode.EveryOne ||
                    PuDeviceInfoListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    PuDeviceInfoListenerList[i].OnPuDeviceInfo(args.Sender, args);
                }
            }
        }
    }

    /// <summary>
    /// The listeners of one alert input: its current data as it arrives.
    /// </summary>
    public class GARNEMEXAlertInListenerInManage
    {
        /// <summary>
        /// Holds one listener per plug-in ID hash, as the device manager's list does.
        /// </summary>
        private IList<GARNEMEXGetAlertDataListener> AlertDataListenerList = new List<GARNEMEXGetAlertDataListener>();

        /// <summary>
        /// Same find-or-create steps and return values as the device manager's RegisterListener,
        /// here for alert-input data handlers.
        /// </summary>
        public bool RegisterListener(GARNEMEXPlugInformation info, GARNEMEXEventHandler.GARNEMEXGetAlertInDataEventHandler fOnGetAlertInData)
        {
            if (info == null || info.ID == null)
            {
                return false;
            }
            foreach (GARNEMEXGetAlertDataListener listener in AlertDataListenerList)
            {
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.GetAlertInDataEvent -= fOnGetAlertInData;
                    listener.GetAlertInDataEvent += fOnGetAlertInData;
                    return true;
                }
            }
            GARNEMEXPlugInformation plugInfo = GARNEMEXPlugLookup.LoadedPlugInfo(info);
            if (plugInfo == null)
            {
                return false;
            }
            GARNEMEXGetAlertDataListener data = new GARNEMEXGetAlertDataListener();
            data.PlugInfo = plugInfo;
            data.GetAlertInDataEvent += fOnGetAlertInData;
            AlertDataListenerList.Add(data);
            return true;
        }

        /// <summary>
        /// Same delivery rule as the device manager: every listener under EveryOne, otherwise only
        /// those whose plug-in ID hash equals args.HashCode.
        /// </summary>
        protected void OnEventListener(GARNEMEXAlertInArgs args)
        {
            for (int i = 0; i < AlertDataListenerList.Count; ++i)
            {
                if (args.Mode == TouchListenerMode.EveryOne ||
                    AlertDataListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    AlertDataListenerList[i].OnGetAlertInData(args.Sender, args);
                }
            }
        }
    }
    #endregion
}
