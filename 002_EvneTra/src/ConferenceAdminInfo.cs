/*
 * A WinForms user control that shows and edits one selected conference: its name, ID, mode
 * (discussion group or chairman), how users join (invite, password or free) and the chairman-only
 * options, plus buttons that start or stop the conference and its recording. displayConf copies a
 * Conference.Conf into the controls and caches it in m_currentConf. The apply, refresh, start/stop
 * and recording handlers then read that cached conference and the default session from the lazily
 * fetched global parameter object, and send requests through SelraRix.BVSDKAdapter. Settings go
 * out as a marshalled GARNEMEX_Conf_BaseInfo whose iMode comes from BVSDKConferenceMode, and two
 * 1.5-second timers block repeat clicks on the start and recording buttons. A toggle button
 * collapses the group box between 42 and 300 pixels and asks the owning ConferenceDialogInfo to
 * lay itself out again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvneTra
{
    /// <summary>
    /// The control keeps a reference to one ConferenceDialogInfo, which it asks to resize whenever
    /// its collapsed or expanded state changes.
    /// </summary>
    public class ConferenceAdminInfo : UserControl, ConferenceDialogInfo.ConferenceInfoDiaplay
    {
        /// <summary>
        /// Backing field for m_globalParam; it stays null until that property is first read.
        /// </summary>
        private MonitorGlobalParam _globalParam;
        /// <summary>
        /// Set by displayConf. The apply, refresh and recording paths return early while it is
        /// still null.
        /// </summary>
        private Conference.Conf m_currentConf;                              //当前选中的会议
        /// <summary>
        /// Filled at the end of displayConf from the conference's user list, using the current
        /// session and user identifiers.
        /// </summary>
        private Conference.User m_currentConfUser;                          //当前会议群用户

        private ConferenceDialogInfo m_conferenceDialogInfo;                //编码器信息界面上的会议管理界面
        /// <summary>
        /// Holds the add-user dialog only while it is shown; it is disposed and cleared both before
        /// and after each use.
        /// </summary>
        private FormConfAddUser m_addUser = null;                           //添加用户
        /// <summary>
        /// True while the group box is collapsed to innormalHeight; it is written only through the
        /// isListInfoConfig setter.
        /// </summary>
        private bool _bIsListInfoConfig = false;                            //判断当前控件高度是否伸展开

        #region 设计器生成代码

        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxConferenceConfig;
        private TextBox tNumEditBoxConfName;
        private Label labelConferenceName;
        private Button buttonApplyInfoSetting;
        private GroupBox groupBox2;
        private TextBox textBoxPasswordConfirm;
        private Label label3;
        private TextBox textBoxPassword;
        private Label label2;
        private RadioButton radioButtonAttendConfFree;
        private RadioButton radioButtonAttendConfPsw;
        private RadioButton radioButtonAttendConfInvite;
        private GroupBox groupBox1;
        private CheckBox radioButtonApplyAutoAgree;
        private RadioButton radioButtonHostConference;
        private RadioButton radioButtonDiscussion;
        private Button btnSwitchListInfo;
        private Button buttonRefresh;
        private CheckBox checkBoxConferenceAutoAtart;
        private Button buttonStartEndLaunchConference;
        private Button buttonStartEndRecording;
        private TextBox textBoxConfId;
        private Label labelConfId;

        /// <summary>
        /// Group box height in the collapsed state, just tall enough for the name row and the
        /// toggle and refresh buttons.
        /// </summary>
        private const int innormalHeight = 42;                          //控件高度设置（mini）
        /// <summary>
        /// Group box height in the expanded state; it matches the designer size, so every option
        /// group is visible.
        /// </summary>
        private const int normalHeight = 300;                           //控件高度设置（normal）

        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="conferenceDialogInfo"></param>
        public ConferenceAdminInfo(ConferenceDialogInfo conferenceDialogInfo)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // The dialog reference must be in place before anything collapses or expands the
            // control, because isListInfoConfig calls back into it.
            if(m_conferenceDialogInfo != conferenceDialogInfo)
            {
                m_conferenceDialogInfo = conferenceDialogInfo;
            }

            // Both lockout timers are created here, so they already exist when a click sets
            // isSendAlready or isSendRecordAlready and starts them.
            initialSendStartConference();
            initialSendStartRecord();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxConferenceConfig = new System.Windows.Forms.GroupBox();
            this.buttonStartEndRecording = new System.Windows.Forms.Button();
            this.buttonStartEndLaunchConference = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.btnSwitchListInfo = new System.Windows.Forms.Button();
            this.textBoxConfId = new System.Windows.Forms.TextBox();
            this.labelConfId = new System.Windows.Forms.Label();
            this.tNumEditBoxConfName = new System.Windows.Forms.TextBox();
            this.labelConferenceName = new System.Windows.Forms.Label();
            this.buttonApplyInfoSetting = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonAttendConfFree = new System.Windows.Forms.RadioButton();
            this.radioButtonAttendConfPsw = new System.Windows.Forms.RadioButton();
            this.radioButtonAttendConfInvite = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxConferenceAutoAtart = new System.Windows.Forms.CheckBox();
            this.radioButtonApplyAutoAgree = new System.Windows.Forms.CheckBox();
            this.radioButtonHostConference = new System.Windows.Forms.RadioButton();
            this.radioButtonDiscussion = new System.Windows.Forms.RadioButton();
            this.groupBoxConferenceConfig.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBoxConferenceConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.groupBoxConferenceConfig.Controls.Add(this.buttonStartEndRecording);
            this.groupBoxConferenceConfig.Controls.Add(this.buttonStartEndLaunchConference);
            this.groupBoxConferenceConfig.Controls.Add(this.buttonRefresh);
            this.groupBoxConferenceConfig.Controls.Add(this.btnSwitchListInfo);
            this.groupBoxConferenceConfig.Controls.Add(this.textBoxConfId);
            this.groupBoxConferenceConfig.Controls.Add(this.labelConfId);
            this.groupBoxConferenceConfig.Controls.Add(this.tNumEditBoxConfName);
            this.groupBoxConferenceConfig.Controls.Add(this.labelConferenceName);
            this.groupBoxConferenceConfig.Controls.Add(this.buttonApplyInfoSetting);
            this.groupBoxConferenceConfig.Controls.Add(this.groupBox2);
            this.groupBoxConferenceConfig.Controls.Add(this.groupBox1);
            this.groupBoxConferenceConfig.Location = new System.Drawing.Point(3, 3);
            this.groupBoxConferenceConfig.Name = "groupBoxConferenceConfig";
            this.groupBoxConferenceConfig.Size = new System.Drawing.Size(407, 300);
            this.groupBoxConferenceConfig.TabIndex = 3;
            this.groupBoxConferenceConfig.TabStop = false;
            this.groupBoxConferenceConfig.Text = "信息";
            // 
            // buttonStartEndRecording
            // 
            this.buttonStartEndRecording.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartEndRecording.Location = new System.Drawing.Point(23, 269);
            this.buttonStartEndRecording.Name = "buttonStartEndRecording";
            this.buttonStartEndRecording.Size = new System.Drawing.Size(240, 23);
            this.buttonStartEndRecording.TabIndex = 2;
            this.buttonStartEndRecording.Text = "开始录音";
            this.buttonStartEndRecording.UseVisualStyleBackColor = true;
            this.buttonStartEndRecording.Click += new System.EventHandler(this.buttonStartEndRecording_Click);
            // 
            // buttonStartEndLaunchConference
            // 
            this.buttonStartEndLaunchConference.Location = new System.Drawing.Point(5, 248);
            this.buttonStartEndLaunchConference.Name = "buttonStartEndLaunchConference";
            this.buttonStartEndLaunchConference.Size = new System.Drawing.Size(0, 0);
            this.buttonStartEndLaunchConference.TabIndex = 17;
            this.buttonStartEndLaunchConference.Text = "开始会议";
            this.buttonStartEndLaunchConference.UseVisualStyleBackColor = true;
            this.buttonStartEndLaunchConference.Visible = false;
            this.buttonStartEndLaunchConference.Click += new System.EventHandler(this.buttonStartEndLaunchConference_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(356, 13);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(47, 23);
            this.buttonRefresh.TabIndex = 16;
            this.buttonRefresh.Text = "刷新";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // btnSwitchListInfo
            // 
            this.btnSwitchListInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchListInfo.Location = new System.Drawing.Point(331, 13);
            this.btnSwitchListInfo.Name = "btnSwitchListInfo";
            this.btnSwitchListInfo.Size = new System.Drawing.Size(22, 23);
            this.btnSwitchListInfo.TabIndex = 15;
            this.btnSwitchListInfo.Text = "▾";
            this.btnSwitchListInfo.UseVisualStyleBackColor = true;
            this.btnSwitchListInfo.Click += new System.EventHandler(this.btnSwitchListInfo_Click);
            // 
            // textBoxConfId
            // 
            this.textBoxConfId.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxConfId.Location = new System.Drawing.Point(91, 42);
            this.textBoxConfId.Name = "textBoxConfId";
            this.textBoxConfId.ReadOnly = true;
            this.textBoxConfId.Size = new System.Drawing.Size(234, 21);
            this.textBoxConfId.TabIndex = 14;
            // 
            // labelConfId
            // 
            this.labelConfId.AutoSize = true;
            this.labelConfId.Location = new System.Drawing.Point(8, 45);
            this.labelConfId.Name = "labelConfId";
            this.labelConfId.Size = new System.Drawing.Size(53, 12);
            this.labelConfId.TabIndex = 13;
            this.labelConfId.Text = "群组ID：";
            // 
            // tNumEditBoxConfName
            // 
            this.tNumEditBoxConfName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tNumEditBoxConfName.Location = new System.Drawing.Point(91, 15);
            this.tNumEditBoxConfName.Name = "tNumEditBoxConfName";
            this.tNumEditBoxConfName.Size = new System.Drawing.Size(234, 21);
            this.tNumEditBoxConfName.TabIndex = 14;
            // 
            // labelConferenceName
            // 
            this.labelConferenceName.AutoSize = true;
            this.labelConferenceName.Location = new System.Drawing.Point(8, 18);
            this.labelConferenceName.Name = "labelConferenceName";
            this.labelConferenceName.Size = new System.Drawing.Size(65, 12);
            this.labelConferenceName.TabIndex = 13;
            this.labelConferenceName.Text = "会议名称：";
            // 
            // buttonApplyInfoSetting
            // 
            this.buttonApplyInfoSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyInfoSetting.Location = new System.Drawing.Point(331, 269);
            this.buttonApplyInfoSetting.Name = "buttonApplyInfoSetting";
            this.buttonApplyInfoSetting.Size = new System.Drawing.Size(59, 25);
            this.buttonApplyInfoSetting.TabIndex = 12;
            this.buttonApplyInfoSetting.Text = "应用";
            this.buttonApplyInfoSetting.UseVisualStyleBackColor = true;
            this.buttonApplyInfoSetting.Click += new System.EventHandler(this.buttonApplyInfoSetting_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.groupBox2.Controls.Add(this.textBoxPasswordConfirm);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBoxPassword);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfFree);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfPsw);
            this.groupBox2.Controls.Add(this.radioButtonAttendConfInvite);
            this.groupBox2.Location = new System.Drawing.Point(5, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(383, 122);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户加入方式";
            // 
            // textBoxPasswordConfirm
            // 
            this.textBoxPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxPasswordConfirm.Location = new System.Drawing.Point(118, 91);
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.PasswordChar = '*';
            this.textBoxPasswordConfirm.Size = new System.Drawing.Size(261, 21);
            this.textBoxPasswordConfirm.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 94);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "确认密码：";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxPassword.Location = new System.Drawing.Point(118, 64);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(261, 21);
            this.textBoxPassword.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "密码：";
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
            // radioButtonAttendConfPsw
            // 
            this.radioButtonAttendConfPsw.AutoSize = true;
            this.radioButtonAttendConfPsw.Location = new System.Drawing.Point(4, 42);
            this.radioButtonAttendConfPsw.Name = "radioButtonAttendConfPsw";
            this.radioButtonAttendConfPsw.Size = new System.Drawing.Size(95, 16);
            this.radioButtonAttendConfPsw.TabIndex = 1;
            this.radioButtonAttendConfPsw.TabStop = true;
            this.radioButtonAttendConfPsw.Text = "输入密码加入";
            this.radioButtonAttendConfPsw.UseVisualStyleBackColor = true;
            this.radioButtonAttendConfPsw.CheckedChanged += new System.EventHandler(this.radioButtonHostConference_CheckedChanged);
            // 
            // radioButtonAttendConfInvite
            // 
            this.radioButtonAttendConfInvite.AutoSize = true;
            this.radioButtonAttendConfInvite.Checked = true;
            this.radioButtonAttendConfInvite.Location = new System.Drawing.Point(4, 20);
            this.radioButtonAttendConfInvite.Name = "radioButtonAttendConfInvite";
            this.radioButtonAttendConfInvite.Size = new System.Drawing.Size(71, 16);
            this.radioButtonAttendConfInvite.TabIndex = 0;
            this.radioButtonAttendConfInvite.TabStop = true;
            this.radioButtonAttendConfInvite.Text = "邀请加入";
            this.radioButtonAttendConfInvite.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.groupBox1.Controls.Add(this.checkBoxConferenceAutoAtart);
            this.groupBox1.Controls.Add(this.radioButtonApplyAutoAgree);
            this.groupBox1.Controls.Add(this.radioButtonHostConference);
            this.groupBox1.Controls.Add(this.radioButtonDiscussion);
            this.groupBox1.Location = new System.Drawing.Point(4, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 72);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会议类型";
            // 
            // checkBoxConferenceAutoAtart
            // 
            this.checkBoxConferenceAutoAtart.AutoSize = true;
            this.checkBoxConferenceAutoAtart.Enabled = false;
            this.checkBoxConferenceAutoAtart.Location = new System.Drawing.Point(139, 20);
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
            this.radioButtonApplyAutoAgree.Location = new System.Drawing.Point(139, 42);
            this.radioButtonApplyAutoAgree.Name = "radioButtonApplyAutoAgree";
            this.radioButtonApplyAutoAgree.Size = new System.Drawing.Size(120, 16);
            this.radioButtonApplyAutoAgree.TabIndex = 2;
            this.radioButtonApplyAutoAgree.Text = "自动同意发言请求";
            this.radioButtonApplyAutoAgree.UseVisualStyleBackColor = true;
            // 
            // radioButtonHostConference
            // 
            this.radioButtonHostConference.AutoSize = true;
            this.radioButtonHostConference.Location = new System.Drawing.Point(4, 42);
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
            this.radioButtonDiscussion.Location = new System.Drawing.Point(4, 20);
            this.radioButtonDiscussion.Name = "radioButtonDiscussion";
            this.radioButtonDiscussion.Size = new System.Drawing.Size(83, 16);
            this.radioButtonDiscussion.TabIndex = 0;
            this.radioButtonDiscussion.TabStop = true;
            this.radioButtonDiscussion.Text = "讨论组会议";
            this.radioButtonDiscussion.UseVisualStyleBackColor = true;
            // 
            // ConferenceAdminInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxConferenceConfig);
            this.Name = "ConferenceAdminInfo";
            this.Size = new System.Drawing.Size(414, 306);
            this.Load += new System.EventHandler(this.ConferenceAdminInfo_Load);
            this.groupBoxConferenceConfig.ResumeLayout(false);
            this.groupBoxConferenceConfig.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Casts the shared SelraRix.GlobalParam singleton to MonitorGlobalParam on first use and
        /// caches it. Every SDK call in this control takes its SDK handle and default session from
        /// this object.
        /// </summary>
        private MonitorGlobalParam m_globalParam {
            get{
                if(_globalParam == null)
                {
                    _globalParam = (MonitorGlobalParam)SelraRix.GlobalParam.GetInstance();
                }
                
                return _globalParam;
            }
        }

        /// <summary>
        /// 初始化加载本界面默认尺寸大小
        /// </summary>
        public void initialSize()
        {
            // Goes through the isListInfoConfig setter, so the initial state is collapsed:
            // 42-pixel height, a read-only name box, the down arrow, and a resize request to the
            // parent dialog.
            isListInfoConfig = true;
        }

        /// <summary>
        /// 加载会议信息
        /// </summary>
        /// <param name="currentConf">桌面会议信息</param>
        public void displayConf(Conference.Conf currentConf)
        {
            // Every later handler acts on this cached object, so a fresh displayConf call is what
            // makes the buttons target a different conference.
            m_currentConf = currentConf;
            tNumEditBoxConfName.Text = m_currentConf.name;
            textBoxConfId.Text = m_currentConf.id;
            // The recording button shows the end text only when recordingStatus is Started; in any
            // other status it shows the start text.
            buttonStartEndRecording.Text = (m_currentConf.recordingStatus == Conference.Conf.RecordingStatus.Started ? strEndRecording : strStartRecording);
            // Discussion mode disables both chairman-only check boxes. Chairman mode enables them
            // and loads bAutoApply and bAutoStart. Any other mode leaves the mode controls as they
            // were.
            switch (m_currentConf.mode)
            {
                case Conference.Conf.Mode.DiscussionGroup:
                    radioButtonDiscussion.Checked = true;
                    radioButtonApplyAutoAgree.Enabled = false;
                    checkBoxConferenceAutoAtart.Enabled = false;
                    buttonStartEndLaunchConference.Text = m_currentConf.status == Conference.Conf.Status.Started ? strEndConference : strStartConference;
                    break;
                case Conference.Conf.Mode.Chairman:
                    radioButtonHostConference.Checked = true;
                    radioButtonApplyAutoAgree.Enabled = true;
                    checkBoxConferenceAutoAtart.Enabled = true;
                    radioButtonApplyAutoAgree.Checked = m_currentConf.bAutoApply;
                    checkBoxConferenceAutoAtart.Checked = m_currentConf.bAutoStart;
                    // With auto start on, the launch button always shows the raise text whatever
                    // the status. Otherwise it shows end or start depending on whether the
                    // conference is Started.
                    if (m_currentConf.bAutoStart)
                    {
                        buttonStartEndLaunchConference.Text = strRaiseConference;
                    }
                    else
                    {
                        buttonStartEndLaunchConference.Text = m_currentConf.status == Conference.Conf.Status.Started ? strEndConference : strStartConference;
                    }
                    break;
                default:
                    break;
            }
            // The password boxes are enabled only for Password mode. Checking the password radio
            // also fires its CheckedChanged handler, and these explicit assignments give the same
            // result for the other two modes.
            switch (m_currentConf.attendMode)
            {
                case Conference.Conf.AttendMode.Invite:
                    radioButtonAttendConfInvite.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = false;
                    break;
                case Conference.Conf.AttendMode.Password:
                    radioButtonAttendConfPsw.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = true;
                    break;
                case Conference.Conf.AttendMode.Free:
                    radioButtonAttendConfFree.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = false;
                    break;
                default:
                    break;
            }

            // Finds this client's entry in the conference by the session's cuId and applyId and
            // the current user's id.
            m_currentConfUser = m_globalParam.conference.getUser(m_currentConf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);

            // Turns the control back on after reset() disabled it.
            if (!this.Enabled)
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// 开始/结束会议
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonConfBeginStop_Click(object sender, System.EventArgs e)
        {
            // With no default session there is nothing to send to, so the click does nothing.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {   //会话已经不存在
                return;
            }

            // Started conferences get a stop request and Stoped ones a start request; any other
            // status sends nothing. The ID is passed as UTF-8 bytes.
            if (m_currentConf.status == Conference.Conf.Status.Started)
            {   //正在召开的会议，则为结束会议操作
                SelraRix.BVSDKAdapter.ManagedLayer_ConfStop(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            else if (Conference.Conf.Status.Stoped == m_currentConf.status)
            {   //没有召开的会议，则为开始会议操作
                SelraRix.BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }

        /// <summary>
        /// 添加/删除会议成员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddUser_Click(object sender, System.EventArgs e)
        {
            // Disposes any dialog left from an earlier click before a new one is built.
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // Asks the SDK for the online user list before opening the dialog; if that call does
            // not succeed, no dialog is shown.
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }

            m_addUser = new FormConfAddUser(m_globalParam, m_currentConf, FormConfAddUser.EFunctionType.AddUser);
            if(m_addUser == null)
            {
                return;
            }

            // Users are added only when the dialog closes with OK. The dialog is disposed on every
            // path after it is shown.
            if (m_addUser.ShowDialog() == DialogResult.OK)
            {
                m_addUser.addConfUser();
            }
            m_addUser.Dispose();
            m_addUser = null;
        }

        /// <summary>
        /// 退出会议
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGoOutConf_Click(object sender, System.EventArgs e)
        {
            // Removes the conference from the shared conference model, using the EXIT style.
            m_globalParam.conference.deleteConference(m_currentConf.id, Conference.EExitStyle.EXIT);
        }

        /// <summary>
        /// 会议属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonHostConference_CheckedChanged(object sender, System.EventArgs e)
        {
            // Wired to the password radio button, not to the host radio. The two password boxes
            // are enabled exactly while password entry is selected.
            RadioButton radio = sender as RadioButton;
            if (radio == radioButtonAttendConfPsw)
            {
                textBoxPassword.Enabled = radio.Checked;
                textBoxPasswordConfirm.Enabled = radio.Checked;
            }
        }

        /// <summary>
        /// 应用其他会议信息配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonApplyInfoSetting_Click(object sender, System.EventArgs e)
        {
           
            // Checks run in this order: session and conference, then a non-empty name, then a
            // non-empty password in password mode, then matching passwords. Each failure returns
            // before anything is sent, and the last three also show a message.
            if (null == m_globalParam.garnemexSession.DefaultSession || m_currentConf == null)
            {   //检验会话是否存在
                return;
            }

            //判断会议名称是否设置
            if (tNumEditBoxConfName.Text.Length == 0)
            {
                string txt = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "INPUT_MEETING_NAME", "请输入会议名称");
                SelraRix.CuToInterface.showWinMsgBox(txt,  MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return;
            }

            //判断密码是否设置及两次设置是否符合
            if (radioButtonAttendConfPsw.Checked && textBoxPassword.Text.Length == 0)
            {
                string txt = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "PSD_NULL", "密码不能为空");
                SelraRix.CuToInterface.showWinMsgBox(txt, MessageBoxIcon.Stop, MessageBoxButtons.OK);
                return;
            }
            // This comparison runs in every join mode, so differing text left in disabled password
            // boxes also stops the apply.
            if (!textBoxPassword.Text.Equals(textBoxPasswordConfirm.Text))
            {
                string txt = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "TWO_PSD_NOT_EQUAL", "两次密码不一致");
                SelraRix.CuToInterface.showWinMsgBox(txt, MessageBoxIcon.Stop, MessageBoxButtons.OK);
                return;
            }

            // Allocates an unmanaged block of the struct's size and fills a managed copy with the
            // ID, the edited name, the mode bitmask and the password text. StructureToPtr copies
            // it into the block, and the pointer goes to ConfMod together with the UTF-8 ID.
            // FreeHGlobal is called when SUCCEEDED reports that ConfMod failed.
            IntPtr pConfBaseInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(SelraRix.GARNEMEX_Conf_BaseInfo)));
            SelraRix.GARNEMEX_Conf_BaseInfo conferenceInfo = new SelraRix.GARNEMEX_Conf_BaseInfo();
            conferenceInfo.szID     = m_currentConf.id;
            conferenceInfo.szName   = tNumEditBoxConfName.Text;
            conferenceInfo.iMode    = BVSDKConferenceMode;
            // The password text is sent whatever the join mode, so in invite or free mode it is
            // whatever the disabled box still holds.
            conferenceInfo.szPassword = Password;
            System.Runtime.InteropServices.Marshal.StructureToPtr(conferenceInfo, pConfBaseInfo, false);
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_ConfMod(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), pConfBaseInfo)))
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pConfBaseInfo);
            }
        }

        /// <summary>
        /// 会议密码
        /// </summary>
        public string Password
        {
            // The raw text of the first password box; the confirm box is compared only in
            // buttonApplyInfoSetting_Click.
            get { return textBoxPassword.Text;}
        }

        /// <summary>
        /// 根据界面控件状态转换为会议类型（即BVCU_Conf_BaseInfo的iMode结构体取值）
        /// </summary>
        public int BVSDKConferenceMode
        {
            // Builds a bitmask: the base is 0 for discussion or 1 for chairman. Then add 0 for
            // invite, 16 for password or 32 for free, plus 128 for auto-agree and 256 for
            // auto-start, each only when checked and enabled. For example, chairman with password
            // join and auto-start on gives 1 + 16 + 256 = 273. The result is -1 when no mode radio
            // or no join radio is checked.
            get
            {
                int attMode = -1;
                if(radioButtonDiscussion.Checked)
                {
                    attMode = 0;        //讨论组会议
                }else if(radioButtonHostConference.Checked){
                    attMode = 1;        //主持人会议
                }else{
                    return attMode;
                }

                if(radioButtonAttendConfInvite.Checked)
                {
                    attMode += 0;       //邀请加入
                }else if(radioButtonAttendConfPsw.Checked){
                    attMode += 16;      //输入密码加入
                }else if(radioButtonAttendConfFree.Checked){
                    attMode += 32;      //无密码加入
                }else{
                    return -1;
                }

                // Because Enabled is also required, a check mark left over in discussion mode,
                // where both boxes are disabled, adds nothing to the mask.
                if(radioButtonApplyAutoAgree.Checked && radioButtonApplyAutoAgree.Enabled)
                {
                    attMode += 128;     //自动同意发言请求
                }

                if (checkBoxConferenceAutoAtart.Checked && checkBoxConferenceAutoAtart.Enabled)
                {
                    attMode += 256;     //自动开始会议
                }
                else
                {
                    attMode += 0;
                }

                return attMode;
            }
        }

        /// <summary>
        /// 会议被删除时操作
        /// </summary>
        public void onConfDeleted()
        {
            // Only the name and ID boxes are cleared; m_currentConf and the other controls keep
            // their previous values.
            tNumEditBoxConfName.Text = null;
            textBoxConfId.Text = "";
        }
        private void buttonBeginConf_TextChanged(object sender, System.EventArgs e)
        {
            Console.WriteLine();
        }

        /// <summary>
        /// 配置是否为列表info
        /// </summary>
        private bool isListInfoConfig
        {
            // Write-only. True gives 42 pixels, a read-only name box and the down arrow; false
            // gives 300 pixels, an editable name and the up arrow. Because the control auto-sizes
            // with GrowAndShrink, its own height follows the group box, and the dialog is then
            // asked to reflow around it.
            set
            {
                this.groupBoxConferenceConfig.Height = value ? innormalHeight : normalHeight;
                _bIsListInfoConfig = value;
                this.tNumEditBoxConfName.ReadOnly = value;
                this.btnSwitchListInfo.Text = value ? "▾" : "▴";
                if (null != m_conferenceDialogInfo)
                {
                    m_conferenceDialogInfo.reSizeinfoControl();
                }
            }
        }

        /// <summary>
        /// 按钮点击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSwitchListInfo_Click(object sender, EventArgs e)
        {
            // Flips the stored state, so each click alternates between collapsed and expanded.
            isListInfoConfig = !_bIsListInfoConfig;
        }

        /// <summary>
        /// 当前控件的高度
        /// </summary>
        /// <returns></returns>
        public int getHeight()
        {
            // Reflects the current collapsed or expanded state, since the control auto-sizes to
            // the group box height chosen by isListInfoConfig.
            return this.Height; 
        }

        /// <summary>
        /// 重置
        /// </summary>
        internal void reset()
        {
            // Clears the identity fields and disables the whole control until the next displayConf
            // call turns it on again.
            tNumEditBoxConfName.Text = "";
            textBoxConfId.Text = "";
            this.Enabled = false;
        }

        /// <summary>
        /// 统一刷新界面按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession || m_currentConf == null)
            {   //检验会话是否存在
                return;
            }

            // The request type is 1 for the monitor tab and 3 for the manage tab; any other tab
            // keeps 1. The SDK is then asked again for this conference's information.
            int iType = 1;
            if (m_globalParam.conferenceLeft.GetTabCtrlSelectedTab == ConferenceLeft.TabCtrlSelectedTab.TabPageConfMonitor)
            {
                iType = 1;
            }
            else if (m_globalParam.conferenceLeft.GetTabCtrlSelectedTab == ConferenceLeft.TabCtrlSelectedTab.TabPageManageConf)
            {
                iType = 3;
            }

            SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), iType);
        }

        private void radioButtonDiscussion_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the host radio. The auto-start and auto-agree boxes are enabled exactly
            // while the chairman mode is selected, and their check marks are left untouched.
            RadioButton hostConference = sender as RadioButton;
            if (hostConference == radioButtonHostConference)
            {
                checkBoxConferenceAutoAtart.Enabled = hostConference.Checked;
                radioButtonApplyAutoAgree.Enabled = hostConference.Checked;
            }
        }

        #region 发送本地开始会议防止过快点击
        /// <summary>
        /// True while the 1.5-second lockout after a start or end click is running.
        /// </summary>
        private bool _isSendAlready = false;                        //是否需要继续等待发送本地会议事件
        /// <summary>
        /// 发送是否完全
        /// </summary>
        private bool isSendAlready
        {
            get
            {
                return _isSendAlready;
            }
            // Setting true disables the launch button and starts the timer. Setting false only
            // re-enables the button; the timer itself is stopped in its Tick handler.
            set
            {
                _isSendAlready = value;
                this.buttonStartEndLaunchConference.Enabled = !value;
                if (value)
                {
                    sendStartConferenceClock.Start();
                }
            }
        }

        private System.Windows.Forms.Timer sendStartConferenceClock;
        private string strRaiseConference;
        private string strStartConference;
        private string strEndConference;
        private string strStartRecording;
        private string strEndRecording;

        /// <summary>
        /// 发送需要开始/结束会议事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartEndLaunchConference_Click(object sender, EventArgs e)
        {
            // Clicks during the lockout are ignored without sending anything.
            if (isSendAlready)
            {
                return;
            }
            // Discussion groups toggle through startConference according to status. Chairman
            // conferences with bAutoStart always send ConfStart; otherwise they toggle. Any other
            // mode sends nothing and starts no lockout.
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup)
            {
                startConference();
                isSendAlready = true;
            }
            else if (m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                if (m_currentConf.bAutoStart)
                {
                    SelraRix.BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
                    isSendAlready = true;
                }
                else
                {
                    startConference();
                    isSendAlready = true;
                }
            }
        }

        private void initialSendStartConference()
        {
            sendStartConferenceClock = new System.Windows.Forms.Timer();
            if (sendStartConferenceClock == null) { 
                    return; 
            }
            // 1500 ms, the length of the lockout after each click.
            sendStartConferenceClock.Interval = 1500;
            sendStartConferenceClock.Tick += new System.EventHandler(sendStartConferenceClock_Tick);
        }

        private void sendStartConferenceClock_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per lockout; clearing the flag then
            // re-enables the button.
            sendStartConferenceClock.Stop();
            this.isSendAlready = false;
            this.buttonStartEndLaunchConference.Enabled = true;
        }

        /// <summary>
        /// 开始会议
        /// </summary>
        /// 
        private void startConference()
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {   //会话已经不存在
                return;
            }

            // Same toggle as buttonConfBeginStop_Click: Started sends a stop request, Stoped sends
            // a start request, and any other status sends nothing.
            if (m_currentConf.status == Conference.Conf.Status.Started)
            {   //正在召开的会议，则为结束会议操作
                SelraRix.BVSDKAdapter.ManagedLayer_ConfStop(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            else if (Conference.Conf.Status.Stoped == m_currentConf.status)
            {   //没有召开的会议，则为开始会议操作
                SelraRix.BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }
        #endregion

        private void ConferenceAdminInfo_Load(object sender, EventArgs e)
        {
            // The five button label strings are loaded here, so displayConf gets translated labels
            // once the control has loaded.
            changeLanguage();
        }

        /// <summary>
        /// 国际化显示文本
        /// </summary>
        public void changeLanguage()
        {
            // Translates the control texts first. It then reads the five labels used by
            // displayConf, each with a Chinese default for when no translation exists, and finally
            // applies the language font.
            SelraRix.MultiLanguage.ReadConvertString(this);
            strRaiseConference = SelraRix.MultiLanguage.ConvertString("ConferenceAdminInfo", "RaiseConference", "发起会议");
            strStartConference = SelraRix.MultiLanguage.ConvertString("ConferenceAdminInfo", "StartConference", "开始会议");
            strEndConference = SelraRix.MultiLanguage.ConvertString("ConferenceAdminInfo", "EndConference", "结束会议");
            strStartRecording = SelraRix.MultiLanguage.ConvertString("ConferenceAdminInfo", "StartRecording", "开始录音");
            strEndRecording = SelraRix.MultiLanguage.ConvertString("ConferenceAdminInfo", "EndRecording", "结束录音");
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        #region 发送录音事件放置过快点击
        private System.Windows.Forms.Timer sendStartRecordClock;
        /// <summary>
        /// True while the 1.5-second lockout on the recording button is running.
        /// </summary>
        private bool _isSendRecordAlready = false;

        /// <summary>
        /// 录音初始化
        /// </summary>
        private void initialSendStartRecord()
        {
            sendStartRecordClock = new System.Windows.Forms.Timer();
            if (sendStartRecordClock == null)
            {
                return;
            }
            sendStartRecordClock.Interval = 1500;
            sendStartRecordClock.Tick += new System.EventHandler(sendStartRecordClock_Tick);
        }

        private void sendStartRecordClock_Tick(object sender, EventArgs e)
        {
            // Same one-shot pattern as the conference timer: stop it, then clear the flag so the
            // recording button is enabled again.
            sendStartRecordClock.Stop();
            this.isSendRecordAlready = false;
            this.buttonStartEndRecording.Enabled = true;
        }

        private bool isSendRecordAlready{
            get {
                return _isSendRecordAlready;
            }
            set
            {
                _isSendRecordAlready = value;
                // Setting true disables the recording button and starts its timer; setting false
                // only re-enables the button.
                this.buttonStartEndRecording.Enabled = !value;
                if (value)
                {
                    sendStartRecordClock.Start();
                }
            }
        }

        private void buttonStartEndRecording_Click(object sender, EventArgs e)
        {
            if (isSendRecordAlready)
            {
                return;
            }

            // The lockout starts even when startOrEndRecord returned early without sending.
            startOrEndRecord();
            isSendRecordAlready = true;
        }

        private void startOrEndRecord()
        {
            if (null == m_globalParam.garnemexSession.DefaultSession || this.m_currentConf == null)
            {   //检验会话是否存在
                return;
            }

            //修改录音机
            string szRecordNRUID = "";                  //录音机ID，空即为会话自己，也可以指定其他录音机ID
            // When recording is Stoped, the recorder ID is the fixed "NRU_" value; in any other
            // status it stays empty. That field is the only thing that separates the start request
            // from the end request built below.
            if (Conference.Conf.RecordingStatus.Stoped == m_currentConf.recordingStatus)
            {
                szRecordNRUID = "NRU_";
            }

            IntPtr pConfBaseInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(SelraRix.GARNEMEX_Conf_BaseInfo)));
            //根据相关属性获取信息
            SelraRix.GARNEMEX_Conf_BaseInfo conferenceInfo = new SelraRix.GARNEMEX_Conf_BaseInfo();
            conferenceInfo.szID     = m_currentConf.id;
            conferenceInfo.szName   = m_currentConf.name;
            // Unlike the apply handler, the name and mode come from the cached conference, so
            // unapplied edits in the form are not sent. The password still comes from the text
            // box.
            conferenceInfo.iMode    = m_currentConf.iMode;
            conferenceInfo.szPassword = Password;
            conferenceInfo.szRecordNRUID = szRecordNRUID;
            System.Runtime.InteropServices.Marshal.StructureToPtr(conferenceInfo, pConfBaseInfo, false);
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_ConfMod(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), pConfBaseInfo)))
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pConfBaseInfo);
            }
        }
        #endregion

        /// <summary>
        /// 权限控制相关控件enable状态
        /// </summary>
        /// <param name="bEnabled"></param>
        public void IsControlEnabledByPermission(bool bEnabled)
        {
            // With permission off, the name becomes read-only and both option groups, the
            // recording button and the apply button are disabled. The toggle, refresh and launch
            // buttons are left as they are.
            this.tNumEditBoxConfName.ReadOnly = !bEnabled;
            groupBox1.Enabled = bEnabled;
            groupBox2.Enabled = bEnabled;
            buttonStartEndRecording.Enabled = bEnabled;
            buttonApplyInfoSetting.Enabled = bEnabled;
        }

        /// <summary>
        /// 通用主界面部分显示控件隐藏
        /// </summary>
        public void GeneralCallHiddenInterface()
        {
            // Only these two buttons are hidden; all the other controls keep their visibility.
            this.buttonStartEndRecording.Visible = false;
            this.buttonApplyInfoSetting.Visible = false;
        }

    }
}
