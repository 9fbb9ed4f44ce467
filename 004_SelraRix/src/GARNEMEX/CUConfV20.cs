/*
 * Declares protobuf-net message contracts that have no logic beyond property accessors.
 * protobuf-net reads the attributes to turn each instance into protobuf bytes and back. The
 * conference messages build on one another: ConfInfo nests one ConfBaseInfo and a list of
 * ConfParticipatorInfo, and ConfParticipators wraps such a list on its own. The IM messages meet
 * in IM_Msg, which nests IM_File, IM_AV_CALL, IM_Notify, IMCtrl and two types from
 * GARNEMEX.PUConfig; IM_Msgs batches IM_Msg values. On the wire each field is identified only by
 * its ProtoMember tag, not by its name or position. Every class keeps an extension object so that
 * fields it does not declare survive a round trip.
 */
using System;
using System.Collections.Generic;

namespace GARNEMEX
{
    using ProtoBuf;
    using System.ComponentModel;
    using System.Collections.Generic;
    
    /// <summary>
    /// Eight optional scalar fields with tags 1 to 8. Every field starts at the value named in its
    /// DefaultValue attribute, and protobuf-net does not write a non-required field that equals its
    /// default. A freshly constructed instance therefore serializes to zero bytes. A receiver also
    /// cannot tell a field that was sent with its default value from one that was never sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfBaseInfo")]
    public class ConfBaseInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field initializer and the DefaultValue attribute must stay equal. If they differ, a
        /// value equal to the attribute is skipped on send, and the receiver's fresh object reports
        /// the initializer instead.
        /// </summary>
        private string _szName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szName { get { return _szName; } set { _szName = value; } }

        private string _szID = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID { get { return _szID; } set { _szID = value; } }

        /// <summary>
        /// For a uint, TwosComplement is a plain varint. For example, 300 encodes as the two bytes
        /// 0xAC 0x02 after the one-byte key, and 0 is not written at all.
        /// </summary>
        private uint _iMode;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iMode { get { return _iMode; } set { _iMode = value; } }

        private uint _iConfStatus;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iConfStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iConfStatus { get { return _iConfStatus; } set { _iConfStatus = value; } }

        /// <summary>
        /// Kept as raw bytes, not as a string. A null array is not written, and when tag 5 is
        /// absent the receiver's property stays null, so readers must check for null before using
        /// it.
        /// </summary>
        private byte[] _szPassword = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"szPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szPassword { get { return _szPassword; } set { _szPassword = value; } }


        /// <summary>
        /// 会议超时时间(秒)
        /// </summary>
        private int _iTimeOut = -1;
        /// <summary>
        /// The default is -1, so -1 is never sent, and a receiver with a fresh object reads -1 back
        /// from the initializer. Zero differs from the default and is written. Any other negative
        /// value, for example -2, costs ten varint bytes under TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int iTimeOut { get { return _iTimeOut; } set { _iTimeOut = value; } }

        /// <summary>
        /// With no initializer the field starts at 0, which matches DefaultValue(0), so 0 is
        /// omitted on send and restored on receive.
        /// </summary>
        private int _iRecordStatus;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"iRecordStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iRecordStatus { get { return _iRecordStatus; } set { _iRecordStatus = value; } }

        private string _szRecordNRUID = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"szRecordNRUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szRecordNRUID { get { return _szRecordNRUID; } set { _szRecordNRUID = value; } }

        /// <summary>
        /// Holds the bytes of any fields whose tags this class does not declare, so that
        /// serializing the object again passes them on unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. With createIfMissing true, Extensible.GetExtensionObject creates
        /// the store on first use and keeps it in the field passed by ref. With false, it returns
        /// whatever store already exists.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Twelve optional fields with tags 1 to 12, each used once. The tags are not in declaration
    /// order, and protobuf-net matches on the tag alone.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfParticipatorInfo")]
    public class ConfParticipatorInfo : global::ProtoBuf.IExtensible
    {
         private string _szID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID { get { return _szID; } set { _szID = value; } }

        private string _szUserName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szUserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserName { get { return _szUserName; } set { _szUserName = value; } }

        private string _szAddr = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"szAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szAddr { get { return _szAddr; } set { _szAddr = value; } }

        private string _szAliasName = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"szAliasName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szAliasName { get { return _szAliasName; } set { _szAliasName = value; } }

        /// <summary>
        /// Tag 10 is declared before tag 9 (iPID). Moving declarations around is harmless, but
        /// renumbering a tag makes old and new peers read the value into a different property.
        /// </summary>
        private uint _iApplierID;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"iApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iApplierID { get { return _iApplierID; } set { _iApplierID = value; } }

