/*
 * Shows one selected conference's member list in an owner-drawn list view beneath a conference
 * control panel, and turns right-click menu and toolbar choices into SDK calls against the default
 * session. displayAConference stores the conference and displayConf rebuilds every row; later
 * notifications (onUserJoint, onModUser, onDeleteUser, onConfDeleted) patch rows in place,
 * matching members by id, account text and PID. Mouse-up and double-click resolve the clicked row
 * back to a Conference.User in m_currentUser, which the member menu handlers then read.
 * Participator commands marshal a GARNEMEX struct into unmanaged memory and pass it with the
 * conference id as UTF-8 bytes, and the start/stop and ringing buttons lock for 1.5 seconds after
 * each send. Load must run first: it installs the admin panel and loads the localized strings that
 * row matching depends on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static SelraRix.CuSession;
using static EvneTra.Conference;
using System.Runtime.InteropServices;
using static SelraRix.NetworkCmdSend;
using SelraRix;

namespace EvneTra
{
    public partial class ConferenceDialogInfo : UserControl
    {

        /// <summary>
        /// List view that paints through an off-screen buffer. The member list is owner-drawn and
        /// repainted with Refresh on each status change, and the buffer keeps those repaints from
        /// flickering.
        /// </summary>
        public class DoubleBufferListView : ListView
        {
            public DoubleBufferListView()
            {
                // DoubleBuffer, OptimizedDoubleBuffer and AllPaintingInWmPaint together make the
                // control paint into a buffer during WM_PAINT only, skipping the separate
                // background erase; UpdateStyles applies the changed styles to the already-created
                // control.
                SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);
                UpdateStyles();
            }
        }
        #region 控件变量
        /// <summary>
        /// 所有会议界面控制接口
        /// </summary>
        public interface ConferenceInfoDiaplay
        {
            /// <summary>
            /// 选择会议后显示界面
            /// </summary>
            /// <param name="currentConf"></param>
            void displayConf(Conference.Conf currentConf);

            /// <summary>
            /// 删除会议
            /// </summary>
            void onConfDeleted();

            /// <summary>
            /// 获取界面占用控件的高度
            /// </summary>
            /// <returns></returns>
            int getHeight();
        }
        /// <summary>
        /// Indexes into imageList. Device online and offline icons are drawn with IMAGE_INDEX_ADMIN
        /// (0, keyed DeviceOnline.png) and IMAGE_INDEX_CREATER (1, keyed DeviceOffline.png), and
        /// the member role icons are reached by adding offsets to IMAGE_INDEX_ADMIN.
        /// </summary>
        private const int IMAGE_INDEX_ADMIN = 0;
        private const int IMAGE_INDEX_CREATER = 1;
        private const int IMAGE_INDEX_LISTENER = 2;
        private const int IMAGE_INDEX_SPEAKER = 3;

      
        /// <summary>
        /// Conference currently shown. It is null until displayAConference runs and again after
        /// reset, and the command handlers read its id, mode and status.
        /// </summary>
        private Conference.Conf m_currentConf = null;
		/// <summary>
		/// Backing field for m_globalParam, filled on first use.
		/// </summary>
		private MonitorGlobalParam _m_globalParam = null;
        /// <summary>
        /// Lazily fetches the process-wide GlobalParam instance and keeps it cast to
        /// MonitorGlobalParam; nearly all session, user, cache and SDK handle lookups in this
        /// control go through it.
        /// </summary>
        private MonitorGlobalParam m_globalParam 
        {
            get
            {
                if (_m_globalParam == null)
                {
#pragma warning disable 649
                    _m_globalParam = (MonitorGlobalParam)GlobalParam.GetInstance();
#pragma warning restore 649
                }
                return _m_globalParam;
            }
        }
        /// <summary>
        /// The local user's own entry in the shown conference, looked up in infoControlSelection to
        /// decide whether admin controls and toolbar buttons are enabled.
        /// </summary>
        private Conference.User m_currentConfUser = null;

        /// <summary>
        /// Control panel placed in panel1 above the list; InitialConfAdminInfoPanel installs it as
        /// the ConferenceInfoDiaplay that displayConf forwards the conference to.
        /// </summary>
        private ConferenceAdminInfo adminInfo = null;
        /// <summary>
        /// Second info panel; reset and language changes are passed on to it as well.
        /// </summary>
        private ConferenceCommonUserInfo commonInfo = null;

        /// <summary>
        /// Member picked by the last mouse-up or double-click on the list. Both handlers set it to
        /// null before resolving the row, and the member menu handlers and info dialogs act on this
        /// member.
        /// </summary>
        private Conference.User m_currentUser;
        /// <summary>
        /// Panel that displayConf forwards the conference to. It stays null until Load, so before
        /// then infoControlSelection fails and displayConf resets instead of drawing.
        /// </summary>
        private ConferenceInfoDiaplay userControlInfoDisplay = null;
        /// <summary>
        /// Row of the last member seen speaking in a Chairman conference, kept so onModUser can
        /// clear its speak icon when someone else starts speaking; displayConf drops it on each
        /// rebuild.
        /// </summary>
        private ListViewItem lastUserSpeakingItem = null;
        /// <summary>
        /// Invite dialog while it is open; onGetOnlineUserList forwards the online user list to it.
        /// </summary>
        private FormConfAddUser m_addUser = null;
        /// <summary>
        /// Localized label put in the name column of the local user's own row. Rows are also
        /// recognized as the local user's by comparing that column with this string, so it has to
        /// be loaded by ChangeLanguage before rows are built or matched.
        /// </summary>
        private String strCurrentUser;
        private String strApplyToSpeak;
        private String strAllowToSpeak;
        private String strOverSpeak;
        private String strMakeSomebodyToSpeak; // 点名发言
        private string strUserName;//用户名
        private string strUserAlias;//用户别名
        private string strRaiseConference;//发起会议
        private string strStartConference;//开始会议
        private string strEndConference;//结束会议

        /// <summary>
        /// Menu texts for the invite-join/shift-out item, picked from the selected member's status
        /// when the menu opens.
        /// </summary>
        private string strInviteJionConf;
        private string strShiftOutConf;
        /// <summary>
        /// One-shot 1.5 second lock on the start/stop/launch buttons after a conference command is
        /// sent.
        /// </summary>
        Timer sendStartConferenceClock;
        /// <summary>
        /// Backing field for isSendAlready.
        /// </summary>
        private bool _isSendAlready;
        /// <summary>
        /// True after a start-ringing command, so the next click on the ringing button sends the
        /// stop command instead.
        /// </summary>
        private bool m_hasSendInitiateRingingCmd = false;
        /// <summary>
        /// One-shot 1.5 second lock on the ringing button after each ringing command.
        /// </summary>
        Timer m_sendRingingClock;
        private bool m_SendRingingAlready;
        #endregion


        #region 组件初始化,释放
        /// <summary>
        /// InitializeComponent must run before the panels and timers are made: both panels receive
        /// this control, and the timer code touches designer-created buttons.
        /// </summary>
        public ConferenceDialogInfo()
        {
            InitializeComponent();
            
            //创建用户控制台界面
            adminInfo = new ConferenceAdminInfo(this);
            commonInfo = new ConferenceCommonUserInfo(this);
            initialSendStartConference();
            // The fields are set directly rather than through SendRingingAlready, whose setter
            // changes the ringing button's Enabled state and may start the timer.
            m_SendRingingAlready = false;
            m_hasSendInitiateRingingCmd = false;
            initialSendRingingClock();
        }
        #endregion

        #region 界面显示,布局相关
        //在某个会议节点处显示一个会议
        public void displayAConference(TreeNode node, Conference.Conf conf, bool isDispatch, bool isGeneralCall, bool isEnforce = false)
        {
            // With isEnforce, a null conference or the one already shown (ids compared ignoring
            // case) is ignored, so a forced refresh never rebuilds the same conference.
            if (isEnforce)
            {
                if (conf == null ||
                    (m_currentConf != null && conf.id.Equals(m_currentConf.id, StringComparison.CurrentCultureIgnoreCase)))
                {
                    return;
                }
            }
            // Outside dispatch and general-call modes the tree node must be one conferenceLeft
            // agrees to display; otherwise the current view is left unchanged.
            if (!isDispatch && !isGeneralCall && !m_globalParam.conferenceLeft.isDisplayConf(node))
            {
                return;
            }
            // The conference is stored before displayConf, which reads the field instead of taking
            // a parameter.
            m_currentConf = conf;
            displayConf();
        }
        //列表方式显示会议用户
        private void displayConf()
        {
            // Any remembered speaker row belongs to the rows about to be cleared.
            lastUserSpeakingItem = null;
            // Without a session, a conference or a logged-in user the list is left as it was.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null || m_globalParam.currentUser == null)
            {
                return;
            }
            // Sets the start button's tooltip and image from mode and status. A DiscussionGroup
            // conference with status Started shows the end image and strEndConference, any other
            // status shows start; a Chairman conference with bAutoStart shows the raise image
            // whatever its status.
            switch (m_currentConf.mode)
            {
                case Conference.Conf.Mode.DiscussionGroup:
                    toolStripButtonStartEndLaunchConference.ToolTipText = m_currentConf.status == Conference.Conf.Status.Started ? strEndConference : strStartConference;

                    toolStripButtonStartEndLaunchConference.Image = m_currentConf.status == Conference.Conf.Status.Started ?  Properties.Resources.endConference : Properties.Resources.startConference;
                    break;
                case Conference.Conf.Mode.Chairman:
                    if (m_currentConf.bAutoStart)
                    {
                        toolStripButtonStartEndLaunchConference.ToolTipText = strRaiseConference;

                        toolStripButtonStartEndLaunchConference.Image = Properties.Resources.raiseConference;
                    }
                    else
                    {
                        toolStripButtonStartEndLaunchConference.ToolTipText = m_currentConf.status == Conference.Conf.Status.Started ? strEndConference : strStartConference;

                        toolStripButtonStartEndLaunchConference.Image = m_currentConf.status == Conference.Conf.Status.Started ? Properties.Resources.endConference : Properties.Resources.startConference;
                    }
                    break;
            }
            // If the local user is not in the conference on the member tab, or no panel is
            // installed yet, everything is cleared instead of drawn.
            if (!infoControlSelection())
            {
                reset();
                return;
            }
            // Rows are rebuilt from m_currentConf.userList. Sub-item Tags carry the drawing state:
            // [0] online (StatusCode not 0), [1] listening (StatusCode 2 or 3 with AllowListen),
            // [2] speaking (StatusCode 3 with AllowSpeak), [3] the PID as int; texts are name,
            // alias and department in [3], [4] and [5].
            listViewConfUser.Items.Clear();
            foreach (Conference.User user in m_currentConf.userList)
            {
                ListViewItem item = new ListViewItem();
                item.Name = user.id; // Mono keeps a ListViewItem's Name apart from its first sub-item's
                item.SubItems[0].Tag = !(user.StatusCode == 0);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[1].Tag = ((user.StatusCode == 2 || user.StatusCode == 3) && user.AllowListen);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[2].Tag = ((user.StatusCode == 3) && user.AllowSpeak);
                //提取设备名
                SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, user.id);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[3].Tag = user.PID;
                // Name column: the cached PU name when one exists. A device without one shows its
                // id and its channel info is requested, so the name can be filled in when that
                // reply arrives.
                if (pu != null)
                {
                    item.SubItems[3].Text = pu.Name;
                }
                else if (user.type == Conference.User.Type.Device)
                {
                    item.SubItems[3].Text = user.id;
                    //如果拿不到Pu，调用接口获取再等后续事件处理
                    m_globalParam.garnemexSession.getPuChannelInfo(user.id);
                }
                else if (user.type == Conference.User.Type.Client)//普通CU用户
                {
                    // The local user's own row: same client id as the session's cuId, same account
                    // as the logged-in user and same PID as the conference. It gets strCurrentUser
                    // as its name, goes first, gets alias and department, and skips the ordering
                    // below.
                    if(user.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) &&
                        user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                        (int)user.PID == m_currentConf.PID)
                    {
                        item.SubItems[3].Text = strCurrentUser;
                        listViewConfUser.Items.Insert(0, item);
                        item.SubItems.Add(new ListViewItem.ListViewSubItem());
                        item.SubItems[4].Text = user.aliasName;
                        item.SubItems.Add(new ListViewItem.ListViewSubItem());
                        item.SubItems[5].Text = GetDepartment(user.cuUserName);
                        continue;
                    }
                    // Other clients show name(account), with <applyID> added when online; see
                    // getCuItemText.
                    item.SubItems[3].Text = getCuItemText(user, m_currentConf);
                }
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[4].Text = user.aliasName;//别名
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                // Department is filled only for clients; device rows keep an empty last column.
                if (user.type == Conference.User.Type.Client)
                {
                    item.SubItems[5].Text = GetDepartment(user.cuUserName);
                }
                // Online rows go to the top, just below the local user's row when that is first;
                // offline rows go to the end. For userList [A online, me, B offline, C online] the
                // list grows [A], [me, A], [me, A, B], [me, C, A, B], so online members end up in
                // reverse list order.
                if ((int)user.StatusCode != 0)
                {
                    if (listViewConfUser.Items.Count > 0 && listViewConfUser.Items[0] != null && listViewConfUser.Items[0].SubItems[3].Text == strCurrentUser)
                    {
                        listViewConfUser.Items.Insert(1, item);
                    }
                    else
                    {
                        listViewConfUser.Items.Insert(0, item);
                    }
                }
                else
                {
                    listViewConfUser.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Finds the row for a member id, account and PID. Device rows (names starting PU_) match
        /// on id alone; client rows also need the account and the PID kept in sub-item 3's Tag,
        /// because several client rows can share one id.
        /// </summary>
        public ListViewItem findItem(string id, string usrName,int Pid)
        {
            foreach (ListViewItem item in listViewConfUser.Items)
            {
                if (item.Name.Equals(id, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (item.Name.StartsWith("PU_"))
                    {
                        return item;
                    }
                    else
                    {
                        // The local user's row shows strCurrentUser instead of name(account), so
                        // its account is taken from the logged-in user rather than parsed from the
                        // text.
                        if (item.SubItems[3].Text.Equals(strCurrentUser) && m_globalParam.currentUser != null &&
                            usrName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                            (int)item.SubItems[3].Tag == Pid)
                        {
                            return item;
                        }
                        else
                        {
                            // Other client rows carry the account inside their name text, which
                            // GetCuUsrAccountFromText extracts.
                            string userAccount = Conference.User.GetCuUsrAccountFromText(item.SubItems[3].Text);
                            if (userAccount.Equals(usrName, StringComparison.CurrentCultureIgnoreCase) &&
                                (int)item.SubItems[3].Tag == Pid)
                            {
                                return item;
                            }
                        }
                    }
                }
            }
            // Null when no row matches; the event handlers then leave the list as it is.
            return null;
        }

        /// <summary>
        /// 会议中查看用户是否存在
        /// </summary>
        public ListViewItem findItemByUserAccount(string userAccount)
        {
            // Returns the first non-device row whose name text yields the given account, ignoring
            // id and PID.
            foreach (ListViewItem item in listViewConfUser.Items)
            {
                if (!item.Name.StartsWith("PU_"))
                {
                    string _userAccount = Conference.User.GetCuUsrAccountFromText(item.SubItems[3].Text);
                    if (_userAccount.Equals(userAccount, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Paints the three icon columns from the sub-item Tags set when rows are built or updated,
        /// and leaves the text columns to default drawing. Column 0 shows device online state for
        /// PU_ rows and, for client rows, the member's role in an online or offline variant.
        /// </summary>
        private void listViewConfUser_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image image = null;
            Rectangle rcImage = new Rectangle();
            switch (e.ColumnIndex)
            {
                case 0:
                    {
                        //在线与否
                        bool bOnline = (bool)e.SubItem.Tag;
                        // Device rows use images 0 and 1, keyed DeviceOnline.png and
                        // DeviceOffline.png.
                        if (e.Item.Name.StartsWith("PU_"))
                        {
                            if (bOnline)
                            {
                                image = imageList.Images[IMAGE_INDEX_ADMIN];
                            }
                            else
                            {
                                image = imageList.Images[IMAGE_INDEX_CREATER];
                            }
                        }
                        else
                        {
                            Conference.User newUser = null;
                            string usr_Id = "";
                            // To find the member, the account comes from the logged-in user for
                            // the local user's row and is parsed from the name text for other
                            // rows, then is matched with id and PID against userList.
                            if (e.Item.SubItems[3].Text.Equals(strCurrentUser) && m_globalParam.currentUser != null)
                            {
                                usr_Id = m_globalParam.currentUser.id;
                            }
                            else
                            {
                                usr_Id = Conference.User.GetCuUsrAccountFromText(e.Item.SubItems[3].Text);
                            }
                            foreach (Conference.User user in m_currentConf.userList)
                            {
                                if (user.id.Equals(e.Item.Name, StringComparison.CurrentCultureIgnoreCase) &&
                                    usr_Id.Equals(user.cuUserName, StringComparison.CurrentCultureIgnoreCase) && (int)e.Item.SubItems[3].Tag == user.PID)
                                {
                                    newUser = user;
                                    break;
                                }
                            }
                            // With no matching member nothing is drawn in this cell.
                            if (newUser == null)
                            {
                                return;
                            }
                            // Role images start at 6 and each offline variant is 5 further on:
                            // admin 6 or 11, moderator 7 or 12, others 8 or 13, keyed
                            // ConfAdmin/ConfAdminOffline, ConfCreater/ConfCreaterOffline and
                            // ConfListener/ConfListenerOffline.
                            if (newUser.IsAdmin)
                            {
                                image = bOnline ? imageList.Images[IMAGE_INDEX_ADMIN + 6] : imageList.Images[IMAGE_INDEX_ADMIN + 6 + 5];
                            }
                            else if (newUser.IsModetator)
                            {
                                image = bOnline ? imageList.Images[IMAGE_INDEX_ADMIN + 6 + 1] : imageList.Images[IMAGE_INDEX_ADMIN + 6 + 1 + 5];
                            }
                            else
                            {
                                image = bOnline ? imageList.Images[IMAGE_INDEX_ADMIN + 6 + 2] : imageList.Images[IMAGE_INDEX_ADMIN + 6 + 2 + 5];
                            }
                        }
                    }
                    break;
                case 1:
                    {
                        //是否允许听
                        bool bListen = (bool)e.SubItem.Tag;
                        // Listen column: image 5 (AudioOutOnline.png) when listening, else 4
                        // (AudioOutOffline.png).
                        if (bListen)
                        {
                            image = imageList.Images[5];
                        }
                        else
                        {
                            image = imageList.Images[4];
                        }
                    }
                    break;
                case 2:
                    {
                        //是否允许说
                        bool bSpeak = (bool)e.SubItem.Tag;
                        // Speak column: image 3 (AudioInOnline.png) when speaking, else 2
                        // (AudioInOffline.png).
                        if (bSpeak)
                        {
                            image = imageList.Images[3];
                        }
                        else
                        {
                            image = imageList.Images[2];
                        }
                    }
                    break;
                // Name, alias and department are drawn by the list view itself.
                default:
                    e.DrawDefault = true;
                    return;
            }
            // The icon is drawn at the cell's left edge at its own width and stretched to the row
            // height.
            rcImage.X = e.Bounds.X;
            rcImage.Y = e.Bounds.Y;
            rcImage.Width = image.Width;
            rcImage.Height = e.Bounds.Height;
            e.Graphics.DrawImage(image, rcImage);

        }
        /// <summary>
        /// With OwnerDraw on, headers would stay blank unless default drawing is requested here.
        /// </summary>
        private void listViewConfUser_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        /// <summary>
        /// Resolves the selected row to a Conference.User and, on right click, fills and shows one
        /// of two menus: contextMenuStrip for other members and contextMenuStripAttendChairConf for
        /// the local user's own row. Several members can share one id, so the loop goes on past id
        /// matches whose account or PID differ.
        /// </summary>
        private void listviewConfUser_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem currentItem = null;
            // Cleared first so a click that selects nothing leaves no member for the menu
            // handlers.
            m_currentUser = null;
            if (listViewConfUser.SelectedItems.Count == 0)
            {
                return;
            }
            // MultiSelect is off in the designer, so at most one row is selected.
            currentItem = listViewConfUser.SelectedItems[0];

            if (currentItem != null && m_currentConf != null)
            {
                foreach (Conference.User user in m_currentConf.userList)
                {
                    if (user.id.Equals(currentItem.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Clients match on account and PID: the local user's row against the
                        // logged-in id, other rows against the account parsed from the name text.
                        // Devices match on id alone.
                        if (user.type == Conference.User.Type.Client)
                        {
                            if (currentItem.SubItems[3].Text.Equals(strCurrentUser))
                            {
                                if (user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                                    (int)user.PID == (int)currentItem.SubItems[3].Tag)
                                {
                                    m_currentUser = user;
                                }
                            }
                            else if (Conference.User.GetCuUsrAccountFromText(currentItem.SubItems[3].Text).Equals(user.cuUserName, StringComparison.CurrentCultureIgnoreCase) &&
                                (int)user.PID == (int)currentItem.SubItems[3].Tag)
                            {
                                m_currentUser = user;
                            }
                        }
                        else if(user.type == Conference.User.Type.Device)
                        {
                            m_currentUser = user;
                        }
                        // Outside the management tab the menu depends on the local user's own
                        // membership; if either the clicked member or the local user is
                        // unresolved, the next member with this id is tried.
                        if (m_globalParam.conferenceLeft.GetTabCtrlSelectedTab != ConferenceLeft.TabCtrlSelectedTab.TabPageManageConf)
                        {
                            // The local user's own entry, looked up by session cuId, login id and
                            // applyId.
                            Conference.User currentConfUser = m_globalParam.conference.getUser(m_currentConf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                            if ((m_currentUser == null) || (currentConfUser == null))
                            {
                                continue;
                            }
                            // Check marks mirror the member's current rights; invite-speak shows
                            // checked only when the member may speak and is speaking right now.
                            if (e.Button == MouseButtons.Right)
                            {
                                toolStripMenuItemAllowListen.Checked = user.AllowListen;
                                toolStripMenuItemAllowSpeak.Checked = user.AllowSpeak;
                                toolStripMenuItemInviteSpeak.Checked = (user.AllowSpeak && m_currentUser.UserStatus == User.Status.SPEAKING) ? true : false;

                                // Only a conference admin may edit or remove members from this
                                // tab; moderators and plain members get those two items disabled.
                                if (currentConfUser.IsAdmin)
                                {
                                    toolStripMenuItemModUsrPower.Enabled = true;
                                    toolStripMenuItemDelUser.Enabled = true;
                                }
                                else
                                {
                                    toolStripMenuItemModUsrPower.Enabled = false;
                                    toolStripMenuItemDelUser.Enabled = false;
                                }
                                // The mode check below runs after this line, so in a Chairman
                                // conference the item ends up enabled even for an offline member,
                                // and in a DiscussionGroup it is hidden.
                                toolStripMenuItemInviteSpeak.Enabled = (m_currentUser.UserStatus == User.Status.OFFLINE) ? false : true;
                                if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
                                {
                                    toolStripMenuItemInviteSpeak.Enabled = false;
                                    toolStripMenuItemInviteSpeak.Visible = false;
                                }
                                else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
                                {
                                    toolStripMenuItemInviteSpeak.Enabled = true;
                                    toolStripMenuItemInviteSpeak.Text = strMakeSomebodyToSpeak;
                                }
                                if (!(currentItem.SubItems[3].Text.Equals(strCurrentUser)))
                                {
                                    // Clients get the user info and point-to-point message items;
                                    // devices get the device info item instead.
                                    if (m_currentUser.type == Conference.User.Type.Client)
                                    {
                                        toolStripMenuItemShowUserInfo2.Visible = true;
                                        toolStripMenuItemShowPUInfo.Visible = false;
                                        toolStripMenuItemSendP2PMsg.Visible = true;
                                    }
                                    else
                                    {
                                        toolStripMenuItemShowUserInfo2.Visible = false;
                                        toolStripMenuItemShowPUInfo.Visible = true;
                                        toolStripMenuItemSendP2PMsg.Visible = false;
                                    }
                                    
                                    // Default-conference item mirrors whether this conference is
                                    // the member's default.
                                    toolStripMenuItemDefaultConf2.Checked = user.DefaultConf;

                                    // Invite/shift-out item: in a started conference an offline
                                    // member gets a disabled invite item, a member in seat or
                                    // speaking gets shift-out, and any other online member gets
                                    // invite; in an unstarted conference it is disabled and reads
                                    // invite.
                                    if (user.parent.status == Conference.Conf.Status.Started)
                                    {
                                        if (user.UserStatus == User.Status.OFFLINE)
                                        {
                                            TSMIInviteJoinOrShiftOutConf.Enabled = false;
                                            TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                        }
                                        else
                                        {
                                            TSMIInviteJoinOrShiftOutConf.Enabled = true;
                                            if (user.UserStatus == User.Status.INSEAT || user.UserStatus == User.Status.SPEAKING)
                                            {
                                                TSMIInviteJoinOrShiftOutConf.Text = strShiftOutConf;
                                            }
                                            else
                                            {
                                                TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                            }
                                        }
                                    }
                                    else if (user.parent.status == Conference.Conf.Status.UnStarted)
                                    {
                                        TSMIInviteJoinOrShiftOutConf.Enabled = false;
                                        TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                    }
                                    // The menu opens at the mouse position, converted from list to
                                    // screen coordinates.
                                    contextMenuStrip.Show(listViewConfUser.PointToScreen(e.Location));
                                }
                                else
                                {
                                    // Own row: apply-speak is enabled in Chairman mode, and for a
                                    // plain participant of a started conference its text switches
                                    // between ending and applying to speak by the local user's
                                    // status. Conferences of any other mode show no menu.
                                    if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
                                    {
                                        toolStripMenuItemApplySpeak.Enabled = true;
                                        if (m_currentConf.status == Conference.Conf.Status.Started)
                                        {
                                            if (!currentConfUser.IsAdmin && !currentConfUser.IsModetator)
                                            {
                                                if (currentConfUser.UserStatus == User.Status.SPEAKING)
                                                {
                                                    toolStripMenuItemApplySpeak.Text = strOverSpeak;
                                                }
                                                else
                                                {
                                                    toolStripMenuItemApplySpeak.Text = strApplyToSpeak;
                                                }
                                            }
                                        }
                                    }
                                    else if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
                                    {
                                        toolStripMenuItemApplySpeak.Enabled = false;
                                    }
                                    else
                                    {
                                        return;
                                    }

                                    toolStripMenuItemDefaultConf.Checked = user.DefaultConf;
                                    contextMenuStripAttendChairConf.Show(listViewConfUser.PointToScreen(e.Location));
                                }
                            }
                            // The first member that gets this far ends the handler, on left click
                            // as well.
                            return;
                        }
                        else
                        {
                            // On the management tab no own membership is needed, so edit and
                            // remove are always enabled; the rest of the menu is filled the same
                            // way as on the member tab.
                            if (m_currentUser != null)
                            {
                                if (e.Button == MouseButtons.Right)
                                {
                                    toolStripMenuItemAllowListen.Checked = user.AllowListen;
                                    toolStripMenuItemAllowSpeak.Checked = user.AllowSpeak;
                                    toolStripMenuItemInviteSpeak.Checked = (user.AllowSpeak && m_currentUser.UserStatus == User.Status.SPEAKING) ? true : false;
                                 
                                    toolStripMenuItemModUsrPower.Enabled = true;
                                    toolStripMenuItemDelUser.Enabled = true;
                             
                                    toolStripMenuItemInviteSpeak.Enabled = (m_currentUser.UserStatus == User.Status.OFFLINE) ? false : true;
                                    if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
                                    {
                                        toolStripMenuItemInviteSpeak.Enabled = false;
                                        toolStripMenuItemInviteSpeak.Visible = false;
                                    }
                                    else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
                                    {
                                        toolStripMenuItemInviteSpeak.Enabled = true;
                                        toolStripMenuItemInviteSpeak.Text = strMakeSomebodyToSpeak;
                                    }
                                    if (!(currentItem.SubItems[3].Text.Equals(strCurrentUser)))
                                    {
                                        if (m_currentUser.type == Conference.User.Type.Client)
                                        {
                                            toolStripMenuItemShowUserInfo2.Visible = true;
                                            toolStripMenuItemShowPUInfo.Visible = false;
                                            toolStripMenuItemSendP2PMsg.Visible = true;
                                        }
                                        else
                                        {
                                            toolStripMenuItemShowUserInfo2.Visible = false;
                                            toolStripMenuItemShowPUInfo.Visible = true;
                                            toolStripMenuItemSendP2PMsg.Visible = false;
                                        }

                                        toolStripMenuItemDefaultConf2.Checked = user.DefaultConf;

                                        if (user.parent.status == Conference.Conf.Status.Started)
                                        {
                                            if (user.UserStatus == User.Status.OFFLINE)
                                            {
                                                TSMIInviteJoinOrShiftOutConf.Enabled = false;
                                                TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                            }
                                            else
                                            {
                                                TSMIInviteJoinOrShiftOutConf.Enabled = true;
                                                if (user.UserStatus == User.Status.INSEAT || user.UserStatus == User.Status.SPEAKING)
                                                {
                                                    TSMIInviteJoinOrShiftOutConf.Text = strShiftOutConf;
                                                }
                                                else
                                                {
                                                    TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                                }
                                            }
                                        }
                                        else if (user.parent.status == Conference.Conf.Status.UnStarted)
                                        {
                                            TSMIInviteJoinOrShiftOutConf.Enabled = false;
                                            TSMIInviteJoinOrShiftOutConf.Text = strInviteJionConf;
                                        }
                                        contextMenuStrip.Show(listViewConfUser.PointToScreen(e.Location));
                                    }
                                    else
                                    {
                                        if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
                                        {
                                            toolStripMenuItemApplySpeak.Enabled = true;
                                        }
                                        else if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
                                        {
                                            toolStripMenuItemApplySpeak.Enabled = false;
                                        }
                                        else
                                        {
                                            return;
                                        }

                                        toolStripMenuItemDefaultConf.Checked = user.DefaultConf;
                                        contextMenuStripAttendChairConf.Show(listViewConfUser.PointToScreen(e.Location));
                                    }
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Pins the three icon columns to 18 pixels and the department column to 0 whenever their
        /// width changes. Setting the width raises this event again, but then the width already
        /// matches, so it stops.
        /// </summary>
        private void listViewConfUser_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (e.ColumnIndex < 3 && listViewConfUser.Columns[e.ColumnIndex].Width != 18)
            {
                listViewConfUser.Columns[e.ColumnIndex].Width = 18;
            }
            if (e.ColumnIndex == 5 && listViewConfUser.Columns[5].Width != 0)
            {
                listViewConfUser.Columns[5].Width = 0;
            }
        }
        //初始化会议界面
        //管理员界面
        private void InitialConfAdminInfoPanel()
        {
            // Makes adminInfo the only child of panel1 and the panel displayConf talks to, then
            // lays the list out under it. resizeListview reads Parent, so this runs from Load when
            // the control already has a parent.
            adminInfo.Location = new Point(0, 0);
            adminInfo.Width = panel1.Width;
            panel1.Controls.Clear();
            panel1.Controls.Add(adminInfo);
            userControlInfoDisplay = adminInfo;
            adminInfo.initialSize();
            resizeListview();
            adminInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        }
        //会议界面选择
        private bool infoControlSelection()
        {
            // Tab index 0 is the member view: the local user's own entry decides whether admin
            // controls and the toolbar are enabled (admin or moderator), and a user not in the
            // conference means nothing is shown. The management tab always enables them.
            if ((int)m_globalParam.conferenceLeft.GetTabCtrlSelectedTab == 0)
            {
                m_currentConfUser = m_globalParam.conference.getUser(m_currentConf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                if (m_currentConfUser == null)
                {
                    return false;
                }
                //管理员权限不需要调用SDK也可以显示界面操作，只是操作按钮不可用
                if (m_currentConfUser.IsAdmin || m_currentConfUser.IsModetator)
                {
                  
                    adminInfo.IsControlEnabledByPermission(true);
                    EnableOperateBtn(true);
                }
                else
                {
                   
                    adminInfo.IsControlEnabledByPermission(false);
                    EnableOperateBtn(false);
                }
            }
            else if (m_globalParam.conferenceLeft.GetTabCtrlSelectedTab == ConferenceLeft.TabCtrlSelectedTab.TabPageManageConf)
            {
               
                adminInfo.IsControlEnabledByPermission(true);
                EnableOperateBtn(true);
            }
            // userControlInfoDisplay is set in Load; before that the caller resets instead of
            // drawing.
            if (userControlInfoDisplay == null)
            {
                return false;
            }
            if (userControlInfoDisplay != null)
            {
                userControlInfoDisplay.displayConf(m_currentConf);
            }
            return true;
        }

        /// <summary>
        /// Enables or disables the start/stop, ringing and invite toolbar buttons together.
        /// </summary>
        private void EnableOperateBtn(bool bEnabled)
        {
            toolStripButtonStartEndLaunchConference.Enabled = bEnabled;
            toolStripButtonRinging.Enabled = bEnabled;
            toolStripButtonInvite.Enabled = bEnabled;
        }
        /// <summary>
        /// Lays out everything below panel1 from its height and stretches the list and grid down to
        /// 10 pixels above the parent's bottom. With the designer's panel height 278 and label
        /// height 18: label at 296, invite button at 286, toolbar at 280, list top at 278 + 18 + 23
        /// = 319.
        /// </summary>
        private void resizeListview()
        {
            labelMembers.Top = panel1.Height + 18;
            buttonInvite.Top = panel1.Height + 8;
            buttonStartEndLaunchConference.Top = buttonInvite.Top;
            toolStripToolMenu.Top = buttonInvite.Top - 6;
            listViewConfUser.Top = panel1.Height + labelMembers.Height + 23;
            listViewConfUser.Height = Parent.Height - listViewConfUser.Top - 10;
            
            dataGridViewConfUser.Top = panel1.Height + labelMembers.Height + 23;
            dataGridViewConfUser.Height = Parent.Height - dataGridViewConfUser.Top - 10;
        }
        //改变界面后，界面整体布局调整
        public void reSizeinfoControl()
        {
            // Called after the panel changes its content: panel1 takes the height the panel
            // reports, then the list moves under it.
            panel1.Height = userControlInfoDisplay.getHeight();
            resizeListview();
        }
        #endregion


        #region CMD消息处理
        /// <summary>
        /// Updates an existing row's icons and alias when a member's state changes, only for the
        /// conference shown; members without a row are ignored.
        /// </summary>
        public void onModUser(Conference.User user)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null || user == null || !m_currentConf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            ListViewItem item = findItem(user.id, user.cuUserName,user.PID);
            if (item == null)
            {
                return;
            }
            bool bSpeak = (user.StatusCode == 3);
            // In Chairman mode only one speaker icon is kept: when a member starts speaking, the
            // previously remembered speaker row loses its speak flag.
            if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                if (bSpeak)
                {
                    if (lastUserSpeakingItem != null)
                    {
                        lastUserSpeakingItem.SubItems[2].Tag = false;
                    }
                    lastUserSpeakingItem = item;
                }
            }
            // Same StatusCode rules as displayConf: e.g. StatusCode 2 with AllowListen gives
            // online and listening but not speaking.
            item.SubItems[0].Tag = !(user.StatusCode == 0);
            item.SubItems[1].Tag = ((user.StatusCode == 2 || user.StatusCode == 3) && user.AllowListen);
            item.SubItems[2].Tag = (bSpeak && user.AllowSpeak);
            item.SubItems[4].Text = user.aliasName;
            // Tags are not watched by the list view, so a repaint is forced to redraw the
            // owner-drawn icons.
            listViewConfUser.Refresh();
        }
        /// <summary>
        /// Builds a row for a member joining the shown conference with the same Tag layout as
        /// displayConf, replaces any existing row for that member and places it by online state.
        /// </summary>
        public void onUserJoint(Conference.User user)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null || user == null ||!m_currentConf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            ListViewItem item = new ListViewItem();
            item.Name = user.id; // Mono keeps a ListViewItem's Name apart from its first sub-item's
            item.SubItems[0].Tag = !(user.StatusCode == 0);
            ListViewItem.ListViewSubItem column2 = new ListViewItem.ListViewSubItem();
            column2.Tag = ((user.StatusCode == 2 || user.StatusCode == 3) && user.AllowListen);
            ListViewItem.ListViewSubItem column3 = new ListViewItem.ListViewSubItem();
            column3.Tag = (user.StatusCode == 3 && user.AllowSpeak);
            ListViewItem.ListViewSubItem column4 = new ListViewItem.ListViewSubItem();
            ListViewItem.ListViewSubItem column5 = new ListViewItem.ListViewSubItem();
            if (user.type == Conference.User.Type.Device)
            {
                SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, user.id);
                if (pu != null)
                {
                    column4.Text = pu.Name;

                }
                else
                {
                    // An unknown device shows its id, and a PU list refresh is requested from the
                    // adapter.
                    column4.Text = user.id;
                    m_globalParam.IfAdapter.getPuListCmd(m_globalParam.garnemexSession.DefaultSession);
                }
            }
            else if (user.type == Conference.User.Type.Client)
            {
                column4.Text = getCuItemText(user);
                column5.Text = GetDepartment(user.cuUserName);
            }
            // The PID in the name column's Tag is what findItem and the click handlers compare.
            column4.Tag = user.PID;

            //别名
            ListViewItem.ListViewSubItem column6 = new ListViewItem.ListViewSubItem();
            column6.Text = user.aliasName;
            // The add order puts name at index 3, alias at 4 and department at 5, matching
            // displayConf.
            item.SubItems.AddRange(new ListViewItem.ListViewSubItem[] { column2, column3, column4, column6,column5 });
            // An existing row for the same member is removed before the new one is inserted, so a
            // rejoin replaces the row instead of adding a second one. Devices match by id; clients
            // match by id, PID and account.
            if (user.type == Conference.User.Type.Device)
            {
                foreach (ListViewItem tempitem in listViewConfUser.Items)
                {
                    if (tempitem.Name.Equals(user.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        listViewConfUser.Items.Remove(tempitem);
                        break;
                    }
                }
            }
            else if (user.type == Conference.User.Type.Client)
            {
                foreach (ListViewItem tempitem in listViewConfUser.Items)
                {
                    if(tempitem.Name.Equals(user.id, StringComparison.CurrentCultureIgnoreCase) &&
                       (int)tempitem.SubItems[3].Tag == user.PID &&
                       ((tempitem.SubItems[3].Text.Equals(strCurrentUser) && m_globalParam.currentUser != null &&
                         user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)) ||
                        Conference.User.GetCuUsrAccountFromText(tempitem.SubItems[3].Text).Equals(user.cuUserName, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        listViewConfUser.Items.Remove(tempitem);
                        break;
                    }
                }
            }
            // Same placement as displayConf: online rows go first or just below the local user's
            // row, offline rows go last.
            if ((int)user.StatusCode != 0)
            {
                if (listViewConfUser.Items.Count > 0 && listViewConfUser.Items[0] != null &&
                    listViewConfUser.Items[0].SubItems[3].Text == strCurrentUser)
                {
                    listViewConfUser.Items.Insert(1, item);
                }
                else
                {
                    listViewConfUser.Items.Insert(0, item);
                }
            }
            else
            {
                listViewConfUser.Items.Add(item);
            }
        }

        //获取在线用户回响
        public void onGetOnlineUserList(ArrayList userList)
        {
            // Forwarded only while an invite dialog exists and is not disposed; otherwise the list
            // is dropped.
            if (m_addUser != null && !m_addUser.IsDisposed)
            {
                m_addUser.onGetOnlineUserList(userList);
            }
        }
        public void onDeleteUser(Conference.Conf currentConf, SelraRix.GARNEMEX_Conf_Participator_Info info)
        {
            // The row is found by the participator info's id, user name and PID; a missing row is
            // ignored.
            ListViewItem item = findItem(info.szID, info.szUserName,info.iPID);
            if (item != null)
            {
                listViewConfUser.Items.Remove(item);
            }
        }
        public void onConfDeleted()
        {
            // The panel is told first, then the member rows are cleared; m_currentConf itself is
            // kept.
            if (userControlInfoDisplay != null)
            {
                userControlInfoDisplay.onConfDeleted();
            }
            listViewConfUser.Items.Clear();
        }

        #endregion

        #region listview操作命令
        //Click事件
        private void toolStripMenuItemInviteSpeak_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first and then decides the request. In a DiscussionGroup
            // it becomes the speak bit (4) of the member's media direction, sent through
            // modifyUserInfo; in a Chairman conference it becomes sendType 1 (invite) or 0
            // (withdraw) for the invite-speak call.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }
            toolStripMenuItemInviteSpeak.Checked = !toolStripMenuItemInviteSpeak.Checked;
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
            {
                int mediaDir = m_currentUser.mediaDir;
                if (toolStripMenuItemInviteSpeak.Checked)
                {
                    mediaDir |= 4;
                }
                else
                {
                    // XOR clears bit 4 when it is set, e.g. mediaDir 12 becomes 8.
                    mediaDir ^= 4;
                }
                modifyUserInfo(mediaDir, m_currentUser.aliasName, m_currentUser.iPower);
            }
            //点名发言
            else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                // The participator struct is marshalled into unmanaged memory because the SDK call
                // takes a pointer; the conference id goes as UTF-8 bytes.
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                GARNEMEX_Conf_Participator_Info participator;
                participator = new GARNEMEX_Conf_Participator_Info();
                participator.szID = m_currentUser.id;
                participator.iAllowedMediaDir = m_currentUser.mediaDir;
                participator.iStatus = m_currentUser.StatusCode;
                participator.szUserName = m_currentUser.cuUserName;
                participator.szAddr = m_currentUser.cuIp;
                participator.iPID = m_currentUser.PID;
                participator.iApplierID = m_currentUser.applyID;
                int sendType = 1;
                if (!toolStripMenuItemInviteSpeak.Checked)
                {
                    sendType = 0;
                }
                Marshal.StructureToPtr(participator, ptr, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorInviteSpeak(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr, sendType)))
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        //Click事件
        private void toolStripMenuItemAllowListen_Click(object sender, EventArgs e)
        {
            
            // Toggles the listen bit (8) of the member's media direction and sends it with the
            // member's current alias and power. Turning it on from 4 gives 4 | 8 = 12; turning it
            // off from 12 gives 12 ^ 8 = 4. The row icon changes only when the change reaches
            // onModUser.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }
            toolStripMenuItemAllowListen.Checked = !toolStripMenuItemAllowListen.Checked;
            int mediaDir = m_currentUser.mediaDir;
            if (toolStripMenuItemAllowListen.Checked)
            {
                mediaDir |= 8;
            }
            else
            {
                mediaDir ^= 8;
            }
            modifyUserInfo(mediaDir, m_currentUser.aliasName, m_currentUser.iPower);
        }

        //点击事件
        private void toolStripMenuItemAllowSpeak_Click(object sender, EventArgs e)
        {
            
            // Same as the listen toggle but on bit 4: turning it on from 8 gives 12, turning it
            // off from 12 gives 8.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }
            toolStripMenuItemAllowSpeak.Checked = !toolStripMenuItemAllowSpeak.Checked;
            int mediaDir = m_currentUser.mediaDir;
            if (toolStripMenuItemAllowSpeak.Checked)
            {
                mediaDir |= 4;
            }
            else
            {
                mediaDir ^= 4;
            }
            modifyUserInfo(mediaDir, m_currentUser.aliasName, m_currentUser.iPower);
        }
        //点击事件
        private void toolStripMenuItemModUsrPower_Click(object sender, EventArgs e)
        {
            // Opens the member edit dialog; on OK the new alias and power code are sent with the
            // media direction unchanged.
            if (m_currentUser == null)
            {
                return;
            }
            FormConfUserMod dlg = new FormConfUserMod(m_currentUser,false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                modifyUserInfo(m_currentUser.mediaDir, dlg.AliasName, dlg.PowerCode);
            }
        }
        //点击事件
        private void toolStripMenuItemDelUser_Click(object sender, EventArgs e)
        {
            // Asks the SDK to remove the selected member. Account, address and applier id are
            // filled only for clients; devices are identified by id and PID.
            if (m_currentUser == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            GARNEMEX_Conf_Participator_Info info;
            info = new GARNEMEX_Conf_Participator_Info();
            info.szID = m_currentUser.id;
            info.iPID = m_currentUser.PID;
            if (m_currentUser.type == Conference.User.Type.Client)
            {
                info.szUserName = m_currentUser.cuUserName;
                info.szAddr = m_currentUser.cuIp;
                info.iApplierID = m_currentUser.applyID;
            }
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(info, ptr, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfDelParticipator(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr, 1)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
        //Click事件
        private void toolStripMenuItemApplySpeak_Click(object sender, EventArgs e)
        {
            // Sends status 0 when the member may already speak and 1 otherwise, so the same item
            // serves to apply for and to end speaking.
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null || m_currentUser == null)
            {
                return;
            }
            int iStaus = 1;
            if (m_currentUser.AllowSpeak == true)
            {
                iStaus = 0;
            }
            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.iApplierID = m_currentUser.applyID; ;
            participator.iPID = m_currentUser.PID;
            participator.szID = m_currentUser.id;
            participator.szUserName = m_currentUser.cuUserName;
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, ptr, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(m_globalParam.garnemexSdkHandle,
            m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr, iStaus)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
        //Click事件
        private void toolStripMenuItemModAlias_Click(object sender, EventArgs e)
        {
            // The dialog opens in alias-only mode; on OK only the identifying fields and the new
            // alias go through the modify call.
            FormConfUserMod dlg = new FormConfUserMod(m_currentUser,true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                GARNEMEX_Conf_Participator_Info participator;
                participator = new GARNEMEX_Conf_Participator_Info();
                participator.iApplierID = m_currentUser.applyID; ;
                participator.iPID = m_currentUser.PID;
                participator.szID = m_currentUser.id;
                participator.szUserName = m_currentUser.cuUserName;
                participator.szAliasName = dlg.AliasName;
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                Marshal.StructureToPtr(participator, ptr, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorModify(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr)))
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
        //Click事件
        private void toolStripMenuItemVolumeChange_Click(object sender, EventArgs e)
        {
            // The volume dialog starts at the member's current volume; on OK only that volume is
            // sent with the member's identity.
            if (m_currentConf == null || m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }
            FormConfVolumeChange dlg = new FormConfVolumeChange(m_currentUser.volume);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                GARNEMEX_Conf_Participator_Info participator;
                participator = new GARNEMEX_Conf_Participator_Info();
                participator.szID = m_currentUser.id;
                participator.szUserName = m_currentUser.cuUserName;
                participator.iPID = m_currentUser.PID;
                participator.iApplierID = m_currentUser.applyID;
                participator.iVolume = dlg.Volume;
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                Marshal.StructureToPtr(participator, ptr, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorVolumeChange(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                                          System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr)))
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
        /// <summary>
        /// Sends the selected member's identity with the given media direction, alias and power in
        /// one modify call; the listen, speak, discussion invite-speak and edit handlers all use
        /// it. It reads m_currentUser and m_currentConf, so callers need both set.
        /// </summary>
        private void modifyUserInfo(int mediaDir, string aliasName, int power)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(new GARNEMEX_Conf_Participator_Info()
            {
                szID = m_currentUser.id, iAllowedMediaDir = mediaDir,
                szUserName = m_currentUser.cuUserName, iPID = m_currentUser.PID, iApplierID = m_currentUser.applyID,
                iPower = power, szAliasName = aliasName
            }, ptr, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfModParticipator(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr, 1)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
        /// <summary>
        /// Exposes the open invite dialog so other code can reach it while it is shown.
        /// </summary>
        public FormConfAddUser formAddUser
        {
            get { return m_addUser; }
        }
        //Click事件
        private void ToolStripMenuItemInvite_Click(object sender, EventArgs e)
        {
            // Invite flow, shared by three entry points: dispose any earlier dialog, ask the
            // server for online users, then show the dialog modally; the reply reaches it through
            // onGetOnlineUserList while it is open. A failed request opens no dialog.
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            } 
            m_addUser = new FormConfAddUser(m_globalParam, m_currentConf, FormConfAddUser.EFunctionType.AddUser);
            
            // Only an OK result adds the chosen users; the dialog is disposed and cleared either
            // way.
            if (m_addUser.ShowDialog() == DialogResult.OK)
            {
                m_addUser.addConfUser();
            }
            m_addUser.Dispose();
            m_addUser = null;
        }
        /// <summary>
        /// Clears the view and tells any open user or device info form that the session is gone.
        /// </summary>
        public void onSessionDisconnect()
        {
            reset();

            if (m_globalParam.formShowUserInfo != null)
            {
                m_globalParam.formShowUserInfo.onLogout();
            }

            if (m_globalParam.formShowPUInfo != null)
            {
                m_globalParam.formShowPUInfo.onLogout();
            }
        }
        /// <summary>
        /// Forgets the conference and clears the list and both panels; displayConf calls this when
        /// it cannot show a conference.
        /// </summary>
        public void reset()
        {
            m_currentConf = null;
            listViewConfUser.Items.Clear();
            adminInfo.reset();
            commonInfo.reset();
        }
        #endregion

        #region 界面事件
        //load事件
        private void ConferenceDialogInfo_Load(object sender, EventArgs e)
        {
            // Order matters: the admin panel is installed first so displayConf has a panel, then
            // the localized strings used for row matching are loaded. The department column is
            // hidden by a zero width, which the resize handler keeps.
            InitialConfAdminInfoPanel();
            ChangeLanguage();
            if (listViewConfUser.Columns.Count >= 5)
            {
                listViewConfUser.Columns[5].Width = 0;
            }
        }
        #endregion

        #region 语言处理
        /// <summary>
        /// Reloads the texts through MultiLanguage by section and key, applies them to the
        /// controls, and passes the change on to both panels.
        /// </summary>
        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            strCurrentUser = MultiLanguage.ConvertString("ConferenceDialogInfo", "CurrentUser", "当前用户");
            strApplyToSpeak = MultiLanguage.ConvertString("ConferenceDialogInfo", "ApplyToSpeak", "申请发言");
            strAllowToSpeak = MultiLanguage.ConvertString("ConferenceDialogInfo", "AllowToSpeak", "允许发言");
            strOverSpeak = MultiLanguage.ConvertString("ConferenceDialogInfo", "OverSpeak", "结束发言");
            strMakeSomebodyToSpeak = MultiLanguage.ConvertString("ConferenceDialogInfo", "MakeSomebodyToSpeak", "点名发言");
            strUserName = SelraRix.MultiLanguage.ConvertString("ConferenceDialogInfo", "strUserName", "用户名");
            strUserAlias = MultiLanguage.ConvertString("ConferenceDialogInfo", "strUserAlias", "用户别名");
            strRaiseConference = MultiLanguage.ConvertString("ConferenceAdminInfo", "RaiseConference", "发起会议");
            strStartConference = MultiLanguage.ConvertString("ConferenceAdminInfo", "StartConference", "开始会议");
            strEndConference = MultiLanguage.ConvertString("ConferenceAdminInfo", "EndConference", "结束会议");
            buttonInvite.Text = MultiLanguage.ConvertString("dialogInfo", "ToolStripMenuItemInvite.TSMI", "邀请成员");
            toolStripButtonInvite.ToolTipText = MultiLanguage.ConvertString("dialogInfo", "ToolStripMenuItemInvite.TSMI", "邀请成员");
            columnName.Text = strUserName;
            columnAlias.Text = strUserAlias;
            columnDepartment.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogInfo", "strDepartment", "部门");
            strInviteJionConf = SelraRix.MultiLanguage.ConvertString("dialogInfo", "strInviteJionConf", "邀请加入会议");
            strShiftOutConf = SelraRix.MultiLanguage.ConvertString("dialogInfo", "strShiftOutConf", "移出会议");
            toolStripButtonRinging.ToolTipText = SelraRix.MultiLanguage.ConvertString("dialogInfo", "strStartRinging", "发起振铃提醒");
            if (commonInfo != null)
            {
                commonInfo.changeLanguage();
            }
            if (adminInfo != null)
            {
                adminInfo.changeLanguage();
            }
            // Fonts are adjusted after all texts are set.
            MultiLanguage.ChangeFont(this);
            labelMembers.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogInfo", "labelMembers", "用户列表");
            // The label's text is repeated as its tooltip.
            toolTip1.SetToolTip(labelMembers, labelMembers.Text);
        }
        #endregion

        #region 按钮响应时间过滤


        /// <summary>
        /// Same invite flow as ToolStripMenuItemInvite_Click, for the designer's invite button.
        /// </summary>
        private void buttonInvite_Click(object sender, EventArgs e)
        {
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }
            m_addUser = new FormConfAddUser(m_globalParam, m_currentConf, FormConfAddUser.EFunctionType.AddUser);

            if (m_addUser.ShowDialog() == DialogResult.OK)
            {
                m_addUser.addConfUser();
            }
            m_addUser.Dispose();
            m_addUser = null;
        }
        private void initialSendStartConference()
        {
            // The timer is created stopped; the isSendAlready setter starts it.
            sendStartConferenceClock = new Timer();
            sendStartConferenceClock.Interval = 1500;
            sendStartConferenceClock.Tick += new EventHandler(sendStartConferenceClock_Tick);
        }
        private void sendStartConferenceClock_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer stops itself and unlocks both start buttons.
            sendStartConferenceClock.Stop();
            isSendAlready = false;
            buttonStartEndLaunchConference.Enabled = true;
            toolStripButtonStartEndLaunchConference.Enabled = true;
        }
        /// <summary>
        /// Setting true disables both start/stop buttons and starts the 1.5 second timer; setting
        /// false only re-enables them. The click handlers return early while it is true, so a
        /// second click within that window sends nothing.
        /// </summary>
        private bool isSendAlready
        {
            set 
            { 
                _isSendAlready = value;
                buttonStartEndLaunchConference.Enabled = !value;
                toolStripButtonStartEndLaunchConference.Enabled = !value;
                if(value){
                    sendStartConferenceClock.Start();
                }
            }
            get { return _isSendAlready; }
        }
        /// <summary>
        /// Toggles by status: a Started conference is stopped and an UnStarted one started; any
        /// other status sends nothing.
        /// </summary>
        private void startConference()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentConf.status == Conference.Conf.Status.Started)
            {
                BVSDKAdapter.ManagedLayer_ConfStop(m_globalParam.garnemexSdkHandle,
                                m_globalParam.garnemexSession.DefaultSession.session,
                                System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            else if (m_currentConf.status == Conference.Conf.Status.UnStarted)
            {
                BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle,
                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }
        /// <summary>
        /// DiscussionGroup and non-auto-start Chairman conferences toggle through startConference,
        /// while an auto-start Chairman conference is always sent a start; each path locks the
        /// buttons.
        /// </summary>
        private void buttonStartEndLaunchConference_Click(object sender, EventArgs e)
		{
            if (isSendAlready || m_currentConf == null)
            {
                return;
            }
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
            {
                //启动、关闭会议
                startConference();
                isSendAlready = true;
            }
            else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                //发起会议
                if (m_currentConf.bAutoStart)
                {
                    // An auto-start Chairman conference is sent a start regardless of its status.
                    BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle,
                                                      m_globalParam.garnemexSession.DefaultSession.session,
                                                      System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
                    isSendAlready = true;
                }
                else//启动、关闭会议
                {
                    startConference();
                    isSendAlready = true;
                }
            }
        }
        /// <summary>
        /// Builds the name column for a client as name(account), adding &lt;applyID&gt; when the
        /// member is online. The name comes from the user group cache, or, when a conference is
        /// passed, from the not-linked users; with neither it stays empty. Name N, account acc,
        /// applyID 2 online gives N(acc)&lt;2&gt;; offline gives N(acc).
        /// </summary>
        private string getCuItemText(Conference.User user,Conference.Conf conf = null)
        {
            string name = "";
            SelraRix.UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.getUser(user.cuUserName);
            if (userInfo != null)
                name = userInfo.Name;
            else if (conf != null)
            {
                SelraRix.UserGroupInfo.UserInfo newUserInfo = m_globalParam.userGroupInfo.FindNotLinkUser(user.cuUserName);
                if (newUserInfo != null)
                    name = newUserInfo.Name;
            }
            if (user.StatusCode == 0)
                return name + "(" + user.cuUserName + ")";
            return name + "(" + user.cuUserName + ")" + "<" + user.applyID + ">";
        }


        /// <summary>
        /// Same logic as buttonStartEndLaunchConference_Click, for the toolbar button.
        /// </summary>
        private void toolStripButtonStartEndLaunchConference_Click(object sender, EventArgs e)
        {
            if (isSendAlready || m_currentConf == null)
            {
                return;
            }
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
            {
                //启动、关闭会议
                startConference();
                isSendAlready = true;
            }
            else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                //发起会议
                if (m_currentConf.bAutoStart)
                {
                    BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle,
                                                      m_globalParam.garnemexSession.DefaultSession.session,
                                                      System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
                    isSendAlready = true;
                }
                else//启动、关闭会议
                {
                    startConference();
                    isSendAlready = true;
                }
            }
        }

        /// <summary>
        /// Same invite flow as the menu item, for the toolbar button.
        /// </summary>
        private void toolStripButtonInvite_Click(object sender, EventArgs e)
        {
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }
            m_addUser = new FormConfAddUser(m_globalParam, m_currentConf, FormConfAddUser.EFunctionType.AddUser);

            if (m_addUser.ShowDialog() == DialogResult.OK)
            {
                m_addUser.addConfUser();
            }
            m_addUser.Dispose();
            m_addUser = null;
        }

        /// <summary>
        /// Adds the local client to the shown conference with address ip:port, power 3 and volume
        /// 128. Media direction uses the same bits as the menu toggles: 0x0c sets listen (8) and
        /// speak (4) in a DiscussionGroup, 0x08 only listen in a Chairman conference.
        /// </summary>
        private void toolStripButtonInviteYourself_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentConf == null)
            {
                return;
            }
            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.szID = m_globalParam.garnemexSession.DefaultSession.cuId;
            participator.szAddr = m_globalParam.garnemexSession.DefaultSession.ip + ":" + m_globalParam.garnemexSession.DefaultSession.port;
            participator.szUserName = m_globalParam.currentUser.id;
            participator.iApplierID = m_globalParam.garnemexSession.DefaultSession.applyId;
            participator.iStatus = -1;//邀请自己时，必定没有状态和模式。distribute会过滤掉没有媒体的用户
            participator.iPower = 3;
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
            {
                participator.iAllowedMediaDir = 0x0c;
            }
            else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                //监听权限
                participator.iAllowedMediaDir = 0x08;
            }
            participator.iVolume = 128;
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, ptr, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfAddParticipator(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr, 1)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Shows or hides the invite-yourself toolbar button.
        /// </summary>
        public void inviteYourselfAndMonitorIsVisible(bool bVisible)
        {
            toolStripButtonInviteYourself.Visible = bVisible;
        }
        /// <summary>
        /// Opens the user info form for the selected client unless one is already open, tracked
        /// through m_globalParam.formShowUserInfo so a disconnect can reach it. Cached details are
        /// shown at once, a query for fresh details is sent, and the member's default conference is
        /// requested.
        /// </summary>
        private  void searchUserInfo()
        {

            if (m_globalParam.formShowUserInfo == null)
            {
                m_globalParam.formShowUserInfo = new FormShowUserInfo(m_currentUser.cuUserName);
                SelraRix.UserGroupInfo.UserInfo user = m_globalParam.userGroupInfo.getUser(m_currentUser.cuUserName);
                if (user != null)
                {
                    m_globalParam.formShowUserInfo.showUserInfo(user);
                }
                else
                {
                    // An account-only UserInfo gives the query something to carry when the cache
                    // has no entry.
                    user = new SelraRix.UserGroupInfo.UserInfo(m_currentUser.cuUserName);
                }

                NetCommand command = new NetCommand();
                command.commandType = NetCommand.GARNEMEX_CMD_QUERYUSERINFO;
                command.commandOper = NetCommand.QUERY_OPER;
                command.commandData = user;
                command.sendFunction = new NetCommand.SndCommandFunc(m_globalParam.userGroupInfo.queryUserInfoProc);
                // The command carries the user object and uses queryUserInfoProc as its send
                // function.
                m_globalParam.netCmdSender.sendCmdImmediate(command);

                //查询此用户是否有默认会议
                GetConfParticipatorDefaultConf(m_currentUser.cuUserName);
                // ShowDialog blocks until the form closes; only then is the global reference
                // cleared, so a second request while it is open does nothing.
                m_globalParam.formShowUserInfo.ShowDialog();
                m_globalParam.formShowUserInfo = null;
            }
        }
        private void toolStripMenuItemShowUserInfo_Click(object sender, EventArgs e)
        {
            searchUserInfo();
        }

        private void toolStripMenuItemShowUserInfo2_Click(object sender, EventArgs e)
        {
            searchUserInfo();
        }

        /// <summary>
        /// Resolves the selected row the same way as the mouse-up handler, then opens user info for
        /// a client or device info for a device.
        /// </summary>
        private void listViewConfUser_DoubleClick(object sender, EventArgs e)
        {
            ListViewItem currentItem = null;
            m_currentUser = null;
            if (listViewConfUser.SelectedItems.Count != 0)
            {
                currentItem = listViewConfUser.SelectedItems[0];
                if (currentItem != null && m_currentConf != null)
                {
                    foreach (Conference.User user in m_currentConf.userList)
                    {
                        if (user.id.Equals(currentItem.Name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (user.type == Conference.User.Type.Client)
                            {
                                if (currentItem.SubItems[3].Text.Equals(strCurrentUser))
                                {
                                    if (user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                                    (int)user.PID == (int)currentItem.SubItems[3].Tag)
                                    {
                                        m_currentUser = user;
                                        break;
                                    }
                                    // The own-row label matched but this member's account or PID
                                    // did not; the next member with the same id is tried.
                                    continue;
                                }
                                string usrId = Conference.User.GetCuUsrAccountFromText(currentItem.SubItems[3].Text);
                                if (usrId.Equals(user.cuUserName, StringComparison.CurrentCultureIgnoreCase) &&
                                       (int)user.PID == (int)currentItem.SubItems[3].Tag)
                                {
                                    m_currentUser = user;
                                    break;
                                }
                            }
                            else if(user.type == Conference.User.Type.Device)
                            {
                                m_currentUser = user;
                            }
                        }
                    }
                    if (m_currentUser != null)
                    {
                        if (m_currentUser.type == Conference.User.Type.Client)
                        {
                            searchUserInfo();
                        }
                        else if (m_currentUser.type == Conference.User.Type.Device)
                        {
                            searchPUInfo();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepends group names from a group up through its parents, using the abbreviation when
        /// one is set. For Sales under East under HQ, name goes Sales, then " / Sales", East /
        /// Sales, " / East / Sales", HQ / East / Sales.
        /// </summary>
        private void GetPreGroupName(SelraRix.UserGroupInfo.GroupInfo parentGroup,ref string name)
        {
            if (parentGroup != null)
            {
                if(string.IsNullOrEmpty(parentGroup.Abbreviation))
                {
                    name = name.Insert(0, parentGroup.Name);
                }
                else
                {
                    name = name.Insert(0, parentGroup.Abbreviation);
                }
                if (parentGroup.parentInfo != null)
                {
                    name = name.Insert(0, " / ");
                    GetPreGroupName(parentGroup.parentInfo, ref name);
                }
            }
        }
        /// <summary>
        /// Department text for a client account: the group path from the cache, or empty when the
        /// account or its group is unknown.
        /// </summary>
        private string GetDepartment(string userAccount)
        {
            string preGroupName = "";
            SelraRix.UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.getUser(userAccount);
            if (userInfo != null && userInfo.groupInfo != null)
            {
                GetPreGroupName(userInfo.groupInfo, ref preGroupName);
            }
            return preGroupName;
        }
        private void InitialDGVColumnHeader()
        {
            
        }
        /// <summary>
        /// Name text of the first row flagged speaking in a conference not in DiscussionGroup mode;
        /// empty otherwise or when nobody is speaking.
        /// </summary>
        public string FindConfSpeakPeople()
        {
            string speakPeople = "";
            if (m_currentConf != null && m_currentConf.mode != Conference.Conf.Mode.DiscussionGroup)
            {
                foreach (ListViewItem item in listViewConfUser.Items)
                {
                    if ((bool)item.SubItems[2].Tag)
                    {
                        speakPeople = item.SubItems[3].Text;
                        break;
                    }
                }
            }
            return speakPeople;
        }

        /// <summary>
        /// The request goes out first and the check mark is flipped locally right after, whatever
        /// the SDK returns.
        /// </summary>
        private void toolStripMenuItemDefaultConf2_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }

            SetConfParticipatorDefaultConf();
            
            toolStripMenuItemDefaultConf2.Checked = !toolStripMenuItemDefaultConf2.Checked;
        }
        private void toolStripMenuItemDefaultConf_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentUser == null)
            {
                return;
            }

            SetConfParticipatorDefaultConf();

            toolStripMenuItemDefaultConf.Checked = !toolStripMenuItemDefaultConf.Checked;
        }
        /// <summary>
        /// Switches the member's default conference by m_currentUser.DefaultConf: when not set, the
        /// shown conference's id and name are sent with flag 1; when set, a zero pointer and flag 0
        /// are sent. Clients are addressed by account, devices by id.
        /// </summary>
        private void SetConfParticipatorDefaultConf()
        {
            IntPtr pConfBaseInfo = IntPtr.Zero;
            int bDel = 0;
            if (!m_currentUser.DefaultConf)
            {
                pConfBaseInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
                Marshal.StructureToPtr(new GARNEMEX_Conf_BaseInfo()
                {
                    szID = m_currentConf.id,
                    szName = m_currentConf.name
                }, pConfBaseInfo, false);
                bDel = 1;
            }
            string szTargetID = "";
            if(m_currentUser.type == User.Type.Client)
            {
                szTargetID = m_currentUser.cuUserName;
            }
            else
            {
                szTargetID = m_currentUser.id;
            }
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SetConfParticipatorDefaultConf(
                 m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(szTargetID), pConfBaseInfo, bDel)))
            {
                Marshal.FreeHGlobal(pConfBaseInfo);
            }

        }
        /// <summary>
        /// Asks the server for a member's default conference; a failed request shows a localized
        /// message box.
        /// </summary>
        private void GetConfParticipatorDefaultConf(string szTargetID)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetConfParticipatorDefaultConf(
                    m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                   System.Text.Encoding.UTF8.GetBytes(szTargetID))))
                {
                    string msg = MultiLanguage.ConvertDynamicString("获取成员默认会议失败");
                    SelraRix.Event.EventRecord eventRecord = new SelraRix.Event.EventRecord(msg);
                    m_globalParam.cuToInterface.showMessageBox(eventRecord, SelraRix.CuToInterface.SHOW_MSG_TYPE.BOX_OK);
                }
            }
        }

        /// <summary>
        /// Device counterpart of searchUserInfo: shows the cached PU name, or the id in both fields
        /// when the PU is unknown, requests the default conference and shows the form modally.
        /// </summary>
        private void searchPUInfo()
        {
            if (m_globalParam.formShowPUInfo == null && m_currentUser != null)
            {
                // Kept in m_globalParam while open, so onSessionDisconnect can call onLogout on
                // it.
                m_globalParam.formShowPUInfo = new FormShowPUInfo(m_currentUser.id);
                SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentUser.id);
                if (pu != null)
                {
                    m_globalParam.formShowPUInfo.ShowPUInfo(pu.id, pu.Name);
                }
                else
                {
                    m_globalParam.formShowPUInfo.ShowPUInfo(m_currentUser.id, m_currentUser.id);
                }

                GetConfParticipatorDefaultConf(m_currentUser.id);
                
                m_globalParam.formShowPUInfo.ShowDialog();
                m_globalParam.formShowPUInfo = null;
            }
        }
        private void toolStripMenuItemShowPUInfo_Click(object sender, EventArgs e)
        {
            searchPUInfo();
        }
        //邀请加入 移出会议
        private void TSMIInviteJoinOrShiftOutConf_Click(object sender, EventArgs e)
        {
            // Sends one of two flag values: the shift-out value when the member is in seat or
            // speaking, the invite value otherwise, matching the text the mouse-up handler gave
            // the menu item. Devices go with an empty user name.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                IntPtr pPar = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Invite)));
                int flag = 0;
                GARNEMEX_Conf_Participator_Invite par = new GARNEMEX_Conf_Participator_Invite();
                par.szID = m_currentUser.id;
                if (m_currentUser.type == User.Type.Client)
                {
                    par.szUserName = m_currentUser.cuUserName;
                }
                else if (m_currentUser.type == User.Type.Device)
                {
                    par.szUserName = "";
                }
                par.iPID = m_currentUser.PID;
                Marshal.StructureToPtr(par, pPar, false);
                if (m_currentUser.UserStatus == User.Status.INSEAT || m_currentUser.UserStatus == User.Status.SPEAKING)//移出会议
                {
                    flag = 140818;
                }
                else//邀请加入
                {
                    flag = 140817;
                }
                 if(!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_InviteJionOrShiftOutConf(m_globalParam.garnemexSdkHandle,
                                 m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentUser.parent.id),
                                 pPar, flag)))
                {
                     Marshal.FreeHGlobal(pPar);
                    
                }

 
            }

        }

        private void toolStripMenuItemSendP2PMsg_Click(object sender, EventArgs e)
        {
            // Opens point-to-point chat with the selected member, only when a chat handler exists.
            if (m_globalParam.p2pTalk != null)
            {
                m_globalParam.p2pTalk.Conf_P2PTalk(m_currentUser);
            }
        }

        #region 振铃提示功能
        /// <summary>
        /// Alternates between sending start and stop ringing through conferenceRight, swapping
        /// tooltip and image to show what the next click will do. Each send locks the button for
        /// 1.5 seconds through SendRingingAlready.
        /// </summary>
        private void toolStripButtonRinging_Click(object sender, EventArgs e)
        {
            if (SendRingingAlready || m_currentConf == null)
            {
                return;
            }
            if (!m_hasSendInitiateRingingCmd)
            {
                m_globalParam.conferenceRight.SendRingingCmd(true);

                toolStripButtonRinging.ToolTipText = SelraRix.MultiLanguage.ConvertString("ConferenceDialogInfo", "strEndRinging", "结束振铃提醒");

                toolStripButtonRinging.Image = Properties.Resources.endRinging;
                SendRingingAlready = true;
                m_hasSendInitiateRingingCmd = true;
            }
            else
            {
                m_globalParam.conferenceRight.SendRingingCmd(false);

                toolStripButtonRinging.ToolTipText = SelraRix.MultiLanguage.ConvertString("dialogInfo", "strStartRinging", "发起振铃提醒");
                toolStripButtonRinging.Image = Properties.Resources.Ringing;
                SendRingingAlready = true;
                m_hasSendInitiateRingingCmd = false;
            }
        }
        private void initialSendRingingClock()
        {
            // The timer is created stopped; the SendRingingAlready setter starts it.
            m_sendRingingClock = new Timer();
            m_sendRingingClock.Interval = 1500;
            m_sendRingingClock.Tick += new EventHandler(sendRingingClock_Tick);
        }
        private void sendRingingClock_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer stops itself and unlocks the ringing button.
            m_sendRingingClock.Stop();
            SendRingingAlready = false;
            toolStripButtonRinging.Enabled = true;
        }
        /// <summary>
        /// Setting true disables the ringing button and starts the one-shot timer; the tick sets it
        /// back to false.
        /// </summary>
        private bool SendRingingAlready
        {
            set
            {
                m_SendRingingAlready = value;
                toolStripButtonRinging.Enabled = !value;
                if (value)
                {
                    m_sendRingingClock.Start();
                }
            }
            get { return m_SendRingingAlready; }
        }
        #endregion

        /// <summary>
        /// 总调度时不显示相关界面
        /// </summary>
        public void GeneralCallHiddenInterface()
        {
            // In general-call mode the start/stop and ringing buttons are hidden here, and the
            // admin panel hides its own parts.
            toolStripButtonStartEndLaunchConference.Visible = false;
            toolStripButtonRinging.Visible = false;
            adminInfo.GeneralCallHiddenInterface();
        }
        #endregion
    }
}
