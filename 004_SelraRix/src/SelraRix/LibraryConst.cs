namespace SelraRix
{
    // Constants the library's handlers compare SDK values with. Search types follow
    // BVSDKAdapter.GARNEMEX_SEARCH_TYPE, media directions the GARNEMEX_MEDIADIR bits, PTZ and lens
    // commands BVSDKAdapter.GARNEMEX_PTZ.COMMAND, result codes BVSDKAdapter's GARNEMEX_RESULT values.

    public enum EnumLen
    {
        GARNEMEX_LEN_32 = 32
    }

    /// <summary>
    /// Size of the text of an instant message (GARNEMEX_IM_Msg.stMsg).
    /// </summary>
    public enum EnumImMsgMaxLen
    {
        imMaxStringLengthSys = 512
    }

    /// <summary>
    /// What a protobuf search answered (Search_Response.stSearchInfo.iType).
    /// </summary>
    public enum EnumSearchType
    {
        GARNEMEX_SEARCH_FILE = 1,
        GARNEMEX_SEARCH_LOG = GARNEMEX_SEARCH_FILE, // answers whose records BVSearchResponse reads as files; 2 is the CU login log
        GARNEMEX_SEARCH_PU_CHANNEL = 6,
        GARNEMEX_SEARCH_EVENT_CMSSOURCE = 7,
        GARNEMEX_SEARCH_USRGROUP_DATA = 8,
        GARNEMEX_SEARCH_CACHED_IMMSG = 9,
        GARNEMEX_SEARCH_UA_DEVICE = 10
    }

    /// <summary>
    /// Search kinds of the log and event searches, numbered as BVSDKAdapter.GARNEMEX_SEARCH_TYPE.
    /// </summary>
    public enum GARNEMEX_SEARCH_TYPE
    {
        GARNEMEX_SEARCH_CU_LOGIN_LOG = 2,
        GARNEMEX_SEARCH_PU_LOGIN_LOG = 3,
        GARNEMEX_SEARCH_PULOGIN = GARNEMEX_SEARCH_PU_LOGIN_LOG,
        GARNEMEX_SEARCH_OPERATE_LOG = 4,
        GARNEMEX_SEARCH_DIALOG_LOG = 5,
        GARNEMEX_SEARCH_EVENT_PROCESSED = 7,
        GARNEMEX_SEARCH_TYPE_IMMSG = 9
    }

    public enum EnumCUServiceType
    {
        GARNEMEX_SERVICE_TYPE_QUERY = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_LIST
    }

    public enum EnumGARNEMEXQueryMethod
    {
        GARNEMEX_METHOD_PU_GET = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET
    }

    public class Def
    {
        /// <summary>
        /// Search types of the paged device and user-agent lists.
        /// </summary>
        public enum BV_SEARCH_TYPE
        {
            BV_SEARCH_TYPE_PULIST_V2 = 6,
            BV_SEARCH_TYPE_UALIST = 10
        }
    }

    /// <summary>
    /// Server events that carry a device or user agent coming online.
    /// </summary>
    public enum LVSPECIFICEVENT
    {
        GARNEMEX_Event_Pu_OnLine = 0x1005,
        GARNEMEX_Event_UA_TalkUp = 0x1010
    }

    public enum MEDIA_DIR
    {
        MEDIADIR_UPLOAD = 0x05,
        MEDIADIR_RECV = 0x02,
        MEDIADIR_RECVONLY = 0x0A,
        MEDIADIR_SENDRECV = 0x0F
    }

    /// <summary>
    /// Results of the FTP callbacks.
    /// </summary>
    public class Error
    {
        public const int S_OK = 0;
        public const int S_TRUE = 1;
        public const int E_INVALID = unchecked((int)0xFFFF0001);
        public const int E_SRV_NO_READY = unchecked((int)0xFFFF0018);
    }

    public enum ControlPTZCommand
    {
        GARNEMEX_PTZ_UP = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.UP,
        GARNEMEX_PTZ_DOWN = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.DOWN,
        GARNEMEX_PTZ_LEFT = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.LEFT,
        GARNEMEX_PTZ_RIGHT = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.RIGHT,
        GARNEMEX_PTZ_LEFT_UP = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.LEFTTOP,
        GARNEMEX_PTZ_RIGHT_UP = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.RIGHTTOP,
        GARNEMEX_PTZ_LEFT_DOWN = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.LEFTDOWN,
        GARNEMEX_PTZ_RIGHT_DOWN = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.RIGHTDOWN
    }

    public enum LensCommand
    {
        LENS_COMMAND_FOCUS_IN = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_INC,
        LENS_COMMAND_FOCUS_OUT = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_DEC,
        LENS_COMMAND_FOCUS_ADJ_INC = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_INC,
        LENS_COMMAND_FOCUS_ADJ_DEC = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_DEC,
        LENS_COMMAND_APERTURE_INC = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.APERTURE_INC,
        LENS_COMMAND_APERTURE_DEC = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.APERTURE_DEC
    }

    public class NetCmdSend_SDK
    {
        /// <summary>
        /// How a queued network command ended (NetworkCmdSend.sendDone).
        /// </summary>
        public enum CommandMsg
        {
            NETWORK_CMD_DONE_OK = 10001,
            NETWORK_CMD_DONE_FAILED = 10002
        }
    }
}
