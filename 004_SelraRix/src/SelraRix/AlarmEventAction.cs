using System;
using System.Collections;
using System.Text;

namespace SelraRix
{
    /// <summary>
    /// 平台报警联动（事件源和联动动作）的本地副本：取列表、取单个联动，按名字提供给界面。
    /// </summary>
    public class AlarmEventAction
    {
        /// <summary>
        /// 联动中的一个动作：界面显示的类型名、目标和说明，以及发送给平台的动作参数结构。
        /// </summary>
        public class AlarmAction
        {
            public const int TYPE_RECORD = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_PUMANUALREC;
            public const int TYPE_ALARMOUT = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_ALARMOUTPUT;
            public const int TYPE_SNAPSHOT = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_SNAPSHOT;
            public const int TYPE_PTZ = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_PTZSTART;
            public const int TYPE_AUDIO_OUT = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_VOICEPLAY;
            public const int TYPE_SMS = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_SMS;
            public const int TYPE_EMAIL = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_EMAIL;
            public const int TYPE_SHOW_MSG = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_WINTEXT;
            public const int TYPE_EVT_RECORD = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_EVENTRECORD;
            public const int TYPE_OPEN_DIALOG = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_OPENDIALOG;

            public int actionType;
            public string type = "";
            public string target = "";
            public string channelInfo = "";
            public string others = "";
            public int iCount;
            public int iInterval;
            public int iDelay;
            /// <summary>
            /// 动作参数结构（GARNEMEX_Event_Action_*），类型由actionType决定。
            /// </summary>
            public object action;
        }

        /// <summary>
        /// 事件源及其在界面上显示的类型和对象。
        /// </summary>
        public class EventSource
        {
            public GARNEMEX_Event_Source source;
            public string type = "";
            public string target = "";
        }

        /// <summary>
        /// 一个联动的全部内容。
        /// </summary>
        private class LinkActionInfo
        {
            public GARNEMEX_Event_LinkAction linkAction;
            public bool hasDetail;
            public ArrayList sources = new ArrayList();
            public ArrayList actions = new ArrayList();
        }

        private GlobalParam m_globalParam;
        /// <summary>
        /// 名字到LinkActionInfo，保持平台返回的顺序。
        /// </summary>
        private ArrayList m_names = new ArrayList();
        private Hashtable m_linkActions = new Hashtable();

