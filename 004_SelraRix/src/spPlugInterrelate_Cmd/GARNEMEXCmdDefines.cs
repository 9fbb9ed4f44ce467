/*
 * Shared integer codes and two command interfaces for the plug-in layer. The enums name the values
 * exchanged with the platform: sub-method codes for requests and notifications, FTP methods,
 * session and dialog events, file-type and media-direction bits, result codes and event types.
 * Several members are aliases that reuse another member's value, so different handlers can each
 * use their own name for the same code. IBVCUSendCmdFacade lists the outgoing requests: each
 * returns a ResultValue, and most take a session handle plus the caller's GARNEMEXPlugInformation.
 * Its dialog, GPS, serial and FTP calls run open, then use, then close: the open call fills a
 * handle by ref or out, and the later calls take a handle of that kind. IBVCUAssistFacade only
 * shows a message.
 */
#region
using System;
using System.Windows.Forms;
using ManagedLayer;
using SelraRix;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Event;

#endregion

namespace spPlugInterrelate_Cmd {
    /// <summary>
    ///     会话方法
    /// </summary>
    public enum GARNEMEXCmdSubMethod : int {
        /// <summary>
        /// UNKNOWN is 0, so it is the value of default(GARNEMEXCmdSubMethod) and of any zeroed
        /// field of this type.
        /// </summary>
        GARNEMEX_SUBMETHOD_UNKNOWN = 0, // 未知

