/*
 * Gives the manager's pages names for numbers from the SDK, the command library and the alarm and
 * search classes. Most are enum members or int constants equal to a library value, with a few
 * literal numbers where no library value is used. Several names in different types share one
 * value, so a value from one group can be compared with the matching name in another. A helper
 * turns a storage index into a default name, and a small class shows a key and value in a combo
 * box.
 */
using SelraRix;
using SUB = SelraRix.BVSDKAdapter.GARNEMEX_SUBMETHOD;
using EVT = SelraRix.BVSDKAdapter.GARNEMEX_EVENT_TYPE;
using NRU = spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod;
using CmdMsg = SelraRix.NetCmdSend_SDK.CommandMsg;

namespace SmartEyeManager
{
    // The names the manager's pages give to SDK numbers and to the command kinds they hand to
    // NetworkCmdSend. Each stands for the library's or the SDK's own value where there is one.
    // A send function fails when it returns NETWORK_CMD_DONE_FAILED or a negative number;
    // a command is done when a result carries the same commandType, commandOper and commandData.

    public static class GARNEMEXDef
    {
        /// <summary>
        /// Literal result codes: 0 for success and -1 for a format error.
        /// </summary>
        public enum em_GARNEMEX_Result { BVC_OK = 0, BVC_ERR_FORMAT = -1 }
    }

    /// <summary>
    /// Both are negative, so by the failure rule above either one counts as a failed send.
    /// </summary>
    public enum BVSDK_RET { BVSDK_RET_Failed = -1, BVSDK_RET_TimeOut = -2 }

    /// <summary>
    /// Same numbers as CmdMsg's done codes, so a send result cast to this enum compares directly
    /// with them.
    /// </summary>
    public enum CommandResult { COMMAND_RET_SUCCESS = CmdMsg.NETWORK_CMD_DONE_OK, COMMAND_RET_FAILURE = CmdMsg.NETWORK_CMD_DONE_FAILED }

    public static class NetworkProtocolProcess
    {
        /// <summary>
        /// NOT_END shares DONE_OK's value and REMOVE_COMMAND shares DONE_FAILED's, so (int)NOT_END
        /// equals (int)CommandResult.COMMAND_RET_SUCCESS.
        /// </summary>
        public enum SendCommandIitrReturen { NOT_END = CmdMsg.NETWORK_CMD_DONE_OK, REMOVE_COMMAND = CmdMsg.NETWORK_CMD_DONE_FAILED }
    }

    /// <summary>
    /// ERR_SUCCESS is a literal 0; ERR_NODE_NOT_EXIST is the SDK's object-not-found result.
    /// </summary>
    public enum NetCmdUserErrCode { ERR_SUCCESS = 0, ERR_NODE_NOT_EXIST = BVSDKAdapter.GARNEMEX_RESULT_E.AAA_OBJECTNOTFOUND }

    /// <summary>The kinds of the results InterfaceAdapter.queryResultFailed sorts (sub-methods).</summary>
    public enum CODE_MAJOR_STREAM
    {
        /// <summary>
        /// Several members share a value: CODE_MAJOR_PU and CODE_CM_PU_BASE are both PU_DEVICEINFO,
        /// so a switch cannot list both as cases and Enum.ToString may return either name.
        /// </summary>
        CODE_MAJOR_PU = SUB.PU_DEVICEINFO, CODE_MAJOR_GETPULIST_RESULT = SUB.PU_LIST, CODE_GETGPS_DATA = SUB.PU_GPSDATA,
        CODE_MAJOR_GROUP = SUB.USER_GROUPLIST, CODE_MAJOR_GROUP_INFO_CHANGE = SUB.USER_GROUPINFO, CODE_MAJOR_GETUSRLIST_RESULT = SUB.USER_USERLIST,
        CODE_MAJOR_USR_INFO_CHANGE = SUB.USER_USERINFO, CODE_MAJOR_USR_LIST_ONLINE = SUB.USER_ONLINE, CODE_MAJOR_USER_ONLINE_INFO = SUB.USER_ONLINEINFO,
        /// <summary>
        /// The hex members in this enum are literals, not SDK sub-methods.
        /// </summary>
        CODE_QUERY_SEARCH_RESULT_LIST = GARNEMEX_SXFileEx.GARNEMEX_SXFILEEX_SEARCH, CODE_QUERY_SEARCH_RESULT = 0x7001,
        CODE_MAJOR_PUCONFIG_BASEINFO = SUB.PU_ENCODERCHANNEL, CODE_CM_PU_BASE = SUB.PU_DEVICEINFO, CODE_CM_DECODERCFG_BASE = 0x7004, CODE_RM_BASE_BEGIN = (int)NRU.GARNEMEX_SUBMETHOD_NRU_LIST,
        /// <summary>
        /// CODE_RM_BASE_BEGIN and CODE_RM_SCHEDULE take NRU sub-methods cast to int;
        /// CODE_RM_SCHEDULE equals GARNEMEX_CMD_TYPE.CMD_TYPE_NRU_GetSchedule.
        /// </summary>
        CODE_RM_SCHEDULE = (int)NRU.GARNEMEX_SUBMETHOD_NRU_SCHEDULE_GET, CODE_RPG_OPERATOR_MAJOR_INFO = SUB.PU_GROUPINFO, CODE_VTDUCFG_BASE = 0x7008,
    }

