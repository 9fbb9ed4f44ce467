namespace EvneTra
{
    partial class FormConference
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConference));
            this.buttonAddUser = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConfType = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCurrentConfName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemAttendConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateNewConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemManageConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfModeSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonConfBeginStop = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDelUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModUsrPower = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAllowListen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAllowSpeak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVolumeChange = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewConfUser = new System.Windows.Forms.ListView();
            this.columnListen = new System.Windows.Forms.ColumnHeader();
            this.columnSpeak = new System.Windows.Forms.ColumnHeader();
            this.columnOnline = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnAlias = new System.Windows.Forms.ColumnHeader();
            this.buttonRefreshConfInfo = new System.Windows.Forms.Button();
            this.contextMenuStripAttendChairConf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemApplySpeak = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModAlias = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStripAttendChairConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAddUser
            // 
            this.buttonAddUser.Enabled = false;
            this.buttonAddUser.Location = new System.Drawing.Point(12, 12);
            this.buttonAddUser.Name = "buttonAddUser";
            this.buttonAddUser.Size = new System.Drawing.Size(82, 23);
            this.buttonAddUser.TabIndex = 0;
            this.buttonAddUser.Text = "添加用户...";
            this.buttonAddUser.UseVisualStyleBackColor = true;
            this.buttonAddUser.Click += new System.EventHandler(this.buttonAddUser_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户列表：";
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
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConfType,
            this.toolStripStatusLabelCurrentConfName,
            this.toolStripDropDownButton1});
            this.statusStrip.Location = new System.Drawing.Point(0, 439);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(316, 23);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelConfType
            // 
            this.toolStripStatusLabelConfType.Name = "toolStripStatusLabelConfType";
            this.toolStripStatusLabelConfType.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabelCurrentConfName
            // 
            this.toolStripStatusLabelCurrentConfName.Name = "toolStripStatusLabelCurrentConfName";
            this.toolStripStatusLabelCurrentConfName.Size = new System.Drawing.Size(232, 18);
            this.toolStripStatusLabelCurrentConfName.Spring = true;
            this.toolStripStatusLabelCurrentConfName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAttendConf,
            this.toolStripMenuItemCreateNewConf,
            this.toolStripMenuItemManageConf,
            this.toolStripMenuItemConfModeSwitch});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(69, 21);
            this.toolStripDropDownButton1.Text = "会议管理";
            // 
            // toolStripMenuItemAttendConf
            // 
            this.toolStripMenuItemAttendConf.Name = "toolStripMenuItemAttendConf";
            this.toolStripMenuItemAttendConf.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemAttendConf.Text = "加入会议";
            this.toolStripMenuItemAttendConf.Click += new System.EventHandler(this.toolStripMenuItemAttendConf_Click);
            // 
            // toolStripMenuItemCreateNewConf
            // 
            this.toolStripMenuItemCreateNewConf.Name = "toolStripMenuItemCreateNewConf";
            this.toolStripMenuItemCreateNewConf.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemCreateNewConf.Text = "创建会议";
            this.toolStripMenuItemCreateNewConf.Click += new System.EventHandler(this.toolStripMenuItemCreateNewConf_Click);
            // 
            // toolStripMenuItemManageConf
            // 
            this.toolStripMenuItemManageConf.Name = "toolStripMenuItemManageConf";
            this.toolStripMenuItemManageConf.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemManageConf.Text = "管理当前会议";
            this.toolStripMenuItemManageConf.Click += new System.EventHandler(this.toolStripMenuItemManageConf_Click);
            // 
            // toolStripMenuItemConfModeSwitch
            // 
            this.toolStripMenuItemConfModeSwitch.Name = "toolStripMenuItemConfModeSwitch";
            this.toolStripMenuItemConfModeSwitch.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemConfModeSwitch.Text = "更改会议类型";
            this.toolStripMenuItemConfModeSwitch.Click += new System.EventHandler(this.toolStripMenuItemConfModeSwitch_Click);
            // 
            // buttonConfBeginStop
            // 
            this.buttonConfBeginStop.Enabled = false;
            this.buttonConfBeginStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonConfBeginStop.Location = new System.Drawing.Point(100, 12);
            this.buttonConfBeginStop.Name = "buttonConfBeginStop";
            this.buttonConfBeginStop.Size = new System.Drawing.Size(75, 23);
            this.buttonConfBeginStop.TabIndex = 5;
            this.buttonConfBeginStop.Text = "开始会议";
            this.buttonConfBeginStop.UseVisualStyleBackColor = true;
            this.buttonConfBeginStop.Click += new System.EventHandler(this.buttonConfBeginStop_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDelUser,
            this.toolStripMenuItemModUsrPower,
            this.toolStripMenuItemAllowListen,
            this.toolStripMenuItemAllowSpeak,
            this.toolStripMenuItemVolumeChange});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(134, 114);
            // 
            // toolStripMenuItemDelUser
            // 
            this.toolStripMenuItemDelUser.Name = "toolStripMenuItemDelUser";
            this.toolStripMenuItemDelUser.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemDelUser.Text = "删除用户";
            this.toolStripMenuItemDelUser.Click += new System.EventHandler(this.toolStripMenuItemDelUser_Click);
            // 
            // toolStripMenuItemModUsrPower
            // 
            this.toolStripMenuItemModUsrPower.Name = "toolStripMenuItemModUsrPower";
            this.toolStripMenuItemModUsrPower.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemModUsrPower.Text = "修改用户...";
            this.toolStripMenuItemModUsrPower.Click += new System.EventHandler(this.toolStripMenuItemModUsrPower_Click);
            // 
            // toolStripMenuItemAllowListen
            // 
            this.toolStripMenuItemAllowListen.Checked = true;
            this.toolStripMenuItemAllowListen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemAllowListen.Name = "toolStripMenuItemAllowListen";
            this.toolStripMenuItemAllowListen.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemAllowListen.Text = "允许听讲";
            this.toolStripMenuItemAllowListen.Click += new System.EventHandler(this.toolStripMenuItemAllowListen_Click);
            // 
            // toolStripMenuItemAllowSpeak
            // 
            this.toolStripMenuItemAllowSpeak.Checked = true;
            this.toolStripMenuItemAllowSpeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemAllowSpeak.Name = "toolStripMenuItemAllowSpeak";
            this.toolStripMenuItemAllowSpeak.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemAllowSpeak.Text = "允许发言";
            this.toolStripMenuItemAllowSpeak.Click += new System.EventHandler(this.toolStripMenuItemAllowSpeak_Click);
            // 
            // toolStripMenuItemVolumeChange
            // 
            this.toolStripMenuItemVolumeChange.Name = "toolStripMenuItemVolumeChange";
            this.toolStripMenuItemVolumeChange.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemVolumeChange.Text = "调整音量...";
            this.toolStripMenuItemVolumeChange.Click += new System.EventHandler(this.toolStripMenuItemVolumeChange_Click);
            // 
            // listViewConfUser
            // 
            this.listViewConfUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewConfUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnListen,
            this.columnSpeak,
            this.columnOnline,
            this.columnName,
            this.columnAlias});
            this.listViewConfUser.FullRowSelect = true;
            this.listViewConfUser.GridLines = true;
            this.listViewConfUser.Location = new System.Drawing.Point(12, 53);
            this.listViewConfUser.MultiSelect = false;
            this.listViewConfUser.Name = "listViewConfUser";
            this.listViewConfUser.OwnerDraw = true;
            this.listViewConfUser.Size = new System.Drawing.Size(292, 383);
            this.listViewConfUser.TabIndex = 6;
            this.listViewConfUser.UseCompatibleStateImageBehavior = false;
            this.listViewConfUser.View = System.Windows.Forms.View.Details;
            this.listViewConfUser.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewConfUser_DrawColumnHeader);
            this.listViewConfUser.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewConfUser_DrawSubItem);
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
            this.columnName.Width = 62;
            // 
            // columnAlias
            // 
            this.columnAlias.Text = "用户别名";
            this.columnAlias.Width = 89;
            // 
            // buttonRefreshConfInfo
            // 
            this.buttonRefreshConfInfo.Location = new System.Drawing.Point(181, 12);
            this.buttonRefreshConfInfo.Name = "buttonRefreshConfInfo";
            this.buttonRefreshConfInfo.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshConfInfo.TabIndex = 7;
            this.buttonRefreshConfInfo.Text = "刷新";
            this.buttonRefreshConfInfo.UseVisualStyleBackColor = true;
            this.buttonRefreshConfInfo.Click += new System.EventHandler(this.buttonRefreshConfInfo_Click);
            // 
            // contextMenuStripAttendChairConf
            // 
            this.contextMenuStripAttendChairConf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemApplySpeak,
            this.toolStripMenuItemModAlias});
            this.contextMenuStripAttendChairConf.Name = "contextMenuStripAttendChairConf";
            this.contextMenuStripAttendChairConf.Size = new System.Drawing.Size(158, 48);
            // 
            // toolStripMenuItemApplySpeak
            // 
            this.toolStripMenuItemApplySpeak.Name = "toolStripMenuItemApplySpeak";
            this.toolStripMenuItemApplySpeak.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemApplySpeak.Text = "申请发言";
            this.toolStripMenuItemApplySpeak.Click += new System.EventHandler(this.toolStripMenuItemApplySpeak_Click);
            // 
            // toolStripMenuItemModAlias
            // 
            this.toolStripMenuItemModAlias.Name = "toolStripMenuItemModAlias";
            this.toolStripMenuItemModAlias.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemModAlias.Text = "修改用户别名...";
            this.toolStripMenuItemModAlias.Click += new System.EventHandler(this.toolStripMenuItemModAlias_Click);
            // 
            // FormConference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 462);
            this.Controls.Add(this.buttonRefreshConfInfo);
            this.Controls.Add(this.listViewConfUser);
            this.Controls.Add(this.buttonConfBeginStop);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAddUser);
            this.MinimumSize = new System.Drawing.Size(332, 300);
            this.Name = "FormConference";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "多人会议";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConference_FormClosing);
            this.Load += new System.EventHandler(this.FormConference_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStripAttendChairConf.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonAddUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConfType;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCurrentConfName;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAttendConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateNewConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemManageConf;
        private System.Windows.Forms.Button buttonConfBeginStop;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAllowSpeak;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAllowListen;
        private System.Windows.Forms.ListView listViewConfUser;
        private System.Windows.Forms.ColumnHeader columnListen;
        private System.Windows.Forms.ColumnHeader columnSpeak;
        private System.Windows.Forms.ColumnHeader columnOnline;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.Button buttonRefreshConfInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfModeSwitch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVolumeChange;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttendChairConf;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemApplySpeak;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModUsrPower;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModAlias;
        private System.Windows.Forms.ColumnHeader columnAlias;
    }
}
