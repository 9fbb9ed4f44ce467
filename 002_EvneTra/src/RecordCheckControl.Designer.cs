namespace EvneTra
{
    partial class RecordCheckControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordCheckControl));
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.checkBoxDatePeriodEnable = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.treeView_DeviceRecord = new System.Windows.Forms.TreeView();
            this.contextMenuStripRemote = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRefreshRemoteList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPlatformSearchAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListEquipmentIcon = new System.Windows.Forms.ImageList(this.components);
            this.buttonSearchRecord = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageLocalRecord = new System.Windows.Forms.TabPage();
            this.treeViewLocalRecord = new System.Windows.Forms.TreeView();
            this.tabPage_DeviceRecord = new System.Windows.Forms.TabPage();
            this.tabControlDeviceRecord = new System.Windows.Forms.TabControl();
            this.tabPagePU = new System.Windows.Forms.TabPage();
            this.tabPageUA = new System.Windows.Forms.TabPage();
            this.treeViewUARecord = new System.Windows.Forms.TreeView();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.tabPage_RemoteRecord = new System.Windows.Forms.TabPage();
            this.tabControlRemoteRecord = new System.Windows.Forms.TabControl();
            this.tabPageRemotePU = new System.Windows.Forms.TabPage();
            this.treeView_RemoteRecord = new System.Windows.Forms.TreeView();
            this.tabPageRemoteUser = new System.Windows.Forms.TabPage();
            this.treeViewUserRecord = new System.Windows.Forms.TreeView();
            this.contextMenuStripNru = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSearchNru = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripVTDU = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPuSeaarch = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxFilterVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterPic = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterGps = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxFilterLog = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterAudio = new System.Windows.Forms.CheckBox();
            this.searchTree_RecordCheck = new SelraRix.SearchTree();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.groupBoxAdvancedQuery = new System.Windows.Forms.GroupBox();
            this.cbxPUGroup = new spLoginControlLib.LoginPannel();
            this.checkBoxPUType = new System.Windows.Forms.CheckBox();
            this.checkBoxPUGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxFileName = new System.Windows.Forms.CheckBox();
            this.textBoxPUType = new System.Windows.Forms.TextBox();
            this.labelPUType = new System.Windows.Forms.Label();
            this.labelPUGroup = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.buttonAdvancedQuery = new System.Windows.Forms.Button();
            this.contextMenuStripUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemUser = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRemote.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageLocalRecord.SuspendLayout();
            this.tabPage_DeviceRecord.SuspendLayout();
            this.tabControlDeviceRecord.SuspendLayout();
            this.tabPagePU.SuspendLayout();
            this.tabPageUA.SuspendLayout();
            this.tabPage_RemoteRecord.SuspendLayout();
            this.tabControlRemoteRecord.SuspendLayout();
            this.tabPageRemotePU.SuspendLayout();
            this.tabPageRemoteUser.SuspendLayout();
            this.contextMenuStripNru.SuspendLayout();
            this.contextMenuStripVTDU.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxAdvancedQuery.SuspendLayout();
            this.contextMenuStripUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new System.Drawing.Point(27, 14);
            this.dateTimePickerBegin.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new System.Drawing.Size(157, 21);
            this.dateTimePickerBegin.TabIndex = 1;
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            this.dateTimePickerBegin.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEnd.Enabled = false;
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(27, 41);
            this.dateTimePickerEnd.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(157, 21);
            this.dateTimePickerEnd.TabIndex = 2;
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePickerEnd_CloseUp);
            this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePickerEnd_DropDown);
            // 
            // checkBoxDatePeriodEnable
            // 
            this.checkBoxDatePeriodEnable.AutoSize = true;
            this.checkBoxDatePeriodEnable.Location = new System.Drawing.Point(5, 44);
            this.checkBoxDatePeriodEnable.Name = "checkBoxDatePeriodEnable";
            this.checkBoxDatePeriodEnable.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDatePeriodEnable.TabIndex = 3;
            this.toolTip.SetToolTip(this.checkBoxDatePeriodEnable, "时间段查询");
            this.checkBoxDatePeriodEnable.UseVisualStyleBackColor = true;
            this.checkBoxDatePeriodEnable.CheckedChanged += new System.EventHandler(this.checkBoxDatePeriodEnable_CheckedChanged);
            // 
            // treeView_DeviceRecord
            // 
            this.treeView_DeviceRecord.BackColor = System.Drawing.Color.AliceBlue;
            this.treeView_DeviceRecord.ContextMenuStrip = this.contextMenuStripRemote;
            this.treeView_DeviceRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_DeviceRecord.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView_DeviceRecord.HideSelection = false;
            this.treeView_DeviceRecord.ImageIndex = 0;
            this.treeView_DeviceRecord.ImageList = this.imageListEquipmentIcon;
            this.treeView_DeviceRecord.Location = new System.Drawing.Point(3, 3);
            this.treeView_DeviceRecord.Name = "treeView_DeviceRecord";
            this.treeView_DeviceRecord.SelectedImageIndex = 0;
            this.treeView_DeviceRecord.Size = new System.Drawing.Size(236, 140);
            this.treeView_DeviceRecord.TabIndex = 4;
            this.treeView_DeviceRecord.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DeviceRecord_DrawNode);
            this.treeView_DeviceRecord.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_DeviceRecord_NodeMouseClick);
            // 
            // contextMenuStripRemote
            // 
            this.contextMenuStripRemote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRefreshRemoteList,
            this.toolStripMenuItemPlatformSearchAll});
            this.contextMenuStripRemote.Name = "contextMenuStripRemote";
            this.contextMenuStripRemote.Size = new System.Drawing.Size(153, 70);
            this.contextMenuStripRemote.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripRemote_Opening);
            // 
            // toolStripMenuItemRefreshRemoteList
            // 
            this.toolStripMenuItemRefreshRemoteList.Name = "toolStripMenuItemRefreshRemoteList";
            this.toolStripMenuItemRefreshRemoteList.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemRefreshRemoteList.Text = "刷新设备列表";
            this.toolStripMenuItemRefreshRemoteList.Click += new System.EventHandler(this.toolStripMenuItemRefreshRemoteList_Click);
            // 
            // toolStripMenuItemPlatformSearchAll
            // 
            this.toolStripMenuItemPlatformSearchAll.Name = "toolStripMenuItemPlatformSearchAll";
            this.toolStripMenuItemPlatformSearchAll.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemPlatformSearchAll.Text = "查询";
            this.toolStripMenuItemPlatformSearchAll.Visible = false;
            this.toolStripMenuItemPlatformSearchAll.Click += new System.EventHandler(this.toolStripMenuItemPlatformSearchAll_Click);
            // 
            // imageListEquipmentIcon
            // 
            this.imageListEquipmentIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEquipmentIcon.ImageStream")));
            this.imageListEquipmentIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEquipmentIcon.Images.SetKeyName(0, "RecordTreePu.png");
            this.imageListEquipmentIcon.Images.SetKeyName(1, "RecordTreeChannel.png");
            this.imageListEquipmentIcon.Images.SetKeyName(2, "RecordTreeServer.png");
            this.imageListEquipmentIcon.Images.SetKeyName(3, "RecordTreePuOffline.png");
            this.imageListEquipmentIcon.Images.SetKeyName(4, "RecordTreeChannelOffline.png");
            // 
            // buttonSearchRecord
            // 
            this.buttonSearchRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchRecord.Enabled = false;
            this.buttonSearchRecord.Location = new System.Drawing.Point(205, 22);
            this.buttonSearchRecord.Name = "buttonSearchRecord";
            this.buttonSearchRecord.Size = new System.Drawing.Size(56, 33);
            this.buttonSearchRecord.TabIndex = 5;
            this.buttonSearchRecord.Text = "过滤";
            this.buttonSearchRecord.UseVisualStyleBackColor = true;
            this.buttonSearchRecord.Click += new System.EventHandler(this.buttonSearchRecord_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageLocalRecord);
            this.tabControl.Controls.Add(this.tabPage_DeviceRecord);
            this.tabControl.Controls.Add(this.tabPage_RemoteRecord);
            this.tabControl.Location = new System.Drawing.Point(3, 285);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(264, 204);
            this.tabControl.TabIndex = 5;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabPageLocalRecord
            // 
            this.tabPageLocalRecord.Controls.Add(this.treeViewLocalRecord);
            this.tabPageLocalRecord.Location = new System.Drawing.Point(4, 22);
            this.tabPageLocalRecord.Name = "tabPageLocalRecord";
            this.tabPageLocalRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLocalRecord.Size = new System.Drawing.Size(256, 178);
            this.tabPageLocalRecord.TabIndex = 1;
            this.tabPageLocalRecord.Text = "本地存储";
            this.tabPageLocalRecord.UseVisualStyleBackColor = true;
            // 
            // treeViewLocalRecord
            // 
            this.treeViewLocalRecord.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewLocalRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLocalRecord.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewLocalRecord.HideSelection = false;
            this.treeViewLocalRecord.ImageIndex = 0;
            this.treeViewLocalRecord.ImageList = this.imageListEquipmentIcon;
            this.treeViewLocalRecord.Location = new System.Drawing.Point(3, 3);
            this.treeViewLocalRecord.Name = "treeViewLocalRecord";
            this.treeViewLocalRecord.SelectedImageIndex = 0;
            this.treeViewLocalRecord.Size = new System.Drawing.Size(250, 172);
            this.treeViewLocalRecord.TabIndex = 5;
            this.treeViewLocalRecord.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewLocalRecord_DrawNode);
            this.treeViewLocalRecord.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLocalRecord_AfterSelect);
            this.treeViewLocalRecord.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewLocalRecord_NodeMouseClick);
            // 
            // tabPage_DeviceRecord
            // 
            this.tabPage_DeviceRecord.Controls.Add(this.tabControlDeviceRecord);
            this.tabPage_DeviceRecord.Location = new System.Drawing.Point(4, 22);
            this.tabPage_DeviceRecord.Name = "tabPage_DeviceRecord";
            this.tabPage_DeviceRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_DeviceRecord.Size = new System.Drawing.Size(256, 178);
            this.tabPage_DeviceRecord.TabIndex = 0;
            this.tabPage_DeviceRecord.Text = "前端存储";
            this.tabPage_DeviceRecord.UseVisualStyleBackColor = true;
            // 
            // tabControlDeviceRecord
            // 
            this.tabControlDeviceRecord.Controls.Add(this.tabPagePU);
            this.tabControlDeviceRecord.Controls.Add(this.tabPageUA);
            this.tabControlDeviceRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDeviceRecord.Location = new System.Drawing.Point(3, 3);
            this.tabControlDeviceRecord.Name = "tabControlDeviceRecord";
            this.tabControlDeviceRecord.SelectedIndex = 0;
            this.tabControlDeviceRecord.Size = new System.Drawing.Size(250, 172);
            this.tabControlDeviceRecord.TabIndex = 5;
            this.tabControlDeviceRecord.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlDeviceRecord_Selected);
            // 
            // tabPagePU
            // 
            this.tabPagePU.Controls.Add(this.treeView_DeviceRecord);
            this.tabPagePU.Location = new System.Drawing.Point(4, 22);
            this.tabPagePU.Name = "tabPagePU";
            this.tabPagePU.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePU.Size = new System.Drawing.Size(242, 146);
            this.tabPagePU.TabIndex = 0;
            this.tabPagePU.Text = "设备列表";
            this.tabPagePU.UseVisualStyleBackColor = true;
            // 
            // tabPageUA
            // 
            this.tabPageUA.Controls.Add(this.treeViewUARecord);
            this.tabPageUA.Location = new System.Drawing.Point(4, 22);
            this.tabPageUA.Name = "tabPageUA";
            this.tabPageUA.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUA.Size = new System.Drawing.Size(242, 146);
            this.tabPageUA.TabIndex = 1;
            this.tabPageUA.Text = "用户列表";
            this.tabPageUA.UseVisualStyleBackColor = true;
            // 
            // treeViewUARecord
            // 
            this.treeViewUARecord.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewUARecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewUARecord.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUARecord.HideSelection = false;
            this.treeViewUARecord.ImageIndex = 0;
            this.treeViewUARecord.ImageList = this.imageListGroupUser;
            this.treeViewUARecord.ItemHeight = 24;
            this.treeViewUARecord.Location = new System.Drawing.Point(3, 3);
            this.treeViewUARecord.Name = "treeViewUARecord";
            this.treeViewUARecord.SelectedImageIndex = 0;
            this.treeViewUARecord.Size = new System.Drawing.Size(236, 140);
            this.treeViewUARecord.TabIndex = 0;
            this.treeViewUARecord.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewUARecord_DrawNode);
            this.treeViewUARecord.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewUARecord_NodeMouseClick);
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
            // tabPage_RemoteRecord
            // 
            this.tabPage_RemoteRecord.Controls.Add(this.tabControlRemoteRecord);
            this.tabPage_RemoteRecord.Location = new System.Drawing.Point(4, 22);
            this.tabPage_RemoteRecord.Name = "tabPage_RemoteRecord";
            this.tabPage_RemoteRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_RemoteRecord.Size = new System.Drawing.Size(256, 178);
            this.tabPage_RemoteRecord.TabIndex = 2;
            this.tabPage_RemoteRecord.Text = "平台存储";
            this.tabPage_RemoteRecord.UseVisualStyleBackColor = true;
            // 
            // tabControlRemoteRecord
            // 
            this.tabControlRemoteRecord.Controls.Add(this.tabPageRemotePU);
            this.tabControlRemoteRecord.Controls.Add(this.tabPageRemoteUser);
            this.tabControlRemoteRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlRemoteRecord.Location = new System.Drawing.Point(3, 3);
            this.tabControlRemoteRecord.Name = "tabControlRemoteRecord";
            this.tabControlRemoteRecord.SelectedIndex = 0;
            this.tabControlRemoteRecord.Size = new System.Drawing.Size(250, 172);
            this.tabControlRemoteRecord.TabIndex = 6;
            this.tabControlRemoteRecord.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlRemoteRecord_Selected);
            // 
            // tabPageRemotePU
            // 
            this.tabPageRemotePU.Controls.Add(this.treeView_RemoteRecord);
            this.tabPageRemotePU.Location = new System.Drawing.Point(4, 22);
            this.tabPageRemotePU.Name = "tabPageRemotePU";
            this.tabPageRemotePU.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRemotePU.Size = new System.Drawing.Size(242, 146);
            this.tabPageRemotePU.TabIndex = 0;
            this.tabPageRemotePU.Text = "设备列表";
            this.tabPageRemotePU.UseVisualStyleBackColor = true;
            // 
            // treeView_RemoteRecord
            // 
            this.treeView_RemoteRecord.BackColor = System.Drawing.Color.AliceBlue;
            this.treeView_RemoteRecord.ContextMenuStrip = this.contextMenuStripRemote;
            this.treeView_RemoteRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_RemoteRecord.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView_RemoteRecord.HideSelection = false;
            this.treeView_RemoteRecord.ImageIndex = 0;
            this.treeView_RemoteRecord.ImageList = this.imageListEquipmentIcon;
            this.treeView_RemoteRecord.Location = new System.Drawing.Point(3, 3);
            this.treeView_RemoteRecord.Name = "treeView_RemoteRecord";
            this.treeView_RemoteRecord.SelectedImageIndex = 0;
            this.treeView_RemoteRecord.Size = new System.Drawing.Size(236, 140);
            this.treeView_RemoteRecord.TabIndex = 5;
            this.treeView_RemoteRecord.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_RemoteRecord_DrawNode);
            this.treeView_RemoteRecord.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_RemoteRecord_NodeMouseClick);
            // 
            // tabPageRemoteUser
            // 
            this.tabPageRemoteUser.Controls.Add(this.treeViewUserRecord);
            this.tabPageRemoteUser.Location = new System.Drawing.Point(4, 22);
            this.tabPageRemoteUser.Name = "tabPageRemoteUser";
            this.tabPageRemoteUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRemoteUser.Size = new System.Drawing.Size(242, 146);
            this.tabPageRemoteUser.TabIndex = 1;
            this.tabPageRemoteUser.Text = "用户列表";
            this.tabPageRemoteUser.UseVisualStyleBackColor = true;
            // 
            // treeViewUserRecord
            // 
            this.treeViewUserRecord.BackColor = System.Drawing.Color.AliceBlue;
            this.treeViewUserRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewUserRecord.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewUserRecord.HideSelection = false;
            this.treeViewUserRecord.ImageIndex = 0;
            this.treeViewUserRecord.ImageList = this.imageListGroupUser;
            this.treeViewUserRecord.ItemHeight = 24;
            this.treeViewUserRecord.Location = new System.Drawing.Point(3, 3);
            this.treeViewUserRecord.Name = "treeViewUserRecord";
            this.treeViewUserRecord.SelectedImageIndex = 0;
            this.treeViewUserRecord.Size = new System.Drawing.Size(236, 140);
            this.treeViewUserRecord.TabIndex = 1;
            this.treeViewUserRecord.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewUserRecord_DrawNode);
            this.treeViewUserRecord.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewUserRecord_NodeMouseClick);
            // 
            // contextMenuStripNru
            // 
            this.contextMenuStripNru.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearchNru,
            this.toolStripMenuItemUpload});
            this.contextMenuStripNru.Name = "contextMenuStripNru";
            this.contextMenuStripNru.Size = new System.Drawing.Size(133, 48);
            // 
            // toolStripMenuItemSearchNru
            // 
            this.toolStripMenuItemSearchNru.Name = "toolStripMenuItemSearchNru";
            this.toolStripMenuItemSearchNru.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItemSearchNru.Text = "查询";
            this.toolStripMenuItemSearchNru.Click += new System.EventHandler(this.toolStripMenuItemSearchNru_Click);
            // 
            // toolStripMenuItemUpload
            // 
            this.toolStripMenuItemUpload.Name = "toolStripMenuItemUpload";
            this.toolStripMenuItemUpload.Size = new System.Drawing.Size(132, 22);
            this.toolStripMenuItemUpload.Text = "上传(测试)";
            this.toolStripMenuItemUpload.Visible = false;
            this.toolStripMenuItemUpload.Click += new System.EventHandler(this.toolStripMenuItemUploat_Click);
            // 
            // contextMenuStripVTDU
            // 
            this.contextMenuStripVTDU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPuSeaarch});
            this.contextMenuStripVTDU.Name = "contextMenuStripVTDU";
            this.contextMenuStripVTDU.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemPuSeaarch
            // 
            this.toolStripMenuItemPuSeaarch.Name = "toolStripMenuItemPuSeaarch";
            this.toolStripMenuItemPuSeaarch.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemPuSeaarch.Text = "查询";
            this.toolStripMenuItemPuSeaarch.Click += new System.EventHandler(this.toolStripMenuItemPuSeaarch_Click);
            // 
            // checkBoxFilterVideo
            // 
            this.checkBoxFilterVideo.AutoSize = true;
            this.checkBoxFilterVideo.Checked = true;
            this.checkBoxFilterVideo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilterVideo.Location = new System.Drawing.Point(4, 67);
            this.checkBoxFilterVideo.Name = "checkBoxFilterVideo";
            this.checkBoxFilterVideo.Size = new System.Drawing.Size(48, 16);
            this.checkBoxFilterVideo.TabIndex = 6;
            this.checkBoxFilterVideo.Text = "视频";
            this.checkBoxFilterVideo.UseVisualStyleBackColor = true;
            this.checkBoxFilterVideo.CheckedChanged += new System.EventHandler(this.checkBoxFilterVideo_CheckedChanged);
            // 
            // checkBoxFilterPic
            // 
            this.checkBoxFilterPic.AutoSize = true;
            this.checkBoxFilterPic.Checked = true;
            this.checkBoxFilterPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilterPic.Location = new System.Drawing.Point(51, 67);
            this.checkBoxFilterPic.Name = "checkBoxFilterPic";
            this.checkBoxFilterPic.Size = new System.Drawing.Size(48, 16);
            this.checkBoxFilterPic.TabIndex = 7;
            this.checkBoxFilterPic.Text = "图片";
            this.checkBoxFilterPic.UseVisualStyleBackColor = true;
            this.checkBoxFilterPic.CheckedChanged += new System.EventHandler(this.checkBoxFilterVideo_CheckedChanged);
            // 
            // checkBoxFilterGps
            // 
            this.checkBoxFilterGps.AutoSize = true;
            this.checkBoxFilterGps.Checked = true;
            this.checkBoxFilterGps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilterGps.Location = new System.Drawing.Point(98, 67);
            this.checkBoxFilterGps.Name = "checkBoxFilterGps";
            this.checkBoxFilterGps.Size = new System.Drawing.Size(66, 16);
            this.checkBoxFilterGps.TabIndex = 7;
            this.checkBoxFilterGps.Text = "GPS文件";
            this.checkBoxFilterGps.UseVisualStyleBackColor = true;
            this.checkBoxFilterGps.CheckedChanged += new System.EventHandler(this.checkBoxFilterVideo_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.checkBoxFilterLog);
            this.groupBox1.Controls.Add(this.checkBoxFilterAudio);
            this.groupBox1.Controls.Add(this.searchTree_RecordCheck);
            this.groupBox1.Controls.Add(this.checkBoxFilterGps);
            this.groupBox1.Controls.Add(this.checkBoxFilterPic);
            this.groupBox1.Controls.Add(this.checkBoxFilterVideo);
            this.groupBox1.Controls.Add(this.dateTimePickerBegin);
            this.groupBox1.Controls.Add(this.buttonSearchRecord);
            this.groupBox1.Controls.Add(this.dateTimePickerEnd);
            this.groupBox1.Controls.Add(this.checkBoxDatePeriodEnable);
            this.groupBox1.Location = new System.Drawing.Point(3, -6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 118);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // checkBoxFilterLog
            // 
            this.checkBoxFilterLog.AutoSize = true;
            this.checkBoxFilterLog.Checked = true;
            this.checkBoxFilterLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilterLog.Location = new System.Drawing.Point(162, 67);
            this.checkBoxFilterLog.Name = "checkBoxFilterLog";
            this.checkBoxFilterLog.Size = new System.Drawing.Size(48, 16);
            this.checkBoxFilterLog.TabIndex = 10;
            this.checkBoxFilterLog.Text = "日志";
            this.checkBoxFilterLog.UseVisualStyleBackColor = true;
            this.checkBoxFilterLog.CheckedChanged += new System.EventHandler(this.checkBoxFilterVideo_CheckedChanged);
            // 
            // checkBoxFilterAudio
            // 
            this.checkBoxFilterAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxFilterAudio.AutoSize = true;
            this.checkBoxFilterAudio.Checked = true;
            this.checkBoxFilterAudio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilterAudio.Location = new System.Drawing.Point(212, 67);
            this.checkBoxFilterAudio.Name = "checkBoxFilterAudio";
            this.checkBoxFilterAudio.Size = new System.Drawing.Size(48, 16);
            this.checkBoxFilterAudio.TabIndex = 9;
            this.checkBoxFilterAudio.Text = "音频";
            this.checkBoxFilterAudio.UseVisualStyleBackColor = true;
            this.checkBoxFilterAudio.CheckedChanged += new System.EventHandler(this.checkBoxFilterVideo_CheckedChanged);
            // 
            // searchTree_RecordCheck
            // 
            this.searchTree_RecordCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTree_RecordCheck.Location = new System.Drawing.Point(4, 86);
            this.searchTree_RecordCheck.Name = "searchTree_RecordCheck";
            this.searchTree_RecordCheck.Size = new System.Drawing.Size(256, 27);
            this.searchTree_RecordCheck.TabIndex = 8;
            // 
            // buttonCollapse
            // 
            this.buttonCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCollapse.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.buttonCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCollapse.Location = new System.Drawing.Point(1, 269);
            this.buttonCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.Size = new System.Drawing.Size(268, 13);
            this.buttonCollapse.TabIndex = 10;
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            // 
            // groupBoxAdvancedQuery
            // 
            this.groupBoxAdvancedQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAdvancedQuery.Controls.Add(this.cbxPUGroup);
            this.groupBoxAdvancedQuery.Controls.Add(this.checkBoxPUType);
            this.groupBoxAdvancedQuery.Controls.Add(this.checkBoxPUGroup);
            this.groupBoxAdvancedQuery.Controls.Add(this.checkBoxFileName);
            this.groupBoxAdvancedQuery.Controls.Add(this.textBoxPUType);
            this.groupBoxAdvancedQuery.Controls.Add(this.labelPUType);
            this.groupBoxAdvancedQuery.Controls.Add(this.labelPUGroup);
            this.groupBoxAdvancedQuery.Controls.Add(this.textBoxFileName);
            this.groupBoxAdvancedQuery.Controls.Add(this.labelFileName);
            this.groupBoxAdvancedQuery.Controls.Add(this.buttonAdvancedQuery);
            this.groupBoxAdvancedQuery.Location = new System.Drawing.Point(3, 114);
            this.groupBoxAdvancedQuery.Name = "groupBoxAdvancedQuery";
            this.groupBoxAdvancedQuery.Size = new System.Drawing.Size(264, 152);
            this.groupBoxAdvancedQuery.TabIndex = 11;
            this.groupBoxAdvancedQuery.TabStop = false;
            this.groupBoxAdvancedQuery.Text = "平台存储高级查询";
            // 
            // cbxPUGroup
            // 
            this.cbxPUGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxPUGroup.Location = new System.Drawing.Point(95, 58);
            this.cbxPUGroup.Name = "cbxPUGroup";
            this.cbxPUGroup.SelectedIndex = -1;
            this.cbxPUGroup.SelectedItem = null;
            this.cbxPUGroup.SelectedNode = null;
            this.cbxPUGroup.Size = new System.Drawing.Size(144, 25);
            this.cbxPUGroup.TabIndex = 4;
            // 
            // checkBoxPUType
            // 
            this.checkBoxPUType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPUType.AutoSize = true;
            this.checkBoxPUType.Location = new System.Drawing.Point(245, 92);
            this.checkBoxPUType.Name = "checkBoxPUType";
            this.checkBoxPUType.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPUType.TabIndex = 3;
            this.checkBoxPUType.UseVisualStyleBackColor = true;
            // 
            // checkBoxPUGroup
            // 
            this.checkBoxPUGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPUGroup.AutoSize = true;
            this.checkBoxPUGroup.Location = new System.Drawing.Point(245, 62);
            this.checkBoxPUGroup.Name = "checkBoxPUGroup";
            this.checkBoxPUGroup.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPUGroup.TabIndex = 3;
            this.checkBoxPUGroup.UseVisualStyleBackColor = true;
            // 
            // checkBoxFileName
            // 
            this.checkBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxFileName.AutoSize = true;
            this.checkBoxFileName.Location = new System.Drawing.Point(245, 29);
            this.checkBoxFileName.Name = "checkBoxFileName";
            this.checkBoxFileName.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFileName.TabIndex = 3;
            this.checkBoxFileName.UseVisualStyleBackColor = true;
            // 
            // textBoxPUType
            // 
            this.textBoxPUType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPUType.Location = new System.Drawing.Point(95, 89);
            this.textBoxPUType.Name = "textBoxPUType";
            this.textBoxPUType.Size = new System.Drawing.Size(144, 21);
            this.textBoxPUType.TabIndex = 2;
            // 
            // labelPUType
            // 
            this.labelPUType.AutoSize = true;
            this.labelPUType.Location = new System.Drawing.Point(2, 94);
            this.labelPUType.Name = "labelPUType";
            this.labelPUType.Size = new System.Drawing.Size(65, 12);
            this.labelPUType.TabIndex = 1;
            this.labelPUType.Text = "设备类型：";
            // 
            // labelPUGroup
            // 
            this.labelPUGroup.AutoSize = true;
            this.labelPUGroup.Location = new System.Drawing.Point(2, 62);
            this.labelPUGroup.Name = "labelPUGroup";
            this.labelPUGroup.Size = new System.Drawing.Size(65, 12);
            this.labelPUGroup.TabIndex = 1;
            this.labelPUGroup.Text = "设备分组：";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileName.Location = new System.Drawing.Point(95, 24);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(144, 21);
            this.textBoxFileName.TabIndex = 2;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(2, 29);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(53, 12);
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "文件名：";
            // 
            // buttonAdvancedQuery
            // 
            this.buttonAdvancedQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdvancedQuery.Location = new System.Drawing.Point(31, 119);
            this.buttonAdvancedQuery.Name = "buttonAdvancedQuery";
            this.buttonAdvancedQuery.Size = new System.Drawing.Size(198, 25);
            this.buttonAdvancedQuery.TabIndex = 0;
            this.buttonAdvancedQuery.Text = "查询";
            this.buttonAdvancedQuery.UseVisualStyleBackColor = true;
            this.buttonAdvancedQuery.Click += new System.EventHandler(this.buttonAdvancedQuery_Click);
            // 
            // contextMenuStripUser
            // 
            this.contextMenuStripUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUser});
            this.contextMenuStripUser.Name = "contextMenuStripUser";
            this.contextMenuStripUser.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemUser
            // 
            this.toolStripMenuItemUser.Name = "toolStripMenuItemUser";
            this.toolStripMenuItemUser.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemUser.Text = "查询";
            this.toolStripMenuItemUser.Click += new System.EventHandler(this.toolStripMenuItemUser_Click);
            // 
            // RecordCheckControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBoxAdvancedQuery);
            this.Controls.Add(this.buttonCollapse);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl);
            this.Name = "RecordCheckControl";
            this.Size = new System.Drawing.Size(270, 492);
            this.Load += new System.EventHandler(this.RecordCheckControl_Load);
            this.contextMenuStripRemote.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageLocalRecord.ResumeLayout(false);
            this.tabPage_DeviceRecord.ResumeLayout(false);
            this.tabControlDeviceRecord.ResumeLayout(false);
            this.tabPagePU.ResumeLayout(false);
            this.tabPageUA.ResumeLayout(false);
            this.tabPage_RemoteRecord.ResumeLayout(false);
            this.tabControlRemoteRecord.ResumeLayout(false);
            this.tabPageRemotePU.ResumeLayout(false);
            this.tabPageRemoteUser.ResumeLayout(false);
            this.contextMenuStripNru.ResumeLayout(false);
            this.contextMenuStripVTDU.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxAdvancedQuery.ResumeLayout(false);
            this.groupBoxAdvancedQuery.PerformLayout();
            this.contextMenuStripUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.CheckBox checkBoxDatePeriodEnable;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TreeView treeView_DeviceRecord;
        private System.Windows.Forms.Button buttonSearchRecord;
        private System.Windows.Forms.ImageList imageListEquipmentIcon;
        private System.Windows.Forms.TabPage tabPage_DeviceRecord;
        private System.Windows.Forms.TreeView treeViewLocalRecord;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNru;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearchNru;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRemote;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRefreshRemoteList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripVTDU;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPuSeaarch;
        private System.Windows.Forms.CheckBox checkBoxFilterVideo;
        private System.Windows.Forms.CheckBox checkBoxFilterPic;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUpload;
        public System.Windows.Forms.TabPage tabPage_RemoteRecord;
        private System.Windows.Forms.TreeView treeView_RemoteRecord;
        private SelraRix.SearchTree searchTree_RecordCheck;
        private System.Windows.Forms.CheckBox checkBoxFilterGps;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPlatformSearchAll;
        private System.Windows.Forms.CheckBox checkBoxFilterAudio;
        public System.Windows.Forms.TabControl tabControl;
        public System.Windows.Forms.TabPage tabPageLocalRecord;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.GroupBox groupBoxAdvancedQuery;
        private System.Windows.Forms.Button buttonAdvancedQuery;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxPUType;
        private System.Windows.Forms.Label labelPUType;
        private System.Windows.Forms.Label labelPUGroup;
        private System.Windows.Forms.CheckBox checkBoxPUType;
        private System.Windows.Forms.CheckBox checkBoxPUGroup;
        private System.Windows.Forms.CheckBox checkBoxFileName;
        private spLoginControlLib.LoginPannel cbxPUGroup;
        private System.Windows.Forms.TabControl tabControlDeviceRecord;
        private System.Windows.Forms.TabPage tabPagePU;
        private System.Windows.Forms.TabPage tabPageUA;
        private System.Windows.Forms.TreeView treeViewUARecord;
        private System.Windows.Forms.TabControl tabControlRemoteRecord;
        private System.Windows.Forms.TabPage tabPageRemotePU;
        private System.Windows.Forms.TabPage tabPageRemoteUser;
        private System.Windows.Forms.TreeView treeViewUserRecord;
        public System.Windows.Forms.ImageList imageListGroupUser;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUser;
        private System.Windows.Forms.CheckBox checkBoxFilterLog;
    }
}
