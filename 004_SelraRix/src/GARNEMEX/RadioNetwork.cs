/*
 * Models one protobuf-net message of 25 tagged members: strings, unsigned and signed counters,
 * repeated uint lists, a byte-array field and a nested WallTime. Every scalar starts at the value
 * named in its DefaultValue. Protobuf-net skips it on write while unchanged and leaves it at that
 * value when an input omits its tag, so a zero counter and an absent one read back alike.
 * RadioNetworkAll carries a list of these, and the extension object keeps any unknown tags across
 * a read and a write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"RadioNetwork")]
        public class RadioNetwork : IExtensible
        {
            /// <summary>
            /// This is a uint, so any value round-trips unchanged, and nothing in the class limits
            /// it to 0 or 1.
            /// </summary>
            private uint _bEnable;

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bEnable"), DefaultValue(default(uint))]
            public uint bEnable
            {
                get { return _bEnable; }
                set { _bEnable = value; }
            }
            /// <summary>
            /// This getter-only list is written as one tag-2 varint per item, not packed. Merging
            /// input into an existing instance appends the new items after the current ones.
            /// </summary>
            private readonly List<uint> _iTypeAll = new List<uint>();

            [ProtoMember(2, Name = @"iTypeAll", DataFormat = DataFormat.TwosComplement)]
            public List<uint> iTypeAll
            {
                get { return _iTypeAll; }
            }

            /// <summary>
            /// This is a plain uint with no range check against iTypeAll or any other member. Zero
            /// is the default and is omitted on write.
            /// </summary>
            private uint _iTypeIndex;

            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTypeIndex"), DefaultValue(default(uint))]
            public uint iTypeIndex
            {
                get { return _iTypeIndex; }
                set { _iTypeIndex = value; }
            }
            private string _szModuleName = "";

            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szModuleName"), DefaultValue("")]
            public string szModuleName
            {
                get { return _szModuleName; }
                set { _szModuleName = value; }
            }
            private string _szUserName = "";

            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szUserName"), DefaultValue("")]
            public string szUserName
            {
                get { return _szUserName; }
                set { _szUserName = value; }
            }
            /// <summary>
            /// Unlike the string fields, this is a byte array that starts null. A null value is
            /// left out of the output and an absent tag 6 leaves it null, so readers must handle
            /// null.
            /// </summary>
            private byte[] _szPassword = null;

            [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szPassword"), DefaultValue(null)]
            public byte[] szPassword
            {
                get { return _szPassword; }
                set { _szPassword = value; }
            }
            private string _szAPN = "";

            [DefaultValue("")]
            [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szAPN")]
            public string szAPN
            {
                get { return _szAPN; }
                set { _szAPN = value; }
            }
            private string _szAccessNum = "";

            [ProtoMember(8, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szAccessNum"), DefaultValue("")]
            public string szAccessNum
            {
                get { return _szAccessNum; }
                set { _szAccessNum = value; }
            }
            private string _szCardNum = "";

            [DefaultValue("")]
            [ProtoMember(9, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szCardNum")]
            public string szCardNum
            {
                get { return _szCardNum; }
                set { _szCardNum = value; }
            }
            private uint _bOnline;

            [ProtoMember(10, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bOnline"), DefaultValue(default(uint))]
            public uint bOnline
            {
                get { return _bOnline; }
                set { _bOnline = value; }
            }
            /// <summary>
            /// This holds repeated uints, not one value. Each entry is its own tag-11 varint, and
            /// the list keeps input order.
            /// </summary>
            private readonly List<uint> _iSignalLevel = new List<uint>();

            [ProtoMember(11, Name = @"iSignalLevel", DataFormat = DataFormat.TwosComplement)]
            public List<uint> iSignalLevel
            {
                get { return _iSignalLevel; }
            }

            /// <summary>
            /// This is signed but written as TwosComplement, not ZigZag. A value such as -1 costs
            /// ten bytes on the wire, while small positive values take one or two.
            /// </summary>
            private int _iOnlineTime;

            [DefaultValue(default(int))]
            [ProtoMember(12, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iOnlineTime")]
            public int iOnlineTime
            {
                get { return _iOnlineTime; }
                set { _iOnlineTime = value; }
            }
            /// <summary>
            /// Uses the same signed varint encoding as iOnlineTime. Negative values are accepted
            /// but are large on the wire, and nothing above int.MaxValue fits.
            /// </summary>
            private int _iTrafficDownload;

            [DefaultValue(default(int))]
            [ProtoMember(13, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficDownload")]
            public int iTrafficDownload
            {
                get { return _iTrafficDownload; }
                set { _iTrafficDownload = value; }
            }
            /// <summary>
            /// The explicit default(int) initializer is zero, so this behaves exactly like the
            /// uninitialized int fields around it.
            /// </summary>
            private int _iTrafficUpload = default(int);

            [DefaultValue(default(int))]
            [ProtoMember(14, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficUpload")]
            public int iTrafficUpload
            {
                get { return _iTrafficUpload; }
                set { _iTrafficUpload = value; }
            }
            /// <summary>
            /// Unlike the int traffic fields above, this is unsigned. Zero is its default and is
            /// omitted on write.
            /// </summary>
            private uint _iSpeedDownload;

            [DefaultValue(default(uint))]
            [ProtoMember(15, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iSpeedDownload")]
            public uint iSpeedDownload
            {
                get { return _iSpeedDownload; }
                set { _iSpeedDownload = value; }
            }
            private uint _iSpeedUpload;

            [DefaultValue(default(uint))]
            [ProtoMember(16, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iSpeedUpload")]
            public uint iSpeedUpload
            {
                get { return _iSpeedUpload; }
                set { _iSpeedUpload = value; }
            }
            /// <summary>
            /// Tags 17 to 19 are independent uints. Nothing here checks them against one another or
            /// against any range.
            /// </summary>
            private uint _iTrafficYear;

            [ProtoMember(17, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficYear"), DefaultValue(default(uint))]
            public uint iTrafficYear
            {
                get { return _iTrafficYear; }
                set { _iTrafficYear = value; }
            }
            private uint _iTrafficMonth;

            [ProtoMember(18, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficMonth"), DefaultValue(default(uint))]
            public uint iTrafficMonth
            {
                get { return _iTrafficMonth; }
                set { _iTrafficMonth = value; }
            }
            /// <summary>
            /// default(uint) is zero, the same as leaving the field uninitialized, and it matches
            /// the DefaultValue.
            /// </summary>
            private uint _iTrafficDay = default(uint);

            [DefaultValue(default(uint))]
            [ProtoMember(19, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficDay")]
            public uint iTrafficDay
            {
                get { return _iTrafficDay; }
                set { _iTrafficDay = value; }
            }
            private uint _iTrafficLastTime;

            [ProtoMember(20, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTrafficLastTime"), DefaultValue(default(uint))]
            public uint iTrafficLastTime
            {
                get { return _iTrafficLastTime; }
                set { _iTrafficLastTime = value; }
            }
            /// <summary>
            /// This nested WallTime message is null until it is set or read. A null is not written
            /// and an absent tag 21 leaves it null, so readers must check it before use.
            /// </summary>
            private WallTime _stLastTime = null;

            [ProtoMember(21, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stLastTime"), DefaultValue(null)]
            public WallTime stLastTime
            {
                get { return _stLastTime; }
                set { _stLastTime = value; }
            }
            /// <summary>
            /// This is a plain uint with no range check, and zero is omitted on write.
            /// </summary>
            private uint _iMonthDay;

            [ProtoMember(22, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iMonthDay"), DefaultValue(default(uint))]
            public uint iMonthDay
            {
                get { return _iMonthDay; }
                set { _iMonthDay = value; }
            }
            /// <summary>
            /// This is stored as a uint. Any non-zero value is kept as given, and nothing here
            /// turns it into a bool.
            /// </summary>
            private uint _bRebootAfterDialingFatalErr;

            [DefaultValue(default(uint))]
            [ProtoMember(23, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bRebootAfterDialingFatalErr")]
            public uint bRebootAfterDialingFatalErr
            {
                get { return _bRebootAfterDialingFatalErr; }
                set { _bRebootAfterDialingFatalErr = value; }
            }
            /// <summary>
            /// Tags 24 and 25 are the highest in this message. A new member must take an unused
            /// tag, because reusing one would make old data decode into the wrong member.
            /// </summary>
            private string _szIMEI_MEID = "";

            [DefaultValue("")]
            [ProtoMember(24, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szIMEI_MEID")]
            public string szIMEI_MEID
            {
                get { return _szIMEI_MEID; }
                set { _szIMEI_MEID = value; }
            }
            private string _szICCID = "";

            [DefaultValue("")]
            [ProtoMember(25, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szICCID")]
            public string szICCID
            {
                get { return _szICCID; }
                set { _szICCID = value; }
            }
            /// <summary>
            /// Holds tags read from input that this class does not declare, so they are written
            /// back unchanged on the next serialization. GetExtensionObject creates it lazily only
            /// when called with createIfMissing true.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
