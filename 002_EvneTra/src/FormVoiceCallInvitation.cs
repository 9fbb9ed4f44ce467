/*
 * Shows a borderless, always-on-top popup for an incoming voice call invitation, with the
 * inviter's name and account and two labels that act as answer and refuse buttons. The constructor
 * turns the command timeout from milliseconds into whole seconds. A one-second timer counts ticks
 * and closes the popup when that count is reached. The answer, refuse, close-label, timeout and
 * session-disconnect paths all go through CloseForm, which stops the main form's ring sound before
 * closing. Only answering sets DialogResult to OK first, so a caller can tell an accepted call
 * apart from every other way the popup ends. Pressing on any of the three panels drags the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using SelraRix;
using static SelraRix.UserGroupInfo;

namespace EvneTra
{
    public class FormVoiceCallInvitation : Form
    {
        /// <summary>
        /// Background shades for the normal, hover and pressed states of the two button labels: the
        /// red set goes to labelRefuse and the green set to labelAnswer, and the defaults match the
        /// colours given in InitializeComponent.
        /// </summary>
        private readonly Color m_redColor_Default = Color.FromArgb(218, 79, 71);
        private readonly Color m_redColor_Enter = Color.FromArgb(243, 86, 77);
        private readonly Color m_redColor_Down = Color.FromArgb(196, 65, 58);
        private readonly Color m_greenColor_Default = Color.FromArgb(96, 174, 64);
        private readonly Color m_greenColor_Enter = Color.FromArgb(116, 205, 80);
        private readonly Color m_greenColor_Down = Color.FromArgb(88, 162, 57);

        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a press as a press on a
        /// title bar, which is how this captionless form can still be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0x00A1; 
        public const int HT_CAPTION = 0x0002;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ReleaseCapture();

        private MonitorGlobalParam m_globalParam;       // 全局参数
        /// <summary>
        /// Timeout in seconds, compared against m_iTickCount, which counts the one-second timer
        /// ticks since the popup was created.
        /// </summary>
        private int m_iTimeOut;
        private int m_iTickCount;

        private IContainer components;
        private Panel panelTitle;
        private Panel panelContent;
        private Panel panelBottom;
        private Label labelTitle;
        private Label labelClose;
        private PictureBox pictureBoxMicrophone;
        private Label labelStatusText;
        private Label labelInviter;
        private Label labelAnswer;
        private Label labelRefuse;
        private Timer timer;

        public FormVoiceCallInvitation(MonitorGlobalParam globalParam, GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            m_iTickCount = 0;
            // Integer division drops the remainder: 30000 ms gives 30, while 500 ms gives 0, so
            // the first tick (count 1 >= 0) closes the popup.
            m_iTimeOut = command.iTimeOut / 1000;
            SetInviterName(stOpenDialog.szApplyerUserID);
        }

        private void SetInviterName(string userAccount)
        {
            string strInviter = userAccount;
            // If the account is not found in the user list, the raw account is used as the name,
            // so the label reads "account(account)".
            UserInfo user = m_globalParam.userGroupInfo.findUserFromAllUserList(userAccount);
            if (user != null)
            {
                strInviter = user.Name;
            }
            labelInviter.Text = strInviter + "(" + userAccount + ")";
        }

        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            //拖动窗体
            if (e.Button == MouseButtons.Left)
            {
                // The control that received MouseDown holds the mouse capture, and it must release
                // it for the system to take over the simulated caption press and move the window.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void labelClose_MouseEnter(object sender, EventArgs e)
        {
            labelClose.Image = Properties.Resources.close_Enter1;
        }

        private void labelClose_MouseLeave(object sender, EventArgs e)
        {
            labelClose.Image = Properties.Resources.close_Normal2;
        }

        private void labelClose_MouseDown(object sender, MouseEventArgs e)
        {
            labelClose.Image = Properties.Resources.close_Down;
        }

        private void labelClose_MouseUp(object sender, MouseEventArgs e)
        {
            // Closing on release rather than on press lets MouseDown first show the pressed image.
            CloseForm();
        }

        private void btnVoiceCall_Enter(object sender, EventArgs e)
        {
            Label btn = sender as Label;
            if (btn == labelAnswer)
            {
                btn.BackColor = m_greenColor_Enter;
            }
            if (btn == labelRefuse)
            {
                btn.BackColor = m_redColor_Enter;
            }
        }

        private void btnVoiceCall_Leave(object sender, EventArgs e)
        {
            Label btn = sender as Label;
            if (btn == labelAnswer)
            {
                btn.BackColor = m_greenColor_Default;
            }
            if (btn == labelRefuse)
            {
                btn.BackColor = m_redColor_Default;
            }
        }

        private void btnVoiceCall_Down(object sender, MouseEventArgs e)
        {
            Label btn = sender as Label;
            if (btn == labelAnswer)
            {
                btn.BackColor = m_greenColor_Down;
            }
            if (btn == labelRefuse)
            {
                btn.BackColor = m_redColor_Down;
            }
        }

        /// <summary>
        /// Releasing on either label closes the popup, and only labelAnswer marks the result as OK
        /// before that.
        /// </summary>
        private void btnVoiceCall_Up(object sender, MouseEventArgs e)
        {
            Label btn = sender as Label;
            if (btn == labelAnswer)
            {
                DialogResult = DialogResult.OK;
            }
            CloseForm();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            m_iTickCount++;
            if (m_iTickCount >= m_iTimeOut)
            {
                // The timer is stopped and disposed before closing so that no further tick can
                // call CloseForm again.
                timer.Stop();
                timer.Dispose();
                CloseForm();
            }
        }

        /// <summary>
        /// 会话连接断开
        /// </summary>
        public void onSessionDisconnect()
        {
            CloseForm();
        }

        /// <summary>
        /// Public so the owner can dismiss the popup, for example when the session drops. The ring
        /// sound is stopped here so that every way of closing silences it.
        /// </summary>
        public void CloseForm()
        {
            m_globalParam.MonitorMainForm.EndPlayPhoneRingSound();
            Close();
        }

        private void FormVoiceCallInvitation_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        private void ChangeLanguage()
        {
            labelTitle.Text = MultiLanguage.ConvertString("FormVoiceCall", "labelTitle.Ct", "语音通话邀请");
            labelStatusText.Text = MultiLanguage.ConvertString("FormVoiceCall", "labelStatusText.Ct", "发起了语音通话");
            labelAnswer.Text = MultiLanguage.ConvertString("FormVoiceCall", "labelAnswer.Ct", "接听");
            labelRefuse.Text = MultiLanguage.ConvertString("FormVoiceCall", "labelRefuse..Ct", "拒绝");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelTitle = new Panel();
            this.labelClose = new Label();
            this.labelTitle = new Label();
            this.panelContent = new Panel();
            this.labelStatusText = new Label();
            this.labelInviter = new Label();
            this.pictureBoxMicrophone = new PictureBox();
            this.panelBottom = new Panel();
            this.labelAnswer = new Label();
            this.labelRefuse = new Label();
            this.timer = new Timer(this.components);
            this.panelTitle.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxMicrophone).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = Color.FromArgb(82, 184, 222);
            this.panelTitle.Controls.Add(this.labelClose);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(358, 30);
            this.panelTitle.TabIndex = 0;
            this.panelTitle.MouseDown += new MouseEventHandler(this.Form_MouseDown);
            // 
            // labelClose
            // 
            this.labelClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelClose.Image = Properties.Resources.close_Normal2;
            this.labelClose.Location = new Point(333, 7);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new Size(16, 16);
            this.labelClose.TabIndex = 1;
            this.labelClose.MouseDown += new MouseEventHandler(this.labelClose_MouseDown);
            this.labelClose.MouseEnter += new EventHandler(this.labelClose_MouseEnter);
            this.labelClose.MouseLeave += new EventHandler(this.labelClose_MouseLeave);
            this.labelClose.MouseUp += new MouseEventHandler(this.labelClose_MouseUp);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Location = new Point(5, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(91, 14);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "语音通话邀请";
            // 
            // panelContent
            // 
            this.panelContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelContent.BackColor = Color.FromArgb(82, 184, 222);
            this.panelContent.Controls.Add(this.labelStatusText);
            this.panelContent.Controls.Add(this.labelInviter);
            this.panelContent.Controls.Add(this.pictureBoxMicrophone);
            this.panelContent.Location = new Point(0, 30);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new Size(358, 135);
            this.panelContent.TabIndex = 0;
            this.panelContent.MouseDown += new MouseEventHandler(this.Form_MouseDown);
            // 
            // labelStatusText
            // 
            this.labelStatusText.AutoSize = true;
            this.labelStatusText.ForeColor = Color.White;
            this.labelStatusText.Location = new Point(135, 76);
            this.labelStatusText.Name = "labelStatusText";
            this.labelStatusText.Size = new Size(89, 12);
            this.labelStatusText.TabIndex = 2;
            this.labelStatusText.Text = "发起了语音通话";
            // 
            // labelInviter
            // 
            this.labelInviter.AutoSize = true;
            this.labelInviter.ForeColor = Color.White;
            this.labelInviter.Location = new Point(135, 48);
            this.labelInviter.Name = "labelInviter";
            this.labelInviter.Size = new Size(71, 12);
            this.labelInviter.TabIndex = 2;
            this.labelInviter.Text = "userName( )";
            // 
            // pictureBoxMicrophone
            // 
            this.pictureBoxMicrophone.Image = Properties.Resources.VoiceCallMicrophone;
            this.pictureBoxMicrophone.Location = new Point(34, 32);
            this.pictureBoxMicrophone.Name = "pictureBoxMicrophone";
            this.pictureBoxMicrophone.Size = new Size(75, 70);
            this.pictureBoxMicrophone.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxMicrophone.TabIndex = 1;
            this.pictureBoxMicrophone.TabStop = false;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.FromArgb(220, 246, 248);
            this.panelBottom.Controls.Add(this.labelAnswer);
            this.panelBottom.Controls.Add(this.labelRefuse);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 165);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(358, 45);
            this.panelBottom.TabIndex = 0;
            this.panelBottom.MouseDown += new MouseEventHandler(this.Form_MouseDown);
            // 
            // labelAnswer
            // 
            this.labelAnswer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelAnswer.BackColor = Color.FromArgb(96, 174, 64);
            this.labelAnswer.ForeColor = Color.White;
            this.labelAnswer.Location = new Point(298, 12);
            this.labelAnswer.Name = "labelAnswer";
            this.labelAnswer.Size = new Size(48, 24);
            this.labelAnswer.TabIndex = 10;
            this.labelAnswer.Text = "接听";
            this.labelAnswer.TextAlign = ContentAlignment.MiddleCenter;
            this.labelAnswer.MouseDown += new MouseEventHandler(this.btnVoiceCall_Down);
            this.labelAnswer.MouseEnter += new EventHandler(this.btnVoiceCall_Enter);
            this.labelAnswer.MouseLeave += new EventHandler(this.btnVoiceCall_Leave);
            this.labelAnswer.MouseUp += new MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // labelRefuse
            // 
            this.labelRefuse.BackColor = Color.FromArgb(218, 79, 71);
            this.labelRefuse.ForeColor = Color.White;
            this.labelRefuse.Location = new Point(236, 12);
            this.labelRefuse.Name = "labelRefuse";
            this.labelRefuse.Size = new Size(48, 24);
            this.labelRefuse.TabIndex = 11;
            this.labelRefuse.Text = "拒绝";
            this.labelRefuse.TextAlign = ContentAlignment.MiddleCenter;
            this.labelRefuse.MouseDown += new MouseEventHandler(this.btnVoiceCall_Down);
            this.labelRefuse.MouseEnter += new EventHandler(this.btnVoiceCall_Enter);
            this.labelRefuse.MouseLeave += new EventHandler(this.btnVoiceCall_Leave);
            this.labelRefuse.MouseUp += new MouseEventHandler(this.btnVoiceCall_Up);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // FormVoiceCallInvitation
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(358, 210);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormVoiceCallInvitation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormVoiceCallInvitation";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormVoiceCallInvitation_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((ISupportInitialize)this.pictureBoxMicrophone).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
