/*
 * Keeps a buffer of event records in memory, appends them to a dated text log in a configured
 * folder, removes old logs, and turns event codes into localized display text. addEvent and
 * flushEvent share the buffer m_event2WriteFile. Both push it to disk through writeLogFile when it
 * grows large or the day changes, and both run deleteOverDateFile once per new day. A second path
 * fetches one day's event file from the CMS over FTP: getCmsDateLog logs in if needed, the
 * login-success callback starts searchCmsDateLog, and the transfer-success callback parses the
 * downloaded XML into m_cmsEventList. The FTP handle, the transfer handle and m_cmsDateLog are the
 * state these callbacks share, and each callback ignores handles other than the current one.
 */
using System;
using System.Collections;
using System.Text;

using System.IO;
using System.Xml;



namespace SelraRix
{
    public class Event : IDisposable
    {
        /// <summary>
        /// 事件主类型
        /// </summary>
        public enum MainEventType
        {
            /// <summary>
            /// Values 0 to 3 are used as indexes into MAIN_EVENT_TYPE_STR and SUB_EVENT_STR, so
            /// they must stay contiguous. The upper-case names below are aliases that share these
            /// numbers, so a cast from int cannot tell them apart.
            /// </summary>
            LocalOperation = 0,
            RemoteOperation = 1,
            Alarm = 2,
            System = 3,
            IMPORTANT_EVENT = Alarm,
            // The monitor's names.
            MAIN_EVENT_NOTICE = System, MAIN_EVENT_ALARM = Alarm, EVENT_LOCAL = LocalOperation
        }
        /// <summary>
        /// 操作事件子类型
        /// </summary>
        public enum OperationEvent
        {
            /// <summary>
            /// Each value is an index into OPERATION_EVENT_STR, which has one entry for each of the
            /// 13 values here.
            /// </summary>
            Setting = 0,
            OpenPuDialog = 1,
            ModifyPuDialog = 2,
            ClosePuDialog = 3,
            ReOpenDialog = 4,
            UserChange = 5,
            GroupChange = 6,
            ConfigPu = 7,
            DeletePu = 8,
            RebootPu = 9,
            Shutdown = 10,
            PTZConfig = 11,
            ChannelEncode = 12
        }
        /// <summary>
        /// 系统事件子类型
        /// </summary>
        public enum SystemEvent
        {
            /// <summary>
            /// Each value is an index into SYSTEM_EVENT_STR, which has exactly six entries to
            /// match.
            /// </summary>
            PuOnline = 0,
            PuOffline = 1,
            Login = 2,
            Logout = 3,
            ServerDisconnect = 4,
            StorageError = 5
        }
        public enum EventSource
        {
            /// <summary>
            /// Values 0 to 2 index EVENT_SOURCE. The aliases below reuse these numbers, so
            /// EVENT_FROM_SERVER, EVENT_FROM_SYSTEM and REALTIME_EVENT are all the same value as
            /// Server.
            /// </summary>
            Server = 0,
            Local = 1,
            Remote = 2,
            LOCAL = Local, REALTIME_EVENT = Server,
            // The monitor's names: what the server sends, and what the client itself does.
            EVENT_FROM_SERVER = Server, EVENT_FROM_SYSTEM = Server, EVENT_SOURCE_SYSTEM = Local
        }

        /// <summary>
        /// These inline texts are replaced at type load, because the static constructor calls
        /// ChangeLanguage after the field initializers have run.
        /// </summary>
        public static String[] MAIN_EVENT_TYPE_STR = {"本地操作","远端操作","报警","系统日志"};
        /// <summary>
        /// Stays null until an Event instance is constructed. It is static, so every instance
        /// shares whatever the latest constructor built.
        /// </summary>
        public static String[][] SUB_EVENT_STR = null;
        public static String[] OPERATION_EVENT_STR = {"设置修改","打开对话","更改对话状态","关闭对话","设备断线重连"
				,"修改用户","修改组","配置设备","删除设备","重启设备","关闭设备","云台设置","编码通道设置"};
        public static String[] SYSTEM_EVENT_STR = { "设备上线", "设备下线", "用户登录", "用户注销", "服务器断线", "录像出错" };
        public static String[] EVENT_SOURCE = { "服务器", "本地操作", "远端客户端" };

		/// <summary>
		/// Static initializers run in textual order. Each constant that is derived from an earlier
		/// one must therefore stay below it, or it would read that constant as zero.
		/// </summary>
		private static int GARNEMEX_EVENT_TYPE_NONE				= 0;
		//GEN
		private static int GARNEMEX_EVENT_TYPE_DISKERROR		= GARNEMEX_EVENT_TYPE_NONE + 1;
		private static int GARNEMEX_EVENT_TYPE_OUTOFDISKSPACE	= GARNEMEX_EVENT_TYPE_DISKERROR + 1;
		/// <summary>
		/// Evaluates to 3. It lies inside the general block, but GARNEMEX_EVENT_STR_GEN has no
		/// entry for it.
		/// </summary>
		private static int GARNEMEX_EVENT_TYPE_FACE				= GARNEMEX_EVENT_TYPE_DISKERROR + 2;

