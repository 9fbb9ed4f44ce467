/*
 * Forwards conference, member and message events to the DispatchLeft panel on the left and, for
 * conference creation, messages and disconnects, to a ConferenceDialogReceived list built in the
 * right panel. DispatchLeft exists from construction, so its calls go through at once, while the
 * message list exists only after init; until then each forward to it is skipped by its null check.
 * Calling init again throws away the old list and builds a new one.
 */
using System;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The content of the dispatch window: the members and count-down of the dispatch
    /// conference (DispatchLeft) beside its message list, where the voice clips spoken in it
    /// show.
    /// </summary>
    public class DispatchLayout : UserControl
    {
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Null until init runs; every method that uses it checks for null first.
        /// </summary>
        private ConferenceDialogReceived m_dialogReceived;

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainerDispatch;
        private DispatchLeft dispatchLeft;

        public DispatchLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the message list, once the global parameters exist.
        /// </summary>
        public void init(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // Clearing first means a second init replaces the old list instead of stacking another
            // control in the panel.
            splitContainerDispatch.Panel2.Controls.Clear();
            m_dialogReceived = new ConferenceDialogReceived(m_globalParam);
            m_dialogReceived.Dock = DockStyle.Fill;
            splitContainerDispatch.Panel2.Controls.Add(m_dialogReceived);
        }

        public ConferenceDialogReceived GetConferenceDialogReceived()
        {
            return m_dialogReceived;
        }

        public void onCreateConf(Conference.Conf conf)
        {
            dispatchLeft.onCreateConf(conf);
            if (m_dialogReceived != null)
            {
                m_dialogReceived.diaplayAConference(conf);
            }
        }

        /// <summary>
        /// Unlike onCreateConf, this shows the conference in the left panel only and leaves the
        /// message list as it is.
        /// </summary>
        public void displayAConference(Conference.Conf conf)
        {
            dispatchLeft.onCreateConf(conf);
        }

        public void onGetIMMsg(IMMsgData IMdata)
        {
            if (m_dialogReceived != null)
            {
                m_dialogReceived.onGetIMMsg(IMdata, true);
            }
        }

        public void onUserJointed(Conference.User user)
        {
            dispatchLeft.onUserJointed(user);
        }

        public void onDeleteUser(GARNEMEX_Conf_Participator_Info partInfo)
        {
            dispatchLeft.onDeleteUser(partInfo);
        }

        public void onModUser(Conference.User user, int submethod)
        {
            dispatchLeft.onModUser(user);
        }

        public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            dispatchLeft.onGetOnlineUserList(userList);
        }

        /// <summary>
        /// The left panel is reset first, then the message list is told that its conference is
        /// gone.
        /// </summary>
        public void onSessionDisconnect()
        {
            dispatchLeft.onSessionDisconnect();
            if (m_dialogReceived != null)
            {
                m_dialogReceived.onConfDeleted();
            }
        }

        public void ChangeLanguage()
        {
            dispatchLeft.ChangeLanguage();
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
        /// FixedPanel.Panel1 keeps the member panel 255 pixels wide when the control is resized, so
        /// only the message side grows; Panel2 stays empty until init.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerDispatch = new System.Windows.Forms.SplitContainer();
            this.dispatchLeft = new EvneTra.DispatchLeft();
            this.splitContainerDispatch.Panel1.SuspendLayout();
            this.splitContainerDispatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerDispatch
            // 
            this.splitContainerDispatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDispatch.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerDispatch.Location = new System.Drawing.Point(0, 0);
            this.splitContainerDispatch.Name = "splitContainerDispatch";
            this.splitContainerDispatch.Panel1.Controls.Add(this.dispatchLeft);
            this.splitContainerDispatch.Size = new System.Drawing.Size(685, 481);
            this.splitContainerDispatch.SplitterDistance = 255;
            this.splitContainerDispatch.TabIndex = 0;
            // 
            // dispatchLeft
            // 
            this.dispatchLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dispatchLeft.Location = new System.Drawing.Point(0, 0);
            this.dispatchLeft.Name = "dispatchLeft";
            this.dispatchLeft.Size = new System.Drawing.Size(255, 481);
            this.dispatchLeft.TabIndex = 0;
            // 
            // DispatchLayout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerDispatch);
            this.Name = "DispatchLayout";
            this.Size = new System.Drawing.Size(685, 481);
            this.splitContainerDispatch.Panel1.ResumeLayout(false);
            this.splitContainerDispatch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
