/*
 * Declares protobuf-net message contracts for rectangles, dates and times, daily and weekly time
 * slices, video formats, image positions, candidate lists, control commands and per-unit channel
 * information. Each property is tied to a wire field number by its ProtoMember attribute, and
 * protobuf-net reads and writes by those numbers, so the numbers decide compatibility with other
 * peers, not property names or declaration order. Larger messages nest smaller ones: WeekTimeSlice
 * holds DayTimeSlice items through DayTimeSlices, ENCFG_ICEAgent holds ENCFG_Candidate entries,
 * and PUChannelInfo holds PUOneChannelInfo, WallTime and ENCFG_Candidate values. Every class keeps
 * a private extension object, so fields it does not declare survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GARNEMEX.PUConfig
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelativeRect")]
	public partial class RelativeRect : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds four floats, each written as a tag byte plus a fixed 4-byte value. A field equal
		/// to 0 matches its DefaultValue and is left out, and a reader leaves the backing field at
		/// 0, so zero round-trips at no cost. Example: fLeft = 0.25 with the other three at 0
		/// serializes to 5 bytes.
		/// </summary>
		public RelativeRect() {}
		
		private float _fLeft;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fLeft", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float fLeft
		{
			get { return _fLeft; }
			set { _fLeft = value; }
		}
		private float _fTop;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fTop", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float fTop
		{
			get { return _fTop; }
			set { _fTop = value; }
		}
		private float _fWidth;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fWidth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float fWidth
		{
			get { return _fWidth; }
			set { _fWidth = value; }
		}
		private float _fHeight;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float fHeight
		{
			get { return _fHeight; }
			set { _fHeight = value; }
		}
		/// <summary>
		/// Stores wire fields whose tag matches no member here. Extensible.GetExtensionObject
		/// creates it on first need when createIfMissing is true and otherwise may return null.
		/// protobuf-net writes the stored data back on serialization, so fields from a newer peer
		/// pass through unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WallDate")]
	public partial class WallDate : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 3 match WallTime's year, month and day with the same varint format. A WallDate
		/// payload therefore decodes as a WallTime whose hour, minute and second stay 0, and a
		/// WallTime payload decoded as WallDate keeps tags 4 to 6 in the extension object. No
		/// setter checks ranges, so month 13 or day 0 is stored and sent as given.
		/// </summary>
		public WallDate() {}
		
		private uint _iYear;
		/// <summary>
		/// For uint, TwosComplement is a plain varint carrying 7 bits per byte: a value of 300
		/// takes 2 bytes after its 1-byte tag, and 0 is omitted because it equals the DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iYear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iYear
		{
			get { return _iYear; }
			set { _iYear = value; }
		}
		private uint _iMonth;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iMonth
		{
			get { return _iMonth; }
			set { _iMonth = value; }
		}
		private uint _iDay;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iDay
		{
			get { return _iDay; }
			set { _iDay = value; }
		}
		/// <summary>
		/// Unknown tags read into a WallDate, such as WallTime's hour, minute and second, are kept
		/// here and re-emitted when the object is written.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DayTimeSlice")]
	public partial class DayTimeSlice : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Keeps the begin and end of a slice as six separate unsigned fields. The setters do no
		/// checking, so nothing here keeps values inside clock ranges or keeps the begin before the
		/// end; consumers that compare slices must handle such values. A slice with all six fields
		/// at 0 serializes to an empty message.
		/// </summary>
		public DayTimeSlice() {}
		
		private uint _cHourBegin;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cHourBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cHourBegin
		{
			get { return _cHourBegin; }
			set { _cHourBegin = value; }
		}
		private uint _cMinuteBegin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cMinuteBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cMinuteBegin
		{
			get { return _cMinuteBegin; }
			set { _cMinuteBegin = value; }
		}
		private uint _cSecondBegin;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cSecondBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cSecondBegin
		{
			get { return _cSecondBegin; }
			set { _cSecondBegin = value; }
		}
		/// <summary>
		/// End fields use tags 4 to 6 right after the begin fields' 1 to 3, and each is omitted on
		/// the wire when it is 0.
		/// </summary>
		private uint _cHourEnd;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cHourEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cHourEnd
		{
			get { return _cHourEnd; }
			set { _cHourEnd = value; }
		}
		private uint _cMinuteEnd;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cMinuteEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cMinuteEnd
		{
			get { return _cMinuteEnd; }
			set { _cMinuteEnd = value; }
		}
		private uint _cSecondEnd;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cSecondEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cSecondEnd
		{
			get { return _cSecondEnd; }
			set { _cSecondEnd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeekTimeSlice")]
	public partial class WeekTimeSlice : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Two levels of repeated messages: stWeek holds DayTimeSlices entries, and each entry
		/// holds DayTimeSlice items. No level carries an index field, so an entry's meaning depends
		/// only on its position in stWeek, which protobuf keeps because repeated elements are
		/// written and read in list order.
		/// </summary>
		public WeekTimeSlice() {}
		
		/// <summary>
		/// The list is readonly and has only a getter. protobuf-net fills it by adding to this
		/// existing instance, and callers change it with Add or Clear. Merging a payload into an
		/// object that already has entries appends to them rather than replacing them. An empty
		/// list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GARNEMEX.PUConfig.WeekTimeSlice.DayTimeSlices> _stWeek = new global::System.Collections.Generic.List<GARNEMEX.PUConfig.WeekTimeSlice.DayTimeSlices>();
		[global::ProtoBuf.ProtoMember(1, Name=@"stWeek", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  global::System.Collections.Generic.List<GARNEMEX.PUConfig.WeekTimeSlice.DayTimeSlices> stWeek
		{
		  get { return _stWeek; }
		}
			private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DayTimeSlices")]
		public partial class DayTimeSlices : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// Reached in C# as WeekTimeSlice.DayTimeSlices. Its only member is the slice list for
			/// one stWeek entry, and an entry with no slices is still written as a zero-length
			/// nested message when it is present in stWeek.
			/// </summary>
			public DayTimeSlices() {}
			
			private readonly global::System.Collections.Generic.List<GARNEMEX.PUConfig.DayTimeSlice> _stDay = new global::System.Collections.Generic.List<GARNEMEX.PUConfig.DayTimeSlice>();
			[global::ProtoBuf.ProtoMember(1, Name=@"stDay", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public  global::System.Collections.Generic.List<GARNEMEX.PUConfig.DayTimeSlice> stDay
			{
			  get { return _stDay; }
			}
				private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	}
    
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WallTime")]
	public partial class WallTime : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Uses the same year, month and day tags as WallDate and adds hour, minute and second as
		/// tags 4 to 6. All fields are unsigned, so negative values cannot be held. When nested in
		/// PUChannelInfo, a non-null WallTime with every field at 0 still writes its tag and a zero
		/// length, while null writes nothing.
		/// </summary>
		public WallTime() {}
		
		private uint _iYear;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iYear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iYear
		{
			get { return _iYear; }
			set { _iYear = value; }
		}
		private uint _iMonth;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iMonth
		{
			get { return _iMonth; }
			set { _iMonth = value; }
		}
		private uint _iDay;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iDay
		{
			get { return _iDay; }
			set { _iDay = value; }
		}
		private uint _iHour;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iHour
		{
			get { return _iHour; }
			set { _iHour = value; }
		}
		private uint _iMinute;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iMinute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iMinute
		{
			get { return _iMinute; }
			set { _iMinute = value; }
		}
		private uint _iSecond;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iSecond
		{
			get { return _iSecond; }
			set { _iSecond = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VideoFormat")]
	public partial class VideoFormat : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Combines a scalar iVideoFormat code, a repeated ImageSize list, a repeated uint list and
		/// an iIndex. The two lists are independent members, and nothing in the class keeps their
		/// counts equal.
		/// </summary>
		public VideoFormat() {}
		
		private uint _iVideoFormat;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iVideoFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iVideoFormat
		{
			get { return _iVideoFormat; }
			set { _iVideoFormat = value; }
		}
		private readonly global::System.Collections.Generic.List<GARNEMEX.PUConfig.ImageSize> _stImageSize = new global::System.Collections.Generic.List<GARNEMEX.PUConfig.ImageSize>();
		[global::ProtoBuf.ProtoMember(2, Name=@"stImageSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  global::System.Collections.Generic.List<GARNEMEX.PUConfig.ImageSize> stImageSize
		{
		  get { return _stImageSize; }
		}
			
		/// <summary>
		/// Not marked packed, so each value is written with its own key: 25, 30 and 60 under tag 3
		/// take 6 bytes, one key byte and one value byte apiece.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _iFPSMax = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"iFPSMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public  global::System.Collections.Generic.List<uint> iFPSMax
		{
		  get { return _iFPSMax; }
		}
			
		/// <summary>
		/// Tag 4 follows the two lists; like the other scalars it is omitted when 0.
		/// </summary>
		private uint _iIndex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iIndex
		{
			get { return _iIndex; }
			set { _iIndex = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ImagePos")]
	public partial class ImagePos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Two unsigned coordinates, so positions left of or above the origin cannot be held. With
		/// both fields at 0 the message is empty.
		/// </summary>
		public ImagePos() {}
		
		private uint _iLeft;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iLeft
		{
			get { return _iLeft; }
			set { _iLeft = value; }
		}
		private uint _iTop;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iTop
		{
			get { return _iTop; }
			set { _iTop = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ENCFG_Candidate")]
	public partial class ENCFG_Candidate : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Three varint uints. The type is used both as an item of ENCFG_ICEAgent.pstCands and as
		/// PUChannelInfo.stIPAddr, so a change to its tags affects both messages.
		/// </summary>
		public ENCFG_Candidate() {}
		
		private uint _iType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iType
		{
			get { return _iType; }
			set { _iType = value; }
		}
		private uint _iPort;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iPort
		{
			get { return _iPort; }
			set { _iPort = value; }
		}
		/// <summary>
		/// A single 32-bit unsigned value. As a varint, values of 2^28 or more take 5 bytes, and 0
		/// is not written at all.
		/// </summary>
		private uint _s_ip;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"s_ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint s_ip
		{
			get { return _s_ip; }
			set { _s_ip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ENCFG_ICEAgent")]
	public partial class ENCFG_ICEAgent : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Pairs an iID with an ordered candidate list. List order is kept across the wire, and
		/// duplicates are neither removed nor rejected.
		/// </summary>
		public ENCFG_ICEAgent() {}
		
		private uint _iID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iID
		{
			get { return _iID; }
			set { _iID = value; }
		}
		/// <summary>
		/// Each candidate is a length-prefixed nested message under tag 2. The list is readonly, so
		/// deserializing into an existing agent appends to its candidates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GARNEMEX.PUConfig.ENCFG_Candidate> _pstCands = new global::System.Collections.Generic.List<GARNEMEX.PUConfig.ENCFG_Candidate>();
		[global::ProtoBuf.ProtoMember(2, Name=@"pstCands", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  global::System.Collections.Generic.List<GARNEMEX.PUConfig.ENCFG_Candidate> pstCands
		{
			get { return _pstCands; }
		}
			private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTRL_RTSP")]
	public partial class CTRL_RTSP : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Two unsigned fields, a string and three signed ints.
		/// </summary>
		public CTRL_RTSP() {}
		private uint _iSSRC_Source;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iSSRC_Source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iSSRC_Source
		{
			get { return _iSSRC_Source; }
			set { _iSSRC_Source = value; }
		}
		private uint _iSSRC_Target;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iSSRC_Target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iSSRC_Target
		{
			get { return _iSSRC_Target; }
			set { _iSSRC_Target = value; }
		}
		/// <summary>
		/// Starts as "" to match DefaultValue(""), so an empty command string is omitted and a
		/// reader that finds no tag 3 leaves it as "".
		/// </summary>
		private string _szCmdType = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szCmdType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string szCmdType
		{
			get { return _szCmdType; }
			set { _szCmdType = value; }
		}
		/// <summary>
		/// Signed int with TwosComplement rather than ZigZag: -1 is sign-extended and takes 10
		/// varint bytes, while 1 takes 1 byte. The range and scale fields all share this cost for
		/// negative values.
		/// </summary>
		private int _iRange_npt_begin;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iRange_npt_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iRange_npt_begin
		{
			get { return _iRange_npt_begin; }
			set { _iRange_npt_begin = value; }
		}
		private int _iRange_npt_end;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iRange_npt_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iRange_npt_end
		{
			get { return _iRange_npt_end; }
			set { _iRange_npt_end = value; }
		}
		private int _iScale;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iScale
		{
			get { return _iScale; }
			set { _iScale = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	// PUChannelInfo of a channel
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PUOneChannelInfo")]
	public partial class PUOneChannelInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field numbers do not follow declaration order: iChannelIndex is declared first but is
		/// tag 4. protobuf-net writes members in tag order, so iMediaDir (tag 1) and iPTZ (tag 2)
		/// come first on the wire.
		/// </summary>
		public PUOneChannelInfo() {}
		
		private uint _iChannelIndex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iChannelIndex
		{
			get { return _iChannelIndex; }
			set { _iChannelIndex = value; }
		}
		private uint _iMediaDir;
		/// <summary>
		/// IsRequired with no DefaultValue, so the value is always written, even 0, which costs 2
		/// bytes: the key and a zero byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "iMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iMediaDir
		{
			get { return _iMediaDir; }
			set { _iMediaDir = value; }
		}
		private int _iPTZ;
		/// <summary>
		/// Signed and always written. A negative value takes 10 varint bytes because TwosComplement
		/// sign-extends it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "iPTZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iPTZ
		{
			get { return _iPTZ; }
			set { _iPTZ = value; }
		}

		/// <summary>
		/// Starts as "" to match its DefaultValue, so an unnamed channel adds nothing to the
		/// message.
		/// </summary>
		private string _szName = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string szName
		{
			get { return _szName; }
			set { _szName = value; }
		}
		/// <summary>
		/// Holds tags that no member here declares and writes them back on serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PUChannelInfo")]
	public partial class PUChannelInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Carries an identity, a name, a channel list, online state, times, an address and a set
		/// of counts. szID, szPUName and iOnlineStatus are required and always written. No member
		/// uses tag 3, so a field 3 arriving from a peer goes into the extension object and is
		/// written back unchanged.
		/// </summary>
		public PUChannelInfo() {}
		/// <summary>
		/// Has no initializer, so it stays null until set, unlike szName in PUOneChannelInfo, which
		/// starts as "".
		/// </summary>
		private string _szID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string szID
		{
			get { return _szID; }
			set { _szID = value; }
		}
		private string _szPUName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"szPUName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string szPUName
		{
			get { return _szPUName; }
			set { _szPUName = value; }
		}
		/// <summary>
		/// Each entry is a nested PUOneChannelInfo under tag 4. The list is readonly and fills by
		/// appending, so entries from a merged payload are added after the existing ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PUOneChannelInfo> _pChannel = new global::System.Collections.Generic.List<GARNEMEX.PUConfig.PUOneChannelInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"pChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public  global::System.Collections.Generic.List<PUOneChannelInfo> pChannel
		{
			get { return _pChannel; }
		}

		private uint _iOnlineStatus;
		/// <summary>
		/// Always written: a value of 0 costs 2 bytes, the key 0x28 (tag 5 shifted left by 3) and a
		/// zero byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iOnlineStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint iOnlineStatus
		{
			get { return _iOnlineStatus; }
			set { _iOnlineStatus = value; }
		}
		private uint _iOnlineThrough;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iOnlineThrough", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iOnlineThrough
		{
			get { return _iOnlineThrough; }
			set { _iOnlineThrough = value; }
		}
		/// <summary>
		/// Both the initializer and the DefaultValue are 1, so a value of 1 is omitted and a reader
		/// that finds no tag 13 keeps the 1 it started with, while 0 is written explicitly. If the
		/// two are changed apart, an omitted value reads back as the initializer and not as the
		/// value the sender held.
		/// </summary>
		private uint _iStreamPathWay = (uint)1u;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"iStreamPathWay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue((uint)1u)]
		public uint iStreamPathWay
		{
			get { return _iStreamPathWay; }
			set { _iStreamPathWay = value; }
		}
		/// <summary>
		/// DefaultValue(null) means a null time is not written and an absent tag leaves the
		/// property null, so readers must check for null. A non-null WallTime is always written,
		/// even when empty.
		/// </summary>
		private WallTime _stOnlineTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"stOnlineTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WallTime stOnlineTime
		{
			get { return _stOnlineTime; }
			set { _stOnlineTime = value; }
		}
		/// <summary>
		/// Behaves like stOnlineTime under tag 10: null is omitted and an absent tag leaves null.
		/// </summary>
		private WallTime _stBootTime;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"stBootTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WallTime stBootTime
		{
			get { return _stBootTime; }
			set { _stBootTime = value; }
		}
		/// <summary>
		/// Tag 11 follows the two times; it is omitted at 0 like the other counts.
		/// </summary>
		private uint _iBootDuration;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"iBootDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iBootDuration
		{
			get { return _iBootDuration; }
			set { _iBootDuration = value; }
		}
		/// <summary>
		/// Reuses ENCFG_Candidate as a single optional nested message. A null value is not written,
		/// and an absent tag 14 leaves it null.
		/// </summary>
		private ENCFG_Candidate _stIPAddr;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"stIPAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ENCFG_Candidate stIPAddr
		{
			get { return _stIPAddr; }
			set { _stIPAddr = value; }
		}
		/// <summary>
		/// Tag 15 still fits a one-byte key (120), so a value of 1 costs 2 bytes. Tags 16 to 23
		/// below need two-byte keys because 16 shifted left by 3 is 128.
		/// </summary>
		private uint _iAVCount;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"iAVCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iAVCount
		{
			get { return _iAVCount; }
			set { _iAVCount = value; }
		}
		/// <summary>
		/// Because of its two-byte key, a value of 1 costs 3 bytes; all count fields are omitted
		/// when 0.
		/// </summary>
		private uint _iVideoInCount;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"iVideoInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iVideoInCount
		{
			get { return _iVideoInCount; }
			set { _iVideoInCount = value; }
		}
		private uint _iAudioInCount;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"iAudioInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iAudioInCount
		{
			get { return _iAudioInCount; }
			set { _iAudioInCount = value; }
		}
		private uint _iAudioOutCount;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"iAudioOutCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iAudioOutCount
		{
			get { return _iAudioOutCount; }
			set { _iAudioOutCount = value; }
		}
		private uint _iPTZCount;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"iPTZCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iPTZCount
		{
			get { return _iPTZCount; }
			set { _iPTZCount = value; }
		}
		private uint _iSerialPortCount;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"iSerialPortCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iSerialPortCount
		{
			get { return _iSerialPortCount; }
			set { _iSerialPortCount = value; }
		}
		private uint _iAlertInCount;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"iAlertInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iAlertInCount
		{
			get { return _iAlertInCount; }
			set { _iAlertInCount = value; }
		}
		private uint _iAlertOutCount;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"iAlertOutCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iAlertOutCount
		{
			get { return _iAlertOutCount; }
			set { _iAlertOutCount = value; }
		}
		private uint _iStorageCount;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"iStorageCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iStorageCount
		{
			get { return _iStorageCount; }
			set { _iStorageCount = value; }
		}
		/// <summary>
		/// Declared after tags 15 to 23 but uses tag 6, so on the wire it comes before the online
		/// time and boot fields.
		/// </summary>
		private uint _iGPSCount;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iGPSCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint iGPSCount
		{
			get { return _iGPSCount; }
			set { _iGPSCount = value; }
		}
		/// <summary>
		/// Initializer and DefaultValue are both 2000000000, so that value is omitted and an absent
		/// tag 7 reads back as 2000000000, not 0. Setting 0 writes 2 bytes (key 0x38 and a zero
		/// byte), and any other value written that needs 29 to 32 bits takes 5 varint bytes.
		/// </summary>
		private uint _iLongitude = (uint)2000000000u;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iLongitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue((uint)2000000000u)]
		public uint iLongitude
		{
			get { return _iLongitude; }
			set { _iLongitude = value; }
		}
		/// <summary>
		/// Same scheme under tag 8 (key 0x40): 2000000000 is omitted and restored from the
		/// initializer, and 0 must be written explicitly.
		/// </summary>
		private uint _iLatitude = (uint)2000000000u;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iLatitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue((uint)2000000000u)]
		public uint iLatitude
		{
			get { return _iLatitude; }
			set { _iLatitude = value; }
		}
		/// <summary>
		/// Keeps unknown fields, including any tag 3, so they are written back when the message is
		/// serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
