/*
 * Holds one protobuf-net message of four strings and two uint settings under tags 1 to 6. Strings
 * start empty and uints start at zero, matching each DefaultValue. Members still at their default
 * are skipped when writing, and they keep that value when an input lacks their tag.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"EmailServer")]
        public class EmailServer : IExtensible
        {
            private string _szServerAddr = "";

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szServerAddr"), DefaultValue("")]
            public string szServerAddr
            {
                get { return _szServerAddr; }
                set { _szServerAddr = value; }
            }
            /// <summary>
            /// This is written as a plain varint (TwosComplement): 127 takes one byte and 128 takes
            /// two. Zero equals the default and is omitted, so a stored zero and an absent value
            /// read back the same.
            /// </summary>
            private uint _iServerPort;

            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iServerPort"), DefaultValue(default(uint))]
            public uint iServerPort
            {
                get { return _iServerPort; }
                set { _iServerPort = value; }
            }
            private string _szUserName = "";

            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szUserName"), DefaultValue("")]
            public string szUserName
            {
                get { return _szUserName; }
                set { _szUserName = value; }
            }
            private string _szPassword = "";

            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szPassword"), DefaultValue("")]
            public string szPassword
            {
                get { return _szPassword; }
                set { _szPassword = value; }
            }
            private string _szSenderAddr = "";

            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szSenderAddr"), DefaultValue("")]
            public string szSenderAddr
            {
                get { return _szSenderAddr; }
                set { _szSenderAddr = value; }
            }
            /// <summary>
            /// This is a uint, not a bool. Any value is kept and encoded as given, and nothing here
            /// limits it to 0 or 1.
            /// </summary>
            private uint _bSSLEnable;

            [DefaultValue(default(uint))]
            [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bSSLEnable")]
            public uint bSSLEnable
            {
                get { return _bSSLEnable; }
                set { _bSSLEnable = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
