/*
 * Converts replies from the native session layer into managed device, channel and user objects and
 * hands them to event listeners. Native replies enter through ParserGARNEMEXCmdData, which copies
 * the command and event structs and passes query replies with a success-type result to one parser
 * per sub-method. Each parser walks the native content buffer one struct size at a time. It then
 * updates the session's PuManage or raises a listener callback whose HashCode is the command's
 * pUserData. Protobuf replies enter through OnResponseProtobuf, which decodes a LayerResponse,
 * merges search results and channel-info notifications through m_hand_pu, and then raises a
 * generic data event. Entities are looked up by ID or index and created only when absent, so
 * repeated replies update the same objects in place.
 */
using System;
using System.Collections.Generic;

using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;

using System.Runtime;
using System.Runtime.InteropServices;
namespace spPlugInterrelate
{
    /// <summary>
    /// Static helpers that turn native GARNEMEX command replies and protobuf responses into entity
    /// objects, then raise the matching listener callback. Each handler reads the session from
    /// GlobalParam's main form, so the form must exist before any reply arrives.
    /// </summary>
    class ConvertAssist
    {

        /// <summary>
        /// Entry point for native session replies. Both structs are copied into managed values
        /// first, but the event's content pointer is still read later by the parsers, so the native
        /// buffer has to stay valid until this call returns.
        /// </summary>
        public static void ParserGARNEMEXCmdData(IntPtr session, IntPtr pCommand, IntPtr pEvent)
        {
     
            SelraRix.GARNEMEX_Command command = (SelraRix.GARNEMEX_Command)Marshal.PtrToStructure(pCommand, typeof(SelraRix.GARNEMEX_Command));
            // pEvent has to point to a GARNEMEX_Event_SessionCmd. Its result code and percent gate
            // the parsing, and its stContent supplies the item count and data pointer that each
            // parser reads.
            GARNEMEX_Event_SessionCmd sessionCmd = (GARNEMEX_Event_SessionCmd)Marshal.PtrToStructure(pEvent, typeof(GARNEMEX_Event_SessionCmd));
           var garnemexCmd = new spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd();
            // The raw integers are cast straight to the managed enums. A value with no matching
            // member still casts, lands in the default branch below, and is logged with both the
            // enum text and the raw number.
            garnemexCmd.MainMethod =(spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod) command.iMethod;
            garnemexCmd.SubMethod =(spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod) command.iSubMethod;
            garnemexCmd.TargetID = command.szTargetID;
            garnemexCmd.TargetIndex = command.iTargetIndex;
            garnemexCmd.TimeOut = command.iTimeOut;
            // pUserData is truncated to int here. The parsers cast command.pUserData the same way
            // when they set the listener HashCode.
            garnemexCmd.UserData = (int)command.pUserData;
            // Only query replies are parsed. Control, subscribe and reserved replies are accepted
            // and dropped without any log entry.
            switch (garnemexCmd.MainMethod)
            {
                case spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_UNKNOWN:
                    LogUtility.Logger.Debug("未知主命令");
                    break;
                case spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_QUERY:
                    ParserSubmetData(garnemexCmd,  session, command,sessionCmd);
                    break;
                case spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_CONTROL:
                    break;
                case spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_SUBSCRIBE:
                    break;
                case spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_RESERVED:
                    break;
                default:
                    LogUtility.Logger.Error("错误主命令:" + garnemexCmd.MainMethod+"  "+command.iMethod);
                    break;
            }

        }

        

