/*
 * Shows the result of one voice call record inside a chat message as a one-line link, and offers
 * to start a new call or to search for the call's recordings. SetGlobalParam must run before
 * SetVoiceCallStatusText, which reads the current user's id; that method stores the record and
 * works out the status text. Hovering shows the "start voice call" prompt, and leaving restores
 * the stored status text. Clicking starts a call through the talk node only when that node's call
 * status is Normal; otherwise it shows a chat message instead. SetCtrlOperateState disables the
 * call link and, for answered calls of non-zero length, shows the download link. Confirming the
 * download builds a file search request in unmanaged memory and passes it to the SDK adapter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.UserGroupInfo;

namespace EvneTra
{
    /// <summary>
    /// 消息中包含的语音通话记录信息
    /// </summary>
    public class IMVoiceCallCtrl : UserControl
    {
        private MonitorGlobalParam m_globalParam;       // 全局参数
        private P2PTalkNode m_p2pTalkNode;              // 多人会话节点

        /// <summary>
        /// Keeps the whole message so the download search can use its send time.
        /// </summary>
        private SingleIMMsgData m_IMMsgData;
        private GARNEMEX_IM_AV_Call m_stAVCall;             // 语音通话数据
        private string m_voiceCallStatusText;           // 语音通话记录文本

        private IContainer components;
        private LinkLabel linkLabelVoiceCall;
        private LinkLabel linkLabelDownload;

        public IMVoiceCallCtrl()
        {
            InitializeComponent();
        }

        public void SetGlobalParam(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public void SetP2PTalkNode(P2PTalkNode p2pTalkNode)
        {
            m_p2pTalkNode = p2pTalkNode;
        }

        public void SetVoiceCallStatusText(SingleIMMsgData IMMsgData)
        {
            m_IMMsgData = IMMsgData;
            m_stAVCall = IMMsgData.stAVCall;
            // True when the current user placed the call. The texts then describe the other side's
            // response, while for a received call the no-answer, cancel and refuse states all read
            // "not answered".
            bool bOther = m_stAVCall.szApplyerUserID.Equals(m_globalParam.currentUser.id);

            // No default case: an unlisted state leaves m_voiceCallStatusText with whatever it
            // held before.
            switch (m_stAVCall.iState)
            {
                case (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_ALREADY_ANSWER:
                    // The duration is taken as seconds, so 75 turns into the text 00:01:15.
                    TimeSpan ts = new TimeSpan(0, 0, Convert.ToInt32(m_stAVCall.iDuration));
                    m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strCallDuration", "通话时长") +
                        " " +
                        ts.ToString();
                    break;
                case (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_NO_ANSWER:
                    if (!bOther)
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strVoiceCallNotAnswered", "语音通话未接听");
                    }
                    else
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strOtherNotAnswer", "对方未接听");
                    }
                    break;
                case (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_CANCEL:
                    if (!bOther)
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strVoiceCallNotAnswered", "语音通话未接听");
                    }
                    else
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strVoiceCallHasCancel", "语音通话已取消");
                    }
                    break;
                case (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_BUSY:
                    m_voiceCallStatusText =
                    MultiLanguage.ConvertString("IMVoiceCallCtrl", "strVoiceCallStateBusy", "忙线");
                    break;
                case (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_REFUSE:
                    if (!bOther)
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strVoiceCallNotAnswered", "语音通话未接听");
                    }
                    else
                    {
                        m_voiceCallStatusText =
                        MultiLanguage.ConvertString("IMVoiceCallCtrl", "strOtherRefuse", "对方已拒绝");
                    }
                    break;
            }
           
            linkLabelVoiceCall.Text = m_voiceCallStatusText;
        }

        private void linkLabelVoiceCall_MouseEnter(object sender, EventArgs e)
        {
            linkLabelVoiceCall.Text = MultiLanguage.ConvertString("IMVoiceCallCtrl",
                                                                  "strInitiateVoiceCall",
                                                                  "发起语音通话");
        }

        private void linkLabelVoiceCall_MouseLeave(object sender, EventArgs e)
        {
            linkLabelVoiceCall.Text = m_voiceCallStatusText;
        }

        private void linkLabelVoiceCall_Click(object sender, EventArgs e)
        {
            // Without a talk node there is nobody to call, so the click is ignored.
            if (m_p2pTalkNode == null)
            {
                return;
            }

            if (m_p2pTalkNode.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Normal)
            {
                if (m_globalParam != null && m_globalParam.p2pTalkMain != null)
                {
                    // Any current voice call is closed and this conversation's voice button is
                    // disabled before the new call command is sent in voice mode.
                    m_globalParam.p2pTalk.CloseCurrentVoiceCall();
                    m_p2pTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(false);

                    // 发起语音通话
                    m_globalParam.p2pTalkMain.SendVoiceCallCmd(m_p2pTalkNode,
                                                               true,
                                                               (byte)GARNEMEX_AV_StartMode.GARNEMEX_AV_StartMode_VOICE);
                }
            }
            else
            {
                // A call is already in progress on this node, so the user gets a chat message
                // instead of a second call.
                string strText = MultiLanguage.ConvertString("IMVoiceCallCtrl",
                                                       "strHasInitiateVoiceCall",
                                                       "你正在进行两人语音通话，暂时不能发起两人语音通话");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strText),
                                                          CuToInterface.SHOW_MSG_TYPE.CHAT_MSG);
            }
        }

        private void IMVoiceCallCtrl_Load(object sender, EventArgs e)
        {
            changeLanguage();
        }

        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        public void SetCtrlOperateState()
        {
            // Only an answered call that lasted more than zero seconds can have recordings, so
            // only then does the download link appear; the call link is disabled in every case.
            if (m_stAVCall.iState == (byte)GARNEMEX_AVCALL_STATE.GARNEMEX_AVCALL_STATE_ALREADY_ANSWER
                                         && m_stAVCall.iDuration > 0)
            {
                linkLabelDownload.Visible = true;
            }
            linkLabelVoiceCall.Enabled = false;
        }

        private void linkLabelDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //查询视频
            string strMessage = MultiLanguage.ConvertString("IMVoiceCallCtrl",
                                         "strQueryDownloadVoiceCallRecords",
                                         "确定要查询和下载语音通话记录？");
            DialogResult ret = CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel);
            // Only Yes starts the search; No and Cancel do nothing.
            if (ret == DialogResult.Yes)
            {
                SearchAVCallFile();
            }
        }

        /// <summary>
        /// Builds and sends a file search for this call's recordings and returns the SDK's result,
        /// or -65536 if an unmanaged buffer pointer comes back as zero.
        /// </summary>
        private int SearchAVCallFile()
        {
            int nRet = -1;
            GARNEMEX_SearchInfo inInfo = new GARNEMEX_SearchInfo();
            inInfo.iPostition = 0;
            // Asks for up to 100 results, starting from the first.
            inInfo.iCount = 100;
            inInfo.iType = (byte)GARNEMEX_Search_Type.GARNEMEX_SEARCH_AVFILE;

            BVSearchLogAdapt.GARNEMEX_Search_FileFilter stFileter = new BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            stFileter.iChannelIndex = -1;
            GARNEMEX_WallTime msgTime = m_IMMsgData.imMsg.msgSendTime;
            // The message send time is rebuilt from its parts; invalid parts would make this
            // constructor throw.
            DateTime d = new DateTime(msgTime.iYear, msgTime.iMonth, msgTime.iDay,
                        msgTime.iHour, msgTime.iMinute, msgTime.iSecond);
            // Searches a window of two days on each side of the send time. A message sent at noon
            // on the 10th searches from noon on the 8th to noon on the 12th, with both ends
            // converted to seconds by getSecByUTCTime.
            stFileter.iTimeBegin = (uint)SearchFile.getSecByUTCTime(d.AddDays(-2));
            stFileter.iTimeEnd = (uint)SearchFile.getSecByUTCTime(d.AddDays(+2));
            // The call id narrows the search to files belonging to this call.
            stFileter.desc1 = m_stAVCall.szCallID;
            int filterSize = Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileFilter));

            GARNEMEX_Search_Request inSearch = new GARNEMEX_Search_Request();
            inSearch.stSearchInfo = inInfo;
            IntPtr pFilter = IntPtr.Zero;
            IntPtr pInSearch = IntPtr.Zero;

            int IMemCSizeFilter = Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileFilter));
            pFilter = Marshal.AllocHGlobal(IMemCSizeFilter);
            if (pFilter == IntPtr.Zero)
            {
                return -65536;
            }

            inSearch.pData = GARNEMEX_Search_Request.CreateDataArray();

            // The filter struct is laid out in the temporary buffer and its bytes are copied into
            // the request's data array, so the request carries the filter inline.
            Marshal.StructureToPtr(stFileter, pFilter, false);
            Marshal.Copy(pFilter, inSearch.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileFilter)));

            pInSearch = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            if (pInSearch == IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pFilter);
                return -65536;
            }

            // The request, with the filter bytes embedded, is marshalled into its own buffer for
            // the native call.
            Marshal.StructureToPtr(inSearch, pInSearch, false);

            IntPtr outReqID = Marshal.StringToHGlobalAnsi("NRU_");
            nRet = BVSDKAdapter.ManagedLayer_Search_File(m_globalParam.garnemexSdkHandle,
                                                         m_globalParam.garnemexSession.DefaultSession.session,
                                                         outReqID, pInSearch, IntPtr.Zero);

            // All three unmanaged buffers are freed once the SDK call returns, whatever the
            // result.
            Marshal.FreeHGlobal(pFilter);
            Marshal.FreeHGlobal(pInSearch);
            Marshal.FreeHGlobal(outReqID);
            return nRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.linkLabelVoiceCall = new LinkLabel();
            this.linkLabelDownload = new LinkLabel();
            this.SuspendLayout();
            // 
            // linkLabelVoiceCall
            // 
            this.linkLabelVoiceCall.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.linkLabelVoiceCall.Cursor = Cursors.Hand;
            this.linkLabelVoiceCall.Image = Properties.Resources.IMInitiateVoiceCall;
            this.linkLabelVoiceCall.ImageAlign = ContentAlignment.MiddleLeft;
            this.linkLabelVoiceCall.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelVoiceCall.LinkColor = Color.White;
            this.linkLabelVoiceCall.Location = new Point(1, 1);
            this.linkLabelVoiceCall.Name = "linkLabelVoiceCall";
            this.linkLabelVoiceCall.Size = new Size(241, 20);
            this.linkLabelVoiceCall.TabIndex = 0;
            this.linkLabelVoiceCall.TabStop = true;
            this.linkLabelVoiceCall.Text = "发起语音通话";
            this.linkLabelVoiceCall.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabelVoiceCall.Click += new EventHandler(this.linkLabelVoiceCall_Click);
            this.linkLabelVoiceCall.MouseEnter += new EventHandler(this.linkLabelVoiceCall_MouseEnter);
            this.linkLabelVoiceCall.MouseLeave += new EventHandler(this.linkLabelVoiceCall_MouseLeave);
            // 
            // linkLabelDownload
            // 
            this.linkLabelDownload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabelDownload.AutoSize = true;
            this.linkLabelDownload.LinkColor = Color.DodgerBlue;
            this.linkLabelDownload.Location = new Point(248, 5);
            this.linkLabelDownload.Name = "linkLabelDownload";
            this.linkLabelDownload.Size = new Size(29, 12);
            this.linkLabelDownload.TabIndex = 1;
            this.linkLabelDownload.TabStop = true;
            this.linkLabelDownload.Text = "下载";
            this.linkLabelDownload.Visible = false;
            this.linkLabelDownload.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDownload_LinkClicked);
            // 
            // IMVoiceCallCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.SkyBlue;
            this.Controls.Add(this.linkLabelDownload);
            this.Controls.Add(this.linkLabelVoiceCall);
            this.DoubleBuffered = true;
            this.Name = "IMVoiceCallCtrl";
            this.Size = new Size(280, 22);
            this.Load += new EventHandler(this.IMVoiceCallCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