    /// <summary>The user and group edits InterfaceAdapter.userControlResult/groupControlResult sort.</summary>
    public enum CODE_MINOR_STREAM
    {
        /// <summary>
        /// The first five are the SDK's user and group edit sub-methods; CODE_MINOR_GROUP_ADD
        /// equals NetCommandType.USER_GROUP_ADD.
        /// </summary>
        CODE_MINOR_GROUP_ADD = SUB.USER_ADDGROUP, CODE_MINOR_GROUP_MODIFY = SUB.USER_MODGROUP, CODE_MINOR_GROUP_DEL = SUB.USER_DELGROUP,
        CODE_MINOR_USR_ADD = SUB.USER_ADDUSER, CODE_MINOR_USR_INFO_MODIFY = SUB.USER_MODUSER,
        /// <summary>
        /// These three are literals with no SDK sub-method behind them.
        /// </summary>
        CODE_MINOR_GROUP_INFO_MODIFT = 0x7101, CODE_MINOR_GROUP_PU_GROUP_MODIFY = 0x7102, CODE_MINOR_USR_PU_GROUP_MODIFY = 0x7103,
    }

    public static class NetCommandType
    {
        /// <summary>
        /// Int constants, usable where an int command type is compared without a cast;
        /// USER_GROUP_DELETE has CODE_MINOR_GROUP_DEL's value.
        /// </summary>
        public const int USER_GROUP_ADD = SUB.USER_ADDGROUP, USER_GROUP_DELETE = SUB.USER_DELGROUP, USER_USER_DELETE = SUB.USER_DELUSER;
        /// <summary>
        /// USER_GROUP_QUERY equals CODE_MAJOR_GROUP_INFO_CHANGE and USER_USER_QUERY equals
        /// CODE_MAJOR_USR_INFO_CHANGE.
        /// </summary>
        public const int USER_GROUP_QUERY = SUB.USER_GROUPINFO, USER_USER_QUERY = SUB.USER_USERINFO;
    }

    public static class NetCommandOpType
    {
        /// <summary>The operation InterfaceAdapter gives the results of user and group edits.</summary>
        public const int DO_REQUEST = -1;
    }

    /// <summary>
    /// CMD_TYPE_PU_DELETE and NETCOMMAND_TYPE.DELETE_DEVICE below are the same PU_DELETE number.
    /// </summary>
    public enum NetCmdType { CMD_TYPE_PU_REBOOT = SUB.PU_REBOOT, CMD_TYPE_PU_DELETE = SUB.PU_DELETE }

    public enum NETCOMMAND_TYPE { DELETE_DEVICE = SUB.PU_DELETE }

    /// <summary>
    /// Only the literal 0 is named.
    /// </summary>
    public enum NETCOMMAND_DIRECTION { NETCOMMAND_DIR_UNKNOWN = 0 }

    public enum GARNEMEX_CMD_TYPE { CMD_TYPE_NRU_GetSchedule = (int)NRU.GARNEMEX_SUBMETHOD_NRU_SCHEDULE_GET, CMD_TYPE_NRU_GetScheduleList = (int)NRU.GARNEMEX_SUBMETHOD_NRU_SCHEDULE_LIST }

