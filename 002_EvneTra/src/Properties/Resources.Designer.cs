namespace EvneTra.Properties
{
    using System.Drawing;

    /// <summary>
    /// The monitor's images by name, read from Resources.resx (blank placeholders), in the form of
    /// the generated resource class.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EvneTra.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap AddServer
        {
            get { return (Bitmap)ResourceManager.GetObject("AddServer"); }
        }

        internal static Bitmap AlarmSetting
        {
            get { return (Bitmap)ResourceManager.GetObject("AlarmSetting"); }
        }

        internal static Bitmap AlertOutBreak
        {
            get { return (Bitmap)ResourceManager.GetObject("AlertOutBreak"); }
        }

        internal static Bitmap AlertOutOpen
        {
            get { return (Bitmap)ResourceManager.GetObject("AlertOutOpen"); }
        }

        internal static Bitmap AlertOutTwinkle
        {
            get { return (Bitmap)ResourceManager.GetObject("AlertOutTwinkle"); }
        }

        internal static Bitmap Arrow_Collapse_up_8
        {
            get { return (Bitmap)ResourceManager.GetObject("Arrow_Collapse_up_8"); }
        }

        internal static Bitmap Arrow_Expand_down_8
        {
            get { return (Bitmap)ResourceManager.GetObject("Arrow_Expand_down_8"); }
        }

        internal static Bitmap ChannelOffLine
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOffLine"); }
        }

        internal static Bitmap ChannelOffLineA
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOffLineA"); }
        }

        internal static Bitmap ChannelOffLineAV
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOffLineAV"); }
        }

        internal static Bitmap ChannelOffLineV
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOffLineV"); }
        }

        internal static Bitmap ChannelOnLine
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOnLine"); }
        }

        internal static Bitmap ChannelOnLineA
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOnLineA"); }
        }

        internal static Bitmap ChannelOnLineAV
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOnLineAV"); }
        }

        internal static Bitmap ChannelOnLineV
        {
            get { return (Bitmap)ResourceManager.GetObject("ChannelOnLineV"); }
        }

        internal static Bitmap CommonSetting
        {
            get { return (Bitmap)ResourceManager.GetObject("CommonSetting"); }
        }

        internal static Bitmap ConfDisable
        {
            get { return (Bitmap)ResourceManager.GetObject("ConfDisable"); }
        }

        internal static Bitmap ConfMicrophone
        {
            get { return (Bitmap)ResourceManager.GetObject("ConfMicrophone"); }
        }

        internal static Bitmap ConfMicrophoneGray
        {
            get { return (Bitmap)ResourceManager.GetObject("ConfMicrophoneGray"); }
        }

        internal static Bitmap ConfStarted
        {
            get { return (Bitmap)ResourceManager.GetObject("ConfStarted"); }
        }

        internal static Bitmap ConfStopped
        {
            get { return (Bitmap)ResourceManager.GetObject("ConfStopped"); }
        }

        internal static Bitmap Conference
        {
            get { return (Bitmap)ResourceManager.GetObject("Conference"); }
        }

        internal static Bitmap ConferenceChat
        {
            get { return (Bitmap)ResourceManager.GetObject("ConferenceChat"); }
        }

        internal static Bitmap ConferenceMic
        {
            get { return (Bitmap)ResourceManager.GetObject("ConferenceMic"); }
        }

        internal static Bitmap ConferenceMicGray
        {
            get { return (Bitmap)ResourceManager.GetObject("ConferenceMicGray"); }
        }

        internal static Bitmap Conference_16
        {
            get { return (Bitmap)ResourceManager.GetObject("Conference_16"); }
        }

        internal static Bitmap ContDisplayPicture
        {
            get { return (Bitmap)ResourceManager.GetObject("ContDisplayPicture"); }
        }

        internal static Bitmap Exit_Server
        {
            get { return (Bitmap)ResourceManager.GetObject("Exit_Server"); }
        }

        internal static Bitmap Face
        {
            get { return (Bitmap)ResourceManager.GetObject("Face"); }
        }

        internal static Bitmap FileShow
        {
            get { return (Bitmap)ResourceManager.GetObject("FileShow"); }
        }

        internal static Bitmap FlickerDark
        {
            get { return (Bitmap)ResourceManager.GetObject("FlickerDark"); }
        }

        internal static Bitmap FlickerLight
        {
            get { return (Bitmap)ResourceManager.GetObject("FlickerLight"); }
        }

        internal static Bitmap FormMain_LockScreen
        {
            get { return (Bitmap)ResourceManager.GetObject("FormMain_LockScreen"); }
        }

        internal static Bitmap FormMain_UnlockScreen
        {
            get { return (Bitmap)ResourceManager.GetObject("FormMain_UnlockScreen"); }
        }

        internal static Bitmap GeneralCall_EndSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("GeneralCall_EndSpeak"); }
        }

        internal static Bitmap GeneralCall_StartSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("GeneralCall_StartSpeak"); }
        }

        internal static Bitmap GroupEnable_24
        {
            get { return (Bitmap)ResourceManager.GetObject("GroupEnable_24"); }
        }

        internal static Bitmap Horizontal
        {
            get { return (Bitmap)ResourceManager.GetObject("Horizontal"); }
        }

        internal static Bitmap HorizontalNoColor
        {
            get { return (Bitmap)ResourceManager.GetObject("HorizontalNoColor"); }
        }

        internal static Bitmap IMInitiateVoiceCall
        {
            get { return (Bitmap)ResourceManager.GetObject("IMInitiateVoiceCall"); }
        }

        internal static Bitmap Invite
        {
            get { return (Bitmap)ResourceManager.GetObject("Invite"); }
        }

        internal static Bitmap InviteYourself
        {
            get { return (Bitmap)ResourceManager.GetObject("InviteYourself"); }
        }

        internal static Bitmap Logo
        {
            get { return (Bitmap)ResourceManager.GetObject("Logo"); }
        }

        internal static Bitmap Manager
        {
            get { return (Bitmap)ResourceManager.GetObject("Manager"); }
        }

        internal static Bitmap Map
        {
            get { return (Bitmap)ResourceManager.GetObject("Map"); }
        }

        internal static Bitmap MessageBoxLogo
        {
            get { return (Bitmap)ResourceManager.GetObject("MessageBoxLogo"); }
        }

        internal static Bitmap MessageManager
        {
            get { return (Bitmap)ResourceManager.GetObject("MessageManager"); }
        }

        internal static Bitmap Microphone
        {
            get { return (Bitmap)ResourceManager.GetObject("Microphone"); }
        }

        internal static Bitmap MonitorFullScreen
        {
            get { return (Bitmap)ResourceManager.GetObject("MonitorFullScreen"); }
        }

        internal static Icon MonitorIcon
        {
            get { return (Icon)ResourceManager.GetObject("MonitorIcon"); }
        }

        internal static Icon MonitorTransparent
        {
            get { return (Icon)ResourceManager.GetObject("MonitorTransparent"); }
        }

        internal static Bitmap OpenFile
        {
            get { return (Bitmap)ResourceManager.GetObject("OpenFile"); }
        }

        internal static Bitmap PageLockPsw
        {
            get { return (Bitmap)ResourceManager.GetObject("PageLockPsw"); }
        }

        internal static Bitmap Pause
        {
            get { return (Bitmap)ResourceManager.GetObject("Pause"); }
        }

        internal static Bitmap Picture
        {
            get { return (Bitmap)ResourceManager.GetObject("Picture"); }
        }

        internal static Bitmap Play
        {
            get { return (Bitmap)ResourceManager.GetObject("Play"); }
        }

        internal static Bitmap Player
        {
            get { return (Bitmap)ResourceManager.GetObject("Player"); }
        }

        internal static Bitmap PropagandaError
        {
            get { return (Bitmap)ResourceManager.GetObject("PropagandaError"); }
        }

        internal static Bitmap PropagandaOk
        {
            get { return (Bitmap)ResourceManager.GetObject("PropagandaOk"); }
        }

        internal static Bitmap PuFolder
        {
            get { return (Bitmap)ResourceManager.GetObject("PuFolder"); }
        }

        internal static Bitmap PuOffLineNoSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("PuOffLineNoSpeak"); }
        }

        internal static Bitmap PuOffLineSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("PuOffLineSpeak"); }
        }

        internal static Bitmap PuOnLineNoSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("PuOnLineNoSpeak"); }
        }

        internal static Bitmap PuOnLineSpeak
        {
            get { return (Bitmap)ResourceManager.GetObject("PuOnLineSpeak"); }
        }

        internal static Bitmap PuOnLineSpeaking
        {
            get { return (Bitmap)ResourceManager.GetObject("PuOnLineSpeaking"); }
        }

        internal static Bitmap RecordTreeChannel
        {
            get { return (Bitmap)ResourceManager.GetObject("RecordTreeChannel"); }
        }

        internal static Bitmap RecordTreeChannelOffline
        {
            get { return (Bitmap)ResourceManager.GetObject("RecordTreeChannelOffline"); }
        }

        internal static Bitmap RecordTreePu
        {
            get { return (Bitmap)ResourceManager.GetObject("RecordTreePu"); }
        }

        internal static Bitmap RecordTreePuOffline
        {
            get { return (Bitmap)ResourceManager.GetObject("RecordTreePuOffline"); }
        }

        internal static Bitmap RecordTreeServer
        {
            get { return (Bitmap)ResourceManager.GetObject("RecordTreeServer"); }
        }

        internal static Bitmap RefreshPuList
        {
            get { return (Bitmap)ResourceManager.GetObject("RefreshPuList"); }
        }

        internal static Bitmap Ringing
        {
            get { return (Bitmap)ResourceManager.GetObject("Ringing"); }
        }

        internal static Bitmap RingingIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("RingingIcon"); }
        }

        internal static Bitmap ServerOffLine
        {
            get { return (Bitmap)ResourceManager.GetObject("ServerOffLine"); }
        }

        internal static Bitmap ServerOnLine
        {
            get { return (Bitmap)ResourceManager.GetObject("ServerOnLine"); }
        }

        internal static Bitmap SoundOnlyBack
        {
            get { return (Bitmap)ResourceManager.GetObject("SoundOnlyBack"); }
        }

        internal static Bitmap Sound_Loud
        {
            get { return (Bitmap)ResourceManager.GetObject("Sound_Loud"); }
        }

        internal static Bitmap Sound_Low
        {
            get { return (Bitmap)ResourceManager.GetObject("Sound_Low"); }
        }

        internal static Bitmap Sound_Silence
        {
            get { return (Bitmap)ResourceManager.GetObject("Sound_Silence"); }
        }

        internal static Bitmap StepFrame
        {
            get { return (Bitmap)ResourceManager.GetObject("StepFrame"); }
        }

        internal static Bitmap Stop
        {
            get { return (Bitmap)ResourceManager.GetObject("Stop"); }
        }

        internal static Bitmap UserEnable_24
        {
            get { return (Bitmap)ResourceManager.GetObject("UserEnable_24"); }
        }

        internal static Bitmap Vertical
        {
            get { return (Bitmap)ResourceManager.GetObject("Vertical"); }
        }

        internal static Bitmap VerticalNoColor
        {
            get { return (Bitmap)ResourceManager.GetObject("VerticalNoColor"); }
        }

        internal static Bitmap VoiceCallMicrophone
        {
            get { return (Bitmap)ResourceManager.GetObject("VoiceCallMicrophone"); }
        }

        internal static Bitmap buttonTreeSOrtEnter
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonTreeSOrtEnter"); }
        }

        internal static Bitmap buttonTreeSort
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonTreeSort"); }
        }

        internal static Bitmap buttonTreeSortHover
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonTreeSortHover"); }
        }

        internal static Bitmap clock
        {
            get { return (Bitmap)ResourceManager.GetObject("clock"); }
        }

        internal static Bitmap close_Down
        {
            get { return (Bitmap)ResourceManager.GetObject("close_Down"); }
        }

        internal static Bitmap close_Enter1
        {
            get { return (Bitmap)ResourceManager.GetObject("close_Enter1"); }
        }

        internal static Bitmap close_Normal2
        {
            get { return (Bitmap)ResourceManager.GetObject("close_Normal2"); }
        }

        internal static Bitmap close_enter
        {
            get { return (Bitmap)ResourceManager.GetObject("close_enter"); }
        }

        internal static Bitmap close_normal1
        {
            get { return (Bitmap)ResourceManager.GetObject("close_normal1"); }
        }

        internal static Bitmap down
        {
            get { return (Bitmap)ResourceManager.GetObject("down"); }
        }

        internal static Bitmap down_arrow_on
        {
            get { return (Bitmap)ResourceManager.GetObject("down_arrow_on"); }
        }

        internal static Bitmap downloadFile
        {
            get { return (Bitmap)ResourceManager.GetObject("downloadFile"); }
        }

        internal static Bitmap downloadPause
        {
            get { return (Bitmap)ResourceManager.GetObject("downloadPause"); }
        }

        internal static Bitmap downloadStart
        {
            get { return (Bitmap)ResourceManager.GetObject("downloadStart"); }
        }

        internal static Bitmap endConference
        {
            get { return (Bitmap)ResourceManager.GetObject("endConference"); }
        }

        internal static Bitmap endRinging
        {
            get { return (Bitmap)ResourceManager.GetObject("endRinging"); }
        }

        internal static Bitmap enter
        {
            get { return (Bitmap)ResourceManager.GetObject("enter"); }
        }

        internal static Icon error
        {
            get { return (Icon)ResourceManager.GetObject("error"); }
        }

        internal static Bitmap f000
        {
            get { return (Bitmap)ResourceManager.GetObject("f000"); }
        }

        internal static Bitmap f001
        {
            get { return (Bitmap)ResourceManager.GetObject("f001"); }
        }

        internal static Bitmap f002
        {
            get { return (Bitmap)ResourceManager.GetObject("f002"); }
        }

        internal static Bitmap f003
        {
            get { return (Bitmap)ResourceManager.GetObject("f003"); }
        }

        internal static Bitmap f004
        {
            get { return (Bitmap)ResourceManager.GetObject("f004"); }
        }

        internal static Bitmap f005
        {
            get { return (Bitmap)ResourceManager.GetObject("f005"); }
        }

        internal static Bitmap f006
        {
            get { return (Bitmap)ResourceManager.GetObject("f006"); }
        }

        internal static Bitmap f007
        {
            get { return (Bitmap)ResourceManager.GetObject("f007"); }
        }

        internal static Bitmap f008
        {
            get { return (Bitmap)ResourceManager.GetObject("f008"); }
        }

        internal static Bitmap f009
        {
            get { return (Bitmap)ResourceManager.GetObject("f009"); }
        }

        internal static Bitmap f010
        {
            get { return (Bitmap)ResourceManager.GetObject("f010"); }
        }

        internal static Bitmap f011
        {
            get { return (Bitmap)ResourceManager.GetObject("f011"); }
        }

        internal static Bitmap f012
        {
            get { return (Bitmap)ResourceManager.GetObject("f012"); }
        }

        internal static Bitmap f013
        {
            get { return (Bitmap)ResourceManager.GetObject("f013"); }
        }

        internal static Bitmap f014
        {
            get { return (Bitmap)ResourceManager.GetObject("f014"); }
        }

        internal static Bitmap f015
        {
            get { return (Bitmap)ResourceManager.GetObject("f015"); }
        }

        internal static Bitmap f016
        {
            get { return (Bitmap)ResourceManager.GetObject("f016"); }
        }

        internal static Bitmap f017
        {
            get { return (Bitmap)ResourceManager.GetObject("f017"); }
        }

        internal static Bitmap f018
        {
            get { return (Bitmap)ResourceManager.GetObject("f018"); }
        }

        internal static Bitmap f019
        {
            get { return (Bitmap)ResourceManager.GetObject("f019"); }
        }

        internal static Bitmap f020
        {
            get { return (Bitmap)ResourceManager.GetObject("f020"); }
        }

        internal static Bitmap f021
        {
            get { return (Bitmap)ResourceManager.GetObject("f021"); }
        }

        internal static Bitmap f022
        {
            get { return (Bitmap)ResourceManager.GetObject("f022"); }
        }

        internal static Bitmap f023
        {
            get { return (Bitmap)ResourceManager.GetObject("f023"); }
        }

        internal static Bitmap f024
        {
            get { return (Bitmap)ResourceManager.GetObject("f024"); }
        }

        internal static Bitmap f025
        {
            get { return (Bitmap)ResourceManager.GetObject("f025"); }
        }

        internal static Bitmap f026
        {
            get { return (Bitmap)ResourceManager.GetObject("f026"); }
        }

        internal static Bitmap f027
        {
            get { return (Bitmap)ResourceManager.GetObject("f027"); }
        }

        internal static Bitmap f028
        {
            get { return (Bitmap)ResourceManager.GetObject("f028"); }
        }

        internal static Bitmap f029
        {
            get { return (Bitmap)ResourceManager.GetObject("f029"); }
        }

        internal static Bitmap f030
        {
            get { return (Bitmap)ResourceManager.GetObject("f030"); }
        }

        internal static Bitmap f031
        {
            get { return (Bitmap)ResourceManager.GetObject("f031"); }
        }

        internal static Bitmap f032
        {
            get { return (Bitmap)ResourceManager.GetObject("f032"); }
        }

        internal static Bitmap f033
        {
            get { return (Bitmap)ResourceManager.GetObject("f033"); }
        }

        internal static Bitmap f034
        {
            get { return (Bitmap)ResourceManager.GetObject("f034"); }
        }

        internal static Bitmap f035
        {
            get { return (Bitmap)ResourceManager.GetObject("f035"); }
        }

        internal static Bitmap f036
        {
            get { return (Bitmap)ResourceManager.GetObject("f036"); }
        }

        internal static Bitmap f037
        {
            get { return (Bitmap)ResourceManager.GetObject("f037"); }
        }

        internal static Bitmap f038
        {
            get { return (Bitmap)ResourceManager.GetObject("f038"); }
        }

        internal static Bitmap f039
        {
            get { return (Bitmap)ResourceManager.GetObject("f039"); }
        }

        internal static Bitmap f040
        {
            get { return (Bitmap)ResourceManager.GetObject("f040"); }
        }

        internal static Bitmap f041
        {
            get { return (Bitmap)ResourceManager.GetObject("f041"); }
        }

        internal static Bitmap f042
        {
            get { return (Bitmap)ResourceManager.GetObject("f042"); }
        }

        internal static Bitmap f043
        {
            get { return (Bitmap)ResourceManager.GetObject("f043"); }
        }

        internal static Bitmap f044
        {
            get { return (Bitmap)ResourceManager.GetObject("f044"); }
        }

        internal static Bitmap f045
        {
            get { return (Bitmap)ResourceManager.GetObject("f045"); }
        }

        internal static Bitmap f046
        {
            get { return (Bitmap)ResourceManager.GetObject("f046"); }
        }

        internal static Bitmap f047
        {
            get { return (Bitmap)ResourceManager.GetObject("f047"); }
        }

        internal static Bitmap f048
        {
            get { return (Bitmap)ResourceManager.GetObject("f048"); }
        }

        internal static Bitmap f049
        {
            get { return (Bitmap)ResourceManager.GetObject("f049"); }
        }

        internal static Bitmap f050
        {
            get { return (Bitmap)ResourceManager.GetObject("f050"); }
        }

        internal static Bitmap f051
        {
            get { return (Bitmap)ResourceManager.GetObject("f051"); }
        }

        internal static Bitmap f052
        {
            get { return (Bitmap)ResourceManager.GetObject("f052"); }
        }

        internal static Bitmap f053
        {
            get { return (Bitmap)ResourceManager.GetObject("f053"); }
        }

        internal static Bitmap f054
        {
            get { return (Bitmap)ResourceManager.GetObject("f054"); }
        }

        internal static Bitmap f055
        {
            get { return (Bitmap)ResourceManager.GetObject("f055"); }
        }

        internal static Bitmap f056
        {
            get { return (Bitmap)ResourceManager.GetObject("f056"); }
        }

        internal static Bitmap f057
        {
            get { return (Bitmap)ResourceManager.GetObject("f057"); }
        }

        internal static Bitmap f058
        {
            get { return (Bitmap)ResourceManager.GetObject("f058"); }
        }

        internal static Bitmap f059
        {
            get { return (Bitmap)ResourceManager.GetObject("f059"); }
        }

        internal static Bitmap f060
        {
            get { return (Bitmap)ResourceManager.GetObject("f060"); }
        }

        internal static Bitmap f061
        {
            get { return (Bitmap)ResourceManager.GetObject("f061"); }
        }

        internal static Bitmap f062
        {
            get { return (Bitmap)ResourceManager.GetObject("f062"); }
        }

        internal static Bitmap f063
        {
            get { return (Bitmap)ResourceManager.GetObject("f063"); }
        }

        internal static Bitmap f064
        {
            get { return (Bitmap)ResourceManager.GetObject("f064"); }
        }

        internal static Bitmap f065
        {
            get { return (Bitmap)ResourceManager.GetObject("f065"); }
        }

        internal static Bitmap f066
        {
            get { return (Bitmap)ResourceManager.GetObject("f066"); }
        }

        internal static Bitmap f067
        {
            get { return (Bitmap)ResourceManager.GetObject("f067"); }
        }

        internal static Bitmap f068
        {
            get { return (Bitmap)ResourceManager.GetObject("f068"); }
        }

        internal static Bitmap f069
        {
            get { return (Bitmap)ResourceManager.GetObject("f069"); }
        }

        internal static Bitmap f070
        {
            get { return (Bitmap)ResourceManager.GetObject("f070"); }
        }

        internal static Bitmap f071
        {
            get { return (Bitmap)ResourceManager.GetObject("f071"); }
        }

        internal static Bitmap f072
        {
            get { return (Bitmap)ResourceManager.GetObject("f072"); }
        }

        internal static Bitmap f073
        {
            get { return (Bitmap)ResourceManager.GetObject("f073"); }
        }

        internal static Bitmap f074
        {
            get { return (Bitmap)ResourceManager.GetObject("f074"); }
        }

        internal static Bitmap f075
        {
            get { return (Bitmap)ResourceManager.GetObject("f075"); }
        }

        internal static Bitmap f076
        {
            get { return (Bitmap)ResourceManager.GetObject("f076"); }
        }

        internal static Bitmap f077
        {
            get { return (Bitmap)ResourceManager.GetObject("f077"); }
        }

        internal static Bitmap f078
        {
            get { return (Bitmap)ResourceManager.GetObject("f078"); }
        }

        internal static Bitmap f079
        {
            get { return (Bitmap)ResourceManager.GetObject("f079"); }
        }

        internal static Bitmap f080
        {
            get { return (Bitmap)ResourceManager.GetObject("f080"); }
        }

        internal static Bitmap f081
        {
            get { return (Bitmap)ResourceManager.GetObject("f081"); }
        }

        internal static Bitmap f082
        {
            get { return (Bitmap)ResourceManager.GetObject("f082"); }
        }

        internal static Bitmap f083
        {
            get { return (Bitmap)ResourceManager.GetObject("f083"); }
        }

        internal static Bitmap f084
        {
            get { return (Bitmap)ResourceManager.GetObject("f084"); }
        }

        internal static Bitmap f085
        {
            get { return (Bitmap)ResourceManager.GetObject("f085"); }
        }

        internal static Bitmap f086
        {
            get { return (Bitmap)ResourceManager.GetObject("f086"); }
        }

        internal static Bitmap f087
        {
            get { return (Bitmap)ResourceManager.GetObject("f087"); }
        }

        internal static Bitmap f088
        {
            get { return (Bitmap)ResourceManager.GetObject("f088"); }
        }

        internal static Bitmap f090
        {
            get { return (Bitmap)ResourceManager.GetObject("f090"); }
        }

        internal static Bitmap f091
        {
            get { return (Bitmap)ResourceManager.GetObject("f091"); }
        }

        internal static Bitmap f092
        {
            get { return (Bitmap)ResourceManager.GetObject("f092"); }
        }

        internal static Bitmap f093
        {
            get { return (Bitmap)ResourceManager.GetObject("f093"); }
        }

        internal static Bitmap f094
        {
            get { return (Bitmap)ResourceManager.GetObject("f094"); }
        }

        internal static Bitmap f095
        {
            get { return (Bitmap)ResourceManager.GetObject("f095"); }
        }

        internal static Bitmap f096
        {
            get { return (Bitmap)ResourceManager.GetObject("f096"); }
        }

        internal static Bitmap f098
        {
            get { return (Bitmap)ResourceManager.GetObject("f098"); }
        }

        internal static Bitmap f099
        {
            get { return (Bitmap)ResourceManager.GetObject("f099"); }
        }

        internal static Bitmap f100
        {
            get { return (Bitmap)ResourceManager.GetObject("f100"); }
        }

        internal static Bitmap f101
        {
            get { return (Bitmap)ResourceManager.GetObject("f101"); }
        }

        internal static Bitmap f102
        {
            get { return (Bitmap)ResourceManager.GetObject("f102"); }
        }

        internal static Bitmap f103
        {
            get { return (Bitmap)ResourceManager.GetObject("f103"); }
        }

        internal static Bitmap f104
        {
            get { return (Bitmap)ResourceManager.GetObject("f104"); }
        }

        internal static Bitmap file
        {
            get { return (Bitmap)ResourceManager.GetObject("file"); }
        }

        internal static Icon find
        {
            get { return (Icon)ResourceManager.GetObject("find"); }
        }

        internal static Bitmap folder
        {
            get { return (Bitmap)ResourceManager.GetObject("folder"); }
        }

        internal static Bitmap hoverSearch
        {
            get { return (Bitmap)ResourceManager.GetObject("hoverSearch"); }
        }

        internal static Icon info
        {
            get { return (Icon)ResourceManager.GetObject("info"); }
        }

        internal static Bitmap leave
        {
            get { return (Bitmap)ResourceManager.GetObject("leave"); }
        }

        internal static Bitmap loading
        {
            get { return (Bitmap)ResourceManager.GetObject("loading"); }
        }

        internal static Bitmap login
        {
            get { return (Bitmap)ResourceManager.GetObject("login"); }
        }

        internal static Bitmap login_info
        {
            get { return (Bitmap)ResourceManager.GetObject("login_info"); }
        }

        internal static Bitmap login_inputbtn_down
        {
            get { return (Bitmap)ResourceManager.GetObject("login_inputbtn_down"); }
        }

        internal static Bitmap login_inputbtn_highlight
        {
            get { return (Bitmap)ResourceManager.GetObject("login_inputbtn_highlight"); }
        }

        internal static Bitmap login_inputbtn_normal
        {
            get { return (Bitmap)ResourceManager.GetObject("login_inputbtn_normal"); }
        }

        internal static Bitmap login_ok
        {
            get { return (Bitmap)ResourceManager.GetObject("login_ok"); }
        }

        internal static Bitmap monitor
        {
            get { return (Bitmap)ResourceManager.GetObject("monitor"); }
        }

        internal static Icon ok
        {
            get { return (Icon)ResourceManager.GetObject("ok"); }
        }

        internal static Bitmap pu_show_gps
        {
            get { return (Bitmap)ResourceManager.GetObject("pu_show_gps"); }
        }

        internal static Bitmap pu_unshow_gps
        {
            get { return (Bitmap)ResourceManager.GetObject("pu_unshow_gps"); }
        }

        internal static Bitmap raiseConference
        {
            get { return (Bitmap)ResourceManager.GetObject("raiseConference"); }
        }

        internal static Bitmap search
        {
            get { return (Bitmap)ResourceManager.GetObject("search"); }
        }

        internal static Bitmap startConference
        {
            get { return (Bitmap)ResourceManager.GetObject("startConference"); }
        }

        internal static Bitmap tc_refresh_map
        {
            get { return (Bitmap)ResourceManager.GetObject("tc_refresh_map"); }
        }

        internal static Bitmap tc_select_user_img
        {
            get { return (Bitmap)ResourceManager.GetObject("tc_select_user_img"); }
        }

        internal static Bitmap tc_select_user_img_off
        {
            get { return (Bitmap)ResourceManager.GetObject("tc_select_user_img_off"); }
        }

        internal static Bitmap tc_start_conf
        {
            get { return (Bitmap)ResourceManager.GetObject("tc_start_conf"); }
        }

        internal static Bitmap tc_start_conf_off
        {
            get { return (Bitmap)ResourceManager.GetObject("tc_start_conf_off"); }
        }

        internal static Bitmap up_arrow_on
        {
            get { return (Bitmap)ResourceManager.GetObject("up_arrow_on"); }
        }

        internal static Bitmap upload
        {
            get { return (Bitmap)ResourceManager.GetObject("upload"); }
        }

        /// <summary>Texts of the monitor's own messages.</summary>
        internal static class ResourceUIStrings
        {
            internal static string PasswordWrong
            {
                get { return "密码错误"; }
            }

            internal static string SystemSettingControl_NewPswNotLessThan
            {
                get { return "新密码长度不能少于"; }
            }

            internal static string SystemSettingControl_NewPswDiff
            {
                get { return "两次输入的新密码不一致"; }
            }
        }
    }
}