		//PU
		private static int GARNEMEX_EVENT_TYPE_VIDEOLOST		= 4096;
		/// <summary>
		/// The PU block starts at 4096. Each later block starts 4096 higher: 8192, 12288, 16384 and
		/// 20480.
		/// </summary>
		private static int GARNEMEX_EVENT_TYPE_VIDEOMD			= GARNEMEX_EVENT_TYPE_VIDEOLOST + 1;
		private static int GARNEMEX_EVENT_TYPE_VIDEOOCCLUSION	= GARNEMEX_EVENT_TYPE_VIDEOLOST + 2;
		private static int GARNEMEX_EVENT_TYPE_ALERTIN			= GARNEMEX_EVENT_TYPE_VIDEOLOST + 3;
		private static int GARNEMEX_EVENT_TYPE_PERIOD			= GARNEMEX_EVENT_TYPE_VIDEOLOST + 4;
		private static int GARNEMEX_EVENT_TYPE_PUONLINE			= GARNEMEX_EVENT_TYPE_VIDEOLOST + 5;
		private static int GARNEMEX_EVENT_TYPE_PUOFFLINE		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 6;
		private static int GARNEMEX_EVENT_TYPE_LOWTEMPERATURE	= GARNEMEX_EVENT_TYPE_VIDEOLOST + 7;		
		private static int GARNEMEX_EVENT_TYPE_HIGHTEMPERATURE	= GARNEMEX_EVENT_TYPE_VIDEOLOST + 8;
		private static int GARNEMEX_EVENT_TYPE_SLOWSPEED		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 9;		
		private static int GARNEMEX_EVENT_TYPE_OVERSPEED		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 10;
		private static int GARNEMEX_EVENT_TYPE_INTOREGION		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 11;		
		private static int GARNEMEX_EVENT_TYPE_OUTREGION		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 12;
		private static int GARNEMEX_EVENT_TYPE_LOWVOLTAGE		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 13;		
		private static int GARNEMEX_EVENT_TYPE_HIGHVOLTAGE		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 14;
		private static int GARNEMEX_EVENT_TYPE_DEVICESTILL		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 15;		
		private static int GARNEMEX_EVENT_TYPE_DEVICEINVERTED	= GARNEMEX_EVENT_TYPE_VIDEOLOST + 16;
		private static int GARNEMEX_EVENT_TYPE_REMBATTERY		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 17;		
		private static int GARNEMEX_EVENT_TYPE_DISASSEMBLE		= GARNEMEX_EVENT_TYPE_VIDEOLOST + 18;

		//NRU
		private static int GARNEMEX_EVENT_TYPE_NRUONLINE		= 8192;
		private static int GARNEMEX_EVENT_TYPE_NRUOFFLINE		= GARNEMEX_EVENT_TYPE_NRUONLINE + 1;

		//VTDU
		private static int GARNEMEX_EVENT_TYPE_VTDUONLINE		= 12288;
		private static int GARNEMEX_EVENT_TYPE_VTDUOFFLINE		= GARNEMEX_EVENT_TYPE_VTDUONLINE + 1;

		//CMS
		private static int GARNEMEX_EVENT_TYPE_CMSONLINE		= 16384;
		private static int GARNEMEX_EVENT_TYPE_CMSOFFLINE		= GARNEMEX_EVENT_TYPE_CMSONLINE + 1;

		//user
		private static int GARNEMEX_EVENT_TYPE_USERLOGIN		= 20480;
		private static int GARNEMEX_EVENT_TYPE_USERLOGOUT		= GARNEMEX_EVENT_TYPE_USERLOGIN + 1;

		//custom
		private static int GARNEMEX_EVENT_TYPE_CUSTOM			= 0x10000000;


        /// <summary>
        /// Indexed by code minus 1. Only code 1 has text here, so codes 2 to 4095 fall through to
        /// the catch in cmsEventCode2Str.
        /// </summary>
        private static String[] GARNEMEX_EVENT_STR_GEN = { "磁盘错误"};
        /// <summary>
        /// Covers offsets 0 to 14 of the PU block, from VIDEOLOST to HIGHVOLTAGE. For offsets 15 to
        /// 18, DEVICESTILL through DISASSEMBLE, the index runs past the end, and cmsEventCode2Str
        /// returns its fallback text.
        /// </summary>
        private  static String[] GARNEMEX_EVENT_STR_PU = {"视频丢失","运动检测","视频遮挡","报警输入","周期报警","设备上线","设备下线","低温报警","高温报警","低速报警","超速报警"
            ,"进入区域","离开区域","低压报警","高压报警"};
        private static String[] GARNEMEX_EVENT_STR_NRU = { "NRU上线", "NRU下线" };
        private static String[] GARNEMEX_EVENT_STR_VTDU = { "VTDU上线", "VTDU下线" };
        private static String[] GARNEMEX_EVENT_STR_CMS = { "CMS上线", "CMS下线" };
        private static String[] GARNEMEX_EVENT_STR_USER = { "用户登录", "用户注销"};

