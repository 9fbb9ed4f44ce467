/*
 * Shows a decoder device's details on a tabbed page inside the main window and sends an edited
 * name and language back to the device. GetDecoderDevice places this control in the shared main
 * panel, fills the basic-info tab from a CDecoderDevice snapshot and enables the apply button.
 * GetDecoderOptions adds a second tab that hosts the shared decoder-options control and passes it
 * the same device. The apply button acts on the selected tab: for basic info it builds a
 * device-info struct in unmanaged memory and queues it on the global command sender, whose
 * callback calls the SDK; for options it hands off to the options control.
 */
namespace SmartEyeManager.DecoderManager
{
    using SelraRix;
    using static SelraRix.NetworkCmdSend;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// User control for one decoder device; every collaborator (main page, options control, device
    /// cache, command sender, SDK session) is reached through the ManagerGlobalParam given at
    /// construction.
    /// </summary>
    public class DecDevice_StartInfo : UserControl
    {
        /// <summary>
        /// Shared application state; the page containers, the device cache, the command sender and
        /// the SDK handle and session all come from here.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Not created by InitializeComponent; GetDecoderOptions creates it on first use, so code
        /// that reads it before then must allow for null.
        /// </summary>
        private TabPage tabPageDecoderOptions;
        private IContainer components;
        private Panel panelConfigCenter;
        /// <summary>
        /// Starts disabled in the designer settings and is enabled only once GetDecoderDevice has
        /// filled the page, so apply cannot run on an empty form.
        /// </summary>
        private Button buttonConfig;
        private Label labelDecoderDeviceControl;
        private TabPage tabPageDecoderBasicInfo;
        private PictureBox pictureBox6;
        private Label labelDecoderBasicInfo;
        /// <summary>
        /// Holds the basic-info tab from the start; the options tab is added later by
        /// GetDecoderOptions, and buttonConfig_Click picks its action from this control's selected
        /// tab.
        /// </summary>
        private TabControl tabControlDecoderDevice;
        private ComboBox comboBoxYpbprResolution;
        private Label labelYpbprResolution;
        private ComboBox comboBoxHDMIResolution;
        private Label labelHDMIResolution;
        private ComboBox comboBoxDVIResolution;
        private Label labelDVIResolution;
        private ComboBox comboBoxVGAResolution;
        private Label labelVGAResolution;
        private TextBox textBoxName;
        private Label labelName;
        /// <summary>
        /// 设备产品名
        /// </summary>
        private TNumEditBox TextBoxProductName;
        private TextBox textBoxManufacturer;
        /// <summary>
        /// Its Tag keeps the raw puType code, while its Text shows the translated name.
        /// </summary>
        private TextBox textBoxDeviceType;
        private TextBox textBoxSoftwareVersion;
        private TextBox textBoxHardwareVersion;
        /// <summary>
        /// Read-only; SetDecoderDeivce uses its text as the key to find the cached device, so it
        /// must hold the ID of the device last shown.
        /// </summary>
        private TextBox textBoxDeviceID;
        private Label labelProductName;
        /// <summary>
        /// Groups the boot time, online time, online route and run duration; it is hidden while the
        /// device is offline.
        /// </summary>
        private Panel panelTimeInfo;
        private Label labelSeconds;
        private TextBox textBoxDevBootDuration;
        private Label labelDevBootDuration;
        private TextBox textBoxDevOnlineThrough;
        private Label labelDeviceOlineTime;
        private Label labelDevOnlineThrough;
        private TextBox textBoxDeviceOnlineTime;
        private TextBox textBoxDeviceBootTime;
        private Label labelDeviceBootTime;
        /// <summary>
        /// Holds only the languages the device reports that map to a known name; its selected index
        /// is sent back as the device's language index.
        /// </summary>
        private ComboBox ComboBoxLanguage;
        private Label labelLang;
        private Label labelManufacturer;
        private Label labelDeviceID;
        private Label labelHardwareVersion;
        private Label labelSoftwareVersion;
        private Label labelDeviceType;

        /// <summary>
        /// The global parameter is stored before InitializeComponent runs.
        /// </summary>
        public DecDevice_StartInfo(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the basic-info page from a device snapshot. If this control is not already in the
        /// main panel, it clears that panel and docks itself there to fill it. It then shows the
        /// basic-info tab, copies the text fields, loads the language and resolution lists and, for
        /// an online device, fills the time panel.
        /// </summary>
        public void GetDecoderDevice(SelraRix.CDecoderManage.CDecoderDevice decoderDevice)
        {
            // 当前页面是否为解码器管理通用信息页
            if( !m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.decoderDeviceStartInfo))
            {
                // Clearing first removes whatever page was shown before, so only this control
                // occupies the main panel.
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.decoderDeviceStartInfo.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.decoderDeviceStartInfo);
            }

            // 当前页面是否为基本信息页，如果不是则设置为基本信息页
            if (tabControlDecoderDevice.SelectedTab != tabPageDecoderBasicInfo)
            {
                tabControlDecoderDevice.SelectedTab = tabPageDecoderBasicInfo;
            }

