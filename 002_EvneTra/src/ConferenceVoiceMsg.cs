/*
 * Records a voice message for a conference, shows a timed progress bar while recording, and hands
 * the finished file to the parent send dialog for upload. StartRecordVoiceMsg builds a timestamped
 * .aac path, starts the recorder, locks the conference's voice panel and starts a one-second
 * timer. Each tick widens the progress label, and the 60th tick calls EndRecordVoiceMsg, as does
 * the Send button; it stops the recorder and, on success, uploads through the parent dialog.
 * Cancel and session disconnect go through ClearResource, which stops recording without uploading.
 * Both end paths reset the file name, conference, progress bar and tick count so the next
 * recording starts from an empty bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using System.IO;

namespace EvneTra
{
    public partial class ConferenceVoiceMsg : UserControl
    {
        #region 变量
        /// <summary>
        /// Shared objects supplying local storage paths, the session, the current user, the
        /// recorder and the message box.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Parent dialog that owns the collapsible voice panel and performs the actual upload.
        /// </summary>
        private ConferenceDialogSend m_confDialogSend;
        private Conference.Conf m_Conf;

        /// <summary>
        /// Non-empty only while a recording is active; together with InstanceConf it decides
        /// whether ending should stop and upload anything.
        /// </summary>
        private string m_voiceMsgFileName;
        /// <summary>
        /// Set only after the recorder starts successfully, so the measured duration excludes setup
        /// time.
        /// </summary>
        private DateTime m_recordVoiceMsgStartTime;
        private System.Windows.Forms.Timer m_voiceMsgTimer;
        /// <summary>
        /// Seconds elapsed in the current recording; drives both the bar width and the 60-second
        /// limit.
        /// </summary>
        private int   m_iTickCount;
        #endregion

        /// <summary>
        /// The timer is created here but only started by StartRecordVoiceMsg, and the bar starts at
        /// zero width.
        /// </summary>
        public ConferenceVoiceMsg(MonitorGlobalParam globalParam,
                                  ConferenceDialogSend parent)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            m_confDialogSend = parent;
            m_Conf = null;
            m_voiceMsgFileName = string.Empty;
            m_recordVoiceMsgStartTime = new DateTime();
            labelProgressbar.Width = 0;
            InitialVoiceMsgTimer();
            m_iTickCount = 0;
        }

        #region 属性

        /// <summary>
        /// 当前的会议对象（一般为启动时的会议对象，活动会议窗体时自动设置）
        /// </summary>
        public Conference.Conf InstanceConf
        {
            // Null whenever no recording is active.
            get
            {
                return m_Conf;
            }

            set
            {
                m_Conf = value;
            }
        }

        #endregion

        #region 函数

        /// <summary>
        /// 初始化语音消息定时器
        /// </summary>
        private void InitialVoiceMsgTimer()
        {
            m_voiceMsgTimer = new System.Windows.Forms.Timer();
            // One tick per second, so the tick count equals the seconds recorded.
            m_voiceMsgTimer.Interval = 1 * 1000;  //1秒
            m_voiceMsgTimer.Tick += new EventHandler(VoiceMsgTimer_Tick);
        }

        /// <summary>
        /// 进度条时间变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VoiceMsgTimer_Tick(object sender, EventArgs e)
        {
            
            //最长语音时间为60秒，即60次
            m_iTickCount++;
            // Dividing by 59 fills the bar exactly at tick 59, one tick before recording ends.
            if (m_iTickCount <= 59)
            {
                // Example: tick 30 with a 583-pixel panel gives 583 * 30 / 59 = 296.4, truncated
                // to 296.
                labelProgressbar.Width = (int)(panelProgressbar.Width * (m_iTickCount / (double)59));
                // Once the bar passes the right edge of the recording label, the label takes the
                // bar's colour so its background matches the bar under it.
                if (labelProgressbar.Width >= labelRecording.Left + labelRecording.Width)
                {
                    labelRecording.BackColor = labelProgressbar.BackColor;
                }
            }
            else
            {
                // Reached on tick 60, which ends the recording and sends it.
                this.EndRecordVoiceMsg();
            }
        }

        /// <summary>
        /// 开始语音消息录制
        /// </summary>
        /// <param name="conf">接受语音消息的会议对象</param>
        public void StartRecordVoiceMsg(Conference.Conf conf)
        {
            // Returns without changing any state if a dependency or the target conference is
            // missing.
            if (m_globalParam == null || m_globalParam.localData == null || 
                m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null ||
                m_globalParam.currentUser == null ||
                m_globalParam.recordManage == null || conf == null)
            {
                return;
            }

            //当前录制的会议控制对象
            this.InstanceConf = conf;
            string fileLocation = "";
            string msgStoragePath = "";

            // 获取本机对应的语音消息存储路径
            fileLocation = m_globalParam.localData.ChatGroupVoiceMsgLocation(m_globalParam.garnemexSession.DefaultSession.ip, m_globalParam.garnemexSession.DefaultSession.port,
                                                                             m_globalParam.currentUser.name, m_globalParam.currentUser.id, this.InstanceConf.id);
            // When no storage location is returned, no recording is started and the timer stays
            // stopped.
            if (fileLocation != null)
            {
                // 如果文件夹不存在则创建该文件夹
                if (!Directory.Exists(fileLocation))
                {
                    // Creates the folder on first use for this conference.
                    Directory.CreateDirectory(fileLocation);
                }

                // 生成语音消息文件名的时间串部分
                DateTime msgCreateTime = new DateTime();
                msgCreateTime = DateTime.Now;
                // Zero-padded 24-hour timestamp in the form yyyyMMdd_HHmmss, so files sort by
                // creation time.
                string msgFileTimePath = msgCreateTime.Year.ToString() + msgCreateTime.Month.ToString().PadLeft(2, '0') + msgCreateTime.Day.ToString().PadLeft(2, '0') + "_" +
                                         msgCreateTime.Hour.ToString().PadLeft(2, '0') + msgCreateTime.Minute.ToString().PadLeft(2, '0') + msgCreateTime.Second.ToString().PadLeft(2, '0');

                // 生成语音消息文件路径和文件名
                msgStoragePath = fileLocation + this.InstanceConf.id + "_00_" + msgFileTimePath + ".aac";

                // 记录语音消息文件名，判断是否录制中
                m_voiceMsgFileName = msgStoragePath;


                // 录制语音消息
                int recordResult = m_globalParam.recordManage.RecordStart(msgStoragePath, RecordManage.RecordType.GroupVoiceMsg);

                // Any non-zero result is a failure; it is reported and the state is rolled back so
                // nothing looks active.
                if (recordResult != 0)
                {
                    string msgError = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(recordResult);
                    string readString = MultiLanguage.ConvertString("P2PTalkVoiceMsg", "StartRecordVoiceMsgFailed",
                                                                "开始录制语音消息失败"); //开始录制语音消息失败
                    msgError = string.Format("{0},{1},[ErrorCode: {2}]", readString, msgError, recordResult);
                    if (m_globalParam.cuToInterface != null)
                    {
                        m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msgError), CuToInterface.SHOW_MSG_TYPE.FMT_ERROR);                        
                    }

                    // 设置语音消息文件名为空
                    m_voiceMsgFileName = string.Empty;
                    // Clearing the conference with the file name makes a later EndRecordVoiceMsg
                    // skip stopping and uploading.
                    this.InstanceConf = null;
                    return;
                }

                //显示锁定面板
                this.InstanceConf.VoiceMsgPanelVisile = true;

                //记录开始录制语音消息的时间
                m_recordVoiceMsgStartTime = new DateTime();
                // Start time used by UploadVoiceMsg to compute the message length.
                m_recordVoiceMsgStartTime = DateTime.Now;

                //启动定时器
                m_voiceMsgTimer.Start();
            }
        }

        /// <summary>
        /// 语音消息录制停止
        /// </summary>
        public void EndRecordVoiceMsg()
        {
            // Stops and uploads only when a recording is active; otherwise only the panel and
            // state reset below run.
            if (m_voiceMsgFileName != null && m_voiceMsgFileName != "" && this.InstanceConf != null)
            {
                // Stopped first so no further tick calls this method again while stopping.
                m_voiceMsgTimer.Stop();

                // Negative means the stop failed; zero or above counts as success.
                int RecordStopResult = this.RecordVoiceMsgStop();
                if (RecordStopResult >= 0)
                {
                    //停止成功，发起语音消息
                    this.UploadVoiceMsg();
                }
                else
                {
                    string msgError = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(RecordStopResult);
                    string readString = MultiLanguage.ConvertString("P2PTalkVoiceMsg", "StopRecordVoiceMsgFailed",
                                                                "停止录制语音消息失败"); //停止录制语音消息失败
                    msgError = string.Format("{0},{1},[ErrorCode: {2}]", readString, msgError, RecordStopResult);
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msgError), CuToInterface.SHOW_MSG_TYPE.FMT_ERROR);
                    
                }
            }

            // Collapses the parent's voice panel if it is still shown.
            if (m_confDialogSend.PanelVoiceMsgIsVisible())
            {
                // 收缩面板
                m_confDialogSend.IsExpandPanelVoiceMsg(false);
            }

            // 设置语音消息文件名为空
            m_voiceMsgFileName = "";

            // 设置当前录制的会议为空
            if (this.InstanceConf != null)
            {
                //解锁面板
                this.InstanceConf.VoiceMsgPanelVisile = false;
            }
            // Resetting these four values lets the next StartRecordVoiceMsg begin with an empty
            // bar, the label at the panel's background colour and a tick count of zero.
            this.InstanceConf = null;
            labelProgressbar.Width = 0;
            labelRecording.BackColor = Color.FromArgb(213, 220, 226);
            m_iTickCount = 0;
        }

        /// <summary>
        /// 语音消息停止录制
        /// </summary>
        /// <returns>小于0：停止录制语音消息失败，否则成功</returns>
        private int RecordVoiceMsgStop()
        {
            // Default of -1 is replaced by the recorder's own result.
            int iRecordStopResult = -1;

            // 停止语音消息录制
            iRecordStopResult = m_globalParam.recordManage.RecordStop();

            // 返回录制结果
            return iRecordStopResult;
        }

        /// <summary>
        /// 上传语音消息文件
        /// </summary>
        private void UploadVoiceMsg()
        {
            // Duration is measured from the recorded start time to now, after the recorder has
            // stopped.
            if (m_voiceMsgFileName != null && m_voiceMsgFileName != "" && this.InstanceConf != null)
            {
                //语音消息的长度需要至少为一秒钟
                TimeSpan startTime = new TimeSpan(m_recordVoiceMsgStartTime.Ticks);  //开始时间
                TimeSpan endTime = new TimeSpan(DateTime.Now.Ticks); //结束时间
                TimeSpan ts = startTime.Subtract(endTime).Duration();
                // Whole seconds are compared after truncation: 0.9 s becomes 0 and is rejected,
                // 1.5 s becomes 1 and is sent.
                if ((int)(ts.TotalSeconds) < 1)
                {
                    //提示无效的语音片段，语音消息的长度必须大于一秒钟
                    string readString = MultiLanguage.ConvertString("ConferenceDialogSend", "strTimeTooShort",
                                                                    "无效的语音片段，录音时长必须大于一秒钟"); 
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(readString), CuToInterface.SHOW_MSG_TYPE.FMT_ERROR);
                    
                    // No upload happens; EndRecordVoiceMsg still resets the state afterwards.
                    return;
                }

                //发送语音消息
                if (m_confDialogSend != null)
                {
                    // Length is passed in milliseconds, for example 1500 for a 1.5-second message.
                    m_confDialogSend.UploadVoiceMsg(this.InstanceConf, m_voiceMsgFileName, (uint)ts.TotalMilliseconds);
                }
            }
        }
        #endregion 函数
        #region Event Processer

        /// <summary>
        /// Send ends recording early and uploads if it lasted at least one second.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            //发送语音消息
            EndRecordVoiceMsg();
        }

        /// <summary>
        /// Cancel discards the recording without uploading.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            //取消发送语音消息
            ClearResource();
        }

        #endregion Event Processer

        /// <summary>
        /// 清除资源
        /// </summary>
        private void ClearResource()
        {
            // Stops the recorder whether or not a recording is active, and ignores its result.
            m_voiceMsgTimer.Stop();

            RecordVoiceMsgStop();
            if (m_confDialogSend.PanelVoiceMsgIsVisible())
            {
                // 收缩面板
                m_confDialogSend.IsExpandPanelVoiceMsg(false);
            }

            // 设置语音消息文件名为空
            m_voiceMsgFileName = "";

            // 设置当前录制的会议为空
            if (this.InstanceConf != null)
            {
                //解锁面板
                this.InstanceConf.VoiceMsgPanelVisile = false;
            }
            // Same reset as at the end of EndRecordVoiceMsg, for the same reason.
            this.InstanceConf = null;
            labelProgressbar.Width = 0;
            labelRecording.BackColor = Color.FromArgb(213, 220, 226);
            m_iTickCount = 0;
        }

        /// <summary>
        /// 掉线
        /// </summary>
        public void onSessionDisconnect()
        {
            // Losing the session discards any recording in progress.
            this.ClearResource();
        }

        #region 处理语言切换

        /// <summary>
        /// 改变界面的语言
        /// </summary>
        public void changeLanguage()
        {
            // Reloads the control's texts and font for the current language.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
        #endregion
        private void ConferenceVoiceMsg_Load(object sender, EventArgs e)
        {
            // Applies the current language when the control is first loaded.
            this.changeLanguage();
        }
    }
}