        /// <summary>
        /// Runs once before the first use of the type, so every static text array holds localized
        /// strings rather than the inline defaults.
        /// </summary>
        static Event()
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Rebuilds the shared SUB_EVENT_STR from the text arrays as they are right now. Slot 2
        /// (Alarm) stays null, because writeLogFile takes alarm text from BVSDKAdapter instead. Old
        /// logs are pruned immediately, which also stamps m_deleteOverDateFileTime so that addEvent
        /// and flushEvent skip pruning until the day changes.
        /// </summary>
        public Event(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_event2WriteFile = new ArrayList();
            SUB_EVENT_STR = new String[MAIN_EVENT_TYPE_STR.Length][];
            SUB_EVENT_STR[0] = SUB_EVENT_STR[1] = OPERATION_EVENT_STR;
            SUB_EVENT_STR[3] = SYSTEM_EVENT_STR;
            deleteOverDateFile();
        }

		/// <summary>
		/// Codes are grouped in blocks that start at 4096, 8192, 12288, 16384 and 20480, with
		/// general codes below 4096. Each block's text array is indexed by code minus the block
		/// start. For example, 4097 maps to GARNEMEX_EVENT_STR_PU[1]. Codes at or above
		/// GARNEMEX_EVENT_TYPE_CUSTOM, and negative codes, match no block and get the custom-event
		/// text.
		/// </summary>
		public static String cmsEventCode2Str(int eventCode)
		{
			// A code in a known block whose offset is past its text array throws
			// IndexOutOfRangeException, which the catch below turns into the undefined text. For
			// example, 4113 is PU offset 17, and the PU array has 15 entries.
			try
			{
				if (eventCode == GARNEMEX_EVENT_TYPE_NONE)
				{
					return "无效值";
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_DISKERROR && eventCode < GARNEMEX_EVENT_TYPE_VIDEOLOST)
				{
					return GARNEMEX_EVENT_STR_GEN[eventCode - GARNEMEX_EVENT_TYPE_DISKERROR];
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_VIDEOLOST && eventCode < GARNEMEX_EVENT_TYPE_NRUONLINE)
				{
					return GARNEMEX_EVENT_STR_PU[eventCode - GARNEMEX_EVENT_TYPE_VIDEOLOST];
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_NRUONLINE && eventCode < GARNEMEX_EVENT_TYPE_VTDUONLINE)
				{
					return GARNEMEX_EVENT_STR_NRU[eventCode - GARNEMEX_EVENT_TYPE_NRUONLINE];
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_VTDUONLINE && eventCode < GARNEMEX_EVENT_TYPE_CMSONLINE)
				{
					return GARNEMEX_EVENT_STR_VTDU[eventCode - GARNEMEX_EVENT_TYPE_VTDUONLINE];
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_CMSONLINE && eventCode < GARNEMEX_EVENT_TYPE_USERLOGIN)
				{
					return GARNEMEX_EVENT_STR_CMS[eventCode - GARNEMEX_EVENT_TYPE_CMSONLINE];
				}
				else if (eventCode >= GARNEMEX_EVENT_TYPE_USERLOGIN && eventCode < GARNEMEX_EVENT_TYPE_CUSTOM)
				{
					return GARNEMEX_EVENT_STR_USER[eventCode - GARNEMEX_EVENT_TYPE_USERLOGIN];
				}
				// Reached for negative codes and for codes at or above 0x10000000.
				return MultiLanguage.ConvertString("String","EVENT_CUSTOM", "自定义事件");
			}
			catch
			{
				// Only an array index past the end can land here, because everything else in the
				// try is comparisons.
				return "未定义";
			}
		}