    public static class BVSDK
    {
        /// <summary>
        /// SDK_OPER_GET and PU_ATTRIBUTE_OPER_TYPE.ATTR_OPER_GET are both SUB.GET, so either
        /// compares equal with the same operation value.
        /// </summary>
        public const int SDK_OPER_GET = SUB.GET;
    }

    public enum NetworkMessageType { NETMSG_CONFIG_PU_DEVICE_TIME = SUB.PU_DEVICETIME }

    public enum PU_ATTRIBUTE_OPER_TYPE { ATTR_OPER_GET = SUB.GET }

    public static class CuCfg
    {
        /// <summary>
        /// CONF_SEARCH is the same file search number as
        /// CODE_MAJOR_STREAM.CODE_QUERY_SEARCH_RESULT_LIST; DEVICE_INFO below is a literal 1.
        /// </summary>
        public enum GARNEMEX_COMMAND_TYPE { CONF_SEARCH = GARNEMEX_SXFileEx.GARNEMEX_SXFILEEX_SEARCH }
        public enum GARNEMEX_SEARCH_CMD { DEVICE_INFO = 1 }
    }

    /// <summary>
    /// A literal command number with no SDK counterpart.
    /// </summary>
    public enum BSCP_CommandType { D_BSCP_SETDECODERCHANNELINFO = 0x7301 }

    /// <summary>Event source codes (GARNEMEX_Event_Source.iEventType).</summary>
    public enum EVENT_TYPE { EVENT_PU_BASE = EVT.VIDEOLOST, EVENT_PU_END = 0x1FFF, ET_PU_LOGININ = EVT.PUONLINE, ET_PU_LOGOUT = EVT.PUOFFLINE }

    /// <summary>
    /// ET_UserLogin and CuToSender's BVC_EVENT_TYPE_CMU_USERLOGIN are both EVT.USERLOGIN, and
    /// likewise for logout, so the two enums convert into each other through int.
    /// </summary>
    public enum BVCUMS_AlarmType { ET_UserLogin = EVT.USERLOGIN, ET_UserLogout = EVT.USERLOGOUT }

    public static class CuToSender
    {
        public enum EM_EVENT_TYPE { BVC_EVENT_TYPE_CMU_USERLOGIN = EVT.USERLOGIN, BVC_EVENT_TYPE_CMU_USERLOGOUT = EVT.USERLOGOUT }
    }

    public enum GARNEMEX_KICKOUT_REASON
    {
        /// <summary>
        /// Each reason takes the matching-named SDK kick-out constant, so a reason number from the
        /// SDK casts straight to this enum.
        /// </summary>
        CUKICKOUT_REASON_NORMAL = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_NORMAL, CUKICKOUT_REASON_OVERLOAD = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_OVERLOAD,
        CUKICKOUT_REASON_DELUSER = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_DELUSER, CUKICKOUT_REASON_KICKOUT = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_KICKOUT,
        CUKICKOUT_REASON_UNWELL = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_UNWELL, CUKICKOUT_REASON_RELOGIN = BVSDKAdapter.GARNEMEX_UCFG_KICKOUT_REASON_RELOGIN,
    }

    /// <summary>The manual device search's notices, as SearchPuListManual numbers them.</summary>
    public enum SchManualSearchNotify
    {
        /// <summary>
        /// Each notice equals SearchPuListManual's own code, so that class's notify value casts
        /// directly to this enum.
        /// </summary>
        SCH_PU_MANUAL_BEGINSEARCH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN,
        SCH_PU_MANUAL_FINISHONCE = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH,
        SCH_PU_MANUAL_FINISHSEARCH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_ALLFINISH,
        SCH_PU_MANUAL_DETERMINESUPPORT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_SUPPORT,
        SCH_PU_MANUAL_DETERMINEUNSUPPRT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_UNSUPPORT,
        SCH_PU_MANUAL_TIMEOUT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_TIMEOUT,
        SCH_PU_MANUAL_UAFINISH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_KEYWORD_FINISH,
    }

