/*
 * Defines protobuf-net messages for a CarInfo record and a separate ZFYInfo record. CarInfo is the
 * root of its group: it holds an optional LicencePlateInfo and a list of DriverInfo, and each
 * DriverInfo may hold one PersonInfo. Serializing a CarInfo therefore descends through all three.
 * ZFYInfo has no reference to the others and is a flat set of strings plus one number. Every
 * scalar is optional and is not written when it equals its default (empty string or zero). A
 * reader leaves any missing member at that same default, so a blank value and an absent one cannot
 * be told apart.
 */
namespace GARNEMEX.PUConfig {
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  
  
  /// <summary>
  /// Reached from CarInfo.stLicencePlate. Its members are declared out of tag order. protobuf-net
  /// works by tag number, not by declaration order, so szNumber still goes out as field 4.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="LicencePlateInfo")]
  public class LicencePlateInfo : global::ProtoBuf.IExtensible {
    
    /// <summary>
    /// Tag 4 although declared first. Reordering declarations changes nothing on the wire.
    /// Renumbering a tag breaks reading of data written under the old number.
    /// </summary>
    private string _szNumber = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="szNumber", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szNumber {
      get { return _szNumber; }
      set { _szNumber = value; }
    }
    
    private uint _iCityID = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="iCityID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iCityID {
      get { return _iCityID; }
      set { _iCityID = value; }
    }
    
    private string _szVAO = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="szVAO", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szVAO {
      get { return _szVAO; }
      set { _szVAO = value; }
    }
    
