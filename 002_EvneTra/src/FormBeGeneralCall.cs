/*
 * Shows an incoming general call: it follows one conference, displays in a centred label who is
 * speaking, passes that conference's IM messages to an embedded received-message dialog, and
 * closes itself when the call ends. The constructor stores the shared global parameters and the
 * list of listened conferences. OnGetConfInfo fixes the conference, and the later event handlers
 * act only when the conference id (and, where relevant, the creator) matches. Ending through
 * deletion or creator logout returns to the listened conferences that are started, while a session
 * disconnect just closes the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using static EvneTra.Conference;
using SelraRix;

namespace EvneTra
{
    public partial class FormBeGeneralCall : Form
    {
        /// <summary>
        /// listenConfList holds the conferences that were being listened to; ReturnListenConf goes
        /// back to the started ones when this call is deleted.
        /// </summary>
        public FormBeGeneralCall(MonitorGlobalParam globalParam,ArrayList listenConfList)
        {
            InitializeComponent();
            this.ControlBox = false;
            m_globalParam = globalParam;
            m_confCreater = null;
            m_listenConfList = listenConfList;
        }

        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Null until the first OnGetConfInfo with a non-null conference and never replaced
        /// afterwards; most handlers do nothing while it is null.
        /// </summary>
        private Conf m_currentConf;

        public Conf CurrentConf
        {
            get { return m_currentConf; }

        }
        /// <summary>
        /// Creator details from the user group; may stay null, in which case SetTextInSpeech shows
        /// the creator's cuUserName instead of a display name.
        /// </summary>
        private UserGroupInfo.UserInfo m_confCreater;

        private ArrayList m_listenConfList;

        /// <summary>
        /// 会议IM消息接收窗体
        /// </summary>
        private ConferenceDialogReceived m_dialogReceived;

        /// <summary>
        /// Clearing the panel first means a repeated call replaces the earlier dialog rather than
        /// stacking a second one; the dialog is sized to the panel before anchoring so it then
        /// grows and shrinks with it.
        /// </summary>
        public void AddDialogReceived()
        {
            this.panelReceived.Controls.Clear();
            m_dialogReceived = new ConferenceDialogReceived(m_globalParam);
            m_dialogReceived.Height = this.panelReceived.Height;
            m_dialogReceived.Width = this.panelReceived.Width;
            this.panelReceived.Controls.Add(m_dialogReceived);
            m_dialogReceived.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// 会议中收到IM消息
        /// </summary>
        /// <param name="IMdata"></param>
        public void onGetIMMsg(IMMsgData IMdata)
        {
            // Messages addressed to any other conference are dropped.
            if (m_currentConf != null && m_currentConf.id == IMdata.targetId)
            {
                //前来接收模式不接受视频回传
                if(IMdata != null && IMdata.MsgList !=null && IMdata.MsgList.Count>0)
                {
                    // Only the first message's type is checked: a request for conference video
                    // back-transmission makes the whole batch be ignored.
                    if(IMdata.MsgList[0].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_CLIENT_2_MONITOR_REQUEST_CONF_VIDEO_BACK)
                    {
                        return ;
                    }
                }
                if (m_dialogReceived != null)
                {
                    m_dialogReceived.onGetIMMsg(IMdata, true);
                }
            }
        }

        public void OnGetConfInfo(Conf conf)
        {
            // Only the first non-null conference is accepted; later calls are ignored once one is
            // set.
            if(conf!=null&&m_currentConf == null)
            {
                m_currentConf = conf;

                // The creator is looked up among linked users, then among not-linked users, and if
                // both fail a user-info request is sent with the conference attached as user data.
                m_confCreater = m_globalParam.userGroupInfo.getUser(m_currentConf.creater.cuUserName);
                if (m_confCreater == null)
                {
                    m_confCreater = m_globalParam.userGroupInfo.FindNotLinkUser(m_currentConf.creater.cuUserName);
                    if (m_confCreater == null)
                    {
                        m_currentConf.m_confUserData = new SelraRix.BVUserData.UserInfoData();
                        m_currentConf.m_confUserData.m_Type = SelraRix.BVUserData.UserInfoType.CONFUSER;
                        m_currentConf.m_confUserData.m_Obj = conf;
                        m_globalParam.userGroupInfo.CmdGetNotLinkUserInfo(m_currentConf.creater.cuUserName, conf.m_confUserData);

                    }
                }

                // If the creator is already speaking when the conference arrives, the label shows
                // it at once instead of waiting for a speak event.
                if (m_currentConf.creater.UserStatus == Conference.User.Status.SPEAKING)
                {
                    SetTextInSpeech();
                }

            }
        }

        public void OnGetUserInfoOfConf(Conf conf, UserGroupInfo.UserInfo userInfo)
        {
            // Accepts the info only for this conference and only when its id equals the creator's
            // cuUserName, so the label can switch from the user name to the display name.
            if (m_currentConf != null && conf != null && userInfo != null && m_currentConf.id.Equals(conf.id) && m_currentConf.creater.cuUserName.Equals(userInfo.id))
            {
                m_confCreater = userInfo;
                if (m_currentConf.creater.UserStatus == Conference.User.Status.SPEAKING)
                {
                    SetTextInSpeech();
                }
            }
        }

        public void OnDeleteConf(Conf conf)
        {
            if (m_currentConf != null && conf != null && m_currentConf.id.Equals(conf.id))
            {
                string strClose = MultiLanguage.ConvertString("FormBeGeneralCall", "strGeneralCallClose", "全呼关闭");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strClose), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_INFO);

                // Listened conferences are resumed before the dialog is told the conference was
                // deleted and the form closes.
                ReturnListenConf();

                if (m_dialogReceived != null)
                {
                    m_dialogReceived.onConfDeleted();
                }
                this.Close();
            }
        }

        private void ReturnListenConf()
        {
            if (m_listenConfList != null)
            {
                foreach (Conf conf in m_listenConfList)
                {
                    if (conf.status == Conference.Conf.Status.Started)
                    {
                        m_globalParam.conference.returnConference(conf);
                    }
                }
            }
        }

        public void OnStartOrEndSpeak(Conference.User user,int submethod)
        {
            // Events are ignored with no default session or before a conference has been set.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null)
            {
                return;
            }

            // The conference id is matched ignoring case, and the user must be the creator object
            // itself (reference equality), not merely an equal user.
            if (m_currentConf != null && user != null && user.parent != null && m_currentConf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase) && m_currentConf.creater == user)
            {
                switch (submethod)
                {
                    case (int)SelraRix.BV5208Protocol.GARNEMEX_SUBMETHOD_CONF_SPEAK_REQUEST:
                        SetTextInSpeech();
                        break;
                    case (int)SelraRix.BV5208Protocol.GARNEMEX_SUBMETHOD_CONF_SPEAK_RELEASE:
                        labelTipText.Text = MultiLanguage.ConvertString("FormBeGeneralCall", "strWaitingSpeak", "等待发言");
                        break;
                    case (int)SelraRix.BV5208Protocol.GARNEMEX_SUBMETHOD_CONF_TERMINAL_LOGOUT:
                        // A terminal logout resets the label the same way a speak release does.
                        labelTipText.Text = MultiLanguage.ConvertString("FormBeGeneralCall", "strWaitingSpeak", "等待发言");
                        break;
                }
            }
        }

        /// <summary>
        /// 由于无法掌握转发权,CU前来接收全呼时,
        /// 服务器会收到CU登出会议的通知不会下发给监看端(CU只收到服务器的确认),
        /// 但服务器会先会无条件把发言权转给监看平台。
        /// 再经过几秒的心跳失败时间后,
        /// 服务器把发言权限转回刚登出的CU则插入下发CU登出命令到监看平台。
        /// 在此通过前来接收的CU登出命令来处理登出后返回全呼页面
        /// </summary>
        /// <param name="conf"></param>
        /// <param name="partInfo"></param>
        /// <param name="submethod"></param>
        public void OnConfUserLoginOut(Conf conf, SelraRix.GARNEMEX_Conf_Participator_Info partInfo, int submethod)
        {
            if (m_currentConf != null && conf != null && m_currentConf.id.Equals(conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                User confPartUser = m_globalParam.conference.onGetUserInfo(conf, partInfo);
                if (confPartUser != null && m_currentConf.creater != null && confPartUser == m_currentConf.creater)
                {
                    // Any status below LOGGED_IN counts as logged out; the form leaves the
                    // conference and then reuses OnDeleteConf for the message, the return to
                    // listened conferences and closing.
                    if (partInfo.iStatus < (int)Conference.User.Status.LOGGED_IN)//if CU is logout
                    {
                        m_globalParam.conference.leaveConference(m_currentConf);
                        OnDeleteConf(m_currentConf);
                    }
                }
            }
        }

        private void SetTextInSpeech()
        {
            string strCreater = "";
            if (m_confCreater == null)
            {
                strCreater = m_currentConf.creater.cuUserName;
            }
            else
            {
                strCreater = m_confCreater.Name;
            }
            this.labelTipText.Text = strCreater + MultiLanguage.ConvertString("FormBeGeneralCall", "strInSpeech", " 发言中");
        }

        private void SetLabelTipTextCentered()
        {
            // Uses the outer form width; for example a Width of 640 and a label width of 72 gives
            // Left = (640 - 72) / 2 = 284.
            this.labelTipText.Left = (this.Width - this.labelTipText.Width) / 2;
        }

        private void FormBeGeneralCall_Load(object sender, EventArgs e)
        {
            // The language text is set before centring, because the auto-sized label's width
            // depends on its text.
            ChangeLanguage();
            SetLabelTipTextCentered();
        }

        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            this.labelTipText.Text = MultiLanguage.ConvertString("FormBeGeneralCall", "strWaitingSpeak", "等待发言");

            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// The label is AutoSize, so every text change that alters its width re-centres it here.
        /// </summary>
        private void labelTipText_SizeChanged(object sender, EventArgs e)
        {
            SetLabelTipTextCentered();
        }

        /// <summary>
        /// Unlike OnDeleteConf, no message is shown and listened conferences are not resumed; only
        /// the dialog is notified before closing.
        /// </summary>
        public void onSessionDisconnect()
        {
            if (m_dialogReceived != null)
            {
                m_dialogReceived.onConfDeleted();
            }
            this.Close();
        }

    }
}
