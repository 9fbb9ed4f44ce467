/*
 * Toggles a tray NotifyIcon between two icons on a half-second WinForms timer, and maps the kind
 * of pending message to the object that handles a double-click on the tray icon. The constructor
 * stores the icon pair and publishes the instance through a static field, so other code can reach
 * it through GetIconBlinkRef. StartIconBlink records the message kind and starts the timer, and
 * StopIconBlink halts it and puts the original icon back. TrayIconAction.GetTrayIconAction turns a
 * recorded kind into a lazily created per-kind object; for one-to-one talk, its DoIconDBAction
 * selects the P2P tab and switches the main form to the conference view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvneTra
{
    // NotifyIcon闪烁类
    public class IconBlink
    {
        /// <summary>
        /// Icons used by the blinker: icon is the tray control whose Icon is swapped,
        /// originalStatus is shown on alternate ticks and restored on stop, and blinkStatus is the
        /// other frame.
        /// </summary>
        public class IconBlinkData
        {
            public NotifyIcon icon;
            public Icon originalStatus;
            public Icon blinkStatus;
        }

        public enum IconBlinkType
        {
            Unknow,              // 未知
            GroupMsg,            // 群消息 
            P2pTalkMsg,          // 一对一消息
            /// <summary>
            /// These aliases share the values of GroupMsg and P2pTalkMsg, so a comparison against
            /// either name matches the same blink.
            /// </summary>
            BLINK_GROUP = GroupMsg,
            BLINK_IM = P2pTalkMsg,
        }

        private NotifyIcon m_blinkIcon;
        private IconBlinkData m_iconData;
        private System.Windows.Forms.Timer m_timerBlink; // 闪烁时钟
        private IconBlinkType m_iconBlinkType;

        /// <summary>
        /// Holds the most recently constructed instance; each new construction replaces it.
        /// </summary>
        public static IconBlink m_refIconBlink;

        // 获得IconBlink的指针
        public static IconBlink GetIconBlinkRef()
        {
            return m_refIconBlink;
        }

        // 构造函数
        public IconBlink(IconBlinkData data)
        {
            m_iconData = data;
            m_blinkIcon = data.icon;
            m_refIconBlink = this;
        }

        // 开始闪烁
        public bool StartIconBlink(IconBlinkType iconBlinkType)
        {
            // Both fields come from data.icon in the constructor, so this fails when the data
            // carried no NotifyIcon.
            if (null == m_blinkIcon || null == m_iconData.icon)
            {
                return false;
            }

            // The timer is created on the first start only, so repeated starts never add a second
            // Tick handler; 500 ms per toggle gives one full blink each second.
            if (null == m_timerBlink)
            {
                m_timerBlink = new System.Windows.Forms.Timer();
                m_timerBlink.Tick += new EventHandler(timerBlinkProc);

                m_timerBlink.Interval = 500;
            }

            // A start while already blinking only replaces the type, leaving the running timer as
            // it is.
            m_iconBlinkType = iconBlinkType;

            if (!m_timerBlink.Enabled)
            {
                m_timerBlink.Start();
            }
            return true;
        }

        // 停止闪烁
        public void StopIconBlink()
        {
            if (null == m_timerBlink)
            {
                return;
            }
            
            if (m_timerBlink.Enabled)
            {
                m_timerBlink.Enabled = false;
            }

            // Putting originalStatus back keeps the tray from staying on the blink frame; this is
            // skipped when the timer was never created.
            if (null == m_blinkIcon || null == m_iconData.icon)
            {
                return;
            }
            m_blinkIcon.Icon = m_iconData.originalStatus;
        }

        // 询问当前闪烁情况
        public bool IconBlinkStatus()
        {
            if (null != m_timerBlink && m_timerBlink.Enabled)
            {
                return true;
            }
            return false;
        }

        // 获取类型
        public IconBlinkType GetIconBlinkType()
        {
            return m_iconBlinkType;
        }

        public void SetIconBlinkType(IconBlinkType type)
        {
            m_iconBlinkType = type;
        }

        // 闪烁时钟处理函数
        private void timerBlinkProc(object myObject, EventArgs myEventArgs)
        {
            // Compares icon references: any icon other than originalStatus, blinkStatus included,
            // is replaced by originalStatus, otherwise blinkStatus is shown.
            m_blinkIcon.Icon = m_blinkIcon.Icon == m_iconData.originalStatus ? m_iconData.blinkStatus : m_iconData.originalStatus;
        }
    } // IconBlink

    public class TrayIconAction
    {
        protected TrayIconDBClick m_parent;
        protected FormMonitorMain m_monitorMain;
        protected MonitorGlobalParam m_globalParam;

        /// <summary>
        /// m_monitorMain and m_globalParam stay null when the parent or main form is missing.
        /// </summary>
        public TrayIconAction(TrayIconDBClick parent)
        {
            m_parent = parent;
            if (null != m_parent)
            {
                m_monitorMain = m_parent.GetMonitorMain();
            }
            if(null != m_monitorMain)
            {
                m_globalParam = m_monitorMain.GetGlobalParam();
            }
        }

        public virtual void DoIconDBAction() { }

        /// <summary>
        /// Unknow gives null, so callers must check the result before calling DoIconDBAction.
        /// </summary>
        public static TrayIconAction GetTrayIconAction(IconBlink.IconBlinkType type)
        {
            if (type == IconBlink.IconBlinkType.GroupMsg)
            {
                return TrayIconDBGroupMsg.GetTrayIconAction();
            }
            else if (type == IconBlink.IconBlinkType.P2pTalkMsg)
            {
                return TrayIconDBP2PTalkMsg.GetTrayIconAction();
            }
            return null;
        }
    }

    public class TrayIconDBP2PTalkMsg : TrayIconAction
    {
        private static TrayIconDBP2PTalkMsg m_trayIconDBP2PMsg;

        public TrayIconDBP2PTalkMsg(TrayIconDBClick parent) : base(parent){
        }

        public override void DoIconDBAction()
        {
            // Does nothing when the constructor could not resolve the main form or its global
            // parameters.
            if (null == m_parent || null == m_monitorMain || null == m_globalParam)
            {
                return;
            }

            // 切换到会议界面
            m_globalParam.conferenceLeft.SelectP2PTalkTabPage();
            m_monitorMain.SwitchToConferenct();
        }

        public static TrayIconDBP2PTalkMsg GetTrayIconAction()
        {
            if (null == m_trayIconDBP2PMsg)
            {
                // Built on the first request with the TrayIconDBClick returned at that moment;
                // later calls reuse it.
                m_trayIconDBP2PMsg = new TrayIconDBP2PTalkMsg(TrayIconDBClick.GetTrayIconDBClick());
            }
            return m_trayIconDBP2PMsg;
        }
    }
}