        private uint _iPID;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"iPID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iPID { get { return _iPID; } set { _iPID = value; } }

        private uint _iAllowedMediaDir;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iAllowedMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iAllowedMediaDir { get { return _iAllowedMediaDir; } set { _iAllowedMediaDir = value; } }
       
        private uint _iStatus;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iStatus { get { return _iStatus; } set { _iStatus = value; } }

        private uint _iPower;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"iPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iPower { get { return _iPower; } set { _iPower = value; } }

        /// <summary>
        /// Both the initializer and the DefaultValue are 128, so 128 is never sent, and an absent
        /// tag 8 comes back as 128 rather than 0. Sending 0 writes the field explicitly, because 0
        /// differs from the default.
        /// </summary>
        private uint _iVolume = 128;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"iVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)128)]
        public uint iVolume { get { return _iVolume; } set { _iVolume = value; } }

        /// <summary>
        /// The explicit "= 0" equals both the implicit start value and the DefaultValue, so 0 is
        /// omitted.
        /// </summary>
        private uint _iTag = 0;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"iTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iTag { get { return _iTag; } set { _iTag = value; } }

        /// <summary>
        /// Tag 12 is the highest in this message. A new field needs an unused number, for example
        /// 13, to avoid colliding with the existing tags.
        /// </summary>
        private string _szMemberName ="";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"szMemberName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szMemberName { get { return _szMemberName; } set { _szMemberName = value; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// A message whose only content is a repeated ConfParticipatorInfo under tag 1. An empty list
    /// writes nothing, so an empty instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfParticipators")]
    public class ConfParticipators : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property is read-only with a readonly backing list. protobuf-net fills it through
        /// the getter by adding items in wire order, so callers must add to or clear this list
        /// instead of assigning a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ConfParticipatorInfo> _confPorts = new global::System.Collections.Generic.List<ConfParticipatorInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"confPorts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ConfParticipatorInfo> confPorts { get { return _confPorts; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one repeated list of unsigned numbers. The order of the items is the order in which
    /// they appear on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfParticipatorAddResult")]
    public class ConfParticipatorAddResult : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The field is not marked packed, so each element is written with its own key. For
        /// example, [1, 2, 3] becomes three key/value pairs of two bytes each, six bytes in all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _iResultBits = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name = @"iResultBits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> iResultBits { get { return _iResultBits; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Combines a nested ConfBaseInfo under tag 1, a repeated ConfParticipatorInfo under tag 2 and
    /// one unsigned number under tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfInfo")]
    public class ConfInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested message is written length-delimited and only when it is non-null. When tag 1 is
        /// absent, the property stays null after deserialization, so readers must check it before
        /// reading the nested fields.
        /// </summary>
        private GARNEMEX.ConfBaseInfo _baseInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GARNEMEX.ConfBaseInfo baseInfo { get { return _baseInfo; } set { _baseInfo = value; } }


        /// <summary>
        /// Behaves like the list in ConfParticipators: it is filled through the getter and items
        /// are appended in wire order. Here the list sits under tag 2, not 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GARNEMEX.ConfParticipatorInfo> _pParticipators = new global::System.Collections.Generic.List<GARNEMEX.ConfParticipatorInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"pParticipators", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GARNEMEX.ConfParticipatorInfo> pParticipators { get { return _pParticipators; } }

        /// <summary>
        /// A plain varint that is omitted when it is 0.
        /// </summary>
        private uint _pCreator;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pCreator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint pCreator { get { return _pCreator; } set { _pCreator = value; } }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Two optional fields. With both left at their defaults, an instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfParticipatorJoin")]
    public class ConfParticipatorJoin : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initializer, so the field starts null, which matches DefaultValue(null). Null is not
        /// sent, and a missing tag 1 leaves the property null.
        /// </summary>
        private byte[] _szPassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] szPassword { get { return _szPassword; } set { _szPassword = value; } }

