using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The start animation: when an animation image is set (Animation.gif beside the program's
    /// own icons, see SetLogoDialog) it is shown centred for a few seconds before the main
    /// window. It stays hidden behind the main window as the form the program runs on, and the
    /// main window closes it when the program ends.
    /// </summary>
    public class FormPerviousAnimtion : Form
    {
        public const string ANIMATION_FILE = "Animation.gif";
        private const int SHOW_MILLISECONDS = 3000;

        private static FormPerviousAnimtion m_instance;

        private MonitorGlobalParam m_globalParam;
        private Form m_mainForm;
        private PictureBox m_pictureBox;
        private Timer m_timer;

        public FormPerviousAnimtion(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            m_pictureBox = new PictureBox();
            m_pictureBox.Dock = DockStyle.Fill;
            m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(m_pictureBox);
            m_timer = new Timer();
            m_timer.Interval = SHOW_MILLISECONDS;
            m_timer.Tick += (s, e) =>
            {
                m_timer.Stop();
                Hide();
                m_mainForm.Show();
            };
            Shown += (s, e) => m_timer.Start();
            m_instance = this;
        }

        /// <summary>The animation image file (set with the menu "start animation"), in a path GDI+ on Mono opens.</summary>
        public static string AnimationFile
        {
            get { return Path.Combine(SelraRix.GlobalLocalData.AppLocation, "DATA", "EXEIcon", ANIMATION_FILE); }
        }

        /// <summary>
        /// The window to run: the animation, which then shows the main window, or the main window
        /// itself when no animation is set.
        /// </summary>
        public static Form WhichFormShouldBeDisplay(FormMonitorMain frmMain)
        {
            if (m_instance == null || !File.Exists(AnimationFile))
            {
                return frmMain;
            }
            try
            {
                Image image = Image.FromFile(AnimationFile);
                m_instance.m_pictureBox.Image = image;
                m_instance.ClientSize = image.Size;
            }
            catch (Exception)
            {
                return frmMain;
            }
            m_instance.m_mainForm = frmMain;
            frmMain.setPreviousAnimtion(m_instance);
            return m_instance;
        }
    }
}
