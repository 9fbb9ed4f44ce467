/*
 * Shows and edits one front-end unit's basic information on the right side of the configuration
 * screen, and drives that unit's firmware upgrade. setPu picks the unit and builds the shared map
 * panel. onGetStartInfo receives an InfoType, adds or removes tab pages owned by other pages in
 * m_globalParam.globalPage, and routes the data to whichever page is selected. buttonConfig_Click
 * routes the apply action the same way. An upgrade uploads the chosen file, tracked as
 * UpgradeTransfer records in m_UpgradeTransferList, then sends the upgrade command and polls the
 * unit's update status until it ends.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Text;
using System.Net;

using SelraRix;
using static SelraRix.Event;
using static SelraRix.NetworkCmdSend;


namespace SmartEyeManager.PUControlManager//PU配置界面->右侧
{
    public partial class PuConf_StartInfo : UserControl
    {
        /// <summary>
        /// Tells onGetStartInfo which part of a unit's data has arrived, and through CurrentType
        /// which part the selected tab shows; each value 0 to 9 is fixed explicitly.
        /// </summary>
        public enum InfoType
        {
            /// <summary>
            /// CurrentType returns this for both the basic-info tab and the map tab, and
            /// onGetStartInfo then refreshes them through showNormalInfo.
            /// </summary>
            BASIC = 0,
            ETHERNET = 1,
            WIFI = 2,
            RADIO = 3,
            /// <summary>
            /// This is CurrentType's fallback for any selected tab not matched before it, including
            /// the server, power, record-status and car pages that onGetStartInfo adds.
            /// </summary>
            SERVER = 4,
            ONLINE = 5,
            CARINFO = 6,
            /// <summary>
            /// CurrentType returns this when the police-info page from puConfigPoliceInfo is the
            /// selected top-level tab.
            /// </summary>
            ZFYINFO = 7,
            LIGHTINFO = 8,
            RECORDSTATUS = 9,
        };


        /// <summary>
        /// Cached delegate for reUploadBin, made on first use in onUploadUpgradeFailed and reused
        /// for every later retry queued on the main form.
        /// </summary>
        private ReUploadBin deleReUploadBin;
        /// <summary>
        /// Shared application state: sessions, SDK handle, command sender, map reviewer, and the
        /// other configuration pages this control hosts or calls.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Set once the map has been built inside panelMap, so setPu creates it only for the first
        /// unit shown.
        /// </summary>
        private bool _isCreatedPanelMap;

        /// <summary>
        /// m_ftpInterface and its three callbacks serve the upload path that logs in first
        /// (uploadBinV2, reUploadBinV2); the constructor wires the callbacks.
        /// </summary>
        private CFtpInterface m_ftpInterface;
        private CFtpInterface.FTP_OnLoginEvent m_ftpOnLoginEvent;
        private CFtpInterface.FTP_OnTransferProgress m_ftpOnTransferProgress;
        private CFtpInterface.FTP_OnTransferClose m_ftpOnTransferClose;

        /// <summary>
        /// The unit currently shown, set by setPu; most handlers dereference it, so they assume
        /// setPu has already run.
        /// </summary>
        CuSession.Pu m_pu;

        /// <summary>
        /// Pending position for the unit. buttonConfig_Click prefers it over m_pu.position only
        /// when its latitude is valid and positionType equals POSITION_EXCHANGE_OVER.
        /// </summary>
        class PuPositionChange
        {
            public const int POSITION_EXCHANGE_OVER = -1;
            public CuSession.Pu pu;
            public BVMapAdapter.BVMAP_Point position;
            public int positionType;
        }
        /// <summary>
        /// setPu resets both this and m_delPuPoint on every call, so a pending move or delete is
        /// dropped when a unit is set.
        /// </summary>
        PuPositionChange m_puPositionChange;
        /// <summary>
        /// The delete-point menu item sets this. While it is true, buttonConfig_Click sends the
        /// fixed fallback coordinates instead of any position.
        /// </summary>
        bool m_delPuPoint;

        /// <summary>
        /// Delegates for the FileTransferNew upload path. uploadUpgradeFileByNewFtp creates each
        /// once, and every later upload and retry reuses them.
        /// </summary>
        private FileTransferNew.DeleOpenTransferEvent newFtpOnOpenTrans;
        private FileTransferNew.DeleTickTransProgress newFtpOnProgress;
        /// <summary>
        /// onFtpLogin fills this with the FTP session's ID, or empties it when that info can't be
        /// read.
        /// </summary>
        private string m_ftpAddress;
        /// <summary>
        /// Handle of the FTP login session. onFtpLogin ignores logins for any other session, and
        /// this is zeroed whenever the session is logged out or the login fails.
        /// </summary>
        private IntPtr m_hFtpHandle = IntPtr.Zero;

        /// <summary>
        /// InitializeComponent must run before anything touches the designer controls. The transfer
        /// list and the FTP callbacks are set up here so they exist before any upload starts.
        /// </summary>
        public PuConf_StartInfo(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;

            InitializeComponent();

            m_UpgradeTransferList = new ArrayList();

            m_ftpInterface = new CFtpInterface(m_globalParam);
            // Storing the callbacks in fields keeps one delegate instance per callback, the same
            // instances later passed to UploadFileFtp.
            m_ftpOnLoginEvent = procFtpOnLoginEvent;
            m_ftpOnTransferProgress = procFtpOnTransferProgress;
            m_ftpOnTransferClose = procFtpOnTransferClose;
        }

        /// <summary>
        /// Makes pu the shown unit. The shared network sub-pages are cleared only when switching
        /// from one unit to a different one; the first call, or a call with the same unit, keeps
        /// them. A null pu throws here, because pu.ConfigPermission is read.
        /// </summary>
        public void setPu(CuSession.Pu pu)
        {
            if (null != m_pu)
            {
                if (m_pu != pu)
                {
                    clearValue();
                }
            }

            m_pu = pu;
            m_puPositionChange = null;
            m_delPuPoint = false;

            // Apply is usable only for an online unit the user may configure. A later tab change
            // turns it on again in tabControlServerNetConf_SelectedIndexChanged.
            buttonConfig.Enabled = ((pu.ConfigPermission) && pu.onlineStatus);

            // The map reviewer lives in m_globalParam and is shared; whichever instance first
            // finds it missing creates it.
            if (null == m_globalParam.mapReviewer)
            {
                m_globalParam.mapReviewer = new MapReviewer(m_globalParam);
            }
            
            // The map is built into panelMap once per control, and the panel is made visible
            // before createMapPanel runs.
            if (!_isCreatedPanelMap)
            {
                panelMap.Visible = true;
                m_globalParam.mapReviewer.createMapPanel(this.panelMap);
                _isCreatedPanelMap = true;
            }

            // Only a unit with a valid latitude recentres the map; otherwise the map stays where
            // it was.
            if (BVMapAdapter.ValidLatLngValue(m_pu.position.dLat))
            {
                m_globalParam.mapReviewer.CenterMapPoint(m_pu.position);
            }
        }

        /// <summary>
        /// Detaches the shared Ethernet, radio and WiFi pages from their tabs and hides the
        /// previous unit's point. onGetStartInfo adds those pages only when they are missing, so it
        /// attaches them again for the new unit.
        /// </summary>
        private void clearValue()
        {
            tabPageEthernet.Controls.Clear();
            tabPageRadioNet.Controls.Clear();
            tabPageWifi.Controls.Clear();
            
            m_globalParam.mapReviewer.hideSharePoint();
        }

        /// <summary>
        /// Fills the basic-info tab from pu and sets the editable state from permission and online
        /// status. It redraws the map point when the map tab is selected, and shows boot and online
        /// times only for an online unit.
        /// </summary>
        private void showNormalInfo(CuSession.Pu pu)
        {
            textBoxDeviceId.Text = pu.id;
            // The name keeps only the text before its last '(', so 'Gate(2)(A)' shows as
            // 'Gate(2)'. A name with no '(' is shown whole.
            if (pu.Name.Contains("("))
            {
                tNumEditBoxDeviceName.Text = pu.Name.Substring(0, pu.Name.LastIndexOf("("));
            }
            else
            {
                tNumEditBoxDeviceName.Text = pu.Name;
            }
            
            textBoxDeviceType.Text = pu.productName;
            textBoxSoftVersion.Text = pu.softwareVersion;
            textBoxHardVersion.Text = pu.hardwareVersion;
            TextBoxBluetoothDev.Text = pu.bluetoothAddr;
            textBoxManufacturer.Text = pu.manufacturerName;
            textBoxDrawStyOfOnlineDev.Text = pu.onlineThrough;
            // The raw value is then used as the lookup key for a translated text, with itself as
            // the fallback.
            textBoxDrawStyOfOnlineDev.Text = MultiLanguage.ConvertString("PuConf_StartInfo", textBoxDrawStyOfOnlineDev.Text, textBoxDrawStyOfOnlineDev.Text);

            // s_ip goes through HostToNetworkOrder and is printed as a plain decimal number, which
            // IPAddress.Parse reads as one 32-bit address, high byte first. On a little-endian
            // host a stored 0x0100007F becomes 0x7F000001, that is 2130706433, which parses to
            // 127.0.0.1.
            uint ip = (uint)IPAddress.HostToNetworkOrder((int)pu.m_stIPAddr.s_ip);
            IPAddress ipaddress = IPAddress.Parse(ip.ToString());
            String pustrIP = ipaddress.ToString();

            // The port gets the same swap of its two bytes: on a little-endian host a stored
            // 0x901F becomes 0x1F90 and is shown as 8080.
            ushort port = (ushort)IPAddress.HostToNetworkOrder((short)pu.m_stIPAddr.iPort);
            String pustrPort = port.ToString();

            textBoxOnlineAddr.Text = pustrIP + ":" + pustrPort;


            // The list is rebuilt on each call with four fixed entries, so the valid indexes are 0
            // to 3.
            ComBoxLang.Items.Clear();
            ComBoxLang.Items.Add(MultiLanguage.ConvertString("PuConf_StartInfo", "PUCONF_ENGLISH", "英语"));
            ComBoxLang.Items.Add(MultiLanguage.ConvertString("PuConf_StartInfo", "PUCONF_SIMPLECN", "简体中文"));
            ComBoxLang.Items.Add(MultiLanguage.ConvertString("PuConf_StartInfo", "PUCONF_TRADITCN", "繁体中文"));
            ComBoxLang.Items.Add(MultiLanguage.ConvertString("PuConf_StartInfo", "PUCONF_ITALY", "意大利语"));
            // A languageIndex of 0 to 3 selects that entry, a negative one falls back to the first
            // entry, and 4 or more clears the selection with -1. Setting SelectedIndex fires
            // ComBoxLang_SelectedIndexChanged, which writes the index back into m_pu, so a
            // negative index on the shown unit becomes 0.
            if (pu.languageIndex < ComBoxLang.Items.Count)
            {
                if (pu.languageIndex >= 0 && pu.languageIndex < 4)
                {
                    ComBoxLang.SelectedIndex = pu.languageIndex;
                }
                else
                {
                    ComBoxLang.SelectedIndex = 0;
                }
            }
            else
            {
                ComBoxLang.SelectedIndex = -1;
            }

            // Name edits are allowed only for an online unit with config permission. The back
            // colour is switched by hand to mark the read-only state.
            tNumEditBoxDeviceName.ReadOnly = ((!pu.ConfigPermission) || (!pu.onlineStatus));
            if (tNumEditBoxDeviceName.ReadOnly)
            {
                tNumEditBoxDeviceName.BackColor = SystemColors.Control;
            }
            else
            {
                tNumEditBoxDeviceName.BackColor = SystemColors.Window;
            }

            buttonDeviceRestart.Enabled = ((pu.ConfigPermission) && (pu.onlineStatus));
            buttonDeviceShutdown.Enabled = buttonDeviceRestart.Enabled;
            // The point is redrawn only while the map tab is on show, since this method also runs
            // for BASIC data delivered while the map tab is selected.
            if (tabControlServerNetConf.SelectedTab == tabPageMap)
            {
                showPuPointOnMap();
            }

            if (pu.onlineStatus)
            {
                panelTimeInfo.Visible = true;
                Int64 tick;
                try
                {
                    // The SDK time fields are converted to ints, built as a Gregorian date, read
                    // as UTC and converted to local time. A field out of range, such as month 0,
                    // makes the DateTime constructor throw, and the catch shows a placeholder
                    // instead.
                    tick = new DateTime(int.Parse(pu.BootTime.iYear.ToString()),
                        int.Parse(pu.BootTime.iMonth.ToString()),
                        int.Parse(pu.BootTime.iDay.ToString()),
                        int.Parse(pu.BootTime.iHour.ToString()),
                        int.Parse(pu.BootTime.iMinute.ToString()),
                        int.Parse(pu.BootTime.iSecond.ToString()), 
                        new System.Globalization.CultureInfo("en-US", false).Calendar).Ticks;
                    DateTime dt = new DateTime(tick, DateTimeKind.Utc); 
                    DateTime dtlocal = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local); //转换成本地时间
                    textBoxBootTM.Text = dtlocal.ToShortDateString() + "  " + dtlocal.ToLongTimeString();
                }
                catch (System.Exception)
                {
                    textBoxBootTM.Text = "0/0/0 0:0:";
                }//上线时间

                // The online time goes through the same conversion and fallback as the boot time.
                Int64 tick1;
                try
                {
                    tick1 = new DateTime(int.Parse(pu.OnlineTime.iYear.ToString()),
                        int.Parse(pu.OnlineTime.iMonth.ToString()),
                        int.Parse(pu.OnlineTime.iDay.ToString()),
                        int.Parse(pu.OnlineTime.iHour.ToString()),
                        int.Parse(pu.OnlineTime.iMinute.ToString()),
                        int.Parse(pu.OnlineTime.iSecond.ToString()),
                        new System.Globalization.CultureInfo("en-US", false).Calendar).Ticks;
                    DateTime dt1 = new DateTime(tick1, DateTimeKind.Utc);
                    DateTime dtlocal1 = TimeZoneInfo.ConvertTimeFromUtc(dt1, TimeZoneInfo.Local); //转换成本地时间
                    textBoxOnlineTM.Text = dtlocal1.ToShortDateString() + "  " + dtlocal1.ToLongTimeString();
                }
                catch (System.Exception)
                {
                    textBoxOnlineTM.Text = "0/0/0 0:0:0";
                }
            }
            else
            {
                // An offline unit has no boot or online time to show, so the whole time panel is
                // hidden.
                panelTimeInfo.Visible = false;
            }
        }

        /// <summary>
        /// Maps the selected top-level tab, and for network settings the selected sub-tab, to the
        /// InfoType that tab shows. The checks run in order, and anything unmatched is SERVER.
        /// </summary>
        public InfoType CurrentType
        {
            get
            {
                if (this.tabControlServerNetConf.SelectedTab == langLabel ||
                    this.tabControlServerNetConf.SelectedTab == tabPageMap)
                {
                    return InfoType.BASIC;
                }
                else
                {
                    if (this.tabControlServerNetConf.SelectedTab == tabPageNetConfig &&
                        this.tabControlNetConfig.SelectedTab == tabPageEthernet)
                    {
                        return InfoType.ETHERNET;
                    }
                    else if (this.tabControlServerNetConf.SelectedTab == tabPageNetConfig &&
                        this.tabControlNetConfig.SelectedTab == tabPageRadioNet)
                    {
                        return InfoType.RADIO;
                    }
                    else if (this.tabControlServerNetConf.SelectedTab == tabPageNetConfig &&
                        this.tabControlNetConfig.SelectedTab == tabPageWifi)
                    {
                        return InfoType.WIFI;
                    }
                    else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPoliceInfo.tabPagePoliceInfo)
                    {
                        return InfoType.ZFYINFO;
                    }
                    else
                    {
                        return InfoType.SERVER;
                    }
                }
            }
        }

        /// <summary>
        /// Handles newly arrived data of one InfoType for a unit; data for any unit other than the
        /// shown one is dropped. Optional pages are synced first, then basic data is shown, and
        /// network and server data reach their pages only for an online unit.
        /// </summary>
        public void onGetStartInfo(CuSession.Pu pu, InfoType type)
        {
            if (m_pu != pu)
            {
                return;
            }

            // Permission or online status may have changed since setPu, so Apply is re-evaluated
            // on every delivery.
            buttonConfig.Enabled = ((pu.ConfigPermission) && pu.onlineStatus);

            // Each optional feature page is added when the unit reports at least one device for it
            // and removed otherwise, so the tab set follows the unit's capabilities on every call.
            if (pu.recordStatus.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigRecordStatus.addTabPages_RecordStatus(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigRecordStatus.clearTabPages_RecordStatus(this.tabControlServerNetConf);
            }

            if (pu.MiscHardware.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigInfrared.addTabPages_Infrared(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigInfrared.clearTabPages_Infrared(this.tabControlServerNetConf);
            }
            if (pu.serverInfo.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigPuServer.addTabPages(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigPuServer.clearTabPages(this.tabControlServerNetConf);
            }

            if (pu.powerInfo.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigPuServer.addTabPages_PowerInfo(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigPuServer.clearTabPages_PowerInfo(this.tabControlServerNetConf);
            }

            if (pu.onlineControl.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigPuServer.addTabPages_OnlineControl(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigPuServer.clearTabPages_OnlineControl(this.tabControlServerNetConf);
            }

            if (pu.linkAction.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigLinkAction.addTabPage(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigLinkAction.clearTabPage(this.tabControlServerNetConf);
            }

            if (pu.carInfo.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigCarInfo.addTabPage(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigCarInfo.clearTabPage(this.tabControlServerNetConf);
            }

            if (pu.zfyInfo.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigPoliceInfo.addTabPage(this.tabControlServerNetConf);
            }
            else
            {
                m_globalParam.globalPage.puConfigPoliceInfo.clearTabPage(this.tabControlServerNetConf);
            }
            // Mono keeps the page that was on show when tabs before it come and go: that page is
            // picked and then the selected one again, so that the selected one is the one shown.
            TabPage selectedPage = this.tabControlServerNetConf.SelectedTab;
            foreach (TabPage shownPage in this.tabControlServerNetConf.TabPages)
            {
                if (shownPage.Visible && shownPage != selectedPage)
                {
                    this.tabControlServerNetConf.SelectedTab = shownPage;
                    this.tabControlServerNetConf.SelectedTab = selectedPage;
                    break;
                }
            }

            // BASIC data is shown only while the basic or map tab is selected. On any other tab it
            // falls through to the online check and the page attaching below, and no later branch
            // handles BASIC.
            if (type == InfoType.BASIC)
            {
                if (this.tabControlServerNetConf.SelectedTab == langLabel ||
                    this.tabControlServerNetConf.SelectedTab == tabPageMap)
                {
                    showNormalInfo(pu);
                    return;
                }
            }

            // Offline units get no network or server pages attached or refreshed.
            if (!pu.onlineStatus)
            {
                return;
            }

            // Each shared network page is attached once: Contains stops a second Add, and
            // clearValue detaches the pages when the unit changes. DeviceCount decides whether a
            // page is attached, while deviceInfo.Count below decides whether it is refreshed.
            if (pu.etherNet.DeviceCount != 0 && 
               !tabPageEthernet.Controls.Contains(m_globalParam.globalPage.puConfigEthernet))
            {
                tabPageEthernet.Controls.Add(m_globalParam.globalPage.puConfigEthernet);
            }

            if (pu.wifiNet.DeviceCount != 0 && 
               !tabPageWifi.Controls.Contains(m_globalParam.globalPage.puConfigWifi))
            {
                tabPageWifi.Controls.Add(m_globalParam.globalPage.puConfigWifi);
            }

            if (pu.radioNet.DeviceCount != 0 &&
                !tabPageRadioNet.Controls.Contains(m_globalParam.globalPage.puConfigRadioNet))
            {
                tabPageRadioNet.Controls.Add(m_globalParam.globalPage.puConfigRadioNet);
            }

            // RADIO, WIFI, ETHERNET and SERVER each return after their page is refreshed. ONLINE,
            // LIGHTINFO and RECORDSTATUS run to the end, each refreshing only when its page is
            // selected and it has data.
            if (type == InfoType.RADIO)
            {
                if (pu.radioNet.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigRadioNet.onGetRadioNetInfo(pu);
                }
                return;
            }
            if (type == InfoType.WIFI)
            {
                if (pu.wifiNet.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigWifi.onGetPuWifi(pu);
                }
                return;
            }
            if (type == InfoType.ETHERNET)
            {
                if (pu.etherNet.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigEthernet.onGetEthernetInfo(pu);
                } 
                return;
            }
            if (type == InfoType.SERVER)
            {
                if (pu.serverInfo.deviceInfo.Count > 0)
                {
                    // Server data feeds two pages, so either selected page triggers the refresh.
                    // Power data in the same SERVER delivery refreshes only the power page.
                    if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPagePuServer ||
                        this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPageServerTime)
                    {
                        m_globalParam.globalPage.puConfigPuServer.onGetPuServerInfo(pu);
                    }
                }
                if (pu.powerInfo.deviceInfo.Count > 0)
                {
                    if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPagePower)
                    {
                        m_globalParam.globalPage.puConfigPuServer.onGetPuPowerInfo(pu);
                    }
                }
                return; 
            }
            if (type == InfoType.ONLINE)
            {
                if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPageOnlineControl &&
                    pu.onlineControl.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigPuServer.onGetPuOnlineControl(pu);
                }
            }
            if (type == InfoType.LIGHTINFO)
            {
                if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigInfrared.tabPageMiscHardware &&
                    pu.MiscHardware.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigInfrared.onGetPuMiscHardwareInfo(pu);
                }
            }
            if (type == InfoType.RECORDSTATUS)
            {
                if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigRecordStatus.tabPageRecordStatus &&
                    pu.recordStatus.deviceInfo.Count > 0)
                {
                    m_globalParam.globalPage.puConfigRecordStatus.onGetPuRecordStatusInfo(pu);
                }
            }
        }

        /// <summary>
        /// Applies the settings of whichever page is selected. The network sub-pages report failure
        /// through applyConfig, and on failure the same tabs are reselected so the user stays on
        /// the page with the bad values. The basic and map tabs send a device-info command; every
        /// other page applies through its owner.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            if (this.tabControlServerNetConf.SelectedTab == tabPageNetConfig)
            {
                if (this.tabControlNetConfig.SelectedTab == tabPageRadioNet)
                {
                    if (!m_globalParam.globalPage.puConfigRadioNet.applyConfig())
                    {
                        this.tabControlServerNetConf.SelectTab(tabPageNetConfig);
                        this.tabControlNetConfig.SelectTab(tabPageRadioNet);
                        return;
                    }
                }
                else
                {
                    if (this.tabControlNetConfig.SelectedTab == tabPageWifi)
                    {
                        if (!m_globalParam.globalPage.puConfigWifi.applyConfig())
                        {
                            this.tabControlServerNetConf.SelectTab(tabPageNetConfig);
                            this.tabControlNetConfig.SelectTab(tabPageWifi);
                            return;
                        }
                    }
                    else
                    {
                        if (this.tabControlNetConfig.SelectedTab == tabPageEthernet)
                        {
                            if (!m_globalParam.globalPage.puConfigEthernet.applyConfig())
                            {
                                this.tabControlServerNetConf.SelectTab(tabPageNetConfig);
                                this.tabControlNetConfig.SelectTab(tabPageEthernet);
                                return;
                            }
                        }
                    }
                }
            }

            else
            {
                if (this.tabControlServerNetConf.SelectedTab == langLabel || 
                    this.tabControlServerNetConf.SelectedTab == tabPageMap)
                {
                    NetCommand netCmd = new NetCommand();

                    netCmd.commandOper = -1;
                    netCmd.commandType = (int)NetCommand.CommandType.CU_SETTING_DEVICE_INFO;

                    // The unit is looked up again by id in the default session, so the command
                    // carries that session's Pu object. Nothing is sent without a session, or when
                    // the unit is not found there.
                    if (null == m_globalParam.garnemexSession.DefaultSession)
                    {
                        return;
                    }
                    CuSession.Pu updatePu = m_globalParam.garnemexSession.getPu(
                        m_globalParam.garnemexSession.DefaultSession.session,
                        m_pu.id);
                    if (null == updatePu)
                    {
                        return;
                    }

                    netCmd.commandData = updatePu;

                    // Every field is copied from updatePu except the name, which comes from the
                    // edit box, and the position chosen below.
                    GARNEMEX_PUCFG_DeviceInfo puDeviceInfo = new GARNEMEX_PUCFG_DeviceInfo();
                    puDeviceInfo.bSupportSMS = (updatePu.supportSMS) ? 1 : 0;
                    puDeviceInfo.iAlarmLinkActionCount = updatePu.alarmLinkActionCount;
                    puDeviceInfo.iAlertInCount = updatePu.alertIn.DeviceCount;
                    puDeviceInfo.iAlertOutCount = updatePu.alertOut.DeviceCount;
                    puDeviceInfo.iAudioInCount = updatePu.audioIn.DeviceCount;
                    puDeviceInfo.iAudioOutCount = updatePu.audioOut.DeviceCount;
                    puDeviceInfo.iChannelCount = updatePu.channel.DeviceCount;
                    puDeviceInfo.iCruiseCount = updatePu.cruiseCount;
                    puDeviceInfo.iGPSCount = updatePu.gpsInfo.DeviceCount;
                    puDeviceInfo.iLanguage = updatePu.language;
                    puDeviceInfo.iLanguageIndex = updatePu.languageIndex;
                    // Position precedence is: first a finished pending move with a valid latitude,
                    // then the unit's own valid position, then a fixed fallback pair; a deleted
                    // point always gets the fallback. Degrees are scaled by 10,000,000 and
                    // truncated to int, so 31.25 becomes 312500000.
                    if ((null != m_puPositionChange) &&
                        (BVMapAdapter.ValidLatLngValue(m_puPositionChange.position.dLat)) &&
                        (m_puPositionChange.positionType == PuPositionChange.POSITION_EXCHANGE_OVER) &&
                        (!m_delPuPoint))
                    {
                        puDeviceInfo.iLatitude = (int)(m_puPositionChange.position.dLat * 10000000);
                        puDeviceInfo.iLongitude = (int)(m_puPositionChange.position.dLng * 10000000);
                    }
                    else if (BVMapAdapter.ValidLatLngValue(m_pu.position.dLat) && !m_delPuPoint)
                    {
                        puDeviceInfo.iLatitude = (int)(m_pu.position.dLat * 10000000);
                        puDeviceInfo.iLongitude = (int)(m_pu.position.dLng * 10000000);
                    }
                    else
                    {
                        puDeviceInfo.iLatitude = -2000000000;
                        puDeviceInfo.iLongitude = -2000000000;
                    }
                    puDeviceInfo.iPresetCount = updatePu.presentCount;
                    puDeviceInfo.iPTZCount = updatePu.ptzInfo.DeviceCount;
                    puDeviceInfo.iPUType = updatePu.puType;
                    puDeviceInfo.iRadioCount = updatePu.radioNet.DeviceCount;
                    puDeviceInfo.iSerialPortCount = updatePu.serialInfo.DeviceCount;
                    puDeviceInfo.iStorageCount = updatePu.storage.DeviceCount;
                    puDeviceInfo.iVideoInCount = updatePu.videoIn.DeviceCount;
                    puDeviceInfo.iWIFICount = updatePu.wifiNet.DeviceCount;
                    puDeviceInfo.szHardwareVersion = updatePu.hardwareVersion;
                    puDeviceInfo.szbluetoothAddr = updatePu.bluetoothAddr;
                    puDeviceInfo.szID = updatePu.id;
                    puDeviceInfo.szManufacturer = updatePu.manufacturerName;
                    puDeviceInfo.szName = tNumEditBoxDeviceName.Text;
                    puDeviceInfo.szProductName = updatePu.productName;
                    puDeviceInfo.szSoftwareVersion = updatePu.softwareVersion;
                    // The struct is copied into unmanaged memory and its pointer travels in
                    // userData; setDeviceInfo frees that memory when the SDK call fails.
                    IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(puDeviceInfo));
                    Marshal.StructureToPtr(puDeviceInfo, ptr, false);

                    netCmd.userData = ptr;

                    //修改设备信息
                    netCmd.sendFunction = setDeviceInfo;
                    // setDeviceInfo expects the NetCommand itself as its argument when the sender
                    // runs it.
                    m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
                }
                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPagePower)
                {
                    m_globalParam.globalPage.puConfigPuServer.applyPowerConfig();
                }
                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPageOnlineControl)
                {
                    m_globalParam.globalPage.puConfigPuServer.applyOnlineControl();
                }
                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigInfrared.tabPageMiscHardware)
                {
                    m_globalParam.globalPage.puConfigInfrared.applyLightInfo();
                }
                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigCarInfo.tabPage_CarInfo)
                {
                    m_globalParam.globalPage.puConfigCarInfo.applyCarInfo();
                }
                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigLinkAction.tabPage_LinkAction)
                {

                    // The link-action page has no apply call here. An empty event source is passed
                    // to ShowAlarmEventMessage and a success text is shown.
                    GARNEMEX_Event_Source puSource = new GARNEMEX_Event_Source();
                    m_globalParam.cuToInterface.ShowAlarmEventMessage(puSource);

                    //联动设备成功提升
                    string message = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONF_PU_LINK_ACTION_SUCCEED", "配置前端联动成功");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(message),
                        CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                }

                else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPoliceInfo.tabPagePoliceInfo)
                {
                    m_globalParam.globalPage.puConfigPoliceInfo.applyConfig();
                }
                else
                {
                    // Any other selected page, including the server and server-time pages, is
                    // applied by puConfigPuServer.applyConfig.
                    m_globalParam.globalPage.puConfigPuServer.applyConfig();
                }
            }
        }

        /// <summary>
        /// Sends the device-info struct for the unit held in commandData through the default
        /// session. A failed result, as when no session exists, shows an error, frees the struct
        /// memory and returns 10002; otherwise the SDK result is returned.
        /// </summary>
        private object setDeviceInfo(object obj)
        {
            NetCommand netCmd = (NetCommand)obj;

            int ret = (int)BVSDKAdapter.Result.FAILED;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                CuSession.Pu pu = (CuSession.Pu)netCmd.commandData;
                ret = BVSDKAdapter.ManagedLayer_CuSetPuDeviceInfo(
                    m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    Encoding.UTF8.GetBytes(pu.id), (IntPtr)netCmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("更改Pu信息失败"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                Marshal.FreeHGlobal((IntPtr)netCmd.userData);
                return 10002;
            }
            return ret;
        }

        /// <summary>
        /// Queues a reboot for the unit as found by id in the default session; deviceLeft.rebootPu
        /// does the work when the sender runs the command. Nothing is queued without a session or a
        /// matching unit.
        /// </summary>
        private void buttonDeviceRestart_Click(object sender, EventArgs e)
        {
            //复位设备
            NetCommand netCmd = new NetCommand();
            netCmd.commandType = (int)NetCommand.CommandType.CU_SETTING_DEVICE_REBOOT;
            netCmd.commandOper = -1;

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            CuSession.Pu resetPu = m_globalParam.garnemexSession.getPu(
                    m_globalParam.garnemexSession.DefaultSession.session,
                    m_pu.id);
            if (null == resetPu)
            {
                return;
            }

            netCmd.commandData = resetPu;

            netCmd.sendFunction = m_globalParam.globalPage.deviceLeft.rebootPu;
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
        }

        /// <summary>
        /// Same flow as restart, with a null check on each link. sendFunction is set only when
        /// deviceLeft exists, and the command is sent only when a sender exists.
        /// </summary>
        private void buttonDeviceShutdown_Click(object sender, EventArgs e)
        {
            NetCommand netCmd = new NetCommand();
            netCmd.commandType = (int)NetCommand.CommandType.CU_SETTING_DEVICE_OFF;
            netCmd.commandOper = -1;

            if ((null == m_globalParam)
                || (null == m_globalParam.garnemexSession)
                || (null == m_globalParam.garnemexSession.DefaultSession)
                || (null == m_pu))
            {
                return;
            }
            CuSession.Pu resetPu = m_globalParam.garnemexSession.getPu(
                    m_globalParam.garnemexSession.DefaultSession.session,
                    m_pu.id);
            if (null == resetPu)
            {
                return;
            }

            netCmd.commandData = resetPu;

            if ((null != m_globalParam.globalPage)
                && (null != m_globalParam.globalPage.deviceLeft))
            {
                netCmd.sendFunction = m_globalParam.globalPage.deviceLeft.ShutdownPu;
            }

            if (null != m_globalParam.netCmdSender)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
            }
        }

        #region map related
        /// <summary>
        /// The general map menu is held back while the point menu is open, so the two menus are not
        /// shown together.
        /// </summary>
        public void showContextMenuStripMapReview()
        {
            if (!contextMenuStripMapPoint.Visible)
            {
                contextMenuStripMapReview.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// Both menus open at Control.MousePosition, which is in screen coordinates.
        /// </summary>
        public void showContextMenuStripMapPoint()
        {
            contextMenuStripMapPoint.Show(Control.MousePosition);
        }

        /// <summary>
        /// Works only for an online unit. It draws the shared point at the reviewer's current point
        /// and stores that point in m_pu.position, which buttonConfig_Click sends when no pending
        /// move applies.
        /// </summary>
        private void toolStripMenuItemSetPuPos_Click(object sender, EventArgs e)//设置当前设备位置
        {
            if (!m_pu.onlineStatus)
            {
                return;
            }

            BVMapAdapter.BVMAP_PointParam mapPointParam = new BVMapAdapter.BVMAP_PointParam();
            mapPointParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            mapPointParam.stPoint = m_globalParam.mapReviewer.CurrentPoint;
            m_globalParam.mapReviewer.showSharePoint(mapPointParam);
            m_pu.position = m_globalParam.mapReviewer.CurrentPoint;
        }

        /// <summary>
        /// A drag updates the drawn point and m_pu.position the same way; drags are ignored for an
        /// offline unit.
        /// </summary>
        public void onGpsMapPointDrag(BVMapAdapter.BVMAP_Point position)
        {
            if (!m_pu.onlineStatus)
            {
                return;
            }

            BVMapAdapter.BVMAP_PointParam mapPointParam = new BVMapAdapter.BVMAP_PointParam();
            mapPointParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            mapPointParam.stPoint = position;
            m_globalParam.mapReviewer.showSharePoint(mapPointParam);
            m_pu.position = position;
        }

        /// <summary>
        /// Hides the point at once. The removal reaches the unit only when Apply is pressed,
        /// through m_delPuPoint.
        /// </summary>
        private void toolStripMenuItemDelPoint_Click(object sender, EventArgs e)
        {
            m_globalParam.mapReviewer.hideSharePoint();
            m_delPuPoint = true;
        }

        /// <summary>
        /// Redraws the unit's stored position after a failed change; before any unit has been set
        /// it does nothing.
        /// </summary>
        public void onMapPointChangeFailed()
        {
            if (null == m_pu)
            {
                return;
            }
            showPuPointOnMap();
        }

        /// <summary>
        /// Draws m_pu.position only when its latitude is valid; an invalid latitude leaves the map
        /// as it is.
        /// </summary>
        private void showPuPointOnMap()
        {
            if (BVMapAdapter.ValidLatLngValue(m_pu.position.dLat))
            {
                BVMapAdapter.BVMAP_PointParam mapPointParam = new BVMapAdapter.BVMAP_PointParam();
                mapPointParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
                mapPointParam.stPoint = m_pu.position;
                m_globalParam.mapReviewer.showSharePoint(mapPointParam);
            }
        }

        /// <summary>
        /// panelMap starts hidden in the designer; this method and setPu are where it is shown.
        /// </summary>
        public void onMapInitFinish()
        {
            panelMap.Visible = true;
        }
        #endregion

        #region ftp related
        /// <summary>
        /// Turns Apply on at every tab switch, then refreshes the newly selected page for m_pu. The
        /// link-action and record-status pages turn Apply off again right away. Pages owned by
        /// other controls are compared through m_globalParam.globalPage.
        /// </summary>
        private void tabControlServerNetConf_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!buttonConfig.Enabled)
            {
                buttonConfig.Enabled = true;
            }
            
            if (this.tabControlServerNetConf.SelectedTab == langLabel)
            {
                showNormalInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == tabPageMap)
            {
                showPuPointOnMap();
            }
            else if (this.tabControlServerNetConf.SelectedTab == tabPageEthernet)
            {
                m_globalParam.globalPage.puConfigEthernet.onGetEthernetInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == tabPageWifi)
            {
                m_globalParam.globalPage.puConfigWifi.onGetPuWifi(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == tabPageRadioNet)
            {
                m_globalParam.globalPage.puConfigRadioNet.onGetRadioNetInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPagePuServer ||
                this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPageServerTime)
            {
                m_globalParam.globalPage.puConfigPuServer.onGetPuServerInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPagePower)
            {
                m_globalParam.globalPage.puConfigPuServer.onGetPuPowerInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigPuServer.tabPageOnlineControl)
            {
                m_globalParam.globalPage.puConfigPuServer.onGetPuOnlineControl(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigLinkAction.tabPage_LinkAction)
            {
                if (buttonConfig.Enabled)
                {
                    buttonConfig.Enabled = false;
                }
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigInfrared.tabPageMiscHardware)
            {
                m_globalParam.globalPage.puConfigInfrared.onGetPuMiscHardwareInfo(m_pu);
            }
            else if (this.tabControlServerNetConf.SelectedTab == m_globalParam.globalPage.puConfigRecordStatus.tabPageRecordStatus)
            {
                if (buttonConfig.Enabled)
                {
                    buttonConfig.Enabled = false;
                }
                m_globalParam.globalPage.puConfigRecordStatus.onGetPuRecordStatusInfo(m_pu);
            }
        }
        #endregion//和升级相关的地方

        #region 新的固件升级传输方式(Ftp )
        /// <summary>
        /// Upload records that are still live. The procFtp callbacks carry only a transfer handle,
        /// so getUpgradeTransfer finds the record by that handle; the FileTransferNew callbacks get
        /// the record itself as user data.
        /// </summary>
        ArrayList m_UpgradeTransferList;
        //执行指令的时候给传输句柄赋值，其他地方得到了传输句柄一定会查找该值从而得到对应的Pu句柄和Ftp会话句柄。

        public class UpgradeTransfer
        {
            public CuSession.Pu pu;
            public IntPtr ftpSession;
            /// <summary>
            /// The older paths replace this in place on each retry, so the record stays findable by
            /// its newest handle; it is zeroed once the transfer is closed.
            /// </summary>
            public IntPtr transferHandle;
            public string firmwareFullName;
            public string szTargetId; //新增标记，用来作为Ftp连接的目标指定
            /// <summary>
            /// Retries left. Each failure tests the value and then decrements it, so a start of 50
            /// allows 50 retries before giving up.
            /// </summary>
            public int iReTry;
            /// <summary>
            /// On the FileTransferNew path, the GARNEMEX_File_TransferParam given to
            /// FileTransferOpen; it is released when the transfer ends.
            /// </summary>
            public object userData;//新的升级方式
        }

        /// <summary>
        /// Only .bin and .apk files can be picked. Picking one enables Upgrade; cancelling leaves
        /// the previous choice as it was.
        /// </summary>
        private void buttonOpenUpgradeFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "(*.bin,*.apk)|*.bin;*.apk";

            if (fileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            textBoxUpgradeFile.Text = fileDlg.FileName;
            buttonUpgrade.Enabled = true;
        }

        /// <summary>
        /// Linear search by handle. It returns null for a handle no record holds, such as one
        /// already removed, and callers then ignore the event.
        /// </summary>
        private UpgradeTransfer getUpgradeTransfer(IntPtr hTransfer)
        {
            foreach (UpgradeTransfer upgradeTransfer in m_UpgradeTransferList)
            {
                if (upgradeTransfer.transferHandle == hTransfer)
                {
                    return upgradeTransfer;
                }
            }
            return null;
        }

        /// <summary>
        /// True while any record for this unit is in the list, from the start of its upload until
        /// the record is removed.
        /// </summary>
        public bool bUpgradeTransferring(CuSession.Pu pu)
        {
            foreach (UpgradeTransfer upgradeTransfer in m_UpgradeTransferList)
            {
                if (upgradeTransfer.pu == pu)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 传输
        /// <summary>
        /// Routes FTP session events by code, where a result of 0 means success. A login result
        /// goes on to onFtpLogin or onFtpLoginFailed; a logout only writes to the console. Events
        /// with a zero session handle are ignored.
        /// </summary>
        private void procFtpOnLoginEvent(IntPtr hSession, int eventCode, int iResult)
        {
            if (IntPtr.Zero == hSession)
            {
                return;
            }
            switch (eventCode)
            {
                case (int)CFtpInterface.FtpEvent.FTP_OP_TYPE_LOGIN:
                    {
                        if (0 == iResult)
                        {
                            Console.WriteLine("登录FTP成功");
                            onFtpLogin(hSession);
                        }
                        else
                        {
                            Console.WriteLine("登录FTP失败");
                            onFtpLoginFailed(hSession);
                        }
                    }
                    break;
                case (int)CFtpInterface.FtpEvent.FTP_OP_TYPE_LOGOUT:
                    {
                        if (0 == iResult)
                        {
                            Console.WriteLine("退出FTP成功");
                        }
                        else
                        {
                            Console.WriteLine("退出FTP失败");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns kilobyte counts into a fraction from 0 to 1. For example, 512 of 2048 KB gives
        /// 0.25, which onUploadUpgradeFileProcess scales to 25 percent.
        /// </summary>
        private void procFtpOnTransferProgress(IntPtr hTransfer, UInt32 receivedKb, UInt32 totalKb, IntPtr pUserData)
        {
            onUploadUpgradeFileProcess(hTransfer, (float)(receivedKb) / (float)(totalKb));
        }

        /// <summary>
        /// Success goes to onUploadUpgradeFileFinish. A busy-resource result, per its message
        /// another client uploading the same firmware, is not retried: the transfer is closed and
        /// ended at once. Any other failure goes to the retry path in onUploadUpgradeFailedV2.
        /// </summary>
        private void procFtpOnTransferClose(IntPtr hTransfer, int iResult, IntPtr pUserData)
        {
            if (iResult != (int)BVSDKAdapter.Result.SUCCEED)
            {
                    if ((int)CFtpInterface.FtpError.FTP_OP_RESULT_RESOURCE_BUSY == iResult)
                    {
                        string msg = " " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "失败");

                        msg +="\n"+ MultiLanguage.ConvertString2("SHOW_BOX_MSG", "当前有其他客户正在正在上传此固件，请稍后重试！");

                        m_globalParam.cuToInterface.showMessageBox(new EventRecord(msg),
                        CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                        UpgradeTransfer busyTransfer = getUpgradeTransfer(hTransfer);
                        if (null != busyTransfer)
                        {
                            m_ftpInterface.TransferClose(busyTransfer.transferHandle);
                            busyTransfer.transferHandle = IntPtr.Zero;
                            endUpgradeTransfer(busyTransfer);
                        }
                    }
                    else
                    {
                        onUploadUpgradeFailedV2(hTransfer);
                    }
            }
            else
            {
                onUploadUpgradeFileFinish(hTransfer);
            }
        }
        #endregion

        #region new ftp related
        /// <summary>
        /// Opens an upload through FileTransferNew on the default session, sending the local file
        /// under its bare name. With translast, the paths come from that record and its remaining
        /// retry count is kept; without it, the text-box path is used and 50 retries are granted.
        /// Returns false when there is no session or when the open fails; a failed open also
        /// releases the parameters and restores the controls.
        /// </summary>
        private bool uploadUpgradeFileByNewFtp(UpgradeTransfer translast = null)
        {
            BVSDKAdapter.GARNEMEX_File_TransferParam fileTrans = new BVSDKAdapter.GARNEMEX_File_TransferParam();

            String szRemoteFilePath = "";
            String szLocalFilePath = "";
            if (null != translast)
            {
                szRemoteFilePath = BVSDKAdapter.ParsePathGetFileName(translast.firmwareFullName,-1);
                szLocalFilePath = translast.firmwareFullName;
            }
            else
            {
                szRemoteFilePath = BVSDKAdapter.ParsePathGetFileName(this.textBoxUpgradeFile.Text, -1);
                szLocalFilePath = this.textBoxUpgradeFile.Text;
            }
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return false;
            }

            fileTrans.hSession               = m_globalParam.garnemexSession.DefaultSession.session;
            fileTrans.bIsUpload = true;
            fileTrans.szLocalFilePathName = szLocalFilePath;
            fileTrans.szRemoteFilePathName   = szRemoteFilePath;
            // The same fixed target id is kept on the record as well, because applyUpgrade passes
            // it on as szFTPID.
            fileTrans.szTargetID= "NRU_";
            fileTrans.reTransferType = BVSDKAdapter.ReTransferType.NEW_FILE;

            if (null == newFtpOnOpenTrans)
            {
                newFtpOnOpenTrans = new FileTransferNew.DeleOpenTransferEvent(onOpenTransferEvent);
            }
            if (null == newFtpOnProgress)
            {
                newFtpOnProgress = new FileTransferNew.DeleTickTransProgress(onTickTransProgressByNewFtp);
            }
            

            // The record is the user data for both callbacks, so onOpenTransferEvent and the
            // progress tick get it back directly.
            UpgradeTransfer upgradeTransfer = new UpgradeTransfer();
            upgradeTransfer.userData = fileTrans;
            upgradeTransfer.szTargetId = "NRU_";
            if (BVSDKAdapter.SUCCEEDED(m_globalParam.fileTransNew.FileTransferOpen(ref upgradeTransfer.transferHandle,
                fileTrans, newFtpOnOpenTrans, newFtpOnProgress, upgradeTransfer)))
            {
                upgradeTransfer.pu = m_pu;
                upgradeTransfer.firmwareFullName = this.textBoxUpgradeFile.Text;
                if (null != translast)
                {
                    upgradeTransfer.iReTry = translast.iReTry;//追加重传，直接使用之前的次数
                }
                else
                {
                    upgradeTransfer.iReTry = 50;
                }
                // The record is added only after a successful open, so a failed open leaves
                // nothing in the list.
                m_UpgradeTransferList.Add(upgradeTransfer);
            }
            else
            {
                fileTrans.Release();
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// The end event decides success or failure and then releases the transfer parameters. A
        /// failed start goes to the same failure path, which removes the record and may reopen the
        /// upload.
        /// </summary>
        private void onOpenTransferEvent(IntPtr hTransfer, int iEventCode, int iResult, object pUserData,string strNruId)
        {
            UpgradeTransfer upgradeTransfer = (UpgradeTransfer)pUserData;

            BVSDKAdapter.GARNEMEX_File_TransferParam fileTransferParam = (BVSDKAdapter.GARNEMEX_File_TransferParam)(upgradeTransfer.userData);

            switch (iEventCode)
            {
                case (int)FileTransferNew.FILE_TRANS_EVENT.OP_END_FILE_TRANS://文件传输完成
                    {
                        if (BVSDKAdapter.SUCCEEDED(iResult))
                        {
                            onUploadUpgradeFileFinishByNewFtp(upgradeTransfer, fileTransferParam);
                        }
                        else
                        {
                            onUploadUpgradeFailedVByNewFtp(upgradeTransfer, fileTransferParam);
                        }
                        fileTransferParam.Release();

                        
                    }
                    break;
                case (int)FileTransferNew.FILE_TRANS_EVENT.OP_START_TRANSFER://开始传输
                    {
                        if (!BVSDKAdapter.SUCCEEDED(iResult))
                        {
                            onUploadUpgradeFailedVByNewFtp(upgradeTransfer, fileTransferParam);
                        }
                    }
                    break;

            }
        }

        //开始传输 == 交互的时候，设置Ftp目标地址，传输失败的话，要重置这个Ftp的目标地址
        private void onUploadUpgradeFileFinishByNewFtp(UpgradeTransfer trans, BVSDKAdapter.GARNEMEX_File_TransferParam transferParam)
        {
            // The upgrade command is sent before the record is removed, because applyUpgrade reads
            // the unit and the file name from it.
            applyUpgrade(trans);

            this.m_UpgradeTransferList.Remove(trans);
        }

        /// <summary>
        /// The failed record is removed first, and a retry opens a new record carrying the
        /// decremented count. With no retries left, both the status bar and a dialog report the
        /// failure and the controls are restored.
        /// </summary>
        private void onUploadUpgradeFailedVByNewFtp(UpgradeTransfer trans, BVSDKAdapter.GARNEMEX_File_TransferParam transferParam)
        {
            this.m_UpgradeTransferList.Remove(trans);
            if (trans.iReTry-- > 0)
            {
                uploadUpgradeFileByNewFtp(trans);
                return;
            }
            else
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "传输发生错误")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                CuToInterface.showWinMsgBox(
                    MultiLanguage.ConvertString2("SHOW_BOX_MSG", "升级") + trans.pu.id
                    + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时上传固件失败"),
                    System.Windows.Forms.MessageBoxIcon.Error,
                    MessageBoxButtons.OK);
                restoreControls(true);
                buttonOpenUpgradeFile.Enabled = true;
            }
        }

        /// <summary>
        /// Ignores ticks for any unit other than the shown one. The fraction of bytes sent is
        /// scaled to percent, so 3,000,000 of 12,000,000 bytes gives 25. A value outside the bar's
        /// range is dropped, and the controls are kept in the upload layout.
        /// </summary>
        private void onTickTransProgressByNewFtp(
            BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo,
            Object userData)
        {
            UpgradeTransfer upgradeTransfer = (UpgradeTransfer)userData;

            if (null == upgradeTransfer || !upgradeTransfer.pu.id.Equals(m_pu.id))
            {
                return;
            }


            double speedValue = transferInfo.iTransferBytes / (transferInfo.iTotalBytes * 1.0);


            int percent = (int)((speedValue) * 100);
            if (percent <= progressBarUpgradeStatus.Maximum && percent >= progressBarUpgradeStatus.Minimum)
            {
                progressBarUpgradeStatus.Value = percent;
            }
            restoreControls(false);
        }
        #endregion

        /// <summary>
        /// Asks for confirmation first, then requires a file. It then moves the status panel to
        /// where the file box was, switches to the upload layout and starts the upload.
        /// </summary>
        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "确认使用升级文件\"") + textBoxUpgradeFile.Text
            + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "\"升级设备\"") + m_pu.Name
            + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "\"吗?"),
                System.Windows.Forms.MessageBoxIcon.Asterisk,
                MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            if (0 == this.textBoxUpgradeFile.Text.Length)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请指定升级文件"),
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // The panel takes y 375, the file box's row, since restoreControls(false) hides that
            // box.
            panelUpgradeStatusLocation_Normal();

            restoreControls(false);

            this.progressBarUpgradeStatus.Value = 0;
            this.labelUpgradeStatus.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "正在上传");
            // Only the FileTransferNew path is started here. A false result means no session or a
            // failed open, and after a failed open the controls have already been restored.
            if (!uploadUpgradeFileByNewFtp())
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"),
                    System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Progress for the older FTP paths, found by handle; ticks for another unit or an unknown
        /// handle are ignored. A fraction of 0.37 becomes 37.
        /// </summary>
        public void onUploadUpgradeFileProcess(IntPtr hTransferHandle, float percent)
        {
            UpgradeTransfer upgradeTransfer = getUpgradeTransfer(hTransferHandle);

            if (null == upgradeTransfer || !upgradeTransfer.pu.id.Equals(m_pu.id))
            {
                return;
            }
            int percentValue = (int)((percent) * 100);
            if (percentValue <= progressBarUpgradeStatus.Maximum && percentValue >= progressBarUpgradeStatus.Minimum)
            {
                progressBarUpgradeStatus.Value = percentValue;
            }
            restoreControls(false);
        }

        /// <summary>
        /// Failure handling for the older SDK path. It closes the failed transfer and, while
        /// retries remain, queues reUploadBin on the main form's thread through BeginInvoke,
        /// keeping the record in the list. With no retries left, the error is shown and the record
        /// ended.
        /// </summary>
        public void onUploadUpgradeFailed(IntPtr hTransferHandle)
        {
            UpgradeTransfer upgradeTransfer = getUpgradeTransfer(hTransferHandle);
            if (null == upgradeTransfer)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, upgradeTransfer.transferHandle);
            upgradeTransfer.transferHandle = IntPtr.Zero;
            if (upgradeTransfer.iReTry-- > 0)
            {
                if (null == deleReUploadBin)
                {
                    deleReUploadBin = new ReUploadBin(reUploadBin);
                }
                m_globalParam.mainForm.BeginInvoke(deleReUploadBin, upgradeTransfer);
                return;
            }

            m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "传输发生错误")),
                CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            CuToInterface.showWinMsgBox(
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "升级") + upgradeTransfer.pu.id
                + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时上传固件失败"),
                System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
            endUpgradeTransfer(upgradeTransfer);
        }

        /// <summary>
        /// Drops a transfer that is over and gives the upgrade controls back. The FTP session is
        /// logged out only when no transfer remains in the list, so other uploads sharing it keep
        /// running.
        /// </summary>
        private void endUpgradeTransfer(UpgradeTransfer upgradeTransfer)
        {
            m_UpgradeTransferList.Remove(upgradeTransfer);
            if (m_UpgradeTransferList.Count == 0)
            {
                m_globalParam.cuFtp.logoutFtp(m_hFtpHandle);
                m_hFtpHandle = IntPtr.Zero;
            }
            restoreControls(true);
            this.buttonOpenUpgradeFile.Enabled = true;
        }

        //重传机制
        public void onUploadUpgradeFailedV2(IntPtr hTransferHandle)
        {
            // procFtpOnTransferClose sends every failure except a busy resource here; an unknown
            // handle is ignored.
            UpgradeTransfer upgradeTransfer = getUpgradeTransfer(hTransferHandle);
            if (null == upgradeTransfer)
            {
                return;
            }
            m_ftpInterface.TransferClose(upgradeTransfer.transferHandle);
            upgradeTransfer.transferHandle = IntPtr.Zero;
            if (upgradeTransfer.iReTry-- > 0)
            {
                // This path matches onUploadUpgradeFailed but closes through m_ftpInterface and
                // retries through reUploadBinV2, marshalled the same way.
                m_globalParam.mainForm.BeginInvoke(new ReUploadBin(reUploadBinV2), upgradeTransfer);
                return;
            }

            m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "传输发生错误")),
                CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            CuToInterface.showWinMsgBox(
                MultiLanguage.ConvertString2("SHOW_BOX_MSG", "升级") + upgradeTransfer.pu.id
                + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时上传固件失败"),
                System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
            endUpgradeTransfer(upgradeTransfer);
        }

        /// <summary>
        /// 文件传输完以后，下发固件升级指令
        /// </summary>
        /// <param name="hTransferHandle"></param>
        public void onUploadUpgradeFileFinish(IntPtr hTransferHandle)
        {
            UpgradeTransfer upgradeTransfer = getUpgradeTransfer(hTransferHandle);
            if (null == upgradeTransfer)
            {
                return;
            }
            applyUpgrade(upgradeTransfer);

            // The record is dropped only after the upgrade command has been sent, and the FTP
            // session is logged out once no upload is left.
            m_UpgradeTransferList.Remove(upgradeTransfer);
            if (m_UpgradeTransferList.Count == 0)
            {
                m_globalParam.cuFtp.logoutFtp(m_hFtpHandle);
                m_hFtpHandle = IntPtr.Zero;
            }
            // When another unit's upload finishes, its upgrade is still sent but this view is left
            // alone. Here the id comparison ignores case; for the shown unit, polling of its
            // update status starts at once.
            if (!upgradeTransfer.pu.id.Equals(m_pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            labelUpgradeStatus.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "正在升级");
            showUpdateStatus(m_pu, 0);
        }

        /// <summary>
        /// Shows an update report for the shown unit. A negative download percent ends the upgrade:
        /// the controls return and the finish time is shown unpadded as year-month-day
        /// hour:minute:second. A percent of 0 to 100 with a negative speed is a failure. Any other
        /// report shows progress and asks for the next report in 5 seconds, so polling goes on
        /// until an ending case arrives.
        /// </summary>
        public void onGetUpdateStatus(CuSession.Pu pu, GARNEMEX_PUCFG_UpdateStatus updateStatus)
        {
            if (!m_pu.id.Equals(pu.id))
            {
                return;
            }

            panelUpgradeStatusLocation_Normal();
            if (updateStatus.iDownloadPercent < 0)
            {
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
                textBoxUpgradeTime.Text = updateStatus.stUpdateFinishTime.iYear + "-" +
                updateStatus.stUpdateFinishTime.iMonth + "-" +
                    updateStatus.stUpdateFinishTime.iDay + " " +
                    updateStatus.stUpdateFinishTime.iHour + ":" +
                    updateStatus.stUpdateFinishTime.iMinute + ":" +
                    updateStatus.stUpdateFinishTime.iSecond;
            }
            else
            {
                string szState = MultiLanguage.ConvertString("PuConf_StartInfo", "UPGRADE_STATUS", "升级状态") + ": ";
                string szAppend = "";
                int iPercent = updateStatus.iDownloadPercent;
                int iSpeed = updateStatus.iSpeed;
                if (iPercent >= 0 && iPercent <= 100 && iSpeed < 0)//升级失败
                {
                    // restoreControls hides the status panel, so it is made visible again below
                    // the upgrade button, keeping the failed progress on show next to the restored
                    // file controls.
                    restoreControls(true);
                    this.buttonOpenUpgradeFile.Enabled = true;
                    textBoxUpgradeTime.Text = updateStatus.stUpdateFinishTime.iYear + "-" +
                    updateStatus.stUpdateFinishTime.iMonth + "-" +
                        updateStatus.stUpdateFinishTime.iDay + " " +
                        updateStatus.stUpdateFinishTime.iHour + ":" +
                        updateStatus.stUpdateFinishTime.iMinute + ":" +
                        updateStatus.stUpdateFinishTime.iSecond;
                    panelUpgradeStatus.Visible = true;
                    panelUpgradeStatusLocation_Unusual();
                    progressBarUpgradeStatus.Value = updateStatus.iDownloadPercent;
                    szAppend = MultiLanguage.ConvertString("PuConf_StartInfo", "UPGRADE_FAILED", "升级失败");

                    szState += szAppend;
                    labelUpgradeStatus.Text = szAppend;
                }
                else
                {
                    // The next poll is queued before the range check, so even an out-of-range
                    // percent keeps the polling going.
                    showUpdateStatus(m_pu, 5);

                    if (updateStatus.iDownloadPercent <= progressBarUpgradeStatus.Maximum
                         && updateStatus.iDownloadPercent >= progressBarUpgradeStatus.Minimum)
                    {
                        restoreControls(false);

                        progressBarUpgradeStatus.Value = updateStatus.iDownloadPercent;
                        iSpeed = updateStatus.iSpeed;
                        // At the maximum, an .apk upgrade shows only the status prefix, while any
                        // other file adds the note that a restart applies it.
                        if (updateStatus.iDownloadPercent == this.progressBarUpgradeStatus.Maximum)
                        {
                            if (textBoxUpgradeFile.Text.EndsWith(".apk"))
                            {
                                //不用提示任何信息
                            }
                            else
                            {
                                szAppend = MultiLanguage.ConvertString("PuConf_StartInfo", "REBOOT", "升级完成，重启生效");
                                szState += szAppend;
                            }
                        }
                        else
                        {
                            szAppend = MultiLanguage.ConvertString("PuConf_StartInfo", "UPGRADEING", "正在升级");
                            szState += szAppend;
                        }
                        labelUpgradeStatus.Text = szState;
                    }
                }
            }
        }

        /// <summary>
        /// Y 375 is the row of textBoxUpgradeFile, which is hidden while an upgrade runs; the panel
        /// is moved only when it is not already there.
        /// </summary>
        private void panelUpgradeStatusLocation_Normal()
        {
            if (panelUpgradeStatus.Location.Y != 375)
            {
                panelUpgradeStatus.Location = new System.Drawing.Point(241, 375);
            }
        }

        /// <summary>
        /// Y 431 is the designer position below the buttons, used once the file controls are
        /// visible again after a failure.
        /// </summary>
        private void panelUpgradeStatusLocation_Unusual()
        {
            if (panelUpgradeStatus.Location.Y != 431)
            {
                panelUpgradeStatus.Location = new System.Drawing.Point(241, 431);
            }
        }

        //ftp连接成功回调
        public void onFtpLogin(IntPtr hFtpSession)
        {
            // Only the login for m_hFtpHandle goes on. The session's ID is saved to m_ftpAddress
            // and the upload starts; if the session info can't be read, nothing is uploaded.
            if (hFtpSession != m_hFtpHandle)
            {
                return;
            }
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            GARNEMEX_FTP_SessionInfo ftpInfo = new GARNEMEX_FTP_SessionInfo();
            if ( m_ftpInterface.GetFtpSessionInfo(ref ftpInfo))
            {
                m_ftpAddress = ftpInfo.stParam.szID;
            }
            else
            {
                m_ftpAddress = "";
                return;
            }
            uploadBinV2(hFtpSession);
        }

        public void onFtpLoginFailed(IntPtr hFtpSession)
        {
            // A failed login forgets the session and returns the controls to the idle layout.
            m_hFtpHandle = IntPtr.Zero;
            restoreControls(true);
            this.buttonOpenUpgradeFile.Enabled = true;

        }

        public void onFtpLogout(IntPtr hFtpSession)
        {
            if (m_hFtpHandle != hFtpSession)
            {
                return;
            }
        }

        /// <summary>
        /// Upload on the older SDK path over a session that is already logged in, sending the
        /// text-box file under its bare name. Failure shows an error, closes the transfer, logs out
        /// and restores the controls. Success records the transfer with 50 retries so later events
        /// can find it by handle.
        /// </summary>
        private void uploadBin(IntPtr hFtpSession)
        {
            IntPtr hTransfer = IntPtr.Zero;
            string szRemoteFileName = BVSDKAdapter.ParsePathGetFileName(this.textBoxUpgradeFile.Text, -1);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpUpload(m_globalParam.garnemexSdkHandle, ref hTransfer, hFtpSession,
                Encoding.UTF8.GetBytes(szRemoteFileName), Encoding.UTF8.GetBytes(this.textBoxUpgradeFile.Text),
                m_globalParam.cuFtp.OnTransferEvent)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"),
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
                BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, hTransfer);
                hTransfer = IntPtr.Zero;
                m_globalParam.cuFtp.logoutFtp(m_hFtpHandle);
                m_hFtpHandle = IntPtr.Zero;
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
            }
            else
            {
                UpgradeTransfer upgradeTrans = new UpgradeTransfer();
                upgradeTrans.pu = m_pu;
                upgradeTrans.ftpSession = hFtpSession;
                upgradeTrans.transferHandle = hTransfer;
                upgradeTrans.firmwareFullName = this.textBoxUpgradeFile.Text;
                upgradeTrans.iReTry = 50;
                m_UpgradeTransferList.Add(upgradeTrans);
            }
        }

        //登录成功后上传固件
        private void uploadBinV2(IntPtr hFtpSession)
        {
            string szRemoteFileName = BVSDKAdapter.ParsePathGetFileName(this.textBoxUpgradeFile.Text, -1);
            IntPtr hTransfer = IntPtr.Zero;
            // Same as uploadBin, but through m_ftpInterface, whose progress and close callbacks
            // arrive at procFtpOnTransferProgress and procFtpOnTransferClose.
            CFtpInterface.FtpTransferFileParam transferFileParam = new CFtpInterface.FtpTransferFileParam();
            transferFileParam.ftpSession = hFtpSession;
            transferFileParam.remoteFileName = szRemoteFileName;
            transferFileParam.localFileName = this.textBoxUpgradeFile.Text;
            transferFileParam.pUserData = IntPtr.Zero;
            if (!m_ftpInterface.UploadFileFtp(transferFileParam,ref hTransfer,m_ftpOnTransferProgress,m_ftpOnTransferClose))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"),
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
                m_ftpInterface.TransferClose(hTransfer);
                hTransfer = IntPtr.Zero;
                m_globalParam.cuFtp.logoutFtp(m_hFtpHandle);
                m_hFtpHandle = IntPtr.Zero;
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
            }
            else
            {
                UpgradeTransfer upgradeTrans = new UpgradeTransfer();
                upgradeTrans.pu = m_pu;
                upgradeTrans.ftpSession = hFtpSession;
                upgradeTrans.transferHandle = hTransfer;
                upgradeTrans.firmwareFullName = this.textBoxUpgradeFile.Text;
                upgradeTrans.iReTry = 50;
                m_UpgradeTransferList.Add(upgradeTrans);
            }
        }

        /// <summary>
        /// Signature of the retry methods queued on the main form through BeginInvoke.
        /// </summary>
        public delegate void ReUploadBin(UpgradeTransfer trans);

        /// <summary>
        /// Retries an upload on the record's own session and file. The new handle is written
        /// straight into the record, which is still in the list, so later events find it. If the
        /// start fails, it shows an error, logs out and restores the controls instead of retrying
        /// again.
        /// </summary>
        private void reUploadBin(UpgradeTransfer trans)
        {
            string szRemoteFileName = BVSDKAdapter.ParsePathGetFileName(trans.firmwareFullName, -1);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpUpload(m_globalParam.garnemexSdkHandle, ref trans.transferHandle, trans.ftpSession,
                Encoding.UTF8.GetBytes(szRemoteFileName), Encoding.UTF8.GetBytes(trans.firmwareFullName),
                m_globalParam.cuFtp.OnTransferEvent)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"),
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
                BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, trans.transferHandle);
                trans.transferHandle = IntPtr.Zero;
                m_globalParam.cuFtp.logoutFtp(m_hFtpHandle);
                m_hFtpHandle = IntPtr.Zero;
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
            }
        }

        /// <summary>
        /// Retry for the m_ftpInterface path, in the same way as reUploadBin; on failure it logs
        /// out through m_ftpInterface instead of cuFtp.
        /// </summary>
        private void reUploadBinV2(UpgradeTransfer trans)
        {
            string szRemoteFileName = BVSDKAdapter.ParsePathGetFileName(trans.firmwareFullName, -1);
            CFtpInterface.FtpTransferFileParam transferFileParam = new CFtpInterface.FtpTransferFileParam();
            transferFileParam.ftpSession = trans.ftpSession;
            transferFileParam.remoteFileName = szRemoteFileName;
            transferFileParam.localFileName = trans.firmwareFullName;
            transferFileParam.pUserData = IntPtr.Zero;
            if (!m_ftpInterface.UploadFileFtp(transferFileParam, ref trans.transferHandle, m_ftpOnTransferProgress, m_ftpOnTransferClose))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"),
                        System.Windows.Forms.MessageBoxIcon.Error, MessageBoxButtons.OK);
                m_ftpInterface.TransferClose(trans.transferHandle);
                trans.transferHandle = IntPtr.Zero;
                m_ftpInterface.LogoutFtp();
                m_hFtpHandle = IntPtr.Zero;
                restoreControls(true);
                this.buttonOpenUpgradeFile.Enabled = true;
            }
        }

        #region ftp连接时需处理的函数入口
        /// <summary>
        /// Queues an update-report request for an online unit when a default session exists. An
        /// afterSec of 0 or less sends it now; a positive value delays it, as the 5 used by
        /// onGetUpdateStatus.
        /// </summary>
        public void showUpdateStatus(CuSession.Pu pu, int afterSec)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (!pu.onlineStatus)
            {
                return;
            }

            NetCommand netCmd = new NetCommand();
            netCmd.commandData = pu;
            netCmd.pu = pu;
            netCmd.sendFunction = getUpdateStatus;
            netCmd.commandType = (int)NetCommand.CommandType.CU_SETTING_GET_UPDATE_REPORT;
            netCmd.commandOper = (int)NetCommand.CommandOper.COMMON_REPORT;
            if (afterSec <= 0)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(netCmd);
            }
            else
            {
                m_globalParam.netCmdSender.sendCmdAfterSec(netCmd, afterSec);
            }
        }//向NetSendCmdManager对象添加查看升级状态指令

        /// <summary>
        /// Runs when the command is sent and asks the SDK for the unit's update status through the
        /// unit's parent session. A failed request shows an error and returns 10002; otherwise,
        /// including when no default session exists, 10001 is returned.
        /// </summary>
        private object getUpdateStatus(object obj)
        {
            NetCommand netCmd = (NetCommand)obj;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                int ret = BVSDKAdapter.ManagedLayer_CuGetPuUpdateStatus(m_globalParam.garnemexSdkHandle,
                    netCmd.pu.parent.session, Encoding.UTF8.GetBytes(netCmd.pu.id));
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("获取固件信息失败"),
                        CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// Sends the upgrade command for the record's unit. The file is named without its folder,
        /// the path is left empty, and the target id comes from the record; bPromptly is set to 1.
        /// </summary>
        private void applyUpgrade(UpgradeTransfer trans) //指令的实际执行者
        {
            GARNEMEX_PUCFG_Upgrade upgradeValue = new GARNEMEX_PUCFG_Upgrade();
            upgradeValue.szFTPID = trans.szTargetId;
            upgradeValue.szFilePath = "";
            upgradeValue.szFileName = BVSDKAdapter.ParsePathGetFileName(trans.firmwareFullName, -1);
            upgradeValue.bPromptly = 1;
            // The struct is copied into unmanaged memory, which is freed when the command fails;
            // with no default session, no command is sent.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Upgrade)));
            Marshal.StructureToPtr(upgradeValue, ptr, false);
            //开始升级
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                int ret = BVSDKAdapter.ManagedLayer_CuPuUpgrade(m_globalParam.garnemexSdkHandle,
                    trans.pu.parent.session,
                    Encoding.UTF8.GetBytes(trans.pu.id),
                    ptr);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("升级失败"),
                        CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        /// <summary>
        /// A successful upgrade result starts status polling right away.
        /// </summary>
        public void OnPuUpgrade(int iResult)
        {
            if (BVSDKAdapter.SUCCEEDED(iResult))
            {
                labelUpgradeStatus.Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "正在升级");
                showUpdateStatus(m_pu, 0);
            }
        }// 主控板进度回调函数中会调用

        /// <summary>
        /// true gives the idle layout: the file and time boxes are cleared, file picking is shown
        /// and the status panel hidden. false gives the upload layout and disables Upgrade. The
        /// true branch does not enable Upgrade again, so a new file must be picked before the next
        /// upgrade.
        /// </summary>
        public void restoreControls(bool bRestore)
        {
            if (bRestore)
            {
                this.textBoxUpgradeTime.Text = "";
                this.buttonUpgrade.Visible = true;
                this.textBoxUpgradeFile.Text = "";
                this.textBoxUpgradeFile.Visible = true;
                this.buttonOpenUpgradeFile.Visible = true;
                this.panelUpgradeStatus.Visible = false;
            }
            else
            {
                this.buttonUpgrade.Enabled = false;
                this.buttonUpgrade.Visible = false;
                this.textBoxUpgradeFile.Visible = false;
                this.buttonOpenUpgradeFile.Visible = false;
                this.panelUpgradeStatus.Visible = true;
            }
        }//恢复和升级有关的控件
        #endregion

        private void PuConf_StartInfo_Load(object sender, EventArgs e)
        {
            // Translated texts are applied when the control first loads.
            ChangeLanguage();
        }

        /// <summary>
        /// Loads translated texts and fonts for this control and its children; it is virtual and
        /// can be overridden.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Writes the chosen index straight into m_pu.languageIndex. It also fires when
        /// showNormalInfo sets the index itself, so that write-back happens without any user
        /// action.
        /// </summary>
        private void ComBoxLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_pu.languageIndex = ComBoxLang.SelectedIndex;
        }

    }
}
