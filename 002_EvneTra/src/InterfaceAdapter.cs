using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.CuDialog;
using static SelraRix.Event;
using EventSource = SelraRix.Event.EventSource;
using static SelraRix.NetworkCmdSend;
using static SelraRix.SndCmdEventHandler;
using static SelraRix.CuSession;

namespace EvneTra
{	
	/// <summary>
	/// Keeps only the shared global state and the list of open command windows. Each override looks
	/// up its target panel in m_globalParam when it is called, so panels created after this adapter
	/// still receive events.
	/// </summary>
	public class InterfaceAdapter : CuToInterface
    {
        /// <summary>
        /// Shared application state, set by the constructor. sessionLogoutOk is the only place that
        /// disposes it and sets it to null.
        /// </summary>
        MonitorGlobalParam m_globalParam;

        /// <summary>
        /// Parameterless delegate type that SearchUserList needs so it can pass a lambda to
        /// Control.BeginInvoke.
        /// </summary>
        private delegate void delSearchUserList();

        /// <summary>
        /// Passes the image and status label on to the base class, keeps its own typed reference to
        /// the global state, and starts with an empty list of command windows.
        /// </summary>
        public InterfaceAdapter(MonitorGlobalParam globalParam, Image image, ToolStripStatusLabel label)
            : base(globalParam, image, label)
        {
            m_globalParam = globalParam;
            //加载命令对话框
            m_formCmdDialog = new ArrayList();
        }

        /// <summary>
        /// Handles a failed query from the SDK layer and picks the retry or failure path by
        /// subMethod. puId names the target user or device, device carries a sub-selector for some
        /// cases, and userdata is whatever the request attached. Sub-methods not listed here are
        /// ignored.
        /// </summary>
        public override void queryResultFailed(IntPtr session, string puId, int device, int subMethod, int result, object userdata)
        {
            // Called with null before the switch, so the sender's pending state is released for
            // every failed sub-method, including those that the default branch ignores.
            m_globalParam.netCmdSender.sendDone(null);
            switch (subMethod)
            {
                // 16 is the command type that getPuListCmd and getPuListFailed send, so a failed
                // PU list request is scheduled again.
                case 16:
                    getPuListFailed();
                    break;
                // 4099 is the command type that onSessionLoginOk and getUserInfoFailed use with
                // queryUserInfoProc. The user is looked up by puId, and an id that is no longer
                // known stops the retry chain.
                case 4099:
                    {
                        SelraRix.UserGroupInfo.UserInfo user = m_globalParam.userGroupInfo.getUser(puId);
                        if (user == null)
                        {
                            break;
                        }
                        getUserInfoFailed(user);
                    }
                    break;
                // For 6144, userdata must be a SearchCommon.SearchUserData. Only searches whose
                // stSearchInfo.iType is 1 are reported to recordCheck, and a null userdata is
                // ignored.
                case 6144:
                    if (userdata == null)
                    {
                        break;
                    }
                    SelraRix.SearchCommon.SearchUserData data = (SelraRix.SearchCommon.SearchUserData)userdata;
                    if (1 == data.stSearchInfo.iType)
                    {
                        m_globalParam.recordCheck.onSearchFileFailed(puId, data);
                    }
                    break;
                // device is passed as the group-list index that getGroupList placed in the
                // command's userData, so the retry asks again for the same index.
                case 4096:
                    getGroupListFailed(device);
                    break;
                // 4098 is used by both getUserList and getUserListAll. device equal to 1 selects
                // the retry that uses getUserListAllProc, and any other value retries the plain
                // list.
                case 4098:
                    if (1 != device)
                    {
                        getUserListFailed();
                    }
                    else
                    {
                        getUserListAllFailed();
                    }
                    break;
                // 8450 is the type that getServerCurrentTime sends, so the time query is queued
                // again.
                case 8450:
                    getServerCurrentTimeFailed();
                    break;
                // For 4102, userdata is an IntPtr to a marshalled QueryUserData, which
                // onGetUserCmpResultFailed unpacks and frees.
                case 4102:
                    onGetUserCmpResultFailed((IntPtr)userdata);
                    break;
                // Reports a failed ZFY info query to the map review list with an empty info
                // struct, so the list can leave its waiting state.
                case 65562:
                    m_globalParam.mapReviewList.OnGetPuZFYInfo(false, puId, new GARNEMEX_PUCFG_ZFYInfo());
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Retries one user's info query up to five times, five seconds apart. The retry count
        /// lives on the user object itself, so each user has its own count. Example: with
        /// getInfoRetryTimes at 0 through 4 a retry is queued and the count rises to 5; on the
        /// sixth failure the count becomes -100.
        /// </summary>
        private void getUserInfoFailed(SelraRix.UserGroupInfo.UserInfo user)
        {
            // -100 marks a user whose retries are used up. Returning here stops any later failure
            // for the same user from starting a new chain.
            if (-100 == user.getInfoRetryTimes)
            {
                return;
            }
            // Rebuilds the same type, operation and data that onSessionLoginOk sends, so the
            // delayed command is handled in the sender like the first one.
            NetCommand cmd = new NetCommand();
            cmd.commandType = 4099;
            cmd.commandOper = -2;
            cmd.commandData = user;
            cmd.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
            // The count goes up only after the retry has been queued. A value of 5 therefore means
            // five retries are already scheduled or done.
            if (user.getInfoRetryTimes < 5)
            {
                m_globalParam.netCmdSender.sendCmdAfterSec(cmd, 5);

                user.getInfoRetryTimes = user.getInfoRetryTimes + 1;
            }
            else
            {
                user.getInfoRetryTimes = -100;
            }
        }

        //7.获取PU列表
        private void getPuListFailed()
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            NetCommand cmd = new NetCommand();
            cmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            cmd.pu = null;
            cmd.sendFunction = m_globalParam.garnemexSession.getPuList;
            cmd.commandType = 16;
            cmd.commandOper = -2;
            m_globalParam.netCmdSender.sendCmdAfterSec(cmd,
                                   m_globalParam.config.ServerTimeoutSec * 2);
        }

        /// <summary>
        /// Resets the UI after the session named sessionName has to be set up again. Dialogs are
        /// cleared and monitors emptied before the session node is removed and the main form
        /// reinitialised, so no open view still refers to a removed node.
        /// </summary>
        override public void reInit(string sessionName)
        {
            m_globalParam.garnemexDialog.onLogoutClearDialog(null);
            m_globalParam.loginForm.loginOk();
            m_globalParam.monitors.clearMonitors();

            m_globalParam.videoReview.removeSessionNode(sessionName);
            m_globalParam.monitors.invalidateAllDialog();
            m_globalParam.MonitorMainForm.reinit();
        }

        //7.获取PU列表
        public void getPuListCmd(Session session)
        {
            NetCommand cmd = new NetCommand();
            cmd.commandData = session;
            cmd.pu = null;
            cmd.commandType = 16;
            cmd.commandOper = -2;
            if (m_globalParam.netCmdSender.alreadySent(cmd))
            {
                return;
            }
            // Tells the manual PU search that a full list request is being made, before the
            // request is sent.
            m_globalParam.m_SearchPuListManual.OnSupportSearch();

            cmd.sendFunction = m_globalParam.garnemexSession.getPuList;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Starts the automatic PU search held in m_cuSearchPUList. Its progress is reported
        /// through OnSearchPuListNotify.
        /// </summary>
        public void searchPUList(Session session)
        {
            m_globalParam.m_cuSearchPUList.GetSearchPUList(session);
        }

        /// <summary>
        /// Starts the manual PU search. Its begin, finish, timeout and keyword events come back
        /// through OnManualSearchPuListNotify, and the PU batches arrive in
        /// OnGetSearchPuListResult.
        /// </summary>
        public void SearchPuListByManual(Session session)
        {
            m_globalParam.m_SearchPuListManual.GetSearchPuList(session);
        }

        //2.登录成功
        public override void onSessionLoginOk(Session session)
        {
            //已成功连接上服务器则关闭登陆窗口
            m_globalParam.loginForm.loginOk();
            m_globalParam.MonitorMainForm.loginOk();
            // Requests group list index 1 first. onGetGroupListFinish then starts the user list
            // search, and onGetAllGroupListFinish asks for further indexes.
            getGroupList(session);

            m_globalParam.videoReview.onSessionLoginOk(session);
            m_globalParam.videoReview.setSessionStatus(session.Name, true);
            m_globalParam.videoReview.clearPresetCruiseInLogout();

            m_globalParam.nruList.onSessionLoginOk();

            m_globalParam.recordPlayLeftPanel.onSessionLoginOk(session);
            m_globalParam.personnalList.OnSesssionLoginOk(session);

            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnSessionConnectOK(session);
            }
            if (null != m_globalParam && null != m_globalParam.mapReviewList)
            {
                m_globalParam.mapReviewList.onSessionLoginOk();//地图回看
            }    
            getServerCurrentTime(session);

            // Applies the configured file-transfer bandwidth limit to the SDK before any chat file
            // transfer can start.
            BVFileTransferSetGlobalParam(m_globalParam.config.ChatMaxFileTransferRate);

            //获取当前用户的Alias，用于查询预置点巡航
            NetCommand commandCurUser = new NetCommand();
            commandCurUser.commandType = 4099;
            commandCurUser.commandOper = -2;
            // A new UserInfo is built when there is none or when the stored one belongs to another
            // account, so a login with a different account never reuses the previous account's
            // user data. The empty-named group only serves as a parent for the new user.
            if (null == m_globalParam.currentUser)
            {
                SelraRix.UserGroupInfo.GroupInfo groupInfo = new SelraRix.UserGroupInfo.GroupInfo("");
                m_globalParam.currentUser = new SelraRix.UserGroupInfo.UserInfo(groupInfo, m_globalParam.config.LoginUsrName);
            }
            else
            {
                if (!m_globalParam.currentUser.id.Equals(m_globalParam.config.LoginUsrName))
                {
                    SelraRix.UserGroupInfo.GroupInfo groupInfo = new SelraRix.UserGroupInfo.GroupInfo("");
                    m_globalParam.currentUser = new SelraRix.UserGroupInfo.UserInfo(groupInfo, m_globalParam.config.LoginUsrName);
                }                
            }
            // The reply to this query comes back in onGetUserInfo, which starts the manual PU list
            // search for the logged-in account. A failed reply goes through queryResultFailed into
            // getUserInfoFailed.
            commandCurUser.commandData = m_globalParam.currentUser;
            commandCurUser.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
            m_globalParam.netCmdSender.sendCmdImmediate(commandCurUser);


            // The local folder is built from server ip, port and account id, so each server and
            // account keeps its own message database and map configuration.
            if ((null != m_globalParam.garnemexSession.DefaultSession) && 
                (null != m_globalParam.currentUser) )
            {
                ///设置本地数据库路径,登陆成功建子目录，以账户名数据库文件目录区分每个账户数据
                string sSavePath = m_globalParam.localData.ClientRecordSaveLocation(m_globalParam.garnemexSession.DefaultSession.ip, m_globalParam.garnemexSession.DefaultSession.port, m_globalParam.currentUser.id);
                // Creates the folder first because both the database helper and the map
                // configuration are given this path.
                if (!System.IO.Directory.Exists(sSavePath))
                {
                    System.IO.Directory.CreateDirectory(sSavePath);
                }
                // Both checks below only show a message when they fail; login goes on either way.
                if (!SQLiteDBHelper.GetDBFilePath(sSavePath))
                {
                    String showInfo = SelraRix.MultiLanguage.ConvertString(SelraRix.MultiLanguage.SECTION_PROMPT, SelraRix.MultiLanguage.KEY_CREATE_MSGREC_DATANASE_FAILD, "创建本地消息记录数据库失败");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(showInfo), SHOW_MSG_TYPE.SHOW_MSG_BOX_MSG);
                }
                if (!MapReviewConfig.InitConfigPath(sSavePath))
                {
                    String showInfo = SelraRix.MultiLanguage.ConvertString(SelraRix.MultiLanguage.SECTION_PROMPT, SelraRix.MultiLanguage.KEY_CREATE_MAP_CONFIG, "创建本地地图配置文件");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(showInfo), SHOW_MSG_TYPE.SHOW_MSG_BOX_MSG);
                }
            }

        }

