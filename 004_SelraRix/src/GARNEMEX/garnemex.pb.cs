/*
 * Defines protobuf-net message contracts for events and for the actions tied to them, so instances
 * can be written to and read from the protocol buffer wire format. Event_Source holds one event
 * with its time, identifiers, numeric values and position fields. Event_SourceSaved nests an
 * Event_Source and adds an index and processing fields, and Event_Action_Snapshot nests an
 * Event_Action_Email; the other classes are flat. Every class keeps wire fields it has no member
 * for in its own extension object through IExtensible. Every backing field starts at the same
 * value as its DefaultValue attribute, so an omitted field and a field left at its default read
 * back the same.
 */
namespace GARNEMEX
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// One event record in which every member is optional on the wire, so a message with no fields
    /// at all decodes to an Event_Source whose values equal the initializers below.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Source")]
    public class Event_Source : IExtensible
    {
        /// <summary>
        /// Backing fields start at the same values as the DefaultValue attributes on the
        /// properties. When writing, protobuf-net omits a field equal to its DefaultValue, and when
        /// reading it leaves the initializer in place if the field is absent, so the initializer
        /// and the attribute must be changed together.
        /// </summary>
        private uint _iEventType;
        /// <summary>
        /// Null by default; protobuf-net writes nothing for a null message field, so a reader gets
        /// null back rather than an empty WallTime.
        /// </summary>
        private PUConfig.WallTime _stTime;
        private uint _iSubDevIdx;
        private uint _iValue;
        private uint _bEnd;
        private string _szID = "";
        private string _szDevID = "";
        private string _szEventDesc = "";
        /// <summary>
        /// lng and lat start at 200 rather than 0, matching DefaultValue(200L) on their properties.
        /// Example: with lat left at 200 nothing is written for tag 10 and a reader gets 200; with
        /// lat set to 0 the value is written explicitly, because 0 now differs from the default.
        /// </summary>
        private uint _lng = 200;
        private uint _lat = 200;
        /// <summary>
        /// Holds fields read from the wire that have no matching ProtoMember here; protobuf-net
        /// fills it through GetExtensionObject and writes its contents back on serialization, so
        /// such fields survive a read followed by a rewrite.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement on a uint means a plain varint: values below 128 take one byte, and each
        /// further 7 bits adds a byte, up to five bytes for uint.MaxValue.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="iEventType", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iEventType
        {
            get
            {
                return this._iEventType;
            }
            set
            {
                this._iEventType = value;
            }
        }

        /// <summary>
        /// Embedded WallTime message written length-prefixed under tag 2; DefaultValue(null) makes
        /// protobuf-net skip it while it is unset.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(2, IsRequired=false, Name="stTime", DataFormat=DataFormat.Default)]
        public GARNEMEX.PUConfig.WallTime stTime
        {
            get
            {
                return this._stTime;
            }
            set
            {
                this._stTime = value;
            }
        }

        /// <summary>
        /// Strings are written as length-prefixed UTF-8. The empty string equals the DefaultValue
        /// and is never written, so a reader cannot tell an empty szID from an absent one.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        /// <summary>
        /// Tag 6 is declared between tags 3 and 4. The wire identifies members by number, not by
        /// declaration order, so this placement has no effect, but a number once used must keep its
        /// meaning and type or data already written will misread.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="szDevID", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="iSubDevIdx", DataFormat=DataFormat.TwosComplement)]
        public uint iSubDevIdx
        {
            get
            {
                return this._iSubDevIdx;
            }
            set
            {
                this._iSubDevIdx = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="iValue", DataFormat=DataFormat.TwosComplement)]
        public uint iValue
        {
            get
            {
                return this._iValue;
            }
            set
            {
                this._iValue = value;
            }
        }

        /// <summary>
        /// Stored as a uint rather than a bool, so the wire carries whatever number is set, not
        /// only 0 or 1; 0 is the default and is omitted on write.
        /// </summary>
        [DefaultValue(0L), ProtoMember(7, IsRequired=false, Name="bEnd", DataFormat=DataFormat.TwosComplement)]
        public uint bEnd
        {
            get
            {
                return this._bEnd;
            }
            set
            {
                this._bEnd = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="szEventDesc", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szEventDesc
        {
            get
            {
                return this._szEventDesc;
            }
            set
            {
                this._szEventDesc = value;
            }
        }

        /// <summary>
        /// Changing this DefaultValue without also changing the initializer of _lng, or the
        /// reverse, would make a value equal to the new default disappear on write and come back as
        /// the initializer on read.
        /// </summary>
        [DefaultValue(200L), ProtoMember(9, IsRequired=false, Name="lng", DataFormat=DataFormat.TwosComplement)]
        public uint lng
        {
            get
            {
                return this._lng;
            }
            set
            {
                this._lng = value;
            }
        }

        [DefaultValue(200L), ProtoMember(10, IsRequired=false, Name="lat", DataFormat=DataFormat.TwosComplement)]
        public uint lat
        {
            get
            {
                return this._lat;
            }
            set
            {
                this._lat = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible implementation called by protobuf-net. With createIfMissing false,
        /// the helper returns null when no extension store exists yet. With true, it allocates the
        /// store in extensionObject through the ref parameter.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps one Event_Source together with an index and processing fields; the event travels
    /// inside this record as an embedded message under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_SourceSaved")]
    public class Event_SourceSaved : IExtensible
    {
        private Event_Source _stEvent;
        /// <summary>
        /// Zero is the default and is not written, so an index of 0 and a missing index read back
        /// identically.
        /// </summary>
        private uint _iEventIndex;
        private uint _bProcessed;
        private string _szProcesserID = "";
        private string _szProcesserDesc = "";
        private IExtension extensionObject;

        /// <summary>
        /// Null unless set or read from the wire; a saved record can be serialized without an
        /// event, and it then decodes with stEvent null.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="stEvent", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public Event_Source stEvent
        {
            get
            {
                return this._stEvent;
            }
            set
            {
                this._stEvent = value;
            }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="iEventIndex", DataFormat=DataFormat.TwosComplement)]
        public uint iEventIndex
        {
            get
            {
                return this._iEventIndex;
            }
            set
            {
                this._iEventIndex = value;
            }
        }

        /// <summary>
        /// A uint value like bEnd: any number round-trips, and zero is omitted on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="bProcessed", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint bProcessed
        {
            get
            {
                return this._bProcessed;
            }
            set
            {
                this._bProcessed = value;
            }
        }

        /// <summary>
        /// szProcesserID and szProcesserDesc start empty and are written only when they hold a
        /// non-empty string.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="szProcesserID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szProcesserID
        {
            get
            {
                return this._szProcesserID;
            }
            set
            {
                this._szProcesserID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="szProcesserDesc", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szProcesserDesc
        {
            get
            {
                return this._szProcesserDesc;
            }
            set
            {
                this._szProcesserDesc = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Flat message of one string ID and three uints, with tag numbers following declaration order;
    /// any member left empty or zero is not written.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_PURecord")]
    public class Event_Action_PURecord : IExtensible
    {
        private uint _iIndex;
        private uint _iPreRecord;
        private uint _iPostRecord;
        private string _szID = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        /// <summary>
        /// iPreRecord and iPostRecord are plain varint uints with no unit or range enforced here;
        /// any uint value is accepted and round-trips unchanged.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="iPreRecord", DataFormat=DataFormat.TwosComplement)]
        public uint iPreRecord
        {
            get
            {
                return this._iPreRecord;
            }
            set
            {
                this._iPreRecord = value;
            }
        }

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="iPostRecord", DataFormat=DataFormat.TwosComplement)]
        public uint iPostRecord
        {
            get
            {
                return this._iPostRecord;
            }
            set
            {
                this._iPostRecord = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as Event_Action_PURecord, but the string fields are szPUID and szNRUID and the
    /// last number is iFileLen, with tags 1 to 4 in declaration order.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_EventRecord")]
    public class Event_Action_EventRecord : IExtensible
    {
        private uint _iIndex;
        private uint _iFileLen;
        private string _szPUID = "";
        private string _szNRUID = "";
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="szPUID", DataFormat=DataFormat.Default)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired=false, Name="szNRUID", DataFormat=DataFormat.Default)]
        public string szNRUID
        {
            get
            {
                return this._szNRUID;
            }
            set
            {
                this._szNRUID = value;
            }
        }

        /// <summary>
        /// A uint, so the largest value it can carry is 4294967295; the setter does no checking.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="iFileLen", DataFormat=DataFormat.TwosComplement)]
        public uint iFileLen
        {
            get
            {
                return this._iFileLen;
            }
            set
            {
                this._iFileLen = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three optional fields whose tag numbers follow declaration order; bAction is a uint, like
    /// the other b-prefixed members in these contracts.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_AlertOut")]
    public class Event_Action_AlertOut : IExtensible
    {
        private uint _iIndex;
        private uint _bAction;
        private string _szID = "";
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default)]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="bAction", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint bAction
        {
            get
            {
                return this._bAction;
            }
            set
            {
                this._bAction = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Four string fields, stored as given with no format checks in the setters, and each written
    /// only when non-empty. Event_Action_Snapshot embeds this contract as stEmail.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_Email")]
    public class Event_Action_Email : IExtensible
    {
        private string _szReceiverAddr = "";
        private string _sCcAddr = "";
        private string _sBccAddr = "";
        private string _szTitle = "";
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="szReceiverAddr", DataFormat=DataFormat.Default)]
        public string szReceiverAddr
        {
            get
            {
                return this._szReceiverAddr;
            }
            set
            {
                this._szReceiverAddr = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="sCcAddr", DataFormat=DataFormat.Default), DefaultValue("")]
        public string sCcAddr
        {
            get
            {
                return this._sCcAddr;
            }
            set
            {
                this._sCcAddr = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sBccAddr", DataFormat=DataFormat.Default), DefaultValue("")]
        public string sBccAddr
        {
            get
            {
                return this._sBccAddr;
            }
            set
            {
                this._sBccAddr = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="szTitle", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szTitle
        {
            get
            {
                return this._szTitle;
            }
            set
            {
                this._szTitle = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The largest action contract here, with nine fields, one of them the nested
    /// Event_Action_Email message at tag 8. bLocal, bUpload, bEmail and bAttach are independent
    /// uints, and nothing in this class ties bEmail to stEmail being set.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_Snapshot")]
    public class Event_Action_Snapshot : IExtensible
    {
        private uint _iIndex;
        private uint _iDuration;
        private uint _bLocal;
        private uint _bUpload;
        private uint _bEmail;
        private string _szID = "";
        private string _szNRUID = "";
        private Event_Action_Email _stEmail;
        private uint _bAttach;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="iDuration", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(4, IsRequired=false, Name="bLocal", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint bLocal
        {
            get
            {
                return this._bLocal;
            }
            set
            {
                this._bLocal = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="bUpload", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint bUpload
        {
            get
            {
                return this._bUpload;
            }
            set
            {
                this._bUpload = value;
            }
        }

        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="bEmail", DataFormat=DataFormat.TwosComplement)]
        public uint bEmail
        {
            get
            {
                return this._bEmail;
            }
            set
            {
                this._bEmail = value;
            }
        }

        [DefaultValue(""), ProtoMember(7, IsRequired=false, Name="szNRUID", DataFormat=DataFormat.Default)]
        public string szNRUID
        {
            get
            {
                return this._szNRUID;
            }
            set
            {
                this._szNRUID = value;
            }
        }

        /// <summary>
        /// Null by default and then skipped on write. When set, it is written as a length-prefixed
        /// embedded message, and its own empty strings are omitted inside it.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="stEmail", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public Event_Action_Email stEmail
        {
            get
            {
                return this._stEmail;
            }
            set
            {
                this._stEmail = value;
            }
        }

        [DefaultValue(0L), ProtoMember(9, IsRequired=false, Name="bAttach", DataFormat=DataFormat.TwosComplement)]
        public uint bAttach
        {
            get
            {
                return this._bAttach;
            }
            set
            {
                this._bAttach = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two string fields, both omitted on the wire while empty.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_SMS")]
    public class Event_Action_SMS : IExtensible
    {
        private string _szID = "";
        private string _szCardNum = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="szCardNum", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szCardNum
        {
            get
            {
                return this._szCardNum;
            }
            set
            {
                this._szCardNum = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The only contract in this set with a signed field: iOnlineTime is an int, while iThrough is
    /// a uint.
    /// </summary>
    [ProtoContract(Name="Event_Action_Online"), Serializable]
    public class Event_Action_Online : IExtensible
    {
        private int _iOnlineTime;
        private uint _iThrough;
        private IExtension extensionObject;

        /// <summary>
        /// Signed int with TwosComplement encoding. A negative value such as -1 is sign-extended to
        /// 64 bits and takes ten bytes on the wire, while 0 is the default and is not written.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="iOnlineTime", DataFormat=DataFormat.TwosComplement)]
        public int iOnlineTime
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="iThrough", DataFormat=DataFormat.TwosComplement)]
        public uint iThrough
        {
            get
            {
                return this._iThrough;
            }
            set
            {
                this._iThrough = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An ID plus three uints; iCommand and iParam are carried as raw numbers, with no validation
    /// or mapping in this contract.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_PTZ")]
    public class Event_Action_PTZ : IExtensible
    {
        private uint _iIndex;
        private uint _iCommand;
        private uint _iParam;
        private string _szID = "";
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default)]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="iCommand", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iCommand
        {
            get
            {
                return this._iCommand;
            }
            set
            {
                this._iCommand = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="iParam", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iParam
        {
            get
            {
                return this._iParam;
            }
            set
            {
                this._iParam = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Minimal action contract made of an ID and an index under tags 1 and 2.
    /// </summary>
    [ProtoContract(Name="Event_Action_AudioOut"), Serializable]
    public class Event_Action_AudioOut : IExtensible
    {
        private uint _iIndex;
        private string _szID = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="iIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint iIndex
        {
            get
            {
                return this._iIndex;
            }
            set
            {
                this._iIndex = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// bSoundAlert uses tag 3, after the two strings, even though its backing field is declared
    /// first; the order of backing fields has no effect on serialization.
    /// </summary>
    [Serializable, ProtoContract(Name="Event_Action_ShowMsg")]
    public class Event_Action_ShowMsg : IExtensible
    {
        private uint _bSoundAlert;
        private string _szID = "";
        private string _szText = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="szID", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get
            {
                return this._szID;
            }
            set
            {
                this._szID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="szText", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szText
        {
            get
            {
                return this._szText;
            }
            set
            {
                this._szText = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="bSoundAlert", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint bSoundAlert
        {
            get
            {
                return this._bSoundAlert;
            }
            set
            {
                this._bSoundAlert = value;
            }
        }

        /// <summary>
        /// The same helper call as in the other contracts; each instance owns its own extension
        /// store.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
