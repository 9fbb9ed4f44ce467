/*
 * Defines a protobuf-net message for one entry of a Cruise: a required preset number, plus speed
 * and duration values that both start at five.
 */
using System.ComponentModel;
using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CruisePoint")]
    public class CruisePoint : IExtensible
    {
        private uint _iPreset;
        /// <summary>
        /// The initializer must stay equal to DefaultValue(5). A value of 5 is left off the wire,
        /// and when the field is absent on read the property keeps this initial 5, so changing only
        /// one side would change what decoded objects hold.
        /// </summary>
        private uint _iSpeed = 5u;
        private uint _iDuration = 5u;
        /// <summary>
        /// IsRequired makes iPreset appear in the output even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "iPreset", DataFormat = DataFormat.TwosComplement)]
        public uint iPreset
        {
            get
            {
                return this._iPreset;
            }
            set
            {
                this._iPreset = value;
            }
        }
        [DefaultValue(5L), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "iSpeed", DataFormat = DataFormat.TwosComplement)]
        public uint iSpeed
        {
            get
            {
                return this._iSpeed;
            }
            set
            {
                this._iSpeed = value;
            }
        }
        [DefaultValue(5L), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "iDuration", DataFormat = DataFormat.TwosComplement)]
        public uint iDuration
        {
            get
            {
                return this._iDuration;
            }
            set
            {
                this._iDuration = value;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
