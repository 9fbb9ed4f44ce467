/*
 * Native replies arrive here as raw pointers. They are unmarshalled into managed structs or lists
 * on the calling thread, then queued with BeginInvoke on the main form, so that a matching proc
 * method runs on the user interface thread and forwards the data to cuToInterface, the event log
 * or the search helpers held in m_globalParam. Every queueing step first checks that the main form
 * exists and has a handle, and otherwise drops the reply. Dispatch delegates live in fields that
 * are created on first use and reused by later replies of the same kind. Search replies are routed
 * by stSearchInfo.iType: PU-channel, UA and user-group results are handled synchronously, and the
 * rest are converted to managed data and queued. A PU list query is also queued to the interface
 * thread, where it is skipped if the sender reports it as already sent, and BVSearchResponse holds
 * the managed form of log and PU-channel search records.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using SelraRix;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {
        public delegate void GARNEMEX_Cmd_ControlResult(IntPtr session, IntPtr pCommand, IntPtr pEvent);

        public delegate void GARNEMEX_OnResponseProtobuf(int method, int submethod, int customMethod, IntPtr data, int length);

        /// <summary>
        /// When one of these delegate types is passed to BeginInvoke, the Object array that goes
        /// with it must match its parameters in count, order and type, or the queued call fails
        /// later on the user interface thread rather than at the point of queueing.
        /// </summary>
        private delegate void OnDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo decoderDeviceInfo);
        private delegate void OnDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderList);
        private delegate void OnDecoderOptions(GARNEMEX_DECCFG_Options decoderOptions, string decoderID);
        private delegate void OnGetDecChanParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex);
        private delegate void OnGetDisChanParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex);
        private delegate void OnNruList(GARNEMEX_NRUCFG_NRUItem[] nruList);
        private delegate void OnNruScheduleList(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList);
        private delegate void OnGetNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule,
                                                    GARNEMEX_NRUCFG_Storage_PU[] puList,
                                                    ArrayList[] channelList);
        private delegate void OnGetNruInfo(GARNEMEX_NRUCFG_NRUInfo nruInfo, GARNEMEX_NRUCFG_StorageMedia[] disks);

        private delegate void OnPuCarInfo(string puId, GARNEMEX_PUCFG_CarInfo carinfo);
        private delegate void OnPuDeviceInfo(GARNEMEX_PUCFG_DeviceInfo deviceInfo);
        private delegate void OnStorageSchedule(string puId, int index, GARNEMEX_PUCFG_Storage_Schedule storageSchedule);
        private delegate void OnVideoIn(string puId, int index, GARNEMEX_PUCFG_VideoIn videoIn);
        private delegate void OnAudioIn(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AudioIn audioIn);
        private delegate void OnAudioOut(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AudioOut audioOut);
        private delegate void OnAlertIn(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AlertIn alertIn);
        private delegate void OnAlertOut(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AlertOut alertOut);
        private delegate void OnPuWifi(String puId, GARNEMEX_PUCFG_Wifi wifi, IntPtr userData);
        public delegate void OnPuServerInfo(string puId, GARNEMEX_PUCFG_Servers serverInfo);
        private delegate void OnPuUpdateStatus(string puId, GARNEMEX_PUCFG_UpdateStatus updateStatus);
        private delegate void OnZFYInfo(string puId, GARNEMEX_PUCFG_ZFYInfo zfyInfo);
        private delegate void OnImageExposure(string puId, int index, GARNEMEX_PUCFG_ImageExposure imageExposure);
        private delegate void OnLoginCMSChannelInfo(string puId, int index, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray);
        private delegate void OnPuLightInfo(string puId, GARNEMEX_PUCFG_MiscHardware[] lightInfo);
        private delegate void OnPuRadioNetList(string puId, GARNEMEX_PUCFG_RadioNetwork[] radioNet, IntPtr userData);
        private delegate void OnRegionList(GARNEMEX_Region_Base[] regionBases);
        private delegate void OnSetRegionReply(GARNEMEX_Region_Base regionBase, bool result);

        private delegate void DgtOnGetMapRegionInfo(GARNEMEX_Region_Info baseRegionInfo);
        private delegate void DgtOnGetMapRegionList(List<GARNEMEX_Region_Base> baseRegionList);
        private delegate void DgtOnGetMapRegionRouteList(List<GARNEMEX_Route_Path> baseRegionInfo);
        private delegate void DgtOnGetRouteMapRegionList(List<GARNEMEX_Route_Plan> baseRegionInfo);
        private delegate void DgtOnGetRoutePathMapRegionInfo(GARNEMEX_Route_Path baseRegionInfo);
        private delegate void GetUserCmpResult(GARNEMEX_UCFG_User_CmpResult cmpResult, IntPtr userData);

        private delegate void OnEncoderParam(string puId, int index, CuSession.Channel channel);
        private delegate void OnGetVtduInfo(GARNEMEX_VTDUCFG_VTDUInfo vtduInfo);
        private delegate void OnVtduList(GARNEMEX_VTDUCFG_VTDUItem[] vtduList);
        private delegate void OnPuPowerInfo(string puId, GARNEMEX_PUCFG_Power power);
        private delegate void OnPuEthernet(string puId, GARNEMEX_PUCFG_Ethernet ethernet);

        private delegate void OnConfList(ArrayList confList, int iTargetIndex);
        private delegate void OnList(ArrayList confList);
        private delegate void OnConfParticipatorDefaultConf(GARNEMEX_Conf_BaseInfo confInfo, string szTargetID);
        private delegate void OnGetDeleteConfList(ArrayList confList);

        private delegate void OnConferenceInfo(ConferenceInfo info, int iTargetIndex);

        private delegate void OnControl(IntPtr session, string id, int device, int subMethod, int result, IntPtr usrData, Object cmdData);
        private delegate void OnQuery(IntPtr session, string id, int device, int subMethod, int result, IntPtr usrData);

        private delegate void OnGetRegion(GARNEMEX_Region_Info regionInfo);
        private delegate void OnPuRegionList(string puid, GARNEMEX_Region_Base[] regionBases);
        private delegate void OnGetPuRegion(GARNEMEX_Region_Info regionInfo, string id);
        private delegate void OnDelPuRegion(GARNEMEX_Region_Base regionBase, string id);
        private delegate void OnSetPuRegion(GARNEMEX_Region_Base regionBase, string id);
        private delegate void OnAddPuRegion(GARNEMEX_Region_Base regionBase, string id);

        private delegate void OnGetPuLinkAction(GARNEMEX_Event_LinkAction linkAction, string id);
        private delegate void OnAlarmEventActionList(GARNEMEX_Event_LinkAction_Base[] actionBases);
        private delegate void OnGetAlarmEventAction(GARNEMEX_Event_LinkAction linkAction, ArrayList actions, ArrayList actionObjs, ArrayList sources);
        private delegate void OnPuLinkActionList(string puid, GARNEMEX_Event_LinkAction_Base[] actionBases);
        private delegate void OnDelPuLinkAction(GARNEMEX_Event_LinkAction_Base linkAction, string id);
        private delegate void OnAddPuLinkAction(GARNEMEX_Event_LinkAction_Base linkAction, string id);
        private delegate void OnSetPuLinkAction(GARNEMEX_Event_LinkAction_Base linkAction, string id);
        
        private delegate void OnGetLogQurryResult(LogResult result);
        private delegate void OnGetHistoryMessage(ArrayList lstHistoryMsg, IntPtr pUserData, string szTargetId, GARNEMEX_SearchInfo searchInfo);

        private delegate void OnGetSearchResponse(BVSearchResponse searchResponse, IntPtr pUserData, string szTargetId);

        private delegate void SearchServerEventResponse(GARNEMEX_Search_Response response, GARNEMEX_Event_SourceSaved[] eventList);

        /// <summary>
        /// Because this is a struct holding an ArrayList reference, copying it copies only that
        /// reference, so every copy of one value sees the same participators list object.
        /// </summary>
        public struct ConferenceInfo
        {
            public GARNEMEX_Conf_BaseInfo baseInfo;
            public GARNEMEX_Conf_Participator_Info creator;
            public ArrayList participators;
        }


        private delegate void OnGetServerCurrentTime(GARNEMEX_CMSCFG_WallTime cmsCfg_WallTime);
        private delegate void OnGetPuDeviceTime(string puId, GARNEMEX_WallTime deviceTime);
        private delegate void OnPuRecordStatus(String puId, GARNEMEX_PUCFG_RecordStatus recordStatusInfo);
        private delegate void OnGetSignalFailed(string puId, IntPtr userData);
        private delegate void OnGetBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList);
        private delegate void OnGetBWListConfigInfo(string cmsID, GARNEMEX_CMSCFG_BWList_Info info);
        private delegate void OnGetChannelStatusInfo(string vtduId, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray);

        private delegate void OnPuStorageMedia(IntPtr session, string puId, int device, GARNEMEX_PUCFG_Storage_Media[] storageMedia);
        private delegate void OnPuStorageRule(IntPtr session, string puId, int device, GARNEMEX_PUCFG_Storage_Rule storageRule);
        private delegate void OnPuStorageFormat(IntPtr session, string puId, int device, GARNEMEX_PUCFG_Storage_Format storageFormat);
        private delegate void OnPuGpsInfo(IntPtr session, string puId, int device, GARNEMEX_PUCFG_GPSData gpsdata);
        private delegate void OnPuGpsParam(IntPtr session, string puId, int device, GARNEMEX_PUCFG_GPSParam param);
        private delegate void OnPuGpsSpeedLimit(IntPtr session, string puId, int device, GARNEMEX_PUCFG_GPSSpeedLimit param);
        private delegate void OnPuOnlineControl(string puId, GARNEMEX_PUCFG_OnlineControl onlineControl);
        private delegate void OnPuPtzAttr(IntPtr session, string puId,int ptzIndex, GARNEMEX_PUCFG_PTZAttr ptzAttr, bool usrCtrlData);
        private delegate void OnPuSnapshotParam(string puId, int index, GARNEMEX_PUCFG_SnapshotParam snapshotParam);
        private delegate void OnSerialPort(IntPtr session, string puId, int index, GARNEMEX_PUCFG_SerialPort serialPort);
        private delegate void OnGetRemotePuGroupList(IntPtr session, GARNEMEX_PUCFG_GroupItem[] itemList);
        private delegate void OnGetRemotePuGroupInfo(GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList);
        private delegate void OnGetPuDeviceInfoTick(CuSession.Pu pu);
        private delegate void OnGetPuListCmd(CuSession.Session session);

        /// <summary>
        /// The native reply is unmarshalled on the calling thread, and the managed copy is passed
        /// to the main form by BeginInvoke so that the interface update runs on the user interface
        /// thread. If the form has no handle, the reply is dropped.
        /// </summary>
        private void onGetPuLinkAction(IntPtr session, String puid, IntPtr data)
        {
            // The reply is unmarshalled before the form check, so the native data is read even
            // when the form is missing and the result is then thrown away.
            GARNEMEX_Event_LinkAction linkAction = (GARNEMEX_Event_LinkAction)Marshal.PtrToStructure(
                                                                                   data,
                                                                                   typeof(GARNEMEX_Event_LinkAction));
            // Control.BeginInvoke throws if the control has no window handle, so this check,
            // repeated before every BeginInvoke in this class, turns a missing or not yet shown
            // form into a silently dropped reply instead of an exception on the callback thread.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                // The dispatch delegate is created once on first use and then reused for later
                // replies.
                if (deleOnGetPuLinkAction == null)
                {
                    deleOnGetPuLinkAction = new OnGetPuLinkAction(procOnGetPuLinkAction);
                }
                // BeginInvoke returns without waiting, so this callback finishes before
                // procOnGetPuLinkAction runs. The array order, linkAction then puid, must match
                // the OnGetPuLinkAction parameters.
                m_globalParam.mainForm.BeginInvoke(deleOnGetPuLinkAction, new Object[] { linkAction, puid });
            }
        }

        /// <summary>
        /// Runs on the user interface thread. The delegate passes the action first and the id
        /// second, and this method swaps them because cuToInterface.onAddPuLinkAction takes the id
        /// first.
        /// </summary>
        private void procOnAddPuLinkAction(GARNEMEX_Event_LinkAction_Base actionBase, String puid)
        {
            m_globalParam.cuToInterface.onAddPuLinkAction(puid, actionBase);
        }
        /// <summary>
        /// The add and set replies read a full GARNEMEX_Event_LinkAction from usrData but forward only
        /// its stBase. The result argument is not used.
        /// </summary>
        private void onAddPuLinkAction(IntPtr usrData, String puid, int result)
        {
            GARNEMEX_Event_LinkAction action = (GARNEMEX_Event_LinkAction)Marshal.PtrToStructure(
                                                                            usrData,
                                                                            typeof(GARNEMEX_Event_LinkAction));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnAddPuLinkAction == null)
                {
                    deleOnAddPuLinkAction = new OnAddPuLinkAction(procOnAddPuLinkAction);
                }
                // Only stBase is boxed into the queued array, so the user interface side never
                // sees the other fields of the unmarshalled action.
                m_globalParam.mainForm.BeginInvoke(deleOnAddPuLinkAction, new Object[] { action.stBase, puid });
            }
        }

        /// <summary>
        /// Same pattern as the add case: it runs on the interface thread and passes the id before
        /// the action base to cuToInterface.
        /// </summary>
        private void procOnSetPuLinkAction(GARNEMEX_Event_LinkAction_Base actionBase, String puid)
        {
            m_globalParam.cuToInterface.onSetPuLinkAction(puid, actionBase);
        }
        private void onSetPuLinkAction(IntPtr usrData, String puid, int result)
        {
            GARNEMEX_Event_LinkAction action = (GARNEMEX_Event_LinkAction)Marshal.PtrToStructure(
                                                                               usrData,
                                                                               typeof(GARNEMEX_Event_LinkAction));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnSetPuLinkAction == null)
                {
                    deleOnSetPuLinkAction = new OnSetPuLinkAction(procOnSetPuLinkAction);
                }

                // The argument order, stBase then puid, matches OnSetPuLinkAction, which
                // procOnSetPuLinkAction reverses for cuToInterface.
                m_globalParam.mainForm.BeginInvoke(deleOnSetPuLinkAction, new Object[] { action.stBase, puid});
            }
        }

        /// <summary>
        /// Forwards the deleted base entry, id first, on the user interface thread.
        /// </summary>
        private void procOnDelPuLinkAction(GARNEMEX_Event_LinkAction_Base actionBase, String puid)
        {
            m_globalParam.cuToInterface.onDelPuLinkAction(puid, actionBase);
        }
        /// <summary>
        /// Unlike add and set, the delete reply reads only GARNEMEX_Event_LinkAction_Base from usrData,
        /// so that pointer must reference a base struct.
        /// </summary>
        private void onDelPuLinkAction(IntPtr usrData, String puid, int result)
        {
            GARNEMEX_Event_LinkAction_Base actionBase = (GARNEMEX_Event_LinkAction_Base)Marshal.PtrToStructure(
                                                                                       usrData,
                                                                                       typeof(GARNEMEX_Event_LinkAction_Base));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnDelPuLinkAction == null)
                {
                    deleOnDelPuLinkAction = new OnDelPuLinkAction(procOnDelPuLinkAction);
                }
                // The base struct read from usrData is queued by value, so the interface handler
                // gets it even after the native buffer has been released.
                m_globalParam.mainForm.BeginInvoke(deleOnDelPuLinkAction, new Object[] { actionBase, puid });
            }
        }

        /// <summary>
        /// The LogResult is built here on the callback thread so the queued call carries managed
        /// data only.
        /// </summary>
        private void onGetLogQurryResult(IntPtr usrData)
        {
            GARNEMEX_Search_Response response = (GARNEMEX_Search_Response)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Search_Response));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetLogQurryResult == null)
                {
                    deleOnGetLogQurryResult = new OnGetLogQurryResult(procOnGetLogQurryResult);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetLogQurryResult, new Object[] { new LogResult(response) });
            }
        }

        /// <summary>
        /// Runs on the user interface thread. Both onGetLogQurryResult and the fallback branch of
        /// onGetSearchResponseResult end here through the shared deleOnGetLogQurryResult field.
        /// </summary>
        private void procOnGetLogQurryResult(LogResult result)
        {
            m_globalParam.cuToInterface.onGetLogQurryResult(result);
        }

        /// <summary>
        /// pUserData is handed through untouched from the native callback, so this class never
        /// reads it and its meaning is left to cuToInterface.
        /// </summary>
        private void procOnGetHistoryMessage(ArrayList lstHistoryMsg, IntPtr pUserData, string szTargetId, GARNEMEX_SearchInfo searchInfo)
        {
            m_globalParam.cuToInterface.OnGetHistoryMessage(lstHistoryMsg, pUserData, szTargetId, searchInfo);
        }

        //查询结果转换函数
        private void onGetSearchResponseResult(IntPtr session, IntPtr responseData, IntPtr userData, string szTargetId)
        {
            // A null reply pointer is dropped here, before any unmarshalling, so no handler runs
            // and the interface is never told.
            if (responseData == IntPtr.Zero)
                return;
            // The header is unmarshalled into a managed struct, but its pData field still points
            // into native memory. For this reason the log, server-event and cached-message
            // branches turn the records into managed data before anything is queued.
            GARNEMEX_Search_Response response = (GARNEMEX_Search_Response)Marshal.PtrToStructure(responseData, typeof(GARNEMEX_Search_Response));
            // Each search type is dispatched by iType. Device, UA and user-group results are
            // handled on the calling thread, while log, server-event and cached-message results go
            // through BeginInvoke to the user interface thread.
            if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_PU_CHANNEL)
            {
                // OnBeginGetResult runs before the session event so that bFirstResult is already
                // set for this reply when Cmd_OnGetSearchPuList reads it.
                m_globalParam.m_SearchPuListManual.OnBeginGetResult(response);
                // The PU-channel reply is passed to the session event first and to
                // SearchPuListResult second. Both run synchronously here, before this callback
                // returns.
                m_globalParam.garnemexSession.SessionEvent.Cmd_OnGetSearchPuList(session, response, m_globalParam.m_SearchPuListManual.bFirstResult);
                m_globalParam.m_SearchPuListManual.SearchPuListResult(response, userData);
                return;
            }
            else if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_UA_DEVICE)
            {
                // Unlike the PU-channel branch, no OnBeginGetResult call comes before this one,
                // and Cmd_OnGetSearchUAList is given no first-result flag.
                m_globalParam.garnemexSession.SessionEvent.Cmd_OnGetSearchUAList(session, response);
                m_globalParam.m_SearchPuListManual.SearchUAListResult(response, userData);
                return;
            }
            else if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_LOG)
            {
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (deleOnGetSearchResponse == null)
                    {
                        deleOnGetSearchResponse = new OnGetSearchResponse(procOnGetSearchResponse);
                    }
                    // The reply is converted into a BVSearchResponse here, on the native callback
                    // thread, while pData is still readable. Only the managed copy is queued to
                    // the user interface thread.
                    m_globalParam.mainForm.BeginInvoke(deleOnGetSearchResponse, new Object[] { new BVSearchResponse(response), userData, szTargetId });
                }
            }
            else if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_USRGROUP_DATA)
            {
                // The same order applies here: OnBeginGetResult first, so BFirstResult is current
                // when Cmd_OnSearchUserList reads it.
                m_globalParam.m_SearchUserList.OnBeginGetResult(response);
                m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnSearchUserList(session, response, m_globalParam.m_SearchUserList.BFirstResult);
                m_globalParam.m_SearchUserList.SearchUserListResult(response, userData);
            }
            else if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_EVENT_CMSSOURCE)
            {
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (deleSearchServerEventResponse == null)
                    {
                        deleSearchServerEventResponse = new SearchServerEventResponse(procSearchServerEventResponse);
                    }
                    // The records are read from response.pData here, on the native callback thread,
                    // while the buffer is still valid. Only the managed copy is queued.
                    GARNEMEX_Event_SourceSaved[] eventList = readServerEventList(response);
                    // eventList is read only inside the form check, so when there is no form the
                    // server-event records are never read at all. The queued array holds the
                    // header first and the records second, as SearchServerEventResponse expects.
                    m_globalParam.mainForm.BeginInvoke(deleSearchServerEventResponse, new Object[] { response, eventList });
                }
            }

            else if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_CACHED_IMMSG)
            {
                // The search info is copied out now so that the user interface handler still gets
                // it together with the converted messages.
                GARNEMEX_SearchInfo searchInfo = response.stSearchInfo;

                // Records lie back to back from pData. For a count of 3, the pointer advances by
                // three times Marshal.SizeOf(GARNEMEX_Search_IMMsg), and a count of zero gives an
                // empty list that is still passed on.
                IntPtr pHMessage = response.pData;
                ArrayList lstHistoryMsg = new ArrayList();
                for (int i = 0; i < response.iCount; ++i)
                {
                    GARNEMEX_Search_IMMsg msgTemp = new GARNEMEX_Search_IMMsg();
                    // Each record is read at the current cursor, and the cursor then moves forward
                    // by one record size at the end of the loop body.
                    msgTemp = (GARNEMEX_Search_IMMsg)Marshal.PtrToStructure(pHMessage, typeof(GARNEMEX_Search_IMMsg));

                    // A new msg and new ID arrays are created on every pass, so no two list
                    // entries share an ID buffer.
                    GARNEMEX_History_IMMsg msg = new GARNEMEX_History_IMMsg();
                    // Every ID buffer gets a fixed length of GARNEMEX_LEN_32, so a null native pointer
                    // leaves that ID as all zero bytes instead of null.
                    msg.m_szSendDevID = new byte[(int)EnumLen.GARNEMEX_LEN_32];
                    msg.m_szSendUserID = new byte[(int)EnumLen.GARNEMEX_LEN_32];
                    msg.m_szConfID = new byte[(int)EnumLen.GARNEMEX_LEN_32];
                    msg.m_szRecvDevID = new byte[(int)EnumLen.GARNEMEX_LEN_32];
                    msg.m_szRecvUserID = new byte[(int)EnumLen.GARNEMEX_LEN_32];
                    // Each ID is copied as exactly 32 bytes, so the native side must provide at
                    // least that many bytes behind every non-null pointer.
                    if (msgTemp.szSendDevID != IntPtr.Zero)
                    {
                        Marshal.Copy(msgTemp.szSendDevID, msg.m_szSendDevID, 0, (int)EnumLen.GARNEMEX_LEN_32);
                    }
                    if (msgTemp.szSendUserID != IntPtr.Zero)
                    {
                        Marshal.Copy(msgTemp.szSendUserID, msg.m_szSendUserID, 0, (int)EnumLen.GARNEMEX_LEN_32);
                    }

                    if (msgTemp.szConfID != IntPtr.Zero)
                    {
                        Marshal.Copy(msgTemp.szConfID, msg.m_szConfID, 0, (int)EnumLen.GARNEMEX_LEN_32);
                    }
                    if (msgTemp.szRecvDevID != IntPtr.Zero)
                    {
                        Marshal.Copy(msgTemp.szRecvDevID, msg.m_szRecvDevID, 0, (int)EnumLen.GARNEMEX_LEN_32);
                    }
                    if (msgTemp.szRecvUserID != IntPtr.Zero)
                    {
                        Marshal.Copy(msgTemp.szRecvUserID, msg.m_szRecvUserID, 0, (int)EnumLen.GARNEMEX_LEN_32);
                    }

                    // These two fields are plain values and are copied straight across.
                    msg.iHasBeenRecv = msgTemp.iHasBeenRecv;
                    msg.iCombMsgOrder = msgTemp.iCombMsgOrder;
                    // Assigning the struct would leave stMsg sharing the array from msgTemp. A new
                    // array is filled element by element so each history entry holds its own copy
                    // of the text.
                    msg.stMsg = msgTemp.stMsg;
                    msg.stMsg.stMsg = new byte[(int)EnumImMsgMaxLen.imMaxStringLengthSys];
                    // Exactly imMaxStringLengthSys bytes are read, so the unmarshalled stMsg.stMsg
                    // must be at least that long.
                    for (int j = 0; j < (int)EnumImMsgMaxLen.imMaxStringLengthSys; j++)
                    {
                        msg.stMsg.stMsg[j] = msgTemp.stMsg.stMsg[j];
                    }

                    lstHistoryMsg.Add(msg);
                    pHMessage += Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsg));
                }

                // If the main form is gone or has no handle yet, the converted list is built and
                // then silently discarded.
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (deleOnGetHistoryMessage == null)
                    {
                        deleOnGetHistoryMessage = new OnGetHistoryMessage(procOnGetHistoryMessage);
                    }
                    // The order lstHistoryMsg, userData, szTargetId, searchInfo matches
                    // OnGetHistoryMessage, and procOnGetHistoryMessage keeps that order for
                    // cuToInterface.
                    m_globalParam.mainForm.BeginInvoke(deleOnGetHistoryMessage, new Object[] { lstHistoryMsg, userData, szTargetId, searchInfo });
                }
            }
            else
            {
                // Every other search type falls back to the log result path, the same one that
                // onGetLogQurryResult uses.
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    // This field is shared with onGetLogQurryResult, so whichever path runs first
                    // creates the delegate and the other reuses it.
                    if (deleOnGetLogQurryResult == null)
                    {
                        deleOnGetLogQurryResult = new OnGetLogQurryResult(procOnGetLogQurryResult);
                    }
                    m_globalParam.mainForm.BeginInvoke(deleOnGetLogQurryResult, new Object[] { new LogResult(response) });
                }
            }
        }

        /// <summary>
        /// Runs on the user interface thread and moves szTargetId to the front, as
        /// cuToInterface.onGetSearchResponse expects.
        /// </summary>
        private void procOnGetSearchResponse(BVSearchResponse searchResponse, IntPtr pUserData, string szTargetId)
        {
            m_globalParam.cuToInterface.onGetSearchResponse(szTargetId, searchResponse, pUserData);
        }

        //服务器事件查询的结果
        private static GARNEMEX_Event_SourceSaved[] readServerEventList(GARNEMEX_Search_Response response)
        {
            IntPtr pCmsSource = response.pData;
            // The array length comes from iCount. For a count of 2 with a record size S, records
            // are read at pData and at pData plus S, and a count of zero returns an empty array
            // without reading pData.
            GARNEMEX_Event_SourceSaved[] eventList = new GARNEMEX_Event_SourceSaved[response.iCount];
            for (int i = 0; i < response.iCount; ++i)
            {
                GARNEMEX_Event_SourceSaved temp = (GARNEMEX_Event_SourceSaved)Marshal.PtrToStructure(pCmsSource, typeof(GARNEMEX_Event_SourceSaved));
                eventList[i] = temp;
                pCmsSource += Marshal.SizeOf(typeof(GARNEMEX_Event_SourceSaved));
            }
            return eventList;
        }

        private void procSearchServerEventResponse(GARNEMEX_Search_Response response, GARNEMEX_Event_SourceSaved[] eventList)
        {
            // m_globalParam was already dereferenced before this call was queued, so this check
            // only guards the later event log access.
            if (m_globalParam == null)
            {
                return;
            }
            if (m_globalParam.eventLog != null)
            {
                // The event log always receives the list first. The event manager form gets the
                // header and records only when it exists, so a closed manager form does not stop
                // the event log update.
                m_globalParam.eventLog.onGetCmsEvtBySearch(eventList);
                if (m_globalParam.eventLog.m_formEventManager != null)
                {
                    m_globalParam.eventLog.m_formEventManager.getServerEventList(response, eventList);
                }
            }
        }

        /// <summary>
        /// Decoder replies that arrive after the default session is gone are ignored rather than
        /// shown.
        /// </summary>
        private void procOnGetDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.onGetDecoderDeviceList(decoderList);
        }

        /// <summary>
        /// The dataCount records are read sequentially from data. A count of zero gives an empty
        /// array, and a negative count would throw when the array is allocated.
        /// </summary>
        private void onGetDecoderDeviceList(IntPtr session, IntPtr data, int dataCount)
        {
            IntPtr ptrItem = data;
            GARNEMEX_DECCFG_BaseInfo[] decoderList = new GARNEMEX_DECCFG_BaseInfo[dataCount];
            for (int i = 0; i < dataCount; ++i)
            {
                decoderList[i] = (GARNEMEX_DECCFG_BaseInfo)Marshal.PtrToStructure(ptrItem, typeof(GARNEMEX_DECCFG_BaseInfo));
                ptrItem += Marshal.SizeOf(typeof(GARNEMEX_DECCFG_BaseInfo));
            }

            // The decoder array is filled before this check, so when the form is missing the
            // records are read and then discarded.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnDecoderDeviceList == null)
                {
                    deleOnDecoderDeviceList = new OnDecoderDeviceList(procOnGetDecoderDeviceList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnDecoderDeviceList, new Object[] { decoderList });
            }
        }

        private void procOnGetDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo decoderDeviceInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.onGetDecoderDeviceInfo(decoderDeviceInfo);
        }
        private void onGetDecoderDeviceInfo(IntPtr session, IntPtr data)
        {
            // The device info is unmarshalled on the callback thread, and only the managed struct
            // is queued.
            GARNEMEX_DECCFG_DeviceInfo decoderDeviceInfo = (GARNEMEX_DECCFG_DeviceInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_DECCFG_DeviceInfo));

            // Both checks test the same condition, so the inner one never changes the outcome.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (deleOnDecoderDeviceInfo == null)
                    {
                        deleOnDecoderDeviceInfo = new OnDecoderDeviceInfo(procOnGetDecoderDeviceInfo);
                    }
                    m_globalParam.mainForm.BeginInvoke(deleOnDecoderDeviceInfo, new Object[] { decoderDeviceInfo });
                }
            }
        }

        private void procOnGetDecoderOptions(GARNEMEX_DECCFG_Options decoderOptions, string decoderID)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.onGetDecoderOptions(decoderOptions, decoderID);
        }
        private void onGetDecoderOptions(IntPtr session, IntPtr data, string id)
        {
            // The options struct and the decoder id are queued together, so
            // procOnGetDecoderOptions receives them in the OnDecoderOptions order.
            GARNEMEX_DECCFG_Options decoderOptions = (GARNEMEX_DECCFG_Options)Marshal.PtrToStructure(data, typeof(GARNEMEX_DECCFG_Options));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnDecoderOptions == null)
                {
                    deleOnDecoderOptions = new OnDecoderOptions(procOnGetDecoderOptions);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnDecoderOptions, new Object[] { decoderOptions, id });
            }
        }

        private void procOnGetDecoderChannelParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // decoderId and decChanIndex go to cuToInterface unchanged after the default-session
            // check.
            m_globalParam.cuToInterface.onGetDecoderChannelParam(decoderParam, decoderId, decChanIndex);
        }
        private void onGetDecoderChannelParam(IntPtr hSession, string decoderId, int decChanIndex, IntPtr decChanParam)
        {
            GARNEMEX_DECCFG_DecoderParam decoderParam = (GARNEMEX_DECCFG_DecoderParam)Marshal.PtrToStructure(
                                                                                      decChanParam,
                                                                                      typeof(GARNEMEX_DECCFG_DecoderParam));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                // This field holds the decoder-channel delegate, and the display-channel path
                // below uses its own deleOnGetDisChanParam field.
                if (deleOnGetChanParam == null)
                {
                    deleOnGetChanParam = new OnGetDecChanParam(procOnGetDecoderChannelParam);
                }
                // decChanIndex is boxed into the object array when the call is queued, so the
                // handler sees the index value as it was at that moment.
                m_globalParam.mainForm.BeginInvoke(deleOnGetChanParam, new Object[] { decoderParam, decoderId, decChanIndex });
            }
        }

        private void procOnGetDisplayChannelParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Like the other decoder handlers, this returns without notifying the interface once
            // DefaultSession is null.
            m_globalParam.cuToInterface.onGetDisplayChannelParam(displayParam, decoderId, disChanIndex);
        }
        private void onGetDisplayChannelParam(IntPtr hSession, string decoderId, int disChanIndex, IntPtr disChanParam)
        {
            GARNEMEX_DECCFG_DisplayParam displayParam = (GARNEMEX_DECCFG_DisplayParam)Marshal.PtrToStructure(
                                                                                        disChanParam,
                                                                                        typeof(GARNEMEX_DECCFG_DisplayParam));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetDisChanParam == null)
                {
                    deleOnGetDisChanParam = new OnGetDisChanParam(procOnGetDisplayChannelParam);
                }
                // displayParam, decoderId and disChanIndex are queued in the order that
                // OnGetDisChanParam declares.
                m_globalParam.mainForm.BeginInvoke(deleOnGetDisChanParam, new Object[] { displayParam, decoderId, disChanIndex });
            }
        }

        /// <summary>
        /// Runs on the user interface thread. A PU list query that is already in flight for this
        /// session is not sent again, as decided by alreadySent on the command with its send
        /// function still unset.
        /// </summary>
        private void procOnGetPuListCmd(CuSession.Session session)
        {
            // The command carries the session as its data and no pu, with the query type and the
            // PU-get method, and this is what alreadySent receives.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = session;
            cmd.pu = null;
            cmd.commandType = (int)EnumCUServiceType.GARNEMEX_SERVICE_TYPE_QUERY;
            cmd.commandOper = (int)EnumGARNEMEXQueryMethod.GARNEMEX_METHOD_PU_GET;
            if (m_globalParam.netCmdSender.alreadySent(cmd))
            {
                return;
            }
            // The send function is attached only after the duplicate check.
            cmd.sendFunction = m_globalParam.garnemexSession.getPuList;
            // getPuList is bound as a method group, so the delegate captures the garnemexSession
            // object as it is at this moment, and the sender later calls that object's getPuList.
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// The request is queued to the user interface thread so the duplicate check and the send
        /// happen in the same place as other interface work.
        /// </summary>
        private void GetPuListCmd(CuSession.Session session)
        {
            // With no form handle, the request is dropped before any duplicate check or send, so
            // no PU list query goes out.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetPuListCmd == null)
                {
                    deleOnGetPuListCmd = new OnGetPuListCmd(procOnGetPuListCmd);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetPuListCmd, new Object[] { session });
            }
        }
    }

    /// <summary>
    /// This is a managed copy of a search reply. Only the log and PU-channel types are unpacked,
    /// and for any other type both lists stay null.
    /// </summary>
    public class BVSearchResponse
    {
        public GARNEMEX_SearchInfo searchInfo;
        /// <summary>
        /// For a log reply pulist stays null, and for a PU-channel reply fileInfo stays null. Only
        /// the list that matches searchInfo.iType is ever created.
        /// </summary>
        public List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> fileInfo;
        public List<GARNEMEX_PUChannelInfo> pulist;

        /// <summary>
        /// pData must point to iCount contiguous records of the type that matches iType, and this
        /// must be read while the native buffer is still valid.
        /// </summary>
        public BVSearchResponse(GARNEMEX_Search_Response searchResponse)
        {
            // searchInfo is copied for every reply type, including types that leave both lists
            // null.
            searchInfo = searchResponse.stSearchInfo;
            // pData is a local cursor that moves forward by one record size per item read.
            IntPtr pData = searchResponse.pData;
            switch (searchResponse.stSearchInfo.iType)
            {
                case (int)EnumSearchType.GARNEMEX_SEARCH_LOG:
                    // The list is created before the loop, so a log reply with iCount 0 yields an
                    // empty, non-null fileInfo.
                    fileInfo = new List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo>();
                    for (int i = 0; i < searchResponse.iCount; ++i)
                    {
                        BVSearchLogAdapt.GARNEMEX_Search_FileInfo temp = (BVSearchLogAdapt.GARNEMEX_Search_FileInfo)Marshal.PtrToStructure(pData, typeof(BVSearchLogAdapt.GARNEMEX_Search_FileInfo));
                        fileInfo.Add(temp);
                        pData += Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileInfo));
                    }
                    break;
                case (int)EnumSearchType.GARNEMEX_SEARCH_PU_CHANNEL:
                    // As with the log case, a PU-channel reply with iCount 0 still yields an
                    // empty, non-null pulist.
                    pulist = new List<GARNEMEX_PUChannelInfo>();
                    for (int i = 0; i < searchResponse.iCount; ++i)
                    {
                        GARNEMEX_PUChannelInfo temp = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(pData, typeof(GARNEMEX_PUChannelInfo));
                        pulist.Add(temp);
                        pData += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
                    }
                    break;
            }
        }
    }
}
