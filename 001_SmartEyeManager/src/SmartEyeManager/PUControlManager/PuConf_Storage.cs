/*
 * A WinForms control that shows and edits the storage settings of one channel on one device, in
 * three areas: a disk list, a storage rule and disk formatting. Each query is wrapped in a
 * NetCommand and handed to netCmdSender, which later calls the matching get* method to send the
 * SDK request. The answers arrive separately through the on* methods, which act only when the
 * device id and channel match the current selection. The show* methods read m_pu.onlineStatus, so
 * setPu must be called before them, and SelectIndex should be set as well. While a format runs,
 * the format state is polled every 5 seconds, and a timer animates the progress bar once
 * OnSetStorageFormat reports the format.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.NetworkCmdSend;
using static SelraRix.Event;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_Storage : UserControl
    {
        /// <summary>
        /// Shared application state: the session, the SDK handle, the command sender, message
        /// display, and the page whose puConfigStorage panel is re-enabled when a matching reply
        /// arrives.
        /// </summary>
        ManagerGlobalParam m_globalParam;
        /// <summary>
        /// The device being shown. A reply whose device id differs from this one is ignored.
        /// </summary>
        SelraRix.CuSession.Pu m_pu;
        /// <summary>
        /// Animates the progress bar after a format. It is created here without being started, and
        /// OnSetStorageFormat starts it (recreating it if null).
        /// </summary>
        private Timer progress_timer;
        /// <summary>
        /// Counts timer ticks since the timer started. It is reset to 0 by a disk reply, by a
        /// format click, by OnSetStorageFormat, and when the bar reaches full.
        /// </summary>
        private int progress_tick;

        /// <summary>
        /// Channel index on the device; -1 means no channel is selected, and buttonConfig_Click
        /// then does nothing. The index is sent as commandData and compared with the device
        /// argument of every reply.
        /// </summary>
        private int m_SelectIndex = -1;
        public PuConf_Storage(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();

            progress_tick = 0;
            progress_timer = new System.Windows.Forms.Timer();			
            progress_timer.Tick += new EventHandler(procTimerProgress);

        }

        public void setPu(SelraRix.CuSession.Pu pu)
        {
            m_pu = pu;
        }

        public int SelectIndex
        {
            get { return m_SelectIndex; }
            set { m_SelectIndex = value; }
        }

        /// <summary>
        /// 查询磁盘信息
        /// </summary>
        public void showStorageMedia()
        {
            // The grid is cleared before the checks, so rows left from an earlier device vanish
            // even when no query is sent.
            dataGridViewStorage_Media.Rows.Clear();

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (!m_pu.onlineStatus)
            {
                return;
            }

            // The sender later invokes getStorageMedia with this same command object. commandType
            // and commandOper are passed through unchanged.
            NetCommand command = new NetCommand();
            command.commandData = m_SelectIndex;
            command.pu = m_pu;
            command.sendFunction = new NetCommand.SndCommandFunc(getStorageMedia);
            command.commandType = 19;
            command.commandOper = -2;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Only sends the request; the disk data comes back later through onGetStorageMedia.
        /// Returns 10002 after a failed SDK call, once an error box has been shown, and 10001
        /// otherwise, including when there is no session.
        /// </summary>
        private Object getStorageMedia(Object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand command = (NetCommand)obj;
                int channelIndex = (int)command.commandData;

                bool rs = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuStorageMedia(m_globalParam.garnemexSdkHandle,
                                                     command.pu.parent.session, System.Text.Encoding.UTF8.GetBytes(command.pu.id), channelIndex));
                if (!rs)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("获取磁盘信息失败"), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// 查询存储设置
        /// </summary>
        public void showStorageRule()
        {

            // Unlike showStorageMedia, nothing is cleared here, so the controls keep their old
            // values until onGetStorageRule fills them.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (!m_pu.onlineStatus)
            {
                return;
            }

            NetCommand command = new NetCommand();
            command.commandData = m_SelectIndex;
            command.pu = m_pu;
            command.sendFunction = new NetCommand.SndCommandFunc(getStorageRule);
            command.commandType = 65553;
            command.commandOper = -2;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Same pattern as getStorageMedia, but asks for the storage rule, which is answered
        /// through onGetStorageRule. It returns 10002 on failure and 10001 otherwise.
        /// </summary>
        private Object getStorageRule(Object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand command = (NetCommand)obj;
                int channelIndex = (int)command.commandData;

                bool rs = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuStorageRule(m_globalParam.garnemexSdkHandle,
                                                     command.pu.parent.session, System.Text.Encoding.UTF8.GetBytes(command.pu.id), channelIndex));
                if (!rs)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("获取磁盘信息失败"), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// 查询磁盘初始化信息
        /// </summary>
        /// <param name="afterSec"></param> 发送命令定时器注册函数
        public void showStorageFormat(int afterSec)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (!m_pu.onlineStatus)
            {
                return;
            }

            NetCommand command = new NetCommand();
            command.commandData = m_SelectIndex;
            command.pu = m_pu;
            command.sendFunction = new NetCommand.SndCommandFunc(getStorageFormat);
            command.commandType = 65554;
            command.commandOper = -2;
            // onGetStorageFormat passes 5 to poll again while a format is running. A value of 0 or
            // less sends the request at once.
            if (afterSec <= 0)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(command);
            }
            else
            { 
                 m_globalParam.netCmdSender.sendCmdAfterSec(command, afterSec);
            }
          
        }

        /// <summary>
        /// Asks for the format state, which comes back through onGetStorageFormat. Return codes are
        /// the same as in getStorageMedia.
        /// </summary>
        private Object getStorageFormat(Object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand command = (NetCommand)obj;
                int channelIndex = (int)command.commandData;

                bool rs = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuStorageFormat(m_globalParam.garnemexSdkHandle,
                                                     command.pu.parent.session, System.Text.Encoding.UTF8.GetBytes(command.pu.id), channelIndex));
                if (!rs)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("获取磁盘信息失败"), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// Linear scan comparing the first column, which holds the media name, using an exact,
        /// case-sensitive string match.
        /// </summary>
        public bool rowIsExist(string mediaName)
        {
            for (int i = 0; i < dataGridViewStorage_Media.Rows.Count; i++)
            {
                if (dataGridViewStorage_Media.Rows[i].Cells[0].Value.ToString().Equals(mediaName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the disk grid from a device reply. Storage type code 1 shows as SDCard, 2 as HDD,
        /// and any other code as the localized unknown text. A bFormated value of 0 shows as
        /// unformatted, and any other value as formatted.
        /// </summary>
        public void onGetStorageMedia(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_Storage_Media[] storageMedia)
        {
            if (m_pu.id.Equals(pu.id) && m_SelectIndex == device)
            {
                m_globalParam.globalPage.puConfigStorage.Enabled = true;
                for (int i = 0; i < storageMedia.Length; i++)
                {
                    //解决有时查询磁盘会多插入相同数据的问题
                    if (dataGridViewStorage_Media.Rows.Count <= 0 || !rowIsExist(storageMedia[i].szMediaName))
                    {
                        string type;
                        string formatStatus;
                        switch (storageMedia[i].iStorageMediaType)
                        {
                            case 1:
                                type = "SDCard";
                                break;

                            case 2:
                                type = "HDD";
                                break;

                            default:
                                type = MultiLanguage.ConvertString2("PuConf_Storage", "UNKNOWN");
                                break;
                        }
                        if (storageMedia[i].bFormated == 0)
                        {
                            formatStatus = MultiLanguage.ConvertString2("PuConf_Storage", "未格式化");
                        }
                        else
                        {
                            formatStatus = MultiLanguage.ConvertString2("PuConf_Storage", "已格式化");
                        }
                        dataGridViewStorage_Media.Rows.Add(new object[] { 
                                                                storageMedia[i].szMediaName,
                                                                storageMedia[i].szFSName,
                                                                type,
                                                                storageMedia[i].iTotalSpace,
                                                                storageMedia[i].iFreeSpace,
                                                                formatStatus});
                    }
                }
                //解决第二次刷新时進度條不能清零的問題
                progress_tick = 0;
                progressBarFormat.Value = 0;
            }
        }

        /// <summary>
        /// Copies a device rule into the controls. An iNoSpaceRule of 0 selects stop recording, and
        /// any other value selects overwrite.
        /// </summary>
        public void onGetStorageRule(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_Storage_Rule storageRule)
        {
            if (m_pu.id.Equals(pu.id) && m_SelectIndex == device)
            {
                m_globalParam.globalPage.puConfigStorage.Enabled = true;
                if (storageRule.iNoSpaceRule == 0)
                {
                    radioButtonStop.Checked = true;
                }
                else
                {
                    radioButtonOverWrite.Checked = true;
                }

                // NumericUpDown.Value throws when the value lies outside Minimum..Maximum. Minimum
                // is 0 by default, and the maxima are 1,000,000,000, 1000 and 360000. So, for
                // example, an iReserveDays of 2000 or -1 is shown as 0 instead of aborting the
                // handler.
                try
                {
                    numericUpDownAlarmSpace.Value = storageRule.iAlarmSpace;
                }
                catch (Exception e)
                {
                    numericUpDownAlarmSpace.Value = new decimal(0);
                }
                try
                {
                    numericUpDownReserveDays.Value = storageRule.iReserveDays;
                }
                catch (Exception e)
                {
                    numericUpDownReserveDays.Value = new decimal(0);
                }
                try
                {
                    numericUpDownRecordFileLength.Value = storageRule.iRecordFileLength;
                }
                catch (Exception e)
                {
                    numericUpDownRecordFileLength.Value = new decimal(0);
                }
                // Only exactly 1 checks the box; any other value leaves it unchecked.
                checkBoxRecordGPS.Checked = storageRule.bRecordGPS == 1;
            }
        }

        public void onGetStorageFormat(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_Storage_Format storageFormat)
        {
            string strBeginInitialise = "开始初始化";
            string strOnInitialise = "正在初始化";
            // The button texts are localized before the device check, so they are ready for either
            // branch.
            strBeginInitialise = MultiLanguage.ConvertString("PuConf_Storage", "strBeginInitialise", strBeginInitialise);
            strOnInitialise = MultiLanguage.ConvertString("PuConf_Storage", "strOnInitialise", strOnInitialise);
            if (m_pu.id.Equals(pu.id) && m_SelectIndex == device)
            {
                m_globalParam.globalPage.puConfigStorage.Enabled = true;
                // An iAction of 0 means idle. Any other value means a format is in progress: the
                // bar shows iPercent and the state is queried again after 5 seconds. The loop ends
                // when the device reports 0, or when a reply no longer matches the current device
                // and channel, because such replies are ignored.
                if (storageFormat.iAction == 0)
                {
                    buttonFormat.Text = strBeginInitialise;
                    buttonFormat.Enabled = true;
                    progressBarFormat.Value = 0;
                }
                else
                {
                    buttonFormat.Text = strOnInitialise;
                    buttonFormat.Enabled = false;
                    progressBarFormat.Value = storageFormat.iPercent;

                    showStorageFormat(5);
                }
            }
        }

        /// <summary>
        /// Handles the notice that a format was accepted. The notice is dropped for an empty id,
        /// for a channel outside 0..65536, for a notice that is not about the current selection,
        /// when there is no session, or when the session does not know the device.
        /// </summary>
        public void OnSetStorageFormat(string puid, int channelIndex)
        {
            const int maxChannelIndex = 65536;
            if (puid.Length == 0 || channelIndex < 0 || channelIndex > maxChannelIndex)
            {
                return;
            }

            if (!(m_pu.id.Equals(puid) && m_SelectIndex == channelIndex))
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.Name, puid);
            if (pu == null)
            {
                return;
            }
            // The timer starts only while the bar is at 0, so a repeated notice during the
            // animation does not restart it. buttonFormat_Click resets the bar to 0 beforehand.
            if (progressBarFormat.Value == 0)
            {
                if (progress_timer == null)
                {
                    progress_timer = new System.Windows.Forms.Timer();
                    progress_timer.Tick += new EventHandler(procTimerProgress);
                }
                progress_tick = 0;
                // At 800 ms per tick the animation finishes in about 3.2 s, and the fifth tick
                // stops the timer.
                progress_timer.Interval = 800;
                progress_timer.Start();
            }
        }

        public void procTimerProgress(Object myObject, EventArgs myEventArgs)
        {
            const int FULL_PERCENT = 100;
            const int TICKS_TO_FULL = 4;
            // The fifth tick sets the bar to 100 again, resets the counter and stops the timer, so
            // a later format starts counting from zero.
            if (progress_tick >= TICKS_TO_FULL)
            {
                progressBarFormat.Value = FULL_PERCENT;
                progress_tick = 0;
                progress_timer.Stop();
            }
            else
            {
                progress_tick++;
                // Each tick adds 25: ticks one to four give 25, 50, 75 and 100, and the fifth tick
                // stops the timer. At the 800 ms interval the bar is full after about 3.2 s. The
                // divisor 4 must match TICKS_TO_FULL, or the value passes 100 and ProgressBar.Value
                // throws.
                progressBarFormat.Value = progress_tick * FULL_PERCENT / TICKS_TO_FULL;
            }
        }

        /// <summary>
        /// Asks for two confirmations, then sends a format request with iAction set to 1 for the
        /// current device and channel. The struct is copied into unmanaged memory from AllocHGlobal
        /// for the SDK call.
        /// </summary>
        private void buttonFormat_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            string szIsFormat = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "IS_FORMAT", "是否格式化?");
            if (DialogResult.OK !=
                CuToInterface.showWinMsgBox(szIsFormat, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel))
            {
                return;
            }

            string szFormatWarn = MultiLanguage.ConvertString("SHOW_BOX_MSG", "szConfirmFormat", "格式化将删除所有录像，是否确认格式化（部分设备格式化重启后生效）");
            if (DialogResult.OK != CuToInterface.showWinMsgBox(szFormatWarn, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel))
            {
                return;
            }
            // Resets the bar before sending, so that OnSetStorageFormat sees 0 and starts the
            // animation.
            progress_tick = 0;
            progressBarFormat.Value = 0;


            GARNEMEX_PUCFG_Storage_Format Storage_Format = new GARNEMEX_PUCFG_Storage_Format();
            Storage_Format.iAction = 1;
            IntPtr Storage_FormatCmd = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Storage_Format)));
            Marshal.StructureToPtr(Storage_Format, Storage_FormatCmd, false);
            bool rs = BVSDKAdapter.SUCCEEDED(
                BVSDKAdapter.ManagedLayer_CuSetPuStorageFormat(m_globalParam.garnemexSdkHandle, 
                m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(m_pu.id),
                m_SelectIndex,
                Storage_FormatCmd));
            if (!rs)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("格式化磁盘失败"), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
                Marshal.FreeHGlobal(Storage_FormatCmd);
                return;
            }
        }

        /// <summary>
        /// Applies settings only while the rule tab is open; on the other tabs the button does
        /// nothing.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            if (tabControlStorage.SelectedTab == tabPageStorage_Rule)
            {
                if (m_globalParam.garnemexSession.DefaultSession == null || m_pu == null || m_SelectIndex == -1)
                {
                    return;
                }
                GARNEMEX_PUCFG_Storage_Rule Configure_Storage_Rule = new GARNEMEX_PUCFG_Storage_Rule();
                // Writes the inverse of the mapping in onGetStorageRule: stop recording is sent as
                // 0 and overwrite as 1. The spinner values are truncated to int, and with no
                // decimal places set they are whole numbers.
                Configure_Storage_Rule.iNoSpaceRule = radioButtonStop.Checked ? 0 : 1;
                Configure_Storage_Rule.iAlarmSpace = (int)(numericUpDownAlarmSpace.Value);
                Configure_Storage_Rule.iReserveDays = (int)(numericUpDownReserveDays.Value);
                Configure_Storage_Rule.iRecordFileLength = (int)(numericUpDownRecordFileLength.Value);
                Configure_Storage_Rule.bRecordGPS = checkBoxRecordGPS.Checked  ? 1 : 0;

                IntPtr configureStorageRule = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Storage_Rule)));
                Marshal.StructureToPtr(Configure_Storage_Rule, configureStorageRule, false);
                bool rs = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuStorageRule(m_globalParam.garnemexSdkHandle,
                                                                                              m_globalParam.garnemexSession.DefaultSession.session,
                                                                                              System.Text.Encoding.UTF8.GetBytes(m_pu.id),
                                                                                              m_SelectIndex,
                                                                                              configureStorageRule));
                if (!rs)
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord("配置存储设置失败"), CuToInterface.SHOW_MSG_TYPE.SMT_ERROR);
                    Marshal.FreeHGlobal(configureStorageRule);
                    return;
                }            
            }  
        
        }

        /// <summary>
        /// Localizes the control when it first loads.
        /// </summary>
        private void PuConf_Storage_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        /// <summary>
        /// Reloads the translated strings and the font for this control. It is virtual, so a
        /// derived control can extend it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
