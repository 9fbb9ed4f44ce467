/*
 * Defines OpenDialog, a single flat protobuf-net message. It has four string identifiers, two
 * signed numbers (iType, iStreamIndex) and four unsigned ones. Every field is optional, and a
 * value equal to its default (empty string or zero) is not written. A reader therefore cannot tell
 * a zero or blank field from an absent one. Fields with tags the class does not declare are kept
 * in the extension slot and written back on reserialization.
 */
namespace GARNEMEX.PUConfig {
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  
  
  [global::System.Serializable, ProtoContract(Name="OpenDialog")]
  public class OpenDialog : global::ProtoBuf.IExtensible {
    
    private string _szID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szID {
      get { return _szID; }
      set { _szID = value; }
    }
    
    /// <summary>
    /// Tag 7 although declared second. It is signed, so under TwosComplement a negative value is
    /// sign-extended and costs ten bytes.
    /// </summary>
    private int _iType = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="iType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iType {
      get { return _iType; }
      set { _iType = value; }
    }
    
    private uint _iChannelIndex = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iChannelIndex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iChannelIndex {
      get { return _iChannelIndex; }
      set { _iChannelIndex = value; }
    }
    
    /// <summary>
    /// Signed, unlike iChannelIndex, so a negative value can be carried. Negatives pay the same
    /// ten-byte cost.
    /// </summary>
    private int _iStreamIndex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iStreamIndex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int iStreamIndex {
      get { return _iStreamIndex; }
      set { _iStreamIndex = value; }
    }
    
    private uint _iAVStreamDir = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iAVStreamDir", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iAVStreamDir {
      get { return _iAVStreamDir; }
      set { _iAVStreamDir = value; }
    }
    
    /// <summary>
    /// Typed uint, not bool, so the wire carries whatever number is set rather than only true or
    /// false. Zero is the default and is omitted.
    /// </summary>
    private uint _bRecord = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="bRecord", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint bRecord {
      get { return _bRecord; }
      set { _bRecord = value; }
    }
    
    /// <summary>
    /// iApplierID (tag 6) is numeric and szApplyerUserID (tag 8) is a string. They are separate
    /// fields, and nothing here keeps them consistent.
    /// </summary>
    private uint _iApplierID = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="iApplierID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iApplierID {
      get { return _iApplierID; }
      set { _iApplierID = value; }
    }
    
    private string _szApplyerUserID = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="szApplyerUserID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szApplyerUserID {
      get { return _szApplyerUserID; }
      set { _szApplyerUserID = value; }
    }
    
    private string _szApplyeeUserID = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="szApplyeeUserID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szApplyeeUserID {
      get { return _szApplyeeUserID; }
      set { _szApplyeeUserID = value; }
    }
    
    /// <summary>
    /// Tag 10 is the highest in use, and tags 1 through 10 are all taken.
    /// </summary>
    private string _szCallID = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="szCallID", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCallID {
      get { return _szCallID; }
      set { _szCallID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
