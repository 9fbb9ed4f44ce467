/*
 * Declares two protobuf-net message contracts that contain only data. CmpResult carries two opaque
 * byte arrays and one signed number. Kickout carries two unsigned numbers and four strings. Fields
 * are matched by tag, and values equal to their DefaultValue are not written. Both classes keep an
 * extension object, so tags they do not declare are preserved on re-serialization.
 */
using System;

namespace GARNEMEX.UserConfig
{
    using ProtoBuf;
    using System.ComponentModel;




    /// <summary>
    /// Three optional fields. Both byte arrays are null by default, so readers must check them
    /// before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmpResult")]
    public class CmpResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Raw bytes, written length-delimited and skipped when null. A missing tag 1 leaves the
        /// property null.
        /// </summary>
        private byte[] _iPermission; 
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iPermission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] iPermission { get { return _iPermission; } set { _iPermission = value; } }

        private int _iLevel;
        /// <summary>
        /// A signed varint that is omitted at 0. Negative values take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iLevel { get { return _iLevel; } set { _iLevel = value; } }

        private byte[] _channel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] channel { get { return _channel; } set { _channel = value; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Six optional fields with tags 1 to 6. An instance left at its defaults serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Kickout")]
    public class Kickout : global::ProtoBuf.IExtensible
    {
        private uint _iReason;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iReason { get { return _iReason; } set { _iReason = value; } }

        private string _szTargetId = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szTargetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szTargetId { get { return _szTargetId; } set { _szTargetId = value; } }

        private string _szDevID = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"szDevID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szDevID { get { return _szDevID; } set { _szDevID = value; } }

        /// <summary>
        /// An unsigned varint that is omitted at 0, so a zero value and an absent field read back
        /// the same.
        /// </summary>
        private uint _iTargetApplierID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iTargetApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iTargetApplierID { get { return _iTargetApplierID; } set { _iTargetApplierID = value; } }
        private string _szSourceId = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"szSourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szSourceId
        {
            get { return _szSourceId; }
            set { _szSourceId = value; }
        }

        private string _szAddr = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"szAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szAddr
        {
            get { return _szAddr; }
            set { _szAddr = value; }
        }
        /// <summary>
        /// IExtension and Extensible resolve through the ProtoBuf using directive to the same types
        /// as the fully qualified names used in the other contracts.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
