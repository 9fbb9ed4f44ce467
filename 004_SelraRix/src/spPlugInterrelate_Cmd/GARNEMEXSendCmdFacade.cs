/*
 * Turns caller commands for the GARNEMEX platform into calls on BVSDKAdapter's ManagedLayer
 * functions, using the SDK handle kept in the GlobalParam singleton. Some methods call a typed SDK
 * function directly, such as lists, reboot, device info, alert input and PTZ, and return its
 * status code. Others build a protobuf LayerRequest and send it through ManagedLayer_CuSendRequest
 * with a 1024-byte unmanaged reply buffer, and a few of these parse the reply into an out value.
 * Dialog and FTP work is handed to GlobalParam's garnemexDialog and cuFtp objects. Handles that
 * come back from open calls, such as transferId, hDialog and dialogHandle, are what the later
 * close, update and info calls take, and the class itself declares no fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelraRix;
using System.Runtime.InteropServices;
using spPlugInterrelate_Entity;
using System.Windows.Forms;
using ManagedLayer;
using SpProtoBuf;

namespace spPlugInterrelate_Cmd
{
    /// <summary>
    /// 实现发送:GARNEMEX 全部命令
    /// </summary>
    public class GARNEMEXSendCmdFacade : IBVCUSendCmdFacade
    {
       
        /// <summary>
        /// Fetches the SDK's session information for sessionHandle into an out struct. It returns
        /// the SDK status unchanged, or GARNEMEX_RESULT_E_FAILED when plugInfo or the singleton is
        /// null.
        /// </summary>
        public ResultValue SendCmd_SessionInfo_Get(IntPtr sessionHandle, out SelraRix.GARNEMEX_SessionInfo sessionInfo, GARNEMEXPlugInformation plugInfo)
        {
            // The out parameter is assigned before any early return, as C# requires. On a failure
            // path the caller therefore receives a default-constructed GARNEMEX_SessionInfo.
            SelraRix.GARNEMEX_SessionInfo structInfo = new SelraRix.GARNEMEX_SessionInfo();
            sessionInfo = structInfo;
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // A null singleton fails here with E_FAILED, so no SDK call is made without a global
            // SDK handle.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // The SDK fills structInfo through the ref argument. Its integer result is cast
            // straight to ResultValue, so SDK status codes pass through unchanged.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetSessionInfo(GlobalParam.garnemexSdkHandle, sessionHandle, ref structInfo);
            // Assigned a second time so the caller sees what the SDK wrote into structInfo, not
            // the blank value set before the checks.
            sessionInfo = structInfo;
            return ret;
        }

        /// <summary>
        /// 设备列表
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_PuList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo)
        {
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GlobalParam garnemexGlobal = GlobalParam.GetInstance();
            if (garnemexGlobal == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // No list comes back here; only the status of the call is returned. The int passed
            // last is plugInfo.ID.GetHashCode(), so two plugins with equal IDs pass the same
            // value.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetPuList(garnemexGlobal.garnemexSdkHandle, sessionHandle, plugInfo.ID.GetHashCode());
            return ret;
        }

        /// <summary>
        /// 搜索列表
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_PuList_Search(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, int iOnlineStatus, string idOrName, string groupId, int page, int pageSize)
        {
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GlobalParam garnemexGlobal = GlobalParam.GetInstance();
            if (garnemexGlobal == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // A null idOrName or groupId makes Encoding.UTF8.GetBytes throw ArgumentNullException
            // before any SDK call. An empty string gives a zero-length array, and no terminating
            // zero byte is added.
            byte[] szkeyConditions = Encoding.UTF8.GetBytes(idOrName);
            byte[] szGroupID = Encoding.UTF8.GetBytes(groupId);
            // The online-status filter, page number and page size go to the SDK exactly as the
            // caller gave them. As with the plain list call, only the status code is returned.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuSearchPuList(garnemexGlobal.garnemexSdkHandle, sessionHandle, plugInfo.ID.GetHashCode(), iOnlineStatus, szkeyConditions, szGroupID, page, pageSize);
            return ret;
        }

        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Request(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, int method, int subMethod, byte[] data)
        {
            // Generic request path: the caller supplies the method, the sub-method and a payload
            // that is already serialized. The payload is wrapped in a LayerRequest together with
            // the session handle.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            // Both widths of the session handle are sent. On a 32-bit process both fields
            // carry the same value. On a 64-bit process session32 keeps only the low 32 bits
            // of the handle.
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = method;
            request.submethod = subMethod;
            request.Payload = data;
            // The whole LayerRequest is serialized with protobuf into reqData. The caller's
            // payload is nested inside it as a bytes field.
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            // nRetDataLen goes in as the capacity of the unmanaged reply buffer, 1024 bytes, and
            // the SDK may change it through the ref argument. This method reads nothing from the
            // reply.
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
			// The custom-type argument is the literal 0 here, while the Custom-method requests
			// below pass request.customType.
			int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, method, subMethod, 0, reqData, reqData.Length, pRetData, ref nRetDataLen);
			// Freed only after the call returns, because the SDK may write into the buffer during
			// the call.
			Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 录像检索
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Request_Search_FileFilter(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, string targetID, int targetIndex, GARNEMEX.Search.SearchInfo searchInfo, GARNEMEX.Search.Search_FileFilter fileFilter)
        {
            // Sends a recording search as the Database method with the Search sub-method. Any
            // results are not read here; only the status is returned.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Database;
            request.submethod = (int)GARNEMEX.Database.Subdir.Search;
            // Target ID and index are set on the outer request, not in the search body.
            request.szTargetID = targetID;
            request.iTargetIndex = targetIndex;
            // 构建请求体
            GARNEMEX.Search.Search_Request RequestBody = new GARNEMEX.Search.Search_Request();
            RequestBody.stSearchInfo = searchInfo;
            RequestBody.stFileFilter = fileFilter;
            request.Payload = SpProtoBuf.Help.SerializeToArray(RequestBody);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            // customType is never set in this method, so whatever default LayerRequest gives it is
            // cast to int and sent.
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 打开传输句柄（文件下载，文件查询）
        /// </summary>
        public ResultValue SendCmd_Request_FileTransferOpen(out long transferId, IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_GARNEMEX_File_TransferParam fileTransferParam)
        {
            // -1 stands for "no transfer opened" and is left in place on every failure path.
            transferId = -1;
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            // Custom requests use sub-method 0. The operation is chosen by customType, not by
            // method or sub-method.
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            // The customType picks the transfer-open handler. The payload must be a serialized
            // Layer_GARNEMEX_File_TransferParam for this type.
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_BVFileTransferOpen;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(fileTransferParam);
            // The outer request, carrying the serialized transfer parameters as Payload, becomes
            // the bytes sent to the SDK.
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            // The reply is parsed only when the SDK returns 0 and reports a non-empty reply. Any
            // other result leaves transferId at -1.
            if (ret == 0 && nRetDataLen > 0)
            {
                // Exactly nRetDataLen bytes, the length the SDK reported back through the ref
                // argument, are copied out of the 1024-byte block into a managed array.
                byte[] reqResult = new byte[nRetDataLen];
                System.Runtime.InteropServices.Marshal.Copy(pRetData, reqResult, 0, nRetDataLen);
                ManagedLayer.LayerRequestResponse requestRsp = SpProtoBuf.Help.ParseFromArray<ManagedLayer.LayerRequestResponse>(reqResult);
                // Each level is checked because the parse can return null and protobuf
                // sub-messages may be absent from the reply.
                if (requestRsp != null && requestRsp.payload != null && requestRsp.payload.BVFileTransferOpen != null)
                {
                    // hTransfer is the transfer handle that identifies this transfer in the close
                    // and info requests.
                    transferId = requestRsp.payload.BVFileTransferOpen.hTransfer;
                }
                else
                {
                    // In this case ret can still be 0 while transferId stays -1, so callers need
                    // to check transferId as well as the return value.
                    System.Console.WriteLine("c# parse response fail");
                }
            }
            // The unmanaged buffer is freed only after the copy above, since Marshal.Copy reads
            // from it.
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 关闭文件传输
        /// </summary>
        public ResultValue SendCmd_Request_FileTransferClose(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_BVFileTransferHand param)
        {
            // Closes a transfer by sending param, serialized, as the payload of
            // LCMT_BVFileTransferClose. The reply buffer is not read, so only ret reports the
            // outcome.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_BVFileTransferClose;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            // Same transport call as the other Custom requests. The SDK sees the custom type both
            // as an argument and inside the serialized request.
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

		/// <summary>
		/// 发送协议一：获取文件传输句柄信息
		/// </summary>
		public ResultValue SendCmd_Request_FileTransferGetInfo(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_BVFileTransferHand param, out Layer_GARNEMEX_File_TransferInfo info)
		{
			// info stays null unless a reply parses. It can also be null after a successful parse,
			// because the payload's BVFileTransferInfo is assigned without a null check.
			info = null;
			SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
			// 构建请求
			ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
			request.session32 = unchecked((int)sessionHandle.ToInt64());
			request.session64 = sessionHandle.ToInt64();
			request.method = (int)GARNEMEX.MethodType.Custom;
			request.submethod = 0;
			request.customType = ManagedLayer.LayerCustomMethodType.LCMT_BVFileTransferGetInfo;
			// 构建请求体
			request.Payload = SpProtoBuf.Help.SerializeToArray(param);
			byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
			int nRetDataLen = 1024;
			IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
			// Queries the state of the transfer named in param. A reply longer than zero bytes is
			// needed before anything is parsed.
			int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
			if (ret == 0 && nRetDataLen > 0)
			{
				byte[] reqResult = new byte[nRetDataLen];
				// Copies the reported reply length out of the unmanaged buffer before it is freed
				// below.
				System.Runtime.InteropServices.Marshal.Copy(pRetData, reqResult, 0, nRetDataLen);
				ManagedLayer.LayerRequestResponse requestRsp = SpProtoBuf.Help.ParseFromArray<ManagedLayer.LayerRequestResponse>(reqResult);
				if (requestRsp != null && requestRsp.payload != null)
				{
					// BVFileTransferInfo is assigned directly, so a payload without that field
					// yields a null info even when ret is 0.
					info = requestRsp.payload.BVFileTransferInfo;
				}
			}
			Marshal.FreeHGlobal(pRetData);
			return (ResultValue)ret;
		}

        /// <summary>
        /// 请求打开：GARNEMEX 对话
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_Dialog_Open(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Open param, out Layer_LCMT_GARNEMEX_HDialog hDialog)
        {
            // hDialog is null on failure. On success it carries the handle type that Dialog_Close
            // and GetDialogInfo take as their parameter.
            hDialog = null;
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_Dialog_Open;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            // Opens the dialog described by param through the LCMT_GARNEMEX_Dialog_Open custom
            // type.
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            if (ret == 0 && nRetDataLen > 0)
            {
                byte[] reqResult = new byte[nRetDataLen];
                System.Runtime.InteropServices.Marshal.Copy(pRetData, reqResult, 0, nRetDataLen);
                ManagedLayer.LayerRequestResponse requestRsp = SpProtoBuf.Help.ParseFromArray<ManagedLayer.LayerRequestResponse>(reqResult);
                if (requestRsp != null && requestRsp.payload != null)
                {
                    // hDialog is assigned from the payload without a null check, so a reply
                    // without it gives a null handle with a zero return code.
                    hDialog = requestRsp.payload.hDialog;
                }
            }
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 请求关闭：GARNEMEX 对话
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_Dialog_Close(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_HDialog param)
        {
            // Closes the dialog named by param, which has the same HDialog type that Dialog_Open
            // returns. Only the SDK status comes back.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_Dialog_Close;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 请求更新：GARNEMEX 对话
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_Dialog_Update(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Update param)
        {
            // Sends an update for an open dialog as LCMT_GARNEMEX_Dialog_Update. The reply is
            // discarded and only the status is returned.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_Dialog_Update;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 查询：GARNEMEX 对话信息
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_GetDialogInfo(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_HDialog param, out ManagedLayer.Layer_GARNEMEX_DialogInfo dialogInfo)
        {
            // dialogInfo stays null unless the SDK returns 0 with a non-empty reply that parses
            // and has a payload.
            dialogInfo = null;
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_GetDialogInfo;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            if (ret == 0 && nRetDataLen > 0)
            {
                byte[] reqResult = new byte[nRetDataLen];
                System.Runtime.InteropServices.Marshal.Copy(pRetData, reqResult, 0, nRetDataLen);
                ManagedLayer.LayerRequestResponse requestRsp = SpProtoBuf.Help.ParseFromArray<ManagedLayer.LayerRequestResponse>(reqResult);
                if (requestRsp != null && requestRsp.payload != null)
                {
                    // dialogInfo is assigned straight from the payload, so an absent field also
                    // leaves it null.
                    dialogInfo = requestRsp.payload.dialogInfo;
                }
            }
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 请求控制：GARNEMEX 对话
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_Dialog_Control(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Control param)
        {
            // Sends a control command for a dialog as LCMT_GARNEMEX_Dialog_Control. The reply
            // buffer is allocated and freed without being read.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_Dialog_Control;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        /// <summary>
        /// 请求抓图：GARNEMEX 对话
        /// </summary>
        public ResultValue SendCmd_Request_GARNEMEX_Dialog_Snapshot(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_Snapshot param)
        {
            // Requests a snapshot from a dialog as LCMT_GARNEMEX_Dialog_Snapshot. As with control,
            // only the status code is returned.
            SelraRix.GlobalParam garnemexGlobal = SelraRix.GlobalParam.GetInstance();
            // 构建请求
            ManagedLayer.LayerRequest request = new ManagedLayer.LayerRequest();
            request.session32 = unchecked((int)sessionHandle.ToInt64());
            request.session64 = sessionHandle.ToInt64();
            request.method = (int)GARNEMEX.MethodType.Custom;
            request.submethod = 0;
            request.customType = ManagedLayer.LayerCustomMethodType.LCMT_GARNEMEX_Dialog_Snapshot;
            // 构建请求体
            request.Payload = SpProtoBuf.Help.SerializeToArray(param);
            byte[] reqData = SpProtoBuf.Help.SerializeToArray(request);
            int nRetDataLen = 1024;
            IntPtr pRetData = Marshal.AllocHGlobal(nRetDataLen);
            int ret = BVSDKAdapter.ManagedLayer_CuSendRequest(garnemexGlobal.garnemexSdkHandle, request.method, request.submethod, (int)request.customType, reqData, reqData.Length, pRetData, ref nRetDataLen);
            Marshal.FreeHGlobal(pRetData);
            return (ResultValue)ret;
        }

        #region 设备控制

        /// <summary>
        /// 发送:GARNEMEX 重启设备命令
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_Pu_Reboot(IntPtr sessionHandle, string puID, GARNEMEXPlugInformation plugInfo)
        {
            // Unlike the list calls, reboot checks only the singleton and then encodes puID as
            // UTF-8. A null puID throws ArgumentNullException from GetBytes.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuRebootPu(GlobalParam.garnemexSdkHandle, sessionHandle, System.Text.Encoding.UTF8.GetBytes(puID));
            return ret;
        }

        /// <summary>
        /// 发送:GARNEMEX 获取某设备所有通道的基本信息命令
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_PuDeviceInfo_Get(IntPtr sessionHandle, string puId, GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // plugInfo is dereferenced here without a null check, so a null plugInfo throws
            // instead of returning GARNEMEX_RESULT_E_FAILED.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetPuDeviceInfo(GlobalParam.garnemexSdkHandle,
                sessionHandle, System.Text.Encoding.UTF8.GetBytes(puId), plugInfo.ID.GetHashCode()
                );
            return ret;
        }

        #endregion

        #region 打开关闭后台

        /// <summary>
        /// 发送:GARNEMEX 打开关闭设备GPS对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_GpsDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId, int  gpsChannelNumber, GARNEMEXPlugInformation plugInfo)
        {
            // dialogHandle is passed by ref so the dialog layer can write the new handle back to
            // the caller. The same handle value is later given to SendCmd_GpsDialog_Close.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return GlobalParam.garnemexDialog.GARNEMEXOpenGpsDialog(ref dialogHandle, GlobalParam.garnemexSdkHandle, sessionHandle, puId, gpsChannelNumber);
        }

        /// <summary>
        /// 发送:GARNEMEX 关闭设备GPS对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_GpsDialog_Close(IntPtr gpsDialogHandle)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // Closes the GPS dialog through the same garnemexDialog object that opened it, using
            // the global SDK handle.
            return GlobalParam.garnemexDialog.GARNEMEXCloseGpsDialog(GlobalParam.garnemexSdkHandle, gpsDialogHandle);
        }

        /// <summary>
        /// 发送:GARNEMEX 打开设备TSP对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_TspDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId, int tspChannelNumber, GARNEMEXPlugInformation plugInfo, bool readEnable, bool writeEnable)
        {
            // Opens a transparent-channel dialog. readEnable and writeEnable are passed through to
            // the dialog layer, and the new handle comes back through dialogHandle.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return GlobalParam.garnemexDialog.GARNEMEXOpenTspDialog(ref dialogHandle, GlobalParam.garnemexSdkHandle, sessionHandle, puId, tspChannelNumber, readEnable, writeEnable);
        }

        /// <summary>
        /// 发送:GARNEMEX 写入透明通道数据
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_TspDialog_Write(IntPtr tspDialogHandle, byte[] data, GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // Writes the raw bytes to the transparent channel identified by tspDialogHandle. The
            // status comes from the dialog layer.
            return GlobalParam.garnemexDialog.GARNEMEXWriteTspDialog(GlobalParam.garnemexSdkHandle, tspDialogHandle, data);
        }

        /// <summary>
        /// 发送:GARNEMEX 关闭设备TSP对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_TspDialog_Close(IntPtr tspDialogHandle)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return GlobalParam.garnemexDialog.GARNEMEXCloseGpsDialog(GlobalParam.garnemexSdkHandle, tspDialogHandle);
        }

        /// <summary>
        /// 发送:GARNEMEX 打开音视频对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_AudioVideoDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId, int channelNumber, IntPtr browControlHandle, SelraRix.GARNEMEX_Rect browRect, int volume, bool isTransVideo, GARNEMEXPlugInformation plugInfo)
        {
            // Builds the network tuning for an audio and video dialog from GlobalParam.config,
            // then opens the dialog in the given window control.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            // The delay and smoothing values are copied from config without any change.
            SelraRix.GARNEMEX_DialogControlParam_Network dialogControlParam_Network
                = new SelraRix.GARNEMEX_DialogControlParam_Network();
            dialogControlParam_Network.iDelayMax = GlobalParam.config.DialogMaxDelay;
            dialogControlParam_Network.iDelayMin = GlobalParam.config.DialogMinDelay;
            dialogControlParam_Network.iDelayVsSmooth = GlobalParam.config.DialogSmoothVsDelay;
            // The config holds the timeout in seconds and the SDK field takes milliseconds. For
            // example, ServerTimeoutSec = 30 gives iTimeOut = 30 * 1000 = 30000.
            dialogControlParam_Network.iTimeOut = GlobalParam.config.ServerTimeoutSec * 1000;
            // browRect and the network parameters are passed by ref. The new dialog handle comes
            // back through dialogHandle, and its value is what SendCmd_AudioVideoDialog_Close and
            // the resize call take.
            return GlobalParam.garnemexDialog.OpenAudioVideoDialog(ref dialogHandle, sessionHandle, puId, channelNumber,
                browControlHandle, ref browRect, volume, true,
                ref dialogControlParam_Network);

        }

        /// <summary>
        /// 发送:GARNEMEX 关闭音视频对话
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_AudioVideoDialog_Close(IntPtr dialogHandle, GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            // Closes the dialog with ManagedLayer_CuCloseDialog directly, not through
            // garnemexDialog.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuCloseDialog(GlobalParam.garnemexSdkHandle, dialogHandle);
            return ret;
        }

        /// <summary>
        /// 发送:GARNEMEX 调整音视频窗口显示大小命令
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_AudioVideoPlayWindow_Resize(IntPtr sessionHandle, IntPtr dialogHandle, Control playControl, GARNEMEXPlugInformation plugInfo)
        {
            // The rectangle is given in the control's own coordinates, with its origin at 0,0. A
            // 640 by 480 control gives left 0, top 0, right 640 and bottom 480.
            SelraRix.GARNEMEX_Rect rect = new SelraRix.GARNEMEX_Rect();
            rect.top = 0;
            rect.left = 0;
            rect.bottom = playControl.Height;
            rect.right = playControl.Width;
            // No singleton or SDK handle is used; the session handle is the first argument.
            // Reading playControl.Handle creates the control's window handle if it does not exist
            // yet.
            return (ResultValue)BVSDKAdapter.ManagedLayer_CuChangeWindow(sessionHandle, dialogHandle, playControl.Handle, ref rect);
        }
        #endregion      

        /// <summary>
        /// 发送:GARNEMEX 获取告警输入
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_AlertIn_Get(IntPtr sessionHandle, string puID, int alertDevIndex, GARNEMEXPlugInformation plugInfo)
        {
            // Requests the alert-input state of one device by puID and alertDevIndex.
            // plugInfo.ID.GetHashCode() is passed as the caller's int.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetPuAlertIn(GlobalParam.garnemexSdkHandle, sessionHandle,
                System.Text.Encoding.UTF8.GetBytes(puID), alertDevIndex, plugInfo.ID.GetHashCode());
            return ret;
        }

        /// <summary>
        /// 发送:GARNEMEX 邻域设备列表
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_NruList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            // Besides the singleton, a zero SDK handle is also refused here, so the SDK is never
            // called with IntPtr.Zero.
            if (GlobalParam == null || GlobalParam.garnemexSdkHandle == IntPtr.Zero)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // Only the send status is returned. No list is read in this method.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_NruGetList(GlobalParam.garnemexSdkHandle, sessionHandle,
                plugInfo.ID.GetHashCode());
            return ret;
        }

        #region FTP前台

        /// <summary>
        ///发送: 请求登录FTP
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_Login(ref IntPtr ftpSessionHandle, IntPtr sessionHandle, string ftpID, GARNEMEXPlugInformation plugInfo)
        {
            // Both the singleton and its cuFtp object must exist. Either one being null returns
            // E_FAILED without any FTP call.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null || GlobalParam.cuFtp == null)
            {
                //插件接口未初始化
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // The FTP object writes the new FTP session handle back through ftpSessionHandle.
            return GlobalParam.cuFtp.LoginFtp(ref ftpSessionHandle, sessionHandle, ftpID, plugInfo);
        }

        /// <summary>
        ///发送: 退出登录FTP
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_LoginOut(IntPtr ftpSessionHandle, GARNEMEXPlugInformation plugInfo)
        {
            // Logout returns E_FAILED on every call without reaching the SDK or cuFtp.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        /// 这是Ftp 查询录像文件  此接口已废弃 (停止维护)调用 BVSDKAdapter.Managed_GARNEMEX_Request 查询录像文件
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="puID"></param>
        /// <param name="channelID"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="fileType"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_SearchRecord(IntPtr ftpSessionHandle, string puID, int channelID, GARNEMEXDateTime begin, GARNEMEXDateTime end, StorageFileType fileType, GARNEMEXPlugInformation plugInfo)
        {
            // Returns E_FAILED for any input. Recording searches go through
            // SendCmd_Request_Search_FileFilter instead.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        ///发送: 请求下载文件
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="transferHandel"></param>
        /// <param name="ftpFileName"></param>
        /// <param name="localFileName"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_Download(ref IntPtr transferHandel, IntPtr ftpSessionHandle, string ftpFileName, string localFileName, GARNEMEXPlugInformation plugInfo)
        {
            // Download returns E_FAILED on every call and leaves transferHandel unchanged.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        ///发送: 请求上传文件
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="transferHandle"></param>
        /// <param name="ftpFileName"></param>
        /// <param name="localFileName"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_Upload(ref IntPtr transferHandle, IntPtr ftpSessionHandle, string ftpFileName, string localFileName, GARNEMEXPlugInformation plugInfo)
        {
            // Upload returns E_FAILED on every call and leaves transferHandle unchanged.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        ///发送: 请求FTP创建文件夹
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="dirName"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_MkDir(IntPtr ftpSessionHandle, string dirName, GARNEMEXPlugInformation plugInfo)
        {
            // Directory creation returns E_FAILED without any call.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        ///发送: 请求FTP进入文件夹
        /// </summary>
        /// <param name="ftpSessionHandle"></param>
        /// <param name="dirName"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_CD(IntPtr ftpSessionHandle, string dirName, GARNEMEXPlugInformation plugInfo)
        {
            // Changing directory returns E_FAILED without any call.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        ///发送: 关闭FTP传输通道
        /// </summary>
        /// <param name="transferHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_Ftp_CloseTrans(IntPtr transferHandle, GARNEMEXPlugInformation plugInfo)
        {
            // Closing an FTP transfer returns E_FAILED without any call.
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        #endregion

        #region GARNEMEX 基础调用

        /// <summary>
        /// 发送原始命令
        /// </summary>
        public ResultValue SendCmd_Original(IntPtr sessionHandle, IntPtr commandHandle)
        {
            // Passes an unmanaged command block straight to ManagedLayer_SendCmd. The only check
            // is on the singleton.
            GlobalParam GlobalParam = GlobalParam.GetInstance();
            if (GlobalParam == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // commandHandle must point to a fully marshalled GARNEMEX_Command, as built by
            // SendCmd_SendCmd.
            return (ResultValue)BVSDKAdapter.ManagedLayer_SendCmd(GlobalParam.garnemexSdkHandle, sessionHandle, commandHandle);
        }

        /// <summary>
        /// Builds a GARNEMEX_Command from cmd, marshals it into unmanaged memory, sends it with
        /// SendCmd_Original and then releases the memory. Its result is the status from the send.
        /// </summary>
        public ResultValue SendCmd_SendCmd(IntPtr sessionHandle, GARNEMEXOnCmdEntityCmd cmd)
        {
            // The block is sized to the marshalled size of GARNEMEX_Command, which is the same
            // value written into iSize below.
            IntPtr pCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_Command)));
            SelraRix.GARNEMEX_Command command = new SelraRix.GARNEMEX_Command();
            command.iMethod = (int)(cmd.MainMethod);
            command.iSubMethod = (int)(cmd.SubMethod);
            
            // Target index, timeout and target ID are copied from cmd unchanged.
            command.iTargetIndex = cmd.TargetIndex;
            command.iTimeOut = cmd.TimeOut;
            command.szTargetID = cmd.TargetID;
            // iReserved gets a two-element array before marshalling.
            command.iReserved = new int[2];
            // iSize tells the receiver how large the marshalled structure is. It must match the
            // size allocated above.
            command.iSize = Marshal.SizeOf(typeof(SelraRix.GARNEMEX_Command));

            // Fills stMsgContent in place according to the sub-method.
            GetMsgContent(ref command.stMsgContent, cmd.MsgContent, cmd.SubMethod);
            // Writes the managed command into the unmanaged block, including any memory the
            // marshaller allocates for fields such as szTargetID.
            Marshal.StructureToPtr(command, pCommand, true);
            // The block must stay allocated for the whole send, so it is released only after this
            // call returns.
            ResultValue ret = SendCmd_Original(sessionHandle, pCommand);
            // DestroyStructure frees memory the marshaller allocated for the command's fields
            // while the block is still valid. FreeHGlobal then releases the block itself, so the
            // order cannot be swapped.
            Marshal.DestroyStructure(pCommand, typeof(SelraRix.GARNEMEX_Command));
            Marshal.FreeHGlobal(pCommand);
            return ret;
        }
        /// <summary>
        /// Sets the message content of a command according to its sub-method. Sub-methods without a
        /// case leave the content as the command's constructor left it.
        /// </summary>
        private void GetMsgContent(ref SelraRix.GARNEMEX_CmdMsgContent cmdMsgContent, IList<object> dataList, GARNEMEXCmdSubMethod subMethod)
        {
            switch (subMethod)
            {
                // A PU list request carries no data: no next link, a count of zero and a null data
                // pointer.
                case GARNEMEXCmdSubMethod.GARNEMEX_SUBMETHOD_PU_LIST:
                    cmdMsgContent.pNext = IntPtr.Zero;
                    cmdMsgContent.iDataCount = 0;
                    cmdMsgContent.pData = IntPtr.Zero;
                    break;
            }
        }

        /// <summary>
        /// 发送:GARNEMEX 获取用户组信息命令
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_UserGroupList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo)
        {
            // A null plugInfo fails before the singleton is looked up, because its ID is needed
            // for the call below.
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GlobalParam garnemexGlobal = GlobalParam.GetInstance();
            // A missing singleton and a zero SDK handle are both refused with E_FAILED.
            if (garnemexGlobal == null || garnemexGlobal.garnemexSdkHandle == IntPtr.Zero)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // Only the send status of the group-list request is returned.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetGroupList(garnemexGlobal.garnemexSdkHandle, sessionHandle, plugInfo.ID.GetHashCode());
            return ret;
        }

        /// <summary>
        /// 发送:GARNEMEX 获取用户列表
        /// </summary>
        /// <returns></returns>
        public ResultValue SendCmd_UserList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo)
        {
            // Same guard order as the group list: plugInfo first, then the singleton and its SDK
            // handle.
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GlobalParam garnemexGlobal = GlobalParam.GetInstance();
            if (garnemexGlobal == null || garnemexGlobal.garnemexSdkHandle == IntPtr.Zero)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            // Only the send status of the user-list request is returned.
            ResultValue ret = (ResultValue)BVSDKAdapter.ManagedLayer_CuGetUserList(garnemexGlobal.garnemexSdkHandle, sessionHandle, plugInfo.ID.GetHashCode());
            return ret;
        }
        #endregion

        /// <summary>
        /// PTZ控制命令
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public ResultValue SendCmd_PTZControl(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, string puId, int ptzIdx, SelraRix.GARNEMEX_PUCFG_PTZControl ptzCtrl)
        {
            // Both guards come before any unmanaged memory is allocated, so these early returns
            // have nothing to free.
            if (plugInfo == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            GlobalParam garnemexGlobal = GlobalParam.GetInstance();
            if (garnemexGlobal == null || garnemexGlobal.garnemexSdkHandle == IntPtr.Zero)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            // The PTZ struct is passed by pointer, so it is copied into a freshly allocated
            // unmanaged block of its marshalled size.
            IntPtr pPtzCtrl = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_PUCFG_PTZControl)));
            // The fDeleteOld argument is false because the block is new and holds no earlier
            // structure.
            Marshal.StructureToPtr(ptzCtrl, pPtzCtrl, false);
            // puId is encoded as UTF-8 and ptzIdx selects the PTZ unit on that device.
            int ret = BVSDKAdapter.ManagedLayer_CuSetPuPtzControl(garnemexGlobal.garnemexSdkHandle, sessionHandle, System.Text.Encoding.UTF8.GetBytes(puId), ptzIdx, pPtzCtrl);
            // On failure the unmanaged block is freed and the SDK code is returned as is.
            if (BVSDKAdapter.SUCCEEDED(ret) == false)
            {
                Marshal.FreeHGlobal(pPtzCtrl);
                return (ResultValue)ret;
            }
            // On success the result is always GARNEMEX_RESULT_S_OK, not the raw SDK code, even
            // when that code was another success value.
            return ResultValue.GARNEMEX_RESULT_S_OK;
        }
    }
}
