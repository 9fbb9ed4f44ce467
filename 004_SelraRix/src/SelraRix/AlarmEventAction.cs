using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SelraRix
{
    /// <summary>
    /// An event source of a linkage rule as the rule editors list it.
    /// </summary>
    public class EventSource
    {
        public GARNEMEX_Event_Source source;
        public string type = "", target = "";

        public EventSource() { }

        public EventSource(GARNEMEX_Event_Source source)
        {
            this.source = source;
        }
    }

    /// <summary>
    /// The server's alarm linkage rules (link actions): the list of names, and for each rule read
    /// from the server its sources and actions. The command handler fills it from the query results.
    /// </summary>
    public class AlarmEventAction
    {
        /// <summary>
        /// One action of a rule, as the rule editors show and build it.
        /// </summary>
        public class AlarmAction
        {
            public const int TYPE_RECORD = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_PU_RECORD;
            public const int TYPE_ALARMOUT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_ALARM_OUT;
            public const int TYPE_SNAPSHOT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SNAPSHOT;
            public const int TYPE_PTZ = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_CTRL_PTZ;
            public const int TYPE_AUDIO_OUT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_AUDEO;
            public const int TYPE_SMS = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_SMS;
            public const int TYPE_EMAIL = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_EMAIL;
            public const int TYPE_SHOW_MSG = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SHOW_MSG;
            public const int TYPE_EVT_RECORD = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_CU_RECORD;
            public const int TYPE_OPEN_DIALOG = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_OPEN_DLG;

            public int actionType;
            public string type = "";
            public string target = "";
            public string others = "";
            public string channelInfo = "";
            public int iCount;
            public int iDelay;
            public int iInterval;
            /// <summary>
            /// The action's own structure (GARNEMEX_Event_Action_PURecord, ...).
            /// </summary>
            public object action;
        }

        private class LinkActionInfo
        {
            public GARNEMEX_Event_LinkAction linkAction;
            public ArrayList sources;
            public ArrayList actions;
            public ArrayList actionObjs;
        }

        private GlobalParam m_globalParam;
        private List<string> m_names = new List<string>();
        private Dictionary<string, LinkActionInfo> m_linkActions = new Dictionary<string, LinkActionInfo>();

        public AlarmEventAction(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        /// <summary>
        /// The names of the server's rules, as last read.
        /// </summary>
        public List<string> LinkActionNames
        {
            get { return m_names; }
        }

        /// <summary>
        /// Asks the server for its list of rules (the link action list of the server itself); the
        /// answer comes to onGetAlarmActionList.
        /// </summary>
        public void sndGetAlarmActionListCmd()
        {
            CuSession.Session session = m_globalParam.garnemexSession.DefaultSession;
            if (session == null || session.id == null)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_EventGetPuLinkActionList(m_globalParam.garnemexSdkHandle, session.session, Encoding.UTF8.GetBytes(session.id));
        }

        /// <summary>
        /// Asks the server for one rule with its sources and actions; the answer comes to onEventLinkAction.
        /// </summary>
        private void sndGetAlarmActionCmd(GARNEMEX_Event_LinkAction_Base item)
        {
            CuSession.Session session = m_globalParam.garnemexSession.DefaultSession;
            IntPtr which = Marshal.AllocHGlobal(Marshal.SizeOf(item));
            Marshal.StructureToPtr(item, which, false);
            BVSDKAdapter.ManagedLayer_EventGetPuLinkAction(m_globalParam.garnemexSdkHandle, session.session, Encoding.UTF8.GetBytes(session.id), which);
            Marshal.FreeHGlobal(which);
        }

        public void onGetAlarmActionList(GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            m_names.Clear();
            foreach (GARNEMEX_Event_LinkAction_Base item in actionBases)
            {
                m_names.Add(item.szName);
                sndGetAlarmActionCmd(item);
            }
            foreach (string name in new List<string>(m_linkActions.Keys))
            {
                if (!m_names.Contains(name))
                {
                    m_linkActions.Remove(name);
                }
            }
        }

        /// <summary>
        /// One rule with its sources (GARNEMEX_Event_Source), actions (GARNEMEX_Event_Action) and the
        /// actions' own structures.
        /// </summary>
        public void onEventLinkAction(GARNEMEX_Event_LinkAction linkAction, ArrayList sources, ArrayList actions, ArrayList actionObjs)
        {
            LinkActionInfo info = new LinkActionInfo();
            info.linkAction = linkAction;
            info.sources = sources;
            info.actions = actions;
            info.actionObjs = actionObjs;
            string name = linkAction.stBase.szName;
            m_linkActions[name] = info;
            if (!m_names.Contains(name))
            {
                m_names.Add(name);
            }
        }

        public void onDelAlarmAction(string name)
        {
            m_names.Remove(name);
            m_linkActions.Remove(name);
        }

        public GARNEMEX_Event_LinkAction getLinkAction(string name, out bool exist)
        {
            LinkActionInfo info;
            exist = name != null && m_linkActions.TryGetValue(name, out info);
            return exist ? m_linkActions[name].linkAction : new GARNEMEX_Event_LinkAction();
        }

        /// <summary>
        /// The rule's sources as GARNEMEX_Event_Source; null when the rule was not read.
        /// </summary>
        public ArrayList getEventSourceList(string name)
        {
            LinkActionInfo info;
            return name != null && m_linkActions.TryGetValue(name, out info) ? new ArrayList(info.sources) : null;
        }

        public ArrayList getEventSourceListForBatch(string name)
        {
            ArrayList sources = getEventSourceList(name);
            if (sources == null)
            {
                return null;
            }
            ArrayList list = new ArrayList();
            foreach (GARNEMEX_Event_Source source in sources)
            {
                list.Add(new EventSource(source));
            }
            return list;
        }

        /// <summary>
        /// The rule's actions as AlarmAction; null when the rule was not read.
        /// </summary>
        public ArrayList getEventActionList(string name)
        {
            LinkActionInfo info;
            if (name == null || !m_linkActions.TryGetValue(name, out info))
            {
                return null;
            }
            ArrayList list = new ArrayList();
            for (int i = 0; i < info.actions.Count; i++)
            {
                GARNEMEX_Event_Action item = (GARNEMEX_Event_Action)info.actions[i];
                AlarmAction action = new AlarmAction();
                action.actionType = item.iAction;
                action.type = GetActionTypeText(item.iAction);
                action.iCount = item.iCount;
                action.iDelay = item.iDelay;
                action.iInterval = item.iInterval;
                action.action = (info.actionObjs != null && i < info.actionObjs.Count) ? info.actionObjs[i] : null;
                action.target = TargetOf(action.action);
                list.Add(action);
            }
            return list;
        }

        public ArrayList getEventActionListForBatch(string name)
        {
            return getEventActionList(name);
        }

        /// <summary>
        /// The device or address an action's structure names (its szID field).
        /// </summary>
        private static string TargetOf(object action)
        {
            if (action == null)
            {
                return "";
            }
            System.Reflection.FieldInfo field = action.GetType().GetField("szID");
            return field == null ? "" : Convert.ToString(field.GetValue(action));
        }

        private static readonly string[] ACTION_TYPE_TEXT = { "", "录像", "报警输出", "抓拍", "云台", "音频输出", "短信", "邮件", "弹出窗口", "事件录像", "打开对话" };

        public static string GetActionTypeText(int actionType)
        {
            actionType = actionType == AlarmAction.TYPE_OPEN_DIALOG ? ACTION_TYPE_TEXT.Length - 1 : actionType; // the last text; the SDK numbers it apart
            string text = actionType > 0 && actionType < ACTION_TYPE_TEXT.Length ? ACTION_TYPE_TEXT[actionType] : actionType.ToString();
            return MultiLanguage.ConvertString2("SHOW_BOX_MSG", text);
        }

        private static readonly string[] SOUND_ALERT_TEXT = { "不提示", "声音", "震动", "声音和震动" };

        public string GetSoundAlertTypeText(Action_ShowMsg_SoundAlertType sound)
        {
            int index = (int)sound;
            return MultiLanguage.ConvertString2("SHOW_BOX_MSG", index >= 0 && index < SOUND_ALERT_TEXT.Length ? SOUND_ALERT_TEXT[index] : SOUND_ALERT_TEXT[0]);
        }

        public Action_ShowMsg_SoundAlertType GetSoundAlertTypeByText(string text)
        {
            for (int i = 0; i < SOUND_ALERT_TEXT.Length; i++)
            {
                if (text == MultiLanguage.ConvertString2("SHOW_BOX_MSG", SOUND_ALERT_TEXT[i]))
                {
                    return (Action_ShowMsg_SoundAlertType)i;
                }
            }
            return Action_ShowMsg_SoundAlertType.NONE;
        }
    }
}