    /// <summary>The device list search's notices, as CuSearchPUList numbers them.</summary>
    public enum SrchPuList_Notify
    {
        /// <summary>
        /// These come from CuSearchPUList, not SearchPuListManual, so compare them only with that
        /// class's notices.
        /// </summary>
        BEGIN_SEARCH = CuSearchPUList.SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN,
        FINISH_SEARCH = CuSearchPUList.SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH,
    }

    /// <summary>
    /// TYPE_QUERY_PU_LOGIN_LOG equals SearchType.E_GARNEMEX_SEARCH_TYPE_PU_LOGIN_LOG.
    /// </summary>
    public enum SEARCH_TYPE { TYPE_QUERY_PU_LOGIN_LOG = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_LOG_PU_LOGIN }

    public enum SearchType
    {
        E_GARNEMEX_SEARCH_TYPE_CU_LOGIN_LOG = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_LOG_CU_LOGIN,
        E_GARNEMEX_SEARCH_TYPE_PU_LOGIN_LOG = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_LOG_PU_LOGIN,
        E_GARNEMEX_SEARCH_TYPE_OPERATE_LOG = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_LOG_OPERATE,
        E_GARNEMEX_SEARCH_TYPE_DIALOG_LOG = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_LOG_DIALOG,
    }

    public static class GARNEMEX_BOOL
    {
        /// <summary>
        /// Literal 0 and 1, for comparing int flags as false and true.
        /// </summary>
        public const int GARNEMEX_FALSE = 0, GARNEMEX_TRUE = 1;
    }

    /// <summary>
    /// Same two values as GARNEMEX_Type's online constants, here as an enum.
    /// </summary>
    public enum GARNEMEX_PU_ONLINESTATUS_TYPE { GARNEMEX_PU_ONLINESTATUS_OFF = BVSDKAdapter.GARNEMEX_ONLINE_STATUS_OFFLINE, GARNEMEX_PU_ONLINESTATUS_ON = BVSDKAdapter.GARNEMEX_ONLINE_STATUS_ONLINE }

    /// <summary>Online states and data channel protocols of a decoder (ints).</summary>
    public static class GARNEMEX_Type
    {
        public const int GARNEMEX_ONLINE_STATUS_OFFLINE = BVSDKAdapter.GARNEMEX_ONLINE_STATUS_OFFLINE, GARNEMEX_ONLINE_STATUS_ONLINE = BVSDKAdapter.GARNEMEX_ONLINE_STATUS_ONLINE;
        /// <summary>
        /// GARNEMEX_RTPMODE_PROTO_BVSDK is the same number as DeviceProtocolType.SmartEye, and the
        /// ONVIF and HIK constants match too, so a dataChannelType written by
        /// FormDecoderDataChanInfo compares equal with them.
        /// </summary>
        public const int GARNEMEX_RTPMODE_PROTO_ONVIF = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_ONVIF, GARNEMEX_RTPMODE_PROTO_BVSDK = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_SELRARIX;
        public const int GARNEMEX_RTPMODE_PROTO_HIK = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_HIK;
    }

    public enum DeviceProtocolType
    {
        /// <summary>
        /// FormDecoderDataChanInfo maps each member to a fixed protocol list position and stores
        /// the member's value in dataChannelType.
        /// </summary>
        ONVIF = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_ONVIF, SmartEye = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_SELRARIX, HIK_PROTOCOL = BVSDKAdapter.GARNEMEX_IPC_NET_PROTO_TYPE_HIK,
    }

    public enum EBS_DISPLAY_INTF
    {
        /// <summary>
        /// Each display interface is the SDK's GARNEMEX_DISPLAY_FORMANT member of the same name.
        /// </summary>
        EDISPINTF_BNC = BVSDKAdapter.GARNEMEX_DISPLAY_FORMANT.BNC, EDISPINTF_DVI = BVSDKAdapter.GARNEMEX_DISPLAY_FORMANT.DVI, EDISPINTF_VGA = BVSDKAdapter.GARNEMEX_DISPLAY_FORMANT.VGA,
        EDISPINTF_HDMI = BVSDKAdapter.GARNEMEX_DISPLAY_FORMANT.HDMI, EDISPINTF_YPBPR = BVSDKAdapter.GARNEMEX_DISPLAY_FORMANT.YPbPr,
    }

