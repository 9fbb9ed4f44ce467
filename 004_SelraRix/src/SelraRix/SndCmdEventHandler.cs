/*
 * Connects this class to the SDK's control, query and protobuf response callbacks and holds a
 * large set of private delegate fields, grouped by topic such as PU device settings, conferences,
 * NRU and VTDU servers, map regions and decoders. The constructor stores the shared GlobalParam,
 * binds three of its own methods to delegates, registers them with the SDK under the handle held
 * in GlobalParam, and then starts a Windows Forms timer that calls getPuDeviceInfoTick. The
 * constructor assigns none of the private delegate fields, so they stay null here.
 */
using System;
using ProtoBuf;
using System.Windows.Forms;
using SelraRix;
using System.Collections;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {

        //全局对象
        private GlobalParam m_globalParam;
        /// <summary>
        /// Public, so outside code can reach the delegate that was handed to the SDK; holding it in
        /// a field keeps it reachable for as long as this handler object is.
        /// </summary>
        public GARNEMEX_Cmd_ControlResult onControlResult;
        private OnControl deleControlResult;
        private OnPuPtzAttr delePuPtzAttr;
        /// <summary>
        /// Uses the same delegate type as the control callback, so query results and control
        /// results have one signature, but they are routed to different methods.
        /// </summary>
        public GARNEMEX_Cmd_ControlResult onQueryResult;
        private OnQuery deleQueryResultFailed;
        public GARNEMEX_OnResponseProtobuf onResponseResult;
        private OnGetPuDeviceInfoTick deleGetPuDeviceInfoTick;
        /// <summary>
        /// Resolves to the Windows Forms timer because System.Windows.Forms is imported and neither
        /// System.Threading nor System.Timers is.
        /// </summary>
        Timer m_getPuDeviceInfoTimer; 
        /// <summary>
        /// An untyped ArrayList, so the element type is not enforced at compile time; it is created
        /// empty in the constructor.
        /// </summary>
        private System.Collections.ArrayList m_puGotDeviceInfo;

        //PU相关
        private OnPuUpdateStatus delePuUpdateStatus;
        /// <summary>
        /// Shares its delegate type with the next field, so any OnPuDeviceInfo-compatible method
        /// can be stored in either slot.
        /// </summary>
        private OnPuDeviceInfo delePuDeviceInfo;
        private OnPuDeviceInfo delePuDeviceInfoClick;
        private OnPuGpsInfo delePuGpsInfo;
        private OnPuGpsSpeedLimit delePuGpsSpeedLimit;
        private OnPuGpsParam delePuGpsParam;
        private OnPuStorageMedia delePuStorageMedia;
        private OnPuStorageRule delePuStorageRule;
        private OnPuStorageFormat delePuStorageFormat;
        private OnEncoderParam deleEncoderParam;
        private OnVideoIn deleVideoIn;
        private OnImageExposure deleImageExposure;
        private OnZFYInfo deleZFYInfo;
        private OnAudioIn deleAudioIn;
        private OnAudioOut deleAudioOut;
        private OnAlertIn deleAlertIn;
        private OnAlertOut deleAlertOut;
        private OnSerialPort deleSerialPort;
        private OnStorageSchedule deleStorageSchedule;
        private OnGetPuDeviceTime deleOnGetPuDeviceTime;
        private OnPuServerInfo delePuServerInfo;
        private OnPuEthernet delePuEthernet;
        private OnPuRadioNetList delePuRadioNet;
        private OnPuWifi delePuWifi;
        /// <summary>
        /// The Wi-Fi failure slot and the radio-network failure slot on the next line use the same
        /// OnGetSignalFailed type.
        /// </summary>
        private OnGetSignalFailed delGetWifiFailed;
        private OnGetSignalFailed delGetRadioNetworkFailed;
        private OnPuPowerInfo delePuPowerInfo;
        private OnPuSnapshotParam delePuSnapshotParam;
        private OnPuOnlineControl delePuOnlineControl;
        private OnPuRecordStatus delePuRecordStatus;
        private OnPuLightInfo delePuLightInfo;
        private OnPuCarInfo delePuCarInfo;
        private OnList deleOnGetOnlineUser;
        private GetUserCmpResult deleGetUserCmpResult;
        private OnConfList deleOnConfList;
        private OnGetDeleteConfList deleOnGetDeleteConfList;
        private OnConferenceInfo deleOnGetConfInfo;
        private OnConfParticipatorDefaultConf deleOnConfParticipatorDefaultConf;
        private OnGetNruInfo deleGetNruInfo;
        private OnNruList deleOnNruList;
        private OnNruScheduleList deleOnNruScheduleList;
        private OnGetNruSchedule deleOnGetNruSchedule;
        private OnVtduList deleOnVtduList;
        private OnGetVtduInfo deleGetVtduInfo;
        private OnGetServerCurrentTime deleGetServerCurrentTime;
        private OnLoginCMSChannelInfo deleLoginCMSChannelInfo;
        private OnGetChannelStatusInfo deleGetChannelStatusInfo;
        private OnGetBWListConfigInfo deleGetBWListConfigInfo;
        private OnGetBWList deleGetBWList;

        private OnAlarmEventActionList deleOnAlarmEventActionList;
        //地图区域相关
        private DgtOnGetMapRegionList dgtOnGetMapRegionList;
        private DgtOnGetRoutePathMapRegionInfo dgtOnGetRoutePathMapRegionInfo;
        private DgtOnGetMapRegionInfo dgtOnGetMapRegionInfo;
        private DgtOnGetMapRegionRouteList dgtOnGetMapRegionRouteList;
        private DgtOnGetRouteMapRegionList dgtOnGetRouteMapRegionList;

        private OnRegionList deleOnRegionList;
        private OnGetRegion deleOnGetRegion;
        private OnPuRegionList deleOnPuRegionList;
        private OnGetPuRegion deleOnGetPuRegion;
        private OnAddPuRegion deleOnAddPuRegion;
        private OnSetPuRegion deleOnSetPuRegion;
        private OnSetRegionReply deleOnSetRegionReply;
        private OnDelPuRegion deleOnDelPuRegion;
        private OnGetAlarmEventAction deleOnGetAlarmEventAction;
        private OnGetRemotePuGroupList deleOnGetRemotePuGroupList;
        private OnGetRemotePuGroupInfo deleOnGetRemotePuGroupInfo;
        private OnPuLinkActionList deleOnPuLinkActionList;
        private OnGetPuLinkAction deleOnGetPuLinkAction;
        private OnAddPuLinkAction deleOnAddPuLinkAction;
        private OnSetPuLinkAction deleOnSetPuLinkAction;
        private OnDelPuLinkAction deleOnDelPuLinkAction;

        private OnGetLogQurryResult deleOnGetLogQurryResult;
        private OnGetHistoryMessage deleOnGetHistoryMessage;
        private OnGetSearchResponse deleOnGetSearchResponse;
        private SearchServerEventResponse deleSearchServerEventResponse;
        private OnDecoderDeviceList deleOnDecoderDeviceList;
        private OnDecoderDeviceInfo deleOnDecoderDeviceInfo;
        private OnDecoderOptions deleOnDecoderOptions;

        private OnGetDecChanParam deleOnGetChanParam;
        private OnGetDisChanParam deleOnGetDisChanParam;

        private OnGetPuListCmd deleOnGetPuListCmd;
        /// <summary>
        /// Requires global to be non-null with a usable garnemexSdkHandle, because every SDK
        /// registration below reads it.
        /// </summary>
        public SndCmdEventHandler(GlobalParam global)
        {
            // Assigned first because all three registration calls dereference m_globalParam.
            m_globalParam = global;

            // Method-group conversions bind these delegates to this instance, so SDK callbacks run
            // against this object's fields.
            onControlResult = new GARNEMEX_Cmd_ControlResult(OnControlResult);
            onQueryResult = new GARNEMEX_Cmd_ControlResult(OnQueryResult);
            onResponseResult = new GARNEMEX_OnResponseProtobuf(OnResponseProtobuf);

            // Registration must follow the delegate creation above, because each call hands the
            // SDK the delegate stored in its field. All three registrations use the same
            // garnemexSdkHandle, so that handle must already be valid when the handler is constructed.
            BVSDKAdapter.ManagedLayer_CuSetPuControlResultProcFunc(m_globalParam.garnemexSdkHandle, onControlResult);
            BVSDKAdapter.ManagedLayer_CuSetPuQueryResultProcFunc(m_globalParam.garnemexSdkHandle, onQueryResult);
            BVSDKAdapter.ManagedLayer_CuSetOnResponseCallBack(m_globalParam.garnemexSdkHandle, onResponseResult);

            //定时获取PU设备信息
            m_getPuDeviceInfoTimer = new System.Windows.Forms.Timer();
            m_getPuDeviceInfoTimer.Tick += new System.EventHandler(getPuDeviceInfoTick);
            m_getPuDeviceInfoTimer.Interval = 2000;     //2s
            // Setting Enabled starts the timer, with the first tick due about 2000 ms later. The
            // Tick event is raised through the creating thread's message loop, so no tick can run
            // before this constructor returns.
            m_getPuDeviceInfoTimer.Enabled = true;
            // Created after the timer is enabled. This still happens before the first tick,
            // because that tick cannot be dispatched on this thread until the constructor has
            // finished.
            m_puGotDeviceInfo = new System.Collections.ArrayList();
        }
    }
}
