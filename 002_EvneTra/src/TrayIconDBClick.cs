/*
 * Handles a double click on the tray icon through one shared TrayIconDBClick, created on the first
 * call with the main form. OnAction restores and activates that form. If an IconBlink exists and
 * the main form reports a blinking tray icon, OnAction also asks TrayIconAction for the action
 * that matches the blink type and runs it. TrayIconDBGroupMsg is one such action and switches the
 * main window to the conference page. The first GetTrayIconDBClick overload must run before the
 * parameterless one, because the parameterless one only reads the stored instance.
 */
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// A double click on the tray icon: while the icon blinks for an unread message it opens that
    /// message's page, otherwise it brings the main window back.
    /// </summary>
    public class TrayIconDBClick
    {
        private static TrayIconDBClick m_trayIconDBClick;
        private FormMonitorMain m_monitorMain;

        private TrayIconDBClick(FormMonitorMain monitorMain)
        {
            m_monitorMain = monitorMain;
        }

        /// <summary>
        /// Later calls ignore the argument and return the instance that was built first.
        /// </summary>
        public static TrayIconDBClick GetTrayIconDBClick(FormMonitorMain monitorMain)
        {
            if (null == m_trayIconDBClick)
            {
                m_trayIconDBClick = new TrayIconDBClick(monitorMain);
            }
            return m_trayIconDBClick;
        }

        public static TrayIconDBClick GetTrayIconDBClick()
        {
            return m_trayIconDBClick;
        }

        public FormMonitorMain GetMonitorMain()
        {
            return m_monitorMain;
        }

        public void OnAction()
        {
            // A minimized window is restored first, because Show and Activate alone leave it
            // minimized.
            if (m_monitorMain.WindowState == FormWindowState.Minimized)
            {
                m_monitorMain.WindowState = FormWindowState.Normal;
            }
            m_monitorMain.Show();
            m_monitorMain.Activate();

            IconBlink iconBlink = IconBlink.GetIconBlinkRef();
            // If there is no blinker or no active blink, only the window is restored. Otherwise
            // the blink type chooses which action runs.
            if (iconBlink == null || !m_monitorMain.TrayIconBlinkStatus())
            {
                return;
            }
            TrayIconAction action = TrayIconAction.GetTrayIconAction(iconBlink.GetIconBlinkType());
            // The lookup returns null when no action matches the blink type.
            if (action != null)
            {
                action.DoIconDBAction();
            }
        }
    }

    public class TrayIconDBGroupMsg : TrayIconAction
    {
        private static TrayIconDBGroupMsg m_trayIconDBGroupMsg;

        public TrayIconDBGroupMsg(TrayIconDBClick parent) : base(parent)
        {
        }

        public override void DoIconDBAction()
        {
            // If any of these references is missing, the method returns without switching pages.
            if (null == m_parent || null == m_monitorMain || null == m_globalParam)
            {
                return;
            }

            // 切换到会议界面
            m_globalParam.conferenceLeft.SelectConferenctTabPage();
            m_monitorMain.SwitchToConferenct();
        }

        public static TrayIconDBGroupMsg GetTrayIconAction()
        {
            if (null == m_trayIconDBGroupMsg)
            {
                // The instance is created lazily with the stored TrayIconDBClick. If that instance
                // does not exist yet, the parent is null and DoIconDBAction returns at once.
                m_trayIconDBGroupMsg = new TrayIconDBGroupMsg(TrayIconDBClick.GetTrayIconDBClick());
            }
            return m_trayIconDBGroupMsg;
        }
    }
}
