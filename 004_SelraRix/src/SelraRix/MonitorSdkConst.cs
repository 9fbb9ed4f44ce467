using spPlugInterrelate_Cmd;

namespace SelraRix
{
    // SDK constants that only the monitor's files name. Where the SDK has the value under another
    // name (media direction bits, result codes, sub-device index ranges, the library's notify codes),
    // the name stands for that value.

    /// <summary>Media directions of a dialog with a user agent (DialogParam.MediaDirection).</summary>
    public static class BVC_AvCfg_def
    {
        /// <summary>Audio (the user agent's original stream).</summary>
        public const int GARNEMEX_ATTR_AVSTREAMDIR_TRANSORIG = (int)BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV;
        /// <summary>Video (the user agent's sub stream).</summary>
        public const int GARNEMEX_ATTR_AVSTREAMDIR_TRANSSUB = (int)BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV;
        /// <summary>Intercom: audio sent and received.</summary>
        public const int GARNEMEX_ATTR_AVSTREAMDIR_TRANSSND = (int)BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND;
        public const int GARNEMEX_ATTR_AVSTREAMDIR_TRANSRCV = (int)BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV;
    }

    /// <summary>The notify codes of the device list searches (CuSearchPUList, SearchPuListManual).</summary>
    public static class PUSearcher
    {
        public enum PuSearcherEvent
        {
            GARNEMEX_SEARCH_PU_LIST_BEGIN = CuSearchPUList.SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN,
            GARNEMEX_SEARCH_PU_LIST_FINISH = CuSearchPUList.SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH
        }

        public enum PuSearcherManualEvent
        {
            SEARCH_PULIST_MANUAL_BEGIN = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN,
            SEARCH_PULIST_MANUAL_FINISH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH,
            SEARCH_PULIST_MANUAL_ONLINE_FINISH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_ONLINE_FINISH,
            SEARCH_PULIST_MANUAL_ALL_FINISH = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_CODE_ALLFINISH,
            SEARCH_PULIST_MANUAL_CONTINUE_SUPPORT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_SUPPORT,
            SEARCH_PULIST_MANUAL_CONTINUE_UNSUPPORT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_UNSUPPORT,
            SEARCH_PULIST_MANUAL_ONLINE_TIMEOUT = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_TIMEOUT,
            GARNEMEX_SEARCH_PU_LIST_BEGIN_KEYWORD = SearchPuListManual.SearchPuListNotifyCode.SEARCH_PULIST_KEYWORD_FINISH
        }
    }

    /// <summary>Progress of a command answered to the server (GARNEMEX_Event_SessionCmd.iPercent).</summary>
    public enum GARNEMEX_Event_Progress
    {
        GARNEMEX_EVENT_PROGRESS_TO_END = 100
    }

    /// <summary>Conference mode bits (Conf_BaseInfo.iMode).</summary>
    public enum EMConfMode
    {
        CONF_MODE_GENERALCALL_MASK = GARNEMEX_CONF_MODE_DEFINE.GARNEMEX_CONF_MODE_GENERALCALL
    }

    /// <summary>Results the client answers to the server's commands.</summary>
    public enum GARNEMEX_MSG_RESULT
    {
        GARNEMEX_RET_UNSUCCESS = ResultValue.GARNEMEX_RESULT_E_FAILED,
        GARNEMEX_RET_CONF_NOT_EXIST = ResultValue.GARNEMEX_RESULT_E_NOTFOUND,
        GARNEMEX_RET_NOT_PROCESSED = ResultValue.GARNEMEX_RESULT_E_BUSY
    }

    /// <summary>Streams a link action opens (Event_Action_OpenDialog.iAVStreamDir), media direction bits.</summary>
    public enum GARNEMEX_ActionOpenDialogType
    {
        GARNEMEX_AODT_VIDEO_PLAY = BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV,
        GARNEMEX_AODT_AUDIO_INTER = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND,
        GARNEMEX_AODT_AUDIO_PLAY = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV,
        GARNEMEX_AODT_AUDIO_CHECKBACK = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV,
        GARNEMEX_AODT_AUDIO_INTERCOM = GARNEMEX_AODT_AUDIO_INTER | GARNEMEX_AODT_AUDIO_CHECKBACK
    }

    /// <summary>Stream direction of a call request (PUCFG_OpenDialog.iAVStreamDir): none hangs up.</summary>
    public enum GARNEMEX_AV_STREAM_DIR
    {
        GARNEMEX_AV_STREAM_DIR_N = 0,
        GARNEMEX_AV_STREAM_DIR_SEND = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND,
        GARNEMEX_AV_STREAM_DIR_RECV_AUDIO = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV
    }

    /// <summary>Kinds of the dialogs a user or device asks the client to open (PUCFG_OpenDialog.iType).</summary>
    public enum GARNEMEX_PUCFG_DIALOG_TYPE
    {
        GARNEMEX_PUCFG_DIALOG_TYPE_P2P = 1,
        GARNEMEX_PUCFG_DIALOG_TYPE_TRANSPARENT = 2
    }

