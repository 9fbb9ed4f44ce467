/*
 * Defines a protobuf-net message of three uint settings, three optional nested messages and a
 * string. The members are declared out of tag order, with stWifiAP (tag 7) before szMacAddr (tag
 * 6). Protobuf-net matches members by tag, so declaration order has no effect on decoding.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GARNEMEX
{
    namespace PUConfig
    {
        [Serializable, ProtoContract(Name = @"Wifi")]
        public class Wifi : IExtensible
        {
            /// <summary>
            /// This is a uint, so values other than 0 and 1 are kept as given.
            /// </summary>
            private uint _bEnable;

            [DefaultValue(default(uint))]
            [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"bEnable")]
            public uint bEnable
            {
                get { return _bEnable; }
                set { _bEnable = value; }
            }
            private uint _iMode;

            [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iMode"), DefaultValue(default(uint))]
            public uint iMode
            {
                get { return _iMode; }
                set { _iMode = value; }
            }
            private uint _iSignalLevel;

            [DefaultValue(default(uint))]
            [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement, Name = @"iSignalLevel")]
            public uint iSignalLevel
            {
                get { return _iSignalLevel; }
                set { _iSignalLevel = value; }
            }
            /// <summary>
            /// This has no initializer, so it starts null like the other nested members.
            /// DefaultValue(null) keeps a null out of the output, and an absent tag 4 leaves it
            /// null.
            /// </summary>
            private WifiGeneral _stGeneral;

            [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stGeneral"), DefaultValue(null)]
            public WifiGeneral stGeneral
            {
                get { return _stGeneral; }
                set { _stGeneral = value; }
            }
            /// <summary>
            /// This is null by default, so readers must check it, as with stGeneral and stWifiAP.
            /// </summary>
            private WifiHotSpot _stHostSpot = null;

            [DefaultValue(null)]
            [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stHostSpot")]
            public WifiHotSpot stHostSpot
            {
                get { return _stHostSpot; }
                set { _stHostSpot = value; }
            }

            /// <summary>
            /// Tag 7 is declared before tag 6. A new member must take a tag not used here, because
            /// reusing 6 or 7 would send old data into the wrong member.
            /// </summary>
            private WifiAP _stWifiAP;

            [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.Default, Name = @"stWifiAP"), DefaultValue(null)]
            public WifiAP stWifiAP
            {
                get { return _stWifiAP; }
                set { _stWifiAP = value; }
            }
            private string _szMacAddr = "";

            [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.Default, Name = @"szMacAddr"), DefaultValue("")]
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
