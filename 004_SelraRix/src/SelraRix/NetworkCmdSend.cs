using System;
using System.Collections.Generic;

namespace SelraRix
{
    /// <summary>
    /// Sends the client's requests to the server and keeps them until their results come back.
    /// A command carries the function that sends it (sendFunction, returns 10002 or a negative SDK
    /// result on failure), what it is about (commandType, commandOper, commandData) and what to run
    /// when its result arrives (sendDoneFunction). sendCmd queues commands and sends one at a time,
    /// sendCmdImmediate sends at once, sendCmdAfterSec after a delay; the result handlers call
    /// sendDone, and a command without a result for COMMAND_TIMEOUT_SEC is dropped. The timer runs on
    /// the thread that built the sender (the UI thread), so queued and delayed commands are sent there.
    /// </summary>
    public class NetworkCmdSend : IDisposable
    {
        public const int COMMAND_TIMEOUT_SEC = 30;

        #region command kinds
        // A request's kind is the SDK sub-method its answer carries and its operation is GET (-2) or
        // SET (-1), as the result handlers close it (SndCmdEventHandler.GetDonePu, RemotePuGroup).
        public enum emCommandType
        {
            CMD_TYPE_PU_GET_DECIVE_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO,
            CMD_TYPE_PU_ALERTIN_GET_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO,
            CMD_TYPE_PU_GETGPSCFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_GPS,
            CMD_TYPE_PU_GETSNAPCFG_BYCHANNEL = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SNAPSHOTPARAM,
            CMD_TYPE_PU_GET_CHANNEL_CFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_VIDEOIN,
            CMD_TYPE_PU_GET_CHANNEL_EXPOSURE = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_VIDEOIN_CMOS,
            CMD_TYPE_PU_GET_CHNNEL_ENCODE = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ENCODERCHANNEL,
            CMD_TYPE_PU_GET_ETHERNET_CFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ETHERNET,
            CMD_TYPE_PU_GET_MISC_HARDWARE_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_MISCHARDWARE,
            CMD_TYPE_PU_GET_ONLINE_CONTROL = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ONLINECONTROL,
            CMD_TYPE_PU_GET_POWER_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_POWER,
            CMD_TYPE_PU_GET_PTZ_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_PTZATTR,
            CMD_TYPE_PU_GET_RADIONET_CFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_RADIONETWORK,
            CMD_TYPE_PU_GET_RECORDSTATUS = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_RECORDSTATUS,
            CMD_TYPE_PU_GET_SERVER_CFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SERVERS,
            CMD_TYPE_PU_GET_WIFI_CFG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_WIFI,
            CMD_TYPE_REMOTE_PU_GROUP_GET_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_GROUPINFO,
            CMD_TYPE_SERVER_GET_USER_ATTR = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_USERINFO
        }

        public enum emCommandOper
        {
            CMD_OPER_PU_NONE = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET,
            CMD_OPER_SERVER_NONE = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET,
            CMD_OPER_REMOTE_PU_GROUP_NONE = BVSDKAdapter.GARNEMEX_SUBMETHOD.SET
        }

        public enum NetCmdTypeEnum
        {
            NETWORK_CMD_TYPE_GET_PU_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_LIST
        }

        public enum NetCmdOperEnum
        {
            NETWORK_CMD_OPER_WAIT_FINISH = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET
        }

        public class TPCMD
        {
            public const int CMD_PU_PTZCONTROL = 0x3000;
        }

        public class TPCMD_OPERATION
        {
            public const int Set = 1;
        }

        public class CmdPriMgr
        {
            public const int CPT_CLIENT_FIRST = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO;
        }

        public class CommandSync
        {
            public const int CMDOPER_BACK = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
        }