        // 用户请求
        GARNEMEX_SUBMETHOD_CUSTOM = 1, // 用户请求-自定义
        /// <summary>
        /// Codes come in blocks: each block starts at an explicit value and the members after it
        /// count up by one, so this PU list block runs from 0x10 to 0x16 (UPDATESTATUS). A member
        /// added at the end of a block takes the next number, but one inserted inside a block
        /// shifts every later code in it.
        /// </summary>
        GARNEMEX_SUBMETHOD_PU_LIST = 0x00000010, // PU列表获取
        GARNEMEX_SUBMETHOD_PU_BROADCASTSTATUS, // 广播PU状态
        GARNEMEX_SUBMETHOD_PU_GPSDATA, // 批量获取所有PU的GPS定位数据
        GARNEMEX_SUBMETHOD_PU_STORAGE_MEDIA, // 批量获取所有存储设备信息
        GARNEMEX_SUBMETHOD_PU_GROUPLIST, // 设备分组列表获取
        GARNEMEX_SUBMETHOD_PU_GROUPINFO, // 设备分组信息获取
        GARNEMEX_SUBMETHOD_PU_UPDATESTATUS, // 更新PU状态
        /// <summary>
        /// User block, 0x1000 (GROUPLIST) to 0x1005 (ONLINEINFO).
        /// </summary>
        GARNEMEX_SUBMETHOD_USER_GROUPLIST = 0x00001000, // 用户分组列表获取
        GARNEMEX_SUBMETHOD_USER_GROUPINFO, // 用户分组信息获取
        GARNEMEX_SUBMETHOD_USER_USERLIST, // 用户列表获取
        GARNEMEX_SUBMETHOD_USER_USERINFO, // 用户信息获取
        GARNEMEX_SUBMETHOD_USER_ONLINE, // 用户在线状态获取
        GARNEMEX_SUBMETHOD_USER_ONLINEINFO, // 在线用户详细信息获取
        /// <summary>
        /// NRU_LIST is 0x1400, SCHEDULE_LIST 0x1401 and SCHEDULE_GET 0x1402.
        /// </summary>
        GARNEMEX_SUBMETHOD_NRU_LIST = 0x00001400, // NRU列表获取
        GARNEMEX_SUBMETHOD_NRU_SCHEDULE_LIST, // NRU布防列表获取
        GARNEMEX_SUBMETHOD_NRU_SCHEDULE_GET, // NRU布防信息获取
        GARNEMEX_SUBMETHOD_CONF_LIST = 0x00001600, // 会议列表获取
        GARNEMEX_SUBMETHOD_CONF_INFO, // 会议信息获取
        GARNEMEX_SUBMETHOD_LINKACTION_LIST = 0x00001700, // 联动动作列表获取
        GARNEMEX_SUBMETHOD_LINKACTION_GET, // 联动动作信息获取
        /// <summary>
        /// SYSTEM_INFO counts on from SEARCH_LIST, so it is 0x1801 and sits inside the search
        /// block.
        /// </summary>
        GARNEMEX_SUBMETHOD_SEARCH_LIST = 0x00001800, // 查询列表获取
        GARNEMEX_SUBMETHOD_SYSTEM_INFO, // 系统信息获取
        GARNEMEX_SUBMETHOD_REGION_LIST = 0x00001900, // 区域列表获取
        GARNEMEX_SUBMETHOD_REGION_GET, // 区域信息获取
        GARNEMEX_SUBMETHOD_UKEY_LIST = 0x00002000, // UKEY列表获取
        GARNEMEX_SUBMETHOD_UKEY_GET, // UKEY信息获取
        /// <summary>
        /// Per-device query block of 25 members, from 0x10000 (DEVICEINFO) to 0x10018 (BLUETOOTH);
        /// for example, PU_GPS is 0x1000F and PU_STORAGE_SCHEDULE is 0x10010.
        /// </summary>
        GARNEMEX_SUBMETHOD_PU_DEVICEINFO = 0x00010000, // 基本信息获取
        GARNEMEX_SUBMETHOD_PU_CHANNELINFO, // 通道信息获取
        GARNEMEX_SUBMETHOD_PU_DEVICETIME, // 设备时间获取
        GARNEMEX_SUBMETHOD_PU_SERVERS, // 服务器配置信息获取
        GARNEMEX_SUBMETHOD_PU_ETHERNET, // 有线网络配置信息获取
        GARNEMEX_SUBMETHOD_PU_WIFI, // Wi-Fi配置信息获取
        GARNEMEX_SUBMETHOD_PU_RADIONETWORK, // 无线网路配置信息获取
        GARNEMEX_SUBMETHOD_PU_PTZATTR, // 云台参数配置信息获取
        GARNEMEX_SUBMETHOD_PU_ENCODERCHANNEL, // 通道编码配置信息获取
        GARNEMEX_SUBMETHOD_PU_VIDEOIN, // 视频输入配置信息获取
        GARNEMEX_SUBMETHOD_PU_AUDIOIN, // 音频输入配置信息获取
        GARNEMEX_SUBMETHOD_PU_AUDIOOUT, // 音频输出配置信息获取
        GARNEMEX_SUBMETHOD_PU_ALERTIN, // 报警输入配置信息获取
        GARNEMEX_SUBMETHOD_PU_ALERTOUT, // 报警输出配置信息获取
        GARNEMEX_SUBMETHOD_PU_SERIALPORT, // 串口配置信息获取
        GARNEMEX_SUBMETHOD_PU_GPS, // GPS定位配置信息获取
        GARNEMEX_SUBMETHOD_PU_STORAGE_SCHEDULE, // 存储布防时间配置信息获取
        GARNEMEX_SUBMETHOD_PU_STORAGE_RULE, // 存储规则配置信息获取
        GARNEMEX_SUBMETHOD_PU_STORAGE_FORMAT, // 格式化信息获取
        GARNEMEX_SUBMETHOD_PU_ONLINECONTROL, // 在线控制信息获取
        GARNEMEX_SUBMETHOD_PU_SNAPSHOTPARAM, // 抓拍参数信息获取
        GARNEMEX_SUBMETHOD_PU_POWER, // 电源信息获取
        GARNEMEX_SUBMETHOD_PU_GPSSPEEDLIMIT, // GPS超速设置信息获取
        GARNEMEX_SUBMETHOD_PU_CARINFO, // 设备车辆信息获取
        GARNEMEX_SUBMETHOD_PU_BLUETOOTH, // 蓝牙配置信息获取
        GARNEMEX_SUBMETHOD_NRU_INFO = 0x00011000, // NRU信息获取
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_VOLUME = 0x00011300, // 会议音量获取
        GARNEMEX_SUBMETHOD_CONF_BASEINFO, // 会议基本信息获取
        /// <summary>
        /// Device action block, from 0x20000 (REBOOT) to 0x2000D (SYNCHRONIZATION); OPENDIALOG is
        /// 0x2000C.
        /// </summary>
        GARNEMEX_SUBMETHOD_PU_REBOOT = 0x00020000, // 重启
        GARNEMEX_SUBMETHOD_PU_DELETE, // 删除
        GARNEMEX_SUBMETHOD_PU_SHUTDOWN, // 关机
        GARNEMEX_SUBMETHOD_PU_SAVECONFIG, // 保存配置
        GARNEMEX_SUBMETHOD_PU_PTZCONTROL, // 通道云台控制
        GARNEMEX_SUBMETHOD_PU_PUTOFFLINE, // 踢PU下线
        GARNEMEX_SUBMETHOD_PU_MANUALRECORD, // 手动录像控制
        GARNEMEX_SUBMETHOD_PU_SNAPSHOT, // 手动抓拍控制
        GARNEMEX_SUBMETHOD_PU_UPGRADE, // 设备升级
        GARNEMEX_SUBMETHOD_PU_ADDGROUP, // 新增设备分组
        GARNEMEX_SUBMETHOD_PU_MODGROUP, // 修改设备分组
        GARNEMEX_SUBMETHOD_PU_DELGROUP, // 删除设备分组
        GARNEMEX_SUBMETHOD_PU_OPENDIALOG, // 云端-打开实时媒体对话
        GARNEMEX_SUBMETHOD_PU_SYNCHRONIZATION, // 同步状态信息
        /// <summary>
        /// User management block, 0x22000 to 0x22007 (KICKOUT).
        /// </summary>
        GARNEMEX_SUBMETHOD_USER_ADDGROUP = 0x00022000, // 新增用户分组
        GARNEMEX_SUBMETHOD_USER_MODGROUP, // 修改用户分组
        GARNEMEX_SUBMETHOD_USER_DELGROUP, // 删除用户分组
        GARNEMEX_SUBMETHOD_USER_ADDUSER, // 新增用户
        GARNEMEX_SUBMETHOD_USER_MODUSER, // 修改用户
        GARNEMEX_SUBMETHOD_USER_DELUSER, // 删除用户
        GARNEMEX_SUBMETHOD_USER_MODPASSWD, // 修改密码
        GARNEMEX_SUBMETHOD_USER_KICKOUT, // 踢用户下线
        /// <summary>
        /// NRU action block, 0x23000 to 0x23004.
        /// </summary>
        GARNEMEX_SUBMETHOD_NRU_DELETE = 0x00023000, // NRU删除
        GARNEMEX_SUBMETHOD_NRU_SCHEDULE_SET, // NRU布防设置
        GARNEMEX_SUBMETHOD_NRU_SCHEDULE_DEL, // 删除NRU布防设置
        GARNEMEX_SUBMETHOD_NRU_MANUALRECORD, // 手动录像控制
        GARNEMEX_SUBMETHOD_NRU_SNAPSHOT, // 手动抓拍控制
        /// <summary>
        /// Conference control block, 0x23200 to 0x2320F: PARTICIPATOR_ADD is 0x23204, JOIN 0x23209,
        /// APPLYFOR_STARTSPEAK 0x2320B and LEAVE 0x2320D. The notify and compatibility aliases
        /// below reuse these values.
        /// </summary>
        GARNEMEX_SUBMETHOD_CONF_CREATE = 0x00023200, // 会议创建
        GARNEMEX_SUBMETHOD_CONF_DELETE, // 会议删除
        GARNEMEX_SUBMETHOD_CONF_START, // 会议开始
        GARNEMEX_SUBMETHOD_CONF_STOP, // 会议结束
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_ADD, // 添加受邀与会方
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_REMOVE, // 删除受邀与会方
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_MODIFY, // 修改受邀与会方
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_INVITE_SPEAK, // 邀请发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_TERMINATE_SPEAK, // 终止发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_JOIN, // 与会方加入
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_EXIT, // 与会方退出
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK, // 与会方申请发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK, // 与会方停止发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_LEAVE, // "离开会议",
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_RETURN, // "返回会议",
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_INFO, // "获取会议与会方信息",
        /// <summary>
        /// ADD is 0x23400, SET 0x23401 and DEL 0x23402, and EVENT_PROCESS counts on from them to
        /// 0x23403.
        /// </summary>
        GARNEMEX_SUBMETHOD_LINKACTION_ADD = 0x00023400, // 添加联动动作
        GARNEMEX_SUBMETHOD_LINKACTION_SET, // 设置联动动作
        GARNEMEX_SUBMETHOD_LINKACTION_DEL, // 删除联动动作
        GARNEMEX_SUBMETHOD_EVENT_PROCESS, // 事件处理
        GARNEMEX_SUBMETHOD_REGION_ADD = 0x00023700, // 添加区域
        GARNEMEX_SUBMETHOD_REGION_SET, // 设置区域
        GARNEMEX_SUBMETHOD_REGION_DEL, // 删除区域
        /// <summary>
        /// UKEY block, 0x24000 to 0x24002.
        /// </summary>
        GARNEMEX_SUBMETHOD_UKEY_ADD = 0x00024000, // 添加UKEY
        GARNEMEX_SUBMETHOD_UKEY_SET, // 设置UKEY
        GARNEMEX_SUBMETHOD_UKEY_DEL, // 删除UKEY

