/*
 * Declares a protobuf-net message contract with two optional uint members, written as plain
 * varints, and an optional byte array, written as a length-delimited bytes field. A member equal
 * to its declared default of zero or null is left off the wire, and unknown fields read from a
 * message are kept through the IExtensible store.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace GARNEMEX.PUConfig
{
    [Serializable]
    [ProtoContractAttribute(Name = @"AudioVqe")]
    public class AudioVqe : IExtensible
    {
        /// <summary>
        /// 是否使能噪声门
        /// </summary>
        private uint _iEnableNoise = default(uint);
        /// <summary>
        /// Zero equals the DefaultValue and is not written. A reader that finds tag 1 absent leaves
        /// the field at zero, so zero and absent cannot be told apart.
        /// </summary>
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(1, IsRequired = false, Name = @"iEnableNoise", DataFormat = DataFormat.TwosComplement)]
        public uint iEnableNoise
        {
            get { return _iEnableNoise; }
            set { _iEnableNoise = value; }
        }

        private byte[] _iNoiseLevel;
        /// <summary>
        /// Null is skipped on write and is what a reader gets when tag 2 is absent, so consumers
        /// must check for null before indexing.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"iNoiseLevel", DataFormat = DataFormat.Default)]
        public byte[] iNoiseLevel
        {
            get { return _iNoiseLevel; }
            set { _iNoiseLevel = value; }
        }

        /// <summary>
        /// iNoiseLevel的索引值
        /// </summary>
        private uint _iNoiseLevelIndex = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(3, IsRequired = false, Name = @"iNoiseLevelIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iNoiseLevelIndex
        {
            get { return _iNoiseLevelIndex; }
            set { _iNoiseLevelIndex = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
