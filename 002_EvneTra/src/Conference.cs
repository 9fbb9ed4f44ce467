/*
 * Keeps the client's list of conferences, their participants and their chat history, and turns SDK
 * notifications into updates of that list and of the conference windows. Notifications enter
 * through onConfNotify, which queues procConfiNotify on the main form's UI thread with
 * BeginInvoke. procConfiNotify finds the Conf by id, then adds, refreshes or removes User entries
 * through onGetUserInfo, GetUser and onDelUser, and calls the left, right, dispatch and
 * general-call windows held in the shared global parameter object. Conf decodes its packed iMode
 * integer into speak, join, auto-agree and auto-start settings, and hands out cached history ten
 * entries at a time. Outgoing IM messages are marshalled into unmanaged memory and passed to the
 * SDK adapter.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.SearchCommon;


namespace EvneTra
{
    //会议
    public class Conference
    {
        /// <summary>
        /// procConfiNotify uses the RESUMING value as the starting oldStatus, so a status of -2
        /// reaching conferenceLeft.OnConfUserLoginOut means no earlier participant status was read.
        /// </summary>
        public const int GARNEMEX_CONF_MODE_RESUMING = -2;
        public const int GARNEMEX_CONF_MODE_SPEAK_UNKNOWN = -1;
        /// <summary>
        /// Speak-mode values sit in the low four bits of Conf.iMode, and the mode property compares
        /// iMode &amp; 0x0F against them.
        /// </summary>
        public const int GARNEMEX_CONF_MODE_SPEAK_DISCUSSIONGROUP = 0;
        public const int GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN = 1;
        public const int GARNEMEX_CONF_MODE_SPEAK_PUBLIC = 2;
        /// <summary>
        /// Join-mode values occupy bits 4–6 of iMode, and attendMode compares them after shifting
        /// right by four. Invite is zero, so an iMode with neither 0x10 nor 0x20 set reads as
        /// invite.
        /// </summary>
        public const int GARNEMEX_CONF_MODE_JOIN_INVITE = 0;
        public const int GARNEMEX_CONF_MODE_JOIN_PASSWORD = 0x0000000010;
        public const int GARNEMEX_CONF_MODE_JOIN_FREE = 0x0000000020;
        /// <summary>
        /// The zero constants name the state when a flag bit is clear. bAutoApply tests bit 0x80
        /// and bAutoStart tests bit 0x100.
        /// </summary>
        public const int GARNEMEX_CONF_MODE_APPLY_NEEDAGREE = 0;
        public const int GARNEMEX_CONF_MODE_APPLY_AUTOAGREE = 0x0000000080;
        public const int GARNEMEX_CONF_MODE_START_STOPADMIN = 0;
        public const int GARNEMEX_CONF_MODE_START_FOREVER = 0x0000000100;
        public const int GARNEMEX_ONLINE_STATUS_OFFLINE = 0;
        public const int GARNEMEX_ONLINE_STATUS_ONLINE = 1;
        /// <summary>
        /// These are the participant status codes carried in notifications. User.StatusCode
        /// converts them to User.Status and back again.
        /// </summary>
        public const int GARNEMEX_CONF_PARTICIPATOR_STATUS_UNKNOWN = -1;
        public const int GARNEMEX_CONF_PARTICIPATOR_STATUS_OFFLINE = 0;
        public const int GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_LEAVED = 1;
        public const int GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_INSEAT = 2;
        public const int GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_SPEAKING = 3;
        /// <summary>
        /// This default volume is set by the three-argument User constructor. onGetUserInfo then
        /// overwrites it with the reported iVolume.
        /// </summary>
        public const int GARNEMEX_CONF_DEFAULT_VOLUME = 128;
        public const int GARNEMEX_CONF_STATUS_STARTED = 1;
        public const int GARNEMEX_CONF_STATUS_STOPPED = 0;
        /// <summary>
        /// Power values are separate bits tested with AND by User.IsAdmin and User.IsModetator, so
        /// one iPower of 3 makes a user both.
        /// </summary>
        public const int GARNEMEX_CONF_PARTICIPATOR_POWER_ADMIN = 1;
        public const int GARNEMEX_CONF_PARTICIPATOR_POWER_MODETATOR = 2;
        public const int iTimeOutDispitch = 3600 * 2;
        /// <summary>
        /// User.DefaultConf checks only the DEFAULT bit (2). A tag of 3 therefore also counts as
        /// default, while a tag of 1 does not.
        /// </summary>
        public const int GARNEMEX_CONF_PARTICIPATOR_TAG_INVALID = 0;
        public const int GARNEMEX_CONF_PARTICIPATOR_TAG_RELOGIN = 1;
        public const int GARNEMEX_CONF_PARTICIPATOR_TAG_DEFAULT = 2;

        //会议通知子方法
        private const int SUBMETHOD_CONF_REMOVE = 140801;
        /// <summary>
        /// procConfiNotify dispatches on these sub-method codes. It also handles 140807, 140808,
        /// 140811, 140812, 140814 and 140815 as literal values in the same switch.
        /// </summary>
        private const int SUBMETHOD_CONF_STOPPED = 140803;
        private const int SUBMETHOD_USER_JOIN = 140804;
        private const int SUBMETHOD_USER_DELETE = 140805;
        private const int SUBMETHOD_USER_MODIFY = 140806;
        private const int SUBMETHOD_USER_LOGOUT = 140809;
        private const int SUBMETHOD_USER_EXIT = 140810;
        private const int SUBMETHOD_USER_STATUS = 140813;
        private const int SUBMETHOD_CONF_MODIFY = 70145;



        /// <summary>
        /// Conf holds one conference as the client sees it. It carries the packed mode and status
        /// integers, the participant list, the local login's PID in the conference, and two paged
        /// history caches: single messages and combined batches.
        /// </summary>
        public class Conf
        {
            /// <summary>
            /// Character is the local client's role in the conference. exitConference deletes
            /// conferences marked Creater, exits those marked Participator, and ignores UnAttend.
            /// </summary>
            public enum Character
            {
                Creater,
                Participator,
                UnAttend
            };
            /// <summary>
            /// The ordinals of this enum do not follow the SPEAK constants, so the mode getter maps
            /// them explicitly. WatchConference equals GARNEMEX_CONF_MODE_SPEAK_PUBLIC (2), which
            /// is the same number as Chairman.
            /// </summary>
            public enum Mode
            {
                Unknown,
                DiscussionGroup,
                Chairman,
                WatchConference = GARNEMEX_CONF_MODE_SPEAK_PUBLIC,
            };
            public enum AttendMode
            {
                Unknown,
                Invite,
                Password,
                Free
            };
            /// <summary>
            /// Stoped, UnStarted and Created are aliases of Stopped, so all four compare equal.
            /// </summary>
            public enum Status
            {
                Stopped,
                Started,
                Stoped = Stopped,
                UnStarted = Stopped,
                Created = Stopped,
            };
            public enum RecordingStatus
            {
                Stopped,
                Started,
                Stoped = Stopped,

            };
            /// <summary>
            /// onConferenceGetInfo casts its iTargetIndex to this enum, so only indexes 0 through 4
            /// name a member.
            /// </summary>
            public enum ConfType
            {
                All_OF_CONF = 0,
                ATTEND_CONF,
                UNATTEND_CONF,
                MANAGEABLE_CONF,
                DELETE_CONF
            };

            public string id;
            public string name;
            public int iTimeOut;
            public ArrayList userList;

            /// <summary>
            /// iMode is a packed bit field. The low four bits hold the speak mode, bits 4–6 the
            /// join mode, 0x80 is auto-agree and 0x100 is start-forever. The properties below
            /// decode it, and procConfiNotify also tests bit 0x02 directly.
            /// </summary>
            public int iMode;
            public Character character;
            /// <summary>
            /// iStatus counts as stopped only when it is exactly 0. Any other value reads as
            /// started.
            /// </summary>
            public int iStatus;
            public int iRecordingStatus;
            public string recordNRUID;
            /// <summary>
            /// pId is the local login's participant PID within this conference. It starts at -1 and
            /// is set by notifications, onConfCreate and onConferenceGetInfo.
            /// </summary>
            private int pId;
            public User creater;
            public ConfType confType;
            /// <summary>
            /// returnConference sets this flag. leaveConference and onConferenceStop clear it.
            /// </summary>
            public bool m_bWantReturn;
            public bool bHasRestoreListenStatus;
            public Mode mode
            {
                get
                {
                    // Example: iMode 0x91 gives 0x91 & 0x0F = 1, so the result is Chairman. A
                    // speak value of 2 falls through to Unknown, because only discussion and
                    // chairman are tested.
                    int speakMode = iMode & 0x0F;
                    if (speakMode == GARNEMEX_CONF_MODE_SPEAK_DISCUSSIONGROUP)
                        return Mode.DiscussionGroup;
                    else if (speakMode == GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN)
                        return Mode.Chairman;
                    else
                        return Mode.Unknown;

                }
            }
            public AttendMode attendMode
            {
                get
                {
                    // Example: iMode 0x91 shifted right by four is 0x9, and masking with 0x07
                    // gives 1, which equals JOIN_PASSWORD >> 4, so the result is Password. A value
                    // of 0x20 gives 2, which is Free. Field values 3–7 give Unknown. The
                    // auto-agree bit 0x80 is masked away here.
                    int joinMode = (iMode >> 4) & 0x07;
                    if (joinMode == GARNEMEX_CONF_MODE_JOIN_INVITE)
                        return AttendMode.Invite;
                    else if (joinMode == (GARNEMEX_CONF_MODE_JOIN_PASSWORD >> 4))
                        return AttendMode.Password;
                    else if (joinMode == (GARNEMEX_CONF_MODE_JOIN_FREE >> 4))
                        return AttendMode.Free;
                    else
                        return AttendMode.Unknown;


                }
            }
            public bool bAutoApply
            {
                get
                {
                    // Example: 0x91 contains the 0x80 bit, so auto-agree is true.
                    if ((iMode & GARNEMEX_CONF_MODE_APPLY_AUTOAGREE) == GARNEMEX_CONF_MODE_APPLY_AUTOAGREE)
                        return true;
                    else
                        return false;

                }
            }
            public bool bAutoStart
            {
                get
                {
                    // The 0x100 bit lies outside both the speak and join masks, so it does not
                    // disturb mode or attendMode.
                    if ((iMode & GARNEMEX_CONF_MODE_START_FOREVER) == GARNEMEX_CONF_MODE_START_FOREVER)
                        return true;
                    else
                        return false;

                }
            }
            public Status status
            {
                get
                {
                    if (iStatus == GARNEMEX_CONF_STATUS_STOPPED)
                        return Status.Stopped;
                    else
                        return Status.Started;


                }
            }
            public RecordingStatus recordingStatus
            {
                get
                {
                    // Recording status reuses the conference status constants: only 0 is stopped.
                    if (iRecordingStatus == GARNEMEX_CONF_STATUS_STOPPED)
                        return RecordingStatus.Stopped;
                    else
                        return RecordingStatus.Started;
                }
            }

            #region
            /// <summary>
            /// getHistoryMsgs and getHistoryCombMsgs share this page size of ten entries per call.
            /// </summary>
            private const int EACH_TIME_GET_HISTORY_MSG_NUMBER = 10;
            private long m_RingingMsgId;  //拨打其他终端弹出的取消对话框的消息ID号                

            private bool m_voiceMsgPanelVisible;  // 是否加载过话音通知的面板

            /// <summary>
            /// m_lstHistoryMsg holds GARNEMEX_History_IMMsg items. Inserts at the head shift every
            /// index, which is why AddHistoryMsg moves HistoryMsgStartIndex along with them.
            /// </summary>
            private ArrayList m_lstHistoryMsg;
            public int PID
            {
                get
                {
                    return this.pId;
                }
                set
                {
                    this.pId = value;
                }
            }

            public ConfType EConfType
            {
                get
                {
                    return this.confType;
                }
                set
                {
                    confType = value;
                }
            }

            public long RingingMsgId
            {
                get
                {
                    return this.m_RingingMsgId;
                }
                set
                {
                    m_RingingMsgId = value;
                }
            }

            public bool VoiceMsgPanelVisile
            {
                get
                {
                    return m_voiceMsgPanelVisible;
                }
                set
                {
                    m_voiceMsgPanelVisible = value;
                }
            }

            /// <summary>
            /// The constructor creates all lists here, so the history and user methods can run
            /// without null checks. PID starts at -1, meaning no local participant is known yet.
            /// </summary>
            public Conf(string id, Character cha)
            {
                this.id = id;
                this.userList = new ArrayList();
                this.m_lstHistoryMsg = new ArrayList();
                this.character = cha;
                this.pId = -1;
                m_confUserData = new SelraRix.BVUserData.UserInfoData();

                m_isExistInstantMsg = false;
                m_isSendHistoryMsgSearch = false;
                m_historyMsgStartIndex = 0;
                m_bWantReturn = false;

                m_HistoryCombMsgList = new ArrayList();
                m_historyCombMsgStartIndex = 0;
                bHasRestoreListenStatus = false;
                m_RingingMsgId = 0;
                m_voiceMsgPanelVisible = false;
            }

            /// <summary>
            /// 添加历史记录
            /// </summary>
            /// <param name="historyMsg"></param>
            public void AddHistoryMsg(GARNEMEX_History_IMMsg historyMsg, bool bAddToHeader = true)
            {
                // Inserting at the head pushes every entry down by one. HistoryMsgStartIndex is
                // incremented so it still points at the same unread message. Appending at the tail
                // leaves the index unchanged.
                if (bAddToHeader)
                {
                    m_lstHistoryMsg.Insert(0, historyMsg);
                    HistoryMsgStartIndex++;
                }
                else
                {
                    m_lstHistoryMsg.Add(historyMsg);
                }
            }

            public void ClearHistoryMsg()
            {
                // The list is recreated if it is null, then emptied. HistoryMsgStartIndex is not
                // reset here, so callers must reset it themselves if they need to.
                if (m_lstHistoryMsg == null)
                {
                    m_lstHistoryMsg = new ArrayList();
                }
                m_lstHistoryMsg.Clear();
            }
            public ArrayList HistoryMsgList
            {
                get
                {
                    return m_lstHistoryMsg;
                }
            }


            private bool m_isExistInstantMsg;
            public bool IsExistInstantMsg
            {
                get
                {
                    return m_isExistInstantMsg;
                }
                set
                {
                    m_isExistInstantMsg = value;
                }
            }
            /// <summary>
            /// 是否发送检索历史记录
            /// </summary>
            private bool m_isSendHistoryMsgSearch;
            public bool IsSendHistoryMsgSearch
            {
                get
                {
                    return m_isSendHistoryMsgSearch;
                }
                set
                {
                    m_isSendHistoryMsgSearch = value;
                }
            }

            /// <summary>
            /// 获得历史消息时的开始下标
            /// </summary>
            private int m_historyMsgStartIndex;
            /// <summary>
            /// 获得历史消息时的开始下标
            /// </summary>
            public int HistoryMsgStartIndex
            {
                // getHistoryMsgs reads and advances this index, and AddHistoryMsg bumps it on head
                // inserts. It never goes past HistoryMsgList.Count through those paths.
                get
                {
                    return m_historyMsgStartIndex;
                }
                set
                {
                    m_historyMsgStartIndex = value;
                }
            }
            /// <summary>
            /// 判断历史消息是否存在
            /// </summary>
            /// <param name="historyMsg"></param>
            /// <returns></returns>
            public bool historyMsgIsExist(GARNEMEX_History_IMMsg historyMsg)
            {
                // Duplicates are detected only by stMsg.iMsgID, using a linear scan over every
                // cached message.
                foreach (object objHistoryMsg in m_lstHistoryMsg)
                {
                    GARNEMEX_History_IMMsg garnemexHistoryMsg = (GARNEMEX_History_IMMsg)objHistoryMsg;
                    if (historyMsg.stMsg.iMsgID == garnemexHistoryMsg.stMsg.iMsgID)
                    {
                        return true;
                    }
                }
                return false;
            }


            /// <summary>
            /// 从历史消息列表中读取[startIndex]到[startIndex+9]的历史消息
            /// </summary>
            /// <returns></returns>
            public ArrayList getHistoryMsgs()
            {
                // Example: with 23 cached messages and a start of 0, successive calls return items
                // 0–9, 10–19 and 20–22, with the start set to 23. After that every call returns an
                // empty list. ArrayList.GetRange returns a view over HistoryMsgList, not a copy.
                ArrayList getHistoryList = new ArrayList();
                if (this.HistoryMsgStartIndex < this.HistoryMsgList.Count)
                {
                    if (this.HistoryMsgStartIndex + EACH_TIME_GET_HISTORY_MSG_NUMBER <= this.HistoryMsgList.Count)
                    {
                        getHistoryList = HistoryMsgList.GetRange(this.HistoryMsgStartIndex, EACH_TIME_GET_HISTORY_MSG_NUMBER);

                        this.HistoryMsgStartIndex += EACH_TIME_GET_HISTORY_MSG_NUMBER;
                    }
                    else
                    {
                        getHistoryList = HistoryMsgList.GetRange(this.HistoryMsgStartIndex, (this.HistoryMsgList.Count - this.HistoryMsgStartIndex));

                        this.HistoryMsgStartIndex = this.HistoryMsgList.Count;
                    }
                }

                return getHistoryList;
            }

            private ArrayList m_HistoryCombMsgList;
            /// <summary>
            /// 历史消息合并记录
            /// </summary>
            public ArrayList HistoryCombMsgList
            {
                get
                {
                    return m_HistoryCombMsgList;
                }
            }
            /// <summary>
            /// 获得历史消息时的开始下标
            /// </summary>
            int m_historyCombMsgStartIndex;
            public int HistoryCombMsgStartIndex
            {
                get
                {
                    return m_historyCombMsgStartIndex;
                }
            }

            /// <summary>
            /// Packs one batch of history messages into a single IMMsgData and appends it to
            /// HistoryCombMsgList. Target, source and account are overwritten on each iteration, so
            /// they come from the last message in the batch. The caller's list is only read, so the
            /// caller may Clear it afterwards.
            /// </summary>
            public void AddHistoryCombMsg(ArrayList historyMsgList)
            {
                //历史消息，没有即时从服务器收到
                IMMsgData iMMsgData = new IMMsgData();
                GARNEMEX_IM_Msg[] pGarnemex_Msg = new GARNEMEX_IM_Msg[historyMsgList.Count];
                for (int i = 0; i < historyMsgList.Count; i++)
                {
                    GARNEMEX_History_IMMsg historyMsg = (GARNEMEX_History_IMMsg)historyMsgList[i];
                    pGarnemex_Msg[i] = new GARNEMEX_IM_Msg();
                    pGarnemex_Msg[i] = historyMsg.stMsg;   
                    iMMsgData.targetId = historyMsg.szConfID;
                    iMMsgData.sourceId = historyMsg.szSendDevID;
                    iMMsgData.userAccount = historyMsg.szSendUserID;

                }
                // Combined history batches are marked TIME_NOW, whereas displayHistoryMsg marks
                // its batches TIME_OFFLINE when asked to.
                iMMsgData.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.TIME_NOW;
                iMMsgData.Add_IMMsgDataList(pGarnemex_Msg);

                m_HistoryCombMsgList.Add(iMMsgData);
            }

            /// <summary>
            /// 从历史消息合并列表中读取[startIndex]到[startIndex+9]的历史消息
            /// </summary>
            /// <returns></returns>
            public ArrayList getHistoryCombMsgs()
            {
                // This pages the combined batches the same way getHistoryMsgs pages single
                // messages. HistoryCombMsgStartIndex has no setter, so only this method moves it,
                // starting from 0.
                ArrayList lstIMMsgData = new ArrayList();
                if (this.HistoryCombMsgStartIndex < this.HistoryCombMsgList.Count)
                {
                    if (this.HistoryCombMsgStartIndex + EACH_TIME_GET_HISTORY_MSG_NUMBER <= this.HistoryCombMsgList.Count)
                    {
                        lstIMMsgData = HistoryCombMsgList.GetRange(this.HistoryCombMsgStartIndex, EACH_TIME_GET_HISTORY_MSG_NUMBER);
                        m_historyCombMsgStartIndex += EACH_TIME_GET_HISTORY_MSG_NUMBER;
                    }
                    else
                    {
                        lstIMMsgData = HistoryCombMsgList.GetRange(this.HistoryCombMsgStartIndex, (this.HistoryCombMsgList.Count - this.HistoryCombMsgStartIndex));
                        this.m_historyCombMsgStartIndex = this.HistoryCombMsgList.Count;
                    }
                }
                return lstIMMsgData;

            }
            #endregion

            /// <summary>
            /// procConfiNotify replaces this object with a fresh UserInfoData whose m_Obj points
            /// back at this Conf. It then passes it as the context of a CmdGetNotLinkUserInfo
            /// lookup.
            /// </summary>
            public SelraRix.BVUserData.UserInfoData m_confUserData;
        }

        /// <summary>
        /// User is one participant of a Conf. Most lookups identify a user by cuUserName
        /// (case-insensitive) plus PID. onDelUser uses PID alone, and getUser and getConfUser use
        /// id and applyID.
        /// </summary>
        public class User
        {
            /// <summary>
            /// The ordinals here are LEAVED 0, INSEAT 1, SPEAKING 2, UNKNOWN 3 and OFFLINE 4.
            /// LOGGED_IN (1) and JOIN (2) therefore equal INSEAT and SPEAKING as enum values.
            /// StatusCode does the conversion to and from the SDK codes.
            /// </summary>
            public enum Status
            {
                LEAVED,
                INSEAT,
                SPEAKING,
                UNKNOWN,
                OFFLINE,
                LOGGED_IN = GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_LEAVED,
                JOIN = GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_INSEAT,
            }
            /// <summary>
            /// These values are bits 2 and 3 of mediaDir: Speak tests the 0x04 bit and Listen tests
            /// the 0x08 bit.
            /// </summary>
            public enum MediaDir
            {
                OUTPUT = 0x04,
                INPUT = 0x08,
            }
            /// <summary>
            /// Device, Server and MonitorServer are aliases of Pu. onGetUserInfo assigns only Pu or
            /// Client.
            /// </summary>
            public enum Type
            {
                Pu,
                Client,
                Device = Pu,
                Server = Pu,
                MonitorServer = Pu,
            }
            public string id;
            public string cuIp;
            public string cuUserName;
            public string aliasName;
            /// <summary>
            /// PID is the participant process id reported by the SDK. Together with cuUserName it
            /// forms the lookup key in GetUser, onGetUserInfo, onModUser and
            /// onConfParticipatorVolumeChange.
            /// </summary>
            public int PID;
            public int applyID;
            public Type type;
            Status m_status;
            public int volume;
            public int iPower;
            public int mediaDir;
            public Conf parent;
            public int iTag;

            /// <summary>
            /// 判断用户是否有监听的权力
            /// </summary>
            /// <param name="mediaDir">会议中通道媒体信息</param>
            /// <returns>真：有权力监听</returns>
            public static bool Listen(int mediaDir)
            {
                // Example: a mediaDir of 0x0C allows both listening and speaking. A mediaDir of
                // 0x04 allows speaking only, because (0x04 >> 3) & 1 is 0.
                return ((mediaDir >> 3) & 0x01) == 0 ? false : true;
            }
            /// <summary>
            /// 判断用户是否有发言的权力
            /// </summary>
            /// <param name="mediaDir">会议中通道媒体信息</param>
            /// <returns>真：有权力发言</returns>
            public static bool Speak(int mediaDir)
            {
                return ((mediaDir >> 2) & 0x01) == 0 ? false : true;
            }

            /// <summary>
            /// 判断用户是否是管理员
            /// </summary>
            public bool IsAdmin
            {
                get
                {
                    // Bit test against 1: an iPower of 3 is both admin and moderator.
                    return (iPower & Conference.GARNEMEX_CONF_PARTICIPATOR_POWER_ADMIN) == Conference.GARNEMEX_CONF_PARTICIPATOR_POWER_ADMIN ? true : false;
                }
            }
            /// <summary>
            /// 判断用户是否是调度员
            /// </summary>
            public bool IsModetator
            {
                get
                {
                    return (iPower & Conference.GARNEMEX_CONF_PARTICIPATOR_POWER_MODETATOR) == Conference.GARNEMEX_CONF_PARTICIPATOR_POWER_MODETATOR ? true : false;
                }
            }
            /// <summary>
            /// 用户用会议交互状态
            /// </summary>
            public Status UserStatus
            {
                get
                {
                    // While the parent conference is stopped, every participant reports LEAVED
                    // whatever status is stored. This needs parent to be set, which the
                    // one-argument constructor does not do.
                    if (parent.status == Conf.Status.Stopped)
                    {
                        return Status.LEAVED;
                    }
                    else
                    {
                        return this.m_status;
                    }
                }
            }
            public int StatusCode
            {
                set
                {
                    // Mapping from SDK codes: 1 becomes LEAVED, 2 becomes INSEAT and 3 becomes
                    // SPEAKING. Every other code, including OFFLINE (0) and UNKNOWN (-1), becomes
                    // OFFLINE.
                    switch (value)
                    {
                        case Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_LEAVED:
                            this.m_status = Status.LEAVED;
                            break;
                        case Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_INSEAT:
                            this.m_status = Status.INSEAT;
                            break;
                        case Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_SPEAKING:
                            this.m_status = Status.SPEAKING;
                            break;
                        default:
                            this.m_status = Status.OFFLINE;
                            break;
                    }
                }
                get
                {
                    // The getter maps back. OFFLINE and UNKNOWN both return 0, so a stored code of
                    // -1 comes back as 0.
                    switch (this.m_status)
                    {
                        case Status.INSEAT:
                            return Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_INSEAT;
                        case Status.SPEAKING:
                            return Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_SPEAKING;
                        case Status.LEAVED:
                            return Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_ONLINE_LEAVED;
                        default:
                            return Conference.GARNEMEX_CONF_PARTICIPATOR_STATUS_OFFLINE;
                    }
                }
            }
            /// <summary>
            /// 会议中通道媒体信息中是否有监听权限。
            /// </summary>
            public bool AllowListen
            {
                get
                {
                    return User.Listen(this.mediaDir);
                }
            }
            /// <summary>
            /// 会议中通道媒体信息中是否有发言权限
            /// </summary>
            public bool AllowSpeak
            {
                get
                {
                    return User.Speak(this.mediaDir);
                }
            }

            /// <summary>
            /// 判断是否为默认会议
            /// </summary>
            public bool DefaultConf
            {
                get
                {
                    // Only the DEFAULT bit (2) is checked. The RELOGIN bit has no effect on the
                    // result.
                    return (iTag & Conference.GARNEMEX_CONF_PARTICIPATOR_TAG_DEFAULT) == Conference.GARNEMEX_CONF_PARTICIPATOR_TAG_DEFAULT ? true : false;
                }
            }
            /// <summary>
            /// 取用户云对讲文本中的用户名
            /// </summary>
            /// <param name="cuText"></param>
            /// <returns></returns>
            public static string GetCuUsrNameFromText(string cuText)
            {
                // Returns the text before the first "(": "name(x)" gives "name". Text without "("
                // gives an empty string.
                int index = cuText.IndexOf("(");

                if (index < 0)
                {
                    return "";
                }
                return cuText.Substring(0, index);
            }
            /// <summary>
            /// 取用户云对讲文本中的用户账号
            /// </summary>
            /// <param name="cuText"></param>
            /// <returns></returns>
            public static string GetCuUsrAccountFromText(string cuText)
            {
                // Returns the text between the last "(" and the last ")". Example: "a(b)(c1)" has
                // "(" at 4 and ")" at 7, so the length is 7 - 1 - 4 = 2 and the result is "c1". A
                // missing bracket, or a ")" at or before the "(", gives an empty string.
                int firIndex = cuText.LastIndexOf("(");
                int lastIndex = cuText.LastIndexOf(")");
                int length = lastIndex - 1 - firIndex;
                if (firIndex < 0 || lastIndex < 0 || length <= 0)
                {
                    return "";
                }
                return cuText.Substring(firIndex + 1, length);
            }
            /// <summary>
            /// 取云对讲列表中的IP
            /// </summary>
            /// <param name="cuText"></param>
            /// <returns></returns>
            public static string GetCuIpFromText(string cuText)
            {
                // Keeps everything after the first "(" and removes the final character, which is
                // expected to be ")": "name(x)" gives "x)" and then "x". With no "(", IndexOf
                // returns -1, so the whole text minus its last character comes back.
                string text = cuText.Substring(cuText.IndexOf("(") + 1);
                return text.Remove(text.Length - 1);
            }

            /// <summary>
            /// 用户姓名（ip）
            /// </summary>
            /// <param name="usrName">用户姓名</param>
            /// <param name="ip">ip</param>
            /// <returns>组合用户信息</returns>
            public static string GetCuTextFromIpUsrName(string usrName, string ip)
            {
                // Builds the "name(ip)" form that GetCuUsrNameFromText and GetCuIpFromText take
                // apart.
                return usrName + "(" + ip + ")";
            }


            /// <summary>
            /// XXX[|](ID)<IP>-----在线用户的显示
            /// XXX[|](ID)    ---离线用户的显示
            /// </summary>
            /// <param name="usrName"></param>
            /// <param name="userId"></param>
            /// <param name="ip"></param>
            /// <param name="isOnline"></param>
            /// <returns></returns>
            public static string GetCuTextFromIpUsrName_New(string usrName, string userId, string ip, bool isOnline)
            {
                // In both forms the id is the last bracketed group. GetCuUsrAccountFromText
                // therefore extracts the id from either form, because "<ip>" uses angle brackets,
                // not parentheses.
                if (isOnline)
                {
                    return usrName + "[|](" + userId + ")" + "<" + ip + ">";
                }
                return usrName + "[|](" + userId + ")";
            }

            /// <summary>
            /// 云对讲文本格式化
            /// </summary>
            public string CuItemText
            {
                get
                {
                    // The format is the same as GetCuTextFromIpUsrName, built from this user's
                    // name and IP.
                    return this.cuUserName + "(" + this.cuIp + ")";
                }
            }

            /// <summary>
            /// 用户构造函数
            /// </summary>
            /// <param name="id"></param>
            /// <param name="type"></param>
            /// <param name="conf"></param>
            public User(string id, User.Type type, Conf conf)
            {
                // onGetUserInfo uses this constructor, which sets the parent conference and the
                // default volume. All other fields are filled by the caller.
                this.id = id;
                this.type = type;
                this.parent = conf;
                this.volume = Conference.GARNEMEX_CONF_DEFAULT_VOLUME;
            }
            /// <summary>
            /// This constructor leaves parent null, type Pu (0) and volume 0. UserStatus needs a
            /// parent, so it cannot be read on a user built this way.
            /// </summary>
            public User(string id)
            {
                this.id = id;
            }

        }


        //参会
        //用户登录
        //实际参加，状态
        public enum EExitStyle { EXIT, DELETE };

        /// <summary>
        /// The signature matches procConfiNotify, so onConfNotify can pass its arguments through
        /// Control.BeginInvoke as an object array.
        /// </summary>
        public delegate void OnParticipatorInfo( int submethod, string confId, object info );

        /// <summary>
        /// m_ConfList holds every Conf the client tracks. getConf scans it in order and returns the
        /// first id match.
        /// </summary>
        ArrayList m_ConfList = null;
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// m_notifyTimer is a Windows Forms timer, so its Tick runs on the UI thread. It fires
        /// once, one second after a status notification starts it, and stops itself.
        /// </summary>
        private Timer m_notifyTimer;
        /// <summary>
        /// The STATUS notifications set m_refreshConf, and the timer tick reads it. Nothing here
        /// ever sets it back to null, so the last marked conference stays marked.
        /// </summary>
        private Conf m_refreshConf;
        private OnParticipatorInfo m_onConfNotify;

        public ArrayList ConfList
        {
            get { return m_ConfList; }
        }

        public Conference( MonitorGlobalParam global )
        {
            this.m_globalParam = global;
            this.m_ConfList = new ArrayList();
            this.m_notifyTimer = new Timer();
            this.m_notifyTimer.Interval = 1000;
            this.m_notifyTimer.Tick += notifyTimer_Tick;
            this.m_refreshConf = null;
        }

        /// <summary>
        /// The refresh covers m_refreshConf in both the left and right panels. Calling Start on a
        /// timer that is already running does not restart it, so several status changes within the
        /// interval produce one refresh.
        /// </summary>
        void notifyTimer_Tick( object sender, EventArgs e )
        {
            if (m_refreshConf != null)
            {
                m_globalParam.conferenceLeft.refreshCurrentConf(m_refreshConf);
                m_globalParam.conferenceRight.freshDialogName(m_refreshConf);
            }

            m_notifyTimer.Stop();
        }

        /// <summary>
        /// Without a default session no SDK calls are made, but the local list is still cleared.
        /// </summary>
        public void exitConference()
        {
            if (this.m_globalParam.garnemexSession.DefaultSession != null)
            {
                foreach ( Conf conf in this.m_ConfList )
                {
                    if (conf.character == Conference.Conf.Character.Creater)
                    {
                        // Conference ids are passed to the SDK as UTF-8 byte arrays.
                        SelraRix.BVSDKAdapter.ManagedLayer_ConfDelete( this.m_globalParam.garnemexSdkHandle
                            , this.m_globalParam.garnemexSession.DefaultSession.session
                            , System.Text.Encoding.UTF8.GetBytes( conf.id ));
                    }
                    else if( conf.character == Conference.Conf.Character.Participator )
                    {
                        SelraRix.BVSDKAdapter.ManagedLayer_ConfExit( this.m_globalParam.garnemexSdkHandle
                            , this.m_globalParam.garnemexSession.DefaultSession.session
                            , System.Text.Encoding.UTF8.GetBytes( conf.id ));
                    }
                }
            }
            this.m_ConfList.Clear();
        }
        /// <summary>
        /// Returns false, with no SDK call, when the id is unknown. Otherwise it sends delete or
        /// exit according to eStyle and removes the conference locally whatever the SDK returns. It
        /// needs a default session, because the session is read directly.
        /// </summary>
        public bool deleteConference( string confId, EExitStyle eStyle )
        {
            SelraRix.CuSession.Session garnemexSession = this.m_globalParam.garnemexSession.DefaultSession;

            Conf selConf = this.getConf(confId);

            if (selConf != null
                )
            {
                if (eStyle == EExitStyle.DELETE)
                {
                    SelraRix.BVSDKAdapter.ManagedLayer_ConfDelete(this.m_globalParam.garnemexSdkHandle
                    , this.m_globalParam.garnemexSession.DefaultSession.session
                    , System.Text.Encoding.UTF8.GetBytes(confId));
                }
                else if (eStyle == EExitStyle.EXIT)
                {
                    SelraRix.BVSDKAdapter.ManagedLayer_ConfExit(this.m_globalParam.garnemexSdkHandle
                    , this.m_globalParam.garnemexSession.DefaultSession.session
                    , System.Text.Encoding.UTF8.GetBytes(confId));
                }
                this.m_ConfList.Remove(selConf);

                return true;
            }

            return false;
        }
        /// <summary>
        /// Ids are compared case-insensitively under the current culture. The result is null when
        /// nothing matches.
        /// </summary>
        public Conf getConf( string confId )
        {
            foreach ( Conf conf in this.m_ConfList )
            {
                if (conf.id.Equals(confId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return conf;
                }
            }
            return null;
        }
        /// <summary>
        /// For an id starting "PU_" only the id is compared. For other ids the id must match,
        /// cuUserName must end with usrName (case-insensitive), and applyID must equal iApplierID.
        /// A null conf or userId returns null.
        /// </summary>
        public User getUser( Conf conf, string userId, string usrName, int iApplierID )
        {
            if (conf == null || userId == null)
            {
                return null;
            }

            foreach ( User user in conf.userList )
            {
                //PU特殊处理
                if (userId.StartsWith("PU_"))
                {
                    if (user.id.Equals(userId, StringComparison.CurrentCultureIgnoreCase))
                        return user;
                }
                else
                {
                    if (user.id.Equals(userId, StringComparison.CurrentCultureIgnoreCase) && user.cuUserName.EndsWith(usrName, StringComparison.CurrentCultureIgnoreCase) && iApplierID == user.applyID)
                    {
                        return user;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the local login's entry by the session cuId, the current user's id as the name
        /// suffix, and the session applyId. It needs a default session and a current user.
        /// </summary>
        public User getLoginUser( Conf conf )
        {
            if (conf == null)
            {
                return null;
            }

            User loginUser = this.getUser(conf,
                                this.m_globalParam.garnemexSession.DefaultSession.cuId,
                                this.m_globalParam.currentUser.id,
                                this.m_globalParam.garnemexSession.DefaultSession.applyId);
            return loginUser;

        }

        /// <summary>
        /// Returns one Conf per entry in confList. Known conferences are reused, keeping their
        /// users and role, and get their name, mode, status and timeout overwritten. Unknown ids
        /// get new UnAttend objects, which are returned but not added to m_ConfList.
        /// </summary>
        public ArrayList onGetConfListDoTranslate( ArrayList confList )
        {
            ArrayList tmpConfList = new ArrayList();

            foreach ( GARNEMEX_Conf_BaseInfo info in confList )
            {
                Conference.Conf conf = this.getConf(info.szID);
                if (conf == null)
                {
                    conf = new Conference.Conf(info.szID, Conference.Conf.Character.UnAttend);
                }
                conf.name = info.szName;
                conf.iMode = info.iMode;
                conf.iStatus = info.iConfStatus;
                conf.iTimeOut = info.iTimeOut;
                tmpConfList.Add(conf);
            }
            return tmpConfList;
        }
        #region conf notify

        /// <summary>
        /// A conference becomes Creater only when it is new. A known conference keeps its existing
        /// character. The creator is upserted into userList, and creater may be null if its id has
        /// none of the prefixes CU_, UA_ or PU_.
        /// </summary>
        public Conference.Conf onConfCreate( GARNEMEX_Conf_BaseInfo confInfo, GARNEMEX_Conf_Participator_Info creater )
        {
            Conference.Conf conf = this.getConf(confInfo.szID);
            if ( null == conf )
            {
                conf = new Conference.Conf(confInfo.szID, Conference.Conf.Character.Creater);
                this.m_ConfList.Add(conf);
            }

            conf.iMode = confInfo.iMode;
            conf.name = confInfo.szName;
            conf.iStatus = confInfo.iConfStatus;
            conf.PID = creater.iPID;
            conf.iTimeOut = confInfo.iTimeOut;
            conf.creater = this.onGetUserInfo(conf, creater);

            return conf;
        }
        /// <summary>
        /// This only switches an already known conference to Participator. An unknown id returns
        /// null and nothing is added.
        /// </summary>
        public Conference.Conf onConfJoint( string confId )
        {
            Conference.Conf conf = this.getConf(confId);
            if (conf == null)
            {
                return null;
            }
            else
            {
                conf.character = Conference.Conf.Character.Participator;
                return conf;
            }

        }

        /// <summary>
        /// Runs on the UI thread through onConfNotify. Every branch reads the default session, so
        /// when there is none the notification is dropped.
        /// </summary>
        private void procConfiNotify( int submethod, string confId, object info )
        {
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // For participant notifications info is a GARNEMEX_Conf_Participator_Info. For
            // CONF_MODIFY it is a base-info struct, and participatorInfo then stays
            // default-constructed.
            GARNEMEX_Conf_Participator_Info participatorInfo = new GARNEMEX_Conf_Participator_Info();
            if (info is GARNEMEX_Conf_Participator_Info)
            {
                participatorInfo = (GARNEMEX_Conf_Participator_Info)info;
            }
            Conference.Conf conf = this.getConf( confId );
            if ( conf == null )
            {
                // For a conference not yet in the list, only a JOIN that matches the local login's
                // cuId, user name and applyId creates it. Every other notification for an unknown
                // conference is dropped.
                if (submethod == SUBMETHOD_USER_JOIN
                    && participatorInfo.szID.Equals(this.m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase)
                    && participatorInfo.szUserName.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                    && participatorInfo.iApplierID == m_globalParam.garnemexSession.DefaultSession.applyId)//自己被邀请加入会议
                {
                    conf = new Conference.Conf(confId, Conference.Conf.Character.Participator);
                    this.onGetUserInfo(conf, participatorInfo);
                    conf.PID = participatorInfo.iPID;
                    this.m_ConfList.Add(conf);
                    // Conference info is requested twice, with GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN
                    // and then 3 as the last argument. The replies come back through
                    // onConferenceGetInfo, which fills in name, mode and participants.
                    SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo( this.m_globalParam.garnemexSdkHandle
                    , this.m_globalParam.garnemexSession.DefaultSession.session
                    , System.Text.Encoding.UTF8.GetBytes( confId )
                    , Conference.GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN);
                    SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo( this.m_globalParam.garnemexSdkHandle
                    , this.m_globalParam.garnemexSession.DefaultSession.session
                    , System.Text.Encoding.UTF8.GetBytes( confId )
                    , 3);
                }
                return;
            }

            // oldStatus stays -2 unless a branch finds the participant before changing it. The
            // final OnConfUserLoginOut call receives it.
            int oldStatus = GARNEMEX_CONF_MODE_RESUMING;
            User oldUser = null;
            switch ( submethod )
            {
                case SUBMETHOD_USER_JOIN:
                    {
                        // onGetUserInfo adds or refreshes the participant before the self check,
                        // so the local login also ends up in userList.
                        User newUser = this.onGetUserInfo(conf, participatorInfo);
                        if (participatorInfo.szID.Equals(this.m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase)
                            && participatorInfo.szUserName.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                            && participatorInfo.iApplierID == m_globalParam.garnemexSession.DefaultSession.applyId) //自己被邀请加入会议
                        {
                            // 强制终端重登录后，登录成功后获得旧会议列表。
                            SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo( this.m_globalParam.garnemexSdkHandle
                                    , this.m_globalParam.garnemexSession.DefaultSession.session
                                    , System.Text.Encoding.UTF8.GetBytes( confId )
                                    , Conference.GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN);
                            SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo( this.m_globalParam.garnemexSdkHandle
                                    , this.m_globalParam.garnemexSession.DefaultSession.session
                                    , System.Text.Encoding.UTF8.GetBytes( confId )
                                    , 3);
                            // The local login rejoined an existing conference. The left panel
                            // restores the conference, and the stored PID and role are updated
                            // from the notification.
                            this.m_globalParam.conferenceLeft.onReturnConf(conf);
                            conf.PID = participatorInfo.iPID;
                            conf.character = Conference.Conf.Character.Participator;
                        }
                        else
                        {
                            this.m_globalParam.conferenceLeft.onUserJoint(newUser);
                            SelraRix.UserGroupInfo.UserInfo uiTmp = 
                                this.m_globalParam.userGroupInfo.findUserFromAllUserList(newUser.cuUserName);
                            // A participant unknown to the global user list triggers a lookup. Its
                            // context object is a fresh m_confUserData pointing at this
                            // conference, so the reply can be tied back to it.
                            if (null == uiTmp)
                            {
                                conf.m_confUserData = new SelraRix.BVUserData.UserInfoData();
                                conf.m_confUserData.m_Type = SelraRix.BVUserData.UserInfoType.TYPE_CUR_CONF;
                                conf.m_confUserData.m_Obj = conf;
                                this.m_globalParam.userGroupInfo.CmdGetNotLinkUserInfo(newUser.cuUserName, conf.m_confUserData);
                            }
                        }
                    }
                    break;
                case SUBMETHOD_USER_LOGOUT:
                    // The previous status is read before onGetUserInfo overwrites it with the
                    // logout status.
                    oldUser = this.GetUser( conf, participatorInfo );
                    if ( null != oldUser )
                    {
                        oldStatus = oldUser.StatusCode;
                    }
                    #region Logged-out user: node and conference PID
                    User logoutUser = this.onGetUserInfo(conf, participatorInfo);
                    if (logoutUser != null)
                    {
                        this.m_globalParam.conferenceLeft.onUserJoint(logoutUser);
                        // The conference PID is taken from the notification either when there is
                        // no current user or when the logged-out entry is the local login, matched
                        // by cuId, name and applyId.
                        if (this.m_globalParam.currentUser == null
                            || (logoutUser.id.Equals(this.m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase)
                            && logoutUser.cuUserName.Equals(this.m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                            && logoutUser.applyID == m_globalParam.garnemexSession.DefaultSession.applyId)) //如果是本登录用户，则更新对应会议PID
                        {
                            conf.PID = participatorInfo.iPID;

                        }
                    }
                    #endregion
                    break;
                case SUBMETHOD_USER_DELETE:
                case SUBMETHOD_USER_EXIT:
                    // The old status is read before the entry is removed. onDelUser then removes
                    // the first user with the same PID, whatever the name.
                    oldUser = this.GetUser( conf, participatorInfo );
                    if ( null != oldUser )
                    {
                        oldStatus = oldUser.StatusCode;
                    }
                    this.onDelUser( conf, participatorInfo );
                    this.m_globalParam.conferenceLeft.onDeleteUser( confId, participatorInfo );
                    this.m_globalParam.dispitchWindow.onDeleteUser( confId, participatorInfo );
                    if (this.m_globalParam.generalCallWindow != null)
                    {
                        this.m_globalParam.generalCallWindow.onDeleteUser(confId, participatorInfo);
                    }

                    // The role falls back to UnAttend when the removed participant carries the
                    // current user's name (an ordinal, case-sensitive comparison) and the
                    // conference's stored PID. This branch needs a current user.
                    if (participatorInfo.szUserName.Equals(this.m_globalParam.currentUser.id)
                        && participatorInfo.iPID == conf.PID)
                    {
                        // 会议被取消时，更新状态 !!!
                        conf.character = Conference.Conf.Character.UnAttend;
                    }
                    break;
                case SUBMETHOD_USER_MODIFY:
                case 140807:
                case 140808:
                case 140811:
                case 140812:
                    oldUser = this.GetUser(conf, participatorInfo);
                    if (oldUser != null)
                    {
                        oldStatus = oldUser.StatusCode;
                    }
                    #region Public-speak mode: modify only known participants
                    // Bit 0x02 of iMode marks public speak. In that mode a USER_MODIFY for an
                    // unknown participant is ignored and does not create an entry. Returning here
                    // also skips the trailing OnConfUserLoginOut call.
                    if ((conf.iMode & GARNEMEX_CONF_MODE_SPEAK_PUBLIC) > 0
                        && (submethod == SUBMETHOD_USER_MODIFY))
                    {
                        User user2 = this.GetUser(conf, participatorInfo);
                        if (user2 == null)
                        {
                            return;
                        }
                    }
                    #endregion
                    // onGetUserInfo returns null for ids without a CU_, UA_ or PU_ prefix. Such
                    // notifications end here with no window updates.
                    User newModUser = this.onGetUserInfo(conf, participatorInfo);
                    if (newModUser == null)
                    {
                        return;
                    }
                    newModUser.StatusCode = participatorInfo.iStatus;
                    newModUser.iPower = participatorInfo.iPower;
                    newModUser.mediaDir = participatorInfo.iAllowedMediaDir;
                    newModUser.aliasName = participatorInfo.szAliasName;
                    newModUser.iTag = participatorInfo.iTag;
                    this.m_globalParam.conferenceLeft.refreshCurrentConf(conf);
                    // In public-speak conferences the change goes to the left panel and the
                    // optional general-call window. Otherwise it goes to the right panel and the
                    // dispatch window.
                    if ((conf.iMode & GARNEMEX_CONF_MODE_SPEAK_PUBLIC) > 0)
                    {
                        this.m_globalParam.conferenceLeft.OnStartOrEndSpeak(newModUser, submethod);
                        if (this.m_globalParam.generalCallWindow != null)
                        {
                            this.m_globalParam.generalCallWindow.onMonUser(newModUser, submethod);
                        }
                    }
                    else
                    {
                        this.m_globalParam.conferenceRight.onMonUser(newModUser, submethod);

                        this.m_globalParam.dispitchWindow.onMonUser(newModUser, submethod);
                    }

                    break;
                // The status codes update a matching entry in place and never add users. The loop
                // stops at the first match.
                case SUBMETHOD_USER_STATUS:
                case 140814:
                case 140815:
                    foreach (User user in conf.userList)
                    {
                        // "PU_" devices are matched by id alone. Their oldStatus is not recorded,
                        // so it stays -2.
                        if (participatorInfo.szID.StartsWith("PU_") && user.id.Equals(participatorInfo.szID, StringComparison.CurrentCultureIgnoreCase))
                        {
                            user.StatusCode = participatorInfo.iStatus;
                            user.iTag = participatorInfo.iTag;
                            //即时更新左右面板状态
                            if (conf != this.m_globalParam.conferenceLeft.CurrentConf)
                            {
                                // When the conference is not the one shown in the left panel, the
                                // user is updated but no refresh is scheduled. For the shown
                                // conference, the timer refreshes it about one second later.
                                break;
                            }
                            this.m_refreshConf = conf;
                            this.m_notifyTimer.Start();
                            break;
                        }
                        else if (user.cuUserName.Equals(participatorInfo.szUserName, StringComparison.CurrentCultureIgnoreCase)
                            && user.PID == participatorInfo.iPID)
                        {
                            oldStatus = user.StatusCode;
                            user.StatusCode = participatorInfo.iStatus;
                            user.aliasName = participatorInfo.szAliasName;
                            // Clients are matched by name and PID. The entry then takes the device
                            // id and applier id from the notification, and the panels refresh
                            // immediately; m_refreshConf is set without starting the timer.
                            user.id = participatorInfo.szID;
                            user.applyID = participatorInfo.iApplierID;
                            user.iTag = participatorInfo.iTag;
                            this.m_globalParam.conferenceLeft.refreshCurrentConf(conf);
                            this.m_globalParam.conferenceRight.freshDialogName(conf);
                            this.m_refreshConf = conf;
                            break;
                        }
                    }
                    break;
                // Removal drops the conference from the list and from every window that shows it.
                case SUBMETHOD_CONF_REMOVE:
                    this.m_ConfList.Remove( conf );
                    this.m_globalParam.conferenceLeft.onConfDeleted( conf );
                    this.m_globalParam.dispitchWindow.onDeleteConf( conf.id );
                    if (this.m_globalParam.generalCallWindow != null)
                    {
                        this.m_globalParam.generalCallWindow.OndeleteConf(conf.id);
                    }
                    break;
                // onConferenceStop looks the conference up again through m_globalParam.conference,
                // marks it stopped and clears m_bWantReturn. While it is stopped, UserStatus
                // reports every participant as LEAVED.
                case SUBMETHOD_CONF_STOPPED:
                    this.onConferenceStop( conf.id );
                    this.m_globalParam.conferenceLeft.refreshCurrentConf( conf );
                    break;

                case SUBMETHOD_CONF_MODIFY:
                    {
                        // This case expects info to be a GARNEMEX_Conf_BaseInfo. The cast throws on
                        // any other type.
                        GARNEMEX_Conf_BaseInfo confInfo = (GARNEMEX_Conf_BaseInfo)info;
                        // Conference info is requested again only when the packed mode changed.
                        // The last argument depends on which tab of the left panel is selected.
                        if (conf.iMode != confInfo.iMode)
                        {
                            if (this.m_globalParam.conferenceLeft.GetTabCtrlSelectedTab == (int)ConferenceListControl.ConferenceTabCtrlType.CONFERENCE_TABCONTROL_ATTEND_SELECTED)
                            {
                                SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo(this.m_globalParam.garnemexSdkHandle
                                    , this.m_globalParam.garnemexSession.DefaultSession.session
                                    , System.Text.Encoding.UTF8.GetBytes(confId)
                                    , Conference.GARNEMEX_CONF_MODE_SPEAK_CHAIRMAN);
                            }
                            else
                            {
                                SelraRix.BVSDKAdapter.ManagedLayer_CuGetConfInfo(this.m_globalParam.garnemexSdkHandle
                                    , this.m_globalParam.garnemexSession.DefaultSession.session
                                    , System.Text.Encoding.UTF8.GetBytes(confId)
                                    , 3);
                            }
                        }
                        // The new mode is stored after the comparison above, so the next
                        // CONF_MODIFY compares against this value.
                        conf.iMode = confInfo.iMode;
                        conf.name = confInfo.szName;
                        //录音状态
                        conf.iRecordingStatus = confInfo.iRecordStatus;
                        
                        this.m_globalParam.conferenceLeft.refreshCurrentConf(conf);
                    }
                    break;

                default:
                    break;
            }
            // The trailing call runs for EXIT, MODIFY, LOGOUT, STATUS and 140814. It does not run
            // for USER_DELETE, JOIN, the other modify-like codes, or branches that returned early.
            if (submethod == SUBMETHOD_USER_EXIT || submethod == SUBMETHOD_USER_MODIFY
                || submethod == SUBMETHOD_USER_LOGOUT || submethod == SUBMETHOD_USER_STATUS || submethod == 140814)
            {
                //当收到有人离开退出时 XXX人退出会议
                #region 点对点
                if (m_globalParam.p2pTalk != null)
                {
                    // The point-to-point talk window, when present, is told about the same
                    // participant change.
                    m_globalParam.p2pTalk.OnConfUserLoginOut(participatorInfo);
                }
                #endregion

                #region conferenceLeft
                this.m_globalParam.conferenceLeft.OnConfUserLoginOut(conf, participatorInfo, submethod, oldStatus);
                #endregion
            }
        }

        public void onConfNotify(int submethod, string confId, object info)
        {
            if (this.m_globalParam.mainForm != null && this.m_globalParam.mainForm.IsHandleCreated)
            {
                if (m_onConfNotify == null)
                {
                    m_onConfNotify = new OnParticipatorInfo(this.procConfiNotify);
                }
                // BeginInvoke queues the call on the main form's thread and returns at once, so
                // notifications from SDK threads are handled one at a time in posting order. They
                // are dropped while the main form is missing or its handle is not yet created.
                this.m_globalParam.mainForm.BeginInvoke((Delegate)m_onConfNotify, new object[] { submethod, confId, info });
            }

        }
        /// <summary>
        /// Matches by cuUserName (case-insensitive) and PID. A null conf or null userList returns
        /// null.
        /// </summary>
        public User GetUser( Conf conf, GARNEMEX_Conf_Participator_Info info )
        {
            if (conf != null)
            {
                if (conf.userList != null)
                {
                    foreach (User user in conf.userList)
                    {
                        if (user.cuUserName.Equals(info.szUserName, StringComparison.CurrentCultureIgnoreCase)
                            && user.PID == info.iPID)
                        {
                            return user;
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Upserts a participant. An existing entry with the same name and PID gets media
        /// direction, address, status, volume, power, alias, applier id and tag refreshed, while
        /// its id, name, PID and type stay unchanged. Otherwise a new entry is created and
        /// appended.
        /// </summary>
        public User onGetUserInfo(Conf conf, GARNEMEX_Conf_Participator_Info info)
        {
            foreach (User user in conf.userList)
            {
                if (user.cuUserName.Equals(info.szUserName, StringComparison.CurrentCultureIgnoreCase)
                    && user.PID == info.iPID)
                {
                    user.mediaDir = info.iAllowedMediaDir;
                    user.cuIp = info.szAddr;
                    user.StatusCode = info.iStatus;
                    user.volume = info.iVolume;
                    user.iPower = info.iPower;
                    user.aliasName = info.szAliasName;
                    user.applyID = info.iApplierID;


                    user.iTag = info.iTag;
                    return user;
                }
            }

            // Type comes from the id prefix: "CU_" or "UA_" gives Client, "PU_" gives Pu. Any
            // other prefix returns null and nothing is added.
            User.Type type = User.Type.Client;
            if (info.szID.StartsWith("CU_") || info.szID.StartsWith("UA_"))
            {
                type = User.Type.Client;
            }
            else if (info.szID.StartsWith("PU_"))
            {
                type = User.Type.Pu;
            }
            else
            {
                return null;
            }

            User newUser = new User(info.szID, type, conf);
            newUser.mediaDir = info.iAllowedMediaDir;
            newUser.cuUserName = info.szUserName;
            newUser.cuIp = info.szAddr;
            newUser.StatusCode = info.iStatus;
            newUser.applyID = info.iApplierID;
            newUser.PID = info.iPID;
            newUser.volume = info.iVolume;
            newUser.iPower = info.iPower;
            newUser.aliasName = info.szAliasName;

            newUser.iTag = info.iTag;

            // New users are appended, so userList keeps the order in which participants were first
            // reported.
            conf.userList.Add(newUser);
            return newUser;
        }
        /// <summary>
        /// Returns the conference so callers can refresh it. An unknown id returns null and nothing
        /// is removed.
        /// </summary>
        public Conf onDelUser(string confId, GARNEMEX_Conf_Participator_Info info)
        {
            Conference.Conf conf = this.getConf( confId );
            if ( null == conf )
            {
                return null;
            }
            this.onDelUser( conf, info );
            return conf;
        }
        public void onDelUser( Conf conf, GARNEMEX_Conf_Participator_Info info )
        {
            foreach ( User user in conf.userList )
            {
                if ( user.PID == info.iPID )
                {
                    // Returning right after Remove keeps the foreach from advancing over a
                    // modified ArrayList, which would throw. Only the first entry with the PID is
                    // removed.
                    conf.userList.Remove( user );
                    return;
                }
            }
        }
        /// <summary>
        /// Only media direction and status are updated. Unknown conferences or participants return
        /// null.
        /// </summary>
        public User onModUser( string confId, GARNEMEX_Conf_Participator_Info info )
        {
            Conference.Conf conf = getConf(confId);
            if ( null == conf )
            {
                return null;
            }
            foreach ( User user in conf.userList )
            {
                if ( user.cuUserName.Equals( info.szUserName, StringComparison.CurrentCultureIgnoreCase )
                    && user.PID == info.iPID )//相同设备ID，相同进程ID，相同申请ID时，才认为是同一个用户
                {
                    user.mediaDir = info.iAllowedMediaDir;
                    user.StatusCode = info.iStatus;
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// The lookup goes through m_globalParam.conference, not this instance, and a null result
        /// passes straight through to the caller.
        /// </summary>
        public Conf onConferenceStart(string confId)
        {

            Conference.Conf conf = m_globalParam.conference.getConf(confId);
            if (conf != null)
            {
                conf.iStatus = Conference.GARNEMEX_CONF_STATUS_STARTED;  //发起会议的操作员启动会议
            }
            return conf;
        }
        public Conf onConferenceStop( string confId )
        {
            Conference.Conf conf = m_globalParam.conference.getConf( confId );
            if ( conf != null )
            {
                conf.iStatus = Conference.GARNEMEX_CONF_STATUS_STOPPED;
                conf.m_bWantReturn = false;
            }
            return conf;
        }
        /// <summary>
        /// Only mode and name are copied. Recording status is updated by the CONF_MODIFY branch of
        /// procConfiNotify.
        /// </summary>
        public Conference.Conf onConferenceModify( GARNEMEX_Conf_BaseInfo info )
        {
            Conference.Conf conf = this.getConf( info.szID );
            if ( null == conf )
            {
                return null;
            }
            conf.iMode = info.iMode;
            conf.name = info.szName;
            return conf;
        }

        /// <summary>
        /// Applies a full info reply. A new conference is added as UnAttend with the caller's
        /// ConfType. A known one becomes a Participator of type ATTEND_CONF, and its user list is
        /// cleared and rebuilt from the reply's creator and participants.
        /// </summary>
        public Conference.Conf onConferenceGetInfo(SelraRix.SndCmdEventHandler.ConferenceInfo info, int iTargetIndex)
        {
            Conference.Conf conf = this.getConf(info.baseInfo.szID);
            if (conf == null)
            {
                conf = new Conference.Conf(info.baseInfo.szID, Conference.Conf.Character.UnAttend);
                conf.EConfType = (Conference.Conf.ConfType)iTargetIndex;
                this.m_ConfList.Add(conf);
            }
            else //如果会议已存在
            {
                conf.character = Conference.Conf.Character.Participator;  //会议角色改为终端是会议成员
                if (conf.EConfType != Conference.Conf.ConfType.ATTEND_CONF)
                {
                    conf.EConfType = Conference.Conf.ConfType.ATTEND_CONF;   //目标会议类型置为已参加的会议
                }
                conf.userList.Clear();
            }

            conf.iMode = info.baseInfo.iMode;
            conf.name = info.baseInfo.szName;
            conf.iStatus = info.baseInfo.iConfStatus;
            conf.iRecordingStatus = info.baseInfo.iRecordStatus;
            conf.recordNRUID = info.baseInfo.szRecordNRUID;
            conf.iTimeOut = info.baseInfo.iTimeOut;
            // The creator is upserted first, so it stays in userList even when the participant
            // list does not include it.
            conf.creater = this.onGetUserInfo(conf, info.creator);
            foreach (GARNEMEX_Conf_Participator_Info item in info.participators)
            {
                this.onGetUserInfo( conf, item );
            }

            // The local login's entry supplies the conference PID. When it is not found, the PID
            // keeps its earlier value, which is -1 for a new conference.
            User loginUser = this.getUser(conf, 
                                this.m_globalParam.garnemexSession.DefaultSession.cuId,
                                this.m_globalParam.currentUser.id,
                                this.m_globalParam.garnemexSession.DefaultSession.applyId);
            if (loginUser != null)
            {
                conf.PID = loginUser.PID;
            }
            // The role becomes Creater whenever the stored PID equals the creator's PID. Only the
            // PID is compared.
            if (conf.PID == info.creator.iPID)
            {
                conf.character = Conference.Conf.Character.Creater;	// !!! 可能有多个登录会话无法判断其角色。这里仅判断PID
            }
            return conf;
        }

        /// <summary>
        /// Only volume changes. The match is by name and PID, and an unknown conference or user is
        /// ignored.
        /// </summary>
        public void onConfParticipatorVolumeChange( string confId, GARNEMEX_Conf_Participator_Info info )
        {
            Conference.Conf conf = m_globalParam.conference.getConf( confId );
            if ( null == conf )
            {
                return;
            }
            foreach ( User user in conf.userList )
            {

                if ( user.cuUserName.Equals( info.szUserName, StringComparison.CurrentCultureIgnoreCase )
                    && user.PID == info.iPID )//相同设备ID，相同进程ID，相同申请ID时，才认为是同一个用户
                {
                    user.volume = info.iVolume;
                    break;
                }
            }
        }

        /// <summary>
        /// The flag is set before the request, and the conference's stored PID is used as the
        /// participant PID.
        /// </summary>
        public void returnConference( Conf conf )
        {
            conf.m_bWantReturn = true;
            this.returnConference( conf.id, conf.PID );
        }
        /// <summary>
        /// Null is ignored. The want-return flag is cleared before the SDK is asked to mark the
        /// local participant as left.
        /// </summary>
        public void leaveConference( Conf conf )
        {
            if ( null == conf )
            {
                return;
            }
            conf.m_bWantReturn = false;
            SelraRix.BVSDKAdapter.ManagedLayer_ConfParticipatorLeave(
                this.m_globalParam.garnemexSdkHandle
                , this.m_globalParam.garnemexSession.DefaultSession.session
                , System.Text.Encoding.UTF8.GetBytes( conf.id ) );
        }
        /// <summary>
        /// Builds a participant struct carrying the conference id, the current user's name, the
        /// given PID and the session applyId, and copies it into unmanaged memory for the SDK call.
        /// </summary>
        public void returnConference( string confId, int pid )
        {
            GARNEMEX_Conf_Participator_Info info;
            info = new GARNEMEX_Conf_Participator_Info();
            info.szID = confId;
            info.szUserName = this.m_globalParam.currentUser.id;
            info.iPID = pid;
            info.iApplierID = m_globalParam.garnemexSession.DefaultSession.applyId;
            IntPtr pInfoArr = Marshal.AllocHGlobal( Marshal.SizeOf( typeof( GARNEMEX_Conf_Participator_Info ) ) );
            Marshal.StructureToPtr( info, pInfoArr, false );
            // The unmanaged block is released here only when the SDK call does not succeed.
            if ( !BVSDKAdapter.SUCCEEDED( BVSDKAdapter.ManagedLayer_ConfParticipatorReturn( this.m_globalParam.garnemexSdkHandle
                , this.m_globalParam.garnemexSession.DefaultSession.session
                , System.Text.Encoding.UTF8.GetBytes( confId ), pInfoArr ) ) )
            {
                Marshal.FreeHGlobal( pInfoArr );
            }
        }
        /// <summary>
        /// Clearing the list discards every conference together with its users and cached history.
        /// </summary>
        public void onServerDisconnect()
        {
            this.m_ConfList.Clear();
        }

        #endregion conf notify

        #region conf imMessage

        /**
         * 发送 IM 消息
         *
         * @param targetId  目的 ID
         * @param index     发送者渠道索引，上级发送给下级时设为 0， 下级发送给上级时设为下级在上级登录时的索引值
         * @param e_IM_Type 消息类型
         * @param data      消息数据，可以为字符串、 GARNEMEX_IM_File对象、 GARNEMEX_IM_Image对象、VideoRecordFile对象
         * 字符串对应 GARNEMEX_MSG_TEXT 类型
         * Image对应 GARNEMEX_MSG_PICTURE类型
         * File 对应 GARNEMEX_MSG_FILE 类型
         * VideoRecordFile对应BVCU_MSG_VIDEORECORD类型
         * VoiceRecordFile对应BVCU_MSG_VOICERECORD类型
         * @return  成功则返回 true，失败则返回 false
         */
        public bool sendIMMessage(string targetId, GARNEMEX_IM_TYPE e_IM_Type, object data, SelraRix.SingleIMMsgData localSingleMsg, int localMsgId, int index = 0)
        {
            // Without a default session nothing is sent and the result is false. The built message
            // struct is also written into localSingleMsg.imMsg, so that argument must not be null.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            IMMsgData immsgData = new IMMsgData();
            immsgData.setData(e_IM_Type, data);
            GARNEMEX_IM_Msg msg = immsgData.getMsg();
            localSingleMsg.imMsg = msg;

            IntPtr garnemex_Msg_IntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)));
            Marshal.StructureToPtr(msg, garnemex_Msg_IntPtr, false);

            IntPtr dataptr = Marshal.AllocHGlobal(Marshal.SizeOf(msg));
            Marshal.StructureToPtr(msg, dataptr, false);
            // localMsgId is passed as the call's user-data pointer value. Both unmanaged blocks
            // are freed right after the call returns.
            int result = BVSDKAdapter.ManagedLayer_SendIMMessage(this.m_globalParam.garnemexSdkHandle,
                this.m_globalParam.garnemexSession.DefaultSession.session, targetId, index, garnemex_Msg_IntPtr, (IntPtr)localMsgId);
            Marshal.FreeHGlobal(garnemex_Msg_IntPtr);
            Marshal.FreeHGlobal(dataptr);
            return BVSDKAdapter.SUCCEEDED(result);
        }


        //批量发送消息
        public bool SendIMMessageList(string targetId, IMMsgData imMsgData, int localMsgId, int index = 0)
        {
            // Returns false without sending when there is no default session, or when the target
            // is empty or the message list is null or empty.
            if (this.m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            bool result = false;
            if (targetId.Length > 0 && imMsgData != null && imMsgData.MsgList != null && imMsgData.MsgList.Count > 0)
            {
                // Each entry becomes a GARNEMEX_IM_Msg with a zeroed 512-byte body. Text,
                // dispatcher and face entries get their UTF-8 bytes, file and picture entries get
                // the marshalled GARNEMEX_IM_File bytes, and other types keep an all-zero body.
                GARNEMEX_IM_Msg[] pGarnemex_Msg = new GARNEMEX_IM_Msg[imMsgData.MsgList.Count];
                for (int i = 0; i < imMsgData.MsgList.Count; i++)
                {
                    SelraRix.SingleIMMsgData data = imMsgData.MsgList[i];
                    pGarnemex_Msg[i].msgType = data.imMsgType;


                    // Each message body is a fixed 512-byte buffer. UTF-8 text (or a face's code) must fit in 512
                    // bytes, or Array.Copy throws. File and picture entries copy the raw
                    // GARNEMEX_IM_File bytes into the same buffer.
                    pGarnemex_Msg[i].stMsg = new byte[512];
                    if (data.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_MSG_TEXT || data.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_MSG_DISPATCHER || data.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_FACE)
                    {
                        byte[] msgBytes = System.Text.Encoding.UTF8.GetBytes(data.TextMsg);
                        Array.Copy(msgBytes, pGarnemex_Msg[i].stMsg, msgBytes.Length);
                    }
                    else if (data.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_MSG_FILE || data.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_MSG_PICTURE)
                    {
                        Marshal.SizeOf(typeof(GARNEMEX_IM_File));
                        IntPtr fileIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_File)));

                        Marshal.StructureToPtr(data.stFile, fileIntPtr, false);
                        Marshal.Copy(fileIntPtr, pGarnemex_Msg[i].stMsg, 0, Marshal.SizeOf(typeof(GARNEMEX_IM_File)));
                        Marshal.FreeHGlobal(fileIntPtr);

                    }
                    // The struct that was actually sent is stored back into the caller's entry.
                    data.imMsg = pGarnemex_Msg[i];
                }

                // The messages are laid out back to back. Example: three messages of size S need a
                // block of 3S. The pointer moves forward S per message and is then moved back 3S,
                // so the SDK call and FreeHGlobal both get the block's start.
                IntPtr pm = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)) * pGarnemex_Msg.Length);
                for (int i = 0; i < pGarnemex_Msg.Length; i++)
                {
                    Marshal.StructureToPtr(pGarnemex_Msg[i], pm, false);
                    pm += Marshal.SizeOf(typeof(GARNEMEX_IM_Msg));
                }
                //返回到原位置
                pm -= Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)) * pGarnemex_Msg.Length;
                result = BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SendIMMessage_Combination(this.m_globalParam.garnemexSdkHandle,
                                                this.m_globalParam.garnemexSession.DefaultSession.session, targetId, index, pm, imMsgData.MsgList.Count, (IntPtr)localMsgId));
                Marshal.FreeHGlobal(pm);
            }
            return result;
        }

        /// <summary>
        /// There is no session check here, so a default session must exist. The count must not
        /// exceed the array's length.
        /// </summary>
        public bool sendIMMessageCombination(string targetId, IMMsgData[] iMMsgData, int iMMsgCount)
        {
            if (targetId.Length <= 0)
            {
                return false;
            }
            if (iMMsgData == null || iMMsgCount <= 0)
            {
                return false;
            }

            GARNEMEX_IM_Msg[] garnemexMsgs = new GARNEMEX_IM_Msg[iMMsgCount];
            for (int i = 0; i < iMMsgCount; i++)
            {
                garnemexMsgs[i] = new GARNEMEX_IM_Msg();
            }

            for (int i = 0; i < iMMsgCount; i++)
            {
                garnemexMsgs[i] = iMMsgData[i].getMsg();
            }

            // Same contiguous layout as SendIMMessageList: the pointer is advanced one struct size
            // per message and moved back to the start before use.
            int size = Marshal.SizeOf(typeof(GARNEMEX_IM_Msg));
            IntPtr msgIntPtr = Marshal.AllocHGlobal(size * garnemexMsgs.Length);


            for (int i = 0; i < garnemexMsgs.Length; i++)
            {
                Marshal.StructureToPtr(garnemexMsgs[i], msgIntPtr, false);
                msgIntPtr += size;
            }
            msgIntPtr -= size * garnemexMsgs.Length;
            int result = BVSDKAdapter.ManagedLayer_SendIMMessage_Combination(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, targetId, 0, msgIntPtr, iMMsgCount, msgIntPtr);
            Marshal.FreeHGlobal(msgIntPtr);
            return BVSDKAdapter.SUCCEEDED(result);
        }

        /// <summary>
        /// 数组转换成指针方法
        /// </summary>
        /// <param name="garnemexMsgs"></param>
        /// <returns></returns>
        public IntPtr PointArrayToIntPtr(GARNEMEX_IM_Msg[] garnemexMsgs)
        {
            // Returns IntPtr.Zero for null or empty input. Otherwise it returns the start of a new
            // AllocHGlobal block holding the structs back to back, which the caller must release
            // with Marshal.FreeHGlobal.
            if (garnemexMsgs == null || garnemexMsgs.Length == 0)
            {
                return System.IntPtr.Zero;
            }
            int size = Marshal.SizeOf(typeof(GARNEMEX_IM_Msg));
            IntPtr pointIntPtr = Marshal.AllocHGlobal(size * garnemexMsgs.Length);
            for (int i = 0; i < garnemexMsgs.Length; i++)
            {
                Marshal.StructureToPtr(garnemexMsgs[i], pointIntPtr, false);
                pointIntPtr += size;
            }
            pointIntPtr -= size * garnemexMsgs.Length;
            return pointIntPtr;

        }
        #endregion

        #region 历史记录
        /// <summary>
        /// 获取历史聊天消息回调函数
        /// </summary>
        /// <param name="lstHistoryMsg">历史消息</param>
        /// <param name="pUserData">检索历史消息时，从界面传入的搜索条件</param>
        public void OnGetHistoryMesasge(ArrayList lstHistoryMsg, IntPtr pUserData, GARNEMEX_SearchInfo searchInfo)
        {
            #region 点对点
            // A zero pUserData marks pushed instant or offline history. Any other value is an
            // index into the conference search cache, whose filter decides between conference
            // history and point-to-point history.
            if (null != lstHistoryMsg && lstHistoryMsg.Count > 0)
            {
                #region 即时消息
                if (pUserData == IntPtr.Zero)
                {
                    ArrayList currentSessionHistoryMsgList = new ArrayList();
                    for (int i = lstHistoryMsg.Count - 1; i >= 0; i--)
                    {
                        GARNEMEX_History_IMMsg historyMsg = (GARNEMEX_History_IMMsg)lstHistoryMsg[i];
                        // The list is walked from last to first. Messages without a conference id,
                        // for unknown conferences, or already cached are skipped.
                        if (historyMsg.szConfID != null && historyMsg.szConfID != "")
                        {
                            //展示历史消息
                            Conference.Conf conf = getConf(historyMsg.szConfID);
                            // Each new message goes to the head of the conference history, which
                            // also advances its start index, and to the head of the pending batch,
                            // so the batch keeps the reply's order.
                            if (conf != null && !conf.historyMsgIsExist(historyMsg))
                            {
                                conf.AddHistoryMsg(historyMsg);
                                m_globalParam.conferenceLeft.seeMoreMsgControlIsVisible(conf.id, true);
                                currentSessionHistoryMsgList.Insert(0, historyMsg);
                                // A batch is shown when a COMB_BEGIN or COMB_ONE message is
                                // reached, or at the first element. Example: for [BEGIN, mid,
                                // end], the batch grows as [end], then [mid, end], then [BEGIN,
                                // mid, end], and is displayed once.
                                if (historyMsg.iCombMsgOrder == (int)IMCombineIndex.COMB_BEGIN || historyMsg.iCombMsgOrder == (int)IMCombineIndex.COMB_ONE || i - 1 < 0)
                                {
                                    displayHistoryMsg(currentSessionHistoryMsgList, true);
                                    currentSessionHistoryMsgList.Clear();
                                }
                            }
                        }
                    }
                    if (m_globalParam.p2pTalk != null)
                    {
                        m_globalParam.p2pTalk.OnGetHistoryMesasge(lstHistoryMsg, pUserData, searchInfo);
                    }
                }
                #endregion
                #region 会议历史消息
                else
                {
                    // The Count check repeats the outer guard, so this branch runs only for a
                    // non-empty reply.
                    if (lstHistoryMsg.Count > 0)
                    {
                        // pUserData carries a cache index, not a real pointer. The cached entry's
                        // oData must be a GARNEMEX_Search_IMMsgFilter.
                        SearchUserData cacheTime = (SearchUserData)m_globalParam.m_SearchConfMsg.GetUserDataByIndex((int)pUserData, true);
                        GARNEMEX_Search_IMMsgFilter garnemex_Filter = (GARNEMEX_Search_IMMsgFilter)cacheTime.oData;
                        // 获取会议历史消息
                        if ((garnemex_Filter.iOption & GARNEMEX_CONF_MODE_JOIN_FREE) > 0)
                        {
                            // Bit 0x20 of the filter's iOption selects conference history. The
                            // whole reply is filed under the conference of its first message.
                            GARNEMEX_History_IMMsg firstHistoryMsg = (GARNEMEX_History_IMMsg)lstHistoryMsg[0];  //为了取出时间
                            Conference.Conf historyConf = getConf(firstHistoryMsg.szConfID);
                            if (historyConf != null)
                            {
                                //是否是第一次获得此对话的数据
                                int IsFirst = ((int)(historyConf.HistoryMsgList.Count == 0 ? 0 : 1));
                                // IsFirst is 0 when that conference had no cached history before
                                // this reply, and 1 otherwise. bIsFirst follows it, and only a
                                // false value lets the panel be filled below.
                                bool bIsFirst = IsFirst != 0 ? true : false;

                                ArrayList currentSessionHistoryMsgList = new ArrayList();
                                // Messages are appended in reply order, which leaves the start
                                // index unchanged. A batch closes at COMB_BEGIN, at -1, or at the
                                // last item, and becomes one IMMsgData. Example: [a, b, BEGIN, c]
                                // yields batches [a, b, BEGIN] and [c].
                                for (int i = 0; i < lstHistoryMsg.Count; i++)
                                {
                                    GARNEMEX_History_IMMsg historyMsg = (GARNEMEX_History_IMMsg)lstHistoryMsg[i];
                                    if (!historyConf.historyMsgIsExist(historyMsg))
                                    {
                                        historyConf.AddHistoryMsg(historyMsg, false);

                                        currentSessionHistoryMsgList.Add(historyMsg);
                                        if (historyMsg.iCombMsgOrder == (int)IMCombineIndex.COMB_BEGIN || historyMsg.iCombMsgOrder == -1 || i + 1 == lstHistoryMsg.Count)
                                        {
                                            historyConf.AddHistoryCombMsg(currentSessionHistoryMsgList);
                                            currentSessionHistoryMsgList.Clear();
                                        }
                                    }
                                }
                                m_globalParam.conferenceLeft.seeMoreMsgControlIsVisible(historyConf.id, true);

                                ConferenceDialogReceived.ReceivedData firMsgObject = m_globalParam.conferenceLeft.getChatPanelFirstMsg(historyConf.id); //获得控件上此会话的最上面一条
                                // The panel is filled only when the conference had no history
                                // before and the chat panel shows no message yet. The first page
                                // of up to ten batches is then pushed in reverse order.
                                if (!bIsFirst && firMsgObject == null)
                                {
                                    ArrayList combMsgs = new ArrayList();
                                    combMsgs = historyConf.getHistoryCombMsgs();
                                    for (int i = combMsgs.Count - 1; i >= 0; i--)
                                    {
                                        SelraRix.IMMsgData iMMsgData = (SelraRix.IMMsgData)combMsgs[i];
                                        m_globalParam.conferenceLeft.onGetIMMsg(iMMsgData, false);
                                    }
                                }

                            }
                        }
                        #region 通过右键查找P2P聊天记录
                        // 调度台上找历史记录的时候
                        // 获取p2p历史消息
                        if ((garnemex_Filter.iOption & GARNEMEX_CONF_MODE_JOIN_PASSWORD) > 0)
                        {
                            // Bit 0x10 of iOption routes the same reply to the point-to-point
                            // window. Both bits may be set, and then both consumers see it.
                            if (m_globalParam.p2pTalk != null)
                            {
                                m_globalParam.p2pTalk.OnGetHistoryMesasge(lstHistoryMsg, pUserData, searchInfo);
                            }
                        }

                        #endregion
                    }
                }
                #endregion
            }
            #endregion
        }


        /// <summary>
        /// 展示历史消息
        /// </summary>
        /// <param name="historyMsgList"></param>
        /// <param name="bOfflineMsg"></param>
        private void displayHistoryMsg(ArrayList historyMsgList, bool bOfflineMsg)
        {

            //历史消息，没有即时从服务器收到
            IMMsgData iMMsgData = new IMMsgData();
            // The batch is converted the same way as AddHistoryCombMsg, with target, source and
            // account taken from the last message. The result is pushed straight to the left panel
            // instead of being cached.
            GARNEMEX_IM_Msg[] pGarnemex_Msg = new GARNEMEX_IM_Msg[historyMsgList.Count];
            for (int i = 0; i < historyMsgList.Count; i++)
            {
                GARNEMEX_History_IMMsg historyMsg = (GARNEMEX_History_IMMsg)historyMsgList[i];
                pGarnemex_Msg[i] = new GARNEMEX_IM_Msg();
                pGarnemex_Msg[i] = historyMsg.stMsg;
                iMMsgData.targetId = historyMsg.szConfID;
                iMMsgData.sourceId = historyMsg.szSendDevID;
                iMMsgData.userAccount = historyMsg.szSendUserID;

            }
            // Offline batches are tagged TIME_OFFLINE, and bOfflineMsg is also passed to
            // onGetIMMsg.
            if (bOfflineMsg)
                iMMsgData.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.TIME_OFFLINE;  //标识为离线消息
            else
                iMMsgData.Msg_TimeType = IMMsgData.IM_MSG_TIME_TYPE.TIME_NOW;
            iMMsgData.Add_IMMsgDataList(pGarnemex_Msg);

            //此处使用推送的方式来展示离线的消息(MESSAGE_RECEIVE)
            m_globalParam.conferenceLeft.onGetIMMsg(iMMsgData, bOfflineMsg);
            System.Threading.Thread.Sleep(1);
        }
        #endregion
        internal void clearMConfList()
        {
            // Same effect as onServerDisconnect: every tracked conference is dropped.
            m_ConfList.Clear();
        }


        #region 会议的状态与会议内的个人的状态有关系
        /// <summary>
        /// 获得会议指定的用户对象
        /// </summary>
        /// <param name="confId"></param>
        /// <param name="sendDevID"></param>
        /// <param name="sourceIndex"></param>
        /// <param name="userAccount"></param>
        /// <returns></returns>
        public User getConfUser(string confId, string sendDevID, int sourceIndex, string userAccount)
        {
            // Finds a message sender in a conference. Unlike getUser, the comparisons here use ==,
            // which is ordinal and case-sensitive. An unknown conference returns null.
            Conference.Conf conf = this.getConf(confId);
            if (conf == null)
            {
                return null;
            }

            foreach (User user in conf.userList)
            {
                //PU特殊处理
                if (sendDevID.StartsWith("PU_"))
                {
                    // "PU_" senders are matched by device id only.
                    if (user.id == sendDevID)
                        return user;
                }
                else
                {
                    // A non-zero sourceIndex is matched against id and applyID. A zero index is
                    // treated as a client and matched by cuUserName against userAccount.
                    if (sourceIndex != 0)  //非Client终端
                    {
                        if (user.id == sendDevID && user.applyID == sourceIndex)
                        {
                            return user;
                        }
                    }
                    else  //Client终端
                    {
                        if (user.cuUserName == userAccount)
                        {
                            return user;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
