/*
 * Runs a general-call panel. The left side holds a received-message dialog and one button that
 * asks the native SDK to start or end speaking, and the right side holds a participant view. A
 * click sends an apply-speak request with m_StartOrSpeak as the action and locks the button for
 * 1.5 seconds. OnStartOrEndSpeak, given the local participant, flips the button and either starts
 * recording a voice clip or stops it and uploads it. While recording, a timer cuts the clip every
 * VoiceClipMaxTime seconds, uploads it and starts the next one. Participant status changes become
 * localized text lines that SendMsg shows and sends, and most paths use m_globalParam without a
 * null check, so GetGlobalParam has to run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using System.Runtime.InteropServices;

namespace EvneTra
{
    public partial class UserControlGeneralCallLayout : UserControl
    {
        /// <summary>
        /// Null from construction until GetGlobalParam supplies it.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Set by onCreateConf and displayAConference; startOrEndSpeak does nothing while it is
        /// null.
        /// </summary>
        private Conference.Conf m_currentConf;
        /// <summary>
        /// Replaced by each AddDialogReceived call, so messages shown earlier go away with the old
        /// instance.
        /// </summary>
        private ConferenceDialogReceived m_dialogReceived;
        /// <summary>
        /// One-shot timer of 1500 ms that keeps the button disabled after a speak request has been
        /// sent.
        /// </summary>
        private Timer sendStartSpeakClock;
        /// <summary>
        /// Backing field of isSendAlready; change it only through the property so the button state
        /// stays in step.
        /// </summary>
        private bool _isSendAlready;
        /// <summary>
        /// Holds the field default 0 until displayTheControl or FormHide sets 1, and
        /// OnStartOrEndSpeak toggles it after that.
        /// </summary>
        private int m_StartOrSpeak;//0结束发言，1开始发言
        /// <summary>
        /// Only manual uploads measure their length from this value; automatic cuts use the
        /// configured maximum instead.
        /// </summary>
        private DateTime recordingVoiceClipStartTime;//开始录制的时间，用于在录制语音结束的时候获取录制时长
        /// <summary>
        /// Its interval is set from config each time recording starts in OnStartOrEndSpeak, not
        /// when it is created.
        /// </summary>
        private Timer m_voiceClipTimer;//自动发送语音片段的定时器
        /// <summary>
        /// An empty or null value means no clip is in progress, so VoiceClipTimer_Tick and
        /// recordingVoiceClipEnd do nothing.
        /// </summary>
        private string m_CurrentVoiceClipFileName;//当前语音片段的文件名

        /// <summary>
        /// Holds the last message built by uploadVoiceClip_New or SendMsg, and each call overwrites
        /// it.
        /// </summary>
        private ConferenceDialogReceived.ReceivedData data = null;
        /// <summary>
        /// Counter shared by voice and text messages; it is pre-incremented, so the first id is 1,
        /// and onSessionDisconnect resets it to 0.
        /// </summary>
        private int m_localMsgId;

        /// <summary>
        /// Both strings stay empty until ChangeLanguage fills them when the control loads.
        /// </summary>
        private string strStartSpeak = "";
        private string strEndSpeak = "";
        /// <summary>
        /// The timers are created here but left stopped, and no global parameters exist yet.
        /// </summary>
        public UserControlGeneralCallLayout()
        {
            InitializeComponent();
            m_globalParam = null;
            m_currentConf = null;
            initialSendStartSpeak();
            InitialVoiceClipTimer();//初始化 自动发送语音片段的定时器
            m_localMsgId = 0;
            m_CurrentVoiceClipFileName = "";
        }
   
        public void GetGlobalParam(MonitorGlobalParam globalParam)
        {
            this.m_globalParam = globalParam;
        }

        /// <summary>
        /// Resets the control for a new display: the button is disabled until displayAConference
        /// enables it, shows the start-speak image, and a fresh message dialog replaces any earlier
        /// one.
        /// </summary>
        public void displayTheControl()
        {
            this.m_StartOrSpeak = 1;
            SetBtnStartOrEndGeneralCallEnabled(false);
            SetBtnStartOrEndGeneralCallImage(true);
            SetBtnStartOrEndGeneralCallToolTipText(strStartSpeak);
            AddDialogReceived();
        }

        
        //添加消息控件
        private void AddDialogReceived()
        {
            // The old dialog is removed first so that panelReceived only ever holds one dialog.
            panelReceived.Controls.Clear();
            this.m_dialogReceived = new ConferenceDialogReceived(this.m_globalParam);
            // The dialog is sized to the panel before anchoring, so the anchors then keep it
            // following the panel's resizes.
            this.m_dialogReceived.Height = panelReceived.Height;
            this.m_dialogReceived.Width = panelReceived.Width;
            panelReceived.Controls.Add(this.m_dialogReceived);
            this.m_dialogReceived.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
        }

        /// <summary>
        /// Matches displayAConference except that the speak button's enabled state is left as it
        /// is.
        /// </summary>
        public void onCreateConf(Conference.Conf conf)
        {
            this.m_currentConf = conf;
            m_ucGeneralCallRight.onCreateConf(conf);
            if (this.m_dialogReceived != null)
            {
                this.m_dialogReceived.diaplayAConference(conf);
            }
        }

        public void onGetOnlineUserList(System.Collections.ArrayList list)
        {
            m_ucGeneralCallRight.onGetOnlineUserList(list);
        }
        public void displayAConference(Conference.Conf conf)
        {
            // This is the only public path here that enables the button again after
            // displayTheControl.
            SetBtnStartOrEndGeneralCallEnabled(true);
            this.m_currentConf = conf;
            m_ucGeneralCallRight.onCreateConf(conf);
            if (this.m_dialogReceived != null)
            {
                this.m_dialogReceived.diaplayAConference(conf);
            }
        }

        public void onGetIMMsg(SelraRix.IMMsgData IMdata)
        {
            if (m_dialogReceived != null)
            {
                // Forwarded with true as the second argument, the same flag used when own messages
                // are displayed.
                m_dialogReceived.onGetIMMsg(IMdata, true);
            }
        }

        public void SetBtnStartOrEndGeneralCallEnabled(Boolean bEnabled)
        {
            this.btn_StartOrEndGeneralCall.Enabled = bEnabled;
        }

        //开始发言按钮切换图片
        public void SetBtnStartOrEndGeneralCallImage(Boolean bStart)
        {
            // true selects the start-speak image and false selects the end-speak image.
            if (bStart)
            {
                btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_StartSpeak;
            }
            else
            {
                btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_EndSpeak;
            }
        }

        public void SetBtnStartOrEndGeneralCallToolTipText(string text)
        {
            toolTipGeneralCall.SetToolTip(btn_StartOrEndGeneralCall, strStartSpeak);
        }

        private void initialSendStartSpeak()
        {
            // The timer is only configured here; the isSendAlready setter starts it.
            sendStartSpeakClock = new System.Windows.Forms.Timer();
            sendStartSpeakClock.Interval = 1500;
            sendStartSpeakClock.Tick += new EventHandler(sendStartSpeakClock_Tick);
        }

        private void sendStartSpeakClock_Tick(object sender, EventArgs e)
        {
            // Stopping at the first tick makes the lock last one interval.
            sendStartSpeakClock.Stop();
            isSendAlready = false;
            this.btn_StartOrEndGeneralCall.Enabled = true;
        }

        private Boolean isSendAlready
        {
            get {return _isSendAlready;}
            // Setting true disables the button and starts the 1.5 s timer; setting false only
            // re-enables the button and does not stop the timer.
            set
            {
                _isSendAlready = value;
                this.btn_StartOrEndGeneralCall.Enabled = !value;
                if (value)
                {
                    sendStartSpeakClock.Start();
                }
            }
        }

        private void btn_StartOrEndGeneralCall_Click(object sender, EventArgs e)
        {
            startOrEndSpeak();
        }

        /// <summary>
        /// 点击开始发言按钮切换到结束发言按钮
        /// </summary>
        private void startOrEndSpeak()
        {
            // When parameters, session or conference are missing, the method returns before the
            // lock, so the button stays clickable.
            if ((m_globalParam == null) ||
                (m_globalParam.garnemexSession.DefaultSession == null) ||(m_currentConf == null))
                return;

            Boolean bResult = false;
            GARNEMEX_Conf_Participator_Info stCtrlUserInfo = new GARNEMEX_Conf_Participator_Info();
            // Every field of the request comes from the conference creator record, not from the
            // local session.
            stCtrlUserInfo.iApplierID = m_currentConf.creater.applyID;//注意，这里不是使用m_currentConf.applierId;
            stCtrlUserInfo.iPID = m_currentConf.creater.PID;
            stCtrlUserInfo.szID = m_currentConf.creater.id;
            stCtrlUserInfo.szUserName = m_currentConf.creater.cuUserName;

            // Marshal the managed object to an unmanaged object.
            IntPtr pCtrlUserInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            // Copies the struct into the block sized by Marshal.SizeOf; passing false means
            // nothing already in the block is released first.
            Marshal.StructureToPtr(stCtrlUserInfo, pCtrlUserInfo, false);

            // The conference id goes as UTF-8 bytes, and m_StartOrSpeak tells the SDK whether to
            // start (1) or end (0) speaking.
            bResult = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
               Encoding.UTF8.GetBytes(m_currentConf.id), pCtrlUserInfo, m_StartOrSpeak));

            if (!bResult)
                Marshal.FreeHGlobal(pCtrlUserInfo);

            // The button is locked whether or not the request succeeded, so a second click cannot
            // follow within 1.5 seconds.
            isSendAlready = true;

        }

        public void OnStartOrEndSpeak(Conference.User user,int submethod)
        {
            // Only the session is checked; m_globalParam and m_currentConf are used directly.
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            Conference.User currentUser = m_globalParam.conference.getUser(this.m_currentConf,
                      m_globalParam.garnemexSession.DefaultSession.cuId,
                      m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);

            // Events about other participants are ignored; only the entry resolved from the local
            // session ids and user id is handled.
            if (currentUser ==user)
            {
                // Submethod 140811 moves into speaking: the button shows end-speak, the next click
                // asks for 0, and recording begins.
                if (submethod == 140811)
                {
                    btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_EndSpeak;
                    toolTipGeneralCall.SetToolTip(btn_StartOrEndGeneralCall, strEndSpeak);
                    m_StartOrSpeak = 0;//修改状态为结束发言
                    //申请发言获得授权后，录制语音片段
                    int ret = recordingVoiceClipStart();
                    // On failure the file name is cleared so the timer and the end path skip this
                    // clip, although the button already shows end-speak.
                    if (ret != (int)RECORDING_RESULT.RECORDING_SUCCESS)
                    {
                        string strResult = "";
                        strResult = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(ret);
                        string strErrInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStartFailed", "开始录制语音片段失败");
                        strResult = string.Format("{0},{1},[ErrorCode: {2}]", strErrInfo, strResult, ret);
                        m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strResult), CuToInterface.SHOW_MSG_TYPE.ERROR_INFO);
                        m_CurrentVoiceClipFileName = string.Empty;
                        return;
                    }
                    recordingVoiceClipStartTime = new DateTime();
                    recordingVoiceClipStartTime = System.DateTime.Now;
                    // The configured seconds are turned into milliseconds; for example, 30 gives
                    // an interval of 30000.
                    m_voiceClipTimer.Interval = ((int)m_globalParam.config.VoiceClipMaxTime) * 1000;
                    m_voiceClipTimer.Start();//启动语音片段自动定时器
                }
                else if((submethod == 140812)
                    ||(submethod == 140808))
                {
                    // Submethods 140812 and 140808 return to idle; the timer is stopped before the
                    // final clip is stopped and uploaded, so no later automatic cut follows it.
                    btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_StartSpeak;
                    toolTipGeneralCall.SetToolTip(btn_StartOrEndGeneralCall, strStartSpeak);
                    m_StartOrSpeak = 1;//修改状态为开始发言
                    m_voiceClipTimer.Stop();//关闭语音片段自动定时器
                    recordingVoiceClipEnd();
                }
            }
        }
        //初始化语音片段定时器
        private void InitialVoiceClipTimer()
        {
            // No interval is set here; OnStartOrEndSpeak assigns one before each Start.
            this.m_voiceClipTimer = new System.Windows.Forms.Timer();

            this.m_voiceClipTimer.Tick += new EventHandler(VoiceClipTimer_Tick);
        }
        //当前用户发言，且没有手工发送语音片段，（停止并上报当前语音片段，开始录制下一段语音片段）
        private void VoiceClipTimer_Tick(object sender, EventArgs e)
        {
            // The speaking check is made on the conference creator's status, and a non-empty file
            // name is also needed, so a failed start stops further cuts.
            if (m_currentConf != null)
            {
                if (m_currentConf.creater != null)
                {
                    if ((m_currentConf.creater.UserStatus == Conference.User.Status.SPEAKING) && (m_CurrentVoiceClipFileName != null) && (m_CurrentVoiceClipFileName != ""))
                    {
                        //停止并上传语音片段
                        int ret = recordingVoiceClipStop();
                        // The finished name is copied before recordingVoiceClipStart overwrites
                        // m_CurrentVoiceClipFileName with the next file.
                        string _currentVoiceClipFileName = m_CurrentVoiceClipFileName;
                        //录制下一段语音片段
                        int start_result = recordingVoiceClipStart();
                        if (start_result != (int)RECORDING_RESULT.RECORDING_SUCCESS)
                        {
                            string strResult = "";
                            strResult = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(start_result);
                            string strErrInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStartFailed", "开始录制语音片段失败");
                            strResult = string.Format("{0},{1},[ErrorCode: {2}]", strErrInfo, strResult, start_result);
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strResult), CuToInterface.SHOW_MSG_TYPE.ERROR_INFO);
                            m_CurrentVoiceClipFileName = string.Empty;//自动录制语音片段失败，则需手动重新录制
                        }
                        else
                        {
                            recordingVoiceClipStartTime = new DateTime();
                            recordingVoiceClipStartTime = System.DateTime.Now;
                        }
                        // Any result at or above RECORDING_SUCCESS counts as a successful stop.
                        if (ret >= (int)RECORDING_RESULT.RECORDING_SUCCESS)
                        {
                            // Here bAuto makes the duration the full configured maximum, and false
                            // for blanking keeps the name of the recording that has just started.
                            this.uploadVoiceClip_New(_currentVoiceClipFileName,true,false);
                        }
                        else
                        {
                            string strResult = "";
                            strResult = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(ret);
                            string strErrInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStopFailed", "停止录制语音片段失败");
                            strResult = string.Format("{0},{1},[ErrorCode: {2}]", strErrInfo, strResult, ret);
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strResult), CuToInterface.SHOW_MSG_TYPE.ERROR_INFO);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns RECORDING_FAIL and leaves the current name as it was when no storage location is
        /// given.
        /// </summary>
        private int recordingVoiceClipStart()
        {
            int ret = (int)RECORDING_RESULT.RECORDING_FAIL;
            string strFileLocation = "";
            string strFileName = "";
            string strFileNamePre = "";
            //录制文件名规则：会议ID+"_00_"+日期与时间
            
            strFileLocation = m_globalParam.localData.ChatVoiceClipLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                m_globalParam.garnemexSession.DefaultSession.port, m_globalParam.currentUser.name, m_globalParam.currentUser.id, m_currentConf.id);
            if (strFileLocation != null)
            {
                if (!System.IO.Directory.Exists(strFileLocation))
                {
                    // The folder is created when missing, so the first clip of a conference does
                    // not fail on a missing path.
                    System.IO.Directory.CreateDirectory(strFileLocation);//创建录音文件路径
                }
                DateTime now = new DateTime();
                now = System.DateTime.Now;
                string strTime;
                // Each part is padded to two digits; for example, hour 9, minute 7, second 2 gives
                // 090702.
                strTime = now.Year.ToString() + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "_"
                    + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
                strFileNamePre = m_currentConf.id;
                // The location is joined without adding a separator, so it must already end with
                // one; two clips started within the same second get the same name.
                strFileName = strFileLocation + strFileNamePre + "_00_" + strTime + ".aac";
                // The name is stored before RecordStart runs, so callers must clear it themselves
                // when the start fails.
                m_CurrentVoiceClipFileName = strFileName;
                
                ret = m_globalParam.recordManage.RecordStart(strFileName, RecordManage.RecordType.GeneralCall);
            }
            return ret;
        }
        /// <summary>
        /// Called at the end of speaking: it stops the recorder, then uploads with a measured
        /// duration and clears the file name.
        /// </summary>
        private void recordingVoiceClipEnd()
        {
            if ((m_CurrentVoiceClipFileName != null) && (m_CurrentVoiceClipFileName != ""))
            {
                //停止并发送语音片段
                int ret = this.recordingVoiceClipStop();
                if (ret >= (int)RECORDING_RESULT.RECORDING_SUCCESS)
                {
                    this.uploadVoiceClip_New(this.m_CurrentVoiceClipFileName,false);
                }
                else
                {
                    string strResult = "";
                    strResult = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(ret);
                    string strErrInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStopFailed", "停止录制语音片段失败");
                    strResult = string.Format("{0},{1},[ErrorCode: {2}]", strErrInfo, strResult, ret);
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strResult), CuToInterface.SHOW_MSG_TYPE.ERROR_INFO);
                }
            }

        }
        private int recordingVoiceClipStop()
        {
            int ret = (int)RECORDING_RESULT.RECORDING_FAIL;
            // The RecordManage result is returned unchanged; callers compare it against
            // RECORDING_SUCCESS.
            ret = m_globalParam.recordManage.RecordStop();
            return ret;
        }

        public int LocalMsgId
        {
            set
            {
                m_localMsgId = value;
            }
            get
            {
                return m_localMsgId;
            }
        }

        //发送语音片段，bAuto=是否自动录制片段； bFileNameBlanking=是否需要自动将文件名临时清空
        private void uploadVoiceClip_New(string fileName,bool bAuto,bool bFileNameBlanking = true)
        {
            // A null or empty name skips straight to the blanking step at the end.
            if ((fileName != null) && (fileName != ""))
            {
                // A manual clip's length is the absolute gap between the recording start and now;
                // a start 3.4 s ago gives 3.4 s.
                TimeSpan ts_startTime = new TimeSpan(recordingVoiceClipStartTime.Ticks);
                TimeSpan ts_currentTime = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts_Length;
                if (!bAuto)
                    ts_Length = ts_startTime.Subtract(ts_currentTime).Duration();
                else
                    ts_Length = new TimeSpan(0,0,(int)m_globalParam.config.VoiceClipMaxTime);

                // Seconds are truncated, so a 0.9 s clip counts as 0 and is rejected with an error
                // message; a configured maximum of 0 rejects every automatic clip the same way.
                if (((int)ts_Length.TotalSeconds) < 1)
                {
                    //小于一秒钟的语音片段不允许发送
                    string strMsg = MultiLanguage.ConvertString("ConferenceDialogSend", "strTimeTooShort", "无效的语音片段，录音时长必须大于一秒钟");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.ERROR_INFO);
                }
                else
                {
                    SelraRix.SingleIMMsgData item = new SelraRix.SingleIMMsgData();
                    item.imMsgType = GARNEMEX_IM_TYPE.VOICECLIP;
                    item.stFile.ID = "";
                    item.stFile.FilePath = fileName;
                    // Returning here also skips the blanking below, so m_CurrentVoiceClipFileName
                    // keeps its value.
                    if (!System.IO.File.Exists(fileName))
                    {
                        return;
                    }
                    else
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                        item.stFile.iFileSize = (uint)fi.Length;
                    }
                    // Duration is in milliseconds; an automatic clip with a 30 s maximum reports
                    // 30000.
                    item.stFile.iDuration = (uint)ts_Length.TotalMilliseconds;
                    item.imMsg = getCurrentSendUTCTime();

                    // The clip appears first as the user's own message, and the audio control
                    // inside the displayed item does the upload.
                    data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
                    data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.VOICECLIP, item));
                    data.user = m_globalParam.conference.getUser(this.m_currentConf,
                          m_globalParam.garnemexSession.DefaultSession.cuId,
                          m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                    // The same pre-incremented id is given to the message data and, below, to the
                    // audio control.
                    data.LocalMsgId = ++LocalMsgId;
                    ConferenceDialogReceivedItem ctrlReceivedItem = this.m_dialogReceived.displayReceivedData(data, true);
                    // When the dialog returns no item, or the item has no audio control, nothing
                    // is uploaded.
                    if (ctrlReceivedItem != null)
                    {
                        ConferenceDialogAudio ctrl = ctrlReceivedItem.GetAudioDialog();
                        if (ctrl != null)
                        {
                            ctrl.LocalMsgId = LocalMsgId;
                            ctrl.AudioType = ConferenceDialogAudio.Audio_Type.Send;
                            ctrl.ChangeStatusShow();
                            ctrl.IMMsgData = item;
                            // Type, status, message data and id are all set on the control before
                            // the upload begins.
                            ctrl.UpLoadAudio();
                        }
                    }
                }

            }
            if (bFileNameBlanking)      //录制结束清空临时保存文件名，录制开始时此函数瞬间执行会导致清空的当前录制文件，如此一来就上传失败了
            {
                this.m_CurrentVoiceClipFileName = "";
            }
        }

        //获取当前协调的UTC时间
        private GARNEMEX_IM_Msg getCurrentSendUTCTime()
        {
            // Only the UTC send time is filled in, with the year as a short and the other parts as
            // bytes.
            GARNEMEX_IM_Msg imMsg = new GARNEMEX_IM_Msg();
            SelraRix.GARNEMEX_WallTime IMTime = new SelraRix.GARNEMEX_WallTime();
            IMTime.iYear = (short)(DateTime.UtcNow.Year);
            IMTime.iMonth = (byte)(DateTime.UtcNow.Month);
            IMTime.iDay = (byte)(DateTime.UtcNow.Day);
            IMTime.iHour = (byte)(DateTime.UtcNow.Hour);
            IMTime.iMinute = (byte)(DateTime.UtcNow.Minute);
            IMTime.iSecond = (byte)(DateTime.UtcNow.Second);
            imMsg.msgSendTime = IMTime;
            return imMsg;
        }

        /// <summary>
        /// Builds a one-item text list, shows it as the user's own message, then sends it to the
        /// current conference under the same local id.
        /// </summary>
        private bool SendMsg(string szTextMsg)
        {
            bool bResult = false;

            List<SelraRix.SingleIMMsgData> IMList = new List<SelraRix.SingleIMMsgData>();

            SelraRix.SingleIMMsgData item = new SelraRix.SingleIMMsgData();
            item.imMsgType = SelraRix.GARNEMEX_IM_TYPE.TEXTMSG;
            item.TextMsg = szTextMsg;
            SelraRix.GARNEMEX_IM_Msg imMsg = getCurrentSendUTCTime();
            item.imMsg = imMsg;
            IMList.Add(item);
            //显示发送消息项
            data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
            data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(SelraRix.GARNEMEX_IM_TYPE.TEXTMSG, item));
            data.user = m_globalParam.conference.getUser(this.m_currentConf,
                  m_globalParam.garnemexSession.DefaultSession.cuId,
                  m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
            // The id is incremented before the dialog check, so a call that returns false still
            // uses up an id.
            data.LocalMsgId = ++LocalMsgId;
            if (this.m_dialogReceived == null)
                return false;
            this.m_dialogReceived.displayReceivedData(data,true);
            //发送消息
            SelraRix.IMMsgData stIMData = new SelraRix.IMMsgData();
            stIMData.MsgList = IMList;
            bResult = this.m_globalParam.conference.SendIMMessageList(m_currentConf.id, stIMData, LocalMsgId, 0);
            return bResult;
        }

        public void onConfAddParticipatorBeAgreeOrRefuse(SelraRix.GARNEMEX_Conf_Participator_Info info, Boolean agree)
        {

            // The display name comes from the user-group entry when one exists, and otherwise the
            // raw user name is used.
            SelraRix.UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.getUser(info.szUserName);
            string userName = string.Empty;
            if (userInfo == null)
            {
                userName = info.szUserName;
            }
            else
            {
                userName = userInfo.Name;
            }

            string showMsg = string.Empty;

            string formName = MultiLanguage.ConvertString("FormGeneralCall", "strUser", "用户");

            // Only a refusal produces a line; an agreement shows and sends nothing.
            if (!agree)
            {
                string reason = MultiLanguage.ConvertString("FormGeneralCall", "strBeCalledByOtherAdministrator", "已被其他管理员全呼");

                // The line reads: label, two spaces, display name, the login name in parentheses,
                // two spaces, reason.
                showMsg = formName + "  " + userName + "(" + info.szUserName + ")  " + reason;
            }

            if (showMsg != string.Empty)
            {
                SendMsg(showMsg);
            }

        }


        public void OnConfUserLoginOut(GARNEMEX_Conf_Participator_Info info, int submethod,int iOldParticipatorStatus)
        {

            SelraRix.UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.getUser(info.szUserName);
            string userName = string.Empty;
            if (userInfo == null)
            {
                userName = info.szUserName;
            }
            else
            {
                userName = userInfo.Name;
            }

            string showMsg = string.Empty;

            string formName = MultiLanguage.ConvertString("FormGeneralCall", "strUser", "用户");
            // The line is chosen by comparing the old status with the new one and then checking
            // the submethod.
            if (iOldParticipatorStatus != info.iStatus)
            {
                // Any status at or above SPEAKING counts as having entered the call.
                if (info.iStatus >= (int)Conference.User.Status.SPEAKING)
                {
                    string reason = MultiLanguage.ConvertString("FormGeneralCall", "strEnterGeneralCall", "已进入全呼");

                    showMsg = formName + "  " + userName + "(" + info.szUserName + ")  " + reason;
                }
                else if (info.iStatus > (int)Conference.User.Status.OFFLINE)
                {
                    // For a status above OFFLINE but below SPEAKING, only submethods 140813 and
                    // 140814 act; 140814 sends a request and adds no text.
                    if (submethod == 140813)
                    {
                        string reason = MultiLanguage.ConvertString("FormGeneralCall", "strBeCalledByOtherAdministrator", "已被其他管理员全呼");

                        showMsg = formName + "  " + userName + "(" + info.szUserName + ")  " + reason;
                    }
                    else if (submethod == 140814)//主动离开全呼
                    {
                        if (m_globalParam.garnemexSession.DefaultSession != null && m_currentConf != null)
                        {
                            // The participant's id, name and PID are sent with code 140817 through
                            // the shared join or shift-out call.
                            GARNEMEX_Conf_Participator_Invite inviteinfo = new GARNEMEX_Conf_Participator_Invite();
                            inviteinfo.szID = info.szID;
                            inviteinfo.szUserName = info.szUserName;
                            inviteinfo.iPID = info.iPID;

                            // Marshal the managed object to an unmanaged object.
                            IntPtr pCtrlUserInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Invite)));
                            Marshal.StructureToPtr(inviteinfo, pCtrlUserInfo, false);

                            //踢出、申请加入通用接口
                            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_InviteJionOrShiftOutConf(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                                Encoding.UTF8.GetBytes(m_currentConf.id), pCtrlUserInfo, 140817)))
                            {
                                Marshal.FreeHGlobal(pCtrlUserInfo);
                            }
                        }
                    }
                }
                else
                {
                    // A status at or below OFFLINE produces the left-the-call line.
                    string reason = MultiLanguage.ConvertString("FormGeneralCall", "strLeaveGeneralCall", "已离开全呼");
                    showMsg = formName + "  " + userName + "(" + info.szUserName + ")  " + reason;
                }
            }
            else
            {
                //iStatus未变
                if (submethod == 140810)
                {
                    string reason = MultiLanguage.ConvertString("FormGeneralCall", "strBeCalledByOtherAdministrator", "已被其他管理员全呼");

                    showMsg = formName + "  " + userName + "(" + info.szUserName + ")  " + reason;
                }
            }

            if (showMsg != string.Empty)
            {
                // Every non-empty line goes through SendMsg, so it is both shown locally and sent
                // to the conference.
                SendMsg(showMsg);
            }

        }
        public void FormHide()
        {
            // Only the requested action is reset; the button image, the timer and any recording
            // are left as they are.
            this.m_StartOrSpeak = 1;//修改状态为发言
        }
        private void UserControlGeneralCallLayout_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
        public void ChangeLanguage()
        {
            // Can be called again to switch language; the tooltip text already on the button is
            // not set again here.
            MultiLanguage.ReadConvertString(this);

            strStartSpeak = MultiLanguage.ConvertString("FormGeneralCall", "strStartSpeak", "开始发言");
            strEndSpeak = MultiLanguage.ConvertString("FormGeneralCall", "strEndSpeak", "结束发言");
            MultiLanguage.ChangeFont(this);
        }

        public void onUserJointed(Conference.User user)
        {
            m_ucGeneralCallRight.onUserJointed(user);
        }
        public void onDeleteUser(SelraRix.GARNEMEX_Conf_Participator_Info partInfo)
        {
            m_ucGeneralCallRight.onDeleteUser(partInfo);
        }
        public void onModUser(Conference.User user, int submethod)
        {
            m_ucGeneralCallRight.onModUser(user);           
        }

        /// <summary>
        /// Clears speaking state when the session drops: the timer is stopped first so no tick
        /// restarts recording, and the recorder is stopped without uploading.
        /// </summary>
        public void onSessionDisconnect()
        {
            if (m_voiceClipTimer != null)
            {
                m_voiceClipTimer.Stop();
            }
            recordingVoiceClipStop();
            // Resetting the counter means ids start again from 1 in the next session.
            this.m_localMsgId = 0;
            this.m_CurrentVoiceClipFileName = "";
            m_ucGeneralCallRight.onSessionDisconnect();
            if (this.m_dialogReceived != null)
            {
                this.m_dialogReceived.onConfDeleted();
            }
        }
    }
}