        private string _szAliasName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szAliasName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szAliasName
        {
            get { return _szAliasName; }
            set { _szAliasName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Tag numbers are local to each message, so tag 1 here and tag 1 in ConfParticipatorInfo are
    /// unrelated fields that only share a type and name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ConfParticipatorInvite")]
    public class ConfParticipatorInvite : global::ProtoBuf.IExtensible
    {
        private string _szID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID { get { return _szID; } set { _szID = value; } }

        private string _szUserName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szUserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szUserName { get { return _szUserName; } set { _szUserName = value; } }

        private uint _iPID = 0;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iPID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((uint)0)]
        public uint iPID { get { return _iPID; } set { _iPID = value; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #region 音视频
	/// <summary>
/// 音视频信令
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IM_AV_CALL")]
public class IM_AV_CALL : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 通话标识
	/// </summary>
	private string _szCallID = "";
	/// <summary>
	/// Four optional fields with tags 1 to 4. An instance left at its defaults writes no bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szCallID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string szCallID { get { return _szCallID; } set { _szCallID = value; } }

	/// <summary>
	/// 通话状态
	/// </summary>
	private int _iState = 0;
	/// <summary>
	/// A signed int under TwosComplement: 0 is omitted, small positive values take one byte, and
	/// any negative value takes ten bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((int)0)]
	public int iState { get { return _iState; } set { _iState = value; } }

	/// <summary>
	/// 通话时长
	/// </summary>
	private uint _iDuration = 0;
	/// <summary>
	/// An unsigned varint that is omitted at 0, so a zero value and an absent field read back the
	/// same.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((uint)0)]
	public uint iDuration { get { return _iDuration; } set { _iDuration = value; } }

	/// <summary>
	/// 通话发起用户标识，对应本次通话的全局唯一标识
	/// </summary>
	private string _szApplyerUserID = "";
	/// <summary>
	/// Omitted when it equals the empty-string default.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"szApplyerUserID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string szApplyerUserID { get { return _szApplyerUserID; } set { _szApplyerUserID = value; } }

	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// 文件
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IM_File")]
public class IM_File : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 文件线程标识唯一标识一次文件传送
	/// </summary>
	private string _szID = "";
	/// <summary>
	/// Four optional fields with tags 1 to 4, nested in IM_Msg under tag 4.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string szID { get { return _szID; } set { _szID = value; } }

	/// <summary>
	/// 文件路径
	/// </summary>
	private string _szFilePath = "";
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szFilePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string szFilePath { get { return _szFilePath; } set { _szFilePath = value; } }


	/// <summary>
	/// 文件大小
	/// </summary>
	private int _iFileSize = 0;
	/// <summary>
	/// A signed int, so it can hold values only up to int.MaxValue (2147483647). A negative value
	/// encodes as ten bytes, and 0 is not sent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iFileSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((int)0)]
	public int iFileSize { get { return _iFileSize; } set { _iFileSize = value; } }

	/// <summary>
	/// 语音文件时长
	/// </summary>
	private int _iDuration = 0;
	/// <summary>
	/// This is an int, while IM_AV_CALL uses a uint for its own iDuration. For non-negative values
	/// both produce the same varint bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((int)0)]
	public int iDuration { get { return _iDuration; } set { _iDuration = value; } }

	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// 提示通知
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IM_Notify")]
public class IM_Notify : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 提示内容
	/// </summary>
	private uint _iContent = 0;
	/// <summary>
	/// 0U is the same value as (uint)0 used elsewhere, and it matches the initializer, so 0 is not
	/// written.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iContent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(0U)]
	public uint iContent
	{
		get { return _iContent; }
		set { _iContent = value; }
	}

	/// <summary>
	/// 提示属性
	/// </summary>
	private uint _iAttribute = 0;
	/// <summary>
	/// Tag 2. It is omitted at 0, like iContent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iAttribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(0U)]
	public uint iAttribute
	{
		get { return _iAttribute; }
		set { _iAttribute = value; }
	}

	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// IM控制命令
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IMCtrl")]
public class IMCtrl : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 控制命令
	/// </summary>
	private uint _iOperate = 0;
	/// <summary>
	/// Nested in IM_Msg under tag 9. Both fields are varints that are omitted at 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iOperate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((uint)0)]
	public uint iOperate
	{
		get { return _iOperate; }
		set { _iOperate = value; }
	}

    /// <summary>
    /// 消息标识
    /// </summary>
    private ulong _iMsgID = 0;
    /// <summary>
    /// A 64-bit unsigned varint needs between one and ten bytes. For example, 127 takes one byte
    /// and ulong.MaxValue takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iMsgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((ulong)0)]
    public ulong iMsgID
    {
        get { return _iMsgID; }
        set { _iMsgID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// IM消息
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IM_Msg")]
public class IM_Msg : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 消息类型
	/// </summary>
	private uint _iType = 0;
	/// <summary>
	/// Nine optional fields with tags 1 to 9, five of which are nested messages. Nothing in this
	/// class limits how many nested parts are set at once, so any combination may arrive and each
	/// must be checked for null.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((uint)0)]
	public uint iType
	{
		get { return _iType; }
		set { _iType = value; }
	}

    /// <summary>
    /// 消息标识
    /// </summary>
    private ulong _iMsgID = 0;
    /// <summary>
    /// Tag 6 is declared second. This class carries its message identifier under tag 6, while
    /// IMCtrl carries its own under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"iMsgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((ulong)0)]
    public ulong iMsgID
    {
        get { return _iMsgID; }
        set { _iMsgID = value; }
    }
	/// <summary>
	/// 文本消息
	/// </summary>
	private string _szTextMsg = "";
	/// <summary>
	/// Omitted when empty, and it arrives as the empty string when tag 2 is absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"szTextMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string szTextMsg
	{
		get { return _szTextMsg; }
		set { _szTextMsg = value; }
	}

	/// <summary>
	/// GPS
	/// </summary>
	private global::GARNEMEX.PUConfig.GPSData _stGPSData = null;
	/// <summary>
	/// The type comes from the GARNEMEX.PUConfig namespace. It is written only when non-null and
	/// stays null when tag 3 is absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stGPSData", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
    public global::GARNEMEX.PUConfig.GPSData stGPSData
	{
		get { return _stGPSData; }
		set { _stGPSData = value; }
	}

	/// <summary>
	/// 文件
	/// </summary>
	private global::GARNEMEX.IM_File _stFile = null;
	/// <summary>
	/// A nested IM_File. It is written length-delimited only when non-null and stays null when
	/// absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"stFile", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public global::GARNEMEX.IM_File stFile
	{
		get { return _stFile; }
		set { _stFile = value; }
	}

	/// <summary>
	/// 发送时间
	/// </summary>
    private global::GARNEMEX.PUConfig.WallTime _stSendTime = null;
	/// <summary>
	/// Also a GARNEMEX.PUConfig type. It is null by default and is left null when tag 5 is missing.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"stSendTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
    public global::GARNEMEX.PUConfig.WallTime stSendTime
	{
		get { return _stSendTime; }
		set { _stSendTime = value; }
	}

	/// <summary>
	/// 音视频信令
	/// </summary>
	private global::GARNEMEX.IM_AV_CALL _stCall = null;
	/// <summary>
	/// A nested IM_AV_CALL under tag 7. It is null when absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"stCall", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public global::GARNEMEX.IM_AV_CALL stCall
	{
		get { return _stCall; }
		set { _stCall = value; }
	}
	
	/// <summary>
	/// 提示通知
	/// </summary>
	private global::GARNEMEX.IM_Notify _stNotify = null;
	/// <summary>
	/// A nested IM_Notify under tag 8. It is null when absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"stNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public global::GARNEMEX.IM_Notify stNotify
	{
		get { return _stNotify; }
		set { _stNotify = value; }
	}

	/// <summary>
	/// IM控制命令
	/// </summary>
	private global::GARNEMEX.IMCtrl _stCtrl = null;
	/// <summary>
	/// A nested IMCtrl under tag 9. It is null when absent.
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"stCtrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public global::GARNEMEX.IMCtrl stCtrl
	{
		get { return _stCtrl; }
		set { _stCtrl = value; }
	}

	/// <summary>
	/// Unknown tags, such as ones above 9 from a peer with more fields, are stored here and written
	/// back out on the next serialization.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;

	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// IM消息集合
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IM_Msgs")]
public class IM_Msgs : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// IM消息集合
	/// </summary>
	private readonly global::System.Collections.Generic.List<GARNEMEX.IM_Msg> _szmsgs = new global::System.Collections.Generic.List<GARNEMEX.IM_Msg>();
	/// <summary>
	/// A repeated IM_Msg under tag 1, filled through the getter in wire order. Each element is
	/// written as its own length-delimited entry.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, Name = @"szmsgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public global::System.Collections.Generic.List<GARNEMEX.IM_Msg> szmsgs { get { return _szmsgs; } }

	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// FTPSession属性
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FTP_SESSION_OPEN")]
public class FTP_SESSION_OPEN : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// 接口版本号
	/// </summary>
	private uint _iVersion = 0;
	/// <summary>
	/// Two optional varint fields with tags 1 and 2. At the defaults, nothing is written.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((uint)0)]
	public uint iVersion
	{
		get { return _iVersion; }
		set { _iVersion = value; }
	}

	/// <summary>
	/// 客户端随机数
	/// </summary>
	private long _iRandomClient = 0;
	/// <summary>
	/// A signed 64-bit value under TwosComplement. Zero is not sent and reads back the same as an
	/// absent field, and every negative value costs ten bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iRandomClient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue((long)0)]
	public long iRandomClient
	{
		get { return _iRandomClient; }
		set { _iRandomClient = value; }
	}


	/// <summary>
	/// Keeps undeclared fields so that they survive deserialization followed by serialization.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
    #endregion
}
