using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// The common part of a linkage rule: its name, the device it belongs to (empty for the
    /// server's rules), kind, switch, version and period of validity.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_LinkAction_Base
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iType;
        public int bEnable;
        public int iVersion;
        public GARNEMEX_WallTime stBegin;
        public GARNEMEX_WallTime stEnd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Common
    {
        public int errorCode;
    }
    public enum GARNEMEX_OPENDIALOG_MODE
    {
        GARNEMEX_OPENDIALOG_MODE_NORMAL = 0,    // 正常模式
        GARNEMEX_OPENDIALOG_MODE_AV_CALL,       // 上级音视频会话
    };

    public enum GARNEMEX_NRU_AUTOSAVE
    {
        GARNEMEX_NRU_AUTOSAVE_NONE = 0,       // 无

        // NRU成功登录后，立刻PURE_Q
        GARNEMEX_NRU_AUTOSAVE_PUREQ = 0x01,   // 主动拉
        // 平台与设备的视频信道会话建立后，立即进行录像
        GARNEMEX_NRU_AUTOSAVE_OPENVIDEO = 0x02,   // 自动视频录像
        /// <summary>
        /// These are flags, so video and audio autosave can be combined: 0x02 | 0x04 gives 0x06.
        /// </summary>
        GARNEMEX_NRU_AUTOSAVE_OPENAUDIO = 0x04,   // 自动音频录像
		
		// 音视频会话过程中需保存视频
		GARNEMEX_NRU_AUTOSAVE_AVCALL = 0x08,
    };

    /// <summary>
    /// iCount of 0 means a single run. With iDelay and iInterval, a value of 0 disables that timing
    /// constraint.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action
    {
        /// 触发的服务动作模式(标志位): choice one from Action_ActionType
        public int iAction;

        /// 服务触发执行次数
        /// 单次执行where [ iCount == 0 ], 多次执行where [ iCount > 0 ]
        public int iCount;

        /// 执行延时
        /// 最晚执行时间 where [ iDelay > 0 ], 无延时 where [ iDelay = 0 ]
        public int iDelay;

        /// 执行间隔
        /// 最早执行时间 where [ iInterval > 0 ], 无间隔 where [ iInterval = 0 ]
        public int iInterval;

        /// 服务执行内容
        public IntPtr pAction;
    }

    /// <summary>
    /// The stWeek array needs exactly 7 elements, one per day. pSource and pAction point to arrays
    /// holding iSourceCount and iActionCount items.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_LinkAction
    {
        /// 规则的基本信息
        public GARNEMEX_Event_LinkAction_Base stBase;

        /// 规则的执行时间
        /// 默认以周期为单位，用户相当于设置的是周期任务
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7, ArraySubType = UnmanagedType.Struct)]
        public Max_Time_Slice_Count[] stWeek;

        /// 类型不确定的触发源个数
        public int iSourceCount;

        /// 类型不确定的触发源集合
        public IntPtr pSource;

        // 触发源时间间隔
        public int iSourceInterval;

        /// 被触发的服务个数
        public int iActionCount;

        ///被触发的服务集合
        public IntPtr pAction;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_LinkAction_Notify
    {
        /// 类型不确定的触发源个数
        public int iSourceCount;

        /// 类型不确定的触发源集合
        public IntPtr pSource;

        /// 被触发的服务个数
        public int iActionCount;

        /// 被触发的服务集合
        public IntPtr pAction;
    }
}
