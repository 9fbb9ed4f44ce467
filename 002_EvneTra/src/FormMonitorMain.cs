/*
 * Builds and runs the monitoring client's main window. The constructor creates the login form, the
 * view panels and the session, adapter, conference and playback services, and stores each one in
 * the shared MonitorGlobalParam so other classes reach them through it. Once the window is shown,
 * workingAreaChange swaps one view into panelWorkingArea by left-button index, and initBVMap
 * starts the map lazily behind a ten-second watchdog that onMapInitFinish or procMapInitTimeout
 * ends. The rest handles login and logout through the login dialog, full screen and screen lock,
 * plugin menu items and their saved visibility, alarm and event windows, and tray blinking and
 * notification sounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.Event;
using EvneTra.Properties;
using EvneTra.RecordCheck;
using spPlugInterrelate;
using Timer = System.Windows.Forms.Timer;

namespace EvneTra
{
    /// <summary>
    /// 监视端的主界面访问入口/根节点
    /// </summary>
    public partial class FormMonitorMain : FormMain
    {
        private const int MIN_PANEL_VIDEO_SIZE = 660;
        /// <summary>
        /// Shared hub for services, panels and config. The constructor fills many of its members
        /// and nearly every other method reads them back, so the order of creation in the
        /// constructor matters.
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        /// <summary>
        /// 动画界面
        /// </summary>
        private Form previousAnimtion = null;

        /// <summary>
        /// 视频预览控件指针
        /// </summary>
        private VideoPanel m_videoPreviewPanel;

        /// <summary>
        /// 地图的指针
        /// </summary>
        private MapReviewPanel m_mapReviewPanel = null;

        /// <summary>
        /// 任务栏和系统任务栏图标闪烁控件，管理图标和任务栏闪烁
        /// </summary>
        private DialogBlink m_dialogBlink;

        /// <summary>
        /// 通知声音，不同的通知播放不同的声音
        /// </summary>
        private NotifySound m_notifySound;

        /// <summary>
        /// Signature for the key hooks. bIsFocus is true when the key goes down and false when it
        /// comes up. This form never passes bIsEnforce, so it keeps its default of false.
        /// </summary>
        public delegate void DeleOnSpaceKeyDownOrUp(bool bIsFocus, bool bIsEnforce = false);

        public DeleOnSpaceKeyDownOrUp onSpaceKeyIsDown; // 空格键监听函数---专门针对会议室
        public DeleOnSpaceKeyDownOrUp onEnterKeyIsDown; // 空格键监听函数---专门针对会议室回车

        public DeleOnSpaceKeyDownOrUp onEnterAndCtrlKeyIsDown;
        // enter and ctrl 监听函数--专门针对会议室回车

        private bool m_firstInitMapReviewer = true;
        private bool m_firstInitReplayMap  = true;

        /// <summary>
        /// Index of the view shown in panelWorkingArea, numbered as in workingAreaChange. It starts
        /// at -1 so the first call, workingAreaChange(0) from FormMain_Shown, is not skipped by the
        /// "already shown" check.
        /// </summary>
        private int m_currentLeftPanelButton;

        /// <summary>
        /// Ten-second watchdog for map start-up. initBVMap creates it, and either onMapInitFinish
        /// or procMapInitTimeout stops and releases it. Null means no map start-up is being
        /// watched.
        /// </summary>
        private Timer m_timerMapInit = null;
        private delegate void DeleMapInitTimeout();
        /// <summary>
        /// Static because timerMapInit_Tick is static. It is bound once, to the procMapInitTimeout
        /// of the first form that runs initBVMap.
        /// </summary>
        static DeleMapInitTimeout m_deleMapInitTimeout;

        /// <summary>
        /// 界面左侧按钮对应选择项的集合，点击不同的按钮，切换显示到
        /// </summary>
        private List<LeftSettingPanel.ButtonFunctonsEnum> m_listButtons = new List<LeftSettingPanel.ButtonFunctonsEnum>();

        /// <summary>
        /// Split-screen pattern of the preview view, an index into imageComboVideoArrange.
        /// workingAreaChange, FormMain_Resize and restoreMaximizedMonitor reapply it.
        /// </summary>
        private int m_videoArrangePattern;

        /// <summary>
        /// Panel sizes saved by maximizeMonitor before it collapses the panels, and put back by
        /// restoreMaximizedMonitor.
        /// </summary>
        private int m_bottomPanelHeight;
        private int m_leftPanelWidth;

        // 设置窗口
        private SettingDialogSwitch setDlg;

        /// <summary>
        /// True while the full-screen preview is on. FormMain_Resize skips relayout while it is
        /// set.
        /// </summary>
        private bool m_bMaximized;
        private int m_topPanelHeight;

        /// <summary>
        /// 初始化“录像检索”界面
        /// </summary>
        private void initRecordCheckPanel()
        {
            // The record-check view is built once and only re-parented by workingAreaChange, so
            // its state survives switching away and back.
            m_globalParam.recordDataSheet = new RecordCheckWorkingArea(m_globalParam);
            m_globalParam.recordDataSheet.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 视频预览界面
        /// </summary>
        public VideoPanel VideoPreviewPanel
        {
            get { return m_videoPreviewPanel; }
        }

        /// <summary>
        ///  初始化“视频预览“界面
        /// </summary>
        private void initVideoPreviewPanel()
        {
            // Needs m_globalParam.monitors. The constructor creates Monitors just before calling
            // this.
            m_videoPreviewPanel = new VideoPanel(m_globalParam.monitors);
            m_videoPreviewPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 监控界面初始化
        /// </summary>
        /// <param name="globalParam"></param>
        public FormMonitorMain(MonitorGlobalParam globalParam)
        {
            #region
            m_globalParam = globalParam;
            m_currentLeftPanelButton = -1;
            #endregion

            #region 登录界面的图片加载
            //登陆界面按钮图片
            spLoginControlLib.Resources.down = Properties.Resources.down;
            spLoginControlLib.Resources.enter = Properties.Resources.enter;
            spLoginControlLib.Resources.leave = Properties.Resources.leave;
            spLoginControlLib.Resources.login_inputbtn_down = Properties.Resources.login_inputbtn_down;
            spLoginControlLib.Resources.login_inputbtn_highlight = Properties.Resources.login_inputbtn_highlight;
            spLoginControlLib.Resources.login_inputbtn_normal = Properties.Resources.login_inputbtn_normal;

            // 初始化登录界面
            m_globalParam.loginForm = new FormLogin(m_globalParam);

            //登录界面
            m_globalParam.loginForm.LoinDelInfo = Properties.Resources.login_info;
            m_globalParam.loginForm.LoinDelOK = Properties.Resources.login_ok;
            m_globalParam.loginForm.LoginBackground = Properties.Resources.login;

            //登录错误提示界面的图片
            m_globalParam.loginForm.ResTable.Add("ok", Properties.Resources.ok);
            m_globalParam.loginForm.ResTable.Add("error", Properties.Resources.error);
            m_globalParam.loginForm.ResTable.Add("info", Properties.Resources.info);
            m_globalParam.loginForm.ResTable.Add("loading", Properties.Resources.loading);
            m_globalParam.loginForm.ResTable.Add("find", Properties.Resources.find);
            #endregion

            // Runs after the login form is prepared but before any designer field is used.
            // pictureBoxLogoPos1, toolStripStatusLabelShowInfo, imageComboVideoArrange and the
            // tool buttons are all null until this call.
            InitializeComponent();
            Text = BVSDKAdapter.PRODUCT_NAME + "Monitor";

            //读取设置的Logo
            if (m_globalParam.config.LogoPath != null && File.Exists(m_globalParam.config.LogoPath))
            {
                // A null LogoPath or a missing file skips loading. A file that exists but fails to
                // load is ignored, which leaves the picture box empty.
                try
                {
                    this.pictureBoxLogoPos1.Load(m_globalParam.config.LogoPath);
                }
                catch
                {
                }
            }

            //初始化左侧工作面板按钮
            leftPanelShiftButton = new LeftSettingPanel(m_globalParam, sizeablePanelSettings);

            //初始化“录像检索”界面
            initRecordCheckPanel();

            #region 请参见FormMonitorInit监控初始化信息
            // mainForm is published before the services below are constructed, so it is already
            // set while they are created.
            m_globalParam.mainForm = this;
            m_globalParam.monitors = new Monitors(m_globalParam);
            initVideoPreviewPanel();// 初始化“视频预览“界面
            m_mapReviewPanel = new MapReviewPanel(m_globalParam);
            m_mapReviewPanel.Dock = DockStyle.Fill;
            m_globalParam.mapPanel = m_mapReviewPanel;
            m_globalParam.garnemexSession = new CuSession(m_globalParam);
            m_globalParam.garnemexDialog = new CuDialog(m_globalParam);
            var cuAdapter = new CuAdapter(m_globalParam);
            m_globalParam.interfaceToCu = cuAdapter;
            m_globalParam.cuToInterface = new InterfaceAdapter(m_globalParam, Properties.Resources.MessageBoxLogo,
                toolStripStatusLabelShowInfo);
            m_globalParam.puGroup = new PuGroup(m_globalParam);
            m_globalParam.userGroupInfo = new UserGroupInfo(globalParam);
            m_globalParam.serverCurrentTime = new GetServerCurrentTime(globalParam);
            new UserGroupInfo.GroupInfo("");
            // Fills the pattern combo and sets its SelectedIndex, which raises
            // imageComboVideoArrange_SelectedIndexChanged. panelWorkingArea is still empty here,
            // so both Contains checks in that handler fail and no layout is applied.
            loadVideoArrangeImageComboBox();// 加载窗口标题和窗口显示个数
            m_globalParam.conference = new Conference(m_globalParam);
            m_globalParam.formConference = new FormConference(m_globalParam);
            m_globalParam.nruList = new NruList(m_globalParam);
            m_globalParam.puFtpList = new PuFtpList(m_globalParam);
            m_globalParam.cuFtp = new CuFtp(m_globalParam);
            m_globalParam.recordPlay = new RecordPlay(m_globalParam);
            m_globalParam.recordPlay.Dock = DockStyle.Fill;
            m_globalParam.picCompareRight = new PicCompareRight(m_globalParam);
            m_globalParam.picCompareRight.Dock = DockStyle.Fill;
            m_globalParam.conferenceRight = new ConferenceRight(m_globalParam);
            m_globalParam.conferenceRight.Dock = DockStyle.Fill;
            m_globalParam.formDownloadManage = new FormDownloadManage(m_globalParam);
            // Creates one FormTVWall for each non-primary screen, named after the screen's device
            // name and sized to its full bounds. FormMain_FormClosing hides these forms rather
            // than closing them.
            foreach (var screen in Screen.AllScreens)
            {
                if (!screen.Primary)
                {
                    FormTVWall formTSWalls = new FormTVWall(m_globalParam, screen);
                    formTSWalls.Text = formTSWalls.Name = screen.DeviceName;
                    formTSWalls.Height = screen.Bounds.Height;
                    formTSWalls.Width = screen.Bounds.Width;
                    m_globalParam.tvWalls.Add(formTSWalls);
                }
            }

            // 是否加载CSV文件中的解密密钥
            Task.Factory.StartNew(() =>
                   {
                       // Runs on a thread-pool task, so the constructor does not wait for the key
                       // file. Nothing here waits on the task, and an exception thrown inside it
                       // stays in the task instead of reaching this thread.
                       loadCSVFile();// 异步加载需要登录的文件
                   }
                );

            // An icon file in EXEIconLocation takes precedence over the embedded resource, and the
            // same icon is used for the taskbar and the tray. The path is built by plain string
            // concatenation, so EXEIconLocation needs its trailing separator.
            if (File.Exists(m_globalParam.localData.EXEIconLocation + "Monitor.ico"))
            {
                Icon exeIcon = new Icon(m_globalParam.localData.EXEIconLocation + "Monitor.ico");
                this.Icon = exeIcon;// 设置任务栏图标
                notifyIconDisplayMSG.Icon = exeIcon;// 系统托盘图标
            }
            else
            {
                this.Icon = Properties.Resources.MonitorIcon;// 设置任务栏图标
                notifyIconDisplayMSG.Icon = Properties.Resources.MonitorIcon;// 系统托盘图标
            }

            // The same file-first rule applies to the Manager and Player toolbar images.
            // Image.FromFile keeps the file open for as long as the image exists.
            if (File.Exists(m_globalParam.localData.EXEIconLocation + "Manager.png"))
            {
                Tool_StartManager.Image = Image.FromFile(m_globalParam.localData.EXEIconLocation + "Manager.png");
            }
            else
            {
                Tool_StartManager.Image = Properties.Resources.Manager;
            }

            if (File.Exists(m_globalParam.localData.EXEIconLocation + "Player.png"))
            {
                Tool_StartPlayer.Image = Image.FromFile(m_globalParam.localData.EXEIconLocation + "Player.png");
            }
            else
            {
                Tool_StartPlayer.Image = Properties.Resources.Player;
            }
            

            // Double-clicks on the tray icon are handed to TrayIconDBClick through
            // notifyIconDisplayMSG_MouseDoubleClick.
            notifyIconDisplayMSG.MouseDoubleClick += notifyIconDisplayMSG_MouseDoubleClick;

            #endregion
            // CheckForIllegalCrossThreadCalls is a static Control flag. With it off, WinForms
            // stops throwing InvalidOperationException when a control is accessed from a thread
            // other than the one that created it.
            CheckForIllegalCrossThreadCalls = false; // 多线程更改UI界面

            ToolStripMenuItemClearAlarmInfoList.Enabled = false; // 初始不显示列表

            
            MultiLanguage.setSoftwareName(m_globalParam.config.SoftwareName);

            toolStripStatusLabelUsrName.Click += toolStripStatusLabelUsrName_Click;

            // The settings dialog is created once and reused by every
            // toolStripButtonConference_Click. SetDlg exposes the same instance.
            setDlg = new SettingDialogSwitch(m_globalParam);

            // The designer sets KeyPreview to true, so these handlers see key events before the
            // focused child control does.
            KeyDown += FormMonitorMain_KeyDown;
            KeyUp += FormMonitorMain_KeyUp;

            // m_dialogBlink and m_notifySound are the last objects built here. The blink and sound
            // wrappers below return early while they are still null.
            m_dialogBlink = new DialogBlink(m_globalParam, this);

            m_notifySound = new NotifySound(m_globalParam);
        }

        private void InitLeftSettingPanel()
        {
            // The indexes match workingAreaChange: 0 preview, 1 record check, 2 track playback, 3
            // map, 4 conference, 5 picture compare, 6 remote playback. Each cast throws
            // InvalidCastException if getLeftSettingPanel returns another type at that index.
            m_globalParam.videoReview = (VideoReviewControl) leftPanelShiftButton.getLeftSettingPanel(0);
            m_globalParam.recordCheck = (RecordCheckControl) leftPanelShiftButton.getLeftSettingPanel(1);
            m_globalParam.mapReviewList = (MapReview) leftPanelShiftButton.getLeftSettingPanel(3);
            m_globalParam.recordPlayLeftPanel = (RecordPlayLeftPanel) leftPanelShiftButton.getLeftSettingPanel(2);
            m_globalParam.picCompareLeft = (PicCompareLeft) leftPanelShiftButton.getLeftSettingPanel(5);
            m_globalParam.conferenceLeft = (ConferenceLeft) leftPanelShiftButton.getLeftSettingPanel(4);
            m_globalParam.conferenceLeft.Dock = DockStyle.Fill;


            // 监视端添加远程回放菜单
            m_globalParam.RecordPlayRemoteLeftPanel = (UCRecordPlayRemoteLeftPanel)leftPanelShiftButton.getLeftSettingPanel(6);
            // The remote playback pair is wired both ways. The right-hand view gets its left panel
            // here and the left panel gets the right view just below, before either one is shown.
            m_globalParam.RecordPlayRemote = new UCRecordPlayRemote()
            {
                LeftPanel = m_globalParam.RecordPlayRemoteLeftPanel
            };
            m_globalParam.RecordPlayRemote.Dock = DockStyle.Fill;
            m_globalParam.RecordPlayRemoteLeftPanel.RightPanel = m_globalParam.RecordPlayRemote;

            // Runs after the plugin menu items exist, because loadLeftButtonsConfig appends one
            // left button per plugin using PlugCount.
            loadLeftButtonsConfig(); // 根据配置文件中的数据，加载可见的按钮
        }

        private void FormMonitorMain_KeyUp(object sender, KeyEventArgs e)
        {
            // Space goes only to onSpaceKeyIsDown. Enter goes to onEnterKeyIsDown when Ctrl is up
            // and to onEnterAndCtrlKeyIsDown when it is held. Release passes false, hooks that are
            // not assigned are skipped, and other keys are ignored.
            if (e.KeyCode == Keys.Space)
            {
                if (onSpaceKeyIsDown != null)
                    onSpaceKeyIsDown(false);
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (onEnterKeyIsDown != null && !e.Control)
                {
                    onEnterKeyIsDown(false);
                    return;
                }
                if (onEnterAndCtrlKeyIsDown != null && e.Control)
                {
                    onEnterAndCtrlKeyIsDown(false);
                }
            }
        }

        private void FormMonitorMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Mirrors FormMonitorMain_KeyUp but passes true for a press. A held key repeats
            // KeyDown, so a hook can receive several true calls before a single false.
            if (e.KeyCode == Keys.Space)
            {
                if (onSpaceKeyIsDown != null)
                    onSpaceKeyIsDown(true);
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (onEnterKeyIsDown != null && !e.Control)
                {
                    onEnterKeyIsDown(true); // 专门处理空白回车的响应方式
                    return;
                }
                if (onEnterAndCtrlKeyIsDown != null && e.Control)
                {
                    onEnterAndCtrlKeyIsDown(true);
                }
            }
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Moves the window to the primary screen's top-left corner and shows the preview view.
            // relogin then opens the login dialog modally, so this handler does not return until
            // that dialog closes.
            Location = new Point(Screen.PrimaryScreen.Bounds.Left, Screen.PrimaryScreen.Bounds.Top);
            workingAreaChange(0);
            relogin();
        }

        
        /// <summary>
        /// Map初始化成功后的回调
        /// </summary>
        public void onMapInitFinish(IntPtr mapHandle)
        {
            // Stopping and nulling the watchdog here also keeps the deferred tick in initBVMap
            // from starting it, in case the map reports ready before that tick runs.
            if (m_timerMapInit != null)
            {
                m_timerMapInit.Stop();
                m_timerMapInit.Dispose();
                m_timerMapInit = null;
            }

            // The map button is disabled in the designer and is enabled only once the map has
            // reported a successful start.
            leftPanelShiftButton.enableMapButton(true);
            this.Tool_ShowMap.Enabled = true;

            showMapReviewPanel();
            // After the first success, case 3 of workingAreaChange shows the existing map instead
            // of running initBVMap again.
            m_firstInitMapReviewer = false;
        }

        /// <summary>
        /// 重新登录平台
        /// </summary>
        public void relogin()
        {
            // Only the first entry of SessionList is checked. When it is connected, the user must
            // confirm with OK; any other answer returns and leaves the session and status bar
            // unchanged.
            if (m_globalParam.garnemexSession.SessionList.Count > 0)
            {
                CuSession.Session se = (CuSession.Session) m_globalParam.garnemexSession.SessionList[0];
                if (se.status)
                {
                    if (CuToInterface.showWinMsgBox(
                        MultiLanguage.ConvertDynamicString("CuSession_LoginOutServer"),
                        MessageBoxIcon.Asterisk, MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            // 清楚播放控件的信息：初始化视频播放的报警输出控件信息
            m_globalParam.videoReview.ClearAlertOutList();

            toolStripStatusLabelShowInfo.Text = "";
            tsslStrUserName.Text = "";
            m_globalParam.bServerRetry = false;
            toolStripStatusLabelUsrName.Text = "";

            // Logout runs only when a default session exists and no server retry is in progress.
            // Group data is saved to XML first, and serverLogout puts the login image back on
            // Tool_Server.
            if (m_globalParam.garnemexSession.DefaultSession != null && !m_globalParam.garnemexSession.ServerOnRetry)
            {
                m_globalParam.puGroup.saveXmlFile();

                m_globalParam.CuAdapter.logout();
                serverLogout();
            }

            // ShowDialog blocks until the login form closes. loginOk is the method here that fills
            // the status bar and switches the server button after a successful login.
            m_globalParam.loginForm.ShowDialog();
        }

        public void applySettingConfig()
        {
            // Same save-and-logout steps as relogin, but with no confirmation, no session check
            // and no login dialog. The Tool_Server image and tooltip are left as they are.
            m_globalParam.puGroup.saveXmlFile();
            tsslStrUserName.Text = "";
            m_globalParam.bServerRetry = false;
            toolStripStatusLabelUsrName.Text = "";

            m_globalParam.CuAdapter.logout();
        }

        public void loginOk()
        {
            BringToFront();
            // The localized label and the configured login name replace the blanks that relogin
            // left in the status bar.
            tsslStrUserName.Text = MultiLanguage.ConvertString("FormMonitorMain", "UserName", "登录名");
            toolStripStatusLabelUsrName.Text = m_globalParam.config.LoginUsrName;
            m_globalParam.bServerRetry = false;

            // 目的是防止强行退出 转发将摄像机列表清掉
            m_globalParam.puGroup.readXmlFile();

            // serverLogin gives Tool_Server the logout image and tooltip, so the same button is
            // then used to leave the server.
            serverLogin();
            //登录成功：提示音，提醒用户登录成功
            m_notifySound.ServerConnectOk();

        }

        private void tsslUsrName_Click(object sender, EventArgs e)
        {
            FormLoginUserInfo loginUserInfo = new FormLoginUserInfo();
            loginUserInfo.Show();
        }

        public int CurrentLeftPanel
        {
            get { return m_currentLeftPanelButton; }
        }

        public void workingAreaChange(int leftPanelButtonIdx)
        {
            // Selecting the view already shown returns before panelWorkingArea is cleared, so
            // nothing reloads. For example, calling workingAreaChange(0) twice runs the preview
            // setup once.
            if (m_currentLeftPanelButton == leftPanelButtonIdx) // 不需要重载界面
            {
                return;
            }
            // Clear only detaches the views. Each one is still held in a field or in m_globalParam
            // and is added back on a later switch.
            panelWorkingArea.Controls.Clear();
            switch (leftPanelButtonIdx)
            {
                case 0: // 视频预览界面
                    panelWorkingArea.Controls.Add(m_videoPreviewPanel);
                    m_globalParam.monitors.resetAllDialogDisplay();
                    // Restores the pattern the preview last used. Any SelectedIndexChanged this
                    // raises finds the same value as m_videoArrangePattern and does nothing,
                    // leaving layout to the explicit changeDisplayPattern call below.
                    imageComboVideoArrange.SelectedIndex = m_videoArrangePattern; // 设置为原来的样式
                    m_globalParam.monitors.changeDisplayPattern(imageComboVideoArrange.SelectedIndex, m_videoPreviewPanel);
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = true;
                    imageComboVideoArrange.Enabled = true;
                    // Leaving for the preview closes the map panel's videos. Case 3 reopens them
                    // with openVideoAll.
                    m_globalParam.mapPanel.closeVideoAll();
                    break;

                case 1: // 录像检索界面
                    panelWorkingArea.Controls.Add(m_globalParam.recordDataSheet);
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                    imageComboVideoArrange.Enabled = false;
                    // Views other than the preview hide the monitor dialogs with
                    // notDisplayAllDialog, and case 0 brings them back with resetAllDialogDisplay.
                    m_globalParam.monitors.notDisplayAllDialog();
                    m_globalParam.recordCheck.refreshEquipmentList();
                    m_globalParam.recordCheck.addPUGroupToCBX(); // 添加分组至下拉列表
                    break;

                case 2: // 轨迹回放界面
                    panelWorkingArea.Controls.Add(m_globalParam.recordPlay);
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                    imageComboVideoArrange.Enabled = false;
                    m_globalParam.monitors.notDisplayAllDialog();
                    
                    // Track playback also needs the map. initBVMap does work only while no
                    // MapReviewer exists, so it is cheap once the map has been created.
                    initBVMap();
                    
                    m_globalParam.recordPlay.UpdateCustomMark();//控制轨迹回放左侧landmark按钮可见性
                    break;

                case 6: // 远程回放界面
                    // Layout is suspended while the remote view is added, and again while the left
                    // panel refills its device lists from the default session. That session is
                    // null when no one is logged in.
                    panelWorkingArea.SuspendLayout();
                    panelWorkingArea.Controls.Add(m_globalParam.RecordPlayRemote);
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                    imageComboVideoArrange.Enabled = false;
                    panelWorkingArea.ResumeLayout();

                    m_globalParam.RecordPlayRemoteLeftPanel.SuspendLayout();
                    var se = m_globalParam.garnemexSession.DefaultSession;
                    m_globalParam.RecordPlayRemoteLeftPanel.UpdatePuList(se);

                    m_globalParam.RecordPlayRemoteLeftPanel.UpdatePuListDev(se);

                    m_globalParam.RecordPlayRemoteLeftPanel.ResumeLayout();
                    break;

                case 3: // 电子地图 
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                    imageComboVideoArrange.Enabled = false;
                    // The first visit runs the deferred map start-up, and onMapInitFinish shows
                    // the panel when the map is ready. Later visits rebuild the GPS device tree
                    // and show the panel at once.
                    if (m_firstInitMapReviewer)
                    {
                        initBVMap();
                    }
                    else
                    {
                        m_globalParam.mapReviewList.showMapGpsPuTree();
                        showMapReviewPanel();
                    }

                    // 地图面板打开视频
                    m_globalParam.mapPanel.openVideoAll();
                    break;
                case 5: // 图片对比
                    imageComboVideoArrange.Enabled = false;
                    panelWorkingArea.Controls.Add(m_globalParam.picCompareRight);
                    m_globalParam.picCompareLeft.refreshPuList();
                    break;
                case 4: // 多人会议
                    StopTrayIconBlink();
                    Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                    imageComboVideoArrange.Enabled = false;
                    panelWorkingArea.Controls.Add(m_globalParam.conferenceRight);
                    initBVMap();
                    break;
                default: //插件界面
                    // Plugin views start at index 7, the same 7 + position numbering used by
                    // Menu_View_Selects_Click. Any other unmatched index leaves the area empty but
                    // is still stored as current below.
                    if (leftPanelButtonIdx >= 7)
                    {
                        Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
                        imageComboVideoArrange.Enabled = false;
                        panelWorkingArea.Controls.Add(leftPanelShiftButton.CurrentOperationPlug.MainControl);
                    }
                    break;
            }
            m_currentLeftPanelButton = leftPanelButtonIdx;
        }

        private void initBVMap()
        {
            //客户端默认不加载地图资源，到点击地图按钮的时候加载
            if (m_globalParam.mapReviewer == null)
            {
                // Runs only when no MapReviewer exists, which holds at start-up and again after
                // procMapInitTimeout drops a failed one. The map panel is placed in the work area
                // before the map is created inside it.
                panelWorkingArea.Controls.Add(m_mapReviewPanel);

                if (m_globalParam.mapReviewer == null)
                {
                    m_globalParam.mapReviewer = new MapReviewer(m_globalParam);
                }
                // The watchdog is created here but started only after createMapPanel, so its ten
                // seconds count from map creation. Tag carries the global parameter because the
                // static tick handler has no instance to use.
                m_timerMapInit = new Timer();
                m_timerMapInit.Tick += new System.EventHandler(timerMapInit_Tick);
                m_timerMapInit.Interval = 10 * 1000;
                m_timerMapInit.Tag = m_globalParam;

                if(m_deleMapInitTimeout == null)
                    m_deleMapInitTimeout = procMapInitTimeout;

                // A 50 ms one-shot timer that stops itself on its first tick, so map creation runs
                // exactly once, later on the UI thread, after the current handler has returned.
                Timer createMapTimer = new Timer();
                createMapTimer.Interval = 50;
                createMapTimer.Tick += (a1, a2) =>
                {
                    createMapTimer.Stop();
                    m_globalParam.mapReviewer.createMapPanel(m_mapReviewPanel.MapPanel.Panel1);
                    m_globalParam.recordPlay.InitMap();
                    // 监听地图初始化过程
                    if (m_timerMapInit != null)
                    {
                        m_timerMapInit.Start();
                    }
                };
                createMapTimer.Start();
            }
        }

        private static void timerMapInit_Tick(Object myObject, EventArgs myEventArgs)
        {
            // 地图初始化超时检测
            Timer aTimer = (Timer)myObject;
            // The watchdog fires once. BeginInvoke queues procMapInitTimeout on mainForm's UI
            // thread instead of running it inside the tick.
            aTimer.Stop();

            MonitorGlobalParam m_globalParam = (MonitorGlobalParam)aTimer.Tag;
            if (m_globalParam.mainForm != null)
            {
                m_globalParam.mainForm.BeginInvoke(m_deleMapInitTimeout);
            }
        }

        /// <summary>
        /// 地图初始化超时
        /// </summary>
        void procMapInitTimeout()
        {
            // On timeout, the user sees a message and the map is removed from its panel and
            // disposed. mapReviewer is set back to null so the next initBVMap starts over, and the
            // map buttons keep their disabled state.
            string sMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "MAP_INIT_FAIL_MSG", "地图初始化失败");
            EventRecord re = new EventRecord(sMsg);
            m_globalParam.cuToInterface.showMessageBox(re, CuToInterface.SHOW_MSG_TYPE.SHOW_MSGBOX);
            //清空
            if (m_globalParam.mapReviewer != null)
            {
                m_globalParam.mapReviewer.delMapPanel(m_mapReviewPanel.MapPanel.Panel1);
                m_globalParam.mapReviewer.Dispose();
                m_globalParam.mapReviewer = null;
            }
            if (m_timerMapInit != null)
            {
                m_timerMapInit.Dispose();
                m_timerMapInit = null;
            }
        }

        /// <summary>
        /// 显示电子地图界面
        /// </summary>
        private void showMapReviewPanel()
        {
            // Shared by onMapInitFinish and case 3 of workingAreaChange. It adds the map view,
            // disables full screen, hides the monitor dialogs and starts map video playback.
            panelWorkingArea.Controls.Add(m_mapReviewPanel);
            Menu_View_FullScreen.Enabled = Tool_FullScreen.Enabled = false;
            m_globalParam.monitors.notDisplayAllDialog();
            m_globalParam.mapReviewList.OnMapInitSuccess();
            m_globalParam.mapReviewList.BeSelected();
            m_globalParam.mapPanel.showVideoPlay();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks for confirmation only when m_globalParam exists and the base-class flag
            // sm_isShowAskBox is set. Any answer but OK cancels the close, and nothing below runs.
            if (m_globalParam != null && sm_isShowAskBox)
            {
                string sMsg = MultiLanguage.ConvertString("FormMonitorMain", "isCloseAllWindows.msg", "是否退出程序?"); ;
                if (CuToInterface.showWinMsgBox(sMsg, MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel)
                    != System.Windows.Forms.DialogResult.OK)
                {
                    //取消
                    e.Cancel = true;
                    return;
                }
            }

            // Close order: SDK-side cleanup, hide the window, then save groups, the event log and
            // the three custom map mark files, then TV walls, the animation form and conference
            // state.
            m_globalParam.CuAdapter.beforeCloseClear();

            Hide();
            //保存分组配置文件信息
            m_globalParam.puGroup.saveXmlFile();
            m_globalParam.eventLog.Dispose(); // the day's events not yet written, with their comments
            m_globalParam.localData.mapCustomMarkPoint.SaveMapCustomMark(m_globalParam.localData.MapCustomMarkFileLocation);
            m_globalParam.localData.mapCustomMarkLine.SaveMapCustomMark(m_globalParam.localData.MapCustomMarkLineFileLocation);
            m_globalParam.localData.mapCustomMarkPointLine.SaveMapCustomMark(m_globalParam.localData.MapCustomMarkPointLineFileLocation);
            // TV walls are hidden rather than closed.
            foreach (FormTVWall tvWalls in m_globalParam.tvWalls)
            {
                tvWalls.Hide();
            }
            if (previousAnimtion != null)
            {
                previousAnimtion.Close();
            }

            //保存是否自动接受和监听的状态
            m_globalParam.conferenceRight.OnFinish();
            m_globalParam.conferenceLeft.multipleGroupListenStatusRecord();
            m_globalParam.conferenceLeft.RecordTopGroup();
        }

        /// <summary>
        /// 加载多视频界面
        /// </summary>
        private void loadVideoArrangeImageComboBox()
        {
            // Adds 18 patterns, numbered 0 to 17. Each item is labeled with dividePatternCnt(i)
            // and carries i, so a combo index equals its pattern number.
            int i;
            for (i = 0; i < 18; i++)
            {
                imageComboVideoArrange.Items.Add(
                    new ImageComboItem(
                        DivideScreen.dividePatternCnt(i) + "", i
                        )
                    );
            }
            // The configured start pattern is accepted only from 0 to 16; anything else becomes 2
            // and is written back to config. For example, 20 and -1 both become 2, while 16 stays
            // 16.
            int num = m_globalParam.config.InitScreenNum;
            if (num < 0 || num > 16)
            {
                num = 2;
                m_globalParam.config.InitScreenNum = num;
            }
            m_videoArrangePattern = imageComboVideoArrange.SelectedIndex = num;
        }

        private void imageComboVideoArrange_SelectedIndexChanged(object sender, EventArgs e)
        {
            //画面样式
            if (panelWorkingArea.Controls.Contains(m_globalParam.recordPlay))
            {
                // In track playback the pattern is applied to the playback split panel. If
                // changeDisplayPattern refuses, the combo falls back to recordPlay.iComboIndex;
                // that re-raises this event, which then reapplies the previous pattern.
                if (!m_globalParam.monitors.changeDisplayPattern(imageComboVideoArrange.SelectedIndex, m_globalParam.recordPlay.SplitContainerRP.Panel1))
                {
                    imageComboVideoArrange.SelectedIndex = m_globalParam.recordPlay.iComboIndex;
                    return;
                }
                m_globalParam.recordPlay.iComboIndex = imageComboVideoArrange.SelectedIndex;
            }
            else
            {
                if (panelWorkingArea.Controls.Contains(m_videoPreviewPanel))
                {
                    // The preview relayouts only when the index really changes. Example: pattern
                    // 2, user picks 5, the change fails, and SelectedIndex is set back to 2. The
                    // re-raised event sees 2 equal to m_videoArrangePattern and stops.
                    if (m_videoArrangePattern != imageComboVideoArrange.SelectedIndex)
                    {
                        if (!m_globalParam.monitors.changeDisplayPattern(imageComboVideoArrange.SelectedIndex, m_videoPreviewPanel))
                        {
                            imageComboVideoArrange.SelectedIndex = m_videoArrangePattern;
                            return;
                        }
                        m_videoArrangePattern = imageComboVideoArrange.SelectedIndex;
                    }
                }
            }
        }

        public int VideoArrangePattern
        {
            get { return m_videoArrangePattern; }
        }

        public void setComboVideoArrangeOnPatternChange(int pattern)
        {
            // The field is set before SelectedIndex, so the SelectedIndexChanged this raises sees
            // no change and does not call changeDisplayPattern again.
            m_videoArrangePattern = pattern;
            imageComboVideoArrange.SelectedIndex = pattern;
        }

        /// <summary>
        /// 最大化显示视频预览界面
        /// </summary>
        public void maximizeMonitor()
        {
            // m_bMaximized is set first so that the Resize events fired by the changes below skip
            // relayout.
            m_globalParam.monitors.Maximized = true;
            m_bMaximized = true;

            // Sizes are saved only when they are above zero, so a second call while already
            // collapsed does not overwrite the saved values with 0. PanelTop is saved here but
            // collapsed only at the end.
            if (BottomControl.Height > 0)
            {
                m_bottomPanelHeight = BottomControl.Height;
                BottomControl.Height = 0;
            }

            if (PanelTop.Height > 0)
            {
                m_topPanelHeight = PanelTop.Height;
            }

            if (sizeablePanelSettings.Width > 0)
            {
                m_leftPanelWidth = sizeablePanelSettings.Width;
                sizeablePanelSettings.Width = 0;
            }

            // When the window is already maximized, it passes through Normal so that maximizing is
            // applied again after the border is removed.
            if (WindowState != FormWindowState.Maximized)
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            // The window stays above others, and the menu, status strip and top panel are hidden,
            // leaving the video panel the whole screen.
            TopMost = true;
            Menu.Visible = false;
            statusStripMainStatus.Visible = false;
            PanelTop.Height = 0;
        }

        /// <summary>
        /// 还原最大化显示视频预览界面
        /// </summary>
        public void restoreMaximizedMonitor()
        {
            // Reverses maximizeMonitor using the saved sizes, then reapplies the stored pattern to
            // the preview panel.
            TopMost = false;
            Menu.Visible = true;
            statusStripMainStatus.Visible = true;
            m_globalParam.monitors.Maximized = false;
            BottomControl.Height = m_bottomPanelHeight;
            sizeablePanelSettings.Width = m_leftPanelWidth;
            PanelTop.Height = m_topPanelHeight;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            m_bMaximized = false;
            m_globalParam.monitors.changeDisplayPattern(m_videoArrangePattern, m_videoPreviewPanel);
        }

        private void buttonMaxMonitor_KeyUp(object sender, KeyEventArgs e)
        {
            m_globalParam.monitors.restoreMaximize(e.KeyCode);
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            try
            {
                // Skipped while full screen is on or before Monitors exists. Any exception from
                // the relayout is swallowed.
                if (m_globalParam.monitors != null && !m_bMaximized)
                {
                    m_globalParam.monitors.changeDisplayPattern(m_videoArrangePattern, m_videoPreviewPanel);
                }
            }
            catch
            {

            }

        }

        private void sizeablePanelSettings_Resize(object sender, EventArgs e)
        {
            try
            {
                FormMain_Resize(sender, e);
                // Relayouts first, then keeps at least 660 pixels for video beside and above the
                // side panels. Example: left panel 270 and bottom panel 50 give a minimum form
                // size of 930 by 710.
                if (m_videoPreviewPanel.Width < 660 || m_videoPreviewPanel.Height < 660)
                {
                    MinimumSize = new System.Drawing.Size(660+ sizeablePanelSettings.Width, 660 + BottomControl.Height);
                }

            }
            catch
            {

            }
        }

        private void FormMain_ResizeBegin(object sender, EventArgs e)
        {
            // Sets the same minimum size before a drag starts, computed from the current side
            // panel sizes.
            MinimumSize = new System.Drawing.Size(660 + sizeablePanelSettings.Width, 660 + BottomControl.Height);
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Resize and SizeChanged both reach FormMain_Resize, so a single size change can
            // relayout the preview twice.
            sizeablePanelSettings_Resize(sender, e);
        }

        private void toolStripMenuItemViewStatusStirp_CheckedChanged(object sender, EventArgs e)
        {
            // The menu items use CheckOnClick, so Checked already holds the new state here. The
            // relayout then fits the videos to the space gained or lost.
            statusStripMainStatus.Visible = Menu_View_StatusStrip.Checked;
            FormMain_Resize(sender, e);
        }

        private void toolStripMenuItemViewLeftPanel_CheckedChanged(object sender, EventArgs e)
        {
            sizeablePanelSettings.Visible = Menu_View_LeftPanel.Checked;
            FormMain_Resize(sender, e);
        }

        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            // Forces a full garbage collection before the About dialog opens. The using block
            // disposes the dialog when ShowDialog returns.
            GC.Collect();
            using (FormAbout monitorAbout = new FormAbout("Monitor", BVSDKAdapter.PRODUCT_NAME))
            {
                monitorAbout.Logo = Properties.Resources.Logo;
                monitorAbout.ShowDialog();
            }
        }
       

        private void toolStripButtonPlayer_Click(object sender, EventArgs e)
        {
            try
            {
                // Launches Player.exe from the application's own folder. Any exception, such as a
                // missing file, shows the localized failure message instead.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "Player.exe"));
            }
            catch
            {
                string sMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RUN_FAIL", "启动失败"); ;
                CuToInterface.showWinMsgBox(sMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
            }

        }

        private void toolStripMenuItemStartPlayer_Click(object sender, EventArgs e)
        {
            toolStripButtonPlayer_Click(sender, e);
        }

        private void toolStripButtonManager_Click(object sender, EventArgs e)
        {
            try
            {
                // Same launch and error handling as toolStripButtonPlayer_Click, for Manager.exe.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "Manager.exe"));
            }
            catch
            {
                string sMsg =MultiLanguage.ConvertString("SHOW_BOX_MSG","RUN_FAIL","启动失败"); ;
                CuToInterface.showWinMsgBox(sMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        private void toolStripMenuItemStartManager_Click(object sender, EventArgs e)
        {
            toolStripButtonManager_Click(sender, e);
        }

        private void toolStripButtonLock_Click(object sender, EventArgs e)
        {
            // A disabled left panel means the screen is locked. Unlocking requires the configured
            // lock password; cancelling the prompt or a mismatch returns before anything is
            // toggled.
            if (!sizeablePanelSettings.Enabled)
            {
                string sMsg =MultiLanguage.ConvertString("SHOW_BOX_MSG","INPUT_LOCK_PSD","请输入锁屏密码"); ;
                using (FormPswInput pswInput = new FormPswInput(sMsg))
                {
                    if (pswInput.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    if (!pswInput.Password.Equals(m_globalParam.config.LockScreenPsw))
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG","PasswordWrong",Resources.ResourceUIStrings.PasswordWrong), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        return;
                    }
                }
                Tool_LockScreen.Image = Properties.Resources.FormMain_UnlockScreen;
            }
            else
            {
                Tool_LockScreen.Image = Properties.Resources.FormMain_LockScreen;
            }
            // Each control's Enabled is inverted rather than set, so locking and then unlocking
            // brings every item back to the state it had before.
            sizeablePanelSettings.Enabled = !sizeablePanelSettings.Enabled;
            m_videoPreviewPanel.Enabled = !m_videoPreviewPanel.Enabled;
            Tool_SetUp.Enabled = !Tool_SetUp.Enabled;
            Tool_StartPlayer.Enabled = !Tool_StartPlayer.Enabled;
            Tool_RefreshPUList.Enabled = !Tool_RefreshPUList.Enabled;
            Tool_Server.Enabled = !Tool_Server.Enabled;
            Tool_ShowMap.Enabled = !Tool_ShowMap.Enabled;
            Tool_StartManager.Enabled = !Tool_StartManager.Enabled;
            Menu_Tools.Enabled = !Menu_Tools.Enabled;
            Menu_Operation.Enabled = !Menu_Operation.Enabled;
            Menu_View_StatusStrip.Enabled = !Menu_View_StatusStrip.Enabled;
            Menu_View_LeftPanel.Enabled = !Menu_View_LeftPanel.Enabled;
            m_globalParam.recordDataSheet.Enabled = !m_globalParam.recordDataSheet.Enabled;

            // The full-screen items and the pattern combo are toggled only while the preview
            // (index 0) is shown, because other views keep them disabled.
            if (m_currentLeftPanelButton == 0)
            {
                Tool_FullScreen.Enabled = !Tool_FullScreen.Enabled;
                Menu_View_FullScreen.Enabled = !Menu_View_FullScreen.Enabled;
                imageComboVideoArrange.Enabled = !imageComboVideoArrange.Enabled;
            }
            statusStripMainStatus.Enabled = !statusStripMainStatus.Enabled;

            // The menu check follows the lock flag, which is the left panel's Enabled state.
            if (!sizeablePanelSettings.Enabled)
            {
                Menu_View_LockScreen.Checked = true;
            }
            else
            {
                Menu_View_LockScreen.Checked = false;
            }
        }

        private void toolStripMenuItemLockScreen_Click(object sender, EventArgs e)
        {
            toolStripButtonLock_Click(sender, e);
        }

        private void toolStripButtonRefreshPuList_Click(object sender, EventArgs e)
        {
            // Sessions whose server supports manual search use m_SearchPuListManual; otherwise
            // each session gets a plain device-list request. Both loops cover every entry of
            // SessionList.
            if (m_globalParam.m_SearchPuListManual.bServerSupport)
            {
                for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; i++)
                {
                    CuSession.Session se = (CuSession.Session) m_globalParam.garnemexSession.SessionList[i];
                    m_globalParam.m_SearchPuListManual.GetSearchPuList(se);
                }
            }
            else
            {
                for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; i++)
                {
                    CuSession.Session se = (CuSession.Session) m_globalParam.garnemexSession.SessionList[i];
                    m_globalParam.IfAdapter.getPuListCmd(se);
                }
            }


            // The personnel list is cleared before the group list is requested from the default
            // session. The map plane refreshes only when the map list exists.
            m_globalParam.personnalList.ClearAllNodes();
            m_globalParam.IfAdapter.getGroupList(m_globalParam.garnemexSession.DefaultSession, 1);
            if (m_globalParam.mapReviewList != null) m_globalParam.mapReviewList.refreshMapPlane();
        }

        private void toolStripMenuItemRefreshResource_Click(object sender, EventArgs e)
        {
            toolStripButtonRefreshPuList_Click(sender, e);
        }

        private void toolStripButtonMaxMonitor_Click(object sender, EventArgs e)
        {
            // Enters full screen, relayouts the stored pattern and marks the monitors as showing
            // multiple windows.
            maximizeMonitor();
            m_globalParam.monitors.changeDisplayPattern(m_videoArrangePattern, m_videoPreviewPanel);
            m_globalParam.monitors.currentStatus = Monitors.PreviewPanelDir.MUTIL_DISPLAY;
        }

        private void toolStripMenuItemFullScreen_Click(object sender, EventArgs e)
        {
            toolStripButtonMaxMonitor_Click(sender, e);
        }

        public void MaxSizeMoniter()
        {
            // Public entry for full screen; the click handler ignores its sender and arguments, so
            // nulls are passed.
            toolStripButtonMaxMonitor_Click(null, null);
        }

        private void toolStripButtonAddServer_Click(object sender, EventArgs e)
        {
            // The same button serves login and logout: relogin logs out after confirmation and
            // then shows the login dialog.
            relogin();
        }

        public void onServerDisconnect()
        {
            // With ServerRetry on, the status bar shows the reconnect text and bServerRetry is
            // set; otherwise both labels are cleared. Either way the server button goes back to
            // its login state.
            if (m_globalParam.config.ServerRetry)
            {
                tsslStrUserName.Text = MultiLanguage.ConvertString("FormMonitorMain", "SERVER_AGAIN_CONNECT", "服务器断线重连...");
                m_globalParam.bServerRetry = true;
                toolStripStatusLabelUsrName.Text = "";
            }
            else
            {
                tsslStrUserName.Text = "";
                toolStripStatusLabelUsrName.Text = "";
                m_globalParam.bServerRetry = false;
            }
            serverLogout();
        }

        public void reinit()
        {
            // Clears the login labels and the retry flag without logging out or touching the
            // server button.
            tsslStrUserName.Text = "";
            m_globalParam.bServerRetry = false;
            toolStripStatusLabelUsrName.Text = "";
        }

        private void ToolStripMenuItemBarEvent_Click(object sender, EventArgs e)
        {
            // The event manager is created on first use and reused afterwards, and it is stored on
            // eventLog so other code can reach the same window.
            if (m_globalParam.eventLog.m_formEventManager == null)
            {
                m_globalParam.eventLog.m_formEventManager = new FormEventManager(m_globalParam);
            }
            m_globalParam.eventLog.m_formEventManager.Show();
        }

        private void FormMonitorMain_Activated(object sender, EventArgs e)
        {
            // Keeps the login form and the event manager in front of this window whenever it is
            // activated.
            if (m_globalParam.loginForm.Visible)
            {
                m_globalParam.loginForm.BringToFront();
            }
            if (m_globalParam.eventLog.m_formEventManager != null && m_globalParam.eventLog.m_formEventManager.Visible)
            {
                m_globalParam.eventLog.m_formEventManager.BringToFront();
            }
        }

        private void toolStripMenuItemShowMap_Click(object sender, EventArgs e)
        {
            leftPanelShiftButton.showMapReview();
        }

        private void toolStripButtonMap_Click(object sender, EventArgs e)
        {
            toolStripMenuItemShowMap_Click(sender, e);
        }

        public SettingDialogSwitch SetDlg
        {
            get { return setDlg; }
        }

        private void toolStripButtonConference_Click(object sender, EventArgs e)
        {
            setDlg.ShowDialog();
        }

        private void MenuItemSystemTray_Click(object sender, EventArgs e)
        {
            // All three tray items share this handler, which tells them apart by sender. Exit goes
            // through Close, so FormMain_FormClosing's prompt and saving still run.
            if (sender == MenuItemExit)
            {
                Close();
                return;
            }

            if (sender == MenuItemMaxWindow)
            {
                WindowState = FormWindowState.Maximized;
                return;
            }

            if (sender == MenuItemMinWindow)
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        private void FormMonitorMain_Load(object sender, EventArgs e)
        {
            // The AutoUpgrade object is created and not kept. The server tooltip is set after
            // ChangeLanguage, so it overrides any text that ChangeLanguage gave it.
            new AutoUpgrade(m_globalParam);
            ChangeLanguage();
            Tool_Server.ToolTipText =MultiLanguage.ConvertString("FormMonitorMain","ToolServer_Text_Login","登录服务器") ;
        }

        public override void ChangeLanguage()
        {
            // Base translation first, then this form's strings, view menu texts, user name and
            // tooltip, and last the font change.
            base.ChangeLanguage();

            Text = BVSDKAdapter.PRODUCT_NAME + "Monitor";

            MultiLanguage.ReadConvertString(this);

            // Any exception while renaming the view menu items, such as a button text array with
            // fewer than seven entries, is swallowed.
            try
            {
                changeMenuViewSelectsText();
            }
            catch
            {
            }
            // The user-name labels are refreshed only when a login name is configured; otherwise
            // they keep their current text.
            if (m_globalParam.config.LoginUsrName != null && m_globalParam.config.LoginUsrName.Length != 0)
            {
                tsslStrUserName.Text = MultiLanguage.ConvertString("FormMonitorMain", "UserName", "登录名");
                toolStripStatusLabelUsrName.Text = m_globalParam.config.LoginUsrName;
            }

            toolTip.SetToolTip(imageComboVideoArrange, MultiLanguage.ConvertString("FormMonitorMain", "TIP_VIDEO_ARRANGE", "画面分割方式"));


            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// 监控插件菜单添加
        /// </summary>
        /// <param name="itemList"></param>
        protected override void GARNEMEXAddMenuItems(ArrayList itemList)
        {
            base.GARNEMEXAddMenuItems(itemList);
            if (itemList != null)
            {
                // Each plugin becomes a check item, and its Tag carries the plugin ID that
                // GARNEMEXPlugMenuItemClick looks up.
                foreach (GARNEMEXMenuItem info in itemList)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(info.Text);
                    item.Click += info.Click;
                    item.CheckOnClick = true;
                    item.Tag = info.Tag;
                    tsmiPlug.DropDownItems.Add(item);
                }
            }

            // The plugin menu stays hidden unless at least one item was added.
            if (tsmiPlug.DropDownItems.Count > 0)
            {
                tsmiPlug.Visible = true;
            }
            // The order matters: buttons are built from itemList, then the panel lookups run, then
            // saved plugin visibility is applied, then texts are translated and copied to the view
            // menu.
            if (leftPanelShiftButton != null)
            {
                leftPanelShiftButton.initialSettingButtons(itemList);
                InitLeftSettingPanel();
                LoadClientPlugVisibleConfig();
                leftPanelShiftButton.ChangeLanguage();
                changeMenuViewSelectsText();
            }
            //itemList放入到 左侧按钮
        }

        /// <summary>
        /// 点击插件菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void GARNEMEXPlugMenuItemClick(object sender, EventArgs e)
        {
            base.GARNEMEXPlugMenuItemClick(sender, e);
            // With CheckOnClick, Checked already holds the new state when Click fires, so that
            // state is passed on as the plugin's visibility.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                LogUtility.Logger.Exception("点击菜单选项为null");
                return;
            }
            string id = item.Tag as string;
            PlugInterface plug = null;

            // The plugin's Name is shown, or its ID when Name is null. An unknown ID is only
            // logged.
            if (PlugManage.GetPlug(id, out plug))
                leftPanelShiftButton.SetPlugRailing(plug,
                    plug.Info.Name == null ? plug.Info.ID : plug.Info.Name, item
                    .Checked);
            else
            {
                LogUtility.Logger.Exception("没有找到插件");
            }
            // Visibility is written back after every click, even when the plugin was not found.
            WriteClientPlugVisibleCongfig();
        }

        /// <summary>
        /// 保存客户端插件可见配置
        /// </summary>
        private void WriteClientPlugVisibleCongfig()
        {
            // Entries are keyed by item text, holding "True" or "False". Two plugin items with the
            // same text would make Add throw ArgumentException.
            Dictionary<string, string> plugvisibleconfig = new Dictionary<string, string>();
            foreach (ToolStripMenuItem item in tsmiPlug.DropDownItems)
            {
                plugvisibleconfig.Add(item.Text, item.Checked.ToString());

            }
            if (m_globalParam != null && m_globalParam.config != null)
            {
                m_globalParam.config.saveClientPlugVisibleConfig(plugvisibleconfig);
                m_globalParam.config.writeConfigFile();
            }
        }

        /// <summary>
        /// 读取客户端插件可见配置
        /// </summary>
        private void LoadClientPlugVisibleConfig()
        {
            // Turns on the plugins whose saved visibility says so. PerformClick flips Checked,
            // because the items use CheckOnClick, and raises GARNEMEXPlugMenuItemClick, which writes
            // the config file again. That is why every saved value is read into plugvisibleconfig
            // before the first click.
            if (m_globalParam == null || m_globalParam.config == null)
            {
                return;
            }
            // The names of all plugin items are passed so that config can load a value for each
            // one.
            ArrayList items = new ArrayList();
            foreach (ToolStripMenuItem item in tsmiPlug.DropDownItems)
            {
                items.Add(item.Text);
            }
            m_globalParam.config.loadClientPlugVisibleConfig(items);

            Dictionary<ToolStripMenuItem, bool> plugvisibleconfig = new Dictionary<ToolStripMenuItem, bool>();
            foreach (ToolStripMenuItem item in tsmiPlug.DropDownItems)
            {
                plugvisibleconfig.Add(item, m_globalParam.config.getClientPlugVisibleValue(item.Text));
            }
            foreach (KeyValuePair<ToolStripMenuItem, bool> keyValuePair in plugvisibleconfig)
            {
                if (keyValuePair.Key.Checked != keyValuePair.Value)
                    keyValuePair.Key.PerformClick();
            }
        }

        public void ExitMonitor()
        {
            toolStripStatusLabelShowInfo.Text = "";
            tsslStrUserName.Text = "";
            m_globalParam.bServerRetry = false;
            toolStripStatusLabelUsrName.Text = "";

            // Like relogin but without confirmation: it saves and logs out when a default session
            // exists, and shows the login dialog only if it is not already visible.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.puGroup.saveXmlFile();
                m_globalParam.CuAdapter.logout();
            }

            if (!m_globalParam.loginForm.Visible)
            {
                m_globalParam.loginForm.ShowDialog();
            }
        }

        private void ToolStripMenuItemAlarmInfo_Click(object sender, EventArgs e)
        {
            // bShow selects the action. Hiding disables list clearing and relayouts; showing docks
            // the alarm list at the bottom of this form and enables clearing.
            if (m_globalParam.userControlAlarmInfo.bShow)
            {
                m_globalParam.userControlAlarmInfo.Hide();
                ToolStripMenuItemClearAlarmInfoList.Enabled = false;
                sizeablePanelSettings_Resize(sender, e);
            }
            else
            {
                m_globalParam.userControlAlarmInfo.Dock = DockStyle.Bottom;
                m_globalParam.userControlAlarmInfo.Parent = this;
                m_globalParam.userControlAlarmInfo.Show();
                ToolStripMenuItemClearAlarmInfoList.Enabled = true;
            }
        }

        private void ToolStripMenuItemClearAlarmInfoList_Click(object sender, EventArgs e)
        {
            m_globalParam.userControlAlarmInfo.ClearAlarmList();
        }

        private void toolStripDropDownButtonAlarmInfo_Click(object sender, EventArgs e)
        {
            // Relabels the list item just before the drop-down opens: "close" while the list is
            // shown, "open" while it is hidden.
            string sOpen = MultiLanguage.ConvertString("String", "OPEN_ALARMINFO_LIST", "打开列表");
            string sClose = MultiLanguage.ConvertString("String", "CLOSE_ALARMINFO_LIST", "关闭列表");
            if (m_globalParam.userControlAlarmInfo.bShow)
            {
                ToolStripMenuItemAlarmInfo.Text = sClose;
            }
            else
            {
                ToolStripMenuItemAlarmInfo.Text = sOpen;
            }
        }

        private void toolStripStatusLabelUsrName_Click(object sender, EventArgs e)
        {
            FormLoginUserInfo loginUserInfo = new FormLoginUserInfo();
            loginUserInfo.Show();
        }

        public void PlayAlarmAudio(string fileName)
        {
            // An empty file name plays nothing. SoundPlayer.Play plays asynchronously, and any
            // exception from loading or playing the file is swallowed.
            if (fileName.Length > 0)
            {
                String sou_name = fileName;
                System.Media.SoundPlayer mResourc = new System.Media.SoundPlayer(sou_name);
                try
                {
                    mResourc.Play();
                }
                catch
                {
                }
            }
        }

        private void SetNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSoftwareNameDialog dlg = new SetSoftwareNameDialog(m_globalParam, m_globalParam.config);
            dlg.ShowDialog();
        }

        private void SetLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The picture box is passed so the dialog can change the logo shown in the top panel.
            SetLogoDialog dlg = new SetLogoDialog(m_globalParam.config, SetLogoDialog.Enum_Function.SET_LOGO, this.pictureBoxLogoPos1);
            dlg.ShowDialog();
        }

        private void SetStartComicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // previousAnimtion is null until setPreviousAnimtion is called.
            SetLogoDialog dlg = new SetLogoDialog(m_globalParam.config, SetLogoDialog.Enum_Function.SET_ANIMATION, previousAnimtion);
            dlg.ShowDialog();
        }

        public void setPreviousAnimtion(Form animtion)
        {
            previousAnimtion = animtion;
        }

        /// <summary>
        /// 插件数量
        /// </summary>
        public int PlugCount
        {
            // The number of plugin menu items, which is also the count of plugin buttons appended
            // after index 7.
            get { return tsmiPlug.DropDownItems.Count; }
        }

        /// <summary>
        /// 菜单 视图  菜单选项 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_View_Selects_Click(object sender, EventArgs e)
        {
            //左侧工作按钮展现选项
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                // The view items are not CheckOnClick, so the check is flipped here before the
                // list is rebuilt.
                menu.Checked = !menu.Checked;
                m_listButtons.Clear();
                if (Menu_View_Select_Preview.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.VIDEO_PREVIEW);
                }
                if (Menu_View_Select_RecordCheck.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.RECORD_CHECK);
                }
                if (Menu_View_Select_RrackPlay.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY);
                }
                if (Menu_View_Select_Emap.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.MAP_REVIEW);
                }
                if (Menu_View_Select_MutiConference.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.CONFERENCE_CONTROL);
                }

                if (Menu_View_Select_RecordeRemote.Checked)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY_REMOTE);
                }

                // Unchecking every view brings back the preview, so at least one built-in button
                // always remains.
                if (m_listButtons.Count == 0)
                {
                    m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.VIDEO_PREVIEW);
                    Menu_View_Select_Preview.Checked = true;
                }

                //插件加入当前菜单栏
                for (int i = 0; i < PlugCount; i++)
                {
                    // Plugins get the values 7 + position. With two plugins, 7 and 8 are appended
                    // after the built-in views.
                    m_listButtons.Add((LeftSettingPanel.ButtonFunctonsEnum)(7 + i));
                }
                leftPanelShiftButton.SetButtonsEnable(m_listButtons,true);
            }
        }

        private void loadLeftButtonsConfig()
        {
            // The stored button values are filtered: only values from VIDEO_PREVIEW to
            // CONFERENCE_CONTROL, plus RECORD_PLAY_REMOTE, are kept, and duplicates are dropped.
            if (m_globalParam.config.LeftButtons != null )
            {
                int[] buttons = m_globalParam.config.LeftButtons;
                int buttonType = 0;
                m_listButtons.Clear();
                for (int i = 0; i < buttons.Length; i++)
                {
                    buttonType = (int)(buttons[i]);
                    if (buttonType >= (int)LeftSettingPanel.ButtonFunctonsEnum.VIDEO_PREVIEW
                        && buttonType <= (int)LeftSettingPanel.ButtonFunctonsEnum.CONFERENCE_CONTROL
                        || buttonType == (int)LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY_REMOTE
                        )
                    {
                        if (!m_listButtons.Contains((LeftSettingPanel.ButtonFunctonsEnum)buttonType))
                            m_listButtons.Add((LeftSettingPanel.ButtonFunctonsEnum)buttonType);
                    }
                }
            }
            // An empty or missing list falls back to the five standard views; remote playback is
            // not among them.
            if (m_listButtons.Count == 0)
            {
                m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.VIDEO_PREVIEW);
                m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.RECORD_CHECK);
                m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY);
                m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.MAP_REVIEW);
                m_listButtons.Add(LeftSettingPanel.ButtonFunctonsEnum.CONFERENCE_CONTROL);
            }

            //插件加入当前菜单栏
            for (int i = 0; i < PlugCount; i++)
            {
                m_listButtons.Add((LeftSettingPanel.ButtonFunctonsEnum)(7 + i));
            }

            // The focused button from config is added if missing, so initialButtonFocus always
            // finds it in the list, even when it is a plugin value.
            if (!m_listButtons.Contains((LeftSettingPanel.ButtonFunctonsEnum)m_globalParam.config.ButtonsFocus))
            {
                m_listButtons.Add((LeftSettingPanel.ButtonFunctonsEnum)m_globalParam.config.ButtonsFocus);
            }
            // Checks the view menu items that match the list. Plugin values match no case and are
            // skipped.
            foreach (LeftSettingPanel.ButtonFunctonsEnum item in m_listButtons)
            {
                switch (item)
                {
                    case LeftSettingPanel.ButtonFunctonsEnum.VIDEO_PREVIEW:
                        Menu_View_Select_Preview.Checked = true;
                        break;
                    case LeftSettingPanel.ButtonFunctonsEnum.RECORD_CHECK:
                        Menu_View_Select_RecordCheck.Checked = true;
                        break;
                    case LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY:
                        Menu_View_Select_RrackPlay.Checked = true;
                        break;
                    case LeftSettingPanel.ButtonFunctonsEnum.MAP_REVIEW:
                        Menu_View_Select_Emap.Checked = true;
                        break;
                    case LeftSettingPanel.ButtonFunctonsEnum.CONFERENCE_CONTROL:
                        Menu_View_Select_MutiConference.Checked = true;
                        break;
                    case LeftSettingPanel.ButtonFunctonsEnum.RECORD_PLAY_REMOTE:
                        Menu_View_Select_RecordeRemote.Checked = true;
                        break;
                }
            }

            leftPanelShiftButton.initialButtonFocus(m_listButtons);
        }

        public string[] GetButtonsText()
        {
           return leftPanelShiftButton.getButtonsTexts();
        }
        public string[] GetScreenNum()
        {
            // Returns one string per combo item, in pattern order, using each item's ToString.
            int nCount = this.imageComboVideoArrange.Items.Count;
            string[] screenNum = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                screenNum[i] = this.imageComboVideoArrange.Items[i].ToString();
            }
            return screenNum;
        }

        private void changeMenuViewSelectsText()
        {
            string[] texts = GetButtonsText();
            // Entries 0 to 4 and 6 rename the view menu items, and entry 5 is skipped. An empty
            // text keeps the item's current label.
            string text = texts[0];
            if (text != "")
            {
                Menu_View_Select_Preview.Text = text;
            }
            text = texts[1];
            if (text != "")
            {
                Menu_View_Select_RecordCheck.Text = text;
            }
            text = texts[2];
            if (text != "")
            {
                Menu_View_Select_RrackPlay.Text = text;
            }
            text = texts[3];
            if (text != "")
            {
                Menu_View_Select_Emap.Text = text;
            }
            text = texts[4];
            if (text != "")
            {
                Menu_View_Select_MutiConference.Text = text;
            }
            text = texts[6];
            if (text != "")  // 远程回放菜单
            {
                Menu_View_Select_RecordeRemote.Text = text;
            }
        }

        public override void OnBeginSearchPuList()
        {
            // The refresh button is disabled while a search is running and re-enabled by
            // OnFinishSearchPuList or OnSearchTimeout.
            if (Tool_RefreshPUList.Enabled)
                Tool_RefreshPUList.Enabled = false;
            m_globalParam.videoReview.OnBeginOneSearchManual();
        }

        public override void OnFinishSearchPuList()
        {
            if (!Tool_RefreshPUList.Enabled)
                Tool_RefreshPUList.Enabled = true;
            m_globalParam.videoReview.OnFinshOneSearchManual();
        }

        public override void OnFinishSearchPuListOnline()
        {
            m_globalParam.videoReview.OnFinishSearchPuListOnline();
        }

        public override void OnFinishSearchPuListAll()
        {
            // Ends the batch the same way as a single search, then reports that batch loading has
            // finished.
            OnFinishSearchPuList();
            string mag = MultiLanguage.ConvertString("BVManager", "FINISH_SEARCH_PULIST", "批量加载设备结束");
            m_globalParam.cuToInterface.showMessageBox(new EventRecord(mag), CuToInterface.SHOW_MSG_TYPE.SHOW_MSGBOX);
        }

        public override void OnSupportSearch()
        {
            m_globalParam.videoReview.OnSupportSearch();
        }

        public override void OnUnsupportSearch()
        {
            m_globalParam.videoReview.OnUnsupportSearch();
        }

        public override void OnSearchTimeout()
        {
            if (!Tool_RefreshPUList.Enabled)
                Tool_RefreshPUList.Enabled = true;
            m_globalParam.videoReview.OnSearchTimeout();
        }

        public override void OnFinishKeywordSearch(string keyWord)
        {
            m_globalParam.videoReview.OnFinishKeywordSearch(keyWord);
        }

        public void serverLogin()
        {
            Tool_Server.Image = Properties.Resources.Exit_Server;
            // Switches the server button to its logout image and localized tooltip; serverLogout
            // below reverses it.
            Tool_Server.ToolTipText = Tool_Server.ToolTipText = MultiLanguage.ConvertString("FormMonitorMain", "ToolServer_Text_Logout", "退出服务器");
        }

        public void serverLogout()
        {
            Tool_Server.Image = Properties.Resources.AddServer;
            Tool_Server.ToolTipText = Tool_Server.ToolTipText = MultiLanguage.ConvertString("FormMonitorMain", "ToolServer_Text_Login", "登录服务器");
        }

        /// <summary>
        /// 获取系统托盘
        /// </summary>
        /// <returns></returns>
        public NotifyIcon GetMonitorTrayIcon()
        {
            // Returns the same tray icon as GetNotifyDisplayMSG.
            return this.notifyIconDisplayMSG;
        }

        /// <summary>
        /// 获取系统托盘图标
        /// </summary>
        /// <returns></returns>
        public override NotifyIcon GetNotifyDisplayMSG()
        {
            return notifyIconDisplayMSG;
        }

        #region 监视器入口点：任务栏、状态栏图标闪烁
        /// <summary>
        /// 启动托盘图标闪烁
        /// </summary>
        public void StartTrayIconBlink(IconBlink.IconBlinkType type)
        {
            // The blink wrappers do nothing until the constructor has created m_dialogBlink;
            // TrayIconBlinkStatus reports false in that case.
            if (m_dialogBlink == null)
                return;

            m_dialogBlink.StartIconBlink(type);
        }

        /// <summary>
        /// 关闭托盘图标闪烁
        /// </summary>
        public void StopTrayIconBlink()
        {
            if (m_dialogBlink == null)
                return;

            m_dialogBlink.StopIconBlink();
        }

        /// <summary>
        /// 获取图标的状态
        /// </summary>
        /// <returns></returns>
        public bool TrayIconBlinkStatus()
        {
            if (m_dialogBlink == null)
                return false;
            return m_dialogBlink.IconBlinkStatus();
        }

        /// <summary>
        /// 启动任务栏的闪烁
        /// </summary>
        public void StartTaskBarBlink()
        {
            if (m_dialogBlink == null)
                return;

            m_dialogBlink.StartTaskBarBlink();
        }

        /// <summary>
        /// 关闭任务栏的闪烁
        /// </summary>
        public void StopTaskBarBlink()
        {
            if (m_dialogBlink == null)
                return;

            m_dialogBlink.StopTaskBarBlink();
        }
        #endregion

        #region 监视器入口点： 声音提醒
        /// <summary>
        /// 新消息到达提醒
        /// </summary>
        public void PlayNewIMMsgSound()
        {
            // The sound wrappers do nothing until the constructor has created m_notifySound.
            if (m_notifySound == null)
                return;

            m_notifySound.NewIMMsgArrived();
        }


        //--------------通知声音提醒-----------------------------------------------------------------

        /// <summary>
        /// 服务器断线播放声音
        /// </summary>
        public void PlayServerDisconnectSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.ServerDisconnect();
        }

        /// <summary>
        /// 发言申请成功：通知声音
        /// </summary>
        public void ConfStartSpeakSoundOK()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.ConfStartSpeakOK();
        }

        /// <summary>
        /// 发言申请失败：通知声音
        /// </summary>
        public void ConfSartSpeakSoundFailed()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.ConfStartSpeakFailed();
        }

        /// <summary>
        /// 结束发言（终止发言）：通知声音
        /// </summary>
        public void ConfEndSpeakSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.ConfEndSpeak();
        }

        /// <summary>
        /// 播放电话响铃音乐 
        /// </summary>
        public void StartPlayRingingSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.StartPlayRingingSound();
        }

        /// <summary>
        /// 接通电话后结束响铃
        /// </summary>
        public void EndPlayRingingSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.EndPlayRingingSound();
        }

        /// <summary>
        /// 手持机来电响铃
        /// </summary>
        public void StartPlayPhoneRingSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.StartPlayPhoneRingSound();
        }

        /// <summary>
        /// 手持机来电结束
        /// </summary>
        public void EndPlayPhoneRingSound()
        {
            if (m_notifySound == null)
                return;

            m_notifySound.EndPlayPhoneRingSound();
        }
        #endregion

        /// <summary>
        /// 监视器收到IM信息
        /// </summary>
        /// <param name="imMsgData"></param>
        public void OnGetIMMsg(IMMsgData imMsgData)
        {
            // Messages whose targetId starts with "CONF_" blink as group messages; all others
            // blink as personal IM. Example: "CONF_12" gives BLINK_GROUP, "user7" gives BLINK_IM.
            if (imMsgData == null)
                return;

            // 第一步：闪烁未读图标
            var type = imMsgData.targetId.StartsWith("CONF_")
                    ? IconBlink.IconBlinkType.BLINK_GROUP
                    : IconBlink.IconBlinkType.BLINK_IM;
            StartTrayIconBlink(type);

            // 第二步：任务栏开启闪烁
            StartTaskBarBlink();

            // 第三步：消息到达开启通知声音
            PlayNewIMMsgSound();
        }

        public void InitBVMap()
        {
            initBVMap();
        }

        private void notifyIconDisplayMSG_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TrayIconDBClick.GetTrayIconDBClick(this).OnAction();
        }

        public void SwitchToConferenct()
        {
            // Index 4 is the conference button. When it is already selected, the method returns
            // without clicking again.
            if (IsInConferenctDialog())
            {
                return;
            }
            leftPanelShiftButton.buttonConference_Click(null, null);
        }

        public bool IsInConferenctDialog()
        {
            return leftPanelShiftButton.CurrentButtonIdx == 4;
        }

        private void MaximizedForm()
        {
            // Only a minimized window is maximized; a Normal or Maximized window keeps its state.
            WindowState = WindowState == FormWindowState.Minimized
                            ? FormWindowState.Maximized
                            : WindowState;
        }

        public void ActivateTheForm()
        {
            MaximizedForm();
            base.Activate();
        }

        public MonitorGlobalParam GetGlobalParam()
        {
            return m_globalParam;
        }

        public bool IsContainsConferenceRight()
        {
            return panelWorkingArea.Controls.Contains(m_globalParam.conferenceRight);
        }

        private void loadCSVFile()
        {
            // Reads DecodeKey.dat from UserLocation. A null table means no keys are loaded, and a
            // copy of the table is kept in LocalKeyDataTable.
            DataTable dt = CSVHelper.OpenCSV(m_globalParam.localData.UserLocation + @"\DecodeKey.dat");
            if (dt != null)
            {
                m_globalParam.LocalKeyDataTable = dt.Copy();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row supplies the device ID, the encoded key and the algorithm name from
                    // the columns PuId, Key and Arithmetic.
                    string id = dt.Rows[i]["PuId"].ToString();
                    string key = dt.Rows[i]["Key"].ToString();
                    string arithmetic = dt.Rows[i]["Arithmetic"].ToString();
                    // The key is Base64-decoded as UTF-8, then decrypted with SM4 in ECB mode. The
                    // plaintext becomes szKey, and its character count becomes iKeyLen.
                    key = CSVHelper.DecodeBase64("utf-8", key);
                    MainSm4 mainSm4 = new MainSm4();
                    string secret = mainSm4.Decrypt_ECB("<SM4_KEY_PLACEHOLDER>", false, key);
                    // One unmanaged buffer is allocated per row, sized to GARNEMEX_EncryptKey. iSize
                    // carries the same byte count.
                    IntPtr pInBuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_EncryptKey)));
                    // fDeleteOld is false because the newly allocated buffer holds no earlier
                    // structure whose fields would need freeing.
                    Marshal.StructureToPtr(new GARNEMEX_EncryptKey()
                    {
                        iSize = Marshal.SizeOf(typeof(GARNEMEX_EncryptKey)),
                        szDevID = id,
                        szAlgoName = arithmetic,
                        szKey = secret,
                        iKeyLen = secret.Length
                    }, pInBuf, false);
                   // Hands the device's key to the SDK through its handle, one call per row.
                   BVSDKAdapter.FAILED(BVSDKAdapter.ManagedLayer_SetEncrypt(m_globalParam.garnemexSdkHandle, pInBuf));
                }
            }
        }
    }
}
