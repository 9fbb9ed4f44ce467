using System;

namespace EvneTra
{
    public partial class DispatchLeft : System.Windows.Forms.UserControl
    {
        public DispatchLeft()
        {
            InitializeComponent();
            initTimer();
        }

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labellasttime = new System.Windows.Forms.Label();
            this.conferenceDialogInfo1 = new EvneTra.ConferenceDialogInfo();
            this.SuspendLayout();
            // 
            // labellasttime
            // 
            this.labellasttime.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labellasttime.Location = new System.Drawing.Point(3, 2);
            this.labellasttime.Name = "labellasttime";
            this.labellasttime.Size = new System.Drawing.Size(249, 22);
            this.labellasttime.TabIndex = 1;
            this.labellasttime.Text = "02:00:00";
            this.labellasttime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // conferenceDialogInfo1
            // 
            this.conferenceDialogInfo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.conferenceDialogInfo1.BackColor = System.Drawing.Color.White;
            this.conferenceDialogInfo1.Location = new System.Drawing.Point(0, 25);
            this.conferenceDialogInfo1.Name = "conferenceDialogInfo1";
            this.conferenceDialogInfo1.Size = new System.Drawing.Size(255, 438);
            this.conferenceDialogInfo1.TabIndex = 0;
            // 
            // DispatchLeft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labellasttime);
            this.Controls.Add(this.conferenceDialogInfo1);
            this.Name = "DispatchLeft";
            this.Size = new System.Drawing.Size(255, 463);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer;

        private int iTime = 7200;
        private void initTimer()
        {
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(timer_Tick);
        }

        private void iTimerReset()
        {
            iTime = 7200;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            doTimeLastCheck();
        }

        /// <param name="duration">秒</param>
        /// <returns>00:00:00</returns>
        private string sec_to_hms(int duration)
        {

            //  秒 转换 00:00:00

            TimeSpan t = new TimeSpan(0, 0, Convert.ToInt32(duration));

            string hours = "";

            if (t.Hours > 0)
            {
                hours = string.Format("{0:00}", t.Hours) + ":" + string.Format("{0:00}", t.Minutes) + ":" + string.Format("{0:00}", t.Seconds);
            }
            if (t.Hours == 0 && t.Minutes > 0)
            {
                hours = "00:" + string.Format("{0:00}", t.Minutes) + ":" + string.Format("{0:00}", t.Seconds);
            }
            if (t.Hours == 0 && t.Minutes == 0)
            {
                hours = "00:00:" + string.Format("{0:00}", t.Seconds);
            }
            return hours;
        }

        internal void onUserJointed(Conference.User user)
        {
            this.conferenceDialogInfo1.onUserJoint(user);
        }

        internal void onCreateConf(Conference.Conf conf)
        {
            this.m_conf = conf;
            this.conferenceDialogInfo1.displayAConference(null, conf, true, false, false);
            this.timer.Start();
        }

       

        internal void onDeleteUser(SelraRix.GARNEMEX_Conf_Participator_Info partInfo)
        {
            this.conferenceDialogInfo1.onDeleteUser(this.m_conf, partInfo);
        }

        Conference.Conf m_conf;

        internal void onModUser(Conference.User user)
        {
            this.conferenceDialogInfo1.onModUser(user);
        }

        private ConferenceDialogInfo conferenceDialogInfo1;

        private System.Windows.Forms.Label labellasttime;

        internal void onSessionDisconnect()
        {
            this.timer.Stop();
            iTimerReset();
            labellasttime.Text = sec_to_hms(iTime);
            this.conferenceDialogInfo1.onSessionDisconnect();
        }
        internal void ChangeLanguage()
        {
            conferenceDialogInfo1.ChangeLanguage();
        }
        private void doTimeLastCheck()
        {
            if (!isHasUserSpeak())
            {
                iTime--;
            }
            else
            {
                iTimerReset();
            }
            labellasttime.Text = sec_to_hms(iTime);


        }
        private Boolean isHasUserSpeak()
        {
            bool isSpeak = false;
            foreach (Conference.User user in m_conf.userList)
            {

                if (user.UserStatus == Conference.User.Status.SPEAKING)
                {
                    isSpeak = true;
                    break;
                }
            }
            return isSpeak;
        }

        public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            if (conferenceDialogInfo1 != null)
            {
                conferenceDialogInfo1.onGetOnlineUserList(userList);
            }

        }

        public string FindConfSpeakPeople()
        {
            return conferenceDialogInfo1.FindConfSpeakPeople();
        }
    }
}
