/*
 * Declares the contract of a server session: read-only connection details, the logged-in user, the
 * PU manager and a listener set, plus operations that each take a GARNEMEXPlugInformation and
 * report through a ResultValue. Several calls hand back ids or handles through out parameters, and
 * later calls take those values back in.
 */
using System;

namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// Login session to one server; calls needing a plug-in context take its GARNEMEXPlugInformation,
    /// and each returns a ResultValue rather than throwing.
    /// </summary>
    public interface IBVCUSession : IBVCUBase
    {
        IBVCUPuManage PuManage { get; }

		/// <summary>
		/// Handle is an IntPtr, so it refers to an unmanaged object rather than a .NET reference.
		/// </summary>
		IntPtr Handle { get; }

		string ServerIP { get; }

		int Port { get; }

		string Name { get; }

		string LoginUser { get; }

		IBVCUUserInfo LoginUserInfo { get; }

		spPlugInterrelate_Cmd.GARNEMEXOnLineStatus OnLine { get; }

		spPlugInterrelate_Event.GARNEMEXSessionListenerManage EventListener { get; }

		spPlugInterrelate_Cmd.ResultValue GetPuList(GARNEMEXPlugInformation info);

		/// <summary>
		/// Paged search in which page and pageSize select the slice, while iOnlineStatus, idOrName
		/// and groupId narrow the result; the status filter is a plain int, not a
		/// GARNEMEXOnLineStatus.
		/// </summary>
		spPlugInterrelate_Cmd.ResultValue SearchPuList(GARNEMEXPlugInformation info, int iOnlineStatus, string idOrName, string groupId, int page, int pageSize);

		spPlugInterrelate_Cmd.ResultValue Search_FileFilter(GARNEMEXPlugInformation plugInfo, string targetId, Search_SearchInfo searchInfo, Search_Search_FileFilter fileFilter);

		/// <summary>
		/// transferId is written here and is the key that FileTransferClose and FileTransferInfo
		/// take for the same transfer, so those calls need a value from an earlier open.
		/// </summary>
		spPlugInterrelate_Cmd.ResultValue FileTransferOpen(out long transferId, GARNEMEXPlugInformation plugInfo, File_TransferParam fileTransferParam);

		spPlugInterrelate_Cmd.ResultValue FileTransferClose(long transferId, GARNEMEXPlugInformation plugInfo);

		spPlugInterrelate_Cmd.ResultValue FileTransferInfo(long transferId, GARNEMEXPlugInformation plugInfo, out ManagedLayer.Layer_GARNEMEX_File_TransferInfo info);

		/// <summary>
		/// The hDialog returned here is the handle later passed to GARNEMEX_Dialog_Close and
		/// GARNEMEX_GetDialogInfo.
		/// </summary>
		spPlugInterrelate_Cmd.ResultValue GARNEMEX_Dialog_Open(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open param, out ManagedLayer.Layer_LCMT_GARNEMEX_HDialog hDialog);

		spPlugInterrelate_Cmd.ResultValue GARNEMEX_Dialog_Close(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_HDialog hDialog);

        spPlugInterrelate_Cmd.ResultValue GARNEMEX_Dialog_Update(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Update param);

        spPlugInterrelate_Cmd.ResultValue GARNEMEX_GetDialogInfo(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_HDialog param, out ManagedLayer.Layer_GARNEMEX_DialogInfo dialogInfo);

        spPlugInterrelate_Cmd.ResultValue GARNEMEX_Dialog_Control(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Control param);

		spPlugInterrelate_Cmd.ResultValue GARNEMEX_Dialog_Snapshot(GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Snapshot param);

		/// <summary>
		/// Generic request path in which method and subMethod select the operation and data carries
		/// its raw payload bytes.
		/// </summary>
		spPlugInterrelate_Cmd.ResultValue SendRequest(GARNEMEXPlugInformation info, int method, int subMethod, byte[] data);

		spPlugInterrelate_Cmd.ResultValue GetNruList(GARNEMEXPlugInformation info);

		spPlugInterrelate_Cmd.ResultValue GetUserGroupList(GARNEMEXPlugInformation info);

		spPlugInterrelate_Cmd.ResultValue GetUserList(GARNEMEXPlugInformation info);

        /// <summary>
        /// hMapHandle comes back as an IntPtr out parameter, so the caller receives a handle rather
        /// than a managed object.
        /// </summary>
        spPlugInterrelate_Cmd.ResultValue InitializeBVMap(GARNEMEXPlugInformation info, out IntPtr hMapHandle);
    }
}