    /// <summary>How a video input is connected (iChannelConnectType), in GARNEMEX_CHANNEL_DEV_CONNECT's order.</summary>
    public enum ConnectType { UNKNOW = 0, ANALOG, HDMI, IPC, CMOS, SDI, USB, AHD }

    /// <summary>
    /// The last quality level equals the SDK's GARNEMEX_VIDEO_QUALITY_COUNT, so levels run from 1
    /// to that count with no level 0.
    /// </summary>
    public static class ConstDef
    {
        /// <summary>The six image quality levels of a video encoder.</summary>
        public enum videoAvQualityLevel { ConstVideoQuality_First = 1, ConstVideoQuality_Sixth = BVSDKAdapter.GARNEMEX_VIDEO_QUALITY_COUNT }
    }

    /// <summary>
    /// Implicit values: storage 0, transfer 1, unknown 2.
    /// </summary>
    public enum GARNEMEX_PUCfg_EncoderStreamType { GARNEMEX_PUCFG_ENCODERSTREAM_STORAGE = 0, GARNEMEX_PUCFG_ENCODERSTREAM_TRANSFER, GARNEMEX_PUCFG_ENCODERSTREAM_UNKNOWN }

    public enum GARNEMEX_PuCfg_VideoRateControlType
    {
        GARNEMEX_PUCFG_VIDEORATECONTROL_CBR = BVSDKAdapter.GARNEMEX_RATECONTROL.GARNEMEX_RATECONTROL_CBR, GARNEMEX_PUCFG_VIDEORATECONTROL_VBR = BVSDKAdapter.GARNEMEX_RATECONTROL.GARNEMEX_RATECONTROL_VBR,
        /// <summary>
        /// GARNEMEX_PUCFG_VIDEORATECONTROL_NUM is a literal 4, not an SDK value, beside the three
        /// named rate controls.
        /// </summary>
        GARNEMEX_PUCFG_VIDEORATECONTROL_CVBR = BVSDKAdapter.GARNEMEX_RATECONTROL.GARNEMEX_RATECONTROL_CVBR, GARNEMEX_PUCFG_VIDEORATECONTROL_NUM = 4,
    }

    // The sizes of GARNEMEX_PUCFG_EncoderParam's and GARNEMEX_PUCFG_AudioEncoderParam's tables (their SizeConst).
    public enum GARNEMEX_PuCfg_VideoCodecType { GARNEMEX_PUCFG_VIDEOCODEC_NUM = 4 }
    /// <summary>
    /// Like the others in this group these are literals, so they do not follow any change in the
    /// SDK's tables.
    /// </summary>
    public enum GARNEMEX_PUCfg_VideoImageSizeType { GARNEMEX_PUCFG_VIDEOIMAGESIZE_NUM = 8 }
    public enum GARNEMEX_PuCfg_VideoKbpsQualityLevel { GARNEMEX_PUCFG_VIDEOKBPS_QUALITYLEVELNUM = 6 }
    public enum GARNEMEX_PuCfg_AudioCodecType { GARNEMEX_PUCFG_AUDIOCODEC_NUM = 4 }
    public enum GARNEMEX_PuCfg_AudioChannelCountType { GARNEMEX_PUCFG_AUDIOCHNCOUNT_NUM = 3 }
    public enum GARNEMEX_PuCfg_AudioBitPerSampleType { GARNEMEX_PUCFG_AUDIOBITSPERSAMPLE_NUM = 3 }
    public enum GARNEMEX_PuCfg_AudioSamplesType { GARNEMEX_PUCFG_AUDIOSAMPLES_NUM = 8 }
    public enum GARNEMEX_PuCfg_AudioBitRateType { GARNEMEX_PUCFG_AUDIOBITRATE_NUM = 8 }

