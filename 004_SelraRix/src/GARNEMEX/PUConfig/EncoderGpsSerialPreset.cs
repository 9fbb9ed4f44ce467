/*
 * Holds protobuf-net message contracts for device configuration: GPS readings, snapshot settings,
 * encoder channels with their stream, video, audio and encode-area parameters, serial-port
 * settings and PTZ presets. Each class is a plain property bag with no logic. protobuf-net maps
 * each property to its ProtoMember tag, leaves out optional fields that equal their DefaultValue,
 * and fills getter-only lists by appending to them. The messages nest: EncoderChannel holds
 * EncoderStreamParam entries, each of those holds EncoderParam entries, and those hold
 * AudioEncoderParam entries and an optional EncodeRectParam; SerialPort holds a required RS232.
 * Every class keeps unrecognised fields in an extension object so that a read followed by a write
 * passes them through.
 */
#pragma warning disable 1591

#region Designer generated code

using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::ProtoBuf;

namespace GARNEMEX.PUConfig
{
    
    /// <summary>
    /// GPS信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPSData")]
    public partial class GPSData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field has no initializer, so when tag 1 is missing from the input, stTime stays at
        /// default(WallTime). The DefaultValue attribute of the same value means an unset time is
        /// not written out.
        /// </summary>
        private WallTime _stTime;
        /// <summary>
        /// GPS时间
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(WallTime))]
        public WallTime stTime
        {
            get { return _stTime; }
            set { _stTime = value; }
        }

        /// <summary>
        /// TwosComplement on a uint gives a plain varint. Because DefaultValue is 0, a longitude of
        /// exactly 0 is never written, so a reader cannot tell an explicit 0 from an absent field.
        /// The same applies to every optional uint in this file whose DefaultValue is 0.
        /// </summary>
        private uint _iLongitude = default(uint);
        /// <summary>
        /// 经度
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iLongitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iLongitude
        {
            get { return _iLongitude; }
            set { _iLongitude = value; }
        }

        private uint _iLatitude = default(uint);
        /// <summary>
        /// 纬度
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iLatitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iLatitude
        {
            get { return _iLatitude; }
            set { _iLatitude = value; }
        }

        private uint _iHeight = default(uint);
        /// <summary>
        /// 高度
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iHeight
        {
            get { return _iHeight; }
            set { _iHeight = value; }
        }

        private uint _iAngle = default(uint);
        /// <summary>
        /// 角度
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iAngle
        {
            get { return _iAngle; }
            set { _iAngle = value; }
        }

        private uint _iSpeed = default(uint);
        /// <summary>
        /// 速度
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSpeed
        {
            get { return _iSpeed; }
            set { _iSpeed = value; }
        }

        private uint _iStarCount = default(uint);
        /// <summary>
        /// 星数
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iStarCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iStarCount
        {
            get { return _iStarCount; }
            set { _iStarCount = value; }
        }

        /// <summary>
        /// The field is a full uint, and nothing limits it to the four listed codes. Code 0x00
        /// equals the default and is skipped on the wire, so a reader sees "no antenna" and "field
        /// not sent" the same way. Both end up as 0.
        /// </summary>
        private uint _bAntennaState = default(uint);
        /// <summary>
        /// 天线状态 0x00:无天线 0x01:良好 0x02:开路 0x03:短路
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bAntennaState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bAntennaState
        {
            get { return _bAntennaState; }
            set { _bAntennaState = value; }
        }

        private uint _bOrientationState = default(uint);
        /// <summary>
        ///  定位状态
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bOrientationState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bOrientationState
        {
            get { return _bOrientationState; }
            set { _bOrientationState = value; }
        }

        /// <summary>
        /// The setter does not enforce the documented [0, 100] range, so any uint is stored and
        /// serialized unchanged.
        /// </summary>
        private uint _iSatelliteSignal = default(uint);
        /// <summary>
        /// 保定星信标信号强度 [0, 100]
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"iSatelliteSignal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSatelliteSignal
        {
            get { return _iSatelliteSignal; }
            set { _iSatelliteSignal = value; }
        }

        /// <summary>
        /// Holds fields whose tag numbers this class does not declare. protobuf-net writes them
        /// back out when the object is serialized, which lets data from a peer with a larger schema
        /// pass through. The field stays null until the first such field is read or an extension is
        /// requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls. With createIfMissing false
        /// it only returns what exists, which may be null. With true, it lazily allocates the store
        /// into extensionObject through the ref parameter.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnapshotParam")]
    public partial class SnapshotParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a nested message with no initializer. If tag 1 is absent, the property keeps its
        /// default.
        /// </summary>
        private ImageSize _iImageSize;
        /// <summary>
        /// 抓拍当前分辨率
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iImageSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ImageSize))]
        public ImageSize iImageSize
        {
            get { return _iImageSize; }
            set { _iImageSize = value; }
        }

        /// <summary>
        /// Quality 0, the best, is also the default, so it is never written. A fresh reader
        /// instance starts at 0, so it still arrives as 0.
        /// </summary>
        private uint _iQuality = default(uint);
        /// <summary>
        /// 图象质量[0-5,0:最好]
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iQuality
        {
            get { return _iQuality; }
            set { _iQuality = value; }
        }

        private uint _iSequencePicCount = default(uint);
        /// <summary>
        /// 连续抓拍张数
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iSequencePicCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSequencePicCount
        {
            get { return _iSequencePicCount; }
            set { _iSequencePicCount = value; }
        }

        private uint _iSequenceInterval = default(uint);
        /// <summary>
        /// 抓拍图片间隔
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iSequenceInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSequenceInterval
        {
            get { return _iSequenceInterval; }
            set { _iSequenceInterval = value; }
        }

        private uint _iSequenceDelay = default(uint);
        /// <summary>
        /// 抓拍延迟
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iSequenceDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSequenceDelay
        {
            get { return _iSequenceDelay; }
            set { _iSequenceDelay = value; }
        }

        /// <summary>
        /// This is declared before iOverlay but carries tag 7, while iOverlay carries tag 6. Only
        /// the tag numbers define the wire format, so members can be reordered in source. A tag
        /// must never be renumbered or reused, or peers will misread the field.
        /// </summary>
        private uint _iMaxSequenceCount = default(uint);
        /// <summary>
        /// 抓拍快照 s
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iMaxSequenceCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iMaxSequenceCount
        {
            get { return _iMaxSequenceCount; }
            set { _iMaxSequenceCount = value; }
        }

        private uint _iOverlay = default(uint);
        /// <summary>
        /// 是否叠加日期等数据
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iOverlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iOverlay
        {
            get { return _iOverlay; }
            set { _iOverlay = value; }
        }

        /// <summary>
        /// The list is getter-only and readonly, so protobuf-net adds decoded items to this
        /// instance instead of replacing it. A new object starts empty. Merging a second message
        /// into an existing object appends its items after the ones already present, so duplicates
        /// are possible. An empty list writes nothing.
        /// </summary>
        private readonly List<ImageSize> _iImageSizeAll = new List<ImageSize>();
        /// <summary>
        /// 所有支持的分辨率索引
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"iImageSizeAll")]
        public List<ImageSize> iImageSizeAll
        {
            get { return _iImageSizeAll; }
        }
  
        /// <summary>
        /// This index is stored apart from iImageSizeAll. Nothing in the class ties the two
        /// together or checks the range, so the code that sets them must keep the index within the
        /// list's count.
        /// </summary>
        private uint _iImageSizeIndex = default(uint);
        /// <summary>
        /// 抓拍的分辨率索引值
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iImageSizeIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iImageSizeIndex
        {
            get { return _iImageSizeIndex; }
            set { _iImageSizeIndex = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AudioEncoderParam")]
    public partial class AudioEncoderParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each AudioEncoderParam describes one codec. EncoderParam.iAudioCodecAll carries a list
        /// of them.
        /// </summary>
        private uint _iCodecID = default(uint);
        /// <summary>
        /// Codec ID
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iCodecID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iCodecID
        {
            get { return _iCodecID; }
            set { _iCodecID = value; }
        }
        
        /// <summary>
        /// This is a repeated uint without IsPacked. Each element is written as its own tag-2
        /// entry, and decoding appends the elements in wire order. Order is therefore kept, and
        /// duplicates are kept too.
        /// </summary>
        private readonly List<uint> _iChannelCount = new List<uint>();
        /// <summary>
        /// 通道数列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iChannelCount
        {
            get { return _iChannelCount; }
        }

        private readonly List<uint> _iBitsPerSample = new List<uint>();
        /// <summary>
        /// 采样深度
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"iBitsPerSample", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iBitsPerSample
        {
            get { return _iBitsPerSample; }
        }

        private readonly List<uint> _iSamplesPerSec = new List<uint>();
        /// <summary>
        /// 采样率
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"iSamplesPerSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iSamplesPerSec
        {
            get { return _iSamplesPerSec; }
        }

        private readonly List<uint> _iBitRate = new List<uint>();
        /// <summary>
        /// 码率
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"iBitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iBitRate
        {
            get { return _iBitRate; }
        }

        /// <summary>
        /// This index is stored independently of iChannelCount and is not range-checked here. The
        /// same holds for the three index fields that follow and their lists.
        /// </summary>
        private uint _iChannelCountIndex = default(uint);
        /// <summary>
        /// 通道数据库列表索引
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iChannelCountIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iChannelCountIndex
        {
            get { return _iChannelCountIndex; }
            set { _iChannelCountIndex = value; }
        }

        private uint _iBitsPerSampleIndex = default(uint);
        /// <summary>
        /// 采样深度数据库索引
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iBitsPerSampleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iBitsPerSampleIndex
        {
            get { return _iBitsPerSampleIndex; }
            set { _iBitsPerSampleIndex = value; }
        }

        private uint _iSamplesPerSecIndex = default(uint);
        /// <summary>
        /// 采样率索引
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iSamplesPerSecIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iSamplesPerSecIndex
        {
            get { return _iSamplesPerSecIndex; }
            set { _iSamplesPerSecIndex = value; }
        }

        private uint _iBitRateIndex = default(uint);
        /// <summary>
        /// 码率索引
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iBitRateIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iBitRateIndex
        {
            get { return _iBitRateIndex; }
            set { _iBitRateIndex = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EncodeRectParam")]
    public partial class EncodeRectParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enable flag is a uint, not a bool, so any nonzero value passes through unchanged. 0
        /// is the default and is not written.
        /// </summary>
        private uint _bEncodeRectEnable = default(uint);
        /// <summary>
        /// 编码区域设置使能
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bEncodeRectEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint bEncodeRectEnable
        {
            get { return _bEncodeRectEnable; }
            set { _bEncodeRectEnable = value; }
        }
        /// <summary>
        /// This is a nested message reference with no initializer. It stays at
        /// default(RelativeSize) when tag 2 is absent, so readers must allow for an unset size.
        /// </summary>
        private RelativeSize _iMinRectSize;
        /// <summary>
        /// 编码区域最小尺寸
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iMinRectSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(RelativeSize))]
        public RelativeSize iMinRectSize
        {
            get { return _iMinRectSize; }
            set { _iMinRectSize = value; }
        }
        /// <summary>
        /// The rectangle uses RelativeRect, a relative type, while iEncodeSize below uses
        /// ImageSize. The two are separate values, and the class does not derive one from the
        /// other.
        /// </summary>
        private RelativeRect _iEncodeRect;
        /// <summary>
        /// 编码区域位置尺寸 相对原始图像
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iEncodeRect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(RelativeRect))]
        public RelativeRect iEncodeRect
        {
            get { return _iEncodeRect; }
            set { _iEncodeRect = value; }
        }
        /// <summary>
        /// This is the output image size for the encode area. It is set and sent independently of
        /// iEncodeRect and iMinRectSize.
        /// </summary>
        private ImageSize _iEncodeSize;
        /// <summary>
        /// 编码区域输出图像大小
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iEncodeSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ImageSize))]
        public ImageSize iEncodeSize
        {
            get { return _iEncodeSize; }
            set { _iEncodeSize = value; }
        }
        /// <summary>
        /// Unknown-field store for EncodeRectParam; it works the same way as in the other classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EncoderParam")]
    public partial class EncoderParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the time slice from the DayTimeSlice message. It has no initializer, so it stays
        /// unset when tag 1 is missing.
        /// </summary>
        private DayTimeSlice _stTime;
        /// <summary>
        /// 可录制时间
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(DayTimeSlice))]
        public DayTimeSlice stTime
        {
            get { return _stTime; }
            set { _stTime = value; }
        }

        /// <summary>
        /// The initializer 1 and DefaultValue 1 must stay equal. For example, a value of 1 is
        /// skipped when writing, and the reader's new instance already starts at 1, so the value
        /// round-trips. A value of 0 is written explicitly as tag 2 = 0. If the initializer
        /// differed from the DefaultValue, a skipped 1 would arrive as the initializer value.
        /// </summary>
        private uint _bVideoEnable = 1;
        /// <summary>
        /// 视频数据
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bVideoEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)1)]
        public uint bVideoEnable
        {
            get { return _bVideoEnable; }
            set { _bVideoEnable = value; }
        }

        /// <summary>
        /// This list of supported video codecs is getter-only and appended on decode.
        /// iVideoCodecIndex is a separate value kept beside it.
        /// </summary>
        private readonly List<uint> _iVideoCodecAll = new List<uint>();
        /// <summary>
        /// 当前视频支持的编码格式列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"iVideoCodecAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iVideoCodecAll
        {
            get { return _iVideoCodecAll; }
        }

        private uint _iVideoCodecIndex = default(uint);
        /// <summary>
        /// 视频编码格式索引值
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iVideoCodecIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iVideoCodecIndex
        {
            get { return _iVideoCodecIndex; }
            set { _iVideoCodecIndex = value; }
        }
 
        /// <summary>
        /// This scalar uses tag 5, and the list of possible modes below uses tag 18. Both have the
        /// same description but are distinct fields on the wire.
        /// </summary>
        private uint _iRateControl = default(uint);
        /// <summary>
        /// 码流控制方式
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iRateControl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iRateControl
        {
            get { return _iRateControl; }
            set { _iRateControl = value; }
        }

        /// <summary>
        /// Tag 18 is out of declaration order. Tags 17, 19 and 20 are also spread through the
        /// class, so always check the tag numbers before adding a new member.
        /// </summary>
        private readonly List<uint> _iRateControlAll = new List<uint>();
        /// <summary>
        /// 码流控制方式
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name=@"iRateControlAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iRateControlAll
        {
            get { return _iRateControlAll; }
        }
          
        /// <summary>
        /// The elements are ImageRect messages, each written as a length-delimited tag-6 entry. The
        /// list is filled by appending.
        /// </summary>
        private readonly List<ImageRect> _iImageRectAll = new List<ImageRect>();
        /// <summary>
        /// 当前编码支持的图像裁剪列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"iImageRectAll")]
        public List<ImageRect> iImageRectAll
        {
            get { return _iImageRectAll; }
        }
  
        /// <summary>
        /// This index is stored and sent apart from iImageRectAll, with no range check in this
        /// class.
        /// </summary>
        private uint _iImageRectIndex = default(uint);
        /// <summary>
        /// 图像裁剪索引值
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iImageRectIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iImageRectIndex
        {
            get { return _iImageRectIndex; }
            set { _iImageRectIndex = value; }
        }

        private uint _iFramesPerSec = 25000;

        [global::System.ComponentModel.DefaultValue((uint)25000)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iFramesPerSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iFramesPerSec
        {
            get { return _iFramesPerSec; }
            set { _iFramesPerSec = value; }
        }

        /// <summary>
        /// The default 125 is paired with its DefaultValue, so an unchanged interval is not sent
        /// and still arrives as 125.
        /// </summary>
        private uint _iKeyFrameInterval = 125;

        [global::System.ComponentModel.DefaultValue((uint)125)]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iKeyFrameInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iKeyFrameInterval
        {
            get { return _iKeyFrameInterval; }
            set { _iKeyFrameInterval = value; }
        }

        /// <summary>
        /// The default 1 is paired with DefaultValue 1. A quality of 0 differs from the default, so
        /// it is written explicitly.
        /// </summary>
        private uint _iImageQuality = 1;

        [global::System.ComponentModel.DefaultValue((uint)1)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"iImageQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iImageQuality
        {
            get { return _iImageQuality; }
            set { _iImageQuality = value; }
        }

        /// <summary>
        /// The minimum is a repeated list, while iKbpsLimitMax and iKbpsLimitCurrent are single
        /// values. Changing this to a scalar would change the wire shape that peers expect for tag
        /// 11.
        /// </summary>
        private readonly List<uint> _iKbpsLimitMin = new List<uint>();
        /// <summary>
        /// 最小码流值
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"iKbpsLimitMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> iKbpsLimitMin
        {
            get { return _iKbpsLimitMin; }
        }

        /// <summary>
        /// A value of 0 equals the default and is not written. A reader therefore cannot tell "no
        /// maximum sent" from a maximum of 0.
        /// </summary>
        private uint _iKbpsLimitMax = default(uint);
        /// <summary>
        /// 最大码流值
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iKbpsLimitMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iKbpsLimitMax
        {
            get { return _iKbpsLimitMax; }
            set { _iKbpsLimitMax = value; }
        }

        /// <summary>
        /// This is an optional scalar with default 0. It is stored and sent separately from
        /// iKbpsCustom.
        /// </summary>
        private uint _iKbpsLimitCurrent = default(uint);
        /// <summary>
        /// 当前码流值
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"iKbpsLimitCurrent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iKbpsLimitCurrent
        {
            get { return _iKbpsLimitCurrent; }
            set { _iKbpsLimitCurrent = value; }
        }

        /// <summary>
        /// This uses tag 20, the highest tag in the class, even though it sits mid-file. It is
        /// independent of the limit fields, and no member clamps it to them.
        /// </summary>
        private uint _iKbpsCustom = default(uint);
        /// <summary>
        /// 码流值设置
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"iKbpsCustom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iKbpsCustom
        {
            get { return _iKbpsCustom; }
            set { _iKbpsCustom = value; }
        }

        /// <summary>
        /// In this class the overlay flag uses tag 17. The SnapshotParam overlay uses tag 6,
        /// because each message numbers its tags on its own.
        /// </summary>
        private uint _iOverlay = default(uint);
        /// <summary>
        /// 是否叠加日期等数据
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"iOverlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iOverlay
        {
            get { return _iOverlay; }
            set { _iOverlay = value; }
        }

        /// <summary>
        /// This reference has no initializer, so it is null on a new object and stays null when tag
        /// 19 is absent. Code that reads it must check for null. A null value is not written.
        /// </summary>
        private EncodeRectParam _stEncodeRect;
        /// <summary>
        /// 编码区域设置
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"stEncodeRect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(EncodeRectParam))]
        public EncodeRectParam stEncodeRect
        {
            get { return _stEncodeRect; }
            set { _stEncodeRect = value; }
        }

        /// <summary>
        /// The default 1 is paired with its DefaultValue, so audio stays enabled after a round trip
        /// unless 0 is sent explicitly.
        /// </summary>
        private uint _bAudioEnable = 1;

        [global::System.ComponentModel.DefaultValue((uint)1)]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"bAudioEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bAudioEnable
        {
            get { return _bAudioEnable; }
            set { _bAudioEnable = value; }
        }

        /// <summary>
        /// Each entry is a full AudioEncoderParam message, with its own lists and indexes. Decoding
        /// appends entries to this readonly list.
        /// </summary>
        private readonly List<AudioEncoderParam> _iAudioCodecAll = new List<AudioEncoderParam>();
        /// <summary>
        /// 当前音频支持的编码格式列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"iAudioCodecAll")]
        public List<AudioEncoderParam> iAudioCodecAll
        {
            get { return _iAudioCodecAll; }
        }
 
        /// <summary>
        /// This index is stored alongside iAudioCodecAll but is not checked against its count here.
        /// </summary>
        private uint _iAudioCodecIndex = default(uint);
        /// <summary>
        /// 音频编码格式索引值
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"iAudioCodecIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iAudioCodecIndex
        {
            get { return _iAudioCodecIndex; }
            set { _iAudioCodecIndex = value; }
        }
        /// <summary>
        /// Unknown-field store for EncoderParam, so tags this class does not declare survive a read
        /// followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EncoderStreamParam")]
    public partial class EncoderStreamParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is an enabled-by-default flag, written only when it differs from 1. The initializer
        /// and DefaultValue must stay equal.
        /// </summary>
        private uint _bEnableTransfer = 1;

        [global::System.ComponentModel.DefaultValue((uint)1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bEnableTransfer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bEnableTransfer
        {
            get { return _bEnableTransfer; }
            set { _bEnableTransfer = value; }
        }

        /// <summary>
        /// This is the stream type, with default 0, which is not written. The DefaultValue
        /// attribute comes before ProtoMember here, but attribute order has no effect.
        /// </summary>
        private uint _iStreamType = default(uint);
        /// <summary>
        /// 编码码流类型
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iStreamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iStreamType
        {
            get { return _iStreamType; }
            set { _iStreamType = value; }
        }
        
        /// <summary>
        /// These are the EncoderParam entries for this stream, appended on decode. An empty list is
        /// not written and arrives empty.
        /// </summary>
        private readonly List<EncoderParam> _pstParams = new List<EncoderParam>();
        /// <summary>
        /// 编码参数列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pstParams")]
        public List<EncoderParam> pstParams
        {
            get { return _pstParams; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 编码通道结构体
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EncoderChannel")]
    public partial class EncoderChannel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The empty string is both the initializer and the DefaultValue, so an unnamed channel
        /// sends no tag 1 and arrives with the same initial value.
        /// </summary>
        private string _szName = "";
        /// <summary>
        /// 编码器名字
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szName
        {
            get { return _szName; }
            set { _szName = value; }
        }
        
        /// <summary>
        /// These are the stream entries for this channel, such as one per stream type. They are
        /// appended on decode, so merging into an existing channel adds entries rather than
        /// replacing them.
        /// </summary>
        private readonly List<EncoderStreamParam> _stParam = new List<EncoderStreamParam>();
        /// <summary>
        /// 编码参数列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"stParam")]
        public List<EncoderStreamParam> stParam
        {
            get { return _stParam; }
        }
  
        /// <summary>
        /// These are signed ints using TwosComplement. A negative value is written as a ten-byte
        /// varint, and the same applies to the three index fields below. Switching to ZigZag would
        /// change the encoding and require every peer to change as well.
        /// </summary>
        private int _iVideoInIndex = default(int);
        /// <summary>
        /// 视频源索引
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iVideoInIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iVideoInIndex
        {
            get { return _iVideoInIndex; }
            set { _iVideoInIndex = value; }
        }

        private int _iAudioInIndex = default(int);
        /// <summary>
        /// 音频源索引
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iAudioInIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iAudioInIndex
        {
            get { return _iAudioInIndex; }
            set { _iAudioInIndex = value; }
        }

        private int _iAudioOutIndex = default(int);
        /// <summary>
        /// 音频输出索引
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iAudioOutIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iAudioOutIndex
        {
            get { return _iAudioOutIndex; }
            set { _iAudioOutIndex = value; }
        }

        /// <summary>
        /// This is the PTZ index, with default 0, which is not written. Like the other source
        /// indexes, it is not validated here.
        /// </summary>
        private int _iPTZIndex = default(int);
        /// <summary>
        /// 云台索引
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iPTZIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iPTZIndex
        {
            get { return _iPTZIndex; }
            set { _iPTZIndex = value; }
        }
        /// <summary>
        /// Unknown-field store for EncoderChannel.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RS232")]
    public partial class RS232 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// IsRequired true with no DefaultValue means protobuf-net always writes this field, even
        /// when it is 0. There is no initializer, so a new RS232 has rate 0 until it is set. The
        /// listed rates are not enforced.
        /// </summary>
        private uint _iBaudRate;
        /// <summary>
        /// 波特率(1200、2400、4800、9600、19200、38400、57600、115200)
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iBaudRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iBaudRate
        {
            get { return _iBaudRate; }
            set { _iBaudRate = value; }
        }
        /// <summary>
        /// This is required, so it is always written. Nothing restricts it to the value 8 that the
        /// comment gives.
        /// </summary>
        private uint _iDataBit;
        /// <summary>
        /// 数据位（8）
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iDataBit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iDataBit
        {
            get { return _iDataBit; }
            set { _iDataBit = value; }
        }
        /// <summary>
        /// This is required and always written. The value is stored as given.
        /// </summary>
        private uint _iStopBit;
        /// <summary>
        ///  停止位（1）
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iStopBit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iStopBit
        {
            get { return _iStopBit; }
            set { _iStopBit = value; }
        }

        /// <summary>
        /// This is optional with default 0, meaning no parity, so a no-parity setting adds no
        /// bytes. Codes outside 0 to 2 are stored without complaint.
        /// </summary>
        private uint _iParity = default(uint);
        /// <summary>
        /// 奇偶校核(0:无校核，1：奇校核，2：偶校核)
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iParity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iParity
        {
            get { return _iParity; }
            set { _iParity = value; }
        }

        /// <summary>
        /// This is optional with default 0. The value is carried but not read anywhere in this
        /// file.
        /// </summary>
        private uint _iFlowControl = default(uint);
        /// <summary>
        /// 流控制（unused)
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iFlowControl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iFlowControl
        {
            get { return _iFlowControl; }
            set { _iFlowControl = value; }
        }
        /// <summary>
        /// Unknown-field store for RS232.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 串口信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SerialPort")]
    public partial class SerialPort : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a required nested message. It has no initializer, so a new SerialPort holds null
        /// until an RS232 is assigned.
        /// </summary>
        private RS232 _stRS232;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stRS232", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RS232 stRS232
        {
            get { return _stRS232; }
            set { _stRS232 = value; }
        }
        /// <summary>
        /// This is required, so it is written even when the index is 0. It is a signed int using
        /// TwosComplement, so a negative value takes ten bytes.
        /// </summary>
        private int _iAddress;
        /// <summary>
        /// 地址
        /// 对于云台，是云台设备地址的值，下标从0开始， 对应设备协议中的地址（从1开始) ，[注意]不能直接使用值列表中的下标作为 client-server协议的参数，对于云台用户，切换到对应设备的地址项，使用下标，从server返回设备列表中的值设置
        /// 对于终端，是端子号索引，配置编号=下标+SPIndexMin
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iAddress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iAddress
        {
            get { return _iAddress; }
            set { _iAddress = value; }
        }
        /// <summary>
        /// This is required and signed. The class does not constrain the value.
        /// </summary>
        private int _iType;
        /// <summary>
        /// 串口类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        /// <summary>
        /// Unknown-field store for SerialPort.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 云台预置位
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Preset")]
    public partial class Preset : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is an optional signed int with default 0. A preset numbered 0 is omitted from the
        /// wire and still arrives as 0.
        /// </summary>
        private int _iID = default(int);
        /// <summary>
        /// 预置位号
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iID
        {
            get { return _iID; }
            set { _iID = value; }
        }

        /// <summary>
        /// This is the preset name. Its initializer and DefaultValue are the same empty string, so
        /// an unnamed preset sends only its number.
        /// </summary>
        private string _szPreset = "";
        /// <summary>
        /// 预置位名字
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szPreset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szPreset
        {
            get { return _szPreset; }
            set { _szPreset = value; }
        }
        /// <summary>
        /// Unknown-field store for Preset; it works the same way as in the other message classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#endregion

#pragma warning restore 1591
