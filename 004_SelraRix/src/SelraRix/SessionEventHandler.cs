/*
 * Receives callbacks from the native GARNEMEX SDK and routes them to the WinForms UI thread. The
 * native-facing handlers are Server_OnEvent, Server_OnNotify, Cu_OnCommand and the public Cmd_*
 * methods. They copy structures and arrays out of native memory with Marshal.PtrToStructure, then
 * post a cached delegate to mainForm with BeginInvoke. The matching proc* method runs later on the
 * form's thread and forwards the data to garnemexSession, cuToInterface, remotePuGroup or the
 * user-group handler. All shared state is reached through the GlobalParam given to the
 * constructor. Most proc* methods do nothing once garnemexSession.DefaultSession is null, and most
 * posting paths skip the post when mainForm is null or has no window handle yet.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelraRix;
using SelraRix;
using static SelraRix.CuSession;


namespace SelraRix
{
    public class SessionEventHandler
    {
        /// <summary>
        /// Shared application context through which every handler reaches the form, the session
        /// manager, the UI bridge and the SDK handle. The constructor already reads
        /// garnemexSdkHandle from it, so that handle must be set before this object is built.
        /// </summary>
        private GlobalParam m_globalParam = null;

        /// <summary>
        /// Created on the first Server_OnEvent and then reused for every later post, so each
        /// incoming event does not allocate a new delegate.
        /// </summary>
        private OnSessionEvent deleSessionEvent = null;

        /// <summary>
        /// Public so other code can hand it to the SDK. Holding it in a field keeps the delegate
        /// reachable. A delegate collected by the GC while native code still holds it as a callback
        /// would leave the SDK calling into freed code.
        /// </summary>
        public GARNEMEX_Server_OnEvent server_OnEvent = null;
        //Server OnNotify
        private GARNEMEX_Server_Notify server_onNotify = null;

        //获取抓拍图片代理
        private OnGetPuPicture deleOnGetPuPicture = null;

        //删除远端设备分组代理
        private OnRemotePuGroupItem deleOnDelRemotePuGroup = null;

        //收到远端设备分组消息代理
        private OnRemotePuGroupInfo deleOnRemotePuGroupInfo = null;

        //NRU 服务器解码器设备上下线
        private OnNruOnOffLine deleOnNruOnOffLine = null;

        //通知 通知代理
        private dgeOnNotify deleOnNotify = null;

        private OnLinkActionNotify deleOnLinkActionNotify = null;

        /// <summary>
        /// Lazily bound to procOnLinkActionNotifyAction the first time an OPENDIALOG link action is
        /// posted.
        /// </summary>
        private OnLinkActionNotifyAction deleOnLinkActionNotifyAction = null;

        /// <summary>
        /// Bound to procOnDecoderDeviceOnOffLine; onEventNotify creates it together with the NRU
        /// and notify delegates.
        /// </summary>
        private OnDecoderDeviceOnOffLine deleOnDecoderDeviceOnOffLine = null;

        /// <summary>
        /// Bound to procOnUserLoginOut on first use and reused for every later user login or logout
        /// post.
        /// </summary>
        private OnUserLoginOut deleOnUserLoginOut = null;
        /// <summary>
        /// Bound to procOnPuLoginOut on first use. Both user login events and PU online/offline
        /// events are posted through it.
        /// </summary>
        private OnPuLoginOut deleOnPuLoginOut = null;
        /// <summary>
        /// Bound to procOnShowAlarmEventMsg; it is only used when the component type is Manager.
        /// </summary>
        private OnShowAlarmEventMsg deleOnShowAlarmEventMsg = null;

        //获取通道列表代理
        private OnGetChannelInfo deleNotifyChannelInfo = null;
        /// <summary>
        /// Same delegate type as deleNotifyChannelInfo but bound to procGetPuList. The three
        /// OnGetChannelInfo fields stay separate because each decoding path needs a different
        /// target method.
        /// </summary>
        private OnGetChannelInfo deleGetPuList = null;
        /// <summary>
        /// Bound to procGetPuChannelInfo and used only by Cmd_OnGetPuChannelInfo.
        /// </summary>
        private OnGetChannelInfo deleGetPuChannelInfo = null;

        /// <summary>
        /// Bound to procOnGetSearchUAList on the first agent search response.
        /// </summary>
        private OnGetSearchUAList delegateSearchUAList = null;

        /// <summary>
        /// Bound to procOnGetSearchPuList on the first device search response.
        /// </summary>
        private OnGetSearchPuList delegateSearchPuList = null;

        /// <summary>
        /// Wraps procDeletePu in the server delete-PU signature. Server_OnNotify itself calls
        /// procDeletePu directly for PU_DELETE.
        /// </summary>
        private GARNEMEX_Server_OnDeletePu onDeletePu = null;
        /// <summary>
        /// Bound to procDelPu. It carries only the device id to the form thread; the session handle
        /// is dropped.
        /// </summary>
        private OnStringDelegate deleDelPu = null;

        // 命令 命令代理
        public GARNEMEX_Cu_OnCommand cu_OnCommand = null;
        /// <summary>
        /// Bound to procOnCuCommand. Cu_OnCommand creates it before decoding any command.
        /// </summary>
        private DeleProcOnCuCommand deleOnCuCommand = null;

        //GARNEMEX_Lib 消息通知
        public GARNEMEX_Cu_OnMessage OnMessage;
        //客户端发送IM消息
        public GARNEMEX_OnSendIMMessage OnSendIMMessage = null;
        /// <summary>
        /// Target that onSendIMMessage posts to; bound to procOnSendIMMessage on first use.
        /// </summary>
        private GARNEMEX_OnSendIMMessage deleOnSendIMMessage = null;
        //收到IM消息
        private DeleProcOngetIMMsg deleProcOngetIMMsg = null;

        //CU 命令获取前端通道信息 返回通道信息
        public class PuInfo
        {
            /// <summary>
            /// Managed copy of the native per-device record. Its pChannel field is still the raw
            /// native address, while channels holds the managed copies read from that address.
            /// </summary>
            public GARNEMEX_PUChannelInfo puChannelInfo;
            /// <summary>
            /// One entry per channel, sized from puChannelInfo.iChannelCount by the decoding loops
            /// in this class.
            /// </summary>
            public GARNEMEX_PUOneChannelInfo[] channels;

            /// <summary>
            /// Refills puChannelInfo from a session Pu so the record can be handed back in native
            /// layout. iChannelCount takes the device count as is, while the other counts are cast
            /// to byte to fit their struct fields. The channels array is not touched.
            /// </summary>
            public void SetInfo(CuSession.Pu pu)
            {
                puChannelInfo.iChannelCount = pu.channel.DeviceCount;
                puChannelInfo.iVideoInCount = (byte)pu.videoIn.DeviceCount;
                puChannelInfo.iAudioInCount = (byte)pu.audioIn.DeviceCount;
                puChannelInfo.iAudioOutCount = (byte)pu.audioOut.DeviceCount;
                // The PTZ count comes from the Count of the ptzInfo.deviceInfo collection, not
                // from a DeviceCount property like the other counts.
                puChannelInfo.iPTZCount = (byte)pu.ptzInfo.deviceInfo.Count;
                puChannelInfo.iSerialPortCount = (byte)pu.serialInfo.DeviceCount;
                puChannelInfo.iAlertInCount = (byte)pu.alertIn.DeviceCount;
                puChannelInfo.iAlertOutCount = (byte)pu.alertOut.DeviceCount;
                puChannelInfo.iStorageCount = (byte)pu.storage.DeviceCount;
                puChannelInfo.iGPSCount = (byte)pu.gpsInfo.DeviceCount;
                puChannelInfo.iAVCount = (byte)pu.iAVCount;
                // The IP address struct is assigned as a whole from the Pu.
                puChannelInfo.stIPAddr = pu.m_stIPAddr;
                // Degrees are stored as integers scaled by 10^7. For example, a longitude of
                // 116.3974 becomes 1163974000. That fits in an int because 180 × 10^7 =
                // 1800000000, which is below 2147483647.
                double dLongitude = pu.position.dLng * 1e7;
                // The scaled value is written only when ValidLatLngValue accepts the unscaled
                // degrees; otherwise iLongitude keeps whatever value the struct already had.
                if (BVMapAdapter.ValidLatLngValue(pu.position.dLng))
                {
                    puChannelInfo.iLongitude = (int)dLongitude;
                }
                // Latitude uses the same 10^7 scale, so 39.9 becomes 399000000. The (int) cast
                // drops any fraction below one unit, truncating toward zero.
                double dLatitude = pu.position.dLat * 1e7;
                // As with longitude, a rejected latitude leaves iLatitude unchanged rather than
                // zeroing it.
                if (BVMapAdapter.ValidLatLngValue(pu.position.dLat))
                {
                    puChannelInfo.iLatitude = (int)dLatitude;
                }
             }
        }
        /// <summary>
        /// Shared by the channel-notify, PU-list and channel-info paths. percent is whatever value
        /// the caller passed, and Server_ProcNotifyChannelInfo defaults it to 100.
        /// </summary>
        public delegate void OnGetChannelInfo(IntPtr session, PuInfo[] puChannels, int percent);

        //GARNEMEX_Lib的发出通知委托函数
        public delegate void GARNEMEX_Cu_OnMessage(IntPtr hSession, IntPtr msgContent);

        //GARNEMEX_Lib的IM发送通知委托函数
        public delegate void GARNEMEX_OnSendIMMessage(IntPtr session, int iResult, IntPtr pUserData);

        /// <summary>
        /// Managed signature of procSessionEvent. Only the error code is taken from the native
        /// event record, so the queued call needs no ref argument.
        /// </summary>
        public delegate void OnSessionEvent(IntPtr session, int eventCode, int errorCode);
        /// <summary>
        /// Receives the event record by ref. A ref parameter cannot travel through BeginInvoke,
        /// which is why Server_OnEvent copies errorCode out before posting.
        /// </summary>
        public delegate void GARNEMEX_Server_OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon);//SDK->UI/CloudUI/RegSvr

        /// <summary>
        /// msgContent points to a GARNEMEX_NotifyMsgContent header that Server_OnNotify reads with
        /// PtrToStructure.
        /// </summary>
        public delegate void GARNEMEX_Server_Notify(IntPtr session, IntPtr msgContent);

        /// <summary>
        /// Signature of procDeletePu, which receives the device id already converted to a managed
        /// string.
        /// </summary>
        public delegate void GARNEMEX_Server_OnDeletePu(IntPtr session, String puId);

        /// <summary>
        /// pCommand points to a GARNEMEX_Command that Cu_OnCommand copies before posting.
        /// </summary>
        public delegate void GARNEMEX_Cu_OnCommand(IntPtr pCommand);//SDK->UI/CloudUI/RegSvr

        /// <summary>
        /// The private delegate types below exist only to carry already-decoded managed values
        /// through Control.BeginInvoke to the matching proc* method.
        /// </summary>
        private delegate void OnGetPuPicture(string puid, GARNEMEX_PUCFG_Picture picture);
        private delegate void OnRemotePuGroupItem(GARNEMEX_PUCFG_GroupItem item);
        /// <summary>
        /// submethod is kept so that procOnRemotePuGroupInfo can tell a group add from a group
        /// modify.
        /// </summary>
        private delegate void OnRemotePuGroupInfo(int submethod, GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList);

        private delegate void OnNruOnOffLine(String id, bool online);

        private delegate void dgeOnNotify(GARNEMEX_Event_Source eventSource);

        private delegate void OnDecoderDeviceOnOffLine(String id, bool online);

        private delegate void OnLinkActionNotify(GARNEMEX_Event_Source[] sourceList, GARNEMEX_Event_Action[] actionList);
        /// <summary>
        /// Carries both the action record and its decoded open-dialog payload, so the UI side never
        /// reads native memory.
        /// </summary>
        private delegate void OnLinkActionNotifyAction(
            GARNEMEX_Event_Action action,
            GARNEMEX_Event_Action_OpenDialog openDialog);

        private delegate void OnUserLoginOut(GARNEMEX_Event_Source source);
        /// <summary>
        /// Also carries the session handle, since garnemexSession.onNotifyPuLoginOutInfo is told
        /// which session the event belongs to.
        /// </summary>
        private delegate void OnPuLoginOut(IntPtr session, GARNEMEX_Event_Source source);
        private delegate void OnShowAlarmEventMsg(GARNEMEX_Event_Source source);
        // 获取列表
        public delegate void OnGetSearchUAList(IntPtr session, GARNEMEX_Search_UAInfo[] searchUAList);
        /// <summary>
        /// bFirstSearch is passed through unchanged to garnemexSession.OnGetSearchPUList.
        /// </summary>
        public delegate void OnGetSearchPuList(IntPtr session, PuInfo[] searchPuList, bool bFirstSearch);
        /// <summary>
        /// Used for deleDelPu, where the only argument is the device id.
        /// </summary>
        public delegate void OnStringDelegate(String str);

        //cu命令集合
        private delegate void DeleProcOnCuCommand(GARNEMEX_Command command, Object cmdData);
        //处理IM消息
        private delegate void DeleProcOngetIMMsg(IMMsgData IMdata);
        /// <summary>
        /// Creates the callback delegates and stores them in fields so they stay reachable for as
        /// long as this handler lives. Only the notify callback is registered with the SDK here;
        /// server_OnEvent, cu_OnCommand and OnSendIMMessage are exposed as public fields for the
        /// caller to register.
        /// </summary>
        public SessionEventHandler(GlobalParam globalParam)
        {
            m_globalParam = globalParam;

            server_OnEvent = new GARNEMEX_Server_OnEvent(Server_OnEvent);
            cu_OnCommand = new GARNEMEX_Cu_OnCommand(Cu_OnCommand);
            OnSendIMMessage = new GARNEMEX_OnSendIMMessage(onSendIMMessage);

            onDeletePu = new GARNEMEX_Server_OnDeletePu(procDeletePu);

            server_onNotify = new GARNEMEX_Server_Notify(Server_OnNotify);

            // Registration must come after server_onNotify is assigned. Passing the field means
            // the exact delegate instance the SDK calls is kept alive together with this object.
            BVSDKAdapter.ManagedLayer_CuSetServerOntify(m_globalParam.garnemexSdkHandle, server_onNotify);
        }

        /// <summary>
        /// Runs on the form's thread. The form sees every accepted event first, then event codes 1
        /// and 2 drive the session's login and logout handling; other codes reach only the form.
        /// </summary>
        private void procSessionEvent(IntPtr session, int eventCode, int errorCode)
        {
            // Drops the event once there is no default session, so neither the form nor the
            // session manager hears about it.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.mainForm.OnGARNEMEXServerEvent(session, eventCode, errorCode);
            switch (eventCode)
            {
                // Code 1 with the success error code goes to onLoginOk; any other error code goes
                // to onLoginFailed together with that code.
                case 1:
                    if ((int)ErrorCode.ERR_GARNEMEX_SUCCEED == errorCode)
                    {
                        m_globalParam.garnemexSession.onLoginOk(session);
                    }
                    else
                    {
                        m_globalParam.garnemexSession.onLoginFailed(session, errorCode);
                    }
                    break;
                // Code 2 with success goes to onLogoutOk. A non-success code is treated as a
                // disconnect and passed to onServerDisconnect with the code.
                case 2:
                    if ((int)ErrorCode.ERR_GARNEMEX_SUCCEED == errorCode)
                    {
                        m_globalParam.garnemexSession.onLogoutOk(session);
                    }
                    else
                    {
                        Console.WriteLine("onServerDisconnect");
                        m_globalParam.garnemexSession.onServerDisconnect(session, errorCode);
                    }
                    break;
            }
        }

        // 连接状态通知 windows UI界面回调
        private void Server_OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon)
        {
            // BeginInvoke throws when the form has no window handle. Events that arrive with no
            // form, or before the handle exists, are therefore dropped rather than queued.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleSessionEvent)
                {
                    deleSessionEvent = new OnSessionEvent(procSessionEvent);
                }

                // errorCode is boxed into the argument array now; nothing from the ref struct is
                // kept after this callback returns.
                m_globalParam.mainForm.BeginInvoke(deleSessionEvent, new Object[] { session, eventCode, eventCommon.errorCode });
            }
        }

        /// <summary>
        /// Dispatches one native notify message by iSubMethod and ignores messages for any session
        /// other than the default one. Each payload is copied from native memory on the calling
        /// thread before any handler or post sees it. After the switch, the form's
        /// OnGARNEMEXServerNotify is called directly, not posted, with the decoded header for every
        /// accepted message, whether a case matched or not.
        /// </summary>
        private void Server_OnNotify(IntPtr session, IntPtr msgContent)
        {
              if (null == m_globalParam.garnemexSession.DefaultSession || session != m_globalParam.garnemexSession.DefaultSession.session)
            {
                return;
            }

            // The header is copied into a managed struct. Its stMsgContent.pData and iDataCount
            // then describe a payload whose layout depends on the submethod.
            GARNEMEX_NotifyMsgContent contentMsg = (GARNEMEX_NotifyMsgContent)Marshal.PtrToStructure(msgContent, typeof(GARNEMEX_NotifyMsgContent));
            switch (contentMsg.iSubMethod)
            {
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DELETE:
                    // Goes to procDeletePu, which posts procDelPu to the form; the session handle
                    // is not forwarded.
                    procDeletePu(session, contentMsg.szTargetID);
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_CHANNELINFO:
                    // pData points to iDataCount consecutive channel records. No percent is given,
                    // so the default of 100 is used.
                    this.Server_ProcNotifyChannelInfo(session, contentMsg.stMsgContent.pData, contentMsg.stMsgContent.iDataCount);
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO:
                    {
                        // Only the raw payload pointer is passed; cmdEventHandler decodes the
                        // device info itself, during this call.
                        m_globalParam.cmdEventHandler.OnGetPuDeviceInfo(session, contentMsg.stMsgContent.pData);
                    }
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_PTZATTR:
                    {
                        // The target id and index tell cmdEventHandler which device and which PTZ
                        // unit the attribute block at pData belongs to.
                        m_globalParam.cmdEventHandler.OnGetPuPtzAttr(session, contentMsg.szTargetID, contentMsg.iTargetIndex, contentMsg.stMsgContent.pData);
                    }
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ENCODERCHANNEL:
                    {
                        // Same pattern as PTZ attributes: id and index select the encoder channel,
                        // and the payload is decoded by cmdEventHandler.
                        m_globalParam.cmdEventHandler.OnGetEncoderParam(session, contentMsg.szTargetID, contentMsg.iTargetIndex, contentMsg.stMsgContent.pData);
                    }
                    break;

                // Add and modify share one handler, which receives the raw pointer, the count and
                // a trailing IntPtr.Zero.
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_ADDGROUP:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_MODGROUP:
                    m_globalParam.userGroupInfo.UserGroupEventHandler.notify_GroupInfo(session, contentMsg.stMsgContent.pData, contentMsg.stMsgContent.iDataCount, IntPtr.Zero);
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_DELGROUP:
                    // Deletes carry their own payload layout and go to a separate handler, again
                    // with the raw pointer and count.
                    m_globalParam.userGroupInfo.UserGroupEventHandler.notify_DelGroup(session, contentMsg.stMsgContent.pData, contentMsg.stMsgContent.iDataCount);
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_ADDUSER:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_MODUSER:
                    m_globalParam.userGroupInfo.UserGroupEventHandler.notify_UserInfo(session, contentMsg.stMsgContent.pData, contentMsg.stMsgContent.iDataCount, IntPtr.Zero);
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_DELUSER:
                    m_globalParam.userGroupInfo.UserGroupEventHandler.notify_DelUser(session, contentMsg.stMsgContent.pData, contentMsg.stMsgContent.iDataCount);
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_BASEINFO:
                    {
                        // A zero pData skips the conference notice entirely rather than sending an
                        // empty one.
                        if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                        {
                            GARNEMEX_Conf_BaseInfo baseInfo =
                                (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(contentMsg.stMsgContent.pData, typeof(GARNEMEX_Conf_BaseInfo));
                            m_globalParam.cuToInterface.onConferenceNotify(
                                contentMsg.iSubMethod, contentMsg.szTargetID, baseInfo);
                        }
                    }
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_ADD:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_REMOVE:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_MODIFY:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_INVITE_SPEAK:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_TERMINATE_SPEAK:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_JOIN:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_EXIT:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_LEAVE:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_RETURN:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_INFO:
                    // All these participant submethods carry the same payload type, so one decode
                    // serves them. The submethod tells onConferenceNotify which change happened.
                    if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                    {
                        GARNEMEX_Conf_Participator_Info userInfo =
                            (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(
                            contentMsg.stMsgContent.pData, typeof(GARNEMEX_Conf_Participator_Info));
                        m_globalParam.cuToInterface.onConferenceNotify(
                            contentMsg.iSubMethod, contentMsg.szTargetID, userInfo);
                    }

                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_DELETE:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_STOP:
                    // Delete and stop carry no payload, so null is passed in place of the info
                    // object.
                    m_globalParam.cuToInterface.onConferenceNotify(
                        contentMsg.iSubMethod, contentMsg.szTargetID, null);
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_LINKACTION_NOTIFY:
                    {
                        // Link-action payloads are decoded only when present; a zero pointer skips
                        // the message.
                        if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                        {
                            GARNEMEX_Event_LinkAction_Notify laNotify =
                                (GARNEMEX_Event_LinkAction_Notify)Marshal.PtrToStructure(contentMsg.stMsgContent.pData,
                                typeof(GARNEMEX_Event_LinkAction_Notify));
                            // onLinkActionNotify reads the source and action arrays from the
                            // pointers inside laNotify, so those native buffers are read during
                            // this call.
                            onLinkActionNotify(laNotify);
                        }
                    }
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_EVENT_NOTIFY:
                    {
                        if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                        {
                            GARNEMEX_Event_Source eventSource =
                                (GARNEMEX_Event_Source)Marshal.PtrToStructure(contentMsg.stMsgContent.pData, typeof(GARNEMEX_Event_Source));
                            // The decoded event source goes through onEventNotify, which filters
                            // by event type before anything is posted.
                            onEventNotify(session, eventSource);
                        }
                    }
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SYNCHRONIZATION:
                    if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                    {
                        // For PU_SYNCHRONIZATION, the payload is read as a picture record and
                        // posted via onGetPuPicture with the target id.
                        GARNEMEX_PUCFG_Picture picture = (GARNEMEX_PUCFG_Picture)Marshal.PtrToStructure(contentMsg.stMsgContent.pData, typeof(GARNEMEX_PUCFG_Picture));
                        onGetPuPicture(contentMsg.szTargetID, picture);
                    }
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ADDGROUP:
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_MODGROUP:
                    if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                    {
                        GARNEMEX_PUCFG_GroupInfo puGroupInfo = (GARNEMEX_PUCFG_GroupInfo)Marshal.PtrToStructure(contentMsg.stMsgContent.pData, typeof(GARNEMEX_PUCFG_GroupInfo));

                        //读出puList
                        GARNEMEX_PUCFG_GroupPU[] puList = new GARNEMEX_PUCFG_GroupPU[puGroupInfo.iPUCount];
                        // pPU points to iPUCount records laid out back to back. Each read advances
                        // by the marshalled record size; for example, with 3 PUs and a 64-byte
                        // record the reads start at pPU, pPU+64 and pPU+128.
                        IntPtr ptrPuList = puGroupInfo.pPU;
                        for (int idx = 0; idx < puGroupInfo.iPUCount; idx++)
                        {
                            puList[idx] = (GARNEMEX_PUCFG_GroupPU)Marshal.PtrToStructure(ptrPuList, typeof(GARNEMEX_PUCFG_GroupPU));
                            ptrPuList += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU));
                        }

                        // The submethod travels with the data so the UI side can report an add
                        // versus a modify.
                        onRemotePuGroupInfo(contentMsg.iSubMethod, puGroupInfo, puList);
                    }
                    break;

                case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DELGROUP:
                    if (IntPtr.Zero != contentMsg.stMsgContent.pData)
                    {
                        // A group delete carries only the group item; its szID is what the UI and
                        // the remote group cache act on.
                        GARNEMEX_PUCFG_GroupItem item = (GARNEMEX_PUCFG_GroupItem)Marshal.PtrToStructure(contentMsg.stMsgContent.pData, typeof(GARNEMEX_PUCFG_GroupItem));
                        onDelRemotePuGroup(item);
                    }
                    break;
                case BVSDKAdapter.GARNEMEX_SUBMETHOD.IM_MSG:
                         // Requires both a payload pointer and a positive count. A zero count
                         // skips the message, so no empty list reaches the UI.
                         if (IntPtr.Zero != contentMsg.stMsgContent.pData && contentMsg.stMsgContent.iDataCount > 0)
                    {
                        GARNEMEX_IM_Msg[] imMsgList = new GARNEMEX_IM_Msg[contentMsg.stMsgContent.iDataCount];
                        IntPtr ptrPuList = contentMsg.stMsgContent.pData;
                        for (int idx = 0; idx < contentMsg.stMsgContent.iDataCount; idx++)
                        {
                            // Same back-to-back stride walk as the PU list: the n-th message
                            // starts n × SizeOf(GARNEMEX_IM_Msg) bytes after pData.
                            imMsgList[idx] = (GARNEMEX_IM_Msg)Marshal.PtrToStructure(ptrPuList, typeof(GARNEMEX_IM_Msg));
                            ptrPuList += Marshal.SizeOf(typeof(GARNEMEX_IM_Msg));
                        }
                        // The array overload of onGetIMMsg is chosen here, packing the header and
                        // all messages into one IMMsgData.
                        onGetIMMsg(contentMsg, imMsgList);
                       }
                    break;
            }
            m_globalParam.mainForm.OnGARNEMEXServerNotify(session, contentMsg);
        }

        /// <summary>
        /// Form-thread side of a picture notice; it is skipped when the default session has gone
        /// away since the post.
        /// </summary>
        private void procGetPuPicture(string puid, GARNEMEX_PUCFG_Picture picture)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            m_globalParam.cuToInterface.onGetPuPicture(puid, picture);
        }

        /// <summary>
        /// Posts the id and the picture copy; with no form handle the picture is dropped.
        /// </summary>
        private void onGetPuPicture(string puid, GARNEMEX_PUCFG_Picture picture)
        {
             if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnGetPuPicture)
                {
                    deleOnGetPuPicture = new OnGetPuPicture(procGetPuPicture);
                }

                m_globalParam.mainForm.BeginInvoke(deleOnGetPuPicture, new Object[] { puid, picture });
            }
        }

        /// <summary>
        /// Removes the group from the remote group cache before telling the UI, so UI code that
        /// reacts to the deletion already sees the group gone.
        /// </summary>
        private void procDelRemotePuGroup(GARNEMEX_PUCFG_GroupItem item)
        {
            m_globalParam.remotePuGroup.onDelGroup(item.szID);
            m_globalParam.cuToInterface.onDelRemotePuGroup(item.szID);
        }

        /// <summary>
        /// Posts the decoded group item to procDelRemotePuGroup on the form's thread.
        /// </summary>
        private void onDelRemotePuGroup(GARNEMEX_PUCFG_GroupItem item)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnDelRemotePuGroup)
                {
                    deleOnDelRemotePuGroup = new OnRemotePuGroupItem(procDelRemotePuGroup);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnDelRemotePuGroup, new Object[] { item });
            }
        }


        /// <summary>
        /// Updates the cached remote group list first, then tells the UI by id, so the cache is
        /// current before onAddRemotePuGroup or onModRemotePuGroup run. Any other submethod only
        /// updates the cache.
        /// </summary>
        private void procOnRemotePuGroupInfo(int submethod, GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList)
        {
            m_globalParam.remotePuGroup.onNotifyGroupInfo(info, puList);
            if (submethod == BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ADDGROUP)
            {
                m_globalParam.cuToInterface.onAddRemotePuGroup(info.szID);
            }
            else if (submethod == BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_MODGROUP)
            {
                m_globalParam.cuToInterface.onModRemotePuGroup(info.szID);
            }
        }

        /// <summary>
        /// Posts the submethod, group info and managed PU list together as one call.
        /// </summary>
        private void onRemotePuGroupInfo(int submethod, GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnRemotePuGroupInfo)
                {
                    deleOnRemotePuGroupInfo = new OnRemotePuGroupInfo(procOnRemotePuGroupInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnRemotePuGroupInfo, new Object[] { submethod, info, puList });
            }
        }

        /// <summary>
        /// Form-thread handler for NRU online/offline; online is true for NRUONLINE and false for
        /// NRUOFFLINE, as set in onEventNotify.
        /// </summary>
        private void procOnNruOnOffLine(String id, bool online)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.cuToInterface.onNruOnOffLine(id, online);
        }
        /// <summary>
        /// Forwards the event source to cuToInterface.OnNotify without checking the default
        /// session.
        /// </summary>
        private void procOnNotify(GARNEMEX_Event_Source eventSource)
        {
            m_globalParam.cuToInterface.OnNotify(eventSource);
        }

        /// <summary>
        /// Hands the source and action arrays to the UI bridge only while a default session exists.
        /// </summary>
        private void procOnLinkActionNotify(GARNEMEX_Event_Source[] sourceList,
    GARNEMEX_Event_Action[] actionList)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.cuToInterface.onLinkActionNotify(sourceList, actionList);
        }

        /// <summary>
        /// Receives the open-dialog payload already decoded, so the UI bridge gets both records as
        /// managed values.
        /// </summary>
        private void procOnLinkActionNotifyAction(
            GARNEMEX_Event_Action action, GARNEMEX_Event_Action_OpenDialog openDialog)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.cuToInterface.onLinkActionNotifyAction(action, openDialog);
        }

        /// <summary>
        /// Copies iSourceCount source records from pSource into an array, then reads the single
        /// action record at pAction. Only an OPENDIALOG action goes further: its own pAction
        /// payload is read as an open-dialog record and posted, together with the action, to
        /// procOnLinkActionNotifyAction.
        /// </summary>
        private void onLinkActionNotify(GARNEMEX_Event_LinkAction_Notify laNotify)
        {
            IntPtr ptrTmp = laNotify.pSource;
            GARNEMEX_Event_Source[] source = new GARNEMEX_Event_Source[laNotify.iSourceCount];
            for (int i = 0; i < laNotify.iSourceCount; i++)
            {
                GARNEMEX_Event_Source tmpSource =
                    (GARNEMEX_Event_Source)Marshal.PtrToStructure(ptrTmp,
                    typeof(GARNEMEX_Event_Source));
                source[i] = tmpSource;
                // Sources are contiguous; each step moves the cursor by the marshalled size of one
                // GARNEMEX_Event_Source.
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_Event_Source));
            }

            // Only one action is read, with pAction treated as pointing at a single record.
            ptrTmp = laNotify.pAction;
            GARNEMEX_Event_Action action =
                    (GARNEMEX_Event_Action)Marshal.PtrToStructure(ptrTmp,
                    typeof(GARNEMEX_Event_Action));
            if (BVSDKAdapter.GARNEMEX_EVENT_ACTION_TYPE.OPENDIALOG == action.iAction)
            {
                GARNEMEX_Event_Action_OpenDialog openDialog =
                (GARNEMEX_Event_Action_OpenDialog)Marshal.PtrToStructure(action.pAction,
                typeof(GARNEMEX_Event_Action_OpenDialog));

                // Both native reads happen before the form check, so the posted call carries only
                // managed copies.
                if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                {
                    if (null == deleOnLinkActionNotifyAction)
                    {
                        deleOnLinkActionNotifyAction = new OnLinkActionNotifyAction(procOnLinkActionNotifyAction);
                    }
                    m_globalParam.mainForm.BeginInvoke(deleOnLinkActionNotifyAction,
                        new Object[] { action, openDialog });
                }
            }
        }

        /// <summary>
        /// Decoder online flag comes from onEventNotify: true for DECONLINE, false for DECOFFLINE.
        /// </summary>
        private void procOnDecoderDeviceOnOffLine(String id, bool online)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.cuToInterface.onDecoderDeviceOnOffLine(id, online);
        }

        /// <summary>
        /// Forwards user login and logout sources to the UI bridge on the form's thread.
        /// </summary>
        private void procOnUserLoginOut(GARNEMEX_Event_Source source)
        {
            m_globalParam.cuToInterface.OnUserLoginOut(source);
        }

        /// <summary>
        /// Posts the event source to procOnUserLoginOut; it is reached only from onEventNotify for
        /// USERLOGIN and USERLOGOUT.
        /// </summary>
        private void onUserLoginOut(GARNEMEX_Event_Source source)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnUserLoginOut)
                {
                    deleOnUserLoginOut = new OnUserLoginOut(procOnUserLoginOut);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnUserLoginOut, new Object[] { source });
            }
        }

        /// <summary>
        /// The session manager receives both the session handle and the source, for PU
        /// online/offline as well as user login events.
        /// </summary>
        private void procOnPuLoginOut(IntPtr session, GARNEMEX_Event_Source source)
        {
            m_globalParam.garnemexSession.onNotifyPuLoginOutInfo(session, source);
        }

        /// <summary>
        /// Posts the session and source together. onEventNotify calls it for both user login/logout
        /// and PU online/offline events.
        /// </summary>
        private void onPuLoginOut(IntPtr session, GARNEMEX_Event_Source source)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnPuLoginOut)
                {
                    deleOnPuLoginOut = new OnPuLoginOut(procOnPuLoginOut);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnPuLoginOut, new Object[] { session, source });
            }
        }

        /// <summary>
        /// Hands the source to the UI bridge to display as an alarm message.
        /// </summary>
        private void procOnShowAlarmEventMsg(GARNEMEX_Event_Source source)
        {
            m_globalParam.cuToInterface.ShowAlarmEventMessage(source);
        }

        /// <summary>
        /// Posts to procOnShowAlarmEventMsg; called only when the component type is Manager.
        /// </summary>
        private void onShowAlarmEventMsg(GARNEMEX_Event_Source source)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnShowAlarmEventMsg)
                {
                    deleOnShowAlarmEventMsg = new OnShowAlarmEventMsg(procOnShowAlarmEventMsg);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnShowAlarmEventMsg, new Object[] { source });
            }
        }

        /// <summary>
        /// Fans one event source out in a fixed order: login and online handlers, then the alarm
        /// mode, then the Manager alarm message, then NRU and decoder state posts. One event can
        /// therefore trigger several posts.
        /// </summary>
        private void onEventNotify(IntPtr session, GARNEMEX_Event_Source source)
        {
            // VTDU online and offline events stop here, so no alert, UI post or login handling
            // runs for them.
            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.VTDUONLINE == source.iEventType || BVSDKAdapter.GARNEMEX_EVENT_TYPE.VTDUOFFLINE == source.iEventType)
            {
                return;
            }

            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGIN == source.iEventType || BVSDKAdapter.GARNEMEX_EVENT_TYPE.USERLOGOUT == source.iEventType)
            {
                onUserLoginOut(source);  //  平台用户登陆登出事件，目前界面不需要
                onPuLoginOut(session, source); // 前端登陆退出事件，含设备
            }

            if (BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUONLINE == source.iEventType || BVSDKAdapter.GARNEMEX_EVENT_TYPE.PUOFFLINE == source.iEventType)
            {
                onPuLoginOut(session, source);
            }

            // Every event that passes the VTDU filter, including login and online events, is
            // passed to the alarm mode when one is set. This call runs on the calling thread, not
            // through BeginInvoke.
            if(null != m_globalParam.alarmEventMode)
            {
                m_globalParam.alarmEventMode.StartAlertToUser(source);
            }

            // Alarm messages are shown only for the Manager component type.
            if (GlobalParam.ComponentType.Manager == m_globalParam.componentType)
            {
                onShowAlarmEventMsg(source);
            }

            // The three delegates are created together on first use, before the switch that picks
            // one of them.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnNruOnOffLine)
                {
                    deleOnNruOnOffLine = new OnNruOnOffLine(procOnNruOnOffLine);
                }
                if (null == deleOnNotify)
                {
                    deleOnNotify = new dgeOnNotify(procOnNotify);
                }


                if (null == deleOnDecoderDeviceOnOffLine)
                {
                    deleOnDecoderDeviceOnOffLine = new OnDecoderDeviceOnOffLine(procOnDecoderDeviceOnOffLine);
                }

                // Only NRU and decoder online/offline events are posted here, with the bool
                // telling the handler which way the state changed. Other event types get no post
                // from this switch.
                switch (source.iEventType)
                {
                    case BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUONLINE:
                        m_globalParam.mainForm.BeginInvoke(deleOnNruOnOffLine, new Object[] { source.szID, true });
                        break;

                    case BVSDKAdapter.GARNEMEX_EVENT_TYPE.NRUOFFLINE:
                        m_globalParam.mainForm.BeginInvoke(deleOnNruOnOffLine, new Object[] { source.szID, false });
                        break;

                    case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DECONLINE:
                        m_globalParam.mainForm.BeginInvoke(deleOnDecoderDeviceOnOffLine, new Object[] { source.szID, true });
                        break;

                    case BVSDKAdapter.GARNEMEX_EVENT_TYPE.DECOFFLINE:
                        m_globalParam.mainForm.BeginInvoke(deleOnDecoderDeviceOnOffLine, new Object[] { source.szID, false });
                        break;
                }
            }
        }

        /// <summary>
        /// Steps the manual search position back by one, never below zero: 3 becomes 2, while 0
        /// becomes -1 and is then reset to 0. It runs only when a manual search object exists and
        /// reports server support.
        /// </summary>
        private void SearchPuListPositionProc()
        {
            if(null != m_globalParam.m_SearchPuListManual && m_globalParam.m_SearchPuListManual.bServerSupport)
            {
                m_globalParam.m_SearchPuListManual.m_iSearchPuPosition--;
                if (m_globalParam.m_SearchPuListManual.m_iSearchPuPosition < 0)
                {
                    m_globalParam.m_SearchPuListManual.m_iSearchPuPosition = 0;
                }
            }
        }
        /// <summary>
        /// Adjusts the manual search position before the channel list reaches the session manager.
        /// The percent argument is not passed on.
        /// </summary>
        private void procNotifyChannelInfo(IntPtr session, PuInfo[] puChannels, int percent)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            SearchPuListPositionProc();
            m_globalParam.garnemexSession.onNotifyChannelInfo(session, puChannels);
        }
        /// <summary>
        /// Decodes a two-level native array. puChannelCnt device records start at puChannelInfo,
        /// and each has its own pChannel array of iChannelCount channel records. With two devices
        /// holding 4 and 1 channels, it does 2 outer reads and 5 inner reads. A count of 0 gives an
        /// empty array that is still posted.
        /// </summary>
        private void Server_ProcNotifyChannelInfo(IntPtr session, IntPtr puChannelInfo, int puChannelCnt, int percent = 100)
        {
            PuInfo[] puChannels = new PuInfo[puChannelCnt];
            IntPtr ptrTmp = puChannelInfo;

            for (int idx = 0; idx < puChannels.Length; idx++)
            {
                puChannels[idx] = new PuInfo();
                // Each device record is copied before its pChannel is followed, since the channel
                // count and pointer come from this copy.
                puChannels[idx].puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(ptrTmp, typeof(GARNEMEX_PUChannelInfo));
                puChannels[idx].channels = new GARNEMEX_PUOneChannelInfo[puChannels[idx].puChannelInfo.iChannelCount];
                IntPtr ptrPuChannels = puChannels[idx].puChannelInfo.pChannel;
                for (int idy = 0; idy < puChannels[idx].channels.Length; idy++)
                {
                    puChannels[idx].channels[idy] =
                        (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(ptrPuChannels, typeof(GARNEMEX_PUOneChannelInfo));
                    ptrPuChannels += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                }
                // The outer cursor advances only after the inner loop, which walks its own cursor
                // starting from this device's pChannel.
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }
            // Decoding happens even when the form is unavailable; in that case the result is
            // discarded rather than posted.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleNotifyChannelInfo)
                {
                    deleNotifyChannelInfo = new OnGetChannelInfo(procNotifyChannelInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleNotifyChannelInfo, new Object[] { session, puChannels, percent });
            }
        }

        //CU SDK 获取通道列表接口回调函数
        private void procGetPuList(IntPtr session, PuInfo[] puChannels, int percent)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            // Unlike the notify path, percent is forwarded to onGetPuList along with the device
            // list.
            m_globalParam.garnemexSession.onGetPuList(session, puChannels, percent);
        }

        /// <summary>
        /// Public entry for a PU list result. It decodes exactly as Server_ProcNotifyChannelInfo
        /// does, then posts to procGetPuList with the caller's percent. Each call builds an
        /// independent array; nothing is merged here.
        /// </summary>
        public void Cmd_OnGetPuList(IntPtr session, IntPtr puChannelInfo, int puChannelCnt, int percent)
        {
            PuInfo[] puChannels = new PuInfo[puChannelCnt];
            IntPtr ptrTmp = puChannelInfo;

            for (int idx = 0; idx < puChannels.Length; idx++)
            {
                puChannels[idx] = new PuInfo();
                puChannels[idx].puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(ptrTmp, typeof(GARNEMEX_PUChannelInfo));
                puChannels[idx].channels = new GARNEMEX_PUOneChannelInfo[puChannels[idx].puChannelInfo.iChannelCount];
                IntPtr ptrPuChannels = puChannels[idx].puChannelInfo.pChannel;
                for (int idy = 0; idy < puChannels[idx].channels.Length; idy++)
                {
                    puChannels[idx].channels[idy] =
                        (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(ptrPuChannels, typeof(GARNEMEX_PUOneChannelInfo));
                    ptrPuChannels += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                }
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleGetPuList)
                {
                    deleGetPuList = new OnGetChannelInfo(procGetPuList);
                }
                // Logs the percent value of each batch to the console before posting.
                Console.WriteLine("percent = " + percent);
                m_globalParam.mainForm.BeginInvoke(deleGetPuList, new Object[] { session, puChannels, percent });
            }
        }

        /// <summary>
        /// Registers the whole batch with onNotifyChannelInfo first, then calls onGetPuChannelInfo
        /// once per device in array order.
        /// </summary>
        private void procGetPuChannelInfo(IntPtr session, PuInfo[] puChannels, int percent)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.garnemexSession.onNotifyChannelInfo(session, puChannels);

            //一个一个地通知获取前端系统信息，以及请求摄像头信息，前端系统信息返回时会搜索多局域网，影响摄像头信息返回速度
            foreach (var puInfo in puChannels)
            {
                m_globalParam.garnemexSession.onGetPuChannelInfo(puInfo);
            }
        }

        /// <summary>
        /// Same two-level decoding as the other channel paths. The difference is only the posted
        /// target, procGetPuChannelInfo, which processes devices individually.
        /// </summary>
        public void Cmd_OnGetPuChannelInfo(IntPtr session, IntPtr puChannelInfo, int puChannelCnt, int percent)
        {
            PuInfo[] puChannels = new PuInfo[puChannelCnt];
            IntPtr ptrTmp = puChannelInfo;

            for (int idx = 0; idx < puChannels.Length; idx++)
            {
                puChannels[idx] = new PuInfo();
                puChannels[idx].puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(ptrTmp, typeof(GARNEMEX_PUChannelInfo));
                puChannels[idx].channels = new GARNEMEX_PUOneChannelInfo[puChannels[idx].puChannelInfo.iChannelCount];
                IntPtr ptrPuChannels = puChannels[idx].puChannelInfo.pChannel;
                for (int idy = 0; idy < puChannels[idx].channels.Length; idy++)
                {
                    puChannels[idx].channels[idy] =
                        (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(ptrPuChannels, typeof(GARNEMEX_PUOneChannelInfo));
                    ptrPuChannels += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                }
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleGetPuChannelInfo)
                {
                    deleGetPuChannelInfo = new OnGetChannelInfo(procGetPuChannelInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleGetPuChannelInfo, new Object[] { session, puChannels, percent });
            }
        }

        //搜索CU
        private void procOnGetSearchUAList(IntPtr session,  GARNEMEX_Search_UAInfo[] searchUAList)
        {
            // Search results arriving after the default session is gone are discarded.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            m_globalParam.garnemexSession.OnGetSearchUAList(session,searchUAList);
        }


        /// <summary>
        /// Returns at once when the response count is zero or negative. Otherwise it copies the
        /// agent records at pData into a managed array and posts them to procOnGetSearchUAList.
        /// </summary>
        public void Cmd_OnGetSearchUAList(IntPtr session, GARNEMEX_Search_Response searchResponse)
        {
            GARNEMEX_SearchInfo searchInfo = searchResponse.stSearchInfo;
            if (searchResponse.iCount <= 0)
            {
                return;
            }
            IntPtr ptrTmp = searchResponse.pData;
            GARNEMEX_Search_UAInfo[] searchUAInfo = new GARNEMEX_Search_UAInfo[searchInfo.iCount];
            for (int Count = 0; Count < searchInfo.iCount; Count++)
            {
                searchUAInfo[Count] = (GARNEMEX_Search_UAInfo)Marshal.PtrToStructure(ptrTmp, typeof(GARNEMEX_Search_UAInfo));
                // Agent records are contiguous, so the cursor advances by one marshalled
                // GARNEMEX_Search_UAInfo per entry.
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_Search_UAInfo));
            }

            if (null == delegateSearchUAList)
            {
                delegateSearchUAList = new OnGetSearchUAList(procOnGetSearchUAList);
            }
            m_globalParam.mainForm.BeginInvoke(delegateSearchUAList, new Object[] { session, searchUAInfo });
        }

        //搜索设备回调
        private void procOnGetSearchPuList(IntPtr session, PuInfo[] searchPuList, bool bFirstResult)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // The first-result flag tells the session manager which call of a search this batch
            // came from, exactly as the caller supplied it.
            m_globalParam.garnemexSession.OnGetSearchPUList(session, searchPuList, bFirstResult);
        }

        /// <summary>
        /// Same early return and stride walk as Cmd_OnGetSearchUAList, but each entry is a device
        /// record with its own pChannel array, decoded into PuInfo like the channel-list paths.
        /// bFirstResult defaults to false and is posted unchanged.
        /// </summary>
        public void Cmd_OnGetSearchPuList(IntPtr session, GARNEMEX_Search_Response searchResponse, bool bFirstResult = false)
        {
            GARNEMEX_SearchInfo searchInfo = searchResponse.stSearchInfo;
            if (searchResponse.iCount <= 0)
            {
                return;
            }
            IntPtr ptrTmp = searchResponse.pData;
            PuInfo[] searchPuList = new PuInfo[searchInfo.iCount];
            for (int Count = 0; Count < searchInfo.iCount; Count++)
            {
                searchPuList[Count] = new PuInfo();
                searchPuList[Count].puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(ptrTmp, typeof(GARNEMEX_PUChannelInfo));
                searchPuList[Count].channels = new GARNEMEX_PUOneChannelInfo[searchPuList[Count].puChannelInfo.iChannelCount];
                IntPtr ptrPuChannels = searchPuList[Count].puChannelInfo.pChannel;
                for (int idy = 0; idy < searchPuList[Count].channels.Length; idy++)
                {
                    searchPuList[Count].channels[idy] =
                        (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(ptrPuChannels, typeof(GARNEMEX_PUOneChannelInfo));
                    ptrPuChannels += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                }
                ptrTmp += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }
            if (null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == delegateSearchPuList)
                {
                    delegateSearchPuList = new OnGetSearchPuList(procOnGetSearchPuList);
                }
                m_globalParam.mainForm.BeginInvoke(delegateSearchPuList, new Object[] { session, searchPuList, bFirstResult });
            }
        }

        /// <summary>
        /// Resolves the id against the default session's device list. An id not found there
        /// produces no UI notice, so the UI bridge always receives a Pu object, not just an id.
        /// </summary>
        private void procDelPu(String puId)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puId);
            if (null != pu)
            {
                m_globalParam.cuToInterface.onDeletePu(pu);
            }
        }

        /// <summary>
        /// Posts only the device id to procDelPu; the session argument is ignored, and the default
        /// session is used for the lookup.
        /// </summary>
        private void procDeletePu(IntPtr session, String puId)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleDelPu)
                {
                    deleDelPu = new OnStringDelegate(procDelPu);
                }

                m_globalParam.mainForm.BeginInvoke(deleDelPu, new Object[] { puId });
            }
        }

        /// <summary>
        /// Runs on the form's thread. With a default session, the listed subMethods go to
        /// cuToInterface and the method returns. The cast of cmdData must match the type
        /// Cu_OnCommand decoded for the same subMethod, or an InvalidCastException is thrown. Every
        /// other command, and every command when there is no default session, falls through to
        /// ManagedLayer_CuAfterCuCommand.
        /// </summary>
        private void procOnCuCommand(GARNEMEX_Command command, Object cmdData)
        {
            // 如果注册 receive command，使用 cuToInterface
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                switch (command.iSubMethod)
                {
                    // Cu_OnCommand decoded a GARNEMEX_PUCFG_OpenDialog for this subMethod,
                    // matching the cast below.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_OPENDIALOG:
                        {
                            GARNEMEX_PUCFG_OpenDialog openDialog = (GARNEMEX_PUCFG_OpenDialog)cmdData;
                            m_globalParam.cuToInterface.cuCommandPuOpenDialog(command, openDialog);
                        }
                        return;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_START:
                        {
                            GARNEMEX_Conf_BaseInfo baseInfo = (GARNEMEX_Conf_BaseInfo)cmdData;
                            m_globalParam.cuToInterface.cuCommandConfStart(command, baseInfo);
                        }
                        return;
                    // Cu_OnCommand decodes a base-info record for both CONF_START and
                    // CONF_PARTICIPATOR_ADD, so both cases cast to GARNEMEX_Conf_BaseInfo.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_ADD:
                        {
                            GARNEMEX_Conf_BaseInfo baseInfo = (GARNEMEX_Conf_BaseInfo)cmdData;
                            m_globalParam.cuToInterface.cuCommandConfAddParticipator(command, baseInfo);
                        }
                        return;

                    // JOIN and APPLYFOR_STARTSPEAK both arrive with a participator record.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_JOIN:
                        {
                            GARNEMEX_Conf_Participator_Info participatorInfo = (GARNEMEX_Conf_Participator_Info)cmdData;
                            m_globalParam.cuToInterface.cuCommandConfJoinParticipator(command, participatorInfo);
                        }
                        return;
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK:
                        {
                            GARNEMEX_Conf_Participator_Info participatorInfo = (GARNEMEX_Conf_Participator_Info)cmdData;
                            m_globalParam.cuToInterface.cuCommandConfApplySpeakParticipator(command, participatorInfo);
                        }
                        return;

                    // This case reads nothing from cmdData; Cu_OnCommand has no matching case, so
                    // the data arrives as null.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_INVITE_SPEAK:
                        m_globalParam.cuToInterface.cuCommandConfInviteSpeakParticipator(command);
                        return;

                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.IM_MSG:
                        {
                            GARNEMEX_IM_Msg MsgInfo = (GARNEMEX_IM_Msg)cmdData;
                            m_globalParam.cuToInterface.cuCommandIMMessage(command, MsgInfo);
                        }
                        return;

                    // A kickout is delivered to cuToInterface and returns here, like the other
                    // handled subMethods, without the AfterCuCommand call below.
                    case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_KICKOUT:
                        {
                            GARNEMEX_UCFG_Kickout kickOut = (GARNEMEX_UCFG_Kickout)cmdData;
                            m_globalParam.cuToInterface.cuCommandCuKickOut(command, kickOut);
                        }
                        return;
                    default:
                        break;
                }
            }
            // 没有 receive command这个handler，则需要在命令此返回时显示提示消息
            IntPtr ptrData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            // Copies the command into freshly allocated unmanaged memory for the SDK call. Passing
            // false skips freeing old contents, since the block was just allocated.
            Marshal.StructureToPtr(command, ptrData, false);
            // The session argument is IntPtr.Zero when no default session exists, otherwise the
            // default session's handle.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, ptrData, IntPtr.Zero);
            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptrData, IntPtr.Zero);
            }
            // The buffer is freed as soon as the call returns, so the SDK may not keep ptrData
            // after ManagedLayer_CuAfterCuCommand.
            Marshal.FreeHGlobal(ptrData);
        }
        /// <summary>
        /// Decodes the command header and, for the subMethods it knows, the payload at
        /// stMsgContent.pData, then posts both to procOnCuCommand. Unknown subMethods, and any
        /// command without a default session, are posted with null data. With no form handle
        /// nothing is posted, so procOnCuCommand never runs for that command.
        /// </summary>
        private void Cu_OnCommand(IntPtr pCommand)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnCuCommand)
                {
                    deleOnCuCommand = new DeleProcOnCuCommand(procOnCuCommand);
                }
                // Read before posting, so the queued call holds a managed copy and does not depend
                // on pCommand.
                GARNEMEX_Command command = (GARNEMEX_Command)Marshal.PtrToStructure(pCommand, typeof(GARNEMEX_Command));
                if (null != m_globalParam.garnemexSession.DefaultSession)
                {
                    switch (command.iSubMethod)
                    {
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_OPENDIALOG:
                            {
                                // The payload type chosen in each case must match the cast in
                                // procOnCuCommand for the same subMethod.
                                GARNEMEX_PUCFG_OpenDialog openDialog = (GARNEMEX_PUCFG_OpenDialog)Marshal.PtrToStructure(command.stMsgContent.pData, typeof(GARNEMEX_PUCFG_OpenDialog));
                                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, openDialog });
                            }
                            return;
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_KICKOUT:
                            {
                                GARNEMEX_UCFG_Kickout kickOut = (GARNEMEX_UCFG_Kickout)Marshal.PtrToStructure(command.stMsgContent.pData, typeof(GARNEMEX_UCFG_Kickout));
                                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, kickOut });
                            }
                            return;

                        // CONF_START and PARTICIPATOR_ADD share one decode because procOnCuCommand
                        // casts both to GARNEMEX_Conf_BaseInfo.
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_START:
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_ADD:
                            {
                                GARNEMEX_Conf_BaseInfo baseInfo = (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(
                                    command.stMsgContent.pData, typeof(GARNEMEX_Conf_BaseInfo));
                                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, baseInfo });
                            }
                            return;

                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_JOIN:
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK:
                            {
                                GARNEMEX_Conf_Participator_Info participatorInfo = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(
                                    command.stMsgContent.pData, typeof(GARNEMEX_Conf_Participator_Info));
                                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, participatorInfo });
                            }
                            return;
                        // IM commands carry a single message record, unlike the IM notify path
                        // that reads a list.
                        case BVSDKAdapter.GARNEMEX_SUBMETHOD.IM_MSG:
                            {
                                GARNEMEX_IM_Msg MsgInfo = (GARNEMEX_IM_Msg)Marshal.PtrToStructure(
                                    command.stMsgContent.pData, typeof(GARNEMEX_IM_Msg));
                                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, MsgInfo });
                            }
                            return;

                    }
                }
                // Fallback post with null data. procOnCuCommand then either ignores the data
                // (INVITE_SPEAK) or takes the AfterCuCommand path.
                m_globalParam.mainForm.BeginInvoke(deleOnCuCommand, new Object[] { command, null });
            }
        }

        private void procOnSendIMMessage(IntPtr hSession, int iResult, IntPtr pUserData)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
        }
        /// <summary>
        /// Assigned to the public OnSendIMMessage field in the constructor. It posts the session,
        /// result code and user-data pointer unchanged to procOnSendIMMessage.
        /// </summary>
        private void onSendIMMessage(IntPtr session, int iResult, IntPtr pUserData)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleOnSendIMMessage)
                {
                    deleOnSendIMMessage = new GARNEMEX_OnSendIMMessage(procOnSendIMMessage);
                }

                m_globalParam.mainForm.BeginInvoke(deleOnSendIMMessage, new Object[] { session, iResult, pUserData });
            }
        }

        //IM消息代理
        private void procOnGetIMMsg(IMMsgData IMdata)
        {
            // IM data arriving after the default session is gone is discarded rather than
            // delivered.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            // The UI bridge receives the combined header and message data in one IMMsgData.
            m_globalParam.cuToInterface.onGetIMMsg(IMdata);
        }
        /// <summary>
        /// Single-message overload. It wraps one message and its header in IMMsgData, and uses the
        /// same cached delegate as the list overload.
        /// </summary>
        private void onGetIMMsg(GARNEMEX_NotifyMsgContent content, GARNEMEX_IM_Msg stmsg)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleProcOngetIMMsg)
                {
                    deleProcOngetIMMsg = new DeleProcOngetIMMsg(procOnGetIMMsg);
                }
                IMMsgData IMData = new IMMsgData(content, stmsg);
                m_globalParam.mainForm.BeginInvoke(deleProcOngetIMMsg, new Object[] { IMData});
            }
        }
        /// <summary>
        /// List overload, used by Server_OnNotify for IM_MSG. The IMMsgData is built on the calling
        /// thread, before posting, from the already-copied header and messages.
        /// </summary>
        private void onGetIMMsg(GARNEMEX_NotifyMsgContent content, GARNEMEX_IM_Msg[] msgList)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == deleProcOngetIMMsg)
                {
                    deleProcOngetIMMsg = new DeleProcOngetIMMsg(procOnGetIMMsg);
                }
                IMMsgData IMData = new IMMsgData(content, msgList);
                m_globalParam.mainForm.BeginInvoke(deleProcOngetIMMsg, new Object[] { IMData });
            }
        }


    }
}
