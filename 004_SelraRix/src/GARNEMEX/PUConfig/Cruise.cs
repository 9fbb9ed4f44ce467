/*
 * Defines a protobuf-net message that pairs an integer id and a name with an ordered list of
 * CruisePoint entries. PTZAttr keeps a list of these, and PTZControl can carry one. On the wire,
 * each field is identified by its ProtoMember tag.
 */
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace GARNEMEX.PUConfig
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Cruise")]
    public class Cruise : IExtensible
    {
        private int _iID;
        private string _szName = "";
        /// <summary>
        /// This list is readonly and has no setter, so deserialization adds incoming points to this
        /// same list in wire order rather than replacing it. Reading into a reused instance
        /// therefore appends.
        /// </summary>
        private readonly List<CruisePoint> _stPoints = new List<CruisePoint>();
        [DefaultValue(0), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "iID", DataFormat = DataFormat.TwosComplement)]
        public int iID
        {
            get
            {
                return this._iID;
            }
            set
            {
                this._iID = value;
            }
        }
        [DefaultValue(""), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "szName", DataFormat = DataFormat.Default)]
        public string szName
        {
            get
            {
                return this._szName;
            }
            set
            {
                this._szName = value;
            }
        }
        [global::ProtoBuf.ProtoMember(3, Name = "stPoints", DataFormat = DataFormat.Default)]
        public List<CruisePoint> stPoints
        {
            get
            {
                return this._stPoints;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