        public AlarmEventAction(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        /// <summary>
        /// 当前已知的联动名字。
        /// </summary>
        public ArrayList LinkActionNames
        {
            get { return new ArrayList(m_names); }
        }

        #region 请求
        /// <summary>
        /// 请求平台的联动列表；列表返回后逐个请求联动内容。
        /// </summary>
        public void sndGetAlarmActionListCmd()
        {
            if (m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_EventGetLinkActionList(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session);
        }

        private void sndGetLinkActionCmd(string name)
        {
            if (m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_EventGetLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(name));
        }
        #endregion

        #region 平台返回
        public void onGetAlarmActionList(GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            Hashtable old = m_linkActions;
            m_names = new ArrayList();
            m_linkActions = new Hashtable();
            foreach (GARNEMEX_Event_LinkAction_Base actionBase in actionBases)
            {
                LinkActionInfo info = (LinkActionInfo)old[actionBase.szName];
                if (info == null)
                {
                    info = new LinkActionInfo();
                }
                info.linkAction.stBase = actionBase;
                m_names.Add(actionBase.szName);
                m_linkActions[actionBase.szName] = info;
                sndGetLinkActionCmd(actionBase.szName);
            }
        }

        /// <summary>
        /// actions为GARNEMEX_Event_Action，actionObjs为对应的动作参数结构，按顺序配对。
        /// </summary>
        public void onEventLinkAction(GARNEMEX_Event_LinkAction linkAction, ArrayList sources, ArrayList actions, ArrayList actionObjs)
        {
            string name = linkAction.stBase.szName;
            LinkActionInfo info = (LinkActionInfo)m_linkActions[name];
            if (info == null)
            {
                info = new LinkActionInfo();
                m_names.Add(name);
                m_linkActions[name] = info;
            }
            info.linkAction = linkAction;
            info.hasDetail = true;
            info.sources = new ArrayList(sources);
            info.actions = new ArrayList();
            for (int i = 0; i < actions.Count; i++)
            {
                GARNEMEX_Event_Action eventAction = (GARNEMEX_Event_Action)actions[i];
                info.actions.Add(toAlarmAction(eventAction, i < actionObjs.Count ? actionObjs[i] : null));
            }
        }

        public void onDelAlarmAction(string name)
        {
            m_names.Remove(name);
            m_linkActions.Remove(name);
        }
        #endregion

        #region 查询
        public GARNEMEX_Event_LinkAction getLinkAction(string name, out bool exist)
        {
            LinkActionInfo info = name == null ? null : (LinkActionInfo)m_linkActions[name];
            exist = info != null;
            return exist ? info.linkAction : new GARNEMEX_Event_LinkAction();
        }

        /// <summary>
        /// 联动的事件源（GARNEMEX_Event_Source）；联动内容还没取回时为null。
        /// </summary>
        public ArrayList getEventSourceList(string name)
        {
            LinkActionInfo info = (LinkActionInfo)m_linkActions[name];
            return (info == null || !info.hasDetail) ? null : info.sources;
        }

        /// <summary>
        /// 联动的动作（AlarmAction）；联动内容还没取回时为null。
        /// </summary>
        public ArrayList getEventActionList(string name)
        {
            LinkActionInfo info = (LinkActionInfo)m_linkActions[name];
            return (info == null || !info.hasDetail) ? null : info.actions;
        }

        /// <summary>
        /// 批量联动的事件源（EventSource）；批量联动与单个联动存于同一列表，按同一名字查询。
        /// </summary>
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
                EventSource eventSource = new EventSource();
                eventSource.source = source;
                eventSource.type = EventTypeText(source.iEventType);
                eventSource.target = source.szID;
                list.Add(eventSource);
            }
            return list;
        }

        public ArrayList getEventActionListForBatch(string name)
        {
            return getEventActionList(name);
        }
        #endregion

        /// <summary>
        /// 事件源类型的名称。
        /// </summary>
        public static string EventTypeText(int eventType)
        {
            string text;
            switch (eventType)
            {
                case 1: text = "磁盘错误"; break;
                case 3: text = "人脸识别"; break;
                case 4096: text = "视频丢失"; break;
                case 4097: text = "移动侦测"; break;
                case 4098: text = "视频遮挡"; break;
                case 4099: text = "报警输入"; break;
                case 4100: text = "定时"; break;
                case 4101: text = "设备上线"; break;
                case 4102: text = "设备下线"; break;
                case 4103: text = "低温报警"; break;
                case 4104: text = "高温报警"; break;
                case 4105: text = "低速报警"; break;
                case 4106: text = "超速报警"; break;
                case 4107: text = "进入区域"; break;
                case 4108: text = "离开区域"; break;
                case 4109: text = "低电压报警"; break;
                case 4110: text = "高电压报警"; break;
                case 4111: text = "设备静止"; break;
                case 4112: text = "设备倒置"; break;
                case 4113: text = "电池拔出"; break;
                case 4114: text = "设备拆卸"; break;
                case 8192: text = "NRU上线"; break;
                case 8193: text = "NRU下线"; break;
                case 20480: text = "用户登录"; break;
                case 20481: text = "用户登出"; break;
                default: return eventType.ToString();
            }
            return MultiLanguage.ConvertString2("SHOW_BOX_MSG", text);
        }