        // 用户通知
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_ADD_NOTIFY = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_ADD,
        // 受邀与会方添加
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_JOIN_NOTIFY = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_JOIN,
        // 与会方加入
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_EXIT_NOTIFY = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_EXIT,
        // 与会方退出
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK_NOTIFY =
            GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK, // 与会方申请发言
        /// <summary>
        /// Each _NOTIFY member is another name for a request code. So a switch cannot list a
        /// request and its notify as two case labels, because the compiler rejects duplicate case
        /// values. Enum.ToString on such a value may also return either name.
        /// </summary>
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK_NOTIFY =
            GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_ENDSPEAK, // 与会方停止发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_LEAVE_NOTIFY = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_LEAVE,
        // 与会方离开会议
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_RETURN_NOTIFY =
            GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_RETURN, // 与会方返回会议
        /// <summary>
        /// SYNCHRONIZATION_NOTIFY equals PU_SYNCHRONIZATION, 0x2000D, so the notification and the
        /// request share one code.
        /// </summary>
        GARNEMEX_SUBMETHOD_SYNCHRONIZATION_NOTIFY = GARNEMEX_SUBMETHOD_PU_SYNCHRONIZATION,
        // 云端同步信息
        GARNEMEX_SUBMETHOD_LINKACTION_NOTIFY = 0x00030000, // 联动动作通知
        /// <summary>
        /// Only these two notify codes have values of their own, 0x30000 for link actions and
        /// 0x30001 for events, and both lie above every request block.
        /// </summary>
        GARNEMEX_SUBMETHOD_EVENT_NOTIFY = 0x00030001, // 事件通知

        // 兼容老版本
        GARNEMEX_SUBMETHOD_CONF_START_CMD = GARNEMEX_SUBMETHOD_CONF_START, // 兼容老版本
        /// <summary>
        /// The _CMD members are aliases too; for example, CONF_PARTICIPATOR_ADD_CMD is 0x23204, the
        /// same value as CONF_PARTICIPATOR_ADD and its _NOTIFY name.
        /// </summary>
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_ADD_CMD = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_ADD,

        // 兼容老版本CMD_CONF_PARTICIPATOR_INVITE受邀与会方添加
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_JOIN_CMD = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_JOIN,
        // 兼容老版本CMD_CONF_PARTICIPATOR_JOIN与会方加入
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK_CMD =
            GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK,
        // 兼容老版本CMD_CONF_PARTICIPATOR_APPLYFOR_STARTSPEAK与会方申请发言
        GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_INVITE_SPEAK_CMD = GARNEMEX_SUBMETHOD_CONF_PARTICIPATOR_INVITE_SPEAK,
        // 兼容老版本CMD_CONF_PARTICIPATOR_INVITE_SPEAK邀请发言
        GARNEMEX_SUBMETHOD_PU_OPENDIALOG_CMD = GARNEMEX_SUBMETHOD_PU_OPENDIALOG, // 兼容老版本CMD_PU_OPENDIALOG云端-打开实时媒体对话
        /// <summary>
        /// USER_KICKOUT_CMD is 0x22007, and PU_OPENDIALOG_CMD just above it is 0x2000C.
        /// </summary>
        GARNEMEX_SUBMETHOD_USER_KICKOUT_CMD = GARNEMEX_SUBMETHOD_USER_KICKOUT, // 兼容老版本CMD_USER_KICKOUT踢用户下线
        /// <summary>
        /// RESERVED, 0x80000, is above every other code in this enum; the highest of the rest is
        /// EVENT_NOTIFY, 0x30001.
        /// </summary>
        GARNEMEX_SUBMETHOD_RESERVED = 0x00080000 // 保留
    }

