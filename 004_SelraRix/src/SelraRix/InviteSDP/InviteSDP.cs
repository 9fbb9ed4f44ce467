/*
 * These classes are protobuf-net message contracts for an SDP (Session Description Protocol)
 * session description. sdp_session is the root and holds one origin, one connection, one time
 * block, a name and a uri, plus lists of bandwidth entries, attributes and media blocks. Each
 * sdp_media block nests an sdp_desc, an optional sdp_conn, and its own bandwidth and attribute
 * lists. The wire identity of each member is its ProtoMember tag number, not its property name or
 * declaration order, so renumbering a tag stops already-encoded data from reading back. Every
 * class implements IExtensible, so fields with tags it does not know are kept rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace SelraRix.InviteSDP
{
    /// <summary>
    /// SDP会话的发起者信息
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_origin")]
    public class sdp_origin : IExtensible
    {
        private uint _id;
        private uint _version;
        /// <summary>
        /// Holds the fields read from the wire whose tags match no member here, so they can be
        /// written out again. The same field does this job in every class in this file.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The strings start as "" so that they match their DefaultValue(""). A new instance
        /// therefore encodes none of them, and a string set to "" reads back the same as one never
        /// set.
        /// </summary>
        private string _user = "";
        private string _net_type = "";
        private string _addr_type = "";
        private string _addr = "";

        public sdp_origin()
        {
        }

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = "user", DataFormat = DataFormat.Default)]
        public string user
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// With TwosComplement, this uint goes on the wire as a plain varint, not zigzag.
        /// DefaultValue(0L) matches the zero that the backing field starts with.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "net_type", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string net_type
        {
            get { return _net_type; }
            set { _net_type = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = "addr_type", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string addr_type
        {
            get { return _addr_type; }
            set { _addr_type = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = "addr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string addr
        {
            get { return _addr; }
            set { _addr = value; }
        }

        /// <summary>
        /// protobuf-net calls this explicit implementation itself. Extensible.GetExtensionObject
        /// creates the object and stores it into extensionObject through the ref only when
        /// createIfMissing is true. Otherwise it returns whatever is already there, which may be
        /// null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP连接信息
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_conn")]
    public class sdp_conn : IExtensible
    {
        /// <summary>
        /// The three strings use the same names as the tail of sdp_origin but carry tags 1 to 3.
        /// Tag numbers are scoped to each class, so the two must not be assumed to line up.
        /// </summary>
        private IExtension extensionObject;
        private string _net_type = "";
        private string _addr_type = "";
        private string _addr = "";

        public sdp_conn()
        {
        }

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = "net_type", DataFormat = DataFormat.Default)]
        public string net_type
        {
            get { return _net_type; }
            set { _net_type = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "addr_type", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string addr_type
        {
            get { return _addr_type; }
            set { _addr_type = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "addr", DataFormat = DataFormat.Default)]
        public string addr
        {
            get { return _addr; }
            set { _addr = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP带宽信息
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_bandw")]
    public class sdp_bandw : IExtensible
    {
        /// <summary>
        /// The uint value and the modifier string form one bandwidth entry. A value of 0 equals the
        /// default and so is not written.
        /// </summary>
        private uint _value;
        private IExtension extensionObject;
        private string _modifier = "";

        public sdp_bandw()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "modifier", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }

        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.TwosComplement)]
        public uint value
        {
            get { return _value; }
            set { _value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP会话时间
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_time")]
    public class sdp_time : IExtensible
    {
        /// <summary>
        /// Start and stop are unsigned and default to 0. A message that omits them reads back as 0,
        /// so an unset time cannot be told apart from an explicit zero.
        /// </summary>
        private uint _start;
        private uint _stop;
        private IExtension extensionObject;

        public sdp_time()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "start", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint start
        {
            get { return _start; }
            set { _start = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "stop", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint stop
        {
            get { return _stop; }
            set { _stop = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP属性
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_attr")]
    public class sdp_attr : IExtensible
    {
        /// <summary>
        /// The attribute is a name/value pair of strings. Because "" is the default, an attribute
        /// whose value is "" carries only its name on the wire.
        /// </summary>
        private IExtension extensionObject;
        private string _name = "";
        private string _value = "";

        public sdp_attr()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP媒体描述
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_desc")]
    public class sdp_desc : IExtensible
    {
        /// <summary>
        /// Port and port_count are uint varints. Both default to 0 and are left out of the encoding
        /// when they are 0.
        /// </summary>
        private uint _port;
        private uint _port_count;
        private IExtension extensionObject;
        private string _media = "";
        private string _transport = "";
        /// <summary>
        /// The list is readonly and exposed without a setter. Callers must fill it through fmt.Add,
        /// and deserialization appends into this same instance instead of replacing it.
        /// </summary>
        private readonly List<string> _fmt = new List<string>();

        public sdp_desc()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "media", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string media
        {
            get { return _media; }
            set { _media = value; }
        }

        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "port", DataFormat = DataFormat.TwosComplement)]
        public uint port
        {
            get { return _port; }
            set { _port = value; }
        }

        [DefaultValue(0L)]
        [ProtoMember(3, IsRequired = false, Name = "port_count", DataFormat = DataFormat.TwosComplement)]
        public uint port_count
        {
            get { return _port_count; }
            set { _port_count = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = "transport", DataFormat = DataFormat.Default)]
        public string transport
        {
            get { return _transport; }
            set { _transport = value; }
        }

        /// <summary>
        /// There is no IsRequired here because this is a repeated field. Each string is written as
        /// its own tag 5 entry, in list order, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(5, Name = "fmt", DataFormat = DataFormat.Default)]
        public List<string> fmt
        {
            get { return _fmt; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP媒体信息
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_media")]
    public class sdp_media : IExtensible
    {
        /// <summary>
        /// desc and conn start as null and are not written while null. After reading a message that
        /// lacks them they stay null, so consumers must check them before use.
        /// </summary>
        private sdp_desc _desc;
        private sdp_conn _conn;
        private IExtension extensionObject;
        /// <summary>
        /// These lists are per media block and kept apart from the session-level bandw and attr
        /// lists of sdp_session. An entry added here belongs only to this block.
        /// </summary>
        private readonly List<sdp_bandw> _bandw = new List<sdp_bandw>();
        private readonly List<sdp_attr> _attr = new List<sdp_attr>();

        public sdp_media()
        {
        }

        /// <summary>
        /// DefaultValue(null) marks a nested message as absent by default, which is how
        /// protobuf-net treats reference members.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "desc", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public sdp_desc desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = "conn", DataFormat = DataFormat.Default)]
        public sdp_conn conn
        {
            get { return _conn; }
            set { _conn = value; }
        }

        [ProtoMember(3, Name = "bandw", DataFormat = DataFormat.Default)]
        public List<sdp_bandw> bandw
        {
            get { return _bandw; }
        }

        [ProtoMember(4, Name = "attr", DataFormat = DataFormat.Default)]
        public List<sdp_attr> attr
        {
            get { return _attr; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SDP会话
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "sdp_session")]
    public class sdp_session : IExtensible
    {
        /// <summary>
        /// origin, conn and time are nested messages that default to null. Like sdp_media's
        /// members, each one stays null unless a value is set or read from the wire.
        /// </summary>
        private sdp_origin _origin;
        private sdp_conn _conn;
        private sdp_time _time;
        private IExtension extensionObject;
        private string _name = "";
        private readonly List<sdp_bandw> _bandw = new List<sdp_bandw>();
        private readonly List<sdp_attr> _attr = new List<sdp_attr>();
        /// <summary>
        /// Each sdp_media element is encoded as a separate tag 7 entry. Order is kept, so the index
        /// of a media block is the same before and after a round trip.
        /// </summary>
        private readonly List<sdp_media> _media = new List<sdp_media>();
        private string _uri = "";

        public sdp_session()
        {
        }

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = "origin", DataFormat = DataFormat.Default)]
        public sdp_origin origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "conn", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public sdp_conn conn
        {
            get { return _conn; }
            set { _conn = value; }
        }

        /// <summary>
        /// Session-level bandwidth entries use tag 4 here but tag 3 inside sdp_media, because the
        /// numbering belongs to each class.
        /// </summary>
        [ProtoMember(4, Name = "bandw", DataFormat = DataFormat.Default)]
        public List<sdp_bandw> bandw
        {
            get { return _bandw; }
        }

        [ProtoMember(5, IsRequired = false, Name = "time", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public sdp_time time
        {
            get { return _time; }
            set { _time = value; }
        }

        [ProtoMember(6, Name = "attr", DataFormat = DataFormat.Default)]
        public List<sdp_attr> attr
        {
            get { return _attr; }
        }

        [ProtoMember(7, Name = "media", DataFormat = DataFormat.Default)]
        public List<sdp_media> media
        {
            get { return _media; }
        }

        /// <summary>
        /// uri uses tag 8, after media's tag 7, so it sits last in tag order. A new member needs a
        /// tag not already used in this class.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "uri", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uri
        {
            get { return _uri; }
            set { _uri = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
