/*
 * Holds a device summary (two identity strings, four unsigned counts or status values and two
 * timestamps) as a protobuf message that protobuf-net maps to and from bytes. The mapping comes
 * from attributes: each property has a fixed tag, and the serializer goes through the properties
 * to reach the private fields. Members that still equal their DefaultValue are not written. Tags
 * missing from the input leave the initial values: empty strings, zeros and null times.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
using GARNEMEX.PUConfig;

/// <KeywordsON>
/// C#,protobuf,class
/// </KeywordsON>
/// <Description>
/// 根据protobuf生成器自动生成
/// </Description>

namespace GARNEMEX.DECConfig
{
    /// <summary>
    /// Decoder summary. WallTime comes from GARNEMEX.PUConfig, so both namespaces must agree on its
    /// contract for the times to decode.
    /// </summary>
    [ProtoContract(Name="BaseInfo")]
    [Serializable]
    public class BaseInfo : IExtensible
    {
        /// <summary>
        /// These uints are varints under tags 3 to 6. A value of 0 equals the DefaultValue and is
        /// skipped, so a receiver cannot tell an explicit 0 from an absent tag.
        /// </summary>
        private uint _iDecChanCount;
        private uint _iDispChanCount;
        private uint _iOnlineStatus;
        private uint _iOnlineThrough;
        /// <summary>
        /// Null until set or decoded. A null time is not written, and input without tag 7 or 8
        /// leaves it null, so readers must check before use.
        /// </summary>
        private WallTime _stOnlineTime = null;
        private WallTime _stBootTime = null;
        /// <summary>
        /// Holds any tags this class does not declare, so unknown fields survive a decode and
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Starts empty, not null, so a missing tag 1 or 2 reads back as an empty string.
        /// </summary>
        private string _szDeviceID = "";
        private string _szName = "";
        
        public BaseInfo()
        {
        }
        
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name="szDeviceID", DataFormat = DataFormat.Default)]
        public string szDeviceID
        {
            get { return this._szDeviceID; }
            set { this._szDeviceID = value; }
        }
        
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="szName", DataFormat = DataFormat.Default)]
        public string szName
        {
            get { return this._szName; }
            set { this._szName = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(3, IsRequired = false, Name="iDecChanCount", DataFormat = DataFormat.TwosComplement)]
        public uint iDecChanCount
        {
            get { return this._iDecChanCount; }
            set { this._iDecChanCount = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(4, IsRequired = false, Name="iDispChanCount", DataFormat = DataFormat.TwosComplement)]
        public uint iDispChanCount
        {
            get { return this._iDispChanCount; }
            set { this._iDispChanCount = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(5, IsRequired = false, Name="iOnlineStatus", DataFormat = DataFormat.TwosComplement)]
        public uint iOnlineStatus
        {
            get { return this._iOnlineStatus; }
            set { this._iOnlineStatus = value; }
        }
        
        [DefaultValue(((uint)(0)))]
        [ProtoMember(6, IsRequired = false, Name="iOnlineThrough", DataFormat = DataFormat.TwosComplement)]
        public uint iOnlineThrough
        {
            get { return this._iOnlineThrough; }
            set { this._iOnlineThrough = value; }
        }
        
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name="stOnlineTime", DataFormat = DataFormat.Default)]
        public WallTime stOnlineTime
        {
            get { return this._stOnlineTime; }
            set { this._stOnlineTime = value; }
        }
        
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name="stBootTime", DataFormat = DataFormat.Default)]
        public WallTime stBootTime
        {
            get { return this._stBootTime; }
            set { this._stBootTime = value; }
        }
        
        /// <summary>
        /// The helper takes the field by ref so it can store an extension object it creates when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
         { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
