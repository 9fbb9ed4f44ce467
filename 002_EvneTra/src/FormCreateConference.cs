/*
 * The parameterless constructor starts as a discussion conference joined by invitation, and the
 * other constructor loads an existing conference on top of that. radioButtonMode_CheckedChanged
 * runs whenever a mode radio changes and enables the auto options only for a chairman conference
 * and the password boxes only for password joining. buttonOK_Click checks the input and closes the
 * dialog only when it is valid. The caller then reads ConferenceName, Password,
 * BVSDKConferenceMode and ConfAutoStarted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// 创建会议 / 修改会议: name, speak mode, join mode (with its password) and the chairman
    /// options of a conference, turned into the SDK's iMode bits as ConferenceAdminInfo does.
    /// </summary>
    public class FormCreateConference : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelConferenceName;
        private TextBox textBoxConfName;
        private GroupBox groupBoxMode;
        private RadioButton radioButtonDiscussion;
        private RadioButton radioButtonHostConference;
        private CheckBox checkBoxApplyAutoAgree;
        private CheckBox checkBoxConferenceAutoStart;
        private GroupBox groupBoxAttend;
        private RadioButton radioButtonAttendConfInvite;
        private RadioButton radioButtonAttendConfPsw;
        private RadioButton radioButtonAttendConfFree;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelPasswordConfirm;
        private TextBox textBoxPasswordConfirm;
        private Button buttonOK;
        private Button buttonCancel;

        public FormCreateConference()
        {
            InitializeComponent();
            // Setting Checked here fires radioButtonMode_CheckedChanged, so both auto options and
            // the password boxes start disabled.
            radioButtonDiscussion.Checked = true;
            radioButtonAttendConfInvite.Checked = true;
        }

        /// <summary>
        /// 修改会议: starts from the conference's settings.
        /// </summary>
        public FormCreateConference(Conference.Conf conf) : this()
        {
            // With no conference the dialog keeps the defaults of a new one.
            if (conf == null)
            {
                return;
            }
            textBoxConfName.Text = conf.name;
            // If the conference is not a chairman conference, discussion stays checked from the
            // other constructor. Likewise, if the join mode is neither password nor free,
            // invitation stays checked.
            radioButtonHostConference.Checked = conf.mode == Conference.Conf.Mode.Chairman;
            checkBoxApplyAutoAgree.Checked = conf.bAutoApply;
            checkBoxConferenceAutoStart.Checked = conf.bAutoStart;
            radioButtonAttendConfPsw.Checked = conf.attendMode == Conference.Conf.AttendMode.Password;
            radioButtonAttendConfFree.Checked = conf.attendMode == Conference.Conf.AttendMode.Free;
        }

        public string ConferenceName
        {
            get { return textBoxConfName.Text; }
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        /// <summary>
        /// The iMode bits: speak mode (discussion 0, chairman 1), join mode (invite 0, password 16,
        /// free 32), and for a chairman conference auto-agree 128 and auto-start 256.
        /// </summary>
        public int BVSDKConferenceMode
        {
            get
            {
                // Example: chairman, free joining and auto-start ticked give SPEAK_CHAIRMAN +
                // JOIN_FREE + START_FOREVER. Invitation joining adds nothing.
                int attMode = radioButtonHostConference.Checked ? Conference.GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN : Conference.GARNEMEX_CONF_MODE_SPEAK_DISCUSSIONGROUP;
                if (radioButtonAttendConfPsw.Checked)
                {
                    attMode += Conference.GARNEMEX_CONF_MODE_JOIN_PASSWORD;
                }
                else if (radioButtonAttendConfFree.Checked)
                {
                    attMode += Conference.GARNEMEX_CONF_MODE_JOIN_FREE;
                }
                // A box ticked in chairman mode keeps Checked after the user switches to
                // discussion, but is then disabled. The Enabled test leaves it out of the mode in
                // that case.
                if (checkBoxApplyAutoAgree.Checked && checkBoxApplyAutoAgree.Enabled)
                {
                    attMode += Conference.GARNEMEX_CONF_MODE_APPLY_AUTOAGREE;
                }
                if (ConfAutoStarted())
                {
                    attMode += Conference.GARNEMEX_CONF_MODE_START_FOREVER;
                }
                return attMode;
            }
        }

        /// <summary>
        /// A chairman conference set to start by itself is created started.
        /// </summary>
        public bool ConfAutoStarted()
        {
            return checkBoxConferenceAutoStart.Checked && checkBoxConferenceAutoStart.Enabled;
        }

        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            // The auto options belong to a chairman conference only.
            checkBoxApplyAutoAgree.Enabled = checkBoxConferenceAutoStart.Enabled = radioButtonHostConference.Checked;
            // Text typed into the password boxes stays when another join mode is picked, and
            // Password returns it whatever the mode.
            textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = radioButtonAttendConfPsw.Checked;
        }

        /// <summary>
        /// The name is needed, and in password mode a password typed twice alike.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string txt = null;
            // The name is trimmed only for this check; ConferenceName returns the text untrimmed.
            if (textBoxConfName.Text.Trim().Length == 0)
            {
                txt = MultiLanguage.ConvertString("SHOW_BOX_MSG", "INPUT_MEETING_NAME", "请输入会议名称");
            }
            else if (radioButtonAttendConfPsw.Checked && textBoxPassword.Text.Length == 0)
            {
                txt = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PSD_NULL", "密码不能为空");
            }
            else if (radioButtonAttendConfPsw.Checked && !textBoxPassword.Text.Equals(textBoxPasswordConfirm.Text))
            {
                txt = MultiLanguage.ConvertString("SHOW_BOX_MSG", "TWO_PSD_NOT_EQUAL", "两次密码不一致");
            }
            if (txt != null)
            {
                CuToInterface.showWinMsgBox(txt, MessageBoxIcon.Stop, MessageBoxButtons.OK);
                // Leaving DialogResult unset keeps the dialog open for a correction.
                return;
            }
            // buttonOK has no DialogResult of its own, so this assignment is what closes the modal
            // dialog. Enter reaches the same check through AcceptButton.
            DialogResult = DialogResult.OK;
        }

        private void FormCreateConference_Load(object sender, EventArgs e)
        {
            // Runs after InitializeComponent, so the language strings replace the Chinese default
            // texts set there.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits the name and both password boxes to 63 characters, and wires all five mode radios
        /// to the same handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelConferenceName = new Label();
            this.textBoxConfName = new TextBox();
            this.groupBoxMode = new GroupBox();
            this.radioButtonDiscussion = new RadioButton();
            this.radioButtonHostConference = new RadioButton();
            this.checkBoxApplyAutoAgree = new CheckBox();
            this.checkBoxConferenceAutoStart = new CheckBox();
            this.groupBoxAttend = new GroupBox();
            this.radioButtonAttendConfInvite = new RadioButton();
            this.radioButtonAttendConfPsw = new RadioButton();
            this.radioButtonAttendConfFree = new RadioButton();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.labelPasswordConfirm = new Label();
            this.textBoxPasswordConfirm = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxMode.SuspendLayout();
            this.groupBoxAttend.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelConferenceName / textBoxConfName
            // 
            this.labelConferenceName.Location = new Point(12, 15);
            this.labelConferenceName.Name = "labelConferenceName";
            this.labelConferenceName.Size = new Size(80, 18);
            this.labelConferenceName.Text = "会议名称";
            this.textBoxConfName.Location = new Point(98, 12);
            this.textBoxConfName.MaxLength = 63;
            this.textBoxConfName.Name = "textBoxConfName";
            this.textBoxConfName.Size = new Size(250, 21);
            this.textBoxConfName.TabIndex = 0;
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.Controls.Add(this.radioButtonDiscussion);
            this.groupBoxMode.Controls.Add(this.radioButtonHostConference);
            this.groupBoxMode.Controls.Add(this.checkBoxApplyAutoAgree);
            this.groupBoxMode.Controls.Add(this.checkBoxConferenceAutoStart);
            this.groupBoxMode.Location = new Point(12, 42);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Size = new Size(336, 72);
            this.groupBoxMode.TabIndex = 1;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Text = "会议类型";
            this.radioButtonDiscussion.Location = new Point(12, 18);
            this.radioButtonDiscussion.Name = "radioButtonDiscussion";
            this.radioButtonDiscussion.Size = new Size(150, 20);
            this.radioButtonDiscussion.Text = "讨论组会议";
            this.radioButtonDiscussion.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            this.radioButtonHostConference.Location = new Point(170, 18);
            this.radioButtonHostConference.Name = "radioButtonHostConference";
            this.radioButtonHostConference.Size = new Size(150, 20);
            this.radioButtonHostConference.Text = "主持人会议";
            this.radioButtonHostConference.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            this.checkBoxApplyAutoAgree.Location = new Point(12, 44);
            this.checkBoxApplyAutoAgree.Name = "checkBoxApplyAutoAgree";
            this.checkBoxApplyAutoAgree.Size = new Size(150, 20);
            this.checkBoxApplyAutoAgree.Text = "自动同意发言";
            this.checkBoxConferenceAutoStart.Location = new Point(170, 44);
            this.checkBoxConferenceAutoStart.Name = "checkBoxConferenceAutoStart";
            this.checkBoxConferenceAutoStart.Size = new Size(150, 20);
            this.checkBoxConferenceAutoStart.Text = "自动开始会议";
            // 
            // groupBoxAttend
            // 
            this.groupBoxAttend.Controls.Add(this.radioButtonAttendConfInvite);
            this.groupBoxAttend.Controls.Add(this.radioButtonAttendConfPsw);
            this.groupBoxAttend.Controls.Add(this.radioButtonAttendConfFree);
            this.groupBoxAttend.Controls.Add(this.labelPassword);
            this.groupBoxAttend.Controls.Add(this.textBoxPassword);
            this.groupBoxAttend.Controls.Add(this.labelPasswordConfirm);
            this.groupBoxAttend.Controls.Add(this.textBoxPasswordConfirm);
            this.groupBoxAttend.Location = new Point(12, 120);
            this.groupBoxAttend.Name = "groupBoxAttend";
            this.groupBoxAttend.Size = new Size(336, 104);
            this.groupBoxAttend.TabIndex = 2;
            this.groupBoxAttend.TabStop = false;
            this.groupBoxAttend.Text = "加入方式";
            this.radioButtonAttendConfInvite.Location = new Point(12, 18);
            this.radioButtonAttendConfInvite.Name = "radioButtonAttendConfInvite";
            this.radioButtonAttendConfInvite.Size = new Size(100, 20);
            this.radioButtonAttendConfInvite.Text = "邀请加入";
            this.radioButtonAttendConfInvite.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            this.radioButtonAttendConfPsw.Location = new Point(116, 18);
            this.radioButtonAttendConfPsw.Name = "radioButtonAttendConfPsw";
            this.radioButtonAttendConfPsw.Size = new Size(100, 20);
            this.radioButtonAttendConfPsw.Text = "密码加入";
            this.radioButtonAttendConfPsw.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            this.radioButtonAttendConfFree.Location = new Point(220, 18);
            this.radioButtonAttendConfFree.Name = "radioButtonAttendConfFree";
            this.radioButtonAttendConfFree.Size = new Size(100, 20);
            this.radioButtonAttendConfFree.Text = "自由加入";
            this.radioButtonAttendConfFree.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            this.labelPassword.Location = new Point(12, 48);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(90, 18);
            this.labelPassword.Text = "密码";
            this.textBoxPassword.Location = new Point(106, 45);
            this.textBoxPassword.MaxLength = 63;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(218, 21);
            this.labelPasswordConfirm.Location = new Point(12, 75);
            this.labelPasswordConfirm.Name = "labelPasswordConfirm";
            this.labelPasswordConfirm.Size = new Size(90, 18);
            this.labelPasswordConfirm.Text = "确认密码";
            this.textBoxPasswordConfirm.Location = new Point(106, 72);
            this.textBoxPasswordConfirm.MaxLength = 63;
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.PasswordChar = '*';
            this.textBoxPasswordConfirm.Size = new Size(218, 21);
            // 
            // buttonOK / buttonCancel
            // 
            this.buttonOK.Location = new Point(192, 234);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(273, 234);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "取消";
            // 
            // FormCreateConference
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(360, 270);
            this.Controls.Add(this.labelConferenceName);
            this.Controls.Add(this.textBoxConfName);
            this.Controls.Add(this.groupBoxMode);
            this.Controls.Add(this.groupBoxAttend);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreateConference";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "创建会议";
            this.Load += new EventHandler(this.FormCreateConference_Load);
            this.groupBoxMode.ResumeLayout(false);
            this.groupBoxAttend.ResumeLayout(false);
            this.groupBoxAttend.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
