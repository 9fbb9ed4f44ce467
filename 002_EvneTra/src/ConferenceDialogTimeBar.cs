/*
 * Shows one timestamp in a disabled, read-only, borderless text box that stays horizontally
 * centred whenever the bar is resized. The bar can hold one registered child control, and
 * ReLocation moves that child to just below the bar. If the child also implements
 * ConferenceDialogControlLocation, it is asked to relocate too, so a chain of stacked controls can
 * reflow from any link. modMsgTime replaces the text given to the constructor with a wall time
 * converted from UTC to local time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    public class ConferenceDialogTimeBar : UserControl, ConferenceDialogControlLocation
    {
        private Graphics g;
        private int m_localMsgId;
        private int iIntervalY = 5;
        public Font drawFont = new Font("simsun", 9);

        private string _text;
        private int lastWidth;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxTimeBar;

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

        public ConferenceDialogTimeBar(string strTime)
        {
            InitializeComponent();
            textBoxTimeBar.Text = strTime;

            m_localMsgId = 0;
        }

        private void ConferenceDialogTimeBar_Paint(object sender, PaintEventArgs e)
        {
        }

        //读取时间，显示在时间条上
        public void modMsgTime(SelraRix.GARNEMEX_WallTime time)
        {
            try
            {
                // The DateTime constructor throws on out-of-range fields, such as a month of 0.
                // The empty catch then leaves the previous text on the bar.
                DateTime dt2 = new DateTime(time.iYear, time.iMonth, time.iDay, time.iHour, time.iMinute, time.iSecond);
                // dt2 has Kind Unspecified, which ConvertTimeFromUtc treats as UTC. For example,
                // 23:30:00 in a UTC+8 zone becomes 07:30:00 on the following day.
                DateTime local_time = TimeZoneInfo.ConvertTimeFromUtc(dt2, TimeZoneInfo.Local);
                textBoxTimeBar.Text = local_time.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch { }
        }

        private Control itemChild;
        /// <summary>
        /// Only one child is kept, so a second call replaces the first.
        /// </summary>
        public void RegisterForAChile(Control cc)
        {
            itemChild = cc;
        }

        public void ReLocation()
        {
            if (itemChild == null)
            {
                return;
            }
            // The child keeps its X and is placed at the bar's bottom edge. For example, a bar at
            // Y=100 with Height 16 puts the child at Y=116.
            itemChild.Location = new Point(itemChild.Location.X, this.Location.Y + this.Height);

            ConferenceDialogControlLocation controlLocation = itemChild as ConferenceDialogControlLocation;
            if (controlLocation != null)
            {
                controlLocation.ReLocation();
            }
        }

        public Control getItemChild()
        {
            return itemChild;
        }

        private void ConferenceDialogTimeBar_Resize(object sender, EventArgs e)
        {
            TBXTimeBarLocationCentered();
        }

        /// <summary>
        /// 调整时间栏中TBX位置
        /// </summary>
        private void TBXTimeBarLocationCentered()
        {
            // The box is centred with integer division. With the designer sizes of 250 and 140,
            // Left becomes (250-140)/2 = 55.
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
            this.textBoxTimeBar.Location = new System.Drawing.Point(28, 0);
            this.textBoxTimeBar.Name = "textBoxTimeBar";
            this.textBoxTimeBar.ReadOnly = true;
            this.textBoxTimeBar.Size = new System.Drawing.Size(140, 14);
            this.textBoxTimeBar.TabIndex = 0;
            this.textBoxTimeBar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ConferenceDialogTimeBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(230, 237, 245);
            this.Controls.Add(this.textBoxTimeBar);
            this.DoubleBuffered = true;
            this.Name = "ConferenceDialogTimeBar";
            this.Size = new System.Drawing.Size(250, 16);
            this.Resize += new System.EventHandler(this.ConferenceDialogTimeBar_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