    /// <summary>
    /// FTP method codes are set explicitly from 1 to 7, and CMD_GET_DIR_RECORD_FILE is a second
    /// name for 1. No member has the value 0.
    /// </summary>
    public enum FtpMethod {
        GARNEMEX_FTP_METHOD_SEARCH_RECORDFILE = 1,
        CMD_GET_DIR_RECORD_FILE = GARNEMEX_FTP_METHOD_SEARCH_RECORDFILE, // names the FTP handler uses
        GARNEMEX_FTP_METHOD_SEARCH_FILE = 2,
        GARNEMEX_FTP_METHOD_DEL_RECORDFILE = 3,
        GARNEMEX_FTP_METHOD_DEL_FILE = 4,
        GARNEMEX_FTP_METHOD_CD = 5,
        GARNEMEX_FTP_METHOD_PWD = 6,
        GARNEMEX_FTP_METHOD_MKD = 7
    }

    /// <summary>
    ///     事件类型
    /// </summary>
    public enum SessionEvent {
        /// <summary>
        /// Numbering starts at 1, so CLOSE is 2 and CMD_COMPLETE is 3, while default(SessionEvent),
        /// which is 0, has no name.
        /// </summary>
        GARNEMEX_EVENT_SESSION_OPEN = 1, // 会话对话框打开
        GARNEMEX_EVENT_SESSION_CLOSE, // 会话对话框关闭
        GARNEMEX_EVENT_SESSION_CMD_COMPLETE // 会话请求命令完毕
    }

    /// <summary>
    ///     文件类型
    /// </summary>
    public enum StorageFileType {
        /// <summary>
        /// The file types are single bits and can be combined, for example RECORD | CAPTURE = 0x3.
        /// ALL is 0, so it can only be tested by equality, because value &amp; ALL is always 0.
        /// </summary>
        GARNEMEX_STORAGE_FILE_TYPE_ALL = 0x00000000, // 全部类型, 请求时所有类型都返回, 响应时必须所有类型都有
        GARNEMEX_STORAGE_FILE_TYPE_RECORD = 0x00000001, // 录像文件类型
        GARNEMEX_STORAGE_FILE_TYPE_CAPTURE = 0x00000002, // 抓拍文件类型
        GARNEMEX_STORAGE_FILE_TYPE_GPS = 0x00000004, // GPS文件类型
        GARNEMEX_STORAGE_FILE_TYPE_AUDIO = 0x00000008, // AUDIO文件类型
        GARNEMEX_STORAGE_FILE_TYPE_LOG = 0x00000010, // 日志文件类型
        /// <summary>
        /// FIRMWARE is 0x100. The storage-layout bits that follow (0x1000 and 0x2000) lie above all
        /// the type bits, so a mask can tell the two kinds apart.
        /// </summary>
        GARNEMEX_STORAGE_FILE_TYPE_FIRMWARE = 0x00000100, // 固件文件类型
        // How a recording is stored on the storage server, for its remote playback: one small file, or one recording split over several big files.
        PTFT_SMALL = 0x00001000, PTFT_BIG_MULTI = 0x00002000
    }

    /// <summary>
    /// An implicit member counts on from the member written just above it, even when that member is
    /// an alias. So UPDATE follows DIALOG_EVENT_OPEN (1) and is 2, CLOSE is 3, and REQUIRENAME
    /// follows DIALOG_EVENT_CLOSE (3) and is 4. Keeping each alias directly after the member it
    /// names keeps this count; an alias placed elsewhere would renumber the members after it.
    /// </summary>
    public enum DialogEventType {
        GARNEMEX_EVENT_DIALOG_OPEN = 1, // 对话框打开事件, 打开事件应返回BVCU_EVENTACK_DIALOG_OPEN
        REQUEST = GARNEMEX_EVENT_DIALOG_OPEN, // names the dialog, GPS, serial and FTP handlers use
        DIALOG_EVENT_OPEN = GARNEMEX_EVENT_DIALOG_OPEN,
        GARNEMEX_EVENT_DIALOG_UPDATE, // 对话框更新事件, 更新事件应返回BVCU_EVENTACK_DIALOG_UPDATE
        GARNEMEX_EVENT_DIALOG_CLOSE, // 对话框关闭事件, 关闭事件应返回BVCU_EVENTACK_DIALOG_CLOSE
        CLOSE = GARNEMEX_EVENT_DIALOG_CLOSE,
        DIALOG_EVENT_CLOSE = GARNEMEX_EVENT_DIALOG_CLOSE,
        /// <summary>
        /// Storage file events: REQUIRENAME is 4, FILE_OPEN 5, FILE_CLOSE 6 and STORAGE_ERROR 7.
        /// </summary>
        GARNEMEX_EVENT_STORAGE_FILE_REQUIRENAME, // 文件需要改名
        GARNEMEX_EVENT_STORAGE_FILE_OPEN, // 文件打开
        GARNEMEX_EVENT_STORAGE_FILE_CLOSE, // 文件关闭
        GARNEMEX_EVENT_STORAGE_ERROR, // 文件存储失败
        // The monitor's remote playback names: the dialog began, the dialog ended.
        GARNEMEX_EVENT_BEGIN = GARNEMEX_EVENT_DIALOG_OPEN, GARNEMEX_EVENT_END = GARNEMEX_EVENT_DIALOG_CLOSE
    }

