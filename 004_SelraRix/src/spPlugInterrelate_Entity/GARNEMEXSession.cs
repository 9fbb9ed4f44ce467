/*
 * Represents the host's login session to plug-ins. Its identity fields (handle, server address,
 * port, alias, user and online state) are copied from GlobalParam's default session in OnLogin and
 * reset by Clear, which both OnLogin and OnLoginOut call first. Apart from argument checks and
 * field copying, each request method fetches the GlobalParam singleton and returns E_FAILED if it
 * is missing. Otherwise it forwards to the main form's GARNEMEXCmd with this session's Handle.
 * OnLoginOut also raises a session-close event through the listener manager.
 */
namespace spPlugInterrelate_Entity
{
    using InvokeMember;
    using ManagedLayer;
    using SelraRix;
    using spPlugInterrelate_Cmd;
    using spPlugInterrelate_Event;
    using System;
    using System.Runtime.InteropServices.ComTypes;
    using GARNEMEX;
    using GARNEMEX.Search;

    public class GARNEMEXSession : IBVCUSession, IBVCUBase
    {
        /// <summary>
        /// Native session handle. It is zero until OnLogin copies the default session's handle, and
        /// Clear sets it back to zero.
        /// </summary>
        private IntPtr _Handle = IntPtr.Zero;

        /// <summary>
        /// Port starts at -65535, the same value Clear restores, and OnLine starts offline.
        /// PuManage and EventListener are created here once and are not replaced by Clear.
        /// </summary>
        public GARNEMEXSession()
        {
            this.ServerIP = "";
            this.PuManage = new GARNEMEXPuManage();
            this.Port = -65535;
            this.Name = "";
            this.LoginUser = "";
            this.OnLine = GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE;
            this.EventListener = new GARNEMEXSessionListenerManage();
        }

        /// <summary>
        /// Resets the identity fields to their constructed values. It then clears PuManage by
        /// invoking its method named Clear through InvokeUity rather than through the IBVCUPuManage
        /// interface.
        /// </summary>
        protected virtual void Clear()
        {
            this._Handle = IntPtr.Zero;
            this.ServerIP = "";
            this.Port = -65535;
            this.Name = "";
            this.LoginUser = "";
            this.OnLine = GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE;
            InvokeUity.InvockFunction(this.PuManage, "Clear", null);
        }

        public ResultValue GetNruList(GARNEMEXPlugInformation info)
        {
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        /// Returns whatever SendCmd_PuList_Get returns. The user group, user and search list
        /// methods below follow the same pattern with their own commands.
        /// </summary>
        public ResultValue GetPuList(GARNEMEXPlugInformation info)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                return globalData.mainForm.GARNEMEXCmd.SendCmd_PuList_Get(this.Handle, info);
            }
            return ResultValue.GARNEMEX_RESULT_E_FAILED; ;
        }

