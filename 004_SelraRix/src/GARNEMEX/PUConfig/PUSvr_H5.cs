/*
 * Defines six protobuf messages covering location data (wireless and cell entries), user groups,
 * users, user operations and device description strings, each mapped by protobuf-net from
 * attributes on its properties. Every class uses the same pattern: private fields with initial
 * values, one property per field with a tag and DataFormat, and an explicit IExtensible
 * implementation that keeps unrecognized tags. Position embeds WifiMac and BaseStation values and
 * UserInfo embeds WallTime, so encoding those members also depends on those types' own contracts.
 * Only tag numbers identify values on the wire. Renaming a property leaves encoded data readable,
 * but changing a tag does not.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;

/// <Keywords>
/// C#,protobuf,class
/// </KeyWords>
/// <Description>
/// 根据protobuf生成器自动生成
/// </Description>

namespace GARNEMEX.PUConfig
{
    /// <summary>
    /// One wireless entry: two strings under tags 1 and 2 and a signed int under tag 3. Position
    /// uses it both for a single connected entry and for a list of nearby ones.
    /// </summary>
    [ProtoContract(Name="WifiMac")]
    [Serializable]
    public class WifiMac : IExtensible
    {
        /// <summary>
        /// TwosComplement writes a plain varint, not zigzag. A negative value such as -60 is
        /// sign-extended and takes ten bytes on the wire, while 0 matches DefaultValue(0) and is
        /// left out.
        /// </summary>
        private int _iSignal;
        private IExtension extensionObject;
        /// <summary>
        /// Assigning null is allowed. protobuf-net skips a null string when writing, so after a
        /// round trip the member comes back as this empty initial value.
        /// </summary>
        private string _szSSID = "";
        private string _szMAC = "";
        
        public WifiMac()
        {
        }
        
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="szSSID", DataFormat = DataFormat.Default)]
        public string szSSID
        {
            get { return this._szSSID; }
            set { this._szSSID = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szMAC", DataFormat = DataFormat.Default)]
        public string szMAC
        {
            get { return this._szMAC; }
            set { this._szMAC = value; }
        }
        
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name="iSignal", DataFormat = DataFormat.TwosComplement)]
        public int iSignal
        {
            get { return this._iSignal; }
            set { this._iSignal = value; }
        }
        
        /// <summary>
        /// Explicit implementation, so the unknown-field store is reached only through IExtensible,
        /// never as a public member of the class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// One location report: five strings under tags 2 to 6, three uints under tags 1, 7 and 8, a
    /// single connected entry for each of two kinds (tags 9 and 11), and a list of nearby entries
    /// for each kind (tags 10 and 12).
    /// </summary>
    [ProtoContract(Name="Position")]
    [Serializable]
    public class Position : IExtensible
    {
        private uint _iAccessType;
        private uint _iRadioNetworkType;
        /// <summary>
        /// Kept as a full uint, so values other than 0 and 1 pass through unchanged. Only 0 is
        /// dropped when writing.
        /// </summary>
        private uint _bCDMA;
        /// <summary>
        /// Single embedded items. Null means none was set or decoded, and null is not written.
        /// </summary>
        private BaseStation _stConnectBts = null;
        /// <summary>
        /// The list fields are readonly and their properties have no setters. protobuf-net fills
        /// them by adding to the list created here, so decoding into an instance whose list already
        /// has items appends to those items instead of replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<BaseStation> _stNearBts = new System.Collections.Generic.List<BaseStation>();
        private WifiMac _stConnectWifi = null;
        private readonly System.Collections.Generic.List<WifiMac> _stNearWifi = new System.Collections.Generic.List<WifiMac>();
        private IExtension extensionObject;
        /// <summary>
        /// Empty initial values mean that a report missing any of tags 2 to 6 decodes with empty
        /// strings in those members.
        /// </summary>
        private string _szIMEI_MEID = "";
        private string _szspflxIP = "";
        private string _szNetServerIP = "";
        private string _szPhoneNum = "";
        private string _szIMSI = "";
        
        public Position()
        {
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(1, IsRequired = false, Name="iAccessType", DataFormat = DataFormat.TwosComplement)]
        public uint iAccessType
        {
            get { return this._iAccessType; }
            set { this._iAccessType = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szIMEI_MEID", DataFormat = DataFormat.Default)]
        public string szIMEI_MEID
        {
            get { return this._szIMEI_MEID; }
            set { this._szIMEI_MEID = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name="szspflxIP", DataFormat = DataFormat.Default)]
        public string szspflxIP
        {
            get { return this._szspflxIP; }
            set { this._szspflxIP = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name="szNetServerIP", DataFormat = DataFormat.Default)]
        public string szNetServerIP
        {
            get { return this._szNetServerIP; }
            set { this._szNetServerIP = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name="szPhoneNum", DataFormat = DataFormat.Default)]
        public string szPhoneNum
        {
            get { return this._szPhoneNum; }
            set { this._szPhoneNum = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name="szIMSI", DataFormat = DataFormat.Default)]
        public string szIMSI
        {
            get { return this._szIMSI; }
            set { this._szIMSI = value; }
        }
        
        /// <summary>
        /// Tag 7 is declared after the strings. Its meaning on the wire depends only on the number
        /// 7, not on where the member sits in the class.
        /// </summary>
        [DefaultValue(((uint)(0)))]
        [ProtoMember(7, IsRequired = false, Name="iRadioNetworkType", DataFormat = DataFormat.TwosComplement)]
        public uint iRadioNetworkType
        {
            get { return this._iRadioNetworkType; }
            set { this._iRadioNetworkType = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(8, IsRequired = false, Name="bCDMA", DataFormat = DataFormat.TwosComplement)]
        public uint bCDMA
        {
            get { return this._bCDMA; }
            set { this._bCDMA = value; }
        }
        
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name="stConnectBts", DataFormat = DataFormat.Default)]
        public BaseStation stConnectBts
        {
            get { return this._stConnectBts; }
            set { this._stConnectBts = value; }
        }
        
        /// <summary>
        /// No DefaultValue or IsRequired here. Each element is written as its own tag 10 entry, an
        /// empty list writes nothing, and a decoded message with no tag 10 leaves the list empty,
        /// not null.
        /// </summary>
        [ProtoMember(10, Name="stNearBts", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<BaseStation> stNearBts
        {
            get { return this._stNearBts; }
        }
        
        [DefaultValue(null)]
        [ProtoMember(11, IsRequired = false, Name="stConnectWifi", DataFormat = DataFormat.Default)]
        public WifiMac stConnectWifi
        {
            get { return this._stConnectWifi; }
            set { this._stConnectWifi = value; }
        }
        
        /// <summary>
        /// Same pattern as stNearBts under tag 12. Because the list cannot be replaced, callers
        /// change its contents through Add, Remove or Clear on the returned instance.
        /// </summary>
        [ProtoMember(12, Name="stNearWifi", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<WifiMac> stNearWifi
        {
            get { return this._stNearWifi; }
        }
        
        /// <summary>
        /// The unknown-field store is created lazily. An instance that never meets an unknown tag
        /// and is never asked with createIfMissing true keeps it null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
 
    /// <summary>
    /// Four string members under tags 1 to 4 and nothing else. Nothing here links szParentId to
    /// another group's szId, so any such rule is up to callers.
    /// </summary>
    [ProtoContract(Name="UserGroupInfo")]
    [Serializable]
    public class UserGroupInfo : IExtensible
    {
        private IExtension extensionObject;
        private string _szId = "";
        private string _szParentId = "";
        private string _szName = "";
        private string _szDescription = "";
        
        public UserGroupInfo()
        {
        }
        
        /// <summary>
        /// Empty strings are not written, so an instance with no values set encodes to zero bytes.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="szId", DataFormat = DataFormat.Default)]
        public string szId
        {
            get { return this._szId; }
            set { this._szId = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szParentId", DataFormat = DataFormat.Default)]
        public string szParentId
        {
            get { return this._szParentId; }
            set { this._szParentId = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name="szName", DataFormat = DataFormat.Default)]
        public string szName
        {
            get { return this._szName; }
            set { this._szName = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name="szDescription", DataFormat = DataFormat.Default)]
        public string szDescription
        {
            get { return this._szDescription; }
            set { this._szDescription = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
  
    /// <summary>
    /// One user record: eleven strings, a uint under tag 10 and a WallTime under tag 12. Tags 10 to
    /// 13 are declared out of numeric order.
    /// </summary>
    [ProtoContract(Name="UserInfo")]
    [Serializable]
    public class UserInfo : IExtensible
    {
        /// <summary>
        /// A 0 here is not written, and that looks the same as an absent tag 10 after decoding.
        /// </summary>
        private uint _iOnlineStatus;
        /// <summary>
        /// Null until assigned. A null time is not written, so receivers see a missing tag 12 and
        /// get null, not a zero time.
        /// </summary>
        private WallTime _stCreateTime = null;
        private IExtension extensionObject;
        private string _szId = "";
        private string _szGroupId = "";
        private string _szName = "";
        private string _szIDCard = "";
        private string _szPosition = "";
        private string _szPhone = "";
        private string _szEmail = "";
        private string _szDescription = "";
        private string _szPUId = "";
        private string _szReason = "";
        private string _szCreateUserId = "";
        
        public UserInfo()
        {
        }
        
        /// <summary>
        /// Each string member starts empty, so an absent tag decodes to an empty string, never to
        /// null.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="szId", DataFormat = DataFormat.Default)]
        public string szId
        {
            get { return this._szId; }
            set { this._szId = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szGroupId", DataFormat = DataFormat.Default)]
        public string szGroupId
        {
            get { return this._szGroupId; }
            set { this._szGroupId = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name="szName", DataFormat = DataFormat.Default)]
        public string szName
        {
            get { return this._szName; }
            set { this._szName = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name="szIDCard", DataFormat = DataFormat.Default)]
        public string szIDCard
        {
            get { return this._szIDCard; }
            set { this._szIDCard = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name="szPosition", DataFormat = DataFormat.Default)]
        public string szPosition
        {
            get { return this._szPosition; }
            set { this._szPosition = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name="szPhone", DataFormat = DataFormat.Default)]
        public string szPhone
        {
            get { return this._szPhone; }
            set { this._szPhone = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name="szEmail", DataFormat = DataFormat.Default)]
        public string szEmail
        {
            get { return this._szEmail; }
            set { this._szEmail = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name="szDescription", DataFormat = DataFormat.Default)]
        public string szDescription
        {
            get { return this._szDescription; }
            set { this._szDescription = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(9, IsRequired = false, Name="szPUId", DataFormat = DataFormat.Default)]
        public string szPUId
        {
            get { return this._szPUId; }
            set { this._szPUId = value; }
        }
        
        /// <summary>
        /// Tag 13 is declared between tags 9 and 10. Only the number matters for compatibility, so
        /// a new member needs a tag not yet used; tags 1 to 13 are all taken.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(13, IsRequired = false, Name="szReason", DataFormat = DataFormat.Default)]
        public string szReason
        {
            get { return this._szReason; }
            set { this._szReason = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(10, IsRequired = false, Name="iOnlineStatus", DataFormat = DataFormat.TwosComplement)]
        public uint iOnlineStatus
        {
            get { return this._iOnlineStatus; }
            set { this._iOnlineStatus = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(11, IsRequired = false, Name="szCreateUserId", DataFormat = DataFormat.Default)]
        public string szCreateUserId
        {
            get { return this._szCreateUserId; }
            set { this._szCreateUserId = value; }
        }
        
        /// <summary>
        /// Uses the WallTime type from this same namespace; the DECConfig summary message uses it
        /// too.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(12, IsRequired = false, Name="stCreateTime", DataFormat = DataFormat.Default)]
        public WallTime stCreateTime
        {
            get { return this._stCreateTime; }
            set { this._stCreateTime = value; }
        }

        /// <summary>
        /// Unknown tags go into the extension store, so a UserInfo decoded from a message with
        /// extra members re-encodes those members when written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }

    /// <summary>
    /// An id and szPUId paired with a uint operation value and a reason string, under tags 1 to 4.
    /// </summary>
    [ProtoContract(Name="UserOperate")]
    [Serializable]
    public class UserOperate : IExtensible
    {
        private uint _iOperate;
        private IExtension extensionObject;
        private string _szId = "";
        private string _szPUId = "";
        private string _szReason = "";
        
        public UserOperate()
        {
        }
        
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="szId", DataFormat = DataFormat.Default)]
        public string szId
        {
            get { return this._szId; }
            set { this._szId = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szPUId", DataFormat = DataFormat.Default)]
        public string szPUId
        {
            get { return this._szPUId; }
            set { this._szPUId = value; }
        }
        
        /// <summary>
        /// An iOperate of 0 equals the DefaultValue and is not written, so receivers cannot tell an
        /// explicit 0 from an absent value.
        /// </summary>
        [DefaultValue(((uint)(0)))]
        [ProtoMember(3, IsRequired = false, Name="iOperate", DataFormat = DataFormat.TwosComplement)]
        public uint iOperate
        {
            get { return this._iOperate; }
            set { this._iOperate = value; }
        }
        
        /// <summary>
        /// Tag 4 comes after the uint at tag 3. As a string it is written length-prefixed as UTF-8
        /// bytes.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name="szReason", DataFormat = DataFormat.Default)]
        public string szReason
        {
            get { return this._szReason; }
            set { this._szReason = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
    /// <summary>
    /// Fifteen string attributes (hardware, software and operating system details plus a label and
    /// description) under tags 1 to 15, with no numeric or embedded members.
    /// </summary>
    [ProtoContract(Name="AuthInfo")]
    [Serializable]
    public class AuthInfo : IExtensible
    {
        private IExtension extensionObject;
        private string _serialNumber = "";
        private string _modelNumber = "";
        private string _MAC = "";
        private string _IMEI = "";
        private string _HardwareProvider = "";
        private string _HardwareSN = "";
        private string _HardwareVersion = "";
        private string _SoftwareProvider = "";
        private string _SoftwareVersion = "";
        private string _OSType = "";
        private string _OSVersion = "";
        private string _OSID = "";
        private string _CPU = "";
        private string _UserLabel = "";
        private string _Desc = "";
        
        public AuthInfo()
        {
        }
        
        /// <summary>
        /// Like the other strings here, this member is written only when non-empty and non-null, so
        /// sending an empty value cannot be told apart from omitting it.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="serialNumber", DataFormat = DataFormat.Default)]
        public string serialNumber
        {
            get { return this._serialNumber; }
            set { this._serialNumber = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="modelNumber", DataFormat = DataFormat.Default)]
        public string modelNumber
        {
            get { return this._modelNumber; }
            set { this._modelNumber = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name="MAC", DataFormat = DataFormat.Default)]
        public string MAC
        {
            get { return this._MAC; }
            set { this._MAC = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name="IMEI", DataFormat = DataFormat.Default)]
        public string IMEI
        {
            get { return this._IMEI; }
            set { this._IMEI = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name="HardwareProvider", DataFormat = DataFormat.Default)]
        public string HardwareProvider
        {
            get { return this._HardwareProvider; }
            set { this._HardwareProvider = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name="HardwareSN", DataFormat = DataFormat.Default)]
        public string HardwareSN
        {
            get { return this._HardwareSN; }
            set { this._HardwareSN = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name="HardwareVersion", DataFormat = DataFormat.Default)]
        public string HardwareVersion
        {
            get { return this._HardwareVersion; }
            set { this._HardwareVersion = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name="SoftwareProvider", DataFormat = DataFormat.Default)]
        public string SoftwareProvider
        {
            get { return this._SoftwareProvider; }
            set { this._SoftwareProvider = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(9, IsRequired = false, Name="SoftwareVersion", DataFormat = DataFormat.Default)]
        public string SoftwareVersion
        {
            get { return this._SoftwareVersion; }
            set { this._SoftwareVersion = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name="OSType", DataFormat = DataFormat.Default)]
        public string OSType
        {
            get { return this._OSType; }
            set { this._OSType = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(11, IsRequired = false, Name="OSVersion", DataFormat = DataFormat.Default)]
        public string OSVersion
        {
            get { return this._OSVersion; }
            set { this._OSVersion = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(12, IsRequired = false, Name="OSID", DataFormat = DataFormat.Default)]
        public string OSID
        {
            get { return this._OSID; }
            set { this._OSID = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(13, IsRequired = false, Name="CPU", DataFormat = DataFormat.Default)]
        public string CPU
        {
            get { return this._CPU; }
            set { this._CPU = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(14, IsRequired = false, Name="UserLabel", DataFormat = DataFormat.Default)]
        public string UserLabel
        {
            get { return this._UserLabel; }
            set { this._UserLabel = value; }
        }
        
        /// <summary>
        /// Tags 1 to 15 fit in a one-byte field key, so all fifteen current members use one-byte
        /// keys. A sixteenth member would need a two-byte key.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(15, IsRequired = false, Name="Desc", DataFormat = DataFormat.Default)]
        public string Desc
        {
            get { return this._Desc; }
            set { this._Desc = value; }
        }
        
        /// <summary>
        /// The store is created only when decoding meets a tag this class does not declare or a
        /// caller asks with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