    /// <summary>
    /// NOOrientate is 0, so a field that was never set reads as not located.
    /// </summary>
    public enum OrientationState {
        NOOrientate, // 未定位
        Orientate // 已经成功定位
    }

    /// <summary>
    ///     表征媒体方向的枚举
    /// </summary>
    public enum BVCUEMediaDir {
        /// <summary>
        /// Directions are bits that combine by OR, with a separate send bit and receive bit for
        /// each of video, audio and data.
        /// </summary>
        GARNEMEX_MEDIADIR_VIDEOSEND = 0x00000001, // 发送视频
        GARNEMEX_MEDIADIR_VIDEORECV = 0x00000002, // 接收视频
        GARNEMEX_MEDIADIR_AUDIOSEND = 0x00000004, // 发送音频
        GARNEMEX_MEDIADIR_AUDIORECV = 0x00000008, // 接收音频
        /// <summary>
        /// TALKONLY is AUDIOSEND | AUDIORECV (0x4 | 0x8 = 0xC); the matching two-way video value,
        /// 0x3, has no name.
        /// </summary>
        GARNEMEX_MEDIADIR_TALKONLY = 0x0000000c, // 0000 1100 打开媒体对话框使用,表征发送和接收音频
        GARNEMEX_MEDIADIR_DATASEND = 0x00000010, // 发送数据
        GARNEMEX_MEDIADIR_DATARECV = 0x00000020 // 接收数据
    }

    /// <summary>
    /// OFFLINE is 0, so a status that was never set reads as offline.
    /// </summary>
    public enum GARNEMEXOnLineStatus {
        GARNEMEX_ONLINE_STATUS_OFFLINE = 0, // 设备离线
        GARNEMEX_ONLINE_STATUS_ONLINE // 设备在线
    }

    /// <summary>
    /// Eleven values, from Session (0) up to Storage (10), each one more than the last.
    /// </summary>
    public enum GARNEMEXEntityType {
        Session = 0, // 会话类型
        Pu,
        Channel,
        AudioIn,
        AudioOut,
        GPS,
        PTZ,
        SerialPort,
        AlertIn,
        AlertOut,
        Storage
    }

    /// <summary>
    /// Audio_Video and AudioVideo are both 0; GPS follows the alias and is 1, then TSP is 2, CUSTOM
    /// 3 and IUNKNOW 4.
    /// </summary>
    public enum ChannelType {
        Audio_Video = 0, // 音视频通道  
        AudioVideo = Audio_Video, // 音视频通道 (name used by the plug-in parser)
        GPS, // GPS通道
        TSP, // TSP透明串口通道
        CUSTOM, // 自定义通道
        IUNKNOW // 未知
    }

    /// <summary>
    /// Every error code is negative and every success code is 0 to 3, so value &lt; 0 tells failure
    /// from success. The base error is written as unchecked((int)0xFFFF0000), which reads the
    /// 32-bit pattern as a signed int and gives -65536; without unchecked the constant would not
    /// compile, since 0xFFFF0000 is out of range for int.
    /// </summary>
    public enum ResultValue {
        // 特别保留0x00010000以下的定义，便于和平台向遗留定义兼容

        // 错误码及其逆定义
        GARNEMEX_RESULT_E_FAILED = unchecked((int)0xFFFF0000), //-65536 
        GARNEMEX_RESULT_E_INVALIDARG = GARNEMEX_RESULT_E_FAILED + 1, //-65535 非法参数
        GARNEMEX_RESULT_E_UNSUPPORTED = GARNEMEX_RESULT_E_FAILED + 2, //-65534 不支持实体或方法
        GARNEMEX_RESULT_E_ALLOCMEMFAILED = GARNEMEX_RESULT_E_FAILED + 3, //-65533 分配内存失败
        GARNEMEX_RESULT_E_MEMALIGNMENT = GARNEMEX_RESULT_E_FAILED + 4, //-65532 MEMORY对齐非法
        GARNEMEX_RESULT_E_NOTFOUND = GARNEMEX_RESULT_E_FAILED + 5, //-65531 查找失败
        GARNEMEX_RESULT_E_NOTALLOWED = GARNEMEX_RESULT_E_FAILED + 6, //-65530 没有许可或操作
        GARNEMEX_RESULT_E_IO = GARNEMEX_RESULT_E_FAILED + 7, //-65529 存取失败
        GARNEMEX_RESULT_E_EOF = GARNEMEX_RESULT_E_FAILED + 8, //-65528 到达文件尾
        GARNEMEX_RESULT_E_INVALIDDATA = GARNEMEX_RESULT_E_FAILED + 9, //-65527 非法数据
        GARNEMEX_RESULT_E_NOTIMPL = GARNEMEX_RESULT_E_FAILED + 10, //-65526 功能尚未实现,请勿使用
        GARNEMEX_RESULT_E_BUSY = GARNEMEX_RESULT_E_FAILED + 11, //-65525 正忙
        GARNEMEX_RESULT_E_INUSE = GARNEMEX_RESULT_E_FAILED + 12, //-65524 正使用
        GARNEMEX_RESULT_E_BADREQUEST = GARNEMEX_RESULT_E_FAILED + 13, //-65523 错误的请求或不支持的事务
        /// <summary>
        /// -65536 + 14 = -65522.
        /// </summary>
        GARNEMEX_RESULT_E_AUTHORIZE_FAILED = GARNEMEX_RESULT_E_FAILED + 14, // 授权失败
        GARNEMEX_RESULT_E_BADSTATE = GARNEMEX_RESULT_E_FAILED + 15, //-65521 实体状态错误
        GARNEMEX_RESULT_E_NOTINITILIZED = GARNEMEX_RESULT_E_FAILED + 16, //-65520 实体尚未初始化
        GARNEMEX_RESULT_E_FATALERROR = GARNEMEX_RESULT_E_FAILED + 17, //-65519 致命错误, 实体或进程遇致命错误将总是返回该值
        GARNEMEX_RESULT_E_OUTOFSPACE = GARNEMEX_RESULT_E_FAILED + 18, //-65518 内存/存储空间已经用尽
        GARNEMEX_RESULT_E_DISCONNECTED = GARNEMEX_RESULT_E_FAILED + 19, //-65517 连接中断
        GARNEMEX_RESULT_E_TIMEOUT = GARNEMEX_RESULT_E_FAILED + 20, //-65516 等待操作或事务超时
        GARNEMEX_RESULT_E_CONNECTFAILED = GARNEMEX_RESULT_E_FAILED + 21, //-65515 连接失败
        GARNEMEX_RESULT_E_ABORTED = GARNEMEX_RESULT_E_FAILED + 22, //-65514 操作或事务被强行中止
        GARNEMEX_RESULT_E_THRAEDCONTEXT = GARNEMEX_RESULT_E_FAILED + 23, //-65513 线程上下文错误
        GARNEMEX_RESULT_E_UNAVAILABLE = GARNEMEX_RESULT_E_FAILED + 24, //-65512 不可服务
        GARNEMEX_RESULT_E_ALREADYEXIST = GARNEMEX_RESULT_E_FAILED + 25, //-65511 已经存在
        GARNEMEX_RESULT_E_SEVERINTERNAL = GARNEMEX_RESULT_E_FAILED + 26, //-65510 服务器内部错误
        GARNEMEX_RESULT_E_MAXRETRIES = GARNEMEX_RESULT_E_FAILED + 27, //-65509 超过重试

