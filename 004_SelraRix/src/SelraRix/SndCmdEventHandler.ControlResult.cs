/*
 * Handles the reply to one control command sent to the default server session. It releases the
 * command sender and drops replies for directory enumeration or for a session that is missing,
 * different or inactive. It then starts a log line and switches on the sub-method. Each branch
 * copies the reply structures out of unmanaged memory, updates the cached session, decoder or
 * group state, forwards the data to the interface layer, and frees any nested unmanaged blocks it
 * owns. After the switch, the top-level usrData block is freed. Unless the command is one of a few
 * excluded ones, a localized operation record with the target and the result text is shown and
 * written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {
        /// <summary>
        /// Callback for one finished control command. session is compared with the default
        /// session's handle; id names the device, decoder or conference the command targeted;
        /// device is a channel or output index; subMethod picks the branch; result is the server
        /// error code; usrData is an unmanaged reply block that is freed near the end unless a
        /// branch clears it; cmdData is a boxed managed object that some branches cast back to a
        /// specific type.
        /// </summary>
        private void procControlResult(IntPtr session, string id, int device, int subMethod, int result, IntPtr usrData, object cmdData)
        {
            //把未发送的数据将发送状态置为发送完成
            m_globalParam.netCmdSender.sendDone(null);

            //目录类的不弹出事件
            if (subMethod == BVSDKAdapter.GARNEMEX_METHOD_SRV_ENUM)
            {
                return;
            }

            // This check must come first because the two checks after it dereference
            // DefaultSession.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // A reply carrying a session handle other than the default one is ignored, so only
            // commands on the default session reach the interface.
            if (m_globalParam.garnemexSession.DefaultSession.session != session)
            {
                return;
            }

            // A default session whose status is false is treated as unusable, and its replies are
            // dropped the same way.
            if (!m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            //写日志
            string str = "";
            // str collects the log text: the localized operation label, then whatever description
            // the matching case appends, then the target and result lines added after the switch.
            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "OPTION", "操作") + ":";
            // strObject is the command target shown in the message. The record is only shown when
            // this ends up non-empty, and several cases append extra detail to it.
            string strObject = "";
            {
                // The sub-method name is derived with difVideoAudio taken into account, so a
                // video/audio hint stored before the command was sent changes the text for this
                // reply.
                strObject = BVSDKAdapter.ConvertSubMethodToString(subMethod, m_globalParam.difVideoAudio);
                // For DEV_SET_NRU the generic name is replaced with a dedicated localized label.
                if (subMethod == BVSDKAdapter.GARNEMEX_METHOD_DEV_SET_NRU)
                {
                    strObject = MultiLanguage.ConvertString2("SetNRUInfo", "设置NRU信息");
                }

                // The hint is reset right after use, so it applies to exactly one reply and does
                // not leak into the next command's name.
                m_globalParam.difVideoAudio = BVSDKAdapter.EDifVideoAudio.UNKOWN;

                // ConfigPu is the fallback event subtype. Cases overwrite it, mostly only when
                // result is BVERR_NONE, and the final value becomes the record's subType.
                Event.OperationEvent operate = Event.OperationEvent.ConfigPu;

                // Branches that parse nested pointers inside usrData free those inner blocks
                // themselves. The outer usrData block is freed once after the switch.
                switch (subMethod)
                {
                    #region 用户管理

                    // All four user commands share procUserControlResult, and its return value is
                    // appended to strObject as extra target detail.
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_ADD:
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_DEL:
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_GET:
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_SET:
                        {
                            //处理控制命令
                            strObject += procUserControlResult(subMethod, result, session, usrData);

                            //写日志
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "USER_MANAGE", "用户管理 ");
                            // A successful user command changes the event subtype to UserChange; a
                            // failure keeps ConfigPu while the log still reports the failed
                            // result.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                operate = Event.OperationEvent.UserChange;
                            }
                            break;
                        }

    	            #endregion
                    #region 用户组管理
                    // Group commands go through the same helper as user commands and differ only
                    // in the log label and the GroupChange subtype.
                    case BVSDKAdapter.GARNEMEX_METHOD_GROUP_ADD:
                    case BVSDKAdapter.GARNEMEX_METHOD_GROUP_GET:
                    case BVSDKAdapter.GARNEMEX_METHOD_GROUP_SET:
                        {
                            //处理控制命令
                            strObject += procUserControlResult(subMethod, result, session, usrData);

                            //写日志
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "USER_GROUP_MANAGE", "用户组管理 ");
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                operate = Event.OperationEvent.GroupChange;
                            }
                            break;
                        }
    	            #endregion

                    #region PU

                    //配置设备
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_DEVINFO:
                        {
                            // The device is looked up by session handle and id. A null result only
                            // skips the description and the cache update; the reply is still
                            // logged.
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                            if (pu != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备 ") + pu.Name + "(" + id + ")";
                            }
                            // The reply structure is read only on success, so a failed reply never
                            // touches the cached device.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_PUCFG_DeviceInfo deviceInfo = (GARNEMEX_PUCFG_DeviceInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_DeviceInfo));
                                if (pu != null)
                                {
                                    // The cached device is updated in place, so later readers of
                                    // this Pu object see the new name and position.
                                    pu.Name = deviceInfo.szName;
                                    // Coordinates arrive as integers scaled by 10^7; for example
                                    // iLatitude 301234567 becomes 30.1234567.
                                    pu.position.dLat = deviceInfo.iLatitude /  10000000.0;
                                    pu.position.dLng = deviceInfo.iLongitude /  10000000.0;
                                    // The interface is notified only after every field is copied,
                                    // so it sees a consistent device.
                                    m_globalParam.cuToInterface.onGetPuDeviceInfo(pu);
                                }
                            }
                            break;
                        }

                    //配置Pu通道信息
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_CHNLINFO:
                        {
                            // Same lookup as the device-info case; the channel word is appended to
                            // the description only when the device is known.
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                            if (pu != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备 ") + pu.Name + "(" + id + ")" + MultiLanguage.ConvertString("SHOW_BOX_MSG", "CHANNEL", "通道");
                            }

                            // The header is read whatever the result, because pChannel is freed
                            // below in every case.
                            GARNEMEX_PUChannelInfo channelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUChannelInfo));

                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE && pu != null)
                            {
                                // ptr steps through the channel array. For example, with a record
                                // size of 40 bytes, record i is read at pChannel + 40*i.
                                IntPtr ptr = channelInfo.pChannel;
                                // The channel records sit back to back at pChannel, each
                                // Marshal.SizeOf(GARNEMEX_PUOneChannelInfo) bytes wide.
                                for (int i = 0; i < channelInfo.iChannelCount; i++)
                                {
                                    GARNEMEX_PUOneChannelInfo oneChannelInfo = (GARNEMEX_PUOneChannelInfo)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUOneChannelInfo));

                                    // Every cached channel is compared, so each entry with a
                                    // matching number gets the name and records with no match are
                                    // skipped.
                                    foreach (CuSession.Channel channel in pu.channel.deviceInfo)
                                    {
                                        // Records are matched on the device's channel index, not
                                        // on their position in the array.
                                        if (oneChannelInfo.iChannelIndex == channel.channelNo)
                                        {
                                            channel.channelName = oneChannelInfo.szName;
                                        }
                                    }
                                    ptr += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
                                }
                                // The interface is told once, after all records have been applied.
                                m_globalParam.cuToInterface.onSetPuChannelInfo(pu);
                            }
                            // The channel array belongs to this handler and is released whether
                            // the command succeeded or failed.
                            Marshal.FreeHGlobal(channelInfo.pChannel);

                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_PU_DEL:
                        {
                            // The lookup happens before the deletion so the device name can still
                            // go into the log.
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                            if (pu != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备 ") + pu.Name + "(" + id + ")";
                            }
  
                            // A device that is not online is deleted locally as well, so an
                            // offline device can still be removed from the list.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE ||
                                result == BVSDKAdapter.BVErrorCode.BVERR_SRV_PU_NOT_ONLINE)
                            {
                                if (pu != null)
                                {
                                    // The interface is notified while the device is still in
                                    // PuList, and only then is it removed from the list and from
                                    // the user-group data, in that order.
                                    m_globalParam.cuToInterface.onDeletePu(pu);
                                }
                                m_globalParam.garnemexSession.PuList.Remove(pu);
                                m_globalParam.userGroupInfo.onPuDeleted(pu);
                                // The subtype is set to DeletePu only when the deletion was
                                // applied locally.
                                operate = Event.OperationEvent.DeletePu;
                            }
                            break;
                        }

                    //配置PTZ属性
                    case BVSDKAdapter.GARNEMEX_METHOD_PTZ_GET_ATTR:
                        {
                            // The PTZ entry is found by the default session's name plus id and
                            // channel, not by the session handle the other branches use.
                            PuPtz ptz = m_globalParam.garnemexSession.getPtz(m_globalParam.garnemexSession.DefaultSessionName,
                                                                id, device);
                            if (ptz != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备 ") + ptz.parent.Name
                                                                                    + "(" + id + ")";
                                // procPtzControl receives strObject by ref, so it can add PTZ
                                // detail to the target text; it only runs when the PTZ entry
                                // exists.
                                procPtzControl(ptz, ref strObject, result, usrData);
                            }

                            // PTZConfig is recorded on success even when the PTZ entry was not
                            // found locally.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                operate = Event.OperationEvent.PTZConfig;
                            }
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_CHN_GET_GPS:
                        {
                            // The channel is resolved by session, device id and channel index.
                            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(session, id, device);

                            // Both the log text and the GPS callback depend on the channel being
                            // known. An unknown channel leaves only the generic operation line.
                            if (channel != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备")
                                    + "GPS";
                                if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                                {
                                    // The GPS structure is read only for a known channel on
                                    // success.
                                    GARNEMEX_PUCFG_GPSParam gpsParam = (GARNEMEX_PUCFG_GPSParam)
                                        Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_GPSParam));
                                    m_globalParam.cuToInterface.onGetGpsParam(channel, gpsParam);
                                }

                            }

                            break;
                        }

                    //配置PTZ属性
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_SET_PTZ_ATTR:
                        {
                            // This branch handles a PTZ attribute set on a device. The device is
                            // only used for the log text; the attributes are applied by
                            // procPuPtzAttr.
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                            if (pu != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备")
                                    + pu.Name + "(" + id + ")";
                            }

                            // The subtype is changed and the attributes are applied only when the
                            // server accepted the command.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                operate = Event.OperationEvent.PTZConfig;

                                // The attribute structure is copied out before usrData is freed
                                // after the switch, so procPuPtzAttr gets a managed copy.
                                GARNEMEX_PUCFG_PTZAttr ptzAttr =
                                    (GARNEMEX_PUCFG_PTZAttr)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_PTZAttr));
                                procPuPtzAttr(session, id, device, ptzAttr, true);
                            }
                            break;
                        }

                    //配置编码通道
                    case BVSDKAdapter.GARNEMEX_METHOD_CHN_GET_ENCODER:
                        {
                            // The description includes the parent device name, its id and the
                            // channel name, giving the full path to the encoder channel.
                            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(session, id, device);
                            if (channel != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备")
                                    + channel.parent.Name + "(" + id + "), " + channel.channelName;
                            }

                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                operate = Event.OperationEvent.ChannelEncode;
                                // OnGetEncoderParam gets the raw usrData pointer. It runs before
                                // the nested stream blocks below are freed, so it can still read
                                // them.
                                OnGetEncoderParam(session, id, device, usrData);
                            }

                            // The encoder header is read again, whatever the result, to find the
                            // nested blocks this branch must release.
                            GARNEMEX_PUCFG_EncoderChannel enc =
                                (GARNEMEX_PUCFG_EncoderChannel)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_EncoderChannel));
                            IntPtr ptr = enc.pParams;

                            // Each stream record owns a pstParams block that is freed before
                            // moving on; for example, iCount 2 means two inner frees and then the
                            // free of pParams.
                            for (int i = 0; i < enc.iCount; i++)
                            {
                                GARNEMEX_PUCFG_EncoderStreamParam streamParam =
                                    (GARNEMEX_PUCFG_EncoderStreamParam)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_EncoderStreamParam));
                                Marshal.FreeHGlobal(streamParam.pstParams);
                                ptr += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderStreamParam));
                            }

                            // The stream array is released only after every record in it has been
                            // read.
                            Marshal.FreeHGlobal(enc.pParams);

                            break;
                        }

                    //配置设备服务器信息
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_SERVERS:
                        {
                            // Server-info, Ethernet, radio and Wi-Fi replies all log a fixed label
                            // and forward a parsed copy only when both the command and the device
                            // lookup succeed.
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE_SERVICE_INFO", "配置设备服务器信息");

                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    // The server structure is copied out of usrData and handed
                                    // over by value together with the cached device.
                                    GARNEMEX_PUCFG_Servers pcServer =
                                        (GARNEMEX_PUCFG_Servers)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_Servers));
                                    m_globalParam.cuToInterface.onGetPuServerInfo(pu,pcServer);
                                }
                             }

                            break;
                        }

                    //配置以太网设备
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_ETHERNET:
                        {
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE_ETHERNET", "配置设备以太网");
                            
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                { 
                                    // This follows the server-info pattern: a by-value Ethernet
                                    // copy is passed together with the device.
                                    GARNEMEX_PUCFG_Ethernet ether =
                                        (GARNEMEX_PUCFG_Ethernet)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_Ethernet));
                                    m_globalParam.cuToInterface.onGetPuEthernet(pu,ether);
                                }
                            }

                            break;
                        }

                    //配置无线网络
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_RADIO_NET:
                        {
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE_WLAN", "配置设备无线网络");

                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    // The record count comes from cmdData, which must be a boxed
                                    // int; a different boxed type makes the cast throw.
                                    GARNEMEX_PUCFG_RadioNetwork[] radioNetworks = new GARNEMEX_PUCFG_RadioNetwork[(int)cmdData];
                                    // Radio records sit back to back starting at usrData itself.
                                    // For example, with a count of 2, the second record is read at
                                    // usrData plus one record size.
                                    IntPtr ptr = usrData;
                                    for (int i = 0; i < (int)cmdData; i++)
                                    {
                                        radioNetworks[i] = (GARNEMEX_PUCFG_RadioNetwork)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_RadioNetwork));
                                        ptr += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_RadioNetwork));
                                    }
                                    // The interface receives the managed array and IntPtr.Zero, so
                                    // it gets no raw pointer to the reply.
                                    m_globalParam.cuToInterface.onGetPuRadioNet(pu,radioNetworks,IntPtr.Zero);
                                }
                            }
                            break;
                        }

                    //配置Wifi
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_WIFI_LIST:
                        {
                            str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE_WIFI", "配置设备wifi");
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {

                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    // The Wi-Fi structure is copied as a single value, and
                                    // IntPtr.Zero is passed in place of a raw pointer.
                                    GARNEMEX_PUCFG_Wifi wifi =
                                            (GARNEMEX_PUCFG_Wifi)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_Wifi));
                                    m_globalParam.cuToInterface.onGetPuWifi(pu,wifi,IntPtr.Zero);
                                }
                            }
                            break;
                        }
                    #endregion

                    #region 会议命令

                    //创建会议
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_CREATE:
                        {
                            // The conference info is read before the result check so its name
                            // reaches strObject and the log names the conference even when
                            // creation failed.
                            GARNEMEX_Conf_BaseInfo info = new GARNEMEX_Conf_BaseInfo();
                            info = (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_BaseInfo));
                            strObject += info.szName;

                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // cmdData is expected to be a boxed GARNEMEX_Conf_Participator_Info,
                                // and the cast throws otherwise.
                                m_globalParam.cuToInterface.onConferenceCreate(info, (GARNEMEX_Conf_Participator_Info)cmdData);

                            }
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_ADD_PARTICIPATOR:
                        {
                            // Participator replies are parsed only on success; a failure leaves
                            // only the common free and the log.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_Conf_Participator_Info info = new GARNEMEX_Conf_Participator_Info();
                                info = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_Participator_Info));
                                // A zero iListCount skips the per-participant walk, but the
                                // success notification below still fires.
                                if (info.iListCount != 0)
                                {
                                    int iBeRefuse = 0;

                                    // The walk starts at usrData itself, so the first record read
                                    // is the same one the header came from, and each later record
                                    // follows one structure size further on.
                                    IntPtr ptr = usrData;

                                    for (int i = 0; i < info.iListCount; i++)
                                    {
                                        GARNEMEX_Conf_Participator_Info participator = new GARNEMEX_Conf_Participator_Info();
                                        participator = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_Conf_Participator_Info));

                                        // Each participant's bSuccess is tested with SUCCEEDED,
                                        // and the interface is told individually whether that
                                        // participant agreed or refused.
                                        if (BVSDKAdapter.SUCCEEDED(participator.bSuccess))
                                        {
                                            m_globalParam.cuToInterface.onConfAddParticipatorBeAgreeOrRefuse(id, participator, true);
                                        }
                                        else
                                        {
                                            m_globalParam.cuToInterface.onConfAddParticipatorBeAgreeOrRefuse(id, participator, false);
                                            iBeRefuse++;
                                        }

                                        ptr += Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info));
                                    }

                                    // Refusals are summed into a note on a new line of the target
                                    // text; for example, three refusals out of five add a line
                                    // reporting 3.
                                    if (iBeRefuse > 0)
                                    {
                                        strObject += "\n" + iBeRefuse + "个用户拒绝会议请求";
                                    }
                                }

                                // This fires once per successful reply, after all individual
                                // outcomes, whether or not anyone refused.
                                m_globalParam.cuToInterface.onConfAddParticipatorSuccess();
                            }
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_JOIN_PARTICIPATOR:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // Join, start, stop, delete-conference and exit replies forward
                                // only the conference id, and only on success.
                                m_globalParam.cuToInterface.onConfJoinParticipator(id);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_DEL_PARTICIPATOR:
                        {
                            // The removed participant's record is copied out and passed with the
                            // conference id.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_Conf_Participator_Info info = new GARNEMEX_Conf_Participator_Info();
                                info = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_Participator_Info));
                                m_globalParam.cuToInterface.onConfDelParticipator(id, info);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_MOD_PARTICIPATOR:
                        {
                            // Same shape as the delete case; the interface receives the
                            // participant record as the server returned it.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_Conf_Participator_Info info = new GARNEMEX_Conf_Participator_Info();
                                info = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_Participator_Info));
                                m_globalParam.cuToInterface.onConfModParticipator(id, info);
                            }
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_START:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                m_globalParam.cuToInterface.onConferenceStart(id);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_STOP:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                m_globalParam.cuToInterface.onConferenceStop(id);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_RETURN:
                        {
                            // This is the only conference command with a separate failure
                            // callback, and its message box is suppressed in the second switch
                            // below.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                m_globalParam.cuToInterface.onConferenceReturn(id);
                            }
                            else
                            {
                                m_globalParam.cuToInterface.onRetrunConfFailed(id);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_MOD_CONF_INFO:
                        {
                            // The updated base info is passed on its own, without the conference
                            // id, because the structure carries its own identity.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_Conf_BaseInfo info = new GARNEMEX_Conf_BaseInfo();
                                info = (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_BaseInfo));
                                m_globalParam.cuToInterface.onConfInfoModify(info);
                            }
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_SET_PARTICIPATOR_VOLUME:
                        {
                            // The participant record passed here carries the new volume for that
                            // participant.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                GARNEMEX_Conf_Participator_Info info = new GARNEMEX_Conf_Participator_Info();
                                info = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Conf_Participator_Info));
                                m_globalParam.cuToInterface.onConfParticipatorVolumeChange(id,info);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_SET_CMS_IFRAME:
                        {
                            // A successful I-frame request needs no local action; only the common
                            // free and log run.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_GET_CONF_DETAIL:
                        {
                            // A conference-detail reply changes no local state here either.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                               
                            }
                            break;
                        }

                    #endregion
                    #region NRU
                    // The schedule is read before the result check because its nested PU and
                    // channel blocks are freed below in every case.
                    case BVSDKAdapter.GARNEMEX_METHOD_NRU_ADD_SCHEDULE:
                        {
                            GARNEMEX_NRUCFG_Storage_Schedule storageSchedlue = (GARNEMEX_NRUCFG_Storage_Schedule)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_NRUCFG_Storage_Schedule));
                             if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                             {
                                 // Both arrays are sized by iPUCount and filled by
                                 // parseStorageSchedule through ref, one channel list per storage
                                 // PU.
                                 GARNEMEX_NRUCFG_Storage_PU[] listPUs = new GARNEMEX_NRUCFG_Storage_PU[storageSchedlue.iPUCount];
                                 ArrayList[] listChannels = new ArrayList[listPUs.Length];
                                 parseStorageSchedule(storageSchedlue, ref listPUs, ref listChannels);//把存储计划解析为操作界面平台所需的信息结构

                                 if (subMethod == BVSDKAdapter.GARNEMEX_METHOD_NRU_ADD_SCHEDULE)
                                 {
                                     // The add notification goes out before the full schedule
                                     // data, so the interface can register the new schedule before
                                     // filling it in.
                                     m_globalParam.cuToInterface.onAddNruSchedule(id, storageSchedlue);
                                 }

                                 m_globalParam.cuToInterface.onGetNruSchedule(id, storageSchedlue, listPUs, listChannels);
                             }

                             // Each PU record owns a pChannel block that is freed first, and only
                             // then is the PU array itself released.
                             IntPtr ptr = storageSchedlue.pStoragePU;
                             for (int j = 0; j < storageSchedlue.iPUCount; j++)//释放内存
                            {
                                GARNEMEX_NRUCFG_Storage_PU puStor = (GARNEMEX_NRUCFG_Storage_PU)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_NRUCFG_Storage_PU));
                                Marshal.FreeHGlobal(puStor.pChannel);
                                ptr += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_PU));
                            }
                            Marshal.FreeHGlobal(storageSchedlue.pStoragePU);


                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_NRU_DELETE_SCHEDULE:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // On success the deleted schedule's list item is copied out and
                                // passed with the NRU id.
                                GARNEMEX_NRUCFG_Storage_Schedule_ListItem scheduleItem = (GARNEMEX_NRUCFG_Storage_Schedule_ListItem)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_NRUCFG_Storage_Schedule_ListItem));
                                m_globalParam.cuToInterface.onDelNruSchedule(id, scheduleItem);
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_DEV_SET_NRU:
                        {
                            // The NRU info is read whatever the result, because pStorageMedia is
                            // freed below in every case.
                            GARNEMEX_NRUCFG_NRUInfo nruInfo = (GARNEMEX_NRUCFG_NRUInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_NRUCFG_NRUInfo));
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                            
                                // The media array length is iStorageMediaCount; for example, a
                                // count of 4 reads four contiguous records from pStorageMedia.
                                GARNEMEX_NRUCFG_StorageMedia[] storMedias = new GARNEMEX_NRUCFG_StorageMedia[nruInfo.iStorageMediaCount];
                                IntPtr ptr = nruInfo.pStorageMedia;

                                for (int j = 0; j < storMedias.Length; j++)
                                {
                                    storMedias[j] = (GARNEMEX_NRUCFG_StorageMedia)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_NRUCFG_StorageMedia));
                                    ptr += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_StorageMedia));
                                }
                                m_globalParam.cuToInterface.onGetNruInfo(nruInfo, storMedias);
                            }

                            // The storage media array is released after the copy, or immediately
                            // when the command failed.
                            Marshal.FreeHGlobal(nruInfo.pStorageMedia);
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_NRU_SET_STORAGE_FORMAT:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // The NRU id and the device value are forwarded so the interface
                                // can match the format reply to its target medium.
                                m_globalParam.cuToInterface.OnSetStorageFormat(id, device);
                            }

                            break;
                        }

                    #endregion
                    #region 联动
                    // A link-action reply is routed by whether id is a known device: device-level
                    // actions go to the per-device handler, anything else to the general handler.
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_GET_DEVICE_LINKACTION_LIST:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    onAddPuLinkAction(usrData, id, result);
                                }
                                else
                                { 
                                    // The true flag marks this as the list reply; the add branch
                                    // below passes false.
                                    procLinkAction(usrData,result,true); 
                                }
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_ADD_DEVICE_LINKACTION:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    onSetPuLinkAction(usrData, id, result);
                                }
                                else
                                {
                                    // Non-device link actions use the same handler as the list
                                    // reply, with the flag set to false.
                                    procLinkAction(usrData, result, false); 
                                }
                            }
                            break;
                        }
                    // A set link-action reply does nothing here beyond the common free and log.
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_SET_DEVICE_LINKACTION:
                        {
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_DELETE_DEVICE_LINKACTION:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    onDelPuLinkAction(usrData, id, result);
                                }
                                else
                                {
                                    // For non-device actions the name field is the key, and the
                                    // action is removed from the alarm-action store before the
                                    // interface is told.
                                    GARNEMEX_Event_LinkAction_Base evtLinkAction = (GARNEMEX_Event_LinkAction_Base)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Event_LinkAction_Base));
                                    m_globalParam.alarmEventAction.onDelAlarmAction(evtLinkAction.szName);
                                    m_globalParam.cuToInterface.onDelAlarmEventAction(evtLinkAction.szName);
                                }
                            }
                            break;
                        }

                    #endregion
                    #region 遮挡遮蔽
                    // Region replies follow the link-action routing: known devices go to
                    // per-device handlers, and everything else goes to onSetRegionReply.
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_GET_IVS_REGION:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);

                                if (pu != null)
                                {
                                    onAddPuRegion(usrData, id, result);
                                }
                                else
                                {
                                    // onSetRegionReply is shared by get, add and delete replies
                                    // for regions not tied to a known device.
                                    onSetRegionReply(usrData, result);
                                }

                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_ADD_IVS_REGION:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    onSetPuRegion(usrData, id, result);
                                }
                                else
                                {
                                    onSetRegionReply(usrData, result);
                                }
                            }
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_DEL_IVS_REGION:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                                if (pu != null)
                                {
                                    onDelPuRegion(usrData, id, result);
                                }
                                else
                                {
                                    onSetRegionReply(usrData, result);
                                }
                            }
                            break;
                        }
                    // Region on and off replies need no local handling.
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_SET_IVS_REGION_ON:
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_SET_IVS_REGION_OFF:
                        {
                            break;
                        }

                    #endregion
                    #region 远程pu管理
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_ADD_PU_GROUP:
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_SET_PU_GROUP:
                        {
                            // The group is read whatever the result, because its pPU block is
                            // freed below in every case.
                            GARNEMEX_PUCFG_GroupInfo group = (GARNEMEX_PUCFG_GroupInfo)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_GroupInfo));
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {

                                IntPtr ptr = group.pPU;
                                // The member array is sized by iPUCount and filled from contiguous
                                // records at pPU.
                                GARNEMEX_PUCFG_GroupPU[] groupPU = new GARNEMEX_PUCFG_GroupPU[group.iPUCount];
                                for (int j = 0; j < group.iPUCount; j++)
                                {
                                    groupPU[j] = (GARNEMEX_PUCFG_GroupPU)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_GroupPU));
                                    ptr += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU));
                                }
                                // The local group store is updated before the interface is
                                // notified, so the interface reads the new state.
                                m_globalParam.remotePuGroup.onGetGroupInfo(group, groupPU);
                                // Add and set share the parsing, and only the notification
                                // differs.
                                if (subMethod == BVSDKAdapter.GARNEMEX_METHOD_PU_ADD_PU_GROUP)
                                {
                                    m_globalParam.cuToInterface.onAddRemotePuGroup(group.szID);

                                }
                                else
                                {
                                    m_globalParam.cuToInterface.onModRemotePuGroup(group.szID);
                                }
                            }

                            // The member block is released after the copy, or right away when the
                            // command failed.
                            Marshal.FreeHGlobal(group.pPU);
                            break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_DEL_PU_GROUP:
                        {
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // On success the group id is removed from the local store first
                                // and then reported to the interface.
                                GARNEMEX_PUCFG_GroupItem group = (GARNEMEX_PUCFG_GroupItem)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_GroupItem));
                                m_globalParam.remotePuGroup.onDelGroup(group.szID);
                                m_globalParam.cuToInterface.onDelRemotePuGroup(group.szID);
                            }
                            break;
                        }


                    #endregion
                    #region 语音呼叫
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD:
                        {
                            // With a zero usrData the voice-call reply is dropped without
                            // notifying the interface.
                            if (usrData != IntPtr.Zero)
                            {
                                BVUserData.UserInfoData info = new BVUserData.UserInfoData();

                                info = (BVUserData.UserInfoData)Marshal.PtrToStructure(usrData, typeof(BVUserData.UserInfoData));

                                GARNEMEX_PUCFG_OpenDialog openDialog = new GARNEMEX_PUCFG_OpenDialog();
                                // A dialog passed in cmdData takes priority; otherwise the dialog
                                // stored in the user info's m_Obj is used.
                                if (cmdData != null)
                                {
                                    openDialog = (GARNEMEX_PUCFG_OpenDialog)cmdData;
                                }
                                else
                                {
                                    // This cast throws if m_Obj does not hold a boxed
                                    // GARNEMEX_PUCFG_OpenDialog.
                                    openDialog = (GARNEMEX_PUCFG_OpenDialog)info.m_Obj;
                                }

                                // The raw result is forwarded, so the interface sees failed calls
                                // as well as successful ones.
                                m_globalParam.cuToInterface.onVoiceCallCmd(result,openDialog,info);
                            
                            }
           
                            break;
                        }
                    #endregion
                    #region 报警输出
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_ALERTOUT:
                        {
                            // The device is used only for the description; the alert output is
                            // identified by device as the output index.
                            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                            if (pu != null)
                            {
                                str += MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_DEVICE", "配置设备 ") + pu.Name + "(" + id + ")";
                            }
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // On success the alert-output settings are copied and passed
                                // together with the output index.
                                GARNEMEX_PUCFG_AlertOut alertOut = (GARNEMEX_PUCFG_AlertOut)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_AlertOut));
                                m_globalParam.cuToInterface.onSetAlertOut(pu, device, alertOut);
                            }
                            break;
                        }

                    #endregion

                    #region 视频通道
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_VIDEOIN:
                        {
                            // The video input is read whatever the result, and the success flag is
                            // passed to onSetVideoIn instead of gating the call.
                            GARNEMEX_PUCFG_VideoIn videoIn = new GARNEMEX_PUCFG_VideoIn();
                            videoIn = (GARNEMEX_PUCFG_VideoIn)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_VideoIn));
                            m_globalParam.cuToInterface.onSetVideoIn(result == BVSDKAdapter.BVErrorCode.BVERR_NONE, videoIn);
                            // A fresh read of the same channel's video input is requested after
                            // every reply, whether it succeeded or failed.
                            m_globalParam.cuToInterface.onRegetVideoIn(id, device);
                            break;
                        }
    	            #endregion

                    #region  音频通道

                    // No data is forwarded for audio input. This branch only releases the nested
                    // lists inside the reply.
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_GET_AUDIOIN:
                        {
                            GARNEMEX_PUCFG_AudioIn audioIn = new GARNEMEX_PUCFG_AudioIn();
                            audioIn = (GARNEMEX_PUCFG_AudioIn)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_PUCFG_AudioIn));
                            // Each connect-type option decides how the matching stParam entry is
                            // laid out, and so whether it owns blocks to release.
                            for (int i = 0; i < audioIn.stChannelDevConnectCfg.szChannelConnectTypeOption.Length; i++)
                            {
                                switch (audioIn.stChannelDevConnectCfg.szChannelConnectTypeOption[i])
                                {
                                    // Option 3 entries hold an IP channel config whose connect and
                                    // find lists are separate blocks, each freed only when
                                    // non-zero. Option 4 and any other value own nothing here.
                                    case 3:
                                        {
                                            GARNEMEX_PUCFG_IPChannelConfig info = audioIn.stChannelDevConnectCfg.stParam[i].stIPChannelConfig;
                                            if (info.pstIPChannelConnectList != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(info.pstIPChannelConnectList);
                                            }
                                            if (info.pstIPChannelFindList != IntPtr.Zero)
                                            {
                                                Marshal.FreeHGlobal(info.pstIPChannelFindList);
                                            }
                                        }
                                        break;
                                    case 4:
                                        break;
                                }
                            }
                            break;
                        }
    	            #endregion
                    #region 解码器部分
                    case BVSDKAdapter.GARNEMEX_METHOD_DEC_GET_DEVINFO:
                        {
                            // The decoder is looked up by the device id carried in the reply
                            // structure; the other decoder branches use the id argument.
                            GARNEMEX_DECCFG_DeviceInfo info = (GARNEMEX_DECCFG_DeviceInfo)
                                Marshal.PtrToStructure(usrData, typeof(GARNEMEX_DECCFG_DeviceInfo));
                            CDecoderManage.CDecoderDevice decoderDevice = m_globalParam.decoderManage.getDecoderDevice(info.szDeviceID);
                            // The description is built before the result check, so a failed reply
                            // is still logged with the decoder name.
                            str = str + "配置解码器" + decoderDevice.decoderName + "(" + id + ")";
                            if (result != BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                break;
                            }
                            m_globalParam.cuToInterface.onGetDecoderDeviceInfo(info);
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_DEC_GET_OPTIONS:
                        {
                            GARNEMEX_DECCFG_Options myOptions = (GARNEMEX_DECCFG_Options)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_DECCFG_Options));
                            // The options structure is read whatever the result, but it is only
                            // passed on when the command succeeded.
                            CDecoderManage.CDecoderDevice decoderDevice = m_globalParam.decoderManage.getDecoderDevice(id);
                            str = str + "配置解码器选项参数" + decoderDevice.decoderName + "(" + id + ")";
                            if (result != BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                break;
                            }
                            m_globalParam.cuToInterface.onGetDecoderOptions(myOptions, id);
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_DEC_GET_DEC_PARAM:
                        {
                            GARNEMEX_DECCFG_DecoderParam decParam = (GARNEMEX_DECCFG_DecoderParam)
                                Marshal.PtrToStructure(usrData, typeof(GARNEMEX_DECCFG_DecoderParam));
                            CDecoderManage.CDecoderDevice decoderDevice = m_globalParam.decoderManage.getDecoderDevice(id);
                            // The channel parameter lookup on the decoder runs before the result
                            // check, so it runs for failed replies as well.
                            decoderDevice.getDecoderChannelParam(device);
                            str = str + "配置解码通道参数" + decoderDevice.decoderName + "(" + id + ") (" + device + ")";
                            if (result != BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                break;
                            }
                            // On success the decoded channel parameters go to the interface with
                            // the decoder id and channel index.
                            m_globalParam.cuToInterface.onGetDecoderChannelParam(decParam, id, device);
                            break;
                        }

                    case BVSDKAdapter.GARNEMEX_METHOD_DEC_GET_DISP_PARAM:
                        {
                            GARNEMEX_DECCFG_DisplayParam dispParam = (GARNEMEX_DECCFG_DisplayParam)
                                Marshal.PtrToStructure(usrData, typeof(GARNEMEX_DECCFG_DisplayParam));

                            CDecoderManage.CDecoderDevice decoderDevice = m_globalParam.decoderManage.getDecoderDevice(id);
                            // The display variant mirrors the decoder-channel case, using the
                            // display channel lookup and callback.
                            decoderDevice.getDisplayChannelParam(device);
                            str = str + "配置解码通道参数" + decoderDevice.decoderName + "(" + id + ") (" + device + ")";
                            if (result != BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                break;
                            }
                            m_globalParam.cuToInterface.onGetDisplayChannelParam(dispParam, id, device);
                            break;
                        }

    	            #endregion

                    #region 发送即时消息
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_IM_MSG:
                        {
                            GARNEMEX_CmdMsgContent msgContent = new GARNEMEX_CmdMsgContent();
                            // cmdData must be a boxed GARNEMEX_CmdMsgContent. The copy's pData is
                            // advanced record by record while the original stays unchanged.
                            msgContent = (GARNEMEX_CmdMsgContent)cmdData;
                            // One managed message is created per record, and iDataCount sets both
                            // the array size and the loop bound.
                            GARNEMEX_IM_Msg[] bvImMsgs = new GARNEMEX_IM_Msg[msgContent.iDataCount];

                            // Records are read back to back; for example, with 3 messages the
                            // third is read two record sizes past the original pData.
                            for (int j = 0; j < msgContent.iDataCount; j++)
                            {
                                bvImMsgs[j] = (GARNEMEX_IM_Msg)Marshal.PtrToStructure(msgContent.pData, typeof(GARNEMEX_IM_Msg));
                                msgContent.pData = msgContent.pData + Marshal.SizeOf(typeof(GARNEMEX_IM_Msg));
                            }

                            // The description names the target id and device value for the log,
                            // although the message box is suppressed for this command in the
                            // second switch.
                            str += "发送即时消息(" + id + ") (" + device.ToString() + ")";
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                // An empty message list is not forwarded even on success.
                                if (bvImMsgs.Length > 0)
                                {
                                    // usrData here carries an integer mark rather than a pointer.
                                    int mark = (int)usrData;
                                    m_globalParam.cuToInterface.onSendImMsg(id, device, bvImMsgs, mark);
                                }
                            }
                            usrData = IntPtr.Zero; // the mark is no block: the shared FreeHGlobal below must skip it
                            break;
                        }
    	            #endregion
                    #region 历史会议管理
                    case BVSDKAdapter.GARNEMEX_METHOD_CMS_DELETE_CONF:
                        {

		                    // On success the deleted historical conference's id is passed to the
		                    // interface.
		                    if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
		                    {
            
			                    m_globalParam.cuToInterface.onDeleteConf(id);
		                    }
		                    break;
                        }
                    #endregion
                    #region 上下线会议操作
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_EXIT:
                        {
                            // Leaving a conference is reported by id, and only on success.
                            if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                            {
                                m_globalParam.cuToInterface.onExitConf(id);
                            }
                            break;
                        }

    	            #endregion
                    #region 内容报告
                    // A report reply needs no handling beyond the common free and log.
                    case BVSDKAdapter.GARNEMEX_METHOD_GET_REPORT:


                            break;
    	            #endregion
                    #region 发言控制
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_SPEAK_START:
                        {
                            // Start and stop speaking pass the raw result, so the interface
                            // handles both success and failure.
                            m_globalParam.cuToInterface.onConfStartSpeak(result);
                              break;
                        }
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_SPEAK_STOP:
                        {
                              m_globalParam.cuToInterface.onConfEndSpeak(result);

                              break;
                        }
                    #endregion
                    #region pu升级
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_UPGRADE:
                        {
                            // The upgrade result is forwarded whatever its value.
                            m_globalParam.cuToInterface.OnPuUpgrade(result);
                            break;
                        }
                    #endregion
                    #region 设置黑白名单
                    case BVSDKAdapter.GARNEMEX_METHOD_PU_SET_BWLIST:
                        if (result == BVSDKAdapter.BVErrorCode.BVERR_NONE)
                        {
                            // cmdData must be the boxed GARNEMEX_CMSCFG_BWList that was sent. Entries
                            // are added only after the server confirms.
                            addBWList(id, (GARNEMEX_CMSCFG_BWList)cmdData);
                        }
                        break;
                    #endregion

                    // Sub-methods without a case still get the usrData free and the log record
                    // below.
                    default:
                        break;
                }

                //释放内存

                if (usrData != IntPtr.Zero)
                {
                    // Any exception from freeing is swallowed, so the log step below still runs.
                    try
                    {
                        Marshal.FreeHGlobal(usrData);
                    }
                    catch (Exception e)
                    {
                    }
                }



                //对一些命令的执行状态的显示
                switch (subMethod)
                {
                    // These commands return here, after usrData has been freed, without writing a
                    // record; the number listed is also suppressed.
                    case BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_IM_MSG:
                    case 140813:
                    case BVSDKAdapter.GARNEMEX_METHOD_CONF_RETURN:
                        {
                            return;
                        }
                    default:
                        {
                            break;
                        }
                }



                // The newline closes the operation line; the target and result lines follow with
                // two-space indentation.
                str += "\n";
                // With no target text nothing is shown, even though the command was processed
                // above.
                if (strObject.Length != 0)
                {
                    str += "  " + MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONIFG_CMD_TARGET", "命令对象:") + strObject + "\n";
                    // The result code is turned into text using the COMMON scene mapping.
                    str += "  " + MultiLanguage.ConvertDynamicString("RESULT") + BVSDKAdapter.ConvertResultToString(result, BVSDKAdapter.EScenes.COMMON) + "\n";

                    //写日志
                    Event.EventRecord evt = new Event.EventRecord(str);
                    // The record is stamped with the logged-in user and the default session name,
                    // which is the only session whose replies reach this point.
                    evt.usrName = m_globalParam.config.LoginUsrName;
                    evt.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                    // It is classed as a local operation, and the case-chosen subtype is stored as
                    // an int.
                    evt.source = Event.EventSource.Local;
                    evt.mainType = Event.MainEventType.LocalOperation;
                    // For example, a successful USR_ADD stores UserChange, while a failed one
                    // keeps ConfigPu.
                    evt.subType = (int)operate;

                    // SHOW_WRITE is the display mode used here for every record this method
                    // produces.
                    m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
                }
            }
        }
    }
}
