/*
 * Protocol Buffers message classes for image geometry, serialized with protobuf-net: ImageSize and
 * ImageRect hold unsigned pixel values and RelativeSize holds float fractions. Each property's
 * ProtoMember number, not its C# name, identifies the field on the wire, so renaming a property
 * keeps compatibility but changing a number does not. Every class implements IExtensible, so
 * fields it does not declare are kept in its extension object.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    /// <summary>
    /// ImageSize carries a width and a height as unsigned integers; both are optional and default
    /// to 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ImageSize")]
    public class ImageSize : global::ProtoBuf.IExtensible
    {
        private uint _iWidth;
        /// <summary>
        /// TwosComplement writes the uint as a plain varint. With DefaultValue 0, protobuf-net
        /// skips the field when the value is 0, so a reader cannot tell 0 from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iWidth
        {
            get { return _iWidth; }
            set { _iWidth = value; }
        }
        private uint _iHeight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iHeight
        {
            get { return _iHeight; }
            set { _iHeight = value; }
        }
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It holds
        /// fields of the message that this class does not declare, so they are written back out
        /// when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RelativeSize")]
    public class RelativeSize : global::ProtoBuf.IExtensible
    {
        private float _fWidth;
        /// <summary>
        /// FixedSize stores the float as a 4-byte IEEE value rather than a varint; the default 0.0
        /// is left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fWidth", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
        public float fWidth
        {
            get { return _fWidth; }
            set { _fWidth = value; }
        }
        private float _fHeight;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
        public float fHeight
        {
            get { return _fHeight; }
            set { _fHeight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Rectangle as top-left corner plus size, numbered 1 to 4 in the order left, top, width,
    /// height.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ImageRect")]
    public class ImageRect : global::ProtoBuf.IExtensible
    {
        private uint _iLeft;
        /// <summary>
        /// Unsigned, so a rectangle cannot start left of or above the origin.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iLeft
        {
            get { return _iLeft; }
            set { _iLeft = value; }
        }
        private uint _iTop;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iTop
        {
            get { return _iTop; }
            set { _iTop = value; }
        }
        private uint _iWidth;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iWidth
        {
            get { return _iWidth; }
            set { _iWidth = value; }
        }
        private uint _iHeight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iHeight
        {
            get { return _iHeight; }
            set { _iHeight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
