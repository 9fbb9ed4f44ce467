namespace EvneTra
{
    partial class VideoReviewControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoReviewControl));
            this.contextMenuStripSession = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VideoReview_SessionMenu_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_SessionMenu_Attribute = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_SessionMenu_CollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_SessionMenu_ExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_SessionMenu_CreatePuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPuNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VideoReview_PUMenu_SpeakCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUMenu_Propaganda = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUMenu_MovePu2Folder = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUMenu_RemoveFromFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUMenu_GetPuChannelInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipVideoReviewControl = new System.Windows.Forms.ToolTip(this.components);
            this.ViewGroup_Delete = new System.Windows.Forms.Button();
            this.contextMenuStripChannel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VideoReview_ChannelMenu_TransportCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_BothAV = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_OnlyVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_OnlyAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_Capture = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_PuCaptureBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_PuCaptureStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.VideoReview_ChannelMenu_NRUCaptureStart = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_NRUCaptureStop = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_RemoteRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_PuRecordBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_PuRecordEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.VideoReview_ChannelMenu_BvRecordBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_BvRecordEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_SoundRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPuSoundRecordBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPuSoundRecordEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.VideoReview_ChannelMenu_BvSoundRecordBegin = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_ChannelMenu_BvSoundRecordEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.VideoReview_PUGroupMenu_RenamePuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUGroupMenu_DelPuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUGroupMenu_AddPuFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerVideoReview = new System.Windows.Forms.SplitContainer();
            this.tabControlVideoReview = new System.Windows.Forms.TabControl();
            this.PTZ_PTZControl = new System.Windows.Forms.TabPage();
            this.m_cameraMoveCtrl = new SelraRix.CameraMoveCtrl();
            this.tabPageVideoParam = new System.Windows.Forms.TabPage();
            this.m_tablayout_collection = new System.Windows.Forms.TableLayoutPanel();
            this.m_lab_lighteness = new System.Windows.Forms.Label();
            this.m_tb_saturation = new System.Windows.Forms.TrackBar();
            this.m_tb_contrast = new System.Windows.Forms.TrackBar();
            this.m_tb_hue = new System.Windows.Forms.TrackBar();
            this.m_tb_lighteness = new System.Windows.Forms.TrackBar();
            this.m_lab_rgb = new System.Windows.Forms.Label();
            this.m_lab_contrast = new System.Windows.Forms.Label();
            this.m_lab_saturation = new System.Windows.Forms.Label();
            this.m_lab_lighteness_value = new System.Windows.Forms.Label();
            this.m_lab_rgb_value = new System.Windows.Forms.Label();
            this.m_lab_contrast_value = new System.Windows.Forms.Label();
            this.m_lab_saturation_value = new System.Windows.Forms.Label();
            this.pictureBoxApply = new System.Windows.Forms.PictureBox();
            this.btn_VideoParamApply = new System.Windows.Forms.Button();
            this.tabPage_AUX = new System.Windows.Forms.TabPage();
            this.label_AUX3 = new System.Windows.Forms.Label();
            this.label_AUX2 = new System.Windows.Forms.Label();
            this.label_AUX1 = new System.Windows.Forms.Label();
            this.label_AUX0 = new System.Windows.Forms.Label();
            this.button_AUX3_Stop = new System.Windows.Forms.Button();
            this.button_AUX2_Stop = new System.Windows.Forms.Button();
            this.button_AUX1_Stop = new System.Windows.Forms.Button();
            this.button_AUX0_Stop = new System.Windows.Forms.Button();
            this.button_AUX3_Start = new System.Windows.Forms.Button();
            this.button_AUX2_Start = new System.Windows.Forms.Button();
            this.button_AUX1_Start = new System.Windows.Forms.Button();
            this.button_AUX0_Start = new System.Windows.Forms.Button();
            this.PTZ_PresetCruise = new System.Windows.Forms.TabPage();
            this.PTZ_PresetCruise_BeganToCruise = new System.Windows.Forms.Button();
            this.PTZ_PresetCruise_GotoPreset = new System.Windows.Forms.Button();
            this.comboBoxPTZCruiseRoute = new System.Windows.Forms.ComboBox();
            this.comboBoxPTZPresetPoint = new System.Windows.Forms.ComboBox();
            this.ViewGroup = new System.Windows.Forms.TabPage();
            this.labelTotalTimeTip = new System.Windows.Forms.Label();
            this.numericUpDownTotalTime = new System.Windows.Forms.NumericUpDown();
            this.labelTotalTime = new System.Windows.Forms.Label();
            this.checkBoxIsCycle = new System.Windows.Forms.CheckBox();
            this.labelSecond2 = new System.Windows.Forms.Label();
            this.labelSecond = new System.Windows.Forms.Label();
            this.labelCycleTime = new System.Windows.Forms.Label();
            this.numericUpDownCycleTime = new System.Windows.Forms.NumericUpDown();
            this.ViewGroup_CycleVideo = new System.Windows.Forms.Button();
            this.ViewGroup_CreateDesc = new System.Windows.Forms.Label();
            this.ViewGroup_Create = new System.Windows.Forms.Button();
            this.ViewGroup_Apply = new System.Windows.Forms.Button();
            this.comboBoxReviewGroup = new System.Windows.Forms.ComboBox();
            this.tabPageAlertOutSet = new System.Windows.Forms.TabPage();
            this.labelResult = new System.Windows.Forms.Label();
            this.labelCurrentPu = new System.Windows.Forms.Label();
            this.labelDisplay = new System.Windows.Forms.Label();
            this.comboBoxAlertOut = new System.Windows.Forms.ComboBox();
            this.alertOutListViewAlert = new AlertOutListView();
            this.tabControlPuList = new System.Windows.Forms.TabControl();
            this.LocalGroup = new System.Windows.Forms.TabPage();
            this.treeViewVideo = new SmartEyeManager.TreeViewScroll();
            this.RemotePuGroup = new System.Windows.Forms.TabPage();
            this.PersonnalGroup = new System.Windows.Forms.TabPage();
            this.treeViewPersonnalList = new System.Windows.Forms.TreeView();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.panel_Search_Sort = new System.Windows.Forms.Panel();
            this.m_findTreeNode = new SelraRix.SearchTree();
            this.panel_loadPuList = new System.Windows.Forms.Panel();
            this.loadPuListControl = new SelraRix.LoadPuList();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.contextMenuStripUserAgent = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemOpenDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTalk = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPropaganda = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_BothAV = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_OnlyVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_OnlyAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSession.SuspendLayout();
            this.contextMenuStripPuNode.SuspendLayout();
            this.contextMenuStripChannel.SuspendLayout();
            this.contextMenuStripPuFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVideoReview)).BeginInit();
            this.splitContainerVideoReview.Panel1.SuspendLayout();
            this.splitContainerVideoReview.Panel2.SuspendLayout();
            this.splitContainerVideoReview.SuspendLayout();
            this.tabControlVideoReview.SuspendLayout();
            this.PTZ_PTZControl.SuspendLayout();
            this.tabPageVideoParam.SuspendLayout();
            this.m_tablayout_collection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_saturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_contrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_hue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_lighteness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApply)).BeginInit();
            this.tabPage_AUX.SuspendLayout();
            this.PTZ_PresetCruise.SuspendLayout();
            this.ViewGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCycleTime)).BeginInit();
            this.tabPageAlertOutSet.SuspendLayout();
            this.tabControlPuList.SuspendLayout();
            this.LocalGroup.SuspendLayout();
            this.PersonnalGroup.SuspendLayout();
            this.panel_Search_Sort.SuspendLayout();
            this.panel_loadPuList.SuspendLayout();
            this.contextMenuStripUserAgent.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripSession
            // 
            this.contextMenuStripSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_SessionMenu_Refresh,
            this.VideoReview_SessionMenu_Attribute,
            this.VideoReview_SessionMenu_CollapseAll,
            this.VideoReview_SessionMenu_ExpandAll,
            this.VideoReview_SessionMenu_CreatePuFolder});
            this.contextMenuStripSession.Name = "contextMenuStripVideo";
            this.contextMenuStripSession.Size = new System.Drawing.Size(149, 114);
            // 
            // VideoReview_SessionMenu_Refresh
            // 
            this.VideoReview_SessionMenu_Refresh.Name = "VideoReview_SessionMenu_Refresh";
            this.VideoReview_SessionMenu_Refresh.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_SessionMenu_Refresh.Text = "刷新设备列表";
            this.VideoReview_SessionMenu_Refresh.Click += new System.EventHandler(this.stripMenuItemRefresh_Click);
            // 
            // VideoReview_SessionMenu_Attribute
            // 
            this.VideoReview_SessionMenu_Attribute.Enabled = false;
            this.VideoReview_SessionMenu_Attribute.Name = "VideoReview_SessionMenu_Attribute";
            this.VideoReview_SessionMenu_Attribute.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_SessionMenu_Attribute.Text = "属性";
            this.VideoReview_SessionMenu_Attribute.Visible = false;
            // 
            // VideoReview_SessionMenu_CollapseAll
            // 
            this.VideoReview_SessionMenu_CollapseAll.Name = "VideoReview_SessionMenu_CollapseAll";
            this.VideoReview_SessionMenu_CollapseAll.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_SessionMenu_CollapseAll.Text = "全部折叠";
            this.VideoReview_SessionMenu_CollapseAll.Click += new System.EventHandler(this.toolStripMenuItemCollapseAll_Click);
            // 
            // VideoReview_SessionMenu_ExpandAll
            // 
            this.VideoReview_SessionMenu_ExpandAll.Name = "VideoReview_SessionMenu_ExpandAll";
            this.VideoReview_SessionMenu_ExpandAll.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_SessionMenu_ExpandAll.Text = "全部展开";
            this.VideoReview_SessionMenu_ExpandAll.Click += new System.EventHandler(this.toolStripMenuItemExpandAll_Click);
            // 
            // VideoReview_SessionMenu_CreatePuFolder
            // 
            this.VideoReview_SessionMenu_CreatePuFolder.Name = "VideoReview_SessionMenu_CreatePuFolder";
            this.VideoReview_SessionMenu_CreatePuFolder.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_SessionMenu_CreatePuFolder.Text = "新建设备分组";
            this.VideoReview_SessionMenu_CreatePuFolder.Click += new System.EventHandler(this.toolStripMenuItemCreatePuFolder_Click);
            // 
            // contextMenuStripPuNode
            // 
            this.contextMenuStripPuNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_PUMenu_SpeakCtrl,
            this.VideoReview_PUMenu_Propaganda,
            this.VideoReview_PUMenu_MovePu2Folder,
            this.VideoReview_PUMenu_RemoveFromFolder,
            this.VideoReview_PUMenu_GetPuChannelInfo});
            this.contextMenuStripPuNode.Name = "contextMenuStripEquipNode";
            this.contextMenuStripPuNode.Size = new System.Drawing.Size(161, 114);
            // 
            // VideoReview_PUMenu_SpeakCtrl
            // 
            this.VideoReview_PUMenu_SpeakCtrl.Name = "VideoReview_PUMenu_SpeakCtrl";
            this.VideoReview_PUMenu_SpeakCtrl.Size = new System.Drawing.Size(160, 22);
            this.VideoReview_PUMenu_SpeakCtrl.Text = "开始对讲";
            this.VideoReview_PUMenu_SpeakCtrl.Click += new System.EventHandler(this.stripMenuItemSpeakCtrl_Click);
            // 
            // VideoReview_PUMenu_Propaganda
            // 
            this.VideoReview_PUMenu_Propaganda.Name = "VideoReview_PUMenu_Propaganda";
            this.VideoReview_PUMenu_Propaganda.Size = new System.Drawing.Size(160, 22);
            this.VideoReview_PUMenu_Propaganda.Text = "喊话";
            this.VideoReview_PUMenu_Propaganda.Click += new System.EventHandler(this.stripMenuItemPropagandaCtr);
            // 
            // VideoReview_PUMenu_MovePu2Folder
            // 
            this.VideoReview_PUMenu_MovePu2Folder.Name = "VideoReview_PUMenu_MovePu2Folder";
            this.VideoReview_PUMenu_MovePu2Folder.Size = new System.Drawing.Size(160, 22);
            this.VideoReview_PUMenu_MovePu2Folder.Text = "移动设备到分组";
            this.VideoReview_PUMenu_MovePu2Folder.Visible = false;
            // 
            // VideoReview_PUMenu_RemoveFromFolder
            // 
            this.VideoReview_PUMenu_RemoveFromFolder.Name = "VideoReview_PUMenu_RemoveFromFolder";
            this.VideoReview_PUMenu_RemoveFromFolder.Size = new System.Drawing.Size(160, 22);
            this.VideoReview_PUMenu_RemoveFromFolder.Text = "从分组移出设备";
            this.VideoReview_PUMenu_RemoveFromFolder.Visible = false;
            this.VideoReview_PUMenu_RemoveFromFolder.Click += new System.EventHandler(this.toolStripMenuItemRemoveFromFolder_Click);
            // 
            // VideoReview_PUMenu_GetPuChannelInfo
            // 
            this.VideoReview_PUMenu_GetPuChannelInfo.Name = "VideoReview_PUMenu_GetPuChannelInfo";
            this.VideoReview_PUMenu_GetPuChannelInfo.Size = new System.Drawing.Size(160, 22);
            this.VideoReview_PUMenu_GetPuChannelInfo.Text = "刷新设备信息";
            this.VideoReview_PUMenu_GetPuChannelInfo.Click += new System.EventHandler(this.toolStripMenuItemGetPuChannelInfo_Click);
            // 
            // ViewGroup_Delete
            // 
            this.ViewGroup_Delete.Location = new System.Drawing.Point(207, 35);
            this.ViewGroup_Delete.Name = "ViewGroup_Delete";
            this.ViewGroup_Delete.Size = new System.Drawing.Size(66, 23);
            this.ViewGroup_Delete.TabIndex = 4;
            this.ViewGroup_Delete.Text = "删除";
            this.toolTipVideoReviewControl.SetToolTip(this.ViewGroup_Delete, "删除当前视频分组");
            this.ViewGroup_Delete.UseVisualStyleBackColor = true;
            this.ViewGroup_Delete.Click += new System.EventHandler(this.buttonDelReviewGroup_Click);
            // 
            // contextMenuStripChannel
            // 
            this.contextMenuStripChannel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_ChannelMenu_TransportCtrl,
            this.VideoReview_ChannelMenu_BothAV,
            this.VideoReview_ChannelMenu_OnlyVideo,
            this.VideoReview_ChannelMenu_OnlyAudio,
            this.VideoReview_ChannelMenu_Capture,
            this.VideoReview_ChannelMenu_RemoteRecord,
            this.VideoReview_ChannelMenu_SoundRecord});
            this.contextMenuStripChannel.Name = "contextMenuStripChannel";
            this.contextMenuStripChannel.Size = new System.Drawing.Size(181, 180);
            // 
            // VideoReview_ChannelMenu_TransportCtrl
            // 
            this.VideoReview_ChannelMenu_TransportCtrl.Name = "VideoReview_ChannelMenu_TransportCtrl";
            this.VideoReview_ChannelMenu_TransportCtrl.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_TransportCtrl.Text = "开始传输";
            this.VideoReview_ChannelMenu_TransportCtrl.Click += new System.EventHandler(this.stripMenuItemTransportCtrl_Click);
            // 
            // VideoReview_ChannelMenu_BothAV
            // 
            this.VideoReview_ChannelMenu_BothAV.Checked = true;
            this.VideoReview_ChannelMenu_BothAV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VideoReview_ChannelMenu_BothAV.Name = "VideoReview_ChannelMenu_BothAV";
            this.VideoReview_ChannelMenu_BothAV.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BothAV.Text = "音视频同传";
            this.VideoReview_ChannelMenu_BothAV.Click += new System.EventHandler(this.toolStripMenuItemBothAV_Click);
            // 
            // VideoReview_ChannelMenu_OnlyVideo
            // 
            this.VideoReview_ChannelMenu_OnlyVideo.Name = "VideoReview_ChannelMenu_OnlyVideo";
            this.VideoReview_ChannelMenu_OnlyVideo.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_OnlyVideo.Text = "只传视频";
            this.VideoReview_ChannelMenu_OnlyVideo.Click += new System.EventHandler(this.toolStripMenuItemOnlyVideo_Click);
            // 
            // VideoReview_ChannelMenu_OnlyAudio
            // 
            this.VideoReview_ChannelMenu_OnlyAudio.Name = "VideoReview_ChannelMenu_OnlyAudio";
            this.VideoReview_ChannelMenu_OnlyAudio.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_OnlyAudio.Text = "只传音频";
            this.VideoReview_ChannelMenu_OnlyAudio.Click += new System.EventHandler(this.toolStripMenuItemOnlyAudio_Click);
            // 
            // VideoReview_ChannelMenu_Capture
            // 
            this.VideoReview_ChannelMenu_Capture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_ChannelMenu_PuCaptureBegin,
            this.VideoReview_ChannelMenu_PuCaptureStop,
            this.toolStripSeparator1,
            this.VideoReview_ChannelMenu_NRUCaptureStart,
            this.VideoReview_ChannelMenu_NRUCaptureStop});
            this.VideoReview_ChannelMenu_Capture.Name = "VideoReview_ChannelMenu_Capture";
            this.VideoReview_ChannelMenu_Capture.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_Capture.Text = "远程抓拍";
            // 
            // VideoReview_ChannelMenu_PuCaptureBegin
            // 
            this.VideoReview_ChannelMenu_PuCaptureBegin.Name = "VideoReview_ChannelMenu_PuCaptureBegin";
            this.VideoReview_ChannelMenu_PuCaptureBegin.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_PuCaptureBegin.Text = "启动设备远程抓拍";
            this.VideoReview_ChannelMenu_PuCaptureBegin.Click += new System.EventHandler(this.toolStripMenuItemPuCaptureBegin_Click);
            // 
            // VideoReview_ChannelMenu_PuCaptureStop
            // 
            this.VideoReview_ChannelMenu_PuCaptureStop.Name = "VideoReview_ChannelMenu_PuCaptureStop";
            this.VideoReview_ChannelMenu_PuCaptureStop.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_PuCaptureStop.Text = "停止设备远程抓拍";
            this.VideoReview_ChannelMenu_PuCaptureStop.Click += new System.EventHandler(this.toolStripMenuItemPuCaptureStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // VideoReview_ChannelMenu_NRUCaptureStart
            // 
            this.VideoReview_ChannelMenu_NRUCaptureStart.Name = "VideoReview_ChannelMenu_NRUCaptureStart";
            this.VideoReview_ChannelMenu_NRUCaptureStart.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_NRUCaptureStart.Text = "启动平台远程抓拍";
            this.VideoReview_ChannelMenu_NRUCaptureStart.Click += new System.EventHandler(this.toolStripMenuItemNRUCaptureStart_Click);
            // 
            // VideoReview_ChannelMenu_NRUCaptureStop
            // 
            this.VideoReview_ChannelMenu_NRUCaptureStop.Name = "VideoReview_ChannelMenu_NRUCaptureStop";
            this.VideoReview_ChannelMenu_NRUCaptureStop.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_NRUCaptureStop.Text = "停止平台远程抓拍";
            this.VideoReview_ChannelMenu_NRUCaptureStop.Click += new System.EventHandler(this.toolStripMenuItemNRUCaptureStop_Click);
            // 
            // VideoReview_ChannelMenu_RemoteRecord
            // 
            this.VideoReview_ChannelMenu_RemoteRecord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_ChannelMenu_PuRecordBegin,
            this.VideoReview_ChannelMenu_PuRecordEnd,
            this.toolStripSeparator2,
            this.VideoReview_ChannelMenu_BvRecordBegin,
            this.VideoReview_ChannelMenu_BvRecordEnd});
            this.VideoReview_ChannelMenu_RemoteRecord.Name = "VideoReview_ChannelMenu_RemoteRecord";
            this.VideoReview_ChannelMenu_RemoteRecord.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_RemoteRecord.Text = "远程录像";
            // 
            // VideoReview_ChannelMenu_PuRecordBegin
            // 
            this.VideoReview_ChannelMenu_PuRecordBegin.Name = "VideoReview_ChannelMenu_PuRecordBegin";
            this.VideoReview_ChannelMenu_PuRecordBegin.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_PuRecordBegin.Text = "启动设备远程录像";
            this.VideoReview_ChannelMenu_PuRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteRecord_Click);
            // 
            // VideoReview_ChannelMenu_PuRecordEnd
            // 
            this.VideoReview_ChannelMenu_PuRecordEnd.Name = "VideoReview_ChannelMenu_PuRecordEnd";
            this.VideoReview_ChannelMenu_PuRecordEnd.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_PuRecordEnd.Text = "停止设备远程录像";
            this.VideoReview_ChannelMenu_PuRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteRecord_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // VideoReview_ChannelMenu_BvRecordBegin
            // 
            this.VideoReview_ChannelMenu_BvRecordBegin.Name = "VideoReview_ChannelMenu_BvRecordBegin";
            this.VideoReview_ChannelMenu_BvRecordBegin.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BvRecordBegin.Text = "启动平台远程录像";
            this.VideoReview_ChannelMenu_BvRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteRecord_Click);
            // 
            // VideoReview_ChannelMenu_BvRecordEnd
            // 
            this.VideoReview_ChannelMenu_BvRecordEnd.Name = "VideoReview_ChannelMenu_BvRecordEnd";
            this.VideoReview_ChannelMenu_BvRecordEnd.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BvRecordEnd.Text = "停止平台远程录像";
            this.VideoReview_ChannelMenu_BvRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteRecord_Click);
            // 
            // VideoReview_ChannelMenu_SoundRecord
            // 
            this.VideoReview_ChannelMenu_SoundRecord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPuSoundRecordBegin,
            this.tsmiPuSoundRecordEnd,
            this.toolStripSeparator3,
            this.VideoReview_ChannelMenu_BvSoundRecordBegin,
            this.VideoReview_ChannelMenu_BvSoundRecordEnd});
            this.VideoReview_ChannelMenu_SoundRecord.Name = "VideoReview_ChannelMenu_SoundRecord";
            this.VideoReview_ChannelMenu_SoundRecord.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_SoundRecord.Text = "远程录音";
            // 
            // tsmiPuSoundRecordBegin
            // 
            this.tsmiPuSoundRecordBegin.Name = "tsmiPuSoundRecordBegin";
            this.tsmiPuSoundRecordBegin.Size = new System.Drawing.Size(180, 22);
            this.tsmiPuSoundRecordBegin.Text = "启动设备远程录音";
            this.tsmiPuSoundRecordBegin.Click += new System.EventHandler(this.tsmiPuSoundRecord_Click);
            // 
            // tsmiPuSoundRecordEnd
            // 
            this.tsmiPuSoundRecordEnd.Name = "tsmiPuSoundRecordEnd";
            this.tsmiPuSoundRecordEnd.Size = new System.Drawing.Size(180, 22);
            this.tsmiPuSoundRecordEnd.Text = "停止设备远程录音";
            this.tsmiPuSoundRecordEnd.Click += new System.EventHandler(this.tsmiPuSoundRecord_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // VideoReview_ChannelMenu_BvSoundRecordBegin
            // 
            this.VideoReview_ChannelMenu_BvSoundRecordBegin.Name = "VideoReview_ChannelMenu_BvSoundRecordBegin";
            this.VideoReview_ChannelMenu_BvSoundRecordBegin.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BvSoundRecordBegin.Text = "启动平台远程录音";
            this.VideoReview_ChannelMenu_BvSoundRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteSoundRecord_Click);
            // 
            // VideoReview_ChannelMenu_BvSoundRecordEnd
            // 
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Name = "VideoReview_ChannelMenu_BvSoundRecordEnd";
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Text = "停止平台远程录音";
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_RemoteSoundRecord_Click);
            // 
            // contextMenuStripPuFolder
            // 
            this.contextMenuStripPuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoReview_PUGroupMenu_RenamePuFolder,
            this.VideoReview_PUGroupMenu_DelPuFolder,
            this.VideoReview_PUGroupMenu_AddPuFolder});
            this.contextMenuStripPuFolder.Name = "contextMenuStripPuFolder";
            this.contextMenuStripPuFolder.Size = new System.Drawing.Size(149, 70);
            // 
            // VideoReview_PUGroupMenu_RenamePuFolder
            // 
            this.VideoReview_PUGroupMenu_RenamePuFolder.Name = "VideoReview_PUGroupMenu_RenamePuFolder";
            this.VideoReview_PUGroupMenu_RenamePuFolder.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_PUGroupMenu_RenamePuFolder.Text = "重命名";
            this.VideoReview_PUGroupMenu_RenamePuFolder.Click += new System.EventHandler(this.toolStripMenuItemRenamePuFolder_Click);
            // 
            // VideoReview_PUGroupMenu_DelPuFolder
            // 
            this.VideoReview_PUGroupMenu_DelPuFolder.Name = "VideoReview_PUGroupMenu_DelPuFolder";
            this.VideoReview_PUGroupMenu_DelPuFolder.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_PUGroupMenu_DelPuFolder.Text = "删除";
            this.VideoReview_PUGroupMenu_DelPuFolder.Click += new System.EventHandler(this.toolStripMenuItemDelPuFolder_Click);
            // 
            // VideoReview_PUGroupMenu_AddPuFolder
            // 
            this.VideoReview_PUGroupMenu_AddPuFolder.Name = "VideoReview_PUGroupMenu_AddPuFolder";
            this.VideoReview_PUGroupMenu_AddPuFolder.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_PUGroupMenu_AddPuFolder.Text = "新建设备分组";
            this.VideoReview_PUGroupMenu_AddPuFolder.Click += new System.EventHandler(this.VideoReview_PUGroupMenu_AddPuFolder_Click);
            // 
            // splitContainerVideoReview
            // 
            this.splitContainerVideoReview.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerVideoReview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerVideoReview.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerVideoReview.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVideoReview.Name = "splitContainerVideoReview";
            this.splitContainerVideoReview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerVideoReview.Panel1
            // 
            this.splitContainerVideoReview.Panel1.Controls.Add(this.tabControlVideoReview);
            this.splitContainerVideoReview.Panel1Collapsed = true;
            // 
            // splitContainerVideoReview.Panel2
            // 
            this.splitContainerVideoReview.Panel2.Controls.Add(this.tabControlPuList);
            this.splitContainerVideoReview.Panel2.Controls.Add(this.panel_Search_Sort);
            this.splitContainerVideoReview.Panel2.Controls.Add(this.panel_loadPuList);
            this.splitContainerVideoReview.Panel2.Controls.Add(this.buttonCollapse);
            this.splitContainerVideoReview.Size = new System.Drawing.Size(285, 528);
            this.splitContainerVideoReview.SplitterDistance = 210;
            this.splitContainerVideoReview.SplitterWidth = 3;
            this.splitContainerVideoReview.TabIndex = 14;
            // 
            // tabControlVideoReview
            // 
            this.tabControlVideoReview.Controls.Add(this.PTZ_PTZControl);
            this.tabControlVideoReview.Controls.Add(this.tabPageVideoParam);
            this.tabControlVideoReview.Controls.Add(this.tabPage_AUX);
            this.tabControlVideoReview.Controls.Add(this.PTZ_PresetCruise);
            this.tabControlVideoReview.Controls.Add(this.ViewGroup);
            this.tabControlVideoReview.Controls.Add(this.tabPageAlertOutSet);
            this.tabControlVideoReview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlVideoReview.Location = new System.Drawing.Point(0, 0);
            this.tabControlVideoReview.Name = "tabControlVideoReview";
            this.tabControlVideoReview.SelectedIndex = 0;
            this.tabControlVideoReview.Size = new System.Drawing.Size(150, 210);
            this.tabControlVideoReview.TabIndex = 12;
            this.tabControlVideoReview.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlVideoReview_Selected);
            // 
            // PTZ_PTZControl
            // 
            this.PTZ_PTZControl.BackColor = System.Drawing.SystemColors.Control;
            this.PTZ_PTZControl.Controls.Add(this.m_cameraMoveCtrl);
            this.PTZ_PTZControl.Location = new System.Drawing.Point(4, 22);
            this.PTZ_PTZControl.Name = "PTZ_PTZControl";
            this.PTZ_PTZControl.Padding = new System.Windows.Forms.Padding(3);
            this.PTZ_PTZControl.Size = new System.Drawing.Size(142, 184);
            this.PTZ_PTZControl.TabIndex = 0;
            this.PTZ_PTZControl.Text = "云台控制";
            // 
            // m_cameraMoveCtrl
            // 
            this.m_cameraMoveCtrl.BackColor = System.Drawing.Color.Transparent;
            this.m_cameraMoveCtrl.Location = new System.Drawing.Point(0, 0);
            this.m_cameraMoveCtrl.MinimumSize = new System.Drawing.Size(263, 179);
            this.m_cameraMoveCtrl.Name = "m_cameraMoveCtrl";
            this.m_cameraMoveCtrl.Size = new System.Drawing.Size(267, 179);
            this.m_cameraMoveCtrl.TabIndex = 0;
            // 
            // tabPageVideoParam
            // 
            this.tabPageVideoParam.Controls.Add(this.m_tablayout_collection);
            this.tabPageVideoParam.Location = new System.Drawing.Point(4, 22);
            this.tabPageVideoParam.Name = "tabPageVideoParam";
            this.tabPageVideoParam.Size = new System.Drawing.Size(142, 184);
            this.tabPageVideoParam.TabIndex = 5;
            this.tabPageVideoParam.Text = "视频参数";
            this.tabPageVideoParam.UseVisualStyleBackColor = true;
            // 
            // m_tablayout_collection
            // 
            this.m_tablayout_collection.ColumnCount = 3;
            this.m_tablayout_collection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.m_tablayout_collection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.m_tablayout_collection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablayout_collection.Controls.Add(this.m_lab_lighteness, 0, 1);
            this.m_tablayout_collection.Controls.Add(this.m_tb_saturation, 2, 4);
            this.m_tablayout_collection.Controls.Add(this.m_tb_contrast, 2, 3);
            this.m_tablayout_collection.Controls.Add(this.m_tb_hue, 2, 2);
            this.m_tablayout_collection.Controls.Add(this.m_tb_lighteness, 2, 1);
            this.m_tablayout_collection.Controls.Add(this.m_lab_rgb, 0, 2);
            this.m_tablayout_collection.Controls.Add(this.m_lab_contrast, 0, 3);
            this.m_tablayout_collection.Controls.Add(this.m_lab_saturation, 0, 4);
            this.m_tablayout_collection.Controls.Add(this.m_lab_lighteness_value, 1, 1);
            this.m_tablayout_collection.Controls.Add(this.m_lab_rgb_value, 1, 2);
            this.m_tablayout_collection.Controls.Add(this.m_lab_contrast_value, 1, 3);
            this.m_tablayout_collection.Controls.Add(this.m_lab_saturation_value, 1, 4);
            this.m_tablayout_collection.Controls.Add(this.pictureBoxApply, 2, 5);
            this.m_tablayout_collection.Controls.Add(this.btn_VideoParamApply, 1, 5);
            this.m_tablayout_collection.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tablayout_collection.Location = new System.Drawing.Point(0, 0);
            this.m_tablayout_collection.Name = "m_tablayout_collection";
            this.m_tablayout_collection.RowCount = 6;
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.23339F));
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.95332F));
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.95332F));
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.95332F));
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.95332F));
            this.m_tablayout_collection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.95332F));
            this.m_tablayout_collection.Size = new System.Drawing.Size(142, 184);
            this.m_tablayout_collection.TabIndex = 10;
            // 
            // m_lab_lighteness
            // 
            this.m_lab_lighteness.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_lab_lighteness.AutoSize = true;
            this.m_lab_lighteness.Location = new System.Drawing.Point(43, 28);
            this.m_lab_lighteness.Name = "m_lab_lighteness";
            this.m_lab_lighteness.Size = new System.Drawing.Size(71, 12);
            this.m_lab_lighteness.TabIndex = 4;
            this.m_lab_lighteness.Text = "亮度(0-255)";
            // 
            // m_tb_saturation
            // 
            this.m_tb_saturation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tb_saturation.Enabled = false;
            this.m_tb_saturation.Location = new System.Drawing.Point(180, 120);
            this.m_tb_saturation.Maximum = 255;
            this.m_tb_saturation.Name = "m_tb_saturation";
            this.m_tb_saturation.Size = new System.Drawing.Size(1, 27);
            this.m_tb_saturation.TabIndex = 13;
            this.m_tb_saturation.TickFrequency = 20;
            this.m_tb_saturation.ValueChanged += new System.EventHandler(this.m_tb_lighteness_ValueChanged);
            // 
            // m_tb_contrast
            // 
            this.m_tb_contrast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tb_contrast.Enabled = false;
            this.m_tb_contrast.Location = new System.Drawing.Point(180, 87);
            this.m_tb_contrast.Maximum = 255;
            this.m_tb_contrast.Name = "m_tb_contrast";
            this.m_tb_contrast.Size = new System.Drawing.Size(1, 27);
            this.m_tb_contrast.TabIndex = 12;
            this.m_tb_contrast.TickFrequency = 20;
            this.m_tb_contrast.ValueChanged += new System.EventHandler(this.m_tb_lighteness_ValueChanged);
            // 
            // m_tb_hue
            // 
            this.m_tb_hue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tb_hue.Enabled = false;
            this.m_tb_hue.Location = new System.Drawing.Point(180, 54);
            this.m_tb_hue.Maximum = 255;
            this.m_tb_hue.Name = "m_tb_hue";
            this.m_tb_hue.Size = new System.Drawing.Size(1, 27);
            this.m_tb_hue.TabIndex = 11;
            this.m_tb_hue.TickFrequency = 20;
            this.m_tb_hue.ValueChanged += new System.EventHandler(this.m_tb_lighteness_ValueChanged);
            // 
            // m_tb_lighteness
            // 
            this.m_tb_lighteness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tb_lighteness.Enabled = false;
            this.m_tb_lighteness.Location = new System.Drawing.Point(180, 21);
            this.m_tb_lighteness.Maximum = 255;
            this.m_tb_lighteness.Name = "m_tb_lighteness";
            this.m_tb_lighteness.Size = new System.Drawing.Size(1, 27);
            this.m_tb_lighteness.TabIndex = 9;
            this.m_tb_lighteness.TickFrequency = 20;
            this.m_tb_lighteness.ValueChanged += new System.EventHandler(this.m_tb_lighteness_ValueChanged);
            // 
            // m_lab_rgb
            // 
            this.m_lab_rgb.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_lab_rgb.AutoSize = true;
            this.m_lab_rgb.Location = new System.Drawing.Point(43, 61);
            this.m_lab_rgb.Name = "m_lab_rgb";
            this.m_lab_rgb.Size = new System.Drawing.Size(71, 12);
            this.m_lab_rgb.TabIndex = 6;
            this.m_lab_rgb.Text = "色调(0-255)";
            // 
            // m_lab_contrast
            // 
            this.m_lab_contrast.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_lab_contrast.AutoSize = true;
            this.m_lab_contrast.Location = new System.Drawing.Point(31, 94);
            this.m_lab_contrast.Name = "m_lab_contrast";
            this.m_lab_contrast.Size = new System.Drawing.Size(83, 12);
            this.m_lab_contrast.TabIndex = 8;
            this.m_lab_contrast.Text = "对比度(0-255)";
            // 
            // m_lab_saturation
            // 
            this.m_lab_saturation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_lab_saturation.AutoSize = true;
            this.m_lab_saturation.Location = new System.Drawing.Point(31, 127);
            this.m_lab_saturation.Name = "m_lab_saturation";
            this.m_lab_saturation.Size = new System.Drawing.Size(83, 12);
            this.m_lab_saturation.TabIndex = 5;
            this.m_lab_saturation.Text = "饱和度(0-255)";
            // 
            // m_lab_lighteness_value
            // 
            this.m_lab_lighteness_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lab_lighteness_value.AutoSize = true;
            this.m_lab_lighteness_value.Location = new System.Drawing.Point(127, 28);
            this.m_lab_lighteness_value.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.m_lab_lighteness_value.Name = "m_lab_lighteness_value";
            this.m_lab_lighteness_value.Size = new System.Drawing.Size(35, 12);
            this.m_lab_lighteness_value.TabIndex = 10;
            this.m_lab_lighteness_value.Text = "(000)";
            // 
            // m_lab_rgb_value
            // 
            this.m_lab_rgb_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lab_rgb_value.AutoSize = true;
            this.m_lab_rgb_value.Location = new System.Drawing.Point(127, 61);
            this.m_lab_rgb_value.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.m_lab_rgb_value.Name = "m_lab_rgb_value";
            this.m_lab_rgb_value.Size = new System.Drawing.Size(35, 12);
            this.m_lab_rgb_value.TabIndex = 14;
            this.m_lab_rgb_value.Text = "(000)";
            // 
            // m_lab_contrast_value
            // 
            this.m_lab_contrast_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lab_contrast_value.AutoSize = true;
            this.m_lab_contrast_value.Location = new System.Drawing.Point(127, 94);
            this.m_lab_contrast_value.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.m_lab_contrast_value.Name = "m_lab_contrast_value";
            this.m_lab_contrast_value.Size = new System.Drawing.Size(35, 12);
            this.m_lab_contrast_value.TabIndex = 11;
            this.m_lab_contrast_value.Text = "(000)";
            // 
            // m_lab_saturation_value
            // 
            this.m_lab_saturation_value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lab_saturation_value.AutoSize = true;
            this.m_lab_saturation_value.Location = new System.Drawing.Point(127, 127);
            this.m_lab_saturation_value.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.m_lab_saturation_value.Name = "m_lab_saturation_value";
            this.m_lab_saturation_value.Size = new System.Drawing.Size(35, 12);
            this.m_lab_saturation_value.TabIndex = 11;
            this.m_lab_saturation_value.Text = "(000)";
            // 
            // pictureBoxApply
            // 
            this.pictureBoxApply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxApply.Image = global::EvneTra.Properties.Resources.loading;
            this.pictureBoxApply.Location = new System.Drawing.Point(180, 153);
            this.pictureBoxApply.Name = "pictureBoxApply";
            this.pictureBoxApply.Size = new System.Drawing.Size(1, 28);
            this.pictureBoxApply.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxApply.TabIndex = 17;
            this.pictureBoxApply.TabStop = false;
            this.pictureBoxApply.Visible = false;
            // 
            // btn_VideoParamApply
            // 
            this.btn_VideoParamApply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_VideoParamApply.Enabled = false;
            this.btn_VideoParamApply.Location = new System.Drawing.Point(120, 153);
            this.btn_VideoParamApply.Name = "btn_VideoParamApply";
            this.btn_VideoParamApply.Size = new System.Drawing.Size(54, 27);
            this.btn_VideoParamApply.TabIndex = 15;
            this.btn_VideoParamApply.Text = "应用";
            this.btn_VideoParamApply.UseVisualStyleBackColor = true;
            this.btn_VideoParamApply.Click += new System.EventHandler(this.btn_VideoParamApply_Click);
            // 
            // tabPage_AUX
            // 
            this.tabPage_AUX.Controls.Add(this.label_AUX3);
            this.tabPage_AUX.Controls.Add(this.label_AUX2);
            this.tabPage_AUX.Controls.Add(this.label_AUX1);
            this.tabPage_AUX.Controls.Add(this.label_AUX0);
            this.tabPage_AUX.Controls.Add(this.button_AUX3_Stop);
            this.tabPage_AUX.Controls.Add(this.button_AUX2_Stop);
            this.tabPage_AUX.Controls.Add(this.button_AUX1_Stop);
            this.tabPage_AUX.Controls.Add(this.button_AUX0_Stop);
            this.tabPage_AUX.Controls.Add(this.button_AUX3_Start);
            this.tabPage_AUX.Controls.Add(this.button_AUX2_Start);
            this.tabPage_AUX.Controls.Add(this.button_AUX1_Start);
            this.tabPage_AUX.Controls.Add(this.button_AUX0_Start);
            this.tabPage_AUX.Location = new System.Drawing.Point(4, 22);
            this.tabPage_AUX.Name = "tabPage_AUX";
            this.tabPage_AUX.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_AUX.Size = new System.Drawing.Size(142, 184);
            this.tabPage_AUX.TabIndex = 3;
            this.tabPage_AUX.Text = "辅助设备";
            this.tabPage_AUX.UseVisualStyleBackColor = true;
            // 
            // label_AUX3
            // 
            this.label_AUX3.AutoSize = true;
            this.label_AUX3.Location = new System.Drawing.Point(28, 116);
            this.label_AUX3.Name = "label_AUX3";
            this.label_AUX3.Size = new System.Drawing.Size(47, 12);
            this.label_AUX3.TabIndex = 1;
            this.label_AUX3.Text = "设备3：";
            // 
            // label_AUX2
            // 
            this.label_AUX2.AutoSize = true;
            this.label_AUX2.Location = new System.Drawing.Point(28, 87);
            this.label_AUX2.Name = "label_AUX2";
            this.label_AUX2.Size = new System.Drawing.Size(47, 12);
            this.label_AUX2.TabIndex = 1;
            this.label_AUX2.Text = "设备2：";
            // 
            // label_AUX1
            // 
            this.label_AUX1.AutoSize = true;
            this.label_AUX1.Location = new System.Drawing.Point(28, 58);
            this.label_AUX1.Name = "label_AUX1";
            this.label_AUX1.Size = new System.Drawing.Size(47, 12);
            this.label_AUX1.TabIndex = 1;
            this.label_AUX1.Text = "设备1：";
            // 
            // label_AUX0
            // 
            this.label_AUX0.AutoSize = true;
            this.label_AUX0.Location = new System.Drawing.Point(28, 29);
            this.label_AUX0.Name = "label_AUX0";
            this.label_AUX0.Size = new System.Drawing.Size(47, 12);
            this.label_AUX0.TabIndex = 1;
            this.label_AUX0.Text = "设备0：";
            // 
            // button_AUX3_Stop
            // 
            this.button_AUX3_Stop.Location = new System.Drawing.Point(172, 111);
            this.button_AUX3_Stop.Name = "button_AUX3_Stop";
            this.button_AUX3_Stop.Size = new System.Drawing.Size(31, 23);
            this.button_AUX3_Stop.TabIndex = 0;
            this.button_AUX3_Stop.Text = "停";
            this.button_AUX3_Stop.UseVisualStyleBackColor = true;
            this.button_AUX3_Stop.Click += new System.EventHandler(this.button_AUX3_Stop_Click);
            // 
            // button_AUX2_Stop
            // 
            this.button_AUX2_Stop.Location = new System.Drawing.Point(172, 82);
            this.button_AUX2_Stop.Name = "button_AUX2_Stop";
            this.button_AUX2_Stop.Size = new System.Drawing.Size(31, 23);
            this.button_AUX2_Stop.TabIndex = 0;
            this.button_AUX2_Stop.Text = "停";
            this.button_AUX2_Stop.UseVisualStyleBackColor = true;
            this.button_AUX2_Stop.Click += new System.EventHandler(this.button_AUX2_Stop_Click);
            // 
            // button_AUX1_Stop
            // 
            this.button_AUX1_Stop.Location = new System.Drawing.Point(172, 53);
            this.button_AUX1_Stop.Name = "button_AUX1_Stop";
            this.button_AUX1_Stop.Size = new System.Drawing.Size(31, 23);
            this.button_AUX1_Stop.TabIndex = 0;
            this.button_AUX1_Stop.Text = "停";
            this.button_AUX1_Stop.UseVisualStyleBackColor = true;
            this.button_AUX1_Stop.Click += new System.EventHandler(this.button_AUX1_Stop_Click);
            // 
            // button_AUX0_Stop
            // 
            this.button_AUX0_Stop.Location = new System.Drawing.Point(172, 24);
            this.button_AUX0_Stop.Name = "button_AUX0_Stop";
            this.button_AUX0_Stop.Size = new System.Drawing.Size(31, 23);
            this.button_AUX0_Stop.TabIndex = 0;
            this.button_AUX0_Stop.Text = "停";
            this.button_AUX0_Stop.UseVisualStyleBackColor = true;
            this.button_AUX0_Stop.Click += new System.EventHandler(this.button_AUX0_Stop_Click);
            // 
            // button_AUX3_Start
            // 
            this.button_AUX3_Start.Location = new System.Drawing.Point(114, 111);
            this.button_AUX3_Start.Name = "button_AUX3_Start";
            this.button_AUX3_Start.Size = new System.Drawing.Size(31, 23);
            this.button_AUX3_Start.TabIndex = 0;
            this.button_AUX3_Start.Text = "启";
            this.button_AUX3_Start.UseVisualStyleBackColor = true;
            this.button_AUX3_Start.Click += new System.EventHandler(this.button_AUX3_Start_Click);
            // 
            // button_AUX2_Start
            // 
            this.button_AUX2_Start.Location = new System.Drawing.Point(114, 82);
            this.button_AUX2_Start.Name = "button_AUX2_Start";
            this.button_AUX2_Start.Size = new System.Drawing.Size(31, 23);
            this.button_AUX2_Start.TabIndex = 0;
            this.button_AUX2_Start.Text = "启";
            this.button_AUX2_Start.UseVisualStyleBackColor = true;
            this.button_AUX2_Start.Click += new System.EventHandler(this.button_AUX2_Start_Click);
            // 
            // button_AUX1_Start
            // 
            this.button_AUX1_Start.Location = new System.Drawing.Point(114, 53);
            this.button_AUX1_Start.Name = "button_AUX1_Start";
            this.button_AUX1_Start.Size = new System.Drawing.Size(31, 23);
            this.button_AUX1_Start.TabIndex = 0;
            this.button_AUX1_Start.Text = "启";
            this.button_AUX1_Start.UseVisualStyleBackColor = true;
            this.button_AUX1_Start.Click += new System.EventHandler(this.button_AUX1_Start_Click);
            // 
            // button_AUX0_Start
            // 
            this.button_AUX0_Start.Location = new System.Drawing.Point(114, 24);
            this.button_AUX0_Start.Name = "button_AUX0_Start";
            this.button_AUX0_Start.Size = new System.Drawing.Size(31, 23);
            this.button_AUX0_Start.TabIndex = 0;
            this.button_AUX0_Start.Text = "启";
            this.button_AUX0_Start.UseVisualStyleBackColor = true;
            this.button_AUX0_Start.Click += new System.EventHandler(this.button_AUX0_Start_Click);
            // 
            // PTZ_PresetCruise
            // 
            this.PTZ_PresetCruise.Controls.Add(this.PTZ_PresetCruise_BeganToCruise);
            this.PTZ_PresetCruise.Controls.Add(this.PTZ_PresetCruise_GotoPreset);
            this.PTZ_PresetCruise.Controls.Add(this.comboBoxPTZCruiseRoute);
            this.PTZ_PresetCruise.Controls.Add(this.comboBoxPTZPresetPoint);
            this.PTZ_PresetCruise.Location = new System.Drawing.Point(4, 22);
            this.PTZ_PresetCruise.Name = "PTZ_PresetCruise";
            this.PTZ_PresetCruise.Padding = new System.Windows.Forms.Padding(3);
            this.PTZ_PresetCruise.Size = new System.Drawing.Size(142, 184);
            this.PTZ_PresetCruise.TabIndex = 1;
            this.PTZ_PresetCruise.Text = "预置点/巡航路线";
            this.PTZ_PresetCruise.UseVisualStyleBackColor = true;
            // 
            // PTZ_PresetCruise_BeganToCruise
            // 
            this.PTZ_PresetCruise_BeganToCruise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PTZ_PresetCruise_BeganToCruise.Location = new System.Drawing.Point(11, 141);
            this.PTZ_PresetCruise_BeganToCruise.Name = "PTZ_PresetCruise_BeganToCruise";
            this.PTZ_PresetCruise_BeganToCruise.Size = new System.Drawing.Size(85, 23);
            this.PTZ_PresetCruise_BeganToCruise.TabIndex = 3;
            this.PTZ_PresetCruise_BeganToCruise.Text = "开始巡航";
            this.PTZ_PresetCruise_BeganToCruise.UseVisualStyleBackColor = true;
            this.PTZ_PresetCruise_BeganToCruise.Click += new System.EventHandler(this.buttonPTZCruiseRoute_Click);
            // 
            // PTZ_PresetCruise_GotoPreset
            // 
            this.PTZ_PresetCruise_GotoPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PTZ_PresetCruise_GotoPreset.Location = new System.Drawing.Point(11, 50);
            this.PTZ_PresetCruise_GotoPreset.Name = "PTZ_PresetCruise_GotoPreset";
            this.PTZ_PresetCruise_GotoPreset.Size = new System.Drawing.Size(85, 23);
            this.PTZ_PresetCruise_GotoPreset.TabIndex = 1;
            this.PTZ_PresetCruise_GotoPreset.Text = "前往";
            this.PTZ_PresetCruise_GotoPreset.UseVisualStyleBackColor = true;
            this.PTZ_PresetCruise_GotoPreset.Click += new System.EventHandler(this.buttonPTZPresetPoint_Click);
            // 
            // comboBoxPTZCruiseRoute
            // 
            this.comboBoxPTZCruiseRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPTZCruiseRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPTZCruiseRoute.FormattingEnabled = true;
            this.comboBoxPTZCruiseRoute.Location = new System.Drawing.Point(6, 100);
            this.comboBoxPTZCruiseRoute.Name = "comboBoxPTZCruiseRoute";
            this.comboBoxPTZCruiseRoute.Size = new System.Drawing.Size(106, 20);
            this.comboBoxPTZCruiseRoute.TabIndex = 2;
            this.comboBoxPTZCruiseRoute.SelectedIndexChanged += new System.EventHandler(this.comboBoxPTZCruiseRoute_SelectedIndexChanged);
            this.comboBoxPTZCruiseRoute.Click += new System.EventHandler(this.comboBoxPTZCruiseRoute_Click);
            // 
            // comboBoxPTZPresetPoint
            // 
            this.comboBoxPTZPresetPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPTZPresetPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPTZPresetPoint.FormattingEnabled = true;
            this.comboBoxPTZPresetPoint.Location = new System.Drawing.Point(6, 24);
            this.comboBoxPTZPresetPoint.Name = "comboBoxPTZPresetPoint";
            this.comboBoxPTZPresetPoint.Size = new System.Drawing.Size(106, 20);
            this.comboBoxPTZPresetPoint.TabIndex = 0;
            this.comboBoxPTZPresetPoint.SelectedIndexChanged += new System.EventHandler(this.comboBoxPTZPresetPoint_SelectedIndexChanged);
            this.comboBoxPTZPresetPoint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxPTZPresetPoint_MouseClick);
            // 
            // ViewGroup
            // 
            this.ViewGroup.Controls.Add(this.labelTotalTimeTip);
            this.ViewGroup.Controls.Add(this.numericUpDownTotalTime);
            this.ViewGroup.Controls.Add(this.labelTotalTime);
            this.ViewGroup.Controls.Add(this.checkBoxIsCycle);
            this.ViewGroup.Controls.Add(this.labelSecond2);
            this.ViewGroup.Controls.Add(this.labelSecond);
            this.ViewGroup.Controls.Add(this.labelCycleTime);
            this.ViewGroup.Controls.Add(this.numericUpDownCycleTime);
            this.ViewGroup.Controls.Add(this.ViewGroup_CycleVideo);
            this.ViewGroup.Controls.Add(this.ViewGroup_Delete);
            this.ViewGroup.Controls.Add(this.ViewGroup_CreateDesc);
            this.ViewGroup.Controls.Add(this.ViewGroup_Create);
            this.ViewGroup.Controls.Add(this.ViewGroup_Apply);
            this.ViewGroup.Controls.Add(this.comboBoxReviewGroup);
            this.ViewGroup.Location = new System.Drawing.Point(4, 22);
            this.ViewGroup.Name = "ViewGroup";
            this.ViewGroup.Size = new System.Drawing.Size(142, 184);
            this.ViewGroup.TabIndex = 2;
            this.ViewGroup.Text = "视频分组";
            this.ViewGroup.UseVisualStyleBackColor = true;
            // 
            // labelTotalTimeTip
            // 
            this.labelTotalTimeTip.AutoSize = true;
            this.labelTotalTimeTip.Location = new System.Drawing.Point(7, 132);
            this.labelTotalTimeTip.Name = "labelTotalTimeTip";
            this.labelTotalTimeTip.Size = new System.Drawing.Size(239, 12);
            this.labelTotalTimeTip.TabIndex = 12;
            this.labelTotalTimeTip.Text = "(当播放总时间为0时，表示不限制播放时间)";
            // 
            // numericUpDownTotalTime
            // 
            this.numericUpDownTotalTime.Location = new System.Drawing.Point(113, 103);
            this.numericUpDownTotalTime.Name = "numericUpDownTotalTime";
            this.numericUpDownTotalTime.Size = new System.Drawing.Size(120, 21);
            this.numericUpDownTotalTime.TabIndex = 11;
            // 
            // labelTotalTime
            // 
            this.labelTotalTime.Location = new System.Drawing.Point(7, 107);
            this.labelTotalTime.Name = "labelTotalTime";
            this.labelTotalTime.Size = new System.Drawing.Size(100, 16);
            this.labelTotalTime.TabIndex = 10;
            this.labelTotalTime.Text = "视频播放总时间:";
            // 
            // checkBoxIsCycle
            // 
            this.checkBoxIsCycle.Location = new System.Drawing.Point(9, 72);
            this.checkBoxIsCycle.Name = "checkBoxIsCycle";
            this.checkBoxIsCycle.Size = new System.Drawing.Size(100, 17);
            this.checkBoxIsCycle.TabIndex = 9;
            this.checkBoxIsCycle.Text = "启用轮跳";
            this.checkBoxIsCycle.UseVisualStyleBackColor = true;
            // 
            // labelSecond2
            // 
            this.labelSecond2.Location = new System.Drawing.Point(239, 109);
            this.labelSecond2.Name = "labelSecond2";
            this.labelSecond2.Size = new System.Drawing.Size(33, 15);
            this.labelSecond2.TabIndex = 8;
            this.labelSecond2.Text = "秒";
            // 
            // labelSecond
            // 
            this.labelSecond.Location = new System.Drawing.Point(239, 73);
            this.labelSecond.Name = "labelSecond";
            this.labelSecond.Size = new System.Drawing.Size(32, 15);
            this.labelSecond.TabIndex = 8;
            this.labelSecond.Text = "秒";
            // 
            // labelCycleTime
            // 
            this.labelCycleTime.Location = new System.Drawing.Point(114, 73);
            this.labelCycleTime.Name = "labelCycleTime";
            this.labelCycleTime.Size = new System.Drawing.Size(59, 15);
            this.labelCycleTime.TabIndex = 7;
            this.labelCycleTime.Text = "轮跳间隔:";
            // 
            // numericUpDownCycleTime
            // 
            this.numericUpDownCycleTime.Location = new System.Drawing.Point(179, 68);
            this.numericUpDownCycleTime.Name = "numericUpDownCycleTime";
            this.numericUpDownCycleTime.Size = new System.Drawing.Size(54, 21);
            this.numericUpDownCycleTime.TabIndex = 6;
            // 
            // ViewGroup_CycleVideo
            // 
            this.ViewGroup_CycleVideo.Location = new System.Drawing.Point(158, 150);
            this.ViewGroup_CycleVideo.Name = "ViewGroup_CycleVideo";
            this.ViewGroup_CycleVideo.Size = new System.Drawing.Size(75, 26);
            this.ViewGroup_CycleVideo.TabIndex = 5;
            this.ViewGroup_CycleVideo.Text = "开始播放";
            this.ViewGroup_CycleVideo.UseVisualStyleBackColor = true;
            this.ViewGroup_CycleVideo.Click += new System.EventHandler(this.ViewGroup_CycleVideo_Click);
            // 
            // ViewGroup_CreateDesc
            // 
            this.ViewGroup_CreateDesc.Location = new System.Drawing.Point(7, 10);
            this.ViewGroup_CreateDesc.Name = "ViewGroup_CreateDesc";
            this.ViewGroup_CreateDesc.Size = new System.Drawing.Size(147, 18);
            this.ViewGroup_CreateDesc.TabIndex = 3;
            this.ViewGroup_CreateDesc.Text = "当前窗口创建为视频分组: ";
            // 
            // ViewGroup_Create
            // 
            this.ViewGroup_Create.Location = new System.Drawing.Point(156, 5);
            this.ViewGroup_Create.Name = "ViewGroup_Create";
            this.ViewGroup_Create.Size = new System.Drawing.Size(86, 23);
            this.ViewGroup_Create.TabIndex = 2;
            this.ViewGroup_Create.Text = "创建...";
            this.ViewGroup_Create.UseVisualStyleBackColor = true;
            this.ViewGroup_Create.Click += new System.EventHandler(this.buttonCreateReviewGroup_Click);
            // 
            // ViewGroup_Apply
            // 
            this.ViewGroup_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ViewGroup_Apply.Location = new System.Drawing.Point(575, 44);
            this.ViewGroup_Apply.Name = "ViewGroup_Apply";
            this.ViewGroup_Apply.Size = new System.Drawing.Size(86, 23);
            this.ViewGroup_Apply.TabIndex = 1;
            this.ViewGroup_Apply.Text = "预览视频";
            this.ViewGroup_Apply.UseVisualStyleBackColor = true;
            this.ViewGroup_Apply.Click += new System.EventHandler(this.buttonReviewGroup_Click);
            // 
            // comboBoxReviewGroup
            // 
            this.comboBoxReviewGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReviewGroup.FormattingEnabled = true;
            this.comboBoxReviewGroup.Location = new System.Drawing.Point(9, 37);
            this.comboBoxReviewGroup.Name = "comboBoxReviewGroup";
            this.comboBoxReviewGroup.Size = new System.Drawing.Size(194, 20);
            this.comboBoxReviewGroup.TabIndex = 0;
            // 
            // tabPageAlertOutSet
            // 
            this.tabPageAlertOutSet.Controls.Add(this.labelResult);
            this.tabPageAlertOutSet.Controls.Add(this.labelCurrentPu);
            this.tabPageAlertOutSet.Controls.Add(this.labelDisplay);
            this.tabPageAlertOutSet.Controls.Add(this.comboBoxAlertOut);
            this.tabPageAlertOutSet.Controls.Add(this.alertOutListViewAlert);
            this.tabPageAlertOutSet.Location = new System.Drawing.Point(4, 22);
            this.tabPageAlertOutSet.Name = "tabPageAlertOutSet";
            this.tabPageAlertOutSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAlertOutSet.Size = new System.Drawing.Size(142, 184);
            this.tabPageAlertOutSet.TabIndex = 4;
            this.tabPageAlertOutSet.Text = "报警输出";
            this.tabPageAlertOutSet.UseVisualStyleBackColor = true;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new System.Drawing.Point(197, 6);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(77, 12);
            this.labelResult.TabIndex = 4;
            this.labelResult.Text = "            ";
            // 
            // labelCurrentPu
            // 
            this.labelCurrentPu.AutoSize = true;
            this.labelCurrentPu.Location = new System.Drawing.Point(78, 6);
            this.labelCurrentPu.Name = "labelCurrentPu";
            this.labelCurrentPu.Size = new System.Drawing.Size(83, 12);
            this.labelCurrentPu.TabIndex = 3;
            this.labelCurrentPu.Text = "             ";
            // 
            // labelDisplay
            // 
            this.labelDisplay.AutoSize = true;
            this.labelDisplay.Location = new System.Drawing.Point(3, 6);
            this.labelDisplay.Name = "labelDisplay";
            this.labelDisplay.Size = new System.Drawing.Size(59, 12);
            this.labelDisplay.TabIndex = 2;
            this.labelDisplay.Text = "当前设备:";
            // 
            // comboBoxAlertOut
            // 
            this.comboBoxAlertOut.FormattingEnabled = true;
            this.comboBoxAlertOut.Location = new System.Drawing.Point(6, 161);
            this.comboBoxAlertOut.Name = "comboBoxAlertOut";
            this.comboBoxAlertOut.Size = new System.Drawing.Size(59, 20);
            this.comboBoxAlertOut.TabIndex = 1;
            this.comboBoxAlertOut.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlertOut_SelectedIndexChanged);
            this.comboBoxAlertOut.SelectedValueChanged += new System.EventHandler(this.comboBoxAlertOut_SelectedValueChanged);
            this.comboBoxAlertOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxAlertOut_KeyPress);
            // 
            // alertOutListViewAlert
            // 
            this.alertOutListViewAlert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.alertOutListViewAlert.HideSelection = false;
            this.alertOutListViewAlert.Location = new System.Drawing.Point(0, 21);
            this.alertOutListViewAlert.Name = "alertOutListViewAlert";
            this.alertOutListViewAlert.Size = new System.Drawing.Size(682, 160);
            this.alertOutListViewAlert.TabIndex = 0;
            this.alertOutListViewAlert.UseCompatibleStateImageBehavior = false;
            this.alertOutListViewAlert.Click += new System.EventHandler(this.alertOutListViewAlert_Click);
            this.alertOutListViewAlert.MouseUp += new System.Windows.Forms.MouseEventHandler(this.alertOutListViewAlert_MouseUp);
            // 
            // tabControlPuList
            // 
            this.tabControlPuList.Controls.Add(this.LocalGroup);
            this.tabControlPuList.Controls.Add(this.RemotePuGroup);
            this.tabControlPuList.Controls.Add(this.PersonnalGroup);
            this.tabControlPuList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPuList.Location = new System.Drawing.Point(0, 94);
            this.tabControlPuList.Name = "tabControlPuList";
            this.tabControlPuList.SelectedIndex = 0;
            this.tabControlPuList.Size = new System.Drawing.Size(285, 434);
            this.tabControlPuList.TabIndex = 3;
            this.tabControlPuList.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlPuList_Selected);
            // 
            // LocalGroup
            // 
            this.LocalGroup.Controls.Add(this.treeViewVideo);
            this.LocalGroup.Location = new System.Drawing.Point(4, 22);
            this.LocalGroup.Name = "LocalGroup";
            this.LocalGroup.Padding = new System.Windows.Forms.Padding(3);
            this.LocalGroup.Size = new System.Drawing.Size(277, 408);
            this.LocalGroup.TabIndex = 0;
            this.LocalGroup.Text = "本地分组";
            this.LocalGroup.UseVisualStyleBackColor = true;
            // 
            // treeViewVideo
            // 
            this.treeViewVideo.AllowDrop = true;
            this.treeViewVideo.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewVideo.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewVideo.HideSelection = false;
            this.treeViewVideo.Indent = 10;
            this.treeViewVideo.LineColor = System.Drawing.Color.DimGray;
            this.treeViewVideo.Location = new System.Drawing.Point(3, 3);
            this.treeViewVideo.Name = "treeViewVideo";
            this.treeViewVideo.ShowLines = false;
            this.treeViewVideo.Size = new System.Drawing.Size(271, 402);
            this.treeViewVideo.TabIndex = 1;
            this.treeViewVideo.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewVideo_AfterLabelEdit);
            this.treeViewVideo.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewVideo_BeforeCollapse);
            this.treeViewVideo.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewVideo_BeforeExpand);
            this.treeViewVideo.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewVideo_DrawNode);
            this.treeViewVideo.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewVideo_ItemDrag);
            this.treeViewVideo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewVideo_AfterSelect);
            this.treeViewVideo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewVideo_NodeMouseClick);
            this.treeViewVideo.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewVideo_NodeMouseDoubleClick);
            this.treeViewVideo.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewVideo_DragOver);
            this.treeViewVideo.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewVideo_DragOver);
            this.treeViewVideo.DoubleClick += new System.EventHandler(this.treeViewVideo_DoubleClick);
            // 
            // RemotePuGroup
            // 
            this.RemotePuGroup.Location = new System.Drawing.Point(4, 22);
            this.RemotePuGroup.Name = "RemotePuGroup";
            this.RemotePuGroup.Padding = new System.Windows.Forms.Padding(3);
            this.RemotePuGroup.Size = new System.Drawing.Size(277, 408);
            this.RemotePuGroup.TabIndex = 1;
            this.RemotePuGroup.Text = "远程分组";
            this.RemotePuGroup.UseVisualStyleBackColor = true;
            // 
            // PersonnalGroup
            // 
            this.PersonnalGroup.BackColor = System.Drawing.Color.Transparent;
            this.PersonnalGroup.Controls.Add(this.treeViewPersonnalList);
            this.PersonnalGroup.Location = new System.Drawing.Point(4, 22);
            this.PersonnalGroup.Name = "PersonnalGroup";
            this.PersonnalGroup.Padding = new System.Windows.Forms.Padding(3);
            this.PersonnalGroup.Size = new System.Drawing.Size(277, 408);
            this.PersonnalGroup.TabIndex = 2;
            this.PersonnalGroup.Text = "人员列表";
            // 
            // treeViewPersonnalList
            // 
            this.treeViewPersonnalList.AllowDrop = true;
            this.treeViewPersonnalList.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewPersonnalList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPersonnalList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPersonnalList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeViewPersonnalList.HideSelection = false;
            this.treeViewPersonnalList.ImageIndex = 0;
            this.treeViewPersonnalList.ImageList = this.imageListGroupUser;
            this.treeViewPersonnalList.Indent = 10;
            this.treeViewPersonnalList.ItemHeight = 24;
            this.treeViewPersonnalList.LineColor = System.Drawing.Color.DimGray;
            this.treeViewPersonnalList.Location = new System.Drawing.Point(3, 3);
            this.treeViewPersonnalList.Name = "treeViewPersonnalList";
            this.treeViewPersonnalList.SelectedImageIndex = 0;
            this.treeViewPersonnalList.ShowLines = false;
            this.treeViewPersonnalList.Size = new System.Drawing.Size(271, 402);
            this.treeViewPersonnalList.TabIndex = 2;
            this.treeViewPersonnalList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPersonnalList_DrawNode);
            this.treeViewPersonnalList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewPersonnalList_ItemDrag);
            this.treeViewPersonnalList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPersonnalList_NodeMouseClick);
            this.treeViewPersonnalList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPersonnalList_NodeMouseDoubleClick);
            this.treeViewPersonnalList.DoubleClick += new System.EventHandler(this.treeViewPersonnalList_DoubleClick);
            // 
            // imageListGroupUser
            // 
            this.imageListGroupUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupUser.ImageStream")));
            this.imageListGroupUser.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
            this.imageListGroupUser.Images.SetKeyName(1, "user_online.png");
            this.imageListGroupUser.Images.SetKeyName(2, "user_offline.png");
            this.imageListGroupUser.Images.SetKeyName(3, "ServerOnLine.png");
            this.imageListGroupUser.Images.SetKeyName(4, "ServerOffLine.png");
            this.imageListGroupUser.Images.SetKeyName(5, "UaOnline.png");
            // 
            // panel_Search_Sort
            // 
            this.panel_Search_Sort.Controls.Add(this.m_findTreeNode);
            this.panel_Search_Sort.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Search_Sort.Location = new System.Drawing.Point(0, 65);
            this.panel_Search_Sort.Name = "panel_Search_Sort";
            this.panel_Search_Sort.Size = new System.Drawing.Size(285, 29);
            this.panel_Search_Sort.TabIndex = 5;
            // 
            // m_findTreeNode
            // 
            this.m_findTreeNode.Location = new System.Drawing.Point(3, 1);
            this.m_findTreeNode.Name = "m_findTreeNode";
            this.m_findTreeNode.Size = new System.Drawing.Size(278, 28);
            this.m_findTreeNode.TabIndex = 0;
            // 
            // panel_loadPuList
            // 
            this.panel_loadPuList.Controls.Add(this.loadPuListControl);
            this.panel_loadPuList.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_loadPuList.Location = new System.Drawing.Point(0, 13);
            this.panel_loadPuList.Name = "panel_loadPuList";
            this.panel_loadPuList.Size = new System.Drawing.Size(285, 52);
            this.panel_loadPuList.TabIndex = 4;
            // 
            // loadPuListControl
            // 
            this.loadPuListControl.Location = new System.Drawing.Point(5, 0);
            this.loadPuListControl.Name = "loadPuListControl";
            this.loadPuListControl.Size = new System.Drawing.Size(275, 50);
            this.loadPuListControl.TabIndex = 5;
            // 
            // buttonCollapse
            // 
            this.buttonCollapse.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonCollapse.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.buttonCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCollapse.Location = new System.Drawing.Point(0, 0);
            this.buttonCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.Size = new System.Drawing.Size(285, 13);
            this.buttonCollapse.TabIndex = 2;
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            // 
            // contextMenuStripUserAgent
            // 
            this.contextMenuStripUserAgent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOpenDialog,
            this.ToolStripMenuItemTalk,
            this.toolStripMenuItemPropaganda,
            this.ToolStripMenuItem_BothAV,
            this.ToolStripMenuItem_OnlyVideo,
            this.ToolStripMenuItem_OnlyAudio});
            this.contextMenuStripUserAgent.Name = "contextMenuStripChannel";
            this.contextMenuStripUserAgent.Size = new System.Drawing.Size(137, 136);
            // 
            // ToolStripMenuItemOpenDialog
            // 
            this.ToolStripMenuItemOpenDialog.Name = "ToolStripMenuItemOpenDialog";
            this.ToolStripMenuItemOpenDialog.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemOpenDialog.Text = "开始传输";
            this.ToolStripMenuItemOpenDialog.Click += new System.EventHandler(this.ToolStripMenuItemOpenDialog_Click);
            // 
            // ToolStripMenuItemTalk
            // 
            this.ToolStripMenuItemTalk.Name = "ToolStripMenuItemTalk";
            this.ToolStripMenuItemTalk.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemTalk.Text = "开始对讲";
            this.ToolStripMenuItemTalk.Click += new System.EventHandler(this.ToolStripMenuItemTalk_Click);
            // 
            // toolStripMenuItemPropaganda
            // 
            this.toolStripMenuItemPropaganda.Name = "toolStripMenuItemPropaganda";
            this.toolStripMenuItemPropaganda.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemPropaganda.Text = "喊话";
            this.toolStripMenuItemPropaganda.Click += new System.EventHandler(this.toolStripMenuItemPropaganda_Click);
            // 
            // ToolStripMenuItem_BothAV
            // 
            this.ToolStripMenuItem_BothAV.Checked = true;
            this.ToolStripMenuItem_BothAV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItem_BothAV.Name = "ToolStripMenuItem_BothAV";
            this.ToolStripMenuItem_BothAV.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_BothAV.Text = "音视频同传";
            this.ToolStripMenuItem_BothAV.Click += new System.EventHandler(this.ToolStripMenuItem_BothAV_Click);
            // 
            // ToolStripMenuItem_OnlyVideo
            // 
            this.ToolStripMenuItem_OnlyVideo.Name = "ToolStripMenuItem_OnlyVideo";
            this.ToolStripMenuItem_OnlyVideo.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_OnlyVideo.Text = "只传视频";
            this.ToolStripMenuItem_OnlyVideo.Click += new System.EventHandler(this.ToolStripMenuItem_OnlyVideo_Click);
            // 
            // ToolStripMenuItem_OnlyAudio
            // 
            this.ToolStripMenuItem_OnlyAudio.Name = "ToolStripMenuItem_OnlyAudio";
            this.ToolStripMenuItem_OnlyAudio.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_OnlyAudio.Text = "只传音频";
            this.ToolStripMenuItem_OnlyAudio.Click += new System.EventHandler(this.ToolStripMenuItem_OnlyAudio_Click);
            // 
            // VideoReviewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Controls.Add(this.splitContainerVideoReview);
            this.Name = "VideoReviewControl";
            this.Size = new System.Drawing.Size(285, 528);
            this.Load += new System.EventHandler(this.VideoReviewControl_Load);
            this.contextMenuStripSession.ResumeLayout(false);
            this.contextMenuStripPuNode.ResumeLayout(false);
            this.contextMenuStripChannel.ResumeLayout(false);
            this.contextMenuStripPuFolder.ResumeLayout(false);
            this.splitContainerVideoReview.Panel1.ResumeLayout(false);
            this.splitContainerVideoReview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerVideoReview)).EndInit();
            this.splitContainerVideoReview.ResumeLayout(false);
            this.tabControlVideoReview.ResumeLayout(false);
            this.PTZ_PTZControl.ResumeLayout(false);
            this.tabPageVideoParam.ResumeLayout(false);
            this.m_tablayout_collection.ResumeLayout(false);
            this.m_tablayout_collection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_saturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_contrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_hue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tb_lighteness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApply)).EndInit();
            this.tabPage_AUX.ResumeLayout(false);
            this.tabPage_AUX.PerformLayout();
            this.PTZ_PresetCruise.ResumeLayout(false);
            this.ViewGroup.ResumeLayout(false);
            this.ViewGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTotalTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCycleTime)).EndInit();
            this.tabPageAlertOutSet.ResumeLayout(false);
            this.tabPageAlertOutSet.PerformLayout();
            this.tabControlPuList.ResumeLayout(false);
            this.LocalGroup.ResumeLayout(false);
            this.PersonnalGroup.ResumeLayout(false);
            this.panel_Search_Sort.ResumeLayout(false);
            this.panel_loadPuList.ResumeLayout(false);
            this.contextMenuStripUserAgent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStripSession;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPuNode;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_SpeakCtrl;
        private System.Windows.Forms.ToolTip toolTipVideoReviewControl;
        private System.Windows.Forms.Button ViewGroup_Delete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripChannel;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_TransportCtrl;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BothAV;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_OnlyVideo;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_OnlyAudio;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_Capture;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_PuCaptureBegin;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_PuCaptureStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_NRUCaptureStart;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_NRUCaptureStop;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_RemoteRecord;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_PuRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_PuRecordEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvRecordEnd;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_SoundRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiPuSoundRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem tsmiPuSoundRecordEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvSoundRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvSoundRecordEnd;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_SessionMenu_Refresh;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_SessionMenu_Attribute;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_SessionMenu_CollapseAll;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_SessionMenu_ExpandAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPuFolder;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUGroupMenu_RenamePuFolder;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUGroupMenu_DelPuFolder;
        private System.Windows.Forms.SplitContainer splitContainerVideoReview;
        private System.Windows.Forms.TabControl tabControlVideoReview;
        private System.Windows.Forms.TabPage PTZ_PTZControl;
        private SelraRix.CameraMoveCtrl m_cameraMoveCtrl;
        private System.Windows.Forms.TabPage tabPageVideoParam;
        private System.Windows.Forms.TableLayoutPanel m_tablayout_collection;
        private System.Windows.Forms.Label m_lab_lighteness;
        private System.Windows.Forms.TrackBar m_tb_saturation;
        private System.Windows.Forms.TrackBar m_tb_contrast;
        private System.Windows.Forms.TrackBar m_tb_hue;
        private System.Windows.Forms.TrackBar m_tb_lighteness;
        private System.Windows.Forms.Label m_lab_rgb;
        private System.Windows.Forms.Label m_lab_contrast;
        private System.Windows.Forms.Label m_lab_saturation;
        private System.Windows.Forms.Label m_lab_lighteness_value;
        private System.Windows.Forms.Label m_lab_rgb_value;
        private System.Windows.Forms.Label m_lab_contrast_value;
        private System.Windows.Forms.Label m_lab_saturation_value;
        private System.Windows.Forms.PictureBox pictureBoxApply;
        private System.Windows.Forms.Button btn_VideoParamApply;
        private System.Windows.Forms.TabPage tabPage_AUX;
        private System.Windows.Forms.Label label_AUX3;
        private System.Windows.Forms.Label label_AUX2;
        private System.Windows.Forms.Label label_AUX1;
        private System.Windows.Forms.Label label_AUX0;
        private System.Windows.Forms.Button button_AUX3_Stop;
        private System.Windows.Forms.Button button_AUX2_Stop;
        private System.Windows.Forms.Button button_AUX1_Stop;
        private System.Windows.Forms.Button button_AUX0_Stop;
        private System.Windows.Forms.Button button_AUX3_Start;
        private System.Windows.Forms.Button button_AUX2_Start;
        private System.Windows.Forms.Button button_AUX1_Start;
        private System.Windows.Forms.Button button_AUX0_Start;
        private System.Windows.Forms.TabPage PTZ_PresetCruise;
        private System.Windows.Forms.Button PTZ_PresetCruise_BeganToCruise;
        private System.Windows.Forms.Button PTZ_PresetCruise_GotoPreset;
        private System.Windows.Forms.ComboBox comboBoxPTZCruiseRoute;
        private System.Windows.Forms.ComboBox comboBoxPTZPresetPoint;
        private System.Windows.Forms.TabPage ViewGroup;
        private System.Windows.Forms.Label labelTotalTimeTip;
        private System.Windows.Forms.NumericUpDown numericUpDownTotalTime;
        private System.Windows.Forms.Label labelTotalTime;
        private System.Windows.Forms.CheckBox checkBoxIsCycle;
        private System.Windows.Forms.Label labelSecond2;
        private System.Windows.Forms.Label labelSecond;
        private System.Windows.Forms.Label labelCycleTime;
        private System.Windows.Forms.NumericUpDown numericUpDownCycleTime;
        private System.Windows.Forms.Button ViewGroup_CycleVideo;
        private System.Windows.Forms.Label ViewGroup_CreateDesc;
        private System.Windows.Forms.Button ViewGroup_Create;
        private System.Windows.Forms.Button ViewGroup_Apply;
        private System.Windows.Forms.ComboBox comboBoxReviewGroup;
        private System.Windows.Forms.TabPage tabPageAlertOutSet;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelCurrentPu;
        private System.Windows.Forms.Label labelDisplay;
        private System.Windows.Forms.ComboBox comboBoxAlertOut;
        private AlertOutListView alertOutListViewAlert;
        private System.Windows.Forms.TabControl tabControlPuList;
        private System.Windows.Forms.TabPage LocalGroup;
        private SmartEyeManager.TreeViewScroll treeViewVideo;
        private System.Windows.Forms.TabPage RemotePuGroup;
        private System.Windows.Forms.TabPage PersonnalGroup;
        private System.Windows.Forms.TreeView treeViewPersonnalList;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUGroupMenu_AddPuFolder;
        private System.Windows.Forms.ImageList imageListGroupUser;
        private System.Windows.Forms.Panel panel_Search_Sort;
        private SelraRix.SearchTree m_findTreeNode;
        private System.Windows.Forms.Panel panel_loadPuList;
        private SelraRix.LoadPuList loadPuListControl;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUserAgent;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpenDialog;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemTalk;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_Propaganda;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPropaganda;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_BothAV;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OnlyVideo;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OnlyAudio;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_MovePu2Folder;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_RemoveFromFolder;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_GetPuChannelInfo;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_SessionMenu_CreatePuFolder;

    }
}
