/*
 * Turns results that arrive from the native SDK as pointers to unmanaged structs into updates of
 * the client's in-memory device, user and alarm model, and into calls on the interface layer.
 * Callback entry points (OnControlResult, OnGetPuPtzAttr) marshal the structs on the calling
 * thread and post copies through the main form's BeginInvoke, so procControlResult and
 * procPuPtzAttr run on the UI thread. The other handlers read a struct, check the result code
 * against zero or GARNEMEX_RESULT_OK to decide whether to change local state, and report to
 * cuToInterface either way. Several handlers free unmanaged buffers held in the structs once they
 * have been read, so those pointers are dead after the handler returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {
        /// <summary>
        /// Reads a GARNEMEX_Event_LinkAction from usrData and walks its action and source arrays.
        /// When result is 0 it passes the sources, the base actions and their type-specific detail
        /// structs to alarmEventAction.onEventLinkAction, then reports an add success (add true) or
        /// a get (add false) by the link's name. Each action's detail buffer and both array buffers
        /// are freed on success and on failure alike.
        /// </summary>
        private void procLinkAction(IntPtr usrData, int result, bool add)
        {
            GARNEMEX_Event_LinkAction linkAction = (GARNEMEX_Event_LinkAction)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Event_LinkAction));
            IntPtr pAct = linkAction.pAction;
            ArrayList actionArray = new ArrayList();
            // Holds one detail struct for each action whose iAction matches a case below; an
            // action of any other type goes into actionArray only, so the two lists can differ in
            // length and their indexes need not line up.
            ArrayList verifyactionArray = new ArrayList();
     
            // The action array is walked as contiguous structs, with the pointer stepped by the
            // managed size of GARNEMEX_Event_Action. This holds only while that size matches the
            // native layout.
            for (int i = 0; i < linkAction.iActionCount; i++)
            {
                GARNEMEX_Event_Action action = (GARNEMEX_Event_Action)Marshal.PtrToStructure(pAct, typeof(GARNEMEX_Event_Action));
                // On a failed result the loop still visits every action, only so that each
                // action.pAction is freed; nothing is added to either list.
                if (result == 0)
                {
                    actionArray.Add(action);
                    switch (action.iAction)
                    {
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_PU_RECORD:
                            GARNEMEX_Event_Action_PURecord recordAction = (GARNEMEX_Event_Action_PURecord)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PURecord));
                            verifyactionArray.Add(recordAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_ALARM_OUT:
                            GARNEMEX_Event_Action_AlertOut alertOut = (GARNEMEX_Event_Action_AlertOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AlertOut));
                            verifyactionArray.Add(alertOut);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SNAPSHOT:
                            GARNEMEX_Event_Action_Snapshot snaptshotAction = (GARNEMEX_Event_Action_Snapshot)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Snapshot));
                            verifyactionArray.Add(snaptshotAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_CTRL_PTZ:
                            GARNEMEX_Event_Action_PTZ ptzAction = (GARNEMEX_Event_Action_PTZ)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PTZ));
                            verifyactionArray.Add(ptzAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_AUDEO:
                            GARNEMEX_Event_Action_AudioOut audioAction = (GARNEMEX_Event_Action_AudioOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AudioOut));
                            verifyactionArray.Add(audioAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_SMS:
                            GARNEMEX_Event_Action_SMS sMSAction = (GARNEMEX_Event_Action_SMS)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_SMS));
                            verifyactionArray.Add(sMSAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SEND_EMAIL:
                            GARNEMEX_Event_Action_Email emailoAction = (GARNEMEX_Event_Action_Email)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Email));
                            verifyactionArray.Add(emailoAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_SHOW_MSG:
                            GARNEMEX_Event_Action_ShowMsg msgAction = (GARNEMEX_Event_Action_ShowMsg)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_ShowMsg));
                            verifyactionArray.Add(msgAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_CU_RECORD:
                            GARNEMEX_Event_Action_EventRecord recordofAction = (GARNEMEX_Event_Action_EventRecord)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_EventRecord));
                            verifyactionArray.Add(recordofAction);
                            break;
                        case (int)GARNEMEX_Event_ActionType.GARNEMEX_EVENT_ACTION_OPEN_DLG:
                            GARNEMEX_Event_Action_OpenDialog openDialogAction = (GARNEMEX_Event_Action_OpenDialog)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_OpenDialog));
                            verifyactionArray.Add(openDialogAction);
                            break;
                    }
                }
                // Freed only after the switch has copied the detail struct into a managed value
                // with PtrToStructure, so the entries in verifyactionArray stay readable
                // afterwards.
                Marshal.FreeHGlobal(action.pAction);
                pAct = pAct + Marshal.SizeOf(typeof(GARNEMEX_Event_Action));
            }
            if (result == 0)
            {
                // Sources are marshalled only on success; on failure pSource is freed below
                // without being read.
                ArrayList sourceArray = new ArrayList();
                IntPtr pSor = linkAction.pSource;
                for (int i = 0; i < linkAction.iSourceCount; i ++)
                {
                    GARNEMEX_Event_Source source = (GARNEMEX_Event_Source)Marshal.PtrToStructure(pSor, typeof(GARNEMEX_Event_Source));
                    sourceArray.Add(source);
                    pSor = pSor + Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
                }
                // linkAction is passed with pAction and pSource still set, and both are freed in
                // the last two lines of this method, so the receiver has to use the managed lists
                // rather than those pointers.
                m_globalParam.alarmEventAction.onEventLinkAction(linkAction, sourceArray, actionArray, verifyactionArray);
                if (add)
                {
                    m_globalParam.cuToInterface.onAddAlarmEventActionOk(linkAction.stBase.szName);
                }
                else
                {
                    m_globalParam.cuToInterface.onGetAlarmEventAction(linkAction.stBase.szName);
                }
            }
            Marshal.FreeHGlobal(linkAction.pAction);
            Marshal.FreeHGlobal(linkAction.pSource);
        }
        /// <summary>
        /// Marshals the GARNEMEX_PUCFG_PTZControl in usrData, sets the caller's cmdString to a
        /// localized label for the command, and on success applies the change to ptz's cruise and
        /// preset lists before raising onPtzPresetModify. For a command type with no case here,
        /// cmdString keeps the value passed in. The OK or failed text is appended last, and only if
        /// cmdString is not empty.
        /// </summary>
        private void procPtzControl(PuPtz ptz, ref string cmdString, int result, IntPtr usrData)
        {
            GARNEMEX_PUCFG_PTZControl ptzControl = (GARNEMEX_PUCFG_PTZControl)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_PTZControl));
            // Any result other than GARNEMEX_RESULT_OK is reported as failed.
            string strResultInfo = MultiLanguage.ConvertDynamicString("RESULT_E_FAILED");
            if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
            {
                strResultInfo = MultiLanguage.ConvertDynamicString("RESULT_S_OK");
            }
            // iParam1 carries the cruise or preset index being changed; for cruise set, preset add
            // and preset rename, iParam2 is a pointer to an unmanaged buffer that its case frees.
            switch (ptzControl.iPTZCommand)
            {
                case (int)GARNEMEX_PU_PTZ_CommandType.GARNEMEX_PU_PTZ_CRU_SET:
                    cmdString = MultiLanguage.ConvertString("SHOW_BOX_MSG","CONFIG_CRUISE_PAHT", "巡航路径设置");
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        // For a cruise set, iParam2 points at an unmanaged GARNEMEX_PUCFG_Cruise. It
                        // is freed after the switch case whether or not the command succeeded.
                        GARNEMEX_PUCFG_Cruise stCruise = (GARNEMEX_PUCFG_Cruise)Marshal.PtrToStructure(ptzControl.iParam2, typeof(GARNEMEX_PUCFG_Cruise));
                        // A cruise set both creates and replaces: an existing line with the same
                        // index is reused, otherwise a new one is appended to cruiseLineArray.
                        PuCruiseLine currentCruise = null;
                        foreach (PuCruiseLine itemCruise in ptz.cruiseLineArray)
                        {
                            if (itemCruise.index == stCruise.iIndex)
                            {
                                currentCruise = itemCruise;
                                break;
                            }
                        }
                        if (currentCruise == null)
                        {
                            currentCruise = new PuCruiseLine(ptz, stCruise.iIndex, stCruise.szName);
                            ptz.cruiseLineArray.Add(currentCruise);
                        }
                        currentCruise.name = stCruise.szName;
                        currentCruise.parent = ptz;
                        // Points are rebuilt from scratch, reading the fixed-size stPoints array
                        // up to the first entry whose iPreset is -1. For example, presets [3, 5,
                        // -1, ...] give two points with index 0 and 1.
                        currentCruise.cruisePoints.Clear();
                        for (int i = 0; i < stCruise.stPoints.Length; i++)
                        {
                            if ((int)stCruise.stPoints[i].iPreset == -1)
                            {
                                break;
                            }
                            PuCruisePoint itemPoint = new PuCruisePoint();
                            itemPoint.index = i;
                            itemPoint.duration = stCruise.stPoints[i].iDuration;
                            itemPoint.presetIdx = stCruise.stPoints[i].iPreset;
                            itemPoint.speed = stCruise.stPoints[i].iSpeed;
                            currentCruise.cruisePoints.Add(itemPoint);
                        }
                        m_globalParam.cuToInterface.onPtzPresetModify(ptz);
                    }
                    Marshal.FreeHGlobal(ptzControl.iParam2);
                    break;
                case (int)GARNEMEX_PU_PTZ_CommandType.GARNEMEX_PU_PTZ_CRU_DEL:
                    cmdString = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEL_CRUISE_PAHT", "巡航路径删除");
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        // The break right after Remove stops the enumerator before it advances
                        // over the changed list. If no line has that index, nothing is removed,
                        // but the interface is still notified.
                        foreach (PuCruiseLine itemCruise in ptz.cruiseLineArray)
                        {
                            if (itemCruise.index == ptzControl.iParam1)
                            {
                                ptz.cruiseLineArray.Remove(itemCruise);
                                break;
                            }
                        }
                        m_globalParam.cuToInterface.onPtzPresetModify(ptz);
                    }
                    break;
                case (int)GARNEMEX_PU_PTZ_CommandType.GARNEMEX_PU_PTZ_PRE_ADD:
                    cmdString = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ADD_PRESET_POINT", "预置点添加");
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        // The preset name is read as at most 31 bytes of UTF-8 from iParam2 and
                        // cut at the first NUL. A name that fills all 31 bytes without a NUL is
                        // kept whole.
                        byte[] buff = new byte[31];
                        Marshal.Copy(ptzControl.iParam2, buff, 0, 31);
                        string strTemp = System.Text.Encoding.UTF8.GetString(buff);
                        string strName = strTemp.Split(new char[] { '\0' })[0];
                        PuPresetPoint presetPoint = new PuPresetPoint(ptz, strName, ptzControl.iParam1);
                        // Keeps presetArray in ascending index order, provided it already is: the
                        // new point goes in front of the first entry with a larger index and after
                        // any equal ones. For example, indexes [1, 4, 9] with a new 5 give
                        // iInsertIndex 2 and the list [1, 4, 5, 9]. A duplicate index is not
                        // rejected.
                        int iInsertIndex = 0;
                        foreach (PuPresetPoint itempre in ptz.presetArray)
                        {
                            if (itempre.index > presetPoint.index)
                            {
                                break;
                            }
                            iInsertIndex++;
                        }
                        ptz.presetArray.Insert(iInsertIndex, presetPoint);
                        m_globalParam.cuToInterface.onPtzPresetModify(ptz);
                    }
                    Marshal.FreeHGlobal(ptzControl.iParam2);
                    break;
                case (int)GARNEMEX_PU_PTZ_CommandType.GARNEMEX_PU_PTZ_PRE_RENAME:
                    cmdString = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RENAME_PRESET_POINT", "预置点改名");
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        byte[] buff = new byte[31];
                        Marshal.Copy(ptzControl.iParam2, buff, 0, 31);
                        string strTemp = System.Text.Encoding.UTF8.GetString(buff);
                        string strName = strTemp.Split(new char[] { '\0' })[0];
                        // Only the first preset with that index is renamed; if none matches,
                        // nothing changes, but onPtzPresetModify is still raised.
                        foreach (PuPresetPoint itempre in ptz.presetArray)
                        {
                            if (itempre.index == ptzControl.iParam1)
                            {
                                itempre.name = strName;
                                break;
                            }
                        }
                        m_globalParam.cuToInterface.onPtzPresetModify(ptz);
                    }
                    Marshal.FreeHGlobal(ptzControl.iParam2);
                    break;
                case (int)GARNEMEX_PU_PTZ_CommandType.GARNEMEX_PU_PTZ_PRE_DEL:
                    cmdString = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEL_PRESET_POINT", "预置点删除");
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        foreach (PuPresetPoint itempre in ptz.presetArray)
                        {
                            if (itempre.index == ptzControl.iParam1)
                            {
                                ptz.presetArray.Remove(itempre);
                                break;
                            }
                        }
                        // 删除巡航路径
                        int cruiseCount = ptz.cruiseLineArray.Count;
                        // Both loops run backwards so that RemoveAt shifts only elements already
                        // visited, which lets lines and points be removed while looping.
                        for (int i = cruiseCount; i > 0; i--)
                        {
                            PuCruiseLine currentCruise = (PuCruiseLine)ptz.cruiseLineArray[i - 1];
                            bool pointChanged = false;
                            int pointCount = currentCruise.cruisePoints.Count;
                            for (int j = pointCount; j > 0; j--)
                            {
                                PuCruisePoint currentPoint = (PuCruisePoint)currentCruise.cruisePoints[j - 1];
                                if (currentPoint.presetIdx == ptzControl.iParam1)
                                {
                                    pointChanged = true;
                                    currentCruise.cruisePoints.RemoveAt(j - 1);
                                }
                            }
                            // 删除巡航设置
                            // 1、删除节点为空
                            if (pointChanged)
                            {
                                // A line left with no points is dropped. Otherwise its remaining
                                // points are renumbered from 0; for example, points for presets
                                // [2, 7, 9] with preset 7 deleted become [2, 9] with index 0 and
                                // 1.
                                if (currentCruise.cruisePoints.Count == 0)
                                {
                                    ptz.cruiseLineArray.RemoveAt(i - 1);
                                }
                                else
                                {
                                    int iIndex = 0;
                                    foreach (PuCruisePoint itemPoint in currentCruise.cruisePoints)
                                    {
                                        itemPoint.index = iIndex++;
                                    }
                                }
                            }
                        }
                        m_globalParam.cuToInterface.onPtzPresetModify(ptz);
                    }
                    break;
            }
            if (cmdString.Length > 0)
            {
                cmdString = cmdString + strResultInfo;
            }
        }
        /// <summary>
        /// Marshals usrData as the struct that matches subMethod, takes its sId, and reports it
        /// through userControlResult or, for group methods, groupControlResult. For a sub-method
        /// not listed, it makes no call and returns an empty string.
        /// </summary>
        private string procUserControlResult(int subMethod, int result, IntPtr session, IntPtr usrData)
        {
            string userID = "";
            switch (subMethod)
            {
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_DEL_ONE_USER:
                    GARNEMEX_UCFG_User user1 = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_User));
                    userID = user1.sId;
                    m_globalParam.cuToInterface.userControlResult(userID, subMethod, result);
                    break;
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_ADD_ONE_USERINFO:
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_MOD_ONE_USERINFO:
                    GARNEMEX_UCFG_UserInfo userInfo = (GARNEMEX_UCFG_UserInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_UserInfo));
                    userID = userInfo.sId;
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        // This receives the raw usrData rather than the marshalled copy. It runs
                        // before pResource is freed below, so it can still read that buffer during
                        // the call.
                        m_globalParam.userGroupInfo.onAddOrModUserInfoSuccess(session, usrData);
                    }
                    m_globalParam.cuToInterface.userControlResult(userID, subMethod, result);
                    // pResource is freed on success and on failure; the usrData block itself is
                    // not freed here.
                    Marshal.FreeHGlobal(userInfo.pResource);
                    break;
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_USER_MOD_PASSWD:
                    GARNEMEX_UCFG_ModPasswd user2 = (GARNEMEX_UCFG_ModPasswd)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_ModPasswd));
                    userID = user2.sId;
                    m_globalParam.cuToInterface.userControlResult(userID, subMethod, result);
                    break;
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_DEL_ONE_GROUP:
                    GARNEMEX_UCFG_UserGroup group1 = (GARNEMEX_UCFG_UserGroup)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_UserGroup));
                    userID = group1.sId;
                    m_globalParam.cuToInterface.groupControlResult(userID, subMethod, result);
                    break;
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_ADD_ONE_GROUPINFO:
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_MOD_ONE_GROUPINFO:
                    GARNEMEX_UCFG_UserGroupInfo groupInfo = (GARNEMEX_UCFG_UserGroupInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_UserGroupInfo));
                    userID = groupInfo.sId;
                    if (result == (int)GARNEMEX_Result.GARNEMEX_RESULT_OK)
                    {
                        m_globalParam.userGroupInfo.onAddOrModeGroupInfoSuccess(session, usrData);
                    }
                    m_globalParam.cuToInterface.groupControlResult(userID, subMethod, result);
                    Marshal.FreeHGlobal(groupInfo.pResource);
                    break;
            }
            return userID;
        }
        /// <summary>
        /// Callback for control-command results. The command's pUserData is read as a plugin ID; if
        /// PlugManage knows that plugin, the raw pointers are handed straight to
        /// mainForm.OnGARNEMEXQueryControlEvent on this thread and nothing else is done. Otherwise
        /// a result_info object is built for iSubMethod and procControlResult is posted to the UI
        /// thread.
        /// </summary>
        private void OnControlResult(IntPtr session, IntPtr pCommand, IntPtr pEvent)
        {
            GARNEMEX_Command command = (GARNEMEX_Command)Marshal.PtrToStructure(pCommand, typeof(GARNEMEX_Command));
            GARNEMEX_Event_SessionCmd @event = (GARNEMEX_Event_SessionCmd)Marshal.PtrToStructure(pEvent, typeof(GARNEMEX_Event_SessionCmd));

            int pluginID =(int)command.pUserData;
            // 插件先处理
            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam != null)
            {
                spPlugInterrelate.PlugInterface plugObj = null;
                if (globalParam.mainForm.PlugManage.GetPlug(pluginID, out plugObj))
                {
                    m_globalParam.mainForm.OnGARNEMEXQueryControlEvent(session, pCommand, pEvent);
                    return;
                }
            }
            // 由主界面界面处理
            object result_info = null;
            switch (command.iSubMethod)
            {
                case (int)GARNEMEX_ConferenceMethod.CONF_METHOD_GET_UPDATE:
                    if (BVSDKAdapter.SUCCEEDED(@event.iResult))
                    {
                        // The participator info is reached through a second content node,
                        // stContent.pNext, rather than through stContent.pData.
                        GARNEMEX_CmdMsgContent content = (GARNEMEX_CmdMsgContent)Marshal.PtrToStructure(@event.stContent.pNext, typeof(GARNEMEX_CmdMsgContent));
                        GARNEMEX_Conf_Participator_Info sessionInfo = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(content.pData, typeof(GARNEMEX_Conf_Participator_Info));
                        result_info = sessionInfo;
                    }
                    break;
                case BVSDKAdapter.GARNEMEX_METHOD_CONF_CREATE:
                    // the creator, as the server made it the conference's first member
                    if (@event.stContent.pData != IntPtr.Zero)
                        result_info = Marshal.PtrToStructure(@event.stContent.pData, typeof(GARNEMEX_Conf_Participator_Info));
                    break;
                case BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD:
                    // the call's dialog as the callee answered it (the sent user data's m_Obj does not survive marshalling)
                    if (@event.stContent.pData != IntPtr.Zero)
                        result_info = Marshal.PtrToStructure(@event.stContent.pData, typeof(GARNEMEX_PUCFG_OpenDialog));
                    break;
                case (int)GARNEMEX_QueryControlMethod.CTRL_METHOD_QUERY_INFO:
                    // For a query-info result only the command's item count is passed on, not any
                    // data.
                    result_info = command.stMsgContent.iDataCount;
                    break;
                case (int)GARNEMEX_QueryControlMethod.CTRL_METHOD_REFRESH_DIALOG_RESULT:
                    // The content struct is passed as it is, so procControlResult gets the raw
                    // pointers it holds rather than marshalled data.
                    result_info = @event.stContent;
                    break;
                case (int)GARNEMEX_SvrMethod.GARNEMEX_SUBMETHOD_PUCFG_OPENDIALOG:
                    GARNEMEX_PUCFG_OpenDialog dialog1 = (GARNEMEX_PUCFG_OpenDialog)Marshal.PtrToStructure(command.stMsgContent.pData, typeof(GARNEMEX_PUCFG_OpenDialog));
                    // The dialog passed on is the one returned in the event's content, and only
                    // when its pointer is non-zero.
                    if (@event.stContent.pData != IntPtr.Zero)
                    {
                        result_info = (GARNEMEX_PUCFG_OpenDialog)Marshal.PtrToStructure(@event.stContent.pData, typeof(GARNEMEX_PUCFG_OpenDialog));
                    }
                    break;
                case (int)GARNEMEX_SvrMethod.GARNEMEX_SUBMETHOD_CMSCFG_BW_LIST_GET:
                    if (@event.stContent.pData != IntPtr.Zero)
                    {
                        result_info = (GARNEMEX_CMSCFG_BWList)Marshal.PtrToStructure(@event.stContent.pData, typeof(GARNEMEX_CMSCFG_BWList));
                    }
                    break;
            }
            // If the main form is null or has no window handle yet, the result is dropped without
            // any report. The delegate is created once and cached in deleControlResult.
            if ((m_globalParam.mainForm != null) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleControlResult == null)
                {
                    deleControlResult = new OnControl(procControlResult);
                }
                // BeginInvoke queues the call and returns at once; the target ID and result_info
                // passed here are managed values already read out of the native structs.
                m_globalParam.mainForm.BeginInvoke(deleControlResult, session, command.szTargetID, command.iTargetIndex, command.iSubMethod, @event.iResult, command.pUserData, result_info);
            }
        }
        /// <summary>
        /// Runs on the UI thread. It looks up the PU for the session, then finds or creates the
        /// PuPtz with ptzIndex and refreshes its protocol list and RS-232 settings. Unless
        /// usrCtrlData is true, it also rebuilds the preset and cruise lists from ptzAttr. It then
        /// sets hasValue and raises onGetPTZInfo. Without a default session or a known PU it
        /// returns without notifying.
        /// </summary>
        private void procPuPtzAttr(IntPtr session, string puId, int ptzIndex, GARNEMEX_PUCFG_PTZAttr ptzAttr, bool usrCtrlData)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // 更新界面上的ptz属性
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, puId);
            if (pu == null)
            {
              return;
            }
            PuPtz currentPtz = null;
            for (int i = 0; i < pu.ptzInfo.deviceInfo.Count; i++)
            {
                PuPtz itemPTZ = (PuPtz)pu.ptzInfo.deviceInfo[i];
                if (ptzIndex == itemPTZ.ptzIndex)
                {
                    currentPtz = itemPTZ;
                    break;
                }
            }
            if (currentPtz == null)
            {
                currentPtz = new PuPtz(pu, ptzIndex);
                pu.ptzInfo.deviceInfo.Add(currentPtz);
            }
            // Only non-zero entries of iPTZProtocolAll are kept, but each item's index is its
            // position in the full array. For example, [0, 7, 0, 9] gives the items (1, 7) and (3,
            // 9).
            currentPtz.supportProtocol.Clear();
            for (int i = 0; i < ptzAttr.iPTZProtocolAll.Length; i++)
            {
                if (ptzAttr.iPTZProtocolAll[i] != 0)
                {
                    PuPtz.SupportProto item = new PuPtz.SupportProto();
                    item.index = i;
                    item.protocol = ptzAttr.iPTZProtocolAll[i];
                    currentPtz.supportProtocol.Add(item);
                }
            }
            // iPTZProtocolIndex indexes the full iPTZProtocolAll array, not the filtered
            // supportProtocol list.
            currentPtz.protocol = ptzAttr.iPTZProtocolAll[ptzAttr.iPTZProtocolIndex];
            currentPtz.address485 = ptzAttr.iAddress;

            currentPtz.dataBit = ptzAttr.stRS232.iDataBit;
            currentPtz.stopBit = ptzAttr.stRS232.iStopBit;
            currentPtz.parity = ptzAttr.stRS232.iParity;
            currentPtz.baudRate = ptzAttr.stRS232.iBaudRate;
            currentPtz.flowControl = ptzAttr.stRS232.iFlowControl;

            // OnGetPuPtzAttr passes false, so every call from there clears and rebuilds presets
            // and cruises; true keeps the lists held locally.
            if (!usrCtrlData)
            {
                currentPtz.presetArray.Clear();
                currentPtz.cruiseLineArray.Clear();
                // szPreset is read up to the first entry whose iIndex is -1. A later entry with an
                // index already seen is skipped, so the first name for that index is kept.
                for (int i = 0; i < ptzAttr.szPreset.Length; i++)
                {
                    GARNEMEX_PUCFG_Preset stPreset = ptzAttr.szPreset[i];
                    if (stPreset.iIndex == -1)
                    {
                        break;
                    }
                    bool hasPreset = false;
                    foreach (PuPresetPoint itemPre in currentPtz.presetArray)
                    {
                        if (itemPre.index == stPreset.iIndex)
                        {
                            hasPreset = true;
                        }
                    }
                    if (!hasPreset)
                    {
                        PuPresetPoint preset = new PuPresetPoint(currentPtz, stPreset.szPreset, stPreset.iIndex);
                        currentPtz.presetArray.Add(preset);
                    }
                }
                // Cruises are read up to MAX_CRUISE_COUNT or the first iIndex of -1, whichever
                // comes first, skipping duplicate indexes. Each cruise's points stop at
                // MAX_CRUISEPOINT_COUNT or the first iPreset of -1.
                for (int i = 0; i < BVSDKAdapter.GARNEMEX_PTZ.MAX_CRUISE_COUNT && ptzAttr.stCruise[i].iIndex != -1; i++)
                {
                    bool hasCruise = false;
                    foreach (PuCruiseLine itemCruise in currentPtz.cruiseLineArray)
                    {
                        if (itemCruise.index == ptzAttr.stCruise[i].iIndex)
                        {
                            hasCruise = true;
                        }
                    }
                    if (!hasCruise)
                    {
                        PuCruiseLine cruiseLine = new PuCruiseLine(currentPtz, ptzAttr.stCruise[i].iIndex, ptzAttr.stCruise[i].szName);
                        for (int pointIndex = 0; pointIndex < BVSDKAdapter.GARNEMEX_PTZ.MAX_CRUISEPOINT_COUNT && (int)ptzAttr.stCruise[i].stPoints[pointIndex].iPreset != -1; pointIndex++)
                        {
                            PuCruisePoint cruisePoint = new PuCruisePoint();
                            cruisePoint.index = pointIndex;
                            cruisePoint.presetIdx = ptzAttr.stCruise[i].stPoints[pointIndex].iPreset;
                            cruisePoint.speed = ptzAttr.stCruise[i].stPoints[pointIndex].iSpeed;
                            cruisePoint.duration = ptzAttr.stCruise[i].stPoints[pointIndex].iDuration;

                            cruiseLine.cruisePoints.Add(cruisePoint);
                        }
                        currentPtz.cruiseLineArray.Add(cruiseLine);
                        // currentCruise is only touched when a line is added: -1 clears it and a
                        // matching index sets it. If the active ID matches none of the added
                        // lines, or no line is added, it keeps its earlier value.
                        if (ptzAttr.iActiveCruiseID == -1)
                        {
                            currentPtz.currentCruise = null;
                        }
                        else if (ptzAttr.iActiveCruiseID == cruiseLine.index)
                        {
                            currentPtz.currentCruise = cruiseLine;
                        }
                    }
                }
            }
            currentPtz.hasValue = true;
            m_globalParam.cuToInterface.onGetPTZInfo(currentPtz);
        }
        /// <summary>
        /// Marshals the attribute struct on the calling thread, then posts procPuPtzAttr with that
        /// copy and usrCtrlData false. Nothing happens if the main form is missing or has no
        /// handle. The delegate is cached in delePuPtzAttr.
        /// </summary>
        public void OnGetPuPtzAttr(IntPtr session, string puId, int ptzIndex, IntPtr ptzAttrPtr)
        {
            GARNEMEX_PUCFG_PTZAttr ptzAttr = (GARNEMEX_PUCFG_PTZAttr)Marshal.PtrToStructure(ptzAttrPtr, typeof(GARNEMEX_PUCFG_PTZAttr));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (delePuPtzAttr == null)
                {
                    delePuPtzAttr = new OnPuPtzAttr(procPuPtzAttr);
                }
                m_globalParam.mainForm.BeginInvoke(delePuPtzAttr, session, puId, ptzIndex, ptzAttr, false);
            }
        }
        /// <summary>
        /// Handles a failed query. With no default session it returns at once. Otherwise it calls
        /// sendDone(null) and publishes a localized target, command and result line through
        /// queryResultDescribe. It then reports queryResultFailed with an ID and user data chosen
        /// per sub-method, and frees usrData for the delete and search cases. A sub-method not
        /// listed gets only the description line.
        /// </summary>
        private void procQueryResultFailed(IntPtr session, string puId, int device, int subMethod, int result, IntPtr usrData)
        {
            if (m_globalParam.garnemexSession.DefaultSession==null)
            {
                return;
            }
            m_globalParam.netCmdSender.sendDone(null);
            string strInfo = MultiLanguage.ConvertString("SHOW_BOX_MSG", "TARGET", "目标: ") + puId + "  "
                + MultiLanguage.ConvertString("SHOW_BOX_MSG", "COMMAND", "   命令: ") + BVSDKAdapter.ConvertSubMethodToString(subMethod, BVSDKAdapter.EDifVideoAudio.UNKOWN) + "  "
                + MultiLanguage.ConvertString("SHOW_BOX_MSG", "RESULT", "   结果: ") + BVSDKAdapter.ConvertResultToString(result, BVSDKAdapter.EScenes.COMMON);
            m_globalParam.cuToInterface.queryResultDescribe(strInfo);
            switch (subMethod)
            {
                case (int)GARNEMEX_UserConfigMethod.QCFG_METHOD_GET_TIME_TRAFFIC:
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_ADD_ONE_USERINFO:
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_ADD_ONE_GROUPINFO:
                case (int)GARNEMEX_QueryControlMethod.CTRL_METHOD_GET_DEFAULT_STRATEGY:
                    m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, null);
                    break;
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_DEL_ONE_GROUP:
                    // For a group or user delete, the ID reported is the sId read from usrData
                    // rather than puId, and usrData is freed afterwards. If usrData is zero, the
                    // method returns after the description line without calling queryResultFailed.
                    if (usrData == IntPtr.Zero)
                    {
                        return;
                    }
                    GARNEMEX_UCFG_UserGroup group = (GARNEMEX_UCFG_UserGroup)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_UserGroup));
                    m_globalParam.cuToInterface.queryResultFailed(session, group.sId, device, subMethod, result, null);
                    Marshal.FreeHGlobal(usrData);
                    break;
                case (int)GARNEMEX_UserConfigMethod.UCFG_METHOD_DEL_ONE_USER:
                    if (usrData == IntPtr.Zero)
                    {
                        return;
                    }
                    GARNEMEX_UCFG_User user = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_UCFG_User));
                    m_globalParam.cuToInterface.queryResultFailed(session, user.sId, device, subMethod, result, null);
                    Marshal.FreeHGlobal(usrData);
                    break;
                case (int)GARNEMEX_QueryControlMethod.CTRL_METHOD_LOGIN_INFO:
                    m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, null);
                    break;
                case (int)GARNEMEX_SXFileEx.GARNEMEX_SXFILEEX_SEARCH:
                    if (usrData == IntPtr.Zero)
                    {
                        return;
                    }
                    // A negative value is treated as a key into SearchFile's stored user data and
                    // looked up with GetUserDataByIndex; otherwise, or if that lookup yields null,
                    // usrData is read as a pointer to an unmanaged SearchUserData.
                    int iUserDataIndex = (int)usrData;
                    object objUserdata = null;
                    if (iUserDataIndex < 0)
                    {
                        objUserdata = SearchFile.GetUserDataByIndex(iUserDataIndex, true);
                    }
                    SearchCommon.SearchUserData stSearchUserData;
                    if (objUserdata == null)
                    {
                        stSearchUserData = (SearchCommon.SearchUserData)Marshal.PtrToStructure(usrData, typeof(SearchCommon.SearchUserData));
                    }
                    else
                    {
                        stSearchUserData = (SearchCommon.SearchUserData)objUserdata;
                    }
                    // GPS and police-record searches get no queryResultFailed call. Record
                    // searches pass the search data along, and all other search types pass null.
                    if (stSearchUserData.stSearchInfo.iType != (int)SearchCommon.SearchType.SEARCH_TYPE_GPS &&
                        stSearchUserData.stSearchInfo.iType != (int)SearchCommon.SearchType.SEARCH_TYPE_POLICE_RECORD)
                    {
                        if (stSearchUserData.stSearchInfo.iType == (int)SearchCommon.SearchType.SEARCH_TYPE_RECORD)
                        {
                            m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, stSearchUserData);
                        }
                        else
                        {
                            m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, null);
                        }
                    }
                    // Only the unmanaged path frees memory, first the inner pData and then the
                    // block itself; user data found by index is not freed here.
                    if (objUserdata == null)
                    {
                        if (usrData != IntPtr.Zero)
                        {
                            if (stSearchUserData.pData != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(stSearchUserData.pData);
                            }
                            Marshal.FreeHGlobal(usrData);
                        }
                    }
                    break;
                case (int)GARNEMEX_UserConfigMethod.GCFG_METHOD_FIND_GROUPINFO:
                    // These two cases pass the raw usrData pointer on and do not free it here.
                    m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, usrData);
                    break;
                case (int)GARNEMEX_QueryControlMethod.CTRL_METHOD_QUERY_STATE:
                    m_globalParam.cuToInterface.queryResultFailed(session, puId, device, subMethod, result, usrData);
                    break;
                default:
                    break;
            }
        }
    }
}