            // 显示设备信息
            textBoxManufacturer.Text = decoderDevice.manufacturer;
            TextBoxProductName.Text = decoderDevice.productName;
            // Device type codes other than encoder, decoder or storage leave the previous text in
            // the box; only the Tag below is always updated.
            switch (decoderDevice.puType)
            {
                case (int)BVSDKAdapter.GARNEMEX_PUTYPE.PUTYPE_ENCODER:
                    textBoxDeviceType.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "ENCODER", "编码器");
                    break;
                case (int)BVSDKAdapter.GARNEMEX_PUTYPE.PUTYPE_DECODER:
                    textBoxDeviceType.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "DECODER", "解码器");
                    break;
                case (int)BVSDKAdapter.GARNEMEX_PUTYPE.PUTYPE_STORAGE:
                    textBoxDeviceType.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "MEMORY", "存储器");
                    break;
                default:
                    break;
            }
            textBoxDeviceType.Tag = decoderDevice.puType;
            textBoxSoftwareVersion.Text = decoderDevice.softwareVersion;
            textBoxHardwareVersion.Text = decoderDevice.hardwareVersion;
            textBoxDeviceID.Text = decoderDevice.deviceId;
            textBoxName.Text = decoderDevice.decoderName;
            // 加载设备可支持的地区
            // i记录 设备可支持的语种个数
            ComboBoxLanguage.Items.Clear();
            // i ends equal to language.Length, not the number of combo items, because codes
            // outside the three known languages are skipped without adding an item.
            int i = 0;
            for (; i < decoderDevice.language.Length; i++)
            {
                switch (decoderDevice.language[i])
                {
                    case (int)BVSDKAdapter.GARNEMEX_LANGUAGE.GARNEMEX_LANGUAGE_ENU:
                        ComboBoxLanguage.Items.Add(MultiLanguage.ConvertString("DecDevice_StartInfo", "ENGLISH", "英文"));
                        break;

                    case (int)BVSDKAdapter.GARNEMEX_LANGUAGE.GARNEMEX_LANGUAGE_CHS:
                        ComboBoxLanguage.Items.Add(MultiLanguage.ConvertString("DecDevice_StartInfo", "SIMPLE_CHINESE", "简体中文"));
                        break;

                    case (int)BVSDKAdapter.GARNEMEX_LANGUAGE.GARNEMEX_LANGUAGE_CHT:
                        ComboBoxLanguage.Items.Add(MultiLanguage.ConvertString("DecDevice_StartInfo", "TRADITIONAL_CHINESE", "繁體中文"));
                        break;

                    default:
                        break;
                }
            }
            //  显示/设置设备当前使用的语种
            if (decoderDevice.languageIndex < ComboBoxLanguage.Items.Count)
            {
                // Example: the device reports [ENU, CHS] with languageIndex 1, so the combo has 2
                // items, i is 2 and item 1 is selected. With languageIndex 5, the outer test fails
                // (5 is not below 2), so nothing is selected and SetDecoderDeivce will refuse to
                // apply until the user picks one.
                if (decoderDevice.languageIndex >= 0 && decoderDevice.languageIndex < i)
                {
                    ComboBoxLanguage.SelectedIndex = decoderDevice.languageIndex;
                }
                else
                {
                    ComboBoxLanguage.SelectedIndex = 0;
                }
            }
            else
            {
                ComboBoxLanguage.SelectedIndex = -1;
            }

            int j;
            string strTemp;

            //  加载设备可支持的VGA分辨率
            j = 0;
            comboBoxVGAResolution.Items.Clear();
            for (j = 0; j < decoderDevice.stVgaSupportResolution.Length; j++)
            {
                // Each entry is shown height first, then width, so iHeight 1080 and iWidth 1920
                // show as "1080 X 1920".
                strTemp = decoderDevice.stVgaSupportResolution[j].iHeight + " X " + decoderDevice.stVgaSupportResolution[j].iWidth;
                comboBoxVGAResolution.Items.Add(strTemp);
            }

            // 显示当前支持的VGA分辨率
            if (comboBoxVGAResolution.Items.Count > 0)
            {
                // The list only shows what the device supports; the first entry is selected for
                // display, and SetDecoderDeivce sends the device's own resolution arrays, not this
                // selection.
                comboBoxVGAResolution.SelectedIndex = 0;
            }

            //  加载设备可支持的HDMI分辨率
            comboBoxHDMIResolution.Items.Clear();
            for (j = 0; j < decoderDevice.stHdmiSupportResolution.Length; j++)
            {
                strTemp = decoderDevice.stHdmiSupportResolution[j].iHeight + " X " + decoderDevice.stHdmiSupportResolution[j].iWidth;
                comboBoxHDMIResolution.Items.Add(strTemp);
            }

            // 显示当前支持的HDMI分辨率
            if (comboBoxHDMIResolution.Items.Count > 0)
            {
                comboBoxHDMIResolution.SelectedIndex = 0;
            }

            //  加载设备可支持的DVI分辨率
            comboBoxDVIResolution.Items.Clear();
            for (j = 0; j < decoderDevice.stDviSupportResolution.Length; j++)
            {
                strTemp = decoderDevice.stDviSupportResolution[j].iHeight + " X " + decoderDevice.stDviSupportResolution[j].iWidth;
                comboBoxDVIResolution.Items.Add(strTemp);
            }

            // 显示当前支持的DVI分辨率
            if (comboBoxDVIResolution.Items.Count > 0)
            {
                comboBoxDVIResolution.SelectedIndex = 0;
            }

            //  加载设备可支持的Ypbpr分辨率
            comboBoxYpbprResolution.Items.Clear();
            for (j = 0; j < decoderDevice.stYpbprSupportResolution.Length; j++)
            {
                strTemp = decoderDevice.stYpbprSupportResolution[j].iHeight + " X " + decoderDevice.stYpbprSupportResolution[j].iWidth;
                comboBoxYpbprResolution.Items.Add(strTemp);
            }

            // 显示当前支持的Ypbpr分辨率
            if (comboBoxYpbprResolution.Items.Count > 0)
            {
                comboBoxYpbprResolution.SelectedIndex = 0;
            }

            //与设备的上线时间有关的内容
            if (decoderDevice.onlineStatus)
            {
                panelTimeInfo.Visible = true;

                // The device's boot time fields are read as a UTC time and shown in the client's
                // local zone; for example, hour 8 on a client at UTC+8 shows as 16. A field the
                // DateTime constructor rejects, such as month 0, throws and leads to the
                // placeholder text.
                try
                {
                    // 显示时间为客户端所在时区时间
                    long L = new DateTime(int.Parse(decoderDevice.bootTime.iYear.ToString()), int.Parse(decoderDevice.bootTime.iMonth.ToString()), int.Parse(decoderDevice.bootTime.iDay.ToString()), int.Parse(decoderDevice.bootTime.iHour.ToString()), int.Parse(decoderDevice.bootTime.iMinute.ToString()), int.Parse(decoderDevice.bootTime.iSecond.ToString()), new CultureInfo("en-US", false).Calendar).Ticks;
                    DateTime dt = new DateTime(L, DateTimeKind.Utc);
                    DateTime dtConvert = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local);
                    textBoxDeviceBootTime.Text = dtConvert.ToShortDateString() + " " + dtConvert.ToLongTimeString();
                }
                catch (Exception)
                {
                    // 解析错误默认显示
                    textBoxDeviceBootTime.Text = "0/0/0 0:0:0";
                }
                // The boot time is computed again before the online time, so a boot time that
                // cannot be parsed also sets the online box to the placeholder.
                try
                {
                    // 显示时间为客户端所在时区时间
                    long L = new DateTime(int.Parse(decoderDevice.bootTime.iYear.ToString()), int.Parse(decoderDevice.bootTime.iMonth.ToString()), int.Parse(decoderDevice.bootTime.iDay.ToString()), int.Parse(decoderDevice.bootTime.iHour.ToString()), int.Parse(decoderDevice.bootTime.iMinute.ToString()), int.Parse(decoderDevice.bootTime.iSecond.ToString()), new CultureInfo("en-US", false).Calendar).Ticks;
                    DateTime dt = new DateTime(L, DateTimeKind.Utc);
                    DateTime dtConvert = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local);
                    textBoxDeviceBootTime.Text = dtConvert.ToShortDateString() + " " + dtConvert.ToLongTimeString();

                    // 显示时间为客户端所在时区时间
                    long L1 = new DateTime(int.Parse(decoderDevice.onlineTime.iYear.ToString()), int.Parse(decoderDevice.onlineTime.iMonth.ToString()), int.Parse(decoderDevice.onlineTime.iDay.ToString()), int.Parse(decoderDevice.onlineTime.iHour.ToString()), int.Parse(decoderDevice.onlineTime.iMinute.ToString()), int.Parse(decoderDevice.onlineTime.iSecond.ToString()), new CultureInfo("en-US", false).Calendar).Ticks;
                    DateTime dt1 = new DateTime(L1, DateTimeKind.Utc);
                    DateTime dtConvert1 = TimeZoneInfo.ConvertTimeFromUtc(dt1, TimeZoneInfo.Local);
                    textBoxDeviceOnlineTime.Text = dtConvert1.ToShortDateString() + " " + dtConvert1.ToLongTimeString();
                }
                catch (Exception)
                {
                    // 解析错误默认显示
                    textBoxDeviceOnlineTime.Text = "0/0/0 0:0:0";
                }
                // Any route code other than Ethernet, WiFi or radio is shown as unknown.
                switch (decoderDevice.onlineThrough)
                {
                    case (int)BVSDKAdapter.GARNEMEX_ONLINE_THROUGH.GARNEMEX_ONLINE_THROUGH_ETHERNET:
                        textBoxDevOnlineThrough.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "ETHERNET", "以太网");
                        break;
                    case (int)BVSDKAdapter.GARNEMEX_ONLINE_THROUGH.GARNEMEX_ONLINE_THROUGH_WIFI:
                        textBoxDevOnlineThrough.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "WIFI", "WIFI");
                        break;
                    case (int)BVSDKAdapter.GARNEMEX_ONLINE_THROUGH.GARNEMEX_ONLINE_THROUGH_RADIO:
                        textBoxDevOnlineThrough.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "RADIO", "无线");
                        break;
                    default:
                        textBoxDevOnlineThrough.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "UNKNOW", "未知");
                        break;
                }
                // Shown as a raw number; the label beside it gives the unit as seconds.
                textBoxDevBootDuration.Text = decoderDevice.bootduration.ToString();
            }
            else
            {
                // For an offline device the time panel is hidden and its boxes keep whatever they
                // showed before.
                panelTimeInfo.Visible = false;
            }
            buttonConfig.Enabled = true;
        }

        /// <summary>
        /// 加载解码器视频解码选项
        /// </summary>
        public void GetDecoderOptions(SelraRix.CDecoderManage.CDecoderDevice decoderDevice)
        {
            // The tab page is created once and reused on later calls.
            if (tabPageDecoderOptions == null)
            {
                tabPageDecoderOptions = new TabPage();
            }
            // The caption is set again on each call, so it follows the current interface language.
            tabPageDecoderOptions.Text = MultiLanguage.ConvertString("DecDevice_StartInfo", "DEOCDER_OPTIONS", "设置选项");
            // 将当前用户控件加载到页面中
            if (!tabPageDecoderOptions.Controls.Contains(m_globalParam.globalPage.decoderOptions))
            {
                // The options control is added only once; re-adding it on every call would put
                // duplicate children on the tab.
                tabPageDecoderOptions.Controls.Add(m_globalParam.globalPage.decoderOptions);
                m_globalParam.globalPage.decoderOptions.Parent = tabPageDecoderOptions;
                m_globalParam.globalPage.decoderOptions.Dock = DockStyle.Fill;
            }

            // With only the basic-info tab present, the options tab is appended; otherwise it is
            // inserted at position 1 if it is missing, so it always sits right after basic info.
            if (tabControlDecoderDevice.TabCount <= 1 && !tabControlDecoderDevice.Controls.Contains(tabPageDecoderOptions))
            {
                tabControlDecoderDevice.TabPages.Add(tabPageDecoderOptions);
            }
            else if (tabControlDecoderDevice.TabPages.IndexOf(tabPageDecoderOptions) < 0)
            {
                tabControlDecoderDevice.TabPages.Insert(1, tabPageDecoderOptions);
            }
            // Loading the device's options is left to the options control, after it has been
            // placed on the tab.
            m_globalParam.globalPage.decoderOptions.GetDecoderOptions(decoderDevice);
        }

        /// <summary>
        /// 应用按钮
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // 当前页面是否为解码器设置页
            if (tabControlDecoderDevice.SelectedTab == tabPageDecoderBasicInfo)
            {
                // The two checks are exclusive; a click on any other tab does nothing.
                SetDecoderDeivce();
                return;
            }

            // 当前页面是否为解码选项页
            if (tabPageDecoderOptions != null && tabControlDecoderDevice.SelectedTab == tabPageDecoderOptions)
            {
                SetDecoderOptions();
                return;
            }
        }

        /// <summary>
        /// Checks the input, then rebuilds the full device-info struct from the cached device,
        /// taking only the name and the language index from the form. The struct is copied into
        /// unmanaged memory and sent as an immediate command whose callback is
        /// setDecoderDeviceInfo.
        /// </summary>
        private void SetDecoderDeivce()
        {
            if (textBoxName.Text.Length <= 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecDevice_StartInfo", "DECODER_NAME_NOT_EMPTY", "解码器设备名字不可为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            if ((ComboBoxLanguage.SelectedIndex < 0) || ComboBoxLanguage.SelectedIndex >= ComboBoxLanguage.Items.Count)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("DecDevice_StartInfo", "INVALID_LANGUAGE_SELECT", "语言选择不合法"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            GARNEMEX_DECCFG_DeviceInfo netCmdParam;
            netCmdParam = new GARNEMEX_DECCFG_DeviceInfo();
            netCmdParam.szDeviceID = textBoxDeviceID.Text;
            // If the device is no longer in the cache, the method returns without a message and
            // nothing is sent.
            SelraRix.CDecoderManage.CDecoderDevice decoderDevice = m_globalParam.decoderManage.getDecoderDevice(netCmdParam.szDeviceID);
            if (decoderDevice == null)
            {
                return;
            }
            netCmdParam.szManufacturer = textBoxManufacturer.Text;
            netCmdParam.szProductName = TextBoxProductName.Text;
            netCmdParam.szSoftwareVersion = textBoxSoftwareVersion.Text;
            netCmdParam.szHardwareVersion = textBoxHardwareVersion.Text;
            netCmdParam.szName = textBoxName.Text;
            // Fields the page cannot edit are copied from the cached device, so the set command
            // sends back the values the device reported.
            netCmdParam.iPUType = decoderDevice.puType;// 不提供操作接口
            netCmdParam.iLanguage = decoderDevice.language;// 不提供操作接口
            netCmdParam.iLanguageIndex = ComboBoxLanguage.SelectedIndex;
            netCmdParam.iDecChanCount = decoderDevice.decChanCount;// 不提供操作接口
            netCmdParam.iDispChanCount = decoderDevice.dispChanCount;// 不提供操作接口
            netCmdParam.iOnlineThrough = decoderDevice.onlineThrough;// 不提供操作接口
            netCmdParam.iBootDuration = decoderDevice.bootduration;// 不提供操作接口

            int i = 0;
            // Each resolution array has six slots; slots past the device's reported count keep
            // their zeroed default.
            netCmdParam.stVgaSupportResolution = new GARNEMEX_ImageSize[6];
            for (i = 0; i < decoderDevice.stVgaSupportResolution.Length; i++)
            {
                netCmdParam.stVgaSupportResolution[i].iHeight = decoderDevice.stVgaSupportResolution[i].iHeight;
                netCmdParam.stVgaSupportResolution[i].iWidth = decoderDevice.stVgaSupportResolution[i].iWidth;
            }

            netCmdParam.stHdmiSupportResolution = new GARNEMEX_ImageSize[6];
            for (i = 0; i < decoderDevice.stHdmiSupportResolution.Length; i++)
            {
                netCmdParam.stHdmiSupportResolution[i].iHeight = decoderDevice.stHdmiSupportResolution[i].iHeight;
                netCmdParam.stHdmiSupportResolution[i].iWidth = decoderDevice.stHdmiSupportResolution[i].iWidth;
            }

            netCmdParam.stDviSupportResolution = new GARNEMEX_ImageSize[6];
            for (i = 0; i < decoderDevice.stDviSupportResolution.Length; i++)
            {
                netCmdParam.stDviSupportResolution[i].iHeight = decoderDevice.stDviSupportResolution[i].iHeight;
                netCmdParam.stDviSupportResolution[i].iWidth = decoderDevice.stDviSupportResolution[i].iWidth;
            }

            netCmdParam.stYpbprSupportResolution = new GARNEMEX_ImageSize[6];
            for (i = 0; i < decoderDevice.stYpbprSupportResolution.Length; i++)
            {
                netCmdParam.stYpbprSupportResolution[i].iHeight = decoderDevice.stYpbprSupportResolution[i].iHeight;
                netCmdParam.stYpbprSupportResolution[i].iWidth = decoderDevice.stYpbprSupportResolution[i].iWidth;
            }

            NetCommand newCmdCommand = new NetCommand();
            newCmdCommand.commandOper = (int)BVSDKAdapter.BV_Sub_Oper.BV_Sub_Oper_Set;
            newCmdCommand.commandType = (int)BVSDKAdapter.GARNEMEX_METHOD.GARNEMEX_METHOD_DECCFG_DEVICE;
            // The buffer is sized from the managed struct and filled by StructureToPtr; ownership
            // passes with the command, and setDecoderDeviceInfo frees it only on failure.
            IntPtr param = Marshal.AllocHGlobal(Marshal.SizeOf(netCmdParam));
            Marshal.StructureToPtr(netCmdParam, param, false);
            newCmdCommand.userData = param;
            // The sender calls this delegate with the NetCommand as its argument; the shown code
            // does not fix which thread runs it.
            newCmdCommand.sendFunction = setDecoderDeviceInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(newCmdCommand); // 发送立即执行的命令
        }

        /// <summary>
        /// 设置解码器设备信息
        /// </summary>
        private object setDecoderDeviceInfo(object obj)
        {
            // The result starts as a parameter error, so a missing default session counts as a
            // failure without calling the SDK.
            NetCommand cmdParam = (NetCommand)obj;
            int iRet = (int)BVSDKAdapter.BVSDK_ERRCODE.BVSDK_ERR_PARAM;

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                // The unmanaged buffer built in SetDecoderDeivce is passed to the SDK together
                // with the global SDK handle and the default session.
                iRet = BVSDKAdapter.ManagedLayer_DecoderSetDeviceInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    (IntPtr)cmdParam.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(iRet))
            {
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(MultiLanguage.ConvertString("DecDevice_StartInfo", "SET_DEVICE_FAILED", "设置解码器设备信息失败")),
                    CuToInterface.SHOW_MSG_TYPE.MSG_ERROR);
                // On failure the buffer is freed here and the generic fail code is returned
                // instead of the SDK's own code.
                Marshal.FreeHGlobal((IntPtr)cmdParam.userData);
                return (int)BVSDKAdapter.BVSDK_ERRCODE.BVSDK_ERR_FAIL;// 失败
            }
            // On success the SDK's code is returned unchanged.
            return iRet;
        }

        /// <summary>
        /// 设置解码器视频输出选项
        /// </summary>
        private void SetDecoderOptions()
        {
            // Reading and applying the options is done entirely by the shared options control.
            m_globalParam.globalPage.decoderOptions.SetDecoderOptions();
        }

        /// <summary>
        /// The interface text and fonts are applied when the control first loads.
        /// </summary>
        private void DecDevice_StartInfo_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
        }

        /// <summary>
        /// Virtual, so subclasses can extend it; MultiLanguage updates this control's text and
        /// fonts.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the header panel with the apply button and the tab control with
        /// only the basic-info tab. Every basic-info text box except the name is read-only, and the
        /// product name box accepts at most 63 bytes. It also hooks the Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DecDevice_StartInfo));
            this.panelConfigCenter = new Panel();
            this.buttonConfig = new Button();
            this.labelDecoderDeviceControl = new Label();
            this.tabPageDecoderBasicInfo = new TabPage();
            this.comboBoxYpbprResolution = new ComboBox();
            this.labelYpbprResolution = new Label();
            this.comboBoxHDMIResolution = new ComboBox();
            this.labelHDMIResolution = new Label();
            this.comboBoxDVIResolution = new ComboBox();
            this.labelDVIResolution = new Label();
            this.comboBoxVGAResolution = new ComboBox();
            this.labelVGAResolution = new Label();
            this.textBoxName = new TextBox();
            this.labelName = new Label();
            this.TextBoxProductName = new TNumEditBox();
            this.textBoxManufacturer = new TextBox();
            this.textBoxDeviceType = new TextBox();
            this.textBoxSoftwareVersion = new TextBox();
            this.textBoxHardwareVersion = new TextBox();
            this.textBoxDeviceID = new TextBox();
            this.labelProductName = new Label();
            this.panelTimeInfo = new Panel();
            this.labelSeconds = new Label();
            this.textBoxDevBootDuration = new TextBox();
            this.labelDevBootDuration = new Label();
            this.textBoxDevOnlineThrough = new TextBox();
            this.labelDeviceOlineTime = new Label();
            this.labelDevOnlineThrough = new Label();
            this.textBoxDeviceOnlineTime = new TextBox();
            this.textBoxDeviceBootTime = new TextBox();
            this.labelDeviceBootTime = new Label();
            this.ComboBoxLanguage = new ComboBox();
            this.labelLang = new Label();
            this.pictureBox6 = new PictureBox();
            this.labelDecoderBasicInfo = new Label();
            this.labelManufacturer = new Label();
            this.labelDeviceID = new Label();
            this.labelHardwareVersion = new Label();
            this.labelSoftwareVersion = new Label();
            this.labelDeviceType = new Label();
            this.tabControlDecoderDevice = new TabControl();
            this.panelConfigCenter.SuspendLayout();
            this.tabPageDecoderBasicInfo.SuspendLayout();
            this.panelTimeInfo.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.tabControlDecoderDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelConfigCenter
            // 
            this.panelConfigCenter.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panelConfigCenter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelConfigCenter.Controls.Add(this.buttonConfig);
            this.panelConfigCenter.Controls.Add(this.labelDecoderDeviceControl);
            this.panelConfigCenter.Location = new Point(0, 3);
            this.panelConfigCenter.Name = "panelConfigCenter";
            this.panelConfigCenter.Size = new Size(770, 33);
            this.panelConfigCenter.TabIndex = 48;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = FlatStyle.System;
            this.buttonConfig.Location = new Point(691, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new Size(75, 27);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new EventHandler(this.buttonConfig_Click);
            // 
            // labelDecoderDeviceControl
            // 
            this.labelDecoderDeviceControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.labelDecoderDeviceControl.AutoSize = true;
            this.labelDecoderDeviceControl.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecoderDeviceControl.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelDecoderDeviceControl.Location = new Point(3, 5);
            this.labelDecoderDeviceControl.Name = "labelDecoderDeviceControl";
            this.labelDecoderDeviceControl.Size = new Size(93, 20);
            this.labelDecoderDeviceControl.TabIndex = 0;
            this.labelDecoderDeviceControl.Text = "配置中心";
            // 
            // tabPageDecoderBasicInfo
            // 
            this.tabPageDecoderBasicInfo.AutoScroll = true;
            this.tabPageDecoderBasicInfo.Controls.Add(this.comboBoxYpbprResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelYpbprResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.comboBoxHDMIResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelHDMIResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.comboBoxDVIResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelDVIResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.comboBoxVGAResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelVGAResolution);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxName);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelName);
            this.tabPageDecoderBasicInfo.Controls.Add(this.TextBoxProductName);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxManufacturer);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxDeviceType);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxSoftwareVersion);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxHardwareVersion);
            this.tabPageDecoderBasicInfo.Controls.Add(this.textBoxDeviceID);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelProductName);
            this.tabPageDecoderBasicInfo.Controls.Add(this.panelTimeInfo);
            this.tabPageDecoderBasicInfo.Controls.Add(this.ComboBoxLanguage);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelLang);
            this.tabPageDecoderBasicInfo.Controls.Add(this.pictureBox6);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelDecoderBasicInfo);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelManufacturer);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelDeviceID);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelHardwareVersion);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelSoftwareVersion);
            this.tabPageDecoderBasicInfo.Controls.Add(this.labelDeviceType);
            this.tabPageDecoderBasicInfo.Location = new Point(4, 22);
            this.tabPageDecoderBasicInfo.Name = "tabPageDecoderBasicInfo";
            this.tabPageDecoderBasicInfo.Size = new Size(761, 633);
            this.tabPageDecoderBasicInfo.TabIndex = 3;
            this.tabPageDecoderBasicInfo.Text = "基本信息";
            this.tabPageDecoderBasicInfo.UseVisualStyleBackColor = true;
            // 
            // comboBoxYpbprResolution
            // 
            this.comboBoxYpbprResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxYpbprResolution.FormattingEnabled = true;
            this.comboBoxYpbprResolution.Location = new Point(628, 400);
            this.comboBoxYpbprResolution.Name = "comboBoxYpbprResolution";
            this.comboBoxYpbprResolution.Size = new Size(116, 20);
            this.comboBoxYpbprResolution.TabIndex = 118;
            // 
            // labelYpbprResolution
            // 
            this.labelYpbprResolution.AutoSize = true;
            this.labelYpbprResolution.Location = new Point(436, 403);
            this.labelYpbprResolution.Name = "labelYpbprResolution";
            this.labelYpbprResolution.RightToLeft = RightToLeft.No;
            this.labelYpbprResolution.Size = new Size(119, 12);
            this.labelYpbprResolution.TabIndex = 117;
            this.labelYpbprResolution.Text = "Ypbpr支持的分辨率：";
            // 
            // comboBoxHDMIResolution
            // 
            this.comboBoxHDMIResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxHDMIResolution.FormattingEnabled = true;
            this.comboBoxHDMIResolution.Location = new Point(265, 400);
            this.comboBoxHDMIResolution.Name = "comboBoxHDMIResolution";
            this.comboBoxHDMIResolution.Size = new Size(116, 20);
            this.comboBoxHDMIResolution.TabIndex = 116;
            // 
            // labelHDMIResolution
            // 
            this.labelHDMIResolution.AutoSize = true;
            this.labelHDMIResolution.Location = new Point(72, 403);
            this.labelHDMIResolution.Name = "labelHDMIResolution";
            this.labelHDMIResolution.RightToLeft = RightToLeft.No;
            this.labelHDMIResolution.Size = new Size(113, 12);
            this.labelHDMIResolution.TabIndex = 115;
            this.labelHDMIResolution.Text = "HDMI支持的分辨率：";
            // 
            // comboBoxDVIResolution
            // 
            this.comboBoxDVIResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDVIResolution.FormattingEnabled = true;
            this.comboBoxDVIResolution.Location = new Point(628, 353);
            this.comboBoxDVIResolution.Name = "comboBoxDVIResolution";
            this.comboBoxDVIResolution.Size = new Size(116, 20);
            this.comboBoxDVIResolution.TabIndex = 114;
            // 
            // labelDVIResolution
            // 
            this.labelDVIResolution.AutoSize = true;
            this.labelDVIResolution.Location = new Point(448, 361);
            this.labelDVIResolution.Name = "labelDVIResolution";
            this.labelDVIResolution.RightToLeft = RightToLeft.No;
            this.labelDVIResolution.Size = new Size(107, 12);
            this.labelDVIResolution.TabIndex = 113;
            this.labelDVIResolution.Text = "DVI支持的分辨率：";
            // 
            // comboBoxVGAResolution
            // 
            this.comboBoxVGAResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVGAResolution.FormattingEnabled = true;
            this.comboBoxVGAResolution.Location = new Point(265, 353);
            this.comboBoxVGAResolution.Name = "comboBoxVGAResolution";
            this.comboBoxVGAResolution.Size = new Size(116, 20);
            this.comboBoxVGAResolution.TabIndex = 112;
            // 
            // labelVGAResolution
            // 
            this.labelVGAResolution.AutoSize = true;
            this.labelVGAResolution.Location = new Point(78, 361);
            this.labelVGAResolution.Name = "labelVGAResolution";
            this.labelVGAResolution.RightToLeft = RightToLeft.No;
            this.labelVGAResolution.Size = new Size(107, 12);
            this.labelVGAResolution.TabIndex = 111;
            this.labelVGAResolution.Text = "VGA支持的分辨率：";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(266, 240);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(323, 21);
            this.textBoxName.TabIndex = 110;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(133, 243);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(53, 12);
            this.labelName.TabIndex = 109;
            this.labelName.Text = "设备名：";
            // 
            // TextBoxProductName
            // 
            this.TextBoxProductName.AllowedCharMode = 3;
            this.TextBoxProductName.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxProductName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.TextBoxProductName.ImeMode = ImeMode.Off;
            this.TextBoxProductName.Location = new Point(266, 80);
            this.TextBoxProductName.MaxByteLength = 63;
            this.TextBoxProductName.Name = "TextBoxProductName";
            this.TextBoxProductName.ReadOnly = true;
            this.TextBoxProductName.Size = new Size(323, 21);
            this.TextBoxProductName.TabIndex = 108;
            // 
            // textBoxManufacturer
            // 
            this.textBoxManufacturer.Location = new Point(265, 50);
            this.textBoxManufacturer.Name = "textBoxManufacturer";
            this.textBoxManufacturer.ReadOnly = true;
            this.textBoxManufacturer.Size = new Size(323, 21);
            this.textBoxManufacturer.TabIndex = 14;
            // 
            // textBoxDeviceType
            // 
            this.textBoxDeviceType.Location = new Point(265, 111);
            this.textBoxDeviceType.Name = "textBoxDeviceType";
            this.textBoxDeviceType.ReadOnly = true;
            this.textBoxDeviceType.Size = new Size(323, 21);
            this.textBoxDeviceType.TabIndex = 7;
            // 
            // textBoxSoftwareVersion
            // 
            this.textBoxSoftwareVersion.Location = new Point(265, 142);
            this.textBoxSoftwareVersion.Name = "textBoxSoftwareVersion";
            this.textBoxSoftwareVersion.ReadOnly = true;
            this.textBoxSoftwareVersion.Size = new Size(323, 21);
            this.textBoxSoftwareVersion.TabIndex = 6;
            // 
            // textBoxHardwareVersion
            // 
            this.textBoxHardwareVersion.Location = new Point(265, 173);
            this.textBoxHardwareVersion.Name = "textBoxHardwareVersion";
            this.textBoxHardwareVersion.ReadOnly = true;
            this.textBoxHardwareVersion.Size = new Size(323, 21);
            this.textBoxHardwareVersion.TabIndex = 5;
            // 
            // textBoxDeviceID
            // 
            this.textBoxDeviceID.Location = new Point(265, 204);
            this.textBoxDeviceID.Name = "textBoxDeviceID";
            this.textBoxDeviceID.ReadOnly = true;
            this.textBoxDeviceID.Size = new Size(323, 21);
            this.textBoxDeviceID.TabIndex = 4;
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new Point(132, 83);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(53, 12);
            this.labelProductName.TabIndex = 107;
            this.labelProductName.Text = "产品名：";
            // 
            // panelTimeInfo
            // 
            this.panelTimeInfo.Controls.Add(this.labelSeconds);
            this.panelTimeInfo.Controls.Add(this.textBoxDevBootDuration);
            this.panelTimeInfo.Controls.Add(this.labelDevBootDuration);
            this.panelTimeInfo.Controls.Add(this.textBoxDevOnlineThrough);
            this.panelTimeInfo.Controls.Add(this.labelDeviceOlineTime);
            this.panelTimeInfo.Controls.Add(this.labelDevOnlineThrough);
            this.panelTimeInfo.Controls.Add(this.textBoxDeviceOnlineTime);
            this.panelTimeInfo.Controls.Add(this.textBoxDeviceBootTime);
            this.panelTimeInfo.Controls.Add(this.labelDeviceBootTime);
            this.panelTimeInfo.Location = new Point(80, 439);
            this.panelTimeInfo.Name = "panelTimeInfo";
            this.panelTimeInfo.Size = new Size(528, 166);
            this.panelTimeInfo.TabIndex = 106;
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new Point(412, 134);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new Size(41, 12);
            this.labelSeconds.TabIndex = 112;
            this.labelSeconds.Text = "（秒）";
            // 
            // textBoxDevBootDuration
            // 
            this.textBoxDevBootDuration.Location = new Point(185, 131);
            this.textBoxDevBootDuration.Name = "textBoxDevBootDuration";
            this.textBoxDevBootDuration.ReadOnly = true;
            this.textBoxDevBootDuration.Size = new Size(218, 21);
            this.textBoxDevBootDuration.TabIndex = 112;
            // 
            // labelDevBootDuration
            // 
            this.labelDevBootDuration.AutoSize = true;
            this.labelDevBootDuration.Location = new Point(12, 134);
            this.labelDevBootDuration.Name = "labelDevBootDuration";
            this.labelDevBootDuration.Size = new Size(89, 12);
            this.labelDevBootDuration.TabIndex = 111;
            this.labelDevBootDuration.Text = "设备运行时长：";
            // 
            // textBoxDevOnlineThrough
            // 
            this.textBoxDevOnlineThrough.Location = new Point(185, 93);
            this.textBoxDevOnlineThrough.Name = "textBoxDevOnlineThrough";
            this.textBoxDevOnlineThrough.ReadOnly = true;
            this.textBoxDevOnlineThrough.Size = new Size(222, 21);
            this.textBoxDevOnlineThrough.TabIndex = 108;
            this.textBoxDevOnlineThrough.Text = "未知";
            // 
            // labelDeviceOlineTime
            // 
            this.labelDeviceOlineTime.AutoSize = true;
            this.labelDeviceOlineTime.Location = new Point(13, 58);
            this.labelDeviceOlineTime.Name = "labelDeviceOlineTime";
            this.labelDeviceOlineTime.Size = new Size(65, 12);
            this.labelDeviceOlineTime.TabIndex = 3;
            this.labelDeviceOlineTime.Text = "上线时间：";
            // 
            // labelDevOnlineThrough
            // 
            this.labelDevOnlineThrough.AutoSize = true;
            this.labelDevOnlineThrough.Location = new Point(13, 96);
            this.labelDevOnlineThrough.Name = "labelDevOnlineThrough";
            this.labelDevOnlineThrough.RightToLeft = RightToLeft.No;
            this.labelDevOnlineThrough.Size = new Size(89, 12);
            this.labelDevOnlineThrough.TabIndex = 107;
            this.labelDevOnlineThrough.Text = "设备上线途径：";
            // 
            // textBoxDeviceOnlineTime
            // 
            this.textBoxDeviceOnlineTime.Location = new Point(185, 55);
            this.textBoxDeviceOnlineTime.Name = "textBoxDeviceOnlineTime";
            this.textBoxDeviceOnlineTime.ReadOnly = true;
            this.textBoxDeviceOnlineTime.Size = new Size(218, 21);
            this.textBoxDeviceOnlineTime.TabIndex = 2;
            // 
            // textBoxDeviceBootTime
            // 
            this.textBoxDeviceBootTime.Location = new Point(185, 19);
            this.textBoxDeviceBootTime.Name = "textBoxDeviceBootTime";
            this.textBoxDeviceBootTime.ReadOnly = true;
            this.textBoxDeviceBootTime.Size = new Size(218, 21);
            this.textBoxDeviceBootTime.TabIndex = 1;
            // 
            // labelDeviceBootTime
            // 
            this.labelDeviceBootTime.AutoSize = true;
            this.labelDeviceBootTime.Location = new Point(12, 22);
            this.labelDeviceBootTime.Name = "labelDeviceBootTime";
            this.labelDeviceBootTime.Size = new Size(89, 12);
            this.labelDeviceBootTime.TabIndex = 0;
            this.labelDeviceBootTime.Text = "设备开机时间：";
            // 
            // ComboBoxLanguage
            // 
            this.ComboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxLanguage.FormattingEnabled = true;
            this.ComboBoxLanguage.Location = new Point(265, 278);
            this.ComboBoxLanguage.Name = "ComboBoxLanguage";
            this.ComboBoxLanguage.Size = new Size(218, 20);
            this.ComboBoxLanguage.TabIndex = 105;
            // 
            // labelLang
            // 
            this.labelLang.AutoSize = true;
            this.labelLang.Location = new Point(138, 281);
            this.labelLang.Name = "labelLang";
            this.labelLang.RightToLeft = RightToLeft.No;
            this.labelLang.Size = new Size(47, 12);
            this.labelLang.TabIndex = 104;
            this.labelLang.Text = "语 言：";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new Point(30, 7);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(32, 32);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 93;
            this.pictureBox6.TabStop = false;
            // 
            // labelDecoderBasicInfo
            // 
            this.labelDecoderBasicInfo.AutoSize = true;
            this.labelDecoderBasicInfo.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecoderBasicInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDecoderBasicInfo.Location = new Point(60, 15);
            this.labelDecoderBasicInfo.Name = "labelDecoderBasicInfo";
            this.labelDecoderBasicInfo.Size = new Size(89, 19);
            this.labelDecoderBasicInfo.TabIndex = 91;
            this.labelDecoderBasicInfo.Text = "基本信息";
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.AutoSize = true;
            this.labelManufacturer.Location = new Point(132, 53);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new Size(53, 12);
            this.labelManufacturer.TabIndex = 13;
            this.labelManufacturer.Text = "制造商：";
            this.labelManufacturer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDeviceID
            // 
            this.labelDeviceID.AutoSize = true;
            this.labelDeviceID.Location = new Point(132, 207);
            this.labelDeviceID.Name = "labelDeviceID";
            this.labelDeviceID.Size = new Size(53, 12);
            this.labelDeviceID.TabIndex = 3;
            this.labelDeviceID.Text = "设备ID：";
            // 
            // labelHardwareVersion
            // 
            this.labelHardwareVersion.AutoSize = true;
            this.labelHardwareVersion.Location = new Point(120, 176);
            this.labelHardwareVersion.Name = "labelHardwareVersion";
            this.labelHardwareVersion.RightToLeft = RightToLeft.No;
            this.labelHardwareVersion.Size = new Size(65, 12);
            this.labelHardwareVersion.TabIndex = 2;
            this.labelHardwareVersion.Text = "硬件版本：";
            // 
            // labelSoftwareVersion
            // 
            this.labelSoftwareVersion.AutoSize = true;
            this.labelSoftwareVersion.Location = new Point(120, 145);
            this.labelSoftwareVersion.Name = "labelSoftwareVersion";
            this.labelSoftwareVersion.Size = new Size(65, 12);
            this.labelSoftwareVersion.TabIndex = 1;
            this.labelSoftwareVersion.Text = "软件版本：";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Location = new Point(120, 114);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new Size(65, 12);
            this.labelDeviceType.TabIndex = 0;
            this.labelDeviceType.Text = "设备类型：";
            this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabControlDecoderDevice
            // 
            this.tabControlDecoderDevice.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tabControlDecoderDevice.Controls.Add(this.tabPageDecoderBasicInfo);
            this.tabControlDecoderDevice.Location = new Point(0, 39);
            this.tabControlDecoderDevice.Name = "tabControlDecoderDevice";
            this.tabControlDecoderDevice.SelectedIndex = 0;
            this.tabControlDecoderDevice.Size = new Size(769, 659);
            this.tabControlDecoderDevice.TabIndex = 0;
            // 
            // DecDevice_StartInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelConfigCenter);
            this.Controls.Add(this.tabControlDecoderDevice);
            this.Name = "DecDevice_StartInfo";
            this.Size = new Size(770, 701);
            this.Load += new EventHandler(this.DecDevice_StartInfo_Load);
            this.panelConfigCenter.ResumeLayout(false);
            this.panelConfigCenter.PerformLayout();
            this.tabPageDecoderBasicInfo.ResumeLayout(false);
            this.tabPageDecoderBasicInfo.PerformLayout();
            this.panelTimeInfo.ResumeLayout(false);
            this.panelTimeInfo.PerformLayout();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            this.tabControlDecoderDevice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
