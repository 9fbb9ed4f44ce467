/*
 * Holds the client's settings as an in-memory copy of five INI sections. IniFileAdapter reads them
 * when the object is built, and writeConfigFile writes them back section by section. Each property
 * reads a string from that copy and falls back to a built-in default when the key is absent; typed
 * ones convert with parsers that return a fixed value instead of throwing. Setters and the save
 * methods change only the copy, so nothing reaches the file until writeConfigFile runs, which
 * clearLoginHistory calls itself. The login and alarm-mode sections are also kept as parsed lists
 * that the save methods rebuild after changing them, while the map type is fixed when the object
 * is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SelraRix
{
    /// <summary>
    /// The client's settings, kept in config.ini in the user's folder (GlobalLocalData.AppConfig):
    /// section cu_config holds the system settings (the player reads its language there too), login
    /// the remembered servers and users, alarm_event_mode and alarm_event_audio the reaction and tone
    /// of each alarm kind, client_plug_visible which plug-ins are shown. Setters change the settings
    /// in memory; writeConfigFile stores them.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Section names serve both as the INI section headers and as the keys of m_sections. The
        /// constructor loads exactly these five, so Get with any other section name throws
        /// KeyNotFoundException.
        /// </summary>
        public const string SECTION_SYSTEM = "cu_config";
        public const string SECTION_LOGIN = "login";
        public const string SECTION_ALARM_MODE = "alarm_event_mode";
        public const string SECTION_ALARM_AUDIO = "alarm_event_audio";
        public const string SECTION_PLUG_VISIBLE = "client_plug_visible";

        /// <summary>
        /// A startup latitude or longitude that is not set.
        /// </summary>
        public const double INVALID_POSITION = 999.0;

        /// <summary>
        /// How a message is shown; stored by member name in msgShowMode and read back by
        /// MsgDisplayMode.
        /// </summary>
        public enum MsgShowMode
        {
            None,
            Balloon,
            MsgForm,
            StatusBar
        }

        /// <summary>
        /// Default picture rotation; its value comes from the exact strings "90", "180" and "270"
        /// in defaultRotateAngle, see eDefaultRotateAngel.
        /// </summary>
        public enum EDefaultRotateAngel
        {
            Angel_0,
            Angel_90,
            Angel_180,
            Angel_270
        }

        /// <summary>
        /// Which track points a record's GPS file shows: satellite fixes, base-station fixes.
        /// </summary>
        public enum RECORD_PLAY_POINT_TYPE
        {
            /// <summary>
            /// Three names share each value, so they are interchangeable in code. Enum.ToString on
            /// such a value may give any of them, while GetRecordPlayPointTypeStr writes the
            /// number, which stays the same whichever name was used.
            /// </summary>
            GPS = 0,
            SATELLITE = GPS,
            RPPT_NUAV = GPS,
            /// <summary>
            /// Value 1, stored as "1" in record_point_display_type.
            /// </summary>
            LBS = 1,
            BASE_STATION = LBS,
            RPPT_BASE = LBS
        }

        /// <summary>
        /// The system settings page as the settings dialog fills it; a null field keeps the setting.
        /// </summary>
        public class SystemConfig
        {
            /// <summary>
            /// Each field name equals the INI key saveSystemConfig writes it to. Values are raw
            /// strings stored unchecked, so "abc" in figQuality later reads back as 0 through
            /// CaptureQuality.
            /// </summary>
            public string localRecordPath;
            public string capturePath;
            public string downFileSavePath;
            public string mediaTransferOpt;
            public string figQuality;
            public string chatMaxFileSize;
            public string chatMaxFileTransferRate;
            public string dataDialogType;
            public string dialogMaxDelay;
            public string dialogMinDelay;
            public string dialogSmoothVsDelay;
            public string dialogStatisticInfoShow;
            public string fileFormat;
            public string handleInvitationJoinConf;
            public string isScreenFilled;
            public string language;
            public string lockScreenPsw;
            public string manualRemoteRecordTime;
            public string mapBDOfflineUrl;
            public string mapFilePath;
            public string mapOSMOfflineUrl;
            public string mapIcon;
            public string mapIsShowGeneralInfo;
            public string mapIsShowGpsInMap;
            public string msgAlwaysHint;
            public string msgShowTime;
            public string puOpendialog;
            public string puRetry;
            public string puRetryInterval;
            public string puRetryTimes;
            public string restoreMultipleGroupListenStatus;
            public string saveCaptureToDefaultPath;
            public string saveLastAsDefaultCapturePath;
            public string sendVoiceClip;
            public string serverRetry;
            public string serverRetryInterval;
            public string serverRetryTimes;
            public string serverTimeOutSec;
            public string showInstantGps;
            public string singleRecordTime;
            public string sortDeviceListInterval;
            public string speakVolume;
            public string startupLatitude;
            public string startupLongitude;
            public string szConfEndSpeak;
            public string szConfStartSpeakFailed;
            public string szConfStartSpeakOK;
            public string szNewIMMessage;
            public string szServerDisconnectSound;
            public string szHintPuOnline;
            public string szHintPuOffline;
            public string szHintServerDisConnect;
            public string szHintUserLogin;
            public string szHintUserLogout;
            public string szNodeBlinkTime;
            public string szServerDisInterval;
            public string voiceClipMaxTime;
            public string autoBeginRecord;
            public string autoRun;
            public string mapType;
            public string defaultRotateAngle;
            public string record_point_display_type;
            public string msgShowMode;
        }

        /// <summary>
        /// Reaction values per alarm kind as strings. saveAlarmEventModeConfig writes a null one as
        /// "0", unlike SystemConfig, where null keeps the old value.
        /// </summary>
        public class AlarmEventModeConfig
        {
            /// <summary>
            /// Stored only when non-null. It is not part of ALARM_MODE_KEYS, so it never enters
            /// AlarmModeList.
            /// </summary>
            public string amAudioFilePath;
            public string amDiskError;
            public string amFace;
            public string amVideoLost;
            public string amVideoMd;
            public string amVideoOcclusion;
            public string amAlertIn;
            public string amPeriod;
            public string amPuOnline;
            public string amPuOffline;
            public string amLowTemperature;
            public string amHighTemperature;
            public string amSlowSpeed;
            public string amOverSpeed;
            public string amInToRegion;
            public string amOutRegion;
            public string amLowVoltage;
            public string amHighVoltage;
            public string amDeviceStill;
            public string amDeviceInverted;
            public string amRemBattery;
            public string amDisassemble;
            public string amLowPower;
            public string amIntoRoute;
            public string amOutRoute;
            public string amNruOnline;
            public string amNruOffline;
            public string amUserLogin;
            public string amUserLogout;
        }

        /// <summary>
        /// Tone file per alarm kind. It is saved by position under numbered keys audio0 to audio27,
        /// not under these field names, and a null one is saved as "".
        /// </summary>
        public class AlarmEventAudioConfig
        {
            public string audio_DiskError;
            public string audio_Face;
            public string audio_VideoLost;
            public string audio_VideoMd;
            public string audio_VideoOcclusion;
            public string audio_AlertIn;
            public string audio_Period;
            public string audio_PuOnline;
            public string audio_PuOffline;
            public string audio_LowTemperature;
            public string audio_HighTemperature;
            public string audio_SlowSpeed;
            public string audio_OverSpeed;
            public string audio_InToRegion;
            public string audio_OutRegion;
            public string audio_LowVoltage;
            public string audio_HighVoltage;
            public string audio_DeviceStill;
            public string audio_DeviceInverted;
            public string audio_RemBattery;
            public string audio_Disassemble;
            public string audio_LowPower;
            public string audio_IntoRoute;
            public string audio_OutRoute;
            public string audio_NruOnline;
            public string audio_NruOffline;
            public string audio_UserLogin;
            public string audio_UserLogout;
        }

        /// <summary>
        /// The fixed order of the 28 alarm kinds. Index i is the position in AlarmModeList, the
        /// i-th entry of the value arrays in both save methods and the number in the audio key, so
        /// a new kind has to go at the same place in all of them.
        /// </summary>
        private static readonly string[] ALARM_MODE_KEYS = { "amDiskError", "amFace", "amVideoLost", "amVideoMd", "amVideoOcclusion", "amAlertIn", "amPeriod", "amPuOnline", "amPuOffline", "amLowTemperature", "amHighTemperature", "amSlowSpeed", "amOverSpeed", "amInToRegion", "amOutRegion", "amLowVoltage", "amHighVoltage", "amDeviceStill", "amDeviceInverted", "amRemBattery", "amDisassemble", "amLowPower", "amIntoRoute", "amOutRoute", "amNruOnline", "amNruOffline", "amUserLogin", "amUserLogout" };

        /// <summary>
        /// Full path of the INI file as given; every read and write of the sections goes to it.
        /// </summary>
        private readonly string m_file;
        /// <summary>
        /// Folder of the INI file, used as the base of the default record, capture and download
        /// paths.
        /// </summary>
        private readonly string m_dir;
        /// <summary>
        /// Map type read once in the constructor and returned by EleMapType, so a new mapType value
        /// has no effect until a new instance is built.
        /// </summary>
        private readonly int m_eleMapTypeAtStart;
        /// <summary>
        /// In-memory copy of the five sections, keyed by section name and then INI key; all getters
        /// read from here.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Parsed copy of the alarm mode section holding boxed ints, rebuilt by GetAlarmModeList.
        /// </summary>
        private ArrayList m_alarmModeList = new ArrayList();
        /// <summary>
        /// Parsed login lists, each replaced rather than changed in place by loadLoginConfig and
        /// saveLoginConfig, so a caller holding an earlier list keeps the old entries.
        /// </summary>
        private ArrayList m_serverIp, m_serverPort, m_serverUserName, m_serverPassword, m_serverRememberPassword;

        /// <summary>
        /// The password of the last login, kept for logging in again after a disconnect.
        /// </summary>
        public string m_memorizedPassword = "";

        /// <summary>
        /// Loads all five sections first, then derives the startup map type and the parsed lists
        /// from them. The order matters: EleMapTypeOfFile and GetAlarmModeList index m_sections and
        /// would throw KeyNotFoundException if run before the loop.
        /// </summary>
        public Configuration(string configFile)
        {
            m_file = configFile;
            // Takes the last separator of either kind, e.g. "D:\\app\\config.ini" gives "D:\\app".
            // A bare file name (index -1) or a separator at index 0 gives ".".
            int slash = Math.Max(configFile.LastIndexOf('\\'), configFile.LastIndexOf('/'));
            m_dir = slash > 0 ? configFile.Substring(0, slash) : ".";
            foreach (string section in new string[] { SECTION_SYSTEM, SECTION_LOGIN, SECTION_ALARM_MODE, SECTION_ALARM_AUDIO, SECTION_PLUG_VISIBLE })
            {
                // Each section is held as a key-to-value dictionary; a key missing from it makes
                // the getters fall back to their defaults.
                m_sections[section] = IniFileAdapter.GetIniSection(section, m_file);
            }
            m_eleMapTypeAtStart = EleMapTypeOfFile;
            // Reads the login section from the file a second time and splits it into the five
            // server lists.
            loadLoginConfig();
            GetAlarmModeList();
        }

        #region values
        /// <summary>
        /// Shortcut to cu_config, used by every system setting property.
        /// </summary>
        private string Get(string key, string defaultValue)
        {
            return Get(SECTION_SYSTEM, key, defaultValue);
        }

        /// <summary>
        /// Returns the stored string, even an empty one, and the default only when the key is
        /// missing. For example, "figQuality=" gives CaptureQuality 0, not 90.
        /// </summary>
        private string Get(string section, string key, string defaultValue)
        {
            string value;
            return m_sections[section].TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes only to cu_config. Null is stored as "", so later parsing sees an empty value
        /// rather than a missing key, and the getter's default is then not used.
        /// </summary>
        private void Set(string key, string value)
        {
            m_sections[SECTION_SYSTEM][key] = value ?? "";
        }

        /// <summary>
        /// Skips null so saveSystemConfig leaves untouched any setting the dialog did not fill; an
        /// empty string still overwrites.
        /// </summary>
        private void SetIfGiven(string key, string value)
        {
            if (value != null)
            {
                Set(key, value);
            }
        }

        /// <summary>
        /// Parses as a double in the invariant culture and truncates toward zero, so "12.7" gives
        /// 12 and "-3.9" gives -3. Null, "" and text such as "1,024" (NumberStyles.Float allows no
        /// thousands separator) give 0.
        /// </summary>
        private static int ToInt(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
        }

        /// <summary>
        /// bool.TryParse accepts "True" or "false" in any case, with surrounding spaces. Otherwise
        /// only the exact text "1" counts as true, so "yes", "0", "" and null give false.
        /// </summary>
        private static bool ToBool(string value)
        {
            bool b;
            return bool.TryParse(value, out b) ? b : value == "1";
        }

        /// <summary>
        /// Invariant parse, so "300.5" reads the same on any system culture; a failure gives 0.
        /// </summary>
        private static decimal ToDecimal(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>
        /// A failure returns INVALID_POSITION rather than 0, so an unreadable coordinate reads as
        /// unset instead of as a real position at 0.
        /// </summary>
        private static double ToDouble(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : INVALID_POSITION;
        }
        #endregion

        #region system settings
        /// <summary>
        /// Path defaults are built from the INI file's folder. With m_dir "D:\\app" they are
        /// "D:\\app\\Record", "D:\\app\\Capture" and "D:\\app\\Download\\", the last one with a
        /// trailing separator.
        /// </summary>
        public string LocalRecordPath
        {
            get { return Get("localRecordPath", m_dir + "\\Record"); }
            set { Set("localRecordPath", value); }
        }

        public string DefaultCaptureRoot
        {
            get { return Get("capturePath", m_dir + "\\Capture"); }
            set { Set("capturePath", value); }
        }

        public string DownloadFileSavePath
        {
            get { return Get("downFileSavePath", m_dir + "\\Download\\"); }
            set { Set("downFileSavePath", value); }
        }

        public string MediaTranOpt
        {
            get { return Get("mediaTransferOpt", "MEDIA"); }
            set { Set("mediaTransferOpt", value); }
        }

        /// <summary>
        /// Integer setters store int.ToString and ToInt reads that text back; a stored fraction
        /// such as "90.5" is truncated to 90.
        /// </summary>
        public int CaptureQuality
        {
            get { return ToInt(Get("figQuality", "90")); }
            set { Set("figQuality", value.ToString()); }
        }

        public int ChatMaxFileSize
        {
            get { return ToInt(Get("chatMaxFileSize", "20")); }
            set { Set("chatMaxFileSize", value.ToString()); }
        }

        public int ChatMaxFileTransferRate
        {
            get { return ToInt(Get("chatMaxFileTransferRate", "1024")); }
            set { Set("chatMaxFileTransferRate", value.ToString()); }
        }

        public string DataDialogType
        {
            get { return Get("dataDialogType", "UDP"); }
            set { Set("dataDialogType", value); }
        }

        public int DialogMaxDelay
        {
            get { return ToInt(Get("dialogMaxDelay", "2000")); }
            set { Set("dialogMaxDelay", value.ToString()); }
        }

        public int DialogMinDelay
        {
            get { return ToInt(Get("dialogMinDelay", "200")); }
            set { Set("dialogMinDelay", value.ToString()); }
        }

        public int DialogSmoothVsDelay
        {
            get { return ToInt(Get("dialogSmoothVsDelay", "0")); }
            set { Set("dialogSmoothVsDelay", value.ToString()); }
        }

        /// <summary>
        /// Boolean setters store "True" or "False", which ToBool reads back.
        /// </summary>
        public bool DialogStatisticInfoShow
        {
            get { return ToBool(Get("dialogStatisticInfoShow", "False")); }
            set { Set("dialogStatisticInfoShow", value.ToString()); }
        }

        public string FileStorageFormat
        {
            get { return Get("fileFormat", "1"); }
            set { Set("fileFormat", value); }
        }

        public string HandleInvitationJoinConf
        {
            get { return Get("handleInvitationJoinConf", "PROMPT"); }
            set { Set("handleInvitationJoinConf", value); }
        }

        public bool eIsScreenFilled
        {
            get { return ToBool(Get("isScreenFilled", "False")); }
            set { Set("isScreenFilled", value.ToString()); }
        }

        public string LanguageFileName
        {
            get { return Get("language", "SimpChinese.lang"); }
            set { Set("language", value); }
        }

        public string LockScreenPsw
        {
            get { return Get("lockScreenPsw", ""); }
            set { Set("lockScreenPsw", value); }
        }

        /// <summary>
        /// Written in the invariant culture so ToDecimal, also invariant, reads the same number
        /// back; e.g. 150.5 is stored as "150.5" whatever the system culture.
        /// </summary>
        public decimal ManualRemoteRecordTime
        {
            get { return ToDecimal(Get("manualRemoteRecordTime", "300.0")); }
            set { Set("manualRemoteRecordTime", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string EleMapBDOfflineUrl
        {
            get { return Get("mapBDOfflineUrl", ""); }
            set { Set("mapBDOfflineUrl", value); }
        }

        public string EleMapFilePath
        {
            get { return Get("mapFilePath", ""); }
            set { Set("mapFilePath", value); }
        }

        public string EleMapOSMOfflineUrl
        {
            get { return Get("mapOSMOfflineUrl", ""); }
            set { Set("mapOSMOfflineUrl", value); }
        }

        public string mapIcon
        {
            get { return Get("mapIcon", ""); }
            set { Set("mapIcon", value); }
        }

        public bool IsShowGeneralInfo
        {
            get { return ToBool(Get("mapIsShowGeneralInfo", "False")); }
            set { Set("mapIsShowGeneralInfo", value.ToString()); }
        }

        public bool IsShowGpsInMap
        {
            get { return ToBool(Get("mapIsShowGpsInMap", "True")); }
            set { Set("mapIsShowGpsInMap", value.ToString()); }
        }

        public bool MsgAlwaysHint
        {
            get { return ToBool(Get("msgAlwaysHint", "False")); }
            set { Set("msgAlwaysHint", value.ToString()); }
        }

        public int MsgShowTimeSecond
        {
            get { return ToInt(Get("msgShowTime", "5")); }
            set { Set("msgShowTime", value.ToString()); }
        }

        public bool PuOpenDialog
        {
            get { return ToBool(Get("puOpendialog", "True")); }
            set { Set("puOpendialog", value.ToString()); }
        }

        public bool PuRetry
        {
            get { return ToBool(Get("puRetry", "True")); }
            set { Set("puRetry", value.ToString()); }
        }

        public int PuRetryInterval
        {
            get { return ToInt(Get("puRetryInterval", "10")); }
            set { Set("puRetryInterval", value.ToString()); }
        }

        public int PuRetryTimes
        {
            get { return ToInt(Get("puRetryTimes", "3")); }
            set { Set("puRetryTimes", value.ToString()); }
        }

        public bool RestoreMultipleGroupListenStatus
        {
            get { return ToBool(Get("restoreMultipleGroupListenStatus", "False")); }
            set { Set("restoreMultipleGroupListenStatus", value.ToString()); }
        }

        public bool SaveCapture2DefaultPath
        {
            get { return ToBool(Get("saveCaptureToDefaultPath", "False")); }
            set { Set("saveCaptureToDefaultPath", value.ToString()); }
        }

        public bool SaveLastPathAsDefaultCapturePath
        {
            get { return ToBool(Get("saveLastAsDefaultCapturePath", "False")); }
            set { Set("saveLastAsDefaultCapturePath", value.ToString()); }
        }

        public bool SendVoiceClip
        {
            get { return ToBool(Get("sendVoiceClip", "False")); }
            set { Set("sendVoiceClip", value.ToString()); }
        }

        public bool ServerRetry
        {
            get { return ToBool(Get("serverRetry", "True")); }
            set { Set("serverRetry", value.ToString()); }
        }

        public int ServerRetryInterval
        {
            get { return ToInt(Get("serverRetryInterval", "10")); }
            set { Set("serverRetryInterval", value.ToString()); }
        }

        public int ServerRetryTimes
        {
            get { return ToInt(Get("serverRetryTimes", "3")); }
            set { Set("serverRetryTimes", value.ToString()); }
        }

        public int ServerTimeoutSec
        {
            get { return ToInt(Get("serverTimeOutSec", "10")); }
            set { Set("serverTimeOutSec", value.ToString()); }
        }

        public bool ShowInstantGps
        {
            get { return ToBool(Get("showInstantGps", "False")); }
            set { Set("showInstantGps", value.ToString()); }
        }

        public int MaxSingleRecordFileTime
        {
            get { return ToInt(Get("singleRecordTime", "1800")); }
            set { Set("singleRecordTime", value.ToString()); }
        }

        public int SortDeviceListInterval
        {
            get { return ToInt(Get("sortDeviceListInterval", "10")); }
            set { Set("sortDeviceListInterval", value.ToString()); }
        }

        public int SpeakVolume
        {
            get { return ToInt(Get("speakVolume", "80")); }
            set { Set("speakVolume", value.ToString()); }
        }

        public double StartupLatitude
        {
            get { return ToDouble(Get("startupLatitude", INVALID_POSITION.ToString(CultureInfo.InvariantCulture))); }
            set { Set("startupLatitude", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public double StartupLongitude
        {
            get { return ToDouble(Get("startupLongitude", INVALID_POSITION.ToString(CultureInfo.InvariantCulture))); }
            set { Set("startupLongitude", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public string ConfEndSpeak
        {
            get { return Get("szConfEndSpeak", ""); }
            set { Set("szConfEndSpeak", value); }
        }

        public string ConfStartSpeakFailed
        {
            get { return Get("szConfStartSpeakFailed", ""); }
            set { Set("szConfStartSpeakFailed", value); }
        }

        public string ConfStartSpeakOK
        {
            get { return Get("szConfStartSpeakOK", ""); }
            set { Set("szConfStartSpeakOK", value); }
        }

        public string NewIMMessage
        {
            get { return Get("szNewIMMessage", ""); }
            set { Set("szNewIMMessage", value); }
        }

        public string ServerDisconnectSound
        {
            get { return Get("szServerDisconnectSound", ""); }
            set { Set("szServerDisconnectSound", value); }
        }

        /// <summary>
        /// The hint switches are ints with default 1; text that does not parse gives 0.
        /// </summary>
        public int IsHintPuOnline
        {
            get { return ToInt(Get("szHintPuOnline", "1")); }
            set { Set("szHintPuOnline", value.ToString()); }
        }

        public int IsHintPuOffline
        {
            get { return ToInt(Get("szHintPuOffline", "1")); }
            set { Set("szHintPuOffline", value.ToString()); }
        }

        public int IsHintServerDisConnect
        {
            get { return ToInt(Get("szHintServerDisConnect", "1")); }
            set { Set("szHintServerDisConnect", value.ToString()); }
        }

        public int IsHintUserLogin
        {
            get { return ToInt(Get("szHintUserLogin", "1")); }
            set { Set("szHintUserLogin", value.ToString()); }
        }

        public int IsHintUserLogout
        {
            get { return ToInt(Get("szHintUserLogout", "1")); }
            set { Set("szHintUserLogout", value.ToString()); }
        }

        public int NodeBlinkTime
        {
            get { return ToInt(Get("szNodeBlinkTime", "10")); }
            set { Set("szNodeBlinkTime", value.ToString()); }
        }

        public int ServerDisInterval
        {
            get { return ToInt(Get("szServerDisInterval", "0")); }
            set { Set("szServerDisInterval", value.ToString()); }
        }

        public int VoiceClipMaxTime
        {
            get { return ToInt(Get("voiceClipMaxTime", "60")); }
            set { Set("voiceClipMaxTime", value.ToString()); }
        }

        public bool AutoBeginRecord
        {
            get { return ToBool(Get("autoBeginRecord", "False")); }
            set { Set("autoBeginRecord", value.ToString()); }
        }

        public bool AutoRun
        {
            get { return ToBool(Get("autoRun", "False")); }
            set { Set("autoRun", value.ToString()); }
        }

        /// <summary>
        /// The keys from here through autoLogin are not in SystemConfig, so saveSystemConfig never
        /// changes them. They are set only through these properties, saveEventConfig and, for
        /// autoLogin, saveLoginConfig.
        /// </summary>
        public int ButtonsFocus
        {
            get { return ToInt(Get("buttonsFocus", "0")); }
            set { Set("buttonsFocus", value.ToString()); }
        }

        public int InitScreenNum
        {
            get { return ToInt(Get("initScreenNum", "0")); }
            set { Set("initScreenNum", value.ToString()); }
        }

        public int ChatScale
        {
            get { return ToInt(Get("chatScale", "100")); }
            set { Set("chatScale", value.ToString()); }
        }

        public string ChatSendMsgKey
        {
            get { return Get("chatSendMsgKey", "Enter"); }
            set { Set("chatSendMsgKey", value); }
        }

        public string domainName
        {
            get { return Get("domainName", ""); }
            set { Set("domainName", value); }
        }

        public bool isUpdateAuto
        {
            get { return ToBool(Get("isUpdateAuto", "False")); }
            set { Set("isUpdateAuto", value.ToString()); }
        }

        public bool IsChangeBeginTransMode
        {
            get { return ToBool(Get("isChangeBeginTransMode", "False")); }
            set { Set("isChangeBeginTransMode", value.ToString()); }
        }

        public string LogoPath
        {
            get { return Get("logoPath", ""); }
            set { Set("logoPath", value); }
        }

        public string LoginingLogoName
        {
            get { return Get("loginingLogoName", ""); }
            set { Set("loginingLogoName", value); }
        }

        public string SoftwareName
        {
            get { return Get("softwareName", ""); }
            set { Set("softwareName", value); }
        }

        public int BVMapLanguageType
        {
            get { return ToInt(Get("bvMapLanguageType", "0")); }
            set { Set("bvMapLanguageType", value.ToString()); }
        }

        public bool ShowGPSPointTypeOnlySATELLITE
        {
            get { return ToBool(Get("showGPSPointTypeOnlySATELLITE", "False")); }
            set { Set("showGPSPointTypeOnlySATELLITE", value.ToString()); }
        }

        public int EventFileSaveDayCnt
        {
            get { return ToInt(Get("eventFileSaveDayCnt", "30")); }
            set { Set("eventFileSaveDayCnt", value.ToString()); }
        }

        public int EventMsgBoxAppearSecond
        {
            get { return ToInt(Get("eventMsgBoxAppearSecond", "5")); }
            set { Set("eventMsgBoxAppearSecond", value.ToString()); }
        }

        public int EventCmsLogDayCount
        {
            get { return ToInt(Get("eventCmsLogDayCount", "7")); }
            set { Set("eventCmsLogDayCount", value.ToString()); }
        }

        public string LoginIp
        {
            get { return Get("loginIp", ""); }
            set { Set("loginIp", value); }
        }

        public int LoginPort
        {
            get { return ToInt(Get("loginPort", "9701")); }
            set { Set("loginPort", value.ToString()); }
        }

        public string LoginUsrName
        {
            get { return Get("loginUsrName", ""); }
            set { Set("loginUsrName", value); }
        }

        /// <summary>
        /// Reads the autoLogin key that saveLoginConfig writes into cu_config, not into the login
        /// section.
        /// </summary>
        public bool AutoLoginString
        {
            get { return ToBool(Get("autoLogin", "False")); }
            set { Set("autoLogin", value.ToString()); }
        }

        /// <summary>
        /// Case-sensitive: only the exact text "TCP" gives 1; "tcp", "UDP" or anything else gives
        /// 0.
        /// </summary>
        public int iDataDialogType
        {
            get { return DataDialogType.Equals("TCP") ? 1 : 0; }
        }

        /// <summary>
        /// Enum.TryParse here is case-sensitive, so "msgform" falls back to MsgForm. A numeric
        /// string also parses: "1" gives Balloon.
        /// </summary>
        public MsgShowMode MsgDisplayMode
        {
            get
            {
                MsgShowMode mode;
                return Enum.TryParse(Get("msgShowMode", "MsgForm"), out mode) ? mode : MsgShowMode.MsgForm;
            }
            set { Set("msgShowMode", value.ToString()); }
        }

        /// <summary>
        /// Read-only and matched on exact strings, so "0", "", "90.0" and any unknown text give
        /// Angel_0. The value is written only through SystemConfig.defaultRotateAngle.
        /// </summary>
        public EDefaultRotateAngel eDefaultRotateAngel
        {
            get
            {
                switch (Get("defaultRotateAngle", "0"))
                {
                    case "90": return EDefaultRotateAngel.Angel_90;
                    case "180": return EDefaultRotateAngel.Angel_180;
                    case "270": return EDefaultRotateAngel.Angel_270;
                    default: return EDefaultRotateAngel.Angel_0;
                }
            }
        }

        /// <summary>
        /// The position in this array is the map type number. The empty names at 0 and 4 keep the
        /// others at their numbers, e.g. "GaoDeMap" is 5 and "OSM_Offline" is 7.
        /// </summary>
        private static readonly string[] MAP_TYPE_NAMES = { "", "BaiduMap", "GoogleMap", "StaticMap", "", "GaoDeMap", "BD_Offline", "OSM_Offline" };

        /// <summary>
        /// The stored map type as BVMapAdapter.BVMAP_Map_Type; 0 when none is chosen.
        /// </summary>
        public int EleMapTypeOfFile
        {
            // Case-sensitive lookup: an unknown name gives -1, clamped to 0. An empty value
            // matches the first "" at 0, so 4 is never returned. The default "BD_Offline" gives 6.
            get { return Math.Max(0, Array.IndexOf(MAP_TYPE_NAMES, Get("mapType", "BD_Offline"))); }
        }

        /// <summary>
        /// The map type in use: the one stored when the program started (a change takes a restart).
        /// </summary>
        public int EleMapType
        {
            get { return m_eleMapTypeAtStart; }
        }

        /// <summary>
        /// Casts to the underlying number, so GPS, SATELLITE and RPPT_NUAV all give "0" and the
        /// base-station names give "1", the format RecordPlayPointType reads.
        /// </summary>
        public static string GetRecordPlayPointTypeStr(RECORD_PLAY_POINT_TYPE type)
        {
            return ((int)type).ToString();
        }

        public List<RECORD_PLAY_POINT_TYPE> RecordPlayPointType
        {
            get
            {
                // The default "0|1" gives both kinds. Entries that are not integers are skipped
                // and repeats dropped, so "1|1|x|0" gives [LBS, GPS] in that order. An empty
                // stored value gives an empty list, and any integer is taken, even one with no
                // named member.
                List<RECORD_PLAY_POINT_TYPE> list = new List<RECORD_PLAY_POINT_TYPE>();
                foreach (string item in Get("record_point_display_type", "0|1").Split('|'))
                {
                    int value;
                    if (int.TryParse(item, out value) && !list.Contains((RECORD_PLAY_POINT_TYPE)value))
                    {
                        list.Add((RECORD_PLAY_POINT_TYPE)value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// The order of the main window's left buttons; null until it was saved.
        /// </summary>
        public int[] LeftButtons
        {
            get
            {
                // An empty or missing value means nothing was saved and gives null. Otherwise the
                // value is comma-separated numbers: "3,1,2" gives {3, 1, 2}, and a non-numeric
                // entry reads as 0.
                string value = Get("leftButtons", "");
                if (value.Length == 0)
                {
                    return null;
                }
                return Array.ConvertAll(value.Split(','), ToInt);
            }
            // Both null and an empty array store "", so the getter then returns null, not an empty
            // array.
            set { Set("leftButtons", value == null ? "" : string.Join(",", Array.ConvertAll(value, i => i.ToString()))); }
        }

        /// <summary>
        /// Copies the dialog's strings into cu_config unchecked and writes nothing to disk, so
        /// writeConfigFile must follow to keep them. A null config throws NullReferenceException at
        /// the first field.
        /// </summary>
        public void saveSystemConfig(SystemConfig config)
        {
            SetIfGiven("localRecordPath", config.localRecordPath);
            SetIfGiven("capturePath", config.capturePath);
            SetIfGiven("downFileSavePath", config.downFileSavePath);
            SetIfGiven("mediaTransferOpt", config.mediaTransferOpt);
            SetIfGiven("figQuality", config.figQuality);
            SetIfGiven("chatMaxFileSize", config.chatMaxFileSize);
            SetIfGiven("chatMaxFileTransferRate", config.chatMaxFileTransferRate);
            SetIfGiven("dataDialogType", config.dataDialogType);
            SetIfGiven("dialogMaxDelay", config.dialogMaxDelay);
            SetIfGiven("dialogMinDelay", config.dialogMinDelay);
            SetIfGiven("dialogSmoothVsDelay", config.dialogSmoothVsDelay);
            SetIfGiven("dialogStatisticInfoShow", config.dialogStatisticInfoShow);
            SetIfGiven("fileFormat", config.fileFormat);
            SetIfGiven("handleInvitationJoinConf", config.handleInvitationJoinConf);
            SetIfGiven("isScreenFilled", config.isScreenFilled);
            SetIfGiven("language", config.language);
            SetIfGiven("lockScreenPsw", config.lockScreenPsw);
            SetIfGiven("manualRemoteRecordTime", config.manualRemoteRecordTime);
            SetIfGiven("mapBDOfflineUrl", config.mapBDOfflineUrl);
            SetIfGiven("mapFilePath", config.mapFilePath);
            SetIfGiven("mapOSMOfflineUrl", config.mapOSMOfflineUrl);
            SetIfGiven("mapIcon", config.mapIcon);
            SetIfGiven("mapIsShowGeneralInfo", config.mapIsShowGeneralInfo);
            SetIfGiven("mapIsShowGpsInMap", config.mapIsShowGpsInMap);
            SetIfGiven("msgAlwaysHint", config.msgAlwaysHint);
            SetIfGiven("msgShowTime", config.msgShowTime);
            SetIfGiven("puOpendialog", config.puOpendialog);
            SetIfGiven("puRetry", config.puRetry);
            SetIfGiven("puRetryInterval", config.puRetryInterval);
            SetIfGiven("puRetryTimes", config.puRetryTimes);
            SetIfGiven("restoreMultipleGroupListenStatus", config.restoreMultipleGroupListenStatus);
            SetIfGiven("saveCaptureToDefaultPath", config.saveCaptureToDefaultPath);
            SetIfGiven("saveLastAsDefaultCapturePath", config.saveLastAsDefaultCapturePath);
            SetIfGiven("sendVoiceClip", config.sendVoiceClip);
            SetIfGiven("serverRetry", config.serverRetry);
            SetIfGiven("serverRetryInterval", config.serverRetryInterval);
            SetIfGiven("serverRetryTimes", config.serverRetryTimes);
            SetIfGiven("serverTimeOutSec", config.serverTimeOutSec);
            SetIfGiven("showInstantGps", config.showInstantGps);
            SetIfGiven("singleRecordTime", config.singleRecordTime);
            SetIfGiven("sortDeviceListInterval", config.sortDeviceListInterval);
            SetIfGiven("speakVolume", config.speakVolume);
            SetIfGiven("startupLatitude", config.startupLatitude);
            SetIfGiven("startupLongitude", config.startupLongitude);
            SetIfGiven("szConfEndSpeak", config.szConfEndSpeak);
            SetIfGiven("szConfStartSpeakFailed", config.szConfStartSpeakFailed);
            SetIfGiven("szConfStartSpeakOK", config.szConfStartSpeakOK);
            SetIfGiven("szNewIMMessage", config.szNewIMMessage);
            SetIfGiven("szServerDisconnectSound", config.szServerDisconnectSound);
            SetIfGiven("szHintPuOnline", config.szHintPuOnline);
            SetIfGiven("szHintPuOffline", config.szHintPuOffline);
            SetIfGiven("szHintServerDisConnect", config.szHintServerDisConnect);
            SetIfGiven("szHintUserLogin", config.szHintUserLogin);
            SetIfGiven("szHintUserLogout", config.szHintUserLogout);
            SetIfGiven("szNodeBlinkTime", config.szNodeBlinkTime);
            SetIfGiven("szServerDisInterval", config.szServerDisInterval);
            SetIfGiven("voiceClipMaxTime", config.voiceClipMaxTime);
            SetIfGiven("autoBeginRecord", config.autoBeginRecord);
            SetIfGiven("autoRun", config.autoRun);
            SetIfGiven("mapType", config.mapType);
            SetIfGiven("defaultRotateAngle", config.defaultRotateAngle);
            SetIfGiven("record_point_display_type", config.record_point_display_type);
            SetIfGiven("msgShowMode", config.msgShowMode);
        }

        /// <summary>
        /// Stores through the integer properties; like the other setters, this changes only memory.
        /// </summary>
        public void saveEventConfig(int eventFileSaveDayCnt, int eventMsgBoxAppearSecond, int eventCmsLogDayCount)
        {
            EventFileSaveDayCnt = eventFileSaveDayCnt;
            EventMsgBoxAppearSecond = eventMsgBoxAppearSecond;
            EventCmsLogDayCount = eventCmsLogDayCount;
        }
        #endregion

        #region login history
        /// <summary>
        /// One entry per remembered server, in the same order in all five lists; the users of a server
        /// are joined with '&'.
        /// </summary>
        public ArrayList ServerIp { get { return m_serverIp; } }
        public ArrayList ServerPort { get { return m_serverPort; } }
        public ArrayList ServerUserName { get { return m_serverUserName; } }
        public ArrayList ServerPassword { get { return m_serverPassword; } }
        public ArrayList ServerRememberPassword { get { return m_serverRememberPassword; } }

        /// <summary>
        /// Splits the login value on '|', so "a|b" gives two entries. An empty or missing value
        /// gives a list with one "" entry, not an empty list.
        /// </summary>
        private ArrayList LoginList(string key)
        {
            return new ArrayList(Get(SECTION_LOGIN, key, "").Split('|'));
        }

        /// <summary>
        /// Reads the section from the file again before rebuilding the lists, so login changes not
        /// yet written are discarded.
        /// </summary>
        public void loadLoginConfig()
        {
            m_sections[SECTION_LOGIN] = IniFileAdapter.GetIniSection(SECTION_LOGIN, m_file);
            m_serverIp = LoginList("serverIp");
            m_serverPort = LoginList("serverPort");
            m_serverUserName = LoginList("serverUserName");
            m_serverPassword = LoginList("serverPassword");
            m_serverRememberPassword = LoginList("serverRememberPassword");
        }

        /// <summary>
        /// The remembered servers and users as UserLoginInfoMapping joins them ('|' between servers).
        /// </summary>
        public void saveLoginConfig(string servers, string ports, string users, string passwords, string isRemember, string autoLogin)
        {
            // Each argument must be non-null, since each is split right below. The lists line up
            // by index, so entry i of every list describes server i only when all five strings
            // have the same number of '|' fields.
            Dictionary<string, string> login = m_sections[SECTION_LOGIN];
            login["serverIp"] = servers;
            login["serverPort"] = ports;
            login["serverUserName"] = users;
            login["serverPassword"] = passwords;
            login["serverRememberPassword"] = isRemember;
            // autoLogin goes to cu_config through Set, where AutoLoginString reads it.
            Set("autoLogin", autoLogin);
            // Rebuilds the lists as new objects from the strings just stored; nothing is written
            // to disk here.
            m_serverIp = LoginList("serverIp");
            m_serverPort = LoginList("serverPort");
            m_serverUserName = LoginList("serverUserName");
            m_serverPassword = LoginList("serverPassword");
            m_serverRememberPassword = LoginList("serverRememberPassword");
        }

        /// <summary>
        /// Empties the five login values and turns autoLogin off, then writes the file at once.
        /// writeConfigFile writes every section, so unsaved changes elsewhere are stored too.
        /// Afterwards each server list holds one "" entry.
        /// </summary>
        public void clearLoginHistory()
        {
            saveLoginConfig("", "", "", "", "", "False");
            writeConfigFile();
        }
        #endregion

        #region alarms
        /// <summary>
        /// The reaction of each alarm kind (bits: flicker the device, play the tone, flicker the map,
        /// list it, show a message), in the order of AlarmEventModeConfig, one for each kind (the
        /// settings page indexes it by kind); a kind not saved has none (0), as saving writes it.
        /// </summary>
        public ArrayList AlarmModeList
        {
            get { return m_alarmModeList; }
        }

        /// <summary>
        /// Rebuilds the list from the in-memory section, one int per key in ALARM_MODE_KEYS order.
        /// A missing or unreadable value gives 0, and "3.0" gives 3. The list is replaced, so
        /// earlier references keep the old values.
        /// </summary>
        public void GetAlarmModeList()
        {
            ArrayList list = new ArrayList();
            foreach (string key in ALARM_MODE_KEYS)
            {
                list.Add(ToInt(Get(SECTION_ALARM_MODE, key, "0")));
            }
            m_alarmModeList = list;
        }

        public void saveAlarmEventModeConfig(AlarmEventModeConfig config)
        {
            // values[i] must be the kind named by ALARM_MODE_KEYS[i], since the loop indexes both
            // arrays with the same i; an array longer than the keys throws
            // IndexOutOfRangeException.
            Dictionary<string, string> section = m_sections[SECTION_ALARM_MODE];
            string[] values = { config.amDiskError, config.amFace, config.amVideoLost, config.amVideoMd, config.amVideoOcclusion, config.amAlertIn, config.amPeriod, config.amPuOnline, config.amPuOffline, config.amLowTemperature, config.amHighTemperature, config.amSlowSpeed, config.amOverSpeed, config.amInToRegion, config.amOutRegion, config.amLowVoltage, config.amHighVoltage, config.amDeviceStill, config.amDeviceInverted, config.amRemBattery, config.amDisassemble, config.amLowPower, config.amIntoRoute, config.amOutRoute, config.amNruOnline, config.amNruOffline, config.amUserLogin, config.amUserLogout };
            for (int i = 0; i < values.Length; i++)
            {
                // A null field is stored as "0", so every kind is rewritten on each call, not just
                // the filled ones.
                section[ALARM_MODE_KEYS[i]] = values[i] ?? "0";
            }
            if (config.amAudioFilePath != null)
            {
                section["amAudioFilePath"] = config.amAudioFilePath;
            }
            // Refreshes AlarmModeList from the section just changed; the change stays in memory
            // until writeConfigFile.
            GetAlarmModeList();
        }

        public void saveAlarmEventAudioConfig(AlarmEventAudioConfig config)
        {
            Dictionary<string, string> section = m_sections[SECTION_ALARM_AUDIO];
            // Entries follow ALARM_MODE_KEYS order, so the tone of kind i lands in key "audio" +
            // i, e.g. audio_Face in audio1.
            string[] values = { config.audio_DiskError, config.audio_Face, config.audio_VideoLost, config.audio_VideoMd, config.audio_VideoOcclusion, config.audio_AlertIn, config.audio_Period, config.audio_PuOnline, config.audio_PuOffline, config.audio_LowTemperature, config.audio_HighTemperature, config.audio_SlowSpeed, config.audio_OverSpeed, config.audio_InToRegion, config.audio_OutRegion, config.audio_LowVoltage, config.audio_HighVoltage, config.audio_DeviceStill, config.audio_DeviceInverted, config.audio_RemBattery, config.audio_Disassemble, config.audio_LowPower, config.audio_IntoRoute, config.audio_OutRoute, config.audio_NruOnline, config.audio_NruOffline, config.audio_UserLogin, config.audio_UserLogout };
            for (int i = 0; i < values.Length; i++)
            {
                // A null tone is stored as "", which getAlarmEventAudioPathValue returns just like
                // a missing key. No list needs refreshing, because the audio getters read the
                // section directly.
                section["audio" + i] = values[i] ?? "";
            }
        }

        /// <summary>
        /// The tone file of each alarm kind ("" for a kind given none).
        /// </summary>
        public ArrayList GetAlarmEventAudioList()
        {
            // One entry per alarm kind (28) in ALARM_MODE_KEYS order, so index i matches
            // AlarmModeList[i].
            ArrayList list = new ArrayList();
            for (int i = 0; i < ALARM_MODE_KEYS.Length; i++)
            {
                list.Add(getAlarmEventAudioPathValue(i));
            }
            return list;
        }

        /// <summary>
        /// Reads the audio key from memory; an index outside 0 to 27 finds no key and gives "".
        /// </summary>
        public string getAlarmEventAudioPathValue(int index)
        {
            return Get(SECTION_ALARM_AUDIO, "audio" + index, "");
        }
        #endregion

        #region plug-ins
        /// <summary>
        /// Adds or overwrites only the given entries, so names not in the dictionary keep their
        /// values; the change stays in memory until writeConfigFile.
        /// </summary>
        public void saveClientPlugVisibleConfig(Dictionary<string, string> plugVisible)
        {
            foreach (KeyValuePair<string, string> item in plugVisible)
            {
                m_sections[SECTION_PLUG_VISIBLE][item.Key] = item.Value;
            }
        }

        /// <summary>
        /// Reads again the stored visibility of the named plug-ins.
        /// </summary>
        public void loadClientPlugVisibleConfig(ArrayList plugNames)
        {
            // Reads from the file, not from memory. Only names found there overwrite the in-memory
            // value: a name absent from the file keeps whatever was set since, and names not in
            // plugNames are left alone.
            Dictionary<string, string> stored = IniFileAdapter.GetIniSection(SECTION_PLUG_VISIBLE, m_file);
            foreach (object name in plugNames)
            {
                string value;
                if (stored.TryGetValue(name.ToString(), out value))
                {
                    m_sections[SECTION_PLUG_VISIBLE][name.ToString()] = value;
                }
            }
        }

        public bool getClientPlugVisibleValue(string plugName)
        {
            // A plug-in with no entry, or with text that is neither a bool nor "1", counts as
            // hidden.
            return ToBool(Get(SECTION_PLUG_VISIBLE, plugName, "False"));
        }
        #endregion

        /// <summary>
        /// Stores every setting in config.ini.
        /// </summary>
        public void writeConfigFile()
        {
            // Writes the in-memory sections one by one through IniFileAdapter.WriteIniSection. The
            // dictionary holds exactly the five sections loaded in the constructor, since the
            // other methods only replace or change entries under those names.
            foreach (KeyValuePair<string, Dictionary<string, string>> section in m_sections)
            {
                IniFileAdapter.WriteIniSection(section.Key, section.Value, m_file);
            }
        }
    }
}
