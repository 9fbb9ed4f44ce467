/*
 * Holds protobuf-net message contracts for audio input and output, audio decoding, RTMP output,
 * alert inputs and outputs, and GPS reporting and speed limits, as mutable property bags with no
 * logic of their own. Each property is bound to a numbered protobuf field, and that tag number,
 * not the property name or its place in the class, identifies the value on the wire. Some classes
 * nest others by reference: AudioOut holds an AudioDecoderParam, ChannelNetProtoOut holds an
 * RtmpParam, and AlertIn holds an AlertIn_Normal, an AlertIn_Temperature and an AlertIn_Voltage
 * alongside WallTime, WeekTimeSlice, SerialPort and RS232 values. Every class implements
 * IExtensible, so fields a reader does not recognise are kept and can be written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace GARNEMEX.PUConfig
{
    //Name="AudioIn"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AudioIn")]
    public class AudioIn : global::ProtoBuf.IExtensible
    {
        //Name="stChannelDevConnectCfg"
        private GARNEMEX.PUConfig.ChannelDevConnectCfg _stChannelDevConnectCfg = null;
        /// <summary>
        /// Declared first but bound to tag 6, so it is written after tags 1 to 5 would be. As a
        /// nested message its key byte is (6 &lt;&lt; 3) | 2 = 50. A null value matches the
        /// DefaultValue and is left out of the output. Reading a stream without this field leaves
        /// it null, so readers must check before using it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stChannelDevConnectCfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.ChannelDevConnectCfg stChannelDevConnectCfg
        {
            get { return _stChannelDevConnectCfg; }
            set { _stChannelDevConnectCfg = value; }
        }
        //Name="iInput"
        private uint _iInput = default(uint);
        /// <summary>
        /// For an unsigned type, TwosComplement is a plain varint with no zigzag step. For example,
        /// 300 is written as key byte 0x08 followed by 0xAC 0x02, while 0 equals the DefaultValue
        /// and is not written at all.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iInput", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iInput
        {
            get { return _iInput; }
            set { _iInput = value; }
        }
        //Name="iChannelCount"
        private uint _iChannelCount = default(uint);
        /// <summary>
        /// AudioIn and AudioOut both bind iChannelCount, iSamplesPerSec, iBitsPerSample and iVolume
        /// to tags 2 to 5 with the same encoding. Only tag 1 differs between them: a varint here, a
        /// nested message in AudioOut.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iChannelCount
        {
            get { return _iChannelCount; }
            set { _iChannelCount = value; }
        }
        //Name="iSamplesPerSec"
        private uint _iSamplesPerSec = default(uint);
        /// <summary>
        /// A varint grows with the value. For example, 44100 lies between 2^14 and 2^21, so it
        /// takes three bytes plus one key byte, while any value up to 127 takes a single byte.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iSamplesPerSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iSamplesPerSec
        {
            get { return _iSamplesPerSec; }
            set { _iSamplesPerSec = value; }
        }
        //Name="iBitsPerSample"
        private uint _iBitsPerSample = default(uint);
        /// <summary>
        /// No range check is made. Any uint is stored and serialised exactly as set, and 0 cannot
        /// be told apart from "not sent" once the message has been read back.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iBitsPerSample", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iBitsPerSample
        {
            get { return _iBitsPerSample; }
            set { _iBitsPerSample = value; }
        }
        //Name="iVolume"
        private uint _iVolume = default(uint);
        /// <summary>
        /// The setter stores the value unchanged with no clamping, so any limit on this value has
        /// to be enforced by the code that sets or reads it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iVolume
        {
            get { return _iVolume; }
            set { _iVolume = value; }
        }
        //Name="stVqe"
        private GARNEMEX.PUConfig.AudioVqe _stVqe = null;
        /// <summary>
        /// This nested message is bound to tag 7, with key byte (7 &lt;&lt; 3) | 2 = 58. Like the
        /// tag 6 member, it is null unless it is assigned or present in the stream.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"stVqe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.AudioVqe stVqe
        {
            get { return _stVqe; }
            set { _stVqe = value; }
        }
        /// <summary>
        /// Holds any fields read from a stream whose tags this class does not declare. The field is
        /// not itself a ProtoMember, and it stays null until protobuf-net asks for it with
        /// createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation hands the field to Extensible.GetExtensionObject
        /// by ref, so the helper can create the store on first use and save it back into the field.
        /// With createIfMissing false, it returns whatever is already stored, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    //Name="AudioDecoderParam"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AudioDecoderParam")]
    public class AudioDecoderParam : global::ProtoBuf.IExtensible
    {
        //Name="bEnable"
        private uint _bEnable = default(uint);
        /// <summary>
        /// A uint rather than a bool, so any value, not just 0 and 1, is kept and round-tripped.
        /// Only 0 is treated as the default and left out of the output.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }
        //Name="iAudioCodecAll"
        private readonly List<uint> _iAudioCodecAll = new List<uint>();
        /// <summary>
        /// A repeated field without IsPacked, so each element gets its own key byte 0x10 and
        /// varint. A list of three codes writes six such items, and an empty list writes nothing.
        /// There is no DefaultValue attribute because a list is not compared against a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"iAudioCodecAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iAudioCodecAll
        {
            // There is no setter, so protobuf-net fills this same readonly instance when it
            // deserialises. Reading into an object that already holds items appends to them rather
            // than replacing them. Callers that change the returned list change the message
            // directly.
            get { return _iAudioCodecAll; }
        }

        //Name="iAudioCodecIndex"
        private uint _iAudioCodecIndex = default(uint);
        /// <summary>
        /// Nothing ties this index to the length of iAudioCodecAll. For example, an index of 5 with
        /// a two-element list is stored and serialised unchanged.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iAudioCodecIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iAudioCodecIndex
        {
            get { return _iAudioCodecIndex; }
            set { _iAudioCodecIndex = value; }
        }
        /// <summary>
        /// This is a separate unknown-field store for AudioDecoderParam, so unknown fields are kept
        /// per object, including per nested instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    //Name="AudioOut"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AudioOut")]
    public class AudioOut : global::ProtoBuf.IExtensible
    {
        //Name="stADParam"
        private GARNEMEX.PUConfig.AudioDecoderParam _stADParam = null;
        /// <summary>
        /// Unlike AudioIn, tag 1 here is a nested message with key byte (1 &lt;&lt; 3) | 2 = 10,
        /// where AudioIn uses key 0x08 for a varint. Because the wire types at tag 1 differ, bytes
        /// written for one class cannot stand in for the other.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stADParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.AudioDecoderParam stADParam
        {
            get { return _stADParam; }
            set { _stADParam = value; }
        }
        //Name="iChannelCount"
        private uint _iChannelCount = default(uint);
        /// <summary>
        /// Shares tag 2 and its varint encoding with AudioIn.iChannelCount, so a value of 2 is
        /// written as 0x10 0x02 in either class.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iChannelCount
        {
            get { return _iChannelCount; }
            set { _iChannelCount = value; }
        }
        //Name="iSamplesPerSec"
        private uint _iSamplesPerSec = default(uint);
        /// <summary>
        /// A value here is independent of the nested decoder parameters. Nothing copies or checks
        /// values between this property and stADParam.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iSamplesPerSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iSamplesPerSec
        {
            get { return _iSamplesPerSec; }
            set { _iSamplesPerSec = value; }
        }
        //Name="iBitsPerSample"
        private uint _iBitsPerSample = default(uint);
        /// <summary>
        /// Stored and written as set. A value of 0 is not sent and reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iBitsPerSample", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iBitsPerSample
        {
            get { return _iBitsPerSample; }
            set { _iBitsPerSample = value; }
        }
        //Name="iVolume"
        private uint _iVolume = default(uint);
        /// <summary>
        /// Tag 5 with key 0x28. The setter applies no clamping, just as AudioIn.iVolume applies
        /// none.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iVolume
        {
            get { return _iVolume; }
            set { _iVolume = value; }
        }
        /// <summary>
        /// This store belongs to AudioOut alone. Unknown fields inside stADParam are kept in that
        /// nested object's own store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="RtmpParam"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RtmpParam")]
    public class RtmpParam : global::ProtoBuf.IExtensible
    {
        //Name="bEnable"
        private uint _bEnable = default(uint);
        /// <summary>
        /// Tag 1 with key 0x08. Any non-zero uint is kept as given, because this is not a bool.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        //Name="iOnlineTime"
        private uint _iOnlineTime = default(uint);
        /// <summary>
        /// Stored and serialised as a bare uint, with no unit conversion or bounds applied here.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iOnlineTime
        {
            get { return _iOnlineTime; }
            set { _iOnlineTime = value; }
        }

        //Name="iRealTimeRate"
        private uint _iRealTimeRate = default(uint);
        /// <summary>
        /// Bound to tag 3. The value is whatever the caller assigns, because nothing in the class
        /// computes or refreshes it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iRealTimeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iRealTimeRate
        {
            get { return _iRealTimeRate; }
            set { _iRealTimeRate = value; }
        }

        //Name="iTotalData"
        private ulong _iTotalData = default(ulong);
        /// <summary>
        /// The only 64-bit member in these classes, encoded as a varint of up to ten bytes. For
        /// example, 1,000,000 takes three bytes, and any value of 2^63 or more takes the full ten.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iTotalData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong iTotalData
        {
            get { return _iTotalData; }
            set { _iTotalData = value; }
        }

        //Name="szServerAddr"
        private string _szServerAddr = "";
        /// <summary>
        /// Empty by default, and an empty string matches the DefaultValue and is not written.
        /// Otherwise it is written as UTF-8 with key 0x2A and a length prefix, so a 20-character
        /// ASCII string costs 22 bytes. Attribute order has no effect on serialisation.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"szServerAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szServerAddr
        {
            get { return _szServerAddr; }
            set { _szServerAddr = value; }
        }

        //Name="bActive"
        private uint _bActive = default(uint);
        /// <summary>
        /// Tag 6 with key 0x30, stored independently of bEnable. Nothing keeps the two flags
        /// consistent with each other.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"bActive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bActive
        {
            get { return _bActive; }
            set { _bActive = value; }
        }

        //Name="iStatus"
        private uint _iStatus = default(uint);
        /// <summary>
        /// Bound to tag 7. Any uint is accepted, and 0 is the value omitted from the output.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"iStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        /// <summary>
        /// This is RtmpParam's own unknown-field store. It is separate from the store in the
        /// ChannelNetProtoOut that holds it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="ChannelNetProtoOut"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChannelNetProtoOut")]
    public class ChannelNetProtoOut : global::ProtoBuf.IExtensible
    {
        //Name="stRtmpParam"
        private GARNEMEX.PUConfig.RtmpParam _stRtmpParam = null;
        /// <summary>
        /// The class's single declared member, with key 0x0A. An instance whose stRtmpParam is null
        /// and which holds no extension data serialises to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stRtmpParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.RtmpParam stRtmpParam
        {
            get { return _stRtmpParam; }
            set { _stRtmpParam = value; }
        }
        /// <summary>
        /// Unknown tags read alongside stRtmpParam are kept here, so a reader of this class can
        /// pass them on intact.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="AlertIn_Normal"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AlertIn_Normal")]
    public class AlertIn_Normal : global::ProtoBuf.IExtensible
    {
        //Name="bType"
        private uint _bType = default(uint);
        /// <summary>
        /// Tag 1 with key 0x08. Because this is a uint, any value, not only 0 or 1, round-trips.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bType
        {
            get { return _bType; }
            set { _bType = value; }
        }

        //Name="iInterval"
        private uint _iInterval = default(uint);
        /// <summary>
        /// Tag 2, stored as set. A value of 0 is omitted and reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iInterval
        {
            get { return _iInterval; }
            set { _iInterval = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="AlertIn_Temperature"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AlertIn_Temperature")]
    public class AlertIn_Temperature : global::ProtoBuf.IExtensible
    {
        //Name="bEnable"
        private uint _bEnable = default(uint);
        /// <summary>
        /// AlertIn_Temperature and AlertIn_Voltage use tags 1 to 5 in the same pattern: a flag,
        /// then current, minimum and maximum values, then a delay.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        //Name="iCurTemperature"
        private uint _iCurTemperature = default(uint);
        /// <summary>
        /// Being uint, this value has no negative range. Values from 0 to 127 fit in one varint
        /// byte, and 128 to 16383 take two.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iCurTemperature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iCurTemperature
        {
            get { return _iCurTemperature; }
            set { _iCurTemperature = value; }
        }

        //Name="iMinTemperature"
        private uint _iMinTemperature = default(uint);
        /// <summary>
        /// Nothing enforces that the minimum is at most the maximum. Both are stored and written
        /// exactly as assigned.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iMinTemperature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iMinTemperature
        {
            get { return _iMinTemperature; }
            set { _iMinTemperature = value; }
        }

        //Name="iMaxTemperature"
        private uint _iMaxTemperature = default(uint);
        /// <summary>
        /// The attributes here are in a different order from their neighbours, which has no effect:
        /// tag 4 with key 0x20 is what binds this member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iMaxTemperature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMaxTemperature
        {
            get { return _iMaxTemperature; }
            set { _iMaxTemperature = value; }
        }

        //Name="iDelay"
        private uint _iDelay = default(uint);
        /// <summary>
        /// Tag 5 with key 0x28. Any uint is accepted, and 0 is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iDelay
        {
            get { return _iDelay; }
            set { _iDelay = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="AlertIn_Voltage"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AlertIn_Voltage")]
    public class AlertIn_Voltage : global::ProtoBuf.IExtensible
    {
        //Name="bEnable"
        private uint _bEnable = default(uint);
        /// <summary>
        /// Like the temperature message, this flag is a uint on tag 1, and a value of 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        //Name="iCurVoltage"
        private uint _iCurVoltage = default(uint);
        /// <summary>
        /// Stored and written without any scaling. A value of 128 or more takes two varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iCurVoltage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iCurVoltage
        {
            get { return _iCurVoltage; }
            set { _iCurVoltage = value; }
        }

        //Name="iMinVoltage"
        private uint _iMinVoltage = default(uint);
        /// <summary>
        /// As with the temperature limits, there is no check that this minimum stays at or below
        /// iMaxVoltage.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iMinVoltage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMinVoltage
        {
            get { return _iMinVoltage; }
            set { _iMinVoltage = value; }
        }

        //Name="iMaxVoltage"
        private uint _iMaxVoltage = default(uint);
        /// <summary>
        /// Tag 4, independent of every other member of this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iMaxVoltage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMaxVoltage
        {
            get { return _iMaxVoltage; }
            set { _iMaxVoltage = value; }
        }

        //Name="iDelay"
        private uint _iDelay = default(uint);
        /// <summary>
        /// Bound to tag 5, the same tag as the delay in AlertIn_Temperature.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iDelay
        {
            get { return _iDelay; }
            set { _iDelay = value; }
        }
        /// <summary>
        /// This is the voltage message's own unknown-field store. It is separate from the store of
        /// the AlertIn that contains it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="AlertIn"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AlertIn")]
    public class AlertIn : global::ProtoBuf.IExtensible
    {
        //Name="iMode"
        private uint _iMode = default(uint);
        /// <summary>
        /// Tag 1 with key 0x08. The value is stored as set, and nothing in the class reacts when it
        /// changes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMode
        {
            get { return _iMode; }
            set { _iMode = value; }
        }

        //Name="iStatus"
        private uint _iStatus = default(uint);
        /// <summary>
        /// Stored independently of iMode and iAlertCount. Any uint is accepted.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        //Name="iAlertCount"
        private uint _iAlertCount = default(uint);
        /// <summary>
        /// A plain stored value. The class never increments or resets it, so callers must keep it
        /// up to date.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iAlertCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iAlertCount
        {
            get { return _iAlertCount; }
            set { _iAlertCount = value; }
        }

        //Name="szName"
        private string _szName = "";
        /// <summary>
        /// Declared fourth but bound to tag 10, giving key byte (10 &lt;&lt; 3) | 2 = 82. Tag
        /// order, not declaration order, decides where it sits on the wire. An empty string is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szName
        {
            get { return _szName; }
            set { _szName = value; }
        }

        //Name="stBeginCount"
        private GARNEMEX.PUConfig.WallTime _stBeginCount = null;
        /// <summary>
        /// A nested WallTime on tag 4. It is null unless assigned or read, and null is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"stBeginCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.WallTime stBeginCount
        {
            get { return _stBeginCount; }
            set { _stBeginCount = value; }
        }

        //Name="stWeek"
        private GARNEMEX.PUConfig.WeekTimeSlice _stWeek = null;
        /// <summary>
        /// A nested WeekTimeSlice on tag 5, with key 0x2A when present.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"stWeek", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.WeekTimeSlice stWeek
        {
            get { return _stWeek; }
            set { _stWeek = value; }
        }

        //Name="iAlertInType"
        private uint _iAlertInType = default(uint);
        /// <summary>
        /// Nothing links this value to which of stNormal, stTemperature or stVoltage is set. All
        /// three may be non-null at once, and each non-null one is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iAlertInType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iAlertInType
        {
            get { return _iAlertInType; }
            set { _iAlertInType = value; }
        }

        //Name="stNormal"
        private GARNEMEX.PUConfig.AlertIn_Normal _stNormal = null;
        /// <summary>
        /// Tag 7, key 0x3A. A null value is left out of the output.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"stNormal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GARNEMEX.PUConfig.AlertIn_Normal stNormal
        {
            get { return _stNormal; }
            set { _stNormal = value; }
        }

        //Name="stTemperature"
        private GARNEMEX.PUConfig.AlertIn_Temperature _stTemperature = null;
        /// <summary>
        /// Tag 8, key 0x42. It reads back as null when the stream does not contain it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"stTemperature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.AlertIn_Temperature stTemperature
        {
            get { return _stTemperature; }
            set { _stTemperature = value; }
        }

        //Name="stVoltage"
        private GARNEMEX.PUConfig.AlertIn_Voltage _stVoltage = null;
        /// <summary>
        /// Tag 9, key 0x4A, following the same null rule as the other two alert sub-messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"stVoltage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.AlertIn_Voltage stVoltage
        {
            get { return _stVoltage; }
            set { _stVoltage = value; }
        }

        //Name="iHardwareType"
        private uint _iHardwareType = default(uint);
        /// <summary>
        /// Tag 11 with key 0x58. It is declared after the tag 9 member, while tag 10 is declared
        /// earlier in the class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"iHardwareType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iHardwareType
        {
            get { return _iHardwareType; }
            set { _iHardwareType = value; }
        }

        //Name="st485"
        private GARNEMEX.PUConfig.SerialPort _st485 = null;
        /// <summary>
        /// Tags 12 and 13 give key bytes 0x62 and 0x6A. Every tag in these classes is below 16, so
        /// each key fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"st485", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.SerialPort st485
        {
            get { return _st485; }
            set { _st485 = value; }
        }

        //Name="stRS232"
        private GARNEMEX.PUConfig.RS232 _stRS232 = null;
        /// <summary>
        /// A nested RS232 on tag 13. It can be set alongside st485, and both are written when
        /// non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"stRS232", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.PUConfig.RS232 stRS232
        {
            get { return _stRS232; }
            set { _stRS232 = value; }
        }
        /// <summary>
        /// This is AlertIn's own unknown-field store. Each nested sub-message keeps its own
        /// separate store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="AlertOut"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AlertOut")]
    public class AlertOut : global::ProtoBuf.IExtensible
    {
        //Name="iDefaultStatus"
        private uint _iDefaultStatus = default(uint);
        /// <summary>
        /// Tag 1. Both this value and iStatus are plain stored uints, and nothing copies one into
        /// the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iDefaultStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iDefaultStatus
        {
            get { return _iDefaultStatus; }
            set { _iDefaultStatus = value; }
        }

        //Name="iStatus"
        private uint _iStatus = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        //Name="iDuration"
        private uint _iDuration = default(uint);
        /// <summary>
        /// iDuration, iOnTime and iOffTime are stored independently on tags 3 to 5. No relation
        /// between them, such as a sum, is checked.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iDuration
        {
            get { return _iDuration; }
            set { _iDuration = value; }
        }

        //Name="iOnTime"
        private uint _iOnTime = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iOnTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iOnTime
        {
            get { return _iOnTime; }
            set { _iOnTime = value; }
        }

        //Name="iOffTime"
        private uint _iOffTime = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iOffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iOffTime
        {
            get { return _iOffTime; }
            set { _iOffTime = value; }
        }

        //Name="szOnName"
        private string _szOnName = "";
        /// <summary>
        /// This attribute comes before ProtoMember here, unlike szOffName, and the order makes no
        /// difference. An empty string is omitted, and any other value is length-prefixed on tag 6.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"szOnName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szOnName
        {
            get { return _szOnName; }
            set { _szOnName = value; }
        }

        //Name="szOffName"
        private string _szOffName = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"szOffName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szOffName
        {
            get { return _szOffName; }
            set { _szOffName = value; }
        }

        //Name="szFlicker"
        private string _szFlicker = "";
        /// <summary>
        /// A string on tag 8 with key 0x42. Its content is stored verbatim, and the class does not
        /// parse it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"szFlicker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szFlicker
        {
            get { return _szFlicker; }
            set { _szFlicker = value; }
        }
        /// <summary>
        /// This is AlertOut's own unknown-field store, created only when protobuf-net first needs
        /// it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //Name="GPSParam"
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GPSParam")]
    public class GPSParam : global::ProtoBuf.IExtensible
    {
        //Name="szName"
        private string _szName = "";
        /// <summary>
        /// This class declares its members in tag order 3, 4, 5, 1, 2, 6. Output follows tag
        /// numbers, so moving properties around does not change the bytes, but renumbering them
        /// does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szName
        {
            get { return _szName; }
            set { _szName = value; }
        }

        //Name="iSupportSatelliteSignal"
        private uint _iSupportSatelliteSignal = default(uint);
        /// <summary>
        /// Tag 4. This value and iSetupSatelliteSignal are stored independently, and nothing checks
        /// one against the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iSupportSatelliteSignal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSupportSatelliteSignal
        {
            get { return _iSupportSatelliteSignal; }
            set { _iSupportSatelliteSignal = value; }
        }

        //Name="iSetupSatelliteSignal"
        private uint _iSetupSatelliteSignal = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iSetupSatelliteSignal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSetupSatelliteSignal
        {
            get { return _iSetupSatelliteSignal; }
            set { _iSetupSatelliteSignal = value; }
        }

        //Name="bEnable"
        private uint _bEnable = default(uint);
        /// <summary>
        /// Declared fourth but bound to tag 1 with key 0x08. A value of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        //Name="iReportInterval"
        private uint _iReportInterval = default(uint);
        /// <summary>
        /// Tag 2. Any uint is accepted without a lower bound, including 0, which is also what an
        /// absent field reads back as.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iReportInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iReportInterval
        {
            get { return _iReportInterval; }
            set { _iReportInterval = value; }
        }

        //Name="iReportDistance"
        private uint _iReportDistance = default(uint);
        /// <summary>
        /// Tag 6 with key 0x30, the highest tag in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iReportDistance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iReportDistance
        {
            get { return _iReportDistance; }
            set { _iReportDistance = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// GPSSpeedLimit carries the same explicit contract name as its class, like the other classes,
    /// so renaming the class would not change that name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GPSSpeedLimit")]
    public class GPSSpeedLimit : global::ProtoBuf.IExtensible
    {
        //Name="bEnable"
        private uint _bEnable = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bEnable
        {
            get { return _bEnable; }
            set { _bEnable = value; }
        }

        //Name="bStopDetection"
        private uint _bStopDetection = default(uint);
        /// <summary>
        /// Tag 2 with key 0x10. Like bEnable, it is a uint flag on which any value round-trips.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bStopDetection", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bStopDetection
        {
            get { return _bStopDetection; }
            set { _bStopDetection = value; }
        }

        //Name="iMaxSpeed"
        private uint _iMaxSpeed = default(uint);
        /// <summary>
        /// Nothing enforces that iMaxSpeed is at least iMinSpeed. Both are stored and serialised as
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iMaxSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMaxSpeed
        {
            get { return _iMaxSpeed; }
            set { _iMaxSpeed = value; }
        }

        //Name="iMinSpeed"
        private uint _iMinSpeed = default(uint);
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iMinSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iMinSpeed
        {
            get { return _iMinSpeed; }
            set { _iMinSpeed = value; }
        }

        //Name="iSpeedDelay"
        private uint _iSpeedDelay = default(uint);
        /// <summary>
        /// Tag 5. It is stored unchanged, and 0 reads back the same whether it was sent or not.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iSpeedDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iSpeedDelay
        {
            get { return _iSpeedDelay; }
            set { _iSpeedDelay = value; }
        }

        //Name="iAlarmInterval"
        private uint _iAlarmInterval = default(uint);
        /// <summary>
        /// Tag 6 with key 0x30, the last declared member. Any uint is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iAlarmInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iAlarmInterval
        {
            get { return _iAlarmInterval; }
            set { _iAlarmInterval = value; }
        }
        /// <summary>
        /// This is GPSSpeedLimit's own unknown-field store, holding any tags beyond 1 to 6 that it
        /// reads.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