        // AAA组件的错误码及其逆定义
        GARNEMEX_RESULT_E_AAA_OBJECTNOTFOUND = unchecked((int)0xFFFF1000), //aaa对象找不到
        /// <summary>
        /// The AAA block starts at unchecked 0xFFFF1000, which is -61440, so VTDU_NONE is -61439.
        /// Both are still negative and lie above the generic block, which runs from -65536 to
        /// -65509.
        /// </summary>
        GARNEMEX_RESULT_E_VTDU_NONE = GARNEMEX_RESULT_E_AAA_OBJECTNOTFOUND + 1, //vtdu等于0

        // 0非错误，状态和正向返回码
        GARNEMEX_RESULT_S_OK = 0x0, // 成功
        /// <summary>
        /// S_PENDING (2) and S_CONTINUE (3) are not failures under a &lt; 0 check.
        /// </summary>
        GARNEMEX_RESULT_S_IGNORE = 0x1, // 继续
        GARNEMEX_RESULT_S_PENDING = 0x2, // 等待,异步操作
        /// <summary>
        /// CONTINUE is also the value of BVC_NRU_RECORD_ACTIVED below, so the two names cannot be
        /// told apart at run time.
        /// </summary>
        GARNEMEX_RESULT_S_CONTINUE = 0x3, // 继续
        // The monitor's remote playback names: done, and done while the storage server still records the file (play on).
        BVC_RESULT_S_OK = GARNEMEX_RESULT_S_OK, BVC_NRU_RECORD_ACTIVED = GARNEMEX_RESULT_S_CONTINUE
    }

    /// <summary>
    /// Event codes are set explicitly in groups of 0x1000: system events are below 0x1000, device
    /// events start at 0x1000, NRU at 0x2000, VTDU at 0x3000, CMS at 0x4000 and user events at
    /// 0x5000. For example, OVERSPEED (0x100A) masked with 0xF000 gives 0x1000, its group.
    /// </summary>
    public enum EventType {
        GARNEMEX_EVENT_TYPE_NONE = 0x00000000, // 预留
        GARNEMEX_EVENT_TYPE_DISKERROR = 0x00000001, // 磁盘错误
        GARNEMEX_EVENT_TYPE_OUTOFDISKSPACE = 0x00000002, // 磁盘空间不足
        GARNEMEX_EVENT_TYPE_FACE = 0x00000003, // 人脸事件

        // LCMT_RU 移动侦测 
        GARNEMEX_EVENT_TYPE_VIDEOLOST = 0x00001000, // 视频丢失
        GARNEMEX_EVENT_TYPE_VIDEOMD = 0x00001001, // 视频移动侦测
        GARNEMEX_EVENT_TYPE_VIDEOOCCLUSION = 0x00001002, // 视频遮挡
        GARNEMEX_EVENT_TYPE_ALERTIN = 0x00001003, // 开关量输入
        GARNEMEX_EVENT_TYPE_PERIOD = 0x00001004, // 定时器
        GARNEMEX_EVENT_TYPE_PUONLINE = 0x00001005, // Pu上线
        GARNEMEX_EVENT_TYPE_PUOFFLINE = 0x00001006, // Pu下线
        GARNEMEX_EVENT_TYPE_LOWTEMPERATURE = 0x00001007, // 低温报警
        GARNEMEX_EVENT_TYPE_HIGHTEMPERATURE = 0x00001008, // 高温报警
        GARNEMEX_EVENT_TYPE_SLOWSPEED = 0x00001009, // 慢速报警
        GARNEMEX_EVENT_TYPE_OVERSPEED = 0x0000100A, // 超速报警
        GARNEMEX_EVENT_TYPE_INTOREGION = 0x0000100B, // 进区域报警
        GARNEMEX_EVENT_TYPE_OUTREGION = 0x0000100C, // 出区域报警
        GARNEMEX_EVENT_TYPE_LOWVOLTAGE = 0x0000100D, // 低电压报警
        GARNEMEX_EVENT_TYPE_HIGHVOLTAGE = 0x0000100E, // 高电压报警
        GARNEMEX_EVENT_TYPE_DEVICESTILL = 0x0000100F, // 设备静止报警
        GARNEMEX_EVENT_TYPE_DEVICEINVERTED = 0x00001010, // 设备倒置报警
        GARNEMEX_EVENT_TYPE_REMBATTERY = 0x00001011, // 剩余电池电量报警
        GARNEMEX_EVENT_TYPE_DISASSEMBLE = 0x00001012, // 设备拆卸报警

