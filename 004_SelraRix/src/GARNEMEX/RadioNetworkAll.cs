/*
 * Wraps a repeated list of RadioNetwork messages under tag 1 as a protobuf-net message. The list
 * is getter-only and never null, and each entry is written as its own length-prefixed submessage
 * in list order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"RadioNetworkAll")]
        public class RadioNetworkAll : IExtensible
        {
            private readonly List<RadioNetwork> _stRadioNetwork = new List<RadioNetwork>();

            [ProtoMember(1, Name = @"stRadioNetwork", DataFormat = DataFormat.Default)]
            public List<RadioNetwork> stRadioNetwork
            {
                get { return _stRadioNetwork; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
