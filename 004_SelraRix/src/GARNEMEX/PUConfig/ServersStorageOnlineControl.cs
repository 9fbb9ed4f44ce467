/*
 * Defines protobuf-net message contracts for server endpoints, storage schedule, media and rules,
 * recording and snapshot requests, and timed online control. The classes only hold values and have
 * no other behaviour. Each property's ProtoMember tag, not its place in the source, fixes the wire
 * field number, so tags must not change if earlier encodings are to stay readable. Scalar and
 * string members carry a DefaultValue that protobuf-net uses to skip writing a field equal to it.
 * Composite classes nest others by reference, and every class implements IExtensible so that
 * fields it does not declare survive a read-modify-write round trip.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace GARNEMEX.PUConfig
{
    /// <summary>
    /// The ProtoContract Name, not the C# class name, is what identifies this message in
    /// protobuf-net's contract and schema output.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DDNS")]
    public class DDNS : ProtoBuf.IExtensible {
        /// <summary>
        /// This is a signed int with default 0. Under TwosComplement a zero is left off the wire,
        /// while a negative value such as -1 becomes a ten-byte varint, because protobuf
        /// sign-extends negative int32 values to 64 bits.
        /// </summary>
        private int _bDDNS = default(int);
        private string _szDDNSProvider = "";
        private string _szDDNSAddr = "";
        private string _szDDNSUserName = "";
        /// <summary>
        /// Unlike the string fields, this one starts as null rather than empty. Its
        /// DefaultValue(null) matches that, so a fresh instance writes no field 5 at all.
        /// </summary>
        private byte[] _szDDNSPassword;
        private string _szDynamicName = "";
        /// <summary>
        /// This is protobuf-net's store for incoming fields that match no declared member. It stays
        /// null until GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, a zero is not emitted, and a reader that
        /// gets no field 1 keeps the initializer value, which is also 0. So a receiver cannot tell
        /// an explicit 0 from an absent field, and the same holds for every defaulted scalar in
        /// these classes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bDDNS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bDDNS
        {
            get { return _bDDNS; }
            set { _bDDNS = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szDDNSProvider", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szDDNSProvider
        {
            get { return _szDDNSProvider; }
            set { _szDDNSProvider = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"szDDNSAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szDDNSAddr
        {
            get { return _szDDNSAddr; }
            set { _szDDNSAddr = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"szDDNSUserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szDDNSUserName
        {
            get { return _szDDNSUserName; }
            set { _szDDNSUserName = value; }
        }

        /// <summary>
        /// Field 5 carries raw bytes as a length-delimited field, so no text encoding is applied on
        /// write or read. Turning the bytes into or out of text is up to the caller.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"szDDNSPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] szDDNSPassword
        {
            get { return _szDDNSPassword; }
            set { _szDDNSPassword = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"szDynamicName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szDynamicName
        {
            get { return _szDynamicName; }
            set { _szDynamicName = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// This is an explicit interface implementation, reachable only through an IExtensible
        /// reference. Passing the field by ref lets the library allocate and store the extension
        /// object on first use when createIfMissing is true; with false it returns the current
        /// field, which may be null. Every class below repeats this body over its own field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Groups six optional sub-messages, each defaulting to null. A null member is not written, so
    /// an encoded Servers may carry any subset of the sections and a reader must null-check each
    /// property before use.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Servers")]
    public class Servers : ProtoBuf.IExtensible {
        private RegisterServer _stRegisterServer = null;
        private UpdateServer _stUpdateServer = null;
        private TimeSource _stTimeSource = null;
        private DDNS _stDDNS = null;
        private EmailServer _stEmailServer = null;
        /// <summary>
        /// Uses the same RegisterServer type as field 1 but its own tag 6, so the two are encoded
        /// and decoded as separate submessages. Assigning one object to both properties writes its
        /// contents twice, and decoding then yields two distinct instances.
        /// </summary>
        private RegisterServer _stReserveServer = null;
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stRegisterServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public RegisterServer stRegisterServer
        {
            get { return _stRegisterServer; }
            set { _stRegisterServer = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stUpdateServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public UpdateServer stUpdateServer
        {
            get { return _stUpdateServer; }
            set { _stUpdateServer = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stTimeSource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TimeSource stTimeSource
        {
            get { return _stTimeSource; }
            set { _stTimeSource = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"stDDNS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DDNS stDDNS
        {
            get { return _stDDNS; }
            set { _stDDNS = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"stEmailServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public EmailServer stEmailServer
        {
            get { return _stEmailServer; }
            set { _stEmailServer = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stReserveServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public RegisterServer stReserveServer
        {
            get { return _stReserveServer; }
            set { _stReserveServer = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Field numbering here starts at 2 and tag 1 is not declared. If incoming data does carry a
    /// field 1, it is kept in the extension object rather than mapped to a property.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Storage_Schedule")]
    public class Storage_Schedule : ProtoBuf.IExtensible {
        /// <summary>
        /// The two WeekTimeSlice members under tags 2 and 3 are independent, and a null in either
        /// means that field is absent from the encoded message.
        /// </summary>
        private WeekTimeSlice _stWeekSnapshot = null;
        private WeekTimeSlice _stWeekRecord = null;
        private uint _bRecordAudio = default(uint);
        private WallTime _stBegin = null;
        private WallTime _stEnd = null;
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stWeekSnapshot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WeekTimeSlice stWeekSnapshot
        {
            get { return _stWeekSnapshot; }
            set { _stWeekSnapshot = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stWeekRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WeekTimeSlice stWeekRecord
        {
            get { return _stWeekRecord; }
            set { _stWeekRecord = value; }
        }

        /// <summary>
        /// This is a uint with TwosComplement, which for an unsigned value is a plain varint: 1
        /// takes one byte and 4294967295 takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bRecordAudio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordAudio
        {
            get { return _bRecordAudio; }
            set { _bRecordAudio = value; }
        }

        /// <summary>
        /// stBegin and stEnd are independent optional WallTime references. The properties perform
        /// no ordering or null checks, so after decoding either, both or neither may be set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"stBegin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WallTime stBegin
        {
            get { return _stBegin; }
            set { _stBegin = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WallTime stEnd
        {
            get { return _stEnd; }
            set { _stEnd = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Declaration order differs from tag order here: the two strings are declared first but use
    /// tags 7 and 8, while the numeric fields use 1 to 4. protobuf-net writes members in ascending
    /// tag order, so on the wire the numbers precede the names.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Storage_Media")]
    public class Storage_Media : ProtoBuf.IExtensible {
        private string _szMediaName = @"";
        private string _szFSName = @"";
        private uint _iStorageMediaType = default(uint);
        private uint _iTotalSpace = default(uint);
        private uint _iFreeSpace = default(uint);
        private uint _bFormated = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// The verbatim literal @"" is the same empty string as the "" used in DDNS, so an empty
        /// name is likewise not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"szMediaName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(@"")]
        public string szMediaName
        {
            get { return _szMediaName; }
            set { _szMediaName = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"szFSName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(@"")]
        public string szFSName
        {
            get { return _szFSName; }
            set { _szFSName = value; }
        }

        /// <summary>
        /// Tag 1 is declared third in the source but is written first in the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iStorageMediaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iStorageMediaType
        {
            get { return _iStorageMediaType; }
            set { _iStorageMediaType = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iTotalSpace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTotalSpace
        {
            get { return _iTotalSpace; }
            set { _iTotalSpace = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iFreeSpace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iFreeSpace
        {
            get { return _iFreeSpace; }
            set { _iFreeSpace = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bFormated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bFormated
        {
            get { return _bFormated; }
            set { _bFormated = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Holds five unsigned settings on tags 1 to 5, matching declaration order. Each defaults to 0,
    /// and a zero is left off the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Storage_Rule")]
    public class Storage_Rule : ProtoBuf.IExtensible {
        private uint _iNoSpaceRule = default(uint);
        private uint _iAlarmSpace = default(uint);
        private uint _iReserveDays = default(uint);
        private uint _iRecordFileLength = default(uint);
        private uint _bRecordGPS = default(uint);
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iNoSpaceRule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iNoSpaceRule
        {
            get { return _iNoSpaceRule; }
            set { _iNoSpaceRule = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iAlarmSpace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iAlarmSpace
        {
            get { return _iAlarmSpace; }
            set { _iAlarmSpace = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iReserveDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iReserveDays
        {
            get { return _iReserveDays; }
            set { _iReserveDays = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iRecordFileLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iRecordFileLength
        {
            get { return _iRecordFileLength; }
            set { _iRecordFileLength = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"bRecordGPS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordGPS
        {
            get { return _bRecordGPS; }
            set { _bRecordGPS = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// The smallest contract here, with two uint fields. When both are 0, an encoded instance
    /// contains no fields and serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Storage_Format")]
    public class Storage_Format : ProtoBuf.IExtensible {
        private uint _iAction = default(uint);
        private uint _iPercent = default(uint);
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iAction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iAction
        {
            get { return _iAction; }
            set { _iAction = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iPercent
        {
            get { return _iPercent; }
            set { _iPercent = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Numeric fields and one string follow declaration order on tags 1 to 5.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ManualRecord")]
    public class ManualRecord : ProtoBuf.IExtensible {
        private uint _bStart = default(uint);
        private uint _iLength = default(uint);
        /// <summary>
        /// Starts as "", so reading the property on a fresh instance, or on a decoded one that
        /// lacked field 3, yields an empty string rather than null.
        /// </summary>
        private string _szFileName = "";
        private uint _iChannelIndex = default(uint);
        private uint _iFileType = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// The property does no clamping, so any nonzero value is stored and sent exactly as
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bStart
        {
            get { return _bStart; }
            set { _bStart = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iLength
        {
            get { return _iLength; }
            set { _iLength = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"szFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szFileName
        {
            get { return _szFileName; }
            set { _szFileName = value; }
        }

        /// <summary>
        /// In this message iChannelIndex is tag 4, while in Picture the same name sits on tag 2.
        /// Tags are scoped to each message, so matching property names do not imply matching field
        /// numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iFileType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iFileType
        {
            get { return _iFileType; }
            set { _iFileType = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Members are declared in tag order 1, 3, 2. The encoder sorts by tag, so szFTPID is written
    /// before iCycleCount even though it is declared after it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Snapshot")]
    public class Snapshot : ProtoBuf.IExtensible {
        private uint _bStart = default(uint);
        private string _szFTPID = @"";
        private uint _iCycleCount = default(uint);
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bStart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bStart
        {
            get { return _bStart; }
            set { _bStart = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iCycleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCycleCount
        {
            get { return _iCycleCount; }
            set { _iCycleCount = value; }
        }

        /// <summary>
        /// Tag 2 here, whereas Picture places its szFTPID on tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szFTPID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(@"")]
        public string szFTPID
        {
            get { return _szFTPID; }
            set { _szFTPID = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Holds one string, one uint and one optional submessage on tags 1 to 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Picture")]
    public class Picture : ProtoBuf.IExtensible {
        private string _szFTPID = @"";
        private uint _iChannelIndex = default(uint);
        private WallTime _stBeginTime = null;
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szFTPID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(@"")]
        public string szFTPID
        {
            get { return _szFTPID; }
            set { _szFTPID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iChannelIndex
        {
            get { return _iChannelIndex; }
            set { _iChannelIndex = value; }
        }

        /// <summary>
        /// This is the only submessage member in the class. When it is null, field 3 is omitted,
        /// and a decoded message without field 3 leaves stBeginTime null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stBeginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WallTime stBeginTime
        {
            get { return _stBeginTime; }
            set { _stBeginTime = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Holds four uint flags and a string under tags 1 to 5. Storage_Rule puts its bRecordGPS on
    /// tag 5 but this class uses tag 3, so the two messages do not share field numbers for that
    /// name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RecordStatus")]
    public class RecordStatus : ProtoBuf.IExtensible {
        private uint _bRecordVideo = default(uint);
        private uint _bRecordAudio = default(uint);
        private uint _bRecordGPS = default(uint);
        private uint _bRecordImage = default(uint);
        private string _pFileNames = @"";
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bRecordVideo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordVideo
        {
            get { return _bRecordVideo; }
            set { _bRecordVideo = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bRecordAudio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordAudio
        {
            get { return _bRecordAudio; }
            set { _bRecordAudio = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bRecordGPS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordGPS
        {
            get { return _bRecordGPS; }
            set { _bRecordGPS = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bRecordImage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bRecordImage
        {
            get { return _bRecordImage; }
            set { _bRecordImage = value; }
        }

        /// <summary>
        /// This is a single string under tag 5, not a repeated field, so it decodes to one value.
        /// By the protobuf rule for singular fields, if field 5 appears more than once, the last
        /// occurrence is kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pFileNames", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(@"")]
        public string pFileNames
        {
            get { return _pFileNames; }
            set { _pFileNames = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Four scalar settings on tags 1 to 4. iOnlineTime is the only signed member, while its
    /// neighbours are uint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OnlineControlOne")]
    public class OnlineControlOne : ProtoBuf.IExtensible {
        private uint _iTrigger = default(uint);
        private uint _iEvent = default(uint);
        private int _iOnlineTime = default(int);
        private uint _iThrough = default(uint);
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iTrigger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTrigger
        {
            get { return _iTrigger; }
            set { _iTrigger = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iEvent
        {
            get { return _iEvent; }
            set { _iEvent = value; }
        }

        /// <summary>
        /// Being signed with TwosComplement rather than ZigZag, -1 costs ten bytes on the wire
        /// while small positive values cost one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iOnlineTime
        {
            get { return _iOnlineTime; }
            set { _iOnlineTime = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iThrough", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iThrough
        {
            get { return _iThrough; }
            set { _iThrough = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Holds a repeated string list plus two scalars.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OnlineEventSMS")]
    public class OnlineEventSMS : ProtoBuf.IExtensible {
        /// <summary>
        /// Readonly and created at construction, so the list is never null. Callers and
        /// protobuf-net alike add to this instance rather than replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _szCardNum = new System.Collections.Generic.List<string>();
        private string _szContent = "";
        private uint _bReply = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// Has no setter and no DefaultValue, because repeated fields are written as one tag-1
        /// entry per element: an empty list writes nothing and three entries write three. Decoding
        /// into an instance that already holds entries appends to them rather than replacing them.
        /// DataFormat.Default makes each string a length-prefixed UTF-8 value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"szCardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<string> szCardNum
        {
            get { return _szCardNum; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szContent
        {
            get { return _szContent; }
            set { _szContent = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bReply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bReply
        {
            get { return _bReply; }
            set { _bReply = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Members are declared in tag order 9, 1, 8. The nested TimeSliceOnlineCtrl and
    /// TimeSliceOnlineCtrls types are declared inside this class, so outside code must qualify them
    /// as OnlineControl.TimeSliceOnlineCtrls and OnlineControl.TimeSliceOnlineCtrl.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OnlineControl")]
    public class OnlineControl : ProtoBuf.IExtensible {
        /// <summary>
        /// Outer level of a two-deep list: each TimeSliceOnlineCtrls entry holds its own stDay list
        /// of TimeSliceOnlineCtrl. For example, two outer entries with three and one inner items
        /// encode as two field-1 submessages, the first holding three field-1 submessages of its
        /// own and the second holding one.
        /// </summary>
        private readonly System.Collections.Generic.List<TimeSliceOnlineCtrls> _stWeek = new System.Collections.Generic.List<TimeSliceOnlineCtrls>();
        private uint _bPowerOnOnline = default(uint);
        private OnlineEventSMS _stRESMS = null;
        private IExtension extensionObject;

        /// <summary>
        /// Declared first in the source but written last, after field 1 and field 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"bPowerOnOnline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bPowerOnOnline
        {
            get { return _bPowerOnOnline; }
            set { _bPowerOnOnline = value; }
        }

        /// <summary>
        /// Get-only like OnlineEventSMS.szCardNum, so decoding adds elements to the readonly list,
        /// and decoding into a populated instance appends to what is already there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"stWeek", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TimeSliceOnlineCtrls> stWeek
        {
            get { return _stWeek; }
        }

        /// <summary>
        /// Reuses the standalone OnlineEventSMS contract as an optional submessage under tag 8,
        /// omitted when null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"stRESMS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public OnlineEventSMS stRESMS
        {
            get { return _stRESMS; }
            set { _stRESMS = value; }
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion

        /// <summary>
        /// Pairs one DayTimeSlice with one OnlineControlOne on tags 1 and 2. Either may be null
        /// after decoding, so a reader should check both before use.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TimeSliceOnlineCtrl")]
        public class TimeSliceOnlineCtrl : ProtoBuf.IExtensible {
            private DayTimeSlice _stTime = null;
            private OnlineControlOne _stRCO = null;
            private IExtension extensionObject;

            /// <summary>
            /// A null value leaves field 1 out of this inner message; it does not clear anything
            /// held by the enclosing lists.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [DefaultValue(null)]
            public DayTimeSlice stTime
            {
                get { return _stTime; }
                set { _stTime = value; }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stRCO", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [DefaultValue(null)]
            public OnlineControlOne stRCO
            {
                get { return _stRCO; }
                set { _stRCO = value; }
            }

            #region IExtensible Members

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            #endregion
        }

        /// <summary>
        /// Wraps a list so that OnlineControl.stWeek can hold lists of TimeSliceOnlineCtrl.
        /// protobuf has no repeated-of-repeated field, so each inner list travels as one
        /// submessage.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TimeSliceOnlineCtrls")]
        public class TimeSliceOnlineCtrls : ProtoBuf.IExtensible {
            /// <summary>
            /// Follows the same readonly-list pattern as the outer level: never null, and appended
            /// to when decoded.
            /// </summary>
            private readonly System.Collections.Generic.List<TimeSliceOnlineCtrl> _stDay = new System.Collections.Generic.List<TimeSliceOnlineCtrl>();
            private IExtension extensionObject;

            /// <summary>
            /// Each element is written as its own tag-1 submessage inside the wrapper, so element
            /// order in the list is preserved on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name = @"stDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public System.Collections.Generic.List<TimeSliceOnlineCtrl> stDay
            {
                get { return _stDay; }
            }

            #region IExtensible Members
            /// <summary>
            /// Same extension handling as the other classes. Each nesting level keeps its own
            /// unknown fields in its own extension object.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            #endregion
        }
    }

}