        /// <summary>
        /// What a send function returns.
        /// </summary>
        public class TPRETURN
        {
            public const int CommandSuccess = (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
            public const int CommandFail = (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
        }

        public enum NET_DEALSTATUS
        {
            DEAL_STATUS_SUCCEED = (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK,
            DEAL_STATUS_FAILED = (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED
        }
        #endregion

        /// <summary>The conference service requests of the monitor's conference list.</summary>
        public class NetEnum
        {
            public enum NET_ENUM_COMMAND
            {
                NETCMD_SERVICE = 0x6000
            }

            public enum NetServiceCommand
            {
                NETCMD_SERVICE_GETACONFINFO = 1
            }
        }

        public class NetCommand
        {
            public delegate object SndCommandFunc(object obj);

            /// <summary>The user info query (UserGroupInfo.queryUserInfoProc), as the monitor's login sends it.</summary>
            public const int GARNEMEX_CMD_QUERYUSERINFO = 4099;
            public const int QUERY_OPER = -2;

            public enum COMMAND_TYPE
            {
                CMD_CHN_SET_NAME = 0x5000,
                CMD_SET_CHANNEL_ENCODE,
                CONF_SEARCH,
                DELETE_DEVICE
            }

            // The manager's device settings page: its command kinds, the operation of its progress
            // report, and queued commands (operation OPER_QUEUE).
            public enum CommandType
            {
                CU_SETTING_DEVICE_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICEINFO, CU_SETTING_DEVICE_REBOOT = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_REBOOT,
                CU_SETTING_DEVICE_OFF = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SHUTDOWN, CU_SETTING_GET_UPDATE_REPORT = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_UPDATESTATUS
            }
            public enum CommandOper { COMMON_REPORT = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET }
            public const int OPER_QUEUE = 2;

            public object commandData;
            public CuSession.Pu pu;
            public int commandType;
            public int commandOper;
            public object userData;
            public int userResult;
            public SndCommandFunc sendFunction;
            public SndCommandFunc sendDoneFunction;

            internal DateTime sendTime;
            internal DateTime dueTime;

            /// <summary>
            /// The same request: same kind and about the same thing (a request about nothing in
            /// particular, commandData null, is keyed by its kind alone).
            /// </summary>
            public bool SameAs(NetCommand other)
            {
                return other != null && commandType == other.commandType && commandOper == other.commandOper
                    && (commandData == null || object.Equals(commandData, other.commandData));
            }
        }

        private GlobalParam m_globalParam;
        private readonly object m_lock = new object();
        private List<NetCommand> m_queue = new List<NetCommand>();
        private List<NetCommand> m_delayed = new List<NetCommand>();
        private List<NetCommand> m_pending = new List<NetCommand>();
        private NetCommand m_queueHead = null;
        private System.Windows.Forms.Timer m_timer;

        public NetworkCmdSend(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Interval = 500;
            m_timer.Tick += new EventHandler(onTick);
            m_timer.Enabled = true;
        }

        public void Dispose()
        {
            m_timer.Enabled = false;
            clearNetCmdListAll();
        }

        /// <summary>
        /// 10002 (NETWORK_CMD_DONE_FAILED) or a negative SDK result.
        /// </summary>
        private static bool IsFailed(object result)
        {
            if (result is int)
            {
                int value = (int)result;
                return value == (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED || value < 0;
            }
            return false;
        }

        /// <summary>
        /// Sends the command now; true when it went out and waits for its result.
        /// </summary>
        private bool send(NetCommand cmd)
        {
            if (cmd.sendFunction == null)
            {
                return false;
            }
            object result;
            try
            {
                result = cmd.sendFunction(cmd);
            }
            catch (Exception e)
            {
                LogUtility.Logger.Exception(string.Format("发送命令失败 type:{0} oper:{1} {2}", cmd.commandType, cmd.commandOper, e.Message));
                return false;
            }
            if (IsFailed(result))
            {
                LogUtility.Logger.Error(string.Format("发送命令失败 type:{0} oper:{1} result:{2}", cmd.commandType, cmd.commandOper, result));
                return false;
            }
            cmd.sendTime = DateTime.Now;
            lock (m_lock)
            {
                m_pending.Add(cmd);
            }
            return true;
        }

        /// <summary>
        /// Queues the command behind the others; it is sent when the one before it is done.
        /// </summary>
        public void sendCmd(NetCommand cmd)
        {
            lock (m_lock)
            {
                m_queue.Add(cmd);
            }
            sendNextQueued();
        }

        public void sendCmdImmediate(NetCommand cmd)
        {
            send(cmd);
        }

        public void sendCmdAfterSec(NetCommand cmd, int seconds)
        {
            cmd.dueTime = DateTime.Now.AddSeconds(seconds);
            lock (m_lock)
            {
                m_delayed.Add(cmd);
            }
        }

        /// <summary>
        /// True while the same request waits for its result or to be sent.
        /// </summary>
        public bool alreadySent(NetCommand cmd)
        {
            lock (m_lock)
            {
                return m_pending.Exists(c => c.SameAs(cmd)) || m_queue.Exists(c => c.SameAs(cmd))
                    || m_delayed.Exists(c => c.SameAs(cmd));
            }
        }

        /// <summary>
        /// The result of a request arrived: the waiting commands like it (with null, the command in
        /// flight: the one sent last, queued or not) are done, their done-functions run with the
        /// result code, and the queue goes on.
        /// </summary>
        public void sendDone(NetCommand cmd)
        {
            List<NetCommand> done = new List<NetCommand>();
            lock (m_lock)
            {
                if (cmd == null)
                {
                    if (m_pending.Count > 0)
                    {
                        done.Add(m_pending[m_pending.Count - 1]);
                    }
                }
                else
                {
                    done.AddRange(m_pending.FindAll(c => c.SameAs(cmd)));
                }
                foreach (NetCommand c in done)
                {
                    m_pending.Remove(c);
                    if (c == m_queueHead)
                    {
                        m_queueHead = null;
                    }
                }
            }
            foreach (NetCommand c in done)
            {
                if (cmd != null)
                {
                    c.userResult = cmd.userResult;
                }
                if (c.sendDoneFunction != null)
                {
                    c.sendDoneFunction(c);
                }
            }
            sendNextQueued();
        }

        public void clearNetCmdListAll()
        {
            lock (m_lock)
            {
                m_queue.Clear();
                m_delayed.Clear();
                m_pending.Clear();
                m_queueHead = null;
            }
        }

        private void sendNextQueued()
        {
            while (true)
            {
                NetCommand next;
                lock (m_lock)
                {
                    if (m_queueHead != null || m_queue.Count == 0)
                    {
                        return;
                    }
                    next = m_queue[0];
                    m_queue.RemoveAt(0);
                    m_queueHead = next;
                }
                if (send(next))
                {
                    return;
                }
                lock (m_lock)
                {
                    m_queueHead = null;
                }
            }
        }

        /// <summary>
        /// Sends the delayed commands that are due and drops the ones whose result never came.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            List<NetCommand> due;
            lock (m_lock)
            {
                due = m_delayed.FindAll(c => c.dueTime <= now);
                m_delayed.RemoveAll(c => c.dueTime <= now);
                foreach (NetCommand c in m_pending.FindAll(c => (now - c.sendTime).TotalSeconds > COMMAND_TIMEOUT_SEC))
                {
                    LogUtility.Logger.Error(string.Format("命令超时 type:{0} oper:{1}", c.commandType, c.commandOper));
                    m_pending.Remove(c);
                    if (c == m_queueHead)
                    {
                        m_queueHead = null;
                    }
                }
            }
            foreach (NetCommand c in due)
            {
                send(c);
            }
            sendNextQueued();
        }
    }
}
