/*
 * Protobuf-net message contracts for event-linkage settings. An Event_LinkAction pairs a base
 * record and a weekly schedule with lists of Event_Source triggers and Event_Action entries, and
 * Event_LinkAction_Notify carries just those two lists. Each Event_Action holds numeric counters
 * plus optional nested action payloads, two of which, Event_Action_Custom and
 * Event_Action_OpenDialog, are defined here. Every property only wraps its backing field.
 * Protobuf-net reads and writes them by their ProtoMember tags, skips scalars equal to their
 * DefaultValue and leaves out null nested messages. Each class keeps an IExtension object so
 * fields with unknown tags survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GARNEMEX
{
    /// <summary>
    /// Tags 1 to 3 are the wire identity of these fields. Renaming a property is harmless, but
    /// changing or reusing a tag number makes data written earlier decode into the wrong field or
    /// be kept only as an unknown field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_Action_Custom")]
    public class Event_Action_Custom : IExtensible
    {
        public Event_Action_Custom() { }

        /// <summary>
        /// The initializer equals the DefaultValue. Protobuf-net leaves out a value equal to the
        /// default when writing, so the reader relies on the initializer to restore it; if the two
        /// disagreed, an unset field would come back changed after a round trip.
        /// </summary>
        private string  _szID = "";
        [ProtoMember(1, IsRequired = false, Name = @"szID", DataFormat = DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get { return _szID; }
            set { _szID = value; }
        }
        private uint _iIndex = default(uint);
        /// <summary>
        /// TwosComplement on a uint gives a plain varint of seven bits per byte: an index of 5
        /// costs one byte and 300 costs two. Zero costs nothing, because it matches the default and
        /// is skipped.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"iIndex", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iIndex
        {
            get { return _iIndex; }
            set { _iIndex = value; }
        }
        /// <summary>
        /// There is no initializer, so the array stays null until set. DefaultValue(null) lets a
        /// null array be skipped on write and read back as null.
        /// </summary>
        private byte[] _pContentData;
        [ProtoMember(3, IsRequired = false, Name = @"pContentData", DataFormat = DataFormat.Default), DefaultValue(null)]
        public byte[] pContentData
        {
            get { return _pContentData; }
            set { _pContentData = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class doesn't know, so they are written back out when the
        /// object is serialized again. Protobuf-net creates it lazily, and with createIfMissing
        /// false the call can return null.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and is
        /// not a public member of the class.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Each string here starts as its DefaultValue and each uint at 0, so a freshly constructed
    /// instance serializes to an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_Action_OpenDialog")]
    public class Event_Action_OpenDialog : IExtensible
    {
        public Event_Action_OpenDialog() { }

        private string _szUserID = "";
        [ProtoMember(1, IsRequired = false, Name = @"szUserID", DataFormat = DataFormat.Default), DefaultValue("")]
        public string szUserID
        {
            get { return _szUserID; }
            set { _szUserID = value; }
        }

        private string _szID = "";
        [ProtoMember(2, IsRequired = false, Name = @"szID", DataFormat = DataFormat.Default), DefaultValue("")]
        public string szID
        {
            get { return _szID; }
            set { _szID = value; }
        }
        private uint _iChannelIndex = default(uint);
        [ProtoMember(3, IsRequired = false, Name = @"iChannelIndex", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }
        private uint _iStreamIndex = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"iStreamIndex", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iStreamIndex
        {
            get { return _iStreamIndex; }
            set { _iStreamIndex = value; }
        }
        /// <summary>
        /// Carries a media direction as a raw uint rather than the typed enum, so values such as
        /// the Layer_GARNEMEX_MEDIADIR_Type flags must be cast when set or read.
        /// </summary>
        private uint _iAVStreamDir = default(uint);
        /// <summary>
        /// Example: a value carrying both audio directions is 4 | 8 = 12, the TALKONLY member.
        /// Adding video send gives 13, which matches no named member, so test bits with &amp;
        /// rather than equality.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"iAVStreamDir", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iAVStreamDir
        {
            get { return _iAVStreamDir; }
            set { _iAVStreamDir = value; }
        }
        private uint _bRecord = default(uint);
        [ProtoMember(6, IsRequired = false, Name = @"bRecord", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint bRecord
        {
            get { return _bRecord; }
            set { _bRecord = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags 1 to 4 are scalar counters, and tags 5 to 16 are nested messages that each default to
    /// null and are written only when set. Nothing in this class ties iAction to which nested field
    /// is filled, so any mix, including none, serializes and deserializes unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_Action")]
    public class Event_Action : IExtensible
    {
        public Event_Action() { }

        private uint _iAction = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"iAction", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iAction
        {
            get { return _iAction; }
            set { _iAction = value; }
        }
        private uint _iCount = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"iCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iCount
        {
            get { return _iCount; }
            set { _iCount = value; }
        }
        private uint _iDelay = default(uint);
        [ProtoMember(3, IsRequired = false, Name = @"iDelay", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iDelay
        {
            get { return _iDelay; }
            set { _iDelay = value; }
        }
        private uint _iInterval = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"iInterval", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iInterval
        {
            get { return _iInterval; }
            set { _iInterval = value; }
        }
        /// <summary>
        /// Readers must null-check this and every nested action field below. An instance built by
        /// the constructor, or decoded from a message lacking the tag, leaves it null.
        /// </summary>
        private Event_Action_PURecord _puRecord;
        [ProtoMember(5, IsRequired = false, Name = @"puRecord", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_PURecord puRecord
        {
            get { return _puRecord; }
            set { _puRecord = value; }
        }
        private Event_Action_AlertOut _alertOut;
        [ProtoMember(6, IsRequired = false, Name = @"alertOut", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_AlertOut alertOut
        {
            get { return _alertOut; }
            set { _alertOut = value; }
        }
        private Event_Action_Snapshot _snapshot;
        [ProtoMember(7, IsRequired = false, Name = @"snapshot", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_Snapshot snapshot
        {
            get { return _snapshot; }
            set { _snapshot = value; }
        }
        private Event_Action_PTZ _ptz;
        [ProtoMember(8, IsRequired = false, Name = @"ptz", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_PTZ ptz
        {
            get { return _ptz; }
            set { _ptz = value; }
        }
        private Event_Action_AudioOut _audioOut;
        [ProtoMember(9, IsRequired = false, Name = @"audioOut", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_AudioOut audioOut
        {
            get { return _audioOut; }
            set { _audioOut = value; }
        }
        private Event_Action_SMS _sms;

        [ProtoMember(10, IsRequired = false, Name = @"sms", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_SMS sms
        {
            get { return _sms; }
            set { _sms = value; }
        }
        private Event_Action_Email _email;
        [ProtoMember(11, IsRequired = false, Name = @"email", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_Email email
        {
            get { return _email; }
            set { _email = value; }
        }
        private Event_Action_ShowMsg _showMsg;

        [ProtoMember(12, IsRequired = false, Name = @"showMsg", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_ShowMsg showMsg
        {
            get { return _showMsg; }
            set { _showMsg = value; }
        }
        private Event_Action_EventRecord _eventRecord;

        [ProtoMember(13, IsRequired = false, Name = @"eventRecord", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_EventRecord eventRecord
        {
            get { return _eventRecord; }
            set { _eventRecord = value; }
        }
        private Event_Action_Custom _custom;
        [ProtoMember(14, IsRequired = false, Name = @"custom", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_Custom custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
        private Event_Action_Online _online;

        [ProtoMember(15, IsRequired = false, Name = @"online", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_Online online
        {
            get { return _online; }
            set { _online = value; }
        }
        private Event_Action_OpenDialog _openDialog;
        [ProtoMember(16, IsRequired = false, Name = @"openDialog", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_Action_OpenDialog openDialog
        {
            get { return _openDialog; }
            set { _openDialog = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Scalars start at their defaults as in the other contracts, while the two WallTime bounds
    /// have no initializer.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_LinkAction_Base")]
    public class Event_LinkAction_Base : IExtensible
    {
        public Event_LinkAction_Base() { }

        private string _szName = "";
        [ProtoMember(1, IsRequired = false, Name = @"szName", DataFormat = DataFormat.Default), DefaultValue("")]
        public string szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        private uint _bEnable = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"bEnable", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }
        private uint _iType = default(uint);

        [ProtoMember(3, IsRequired = false, Name = @"iType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        /// <summary>
        /// Stays null until assigned, and with DefaultValue(null) a missing bound is simply absent
        /// from the message. Readers can't assume both stBegin and stEnd are present.
        /// </summary>
        private PUConfig.WallTime _stBegin;

        [ProtoMember(4, IsRequired = false, Name = @"stBegin", DataFormat = DataFormat.Default), DefaultValue(null)]
        public PUConfig.WallTime stBegin
        {
            get { return _stBegin; }
            set { _stBegin = value; }
        }
        private PUConfig.WallTime _stEnd;
        [ProtoMember(5, IsRequired = false, Name = @"stEnd", DataFormat = DataFormat.Default), DefaultValue(null)]
        public PUConfig.WallTime stEnd
        {
            get { return _stEnd; }
            set { _stEnd = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags run 1 to 5 in declaration order, with the scalar iSourceInterval at tag 4 between the
    /// two lists.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_LinkAction")]
    public class Event_LinkAction : IExtensible
    {
        public Event_LinkAction() { }

        /// <summary>
        /// The explicit null matches DefaultValue(null), so an unset base is omitted on write and
        /// stays null on read.
        /// </summary>
        private Event_LinkAction_Base _stBase = null;
        [ProtoMember(1, IsRequired = false, Name = @"stBase", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Event_LinkAction_Base stBase
        {
            get { return _stBase; }
            set { _stBase = value; }
        }

        private PUConfig.WeekTimeSlice _stWeek = null;
        [ProtoMember(2, IsRequired = false, Name = @"stWeek", DataFormat = DataFormat.Default), DefaultValue(null)]
        public PUConfig.WeekTimeSlice stWeek
        {
            get { return _stWeek; }
            set { _stWeek = value; }
        }

        /// <summary>
        /// The list is readonly and created eagerly, so pSource is never null and has no setter.
        /// Protobuf-net fills it by adding decoded items, so deserializing into an instance that
        /// already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<Event_Source> _pSource = new List<Event_Source>();
        /// <summary>
        /// Each element is written as its own tag-3 entry in list order. An empty list writes
        /// nothing and reads back as an empty list, not null.
        /// </summary>
        [ProtoMember(3, Name = @"pSource", DataFormat = DataFormat.Default)]
        public List<Event_Source> pSource
        {
            get { return _pSource; }
        }
        
        private uint _iSourceInterval = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"iSourceInterval", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint iSourceInterval
        {
            get { return _iSourceInterval; }
            set { _iSourceInterval = value; }
        }

        /// <summary>
        /// The same ownership rule as pSource applies: callers add to or clear this list in place,
        /// and item order is kept through a round trip.
        /// </summary>
        private readonly List<Event_Action> _pAction = new List<Event_Action>();
        [ProtoMember(5, Name = @"pAction", DataFormat = DataFormat.Default)]
        public List<Event_Action> pAction
        {
            get { return _pAction; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries only the source and action lists, under tags 1 and 2 rather than the 3 and 5 used in
    /// Event_LinkAction. The two message types are therefore not interchangeable on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Event_LinkAction_Notify")]
    public class Event_LinkAction_Notify : IExtensible
    {
        public Event_LinkAction_Notify() { }

        private readonly List<Event_Source> _pSource = new List<Event_Source>();
        [ProtoMember(1, Name = @"pSource", DataFormat = DataFormat.Default)]
        public List<Event_Source> pSource
        {
            get { return _pSource; }
        }

        private readonly List<Event_Action> _pAction = new List<Event_Action>();
        [ProtoMember(2, Name = @"pAction", DataFormat = DataFormat.Default)]
        public List<Event_Action> pAction
        {
            get { return _pAction; }
        }
        /// <summary>
        /// IExtension and Extensible resolve through the ProtoBuf using directive, so this behaves
        /// the same as the fully qualified form in the other classes.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
