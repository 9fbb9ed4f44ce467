using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// 联动设置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_LinkAction
    {
        /// <summary>
        /// 基础参数
        /// </summary>
        public GARNEMEX_Event_LinkAction_Base stBase;
        /// <summary>
        /// 事件发生的时段
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeek;
        /// <summary>
        /// 触发的信号源数目
        /// </summary>
        public int iSourceCount;
        /// <summary>
        /// 触发的信号源
        /// </summary>
        public System.IntPtr pSource; //GARNEMEX_Event_LinkAction_Source*
        /// <summary>
        /// 信号源判定的时间间隔限制,单位:秒
        /// </summary>
        public int iSourceInterval;
        /// <summary>
        /// 被触发的动作数目
        /// </summary>
        public int iActionCount;
        /// <summary>
        /// 被触发的动作结构,依执行者ActionType而定
        /// </summary>
        public System.IntPtr pAction;
    }

    /// <summary>
    ///联动动作  通过BVCU_EVENT_LINK_ACTION通知,通知执行设备或者用户执行这些动作
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_LinkAction_Notify
    {
        /// <summary>
        /// 触发的信号源数目
        /// </summary>
        public int iSourceCount;
        /// <summary>
        /// 触发的信号源
        /// </summary>
        public System.IntPtr pSource;//GARNEMEX_Event_LinkAction_Source*
        /// <summary>
        /// 被触发的动作数目
        /// </summary>
        public int iActionCount;
        /// <summary>
        /// 被触发的动作结构,依执行者ActionType而定
        /// </summary>
        public System.IntPtr pAction;
    }

    /// <summary>
    /// MediaServer向所有Account/Dev通知指令执行结果,如射频步进等命令
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_SessionCmd
    {
        /// <summary>
        /// A negative value means failure; a positive value is usually the time taken in
        /// milliseconds.
        /// </summary>
        public int iResult;//结果,<0:失败 >0:一般是执行的毫秒数,或其它
        /// <summary>
        /// Progress as a percentage in the range 0 to 100.
        /// </summary>
        public int iPercent;//进度,百分比, 0-100

        /// <summary>
        /// The content is embedded by value, so this struct's size and field offsets depend on
        /// GARNEMEX_CmdMsgContent's layout.
        /// </summary>
        public GARNEMEX_CmdMsgContent stContent;
    }

    /// <summary>
    /// Storage的响应
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Storage
    {
        /// <summary>
        /// Result code of the storage request.
        /// </summary>
        public int iResult;
        /// <summary>
        /// Native pointer to the file name string; it is not copied or freed here, so it must be
        /// read while the native memory is still valid.
        /// </summary>
        public System.IntPtr szFileName;
        /// <summary>
        /// 64-bit timestamp; with Pack = 1 it follows the pointer directly, with no alignment
        /// padding.
        /// </summary>
        public Int64 iTimestamp;
    };

    /// <summary>
    /// 存储文件类型
    /// </summary>
    public enum GARNEMEX_FILE_STORAGE_TYPE
    {
        /// <summary>
        /// File types are single bits (1, 2, 4), so several can be combined with bitwise OR; 0
        /// means unknown.
        /// </summary>
        GARNEMEX_FILE_STORAGE_UNKOWN = 0,
        GARNEMEX_FILE_STORAGE_MKV = 0x00000001,
        GARNEMEX_FILE_STORAGE_MP4 = 0x00000002,
        GARNEMEX_FILE_STORAGE_AAC = 0x00000004,
    };

    /// <summary>
    /// BVFTP服务的特性描述,在BVCU_EVENT_FTP_INIT事件中提供
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FTP_SessionInfo
    {
        /// <summary>
        /// FTP用户登陆的参数,由服务器授权
        /// </summary>
        public GARNEMEX_FTP_ServerParam stParam;
        /// <summary>
        /// 服务能力,enGARNEMEX_FTP_ServerPriv的组合,
        /// </summary>
        public uint bCapability;
        /// <summary>
        /// 某动作最大会话数,0:不限制
        /// </summary>
        public uint iMaxSession;
        /// <summary>
        /// Upper limit on transfers in total; the next field limits transfers per session.
        /// </summary>
        public uint iMaxTransfer;
        public uint iMaxTransferPerSession;
        /// <summary>
        /// Bandwidth cap in bytes per second; 0 means no limit.
        /// </summary>
        public uint iBandwidthLimit;// byte/s, 0:不限制
        /// <summary>
        /// Idle timeout in seconds; 0 means no limit.
        /// </summary>
        public int iTimeIdle;// 秒, 0:不限制
        /// <summary>
        /// Reserved space of 4 ints (16 bytes) that keeps the native size; it must stay at this
        /// length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] iReserved;
    }

    /// <summary>
    /// BVFTP本地文件和远程文件的映射
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FileTarget
    {
        /// <summary>
        /// 本地/远程的路径和文件名
        /// </summary>
        public System.IntPtr pPathFileName;
        /// <summary>
        /// 文件的起始/结束时间点
        /// </summary>
        public int iStartTime;
        /// <summary>
        /// End time paired with iStartTime; together they give the time range of the file.
        /// </summary>
        public int iEndTime;
    }

    /// <summary>
    /// 即时消息操作命令
    /// </summary>
    public enum GARNEMEX_IM_CTRL
    {
        /// <summary>
        /// 回复
        /// </summary>
        GARNEMEX_IM_CTRL_REPLY = 0x00000001,
        /// <summary>
        ///  撤消消息
        /// </summary>
        GARNEMEX_IM_CTRL_RETRACT = 0x00000002,
    };

    /// <summary>
    ///GARNEMEX_IM_TYPE_CTRL 操作信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_IMCtrl
    {
        /// <summary>
        /// 针对的操作,按位定义enGARNEMEX_IM_CTRL结构
        /// </summary>
        public int iOperate;
        /// <summary>
        /// 保留
        /// </summary>
        public int iReserved;
        /// <summary>
        /// 目标操作ID,发送方填0,系统Dispatcher响应后系统补上
        /// </summary>
        public Int64 iMsgID;
    }

    /// <summary>
    /// 即时消息通知类型
    /// </summary>
    public enum GARNEMEX_IM_NOTIFY
    {
        /// <summary>
        /// 震动
        /// </summary>
        GARNEMEX_IM_NOTIFY_SHAKE = 0x00000000,
        /// <summary>
        /// 响铃
        /// </summary>
        GARNEMEX_IM_NOTIFY_BELL = unchecked((int)0x80000000),
        /// <summary>
        /// 文本消息
        /// </summary>					
        GARNEMEX_IM_NOTIFY_TEXT = (int)0x00000002,
        /// <summary>
        /// 图片消息
        /// </summary>
        GARNEMEX_IM_NOTIFY_PICTURE = (int)0x00000020,           
        /// <summary>
        /// 音频消息(语音)
        /// </summary>
        GARNEMEX_IM_NOTIFY_AUDIO = (int)0x00000040,             
    }

    /// <summary>
    /// 即时消息通知属性
    /// </summary>
    public enum GARNEMEX_IM_NOTIFY_ATTR
    {
        /// <summary>
        /// 系统提示,框显示
        /// </summary>
        GARNEMEX_IM_NOTIFY_ATTR_SYSTEM = 0x00000001,
        /// <summary>
        /// 会议内提示
        /// </summary>							
        GARNEMEX_IM_NOTIFY_ATTR_CONF = 0x00000002,
        /// <summary>
        /// 界面展现提示
        /// </summary>
        GARNEMEX_IM_NOTIFY_ATTR_SHOW = 0x00000004,              
        /// <summary>
        /// 循环提示(有些通知为循环提示,上层自己停止提示,如BELL的循环响)	
        /// </summary>
        GARNEMEX_IM_NOTIFY_ATTR_LOOP = 0x00000008,              
    }

    /// <summary>
    /// GARNEMEX_IM_TYPE_NOTIFY  通知信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_Notify
    {
        /// <summary>
        /// 通知内容,按位定义enGARNEMEX_IM_NOTIFY 的组合，支持通知的组合
        /// </summary>
        public int iContent;
        /// <summary>
        /// 通知属性,按位定义enGARNEMEX_IM_NOTIFY_ATTR
        /// </summary>
        public int iAttribute;
    }

    /// <summary>
    /// 即时消息类型
    /// </summary>
    public enum GARNEMEX_IM_TYPE
    {
        /// <summary>
        /// Values from TEXT onward count up by one from 1, so inserting a member in the middle
        /// would shift every later code; CUSTOM is pinned at 0x1f.
        /// </summary>
        GARNEMEX_IM_TYPE_UNKNOWN = 0,
        GARNEMEX_IM_TYPE_TEXT = 1,					/// 纯文本消息	
        GARNEMEX_IM_TYPE_FACE,  		        	/// 表情消息	
        GARNEMEX_IM_TYPE_GPS,						/// 定位消息	
        GARNEMEX_IM_TYPE_FILE,						/// 文件消息
        GARNEMEX_IM_TYPE_PICTURE,					/// 图片消息	
        GARNEMEX_IM_TYPE_AUDIO,						/// 音频消息(MP3)
        GARNEMEX_IM_TYPE_VIDEO,						/// 视频消息
        GARNEMEX_IM_TYPE_CONF_AUDIO,				/// 语音会议音频消息
        GARNEMEX_IM_TYPE_CALL_AUDIO,                /// 语音呼叫音频消息
        GARNEMEX_IM_TYPE_CALL_VIDEO,				/// 视频呼叫音频消息 
        GARNEMEX_IM_TYPE_NOTIFY,					/// 通知提供	 
        GARNEMEX_IM_TYPE_CTRL,                      /// 消息控制
        GARNEMEX_IM_TYPE_CUSTOM=0x1f	            /// 扩展	
    }

    /// <summary>
    /// 点的阵列结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImagePos
    {
        /// <summary>
        /// 水平位置
        /// </summary>
        public int iLeft;
        /// <summary>
        /// 垂直位置
        /// </summary>
        public int iTop;
    }

    /// <summary>
    /// GARNEMEX_ImageRect
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImageRect
    {
        /// <summary>
        /// Left 
        /// </summary>
        public int iLeft;
        /// <summary>
        ///  Top
        /// </summary>
        public int iTop;
        /// <summary>
        /// 宽度
        /// </summary>
        public int iWidth;
        /// <summary>
        /// 高度
        /// </summary>
        public int iHeight;
    }

    /// <summary>
    ///图像尺寸
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImageSize
    {
        /// <summary>
        /// Width and height in pixels; this 8-byte pair is used as an element of the fixed-size
        /// arrays in the encoder and snapshot settings.
        /// </summary>
        public int iWidth;
        public int iHeight;
    }

    /// <summary>
    /// GARNEMEX_NRU_AUTOSAVE
    /// </summary>
    public enum GARNEMEX_NRU_AUTOSAVE
    {
        /// <summary>
        /// 没有自动保存
        /// </summary>
        GARNEMEX_NRU_AUTOSAVE_NONE = 0,
        /// <summary>
        /// These flags are powers of two, yet the notes say only one of them may be chosen at a
        /// time.
        /// </summary>
        GARNEMEX_NRU_AUTOSAVE_PUREQ = 1,		//< 拉视频自动保存，此时本对话框的AutoSaveVideo()和AutoSaveAudio()无效
        GARNEMEX_NRU_AUTOSAVE_OPENVIDEO = 2,       //< 本对话框的打开视频自动保存，与上面的标识只能选其一
        GARNEMEX_NRU_AUTOSAVE_OPENAUDIO = 4,		//< 本对话框的打开音频自动保存，与上面的标识只能选其一
        GARNEMEX_NRU_AUTOSAVE_AVCALL = 8,		    //< 本对话框的语音呼叫自动保存，与上面的标识只能选其一
    };

    /// <summary>
    /// NRU录像计划
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRU_SCHEDULE_TIME
    {
        /// <summary>
        /// Seven entries, one for each day of the week.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] NruScheduleDay;
    }

    /// <summary>
    /// 打开会话对话框模式
    /// </summary>
    public enum GARNEMEX_OPENDIALOG_MODE
    {
        /// <summary>
        /// Dialog modes are plain sequential codes, not bit flags.
        /// </summary>
        GARNEMEX_OPENDIALOG_MODE_NORMAL = 0,
        GARNEMEX_OPENDIALOG_MODE_AV_CALL = 1,
    };

    /// <summary>
    /// 与车载终端的输入连接有关
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Normal
    {
        /// <summary>
        /// 0 means permanent and 1 means temporary.
        /// </summary>
        public int bType;	//< 0: permanent, 1:temporary
        /// <summary>
        /// In minutes; 0 means it lasts until an explicit end.
        /// </summary>
        public int iInterval;	//< Minute, 0: permanent till end statement
    }

    /// <summary>
    /// GARNEMEX_PUCFG_AlertIn_Temperature
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Temperature
    {
        /// <summary>
        /// Temperature alarm input: enable flag, current reading, the allowed min/max range, then
        /// the delay.
        /// </summary>
        public int bEnable;
        public int iCurTemperature;
        public int iMinTemperature;
        public int iMaxTemperature;
        public int iDelay;
    };

    /// <summary>
    /// GARNEMEX_PUCFG_AlertIn_Voltage
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Voltage
    {
        /// <summary>
        /// Same layout as the temperature alarm, with voltage readings in place of temperatures.
        /// </summary>
        public int bEnable;
        public int iCurVoltage;
        public int iMinVoltage;
        public int iMaxVoltage;
        public int iDelay;
    };

    /// <summary>
    /// 音频解码输入参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioDecoderParam
    {
        /// <summary>
        /// 允许音频解码译码
        /// </summary>
        public int bEnable;
        /// <summary>
        /// 支持的声音压缩协议，enGARNEMEX_MEDIA_AUDIO_CODEC
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iAudioCodecAll;
        /// <summary>
        /// 声音压缩协议索引，iAudioCodecAll
        /// </summary>
        public int iAudioCodecIndex;
    };

    /// <summary>
    /// 音频编码器参数，每个参数会穷尽一次编码器上层
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioEncoderParam
    {
        /// <summary>
        /// Codec of this entry; the byte arrays below list the options it offers and the index
        /// bytes at the end choose among them.
        /// </summary>
        public int iCodecID;
        /// <summary>
        /// 码流的声道数
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] iChannelCount;
        /// <summary>
        /// Bits per sample per channel, for example 8 or 16.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] iBitsPerSample;           // 8, 16 = per sample per channel
        /// <summary>
        /// Offered sample rates, for example 4000 to 48000 Hz.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Int32[] iSamplesPerSec;         // 4000, 8000, 16000, 32000, 44100, 48000
        /// <summary>
        /// Bit rate = bits per sample × samples per second × channels; for example 16 × 8000 × 1 =
        /// 128000.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Int32[] iBitRate;				// BitsPerSample *iSamplesPerSec * iChannelCount, unit: Bps
        /// <summary>
        /// Each index picks an entry from the matching array above; the four bytes together take 4
        /// bytes with Pack = 1.
        /// </summary>
        public byte iChannelCountIndex;
        public byte iBitsPerSampleIndex;
        public byte iSamplesPerSecIndex;
        public byte iBitRateIndex;
    }

    /// <summary>
    /// 音频输入配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioIn
    {
        /// <summary>
        /// 通道连接参数配置
        /// </summary>
        public GARNEMEX_PUCFG_ChannelDevConnectCfg stChannelDevConnectCfg;

        /// <summary>
        /// 声音源，通道'声音源名称' szInputOption 序号
        /// </summary>
        public Int32 iInput;
        /// <summary>
        /// 通道，低3位有效;
        /// </summary>
        public Int32 iChannelCount;
        /// <summary>
        /// ，"4000；8000；16000；32000；44100..."
        /// </summary>
        public Int32 iSamplesPerSec;
        /// <summary>
        /// 采样位数
        /// </summary>
        public Int32 iBitsPerSample;
        /// <summary>
        /// 输入增益 0-100，-1：不支持
        /// </summary>
        public Int32 iVolume;
        /// <summary>
        /// 编码前处理配置 
        /// </summary>
        public GARNEMEX_PUCFG_AudioVqe stVqe;
    }

    /// <summary>
    /// 音频输出参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioOut
    {
        /// <summary>
        /// 音频解码输入参数
        /// </summary>
        public GARNEMEX_PUCFG_AudioDecoderParam stADParam;

        /// <summary>
        /// 声道数据，"单声道(Mono)；双声道(Stereo)"
        /// </summary>
        public Int32 iChannelCount;
        /// <summary>
        /// 输出采样率，"4000；8000；16000；32000；44100..."
        /// </summary>
        public Int32 iSamplesPerSec;
        /// <summary>
        /// 采样位数
        /// </summary>
        public Int32 iBitsPerSample;
        /// <summary>
        /// 音频输出音量，0~65535映射0dB~127dB
        /// </summary>
        public Int32 iVolume;
        /// <summary>
        /// Reserved space of 4 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] iReserved;
    }

    /// <summary>
    /// 编码前处理配置,降噪
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioVqe
    {
        /// <summary>
        /// Nonzero when noise reduction is supported.
        /// </summary>
        public int iEnableNoise;		//支持降噪功能
        /// <summary>
        /// Offered noise levels; iNoiseLevelIndex selects one of these 4 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] m_iNoiseLevel;	//降噪级别
        public int iNoiseLevelIndex;
    }

    /// <summary>
    /// GARNEMEX_PUCFG_CMOSChannelConfig
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CMOSChannelConfig
    {
        /// <summary>
        /// Index of the connection currently in use, followed by the count of entries behind the
        /// pointer.
        /// </summary>
        public Int32 iConnectIndex;
        public Int32 iCMOSCount;
        /// <summary>
        /// Native pointer to iCMOSCount elements; the struct only holds the address.
        /// </summary>
        public IntPtr pstCMOSChannelList;//GARNEMEX_Addr_MClient2Device
    }

    /// <summary>
    /// 通道的设备连接参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ChannelDevConnectCfg
    {
        /// <summary>
        /// Connect types that can be chosen; iChannelConnectType chooses among them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] szChannelConnectTypeOption;
        /// <summary>
        /// Which connect type is selected; this decides which member of each stParam union applies.
        /// </summary>
        public int iChannelConnectType;
        public int iCurrentConnectTag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ChannelConfigStParam[] stParam;
    }

    /// <summary>
    /// 巡航点
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CruisePoint
    {
        /// <summary>
        /// 预置位（1～128）
        /// </summary>
        public Int16 iPreset;
        /// <summary>
        /// 巡航速度（1～100）
        /// </summary>
        public Int16 iSpeed;
        /// <summary>
        /// 巡航时间延时（秒）
        /// </summary>
        public Int32 iDuration;
    };

    /// <summary>
    /// 视频动态编码矩形参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncodeRectParam
    {
        /// <summary>
        /// 是否支持并开启视频动态编码矩形
        /// </summary>
        public Int32 bEncodeRectEnable;
        /// <summary>
        /// 最小编码矩形相对大小（相对整幅图像）
        /// </summary>
        public GARNEMEX_RelativeSize iMinRectSize;
        /// <summary>
        /// 编码矩形相对图像区域
        /// </summary>
        public GARNEMEX_RelativeRect iEncodeRect;
        /// <summary>
        /// 编码矩形相对图像绝对大小
        /// </summary>
        public GARNEMEX_ImageSize iEncodeSize;
    };

    /// <summary>
    /// 视频编码参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncoderParam
    {
        /// <summary>
        /// 时间段
        /// </summary>
        public GARNEMEX_DayTimeSlice stTime; 
        /// <summary>
        /// 允许视频编码及录制
        /// </summary>
        public Int32 bVideoEnable;
        /// <summary>
        /// 支持的视频编码，enGARNEMEX_MEDIA_IMAGE_CODEC
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iVideoCodecAll;
        /// <summary>
        /// 视频编码，iVideoCodecAll，为-1时，以下参数无效,不支持视频采集及编码
        /// </summary>
        public Int32 iVideoCodecIndex;			
        /// <summary>
        /// 视频编码器流控方式（CBR/VBR/Text）
        /// </summary>
        public Int32 iRateControl;			
        /// <summary>
        /// Set of supported rate-control modes; iRateControl above holds the one in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] iRateControlAll;	//+/编码器流控方式支持集合（所有enGARNEMEX_MEDIA_RATECONTROL的组合）
        /// <summary>
        /// 图像分辨率， Width @ Height
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] iImageSizeAll;
        /// <summary>
        /// Index into iImageSizeAll choosing the resolution.
        /// </summary>
        public Int32 iImageSizeIndex;
        /// <summary>
        /// 200， Hz，0表示不支持视频编码
        /// </summary>
        public Int32 iFramesPerSec;
        /// <summary>
        /// 视频帧,帧间隔， Frames在码率控制(GARNEMEX_MEDIA_RATECONTROL_CBR)模式下由码率控制, 保持码率在(最低码率,最高码率)之间
        /// </summary>
        public Int32 iKeyFrameInterval;	
        /// <summary>
        /// 图像质量，1 ~ 100
        /// </summary>
        public Int32 iImageQuality;			
        /// <summary>
        /// Six minimum-bitrate entries, then the maximum, current and custom rates in kbps.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public Int32[] iKbpsLimitMin;			
        /// <summary>
        /// Upper bitrate limit in kbps.
        /// </summary>
        public Int32 iKbpsLimitMax;			
        /// <summary>
        /// Bitrate in effect now, in kbps.
        /// </summary>
        public Int32 iKbpsLimitCurrent;		
        /// <summary>
        /// Custom bitrate in kbps.
        /// </summary>
        public Int32 iKbpsCustom;			
        /// <summary>
        /// Overlay setting of the encoded picture.
        /// </summary>
        public Int32 iOverlay;				
        /// <summary>
        /// Embedded by value; its floats and ints count toward the size of this struct.
        /// </summary>
        public GARNEMEX_PUCFG_EncodeRectParam stEncodeRect;	

        /*-------------------------------------------------------------*/
        /// <summary>
        /// 是否允许音频数据编码
        /// </summary>
        public Int32 bAudioEnable;			
         ///<summary>
         ///音频编码，之间是或的关系， 支持集合（所有enGARNEMEX_MEDIA_AUDIO_CODEC的组合）
         ///</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_PUCFG_AudioEncoderParam[] iAudioCodecAll;
        /// <summary>
        /// Index into iAudioCodecAll choosing the audio encoder entry.
        /// </summary>
        public int iAudioCodecIndex;
        /// <summary>
        /// Reserved space of 3 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] iReserved2;
    }

    /// <summary>
    /// 编码器参与的码流传输
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncoderStreamParam
    {
        /// <summary>
        /// iParams个数
        /// </summary>
        public int iCount;
        /// <summary>
        /// GARNEMEX_PUCFG_EncoderParam
        /// </summary>
        public IntPtr pstParams;
        /// <summary>
        ///    码流类型，暂定为编码器序号码
        /// </summary>
        public Int32 iStreamType;
        /// <summary>
        ///    是否允许转发
        /// </summary>
        public Int32 bEnableTransfer;
        /// <summary>
        /// Reserved space; private by default, but it still takes up 16 bytes in the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        int[] iReserved;
    }

    /// <summary>
    /// GPS定位数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GPSData
    {
        /// <summary>
        /// 系统时间，精确到秒
        /// </summary>
        public GARNEMEX_WallTime stTime;

        /// <summary>
        /// 0.000001度
        /// </summary>
        public Int32 iLongitude;		
        /// <summary>
        /// 0.000001度
        /// </summary>
        public Int32 iLatitude;			
         /// <summary>
         /// 米
         /// </summary>
        public Int32 iHeight;			
         /// <summary>
         ///    角度,正北为0度，顺时针方向为正
         /// </summary>
        public Int32 iAngle;			
        /// <summary>
        /// 0.01節/小时
        /// </summary>
        public Int32 iSpeed;			
        /// <summary>
        /// 搜星数
        /// </summary>
        public Int32 iStarCount;		
        /// <summary>
        /// 天线状态:0-开路，G_TRUE-短路，2-正常
        /// </summary>
        public Int32 bAntennaState;	
        /// <summary>
        /// 0:未使用 1:A已知 2:D差分
        /// </summary>
        public Int32 bOrientationState;
        /// <summary>
        /// 卫星信号强度,计算出的信噪比(则取最大仰角6°~60°范围内卫星信噪比数据)
        /// </summary>
        public Int32 iSatelliteSignal;	
        /// <summary>
        /// Reserved space of 4 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        int[] iReserved;
    }

    /// <summary>
    /// GPS超速
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GPSSpeedLimit
    {
        /// <summary>
        /// Speed-limit alarm: min/max speed, the delay before the alarm and the gap between
        /// repeats.
        /// </summary>
        public Int32 bEnable;
        public Int32 bStopDetection;
        public Int32 iMaxSpeed;
        public Int32 iMinSpeed;
        public Int32 iSpeedDelay;
        public Int32 iAlarmInterval;
        /// <summary>
        /// Reserved space of 4 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        int[] iReserved;
    }

    /// <summary>
    /// IP通道组配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_IPChannelConfig
    {
        /// <summary>
        /// IP通道使能
        /// </summary>
        public Int32 bEnable;
        /// <summary>
        /// 链接类型,0-单播 1-组播 2-广播
        /// </summary>
        public Int32 iConnectType;

        /// <summary>
        /// 配置列表有效个数
        /// </summary>
        public Int32 iIPChannelConnectCount;
        /// <summary>
        /// 配置列表
        /// </summary>
        public IntPtr pstIPChannelConnectList;//GARNEMEX_PUCFG_IPChannelInfo
        /// <summary>
        /// 组播广播动态获取的IP通道列表有效个数
        /// </summary>
        public Int32 iIPChannelFindCount;
        /// <summary>
        /// //组播广播动态获取的IP通道列表
        /// </summary>
        public IntPtr pstIPChannelFindList;//StIpChParam
    }

    /// <summary>
    /// IP通道参数结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_IPChannelInfo
    {
        /// <summary>
        /// Nonzero when this IP channel is enabled.
        /// </summary>
        public Int32 bEnable;
        /// <summary>
        /// IP通道连接状态 0-关闭 1-打开
        /// </summary>
        public Int32 iStatus;
        /// <summary>
        /// 组包间隔时间
        /// </summary>
        public Int32 iIntervalTime;
        /// <summary>
        /// IP通道网络协议
        /// </summary>
        public Int32 iNetProtocol;
        /// <summary>
        /// IP通道详细参数
        /// </summary>
        public StIpChParam stIpChParam;
    }

    /// <summary>
    /// 图像曝光参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ImageExposure
    {
        /// <summary>
        /// Exposure mode plus current shutter, gain and iris, each with a min/max range below.
        /// </summary>
        public Int32 iMode;
        public Int32 iShutter;
        public Int32 iGain;
        public Int32 iIris;
        public Int32 iMaxShutter;
        public Int32 iMinShutter;
        public Int32 iMaxGain;
        public Int32 iMinGain;
        public Int32 iMaxIris;
        public Int32 iMinIris;
        public Int32 iAllowReduceFrame;
        /// <summary>
        /// Mains flicker frequency in Hz; 0 turns it off.
        /// </summary>
        public Int32 iAntiFlickerFreq;//- Hz, 0:off
    }

    /// <summary>
    /// GARNEMEX_PUCFG_MiscHardware
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MiscHardware
    {
        /// <summary>
        /// 硬件类型, 补灯,雨刷等等
        /// </summary>
        public int iType; 
        /// <summary>
        /// Light settings; they apply when iType marks the hardware as a light.
        /// </summary>
        public MiscLight miscLight;
    }

    /// <summary>
    /// 补灯, type == 1时,表达为补灯
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MiscLight
    {
        /// 开启方式
        /// 0：禁止
        /// 1：手动
        /// 2：自动开光
        public Int32 iOpenMode;
        /// <summary>
        /// 功率0-100
        /// </summary>
        public Int32 iPower; 
    }

    /// <summary>
    ///运动侦测
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MotionDetect
    {
        /// <summary>
        /// 是否支持运动侦测
        /// </summary>
        public Int32 bSupport;
        /// <summary>
        /// The attribute sits above the doc comment but still applies to rcROI; all 16 rectangles
        /// are always marshalled whatever count is in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        /// <summary>
        /// >0为矩形个数,实际矩形个数由 bSupport指定
        /// </summary>
        public GARNEMEX_ImageRect[] rcROI;
        /// <summary>
        /// 灵敏度,值越大越灵敏，没有百分度
        /// </summary>
        public Int32 iSensitivity;
        /// <summary>
        /// 连续侦测到运动的时间间隔, 单位: 秒, 时间内连续侦测到才做报警
        /// </summary>
        public Int32 iInterval;
    }

    /// <summary>
    /// NTP服务器
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_NTPServer
    {
        /// <summary>
        /// NTP服务器的地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public GARNEMEX_Addr_String[] szAddr;
        /// <summary>
        /// NTP服务器的端口
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Int32[] iPort;
        /// <summary>
        /// 60			NTP服务器的同步周期: 秒
        /// </summary>
        public Int32 iUpdateInterval;
        /// <summary>
        /// Nonzero to ask for a sync right away instead of waiting for the next interval.
        /// </summary>
        public Int32 bUpdateImmediately;
        /// <summary>
        /// 16 reserved bytes that keep the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] cReserved;
    }

    /// <summary>
    /// 按照时间表控制上下线参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_OnlineControlOne
    {
        /// <summary>
        /// 触发方式enGARNEMEX_PUCFG_ONLINECTRLTRIGGER
        /// </summary>
        public Int32 iTrigger;
        /// <summary>
        /// 事件方式enGARNEMEX_PUCFG_ONLINECTRLEVENT
        /// </summary>
        public Int32 iEvent;
        /// <summary>
        /// 保持在线时间
        /// </summary>
        public Int32 iOnlineTime;		
        /// <summary>
        /// 上下线码率控制，0：未知，+：上下线码率kbps控制范围，-：上下线的码率控制：-100~-1：上下线视频码率相对iOnlineBitrateVideoCtrl的百分比：-1：上下线视频的码率维持不变；-101~-200：上下线音频码率相对iOnlineBitrateAudioCtrl的百分比：-101：上下线音频码率维持不变；
        /// </summary>
        public Int32 iThrough;			
    }

    /// <summary>
    /// PTZ控制指令
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_PTZControl
    {
        /// <summary>
        /// GARNEMEX_PUCFG_PTZCOMMAND
        /// </summary>
        public Int32 iPTZCommand;
        /// <summary>
        /// Nonzero to stop the command that is running.
        /// </summary>
        public Int32 bStop;
        /// <summary>
        /// 1对于Left/Right/Up/Down/ZoomIn/ZoomOut命令, 表示速度
        /// 2对于其它命令, 表示序号
        /// </summary>
        public Int32 iParam1;
        /// <summary>
        /// GARNEMEX_PUCFG_CruisePoint
        /// </summary>
        public IntPtr iParam2;
        /// <summary>
        /// Extra parameter of the command.
        /// </summary>
        public Int32 iParam3;
    }

    /// <summary>
    /// 电源配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Power
    {
        /// <summary>
        /// 点火后，熄火后继续工作的时间，单位：秒，－1：表明不关机
        /// </summary>
        public Int32 iTurnOffDelay;
        /// <summary>
        /// 使用时间表，如bOnlineControl
        /// </summary>
        public Int32 bEnableTimer;
        /// <summary>
        /// 开机时间表， GARNEMEX_WallWeekDays， type=0/1
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stTurnOn;
        /// <summary>
        /// 主备电池的电量
        /// </summary>
        public Int32 iBatteryPower;
        /// <summary>
        /// 是否正在充电 GARNEMEX_PUCFG_BATTERY_STATUS
        /// </summary>
        public Int32 iBatteryStatus;
        /// <summary>
        /// 是否允许电源不足报警
        /// </summary>
        public Int32 bLowPowerAlarm;
        /// <summary>
        /// 低电报警电量值,0~100
        /// </summary>
        public Int32 iMinPowerAlarm;
        /// <summary>
        /// Reserved space of 6 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public Int32[] iReserved;
    }

    /// <summary>
    /// 9.RS232/485串口配置
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_RS232
    {
        /// <summary>
        /// 数据位(5/6/7/8)
        /// </summary>
        public Int32 iDataBit;
        /// <summary>
        /// 停止位(1/2)
        /// </summary>
        public Int32 iStopBit;
        /// <summary>
        /// 校验位(NONE, ODD, EVEN, MARK, SPACE)
        /// </summary>
        public Int32 iParity;
        /// <summary>
        /// 波特率(110~921600)
        /// </summary>
        public Int32 iBaudRate;
        /// <summary>
        /// 流控(NULL, XONXOFF, RTSCTS, DTRDSR)
        /// </summary>
        public Int32 iFlowControl;	
    }

    /// <summary>
    /// GARNEMEX_PUCFG_RecordStatus
    /// </summary>
    public struct GARNEMEX_PUCFG_RecordStatus
    {
        /// <summary>
        /// 是否正在录视频
        /// </summary>
        public Int32 bRecordVideo;
        /// <summary>
        ///  是否正在录音频
        /// </summary>
        public Int32 bRecordAudio;
        /// <summary>
        /// 是否正在录GPS
        /// </summary>
        public Int32 bRecordGPS;
        /// <summary>
        /// 是否正在录图片
        /// </summary>
        public Int32 bRecordImage;
        /// <summary>
        /// This struct has no explicit layout attribute and holds a managed string, so it is
        /// marshalled with default packing and a string conversion rather than as a raw Pack = 1
        /// block like its neighbours.
        /// </summary>
        public string pFileNames;
    };

    /// <summary>
    /// GARNEMEX_PUCFG_SerialPort
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_SerialPort
    {
        /// <summary>
        /// Line settings of the port, embedded by value.
        /// </summary>
        public GARNEMEX_PUCFG_RS232 stRS232;
        /// <summary>
        /// 接收地址
        /// </summary>
        public Int32 iAddress;
        /// <summary>
        ///  接收类型
        /// </summary>
        public Int32 iType;
    }

    /// <summary>
    /// GARNEMEX_PUCFG_Servers
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Servers
    {
        /// <summary>
        /// Server settings embedded by value in this order; the native layout relies on it.
        /// </summary>
        public GARNEMEX_PUCFG_RegisterServer stRegisterServer;
        /// <summary>
        /// Update server settings.
        /// </summary>
        public GARNEMEX_PUCFG_UpdateServer stUpdateServer;
        /// <summary>
        /// Time source settings; these include the embedded NTP server block.
        /// </summary>
        public GARNEMEX_PUCFG_TimeSource stTimeSource;
        /// <summary>
        /// DDNS settings.
        /// </summary>
        public GARNEMEX_PUCFG_DDNS stDDNS;
        /// <summary>
        /// 备用服务器, GARNEMEX_PUCFG_RegisterServer
        /// </summary>
        public GARNEMEX_PUCFG_RegisterServer stReserveServer;
    }

    /// <summary>
    /// GARNEMEX_PUCFG_SnapshotParam
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_SnapshotParam
    {
        /// <summary>
        /// Eight offered snapshot sizes; iImageSizeIndex selects one.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] iImageSize;
        /// <summary>
        /// Index into iImageSize.
        /// </summary>
        public Int32 iImageSizeIndex;
        /// <summary>
        /// Quality followed by the burst settings: count, interval, delay and maximum.
        /// </summary>
        public Int32 iQuality;
        /// <summary>
        /// Number of pictures in a burst.
        /// </summary>
        public Int32 iSequencePicCount;
        /// <summary>
        /// Gap between the pictures of a burst.
        /// </summary>
        public Int32 iSequenceInterval;
        /// <summary>
        /// Delay before a burst starts.
        /// </summary>
        public Int32 iSequenceDelay;
        /// <summary>
        /// Upper limit on the burst count.
        /// </summary>
        public Int32 iMaxSequenceCount;
        /// <summary>
        /// Overlay setting of the snapshot.
        /// </summary>
        public Int32 iOverlay;
        /// <summary>
        /// Reserved space of 2 ints that keeps the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private int[] iReserved;
    }

    /// <summary>
    /// GARNEMEX_PUCFG_Storage_Format
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Format
    {
        /// <summary>
        /// 0 stops formatting, 1 starts it.
        /// </summary>
        public Int32 iAction; //< 0, 停止格式化, 1, 开始格式化
        /// <summary>
        /// Formatting progress, reported while a format runs.
        /// </summary>
        public Int32 iPercent;//< 格式化时, 格式化进度
    };

    /// <summary>
    /// GARNEMEX_PUCFG_Storage_Rule
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Rule
    {
        //< 达到空间上限时规则, GARNEMEX_PUCFG_Storage_Rule_NoSpace
        public Int32 iNoSpaceRule;//< 空间不足报警门限，剩余比例
        /// <summary>
        /// Low-space alarm threshold, as the share of space left.
        /// </summary>
        public Int32 iAlarmSpace;
        /// <summary>
        /// Number of days recordings are kept.
        /// </summary>
        public Int32 iReserveDays;

        /// <summary>
        //< 滚动录像文件长度
        /// </summary>
        public int iRecordFileLength;
        /// <summary>
        /// 是否录制GPS
        /// </summary>
        public int bRecordGPS;

        /// <summary>
        /// 保留
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private int[] iReserved;
    };

    /// <summary>
    /// GARNEMEX_PUCFG_Storage_Schedule
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Schedule
    {
        /// <summary>
        /// 抓拍时间表， GARNEMEX_WallWeekDays
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeekSnapshot;
        /// <summary>
        /// 录像时间表， GARNEMEX_WallWeekDays
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeekRecord;
        /// <summary>
        /// 是否录制AUDIO
        /// </summary>
        public Int32 bRecordAudio;
        /// <summary>
        /// 存储计划的有效起始时间地
        /// </summary>
        public GARNEMEX_WallTime stBegin;
        /// <summary>
        /// 存储计划的失效时间点
        /// </summary>
        public GARNEMEX_WallTime stEnd;
    };

    /// <summary>
    /// GARNEMEX_PUCFG_TimeSource
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_TimeSource
    {
        /// <summary>
        /// 以GTM为起点，东部为负，西部为正,-14~+12.GTM以标准时为主，则iTimeZone为0
        /// </summary>
        public Int32 iTimeZone;
        /// <summary>
        ///是否使用夏令时
        /// </summary>
        public Int32 bDST;	

        /// <summary>
        /// 授时服务器
        /// </summary>
        public GARNEMEX_PUCFG_NTPServer stNTPServer;
        /// <summary>
        /// 是否使用NTP
        /// </summary>
        public byte iNTP;	
        /// <summary>
        /// 是否使用GPS
        /// </summary>
        public byte iGPS;	
        /// <summary>
        /// 10 reserved bytes after the two flag bytes, for 12 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        byte[] cReserved;
    };

    /// <summary>
    /// 视频色彩控制
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoColorCtl
    {
        /// <summary>
        /// 时间段,为0时,表示设置全时段参数
        /// </summary>
        public GARNEMEX_DayTimeSlice stTime;
        /// <summary>
        /// Four 1-byte colour values, so each lies in 0 to 255.
        /// </summary>
        public byte cBrightness;
        public byte cContrast;
        public byte cSaturation;
        public byte cHue;
    };

    /// <summary>
    /// 视频遮挡检测
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoOcclusionDetect
    {
        //< 是否支持视频遮挡检测
        public Int32 bSupport;
        //< >0为矩形个数,实际矩形个数由 bSupport指定，
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_ImageRect[] rcROI;
    };

    /// <summary>
    /// GARNEMEX_PUCFG_VideoShelter
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoShelter
    {
        /// <summary>
        /// 是否支持视频遮挡
        /// </summary>
        public Int32 bSupport;
        /// <summary>
        /// >0为矩形个数,实际矩形个数由 bSupport指定
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_ImageRect[] rcROI;	
    };

    /// <summary>
    /// GARNEMEX_PUCFG_WifiAP
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_WifiAP
    {
        /// <summary>
        /// 1使能
        /// </summary>
        public Int32 bEnable; 
        /// <summary>
        ///是否隐藏SSID，如果隐藏，其他用户需要知道SSID名称才能连接
        /// </summary>
        public Int32 bHideSSID;
        /// <summary>
        /// SSID as a fixed 32-byte buffer; private by default but still part of the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        byte[] szSSID;
        /// <summary>
        /// 0：开放式
        /// </summary>
        public Int32 iSafeType;
        /// <summary>
        /// 1：共享式		64  无线密码验证码,最大长度为 64 位。无线网卡将会使用 WEP 加
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        byte[] szPassWord;
        /// <summary>
        /// 无线信道，
        /// </summary>
        public Int32 iChannel;	
        /// <summary>
        ///是否自动扫描最优化设置信道,设置为1，表示扫描最优化信号的信道，默认为1
        /// </summary>
        public Int32 bAutoChannelSelect;
        /// <summary>
        /// Fixed 16-byte text buffers, room for a dotted IPv4 address.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szIP;
        /// <summary>
        /// Subnet mask buffer, 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szSubMark;
        /// <summary>
        /// Nonzero turns DHCP on; the start and end addresses below then set its range.
        /// </summary>
        public Int32 bDHCP;
        /// <summary>
        /// Start address of the DHCP range, 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szDHCPStartAddr;
        /// <summary>
        /// End address of the DHCP range, 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        byte[] szDHCPEndAddr;
    }

    /// <summary>
    /// QT 的QRect
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Rect
    {
        /// <summary>
        /// Field order is top, left, bottom, right; it must match the native order and is not
        /// left-first.
        /// </summary>
        public int top;
        public int left;
        public int bottom;
        public int right;
    };

    /// <summary>
    /// 相对窗口的矩形
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_RelativeRect
    {
        /// <summary>
        /// Relative values, as fractions of the whole window or image.
        /// </summary>
        public float fLeft;
        public float fTop;
        public float fWidth;
        public float fHeight;
    };

    /// <summary>
    /// GARNEMEX_RelativeSize
    /// </summary>
    public struct GARNEMEX_RelativeSize
    {
        /// <summary>
        /// Unlike most structs here this one carries no StructLayout attribute, so it takes the
        /// default sequential layout for a value type; two floats give the same 8 bytes either way.
        /// </summary>
        public float fWidth;
        public float fHeight;
    }

    /// <summary>
    /// 查询报文的初始信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_SearchInfo
    {
        /// <summary>
        /// Search type and position, the count in this page and the total count.
        /// </summary>
        public Int32 iType;
        public Int32 iPostition;
        public Int32 iCount;
        public Int32 iTotalCount;
    };

    /// <summary>
    ///即时消息查询
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_IMMsg
    {
        /// <summary>
        /// 发送者
        /// </summary>
        public IntPtr szSendDevID;
        /// <summary>
        /// 发送者
        /// </summary>
        public IntPtr szSendUserID;

        /// <summary>
        /// 会议
        /// </summary>
        public IntPtr szConfID;

        /// <summary>
        /// 接收者
        /// </summary>
        public IntPtr szRecvDevID;
        /// <summary>
        /// 接收者
        /// </summary>
        public IntPtr szRecvUserID;

        /// <summary>
        ///所属峰的ID
        /// </summary>
        public IntPtr szReserved;
        /// <summary>
        /// 是否接收过了
        /// </summary>
        public Int32 iHasBeenRecv;
        /// <summary>
        /// Ordering of combined messages.
        /// </summary>
        public Int32 iCombMsgOrder;
        /// <summary>
        /// Embedded by value; its size sets this struct's size and the stride of the search
        /// results.
        /// </summary>
        public GARNEMEX_IM_Msg stMsg;
    }

    /// <summary>
    /// 查询的Response
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_Response
    {
        /// <summary>
        /// Search header by value, then the count and a pointer to the data.
        /// </summary>
        public GARNEMEX_SearchInfo stSearchInfo;
        /// <summary>
        /// Number of typed entries at pData.
        /// </summary>
        public Int32 iCount;
        public IntPtr pData;//一组带类型的结构:GARNEMEX_Search_Type + GARNEMEX_Search_IMMsg
    };

    /// <summary>
    /// GARNEMEX_UCFG_User_CmpResult
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_CmpResult
    {
        /// <summary>
        /// 是否可以配置车辆
        /// </summary>
        byte config;
        /// <summary>
        /// 是否可以侦查
        /// </summary>	
        byte cansee;
        /// <summary>
        /// 保留
        /// </summary>	
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        byte[] reserve;
        /// <summary>
        /// 权限等级,0最高
        /// </summary>
        public Int32 iLevel;	
        /// <summary>
        /// 可以访问的通道子集
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst= 64)]
        byte[] channel;
    }

    /// <summary>
    /// MediaServer向所有Account/Dev通知服务器信息,特别是带宽变化,任意移动客户端可以查询此信息来选择使用哪个VTDU进行pureQ
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VTDUCFG_NetInfo
    {
        /// <summary>
        /// Bandwidth in Kbps; used = total minus what is free, for example 10000 total with 4000
        /// used leaves 6000.
        /// </summary>
        public int iTotalUPBandwidth;//单位:Kbps
        /// <summary>
        /// Total downlink bandwidth in Kbps.
        /// </summary>
        public int iTotalDWBandwidth;//单位:Kbps
        /// <summary>
        /// Uplink bandwidth in use, in Kbps.
        /// </summary>
        public int iUsedUPBandwidth;//单位:Kbps
        /// <summary>
        /// Downlink bandwidth in use, in Kbps.
        /// </summary>
        public int iUsedDWBandwidth;//单位:Kbps
        /// <summary>
        /// Number of sessions currently being relayed.
        /// </summary>
        public int iDialogCount;//正在流转的会话数
    };

    /// <summary>
    /// GARNEMEX_VideoFormat
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VideoFormat
    {
        /// <summary>
        /// Video format code; iIndex selects one of the eight sizes and frame rates.
        /// </summary>
        public Int32 iVideoForamt;
        /// <summary>
        /// Offered image sizes; each entry pairs with the maximum frame rate at the same position
        /// in iFPSMax.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] stImageSize;
        /// <summary>
        /// Maximum frame rate for the image size at the same index.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] iFPSMax;
        /// <summary>
        /// Selected index into both arrays.
        /// </summary>
        public Int32 iIndex;
    };

    /// <summary>
    /// GARNEMEX_WallDate
    /// </summary>
    public struct GARNEMEX_WallDate
    {
        ///<summary>
        ///公元纪年，如2002
        ///</summary>
        public Int32 iYear;
        /// <summary>
        /// 公元纪年中的月份，范围为[1，12]
        /// </summary>
        public byte iMonth;
        /// <summary>
        /// 月份中的日，范围为[1，31]
        /// </summary>
        public byte iDay;
        /// <summary>
        /// Two reserved bytes after the year, month and day bring the fields to 8 bytes: 4 for the
        /// year plus 1 each for month and day plus 2.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray,SizeConst=2)]
        private byte[] cReserved;
    }

    /// <summary>
    /// 区域类型
    /// </summary>
    public enum BVMapRegionType
    {
        ///<summary>
        ///未知
        ///</summary>
        BVREGION_TYPE_UNKNOWN = 0,

        ///<summary>
        ///工作线路
        ///</summary>
        BVREGION_TYPE_ROUTE = 1,
        ///<summary>
        ///工作区域
        ///</summary>
        BVREGION_TYPE_REGION = 2,
        ///<summary>
        ///工作兴趣点
        ///</summary>
        BVREGION_TYPE_POINT = 3,
        ///<summary>
        ///覆盖线路
        ///</summary>
        BVREGION_TYPE_OVERLAY_ROUTE = 4,
        ///<summary>
        ///覆盖区域
        ///</summary>
        BVREGION_TYPE_OVERLAY_REGION = 5,
        ///<summary>
        ///覆盖兴趣点
        ///</summary>
        BVREGION_TYPE_OVERLAY_POINT = 6,
        ///<summary>
        ///报警线路
        ///</summary>
        BVREGION_TYPE_ALARM_ROUTE = 7,
        ///<summary>
        ///报警区域
        ///</summary>
        BVREGION_TYPE_ALARM_REGION = 8,
        ///<summary>
        ///报警兴趣点
        ///</summary>
        BVREGION_TYPE_ALARM_POINT = 9,
    };

    /// <summary>
    /// 通道的设备连接参数
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ChannelConfigStParam
    {
        /// <summary>
        /// Both members start at offset 0, so they share storage: only one of the two is meaningful
        /// at a time, and which one must be decided elsewhere before reading. Their pointer fields
        /// overlap, so reading the other member gives reinterpreted bytes, not a second value.
        /// </summary>
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_CMOSChannelConfig stCMOSChannelConfig;
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_IPChannelConfig stIPChannelConfig;
    }

    /// <summary>
    /// MediaDev和MClient进行视频流的传输方式
    /// </summary>
   public  enum EnumStreamPathWay
    {
        ///<summary>
        ///智能: 优先选择P2P,如果不可达则使用VTDU转
        ///</summary>
        STREAM_PATHWAY_AUTO,
        ///<summary>
        ///VTDU
        ///</summary>
        STREAM_PATHWAY_VTDU,
        ///<summary>
        ///P2P
        ///</summary>
        STREAM_PATHWAY_P2P,
    };

    /// <summary>
    /// 联动设置种类
    /// </summary>
    public  enum Event_LinkAction_Type
    {
        ///<summary>
        ///一般联动,Event上报触发
        ///</summary>
	    ORDINARY=0,
        ///<summary>
        ///非法
        ///</summary>
        UNKNOWN=1,
        ///<summary>
        ///Event批量设置
        ///</summary>
        BATCH=2,
        ///<summary>
        /// Event所有设备的批量设置
        ///</summary>
        ALL_DEVICE_BATCH=3,
    };

    /// <summary>
    /// 补灯参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MiscLight
    {
        /// <summary>
        /// Light settings, then 62 reserved ints that pad the union part out to its native size.
        /// </summary>
        public GARNEMEX_PUCFG_MiscLight stMiscLight;
        /// <summary>
        /// The 62-int reserve must stay at this length or the size of GARNEMEX_PUCFG_MiscHardware
        /// changes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 62)]
        int[] iReserved;
    }

}
