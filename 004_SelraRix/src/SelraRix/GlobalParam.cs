using System;
using System.Data;
using System.IO;

namespace SelraRix
{
    /// <summary>
    /// The state one program shares between its parts: the SDK handle, the configuration and local
    /// data, and the handlers that receive the SDK's callbacks. The manager and the monitor derive
    /// from it (ManagerGlobalParam, MonitorGlobalParam), register it with SetInstace, and fill in the
    /// parts that need their windows (session, dialogs, interface adapters, main form).
    /// </summary>
    public class GlobalParam : IDisposable
    {
        public enum ComponentType
        {
            Manager,
            MANAGER = Manager,
            Monitor,
            Monior = Monitor,
            UA,
            COMPONENT_TYPE_VIDEOPUMONITOR,
            DIALOG_OWNER_SMARTEYE_ITEM
        }

        private static GlobalParam instance = null;

        public static GlobalParam GetInstance()
        {
            return instance;
        }

        public static void SetInstace(GlobalParam globalParam)
        {
            instance = globalParam;
        }

        public ComponentType componentType;
        public Configuration config;
        public GlobalLocalData localData;

        #region SDK and session
        public IntPtr garnemexSdkHandle = IntPtr.Zero;
        public CuSession garnemexSession;
        public SndCmdEventHandler cmdEventHandler;
        public NetworkCmdSend netCmdSender;
        public bool bServerRetry = false;
        public bool bIsServerC = false;
        public GetServerCurrentTime serverCurrentTime;
        #endregion

        #region windows and the bridges to them
        public FormMain mainForm;
        public FormLogin loginForm;
        public CuToInterface cuToInterface;
        public InterfaceToCu interfaceToCu;
        #endregion

        #region users, devices, searches
        public UserGroupInfo userGroupInfo;
        public UserGroupInfo.UserInfo currentUser;
        public SearchPuListManual m_SearchPuListManual;
        public CuSearchPUList m_cuSearchPUList;
        public SearchUserList m_SearchUserList;
        public SearchConfHistoryMsg m_SearchConfMsg;
        public RemotePuGroup remotePuGroup;
        #endregion

        #region dialogs, files, events, map
        public CuDialog garnemexDialog;
        public DialogManager dialogManager;
        public BVSDKAdapter.EDifVideoAudio difVideoAudio = BVSDKAdapter.EDifVideoAudio.UNKOWN;
        public CuFtp cuFtp;
        public CFtpCallBacks m_ftpCallbacks;
        public FileTransferNew fileTransNew;
        public Event eventLog;
        public AlarmEventMode alarmEventMode;
        public AlarmEventAction alarmEventAction;
        public CDecoderManage decoderManage;
        public MapReviewer mapReviewer;
        public IntPtr bvMapHandle = IntPtr.Zero;
        public DataTable LocalKeyDataTable;
        #endregion

        #region USB key
        public string strUkeyID = "";
        public string strUkeyCode = "";
        public string strConnectUkeyName = "";
        public IntPtr pConnectHandle = IntPtr.Zero;
        #endregion

        /// <summary>
        /// Reads the configuration and the language, creates the SDK handle and the handlers that the
        /// SDK calls back. Must run on the UI thread (the command handler's timer pumps there).
        /// </summary>
        public GlobalParam(ComponentType type)
        {
            componentType = type;
            localData = new GlobalLocalData();
            config = new Configuration(localData.AppConfig);
            new MultiLanguage(localData.AppConfig);
            new MultiLanguage(localData.LanguageLocation + "\\" + config.LanguageFileName);

            BVSDKAdapter.FAILED(BVSDKAdapter.ManagedLayer_Init(out garnemexSdkHandle));

            netCmdSender = new NetworkCmdSend(this);
            m_ftpCallbacks = new CFtpCallBacks(this);
            cmdEventHandler = new SndCmdEventHandler(this);
            eventLog = new Event(this);
            m_SearchPuListManual = new SearchPuListManual(this);
            m_cuSearchPUList = new CuSearchPUList(this);
            m_SearchUserList = new SearchUserList(this);
            m_SearchConfMsg = new SearchConfHistoryMsg(this);
            remotePuGroup = new RemotePuGroup(this);
            dialogManager = new DialogManager(this);
            fileTransNew = new FileTransferNew(this);
            alarmEventMode = new AlarmEventMode(this);
            alarmEventAction = new AlarmEventAction(this);
            decoderManage = new CDecoderManage(this);
        }

        /// <summary>
        /// Relabels what the library shows; the programs add their own windows.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            new MultiLanguage(localData.LanguageLocation + "\\" + config.LanguageFileName);
        }

        /// <summary>
        /// Logs the sessions out and stops the command queue.
        /// </summary>
        public void Dispose()
        {
            if (garnemexSession != null)
            {
                garnemexSession.Dispose();
            }
            if (netCmdSender != null)
            {
                netCmdSender.Dispose();
            }
            if (cuFtp != null)
            {
                cuFtp.Dispose();
            }
            if (localData != null)
            {
                localData.Dispose();
            }
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