        // LCMT_NR 网络录像
        GARNEMEX_EVENT_TYPE_NRUONLINE = 0x00002000, // NRU上线
        GARNEMEX_EVENT_TYPE_NRUOFFLINE = 0x00002001, // NRU下线

        // LCMT_MT 前置设备
        GARNEMEX_EVENT_TYPE_VTDUONLINE = 0x00003000, // VTDU上线
        GARNEMEX_EVENT_TYPE_VTDUOFFLINE = 0x00003001, // VTDU下线

        // LCMT_MS 业务设备
        GARNEMEX_EVENT_TYPE_CMSONLINE = 0x00004000, // CMS上线
        GARNEMEX_EVENT_TYPE_CMSOFFLINE = 0x00004001, // CMS下线

        // 用户
        GARNEMEX_EVENT_TYPE_USERLOGIN = 0x00005000, // 用户登录
        GARNEMEX_EVENT_TYPE_USERLOGOUT = 0x00005001, // 用户登出

        // 自定义
        GARNEMEX_EVENT_TYPE_CUSTOM = 0x10000000 // 自定义事件,根据OSSP_CUSTOM来判断子类型
    }

    /// <summary>
    /// The values are 0 and 1 explicitly, so PlugInfoIDHashCode is the default.
    /// </summary>
    public enum TouchListenerMode {
        PlugInfoIDHashCode = 0,
        EveryOne = 1
    }

    #region 接口

    // 接口:会话助手(用于显示)
    public interface IBVCUAssistFacade {
        /// <summary>
        /// Takes only the text to show and reports the outcome as a ResultValue.
        /// </summary>
        ResultValue ShowMsg(string msg);
    }

    // 接口:发送命名协助者
    // ReSharper disable once InconsistentNaming
    public interface IBVCUSendCmdFacade {
        #region 获取SessionInfo

        // 获取SessionInfo
        ResultValue SendCmd_SessionInfo_Get(IntPtr sessionHandle, out GARNEMEX_SessionInfo sessionInfo,
            GARNEMEXPlugInformation plugInfo);

        #endregion

        #region PU列表

        /// <summary>
        /// Takes no filter or paging arguments; the search variant below is the filtered, paged
        /// form.
        /// </summary>
        ResultValue SendCmd_PuList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo);

        /*
		 iOnlineStatus为在线状态，1表示在线设备，0表示离线设备，-1表示（在线+离线）设备；
		 idOrName 模糊查询条件：按id查询填id，按名字查询填name，两者不能同时存在；
		 groupId是组的id，用来模糊查询出该组下面的组和pu
		 page, pageSize用来限制分页时的页数和页大小。
		*/

        ResultValue SendCmd_PuList_Search(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, int iOnlineStatus,
            string idOrName, string groupId, int page, int pageSize);

        #endregion

        #region 录像文件

        /// <summary>
        /// Names the target by a string id plus an integer index, and passes the search scope and
        /// the file filter as two separate GARNEMEX.Search objects.
        /// </summary>
        ResultValue SendCmd_Request_Search_FileFilter(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            string targetID, int targetIndex, GARNEMEX.Search.SearchInfo searchInfo,
            GARNEMEX.Search.Search_FileFilter fileFilter);

        #endregion

        #region 文件传输
        /// <summary>
        /// Open returns the transfer id through the out long, while Close and GetInfo take a
        /// Layer_LCMT_BVFileTransferHand instead of that id.
        /// </summary>
        ResultValue SendCmd_Request_FileTransferOpen(out long transferId, IntPtr sessionHandle,
            GARNEMEXPlugInformation plugInfo, Layer_GARNEMEX_File_TransferParam fileTransferParam);

        ResultValue SendCmd_Request_FileTransferClose(IntPtr sessionHandle,
            GARNEMEXPlugInformation plugInfo, Layer_LCMT_BVFileTransferHand param);

        ResultValue SendCmd_Request_FileTransferGetInfo(IntPtr sessionHandle,
            GARNEMEXPlugInformation plugInfo, Layer_LCMT_BVFileTransferHand param, out Layer_GARNEMEX_File_TransferInfo info);
        #endregion

        #region 对话

        /// <summary>
        /// Open fills a Layer_LCMT_GARNEMEX_HDialog through out, which is the type Close and
        /// GetDialogInfo take, so the caller keeps it from open to close. Update, Control and
        /// Snapshot take their own parameter structs.
        /// </summary>
        ResultValue SendCmd_Request_GARNEMEX_Dialog_Open(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_Dialog_Open param, out Layer_LCMT_GARNEMEX_HDialog hDialog);

        ResultValue SendCmd_Request_GARNEMEX_Dialog_Close(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_HDialog param);

        ResultValue SendCmd_Request_GARNEMEX_Dialog_Update(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_Dialog_Update param);

        ResultValue SendCmd_Request_GARNEMEX_GetDialogInfo(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_HDialog param, out Layer_GARNEMEX_DialogInfo dialogInfo);

