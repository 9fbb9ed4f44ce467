using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The conference panel of an ordinary member (the admin gets ConferenceAdminInfo): the
    /// conference's name, id, mode and status, read only.
    /// </summary>
    public class ConferenceCommonUserInfo : UserControl, ConferenceDialogInfo.ConferenceInfoDiaplay
    {
        private Conference.Conf m_currentConf;

        private System.ComponentModel.IContainer components = null;
        private Label labelConfName;
        private Label labelConfId;
        private Label labelConfMode;
        private Label labelConfStatus;

        private const int normalHeight = 84;

        public ConferenceCommonUserInfo(ConferenceDialogInfo conferenceDialogInfo)
        {
            InitializeComponent();
        }

        public void displayConf(Conference.Conf currentConf)
        {
            m_currentConf = currentConf;
            if (currentConf == null)
            {
                reset();
                return;
            }
            labelConfName.Text = MultiLanguage.ConvertString("ConferenceAdminInfo", "labelConferenceName", "会议名称") + ": " + currentConf.name;
            labelConfId.Text = MultiLanguage.ConvertString("ConferenceAdminInfo", "labelConfId", "会议ID") + ": " + currentConf.id;
            labelConfMode.Text = currentConf.mode == Conference.Conf.Mode.Chairman
                ? MultiLanguage.ConvertString("ConferenceAdminInfo", "radioButtonHostConference", "主持人会议")
                : MultiLanguage.ConvertString("ConferenceAdminInfo", "radioButtonDiscussion", "讨论组会议");
            labelConfStatus.Text = currentConf.status == Conference.Conf.Status.Started
                ? MultiLanguage.ConvertString("ConferenceCommonUserInfo", "strStarted", "会议进行中")
                : MultiLanguage.ConvertString("ConferenceCommonUserInfo", "strStopped", "会议未开始");
            Enabled = true;
        }

        public void onConfDeleted()
        {
            reset();
        }

        public int getHeight()
        {
            return normalHeight;
        }

        public void reset()
        {
            m_currentConf = null;
            labelConfName.Text = labelConfId.Text = labelConfMode.Text = labelConfStatus.Text = string.Empty;
            Enabled = false;
        }

        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            if (m_currentConf != null)
            {
                displayConf(m_currentConf);
            }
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

        private void InitializeComponent()
        {
            this.labelConfName = new Label();
            this.labelConfId = new Label();
            this.labelConfMode = new Label();
            this.labelConfStatus = new Label();
            this.SuspendLayout();
            Label[] labels = { labelConfName, labelConfId, labelConfMode, labelConfStatus };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                labels[i].AutoEllipsis = true;
                labels[i].Location = new Point(6, 4 + i * 20);
                labels[i].Size = new Size(240, 18);
                labels[i].TabIndex = i;
                this.Controls.Add(labels[i]);
            }
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "ConferenceCommonUserInfo";
            this.Size = new Size(252, normalHeight);
            this.ResumeLayout(false);
        }
    }
}
