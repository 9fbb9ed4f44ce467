/*
 * Defines two protobuf-net messages: MiscLight, which holds two unsigned values, and MiscHardware,
 * which pairs an unsigned type value with an optional nested MiscLight. Every field is optional
 * and is left out of the output when it equals its declared default.
 */
using System.ComponentModel;

using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "MiscLight")]
    public class MiscLight : IExtensible
    {
        private uint _iOpenMode;
        private uint _iPower;
        /// <summary>
        /// Both MiscLight fields use varint encoding. A zero value matches the default and is not
        /// written.
        /// </summary>
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "iOpenMode", DataFormat = DataFormat.TwosComplement)]
        public uint iOpenMode
        {
            get
            {
                return this._iOpenMode;
            }
            set
            {
                this._iOpenMode = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "iPower", DataFormat = DataFormat.TwosComplement)]
        public uint iPower
        {
            get
            {
                return this._iPower;
            }
            set
            {
                this._iPower = value;
            }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they can be
        /// written back out on a later serialize. GetExtensionObject creates it lazily, and only
        /// when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "MiscHardware")]
    public class MiscHardware : IExtensible
    {
        private uint _iType;
        /// <summary>
        /// Starts as null. With DefaultValue(null), a null reference is not written, so readers of
        /// a MiscHardware must handle a missing MiscLight.
        /// </summary>
        private MiscLight _stMiscLight;
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "iType", DataFormat = DataFormat.TwosComplement)]
        public uint iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }
        [DefaultValue(null), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "stMiscLight", DataFormat = DataFormat.Default)]
        public MiscLight stMiscLight
        {
            get
            {
                return this._stMiscLight;
            }
            set
            {
                this._stMiscLight = value;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
