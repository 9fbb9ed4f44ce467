/*
 * Defines the protobuf-net contract that carries event-list filter conditions on the wire: six
 * optional scalar members under tags 1 to 6. Each property only wraps its private field, so the
 * tag numbers, not the declaration order, fix the encoding. Unknown fields read from a peer with a
 * wider schema are kept through the IExtensible hook and written back out on the next
 * serialization.
 */
using System;
using ProtoBuf;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 事件列表过滤条件
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_EventFilter")]
    public class Search_EventFilter : IExtensible
    {
        /// <summary>
        /// Starts as an empty string, so an instance built by its constructor never exposes null
        /// here. It is declared first among the fields but goes on the wire as tag 6.
        /// </summary>
        private string _szID = "";
        private uint _iEventType;
        private int _iSubDevIdx;
        private int _bProcessed;
        private ulong _iTimeBegin;
        private ulong _iTimeEnd;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "iEventType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iEventType
        {
            get
            {
                return _iEventType;
            }
            set
            {
                _iEventType = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "iSubDevIdx", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int iSubDevIdx
        {
            get
            {
                return _iSubDevIdx;
            }
            set
            {
                _iSubDevIdx = value;
            }
        }

        /// <summary>
        /// A plain int under TwosComplement: zero is left off the wire, and a negative value is
        /// written as a full ten-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "bProcessed", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int bProcessed
        {
            get
            {
                return _bProcessed;
            }
            set
            {
                _bProcessed = value;
            }
        }

        /// <summary>
        /// Both time bounds are ulong varints. With DefaultValue 0, a bound left at zero is not
        /// written and reads back as zero.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "iTimeBegin", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0UL)]
        public ulong iTimeBegin
        {
            get
            {
                return _iTimeBegin;
            }
            set
            {
                _iTimeBegin = value;
            }
        }

        [ProtoMember(5, IsRequired = false, Name = "iTimeEnd", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0UL)]
        public ulong iTimeEnd
        {
            get
            {
                return _iTimeEnd;
            }
            set
            {
                _iTimeEnd = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = "szID", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID
        {
            get
            {
                return _szID;
            }
            set
            {
                _szID = value;
            }
        }

        /// <summary>
        /// Explicit interface member that protobuf-net uses to hold unknown fields. With
        /// createIfMissing false it returns the store only if one already exists.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
