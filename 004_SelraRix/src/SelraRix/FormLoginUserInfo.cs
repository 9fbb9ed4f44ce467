/*
 * Shows read-only details of the current login session in one window at a time, with a running
 * hh:mm:ss count of how long the session has been online. Load and every size change call
 * ShowLoginInfo. It shows the form, asks the SDK adapter for the session info, fills the boxes and
 * seeds the seconds counter that the one-second timer then advances. With no session, or if the
 * query fails, ClearInfo blanks the boxes and stops the timer. Closing the form stops the timer,
 * and the password button opens its dialog only while a session exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SelraRix;

namespace SelraRix
{
    public partial class FormLoginUserInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the most recently built instance, so building a new form closes an earlier one
        /// that is still alive.
        /// </summary>
        private static FormLoginUserInfo buffer = null;   //单实例机制

        System.Windows.Forms.Timer tickTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Despite its name this is the online duration in whole seconds; ShowLoginInfo seeds it
        /// and each tick adds to it.
        /// </summary>
        long tickStartTime;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLoginUserInfo;
        private System.Windows.Forms.Label labServerName;
        private System.Windows.Forms.Label labServerID;
        private System.Windows.Forms.Label labServerPort;
        private System.Windows.Forms.Label labServerAddress;
        private System.Windows.Forms.Label labServerVersion;
        private System.Windows.Forms.Label labLoginName;
        private System.Windows.Forms.TextBox tbxLoginName;
        private System.Windows.Forms.TextBox tbxServerVersion;
        private System.Windows.Forms.TextBox tbxServerName;
        private System.Windows.Forms.TextBox tbxServerID;
        private System.Windows.Forms.TextBox tbxServerPort;
        private System.Windows.Forms.TextBox tbxServerAddress;
        private System.Windows.Forms.Label labLoginTime;
        private System.Windows.Forms.Label lanLoginSusTime;
        private System.Windows.Forms.Label labSmartEyeDoMain;
        private System.Windows.Forms.TextBox tbxSmartEyeDoMain;
        private System.Windows.Forms.TextBox tbxLoginSustainedTime;
        private System.Windows.Forms.TextBox tbxLoginTime;
        private System.Windows.Forms.Label labClintID;
        private System.Windows.Forms.TextBox tbxClintID;
        private System.Windows.Forms.TextBox tbxLoginID;
        private System.Windows.Forms.Label labLoginID;
        private System.Windows.Forms.Button buttonModUserPass;

        #endregion

        public FormLoginUserInfo()
        {
            InitializeComponent();
            // The earlier instance is closed before the field is pointed at this one.
            if (buffer != null && !buffer.IsDisposed)
            {
                buffer.Close();
            }
            buffer = this;

            tickStartTime = 0;
            // At 1000 ms each tick adds Interval / 1000 = 1 second to the counter.
            tickTimer.Interval = 1000;
            tickTimer.Tick += new EventHandler(tickTimer_Tick);
            // The timer stays off until a session query succeeds.
            tickTimer.Enabled = false;
        }

        void tickTimer_Tick(object sender, EventArgs e)
        {
            // While the counter is zero, as after construction or after an online time under 1000
            // ms, the tick changes nothing.
            if (tickStartTime == 0)
                return;

            // For example, 3725 s gives hour 1, minute (3725 - 3600) / 60 = 2 and second 5, shown
            // as "01:02:05".
            long hour = tickStartTime / 3600;
            long minute = (tickStartTime - hour * 3600) / 60;
            long second = tickStartTime - hour * 3600 - minute * 60;
            this.tbxLoginSustainedTime.Text = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);

            // The counter is advanced after it is displayed, so each tick shows the value the
            // previous tick stored.
            tickStartTime += (tickTimer.Interval / 1000);
        }

        private void ShowLoginInfo()
        {
            // The form is shown first, so it stays visible even when the fields are then cleared.
            this.Show();
            GlobalParam param = GlobalParam.GetInstance();
            if (null == param || null == param.garnemexSession || null == param.garnemexSession.DefaultSession || IntPtr.Zero == param.garnemexSession.DefaultSession.session)
            {
                ClearInfo();
                return;
            }

            GARNEMEX_SessionInfo szSessionInfo = new GARNEMEX_SessionInfo();
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetSessionInfo(param.garnemexSdkHandle, param.garnemexSession.DefaultSession.session, ref szSessionInfo)))
            {
                // iOnlineTime is in milliseconds; integer division drops the remainder, so 3725999
                // becomes 3725 seconds.
                long sec = tickStartTime = szSessionInfo.iOnlineTime / 1000;
                long hour = sec / 3600;
                long minute = (sec - hour * 3600) / 60;
                sec = sec - hour * 3600 - minute * 60;

                tbxClintID.Text = szSessionInfo.iApplierID.ToString();
                tbxLoginName.Text = szSessionInfo.ServerParam.szUserName;
                // iLoginTime counts milliseconds from 1970-01-01. The parsed date has unspecified
                // kind, which ToLocalTime treats as UTC before converting it to local time.
                DateTime starttime = DateTime.Parse("1970/01/01 00:00:00").AddMilliseconds(szSessionInfo.iLoginTime).ToLocalTime();
                tbxLoginTime.Text = starttime.ToString("yyyy-MM-dd HH:mm:ss");

                tbxServerAddress.Text = szSessionInfo.ServerParam.szServerAddr;
                tbxServerID.Text = szSessionInfo.szServerID;
                tbxServerName.Text = szSessionInfo.szServerName;
                tbxServerPort.Text = szSessionInfo.ServerParam.iServerPort.ToString();
                tbxServerVersion.Text = szSessionInfo.szServerVersion;
                tbxSmartEyeDoMain.Text = szSessionInfo.szDomain;
                tbxLoginSustainedTime.Text = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, sec);

                tbxLoginID.Text = szSessionInfo.ServerParam.szClientID;
                tickTimer.Enabled = true;
            }
            else
            {
                ClearInfo();
            }
        }

        private void ClearInfo()
        {
            // The timer stops first; otherwise its next tick would refill the cleared duration
            // box.
            tickTimer.Enabled = false;

            tbxClintID.Text = string.Empty;
            tbxLoginName.Text = string.Empty;
            tbxLoginSustainedTime.Text = string.Empty;
            tbxLoginTime.Text = string.Empty;
            tbxServerAddress.Text = string.Empty;
            tbxServerID.Text = string.Empty;
            tbxServerName.Text = string.Empty;
            tbxServerPort.Text = string.Empty;
            tbxServerVersion.Text = string.Empty;
            tbxSmartEyeDoMain.Text = string.Empty;
            tbxLoginID.Text = string.Empty;
        }

        private void FormLoginUserInfo_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
            ShowLoginInfo();
        }

        private void FormLoginUserInfo_SizeChanged(object sender, EventArgs e)
        {
            // Every resize queries the session again and reseeds the counter from the value it
            // returns.
            ShowLoginInfo();
        }

        private void FormLoginUserInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            tickTimer.Enabled = false;
        }

        /// <summary>
        /// Load calls this before filling the fields, so translated text and fonts are in place
        /// first.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void buttonModUserPass_Click(object sender, EventArgs e)
        {
            GlobalParam param = GlobalParam.GetInstance();
            // The same session check as ShowLoginInfo; without a live session the click does
            // nothing.
            if (null == param || null == param.garnemexSession || null == param.garnemexSession.DefaultSession || IntPtr.Zero == param.garnemexSession.DefaultSession.session)
            {
                return;
            }

            FormModUserPass frmModUserPass = new FormModUserPass(param);
            // ShowDialog blocks until the password dialog is closed.
            frmModUserPass.ShowDialog();
        }
    }
}