        #region 文字提示类型
        public string GetSoundAlertTypeText(Action_ShowMsg_SoundAlertType sound)
        {
            switch (sound)
            {
                case Action_ShowMsg_SoundAlertType.SOUND:
                    return MultiLanguage.ConvertString("UserControlActionShowMsg", "strSound", "声音");
                case Action_ShowMsg_SoundAlertType.SHOCK:
                    return MultiLanguage.ConvertString("UserControlActionShowMsg", "strShock", "震动");
                case Action_ShowMsg_SoundAlertType.SOUND_AND_SHOCK:
                    return MultiLanguage.ConvertString("UserControlActionShowMsg", "strSoundAndShock", "声音和震动");
                default:
                    return MultiLanguage.ConvertString("UserControlActionShowMsg", "strNone", "无");
            }
        }

        public Action_ShowMsg_SoundAlertType GetSoundAlertTypeByText(string text)
        {
            foreach (Action_ShowMsg_SoundAlertType sound in new Action_ShowMsg_SoundAlertType[] {
                Action_ShowMsg_SoundAlertType.SOUND, Action_ShowMsg_SoundAlertType.SHOCK, Action_ShowMsg_SoundAlertType.SOUND_AND_SHOCK })
            {
                if (GetSoundAlertTypeText(sound) == text)
                {
                    return sound;
                }
            }
            return Action_ShowMsg_SoundAlertType.NONE;
        }
        #endregion

