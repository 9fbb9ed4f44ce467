/*
 * Defines protobuf-net message contracts that nest into a tree. SDP_Info optionally embeds one
 * SDP_Video and one SDP_Audio. ENCFG_DialogInfo and ENCFG_ConfPart each hold a repeated SDP_Info
 * list plus ENCFG_ICEAgent values, and ENCFG_ConfCtrl optionally embeds one ENCFG_ConfPart. No
 * class has behaviour of its own: protobuf-net walks the tree through the attributes when
 * serializing and rebuilds it when deserializing. Optional scalars are omitted when zero and
 * optional references when null, and each class keeps undeclared tags in its extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using GARNEMEX.PUConfig;

namespace GARNEMEX
{
    /// <summary>
    /// Holds two varint dimensions plus an opaque byte array. A 1920 by 1080 value writes both
    /// numbers as two-byte varints, while 0 for either is omitted and reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SDP_Video")]  
    public class SDP_Video : IExtensible
    {

        private uint _iWidth;

        [ProtoMember(1, IsRequired = false, Name=@"iWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iWidth
        {
            get { return _iWidth; }
            set { _iWidth = value; }
        }
        private uint _iHeight;

        [ProtoMember(2, IsRequired = false, Name=@"iHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iHeight
        {
            get { return _iHeight; }
            set { _iHeight = value; }
        }
        /// <summary>
        /// Null by default and omitted from the output while null, so a reader gets null when tag 3
        /// is absent and has to check before using it. The bytes are written as one
        /// length-delimited field and are not interpreted here.
        /// </summary>
        private byte[] _pExtraData = null;

        [ProtoMember(3, IsRequired = false, Name=@"pExtraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] pExtraData
        {
            get { return _pExtraData; }
            set { _pExtraData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Four varint fields followed by opaque bytes, as in SDP_Video, except that the bytes sit at
    /// tag 5 instead of tag 3. The tag layouts therefore differ, and the two classes are not
    /// interchangeable on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SDP_Audio")]  
    public class SDP_Audio : IExtensible
    {

        private uint _iBitrate;

        [ProtoMember(1, IsRequired = false, Name=@"iBitrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iBitrate
        {
            get { return _iBitrate; }
            set { _iBitrate = value; }
        }
        private uint _iSampleRate;

        [ProtoMember(2, IsRequired = false, Name=@"iSampleRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSampleRate
        {
            get { return _iSampleRate; }
            set { _iSampleRate = value; }
        }
        private uint _iChannelCount;

        [ProtoMember(3, IsRequired = false, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iChannelCount
        {
            get { return _iChannelCount; }
            set { _iChannelCount = value; }
        }
        private uint _iSampleFormat;

        [ProtoMember(4, IsRequired = false, Name=@"iSampleFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSampleFormat
        {
            get { return _iSampleFormat; }
            set { _iSampleFormat = value; }
        }
        private byte[] _pExtraData = null;

        [ProtoMember(5, IsRequired = false, Name=@"pExtraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] pExtraData
        {
            get { return _pExtraData; }
            set { _pExtraData = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds six varint scalars plus two optional nested messages. Nothing here forces a choice
    /// between pVideoSDPParam and pAudioSDPParam, so either, both or neither may be set.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SDP_Info")]  
    public class SDP_Info : IExtensible
    {

        private uint _iMediaDir;

        [ProtoMember(1, IsRequired = false, Name=@"iMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iMediaDir
        {
            get { return _iMediaDir; }
            set { _iMediaDir = value; }
        }
        private uint _iSSRC_Source;

        [ProtoMember(2, IsRequired = false, Name=@"iSSRC_Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSSRC_Source
        {
            get { return _iSSRC_Source; }
            set { _iSSRC_Source = value; }
        }
        private uint _iSSRC_Target;

        [ProtoMember(3, IsRequired = false, Name=@"iSSRC_Target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSSRC_Target
        {
            get { return _iSSRC_Target; }
            set { _iSSRC_Target = value; }
        }
        private uint _ipt;

        [ProtoMember(4, IsRequired = false, Name=@"ipt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint ipt
        {
            get { return _ipt; }
            set { _ipt = value; }
        }
        private uint _iCodeID;

        [ProtoMember(5, IsRequired = false, Name=@"iCodeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCodeID
        {
            get { return _iCodeID; }
            set { _iCodeID = value; }
        }
        private uint _iClockRate;

        [ProtoMember(6, IsRequired = false, Name=@"iClockRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iClockRate
        {
            get { return _iClockRate; }
            set { _iClockRate = value; }
        }
        /// <summary>
        /// Written as a length-delimited nested message at tag 7 only when non-null. On read,
        /// protobuf-net creates the SDP_Video only if the tag appears, so callers see null when the
        /// sender set none.
        /// </summary>
        private SDP_Video _pVideoSDPParam = null;

        [ProtoMember(7, IsRequired = false, Name=@"pVideoSDPParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public SDP_Video pVideoSDPParam
        {
            get { return _pVideoSDPParam; }
            set { _pVideoSDPParam = value; }
        }
        private SDP_Audio _pAudioSDPParam = null;

        [ProtoMember(8, IsRequired = false, Name=@"pAudioSDPParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public SDP_Audio pAudioSDPParam
        {
            get { return _pAudioSDPParam; }
            set { _pAudioSDPParam = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries dialog fields, a repeated SDP_Info list and two optional ENCFG_ICEAgent values. Its
    /// tags run from 1 to 13 but are declared out of order, so the next free tag for a new member
    /// is 14, whatever its position in the file.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ENCFG_DialogInfo")]  
    public class ENCFG_DialogInfo : IExtensible
    {

        private uint _iDialogID;

        [ProtoMember(1, IsRequired = false, Name=@"iDialogID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDialogID
        {
            get { return _iDialogID; }
            set { _iDialogID = value; }
        }
        private uint _iDialogStatus;

        [ProtoMember(2, IsRequired = false, Name=@"iDialogStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDialogStatus
        {
            get { return _iDialogStatus; }
            set { _iDialogStatus = value; }
        }
        private uint _iSourceApplierID;

        [ProtoMember(3, IsRequired = false, Name=@"iSourceApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSourceApplierID
        {
            get { return _iSourceApplierID; }
            set { _iSourceApplierID = value; }
        }
        private string _szSourceId = "";

        /// <summary>
        /// Tag 13 is declared between tags 3 and 4, but protobuf-net orders fields by tag when
        /// writing, so moving the declaration changes nothing. Changing the number 13 would send
        /// this value from older payloads into the extension store.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name=@"szSourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szSourceId
        {
            get { return _szSourceId; }
            set { _szSourceId = value; }
        }
        private uint _iTargetApplierID;

        [ProtoMember(4, IsRequired = false, Name=@"iTargetApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTargetApplierID
        {
            get { return _iTargetApplierID; }
            set { _iTargetApplierID = value; }
        }
        private uint _iChannelIndex;

        [ProtoMember(5, IsRequired = false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }
        private uint _iMediaDir;

        [ProtoMember(6, IsRequired = false, Name=@"iMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iMediaDir
        {
            get { return _iMediaDir; }
            set { _iMediaDir = value; }
        }
        /// <summary>
        /// A flag kept as a uint rather than a bool, so any nonzero value passes through unchanged.
        /// A value of 1 costs one varint byte, and 0 is not written at all.
        /// </summary>
        private uint _bOverTCP;

        [ProtoMember(7, IsRequired = false, Name=@"bOverTCP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bOverTCP
        {
            get { return _bOverTCP; }
            set { _bOverTCP = value; }
        }
        /// <summary>
        /// Stored as a uint varint, so any value of 2^28 or more takes five bytes on the wire, and
        /// 0 is omitted.
        /// </summary>
        private uint _iIPAddr;

        [ProtoMember(8, IsRequired = false, Name=@"iIPAddr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iIPAddr
        {
            get { return _iIPAddr; }
            set { _iIPAddr = value; }
        }
        private uint _iDataPort;

        [ProtoMember(9, IsRequired = false, Name=@"iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        /// <summary>
        /// Readonly and created up front, so the getter never returns null. protobuf-net adds each
        /// SDP_Info it reads to this existing list, so deserializing into an object that already
        /// holds entries appends rather than replaces.
        /// </summary>
        private readonly List<SDP_Info> _pSDPInfo = new List<SDP_Info>();

        /// <summary>
        /// A repeated field with no DefaultValue: each element is written as its own tag-12 nested
        /// message. An empty list writes nothing and reads back as an empty list.
        /// </summary>
        [ProtoMember(12, Name=@"pSDPInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SDP_Info> pSDPInfo
        {
            get { return _pSDPInfo; }
        }
	  
        /// <summary>
        /// ENCFG_ICEAgent comes from GARNEMEX.PUConfig. It is optional and stays null when absent.
        /// </summary>
        private ENCFG_ICEAgent _stSourceICEInfo = null;

        /// <summary>
        /// Tags 10 and 11 come after the list's tag 12 in the source but before it on the wire.
        /// Both stay null and are left out of the output until assigned.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name=@"stSourceICEInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ENCFG_ICEAgent stSourceICEInfo
        {
            get { return _stSourceICEInfo; }
            set { _stSourceICEInfo = value; }
        }
        private ENCFG_ICEAgent _stTargetICEInfo = null;

        [ProtoMember(11, IsRequired = false, Name=@"stTargetICEInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ENCFG_ICEAgent stTargetICEInfo
        {
            get { return _stTargetICEInfo; }
            set { _stTargetICEInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Numbers its own fields from 1 to 8. It shares several field names with ENCFG_DialogInfo but
    /// not their tags (bOverTCP is tag 5 here and tag 7 there), so the two classes are not
    /// wire-compatible.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ENCFG_ConfPart")]  
    public class ENCFG_ConfPart : IExtensible
    {

        private uint _iPID;

        [ProtoMember(1, IsRequired = false, Name=@"iPID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iPID
        {
            get { return _iPID; }
            set { _iPID = value; }
        }
        private uint _iApplierID;

        [ProtoMember(2, IsRequired = false, Name=@"iApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iApplierID
        {
            get { return _iApplierID; }
            set { _iApplierID = value; }
        }
        private uint _iChannelIndex;

        [ProtoMember(3, IsRequired = false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }
        private uint _iAllowedMediaDir;

        [ProtoMember(4, IsRequired = false, Name=@"iAllowedMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iAllowedMediaDir
        {
            get { return _iAllowedMediaDir; }
            set { _iAllowedMediaDir = value; }
        }
        private uint _bOverTCP;

        [ProtoMember(5, IsRequired = false, Name=@"bOverTCP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bOverTCP
        {
            get { return _bOverTCP; }
            set { _bOverTCP = value; }
        }
        /// <summary>
        /// A flag held as a uint, like bOverTCP. Because 0 is omitted from the output, an absent
        /// tag and an explicit 0 read back the same.
        /// </summary>
        private uint _bOffer;

        [ProtoMember(6, IsRequired = false, Name=@"bOffer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bOffer
        {
            get { return _bOffer; }
            set { _bOffer = value; }
        }
        /// <summary>
        /// Follows the same never-null, append-on-read rule as the list in ENCFG_DialogInfo, here
        /// under tag 7.
        /// </summary>
        private readonly List<SDP_Info> _pSDPInfo = new List<SDP_Info>();

        [ProtoMember(7, Name=@"pSDPInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SDP_Info> pSDPInfo
        {
            get { return _pSDPInfo; }
        }
	  
        private ENCFG_ICEAgent _stICEInfo = null;

        [ProtoMember(8, IsRequired = false, Name=@"stICEInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ENCFG_ICEAgent stICEInfo
        {
            get { return _stICEInfo; }
            set { _stICEInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its last field nests a full ENCFG_ConfPart. Serializing one ENCFG_ConfCtrl can therefore
    /// write that part, its SDP_Info list, each entry's video and audio parameters and an
    /// ENCFG_ICEAgent, all as nested length-delimited messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ENCFG_ConfCtrl")]  
    public class ENCFG_ConfCtrl : IExtensible
    {

        private uint _iCtrlType;

        [ProtoMember(1, IsRequired = false, Name=@"iCtrlType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCtrlType
        {
            get { return _iCtrlType; }
            set { _iCtrlType = value; }
        }
        private uint _iDialogID;

        [ProtoMember(2, IsRequired = false, Name=@"iDialogID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDialogID
        {
            get { return _iDialogID; }
            set { _iDialogID = value; }
        }
        private uint _iMode;

        [ProtoMember(3, IsRequired = false, Name=@"iMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iMode
        {
            get { return _iMode; }
            set { _iMode = value; }
        }
        private uint _iIPAddr;

        [ProtoMember(4, IsRequired = false, Name=@"iIPAddr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iIPAddr
        {
            get { return _iIPAddr; }
            set { _iIPAddr = value; }
        }
        private uint _iDataPort;

        [ProtoMember(5, IsRequired = false, Name=@"iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        private uint _iTargetDialogID;

        [ProtoMember(6, IsRequired = false, Name=@"iTargetDialogID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTargetDialogID
        {
            get { return _iTargetDialogID; }
            set { _iTargetDialogID = value; }
        }
        private uint _iTargetPartID;

        [ProtoMember(7, IsRequired = false, Name=@"iTargetPartID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTargetPartID
        {
            get { return _iTargetPartID; }
            set { _iTargetPartID = value; }
        }
        /// <summary>
        /// Left out of the output while null, and a reader that receives no tag 8 gets null here
        /// rather than an empty ENCFG_ConfPart.
        /// </summary>
        private ENCFG_ConfPart _stConfPart = null;

        [ProtoMember(8, IsRequired = false, Name=@"stConfPart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ENCFG_ConfPart stConfPart
        {
            get { return _stConfPart; }
            set { _stConfPart = value; }
        }
        /// <summary>
        /// As in every contract in these files, undeclared tags read from the wire are kept in this
        /// store and written back on the next serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