        /// <summary>
        /// Each array is replaced by a new instance rather than edited in place. SUB_EVENT_STR
        /// keeps pointing at the arrays it captured in the constructor until another Event is
        /// constructed. Every text goes through MultiLanguage with its Chinese text as the
        /// fallback.
        /// </summary>
        public static void ChangeLanguage()
        {
            MAIN_EVENT_TYPE_STR = new String[] { MultiLanguage.ConvertString("String", "LOCAL_OPERATE", "本地操作"), 
                                          MultiLanguage.ConvertString("String", "REMOTE_OPERATE", "远端操作"), 
                                          MultiLanguage.ConvertString("String", "ALARM", "报警"), 
                                          MultiLanguage.ConvertString("String", "SYSTEM_LOG", "系统日志") };

            OPERATION_EVENT_STR = new String[]{ MultiLanguage.ConvertString("String", "SET_MOD", "设置修改"),
                                            MultiLanguage.ConvertString("String", "OPEN_DIALOG", "打开对话"),
                                            MultiLanguage.ConvertString("String", "MOD_DIALOG_STATE", "更改对话状态"),
                                            MultiLanguage.ConvertString("String", "CLOSE_DIALOG", "关闭对话"),
                                            MultiLanguage.ConvertString("String", "DEV_REP_CONN", "设备断线重连"),
                                            MultiLanguage.ConvertString("String", "USER_MOD", "修改用户"),
                                            MultiLanguage.ConvertString("String", "GROUP_MOD", "修改组"),
                                            MultiLanguage.ConvertString("String", "DEV_CONFIG", "配置设备"),
                                            MultiLanguage.ConvertString("String", "DEV_DEL", "删除设备"),
                                            MultiLanguage.ConvertString("String", "DEV_REBOOT", "重启设备"),
                                            MultiLanguage.ConvertString("String", "DEV_CLOSE", "关闭设备"),
                                            MultiLanguage.ConvertString("String", "YUNTAI_CONFIG", "云台设置"),
                                            MultiLanguage.ConvertString("String", "ENCODE_CHANNEL_CONFIG", "编码通道设置") };

            SYSTEM_EVENT_STR = new String[] { MultiLanguage.ConvertString("String", "DEV_ONLINE", "设备上线"),
                                          MultiLanguage.ConvertString("String", "DEV_OFFLINE", "设备下线"),
                                          MultiLanguage.ConvertString("String", "USER_LOGIN", "用户登录"),
                                          MultiLanguage.ConvertString("String", "USER_LOGIN_OUT", "用户注销"),                                          
                                          MultiLanguage.ConvertString("String", "DIS_CONN_SERVER", "服务器断线"),                                          
                                          MultiLanguage.ConvertString("String", "RECORD_ERROR", "录像出错") };

            EVENT_SOURCE = new String[] { MultiLanguage.ConvertString("String", "SERVER", "服务器"),
                                      MultiLanguage.ConvertString("String", "LOCAL_IPERATE", "本地操作"),
                                      MultiLanguage.ConvertString("String", "REMOTE_CLIENT", "远端客户端") };
            GARNEMEX_EVENT_STR_USER = new String[] { MultiLanguage.ConvertString("String", "USER_LOGIN", "用户登录"), 
                                                  MultiLanguage.ConvertString("String", "USER_LOGIN_OUT", "用户注销")};

            GARNEMEX_EVENT_STR_GEN = new String[] { MultiLanguage.ConvertString("String", "DISK_ERROR", "磁盘错误") };
            GARNEMEX_EVENT_STR_PU = new String[]{MultiLanguage.ConvertString("String", "VIDEO_LOSE", "视频丢失"),
                                            MultiLanguage.ConvertString("String", "MOVE_CHECK", "运动检测"),
                                            MultiLanguage.ConvertString("String", "VIDEO_SHELTER", "视频遮挡"),
                                            MultiLanguage.ConvertString("String", "ALERM_INPUT", "报警输入"),
                                            MultiLanguage.ConvertString("String", "ALERM_CYCLE", "周期报警"),
                                            MultiLanguage.ConvertString("String", "DEV_ONLINE", "设备上线"),
                                            MultiLanguage.ConvertString("String", "DEV_OFFLINE", "设备下线"),
                                            MultiLanguage.ConvertString("String", "ALERM_LOW_TEMPERATURE", "低温报警"),
                                            MultiLanguage.ConvertString("String", "ALERM_HIGH_TEMPERATURE", "高温报警"),
                                            MultiLanguage.ConvertString("String", "ALERM_LOW_VELOCITY", "低速报警"),
                                            MultiLanguage.ConvertString("String", "ALERM_HIGH_VELOCITY", "超速报警"),
                                            MultiLanguage.ConvertString("String", "AREA_IN", "进入区域"),
                                            MultiLanguage.ConvertString("String", "AREA_OUT", "离开区域"),
                                            MultiLanguage.ConvertString("String", "ALERM_LOW_PRESSURE", "低压报警"),
                                            MultiLanguage.ConvertString("String", "ALERM_HIGH_PRESSURE", "高压报警") };
            GARNEMEX_EVENT_STR_NRU = new String[] { MultiLanguage.ConvertString("String", "NRU_ONLINE", "NRU上线"),
                                         MultiLanguage.ConvertString("String", "NRU_OFFLINE", "NRU下线")};
            GARNEMEX_EVENT_STR_VTDU = new String[] { MultiLanguage.ConvertString("String", "VTDU_ONLINE", "VTDU上线"), 
                                         MultiLanguage.ConvertString("String", "VTDU_OFFLINE", "VTDU下线")};
            GARNEMEX_EVENT_STR_CMS = new String[] { MultiLanguage.ConvertString("String", "CMS_ONLINE", "CMS上线"), 
                                         MultiLanguage.ConvertString("String", "CMS_OFFLINE", "CMS下线")};
        }

        
        /// <summary>
        /// One entry in the write buffer, and one line in the log file. subType indexes
        /// SUB_EVENT_STR for non-alarm types; for Alarm it is an alarm code passed to BVSDKAdapter.
        /// </summary>
        public class EventRecord
        {
            /// <summary>
            /// The time is taken at construction, and it decides which daily file the record goes
            /// to.
            /// </summary>
            public EventRecord(string msg)
            {
                message = msg;
                time = DateTime.Now;
                needOper = false;
            }

