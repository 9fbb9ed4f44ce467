/*
 * Shows a conference-dispatch window built around a DispatchLayout control and keeps it in step
 * with one native conference. CreateConfAndStart stores the wanted user ids, asks the SDK to
 * create a conference with a GUID name, then shows the window modally. The conference itself
 * arrives later through onCreateConf, which stores it in m_conf, adds the stored users, passes it
 * to the layout and may start it. Later callbacks for messages, users and conference info reach
 * the layout only when their conference id matches m_conf, compared case-insensitively.
 * dispitchHide clears m_conf, hides the window and resets the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    public partial class DispitchWindow : Form
    {
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// The conference this window is showing. It is null when none is active, and each
        /// per-conference callback checks it before forwarding.
        /// </summary>
        Conference.Conf m_conf = null;

        bool isInit = false; //是否已经初始化pane
        /// <summary>
        /// Filled by createConf so that onCreateConf can add these users once the conference
        /// exists.
        /// </summary>
        string[] m_puidlist; //等待添加的用户
        /// <summary>
        /// Replaced by onGetOnlineUserList and passed along when the stored users are added to a
        /// new conference.
        /// </summary>
        System.Collections.ArrayList m_OnlineUserList;//在线用户列表

        public DispitchWindow(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;

            InitializeComponent();
        }

        private void showAndInit()
        {
            if (!isInit)
            {
                dispatchLayout1.init(m_globalParam);
            }
        }

        /// <summary>
        /// 创建并启动会议
        /// </summary>
        internal void CreateConfAndStart(List<String> puidlist)
        {
            // A call made while the window is already visible is ignored, so only one creation
            // request is made per showing.
            if (Visible)
            {
                return;
            }
            showAndInit();
            // Creation finishes asynchronously: the result comes back through onCreateConf, while
            // ShowDialog below blocks until the window is hidden.
            createConf(puidlist);
            //在会议建立后启动会议
            ShowDialog();
        }

        /// <summary>
        /// 创建会议
        /// </summary>
        /// <param name="puidlist">会议中添加的用户</param>
        int createConf(List<String> puidlist)
        {
            // The ids are copied before the session check, so they are kept even when the method
            // returns early.
            m_puidlist = new string[puidlist.Count];
            puidlist.CopyTo(m_puidlist);
            if (m_globalParam.garnemexSession.DefaultSession == null || !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return -1;
            }
            // A new GUID string gives each conference a distinct name.
            string confName = Guid.NewGuid().ToString();
            SelraRix.GARNEMEX_Conf_BaseInfo createParam = new SelraRix.GARNEMEX_Conf_BaseInfo();
            createParam.szName = confName;
            createParam.iMode = 129;
            createParam.iTimeOut = 7200;
            // The SDK call takes a pointer, so the struct is marshalled into unmanaged memory
            // first.
            IntPtr createParamPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(createParam));
            System.Runtime.InteropServices.Marshal.StructureToPtr(createParam, createParamPtr, false);

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfCreate(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id), createParamPtr)))
            {
            }
            else
            {
                // On failure the marshalled buffer is released here.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(createParamPtr);
            }
            // Both paths return -1, and CreateConfAndStart does not read the value.
            return -1;
        }

        private void DispitchWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close turns it into a hide, so the same form object can be shown
            // again.
            e.Cancel = true;
            Visible = false;
            // Local state is reset here only when deleteConference returns false. Otherwise m_conf
            // stays set until a later onDeleteConf arrives.
            if (m_conf != null && !m_globalParam.conference.deleteConference(m_conf.id, Conference.EExitStyle.DELETE))
            {
                m_conf = null;
                dispitchHide();
                isInit = false;
            }
        }

        internal void onCreateConf(Conference.Conf conf)
        {
            // A null conference, or one whose timeout is not positive, is ignored.
            if (conf != null && conf.iTimeOut > 0)
            {
                m_conf = conf;
                //加入会议
                if (m_puidlist != null && m_puidlist.Length > 0)
                {
                    // Uses the ids saved by createConf and the latest online list.
                    FormConfAddUser.addConfUserToDispitch(m_globalParam, conf, m_puidlist, m_OnlineUserList);
                }
                dispatchLayout1.onCreateConf(conf);
                // The start request is sent only when iStatus is 0.
                if (conf.iStatus == 0)
                {
                    BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(conf.id));
                }
            }
        }

        internal void onGetConfInfo(Conference.Conf conf)
        {
            if (conf.iTimeOut > 0)
            {
                // m_conf is set first, so the id check inside displayAConference passes for this
                // conference.
                m_conf = conf;
                displayAConference(conf);
            }
        }

        internal void onGetIMMsg(IMMsgData IMdata)
        {
            if (m_conf != null && m_conf.id == IMdata.targetId)
            {
                dispatchLayout1.onGetIMMsg(IMdata);
            }
        }
        /// <summary>
        /// 获取会议内呼入对话指针，接收通话数据，处理声音数据
        /// </summary>
        public ConferenceDialogReceived GetConferenceDialogReceived()
        {
            if (dispatchLayout1 != null)
            {
                return dispatchLayout1.GetConferenceDialogReceived();
            }

            return null;
        }

        internal void onDeleteConf(string id)
        {
            // Ids are compared ignoring case under the current culture, as in the other id checks.
            if (m_conf != null && m_conf.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
            {
                dispitchHide();
            }
        }

        internal void onUserJointed(Conference.User user)
        {
            if (m_conf != null && user.parent.id.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                dispatchLayout1.onUserJointed(user);
            }
        }

        internal void onDeleteUser(String confId, SelraRix.GARNEMEX_Conf_Participator_Info partInfo)
        {

            if (m_conf != null && confId.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                dispatchLayout1.onDeleteUser(partInfo);
            }
        }

        internal void onMonUser(Conference.User user, int submethod)
        {
            if (m_conf != null && user.parent.id.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                dispatchLayout1.onModUser(user, submethod);
            }
        }

        internal void displayAConference(Conference.Conf conf)
        {
            if (m_conf != null && conf.id.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                dispatchLayout1.displayAConference(conf);
            }
        }

        internal void onSessionDisconnect()
        {
            dispitchHide();
        }

        private void DispitchWindow_Shown(object sender, EventArgs e)
        {
            changeLanguage();
            //修改语言
            dispatchLayout1.ChangeLanguage();
        }

        private void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
        }


        //会议有关
        private void dispitchHide()
        {
            if (m_conf != null)
            {
                m_conf = null;
            }
            if (Visible)
            {
                // Hiding the window also ends the ShowDialog call in CreateConfAndStart.
                Hide();
            }
            if (dispatchLayout1 != null)
            {
                dispatchLayout1.onSessionDisconnect();
            }
        }

        public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            // If the caller passes the same ArrayList instance that is already stored, Clear
            // empties it before it is stored and forwarded. A null userList leaves the old list in
            // place, but empty.
            if (m_OnlineUserList != null)
            {
                m_OnlineUserList.Clear();
            }
            if (userList != null)
            {
                m_OnlineUserList = userList;
            }
            if (dispatchLayout1 != null)
            {
                // The layout receives the list as given, even when it is null.
                dispatchLayout1.onGetOnlineUserList(userList);
            }
        }
    }
}
