/*
 * Holds seven protobuf-net message contracts for log records, message records and search filters,
 * each a mutable bag of properties with no logic of its own. The serializer reads and writes each
 * property through its ProtoMember tag number, and the wire format depends only on those tags.
 * Each class keeps an extension object so that fields it does not know can be stored. The classes
 * share no state. The only link between them is that Search_IMMsg holds an IM_Msg reference. No
 * call order is needed: set properties in any order, then serialize.
 */
namespace GARNEMEX.Search
{
    using System;

    /// <summary>
    /// Contract of nine tagged fields, numbered 1 to 9. The ProtoContract Name gives the message
    /// its name in protobuf-net, while Serializable also allows .NET binary serialization of the
    /// same object. The tag numbers here are the wire identity, so renumbering a field breaks any
    /// data already stored or sent under the old number.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_CULoginLog")]
    public class Search_CULoginLog : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Numeric backing fields start at zero, the same value a freshly constructed instance
        /// reports before any setter runs.
        /// </summary>
        private uint _iPort;
        private uint _iApplierId;
        /// <summary>
        /// 64-bit time values. As varints these take from 1 byte for 0 up to 10 bytes for the
        /// largest ulong values.
        /// </summary>
        private ulong _iOnlineTime;
        private ulong _iOfflineTime;
        private uint _iDuration;
        private uint _iTotalDuration;
        /// <summary>
        /// Null until protobuf-net needs it. It is handed out only through the explicit
        /// IExtensible.GetExtensionObject below and stores fields that this contract does not
        /// declare.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// String fields start as "" so that an instance which never set them matches the "" given
        /// in each property's DefaultValue attribute.
        /// </summary>
        private string _szCUID = "";
        private string _szUserName = "";
        private string _szIP = "";

