/*
 * Shows a device's server, time-sync, power and online-control settings in four tab pages, lets
 * the user edit them, and sends them back to the device. Callers move these pages into their own
 * TabControl. Settings arrive through the onGet… callbacks, which ignore any Pu other than the one
 * given to setPu and copy the first deviceInfo entry into the controls. The apply… methods read
 * the controls back into an SDK struct, marshal it into unmanaged memory and send it through
 * BVSDKAdapter. Online-control edits are kept in m_GARNEMEX_PUCFG_OnlineControl one time slice at
 * a time, as the PuConf_TimeSlice child reports selections, and m_bShowingSlice stops the display
 * step from writing back. Device time is fetched again every 10 seconds while the time tab is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;
using static SelraRix.NetworkCmdSend;
using SmartEyeManager.PUControlManager;
using System.Runtime.InteropServices;
using System.Collections;


namespace SmartEyeManager
{
    public partial class PuConf_PuServers : UserControl, PuConf_TimeSlice.ReceivedTimeSliceInterface
    {
        /// <summary>
        /// InitializeComponent must run first because every later step here reads or changes
        /// controls it creates.
        /// </summary>
        public PuConf_PuServers(ManagerGlobalParam global)
        {
            m_globalParam = global;

            InitializeComponent();

            // Registering this control as the receiver makes the online-control slice editor call
            // onSelectedTimeSlice whenever the user picks a slice.
            initialPuConf_TimeSlice_OnlinceControl();
            // Both data-transfer combo boxes are filled before any server config arrives, so that
            // their indexes match the EnumStreamPathWay values that applyConfig casts back.
            initialPuConf_STREAM_PATHWAY();

            // The numeric timezone box stays hidden but is still filled by onGetPuServerInfo and
            // range-checked by paramValidCheck; applyConfig takes the zone from
            // comboBox_LocalTimezone instead.
            tNumEditBoxLocalTimezone.Visible = false;

            // The hidden rows keep receiving values in onGetPuServerInfo, and applyConfig still
            // sends those values.
            PuServerHideControls();
            PuServerTimeHideControls();
        }

        /// <summary>
        /// Shared application state used throughout: the SDK handle, the default session, the
        /// network command sender, message display and the global page.
        /// </summary>
        private ManagerGlobalParam m_globalParam;

        /// <summary>
        /// The device being edited. Callbacks whose pu.id differs from it, ignoring case, are
        /// dropped, and every apply method sends to its id. It is null until setPu runs.
        /// </summary>
        private Pu m_currentPu;

        private Channel m_currentChannel;

        /// <summary>
        /// The outer TabControl that hosts these pages. clearTabPages and the power and online
        /// add/clear methods record it, and paramValidCheck selects the failing page in it.
        /// </summary>
        private TabControl m_StartInfoTab;

        /// <summary>
        /// Only stores the device; it sends no request. Callers must set it before the matching
        /// onGet… callbacks arrive, or those callbacks return without effect.
        /// </summary>
        public void setPu(Pu pu)
        {
            m_currentPu = pu;
        }

        public void setChannel(Channel channel)
        {
            m_currentChannel = channel;
        }

        /// <summary>
        /// Fills the server tab and the time tab from pu.serverInfo.deviceInfo[0]. Nothing changes
        /// if the device id does not match or the list is empty. The control is re-enabled because
        /// getPuDeviceTime may have disabled the global page's server control.
        /// </summary>
        public void onGetPuServerInfo(Pu pu)
        {
            if (m_currentPu == null
                || (!m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)))
            {
                return;
            }

            if (pu.serverInfo.deviceInfo.Count == 0)
            {
                return;
            }

            GARNEMEX_PUCFG_Servers serverInfo = (GARNEMEX_PUCFG_Servers)pu.serverInfo.deviceInfo[0];

            if (!this.Enabled)
            {
                this.Enabled = true;
            }
            
            textBoxRegisterIP.Text = serverInfo.stRegisterServer.szAddr;
            tNumEditBoxRegisterPort.Text = serverInfo.stRegisterServer.iPort.ToString();
            // The protocol index is applied only when it is below the item count (two items: TCP
            // and UDP). A value such as 2 keeps the previous selection, and -1 clears it.
            if (comboBoxRegisterProtocol.Items.Count > serverInfo.stRegisterServer.iProto)
            {
                comboBoxRegisterProtocol.SelectedIndex = serverInfo.stRegisterServer.iProto;
            }
            tNumEditBoxMqttTimeOut.Text = serverInfo.stRegisterServer.iKeepAliveTimeout.ToString();
            // The enum value is turned into its name and then into its translated text, which is
            // the same text initialPuConf_STREAM_PATHWAY added as an item. A value with no enum
            // name gives a null name from GetName.
            string szConfigPathWay = System.Enum.GetName(typeof(EnumStreamPathWay), serverInfo.stRegisterServer.enumStreamPathWay);
            comboBox_data_translate_style.SelectedItem = MultiLanguage.ConvertString("PuConf_PuServers", szConfigPathWay, szConfigPathWay);

            // The reserve server uses the same mapping as the register server above, although its
            // rows are hidden.
            textBoxReserveRegisterIP.Text = serverInfo.stReserveServer.szAddr;
            tNumEditBoxReserveRegisterPort.Text = serverInfo.stReserveServer.iPort.ToString();
            if (comboBoxReserveRegisterProtocol.Items.Count > serverInfo.stReserveServer.iProto)
            {
                comboBoxReserveRegisterProtocol.SelectedIndex = serverInfo.stReserveServer.iProto;
            }
            tNumEditBoxReservedMqttTimeOut.Text = serverInfo.stReserveServer.iKeepAliveTimeout.ToString();
            string szReservePathWay = System.Enum.GetName(typeof(EnumStreamPathWay), serverInfo.stReserveServer.enumStreamPathWay);
            comboBox_data_translate_style_reserve.SelectedItem = MultiLanguage.ConvertString("PuConf_PuServers", szReservePathWay, szReservePathWay);

            textBoxUpdateServerIP.Text = serverInfo.stUpdateServer.szAddr;
            tNumEditBoxUpdateServerPort.Text = serverInfo.stUpdateServer.iPort.ToString();
            textBoxUpdateName.Text = serverInfo.stUpdateServer.szUserName;
            textBoxUpdatePassword.Text = serverInfo.stUpdateServer.szPassword;
            if (comboBoxUpdateProtocol.Items.Count > serverInfo.stUpdateServer.iProto)
            {
                comboBoxUpdateProtocol.SelectedIndex = serverInfo.stUpdateServer.iProto;
            }

            // A bDDNS of -1 disables the checkbox and blanks all five fields. Otherwise only
            // exactly 1 ticks the box, and the field texts are shown as received.
            if (serverInfo.stDDNS.bDDNS == -1)
            {
                checkBoxUsedDDNS.Checked = false;
                checkBoxUsedDDNS.Enabled = false;
                textBoxDDNSProvider.Text = "";
                textBoxDDNSAddr.Text = "";
                textBoxDDNSUserName.Text = "";
                textBoxDDNSPassword.Text = "";
                textBoxDDNSDynamicName.Text = "";
            }
            else
            {
                checkBoxUsedDDNS.Checked = serverInfo.stDDNS.bDDNS == 1;
                textBoxDDNSProvider.Text = serverInfo.stDDNS.szDDNSProvider;
                textBoxDDNSAddr.Text = serverInfo.stDDNS.szDDNSAddr;
                textBoxDDNSUserName.Text = serverInfo.stDDNS.szDDNSUserName;
                textBoxDDNSPassword.Text = serverInfo.stDDNS.szDDNSPassword;
                textBoxDDNSDynamicName.Text = serverInfo.stDDNS.szDynamicName;
            }
            // Assigning Checked raises CheckedChanged only when the value really changes, so this
            // call brings the text boxes' Enabled state into line in the unchanged case too.
            checkDDNSTextBoxs();

            tNumEditBoxLocalTimezone.Text = serverInfo.stTimeSource.iTimeZone.ToString();
            // The combo items run from UTC-12 at index 0 to UTC+12 at index 24, so the index is
            // the zone plus 12. Zone +8 selects index 20 and -5 selects index 7. A zone of -13
            // gives -1 and clears the selection; values further out make SelectedIndex throw.
            comboBox_LocalTimezone.SelectedIndex = serverInfo.stTimeSource.iTimeZone + 12;
            // Slots 0, 1 and 2 of the NTP address and port arrays map to the three server rows.
            textBoxNTPServerIP1.Text = serverInfo.stTimeSource.stNTPServer.szAddr[0].szAddr;
            tNumEditBoxNTPServerPort1.Text = serverInfo.stTimeSource.stNTPServer.iPort[0].ToString();
            textBoxNTPServerIP2.Text = serverInfo.stTimeSource.stNTPServer.szAddr[1].szAddr;
            tNumEditBoxNTPServerPort2.Text = serverInfo.stTimeSource.stNTPServer.iPort[1].ToString();
            textBoxNTPServerIP3.Text = serverInfo.stTimeSource.stNTPServer.szAddr[2].szAddr;
            tNumEditBoxNTPServerPort3.Text = serverInfo.stTimeSource.stNTPServer.iPort[2].ToString();
            tNumEditBoxNTPTimeSourcePrior.Text = serverInfo.stTimeSource.iNTP.ToString();
            tNumEditBoxGPSTimeSourcePrior.Text = serverInfo.stTimeSource.iGPS.ToString();
            tNumEditBoxSyncInterval.Text = serverInfo.stTimeSource.stNTPServer.iUpdateInterval.ToString();
            // The device flags are ints, and only the exact value 1 ticks these boxes.
            checkBoxSyncImmediate.Checked = serverInfo.stTimeSource.stNTPServer.bUpdateImmediately == 1;
            checkBoxEnableDST.Checked = serverInfo.stTimeSource.bDST == 1;
        }

        /// <summary>
        /// Lengths are checked in UTF-8 bytes, not characters. For example, a 50-character CJK host
        /// name is 150 bytes, so it fails the 128-byte limit even though it fits the 127-character
        /// MaxLength. On the first failure the method shows an error, brings the page that holds
        /// the field to the front in both m_StartInfoTab and tabControlPuServer, and returns false.
        /// The checks after it do not run.
        /// </summary>
        private bool paramValidCheck()
        {
            if (Encoding.UTF8.GetByteCount(this.textBoxRegisterIP.Text) > 128)
            {
                string szParam1 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "REG_SERVER_NAME_OUT_LENGTH", "注册服务器IP（域名）超长");
                CuToInterface.showWinMsgBox(szParam1, MessageBoxIcon.Error, MessageBoxButtons.OK);

                // m_StartInfoTab is null until one of the tab add/clear methods that records it
                // has run, so one of them must be called before validation can fail here.
                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxUpdateServerIP.Text) > 128)
            {
                string szParam1 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "UPG_SERVER_NAME_OUT_LENGTH", "升级服务器IP（域名）超长");
                CuToInterface.showWinMsgBox(szParam1, MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxUpdateName.Text) > 64)
            {
                string szParam1 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "UPG_SERVER_NAME_OUT_LENGTH", "升级服务器用户名超长");
                CuToInterface.showWinMsgBox(szParam1, MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxUpdatePassword.Text) > 64)
            {
                string szParam1 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "UPG_SERVER_NAME_OUT_LENGTH", "升级服务器用户名超长");
                CuToInterface.showWinMsgBox(szParam1, MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDDNSProvider.Text) > 64)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "动态域名提供商名超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDDNSAddr.Text) > 128)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "动态域名服务器地址超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDDNSUserName.Text) > 64)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "动态域名服务器用户名超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDDNSPassword.Text) > 64)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "动态域名服务器密码超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDDNSDynamicName.Text) > 128)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "申请的动态域名超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPagePuServer);
                tabControlPuServer.SelectTab(0);
                return false;
            }
            // The NTP address checks switch to the time page: page 1 in the inner tab control and
            // tabPageServerTime in the outer one.
            if (Encoding.UTF8.GetByteCount(textBoxNTPServerIP1.Text) > 128)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时间服务器1 IP（域名）超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPageServerTime);
                tabControlPuServer.SelectTab(1);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxNTPServerIP2.Text) > 128)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时间服务器2 IP（域名）超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPageServerTime);
                tabControlPuServer.SelectTab(1);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxNTPServerIP3.Text) > 128)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时间服务器3 IP（域名）超长"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPageServerTime);
                tabControlPuServer.SelectTab(1);
                return false;
            }
            // Values above 100 are refused. The box is already set to allow no negatives and at
            // most three characters.
            if (tNumEditBoxNTPTimeSourcePrior.Value > 100)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "时间服务器时间源优先级大于100"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPageServerTime);
                tabControlPuServer.SelectTab(1);
                return false;
            }
            if (tNumEditBoxGPSTimeSourcePrior.Value > 100)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "GPS时间源优先级大于100"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);

                m_StartInfoTab.SelectTab(tabPageServerTime);
                tabControlPuServer.SelectTab(1);
                return false;
            }
            // A zero or negative interval is refused. Unlike the checks above, this one does not
            // switch tabs.
            if (tNumEditBoxSyncInterval.Value <= 0)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "同步时间间隔不可为0"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            // This reads the hidden numeric box, which holds the zone from the last
            // onGetPuServerInfo; the combo box supplies the value that is sent.
            if (tNumEditBoxLocalTimezone.Value < -12 || tNumEditBoxLocalTimezone.Value > 12)
            {
                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "本地时区在-12和12之间"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }

            return true;
        }

        /**
         * @brief 开启服务器配置
         * @return 配置是否成功
         */
        public bool applyConfig()
        {
            // Nothing is sent without a session, a selected device and a server config already
            // received (DeviceCount above 0), so onGetPuServerInfo has to run before this method.
            if (m_globalParam.garnemexSession.DefaultSession==null
                || m_currentPu == null
                || m_currentPu.serverInfo.DeviceCount == 0)
            {
                return false;
            }

            if (!paramValidCheck())
            {
                return false;
            }
            
            // The struct is built from scratch rather than from the received one, so any field not
            // written below keeps its default value.
            GARNEMEX_PUCFG_Servers serverInfo = new GARNEMEX_PUCFG_Servers();

            serverInfo.stRegisterServer.szAddr = textBoxRegisterIP.Text;
            serverInfo.stRegisterServer.iPort = (int)tNumEditBoxRegisterPort.Value;
            serverInfo.stRegisterServer.iProto = comboBoxRegisterProtocol.SelectedIndex;
            // A keep-alive outside 40 to 200 seconds is replaced by 200 instead of being refused.
            // For example, 30 becomes 200 and 120 stays 120.
            if ((double)(tNumEditBoxMqttTimeOut.Value) >= 40 && (double)(tNumEditBoxMqttTimeOut.Value) <=200)
            {
                serverInfo.stRegisterServer.iKeepAliveTimeout = (int)(tNumEditBoxMqttTimeOut.Value);
            }
            else
            {
                serverInfo.stRegisterServer.iKeepAliveTimeout = 200;
            }

            // SelectedIndex is cast straight to the enum, which relies on the combo items being in
            // Enum.GetNames order. With nothing selected, this gives (EnumStreamPathWay)-1.
            serverInfo.stRegisterServer.enumStreamPathWay = (EnumStreamPathWay)comboBox_data_translate_style.SelectedIndex;
            serverInfo.stReserveServer.enumStreamPathWay = (EnumStreamPathWay)comboBox_data_translate_style_reserve.SelectedIndex;

            serverInfo.stReserveServer.szAddr = textBoxReserveRegisterIP.Text;
            serverInfo.stReserveServer.iPort = (int)tNumEditBoxReserveRegisterPort.Value;
            serverInfo.stReserveServer.iProto = comboBoxReserveRegisterProtocol.SelectedIndex;
            // The reserve timeout is handled the same way but with a lower bound of 45, so 40 to
            // 44 are also sent as 200.
            if ((double)(tNumEditBoxReservedMqttTimeOut.Value) >= 45 && (double)(tNumEditBoxReservedMqttTimeOut.Value) <=200)
            {
                serverInfo.stReserveServer.iKeepAliveTimeout = (int)(tNumEditBoxReservedMqttTimeOut.Value);
            }
            else
            {
                serverInfo.stReserveServer.iKeepAliveTimeout = 200;
            }

            serverInfo.stUpdateServer.szAddr = textBoxUpdateServerIP.Text;
            serverInfo.stUpdateServer.iPort = (int)tNumEditBoxUpdateServerPort.Value;
            serverInfo.stUpdateServer.szUserName = textBoxUpdateName.Text;
            serverInfo.stUpdateServer.szPassword = textBoxUpdatePassword.Text;
            serverInfo.stUpdateServer.iProto = comboBoxUpdateProtocol.SelectedIndex;

            // This reverses the +12 used when displaying: index 20 gives zone +8 and index 0 gives
            // -12.
            serverInfo.stTimeSource.iTimeZone = comboBox_LocalTimezone.SelectedIndex - 12;
            serverInfo.stTimeSource.bDST = checkBoxEnableDST.Checked ? 1 : 0;

            // Three address and port slots are created to match the three NTP rows. Each address
            // entry is its own object and is filled just below.
            serverInfo.stTimeSource.stNTPServer.szAddr = new SelraRix.GARNEMEX_Addr_String[3];
            serverInfo.stTimeSource.stNTPServer.iPort = new int[3];

            serverInfo.stTimeSource.stNTPServer.szAddr[0] = new SelraRix.GARNEMEX_Addr_String();
            serverInfo.stTimeSource.stNTPServer.szAddr[1] = new SelraRix.GARNEMEX_Addr_String();
            serverInfo.stTimeSource.stNTPServer.szAddr[2] = new SelraRix.GARNEMEX_Addr_String();

            serverInfo.stTimeSource.stNTPServer.szAddr[0].szAddr = textBoxNTPServerIP1.Text;
            serverInfo.stTimeSource.stNTPServer.iPort[0] = (int)tNumEditBoxNTPServerPort1.Value;
            serverInfo.stTimeSource.stNTPServer.szAddr[1].szAddr = textBoxNTPServerIP2.Text;
            serverInfo.stTimeSource.stNTPServer.iPort[1] = (int)tNumEditBoxNTPServerPort2.Value;
            serverInfo.stTimeSource.stNTPServer.szAddr[2].szAddr = textBoxNTPServerIP3.Text;
            serverInfo.stTimeSource.stNTPServer.iPort[2] = (int)tNumEditBoxNTPServerPort3.Value;
            serverInfo.stTimeSource.stNTPServer.iUpdateInterval = (int)tNumEditBoxSyncInterval.Value;
            serverInfo.stTimeSource.stNTPServer.bUpdateImmediately = 
                checkBoxSyncImmediate.Checked ? 1 : 0;
            // The cast to byte keeps the low 8 bits; values up to 100, as allowed by
            // paramValidCheck, pass through unchanged.
            serverInfo.stTimeSource.iNTP = (byte)tNumEditBoxNTPTimeSourcePrior.Value;
            serverInfo.stTimeSource.iGPS = (byte)tNumEditBoxGPSTimeSourcePrior.Value;

            // With DDNS off, only the flag is set, and the five DDNS strings stay unset in the new
            // struct.
            if (checkBoxUsedDDNS.Checked)
            {
                serverInfo.stDDNS.bDDNS = 1;
                serverInfo.stDDNS.szDDNSProvider = textBoxDDNSProvider.Text;
                serverInfo.stDDNS.szDDNSAddr = textBoxDDNSAddr.Text;
                serverInfo.stDDNS.szDDNSUserName = textBoxDDNSUserName.Text;
                serverInfo.stDDNS.szDDNSPassword = textBoxDDNSPassword.Text;
                serverInfo.stDDNS.szDynamicName = textBoxDDNSDynamicName.Text;
            }
            else
            {
                serverInfo.stDDNS.bDDNS = 0;
            }

            
            // The unmanaged block is sized from the struct's marshalled layout. fDeleteOld is
            // false because the newly allocated block holds no earlier structure to free.
            IntPtr bufferServerInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Servers)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(serverInfo, bufferServerInfo, false);

            //发送终端配置的命令
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuServerInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), bufferServerInfo)))
            {
                // On an SDK failure the message goes through the shared cuToInterface, and the
                // buffer is freed in this branch.
                string strMSG = MultiLanguage.ConvertString("PuConf_PuServers", "CONF_DEVICE_SERVER_FAIL_MSG", "配置设备服务器失败");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMSG), CuToInterface.SHOW_MSG_TYPE.SHOW_MESSAGEBOX);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(bufferServerInfo);
            }

            // The return value reflects only the precondition and validation checks above; the SDK
            // result is reported by message.
            return true;
        }

        /**
         * @brief 显示获取到的电源配置
         */
        public void onGetPuPowerInfo(Pu pu)
        {
            // Uses the same device-id and empty-list checks as onGetPuServerInfo before it reads
            // pu.powerInfo.deviceInfo[0].
            if (m_currentPu == null
                || (!m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)))
            {
                return;
            }
            if (pu.powerInfo.deviceInfo.Count == 0)
            {
                return;
            }

            GARNEMEX_PUCFG_Power powerInfo = (GARNEMEX_PUCFG_Power)pu.powerInfo.deviceInfo[0];

            if (!this.Enabled)
            {
                this.Enabled = true;
            }

            // iTurnOffDelay has to lie within 0 to 65536, the range this box was given in
            // InitializeComponent; otherwise assigning Value throws.
            numericUpDownOffDelay.Value = powerInfo.iTurnOffDelay;
            checkBoxOnOff.Checked = Convert.ToBoolean(powerInfo.bEnableTimer);
            LowBatteryAlarm_cb.Checked = Convert.ToBoolean(powerInfo.bLowPowerAlarm);
            // Convert.ToBoolean treats any non-zero int as true, so the spin box and the % label
            // appear for any non-zero alarm flag.
            LowBatteryAlarm_num.Visible = Convert.ToBoolean(powerInfo.bLowPowerAlarm);
            // The device reports values in thousandths of the shown percent. For example, 85000
            // shows as 85, and applyPowerConfig multiplies by 1000 again.
            // Value, not Text: Mono's NumericUpDown keeps its old Value when only its text is set,
            // and applyPowerConfig sends Value.
            LowBatteryAlarm_num.Value = Math.Max(LowBatteryAlarm_num.Minimum, Math.Min(LowBatteryAlarm_num.Maximum, powerInfo.iMinPowerAlarm / 1000));
            labelAlarm.Visible = Convert.ToBoolean(powerInfo.bLowPowerAlarm);

            // The power schedule editor is usable only while timed on/off is ticked, the same rule
            // checkBoxOnOff_CheckedChanged applies.
            puConf_TimeSlice_power.Enabled = checkBoxOnOff.Checked;
            string strCurrVideoGroup = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_VIDEO_GROUP", "当前无创建的预览视频");
            // Battery status 0 shows the discharging text; any other value shows the charging
            // text.
            string strPhotoTaskID = SelraRix.MultiLanguage.ConvertString("PuConf_PuServers", "electro_discharge", "放电");
            string rtString = SelraRix.MultiLanguage.ConvertString("PuConf_PuServers", "electricize", "充电");
            // The percentage is an integer division, so 85500 is shown as 85. Tag keeps the raw
            // value so that applyPowerConfig can send it back unchanged.
            textBoxBatteryPower.Text = (Int32)(powerInfo.iBatteryPower / 1000) + "";
            textBoxBatteryPower.Tag = powerInfo.iBatteryPower;
            textBoxBatteryStatus.Text = ((powerInfo).iBatteryStatus == 0) ? strPhotoTaskID : rtString;
            textBoxBatteryStatus.Tag = powerInfo.iBatteryStatus;

            // Each of the 7 days has its first two slices passed by reference to
            // DayTimeSliceValidCheck before display, while slices 2 to 5 are shown as received.
            for (int idx = 0; idx < 7; ++idx)
            {
                for (int jdx = 0; jdx < 2; ++jdx)
                {
                    BVSDKAdapter.DayTimeSliceValidCheck(ref powerInfo.stTurnOn[idx].maxTimeSlice[jdx]);
                }
            }
            //显示电源定时控制
            puConf_TimeSlice_power.showTimeSlice(powerInfo.stTurnOn);
        }

        /**
         * @brief 开启电源配置
         * @return 配置是否成功
         */
        public bool applyPowerConfig()
        {
            // Besides these checks, the Tag unboxing below needs onGetPuPowerInfo to have run,
            // because an unset Tag is null and unboxing null to int throws.
            if (m_globalParam.garnemexSession.DefaultSession == null
                || m_currentPu == null
                || m_currentPu.powerInfo.DeviceCount == 0)
            {
                return false;
            }

            GARNEMEX_PUCFG_Power powerInfo = new GARNEMEX_PUCFG_Power();

            powerInfo.iTurnOffDelay = (int)numericUpDownOffDelay.Value;
            powerInfo.bEnableTimer = checkBoxOnOff.Checked ? 1 : 0;
            // The raw battery values stored in Tag by onGetPuPowerInfo are sent back as read-only
            // data.
            powerInfo.iBatteryPower = (int)textBoxBatteryPower.Tag;
            powerInfo.iBatteryStatus = (int)textBoxBatteryStatus.Tag;
            powerInfo.bLowPowerAlarm = LowBatteryAlarm_cb.Checked ? 1 : 0;
            // The shown percent is scaled back to device units: 20 is sent as 20000.
            powerInfo.iMinPowerAlarm = (int)LowBatteryAlarm_num.Value * 1000;

            // The arrays are sized for the marshalled struct: 6 reserved ints, and 7 days of 6
            // slices each, which puConf_TimeSlice_power.getTimeSlice then fills.
            powerInfo.iReserved = new Int32[6];
            powerInfo.stTurnOn = new SelraRix.Max_Time_Slice_Count[7];

            for (int i = 0; i < 7; ++i)
            {
                powerInfo.stTurnOn[i].maxTimeSlice = new GARNEMEX_DayTimeSlice[6];
            }
            //获取开机信息
            puConf_TimeSlice_power.getTimeSlice(powerInfo.stTurnOn);

            // Marshalled the same way as in applyConfig; the buffer is freed only in the failure
            // branch below.
            IntPtr bufferPowerInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Power)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(powerInfo, bufferPowerInfo, false);

            //发送终端配置的命令
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuPowerInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), bufferPowerInfo)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "配置电源设置失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW_MESSAGEBOX);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(bufferPowerInfo);
            }

            return true;
        }

        /**
         * @brief 显示获取到的上线控制
         */
        public void onGetPuOnlineControl(Pu pu)
        {
            // Uses the same device-id and empty-list checks as the other callbacks, here on
            // pu.onlineControl.
            if (m_currentPu == null
                || (!m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)))
            {
                return;
            }
            if (pu.onlineControl.deviceInfo.Count == 0)
            {
                return;
            }

            // The received struct becomes the working copy. The slice handlers edit it, and
            // applyOnlineControl sends it, so fields this control never touches go back to the
            // device as received.
            m_GARNEMEX_PUCFG_OnlineControl = (GARNEMEX_PUCFG_OnlineControl)pu.onlineControl.deviceInfo[0];

            if (!this.Enabled)
            {
                this.Enabled = true;
            }
            // The week schedule is converted day by day into the type the slice editor shows.
            puConf_TimeSlice_OnlineControl.showTimeSlice(transFromOneDayToMax_Time(m_GARNEMEX_PUCFG_OnlineControl.stWeek));
            // radioButton_Other starts out checked, so this normally raises no event.
            // OpenPuOnlineControl then does the same bPowerOnOnline reset and slice checks in any
            // case.
            radioButton_Other.Checked = true;
            OpenPuOnlineControl();
            // Only slice 0 of day 0 is read, because saveOnlineThrough writes one value into every
            // slice of every day.
            showOnlineThrough();
           
        }

        /// <summary>
        /// Converts each day through the cast operator between the two SDK day types. The output
        /// has the same length as the input, and an empty week gives an empty array.
        /// </summary>
        private Max_Time_Slice_Count[] transFromOneDayToMax_Time(GARNEMEX_PUCFG_OnlineControl.GARNEMEX_DayTimeSlice_OneDay[] stWeek)
        {
            SelraRix.Max_Time_Slice_Count[] res = new SelraRix.Max_Time_Slice_Count[stWeek.Length];
            var index = 0;
            foreach (var item in stWeek)
            {
                var tmp = (SelraRix.Max_Time_Slice_Count)item;
                res[index] = tmp;
                index += 1;
            }

            return res;
        }

        /// <summary>
        /// The reverse of transFromOneDayToMax_Time, used when the edited schedule is written back
        /// into stWeek.
        /// </summary>
        private GARNEMEX_PUCFG_OnlineControl.GARNEMEX_DayTimeSlice_OneDay[] transFromMax_TimeToOneDay(Max_Time_Slice_Count[] stWeek)
        {
            GARNEMEX_PUCFG_OnlineControl.GARNEMEX_DayTimeSlice_OneDay[] res = new GARNEMEX_PUCFG_OnlineControl.GARNEMEX_DayTimeSlice_OneDay[stWeek.Length];
            var index = 0;
            foreach (var item in stWeek)
            {
                var tmp = (GARNEMEX_PUCFG_OnlineControl.GARNEMEX_DayTimeSlice_OneDay)item;
                res[index] =tmp;
                index += 1;
            }

            return res;
        }
        /// <summary>
        /// 设置上线控制
        /// </summary>
        public bool applyOnlineControl()
        {
            // Needs a received online-control config, because the arrays of the working copy come
            // from it.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentPu == null || m_currentPu.onlineControl.DeviceCount == 0)
            {
                return false;
            }
            // The connection flags are written into all 42 slices first. getTimeSlice then saves
            // the slice being shown and replaces stWeek from the editor; if it returns false,
            // nothing is sent.
            saveOnlineThrough();
            if(!getTimeSlice())
            {
                return false;
            }

            // Each grid row fills one card-number slot in order, so the row count must not exceed
            // szCardNum.Length.
            for (Int32 idx = 0; idx < dataGridViewPhoneList.RowCount; ++idx)
            {
                m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szCardNum[idx].szCardNum_One = dataGridViewPhoneList.Rows[idx].Cells[0].Value.ToString();
            }
            // The remaining slots are blanked so that numbers deleted from the grid do not stay in
            // the config. With 2 rows, every slot from index 2 on becomes empty.
            for (Int32 idx = dataGridViewPhoneList.RowCount; idx < m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szCardNum.Length; ++idx)
            {
                m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szCardNum[idx].szCardNum_One = "";
            }

            // The SMS text and the reply flag are taken from the form and apply to the whole
            // config, not to one slice.
            m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szContent = textBoxSmsContent.Text;
            m_GARNEMEX_PUCFG_OnlineControl.stRESMS.bReply = Convert.ToInt32(checkBoxReply.Checked);

            // Marshalled like the other configs. The working copy is not reset afterwards, so
            // later edits build on what was just sent.
            IntPtr bufferPowerInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_OnlineControl)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(m_GARNEMEX_PUCFG_OnlineControl, bufferPowerInfo, false);

            //发送终端配置的命令
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuOnlineControl(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), bufferPowerInfo)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "配置上线控制失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW_MESSAGEBOX);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(bufferPowerInfo);
            }

            return true;
        }
        /// <summary>
        /// 添加参数设置tabpage
        /// </summary>
        public void addTabPages(TabControl tabControl)
        {
            // The Contains check prevents adding a page twice. Adding the page to another
            // control's collection also removes it from tabControlPuServer, because a control can
            // have only one parent.
            if (!tabControl.TabPages.Contains(tabPagePuServer))
            {
                tabControl.TabPages.Add(tabPagePuServer);
            }

            if (!tabControl.TabPages.Contains(tabPageServerTime))
            {
                tabControl.TabPages.Add(tabPageServerTime);
            }
            
        }

        /// <summary>
        /// 清除参数设置tabpage
        /// </summary>
        public void clearTabPages(TabControl tabControl)
        {
            // Records the outer tab control so that paramValidCheck can later select pages in it,
            // then takes the server and time pages out.
            m_StartInfoTab = tabControl;
            if (tabControl.TabPages.Contains(tabPagePuServer))
            {
                tabControl.TabPages.Remove(tabPagePuServer);
            }

            if (tabControl.TabPages.Contains(tabPageServerTime))
            {
                tabControl.TabPages.Remove(tabPageServerTime);
            }
        }

        /// <summary>
        /// Follows the same pattern for the power page, and also records the outer tab control.
        /// </summary>
        public void addTabPages_PowerInfo(TabControl tabControl)
        {
            m_StartInfoTab = tabControl;
            if (!tabControl.TabPages.Contains(tabPagePower))
            {
                tabControl.TabPages.Add(tabPagePower);
            }
        }

        public void clearTabPages_PowerInfo(TabControl tabControl)
        {
            m_StartInfoTab = tabControl;
            if (tabControl.TabPages.Contains(tabPagePower))
            {
                tabControl.TabPages.Remove(tabPagePower);
            }
        }

        /// <summary>
        /// Follows the same pattern for the online-control page.
        /// </summary>
        public void addTabPages_OnlineControl(TabControl tabControl)
        {
            m_StartInfoTab = tabControl;
            if (!tabControl.TabPages.Contains(tabPageOnlineControl))
            {
                tabControl.TabPages.Add(tabPageOnlineControl);
            }
        }

        public void clearTabPages_OnlineControl(TabControl tabControl)
        {
            m_StartInfoTab = tabControl;
            if (tabControl.TabPages.Contains(tabPageOnlineControl))
            {
                tabControl.TabPages.Remove(tabPageOnlineControl);
            }
        }

        private void checkBoxUsedDDNS_CheckedChanged(object sender, EventArgs e)
        {
            checkDDNSTextBoxs();
        }

        private void checkDDNSTextBoxs()
        {
            // The five DDNS entry boxes are enabled exactly when the checkbox is ticked; their
            // texts are kept either way.
            if (checkBoxUsedDDNS.Checked)
            {
                textBoxDDNSAddr.Enabled = true;
                textBoxDDNSDynamicName.Enabled = true;
                textBoxDDNSPassword.Enabled = true;
                textBoxDDNSProvider.Enabled = true;
                textBoxDDNSUserName.Enabled = true;
            }
            else
            {
                textBoxDDNSAddr.Enabled = false;
                textBoxDDNSDynamicName.Enabled = false;
                textBoxDDNSPassword.Enabled = false;
                textBoxDDNSProvider.Enabled = false;
                textBoxDDNSUserName.Enabled = false;
            }
        }

        private void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            puConf_TimeSlice_power.Enabled = checkBoxOnOff.Checked;
        }

        /**
         * @brief 显示窗口指定时间分片的信息
         * @param[in] iDay:一周中的哪一天
         * @param[in] iSlice:一天中的哪个时间分片
         */
        private void showTimeSliceSetting(int iDay, int iSlice)
        {
            // iTrigger bit 2 marks a timed trigger. iTrigger bit 4 together with iEvent bit 4
            // marks SMS, and iTrigger bit 4 with iEvent bit 8 marks a call. For example, iTrigger
            // 6 with iEvent 4 ticks timed and SMS. Setting Checked fires
            // checkBox_TriggerOnTime_CheckedChanged, which displayOnlineControlInfo keeps from
            // saving by setting m_bShowingSlice.
            if ((2 == (2 & m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger)))
            {
                checkBox_TriggerOnTime.Checked = true;
            }else
            {
                checkBox_TriggerOnTime.Checked = false;
            }
            if ((4 == (4 & m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger)) && 
                (4 == (4 & m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iEvent)))
            {
                checkBox_TriggerSMS.Checked = true;
            }
            else
            {
                checkBox_TriggerSMS.Checked = false;
                // When SMS is off for this slice, the phone grid is emptied; the numbers stay in
                // stRESMS.
                dataGridViewPhoneList.Rows.Clear();
            }


            if ((4 == (4 & m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger)) &&
                (8 == (8 & m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iEvent)))
            {
                checkBox_TriggerPhone.Checked = true;
            }
            else
            {
                checkBox_TriggerPhone.Checked = false;
            }

            // iOnlineTime has to be within 0 to 65536, the range of this box, or the assignment
            // throws.
            numericUpDownOnlineTime.Value = m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iOnlineTime;
        }

        /// <summary>
        /// The flags are rebuilt from zero, so unticked boxes clear their bits. Timed adds 2 to
        /// iTrigger, and SMS adds 4 to both iTrigger and iEvent, so ticking both gives iTrigger 6
        /// and iEvent 4. The hidden phone box is not read, so iEvent bit 8 ends up cleared.
        /// </summary>
        private void saveTimeSliceSetting(int iDay, int iSlice)
        {
            m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger = 0;
            m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iEvent = 0;
            if (checkBox_TriggerOnTime.Checked == true)
            {
                m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger |= 2;
            }
            if (checkBox_TriggerSMS.Checked == true)
            {
                m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iTrigger |= 4;
                m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iEvent |= 4;
            }
            
            m_GARNEMEX_PUCFG_OnlineControl.stRCO[iDay].stOneDay[iSlice].iOnlineTime = (int)numericUpDownOnlineTime.Value;

        }

        private void showOnlineThrough()
        {
            // In iThrough, bit 2 is Ethernet, bit 4 is WIFI and bit 8 is the wireless box.
            if (2 == (m_GARNEMEX_PUCFG_OnlineControl.stRCO[0].stOneDay[0].iThrough & 2))
            {
                checkBoxEthernet.Checked = true;
            }else
            {
                checkBoxEthernet.Checked = false;
            }
            if (4 == (m_GARNEMEX_PUCFG_OnlineControl.stRCO[0].stOneDay[0].iThrough & 4))
            {
                checkBoxWIFI.Checked = true;
            }
            else
            {
                checkBoxWIFI.Checked = false;
            }
            if (8 == (m_GARNEMEX_PUCFG_OnlineControl.stRCO[0].stOneDay[0].iThrough & 8))
            {
                checkBoxRadio.Checked = true;
            }
            else
            {
                checkBoxRadio.Checked = false;
            }
        }
        private void saveOnlineThrough()
        {
            // Builds one mask from the three boxes. For example, WIFI alone gives 4, and all three
            // give 14. The mask is then copied into every slice of all 7 days (6 slices each).
            Int32 iThroughTemp = 0;
            if (checkBoxEthernet.Checked == true)
            {
                iThroughTemp |= 2;
            }
            if (checkBoxWIFI.Checked == true)
            {
                iThroughTemp |= 4;
            }
            if (checkBoxRadio.Checked == true)
            {
                iThroughTemp |= 8;
            }
            for (Int32 idx = 0; idx < 7; ++idx)
            {
                for (Int32 jdx = 0; jdx < 6; ++jdx)
                {
                    m_GARNEMEX_PUCFG_OnlineControl.stRCO[idx].stOneDay[jdx].iThrough = iThroughTemp;
                }
            }
        }

        private void buttonPhoneAdd_Click(object sender, EventArgs e)
        {
            // The typed text is added as it is, even when empty. An empty entry becomes an empty
            // slot on apply, and checkBox_TriggerOnTime_CheckedChanged stops listing at the first
            // empty slot.
            dataGridViewPhoneList.Rows.Add(new object[] { textBoxPhoneNum.Text });
            textBoxPhoneNum.Text = "";
        }

        private void buttonPhoneDel_Click(object sender, EventArgs e)
        {
            // Each pass removes the row of the first cell still selected. With the single column,
            // one selected cell stands for one row, so n selected rows take n passes.
            var number = dataGridViewPhoneList.SelectedCells.Count;
            while (number != 0)
            {
                number--;
                dataGridViewPhoneList.Rows.RemoveAt(dataGridViewPhoneList.SelectedCells[0].RowIndex);
            }
        }


        private void PuConf_PuServers_Load(object sender, EventArgs e)
        {
            // Texts and timezone items are loaded on Load, after the constructor has already
            // filled the stream-path combo boxes.
            ChangeLanguage();
        }
        /// <summary>
        /// Reloads the translated texts and rebuilds the timezone list. The list has 25 items in
        /// hourly steps from UTC-12 to UTC+12, so an item's index is its offset plus 12, which
        /// onGetPuServerInfo and applyConfig rely on. The selection is reset to index 0.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            string alarmStr = MultiLanguage.ConvertString("PuConf_PuServers", "Alarm", "报警");
            string videomoveStr = MultiLanguage.ConvertString("PuConf_PuServers", "VideoMove", "视频运动检测");
            string smsStr = MultiLanguage.ConvertString("PuConf_PuServers", "SMS", "短信");
            string ethernetStr = MultiLanguage.ConvertString("PuConf_PuServers", "Ethernet", "以太网");
            string wifiStr = MultiLanguage.ConvertString("PuConf_PuServers", "WiFi", "WIFI");
            string wirelessStr = MultiLanguage.ConvertString("PuConf_PuServers", "Wireless", "无线");

            string str0 = MultiLanguage.ConvertString("PuConf_PuServers", "strInternationalDateLine", "(UTC-12:00)国际日期变更线西");
            string str1 = MultiLanguage.ConvertString("PuConf_PuServers", "strCoordinateTheWorld11", "(UTC-11:00)协调世界时-11");
            string str2 = MultiLanguage.ConvertString("PuConf_PuServers", "strHawaii", "(UTC-10:00)夏威夷");
            string str3 = MultiLanguage.ConvertString("PuConf_PuServers", "strAlaska", "(UTC-09:00)阿拉斯加");
            string str4 = MultiLanguage.ConvertString("PuConf_PuServers", "strCalifornia", "(UTC-08:00)下加利福尼亚");
            string str5 = MultiLanguage.ConvertString("PuConf_PuServers", "strArizona", "(UTC-07:00)亚利桑那");
            string str6 = MultiLanguage.ConvertString("PuConf_PuServers", "strCentralAmerica", "(UTC-06:00)中美洲");
            string str7 = MultiLanguage.ConvertString("PuConf_PuServers", "strIndiana", "(UTC-05:00)印地安那州(东部)");
            string str8 = MultiLanguage.ConvertString("PuConf_PuServers", "strTheAtlanticTime", "(UTC-04:00)大西洋时间(加拿大)");
            string str9 = MultiLanguage.ConvertString("PuConf_PuServers", "strSalvatore", "(UTC-03:00)萨尔瓦多");
            string str10 = MultiLanguage.ConvertString("PuConf_PuServers", "strCoordinateTheWorld", "(UTC-02:00)协调世界时-02");
            string str11 = MultiLanguage.ConvertString("PuConf_PuServers", "strTheAzores", "(UTC-01:00)亚速尔群岛");
            string str12 = MultiLanguage.ConvertString("PuConf_PuServers", "strLondon", "(UTC)伦敦");
            string str13 = MultiLanguage.ConvertString("PuConf_PuServers", "strRome", "(UTC+01:00)罗马");
            string str14 = MultiLanguage.ConvertString("PuConf_PuServers", "strCairo", "(UTC+02:00)开罗");
            string str15 = MultiLanguage.ConvertString("PuConf_PuServers", "strBaghdad", "(UTC+03:00)巴格达");
            string str16 = MultiLanguage.ConvertString("PuConf_PuServers", "strMoscow", "(UTC+04:00)莫斯科");
            string str17 = MultiLanguage.ConvertString("PuConf_PuServers", "strIslamabad", "(UTC+05:00)伊斯兰堡");
            string str18 = MultiLanguage.ConvertString("PuConf_PuServers", "strDhaka", "(UTC+06:00)达卡");
            string str19 = MultiLanguage.ConvertString("PuConf_PuServers", "strBangkok", "(UTC+07:00)曼谷");
            string str20 = MultiLanguage.ConvertString("PuConf_PuServers", "strBeijing", "(UTC+08:00)北京");
            string str21 = MultiLanguage.ConvertString("PuConf_PuServers", "strSeoul", "(UTC+09:00)首尔");
            string str22 = MultiLanguage.ConvertString("PuConf_PuServers", "strMelbourne", "(UTC+10:00)墨尔本");
            string str23 = MultiLanguage.ConvertString("PuConf_PuServers", "strVladivostok", "(UTC+11:00)符拉迪沃斯托克");
            string str24 = MultiLanguage.ConvertString("PuConf_PuServers", "strFiji", "(UTC+12:00)斐济");

            // The list is cleared first so that repeated calls do not add duplicate items.
            comboBox_LocalTimezone.Items.Clear();
            comboBox_LocalTimezone.Items.AddRange(new string[] { 
                str0,
                str1,
                str2,
                str3,
                str4,
                str5,
                str6,
                str7,
                str8,
                str9,
                str10,
                str11,
                str12,
                str13,
                str14,
                str15,
                str16,
                str17,
                str18,
                str19,
                str20,
                str21,
                str22,
                str23,
                str24
            });

            // The selection is reset to UTC-12; a zone shown earlier is not kept when this runs
            // again.
            comboBox_LocalTimezone.SelectedIndex = 0;
            MultiLanguage.ChangeFont(this);
        }
        /// <summary>
        /// The working online-control config. The handlers read and write its stRCO, stWeek and
        /// stRESMS arrays, each onGetPuOnlineControl replaces it, and applyOnlineControl sends it.
        /// </summary>
        private GARNEMEX_PUCFG_OnlineControl m_GARNEMEX_PUCFG_OnlineControl = new GARNEMEX_PUCFG_OnlineControl();
        private void radioButton_PowerOnOnline_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking this option does nothing here; the other option's handler sets the flag
            // back to 0.
            if (radioButton_PowerOnOnline.Checked == true)
            {
                m_GARNEMEX_PUCFG_OnlineControl.bPowerOnOnline = 1;
            }
        }

        private void radioButton_Other_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the flag to 0, passes all 7×6 stWeek slices by reference to
            // DayTimeSliceValidCheck, and shows the settings of day 0, slice 0.
            if (radioButton_Other.Checked == true)
            {
                m_GARNEMEX_PUCFG_OnlineControl.bPowerOnOnline = 0;
                for (Int32 idx = 0; idx < 7; ++idx)
                {
                    for (Int32 jdx = 0; jdx < 6; ++jdx)
                    {
                        BVSDKAdapter.DayTimeSliceValidCheck(ref m_GARNEMEX_PUCFG_OnlineControl.stWeek[idx].stOneDay[jdx]);
                    }
                }
                showTimeSliceSetting(0, 0);
            }
        }

        private void checkBox_TriggerSMS_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox_TriggerPhone_CheckedChanged(object sender, EventArgs e)
        {

        }

        /**
         * @brief 查询设备时间
         * @return 无
         */
        public void getPuDeviceTime(Pu pu)
        {
            // Without a session, nothing is disabled or sent.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            //置为灰色不可操作
            m_globalParam.globalPage.puConfigPuServer.Enabled = false;

            // An offline device stops the request here, after the global page's server control has
            // already been disabled; the onGet… callbacks re-enable this control.
            if (!pu.onlineStatus)
            {
                return;
            }

            //更新控件状态
            this.dateTimePicker_DeviceTime.Enabled = false;
            this.button_SetDeviceTime.Enabled = false;

            //记录要获取设备时间的终端
            m_globalParam.globalPage.puConfigPuServer.setPu(pu);

            //发送请求
            NetCommand command = new NetCommand();
            // The command carries the device twice, as data and as pu. Its send function is
            // procGetPuDeviceTime, and sendCmdImmediate hands it straight to the shared sender.
            command.commandData = pu;
            command.pu = pu;
            command.sendFunction = new NetCommand.SndCommandFunc(procGetPuDeviceTime);
            command.commandType = (int)NetworkMessageType.NETMSG_CONFIG_PU_DEVICE_TIME;
            command.commandOper = (int)PU_ATTRIBUTE_OPER_TYPE.ATTR_OPER_GET;

            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Runs when netCmdSender executes the command. It queries through the device's parent
        /// session rather than the default session and passes IntPtr.Zero as the output pointer. On
        /// an SDK failure it reports the error and returns REMOVE_COMMAND; otherwise, including
        /// when there is no default session, it returns NOT_END.
        /// </summary>
        private Object procGetPuDeviceTime(Object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand command = (NetCommand)obj;

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuDeviceTime(m_globalParam.garnemexSdkHandle,
                    command.pu.parent.session,
                    Encoding.UTF8.GetBytes(command.pu.id),
                    IntPtr.Zero
                    )))
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "获取设备时间失败")),
                        CuToInterface.SHOW_MSG_TYPE.SHOW_MESSAGEBOX);
                    return (Int32)NetworkProtocolProcess.SendCommandIitrReturen.REMOVE_COMMAND;
                }
            }

            return (Int32)NetworkProtocolProcess.SendCommandIitrReturen.NOT_END;
        }

        /**
         * @brief 响应获取设备时间
         * @return 无
         */
        public void onGetDeviceTime(Pu pu, GARNEMEX_WallTime deviceTime)
        {
            // Replies for other devices are dropped, which also stops the 10-second polling for
            // them.
            if (m_currentPu == null
                || (!m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)))
            {
                return;
            }

            dateTimePicker_DeviceTime.Enabled = true;
            button_SetDeviceTime.Enabled = true;

            // The DateTime is built with an unspecified Kind, and ToLocalTime then treats it as
            // UTC. On a UTC+8 PC, a device time of 04:00 is shown as 12:00. A field out of range,
            // such as month 0, makes the constructor throw.
            DateTime time = new DateTime(deviceTime.iYear, deviceTime.iMonth, deviceTime.iDay, deviceTime.iHour, deviceTime.iMinute, deviceTime.iSecond);
            dateTimePicker_DeviceTime.Value = time.ToLocalTime();

            // Polling continues only while the time page is selected in this control's own
            // tabControlPuServer. Each reply schedules the next query 10 seconds later.
            if (tabPageServerTime == tabControlPuServer.SelectedTab)
            {
                //发送请求
                NetCommand command = new NetCommand();
                command.commandData = pu;
                command.pu = pu;
                command.sendFunction = new NetCommand.SndCommandFunc(procGetPuDeviceTime);
                command.commandType = (int)NetworkMessageType.NETMSG_CONFIG_PU_DEVICE_TIME;
                command.commandOper = (int)PU_ATTRIBUTE_OPER_TYPE.ATTR_OPER_GET;

                m_globalParam.netCmdSender.sendCmdAfterSec(command, 10);
            }
        }

        private void button_SetDeviceTime_Click(object sender, EventArgs e)
        {
            // Requires m_currentPu and the default session to be set, since both are used below
            // without checks.
            GARNEMEX_WallTime wallTime = new GARNEMEX_WallTime();

            // The reverse of onGetDeviceTime: local picker time is converted to UTC, so 12:00 on a
            // UTC+8 PC is sent as 04:00. The picker shows only minutes, but the seconds of Value
            // are sent too.
            DateTime netTime = dateTimePicker_DeviceTime.Value.ToUniversalTime();

            // Year fits Int16, and the other parts fit Byte, because DateTime limits them to at
            // most 9999 and 59.
            wallTime.iYear = (Int16)(netTime.Year);
            wallTime.iMonth = (Byte)(netTime.Month);
            wallTime.iDay = (Byte)(netTime.Day);
            wallTime.iHour = (Byte)(netTime.Hour);
            wallTime.iMinute = (Byte)(netTime.Minute);
            wallTime.iSecond = (Byte)(netTime.Second);

            IntPtr timeBufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_WallTime)));
            Marshal.StructureToPtr(wallTime, timeBufferPtr, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuDeviceTime(m_globalParam.garnemexSdkHandle, 
                m_globalParam.garnemexSession.DefaultSession.session, 
                Encoding.UTF8.GetBytes(m_currentPu.id), 
                timeBufferPtr)))
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设置设备时间失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW_MESSAGEBOX);

                Marshal.FreeHGlobal(timeBufferPtr);
            }
        }

        /**
        * @brief 开启上线控制配置
        */
        private void OpenPuOnlineControl()
        {
            // Does the same bPowerOnOnline reset and 7×6 stWeek slice checks as
            // radioButton_Other_CheckedChanged, without changing what is displayed.
            m_GARNEMEX_PUCFG_OnlineControl.bPowerOnOnline = 0;
            for (Int32 idx = 0; idx < 7; ++idx)
            {
                for (Int32 jdx = 0; jdx < 6; ++jdx)
                {
                    BVSDKAdapter.DayTimeSliceValidCheck(ref m_GARNEMEX_PUCFG_OnlineControl.stWeek[idx].stOneDay[jdx]);
                }
            }
        }

        private void initialPuConf_TimeSlice_OnlinceControl()
        {
            // After this call, slice selections in the online-control editor reach
            // onSelectedTimeSlice.
            puConf_TimeSlice_OnlineControl.regReceived(this);
        }


        private void initialPuConf_STREAM_PATHWAY()
        {
            // The items from InitializeComponent are replaced by translated enum names. GetNames
            // orders them by underlying value, so an index equals its enum value only when the
            // values run 0, 1, 2 and so on.
            String[] EnumStreamPathWayStrings = Enum.GetNames(typeof(EnumStreamPathWay));
            comboBox_data_translate_style.Items.Clear();
            comboBox_data_translate_style_reserve.Items.Clear();

            foreach (String EnumStreamPathWayString in EnumStreamPathWayStrings)
            {
                comboBox_data_translate_style.Items.Add(MultiLanguage.ConvertString("PuConf_PuServers", EnumStreamPathWayString, EnumStreamPathWayString));
                comboBox_data_translate_style_reserve.Items.Add(MultiLanguage.ConvertString("PuConf_PuServers", EnumStreamPathWayString, EnumStreamPathWayString));
            }
        }

        /// <summary>
        /// Set while displayOnlineControlInfo fills the controls, so that the change handlers fired
        /// by those assignments do not save half-updated control values into the config.
        /// </summary>
        private bool m_bShowingSlice = false;

        private void displayOnlineControlInfo()
        {
            m_bShowingSlice = true;
            // try/finally resets the flag even if showing throws, for example on an out-of-range
            // online time; otherwise every later edit would be ignored.
            try
            {
                showTimeSliceSetting(sliceDes.iWeek, sliceDes.iPeriod);
            }
            finally
            {
                m_bShowingSlice = false;
            }
        }

        /// <summary>
        /// Saves the controls into the selected slice. When the editor's set-every-day mode is on,
        /// the same period is written into all seven days instead.
        /// </summary>
        private void updateOnlineControlInfo()
        {
            if (m_bShowingSlice)
            {
                return;
            }
            if (!puConf_TimeSlice_OnlineControl.isBSetEveryday)
            {
                saveTimeSliceSetting(sliceDes.iWeek, sliceDes.iPeriod);
            }
            else
            {
                saveTimeSliceSettingWhenSetEveryday();
            }
        }
        private void saveTimeSliceSettingWhenSetEveryday()
        {
            for (int i = 0; i < 7; ++i)
            {
                saveTimeSliceSetting(i, sliceDes.iPeriod);
            }
        }

        private PuConf_TimeSlice.TimeSliceDes _sliceDes = null;
        /// <summary>
        /// Created on first read as TimeSliceDes(0, 0), so saves that happen before any selection
        /// target that default.
        /// </summary>
        public PuConf_TimeSlice.TimeSliceDes sliceDes
        {
            get
            {
                if (_sliceDes == null)
                {
                    _sliceDes = new PuConf_TimeSlice.TimeSliceDes(0, 0);
                }
                return _sliceDes;
            }
            set { _sliceDes = value; }
        }

        /// <summary>
        /// Called by the slice editor through ReceivedTimeSliceInterface. The previous slice is not
        /// saved here, because the change handlers already save each edit as it is made.
        /// </summary>
        public void onSelectedTimeSlice(PuConf_TimeSlice.TimeSliceDes timeSliceDes)
        {
            sliceDes = timeSliceDes;
            displayOnlineControlInfo();
        }
        /**
         * @brief 获取时间片分配
         * @return 如果成功获取时间片则返回true,否则返回false
         */
        private bool getTimeSlice()
        {
            // This commits the currently shown slice's trigger settings into
            // m_GARNEMEX_PUCFG_OnlineControl before the schedule is read, so the last edit is not
            // lost.
            updateOnlineControlInfo();
            // 7 days × 6 slices are allocated for the editor to fill. If the editor returns false,
            // applyOnlineControl stops before anything is sent.
            SelraRix.Max_Time_Slice_Count[] inSliceInfo = new SelraRix.Max_Time_Slice_Count[7];
            for(int i=0; i < inSliceInfo.Length; ++i)
            {
                inSliceInfo[i].maxTimeSlice = new GARNEMEX_DayTimeSlice[6];
            }
            
            //获取时间片信息
            if (!puConf_TimeSlice_OnlineControl.getTimeSlice(inSliceInfo))
            {
                return false;
            }

            // The edited schedule replaces the working copy's stWeek; it is converted back to the
            // SDK day type.
            this.m_GARNEMEX_PUCFG_OnlineControl.stWeek = transFromMax_TimeToOneDay(inSliceInfo);
            
            return true;
        }

        /// <summary>
        /// Shared by the timed and SMS checkboxes. It first saves the current slice (skipped during
        /// display). When SMS is ticked, it enables the phone group and reloads the grid, content
        /// and reply flag from stRESMS, which replaces unsaved grid edits. Listing stops at the
        /// first empty slot or after 16 entries.
        /// </summary>
        private void checkBox_TriggerOnTime_CheckedChanged(object sender, EventArgs e)
        {
            updateOnlineControlInfo();
            if (checkBox_TriggerSMS.Checked == true)
            {
                groupBox_PhoneNumber.Enabled = true;

                dataGridViewPhoneList.Rows.Clear();
                for (int idx = 0; idx < 16; ++idx)
                {
                    if ("" == m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szCardNum[idx].szCardNum_One)
                    {
                        break;
                    }
                    dataGridViewPhoneList.Rows.Add(new object[] { m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szCardNum[idx].szCardNum_One });
                }
                textBoxSmsContent.Text = m_GARNEMEX_PUCFG_OnlineControl.stRESMS.szContent;
                checkBoxReply.Checked = Convert.ToBoolean(m_GARNEMEX_PUCFG_OnlineControl.stRESMS.bReply);
            }
        }

        private void numericUpDownOnlineTime_ValueChanged(object sender, EventArgs e)
        {
            // Every change to the online time is saved at once into the selected slice, or into
            // that period on every day in set-every-day mode.
            updateOnlineControlInfo();
        }

        private void PuServerHideControls()
        {
            // Hides the reserve server, update server and DDNS rows together with their labels.
            // onGetPuServerInfo still fills them and applyConfig still sends their values.
            ArrayList HideControls = new ArrayList();
            HideControls.Add(label23);
            HideControls.Add(labelReserveIp);
            HideControls.Add(textBoxReserveRegisterIP);
            HideControls.Add(label1ReservePort);
            HideControls.Add(tNumEditBoxReserveRegisterPort);
            HideControls.Add(labelReserveProtto);
            HideControls.Add(comboBoxReserveRegisterProtocol);
            HideControls.Add(labelReserveTimeout);
            HideControls.Add(tNumEditBoxReservedMqttTimeOut);
            HideControls.Add(label7);
            HideControls.Add(labelReserveTransType);
            HideControls.Add(comboBox_data_translate_style_reserve);

            HideControls.Add(label42);
            HideControls.Add(label14);
            HideControls.Add(textBoxUpdateServerIP);
            HideControls.Add(label13);
            HideControls.Add(tNumEditBoxUpdateServerPort);
            HideControls.Add(label15);
            HideControls.Add(textBoxUpdateName);
            HideControls.Add(label17);
            HideControls.Add(textBoxUpdatePassword);
            HideControls.Add(label12);
            HideControls.Add(comboBoxUpdateProtocol);

            HideControls.Add(label43);
            HideControls.Add(checkBoxUsedDDNS);
            HideControls.Add(label18);
            HideControls.Add(textBoxDDNSProvider);
            HideControls.Add(label19);
            HideControls.Add(textBoxDDNSAddr);
            HideControls.Add(label51);
            HideControls.Add(textBoxDDNSUserName);
            HideControls.Add(label52);
            HideControls.Add(textBoxDDNSPassword);
            HideControls.Add(label53);
            HideControls.Add(textBoxDDNSDynamicName);

            for (int i = 0; i < HideControls.Count; i++)
            {
                Control r = (Control)HideControls[i];
                r.Visible = false;
            }
        }

        private void PuServerTimeHideControls()
        {
            // Hides the third NTP server row. Slot 2 is still filled on display and sent by
            // applyConfig.
            label55.Visible = false;
            textBoxNTPServerIP3.Visible = false;

            label54.Visible = false;
            tNumEditBoxNTPServerPort3.Visible = false;
        }

        private void checkBoxEthernet_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to Ethernet, ticking or unticking, clears WIFI and the wireless box.
            if (this.checkBoxWIFI.Checked)
            {
                this.checkBoxWIFI.Checked = false;
            }
            if (this.checkBoxRadio.Checked)
            {
                this.checkBoxRadio.Checked = false;
            }
        }

        private void checkBoxWIFI_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to WIFI clears Ethernet, and ticking WIFI also clears the wireless box.
            if (this.checkBoxWIFI.Checked && this.checkBoxRadio.Checked)
            {
                this.checkBoxRadio.Checked = false;
            }
            if (this.checkBoxEthernet.Checked)
            {
                this.checkBoxEthernet.Checked = false;
            }
        }

        private void checkBoxRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the wireless box clears Ethernet, and ticking it also clears WIFI.
            if (this.checkBoxRadio.Checked && this.checkBoxWIFI.Checked)
            {
                this.checkBoxWIFI.Checked = false;
            }
            if (this.checkBoxEthernet.Checked)
            {
                this.checkBoxEthernet.Checked = false;
            }
        }

        private void LowBatteryAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // The threshold box and its % label follow the checkbox, matching what
            // onGetPuPowerInfo shows.
            LowBatteryAlarm_num.Visible = LowBatteryAlarm_cb.Checked;
            labelAlarm.Visible = LowBatteryAlarm_cb.Checked;
        }
    }
}
