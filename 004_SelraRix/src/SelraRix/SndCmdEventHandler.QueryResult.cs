/*
 * Routes the native session layer's query-result callbacks to the handlers that update the
 * client's cached devices, users, conferences, maps and servers. OnQueryResult drops events that
 * do not belong to the active default session, copies the command and event structures into
 * managed values, and hands plug-owned commands to the main form. It then settles empty results
 * and either switches on the sub-method to a handler or posts the failure to the form's thread.
 * Several handlers split the work: a public On method copies the native structure on the callback
 * thread and queues a proc method through BeginInvoke, which updates the cached Pu or Channel on
 * the form's thread and notifies the interface layer. Device-info replies are also collected in
 * m_puGotDeviceInfo, which getPuDeviceInfoTick drains in one batch, and OnResponseProtobuf copies
 * a raw buffer for the main form.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {
        /// <summary>
        /// Handles one completed query. pCommand and pEvent are read with Marshal.PtrToStructure,
        /// so they must point to valid GARNEMEX_Command and GARNEMEX_Event_SessionCmd layouts while
        /// the call runs. Pointers inside those copies, such as pData and pUserData, still refer to
        /// native memory. This method frees pUserData itself in three places: the empty user-info
        /// reply, a successful group-info reply and a successful decoder-options reply. Elsewhere
        /// it is passed on or left as it is.
        /// </summary>
        public void OnQueryResult(IntPtr session, IntPtr pCommand, IntPtr pEvent)
        {
            // Results are ignored when there is no default session, when the handle differs from
            // the default session's handle, or when the default session's status flag is false. As
            // a result, none of the handlers below ever sees another session's reply.
            if (m_globalParam.garnemexSession.DefaultSession == null ||
                (IntPtr)session != m_globalParam.garnemexSession.DefaultSession.session ||
                !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            GARNEMEX_Command pNewCommand = (GARNEMEX_Command)Marshal.PtrToStructure(pCommand, typeof(GARNEMEX_Command));
            GARNEMEX_Event_SessionCmd pQueryResult = (GARNEMEX_Event_SessionCmd)Marshal.PtrToStructure(pEvent, typeof(GARNEMEX_Event_SessionCmd));

            // The user-data value doubles as a plug id. If the main form's plug manager knows that
            // id, the whole event is forwarded to OnGARNEMEXQueryControlEvent and none of the
            // handling below runs, including the failure path.
            int uid = (int)pNewCommand.pUserData;
            GlobalParam globalParam = GlobalParam.GetInstance();
            // GetInstance is a lookup separate from m_globalParam. When it returns null the plug
            // check is skipped and the result is handled as an ordinary query.
            if (null != globalParam)
            {
                spPlugInterrelate.PlugInterface plug = null;
                if (globalParam.mainForm.PlugManage.GetPlug(uid, out plug))
                {
                    // The raw pointers are forwarded, not the managed copies, so the form reads
                    // the native structures itself.
                    this.m_globalParam.mainForm.OnGARNEMEXQueryControlEvent(session, pCommand, pEvent);
                    return;
                }
            }

            // An empty result is handled in this block. Most submethods return here. Only the
            // listed map, network, black/white-list, NRU schedule-list and policy queries, the
            // device-info query and the alarm-event-action list fall through to the success/failure
            // dispatch below.
            if (pQueryResult.stContent.iDataCount == 0)
            {
                // An empty PU page is still reported to Cmd_OnGetPuList with count 0 and the
                // current iPercent, and execution goes on to the dispatch below. There the PU case
                // calls Cmd_OnGetPuList only for a non-zero count, so the empty page is reported
                // once. If iResult is a failure, procQueryResultFailed is queued as well.
                if (pNewCommand.iSubMethod == GARNEMEXDataDefine.GARNEMEX_METHOD_PU_GETINFO)
                {
                    this.m_globalParam.garnemexSession.SessionEvent.Cmd_OnGetPuList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pQueryResult.iPercent);
                }
                else if (pNewCommand.iSubMethod == GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETUSERINFO)
                {
                    // An empty user-info reply is reported through Cmd_OnGetEmptyUserInfo, and
                    // pUserData is released before returning. This path never reaches the success
                    // switch, whose user-info case frees nothing.
                    m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetEmptyUserInfo(session);
                    Marshal.FreeHGlobal(pNewCommand.pUserData);

                    return;
                }
                else if (pNewCommand.iSubMethod == GARNEMEXDataDefine.GARNEMEX_METHOD_GBSEARCH_RESPONSE_RESULT)
                {
                    // A zero user-data value carries no search context, so the empty search reply
                    // cannot be matched and is dropped without reaching the failure path either.
                    if (pNewCommand.pUserData == IntPtr.Zero)
                        return;
                    SearchCommon.SearchUserData userData;
                    int userIndex = (int)pNewCommand.pUserData;
                    // Negative values are indexes into the search file's own table. Non-negative
                    // values are treated as a native pointer to a SearchUserData structure.
                    // (The whole value is tested: a 64-bit pointer cut to int may look negative.)
                    if (pNewCommand.pUserData.ToInt64() < 0)
                    {
                        // The first lookup only tests that the index still resolves to an entry.
                        // The value that is cast comes from a second call with the same arguments,
                        // and a missing entry ends the call.
                        object obj = SearchFile.GetUserDataByIndex(userIndex, false);
                        if (obj == null)
                        {
                            return;
                        }
                        userData = (SearchCommon.SearchUserData)SearchFile.GetUserDataByIndex(userIndex, false);
                    }
                    else
                    {
                        // On this path pUserData must point at native memory laid out as
                        // SearchUserData. The structure is copied, and this method does not free
                        // it.
                        userData = (SearchCommon.SearchUserData)Marshal.PtrToStructure(pNewCommand.pUserData, typeof(SearchCommon.SearchUserData));
                    }

                    // Only PU and user searches get special handling for an empty reply. Other
                    // search types, other result codes, and the timeout branches, which have no
                    // return, continue to the success/failure dispatch below.
                    if (userData.stSearchInfo.iType == SearchCommon.USER_SEARCG_PU)
                    {
                        if (pQueryResult.iResult == GARNEMEXDataDefine.BVC_RESULT_E_UNSUPPORTTED)//软件不支持搜索（旧版本协议）
                        {
                            // When the server reports searching as unsupported, the manual PU
                            // search is closed out and marked as unsupported. A plain PU list is
                            // then requested on the default session with GetPuListCmd instead.
                            m_globalParam.m_SearchPuListManual.OnFinishOneSearch();
                            m_globalParam.m_SearchPuListManual.OnNotSupportSearch();
                            /// 没搜索功能的普通查询 
                            GetPuListCmd(m_globalParam.garnemexSession.DefaultSession);
                            return;
                        }
                        else if(pQueryResult.iResult == GARNEMEXDataDefine.BVC_RESULT_E_TIMEOUT)//请求超时
                        {
                            // On a timeout, bServerSupport decides the outcome. A server known to
                            // support search gets a timeout report, while any other is treated
                            // like the unsupported case and falls back to the plain PU list.
                            if (m_globalParam.m_SearchPuListManual.bServerSupport)
                            {
                                m_globalParam.m_SearchPuListManual.OnSearchTimeout();
                            }
                            else
                            {
                                m_globalParam.m_SearchPuListManual.OnFinishOneSearch();
                                m_globalParam.m_SearchPuListManual.OnNotSupportSearch();
                                GetPuListCmd(m_globalParam.garnemexSession.DefaultSession);
                            }
                        }
                    }
                    else if (userData.stSearchInfo.iType == SearchCommon.USER_SEARCH_USER)
                    {
                        // The user search mirrors the PU branch, but its fallback list is
                        // requested through cuToInterface.GetUserList on the Session that
                        // getSession returns for the callback's handle, not through GetPuListCmd.
                        CuSession.Session session1;

                        if (pQueryResult.iResult == GARNEMEXDataDefine.BVC_RESULT_E_UNSUPPORTTED)
                        {
                            session1 = m_globalParam.garnemexSession.getSession(session);
                            m_globalParam.m_SearchUserList.OnFinishOneSearch();
                            m_globalParam.m_SearchUserList.OnUnsupportSearch();
                            m_globalParam.cuToInterface.GetUserList(session1);
                            return;
                        }
                        else if (pQueryResult.iResult == GARNEMEXDataDefine.BVC_RESULT_E_TIMEOUT)
                        {
                            // BServerSuppot plays the same role for user searches as
                            // bServerSupport does for PU searches.
                            if (m_globalParam.m_SearchUserList.BServerSuppot)
                            {
                                m_globalParam.m_SearchUserList.OnSearchTimeOut();
                            }
                            else
                            {
                                CuSession.Session session2;
                                m_globalParam.m_SearchUserList.OnFinishOneSearch();
                                m_globalParam.m_SearchUserList.OnUnsupportSearch();
                                session2 = m_globalParam.garnemexSession.getSession(session);
                                m_globalParam.cuToInterface.GetUserList(session2);
                            }
                        }
                    }
                }
                else if ((GARNEMEXDataDefine.GARNEMEX_M_METHOD_WIFI != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_METHOD_RADIONETWORK != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_METHOD_MDU_QUERY_PUSERVERINFO != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_METHOD_GETBLACKWHITELIST_CONFIG != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_METHOD_GETBLACKWHITELIST != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_MAPDATA_PUREGION != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_INFO != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_PATH != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_LINE != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_POLICYCOMPARE != pNewCommand.iSubMethod)
                    && (GARNEMEXDataDefine.GARNEMEX_METHOD_GETNRUSCHEDULELIST != pNewCommand.iSubMethod)
                    )
                {
                    // An empty reply whose sub-method is not in the list above stops in this
                    // block, with two exceptions. ZFY info is first reported to OnGetZFYInfo with
                    // a zero data pointer and then continues, so a successful result calls
                    // OnGetZFYInfo again in the switch with the event's pData. The
                    // alarm-event-action list continues unchanged.
                    if (pNewCommand.iSubMethod == GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_GET_ZFYINFO)
                    {
                        OnGetZFYInfo(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, IntPtr.Zero);
                    }
                    else if (pNewCommand.iSubMethod != GARNEMEXDataDefine.GARNEMEX_METHOD_GETLIST_ALARMEVENTACTION)
                    {
                        return;
                    }
                }
            }

            // BVSDKAdapter.SUCCEEDED chooses between the switch and the failure path. An empty
            // result that reaches this point is handled like any other, so its handler is called
            // with iDataCount 0 and whatever pData the event carried.
            if (BVSDKAdapter.SUCCEEDED(pQueryResult.iResult))
            {
                // szTargetID and iTargetIndex come from the original command, while pData and
                // iDataCount describe the native result. A sub-method with no case is ignored
                // without any report.
                switch (pNewCommand.iSubMethod)
                {
                    case GARNEMEXDataDefine.GARNEMEX_METHOD_PU_GETINFO:
                        // The count test keeps the empty page already sent to Cmd_OnGetPuList
                        // above from being reported a second time.
                        if (pQueryResult.stContent.iDataCount != 0)
                        {
                            this.m_globalParam.garnemexSession.SessionEvent.Cmd_OnGetPuList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pQueryResult.iPercent);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_UPDATE_STATUS:
                        OnGetPuUpdateStatus(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_DEVICEINFO:
                        // Device info carries no target id argument; the proc methods find the PU
                        // from the szID inside the structure.
                        OnGetPuDeviceInfo(session, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_CTRL_GETGPSINFO:
                        OnGetPuGpsData(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_CTRL_SETGPSINFO:
                        OnGetPuGpsParam(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_CTRL_SETGPSSPEEDLIMIT:
                        OnGetPuGpsSpeedLimit(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_PIC:
                        OnGetPuPtzAttr(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_GET_STORAGE_MEDIA:
                        OnGetPuStorageMedia(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_GETSCHEDULE:
                        OnGetPuStorageRule(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_DISK_QUERY:
                        OnGetPuStorageFormat(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GET_ENCODER_PARAM:
                        OnGetEncoderParam(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_GET_STORAGESCHEDULE:
                        OnGetStorageSchedule(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_VIDEOIN:
                        OnGetVideoIn(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_IMAGE:
                        OnGetImageExposure(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_STORE_METHOD_GET_ZFYINFO:
                        OnGetZFYInfo(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_AUDIOIN:
                        OnGetAudioIn(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_AUDIOOUT:
                        OnGetAudioOut(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_ALERTIN:
                        OnGetAlertIn(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_ALERTOUT:
                        OnGetAlertOut(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_SERIALPORT:
                        OnGetSerialPort(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_DEVICETIME:
                        onGetPuDeviceTime(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_SERVERINFO:
                        OnGetPuServerInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_ETHERNET:
                        OnGetPuEthernet(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_RADIONETWORK:
                        // Radio network and Wi-Fi replies are let through on an empty result, so
                        // these handlers can be called with no data. Both also receive pUserData.
                        OnGetPuRadioNetwork(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pNewCommand.pUserData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_WIFI:
                        OnGetPuWifi(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pNewCommand.pUserData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_POWER:
                        OnGetPuPowerInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_PICFOLLOW:
                        OnGetPuSnapshotParam(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_DEVICESTATUS:
                        OnGetPuOnlineControl(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_LIGHTINFO:
                        OnGetPuLightInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.iDataCount, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_GETRECORDCONFIG:
                        OnGetPuRecordInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_OTHERDEVICE:
                        OnGetPuCarInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_DEFGROUPLIST:
                        m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetGroupList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pNewCommand.iTargetIndex);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETGROUPINFO:
                        m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetGroupInfo(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        // pUserData is freed as soon as Cmd_OnGetGroupInfo returns, so that
                        // handler must not keep it.
                        Marshal.FreeHGlobal(pNewCommand.pUserData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETUSERLIST:
                        // iTargetIndex selects the handler: exactly 1 gives Cmd_OnGetUserListAll,
                        // and any other value, 0 included, gives Cmd_OnGetUserList.
                        if (1 != pNewCommand.iTargetIndex)
                            m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetUserList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        else
                            m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetUserListAll(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETUSERINFO:
                        IntPtr pUserData = pNewCommand.pUserData;
                        // A zero pUserData selects the plain user-info handler. Any other value is
                        // handed to Cmd_OnGetUserInfoV2, and nothing in this case frees it.
                        if (pUserData == IntPtr.Zero)
                            m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetUserInfo(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        else
                        {
                            GARNEMEX_UCFG_UserInfo userInfo = (GARNEMEX_UCFG_UserInfo)Marshal.PtrToStructure(pQueryResult.stContent.pData, (typeof(GARNEMEX_UCFG_UserInfo)));
                            m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetUserInfoV2(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pUserData);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETONLINELIST:
                        // An online-user list goes to two consumers in a fixed order,
                        // OnGetOnlineUser first and then the user-group handler, each reading the
                        // same native array.
                        OnGetOnlineUser(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetOnLineUserList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_GETONLINEUSERINFO:
                        m_globalParam.userGroupInfo.UserGroupEventHandler.Cmd_OnGetOnLineUserInfo(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pNewCommand.pUserData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_USERGROUP_METHOD_POLICYCOMPARE:
                        // Policy-compare replies are let through on an empty result, so
                        // OnGetUserCmpResult may receive them too. It gets pUserData but not the
                        // count.
                        OnGetUserCmpResult(session, pQueryResult.stContent.pData, pNewCommand.pUserData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETCONFSLIST:
                        OnGetConfList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pNewCommand.iTargetIndex);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETDELCONFLIST:
                        OnGetDelConfList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_CONF_STATUS_GETMCU:
                        m_globalParam.garnemexSession.SessionEvent.Cmd_OnGetPuChannelInfo(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, 100);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_CONF_GETCONFINFO:
                        onGetConfInfo(session, pQueryResult.stContent.pData, pNewCommand.iTargetIndex);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETNRULIST:
                        onGetNruList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETNRUSCHEDULELIST:
                        // The NRU schedule list is let through on an empty result, so this handler
                        // can be called with iDataCount 0.
                        onGetNruScheduleList(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETNRUSCHEDULE:
                        onGetNruSchedule(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETVTDULIST:
                        onGetVtduList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GTS_CURTIME:
                        onGetServerCurrentTime(session, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_MDU_QUERY_PUSERVERINFO:
                        // The target prefix picks the handler: an id starting with "PU" goes to
                        // getLoginCMSChannelInfo, and one starting with "VTDU" goes to
                        // getChannelStatusInfo. Both tests run, and an id with any other prefix is
                        // ignored. The comparison is case-sensitive, so "pu" matches neither.
                        if (pNewCommand.szTargetID.StartsWith("PU"))
                        {
                            getLoginCMSChannelInfo(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        if (pNewCommand.szTargetID.StartsWith("VTDU"))
                        {
                            getChannelStatusInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETBLACKWHITELIST_CONFIG:
                        getBWListConfigInfo(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETBLACKWHITELIST:
                        // The black/white list handler also receives pUserData. Like the config
                        // query, it is let through on an empty result.
                        getBWList(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pNewCommand.pUserData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GETLIST_ALARMEVENTACTION:
                        // A null or empty target, or one starting with "C" or "c" in either case, is
                        // taken as a server-wide query. Any other id is handled as a per-device query
                        // for that id.
                        if (string.IsNullOrEmpty(pNewCommand.szTargetID) ||
                            "C" == pNewCommand.szTargetID.Substring(0, 1) ||
                            "c" == pNewCommand.szTargetID.Substring(0, 1)
                            )
                        {
                            onGetAlarmEventActionList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        else
                        {
                            onGetPuLinkActionList(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_MAPDATA_PUREGION:
                        // A null target leaves the switch without a call, while an empty target
                        // returns from the method; in both cases nothing is handled. A target
                        // starting with "C" or "c" feeds the same data to both OnGetMapRegionList
                        // and onGetRegionList, and any other id is treated as a per-device region
                        // list.
                        if (pNewCommand.szTargetID == null)
                        {
                            break;
                        }
                        if (pNewCommand.szTargetID == "")
                        {
                            return;
                        }
                        if (("C" == pNewCommand.szTargetID.Substring(0, 1)) || ("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            OnGetMapRegionList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                            onGetRegionList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        else
                        {
                            onGetPuRegionList(session, pNewCommand.szTargetID, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_MAPDATA_REGION:
                        // Here a null target counts as server-wide, unlike the region list above,
                        // so the map and region handlers both run on the same data.
                        if (pNewCommand.szTargetID == null || ("C" == pNewCommand.szTargetID.Substring(0, 1)) || ("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            OnGetMapRegionInfo(session, pQueryResult.stContent.pData);
                            onGetRegion(session, pQueryResult.stContent.pData);
                        }
                        else
                        {
                            onGetPuRegion(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_LINE:
                        // Route-map results are handled only when server-wide. A non-null target
                        // not starting with "C" or "c" leaves the switch without a call, while a
                        // null target counts as server-wide. The path and info cases below use the
                        // same test.
                        if (pNewCommand.szTargetID != null && !("C" == pNewCommand.szTargetID.Substring(0, 1)) && !("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            break;
                        }
                        OnGetRouteMapRegionRouteList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_PATH:
                        if (pNewCommand.szTargetID != null && !("C" == pNewCommand.szTargetID.Substring(0, 1)) && !("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            break;
                        }
                        OnGetRoutePathMapRegionInfo(session, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_M_METHOD_QUERY_ROUTEMAPDATA_INFO:
                        if (pNewCommand.szTargetID != null && !("C" == pNewCommand.szTargetID.Substring(0, 1)) && !("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            break;
                        }
                        OnGetRouteMapRegionInfo(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_AES_GET:
                        // Same split as the region case: a null target, or one starting with "C"
                        // or "c", is read as the server-wide alarm event action. Any other id is
                        // read as that device's link action.
                        if (pNewCommand.szTargetID == null || ("C" == pNewCommand.szTargetID.Substring(0, 1)) || ("c" == pNewCommand.szTargetID.Substring(0, 1)))
                        {
                            onGetAlarmEventAction(session, pQueryResult.stContent.pData);
                        }
                        else
                        {
                            onGetPuLinkAction(session, pNewCommand.szTargetID, pQueryResult.stContent.pData);
                        }
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_ROUTEMAPDATA_GROUP_LIST:
                        onGetRemotePuGroupList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_ROUTEMAPDATA_GROUP_INFO:
                        onGetRemotePuGroupInfo(session, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_GBSEARCH_RESPONSE_RESULT:
                        // The handler receives the same pUserData that the empty-result block
                        // decodes, either a negative table index or a pointer to SearchUserData.
                        onGetSearchResponseResult(session, pQueryResult.stContent.pData, pNewCommand.pUserData, pNewCommand.szTargetID);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_METHOD_QUERY_DECODERDEVICELIST:
                        onGetDecoderDeviceList(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_NRU_M_METHOD_QUERY_DEVICELIST:
                        onGetNruInfo(session, pQueryResult.stContent.pData);
                        break;

                    case GARNEMEXDataDefine.GARNEMEX_VTDU_M_METHOD_QUERY_DEVICELIST:
                        onGetVtduInfo(session, pQueryResult.stContent.pData);
                        break;

                    // These labels use BVSDKAdapter.GARNEMEX_SUBMETHOD constants rather than
                    // GARNEMEXDataDefine. Every label in the switch must be a distinct constant or
                    // the switch does not compile.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_DEC_DEVICEINFO:
                        onGetDecoderDeviceInfo(session, pQueryResult.stContent.pData);
                        break;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_DEC_OPTIONS:
                        onGetDecoderOptions(session, pQueryResult.stContent.pData, pNewCommand.szTargetID);
                        // pUserData is freed after onGetDecoderOptions returns; the handler is not
                        // given it.
                        Marshal.FreeHGlobal(pNewCommand.pUserData);
                        break;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_DEC_DECODER:
                        onGetDecoderChannelParam(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_DEC_DISPLAY:
                        onGetDisplayChannelParam(session, pNewCommand.szTargetID, pNewCommand.iTargetIndex, pQueryResult.stContent.pData);
                        break;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_DEFAULT:
                        OnGetConfParticipatorDefaultConf(session, pQueryResult.stContent.pData, pQueryResult.stContent.iDataCount, pNewCommand.szTargetID);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // On failure the details go to procQueryResultFailed on the form's thread.
                // BeginInvoke returns without waiting, so the handler runs after this callback has
                // returned; pUserData travels as a raw pointer and must still be valid then. If
                // the form or its handle does not exist, the failure is dropped without a report.
                if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
                {
                    // The delegate is built on first use and cached in deleQueryResultFailed. The
                    // other proc delegates in this file follow the same pattern.
                    if (null == deleQueryResultFailed)
                    {
                        deleQueryResultFailed = procQueryResultFailed;
                    }
                    m_globalParam.mainForm.BeginInvoke(deleQueryResultFailed, new object[]{
                        session,
                        pNewCommand.szTargetID, 
                        pNewCommand.iTargetIndex, 
                        pNewCommand.iSubMethod, 
                        pQueryResult.iResult, 
                        pNewCommand.pUserData});
                }
            }
        }

        /// <summary>
        /// Copies length bytes from the native buffer into a new managed array, so the main form
        /// can keep the data after the callback returns. A non-positive length or a zero pointer
        /// writes a console message and drops the response. For length 5, the bytes at ptr through
        /// ptr+4 land in protoData[0] to protoData[4].
        /// </summary>
        public void OnResponseProtobuf(int method, int submethod, int customMethod, IntPtr ptr, int length)
        {
            if (length <= 0 || ptr == IntPtr.Zero)
            {
                Console.WriteLine("OnResponseProtobuf data is null");
                return;
            }
            byte[] protoData = new byte[length];
            Marshal.Copy(ptr, protoData, 0, length);
            // The main form is called directly on the callback's thread, not through BeginInvoke
            // as the other handlers here do.
            m_globalParam.mainForm.OnResponseProtobuf(method, submethod, customMethod, protoData);
        }


        /// <summary>
        /// Runs on the form's thread once for each PU that getPuDeviceInfoTick posts, handing it to
        /// cuToInterface.onGetPuDeviceInfo.
        /// </summary>
        private void procGetPuDeviceInfoTick(CuSession.Pu pu)
        {
            m_globalParam.cuToInterface.onGetPuDeviceInfo(pu);
        }

        /// <summary>
        /// Drains m_puGotDeviceInfo, which procPuDeviceInfo fills. Each queued PU is posted
        /// separately with BeginInvoke, and the list is cleared only after the loop. With no
        /// entries, the method returns at once.
        /// </summary>
        private void getPuDeviceInfoTick(object sender, EventArgs e)
        {
            if (m_puGotDeviceInfo.Count <= 0)
                return;

            for (int i = 0; i < m_puGotDeviceInfo.Count; i++)
            {
                CuSession.Pu pu = (CuSession.Pu)m_puGotDeviceInfo[i];
                // The handle test is made for each entry. A PU skipped here is still removed by
                // the Clear below and is not reported later.
                if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (null == deleGetPuDeviceInfoTick)
                    {
                        deleGetPuDeviceInfoTick = procGetPuDeviceInfoTick;
                    }
                    m_globalParam.mainForm.BeginInvoke(deleGetPuDeviceInfoTick, new object[] { pu });
                }
            }
            m_puGotDeviceInfo.Clear();
        }

        /// <summary>
        /// Runs on the form's thread. It finds the PU by the default session's name and puId,
        /// reports a completed GET of PU_UPDATESTATUS for it to netCmdSender.sendDone, and then
        /// passes the status to the interface layer. With no default session or an unknown PU,
        /// nothing is reported.
        /// </summary>
        private void procPuUpdateStatus(string puId, GARNEMEX_PUCFG_UpdateStatus updateStatus)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puId);
            if (pu == null)
            {
                return;
            }
            // The NetCommand names the request this reply answers; commandData and pu both hold
            // the same Pu.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.commandType = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_UPDATESTATUS;
            cmd.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
            m_globalParam.netCmdSender.sendDone(cmd);
            m_globalParam.cuToInterface.onGetPuUpdateStatus(pu, updateStatus);
        }

        /// <summary>
        /// The native status is copied on the callback's thread, before the handle test, and only
        /// the managed copy crosses to procPuUpdateStatus. If the form has no handle, the copy is
        /// discarded.
        /// </summary>
        public void OnGetPuUpdateStatus(IntPtr session, string puId, IntPtr updateStatusPtr)
        {
            GARNEMEX_PUCFG_UpdateStatus updateStatus = (GARNEMEX_PUCFG_UpdateStatus)Marshal.PtrToStructure(updateStatusPtr, typeof(GARNEMEX_PUCFG_UpdateStatus));
            if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == delePuUpdateStatus)
                {
                    delePuUpdateStatus = procPuUpdateStatus;
                }
                m_globalParam.mainForm.BeginInvoke(delePuUpdateStatus, new object[] { puId, updateStatus });
            }
        }


        /// <summary>
        /// Merges a device-info reply into the cached PU on the form's thread. audioCntChanged is
        /// set when any of the audio in/out, GPS, PTZ, serial port, channel, alert in/out or
        /// storage counts differs from the cached value. Radio, Wi-Fi and video-in counts are
        /// assigned without setting it. Every processed reply queues the PU for
        /// getPuDeviceInfoTick, and ModDeviceChildNode is called only when the flag is set.
        /// </summary>
        private void procPuDeviceInfo(GARNEMEX_PUCFG_DeviceInfo deviceInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // The PU is found by the default session's handle here, not by its name as in
            // procPuUpdateStatus.
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, deviceInfo.szID);
            if (pu == null)
            {
                return;
            }

            bool audioCntChanged = false;

            pu.manufacturerName = deviceInfo.szManufacturer;
            pu.productName = deviceInfo.szProductName;
            pu.softwareVersion = deviceInfo.szSoftwareVersion;
            pu.hardwareVersion = deviceInfo.szHardwareVersion;
            pu.bluetoothAddr = deviceInfo.szbluetoothAddr;
            pu.puType = deviceInfo.iPUType;
            pu.language = deviceInfo.iLanguage;
            pu.languageIndex = deviceInfo.iLanguageIndex;

            pu.Name = deviceInfo.szName;
            pu.radioNet.DeviceCount = deviceInfo.iRadioCount;
            pu.wifiNet.DeviceCount = deviceInfo.iWIFICount;

            // Example: a cached count of 1 and a reply of 2 stores 2 and sets the flag, while a
            // reply of 1 leaves both unchanged.
            if (pu.audioIn.DeviceCount != deviceInfo.iAudioInCount)
            {
                pu.audioIn.DeviceCount = deviceInfo.iAudioInCount;
                audioCntChanged = true;
            }

            if (pu.audioOut.DeviceCount != deviceInfo.iAudioOutCount)
            {
                pu.audioOut.DeviceCount = deviceInfo.iAudioOutCount;
                audioCntChanged = true;
            }

            pu.videoIn.DeviceCount = deviceInfo.iVideoInCount;

            if (pu.gpsInfo.DeviceCount != deviceInfo.iGPSCount)
            {
                pu.gpsInfo.DeviceCount = deviceInfo.iGPSCount;
                audioCntChanged = true;
            }
            if (pu.ptzInfo.DeviceCount != deviceInfo.iPTZCount)
            {
                pu.ptzInfo.DeviceCount = deviceInfo.iPTZCount;
                audioCntChanged = true;
            }
            // The PTZ list is rebuilt on every reply, even when the count is unchanged. For
            // iPTZCount 2 it holds two new PuPtz objects with indexes 0 and 1, and a count of 0 or
            // less leaves it empty.
            pu.ptzInfo.deviceInfo.Clear();
            PuPtz ptzChannel;
            for (int i = 0; i < deviceInfo.iPTZCount; i++)
            {
                ptzChannel = new PuPtz(pu, i);
                pu.ptzInfo.deviceInfo.Add(ptzChannel);
            }

            if (pu.serialInfo.DeviceCount != deviceInfo.iSerialPortCount)
            {
                pu.serialInfo.DeviceCount = deviceInfo.iSerialPortCount;
                audioCntChanged = true;
            }
            if (pu.channel.DeviceCount != deviceInfo.iChannelCount)
            {
                pu.channel.DeviceCount = deviceInfo.iChannelCount;
                audioCntChanged = true;
            }
            if (pu.alertIn.DeviceCount != deviceInfo.iAlertInCount)
            {
                pu.alertIn.DeviceCount = deviceInfo.iAlertInCount;
                audioCntChanged = true;
            }
            if (pu.alertOut.DeviceCount != deviceInfo.iAlertOutCount)
            {
                pu.alertOut.DeviceCount = deviceInfo.iAlertOutCount;
                audioCntChanged = true;
            }

            if (pu.storage.DeviceCount != deviceInfo.iStorageCount)
            {
                pu.storage.DeviceCount = deviceInfo.iStorageCount;
                audioCntChanged = true;
            }

            // Only the value 1 counts as SMS support; 0, 2 or any other value gives false.
            pu.supportSMS = deviceInfo.bSupportSMS == 1;
            pu.presentCount = deviceInfo.iPresetCount;
            pu.cruiseCount = deviceInfo.iCruiseCount;
            pu.alarmLinkActionCount = deviceInfo.iAlarmLinkActionCount;
            // Coordinates arrive as integers scaled by 10,000,000, so an iLongitude of 1164000000
            // gives 116.4. Each component is stored only when ValidLatLngValue accepts it;
            // otherwise the previous value is kept.
            double dba = deviceInfo.iLongitude / 10000000.0;
            if (BVMapAdapter.ValidLatLngValue(dba))
            {
                pu.position.dLng = dba;
            }
            double dbb = deviceInfo.iLatitude / 10000000.0;
            if (BVMapAdapter.ValidLatLngValue(dbb))
            {
                pu.position.dLat = dbb;
            }

            // The PU is queued on every processed reply, whether or not any count changed.
            m_puGotDeviceInfo.Add(pu);
            if (audioCntChanged)
            {
                m_globalParam.cuToInterface.ModDeviceChildNode(pu);
            }
        }

        /// <summary>
        /// Second consumer of the same device-info reply, posted right after procPuDeviceInfo. It
        /// overwrites the same fields with no change tracking and ends with
        /// ClickDeviceNodeGetPuDeviceInfo instead of queuing the PU for the tick handler.
        /// </summary>
        private void procPuDeviceInfoClick(GARNEMEX_PUCFG_DeviceInfo deviceInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // GetDonePu runs before the PU lookup, so it is called even when the PU is not found
            // and the method returns below.
            GetDonePu(deviceInfo.szID, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO);
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, deviceInfo.szID);
            if (pu == null)
            {
                return;
            }

            pu.manufacturerName = deviceInfo.szManufacturer;
            pu.productName = deviceInfo.szProductName;
            pu.softwareVersion = deviceInfo.szSoftwareVersion;
            pu.hardwareVersion = deviceInfo.szHardwareVersion;
            pu.bluetoothAddr = deviceInfo.szbluetoothAddr;
            pu.puType = deviceInfo.iPUType;
            pu.language = deviceInfo.iLanguage;
            pu.languageIndex = deviceInfo.iLanguageIndex;

            pu.Name = deviceInfo.szName;
            pu.radioNet.DeviceCount = deviceInfo.iRadioCount;
            pu.wifiNet.DeviceCount = deviceInfo.iWIFICount;

            pu.audioIn.DeviceCount = deviceInfo.iAudioInCount;
            pu.audioOut.DeviceCount = deviceInfo.iAudioOutCount;

            pu.videoIn.DeviceCount = deviceInfo.iVideoInCount;

            pu.gpsInfo.DeviceCount = deviceInfo.iGPSCount;
            pu.ptzInfo.DeviceCount = deviceInfo.iPTZCount;
            pu.ptzInfo.deviceInfo.Clear();
            PuPtz ptzChannel;
            for (int i = 0; i < deviceInfo.iPTZCount; i++)
            {
                ptzChannel = new PuPtz(pu, i);
                pu.ptzInfo.deviceInfo.Add(ptzChannel);
            }
            pu.serialInfo.DeviceCount = deviceInfo.iSerialPortCount;
            pu.channel.DeviceCount = deviceInfo.iChannelCount;
            pu.alertIn.DeviceCount = deviceInfo.iAlertInCount;
            pu.alertOut.DeviceCount = deviceInfo.iAlertOutCount;
            pu.storage.DeviceCount = deviceInfo.iStorageCount;

            pu.supportSMS = deviceInfo.bSupportSMS == 1;
            pu.presentCount = deviceInfo.iPresetCount;
            pu.cruiseCount = deviceInfo.iCruiseCount;
            pu.alarmLinkActionCount = deviceInfo.iAlarmLinkActionCount;
            double dba = deviceInfo.iLongitude / 10000000.0;
            if (BVMapAdapter.ValidLatLngValue(dba))
            {
                pu.position.dLng = dba;
            }
            double dbb = deviceInfo.iLatitude / 10000000.0;
            if (BVMapAdapter.ValidLatLngValue(dbb))
            {
                pu.position.dLat = dbb;
            }
            m_globalParam.cuToInterface.ClickDeviceNodeGetPuDeviceInfo(pu);
        }

        /// <summary>
        /// Each reply is posted twice to the form's thread, first to procPuDeviceInfo and then to
        /// procPuDeviceInfoClick, each with its own boxed copy of the struct. Control.BeginInvoke
        /// runs posted calls in order, so procPuDeviceInfo compares the new counts with the old
        /// cached values before the click handler overwrites them. Swapping the posts would leave
        /// its change flag false and skip ModDeviceChildNode.
        /// </summary>
        public void OnGetPuDeviceInfo(IntPtr session, IntPtr deviceInfoPtr)
        {
            GARNEMEX_PUCFG_DeviceInfo deviceInfo = (GARNEMEX_PUCFG_DeviceInfo)Marshal.PtrToStructure(deviceInfoPtr, typeof(GARNEMEX_PUCFG_DeviceInfo));
            if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == delePuDeviceInfo)
                {
                    delePuDeviceInfo = procPuDeviceInfo;
                }
                m_globalParam.mainForm.BeginInvoke(delePuDeviceInfo, new object[] { deviceInfo });

                if (null == delePuDeviceInfoClick)
                {
                    delePuDeviceInfoClick = procPuDeviceInfoClick;
                }
                m_globalParam.mainForm.BeginInvoke(delePuDeviceInfoClick, new object[] { deviceInfo });

            }
        }


        /// <summary>
        /// Runs on the form's thread. It looks up the GPS channel by the default session's name,
        /// puId and device index, reports a completed GET for that channel's parent PU to
        /// netCmdSender.sendDone, then hands the data to onGetGpsData. A missing default session or
        /// channel ends the call without a report.
        /// </summary>
        private void procPuGpsInfo(IntPtr session, string puId, int device, GARNEMEX_PUCFG_GPSData gpsdata)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            CuSession.Channel gps = m_globalParam.garnemexSession.getGpsChannel(m_globalParam.garnemexSession.DefaultSessionName, puId, device);
            if (gps == null)
            {
                return;
            }

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = gps;
            cmd.pu = gps.parent;
            cmd.commandType = 0x10003;
            cmd.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
            m_globalParam.netCmdSender.sendDone(cmd);
            m_globalParam.cuToInterface.onGetGpsData(gps, gpsdata);
        }

        private void OnGetPuGpsData(IntPtr session, string puId, int index, IntPtr gpsDataInfo)
        {
            // The GPS structure is copied before the handle test. If the form has no handle, the
            // copy is discarded and nothing is reported.
            GARNEMEX_PUCFG_GPSData gpsData = (GARNEMEX_PUCFG_GPSData)Marshal.PtrToStructure(gpsDataInfo, typeof(GARNEMEX_PUCFG_GPSData));

            if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == delePuGpsInfo)
                {
                    delePuGpsInfo = procPuGpsInfo;
                }
                // index is passed on as the device argument that procPuGpsInfo uses to find the
                // GPS channel.
                m_globalParam.mainForm.BeginInvoke(delePuGpsInfo, new object[] { session, puId, index, gpsData });
            }

        }
    }
}