    /// <summary>Why the server put the client off line (UCFG_Kickout.m_iReason), under both names.</summary>
    public enum GARNEMEX_KICKOUT_REASON
    {
        GARNEMEX_KICKOUT_REASON_NORMAL = 0,
        GARNEMEX_KICKOUT_REASON_OVERLOAD,
        GARNEMEX_KICKOUT_REASON_DELUSER,
        GARNEMEX_KICKOUT_REASON_KICKOUT,
        GARNEMEX_KICKOUT_REASON_UNWELL,
        GARNEMEX_KICKOUT_REASON_RELOGIN,
        CUKICKOUT_REASON_NORMAL = GARNEMEX_KICKOUT_REASON_NORMAL,
        CUKICKOUT_REASON_OVERLOAD = GARNEMEX_KICKOUT_REASON_OVERLOAD,
        CUKICKOUT_REASON_DELUSER = GARNEMEX_KICKOUT_REASON_DELUSER,
        CUKICKOUT_REASON_KICKOUT = GARNEMEX_KICKOUT_REASON_KICKOUT,
        CUKICKOUT_REASON_UNWELL = GARNEMEX_KICKOUT_REASON_UNWELL,
        CUKICKOUT_REASON_RELOGIN = GARNEMEX_KICKOUT_REASON_RELOGIN
    }

    /// <summary>Media direction of a broadcast to a user agent: the client sends audio.</summary>
    public enum DIALOG_MEDIA_DIRECTION
    {
        DMD_S2C_Audio = BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIOSEND
    }

    /// <summary>Channel of a user agent dialog: the first.</summary>
    public enum DIALOG_OP_TYPE
    {
        DOT_None = 0
    }

    /// <summary>Sub-device index ranges: the GPS devices of a device start here.</summary>
    public enum GARNEMEX_Resource
    {
        GARNEMEX_SUBRESOURCE_VIDEOINWAYCG = BVSDKAdapter.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS
    }

    /// <summary>How a video input is connected (ChannelDevConnectCfg.szChannelConnectTypeOption).</summary>
    public enum GARNEMEX_CHANNEL_TYPE
    {
        GARNEMEX_CHANNEL_TYPE_IPCHANNEL = 3
    }

    /// <summary>The user list search finished (SearchUserList's notify code).</summary>
    public enum UCFG_SEARCH_MSG_TYPE
    {
        UCFG_SEARCH_MSG_LIST_FILISH = SearchUserList.SearchUserListNotifyType.AllFinish
    }

    /// <summary>The link action that opens a dialog (GARNEMEX_Event_Action.iAction).</summary>
    public enum GARNEMEX_EventAction
    {
        GARNEMEX_EACTION_OPENDIALOG = GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_OPEN_DLG
    }

    /// <summary>Result of opening a GPS dialog, as the map list is told it.</summary>
    public enum GPSOPENDIALOGResult
    {
        RESULT_SUCCESS = 0
    }

    /// <summary>Source flags of a dialog (CuDialog.Dialog.m_iSourceType): opened for the map's play; no open passes it yet.</summary>
    public enum OPENDIALOGTYPE
    {
        OPENDIALOG_TYPE_MAP_PLAY = 0x2
    }

    /// <summary>Network commands (NetworkCmdSend.NetCommand.commandType): the user info query.</summary>
    public static class GarnemexNetWork
    {
        public enum GARNEMEX_MSG_TYPE
        {
            GARNEMEX_MSG_TYPE_UA_USERINFO_QUERY = NetworkCmdSend.NetCommand.GARNEMEX_CMD_QUERYUSERINFO
        }
    }

    /// <summary>An SDK result read as success or failure, as BVSDKAdapter.SUCCEEDED reads it.</summary>
    public static class ResultExtensions
    {
        public static bool SUCCEEDED(this int result)
        {
            return BVSDKAdapter.SUCCEEDED(result);
        }
    }

    /// <summary>Sources of a talk (CuAdapter.talk's dlgSourceType, kept with the dialog).</summary>
    public enum DIAL_TYPE
    {
        DIAL_TALK = 1
    }

    /// <summary>The source bit of a talk dialog (CuDialog.Dialog.m_iSourceType).</summary>
    public enum EMediaDataSourceType
    {
        EM_DATA_SOURCE_TYPE_AUDIO_TALK = DIAL_TYPE.DIAL_TALK
    }

    public static class Speak_direction
    {
        /// <summary>A talk a link action opens and records.</summary>
        public const int speak_record = 2;
        /// <summary>A talk a link action opens.</summary>
        public const int speak_single = (int)DIAL_TYPE.DIAL_TALK;
    }

    public static class CSession
    {
        public static class Message
        {
            /// <summary>The talk menu's stop: the same talk request, which closes the device's talk.</summary>
            public enum MsgType
            {
                EMT_Talk_STOP = DIAL_TYPE.DIAL_TALK
            }
        }
    }
}
