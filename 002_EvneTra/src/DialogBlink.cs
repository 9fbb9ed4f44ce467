/*
 * Groups two blinking effects for the monitor's main window behind one object. IconBlink
 * alternates the tray icon between the monitor icon and a transparent image. TaskBarBlink makes
 * the main form's taskbar entry blink. Both helpers are built in the constructor, and each public
 * method forwards to one of them after a null check.
 */
namespace EvneTra
{
    /// <summary>
    /// 主对话框标题图标和任务栏图标闪烁
    /// </summary>
    public class DialogBlink
    {
        private MonitorGlobalParam m_globalParam;
        private FormMonitorMain m_mainForm;
        private IconBlink m_iconBlink;
        private IconBlink.IconBlinkData m_iconBlinkData;
        private TaskBarBlink m_taskBarBlink;

        /// <summary>
        /// 闪烁初始化
        /// </summary>
        /// <param name="globalParam">监控端全局参数</param>
        /// <param name="mainForm">监控端主窗口</param>
        public DialogBlink(MonitorGlobalParam globalParam, FormMonitorMain mainForm)
        {
            m_globalParam = globalParam;
            m_mainForm = mainForm;
            // The blink data is filled before IconBlink is constructed, because it is passed to
            // its constructor. It pairs the main form's tray icon with the two images to
            // alternate.
            m_iconBlinkData = new IconBlink.IconBlinkData();
            m_iconBlinkData.icon = m_mainForm.GetMonitorTrayIcon();
            m_iconBlinkData.originalStatus = Properties.Resources.MonitorIcon;
            m_iconBlinkData.blinkStatus = Properties.Resources.MonitorTransparent;
            m_iconBlink = new IconBlink(m_iconBlinkData);
            m_taskBarBlink = new TaskBarBlink(m_mainForm);
        }

        /// <summary>
        /// 开始闪烁
        /// </summary>
        /// <param name="type">闪烁类型</param>
        /// <returns>是否开始闪烁</returns>
        public bool StartIconBlink(IconBlink.IconBlinkType type)
        {
            // Returns false when the icon helper is missing; otherwise the helper's own result is
            // returned.
            if (m_iconBlink == null)
            {
                return false;
            }
            return m_iconBlink.StartIconBlink(type);
        }

        /// <summary>
        /// 停止闪烁
        /// </summary>
        public void StopIconBlink()
        {
            if (m_iconBlink != null)
            {
                m_iconBlink.StopIconBlink();
            }
        }

        /// <summary>
        /// 判断是否正在闪烁
        /// </summary>
        /// <returns>闪烁状态</returns>
        public bool IconBlinkStatus()
        {
            // True only when the helper exists and reports that it is blinking.
            if ((m_iconBlink != null) && (m_iconBlink.IconBlinkStatus()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 开始任务栏闪烁
        /// </summary>
        /// <returns>是否开始闪烁</returns>
        public bool StartTaskBarBlink()
        {
            // Returns false when the taskbar helper is missing; otherwise the helper's own result
            // is returned.
            if (m_taskBarBlink == null)
            {
                return false;
            }
            return m_taskBarBlink.StartTaskBarBlink();
        }

        /// <summary>
        /// 停止任务栏闪烁
        /// </summary>
        public void StopTaskBarBlink()
        {
            if (m_taskBarBlink != null)
            {
                m_taskBarBlink.StopTaskBarBlink();
            }
        }
    }
}
