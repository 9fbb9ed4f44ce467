/*
 * Declares P/Invoke bindings that do nothing but marshal. Every call takes the sdkHandle from
 * ManagedLayer_Init first, server calls also take a CuLogin session pointer, and most name a
 * device with a byte[] id that the caller encodes itself. Structures travel either as ref
 * arguments or as IntPtr blocks that the caller allocates, fills and frees around the call, as
 * AlarmEventAction does. Answers to queries arrive later through registered callbacks;
 * AlarmEventAction's list request, for one, is answered in onGetAlarmActionList. The file also
 * holds the file-transfer structs, the result and enum values, the method constants that control
 * results are compared against, and static helpers for media-direction bits, paths and ids.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SelraRix
{
    // The native entry points of ManagedLayer.dll (the SDK) that the callers use, with the SDK
    // types and constants that belong to BVSDKAdapter. Every function returns a GARNEMEX result:
    // 0 or more is success (SUCCEEDED). stubs/ManagedLayer holds the stand-in of the library.
    public partial class BVSDKAdapter
    {
        /// <summary>Creates the SDK instance; sdkHandle is the first argument of every call.</summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_Init(out IntPtr sdkHandle);

/// <summary>
/// A byte[] id such as cmsId is pinned and passed as a pointer to its first byte, and marshaling
/// adds no terminator, so the native side gets exactly the bytes the caller encoded. listBuffer is
/// unmanaged memory the caller owns and must keep allocated at least until the call returns.
/// </summary>
[DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_addBWList(IntPtr sdkHandle, IntPtr session, byte[] cmsId, IntPtr listBuffer);

        /// <summary>
        /// data points at a block the caller builds; this declaration does not fix its layout.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVEventProcess(IntPtr sdkHandle, IntPtr session, IntPtr data);

        /// <summary>
        /// Takes only the transfer handle; FTP transfers have their own close call,
        /// BVFtpTransClose.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFileTransferClose(IntPtr sdkHandle, IntPtr hTransfer);

        /// <summary>
        /// transferInfo is filled through its reference. The struct below carries the request
        /// parameters plus byte counts and a percentage, so progress can be read as iTransferBytes
        /// out of iTotalBytes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFileTransferGetInfo(IntPtr sdkHandle, IntPtr hTransfer, ref GARNEMEX_File_TransferInfo transferInfo);

        /// <summary>
        /// iSize is declared as IntPtr, so it is passed pointer-sized rather than as a fixed 32-bit
        /// int. phTransfer receives the new handle.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFileTransferOpen(IntPtr sdkHandle, ref IntPtr phTransfer, IntPtr iSize);

        /// <summary>
        /// ipGlobalParam points at a marshaled GARNEMEX_File_GlobalParam. The call takes no
        /// transfer handle, so the setting applies to the SDK instance.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFileTransferSetGlobalParam(IntPtr sdkHandle, IntPtr ipGlobalParam);

        /// <summary>
        /// Changes directory here, and BVFtpMkdir below makes one; in both, str is a byte[] the
        /// caller encodes, with no terminator added by marshaling.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpCD(IntPtr sdkHandle, IntPtr ftpHandle, byte[] str);

        /// <summary>
        /// ftpSessionInfo is passed by reference, so the struct goes in as a pointer and whatever
        /// the native side writes is copied back into the caller's variable.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpGetSessionInfo(IntPtr sdkHandle, IntPtr m_ftpSession, ref GARNEMEX_FTP_SessionInfo ftpSessionInfo);

        /// <summary>
        /// Ends a session from BVFtpLogin; transfers are closed through BVFtpTransClose.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpLogout(IntPtr sdkHandle, IntPtr ftpSession);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpMkdir(IntPtr sdkHandle, IntPtr ftpHandle, byte[] str);

        /// <summary>
        /// pRecFilter points at the caller's filter block, and pUserData is an opaque pointer.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpSearchRecordV2(IntPtr sdkHandle, IntPtr ftpSession, IntPtr pRecFilter, IntPtr pUserData);

        /// <summary>
        /// Closes a transfer handle returned by BVFtpDownload, BVFtpUpload or their V2 forms.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpTransClose(IntPtr sdkHandle, IntPtr transferHandle);

        /// <summary>
        /// A ref struct is marshaled in and out: the native side gets a pointer to beginStruct laid
        /// out with its declared packing, and any change it makes is copied back.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BvManualRemoteRecord(IntPtr sdkHandle, IntPtr session, ref GARNEMEX_NRUCFG_ManualRecord beginStruct);

        /// <summary>
        /// Closes a handle from ManagedLayer_OpenDialog; CuDialog's dialogs use CuCloseDialog
        /// instead.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CloseDialog(IntPtr sdkHandle, IntPtr m_hDialog);

        /// <summary>
        /// The Conf participant calls take a pointer to an array of entries plus its count. The
        /// native side gets no other length, so count must match the number of entries written at
        /// the pointer.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfAddParticipator(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr lpConfList, int count);

        /// <summary>
        /// createParamPtr is caller-owned memory that holds the create parameters, and cuId is the
        /// caller's own id as bytes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfCreate(IntPtr sdkHandle, IntPtr session, byte[] cuId, IntPtr createParamPtr);

        /// <summary>
        /// Calls that act on a whole Conf (delete, start, stop, exit, leave) take only the session
        /// and the id bytes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfDelete(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfDelParticipator(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr, int count);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfExit(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfJoint(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr intPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfMod(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pConfBaseInfo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfModParticipator(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr, int count);

        /// <summary>
        /// m_StartOrSpeak is a plain int with no enum behind it in this declaration, so callers
        /// pass the raw value.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorApplySpeak(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pCtrlUserInfo, int m_StartOrSpeak);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorInviteSpeak(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr, int sendType);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorLeave(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorModify(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr);

        /// <summary>
        /// Unlike the add, remove and modify participant calls, this one takes no count beside
        /// pInfoArr.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorReturn(IntPtr sdkHandle, IntPtr session, byte[] confId, IntPtr pInfoArr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfParticipatorVolumeChange(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfSearchHistoryMsg(IntPtr sdkHandle, IntPtr session, IntPtr pSearchRequest, IntPtr p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfStart(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ConfStop(IntPtr sdkHandle, IntPtr session, byte[] id);

        /// <summary>
        /// Adding, modifying, getting and deleting groups, users, regions, route paths and route
        /// plans each take one IntPtr to a caller-marshaled structure. Allocate it with
        /// Marshal.AllocHGlobal, write it with StructureToPtr and free it after the call returns,
        /// in the order AlarmEventAction uses for EventGetPuLinkAction.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddGroupInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddPuRegion(IntPtr sdkHandle, IntPtr session, byte[] puId, IntPtr objBCUR);

        /// <summary>
        /// Region calls pass the region block by pointer; CuAddPuRegion, CuDelPuRegion and
        /// CuSetPuRegion also take the device id bytes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddRegion(IntPtr sdkHandle, IntPtr session, IntPtr region);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddRoutePathInfo(IntPtr sdkHandle, IntPtr session, IntPtr routePathInfoPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddRoutePlanInfo(IntPtr sdkHandle, IntPtr session, IntPtr routePlanParam);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAddUserInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        /// <summary>
        /// Besides the handle it takes three opaque pointers, and nothing in the declaration ties
        /// them to a type.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuAfterCuCommand(IntPtr sdkHandle, IntPtr p1, IntPtr command_p, IntPtr p3);

        /// <summary>
        /// newRect is passed by reference, so the GARNEMEX_Rect goes in as a pointer. mHwnd and the
        /// rectangle take the place of the window given at CuOpenDialog.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuChangeWindow(IntPtr sdkHandle, IntPtr hDialog, IntPtr mHwnd, ref GARNEMEX_Rect newRect);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuCloseDialog(IntPtr sdkHandle, IntPtr hDialog);

        /// <summary>
        /// The device-level commands (delete, reboot, shutdown) take only the session and the id
        /// bytes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDeletePu(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelGroupInfo(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelPuRegion(IntPtr sdkHandle, IntPtr session, byte[] puId, IntPtr objBCUR);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelRegion(IntPtr sdkHandle, IntPtr session, IntPtr baseRegion);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelRoutePathInfo(IntPtr sdkHandle, IntPtr session, IntPtr routePath);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelRoutePlanInfo(IntPtr sdkHandle, IntPtr session, IntPtr delRoutePlanParam);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDelUserInfo(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        /// <summary>
        /// Playback controls on an open dialog handle. Speed and jump take ints whose units the SDK
        /// decides, while pause, resume and step take the handle alone.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDialogChangeSpeed(IntPtr sdkHandle, IntPtr hDialog, int speed);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDialogJump(IntPtr sdkHandle, IntPtr hDialog, int jump);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDialogPause(IntPtr sdkHandle, IntPtr hDialog);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDialogResume(IntPtr sdkHandle, IntPtr hDialog);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuDialogStep(IntPtr sdkHandle, IntPtr hDialog);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetConfInfo(IntPtr sdkHandle, IntPtr session, byte[] id, int iType);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetConfList(IntPtr sdkHandle, IntPtr session, int eTag);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetConfParticipatorDefaultConf(IntPtr sdkHandle, IntPtr session, byte[] szTargetID);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetDeleteConfList(IntPtr sdkHandle, IntPtr session);

        /// <summary>
        /// Each ref int is passed as a pointer, so the native side can write all five counters in
        /// one call.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetDialogStatisticData(IntPtr sdkHandle, IntPtr m_hDialog, ref int iVideoLost, ref int iAudioLost, ref int iFps, ref int iRecvVideoFps, ref int iKbps);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetGroupInfo(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        /// <summary>
        /// The list queries for groups, devices and users take userData as an int, not a pointer;
        /// CuSearchPuList adds filters and paging.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetGroupList(IntPtr sdkHandle, IntPtr session, int userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetOnlineUserList(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuAlertIn(IntPtr sdkHandle, IntPtr session, byte[] puID, int alertDevIndex, int userData);

        /// <summary>
        /// None of the CuGetPu* queries has an output parameter, so the int result is all the call
        /// itself returns. The data must come back through a registered callback, just as
        /// AlarmEventAction's list request is answered in onGetAlarmActionList.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuAlertOut(IntPtr sdkHandle, IntPtr session, byte[] id, int device);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuCarInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        /// <summary>
        /// The channel list is one query per device with no index, unlike the encoder, GPS and
        /// video-in queries, which take channelNo.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuChannelInfo(IntPtr sdkHandle, IntPtr session, byte[] puId);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuDeviceInfo(IntPtr sdkHandle, IntPtr session, byte[] puId, int userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuDeviceTime(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuEncoderChannel(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuEthernet(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuGpsInfo(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuGpsParam(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuGpsSpeedLimit(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuImageExposure(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuList(IntPtr sdkHandle, IntPtr session, int userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuMiscHardwareInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuOnlineControl(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuPowerInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        /// <summary>
        /// ptzIndex picks the PTZ unit; CuSetPuPtzAttr and CuSetPuPtzControl take the same kind of
        /// index.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuPtzAttr(IntPtr sdkHandle, IntPtr session, byte[] id, int ptzIndex);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuRadioNet(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuRecordStatus(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuRegionList(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuServerInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuSnapshotParam(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        /// <summary>
        /// The storage queries take channelIndex or channelNo, both plain ints in the same position
        /// after the id.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuStorageFormat(IntPtr sdkHandle, IntPtr session, byte[] id, int channelIndex);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuStorageMedia(IntPtr sdkHandle, IntPtr session, byte[] id, int channelIndex);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuStorageRule(IntPtr sdkHandle, IntPtr session, byte[] id, int channelIndex);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuStorageSchedule(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuUpdateStatus(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuVideoIn(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuWifi(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuZFYInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetRegion(IntPtr sdkHandle, IntPtr session, IntPtr baseRegion);

        /// <summary>
        /// These list queries take nothing but the session: regions, route paths, online users and
        /// the deleted Conf list.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetRegionList(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetRoutePathInfo(IntPtr sdkHandle, IntPtr session, IntPtr baseRegion);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetRoutePathList(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetRoutePlanInfo(IntPtr sdkHandle, IntPtr session, IntPtr temp2);

        /// <summary>
        /// Unlike most queries, this one hands back its data in the call itself: the native side
        /// writes into data through the reference before returning.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetSessionInfo(IntPtr sdkHandle, IntPtr session, ref GARNEMEX_SessionInfo data);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetUserInfo(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetUserInfoV2(IntPtr sdkHandle, IntPtr session, IntPtr ptrUserInfo, IntPtr ptrUserData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetUserList(IntPtr sdkHandle, IntPtr session, int userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetUserListAll(IntPtr sdkHandle, IntPtr session, int flag);

        /// <summary>
        /// Ends the session that CuLogin created, the handle every session-based call takes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuLogout(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuModGroupInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuModRoutePathInfo(IntPtr sdkHandle, IntPtr session, IntPtr routeID);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuModRoutePlanInfo(IntPtr sdkHandle, IntPtr session, IntPtr modRoutePlanParamInfoPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuModUserInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        /// <summary>
        /// Sets iVolume on an open dialog handle; CuOpenDialog also takes a starting volume.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuPlayVolume(IntPtr sdkHandle, IntPtr m_hDialog, int iVolume);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuPuUpgrade(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuRebootPu(IntPtr sdkHandle, IntPtr session, byte[] id);

        /// <summary>
        /// rect is a GARNEMEX_Display_Rect passed by reference, a different struct from the
        /// GARNEMEX_Rect that CuChangeWindow takes.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuResizeDialogWindowV2(IntPtr sdkHandle, IntPtr m_hDialog, ref GARNEMEX_Display_Rect rect);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuRotateDialog(IntPtr sdkHandle, IntPtr m_hDialog, int iAngle);

        /// <summary>
        /// iOnlineStatus filters the devices, szkeyConditions and szGroupID are bytes the caller
        /// encodes, and page and pageSize select one page of results.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSearchPuList(IntPtr sdkHandle, IntPtr session, int userData, int iOnlineStatus, byte[] szkeyConditions, byte[] szGroupID, int page, int pageSize);

        /// <summary>
        /// A generic request made of method, subMethod and customType, with reqLen bytes of
        /// reqData. pRetData is caller memory for the answer, and nRetDataLen is passed by
        /// reference, so the caller sets it before the call and reads the value the native side
        /// leaves in it after.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSendRequest(IntPtr sdkHandle, int method, int subMethod, int customType, byte[] reqData, int reqLen, IntPtr pRetData, ref int nRetDataLen);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuAlertOut(IntPtr sdkHandle, IntPtr session, byte[] id, int int_number, IntPtr csp);

        /// <summary>
        /// stBuf holds the car info to write; the matching CuGetPuCarInfo takes only the id.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuCarInfo(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr stBuf);

        /// <summary>
        /// Takes no id bytes, unlike the other CuSetPu* setters.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuChannelInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        /// <summary>
        /// The CuSetPu* setters mirror the getters, with the same id and index plus a pointer to
        /// the new value; the caller owns that memory and frees it after the call returns. The
        /// outcome comes back as a control result whose subMethod is compared with the method
        /// constants below.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuDeviceInfo(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuDeviceTime(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr timeBufferPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuEncoderChannel(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuEthernet(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr intPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuGpsParam(IntPtr sdkHandle, IntPtr session, byte[] puId, int channelIndex, IntPtr objBCUR);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuGpsSpeedLimit(IntPtr sdkHandle, IntPtr session, byte[] puId, int channelIndex, IntPtr objAppoint);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuImageExposure(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr dataPtr2);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuOnlineControl(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr bufferPowerInfo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuPowerInfo(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr bufferPowerInfo);

        /// <summary>
        /// pPtzCtrl points at one control command for PTZ unit ptzIdx. Its result is matched by
        /// GARNEMEX_METHOD_PTZ_GET_ATTR, which carries PU_PTZCONTROL's value.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuPtzControl(IntPtr sdkHandle, IntPtr session, byte[] puId, int ptzIdx, IntPtr pPtzCtrl);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuRadioNet(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr, int radioCount);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuRegion(IntPtr sdkHandle, IntPtr session, byte[] puId, IntPtr objBCUR);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuServerInfo(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr bufferServerInfo);

        /// <summary>
        /// p5 is a second pointer beside dataPtr, as PuRemoteSnapshot also has.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuSnapshotParam(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr dataPtr, IntPtr p5);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuStorageFormat(IntPtr sdkHandle, IntPtr session, byte[] id, int m_SelectIndex, IntPtr Storage_FormatCmd);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuStorageRule(IntPtr sdkHandle, IntPtr session, byte[] id, int m_SelectIndex, IntPtr configureStorageRule);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuStorageSchedule(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr pPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuVideoIn(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr dataPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuZFYInfo(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr ptr);

        /// <summary>
        /// path_name and MaxSingleRecordFileTime are set on one dialog handle, not for the whole
        /// SDK instance.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetRecordStorageParam(IntPtr sdkHandle, IntPtr hDialog, byte[] path_name, int MaxSingleRecordFileTime);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetRegion(IntPtr sdkHandle, IntPtr session, IntPtr mapRegionInfo);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuShutdownPu(IntPtr sdkHandle, IntPtr session, byte[] id);

        /// <summary>
        /// Takes the path as caller-encoded bytes and an int quality, and works on an open dialog
        /// handle.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSnapshot(IntPtr sdkHandle, IntPtr hDialog, byte[] path, int quality);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSynPuPicture(IntPtr sdkHandle, IntPtr session, byte[] puName, int p3, IntPtr ptr);

        /// <summary>
        /// The decoder calls name a device with deviceId bytes, except DecoderSetDeviceInfo, which
        /// takes only a block.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_DecoderDeviceGetList(IntPtr sdkHandle, IntPtr session, int cmdID);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_DecoderGetDeviceInfo(IntPtr sdkHandle, IntPtr session, byte[] deviceId, int p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_DecoderGetOptions(IntPtr sdkHandle, IntPtr session, byte[] deviceId, int p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_DecoderSetDeviceInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_DecoderSetOptions(IntPtr sdkHandle, IntPtr session, byte[] deviceId, IntPtr userData);

        /// <summary>
        /// Removes entries from the list under cmsId, with the same buffer rules as addBWList.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_deleteBWList(IntPtr sdkHandle, IntPtr session, byte[] cmsId, IntPtr listBuffer);

        /// <summary>
        /// A rule can be added or changed two ways: EventAddLinkAction and EventModLinkAction take
        /// only a pointer, while the EventAddPu, SetPu, DelPu and GetPu forms also take id bytes.
        /// AlarmEventAction reads rules through the Pu forms, passing the session's own id as the
        /// device.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventAddLinkAction(IntPtr sdkHandle, IntPtr session, IntPtr IPlinkAction);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventAddPuLinkAction(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pinBuf);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventDelPuLinkAction(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pInBuf);

        /// <summary>
        /// pInBuf must hold a marshaled GARNEMEX_Event_LinkAction_Base for the rule to fetch.
        /// sndGetAlarmActionCmd allocates it, writes the struct, calls this and frees it right
        /// away, so the native side has to take what it needs before returning.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventGetPuLinkAction(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pInBuf);

        /// <summary>
        /// Asks for every rule of the device named by id. The list arrives later at
        /// AlarmEventAction.onGetAlarmActionList, which then issues one EventGetPuLinkAction per
        /// name.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventGetPuLinkActionList(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventModLinkAction(IntPtr sdkHandle, IntPtr session, IntPtr ipcall);

        /// <summary>
        /// Sets one rule on the device named by id; pinBuf is caller memory, as for
        /// EventGetPuLinkAction.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_EventSetPuLinkAction(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pinBuf);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_getBWList(IntPtr sdkHandle, IntPtr session, byte[] cmsId, IntPtr sendBuffer);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_getBWListConfigInfo(IntPtr sdkHandle, IntPtr session, byte[] cmsId);

        /// <summary>
        /// For decoder and display channel parameters, the get calls take the channel index and an
        /// int p4, and the set calls take a pointer to the new values.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetDecoderChannelParam(IntPtr sdkHandle, IntPtr session, byte[] decoderID, int decoderChaIndex, int p4);

        /// <summary>
        /// Takes the same pair of blocks, dialog parameters and control parameters, as
        /// ManagedLayer_OpenDialog.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetDialogInfo(IntPtr sdkHandle, IntPtr m_hDialog, IntPtr m_ptDialogParam, IntPtr m_ptDialogCtrlParam);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetDisplayChannelParam(IntPtr sdkHandle, IntPtr session, byte[] decoderID, int displayChanIndex, int p4);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_getLoginCMSChannelInfo(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr pGARNEMEX_CMSCFG_DialogInfo);

        /// <summary>
        /// currentTinePtr is caller memory passed as a raw pointer.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetServerCurrentTime(IntPtr sdkHandle, IntPtr session, IntPtr currentTinePtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetUserCmpResult(IntPtr sdkHandle, IntPtr session, IntPtr userTest, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_GetUserOnlineInfo(IntPtr sdkHandle, IntPtr session, IntPtr userData, IntPtr p3);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_InviteJionOrShiftOutConf(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr pCtrlUserInfo, int p4);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_InviteOnlineUser(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        /// <summary>
        /// The online-user calls each take one caller block.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_KickOutUser(IntPtr sdkHandle, IntPtr session, IntPtr userData);

        /// <summary>
        /// The password change goes through a single caller block, with no id argument.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_ModfiyUserPassword(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        /// <summary>
        /// The Nru calls name the Nru by id bytes; NruGetList takes an int flag, and NruSetInfo
        /// takes a pointer to the whole info block with no separate id.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruDelete(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruDelSchedule(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr bufPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruGetInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruGetList(IntPtr sdkHandle, IntPtr session, int flag);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruSetInfo(IntPtr sdkHandle, IntPtr session, IntPtr pNRUInfo);

        /// <summary>
        /// Uses the same ref marshaling as BvManualRemoteRecord, but per device and channel, with
        /// the PU form of the manual-record struct.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_PuManualRemoteRecord(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, ref GARNEMEX_PUCFG_ManualRecord beginStruct);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_PuRemoteSnapshot(IntPtr sdkHandle, IntPtr session, byte[] id, int channelNo, IntPtr beginParam, IntPtr p5);

        /// <summary>
        /// Of the group calls, add and modify take one buffer, get-info takes only the id bytes,
        /// and get-list takes nothing beyond the session.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_RemotePuGroupAdd(IntPtr sdkHandle, IntPtr session, IntPtr buff);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_RemotePuGroupDel(IntPtr sdkHandle, IntPtr session, IntPtr buf);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_RemotePuGroupGetInfo(IntPtr sdkHandle, IntPtr session, byte[] id);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_RemotePuGroupGetList(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_RemotePuGroupMod(IntPtr sdkHandle, IntPtr session, IntPtr buff);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_Search_File(IntPtr sdkHandle, IntPtr session, IntPtr outReqID, IntPtr pInSearch, IntPtr p4);

        /// <summary>
        /// The search calls take a request block plus a user-data pointer.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_Search_PUListV2(IntPtr sdkHandle, IntPtr session, IntPtr searchPtr, IntPtr userPtr);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_Search_UserList(IntPtr sdkHandle, IntPtr session, IntPtr pRequest, IntPtr pUserData);

        /// <summary>
        /// tBeginDate and tEndDate are 64-bit longs, nruPrefix and deviceId are caller-encoded
        /// bytes, and nChannel picks the channel.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SearchRecord(IntPtr sdkHandle, IntPtr session, byte[] nruPrefix, byte[] deviceId, int nChannel, long tBeginDate, long tEndDate);

        /// <summary>
        /// commandHandle is a prepared command block, and nothing in this signature fixes its type.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SendCmd(IntPtr sdkHandle, IntPtr session, IntPtr commandHandle);

        /// <summary>
        /// targetId is a string, and the attribute sets no CharSet, so it is marshaled as a
        /// null-terminated ANSI string rather than in an encoding the caller picks, as the byte[]
        /// calls allow. Characters outside the system code page do not survive that conversion.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SendIMMessage(IntPtr sdkHandle, IntPtr session, string targetId, int index, IntPtr garnemex_Msg_IntPtr, IntPtr localMsgId);

        /// <summary>
        /// Sends msgCount messages from pm in one call, with the same ANSI marshaling of targetId.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SendIMMessage_Combination(IntPtr sdkHandle, IntPtr session, string targetId, int index, IntPtr pm, int msgCount, IntPtr localMsgId);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_setBWListConfigInfo(IntPtr sdkHandle, IntPtr session, byte[] cmsId, IntPtr sendBuffer);

        /// <summary>
        /// bDel is an int, not a bool, so the caller passes 0 or a non-zero value; pConfBaseInfo is
        /// a caller block.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SetConfParticipatorDefaultConf(IntPtr sdkHandle, IntPtr session, byte[] szTargetID, IntPtr pConfBaseInfo, int bDel);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SetDecoderChannelParam(IntPtr sdkHandle, IntPtr session, byte[] m_deviceId, int m_channelIndex, IntPtr userData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SetDisplayChannelParam(IntPtr sdkHandle, IntPtr session, byte[] m_deviceId, int m_channelIndex, IntPtr userData);

        /// <summary>
        /// Takes only the SDK handle and one caller block, so it applies to the SDK instance rather
        /// than to one session.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SetEncrypt(IntPtr sdkHandle, IntPtr pInBuf);

        /// <summary>
        /// Applies a parameter block of the same kind OpenDialog takes to a dialog that is already
        /// open.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_UpdateDialog(IntPtr sdkHandle, IntPtr m_hDialog, IntPtr m_ptDialogParam);

        /// <summary>
        /// Of the Vtdu calls, get-info takes id bytes, get-list takes the session only, and
        /// set-info takes a pointer block.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_VtduGetInfo(IntPtr sdkHandle, IntPtr session, byte[] szID);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_VtduGetList(IntPtr sdkHandle, IntPtr session);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_VtduSetInfo(IntPtr sdkHandle, IntPtr session, IntPtr ptr);

        // Calls of the manager's pages that no earlier file made: device audio, serial port, alert-in,
        // Wi-Fi, peripheral and PTZ settings and NRU schedules.
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuAudioIn(IntPtr sdkHandle, IntPtr session, byte[] id, int index);
        /// <summary>
        /// Each setter in this group takes the same index as its matching getter, plus a value
        /// pointer the caller owns.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuAudioIn(IntPtr sdkHandle, IntPtr session, byte[] id, int index, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuAudioOut(IntPtr sdkHandle, IntPtr session, byte[] id, int index);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuAudioOut(IntPtr sdkHandle, IntPtr session, byte[] id, int index, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuGetPuSerialPort(IntPtr sdkHandle, IntPtr session, byte[] id, int index);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuSerialPort(IntPtr sdkHandle, IntPtr session, byte[] id, int index, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuAlertIn(IntPtr sdkHandle, IntPtr session, byte[] id, int index, IntPtr value);
        /// <summary>
        /// The Wi-Fi setter takes no index, and CuSetPuMiscHardwareInfo takes a count instead of
        /// one.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuWifi(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuMiscHardwareInfo(IntPtr sdkHandle, IntPtr session, byte[] id, int count, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuPtzAttr(IntPtr sdkHandle, IntPtr session, byte[] id, int ptzIndex, IntPtr value);
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruGetScheduleList(IntPtr sdkHandle, IntPtr session, byte[] id);
        /// <summary>
        /// The schedule is named by bytes the caller encodes, not by a string.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruGetSchedule(IntPtr sdkHandle, IntPtr session, byte[] id, byte[] name);
        /// <summary>
        /// Adds a schedule from a caller block; deletion goes through NruDelSchedule.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_NruAddSchedule(IntPtr sdkHandle, IntPtr session, byte[] id, IntPtr schedule);

/// <summary>
/// Registers the transfer-open callback for the SDK instance. The native side keeps only the
/// function pointer, so the delegate must stay referenced for as long as transfers may report.
/// </summary>
[DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFileTransferSetProcFunc(IntPtr sdkHandle, DeleOnTransferOpenEvent m_OnTransferOpenEvent);

        /// <summary>
        /// Cdecl on the delegate makes its function pointer match the calling convention of the
        /// imports. iEventCode and iResult arrive as raw ints, so comparing them with enum members
        /// needs an explicit cast.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DeleOnTransferOpenEvent(IntPtr hTransfer, IntPtr pUserData, int iEventCode, int iResult);

        /// <summary>
        /// Int-backed, so the reTransferType field marshals as a 4-byte int.
        /// </summary>
        public enum ReTransferType
        {
            NEW_FILE = 0,
            GARNEMEX_RTT_OVERWRITE = 1,
            DOWNLOAD = 2,
            BV_TRANSFER_FILE_C_REQUEST = 3,
            en_UpCenter = DOWNLOAD, // the monitor's name: a file fetched from the center
        }

        /// <summary>
        /// Pack = 1 leaves no padding, so the IntPtr fields sit unaligned and the struct's size
        /// differs between 32- and 64-bit processes. The native definition has to match the bitness
        /// in use.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_File_TransferParam
        {
            public int iSize;
            /// <summary>
            /// Because the struct is a value type, Release clears hSession and pUserData only on
            /// the copy it is called on.
            /// </summary>
            public IntPtr hSession;
            /// <summary>
            /// ByValTStr embeds a fixed 32-character buffer, which is 32 bytes under the default
            /// ANSI character set. A longer string is cut so that the last character is the
            /// terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szTargetID;
            /// <summary>
            /// The same holds for both 256-character paths: a path of 256 characters or more loses
            /// its tail.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szLocalFilePathName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szRemoteFilePathName;
            /// <summary>
            /// U1 marshals the bool as one byte instead of the default four-byte Win32 BOOL, which
            /// keeps the packed layout one byte wide here.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool bIsUpload;
            public ReTransferType reTransferType;
            public IntPtr pUserData;

            /// <summary>Forgets the session and user data once the transfer is over.</summary>
            public void Release() { hSession = IntPtr.Zero; pUserData = IntPtr.Zero; }
        }

        /// <summary>Settings of all file transfers: the bandwidth they may take, in KB/s.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_File_GlobalParam
        {
            /// <summary>
            /// A single int, passed through BVFileTransferSetGlobalParam's pointer.
            /// </summary>
            public int iBandwidthLimit;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_File_TransferInfo
        {
            /// <summary>
            /// The request parameters are embedded by value, so every packed field above comes
            /// before the counters.
            /// </summary>
            public GARNEMEX_File_TransferParam stParam;
            /// <summary>
            /// As uints, the counters top out at 4,294,967,295 bytes. iTotalBytes can be 0, so
            /// check it before dividing iTransferBytes by it.
            /// </summary>
            public uint iTotalBytes;
            public uint iTransferBytes;
            public float Percentage;
        }

        /// <summary>Result codes the SDK returns; 0 is success.</summary>
        public class BVErrorCode
        {
            /// <summary>
            /// Equal to Result.SUCCEED and GARNEMEX_RESULT_S_OK; all three are 0.
            /// </summary>
            public const int BVERR_NONE = 0;
            /// <summary>
            /// The unchecked cast keeps the hex literal's bit pattern and makes it a negative int,
            /// so the rule that 0 or more is success treats it as a failure.
            /// </summary>
            public const int BVERR_SRV_PU_NOT_ONLINE = unchecked((int)0xFFFF0101);
        }

        public enum Result
        {
            /// <summary>
            /// FAILED is only one of many negative results, so test for failure with &lt; 0, not ==
            /// FAILED.
            /// </summary>
            FAILED = -1,
            SUCCEED = 0,
        }

        public enum ResultEnum
        {
            GARNEMEX_RESULT_S_OK = 0,
            /// <summary>
            /// Negative for the same reason as BVERR_SRV_PU_NOT_ONLINE.
            /// </summary>
            GARNEMEX_RESULT_E_FAILED = unchecked((int)0xFFFF0000),
        }

        public enum BVSDK_ERRCODE
        {
            BVSDK_ERR_FAIL = -1,
            BVSDK_ERR_PARAM = -2,
        }

        public enum BV_Sub_Oper
        {
            BV_Sub_Oper_Get = -2,
            BV_Sub_Oper_Set = -1,
        }

        /// <summary>
        /// The two transfer event enums share 1 and 2 for open and close, and this one adds 3.
        /// </summary>
        public enum EVENT_FILE_TRANSFER
        {
            BV_EVENT_FILE_TRANSFER_OPENED = 1,
            BV_EVENT_FILE_TRANSFER_CLOSED = 2,
            BV_EVENT_FILE_TRANSFER_COMPETED = 3,
        }

        public enum GARNEMEX_TRANSFILE_EVENT
        {
            GARNEMEX_TRANSFILE_EVENT_OPEN = 1,
            GARNEMEX_TRANSFILE_EVENT_CLOSE = 2,
        }

        /// <summary>
        /// Starts at 1, so 0 has no member.
        /// </summary>
        public enum GARNEMEX_LANGUAGE
        {
            GARNEMEX_LANGUAGE_ENU = 1,
            GARNEMEX_LANGUAGE_CHS = 2,
            GARNEMEX_LANGUAGE_CHT = 3,
        }

        public enum GARNEMEX_PUTYPE
        {
            /// <summary>
            /// Starts at 0, so a default-valued field reads as PUTYPE_ENCODER.
            /// </summary>
            PUTYPE_ENCODER = 0,
            PUTYPE_STORAGE = 1,
            PUTYPE_DECODER = 2,
        }

        /// <summary>Same values as GARNEMEX_PU_ONLINE_THROUGH.</summary>
        public enum GARNEMEX_ONLINE_THROUGH
        {
            /// <summary>
            /// Defined from GARNEMEX_PU_ONLINE_THROUGH members, so a cast between the two enums
            /// keeps each value; this enum has no INVALID member, unlike ONLINETHROUGH.
            /// </summary>
            GARNEMEX_ONLINE_THROUGH_ETHERNET = GARNEMEX_PU_ONLINE_THROUGH.ETHERNET,
            GARNEMEX_ONLINE_THROUGH_WIFI = GARNEMEX_PU_ONLINE_THROUGH.WIFI,
            GARNEMEX_ONLINE_THROUGH_RADIO = GARNEMEX_PU_ONLINE_THROUGH.RADIO,
        }

        public enum ONLINETHROUGH
        {
            /// <summary>
            /// Takes INVALID's value, so an INVALID value converts to UNKNOWN.
            /// </summary>
            GARNEMEX_ONLINETHROUGH_UNKNOWN = GARNEMEX_PU_ONLINE_THROUGH.INVALID,
            GARNEMEX_ONLINETHROUGH_ETHERNET = GARNEMEX_PU_ONLINE_THROUGH.ETHERNET,
            GARNEMEX_ONLINETHROUGH_WIFI = GARNEMEX_PU_ONLINE_THROUGH.WIFI,
            GARNEMEX_ONLINETHROUGH_RADIO = GARNEMEX_PU_ONLINE_THROUGH.RADIO,
        }

        public enum GARNEMEX_METHOD
        {
            /// <summary>
            /// An enum member can take a class const because GARNEMEX_METHOD_DEC_GET_DEVINFO is a
            /// compile-time constant, so the two always stay equal.
            /// </summary>
            GARNEMEX_METHOD_DECCFG_DEVICE = GARNEMEX_METHOD_DEC_GET_DEVINFO,
        }

        // The methods of a control result (procControlResult's subMethod): each is the submethod
        // of the command that the result answers.
        public const int GARNEMEX_METHOD_SRV_ENUM = 0x00000010;
        /// <summary>
        /// Each const copies a GARNEMEX_SUBMETHOD constant, so a switch on a result's subMethod can
        /// use these names as case labels. Two labels with equal values do not compile, so any
        /// change to the mapping must keep the values used in one switch distinct.
        /// </summary>
        public const int GARNEMEX_METHOD_USR_GET = GARNEMEX_SUBMETHOD.USER_USERINFO;
        public const int GARNEMEX_METHOD_USR_ADD = GARNEMEX_SUBMETHOD.USER_ADDUSER;
        public const int GARNEMEX_METHOD_USR_SET = GARNEMEX_SUBMETHOD.USER_MODUSER;
        public const int GARNEMEX_METHOD_USR_DEL = GARNEMEX_SUBMETHOD.USER_DELUSER;
        public const int GARNEMEX_METHOD_USR_SEND_IM_MSG = GARNEMEX_SUBMETHOD.IM_MSG;
        /// <summary>
        /// Given as a literal rather than taken from GARNEMEX_SUBMETHOD, so it does not follow
        /// changes there.
        /// </summary>
        public const int GARNEMEX_METHOD_USR_SEND_VOICECMD = 0x00022621;
        public const int GARNEMEX_METHOD_GROUP_GET = GARNEMEX_SUBMETHOD.USER_GROUPINFO;
        public const int GARNEMEX_METHOD_GROUP_ADD = GARNEMEX_SUBMETHOD.USER_ADDGROUP;
        public const int GARNEMEX_METHOD_GROUP_SET = GARNEMEX_SUBMETHOD.USER_MODGROUP;
        public const int GARNEMEX_METHOD_PU_GET_DEVINFO = GARNEMEX_SUBMETHOD.PU_DEVICEINFO;
        public const int GARNEMEX_METHOD_PU_GET_CHNLINFO = GARNEMEX_SUBMETHOD.PU_CHANNELINFO;
        public const int GARNEMEX_METHOD_PU_GET_SERVERS = GARNEMEX_SUBMETHOD.PU_SERVERS;
        public const int GARNEMEX_METHOD_PU_GET_ETHERNET = GARNEMEX_SUBMETHOD.PU_ETHERNET;
        public const int GARNEMEX_METHOD_PU_GET_WIFI_LIST = GARNEMEX_SUBMETHOD.PU_WIFI;
        public const int GARNEMEX_METHOD_PU_GET_RADIO_NET = GARNEMEX_SUBMETHOD.PU_RADIONETWORK;
        public const int GARNEMEX_METHOD_PTZ_GET_ATTR = GARNEMEX_SUBMETHOD.PU_PTZCONTROL; // its case reads the PTZ control that was sent
        public const int GARNEMEX_METHOD_CHN_GET_ENCODER = GARNEMEX_SUBMETHOD.PU_ENCODERCHANNEL;
        public const int GARNEMEX_METHOD_PU_GET_VIDEOIN = GARNEMEX_SUBMETHOD.PU_VIDEOIN;
        public const int GARNEMEX_METHOD_PU_GET_AUDIOIN = GARNEMEX_SUBMETHOD.PU_AUDIOIN;
        public const int GARNEMEX_METHOD_PU_GET_ALERTOUT = GARNEMEX_SUBMETHOD.PU_ALERTOUT;
        public const int GARNEMEX_METHOD_CHN_GET_GPS = GARNEMEX_SUBMETHOD.PU_GPS;
        public const int GARNEMEX_METHOD_PU_DEL = GARNEMEX_SUBMETHOD.PU_DELETE;
        public const int GARNEMEX_METHOD_PU_SET_PTZ_ATTR = GARNEMEX_SUBMETHOD.PU_PTZATTR; // its case reads the PTZ attributes that were set
        public const int GARNEMEX_METHOD_PU_UPGRADE = GARNEMEX_SUBMETHOD.PU_UPGRADE;
        public const int GARNEMEX_METHOD_PU_ADD_PU_GROUP = GARNEMEX_SUBMETHOD.PU_ADDGROUP;
        public const int GARNEMEX_METHOD_PU_SET_PU_GROUP = GARNEMEX_SUBMETHOD.PU_MODGROUP;
        public const int GARNEMEX_METHOD_PU_DEL_PU_GROUP = GARNEMEX_SUBMETHOD.PU_DELGROUP;
        public const int GARNEMEX_METHOD_PU_SET_BWLIST = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_BWLIST_ADD; // its case adds the entries the answer carries
        public const int GARNEMEX_METHOD_CONF_CREATE = GARNEMEX_SUBMETHOD.CONF_CREATE;
        public const int GARNEMEX_METHOD_CMS_DELETE_CONF = GARNEMEX_SUBMETHOD.CONF_DELETE;
        public const int GARNEMEX_METHOD_CONF_START = GARNEMEX_SUBMETHOD.CONF_START;
        public const int GARNEMEX_METHOD_CONF_STOP = GARNEMEX_SUBMETHOD.CONF_STOP;
        public const int GARNEMEX_METHOD_CONF_ADD_PARTICIPATOR = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_ADD;
        public const int GARNEMEX_METHOD_CONF_DEL_PARTICIPATOR = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_REMOVE;
        public const int GARNEMEX_METHOD_CONF_MOD_PARTICIPATOR = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_MODIFY;
        public const int GARNEMEX_METHOD_CONF_SPEAK_START = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_INVITE_SPEAK;
        public const int GARNEMEX_METHOD_CONF_SPEAK_STOP = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_TERMINATE_SPEAK;
        public const int GARNEMEX_METHOD_CONF_JOIN_PARTICIPATOR = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_JOIN;
        public const int GARNEMEX_METHOD_CONF_EXIT = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_EXIT;
        public const int GARNEMEX_METHOD_CONF_RETURN = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_RETURN;
        public const int GARNEMEX_METHOD_CONF_GET_CONF_DETAIL = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_INFO;
        public const int GARNEMEX_METHOD_CONF_MOD_CONF_INFO = GARNEMEX_SUBMETHOD.CONF_BASEINFO;
        public const int GARNEMEX_METHOD_CONF_SET_PARTICIPATOR_VOLUME = GARNEMEX_SUBMETHOD.CONF_PARTICIPATOR_VOLUME;
        /// <summary>
        /// Also a literal, like the voice command above.
        /// </summary>
        public const int GARNEMEX_METHOD_CONF_SET_CMS_IFRAME = 0x00022613;
        // procControlResult's linkage cases: the first takes an added rule, the second a modified
        // one; the third, empty, is a query's method, which no control result carries.
        public const int GARNEMEX_METHOD_CMS_GET_DEVICE_LINKACTION_LIST = GARNEMEX_SUBMETHOD.LINKACTION_ADD;
        public const int GARNEMEX_METHOD_CMS_ADD_DEVICE_LINKACTION = GARNEMEX_SUBMETHOD.LINKACTION_SET;
        public const int GARNEMEX_METHOD_CMS_SET_DEVICE_LINKACTION = GARNEMEX_SUBMETHOD.LINKACTION_LIST;
        public const int GARNEMEX_METHOD_CMS_DELETE_DEVICE_LINKACTION = GARNEMEX_SUBMETHOD.LINKACTION_DEL;
        // procControlResult's region cases: the first takes an added region, the second a set one,
        // the third a deleted one; the empty fourth is a query's method.
        public const int GARNEMEX_METHOD_CMS_GET_IVS_REGION = GARNEMEX_SUBMETHOD.REGION_ADD;
        public const int GARNEMEX_METHOD_CMS_ADD_IVS_REGION = GARNEMEX_SUBMETHOD.REGION_SET;
        public const int GARNEMEX_METHOD_CMS_DEL_IVS_REGION = GARNEMEX_SUBMETHOD.REGION_DEL;
        public const int GARNEMEX_METHOD_CMS_SET_IVS_REGION_ON = GARNEMEX_SUBMETHOD.REGION_GET;
        /// <summary>
        /// A literal, unlike the region names before it.
        /// </summary>
        public const int GARNEMEX_METHOD_CMS_SET_IVS_REGION_OFF = 0x00022906;
        /// <summary>
        /// The four decoder queries have consecutive literal values, and the first is also
        /// reachable as GARNEMEX_METHOD.GARNEMEX_METHOD_DECCFG_DEVICE.
        /// </summary>
        public const int GARNEMEX_METHOD_DEC_GET_DEVINFO = 0x00011100;
        public const int GARNEMEX_METHOD_DEC_GET_OPTIONS = 0x00011101;
        public const int GARNEMEX_METHOD_DEC_GET_DEC_PARAM = 0x00011102;
        public const int GARNEMEX_METHOD_DEC_GET_DISP_PARAM = 0x00011103;
        /// <summary>
        /// The Nru and storage results borrow submethod values the same way.
        /// </summary>
        public const int GARNEMEX_METHOD_DEV_SET_NRU = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_INFO;
        public const int GARNEMEX_METHOD_NRU_ADD_SCHEDULE = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_SCHEDULE_SET;
        public const int GARNEMEX_METHOD_NRU_DELETE_SCHEDULE = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_NRU_SCHEDULE_DEL;
        public const int GARNEMEX_METHOD_NRU_SET_STORAGE_FORMAT = GARNEMEX_SUBMETHOD.PU_STORAGE_FORMAT;
        public const int GARNEMEX_METHOD_GET_REPORT = GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_SEARCH_LIST;

        /// <summary>Converts a media-direction bit set (GARNEMEX_MEDIADIR_*) to its flags.</summary>
        public static AVDirection GetAVDirection(int iMediaDir)
        {
            // Each flag tests one bit on its own, so any mix is possible: a value with only the
            // video-receive and audio-receive bits gives videoRecv and audioRecv true and the
            // other four false. Bits outside these six are ignored.
            AVDirection dir = new AVDirection();
            dir.videoSnd = (iMediaDir & GARNEMEX_MEDIADIR_VIDEOSEND) != 0;
            dir.videoRecv = (iMediaDir & GARNEMEX_MEDIADIR_VIDEORECV) != 0;
            dir.audioSnd = (iMediaDir & GARNEMEX_MEDIADIR_AUDIOSEND) != 0;
            dir.audioRecv = (iMediaDir & GARNEMEX_MEDIADIR_AUDIORECV) != 0;
            dir.dataSnd = (iMediaDir & GARNEMEX_MEDIADIR_DATASEND) != 0;
            dir.dataRecv = (iMediaDir & GARNEMEX_MEDIADIR_DATARECV) != 0;
            return dir;
        }

        /// <summary>
        /// Rebuilds the bit set and hands it to AVDirection.convertAVDir for the text form.
        /// </summary>
        public static string GetAVDirection(AVDirection dir)
        {
            return AVDirection.convertAVDir(GetAVDirectionInt(dir));
        }

        public static int GetAVDirectionInt(AVDirection dir)
        {
            // The inverse of GetAVDirection: the OR of the bits of the true flags, and 0 when all
            // six are false. A round trip through both keeps only the six known bits.
            return (dir.videoSnd ? GARNEMEX_MEDIADIR_VIDEOSEND : 0) | (dir.videoRecv ? GARNEMEX_MEDIADIR_VIDEORECV : 0)
                | (dir.audioSnd ? GARNEMEX_MEDIADIR_AUDIOSEND : 0) | (dir.audioRecv ? GARNEMEX_MEDIADIR_AUDIORECV : 0)
                | (dir.dataSnd ? GARNEMEX_MEDIADIR_DATASEND : 0) | (dir.dataRecv ? GARNEMEX_MEDIADIR_DATARECV : 0);
        }

        /// <summary>The file name of a local or remote path (either separator); maxLength &lt;= 0 keeps it whole.</summary>
        public static string ParsePathGetFileName(string path, int maxLength = -1)
        {
            // A null path gives an empty name rather than an exception.
            if (path == null)
            {
                return "";
            }
            // LastIndexOfAny gives -1 when there is no separator, so +1 starts at 0 and the whole
            // string is the name. "C:\rec/a.mp4" gives "a.mp4", "a.mp4" stays as it is, and a
            // trailing separator gives "".
            string name = path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
            // With maxLength 3, "a.mp4" becomes "a.m"; 0 or a negative value skips the cut.
            return (maxLength > 0 && name.Length > maxLength) ? name.Substring(0, maxLength) : name;
        }

        public static string ParsePathGetFileDir(string path)
        {
            if (path == null)
            {
                return "";
            }
            // Mirrors the name split: "C:\rec\a.mp4" gives "C:\rec", "a.mp4" gives "", and "/a"
            // also gives "", since a separator at index 0 leaves an empty prefix.
            int index = path.LastIndexOfAny(new char[] { '/', '\\' });
            return index < 0 ? "" : path.Substring(0, index);
        }

        /// <summary>Puts the file's MD5 before its extension: a.txt becomes a_MD5.txt.</summary>
        public static string FileAddMd5(string fileName, string md5)
        {
            // GetExtension takes only the part after the last dot, so "a.tar.gz" becomes
            // "a.tar_<md5>.gz", and a name with no extension just gets "_<md5>" appended. fileName
            // must not be null.
            string ext = Path.GetExtension(fileName);
            return fileName.Substring(0, fileName.Length - ext.Length) + "_" + md5 + ext;
        }

        public static string CreateId()
        {
            // "N" gives 32 lowercase hex digits with no hyphens or braces, and each call makes a
            // new value.
            return Guid.NewGuid().ToString("N");
        }
    }
}
