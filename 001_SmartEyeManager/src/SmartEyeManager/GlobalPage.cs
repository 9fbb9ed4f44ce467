/*
 * Creates and holds one instance of every navigation settings control (the LeftSetting types) and
 * every configuration, info and status control the manager uses, so other code can reuse these
 * instances instead of building new ones. The constructor passes the same ManagerGlobalParam to
 * each control, so they all work from one shared state object. The main window is attached later
 * through SetMainPage. Code that reads mainPage must run after that call, because mainPage stays
 * null until then.
 */
using System.Windows.Forms;
using SmartEyeManager.PUControlManager;
using SmartEyeManager.DecoderManager;
using SmartEyeManager.VTDUManager;
using SmartEyeManager.AlarmEventManager;
using SmartEyeManager.NRUManager;
using SmartEyeManager.PathManager;
using SmartEyeManager.CentralServerManager;
using SmartEyeManager.RoutePlanning;
using SelraRix;

namespace SmartEyeManager
{
    public class GlobalPage
    {
        /// <summary>
        /// Kept so SetMainPage can publish the main window on the same parameter object every
        /// control was built with.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Null until SetMainPage is called, because the constructor does not set it.
        /// </summary>
        public BVManager mainPage;
        /// <summary>
        /// Created empty in the constructor, and no controls are added to it in this class.
        /// </summary>
        public Panel panelMainPage;

        /// <summary>
        /// Device configuration pages, one field per settings area, each built once in the
        /// constructor.
        /// </summary>
        public PuConf_StartInfo puConfigStartInfo;

        public PuConf_Channel puConfigChannel;

        public PuConf_SourceOfInput puConfigSourceOfInput;

        public PuConf_SerialPortConf puConfigSerialPortConf;

        public PuConf_PTZConf puPtzConf;

        public PuConf_AudioIn puConfigAudioIn;

        public PuConf_AudioOut puConfigAudioOut;

        public PuConf_VideoIn puConfigVideoIn;

        public PuConf_StorageSchedule puConfigStorageSchedule;

        public PuConf_GPS puConfigGPS;

        public PuConf_AlertIn puConfigAlertIn;

        public PuConf_AlertOut puConfigAlertOut;

        public PuConf_Storage puConfigStorage;

        public PuConf_PuServers puConfigPuServer;

        public PuConf_Infrared puConfigInfrared;

        public DeviceAuth deviceAuth;

        public PuConf_RecordStatus puConfigRecordStatus;

        public PuConf_Ethernet puConfigEthernet;

        public PuConf_RadioNetwork puConfigRadioNet;

        public PuConf_Wifi puConfigWifi;

        public PuConf_LinkAction puConfigLinkAction;

        public PuConf_CarInfo puConfigCarInfo;

        public PuConf_PoliceInfo puConfigPoliceInfo;

        /// <summary>
        /// Navigation controls, one per management area, each built once in the constructor and
        /// never reassigned in this class.
        /// </summary>
        public PUManageLeftSetting deviceLeft;
        public UserManageLeftSetting userLeft;
        public LogManageLeftSetting logLeft;

        public DecoderManagerLeftSetting decoderManagerLeft;

        public NRUManageLeftSetting nruLeft;

        public VTDUManageLeftSetting vtduLeft;

        public CentralServerManagerLeftSetting centralServerManagerLeft;

        public AlarmManageLeftSetting alarmLeft;

        public PathManagerLeftSetting pathLeft;

        public RoutePlanLeftSetting routeLeft;

        /// <summary>
        /// Info, result and status controls for users, servers, alarms, logs, decoders and
        /// channels, all sharing the same parameter object.
        /// </summary>
        public Configuration loginConfigure;
        public ShowGroupInfo groupInfo;
        public ShowUserInfo userInfo;
        public ShowOnlineUserList OnlineUserInfo;
        public NRU_Conf_Nru_Info nruInfo;
        public Nru_Conf_Schedule_Info nruScheduleInfo;
        public VTDU_Info vtduInfo;
        public CentralServer_Info centralServerInfo;
        public ShowAlarmEventActionInfo alarmEventActionInfo;
        public UCShowBatchAlarmLinkageInfo batchAlarmLinkageInfo;
        public UserControlRemotePuGroup userControlRemotePuGroup;
        public ShowLogQurryResult logQurryResult;
        public DecDevice_StartInfo decoderDeviceStartInfo;
        public DecoderOptions decoderOptions;
        public DecChan_StartInfo decoderChannelStartInfo;
        public DecoderChanStatus decoderChanStatus;
        public DisChan_StartInfo displayChannelStartInfo;
        public DisplayChanStatus displayChanStatus;
        public PuConf_ChannelStatus puChannelStatus;

