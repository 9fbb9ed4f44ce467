/*
 * Defines a protobuf-net message holding two repeated fields and two uint settings. Both lists are
 * getter-only and filled by adding items, so neither is ever null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"NTPServer")]
        public class NTPServer : IExtensible
        {
            /// <summary>
            /// Each string goes out as its own tag-1 entry. Nothing here ties an entry to the iPort
            /// value at the same index or keeps the two counts equal.
            /// </summary>
            private readonly List<string> _szAddr = new List<string>();

            [ProtoMember(1, Name = @"szAddr", DataFormat = DataFormat.Default)]
            public List<string> szAddr
            {
                get { return _szAddr; }
            }

            private readonly List<uint> _iPort = new List<uint>();

            /// <summary>
            /// This list is not marked packed, so each uint is written as its own tag-2 varint
            /// rather than in one length-prefixed block.
            /// </summary>
            [ProtoMember(2, Name = @"iPort", DataFormat = DataFormat.TwosComplement)]
            public List<uint> iPort
            {
                get { return _iPort; }
            }

            private uint _iUpdateInterval;

            [DefaultValue(default(uint))]
            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iUpdateInterval")]
            public uint iUpdateInterval
            {
                get { return _iUpdateInterval; }
                set { _iUpdateInterval = value; }
            }
            /// <summary>
            /// This is a uint with a default of zero, and nothing limits it to 0 or 1.
            /// </summary>
            private uint _bUpdateImmediately;

            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bUpdateImmediately"), DefaultValue(default(uint))]
            public uint bUpdateImmediately
            {
                get { return _bUpdateImmediately; }
                set { _bUpdateImmediately = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
