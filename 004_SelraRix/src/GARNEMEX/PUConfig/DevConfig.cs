/*
 * Declares protobuf-net message contracts for per-channel detection regions and for how a
 * channel's device is connected. MotionDetect, VideoShelter and VideoOcclusionDetect share the
 * same first two tags, a uint and a list of ImageRect, and MotionDetect adds two more uints.
 * ChannelDevConnectCfg holds an optional IPChannelConfig and an optional CMOSChannelConfig.
 * IPChannelConfig holds two lists of IPChannelInfo, each of which may carry an OnvifChannelInfo,
 * and CMOSChannelConfig holds a list of CMOSChannelInfo. Scalars are optional and omitted when
 * equal to their default, and lists are getter-only and created with the object. Every type keeps
 * unknown fields through IExtensible.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace GARNEMEX.PUConfig
{
    /// <summary>
    /// 移动侦测
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"MotionDetect")]
    public class MotionDetect : IExtensible
    {

        /// <summary>
        /// Backing field for tag 1. It starts at zero, which matches the DefaultValue below, so a
        /// fresh instance writes no bytes for this member.
        /// </summary>
        private uint _bSupport = default(uint);


        /// <summary>
        /// TwosComplement writes the uint as a plain base-128 varint: 1 takes one byte, and 300
        /// takes two (0xAC 0x02).
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"bSupport", DataFormat = DataFormat.TwosComplement)]
        public uint bSupport
        {
            get { return _bSupport; }
            set { _bSupport = value; }
        }

        /// <summary>
        /// Created once and never replaced. protobuf-net adds decoded elements to this existing
        /// list, so a message without tag 2 yields an empty list rather than null, and merging a
        /// second message into the same instance appends its rectangles after the current ones.
        /// </summary>
        private readonly List<ImageRect> _rcROI = new List<ImageRect>();

        /// <summary>
        /// No DefaultValue or IsRequired is needed. An empty list writes nothing, and each element
        /// is written as its own length-delimited tag 2 entry.
        /// </summary>
        [ProtoMemberAttribute(2, Name = @"rcROI", DataFormat = DataFormat.Default)]
        public List<ImageRect> rcROI
        {
            // Getter only: callers change the regions by editing this list in place with Clear or
            // Add, not by assigning a new one.
            get { return _rcROI; }
        }

        private uint _iSensitivity = default(uint);

        /// <summary>
        /// The order of attributes on a member has no effect; tag 3 alone identifies this value on
        /// the wire.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired = false, Name = @"iSensitivity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSensitivity
        {
            get { return _iSensitivity; }
            set { _iSensitivity = value; }
        }

        private uint _iInterval = default(uint);

        [ProtoMemberAttribute(4, IsRequired = false, Name = @"iInterval", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iInterval
        {
            get { return _iInterval; }
            set { _iInterval = value; }
        }
        /// <summary>
        /// Holds fields read from a message whose tags this class does not declare, so they are
        /// written back out when the object is serialised again. It stays null until first needed.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation keeps this off the public surface.
        /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true;
        /// otherwise it can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 遮挡
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"VideoShelter")]
    public class VideoShelter : IExtensible
    {

        /// <summary>
        /// Same tags and types as MotionDetect tags 1 and 2, so a payload holding only these two
        /// fields decodes into either type.
        /// </summary>
        private uint _bSupport = default(uint);

        [ProtoMemberAttribute(1, IsRequired = false, Name = @"bSupport", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bSupport
        {
            get { return _bSupport; }
            set { _bSupport = value; }
        }

        /// <summary>
        /// Readonly like the MotionDetect list: it is never null, and merged messages append to it.
        /// </summary>
        private readonly List<ImageRect> _rcROI = new List<ImageRect>();

        [ProtoMemberAttribute(2, Name = @"rcROI", DataFormat = DataFormat.Default)]
        public List<ImageRect> rcROI
        {
            get { return _rcROI; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 画面遮挡检测
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"VideoOcclusionDetect")]
    public class VideoOcclusionDetect : IExtensible
    {

        /// <summary>
        /// Declares exactly the members of VideoShelter. Contract names are not part of the binary
        /// encoding, so the bytes alone do not show which of the two was sent.
        /// </summary>
        private uint _bSupport = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"bSupport", DataFormat = DataFormat.TwosComplement)]
        public uint bSupport
        {
            get { return _bSupport; }
            set { _bSupport = value; }
        }

        private readonly List<ImageRect> _rcROI = new List<ImageRect>();

        [ProtoMemberAttribute(2, Name = @"rcROI", DataFormat = DataFormat.Default)]
        public List<ImageRect> rcROI
        {
            get { return _rcROI; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Onvif通道配置信息
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"OnvifChannelInfo")]
    public class OnvifChannelInfo : IExtensible
    {

        /// <summary>
        /// Backing fields for iPort (tag 5), iRemoteChannelIndex (9), iTransportProtocol (11),
        /// iTransStreamModeForLocalMainStream (13) and iTransStreamModeForLocalSubStream (14).
        /// Declaring them here has no effect on the encoding.
        /// </summary>
        private uint _iPort = default(uint);
        private uint _iRemoteChannelIndex = default(uint);
        private uint _iTransportProtocol = default(uint);
        private uint _iTransStreamModeForLocalMainStream = default(uint);
        private uint _iTransStreamModeForLocalSubStream = default(uint);


        /// <summary>
        /// Strings start as empty rather than null. Under DefaultValue("") an empty value is not
        /// written, and a reader that finds the tag absent keeps the initial empty string.
        /// </summary>
        private string _szIPConfigName = "";

        /// <summary>
        /// IpConfig名称
        /// </summary>
        [DefaultValue("")]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"szIPConfigName", DataFormat = DataFormat.Default)]
        public string szIPConfigName
        {
            get { return _szIPConfigName; }
            set { _szIPConfigName = value; }
        }

        private string _szIPDevName = "";

        /// <summary>
        /// IPC名称
        /// </summary>
        [DefaultValue("")]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"szIPDevName", DataFormat = DataFormat.Default)]
        public string szIPDevName
        {
            get { return _szIPDevName; }
            set { _szIPDevName = value; }
        }

        private string _szIPDevID = "";

        /// <summary>
        /// 设备ID，目前填充SN
        /// </summary>
        [DefaultValue("")]
        [ProtoMemberAttribute(3, IsRequired = false, Name = @"szIPDevID", DataFormat = DataFormat.Default)]
        public string szIPDevID
        {
            get { return _szIPDevID; }
            set { _szIPDevID = value; }
        }

        private string _szAddr = "";

        /// <summary>
        /// IPC地址
        /// </summary>
        [ProtoMemberAttribute(4, IsRequired = false, Name = @"szAddr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string szAddr
        {
            get { return _szAddr; }
            set { _szAddr = value; }
        }

        /// <summary>
        /// Written as a uint varint. A value such as 8080 encodes in two bytes, while any value up
        /// to 127 fits in one.
        /// </summary>
        [ProtoMemberAttribute(5, IsRequired = false, Name = @"iPort", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iPort
        {
            get { return _iPort; }
            set { _iPort = value; }
        }

        private string _szUserName = "";

        /// <summary>
        /// 用户名称
        /// </summary>
        [ProtoMemberAttribute(6, IsRequired = false, Name = @"szUserName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string szUserName
        {
            get { return _szUserName; }
            set { _szUserName = value; }
        }

        private string _szPassword = "";

        /// <summary>
        /// 用户密码， 
        /// Onvif的密码是明文传输的
        /// </summary>
        [DefaultValue("")]
        [ProtoMemberAttribute(7, IsRequired = false, Name = @"szPassword", DataFormat = DataFormat.Default)]
        public string szPassword
        {
            get { return _szPassword; }
            set { _szPassword = value; }
        }

        /// <summary>
        /// Not packed: each uint is written as a separate tag 8 varint, so n entries cost n keys
        /// plus their values.
        /// </summary>
        private readonly List<uint> _iRemoteChannelList = new List<uint>();
        /// <summary>
        /// 留空不需要填充
        /// </summary>
        [ProtoMemberAttribute(8, Name = @"iRemoteChannelList", DataFormat = DataFormat.TwosComplement)]
        public List<uint> iRemoteChannelList
        {
            get { return _iRemoteChannelList; }
        }

        /// <summary>
        /// Stored independently of iRemoteChannelList at tag 8, and nothing in this class checks it
        /// against that list's length.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(9, IsRequired = false, Name = @"iRemoteChannelIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iRemoteChannelIndex
        {
            get { return _iRemoteChannelIndex; }
            set { _iRemoteChannelIndex = value; }
        }

        /// <summary>
        /// Elements are uints encoded like iRemoteChannelList; the names in the comment above do
        /// not appear in the data itself.
        /// </summary>
        private readonly List<uint> _iTransportProtocolList = new List<uint>();
        /// <summary>
        /// 留空不需要填充，"PT_RTP_UDP", "PT_RTP_TCP", "PT_RTP_HTTP"
        /// </summary>
        [ProtoMemberAttribute(10, Name = @"iTransportProtocolList", DataFormat = DataFormat.TwosComplement)]
        public List<uint> iTransportProtocolList
        {
            get { return _iTransportProtocolList; }
        }

        /// <summary>
        /// The selected protocol is kept apart from iTransportProtocolList and is not checked
        /// against it.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(11, IsRequired = false, Name = @"iTransportProtocol", DataFormat = DataFormat.TwosComplement)]
        public uint iTransportProtocol
        {
            get { return _iTransportProtocol; }
            set { _iTransportProtocol = value; }
        }

        private readonly List<uint> _iTransStreamModeList = new List<uint>();
        /// <summary>
        /// 留空不需要填充，"ST_UNICAST", "ST_MULTICAST"
        /// </summary>
        [ProtoMemberAttribute(12, Name = @"iTransStreamModeList", DataFormat = DataFormat.TwosComplement)]
        public List<uint> iTransStreamModeList
        {
            get { return _iTransStreamModeList; }
        }

        /// <summary>
        /// The main and sub streams each carry their own mode at tags 13 and 14. Both default to
        /// zero and are omitted when zero.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(13, IsRequired = false, Name = @"iTransStreamModeForLocalMainStream", DataFormat = DataFormat.TwosComplement)]
        public uint iTransStreamModeForLocalMainStream
        {
            get { return _iTransStreamModeForLocalMainStream; }
            set { _iTransStreamModeForLocalMainStream = value; }
        }

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(14, IsRequired = false, Name = @"iTransStreamModeForLocalSubStream", DataFormat = DataFormat.TwosComplement)]
        public uint iTransStreamModeForLocalSubStream
        {
            get { return _iTransStreamModeForLocalSubStream; }
            set { _iTransStreamModeForLocalSubStream = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// IPC通道信息, 用于表示IPC通道的状态信息
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"IPChannelInfo")]
    public class IPChannelInfo : IExtensible
    {

        /// <summary>
        /// Backing fields for tags 1 to 4 below. All start at zero, so an untouched instance writes
        /// none of them.
        /// </summary>
        private uint _bEnable = default(uint);
        private uint _iStatus = default(uint);
        private uint _iIntervalTime = default(uint);
        private uint _iNetProtocol = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"bEnable", DataFormat = DataFormat.TwosComplement)]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        [ProtoMemberAttribute(2, IsRequired = false, Name = @"iStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        [ProtoMemberAttribute(3, IsRequired = false, Name = @"iIntervalTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iIntervalTime
        {
            get { return _iIntervalTime; }
            set { _iIntervalTime = value; }
        }

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(4, IsRequired = false, Name = @"iNetProtocol", DataFormat = DataFormat.TwosComplement)]
        public uint iNetProtocol
        {
            get { return _iNetProtocol; }
            set { _iNetProtocol = value; }
        }

        /// <summary>
        /// Nested message at tag 5, written length-delimited only when non-null. After decoding it
        /// stays null if the sender omitted it, so readers must test for null before using its
        /// members.
        /// </summary>
        private OnvifChannelInfo _stOnvifChannelInfo = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(5, IsRequired = false, Name = @"stOnvifChannelInfo", DataFormat = DataFormat.Default)]
        public OnvifChannelInfo stOnvifChannelInfo
        {
            get { return _stOnvifChannelInfo; }
            set { _stOnvifChannelInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// IPC通道配置信息, 用于选择接入IPC
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"IPChannelConfig")]
    public class IPChannelConfig : IExtensible
    {

        /// <summary>
        /// Backing fields for tags 1 and 2, both omitted while zero.
        /// </summary>
        private uint _bEnable = default(uint);
        private uint _iConnectType = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"bEnable", DataFormat = DataFormat.TwosComplement)]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"iConnectType", DataFormat = DataFormat.TwosComplement)]
        public uint iConnectType
        {
            get { return _iConnectType; }
            set { _iConnectType = value; }
        }

        /// <summary>
        /// Tags 3 and 4 are decoded into two separate lists of the same element type. Nothing here
        /// ties entries between them or removes equal entries within one list, so duplicates are
        /// kept as distinct objects.
        /// </summary>
        private readonly List<IPChannelInfo> _pstIPChannelConnectList = new List<IPChannelInfo>();

        /// <summary>
        /// Each IPChannelInfo, including its optional OnvifChannelInfo, is written as one nested
        /// tag 3 entry.
        /// </summary>
        [ProtoMemberAttribute(3, Name = @"pstIPChannelConnectList", DataFormat = DataFormat.Default)]
        public List<IPChannelInfo> pstIPChannelConnectList
        {
            get { return _pstIPChannelConnectList; }
        }

        private readonly List<IPChannelInfo> _pstIPChannelFindList = new List<IPChannelInfo>();

        [ProtoMemberAttribute(4, Name = @"pstIPChannelFindList", DataFormat = DataFormat.Default)]
        public List<IPChannelInfo> pstIPChannelFindList
        {
            get { return _pstIPChannelFindList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// CMOS通道信息, 用于表示CMOS通道的状态信息
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"CMOSChannelInfo")]
    public class CMOSChannelInfo : IExtensible
    {

        private uint _iCMOSIndex = default(uint);

        /// <summary>
        /// CMOS的索引值，命名为iChannelIndex
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"iCMOSIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iCMOSIndex
        {
            get { return _iCMOSIndex; }
            set { _iCMOSIndex = value; }
        }

        private string _stName = "";

        /// <summary>
        /// Name，命名为szName
        /// </summary>
        [DefaultValue("")]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"stName", DataFormat = DataFormat.Default)]
        public string stName
        {
            get { return _stName; }
            set { _stName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// CMOS通道配置信息, 用于选择接入CMOS
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"CMOSChannelConfig")]
    public class CMOSChannelConfig : IExtensible
    {

        /// <summary>
        /// Kept separately from pstCMOSChannelList, and this class does not check that it is a
        /// valid position in that list.
        /// </summary>
        private uint _iConnectIndex = default(uint);

        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"iConnectIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iConnectIndex
        {
            get { return _iConnectIndex; }
            set { _iConnectIndex = value; }
        }

        /// <summary>
        /// Readonly and created up front, so it is empty rather than null when a message carries no
        /// tag 2.
        /// </summary>
        private readonly List<CMOSChannelInfo> _pstCMOSChannelList = new List<CMOSChannelInfo>();

        [ProtoMemberAttribute(2, Name = @"pstCMOSChannelList", DataFormat = DataFormat.Default)]
        public List<CMOSChannelInfo> pstCMOSChannelList
        {
            get { return _pstCMOSChannelList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 通道设备配置参数
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"ChannelDevConnectCfg")]
    public class ChannelDevConnectCfg : IExtensible
    {
        /// <summary>
        /// Repeated uint at tag 1, each value written as its own varint entry. The chosen value
        /// lives separately in iChannelConnectType and is not checked against this list.
        /// </summary>
        private readonly List<uint> _szChannelConnectTypeOption = new List<uint>();

        /// <summary>
        /// 通道设备的设备接入类型选项列表
        /// </summary>
        [ProtoMemberAttribute(1, Name = @"szChannelConnectTypeOption", DataFormat = DataFormat.TwosComplement)]
        public List<uint> szChannelConnectTypeOption
        {
            get { return _szChannelConnectTypeOption; }
        }

        private uint _iChannelConnectType = default(uint);

        /// <summary>
        /// 通道设备的设备接入类型
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"iChannelConnectType", DataFormat = DataFormat.TwosComplement)]
        public uint iChannelConnectType
        {
            get { return _iChannelConnectType; }
            set { _iChannelConnectType = value; }
        }

        /// <summary>
        /// CMOS通道配置
        /// </summary>
        private CMOSChannelConfig _stCMOSChannelConfig = null;
        /// <summary>
        /// Declared before tag 3, but protobuf-net writes members in tag order, so
        /// stIPChannelConfig goes out first. Readers match by tag, so either order decodes the
        /// same.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMemberAttribute(4, IsRequired = false, Name = @"stCMOSChannelConfig", DataFormat = DataFormat.Default)]
        public CMOSChannelConfig stCMOSChannelConfig
        {
            get { return _stCMOSChannelConfig; }
            set { _stCMOSChannelConfig = value; }
        }
        
        /// <summary>
        /// IP通道配置
        /// </summary>
        private IPChannelConfig _stIPChannelConfig = null;
        /// <summary>
        /// Null by default and omitted when null. Readers must check it and stCMOSChannelConfig
        /// separately, since either, both or neither may be present.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMemberAttribute(3, IsRequired = false, Name = @"stIPChannelConfig", DataFormat = DataFormat.Default)]
        public IPChannelConfig stIPChannelConfig
        {
            get { return _stIPChannelConfig; }
            set { _stIPChannelConfig = value; }
        }

        /// <summary>
        /// A plain uint varint at tag 5, independent of the two nested configs above. Zero is
        /// omitted on write.
        /// </summary>
        private uint _iCurrentConnectTag = default(uint);

        /// <summary>
        /// 接入的通道标签
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(5, IsRequired = false, Name = @"iCurrentConnectTag", DataFormat = DataFormat.TwosComplement)]
        public uint iCurrentConnectTag
        {
            get { return _iCurrentConnectTag; }
            set { _iCurrentConnectTag = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
