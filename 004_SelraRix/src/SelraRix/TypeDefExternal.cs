/*
 * Declares structs and enums that are exchanged with native code by the interop marshaler. Every
 * struct uses sequential layout with Pack = 1, so fields sit back to back with no padding, and
 * their order, types and fixed array lengths must match the native layout byte for byte. Structs
 * nest others by value, so a change in any inner struct shifts every offset after it in the outer
 * one. IntPtr fields carry only a native address; the data they point to is not marshaled and has
 * to be read separately from that address. The enums give several names to one value so that older
 * names keep compiling.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// Layout is a 4-byte iSize followed by ten one-byte flags and two reserved bytes, so the
    /// struct takes 4 + 10 + 2 = 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AAA_UserPermissions
    {
        /// <summary>
        /// The flag bytes start right after this field, at offset 4.
        /// </summary>
        public int iSize;

        public System.Byte groupadmin;

        public System.Byte useradmin;

        public System.Byte devadmin;

        public System.Byte devassign;

        public System.Byte ptz;

        public System.Byte cansee;

        public System.Byte NRU;

        public System.Byte VTDU;

        public System.Byte alarmLinkage;

        public System.Byte electricFence;

        /// <summary>
        /// Private, so callers cannot set it, but it still takes two bytes; dropping it would
        /// shrink the struct from 16 to 14 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]

        private System.Byte[] Reserved;
    }

    /// <summary>
    /// Layout is 4 + 1 + 1 + 2 + 64 = 72 bytes, with channel starting at offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AAA_PUPermissions
    {
        public int iSize;

        public System.Byte config;

        public System.Byte cansee;

        /// <summary>
        /// These two bytes are what put channel at offset 8 rather than 6.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U1)]
        private System.Byte[] reserved;

        /// <summary>
        /// A by-value array must have exactly 64 elements when marshaled to native memory; an array
        /// of another length makes the marshaler throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.U1)]
        public System.Byte[] channel;
    }
    /// <summary>
    /// Holds edges, not a size: a 100-pixel-wide area at x = 10 has left 10 and right 110, whereas
    /// GARNEMEX_ImageRect would store iLeft 10 and iWidth 100.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Display_Rect
    {
        public int left;

        public int top;

        public int right;

        public int bottom;
    };
    /// <summary>
    /// Holds an origin plus a size, unlike GARNEMEX_Display_Rect, which holds opposite edges.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImageRect
    {
        public int iLeft;

        public int iTop;

        public int iWidth;

        public int iHeight;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImageSize
    {
        public int iWidth;

        public int iHeight;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ImagePos
    {
        public int iLeft;

        public int iTop;
    };

    /// <summary>
    /// Four ints, 16 bytes; it opens GARNEMEX_DialogControlParam right after iSize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogControlParam_Network
    {
        public int iTimeOut;

        public int iDelayMax;

        public int iDelayMin;

        public int iDelayVsSmooth;
    }
    /// <summary>
    /// Three ints plus one reserved int, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Display_Param
    {

        public int iDisplayMode;

        public int fMulZoom;

        public int iAngle;
        /// <summary>
        /// Must be a one-element array when marshaled, because SizeConst is 1.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.I4)]

        private int[] iReserved;

    }
    /// <summary>
    /// hWnd is pointer-sized, so the struct is 64 + the pointer size bytes: 72 in a 64-bit process,
    /// 68 in a 32-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogControlParam_Render
    {

        /// <summary>
        /// Because this is an IntPtr, every later field's offset depends on process bitness.
        /// </summary>
        public IntPtr hWnd;

        public GARNEMEX_Display_Rect rcDisplay;

        public GARNEMEX_Display_Param stDisplayParam;

        public int iPlackbackVolume;

        public int iCaptureVolume;

        public int iDecodeType;

        public int bDisableAVSync;

        public int bDisableANS;

        public int bDisableAEC;

        public int bDisableAGC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.I4)]

        private int[] iReserved;
    }

    /// <summary>
    /// With Pack = 1 the Int64 sits at offset 8 with no alignment gap; the struct totals 4 + 4 + 8
    /// + 8 × 4 = 48 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogControlParam_Storage
    {
        public int iTimeOut;

        public int iMaxFileSize;

        /// <summary>
        /// 64-bit, unlike its neighbours; changing it to int would move every later field back by
        /// four bytes.
        /// </summary>
        public Int64 iMaxFileTime;

        public int iStreamType;

        public int iDSFlow;

        public int iKeyFrame;

        public int iBufferTime;

        public int iPackageFrame;

        //GARNEMEX_FILE_STORAGE_TYPE

        public int iArchFormat;

        public int iSearchDepth;

        public int iSubDirCount;
    }
    /// <summary>
    /// The three parts are embedded by value, so the total is 4 + 16 + render + 48: 140 bytes in a
    /// 64-bit process and 136 in a 32-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogControlParam
    {
        /// <summary>
        /// Occupies the first four bytes; stNetwork starts at offset 4.
        /// </summary>
        public int iSize;

        public GARNEMEX_DialogControlParam_Network stNetwork;

        public GARNEMEX_DialogControlParam_Render stRender;

        public GARNEMEX_DialogControlParam_Storage stStorage;
    }

    /// <summary>
    /// Option arrays come first and the four one-byte index fields last, for 4 + 4 + 4 + 32 + 32 +
    /// 4 = 80 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioEncoderParam
    {
        public int iCodecID;

        /// <summary>
        /// Four one-byte entries; each index field below is a single byte, not an int.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] iChannelCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] iBitsPerSample;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I4)]
        public int[] iSamplesPerSec;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.I4)]
        public int[] iBitRate;

        //以上字段需要应用程序给值

        //以下字段SDK会根据实时查询到的设备能力做调整

        public byte iChannelCountIndex; //限定了iChannelCount的范围

        public byte iBitsPerSampleIndex;//限定了iBitsPerSample的范围

        public byte iSamplesPerSecIndex;//限定了iSamplesPerSec的范围

        public byte iBitRateIndex;  //限定了iBitRate的范围
    }

    /// <summary>
    /// Totals 4 + 4 + 4 = 12 bytes; the index is an int here, unlike the byte indexes in
    /// GARNEMEX_PUCFG_AudioEncoderParam.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioVqe
    {
        public int iEnableNoise;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U1)]
        public byte[] m_iNoiseLevel;
        public int iNoiseLevelIndex; //限定了m_iNoiseLevel的范围
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ChannelDevConnectCfg
    {
        /// <summary>
        /// Must be exactly four ints when marshaled to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I4)]
        public int[] szChannelConnectTypeOption;

        public int iChannelConnectType;  //应用程序给定配置

        public int iCurrentConnectTag;   //当前使用的通道接口标准

        /// <summary>
        /// Four ChannelConfigStParam values embedded by value, so their size also sets the offsets
        /// in GARNEMEX_PUCFG_AudioIn.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
        public ChannelConfigStParam[] stParam;
    }


    /// <summary>
    /// The connect config is embedded first, so iInput's offset depends on the size of
    /// GARNEMEX_PUCFG_ChannelDevConnectCfg.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioIn
    {
        public GARNEMEX_PUCFG_ChannelDevConnectCfg stChannelDevConnectCfg;

        public int iInput;

        public int iChannelCount;//应用程序给值

        public int iSamplesPerSec;//应用程序给值

        public int iBitsPerSample;  //应用程序给值

        public int iVolume;

        public GARNEMEX_PUCFG_AudioVqe stVqe;   //应用程序给值
    }

    /// <summary>
    /// Uses GARNEMEX_PUCFG_AudioDecoderParam, declared below; source order of types does not
    /// matter, only the order of fields inside each struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioOut
    {
        public GARNEMEX_PUCFG_AudioDecoderParam stADParam;

        public int iChannelCount;

        public int iSamplesPerSec;

        public int iBitsPerSample;

        public int iVolume;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I4)]
        private int[] iReserved; 
    }

    /// <summary>
    /// Totals 4 + 16 + 4 = 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AudioDecoderParam
    {
        public int bEnable;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I4)]
        public int[] iAudioCodecAll;

        public int iAudioCodecIndex;        //需要解码通道支持的编码格式中本端能够支持的编码格式
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncodeRectParam
    {
        public int bEncodeRectEnable;

        public GARNEMEX_RelativeSize iMinRectSize;

        public GARNEMEX_RelativeRect iEncodeRect;

        public GARNEMEX_ImageSize iEncodeSize;
    };

    /// <summary>
    /// Only the address in pstCMOSChannelList crosses the boundary; the iCMOSCount elements it
    /// points to must be read or allocated separately.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CMOSChannelConfig
    {
        public int iConnectIndex;               //与机器序列为同一列序，从0开始

        public int iCMOSCount;                  //申请分配的cmos数组大小

        public IntPtr pstCMOSChannelList;       //参考ChannelConfigCMOSParam结构体
    }
    /// <summary>
    /// Two shorts and an int, 8 bytes; the shorts must stay 16-bit or iDuration moves.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CruisePoint
    {
        public short iPreset;

        public short iSpeed;

        public int iDuration;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Normal
    {
        public int bType;           //电平类型

        public int iInterval;       //满足触发条件后，应间隔多久才可以再送交下一个报警
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Temperature
    {
        public int bEnable;             //开关
         
        public int iCurTemperature;     //只读 GARNEMEX_PUCFG_Alert_Temperature当前设定值
 
        public int iMinTemperature;     //取值范围

        public int iMaxTemperature;     //ConfigGet才有

        public int iDelay;              //只有ConfigSet才有
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn_Voltage
    {
        public int bEnable;

        public int iCurVoltage; //只读

        public int iMinVoltage; //取值范围

        public int iMaxVoltage;

        public int iDelay;      //只写
    }
    /// <summary>
    /// szFileName is a raw address rather than a marshaled string, so the name has to be read from
    /// native memory; iTimestamp starts at offset 4 plus the pointer size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Storage
    {
        public int iResult; //GARNEMEX_Result_t

        public IntPtr szFileName;

        public Int64 iTimestamp;
    };

    /// <summary>
    /// pList addresses native memory holding iCount entries; iTotalCount is a separate field from
    /// iCount.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_BWList
    {
        public GARNEMEX_CMSCFG_BWList_Filter filter;

        public int iTotalCount;

        public int iCount;

        public IntPtr pList; // GARNEMEX_CMSCFG_BWList_Info[]
    };

    /// <summary>
    /// Three ints, 12 bytes, embedded at the start of GARNEMEX_CMSCFG_BWList.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_BWList_Filter
    {
        public int iPosition;

        public int iCount;

        public int iBWType;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_BWList_Info
    {
        public int bEnableBW;
    };

    /// <summary>
    /// Two GARNEMEX_WallTime values back to back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_WallTime
    {
        public GARNEMEX_WallTime stRequsterTime;

        public GARNEMEX_WallTime stCMSTime;
    };

    /// <summary>
    /// Thirteen ints, 52 bytes: bOnline, five fields suffixed A, five suffixed V, then image width
    /// and height.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DataChanStatus
    {
        public int bOnline;

        public int iCodeIDA;

        public int iFpsDecA;

        public int iDecodedA;

        public int iLostRateA;

        public int iKbpsA;

        public int iCodeIDV;

        public int iFpsDecV;

        public int iDecodedV;

        public int iLostRateV;

        public int iKbpsV;

        public int iImgW;

        public int iImgH;
    };

    /// <summary>
    /// stChannelParam is embedded by value, so stStatus's offset follows the size of
    /// StChannelParam.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DataChanInfo
    {
        public int bEnable;

        public int iDataChanType;

        public StChannelParam stChannelParam;

        public GARNEMEX_DECCFG_DataChanStatus stStatus;
    };

    /// <summary>
    /// pDataChanInfo is a raw address; iDataChanMaxCount and iDataChanCount are separate counts,
    /// and the elements behind the pointer are not marshaled with this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DecoderParam
    {
        public int iDecChanIndex;

        public int bDecodeEnable;

        public int iPoolTime;

        public int iDataChanMaxCount;

        public int iDataChanCount;

        public IntPtr pDataChanInfo; // GARNEMEX_DECCFG_DataChanInfo[]

        public int iDecodeStatus;
    };

    /// <summary>
    /// Two by-value arrays must match their SizeConst exactly when marshaled: 12 bytes for
    /// iWindowModeSup and 32 ints for iDecChanIndex.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DisplayParam
    {
        public int iDispChanIndex;

        public int iAudioWindowIdx;

        public int iPlaybackVolume;

        public int iFullWindowIdx;

        public int iDispFormatSup;

        public GARNEMEX_ImageSize stResolution;

        public int iVideoFormat;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12, ArraySubType = UnmanagedType.U1)]
        public byte[] iWindowModeSup;

        public int iWindowMode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I4)]
        public int[] iDecChanIndex;

        public GARNEMEX_DECCFG_DisplayStatus stStatus;
    };

    /// <summary>
    /// Nine ints, 36 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_Options
    {
        public int iTimeOut;

        public int iSMSRetryCount;

        public int iChanRetryCount;

        public int iRetryDelay;

        public int iCaptureVolume;

        public int bOSD;

        public int iDelayMax;

        public int iDelayMin;

        public int iDelayVsSmooth;
    };

    /// <summary>
    /// Each alias shares a number with an original name, so a switch cannot have separate cases for
    /// both, and ToString on a shared value returns only one of the names.
    /// </summary>
    public enum Action_ShowMsg_SoundAlertType
    {
        NONE = 0,   // 平台设备——不发声(发送给平台时,SOUND会被转换为NONE)
        SoundAlert_NoSoundOnAlert = NONE, // names the alarm action forms use
        SOUND = 1,  // 平台设备——发声一次(快捷布防使用)
        SoundAlert_PlaySound = SOUND,
        SHOCK = 2,  // 平台设备——震动一次(快捷布防使用)
        SoundAlert_Vibration = SHOCK,
        SOUND_AND_SHOCK = 3,    // 平台设备——发声并震动一次（客户端报警界面打开，才会在公告栏发声震动；否则只发一次）(快捷布防使用)
    };

    /// @brief 录像存储文件格式
    public enum GARNEMEX_FILE_STORAGE_TYPE
    {
        /// <summary>
        /// Values are single bits so formats can be combined: MKV | MP4 gives 3, and UNKOWN at 0
        /// sets no bit.
        /// </summary>
        GARNEMEX_FILE_STORAGE_UNKOWN = 0,
        GARNEMEX_FILE_STORAGE_MKV =  1 << 0,
        GARNEMEX_FILE_STORAGE_MP4 = 1 << 1,
        GARNEMEX_FILE_STORAGE_AAC = 1 << 2,
        /// <summary>
        /// Aliases with the same values as the MKV and MP4 members above.
        /// </summary>
        GARNEMEX_FILESTORE_MKV = GARNEMEX_FILE_STORAGE_MKV, GARNEMEX_FILESTORE_MP4 = GARNEMEX_FILE_STORAGE_MP4,
    };

    /// @brief 会议参与者添加结果
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_Participator_AddResult
    {
        /// 结果位信息
        /// 参考BVCU_CONF_PARTICIPATOR_INFO 和 GARNEMEX_CONF_PARTICIPATOR_BITS
        /// 由BVCU_CONF_PARTICIPATOR_BITS_SETRESULT_PART 确保 固定排序
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I4)]
        public int[] iResultBits;
    };

    /// @brief 会议信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_Info
    {
        /// 会议基本信息
        public GARNEMEX_Conf_BaseInfo baseInfo;
        /// 会议参与者数量
        public int iParticipatorCount;
        /// 会议参与者信息列表
        public IntPtr pParticipators;
        /// 会议创建者信息
        public IntPtr pCreator;

        /// 预留
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.I4)]
        private int[] iReserved;
    };

    /// 存储截图路径文件名
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FileTarget
    {
        // 文件全路径文件名
        public IntPtr pPathFileName;    //char *
        // 截图开始时间戳
        public int iStartTime;
        // 截图结束时间戳
        public int iEndTime;
    };

    /// 服务器属性
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FTP_SessionInfo
    {
        /// 链路参数
        public GARNEMEX_FTP_ServerParam stParam;

        // 服务器能力
        public uint bCapability;

        // 允许的最大会话数(0xFFFFFFFF表示无限制)
        public uint iMaxSession;

        // 最大并发传输数
        public uint iMaxTransfer;

        // 每个会话的最大传输数
        public uint iMaxTransferPerSession;

        // 带宽上限（Bytes/s），0表示满带宽
        public uint iBandwidthLimit;

        // 超时,客户端没有传输数据,且命令超时发生,
        // 没有收到控制指令时,该会话会被断开。
        public int iTimeIdle;

        /// 预留
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.I4)]
        private int[] iReserved;
    };

    /// <summary>
    /// Seven entries, one per day of the week; the array must have exactly seven elements when
    /// marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRU_SCHEDULE_TIME
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7, ArraySubType = UnmanagedType.Struct)]     
        public Max_Time_Slice_Count[] NruScheduleDay;   // 一周NRU录像计划
    };
    
    /// <summary>
    /// SHAKE is 0, so it cannot be tested with a bitwise AND; BELL is 1 &lt;&lt; 31, which as an
    /// int is -2147483648.
    /// </summary>
    public enum GARNEMEX_IM_NOTIFY
    {
        GARNEMEX_IM_NOTIFY_SHAKE = 0,       // 发送震动
        GARNEMEX_IM_NOTIFY_BELL = 1 << 31,  // 桌面提示  

        GARNEMEX_IM_NOTIFY_TEXT = 1 << 1,   // 文本消息
        GARNEMEX_IM_NOTIFY_PICTURE = 1 << 5,// 图片消息
        GARNEMEX_IM_NOTIFY_AUDIO = 1 << 6   // 音频消息
    };

    /// <summary>
    /// Single-bit flags, so attributes combine: SYSTEM | SHOW gives 5.
    /// </summary>
    public enum GARNEMEX_IM_NOTIFY_ATTR
    {
        GARNEMEX_IM_NOTIFY_ATTR_SYSTEM = 1 << 0,        // 系统公告
        GARNEMEX_IM_NOTIFY_ATTR_CONF = 1 << 1,          // 会议公告
        GARNEMEX_IM_NOTIFY_ATTR_SHOW = 1 << 2,          // 在公告栏Action_ShowMsg 界面显示
        GARNEMEX_IM_NOTIFY_ATTR_LOOP = 1 << 3,          // 循环播放什么
    };

    /// <summary>
    /// Two ints, 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_Notify
    {
        public int iContent;        // 公告内容
        public int iAttribute;      // 公告属性
    };

    // ICE 的候选
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ENCFG_Candidate
    {
        /// <summary>
        /// Two 16-bit fields then a 32-bit address, 8 bytes per candidate.
        /// </summary>
        public UInt16 iType;        // host = 0, mapped = 1, relay = 2, other = 100 +
        public UInt16 iPort;        // 端口
        public System.UInt32 s_ip;         // 网络字节序——候选所在的本机IP地址
    };

    /// @brief ICE 的候选集
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ENCFG_ICEAgent
    {
        public System.UInt32 iID;                               // ICEAgent的序列号
        public System.UInt32 iCandCount;                        // 本机候选总数
        /// <summary>
        /// Exactly eight entries are marshaled however many are in use; the struct totals 4 + 4 + 8
        /// × 8 = 72 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]
        public GARNEMEX_ENCFG_Candidate[] pstCands;       // 候选列表，取 pstCands[0~iCandCount-1]
    };

    /// <summary>
    /// No explicit values, so the members are numbered 0 to 4 in the order listed; reordering them
    /// changes the numbers.
    /// </summary>
    public enum GARNEMEX_AVCALL_STATE  // AV_CALL
    {
        GARNEMEX_AVCALL_STATE_ALREADY_ANSWER,  // 已接听
        GARNEMEX_AVCALL_STATE_NO_ANSWER,       // 无人接听
        GARNEMEX_AVCALL_STATE_CANCEL,          // 已取消
        GARNEMEX_AVCALL_STATE_BUSY,            // 对方忙
        GARNEMEX_AVCALL_STATE_REFUSE,          // 拒绝
    }

    /// <summary>
    /// A pointer, an int and a pointer: 4 + 2 × pointer size bytes, 20 in a 64-bit process; pNext
    /// and pData are raw addresses whose targets are not marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CmdMsgContent
    {
        public IntPtr pNext;

        public int iDataCount;

        public IntPtr pData;
    };

    // 透传命令
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_SessionCmd
    {
        public int iResult; // GARNEMEX_Result_t

        public int iPercent;    // 完成度：暂时不用

        /// <summary>
        /// Embedded by value, so its pointer-sized fields make this struct's size depend on process
        /// bitness.
        /// </summary>
        public GARNEMEX_CmdMsgContent stContent;   // 内容
    };

    // 消息控制
    public enum GARNEMEX_IM_CTRL
    {
        GARNEMEX_IM_CTRL_REPLY = 1,   // 消息回复
        GARNEMEX_IM_CTRL_RETRACT = 2, // 消息撤回
    };

    /// <summary>
    /// iReserved keeps iMsgID at offset 8; the struct is 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_IMCtrl
    {
        public int iOperate;        // GARNEMEX_IM_CTRL
        public int iReserved;
        public Int64 iMsgID;         // 被作用消息ID
    };

    /// <summary>
    /// Values run 0 to 12 and then jump to 31; the aliases below add names but no new numbers.
    /// </summary>
    public enum GARNEMEX_IM_TYPE
    {
        GARNEMEX_IM_TYPE_UNKNOWN = 0,       // 无效值
        GARNEMEX_IM_TYPE_TEXT = 1,          // 文本消息
        GARNEMEX_IM_TYPE_FACE = 2,          // 表情消息
        GARNEMEX_IM_TYPE_GPS = 3,           // 位置消息
        GARNEMEX_IM_TYPE_FILE = 4,          // 文件消息
        GARNEMEX_IM_TYPE_PICTURE = 5,       // 图片消息
        GARNEMEX_IM_TYPE_AUDIO = 6,         // 音频消息
        GARNEMEX_IM_TYPE_VIDEO = 7,         // 视频消息
        GARNEMEX_IM_TYPE_CONF_AUDIO = 8,    // 会议音频消息
        GARNEMEX_IM_TYPE_CALL_AUDIO = 9,    // 点名音频消息
        GARNEMEX_IM_TYPE_CALL_VIDEO = 10,   // 点名视频消息
        GARNEMEX_IM_TYPE_NOTIFY = 11,       // 公告
        GARNEMEX_IM_TYPE_CTRL = 12,         // 消息控制（比如投诉，未实现）用于用户响应公告之类的
        GARNEMEX_IM_TYPE_CUSTOM = 31,       // 自定义类消息
        // The names the monitor's chat files use for these types
        GARNEMEX_IM_TYPE_NULL = GARNEMEX_IM_TYPE_UNKNOWN,
        /// <summary>
        /// Every name on this line equals 1, the value of GARNEMEX_IM_TYPE_TEXT.
        /// </summary>
        GARNEMEX_IM_TYPE_TXT = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_IMMSG_TEXT = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_IM_TEXTMSG = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_MSG_TEXT = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_TEXT = GARNEMEX_IM_TYPE_TEXT, TEXTMSG = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_IM_TYPE_AUTO_RESPONSE = GARNEMEX_IM_TYPE_TEXT, GARNEMEX_MSG_DISPATCHER = GARNEMEX_IM_TYPE_TEXT,
        GARNEMEX_IMMSG_FACE = GARNEMEX_IM_TYPE_FACE, GARNEMEX_IM_FACEMSG = GARNEMEX_IM_TYPE_FACE, GARNEMEX_FACE = GARNEMEX_IM_TYPE_FACE, GARNEMEX_IM_TYPE_EMOJI = GARNEMEX_IM_TYPE_FACE,
        GARNEMEX_IMMSG_MAP = GARNEMEX_IM_TYPE_GPS, GARNEMEX_GIS = GARNEMEX_IM_TYPE_GPS, GARNEMEX_IM_TYPE_MOBILE_2 = GARNEMEX_IM_TYPE_GPS,
        GARNEMEX_IMMSG_FILE = GARNEMEX_IM_TYPE_FILE, GARNEMEX_IM_FILEMSG = GARNEMEX_IM_TYPE_FILE, GARNEMEX_FILE = GARNEMEX_IM_TYPE_FILE, GARNEMEX_MSG_FILE = GARNEMEX_IM_TYPE_FILE, IM_TYPE_FILE = GARNEMEX_IM_TYPE_FILE, GARNEMEX_IM_TYPE_FILE_ATTACH = GARNEMEX_IM_TYPE_FILE,
        /// <summary>
        /// Every name on this line equals 5, so a received 5 cannot tell these names apart.
        /// </summary>
        GARNEMEX_IM_TYPE_PIC = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IM_TYPE_IMG = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IMMSG_PIC = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IM_PICMSG = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_PICTURE_SLICE = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_MSG_PICTURE = GARNEMEX_IM_TYPE_PICTURE, IM_TYPE_IMAGE = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IM_TYPE_IMAGE = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IM_TYPE_PHOTO = GARNEMEX_IM_TYPE_PICTURE, GARNEMEX_IM_SHAREPICMSG = GARNEMEX_IM_TYPE_PICTURE,
        GARNEMEX_IMMSG_AUDIO = GARNEMEX_IM_TYPE_AUDIO, GARNEMEX_IM_AUDIOMSG = GARNEMEX_IM_TYPE_AUDIO, GARNEMEX_AUDIO = GARNEMEX_IM_TYPE_AUDIO, GARNEMEX_AUDIO_SLICE = GARNEMEX_IM_TYPE_AUDIO, VOICECLIP = GARNEMEX_IM_TYPE_AUDIO, IM_TYPE_VOICE_BROADCAST = GARNEMEX_IM_TYPE_AUDIO, IM_TYPE_VOICEBOX_BROADCAST = GARNEMEX_IM_TYPE_AUDIO, GARNEMEX_IM_TYPE_VOICE_AUDIO = GARNEMEX_IM_TYPE_AUDIO, GARNEMEX_IM_TYPE_VOICE_PUSH_TO_TALK = GARNEMEX_IM_TYPE_AUDIO,
        GARNEMEX_IM_VIDEOMSG = GARNEMEX_IM_TYPE_VIDEO,
        GARNEMEX_IM_TYPE_PAPER = GARNEMEX_IM_TYPE_CONF_AUDIO,
        GARNEMEX_IM_TYPE_VOICE_CALL = GARNEMEX_IM_TYPE_CALL_AUDIO, GARNEMEX_IM_TYPE_VOICECALL = GARNEMEX_IM_TYPE_CALL_AUDIO, IM_Ring = GARNEMEX_IM_TYPE_CALL_AUDIO,
        GARNEMEX_IM_NOTIFY = GARNEMEX_IM_TYPE_NOTIFY, GARNEMEX_BELL_REQ = GARNEMEX_IM_TYPE_NOTIFY, GARNEMEX_IM_TYPE_RINGING = GARNEMEX_IM_TYPE_NOTIFY, GARNEMEX_IM_P2P_RINGING_MSG = GARNEMEX_IM_TYPE_NOTIFY, GARNEMEX_IM_TYPE_STATE = GARNEMEX_IM_TYPE_NOTIFY,
        GARNEMEX_IM_CTRL = GARNEMEX_IM_TYPE_CTRL, GARNEMEX_BELL_RESP = GARNEMEX_IM_TYPE_CTRL, GARNEMEX_IM_TYPE_RECEIPT = GARNEMEX_IM_TYPE_CTRL, GARNEMEX_IM_TYPE_DELIVERY = GARNEMEX_IM_TYPE_CTRL,
        /// <summary>
        /// Every name on this line equals 31, the custom type.
        /// </summary>
        GARNEMEX_IM_REQSLAVE = GARNEMEX_IM_TYPE_CUSTOM, GARNEMEX_IM_CONFINVITE = GARNEMEX_IM_TYPE_CUSTOM, GARNEMEX_DEV_APPLY_TEMP_USE = GARNEMEX_IM_TYPE_CUSTOM, GARNEMEX_IM_CLIENT_2_MONITOR_REQUEST_CONF_VIDEO_BACK = GARNEMEX_IM_TYPE_CUSTOM,
    };

    // 绕行信息
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_Online
    {
        public int iOnlineTime;     // 上线时间戳

        public int iThrough;        // 是否穿透
    };
}
