/*
 * Runs a modal "general call" dialog: it asks the SDK to create a conference, and when that
 * arrives it fetches online users and adds them as participants. It then starts the conference and
 * lets the current user start or end speaking through a single button. Control moves through SDK
 * callbacks in a fixed chain: CreateConfAndStart → onCreateConf → GetOnlineUserList →
 * onGetOnlineUserList → ConferenceStart → onConferenceStart. State shared across those callbacks
 * lives in the instance fields. Closing the window only hides it after deleting the conference, so
 * the same instance is reused.
 */
using System;

using System.Collections;
using System.Linq;


using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using SelraRix;
using static EvneTra.Conference;

namespace EvneTra
{
    public partial class FormGeneralCall : Form
    {
        MonitorGlobalParam m_globalParam;
        Conf m_currentConf;
        /// <summary>
        /// Conferences handed in by the caller; on close, those still Started are returned through
        /// ReturnListenConf.
        /// </summary>
        ArrayList m_listenConfList;
        /// <summary>
        /// False means the next online-user-list response will be processed; set true once it has
        /// been handled so later responses are ignored.
        /// </summary>
        bool m_HasSendGetOnlineUserListCmd;
        Timer sendStartSpeakClock;   
        bool _isSendAlready;
        /// <summary>
        /// 1 when the next click requests to start speaking, 0 when it requests to end; passed
        /// straight to the SDK speak call.
        /// </summary>
        int m_StartOrSpeak;
        public FormGeneralCall(MonitorGlobalParam globalParam)
        {
            this.InitializeComponent();
            this.m_globalParam = globalParam;
            // The timer must exist before any click, because the isSendAlready setter starts it.
            initialSendStartSpeak();
            m_HasSendGetOnlineUserListCmd = false;           
        }

        private void Initial()
        {
            btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_StartSpeak;
        }


        /// <summary>
        /// Index 0 is the OK image and index 1 the error image, in the order they are added.
        /// </summary>
        private void inialListViewImageList()
        {
            listViewGeneralCall.SmallImageList = new ImageList();
            listViewGeneralCall.SmallImageList.Images.Add(global::EvneTra.Properties.Resources.PropagandaOk);
            listViewGeneralCall.SmallImageList.Images.Add(global::EvneTra.Properties.Resources.PropagandaError);

        }

