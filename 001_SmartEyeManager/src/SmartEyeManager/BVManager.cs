/*
 * Main window of the manager. The constructor puts the shared objects into ManagerGlobalParam,
 * then builds GlobalPage, which owns the ten left-hand panes and the right-hand main page. Once
 * the window is shown, the login dialog opens. sessionLoginOk enables navigation and selects the
 * device pane. selectButton swaps the left pane, clears the right page and creates the path or
 * route map the first time that pane opens. The overridden callbacks forward search and query
 * results to the matching pane. LogoutWithNoConfirm and ClearResource end the session, reset the
 * panes and controls, and show the login dialog again unless the window is exiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.PUControlManager;

namespace SmartEyeManager
{
    /// <summary>
    /// 主界面按钮。低字节是左侧导航按钮的序号（0x02 为日志），高位表示设备面板中正在显示的配置页。
    /// </summary>
    public enum ControlButtonType
    {
        /// <summary>
        /// Values 0 to 9 match the order of the navigation names in InitializeComponent, and each
        /// value is stored in its button's Tag, so a click hands it straight to selectButton.
        /// </summary>
        BUTTON_DEVICE = 0x00,
        BUTTON_USER = 0x01,
        BUTTON_LOG = 0x02,
        BUTTON_DECODER = 0x03,
        BUTTON_NRU = 0x04,
        BUTTON_VTDU = 0x05,
        BUTTON_CENTRAL_SERVER = 0x06,
        BUTTON_ALARM = 0x07,
        BUTTON_PATH = 0x08,
        BUTTON_ROUTE_PLAN = 0x09,
        /// <summary>
        /// 0x100 | 0x00 is 0x100, and its low byte is 0, the same as BUTTON_DEVICE.
        /// panelMainPage_ControlAdded relies on this to treat the GPS page as part of the device
        /// pane.
        /// </summary>
        BUTTON_CONFIG_GPS = 0x100 | BUTTON_DEVICE,
    }

    /// <summary>
    /// 管理器主界面：登录、注销、退出，状态栏，左侧十个导航面板（由GlobalPage持有）和右侧主页面，以及电子地图宿主。
    /// </summary>
    public class BVManager : FormMain
    {
        /// <summary>
        /// 地图句柄信息，路径管理和路线规划的地图共用。
        /// </summary>
        public class CMapHandleInfo
        {
            /// <summary>
            /// selectButton passes one instance of this class by ref to both the path and the route
            /// editors' InitializationMap, so both editors fill in the same object.
            /// </summary>
            public IntPtr MapHandle = IntPtr.Zero;
            public IntPtr RouteMapHandle = IntPtr.Zero;
            public BVMapAdapter.OnEvent onEvent;
            public BVMapAdapter.OnEvent onRouteEvent;
        }

        /// <summary>
        /// 注销：结束与服务器的会话（各面板由ClearResource清空）。
        /// </summary>
        private class ManagerInterfaceToCu : InterfaceToCu
        {
            private ManagerGlobalParam m_globalParam;

            /// <summary>
            /// The base class also receives the global parameters; the copy kept here is what
            /// logout reads the login address from.
            /// </summary>
            public ManagerInterfaceToCu(ManagerGlobalParam globalParam) : base(globalParam)
            {
                m_globalParam = globalParam;
            }

            public override void logout()
            {
                // Logs out of the server at the IP and port from the login config.
                m_globalParam.garnemexSession.logout(m_globalParam.config.LoginIp, m_globalParam.config.LoginPort);
            }
        }

        public delegate void eventOnSelectButtonChange();
        /// <summary>
        /// 导航按钮切换后调用。
        /// </summary>
        public eventOnSelectButtonChange onSelectButtonChange;

        /// <summary>
        /// 当前导航按钮（ControlButtonType）。
        /// </summary>
        public int m_CurrentCtrlButton = -1;
        /// <summary>
        /// 登录后第一次收到本用户信息前为true，用于检查管理权限。
        /// </summary>
        public bool m_IsFirstLogin = false;

        private ManagerGlobalParam m_globalParam;
        private CuSession.Session m_session;
        /// <summary>
        /// Created once with the form and passed by ref to both map editors in selectButton.
        /// </summary>
        private CMapHandleInfo m_mapHandleInfo = new CMapHandleInfo();
        /// <summary>
        /// Set before the path map is initialized, so InitializationMap runs once for the life of
        /// the form; ClearResource does not reset it, so the map is not recreated after a logout
        /// and new login.
        /// </summary>
        private bool m_pathMapInit = false;
        /// <summary>
        /// Same once-only rule as m_pathMapInit, for the route-planning map.
        /// </summary>
        private bool m_routeMapInit = false;
        /// <summary>
        /// Set by ExitManager and FormClosing; LogoutWithNoConfirm checks it so the login dialog
        /// does not reopen while the window is closing.
        /// </summary>
        private bool m_exit = false;

        private MenuStrip menuStripMain;
        private ToolStripMenuItem toolStripMenuItemSystem;
        private ToolStripMenuItem toolStripMenuItemLogin;
        private ToolStripMenuItem toolStripMenuItemLogout;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStrip toolStripNavigation;
        private SplitContainer splitContainerMain;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabelImage;
        private ToolStripStatusLabel toolStripStatusLabelInfo;
        private ToolStripStatusLabel toolStripStatusLabelUser;
        private ToolStripStatusLabel toolStripStatusLabelSystem;
        /// <summary>
        /// Index i holds the button whose Tag is i, so selectButton can set Checked by comparing
        /// the index with the ControlButtonType value.
        /// </summary>
        private ToolStripButton[] m_navigationButtons;

        public BVManager(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            Text = MultiLanguage.ConvertString2("SHOW_BOX_MSG", "SelraRix管理器");

            // 各全局对象在页面创建之前建好，页面的构造函数会用到它们
            m_globalParam.mainForm = this;
            m_globalParam.loginForm = new FormLogin(m_globalParam);
            // 登录界面输入检查的提示图标（ok、error、find）和等待时的图片（loading）
            m_globalParam.loginForm.ResTable.Add("ok", SystemIcons.Information);
            m_globalParam.loginForm.ResTable.Add("error", SystemIcons.Error);
            m_globalParam.loginForm.ResTable.Add("find", SystemIcons.Question);
            m_globalParam.loginForm.ResTable.Add("loading", SystemIcons.Information.ToBitmap());
            m_globalParam.garnemexSession = new CuSession(m_globalParam);
            m_globalParam.garnemexDialog = new CuDialog(m_globalParam);
            m_globalParam.serverCurrentTime = new GetServerCurrentTime(m_globalParam);
            m_globalParam.interfaceToCu = new ManagerInterfaceToCu(m_globalParam);
            // Uses the form's own icon as a bitmap and the system status label built in
            // InitializeComponent.
            m_globalParam.cuToInterface = new InterfaceAdapter(m_globalParam, Icon.ToBitmap(), toolStripStatusLabelSystem);
            m_globalParam.userGroupInfo = new UserGroupInfo(m_globalParam);
            m_globalParam.cuFtp = new CuFtp(m_globalParam);
            m_globalParam.nruManager = new NruManage(m_globalParam);
            m_globalParam.globalPage = new GlobalPage(m_globalParam);

            // The right half of the split container hosts GlobalPage's main panel, which
            // selectButton empties and refills.
            splitContainerMain.Panel2.Controls.Add(m_globalParam.globalPage.panelMainPage);
            m_globalParam.globalPage.panelMainPage.Dock = DockStyle.Fill;
            // Every control added to the main page passes through panelMainPage_ControlAdded,
            // which keeps the GPS page state in m_CurrentCtrlButton.
            m_globalParam.globalPage.panelMainPage.ControlAdded += panelMainPage_ControlAdded;

            // The login dialog opens from Shown rather than the constructor, so it is modal over a
            // main window that is already visible.
            Shown += BVManager_Shown;
            FormClosing += BVManager_FormClosing;
        }

        /// <summary>
        /// Logout and all ten navigation buttons start disabled; sessionLoginOk enables them. Each
        /// button's Tag holds its index as a boxed int, which the click handler unboxes. The
        /// information label springs to fill the status bar's free width.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStripMain = new MenuStrip();
            this.toolStripMenuItemSystem = new ToolStripMenuItem();
            this.toolStripMenuItemLogin = new ToolStripMenuItem();
            this.toolStripMenuItemLogout = new ToolStripMenuItem();
            this.toolStripMenuItemExit = new ToolStripMenuItem();
            this.toolStripNavigation = new ToolStrip();
            this.splitContainerMain = new SplitContainer();
            this.statusStripMain = new StatusStrip();
            this.toolStripStatusLabelImage = new ToolStripStatusLabel();
            this.toolStripStatusLabelInfo = new ToolStripStatusLabel();
            this.toolStripStatusLabelUser = new ToolStripStatusLabel();
            this.toolStripStatusLabelSystem = new ToolStripStatusLabel();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.toolStripMenuItemSystem.Name = "toolStripMenuItemSystem";
            this.toolStripMenuItemSystem.Text = "系统";
            this.toolStripMenuItemLogin.Name = "toolStripMenuItemLogin";
            this.toolStripMenuItemLogin.Text = "登录";
            this.toolStripMenuItemLogin.Click += new EventHandler(this.toolStripMenuItemLogin_Click);
            this.toolStripMenuItemLogout.Name = "toolStripMenuItemLogout";
            this.toolStripMenuItemLogout.Text = "注销";
            this.toolStripMenuItemLogout.Enabled = false;
            this.toolStripMenuItemLogout.Click += new EventHandler(this.toolStripMenuItemLogout_Click);
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Text = "退出";
            this.toolStripMenuItemExit.Click += new EventHandler(this.toolStripMenuItemExit_Click);
            this.toolStripMenuItemSystem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemLogin, this.toolStripMenuItemLogout, this.toolStripMenuItemExit });
            this.menuStripMain.Items.Add(this.toolStripMenuItemSystem);
            this.menuStripMain.Name = "menuStripMain";
            // 
            // toolStripNavigation：顺序与ControlButtonType一致
            // 
            string[] names = { "设备管理", "用户管理", "日志管理", "解码器管理", "NRU管理", "VTDU管理", "中心服务器", "报警联动", "路径管理", "路线规划" };
            m_navigationButtons = new ToolStripButton[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                ToolStripButton button = new ToolStripButton();
                button.Name = "toolStripButtonNavigation" + i;
                button.Text = names[i];
                button.Tag = i;
                button.Enabled = false;
                button.Click += new EventHandler(this.toolStripButtonNavigation_Click);
                m_navigationButtons[i] = button;
            }
            this.toolStripNavigation.Items.AddRange(m_navigationButtons);
            this.toolStripNavigation.Name = "toolStripNavigation";
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            // 左侧导航面板宽度固定，窗口缩放时只改变右侧主页面
            this.splitContainerMain.FixedPanel = FixedPanel.Panel1;
            this.splitContainerMain.Size = new Size(1200, 730);
            this.splitContainerMain.SplitterDistance = 300;
            // 
            // statusStripMain
            // 
            this.toolStripStatusLabelImage.Name = "toolStripStatusLabelImage";
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            this.toolStripStatusLabelInfo.Spring = true;
            this.toolStripStatusLabelInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelSystem.Name = "toolStripStatusLabelSystem";
            this.toolStripStatusLabelUser.Name = "toolStripStatusLabelUser";
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabelImage, this.toolStripStatusLabelInfo, this.toolStripStatusLabelSystem, this.toolStripStatusLabelUser });
            this.statusStripMain.Name = "statusStripMain";
            // 
            // BVManager
            // 
            this.ClientSize = new Size(1272, 800);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripNavigation);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.statusStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "BVManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 登录、注销、退出
        private void BVManager_Shown(object sender, EventArgs e)
        {
            showLoginForm();
        }

        private void showLoginForm()
        {
            // 登录界面可见时再调用ShowDialog会抛出异常
            if (!m_globalParam.loginForm.Visible)
            {
                // ShowDialog blocks until the login dialog closes, with this form as its owner.
                m_globalParam.loginForm.ShowDialog(this);
            }
        }

        private void toolStripMenuItemLogin_Click(object sender, EventArgs e)
        {
            showLoginForm();
        }

        private void toolStripMenuItemLogout_Click(object sender, EventArgs e)
        {
            // Anything but OK, including Cancel or closing the box, leaves the session untouched.
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("CuSession_LoginOutServer"),
                MessageBoxIcon.Question, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            LogoutWithNoConfirm();
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            // Goes through BVManager_FormClosing, which logs out if a session is open.
            Close();
        }

        /// <summary>
        /// 会话登录成功（InterfaceAdapter.onSessionLoginOk）。
        /// </summary>
        public void sessionLoginOk()
        {
            // Stays true until the first user information arrives. ClearResource sets it back to
            // false.
            m_IsFirstLogin = true;
            toolStripMenuItemLogin.Enabled = false;
            toolStripMenuItemLogout.Enabled = true;
            foreach (ToolStripButton button in m_navigationButtons)
            {
                button.Enabled = true;
            }
            toolStripStatusLabelUser.Text = MultiLanguage.ConvertString("FormMonitorMain", "UserName", "登录名") + ":" + m_globalParam.config.LoginUsrName;
            // ClearResource left m_CurrentCtrlButton at -1, so this device selection is never
            // skipped as a repeat.
            selectButton((int)ControlButtonType.BUTTON_DEVICE);
        }

        /// <summary>
        /// 记下当前会话，状态栏显示服务器名。
        /// </summary>
        public void getSession(CuSession.Session session)
        {
            // A null session only clears the stored reference; the status text keeps its old
            // value.
            m_session = session;
            if (session != null)
            {
                SetStatusStripInfo(session.Alias);
            }
        }

        /// <summary>
        /// 不经确认直接注销（例如当前用户没有管理权限），然后重新显示登录界面。
        /// </summary>
        public void LogoutWithNoConfirm()
        {
            // Without a default session the server is not contacted, but the panes are still
            // cleared below.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.interfaceToCu.logout();
            }
            ClearResource();
            if (!m_exit)
            {
                // BeginInvoke queues showLoginForm on the UI thread's message loop, so the modal
                // dialog opens after the current call returns instead of blocking inside it.
                BeginInvoke(new MethodInvoker(showLoginForm));
            }
        }

        /// <summary>
        /// 会话断开或注销后清空各面板。
        /// </summary>
        public void ClearResource()
        {
            m_session = null;
            m_IsFirstLogin = false;
            GlobalPage page = m_globalParam.globalPage;
            // The device pane's sort timer is cleared and its timer disposed before its nodes are
            // removed.
            page.deviceLeft.ClearSortTimer();
            page.deviceLeft.disposeTimer();
            page.deviceLeft.ClearAllNode();
            page.userLeft.ClearAllNode();
            page.logLeft.ClearAllNode();
            page.decoderManagerLeft.ClearAllNode();
            page.nruLeft.clearResource();
            page.vtduLeft.clearResource();
            page.alarmLeft.ClearAllNode();
            // Both halves are emptied; the pane controls stay alive in GlobalPage and are added
            // back by selectButton.
            page.panelMainPage.Controls.Clear();
            splitContainerMain.Panel1.Controls.Clear();
            // -1 matches no button, so the next selectButton call rebuilds the panes.
            m_CurrentCtrlButton = -1;
            foreach (ToolStripButton button in m_navigationButtons)
            {
                button.Enabled = false;
                button.Checked = false;
            }
            toolStripMenuItemLogin.Enabled = true;
            toolStripMenuItemLogout.Enabled = false;
            toolStripStatusLabelUser.Text = "";
            // The optional image argument is passed as null, so the status icon is removed along
            // with the text.
            SetStatusStripInfo("", null);
        }

        /// <summary>
        /// 退出管理器（例如UKey拔出）。
        /// </summary>
        public void ExitManager()
        {
            // Close then raises FormClosing, which logs out if a session is open.
            m_exit = true;
            Close();
        }

        private void BVManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_exit = true;
            // The null check on garnemexSession covers a close that happens before that object
            // exists.
            if (m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.interfaceToCu.logout();
            }
        }
        #endregion

        #region 状态栏
        public void SetStatusStripInfo(string text, Image image = null)
        {
            toolStripStatusLabelInfo.Text = text;
            // With the default null image, the status icon is hidden.
            toolStripStatusLabelImage.Image = image;
        }
        #endregion

        #region 导航
        private void toolStripButtonNavigation_Click(object sender, EventArgs e)
        {
            // The Tag set in InitializeComponent is unboxed back to the button's ControlButtonType
            // value.
            selectButton((int)((ToolStripButton)sender).Tag);
        }

        /// <summary>
        /// 切换左侧面板，清空右侧主页面，然后通知onSelectButtonChange。
        /// </summary>
        private void selectButton(int button)
        {
            // Clicking the current button does nothing and does not raise onSelectButtonChange.
            // While the GPS page is showing, the value is 0x100, so clicking the device button (0)
            // does not match and rebuilds the device pane.
            if (button == m_CurrentCtrlButton)
            {
                return;
            }
            GlobalPage page = m_globalParam.globalPage;
            Control left;
            switch ((ControlButtonType)button)
            {
                case ControlButtonType.BUTTON_USER: left = page.userLeft; break;
                case ControlButtonType.BUTTON_LOG: left = page.logLeft; break;
                case ControlButtonType.BUTTON_DECODER: left = page.decoderManagerLeft; break;
                case ControlButtonType.BUTTON_NRU: left = page.nruLeft; break;
                case ControlButtonType.BUTTON_VTDU: left = page.vtduLeft; break;
                case ControlButtonType.BUTTON_CENTRAL_SERVER: left = page.centralServerManagerLeft; break;
                case ControlButtonType.BUTTON_ALARM: left = page.alarmLeft; break;
                case ControlButtonType.BUTTON_PATH: left = page.pathLeft; break;
                case ControlButtonType.BUTTON_ROUTE_PLAN: left = page.routeLeft; break;
                // BUTTON_DEVICE and any value not listed above fall back to the device pane.
                default: left = page.deviceLeft; break;
            }
            m_CurrentCtrlButton = button;
            for (int i = 0; i < m_navigationButtons.Length; i++)
            {
                m_navigationButtons[i].Checked = (i == button);
            }
            // The left half is cleared before the chosen pane is docked into it, so only one pane
            // is shown at a time.
            splitContainerMain.Panel1.Controls.Clear();
            left.Dock = DockStyle.Fill;
            splitContainerMain.Panel1.Controls.Add(left);
            // The right page is always cleared; only the path and route panes refill it here, and
            // the other panes add their own pages later.
            page.panelMainPage.Controls.Clear();

            // 电子地图在第一次打开路径或路线面板时创建
            if (button == (int)ControlButtonType.BUTTON_PATH && !m_pathMapInit)
            {
                // The flag is set before the call, so this block does not run again on later
                // visits even if initialization throws.
                m_pathMapInit = true;
                // Passing by ref lets the editor write the map handles and event callbacks into
                // the shared m_mapHandleInfo.
                page.pathLeft._mapRegionCreateForm.InitializationMap(ref m_mapHandleInfo);
            }
            else if (button == (int)ControlButtonType.BUTTON_ROUTE_PLAN && !m_routeMapInit)
            {
                m_routeMapInit = true;
                page.routeLeft._mapRegionCreateForm.InitializationMap(ref m_mapHandleInfo);
            }
            // the path and route panes' right side: their region editor with its map
            Control main = button == (int)ControlButtonType.BUTTON_PATH ? (Control)page.pathLeft._mapRegionCreateForm
                : button == (int)ControlButtonType.BUTTON_ROUTE_PLAN ? page.routeLeft._mapRegionCreateForm : null;
            // For every pane except path and route, main is null and the right page stays empty.
            if (main != null)
            {
                main.Dock = DockStyle.Fill;
                page.panelMainPage.Controls.Add(main);
            }
            // the pane's tree and lists, read again each time it shows (once the map is there)
            if (button == (int)ControlButtonType.BUTTON_PATH)
            {
                // Runs after the map and the editor have been added, on every visit to the pane.
                page.pathLeft.Initialization();
            }
            else if (button == (int)ControlButtonType.BUTTON_ROUTE_PLAN)
            {
                page.routeLeft.Initialization();
            }
            else if (button == (int)ControlButtonType.BUTTON_CENTRAL_SERVER)
            {
                // The central server pane reloads its information each time it is selected.
                page.centralServerManagerLeft.ShowCentralServerInfo();
            }

            if (onSelectButtonChange != null)
            {
                onSelectButtonChange();
            }
        }

        /// <summary>
        /// 设备面板显示GPS配置页时，当前按钮记为BUTTON_CONFIG_GPS，以便区域信息送到该页。
        /// </summary>
        private void panelMainPage_ControlAdded(object sender, ControlEventArgs e)
        {
            // Only the low byte is compared, so both 0x00 and 0x100 pass. For example, 0x100 cast
            // to byte is 0. Any other pane, such as user (1), returns at this point.
            if ((byte)m_CurrentCtrlButton != (byte)ControlButtonType.BUTTON_DEVICE)
            {
                return;
            }
            // Adding the GPS page sets 0x100; adding any other page to the device pane sets 0
            // again.
            m_CurrentCtrlButton = (e.Control == m_globalParam.globalPage.puConfigGPS)
                ? (int)ControlButtonType.BUTTON_CONFIG_GPS : (int)ControlButtonType.BUTTON_DEVICE;
        }
        #endregion

        #region 设备检索
        public void refreshDeviceTree()
        {
            m_globalParam.globalPage.deviceLeft.ClearAllNode();
            // The device tree is emptied first, then the PU list is requested again for the
            // default session.
            m_globalParam.interfaceAdapter.getPuList(m_globalParam.garnemexSession.DefaultSession);
        }

        public override void OnBeginSearchPuList()
        {
            // Both the device pane and the route pane keep a device list, so both see the start
            // and end of each search.
            m_globalParam.globalPage.deviceLeft.OnBeginOneSearchManual();
            m_globalParam.globalPage.routeLeft.OnBeginOneSearchManual();
        }

        public override void OnFinishSearchPuList()
        {
            m_globalParam.globalPage.deviceLeft.OnFinshOneSearchManual();
            m_globalParam.globalPage.routeLeft.OnFinshOneSearchManual();
        }

        public override void OnFinishSearchPuListAll()
        {
            // Finishing the whole search is handled the same way as finishing one search.
            m_globalParam.globalPage.deviceLeft.OnFinshOneSearchManual();
            m_globalParam.globalPage.routeLeft.OnFinshOneSearchManual();
        }

        public override void OnSupportSearch()
        {
            // Search support, lack of support and timeouts go only to the device pane; the route
            // pane is not told.
            m_globalParam.globalPage.deviceLeft.OnSupportSearch();
        }

        public override void OnUnsupportSearch()
        {
            m_globalParam.globalPage.deviceLeft.OnUnSupportSearch();
        }

        public override void OnSearchTimeout()
        {
            m_globalParam.globalPage.deviceLeft.OnSearchTimeout();
        }

        public override void OnFinishKeywordSearch(string keyWord)
        {
            m_globalParam.globalPage.deviceLeft.OnFinishKeywordSearch(keyWord);
        }
        #endregion

        #region 用户检索
        public override void SearchUserListToDlg(int code, object userData)
        {
            UserManageLeftSetting userLeft = m_globalParam.globalPage.userLeft;
            // A code not listed in the switch is ignored.
            switch ((SearchUserList.SearchUserListNotifyType)code)
            {
                case SearchUserList.SearchUserListNotifyType.OneBegin: userLeft.BeginOneSearch(); break;
                case SearchUserList.SearchUserListNotifyType.OneFinish: userLeft.FinishOneSearch(); break;
                case SearchUserList.SearchUserListNotifyType.AllFinish: userLeft.FinishAllSearch(); break;
                case SearchUserList.SearchUserListNotifyType.ServerSupport: userLeft.ServerSupport(); break;
                case SearchUserList.SearchUserListNotifyType.ServerUnsupport: userLeft.ServerUnsupport(); break;
                case SearchUserList.SearchUserListNotifyType.TimeOut: userLeft.SearchTimeOut(); break;
            }
        }

        public override void OnGetOnLineUserList(ArrayList onlineUserList)
        {
            // The online list InterfaceAdapter.getOnLineUserList asked for is done.
            NetworkCmdSend.NetCommand done = new NetworkCmdSend.NetCommand();
            // The command built here has the same type, operation and session as the online-user
            // request, so the sender can mark that request as done before the list is shown.
            done.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_LIST_ONLINE;
            done.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
            done.commandData = m_globalParam.garnemexSession.DefaultSession;
            m_globalParam.netCmdSender.sendDone(done);
            m_globalParam.globalPage.OnlineUserInfo.showOnLineUser(onlineUserList);
        }

        public override void OnGetOnLineUserInfo(UserGroupInfo.OnlineUserAllInfo onlineUserInfo)
        {
            m_globalParam.globalPage.OnlineUserInfo.OnShowOnLineUserINFO(onlineUserInfo);
        }
        #endregion

        #region 路径和路线
        public override void OnGetMapRegionList(List<GARNEMEX_Region_Base> baseRegionList)
        {
            // Region list and region details go to the path pane.
            m_globalParam.globalPage.pathLeft.OnGetMapRegionList(baseRegionList);
        }

        public override void OnGetMapRegionInfo(GARNEMEX_Region_Info regionInfo)
        {
            m_globalParam.globalPage.pathLeft.OnGetMapRegionInfo(regionInfo);
        }

        public override void OnGetMapRegionRouteList(List<GARNEMEX_Route_Path> routePathList)
        {
            // Route path lists and route path details go to the route pane.
            m_globalParam.globalPage.routeLeft.OnGetMapRegionRouteList(routePathList);
        }

        public override void OnGetRoutePathMapRegionInfo(GARNEMEX_Route_Path routePath)
        {
            m_globalParam.globalPage.routeLeft.OnGetRoutePathMapRegionInfo(routePath);
        }

        public override void OnGetRouteMapRegionInfo(List<GARNEMEX_Route_Plan> routePlanList)
        {
            // 运单查询（导出窗口）的结果给导出窗口，其余是选中设备的计划
            RoutePlanning.RoutePlanLeftSetting routeLeft = m_globalParam.globalPage.routeLeft;
            // Plans go to the export window only when the route pane is in path mode and the
            // window exists; otherwise they go to the device plan view in the route editor.
            if (routeLeft.routePlanType == BVSDKAdapter.ERoutePlanType.eRouteType_Path && routeLeft.formExportInfo != null)
            {
                routeLeft.formExportInfo.onGetRoutePlanInfo(routePlanList);
            }
            else
            {
                routeLeft._mapRegionCreateForm.devicePlan.onGetRoutePlanInfo(routePlanList);
            }
        }
        #endregion
    }
}
