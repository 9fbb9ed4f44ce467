/*
 * Declares protobuf-net message contracts for opening, updating and controlling a dialog, plus
 * codec context data for audio and video streams. The properties only get and set their backing
 * fields. Layer_LCMT_GARNEMEX_Dialog_Open bundles a Layer_GARNEMEX_DialogParam with a
 * Layer_GARNEMEX_DialogControlParam, which nests network, render and storage blocks; the render
 * block in turn nests a display rectangle and display options. After opening, the hDialog value
 * travels alone in Layer_LCMT_GARNEMEX_HDialog, or with new parameters in the Update and Control
 * messages. Every member is optional and every class keeps an extension slot, so readers must
 * expect null nested messages and scalars left at their starting values.
 */
namespace ManagedLayer
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Parameters for a dialog, carried by both the open and the update messages. Field numbers 1 to
  /// 10 are each member's identity on the wire: renumbering or reusing one makes this type misread
  /// data from any peer still on the old numbering. The Name values do not change the binary
  /// encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_DialogParam")]
  public class Layer_GARNEMEX_DialogParam : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Written as a plain 64-bit varint. Zero equals the DefaultValue and is left out, so a reader
    /// cannot tell an explicit zero from an absent field; both read back as zero because the field
    /// starts at zero.
    /// </summary>
    private long _pUserData;
    private long _hSession;
    private int _iTargetCount;
    private Layer_GARNEMEX_DialogTarget _pTarget;
    private Layer_GARNEMEX_FileTarget _stFileTarget;
    private int _iAVStreamDir;
    private Layer_GARNEMEX_STREAM_PATHWAY_Type _iAVStreamWay;
    private int _bOverTCP;
    /// <summary>
    /// Starts as the same empty string that the DefaultValue names, so an empty call ID is not
    /// written, and a message without field 9 still reads back as "" rather than null.
    /// </summary>
    private string _szCallID = "";
    private string _szPassword = "";
    /// <summary>
    /// Holds fields read from the wire that no member maps, so they survive a read followed by a
    /// write; it stays null until GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pUserData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long pUserData
    {
      get { return _pUserData; }
      set { _pUserData = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hSession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hSession
    {
      get { return _hSession; }
      set { _hSession = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iTargetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iTargetCount
    {
      get { return _iTargetCount; }
      set { _iTargetCount = value; }
    }
    /// <summary>
    /// A nested message. A null value is not written, and it stays null when field 4 is absent, so
    /// code reading a received instance must check for null before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogTarget pTarget
    {
      get { return _pTarget; }
      set { _pTarget = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stFileTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_FileTarget stFileTarget
    {
      get { return _stFileTarget; }
      set { _stFileTarget = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iAVStreamDir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iAVStreamDir
    {
      get { return _iAVStreamDir; }
      set { _iAVStreamDir = value; }
    }
    /// <summary>
    /// No initializer backs this enum, so a new instance holds the enum's zero member. The writer
    /// leaves field 7 out only when the value equals GARNEMEX_STREAM_PATHWAY_AUTO, and a reader
    /// that finds no field 7 keeps whatever the field already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iAVStreamWay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_GARNEMEX_STREAM_PATHWAY_Type.GARNEMEX_STREAM_PATHWAY_AUTO)]
    public Layer_GARNEMEX_STREAM_PATHWAY_Type iAVStreamWay
    {
      get { return _iAVStreamWay; }
      set { _iAVStreamWay = value; }
    }
    /// <summary>
    /// An int flag rather than a bool on the wire; zero is the omitted default, so any non-zero
    /// value is written as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bOverTCP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bOverTCP
    {
      get { return _bOverTCP; }
      set { _bOverTCP = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"szCallID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCallID
    {
      get { return _szCallID; }
      set { _szCallID = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"szPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szPassword
    {
      get { return _szPassword; }
      set { _szPassword = value; }
    }
    /// <summary>
    /// protobuf-net calls this when it reads or writes unmapped fields. With false it returns the
    /// existing store, or null if none exists; with true it allocates the store into
    /// extensionObject on first use. The same pattern appears in every class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Network settings nested as field 1 of Layer_GARNEMEX_DialogControlParam. All four values are
  /// plain varints, so a negative one costs more. For example, iDelayMin = -1 is sign-extended to
  /// 64 bits under TwosComplement and takes ten bytes, where ZigZag would take one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_DialogControlParam_Network")]
  public class Layer_GARNEMEX_DialogControlParam_Network : global::ProtoBuf.IExtensible
  {

    private int _iTimeOut;
    private int _iDelayMax;
    private int _iDelayMin;
    private int _iDelayVsSmooth;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iTimeOut
    {
      get { return _iTimeOut; }
      set { _iTimeOut = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iDelayMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iDelayMax
    {
      get { return _iDelayMax; }
      set { _iDelayMax = value; }
    }
    /// <summary>
    /// Nothing here orders iDelayMin against iDelayMax; the two are stored and sent independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iDelayMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iDelayMin
    {
      get { return _iDelayMin; }
      set { _iDelayMin = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iDelayVsSmooth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iDelayVsSmooth
    {
      get { return _iDelayVsSmooth; }
      set { _iDelayVsSmooth = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Rectangle nested as rcDisplay in the render settings. A zero coordinate is omitted, so (0, 0,
  /// 640, 480) writes only field 3 (key byte 0x18, then the two-byte varint 0x80 0x05) and field 4.
  /// An all-zero rectangle still goes out as an empty nested message as long as the reference is
  /// not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_Display_Rect")]
  public class Layer_GARNEMEX_Display_Rect : global::ProtoBuf.IExtensible
  {

    private int _iLeft;
    private int _iTop;
    private int _iRight;
    private int _iBottom;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iLeft
    {
      get { return _iLeft; }
      set { _iLeft = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iTop
    {
      get { return _iTop; }
      set { _iTop = value; }
    }
    /// <summary>
    /// No check keeps iRight at or above iLeft, or iBottom at or above iTop; any values pass
    /// through.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iRight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iRight
    {
      get { return _iRight; }
      set { _iRight = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iBottom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iBottom
    {
      get { return _iBottom; }
      set { _iBottom = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Display options nested as stDisplayParam in the render settings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_Display_Param")]
  public class Layer_GARNEMEX_Display_Param : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// No initializer, so a new instance holds the enum's zero member; the writer omits the value
    /// only when it equals GARNEMEX_DISPLAY_MODE_FILL.
    /// </summary>
    private Layer_GARNEMEX_DISPLAY_MODE_Type _iDisplayMode;
    private int _fMulZoom;
    private int _iAngle;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iDisplayMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_GARNEMEX_DISPLAY_MODE_Type.GARNEMEX_DISPLAY_MODE_FILL)]
    public Layer_GARNEMEX_DISPLAY_MODE_Type iDisplayMode
    {
      get { return _iDisplayMode; }
      set { _iDisplayMode = value; }
    }
    /// <summary>
    /// Declared as int, so the wire carries a whole number; no scaling or conversion happens in
    /// this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fMulZoom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fMulZoom
    {
      get { return _fMulZoom; }
      set { _fMulZoom = value; }
    }
    /// <summary>
    /// A negative angle such as -90 is sign-extended into a ten-byte varint by TwosComplement;
    /// ZigZag would need two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iAngle
    {
      get { return _iAngle; }
      set { _iAngle = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Render settings nested as stRender in the control parameters. The block holds hWnd, the
  /// display rectangle, two volume levels, an A/V sync flag and the display options.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_DialogControlParam_Render")]
  public class Layer_GARNEMEX_DialogControlParam_Render : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Stored as a 64-bit integer and written as a varint; a zero value is not written.
    /// </summary>
    private long _hWnd;
    private Layer_GARNEMEX_Display_Rect _rcDisplay;
    private int _iPlackbackVolume;
    private int _iCaptureVolume;
    private int _bDisableAVSync;
    private Layer_GARNEMEX_Display_Param _stDisplayParam;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hWnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hWnd
    {
      get { return _hWnd; }
      set { _hWnd = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rcDisplay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_Display_Rect rcDisplay
    {
      get { return _rcDisplay; }
      set { _rcDisplay = value; }
    }
    /// <summary>
    /// For example, iPlackbackVolume = 50 encodes as two bytes: key 0x18 for field 3, then 0x32.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iPlackbackVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iPlackbackVolume
    {
      get { return _iPlackbackVolume; }
      set { _iPlackbackVolume = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iCaptureVolume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iCaptureVolume
    {
      get { return _iCaptureVolume; }
      set { _iCaptureVolume = value; }
    }
    /// <summary>
    /// Int flag; only non-zero values reach the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bDisableAVSync", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bDisableAVSync
    {
      get { return _bDisableAVSync; }
      set { _bDisableAVSync = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stDisplayParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_Display_Param stDisplayParam
    {
      get { return _stDisplayParam; }
      set { _stDisplayParam = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// File output settings nested as stStorage in the control parameters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_DialogControlParam_Storage")]
  public class Layer_GARNEMEX_DialogControlParam_Storage : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Starts as "" to match its DefaultValue, so an unset path is neither written nor read back as
    /// null.
    /// </summary>
    private string _szFilePath = "";
    private int _iFileLenInSeconds;
    private int _iFileFormat;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"szFilePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szFilePath
    {
      get { return _szFilePath; }
      set { _szFilePath = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iFileLenInSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iFileLenInSeconds
    {
      get { return _iFileLenInSeconds; }
      set { _iFileLenInSeconds = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iFileFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iFileFormat
    {
      get { return _iFileFormat; }
      set { _iFileFormat = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Groups the three optional settings blocks. Any of them may be null after a read when the
  /// sender left it out, because a null member is not written and an absent one is not created.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_GARNEMEX_DialogControlParam")]
  public class Layer_GARNEMEX_DialogControlParam : global::ProtoBuf.IExtensible
  {

    private Layer_GARNEMEX_DialogControlParam_Network _stNetwork;
    private Layer_GARNEMEX_DialogControlParam_Render _stRender;
    private Layer_GARNEMEX_DialogControlParam_Storage _stStorage;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stNetwork", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogControlParam_Network stNetwork
    {
      get { return _stNetwork; }
      set { _stNetwork = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stRender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogControlParam_Render stRender
    {
      get { return _stRender; }
      set { _stRender = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stStorage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogControlParam_Storage stStorage
    {
      get { return _stStorage; }
      set { _stStorage = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Opening message: the dialog parameters and the control parameters arrive together as fields 1
  /// and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_LCMT_GARNEMEX_Dialog_Open")]
  public class Layer_LCMT_GARNEMEX_Dialog_Open : global::ProtoBuf.IExtensible
  {

    private Layer_GARNEMEX_DialogParam _param;
    private Layer_GARNEMEX_DialogControlParam _controlParam;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogParam param
    {
      get { return _param; }
      set { _param = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"controlParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogControlParam controlParam
    {
      get { return _controlParam; }
      set { _controlParam = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries only a dialog handle value. With hDialog at zero, the message serializes to zero
  /// bytes, because its only field is omitted at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_LCMT_GARNEMEX_HDialog")]
  public class Layer_LCMT_GARNEMEX_HDialog : global::ProtoBuf.IExtensible
  {

    private long _hDialog;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hDialog", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hDialog
    {
      get { return _hDialog; }
      set { _hDialog = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs a handle with a Layer_GARNEMEX_DialogParam, the same type used at open. A member left at
  /// its default is not written, so a reader cannot distinguish a field the sender left unset from
  /// one set to its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_LCMT_GARNEMEX_Dialog_Update")]
  public class Layer_LCMT_GARNEMEX_Dialog_Update : global::ProtoBuf.IExtensible
  {

    private long _hDialog;
    private Layer_GARNEMEX_DialogParam _param;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hDialog", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hDialog
    {
      get { return _hDialog; }
      set { _hDialog = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogParam param
    {
      get { return _param; }
      set { _param = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs a handle with a Layer_GARNEMEX_DialogControlParam. The member is named param here but
  /// controlParam in the open message; in both it has field number 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_LCMT_GARNEMEX_Dialog_Control")]
  public class Layer_LCMT_GARNEMEX_Dialog_Control : global::ProtoBuf.IExtensible
  {

    private long _hDialog;
    private Layer_GARNEMEX_DialogControlParam _param;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hDialog", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hDialog
    {
      get { return _hDialog; }
      set { _hDialog = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_GARNEMEX_DialogControlParam param
    {
      get { return _param; }
      set { _param = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Video format description nested as stVideoParam in the codec context.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_SAV_VideoParam")]
  public class Layer_SAV_VideoParam : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Initialized to SAV_PIX_FMT_NONE to match its DefaultValue, so an unset pixel format is
    /// skipped on write and keeps that value on read. Keep the initializer and the attribute equal
    /// if either changes.
    /// </summary>
    private Layer_SAV_PixelFormat _ePixelFmt = Layer_SAV_PixelFormat.SAV_PIX_FMT_NONE;
    private int _iWidth;
    private int _iHeight;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ePixelFmt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_SAV_PixelFormat.SAV_PIX_FMT_NONE)]
    public Layer_SAV_PixelFormat ePixelFmt
    {
      get { return _ePixelFmt; }
      set { _ePixelFmt = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iWidth
    {
      get { return _iWidth; }
      set { _iWidth = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iHeight
    {
      get { return _iHeight; }
      set { _iHeight = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Audio format description nested as stAudioParam in the codec context.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_SAV_AudioParam")]
  public class Layer_SAV_AudioParam : global::ProtoBuf.IExtensible
  {

    private int _iSampleRate;
    private int _iChannelCount;
    /// <summary>
    /// Uses the same pairing of initializer and DefaultValue as the pixel format field, for the
    /// same reason.
    /// </summary>
    private Layer_SAV_SampleFormat _eSampleFormat = Layer_SAV_SampleFormat.SAV_SAMPLE_FMT_NONE;
    private int _iFrameSize;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iSampleRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iSampleRate
    {
      get { return _iSampleRate; }
      set { _iSampleRate = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iChannelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iChannelCount
    {
      get { return _iChannelCount; }
      set { _iChannelCount = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"eSampleFormat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_SAV_SampleFormat.SAV_SAMPLE_FMT_NONE)]
    public Layer_SAV_SampleFormat eSampleFormat
    {
      get { return _eSampleFormat; }
      set { _eSampleFormat = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iFrameSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iFrameSize
    {
      get { return _iFrameSize; }
      set { _iFrameSize = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Codec description: codec and media type, video or audio parameters, bit rate, and an opaque
  /// byte block. The two nested parameter messages are independent optional fields; nothing here
  /// ties eMediaType to which of them is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Layer_SAVCodec_Context")]
  public class Layer_SAVCodec_Context : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// No initializer, so a new instance starts at the enum's zero member; it is left out on write
    /// only when it equals SAVCODEC_ID_NONE.
    /// </summary>
    private Layer_SAVCodec_ID _eCodecID;
    /// <summary>
    /// Initialized to SAV_MEDIATYPE_UNKNOWN, the same value as its DefaultValue, so an unset media
    /// type is skipped on write and survives a read unchanged.
    /// </summary>
    private Layer_SAV_MediaType _eMediaType = Layer_SAV_MediaType.SAV_MEDIATYPE_UNKNOWN;
    private Layer_SAV_VideoParam _stVideoParam;
    private Layer_SAV_AudioParam _stAudioParam;
    private int _iBitRate;
    /// <summary>
    /// Sent as a length-delimited bytes field, so its length already travels with it. A null array
    /// is not written and reads back as null.
    /// </summary>
    private byte[] _pExtraData;
    /// <summary>
    /// Carried separately from pExtraData as field 7. Nothing in this class keeps it equal to
    /// pExtraData.Length, so set both together.
    /// </summary>
    private int _iExtraDataSize;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eCodecID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_SAVCodec_ID.SAVCODEC_ID_NONE)]
    public Layer_SAVCodec_ID eCodecID
    {
      get { return _eCodecID; }
      set { _eCodecID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eMediaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Layer_SAV_MediaType.SAV_MEDIATYPE_UNKNOWN)]
    public Layer_SAV_MediaType eMediaType
    {
      get { return _eMediaType; }
      set { _eMediaType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stVideoParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_SAV_VideoParam stVideoParam
    {
      get { return _stVideoParam; }
      set { _stVideoParam = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stAudioParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Layer_SAV_AudioParam stAudioParam
    {
      get { return _stAudioParam; }
      set { _stAudioParam = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iBitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iBitRate
    {
      get { return _iBitRate; }
      set { _iBitRate = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pExtraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] pExtraData
    {
      get { return _pExtraData; }
      set { _pExtraData = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iExtraDataSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iExtraDataSize
    {
      get { return _iExtraDataSize; }
      set { _iExtraDataSize = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
