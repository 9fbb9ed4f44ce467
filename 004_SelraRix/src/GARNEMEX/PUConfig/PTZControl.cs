/*
 * Defines a protobuf-net message for one control request: a required command number, a stop flag,
 * three generic unsigned parameters, an optional preset name and an optional embedded Cruise. The
 * class gives the parameters no meaning, so the reader of each command decides how it uses them.
 */
using System.ComponentModel;
using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "PTZControl")]
    public class PTZControl : IExtensible
    {
        private uint _iPTZCommand;
        private uint _bStop;
        private uint _iParam1;
        private uint _iParam2;
        private uint _iParam3;
        /// <summary>
        /// Empty by default, and an empty name is not written.
        /// </summary>
        private string _szPresetName = "";
        /// <summary>
        /// Null unless set. When present, it is serialized as a nested Cruise message at tag 7,
        /// carrying that message's own id, name and points.
        /// </summary>
        private Cruise _ggCruise;
        /// <summary>
        /// Required, so the command is written even when it is zero; every other field in this
        /// message is optional.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "iPTZCommand", DataFormat = DataFormat.TwosComplement)]
        public uint iPTZCommand
        {
            get
            {
                return this._iPTZCommand;
            }
            set
            {
                this._iPTZCommand = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "bStop", DataFormat = DataFormat.TwosComplement)]
        public uint bStop
        {
            get
            {
                return this._bStop;
            }
            set
            {
                this._bStop = value;
            }
        }
        /// <summary>
        /// iParam1 to iParam3 default to zero and are omitted when zero, so a reader cannot tell an
        /// explicit 0 from an unset parameter.
        /// </summary>
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "iParam1", DataFormat = DataFormat.TwosComplement)]
        public uint iParam1
        {
            get
            {
                return this._iParam1;
            }
            set
            {
                this._iParam1 = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "iParam2", DataFormat = DataFormat.TwosComplement)]
        public uint iParam2
        {
            get
            {
                return this._iParam2;
            }
            set
            {
                this._iParam2 = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "iParam3", DataFormat = DataFormat.TwosComplement)]
        public uint iParam3
        {
            get
            {
                return this._iParam3;
            }
            set
            {
                this._iParam3 = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "szPresetName", DataFormat = DataFormat.Default)]
        public string szPresetName
        {
            get
            {
                return this._szPresetName;
            }
            set
            {
                this._szPresetName = value;
            }
        }
        [DefaultValue(null), global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "ggCruise", DataFormat = DataFormat.Default)]
        public Cruise ggCruise
        {
            get
            {
                return this._ggCruise;
            }
            set
            {
                this._ggCruise = value;
            }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible method through which protobuf-net stores and fetches PTZControl
        /// fields it has no property for.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
