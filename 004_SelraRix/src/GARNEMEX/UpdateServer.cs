/*
 * Holds a protobuf-net message with an address, port, user name, byte-array password, a uint
 * setting and a path under tags 1 to 6. Strings default to empty and uints to zero, and both are
 * omitted while unchanged.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"UpdateServer")]
        public class UpdateServer : IExtensible
        {
            private string _szAddr = "";

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szAddr"), DefaultValue("")]
            public string szAddr
            {
                get { return _szAddr; }
                set { _szAddr = value; }
            }
            /// <summary>
            /// This is encoded as a varint: 80 takes one byte and 8080 takes two. Zero is the
            /// default and is not written.
            /// </summary>
            private uint _iPort;

            [DefaultValue(default(uint))]
            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iPort")]
            public uint iPort
            {
                get { return _iPort; }
                set { _iPort = value; }
            }
            private string _szUserName = "";

            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szUserName"), DefaultValue("")]
            public string szUserName
            {
                get { return _szUserName; }
                set { _szUserName = value; }
            }
            /// <summary>
            /// Unlike the string passwords in EmailServer and RegisterServer, this is a byte array
            /// that starts null. A null array is left out of the output, and an absent tag 4 leaves
            /// it null.
            /// </summary>
            private byte[] _szPassword = null;

            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szPassword"), DefaultValue(null)]
            public byte[] szPassword
            {
                get { return _szPassword; }
                set { _szPassword = value; }
            }
            /// <summary>
            /// This is a plain uint with a default of zero, and the class defines no set of allowed
            /// values.
            /// </summary>
            private uint _iProto;

            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iProto"), DefaultValue(default(uint))]
            public uint iProto
            {
                get { return _iProto; }
                set { _iProto = value; }
            }
            private string _szPath = "";

            [DefaultValue("")]
            [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szPath")]
            public string szPath
            {
                get { return _szPath; }
                set { _szPath = value; }
            }
            /// <summary>
            /// Unknown tags decoded from input are kept here for the next write.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
