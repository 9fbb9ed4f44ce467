/*
 * Describes one device as it appears in a device-list search result. It holds identity and name, a
 * repeated set of per-channel records, online state and route, online and boot timestamps, boot
 * duration, an address candidate, counts of several resource kinds and a coordinate pair.
 * Search_Response carries a list of these under pPUList, while the matching request filter is the
 * separate Search_PUListFilter type. Scalars are optional protobuf-net members skipped at their
 * default, nested messages are skipped when null, and the channel list is repeated tag 3. Unknown
 * tags survive a round trip through the IExtensible store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using GARNEMEX.PUConfig;

namespace GARNEMEX.Search
{
    /// <summary>
    /// 设备列表过滤条件
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "Search_PUList")]
    public class Search_PUList : IExtensible
    {
        private string _szID = "";
        private string _szPUName = "";
        /// <summary>
        /// Created with the object and exposed without a setter, so callers add or clear channels
        /// in place and the list reference is never swapped. protobuf-net appends decoded channel
        /// entries into this same list.
        /// </summary>
        private List<PUOneChannelInfo> _pChannel = new List<PUOneChannelInfo>();
        private uint _iOnlineStatus;
        private uint _iOnlineThrough;
        private uint _iStreamPathWay;
        /// <summary>
        /// Nested message fields start null. A null value is simply not written, and after reading
        /// a payload that lacks the tag the field stays null, so code reading these must handle
        /// null.
        /// </summary>
        private WallTime _stOnlineTime;
        private WallTime _stBootTime;
        private uint _iBootDuration;
        private ENCFG_Candidate _stIPAddr;
        private uint _iAVCount;
        private uint _iVideoInCount;
        private uint _iAudioInCount;
        private uint _iAudioOutCount;
        private uint _iPTZCount;
        private uint _iSerialPortCount;
        private uint _iAlertInCount;
        private uint _iAlertOutCount;
        private uint _iStorageCount;
        private uint _iGPSCount;
        private uint _iLongitude;
        private uint _iLatitude;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = "szID", DataFormat = DataFormat.Default)]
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

        [ProtoMember(2, IsRequired = false, Name = "szPUName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szPUName
        {
            get
            {
                return _szPUName;
            }
            set
            {
                _szPUName = value;
            }
        }

        /// <summary>
        /// Has no IsRequired or DefaultValue, so an empty list writes nothing. Each element is
        /// written as its own length-prefixed tag 3 entry, not packed, because the elements are
        /// messages. Deserializing into an instance that already holds channels adds to them
        /// instead of replacing them.
        /// </summary>
        [ProtoMember(3, Name = "pChannel", DataFormat = DataFormat.Default)]
        public List<PUOneChannelInfo> pChannel
        {
            get
            {
                return _pChannel;
            }
        }

        /// <summary>
        /// iOnlineStatus, iOnlineThrough and iStreamPathWay are bare uint codes whose meaning is
        /// set outside this class. A zero value is omitted and reads back as zero.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "iOnlineStatus", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iOnlineStatus
        {
            get
            {
                return _iOnlineStatus;
            }
            set
            {
                _iOnlineStatus = value;
            }
        }

        [ProtoMember(5, IsRequired = false, Name = "iOnlineThrough", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iOnlineThrough
        {
            get
            {
                return _iOnlineThrough;
            }
            set
            {
                _iOnlineThrough = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = "iStreamPathWay", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iStreamPathWay
        {
            get
            {
                return _iStreamPathWay;
            }
            set
            {
                _iStreamPathWay = value;
            }
        }

        /// <summary>
        /// DefaultValue((string)null) marks null as the default for these message-typed members,
        /// matching the null the field starts with. Only timestamps that have been set go on the
        /// wire.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = "stOnlineTime", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public WallTime stOnlineTime
        {
            get
            {
                return _stOnlineTime;
            }
            set
            {
                _stOnlineTime = value;
            }
        }

        [ProtoMember(8, IsRequired = false, Name = "stBootTime", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public WallTime stBootTime
        {
            get
            {
                return _stBootTime;
            }
            set
            {
                _stBootTime = value;
            }
        }

        /// <summary>
        /// Tag 22 sits between tags 8 and 9 in the class and is the highest tag here. The next free
        /// number for a new member is therefore 23, and 1 to 22 must not be reused.
        /// </summary>
        [ProtoMember(22, IsRequired = false, Name = "iBootDuration", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iBootDuration
        {
            get { return _iBootDuration; }
            set { _iBootDuration = value; }
        }

        /// <summary>
        /// Optional nested message at tag 9. Left null, it is not written.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = "stIPAddr", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public ENCFG_Candidate stIPAddr
        {
            get
            {
                return _stIPAddr;
            }
            set
            {
                _stIPAddr = value;
            }
        }

        /// <summary>
        /// The count members are plain uint varints: a zero count is skipped, and a count of 4
        /// costs one value byte after a one-byte field key.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "iAVCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iAVCount
        {
            get
            {
                return _iAVCount;
            }
            set
            {
                _iAVCount = value;
            }
        }

        [ProtoMember(11, IsRequired = false, Name = "iVideoInCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iVideoInCount
        {
            get
            {
                return _iVideoInCount;
            }
            set
            {
                _iVideoInCount = value;
            }
        }

        [ProtoMember(12, IsRequired = false, Name = "iAudioInCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iAudioInCount
        {
            get
            {
                return _iAudioInCount;
            }
            set
            {
                _iAudioInCount = value;
            }
        }

        [ProtoMember(13, IsRequired = false, Name = "iAudioOutCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iAudioOutCount
        {
            get
            {
                return _iAudioOutCount;
            }
            set
            {
                _iAudioOutCount = value;
            }
        }

        [ProtoMember(14, IsRequired = false, Name = "iPTZCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iPTZCount
        {
            get
            {
                return _iPTZCount;
            }
            set
            {
                _iPTZCount = value;
            }
        }

        [ProtoMember(15, IsRequired = false, Name = "iSerialPortCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iSerialPortCount
        {
            get
            {
                return _iSerialPortCount;
            }
            set
            {
                _iSerialPortCount = value;
            }
        }

        /// <summary>
        /// Tags from 16 upward need a two-byte field key, so each non-zero member from here to the
        /// end costs one byte more than a member tagged 1 to 15. For example, a value of 3 here
        /// takes three bytes in total.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = "iAlertInCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iAlertInCount
        {
            get
            {
                return _iAlertInCount;
            }
            set
            {
                _iAlertInCount = value;
            }
        }

        [ProtoMember(17, IsRequired = false, Name = "iAlertOutCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iAlertOutCount
        {
            get
            {
                return _iAlertOutCount;
            }
            set
            {
                _iAlertOutCount = value;
            }
        }

        [ProtoMember(18, IsRequired = false, Name = "iStorageCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iStorageCount
        {
            get
            {
                return _iStorageCount;
            }
            set
            {
                _iStorageCount = value;
            }
        }

        [ProtoMember(19, IsRequired = false, Name = "iGPSCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iGPSCount
        {
            get
            {
                return _iGPSCount;
            }
            set
            {
                _iGPSCount = value;
            }
        }

        /// <summary>
        /// Longitude and latitude are unsigned 32-bit values with no scaling applied in this class.
        /// A value of 0 for either cannot be told apart from an unset value on the wire.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = "iLongitude", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iLongitude
        {
            get
            {
                return _iLongitude;
            }
            set
            {
                _iLongitude = value;
            }
        }

        [ProtoMember(21, IsRequired = false, Name = "iLatitude", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public uint iLatitude
        {
            get
            {
                return _iLatitude;
            }
            set
            {
                _iLatitude = value;
            }
        }

        /// <summary>
        /// Gives protobuf-net the unknown-field store for this record, created only on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
