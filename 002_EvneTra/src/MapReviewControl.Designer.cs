namespace EvneTra
{
    partial class MapReview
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

        private System.Windows.Forms.TreeView treeViewGpsPu;
        private System.Windows.Forms.ImageList imageListDevice;
        private SelraRix.SearchTree searchTree;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowTrack;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowGps;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripServer;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDispVideo_Right;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecordGps;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDispVideo_Bottom;
        private System.Windows.Forms.ToolStripMenuItem gPSLimitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiRelieveAlarm;
        private System.Windows.Forms.ToolStripMenuItem mMenuItemFollow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripChannel;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_TransportCtrl;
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
        private MainLeftPanel.MapReviewCtrlsSelection mapReviewCtrlsSelection1;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BothAV;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_OnlyVideo;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_OnlyAudio;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_PUMenu_SpeakCtrl;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_SoundRecord;
        private System.Windows.Forms.ToolStripMenuItem tsmiPuSoundRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem tsmiPuSoundRecordEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvSoundRecordBegin;
        private System.Windows.Forms.ToolStripMenuItem VideoReview_ChannelMenu_BvSoundRecordEnd;
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeViewGpsPu = new System.Windows.Forms.TreeView();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripPu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemShowTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowGps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRecordGps = new System.Windows.Forms.ToolStripMenuItem();
            this.gPSLimitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRelieveAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFollow = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoReview_PUMenu_SpeakCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripServer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDispVideo_Right = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDispVideo_Bottom = new System.Windows.Forms.ToolStripMenuItem();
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
            this.searchTree = new SelraRix.SearchTree();
            this.mapReviewCtrlsSelection1 = new EvneTra.MainLeftPanel.MapReviewCtrlsSelection();
            this.contextMenuStripPu.SuspendLayout();
            this.contextMenuStripServer.SuspendLayout();
            this.contextMenuStripChannel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewGpsPu
            // 
            this.treeViewGpsPu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewGpsPu.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewGpsPu.CheckBoxes = true;
            this.treeViewGpsPu.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewGpsPu.HideSelection = false;
            this.treeViewGpsPu.ItemHeight = 24;
            this.treeViewGpsPu.Location = new System.Drawing.Point(0, 62);
            this.treeViewGpsPu.Name = "treeViewGpsPu";
            this.treeViewGpsPu.Size = new System.Drawing.Size(270, 453);
            this.treeViewGpsPu.TabIndex = 0;
            this.treeViewGpsPu.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGpsPu_AfterCheck);
            this.treeViewGpsPu.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewGpsPu_DrawNode);
            this.treeViewGpsPu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGpsPu_AfterSelect);
            this.treeViewGpsPu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewGpsPu_NodeMouseClick);
            this.treeViewGpsPu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewGpsPu_NodeMouseDoubleClick);
            // 
            // imageListDevice
            // 
            this.imageListDevice.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDevice.ImageSize = new System.Drawing.Size(48, 24);
            this.imageListDevice.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStripPu
            // 
            this.contextMenuStripPu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowTrack,
            this.toolStripMenuItemShowGps,
            this.toolStripMenuItemRecordGps,
            this.gPSLimitToolStripMenuItem,
            this.tsmiRelieveAlarm,
            this.mMenuItemFollow,
            this.VideoReview_PUMenu_SpeakCtrl});
            this.contextMenuStripPu.Name = "contextMenuStrip";
            this.contextMenuStripPu.Size = new System.Drawing.Size(149, 158);
            this.contextMenuStripPu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPu_Opening);
            // 
            // toolStripMenuItemShowTrack
            // 
            this.toolStripMenuItemShowTrack.CheckOnClick = true;
            this.toolStripMenuItemShowTrack.Name = "toolStripMenuItemShowTrack";
            this.toolStripMenuItemShowTrack.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemShowTrack.Text = "显示轨迹";
            this.toolStripMenuItemShowTrack.Click += new System.EventHandler(this.toolStripMenuItemShowTrack_Click);
            // 
            // toolStripMenuItemShowGps
            // 
            this.toolStripMenuItemShowGps.CheckOnClick = true;
            this.toolStripMenuItemShowGps.Name = "toolStripMenuItemShowGps";
            this.toolStripMenuItemShowGps.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemShowGps.Text = "显示实时位置";
            this.toolStripMenuItemShowGps.Click += new System.EventHandler(this.toolStripMenuItemShowGps_Click);
            // 
            // toolStripMenuItemRecordGps
            // 
            this.toolStripMenuItemRecordGps.CheckOnClick = true;
            this.toolStripMenuItemRecordGps.Name = "toolStripMenuItemRecordGps";
            this.toolStripMenuItemRecordGps.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRecordGps.Text = "保存GPS信息";
            this.toolStripMenuItemRecordGps.Click += new System.EventHandler(this.toolStripMenuItemRecordGps_Click);
            // 
            // gPSLimitToolStripMenuItem
            // 
            this.gPSLimitToolStripMenuItem.Name = "gPSLimitToolStripMenuItem";
            this.gPSLimitToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.gPSLimitToolStripMenuItem.Text = "车辆行程限制";
            this.gPSLimitToolStripMenuItem.DropDownOpened += new System.EventHandler(this.gPSLimitToolStripMenuItem_DropDownOpened);
            // 
            // tsmiRelieveAlarm
            // 
            this.tsmiRelieveAlarm.Enabled = false;
            this.tsmiRelieveAlarm.Name = "tsmiRelieveAlarm";
            this.tsmiRelieveAlarm.Size = new System.Drawing.Size(148, 22);
            this.tsmiRelieveAlarm.Text = "解除报警";
            this.tsmiRelieveAlarm.Click += new System.EventHandler(this.tsmiRelieveAlarm_Click);
            // 
            // mMenuItemFollow
            // 
            this.mMenuItemFollow.Name = "mMenuItemFollow";
            this.mMenuItemFollow.Size = new System.Drawing.Size(148, 22);
            this.mMenuItemFollow.Text = "追踪";
            this.mMenuItemFollow.Click += new System.EventHandler(this.mMenuItemFollow_Click);
            // 
            // VideoReview_PUMenu_SpeakCtrl
            // 
            this.VideoReview_PUMenu_SpeakCtrl.Name = "VideoReview_PUMenu_SpeakCtrl";
            this.VideoReview_PUMenu_SpeakCtrl.Size = new System.Drawing.Size(148, 22);
            this.VideoReview_PUMenu_SpeakCtrl.Text = "开始对讲";
            this.VideoReview_PUMenu_SpeakCtrl.Click += new System.EventHandler(this.VideoReview_PUMenu_SpeakCtrl_Click);
            // 
            // contextMenuStripServer
            // 
            this.contextMenuStripServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDispVideo_Right,
            this.toolStripMenuItemDispVideo_Bottom});
            this.contextMenuStripServer.Name = "contextMenuStripServer";
            this.contextMenuStripServer.Size = new System.Drawing.Size(173, 48);
            // 
            // toolStripMenuItemDispVideo_Right
            // 
            this.toolStripMenuItemDispVideo_Right.Name = "toolStripMenuItemDispVideo_Right";
            this.toolStripMenuItemDispVideo_Right.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemDispVideo_Right.Text = "右侧显示视频窗口";
            this.toolStripMenuItemDispVideo_Right.Click += new System.EventHandler(this.toolStripMenuItemDispVideo_Right_Click);
            // 
            // toolStripMenuItemDispVideo_Bottom
            // 
            this.toolStripMenuItemDispVideo_Bottom.Name = "toolStripMenuItemDispVideo_Bottom";
            this.toolStripMenuItemDispVideo_Bottom.Size = new System.Drawing.Size(172, 22);
            this.toolStripMenuItemDispVideo_Bottom.Text = "下方显示视频窗口";
            this.toolStripMenuItemDispVideo_Bottom.Click += new System.EventHandler(this.toolStripMenuItemDispVideo_Bottom_Click);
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
            this.VideoReview_ChannelMenu_TransportCtrl.Click += new System.EventHandler(this.VideoReview_ChannelMenu_TransportCtrl_Click);
            // 
            // VideoReview_ChannelMenu_BothAV
            // 
            this.VideoReview_ChannelMenu_BothAV.Checked = true;
            this.VideoReview_ChannelMenu_BothAV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VideoReview_ChannelMenu_BothAV.Name = "VideoReview_ChannelMenu_BothAV";
            this.VideoReview_ChannelMenu_BothAV.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BothAV.Text = "音视频同传";
            this.VideoReview_ChannelMenu_BothAV.Click += new System.EventHandler(this.VideoReview_ChannelMenu_BothAV_Click);
            // 
            // VideoReview_ChannelMenu_OnlyVideo
            // 
            this.VideoReview_ChannelMenu_OnlyVideo.Name = "VideoReview_ChannelMenu_OnlyVideo";
            this.VideoReview_ChannelMenu_OnlyVideo.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_OnlyVideo.Text = "只传视频";
            this.VideoReview_ChannelMenu_OnlyVideo.Click += new System.EventHandler(this.VideoReview_ChannelMenu_OnlyVideo_Click);
            // 
            // VideoReview_ChannelMenu_OnlyAudio
            // 
            this.VideoReview_ChannelMenu_OnlyAudio.Name = "VideoReview_ChannelMenu_OnlyAudio";
            this.VideoReview_ChannelMenu_OnlyAudio.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_OnlyAudio.Text = "只传音频";
            this.VideoReview_ChannelMenu_OnlyAudio.Click += new System.EventHandler(this.VideoReview_ChannelMenu_OnlyAudio_Click);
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
            this.VideoReview_ChannelMenu_PuCaptureBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_PuCaptureBegin_Click);
            // 
            // VideoReview_ChannelMenu_PuCaptureStop
            // 
            this.VideoReview_ChannelMenu_PuCaptureStop.Name = "VideoReview_ChannelMenu_PuCaptureStop";
            this.VideoReview_ChannelMenu_PuCaptureStop.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_PuCaptureStop.Text = "停止设备远程抓拍";
            this.VideoReview_ChannelMenu_PuCaptureStop.Click += new System.EventHandler(this.VideoReview_ChannelMenu_PuCaptureStop_Click);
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
            this.VideoReview_ChannelMenu_NRUCaptureStart.Click += new System.EventHandler(this.VideoReview_ChannelMenu_NRUCaptureStart_Click);
            // 
            // VideoReview_ChannelMenu_NRUCaptureStop
            // 
            this.VideoReview_ChannelMenu_NRUCaptureStop.Name = "VideoReview_ChannelMenu_NRUCaptureStop";
            this.VideoReview_ChannelMenu_NRUCaptureStop.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_NRUCaptureStop.Text = "停止平台远程抓拍";
            this.VideoReview_ChannelMenu_NRUCaptureStop.Click += new System.EventHandler(this.VideoReview_ChannelMenu_NRUCaptureStop_Click);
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
            this.VideoReview_ChannelMenu_PuRecordBegin.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_PuRecordBegin.Text = "启动设备远程录像";
            this.VideoReview_ChannelMenu_PuRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_PuRecordBegin_Click);
            // 
            // VideoReview_ChannelMenu_PuRecordEnd
            // 
            this.VideoReview_ChannelMenu_PuRecordEnd.Name = "VideoReview_ChannelMenu_PuRecordEnd";
            this.VideoReview_ChannelMenu_PuRecordEnd.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_PuRecordEnd.Text = "停止设备远程录像";
            this.VideoReview_ChannelMenu_PuRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_PuRecordEnd_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // VideoReview_ChannelMenu_BvRecordBegin
            // 
            this.VideoReview_ChannelMenu_BvRecordBegin.Name = "VideoReview_ChannelMenu_BvRecordBegin";
            this.VideoReview_ChannelMenu_BvRecordBegin.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_BvRecordBegin.Text = "启动平台远程录像";
            this.VideoReview_ChannelMenu_BvRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_BvRecordBegin_Click);
            // 
            // VideoReview_ChannelMenu_BvRecordEnd
            // 
            this.VideoReview_ChannelMenu_BvRecordEnd.Name = "VideoReview_ChannelMenu_BvRecordEnd";
            this.VideoReview_ChannelMenu_BvRecordEnd.Size = new System.Drawing.Size(172, 22);
            this.VideoReview_ChannelMenu_BvRecordEnd.Text = "停止平台远程录像";
            this.VideoReview_ChannelMenu_BvRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_BvRecordEnd_Click);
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
            this.VideoReview_ChannelMenu_BvSoundRecordBegin.Click += new System.EventHandler(this.VideoReview_ChannelMenu_BvSoundRecord_Click);
            // 
            // VideoReview_ChannelMenu_BvSoundRecordEnd
            // 
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Name = "VideoReview_ChannelMenu_BvSoundRecordEnd";
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Size = new System.Drawing.Size(180, 22);
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Text = "停止平台远程录音";
            this.VideoReview_ChannelMenu_BvSoundRecordEnd.Click += new System.EventHandler(this.VideoReview_ChannelMenu_BvSoundRecord_Click);
            // 
            // searchTree
            // 
            this.searchTree.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchTree.Location = new System.Drawing.Point(0, 0);
            this.searchTree.Name = "searchTree";
            this.searchTree.Size = new System.Drawing.Size(270, 27);
            this.searchTree.TabIndex = 1;
            // 
            // mapReviewCtrlsSelection1
            // 
            this.mapReviewCtrlsSelection1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapReviewCtrlsSelection1.DispitchStatus = EvneTra.MainLeftPanel.MapReviewCtrlsSelection.SwitchStatus.ON;
            this.mapReviewCtrlsSelection1.Location = new System.Drawing.Point(0, 27);
            this.mapReviewCtrlsSelection1.Name = "mapReviewCtrlsSelection1";
            this.mapReviewCtrlsSelection1.SelectPuStatus = EvneTra.MainLeftPanel.MapReviewCtrlsSelection.SwitchStatus.ON;
            this.mapReviewCtrlsSelection1.Size = new System.Drawing.Size(270, 36);
            this.mapReviewCtrlsSelection1.TabIndex = 4;
            this.mapReviewCtrlsSelection1.OnDisplayModeChanged += new EvneTra.MainLeftPanel.MapReviewCtrlsSelection.DeleDisplayModeChange(this.mapReviewCtrlsSelection1_OnDisplayModeChanged);
            this.mapReviewCtrlsSelection1.OnDispitchOperateClick += new EvneTra.MainLeftPanel.MapReviewCtrlsSelection.DeleOnDispitchOperateClick(this.mapReviewCtrlsSelection1_OnDispitchOperateClick);
            // 
            // MapReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewGpsPu);
            this.Controls.Add(this.mapReviewCtrlsSelection1);
            this.Controls.Add(this.searchTree);
            this.Name = "MapReview";
            this.Size = new System.Drawing.Size(270, 518);
            this.Load += new System.EventHandler(this.MapReview_Load);
            this.contextMenuStripPu.ResumeLayout(false);
            this.contextMenuStripServer.ResumeLayout(false);
            this.contextMenuStripChannel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
