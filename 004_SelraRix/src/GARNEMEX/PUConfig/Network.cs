/*
 * Defines four protobuf-net messages for network settings: Ethernet, WifiHotSpot, WifiGeneral and
 * WifiAP. Each is a flat set of properties over private fields with no logic of its own, so the
 * tag numbers and data formats in the ProtoMember attributes are the whole contract with whatever
 * reads the bytes. Lists are get-only and filled in place during deserialization. Scalars equal to
 * their DefaultValue are skipped on write. Each class keeps an extension object so that unknown
 * tags survive a read and write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Ethernet")]
    public class Ethernet : IExtensible
    {
        /// <summary>
        /// bDHCP and bPPPoE are signed while bAutoDNS is unsigned. All three are varints, so a
        /// non-negative value has the same bytes either way, but a negative int is sign-extended to
        /// ten bytes on the wire.
        /// </summary>
        private int _bDHCP;
        private int _bPPPoE;
        private uint _bAutoDNS;
        /// <summary>
        /// String fields start as the empty string to match their DefaultValue(""). An empty value
        /// is therefore not written, and an absent one reads back as empty.
        /// </summary>
        private string _szIP = "";
        private string _szNetMask = "";
        private string _szGateway = "";
        /// <summary>
        /// Repeated string field at tag 7. An empty list writes nothing, and each entry is sent as
        /// its own tagged string in list order.
        /// </summary>
        private readonly List<string> _szDNS = new List<string>();
        private string _szPPPoEUserName = "";
        private string _szPPPoEPassword = "";
        /// <summary>
        /// Unsigned varint at tag 10. Zero is the default and is omitted.
        /// </summary>
        private uint _iStatus;
        /// <summary>
        /// DefaultValue and the field initializer must agree. Otherwise a value equal to the
        /// DefaultValue is dropped on write and comes back as the initializer on read.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "bDHCP", DataFormat = DataFormat.TwosComplement)]
        public int bDHCP
        {
            get
            {
                return this._bDHCP;
            }
            set
            {
                this._bDHCP = value;
            }
        }
        [DefaultValue(0), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "bPPPoE", DataFormat = DataFormat.TwosComplement)]
        public int bPPPoE
        {
            get
            {
                return this._bPPPoE;
            }
            set
            {
                this._bPPPoE = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "bAutoDNS", DataFormat = DataFormat.TwosComplement)]
        public uint bAutoDNS
        {
            get
            {
                return this._bAutoDNS;
            }
            set
            {
                this._bAutoDNS = value;
            }
        }
        /// <summary>
        /// Addresses are free-form strings. The class does no format check, so any text, including
        /// the empty default, round-trips unchanged.
        /// </summary>
        [DefaultValue(""), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "szIP", DataFormat = DataFormat.Default)]
        public string szIP
        {
            get
            {
                return this._szIP;
            }
            set
            {
                this._szIP = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "szNetMask", DataFormat = DataFormat.Default)]
        public string szNetMask
        {
            get
            {
                return this._szNetMask;
            }
            set
            {
                this._szNetMask = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "szGateway", DataFormat = DataFormat.Default)]
        public string szGateway
        {
            get
            {
                return this._szGateway;
            }
            set
            {
                this._szGateway = value;
            }
        }
        /// <summary>
        /// There is no setter, so protobuf-net adds decoded entries to the existing list.
        /// Deserializing into an object that already holds DNS entries appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = "szDNS", DataFormat = DataFormat.Default)]
        public List<string> szDNS
        {
            get
            {
                return this._szDNS;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "szPPPoEUserName", DataFormat = DataFormat.Default)]
        public string szPPPoEUserName
        {
            get
            {
                return this._szPPPoEUserName;
            }
            set
            {
                this._szPPPoEUserName = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "szPPPoEPassword", DataFormat = DataFormat.Default)]
        public string szPPPoEPassword
        {
            get
            {
                return this._szPPPoEPassword;
            }
            set
            {
                this._szPPPoEPassword = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "iStatus", DataFormat = DataFormat.TwosComplement)]
        public uint iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }
        /// <summary>
        /// Stores unrecognized tags from a read so that a later write emits them again. It stays
        /// null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation called by protobuf-net. It passes the field by ref
        /// so the helper can create and keep the extension object on first use.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "WifiHotSpot")]
    public class WifiHotSpot : IExtensible
    {
        /// <summary>
        /// szProviderAll and szAreaAll pair with iProviderIndex and iAreaIndex. This class does no
        /// range check, so a consumer must keep each index below its list's Count; with three
        /// providers, valid indexes are 0 to 2.
        /// </summary>
        private readonly List<string> _szProviderAll = new List<string>();
        private uint _iProviderIndex;
        private readonly List<string> _szAreaAll = new List<string>();
        private uint _iAreaIndex;
        private string _szUserName = "";
        /// <summary>
        /// Stored as a byte array rather than a string, so it is written as raw length-delimited
        /// bytes with no text encoding. Null is the default and is not written.
        /// </summary>
        private byte[] _szPassword;
        [global::ProtoBuf.ProtoMember(1, Name = "szProviderAll", DataFormat = DataFormat.Default)]
        public List<string> szProviderAll
        {
            get
            {
                return this._szProviderAll;
            }
        }
        /// <summary>
        /// Zero is the default, so selecting the first entry writes no field at all. A reader sees
        /// index 0 whether it was sent or not.
        /// </summary>
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "iProviderIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iProviderIndex
        {
            get
            {
                return this._iProviderIndex;
            }
            set
            {
                this._iProviderIndex = value;
            }
        }
        [global::ProtoBuf.ProtoMember(3, Name = "szAreaAll", DataFormat = DataFormat.Default)]
        public List<string> szAreaAll
        {
            get
            {
                return this._szAreaAll;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "iAreaIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iAreaIndex
        {
            get
            {
                return this._iAreaIndex;
            }
            set
            {
                this._iAreaIndex = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "szUserName", DataFormat = DataFormat.Default)]
        public string szUserName
        {
            get
            {
                return this._szUserName;
            }
            set
            {
                this._szUserName = value;
            }
        }
        [DefaultValue(null), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "szPassword", DataFormat = DataFormat.Default)]
        public byte[] szPassword
        {
            get
            {
                return this._szPassword;
            }
            set
            {
                this._szPassword = value;
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Same lazy extension handling as Ethernet, keeping unknown WifiHotSpot tags for round
        /// trips.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Combines szSSID, security and key fields with addressing fields that mirror Ethernet's. The
    /// mirrored fields sit at tags 6 to 13 rather than 1 to 10, so the bytes of one message do not
    /// map field for field onto the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "WifiGeneral")]
    public class WifiGeneral : IExtensible
    {
        private string _szSSID = "";
        /// <summary>
        /// iSecurityType and iCryptType are unsigned varints whose values this class does not
        /// define. Zero is their default and is omitted.
        /// </summary>
        private uint _iSecurityType;
        private uint _iCryptType;
        /// <summary>
        /// Repeated bytes field. Each byte array in the list becomes one tagged entry, and list
        /// order is the only thing that tells the entries apart.
        /// </summary>
        private readonly List<byte[]> _szWEPKey = new List<byte[]>();
        /// <summary>
        /// A single optional bytes value, unlike the list in szWEPKey. It is null by default and
        /// then omitted.
        /// </summary>
        private byte[] _szWPAKey;
        /// <summary>
        /// Signed, like Ethernet.bDHCP, whereas WifiAP declares its bDHCP as uint.
        /// </summary>
        private int _bDHCP;
        private int _bPPPoE;
        private uint _bAutoDNS;
        private string _szIP = "";
        private string _szNetMask = "";
        private string _szGateway = "";
        /// <summary>
        /// Filled in place on read, like Ethernet.szDNS, but under tag 12 here.
        /// </summary>
        private readonly List<string> _szDNS = new List<string>();
        /// <summary>
        /// Same default and encoding as Ethernet.iStatus, but at tag 13.
        /// </summary>
        private uint _iStatus;
        [DefaultValue(""), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "szSSID", DataFormat = DataFormat.Default)]
        public string szSSID
        {
            get
            {
                return this._szSSID;
            }
            set
            {
                this._szSSID = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "iSecurityType", DataFormat = DataFormat.TwosComplement)]
        public uint iSecurityType
        {
            get
            {
                return this._iSecurityType;
            }
            set
            {
                this._iSecurityType = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "iCryptType", DataFormat = DataFormat.TwosComplement)]
        public uint iCryptType
        {
            get
            {
                return this._iCryptType;
            }
            set
            {
                this._iCryptType = value;
            }
        }
        [global::ProtoBuf.ProtoMember(4, Name = "szWEPKey", DataFormat = DataFormat.Default)]
        public List<byte[]> szWEPKey
        {
            get
            {
                return this._szWEPKey;
            }
        }
        [DefaultValue(null), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "szWPAKey", DataFormat = DataFormat.Default)]
        public byte[] szWPAKey
        {
            get
            {
                return this._szWPAKey;
            }
            set
            {
                this._szWPAKey = value;
            }
        }
        [DefaultValue(0), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "bDHCP", DataFormat = DataFormat.TwosComplement)]
        public int bDHCP
        {
            get
            {
                return this._bDHCP;
            }
            set
            {
                this._bDHCP = value;
            }
        }
        [DefaultValue(0), global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "bPPPoE", DataFormat = DataFormat.TwosComplement)]
        public int bPPPoE
        {
            get
            {
                return this._bPPPoE;
            }
            set
            {
                this._bPPPoE = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "bAutoDNS", DataFormat = DataFormat.TwosComplement)]
        public uint bAutoDNS
        {
            get
            {
                return this._bAutoDNS;
            }
            set
            {
                this._bAutoDNS = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "szIP", DataFormat = DataFormat.Default)]
        public string szIP
        {
            get
            {
                return this._szIP;
            }
            set
            {
                this._szIP = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "szNetMask", DataFormat = DataFormat.Default)]
        public string szNetMask
        {
            get
            {
                return this._szNetMask;
            }
            set
            {
                this._szNetMask = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "szGateway", DataFormat = DataFormat.Default)]
        public string szGateway
        {
            get
            {
                return this._szGateway;
            }
            set
            {
                this._szGateway = value;
            }
        }
        [global::ProtoBuf.ProtoMember(12, Name = "szDNS", DataFormat = DataFormat.Default)]
        public List<string> szDNS
        {
            get
            {
                return this._szDNS;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "iStatus", DataFormat = DataFormat.TwosComplement)]
        public uint iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps WifiGeneral fields with unknown tags, created on demand by protobuf-net.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "WifiAP")]
    public class WifiAP : IExtensible
    {
        /// <summary>
        /// bEnableSetting is declared first but carries tag 13, the highest in WifiAP. protobuf-net
        /// matches fields by tag, so declaration order has no effect on the bytes, and tags 1 to 12
        /// must keep their numbers for previously written data to decode.
        /// </summary>
        private uint _bEnableSetting;
        private uint _bEnable;
        private uint _bHideSSID;
        private string _szSSID = "";
        private uint _iSafeType;
        /// <summary>
        /// Unlike the byte-array secrets in WifiHotSpot and WifiGeneral, this is a string, so it is
        /// written as UTF-8 text.
        /// </summary>
        private string _szPassWord = "";
        /// <summary>
        /// iChannel and bAutoChannelSelect are independent fields. Nothing in this class clears or
        /// checks one when the other changes.
        /// </summary>
        private uint _iChannel;
        private uint _bAutoChannelSelect;
        private string _szIP = "";
        private string _szSubMark = "";
        /// <summary>
        /// Unsigned here, unlike the int bDHCP of Ethernet and WifiGeneral. The wire bytes are the
        /// same for 0 or 1 either way.
        /// </summary>
        private uint _bDHCP;
        /// <summary>
        /// The start and end addresses are plain strings. This class does no parsing and no check
        /// that start comes before end.
        /// </summary>
        private string _szDHCPStartAddr = "";
        private string _szDHCPEndAddr = "";
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "bEnableSetting", DataFormat = DataFormat.TwosComplement)]
        public uint bEnableSetting
        {
            get
            {
                return this._bEnableSetting;
            }
            set
            {
                this._bEnableSetting = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "bEnable", DataFormat = DataFormat.TwosComplement)]
        public uint bEnable
        {
            get
            {
                return this._bEnable;
            }
            set
            {
                this._bEnable = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "bHideSSID", DataFormat = DataFormat.TwosComplement)]
        public uint bHideSSID
        {
            get
            {
                return this._bHideSSID;
            }
            set
            {
                this._bHideSSID = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "szSSID", DataFormat = DataFormat.Default)]
        public string szSSID
        {
            get
            {
                return this._szSSID;
            }
            set
            {
                this._szSSID = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "iSafeType", DataFormat = DataFormat.TwosComplement)]
        public uint iSafeType
        {
            get
            {
                return this._iSafeType;
            }
            set
            {
                this._iSafeType = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "szPassWord", DataFormat = DataFormat.Default)]
        public string szPassWord
        {
            get
            {
                return this._szPassWord;
            }
            set
            {
                this._szPassWord = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "iChannel", DataFormat = DataFormat.TwosComplement)]
        public uint iChannel
        {
            get
            {
                return this._iChannel;
            }
            set
            {
                this._iChannel = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "bAutoChannelSelect", DataFormat = DataFormat.TwosComplement)]
        public uint bAutoChannelSelect
        {
            get
            {
                return this._bAutoChannelSelect;
            }
            set
            {
                this._bAutoChannelSelect = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "szIP", DataFormat = DataFormat.Default)]
        public string szIP
        {
            get
            {
                return this._szIP;
            }
            set
            {
                this._szIP = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "szSubMark", DataFormat = DataFormat.Default)]
        public string szSubMark
        {
            get
            {
                return this._szSubMark;
            }
            set
            {
                this._szSubMark = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "bDHCP", DataFormat = DataFormat.TwosComplement)]
        public uint bDHCP
        {
            get
            {
                return this._bDHCP;
            }
            set
            {
                this._bDHCP = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "szDHCPStartAddr", DataFormat = DataFormat.Default)]
        public string szDHCPStartAddr
        {
            get
            {
                return this._szDHCPStartAddr;
            }
            set
            {
                this._szDHCPStartAddr = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "szDHCPEndAddr", DataFormat = DataFormat.Default)]
        public string szDHCPEndAddr
        {
            get
            {
                return this._szDHCPEndAddr;
            }
            set
            {
                this._szDHCPEndAddr = value;
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Extension storage for unknown WifiAP tags, created only when requested.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
