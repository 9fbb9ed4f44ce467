/*
 * Declares the protobuf-net contract for one video input's settings. It holds lists of
 * colour-control and video-format entries, optional MotionDetect, VideoShelter and
 * VideoOcclusionDetect messages, a channel connection config, and OSD icon, title, time, GPS and
 * name positions and font sizes. Nested messages default to null and are written only when set.
 * Lists are created up front, and zero or empty scalar values are omitted. Unknown fields survive
 * a read and write through the IExtensible store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace GARNEMEX.PUConfig
{
    /// <summary>
    /// Field numbers run from 1 to 21 with no gaps, but tag 21 is declared between 6 and 7.
    /// protobuf-net writes members in tag order, so source order does not affect the bytes.
    /// </summary>
    [Serializable]
    [ProtoContractAttribute(Name = @"VideoIn")]
    public class VideoIn : IExtensible
    {
        /// <summary>
        /// 视频参数色彩控制
        /// </summary>
        private readonly List<VideoColorCtl> _stVCC = new List<VideoColorCtl>();
        /// <summary>
        /// Repeated message at tag 1. Decoded VideoColorCtl entries are appended to this readonly
        /// list, so it is empty, never null, when the message has none.
        /// </summary>
        [ProtoMemberAttribute(1, Name = @"stVCC", DataFormat = DataFormat.Default)]
        public List<VideoColorCtl> stVCC
        {
            get { return _stVCC; }
        }

        /// <summary>
        /// Null unless set or decoded, so consumers must check it before reading its members. The
        /// same holds for stShelter and stOcclusion below.
        /// </summary>
        private MotionDetect _stMD = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(2, IsRequired = false, Name = @"stMD", DataFormat = DataFormat.Default)]
        public MotionDetect stMD
        {
            get { return _stMD; }
            set { _stMD = value; }
        }

        private VideoShelter _stShelter = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(3, IsRequired = false, Name = @"stShelter", DataFormat = DataFormat.Default)]
        public VideoShelter stShelter
        {
            get { return _stShelter; }
            set { _stShelter = value; }
        }

        private VideoOcclusionDetect _stOcclusion = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(4, IsRequired = false, Name = @"stOcclusion", DataFormat = DataFormat.Default)]
        public VideoOcclusionDetect stOcclusion
        {
            get { return _stOcclusion; }
            set { _stOcclusion = value; }
        }

        private readonly List<VideoFormat> _stVideoFormat = new List<VideoFormat>();
        [ProtoMemberAttribute(5, Name = @"stVideoFormat", DataFormat = DataFormat.Default)]
        public List<VideoFormat> stVideoFormat
        {
            get { return _stVideoFormat; }
        }

        /// <summary>
        /// Stored separately from the stVideoFormat list at tag 5, and nothing here checks that it
        /// is below that list's Count. With an empty list, the default zero points at no entry.
        /// </summary>
        private uint _iVideoFormatIndex = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(6, IsRequired = false, Name = @"iVideoFormatIndex", DataFormat = DataFormat.TwosComplement)]
        public uint iVideoFormatIndex
        {
            get { return _iVideoFormatIndex; }
            set { _iVideoFormatIndex = value; }
        }

        /// <summary>
        /// Field number 21 needs a two-byte key: (21 &lt;&lt; 3) | 2 = 170, which is above 127,
        /// whereas tags 1 to 15 fit in one byte.
        /// </summary>
        private ChannelDevConnectCfg _stChannelDevConnectCfg = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(21, IsRequired = false, Name = @"stChannelDevConnectCfg", DataFormat = DataFormat.Default)]
        public ChannelDevConnectCfg stChannelDevConnectCfg
        {
            get { return _stChannelDevConnectCfg; }
            set { _stChannelDevConnectCfg = value; }
        }
        /// <summary>
        /// Signed int under TwosComplement. Non-negative values encode as ordinary varints, but a
        /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        private int _iOSDIcon = default(int);
        [DefaultValue(default(int))]
        [ProtoMemberAttribute(7, IsRequired = false, Name = @"iOSDIcon", DataFormat = DataFormat.TwosComplement)]
        public int iOSDIcon
        {
            get { return _iOSDIcon; }
            set { _iOSDIcon = value; }
        }

        /// <summary>
        /// The empty string is the default and is left off the wire, as for szOSDTitle at tag 10.
        /// </summary>
        private string _szOSDIcon = "";
        [DefaultValue("")]
        [ProtoMemberAttribute(8, IsRequired = false, Name = @"szOSDIcon", DataFormat = DataFormat.Default)]
        public string szOSDIcon
        {
            get { return _szOSDIcon; }
            set { _szOSDIcon = value; }
        }

        /// <summary>
        /// Each ImagePos member is a separate optional nested message. A null position is not
        /// written and remains null after decoding.
        /// </summary>
        private ImagePos _stOSDIconPos = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(9, IsRequired = false, Name = @"stOSDIconPos", DataFormat = DataFormat.Default)]
        public ImagePos stOSDIconPos
        {
            get { return _stOSDIconPos; }
            set { _stOSDIconPos = value; }
        }

        private string _szOSDTitle = "";
        [DefaultValue("")]
        [ProtoMemberAttribute(10, IsRequired = false, Name = @"szOSDTitle", DataFormat = DataFormat.Default)]
        public string szOSDTitle
        {
            get { return _szOSDTitle; }
            set { _szOSDTitle = value; }
        }

        private ImagePos _stOSDTitlePos = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(11, IsRequired = false, Name = @"stOSDTitlePos", DataFormat = DataFormat.Default)]
        public ImagePos stOSDTitlePos
        {
            get { return _stOSDTitlePos; }
            set { _stOSDTitlePos = value; }
        }

        private uint _iOSDTitleFontSize = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(12, IsRequired = false, Name = @"iOSDTitleFontSize", DataFormat = DataFormat.TwosComplement)]
        public uint iOSDTitleFontSize
        {
            get { return _iOSDTitleFontSize; }
            set { _iOSDTitleFontSize = value; }
        }

        /// <summary>
        /// cOSDTime and cOSDTimeSplitChar are stored as uint varints, not as chars, so any value
        /// from 0 to 127 takes one byte after its key.
        /// </summary>
        private uint _cOSDTime = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(13, IsRequired = false, Name = @"cOSDTime", DataFormat = DataFormat.TwosComplement)]
        public uint cOSDTime
        {
            get { return _cOSDTime; }
            set { _cOSDTime = value; }
        }

        private uint _cOSDTimeSplitChar = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(14, IsRequired = false, Name = @"cOSDTimeSplitChar", DataFormat = DataFormat.TwosComplement)]
        public uint cOSDTimeSplitChar
        {
            get { return _cOSDTimeSplitChar; }
            set { _cOSDTimeSplitChar = value; }
        }

        private uint _iOSDTimeFontSize = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(15, IsRequired = false, Name = @"iOSDTimeFontSize", DataFormat = DataFormat.TwosComplement)]
        public uint iOSDTimeFontSize
        {
            get { return _iOSDTimeFontSize; }
            set { _iOSDTimeFontSize = value; }
        }

        /// <summary>
        /// From tag 16 on, every key takes two bytes. Here (16 &lt;&lt; 3) | 2 = 130, and for the
        /// uint at tag 18, (18 &lt;&lt; 3) | 0 = 144.
        /// </summary>
        private ImagePos _stOSDTimePos = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(16, IsRequired = false, Name = @"stOSDTimePos", DataFormat = DataFormat.Default)]
        public ImagePos stOSDTimePos
        {
            get { return _stOSDTimePos; }
            set { _stOSDTimePos = value; }
        }

        private ImagePos _stOSDGPSPos = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(17, IsRequired = false, Name = @"stOSDGPSPos", DataFormat = DataFormat.Default)]
        public ImagePos stOSDGPSPos
        {
            get { return _stOSDGPSPos; }
            set { _stOSDGPSPos = value; }
        }

        private uint _iOSDGPSFontSize = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(18, IsRequired = false, Name = @"iOSDGPSFontSize", DataFormat = DataFormat.TwosComplement)]
        public uint iOSDGPSFontSize
        {
            get { return _iOSDGPSFontSize; }
            set { _iOSDGPSFontSize = value; }
        }

        private ImagePos _stOSDNamePos = null;
        [DefaultValue(null)]
        [ProtoMemberAttribute(19, IsRequired = false, Name = @"stOSDNamePos", DataFormat = DataFormat.Default)]
        public ImagePos stOSDNamePos
        {
            get { return _stOSDNamePos; }
            set { _stOSDNamePos = value; }
        }

        /// <summary>
        /// Like the other font sizes, this is an independent uint with no range check in this
        /// class, and zero is omitted.
        /// </summary>
        private uint _iOSDNameFontSize = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMemberAttribute(20, IsRequired = false, Name = @"iOSDNameFontSize", DataFormat = DataFormat.TwosComplement)]
        public uint iOSDNameFontSize
        {
            get { return _iOSDNameFontSize; }
            set { _iOSDNameFontSize = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
