using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using InvokeMember;
using spPlugInterrelate;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Event;

namespace SelraRix
{
    /// <summary>
    /// The base of both programs' main windows. It is the thread every SDK callback is posted to, the
    /// host of the plug-ins (it loads them on Load and hands them the session, the command facade and
    /// the assist facade) and the place where session, dialog and query events reach the plug-ins.
    /// The programs override the virtual members to show what they need.
    /// </summary>
    public class FormMain : Form, AppInterface
    {
        public delegate void SynFunction(params object[] args);

        public enum EMOperation
        {
            TEXT_DISPLAY,
            UN_TEXT_DISPLAY
        }

        private CPlugManage m_plugManage = new CPlugManage();
        private GARNEMEXSendCmdFacade m_garnemexCmd = new GARNEMEXSendCmdFacade();
        private GARNEMEXAssistFacade m_garnemexAssist = new GARNEMEXAssistFacade();
        private GARNEMEXSession m_garnemexSession = new GARNEMEXSession();

        public CPlugManage PlugManage
        {
            get { return m_plugManage; }
        }

        public GARNEMEXSendCmdFacade GARNEMEXCmd
        {
            get { return m_garnemexCmd; }
        }

        public IBVCUAssistFacade GARNEMEXAssist
        {
            get { return m_garnemexAssist; }
        }

        public IBVCUSession GarnemexSession
        {
            get { return m_garnemexSession; }
        }

        public ResultValue GetSession(out IBVCUSession outSession)
        {
            outSession = m_garnemexSession;
            return ResultValue.GARNEMEX_RESULT_S_OK;
        }

        /// <summary>Whether closing the main window asks the user first.</summary>
        public static bool sm_isShowAskBox = true;

        #region exceptions
        /// <summary>
        /// Shows an exception that no one caught on a worker thread.
        /// </summary>
        public static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            LogUtility.Logger.Exception(e.ExceptionObject.ToString());
            if (ex != null)
            {
                FormUnHandlerExcetion.ShowDialog(ex, "AppDomain.UnhandledException");
            }
        }

