/*
 * Declares managed mirrors of native configuration and search records so the interop marshaler can
 * copy them to and from unmanaged memory. Most types use sequential layout with Pack = 1. That
 * means each field starts right after the one before it, with no alignment padding, so field order
 * and field types must match the native side byte for byte. Fixed arrays are marshaled inline as
 * exactly SizeConst elements. IntPtr fields carry raw addresses, and the marshaler does not read
 * the memory they point to. The explicit-layout types put their members at offset 0, so they act
 * like unions whose size is that of their largest member.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// Because of Pack = 1, each field's offset is the running sum of the sizes before it. For
    /// example, bVideoEnable starts right after the full size of stTime, with no gap.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncoderParam
    {
        public GARNEMEX_DayTimeSlice stTime;
        /// <summary>
        /// This flag is kept as a 4-byte int, so the native value passes through unchanged instead
        /// of being converted to a managed bool.
        /// </summary>
        public int bVideoEnable;
        /// <summary>
        /// Four ints are stored inline, taking 16 bytes in the record rather than a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iVideoCodecAll;
        public int iVideoCodecIndex;
        public int iRateControl;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iRateControlAll;
        /// <summary>
        /// Eight GARNEMEX_ImageSize elements are laid out back to back inside the record. Their
        /// total size is eight times that struct's marshaled size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] iImageSizeAll;
        public int iImageSizeIndex;
        public int iFramesPerSec;
        public int iKeyFrameInterval;
        public int iImageQuality;
        /// <summary>
        /// This is an inline array of six ints, while iKbpsLimitMax just after it is a single int.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] iKbpsLimitMin;
        public int iKbpsLimitMax;
        public int iKbpsLimitCurrent;
        public int iKbpsCustom;
        public int iOverlay;
        public GARNEMEX_PUCFG_EncodeRectParam stEncodeRect;
        public int bAudioEnable;
        /// <summary>
        /// Four nested encoder records are embedded inline, so this one field contributes four
        /// times their marshaled size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_PUCFG_AudioEncoderParam[] iAudioCodecAll;
        public int iAudioCodecIndex;
        /// <summary>
        /// Three reserved ints fill the tail of the record. The array still has to be marshaled as
        /// three elements for the total size to match.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] iReserved2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncoderStreamParam
    {
        public int iCount;
        /// <summary>
        /// Paired with iCount. This is only an address, so the marshaler neither copies nor frees
        /// the elements it points to.
        /// </summary>
        public IntPtr pstParams;
        public int iStreamType;
        public int bEnableTransfer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GPSData
    {
        public GARNEMEX_WallTime stTime;
        public int iLongitude;
        public int iLatitude;
        public int iHeight;
        public int iAngle;
        public int iSpeed;
        public int iStarCount;
        public int bAntennaState;
        public int bOrientationState;
        public int iSatelliteSignal;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GPSSpeedLimit
    {
        public int bEnable;
        public int bStopDetection;
        public int iMaxSpeed;
        public int iMinSpeed;
        public int iSpeedDelay;
        public int iAlarmInterval;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private int[] iReserved;
    }

    /// <summary>
    /// Holds two count/pointer pairs. Each pointer is copied as a raw address, and its count field
    /// is the only size information kept beside it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_IPChannelConfig
    {
        public int bEnable;
        public int iConnectType;
        public int iIPChannelConnectCount;
        public IntPtr pstIPChannelConnectList;
        public int iIPChannelFindCount;
        public IntPtr pstIPChannelFindList;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_IPChannelInfo
    {
        public int bEnable;
        public int iStatus;
        public int iIntervalTime;
        public int iNetProtocol;
        /// <summary>
        /// This union field is embedded inline, so its size is that of StIpChParam's largest
        /// member.
        /// </summary>
        public StIpChParam stIpChParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ImageExposure
    {
        public int iMode;
        public int iShutter;
        public int iGain;
        public int iIris;
        public int iMaxShutter;
        public int iMinShutter;
        public int iMaxGain;
        public int iMinGain;
        public int iMaxIris;
        public int iMinIris;
        public int iAllowReduceFrame;
        public int iAntiFlickerFreq;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MiscHardware
    {
        public int iType;
        /// <summary>
        /// The MiscLight wrapper embeds the light settings together with a large reserved block, so
        /// this field has a fixed size.
        /// </summary>
        public MiscLight miscLight;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MiscLight
    {
        public int iOpenMode;
        public int iPower;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_MotionDetect
    {
        public int bSupport;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public GARNEMEX_ImageRect[] rcROI;
        public int iSensitivity;
        public int iInterval;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_NTPServer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public GARNEMEX_Addr_String[] szAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[] iPort;
        public int iUpdateInterval;
        public int bUpdateImmediately;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] cReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_OnlineControlOne
    {
        public int iTrigger;
        public int iEvent;
        public int iOnlineTime;
        public int iThrough;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_PTZControl
    {
        public int iPTZCommand;
        public int bStop;
        public int iParam1;
        /// <summary>
        /// An IntPtr between ints is 4 bytes in a 32-bit process and 8 bytes in a 64-bit one. The
        /// offsets of iParam3 and the struct's total size therefore depend on process bitness.
        /// </summary>
        public IntPtr iParam2;
        public int iParam3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Power
    {
        public int iTurnOffDelay;
        public int bEnableTimer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stTurnOn;
        public int iBatteryPower;
        public int iBatteryStatus;
        public int bLowPowerAlarm;
        public int iMinPowerAlarm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_RS232
    {
        public int iDataBit;
        public int iStopBit;
        public int iParity;
        public int iBaudRate;
        public int iFlowControl;
    }

    /// <summary>
    /// There is no StructLayout attribute here, so the C# default of sequential layout with default
    /// packing applies. The string field marshals as a pointer to a character string, not as an
    /// inline buffer.
    /// </summary>
    public struct GARNEMEX_PUCFG_RecordStatus
    {
        public int bRecordVideo;
        public int bRecordAudio;
        public int bRecordGPS;
        public int bRecordImage;
        public string pFileNames;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_SerialPort
    {
        public GARNEMEX_PUCFG_RS232 stRS232;
        public int iAddress;
        public int iType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Servers
    {
        public GARNEMEX_PUCFG_RegisterServer stRegisterServer;
        public GARNEMEX_PUCFG_UpdateServer stUpdateServer;
        public GARNEMEX_PUCFG_TimeSource stTimeSource;
        public GARNEMEX_PUCFG_DDNS stDDNS;
        /// <summary>
        /// stRegisterServer and stReserveServer use the same type, so they have the same size and
        /// field layout.
        /// </summary>
        public GARNEMEX_PUCFG_RegisterServer stReserveServer;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_SnapshotParam
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] iImageSize;
        public int iImageSizeIndex;
        public int iQuality;
        public int iSequencePicCount;
        public int iSequenceInterval;
        public int iSequenceDelay;
        public int iMaxSequenceCount;
        public int iOverlay;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Format
    {
        public int iAction;
        public int iPercent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Rule
    {
        public int iNoSpaceRule;
        public int iAlarmSpace;
        public int iReserveDays;
        public int iRecordFileLength;
        public int bRecordGPS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Schedule
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeekSnapshot;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeekRecord;
        public int bRecordAudio;
        public GARNEMEX_WallTime stBegin;
        public GARNEMEX_WallTime stEnd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_TimeSource
    {
        public int iTimeZone;
        public int bDST;
        public GARNEMEX_PUCFG_NTPServer stNTPServer;
        /// <summary>
        /// These two one-byte fields sit unpadded after stNTPServer. Together with the 10 reserved
        /// bytes, they fill 12 bytes.
        /// </summary>
        public byte iNTP;
        public byte iGPS;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        private byte[] cReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoColorCtl
    {
        public GARNEMEX_DayTimeSlice stTime;
        /// <summary>
        /// Each color control is a single byte, so it can only hold values from 0 to 255.
        /// </summary>
        public byte cBrightness;
        public byte cContrast;
        public byte cSaturation;
        public byte cHue;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoOcclusionDetect
    {
        public int bSupport;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_ImageRect[] rcROI;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoShelter
    {
        public int bSupport;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_ImageRect[] rcROI;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_WifiAP
    {
        public int bEnable;
        public int bHideSSID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] szSSID;
        public int iSafeType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        private byte[] szPassWord;
        public int iChannel;
        public int bAutoChannelSelect;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] szIP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] szSubMark;
        public int bDHCP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] szDHCPStartAddr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] szDHCPEndAddr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Rect
    {
        public int top;
        public int left;
        public int bottom;
        public int right;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_RelativeRect
    {
        public float fLeft;
        public float fTop;
        public float fWidth;
        public float fHeight;
    }

    /// <summary>
    /// Unlike the rectangle types, this struct and GARNEMEX_WallDate leave packing at the default.
    /// </summary>
    public struct GARNEMEX_RelativeSize
    {
        public float fWidth;
        public float fHeight;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_SearchInfo
    {
        public int iType;
        /// <summary>
        /// The field name keeps this spelling. Only its position and type matter for marshaling.
        /// </summary>
        public int iPostition;
        public int iCount;
        public int iTotalCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_IMMsg
    {
        /// <summary>
        /// These six string fields are native pointers copied as addresses. The text behind them
        /// must be read separately from unmanaged memory.
        /// </summary>
        public IntPtr szSendDevID;
        public IntPtr szSendUserID;
        public IntPtr szConfID;
        public IntPtr szRecvDevID;
        public IntPtr szRecvUserID;
        public IntPtr szReserved;
        public int iHasBeenRecv;
        public int iCombMsgOrder;
        public GARNEMEX_IM_Msg stMsg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_Response
    {
        public GARNEMEX_SearchInfo stSearchInfo;
        public int iCount;
        /// <summary>
        /// Paired with iCount. This is a raw address, and the records behind it are not marshaled
        /// automatically.
        /// </summary>
        public IntPtr pData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_CmpResult
    {
        /// <summary>
        /// The two single bytes and the two reserve bytes add up to 4 bytes, which places iLevel at
        /// offset 4.
        /// </summary>
        private byte config;
        private byte cansee;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] reserve;
        public int iLevel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        private byte[] channel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VTDUCFG_NetInfo
    {
        public int iTotalUPBandwidth;
        public int iTotalDWBandwidth;
        public int iUsedUPBandwidth;
        public int iUsedDWBandwidth;
        public int iDialogCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VideoFormat
    {
        public int iVideoForamt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_ImageSize[] stImageSize;
        /// <summary>
        /// Eight ints, matching the eight entries of stImageSize in count.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] iFPSMax;
        public int iIndex;
    }

    /// <summary>
    /// With default packing, the sizes are 4 for iYear, 1 for iMonth, 1 for iDay and 2 reserved,
    /// giving 8 bytes. That is already a multiple of the int alignment, so no padding is added.
    /// </summary>
    public struct GARNEMEX_WallDate
    {
        public int iYear;
        public byte iMonth;
        public byte iDay;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] cReserved;
    }

    /// <summary>
    /// Both members start at offset 0 and share the same bytes. Reading the member the native side
    /// did not fill just reinterprets those bytes, and the struct's size is the larger of the two.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ChannelConfigStParam
    {
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_CMOSChannelConfig stCMOSChannelConfig;
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_IPChannelConfig stIPChannelConfig;
    }

    /// <summary>
    /// The reserved block is sized so that the light settings and the padding together fill one
    /// fixed-size area in GARNEMEX_PUCFG_MiscHardware.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MiscLight
    {
        public GARNEMEX_PUCFG_MiscLight stMiscLight;
        /// <summary>
        /// 62 reserved ints make 248 bytes. With the 8-byte light settings of two ints, the block
        /// totals 256 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 62)]
        private int[] iReserved;
    }

    /// <summary>
    /// The only member is at offset 0, so this union's size equals the size of
    /// GARNEMEX_DECCFG_BVDataChanInfo.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct StChannelParam
    {
        [FieldOffset(0)]
        public GARNEMEX_DECCFG_BVDataChanInfo stBVChannelInfo;
    }

    /// <summary>
    /// The only member is at offset 0, so the union is exactly as large as
    /// GARNEMEX_PUCFG_OnvifChannelInfo.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct StIpChParam
    {
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_OnvifChannelInfo stOnvifChannelInfo;
    }
}
