/*
 * Turns user actions on devices (video browse, talk, broadcast, snapshot, manual recording) into
 * calls on the shared session and dialog objects and on the device SDK. All of that state is
 * reached through one MonitorGlobalParam passed in at construction. Talk and broadcast exclude
 * each other: each one closes the other first and waits 500 ms. The browse methods work as
 * toggles, keyed on the channel's beginTrans flag. Channels whose remote snapshot started are
 * tracked in a list, so that beforeCloseClear, which logout calls first, can send each of them a
 * stop request before the session and every UI panel are reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SelraRix;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrariDex;
using System.Data;
using static SelraRix.CuDialog;
using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;
using System.Threading;
namespace EvneTra
{
    /// <summary>
    /// cu适配器
    /// </summary>
    public class CuAdapter : SelraRix.InterfaceToCu
    {
        /// <summary>
        /// Every method here reaches the SDK handle, the sessions, the dialogs and the UI panels
        /// through this object rather than through fields of its own.
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        /// <summary>
        /// 开始抓图通道列表
        /// </summary>
        private ArrayList m_captureBeginList;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global">全局变量</param>
        public CuAdapter(MonitorGlobalParam global)
            : base(global)
        {
            m_globalParam = global;

            // Holds the Channel objects whose remote snapshot start was accepted in
            // puCaptureBegin; beforeCloseClear walks this list to send stop requests.
            m_captureBeginList = new ArrayList();
        }

        /// <summary>
        /// 退出界面前需要清除操作
        /// </summary>
        public void beforeCloseClear()
        {
            // This guard is never hit in practice, because the constructor always assigns the
            // list.
            if (m_captureBeginList == null)
            {
                return;
            }
            GARNEMEX_PUCFG_Snapshot beginStruct;
            IntPtr beginParam;
            foreach (Channel channel in m_captureBeginList)
            {
                //关闭抓图
                beginStruct = new GARNEMEX_PUCFG_Snapshot();
                // Each tracked channel gets a stop request (bStart 0); unlike puCaptureBegin, no
                // FTP ID is set on it.
                beginStruct.bStart = 0;

                // The struct is marshalled into unmanaged memory because the SDK call takes a
                // pointer rather than the managed struct.
                beginParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Snapshot)));
                Marshal.StructureToPtr(beginStruct, beginParam, true);

                // The result is ignored, so a failure on one channel does not keep the stop
                // request from going to the rest of the list.
                BVSDKAdapter.ManagedLayer_PuRemoteSnapshot(
                    m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(channel.parent.id),
                    channel.channelNo,
                    beginParam, IntPtr.Zero);
            }
            // Emptying the list means that a second call, for example one from logout after the
            // window has already cleared, sends nothing.
            m_captureBeginList.Clear();
        }

        /// <summary>
        /// 注销
        /// </summary>
        public override void logout()
        {
            //释放设备类对象资源
            beforeCloseClear();

            // The snapshot stop requests are sent just above, over the default session, before the
            // server session is logged out here.
            m_globalParam.garnemexSession.logout(m_globalParam.config.LoginIp, m_globalParam.config.LoginPort);

            // Blocks the calling thread for half a second between the session logout and the
            // clearing of the talk, broadcast and session nodes.
            Thread.Sleep(500);

            m_globalParam.videoReview.logoutClearTalkNode(m_globalParam.garnemexDialog.SpeakDialog);
            m_globalParam.videoReview.logoutClearPropaganda();
            // The node is removed by the name that BVSDKAdapter.SessionName builds from the
            // configured login IP and port, the same pair passed to logout above.
            m_globalParam.videoReview.removeSessionNode(BVSDKAdapter.SessionName(m_globalParam.config.LoginIp, m_globalParam.config.LoginPort));
            //用户列表清理
            m_globalParam.personnalList.OnSessionDisconnect();
            // p2pTalk, mapReviewer and formVoiceCallInvitation are null-checked before use; every
            // other component in this sequence is called without a check and must exist.
            if (m_globalParam.p2pTalk != null)
            {
                m_globalParam.p2pTalk.OnSessionDisconnect();
            }
            m_globalParam.conferenceLeft.onSessionDisconnect();
            //清除对话框
            m_globalParam.garnemexDialog.onLogoutClearDialog(null);

            //定时重试定时器
            m_globalParam.garnemexSession.releaseRetryPuTimer();

            //关闭视频显示子窗口
            m_globalParam.monitors.invalidateAllDialog();
            // invalidateAllDialog runs before clearMonitors, while the monitors still hold their
            // video dialogs.
            m_globalParam.monitors.clearMonitors();

            //界面视频矩阵
            GroupInfo group = new GroupInfo("");
            m_globalParam.userGroupInfo.clearResource();
            // Drops the logged-in user reference once the user group resources are released.
            m_globalParam.currentUser = null;
            m_globalParam.mapReviewList.clearPuTree();
            m_globalParam.netCmdSender.clearNetCmdListAll();
            if (m_globalParam.mapReviewer != null)
            {
                m_globalParam.mapReviewer.onSessionDisconnect();
            }
            m_globalParam.mapPanel.onSessionDisconnect();

            m_globalParam.nruList.clearAfterSwitch();
            //清空FTP列表
            m_globalParam.puFtpList.clearPuFtp();
            m_globalParam.recordCheck.onServerDisconnect();
            m_globalParam.recordPlayLeftPanel.onServerDisconnect();
            m_globalParam.RecordPlayRemoteLeftPanel.onServerDisconnect();
            //清楚手动查询服务器列表
            m_globalParam.m_SearchPuListManual.OnServerDisconnect();
            //清楚用户信息搜索查询服务器列表
            m_globalParam.m_SearchUserList.OnServerDisconnect();
            //清除远程PU子功能
            m_globalParam.remotePuGroup.onSessionDisconnect();
            //清除远程PU服务器时间
            m_globalParam.serverCurrentTime.clearDiffSecond();
            //清除会议室用户信息
            m_globalParam.dialogManager.OnServerDisconnect();
            m_globalParam.videoReview.logoutClearFormPropagandaUA();
            m_globalParam.formDownloadManage.onSessionDisconnect();
            if (m_globalParam.formVoiceCallInvitation != null)
            {
                m_globalParam.formVoiceCallInvitation.onSessionDisconnect();
            }
            m_globalParam.MonitorMainForm.SetDlg.pbSettingDialog.clearResource();
            // The main form's serverLogout runs last, after every panel, list and dialog above has
            // been cleared.
            m_globalParam.MonitorMainForm.serverLogout();
        }

        /// <summary>
        /// 宣传
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        public void propaganda(string sessionName, string puId)
        {
            // Returns silently when the global state, the session manager or the dialog manager is
            // missing.
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null) || (m_globalParam.garnemexDialog == null))
            {
                return;
            }
            Dialog speakdlg = null;
            Dialog propagadadlg = null;
            //获取终端
            Pu pu = m_globalParam.garnemexSession.getPu(sessionName, puId);
            // An unknown session/device pair ends the call without starting a broadcast.
            if (pu == null)
            {
                return;
            }
            //获取上次会话的对话框
            speakdlg = m_globalParam.garnemexDialog.SpeakDialog;
            // The broadcast dialog is stored on the device object, unlike talk, which looks it up
            // through garnemexDialog.
            propagadadlg = pu.m_propagandaDialog;
            //已有对话活跃，停止对话
            if (speakdlg != null)
            {
                // An active talk is closed first, because talk and broadcast are never left open
                // together; talk() does the reverse and closes a broadcast before it talks.
                m_globalParam.garnemexDialog.closeTalk();
                // Blocks for 500 ms between closing the talk and opening the broadcast, the same
                // delay talk() uses after closing a broadcast.
                System.Threading.Thread.Sleep(500);
            }
            if (propagadadlg == null)
            {
                // A broadcast is opened only if the device has none; if one is already stored on
                // the Pu, the call leaves it running rather than toggling it off.
                m_globalParam.garnemexDialog.propaganda(sessionName, puId);
            }
        }


        /// <summary>
        /// 对讲
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        public void talk(string sessionName, string puId, int dlgSourceType = 1)
        {
            // Unlike propaganda(), this also requires a default session.
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null)
                || (m_globalParam.garnemexSession.DefaultSession == null) || (m_globalParam.garnemexDialog == null))
            {
                return;
            }

            Pu pu;
            //获取终端
            pu = pu = m_globalParam.garnemexSession.getPu(sessionName, puId);

            // A device with no speak channel cannot be talked to, so the call returns without
            // doing anything.
            if (pu == null || pu.speakChannel == null)
            {
                return;
            }

            // Any broadcast to this device is looked up through the dialog manager by puId alone.
            Dialog propagadadlg = m_globalParam.garnemexDialog.GetPropagadaDialog(puId);

            if (propagadadlg != null)
            {
                m_globalParam.garnemexDialog.closePropaganda(sessionName, puId, false);
                // Same 500 ms pause that propaganda() uses, here before the talk logic runs.
                System.Threading.Thread.Sleep(500);
            }

            Dialog speakdlg = m_globalParam.garnemexDialog.SpeakDialog;
            //没有对话活跃，发起对话
            if (speakdlg == null)
            {
                // When no talk is active, one is opened for this device, with dlgSourceType passed
                // through (default 1).
                m_globalParam.garnemexDialog.openTalk(pu, dlgSourceType);
            }
            else
            {
                // If the active talk's channel, device or session is missing, nothing happens: the
                // existing talk stays open and no new one is started.
                if (speakdlg.channel != null && speakdlg.channel.parent != null && speakdlg.channel.parent.parent != null)
                {
                    // Works as a toggle: the device ID is compared case-insensitively and the
                    // session name exactly, and a match hangs up, so a second talk("S1","pu01")
                    // ends the first one.
                    if (puId.Equals(speakdlg.channel.parent.id, StringComparison.CurrentCultureIgnoreCase) &&
                        sessionName.Equals(speakdlg.channel.parent.parent.Name))
                    {
                        //与当前话权设备一致
                        m_globalParam.garnemexDialog.closeTalk();
                    }
                    else
                    {
                        //关闭已有对话，发起新对话
                        m_globalParam.garnemexDialog.closeTalk();
                        // For a different device the old talk is closed before the new one opens,
                        // because only one SpeakDialog is tracked.
                        m_globalParam.garnemexDialog.openTalk(pu, dlgSourceType);
                    }
                }
            }
        }

        /// <summary>
        /// 设置视频监视对话框的传输状态
        /// 音视频
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        /// <param name="channelNao">通道编码</param>
        /// <param name="audio">是否开始传输音频,true表示是,false表示否</param>
        /// <param name="video">是否开始传输视频,true表示是,false表示否</param>
        public void setChannelTransportStatus_AVTransStatus(string sessionName, string puId, int channelNao, bool audio, bool video)
        {
            // Returns silently when the global state or the session manager is missing.
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null))
            {
                return;
            }

            Channel channel = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNao);
            if (channel == null)
            {
                return;
            }

            // The previous flags are kept so that they can be restored if the open dialog rejects
            // the change.
            bool audioOld = channel.audioTrans, videoOld = channel.videoTrans;
            // A flag changes only when the channel carries that media, so asking for audio on a
            // video-only channel leaves audioTrans as it was.
            if (channel.audio == true)
            {
                channel.audioTrans = audio;
            }
            if (channel.video == true)
            {
                channel.videoTrans = video;
            }

            // Only a channel that is already transmitting and has an open browse dialog passes the
            // change to that dialog; otherwise only the stored flags change.
            if (channel.beginTrans)
            {
                if ((m_globalParam.garnemexDialog != null)
                    && (m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_BROWSE) != null))
                {
                    // updateDialog receives the requested audio and video values, not the filtered
                    // ones; if it fails, both flags are rolled back.
                    if (m_globalParam.garnemexDialog.updateDialog(channel, audio, video, EDlgOpenType.EDOT_BROWSE, 1) == false)
                    {
                        //还原
                        channel.audioTrans = audioOld;
                        channel.videoTrans = videoOld;
                    }
                }
            }
        }


        /// <summary>
        /// 设置视频监视对话框的传输状态
        /// 开始传输视频
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        /// <param name="channelNo">通道编码</param>
        public void setChannelTransportStatus_BeginTrans(string sessionName, string puId, int channelNo)
        {
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null))
            {
                return;
            }
            Channel channel = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
            if (channel == null)
            {
                return;
            }
            // bReOpen marks a map video window that is on the TV wall; in the close branch it also
            // closes that window and clears the map preview.
            bool bReOpen = false;
            //得到当前视频通道位置
            VideoDialog vd = null;

            Dialog dlg = null;
            if (m_globalParam.garnemexDialog != null)
            {
                // dlg stays null when there is no dialog manager or the channel has no browse
                // dialog.
                dlg = m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_BROWSE);
            }

            if (dlg != null)
            {
                if (dlg.playDialog != null)
                {
                    // The direct cast requires playDialog to be a VideoDialog.
                    vd = (VideoDialog)dlg.playDialog;
                    if (vd != null && vd.isMapDialog && vd.BOnTvWall)
                    {
                        //地理信息的视频窗口并且已经上墙
                        bReOpen = true;
                        VideoDialog vdPre = null;
                        if (m_globalParam.mapPanel != null)
                        {
                            // Looks for the preview window that the map panel pairs with this map
                            // video window.
                            vdPre = m_globalParam.mapPanel.GetPreviewVDByMapVd(vd);
                        }
                        // With no paired preview, the wall window is reopened through
                        // OpenVideoDialogMapOnWall and the open/close toggle below is skipped
                        // entirely.
                        if (vdPre == null)
                        {
                            if (m_globalParam.monitors != null)
                            {
                                m_globalParam.monitors.OpenVideoDialogMapOnWall(channel);
                            }
                            return;
                        }
                    }
                }
            }

            // Toggle: a channel that is transmitting gets closed, and an idle one gets opened.
            if (channel.beginTrans)
            {
                if (bReOpen)
                {
                    if (vd != null)
                    {
                        // For a map window on the wall, the window is closed and its map preview
                        // cleared before the browse dialog is closed.
                        vd.close();
                    }
                    if (m_globalParam.mapPanel != null)
                    {
                        m_globalParam.mapPanel.ClearPreviewPanel(channel);
                    }
                }

                if (m_globalParam.monitors != null && dlg != null)
                {
                    // The monitors are told about the closed play window before the dialog manager
                    // closes the browse dialog itself.
                    m_globalParam.monitors.onCloseDialog(dlg.playDialog);
                }
                if (m_globalParam.garnemexDialog != null)
                {
                    /// 关闭浏览对话
                    m_globalParam.garnemexDialog.closeBrowse(dlg);
                }
            }
            else
            {
                // An offline channel is never opened; the call just returns.
                if (channel.onlineStatus == false)
                {
                    return;
                }
                if (m_globalParam.monitors != null)
                {
                    m_globalParam.monitors.openBrowse(channel);
                }
            }
        }


        /// <summary>
        /// 设置视频监视对话框的传输状态
        /// 开始传输视频
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        /// <param name="channelNo">通道编码</param>
        public void setChannelTransportStatus_BeginTrans_Request(string sessionName, string puId, int channelNo)
        {
            // Follows the same steps as setChannelTransportStatus_BeginTrans; only the open branch
            // differs.
            if ((m_globalParam == null) || (m_globalParam.garnemexSession == null))
            {
                return;
            }
            Channel channel = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
            if (channel == null)
            {
                return;
            }
            bool bReOpen = false;
            //得到当前视频通道位置
            VideoDialog vd = null;

            Dialog dlg = null;
            if (m_globalParam.garnemexDialog != null)
            {
                dlg = m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_BROWSE);
            }

            if (dlg != null)
            {
                if (dlg.playDialog != null)
                {
                    vd = (VideoDialog)dlg.playDialog;
                    if (vd != null && vd.isMapDialog && vd.BOnTvWall)
                    {
                        //地理信息的视频窗口并且已经上墙
                        bReOpen = true;
                        VideoDialog vdPre = null;
                        if (m_globalParam.mapPanel != null)
                        {
                            vdPre = m_globalParam.mapPanel.GetPreviewVDByMapVd(vd);
                        }
                        if (vdPre == null)
                        {
                            if (m_globalParam.monitors != null)
                            {
                                m_globalParam.monitors.OpenVideoDialogMapOnWall(channel);
                            }
                            return;
                        }
                    }
                }
            }

            if (channel.beginTrans)
            {
                if (bReOpen)
                {
                    if (vd != null)
                    {
                        vd.close();
                    }
                    if (m_globalParam.mapPanel != null)
                    {
                        m_globalParam.mapPanel.ClearPreviewPanel(channel);
                    }
                }

                if (m_globalParam.monitors != null && dlg != null)
                {
                    m_globalParam.monitors.onCloseDialog(dlg.playDialog);
                }
                if (m_globalParam.garnemexDialog != null)
                {
                    /// 关闭浏览对话
                    m_globalParam.garnemexDialog.closeBrowse(dlg);
                }
            }
            else
            {
                if (channel.onlineStatus == false)
                {
                    return;
                }
                if (m_globalParam.monitors != null)
                {
                    // The only difference from setChannelTransportStatus_BeginTrans: the channel
                    // is opened through openBrowseRequese instead of openBrowse.
                    m_globalParam.monitors.openBrowseRequese(channel);
                }
            }
        }

        /// <summary>
        /// 选中指定的视频监视对话框
        /// </summary>
        /// <param name="sessionName">会话名称</param>
        /// <param name="puId">设备编码</param>
        /// <param name="channelNo">通道编码</param>
        public void selectVideoDialog(string sessionName, string puId, int channelNo)
        {
            // There are no null guards here, unlike the sibling methods; garnemexSession, garnemexDialog
            // and monitors must already exist.
            Channel channel = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
            // Nothing here is null-guarded except the looked-up channel and dialog, so the session
            // manager, the dialog manager and the monitors must all exist.
            if (channel == null)
            {
                return;
            }

            Dialog dlg = m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_BROWSE);
            if (dlg == null)
            {
                // A channel without a browse window clears the current selection, so nothing is
                // left selected.
                m_globalParam.monitors.unSelectDlg();
                return;
            }
            //判断是否当前已经选中了，不必在视频拼接窗口中的选中窗口
            if ((dlg.playDialog != null) && (m_globalParam.monitors.SelectedDlg != dlg.playDialog))
            {
                // The value is assigned only when it differs, so reselecting the current window
                // does not set SelectedDlg again.
                m_globalParam.monitors.SelectedDlg = (VideoDialog)dlg.playDialog;
            }
        }

        /// <summary>
        /// 开始/结束FTP抓图
        /// </summary>
        /// <param name="channel">通道</param>
        /// <param name="begin">开始/结束</param>
        public void puCaptureBegin(Channel channel, bool begin,string ftpID = "")
        {
            // Without a default session no request is sent and m_captureBeginList is left
            // unchanged.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            GARNEMEX_PUCFG_Snapshot beginStruct = new GARNEMEX_PUCFG_Snapshot();
            // begin true maps to bStart 1 and false to 0; ftpID (empty by default) goes into
            // szFTPID for the request.
            beginStruct.bStart = begin ? 1:0;
            beginStruct.szFTPID = ftpID;

            // The struct is marshalled to unmanaged memory because the SDK takes a pointer to it.
            IntPtr beginParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Snapshot)));
            Marshal.StructureToPtr(beginStruct, beginParam, true);

            // SUCCEEDED decides between showing an error box and updating m_captureBeginList, so
            // the list changes only when the SDK accepts the request.
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_PuRemoteSnapshot(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(channel.parent.id),
                channel.channelNo,
                beginParam, IntPtr.Zero)))
            {
                // Each part is looked up in the current language, with the Chinese text used as
                // the fallback.
                string strStart = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START", "开始");
                string strStop = MultiLanguage.ConvertString("SHOW_BOX_MSG", "STOP", "停止");
                string strDevice = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DEVICE", "设备");
                string strChannel = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CHANNEL", "通道");
                string strSnapshot = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ROMOTE_SNAPSHOT", "远端抓图失败.");

                string strBegin = strStart;
                if (!begin)
                {
                    strBegin = strStop;
                }
                // The message is built by concatenation; with begin false, device pu01 and channel
                // 2, the result reads Stop + Device(pu01)Channel2 + the snapshot-failure text.
                CuToInterface.showWinMsgBox(strBegin + strDevice + "(" + channel.parent.id + ")" + strChannel + channel.channelNo + strSnapshot, MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
            else
            {
                if (begin)
                {
                    // A started channel is appended, so starting the same channel twice adds it
                    // twice.
                    m_captureBeginList.Add(channel);
                }
                else
                {
                    // Entries are matched on device ID (case-insensitive) plus channel number
                    // rather than on object identity, so a different Channel instance for the same
                    // channel still removes the entry.
                    foreach (Channel channelItem in m_captureBeginList)
                    {
                        if (channelItem.parent.id.Equals(channel.parent.id, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (channel.channelNo == channelItem.channelNo)
                            {
                                m_captureBeginList.Remove(channelItem);
                                // The break right after Remove is required, because continuing a
                                // foreach over the modified ArrayList would throw; it also means
                                // each stop removes a single entry.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 远程录像 PU本地录像接口
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="isBegin"></param>
        /// <returns></returns>
        public int PuManualRemoteRecord(Channel channel, bool isBegin)
        {
            // Asks the device to record locally with iFileType 9; PuManualRemoteSoundRecord sends
            // 8 through the same SDK call.
            GARNEMEX_PUCFG_ManualRecord beginStruct = new GARNEMEX_PUCFG_ManualRecord();
            beginStruct.bStart = isBegin ? 1 : 0;
            // The length comes from ManualRemoteRecordTime in the config, converted to int.
            beginStruct.iLength = Convert.ToInt32(m_globalParam.config.ManualRemoteRecordTime);
            beginStruct.FileName = "";
            beginStruct.iFileType = 9;

            // The default session and the config must exist here; the caller gets the SDK return
            // code unchanged.
            int nRet = BVSDKAdapter.ManagedLayer_PuManualRemoteRecord(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(channel.parent.id),
                channel.channelNo,
                ref beginStruct);
            return nRet;
        }

        /// <summary>
        /// 远程录像 存储录像接口
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="isBegin"></param>
        /// <returns></returns>
        public int BvManualRemoteRecord(Channel channel, bool isBegin)
        {
            // The storage-side request carries the device ID in szFTPID and the channel in
            // iChannelIndex, instead of as separate SDK arguments.
            GARNEMEX_NRUCFG_ManualRecord beginStruct = new GARNEMEX_NRUCFG_ManualRecord();
            beginStruct.bStart = isBegin ? 1 : 0;
            beginStruct.szFTPID = channel.parent.id;
            beginStruct.iChannelIndex = channel.channelNo;
            beginStruct.iLength = Convert.ToInt32(m_globalParam.config.ManualRemoteRecordTime);
            // iMediaDir is 10 here and 8 in BvManualRemoteSoundRecord; otherwise the two methods
            // build the same request.
            beginStruct.iMediaDir = 10;

            int nRet = BVSDKAdapter.ManagedLayer_BvManualRemoteRecord(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                ref beginStruct);
            return nRet;
        }

        /// <summary>
        /// 远程录音 PU本地录音接口
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="isBegin"></param>
        /// <returns></returns>
        public int PuManualRemoteSoundRecord(Channel channel, bool isBegin)
        {
            // -1 is returned, and no request is sent, when the global state, the session, the
            // default session or the config is missing.
            int nRet = -1;
            if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null &&
                m_globalParam.config != null)
            {
                GARNEMEX_PUCFG_ManualRecord beginStruct = new GARNEMEX_PUCFG_ManualRecord();
                beginStruct.bStart = isBegin ? 1 : 0;
                beginStruct.iLength = Convert.ToInt32(m_globalParam.config.ManualRemoteRecordTime);
                beginStruct.FileName = "";
                // File type 8 is the only difference from PuManualRemoteRecord's request.
                beginStruct.iFileType = 8;

                nRet = BVSDKAdapter.ManagedLayer_PuManualRemoteRecord(
                    m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(channel.parent.id),
                    channel.channelNo,
                    ref beginStruct);
            }

            return nRet;
        }

        /// <summary>
        /// 远程录音 存储录音接口
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="isBegin"></param>
        /// <returns></returns>
        public int BvManualRemoteSoundRecord(Channel channel, bool isBegin)
        {
            GARNEMEX_NRUCFG_ManualRecord beginStruct = new GARNEMEX_NRUCFG_ManualRecord();
            beginStruct.bStart = isBegin ? 1 : 0;
            beginStruct.szFTPID = channel.parent.id;
            beginStruct.iChannelIndex = channel.channelNo;
            beginStruct.iLength = Convert.ToInt32(m_globalParam.config.ManualRemoteRecordTime);
            // iMediaDir 8, where BvManualRemoteRecord sends 10.
            beginStruct.iMediaDir = 8;

            int nRet = BVSDKAdapter.ManagedLayer_BvManualRemoteRecord(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                ref beginStruct);

            return nRet;
        }

    }
}
