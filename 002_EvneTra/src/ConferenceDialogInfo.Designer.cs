namespace EvneTra
{
    partial class ConferenceDialogInfo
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

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceDialogInfo));
            this.labelMembers = new System.Windows.Forms.Label();
            this.listViewConfUser = new EvneTra.ConferenceDialogInfo.DoubleBufferListView();
            this.columnListen = new System.Windows.Forms.ColumnHeader();
            this.columnSpeak = new System.Windows.Forms.ColumnHeader();
            this.columnOnline = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnAlias = new System.Windows.Forms.ColumnHeader();
            this.columnDepartment = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDelUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModUsrPower = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAllowListen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAllowSpeak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInviteSpeak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDefaultConf2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVolumeChange = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIInviteJoinOrShiftOutConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSendP2PMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowUserInfo2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowPUInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripAttendChairConf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemApplySpeak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModAlias = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDefaultConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowUserInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStripAddNewPart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemInvite = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonInvite = new System.Windows.Forms.Button();
            this.buttonStartEndLaunchConference = new System.Windows.Forms.Button();
            this.toolStripToolMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStartEndLaunchConference = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRinging = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInvite = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInviteYourself = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMonitor = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewConfUser = new System.Windows.Forms.DataGridView();
            this.ColOnline = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColListen = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColSpeak = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripColHeaderDisplay = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemColName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemColAlias = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemColDepartment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStripAttendChairConf.SuspendLayout();
            this.contextMenuStripAddNewPart.SuspendLayout();
            this.toolStripToolMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfUser)).BeginInit();
            this.contextMenuStripColHeaderDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMembers
            // 
            this.labelMembers.Location = new System.Drawing.Point(0xB, 300);
            this.labelMembers.Name = "labelMembers";
            this.labelMembers.Size = new System.Drawing.Size(0x5d, 0x12);
            this.labelMembers.TabIndex = 3;
            this.labelMembers.Text = "用户列表";
            // 
            // listViewConfUser
            // 
            this.listViewConfUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.listViewConfUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnListen,
            this.columnSpeak,
            this.columnOnline,
            this.columnName,
            this.columnAlias,
            this.columnDepartment});
            this.listViewConfUser.FullRowSelect = true;
            this.listViewConfUser.GridLines = true;
            this.listViewConfUser.HideSelection = false;
            this.listViewConfUser.Location = new System.Drawing.Point(3, 0x142);
            this.listViewConfUser.MultiSelect = false;
            this.listViewConfUser.Name = "listViewConfUser";
            this.listViewConfUser.OwnerDraw = true;
            this.listViewConfUser.Size = new System.Drawing.Size(0x120, 0x11e);
            this.listViewConfUser.TabIndex = 7;
            this.listViewConfUser.UseCompatibleStateImageBehavior = false;
            this.listViewConfUser.View = System.Windows.Forms.View.Details;
            this.listViewConfUser.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listViewConfUser_ColumnWidthChanged);
            this.listViewConfUser.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewConfUser_DrawColumnHeader);
            this.listViewConfUser.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewConfUser_DrawSubItem);
            this.listViewConfUser.DoubleClick += new System.EventHandler(this.listViewConfUser_DoubleClick);
            this.listViewConfUser.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listviewConfUser_MouseUp);
            // 
            // columnListen
            // 
            this.columnListen.Text = "";
            this.columnListen.Width = 18;
            // 
            // columnSpeak
            // 
            this.columnSpeak.Text = "";
            this.columnSpeak.Width = 18;
            // 
            // columnOnline
            // 
            this.columnOnline.Text = "";
            this.columnOnline.Width = 18;
            // 
            // columnName
            // 
            this.columnName.Text = "用户名";
            this.columnName.Width = 80;
            // 
            // columnAlias
            // 
            this.columnAlias.Text = "用户别名";
            this.columnAlias.Width = 50;
            // 
            // columnDepartment
            // 
            this.columnDepartment.Text = "部门";
            this.columnDepartment.Width = 100;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageList.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageList.Images.SetKeyName(2, "AudioInOffline.png");
            this.imageList.Images.SetKeyName(3, "AudioInOnline.png");
            this.imageList.Images.SetKeyName(4, "AudioOutOffline.png");
            this.imageList.Images.SetKeyName(5, "AudioOutOnline.png");
            this.imageList.Images.SetKeyName(6, "ConfAdmin.png");
            this.imageList.Images.SetKeyName(7, "ConfCreater.png");
            this.imageList.Images.SetKeyName(8, "ConfListener.png");
            this.imageList.Images.SetKeyName(9, "ConfSpeaker.png");
            this.imageList.Images.SetKeyName(10, "ConfStop.png");
            this.imageList.Images.SetKeyName(11, "ConfAdminOffline.png");
            this.imageList.Images.SetKeyName(12, "ConfCreaterOffline.png");
            this.imageList.Images.SetKeyName(13, "ConfListenerOffline.png");
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDelUser,
            this.toolStripMenuItemModUsrPower,
            this.toolStripMenuItemAllowListen,
            this.toolStripMenuItemAllowSpeak,
            this.toolStripMenuItemInviteSpeak,
            this.toolStripMenuItemDefaultConf2,
            this.toolStripMenuItemVolumeChange,
            this.TSMIInviteJoinOrShiftOutConf,
            this.toolStripMenuItemSendP2PMsg,
            this.toolStripMenuItemShowUserInfo2,
            this.toolStripMenuItemShowPUInfo});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(0xb5, 268);
            // 
            // toolStripMenuItemDelUser
            // 
            this.toolStripMenuItemDelUser.Name = "toolStripMenuItemDelUser";
            this.toolStripMenuItemDelUser.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemDelUser.Text = "删除用户";
            this.toolStripMenuItemDelUser.Click += new System.EventHandler(this.toolStripMenuItemDelUser_Click);
            // 
            // toolStripMenuItemModUsrPower
            // 
            this.toolStripMenuItemModUsrPower.Name = "toolStripMenuItemModUsrPower";
            this.toolStripMenuItemModUsrPower.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemModUsrPower.Text = "修改用户...";
            this.toolStripMenuItemModUsrPower.Click += new System.EventHandler(this.toolStripMenuItemModUsrPower_Click);
            // 
            // toolStripMenuItemAllowListen
            // 
            this.toolStripMenuItemAllowListen.Checked = true;
            this.toolStripMenuItemAllowListen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemAllowListen.Name = "toolStripMenuItemAllowListen";
            this.toolStripMenuItemAllowListen.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemAllowListen.Text = "允许听";
            this.toolStripMenuItemAllowListen.Click += new System.EventHandler(this.toolStripMenuItemAllowListen_Click);
            // 
            // toolStripMenuItemAllowSpeak
            // 
            this.toolStripMenuItemAllowSpeak.Checked = true;
            this.toolStripMenuItemAllowSpeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemAllowSpeak.Name = "toolStripMenuItemAllowSpeak";
            this.toolStripMenuItemAllowSpeak.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemAllowSpeak.Text = "允许发言";
            this.toolStripMenuItemAllowSpeak.Click += new System.EventHandler(this.toolStripMenuItemAllowSpeak_Click);
            // 
            // toolStripMenuItemInviteSpeak
            // 
            this.toolStripMenuItemInviteSpeak.Checked = true;
            this.toolStripMenuItemInviteSpeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemInviteSpeak.Name = "toolStripMenuItemInviteSpeak";
            this.toolStripMenuItemInviteSpeak.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemInviteSpeak.Text = "点名发言";
            this.toolStripMenuItemInviteSpeak.Click += new System.EventHandler(this.toolStripMenuItemInviteSpeak_Click);
            // 
            // toolStripMenuItemDefaultConf2
            // 
            this.toolStripMenuItemDefaultConf2.Name = "toolStripMenuItemDefaultConf2";
            this.toolStripMenuItemDefaultConf2.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemDefaultConf2.Text = "默认会议";
            this.toolStripMenuItemDefaultConf2.Click += new System.EventHandler(this.toolStripMenuItemDefaultConf2_Click);
            // 
            // toolStripMenuItemVolumeChange
            // 
            this.toolStripMenuItemVolumeChange.Name = "toolStripMenuItemVolumeChange";
            this.toolStripMenuItemVolumeChange.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemVolumeChange.Text = "调整音量...";
            this.toolStripMenuItemVolumeChange.Click += new System.EventHandler(this.toolStripMenuItemVolumeChange_Click);
            // 
            // TSMIInviteJoinOrShiftOutConf
            // 
            this.TSMIInviteJoinOrShiftOutConf.Name = "TSMIInviteJoinOrShiftOutConf";
            this.TSMIInviteJoinOrShiftOutConf.Size = new System.Drawing.Size(180, 0x16);
            this.TSMIInviteJoinOrShiftOutConf.Text = "邀请加入会议";
            this.TSMIInviteJoinOrShiftOutConf.Click += new System.EventHandler(this.TSMIInviteJoinOrShiftOutConf_Click);
            // 
            // toolStripMenuItemSendP2PMsg
            // 
            this.toolStripMenuItemSendP2PMsg.Name = "toolStripMenuItemSendP2PMsg";
            this.toolStripMenuItemSendP2PMsg.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemSendP2PMsg.Text = "发送点对点消息";
            this.toolStripMenuItemSendP2PMsg.Click += new System.EventHandler(this.toolStripMenuItemSendP2PMsg_Click);
            // 
            // toolStripMenuItemShowUserInfo2
            // 
            this.toolStripMenuItemShowUserInfo2.Name = "toolStripMenuItemShowUserInfo2";
            this.toolStripMenuItemShowUserInfo2.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemShowUserInfo2.Text = "查看用户信息";
            this.toolStripMenuItemShowUserInfo2.Click += new System.EventHandler(this.toolStripMenuItemShowUserInfo2_Click);
            // 
            // toolStripMenuItemShowPUInfo
            // 
            this.toolStripMenuItemShowPUInfo.Name = "toolStripMenuItemShowPUInfo";
            this.toolStripMenuItemShowPUInfo.Size = new System.Drawing.Size(180, 0x16);
            this.toolStripMenuItemShowPUInfo.Text = "查看设备信息";
            this.toolStripMenuItemShowPUInfo.Click += new System.EventHandler(this.toolStripMenuItemShowPUInfo_Click);
            // 
            // contextMenuStripAttendChairConf
            // 
            this.contextMenuStripAttendChairConf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemApplySpeak,
            this.toolStripMenuItemModAlias,
            this.toolStripMenuItemDefaultConf,
            this.toolStripMenuItemShowUserInfo});
            this.contextMenuStripAttendChairConf.Name = "contextMenuStripAttendChairConf";
            this.contextMenuStripAttendChairConf.Size = new System.Drawing.Size(158, 0x5c);
            // 
            // toolStripMenuItemApplySpeak
            // 
            this.toolStripMenuItemApplySpeak.Name = "toolStripMenuItemApplySpeak";
            this.toolStripMenuItemApplySpeak.Size = new System.Drawing.Size(0x9d, 0x16);
            this.toolStripMenuItemApplySpeak.Text = "申请发言";
            this.toolStripMenuItemApplySpeak.Visible = false;
            this.toolStripMenuItemApplySpeak.Click += new System.EventHandler(this.toolStripMenuItemApplySpeak_Click);
            // 
            // toolStripMenuItemModAlias
            // 
            this.toolStripMenuItemModAlias.Name = "toolStripMenuItemModAlias";
            this.toolStripMenuItemModAlias.Size = new System.Drawing.Size(0x9d, 0x16);
            this.toolStripMenuItemModAlias.Text = "修改用户别名...";
            this.toolStripMenuItemModAlias.Click += new System.EventHandler(this.toolStripMenuItemModAlias_Click);
            // 
            // toolStripMenuItemDefaultConf
            // 
            this.toolStripMenuItemDefaultConf.Name = "toolStripMenuItemDefaultConf";
            this.toolStripMenuItemDefaultConf.Size = new System.Drawing.Size(0x9d, 0x16);
            this.toolStripMenuItemDefaultConf.Text = "默认会议";
            this.toolStripMenuItemDefaultConf.Click += new System.EventHandler(this.toolStripMenuItemDefaultConf_Click);
            // 
            // toolStripMenuItemShowUserInfo
            // 
            this.toolStripMenuItemShowUserInfo.Name = "toolStripMenuItemShowUserInfo";
            this.toolStripMenuItemShowUserInfo.Size = new System.Drawing.Size(0x9d, 0x16);
            this.toolStripMenuItemShowUserInfo.Text = "查看用户信息";
            this.toolStripMenuItemShowUserInfo.Click += new System.EventHandler(this.toolStripMenuItemShowUserInfo_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x120, 0x116);
            this.panel1.TabIndex = 8;
            // 
            // contextMenuStripAddNewPart
            // 
            this.contextMenuStripAddNewPart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemInvite});
            this.contextMenuStripAddNewPart.Name = "contextMenuStripAddNewPart";
            this.contextMenuStripAddNewPart.Size = new System.Drawing.Size(0x7d, 0x1a);
            // 
            // ToolStripMenuItemInvite
            // 
            this.ToolStripMenuItemInvite.Name = "ToolStripMenuItemInvite";
            this.ToolStripMenuItemInvite.Size = new System.Drawing.Size(0x7c, 0x16);
            this.ToolStripMenuItemInvite.Text = "邀请成员";
            this.ToolStripMenuItemInvite.Click += new System.EventHandler(this.ToolStripMenuItemInvite_Click);
            // 
            // buttonInvite
            // 
            this.buttonInvite.Location = new System.Drawing.Point(0x110, 0x11e);
            this.buttonInvite.Name = "buttonInvite";
            this.buttonInvite.Size = new System.Drawing.Size(0, 0);
            this.buttonInvite.TabIndex = 9;
            this.buttonInvite.Text = "邀请成员";
            this.buttonInvite.UseVisualStyleBackColor = true;
            this.buttonInvite.Visible = false;
            this.buttonInvite.Click += new System.EventHandler(this.buttonInvite_Click);
            // 
            // buttonStartEndLaunchConference
            // 
            this.buttonStartEndLaunchConference.Location = new System.Drawing.Point(0xf9, 0x11e);
            this.buttonStartEndLaunchConference.Name = "buttonStartEndLaunchConference";
            this.buttonStartEndLaunchConference.Size = new System.Drawing.Size(0, 0);
            this.buttonStartEndLaunchConference.TabIndex = 18;
            this.buttonStartEndLaunchConference.Text = "开始会议";
            this.buttonStartEndLaunchConference.UseVisualStyleBackColor = true;
            this.buttonStartEndLaunchConference.Visible = false;
            this.buttonStartEndLaunchConference.Click += new System.EventHandler(this.buttonStartEndLaunchConference_Click);
            // 
            // toolStripToolMenu
            // 
            this.toolStripToolMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripToolMenu.AutoSize = false;
            this.toolStripToolMenu.BackColor = System.Drawing.Color.Transparent;
            this.toolStripToolMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripToolMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolMenu.ImageScalingSize = new System.Drawing.Size(0x20, 0x20);
            this.toolStripToolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStartEndLaunchConference,
            this.toolStripButtonRinging,
            this.toolStripButtonInvite,
            this.toolStripButtonInviteYourself,
            this.toolStripButtonMonitor});
            this.toolStripToolMenu.Location = new System.Drawing.Point(0x76, 0x11b);
            this.toolStripToolMenu.Name = "toolStripToolMenu";
            this.toolStripToolMenu.Size = new System.Drawing.Size(168, 0x20);
            this.toolStripToolMenu.TabIndex = 19;
            this.toolStripToolMenu.Text = "toolStrip1";
            // 
            // toolStripButtonStartEndLaunchConference
            // 
            this.toolStripButtonStartEndLaunchConference.AutoSize = false;
            this.toolStripButtonStartEndLaunchConference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStartEndLaunchConference.Image = global::EvneTra.Properties.Resources.startConference;
            this.toolStripButtonStartEndLaunchConference.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStartEndLaunchConference.Name = "toolStripButtonStartEndLaunchConference";
            this.toolStripButtonStartEndLaunchConference.Size = new System.Drawing.Size(0x1a, 0x1a);
            this.toolStripButtonStartEndLaunchConference.Text = "开始会议";
            this.toolStripButtonStartEndLaunchConference.Click += new System.EventHandler(this.toolStripButtonStartEndLaunchConference_Click);
            // 
            // toolStripButtonRinging
            // 
            this.toolStripButtonRinging.AutoSize = false;
            this.toolStripButtonRinging.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRinging.Image = global::EvneTra.Properties.Resources.Ringing;
            this.toolStripButtonRinging.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRinging.Name = "toolStripButtonRinging";
            this.toolStripButtonRinging.Size = new System.Drawing.Size(0x1a, 0x1a);
            this.toolStripButtonRinging.Text = "发起振铃提醒";
            this.toolStripButtonRinging.Click += new System.EventHandler(this.toolStripButtonRinging_Click);
            // 
            // toolStripButtonInvite
            // 
            this.toolStripButtonInvite.AutoSize = false;
            this.toolStripButtonInvite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInvite.Image = global::EvneTra.Properties.Resources.Invite;
            this.toolStripButtonInvite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInvite.Name = "toolStripButtonInvite";
            this.toolStripButtonInvite.Size = new System.Drawing.Size(0x1a, 0x1a);
            this.toolStripButtonInvite.Text = "邀请成员";
            this.toolStripButtonInvite.Click += new System.EventHandler(this.toolStripButtonInvite_Click);
            // 
            // toolStripButtonInviteYourself
            // 
            this.toolStripButtonInviteYourself.AutoSize = false;
            this.toolStripButtonInviteYourself.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInviteYourself.Image = global::EvneTra.Properties.Resources.InviteYourself;
            this.toolStripButtonInviteYourself.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInviteYourself.Name = "toolStripButtonInviteYourself";
            this.toolStripButtonInviteYourself.Size = new System.Drawing.Size(0x1a, 0x1a);
            this.toolStripButtonInviteYourself.Text = "邀请自己";
            this.toolStripButtonInviteYourself.Visible = false;
            this.toolStripButtonInviteYourself.Click += new System.EventHandler(this.toolStripButtonInviteYourself_Click);
            // 
            // toolStripButtonMonitor
            // 
            this.toolStripButtonMonitor.AutoSize = false;
            this.toolStripButtonMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMonitor.Image = global::EvneTra.Properties.Resources.monitor;
            this.toolStripButtonMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMonitor.Name = "toolStripButtonMonitor";
            this.toolStripButtonMonitor.Size = new System.Drawing.Size(0x1a, 0x1a);
            this.toolStripButtonMonitor.Text = "监听";
            this.toolStripButtonMonitor.Visible = false;
            // 
            // dataGridViewConfUser
            // 
            this.dataGridViewConfUser.AllowUserToAddRows = false;
            this.dataGridViewConfUser.AllowUserToDeleteRows = false;
            this.dataGridViewConfUser.AllowUserToOrderColumns = true;
            this.dataGridViewConfUser.AllowUserToResizeRows = false;
            this.dataGridViewConfUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewConfUser.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewConfUser.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewConfUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConfUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOnline,
            this.ColListen,
            this.ColSpeak,
            this.ColName,
            this.ColAlias,
            this.ColDepartment});
            this.dataGridViewConfUser.Location = new System.Drawing.Point(3, 0x13b);
            this.dataGridViewConfUser.MultiSelect = false;
            this.dataGridViewConfUser.Name = "dataGridViewConfUser";
            this.dataGridViewConfUser.ReadOnly = true;
            this.dataGridViewConfUser.RowHeadersVisible = false;
            this.dataGridViewConfUser.RowTemplate.Height = 0x17;
            this.dataGridViewConfUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewConfUser.Size = new System.Drawing.Size(0, 0);
            this.dataGridViewConfUser.TabIndex = 20;
            this.dataGridViewConfUser.Visible = false;
            // 
            // ColOnline
            // 
            this.ColOnline.HeaderText = "";
            this.ColOnline.Name = "ColOnline";
            this.ColOnline.ReadOnly = true;
            this.ColOnline.Width = 18;
            // 
            // ColListen
            // 
            this.ColListen.HeaderText = "";
            this.ColListen.Name = "ColListen";
            this.ColListen.ReadOnly = true;
            this.ColListen.Width = 18;
            // 
            // ColSpeak
            // 
            this.ColSpeak.HeaderText = "";
            this.ColSpeak.Name = "ColSpeak";
            this.ColSpeak.ReadOnly = true;
            this.ColSpeak.Width = 18;
            // 
            // ColName
            // 
            this.ColName.HeaderText = "用户名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            // 
            // ColAlias
            // 
            this.ColAlias.HeaderText = "用户别名";
            this.ColAlias.Name = "ColAlias";
            this.ColAlias.ReadOnly = true;
            this.ColAlias.Width = 60;
            // 
            // ColDepartment
            // 
            this.ColDepartment.HeaderText = "部门";
            this.ColDepartment.Name = "ColDepartment";
            this.ColDepartment.ReadOnly = true;
            this.ColDepartment.Width = 80;
            // 
            // contextMenuStripColHeaderDisplay
            // 
            this.contextMenuStripColHeaderDisplay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemColName,
            this.toolStripMenuItemColAlias,
            this.toolStripMenuItemColDepartment});
            this.contextMenuStripColHeaderDisplay.Name = "contextMenuStripColHeaderDisplay";
            this.contextMenuStripColHeaderDisplay.Size = new System.Drawing.Size(0x7d, 70);
            // 
            // toolStripMenuItemColName
            // 
            this.toolStripMenuItemColName.Name = "toolStripMenuItemColName";
            this.toolStripMenuItemColName.Size = new System.Drawing.Size(0x7c, 0x16);
            this.toolStripMenuItemColName.Text = "用户名";
            // 
            // toolStripMenuItemColAlias
            // 
            this.toolStripMenuItemColAlias.Name = "toolStripMenuItemColAlias";
            this.toolStripMenuItemColAlias.Size = new System.Drawing.Size(0x7c, 0x16);
            this.toolStripMenuItemColAlias.Text = "用户别名";
            // 
            // toolStripMenuItemColDepartment
            // 
            this.toolStripMenuItemColDepartment.Name = "toolStripMenuItemColDepartment";
            this.toolStripMenuItemColDepartment.Size = new System.Drawing.Size(0x7c, 0x16);
            this.toolStripMenuItemColDepartment.Text = "部门";
            // 
            // ConferenceDialogInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dataGridViewConfUser);
            this.Controls.Add(this.toolStripToolMenu);
            this.Controls.Add(this.buttonStartEndLaunchConference);
            this.Controls.Add(this.buttonInvite);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listViewConfUser);
            this.Controls.Add(this.labelMembers);
            this.Name = "ConferenceDialogInfo";
            this.Size = new System.Drawing.Size(0x126, 610);
            this.Load += new System.EventHandler(this.ConferenceDialogInfo_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStripAttendChairConf.ResumeLayout(false);
            this.contextMenuStripAddNewPart.ResumeLayout(false);
            this.toolStripToolMenu.ResumeLayout(false);
            this.toolStripToolMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfUser)).EndInit();
            this.contextMenuStripColHeaderDisplay.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 控件变量

        private System.Windows.Forms.Label labelMembers;
        private DoubleBufferListView listViewConfUser;
        private System.Windows.Forms.ColumnHeader columnListen;
        private System.Windows.Forms.ColumnHeader columnSpeak;
        private System.Windows.Forms.ColumnHeader columnOnline;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnAlias;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModUsrPower;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAllowListen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInviteSpeak;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVolumeChange;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttendChairConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemApplySpeak;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModAlias;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAddNewPart;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemInvite;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAllowSpeak;
        private System.Windows.Forms.Button buttonInvite;
       
        private System.Windows.Forms.Button buttonStartEndLaunchConference;
        private System.Windows.Forms.ToolStrip toolStripToolMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonStartEndLaunchConference;
        private System.Windows.Forms.ToolStripButton toolStripButtonInvite;
        private System.Windows.Forms.ToolStripButton toolStripButtonInviteYourself;
        private System.Windows.Forms.ToolStripButton toolStripButtonMonitor;
       
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowUserInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowUserInfo2;
       
        private System.Windows.Forms.ColumnHeader columnDepartment;
        private System.Windows.Forms.DataGridView dataGridViewConfUser;
        private System.Windows.Forms.DataGridViewImageColumn ColOnline;
        private System.Windows.Forms.DataGridViewImageColumn ColListen;
        private System.Windows.Forms.DataGridViewImageColumn ColSpeak;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlias;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDepartment;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripColHeaderDisplay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemColName;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemColAlias;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemColDepartment;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowPUInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDefaultConf2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDefaultConf;

        private System.Windows.Forms.ToolStripMenuItem TSMIInviteJoinOrShiftOutConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSendP2PMsg;
		private System.Windows.Forms.ToolStripButton toolStripButtonRinging;
        private System.Windows.Forms.ToolTip toolTip1;
        #endregion
    }
}