            public bool needOper;
            

            public DateTime time;			//时间
            public string usrName;		//用户名			
            public string sessionName;	//登录设备名
            public MainEventType mainType;		//类型
            public int subType;			//子类型
            public EventSource source;			//来源
            public string message;		//信息
            public string comment;

            public GARNEMEX_Event_Source eventSource;
        }

        /// <summary>
        /// One event on the CMS side. It is filled either from a downloaded .evt XML file or from a
        /// search result array, and exposed through CmsEventList.
        /// </summary>
        public class CmsEvent
        {
            public bool processed;
            public int eventType;
            public int id;
            public int subDeviceIdx;
            public DateTime time;
            public string deviceId;
            public string processerDesc;
            public string processerId;
            public CmsEvent()
            {
            }
        }

        /// <summary>
        /// Records waiting to be written. writeLogFile clears it only after a successful write, so
        /// records stay here when the log file is busy.
        /// </summary>
        private ArrayList m_event2WriteFile;

        ////////////////////////////////////////////////////////////////////////////////////////
        GlobalParam m_globalParam;              //私有变量
        public FormEventManager m_formEventManager;
        ////////////////////////////////////////////////////////////////////////////////////////

        private DateTime m_deleteOverDateFileTime;                                          //删除过期日志的时间


        /// <summary>
        /// Zero means no FTP login is active or pending. getCmsDateLog uses it to choose between
        /// logging in and searching.
        /// </summary>
        private IntPtr m_ftpHandle = IntPtr.Zero;//	FTP登陆句柄
        /// <summary>
        /// The day whose CMS event file is being fetched. It is reset to default(DateTime) whenever
        /// the login, transfer or session ends.
        /// </summary>
        private DateTime m_cmsDateLog;
        /// <summary>
        /// Non-zero while a download is in flight. searchCmsDateLog refuses to start a second one.
        /// </summary>
        private IntPtr m_transferHandle = IntPtr.Zero;
        /// <summary>
        /// Null until the first CMS result arrives. After that, the same list is cleared and
        /// refilled, so holders of the reference see the new contents.
        /// </summary>
        private ArrayList m_cmsEventList;

        /// <summary>
        /// 每隔一段时间将要保存的事件保存进文件
        /// </summary>
        public void flushEvent()
        {
            try
            {
                // Skips the write while the buffer holds fewer than 100 records and is either
                // empty or ends with a record from today. For example, 40 records whose last one
                // is from yesterday are written now.
                if (m_event2WriteFile.Count < 100
                    && (m_event2WriteFile.Count <= 0 || DateTime.Now.DayOfYear == ((EventRecord)m_event2WriteFile[m_event2WriteFile.Count - 1]).time.DayOfYear)
                )
                {
                }
                else
                {
                    // Any exception from writing is swallowed by the outer catch. The buffer then
                    // stays in memory for the next attempt.
                    writeLogFile();
                }

                //删除文件
                if (m_deleteOverDateFileTime.DayOfYear != DateTime.Now.DayOfYear)
                {
                    deleteOverDateFile();
                }
            }
            catch
            { }
        }

        public void addEvent(EventRecord record)
        {
            // Newlines are flattened so that each record occupies exactly one line in the log
            // file.
            record.message = record.message.Replace('\n', ' ');
            // With an empty buffer, the record's own time is the comparison point. With records
            // waiting, the last buffered record is compared against today.
            DateTime oldTime = record.time;
            if (m_event2WriteFile.Count != 0)
            {
                EventRecord oldRecord = (EventRecord)m_event2WriteFile[m_event2WriteFile.Count - 1];
                oldTime = oldRecord.time;
            }

            // The buffer is written before the new record is added. At a day change, the new
            // record therefore starts a fresh buffer for the new day, and writeLogFile normally
            // sees records from one day only.
            if (m_event2WriteFile.Count >= 300
                || DateTime.Now.DayOfYear != oldTime.DayOfYear
            )
            {
                try
                {
                    writeLogFile();
                }
                catch
                { }
            }
            // Records are added even if the write above failed, so the buffer can grow past 300
            // until a write succeeds.
            m_event2WriteFile.Add(record);


            //生成一个消息通知条
            m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.SHOW);

            //删除文件
            if (m_deleteOverDateFileTime.DayOfYear != DateTime.Now.DayOfYear)
            {
                deleteOverDateFile();
            }
        }