        /// <summary>
        /// Copies the bandwidth setting into a native block because the SDK call takes a pointer to
        /// the structure. The block is freed here only when the call does not succeed.
        /// </summary>
        public void BVFileTransferSetGlobalParam(int fileTransferRate)
        {
            BVSDKAdapter.GARNEMEX_File_GlobalParam globalParam = new BVSDKAdapter.GARNEMEX_File_GlobalParam();
            globalParam.iBandwidthLimit = fileTransferRate;

            IntPtr ipGlobalParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVSDKAdapter.GARNEMEX_File_GlobalParam)));
            Marshal.StructureToPtr(globalParam, ipGlobalParam, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFileTransferSetGlobalParam(m_globalParam.garnemexSdkHandle, ipGlobalParam)))
            {
                Marshal.FreeHGlobal(ipGlobalParam);
            }
        }

        /// <summary>
        /// Answers a user-info query. With no user-info form open, the answer belongs to the query
        /// sent at login: the pending command is marked done, and if the answer concerns the
        /// logged-in account the manual PU list search is started. With the form open, the answer
        /// is only shown in it.
        /// </summary>
        public override void onGetUserInfo(SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            if (null == m_globalParam.formShowUserInfo)
            {
                // sendDone is given a command with the same type, operation and data as the query
                // sent in onSessionLoginOk, so the sender can match it.
                NetCommand cmd = new NetCommand();
                cmd.commandType = 4099;
                cmd.commandOper = -2;
                cmd.commandData = userInfo;
                m_globalParam.netCmdSender.sendDone(cmd);

                // The id check makes sure an answer for another user does not start a second PU
                // search.
                if (null != m_globalParam.garnemexSession.DefaultSession && 
                    null != m_globalParam.currentUser && m_globalParam.currentUser.id==m_globalParam.config.LoginUsrName)
                {
                    SearchPuListByManual(m_globalParam.garnemexSession.DefaultSession);
                }
            }
            else
            {
                m_globalParam.formShowUserInfo.showUserInfo(userInfo);
            }
        }

        /// <summary>
        /// Runs when the user-info answer is empty. The manual PU search is started anyway, unless
        /// it is already running, so the PU tree still fills.
        /// </summary>
        public override void onGetEmptyUserInfo()
        {
            if (m_globalParam.m_SearchPuListManual.bStarted)
            {
                return;
            }
            SearchPuListByManual(m_globalParam.garnemexSession.DefaultSession);
        }

        /// <summary>
        /// Forwards the result of setting a channel's video input options to the colour-control
        /// view.
        /// </summary>
        override public void onSetVideoIn(bool result, GARNEMEX_PUCFG_VideoIn pUCFG_VideoIn)
        {
            m_globalParam.videoReview.onSetVideoColorCtl(result, pUCFG_VideoIn);
        }

        /// <summary>
        /// Passes the video input settings on together with copies of the two IP-channel lists
        /// taken from native memory. multidim[0] holds the connected list and multidim[1] the found
        /// list.
        /// </summary>
        override public void onGetVideoIn(Channel channel, GARNEMEX_PUCFG_VideoIn videoIn)
        {
            byte[] byteArrayIPChannelConnectList = null;
            byte[] byteArrayIPChannelFindList = null;
            cloneVideoIn(videoIn, out byteArrayIPChannelConnectList, out byteArrayIPChannelFindList);
            byte[][] multidim = new byte[2][];
            multidim[0] = byteArrayIPChannelConnectList;
            multidim[1] = byteArrayIPChannelFindList;
            m_globalParam.videoReview.onGetVideoColorCtl(channel, videoIn, multidim);
        }

        /// <summary>
        /// Copies the native IP-channel lists into managed byte arrays so later code does not
        /// depend on the SDK's pointers. Each array is the struct size times the count; with a
        /// struct size of S and three connected channels, the connect array is 3*S bytes. When no
        /// entry is an IP channel both arrays stay one byte long, and when several entries are IP
        /// channels the arrays of the last such entry are kept.
        /// </summary>
        public void cloneVideoIn(GARNEMEX_PUCFG_VideoIn videoIn, out byte[] byteArrayIPChannelConnectList, out byte[] byteArrayIPChannelFindList)
        {
            byteArrayIPChannelConnectList = new byte[1];
            byteArrayIPChannelFindList = new byte[1];

            for (int i = 0; i < videoIn.stChannelDevConnectCfg.szChannelConnectTypeOption.Length; i++)
            {
                // Each option byte is read as a channel type; only IP-channel entries carry the
                // list pointers in stParam[i].
                GARNEMEX_CHANNEL_TYPE channelType = (GARNEMEX_CHANNEL_TYPE)(int)videoIn.stChannelDevConnectCfg.szChannelConnectTypeOption[i];
                if (channelType == GARNEMEX_CHANNEL_TYPE.GARNEMEX_CHANNEL_TYPE_IPCHANNEL)
                {
                    GARNEMEX_PUCFG_IPChannelConfig IPChannelConfig = videoIn.stChannelDevConnectCfg.stParam[i].stIPChannelConfig;
                    byteArrayIPChannelConnectList = new byte[Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * IPChannelConfig.iIPChannelConnectCount];
                    byteArrayIPChannelFindList = new byte[Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * IPChannelConfig.iIPChannelFindCount];

                    // Copies only when the count is positive; with a count of 0 the array stays
                    // empty and the pointer is not read.
                    if (IPChannelConfig.iIPChannelConnectCount > 0)
                    {
                        Marshal.Copy(IPChannelConfig.pstIPChannelConnectList, byteArrayIPChannelConnectList, 0, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * IPChannelConfig.iIPChannelConnectCount);
                    }
                    if (IPChannelConfig.iIPChannelFindCount > 0)
                    {
                        Marshal.Copy(IPChannelConfig.pstIPChannelFindList, byteArrayIPChannelFindList, 0, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_IPChannelInfo)) * IPChannelConfig.iIPChannelFindCount);
                    }
                }
            }
        }

        //2.登录失败
        override public void onSessionLoginFailed()
        {
            m_globalParam.loginForm.loginFailed();
            m_globalParam.videoReview.clearPresetCruiseInLogout();
            m_globalParam.interfaceToCu.logout();
        }

        //3.端口断开连接
        override public void onSessionDisconnect(Session session)
        {
            m_globalParam.videoReview.setSessionStatus(session.Name, false);

            m_globalParam.videoReview.refreshSession(session);
            m_globalParam.personnalList.OnSessionDisconnect();

            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnSessionDisconnect();
            }
            m_globalParam.monitors.onSessionDisconnect();

            m_globalParam.videoReview.clearPresetCruiseInLogout();
            m_globalParam.MonitorMainForm.onServerDisconnect();
            m_globalParam.mapReviewList.clearPuTree();

            // mapPanel, mapReviewer, p2pTalk and formVoiceCallInvitation are tested for null
            // because they may not exist. The other targets are called directly.
            if (null != m_globalParam && null != m_globalParam.mapPanel)
            {
                m_globalParam.mapPanel.onSessionDisconnect();
            }

            if (null != m_globalParam.mapReviewer)//地图回看
                m_globalParam.mapReviewer.onSessionDisconnect();

            m_globalParam.conferenceLeft.onSessionDisconnect();
            m_globalParam.conference.onServerDisconnect();
            m_globalParam.nruList.onSessionDisconnect();
            m_globalParam.puFtpList.clearPuFtp();
            m_globalParam.recordCheck.onServerDisconnect();
            m_globalParam.MonitorMainForm.SetDlg.pbSettingDialog.clearResource();
            m_globalParam.RecordPlayRemoteLeftPanel.onServerDisconnect();
            m_globalParam.remotePuGroup.onSessionDisconnect();
            // Clears the stored difference between server time and local time so a stale offset is
            // not used after reconnecting.
            m_globalParam.serverCurrentTime.clearDiffSecond();
            m_globalParam.MonitorMainForm.PlayServerDisconnectSound();
            m_globalParam.formDownloadManage.onSessionDisconnect();
            if (m_globalParam.formVoiceCallInvitation != null)
            {
                m_globalParam.formVoiceCallInvitation.onSessionDisconnect();
            }
            m_globalParam.recordPlayLeftPanel.onServerDisconnect();
        }

        //9.确定突然掉线退出
        override public void sessionLogoutOk()
        {
            if ((null == m_globalParam.mainForm) || (false == m_globalParam.mainForm.Visible))
            {
                m_globalParam.Dispose();
                m_globalParam = null;
            }
        }

        //61.获取PU 列表完成
        override public void onGetPuListFinish(Session session)
        {
            // Called with null, as in queryResultFailed, to release the pending PU list request
            // before the views are rebuilt.
            m_globalParam.netCmdSender.sendDone(null);
            if (null == session.puList)
            {
                m_globalParam.videoReview.clearPuNodesInSession(session.Name);               
            }
            else
            {
                m_globalParam.videoReview.refreshSession(session);
                m_globalParam.recordPlayLeftPanel.refreshSession(session); 
                m_globalParam.RecordPlayRemoteLeftPanel.refreshSession(session);
                // Open dialogs with a playing control get their tree node marked active again,
                // because the refresh above redraws the nodes in the default colour.
                for (int i = 0; i < m_globalParam.garnemexDialog.DialogList.Count; i++)
                {
                    Dialog garnemexDlg = (Dialog)m_globalParam.garnemexDialog.DialogList[i];
                    if (null != garnemexDlg.playDialog)
                    {
                        m_globalParam.videoReview.changeNodeColor(garnemexDlg.channel.parent.parent.Name, garnemexDlg.channel.parent.id, garnemexDlg.channel.channelNo, VideoReviewControl.ACTIVE_COLOR);
                    }

                    //检查所有活动对话框的通道是否都在
                    if (null == m_globalParam.garnemexSession.getChannel(garnemexDlg.channel.parent.parent.Name, garnemexDlg.channel.parent.id, garnemexDlg.channel.channelNo))
                    {
                        m_globalParam.garnemexDialog.closeDialog(garnemexDlg);
                        string showString = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEV_NO_BROW_AUTH", "设备无浏览权限:");
                        EventRecord eventRecord = new EventRecord(showString
                            + m_globalParam.garnemexDialog.getDialogString(garnemexDlg));
                        eventRecord.mainType = MainEventType.MAIN_EVENT_NOTICE;
                        eventRecord.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                        eventRecord.source = EventSource.EVENT_FROM_SERVER;
                        eventRecord.subType = (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_DEVICE_DISPATCH_FAILED;
                        eventRecord.usrName = m_globalParam.config.LoginUsrName;

                        m_globalParam.cuToInterface.showMessageBox(eventRecord, SHOW_MSG_TYPE.SHOW_MSG_BOX_AUTO);
                    }
                }

                m_globalParam.mapReviewList.showMapGpsPuTree();
                m_globalParam.recordCheck.onGetPuList(session.puList);
                m_globalParam.remotePuGroup.getGroupList();
                m_globalParam.picCompareLeft.refreshPuList();
            }
            m_globalParam.mainForm.OnFinishSearchPuListOnline();
        }

        /// <summary>
        /// 63.PU 属性状态变化通知
        /// 对于用户NVR/DVR,IPC连续查询,主要查询在线状态，通道的视频输入状态，音画接入状态
        /// 目前暂不通知通道类型变更，及远程设备状态的变化
        /// </summary>
        /// <param name="notifyPuList"></param>
        override public void onPuChannelNotify(ArrayList notifyPuList)
        {
            m_globalParam.videoReview.onNotifyPuChannel(notifyPuList);
            m_globalParam.recordCheck.onNotifyPu(notifyPuList);
            m_globalParam.recordPlayLeftPanel.onNotifyPu(notifyPuList);
            
            m_globalParam.mapReviewList.onNotifyPuChannel(notifyPuList);
            m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.onNotifyPu();
        }

        /// <summary>
        /// Forwards the request to redraw the personal node to the video review tree.
        /// </summary>
        public override void UpdatePersonalNode()
        {
            m_globalParam.videoReview.UpdatePersonalNode();
        }

        //63.
        override public void refreshPuStatus(SelraRix.CuSession.Pu pu)
        {
            
            m_globalParam.videoReview.refreshPuNode(m_globalParam.garnemexSession.DefaultSession, pu);
            // DeviceCount bounds the loop, so deviceInfo must hold at least that many Channel
            // objects.
            for (int i = 0; i < pu.channel.DeviceCount; i++)
            {
                Channel channel = (Channel)pu.channel.deviceInfo[i];
                m_globalParam.videoReview.setChannelStatus(
                    pu.parent.Name,
                    pu.id, 
                    channel.channelNo,
                    pu.onlineStatus, 
                    channel.audio,
                    channel.video);

                // getDialog can return null when the channel has no browse dialog; only an
                // existing one has a cruise to clear.
                if (!pu.onlineStatus)
                {
                    Dialog dlg = m_globalParam.garnemexDialog.getDialog(channel, SelraRix.CuDialog.EDlgOpenType.DO_BROWSE);
                    if (null != dlg)
                    { //通道与对话框已经关联起来才清除
                        m_globalParam.videoReview.clearPresetCruise(dlg);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the PU node after its device info arrives and updates the opening text of each
        /// playing browse dialog to "PU name channel name".
        /// </summary>
        override public void onGetPuDeviceInfo(SelraRix.CuSession.Pu pu)
        {
            m_globalParam.videoReview.refreshPuNode(m_globalParam.garnemexSession.DefaultSession, pu);
            foreach (Channel channel in pu.channel.deviceInfo)
            {
                
                Dialog dlg = m_globalParam.garnemexDialog.getDialog(channel, SelraRix.CuDialog.EDlgOpenType.DO_BROWSE);
                if ((null != dlg) && (null != dlg.playDialog))
                {
                    (dlg.playDialog as VideoDialog).setOpeningText(dlg.channel.parent.Name+" "+dlg.channel.channelName);
                }                
            }

        }

        /// <summary>
        /// Forwards device info only when the tree has flagged that the info was asked for by a
        /// click (a nonzero bClickForDeviceInfo). Info fetched for other reasons is not shown in
        /// the alert-out view.
        /// </summary>
        override public void ClickDeviceNodeGetPuDeviceInfo(SelraRix.CuSession.Pu pu)
        {
            if (0 == m_globalParam.videoReview.bClickForDeviceInfo)
            {
                return;
            }
            m_globalParam.videoReview.OnGetDeviceInfoForAlertOut(pu);
        }

        //23.
        override public void onGetAlertOut(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
            m_globalParam.videoReview.UpdateAlertOutListView(pu, device, alertOut);
        }

        //62.
        override public void onSetAlertOut(SelraRix.CuSession.Pu pu, 
            int device, 
            GARNEMEX_PUCFG_AlertOut alertOut)
        {
        }

        //5.1 双向打开
        override public void onOpenCuDialog(Dialog cuDlg)
        {
            VideoDialog videoDialog = (VideoDialog)cuDlg.playDialog;
            if (null == videoDialog)
            {
                return;
            }
            videoDialog.getPuId(cuDlg.channel.parent.id);

            videoDialog.playBegin(cuDlg.channel.parent.Name + " " + cuDlg.channel.channelName);
            // The GPS dialog for the PU opens together with the video only when ShowInstantGps is
            // set in the configuration.
            if (m_globalParam.config.ShowInstantGps)
            {
                m_globalParam.garnemexDialog.openGpsDialog(cuDlg.channel.parent);
            }

            m_globalParam.monitors.resizePlayingDialog(videoDialog);            
            m_globalParam.videoReview.changeNodeColor(cuDlg.channel.parent.parent.Name, cuDlg.channel.parent.id,
                cuDlg.channel.channelNo, VideoReviewControl.ACTIVE_COLOR);
        }


        /// <summary>
        /// Closes the map dialog shown for a channel on the map panel.
        /// </summary>
        public override void CloseMapDialog(Channel channel)
        {
            m_globalParam.mapPanel.CloseMapDialog(channel);
        }

        /// <summary>
        /// Removes the speaker icon from a PU's node. The null checks let this run safely after
        /// logout has cleared the global state.
        /// </summary>
        public override void CloseSpeakSetIcon(string sessionName,string puId)
        {            
            if ((null != m_globalParam) && (null != m_globalParam.videoReview))
            {
                m_globalParam.videoReview.closeSpeakSetIcon(sessionName, puId);
            }
        }

        /// <summary>
        /// Refreshes the propaganda state on the browse dialog of the same channel and, when the
        /// propaganda window is visible, its ready list.
        /// </summary>
        override public void onUpdatePropagandaDialog(Dialog cuDlg)
        {
            // The browse dialog is looked up again by channel instead of using cuDlg.playDialog,
            // so the refresh reaches the control that actually plays that channel.
            Dialog cuScreenDlg = m_globalParam.garnemexDialog.getDialog(cuDlg.channel, SelraRix.CuDialog.EDlgOpenType.DO_BROWSE);

            VideoDialog mediaCtrl = null;
            if (null != cuScreenDlg)
            {
                mediaCtrl = (VideoDialog)(cuScreenDlg.playDialog);
            }
            if (null != mediaCtrl)
            {
                mediaCtrl.RefreshPropagandaStatus();
            }

            //更新宣读显示状态
            if (null != m_globalParam.videoReview
                && null != m_globalParam.videoReview.PropagandaInstance
                && m_globalParam.videoReview.PropagandaInstance.Visible)
            {
                m_globalParam.videoReview.PropagandaInstance.updateReadyList();
            }
        }
   
        //6.1 打开GPS对话框，(兼容旧协议)
        override public void onOpenGpsDialog(Dialog gpsDlg)
        {
            m_globalParam.mapReviewList.onOpenGpsDialogHasResult(true, gpsDlg, gpsDlg.channel.parent, (int)GPSOPENDIALOGResult.RESULT_SUCCESS);
        }

        /// <summary>
        /// Routes GPS data received for a channel through onGpsDialogData with the channel's PU.
        /// </summary>
        override public void onGetGpsData(Channel gps, GARNEMEX_PUCFG_GPSData gpsData)
        {
            onGpsDialogData(gps.parent, gpsData);
        }

        /// <summary>
        /// Tells the map review list that the GPS dialog of a PU has closed. A null dialog is
        /// ignored.
        /// </summary>
        override public void onGpsDialogClosed(Dialog gpsDlg)
        {
            if (null != gpsDlg)
            {
                m_globalParam.mapReviewList.onGpsDialogClosed(gpsDlg.channel.parent);
            }
        }

        /// <summary>
        /// Shows a notice naming the dialog and then reports the failure and error code to the map
        /// review list, so the map can stop waiting for a position.
        /// </summary>
        override public void onOpenGpsDialogFailed(Dialog gpsDlg, int errCode)
        {
            string showString = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "OPEN_GPS_FAIL", "打开设备Gps失败:");
            EventRecord eventRecord = new EventRecord(showString
                + m_globalParam.garnemexDialog.getDialogString(gpsDlg));
            eventRecord.mainType = MainEventType.MAIN_EVENT_NOTICE;
            eventRecord.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            eventRecord.source = EventSource.EVENT_FROM_SERVER;
            eventRecord.subType = (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_DEVICE_DISPATCH_FAILED;
            eventRecord.usrName = m_globalParam.config.LoginUsrName;

            m_globalParam.cuToInterface.showMessageBox(eventRecord, SHOW_MSG_TYPE.SHOW_MSG_BOX_AUTO);
            m_globalParam.mapReviewList.onOpenGpsDialogHasResult(false, gpsDlg, gpsDlg.channel.parent, errCode);
        }

        /// <summary>
        /// Closes the video control of a browse dialog and resets its tree node and preset cruise.
        /// Unlike closeCuDialog, it leaves the GPS dialog alone when no video control is attached.
        /// </summary>
        override public void closeBrowseDialog(Dialog cuDlg)
        {
            if (null != cuDlg.playDialog)
            { //可能打开了两个相同对话框，只能关闭一个媒体控件，要去掉对象引用
                VideoDialog videoDialog = (VideoDialog)cuDlg.playDialog;                
                if (false == videoDialog.isMapDialog)
                {//地图点播对话可以显示GPS窗口时，相同通道的这个窗口可能是地图点播对话框，不是浏览采集产生的，因此不用关闭
                  m_globalParam.garnemexDialog.closeGpsDialog(cuDlg.channel.parent, cuDlg.channel.channelNo);
                }
                videoDialog.close();
                // The reference is cleared so that a second call for the same dialog finds no
                // control and does not close it twice.
                cuDlg.playDialog = null;
            }

            m_globalParam.videoReview.changeNodeColor(cuDlg.channel.parent.parent.Name, 
                cuDlg.channel.parent.id,
                cuDlg.channel.channelNo, 
                VideoReviewControl.DEFAULT_COLOR);            
            m_globalParam.videoReview.clearPresetCruise(cuDlg);
        }

        /// <summary>
        ///5.3 关闭对话框
        /// </summary>
        /// <param name="cuDlg"></param>
        override public void closeCuDialog(Dialog cuDlg)
        {
            if (null != cuDlg.playDialog)
            { //可能打开了两个相同对话框，只能关闭一个媒体控件，要去掉对象引用
                VideoDialog videoDialog = (VideoDialog)cuDlg.playDialog;
                if (false == videoDialog.isMapDialog)
                {//地图点播对话可以显示GPS窗口时，相同通道的这个窗口可能是地图点播对话框，不是浏览采集产生的，因此不用关闭
                  m_globalParam.garnemexDialog.closeGpsDialog(cuDlg.channel.parent, cuDlg.channel.channelNo);
                }
                videoDialog.close();
                cuDlg.playDialog = null;
            }
            else
            {
                m_globalParam.garnemexDialog.closeGpsDialog(cuDlg.channel.parent, cuDlg.channel.channelNo);
            }

            m_globalParam.videoReview.changeNodeColor(cuDlg.channel.parent.parent.Name,
                cuDlg.channel.parent.id,
                cuDlg.channel.channelNo, VideoReviewControl.DEFAULT_COLOR);            
            m_globalParam.videoReview.clearPresetCruise(cuDlg);
        }

        /// <summary>
        /// Repaints all monitor dialogs, and the map dialogs when a map panel exists, after a
        /// dialog has closed.
        /// </summary>
        override public void onCloseCuDialogOk()
        {
            m_globalParam.monitors.invalidateAllDialog();            
            if (null != m_globalParam.mapPanel)
            {
                m_globalParam.mapPanel.invalidateAllDialog();
            }
        }

        /// <summary>
        /// 双向通知对话框打开成功
        /// </summary>
        /// <param name="dialogNode"></param>
        override public void OnOpenDialog(DialogNode dialogNode)
        {
            if (null == dialogNode)
            {
                return;
            }
            DialogParam dialog = dialogNode.GetDialogParam();
            if (null == dialog)
            {
                return;
            }
            // Talk-only dialogs skip the owner handling but still reach the label update below.
            if (false == dialog.IsTalkOnly())
            {
                if ((int)DialogParam.OwnerType.Preview == dialog.m_dialogOwner.Type)
                {
                    dialogNode.ResizePlayingDilaog();

                    if (dialog.DeviceID.StartsWith("UA_"))
                    {
                        // A UA dialog opened from the propaganda UA window is not shown in the
                        // tree, so that window is told instead of colouring a node.
                        if (false == (dialog.m_dialogOwner.Owner is FormPropagandaUA))
                        {
                            m_globalParam.videoReview.ChangeUaNodeColor(dialog.SessionName, dialog.Name, dialog.DeviceID, dialog.ChannelNo, VideoReviewControl.ACTIVE_COLOR);
                        }
                        else
                        {
                            m_globalParam.videoReview.OnOpenPropagandaUADialog();
                        }
                       
                    }
                }
                else if ((int)DialogParam.OwnerType.P2PTalk == dialog.m_dialogOwner.Type)
                {
                    if (null != m_globalParam.p2pTalk)
                    {
                        m_globalParam.p2pTalk.OnOpenDialog(dialog.Name, dialog.DeviceID, dialog.ApplyId);
                    }
                }
            }

            //设备通道名称显示,异步处理打开对话框慢会造成设备名称不显示
            VideoDialog ctrlVideo = (VideoDialog)dialog.PlayControl;
            if (null == ctrlVideo)
            {
                return;
            }
            ctrlVideo.getPuId(dialog.DeviceID);
            ctrlVideo.playBegin(dialog.Name + " " + dialog.ChannelNo.ToString());
            ctrlVideo.Used = true;
   
        }
        /// <summary>
        /// 打开双工媒体对话框失败
        /// </summary>
        /// <param name="dialogNode"></param>
        /// <param name="errorCode"></param>
        override public void OnOpenDialogFailed(DialogNode dialogNode, int errorCode)
        {
            if (null == dialogNode)
            {
                return;
            }
            DialogParam dialog = dialogNode.GetDialogParam();
            if (null == dialog)
            {
                return;
            }

            if (null != dialog.m_dialogOwner)
            {//处理监视页面的改变
                if ((int)DialogParam.OwnerType.Preview == dialog.m_dialogOwner.Type)
                {
                    if (null != dialog.PlayControl)
                    {
                        //去掉MediaCtrl中显示设备通道名称
                        VideoDialog ctrlVideo = (VideoDialog)(dialog.PlayControl);
                        ctrlVideo.clearLabelDialogNameText();                       
                    }
                }
                else if((int)DialogParam.OwnerType.P2PTalk == dialog.m_dialogOwner.Type)
                {
                    if (null != m_globalParam.p2pTalk)
                    {
                        m_globalParam.p2pTalk.OnOpenDialogFailed(dialog.Name, dialog.ApplyId);
                    }
                }
            }
        }

        /// <summary>
        /// 关闭双向对话框
        /// </summary>
        /// <param name="dialogNode"></param>
        override public void OnCloseDialog(DialogNode dialogNode)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            DialogParam dialog = dialogNode.GetDialogParam();
            if (null == dialog)
            {
                return;
            }
            if ((int)DialogParam.OwnerType.Preview == dialog.m_dialogOwner.Type)
            {
                if (dialog.DeviceID.StartsWith("UA_"))
                {
                    m_globalParam.videoReview.ChangeUaNodeColor(dialog.SessionName, dialog.Name, dialog.DeviceID, dialog.ChannelNo, VideoReviewControl.DEFAULT_COLOR);
                }
            }
            else if ((int)DialogParam.OwnerType.P2PTalk == dialog.m_dialogOwner.Type)
            {
                if (null != m_globalParam.p2pTalk)
                {
                    m_globalParam.p2pTalk.OnCloseDialog(dialog.Name, dialog.DeviceID, dialog.ApplyId);
                }
            }

            //清除视频对话框
            if (null != dialog.PlayControl)
            {
                VideoDialog ctrlVideo = (VideoDialog)dialog.PlayControl;
                ctrlVideo.close();
            }
        }

        /// <summary>
        /// Lets the video review tree restore its speak state after a talk could not be opened. The
        /// null checks let it run after logout.
        /// </summary>
        public override void restoreOpenTalkFailed(Dialog talkDialog)
        {
            if ((null != m_globalParam) && (null != m_globalParam.videoReview) )
            {
                m_globalParam.videoReview.restoreOpenTalkFailed(talkDialog);
            }
        }

        /// <summary>
        /// Updates the audio and video indicators of a browse dialog's control from the channel's
        /// transfer flags.
        /// </summary>
        override public void refreshPlayDialogStatus(Dialog cuDlg)
        {
            if (null != cuDlg.playDialog)
            {
                VideoDialog videoDialog = (VideoDialog)cuDlg.playDialog;
                videoDialog.setAVStatus(cuDlg.channel.audioTrans, cuDlg.channel.videoTrans);
            }
        }

        /// <summary>
        /// Same update for a dialog node. The control reads the status from the node itself.
        /// </summary>
        override public void RefreshPlayDialogStatus(DialogNode dialogNode)
        {
            if (null == dialogNode)
            {
                return;
            }
            VideoDialog ctrlVideo = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
            if (null != ctrlVideo)
            {
                ctrlVideo.setAVStatus(dialogNode);
            }
        }

        /// <summary>
        /// Shows the sound-only background while a receive-audio-only dialog plays and removes it
        /// when bLoad is false. Other stream directions are left unchanged.
        /// </summary>
        override public void MapSoundOnlyImage(DialogNode dialogNode, bool bLoad)
        {
            if (null != dialogNode)
            {
                int mediaDir = dialogNode.GetDialogParam().MediaDirection;
                if ((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_RECV_AUDIO == mediaDir)
                {
                    VideoDialog ctrlVideo = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
                    if (null != ctrlVideo)
                    {
                        if (true == bLoad)
                        {
                            ctrlVideo.BackgroundImage = EvneTra.Properties.Resources.SoundOnlyBack;
                            ctrlVideo.BackgroundImageLayout = ImageLayout.Center;
                        }
                        else
                        {
                            ctrlVideo.BackgroundImage = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the dialog that owns playCtrl as recording before telling the control.
        /// cuDialogReconnect reads this flag to decide whether the reopened dialog records again.
        /// </summary>
        override public void storageRecordOk(Control playCtrl)
        {
            VideoDialog ctrl = (VideoDialog)playCtrl;
            if (null != ctrl)
            {
                Dialog dlg = m_globalParam.garnemexDialog.getDialog(playCtrl);
                if (null != dlg)
                {
                    dlg.recording = true;
                }
                ctrl.storageOpenOk();
            }
        }
        /// <summary>
        /// Tells the node's control that local recording has started, but only when the node has
        /// begun transferring; an idle node is ignored.
        /// </summary>
        override public void storageRecordOk(DialogNode dialogNode)
        {
            if ((null == dialogNode) || (!dialogNode.GetBeginTrans()))
            {
                return;
            }
            VideoDialog ctrl = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
            if (null == ctrl)
            {
                return;
            }
            ctrl.storageOpenOk();            
        }
        /// <summary>
        /// Appends a line describing the finished recording to File.nfo in the recording's folder
        /// and then tells the control that recording has stopped. Example: for fileName
        /// D:\rec\a.mp4 the index is D:\rec\File.nfo and the name column is a.mp4. A new index file
        /// starts with the line Version=1.0.
        /// </summary>
        override public void storageRecordClosed(Control playCtrl, Channel channel, string fileName, DateTime beginTimestamp, DateTime endTimestamp)
        {
            try
            {
                bool bNFOExist = true;
                
                // A file name without a backslash makes LastIndexOf return -1 and Substring throw.
                // The empty catch then skips the index line, but the control below is still told.
                string FilePath = fileName.Substring(0,fileName.LastIndexOf("\\"));
                string strNFOPath = FilePath + "\\" + "File.nfo";
                if (!System.IO.File.Exists(strNFOPath))
                {
                    bNFOExist = false;
                }
                // The writer opens in append mode with UTF-8, so lines from earlier recordings in
                // the same folder are kept.
                using (StreamWriter fw = new StreamWriter(strNFOPath, true, System.Text.Encoding.UTF8))
                {
                    if (!bNFOExist)
                    {
                        fw.WriteLine("Version=1.0");
                        bNFOExist = true;
                    }
                    // Null characters from the native file name buffer are removed before the name
                    // is written.
                    string filename = fileName.Substring(fileName.LastIndexOf("\\") + 1).Replace("\0", "");
                    // Ten fields in order: session name, session alias, PU id, PU name, channel
                    // number, channel name, a fixed operation label, file name, begin time and end
                    // time, separated by gsLogContentSplitter.
                    fw.WriteLine(channel.parent.parent.Name + GlobalConst.gsLogContentSplitter +
                        channel.parent.parent.m_alias + GlobalConst.gsLogContentSplitter +
                        channel.parent.id + GlobalConst.gsLogContentSplitter +
                        channel.parent.Name + GlobalConst.gsLogContentSplitter +
                        channel.channelNo + GlobalConst.gsLogContentSplitter +
                        channel.channelName + GlobalConst.gsLogContentSplitter +
                        "用户操作" + GlobalConst.gsLogContentSplitter +
                        filename + GlobalConst.gsLogContentSplitter +
                        beginTimestamp.ToShortDateString() + " " + beginTimestamp.TimeOfDay.ToString() + GlobalConst.gsLogContentSplitter +
                        endTimestamp.ToShortDateString() + " " + endTimestamp.TimeOfDay.ToString()
                        );
                    fw.Flush();
                    fw.Close();
                }
            }
            catch
            {
            }
            VideoDialog ctrl = (VideoDialog)playCtrl;
            if (null != ctrl)
            {
                ctrl.storageClosed();
            }
        }
        /// <summary>
        /// Same index line for a recording made through a dialog node. The session alias comes from
        /// the default session and the device fields from the node's parameters.
        /// </summary>
        override public void storageRecordClosed(DialogNode dialogNode, string szFileName, DateTime beginTime, DateTime endTime)
        {
            try
            {
                bool bNFOExist = true;
                
                string FilePath = szFileName.Substring(0, szFileName.LastIndexOf("\\"));
                string strNFOPath = FilePath + "\\" + "File.nfo";
                if (!System.IO.File.Exists(strNFOPath))
                {
                    bNFOExist = false;
                }
                using (StreamWriter fw = new StreamWriter(strNFOPath, true, System.Text.Encoding.UTF8))
                {
                    if (!bNFOExist)
                    {
                        fw.WriteLine("Version=1.0");
                        bNFOExist = true;
                    }
                    string filename = szFileName.Substring(szFileName.LastIndexOf("\\") + 1).Replace("\0", "");
                    DialogParam dialog = dialogNode.GetDialogParam();
                    fw.WriteLine(dialog.Name + GlobalConst.gsLogContentSplitter +
                        m_globalParam.garnemexSession.DefaultSession.Alias + GlobalConst.gsLogContentSplitter +
                        dialog.DeviceID + GlobalConst.gsLogContentSplitter +
                        dialog.Name + GlobalConst.gsLogContentSplitter +
                        dialog.ChannelNo + GlobalConst.gsLogContentSplitter +
                        dialog.ChannelNo + GlobalConst.gsLogContentSplitter +
                        "用户操作" + GlobalConst.gsLogContentSplitter +
                        filename + GlobalConst.gsLogContentSplitter +
                        beginTime.ToShortDateString() + " " + beginTime.TimeOfDay.ToString() + GlobalConst.gsLogContentSplitter +
                        endTime.ToShortDateString() + " " + endTime.TimeOfDay.ToString()
                        );
                    fw.Flush();
                    fw.Close();
                }
            }
            catch
            {
            }
            VideoDialog ctrl = (VideoDialog)dialogNode.GetDialogParam().PlayControl;
            if (null != ctrl)
            {
                ctrl.storageClosed();
            }
        }

        /// <summary>
        /// 异常掉线重连, 只重连预览对话框，本地存储打开对话框也重连，点播通话对话框不处理
        /// </summary>
        /// <param name="cuDlg"></param>
        override public void cuDialogReconnect(Dialog cuDlg)
        {
            if ((null == m_globalParam) || (null == m_globalParam.garnemexSession) ||
                (null == m_globalParam.garnemexSession.DefaultSession) || 
                (null == cuDlg))  
            {
                return; 
            }
            int fileDuration = 0;
            string localPath = "";
            int fileStorageFormat = 0;
            // Without recording, duration 0, format 0 and an empty path are passed, so the
            // reopened dialog does not record locally.
            if (cuDlg.recording)
            {
                fileDuration = m_globalParam.config.MaxSingleRecordFileTime;
                localPath = m_globalParam.config.LocalRecordPath;
                fileStorageFormat = Convert.ToInt32(m_globalParam.config.FileStorageFormat);
            }
            if (null != cuDlg.playDialog)
            {//重新预览，本地存储
                // beginTrans must be set before createNewDialog so the new dialog may start
                // transferring again.
                cuDlg.channel.beginTrans = true;//确定需要恢复预览，允许重新预览, 否则意外断开会预览会恢复

                //预览对话框有轮巡时用playDialog替代了MediaCtrl，轮巡时关闭控件
                if (m_globalParam.monitors.SelectedDlg == cuDlg.playDialog)
                {                    
                    m_globalParam.monitors.SelectedDlg = null;
                }
                // The speak dialog reopens with talk enabled only while the PU's talk is not used
                // by someone else. Otherwise it reopens as a plain preview without talk.
                if ((cuDlg == m_globalParam.garnemexDialog.SpeakDialog) && 
                    (false == m_globalParam.garnemexDialog.TalkPuInuseByOther))
                {
                    m_globalParam.garnemexDialog.createNewDialog(
                        cuDlg.channel,
                        cuDlg.playDialog,
                        cuDlg.playbackVolume,
                        fileDuration,
                        fileStorageFormat,
                        localPath,
                        true,
                        (int)SelraRix.CuDialog.SPMONITOR_DIALOG_TO.DIALOG_TO_SERVER);
                    m_globalParam.videoReview.refreshSpeakNode(cuDlg.channel.parent.parent.Name, cuDlg.channel.parent.id);
                }
                else
                {
                    m_globalParam.garnemexDialog.createNewDialog(
                        cuDlg.channel,
                        cuDlg.playDialog,
                        cuDlg.playbackVolume,
                        fileDuration,
                        fileStorageFormat,
                        localPath,
                        false,
                        (int)SelraRix.CuDialog.SPMONITOR_DIALOG_TO.DIALOG_TO_SERVER);
                }
            }
            else if (cuDlg.channel.propaganda)
            {
                // The dialog is moved to the PU's propaganda channel before openNewPropaganda is
                // called on that channel's PU.
                cuDlg.channel = cuDlg.channel.parent.propagandaChannel;
                m_globalParam.garnemexDialog.openNewPropaganda(cuDlg.channel.parent);
            }
            else if (SelraRix.CuDialog.EDlgOpenType.DO_TALK == cuDlg.openType)
            {//是否重新发起对话，以便后续服务器分发
                if ((null != m_globalParam.garnemexDialog) && (null != cuDlg.channel))
                {
                    m_globalParam.garnemexDialog.openTalk(cuDlg.channel.parent, (int)SelraRix.CuDialog.SPMONITOR_DIALOG_TO.DIALOG_TO_SERVER);
                }
                if ((null != m_globalParam.videoReview) && (null != cuDlg.channel)
                    && (null != cuDlg.channel.parent) && (null != cuDlg.channel.parent.parent))
                {
                    m_globalParam.videoReview.refreshSpeakNode(cuDlg.channel.parent.parent.Name, cuDlg.channel.parent.id);
                }
            }
        }

        /// <summary>
        /// Forwards a retry to the video review only for dialog owners whose type, read as a
        /// left-panel button, is BTN_MONITOR. Other owners do not retry through this path.
        /// </summary>
        public override void RetryOpenDlg(DialogNode dialogNode)
        {
            if (null == dialogNode || null == dialogNode.GetDialogParam() ||
                null == dialogNode.GetDialogParam().m_dialogOwner)
            {
                return;
            }
                
            LeftSettingPanel.ButtonFunctonsEnum functions =
                    (LeftSettingPanel.ButtonFunctonsEnum)(dialogNode.GetDialogParam().m_dialogOwner.Type);
            if (LeftSettingPanel.ButtonFunctonsEnum.BTN_MONITOR == functions)
            {
                if ((null != m_globalParam) && (null != m_globalParam.videoReview))
                {
                    m_globalParam.videoReview.RetryOpenDlg(dialogNode);
                }
            } 
        }

        /// <summary>
        /// Same owner check as RetryOpenDlg, but forwards an open that was started by the retry
        /// timer.
        /// </summary>
        public override void OpenDlgByRetryTimer(DialogNode dialogNode)
        {
            if (null == dialogNode || null == dialogNode.GetDialogParam() ||
               null == dialogNode.GetDialogParam().m_dialogOwner)
            {
                return;
            }

            LeftSettingPanel.ButtonFunctonsEnum functions =
                    (LeftSettingPanel.ButtonFunctonsEnum)(dialogNode.GetDialogParam().m_dialogOwner.Type);
            if (LeftSettingPanel.ButtonFunctonsEnum.BTN_MONITOR == functions)
            {
                if ((null != m_globalParam) && (null != m_globalParam.videoReview))
                {
                    m_globalParam.videoReview.OpenDlgByRetryTimer(dialogNode);
                }
            } 
        }

        /// <summary>
        /// Passes the PTZ preset and cruise lists of a PU to the video review.
        /// </summary>
        override public void onGetPTZInfo(PuPtz ptz)
        {
            m_globalParam.videoReview.setPTZPresetCruiseList(ptz);
        }      

        /// <summary>
        /// 没有视频，动态刷新点播对话框
        /// </summary>
        /// <param name="cuDlg"></param>
        override public void updateDialogNoVideo(Dialog cuDlg)
        {
        }

        /// <summary>
        /// 改变当前用户
        /// </summary>
        override public void onCurrentUserModified()
        {
            getPuListCmd(m_globalParam.garnemexSession.DefaultSession);
        }

        /// <summary>
        /// 改变当前组
        /// </summary>
        override public void onCurrentGroupModified()
        {
            getPuListCmd(m_globalParam.garnemexSession.DefaultSession);
        }

        /// <summary>
        /// Removes the PU from the video tree and rebuilds the map GPS tree only while the left
        /// panel index is 3.
        /// </summary>
        override public void onDeletePu(SelraRix.CuSession.Pu pu)
        {
            m_globalParam.videoReview.onDeletePu(pu);
            
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.showMapGpsPuTree();
            }
        }
      
        /// <summary>
        /// Removes a deleted group from the personnel list and the P2P talk view. An unknown group
        /// id is ignored.
        /// </summary>
        override public void onGroupDel(string groupId)
        {
            SelraRix.UserGroupInfo.GroupInfo group = m_globalParam.userGroupInfo.getGroup(groupId);
            if (null == group)
            {
                return;
            }
            m_globalParam.personnalList.OnDeleteGroup(group);
            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnDeleteGroup(group);
            }
        }
        /// <summary>
        /// Same removal for a deleted user.
        /// </summary>
        override public void onUserDel(string userId)
        {
            SelraRix.UserGroupInfo.UserInfo user=m_globalParam.userGroupInfo.getUser(userId);
            if (null == user)
            {
                return;
            }
            m_globalParam.personnalList.OnDeleteUser(user);
            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnDeleteUser(user);
            }
        }

        /// <summary>
        /// Map right-clicks are passed on only while the left panel index is 3, so clicks on maps
        /// shown by other pages do not reach the map review list.
        /// </summary>
        override public void onBVMapRButtonClick(IntPtr mapHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.onBVMapRClick(mapHandle, pointPos);
            }
        }
        //右键点击地图上某个点
        override public void onBVMapOnPointRButtonClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.onMapPointRClick(pointHandle, pointPos);
            }
           
        }

        //拖动点处理
        override public void onBVMapPointDrag(IntPtr pointHandle, BVMapAdapter.BVMAP_Point position)
        {
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.onMapPointDrag(pointHandle, position);
            }
        }

        //右键点击地图上某个线线路
        override public void onBVMapOnLineRButtonClick(IntPtr lineHandle, BVMapAdapter.BVMAP_Point postion)
        {
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.onMapLineRClick(lineHandle, postion);
            }
        }
        //左键点击地图上某个线线路
        override public void onBVMapOnLineLButtonClick(IntPtr lineHandle, BVMapAdapter.BVMAP_Point position)
        {
            if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.mapReviewList.onMapLineLClick(lineHandle, position);
            }
        }

        //地图加载完成
        override public void onBVMapInitFinish(IntPtr mapHandle)
        {
            if (null == m_globalParam.mapReviewer)
            {
                return;
            }

            IntPtr handle = m_globalParam.bvMapHandle;
            IntPtr recordHandle = m_globalParam.recordPlay.m_mapHandle;
            //设置启动时中心点 
            if ((m_globalParam.config.StartupLatitude != Configuration.INVALID_POSITION) && 
                (m_globalParam.config.StartupLongitude != Configuration.INVALID_POSITION))
            {
                BVMapAdapter.BVMAP_Point newPoint = new BVMapAdapter.BVMAP_Point();
                newPoint.dLat = m_globalParam.config.StartupLatitude;
                newPoint.dLng = m_globalParam.config.StartupLongitude;
                // Both the main map handle and the record-play map handle are passed, so the two
                // maps start on the same centre.
                BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle, m_globalParam.recordPlay.m_mapHandle, ref newPoint);
            }

            
            if (m_globalParam.mapReviewer.MapConferenceHandle.ContainsKey(mapHandle))
            {//如果是会议分享
                BVMapAdapter.BVMAP_Point point = m_globalParam.mapReviewer.MapConferenceHandle[mapHandle];
                // A stored point of exactly 0,0 is taken as no shared position, and nothing is
                // drawn.
                if (true == (point.dLat == 0 && point.dLng == 0))
                {
                    return;
                }
                BVMapAdapter.BVMAP_PointParam sharePoint = new BVMapAdapter.BVMAP_PointParam();
                sharePoint.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
                sharePoint.stPoint = point;
                m_globalParam.mapReviewer.showSharePointV2(sharePoint, mapHandle);
            }
            else
            {
                m_globalParam.MonitorMainForm.onMapInitFinish(mapHandle);
                //加载自定义图标
                foreach (CustomMapMarkPoint curPoint in m_globalParam.localData.mapCustomMarkPoint.PointList)
                {
                    m_globalParam.mapReviewer.AddCustomMapPoint(mapHandle, curPoint.Id,
                        curPoint.Name,curPoint.Pos, curPoint.Icon, "");                   
                   
                }

                //---圆形范围线
                foreach (CustomMapMarkLine curLine in m_globalParam.localData.mapCustomMarkLine.LineList)
                {
                    IntPtr lineHandle = new IntPtr();
                    m_globalParam.mapReviewer.CreateLine(mapHandle, ref lineHandle,
                                curLine.Id, curLine.Name, curLine.Desc, curLine.Option, curLine.PointList);                    
                }

                //---点线范围
                foreach (CustomMapMarkPointLine curLine in m_globalParam.localData.mapCustomMarkPointLine.LineList)
                {
                    IntPtr lineHandle = new IntPtr();
                    m_globalParam.mapReviewer.CreateLine(mapHandle, ref lineHandle,
                                curLine.Id, curLine.Name, curLine.Desc, curLine.Option, curLine.PointList);                    
                }
            }
        }

        /// <summary>
        /// 鼠标点处
        /// </summary>
        /// <param name="pointHandle"></param>
        /// <param name="position"></param>
        override public void onBVMapPointLClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point position)
        {
            m_globalParam.mapReviewList.onMapPointLClick(pointHandle, position);
            m_globalParam.recordPlay.onMapPointLClick(pointHandle);
        }

        // 鼠标左键点击
        override public void onLButtonClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point position)
        {
            if (4 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {// 会议页面
                if (ConferenceLeft.TabCtrlSelectedTab.TabPageConference == m_globalParam.conferenceLeft.GetTabCtrlSelectedTab)
                { // 会议页面
                    m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend()
                        .FormGpsMap.onLButtonClick(pointHandle, position);
                }
                else if (ConferenceLeft.TabCtrlSelectedTab.TabPageP2PTalk == m_globalParam.conferenceLeft.GetTabCtrlSelectedTab)
                {// 点对点通话
                    m_globalParam.p2pTalkMain.GetP2PTalkSendDialog().FormGpsMap.onLButtonClick(pointHandle, position);
                }

            }
        }

        //7.
        override public void onGpsDialogData(SelraRix.CuSession.Pu pu, GARNEMEX_PUCFG_GPSData data)
        {
            BVMapAdapter.BVMAP_PointParam point = new BVMapAdapter.BVMAP_PointParam();
            point.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            point.iShowSummaryInfo = (short)((m_globalParam.config.IsShowGeneralInfo) ? 1 : 0);
            point.stPoint.dLat = data.iLatitude/10000000.0;
            point.stPoint.dLng = data.iLongitude/10000000.0;
            point.dDirection = data.iAngle/1000.0;
            point.dHeight = data.iHeight/100.0;
            point.dSpeed = data.iSpeed;
            point.sGpsTime = data.stTime.ToTimeString();

            // Invalid coordinates are dropped before they change pu.position, so the PU keeps its
            // last valid position.
            if ((BVMapAdapter.ValidLatLngValue(point.stPoint.dLat)) &&
                (BVMapAdapter.ValidLatLngValue(point.stPoint.dLng)))
            {
                pu.position.dLat = point.stPoint.dLat;
                pu.position.dLng = point.stPoint.dLng;
                m_globalParam.mapReviewList.onGpsDialogData(pu, point, data);
            }
        }

        /// <summary>
        /// Translates the base conference list into the conference model and passes it with the
        /// request index to the left panel. On left panel index 4 the list of managed conferences
        /// is requested as well.
        /// </summary>
        override public void onGetConferenceList(System.Collections.ArrayList confBaseList, int iTargetIndex)
        {
            ArrayList confList = m_globalParam.conference.onGetConfListDoTranslate(confBaseList);
            m_globalParam.conferenceLeft.onGetConfList(confList, (FormSwitchConf.EnumGetConfList)iTargetIndex);

            if (4 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
            {
                m_globalParam.conferenceLeft.GetManagedConfiList();
            }
        }

        /// <summary>
        /// Passes deleted conferences to the message manager form only while that form exists.
        /// </summary>
        override public void onGetDelConferenceList(System.Collections.ArrayList confBaseList)
        {
            if (null != m_globalParam.formMessageManager)
            {
                m_globalParam.formMessageManager.onGetDelConfList(confBaseList);
            }
        }
        /// <summary>
        /// A conference whose mode has the general-call bit goes to the general-call path only;
        /// others go to both the left panel and the dispatch window.
        /// </summary>
        override public void onConferenceCreate(GARNEMEX_Conf_BaseInfo conf, GARNEMEX_Conf_Participator_Info creater)
        {
            if ((conf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0)
            {
                m_globalParam.conferenceLeft.onCreateConfForGeneralCall(m_globalParam.conference.onConfCreate(conf, creater));
            }
            else
            {
                m_globalParam.conferenceLeft.onCreateConf(m_globalParam.conference.onConfCreate(conf, creater));
                m_globalParam.dispitchWindow.onCreateConf(m_globalParam.conference.onConfCreate(conf, creater));
            }
            
        }

        /// <summary>
        /// Passes the online user list to every view that shows presence. Optional views are tested
        /// for null.
        /// </summary>
        override public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            if (null == m_globalParam)
            {
                return;
            }
            m_globalParam.personnalList.OnGetOnlineUserList(userList);
            m_globalParam.conferenceRight.onGetOnlineUserList(userList);
            m_globalParam.videoReview.onGetOnlineUserList(userList);            
            m_globalParam.conferenceLeft.onGetOnlineUserList(userList);
            if (null != m_globalParam.dispitchWindow)
            {
                m_globalParam.dispitchWindow.onGetOnlineUserList(userList);
            }
            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnGetOnlineUserList(userList);
            }
        }

        /// <summary>
        /// Finishes a deferred reply to a conference invitation once the user-level comparison is
        /// known. userData holds the command and conference packed by sendGetUserCmpResultCmd; it
        /// is read and freed here, so the caller must not free it again. A reply is then sent,
        /// conference info is requested and the native blocks are released.
        /// </summary>
        override public void onGetUserCmpResult(GARNEMEX_UCFG_User_CmpResult cmpResult, IntPtr userData)
        {
            //userData.szUserIdA/iRequestID 用于查询用户在范围内，我的权限能否范围用户的级别
            SelraRix.QueryCommon.QueryUserData qUserData = new SelraRix.QueryCommon.QueryUserData();
            qUserData = (SelraRix.QueryCommon.QueryUserData)Marshal.PtrToStructure(userData, typeof(SelraRix.QueryCommon.QueryUserData));
            Marshal.FreeHGlobal(userData);
            GARNEMEX_Command stCommand = (GARNEMEX_Command)(qUserData.userData);
            GARNEMEX_Conf_BaseInfo stConf = (GARNEMEX_Conf_BaseInfo)(qUserData.userData2);

            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(stCommand, ipCommand, false);

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            GARNEMEX_Conf_Participator_Info participator = new GARNEMEX_Conf_Participator_Info();
            stResult.stContent.iDataCount = 1;
            stResult.stContent.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            // The reply carries one empty participator record, which the native layer reads
            // through stContent.
            Marshal.StructureToPtr(participator, stResult.stContent.pData, true);

#region 会议级别
            bool bUseCmd = false;
            // A negative level closes a visible general-call window and leaves the existing
            // general-call conference, both with result 0, and bUseCmd triggers the conference
            // switch at the end. When neither window exists the result stays 0 and no switch
            // happens.
            if (cmpResult.iLevel < 0)
            {
                //3.1如果自己的窗口显示了会议主持人主动呼叫的类型，（表明为主动呼叫），需要返回结束
                if ((null != m_globalParam.generalCallWindow) &&
                    (true == m_globalParam.generalCallWindow.Visible))
                {
                    m_globalParam.generalCallWindow.Close();
                    stResult.iResult = 0;//同表面
                    bUseCmd = true;
                }
                //3.2非主动呼叫客户端加入会议，则需要删除会议
                if (null != m_globalParam.conferenceLeft.GetFormBeGeneralCall())
                {
                    Conference.Conf existConf
                        = m_globalParam.conferenceLeft.GetFormBeGeneralCall().CurrentConf;
                    if (null != existConf)
                    {
                        m_globalParam.conference.deleteConference(existConf.id, Conference.EExitStyle.EXIT);
                    }
                    m_globalParam.conferenceLeft.GetFormBeGeneralCall().OnDeleteConf(existConf);
                    stResult.iResult = 0;//同表面
                    bUseCmd = true;
                }
                                
            }
            else
            {
                // With a zero or positive level, the invitation is answered CONF_NOT_EXIST
                // whenever a general call is already shown; otherwise iResult keeps its default of
                // 0.
                if ((null != m_globalParam.generalCallWindow) &&
                    (true == m_globalParam.generalCallWindow.Visible))
                {
                    stResult.iResult = (int)(GARNEMEX_MSG_RESULT.GARNEMEX_RET_CONF_NOT_EXIST);
                }
                if (null != m_globalParam.conferenceLeft.GetFormBeGeneralCall())
                {
                    stResult.iResult = (int)(GARNEMEX_MSG_RESULT.GARNEMEX_RET_CONF_NOT_EXIST);
                }                
                
            }


            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);

            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.UTF8Encoding.UTF8.GetBytes(stConf.szID), 1);

            // The three native blocks are freed only after both SDK calls have returned, because
            // those calls read them.
            Marshal.FreeHGlobal(stResult.stContent.pData);
            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);

            // After the deferred reply, the left panel switches to the conference page, and the
            // general-call form is opened for a general-call conference unless one is already
            // open.
            if (true == bUseCmd)
            {
                m_globalParam.conferenceLeft.MoveToConference();
                if ((stConf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0
                    && (null == m_globalParam.conferenceLeft.GetFormBeGeneralCall()))
                {
                    ArrayList existConfs = m_globalParam.conferenceLeft.LeaveListenConf();
                    m_globalParam.conferenceLeft.ShowFormBeGeneralCall(existConfs, stConf.szID, false);
                }
            } 
#endregion
        }

        //找不到对方时，只删除会议
        public void onGetUserCmpResultFailed(IntPtr userData)
        {
            SelraRix.QueryCommon.QueryUserData qUserData = new SelraRix.QueryCommon.QueryUserData();
            qUserData = (SelraRix.QueryCommon.QueryUserData)Marshal.PtrToStructure(userData, typeof(SelraRix.QueryCommon.QueryUserData));
            Marshal.FreeHGlobal(userData);
            GARNEMEX_Command stCommand = (GARNEMEX_Command)(qUserData.userData);
            GARNEMEX_Conf_BaseInfo stConf = (GARNEMEX_Conf_BaseInfo)(qUserData.userData2);

            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(stCommand, ipCommand, false);

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            GARNEMEX_Conf_Participator_Info participator = new GARNEMEX_Conf_Participator_Info();
            stResult.stContent.iDataCount = 1;
            stResult.stContent.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, stResult.stContent.pData, true);

            {
                if ((null != m_globalParam.generalCallWindow) &&
                        (true == m_globalParam.generalCallWindow.Visible))
                {
                    m_globalParam.generalCallWindow.Close();
                }

                if (null != m_globalParam.conferenceLeft.GetFormBeGeneralCall())
                {
                    Conference.Conf existConf = m_globalParam.conferenceLeft.GetFormBeGeneralCall().CurrentConf;
                    if (null != existConf)
                    {
                        m_globalParam.conference.deleteConference(existConf.id, Conference.EExitStyle.EXIT);

                    }
                    m_globalParam.conferenceLeft.GetFormBeGeneralCall().OnDeleteConf(existConf);
                }
            }

            stResult.iResult = 0;//同表面

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);

            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.UTF8Encoding.UTF8.GetBytes(stConf.szID), 1);

            Marshal.FreeHGlobal(stResult.stContent.pData);
            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);


            m_globalParam.conferenceLeft.MoveToConference();
            if ((stConf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0
                && (null == m_globalParam.conferenceLeft.GetFormBeGeneralCall()))
            {
                ArrayList existConfs = m_globalParam.conferenceLeft.LeaveListenConf();
                m_globalParam.conferenceLeft.ShowFormBeGeneralCall(existConfs, stConf.szID, false);
            }
        }

        /// <summary>
        /// Acts only on the list-finished code: once the user search ends, the online user list is
        /// requested for the default session.
        /// </summary>
        public override void OnSearchUserListNotify(int code, object userData)
        {
            if (code != (int)SelraRix.UCFG_SEARCH_MSG_TYPE.UCFG_SEARCH_MSG_LIST_FILISH)
            {
                return;
            }
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            m_globalParam.personnalList.GetOnlineUserList(m_globalParam.garnemexSession.DefaultSession);
        }

        /// <summary>
        /// Removes the participant from the conference model and refreshes the left panel with the
        /// conference that onDelUser returns.
        /// </summary>
        override public void onConfDelParticipator(string confId, GARNEMEX_Conf_Participator_Info info)
        {
            Conference.Conf tmpConf 
                = m_globalParam.conference.onDelUser(confId, info);
            m_globalParam.conferenceLeft.refreshCurrentConf(tmpConf);
        }

        /// <summary>
        /// Marks the conference as joined, shows it again, and asks the SDK for fresh conference
        /// info so the participant list is reloaded.
        /// </summary>
        override public void onConfJoinParticipator(string confId)
        {
            Conference.Conf tmpConf 
                = m_globalParam.conference.onConfJoint(confId);
            m_globalParam.conferenceLeft.onReturnConf(tmpConf);

            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.UTF8Encoding.UTF8.GetBytes(confId), 1);
        }

        /// <summary>
        /// A participant change only tells the left panel to check whether managed conference info
        /// needs reloading.
        /// </summary>
        override public void onConfModParticipator(string confId, GARNEMEX_Conf_Participator_Info info)
        {
            m_globalParam.conferenceLeft.isRefreshManageConfInfo();
        }

        /// <summary>
        /// Passes the conference returned by onConferenceStart back to the left panel.
        /// </summary>
        override public void onConferenceStart(string confId)
        {
            m_globalParam.conferenceLeft.refreshCurrentConf(
                m_globalParam.conference.onConferenceStart(confId));
        }

        /// <summary>
        /// Same refresh after a conference stops.
        /// </summary>
        override public void onConferenceStop(string confId)
        {
            Conference.Conf tmpConf 
                = m_globalParam.conference.onConferenceStop(confId);
            m_globalParam.conferenceLeft.refreshCurrentConf(tmpConf);
        }

        /// <summary>
        /// Same refresh after conference settings change.
        /// </summary>
        override public void onConfInfoModify(GARNEMEX_Conf_BaseInfo info)
        {
            m_globalParam.conferenceLeft.refreshCurrentConf(
                m_globalParam.conference.onConferenceModify(info));
        }

        /// <summary>
        /// A successful add of a participant triggers the same check for reloading managed info.
        /// </summary>
        override public void onConfAddParticipatorSuccess()
        {
            m_globalParam.conferenceLeft.isRefreshManageConfInfo();
        }

        /// <summary>
        /// Passes the invitee's answer to the general-call window when that window exists.
        /// </summary>
        override public void onConfAddParticipatorBeAgreeOrRefuse(string confId,
                    GARNEMEX_Conf_Participator_Info info,bool agree)
        {
            if (null != m_globalParam.generalCallWindow)
            {
                m_globalParam.generalCallWindow.onConfAddParticipatorBeAgreeOrRefuse(confId,
                    info,agree);
            }
        }

        /// <summary>
        /// A returned conference needs no action here.
        /// </summary>
        override public void onConferenceReturn(string confId)
        {

        }

        /// <summary>
        /// Tells the left panel that returning to a conference failed.
        /// </summary>
        override public void onRetrunConfFailed(string confId)
        {
            m_globalParam.conferenceLeft.onReturnConfFailed(confId);
        }

        /// <summary>
        /// Sends conference info to the form that requested it. While the message manager form
        /// exists, info with target index 4 goes there and all other info is dropped. Otherwise the
        /// conference model is updated and the result goes to the general-call form (general-call
        /// mode) or to the left panel, and also to the dispatch window unless the target index is
        /// 3.
        /// </summary>
        override public void onGetConfInfo(ConferenceInfo info,int iTargetIndex)
        {
            if (null != m_globalParam.formMessageManager)
            {
                if (4 == iTargetIndex)
                {
                    m_globalParam.formMessageManager.onGetConfInfo(info);
                }
                return;
            }
            Conference.Conf tmpConf 
                = m_globalParam.conference.onConferenceGetInfo(info,iTargetIndex);
            if ((tmpConf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0)
            {
                if (null != m_globalParam.conferenceLeft.GetFormBeGeneralCall())
                {
                    m_globalParam.conferenceLeft.OnGetConfInfoForFormBeGeneralCall(tmpConf);
                }
            }
            else
            {
                if (3 != iTargetIndex)
                {
                    m_globalParam.conferenceLeft
                        .onGetConfInfo(tmpConf, (Conference.Conf.ConfType)iTargetIndex);
                    m_globalParam.dispitchWindow.onGetConfInfo(tmpConf);
                }
                else
                {
                    m_globalParam.conferenceLeft
                        .onGetConfInfo(tmpConf, (Conference.Conf.ConfType)iTargetIndex);
                }
            }
            
        }
        
        /// <summary>
        /// Passes a participant's volume change to the conference model.
        /// </summary>
        override public void onConfParticipatorVolumeChange(string confId, GARNEMEX_Conf_Participator_Info info)
        {
            m_globalParam.conference.onConfParticipatorVolumeChange(confId, info);
        }

        /// <summary>
        /// Shows an incoming IM message in the conference left panel and lets the main form react
        /// to it as well.
        /// </summary>
        override public void onGetIMMsg(IMMsgData IMdata)
        {
            m_globalParam.conferenceLeft.onGetIMMsg(IMdata, true);
            m_globalParam.MonitorMainForm.OnGetIMMsg(IMdata);
        }

        /// <summary>
        /// Deleting a conference and exiting one both clear it from the left panel, the dispatch
        /// window and any general-call window.
        /// </summary>
        override public void onDeleteConf(string id)
        {
            m_globalParam.conferenceLeft.onDeleteConf(id);
            m_globalParam.dispitchWindow.onDeleteConf(id);
            if(null != m_globalParam.generalCallWindow)
            {
                m_globalParam.generalCallWindow.OndeleteConf(id);
            }
        }

        override public void onExitConf(string id)
        {
            m_globalParam.conferenceLeft.onDeleteConf(id);
            m_globalParam.dispitchWindow.onDeleteConf(id);
            if (null != m_globalParam.generalCallWindow)
            {
                m_globalParam.generalCallWindow.OndeleteConf(id);
            }
        }
        /// <summary>
        /// Forwards a participant's default conference to whichever user or PU info forms are open.
        /// </summary>
        override public void onConfParticipatorDefaultConf(GARNEMEX_Conf_BaseInfo conf, string szTargetID)
        {
            if (null != m_globalParam.formShowUserInfo)
            {
                m_globalParam.formShowUserInfo.GetConfParticipatorDefaultConf(conf, szTargetID);
            }
            if (null != m_globalParam.formShowPUInfo)
            {
                m_globalParam.formShowPUInfo.GetConfParticipatorDefaultConf(conf, szTargetID);
            }
        }

        /// <summary>
        /// Answers a conference-start command. A general-call conference is accepted. For another
        /// conference that is already known, the answer is yes if the user wants to return to it;
        /// otherwise the answer comes from HandleInvitationJoinConf: REFUSE refuses, PROMPT asks in
        /// a modal form, AGREE accepts, and any other value refuses. An unknown conference gets the
        /// default result. After replying, a general-call conference opens the general-call form
        /// when none is shown.
        /// </summary>
        override public void cuCommandConfStart(GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ipCommand, false);

            // Without a session the command is still released by the SDK call with no session and
            // no reply, so the native side does not keep it waiting.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            Conference.Conf tmpConf
                = m_globalParam.conference.getConf(conf.szID);
            if (null != tmpConf)
            {
                if ((conf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0)
                {
                    stResult.iResult = 0;//普通模式0,-65514 拒绝; 或者被叫需要用户二次选择
                }
                else
                {
                    if (tmpConf.m_bWantReturn)
                    {
                        stResult.iResult = 0;//同表面
                    }
                    else
                    {
                        if (m_globalParam.config.HandleInvitationJoinConf.Equals("REFUSE"))
                        {
                            stResult.iResult = (int)(GARNEMEX_MSG_RESULT.GARNEMEX_RET_UNSUCCESS);
                        }
                        else if (m_globalParam.config.HandleInvitationJoinConf.Equals("PROMPT"))
                        {
                            FormHandleConfStartInvite start = new FormHandleConfStartInvite(command, conf);
                            // ShowDialog blocks here until the operator answers, so the reply
                            // below waits for that answer.
                            if (System.Windows.Forms.DialogResult.OK == start.ShowDialog(m_globalParam.mainForm))
                            {
                                stResult.iResult = 0;//同表面
                            }
                            else
                            {
                                stResult.iResult = (int)(GARNEMEX_MSG_RESULT.GARNEMEX_RET_UNSUCCESS);
                            }
                        }
                        else if (m_globalParam.config.HandleInvitationJoinConf.Equals("AGREE"))
                        {
                            stResult.iResult = 0;//同表面
                        }
                        else
                        {
                            stResult.iResult = (int)(GARNEMEX_MSG_RESULT.GARNEMEX_RET_UNSUCCESS);
                        }
                    }

                    // The stored status is updated only for non-general-call conferences that are
                    // known, before the left panel is refreshed.
                    tmpConf.iStatus = conf.iConfStatus;
                    m_globalParam.conferenceLeft.refreshCurrentConf(tmpConf);
                }
            }

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);

            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);

            if ((conf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK) ) > 0
                && (null == m_globalParam.conferenceLeft.GetFormBeGeneralCall()))
            {
                m_globalParam.conferenceLeft.MoveToConference();
                ArrayList existConfs = m_globalParam.conferenceLeft.LeaveListenConf();
                m_globalParam.conferenceLeft.ShowFormBeGeneralCall(existConfs, conf.szID, true);
            }
        }

        /// <summary>
        /// Answers an invitation to join a conference. A non-general-call invitation is accepted at
        /// once. For a general call, the answer is 0 when a general-call window exists but is
        /// hidden. Otherwise the answer is deferred: a user comparison is queried, for the current
        /// user or for the creator of the general call already shown, and onGetUserCmpResult or
        /// onGetUserCmpResultFailed sends the reply later.
        /// </summary>
        override public void cuCommandConfAddParticipator(GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command,ipCommand,false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            // command.iTimeOut is in milliseconds and is turned into seconds, for example 30000
            // gives 30. The form is created but not shown here; its UserInput fills the
            // participator alias.
            FormTimeOutConfirm confirm = new FormTimeOutConfirm(
                    command.iTimeOut / 1000,
                    conf.szName + "会议邀请",
                    false,false);
            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            GARNEMEX_Conf_Participator_Info participator = new GARNEMEX_Conf_Participator_Info();
            participator.szAliasName = confirm.UserInput;

            stResult.stContent.iDataCount = 1;
            stResult.stContent.pData = Marshal.AllocHGlobal(
                Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator,stResult.stContent.pData,true);

            if ((conf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0)
            {
                if (null == m_globalParam.conferenceLeft.GetFormBeGeneralCall())
                {
                    if ((null != m_globalParam.generalCallWindow) && 
                        (false == m_globalParam.generalCallWindow.Visible))
                    {//普通模式0,-65514 拒绝; 或者被叫需要用户二次选择
                        stResult.iResult = 0;
                    }
                    else
                    {
                        // The deferred path returns before the reply, so the invitation is
                        // answered later through the comparison result.
                        sendGetUserCmpResultCmd(m_globalParam.currentUser.id, command, conf);
                        return;
                    }
                }
                else
                {
                    string account = m_globalParam.conferenceLeft.GetFormBeGeneralCall().CurrentConf.creater.cuUserName;
                    sendGetUserCmpResultCmd(account, command, conf);
                    return; 
                }
                
            }
            else
            {
                stResult.iResult = 0;//同表面
            }
            m_globalParam.conferenceLeft.MoveToConference();

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);
            
            // The reply is sent before the conference info request, so the server has the answer
            // before it is asked for details.
            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    Encoding.UTF8.GetBytes(conf.szID), 1);

            Marshal.FreeHGlobal(stResult.stContent.pData);
            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);

            // A general-call invitation accepted here opens the general-call form with false as
            // its last argument; cuCommandConfStart passes true instead.
            if ( (conf.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0
                && (null == m_globalParam.conferenceLeft.GetFormBeGeneralCall()) )
            { 
                ArrayList existConfs = m_globalParam.conferenceLeft.LeaveListenConf();
                m_globalParam.conferenceLeft.ShowFormBeGeneralCall(existConfs, conf.szID, false);

            }  
        }

        // 发送查询命令，看是否能够查到, 有无主动权
        bool sendGetUserCmpResultCmd(string account, GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return false;
            }
            bool result = false;
            //userData.szUserIdA/iRequestID 用于查询用户在范围内，我的权限能否范围用户的级别
            GARNEMEX_UCFG_User_Comparison comparison = new GARNEMEX_UCFG_User_Comparison();
            comparison.szUserIdA = account;
            comparison.iApplierIDB = command.iSourceID;
            IntPtr userTest = Marshal.AllocHGlobal(Marshal.SizeOf(comparison));
            Marshal.StructureToPtr(comparison, userTest, false);
            //预设回调函数参数
            SelraRix.QueryCommon.QueryUserData qUserData = new SelraRix.QueryCommon.QueryUserData();
            qUserData.userData = command;
            qUserData.userData2 = conf;
            IntPtr userData = Marshal.AllocHGlobal(Marshal.SizeOf(qUserData));
            Marshal.StructureToPtr(qUserData, userData, false);
            result = BVSDKAdapter.SUCCEEDED(
                BVSDKAdapter.ManagedLayer_GetUserCmpResult(
                    m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    userTest, userData));
            if (false == result)
            {
                m_globalParam.cuToInterface.showMessageBox(new EventRecord("用户间权限查询失败"), SHOW_MSG_TYPE.SHOW_MSG_BOX_MSG);
                Marshal.FreeHGlobal(userTest);
            }
            return result;
        }

        /// <summary>
        /// Answers a request to speak with result 0 when the conference is known. The requester is
        /// named as "user(address)" or, for ids starting with "PU_", by the PU's name, or by the
        /// raw id when the PU is unknown. For an unknown conference iResult keeps its default.
        /// </summary>
        override public void cuCommandConfApplySpeakParticipator(GARNEMEX_Command command, GARNEMEX_Conf_Participator_Info info)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command,ipCommand,false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            Conference.Conf tmpConf
                = m_globalParam.conference.getConf(command.szTargetID);
            if (null != tmpConf)
            {            
                string partyInfo="";
                if(!info.szID.StartsWith("PU_"))
                {
                    partyInfo = (info.szUserName + "(" + info.szAddr + ")");
                }
                else
                {
                    Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, info.szID);
                    if (null == pu)
                    {
                        partyInfo = info.szID;
                    }
                    else
                    {
                        partyInfo = pu.Name;
                    }
                }
                
                FormTimeOutConfirm confirm = new FormTimeOutConfirm(
                    command.iTimeOut / 1000,
                    partyInfo + "申请发言",
                    false,false);
                stResult.iResult = 0;
            }

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);
            
            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);     
        }

        /// <summary>
        /// Answers an invitation to speak with result 0 for a known conference. For an unknown
        /// conference the command is released through the SDK without a session or reply.
        /// </summary>
        override public void cuCommandConfInviteSpeakParticipator(GARNEMEX_Command command)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command,ipCommand,false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            Conference.Conf tmpConf
                = m_globalParam.conference.getConf(command.szTargetID);
            if (null == tmpConf)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        IntPtr.Zero,
                        ipCommand,
                        IntPtr.Zero);
                return;
            }
            FormTimeOutConfirm confirm = new FormTimeOutConfirm(
                    command.iTimeOut / 1000,
                    tmpConf.id + "点名发言",
                    false, false);
            stResult.iResult = 0;

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);
            
            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);
        }

        /// <summary>
        /// Accepts a participant's request to join with result 0. The text built for the confirm
        /// form lists address, user name and target conference id.
        /// </summary>
        override public void cuCommandConfJoinParticipator(GARNEMEX_Command command, GARNEMEX_Conf_Participator_Info joinUsr)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command,ipCommand,false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            FormTimeOutConfirm confirm = new FormTimeOutConfirm(
                    command.iTimeOut / 1000,
                    joinUsr.szAddr + "(" + joinUsr.szUserName + ")\n请求加入会议" + command.szTargetID,
                    false, false);
            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            stResult.iResult = 0;

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);
            
            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);
     
        }

        /// <summary>
        /// Answers a device request to open a dialog. For a P2P dialog, stream direction N is a
        /// hang-up and SEND is an incoming voice call, which is accepted or refused in a modal
        /// invitation form. For a transparent dialog, an existing command window is reset or closed
        /// and a new window or the PU open handler is used. All other dialog types, and a P2P
        /// request when p2pTalk is null, are answered with the default result.
        /// </summary>
        override public void cuCommandPuOpenDialog(GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ipCommand, false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;
            if ((int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_P2P ==
                stOpenDialog.iType)
            {
                if (null != m_globalParam.p2pTalk)
                {
                    P2PTalkNode node 
                        = m_globalParam.p2pTalk.FindP2PTalkNode(command.szSourceID, command.iSourceID);
                    bool bReject = false;
                    // A hang-up ends a running voice call with this node, or else closes a pending
                    // invitation form. Both paths return before any reply is sent.
                    if ((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N == stOpenDialog.iAVStreamDir)
                    {//挂断
                        if ((null != node) && 
                            (P2PTalkNode.EVoiceCallStatus.Chating == node.VoiceCallStatus))
                        {
                            m_globalParam.p2pTalk.VoiceCallHangUpByApp(command.szSourceID, command.iSourceID);
                            return;
                        }
                        //屏蔽掉了声音来电提示对话框
                        if (null != m_globalParam.formVoiceCallInvitation)
                        {
                            m_globalParam.formVoiceCallInvitation.CloseForm();
                        }
                        return;
                    }//处理视音频呼叫
                    else if ((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_SEND == stOpenDialog.iAVStreamDir)
                    {
                        // A second call is refused with NOT_PROCESSED while a voice call is in
                        // progress or an invitation form is already open, so only one invitation
                        // is shown at a time.
                        P2PTalkNode talkNode = m_globalParam.p2pTalk.GetCurrentVoiceCallTalkNode();
                        if (null != talkNode)
                        {
                            bReject = true;
                        }
                        else
                        {
                            if (null == m_globalParam.formVoiceCallInvitation)
                            {
                                m_globalParam.formVoiceCallInvitation = new FormVoiceCallInvitation(m_globalParam, command, stOpenDialog);
                                m_globalParam.MonitorMainForm.StartPlayPhoneRingSound();
                                // The modal form blocks until answered. It is then disposed and
                                // the field cleared, so the next call can open a new form and
                                // disconnect handlers no longer reach this one.
                                DialogResult bResult = m_globalParam.formVoiceCallInvitation.ShowDialog(m_globalParam.mainForm);


                                m_globalParam.formVoiceCallInvitation.Dispose();
                                m_globalParam.formVoiceCallInvitation = null;
                                if (DialogResult.OK == bResult)
                                { 
                                    stResult.iResult = 0;
                                    m_globalParam.p2pTalk.AgreeVoiceCallInvitation(command, stOpenDialog, node);                                
                                }
                                else
                                {
                                    stResult.iResult = (int)GARNEMEX_MSG_RESULT.GARNEMEX_RET_UNSUCCESS;
                                }
                            }
                            else
                            {
                                bReject = true;
                            }

                            
                        }
                    }
                    if (true == bReject)
                    {
                        stResult.iResult = (int)GARNEMEX_MSG_RESULT.GARNEMEX_RET_NOT_PROCESSED;
                    }
                }                
            }
            else if ((int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_TRANSPARENT ==
                stOpenDialog.iType)
            {
                // A transparent request without content returns before any reply is sent.
                if (IntPtr.Zero == command.stMsgContent.pData)
                {
                    return;
                }
                // bShow is decided before an existing window is closed below, so a direction-N
                // request can still count that window when deciding.
                bool bShow=IsShowFormCommandDialog(stOpenDialog);
                FormCommandDialog formPuOpen = FindFormCommandDialog(stOpenDialog);
                if (null != formPuOpen)
                {
                    // A request for the same PU and channel with any direction other than N reuses
                    // the open window; direction N closes it and goes on.
                    if ((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N != stOpenDialog.iAVStreamDir)
                    {
                        formPuOpen.Reset(command, stOpenDialog);
                        return;
                    }
                    formPuOpen.Close();
                }

                bool bShowCommand = false;
                // Both ids are compared without their first two characters, so ids that differ
                // only in their prefix count as the same device. Example: "PU_7A" and "XX_7A" both
                // become "_7A". Either id shorter than two characters makes Substring throw.
                string sourceId = command.szSourceID.Substring(2);
                string targetId = stOpenDialog.szID.Substring(2);
                if (sourceId.Equals(targetId, StringComparison.Ordinal))
                {
                    // When the device asks to open a dialog on itself, PuOpenDialog set to true
                    // sends the request to the video review instead of a command window.
                    if (m_globalParam.config.PuOpenDialog)
                    {
                        bShowCommand = false;
                    }
                    else
                    {
                        bShowCommand = true;
                    }
                }
                else
                {
                    bShowCommand = true;
                }

                if (bShowCommand)
                {
                    stResult.iResult = 0;
                    // Result 0 is returned even when no window is shown, so a request that the
                    // rules below turn down is still acknowledged.
                    if (bShow)
                    {
                        FormCommandDialog again = new FormCommandDialog(m_globalParam, command, stOpenDialog);
                        again.Show(m_globalParam.mainForm);
                        if (null != m_formCmdDialog)
                        {
                            // Each window shown is tracked so that FindFormCommandDialog can find
                            // it and RemoveFormCommandDialog can drop it when it closes.
                            m_formCmdDialog.Add(again);
                        }
                    }
                }
                else
                {//打开GPS窗口
                    stResult.iResult = 0;
                    m_globalParam.videoReview.onPuOpenDialog(stOpenDialog);
                }
            }

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);

            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);         
        }

        /// <summary>
        /// Command windows currently open. The constructor sets this to a new list again.
        /// </summary>
        private ArrayList m_formCmdDialog = new ArrayList();
        // Set once the operator closes a command window with its ignore box ticked: later requests
        // open no window, so none is forwarded.
        private bool m_bIgnoreCmdDialog = false;
        /// <summary>
        /// Returns the first open command window for the same device id and channel index, or null.
        /// </summary>
        private FormCommandDialog FindFormCommandDialog(GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            if (null != m_formCmdDialog)
            {
                for (int i = 0; i < m_formCmdDialog.Count; i++)
                {
                    FormCommandDialog commandDlg = m_formCmdDialog[i] as FormCommandDialog;
                    if (null != commandDlg)
                    {
                        if ((commandDlg.STOpenDialog.szID.Equals(stOpenDialog.szID))
                            && (commandDlg.STOpenDialog.iChannelIndex == stOpenDialog.iChannelIndex))
                        {
                            return commandDlg;
                        }
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Called when a command window closes. It drops the window from the list and records its
        /// ignore choice.
        /// </summary>
        public override void RemoveFormCommandDialog(FormCommandDialog formCommandDialog)
        {
            if (null != m_formCmdDialog)
            {
                m_formCmdDialog.Remove(formCommandDialog);
            }
            // The OR keeps the flag set once any window asked to ignore later requests; closing a
            // later window without the box ticked does not clear it.
            m_bIgnoreCmdDialog = m_bIgnoreCmdDialog || formCommandDialog.IgnoreLater;
        }


        /// <summary>
        /// Decides whether a transparent request should show a command window. It is false while
        /// requests are being ignored or when the channel is unknown. It is true when the channel
        /// has no browse dialog and the direction is above N, or is N with a window already open
        /// for it. It is also true when a browse dialog opened from map play exists and the
        /// direction is N.
        /// </summary>
        private bool IsShowFormCommandDialog(GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            if (!m_bIgnoreCmdDialog && (null != m_globalParam) && (null != m_globalParam.garnemexSession))
            {
                Channel channel = m_globalParam.garnemexSession.getChannel(
                        m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
                if ((null != channel) && (null != m_globalParam.garnemexDialog))
                {
                    FormCommandDialog formPuOpen = FindFormCommandDialog(stOpenDialog);
                    Dialog garnemexDialog = m_globalParam.garnemexDialog.getDialog(channel, SelraRix.CuDialog.EDlgOpenType.DO_BROWSE);
                    if ((null == garnemexDialog)
                        && ((stOpenDialog.iAVStreamDir > (int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N)
                        || (((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N == stOpenDialog.iAVStreamDir)
                        && (null != formPuOpen)))
                        || //为地图加打开，存在核心功能对话框但地图加打开，显示PU打开窗口, N标志下
                        ((null != garnemexDialog)
                        && (0 != ((int)OPENDIALOGTYPE.OPENDIALOG_TYPE_MAP_PLAY & garnemexDialog.m_iSourceType))
                        && ((int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N == stOpenDialog.iAVStreamDir)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Passes a PU's open-dialog request to the video review when it exists.
        /// </summary>
        public override void onPuOpenDialog(GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            if ((null != m_globalParam)&&(null != m_globalParam.videoReview))
            {
                m_globalParam.videoReview.onPuOpenDialog(stOpenDialog);
            }
        }

        /// <summary>
        /// Handles a kick-out. A localized message is built from the reason, the command is
        /// answered with result 0, and then a modal notice is shown without a cancel button.
        /// Deleted-user, kick-out and re-login reasons also call NotAllowRetry; normal, overload
        /// and unwell do not. For an unknown reason the message stays empty.
        /// </summary>
        override public void cuCommandCuKickOut(GARNEMEX_Command command, GARNEMEX_UCFG_Kickout stKickout)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ipCommand, false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            string reason = String.Empty;
            string message = String.Empty;
            string details = String.Empty;
            string disconnect = String.Empty;

            switch (stKickout.m_iReason)
            {
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_NORMAL:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_NORMAL", "常规操作");
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_NORMAL", "下线原因:{0}");
                    message = String.Format(details, reason);
                    break;
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_OVERLOAD:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_OVERLOAD", "服务器超载");
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_OVERLOAD", "下线原因:{0}");
                    message = String.Format(details, reason);
                    break;
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_DELUSER:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_DELUSER", "删除用户操作");
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_DELUSER", "您的账户已被 {0} 删除");
                    disconnect = SelraRix.MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                    disconnect = String.Format(disconnect, reason);
                    message = String.Format(details, stKickout.szSourceId);
                    message = message + "\n\n" + disconnect;
                    m_globalParam.garnemexSession.NotAllowRetry();
                    break;
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_KICKOUT:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_KICKOUT", "踢出用户");
                    // The kick-out text takes the kicker's address in {0} and the source id in
                    // {1}.
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_KICKOUT", "您已被 {0}:{1} 强制下线");
                    disconnect = SelraRix.MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                    disconnect = String.Format(disconnect, reason);
                    message = String.Format(details, stKickout.sAddr, stKickout.szSourceId);
                    message = message + "\n\n" + disconnect;
                    m_globalParam.garnemexSession.NotAllowRetry();
                    break;
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_UNWELL:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_UNWELL", "未知");
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_UNWELL", "下线原因:{0}");
                    message = String.Format(details, reason);
                    break;
                case (int)GARNEMEX_KICKOUT_REASON.GARNEMEX_KICKOUT_REASON_RELOGIN:
                    reason = SelraRix.MultiLanguage.ConvertString("CuKickout", "REASON_RELOGIN", "您的账号在另一地点登录，您被迫下线");
                    details = SelraRix.MultiLanguage.ConvertString("CuKickout", "Details_RELOGIN", "该账户已在 {0} 登录");
                    disconnect = SelraRix.MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                    // For re-login the address goes into the details text, which then fills the
                    // offline-reason line; the fixed reason text comes first.
                    details = String.Format(details, stKickout.sAddr);
                    disconnect = String.Format(disconnect, details);
                    message = reason + "\n\n" + disconnect;
                    m_globalParam.garnemexSession.NotAllowRetry();
                    break;
            }

            // Timeout is given in milliseconds and is turned into seconds for the notice form.
            FormTimeOutConfirm confirm = new FormTimeOutConfirm(
                    command.iTimeOut / 1000,
                    message, false, false);
            confirm.showCancelBtn(false);  //使ESC键失效，避免强制退出

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;
            stResult.iResult = 0;

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);

            //会话断掉时不进行应答
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        IntPtr.Zero,
                        ipCommand,
                        IntPtr.Zero);

            }
            else
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                            m_globalParam.garnemexSession.DefaultSession.session,
                            ipCommand,
                            ipReply);
            }


            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);

            // The notice is shown only after the reply has been sent and the native blocks freed,
            // so the server is not kept waiting on the operator.
            confirm.ShowDialog(m_globalParam.mainForm);
        }

        /// <summary>
        /// Acknowledges an IM command with result 0. A command without content returns before any
        /// reply is sent; the message itself is not read here.
        /// </summary>
        override public void cuCommandIMMessage(GARNEMEX_Command command, GARNEMEX_IM_Msg iM_Msg)
        {
            IntPtr ipCommand = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, ipCommand, false);

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                     IntPtr.Zero,
                     ipCommand,
                     IntPtr.Zero);
                Marshal.FreeHGlobal(ipCommand);
                return;
            }

            if (IntPtr.Zero == command.stMsgContent.pData)
            {
                return;
            }

            GARNEMEX_Event_SessionCmd stResult = new GARNEMEX_Event_SessionCmd();
            stResult.iPercent = (int)GARNEMEX_Event_Progress.GARNEMEX_EVENT_PROGRESS_TO_END;

            stResult.iResult = 0;

            IntPtr ipReply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(stResult, ipReply, true);
            
            BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle,
                        m_globalParam.garnemexSession.DefaultSession.session,
                        ipCommand,
                        ipReply);

            Marshal.FreeHGlobal(ipReply);
            Marshal.FreeHGlobal(ipCommand);
        }

        /// <summary>
        /// Passes conference notifications unchanged to the conference model.
        /// </summary>
        override public void onConferenceNotify(int submethod, string confId, object info)
        {
            m_globalParam.conference.onConfNotify(submethod, confId, info);
        }

        /// <summary>
        /// 网录列表。因为获取网录列表后需要filter文件，filter完成后，才能变换按钮为
        /// 开启，关闭锁定，解锁，删除。在此之前，filter按钮不能点击，其它命令按钮禁用。
        /// </summary>
        /// <param name="nruList"></param>
        override public void onGetNruList(GARNEMEX_NRUCFG_NRUItem[] nruList)
        {
            m_globalParam.nruList.onGetNruList(nruList);
            m_globalParam.recordCheck.refreshNruList();
            m_globalParam.picCompareLeft.refreshPuList();
        }

        /// <summary>
        /// Passes an FTP login to the panel that is showing: index 5 goes to the picture compare
        /// panel, and indexes 1 and 2 go to both the NRU list and the PU FTP list. Logins on other
        /// pages are not forwarded.
        /// </summary>
        override public void onFtpLoginOk(IntPtr ftpSessionId)
        {
            int currentBtn = (int)m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx;
            if (5 == currentBtn)
            {
                m_globalParam.picCompareLeft.onLoginNruFtpOk(ftpSessionId);
            }
            else if ((1 == currentBtn) ||
                (2 == currentBtn))
            {
                m_globalParam.nruList.onLoginNruOk(ftpSessionId);
                m_globalParam.puFtpList.onFtpLoginOk(ftpSessionId);
            }
        }

        /// <summary>
        /// Failures go to both lists; each one ignores sessions that are not its own.
        /// </summary>
        override public void onFtpLoginFailed(IntPtr ftpSessionId)
        {
            m_globalParam.nruList.onLoginNruFailed(ftpSessionId);

            m_globalParam.puFtpList.onFtpLoginFailed(ftpSessionId);
        }

        /// <summary>
        /// Only the NRU list follows FTP logouts.
        /// </summary>
        override public void onFtpLogout(IntPtr ftpSession)
        {
            m_globalParam.nruList.onLogoutNru(ftpSession);
        }

        /// <summary>
        /// Routes FTP file-search results. On page index 5 they all go to picture compare.
        /// Otherwise a zero result enables the filter button, and the records go to the NRU list
        /// when the session belongs to a known NRU, else to the PU FTP list.
        /// </summary>
        override public void onFtpGetRecordFile(IntPtr ftpSession, GARNEMEX_FTP_RecordFileInfo[] records, int result, IntPtr pUserData)
        {
            NruList.Nru nru = m_globalParam.nruList.getNru(ftpSession);
            int recdPlayRemote = (int)m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx;
            if (5 == recdPlayRemote)
            {
                m_globalParam.picCompareRight.onGetSearchResult(nru, records, result);
                return;
            }
            if (0 == result)
            {
                m_globalParam.recordCheck.enable_buttonFilter(true);
            }
            if (null != nru)
            {
                m_globalParam.nruList.onGetFilterResult(nru, records, result, pUserData);
            }
            else
            {
                m_globalParam.puFtpList.onGetFilterResult(ftpSession, records, result);
            }
        }

        /// <summary>
        /// Failed searches go to both lists, as with login failures.
        /// </summary>
        override public void onFtpGetRecordFileFailed(IntPtr ftpSession, IntPtr pUserData)
        {
            m_globalParam.nruList.onFilterFailed(ftpSession);

            m_globalParam.puFtpList.onFilterFailed(ftpSession);
        }

        /// <summary>
        /// A directory-created event is forwarded only on page index 5.
        /// </summary>
        override public void onFtpMkdir(IntPtr ftpSession, int cmd)
        {
            int currentBtn = (int)m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx;

            if (5 == currentBtn)
            {
                m_globalParam.picCompareLeft.onFtpMkdir(ftpSession);
            }
        }

        /// <summary>
        /// A failed transfer close stops the transfer in the record check before the NRU list is
        /// told.
        /// </summary>
        override public void onFtpTransferCloseFailed(IntPtr hTransfer)
        {
            m_globalParam.recordCheck.stopTransfer(hTransfer);//原接口有此处理
            m_globalParam.nruList.onTransferCloseFailed(hTransfer);
        }

        /// <summary>
        /// On page index 5 a finished transfer is reported as both a download and an upload result
        /// of picture compare; otherwise the NRU and PU FTP lists handle it.
        /// </summary>
        override public void onFtpTransferCloseSuccess(IntPtr hTransfer)
        {
            int currentBtn = (int)m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx;
            if (5 == currentBtn)
            {
                m_globalParam.picCompareRight.onFtpDownloadSuccess(hTransfer);
                m_globalParam.picCompareLeft.onFtpUploadSuccess(hTransfer);
            }
            else
            {
                m_globalParam.nruList.onTransferCloseSuccess(hTransfer);
                m_globalParam.puFtpList.onTransferCloseSuccess(hTransfer);
            }
        }

        /// <summary>
        /// The PU FTP list gets only the received amount, while the NRU list also gets the total
        /// and the user data.
        /// </summary>
        override public void onFtpTransferProgress(IntPtr hTransfer, int receivedKb,
                                          int totalKb, IntPtr pUserData)
        {
            m_globalParam.puFtpList.setTransferPercent(hTransfer, receivedKb,
                                    RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD);
            //传输完成时还知道是否完成，完成后100
            m_globalParam.nruList.setTransferPercent(hTransfer, receivedKb, totalKb, pUserData);
        }

        /// <summary>
        /// Updates the online flag of a known NRU. Unknown ids are ignored.
        /// </summary>
        override public void onNruOnOffLine(string id, bool online)
        {
            NruList.Nru nru = m_globalParam.nruList.getNru(id);
            if (null == nru)
            {
                return;
            }
            nru.onlineStatus = online;
        }
        
        /// <summary>
        /// When the remote PU group list arrives, the tree is updated and info is requested for
        /// every group. A null global state is ignored.
        /// </summary>
        override public void onGetRemotePuGroupList()
        {
            if (null == m_globalParam)
            {
                return;
            }
            if (null != m_globalParam.videoReview)
            {
                m_globalParam.videoReview.onGetRemotePuGroupList();
            }
            if (null != m_globalParam.remotePuGroup)
            {
                m_globalParam.remotePuGroup.GetAllGroupInfo();
            }
        }

        /// <summary>
        /// Marks the group-info command (type 131081, operation -1) done in the sender before the
        /// tree shows the group. Unknown group ids return before sendDone.
        /// </summary>
        override public void onGetRemotePuGroupInfo(string id)
        {
            SelraRix.RemotePuGroup.Group group = m_globalParam.remotePuGroup.getGroup(id);
            if (null == group)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = group;
            cmd.commandType = 131081;
            cmd.commandOper = -1;
            m_globalParam.netCmdSender.sendDone(cmd);

            m_globalParam.videoReview.onGetRemotePuGroupInfo(group);
        }

        /// <summary>
        /// Adding, changing or deleting a remote group all rebuild the default session's tree
        /// instead of patching one node.
        /// </summary>
        override public void onAddRemotePuGroup(string id)
        {
            if ((null != m_globalParam) &&
                (null != m_globalParam.garnemexSession) &&
                (null != m_globalParam.garnemexSession.DefaultSession) &&
                (null != m_globalParam.videoReview))
            {
                m_globalParam.videoReview.refreshSession(m_globalParam.garnemexSession.DefaultSession);
            }
        }
        override public void onModRemotePuGroup(string id)
        {
            onAddRemotePuGroup(id);
        }
        override public void onDelRemotePuGroup(string id)
        {
            onAddRemotePuGroup(id);
        }
        //文件拍屏
        override public void onGetPuPicture(string id, GARNEMEX_PUCFG_Picture picture)
        {
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                m_globalParam.picCompareLeft.onGetPuSynCmd(id, picture);
            }
        }

        /// <summary>
        /// Runs every linked action in list order; sourceList is not read here.
        /// </summary>
        override public void onLinkActionNotify(GARNEMEX_Event_Source[] sourceList, GARNEMEX_Event_Action[] actionList)
        {
            
            foreach (GARNEMEX_Event_Action action in actionList)
            {
                m_globalParam.doLinkAction.doAction(action);
            }
            
        }

        /// <summary>
        /// Runs one linked action that opens a dialog.
        /// </summary>
        override public void onLinkActionNotifyAction(
            GARNEMEX_Event_Action action,
            GARNEMEX_Event_Action_OpenDialog openDialog)
        {
            m_globalParam.doLinkAction.doAction(action, openDialog);
        }

        /// <summary>
        /// 获取PU区域列表
        /// </summary>
        override public void onGetPuRegionList(Pu pu, GARNEMEX_Region_Base[] regionBases)
        {
            m_globalParam.mapReviewList.OnGetPuResionList(pu, regionBases);
        }

        /// <summary>
        /// Passes one region's details to the map review list.
        /// </summary>
        override public void onGetRegion(GARNEMEX_Region_Info regionInfo)
        {
            m_globalParam.mapReviewList.OnGetRegion(regionInfo);
        }

        /// <summary>
        /// Lets the main form shut down the monitor.
        /// </summary>
        override public void ExitMonitor()
        {
            m_globalParam.MonitorMainForm.ExitMonitor();
        }

        /// <summary>
        /// Runs the base class handling first, then lets the map review list show the event.
        /// </summary>
        override public void OnNotify(GARNEMEX_Event_Source eventSource)
        {
            base.OnNotify(eventSource);
            m_globalParam.mapReviewList.OnNotify(eventSource);
        }

        /// <summary>
        /// Starts or stops the blinking of a PU node in the tree depending on isStart.
        /// </summary>
        override public void DeviceNodeFlicker(string szPuId, bool isStart)
        {
            if (isStart)
            {
                m_globalParam.videoReview.StartNodeBlink(szPuId);
            }
            else
            {
                m_globalParam.videoReview.StopNodeBlink(szPuId);
            }
        }
        /// <summary>
        /// Plays an alarm sound file through the main form.
        /// </summary>
        override public void PlayAudio(string auidioFile)
        {
            m_globalParam.MonitorMainForm.PlayAlarmAudio(auidioFile);
        }

        /// <summary>
        /// Map node flicker reuses the map review list's OnNotify.
        /// </summary>
        override public void  MapNodeFlicker(GARNEMEX_Event_Source source)
        {
            m_globalParam.mapReviewList.OnNotify(source);
        }

        /// <summary>
        /// Adds the event to the alarm info list.
        /// </summary>
        override public void InsertAlarmList(GARNEMEX_Event_Source source)
        {
            m_globalParam.userControlAlarmInfo.ShowAlarmInfo(source);
        }

         /// <summary>
         /// Builds the text for a system event and shows it as an alarm message. An empty source id
         /// gives text starting with "null". Device events are skipped when their online or offline
         /// hint is switched off; otherwise they are named "PU name(id) type description", with the
         /// end marker added for non-status events whose bEnd is 1. User login and logout use the
         /// account text and can also be switched off. Any other type keeps the raw id.
         /// </summary>
         override public void ShowAlarmEventMessage(GARNEMEX_Event_Source source)
        {
            string id = source.szID;
            string type = BVSDKAdapter.ConvertEventType2String(source.iEventType);

            if (id.Length == 0)
            {
                id = "null " + type + " " + source.szEventDesc;
            }

            else if ((source.iEventType >= (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_MIN) &&
                    (source.iEventType <= (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_MAX))
            {
                if (((int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_STATUS_ONLINE == source.iEventType)
                    && (0 == m_globalParam.config.IsHintPuOnline))
                {
                    return;
                }
                if (((int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_STATUS_OFFLINE == source.iEventType)
                    && (0 == m_globalParam.config.IsHintPuOffline))
                {
                    return;
                }
                // Without a default session the device-event text stays the bare source id.
                if (null != m_globalParam.garnemexSession.DefaultSession)
                {
                    string puName = "";
                    Pu pu = m_globalParam.garnemexSession.getPu(
                        m_globalParam.garnemexSession.DefaultSession.session, source.szID);
                    if (null != pu)
                    {
                        puName = pu.Name;
                    }
                    id = puName + "(" + source.szID + ") " + type + " " + source.szEventDesc;
                    if ((int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_STATUS_ONLINE != source.iEventType
                        && (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_CONTENT_STATUS_OFFLINE != source.iEventType)
                    {
                        if (1 == source.bEnd)
                        {
                            id = id + " " + SelraRix.MultiLanguage.ConvertString("String", "Event_End", "结束");
                        }
                    }
                                    
                }
            }
            else if ((int)GARNEMEX_Event_Type.GARNEMEX_EVENT_COMMON_LOGIN ==
               source.iEventType)
            {
                if (0 == m_globalParam.config.IsHintUserLogin)
                {
                    return;
                }
                id = m_globalParam.userGroupInfo.getUserNameAndAccountText(source.szID) + " " + type + " " + source.szEventDesc;
            }
            else if ((int)GARNEMEX_Event_Type.GARNEMEX_EVENT_COMMON_LOGOUT ==
               source.iEventType)
            {
                if (0 == m_globalParam.config.IsHintUserLogout)
                {
                    return;
                }
                id = m_globalParam.userGroupInfo.getUserNameAndAccountText(source.szID) + " " + type + " " + source.szEventDesc;
            }
            // The message prefix comes from the language file with an empty default, so with no
            // entry the text is only the built id part.
            string msg = SelraRix.MultiLanguage.ConvertString("String", "MSG_REV_SYSTEM_EVENT", "") + id;
            EventRecord eventRecord = new EventRecord(msg);
            eventRecord.eventSource = source;
            eventRecord.needOper = true;
            eventRecord.mainType = MainEventType.MAIN_EVENT_ALARM;
            eventRecord.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            eventRecord.source = EventSource.EVENT_FROM_SYSTEM;
            eventRecord.subType = source.iEventType;
            eventRecord.usrName = m_globalParam.config.LoginUsrName;


            m_globalParam.cuToInterface.showMessageBox(eventRecord, SHOW_MSG_TYPE.SHOW_MSG_BOX_EVENT);

        }

         /// <summary>
         /// Updates the send time of sent messages. Ids starting with "CONF_" go to the conference
         /// chat, where a ringing message also has its id stored on the conference; all others go
         /// to P2P talk. Only the first message is checked for the ringing type.
         /// </summary>
         override public void onSendImMsg(string szID, int iTargetIndex, GARNEMEX_IM_Msg[] msgArr ,int localMsgId)
        {

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (szID.StartsWith("CONF_"))
            {
                m_globalParam.conferenceRight.modChatPanelMsgTime(szID, msgArr,localMsgId);
                Conference.Conf tmpConf = m_globalParam.conference.getConf(szID);
                if((null != tmpConf) && (msgArr[0].msgType==GARNEMEX_IM_TYPE.GARNEMEX_IM_P2P_RINGING_MSG))
                {
                    tmpConf.RingingMsgId = msgArr[0].iMsgID;
                }
            }
            else
            {
                if (null != m_globalParam.p2pTalk)
                {
                    m_globalParam.p2pTalk.modChatPanelMsgTime(szID, iTargetIndex, msgArr, localMsgId);
                }
            }
        }

        /// <summary>
        /// Sends a search response to the page that is showing: index 6 to remote record play, 1 to
        /// record check, 2 to the record play panel, 4 to the conference IM view and, when open,
        /// the download manager. Responses on other pages are dropped.
        /// </summary>
        override public void onGetSearchResponse(string szTargetId, BVSearchResponse searchResponse, IntPtr pUserData)
        {
            int currentRecordPlay = (int)(m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx);
            if (6 == currentRecordPlay)
            {
                m_globalParam.RecordPlayRemote.OnSearchResponse(searchResponse);
            }
            if (1 == currentRecordPlay)
            {
                m_globalParam.recordCheck.onGetSearchResponse(szTargetId, searchResponse, pUserData);
            }
            if (2 == currentRecordPlay)
            {
                m_globalParam.recordPlayLeftPanel.onGetSearchResponse(szTargetId, searchResponse, pUserData);
            }
            if (4 == currentRecordPlay)
            {
                if (null != m_globalParam.formDownloadManage)
                {
                    m_globalParam.conferenceLeft.recordFileToIMMsg(searchResponse);
                    m_globalParam.formDownloadManage.onGetSearchResponse(szTargetId, searchResponse);
                }
                else
                {
                    m_globalParam.conferenceLeft.recordFileToIMMsg(searchResponse);
                }
            }
        }

        /// <summary>
        /// Passes the UA list found for a session to the video review tree.
        /// </summary>
        override public void OnGetSearchUAListResult(Session session, ArrayList UAList)
        {
            m_globalParam.videoReview.getUAListInfo(session, UAList);
        }

        //通知检索PU完成,必须在获取h当前已获取PU前获取，涉及会话的引用，在此备份传递Session
        //目前支持连续检索，设置BVCU_FLAG_QUERYPUVCINFO标志 查询PU连接数,在结束后进行VC查询
        override public void OnGetSearchPuListResult(Session session, ArrayList puList, bool bFirstResult)
        {
            if (null == session.puList)
            {
                m_globalParam.videoReview.clearPuNodesInSession(session.Name);               
                if (3 == m_globalParam.MonitorMainForm.CurrentLeftPanel)
                {
                   m_globalParam.mapReviewList.showMapGpsPuTree();
                }
            }
            else
            {
                m_globalParam.videoReview.refreshSessionSearchPUList(session, puList, bFirstResult);

                m_globalParam.recordPlayLeftPanel.refreshSessionSearchPUList(session, puList, bFirstResult);
                m_globalParam.RecordPlayRemoteLeftPanel.refreshSession(session); 


                m_globalParam.mapReviewList.showMapGpsPuTree();
                m_globalParam.recordCheck.refreshRemoteEquipmentList();
                for (int i = 0; i < m_globalParam.garnemexDialog.DialogList.Count; i++)
                {
                    Dialog garnemexDlg = (Dialog)m_globalParam.garnemexDialog.DialogList[i];
                    if (null != garnemexDlg.playDialog)
                    {
                        m_globalParam.videoReview.changeNodeColor(garnemexDlg.channel.parent.parent.Name, garnemexDlg.channel.parent.id, garnemexDlg.channel.channelNo, VideoReviewControl.ACTIVE_COLOR);
                    }

                    //检查所有活动对话框的通道是否都在
                    if (null == m_globalParam.garnemexSession.getChannel(garnemexDlg.channel.parent.parent.Name, garnemexDlg.channel.parent.id, garnemexDlg.channel.channelNo))
                    {
                        m_globalParam.garnemexDialog.closeDialog(garnemexDlg);
                        string showString = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEV_NO_BROW_AUTH", "设备无浏览权限:");
                        EventRecord eventRecord = new EventRecord(showString
                            + m_globalParam.garnemexDialog.getDialogString(garnemexDlg));
                        eventRecord.mainType = MainEventType.MAIN_EVENT_NOTICE;
                        eventRecord.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                        eventRecord.source = EventSource.EVENT_FROM_SERVER;
                        eventRecord.subType = (int)GARNEMEX_Event_Type.GARNEMEX_EVENT_DEVICE_DISPATCH_FAILED;
                        eventRecord.usrName = m_globalParam.config.LoginUsrName;

                        m_globalParam.cuToInterface.showMessageBox(eventRecord, SHOW_MSG_TYPE.SHOW_MSG_BOX_AUTO);
                    }
                }

                // Groups are requested only with the first batch, so later batches of the same
                // search do not fetch them again.
                if (bFirstResult)
                {
                    m_globalParam.remotePuGroup.getGroupList();
                }

                m_globalParam.picCompareLeft.refreshSearchPuList(session, puList, bFirstResult);
            }
        }

        /// <summary>
        /// Reports ZFY info as a success to the map review list. Null PUs or missing views are
        /// ignored.
        /// </summary>
        override public void OnGetZFYInfo(Pu pu, GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
            if ((null != m_globalParam) && (null != m_globalParam.mapReviewList) && (null != pu))
            {
                m_globalParam.mapReviewList.OnGetPuZFYInfo(true, pu.id, zfyInfo);
            }
        }

        /// <summary>
        /// Shows the begin and finish of the automatic PU search on the main form; other codes are
        /// ignored.
        /// </summary>
        public override void OnSearchPuListNotify(int code, object userData)
        { 
            switch (code)
            {
                case (int)PUSearcher.PuSearcherEvent.GARNEMEX_SEARCH_PU_LIST_BEGIN:
                    m_globalParam.mainForm.OnBeginSearchPuList();       
                    break;
                case (int)PUSearcher.PuSearcherEvent.GARNEMEX_SEARCH_PU_LIST_FINISH:
                    m_globalParam.mainForm.OnFinishSearchPuList();// 搜索完成 
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps each manual PU search event to the matching main-form call. For the keyword event,
        /// userData must be the keyword string.
        /// </summary>
        public override void OnManualSearchPuListNotify(int code, object userData)
        {
            switch (code)
            {
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_BEGIN:
                    m_globalParam.mainForm.OnBeginSearchPuList();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_FINISH:
                    m_globalParam.mainForm.OnFinishSearchPuList();
                    break;

                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_ONLINE_FINISH:
                    m_globalParam.mainForm.OnFinishSearchPuListOnline();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_ALL_FINISH:
                    m_globalParam.mainForm.OnFinishSearchPuListAll();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_CONTINUE_SUPPORT:
                    m_globalParam.mainForm.OnSupportSearch();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_CONTINUE_UNSUPPORT:
                    m_globalParam.mainForm.OnUnsupportSearch();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.SEARCH_PULIST_MANUAL_ONLINE_TIMEOUT:
                    m_globalParam.mainForm.OnSearchTimeout();
                    break;
                case (int)PUSearcher.PuSearcherManualEvent.GARNEMEX_SEARCH_PU_LIST_BEGIN_KEYWORD:
                    m_globalParam.mainForm.OnFinishKeywordSearch((string)userData);
                    break;  
                default:
                    break;
            }  
        
        }

        /// <summary>
        /// Passes the PUs selected on the map to the map review list.
        /// </summary>
        override public void mapOnSelectedPuOver(List<string> szPuid)
        {
            m_globalParam.mapReviewList.onMapDoSelectPuOver(szPuid);
        }

        /// <summary>
        /// userData carries the window handle of the VideoDialog that asked for Wi-Fi info. A zero
        /// handle, or one that is not a control of this process, is ignored.
        /// </summary>
        override public void onGetPuWifi(Pu pu, GARNEMEX_PUCFG_Wifi wifi,IntPtr userData)
        {                        
            if (userData == IntPtr.Zero)
            {
                return;
            }
            VideoDialog mediaCtrl = (VideoDialog)Control.FromHandle(userData);
            if (null== mediaCtrl)
            {
                return;
            }
            mediaCtrl.OnGetWifi(pu,wifi);
        }

        /// <summary>
        /// Failure counterpart of onGetPuWifi, with the same handle lookup.
        /// </summary>
        override public void onGetPuWifiFailed(Pu pu, IntPtr userData)
        {     
            if (userData == IntPtr.Zero)
            {
                return;
            }
            VideoDialog mediaCtrl = (VideoDialog)Control.FromHandle(userData);
            if (null== mediaCtrl)
            {
                return;
            }
            mediaCtrl.OnGetWifiFailed(pu);
        }

        /// <summary>
        /// Radio network info goes back to the requesting control through the same handle lookup.
        /// </summary>
        override public void onGetPuRadioNet(Pu pu, GARNEMEX_PUCFG_RadioNetwork[] radioNetList, IntPtr userData)
        {                        
            if (userData == IntPtr.Zero)
            {
                return;
            }
            VideoDialog mediaCtrl = (VideoDialog)Control.FromHandle(userData);
            if (null== mediaCtrl)
            {
                return;
            }
            mediaCtrl.OnGetRadioNetwork(pu, radioNetList);
        }

        /// <summary>
        /// Failure counterpart of onGetPuRadioNet.
        /// </summary>
        override public void onGetPuRaioNetFailed(Pu pu, IntPtr userData)
        {     
            if (userData == IntPtr.Zero)
            {
                return;
            }
            VideoDialog mediaCtrl = (VideoDialog)Control.FromHandle(userData);
            if (null== mediaCtrl)
            {
                return;
            }
            mediaCtrl.OnGetRadioNetworkFailed(pu);
        }

        /// <summary>
        /// File transfer events are not handled here.
        /// </summary>
        override public void OnFileTransferEvent(IntPtr hTransfer,int iEventCode, int iResult, IntPtr pUserData)
        {            
        
        
        }

         /// <summary>
         /// Sends history messages to the message manager form when it is open, otherwise to the
         /// conference model. An empty target id is ignored.
         /// </summary>
         override public void  OnGetHistoryMessage(ArrayList lstHistoryMsg, IntPtr pUserData,string szTargetId,
             GARNEMEX_SearchInfo searchInfo)
        {
            if(szTargetId.Length<=0)
                return;
            //不一定关联到会话，必须对应到会话标记
             if (null != m_globalParam.formMessageManager)
             {
                 m_globalParam.formMessageManager.OnGetHistoryMesasge(lstHistoryMsg, pUserData, searchInfo);
                 return;
             }
             m_globalParam.conference.OnGetHistoryMesasge(lstHistoryMsg,pUserData,searchInfo);
        }

        /// <summary>
        /// Queues the group-list query for the given index, 1 by default. A failure reaches
        /// getGroupListFailed through queryResultFailed with that index in device.
        /// </summary>
        public void getGroupList(SelraRix.CuSession.Session session,int index=1)
        {
            NetCommand command = new NetCommand();
            command.commandType = 4096;
            command.commandOper = -2;
            command.commandData = session;
            command.userData = index;
            command.sendFunction = m_globalParam.userGroupInfo.getGroupListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Queues the group-list query again after five seconds with the same index, using command
        /// type 4097 rather than 4096.
        /// </summary>
        private void getGroupListFailed(int index)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            NetCommand cmd = new NetCommand();
            cmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            cmd.commandType = 4097;
            cmd.commandOper = -2;
            cmd.userData = index;
            cmd.sendFunction = m_globalParam.userGroupInfo.getGroupListProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(cmd, 5);

        }

        /// <summary>
        /// Requests the next group index reported by the server.
        /// </summary>
        override public void onGetAllGroupListFinish(int index)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            getGroupList(m_globalParam.garnemexSession.DefaultSession, index);
        }

        /// <summary>
        /// Starts the user list search once the group list is complete.
        /// </summary>
        override public void onGetGroupListFinish(Session session)
        {
            SearchUserList(session);
        }

        /// <summary>
        /// The whole user list came instead of a search (the server does not search users): the
        /// online users are fetched as at the end of a search.
        /// </summary>
        override public void onGetUserListFinish(Session session)
        {
            OnSearchUserListNotify((int)SelraRix.UCFG_SEARCH_MSG_TYPE.UCFG_SEARCH_MSG_LIST_FILISH, null);
        }

        /// <summary>
        /// Posts the start of the user list search to the main form's UI thread and returns at
        /// once; the search runs when that thread handles the message.
        /// </summary>
        private void SearchUserList(SelraRix.CuSession.Session session)
        {
            m_globalParam.mainForm.BeginInvoke(new delSearchUserList(() =>
                {
                    m_globalParam.m_SearchUserList.StartGetUserList(session);
                }), new object[] { });            
        }

        /// <summary>
        /// Same request as getUserList.
        /// </summary>
        override public void GetUserList(Session session)
        {
            getUserList(session);
        }
        /// <summary>
        /// 必须增加用户在线列表的范围过滤，最多只能建立1024通道，目前正常最小100，暂不加入查询提高效率
        /// </summary>
        /// <param name="session"></param>
        public void getUserList(Session session)
        {
            NetCommand command = new NetCommand();
            command.commandType = 4098;
            command.commandOper = -2;
            command.commandData = session;
            command.sendFunction = m_globalParam.userGroupInfo.getUserListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);

        }

        /// <summary>
        /// Passes a user login or logout to the tree, the personnel list, the conference panel and,
        /// when present, P2P talk.
        /// </summary>
        override public void OnUserLoginOut(GARNEMEX_Event_Source source)
        {
            m_globalParam.videoReview.onUserLoginOut(source);
            m_globalParam.personnalList.OnUserLoginOut(source);
            m_globalParam.conferenceLeft.OnUserLoginOrLogout(source);
            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.OnUserLoginOut(source);
            }
        }

        /// <summary>
        /// Queues the plain user list again after five seconds while a default session exists.
        /// </summary>
        private void getUserListFailed()
        {

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            cmd.commandType = 4098;
            cmd.commandOper = -2;
            cmd.sendFunction = m_globalParam.userGroupInfo.getUserListProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(cmd, 5);
        }

        /// <summary>
        /// Queues the full user-list query, which uses getUserListAllProc with the same command
        /// type 4098.
        /// </summary>
        public void getUserListAll(Session session)
        {
            NetCommand command = new NetCommand();
            command.commandType = 4098;
            command.commandOper = -2;
            command.commandData = session;
            command.sendFunction = m_globalParam.userGroupInfo.getUserListAllProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Queues the full user list again after five seconds.
        /// </summary>
        private void getUserListAllFailed()
        {

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            cmd.commandType = 4098;
            cmd.commandOper = -2;
            cmd.sendFunction = m_globalParam.userGroupInfo.getUserListAllProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(cmd, 5);
        }

        /// <summary>
        /// Queues the server-time query. A failure is retried every five seconds by
        /// getServerCurrentTimeFailed.
        /// </summary>
        public void getServerCurrentTime(Session session)
        {
            NetCommand command = new NetCommand();
            command.commandType = 8450;
            command.commandOper = -2;
            command.commandData = session;
            command.sendFunction = m_globalParam.serverCurrentTime.getServerCurrentTimeProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);

        }

        /// <summary>
        /// Queues the server-time query again after five seconds while a default session exists.
        /// </summary>
        private void getServerCurrentTimeFailed()
        {

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = m_globalParam.garnemexSession.DefaultSession;
            cmd.commandType = 8450;
            cmd.commandOper = -2;
            cmd.sendFunction = m_globalParam.serverCurrentTime.getServerCurrentTimeProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(cmd, 5);
        }

        /// <summary>
        /// Queues the online user list query with command type 4100.
        /// </summary>
        public void GetOnlineUserList(SelraRix.CuSession.Session session)
        {
       
            NetCommand command = new NetCommand();
            command.commandType = 4100;
            command.commandOper = -2;
            command.commandData = session;
            command.sendFunction = m_globalParam.userGroupInfo.getOnLineUserListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Sends user info to the view that asked for it. userData points to a marshalled
        /// UserInfoData that is read and freed here. For conference requests, a general call goes
        /// to the conference left panel and returns; otherwise the info goes to the right panel or
        /// the user info form, and P2P talk is then given the user as a stranger. For P2P requests
        /// the info goes with its IM message to P2P talk. A null user or pointer is ignored.
        /// </summary>
        override public void onGetUserInfoV2(SelraRix.UserGroupInfo.UserInfo userInfo, IntPtr userData)
        {
            if ((null == userInfo) || (userData == IntPtr.Zero))
            {
                return;
            }
            SelraRix.BVUserData.UserInfoData iMMsgData = new SelraRix.BVUserData.UserInfoData();
            iMMsgData = (SelraRix.BVUserData.UserInfoData)Marshal.PtrToStructure(userData, typeof(SelraRix.BVUserData.UserInfoData));
            Marshal.FreeHGlobal(userData);
            if (SelraRix.BVUserData.UserInfoType.USERINFO_TYPE_CONF == iMMsgData.m_Type)
            {
                Conference.Conf conference = (Conference.Conf)iMMsgData.m_Obj;

                if ((conference.iMode & (int)(EMConfMode.CONF_MODE_GENERALCALL_MASK)) > 0)
                {
                    m_globalParam.conferenceLeft.OnGetUserInfoOfConf(conference, userInfo);
                    return;
                }
                else
                {
                    if (null == m_globalParam.formShowUserInfo)
                    {
                        m_globalParam.conferenceRight.OnGetUserInfoOfConf((Conference.Conf)iMMsgData.m_Obj, userInfo);
                    }
                    else
                    {
                        m_globalParam.formShowUserInfo.showUserInfo(userInfo);
                    }
                }
                Conference.Conf obj = iMMsgData.m_Obj as Conference.Conf;
                if (null == obj)
                {
                    return;
                }
                if (null != m_globalParam.p2pTalk)
                {
                    m_globalParam.p2pTalk.OnGetStrangerUser(
                        userInfo, obj);
                }
            }
            else if (SelraRix.BVUserData.UserInfoType.USERINFO_TYPE_P2P == iMMsgData.m_Type)
            {
                IMMsgData data = iMMsgData.m_Obj as IMMsgData;
                if (null == data)
                {
                    return;
                }
                if (null != m_globalParam.p2pTalk)
                {
                    m_globalParam.p2pTalk.onGetUserInfoV2(userInfo, data);
                }
            }
        }
        /// <summary>
        /// userData points to a marshalled QueryUserData, which is freed after reading; its
        /// userData field is passed to P2P talk as an IMMsgData.
        /// </summary>
        override public void OnGetOnLineUserInfo(GARNEMEX_UCFG_User_OnlineInfo onlineUserInfo, IntPtr userData)
        {

            SelraRix.QueryCommon.QueryUserData qUserData = new SelraRix.QueryCommon.QueryUserData();
            qUserData = (SelraRix.QueryCommon.QueryUserData)Marshal.PtrToStructure(userData, typeof(SelraRix.QueryCommon.QueryUserData));
            Marshal.FreeHGlobal(userData);
            m_globalParam.p2pTalk.OnGetOnLineUserInfo(onlineUserInfo, qUserData.userData as IMMsgData);
        }

        /// <summary>
        /// Loads each batch of the user search into the personnel list and P2P talk; bFirst tells
        /// them whether to start a new list.
        /// </summary>
        override public void OnGetSearchUserList(IntPtr session, ArrayList userList, bool bFirst)
        {
            m_globalParam.personnalList.LoadSearchUserList(userList, bFirst);
            if (null != m_globalParam.p2pTalk)
            {
                m_globalParam.p2pTalk.LoadSearchUserList(userList, bFirst);
            }
        }

        
        /// <summary>
        /// Stops the tray icon blinking through the main form.
        /// </summary>
        override public void StopTrayIconBlink()
        {
            m_globalParam.MonitorMainForm.StopTrayIconBlink();
        }
        /// <summary>
        /// Starts the taskbar blinking through the main form.
        /// </summary>
        override public void StartTaskBarBlink()
        {
            m_globalParam.MonitorMainForm.StartTaskBarBlink();
        }
        /// <summary>
        /// Stops the taskbar blinking through the main form.
        /// </summary>
        override public void StopTaskBarBlink()
        {
            m_globalParam.MonitorMainForm.StopTaskBarBlink();
        }

        /// <summary>
        /// Result 0 plays the start-speak success sound; any other value plays the failure sound.
        /// </summary>
        override public void onConfStartSpeak(int result)
        {
            if (0 == result)
            {
                m_globalParam.MonitorMainForm.ConfStartSpeakSoundOK();                
            }
            else
            {
                m_globalParam.MonitorMainForm.ConfSartSpeakSoundFailed();
            }
        }

        /// <summary>
        /// Plays the end-speak sound whatever the result.
        /// </summary>
        override public void onConfEndSpeak(int result)
        {
            m_globalParam.MonitorMainForm.ConfEndSpeakSound();            
        }

        /// <summary>
        /// Asks the main form to set up the map.
        /// </summary>
        override public void InitializeBVMap()
        {
            m_globalParam.MonitorMainForm.InitBVMap();
        }

        // 声音发送指令后返回处理回调
        override public void onVoiceCallCmd(int result, GARNEMEX_PUCFG_OpenDialog openDialogInfo, SelraRix.BVUserData.UserInfoData userInfoData)
        {
            // 只处理对方直接命令
            if ((SelraRix.BVUserData.UserInfoType.USERINFO_TYPE_P2P == userInfoData.m_Type) && (null != userInfoData.m_Obj))
            {
                GARNEMEX_PUCFG_OpenDialog c = openDialogInfo; //包体重赋值，指针方式，到其他线程获取释放的内存会有问题
                if (null != m_globalParam.p2pTalk)
                {
                    //此时由于语音连接已经创建，因此主线程需要响应并控制语音窗口的界面显示，否则会导致呼叫的语音窗口不响应，但语音呼叫链接已经建立
                    m_globalParam.p2pTalk.onSendVoiceCallCmd(result, c, userInfoData);
                }
            }
        }
    }
}