        /// <summary>
        /// Tag 1 with DataFormat.Default is written as a length-delimited string. Its key byte is
        /// (1 &lt;&lt; 3) | 2 = 0x0A, followed by the UTF-8 byte length and the bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="szCUID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szCUID
        {
            get
            {
                return this._szCUID;
            }
            set
            {
                // Stores the value exactly as given. No check, trimming or length limit is applied
                // in this class.
                this._szCUID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="szUserName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="szIP", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        /// <summary>
        /// Written as a plain varint under tag 4. The key is (4 &lt;&lt; 3) | 0 = 0x20. A port of
        /// 300 then encodes as the two bytes 0xAC 0x02, and the full field is 0x20 0xAC 0x02.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="iPort", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iPort
        {
            get
            {
                return this._iPort;
            }
            set
            {
                this._iPort = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="iApplierId", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iApplierId
        {
            get
            {
                return this._iApplierId;
            }
            set
            {
                this._iApplierId = value;
            }
        }

        /// <summary>
        /// Tag 6 carries the online time as a 64-bit varint. Nothing in this class compares it with
        /// iOfflineTime or derives one from the other.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="iOnlineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOnlineTime
        {
            get
            {
                return this._iOnlineTime;
            }
            set
            {
                this._iOnlineTime = value;
            }
        }

        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="iOfflineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOfflineTime
        {
            get
            {
                return this._iOfflineTime;
            }
            set
            {
                this._iOfflineTime = value;
            }
        }

        /// <summary>
        /// iDuration and iTotalDuration are stored independently. No setter here computes them from
        /// the online and offline times, so callers must keep them consistent themselves.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="iDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iDuration
        {
            get
            {
                return this._iDuration;
            }
            set
            {
                this._iDuration = value;
            }
        }

        [ProtoBuf.ProtoMember(9, IsRequired=false, Name="iTotalDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iTotalDuration
        {
            get
            {
                return this._iTotalDuration;
            }
            set
            {
                this._iTotalDuration = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it can only be reached through an IExtensible
        /// reference and not through the class itself. protobuf-net calls it to read or store
        /// fields this contract does not declare.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create and assign the extension object
            // on first need when createIfMissing is true. When createIfMissing is false and
            // nothing is stored, the field stays null.
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as the CU login record, with szPUID in place of szCUID and no user name, so the
    /// tags shift. szIP is tag 2 here but tag 3 in Search_CULoginLog, and iPort is 3 here but 4
    /// there. Bytes from one contract therefore cannot be read as the other.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_PULoginLog")]
    public class Search_PULoginLog : ProtoBuf.IExtensible
    {
        private uint _iPort;
        private uint _iApplierId;
        private ulong _iOnlineTime;
        private ulong _iOfflineTime;
        private uint _iDuration;
        private uint _iTotalDuration;
        /// <summary>
        /// Extension storage for this contract alone. It is null until protobuf-net asks for it
        /// with createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Both string fields start as "", matching their DefaultValue("") so a new instance and an
        /// unset field agree.
        /// </summary>
        private string _szPUID = "";
        private string _szIP = "";

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="szPUID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szPUID
        {
            get
            {
                return this._szPUID;
            }
            set
            {
                this._szPUID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="szIP", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        /// <summary>
        /// Tag 3 varint, key byte (3 &lt;&lt; 3) | 0 = 0x18. A port of 80 fits in one byte, so the
        /// whole field is 0x18 0x50.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="iPort", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iPort
        {
            get
            {
                return this._iPort;
            }
            set
            {
                this._iPort = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="iApplierId", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iApplierId
        {
            get
            {
                return this._iApplierId;
            }
            set
            {
                this._iApplierId = value;
            }
        }

        /// <summary>
        /// The online and offline times keep the same ulong type as in the CU record, but under
        /// tags 5 and 6 instead of 6 and 7.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="iOnlineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOnlineTime
        {
            get
            {
                return this._iOnlineTime;
            }
            set
            {
                this._iOnlineTime = value;
            }
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="iOfflineTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOfflineTime
        {
            get
            {
                return this._iOfflineTime;
            }
            set
            {
                this._iOfflineTime = value;
            }
        }

        /// <summary>
        /// Tags 7 and 8 hold the two durations. As in the CU record, they are plain stored values
        /// with no link to the time fields.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="iDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iDuration
        {
            get
            {
                return this._iDuration;
            }
            set
            {
                this._iDuration = value;
            }
        }

        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="iTotalDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iTotalDuration
        {
            get
            {
                return this._iTotalDuration;
            }
            set
            {
                this._iTotalDuration = value;
            }
        }

        /// <summary>
        /// Same extension hook as the other contracts, kept per instance through this class's own
        /// extensionObject field.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Eleven tagged fields, 1 to 11, mixing varint numbers and length-delimited strings.
    /// iOperateTime and iTimeEnd are independent values, and nothing here checks that one is at or
    /// before the other.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_OperateLog")]
    public class Search_OperateLog : ProtoBuf.IExtensible
    {
        private uint _iMethod;
        private uint _iSubMethod;
        private uint _iApplierId;
        private uint _iTargetIndex;
        private ulong _iOperateTime;
        private ulong _iTimeEnd;
        private uint _iResult;
        /// <summary>
        /// Holds fields that are not declared in this contract. It is created lazily through
        /// GetExtensionObject.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        private string _szSourceID = "";
        private string _szUserName = "";
        private string _szTargetID = "";
        private string _szDescription = "";

        /// <summary>
        /// Tag 1 varint, key byte 0x08. iMethod and iSubMethod are plain uints, and no range or
        /// enum check limits the values they accept.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="iMethod", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iMethod
        {
            get
            {
                return this._iMethod;
            }
            set
            {
                this._iMethod = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="iSubMethod", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iSubMethod
        {
            get
            {
                return this._iSubMethod;
            }
            set
            {
                this._iSubMethod = value;
            }
        }

        /// <summary>
        /// Tag 3 string, key byte (3 &lt;&lt; 3) | 2 = 0x1A. The empty-string default matches the
        /// backing field initializer.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="szSourceID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szSourceID
        {
            get
            {
                return this._szSourceID;
            }
            set
            {
                this._szSourceID = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="szUserName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="iApplierId", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iApplierId
        {
            get
            {
                return this._iApplierId;
            }
            set
            {
                this._iApplierId = value;
            }
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="szTargetID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szTargetID
        {
            get
            {
                return this._szTargetID;
            }
            set
            {
                this._szTargetID = value;
            }
        }

        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="iTargetIndex", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iTargetIndex
        {
            get
            {
                return this._iTargetIndex;
            }
            set
            {
                this._iTargetIndex = value;
            }
        }

        /// <summary>
        /// 64-bit varint under tag 8, key byte 0x40.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="iOperateTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOperateTime
        {
            get
            {
                return this._iOperateTime;
            }
            set
            {
                this._iOperateTime = value;
            }
        }

        /// <summary>
        /// Tag 9, key byte 0x48. The setter does not compare this value with iOperateTime.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=false, Name="iTimeEnd", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iTimeEnd
        {
            get
            {
                return this._iTimeEnd;
            }
            set
            {
                this._iTimeEnd = value;
            }
        }

        /// <summary>
        /// Tag 10 varint, key byte (10 &lt;&lt; 3) | 0 = 0x50. Any uint is accepted, since no set
        /// of result codes is enforced here.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired=false, Name="iResult", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iResult
        {
            get
            {
                return this._iResult;
            }
            set
            {
                this._iResult = value;
            }
        }

        /// <summary>
        /// Tag 11 string, key byte (11 &lt;&lt; 3) | 2 = 0x5A. Tags up to 15 still fit in a
        /// one-byte key, so adding a field as tag 16 or higher costs two key bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired=false, Name="szDescription", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szDescription
        {
            get
            {
                return this._szDescription;
            }
            set
            {
                this._szDescription = value;
            }
        }

        /// <summary>
        /// Extension hook for unknown fields of this contract. It is reached only through
        /// IExtensible.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Ten tagged fields. iOpenTime and iCloseTime are 64-bit values, and the two durations are
    /// 32-bit. No property derives any field from another.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_DialogLog")]
    public class Search_DialogLog : ProtoBuf.IExtensible
    {
        private uint _iChannelIndex;
        private uint _iMediaDir;
        private uint _iApplierId;
        private ulong _iOpenTime;
        private ulong _iCloseTime;
        private uint _iDuration;
        private uint _iCUPUDuration;
        /// <summary>
        /// Null until protobuf-net requests extension storage for this instance.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        private string _szPUID = "";
        private string _szSourceID = "";
        private string _szUserName = "";

        /// <summary>
        /// Tag 1 string, key byte 0x0A. This is the same tag number and name as szPUID in
        /// Search_PULoginLog, but the two messages are separate contracts.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="szPUID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szPUID
        {
            get
            {
                return this._szPUID;
            }
            set
            {
                this._szPUID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="iChannelIndex", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iChannelIndex
        {
            get
            {
                return this._iChannelIndex;
            }
            set
            {
                this._iChannelIndex = value;
            }
        }

        /// <summary>
        /// Plain uint under tag 3, key byte 0x18. The setter places no limit on which values are
        /// allowed.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="iMediaDir", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iMediaDir
        {
            get
            {
                return this._iMediaDir;
            }
            set
            {
                this._iMediaDir = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="szSourceID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szSourceID
        {
            get
            {
                return this._szSourceID;
            }
            set
            {
                this._szSourceID = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="szUserName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="iApplierId", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iApplierId
        {
            get
            {
                return this._iApplierId;
            }
            set
            {
                this._iApplierId = value;
            }
        }

        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="iOpenTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iOpenTime
        {
            get
            {
                return this._iOpenTime;
            }
            set
            {
                this._iOpenTime = value;
            }
        }

        /// <summary>
        /// Tag 8, key byte 0x40. It is not checked against iOpenTime, so a close time earlier than
        /// the open time is stored as given.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="iCloseTime", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iCloseTime
        {
            get
            {
                return this._iCloseTime;
            }
            set
            {
                this._iCloseTime = value;
            }
        }

        [ProtoBuf.ProtoMember(9, IsRequired=false, Name="iDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iDuration
        {
            get
            {
                return this._iDuration;
            }
            set
            {
                this._iDuration = value;
            }
        }

        /// <summary>
        /// Tag 10, key byte 0x50. It is stored separately from iDuration, with no arithmetic
        /// between the two in this class.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired=false, Name="iCUPUDuration", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iCUPUDuration
        {
            get
            {
                return this._iCUPUDuration;
            }
            set
            {
                this._iCUPUDuration = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible hook, the same pattern as the other contracts.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Mixes five string IDs, three uints and one nested message. The field tags are not in
    /// declaration order, since tag 9 is declared before tag 8.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_IMMsg")]
    public class Search_IMMsg : ProtoBuf.IExtensible
    {
        private uint _iMsgId;
        private uint _iHasBeenRecv;
        private uint _iCombMsgOrder;
        /// <summary>
        /// Reference to the nested message. It is null on a new instance, and after deserialization
        /// it stays null when tag 8 is absent.
        /// </summary>
        private IM_Msg _stMsg;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// All five string IDs start as "", which matches each one's DefaultValue("").
        /// </summary>
        private string _szSendDevID = "";
        private string _szSendUserID = "";
        private string _szConfID = "";
        private string _szRecvDevID = "";
        private string _szRecvUserID = "";

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="szSendDevID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szSendDevID
        {
            get
            {
                return this._szSendDevID;
            }
            set
            {
                this._szSendDevID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="szSendUserID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szSendUserID
        {
            get
            {
                return this._szSendUserID;
            }
            set
            {
                this._szSendUserID = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="szConfID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szConfID
        {
            get
            {
                return this._szConfID;
            }
            set
            {
                this._szConfID = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="szRecvDevID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szRecvDevID
        {
            get
            {
                return this._szRecvDevID;
            }
            set
            {
                this._szRecvDevID = value;
            }
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="szRecvUserID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szRecvUserID
        {
            get
            {
                return this._szRecvUserID;
            }
            set
            {
                this._szRecvUserID = value;
            }
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="iMsgId", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iMsgId
        {
            get
            {
                return this._iMsgId;
            }
            set
            {
                this._iMsgId = value;
            }
        }

        /// <summary>
        /// A uint rather than a bool, so any value from 0 to 4294967295 is accepted. No meaning is
        /// given to values other than 0 in this class.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=false, Name="iHasBeenRecv", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iHasBeenRecv
        {
            get
            {
                return this._iHasBeenRecv;
            }
            set
            {
                this._iHasBeenRecv = value;
            }
        }

        /// <summary>
        /// Declared before stMsg but numbered 9. The tag, not the position in the source,
        /// identifies the field on the wire, so moving this declaration is harmless but changing
        /// the number is not.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=false, Name="iCombMsgOrder", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iCombMsgOrder
        {
            get
            {
                return this._iCombMsgOrder;
            }
            set
            {
                this._iCombMsgOrder = value;
            }
        }

        /// <summary>
        /// Tag 8 with DataFormat.Default is written as a length-delimited nested message with key
        /// byte (8 &lt;&lt; 3) | 2 = 0x42. A null value means the field is simply not written.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name="stMsg", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue((string) null)]
        public IM_Msg stMsg
        {
            get
            {
                return this._stMsg;
            }
            set
            {
                // Stores the reference as given. No copy is made in this setter.
                this._stMsg = value;
            }
        }

        /// <summary>
        /// Extension hook for this instance's undeclared fields.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five tagged fields. Four are strings numbered 1 to 4 and one is a uint numbered 5.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_UAInfo")]
    public class Search_UAInfo : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Spelled iApplierID here, while the log contracts use iApplierId. The ProtoMember Name
        /// follows each spelling, so code that matches members by name must use the exact form.
        /// </summary>
        private uint _iApplierID;
        /// <summary>
        /// Lazily filled extension storage. It is null until requested with createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        private string _szDevID = "";
        private string _szDevName = "";
        private string _szUserID = "";
        private string _szUserName = "";

        /// <summary>
        /// Tag 1 string, key byte 0x0A. It defaults to "" and accepts any value without checks.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="szDevID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szDevID
        {
            get
            {
                return this._szDevID;
            }
            set
            {
                this._szDevID = value;
            }
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="szDevName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szDevName
        {
            get
            {
                return this._szDevName;
            }
            set
            {
                this._szDevName = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="szUserID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szUserID
        {
            get
            {
                return this._szUserID;
            }
            set
            {
                this._szUserID = value;
            }
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="szUserName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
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

        /// <summary>
        /// Tag 5 varint, key byte 0x28. An ID of 5 encodes as the two bytes 0x28 0x05.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="iApplierID", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iApplierID
        {
            get
            {
                return this._iApplierID;
            }
            set
            {
                this._iApplierID = value;
            }
        }

        /// <summary>
        /// Same explicit extension hook as the other contracts.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds search criteria for a PU list: a status value, a time range and two strings. Nothing
    /// here checks that iTimeBegin is at or before iTimeEnd, and every field starts at 0 or "".
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name="Search_PUListFilter")]
    public class Search_PUListFilter : ProtoBuf.IExtensible
    {
        private uint _iOnlineStatus;
        private ulong _iTimeBegin;
        private ulong _iTimeEnd;
        /// <summary>
        /// Null until protobuf-net stores undeclared fields for this filter.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        private string _szIDOrName = "";
        private string _szGroupID = "";

        /// <summary>
        /// Tag 1 varint, key byte 0x08. Any uint is accepted, with no set of allowed status values
        /// enforced in this class.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="iOnlineStatus", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0L)]
        public uint iOnlineStatus
        {
            get
            {
                return this._iOnlineStatus;
            }
            set
            {
                this._iOnlineStatus = value;
            }
        }

        /// <summary>
        /// Tags 2 and 3 hold the range bounds as 64-bit varints, each from 1 to 10 bytes on the
        /// wire depending on size.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="iTimeBegin", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iTimeBegin
        {
            get
            {
                return this._iTimeBegin;
            }
            set
            {
                this._iTimeBegin = value;
            }
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="iTimeEnd", DataFormat=ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(0f)]
        public ulong iTimeEnd
        {
            get
            {
                return this._iTimeEnd;
            }
            set
            {
                this._iTimeEnd = value;
            }
        }

        /// <summary>
        /// Tag 4 string, key byte 0x22. It holds text only, and this class does no matching or
        /// splitting.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="szIDOrName", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szIDOrName
        {
            get
            {
                return this._szIDOrName;
            }
            set
            {
                this._szIDOrName = value;
            }
        }

        /// <summary>
        /// Tag 5 string, key byte 0x2A. It defaults to "" like every other string here.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="szGroupID", DataFormat=ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string szGroupID
        {
            get
            {
                return this._szGroupID;
            }
            set
            {
                this._szGroupID = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible hook. The ref field lets the helper create the extension object
        /// only when it is first needed.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