        public void CreateConfAndStart(ArrayList listenConfList)
        {
            m_listenConfList = listenConfList;
            this.createConference();
            this.displayTheControl();
        }
        public void displayTheControl()
        {
            m_StartOrSpeak = 1;
            btn_StartOrEndGeneralCall.Enabled = false;
            btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_StartSpeak;
            // ShowDialog blocks until the dialog ends, so the tooltip and window-state lines below
            // run only after it returns.
            this.ShowDialog();
            toolTipGeneralCall.SetToolTip(this.btn_StartOrEndGeneralCall, strStartSpeak);
            this.WindowState = FormWindowState.Normal;
            this.Focus();
        }
        /// <summary>
        /// Returns true only when the create request was accepted; the conference object itself
        /// arrives later through onCreateConf.
        /// </summary>
        public bool createConference()
        {
            // No session, or a session whose status is false, means nothing is sent.
            if (m_globalParam.garnemexSession.DefaultSession == null || !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return false;
            }

            IntPtr lpConfBaseinfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
            GARNEMEX_Conf_BaseInfo confBaseInfo = new GARNEMEX_Conf_BaseInfo();
            // For a user named X this gives "(X)" followed by the time as yyyy_MM_dd_hh_mm_ss_ffff
            // (12-hour clock), so repeated calls produce distinct names.
            confBaseInfo.szName = "(" + m_globalParam.currentUser.Name + ")" + DateTime.Now.ToString("yyyy_MM_dd_hh_mm_ss_ffff");
            confBaseInfo.iMode = 2;
            confBaseInfo.szPassword = "";
            confBaseInfo.iTimeOut = 7200;
            Marshal.StructureToPtr(confBaseInfo, lpConfBaseinfo, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfCreate(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id), lpConfBaseinfo)))
            {
                Marshal.FreeHGlobal(lpConfBaseinfo);
                return false;
            }
            return true;
        }

        public void onCreateConf(Conf conf)
        {
            // Only a conference with a positive iTimeOut is adopted; anything else leaves the
            // dialog without a conference.
            if (conf != null && conf.iTimeOut > 0)
            {
                m_currentConf = conf;
                this.GetOnlineUserList();
            }
        }
        public void GetOnlineUserList()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }            
            // Clearing the flag only after a successful send arms onGetOnlineUserList to handle
            // exactly the next response.
            m_HasSendGetOnlineUserListCmd = false;
        }
        public void onGetOnlineUserList(ArrayList onlineUserlist)
        {          
            // The guard makes participants be added and the conference started once per request,
            // even if several list responses arrive.
            if (!m_HasSendGetOnlineUserListCmd)
            {
                m_HasSendGetOnlineUserListCmd = true;             
                ConfAddParticipator(onlineUserlist);
                this.ConferenceStart();           
            }
        }

        /// <summary>
        /// Matches the account against cuUserName of each user already in the conference; with no
        /// conference it reports false.
        /// </summary>
        private bool ConfParticipatorIsExist(string userAccount)
        {
            if (m_currentConf == null)
            {
                return false;
            }
            foreach (User user in m_currentConf.userList)
            {
                if (user.cuUserName.Equals(userAccount))
                {
                    return true;
                }
            }
            return false;
        }
        private void ConfAddParticipator(ArrayList onlineUserlist)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null)
            {
                return;
            }

            ArrayList addParticipatorList = new ArrayList();
            GARNEMEX_Conf_Participator_Info participatorInfo;
            foreach (GARNEMEX_UCFG_User_Online userInfo in onlineUserlist)
            {
                // Only devices whose ID begins with CU_ or UA_ are invited, and users already in
                // the conference are skipped, so no one is added twice.
                if (userInfo.szDevID.StartsWith("CU_") || userInfo.szDevID.StartsWith("UA_"))
                {
                    if (!ConfParticipatorIsExist(userInfo.sUserId))
                    {
                        participatorInfo = new GARNEMEX_Conf_Participator_Info();
                        participatorInfo.szID = userInfo.szDevID;
                        participatorInfo.szAddr = userInfo.szAddr;
                        participatorInfo.szUserName = userInfo.sUserId;
                        participatorInfo.iApplierID = userInfo.iApplierID;
                        participatorInfo.iStatus = -1;
                        participatorInfo.iAllowedMediaDir = 8;
                        participatorInfo.iVolume = 128;

                        addParticipatorList.Add(participatorInfo);
                    }
                }
            }
            string msg;
            // When no one qualifies, the user sees a message and no native memory is allocated.
            if (addParticipatorList.Count == 0)
            {
                msg = MultiLanguage.ConvertString("FormGeneralCall", "No_Online_User", "当前没有可邀请的在线用户");
                CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return;
            }
            // The participators are written back to back into one block: for 3 entries the block
            // is 3 × SizeOf bytes and lpConfPart advances by SizeOf after each write.
            IntPtr lpConfList = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)) * addParticipatorList.Count);

            IntPtr lpConfPart = lpConfList;
            foreach (GARNEMEX_Conf_Participator_Info conf in addParticipatorList)
            {
                Marshal.StructureToPtr(conf, lpConfPart, false);
                lpConfPart += Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
            }

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfAddParticipator(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentConf.id), lpConfList, addParticipatorList.Count)))
            {
                Marshal.FreeHGlobal(lpConfList);
            }
        }

        private void ConferenceStart()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Start is sent only while the conference status is 0; any other status leaves it
            // alone.
            if (m_currentConf != null && m_currentConf.iStatus == 0)
            {//会议创建
                BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }
        public void onConferenceStart(Conf conf)
        {
            // Conference IDs are compared case-insensitively here; the speak button stays disabled
            // until this matches.
            if (m_currentConf != null && m_currentConf.id.Equals(conf.id, StringComparison.CurrentCultureIgnoreCase))
            {//会议开始
                btn_StartOrEndGeneralCall.Enabled = true;
            }
        }

        public void OnUserLoginOrLogout(GARNEMEX_Event_Source source)
        {
            // Events are ignored unless both IDs are non-empty, the event type is 20480, the
            // device is a CU_ or UA_ one, and a conference is active.
            if (source.szID.Length <= 0 || source.szDevID.Length <= 0)
            {
                return;
            }
            else if (source.iEventType != 20480)
            {
                return;
            }

            if (!source.szDevID.StartsWith("CU_") && !source.szDevID.StartsWith("UA_"))
            {//不是CU设备，返回
                return;
            }
            
            if (m_currentConf != null)
            {
                if (this.ConfParticipatorIsExist(source.szID))
                {
                    return;
                }
                // The event source is wrapped as a one-element online-user list so the same add
                // path and its filters are reused; no address is known, so it is left empty.
                ArrayList onlineUsers = new ArrayList();
                GARNEMEX_UCFG_User_Online user;
                user = new GARNEMEX_UCFG_User_Online();
                user.sUserId = source.szID;
                user.szDevID = source.szDevID;
                user.iApplierID = source.iValue;
                user.szAddr = "";
                onlineUsers.Add(user);
                this.ConfAddParticipator(onlineUsers);
            }
        }

        public void OnConfUserLoginOut(Conf conf, GARNEMEX_Conf_Participator_Info partInfo)
        {
            if (m_currentConf != null)
            {
                // This comparison is case-sensitive, unlike onConferenceStart and OndeleteConf;
                // only participants with iStatus greater than 0 are re-invited, using operation
                // code 140817.
                if (conf != null && m_currentConf.id.Equals(conf.id) && partInfo.iStatus > 0)
                {//调度员重新邀请退会人员
                    if (m_globalParam.garnemexSession.DefaultSession == null)
                    {
                        return;
                    }
                    IntPtr LpInvite = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Invite)));
                    Marshal.StructureToPtr(new GARNEMEX_Conf_Participator_Invite
                    {
                        szID = partInfo.szID,
                        szUserName = partInfo.szUserName,
                        iPID = partInfo.iPID
                    }, LpInvite, false);

                    if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_InviteJionOrShiftOutConf(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(conf.id), LpInvite, 140817)))
                    {
                        Marshal.FreeHGlobal(LpInvite);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true when there is no conference or its deletion succeeded, false only when
        /// deletion fails.
        /// </summary>
        public bool deleteConference()
        {
            if (m_currentConf != null)
            {
                if (!m_globalParam.conference.deleteConference(m_currentConf.id, EExitStyle.DELETE))
                {
                    return false;
                }
            }
            return true;
        }
        public void OndeleteConf(Conf conf)
        {
            if (m_currentConf !=null && m_currentConf.id.Equals(conf.id, StringComparison.CurrentCultureIgnoreCase))
            {//会议删除
                FormHide();
            }
        }

        /// <summary>
        /// Resets every piece of per-conference state so a later CreateConfAndStart starts from a
        /// clean slate and the next click requests to start speaking.
        /// </summary>
        private void FormHide()
        {
            m_currentConf = null;
            this.Visible = false;
            m_StartOrSpeak = 1;//上来就调开始发言
            m_HasSendGetOnlineUserListCmd = false;
            m_listenConfList = null;
        }

        private void initialSendStartSpeak()
        {
            sendStartSpeakClock = new System.Windows.Forms.Timer();
            // After each speak request the button stays disabled for 1500 ms, then the Tick
            // handler re-enables it.
            sendStartSpeakClock.Interval = 1500;
            sendStartSpeakClock.Tick += new System.EventHandler(sendStartSpeakClock_Tick);
        }

        private void sendStartSpeakClock_Tick(System.Object sender, System.EventArgs e)
        {
            // Stopping first makes the timer fire once per request instead of repeating.
            sendStartSpeakClock.Stop();
            isSendAlready = false;
            btn_StartOrEndGeneralCall.Enabled = true;
        }

        /// <summary>
        /// Setting true disables the button and starts the timer; setting false (from Tick)
        /// re-enables it.
        /// </summary>
        private bool isSendAlready
        {
            get
            {
                return _isSendAlready;
            }
            set
            {
                _isSendAlready = value;

                btn_StartOrEndGeneralCall.Enabled = !value;//设置按钮enable和disable
                if (value)
                {
                    // 启动 1.5s 计时，再恢复开始发言按钮功能
                    this.sendStartSpeakClock.Start();
                }
            }
        }

        private void startOrEndSpeak()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null)
            {
                return;
            }


            // The request is made on behalf of the conference creator, taking applier ID, PID, ID
            // and user name from m_currentConf.creater.
            GARNEMEX_Conf_Participator_Info participatorInfo = new GARNEMEX_Conf_Participator_Info();
            participatorInfo.iApplierID = m_currentConf.creater.applyID;
            participatorInfo.iPID = m_currentConf.creater.PID;
            participatorInfo.szID = m_currentConf.creater.id;
            participatorInfo.szUserName = m_currentConf.creater.cuUserName;
            IntPtr lpInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participatorInfo, lpInfo, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentConf.id), lpInfo, m_StartOrSpeak)))
            {
                Marshal.FreeHGlobal(lpInfo);
            }
            // The button is locked for 1.5 s whether or not the SDK call succeeded.
            isSendAlready = true;
        }
        //点击发言   开始按钮 和 结束按钮 是同一个按钮， 图标不同                       
        private void btn_StartOrEndGeneralCall_Click(object sender, EventArgs e)
        {
            startOrEndSpeak();//根据当前的状态 发送 开始发言 / 结束发言的 信令               
        }
        public void OnStartOrEndSpeak(User user, int submethod)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Looks up the current user's entry in the conference by session cuId, user id and
            // applyId.
            User info = m_globalParam.conference.getUser(m_currentConf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
            // The object casts force a reference comparison, so only the exact User instance from
            // the conference matches.
            if ((object)info == (object)user)
            {//开始发言或结束发言
                // 140811 switches to the end-speak icon and tooltip; 140812 or 140808 switch back
                // to start; any other submethod changes nothing.
                if (submethod == 140811)
                {
                    btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_EndSpeak;
                    toolTipGeneralCall.SetToolTip(this.btn_StartOrEndGeneralCall, strEndSpeak);
                    m_StartOrSpeak = 0;//当前是发言状态，点击结束发言   
                }
                else if (submethod == 140812 || submethod == 140808)
                {//结束发言
                    btn_StartOrEndGeneralCall.Image = global::EvneTra.Properties.Resources.GeneralCall_StartSpeak;
                    toolTipGeneralCall.SetToolTip(this.btn_StartOrEndGeneralCall, strStartSpeak);
                    m_StartOrSpeak = 1;//当前是非发言状态， 点击开始发言，
                }
            }
        }
        public void onSessionDisconnect()
        {
            FormHide();
        }
      
        /// <summary>
        /// The tooltip strings are empty until this Load handler fills them through ChangeLanguage.
        /// </summary>
        private void FormGeneralCall_Load(object sender, EventArgs e)
        {
            ChangeLanguage();

        }
        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            strStartSpeak = MultiLanguage.ConvertString("FormGeneralCall", "strStartSpeak", "开始发言");
            strEndSpeak = MultiLanguage.ConvertString("FormGeneralCall", "strEndSpeak", "结束发言");

            MultiLanguage.ChangeFont(this);

        }

        private void FormGeneralCall_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the form alive for reuse; it is hidden instead.
            e.Cancel = true;
            // Order matters: deletion and returning need m_currentConf and m_listenConfList, which
            // FormHide clears to null.
            this.deleteConference();
            this.ReturnListenConf();
            FormHide();
        }

        private void ReturnListenConf()
        {//关闭会议发言窗口时，全呼的会议以及被监听的会议退会
            if (m_listenConfList != null)
            {
                foreach (Conf conf in m_listenConfList)
                {
                    // Only conferences still in the Started state are returned; others are
                    // skipped.
                    if (conf.status == Conf.Status.Started)
                    {
                        m_globalParam.conference.returnConference(conf);
                    }
                }
            }
        }
    }
}
