/*
 * Defines a protobuf-net message that gathers a list of protocol numbers with a selected index, an
 * address, an optional RS232 block, and lists of Preset and Cruise entries, plus two change flags,
 * an active cruise id and a type value. It holds data only; its behavior comes from the
 * protobuf-net mapping set by the attributes.
 */
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "PTZAttr")]
    public class PTZAttr : IExtensible
    {
        /// <summary>
        /// Paired with iPTZProtocolIndex. No range check is made here, so a reader must keep the
        /// index below this list's Count.
        /// </summary>
        private readonly List<uint> _iPTZProtocolAll = new List<uint>();
        private uint _iPTZProtocolIndex;
        private uint _iAddress;
        private RS232 _stRS232;
        /// <summary>
        /// bChangePreset and bChangeCruise are plain unsigned values. Setting them does not change
        /// stPreset or stCruise.
        /// </summary>
        private uint _bChangePreset;
        private uint _bChangeCruise;
        /// <summary>
        /// Get-only lists filled in place on read: each decoded Preset or Cruise is appended, in
        /// wire order, to the instance's existing list.
        /// </summary>
        private readonly List<Preset> _stPreset = new List<Preset>();
        private readonly List<Cruise> _stCruise = new List<Cruise>();
        /// <summary>
        /// Starts at -1 to match DefaultValue(-1), so -1 is never written and a missing field reads
        /// back as -1. Any other negative id takes ten bytes as a two's complement varint. Nothing
        /// here checks that the id matches an entry in stCruise.
        /// </summary>
        private int _iActiveCruiseID = -1;
        /// <summary>
        /// Initialized to 1 to agree with DefaultValue(1), so a value of 1 is omitted on write
        /// while 0 is written explicitly.
        /// </summary>
        private int _iPTZType = 1;
        [global::ProtoBuf.ProtoMember(1, Name = "iPTZProtocolAll", DataFormat = DataFormat.TwosComplement)]
        public List<uint> iPTZProtocolAll
        {
            get
            {
                return this._iPTZProtocolAll;
            }
        }
        /// <summary>
        /// IsRequired on this property and on iAddress means both are written even when zero,
        /// unlike the optional fields that drop their defaults.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "iPTZProtocolIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iPTZProtocolIndex
        {
            get
            {
                return this._iPTZProtocolIndex;
            }
            set
            {
                this._iPTZProtocolIndex = value;
            }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "iAddress", DataFormat = DataFormat.TwosComplement)]
        public uint iAddress
        {
            get
            {
                return this._iAddress;
            }
            set
            {
                this._iAddress = value;
            }
        }
        [DefaultValue(null), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "stRS232", DataFormat = DataFormat.Default)]
        public RS232 stRS232
        {
            get
            {
                return this._stRS232;
            }
            set
            {
                this._stRS232 = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "bChangePreset", DataFormat = DataFormat.TwosComplement)]
        public uint bChangePreset
        {
            get
            {
                return this._bChangePreset;
            }
            set
            {
                this._bChangePreset = value;
            }
        }
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "bChangeCruise", DataFormat = DataFormat.TwosComplement)]
        public uint bChangeCruise
        {
            get
            {
                return this._bChangeCruise;
            }
            set
            {
                this._bChangeCruise = value;
            }
        }
        [global::ProtoBuf.ProtoMember(7, Name = "stPreset", DataFormat = DataFormat.Default)]
        public List<Preset> stPreset
        {
            get
            {
                return this._stPreset;
            }
        }
        [global::ProtoBuf.ProtoMember(8, Name = "stCruise", DataFormat = DataFormat.Default)]
        public List<Cruise> stCruise
        {
            get
            {
                return this._stCruise;
            }
        }
        [DefaultValue(-1), global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "iActiveCruiseID", DataFormat = DataFormat.TwosComplement)]
        public int iActiveCruiseID
        {
            get
            {
                return this._iActiveCruiseID;
            }
            set
            {
                this._iActiveCruiseID = value;
            }
        }
        [DefaultValue(1), global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "iPTZType", DataFormat = DataFormat.TwosComplement)]
        public int iPTZType
        {
            get
            {
                return this._iPTZType;
            }
            set
            {
                this._iPTZType = value;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
