namespace EvneTra
{
    partial class FormMonitorMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMonitorMain));
            this.BottomControl = new System.Windows.Forms.Panel();
            this.imageComboVideoArrange = new EvneTra.ImageCombo();
            this.imageListVideoArrange = new System.Windows.Forms.ImageList(this.components);
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.Tool_Server = new System.Windows.Forms.ToolStripButton();
            this.Tool_RefreshPUList = new System.Windows.Forms.ToolStripButton();
            this.Tool_FullScreen = new System.Windows.Forms.ToolStripButton();
            this.Tool_ShowMap = new System.Windows.Forms.ToolStripButton();
            this.Tool_StartManager = new System.Windows.Forms.ToolStripButton();
            this.Tool_StartPlayer = new System.Windows.Forms.ToolStripButton();
            this.Tool_LockScreen = new System.Windows.Forms.ToolStripButton();
            this.Tool_SetUp = new System.Windows.Forms.ToolStripButton();
            this.pictureBoxLogoPos1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStripSetLogo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SetNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetStartComicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Menu = new System.Windows.Forms.MenuStrip();
            this.Menu_View = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_StatusStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_LeftPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_View_Select_Preview = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_Select_RecordCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_Select_RrackPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_Select_Emap = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_Select_MutiConference = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_Select_RecordeRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_View_FullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View_LockScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Operation = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Operation_RefreshPUList = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Operation_ShowMap = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Tools_StartPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Tools_StartManager = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPlug = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help_About = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMainStatus = new System.Windows.Forms.StatusStrip();
            this.Bar_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelShowInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStrUserName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUsrName = new System.Windows.Forms.ToolStripStatusLabel();
            this.Bar_Event = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemBarEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonAlarmInfo = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemClearAlarmInfoList = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAlarmInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.panelWorkingArea = new System.Windows.Forms.Panel();
            this.PanelTop = new System.Windows.Forms.Panel();
            this.notifyIconDisplayMSG = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripSystemTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemMaxWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMinWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeablePanelSettings = new EvneTra.SizeablePanel();
            this.BottomControl.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoPos1)).BeginInit();
            this.contextMenuStripSetLogo.SuspendLayout();
            this.Menu.SuspendLayout();
            this.statusStripMainStatus.SuspendLayout();
            this.PanelTop.SuspendLayout();
            this.contextMenuStripSystemTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomControl
            // 
            this.BottomControl.BackColor = System.Drawing.SystemColors.Control;
            this.BottomControl.Controls.Add(this.imageComboVideoArrange);
            this.BottomControl.Controls.Add(this.ToolStrip);
            this.BottomControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.BottomControl.Location = new System.Drawing.Point(0, 25);
            this.BottomControl.Name = "BottomControl";
            this.BottomControl.Size = new System.Drawing.Size(529, 50);
            this.BottomControl.TabIndex = 4;
            // 
            // imageComboVideoArrange
            // 
            this.imageComboVideoArrange.BackColor = System.Drawing.SystemColors.Control;
            this.imageComboVideoArrange.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboVideoArrange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboVideoArrange.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imageComboVideoArrange.ImageList = this.imageListVideoArrange;
            this.imageComboVideoArrange.ItemHeight = 38;
            this.imageComboVideoArrange.Location = new System.Drawing.Point(374, 3);
            this.imageComboVideoArrange.Name = "imageComboVideoArrange";
            this.imageComboVideoArrange.Size = new System.Drawing.Size(69, 44);
            this.imageComboVideoArrange.TabIndex = 3;
            this.toolTip.SetToolTip(this.imageComboVideoArrange, "画面分割方式");
            this.imageComboVideoArrange.SelectedIndexChanged += new System.EventHandler(this.imageComboVideoArrange_SelectedIndexChanged);
            // 
            // imageListVideoArrange
            // 
            this.imageListVideoArrange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVideoArrange.ImageStream")));
            this.imageListVideoArrange.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVideoArrange.Images.SetKeyName(0, "0.png");
            this.imageListVideoArrange.Images.SetKeyName(1, "1.png");
            this.imageListVideoArrange.Images.SetKeyName(2, "2.png");
            this.imageListVideoArrange.Images.SetKeyName(3, "3.png");
            this.imageListVideoArrange.Images.SetKeyName(4, "4.png");
            this.imageListVideoArrange.Images.SetKeyName(5, "5.png");
            this.imageListVideoArrange.Images.SetKeyName(6, "6.png");
            this.imageListVideoArrange.Images.SetKeyName(7, "7.png");
            this.imageListVideoArrange.Images.SetKeyName(8, "8.png");
            this.imageListVideoArrange.Images.SetKeyName(9, "9.png");
            this.imageListVideoArrange.Images.SetKeyName(10, "10.png");
            this.imageListVideoArrange.Images.SetKeyName(11, "11.png");
            this.imageListVideoArrange.Images.SetKeyName(12, "12.png");
            this.imageListVideoArrange.Images.SetKeyName(13, "13.png");
            this.imageListVideoArrange.Images.SetKeyName(14, "14.png");
            this.imageListVideoArrange.Images.SetKeyName(15, "15.png");
            this.imageListVideoArrange.Images.SetKeyName(16, "16.png");
            this.imageListVideoArrange.Images.SetKeyName(17, "17.png");
            // 
            // ToolStrip
            // 
            this.ToolStrip.AutoSize = false;
            this.ToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_Server,
            this.Tool_RefreshPUList,
            this.Tool_FullScreen,
            this.Tool_ShowMap,
            this.Tool_StartManager,
            this.Tool_StartPlayer,
            this.Tool_LockScreen,
            this.Tool_SetUp});
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(443, 48);
            this.ToolStrip.TabIndex = 10;
            this.ToolStrip.Text = "toolStrip";
            // 
            // Tool_Server
            // 
            this.Tool_Server.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_Server.Image = global::EvneTra.Properties.Resources.AddServer;
            this.Tool_Server.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_Server.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_Server.Name = "Tool_Server";
            this.Tool_Server.Size = new System.Drawing.Size(44, 45);
            this.Tool_Server.Click += new System.EventHandler(this.toolStripButtonAddServer_Click);
            // 
            // Tool_RefreshPUList
            // 
            this.Tool_RefreshPUList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_RefreshPUList.Image = global::EvneTra.Properties.Resources.RefreshPuList;
            this.Tool_RefreshPUList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_RefreshPUList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_RefreshPUList.Name = "Tool_RefreshPUList";
            this.Tool_RefreshPUList.Size = new System.Drawing.Size(44, 45);
            this.Tool_RefreshPUList.ToolTipText = "刷新设备列表";
            this.Tool_RefreshPUList.Click += new System.EventHandler(this.toolStripButtonRefreshPuList_Click);
            // 
            // Tool_FullScreen
            // 
            this.Tool_FullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_FullScreen.Image = global::EvneTra.Properties.Resources.MonitorFullScreen;
            this.Tool_FullScreen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_FullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_FullScreen.Name = "Tool_FullScreen";
            this.Tool_FullScreen.Size = new System.Drawing.Size(44, 45);
            this.Tool_FullScreen.ToolTipText = "全屏预览";
            this.Tool_FullScreen.Click += new System.EventHandler(this.toolStripButtonMaxMonitor_Click);
            // 
            // Tool_ShowMap
            // 
            this.Tool_ShowMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_ShowMap.Enabled = false;
            this.Tool_ShowMap.Image = global::EvneTra.Properties.Resources.Map;
            this.Tool_ShowMap.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_ShowMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_ShowMap.Name = "Tool_ShowMap";
            this.Tool_ShowMap.Size = new System.Drawing.Size(44, 45);
            this.Tool_ShowMap.ToolTipText = "电子地图";
            this.Tool_ShowMap.Click += new System.EventHandler(this.toolStripButtonMap_Click);
            // 
            // Tool_StartManager
            // 
            this.Tool_StartManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_StartManager.Image = global::EvneTra.Properties.Resources.Manager;
            this.Tool_StartManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_StartManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_StartManager.Name = "Tool_StartManager";
            this.Tool_StartManager.Size = new System.Drawing.Size(44, 45);
            this.Tool_StartManager.ToolTipText = "启动管理器";
            this.Tool_StartManager.Click += new System.EventHandler(this.toolStripButtonManager_Click);
            // 
            // Tool_StartPlayer
            // 
            this.Tool_StartPlayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_StartPlayer.Image = global::EvneTra.Properties.Resources.Player;
            this.Tool_StartPlayer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_StartPlayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_StartPlayer.Name = "Tool_StartPlayer";
            this.Tool_StartPlayer.Size = new System.Drawing.Size(44, 45);
            this.Tool_StartPlayer.ToolTipText = "启动播放器";
            this.Tool_StartPlayer.Click += new System.EventHandler(this.toolStripButtonPlayer_Click);
            // 
            // Tool_LockScreen
            // 
            this.Tool_LockScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_LockScreen.Image = global::EvneTra.Properties.Resources.FormMain_UnlockScreen;
            this.Tool_LockScreen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_LockScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_LockScreen.Name = "Tool_LockScreen";
            this.Tool_LockScreen.Size = new System.Drawing.Size(44, 45);
            this.Tool_LockScreen.ToolTipText = "锁定屏幕";
            this.Tool_LockScreen.Click += new System.EventHandler(this.toolStripButtonLock_Click);
            // 
            // Tool_SetUp
            // 
            this.Tool_SetUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_SetUp.Image = global::EvneTra.Properties.Resources.CommonSetting;
            this.Tool_SetUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_SetUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_SetUp.Name = "Tool_SetUp";
            this.Tool_SetUp.Size = new System.Drawing.Size(44, 45);
            this.Tool_SetUp.ToolTipText = "设置";
            this.Tool_SetUp.Click += new System.EventHandler(this.toolStripButtonConference_Click);
            // 
            // pictureBoxLogoPos1
            // 
            this.pictureBoxLogoPos1.ContextMenuStrip = this.contextMenuStripSetLogo;
            this.pictureBoxLogoPos1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLogoPos1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxLogoPos1.Location = new System.Drawing.Point(624, 0);
            this.pictureBoxLogoPos1.Name = "pictureBoxLogoPos1";
            this.pictureBoxLogoPos1.Size = new System.Drawing.Size(160, 74);
            this.pictureBoxLogoPos1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLogoPos1.TabIndex = 7;
            this.pictureBoxLogoPos1.TabStop = false;
            // 
            // contextMenuStripSetLogo
            // 
            this.contextMenuStripSetLogo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.SetNameToolStripMenuItem,
            this.SetLogoToolStripMenuItem,
            this.SetStartComicToolStripMenuItem});
            this.contextMenuStripSetLogo.Name = "contextMenuStrip1";
            this.contextMenuStripSetLogo.Size = new System.Drawing.Size(149, 76);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // SetNameToolStripMenuItem
            // 
            this.SetNameToolStripMenuItem.Name = "SetNameToolStripMenuItem";
            this.SetNameToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SetNameToolStripMenuItem.Text = "设置名称";
            this.SetNameToolStripMenuItem.Click += new System.EventHandler(this.SetNameToolStripMenuItem_Click);
            // 
            // SetLogoToolStripMenuItem
            // 
            this.SetLogoToolStripMenuItem.Name = "SetLogoToolStripMenuItem";
            this.SetLogoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SetLogoToolStripMenuItem.Text = "设置Logo";
            this.SetLogoToolStripMenuItem.Click += new System.EventHandler(this.SetLogoToolStripMenuItem_Click);
            // 
            // SetStartComicToolStripMenuItem
            // 
            this.SetStartComicToolStripMenuItem.Name = "SetStartComicToolStripMenuItem";
            this.SetStartComicToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SetStartComicToolStripMenuItem.Text = "设置启动动画";
            this.SetStartComicToolStripMenuItem.Click += new System.EventHandler(this.SetStartComicToolStripMenuItem_Click);
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.SystemColors.Control;
            this.Menu.Dock = System.Windows.Forms.DockStyle.None;
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_View,
            this.Menu_Operation,
            this.Menu_Tools,
            this.tsmiPlug,
            this.Menu_Help});
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(250, 25);
            this.Menu.TabIndex = 0;
            this.Menu.Text = "menuStripMainMenu";
            // 
            // Menu_View
            // 
            this.Menu_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_View_StatusStrip,
            this.Menu_View_LeftPanel,
            this.toolStripSeparator1,
            this.Menu_View_Select_Preview,
            this.Menu_View_Select_RecordCheck,
            this.Menu_View_Select_RrackPlay,
            this.Menu_View_Select_Emap,
            this.Menu_View_Select_MutiConference,
            this.Menu_View_Select_RecordeRemote,
            this.toolStripSeparator4,
            this.Menu_View_FullScreen,
            this.Menu_View_LockScreen});
            this.Menu_View.Name = "Menu_View";
            this.Menu_View.Size = new System.Drawing.Size(60, 21);
            this.Menu_View.Text = "视图(&V)";
            // 
            // Menu_View_StatusStrip
            // 
            this.Menu_View_StatusStrip.Checked = true;
            this.Menu_View_StatusStrip.CheckOnClick = true;
            this.Menu_View_StatusStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Menu_View_StatusStrip.Name = "Menu_View_StatusStrip";
            this.Menu_View_StatusStrip.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_StatusStrip.Text = "状态栏";
            this.Menu_View_StatusStrip.CheckedChanged += new System.EventHandler(this.toolStripMenuItemViewStatusStirp_CheckedChanged);
            // 
            // Menu_View_LeftPanel
            // 
            this.Menu_View_LeftPanel.Checked = true;
            this.Menu_View_LeftPanel.CheckOnClick = true;
            this.Menu_View_LeftPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Menu_View_LeftPanel.Name = "Menu_View_LeftPanel";
            this.Menu_View_LeftPanel.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_LeftPanel.Text = "左控制栏";
            this.Menu_View_LeftPanel.CheckedChanged += new System.EventHandler(this.toolStripMenuItemViewLeftPanel_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // Menu_View_Select_Preview
            // 
            this.Menu_View_Select_Preview.Name = "Menu_View_Select_Preview";
            this.Menu_View_Select_Preview.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_Preview.Text = "视频预览";
            this.Menu_View_Select_Preview.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // Menu_View_Select_RecordCheck
            // 
            this.Menu_View_Select_RecordCheck.Name = "Menu_View_Select_RecordCheck";
            this.Menu_View_Select_RecordCheck.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_RecordCheck.Text = "文件检索";
            this.Menu_View_Select_RecordCheck.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // Menu_View_Select_RrackPlay
            // 
            this.Menu_View_Select_RrackPlay.Name = "Menu_View_Select_RrackPlay";
            this.Menu_View_Select_RrackPlay.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_RrackPlay.Text = "轨迹回放";
            this.Menu_View_Select_RrackPlay.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // Menu_View_Select_Emap
            // 
            this.Menu_View_Select_Emap.Name = "Menu_View_Select_Emap";
            this.Menu_View_Select_Emap.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_Emap.Text = "电子地图";
            this.Menu_View_Select_Emap.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // Menu_View_Select_MutiConference
            // 
            this.Menu_View_Select_MutiConference.Name = "Menu_View_Select_MutiConference";
            this.Menu_View_Select_MutiConference.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_MutiConference.Text = "多人会议";
            this.Menu_View_Select_MutiConference.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // Menu_View_Select_RecordeRemote
            // 
            this.Menu_View_Select_RecordeRemote.Name = "Menu_View_Select_RecordeRemote";
            this.Menu_View_Select_RecordeRemote.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_Select_RecordeRemote.Text = "远程回放";
            this.Menu_View_Select_RecordeRemote.Click += new System.EventHandler(this.Menu_View_Selects_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(121, 6);
            // 
            // Menu_View_FullScreen
            // 
            this.Menu_View_FullScreen.Name = "Menu_View_FullScreen";
            this.Menu_View_FullScreen.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_FullScreen.Text = "全屏预览";
            this.Menu_View_FullScreen.Click += new System.EventHandler(this.toolStripMenuItemFullScreen_Click);
            // 
            // Menu_View_LockScreen
            // 
            this.Menu_View_LockScreen.Name = "Menu_View_LockScreen";
            this.Menu_View_LockScreen.Size = new System.Drawing.Size(124, 22);
            this.Menu_View_LockScreen.Text = "锁定屏幕";
            this.Menu_View_LockScreen.Click += new System.EventHandler(this.toolStripMenuItemLockScreen_Click);
            // 
            // Menu_Operation
            // 
            this.Menu_Operation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Operation_RefreshPUList,
            this.Menu_Operation_ShowMap});
            this.Menu_Operation.Name = "Menu_Operation";
            this.Menu_Operation.Size = new System.Drawing.Size(62, 21);
            this.Menu_Operation.Text = "操作(&O)";
            // 
            // Menu_Operation_RefreshPUList
            // 
            this.Menu_Operation_RefreshPUList.Name = "Menu_Operation_RefreshPUList";
            this.Menu_Operation_RefreshPUList.Size = new System.Drawing.Size(148, 22);
            this.Menu_Operation_RefreshPUList.Text = "刷新设备列表";
            this.Menu_Operation_RefreshPUList.Click += new System.EventHandler(this.toolStripMenuItemRefreshResource_Click);
            // 
            // Menu_Operation_ShowMap
            // 
            this.Menu_Operation_ShowMap.Name = "Menu_Operation_ShowMap";
            this.Menu_Operation_ShowMap.Size = new System.Drawing.Size(148, 22);
            this.Menu_Operation_ShowMap.Text = "查看电子地图";
            this.Menu_Operation_ShowMap.Click += new System.EventHandler(this.toolStripMenuItemShowMap_Click);
            // 
            // Menu_Tools
            // 
            this.Menu_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.Menu_Tools_StartPlayer,
            this.Menu_Tools_StartManager});
            this.Menu_Tools.Name = "Menu_Tools";
            this.Menu_Tools.Size = new System.Drawing.Size(59, 21);
            this.Menu_Tools.Text = "工具(&T)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // Menu_Tools_StartPlayer
            // 
            this.Menu_Tools_StartPlayer.Name = "Menu_Tools_StartPlayer";
            this.Menu_Tools_StartPlayer.Size = new System.Drawing.Size(136, 22);
            this.Menu_Tools_StartPlayer.Text = "启动播放器";
            this.Menu_Tools_StartPlayer.Click += new System.EventHandler(this.toolStripMenuItemStartPlayer_Click);
            // 
            // Menu_Tools_StartManager
            // 
            this.Menu_Tools_StartManager.Name = "Menu_Tools_StartManager";
            this.Menu_Tools_StartManager.Size = new System.Drawing.Size(136, 22);
            this.Menu_Tools_StartManager.Text = "启动管理器";
            this.Menu_Tools_StartManager.Click += new System.EventHandler(this.toolStripMenuItemStartManager_Click);
            // 
            // tsmiPlug
            // 
            this.tsmiPlug.Name = "tsmiPlug";
            this.tsmiPlug.Size = new System.Drawing.Size(59, 21);
            this.tsmiPlug.Text = "插件(&P)";
            this.tsmiPlug.Visible = false;
            // 
            // Menu_Help
            // 
            this.Menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Help_About});
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(61, 21);
            this.Menu_Help.Text = "帮助(&H)";
            // 
            // Menu_Help_About
            // 
            this.Menu_Help_About.Name = "Menu_Help_About";
            this.Menu_Help_About.Size = new System.Drawing.Size(109, 22);
            this.Menu_Help_About.Text = "关于...";
            this.Menu_Help_About.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // statusStripMainStatus
            // 
            this.statusStripMainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Bar_Status,
            this.toolStripStatusLabelShowInfo,
            this.toolStripStatusLabel2,
            this.tsslStrUserName,
            this.toolStripStatusLabelUsrName,
            this.Bar_Event,
            this.toolStripDropDownButtonAlarmInfo});
            this.statusStripMainStatus.Location = new System.Drawing.Point(0, 539);
            this.statusStripMainStatus.Name = "statusStripMainStatus";
            this.statusStripMainStatus.Size = new System.Drawing.Size(784, 23);
            this.statusStripMainStatus.TabIndex = 0;
            this.statusStripMainStatus.Text = "statusStrip1";
            // 
            // Bar_Status
            // 
            this.Bar_Status.Name = "Bar_Status";
            this.Bar_Status.Size = new System.Drawing.Size(59, 18);
            this.Bar_Status.Text = "状态信息:";
            // 
            // toolStripStatusLabelShowInfo
            // 
            this.toolStripStatusLabelShowInfo.Name = "toolStripStatusLabelShowInfo";
            this.toolStripStatusLabelShowInfo.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(522, 18);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tsslStrUserName
            // 
            this.tsslStrUserName.Name = "tsslStrUserName";
            this.tsslStrUserName.Size = new System.Drawing.Size(44, 18);
            this.tsslStrUserName.Text = "登录名";
            // 
            // toolStripStatusLabelUsrName
            // 
            this.toolStripStatusLabelUsrName.IsLink = true;
            this.toolStripStatusLabelUsrName.Name = "toolStripStatusLabelUsrName";
            this.toolStripStatusLabelUsrName.Size = new System.Drawing.Size(16, 18);
            this.toolStripStatusLabelUsrName.Text = "  ";
            // 
            // Bar_Event
            // 
            this.Bar_Event.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemBarEvent});
            this.Bar_Event.Image = ((System.Drawing.Image)(resources.GetObject("Bar_Event.Image")));
            this.Bar_Event.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Bar_Event.Name = "Bar_Event";
            this.Bar_Event.ShowDropDownArrow = false;
            this.Bar_Event.Size = new System.Drawing.Size(52, 21);
            this.Bar_Event.Text = "事件";
            this.Bar_Event.ToolTipText = "事件管理";
            // 
            // ToolStripMenuItemBarEvent
            // 
            this.ToolStripMenuItemBarEvent.Name = "ToolStripMenuItemBarEvent";
            this.ToolStripMenuItemBarEvent.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemBarEvent.Text = "事件管理";
            this.ToolStripMenuItemBarEvent.Click += new System.EventHandler(this.ToolStripMenuItemBarEvent_Click);
            // 
            // toolStripDropDownButtonAlarmInfo
            // 
            this.toolStripDropDownButtonAlarmInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemClearAlarmInfoList,
            this.ToolStripMenuItemAlarmInfo});
            this.toolStripDropDownButtonAlarmInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonAlarmInfo.Image")));
            this.toolStripDropDownButtonAlarmInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonAlarmInfo.Name = "toolStripDropDownButtonAlarmInfo";
            this.toolStripDropDownButtonAlarmInfo.ShowDropDownArrow = false;
            this.toolStripDropDownButtonAlarmInfo.Size = new System.Drawing.Size(76, 21);
            this.toolStripDropDownButtonAlarmInfo.Text = "报警信息";
            this.toolStripDropDownButtonAlarmInfo.ToolTipText = "显示报警信息";
            this.toolStripDropDownButtonAlarmInfo.Click += new System.EventHandler(this.toolStripDropDownButtonAlarmInfo_Click);
            // 
            // ToolStripMenuItemClearAlarmInfoList
            // 
            this.ToolStripMenuItemClearAlarmInfoList.Name = "ToolStripMenuItemClearAlarmInfoList";
            this.ToolStripMenuItemClearAlarmInfoList.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemClearAlarmInfoList.Text = "清空列表";
            this.ToolStripMenuItemClearAlarmInfoList.Click += new System.EventHandler(this.ToolStripMenuItemClearAlarmInfoList_Click);
            // 
            // ToolStripMenuItemAlarmInfo
            // 
            this.ToolStripMenuItemAlarmInfo.Name = "ToolStripMenuItemAlarmInfo";
            this.ToolStripMenuItemAlarmInfo.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemAlarmInfo.Text = "报警列表";
            this.ToolStripMenuItemAlarmInfo.Click += new System.EventHandler(this.ToolStripMenuItemAlarmInfo_Click);
            // 
            // panelWorkingArea
            // 
            this.panelWorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkingArea.Location = new System.Drawing.Point(270, 74);
            this.panelWorkingArea.Name = "panelWorkingArea";
            this.panelWorkingArea.Size = new System.Drawing.Size(514, 465);
            this.panelWorkingArea.TabIndex = 6;
            // 
            // PanelTop
            // 
            this.PanelTop.Controls.Add(this.pictureBoxLogoPos1);
            this.PanelTop.Controls.Add(this.BottomControl);
            this.PanelTop.Controls.Add(this.Menu);
            this.PanelTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(784, 74);
            this.PanelTop.TabIndex = 8;
            // 
            // notifyIconDisplayMSG
            // 
            this.notifyIconDisplayMSG.ContextMenuStrip = this.contextMenuStripSystemTray;
            this.notifyIconDisplayMSG.Visible = true;
            // 
            // contextMenuStripSystemTray
            // 
            this.contextMenuStripSystemTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemMaxWindow,
            this.MenuItemMinWindow,
            this.MenuItemExit});
            this.contextMenuStripSystemTray.Name = "contextMenuStripSystemTray";
            this.contextMenuStripSystemTray.Size = new System.Drawing.Size(113, 70);
            // 
            // MenuItemMaxWindow
            // 
            this.MenuItemMaxWindow.Name = "MenuItemMaxWindow";
            this.MenuItemMaxWindow.Size = new System.Drawing.Size(112, 22);
            this.MenuItemMaxWindow.Text = "最大化";
            this.MenuItemMaxWindow.Click += new System.EventHandler(this.MenuItemSystemTray_Click);
            // 
            // MenuItemMinWindow
            // 
            this.MenuItemMinWindow.Name = "MenuItemMinWindow";
            this.MenuItemMinWindow.Size = new System.Drawing.Size(112, 22);
            this.MenuItemMinWindow.Text = "最小化";
            this.MenuItemMinWindow.Click += new System.EventHandler(this.MenuItemSystemTray_Click);
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.Name = "MenuItemExit";
            this.MenuItemExit.Size = new System.Drawing.Size(112, 22);
            this.MenuItemExit.Text = "退出";
            this.MenuItemExit.Click += new System.EventHandler(this.MenuItemSystemTray_Click);
            // 
            // sizeablePanelSettings
            // 
            this.sizeablePanelSettings.BackColor = System.Drawing.SystemColors.Control;
            this.sizeablePanelSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sizeablePanelSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.sizeablePanelSettings.Location = new System.Drawing.Point(0, 74);
            this.sizeablePanelSettings.Name = "sizeablePanelSettings";
            this.sizeablePanelSettings.Size = new System.Drawing.Size(270, 465);
            this.sizeablePanelSettings.TabIndex = 0;
            this.sizeablePanelSettings.Resize += new System.EventHandler(this.sizeablePanelSettings_Resize);
            // 
            // FormMonitorMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.panelWorkingArea);
            this.Controls.Add(this.sizeablePanelSettings);
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.statusStripMainStatus);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormMonitorMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormMonitorMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMonitorMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.ResizeBegin += new System.EventHandler(this.FormMain_ResizeBegin);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.BottomControl.ResumeLayout(false);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoPos1)).EndInit();
            this.contextMenuStripSetLogo.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.statusStripMainStatus.ResumeLayout(false);
            this.statusStripMainStatus.PerformLayout();
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.contextMenuStripSystemTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private EvneTra.SizeablePanel sizeablePanelSettings;
        private System.Windows.Forms.Panel BottomControl;
        private EvneTra.ImageCombo imageComboVideoArrange;
        private System.Windows.Forms.ImageList imageListVideoArrange;
        public LeftSettingPanel leftPanelShiftButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem Menu_View;
        private System.Windows.Forms.StatusStrip statusStripMainStatus;
        private System.Windows.Forms.ToolStripStatusLabel Bar_Status;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_StatusStrip;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_LeftPanel;
        private System.Windows.Forms.ToolStripMenuItem Menu_Tools;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_FullScreen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem Menu_Tools_StartPlayer;
        private System.Windows.Forms.ToolStripMenuItem Menu_Operation;
        private System.Windows.Forms.ToolStripMenuItem Menu_Operation_RefreshPUList;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_LockScreen;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help_About;
        private System.Windows.Forms.Panel panelWorkingArea;
        private System.Windows.Forms.ToolStripMenuItem Menu_Tools_StartManager;
        private System.Windows.Forms.PictureBox pictureBoxLogoPos1;
        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.ToolStripStatusLabel tsslStrUserName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelUsrName;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton Tool_Server;
        private System.Windows.Forms.ToolStripButton Tool_RefreshPUList;
        private System.Windows.Forms.ToolStripButton Tool_ShowMap;
        private System.Windows.Forms.ToolStripButton Tool_StartManager;
        private System.Windows.Forms.ToolStripButton Tool_StartPlayer;
        private System.Windows.Forms.ToolStripButton Tool_LockScreen;
        private System.Windows.Forms.ToolStripDropDownButton Bar_Event;
        private System.Windows.Forms.ToolStripButton Tool_FullScreen;
        private System.Windows.Forms.ToolStripMenuItem Menu_Operation_ShowMap;
        private System.Windows.Forms.ToolStripButton Tool_SetUp;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelShowInfo;
        private System.Windows.Forms.NotifyIcon notifyIconDisplayMSG;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSystemTray;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMaxWindow;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMinWindow;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiPlug;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonAlarmInfo;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemBarEvent;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClearAlarmInfoList;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAlarmInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSetLogo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem SetNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetLogoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetStartComicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_Preview;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_RecordCheck;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_RrackPlay;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_Emap;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_MutiConference;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem Menu_View_Select_RecordeRemote;
    }
}