        /// <summary>
        /// Shows an exception that no one caught on the UI thread; the program goes on.
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogUtility.Logger.Exception(e.Exception.ToString());
            FormUnHandlerExcetion.ShowDialog(e.Exception, "Application.ThreadException");
        }
        #endregion

        /// <summary>
        /// Runs function on this window's thread, at once when called there.
        /// </summary>
        public void SynExecFunction(SynFunction function, params object[] args)
        {
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(function, new object[] { args });
                }
                return;
            }
            function(args);
        }

        #region plug-ins
        /// <summary>
        /// The plug-ins (*.bsp) beside the program, in the Plug folder.
        /// </summary>
        protected virtual string PlugPath
        {
            get { return GlobalLocalData.AppLocation + "\\Plug"; }
        }

        /// <summary>
        /// Loads the plug-ins and offers one menu item per plug-in to the program before the window is
        /// first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ArrayList itemList = new ArrayList();
            if (!DesignMode)
            {
                foreach (PlugInterface plug in m_plugManage.LoadPlugDLL(PlugPath))
                {
                    plug.app = this;
                    if (plug.Initialise() != ResultValue.GARNEMEX_RESULT_S_OK)
                    {
                        LogUtility.Logger.Error("插件初始化失败: " + plug.Info.ToString());
                        continue;
                    }
                    GARNEMEXMenuItem item = new GARNEMEXMenuItem();
                    item.Text = plug.Info.Name == null ? plug.Info.ID : plug.Info.Name;
                    item.Tag = plug.Info.ID;
                    item.Click = GARNEMEXPlugMenuItemClick;
                    itemList.Add(item);
                }
                GARNEMEXAddMenuItems(itemList);
            }
            base.OnLoad(e);
        }

        protected virtual void GARNEMEXAddMenuItems(ArrayList itemList)
        {
        }

        protected virtual void GARNEMEXPlugMenuItemClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region session events
        public virtual void OnLoginOK(IntPtr session)
        {
            InvokeUity.InvockFunction(m_garnemexSession, "OnLogin");
        }

        public virtual void OnLoginOut(IntPtr session)
        {
            InvokeUity.InvockFunction(m_garnemexSession, "OnLoginOut");
        }

        public virtual void OnServerDisconnect(IntPtr session)
        {
            InvokeUity.InvockFunction(m_garnemexSession, "OnLoginOut");
        }

        /// <summary>
        /// Every server event goes to the plug-ins as it came.
        /// </summary>
        public virtual void OnGARNEMEXServerEvent(IntPtr session, int eventCode, int errorCode)
        {
            GARNEMEXServerEventArgs args = new GARNEMEXServerEventArgs();
            args.Sender = m_garnemexSession;
            args.Mode = TouchListenerMode.EveryOne;
            args.EventType = (SessionEvent)eventCode;
            args.EventCode = (ResultValue)errorCode;
            InvokeUity.InvockFunction(m_garnemexSession.EventListener, "OnServerEventEventListener", args);
        }

        public virtual void OnGARNEMEXServerNotify(IntPtr session, GARNEMEX_NotifyMsgContent contentMsg)
        {
            GARNEMEXServerNortifyArgs args = new GARNEMEXServerNortifyArgs();
            args.Sender = m_garnemexSession;
            args.Mode = TouchListenerMode.EveryOne;
            args.Notify = contentMsg;
            InvokeUity.InvockFunction(m_garnemexSession.EventListener, "OnServerNortifyEventListener", args);
        }

        /// <summary>
        /// Query and control results: the plug-in layer reads the ones a plug-in asked for.
        /// </summary>
        public virtual void OnGARNEMEXQueryControlEvent(IntPtr session, IntPtr pCommand, IntPtr pEvent)
        {
            ConvertAssist.ParserGARNEMEXCmdData(session, pCommand, pEvent);
        }

        public virtual void OnResponseProtobuf(int method, int submethod, int customMethod, byte[] data)
        {
            ConvertAssist.OnResponseProtobuf(method, submethod, customMethod, data);
        }
        #endregion

        #region dialog events
        private delegate bool FindChannel<T>(IBVCUPu pu, IntPtr dialog, out T channel);

        /// <summary>
        /// The channel entity of the logged-in session that owns the dialog handle.
        /// </summary>
        private T FindByDialog<T>(IntPtr dialog, FindChannel<T> find) where T : class
        {
            IBVCUPuManage puManage = m_garnemexSession.PuManage;
            for (int i = 0; i < puManage.Count; i++)
            {
                T channel;
                IBVCUPu pu = puManage.GetAt(i);
                if (pu != null && find(pu, dialog, out channel))
                {
                    return channel;
                }
            }
            return null;
        }

        public virtual void OnAudioVideoDialogEvent(IntPtr dialog, DialogEventType eventType, ResultValue result, GARNEMEXMediaDir mediaDir)
        {
            IBVCUAudioVideo audioVideo = FindByDialog<IBVCUAudioVideo>(dialog,
                delegate (IBVCUPu pu, IntPtr h, out IBVCUAudioVideo c) { return pu.ChannelManage.AudioVideoManage.Get(h, out c); });
            if (audioVideo == null)
            {
                return;
            }
            GARNEMEXAudioVideoDialogEventArgs args = new GARNEMEXAudioVideoDialogEventArgs();
            args.Sender = audioVideo;
            args.Mode = TouchListenerMode.EveryOne;
            args.AudioVideo = audioVideo;
            args.EventType = eventType;
            args.EventCode = result;
            args.MediaDir = mediaDir;
            InvokeUity.InvockFunction(audioVideo.EventListener, "OnVideoDialogEventListener", args);
        }

        private IBVCUGps FindGps(IntPtr dialog)
        {
            return FindByDialog<IBVCUGps>(dialog,
                delegate (IBVCUPu pu, IntPtr h, out IBVCUGps c) { return pu.GPSManage.Get(h, out c) || pu.ChannelManage.GpsManage.Get(h, out c); });
        }

        private IBVCUTsp FindTsp(IntPtr dialog)
        {
            return FindByDialog<IBVCUTsp>(dialog,
                delegate (IBVCUPu pu, IntPtr h, out IBVCUTsp c) { return pu.TspManage.Get(h, out c) || pu.ChannelManage.TspManage.Get(h, out c); });
        }

        public virtual void OnGARNEMEXGetGpsData(IntPtr dialog, GARNEMEX_PUCFG_GPSData data)
        {
            IBVCUGps gps = FindGps(dialog);
            if (gps == null)
            {
                return;
            }
            GARNEMEXGpsData gpsData = new GARNEMEXGpsData();
            gpsData.DataRecvTime = new GARNEMEXDateTime(new DateTime(Math.Max(1, (int)data.stTime.iYear), Math.Max(1, (int)data.stTime.iMonth), Math.Max(1, (int)data.stTime.iDay),
                data.stTime.iHour % 24, data.stTime.iMinute % 60, data.stTime.iSecond % 60));
            gpsData.Location = new GARNEMEXPoint((decimal)data.iLatitude / 10000000, (decimal)data.iLongitude / 10000000);
            GARNEMEXGpsDialogDataArgs args = new GARNEMEXGpsDialogDataArgs();
            args.Sender = gps;
            args.Mode = TouchListenerMode.EveryOne;
            args.Gps = gps;
            args.Data = gpsData;
            InvokeUity.InvockFunction(gps.EventListener, "OnGpsDialogDataListener", args);
        }

        public virtual void OnGARNEMEXGpsEvent(IntPtr dialog, DialogEventType eventType, ResultValue result)
        {
            IBVCUGps gps = FindGps(dialog);
            if (gps == null)
            {
                return;
            }
            GARNEMEXGpsDialogEventArgs args = new GARNEMEXGpsDialogEventArgs();
            args.Sender = gps;
            args.Mode = TouchListenerMode.EveryOne;
            args.Gps = gps;
            args.EventType = eventType;
            args.EventCode = result;
            InvokeUity.InvockFunction(gps.EventListener, "OnGpsDialogDataListener", args);
        }

        public virtual void OnGARNEMEXGetTspData(IntPtr dialog, byte[] data)
        {
            IBVCUTsp tsp = FindTsp(dialog);
            if (tsp == null)
            {
                return;
            }
            GARNEMEXTspDialogDataArgs args = new GARNEMEXTspDialogDataArgs();
            args.Sender = tsp;
            args.Mode = TouchListenerMode.EveryOne;
            args.Tsp = tsp;
            args.Data = data;
            InvokeUity.InvockFunction(tsp.EventListener, "OnTspDialogDataListener", args);
        }

        public virtual void OnGARNEMEXGetTspEvent(IntPtr dialog, DialogEventType eventType, ResultValue result)
        {
            IBVCUTsp tsp = FindTsp(dialog);
            if (tsp == null)
            {
                return;
            }
            GARNEMEXTspDialogEventArgs args = new GARNEMEXTspDialogEventArgs();
            args.Sender = tsp;
            args.Mode = TouchListenerMode.EveryOne;
            args.Tsp = tsp;
            args.EventType = eventType;
            args.EventCode = result;
            InvokeUity.InvockFunction(tsp.EventListener, "OnTspDialogDataListener", args);
        }

        public virtual void OnFtpEvent(IntPtr hSession, DialogEventType eventType, ResultValue result)
        {
        }
        #endregion

        #region results the programs show
        public virtual void OnGetMapRegionList(List<GARNEMEX_Region_Base> baseRegionList)
        {
        }

        public virtual void OnGetMapRegionInfo(GARNEMEX_Region_Info regionInfo)
        {
        }

        public virtual void OnGetRoutePathMapRegionInfo(GARNEMEX_Route_Path routePath)
        {
        }

        public virtual void OnGetMapRegionRouteList(List<GARNEMEX_Route_Path> routePathList)
        {
        }

        public virtual void OnGetRouteMapRegionInfo(List<GARNEMEX_Route_Plan> routePlanList)
        {
        }

        public virtual void OnGetOnLineUserList(ArrayList onlineUserList)
        {
        }

        public virtual void OnGetOnLineUserInfo(UserGroupInfo.OnlineUserAllInfo onlineUser)
        {
        }

        public virtual void SearchUserListToDlg(int code, object userData)
        {
        }

        public virtual void OnBeginSearchPuList()
        {
        }

        public virtual void OnFinishSearchPuList()
        {
        }

        public virtual void OnFinishSearchPuListOnline()
        {
        }

        public virtual void OnFinishSearchPuListAll()
        {
        }

        public virtual void OnSupportSearch()
        {
        }

        public virtual void OnUnsupportSearch()
        {
        }

        public virtual void OnSearchTimeout()
        {
        }

        public virtual void OnFinishKeywordSearch(string keyWord)
        {
        }

        /// <summary>
        /// The tray icon the program shows balloon notices on; null when it has none.
        /// </summary>
        public virtual NotifyIcon GetNotifyDisplayMSG()
        {
            return null;
        }

        public virtual void ChangeLanguage()
        {
        }
        #endregion
    }
}