        /// <summary>
        /// Builds every control eagerly, so each exists for the whole life of this GlobalPage, even
        /// if it is never shown.
        /// </summary>
        public GlobalPage(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;

            panelMainPage = new Panel();

            // The code passes globalParam here and m_globalParam elsewhere, but both name the same
            // reference stored on the line above.
            deviceLeft = new PUManageLeftSetting(globalParam);
            userLeft = new UserManageLeftSetting(m_globalParam);
            logLeft = new LogManageLeftSetting(m_globalParam);
            decoderManagerLeft = new DecoderManagerLeftSetting(m_globalParam);
            nruLeft = new NRUManageLeftSetting(m_globalParam);
            vtduLeft = new VTDUManageLeftSetting(m_globalParam);
            centralServerManagerLeft = new CentralServerManagerLeftSetting(m_globalParam);
            alarmLeft = new AlarmManageLeftSetting(m_globalParam);
            pathLeft = new PathManagerLeftSetting(m_globalParam);
            routeLeft = new RoutePlanLeftSetting(m_globalParam);

            puConfigStartInfo = new PuConf_StartInfo(m_globalParam);
            puConfigSerialPortConf = new PuConf_SerialPortConf(m_globalParam);
            puConfigChannel = new PuConf_Channel(m_globalParam);
            puConfigSourceOfInput = new PuConf_SourceOfInput(m_globalParam);
            puPtzConf = new PuConf_PTZConf(m_globalParam);
            puConfigAudioIn = new PuConf_AudioIn(m_globalParam);
            puConfigAudioOut = new PuConf_AudioOut(m_globalParam);
            puConfigVideoIn = new PuConf_VideoIn(m_globalParam);
            puConfigStorageSchedule = new PuConf_StorageSchedule(m_globalParam);
            puConfigGPS = new PuConf_GPS(m_globalParam);
            puConfigAlertIn = new PuConf_AlertIn(m_globalParam);
            puConfigAlertOut = new PuConf_AlertOut(m_globalParam);
            puConfigStorage = new PuConf_Storage(m_globalParam);
            puConfigPuServer = new PuConf_PuServers(m_globalParam);
            puConfigInfrared = new PuConf_Infrared(m_globalParam);
            deviceAuth = new DeviceAuth(m_globalParam);
            puConfigRecordStatus = new PuConf_RecordStatus(m_globalParam);
            puConfigEthernet = new PuConf_Ethernet(m_globalParam);
            puConfigRadioNet = new PuConf_RadioNetwork(m_globalParam);
            puConfigWifi = new PuConf_Wifi(m_globalParam);
            puConfigLinkAction = new PuConf_LinkAction(m_globalParam);
            puConfigCarInfo = new PuConf_CarInfo(m_globalParam);
            puConfigPoliceInfo = new PuConf_PoliceInfo(m_globalParam);

            groupInfo = new ShowGroupInfo(m_globalParam);
            userInfo = new ShowUserInfo(m_globalParam);
            OnlineUserInfo = new ShowOnlineUserList(m_globalParam);
            this.nruInfo = new NRU_Conf_Nru_Info(m_globalParam);
            this.nruScheduleInfo = new Nru_Conf_Schedule_Info(m_globalParam);
            this.vtduInfo = new VTDU_Info(m_globalParam);
            this.centralServerInfo = new CentralServer_Info(m_globalParam);
            this.alarmEventActionInfo = new ShowAlarmEventActionInfo(m_globalParam);
            this.batchAlarmLinkageInfo = new UCShowBatchAlarmLinkageInfo(m_globalParam);
            this.userControlRemotePuGroup = new UserControlRemotePuGroup(m_globalParam);
            this.logQurryResult = new ShowLogQurryResult(m_globalParam);
            decoderDeviceStartInfo = new DecDevice_StartInfo(m_globalParam);
            decoderOptions = new DecoderOptions(m_globalParam);
            decoderChannelStartInfo = new DecChan_StartInfo(m_globalParam);
            decoderChanStatus = new DecoderChanStatus(m_globalParam);
            displayChannelStartInfo = new DisChan_StartInfo(m_globalParam);
            displayChanStatus = new DisplayChanStatus(m_globalParam);
            puChannelStatus = new PuConf_ChannelStatus(m_globalParam);
        }

        /// <summary>
        /// Links the main window in both directions. The window goes into mainPage, and the same
        /// window goes onto the shared parameter object, so controls that hold only that object can
        /// reach it.
        /// </summary>
        public void SetMainPage(BVManager bm)
        {
            mainPage = bm;
            // After this step, mainForm on the shared object and mainPage here refer to the same
            // BVManager.
            m_globalParam.mainForm = mainPage;

            // The = sign replaces any handler already set on the delegate instead of adding
            // another one. The target is a static method, so the callback does not go through the
            // logQurryResult instance created in the constructor.
            mainPage.onSelectButtonChange = new BVManager.eventOnSelectButtonChange(ShowLogQurryResult.procOnSelectButtonChange);
        }
    }
}
