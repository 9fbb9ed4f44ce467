using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SelraRix
{
    // The structs, enums and constants that ManagedLayer.dll takes and gives back, written from
    // their users. Every struct is Pack = 1 with fixed-size strings and arrays, so that
    // stubs/ManagedLayer/ManagedLayer.h declares the same layout byte for byte.

    /// <summary>The time slices of one day of a week schedule.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Max_Time_Slice_Count
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public GARNEMEX_DayTimeSlice[] maxTimeSlice;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Addr_String
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szAddr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_ServerParam
    {
        public int iSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szClientID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserAgent;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szServerAddr;
        public int iServerPort;
        public int iCmdProtoType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
        public int iTimeOut;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUkeyID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUkeyCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_SessionInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szServerName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szServerID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDomain;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szServerVersion;
        public int iApplierID;
        public int iOnlineStatus;
        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long iLoginTime;
        /// <summary>Seconds online.</summary>
        public int iOnlineTime;
        public GARNEMEX_ServerParam ServerParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Command
    {
        public int iSize;
        public int iMethod;
        public int iSubMethod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSourceID;
        public int iSourceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szTargetID;
        public int iTargetIndex;
        public int iTimeOut;
        public IntPtr pUserData;
        public GARNEMEX_CmdMsgContent stMsgContent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public int[] iReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NotifyMsgContent
    {
        public int iSubMethod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSourceID;
        public int iSourceIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szTargetID;
        public int iTargetIndex;
        public GARNEMEX_CmdMsgContent stMsgContent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUOneChannelInfo
    {
        public int iChannelIndex;
        public int iPTZIndex;
        public int iMediaDir;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUChannelInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPUName;
        public int iChannelCount;
        /// <summary>iChannelCount GARNEMEX_PUOneChannelInfo back to back.</summary>
        public IntPtr pChannel;
        public int iOnlineStatus;
        public int iOnlineThrough;
        /// <summary>Degrees times 10^7.</summary>
        public int iLatitude;
        public int iLongitude;
        public int iAVCount;
        public int iVideoInCount;
        public int iAudioInCount;
        public int iAudioOutCount;
        public int iPTZCount;
        public int iSerialPortCount;
        public int iAlertInCount;
        public int iAlertOutCount;
        public int iStorageCount;
        public int iGPSCount;
        public GARNEMEX_ENCFG_Candidate stIPAddr;
        public GARNEMEX_WallTime stBootTime;
        public GARNEMEX_WallTime stOnlineTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_DeviceInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szManufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szProductName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSoftwareVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szHardwareVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szbluetoothAddr;
        public int iPUType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] iLanguage;
        public int iLanguageIndex;
        public int iWIFICount;
        public int iRadioCount;
        public int iChannelCount;
        public int iVideoInCount;
        public int iAudioInCount;
        public int iAudioOutCount;
        public int iPTZCount;
        public int iSerialPortCount;
        public int iAlertInCount;
        public int iAlertOutCount;
        public int iStorageCount;
        public int iGPSCount;
        public int bSupportSMS;
        public int iPresetCount;
        public int iCruiseCount;
        public int iAlarmLinkActionCount;
        public int iLongitude;
        public int iLatitude;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sGroupId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_UserGroup
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sParentId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sAbbreviation;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_Online
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sUserId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szAddr;
        public int iApplierID;
        public int iStatus;
        public GARNEMEX_WallTime OnlineTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_OnlineDialog
    {
        public int iChannelIndex;
        public int iStreamIndex;
        public int iAVStreamDir;
        public int iAVStreamWay;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_OnlinePU
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DialogID;
        public int dialogCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_UCFG_User_OnlineDialog[] ArrayDialog;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_OnlineInfo
    {
        public GARNEMEX_UCFG_User_Online BaseInfo;
        public int PUCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_UCFG_User_OnlinePU[] ArrayPU;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_UserInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sPasswd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sGroupId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sAllocateId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sServerId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sPhone;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string sEmail;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sPosition;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sDescription;
        public int bSetPasswd;
        public AAA_UserPermissions szSysadmin;
        public uint iResource;
        /// <summary>iResource GARNEMEX_UCFG_Resource back to back.</summary>
        public IntPtr pResource;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_UserGroupInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sParentId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sAbbreviation;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sDescription;
        public uint iResource;
        public IntPtr pResource;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_Resource
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sPuID;
        public AAA_PUPermissions szPermissions;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_Kickout
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sTargetId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sDevId;
        public int m_iTargetApplierId;
        public int m_iReason;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSourceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string sAddr;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_ModPasswd
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sPassword;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sNewPassword;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_UCFG_User_Comparison
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUserIdA;
        public int iApplierIDB;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Source
    {
        public int iEventType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iSubDevIdx;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevID;
        public int iValue;
        public int bEnd;
        public GARNEMEX_WallTime stTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szEventDesc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_SourceSaved
    {
        public GARNEMEX_Event_Source stEvent;
        public int iEventIndex;
        public int bProcessed;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szProcesserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szProcesserDesc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_AlertOut
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndex;
        public int bAction;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_AudioOut
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndex;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_Email
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szReceiverAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string sCcAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string sBccAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szTitle;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_EventRecord
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
        public int iIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szNRUID;
        public int iFileLen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_OpenDialog
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iChannelIndex;
        public int iStreamIndex;
        public int iAVStreamDir;
        public int bRecord;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUserID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_PTZ
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndex;
        public int iCommand;
        public int iParam;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_PURecord
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndex;
        public short iPreRecord;
        public short iPostRecord;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_ShowMsg
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szText;
        public int bSoundAlert;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_SMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szCardNum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Event_Action_Snapshot
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndex;
        public int iDuration;
        public int bLocal;
        public int bUpload;
        public int bEmail;
        public int bAttach;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szNRUID;
        public GARNEMEX_Event_Action_Email stEmail;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogTarget
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iIndexMajor;
        public int iIndexMinor;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DialogParam
    {
        public int iSize;
        public IntPtr hSession;
        public int iTargetCount;
        /// <summary>iTargetCount GARNEMEX_DialogTarget back to back.</summary>
        public IntPtr pTarget;
        public int iAVStreamDir;
        public int iAVStreamWay;
        public int bOverTCP;
        public IntPtr OnEvent;
        public IntPtr afterRecv;
        public IntPtr afterDecode;
        public IntPtr afterRender;
        public GARNEMEX_FileTarget stFileTarget;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szCallID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_OpenDialog
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iChannelIndex;
        public int iStreamIndex;
        public int iAVStreamDir;
        public int bRecord;
        public int iType;
        public int iApplierID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szApplyerUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szApplyeeUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szCallID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_DialogEnd
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iApplierID;
        public int iMediaDir;
        public int bOverTCP;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_DialogInfo
    {
        public int iChannelIndex;
        public int iPathWay;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szVTDUID;
        public GARNEMEX_CMSCFG_DialogEnd stRequestor;
        public GARNEMEX_CMSCFG_DialogEnd stTarget;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_CMSCFG_BWList_Item
    {
        public long iBWID;
        public int bBlack;
        public int iObjType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szObjID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_EncryptKey
    {
        public int iSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szAlgoName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szKey;
        public int iKeyLen;
        public IntPtr pKey;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_BaseInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
        public int iMode;
        public int iConfStatus;
        public int iRecordStatus;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRecordNRUID;
        public int iTimeOut;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_Participator_Info
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szAliasName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szAddr;
        public int iApplierID;
        public int iPID;
        public int iAllowedMediaDir;
        public int iStatus;
        public int iVolume;
        public int iPower;
        public int iTag;
        public int bSuccess;
        public int iListCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_Participator_Invite
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        public int iPID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Conf_Participator_Join
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_Msg
    {
        public long iMsgID;
        public GARNEMEX_IM_TYPE msgType;
        public GARNEMEX_WallTime msgSendTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] stMsg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_File
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FilePath;
        public uint iFileSize;
        public uint iDuration;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_IM_AV_Call
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szCallID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szApplyerUserID;
        public byte iState;
        public int iDuration;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_History_IMMsg
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szConfID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szSendUserID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szSendDevID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szRecvUserID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_szRecvDevID;
        public int iHasBeenRecv;
        public int iCombMsgOrder;
        public GARNEMEX_IM_Msg stMsg;

        public string szConfID { get { return BVSDKAdapter.GetUtf8Byte(m_szConfID); } set { BVSDKAdapter.String2Utf8Byte(value, ref m_szConfID, 32); } }
        public string szSendUserID { get { return BVSDKAdapter.GetUtf8Byte(m_szSendUserID); } set { BVSDKAdapter.String2Utf8Byte(value, ref m_szSendUserID, 32); } }
        public string szSendDevID { get { return BVSDKAdapter.GetUtf8Byte(m_szSendDevID); } set { BVSDKAdapter.String2Utf8Byte(value, ref m_szSendDevID, 32); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_Request
    {
        public const int DATA_SIZE = 1024;
        public GARNEMEX_SearchInfo stSearchInfo;
        /// <summary>The filter of the search, copied in as bytes.</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DATA_SIZE)]
        public byte[] pData;

        public static byte[] CreateDataArray()
        {
            return new byte[DATA_SIZE];
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_PUListFilter
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szIDOrName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szGroupID;
        public int iOnlineStatus;
        public int iTimeBegin;
        public int iTimeEnd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_UserFilter
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szGroupId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_UAListFilter
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserIDOrName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDevIDOrName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_UAInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDevName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Search_IMMsgFilter
    {
        public int iOption;
        public long iStartTime;
        public long iEndTime;
        public int iMsgType;
        public int iHasBeenRecv;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szConfID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSendUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szSendDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRecvUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRecvDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string stMsgContent;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FTP_ServerParam
    {
        public int iSize;
        public IntPtr hSession;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iTimeOut;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FTP_RecordFileFilter
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
        public int iChannelIndex;
        public int iFileType;
        public long iTimeBegin;
        public long iTimeEnd;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_FTP_RecordFileInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] m_szFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
        public int iRecordType;
        public long iFileSize;
        public long iTimeBegin;
        public long iTimeEnd;

        public string szFileName { get { return BVSDKAdapter.GetUtf8Byte(m_szFileName); } set { BVSDKAdapter.String2Utf8Byte(value, ref m_szFileName, 256); } }
        public string szFilePath { get { return szFileName; } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_NRUItem
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public int iOnlineStatus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_StorageMedia
    {
        // bytes: NRU_Conf_Nru_Info reads the records of a block it has just allocated
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] m_szName;
        public uint iTotalSpace;
        public uint iFreeSpace;
        public int bInUse;

        public string szName { get { return BVSDKAdapter.GetUtf8Byte(m_szName); } set { BVSDKAdapter.String2Utf8Byte(value, ref m_szName, 64); } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_NRUInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szManufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSoftwareVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szHardwareVersion;
        public int iOnlineStatus;
        public int bAutoSaveAVStream;
        public int bAlwaysSaveAllGPS;
        public int iFileFormat;
        public int iRecordFileLength;
        public int iReserveRecordDays;
        public int iReservePicDays;
        public int iReserveGPSDays;
        public int iMinSpaceLimit;
        public int iNoSpaceRule;
        public int iBandwidthLimit;
        public int iMaxTransferCount;
        public int iMaxDownloadCount;
        public int iStorageMediaCount;
        /// <summary>iStorageMediaCount GARNEMEX_NRUCFG_StorageMedia back to back.</summary>
        public IntPtr pStorageMedia;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_Storage_Channel
    {
        public int iChannelIndex;
        public int bRecordAudio;
        public int iDownFileType;
        public int iNetThrough;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_Storage_PU
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        public int iChannelCount;
        /// <summary>iChannelCount GARNEMEX_NRUCFG_Storage_Channel back to back.</summary>
        public IntPtr pChannel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_Storage_Schedule
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public GARNEMEX_WallTime stBegin;
        public GARNEMEX_WallTime stEnd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Max_Time_Slice_Count[] stWeek;
        public int iPUCount;
        /// <summary>iPUCount GARNEMEX_NRUCFG_Storage_PU back to back.</summary>
        public IntPtr pStoragePU;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_Storage_Schedule_ListItem
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_NRUCFG_ManualRecord
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFTPID;
        public int iChannelIndex;
        public int iMediaDir;
        public int bStart;
        public int iLength;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VTDUCFG_VTDUItem
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public int iOnlineStatus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_VTDUCFG_VTDUInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSoftwareVersion;
        public int iOnlineStatus;
        public int iTCPDataPort;
        public GARNEMEX_ENCFG_Candidate stRegisterServer;
        public GARNEMEX_ENCFG_ICEAgent stICEInfo;
        public GARNEMEX_VTDUCFG_NetInfo stNetInfo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_BaseInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public int iOnlineStatus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DeviceInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szManufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szProductName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSoftwareVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szHardwareVersion;
        public int iPUType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] iLanguage;
        public int iLanguageIndex;
        public int iOnlineThrough;
        public int iBootDuration;
        public int iDecChanCount;
        public int iDispChanCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public GARNEMEX_ImageSize[] stVgaSupportResolution;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public GARNEMEX_ImageSize[] stHdmiSupportResolution;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public GARNEMEX_ImageSize[] stDviSupportResolution;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public GARNEMEX_ImageSize[] stYpbprSupportResolution;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_DisplayStatus
    {
        public int iDispStatus;
        public int iDispFormat;
        public int iVideoFormat;
        public int iWindowMode;
        public int bFullScreenMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] m_iFpsDisp;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DECCFG_BVDataChanInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
        public int iChannelIndex;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertIn
    {
        public int iAlertInType;
        /// <summary>The settings of the alert's type (GARNEMEX_PUCFG_AlertIn_Normal, _Temperature or _Voltage).</summary>
        public IntPtr pAlertData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_AlertOut
    {
        public int iStatus;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szOnName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szOffName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szFlicker;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Person
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public short sGender;
        public short sAge;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_DriverInfo
    {
        public GARNEMEX_PUCFG_Person stPerson;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szCardId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szCertificateID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szIssuingAgency;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_LicencePlate
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szVAO;
        public int iColor;
        public int iCityId;
        public int iType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CarInfo
    {
        public GARNEMEX_PUCFG_LicencePlate stLicencePlate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szVehicleType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szOwner;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szVIN_EngineNo;
        public int iDriverCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] // the car page keeps up to 8 drivers
        public GARNEMEX_PUCFG_DriverInfo[] stDriver;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_CMOSChannelInfo
    {
        public int iCMOSIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string stName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Preset
    {
        public int iIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPreset;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Cruise
    {
        public int iIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public GARNEMEX_PUCFG_CruisePoint[] stPoints;

        /// <summary>An empty route with room for its 32 points.</summary>
        public void init() { szName = ""; stPoints = new GARNEMEX_PUCFG_CruisePoint[32]; }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_PTZAttr
    {
        public int iAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] iPTZProtocolAll;
        public int iPTZProtocolIndex;
        public GARNEMEX_PUCFG_RS232 stRS232;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public GARNEMEX_PUCFG_Preset[] szPreset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public GARNEMEX_PUCFG_Cruise[] stCruise;
        public int iActiveCruiseID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_DDNS
    {
        public int bDDNS;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDDNSProvider;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szDDNSAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDDNSUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDDNSPassword;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szDynamicName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_RegisterServer
    {
        public int iProto;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szAddr;
        public int iPort;
        public int iKeepAliveTimeout;
        public EnumStreamPathWay enumStreamPathWay;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_UpdateServer
    {
        public int iProto;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szAddr;
        public int iPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_UpdateStatus
    {
        public int iDownloadPercent;
        public int iSpeed;
        public GARNEMEX_WallTime stUpdateFinishTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Upgrade
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFTPID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szFilePath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szFileName;
        public int bPromptly;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_EncoderChannel
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public byte iVideoInIndex;
        public byte iAudioInIndex;
        public byte iAudioOutIndex;
        public byte iPTZIndex;
        public int iCount;
        /// <summary>iCount GARNEMEX_PUCFG_EncoderStreamParam back to back.</summary>
        public IntPtr pParams;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Ethernet
    {
        public int bDHCP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szNetMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szGateway;
        public int bAutoDNS;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDNS1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDNS2;
        public int bPPPoE;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPPPoEUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPPPoEPassword;
        public int ethernetStatus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_WifiGeneral
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSSID;
        public int iSecurityType;
        public int iCryptType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szWEPKey1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szWEPKey2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szWEPKey3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szWEPKey4;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szWPAKey;
        public int bDHCP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szNetMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szGateway;
        public int bAutoDNS;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDNS1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDNS2;
        public int bPPPoE;
        public int wifiStatus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Wifi
    {
        public int bEnable;
        public GARNEMEX_PUCFG_WifiGeneral stGeneral;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_RadioNetwork
    {
        public int bEnable;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] iTypeAll;
        public int iTypeIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szModuleName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szAPN;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szAccessNum;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPassword;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szCardNum;
        public int bOnline;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] iSignalLevel;
        public int iOnlineTime;
        public int iMonthDay;
        public int iTrafficUpload;
        public int iTrafficDownload;
        public int iSpeedUpload;
        public int iSpeedDownload;
        public int iTrafficDay;
        public int iTrafficMonth;
        public int iTrafficYear;
        public int iTrafficLasTime;
        public int bRebootAfterDialingFatalErr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string StLastTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GPSParam
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public byte bEnable;
        public int iSupportSatelliteSignal;
        public int iSetupSatelliteSignal;
        public int iReportInterval;
        public int iReportDistance;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GroupItem
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szParentID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GroupPU
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPUID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_GroupInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szParentID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szDescription;
        public int iPUCount;
        /// <summary>iPUCount GARNEMEX_PUCFG_GroupPU back to back.</summary>
        public IntPtr pPU;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ManualRecord
    {
        public int bStart;
        public int iFileType;
        public int iLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FileName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Snapshot
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFTPID;
        public int bStart;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Picture
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFTPID;
        public int iChannelIndex;
        public GARNEMEX_WallTime stBeginTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_Storage_Media
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szMediaName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFSName;
        public int iStorageMediaType;
        public int bFormated;
        public int iTotalSpace;
        public int iFreeSpace;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_ZFYInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szDevModel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szSerial;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szIMEI_MEID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUserNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szUnitName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUnitNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPostName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szUserDescribe;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szCurrentConference;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDefaultConference;
        public BVSDKAdapter.GARNEMEX_POLICETYPE policeType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_VideoIn
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public GARNEMEX_VideoFormat[] stVideoFormat;
        public int iVideoFormatIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public GARNEMEX_PUCFG_VideoColorCtl[] stVCC;
        public byte cOSDTime;
        public byte cOSDTimeSplitChar;
        public byte iOSDTimeFontSize;
        public byte iOSDNameFontSize;
        public byte iOSDTitleFontSize;
        public byte iOSDGPSFontSize;
        public GARNEMEX_ImagePos stOSDTimePos;
        public GARNEMEX_ImagePos stOSDNamePos;
        public GARNEMEX_ImagePos stOSDTitlePos;
        public GARNEMEX_ImagePos stOSDGPSPos;
        public GARNEMEX_ImagePos stOSDIconPos;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szOSDTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szOSDIcon;
        public GARNEMEX_PUCFG_ChannelDevConnectCfg stChannelDevConnectCfg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_OnlineControl
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_DayTimeSlice_OneDay
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public GARNEMEX_DayTimeSlice[] stOneDay;

            public static explicit operator Max_Time_Slice_Count(GARNEMEX_DayTimeSlice_OneDay day)
            {
                return new Max_Time_Slice_Count { maxTimeSlice = day.stOneDay };
            }

            public static explicit operator GARNEMEX_DayTimeSlice_OneDay(Max_Time_Slice_Count day)
            {
                return new GARNEMEX_DayTimeSlice_OneDay { stOneDay = day.maxTimeSlice };
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_OnlineControl_OneDay
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public GARNEMEX_PUCFG_OnlineControlOne[] stOneDay;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_OnlineControl_SMS
        {
            /// <summary>Up to 16 phone numbers the wake-up messages may come from.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public GARNEMEX_CardNum[] szCardNum;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szContent;
            public int bReply;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_CardNum
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szCardNum_One;
        }

        public int bPowerOnOnline;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public GARNEMEX_DayTimeSlice_OneDay[] stWeek;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public GARNEMEX_OnlineControl_OneDay[] stRCO;
        public GARNEMEX_OnlineControl_SMS stRESMS;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Path_Coord
    {
        /// <summary>Degrees times 10^7.</summary>
        public int iLatitude;
        public int iLongitude;

        public GARNEMEX_Path_Coord(double lat, double lng)
        {
            iLatitude = (int)(lat * BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT);
            iLongitude = (int)(lng * BVSDKAdapter.GARNEMEX_LAT_LNG_UNIT);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct GARNEMEX_Route_Path
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        public int iRouteType;
        public int iWidth;
        public int iCoordSize;
        /// <summary>iCoordSize GARNEMEX_Path_Coord back to back.</summary>
        public IntPtr pCoord;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct GARNEMEX_Route_Plan
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szTargetID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szRoutePathID;
        public int bEnable;
        public int iActionType;
        public GARNEMEX_WallTime stBeginTime;
        public GARNEMEX_WallTime stEndTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct GARNEMEX_Region_Info
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GARNEMEX_DayTimeSlice_OneDay
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public GARNEMEX_DayTimeSlice[] stOneDay;
        }

        public GARNEMEX_Region_Base stBase;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public GARNEMEX_DayTimeSlice_OneDay[] stWeek;
        /// <summary>iPathCount paths, each a GARNEMEX_Path_Base, its coordinate count and its coordinates.</summary>
        public int iPathCount;
        public IntPtr pPath;

        private static readonly Dictionary<string, List<GARNEMEX_Path_Info>> paths = new Dictionary<string, List<GARNEMEX_Path_Info>>();

        /// <summary>The region's paths, as the last Copy() of this region read them.</summary>
        public List<GARNEMEX_Path_Info> PathInfoList
        {
            get
            {
                lock (paths)
                {
                    List<GARNEMEX_Path_Info> list;
                    return paths.TryGetValue(stBase.szID ?? "", out list) ? list : new List<GARNEMEX_Path_Info>();
                }
            }
        }

        /// <summary>Reads the paths out of the native reply while it is still valid; returns the region.</summary>
        public GARNEMEX_Region_Info Copy()
        {
            if (pPath == IntPtr.Zero)
            {
                return this;
            }
            List<GARNEMEX_Path_Info> list = new List<GARNEMEX_Path_Info>();
            IntPtr p = pPath;
            for (int i = 0; i < iPathCount && p != IntPtr.Zero; i++)
            {
                GARNEMEX_Path_Info path = new GARNEMEX_Path_Info();
                path.szBase = (GARNEMEX_Path_Base)Marshal.PtrToStructure(p, typeof(GARNEMEX_Path_Base));
                p = IntPtr.Add(p, Marshal.SizeOf(typeof(GARNEMEX_Path_Base)));
                int count = Marshal.ReadInt32(p);
                IntPtr coords = Marshal.ReadIntPtr(p, 4);
                for (int j = 0; j < count; j++)
                {
                    path.CoordPointList.Add((GARNEMEX_Path_Coord)Marshal.PtrToStructure(IntPtr.Add(coords, j * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord))), typeof(GARNEMEX_Path_Coord)));
                }
                p = IntPtr.Add(p, 4 + IntPtr.Size);
                list.Add(path);
            }
            lock (paths)
            {
                paths[stBase.szID ?? ""] = list;
            }
            GARNEMEX_Region_Info copy = this;
            copy.pPath = IntPtr.Zero;
            return copy;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct GARNEMEX_Path_Base
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szPathName;
        public int bEnable;
        public int iActionType;
        public int iWidth;
        public int iMaxSpeed;
        public int iMinSpeed;
        public int iBufferTime;
    }

    /// <summary>A path of a region with its coordinates (managed; see GARNEMEX_Region_Info.Copy).</summary>
    public partial class GARNEMEX_Path_Info
    {
        public GARNEMEX_Path_Base szBase;
        public List<GARNEMEX_Path_Coord> CoordPointList = new List<GARNEMEX_Path_Coord>();
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_PUCFG_OnvifChannelInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string iPDevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string iPDevName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string iPConfigName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Addr;
        public int iPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string userName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string password;
        public int iNetProtocol;
        public int iTransportProtocol;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iTransportProtocolList;
        public int iRemoteChannelIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public int[] iRemoteChannelList;
        public int iTransStreamModeForLocalMainStream;
        public int iTransStreamModeForLocalSubStream;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iTransStreamModeList;
    }

    /// <summary>The rule part of a link action (GARNEMEX_Event_LinkAction_Base).</summary>
    public struct EventRule
    {
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_File_GlobalParam
    {
        public int iBandwidthLimit;
    }

    public enum GARNEMEX_RESULT
    {
        GARNEMEX_RESULT_S_OK = 0,
    }

    public static class GARNEMEX_Result
    {
        public const int GARNEMEX_RESULT_OK = 0;
        public const int GARNEMEX_RESULT_UNKNOW = -2;
        public const int BVC_E_UNKOWNERROR = unchecked((int)0xFFFF0000);
    }

    /// <summary>Command types of the requests these results close (NetCommand.commandType).</summary>
    public static class GARNEMEX_Method
    {
        public const int GARNEMEX_METHOD_REGION_QUERY = BVSDKAdapter.GARNEMEX_SUBMETHOD.REGION_GET;
        public const int GARNEMEX_METHOD_EVENT_LINKACTION_GET = BVSDKAdapter.GARNEMEX_SUBMETHOD.LINKACTION_LIST; // a device's list (PuConf_LinkAction's request, 5888)
    }

    /// <summary>GARNEMEX_Event_Action.iAction: the kind of a linked action.</summary>
    public static class GARNEMEX_LinkAction
    {
        public const int GARNEMEX_EVENT_ACTION_PUMANUALREC = 1;
        public const int GARNEMEX_EVENT_ACTION_ALARMOUTPUT = 2;
        public const int GARNEMEX_EVENT_ACTION_SNAPSHOT = 3;
        public const int GARNEMEX_EVENT_ACTION_PTZSTART = 4;
        public const int GARNEMEX_EVENT_ACTION_VOICEPLAY = 5;
        public const int GARNEMEX_EVENT_ACTION_SMS = 6;
        public const int GARNEMEX_EVENT_ACTION_EMAIL = 7;
        public const int GARNEMEX_EVENT_ACTION_WINTEXT = 8;
        public const int GARNEMEX_EVENT_ACTION_EVENTRECORD = 9;
        public const int GARNEMEX_EVENT_ACTION_OPENDIALOG = 20480; // the value the notice handler and the batch pane read
    }

    public enum GARNEMEX_Event_ActionType
    {
        GARNEMEX_EVENT_ACTION_PU_RECORD = 1,
        GARNEMEX_EVENT_ACTION_ALARM_OUT,
        GARNEMEX_EVENT_ACTION_SNAPSHOT,
        GARNEMEX_EVENT_ACTION_CTRL_PTZ,
        GARNEMEX_EVENT_ACTION_SEND_AUDEO,
        GARNEMEX_EVENT_ACTION_SEND_SMS,
        GARNEMEX_EVENT_ACTION_SEND_EMAIL,
        GARNEMEX_EVENT_ACTION_SHOW_MSG,
        GARNEMEX_EVENT_ACTION_CU_RECORD,
        GARNEMEX_EVENT_ACTION_OPEN_DLG = GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_OPENDIALOG,
    }

    /// <summary>The user and group commands of a control result, numbered as GARNEMEX_SUBMETHOD.</summary>
    public enum GARNEMEX_UserConfigMethod
    {
        GCFG_METHOD_FIND_GROUPINFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_GROUPINFO,
        QCFG_METHOD_GET_TIME_TRAFFIC = 0x00001007,
        GCFG_METHOD_ADD_ONE_GROUPINFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_ADDGROUP,
        GCFG_METHOD_MOD_ONE_GROUPINFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_MODGROUP,
        GCFG_METHOD_DEL_ONE_GROUP = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_DELGROUP,
        UCFG_METHOD_ADD_ONE_USERINFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_ADDUSER,
        UCFG_METHOD_MOD_ONE_USERINFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_MODUSER,
        UCFG_METHOD_DEL_ONE_USER = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_DELUSER,
        UCFG_METHOD_USER_MOD_PASSWD = BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_MODPASSWD,
    }

    public enum GARNEMEX_QueryControlMethod
    {
        // OnControlResult's first two cases: the records a radio-network set carried (its case in
        // procControlResult reads that count) and the messages an instant-message send carried
        CTRL_METHOD_QUERY_INFO = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_RADIONETWORK,
        CTRL_METHOD_QUERY_STATE = 0x00003002,
        CTRL_METHOD_REFRESH_DIALOG_RESULT = BVSDKAdapter.GARNEMEX_SUBMETHOD.IM_MSG,
        CTRL_METHOD_LOGIN_INFO = 0x00003004,
        CTRL_METHOD_GET_DEFAULT_STRATEGY = 0x00003005,
    }

    public enum GARNEMEX_SvrMethod
    {
        GARNEMEX_SUBMETHOD_PUCFG_OPENDIALOG = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_OPENDIALOG,
        GARNEMEX_SUBMETHOD_CMSCFG_BW_LIST_GET = BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_BWLIST_ADD, // the list an add answers with, for PU_SET_BWLIST's case
    }

    public enum GARNEMEX_ConferenceMethod
    {
        CONF_METHOD_GET_UPDATE = 0x00011203,
    }

    public enum GARNEMEX_SXFileEx
    {
        GARNEMEX_SXFILEEX_SEARCH = 0x00001801,
    }

    /// <summary>PTZ commands whose control result changes the presets or cruises (values of GARNEMEX_PTZ.COMMAND).</summary>
    public enum GARNEMEX_PU_PTZ_CommandType
    {
        GARNEMEX_PU_PTZ_PRE_ADD = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.PRESET_SET,
        GARNEMEX_PU_PTZ_PRE_RENAME = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.PRESET_SETNAME,
        GARNEMEX_PU_PTZ_PRE_DEL = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.PRESET_DEL,
        GARNEMEX_PU_PTZ_CRU_SET = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_SET,
        GARNEMEX_PU_PTZ_CRU_DEL = BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_DEL,
    }

    public enum GARNEMEX_OnDialogEventCode
    {
        GARNEMEX_DIALOG_OPENED = 1,
        GARNEMEX_DIALOG_UPDATED = 2,
        GARNEMEX_DIALOG_CLOSED = 3,
        GARNEMEX_DIALOG_OPENED_V2 = 4,
    }

    /// <summary>A dialog's storage events (the local recording): the file named, for the caller to place
    /// it, then opened and closed, as CuDialog and DialogNode handle them (4, 5, 6).</summary>
    public enum GARNEMEX_OnStorageEventCode
    {
        GARNEMEX_STORAGE_FILESTART = 4,
    }

    public enum GARNEMEX_SearchType
    {
        GARNEMEX_SEARCH_LIST = 0,
        // the log searches, numbered as BVSDKAdapter.GARNEMEX_SEARCH_TYPE (LOG_CU_LOGIN ... LOG_DIALOG)
        GARNEMEX_Search_CU_Login_Log = 2,
        GARNEMEX_Search_PU_Login_Log = 3,
        GARNEMEX_Search_Operate_Log = 4,
        GARNEMEX_Search_CU_PU_Video_Log = 5,
    }

    public enum GARNEMEX_AV_DIR
    {
        GARNEMEX_AV_DIR_NULL = 0,
        GARNEMEX_AV_DIR_VIDEO_RECV = 0x01,
        GARNEMEX_AV_DIR_VIDEO_SEND = 0x02,
        GARNEMEX_AV_DIR_AUDIO_RECV = 0x04,
        GARNEMEX_AV_DIR_AUDIO_SND = 0x08,
        GARNEMEX_AV_DIR_DATA_RECV = 0x10,
    }

    public enum GARNEMEX_CONF_MODE_DEFINE
    {
        GARNEMEX_CONF_MODE_GENERALCALL = 2,
    }

    public enum GARNEMEX_CONF_TYPE
    {
        // the numbers of the conference lists the monitor asks for (FormSwitchConf.EnumGetConfList, Conf.ConfType)
        GARNEMEX_CONF_TYPE_MANAGEABLE_CONF = 3,
        GARNEMEX_CONF_TYPE_RESTOREABLE_CONF = 1,
    }

    public enum GARNEMEX_Conf_Type_ModeFlags
    {
        GARNEMEX_CONF_TYPE_MODE_FLAG_AVC = 0x80,
    }

    public enum GARNEMEX_DAY_TIME_SLICE
    {
        BEGIN,
        END,
    }

    /// <summary>Link action kinds (GARNEMEX_EVTYPE_*) and event source codes, which callers compare with ints.</summary>
    public static class GARNEMEX_Event_Type
    {
        public const int GARNEMEX_EVTYPE_ALL = 0;
        public const int GARNEMEX_EVTYPE_PU = 1;
        public const int GARNEMEX_EVENT_TYPE_VIDEO_LOST = BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOLOST, GARNEMEX_EVENT_TYPE_MOTION_DETECTION = BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOMD;
        public const int GARNEMEX_EVENT_TYPE_VIDEO_BLIND = BVSDKAdapter.GARNEMEX_EVENT_TYPE.VIDEOOCCLUSION, GARNEMEX_EVENT_TYPE_ALERT_IN = BVSDKAdapter.GARNEMEX_EVENT_TYPE.ALERTIN;
        public const int GARNEMEX_EVENT_TYPE_ALERT_LOW_TEMPERATURE = 0x1007, GARNEMEX_EVENT_TYPE_ALERT_HIGH_TEMPERATURE = 0x1008, GARNEMEX_EVENT_TYPE_ALERT_LOW_VELOCITY = 0x1009;
        public const int GARNEMEX_EVENT_TYPE_ALERT_HIGH_VELOCITY = 0x100A, GARNEMEX_EVENT_TYPE_ALERT_IN_AREA = 0x100B, GARNEMEX_EVENT_TYPE_ALERT_OUT_AREA = 0x100C;
        public const int GARNEMEX_EVENT_TYPE_ALERT_LOW_VOLTAGE = 0x100D, GARNEMEX_EVENT_TYPE_ALERT_HIGH_VOLTAGE = 0x100E;
        // The monitor's event codes: device events (online 0x1005 and offline 0x1006 among them), user login and logout, a dialog the server could not dispatch.
        public const int GARNEMEX_EVENT_CONTENT_MIN = 0x1000, GARNEMEX_EVENT_CONTENT_MAX = 0x1FFF, GARNEMEX_EVENT_CONTENT_STATUS_ONLINE = 0x1005, GARNEMEX_EVENT_CONTENT_STATUS_OFFLINE = 0x1006;
        public const int GARNEMEX_EVENT_COMMON_LOGIN = 0x5000, GARNEMEX_EVENT_COMMON_LOGOUT = 0x5001, GARNEMEX_EVENT_DEVICE_DISPATCH_FAILED = 0x1100;
        public const int Garnemex_EventType_SC_FLushState = GARNEMEX_EVENT_COMMON_LOGIN;  // a user's login state, as P2PTalk reads it
    }

    public enum GARNEMEX_IM_CTRL_TYPE
    {
        GARNEMEX_IM_CTRL_TYPE_UPDATE = 1,
    }

    public enum GARNEMEX_INTFILE_TYPE
    {
        GARNEMEX_INTFILE_TYPE_CONF_MSG = 1,
    }

    public enum GARNEMEX_SEARCH
    {
        GARNEMEX_SEARCH_FILE_INFO = 1,
        GARNEMEX_SEARCH_MSG_IM = GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_IMMSG,
    }

    // SDK values only the monitor's chat, conference and call files compare with
    public enum GARNEMEX_MEDIA_DIRECTION
    {
        GARNEMEX_MEDIA_FORWARD_RECV = GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_AUDIO_RECV,
    }

    /// <summary>iAllowedMediaDir of a conference member: speaking and listening (Conference.User.Speak/Listen).</summary>
    public enum GARNEMEX_StreamDirection
    {
        GARNEMEX_SDIR_SEND = 0x04,
        GARNEMEX_SDIR_RECV = 0x08,
    }

    public enum GARNEMEX_AV_StartMode
    {
        GARNEMEX_AV_StartMode_VOICE = 0,
    }

    public enum MMCU_ERROR
    {
        GARNEMEX_ERR_USER_OFFLINE = spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_UNAVAILABLE,
        GARNEMEX_ERR_VOICE_TIMEOUT = spPlugInterrelate_Cmd.ResultValue.GARNEMEX_RESULT_E_TIMEOUT,
    }

    public enum OnlineState
    {
        OL_UNKNOWN = spPlugInterrelate_Cmd.GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_OFFLINE,
        OL_ONLINE = spPlugInterrelate_Cmd.GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_ONLINE,
    }

    /// <summary>Conference member notifications of a general call.</summary>
    public enum BV5208Protocol
    {
        GARNEMEX_SUBMETHOD_CONF_TERMINAL_LOGOUT = 140809,
        GARNEMEX_SUBMETHOD_CONF_SPEAK_REQUEST = 140811,
        GARNEMEX_SUBMETHOD_CONF_SPEAK_RELEASE = 140812,
    }

    /// <summary>The search for the recordings of a voice call: a file search.</summary>
    public enum GARNEMEX_Search_Type
    {
        GARNEMEX_SEARCH_AVFILE = GARNEMEX_SEARCH.GARNEMEX_SEARCH_FILE_INFO,
    }

    /// <summary>The IM message search: its type, filter option bits and flags.</summary>
    public enum BV_SearchInfo_Type
    {
        SSIT_IM_MSG = GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_IMMSG,
    }

    public enum BV_IMMsgFilterOption
    {
        FO_ANY_MSG = 0,
        FP_SEND_TO_RECV = 0x02,
        FP_MOUTAL_SEND_AND_RECV = 0x04,
        FO_SINGLE_MSG = 0x10,
        FO_CONF_MSG = 0x20,
    }

    public enum GARNEMEX_SEARCH_FLAG
    {
        GARNEMEX_SEARCH_FLAG_MSG_IM = BV_IMMsgFilterOption.FO_CONF_MSG,
    }

    public enum GARNEMEX_IM_HASBEENRECEIVE_FLAG
    {
        GARNEMEX_HASBEENRECEIVE_FLAG_IGNORE = -1,
    }

    /// <summary>iCombMsgOrder of a stored message: 0 alone, 1, 2, ... the parts of a combined one.</summary>
    public enum IM_HISTORYORDER
    {
        HISTORYORDER_NONE = 0,
        HISTORYORDER_FIRST = 1,
    }

    public enum IMCombineIndex
    {
        COMB_ONE = IM_HISTORYORDER.HISTORYORDER_NONE,
        COMB_BEGIN = IM_HISTORYORDER.HISTORYORDER_FIRST,
    }

    public enum BV_IMCombMsgOrder
    {
        CMO_MANY_BUT_FIRST = IM_HISTORYORDER.HISTORYORDER_FIRST,
        CMO_MANY_BUT_MIDDLE = IM_HISTORYORDER.HISTORYORDER_NONE, // with CMO_MANY_BUT_FIRST, where a message starts (alone, or the first of its parts), as the chat history reads it
    }

    public enum RECORDING_RESULT
    {
        RECORDING_FAIL = -1,
        RECORDING_SUCCESS = 0,
    }

    /// <summary>Login events of a file service session.</summary>
    public enum FtpEvent
    {
        FTP_LOGIN = spPlugInterrelate_Cmd.SessionEvent.GARNEMEX_EVENT_SESSION_OPEN,
        FTP_LOGOUT = spPlugInterrelate_Cmd.SessionEvent.GARNEMEX_EVENT_SESSION_CLOSE,
    }
}
