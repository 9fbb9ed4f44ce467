/*
 * Defines protobuf-net message contracts for a decoder device: a device description, per-channel
 * source and status records, per-decoder and per-display parameter blocks, and a set of option
 * values. The types call nothing and only nest: DecoderParam holds a list of DataChanInfo, each of
 * which can carry a BVDataChanInfo and a DataChanStatus, DisplayParam can carry a DisplayStatus
 * and an ImageSize, and DeviceInfo holds lists of ImageSize. Each class implements IExtensible, so
 * fields with tags it does not declare are kept when read and written back out. Scalar members
 * start at 0 or an empty string, and their DefaultValue attributes match those starting values, so
 * protobuf-net omits a member while it still holds that value.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using System.ComponentModel;
using ProtoBuf;
using GARNEMEX.PUConfig;

namespace GARNEMEX.DECConfig
{
	/// <summary>
	/// Flat device record plus four resolution lists. Only the tag number identifies a member on
	/// the wire, and the Name in ProtoMember does not. Renumbering a member breaks compatibility
	/// with data already written. Tags 1 to 17 are all taken, so a new member needs an unused tag.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DeviceInfo")]
	public class DeviceInfo : IExtensible
	{
		/// <summary>
		/// The initialiser and DefaultValue agree, so a message without tag 1 leaves the field at
		/// its initial value and not null. If the setter stores null, protobuf-net writes nothing
		/// for it, and a reader then gets the initial value back.
		/// </summary>
		private string _szDeviceID = "";
		[ProtoMember(1, IsRequired = false, Name = @"szDeviceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string szDeviceID
		{
			get { return _szDeviceID; }
			set { _szDeviceID = value; }
		}

		private string _szManufacturer = "";
		[ProtoMember(2, IsRequired = false, Name = @"szManufacturer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string szManufacturer
		{
			get { return _szManufacturer; }
			set { _szManufacturer = value; }
		}

		private string _szProductName = "";
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"szProductName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string szProductName
		{
			get { return _szProductName; }
			set { _szProductName = value; }
		}

		private string _szSoftwareVersion = "";
		[ProtoMember(4, IsRequired=false, Name=@"szSoftwareVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string szSoftwareVersion
		{
			get { return _szSoftwareVersion; }
			set { _szSoftwareVersion = value; }
		}

		private string _szHardwareVersion = "";
		[DefaultValue("")]
		[ProtoMember(5, IsRequired=false, Name=@"szHardwareVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string szHardwareVersion
		{
			get { return _szHardwareVersion; }
			set { _szHardwareVersion = value; }
		}

		/// <summary>
		/// TwosComplement on a uint gives a plain varint: 100 takes one byte, 300 takes two, and 0
		/// is not written at all because it equals the declared default.
		/// </summary>
		private uint _iPUType = default(uint);
		[ProtoMember(6, IsRequired = false, Name = @"iPUType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iPUType
		{ get { return _iPUType; }
			set { _iPUType = value; }
		}

		/// <summary>
		/// The list is repeated and has no IsPacked, so each element is written as its own tag-7
		/// varint record. The field is readonly and has no setter, so deserialisation adds items to
		/// the existing list: reading {1,2} into an instance that already holds {3} gives {3,1,2}.
		/// </summary>
		private readonly List<uint> _iLanguage = new List<uint>();
		[ProtoMember(7, Name=@"iLanguage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> iLanguage
		{
			get { return _iLanguage; }
		}

		/// <summary>
		/// Stored separately from iLanguage, and nothing in this class checks it against the length
		/// of that list.
		/// </summary>
		private uint _iLanguageIndex = default(uint);
		[ProtoMember(8, IsRequired = false, Name = @"iLanguageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iLanguageIndex
		{ get { return _iLanguageIndex; }
			set { _iLanguageIndex = value; }
		}

		private string _szName = "";
		[ProtoMember(9, IsRequired = false, Name = @"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string szName
		{
			get { return _szName; }
			set { _szName = value; }
		}

		/// <summary>
		/// Plain counts that this class does not tie to any list length. A zero value is omitted on
		/// the wire, the same as for the other uint members.
		/// </summary>
		private uint _iDecChanCount = default(uint);
        [ProtoMember(10, IsRequired = false, Name = @"iDecChanCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDecChanCount
		{ get { return _iDecChanCount; }
			set { _iDecChanCount = value; }
		}

		private uint _iDispChanCount = default(uint);
		[ProtoMember(11, IsRequired=false, Name=@"iDispChanCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDispChanCount
		{ get { return _iDispChanCount; }
			set { _iDispChanCount = value; }
		}

		/// <summary>
		/// Each ImageSize is written as a length-delimited nested message under tag 12, and the
		/// elements keep their order. Like the other getter-only lists, this one appends on
		/// deserialisation and never replaces.
		/// </summary>
		private readonly List<ImageSize> _stVgaSupportResolution = new List<ImageSize>();
		[ProtoMember(12, Name = @"stVgaSupportResolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ImageSize> stVgaSupportResolution
		{
			get { return _stVgaSupportResolution; }
		}
		
		/// <summary>
		/// Same shape and append behaviour as the VGA list. Only the tag number 13 separates it on
		/// the wire.
		/// </summary>
		private readonly List<ImageSize> _stHdmiSupportResolution = new List<ImageSize>();
		[ProtoMember(13, Name = @"stHdmiSupportResolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ImageSize> stHdmiSupportResolution
		{
			get { return _stHdmiSupportResolution; }
		}
		
		private readonly List<ImageSize> _stDviSupportResolution = new List<ImageSize>();
		[ProtoMember(14, Name = @"stDviSupportResolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ImageSize> stDviSupportResolution
		{
			get { return _stDviSupportResolution; }
		}
		
		private readonly List<ImageSize> _stYpbprSupportResolution = new List<ImageSize>();
		[ProtoMember(15, Name = @"stYpbprSupportResolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ImageSize> stYpbprSupportResolution
		{
			get { return _stYpbprSupportResolution; }
		}

        /// <summary>
        /// Tags 16 and above need a two-byte key, because the key is tag shifted left by three
        /// bits: 16 &lt;&lt; 3 = 128, which no longer fits in one varint byte. Tags 1 to 15 need
        /// only one byte.
        /// </summary>
        private uint _iOnlineThrough = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(16, IsRequired = false, Name = @"iOnlineThrough", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iOnlineThrough
        {
            get { return _iOnlineThrough; }
            set { _iOnlineThrough = value; }
        }

        private uint _iBootDuration = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(17, IsRequired = false, Name = @"iBootDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iBootDuration
        {
            get { return _iBootDuration; }
            set { _iBootDuration = value; }
        }

		/// <summary>
		/// Holds unknown fields read from the wire. It stays null until
		/// Extensible.GetExtensionObject is called with createIfMissing true, or until the
		/// deserialiser meets an undeclared tag.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so the method is hidden from the public
		/// surface. It is reached only through IExtensible, which protobuf-net uses to store and
		/// replay unknown fields.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nested inside DataChanInfo under tag 3. Its members are declared out of tag order: 2, 3 and
	/// 4 come first, and tag 1 is declared last.
	/// </summary>
	[Serializable, ProtoContract(Name = @"BVDataChanInfo")]
	public class BVDataChanInfo : IExtensible
	{
		/// <summary>
		/// An empty value is not written, because of DefaultValue(""), so readers see no tag 2 at
		/// all in that case.
		/// </summary>
		private string _szPUID = "";
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"szPUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string szPUID
		{
			get { return _szPUID; }
			set { _szPUID = value; }
		}

		private uint _iChannelIndex = default(uint);
		[ProtoMember(3, IsRequired=false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iChannelIndex
		{ get { return _iChannelIndex; }
			set { _iChannelIndex = value; }
		}
		
		private uint _iStreamMode = default(uint);
		[ProtoMember(4, IsRequired=false, Name=@"iStreamMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iStreamMode
		{ get { return _iStreamMode; }
			set { _iStreamMode = value; }
		}

		/// <summary>
		/// Although declared last, this member has tag 1, and protobuf-net writes members in tag
		/// order, so it comes first in the encoded bytes. With DefaultValue(null), a null value
		/// writes nothing, and a reader leaves the property null, so consumers must check it.
		/// </summary>
		private RegisterServer _stBVServer = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired=false, Name=@"stBVServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RegisterServer stBVServer
		{
			get { return _stBVServer; }
			set { _stBVServer = value; }
		}		

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Thirteen uint members with tags 1 to 13. The members ending in A (tags 2 to 6) and those
	/// ending in V (tags 7 to 11) match each other name for name. When DataChanInfo carries no tag
	/// 4, this whole record is absent and the property stays null.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DataChanStatus")]
	public class DataChanStatus : IExtensible
	{
		/// <summary>
		/// Typed as uint, not bool, so any non-zero value survives a round trip unchanged. Only 0
		/// is dropped from the wire.
		/// </summary>
		private uint _bOnline = default(uint);
		[ProtoMember(1, IsRequired = false, Name = @"bOnline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint bOnline
		{ get { return _bOnline; }
			set { _bOnline = value; }
		}

		private uint _iCodeIDA = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name = @"iCodeIDA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iCodeIDA
		{ get { return _iCodeIDA; }
			set { _iCodeIDA = value; }
		}

		private uint _iFpsDecA = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name = @"iFpsDecA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iFpsDecA
		{ get { return _iFpsDecA; }
			set { _iFpsDecA = value; }
		}

		private uint _iDecodedA = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(4, IsRequired = false, Name = @"iDecodedA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iDecodedA
		{ get { return _iDecodedA; }
			set { _iDecodedA = value; }
		}

		/// <summary>
		/// Only the raw uint is carried here. Nothing in this class scales it or checks its range,
		/// so 150 is stored and sent as 150.
		/// </summary>
		private uint _iLostRateA = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name = @"iLostRateA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iLostRateA
		{ get { return _iLostRateA; }
			set { _iLostRateA = value; }
		}

		private uint _iKbpsA = default(uint);
		[ProtoMember(6, IsRequired=false, Name=@"iKbpsA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iKbpsA
		{ get { return _iKbpsA; }
			set { _iKbpsA = value; }
		}

		private uint _iCodeIDV = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(7, IsRequired = false, Name = @"iCodeIDV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iCodeIDV
		{ get { return _iCodeIDV; }
			set { _iCodeIDV = value; }
		}

		private uint _iFpsDecV = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(8, IsRequired = false, Name = @"iFpsDecV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iFpsDecV
		{ get { return _iFpsDecV; }
			set { _iFpsDecV = value; }
		}

		private uint _iDecodedV = default(uint);
		[ProtoMember(9, IsRequired = false, Name = @"iDecodedV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDecodedV
		{ get { return _iDecodedV; }
			set { _iDecodedV = value; }
		}

		private uint _iLostRateV = default(uint);
		[ProtoMember(10, IsRequired = false, Name = @"iLostRateV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iLostRateV
		{ get { return _iLostRateV; }
			set { _iLostRateV = value; }
		}

		private uint _iKbpsV = default(uint);
		[ProtoMember(11, IsRequired = false, Name = @"iKbpsV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iKbpsV
		{ get { return _iKbpsV; }
			set { _iKbpsV = value; }
		}

		/// <summary>
		/// Width and height are independent members. A reader that gets only one of them leaves the
		/// other at 0.
		/// </summary>
		private uint _iImgW = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(12, IsRequired = false, Name = @"iImgW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iImgW
		{ get { return _iImgW; }
			set { _iImgW = value; }
		}

		private uint _iImgH = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(13, IsRequired = false, Name = @"iImgH", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iImgH
		{ get { return _iImgH; }
			set { _iImgH = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type of DecoderParam.pDataChanInfo. Each element carries a type number and two
	/// optional nested records, and either of those may be null after reading.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DataChanInfo")]
	public class DataChanInfo : IExtensible
	{
		private uint _bEnable = default(uint);
		[ProtoMember(1, IsRequired = false, Name = @"bEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint bEnable
		{ get { return _bEnable; }
			set { _bEnable = value; }
		}

		private uint _iDataChanType = default(uint);
		[ProtoMember(2, IsRequired=false, Name=@"iDataChanType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDataChanType
		{ get { return _iDataChanType; }
			set { _iDataChanType = value; }
		}

		/// <summary>
		/// Null unless tag 3 is present. Setting it to a new BVDataChanInfo with every member at
		/// its default still writes tag 3, as an empty nested message, so the reader receives a
		/// non-null object.
		/// </summary>
		private BVDataChanInfo _stBVChannelInfo = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired=false, Name=@"stBVChannelInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BVDataChanInfo stBVChannelInfo
		{
			get { return _stBVChannelInfo; }
			set { _stBVChannelInfo = value; }
		}
	
		/// <summary>
		/// Has the same null rules as stBVChannelInfo. It is the only link from a channel entry to
		/// its DataChanStatus.
		/// </summary>
		private DataChanStatus _stStatus = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired=false, Name=@"stStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DataChanStatus stStatus
		{
			get { return _stStatus; }
			set { _stStatus = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Parameters for one decoder channel, identified by iDecChanIndex. The class does not check
	/// the channel list against iDataChanMaxCount, so a list of five entries with a maximum of 4
	/// encodes without complaint.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DecoderParam")]
	public class DecoderParam : IExtensible
	{
		/// <summary>
		/// A single index here. DisplayParam has a member with the same name that is a list, and
		/// the two are separate fields in separate messages.
		/// </summary>
		private uint _iDecChanIndex = default(uint);
		[ProtoMember(1, IsRequired = false, Name = @"iDecChanIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDecChanIndex
		{ get { return _iDecChanIndex; }
			set { _iDecChanIndex = value; }
		}

		private uint _bDecodeEnable = default(uint);
		[ProtoMember(2, IsRequired = false, Name = @"bDecodeEnable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint bDecodeEnable
		{ get { return _bDecodeEnable; }
			set { _bDecodeEnable = value; }
		}

		private uint _iPoolTime = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name = @"iPoolTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iPoolTime
		{ get { return _iPoolTime; }
			set { _iPoolTime = value; }
		}

		private uint _iDataChanMaxCount = default(uint);
		[ProtoMember(4, IsRequired = false, Name = @"iDataChanMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDataChanMaxCount
		{ get { return _iDataChanMaxCount; }
			set { _iDataChanMaxCount = value; }
		}
		
		/// <summary>
		/// Each DataChanInfo is written as a length-delimited tag-5 message, in list order. The
		/// list appends on deserialisation, so reusing an instance for a second read doubles its
		/// entries.
		/// </summary>
		private readonly List<DataChanInfo> _pDataChanInfo = new List<DataChanInfo>();
		[ProtoMember(5, Name = @"pDataChanInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DataChanInfo> pDataChanInfo
		{
			get { return _pDataChanInfo; }
		}

		private uint _iDecodeStatus = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(6, IsRequired = false, Name = @"iDecodeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iDecodeStatus
		{ get { return _iDecodeStatus; }
			set { _iDecodeStatus = value; }
		}

        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nested in DisplayParam under tag 11. Its iVideoFormat and iWindowMode members are
	/// independent of the members with the same names in DisplayParam, and nothing here keeps them
	/// equal.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DisplayStatus")]
	public class DisplayStatus : IExtensible
	{
		private uint _iDispStatus = default(uint);
		[ProtoMember(1, IsRequired = false, Name = @"iDispStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDispStatus
		{ get { return _iDispStatus; }
			set { _iDispStatus = value; }
		}

		private uint _iDispFormat = default(uint);
		[ProtoMember(2, IsRequired = false, Name = @"iDispFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDispFormat
		{ get { return _iDispFormat; }
			set { _iDispFormat = value; }
		}

		private uint _iVideoFormat = default(uint);
		[ProtoMember(3, IsRequired = false, Name = @"iVideoFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iVideoFormat
		{ get { return _iVideoFormat; }
			set { _iVideoFormat = value; }
		}

		private uint _iWindowMode = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(4, IsRequired = false, Name = @"iWindowMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iWindowMode
		{ get { return _iWindowMode; }
			set { _iWindowMode = value; }
		}

		/// <summary>
		/// Repeated and unpacked: a list of three values is encoded as three separate tag-5
		/// varints.
		/// </summary>
		private readonly List<uint> _iFpsDisp = new List<uint>();
		[ProtoMember(5, Name = @"iFpsDisp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> iFpsDisp
		{
			get { return _iFpsDisp; }
		}

		private uint _bFullScreenMode = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(6, IsRequired=false, Name=@"bFullScreenMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint bFullScreenMode
		{ get { return _bFullScreenMode; }
			set { _bFullScreenMode = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declared out of tag order: tags 1 to 4, then 8, 9 and 10, then 5, 6 and 7, then 11.
	/// protobuf-net sorts by tag, so the encoded order is 1 to 11, whatever the order in the
	/// source.
	/// </summary>
	[Serializable, ProtoContract(Name = @"DisplayParam")]
	public class DisplayParam : IExtensible
	{
		private uint _iDispChanIndex = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(1, IsRequired = false, Name = @"iDispChanIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iDispChanIndex
		{ get { return _iDispChanIndex; }
			set { _iDispChanIndex = value; }
		}

		private uint _iAudioWindowIdx = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name = @"iAudioWindowIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iAudioWindowIdx
		{ get { return _iAudioWindowIdx; }
			set { _iAudioWindowIdx = value; }
		}

		private uint _iPlaybackVolume = default(uint);
		[ProtoMember(3, IsRequired = false, Name = @"iPlaybackVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iPlaybackVolume
		{ get { return _iPlaybackVolume; }
			set { _iPlaybackVolume = value; }
		}

		private uint _iFullWindowIdx = default(uint);
		[ProtoMember(4, IsRequired = false, Name = @"iFullWindowIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iFullWindowIdx
		{ get { return _iFullWindowIdx; }
			set { _iFullWindowIdx = value; }
		}

		/// <summary>
		/// A list of window mode values. The class does not require iWindowMode to be one of its
		/// entries.
		/// </summary>
		private readonly List<uint> _iWindowModeSup = new List<uint>();
		[ProtoMember(8, Name = @"iWindowModeSup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> iWindowModeSup
		{
			get { return _iWindowModeSup; }
		}

		private uint _iWindowMode = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(9, IsRequired = false, Name = @"iWindowMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iWindowMode
		{ get { return _iWindowMode; }
			set { _iWindowMode = value; }
		}

		/// <summary>
		/// A list that shares its name with the scalar DecoderParam.iDecChanIndex. It can hold
		/// several decoder channel indexes for one display channel, written as separate tag-10
		/// varints.
		/// </summary>
		private readonly List<uint> _iDecChanIndex = new List<uint>();
		[ProtoMember(10, Name = @"iDecChanIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> iDecChanIndex
		{
			get { return _iDecChanIndex; }
		}

		/// <summary>
		/// Unlike iWindowModeSup, this is a single uint. Anything stored in it travels as one
		/// varint under tag 5.
		/// </summary>
		private uint _iDispFormatSup = default(uint);
		[ProtoMember(5, IsRequired = false, Name = @"iDispFormatSup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iDispFormatSup
		{
			get { return _iDispFormatSup; }
			set { _iDispFormatSup = value; }
		}

		/// <summary>
		/// A nested ImageSize that stays null when tag 6 is absent. It is written only when set to
		/// a non-null object.
		/// </summary>
		private ImageSize _stResolution = null;
		[ProtoMember(6, IsRequired=false, Name=@"stResolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public ImageSize stResolution
		{
			get { return _stResolution; }
			set { _stResolution = value; }
		}

		private uint _iVideoFormat = default(uint);
		[ProtoMember(7, IsRequired = false, Name = @"iVideoFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint iVideoFormat
		{ get { return _iVideoFormat; }
			set { _iVideoFormat = value; }
		}

		/// <summary>
		/// Carries its DisplayStatus under tag 11, which is the highest tag in this message. Null
		/// means no status was sent.
		/// </summary>
		private DisplayStatus _stStatus = null;
		[DefaultValue(null)]
		[ProtoMember(11, IsRequired=false, Name=@"stStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DisplayStatus stStatus
		{
			get { return _stStatus; }
			set { _stStatus = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nine uint members with tags 1 to 9, each omitted from the wire while it is 0. The class
	/// itself does not check ranges, and it does not check iDelayMin against iDelayMax.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Options")]
	public class Options : IExtensible
	{
		private uint _iTimeOut = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"iTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iTimeOut
        {
            get { return _iTimeOut; }
            set { _iTimeOut = value; }
        }

        /// <summary>
        /// The two retry counts are separate members with their own tags, so setting one leaves the
        /// other at 0 unless it is set too.
        /// </summary>
        private uint _iSMSRetryCount = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"iSMSRetryCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iSMSRetryCount
        {
            get { return _iSMSRetryCount; }
            set { _iSMSRetryCount = value; }
        }

        private uint _iChanRetryCount = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"iChanRetryCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iChanRetryCount
        {
            get { return _iChanRetryCount; }
            set { _iChanRetryCount = value; }
        }

        private uint _iRetryDelay = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"iRetryDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iRetryDelay
        {
            get { return _iRetryDelay; }
            set { _iRetryDelay = value; }
        }

        private uint _iCaptureVolume = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(5, IsRequired = false, Name = @"iCaptureVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iCaptureVolume
        {
            get { return _iCaptureVolume; }
            set { _iCaptureVolume = value; }
        }

        private uint _bOSD = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(6, IsRequired = false, Name = @"bOSD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bOSD
        {
            get { return _bOSD; }
            set { _bOSD = value; }
        }

        /// <summary>
        /// Min and max are stored independently. A message with iDelayMax 100 and iDelayMin 200
        /// encodes and decodes unchanged.
        /// </summary>
        private uint _iDelayMax = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(7, IsRequired = false, Name = @"iDelayMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iDelayMax
        {
            get { return _iDelayMax; }
            set { _iDelayMax = value; }
        }

        private uint _iDelayMin = default(uint);
        [ProtoMember(8, IsRequired = false, Name = @"iDelayMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDelayMin
        {
            get { return _iDelayMin; }
            set { _iDelayMin = value; }
        }

        private uint _iDelayVsSmooth = default(uint);
        [ProtoMember(9, IsRequired = false, Name = @"iDelayVsSmooth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint iDelayVsSmooth
        {
            get { return _iDelayVsSmooth; }
            set { _iDelayVsSmooth = value; }
        }

		/// <summary>
		/// This works the same way as in the other classes. Unknown tags from a newer writer are
		/// kept here, so re-serialising an Options object passes them on.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
