namespace EvneTra
{
    partial class FormManageConference
    {
        private const int innormalHeight = 42;
        private const int normalHeight = 245;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageConference));
            this.buttonDeleteConference = new System.Windows.Forms.Button();
            this.buttonStartEndLaunchConference = new System.Windows.Forms.Button();
            this.btnSwitchListInfo = new System.Windows.Forms.Button();
            this.buttonApplyInfoSetting = new System.Windows.Forms.Button();
            this.textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.labelConferenceName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tNumEditBoxConfName = new System.Windows.Forms.TextBox();
            this.radioButtonAttendConfFree = new System.Windows.Forms.RadioButton();
            this.radioButtonAttendConfInvite = new System.Windows.Forms.RadioButton();
            this.groupBoxConferenceConfig = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonAttendConfPsw = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxConferenceAutoAtart = new System.Windows.Forms.CheckBox();
            this.radioButtonApplyAutoAgree = new System.Windows.Forms.CheckBox();
            this.radioButtonHostConference = new System.Windows.Forms.RadioButton();
            this.radioButtonDiscussion = new System.Windows.Forms.RadioButton();
            this.labelUserList = new System.Windows.Forms.Label();
            this.treeView_ConfManage = new System.Windows.Forms.TreeView();
            this.listViewConfUser = new System.Windows.Forms.ListView();
            this.columnOnline = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnAlias = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.groupBoxConferenceConfig.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDeleteConference
            // 
            this.buttonDeleteConference.Location = new System.Drawing.Point(283, 13);
            this.buttonDeleteConference.Name = "buttonDeleteConference";
            this.buttonDeleteConference.Size = new System.Drawing.Size(62, 23);
            this.buttonDeleteConference.TabIndex = 18;
            this.buttonDeleteConference.Text = "删除会议";
            this.buttonDeleteConference.UseVisualStyleBackColor = true;
            this.buttonDeleteConference.Click += new System.EventHandler(this.buttonDeleteConference_Click);
            // 
            // buttonStartEndLaunchConference
            // 
            this.buttonStartEndLaunchConference.Location = new System.Drawing.Point(38, 248);
            this.buttonStartEndLaunchConference.Name = "buttonStartEndLaunchConference";
            this.buttonStartEndLaunchConference.Size = new System.Drawing.Size(75, 23);
            this.buttonStartEndLaunchConference.TabIndex = 17;
            this.buttonStartEndLaunchConference.Text = "开始会议";
            this.buttonStartEndLaunchConference.UseVisualStyleBackColor = true;
            this.buttonStartEndLaunchConference.Visible = false;
            this.buttonStartEndLaunchConference.Click += new System.EventHandler(this.buttonStartEndLaunchConference_Click);
            // 
            // btnSwitchListInfo
            // 
            this.btnSwitchListInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchListInfo.Location = new System.Drawing.Point(258, 13);
            this.btnSwitchListInfo.Name = "btnSwitchListInfo";
            this.btnSwitchListInfo.Size = new System.Drawing.Size(22, 23);
            this.btnSwitchListInfo.TabIndex = 15;
            this.btnSwitchListInfo.Text = "▾";
            this.btnSwitchListInfo.UseVisualStyleBackColor = true;
            this.btnSwitchListInfo.Click += new System.EventHandler(this.btnSwitchListInfo_Click);
            // 
            // buttonApplyInfoSetting
            // 
            this.buttonApplyInfoSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyInfoSetting.Location = new System.Drawing.Point(240, 248);
            this.buttonApplyInfoSetting.Name = "buttonApplyInfoSetting";
            this.buttonApplyInfoSetting.Size = new System.Drawing.Size(59, 23);
            this.buttonApplyInfoSetting.TabIndex = 12;
            this.buttonApplyInfoSetting.Text = "应用";
            this.buttonApplyInfoSetting.UseVisualStyleBackColor = true;
            this.buttonApplyInfoSetting.Visible = false;
            this.buttonApplyInfoSetting.Click += new System.EventHandler(this.buttonApplyInfoSetting_Click);
            // 
            // textBoxPasswordConfirm
            // 
            this.textBoxPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPasswordConfirm.Location = new System.Drawing.Point(79, 91);
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.PasswordChar = '*';
            this.textBoxPasswordConfirm.Size = new System.Drawing.Size(197, 21);
            this.textBoxPasswordConfirm.TabIndex = 12;
            // 
            // labelConferenceName
            // 
            this.labelConferenceName.AutoSize = true;
            this.labelConferenceName.Location = new System.Drawing.Point(18, 19);
            this.labelConferenceName.Name = "labelConferenceName";
            this.labelConferenceName.Size = new System.Drawing.Size(65, 12);
            this.labelConferenceName.TabIndex = 13;
            this.labelConferenceName.Text = "会议名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "确认密码：";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Location = new System.Drawing.Point(79, 64);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(197, 21);
            this.textBoxPassword.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "密码：";
            // 
            // tNumEditBoxConfName
            // 
            this.tNumEditBoxConfName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tNumEditBoxConfName.Location = new System.Drawing.Point(78, 15);
            this.tNumEditBoxConfName.Name = "tNumEditBoxConfName";
            this.tNumEditBoxConfName.Size = new System.Drawing.Size(177, 21);
            this.tNumEditBoxConfName.TabIndex = 14;
            // 
            // radioButtonAttendConfFree
            // 
            this.radioButtonAttendConfFree.AutoSize = true;
            this.radioButtonAttendConfFree.Location = new System.Drawing.Point(108, 20);
            this.radioButtonAttendConfFree.Name = "radioButtonAttendConfFree";
            this.radioButtonAttendConfFree.Size = new System.Drawing.Size(83, 16);
            this.radioButtonAttendConfFree.TabIndex = 2;
            this.radioButtonAttendConfFree.Text = "无密码加入";
            this.radioButtonAttendConfFree.UseVisualStyleBackColor = true;
            // 
            // radioButtonAttendConfInvite
            // 
            this.radioButtonAttendConfInvite.AutoSize = true;
            this.radioButtonAttendConfInvite.Checked = true;
            this.radioButtonAttendConfInvite.Location = new System.Drawing.Point(6, 20);
            this.radioButtonAttendConfInvite.Name = "radioButtonAttendConfInvite";
            this.radioButtonAttendConfInvite.Size = new System.Drawing.Size(71, 16);
            this.radioButtonAttendConfInvite.TabIndex = 0;
            this.radioButtonAttendConfInvite.TabStop = true;
            this.radioButtonAttendConfInvite.Text = "邀请加入";
            this.radioButtonAttendConfInvite.UseVisualStyleBackColor = true;
            // 
            // groupBoxConferenceConfig
            // 
            this.groupBoxConferenceConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxConferenceConfig.Controls.Add(this.buttonDeleteConference);
            this.groupBoxConferenceConfig.Controls.Add(this.buttonStartEndLaunchConference);
            this.groupBoxConferenceConfig.Controls.Add(this.btnSwitchListInfo);
            this.groupBoxConferenceConfig.Controls.Add(this.tNumEditBoxConfName);
            this.groupBoxConferenceConfig.Controls.Add(this.labelConferenceName);
            this.groupBoxConferenceConfig.Controls.Add(this.buttonApplyInfoSetting);
            this.groupBoxConferenceConfig.Controls.Add(this.groupBox2);
            this.groupBoxConferenceConfig.Controls.Add(this.groupBox1);
            this.groupBoxConferenceConfig.Location = new System.Drawing.Point(322, 12);
            this.groupBoxConferenceConfig.Name = "groupBoxConferenceConfig";
            this.groupBoxConferenceConfig.Size = new System.Drawing.Size(348, 249);
            this.groupBoxConferenceConfig.TabIndex = 5;
            this.groupBoxConferenceConfig.TabStop = false;
            this.groupBoxConferenceConfig.Text = "信息";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.textBoxPasswordConfirm);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBoxPassword);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfFree);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfPsw);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfInvite);
            this.groupBox2.Location = new System.Drawing.Point(12, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 122);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户加入方式";
            // 
            // radioButtonAttendConfPsw
            // 
            this.radioButtonAttendConfPsw.AutoSize = true;
            this.radioButtonAttendConfPsw.Location = new System.Drawing.Point(6, innormalHeight);
            this.radioButtonAttendConfPsw.Name = "radioButtonAttendConfPsw";
            this.radioButtonAttendConfPsw.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAttendConfPsw.TabIndex = 1;
            this.radioButtonAttendConfPsw.TabStop = true;
            this.radioButtonAttendConfPsw.Text = "输入密码加入";
            this.radioButtonAttendConfPsw.UseVisualStyleBackColor = true;
            this.radioButtonAttendConfPsw.CheckedChanged += new System.EventHandler(this.radioButtonHostConference_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.checkBoxConferenceAutoAtart);
            this.groupBox1.Controls.Add(this.radioButtonApplyAutoAgree);
            this.groupBox1.Controls.Add(this.radioButtonHostConference);
            this.groupBox1.Controls.Add(this.radioButtonDiscussion);
            this.groupBox1.Location = new System.Drawing.Point(11, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(325, 72);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会议类型";
            // 
            // checkBoxConferenceAutoAtart
            // 
            this.checkBoxConferenceAutoAtart.AutoSize = true;
            this.checkBoxConferenceAutoAtart.Enabled = false;
            this.checkBoxConferenceAutoAtart.Location = new System.Drawing.Point(109, 21);
            this.checkBoxConferenceAutoAtart.Name = "checkBoxConferenceAutoAtart";
            this.checkBoxConferenceAutoAtart.Size = new System.Drawing.Size(96, 16);
            this.checkBoxConferenceAutoAtart.TabIndex = 3;
            this.checkBoxConferenceAutoAtart.Text = "自动开始会议";
            this.checkBoxConferenceAutoAtart.UseVisualStyleBackColor = true;
            // 
            // radioButtonApplyAutoAgree
            // 
            this.radioButtonApplyAutoAgree.AutoSize = true;
            this.radioButtonApplyAutoAgree.Enabled = false;
            this.radioButtonApplyAutoAgree.Location = new System.Drawing.Point(109, 41);
            this.radioButtonApplyAutoAgree.Name = "radioButtonApplyAutoAgree";
            this.radioButtonApplyAutoAgree.Size = new System.Drawing.Size(120, 16);
            this.radioButtonApplyAutoAgree.TabIndex = 2;
            this.radioButtonApplyAutoAgree.Text = "自动同意发言请求";
            this.radioButtonApplyAutoAgree.UseVisualStyleBackColor = true;
            // 
            // radioButtonHostConference
            // 
            this.radioButtonHostConference.AutoSize = true;
            this.radioButtonHostConference.Location = new System.Drawing.Point(6, innormalHeight);
            this.radioButtonHostConference.Name = "radioButtonHostConference";
            this.radioButtonHostConference.Size = new System.Drawing.Size(83, 16);
            this.radioButtonHostConference.TabIndex = 1;
            this.radioButtonHostConference.TabStop = true;
            this.radioButtonHostConference.Text = "主持人会议";
            this.radioButtonHostConference.UseVisualStyleBackColor = true;
            this.radioButtonHostConference.CheckedChanged += new System.EventHandler(this.radioButtonDiscussion_CheckedChanged);
            // 
            // radioButtonDiscussion
            // 
            this.radioButtonDiscussion.AutoSize = true;
            this.radioButtonDiscussion.Checked = true;
            this.radioButtonDiscussion.Location = new System.Drawing.Point(6, 20);
            this.radioButtonDiscussion.Name = "radioButtonDiscussion";
            this.radioButtonDiscussion.Size = new System.Drawing.Size(83, 16);
            this.radioButtonDiscussion.TabIndex = 0;
            this.radioButtonDiscussion.TabStop = true;
            this.radioButtonDiscussion.Text = "讨论组会议";
            this.radioButtonDiscussion.UseVisualStyleBackColor = true;
            // 
            // labelUserList
            // 
            this.labelUserList.AutoSize = true;
            this.labelUserList.Location = new System.Drawing.Point(325, 271);
            this.labelUserList.Name = "labelUserList";
            this.labelUserList.Size = new System.Drawing.Size(65, 12);
            this.labelUserList.TabIndex = 8;
            this.labelUserList.Text = "用户列表：";
            // 
            // treeView_ConfManage
            // 
            this.treeView_ConfManage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView_ConfManage.FullRowSelect = true;
            this.treeView_ConfManage.HideSelection = false;
            this.treeView_ConfManage.Location = new System.Drawing.Point(2, 21);
            this.treeView_ConfManage.Name = "treeView_ConfManage";
            this.treeView_ConfManage.ShowLines = false;
            this.treeView_ConfManage.Size = new System.Drawing.Size(298, 510);
            this.treeView_ConfManage.TabIndex = 10;
            this.treeView_ConfManage.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_ConfManage_AfterSelect);
            // 
            // listViewConfUser
            // 
            this.listViewConfUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewConfUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnOnline,
            this.columnName,
            this.columnAlias});
            this.listViewConfUser.FullRowSelect = true;
            this.listViewConfUser.GridLines = true;
            this.listViewConfUser.HideSelection = false;
            this.listViewConfUser.Location = new System.Drawing.Point(322, 294);
            this.listViewConfUser.MultiSelect = false;
            this.listViewConfUser.Name = "listViewConfUser";
            this.listViewConfUser.OwnerDraw = true;
            this.listViewConfUser.Size = new System.Drawing.Size(348, 241);
            this.listViewConfUser.TabIndex = 12;
            this.listViewConfUser.UseCompatibleStateImageBehavior = false;
            this.listViewConfUser.View = System.Windows.Forms.View.Details;
            this.listViewConfUser.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listViewConfUser_ColumnWidthChanged);
            this.listViewConfUser.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewConfUser_DrawColumnHeader);
            this.listViewConfUser.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewConfUser_DrawSubItem);
            // 
            // columnOnline
            // 
            this.columnOnline.Text = "";
            this.columnOnline.Width = 18;
            // 
            // columnName
            // 
            this.columnName.Text = "用户名";
            // 
            // columnAlias
            // 
            this.columnAlias.Text = "用户别名";
            this.columnAlias.Width = 89;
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
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(384, 267);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(193, 21);
            this.textBoxSearch.TabIndex = 13;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(582, 265);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(69, 23);
            this.buttonSearch.TabIndex = 14;
            this.buttonSearch.Text = "查找";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // FormManageConference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 547);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.listViewConfUser);
            this.Controls.Add(this.treeView_ConfManage);
            this.Controls.Add(this.labelUserList);
            this.Controls.Add(this.groupBoxConferenceConfig);
            this.MaximizeBox = false;
            this.Name = "FormManageConference";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "管理会议";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormManageConference_Load);
            this.groupBoxConferenceConfig.ResumeLayout(false);
            this.groupBoxConferenceConfig.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button buttonDeleteConference;
        private System.Windows.Forms.Button buttonStartEndLaunchConference;
        private System.Windows.Forms.Button btnSwitchListInfo;
        private System.Windows.Forms.Button buttonApplyInfoSetting;
        private System.Windows.Forms.TextBox textBoxPasswordConfirm;
        private System.Windows.Forms.Label labelConferenceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tNumEditBoxConfName;
        private System.Windows.Forms.RadioButton radioButtonAttendConfFree;
        private System.Windows.Forms.RadioButton radioButtonAttendConfInvite;
        private System.Windows.Forms.GroupBox groupBoxConferenceConfig;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonAttendConfPsw;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxConferenceAutoAtart;
        private System.Windows.Forms.CheckBox radioButtonApplyAutoAgree;
        private System.Windows.Forms.RadioButton radioButtonHostConference;
        private System.Windows.Forms.RadioButton radioButtonDiscussion;
        private System.Windows.Forms.Label labelUserList;
        private System.Windows.Forms.TreeView treeView_ConfManage;
        private System.Windows.Forms.ListView listViewConfUser;
        private System.Windows.Forms.ColumnHeader columnOnline;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnAlias;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Button buttonSearch;
    }
}
