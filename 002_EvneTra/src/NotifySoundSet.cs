/*
 * Builds one HintSoundControl per notification sound kind and stacks them vertically in a host
 * panel. Each control is kept both in its own field, for lookup by kind, and in a list, for bulk
 * calls. The constructor does all the setup, so settings can be loaded, the language switched or a
 * sound file looked up right after construction. The controls exist even when no panel is given;
 * in that case they are simply never shown.
 */
using System.Collections;
using System.Windows.Forms;

namespace EvneTra
{   
    public class NotifySoundSet
    {   
        private HintSoundControl m_ServerDisconnect;
        private HintSoundControl m_NewIMMsgHint;
        private HintSoundControl m_ConfStartSpeakOK;
        private HintSoundControl m_ConfStartSpeakFailed;
        private HintSoundControl m_ConfEndSpeadk;
        private MonitorGlobalParam m_globalParam;
        private Panel m_ContainerPanel;

        /// <summary>
        /// Each value is handed to its control at creation. The values run from 0 to 4, in the same
        /// order the controls are listed and stacked.
        /// </summary>
        public enum NotifySoundType
        {
            ServerDisconnect = 0,
            NewIMMessage,
            ConfStartSpeakOK,
            ConfStartSpeakFailed,
            ConfEndSpeak
        }

        /// <summary>
        /// Holds the same five controls as the fields, in creation order, so the loops can pass a
        /// call to each one without naming it.
        /// </summary>
        private ArrayList m_soundCtlsList;
        
        public NotifySoundSet(MonitorGlobalParam globalParam, Panel panel)
        {
            m_globalParam = globalParam;
            m_ContainerPanel = panel;
            
            this.InitNotifySound();
        }

        // 加载声音设置
        public void LoadNotifySoundSet()
        {
            // Asks each control in turn to load its own saved setting; nothing is collected here,
            // and each control keeps its own state.
            for (int i = 0; i < m_soundCtlsList.Count; ++i)
            {
                HintSoundControl ctrl = (HintSoundControl)m_soundCtlsList[i];
                ctrl.LoadNotifySoundSet();
            }
        }

        /// <summary>
        /// Dispatches to the control for the given kind and returns whatever file that control
        /// reports. A value cast from outside the enum falls to the default case and yields an
        /// empty string.
        /// </summary>
        public string GetNotifySoundFile(NotifySoundType type)
        {
            string fileName = "";
            switch(type)
            {
                case NotifySoundType.ServerDisconnect:
                    fileName = m_ServerDisconnect.GetNotifySoundFile();
                    break;
                case NotifySoundType.NewIMMessage:
                    fileName = m_NewIMMsgHint.GetNotifySoundFile();
                    break;
                case NotifySoundType.ConfStartSpeakOK:
                    fileName = m_ConfStartSpeakOK.GetNotifySoundFile();
                    break;
                case NotifySoundType.ConfStartSpeakFailed:
                    fileName = m_ConfStartSpeakFailed.GetNotifySoundFile();
                    break;
                case NotifySoundType.ConfEndSpeak:
                    fileName = m_ConfEndSpeadk.GetNotifySoundFile();
                    break;
                default:
                    fileName = "";
                    break;

            }

            return fileName;
        }

        public void ChangeLanguage()
        {
            foreach (HintSoundControl ctrl in m_soundCtlsList)
            {
                ctrl.ChangeLanguage();
            }
        }

        private void InitNotifySound()
        {
            m_soundCtlsList = new ArrayList();

            m_ServerDisconnect = new HintSoundControl(
               m_globalParam, 
               NotifySoundType.ServerDisconnect);

            m_NewIMMsgHint = new HintSoundControl(
                m_globalParam, 
                NotifySoundType.NewIMMessage);
            

            m_ConfStartSpeakOK = new HintSoundControl(
                m_globalParam,
                NotifySoundType.ConfStartSpeakOK);

            m_ConfStartSpeakFailed = new HintSoundControl(
                m_globalParam,
                NotifySoundType.ConfStartSpeakFailed);

            m_ConfEndSpeadk = new HintSoundControl(
                m_globalParam,
                NotifySoundType.ConfEndSpeak);

            m_soundCtlsList.Add(m_ServerDisconnect);
            m_soundCtlsList.Add(m_NewIMMsgHint);
            m_soundCtlsList.Add(m_ConfStartSpeakOK);
            m_soundCtlsList.Add(m_ConfStartSpeakFailed);
            m_soundCtlsList.Add(m_ConfEndSpeadk);
            ShowSoundControls();
        }

        private void ShowSoundControls()
        {
            // 添加到容器面板中
            if (m_ContainerPanel == null)
            {
                return;
            }
            // Anything already in the panel is removed first, so after construction the panel
            // holds only these controls.
            if (m_ContainerPanel.Controls.Count > 0)
            {
                m_ContainerPanel.Controls.Clear();
            }
            for (int i = 0; i < m_soundCtlsList.Count; ++i)
            {
                HintSoundControl ctrl = (HintSoundControl)m_soundCtlsList[i];
                m_ContainerPanel.Controls.Add(ctrl);
                // Each control is placed at its own height times its index, so with controls 40
                // pixels high the third one (i = 2) lands at y = 80.
                ctrl.Location = new System.Drawing.Point(0, ctrl.Height * i);
            }

        }
    }
}
