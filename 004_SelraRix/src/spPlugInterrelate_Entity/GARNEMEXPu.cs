/*
 * Represents a device under a session, holding its identity, location, online state and managers
 * for its channels, alarm inputs, GPS and TSP sub-devices. The constructor fills every property
 * with an empty default, and subclasses supply real values through the protected setters and Set.
 * Device commands go through the main form's command object, addressed by the parent session's
 * handle and this device's ID.
 */
using SelraRix;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Event;
namespace spPlugInterrelate_Entity
{
    public class GARNEMEXPu : IBVCUPu
    {

        private nint _Handle = System.IntPtr.Zero;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="parentSession">父会话</param>
        public GARNEMEXPu(IBVCUSession parentSession)
        {
            // A new device starts offline with an empty ID and name and a zero handle, so it has
            // nothing valid to address commands with until a subclass calls Set.
            Parent = parentSession;
            Handle = System.IntPtr.Zero;
            ID = string.Empty;
            Name = string.Empty;
            Location = new GARNEMEXPoint(0, 0);
            OnlineStatus = GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE;

            // Each instance creates its own managers at construction.
            ChannelManage = new GARNEMEXChannelManage();
            AlertInManage = new GARNEMEXAlertInManage();
            GPSManage = new GARNEMEXGpsManage();
            TspManage = new GARNEMEXTspManage();

            EventListener = new GARNEMEXPuListenerManage();
        }

        /// <summary>
        /// Only subclasses can set Handle, and neither command below reads it.
        /// </summary>
        public nint  Handle
        {
            get
            {
                return _Handle;
            }
            protected set
            {
                 _Handle = value;
            }
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        public string ID { get;  protected set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string Name { get;  protected set; }

        /// <summary>
        /// 设备地理位置
        /// </summary>
        public GARNEMEXPoint Location { get;  protected set; }

        /// <summary>
        /// 设备在线状态
        /// </summary>
        public GARNEMEXOnLineStatus OnlineStatus { get; protected set; }

        /// <summary>
        /// 摄像头管理
        /// </summary>
        public IBVCUChannelManage ChannelManage { get;  protected set; }

        /// <summary>
        /// 报警输入管理
        /// </summary>
        public IBVCUAlertInManage AlertInManage { get;  protected set; }

        /// <summary>
        /// GPS数据管理
        /// </summary>
        public IBVCUGpsManage GPSManage { get;  protected set; }

        /// <summary>
        /// 应急交流管理
        /// </summary>
        public IBVCUTspManage TspManage { get;  protected set; }


        /// <summary>
        /// 设备的所属会话
        /// </summary>
        public IBVCUSession Parent { get; protected set; }

        /// <summary>
        /// 设备事件管理器
        /// </summary>
        public GARNEMEXPuListenerManage EventListener { get;  protected set; }


        /// <summary>
        /// Replaces all four descriptive values at once and leaves Handle and the managers
        /// untouched.
        /// </summary>
        protected void Set(string id, string name, GARNEMEXPoint location, GARNEMEXOnLineStatus onlineStatus)
        {
            ID = id;
            Name = name;
            Location = location;
            OnlineStatus = onlineStatus;
        }

        #region 功能函数
        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public virtual ResultValue GetSubDeviceInfo(GARNEMEXPlugInformation plugInfo)
        {
            // Returns GARNEMEX_RESULT_E_FAILED without sending anything when no global instance
            // exists.
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            // The parent session's handle, not this device's own Handle, addresses the command,
            // and the device is selected by ID.
            nint session = this.Parent.Handle;
            ResultValue result = param.mainForm.GARNEMEXCmd.SendCmd_PuDeviceInfo_Get(session, ID, plugInfo);

            return result;
        }

        /// <summary>
        /// 重启设备命令
        /// </summary>
        /// <param name="plugInfo"></param>
        /// <returns></returns>
        public virtual ResultValue Reboot(GARNEMEXPlugInformation plugInfo)
        {
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                return spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_FAILED;
            }

            // Follows the same pattern as GetSubDeviceInfo: the parent session handle plus the
            // device ID select the target, and the command's result is returned as is.
            return param.mainForm.GARNEMEXCmd.SendCmd_Pu_Reboot(this.Parent.Handle, this.ID, plugInfo);
        }
        #endregion

    }
}
