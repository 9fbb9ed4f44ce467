/*
 * Shows a message beside a logo in a borderless-taskbar, topmost tool window placed at the bottom
 * right of the primary screen's working area, and closes it after showSeconds or when the message
 * is clicked. The timer tick and the click both go through closeAndClear, which stops the timer
 * before closing; Dispose releases the timer with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// A notice that rises at the bottom right of the screen and closes itself after the given number
    /// of seconds (or when clicked).
    /// </summary>
    public class FormPopupMsg : Form
    {
        private PictureBox m_logo = new PictureBox();
        private Label m_message = new Label();
        private Timer m_closeTimer = new Timer();

        public FormPopupMsg(Form owner, string message, int showSeconds)
        {
            // The owner is set only when its handle exists and it is not disposed; otherwise the
            // notice has no owner.
            if (owner != null && owner.IsHandleCreated && !owner.IsDisposed)
            {
                Owner = owner;
            }
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, 140);
            Text = BVSDKAdapter.PRODUCT_NAME;

            m_logo.Size = new Size(48, 48);
            m_logo.Location = new Point(10, 10);
            m_logo.SizeMode = PictureBoxSizeMode.Zoom;
            m_message.Location = new Point(68, 10);
            // The label fills the client area right of the logo: 68 px from the left plus a 10 px
            // right margin gives the 78.
            m_message.Size = new Size(ClientSize.Width - 78, ClientSize.Height - 20);
            m_message.Text = message;
            m_message.Click += delegate { closeAndClear(); };
            Controls.Add(m_logo);
            Controls.Add(m_message);

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // For a working area ending at right 1920 and bottom 1040, the 300x140 form lands at
            // (1620, 900).
            Location = new Point(area.Right - Width, area.Bottom - Height);

            // Zero or negative seconds still give a 1000 ms timer; 5 seconds gives 5000 ms.
            m_closeTimer.Interval = Math.Max(1, showSeconds) * 1000;
            m_closeTimer.Tick += delegate { closeAndClear(); };
            m_closeTimer.Start();
        }

        public Image Logo
        {
            get { return m_logo.Image; }
            set { m_logo.Image = value; }
        }

        /// <summary>
        /// Stops the timer and closes the notice.
        /// </summary>
        public void closeAndClear()
        {
            m_closeTimer.Stop();
            // A click after the tick, or a tick after a click, finds the form already disposed by
            // Close and skips the second Close.
            if (!IsDisposed)
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
