using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The time bar shown above a one-to-one chat message: one node of the message list, showing
    /// the send time of its node's message.
    /// </summary>
    public class P2PTalkMsgTimeBar : UserControl
    {
        private P2PTalkMsgNode m_TalkMsgNode;
        private int m_localMsgId;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxTimeBar;

        public P2PTalkMsgTimeBar(P2PTalkMsgNode talkMsgNode)
        {
            InitializeComponent();
            m_TalkMsgNode = talkMsgNode;
            // The id stays 0 until a caller sets LocalMsgId.
            m_localMsgId = 0;
        }

        public int LocalMsgId
        {
            get
            {
                return m_localMsgId;
            }
            set
            {
                m_localMsgId = value;
            }
        }

        /// <summary>
        /// Shows the time of the node's message; false when the node has no message.
        /// </summary>
        public bool BuildTalkMsgTime()
        {
            if (m_TalkMsgNode == null || m_TalkMsgNode.GetP2PTalkMsg() == null)
            {
                return false;
            }
            textBoxTimeBar.Text = m_TalkMsgNode.GetP2PTalkMsg().TalkMsgTime;
            return true;
        }

        //读取时间，显示在时间条上
        public void modMsgTime(SelraRix.GARNEMEX_WallTime time)
        {
            try
            {
                DateTime dt = new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
                // The wall time is UTC and is shown in the machine's zone.
                DateTime local_time = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local);
                textBoxTimeBar.Text = local_time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch { }
        }

        /// <summary>
        /// Puts the next node of the list directly under this bar, and lets it move the rest.
        /// </summary>
        public void UpdateLocation()
        {
            if (m_TalkMsgNode == null || m_TalkMsgNode.m_NextMsgNode == null)
            {
                return;
            }
            UserControl nextControl = m_TalkMsgNode.m_NextMsgNode.GetTalkMsgNodeControl();
            if (nextControl == null)
            {
                return;
            }
            nextControl.Location = new Point(nextControl.Location.X, Location.Y + Height);
            m_TalkMsgNode.m_NextMsgNode.UpdateLocation();
        }

        private void P2PTalkMsgTimeBar_Resize(object sender, EventArgs e)
        {
            // Keeps the text box centred in the bar.
            this.textBoxTimeBar.Left = (this.Width - textBoxTimeBar.Width) / 2;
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
            this.textBoxTimeBar = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxTimeBar
            // 
            this.textBoxTimeBar.BackColor = System.Drawing.Color.FromArgb(230, 237, 245);
            this.textBoxTimeBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTimeBar.Enabled = false;
            this.textBoxTimeBar.ForeColor = System.Drawing.Color.DarkGray;
            this.textBoxTimeBar.Location = new System.Drawing.Point(55, 2);
            this.textBoxTimeBar.Name = "textBoxTimeBar";
            this.textBoxTimeBar.ReadOnly = true;
            this.textBoxTimeBar.Size = new System.Drawing.Size(140, 14);
            this.textBoxTimeBar.TabIndex = 0;
            this.textBoxTimeBar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // P2PTalkMsgTimeBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(230, 237, 245);
            this.Controls.Add(this.textBoxTimeBar);
            this.DoubleBuffered = true;
            this.Name = "P2PTalkMsgTimeBar";
            this.Size = new System.Drawing.Size(250, 18);
            this.Resize += new System.EventHandler(this.P2PTalkMsgTimeBar_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
