/*
 * Runs a modal window that creates a shared conference, invites eligible online users to it and
 * passes conference events on to its embedded layout control. CreateConfAndStart stores the listen
 * and online-user lists, asks the SDK to create the conference and then shows the window modally.
 * The created conference arrives later through onCreateConf, which stores it in m_currentConf,
 * adds the participators and starts it. Most event handlers forward to the layout only when the
 * event's conference id matches m_currentConf. Closing the window deletes the conference, returns
 * the started listen conferences and clears the shared state through FormHide.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using SelraRix;
using static EvneTra.Conference;


namespace EvneTra
{
    public partial class GeneralCallWindow : Form
    {
        /// <summary>
        /// Shared monitor state supplying the SDK handle, the default session, the current user and
        /// the conference manager used for delete and return calls.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Null until onCreateConf accepts a conference and again after FormHide, and every handler
        /// checks it before acting, so events arriving with no conference open are dropped.
        /// </summary>
        private Conf m_currentConf;             //会议
        /// <summary>
        /// Set by CreateConfAndStart and cleared by FormHide; ReturnListenConf reads it when the
        /// window closes.
        /// </summary>
        private ArrayList m_listenConfList;
        /// <summary>
        /// Kept only so onCreateConf can invite these users once the conference exists.
        /// </summary>
        private ArrayList m_onlineUserlist;

        public GeneralCallWindow(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            // Hands the same global state to the layout control so both work against the same
            // session.
            m_ucGeneralCallLayout.GetGlobalParam(m_globalParam);
        }

        public void CreateConfAndStart(ArrayList listenConfList, ArrayList onlineUserlist)
        {
            // Both lists are stored before the creation request because onCreateConf and
            // ReturnListenConf read them later.
            m_listenConfList = listenConfList;
            m_onlineUserlist = onlineUserlist;
            //创建会议
            createConference();
            // The window is shown even when createConference returns false, because its result is
            // not checked.
            displayTheControl();
        }

        public void displayTheControl()
        {
            m_ucGeneralCallLayout.displayTheControl();
            // ShowDialog blocks until the modal run ends, so the two lines below run only after
            // the window has been closed or hidden.
            ShowDialog();
            this.WindowState = FormWindowState.Normal;
            this.Focus();
        }

        /// <summary>
        /// 创建会议
        /// </summary>
        /// <returns></returns>
        public bool createConference()
        {
            // Without a default session whose status is set there is no session to send the
            // request on, so nothing is created.
            if (m_globalParam.garnemexSession.DefaultSession == null || !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return false;
            }

            ///创建会议
            IntPtr createConfStructInPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));

            GARNEMEX_Conf_BaseInfo confBaseInfo = new GARNEMEX_Conf_BaseInfo();
            // The name is the current user's name followed by the date and time; "hh" is a 12-hour
            // clock, so 2 AM and 2 PM give the same digits.
            confBaseInfo.szName = m_globalParam.currentUser.Name + "_" + DateTime.Now.ToString("yyyyMMdd_hhmmss");
            confBaseInfo.iMode = 2;         //共享会议
            confBaseInfo.szPassword = "";
            confBaseInfo.iTimeOut = 7200;

            // Copies the managed struct into the native buffer; the SDK reads the conference
            // details from that pointer and not from the struct.
            Marshal.StructureToPtr(confBaseInfo, createConfStructInPtr, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfCreate(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id),
                createConfStructInPtr)))
            {
                Marshal.FreeHGlobal(createConfStructInPtr);
                return false;
            }
            // True only means the request was accepted; m_currentConf stays null until
            // onCreateConf receives the conference.
            return true;
        }

        /// <summary>
        /// 创建会议的回调函数
        /// </summary>
        /// <param name="conf"></param>
        public void onCreateConf(Conf conf)
        {
            // A null conference or one whose iTimeOut is not positive is ignored, leaving
            // m_currentConf unset and nothing started.
            if (conf != null && conf.iTimeOut > 0)
            {
                m_currentConf = conf;
                // Participators are added before ConferenceStart, while the conference still has
                // the Created status that ConferenceStart requires.
                ConfAddParticipator(m_onlineUserlist);

                m_ucGeneralCallLayout.onCreateConf(m_currentConf);

                ConferenceStart();
            }
        }

        public void onGetOnlineUserList(ArrayList list)
        {
            m_ucGeneralCallLayout.onGetOnlineUserList(list);
        }

        private bool ConfParticipatorIsExist(string userAccount)
        {
            if (m_currentConf == null)
            {
                return false;
            }

            // Uses a case-sensitive comparison of cuUserName with the account, so accounts
            // differing only in letter case count as different users.
            foreach (User user in m_currentConf.userList)
            {
                if (user.cuUserName.Equals(userAccount))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 会议增加用户
        /// </summary>
        /// <param name="onlineUserlist"></param>
        private void ConfAddParticipator(ArrayList onlineUserlist)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null)
            {
                return;
            }
            ArrayList arrayList = new ArrayList();

            // Each list element must be a GARNEMEX_UCFG_User_Online; the foreach cast throws on
            // any other element type.
            foreach (GARNEMEX_UCFG_User_Online user in onlineUserlist)
            {
                // Only users whose device id has one of these two prefixes are invited, and users
                // already in the conference are skipped. For example, of three online users where
                // one has another prefix and one is already present, one participator is sent.
                if (user.szDevID.StartsWith("CU_") || user.szDevID.StartsWith("UA_"))
                {
                    if (ConfParticipatorIsExist(user.sUserId))
                    {
                        continue;
                    }

                    GARNEMEX_Conf_Participator_Info info = default(GARNEMEX_Conf_Participator_Info);
                    info.szID = user.szDevID;
                    info.szAddr = user.szAddr;
                    info.szUserName = user.sUserId;
                    info.iApplierID = user.iApplierID;
                    info.iStatus = -1;//未加入会议
                    info.iAllowedMediaDir = 8;  //禁止发送音视频
                    info.iVolume = 128;
                    arrayList.Add(info);
                }
            }

            // When nothing is left to invite, the user is told and no native buffer is allocated.
            if (arrayList.Count == 0)
            {
                String strMsg = MultiLanguage.ConvertString("", "", "没有可邀请的用户");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            // One block holds all participators back to back; its size is the struct size times
            // the count passed to the SDK below.
            IntPtr partInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)) * arrayList.Count);
            IntPtr p = partInfo;
            foreach (GARNEMEX_Conf_Participator_Info o in arrayList)
            {
                Marshal.StructureToPtr(o, p, false);
                // Advancing by exactly one struct size keeps each entry at the offset the SDK
                // expects for an array of arrayList.Count structs.
                p += Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
            }

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfAddParticipator(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                partInfo,
                arrayList.Count)))
            {
                Marshal.FreeHGlobal(partInfo);
            }
        }

        /// <summary>
        /// 会议开始
        /// </summary>
        private void ConferenceStart()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // The start request is sent only while the conference is in the Created state;
            // otherwise the call does nothing.
            if (m_currentConf != null && m_currentConf.iStatus == (int)Conf.Status.Created)
            {
                BVSDKAdapter.ManagedLayer_ConfStart(
                    m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }

        public void displayAConference( Conf conf)
        {
            // Matches ids case-insensitively with current-culture rules, whereas several handlers
            // below use a case-sensitive Equals.
            if (m_currentConf != null && conf != null && m_currentConf.id.Equals(conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                m_ucGeneralCallLayout.displayAConference(conf);
            }
        }

        public void OnUserLoginOrLogout(GARNEMEX_Event_Source source)
        {
            // Acts only on flush-state events with non-empty ids from a device whose id has one of
            // the two invitable prefixes.
            if (source.szID.Length > 0 && source.szDevID.Length > 0
                && source.iEventType == (int)GARNEMEX_Event_Type.Garnemex_EventType_SC_FLushState && (source.szDevID.StartsWith("CU_") || source.szDevID.StartsWith("UA_")))
            {
                if (m_currentConf != null)//在线
                {
                    if (ConfParticipatorIsExist(source.szID))
                    {
                        return;
                    }

                    // Wraps the event in a one-element online-user list with an empty address so
                    // it can reuse ConfAddParticipator; the event's iValue becomes the applier id.
                    ArrayList arrayList = new ArrayList();
                    GARNEMEX_UCFG_User_Online user = default(GARNEMEX_UCFG_User_Online);
                    user.sUserId = source.szID;
                    user.szDevID = source.szDevID;
                    user.iApplierID = source.iValue;
                    user.szAddr = "";
                    arrayList.Add(user);

                    ConfAddParticipator(arrayList);
                }
            }
        }

        public void OnConfUserLoginOut(Conf conf, GARNEMEX_Conf_Participator_Info partInfo, int submethod, int iOldParticipatorStatus)
        {
            if (m_currentConf != null && conf != null && m_currentConf.id.Equals(conf.id))
            {
                m_ucGeneralCallLayout.OnConfUserLoginOut(partInfo, submethod, iOldParticipatorStatus);
            }
        }

        public bool deleteConference()
        {
            if (m_currentConf != null)
            {
                // Returns false only when the delete call fails; with no current conference there
                // is nothing to delete and the method reports success.
                if (!m_globalParam.conference.deleteConference(m_currentConf.id, Conference.EExitStyle.DELETE))
                {
                    return false;
                }
            }
            return true;
        }

        public void OndeleteConf(string confId)
        {
            // A null or empty id is ignored, and a matching id hides the window as if the session
            // had ended.
            if (m_currentConf != null && confId != null && !confId.Equals(""))
            {
                if (m_currentConf.id.Equals(confId, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    FormHide();
                }
            }
        }

        private void FormHide()
        {
            m_ucGeneralCallLayout.FormHide();
            m_ucGeneralCallLayout.onSessionDisconnect();
            // Clearing the conference first makes later events for it fall through the id checks
            // in every handler.
            m_currentConf = null;
            // The window is shown modally: its dialog result ends the modal run (hiding it left
            // Mono's other windows disabled).
            DialogResult = DialogResult.Cancel;
            // Clearing the lists here is why ReturnListenConf has to run before FormHide when the
            // window closes.
            m_listenConfList = null;
            m_onlineUserlist = null;
        }

        public void OnStartOrEndSpeak(User user, int submethod)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (m_currentConf != null && user != null && user.parent != null && m_currentConf.id.Equals(user.parent.id))
            {
                m_ucGeneralCallLayout.OnStartOrEndSpeak(user, submethod);
            }
        }

        public void onConfAddParticipatorBeAgreeOrRefuse(string confId, GARNEMEX_Conf_Participator_Info info, bool agree)
        {
            if (m_currentConf != null && confId != null && !confId.Equals("") && m_currentConf.id.Equals(confId))
            {
                m_ucGeneralCallLayout.onConfAddParticipatorBeAgreeOrRefuse(info, agree);
            }
        }

        /// <summary>
        /// 会话异常断开
        /// </summary>
        public void onSessionDisconnect()
        {
            // Unlike closing, this path neither deletes the conference nor returns the listen
            // conferences; it only resets the window.
            FormHide();
        }

        private void GeneralCallWindow_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            // Runs on Load so the caption and control texts are converted each time the form is
            // loaded.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void GeneralCallWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A modal form that closes is hidden and reused, not disposed. The conference is
            // deleted first, then ReturnListenConf runs while m_listenConfList is still set,
            // because FormHide clears that list.
            deleteConference();
            ReturnListenConf();
            FormHide();
        }

        private void ReturnListenConf()
        {
            if (m_listenConfList != null)
            {
                foreach (Conf conf in m_listenConfList)
                {
                    // Only conferences with the Started status are handed back; any others in the
                    // list are left as they are.
                    if (conf.status == Conf.Status.Started)
                    {
                        m_globalParam.conference.returnConference(conf);
                    }
                }
            }
        }

        public void onUserJointed(User user)
        {
            // Accepts the user only if it belongs to the current conference, comparing ids
            // case-insensitively.
            if (m_currentConf != null && user != null && user.parent != null
                && user.parent.id.Equals(m_currentConf.id, System.StringComparison.CurrentCultureIgnoreCase))
            {
                m_ucGeneralCallLayout.onUserJointed(user);
            }
        }

        public void onDeleteUser(string confId, GARNEMEX_Conf_Participator_Info partInfo)
        {
            // An empty or null conference id is dropped before the comparison, so no removal
            // reaches the layout.
            if (m_currentConf != null && confId != null && confId != "")
            {
                if(confId.Equals(m_currentConf.id, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    m_ucGeneralCallLayout.onDeleteUser(partInfo);
                }
            }
        }

        public void onMonUser(User user, int submethod)
        {
            if (m_currentConf != null && user != null && user.parent != null)
            {
                if(user.parent.id.Equals(m_currentConf.id, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    // The layout's handler is named onModUser; it receives the user and submethod
                    // unchanged.
                    m_ucGeneralCallLayout.onModUser(user, submethod);
                }
            }
        }
    }
}
