/*
 * Defines a protobuf-net message of an address, credentials and four uint settings under tags 1 to
 * 7. Each member is skipped on write while it equals its DefaultValue, and it keeps its initial
 * value when input lacks the tag. For that reason each initializer and its DefaultValue must
 * agree.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"RegisterServer")]
        public class RegisterServer : IExtensible
        {
            private string _szAddr = "";

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szAddr"), DefaultValue("")]
            public string szAddr
            {
                get { return _szAddr; }
                set { _szAddr = value; }
            }
            /// <summary>
            /// This is a varint-encoded uint. Zero is the default, so a port left at zero is never
            /// written and reads back as zero.
            /// </summary>
            private uint _iPort;

            [DefaultValue(default(uint))]
            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iPort")]
            public uint iPort
            {
                get { return _iPort; }
                set { _iPort = value; }
            }
            private uint _iProto;

            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iProto"), DefaultValue(default(uint))]
            public uint iProto
            {
                get { return _iProto; }
                set { _iProto = value; }
            }
            /// <summary>
            /// Zero is both the initial value and the default, and the class sets no lower or upper
            /// bound on it.
            /// </summary>
            private uint _iKeepAliveTimeout;

            [DefaultValue(default(uint))]
            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iKeepAliveTimeout")]
            public uint iKeepAliveTimeout
            {
                get { return _iKeepAliveTimeout; }
                set { _iKeepAliveTimeout = value; }
            }
            private string _szUserName = "";

            [DefaultValue("")]
            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szUserName")]
            public string szUserName
            {
                get { return _szUserName; }
                set { _szUserName = value; }
            }
            private string _szPassword = "";

            [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szPassword"), DefaultValue("")]
            public string szPassword
            {
                get { return _szPassword; }
                set { _szPassword = value; }
            }
            /// <summary>
            /// This starts at 1, matching DefaultValue((uint)1). A value of 1 is omitted on write
            /// and an input without tag 7 yields 1, while 0 differs from the default and is written
            /// out explicitly. Changing the initializer or the DefaultValue without the other would
            /// turn an absent tag into a different value.
            /// </summary>
            private uint _iStreamPathWay = 1;

            [DefaultValue((uint)1)]
            [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iStreamPathWay")]
            public uint iStreamPathWay
            {
                get { return _iStreamPathWay; }
                set { _iStreamPathWay = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