        /// <summary>
        /// 将缓存里的事件保存进文件
        /// </summary>
        private void writeLogFile()
        {
            // Returns without work for a missing or empty buffer, or for a null first entry, which
            // would break the cast below.
            if (m_event2WriteFile == null || m_event2WriteFile.Count <= 0 || m_event2WriteFile[0] == null)
            {
                return;
            }

            EventRecord firstRecord = (EventRecord)m_event2WriteFile[0];
            string fileName = string.Empty;
            // The target file is chosen by the first record's date, and it is created with its
            // version header if it does not exist yet.
            fileName = getEventLogFilePath(firstRecord.time);

            // If the file is open elsewhere, nothing is written and the buffer is kept, so the
            // records go out on a later call.
            if (FileOperation.FileIsUsed(fileName))//FileOperation.FileIsUsed检查文件是否已被其他进程打开（有共享的会返回true）
            {
                return;
            }
            // Opened in append mode, so repeated flushes on the same day add to the same file.
            StreamWriter objSW = new StreamWriter(fileName, true);

            foreach (EventRecord oneRecord in m_event2WriteFile)
            {
                if (oneRecord.mainType != MainEventType.Alarm)
                {
                    string temp = SUB_EVENT_STR[(int)oneRecord.mainType][oneRecord.subType];
                }
                else
                {
                    String strtemp = BVSDKAdapter.ConvertEvent2String(oneRecord.subType);
                }
                // Fields are the date, the time cut at the '.' to whole seconds, user, session,
                // component type, main type number, sub type, source number, message and comment.
                // They are joined by GlobalConst.gsLogContentSplitter. Readers must split on the
                // same separator and in the same order.
                objSW.WriteLine(oneRecord.time.Date.ToShortDateString()
                    + " " + oneRecord.time.TimeOfDay.ToString().Split(new char[] { '.' })[0]
                    + GlobalConst.gsLogContentSplitter
                    + oneRecord.usrName
                    + GlobalConst.gsLogContentSplitter
                    + oneRecord.sessionName
                    + GlobalConst.gsLogContentSplitter
                    + m_globalParam.componentType.ToString()
                    + GlobalConst.gsLogContentSplitter
                    + (int)oneRecord.mainType
                    + GlobalConst.gsLogContentSplitter
                    + oneRecord.subType
                    + GlobalConst.gsLogContentSplitter
                    + (int)oneRecord.source
                    + GlobalConst.gsLogContentSplitter
                    + oneRecord.message
                    + GlobalConst.gsLogContentSplitter
                    + oneRecord.comment);

                // The current writer is closed and a new one is opened in append mode on the file
                // named by this record's date. Later records are still compared against the first
                // record's day.
                if (oneRecord.time.DayOfYear != firstRecord.time.DayOfYear)//如果此记录不属于此天，而属于下一天
                {
                    objSW.Close();
                    objSW = new StreamWriter(getEventLogFilePath(oneRecord.time), true);
                }
            }
            // Clearing happens only after the loop finishes. If a write throws, every record stays
            // buffered, including ones already written.
            m_event2WriteFile.Clear();
            objSW.Close();
        }

        /// <summary>
        /// Returns the live buffer, not a copy. It holds only records that are not yet written, and
        /// it is emptied after each successful write.
        /// </summary>
        public ArrayList AllEvent
        {
            get
            {
                return m_event2WriteFile;
            }
        }
        /// <summary>
        /// 当目录改变时，具体动作
        /// </summary>
        public void onSettingChange()
        {
            deleteOverDateFile();
        }

        /// <summary>
        /// 删除过期日志
        /// </summary>
        public void deleteOverDateFile()
        {
            // The stamp is set before the early exits, so a disabled or failing prune is still not
            // retried until the next day.
            m_deleteOverDateFileTime = DateTime.Now;

            // A retention of 0 days disables pruning entirely.
            if (m_globalParam.config.EventFileSaveDayCnt == 0)
            {
                return;
            }
            DirectoryInfo eventFileLoc = new DirectoryInfo(getEventLogFolderPath());

            // Every file in the folder is checked, including the .evt files downloaded from the
            // CMS, because they use the same date-based names.
            FileInfo[] fileList = eventFileLoc.GetFiles();
            foreach (FileInfo fi in fileList)
            {
                try
                {
                    // The name without its extension must parse as a date, as getDateString
                    // produces. Files with names that do not parse throw, and the catch skips
                    // them.
                    DateTime eventFileTime = DateTime.Parse(fi.Name.Substring(0, fi.Name.LastIndexOf('.')));
                    // Age is approximated as year difference times 365 plus the day-of-year
                    // difference. For example, a file from day 10 of last year, checked on day 5
                    // of this year, gives 365 + 5 - 10 = 360. The absolute value means files dated
                    // far in the future are removed too.
                    if (Math.Abs((DateTime.Now.Year - eventFileTime.Year) * 365 + DateTime.Now.DayOfYear - eventFileTime.DayOfYear) > m_globalParam.config.EventFileSaveDayCnt)
                    {
                        File.Delete(fi.FullName);
                    }
                }
                catch
                {

                }
            }
        }

        public string getEventLogFolderPath()
        {
            // The folder is created on demand, and the returned path always ends with a backslash
            // so that file names can be appended directly.
            string fileName = m_globalParam.localData.EventDataLocation + "\\"; ;

            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }

