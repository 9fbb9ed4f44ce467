/*
 * Carries the filter conditions for an IM message list query as a protobuf-net message. The fields
 * are sender and receiver device and user IDs, conference and call IDs, a time window, a received
 * flag, a message type, content text and an option word. Every member is optional and compared
 * against its declared default, so an untouched filter serializes to an empty payload. The
 * IExtensible hook keeps unrecognized tags, so a round trip through this class loses no data sent
 * by a peer using a wider schema.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.Search
{
    /// <summary>
    /// IM消息列表过滤条件
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_IMMsgFilter")]
    public class Search_IMMsgFilter : IExtensible
    {
        /// <summary>
        /// All six string fields start as empty strings. protobuf-net omits a null string or one
        /// equal to the "" default. On reading, a missing tag leaves the initializer value in
        /// place, so a null assigned before sending arrives as "" at a receiver that builds the
        /// object through its constructor.
        /// </summary>
        private string _szSendDevID = "";
        private string _szSendUserID = "";
        private string _szConfID = "";
        private string _szRecvDevID = "";
        private string _szRecvUserID = "";
        private string _szCallID = "";
        /// <summary>
        /// Declared early among the numeric fields but serialized as tag 11, after stMsgContent.
        /// The field order inside the class has no effect on the wire.
        /// </summary>
        private uint _iOption;
        private ulong _iStartTime;
        private ulong _iEndTime;
        private uint _iHasBeenRecv;
        private uint _iMsgType;
        private string _stMsgContent = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "szSendDevID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szSendDevID
        {
            get
            {
                return _szSendDevID;
            }
            set
            {
                _szSendDevID = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "szSendUserID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szSendUserID
        {
            get
            {
                return _szSendUserID;
            }
            set
            {
                _szSendUserID = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "szConfID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szConfID
        {
            get
            {
                return _szConfID;
            }
            set
            {
                _szConfID = value;
            }
        }

        [ProtoMember(4, IsRequired = false, Name = "szRecvDevID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szRecvDevID
        {
            get
            {
                return _szRecvDevID;
            }
            set
            {
                _szRecvDevID = value;
            }
        }

        [ProtoMember(5, IsRequired = false, Name = "szRecvUserID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szRecvUserID
        {
            get
            {
                return _szRecvUserID;
            }
            set
            {
                _szRecvUserID = value;
            }
        }

        /// <summary>
        /// With TwosComplement a ulong is written as a plain varint. A value of 0 is skipped, and a
        /// value such as 1000 takes two bytes after its tag.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "iStartTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0UL)]
        public ulong iStartTime
        {
            get
            {
                return _iStartTime;
            }
            set
            {
                _iStartTime = value;
            }
        }

        [ProtoMember(7, IsRequired = false, Name = "iEndTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0UL)]
        public ulong iEndTime
        {
            get
            {
                return _iEndTime;
            }
            set
            {
                _iEndTime = value;
            }
        }

        /// <summary>
        /// DefaultValue(0L) is a long literal on a uint property. protobuf-net converts it, so the
        /// effective default is 0 and a zero here is not sent.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "iHasBeenRecv", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iHasBeenRecv
        {
            get
            {
                return _iHasBeenRecv;
            }
            set
            {
                _iHasBeenRecv = value;
            }
        }

        [ProtoMember(9, IsRequired = false, Name = "iMsgType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iMsgType
        {
            get
            {
                return _iMsgType;
            }
            set
            {
                _iMsgType = value;
            }
        }

        [ProtoMember(10, IsRequired = false, Name = "stMsgContent", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string stMsgContent
        {
            get
            {
                return _stMsgContent;
            }
            set
            {
                _stMsgContent = value;
            }
        }

        [ProtoMember(11, IsRequired = false, Name = "iOption", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iOption
        {
            get
            {
                return _iOption;
            }
            set
            {
                _iOption = value;
            }
        }

        /// <summary>
        /// Tag 12 is the highest in this message. A new member needs an unused number, because
        /// reusing a tag would make old payloads decode into the wrong property.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = "szCallID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szCallID
        {
            get
            {
                return _szCallID;
            }
            set
            {
                _szCallID = value;
            }
        }

        /// <summary>
        /// Returns the per-instance store for unknown fields, creating it lazily only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
