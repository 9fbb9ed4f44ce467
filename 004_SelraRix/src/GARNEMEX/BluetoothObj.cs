/*
 * Carries two string fields as a protobuf-net message, used by Bluetooth's lists and its connected
 * entry. Both fields start empty, and a field equal to its DefaultValue is not written. An empty
 * string therefore reads back as empty, because the field initializer already holds that value.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"BluetoothObj")]
        public class BluetoothObj : IExtensible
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
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
