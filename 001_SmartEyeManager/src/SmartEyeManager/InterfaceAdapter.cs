/*
 * Turns the management SDK's callbacks into UI updates and follow-up requests for the manager.
 * Request methods build a NetCommand (type code, operation code, data, send function and optional
 * done callback) and hand it to netCmdSender. The matching reply handler builds a command with the
 * same type, operation and data, passes it to sendDone, and then forwards the payload to the page
 * under globalPage that shows it. Login drives a chain: onSessionLoginOk asks for the group list,
 * group-list completion asks for the current user, and that user's reply starts the device search.
 * Several failed queries are requeued after five seconds, and per-object counters cap some of
 * those retries. The handlers read and write the shared ManagerGlobalParam held in m_globalParam,
 * which sessionLogoutOk can dispose and set to null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using SelraRix;
using static SelraRix.NetworkCmdSend;
using static SelraRix.CuSession;
using static SelraRix.CuDialog;
using static SelraRix.UserGroupInfo;
using static SelraRix.NruManage;
using static SelraRix.RemotePuGroup;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using SmartEyeManager.PUControlManager;

using EvneTra;
using System.Security.Cryptography;

namespace SmartEyeManager
{
    /// <summary>
    /// Overrides the CuToInterface callbacks and adds request helpers. Each reply is routed to the
    /// managers and pages reached through m_globalParam.
    /// </summary>
    public class InterfaceAdapter : CuToInterface
    {
        /// <summary>
        /// Operation code set on the done commands built from server-pushed group and user change
        /// results, and on the remote group info reply.
        /// </summary>
        private const int CMD_OPER_COMMON = -1;
        /// <summary>
        /// Operation code set on every request this class builds. The reply handlers use the same
        /// value when they call sendDone for those requests.
        /// </summary>
        private const int CMD_OPER_DEFAULT = -2;

        /// <summary>
        /// Shared manager state: sessions, command sender, managers and UI pages. It is set by the
        /// constructor and cleared to null by sessionLogoutOk when the main form is absent or
        /// hidden.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Signature of procGetDecoderDeviceList, used so onDecoderDeviceOnOffLine can post that
        /// method to mainForm with BeginInvoke and its three arguments.
        /// </summary>
        private delegate void OnGetDecoderDeviceList(IntPtr handle, IntPtr hSession, int cmdID);
        /// <summary>
        /// Created on first use in onDecoderDeviceOnOffLine and reused on later calls.
        /// </summary>
        private OnGetDecoderDeviceList deleOnGetDecoderDeviceList;
        /// <summary>
        /// Passes the image and status label to the base class unchanged and keeps its own
        /// reference to the shared state.
        /// </summary>
        public InterfaceAdapter(ManagerGlobalParam globalParam, System.Drawing.Image image, ToolStripStatusLabel label)
            : base(globalParam, image, label)
        {
            m_globalParam = globalParam;
        }

        /// <summary>
        /// Handles a failed query; subMethod is read as a major stream code to choose the recovery
        /// step. PU list, group list and user list failures are requeued after five seconds. Single
        /// user info and PU device info failures go through retries counted on the object. GPS and
        /// search-list failures are reported to their pages. Other codes stop after the sendDone
        /// call.
        /// </summary>
        public override void queryResultFailed(IntPtr session,
        string id,
        int device,
        int subMethod,
        int result,
        object userdata)
        {
            // Reports completion to the sender with a null command before any retry is queued.
            // This happens for every code, including the ones the switch ignores.
            m_globalParam.netCmdSender.sendDone(null);

            switch ((CODE_MAJOR_STREAM)subMethod)
            {
                case CODE_MAJOR_STREAM.CODE_MAJOR_PU:
                    {
                        // The PU is looked up by session and id. An unknown id ends handling here,
                        // so no retry is queued for it.
                        Pu pu = m_globalParam.garnemexSession.getPu(session, id);
                        if (pu == null)
                        {
                            return;
                        }
                        getPuDeviceInfoFailed(pu);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_MAJOR_GETPULIST_RESULT:
                    {

                        getPuListFailed();
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_MAJOR_GROUP:
                    {
                        // device carries the group list index of the failed request;
                        // getGroupListFailed puts it back into userData for the resend.
                        getGroupListFailed(device);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_MAJOR_GETUSRLIST_RESULT:
                    {
                        getUserListFailed();
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_MAJOR_GROUP_INFO_CHANGE:
                    {
                        GroupInfo group = m_globalParam.userGroupInfo.getGroup(id);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_MAJOR_USR_INFO_CHANGE:
                    {
                        // Unknown user ids are dropped. Known ones go through the capped retry in
                        // getUserInfoFailed.
                        UserInfo user = m_globalParam.userGroupInfo.getUser(id);
                        if (user == null)
                        {
                            return;
                        }
                        getUserInfoFailed(user);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_GETGPS_DATA:
                    {
                        // GPS data failures are not retried here; the GPS page is told, with the
                        // session and device id, so it can react.
                        m_globalParam.globalPage.puConfigGPS.onGetGpsDataFailed(session, id);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_QUERY_SEARCH_RESULT_LIST:
                    {
                        // Search-list failures are reported to the log query page with the id; no
                        // resend is scheduled.
                        m_globalParam.globalPage.logQurryResult.onGetSearchListFailed(id);
                        break;
                    }
                case CODE_MAJOR_STREAM.CODE_QUERY_SEARCH_RESULT:
                    {
                        // A failed search result needs no step beyond the sendDone call at the
                        // top.
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        private void getGroupInfoFailed(GroupInfo group)
        {
            if (group.getInfoRetryTimes == -100)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = group;
            command.sendFunction = m_globalParam.userGroupInfo.queryGroupInfoProc;
            if (group.getInfoRetryTimes < 5)
            {
                m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
                group.getInfoRetryTimes++;
            }
            else
            {
                group.getInfoRetryTimes = -100;
            }
        }
        /// <summary>
        /// Requeues queryUserInfoProc for this user after five seconds and counts attempts in
        /// user.getInfoRetryTimes. Counts 0 through 4 each schedule a resend and step up by one, so
        /// at most five resends are queued. A failure that finds the count at 5 sets it to -100,
        /// and every later failure for this user then returns at once.
        /// </summary>
        private void getUserInfoFailed(UserInfo user)
        {
            // -100 marks a user whose retries are used up.
            if (user.getInfoRetryTimes == -100)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            // The type, oper and send function match those getCurrentUserInfo uses for the same
            // request, so the resend is the same kind of command.
            command.commandData = user;
            command.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
            if (user.getInfoRetryTimes < 5)
            {
                // The counter rises only after the resend is queued; e.g. a third failure finds 2,
                // queues a resend and leaves 3.
                m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
                user.getInfoRetryTimes++;
            }
            else
            {
                user.getInfoRetryTimes = -100;
            }
        }
        /// <summary>
        /// List failures carry no counter: each failure schedules another attempt five seconds
        /// later, for as long as a default session exists.
        /// </summary>
        private void getUserListFailed()
        {
            // With no default session there is nothing to query against, so no retry is made.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETUSRLIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            command.sendFunction = m_globalParam.userGroupInfo.getUserListProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
        }
        /// <summary>
        /// Rebuilds the group list request for the failed index with the same type, oper, data and
        /// userData layout that getGroupList uses.
        /// </summary>
        private void getGroupListFailed(int index)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            // The index travels in userData, where getGroupListProc receives it, as in
            // getGroupList.
            command.userData = index;
            command.sendFunction = m_globalParam.userGroupInfo.getGroupListProc;
            m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
        }
        /// <summary>
        /// Uses the same fields as getPuList but sets no done callback. A retried list therefore
        /// does not start the group list follow-up, and it does not repeat the NRU or alarm
        /// requests.
        /// </summary>
        private void getPuListFailed()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.pu = null;
            command.sendFunction = m_globalParam.garnemexSession.getPuList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETPULIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
        }
        /// <summary>
        /// Uses the same capped retry as getUserInfoFailed, counted in pu.m_getDeviceInfoRetry. It
        /// queues up to five resends of getPuDeviceInfo, five seconds apart, and then -100 stops
        /// further attempts for this PU.
        /// </summary>
        private void getPuDeviceInfoFailed(Pu pu)
        {
            if (pu.m_getDeviceInfoRetry == -100)
            {
                return;
            }
            NetCommand command = new NetCommand();
            // commandData and pu both hold the device, as in onNotifyNewPu. onGetPuDeviceInfo
            // answers with the same commandData.
            command.commandData = pu;
            command.pu = pu;
            command.sendFunction = m_globalParam.garnemexSession.getPuDeviceInfo;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_PU;
            command.commandOper = CMD_OPER_DEFAULT;
            if (pu.m_getDeviceInfoRetry < 5)
            {
                m_globalParam.netCmdSender.sendCmdAfterSec(command, 5);
                pu.m_getDeviceInfoRetry++;
            }
            else
            {
                pu.m_getDeviceInfoRetry = -100;
            }
        }

        /// <summary>
        /// Requests the device list for a session and, in the same call, the NRU list and the alarm
        /// action list. When needGetUserList is true, the group list is requested once the device
        /// list command finishes, through getGroupListAfterLoginGetPuList.
        /// </summary>
        public void getPuList(Session session, bool needGetUserList = false)
        {
            NetCommand command = new NetCommand();
            command.commandData = session;
            command.pu = null;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETPULIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            // The duplicate check runs before sendFunction is assigned, so it sees only the data,
            // pu, type and oper set above. If such a command is already pending, the whole method
            // returns and the NRU and alarm requests are skipped too.
            if (m_globalParam.netCmdSender.alreadySent(command))
            {
                return;
            }
            // Runs only for a request that passed the duplicate check, just before the list
            // request goes out.
            m_globalParam.m_SearchPuListManual.OnSupportSearch();
            command.sendFunction = m_globalParam.garnemexSession.getPuList;
            if (needGetUserList)
            {
                // Runs after the list command completes. It reads the session back from this
                // command's commandData.
                command.sendDoneFunction = getGroupListAfterLoginGetPuList;
            }
            // Sent at once instead of being queued through sendCmd.
            m_globalParam.netCmdSender.sendCmdImmediate(command);

            // 注册后再获取nru列表
            NetCommand command2 = new NetCommand();
            command2.commandData = session;
            command2.pu = null;
            // Matches the command GetNruList builds. onGetNruList completes it with type
            // CODE_RM_BASE_BEGIN and the default session as data.
            command2.sendFunction = m_globalParam.nruManager.getNruList;
            command2.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_BASE_BEGIN;
            command2.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmdImmediate(command2);

            // 告警触发实时联动列表
            m_globalParam.alarmEventAction.sndGetAlarmActionListCmd();
        }

        /// <summary>
        /// Does nothing when the search object is absent; otherwise the search object runs the
        /// search for the session.
        /// </summary>
        public void GetSearchPuList(Session session)
        {
            if (m_globalParam.m_cuSearchPUList == null)
                return;
            m_globalParam.m_cuSearchPUList.GetSearchPUList(session);

        }
        /// <summary>
        /// Starts the device tree's one-search timer and its UA search timer, but only when the
        /// manual search object exists.
        /// </summary>
        public void GetSearchPuListManual(Session session)
        {
            if (m_globalParam.m_SearchPuListManual == null)
                return;
            m_globalParam.globalPage.deviceLeft.startOneSearchByTimer();
            m_globalParam.globalPage.deviceLeft.startSearchUAByTimer();
        }

        /// <summary>
        /// Same request that getPuList sends after the list commands; the reply arrives in
        /// onGetAlarmEventActionList.
        /// </summary>
        public void GetAlarmActionList()
        {
            m_globalParam.alarmEventAction.sndGetAlarmActionListCmd();
        }

        /// <summary>
        /// Queues the NRU list request. Its reply arrives in onGetNruList, which then asks for each
        /// NRU's schedule list.
        /// </summary>
        public void GetNruList(Session session)
        {
            NetCommand command = new NetCommand();
            command.commandData = session;
            command.pu = null;
            command.sendFunction = m_globalParam.nruManager.getNruList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_BASE_BEGIN;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// The send function belongs to the VTDU page, and onGetVtduList passes the reply back to
        /// that same page.
        /// </summary>
        public void GetVTDUList(Session session)
        {
            // 获取vtdu资源
            NetCommand command = new NetCommand();
            command.commandData = session;
            command.pu = null;
            command.sendFunction = m_globalParam.globalPage.vtduLeft.getVtduList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_VTDUCFG_BASE;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        public override void onGetVtduList(GARNEMEX_VTDUCFG_VTDUItem[] vtduList)
        {
            m_globalParam.globalPage.vtduLeft.onGetVtduList(vtduList);
        }

        public override void onGetVtduInfo(GARNEMEX_VTDUCFG_VTDUInfo info)
        {
            m_globalParam.globalPage.vtduLeft.onGetVtduInfo(info);
        }

        /// <summary>
        /// Replaces the channel's cached dialog info with this reply: it is cleared, then the whole
        /// array is added. The channel status page then reads the data from the channel object.
        /// </summary>
        public override void getLoginCMSChannelInfo(Channel channel, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            channel.channelStatus.deviceInfo.Clear();
            channel.channelStatus.deviceInfo.Add(dialogInfoArray);
            m_globalParam.globalPage.puChannelStatus.onGetChannelStatus(channel);
        }

        /// <summary>
        /// Status for a VTDU is forwarded by id to the VTDU page without being cached.
        /// </summary>
        public override void getChannelStatusInfo(string vtduId, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            m_globalParam.globalPage.vtduLeft.onGetChannelStatusInfo(vtduId, dialogInfoArray);
        }

        // 获取列表
        public override void getBWListConfigInfo(string cmsID, GARNEMEX_CMSCFG_BWList_Info info)
        {
            // These checks make the call do nothing once sessionLogoutOk has cleared
            // m_globalParam, or while the central server page does not exist.
            if (m_globalParam != null && m_globalParam.globalPage != null &&
                m_globalParam.globalPage.centralServerManagerLeft != null)
                m_globalParam.globalPage.centralServerManagerLeft.OnGetBWListConfigInfo(cmsID, info);
        }

        //设置获取列表返回
        public override void getBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
            // Same guard as the handler above; the list entries are passed through unchanged.
            if (m_globalParam != null && m_globalParam.globalPage != null &&
                m_globalParam.globalPage.centralServerManagerLeft != null)
                m_globalParam.globalPage.centralServerManagerLeft.OnGetBWList(cmsID, bwList, itemList);
        }
        //添加黑白名单返回
        public override void addBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
            // Same guard; the result of adding black/white list entries goes to the central server
            // page.
            if (m_globalParam != null && m_globalParam.globalPage != null &&
                m_globalParam.globalPage.centralServerManagerLeft != null)
                m_globalParam.globalPage.centralServerManagerLeft.OnAddBWList(cmsID, bwList, itemList);
        }

        /// <summary>
        /// Queues getGroupListAfterLoginGetPuList as the send function. Whatever the sender passes
        /// to it must be a NetCommand whose commandData is a Session, or its casts throw.
        /// </summary>
        public void GetGroupList(Session session)
        {
            NetCommand command = new NetCommand();
            command.commandData = session;
            command.pu = null;
            command.sendFunction = getGroupListAfterLoginGetPuList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Queues the decoder list request with null data. The reply comes to
        /// onGetDecoderDeviceList.
        /// </summary>
        public void getDecoderDeviceList()
        {
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_CM_DECODERCFG_BASE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = null;
            command.sendFunction = m_globalParam.decoderManage.getDecoderDeviceList;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }
        /// <summary>
        /// Casts the argument to NetCommand and its commandData to Session, then requests the group
        /// list starting at index 1. It returns 0 as the callback result. An argument of another
        /// type throws InvalidCastException.
        /// </summary>
        public object getGroupListAfterLoginGetPuList(object obj)
        {
            NetCommand tmpObj = (NetCommand) obj;
            getGroupList((Session)tmpObj.commandData,1);
            return 0;
        }
        /// <summary>
        /// index defaults to 1 and is carried in userData to getGroupListProc.
        /// onGetAllGroupListFinish calls back here with the index it receives, and a failure
        /// resends the same index through getGroupListFailed.
        /// </summary>
        public void getGroupList(Session session,int index = 1)
        {
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = session;
            command.userData = index;
            command.sendFunction = m_globalParam.userGroupInfo.getGroupListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }
        //获取完所有群组列表
        public override void onGetAllGroupListFinish(int index)
        {
            // Without a default session, the follow-up group list request is dropped.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            getGroupList(m_globalParam.garnemexSession.DefaultSession,index);
        }
        //会话创建成功，并且已经获取群组列表
        public override void onSessionLoginOk(Session session)
        {
            // The login form and the main page are told first. Then the group, alarm action and
            // NRU lists are requested before the user, device, alarm and decoder trees get their
            // session nodes. Decoder and VTDU lists follow, the main page gets the session, and
            // the first automatic search is armed.
            m_globalParam.loginForm.loginOk();
            m_globalParam.globalPage.mainPage.sessionLoginOk();

            // Starts the login chain: group list completion calls getCurrentUserInfo, and the
            // current user's reply starts the device search.
            getGroupList(session);
            GetAlarmActionList();
            GetNruList(session);
            m_globalParam.globalPage.userLeft.addSessionNode();
            m_globalParam.globalPage.deviceLeft.createSessionNode();
            m_globalParam.globalPage.alarmLeft.createSessionNode();
            m_globalParam.globalPage.decoderManagerLeft.createSessionNode(); 
            // Requested after decoderManagerLeft has its session node; onGetDecoderDeviceList
            // refreshes that page.
            getDecoderDeviceList();
            GetVTDUList(session);
            // 设置服务器中心对象的会话信息
            m_globalParam.globalPage.mainPage.getSession(session);
            //首次自动搜索
            m_globalParam.globalPage.deviceLeft.initialOneSearchByTimer();
            /* 登录成功获取公安部点调信息 */
            if (m_globalParam != null &&
                m_globalParam.globalPage != null &&
                m_globalParam.globalPage.centralServerManagerLeft != null)
                m_globalParam.globalPage.centralServerManagerLeft.OnSessionLoginOk();

        }
        /// <summary>
        /// Disposes the shared state only when the main form is null or hidden; while the main form
        /// is visible the state is kept. After disposal this field is null, and the handlers that
        /// check m_globalParam then do nothing.
        /// </summary>
        public override void sessionLogoutOk()
        {
            // 主界面隐藏时，清除相应全局对象
            if (m_globalParam.mainForm == null || !m_globalParam.mainForm.Visible)
            {
                m_globalParam.Dispose();
                m_globalParam = null;
            }
        }

        // 获取当前用户的信息，主要用于获取当前用户的黑白名单
        private void getCurrentUserInfo()
        {
            // Makes currentUser name the login account. When it is null or its id differs from
            // config.LoginUsrName, a new UserInfo for that account is built under a new GroupInfo
            // made from an empty string, replacing any earlier object. Then that user's info is
            // queried, and the reply in onGetUserInfo continues the login chain.
            if (m_globalParam.currentUser == null)
            {
                GroupInfo defaultGroup = new GroupInfo("");
                m_globalParam.currentUser = new UserInfo(defaultGroup, m_globalParam.config.LoginUsrName);
            }
            else if (!m_globalParam.currentUser.id.Equals(m_globalParam.config.LoginUsrName))
            {
                GroupInfo defaultGroup = new GroupInfo("");
                m_globalParam.currentUser = new UserInfo(defaultGroup, m_globalParam.config.LoginUsrName);
            }
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = m_globalParam.currentUser;
            command.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
            // Sent at once; a failure of this query goes through getUserInfoFailed, which counts
            // retries on the UserInfo object.
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        /// <summary>
        /// Shows the failure on the login form, then logs out through interfaceToCu.
        /// </summary>
        public override void onSessionLoginFailed()
        {
            m_globalParam.loginForm.loginFailed();
            m_globalParam.interfaceToCu.logout();
        }
        //当前会话断开
        public override void onSessionDisconnect(Session session)
        {
            // Only the main page's resources are cleared. onCurrentUserDeleted reuses this handler
            // with the default session.
            m_globalParam.globalPage.mainPage.ClearResource();
        }

        /// <summary>
        /// Completes the pending list command, then refreshes the NRU tree. If the NRU schedule
        /// page is in the main panel, that page is refreshed instead of rebuilding the device and
        /// log trees. The remote group list is requested after either branch.
        /// </summary>
        public override void onGetPuListFinish(Session session)
        {
            m_globalParam.netCmdSender.sendDone(null);
            m_globalParam.globalPage.nruLeft.onGetPuList();
            // Contains checks whether the schedule page is currently a child control of the main
            // panel.
            if (m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.nruScheduleInfo))
            {
                m_globalParam.globalPage.nruScheduleInfo.onGetPuList();
            }
            else
            {
                m_globalParam.globalPage.deviceLeft.CreatePuListTree();
                m_globalParam.globalPage.logLeft.CreatePuListTree();
            }

            m_globalParam.remotePuGroup.getGroupList();
        }
        public override void OnUserLoginOut(GARNEMEX_Event_Source source)
        {
            // The user logout event source goes to the device tree unchanged.
            m_globalParam.globalPage.deviceLeft.onUserLoginOut(source);
        }

        //在线状态改变通知
        public override void onPuChannelNotify(ArrayList notifyPuList)
        {
            // The same online-status list is passed to the device, log and route trees, in that
            // order.
            m_globalParam.globalPage.deviceLeft.onNotifyPuChannel(notifyPuList);
            m_globalParam.globalPage.logLeft.onNotifyPuChannel(notifyPuList);
            m_globalParam.globalPage.routeLeft.onNotifyPuChannel(notifyPuList);
        }

        //当前cu通知会话中有新增设备
        public override void onNotifyNewPu(Pu pu)
        {
            // When the server supports search, per-device info is not fetched here. Otherwise the
            // device info request is queued with sendCmd instead of being sent at once.
            if(m_globalParam.m_SearchPuListManual.bServerSupport)
                return;
            NetCommand command = new NetCommand();
            command.commandData = pu;
            command.pu = pu;
            command.sendFunction = m_globalParam.garnemexSession.getPuDeviceInfo;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_PU;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendCmd(command);
        }

        public override void refreshPuStatus(Pu pu)
        {
        }
        // 获取设备信息返回
        public override void onGetPuDeviceInfo(Pu pu)
        {
            // Builds the command with the PU as data and the same type and oper as the requests in
            // onNotifyNewPu and getPuDeviceInfoFailed, so sendDone receives a command shaped like
            // those requests. Both trees are then updated.
            NetCommand command = new NetCommand();
            command.commandData = pu;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_PU;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.deviceLeft.onGetPuDeviceInfo(pu);
            m_globalParam.globalPage.logLeft.onGetPuDeviceInfo(pu);
        }

        //获取设备ptz配置信息返回
        public override void onGetPTZInfo(PuPtz puPtz)
        {
            // Marks the PTZ info command complete, with the PuPtz object as data, before the PTZ
            // configuration page and the alarm tree are updated.
            NetCommand command = new NetCommand();
            command.commandData = puPtz;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_CM_PU_BASE + 7;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);


            m_globalParam.globalPage.puPtzConf.onGetPtzInfo(puPtz);
            m_globalParam.globalPage.alarmLeft.onGetPtzInfo(puPtz);
        }

        // 联动云台
        public override void onOpenCuDialog(Dialog cuDlg)
        {
            // A successful dialog open goes to the PTZ page's browse handler; an open failure and
            // a close both end in onCloseBrowse.
            m_globalParam.globalPage.puPtzConf.onBrowseOpenOk(cuDlg);
        }

        public override void onOpenCuDialogFailed(Dialog cuDlg)
        {
            m_globalParam.globalPage.puPtzConf.onCloseBrowse();
        }

        public override void onCloseCuDialogOk()
        {
            m_globalParam.globalPage.puPtzConf.onCloseBrowse();
        }

        //获取编码通道信息返回
        public override void onGetChannelEncoderInfo(SelraRix.CuSession.Channel channelInfo)
        {
            // Completes the encoder channel command, with the channel object as data, before the
            // channel configuration page reads it.
            NetCommand command = new NetCommand();
            command.commandData = channelInfo;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_PUCONFIG_BASEINFO;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.puConfigChannel.onGetPuEncorderChannelInfo(channelInfo);
        }

        public override void onSetPuChannelInfo(Pu pu)
        {
            m_globalParam.globalPage.puConfigChannel.onSetPuChannelInfo();
            // the device's channel nodes take the names set, as on a channel notice
            m_globalParam.globalPage.deviceLeft.onNotifyPuChannel(new ArrayList { pu });
        }

        public override void onGetPuUpdateStatus(Pu pu, GARNEMEX_PUCFG_UpdateStatus updateStatus)
        {
            m_globalParam.globalPage.puConfigStartInfo.onGetUpdateStatus(pu, updateStatus);
        }

        //视频输入返回
        public override void onGetVideoIn(Channel channel, GARNEMEX_PUCFG_VideoIn videoIn)
        {
            // The channel's cached video input holds only this reply. Both the video-in page and
            // the input source page then read it from the channel.
            channel.videoIn.deviceInfo.Clear();
            channel.videoIn.deviceInfo.Add(videoIn);
            m_globalParam.globalPage.puConfigVideoIn.onGetVideoIn(channel);
            // 接入信源信息
            m_globalParam.globalPage.puConfigSourceOfInput.onGetVideoIn(channel);
        }
        //获取曝光参数返回
        public override void onGetImageExposure(Channel channel, GARNEMEX_PUCFG_ImageExposure imageExposure)
        {
            // Exposure data is passed with the channel and is not cached on it.
            m_globalParam.globalPage.puConfigVideoIn.onGetImageExposure(channel, imageExposure);
        }

        //音频输入返回
        public override void onGetAudioIn(Pu pu, int device, GARNEMEX_PUCFG_AudioIn audioIn)
        {
            // Audio, alert and serial port replies go to their pages with the PU, the device index
            // and the struct; nothing is cached here.
            m_globalParam.globalPage.puConfigAudioIn.onGetAudioIn(pu, device, audioIn);
        }

        //音频输出返回
        public override void onGetAudioOut(Pu pu, int device, GARNEMEX_PUCFG_AudioOut audioOut)
        {
            m_globalParam.globalPage.puConfigAudioOut.onGetAudioOut(pu, device, audioOut);
        }

        //开关量输入返回
        public override void onGetAlertIn(Pu pu, int device, GARNEMEX_PUCFG_AlertIn alertIn)
        {
            m_globalParam.globalPage.puConfigAlertIn.onGetAlertIn(pu, device, alertIn);
        }

        //开关量输出返回
        public override void onGetAlertOut(Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
            m_globalParam.globalPage.puConfigAlertOut.onGetAlertOut(pu, device, alertOut);
        }

        //获取串口返回
        public override void onGetSerialPort(Pu pu, int device, GARNEMEX_PUCFG_SerialPort serialPort)
        {
            m_globalParam.globalPage.puConfigSerialPortConf.onGetSerialPort(pu, device, serialPort);
        }
        //录像计划返回
        public override void onGetStorageSchedule(Channel channel, GARNEMEX_PUCFG_Storage_Schedule storageSchedule)
        {
            // The cached schedule is replaced with this reply, so the schedule page sees only the
            // newest one.
            channel.storageSchedule.deviceInfo.Clear();
            channel.storageSchedule.deviceInfo.Add(storageSchedule);
            m_globalParam.globalPage.puConfigStorageSchedule.onGetStorageSchedule(channel);
        }
        // TSP窗口数据
        public override void onTspDialogData(Pu pu, byte[] data)
        {
            // Raw TSP bytes from the PU are passed to the serial port page as received.
            m_globalParam.globalPage.puConfigSerialPortConf.onTspData(pu, data);
        }
        // TSP交互结果
        public override void onOpenTspDialogOk(Dialog tspdlg)
        {
            // Open success and open failure share one handler on the serial port page; the boolean
            // tells them apart.
            m_globalParam.globalPage.puConfigSerialPortConf.onGetOpenTspDialogResult(true, tspdlg);
        }
        public override void onOpenTspDialogFailed(Dialog tspdlg)
        {
            m_globalParam.globalPage.puConfigSerialPortConf.onGetOpenTspDialogResult(false, tspdlg);
        }
        public override void onGetCloseTspDialogResult(bool result)
        {
            m_globalParam.globalPage.puConfigSerialPortConf.onGetCloseTspDialogResult(result);
        }

        // GPS数据通知
        public override void onGetGpsData(Channel gps, GARNEMEX_PUCFG_GPSData gpsData)
        {
            // The GPS cache sits on the channel's parent, the device, not on the channel itself.
            gps.parent.gpsInfo.deviceInfo.Clear();
            gps.parent.gpsInfo.deviceInfo.Add(gpsData);
            m_globalParam.globalPage.puConfigGPS.onGetGpsData(gps, gpsData);
        }
        // GPS参数
        public override void onGetGpsParam(Channel gps, GARNEMEX_PUCFG_GPSParam param)
        {
            // Same clear-then-add pattern as GPS data, kept in the parent's gpsParam cache.
            gps.parent.gpsParam.deviceInfo.Clear();
            gps.parent.gpsParam.deviceInfo.Add(param);
            m_globalParam.globalPage.puConfigGPS.onGetGpsParam(gps, param);
        }

        // GPS超速报警参数
        public override void onGetGpsSpeedLimit(Channel channel, GARNEMEX_PUCFG_GPSSpeedLimit gpsSpeedLimit)
        {
            channel.parent.gpsParam.deviceInfo.Clear();
            channel.parent.gpsParam.deviceInfo.Add(gpsSpeedLimit);
            m_globalParam.globalPage.puConfigGPS.onGetGpsSpeedLimit(channel, gpsSpeedLimit);
        }

        //获取存储器信息返回
        public override void onGetStorageMedia(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_Storage_Media[] storageMedia)
        {
            // Storage media, rule and format replies all go to the storage page with the PU and
            // device index.
            m_globalParam.globalPage.puConfigStorage.onGetStorageMedia(pu, device, storageMedia);
        }

        //获取录像策略返回
        public override void onGetStorageRule(SelraRix.CuSession.Pu pu, int device, GARNEMEX_PUCFG_Storage_Rule storageRule)
        {
            m_globalParam.globalPage.puConfigStorage.onGetStorageRule(pu, device, storageRule);
        }

        //获取格式化状态返回
        public override void onGetStorageFormat(Pu pu, int device, GARNEMEX_PUCFG_Storage_Format storageFormat)
        {
            m_globalParam.globalPage.puConfigStorage.onGetStorageFormat(pu, device, storageFormat);
        }

        /// <summary>
        /// The format result is routed by PU id and storage channel, not by a PU object.
        /// </summary>
        public override void OnSetStorageFormat(string puid,int storageChannel)
        {
            m_globalParam.globalPage.puConfigStorage.OnSetStorageFormat(puid, storageChannel);
        }

        //获取服务器端口返回
        public override void onGetPuServerInfo(SelraRix.CuSession.Pu pu, GARNEMEX_PUCFG_Servers serverInfo)
        {
            // The server info cache keeps only this reply before the start info page shows its
            // SERVER part.
            pu.serverInfo.deviceInfo.Clear();
            pu.serverInfo.deviceInfo.Add(serverInfo);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.SERVER);
        }

        //获取手动校时时间返回
        public override void onGetPuDeviceTime(SelraRix.CuSession.Pu pu, GARNEMEX_WallTime deviceTime)
        {
            // The device time is forwarded without being cached on the PU.
            m_globalParam.globalPage.puConfigPuServer.onGetDeviceTime(pu, deviceTime);
        }

        //获取以太网返回
        public override void onGetPuEthernet(Pu pu, GARNEMEX_PUCFG_Ethernet ethernet)
        {
            // Each network and status reply below replaces one cache on the PU and then refreshes
            // one part of the start info page, chosen by InfoType.
            pu.etherNet.deviceInfo.Clear();
            pu.etherNet.deviceInfo.Add(ethernet);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.ETHERNET);
        }
        //获取无线网返回
        public override void onGetPuRadioNet(Pu pu, GARNEMEX_PUCFG_RadioNetwork[] radioNetList, IntPtr userData)
        {
            // The whole radio network array is passed in a single Add call.
            pu.radioNet.deviceInfo.Clear();
            pu.radioNet.deviceInfo.Add(radioNetList);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.RADIO);
        }
        //获取无线接入点返回
        public override void onGetPuWifi(Pu pu, GARNEMEX_PUCFG_Wifi wifi, IntPtr userData)
        {
            pu.wifiNet.deviceInfo.Clear();
            pu.wifiNet.deviceInfo.Add(wifi);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.WIFI);
        }

        //获取电源管理返回
        public override void onGetPuPowerInfo(Pu pu, GARNEMEX_PUCFG_Power powerInfo)
        {
            pu.powerInfo.deviceInfo.Clear();
            pu.powerInfo.deviceInfo.Add(powerInfo);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.SERVER);
        }

        // 获取抓拍参数配置返回
        public override void onGetPuSnapshotParam(Channel channel, GARNEMEX_PUCFG_SnapshotParam snapshotParam)
        {
            channel.snapshotParam.deviceInfo.Clear();
            channel.snapshotParam.deviceInfo.Add(snapshotParam);
            m_globalParam.globalPage.puConfigVideoIn.onGetPuSnapshotParam(channel);
        }

        //获取联网配置返回
        public override void onGetPuOnlineControl(Pu pu, GARNEMEX_PUCFG_OnlineControl onlineControl)
        {
            pu.onlineControl.deviceInfo.Clear();
            pu.onlineControl.deviceInfo.Add(onlineControl);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.ONLINE);
        }

        //获取录像状态返回
        public override void onGetPuRecordStatus(Pu pu, GARNEMEX_PUCFG_RecordStatus recordStatusInfo)
        {
            pu.recordStatus.deviceInfo.Clear();
            pu.recordStatus.deviceInfo.Add(recordStatusInfo);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.RECORDSTATUS);
        }

        //获取亮光和风扇设备
        public override void onGetPuLightInfo(Pu pu, GARNEMEX_PUCFG_MiscHardware[] onlightInfo)
        {
            // Each hardware entry is added separately. An empty array leaves the cache cleared,
            // and the start info page is refreshed either way.
            pu.MiscHardware.deviceInfo.Clear();
            for (int tmpIndex = 0; tmpIndex < onlightInfo.Length; tmpIndex++)
            {
                pu.MiscHardware.deviceInfo.Add(onlightInfo[tmpIndex]);
            }
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.LIGHTINFO);
        }

        //获取车辆信息
        public override void OnGetPuCarInfo(Pu pu, GARNEMEX_PUCFG_CarInfo carInfo)
        {
            pu.carInfo.deviceInfo.Clear();
            pu.carInfo.deviceInfo.Add(carInfo);
            m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.CARINFO); // the car tab is put in
            m_globalParam.globalPage.puConfigCarInfo.OnGetPuInfo(pu, carInfo);
        }

        //获取查询结果描述信息
        public override void queryResultDescribe(string describeStr)
        {
            // The description text goes straight to the main page's status strip.
            BVManager mainPage = m_globalParam.globalPage.mainPage;

            mainPage.SetStatusStripInfo(describeStr);
        }

        public override void onCurrentUserDeleted()
        {
            // Session resources are cleared before the disconnect handler clears the main page.
            m_globalParam.garnemexSession.clearResource();
            onSessionDisconnect(m_globalParam.garnemexSession.DefaultSession);
        }

        //获取群组信息返回
        public override void onGetGroupInfo(GroupInfo groupInfo)
        {
            // Completes the group info command with the returned group as data, using the type and
            // oper of the queryGroupInfoProc requests. The user and log trees then update.
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = groupInfo;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.userLeft.onGetGroupInfo(groupInfo);
            m_globalParam.globalPage.logLeft.onGetGroupInfo(groupInfo);
        }

        //获取用户信息返回
        public override void onGetUserInfo(UserInfo userInfo)
        {
            // Completes the user info command with the returned UserInfo as data, using the type
            // and oper of the requests from getCurrentUserInfo and getUserInfoFailed.
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_INFO_CHANGE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = userInfo;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.userLeft.onGetUserInfo(userInfo);

            // 刷新日志当前所属用户
            if (m_globalParam.currentUser != null)
            {
                m_globalParam.globalPage.logLeft.onGetCurrentUserInfo(m_globalParam.currentUser);
            }
            // The test looks at currentUser, not at the userInfo received. Any user info reply
            // that arrives while currentUser names the login account therefore reaches
            // GetPuListAfterCurrentUserInfo, where the bStarted test gates the search start.
            if (m_globalParam.currentUser != null && m_globalParam.currentUser.id == m_globalParam.config.LoginUsrName)
            {
                GetPuListAfterCurrentUserInfo();
            }
        }
        private void GetPuListAfterCurrentUserInfo()
        {
            // Starts the manual search timers only when the manual search object exists and has
            // not yet started.
            if((m_globalParam.m_SearchPuListManual != null)
                && (false == m_globalParam.m_SearchPuListManual.bStarted))
                GetSearchPuListManual(m_globalParam.garnemexSession.DefaultSession);
        }
        //获取用户列表主动通知
        public override void onGetUserListFinish(Session session)
        {
            // Completes the pending list command with a null command, then rebuilds the user and
            // log trees.
            m_globalParam.netCmdSender.sendDone(null);
            m_globalParam.globalPage.userLeft.refreshUsrGroupTree();
            m_globalParam.globalPage.logLeft.refreshUsrGroupTree();
        }

        //获取用户列表
        public void getUserList(Session session)
        {
            // Queues the full user list request; a failure is retried through getUserListFailed
            // with the same fields.
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETUSRLIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = session;
            command.sendFunction = m_globalParam.userGroupInfo.getUserListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }
        //获取在线用户
        public void getOnLineUserList(Session session)
        {
            // The online user list reply comes back through onGetOnlineUserList to the alarm tree.
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_LIST_ONLINE;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = session;
            command.sendFunction = m_globalParam.userGroupInfo.getOnLineUserListProc;
            m_globalParam.netCmdSender.sendCmdImmediate(command);
        }

        // 发命令获取选中的在线用户信息
        public void SendCmdGetOnLineUserInfo(Session session, GARNEMEX_UCFG_User_Online onlineUser)
        {
            // The selected online user is copied into unmanaged memory, and the pointer is carried
            // in userData for GetOnLineUserInfoProc.
            NetCommand command = new NetCommand();
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_USER_ONLINE_INFO;
            command.commandOper = CMD_OPER_DEFAULT;
            command.commandData = session;
            // 创建存放userdata指针
            IntPtr onlineUserPtr = Marshal.AllocHGlobal(Marshal.SizeOf(onlineUser));
            // fDeleteOld is false because the block is newly allocated and holds no earlier
            // structure to release.
            Marshal.StructureToPtr(onlineUser, onlineUserPtr, false);
            command.userData = onlineUserPtr;
            command.sendFunction = m_globalParam.userGroupInfo.GetOnLineUserInfoProc;
            if ((IntPtr)command.userData != IntPtr.Zero)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(command);
            }
        }

        //获取群组列表完成
        public override void onGetGroupListFinish(Session session)
        {
            // 获取群组列表完成后，获取当前用户信息
            getCurrentUserInfo();

            // SearchUserList only posts its work to the UI thread, so the online user request
            // below is queued before the user search begins.
            SearchUserList(session);

            // 获取在线用户列表
            getOnLineUserList(session);
        }

        private delegate void delSearchUserList();
        /// <summary>
        /// Posts StartGetUserList to mainForm's thread with BeginInvoke. The call returns without
        /// waiting, and the anonymous delegate captures the session.
        /// </summary>
        private void SearchUserList(Session session)
        {
            m_globalParam.mainForm.BeginInvoke(new delSearchUserList(delegate()
            {
                m_globalParam.m_SearchUserList.StartGetUserList(session);
            }));
        }

        /// <summary>
        /// The base class entry point maps to the lower-case request helper.
        /// </summary>
        public override void GetUserList(Session session)
        {
            getUserList(session);
        }

        //主动通知组织结构有变化
        public override void groupControlResult(string id, int subMethod, int result)
        {
            // Results for groups not in userGroupInfo are ignored. For modify, add and PU-group
            // changes, a done command with CMD_OPER_COMMON, the minor code as type and the result
            // code is passed to sendDone; it carries the group, its id or no data. Delete and
            // info-modify return without calling sendDone.
            GroupInfo group = m_globalParam.userGroupInfo.getGroup(id);
            if (group == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandOper = CMD_OPER_COMMON;
            command.commandType = subMethod;
            command.userResult = result;
            switch ((CODE_MINOR_STREAM)subMethod)
            {
                case CODE_MINOR_STREAM.CODE_MINOR_GROUP_MODIFY:
                    {
                        command.commandData = group;
                        break;
                    }
                case CODE_MINOR_STREAM.CODE_MINOR_GROUP_ADD:
                    {
                        // An added group is named only by its id here, and the user page is told
                        // the add has finished.
                        command.commandData = id;

                        if (m_globalParam.globalPage.userLeft != null)
                        {
                            m_globalParam.globalPage.userLeft.onAddGroupResult();
                        }
                        break;
                    }
                case CODE_MINOR_STREAM.CODE_MINOR_GROUP_PU_GROUP_MODIFY:
                    {
                        // Only a change to the current user's own group refreshes the device list.
                        // needGetUserList is false, so no group list request follows.
                        if (id.Equals(m_globalParam.currentUser.groupInfo.id) &&
                            m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            // 获取设备列表
                            getPuList(m_globalParam.garnemexSession.DefaultSession, false);
                        }
                        break;
                    }
                case CODE_MINOR_STREAM.CODE_MINOR_GROUP_DEL:
                case CODE_MINOR_STREAM.CODE_MINOR_GROUP_INFO_MODIFT:
                    {
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
            m_globalParam.netCmdSender.sendDone(command);
        }

        //主动通知用户有变化
        public override void userControlResult(string id, int subMethod, int result)
        {
            // Uses the same pattern as groupControlResult for users: unknown ids are ignored, and
            // modify, add and PU-group changes reach sendDone with CMD_OPER_COMMON. Other codes
            // return early.
            UserInfo user = m_globalParam.userGroupInfo.getUser(id);
            if (user == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandOper = CMD_OPER_COMMON;
            command.commandType = subMethod;
            command.userResult = result;
            switch ((CODE_MINOR_STREAM)subMethod)
            {
                case CODE_MINOR_STREAM.CODE_MINOR_USR_INFO_MODIFY:
                    {
                        command.commandData = user;
                        break;
                    }
                case CODE_MINOR_STREAM.CODE_MINOR_USR_ADD:
                    {
                        command.commandData = id;
                        break;
                    }
                case CODE_MINOR_STREAM.CODE_MINOR_USR_PU_GROUP_MODIFY:
                    {
                        // Only a change for the current user reloads the device list, again
                        // without the group list follow-up.
                        if (id.Equals(m_globalParam.currentUser.id) &&
                            m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            // 获取设备列表
                            getPuList(m_globalParam.garnemexSession.DefaultSession, false);
                        }
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
            m_globalParam.netCmdSender.sendDone(command);
        }

        /// <summary>
        /// The group is removed from the user tree only if userGroupInfo still knows it.
        /// </summary>
        public override void onGroupDel(string groupId)
        {
            GroupInfo group = m_globalParam.userGroupInfo.getGroup(groupId);
            if (group != null)
            {
                m_globalParam.globalPage.userLeft.delGroup(group);
            }
        }

        public override void onUserDel(string userId)
        {
            // Unknown user ids leave the tree untouched.
            UserInfo user = m_globalParam.userGroupInfo.getUser(userId);
            if (user != null)
            {
                m_globalParam.globalPage.userLeft.delUser(user);
            }
        }

        public override void onDeletePu(Pu pu)
        {
            // The device is removed from both the device tree and the log tree.
            m_globalParam.globalPage.deviceLeft.onDeletePu(pu);
            m_globalParam.globalPage.logLeft.onDeleteDev(pu);
        }

        // 云台预置位修改消息
        public override void onPtzPresetModify(PuPtz ptz)
        {
            // A PTZ preset change only updates the device tree.
            m_globalParam.globalPage.deviceLeft.onPtzModify(ptz);
        }

        /// <summary>
        /// Reloads the device list and, once that finishes, queries the current user again through
        /// getCurrentUserInfo(object). The main panel is emptied right after the request is sent,
        /// without waiting for the reply.
        /// </summary>
        public override void onCurrentUserModified()
        {
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.pu = null;
            command.sendFunction = m_globalParam.garnemexSession.getPuList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETPULIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            command.sendDoneFunction = getCurrentUserInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(command);

            m_globalParam.globalPage.panelMainPage.Controls.Clear();
        }
        /// <summary>
        /// Gives getCurrentUserInfo the callback signature so it can be a done callback. The
        /// argument is ignored and 0 is returned.
        /// </summary>
        public object getCurrentUserInfo(object obj)
        {
            getCurrentUserInfo();
            return (object)0;
        }

        /// <summary>
        /// Runs three steps chained by done callbacks: the device list, then the current user's
        /// group info through getCurrentGroupInfo, then the current user info.
        /// </summary>
        public override void onCurrentGroupModified()
        {

            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.pu = null;
            command.sendFunction = m_globalParam.garnemexSession.getPuList;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GETPULIST_RESULT;
            command.commandOper = CMD_OPER_DEFAULT;
            command.sendDoneFunction = getCurrentGroupInfo;
            m_globalParam.netCmdSender.sendCmdImmediate(command);

            m_globalParam.globalPage.panelMainPage.Controls.Clear();
        }
        public object getCurrentGroupInfo(object obj)
        {
            // When currentUser has no group, the chain stops after the device list.
            if (m_globalParam.currentUser.groupInfo != null)
            {
                NetCommand command2 = new NetCommand();
                command2.commandType = (int)CODE_MAJOR_STREAM.CODE_MAJOR_GROUP_INFO_CHANGE;
                command2.commandOper = CMD_OPER_DEFAULT;
                command2.commandData = m_globalParam.currentUser.groupInfo;
                command2.sendFunction = m_globalParam.userGroupInfo.queryGroupInfoProc;
                command2.sendDoneFunction = getCurrentUserInfo;
                m_globalParam.netCmdSender.sendCmdImmediate(command2);
            }
            return (object)0;
        }

        public override void onBVMapRButtonClick(IntPtr mapHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            // Right clicks open different context menus on the start info page: one for the map
            // and one for a point on it.
            m_globalParam.globalPage.puConfigStartInfo.showContextMenuStripMapReview();
        }

        public override void onBVMapOnPointRButtonClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            m_globalParam.globalPage.puConfigStartInfo.showContextMenuStripMapPoint();
        }

        public override void onBVMapSharePointDrag(IntPtr pointHandle, BVMapAdapter.BVMAP_Point position)
        {
            // The dragged point's new position is handed to the start info page for the GPS map.
            m_globalParam.globalPage.puConfigStartInfo.onGpsMapPointDrag(position);
        }

        public override void onBVMapInitFinish(IntPtr mapHandle)
        {
            // The page is told when the map has finished loading, and told separately when a point
            // change fails.
            m_globalParam.globalPage.puConfigStartInfo.onMapInitFinish();
        }

        public override void onBVMapPointChangeFailed()
        {
            m_globalParam.globalPage.puConfigStartInfo.onMapPointChangeFailed();
        }

        public override void onGetNruList(GARNEMEX_NRUCFG_NRUItem[] nruList)
        {
            // Completes the NRU list command with the default session as data, to match GetNruList
            // and getPuList. The manager then stores the list and the tree refreshes.
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.pu = null;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_BASE_BEGIN;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.nruManager.onGetNruList(nruList);
            m_globalParam.globalPage.nruLeft.onGetNruList();
            // Queues one schedule list request per NRU with sendCmd. Each reply goes to
            // onGetNruScheduleList, which completes the matching CODE_RM_BASE_BEGIN + 1 command.
            foreach (Nru nru in m_globalParam.nruManager.NruList)
            {
                NetCommand comToSend = new NetCommand();
                comToSend.commandData = nru;
                comToSend.sendFunction = m_globalParam.nruManager.getScheduleList;
                comToSend.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_BASE_BEGIN + 1;
                comToSend.commandOper = CMD_OPER_DEFAULT;
                m_globalParam.netCmdSender.sendCmd(comToSend);
            }
        }

        public override void onGetNruScheduleList(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList)
        {
            // The manager returns null for an id it cannot place, and then neither sendDone nor
            // the tree update runs.
            Nru nru = m_globalParam.nruManager.onGetScheduleList(id, scheduleList);
            if (nru == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = nru;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_BASE_BEGIN + 1;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.nruLeft.onGetNruSchedule(nru);
        }

        public override void onGetNruInfo(GARNEMEX_NRUCFG_NRUInfo info, GARNEMEX_NRUCFG_StorageMedia[] storageMedias)
        {
            // The manager merges the info and the storage media and returns the object that the
            // NRU info page shows.
            m_globalParam.globalPage.nruInfo.onGetNruInfo(m_globalParam.nruManager.onGetNruInfo(info, storageMedias));
        }

        public override void onAddNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule)
        {
            // The tree gets the new schedule only when the NRU is known and has no schedule by
            // that name yet; a repeated name is ignored.
            Nru nru = m_globalParam.nruManager.getNru(id);
            if (nru == null)
            {
                return;
            }
            Schedule schedule2 = nru.getSchedule(schedule.szName);
            if (schedule2 == null)
            {
                m_globalParam.globalPage.nruLeft.onAddNruSchedule(id, schedule);
            }

        }

        public override void onGetNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule, GARNEMEX_NRUCFG_Storage_PU[] puList, ArrayList[] channelArrayLists)
        {
            // The completed command carries the schedule as data and its parent NRU in userData,
            // with type CODE_RM_SCHEDULE, before the schedule page shows it.
            Schedule nruSchedule = m_globalParam.nruManager.onGetSchedule(id, schedule, puList, channelArrayLists);
            if (nruSchedule == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = nruSchedule;
            command.userData = nruSchedule.parent;
            command.pu = null;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_RM_SCHEDULE;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.globalPage.nruScheduleInfo.onGetSchedule(nruSchedule);
        }

        public override void onDelNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem item)
        {
            // The tree is updated before the manager drops the schedule.
            m_globalParam.globalPage.nruLeft.onDelNruSchedule(id, item.szName);
            m_globalParam.nruManager.onDelSchedule(id,item);
        }

        public override void onNruOnOffLine(string id, bool online)
        {
            // For an NRU id the manager does not know, the list is fetched again straight through
            // the SDK with command id 0, without a NetCommand or sendDone, and the status is not
            // applied. A known NRU takes the new status, and the tree is told.
            Nru nru = m_globalParam.nruManager.getNru(id);
            if (nru == null)
            {
                if (m_globalParam.garnemexSession.DefaultSession != null)
                {
                    BVSDKAdapter.ManagedLayer_NruGetList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, 0);
                }
                return;
            }
            nru.onlineStatus = online;
            m_globalParam.globalPage.nruLeft.onNruOnlineStatusChange(nru);
        }

        public override void onGetOnlineUserList(ArrayList userList)
        {
            // The online user list and alarm action results all go to the alarm tree.
            m_globalParam.globalPage.alarmLeft.onGetOnlineCuUsrList(userList);
        }
        public override void onAddAlarmEventActionOk(string name)
        {
            m_globalParam.globalPage.alarmLeft.onAddEventActionOk(name);
        }
        public override void onGetAlarmEventActionList()
        {
            m_globalParam.globalPage.alarmLeft.onGetEventActionList();
        }

        public override void onFtpLoginFailed(IntPtr ftpSessionId)
        {
            // FTP login results and logout are passed to the start info page by session handle.
            m_globalParam.globalPage.puConfigStartInfo.onFtpLoginFailed(ftpSessionId);
        }
        public override void onFtpLoginOk(IntPtr ftpSessionId)
        {
            m_globalParam.globalPage.puConfigStartInfo.onFtpLogin(ftpSessionId);
        }
        public override void onFtpTransferProgress(IntPtr hTransfer, int receivedKb, int totalKb, IntPtr pUserData)
        {
            // Progress is sent as a float fraction of received over total; e.g. 512 of 2048 KB
            // gives 0.25. A total of 0 gives Infinity, or NaN when received is also 0, and no
            // exception.
            m_globalParam.globalPage.puConfigStartInfo.onUploadUpgradeFileProcess(hTransfer, (float)receivedKb / totalKb);
        }
        public override void onFtpTransferCloseFailed(IntPtr hTransfer)
        {
            // Upload close failure and success go to separate handlers keyed by the transfer
            // handle.
            m_globalParam.globalPage.puConfigStartInfo.onUploadUpgradeFailed(hTransfer);
        }
        public override void onFtpTransferCloseSuccess(IntPtr hTransfer)
        {
            m_globalParam.globalPage.puConfigStartInfo.onUploadUpgradeFileFinish(hTransfer);
        }
        public override void onFtpLogout(System.IntPtr ftpSession)
        {
            m_globalParam.globalPage.puConfigStartInfo.onFtpLogout(ftpSession);
        }
        public override void onDelAlarmEventAction(string name)
        {
            // Alarm event action delete and get notices pass the action name to the alarm tree.
            m_globalParam.globalPage.alarmLeft.onDelEventAction(name);
        }
        public override void onGetAlarmEventAction(string name)
        {
            m_globalParam.globalPage.alarmLeft.onGetEventAction(name);
        }

        public override void onGetRemotePuGroupList()
        {
            // Each step checks for null first, so nothing happens after sessionLogoutOk clears
            // m_globalParam. Otherwise the device tree refreshes and then GetAllGroupInfo runs.
            if (m_globalParam != null)
            {
                if (m_globalParam.globalPage != null && m_globalParam.globalPage.deviceLeft != null)
                {
                    m_globalParam.globalPage.deviceLeft.onGetRemotePuGroup();
                }
                if (m_globalParam.remotePuGroup != null)
                {
                    m_globalParam.remotePuGroup.GetAllGroupInfo();
                }
            }
        }
        public override void onGetRemotePuGroupInfo(string id)
        {
            // Unknown group ids are ignored. The completed command for remote group info uses
            // CMD_OPER_COMMON, with the group as data.
            Group group = m_globalParam.remotePuGroup.getGroup(id);
            if (group == null)
            {
                return;
            }
            NetCommand command = new NetCommand();
            command.commandData = group;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_RPG_OPERATOR_MAJOR_INFO;
            command.commandOper = CMD_OPER_COMMON;
            m_globalParam.netCmdSender.sendDone(command);
            m_globalParam.globalPage.deviceLeft.onGetRemotePuGroupInfo(group);
        }
        public override void onAddRemotePuGroup(string id)
        {
            // The remote group store is updated before the device tree, for both add and modify.
            m_globalParam.remotePuGroup.onAddGroup(id);
            m_globalParam.globalPage.deviceLeft.onAddRemotePuGroup(id);
        }
        public override void onModRemotePuGroup(string id)
        {
            m_globalParam.remotePuGroup.onModGroup(id);
            m_globalParam.globalPage.deviceLeft.onModRemotePuGroup(id);
        }
        public override void onDelRemotePuGroup(string id)
        {
            m_globalParam.globalPage.deviceLeft.onDelRemotePuGroup(id);
        }
        public override void cuCommandCuKickOut(GARNEMEX_Command command, GARNEMEX_UCFG_Kickout stKickout)
        {
            // Handles a kick-out command: builds the prompt for the reason, replies to the SDK
            // with a 100 percent, result 0 behaviour, frees both unmanaged blocks, and only then
            // shows a modal dialog without a cancel button. The command struct is copied to
            // unmanaged memory because the reply takes a pointer, and it is freed on both return
            // paths.
            IntPtr command_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
            Marshal.StructureToPtr(command, command_p, false);
            //返回之前要回复确认
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                // With no session, the reply goes with null session and behaviour pointers, and no
                // dialog is shown.
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, command_p, IntPtr.Zero);
                Marshal.FreeHGlobal(command_p);
                return;
            }

            // A reason not matched by the switch leaves promptStr empty, so the dialog shows no
            // text.
            string reasonStr = string.Empty;
            string promptStr = string.Empty;
            string detailStr1 = string.Empty;
            switch (stKickout.m_iReason)
            {
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_NORMAL:
                    {
                        // Strings are read by section and key with fallback text in the third
                        // argument. Normal, overload and unknown reasons give one line; the other
                        // reasons add a blank line and a reason line.
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_NORMAL", "常规操作");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_NORMAL", "下线原因:{0}");
                        promptStr = string.Format(Details, reasonStr);
                        break;
                    }
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_OVERLOAD:
                    {
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_OVERLOAD", "服务器超载");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_OVERLOAD", "下线原因:{0}");
                        promptStr = string.Format(Details, reasonStr);
                        break;
                    }
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_DELUSER:
                    {
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_DELUSER", "删除用户操作");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_DELUSER", "您的账户已被 {0} 删除");
                        detailStr1 = MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                        detailStr1 = string.Format(detailStr1, reasonStr);
                        // The deleted-user text names szSourceId, while the kick-out text below
                        // fills its two slots with sAddr first and szSourceId second.
                        promptStr = string.Format(Details, stKickout.szSourceId);
                        promptStr = promptStr + "\n\n" + detailStr1;
                        //检测超时后重试是否可提示
                        m_globalParam.garnemexSession.NotAllowRetry();
                        break;
                    }
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_KICKOUT:
                    {
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_KICKOUT", "踢出用户");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_KICKOUT", "您已被 {0}:{1} 强制下线");
                        detailStr1 = MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                        detailStr1 = string.Format(detailStr1, reasonStr);
                        promptStr = string.Format(Details, stKickout.sAddr, stKickout.szSourceId);
                        promptStr = promptStr + "\n\n" + detailStr1;
                        //检测超时后重试是否可提示
                        m_globalParam.garnemexSession.NotAllowRetry();
                        break;
                    }
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_UNWELL:
                    {
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_UNWELL", "未知");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_UNWELL", "下线原因:{0}");
                        promptStr = string.Format(Details, reasonStr);
                        break;
                    }
                case (int)GARNEMEX_KICKOUT_REASON.CUKICKOUT_REASON_RELOGIN:
                    {
                        reasonStr = MultiLanguage.ConvertString("CuKickout", "REASON_RELOGIN", "您的账号在另一地点登录，您被迫下线");
                        string Details = MultiLanguage.ConvertString("CuKickout", "Details_RELOGIN", "该账户已在 {0} 登录");
                        detailStr1 = MultiLanguage.ConvertString("CuKickout", "OFFLINE_REASON", "下线原因:{0}");
                        // Here the address goes into the detail string, which is then placed
                        // inside the reason line, and the prompt starts with the reason text
                        // itself.
                        Details = string.Format(Details, stKickout.sAddr);
                        detailStr1 = string.Format(detailStr1, Details);
                        promptStr = reasonStr + "\n\n" + detailStr1;
                        //检测超时后重试是否可提示
                        m_globalParam.garnemexSession.NotAllowRetry();
                        break;
                    }
            }
            // iTimeOut is divided by 1000 for the dialog's first argument, e.g. 30000 becomes 30;
            // integer division drops any remainder.
            FormTimeOutConfirm timeOutDlg = new FormTimeOutConfirm(command.iTimeOut / 1000, promptStr, false, false);
            timeOutDlg.showCancelBtn(false);
            GARNEMEX_Event_SessionCmd sessionBehavior = new GARNEMEX_Event_SessionCmd();
            // The reply reports 100 percent and result 0 back to the SDK.
            sessionBehavior.iPercent = 100;
            sessionBehavior.iResult = 0;
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
            Marshal.StructureToPtr(sessionBehavior, ptr, true);

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, IntPtr.Zero, command_p, IntPtr.Zero);
            }
            else
            {
                //回复
                BVSDKAdapter.ManagedLayer_CuAfterCuCommand(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, command_p, ptr);
            }
            Marshal.FreeHGlobal(ptr);
            Marshal.FreeHGlobal(command_p);

            // ShowDialog blocks this handler until the dialog closes; mainForm owns it, and the
            // SDK reply was already sent.
            timeOutDlg.ShowDialog(m_globalParam.mainForm);
        }

        public override void onGetPuLinkActionList(Pu pu, GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            // The link action cache is replaced with the whole array, and the link action page
            // receives the array too.
            pu.linkAction.deviceInfo.Clear();
            pu.linkAction.deviceInfo.Add(actionBases);
            m_globalParam.globalPage.puConfigLinkAction.onGetPuLinkActionList(pu, actionBases);
        }

        public override void onGetPuLinkAction(string id, GARNEMEX_Event_LinkAction linkAction)
        {
            // Single link action results are routed by id to the link action page.
            m_globalParam.globalPage.puConfigLinkAction.onGetPuLinkAction(id, linkAction);
        }

        public override void onAddPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            m_globalParam.globalPage.puConfigLinkAction.onAddPuLinkAction(id, linkActionbase);
        }

        public override void onSetPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            m_globalParam.globalPage.puConfigLinkAction.onSetPuLinkAction(id, linkActionbase);
        }

        public override void onDelPuLinkAction(string id, GARNEMEX_Event_LinkAction_Base linkActionbase)
        {
            m_globalParam.globalPage.puConfigLinkAction.onDelPuLinkAction(id, linkActionbase);
        }

        public override void onGetRegionList(GARNEMEX_Region_Base[] regionBases)
        {
            // Region lists and region changes go to the GPS page.
            m_globalParam.globalPage.puConfigGPS.onGetRegionList(regionBases);
        }

        public override void onGetRegion(GARNEMEX_Region_Info regionInfo)
        {
            // Region details are passed on only while the GPS configuration button is the current
            // control; otherwise they are dropped.
            if (m_globalParam.globalPage.mainPage.m_CurrentCtrlButton == (int)ControlButtonType.BUTTON_CONFIG_GPS)    /* GPS */
                m_globalParam.globalPage.puConfigGPS.onGetRegion(regionInfo);
        }

        public override void onGetPuRegionList(Pu pu, GARNEMEX_Region_Base[] regionBases)
        {
            m_globalParam.globalPage.puConfigGPS.onGetPuRegionList(pu, regionBases);
        }

        public override void onGetPuRegion(string id, GARNEMEX_Region_Info regionInfo)
        {
        }

        public override void onAddPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            m_globalParam.globalPage.puConfigGPS.onAddPuRegion(id, regionBase);
        }

        public override void onSetPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            m_globalParam.globalPage.puConfigGPS.onSetPuRegion(id, regionBase);
        }

        public override void onDelPuRegion(string id, GARNEMEX_Region_Base regionBase)
        {
            m_globalParam.globalPage.puConfigGPS.onDelPuRegion(id, regionBase);
        }
        //查询结果通知
        public override void onGetLogQurryResult(LogResult logResult)
        {
            // Month searches of PU login logs go to the log tree. Other results go to the query
            // result page when it exists. Nothing happens after m_globalParam is cleared.
            if (m_globalParam != null &&
                m_globalParam.globalPage != null &&
                m_globalParam.globalPage.logLeft != null)
            {
                if (m_globalParam.globalPage.logLeft.IsPuLoginLogMonthSearch)
                {
                    m_globalParam.globalPage.logLeft.onSearchResponse(logResult);
                }
                else
                {
                    if (m_globalParam.globalPage.logQurryResult != null)
                    {
                        m_globalParam.globalPage.logQurryResult.onResponse(logResult);
                    }
                }
            }
        }

        public override void onGetSearchResponse(string szTargetId, BVSearchResponse searchResponse, IntPtr pUserData)
        {
        }

        public override void onSetRegionReply(bool result, GARNEMEX_Region_Base regionBase)
        {
            // The reply to a region set goes to the path page with its result flag.
            m_globalParam.globalPage.pathLeft.OnGetSetRegionReply(result, regionBase);
        }

        public override void ExitManager()
        {
            m_globalParam.globalPage.mainPage.ExitManager();
        }

        //解码器设备列表
        public override void onGetDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderDeviceList)
        {
            // Completes the decoder list command with the default session as data. The manager
            // then stores the list and the decoder page refreshes.
            NetCommand command = new NetCommand();
            command.commandData = m_globalParam.garnemexSession.DefaultSession;
            command.pu = null;
            command.commandType = (int)CODE_MAJOR_STREAM.CODE_CM_DECODERCFG_BASE;
            command.commandOper = CMD_OPER_DEFAULT;
            m_globalParam.netCmdSender.sendDone(command);

            m_globalParam.decoderManage.OnGetDecoderDeviceList(decoderDeviceList);
            m_globalParam.globalPage.decoderManagerLeft.onGetDecoderDeviceList();
        }
        //获取解码器设备信息结果
        public override void onGetDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo decoderDeviceInfo)
        {
            // The manager stores the info first, and the page is then given the stored device
            // looked up by its id. The page therefore sees the merged object, not the raw struct;
            // the options and channel handlers below follow the same order.
            m_globalParam.decoderManage.OnGetDecoderDeviceInfo(decoderDeviceInfo);
            m_globalParam.globalPage.decoderManagerLeft.onGetDecoderDeviceInfo(m_globalParam.decoderManage.getDecoderDevice(decoderDeviceInfo.szDeviceID));
        }
        //获取解码器设备参数结果
        public override void onGetDecoderOptions(GARNEMEX_DECCFG_Options decoderOptions, string decoderId)
        {
            m_globalParam.decoderManage.OnGetDecoderOperions(decoderOptions, decoderId);
            m_globalParam.globalPage.decoderManagerLeft.onGetDecoderOptions(m_globalParam.decoderManage.getDecoderDevice(decoderId));
        }
        //解码器通道
        public override void onGetDecoderChannelParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex)
        {
            m_globalParam.decoderManage.OnGetDecoderChannelParam(decoderParam, decoderId, decChanIndex);
            // The decoder or display channel index is passed along so the page refreshes that one
            // channel of the device.
            m_globalParam.globalPage.decoderManagerLeft.onGetDecoderChannelParam(m_globalParam.decoderManage.getDecoderDevice(decoderId), decChanIndex);
        }
        public override void onGetDisplayChannelParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex)
        {
            m_globalParam.decoderManage.OnGetDisplayChannelParam(displayParam, decoderId, disChanIndex);
            m_globalParam.globalPage.decoderManagerLeft.onGetDisplayChannelParam(m_globalParam.decoderManage.getDecoderDevice(decoderId), disChanIndex);
        }
        private void procGetDecoderDeviceList(IntPtr handle, IntPtr hSession, int cmdID)
        {
            // Waits half a second and then asks the SDK directly for the decoder list. It is
            // invoked through mainForm.BeginInvoke, so the wait happens on that form's thread.
            Thread.Sleep(500);
            BVSDKAdapter.ManagedLayer_DecoderDeviceGetList(handle, hSession, cmdID);
        }
        public override void onDecoderDeviceOnOffLine(string id, bool online)
        {
            // Without a default session, the notice is dropped.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CDecoderManage.CDecoderDevice decDevice = m_globalParam.decoderManage.getDecoderDevice(id);
            // An unknown decoder triggers a fresh list fetch posted to the form, and the status is
            // not applied. A known decoder takes the new status, and the page is told.
            if (decDevice == null)
            {
                if (deleOnGetDecoderDeviceList == null)
                {
                    deleOnGetDecoderDeviceList = procGetDecoderDeviceList;
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetDecoderDeviceList, m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, 0);
                return;
            }
            decDevice.onlineStatus = online;

            m_globalParam.globalPage.decoderManagerLeft.onDecoderDeviceOnlineStatusChange(decDevice);
        }

        public override void OnGetSearchPuListResult(Session session, ArrayList puList, bool bFirstResult)
        {
            // On the first batch of a search, the remote group list is requested. Every batch goes
            // to the device, log and route trees, with bFirstResult passed through.
            if (bFirstResult)
            {
                m_globalParam.remotePuGroup.getGroupList();
            }
            m_globalParam.globalPage.deviceLeft.CreateSearchPuList(session, puList, bFirstResult);
            m_globalParam.globalPage.logLeft.CreateSearchPuList(session, puList, bFirstResult);
            m_globalParam.globalPage.routeLeft.CreateSearchPuList(session, puList, bFirstResult);
        }

        // 警用数据
        public override void OnGetZFYInfo(Pu pu, GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
            // If any link in the PU's ZFY cache chain is null, the whole update is skipped; each
            // page is also checked for null before it is called.
            if (pu != null && pu.zfyInfo != null && pu.zfyInfo.deviceInfo != null)
            {
                pu.zfyInfo.deviceInfo.Clear();
                pu.zfyInfo.deviceInfo.Add(zfyInfo);

                if (m_globalParam != null && m_globalParam.globalPage != null)
                {
                    // GPS信息也作为其它信息展示
                    if (m_globalParam.globalPage.puConfigStartInfo != null)
                    {
                        m_globalParam.globalPage.puConfigStartInfo.onGetStartInfo(pu, PuConf_StartInfo.InfoType.ZFYINFO);
                    }
                    if (m_globalParam.globalPage.puConfigPoliceInfo != null)
                    {
                        m_globalParam.globalPage.puConfigPoliceInfo.onGetZFYInfo(pu, zfyInfo);
                    }
                }

            }
        }

        public override void OnSearchPuListNotify(int code, object userData)
        {
            // On begin, the form is notified before the tree; on finish, the tree is notified
            // before the form. Other codes are ignored.
            switch ((SrchPuList_Notify)code)
            {
                case SrchPuList_Notify.BEGIN_SEARCH:
                    {
                        m_globalParam.mainForm.OnBeginSearchPuList();
                        m_globalParam.globalPage.deviceLeft.OnBeginSearchPuList();
                        break;
                    }
                case SrchPuList_Notify.FINISH_SEARCH:
                    {
                        m_globalParam.globalPage.deviceLeft.OnFinishSearchPuList();
                        m_globalParam.mainForm.OnFinishSearchPuList();
                        break;
                    }
            }
        }
        public override void OnManualSearchPuListNotify(int code, object userData)
        {
            // Maps each manual search notice to one main form handler. For the UA finish notice,
            // userData is cast to string, which throws for a non-null value of another type.
            switch ((SchManualSearchNotify)code)
            {
                case SchManualSearchNotify.SCH_PU_MANUAL_BEGINSEARCH:
                    {
                        // 设备树"正在搜索"
                        m_globalParam.mainForm.OnBeginSearchPuList();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_FINISHONCE:
                    {
                        m_globalParam.mainForm.OnFinishSearchPuList();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_FINISHSEARCH:
                    {
                        m_globalParam.mainForm.OnFinishSearchPuListAll();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_DETERMINESUPPORT:
                    {
                        m_globalParam.mainForm.OnSupportSearch();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_DETERMINEUNSUPPRT:
                    {
                        m_globalParam.mainForm.OnUnsupportSearch();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_TIMEOUT:
                    {
                        m_globalParam.mainForm.OnSearchTimeout();
                        break;
                    }
                case SchManualSearchNotify.SCH_PU_MANUAL_UAFINISH:
                    {
                        m_globalParam.mainForm.OnFinishKeywordSearch((string)userData);
                        break;
                    }
            }
        }

        /// <summary>
        /// The same batch and first flag go to both the user resource tree and the log tree.
        /// </summary>
        public override void OnGetSearchUserList(IntPtr session, ArrayList userList, bool bFirst)
        {
            // 用户资源树
            m_globalParam.globalPage.userLeft.loadSearchUserList(userList, bFirst);
            // 日志树搜索
            m_globalParam.globalPage.logLeft.loadSearchUserList(userList, bFirst);
        }
        public override void OnSearchUserListNotify(int code, object userData)
        {
            // Code and data are passed to the main form unchanged.
            m_globalParam.mainForm.SearchUserListToDlg(code, userData);
        }

        public override void onRegetVideoIn(string puid, int channelIndex)
        {
            // 获取通道信息
            m_globalParam.globalPage.deviceLeft.RegetVideoInInfo(puid, channelIndex);
        }

        // 修改资源树下设备
        public override void ModDeviceChildNode(Pu pu)
        {
            // The device tree rebuilds this PU's child nodes.
            m_globalParam.globalPage.deviceLeft.modifyDeviceChildNode(pu);
        }


        public override void InitializeBVMap()
        {
            // Creates the map reviewer once; later calls keep the existing one.
            if (m_globalParam.mapReviewer == null)
            {
                m_globalParam.mapReviewer = new SelraRix.MapReviewer(m_globalParam);
            }
        }

        public override void OnPuUpgrade(int result)
        {
            m_globalParam.globalPage.puConfigStartInfo.OnPuUpgrade(result);
        }

        public override void ShowAlarmEventMessage(GARNEMEX_Event_Source source)
        {
            // 处理PU登录、上下线以及用户登录、上下线消息
            string msg;
            string alarmType;
            Pu pu;
            // The message starts as the raw source id and is replaced below only when a fuller
            // form can be built.
            msg = source.szID;
            alarmType = BVSDKAdapter.ConvertEventType2String(source.iEventType);
            // For an empty id, the text becomes the literal "null" followed by the type text and
            // the description.
            if (msg.Length == 0)
            {
                msg = "null " + alarmType + " " + source.szEventDesc;
            }
            else
            {
                // PU events in the base-to-end range get the device name and id when the PU is
                // found in the default session; e.g. name Gate, id PU01, type text T and
                // description D give "Gate(PU01) T D". A PU that is not found keeps the bare id.
                if (source.iEventType >= (int)EVENT_TYPE.EVENT_PU_BASE &&
                    source.iEventType <= (int)EVENT_TYPE.EVENT_PU_END)
                {
                    if (m_globalParam.garnemexSession.DefaultSession != null)
                    {
                        pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSession.session, source.szID);
                        if (pu != null)
                        {
                            msg = pu.Name + "(" + pu.id + ") " + alarmType + " " + source.szEventDesc;
                            // Events other than PU login and logout get the localized end marker
                            // appended when bEnd is 1.
                            if ((int)EVENT_TYPE.ET_PU_LOGININ != source.iEventType &&
                                (int)EVENT_TYPE.ET_PU_LOGOUT != source.iEventType &&
                                source.bEnd == 1)
                            {
                                msg += " " + MultiLanguage.ConvertString("String", "Event_End", "结束");
                            }
                        }
                    }
                }
                else if ((int)BVCUMS_AlarmType.ET_UserLogin == source.iEventType)
                {
                    // User login and logout messages are suppressed when their hint setting is 0;
                    // otherwise the user's name and account text replaces the id.
                    if (m_globalParam.config.IsHintUserLogin == 0)
                    {
                        return;
                    }
                    msg = m_globalParam.userGroupInfo.getUserNameAndAccountText(source.szID) + " " + alarmType + " " + source.szEventDesc;
                }
                else if ((int)BVCUMS_AlarmType.ET_UserLogout == source.iEventType)
                {
                    if (m_globalParam.config.IsHintUserLogout == 0)
                    {
                        return;
                    }
                    msg = m_globalParam.userGroupInfo.getUserNameAndAccountText(source.szID) + " " + alarmType + " " + source.szEventDesc;
                }
            }
            // PU online and offline suppression is checked after the message is built, so it
            // applies whether or not the id was empty or the PU was found.
            if (source.iEventType == (int)EVENT_TYPE.ET_PU_LOGININ &&
                m_globalParam.config.IsHintPuOnline == 0)
            {
                return;
            }
            if (source.iEventType == (int)EVENT_TYPE.ET_PU_LOGOUT &&
                m_globalParam.config.IsHintPuOffline == 0)
            {
                return;
            }
            /* 前缀“重要事件：”*/
            string msgString = MultiLanguage.ConvertString("String", "MSG_REV_SYSTEM_EVENT", "") + msg;

            // The record is marked as an important real-time event needing operation and tagged
            // with the session name, the login user and the event type. It is then shown through
            // cuToInterface as a message box.
            SelraRix.Event.EventRecord rec = new SelraRix.Event.EventRecord(msgString);
            rec.eventSource = source;
            rec.needOper = true;
            rec.mainType = SelraRix.Event.MainEventType.IMPORTANT_EVENT;
            rec.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            rec.source = SelraRix.Event.EventSource.REALTIME_EVENT;
            rec.subType = source.iEventType;
            rec.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(rec, SHOW_MSG_TYPE.MSG_BOX_SHOW);
        }
    }
}