    /// <summary>Codec ids of encoded streams (SAVCodec_ID).</summary>
    public enum GARNEMEX_STREAM_ID
    {
        GARNEMEX_STREAMID_VIDEO0 = BVSDKAdapter.SAVCodec_ID.FIRST_VIDEO, GARNEMEX_STREAMID_H264 = BVSDKAdapter.SAVCodec_ID.H264, GARNEMEX_STREAMID_MJPEG = BVSDKAdapter.SAVCodec_ID.MJPEG,
        /// <summary>
        /// GARNEMEX_STREAMID_HEVCGPSTEXTIVSEI is derived as one past the SDK's HEVC id, not read
        /// from the SDK.
        /// </summary>
        GARNEMEX_STREAMID_HEVCIFRAME = BVSDKAdapter.SAVCodec_ID.HEVC, GARNEMEX_STREAMID_HEVCGPSTEXTIVSEI = BVSDKAdapter.SAVCodec_ID.HEVC + 1,
        GARNEMEX_STREAMID_AUDIO0 = BVSDKAdapter.SAVCodec_ID.FIRST_AUDIO, GARNEMEX_STREAMID_G726 = BVSDKAdapter.SAVCodec_ID.G726, GARNEMEX_STREAMID_AAC = BVSDKAdapter.SAVCodec_ID.AAC,
        GARNEMEX_STREAMID_G711A = BVSDKAdapter.SAVCodec_ID.G711A,
    }

    /// <summary>What an encoder overlays on the picture (bits of iOverlay, as the snapshot overlay's).</summary>
    public enum GARNEMEX_OverlayFlag
    {
        GARNEMEX_OVERLAY_SHOW_TIME = BVSDKAdapter.GARNEMEX_PUCFG_SNAPSHOTPARAM_OVERLAY.TIME, GARNEMEX_OVERLAY_SHOW_TEXT = BVSDKAdapter.GARNEMEX_PUCFG_SNAPSHOTPARAM_OVERLAY.TEXT,
        GARNEMEX_OVERLAY_SHOW_GPS = BVSDKAdapter.GARNEMEX_PUCFG_SNAPSHOTPARAM_OVERLAY.GPS, GARNEMEX_OVERLAY_SHOW_ALARM = BVSDKAdapter.GARNEMEX_PUCFG_SNAPSHOTPARAM_OVERLAY.ALARM,
        /// <summary>
        /// The channel name flag is a literal 0x10, a single bit, while the other four come from
        /// the snapshot overlay flags.
        /// </summary>
        GARNEMEX_OVERLAY_SHOW_CHNNL_NAME = 0x10,
    }

    /// <summary>The actions of a device's own link action (GARNEMEX_Event_Action.iAction, ints).</summary>
    public static class GARNEMEX_Event_Action_Type
    {
        public const int GARNEMEX_EVENT_ACTION_TYPE_FILE = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_PU_RECORD;
        public const int GARNEMEX_EVENT_ACTION_TYPE_ALERTOUT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_ALARM_OUT;
        public const int GARNEMEX_EVENT_ACTION_TYPE_SNAPSHOT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SNAPSHOT;
        public const int GARNEMEX_EVENT_ACTION_TYPE_PTZ = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_CTRL_PTZ;
        public const int GARNEMEX_EVENT_ACTION_TYPE_AUDIOOUT = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_AUDEO;
        public const int GARNEMEX_EVENT_ACTION_TYPE_SMS = (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_SMS;
        /// <summary>
        /// GOTO_ONLINE is a literal 0x100 with no GARNEMEX_Event_ActionType member behind it.
        /// </summary>
        public const int GARNEMEX_EVENT_ACTION_TYPE_GOTO_ONLINE = 0x100;
    }

    public static class GARNEMEX_Event_Action_AlertOut_Type
    {
        public const int GARNEMEX_EVENT_ACTION_ALERTOUT_OFF = 0, GARNEMEX_EVENT_ACTION_ALERTOUT_ON = 1;
    }

    /// <summary>The networks a device goes online through (bits, as GARNEMEX_PU_ONLINE_THROUGH).</summary>
    public static class GARNEMEX_LoginFlag_Type
    {
        public const int GARNEMEX_LOGIN_FLAG_ETHERNET = BVSDKAdapter.GARNEMEX_PU_ONLINE_THROUGH_ETHERNET;
        public const int GARNEMEX_LOGIN_FLAG_WIFI = BVSDKAdapter.GARNEMEX_PU_ONLINE_THROUGH_WIFI;
        public const int GARNEMEX_LOGIN_FLAG_RADIO = BVSDKAdapter.GARNEMEX_PU_ONLINE_THROUGH_RADIO;
    }

