/*
 * Declares protobuf-net message contracts for device configuration: channel transmit state with
 * nested per-stream entries, device identity and capability counts, update status and update
 * requests, group membership, power management, video color settings and image exposure. Each
 * class maps a private field to a numbered protobuf tag through ProtoMember, and the tag fixes the
 * wire layout, so tags must stay the same for peers to keep interoperating. A scalar with a
 * DefaultValue is not written when it equals that value, and it keeps its initializer when absent
 * on read. Repeated fields are getter-only lists filled in place. Every class stores unknown
 * fields in an extension object, so they survive a read-then-write round trip.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace GARNEMEX.PUConfig {
#region Messages
  /// <summary>
  /// 通道传输状态
  /// 描述通道传输的状态信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChannelTransmit")]
  public class ChannelTransmit : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 传输通道类型。0视频 1语音 2透传 5LED
    /// </summary>
    private uint _iChannelIndex;
    /// <summary>
    /// Tag 1 is a varint; for a uint, TwosComplement is the plain protobuf uint encoding. Because 0
    /// equals the DefaultValue, a video channel (index 0) writes nothing for this tag and reads
    /// back as 0 from the field's zero default. The setter does not restrict the value to the
    /// listed codes 0, 1, 2 and 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iChannelIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iChannelIndex
    {
      get { return _iChannelIndex; }
      set { _iChannelIndex = value; }
    }
    /// <summary>
    /// The list is created once with the object and the field is readonly, so protobuf-net adds
    /// each decoded TransmitDialog into this same instance. Deserializing into an object that
    /// already holds entries appends to them, following protobuf merge rules for repeated fields,
    /// rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChannelTransmit.TransmitDialog> _pDialogList = new global::System.Collections.Generic.List<ChannelTransmit.TransmitDialog>();
    /// <summary>
    /// 传输列表
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"pDialogList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChannelTransmit.TransmitDialog> pDialogList
    {
      // There is no setter, so callers change the contents with Add or Clear. An empty list writes
      // nothing for tag 2 and reads back as an empty list, never null.
      get { return _pDialogList; }
    }

    /// <summary>
    /// Holds any fields whose tags this class does not declare. It stays null until
    /// GetExtensionObject is called with createIfMissing true, so a message with no unknown fields
    /// never allocates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can be reached only through an
    /// IExtensible reference. protobuf-net calls it while reading, to keep unknown tags, and while
    /// writing, to emit them again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// 单个传输
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransmitDialog")]
    public class TransmitDialog : global::ProtoBuf.IExtensible {
      /// <summary>
      /// 码流类型：0主码流1次码流
      /// </summary>
      private uint _iStreamType;
      /// <summary>
      /// Tags in this nested message are numbered separately from ChannelTransmit. Each
      /// TransmitDialog travels as its own length-prefixed sub-message under the outer tag 2, so
      /// its tag 1 cannot clash with the outer iChannelIndex. Main stream 0 is the default and is
      /// therefore omitted on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iStreamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
      public uint iStreamType
      {
        get { return _iStreamType; }
        set { _iStreamType = value; }
      }
      /// <summary>
      /// 传输方式
      /// </summary>
      private uint _iTransmitPathWay;
      /// <summary>
      /// No value range or meaning is enforced here; the number is stored and sent exactly as set.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iTransmitPathWay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
      public uint iTransmitPathWay
      {
        get { return _iTransmitPathWay; }
        set { _iTransmitPathWay = value; }
      }
      /// <summary>
      /// 传输媒体类型：0:未知 1 mcu->pu 2 pu->mcu 3 pu<->mcu
      /// 默认为0；因为音视频可双向，除非是传输透传保留0；视频（压缩图像）和语音为1或2或3
      /// </summary>
      private uint _iTransmitMediaDir;
      /// <summary>
      /// The setter does not check the range, so a value such as 7 is stored and sent unchanged.
      /// Per the comment, pass-through channels keep the default 0, which is never written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iTransmitMediaDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
      public uint iTransmitMediaDir
      {
        get { return _iTransmitMediaDir; }
        set { _iTransmitMediaDir = value; }
      }
      /// <summary>
      /// 音视频听众数量；透传时是发送时的偏移量,默认为0
      /// </summary>
      private uint _iAudienceCount;
      /// <summary>
      /// How this value is read depends on the enclosing channel: for audio and video channels it
      /// is a listener count, and for pass-through (iChannelIndex 2) it is a send offset. A count
      /// of 0 and an offset of 0 look the same on the wire, because neither is written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iAudienceCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
      public uint iAudienceCount
      {
        get { return _iAudienceCount; }
        set { _iAudienceCount = value; }
      }
      /// <summary>
      /// 申请主机ID
      /// </summary>
      private uint _iAudienceApplierID;
      /// <summary>
      /// The default 0 is not written, so a receiver cannot tell an explicit 0 from a missing
      /// field.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iAudienceApplierID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
      public uint iAudienceApplierID
      {
        get { return _iAudienceApplierID; }
        set { _iAudienceApplierID = value; }
      }

      /// <summary>
      /// Same lazily created unknown-field store as the outer class, kept separately for each
      /// dialog entry.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  }

  /// <summary>
  /// 设备信息
  /// 描述设备的信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeviceInfo")]
  public class DeviceInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 设备ID
    /// </summary>
    private string _szID;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when the value is empty. Unlike every
    /// other string in this class, it has no initializer, so a new DeviceInfo starts with szID as
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string szID
    {
      get { return _szID; }
      set { _szID = value; }
    }
    /// <summary>
    /// 设备厂商名称
    /// </summary>
    private string _szManufacturer = "";
    /// <summary>
    /// Tag 25 sits between tags 1 and 2 in the source, but only the number matters on the wire.
    /// protobuf-net orders output by tag, not by declaration, so this field can be moved in the
    /// source freely while its tag stays 25.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"szManufacturer", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szManufacturer
    {
      get { return _szManufacturer; }
      set { _szManufacturer = value; }
    }
    /// <summary>
    /// 设备产品名称
    /// </summary>
    private string _szProductName = "NULL";
    /// <summary>
    /// The initializer and the DefaultValue are both the literal "NULL". An unset name therefore
    /// sends nothing for tag 2, and a fresh instance on the receiving side reads it back as "NULL".
    /// An empty string differs from the default, so it is written explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szProductName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("NULL")]
    public string szProductName
    {
      get { return _szProductName; }
      set { _szProductName = value; }
    }
    /// <summary>
    /// 设备软件版本
    /// Windows版：WPU.S_XX.YYYYMMDD（类型例如S2，V2，I1；XX 产品系列号 YYYYMMDD 年月日）
    /// 服务器版本：WPU.S_XX.YYYYMMDD.M（M为服务器具体标识）
    /// 嵌入式版本：WPU.S_XX.YYYYMMDD（类型例如S2，V2，I1；XX 产品系列号 YYYYMMDD 年月日）
    /// 手机版本：WPU.S_XX.YYYYMMDD（类型例如S2，V2，I1；XX 产品系列号 YYYYMMDD 年月日）
    /// </summary>
    private string _szSoftwareVersion = "NULL";
    /// <summary>
    /// Same "NULL" default pairing as szProductName. The version format described above is not
    /// parsed or checked anywhere in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szSoftwareVersion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("NULL")]
    public string szSoftwareVersion
    {
      get { return _szSoftwareVersion; }
      set { _szSoftwareVersion = value; }
    }
    /// <summary>
    /// 设备硬件版本
    /// Windows版：根据系列号后期会添加，如P2000=>XX=12或I2000=>XX=42
    /// 系列号：SerialNum目前获取不到，请参考SYS_CONFIG_ITEM中的GetDeviceInfo
    /// 服务器版本：WPU.S_XX.M
    /// 嵌入式版本：WPU.S_XX
    /// 手机版本：IPhone.S_XX
    /// </summary>
    private string _szHardwareVersion = "NULL";
    /// <summary>
    /// Also defaults to "NULL" both in the initializer and in the DefaultValue, so the two stay in
    /// step on read and on write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"szHardwareVersion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("NULL")]
    public string szHardwareVersion
    {
      get { return _szHardwareVersion; }
      set { _szHardwareVersion = value; }
    }
    /// <summary>
    /// 传感器类型
    /// </summary>
    private uint _iPUType;
    /// <summary>
    /// Required and without a DefaultValue, so the type code is written even when it is 0. A reader
    /// therefore always sees tag 5 from a writer built on this contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iPUType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint iPUType
    {
      get { return _iPUType; }
      set { _iPUType = value; }
    }
    /// <summary>
    /// Not marked IsPacked, so each language code is written as its own tag-6 varint. The order of
    /// the list is kept on the wire, which matters because iLanguageIndex is paired with entries by
    /// position.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _iLanguage = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// 支持的语言种类STAR_MENU_LANGUAGE
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"iLanguage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> iLanguage
    {
      get { return _iLanguage; }
    }
  
    /// <summary>
    /// 当前语言种类STAR_MENU_LANGUAGE（要跟iLanguage中的STAR_MENU_LANGUAGE配对，下标一样）
    /// </summary>
    private uint _iLanguageIndex;
    /// <summary>
    /// Nothing here checks that this index is below iLanguage.Count. With an empty list, the
    /// default 0 still reads back but does not name any entry, so readers should check the bound
    /// before indexing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iLanguageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iLanguageIndex
    {
      get { return _iLanguageIndex; }
      set { _iLanguageIndex = value; }
    }
    /// <summary>
    /// 名称（设备自己的名称目前为空）
    /// </summary>
    private string _szName = "";
    /// <summary>
    /// An empty name equals the default and is not written. A non-empty name set by a caller is
    /// sent as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    /// <summary>
    /// 以下配置不用设置，手机由终端自己初始化设置
    /// 主控的配置
    /// WiF个数
    /// </summary>
    private uint _iWIFICount;
    /// <summary>
    /// This count and the ones after it are plain varints that default to 0. A device reporting
    /// none of an item writes nothing for that tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iWIFICount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iWIFICount
    {
      get { return _iWIFICount; }
      set { _iWIFICount = value; }
    }
    /// <summary>
    /// Radio个数
    /// </summary>
    private uint _iRadioCount;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"iRadioCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iRadioCount
    {
      get { return _iRadioCount; }
      set { _iRadioCount = value; }
    }
    /// <summary>
    /// /通道总数量= 1（共有）+ 语音结果数量 + 视频输入数量 + 语音输入数量 + 语音输出数量 + PTZ数量 + 透明串口数量
    /// </summary>
    private uint _iChannelCount;
    /// <summary>
    /// Worked example of the formula above: 1 shared + 0 voice results + 2 video inputs + 1 audio
    /// input + 1 audio output + 0 PTZ + 0 serial ports = 5. This class neither computes nor checks
    /// the sum, so whoever fills it must keep it consistent with the separate counts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iChannelCount
    {
      get { return _iChannelCount; }
      set { _iChannelCount = value; }
    }
    /// <summary>
    /// 视频输入接口数量（设备摄像头数量）
    /// </summary>
    private uint _iVideoInCount;
    /// <summary>
    /// One of the terms in iChannelCount; changing it without updating iChannelCount leaves the
    /// total out of step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iVideoInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iVideoInCount
    {
      get { return _iVideoInCount; }
      set { _iVideoInCount = value; }
    }
    /// <summary>
    /// 语音输入通道数
    /// </summary>
    private uint _iAudioInCount;
    /// <summary>
    /// Also a term in iChannelCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"iAudioInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAudioInCount
    {
      get { return _iAudioInCount; }
      set { _iAudioInCount = value; }
    }
    /// <summary>
    /// 语音输出通道数
    /// </summary>
    private uint _iAudioOutCount;
    /// <summary>
    /// Also a term in iChannelCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"iAudioOutCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAudioOutCount
    {
      get { return _iAudioOutCount; }
      set { _iAudioOutCount = value; }
    }
    /// <summary>
    /// PTZ 通道数（目前均为0）
    /// </summary>
    private uint _iPTZCount;
    /// <summary>
    /// Also a term in iChannelCount; when it is 0 it is omitted from the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"iPTZCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iPTZCount
    {
      get { return _iPTZCount; }
      set { _iPTZCount = value; }
    }
    /// <summary>
    /// 串口传输通道数 （0）
    /// </summary>
    private uint _iSerialPortCount;
    /// <summary>
    /// Also a term in iChannelCount.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"iSerialPortCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iSerialPortCount
    {
      get { return _iSerialPortCount; }
      set { _iSerialPortCount = value; }
    }
    /// <summary>
    /// 激励输入通道数（1）
    /// </summary>
    private uint _iAlertInCount;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"iAlertInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAlertInCount
    {
      get { return _iAlertInCount; }
      set { _iAlertInCount = value; }
    }
    /// <summary>
    /// 激励输出通道数（0）（此处添加到设备数量中用作LED控制）
    /// </summary>
    private uint _iAlertOutCount;
    /// <summary>
    /// Per the comment, this count is reused for LED control. It is stored like any other count,
    /// and no special handling appears in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"iAlertOutCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAlertOutCount
    {
      get { return _iAlertOutCount; }
      set { _iAlertOutCount = value; }
    }
    /// <summary>
    /// 存储接口通道数
    /// </summary>
    private uint _iStorageCount;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"iStorageCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iStorageCount
    {
      get { return _iStorageCount; }
      set { _iStorageCount = value; }
    }
    /// <summary>
    /// GPS个数
    /// </summary>
    private uint _iGPSCount;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"iGPSCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iGPSCount
    {
      get { return _iGPSCount; }
      set { _iGPSCount = value; }
    }
    /// <summary>
    /// 是否支持短信
    /// </summary>
    private uint _bSupportSMS;
    /// <summary>
    /// A uint used as a yes/no flag; 0 is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"bSupportSMS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint bSupportSMS
    {
      get { return _bSupportSMS; }
      set { _bSupportSMS = value; }
    }
    /// <summary>
    /// 预置位数量
    /// </summary>
    private uint _iPresetCount;
    /// <summary>
    /// Like the other counts, 0 reads back the same whether it was sent or not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"iPresetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iPresetCount
    {
      get { return _iPresetCount; }
      set { _iPresetCount = value; }
    }
    /// <summary>
    /// 巡航数量
    /// </summary>
    private uint _iCruiseCount;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"iCruiseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iCruiseCount
    {
      get { return _iCruiseCount; }
      set { _iCruiseCount = value; }
    }
    /// <summary>
    /// 报警链接动作数量
    /// </summary>
    private uint _iAlarmLinkActionCount;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"iAlarmLinkActionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAlarmLinkActionCount
    {
      get { return _iAlarmLinkActionCount; }
      set { _iAlarmLinkActionCount = value; }
    }
    /// <summary>
    /// 设备坐标，经纬度值（=BD经纬度）*100万
    /// </summary>
    private int _iLongitude;
    /// <summary>
    /// Degrees are scaled by 1,000,000 into an int, so 116.397128° is stored as 116397128. The int
    /// range of ±2147483647 covers ±180° × 10^6 = ±180000000. Under TwosComplement, negative (west
    /// or south) values take 10 bytes on the wire. Changing the DataFormat to ZigZag would change
    /// the encoding, and peers would decode the values incorrectly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"iLongitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
    public int iLongitude
    {
      get { return _iLongitude; }
      set { _iLongitude = value; }
    }
    /// <summary>
    /// 纬度
    /// </summary>
    private int _iLatitude;
    /// <summary>
    /// Same scaling as iLongitude, so 39.9° is stored as 39900000. A value of 0 is not written and
    /// cannot be told apart from an unset position.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"iLatitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
    public int iLatitude
    {
      get { return _iLatitude; }
      set { _iLatitude = value; }
    }
    /// <summary>
    /// 蓝牙MAC地址
    /// </summary>
    private string _szBluetoothAddr = "";
    /// <summary>
    /// Empty by default and omitted on the wire when empty; the string is not checked for any
    /// address format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"szBluetoothAddr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szBluetoothAddr
    {
      get { return _szBluetoothAddr; }
      set { _szBluetoothAddr = value; }
    }

    /// <summary>
    /// Unknown-field store for DeviceInfo, created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 升级状态
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateStatus")]
  public class UpdateStatus : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 下载进度
    /// </summary>
    private uint _iDownloadPercent;
    /// <summary>
    /// A plain varint; nothing here limits it to 0–100.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iDownloadPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iDownloadPercent
    {
      get { return _iDownloadPercent; }
      set { _iDownloadPercent = value; }
    }
    /// <summary>
    /// 下载速度，单位KB/S
    /// </summary>
    private uint _iSpeed;
    /// <summary>
    /// The unit is KB/s, so 512 means 512 KB/s. A speed of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iSpeed
    {
      get { return _iSpeed; }
      set { _iSpeed = value; }
    }
    /// <summary>
    /// 升级后的软件版本
    /// </summary>
    private string _szSoftwareVersion = "";
    /// <summary>
    /// Unlike DeviceInfo's version fields, this one defaults to an empty string, so an unset
    /// version reads back as "" rather than "NULL".
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szSoftwareVersion", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szSoftwareVersion
    {
      get { return _szSoftwareVersion; }
      set { _szSoftwareVersion = value; }
    }
    /// <summary>
    /// 升级完成时间（时间戳）
    /// </summary>
    private WallTime _stUpdateFinishTime;
    /// <summary>
    /// A nested message that defaults to null. A null value writes nothing, and an absent tag
    /// leaves the property null after reading, so callers must check it before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stUpdateFinishTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WallTime stUpdateFinishTime
    {
      get { return _stUpdateFinishTime; }
      set { _stUpdateFinishTime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 升级描述
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Upgrade")]
  public class Upgrade : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 更新文件存放ID
    /// </summary>
    private string _szFTPID = "";
    /// <summary>
    /// This field and the two path fields below default to an empty string, and empty values are
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"szFTPID", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szFTPID
    {
      get { return _szFTPID; }
      set { _szFTPID = value; }
    }
    /// <summary>
    /// 更新文件路径
    /// </summary>
    private string _szFilePath = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szFilePath", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szFilePath
    {
      get { return _szFilePath; }
      set { _szFilePath = value; }
    }
    /// <summary>
    /// 更新文件名
    /// </summary>
    private string _szFileName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szFileName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szFileName
    {
      get { return _szFileName; }
      set { _szFileName = value; }
    }
    /// <summary>
    /// 是否立即进行升级
    /// </summary>
    private uint _bPromptly;
    /// <summary>
    /// A uint flag where 0 is the default and is omitted. No check limits it to 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bPromptly", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint bPromptly
    {
      get { return _bPromptly; }
      set { _bPromptly = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 组信息
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupInfo")]
  public class GroupInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 本层组ID
    /// </summary>
    private string _szID = "";
    /// <summary>
    /// The group ID is a string with an empty default. An empty ID is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"szID", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szID
    {
      get { return _szID; }
      set { _szID = value; }
    }
    /// <summary>
    /// 本层组名
    /// </summary>
    private string _szName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"szName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szName
    {
      get { return _szName; }
      set { _szName = value; }
    }
    /// <summary>
    /// 上级ID
    /// </summary>
    private string _szParentID = "";
    /// <summary>
    /// Links a group to its parent by ID. The class does not check that the parent exists or that
    /// the links contain no loops.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szParentID", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szParentID
    {
      get { return _szParentID; }
      set { _szParentID = value; }
    }
    /// <summary>
    /// 描述
    /// </summary>
    private string _szDescription = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"szDescription", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string szDescription
    {
      get { return _szDescription; }
      set { _szDescription = value; }
    }
    /// <summary>
    /// A readonly list of string IDs, filled in place on read; merging appends, and duplicates are
    /// kept as they are.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _pPUID = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// PUID（传感器ID）
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"pPUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> pPUID
    {
      get { return _pPUID; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 电源管理
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Power")]
  public class Power : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 关闭供电的延迟时间，单位秒，使用时间戳偏移表示
    /// </summary>
    private uint _iTurnOffDelay;
    /// <summary>
    /// The unit is seconds, so 300 means five minutes. Zero is the default and is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iTurnOffDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iTurnOffDelay
    {
      get { return _iTurnOffDelay; }
      set { _iTurnOffDelay = value; }
    }
    /// <summary>
    /// 使能定时供电功能：0不使能，1使能
    /// </summary>
    private uint _bEnableTimer;
    /// <summary>
    /// 0 disables the timer and 1 enables it. 0 is omitted on the wire, so a missing tag reads as
    /// disabled.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bEnableTimer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint bEnableTimer
    {
      get { return _bEnableTimer; }
      set { _bEnableTimer = value; }
    }
    /// <summary>
    /// 定时打开供电：包括日期和时间
    /// </summary>
    private WeekTimeSlice _stTurnOn;
    /// <summary>
    /// A nested WeekTimeSlice that is null by default. A null value writes nothing and is read back
    /// as null, so readers must check it whether or not bEnableTimer is 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stTurnOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WeekTimeSlice stTurnOn
    {
      get { return _stTurnOn; }
      set { _stTurnOn = value; }
    }
    /// <summary>
    /// 电池电量，多少Wh
    /// </summary>
    private uint _iBatteryPower;
    /// <summary>
    /// The unit is Wh; nothing here scales the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iBatteryPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iBatteryPower
    {
      get { return _iBatteryPower; }
      set { _iBatteryPower = value; }
    }
    /// <summary>
    /// 电池状态
    /// </summary>
    private uint _iBatteryStatus;
    /// <summary>
    /// No status codes are defined in this class; the value passes through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iBatteryStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iBatteryStatus
    {
      get { return _iBatteryStatus; }
      set { _iBatteryStatus = value; }
    }
    /// <summary>
    /// 是否使能低电压(继电器断电)告警
    /// </summary>
    private uint _bLowPowerAlarm;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bLowPowerAlarm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint bLowPowerAlarm
    {
      get { return _bLowPowerAlarm; }
      set { _bLowPowerAlarm = value; }
    }
    /// <summary>
    /// 关断前的告警时间（0为关闭前马上告警，大于0表示在关闭前多少时间告警）
    /// </summary>
    private uint _iMinPowerAlarm;
    /// <summary>
    /// 0 means the alarm fires just before shutdown, and because it is the default it is never
    /// written. A value greater than 0 gives the lead time before shutdown.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iMinPowerAlarm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMinPowerAlarm
    {
      get { return _iMinPowerAlarm; }
      set { _iMinPowerAlarm = value; }
    }

    /// <summary>
    /// Unknown-field store for Power, null until requested with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 视频模块控制描述
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VideoColorCtl")]
  public class VideoColorCtl : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 控制时间戳
    /// </summary>
    private DayTimeSlice _stTime;
    /// <summary>
    /// A nested DayTimeSlice that is null by default and is omitted on the wire when null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DayTimeSlice stTime
    {
      get { return _stTime; }
      set { _stTime = value; }
    }
    /// <summary>
    /// 亮度(值来源于TI设置单元)
    /// </summary>
    private uint _cBrightness;
    /// <summary>
    /// Stored exactly as received; no range or scaling is applied here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cBrightness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint cBrightness
    {
      get { return _cBrightness; }
      set { _cBrightness = value; }
    }
    /// <summary>
    /// 对比度(值来源于TI设置单元)
    /// 部标中对比度是0-255 当前设置时，设置最大值为15，这里的值应为15的一半
    /// </summary>
    private uint _cContrast;
    /// <summary>
    /// This class does no scaling between the 0–255 and 0–15 ranges named above; the caller
    /// supplies the value already in the range it wants.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cContrast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint cContrast
    {
      get { return _cContrast; }
      set { _cContrast = value; }
    }
    /// <summary>
    /// 饱和度(值来源于TI设置单元)
    /// </summary>
    private uint _cSaturation;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cSaturation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint cSaturation
    {
      get { return _cSaturation; }
      set { _cSaturation = value; }
    }
    /// <summary>
    /// 色度(值来源于TI设置单元)
    /// </summary>
    private uint _cHue;
    /// <summary>
    /// Like the other color fields, 0 is the default and is not written, so a real value of 0 and
    /// an unset value look alike to the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cHue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint cHue
    {
      get { return _cHue; }
      set { _cHue = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// 图像曝光描述
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ImageExposure")]
  public class ImageExposure : global::ProtoBuf.IExtensible {
    /// <summary>
    /// 曝光方式
    /// </summary>
    private uint _iMode;
    /// <summary>
    /// No mode codes are defined in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMode
    {
      get { return _iMode; }
      set { _iMode = value; }
    }
    /// <summary>
    /// 快门，单位0.5ms
    /// </summary>
    private uint _iShutter;
    /// <summary>
    /// The unit is 0.5 ms, so 40 means 20 ms. The range between iMinShutter and iMaxShutter is not
    /// enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iShutter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iShutter
    {
      get { return _iShutter; }
      set { _iShutter = value; }
    }
    /// <summary>
    /// 增益0~100，是电子快门时的增益
    /// </summary>
    private uint _iGain;
    /// <summary>
    /// The 0–100 range is not checked by the setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iGain
    {
      get { return _iGain; }
      set { _iGain = value; }
    }
    /// <summary>
    /// 光圈，单位0.5度
    /// </summary>
    private uint _iIris;
    /// <summary>
    /// The unit is 0.5°, so 30 means 15°.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iIris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iIris
    {
      get { return _iIris; }
      set { _iIris = value; }
    }
    /// <summary>
    /// 最大快门
    /// </summary>
    private uint _iMaxShutter;
    /// <summary>
    /// This field and the min/max pairs below are independent fields; nothing ensures that a
    /// minimum does not exceed its maximum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iMaxShutter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMaxShutter
    {
      get { return _iMaxShutter; }
      set { _iMaxShutter = value; }
    }
    /// <summary>
    /// 最小快门
    /// </summary>
    private uint _iMinShutter;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iMinShutter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMinShutter
    {
      get { return _iMinShutter; }
      set { _iMinShutter = value; }
    }
    /// <summary>
    /// 最大增益
    /// </summary>
    private uint _iMaxGain;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iMaxGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMaxGain
    {
      get { return _iMaxGain; }
      set { _iMaxGain = value; }
    }
    /// <summary>
    /// 最小增益
    /// </summary>
    private uint _iMinGain;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iMinGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMinGain
    {
      get { return _iMinGain; }
      set { _iMinGain = value; }
    }
    /// <summary>
    /// 最大光圈
    /// </summary>
    private uint _iMaxIris;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iMaxIris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMaxIris
    {
      get { return _iMaxIris; }
      set { _iMaxIris = value; }
    }
    /// <summary>
    /// 最小光圈
    /// </summary>
    private uint _iMinIris;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"iMinIris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iMinIris
    {
      get { return _iMinIris; }
      set { _iMinIris = value; }
    }
    /// <summary>
    /// 是否允许降帧
    /// </summary>
    private uint _iAllowReduceFrame;
    /// <summary>
    /// A uint flag with default 0, which is omitted on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"iAllowReduceFrame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAllowReduceFrame
    {
      get { return _iAllowReduceFrame; }
      set { _iAllowReduceFrame = value; }
    }
    /// <summary>
    /// 防闪烁频率，取值60/50
    /// </summary>
    private uint _iAntiFlickerFreq;
    /// <summary>
    /// Only 50 or 60 are meaningful; the default 0 is in neither, so a missing tag reads as 0,
    /// meaning unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iAntiFlickerFreq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((uint)0)]
    public uint iAntiFlickerFreq
    {
      get { return _iAntiFlickerFreq; }
      set { _iAntiFlickerFreq = value; }
    }

    /// <summary>
    /// Unknown-field store for ImageExposure, kept so that fields from newer peers survive a read
    /// and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

#endregion
}
