/*
 * Shows and edits one device channel's storage schedule: the snapshot and recording week time
 * slices, an audio flag and a validity period. After setChannel, showStorageSchedule disables the
 * tab and queues a command whose send function, getStorageSchedule, asks the SDK for the schedule.
 * The result comes back through onGetStorageSchedule, which copies the first device entry into
 * m_GARNEMEX_PUCFG_Storage_Schedule and fills the controls. The two radio buttons share one
 * time-slice grid, showing the week selected and saving the week left. applyStorageSchedule writes
 * the controls back into that struct and hands an unmanaged copy to the SDK.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.NetworkCmdSend;
using static SelraRix.CuSession;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_StorageSchedule : UserControl
    {
        /// <summary>
        /// onGetStorageSchedule adds this page to the channel configuration page when device data
        /// came back, and removes it when none did.
        /// </summary>
        public TabPage tabPageStorage_Schedule;
        private ManagerGlobalParam m_globalParam;

        private Int32 m_iCheckedSchedule;
        private Int32 m_iCheckedDay;
        private Int32 m_iCheckedTimeSlice;
        /// <summary>
        /// The global parameters are stored before InitializeComponent, and ChangeLanguage runs
        /// after it so that the controls it translates already exist.
        /// </summary>
        public PuConf_StorageSchedule(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            ChangeLanguage();
        }
        /// <summary>
        /// This is the target of every request and the filter for completion events. It must be set
        /// before showStorageSchedule or applyStorageSchedule, which both return silently while it
        /// is null.
        /// </summary>
        private SelraRix.CuSession.Channel m_Channel;
        public void setChannel(Channel channel)
        {
            m_Channel = channel;
        }

        /// <summary>
        /// Nothing happens without a default session or an online channel. Otherwise the tab
        /// control stays disabled until onGetStorageSchedule re-enables it for this channel.
        /// </summary>
        public void showStorageSchedule()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_Channel == null || !m_Channel.onlineStatus)
            {
                return;
            }
            tabControlStorage_Schedule.Enabled = false;
            NetCommand command = new NetCommand();
            command.commandType = 65552;
            command.commandOper = -2;
            command.commandData = m_Channel;
            command.pu = m_Channel.parent;
            // The sender is given this method, and the command is passed to it as its argument.
            command.sendFunction = new NetCommand.SndCommandFunc(getStorageSchedule);
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }
        /// <summary>
        /// Returns 10002 only when the SDK get call fails, and 10001 otherwise, including when
        /// there is no default session and no call is made. The session comes from the channel's
        /// parent's parent, and the device id is sent as UTF-8 bytes.
        /// </summary>
        private object getStorageSchedule(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetCommand netCmd = (NetCommand)obj;
                Channel channel = (Channel)netCmd.commandData;

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuStorageSchedule(m_globalParam.garnemexSdkHandle,
                                                          channel.parent.parent.session,
                                                          Encoding.UTF8.GetBytes(channel.parent.id),
                                                          channel.channelNo)))
                {
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord("获取存储计划失败"), CuToInterface.SHOW_MSG_TYPE.MSGBOX_FAILURE);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// 处理事件 EV_GARNEMEX_CfgGetPuStorageScheduleCmpl
        /// </summary>
        /// <param name="channel"></param>
        public void onGetStorageSchedule(SelraRix.CuSession.Channel channel )
        {
            // Completion events for any channel other than the one set through setChannel are
            // ignored, and the tab control is left as it is.
            if (m_Channel != channel)
            {
                return;
            }
            tabControlStorage_Schedule.Enabled = true;
            // With no device entry, the page is removed and the controls keep whatever values they
            // showed before.
            if (channel.storageSchedule.deviceInfo.Count > 0 )
            {
                m_globalParam.globalPage.puConfigChannel.addTabPage(tabPageStorage_Schedule);
            }
            else
            {
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageStorage_Schedule);
                return;
            }

            // Only the first entry is used. It becomes the working copy that the radio handlers
            // and applyStorageSchedule edit.
            m_GARNEMEX_PUCFG_Storage_Schedule = (GARNEMEX_PUCFG_Storage_Schedule)(channel.storageSchedule.deviceInfo[0]);

            // Each of the 7 days × 6 slices in both weeks passes through DayTimeSliceValidCheck by
            // reference, so it can adjust the struct before anything is displayed.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    BVSDKAdapter.DayTimeSliceValidCheck(ref m_GARNEMEX_PUCFG_Storage_Schedule.stWeekSnapshot[i].maxTimeSlice[j]);
                    BVSDKAdapter.DayTimeSliceValidCheck(ref m_GARNEMEX_PUCFG_Storage_Schedule.stWeekRecord[i].maxTimeSlice[j]);
                }
            }
            // Only the week of the selected radio button goes into the shared grid.
            if (radioButtonSnapshotSchedule.Checked)
            {
                puConf_TimeSlice_storageschedule.showTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekSnapshot);
            }
            else
            {
                puConf_TimeSlice_storageschedule.showTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekRecord);
            }

            checkBoxRecordAudio.Checked = m_GARNEMEX_PUCFG_Storage_Schedule.bRecordAudio != 0;

            // 显示录像计划参数有效期开始时间
            if (m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iYear + m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMonth + m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iDay
                + m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iHour + m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMinute + m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iSecond == 0)
            {
                // This branch runs when the six begin fields add up to 0, which is the form
                // applyStorageSchedule writes for an immediate start. The picker then just shows
                // the current time.
                dateTimePicker_ValidBegin.Value = DateTime.Now;
                checkBoxBegin.Checked = true;
            }
            else
            {
                // An invalid begin time shows an error and returns before the end time is read, so
                // the end controls keep their earlier state.
                if ( !BVSDKAdapter.WallTimeValidCheck(ref m_GARNEMEX_PUCFG_Storage_Schedule.stBegin))
                {
                    string strWrongParam = MultiLanguage.ConvertString2("PuConf_StorageSchedule", "获取的开始时间参数不合法");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strWrongParam), CuToInterface.SHOW_MSG_TYPE.MSGBOX_FAILURE);
                    return;
                }
                DateTime beginTime = new DateTime(m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iYear, m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMonth, m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iDay,
                                               m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iHour, m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMinute, m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iSecond);
                dateTimePicker_ValidBegin.Value = beginTime;
                checkBoxBegin.Checked = false;
            }

            // 显示录像计划参数有效期结束时间
            if (9999 == m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iYear || -1 == m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iYear)
            {
                // An end year of 9999 (what applyStorageSchedule writes) or -1 counts as never
                // ending. The return skips the end-time validity check.
                dateTimePicker_ValidEnd.Value = DateTime.Now;
                checkBoxEnd.Checked = true;
                return;
            }
            if (!BVSDKAdapter.WallTimeValidCheck(ref m_GARNEMEX_PUCFG_Storage_Schedule.stEnd))
            {
                string strWrongParam = MultiLanguage.ConvertString2("PuConf_StorageSchedule", "获取的结束时间参数不合法");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strWrongParam), CuToInterface.SHOW_MSG_TYPE.MSGBOX_FAILURE);
                return;
            }
            else
            {
                // The DateTime constructor throws on out-of-range fields, so this conversion runs
                // only after WallTimeValidCheck has passed.
                DateTime endTime = new DateTime(m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iYear, m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMonth, m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iDay,
                                                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iHour, m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMinute, m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iSecond);
                dateTimePicker_ValidEnd.Value = endTime;
                checkBoxEnd.Checked = false;
            }
        }
        /// <summary>
        /// 存储计划设置
        /// </summary>
        public void applyStorageSchedule()
        {
            // Without a session, a channel or any device entry (DeviceCount 0), nothing is sent
            // and no message is shown.
            if (m_globalParam.garnemexSession.DefaultSession == null || null == m_Channel )
            {
                return;
            }
            if ( m_Channel.storageSchedule.DeviceCount == 0 )
            {
                return;
            }

            // The selected week is read from the grid. The other week was already stored when its
            // radio button was cleared.
            if (radioButtonSnapshotSchedule.Checked)
            {
                puConf_TimeSlice_storageschedule.getTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekSnapshot);
            }
            else
            {
                puConf_TimeSlice_storageschedule.getTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekRecord);
            }
            m_GARNEMEX_PUCFG_Storage_Schedule.bRecordAudio = checkBoxRecordAudio.Checked ? 1 : 0;

            if (checkBoxBegin.Checked) // 立即执行
            {
                // Zeroing all six begin fields gives the value onGetStorageSchedule reads back as
                // an immediate start.
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iYear = m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMonth = m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iDay
                    = m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iHour = m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMinute = m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iSecond = 0;
            }
            else
            {
                // The casts fit: DateTime years stop at 9999, which fits a short, and months
                // (1–12), days (1–31), hours (0–23), minutes and seconds (0–59) fit a byte.
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iYear = (short)dateTimePicker_ValidBegin.Value.Year;
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMonth = (byte)dateTimePicker_ValidBegin.Value.Month;
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iDay = (byte)dateTimePicker_ValidBegin.Value.Day;
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iHour = (byte)dateTimePicker_ValidBegin.Value.Hour;
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iMinute = (byte)dateTimePicker_ValidBegin.Value.Minute;
                m_GARNEMEX_PUCFG_Storage_Schedule.stBegin.iSecond = (byte)dateTimePicker_ValidBegin.Value.Second;
            }
            if (checkBoxEnd.Checked) // 永不结束
            {
                // Year 9999 with every other field at 255 marks a schedule that never ends. The
                // read side checks only the year.
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iYear = 9999;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMonth = m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iDay = m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iHour
                    = m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMinute = m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iSecond = 255;
            }
            else
            {
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iYear = (short)dateTimePicker_ValidEnd.Value.Year;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMonth = (byte)dateTimePicker_ValidEnd.Value.Month;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iDay = (byte)dateTimePicker_ValidEnd.Value.Day;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iHour = (byte)dateTimePicker_ValidEnd.Value.Hour;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iMinute = (byte)dateTimePicker_ValidEnd.Value.Minute;
                m_GARNEMEX_PUCFG_Storage_Schedule.stEnd.iSecond = (byte)dateTimePicker_ValidEnd.Value.Second;
            }

            // The buffer is sized from the marshaled struct layout. StructureToPtr gets false
            // because the buffer is fresh and holds no earlier structure to release.
            IntPtr pPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Storage_Schedule)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(m_GARNEMEX_PUCFG_Storage_Schedule, pPtr, false);
            // The set call uses the default session's session, whereas the get call went through
            // the channel's parent chain.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuStorageSchedule(m_globalParam.garnemexSdkHandle,
                                                          m_globalParam.garnemexSession.DefaultSession.session,
                                                          Encoding.UTF8.GetBytes(m_Channel.parent.id),
                                                          m_Channel.channelNo,
                                                          pPtr)))
            {
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord("配置存储计划失败"), CuToInterface.SHOW_MSG_TYPE.MSGBOX_FAILURE);
                Marshal.FreeHGlobal(pPtr);
            }

     
        }
        /// <summary>
        /// This starts as a default instance and is replaced by the first device entry on each
        /// completion event for the current channel.
        /// </summary>
        private GARNEMEX_PUCFG_Storage_Schedule m_GARNEMEX_PUCFG_Storage_Schedule = new GARNEMEX_PUCFG_Storage_Schedule();
        /// <summary>
        /// When the selection moves, both radio buttons raise CheckedChanged. The one being cleared
        /// saves the grid into its week with getTimeSlice, and the one being set shows its own week
        /// with showTimeSlice, so edits to both weeks last until apply.
        /// </summary>
        private void radioButtonSnapshotSchedule_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSnapshotSchedule.Checked)
            {
                puConf_TimeSlice_storageschedule.showTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekSnapshot);
            }
            else
            {
                puConf_TimeSlice_storageschedule.getTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekSnapshot);
            }

        }

        /// <summary>
        /// This mirrors the snapshot handler for the recording week.
        /// </summary>
        private void radioButtonRecordSchedule_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonRecordSchedule.Checked)
            {
                puConf_TimeSlice_storageschedule.showTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekRecord);
            }
            else
            {
                puConf_TimeSlice_storageschedule.getTimeSlice(m_GARNEMEX_PUCFG_Storage_Schedule.stWeekRecord);
            }
        }

        /// <summary>
        /// The language settings are applied again when the control loads, after the constructor
        /// has already applied them once.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// The picker's own check box and checkBoxBegin are kept opposite: a checked picker means a
        /// begin date is used, and a checked checkBoxBegin means an immediate start. Writing only
        /// when the two agree stops the paired handlers from flipping each other again.
        /// </summary>
        private void dateTimePicker_ValidBegin_ValueChanged(object sender, EventArgs e)
        {
            if (checkBoxBegin.Checked == dateTimePicker_ValidBegin.Checked)
            {
                checkBoxBegin.Checked = !dateTimePicker_ValidBegin.Checked;
            }
        }

        private void checkBoxBegin_CheckedChanged(object sender, EventArgs e)
        {
            if (dateTimePicker_ValidBegin.Checked == checkBoxBegin.Checked)
            {
                dateTimePicker_ValidBegin.Checked = !checkBoxBegin.Checked;
            }
        }

        /// <summary>
        /// The end picker and checkBoxEnd are kept opposite in the same way, with a checked
        /// checkBoxEnd meaning the schedule never ends.
        /// </summary>
        private void dateTimePicker_ValidEnd_ValueChanged(object sender, EventArgs e)
        {
            if (checkBoxEnd.Checked == dateTimePicker_ValidEnd.Checked)
            {
                checkBoxEnd.Checked = !dateTimePicker_ValidEnd.Checked;
            }
        }

        /// <summary>
        /// Once the two controls disagree, the picker's handler finds nothing to change, which ends
        /// the exchange after one write.
        /// </summary>
        private void checkBoxEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (dateTimePicker_ValidEnd.Checked == checkBoxEnd.Checked)
            {
                dateTimePicker_ValidEnd.Checked = !checkBoxEnd.Checked;
            }
        }

    }
}
