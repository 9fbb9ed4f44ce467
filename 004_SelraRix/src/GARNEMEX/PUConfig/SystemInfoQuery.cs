/*
 * Defines a protobuf-net message tree rooted at ENCFG_SystemInfo. The root holds scalar figures
 * plus two repeated child messages. Each ENCFG_NetAdapter item carries three independent uint
 * lists, and each ENCFG_Progress item carries its own usage and rate figures. Reading a root fills
 * its readonly lists in place, decoding each child in turn, and writing walks the same tree. All
 * scalars are optional and are omitted when zero or empty. Each class keeps unknown tags in its
 * own extension slot.
 */
namespace GARNEMEX.PUConfig {
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  
  
  [global::System.Serializable, ProtoContract(Name="ENCFG_NetAdapter")]
  public class ENCFG_NetAdapter : global::ProtoBuf.IExtensible {
    
    private string _szConnectName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szConnectName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szConnectName {
      get { return _szConnectName; }
      set { _szConnectName = value; }
    }
    
    private string _szAdapterName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="szAdapterName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szAdapterName {
      get { return _szAdapterName; }
      set { _szAdapterName = value; }
    }
    
    /// <summary>
    /// One raw uint per list entry. The three IPv4 lists are separate fields, so nothing ties
    /// address i to mask i or gateway i, and nothing checks that the counts match. The list is not
    /// packed: each value goes out as its own field 3 entry. It has no setter, and reading appends
    /// to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _iIPv4Addr = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name="iIPv4Addr", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> iIPv4Addr {
      get { return _iIPv4Addr; }
    }
    
    /// <summary>
    /// Field 4. It follows the same get-only, append-on-read behaviour as iIPv4Addr.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _iIPv4Mask = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name="iIPv4Mask", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> iIPv4Mask {
      get { return _iIPv4Mask; }
    }
    
    /// <summary>
    /// Field 5, on the same terms. An empty list writes nothing and reads back empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _iIPv4Gateway = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name="iIPv4Gateway", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> iIPv4Gateway {
      get { return _iIPv4Gateway; }
    }
    
    /// <summary>
    /// Zero is the default and is not written, so a reader cannot tell a zero rate from a missing
    /// one.
    /// </summary>
    private uint _iUploadRate = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="iUploadRate", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iUploadRate {
      get { return _iUploadRate; }
      set { _iUploadRate = value; }
    }
    
    private uint _iDownloadRate = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="iDownloadRate", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iDownloadRate {
      get { return _iDownloadRate; }
      set { _iDownloadRate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Figures for one item of ENCFG_SystemInfo.stProgress. They are plain uint values, and this code
  /// fixes no unit for them.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="ENCFG_Progress")]
  public class ENCFG_Progress : global::ProtoBuf.IExtensible {
    
    private string _szName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szName {
      get { return _szName; }
      set { _szName = value; }
    }
    
    /// <summary>
    /// Shares its name with ENCFG_SystemInfo.iCPUUsage, but uses tag 2 here against tag 4 there.
    /// Copying between the two must go by property, not by field number.
    /// </summary>
    private uint _iCPUUsage = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iCPUUsage", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iCPUUsage {
      get { return _iCPUUsage; }
      set { _iCPUUsage = value; }
    }
    
    private uint _iMemorySet = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iMemorySet", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iMemorySet {
      get { return _iMemorySet; }
      set { _iMemorySet = value; }
    }
    
    /// <summary>
    /// Tags 4 and 5 here share names with ENCFG_NetAdapter's rate fields, which use tags 6 and 7.
    /// Only the names match.
    /// </summary>
    private uint _iUploadRate = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iUploadRate", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iUploadRate {
      get { return _iUploadRate; }
      set { _iUploadRate = value; }
    }
    
    private uint _iDownloadRate = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="iDownloadRate", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iDownloadRate {
      get { return _iDownloadRate; }
      set { _iDownloadRate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoContract(Name="ENCFG_SystemInfo")]
  public class ENCFG_SystemInfo : global::ProtoBuf.IExtensible {
    
    private string _szSystemName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="szSystemName", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szSystemName {
      get { return _szSystemName; }
      set { _szSystemName = value; }
    }
    
    private string _szCPUInfo = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="szCPUInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string szCPUInfo {
      get { return _szCPUInfo; }
      set { _szCPUInfo = value; }
    }
    
    /// <summary>
    /// iMemoryRAM, iCPUUsage and iMemorySet are plain uint figures on tags 3 to 5. As with every
    /// scalar in this file, zero is omitted and reads back as zero.
    /// </summary>
    private uint _iMemoryRAM = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iMemoryRAM", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iMemoryRAM {
      get { return _iMemoryRAM; }
      set { _iMemoryRAM = value; }
    }
    
    private uint _iCPUUsage = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iCPUUsage", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iCPUUsage {
      get { return _iCPUUsage; }
      set { _iCPUUsage = value; }
    }
    
    private uint _iMemorySet = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="iMemorySet", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint iMemorySet {
      get { return _iMemorySet; }
      set { _iMemorySet = value; }
    }
    
    /// <summary>
    /// Readonly list with no setter. protobuf-net adds each decoded adapter to it, and reading into
    /// an instance that already holds adapters appends to them. Each adapter is a separate field 6
    /// entry. An empty list writes none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ENCFG_NetAdapter> _stNetAdapter = new global::System.Collections.Generic.List<ENCFG_NetAdapter>();
    [global::ProtoBuf.ProtoMember(6, Name="stNetAdapter", DataFormat=global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ENCFG_NetAdapter> stNetAdapter {
      get { return _stNetAdapter; }
    }
    
    /// <summary>
    /// Field 7, under the same append-on-read rule. Entries keep the order in which they arrived on
    /// the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ENCFG_Progress> _stProgress = new global::System.Collections.Generic.List<ENCFG_Progress>();
    [global::ProtoBuf.ProtoMember(7, Name="stProgress", DataFormat=global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ENCFG_Progress> stProgress {
      get { return _stProgress; }
    }
    /// <summary>
    /// Extension storage for the root only. Each child message keeps its own unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