        public ResultValue GetUserGroupList(GARNEMEXPlugInformation info)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                return globalData.mainForm.GARNEMEXCmd.SendCmd_UserGroupList_Get(this.Handle, info);
            }
            return ResultValue.GARNEMEX_RESULT_E_FAILED; ;
        }

        public ResultValue GetUserList(GARNEMEXPlugInformation info)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                return globalData.mainForm.GARNEMEXCmd.SendCmd_UserList_Get(this.Handle, info);
            }
            return ResultValue.GARNEMEX_RESULT_E_FAILED; ;
        }

        /// <summary>
        /// If no map reviewer exists yet, the map is initialized first. Either way, the out handle
        /// is read from GlobalParam's bvMapHandle afterwards and S_OK is returned. When GlobalParam
        /// is missing, the out handle is IntPtr.Zero.
        /// </summary>
        public ResultValue InitializeBVMap(GARNEMEXPlugInformation info, out IntPtr hMapHandle)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                hMapHandle = IntPtr.Zero;
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            if (globalData.mapReviewer == null)
            {
                globalData.cuToInterface.InitializeBVMap();
            }
            hMapHandle = globalData.bvMapHandle;
            return ResultValue.GARNEMEX_RESULT_S_OK;
        }

        /// <summary>
        /// Clears first, so that when GlobalParam is missing the session stays empty and offline
        /// instead of keeping older values. A null alias becomes an empty Name, and the default
        /// session's status bool selects online or offline.
        /// </summary>
        protected virtual void OnLogin()
        {
            this.Clear();
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                SelraRix.CuSession.Session defaultSession = globalData.garnemexSession.DefaultSession;
                this._Handle = defaultSession.session;
                this.ServerIP = defaultSession.ip;
                this.Port = defaultSession.port;
                this.Name = (defaultSession.m_alias == null) ? "" : defaultSession.m_alias;
                this.LoginUser = defaultSession.userName;
                this.OnLine = defaultSession.status ? GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_ONLINE : GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// Clears state, then calls the listener manager's OnServerEventEventListener by name. The
        /// call carries GARNEMEX_EVENT_SESSION_CLOSE with S_OK, EveryOne mode and HashCode -65535.
        /// </summary>
        protected virtual void OnLoginOut()
        {
            this.Clear();
            GARNEMEXServerEventArgs args = new GARNEMEXServerEventArgs();
            args.Sender = this;
            args.Mode = TouchListenerMode.EveryOne;
            args.HashCode = -65535;
            args.EventType = SessionEvent.GARNEMEX_EVENT_SESSION_CLOSE;
            args.EventCode = ResultValue.GARNEMEX_RESULT_S_OK;
            InvokeUity.InvockFunction(this.EventListener, "OnServerEventEventListener", new object[] { args });
        }

        /// <summary>
        /// Sends a protobuf request on this session for the plug-in.
        /// </summary>
        public ResultValue SendRequest(GARNEMEXPlugInformation info, int method, int subMethod, byte[] data)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                return globalData.mainForm.GARNEMEXCmd.SendCmd_Request(this.Handle, info, method, subMethod, data);
            }
            return ResultValue.GARNEMEX_RESULT_E_FAILED;
        }

        /// <summary>
        /// Online status, name filter, group and paging values are passed through as given; nothing
        /// here checks their ranges.
        /// </summary>
        public ResultValue SearchPuList(GARNEMEXPlugInformation info, int iOnlineStatus, string idOrName, string groupId, int page, int pageSize)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData != null)
            {
                return globalData.mainForm.GARNEMEXCmd.SendCmd_PuList_Search(this.Handle, info, iOnlineStatus, idOrName, groupId, page, pageSize);
            }
            return ResultValue.GARNEMEX_RESULT_E_FAILED; ;
        }

        /// <summary>
        /// Copies the plug-in search types into the SDK's SearchInfo and Search_FileFilter field by
        /// field. A null searchInfo or fileFilter is logged to the console and returns E_FAILED
        /// before anything is sent.
        /// </summary>
        public ResultValue Search_FileFilter(GARNEMEXPlugInformation plugInfo, string targetId, Search_SearchInfo searchInfo, Search_Search_FileFilter fileFilter)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null) return ResultValue.GARNEMEX_RESULT_E_FAILED;
            if (searchInfo == null)
            {
                Console.WriteLine("searchInfo is null");
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            if (fileFilter == null)
            {
                Console.WriteLine("fileFilter is null");
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            SearchInfo bvSearchInfo = new SearchInfo();
            bvSearchInfo.iCount = searchInfo.iCount;
            bvSearchInfo.iPostition = searchInfo.iPostition;
            bvSearchInfo.iTotalCount = searchInfo.iTotalCount;
            // iType is cast to UInt32, which by default does not check overflow, so a negative
            // value wraps around; for example, -1 becomes 4294967295.
            bvSearchInfo.iType = (UInt32)searchInfo.iType;

            Search_FileFilter bvFileFilter = new Search_FileFilter();
            bvFileFilter.iChannelIndex = fileFilter.iChannelIndex;
            bvFileFilter.iFileSizeMax = fileFilter.iFileSizeMax;
            bvFileFilter.iFileSizeMin = fileFilter.iFileSizeMin;
            bvFileFilter.iFileType = fileFilter.iFileType;
            bvFileFilter.iRecordType = fileFilter.iRecordType;
            bvFileFilter.iTimeBegin = fileFilter.iTimeBegin;
            bvFileFilter.iTimeCondition = fileFilter.iTimeCondition;
            bvFileFilter.iTimeEnd = fileFilter.iTimeEnd;
            bvFileFilter.szDesc1 = fileFilter.szDesc1;
            bvFileFilter.szDesc2 = fileFilter.szDesc2;
            bvFileFilter.szFileName = fileFilter.szFileName;
            bvFileFilter.szPUID = fileFilter.szPUID;
            bvFileFilter.szUserID = fileFilter.szUserID;
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_Search_FileFilter(this.Handle, plugInfo, targetId, -1, bvSearchInfo, bvFileFilter);
        }

        /// <summary>
        /// transferId is set to -1 before any check, so every early return leaves it at -1. The
        /// session handle goes into hSession as a 64-bit value, and the rest of the parameter is
        /// copied unchanged into the layer type.
        /// </summary>
        public ResultValue FileTransferOpen(out Int64 transferId, GARNEMEXPlugInformation plugInfo, File_TransferParam param)
        {
            transferId = -1;
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null) return ResultValue.GARNEMEX_RESULT_E_FAILED;
            if (param == null)
            {
                Console.WriteLine("fileTransferParam is null");
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            Layer_GARNEMEX_File_TransferParam layerTransferParam = new Layer_GARNEMEX_File_TransferParam();
            layerTransferParam.bUpload = param.bUpload;
            layerTransferParam.hSession = this.Handle.ToInt64();
            layerTransferParam.iFileStartOffset = param.iFileStartOffset;
            layerTransferParam.iTimeOut = param.iTimeOut;
            layerTransferParam.pLocalFilePathName = param.pLocalFilePathName;
            layerTransferParam.pRemoteFilePathName = param.pRemoteFilePathName;
            layerTransferParam.pUserData = param.pUserData;
            layerTransferParam.szTargetID = param.szTargetID;

            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_FileTransferOpen(out transferId, this.Handle, plugInfo, layerTransferParam);
        }

        /// <summary>
        /// The 64-bit id returned by FileTransferOpen is wrapped in a
        /// Layer_LCMT_BVFileTransferHand; FileTransferInfo wraps it the same way.
        /// </summary>
        public ResultValue FileTransferClose(Int64 transferId, GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null) return ResultValue.GARNEMEX_RESULT_E_FAILED;

            Layer_LCMT_BVFileTransferHand hTransfer = new Layer_LCMT_BVFileTransferHand();
            hTransfer.hTransfer = transferId;
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_FileTransferClose(this.Handle, plugInfo, hTransfer);
        }

        public ResultValue FileTransferInfo(Int64 transferId, GARNEMEXPlugInformation plugInfo,
            out Layer_GARNEMEX_File_TransferInfo info)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                // When GlobalParam is missing, info is null; otherwise it is filled by the command
                // layer's out parameter.
                info = null;
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            Layer_LCMT_BVFileTransferHand hTransfer = new Layer_LCMT_BVFileTransferHand();
            hTransfer.hTransfer = transferId;
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_FileTransferGetInfo(this.Handle, plugInfo, hTransfer, out info);
        }

        #region MyRegion
        /// <summary>
        /// 打开并监视业务对话框
        /// </summary>
        public ResultValue GARNEMEX_Dialog_Open(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_Dialog_Open param, out Layer_LCMT_GARNEMEX_HDialog hDialog)
        {
            // The dialog methods all take this shape. Out parameters are set to null when
            // GlobalParam is missing; otherwise the result and any out value come from the
            // matching SendCmd_Request method, using the same session Handle.
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                hDialog = null;
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_Dialog_Open(this.Handle, plugInfo, param, out hDialog);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        public ResultValue GARNEMEX_Dialog_Close(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_HDialog hDialog)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                hDialog = null;
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_Dialog_Close(this.Handle, plugInfo, hDialog);
        }

        /// <summary>
        /// 修改对话框相关参数
        /// </summary>
        public ResultValue GARNEMEX_Dialog_Update(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_Dialog_Update param)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_Dialog_Update(this.Handle, plugInfo, param);
        }

        /// <summary>
        /// 获取指定对话框的相关参数信息
        /// </summary>
        public ResultValue GARNEMEX_GetDialogInfo(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_HDialog param, out Layer_GARNEMEX_DialogInfo dialogInfo)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                dialogInfo = null;
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_GetDialogInfo(this.Handle, plugInfo, param, out dialogInfo);
        }

        /// <summary>
        /// 业务对话框控制
        /// </summary>
        public ResultValue GARNEMEX_Dialog_Control(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_Dialog_Control param)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_Dialog_Control(this.Handle, plugInfo, param);
        }

        /// <summary>
        /// 对话框视频抓拍
        /// </summary>
        public ResultValue GARNEMEX_Dialog_Snapshot(GARNEMEXPlugInformation plugInfo, Layer_LCMT_GARNEMEX_Dialog_Snapshot param)
        {
            GlobalParam globalData = GlobalParam.GetInstance();
            if (globalData == null)
            {
                return ResultValue.GARNEMEX_RESULT_E_FAILED;
            }
            return globalData.mainForm.GARNEMEXCmd.SendCmd_Request_GARNEMEX_Dialog_Snapshot(this.Handle, plugInfo, param);
        }
        #endregion

        /// <summary>
        /// The setters are protected, so only this class and its subclasses change these values;
        /// here that happens in the constructor, in Clear and in OnLogin.
        /// </summary>
        public IBVCUPuManage PuManage { get; protected set; }

        public string ServerIP { get; protected set; }

        public int Port { get; protected set; }

        public string Name { get; protected set; }

        public string LoginUser { get; protected set; }

        /// <summary>
        /// Builds a new GARNEMEXUserInfo on every read and never returns null. The object stays
        /// unfilled unless userGroupInfo, currentUser and its groupInfo are all present.
        /// </summary>
        public IBVCUUserInfo LoginUserInfo
        {
            get
            {
                GARNEMEXUserInfo userInfo = new GARNEMEXUserInfo();
                GlobalParam globalParam = GlobalParam.GetInstance();
                if (globalParam != null && globalParam.userGroupInfo != null)
                {
                    UserGroupInfo.UserInfo user = globalParam.currentUser;
                    if (user != null && user.groupInfo != null)
                    {
                        userInfo.SetUser(user);
                    }
                }
                return userInfo;
            }
        }

        /// <summary>
        /// Read-only view of _Handle, which every command above passes to the command layer. It is
        /// zero before login and after Clear.
        /// </summary>
        public IntPtr Handle
        {
            get { return this._Handle; }
        }

        public GARNEMEXOnLineStatus OnLine { get; protected set; }

        /// <summary>
        /// Set in the constructor and not touched by Clear, so the manager's state survives logout.
        /// </summary>
        public GARNEMEXSessionListenerManage EventListener { get; protected set; }
    }
}