        /// <summary>
        /// The reply's result code decides whether anything is parsed. Only OK, IGNORE, PENDING and
        /// CONTINUE let the sub-method switch run. Any other code ends here silently, so no
        /// listener hears about a failed query.
        /// </summary>
        private static void ParserSubmetData(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd,  IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {

            var garnemexOnCmdEntityData = new spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityData();
            garnemexOnCmdEntityData.ResultCode = (spPlugInterrelate_Cmd.ResultValue)sessionCmd.iResult;
            garnemexOnCmdEntityData.Percent = sessionCmd.iPercent;

            // PENDING and CONTINUE pass as well, so a reply carrying either of them is parsed
            // exactly like a final one.
            if (garnemexOnCmdEntityData.ResultCode == spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_S_OK || garnemexOnCmdEntityData.ResultCode == spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_S_IGNORE || garnemexOnCmdEntityData.ResultCode == spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_S_PENDING || garnemexOnCmdEntityData.ResultCode == spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_S_CONTINUE)
            {
                // Each listed sub-method maps to one parser. UNKNOWN and any unmapped value only
                // write a debug log.
                switch (garnemexCmd.SubMethod)
                {
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_PU_LIST:
                        ParserPuList( garnemexCmd, sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_SEARCH_LIST:
                        ParserPuListOfSearch(garnemexCmd, sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_PU_DEVICEINFO:
                        ParserPuDeviceInfo(garnemexCmd,  sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_USER_GROUPLIST:
                        ParserUserGroupList(garnemexCmd, sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_USER_USERLIST:
                        ParserUserList( garnemexCmd,sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_PU_ALERTIN:
                        ParserAlertInData(garnemexCmd, sessionHandle, command, sessionCmd);
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_UNKNOWN:
                        LogUtility.Logger.Debug("未知子命令UnKnown");
                        break;
                    case spPlugInterrelate_Cmd.GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_NRU_LIST:
                        ParserNruList(garnemexCmd, sessionHandle, command, sessionCmd);
                        break;
                    default:
                        LogUtility.Logger.Debug("未知子命令");
                        break;
                }
            }
        }
        /// <summary>
        /// Copies the NRU entries of a query reply into a managed array, advancing the native
        /// pointer once per entry.
        /// </summary>
        private static void ParserNruList( spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd, IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            
            // The array length comes straight from iDataCount. A count of zero gives an empty
            // array, and then pData is never read.
            SelraRix.GARNEMEX_NRUCFG_NRUItem[] nruList = new SelraRix.GARNEMEX_NRUCFG_NRUItem[sessionCmd.stContent.iDataCount];

            IntPtr ptr = (IntPtr)sessionCmd.stContent.pData;
            for (int i = 0; i < nruList.Length; ++i)
            {
                nruList[i] = (GARNEMEX_NRUCFG_NRUItem)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_NRUCFG_NRUItem));
                // The stride is the size of GARNEMEX_NRUCFG_NRUInfo, while each element is read as
                // GARNEMEX_NRUCFG_NRUItem.
                ptr += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_NRUInfo));
            }
  
        }
        /// <summary>
        /// Updates one alert input of a device from its configuration. The input is expected to
        /// exist already, created as a GARNEMEXAlertIn placeholder when the device info was parsed. On
        /// the first reply it is replaced by a typed object; on later replies the typed object is
        /// updated.
        /// </summary>
        private static void ParserAlertInData(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd cmd,IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            // The device ID and the alert-input index come from the original command, not from the
            // reply struct.
            string pu = command.szTargetID;
            int aIndex = command.iTargetIndex;
            // The reply holds one alert-input config. Its pAlertData points to a struct whose
            // layout depends on the alert type and is read in the branches below.
            SelraRix.GARNEMEX_PUCFG_AlertIn alertIn =(SelraRix.GARNEMEX_PUCFG_AlertIn) Marshal.PtrToStructure(sessionCmd.stContent.pData, typeof(GARNEMEX_PUCFG_AlertIn));
            GlobalParam globalParam= GlobalParam.GetInstance();
            // Without a GlobalParam instance the reply is dropped and no event is raised.
            if(globalParam == null)
            {
                return;
            }
            var session = globalParam.mainForm.GarnemexSession;
            IBVCUPu iPu = null;
            // An unknown device is created and registered without a Set call, so on this path its
            // ID and name are not recorded, unlike in the device-info and list parsers.
            if(!session.PuManage.Get(pu,out iPu))
            {
                iPu = new GARNEMEXPu(session);
                LogUtility.Logger.Debug(string.Format("add pudevice [{0}]", pu));
                InvokeMember.InvokeUity.InvockFunction(session.PuManage, "Add", iPu);
            }
            IBVCUAlertIn iiIn = null;
            // Alert inputs are keyed by their index within the device. When the lookup fails, the
            // only action taken is the debug log in the else branch further down.
            if (iPu.AlertInManage.Get(aIndex, out iiIn))
            {
                if (iiIn.AlertInType == spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_INVALID)
                {

                    // The raw type codes map as follows: 0 is normal, 1 is temperature and 2 is
                    // voltage. For -1 or an unknown code iiIn stays the placeholder, and Replace
                    // then puts that same object back.
                    switch (alertIn.iAlertInType)
                    {
                        case -1:
                            DebugException.DebugUtility.Debug("指向有效数据, 无效处警输入类型");
                            break;
                        case 0:

                            var normal = new GARNEMEXAlertInNormal(iPu);
                            var detail = (GARNEMEX_PUCFG_AlertIn_Normal)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Normal));
                            // The typed object takes over the placeholder's handle and listener
                            // object, so whoever listens on the placeholder is attached to the new
                            // object too. A normal input is always set with the enable flag false,
                            // and bType is cast to the alarm mode.
                            InvokeMember.InvokeUity.InvockFunction(normal, "Set", aIndex, iiIn.Handle, false, iiIn.EventListener, (spPlugInterrelate_Cmd.GARNEMEXAlartMode)detail.bType, detail.iInterval);

                            iiIn = normal;

                            break;
                        case 1:
                            var temp = new GARNEMEXAlertInTemperature(iPu);
                                var detail2=(GARNEMEX_PUCFG_AlertIn_Temperature)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Temperature));
                            // Temperatures arrive in thousandths and are divided as doubles, so an
                            // iCurTemperature of 25500 becomes 25.5. bEnable counts as enabled
                            // only when it equals exactly 1.
                            InvokeMember.InvokeUity.InvockFunction(temp, "Set", aIndex, iiIn.Handle, detail2.bEnable == 1, iiIn.EventListener, ((double)detail2.iCurTemperature) / 1000, ((double)detail2.iMaxTemperature) / 1000, ((double)detail2.iMinTemperature) / 1000, detail2.iDelay);
                            iiIn = temp;
                            break;
                        case 2:

                            var volt = new GARNEMEXAlertInVoltage(iPu);
                            var detail3 = (GARNEMEX_PUCFG_AlertIn_Voltage)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Voltage));
                            // Voltages use the same scale, so an iMaxVoltage of 12000 becomes 12.0
                            // and an iMinVoltage of 9500 becomes 9.5.
                            InvokeMember.InvokeUity.InvockFunction(volt, "Set", aIndex, iiIn.Handle, detail3.bEnable == 1, iiIn.EventListener, ((double)detail3.iCurVoltage) / 1000, ((double)detail3.iMaxVoltage) / 1000, ((double)detail3.iMinVoltage) / 1000, detail3.iDelay);
                            iiIn = volt;
                            break;
                        default:
                            DebugException.DebugUtility.Debug("错误处警输入类型" + alertIn.iAlertInType);
                            break;
                    }
                    // The typed object takes the placeholder's place in AlertInManage, so later
                    // replies update it.
                    InvokeMember.InvokeUity.InvockFunction(iPu.AlertInManage, "Replace", aIndex, iiIn);

                }
                else
                {
                    // Later replies are read by the type already stored on the object, not by the
                    // reply's iAlertInType.
                    switch (iiIn.AlertInType)
                    {
                        case spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_INVALID:
                            DebugException.DebugUtility.Debug("更新数据, 无效处警输入类型");
                            break;
                        case spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_NORMAL:
                            // The as-cast covers an object whose AlertInType and class disagree.
                            // In that case nothing is updated, but iiIn is not null, so the event
                            // below is still raised.
                            var normal = iiIn as spPlugInterrelate_Entity.GARNEMEXAlertInNormal;
                            if (normal == null)
                            {
                                break;
                            }
                            var detail = (GARNEMEX_PUCFG_AlertIn_Normal)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Normal));
                            InvokeMember.InvokeUity.InvockFunction(normal, "Set", aIndex, iiIn.Handle, false, iiIn.EventListener, (spPlugInterrelate_Cmd.GARNEMEXAlartMode)detail.bType, detail.iInterval);
                            break;
                        case spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_TEMPERATURE:
                            var temp = iiIn as spPlugInterrelate_Entity.GARNEMEXAlertInTemperature;
                            if (temp == null)
                            {
                                break;
                            }
                            var detail2 = (GARNEMEX_PUCFG_AlertIn_Temperature)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Temperature));
                            InvokeMember.InvokeUity.InvockFunction(temp, "Set", aIndex, iiIn.Handle, detail2.bEnable == 1, iiIn.EventListener, ((double)detail2.iCurTemperature) / 1000, ((double)detail2.iMaxTemperature) / 1000, ((double)detail2.iMinTemperature) / 1000, detail2.iDelay);
                            break;
                        case spPlugInterrelate_Cmd.GARNEMEXAlertInType.GARNEMEX_ALERTIN_TYPE_VOLTAGE:
                            var volt = iiIn as spPlugInterrelate_Entity.GARNEMEXAlertInVoltage;
                            if (volt == null)
                            {
                                break;
                            }
                            var detail3 = (GARNEMEX_PUCFG_AlertIn_Voltage)Marshal.PtrToStructure(alertIn.pAlertData, typeof(GARNEMEX_PUCFG_AlertIn_Voltage));
                            InvokeMember.InvokeUity.InvockFunction(volt, "Set", aIndex, volt.Handle, detail3.bEnable == 1, iiIn.EventListener, ((double)detail3.iCurVoltage) / 1000, ((double)detail3.iMaxVoltage) / 1000, ((double)detail3.iMinVoltage) / 1000, detail3.iDelay);
                            break;
                        default:
                            break;
                    }
                }

            }
            else
            {
                // Reaching this point means the device has no alert input at aIndex.
                DebugException.DebugUtility.Debug("意外情况，处警类型已在获得设备信息时添加");
            }

            // A null iiIn ends the call without notifying any listener.
            if (iiIn == null)
            {
                return;
            }
            var arg = new spPlugInterrelate_Event.GARNEMEXAlertInArgs();
            arg.AlertIn = iiIn;
            // PlugInfoIDHashCode mode with the command's pUserData as HashCode matches the
            // device-info, list and user handlers. ParseProtobufData uses EveryOne mode instead.
            arg.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            arg.HashCode = (int)command.pUserData;
            arg.Sender = iPu;
            // The event goes to the alert input's own listener. For a replaced placeholder, that
            // is the listener object carried over from it.
            InvokeMember.InvokeUity.InvockFunction(iiIn.EventListener, "OnEventListener", arg);



        }

        /// <summary>
        /// Reads one device-info struct and makes sure the device and its indexed sub-objects
        /// exist. It then raises a device-info event on the device's own listener.
        /// </summary>
        private static void ParserPuDeviceInfo(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd cmd,IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            IntPtr ptr = (IntPtr)sessionCmd.stContent.pData;

            GARNEMEX_PUCFG_DeviceInfo deviceInfo = (GARNEMEX_PUCFG_DeviceInfo)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_DeviceInfo));

            GlobalParam globalParam = GlobalParam.GetInstance();
            if (globalParam == null)
            {
                return;
            }
            // Latitude and longitude are divided by 10^7 here, as the list parsers do for the
            // same kind of fields.
            GARNEMEXPoint point = new GARNEMEXPoint((decimal)deviceInfo.iLatitude / 10000000, (decimal)deviceInfo.iLongitude / 10000000);
            var session = globalParam.mainForm.GarnemexSession;
            IBVCUPu pu = null;
            // A new device is first Set as offline and added. The unconditional Set that follows
            // rewrites ID, name and position but passes the current online status back in, so a
            // device-info reply never changes the online state.
            if (!session.PuManage.Get(deviceInfo.szID, out pu))
            {
                pu = new GARNEMEXPu(session);
                InvokeMember.InvokeUity.InvockFunction(pu, "Set", deviceInfo.szID, deviceInfo.szName, point, spPlugInterrelate_Cmd.GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE);
                InvokeMember.InvokeUity.InvockFunction(session.PuManage, "Add", pu);
            }
            InvokeMember.InvokeUity.InvockFunction(pu, "Set", deviceInfo.szID, deviceInfo.szName, point, pu.OnlineStatus);

            // Alert inputs 0 to iAlertInCount-1 get placeholders with a zero handle and no
            // listener; a count of 3 creates indices 0, 1 and 2. Indices that already exist are
            // left alone, so a repeated reply does not reset inputs that are already typed.
            for (int i = 0; i < deviceInfo.iAlertInCount; ++i)
            {
                IBVCUAlertIn alertIn = null;
                if(!pu.AlertInManage.Get(i,out alertIn))
                {
                    alertIn = new GARNEMEXAlertIn(pu);
                    InvokeMember.InvokeUity.InvockFunction(alertIn, "Set", i, IntPtr.Zero, false, null);
                    InvokeMember.InvokeUity.InvockFunction(pu.AlertInManage, "Add", alertIn);
                }
            }
            for (int i = 0; i < deviceInfo.iAlertOutCount; ++i)
            { 

            }
            for (int i = 0; i < deviceInfo.iAudioInCount; ++i)
            {

            }
            // GPS and serial-port entries are created the same way, with an empty name, and kept
            // if already present. They go into pu.GPSManage and pu.TspManage, whereas the list
            // parsers put GPS channels into ChannelManage.GpsManage.
            for (int i = 0; i < deviceInfo.iGPSCount; ++i)
            {
                IBVCUGps gps =   null;
                if(!pu.GPSManage.Get(i,out gps))
                {
                    gps = new GARNEMEXGps(pu);
                    InvokeMember.InvokeUity.InvockFunction(gps, "Set", i, "");
                    InvokeMember.InvokeUity.InvockFunction(pu.GPSManage, "Add", gps);
                }
            }
            for (int i = 0; i < deviceInfo.iSerialPortCount; ++i)
            {
                IBVCUTsp tsp = null;
                if(!pu.TspManage.Get(i,out tsp))
                {
                    tsp = new GARNEMEXTsp(pu);
                    InvokeMember.InvokeUity.InvockFunction(tsp, "Set", i, "");
                    InvokeMember.InvokeUity.InvockFunction(pu.TspManage, "Add", tsp);
                }
            }

            var arg = new spPlugInterrelate_Event.GARNEMEXPuArgs();
            arg.Pu = pu;
            arg.Sender = pu;
            arg.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            arg.HashCode = (int)command.pUserData;
            // The device is sent as both Pu and Sender, and the callback name differs from the
            // list event raised on the session listener.
            InvokeMember.InvokeUity.InvockFunction(pu.EventListener, "OnPuDeviceInfoEventListener", arg); 

        }
        /// <summary>
        /// Walks a native array of GARNEMEX_PUChannelInfo. Each entry points to its own array of
        /// channels, which is read with a stride of that struct's size.
        /// </summary>
        private static void ParserPuList(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd, IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            // Each top-level entry is a GARNEMEX_PUChannelInfo whose pChannel points to
            // iChannelCount channel structs. Both levels are copied into PuInfo objects before any
            // entity is touched, so mParsePuList only works on managed copies.
            SelraRix.SessionEventHandler.PuInfo[] puInfo = new SelraRix.SessionEventHandler.PuInfo[sessionCmd.stContent.iDataCount];
            IntPtr curPu = sessionCmd.stContent.pData;

            for (int i = 0; i < puInfo.Length; ++i)
            {
                puInfo[i] = new SelraRix.SessionEventHandler.PuInfo();
                puInfo[i].puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(curPu, typeof(GARNEMEX_PUChannelInfo));
                puInfo[i].channels = new GARNEMEX_PUOneChannelInfo[puInfo[i].puChannelInfo.iChannelCount];
                IntPtr curChannel = puInfo[i].puChannelInfo.pChannel;
                for (int j = 0; j < puInfo[i].channels.Length; ++j)
                {
                    puInfo[i].channels[j] = (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(curChannel, typeof(GARNEMEX_PUOneChannelInfo));
                    curChannel += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                }
                curPu += Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }
            // The truncated pUserData becomes the HashCode of the list event.
            mParsePuList(puInfo,(int)command.pUserData);
        }

        /// <summary>
        /// Merges each native list entry into the session's PuManage and collects the entities in
        /// reply order. It then sends one OnGetPuListEventListener event with the whole list to the
        /// session's listener, with the session as Sender.
        /// </summary>
        private static void mParsePuList(SelraRix.SessionEventHandler.PuInfo[] puInfo ,int userData)
        {
                   GARNEMEXSession garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as GARNEMEXSession;

            List<IBVCUPu> puList = new List<IBVCUPu>();
           
            for (int i = 0; i < puInfo.Length; ++i)
            {
            IBVCUPu garnemexPu = null;
            // Devices are keyed by szPUID. An existing entity is reused, and the Set below
            // overwrites all of its listed fields, online status included.
            if (!garnemexSession.PuManage.Get(puInfo[i].puChannelInfo.szPUID, out garnemexPu))
            {
                garnemexPu = new GARNEMEXPu(garnemexSession);
                InvokeMember.InvokeUity.InvockFunction(garnemexSession.PuManage, "Add", garnemexPu);
            }
            puList.Add(garnemexPu);
            // Coordinates are integers scaled by 10^7 and divided as decimals, so an iLatitude of
            // 312345678 becomes 31.2345678 with no floating-point rounding.
            InvokeMember.InvokeUity.InvockFunction(garnemexPu, "Set", puInfo[i].puChannelInfo.szPUID, puInfo[i].puChannelInfo.szPUName, new GARNEMEXPoint((decimal)(puInfo[i].puChannelInfo.iLatitude) / 10000000, (decimal)(puInfo[i].puChannelInfo.iLongitude) / 10000000), (GARNEMEXOnLineStatus)puInfo[i].puChannelInfo.iOnlineStatus);
           
            for (int j = 0; j < puInfo[i].channels.Length; ++j)
            {
                // The channel index alone decides the channel type. Only audio-video and GPS
                // channels produce entities; TSP and every other type fall through to the default
                // branch and are skipped.
                ChannelType channelType = ChannelIndexValueRange.GetChannelType(puInfo[i].channels[j].iChannelIndex);
                switch (channelType)
                {
                    case ChannelType.AudioVideo:
                        IBVCUAudioVideo audioVideo = null;
                        // Audio-video channels are keyed by their full channel index, while GPS
                        // channels below are keyed by the offset index.
                        if (!garnemexPu.ChannelManage.AudioVideoManage.Get(puInfo[i].channels[j].iChannelIndex, out audioVideo))
                        {
                            audioVideo = new GARNEMEXAudioVideo(garnemexPu);
                            InvokeMember.InvokeUity.InvockFunction(garnemexPu.ChannelManage.AudioVideoManage, "Add", audioVideo);
                        }
                        // The existing handle is passed back in, so a reused channel keeps it.
                        // iPTZIndex goes through Convert.ToChar, which throws OverflowException
                        // for a value below 0 or above 65535.
                        InvokeMember.InvokeUity.InvockFunction(audioVideo, "Set", puInfo[i].channels[j].iChannelIndex, audioVideo.Handle, puInfo[i].channels[j].szName, GARNEMEXMediaDir.Convert(puInfo[i].channels[j].iMediaDir), Convert.ToChar(puInfo[i].channels[j].iPTZIndex));
                        break;

                    case ChannelType.GPS:

                        IBVCUGps gps = null;
                        // A GPS entity keeps the local index (0 for the first GPS), which Open and
                        // Type offset into the GPS range again.
                        int gpsId = puInfo[i].channels[j].iChannelIndex - (int)ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS;
                        if (!garnemexPu.ChannelManage.GpsManage.Get(gpsId, out gps))
                        {
                            gps = new GARNEMEXGps(garnemexPu);
                            InvokeMember.InvokeUity.InvockFunction(garnemexPu.ChannelManage.GpsManage, "Add", gps);
                        }
                        // Each reply resets the GPS data to a new, empty GARNEMEXGpsData.
                        InvokeMember.InvokeUity.InvockFunction(gps, "Set", gpsId, puInfo[i].channels[j].szName, new GARNEMEXGpsData());
                        break;

                    case ChannelType.TSP:

                    default:
                        break;
                }

            }

            }

            // One entity is added per reply entry, so a device listed twice appears twice in
            // PuList.
            var arg = new spPlugInterrelate_Event.GARNEMEXPuListArgs();
            arg.PuList = puList;
            arg.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            arg.HashCode = userData;
            arg.Sender = garnemexSession;
            InvokeMember.InvokeUity.InvockFunction(garnemexSession.EventListener, "OnGetPuListEventListener", arg); 

        }

        /// <summary>
        /// Does for one protobuf Search_PUList entry what mParsePuList does for a native entry. It
        /// looks up or creates the device by szID, appends it to the caller's puList, overwrites
        /// its fields, and creates or updates its audio-video and GPS channels. Index, media
        /// direction and online status are cast to int, and iPTZ is passed as read, without a char
        /// conversion.
        /// </summary>
        private static void m_hand_pu(GARNEMEXSession garnemexSession,GARNEMEX.Search.Search_PUList pu,List<IBVCUPu> puList)
        {
            IBVCUPu garnemexPu = null;
            if (!garnemexSession.PuManage.Get(pu.szID, out garnemexPu))
            {
                garnemexPu = new GARNEMEXPu(garnemexSession);
                InvokeMember.InvokeUity.InvockFunction(garnemexSession.PuManage, "Add", garnemexPu);
            }
            puList.Add(garnemexPu);
            
            InvokeMember.InvokeUity.InvockFunction(garnemexPu, "Set", pu.szID, pu.szPUName, new GARNEMEXPoint((decimal)(pu.iLatitude) / 10000000, (decimal)(pu.iLongitude) / 10000000), (GARNEMEXOnLineStatus)(int)pu.iOnlineStatus);
            for (int j = 0; j < pu.pChannel.Count; ++j)
            {
                ChannelType channelType = ChannelIndexValueRange.GetChannelType((int)pu.pChannel[j].iChannelIndex);
                switch (channelType)
                {
                    case ChannelType.AudioVideo:
                        IBVCUAudioVideo audioVideo = null;
                        if (!garnemexPu.ChannelManage.AudioVideoManage.Get((int)pu.pChannel[j].iChannelIndex, out audioVideo))
                        {
                            audioVideo = new GARNEMEXAudioVideo(garnemexPu);
                            InvokeMember.InvokeUity.InvockFunction(garnemexPu.ChannelManage.AudioVideoManage, "Add", audioVideo);
                        }
                        InvokeMember.InvokeUity.InvockFunction(audioVideo, "Set", (int)pu.pChannel[j].iChannelIndex, audioVideo.Handle, pu.pChannel[j].szName, GARNEMEXMediaDir.Convert((int)pu.pChannel[j].iMediaDir), pu.pChannel[j].iPTZ);
                        
                        break;

                    case ChannelType.GPS:

                        IBVCUGps gps = null;
                        int gpsId = (int)pu.pChannel[j].iChannelIndex - (int)ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS;
                        if (!garnemexPu.ChannelManage.GpsManage.Get(gpsId, out gps))
                        {
                            gps = new GARNEMEXGps(garnemexPu);
                            InvokeMember.InvokeUity.InvockFunction(garnemexPu.ChannelManage.GpsManage, "Add", gps);
                        }
                        InvokeMember.InvokeUity.InvockFunction(gps, "Set", gpsId, pu.pChannel[j].szName, new GARNEMEXGpsData());
                        
                        break;

                    case ChannelType.TSP:

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Runs every device in the search response through m_hand_pu, then builds the list event
        /// the same way mParsePuList does, with the request's UserData as HashCode. An empty
        /// pPUList still sends an event with an empty list.
        /// </summary>
        private static void mParsePuList2(GARNEMEX.Search.Search_Response response, int userData)
        {
            List<IBVCUPu> puList = new List<IBVCUPu>();
            GARNEMEXSession garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as GARNEMEXSession;
            for (int i = 0; i < response.pPUList.Count; ++i)
            {
                m_hand_pu(garnemexSession, response.pPUList[i], puList); 
            }
            var arg = new spPlugInterrelate_Event.GARNEMEXPuListArgs();
            arg.PuList = puList;
            arg.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            arg.HashCode = userData;
            arg.Sender = garnemexSession;
            InvokeMember.InvokeUity.InvockFunction(garnemexSession.EventListener, "OnGetPuListEventListener", arg); 
        }
        private static void ParserPuListOfSearch(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd, IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
          
        }

        /// <summary>
        /// Copies iDataCount user-group structs from pData into an array and passes the raw structs
        /// to the session listener; no entity objects are built. A count of zero sends an empty
        /// array.
        /// </summary>
        private static void ParserUserGroupList(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd, IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            GARNEMEX_UCFG_UserGroup[] groupInfo = new GARNEMEX_UCFG_UserGroup[sessionCmd.stContent.iDataCount];
            IntPtr curGroup = sessionCmd.stContent.pData;
            for (int i = 0; i < groupInfo.Length; ++i)
            {
                groupInfo[i] = (GARNEMEX_UCFG_UserGroup)Marshal.PtrToStructure(curGroup, typeof(GARNEMEX_UCFG_UserGroup));
                curGroup += Marshal.SizeOf(typeof(GARNEMEX_UCFG_UserGroup));
            }
            GARNEMEXSession garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as GARNEMEXSession;
             var args = new spPlugInterrelate_Event.GARNEMEXUserGroupListArgs();
            args.UserGroupList = groupInfo;
            args.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            args.HashCode =(int) command.pUserData;
            args.Sender = garnemexSession;
            InvokeMember.InvokeUity.InvockFunction(garnemexSession.EventListener, "OnGetUserGroupListEventListener", args);

        }

        /// <summary>
        /// Follows the same pattern as the group list, with GARNEMEX_UCFG_User records and the
        /// OnGetUserListEventListener callback.
        /// </summary>
        private static void ParserUserList(spPlugInterrelate_Cmd.GARNEMEXOnCmdEntityCmd garnemexCmd,  IntPtr sessionHandle, SelraRix.GARNEMEX_Command command, SelraRix.GARNEMEX_Event_SessionCmd sessionCmd)
        {
            GARNEMEX_UCFG_User[] userInfo = new GARNEMEX_UCFG_User[sessionCmd.stContent.iDataCount];
            IntPtr curUser = sessionCmd.stContent.pData;
            for (int i = 0; i < userInfo.Length; ++i)
            {
                userInfo[i] = (GARNEMEX_UCFG_User)Marshal.PtrToStructure(curUser, typeof(GARNEMEX_UCFG_User));
                curUser += Marshal.SizeOf(typeof(GARNEMEX_UCFG_User));
            }
            GARNEMEXSession garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as GARNEMEXSession;
            var args = new spPlugInterrelate_Event.GARNEMEXUserListArgs();
            args.UserList = userInfo;
            args.Mode = spPlugInterrelate_Cmd.TouchListenerMode.PlugInfoIDHashCode;
            args.HashCode =(int) command.pUserData;
            args.Sender = garnemexSession;
            InvokeMember.InvokeUity.InvockFunction(garnemexSession.EventListener, "OnGetUserListEventListener", args);
        }

        /// <summary>
        /// Forwards the undecoded reply bytes together with the decoded LayerResponse and the three
        /// method codes. It uses EveryOne mode, but still sets HashCode from the request's
        /// UserData.
        /// </summary>
        private static void ParseProtobufData(int method, int submethod, int customMethod, ManagedLayer.LayerResponse lay_response, byte[] data)
        {
            GARNEMEXSession garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as GARNEMEXSession;
            var args = new spPlugInterrelate_Event.DataEventArgs();
          args.Mode = spPlugInterrelate_Cmd.TouchListenerMode.EveryOne;
            args.HashCode = lay_response.request.UserData;
            args.Sender = garnemexSession;

            args.Method = method;
            args.SubMethod = submethod;
            args.CustomMethod = customMethod;
            args.Data = data;
            args.Response = lay_response;

            InvokeMember.InvokeUity.InvockFunction(garnemexSession.EventListener, "OnDataEventListener", args);   
        }

        /// <summary>
        /// Entry point for protobuf replies. data holds a serialized LayerResponse whose Payload is
        /// decoded a second time according to method and sub-method. Both the success and the
        /// failure path then reach ParseProtobufData with the original bytes.
        /// </summary>
        public static void OnResponseProtobuf(int method, int submethod, int customMethod, byte[] data)
        {
            //将数据转为ProtoBuf类型
            ManagedLayer.LayerResponse layer_response = SpProtoBuf.Help.ParseFromArray<ManagedLayer.LayerResponse>(data);
            // A zero or positive iResult counts as success; a negative one is only logged.
            if (layer_response.iResult >= 0)
            {
                // Only database search replies of the PU-channel search type update entities here.
                // Other search types go straight on to the generic data event.
                if (method == (int)GARNEMEX.MethodType.Database && submethod == (int)GARNEMEX.Database.Subdir.Search)
                {
                    GARNEMEX.Search.Search_Response response = SpProtoBuf.Help.ParseFromArray<GARNEMEX.Search.Search_Response>(layer_response.Payload);
                   if (response.stSearchInfo.iType == (int)EnumSearchType.GARNEMEX_SEARCH_PU_CHANNEL)
                    {
                        mParsePuList2(response, layer_response.request.UserData);
                    }
                }if (method == (int)BVSDKAdapter.GARNEMEX_METHOD_TYPE.GARNEMEX_METHOD_NOTIFY && submethod == BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_CHANNELINFO)
                {
                    GARNEMEX.PUConfig.PUChannelInfo info = SpProtoBuf.Help.ParseFromArray<GARNEMEX.PUConfig.PUChannelInfo>(layer_response.Payload);
                    var garnemexSession = (GlobalParam.GetInstance().mainForm.GarnemexSession) as spPlugInterrelate_Entity.GARNEMEXSession;
                    GARNEMEX.Search.Search_PUList pu = new GARNEMEX.Search.Search_PUList();
                    pu.iAlertInCount = info.iAlertInCount;
                    pu.iAlertOutCount = info.iAlertOutCount;
                    pu.iAudioInCount = info.iAudioInCount;
                    pu.iAudioOutCount = info.iAudioOutCount;
                    pu.iAVCount = info.iAVCount;
                    pu.iBootDuration = info.iBootDuration;
                    pu.iGPSCount = info.iGPSCount;
                    pu.iLatitude = info.iLatitude;
                    pu.iLongitude = info.iLongitude;
                    pu.iOnlineStatus = info.iOnlineStatus;
                    pu.iOnlineThrough = info.iOnlineThrough;
                    pu.iPTZCount = info.iPTZCount;
                    pu.iSerialPortCount = info.iSerialPortCount;
                    pu.iStorageCount = info.iStorageCount;
                    pu.iStreamPathWay = info.iStreamPathWay;
                    pu.iVideoInCount = info.iVideoInCount;
                    pu.stBootTime = info.stBootTime;
                    pu.stIPAddr = info.stIPAddr;
                    pu.stOnlineTime = info.stOnlineTime;
                    pu.szID = info.szID;
                    pu.szPUName = info.szPUName;
                    pu.pChannel.AddRange(info.pChannel);
                    // The list is local, and no list event is raised for a notification. Only the
                    // entity updates and the generic data event below follow.
                    List<IBVCUPu> puList = new List<IBVCUPu>();
                    m_hand_pu(garnemexSession, pu, puList); 
     
            }

               
            }
            else
            {
                LogUtility.Logger.Error(string.Format("method: {0} submethod: {1} fail {2}", method, submethod, layer_response.iResult));
            }


            ParseProtobufData(method, submethod, customMethod, layer_response, data);
        }

    }

}