    /// <summary>The server linkage actions' kinds (AlarmAction.actionType).</summary>
    public enum GARNEMEX_Event_LinkAction_Type
    {
        /// <summary>
        /// Each kind equals the BVC_ACTION_TYPE constant of the same action: ACTION_PICTURE is
        /// GARNEMEX_ACTION_SNAPSHOT, ACTION_ALERT is GARNEMEX_ACTION_ALARMOUT, ACTION_POPVIDEO is
        /// GARNEMEX_ACTION_OPENDLG.
        /// </summary>
        ACTION_PU_RECORD = AlarmEventAction.AlarmAction.TYPE_RECORD, ACTION_ALERT = AlarmEventAction.AlarmAction.TYPE_ALARMOUT,
        ACTION_PICTURE = AlarmEventAction.AlarmAction.TYPE_SNAPSHOT, ACTION_RECORD = AlarmEventAction.AlarmAction.TYPE_EVT_RECORD,
        ACTION_POPVIDEO = AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG,
    }

    public static class BVC_ACTION_TYPE
    {
        /// <summary>
        /// Int forms of the AlarmAction types, covering more of them than
        /// GARNEMEX_Event_LinkAction_Type, such as PTZ, audio, SMS, email and message.
        /// </summary>
        public const int GARNEMEX_ACTION_PURECORD = AlarmEventAction.AlarmAction.TYPE_RECORD, GARNEMEX_ACTION_ALARMOUT = AlarmEventAction.AlarmAction.TYPE_ALARMOUT;
        public const int GARNEMEX_ACTION_SNAPSHOT = AlarmEventAction.AlarmAction.TYPE_SNAPSHOT, GARNEMEX_ACTION_PTZ = AlarmEventAction.AlarmAction.TYPE_PTZ;
        public const int GARNEMEX_ACTION_AUDIOOUT = AlarmEventAction.AlarmAction.TYPE_AUDIO_OUT, GARNEMEX_ACTION_SENDSMS = AlarmEventAction.AlarmAction.TYPE_SMS;
        public const int GARNEMEX_ACTION_SENDEMAIL = AlarmEventAction.AlarmAction.TYPE_EMAIL, GARNEMEX_ACTION_SHOWMSG = AlarmEventAction.AlarmAction.TYPE_SHOW_MSG;
        public const int GARNEMEX_ACTION_RECORD = AlarmEventAction.AlarmAction.TYPE_EVT_RECORD, GARNEMEX_ACTION_OPENDLG = AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG;
    }

    /// <summary>A GPS channel's number is its index after this base.</summary>
    public enum CHANNEL_TYPE { CHANNEL_TYPE_GPS = BVSDKAdapter.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS }

    /// <summary>Region kinds of a device's GPS regions (iRegionType): tracks are routes, circles and polygons are fences.</summary>
    public enum RegionType
    {
        /// <summary>
        /// Polygon and circle share BVREGION_TYPE_REGION, so a stored iRegionType cannot tell them
        /// apart and a switch on this enum can list only one of them.
        /// </summary>
        RegionTypeTrack = BVMapRegionType.BVREGION_TYPE_ROUTE, RegionTypePolygon = BVMapRegionType.BVREGION_TYPE_REGION, RegionTypeCircle = BVMapRegionType.BVREGION_TYPE_REGION,
    }

    /// <summary>
    /// Literal 1; no map library value is used.
    /// </summary>
    public enum mtMapFileType { mfRouteMap = 1 }

    /// <summary>Default names of a device's storage media.</summary>
    public static class PuStorage
    {
        /// <summary>Index is zero-based text: "0" gives "Storage1".</summary>
        public static string DefaultName(string index)
        {
            // int.Parse throws on null or non-numeric text; "2" gives "Storage3".
            return "Storage" + (int.Parse(index) + 1);
        }
    }

    /// <summary>A combo box item: its one-based key and the value it shows.</summary>
    public class ListItem
    {
        public int Key;
        public object Value;

        public ListItem(int key, object value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            // Convert.ToString returns an empty string for a null Value, so such an item shows
            // blank instead of throwing.
            return System.Convert.ToString(Value);
        }
    }
}
