/*
 * Describes a protobuf-net message of four uint settings and an optional nested NTPServer. The
 * scalars start at zero, which equals their defaults, so zeros are not written and missing tags
 * read as zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"TimeSource")]
        public class TimeSource : IExtensible
        {
            /// <summary>
            /// This is unsigned, so only values from 0 to uint.MaxValue fit, and the class applies
            /// no further range.
            /// </summary>
            private uint _iTimeZone;

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iTimeZone"), DefaultValue(default(uint))]
            public uint iTimeZone
            {
                get { return _iTimeZone; }
                set { _iTimeZone = value; }
            }
            private uint _bDST;

            [DefaultValue(default(uint))]
            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bDST")]
            public uint bDST
            {
                get { return _bDST; }
                set { _bDST = value; }
            }
            /// <summary>
            /// This is null until it is assigned or decoded, and an absent tag 3 leaves it null.
            /// Callers must check it before reaching its lists or settings.
            /// </summary>
            private NTPServer _stNTPServer = null;

            [DefaultValue(null)]
            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stNTPServer")]
            public NTPServer stNTPServer
            {
                get { return _stNTPServer; }
                set { _stNTPServer = value; }
            }
            /// <summary>
            /// This is an independent uint with a default of zero. Nothing here ties its value to
            /// whether stNTPServer is set.
            /// </summary>
            private uint _iNTP;

            [DefaultValue(default(uint))]
            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iNTP")]
            public uint iNTP
            {
                get { return _iNTP; }
                set { _iNTP = value; }
            }
            /// <summary>
            /// This is a plain uint, omitted on write while it is zero.
            /// </summary>
            private uint _iGPS;

            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iGPS"), DefaultValue(default(uint))]
            public uint iGPS
            {
                get { return _iGPS; }
                set { _iGPS = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