            return fileName;
        }

        public static string getDateString(DateTime time)
        {
            // The year has no padding, and the month and day are padded to two digits. For
            // example, month 3 and day 9 give the year followed by -03-09. Log files and .evt
            // files are named this way.
            return string.Format("{0:D}-{1,2:D2}-{2,2:D2}", time.Year, time.Month, time.Day);
        }

        /// <summary>
        /// The inverse of getDateString. It throws if the string has fewer than three '-' parts or
        /// if a part is not a number.
        /// </summary>
        public static DateTime getDateFromString(string dateString)
        {
            int year = 0, month = 0, day = 0;
            string[] nums = dateString.Split(new char[] { '-' });
            year = int.Parse(nums[0]);
            month = int.Parse(nums[1]);
            day = int.Parse(nums[2]);
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// 这儿会返回完整路径
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string getEventLogFilePath(DateTime date)
        {
            string fileName = getEventLogFolderPath();
            fileName = fileName + getDateString(date) + ".log";
            // A new file starts with a "Version=1.0" header line, so readers must skip the first
            // line of every log.
            if (!File.Exists(fileName))
            {
                FileStream fs = File.Create(fileName);
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine("Version=1.0");
                }
                fs.Close();
            }
            return fileName;
        }
        /// <summary>
        /// Writes any records still buffered. If the file is busy, they are not written.
        /// </summary>
        public void Dispose()
        {
            if (m_event2WriteFile.Count > 0)
            {
                writeLogFile();
            }
        }
        /// <summary>
        /// Reads the day chosen in the form. Without an FTP session, it only logs in; the search
        /// then starts from onLoginCmsFtpSuccess once the login completes.
        /// </summary>
        public void getCmsDateLog()
        {
            m_cmsDateLog = m_formEventManager.SearchCmsDate;
            if (m_ftpHandle == IntPtr.Zero)
            {
                loginCmsFtp();
            }
            else
            {
                searchCmsDateLog();
            }
        }

        #region ftp
        /// <summary>
        /// When cuFtp is null, nothing happens and the handle stays zero. A false return clears
        /// both the handle and the requested day.
        /// </summary>
        public void loginCmsFtp()
        {
            if (m_globalParam.cuFtp != null)
            {
                if (!m_globalParam.cuFtp.loginFtp(m_globalParam.garnemexSession.DefaultSession.id, ref m_ftpHandle))
                {
                    m_ftpHandle = IntPtr.Zero;
                    m_cmsDateLog = new DateTime();
                }
            }
        }
        /// <summary>
        /// Callbacks for any session other than the current one are ignored, so a late reply from
        /// an older login cannot reset the active state.
        /// </summary>
        public void onLoginCmsFtpFailed(IntPtr ftpSession)
        {
            if (m_ftpHandle != ftpSession)
            {
                return;
            }
            m_formEventManager.onLoginCmsFtpFailed(ftpSession);
            m_ftpHandle = IntPtr.Zero;
            m_cmsDateLog = new DateTime();
        }
        /// <summary>
        /// The search starts only after the form has been told that the login succeeded.
        /// </summary>
        public void onLoginCmsFtpSuccess(IntPtr ftpSession)
        {
            if (m_ftpHandle != ftpSession)
            {
                return;
            }
            m_formEventManager.onLoginCmsFtpSuccess(ftpSession);
            searchCmsDateLog();
        }
        /// <summary>
        /// Reports whether a CMS download is still in flight. The transfer handle is cleared by
        /// onTransferClose, by clearCmsFtp or by a failed start.
        /// </summary>
        public bool OnTransfer
        {
            get
            {
                return m_transferHandle != IntPtr.Zero;
            }
        }
        private void searchCmsDateLog()
        {
            // Only one download is allowed at a time. Calls made while a transfer is active are
            // dropped.
            if (m_transferHandle != IntPtr.Zero)
            {
                return;
            }

            // 使用getLocalPath来获取下载时的本地保存路径
            string filepath = getLocalPath(m_cmsDateLog);
            // Any earlier copy of the day's file is removed first, so that onTransferSuccess
            // parses only freshly downloaded content.
            FileOperation.FileDelete(filepath);

            string date = string.Format("{0:D}{1,2:D2}{2,2:D2}", m_cmsDateLog.Year, m_cmsDateLog.Month, m_cmsDateLog.Day);
            // Builds a remote name that spans the whole day, from 00:00:00 to 23:59:59, with dates
            // written as yyyyMMdd.
            string remoteFile = date + "_000000_" + date + "_235959.evt";
            if (!BVSDKAdapter.SUCCEEDED(
                BVSDKAdapter.ManagedLayer_BVFtpDownload(
                    m_globalParam.garnemexSdkHandle,
                    ref m_transferHandle,
                    m_ftpHandle,
                    Encoding.UTF8.GetBytes(remoteFile),
                    Encoding.UTF8.GetBytes(filepath),
                    m_globalParam.cuFtp.OnTransferEvent
                    )))
            {
                // If the download did not start, the handle is cleared so that OnTransfer reports
                // false and a new search can be made.
                m_transferHandle = IntPtr.Zero;
            }
        }
        private string getLocalPath(DateTime date)
        {
            // Uses the same folder and date naming as the daily logs, but with the .evt extension.
            return getEventLogFolderPath() + getDateString(date) + ".evt";
        }
        public void onTransferClose(IntPtr hTransfer)
        {
            if (hTransfer != m_transferHandle)
            {
                return;
            }
            // Ends the transfer state. This is what re-enables searchCmsDateLog after a download,
            // successful or not.
            m_transferHandle = IntPtr.Zero;
            m_cmsDateLog = new DateTime();
        }
        /// <summary>
        /// Does not clear the transfer handle. That is left to onTransferClose.
        /// </summary>
        public void onTransferSuccess(IntPtr hTransfer)
        {
            if (hTransfer != m_transferHandle)
            {
                return;
            }

            string path = getLocalPath(m_cmsDateLog);
            // A missing file is ignored silently, and the form is not notified.
            if (File.Exists(path))
            {
                onGetCmsEvtFile(path);
                m_formEventManager.onTransferFileSuccess(path);
            }
        }
        public void onLogoutCmsFtp(IntPtr ftpSession)
        {
            if (m_ftpHandle != ftpSession)
            {
                return;
            }
            m_ftpHandle = IntPtr.Zero;
            m_cmsDateLog = new DateTime();
        }
        /// <summary>
        /// Logs out when FTP is available, then resets all three pieces of FTP state even if logout
        /// was not attempted.
        /// </summary>
        public void clearCmsFtp()
        {
            if (m_globalParam.cuFtp != null)
            {
                m_globalParam.cuFtp.logoutFtp(m_ftpHandle);
            }

            m_cmsDateLog = new DateTime();
            m_ftpHandle = IntPtr.Zero;
            m_transferHandle = IntPtr.Zero;
        }
        public ArrayList CmsEventList
        {
            get
            {
                return m_cmsEventList;
            }
        }
        /// <summary>
        /// The XML must have a root element named Pu, and every child of it must be an element with
        /// the attributes read below. Parse errors propagate to the caller, and records added
        /// before the failing element stay in the list.
        /// </summary>
        private void onGetCmsEvtFile(string path)
        {
            if (m_cmsEventList == null)
            {
                m_cmsEventList = new ArrayList();
            }
            else
            {
                m_cmsEventList.Clear();
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode rootNode = doc.SelectSingleNode("Pu");
            foreach (XmlNode node in rootNode.ChildNodes)
            {
                XmlElement element = (XmlElement)node;
                CmsEvent newEvt = new CmsEvent();
                // Any non-zero value counts as processed.
                newEvt.processed = (int.Parse(element.GetAttribute("bprocessed")) == 0 ? false : true);
                newEvt.eventType = int.Parse(element.GetAttribute("ieventtype"));
                newEvt.id = int.Parse(element.GetAttribute("iid"));
                newEvt.subDeviceIdx = int.Parse(element.GetAttribute("isubdevidx"));
                // The time must match this exact format. The null provider makes ParseExact use
                // the current culture.
                newEvt.time = DateTime.ParseExact(element.GetAttribute("sttime"), "yyyy-MM-dd HH:mm:ss", null);
                newEvt.deviceId = element.GetAttribute("szid");
                newEvt.processerDesc = element.GetAttribute("szprocesserdesc");
                newEvt.processerId = element.GetAttribute("szprocesserid");
                m_cmsEventList.Add(newEvt);
            }
        }
        /// <summary>
        /// Fills the same list as the file path, from SDK search results. Entries that throw, for
        /// example on invalid date parts, are skipped one by one and do not stop the rest.
        /// </summary>
        public void onGetCmsEvtBySearch(GARNEMEX_Event_SourceSaved[] sourceSavedList)
        {
            if (m_cmsEventList == null)
            {
                m_cmsEventList = new ArrayList();
            }
            else
            {
                m_cmsEventList.Clear();
            }

            foreach (GARNEMEX_Event_SourceSaved oneSourceSaved in sourceSavedList)
            {
                try
                {
                    CmsEvent newEvt = new CmsEvent();
                    newEvt.processed = (oneSourceSaved.bProcessed == 0 ? false : true);
                    newEvt.eventType = oneSourceSaved.stEvent.iEventType;
                    newEvt.id = oneSourceSaved.iEventIndex;
                    newEvt.subDeviceIdx = oneSourceSaved.stEvent.iSubDevIdx;
                    newEvt.time = new System.DateTime((int)oneSourceSaved.stEvent.stTime.iYear, (int)oneSourceSaved.stEvent.stTime.iMonth, (int)oneSourceSaved.stEvent.stTime.iDay
                        , (int)oneSourceSaved.stEvent.stTime.iHour, (int)oneSourceSaved.stEvent.stTime.iMinute, (int)oneSourceSaved.stEvent.stTime.iSecond);
					newEvt.deviceId = oneSourceSaved.stEvent.szID;

					newEvt.processerDesc = oneSourceSaved.szProcesserDesc;
					newEvt.processerId = oneSourceSaved.szProcesserID;
					m_cmsEventList.Add(newEvt);
                }
                catch (Exception)
                {
                    
                }
            }
        }

        #endregion
    }
}
