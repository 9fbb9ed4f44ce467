/*
 * Describes one protobuf-net message: two strings, two repeated lists of BluetoothObj and an
 * optional nested BluetoothObj. Each member is matched on the wire by its ProtoMember tag, not by
 * its name or position, so tags 1 to 5 must stay fixed for stored or sent data to decode. Unknown
 * tags that are read in are held by the extension object and written back on the next
 * serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"Bluetooth")]
        public class Bluetooth : IExtensible
        {
            private string _szName = "";

            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szName"), DefaultValue("")]
            public string szName
            {
                get { return _szName; }
                set { _szName = value; }
            }
            private string _szMacAddr = "";

            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szMacAddr"), DefaultValue("")]
            public string szMacAddr
            {
                get { return _szMacAddr; }
                set { _szMacAddr = value; }
            }
            /// <summary>
            /// The list is getter-only, so it is never null and is filled by adding items.
            /// Deserializing into an existing instance appends to the items it already holds.
            /// </summary>
            private readonly List<BluetoothObj> _stPairObj = new List<BluetoothObj>();

            [ProtoMember(3, Name = @"stPairObj", DataFormat = DataFormat.Default)]
            public List<BluetoothObj> stPairObj
            {
                get { return _stPairObj; }
            }

            private readonly List<BluetoothObj> _stScanObj = new List<BluetoothObj>();

            [ProtoMember(4, Name = @"stScanObj", DataFormat = DataFormat.Default)]
            public List<BluetoothObj> stScanObj
            {
                get { return _stScanObj; }
            }

            /// <summary>
            /// This is null until it is set or read from input. Because of DefaultValue(null), a
            /// null value is left out of the output, so readers must check for null.
            /// </summary>
            private BluetoothObj _stConnectedObj = null;

            [DefaultValue(null)]
            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stConnectedObj")]
            public BluetoothObj stConnectedObj
            {
                get { return _stConnectedObj; }
                set { _stConnectedObj = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