        ResultValue SendCmd_Request_GARNEMEX_Dialog_Control(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_Dialog_Control param);

        ResultValue SendCmd_Request_GARNEMEX_Dialog_Snapshot(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo,
            Layer_LCMT_GARNEMEX_Dialog_Snapshot param);

        #endregion

        #region PU设备查询

        ResultValue SendCmd_Pu_Reboot(IntPtr sessionHandle, string puID, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_PuDeviceInfo_Get(IntPtr sessionHandle, string puId, GARNEMEXPlugInformation plugInfo);

        #endregion

        #region 获取实时GPS数据

        /// <summary>
        /// Open writes the dialog handle through ref; Close then takes only that handle, with no
        /// session handle or plugInfo.
        /// </summary>
        ResultValue SendCmd_GpsDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId,
            int gpsChannelNumber, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_GpsDialog_Close(IntPtr dialogHandle);

        #endregion

        #region 透明串口

        /// <summary>
        /// Follows the same pattern as the GPS dialog, with reading and writing enabled separately
        /// at open. Write sends a raw byte array over the dialog handle.
        /// </summary>
        ResultValue SendCmd_TspDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId,
            int tspChannelNumber, GARNEMEXPlugInformation plugInfo, bool readEnable, bool writeEnable);

        ResultValue SendCmd_TspDialog_Write(IntPtr tspDialogHandle, byte[] data, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_TspDialog_Close(IntPtr dialogHandle);

        #endregion

        #region 音视频对话框

        /// <summary>
        /// Open needs a native window handle and a GARNEMEX_Rect for where to draw, plus a volume
        /// and whether video is carried. Unlike the GPS and serial Close calls, this Close also
        /// takes plugInfo.
        /// </summary>
        ResultValue SendCmd_AudioVideoDialog_Open(ref IntPtr dialogHandle, IntPtr sessionHandle, string puId,
            int channelNumber, IntPtr browControlHandle, GARNEMEX_Rect browRect, int volume, bool isTransVideo,
            GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_AudioVideoDialog_Close(IntPtr dialogHandle, GARNEMEXPlugInformation plugInfo);

        /// <summary>
        /// Takes the WinForms Control itself rather than its handle, together with the session and
        /// dialog handles.
        /// </summary>
        ResultValue SendCmd_AudioVideoPlayWindow_Resize(IntPtr sessionHandle, IntPtr dialogHandle, Control playControl,
            GARNEMEXPlugInformation plugInfo);

        #endregion

        #region 报警输入查询

        ResultValue SendCmd_AlertIn_Get(IntPtr sessionHandle, string puID, int alertDevIndex,
            GARNEMEXPlugInformation plugInfo);

        #endregion

        #region NRU列表查询

        ResultValue SendCmd_NruList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo);

        #endregion

        #region FTP

        /// <summary>
        /// FTP runs on its own session: Login writes an FTP session handle through ref, and the
        /// later FTP calls take that handle instead of the main session handle, ending with
        /// LoginOut.
        /// </summary>
        ResultValue SendCmd_Ftp_Login(ref IntPtr ftpSessionHandle, IntPtr sessionHandle, string ftpID,
            GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_Ftp_LoginOut(IntPtr ftpSessionHandle, GARNEMEXPlugInformation plugInfo);

        /// <summary>
        /// Limits the search by a begin-to-end time window and a StorageFileType, which can be a
        /// combination of type bits or ALL.
        /// </summary>
        ResultValue SendCmd_Ftp_SearchRecord(IntPtr ftpSessionHandle, string puID, int channelID, GARNEMEXDateTime begin,
            GARNEMEXDateTime end, StorageFileType fileType, GARNEMEXPlugInformation plugInfo);

        /// <summary>
        /// Download and Upload each write a transfer handle through ref, and CloseTrans takes that
        /// handle.
        /// </summary>
        ResultValue SendCmd_Ftp_Download(ref IntPtr transferHandel, IntPtr ftpSessionHandle, string ftpFileName,
            string localFileName, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_Ftp_Upload(ref IntPtr transferHandle, IntPtr ftpSessionHandle, string ftpFileName,
            string localFileName, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_Ftp_MkDir(IntPtr ftpSessionHandle, string dirName, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_Ftp_CD(IntPtr ftpSessionHandle, string dirName, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_Ftp_CloseTrans(IntPtr transferHandle, GARNEMEXPlugInformation plugInfo);

        #endregion

        #region 设备锁定

        /// <summary>
        /// Passes an already-built command handle through with the session handle, and takes no
        /// plugInfo.
        /// </summary>
        ResultValue SendCmd_Original(IntPtr sessionHandle, IntPtr commandHandle);

        #endregion

        #region 用户管理

        /// <summary>
        /// Takes a ready GARNEMEXOnCmdEntityCmd object, while the two getters after it take only
        /// the session handle and plugInfo.
        /// </summary>
        ResultValue SendCmd_SendCmd(IntPtr sessionHandle, GARNEMEXOnCmdEntityCmd cmd);

        ResultValue SendCmd_UserGroupList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo);

        ResultValue SendCmd_UserList_Get(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo);

        #endregion

        #region 云台控制

        /// <summary>
        /// Picks the PTZ unit by PU id plus ptzIdx, and describes the motion in a
        /// GARNEMEX_PUCFG_PTZControl.
        /// </summary>
        ResultValue SendCmd_PTZControl(IntPtr sessionHandle, GARNEMEXPlugInformation plugInfo, string puId, int ptzIdx,
            GARNEMEX_PUCFG_PTZControl ptzCtrl);

        #endregion
    }

    #endregion
}
