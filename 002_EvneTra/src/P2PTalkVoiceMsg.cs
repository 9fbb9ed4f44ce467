/*
 * A user control that records a voice message for one peer and shows a one-minute progress bar.
 * StartRecordVoiceMsg builds a timestamped .aac path, starts the recorder and starts a one-second
 * timer. Each tick widens the bar, and the 60th tick ends the recording automatically.
 * EndRecordVoiceMsg runs from the Send button or from that timeout: it stops the recorder and, if
 * the clip lasted at least a second, passes the file to P2PTalkSend for upload. Cancel and session
 * disconnect go through ClearResource, which stops the recorder without uploading. A non-empty
 * m_voiceMsgFileName together with a non-null InstanceP2PTalkNode marks a recording in progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.Event;
using System.Threading;

namespace EvneTra
{
    public partial class P2PTalkVoiceMsg : UserControl
    {
        private MonitorGlobalParam m_globalParam;

        private P2PTalkSend m_p2pTalkSend;

        private P2PTalkNode m_p2pTalkNode;

        /// <summary>
        /// An empty string means no recording is active. Both end paths reset it to "".
        /// </summary>
        private string m_voiceMsgFileName;
        /// <summary>
        /// Set when recording starts successfully. UploadVoiceMsg measures the clip length from
        /// this value.
        /// </summary>
        private DateTime m_recordVoiceMsgStartTime;

        private System.Windows.Forms.Timer m_voiceMsgTimer;
        /// <summary>
        /// Counts the timer ticks, that is the seconds, since recording started. Every end path
        /// resets it to 0.
        /// </summary>
        private int m_iTickCount;


        public P2PTalkVoiceMsg(MonitorGlobalParam globalParam, P2PTalkSend parent)
        {
            InitializeComponent();

            m_globalParam = globalParam;
            m_p2pTalkSend = parent;
            m_p2pTalkNode = null;
            m_voiceMsgFileName = string.Empty;
            m_recordVoiceMsgStartTime = new DateTime();

            labelProgressbar.Width = 0;
            InitialVoiceMsgTimer();
            m_iTickCount = 0;
        }

        public P2PTalkNode InstanceP2PTalkNode
        {
            get { return m_p2pTalkNode; }
            set { m_p2pTalkNode = value; }
        }

        private void InitialVoiceMsgTimer()
        {
            m_voiceMsgTimer = new System.Windows.Forms.Timer();
            // A one-second interval makes each tick one second of recording. A Windows Forms timer
            // raises Tick on the UI thread, so the handler can resize labels directly.
            m_voiceMsgTimer.Interval = 1000;
            m_voiceMsgTimer.Tick += new EventHandler(VoiceMsgTimer_Tick);
        }

        private void VoiceMsgTimer_Tick(object sender, EventArgs e)
        {
            m_iTickCount++;

            // Ticks 1 to 59 grow the bar to tick/59 of the panel width, so on a 583-pixel panel
            // tick 30 gives 583*30/59, which is 296 pixels. Tick 60 falls to the else branch and
            // ends the recording.
            if (m_iTickCount <= 59)
            {
                labelProgressbar.Width = (int)(panelProgressbar.Width * (m_iTickCount / 59.0));

                // Once the bar reaches labelRecording's right edge, the label takes the bar's
                // colour so its text sits on the bar. At design size that edge is 50+71=121. Tick
                // 12 gives 118 pixels and tick 13 gives 128, so the colour changes on tick 13.
                if (labelProgressbar.Width >= labelRecording.Left + labelRecording.Width)
                {
                    labelRecording.BackColor = labelProgressbar.BackColor;
                }
            }
            else
            {
                this.EndRecordVoiceMsg();
            }
        }

        public void StartRecordVoiceMsg(P2PTalkNode targetTalkNode)
        {
            // A null target returns at once, and nothing is recorded.
            if (null == targetTalkNode)
            {
                return;
            }

            this.InstanceP2PTalkNode = targetTalkNode;

            string filePath = string.Empty;
            string voiceMsgFileName = string.Empty;

            filePath = m_globalParam.localData.ChatP2PTalkVoiceMsgLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                                                                           m_globalParam.garnemexSession.DefaultSession.port,
                                                                           m_globalParam.currentUser.name,
                                                                           m_globalParam.currentUser.id,
                                                                           targetTalkNode.TalkUser.id);
            if (null != filePath)
            {
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                DateTime nowTime = new DateTime();
                nowTime = DateTime.Now;
                // Builds the timestamp as YYYYMMDD_hhmmss, padding each part to two digits so the
                // names keep a fixed width.
                String nowTimeStr = nowTime.Year.ToString() +
                                    nowTime.Month.ToString().PadLeft(2, '0') +
                                    nowTime.Day.ToString().PadLeft(2, '0') +
                                    "_" +
                                    nowTime.Hour.ToString().PadLeft(2, '0') +
                                    nowTime.Minute.ToString().PadLeft(2, '0') +
                                    nowTime.Second.ToString().PadLeft(2, '0');
                // The name is joined to filePath with no separator added, so it is appended
                // directly to whatever the location call returns.
                voiceMsgFileName = filePath + targetTalkNode.TalkUser.id + "_" + "00" + "_" + nowTimeStr + ".aac";
                m_voiceMsgFileName = voiceMsgFileName;

                int iResult = m_globalParam.recordManage.RecordStart(voiceMsgFileName, RecordManage.RecordType.P2P);
                // A non-zero result means the recorder did not start. The file name and node are
                // cleared below so that the end paths find no active recording.
                if (0 != iResult)
                {
                    string tip = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(iResult);
                    string tip2 = MultiLanguage.ConvertString("P2PTalkVoiceMsg", "StartRecordVoiceMsgFailed", "开始录制语音消息失败");
                    tip = string.Format("{0},{1},[ErrorCode: {2}]", tip2, tip, iResult);

                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(tip),
                                                                        CuToInterface.SHOW_MSG_TYPE.MSG_TIP) ;
                    m_voiceMsgFileName = string.Empty;
                    this.InstanceP2PTalkNode = null;
                }
                else
                {
                    // The timer and start time are set only after a successful start, so the
                    // progress bar never runs for a recording that failed.
                    InstanceP2PTalkNode.VoiceMsgPanelVisile = true;

                    m_recordVoiceMsgStartTime = new DateTime();
                    m_recordVoiceMsgStartTime = DateTime.Now;
                    m_voiceMsgTimer.Start();
                }
            }
        }

        public void EndRecordVoiceMsg()
        {
            // Stop and upload happen only while a recording is active. The UI reset below runs in
            // every case.
            if (null != m_voiceMsgFileName
                && "" != m_voiceMsgFileName
                && null != InstanceP2PTalkNode)
            {
                m_voiceMsgTimer.Stop();

                int iRet = RecordVoiceMsgStop();
                // A non-negative stop result counts as success. UploadVoiceMsg reads the file name
                // and node, so it must run before they are cleared further down.
                if (iRet >= 0)
                {
                    UploadVoiceMsg();
                }
                else
                {
                    string tip = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(iRet);
                    string tip2 = MultiLanguage.ConvertString("P2PTalkVoiceMsg", "StopRecordVoiceMsgFailed", "停止录制语音消息失败");
                    tip = string.Format("{0},{1},[ErrorCode: {2}]", tip2, tip, iRet);

                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(tip),
                                                                        CuToInterface.SHOW_MSG_TYPE.MSG_TIP) ;
                }
            }

            if (m_p2pTalkSend.PanelVoiceMsgIsVisible())
            {
                m_p2pTalkSend.IsExpandPanelVoiceMsg(false);
            }
            m_voiceMsgFileName = "";
            if (null != InstanceP2PTalkNode)
            {
                InstanceP2PTalkNode.VoiceMsgPanelVisile = false;
            }
            InstanceP2PTalkNode = null;
            labelProgressbar.Width = 0;
            // Restores the label to the panel's own background colour, undoing the change made in
            // the tick handler.
            labelRecording.BackColor = Color.FromArgb(213, 220, 226);
            m_iTickCount = 0;
        }

        private int RecordVoiceMsgStop()
        {
            int iRet = -1;

            iRet = m_globalParam.recordManage.RecordStop();

            return iRet;
        }

        private void UploadVoiceMsg()
        {
            if (null != m_voiceMsgFileName
                && "" != m_voiceMsgFileName
                && null != InstanceP2PTalkNode)
            {
                // The clip length is the absolute difference between the start time and now.
                System.TimeSpan ts1 = new System.TimeSpan(m_recordVoiceMsgStartTime.Ticks);
                System.TimeSpan ts2 = new System.TimeSpan(DateTime.Now.Ticks);
                System.TimeSpan ts = ts1.Subtract(ts2).Duration();

                // The seconds are truncated before the check. For example, a 0.8 s clip gives 0
                // and is rejected with a tip, while a 1.5 s clip passes and 1500 ms is sent along
                // with it.
                if ((int)ts.TotalSeconds < 1)
                {
                    string tipShow = MultiLanguage.ConvertString(@"ConferenceDialogSend", "strTimeTooShort", "无效的语音片段，录音时长必须大于一秒钟");

                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(tipShow),
                                                               CuToInterface.SHOW_MSG_TYPE.MSG_TIP) ;
                    return;
                }

                if (m_p2pTalkSend != null)
                {
                    m_p2pTalkSend.UploadVoiceMsg(InstanceP2PTalkNode,
                                                 m_voiceMsgFileName,
                                                 (uint)ts.TotalMilliseconds);
                }
            }

            return;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            this.EndRecordVoiceMsg();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ClearResource();
        }

        /// <summary>
        /// Stops the timer and the recorder whether or not a recording is active. The stop result
        /// is ignored and nothing is uploaded, then the same state reset as in EndRecordVoiceMsg
        /// follows.
        /// </summary>
        private void ClearResource()
        {
            m_voiceMsgTimer.Stop();

            this.RecordVoiceMsgStop();

            if (m_p2pTalkSend.PanelVoiceMsgIsVisible())
            {
                m_p2pTalkSend.IsExpandPanelVoiceMsg(false);
            }
            m_voiceMsgFileName = "";
            if (null != InstanceP2PTalkNode)
            {
                InstanceP2PTalkNode.VoiceMsgPanelVisile = false;
            }
            InstanceP2PTalkNode = null;
            labelProgressbar.Width = 0;
            labelRecording.BackColor = Color.FromArgb(213, 220, 226);
            m_iTickCount = 0;
        }

        /// <summary>
        /// When the session drops, any recording in progress is discarded without upload.
        /// </summary>
        public void onSessionDisconnect()
        {
            ClearResource();
            return;
        }

        private void P2PTalkVoiceMsg_Load(object sender, EventArgs e)
        {
            this.changeLanguage();
        }

        /// <summary>
        /// Applies the localised strings and the font to this control and its child controls.
        /// </summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