        /// <summary>
        /// 由平台的动作结构生成界面用的动作（类型名、目标和说明的格式与新建动作对话框一致）。
        /// </summary>
        private AlarmAction toAlarmAction(GARNEMEX_Event_Action eventAction, object param)
        {
            AlarmAction action = new AlarmAction();
            action.actionType = eventAction.iAction;
            action.iCount = eventAction.iCount;
            action.iInterval = eventAction.iInterval;
            action.iDelay = eventAction.iDelay;
            action.action = param;
            if (param == null)
            {
                return action;
            }
            switch (eventAction.iAction)
            {
                case AlarmAction.TYPE_RECORD:
                    {
                        GARNEMEX_Event_Action_PURecord p = (GARNEMEX_Event_Action_PURecord)param;
                        action.type = "录像";
                        action.target = deviceText(p.szID, p.iIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionPuRecord", "PreAlarmRecordTime", "报警预录时间长度:") + p.iPreRecord + '\n'
                            + MultiLanguage.ConvertString("UserControlActionPuRecord", "label2.Ct", "报警后延录时间长度:") + p.iPostRecord;
                        break;
                    }
                case AlarmAction.TYPE_ALARMOUT:
                    {
                        GARNEMEX_Event_Action_AlertOut p = (GARNEMEX_Event_Action_AlertOut)param;
                        action.type = "报警输出";
                        action.target = deviceText(p.szID, p.iIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionAlertOut", "AlarmOutDevice", "报警输出设备:") + (p.bAction == 0 ? "打开" : "关闭");
                        break;
                    }
                case AlarmAction.TYPE_SNAPSHOT:
                    {
                        GARNEMEX_Event_Action_Snapshot p = (GARNEMEX_Event_Action_Snapshot)param;
                        action.type = "抓拍";
                        action.target = deviceText(p.szID, p.iIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionSnapshot", "KeepTime", "持续时间:") + p.iDuration + "  "
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxLocalSave.Ct", "本地存储抓拍图片") + ":" + yesNo(p.bLocal) + '\n'
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxUpload.Ct", "上传抓拍图片") + ":" + yesNo(p.bUpload) + "  "
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxSendEmail.Ct", "发送Email") + ":" + yesNo(p.bEmail) + '\n'
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "checkBoxEmailAttach.Ct", "图片作为附件") + ":" + yesNo(p.bAttach);
                        break;
                    }
                case AlarmAction.TYPE_PTZ:
                    {
                        GARNEMEX_Event_Action_PTZ p = (GARNEMEX_Event_Action_PTZ)param;
                        action.type = "移动云台";
                        action.target = deviceText(p.szID, p.iIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionPtz", "PtzOperate", "云台操作:") + p.iCommand + "  "
                            + MultiLanguage.ConvertString("UserControlActionPtz", "PrePositionInfo", "预置点信息:") + p.iParam;
                        break;
                    }
                case AlarmAction.TYPE_AUDIO_OUT:
                    {
                        GARNEMEX_Event_Action_AudioOut p = (GARNEMEX_Event_Action_AudioOut)param;
                        action.type = "播放报警声音";
                        action.target = deviceText(p.szID, p.iIndex);
                        break;
                    }
                case AlarmAction.TYPE_SMS:
                    {
                        GARNEMEX_Event_Action_SMS p = (GARNEMEX_Event_Action_SMS)param;
                        action.type = "发送手机短信";
                        action.target = deviceText(p.szID, -1);
                        action.others = MultiLanguage.ConvertString("UserControlActionSms", "CardID", "卡号:") + p.szCardNum;
                        break;
                    }
                case AlarmAction.TYPE_EMAIL:
                    {
                        GARNEMEX_Event_Action_Email p = (GARNEMEX_Event_Action_Email)param;
                        action.type = "发送电子邮件";
                        action.target = m_globalParam.garnemexSession.DefaultSessionName;
                        action.others = MultiLanguage.ConvertString("UserControlActionSnapshot", "SendTo", "发送到:") + p.szReceiverAddr + '\n'
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "SendToAlso", "抄送到:") + p.sCcAddr + '\n'
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "SendToHidly", "暗送到:") + p.sBccAddr + '\n'
                            + MultiLanguage.ConvertString("UserControlActionSnapshot", "MailContext", "邮件正文:") + p.szTitle;
                        break;
                    }
                case AlarmAction.TYPE_SHOW_MSG:
                    {
                        GARNEMEX_Event_Action_ShowMsg p = (GARNEMEX_Event_Action_ShowMsg)param;
                        action.type = "发送文字消息";
                        action.target = p.szID;
                        action.others = MultiLanguage.ConvertString("UserControlActionShowMsg", "label1.Ct", "文字内容:") + p.szText + '\n'
                            + MultiLanguage.ConvertString("UserControlActionShowMsg", "strPromptType", "提示类型") + ":" + GetSoundAlertTypeText((Action_ShowMsg_SoundAlertType)p.bSoundAlert);
                        break;
                    }
                case AlarmAction.TYPE_EVT_RECORD:
                    {
                        GARNEMEX_Event_Action_EventRecord p = (GARNEMEX_Event_Action_EventRecord)param;
                        action.type = "平台录像";
                        action.target = deviceText(p.szPUID, p.iIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionEventRec", "FileServer", "文件服务器:") + p.szNRUID + '\n'
                            + MultiLanguage.ConvertString("UserControlActionEventRec", "RecordTime", "录像时间长度:") + p.iFileLen;
                        break;
                    }
                case AlarmAction.TYPE_OPEN_DIALOG:
                    {
                        GARNEMEX_Event_Action_OpenDialog p = (GARNEMEX_Event_Action_OpenDialog)param;
                        action.type = "打开会话";
                        action.target = deviceText(p.szID, p.iChannelIndex);
                        action.others = MultiLanguage.ConvertString("UserControlActionOpenDialog", "UserID", "用户ID:") + p.szUserID + '\n'
                            + MultiLanguage.ConvertString("UserControlActionOpenDialog", "IsSaveDialogDate", "是否保存会话数据") + ":" + yesNo(p.bRecord);
                        break;
                    }
            }
            action.channelInfo = action.target;
            return action;
        }

        private static string yesNo(int value)
        {
            return value != 0 ? "是" : "否";
        }

        /// <summary>
        /// 设备名（找不到设备时用ID），index不小于0时后接设备序号。
        /// </summary>
        private string deviceText(string puId, int index)
        {
            string text = puId;
            if (m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puId);
                if (pu != null)
                {
                    text = pu.Name;
                }
            }
            return index >= 0 ? text + " " + index : text;
        }
    }
}
