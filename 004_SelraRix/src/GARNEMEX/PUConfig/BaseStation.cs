/*
 * Carries base-station data as protobuf-net messages. BaseStation holds two optional nested
 * messages, a CDMAbts and an Otherbts, and each has its own identifier numbers and a signed
 * iSignal. On write, protobuf-net goes from the outer message into each nested message that is
 * non-null. A null one writes nothing and reads back as null. Nothing in the code makes the two
 * nested parts exclusive, so a sender may fill both. Each of the three classes keeps its own
 * extension slot, so fields with undeclared tags survive a read followed by a rewrite.
 */
namespace GARNEMEX.PUConfig {
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  
  
  [global::System.Serializable, ProtoContract(Name="BaseStation")]
  public class BaseStation : global::ProtoBuf.IExtensible {
    
    /// <summary>
    /// Null by default. The matching DefaultValue(null) means protobuf-net writes field 1 only when
    /// a CDMAbts has been assigned. A reader that finds no field 1 leaves this null, so callers
    /// must null-check before reading its members.
    /// </summary>
    private CDMAbts _stCDMAbts = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="stCDMAbts", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CDMAbts stCDMAbts {
      get { return _stCDMAbts; }
      set { _stCDMAbts = value; }
    }
    
    /// <summary>
    /// Uses the same null-by-default rule on tag 2. Assigning this does not clear stCDMAbts, and
    /// assigning stCDMAbts does not clear this.
    /// </summary>
    private Otherbts _stOtherbts = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="stOtherbts", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Otherbts stOtherbts {
      get { return _stOtherbts; }
      set { _stOtherbts = value; }
    }
    
    [global::System.Serializable, ProtoContract(Name="CDMAbts")]
    public class CDMAbts : global::ProtoBuf.IExtensible {
      
      private uint _iSID = default(uint);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="iSID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iSID {
        get { return _iSID; }
        set { _iSID = value; }
      }
      
      private uint _iNID = default(uint);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iNID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iNID {
        get { return _iNID; }
        set { _iNID = value; }
      }
      
      private uint _iBID = default(uint);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iBID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iBID {
        get { return _iBID; }
        set { _iBID = value; }
      }
      
      /// <summary>
      /// Signed, unlike the three identifiers above it. Under TwosComplement a negative value is
      /// sign-extended to a 64-bit varint, so it takes ten bytes on the wire. Zero equals the
      /// default and is not written at all.
      /// </summary>
      private int _iSignal = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iSignal", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int iSignal {
        get { return _iSignal; }
        set { _iSignal = value; }
      }
      /// <summary>
      /// Extension storage for this nested message only, kept apart from the outer BaseStation's,
      /// so unknown fields stay with the message they arrived in.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoContract(Name="Otherbts")]
    public class Otherbts : global::ProtoBuf.IExtensible {
      
      /// <summary>
      /// Starts at 460 rather than zero, and DefaultValue(460L) matches it. A value of 460 is left
      /// off the wire, and a reader that finds no field 1 keeps the initializer's 460. The
      /// initializer and the attribute must change together. Otherwise an omitted 460 would read
      /// back as whatever the initializer holds.
      /// </summary>
      private uint _iMCC = 460;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="iMCC", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(460L)]
      public uint iMCC {
        get { return _iMCC; }
        set { _iMCC = value; }
      }
      
      private uint _iMNC = default(uint);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iMNC", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iMNC {
        get { return _iMNC; }
        set { _iMNC = value; }
      }
      
      private uint _iLAC = default(uint);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iLAC", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iLAC {
        get { return _iLAC; }
        set { _iLAC = value; }
      }
      
      private uint _iCellID = default(uint);
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iCellID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint iCellID {
        get { return _iCellID; }
        set { _iCellID = value; }
      }
      
      /// <summary>
      /// Tag 5 here, against tag 4 in CDMAbts. Tags are scoped per message, so the two iSignal
      /// fields never clash. Negative values cost ten bytes here as well.
      /// </summary>
      private int _iSignal = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="iSignal", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int iSignal {
        get { return _iSignal; }
        set { _iSignal = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds fields read with tags this class does not declare. It is created on demand through
    /// GetExtensionObject when createIfMissing is true, and its contents are written back out, so
    /// unknown data survives a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
