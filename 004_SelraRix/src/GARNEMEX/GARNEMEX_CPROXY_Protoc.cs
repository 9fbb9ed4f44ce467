/*
 * Defines three protobuf-net message contracts whose tags 1 to 6 have the same names, types and
 * varint encoding. The second and third classes add two strings at tags 7 and 8 and are otherwise
 * identical. None of the classes has logic of its own: protobuf-net reads and writes them through
 * the attributes, so the tag numbers fix the wire format, not the member order or the names.
 * Because the first six tags agree, bytes written from one class parse into another, and tags that
 * a class does not declare are kept in its extension object rather than dropped. No class depends
 * on another or on any order of calls.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GARNEMEX
{
    /// <summary>
    /// Carries only the six numeric fields. A payload written from either later class can still be
    /// read into it, and that payload's szAddr and szFTPID then go into the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FTP_SESSION_OPEN_Stage1")]  
    public class FTP_SESSION_OPEN_Stage1 : IExtensible
    {

        private uint _iVersion;

        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, protobuf-net skips the field when it is
        /// 0, so a reader cannot tell an explicit 0 from an absent tag. For example, 0 writes no
        /// bytes, while 300 writes the tag byte 0x08 followed by the varint bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"iVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        private uint _iFTPSessionID;

        [ProtoMember(2, IsRequired = false, Name=@"iFTPSessionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iFTPSessionID
        {
            get { return _iFTPSessionID; }
            set { _iFTPSessionID = value; }
        }
        private long _iKeyLow;

        /// <summary>
        /// TwosComplement writes a long as a plain varint rather than ZigZag, so any negative value
        /// such as -1 takes ten payload bytes while small positive values stay short. Switching the
        /// DataFormat would make payloads already written decode to different numbers.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"iKeyLow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyLow
        {
            get { return _iKeyLow; }
            set { _iKeyLow = value; }
        }
        private long _iKeyHigh;

        [ProtoMember(4, IsRequired = false, Name=@"iKeyHigh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyHigh
        {
            get { return _iKeyHigh; }
            set { _iKeyHigh = value; }
        }
        private uint _iCmdPort;

        [ProtoMember(5, IsRequired = false, Name=@"iCmdPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCmdPort
        {
            get { return _iCmdPort; }
            set { _iCmdPort = value; }
        }
        private uint _iDataPort;

        [ProtoMember(6, IsRequired = false, Name=@"iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        /// <summary>
        /// Holds tags found on the wire that this class does not declare, so they are written back
        /// when the object is serialized again. It stays null until protobuf-net asks for it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This explicit IExtensible member is called by protobuf-net.
        /// Extensible.GetExtensionObject creates the store in extensionObject when createIfMissing
        /// is true and none exists yet; otherwise it returns the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds two strings at tags 7 and 8 to the six numeric fields. Its tag layout matches
    /// FTP_SESSION_OPEN_Stage3 exactly, so each class can be read as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FTP_SESSION_OPEN_Stage2")]  
    public class FTP_SESSION_OPEN_Stage2 : IExtensible
    {

        private uint _iVersion;

        [ProtoMember(1, IsRequired = false, Name=@"iVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        private uint _iFTPSessionID;

        [ProtoMember(2, IsRequired = false, Name=@"iFTPSessionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iFTPSessionID
        {
            get { return _iFTPSessionID; }
            set { _iFTPSessionID = value; }
        }
        private long _iKeyLow;

        [ProtoMember(3, IsRequired = false, Name=@"iKeyLow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyLow
        {
            get { return _iKeyLow; }
            set { _iKeyLow = value; }
        }
        private long _iKeyHigh;

        [ProtoMember(4, IsRequired = false, Name=@"iKeyHigh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyHigh
        {
            get { return _iKeyHigh; }
            set { _iKeyHigh = value; }
        }
        private uint _iCmdPort;

        [ProtoMember(5, IsRequired = false, Name=@"iCmdPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCmdPort
        {
            get { return _iCmdPort; }
            set { _iCmdPort = value; }
        }
        private uint _iDataPort;

        [ProtoMember(6, IsRequired = false, Name=@"iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        /// <summary>
        /// Starts as an empty string, so a message without tag 7 reads back as "" rather than null.
        /// With DefaultValue "" an empty string is also left out of the output, as is a null
        /// assigned through the setter.
        /// </summary>
        private string _szAddr = "";

        [ProtoMember(7, IsRequired = false, Name=@"szAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szAddr
        {
            get { return _szAddr; }
            set { _szAddr = value; }
        }
        private string _szFTPID = "";

        [ProtoMember(8, IsRequired = false, Name=@"szFTPID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szFTPID
        {
            get { return _szFTPID; }
            set { _szFTPID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same tag numbers, types and defaults as FTP_SESSION_OPEN_Stage2. To keep the two
    /// wire-compatible, any change to one has to be made to both.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FTP_SESSION_OPEN_Stage3")]  
    public class FTP_SESSION_OPEN_Stage3 : IExtensible
    {

        private uint _iVersion;

        [ProtoMember(1, IsRequired = false, Name=@"iVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        private uint _iFTPSessionID;

        [ProtoMember(2, IsRequired = false, Name=@"iFTPSessionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iFTPSessionID
        {
            get { return _iFTPSessionID; }
            set { _iFTPSessionID = value; }
        }
        private long _iKeyLow;

        [ProtoMember(3, IsRequired = false, Name=@"iKeyLow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyLow
        {
            get { return _iKeyLow; }
            set { _iKeyLow = value; }
        }
        private long _iKeyHigh;

        [ProtoMember(4, IsRequired = false, Name=@"iKeyHigh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iKeyHigh
        {
            get { return _iKeyHigh; }
            set { _iKeyHigh = value; }
        }
        private uint _iCmdPort;

        [ProtoMember(5, IsRequired = false, Name=@"iCmdPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iCmdPort
        {
            get { return _iCmdPort; }
            set { _iCmdPort = value; }
        }
        private uint _iDataPort;

        [ProtoMember(6, IsRequired = false, Name=@"iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        private string _szAddr = "";

        [ProtoMember(7, IsRequired = false, Name=@"szAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szAddr
        {
            get { return _szAddr; }
            set { _szAddr = value; }
        }
        private string _szFTPID = "";

        [ProtoMember(8, IsRequired = false, Name=@"szFTPID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string szFTPID
        {
            get { return _szFTPID; }
            set { _szFTPID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