    /// <summary>
    /// iColor and iType are plain uint codes with no range check. Zero is their default and is
    /// never sent, so a receiver cannot tell a zero code from an unset one.
    /// </summary>
    private uint _iColor = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iColor", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iColor {
      get { return _iColor; }
      set { _iColor = value; }
    }
    
    private uint _iType = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iType {
      get { return _iType; }
      set { _iType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// In this file, PersonInfo is reached only through DriverInfo.stPersonInfo. None of its three
  /// fields is validated.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="PersonInfo")]
  public class PersonInfo : global::ProtoBuf.IExtensible {
    
    private string _szName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName {
      get { return _szName; }
      set { _szName = value; }
    }
    
    /// <summary>
    /// Zero is the default and is omitted, so an unset value and a zero value look the same after
    /// reading. Small values take one byte as a varint.
    /// </summary>
    private uint _cGender = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cGender", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint cGender {
      get { return _cGender; }
      set { _cGender = value; }
    }
    
    private uint _sAge = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sAge", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sAge {
      get { return _sAge; }
      set { _sAge = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One item of CarInfo.stDriver.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="DriverInfo")]
  public class DriverInfo : global::ProtoBuf.IExtensible {
    
    /// <summary>
    /// Null unless assigned. It is written as field 1 only when set, and a reader that sees no
    /// field 1 leaves it null.
    /// </summary>
    private PersonInfo _stPersonInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="stPersonInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PersonInfo stPersonInfo {
      get { return _stPersonInfo; }
      set { _stPersonInfo = value; }
    }
    
    private string _szCardID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="szCardID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCardID {
      get { return _szCardID; }
      set { _szCardID = value; }
    }
    
    private string _szCertificateID = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="szCertificateID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCertificateID {
      get { return _szCertificateID; }
      set { _szCertificateID = value; }
    }
    
    private string _szIssuingAgency = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="szIssuingAgency", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szIssuingAgency {
      get { return _szIssuingAgency; }
      set { _szIssuingAgency = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root of the vehicle group. Building one means assigning stLicencePlate and adding DriverInfo
  /// items to the existing stDriver list, since that list has no setter.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="CarInfo")]
  public class CarInfo : global::ProtoBuf.IExtensible {
    
    private LicencePlateInfo _stLicencePlate = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="stLicencePlate", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LicencePlateInfo stLicencePlate {
      get { return _stLicencePlate; }
      set { _stLicencePlate = value; }
    }
    
    /// <summary>
    /// Readonly and created with the instance, so it is never null. Callers add to it, and
    /// protobuf-net adds each decoded DriverInfo to this same list. Reading into an instance that
    /// already holds drivers, as a merge does, appends rather than replaces. It is not packed: each
    /// element goes out as its own field 2 entry in list order. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DriverInfo> _stDriver = new global::System.Collections.Generic.List<DriverInfo>();
    [global::ProtoBuf.ProtoMember(2, Name="stDriver", DataFormat=global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DriverInfo> stDriver {
      get { return _stDriver; }
    }
    
    /// <summary>
    /// szVehicleType, szVIN_EngineNo and szOwner are free strings on tags 3 to 5. An empty string
    /// is not written, and a missing one reads back as empty.
    /// </summary>
    private string _szVehicleType = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="szVehicleType", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szVehicleType {
      get { return _szVehicleType; }
      set { _szVehicleType = value; }
    }
    
    private string _szVIN_EngineNo = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="szVIN_EngineNo", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szVIN_EngineNo {
      get { return _szVIN_EngineNo; }
      set { _szVIN_EngineNo = value; }
    }
    
    private string _szOwner = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="szOwner", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szOwner {
      get { return _szOwner; }
      set { _szOwner = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Flat message with eleven optional strings and one uint. No other class in this file refers to
  /// it.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="ZFYInfo")]
  public class ZFYInfo : global::ProtoBuf.IExtensible {
    
    private string _szDevModel = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szDevModel", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szDevModel {
      get { return _szDevModel; }
      set { _szDevModel = value; }
    }
    
    private string _szIMEI_MEID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="szIMEI_MEID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szIMEI_MEID {
      get { return _szIMEI_MEID; }
      set { _szIMEI_MEID = value; }
    }
    
    private string _szSerial = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="szSerial", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szSerial {
      get { return _szSerial; }
      set { _szSerial = value; }
    }
    
    private string _szUserNo = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="szUserNo", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szUserNo {
      get { return _szUserNo; }
      set { _szUserNo = value; }
    }
    
    private string _szUserName = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="szUserName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szUserName {
      get { return _szUserName; }
      set { _szUserName = value; }
    }
    
    private string _szUserDescribe = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="szUserDescribe", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szUserDescribe {
      get { return _szUserDescribe; }
      set { _szUserDescribe = value; }
    }
    
    private string _szUnitNo = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="szUnitNo", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szUnitNo {
      get { return _szUnitNo; }
      set { _szUnitNo = value; }
    }
    
    private string _szUnitName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="szUnitName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szUnitName {
      get { return _szUnitName; }
      set { _szUnitName = value; }
    }
    
    /// <summary>
    /// Tag 11, declared before tags 9 and 10 further down. Only the numbers matter on the wire.
    /// Tags 1 through 12 are all in use, so a new field needs 13 or higher.
    /// </summary>
    private string _szPostName = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="szPostName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szPostName {
      get { return _szPostName; }
      set { _szPostName = value; }
    }
    
    /// <summary>
    /// The only numeric member here. Its zero default is left off the wire, so a reader that gets
    /// no field 12 sees zero.
    /// </summary>
    private uint _iPoliceType = default(uint);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="iPoliceType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iPoliceType {
      get { return _iPoliceType; }
      set { _iPoliceType = value; }
    }
    
    /// <summary>
    /// Tags 9 and 10 hold two independent strings. This class neither keeps them in step nor falls
    /// back from one to the other.
    /// </summary>
    private string _szDefaultConference = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="szDefaultConference", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szDefaultConference {
      get { return _szDefaultConference; }
      set { _szDefaultConference = value; }
    }
    
    private string _szCurrentConference = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="szCurrentConference", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCurrentConference {
      get { return _szCurrentConference; }
      set { _szCurrentConference = value; }
    }
    /// <summary>
    /// Keeps fields with undeclared tags so they are written back when this message is
    /// reserialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
