/*
 * Binds the ManagedLayer.dll calls that hand managed delegates to the native side, where each is
 * turned into a cdecl function pointer. The native side receives only that pointer, and it stays
 * valid only while the delegate object is reachable. The caller must therefore keep every delegate
 * it passes in a field for as long as callbacks may arrive; a delegate created inline at the call
 * can be collected, and a later callback would then run through a dead pointer. Handles the native
 * side creates (transfer, FTP session, CU session, dialog) come back through the ref IntPtr
 * arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    // The ManagedLayer.dll entry points that take the callers' callback delegates (declared in
    // SessionEventHandler, SndCmdEventHandler, DialogManager, CuDialogEventHandler and
    // CuFtpEventHandler); the rest are in BVSDKAdapter.ManagedLayer.cs.
    public partial class BVSDKAdapter
    {
        /// <summary>
        /// Downloads fileName into the directory localDir over an FTP session handle from
        /// BVFtpLogin. The new transfer's handle is written into hTransfer, and progress is
        /// reported to OnTransferEvent.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpDownload(IntPtr sdkHandle, ref IntPtr hTransfer, IntPtr ftpHandle, byte[] fileName, byte[] localDir, CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent OnTransferEvent);

        /// <summary>
        /// Takes a full local file name instead of a directory, plus pUserData, an opaque pointer
        /// the caller chooses. The transfer event delegate has the same type as in the first
        /// version.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpDownloadV2(IntPtr sdkHandle, ref IntPtr transferHandle, IntPtr ftpSession, byte[] szFileName, byte[] localFileName, CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent OnTransCFtpCallEvent, IntPtr pUserdata);

        /// <summary>
        /// ftpParam is passed by reference, so the struct goes in as a pointer. The session handle
        /// lands in ftpSessionHandle, and session events and command replies go to the two
        /// delegates.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpLogin(IntPtr sdkHandle, ref IntPtr ftpSessionHandle, ref GARNEMEX_FTP_ServerParam ftpParam, CuFtpEventHandler.GARNEMEX_FTP_OnEvent ftp_OnEvent, CuFtpEventHandler.GARNEMEX_FTP_OnCmd ftp_OnCmd);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpUpload(IntPtr sdkHandle, ref IntPtr hTransfer, IntPtr hFtpSession, byte[] szRemoteFileName, byte[] localFileName, CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent OnTransferEvent);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVFtpUploadV2(IntPtr sdkHandle, ref IntPtr transferSession, IntPtr ftpSession, byte[] remoteFileName, byte[] localFileName, CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent _GARNEMEX_FTP_OnTransferEvent, IntPtr pUserData);

        /// <summary>
        /// The handle written into session is the one that every session-based call in the other
        /// declarations takes. Server events and commands arrive at the two delegates.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuLogin(IntPtr sdkHandle, ref IntPtr session, ref GARNEMEX_ServerParam login_info, SessionEventHandler.GARNEMEX_Server_OnEvent server_OnEvent, SessionEventHandler.GARNEMEX_Cu_OnCommand cu_OnCommand);

        /// <summary>
        /// These registrations take only sdkHandle and no session, so each handler applies to the
        /// whole SDK instance. Control results and query results share the
        /// GARNEMEX_Cmd_ControlResult delegate type.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetOnResponseCallBack(IntPtr sdkHandle, SndCmdEventHandler.GARNEMEX_OnResponseProtobuf onResponseResult);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuControlResultProcFunc(IntPtr sdkHandle, SndCmdEventHandler.GARNEMEX_Cmd_ControlResult onControlResult);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetPuQueryResultProcFunc(IntPtr sdkHandle, SndCmdEventHandler.GARNEMEX_Cmd_ControlResult onQueryResult);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuSetServerOntify(IntPtr sdkHandle, SessionEventHandler.GARNEMEX_Server_Notify server_onNotify);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_OpenDialog(IntPtr sdkHandle, ref IntPtr m_hDialog, IntPtr m_ptDialogParam, IntPtr m_ptDialogCtrlParam, DialogManager.GARNEMEX_Dialog_OnDialogEventV2 dialog_OnDialogEvent, DialogManager.GARNEMEX_Dialog_OnStorageEventV2 dialog_OnStorageEvent);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_PlayRemoteRecord(IntPtr sdkHandle, ref IntPtr hDialog, IntPtr session, byte[] Nru, byte[] file, IntPtr hWnd, int offsetTime, int fileByteType, int multiFileType, int iDataDialogType, CuDialogEventHandler.GARNEMEX_Dialog_OnDialogEvent onDlgEvent, CuDialogEventHandler.GARNEMEX_Dialog_OnRenderEvent onRenderEvent);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_SetAfterRender(IntPtr sdkHandle, DialogManager.GARNEMEX_Dialog_afterRender dialog_AfterRender);
    }
}
