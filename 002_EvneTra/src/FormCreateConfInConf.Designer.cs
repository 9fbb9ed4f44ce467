namespace EvneTra
{
    partial class FormCreateConfInConf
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateConfInConf));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlFlowPath = new System.Windows.Forms.TabControl();
            this.tabPageCreateConf = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxConferenceAutoAtart = new System.Windows.Forms.CheckBox();
            this.radioButtonApplyAutoAgree = new System.Windows.Forms.CheckBox();
            this.radioButtonHostConference = new System.Windows.Forms.RadioButton();
            this.radioButtonDiscussion = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonAttendConfFree = new System.Windows.Forms.RadioButton();
            this.radioButtonAttendConfPsw = new System.Windows.Forms.RadioButton();
            this.radioButtonAttendConfInvite = new System.Windows.Forms.RadioButton();
            this.textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tNumEditBoxConfName = new SelraRix.TNumEditBox();
            this.tabPageAddUser = new System.Windows.Forms.TabPage();
            this.treeViewConfUser = new System.Windows.Forms.TreeView();
            this.imageListGroupChat = new System.Windows.Forms.ImageList(this.components);
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.tabControlFlowPath.SuspendLayout();
            this.tabPageCreateConf.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageAddUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(286, 318);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.AllowDrop = true;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(192, 318);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControlFlowPath
            // 
            this.tabControlFlowPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlFlowPath.Controls.Add(this.tabPageCreateConf);
            this.tabControlFlowPath.Controls.Add(this.tabPageAddUser);
            this.tabControlFlowPath.Location = new System.Drawing.Point(0, 2);
            this.tabControlFlowPath.Name = "tabControlFlowPath";
            this.tabControlFlowPath.SelectedIndex = 0;
            this.tabControlFlowPath.Size = new System.Drawing.Size(368, 307);
            this.tabControlFlowPath.TabIndex = 4;
            // 
            // tabPageCreateConf
            // 
            this.tabPageCreateConf.Controls.Add(this.groupBox1);
            this.tabPageCreateConf.Controls.Add(this.label1);
            this.tabPageCreateConf.Controls.Add(this.groupBox2);
            this.tabPageCreateConf.Controls.Add(this.textBoxPasswordConfirm);
            this.tabPageCreateConf.Controls.Add(this.label3);
            this.tabPageCreateConf.Controls.Add(this.textBoxPassword);
            this.tabPageCreateConf.Controls.Add(this.label2);
            this.tabPageCreateConf.Controls.Add(this.tNumEditBoxConfName);
            this.tabPageCreateConf.Location = new System.Drawing.Point(4, 22);
            this.tabPageCreateConf.Name = "tabPageCreateConf";
            this.tabPageCreateConf.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCreateConf.Size = new System.Drawing.Size(360, 281);
            this.tabPageCreateConf.TabIndex = 0;
            this.tabPageCreateConf.Text = "创建会议";
            this.tabPageCreateConf.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxConferenceAutoAtart);
            this.groupBox1.Controls.Add(this.radioButtonApplyAutoAgree);
            this.groupBox1.Controls.Add(this.radioButtonHostConference);
            this.groupBox1.Controls.Add(this.radioButtonDiscussion);
            this.groupBox1.Location = new System.Drawing.Point(31, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 72);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会议类型";
            // 
            // checkBoxConferenceAutoAtart
            // 
            this.checkBoxConferenceAutoAtart.AutoSize = true;
            this.checkBoxConferenceAutoAtart.Location = new System.Drawing.Point(173, 21);
            this.checkBoxConferenceAutoAtart.Name = "checkBoxConferenceAutoAtart";
            this.checkBoxConferenceAutoAtart.Size = new System.Drawing.Size(96, 16);
            this.checkBoxConferenceAutoAtart.TabIndex = 4;
            this.checkBoxConferenceAutoAtart.Text = "自动开始会议";
            this.checkBoxConferenceAutoAtart.UseVisualStyleBackColor = true;
            // 
            // radioButtonApplyAutoAgree
            // 
            this.radioButtonApplyAutoAgree.AutoSize = true;
            this.radioButtonApplyAutoAgree.Checked = true;
            this.radioButtonApplyAutoAgree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioButtonApplyAutoAgree.Location = new System.Drawing.Point(173, 41);
            this.radioButtonApplyAutoAgree.Name = "radioButtonApplyAutoAgree";
            this.radioButtonApplyAutoAgree.Size = new System.Drawing.Size(120, 16);
            this.radioButtonApplyAutoAgree.TabIndex = 2;
            this.radioButtonApplyAutoAgree.Text = "自动同意发言请求";
            this.radioButtonApplyAutoAgree.UseVisualStyleBackColor = true;
            // 
            // radioButtonHostConference
            // 
            this.radioButtonHostConference.AutoSize = true;
            this.radioButtonHostConference.Checked = true;
            this.radioButtonHostConference.Location = new System.Drawing.Point(6, 42);
            this.radioButtonHostConference.Name = "radioButtonHostConference";
            this.radioButtonHostConference.Size = new System.Drawing.Size(83, 16);
            this.radioButtonHostConference.TabIndex = 1;
            this.radioButtonHostConference.TabStop = true;
            this.radioButtonHostConference.Text = "主持人会议";
            this.radioButtonHostConference.UseVisualStyleBackColor = true;
            this.radioButtonHostConference.CheckedChanged += new System.EventHandler(this.radioButtonHostConference_CheckedChanged);
            // 
            // radioButtonDiscussion
            // 
            this.radioButtonDiscussion.AutoSize = true;
            this.radioButtonDiscussion.Location = new System.Drawing.Point(6, 20);
            this.radioButtonDiscussion.Name = "radioButtonDiscussion";
            this.radioButtonDiscussion.Size = new System.Drawing.Size(83, 16);
            this.radioButtonDiscussion.TabIndex = 0;
            this.radioButtonDiscussion.Text = "讨论组会议";
            this.radioButtonDiscussion.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "会议名称：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonAttendConfFree);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfPsw);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfInvite);
            this.groupBox2.Location = new System.Drawing.Point(31, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(299, 91);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户加入方式";
            // 
            // radioButtonAttendConfFree
            // 
            this.radioButtonAttendConfFree.AutoSize = true;
            this.radioButtonAttendConfFree.Location = new System.Drawing.Point(6, 64);
            this.radioButtonAttendConfFree.Name = "radioButtonAttendConfFree";
            this.radioButtonAttendConfFree.Size = new System.Drawing.Size(83, 16);
            this.radioButtonAttendConfFree.TabIndex = 2;
            this.radioButtonAttendConfFree.Text = "无密码加入";
            this.radioButtonAttendConfFree.UseVisualStyleBackColor = true;
            // 
            // radioButtonAttendConfPsw
            // 
            this.radioButtonAttendConfPsw.AutoSize = true;
            this.radioButtonAttendConfPsw.Location = new System.Drawing.Point(6, 42);
            this.radioButtonAttendConfPsw.Name = "radioButtonAttendConfPsw";
            this.radioButtonAttendConfPsw.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAttendConfPsw.TabIndex = 1;
            this.radioButtonAttendConfPsw.TabStop = true;
            this.radioButtonAttendConfPsw.Text = "输入密码加入";
            this.radioButtonAttendConfPsw.UseVisualStyleBackColor = true;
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
            // textBoxPasswordConfirm
            // 
            this.textBoxPasswordConfirm.Location = new System.Drawing.Point(141, 247);
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.PasswordChar = '*';
            this.textBoxPasswordConfirm.Size = new System.Drawing.Size(189, 21);
            this.textBoxPasswordConfirm.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 250);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "确认密码：";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(141, 220);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(189, 21);
            this.textBoxPassword.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "密码：";
            // 
            // tNumEditBoxConfName
            // 
            this.tNumEditBoxConfName.AllowedCharMode = 2;
            this.tNumEditBoxConfName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxConfName.Location = new System.Drawing.Point(141, 9);
            this.tNumEditBoxConfName.MaxByteLength = 127;
            this.tNumEditBoxConfName.Name = "tNumEditBoxConfName";
            this.tNumEditBoxConfName.Size = new System.Drawing.Size(189, 21);
            this.tNumEditBoxConfName.TabIndex = 10;
            // 
            // tabPageAddUser
            // 
            this.tabPageAddUser.Controls.Add(this.treeViewConfUser);
            this.tabPageAddUser.Location = new System.Drawing.Point(4, 22);
            this.tabPageAddUser.Name = "tabPageAddUser";
            this.tabPageAddUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAddUser.Size = new System.Drawing.Size(360, 281);
            this.tabPageAddUser.TabIndex = 1;
            this.tabPageAddUser.Text = "添加用户";
            this.tabPageAddUser.UseVisualStyleBackColor = true;
            // 
            // treeViewConfUser
            // 
            this.treeViewConfUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewConfUser.CheckBoxes = true;
            this.treeViewConfUser.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewConfUser.ImageIndex = 0;
            this.treeViewConfUser.ImageList = this.imageListGroupChat;
            this.treeViewConfUser.Location = new System.Drawing.Point(3, 3);
            this.treeViewConfUser.Name = "treeViewConfUser";
            this.treeViewConfUser.SelectedImageIndex = 0;
            this.treeViewConfUser.Size = new System.Drawing.Size(354, 275);
            this.treeViewConfUser.TabIndex = 0;
            this.treeViewConfUser.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewConfUser_DrawNode);
            // 
            // imageListGroupChat
            // 
            this.imageListGroupChat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupChat.ImageStream")));
            this.imageListGroupChat.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupChat.Images.SetKeyName(0, "DeviceOnline.png");
            this.imageListGroupChat.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListGroupChat.Images.SetKeyName(2, "AudioInOffline.png");
            this.imageListGroupChat.Images.SetKeyName(3, "AudioInOnline.png");
            this.imageListGroupChat.Images.SetKeyName(4, "AudioOutOffline.png");
            this.imageListGroupChat.Images.SetKeyName(5, "AudioOutOnline.png");
            this.imageListGroupChat.Images.SetKeyName(6, "ConfAdmin.png");
            this.imageListGroupChat.Images.SetKeyName(7, "ConfCreater.png");
            this.imageListGroupChat.Images.SetKeyName(8, "ConfListener.png");
            this.imageListGroupChat.Images.SetKeyName(9, "ConfSpeaker.png");
            this.imageListGroupChat.Images.SetKeyName(10, "ConfStop.png");
            this.imageListGroupChat.Images.SetKeyName(11, "ConfAdminOffline.png");
            this.imageListGroupChat.Images.SetKeyName(12, "ConfCreaterOffline.png");
            this.imageListGroupChat.Images.SetKeyName(13, "ConfListenerOffline.png");
            this.imageListGroupChat.Images.SetKeyName(14, "Conference_16.png");
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNext.Location = new System.Drawing.Point(98, 318);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "下一步";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrevious.Enabled = false;
            this.buttonPrevious.Location = new System.Drawing.Point(4, 318);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Text = "上一步";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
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
            // 
            // FormCreateConfInConf
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(368, 350);
            this.Controls.Add(this.tabControlFlowPath);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCreateConfInConf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "创建群组";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormCreateConfInConf_Load);
            this.tabControlFlowPath.ResumeLayout(false);
            this.tabPageCreateConf.ResumeLayout(false);
            this.tabPageCreateConf.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageAddUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabControl tabControlFlowPath;
        private System.Windows.Forms.TabPage tabPageCreateConf;
        private System.Windows.Forms.TabPage tabPageAddUser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxConferenceAutoAtart;
        private System.Windows.Forms.CheckBox radioButtonApplyAutoAgree;
        private System.Windows.Forms.RadioButton radioButtonHostConference;
        private System.Windows.Forms.RadioButton radioButtonDiscussion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonAttendConfFree;
        private System.Windows.Forms.RadioButton radioButtonAttendConfPsw;
        private System.Windows.Forms.RadioButton radioButtonAttendConfInvite;
        private System.Windows.Forms.TextBox textBoxPasswordConfirm;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label2;
        private SelraRix.TNumEditBox tNumEditBoxConfName;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.TreeView treeViewConfUser;
        private System.Windows.Forms.ImageList imageListGroupChat;
        public System.Windows.Forms.ImageList imageListGroupUser;
    }
}
