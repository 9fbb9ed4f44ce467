/*
 * Defines two protobuf-net message contracts for CMS configuration data. CMSCFG_WallTime carries
 * two WallTime values, and CMSCFG_BaseInfo carries three uint ports plus four strings. Each
 * member's tag number and declared default control how protobuf-net writes and reads it. Both
 * classes implement IExtensible, so fields with tags they do not declare are kept when a message
 * is read and written back.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using SelraRix;

namespace GARNEMEX.CMSConfig
{
    [SerializableAttribute]
    [ProtoContractAttribute(Name = "CMSCFG_WallTime")]
    public class CMSCFG_WallTime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as null, which matches the declared default, so an unset time is not written to
        /// the stream.
        /// </summary>
        private GARNEMEX.PUConfig.WallTime _stRequsterTime;

        /// <summary>
        /// Tag 1 identifies this member on the wire; renumbering a tag breaks exchange with peers
        /// that use the old numbers.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"stRequsterTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public GARNEMEX.PUConfig.WallTime stRequsterTime
        {
            get { return _stRequsterTime; }
            set { _stRequsterTime = value; }
        }

        private GARNEMEX.PUConfig.WallTime _stCMSTime;
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"stCMSTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValueAttribute(null)]
        public GARNEMEX.PUConfig.WallTime stCMSTime
        {
            get { return _stCMSTime; }
            set { _stCMSTime = value; }
        }
        /// <summary>
        /// Stores fields with undeclared tags from an incoming message.
        /// Extensible.GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [SerializableAttribute]
    [ProtoContractAttribute(Name = "CMSCFG_BaseInfo")]
    public class CMSCFG_BaseInfo : global::ProtoBuf.IExtensible
    {
        private uint _iCUPort;

        /// <summary>
        /// TwosComplement writes a plain varint with no zigzag step. For example, port 8000
        /// (0x1F40) fits in 14 bits and takes two bytes.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"iCUPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint iCUPort
        {
            get { return _iCUPort; }
            set { _iCUPort = value; }
        }
        private uint _iPUPort;

        [ProtoMemberAttribute(2, IsRequired = false, Name = @"iPUPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint iPUPort
        {
            get { return _iPUPort; }
            set { _iPUPort = value; }
        }
        private uint _iDataPort;

        [ProtoMemberAttribute(3, IsRequired = false, Name = "iDataPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint iDataPort
        {
            get { return _iDataPort; }
            set { _iDataPort = value; }
        }
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an unset id reads back as "" rather than null
        /// and an empty value is not written.
        /// </summary>
        private string _cms_id = "";
        [ProtoMemberAttribute(4, IsRequired = false, Name = @"cms_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string cms_id
        {
            get { return _cms_id; }
            set { _cms_id = value; }
        }

        private string _cms_version = "";
        [ProtoMemberAttribute(5, IsRequired = false, Name = @"cms_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string cms_version
        {
            get { return _cms_version; }
            set { _cms_version = value; }
        }

        private string _cms_displayname = "";
        [ProtoMemberAttribute(6, IsRequired = false, Name = @"cms_displayname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string cms_displayname
        {
            get { return _cms_displayname; }
            set { _cms_displayname = value; }
        }

        private string _cms_domain = "";
        [ProtoMemberAttribute(7, IsRequired = false, Name = @"cms_domain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string cms_domain
        {
            get { return _cms_domain; }
            set { _cms_domain = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
