/*
 * Declares the protobuf-net message contracts that the managed layer sends and receives, with no
 * logic beyond property storage. A LayerRequest carries integer routing values, target and source
 * identifiers and an opaque Payload byte array, and a LayerResponse nests a whole LayerRequest
 * next to its result, percent and its own Payload. LayerRequestResponse instead carries a typed
 * RequestResponsePayload, whose optional members are the file-transfer and dialog messages defined
 * further down, and those in turn nest parameter messages such as
 * Layer_GARNEMEX_File_TransferParam. Each instance keeps its own state, including an extension
 * store that protobuf-net fills with field numbers this code does not declare. No call order is
 * needed beyond setting properties before serializing.
 */
namespace ManagedLayer {
    /// <summary>
    /// Fields 1 to 3 are marked IsRequired and carry no DefaultValue, so protobuf-net does not drop
    /// them for matching a default the way it does for the Layer messages below. Field numbers, not
    /// declaration order, identify each member on the wire, so renumbering one breaks data already
    /// written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Student")]
    public class Student : global::ProtoBuf.IExtensible {
        private string _Name;

        /// <summary>
        /// Field 1 is written as a length-prefixed UTF-8 string under the one-byte key 10, which is
        /// (1 &lt;&lt; 3) | 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        private byte[] _DataBytes;

        /// <summary>
        /// Bytes go out unchanged behind a length prefix, so a 3-byte array costs 5 bytes: key 18,
        /// length 3, then the three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"DataBytes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] DataBytes {
            get { return _DataBytes; }
            set { _DataBytes = value; }
        }

        /// <summary>
        /// Holds a whole EmbeddedMessage, which is written as its own length-prefixed block inside
        /// field 3.
        /// </summary>
        private Student.EmbeddedMessage _mEmbeddedExample1;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mEmbeddedExample1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Student.EmbeddedMessage mEmbeddedExample1 {
            get { return _mEmbeddedExample1; }
            set { _mEmbeddedExample1 = value; }
        }

        /// <summary>
        /// Created once with the object and readonly, so it is never null; deserialization appends
        /// into this same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _mRepeatedInt32Val = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// IsPacked is not set, so each element gets its own key 32. With TwosComplement the value
        /// 5 costs 2 bytes in total, but -1 costs 11, because a negative int is sign-extended to a
        /// 10-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"mRepeatedInt32Val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mRepeatedInt32Val {
            // There is no setter, so callers fill the list with Add or AddRange rather than
            // assigning a new list.
            get { return _mRepeatedInt32Val; }
        }

        /// <summary>
        /// Each string is written as a separate field 5 record in list order, and reading appends
        /// them back in that same order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _mRepeatedStringVal = new global::System.Collections.Generic.List<string>();

        [global::ProtoBuf.ProtoMember(5, Name=@"mRepeatedStringVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> mRepeatedStringVal {
            get { return _mRepeatedStringVal; }
        }

        /// <summary>
        /// Starts null and stays null until protobuf-net meets a field number this class does not
        /// declare or GetExtensionObject is asked to create the store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Passing the field by ref lets the protobuf-net helper create the store and assign it
        /// here when createIfMissing is true; otherwise it returns whatever is already stored. The
        /// data kept in the store is written back out, so unknown fields survive a read-and-write
        /// round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Its field numbers 1 and 2 belong to this contract alone and do not clash with Student's
        /// numbers 1 to 5.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmbeddedMessage")]
        public class EmbeddedMessage : global::ProtoBuf.IExtensible {
            private int _int32Val;

            /// <summary>
            /// IsRequired makes protobuf-net write the value even when it is 0, costing 2 bytes:
            /// key 8 and value 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"int32Val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int int32Val {
                get { return _int32Val; }
                set { _int32Val = value; }
            }

            private string _stringVal;

            /// <summary>
            /// Required like int32Val, and sent as a length-prefixed string under key 18 inside the
            /// enclosing field 3 block.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stringVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string stringVal {
                get { return _stringVal; }
                set { _stringVal = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Every member is optional and carries a DefaultValue, so protobuf-net skips any member equal
    /// to that value. A fresh request with only method set to 3 serializes to two bytes: key 24,
    /// which is 3 &lt;&lt; 3, and the value 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LayerRequest")]
    public class LayerRequest : global::ProtoBuf.IExtensible {
        private int _session32;

        /// <summary>
        /// Written as a plain varint, so 0 is skipped and negative values take 10 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session32", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int session32 {
            get { return _session32; }
            set { _session32 = value; }
        }

        private long _session64;

        /// <summary>
        /// A 64-bit varint. For example, 2^40 needs 41 bits, so it takes ceil(41 / 7) = 6 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session64", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long session64 {
            get { return _session64; }
            set { _session64 = value; }
        }

        private int _method;

        /// <summary>
        /// A value of 0 is not written, so on the wire a zero method looks the same as one that was
        /// never set.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"method", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int method {
            get { return _method; }
            set { _method = value; }
        }

        private int _submethod;

        /// <summary>
        /// Same encoding as method, under field 4; zero is likewise not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"submethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int submethod {
            get { return _submethod; }
            set { _submethod = value; }
        }

        private int _UserData;

        /// <summary>
        /// Field 5 uses the same varint encoding, so a negative UserData takes 10 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"UserData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UserData {
            get { return _UserData; }
            set { _UserData = value; }
        }

        private byte[] _Payload;

        /// <summary>
        /// A null Payload writes nothing. A receiver that gets no field 6 keeps the property at
        /// null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Payload {
            get { return _Payload; }
            set { _Payload = value; }
        }

        private LayerCustomMethodType _customType;

        /// <summary>
        /// The enum is written as its underlying integer. When it equals
        /// LCMT_BVFileTransferSetGlobalParam it is left off the wire, so both sides must read a
        /// missing field 7 as that member.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(LayerCustomMethodType.LCMT_BVFileTransferSetGlobalParam)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"customType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LayerCustomMethodType customType {
            get { return _customType; }
            set { _customType = value; }
        }


        /// <summary>
        /// Field 20 needs a two-byte key, because (20 &lt;&lt; 3) | 2 = 162 is above 127. The ""
        /// initializer means a message without field 20 reads back as "" rather than null, and ""
        /// matches the DefaultValue, so it is not sent.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"szTargetID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szTargetID { get; set; } = "";

        private int _iTargetIndex;

        /// <summary>
        /// Field 21 has a two-byte key, 168, and is skipped when 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"iTargetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iTargetIndex {
            get { return _iTargetIndex; }
            set { _iTargetIndex = value; }
        }
        /// <summary>
        /// Same rules as szTargetID: it starts as "", an empty value is not sent, and field 22 uses
        /// a two-byte key.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"szSourceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string szSourceID { get; set; } = "";

        private int _iSourceID;

        /// <summary>
        /// An int under field 23 and a two-byte key, separate from the string szSourceID; the two
        /// properties are not kept in step.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"iSourceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iSourceID {
            get { return _iSourceID; }
            set { _iSourceID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps field numbers this class does not declare, such as anything sent between 8 and 19,
        /// so they survive a round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Nests a complete LayerRequest as a sub-message, so every request rule, including the skipped
    /// defaults, applies inside field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LayerResponse")]
    public class LayerResponse : global::ProtoBuf.IExtensible {
        private LayerRequest _request;

        /// <summary>
        /// A null request writes nothing. A non-null one is written even if all its members are
        /// defaults, as key 10 followed by length 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LayerRequest request {
            get { return _request; }
            set { _request = value; }
        }

        private int _iResult;

        /// <summary>
        /// Skipped when 0, so a zero iResult and a missing one read back alike.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iResult {
            get { return _iResult; }
            set { _iResult = value; }
        }

        private int _iPercent;

        /// <summary>
        /// A plain int with no range check in this class; 0 is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iPercent {
            get { return _iPercent; }
            set { _iPercent = value; }
        }

        private byte[] _Payload;

        /// <summary>
        /// Field 10 still fits a one-byte key, 82, because (10 &lt;&lt; 3) | 2 stays below 128.
        /// Like LayerRequest.Payload, a null value is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Payload {
            get { return _Payload; }
            set { _Payload = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Four optional sub-messages, each null until set. Nothing here limits the payload to one of
    /// them, so a sender may fill any combination and a receiver must check each for null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RequestResponsePayload")]
    public class RequestResponsePayload : global::ProtoBuf.IExtensible {
        private Layer_LCMT_BVFileTransferHand _BVFileTransferOpen;

        /// <summary>
        /// The order of the two attributes makes no difference; only field number 1 matters.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BVFileTransferOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Layer_LCMT_BVFileTransferHand BVFileTransferOpen {
            get { return _BVFileTransferOpen; }
            set { _BVFileTransferOpen = value; }
        }

        private Layer_GARNEMEX_File_TransferInfo _BVFileTransferInfo;

        /// <summary>
        /// Carries the transfer info message, which itself nests the full transfer parameters in
        /// its stParam.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"BVFileTransferInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Layer_GARNEMEX_File_TransferInfo BVFileTransferInfo {
            get { return _BVFileTransferInfo; }
            set { _BVFileTransferInfo = value; }
        }

        private Layer_LCMT_GARNEMEX_HDialog _hDialog;

        /// <summary>
        /// Field 3 holds a Layer_LCMT_GARNEMEX_HDialog, written as a length-prefixed block when not
        /// null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Layer_LCMT_GARNEMEX_HDialog hDialog {
            get { return _hDialog; }
            set { _hDialog = value; }
        }

        private Layer_GARNEMEX_DialogInfo _dialogInfo;

        /// <summary>
        /// Field 4 holds a Layer_GARNEMEX_DialogInfo and follows the same null-means-absent rule.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dialogInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Layer_GARNEMEX_DialogInfo dialogInfo {
            get { return _dialogInfo; }
            set { _dialogInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Repeats method, submethod and customType from LayerRequest under different field numbers (1
    /// to 3 here, 3, 4 and 7 there). Code copying values between the two must map them by name, not
    /// by number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LayerRequestResponse")]
    public class LayerRequestResponse : global::ProtoBuf.IExtensible {
        private int _method;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"method", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int method {
            get { return _method; }
            set { _method = value; }
        }

        private int _submethod;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"submethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int submethod {
            get { return _submethod; }
            set { _submethod = value; }
        }

        private LayerCustomMethodType _customType;

        /// <summary>
        /// Shares LayerRequest's default, so a customType of LCMT_BVFileTransferSetGlobalParam is
        /// again left off the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(LayerCustomMethodType.LCMT_BVFileTransferSetGlobalParam)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"customType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LayerCustomMethodType customType {
            get { return _customType; }
            set { _customType = value; }
        }

        private int _iResult;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iResult {
            get { return _iResult; }
            set { _iResult = value; }
        }

        /// <summary>
        /// Initialized to "" so a reply without field 5 reads as an empty string instead of null,
        /// and an empty errStr is never sent.
        /// </summary>
        private string _errStr = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"errStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string errStr {
            get { return _errStr; }
            set { _errStr = value; }
        }
        private RequestResponsePayload _payload;
        /// <summary>
        /// The typed alternative to the raw byte Payloads of LayerRequest and LayerResponse; null
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RequestResponsePayload payload {
            get { return _payload; }
            set { _payload = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// All three settings are optional ints whose 0 is not written, so a receiver cannot tell an
    /// explicit 0 from an unset value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_File_GlobalParam")]
    public class Layer_File_GlobalParam : global::ProtoBuf.IExtensible {
        private int _iTCPListenPort;
        /// <summary>
        /// Varint-encoded. For example, 8080 is below 16384 and so takes 2 bytes after its one-byte
        /// key 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iTCPListenPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iTCPListenPort {
            get { return _iTCPListenPort; }
            set { _iTCPListenPort = value; }
        }

        private int _iMaxTransfer;

        /// <summary>
        /// No bounds are enforced here; a negative value is accepted and costs 10 bytes on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iMaxTransfer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iMaxTransfer {
            get { return _iMaxTransfer; }
            set { _iMaxTransfer = value; }
        }

        private int _iBandwidthLimit;
        
        /// <summary>
        /// Stored as given, with no unit conversion in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iBandwidthLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iBandwidthLimit {
            get { return _iBandwidthLimit; }
            set { _iBandwidthLimit = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Bundles the parameters of one transfer. The two paths default to "" so they are never null
    /// after construction or deserialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_GARNEMEX_File_TransferParam")]
    public class Layer_GARNEMEX_File_TransferParam : global::ProtoBuf.IExtensible {
        private long _pUserData;

        /// <summary>
        /// A 64-bit varint that is not interpreted here, only carried.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pUserData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long pUserData {
            get { return _pUserData; }
            set { _pUserData = value; }
        }
        private long _hSession;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hSession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hSession {
            get { return _hSession; }
            set { _hSession = value; }
        }
        /// <summary>
        /// Field 3 here, unlike field 20 in LayerRequest; the numbers are local to each contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"szTargetID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szTargetID { get; set; } = "";

        private string _pRemoteFilePathName = "";

        /// <summary>
        /// Sent as a UTF-8 string, and an empty path is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pRemoteFilePathName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pRemoteFilePathName {
            get { return _pRemoteFilePathName; }
            set { _pRemoteFilePathName = value; }
        }

        private string _pLocalFilePathName = "";
        /// <summary>
        /// Same rules as pRemoteFilePathName, under field 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pLocalFilePathName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pLocalFilePathName {
            get { return _pLocalFilePathName; }
            set { _pLocalFilePathName = value; }
        }

        /// <summary>
        /// Unsigned, so the range is 0 to 4,294,967,295. As a varint, an offset of 1,048,576 (2^20,
        /// 21 bits) takes 3 bytes.
        /// </summary>
        private uint _iFileStartOffset;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iFileStartOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint iFileStartOffset {
            get { return _iFileStartOffset; }
            set { _iFileStartOffset = value; }
        }

        private int _iTimeOut;

        /// <summary>
        /// A plain int; 0 is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iTimeOut {
            get { return _iTimeOut; }
            set { _iTimeOut = value; }
        }

        private int _bUpload;

        /// <summary>
        /// Stored as an int rather than a bool, so any integer round-trips unchanged and 0 is not
        /// written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bUpload", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bUpload {
            get { return _bUpload; }
            set { _bUpload = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_GARNEMEX_File_TransferInfo")]
    public class Layer_GARNEMEX_File_TransferInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// stParam nests a full Layer_GARNEMEX_File_TransferParam. When the sender leaves it null, it
        /// is absent and reads back as null.
        /// </summary>
        private Layer_GARNEMEX_File_TransferParam _stParam;

        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Layer_GARNEMEX_File_TransferParam stParam {
            get { return _stParam; }
            set { _stParam = value; }
        }

        /// <summary>
        /// A 64-bit varint carried as is; 0 is not sent.
        /// </summary>
        private long _iCreateTime;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long iCreateTime {
            get { return _iCreateTime; }
            set { _iCreateTime = value; }
        }

        /// <summary>
        /// Same encoding as iCreateTime, under field 3.
        /// </summary>
        private long _iOnlineTime;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long iOnlineTime {
            get { return _iOnlineTime; }
            set { _iOnlineTime = value; }
        }

        private ulong _iTransferBytes;

        /// <summary>
        /// Unsigned 64-bit varint. Values of 2^63 and above take the full 10 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iTransferBytes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong iTransferBytes {
            get { return _iTransferBytes; }
            set { _iTransferBytes = value; }
        }

        private ulong _iTotalBytes;

        /// <summary>
        /// Nothing ties this to iTransferBytes; either can be set alone and no check keeps
        /// transferred bytes at or below the total.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iTotalBytes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong iTotalBytes {
            get { return _iTotalBytes; }
            set { _iTotalBytes = value; }
        }

        private int _iSpeedKBpsLongTerm;

        /// <summary>
        /// Field 6 holds an int that is not checked or computed in this class.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iSpeedKBpsLongTerm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iSpeedKBpsLongTerm {
            get { return _iSpeedKBpsLongTerm; }
            set { _iSpeedKBpsLongTerm = value; }
        }

        private int _iSpeedKBpsShortTerm;

        /// <summary>
        /// Separate from iSpeedKBpsLongTerm, and both are omitted when 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iSpeedKBpsShortTerm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iSpeedKBpsShortTerm {
            get { return _iSpeedKBpsShortTerm; }
            set { _iSpeedKBpsShortTerm = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Four optional scalar fields carrying a transfer handle, user data, an event code and a
    /// result. Each 0 value is skipped on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_LCMT_File_TransferParam_OnEvent")]
    public class Layer_LCMT_File_TransferParam_OnEvent : global::ProtoBuf.IExtensible {
        private long _hTransfer;

        /// <summary>
        /// Written as a 64-bit varint under key 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hTransfer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hTransfer {
            get { return _hTransfer; }
            set { _hTransfer = value; }
        }

        private long _pUserData;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pUserData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long pUserData {
            get { return _pUserData; }
            set { _pUserData = value; }
        }

        private int _iEventCode;

        /// <summary>
        /// Stored as given; no set of codes is checked here.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iEventCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iEventCode {
            get { return _iEventCode; }
            set { _iEventCode = value; }
        }

        private int _iResult;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iResult {
            get { return _iResult; }
            set { _iResult = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Holds a single handle. An instance whose hTransfer is 0 serializes to zero bytes of its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_LCMT_BVFileTransferHand")]
    public class Layer_LCMT_BVFileTransferHand : global::ProtoBuf.IExtensible {
        private long _hTransfer;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hTransfer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hTransfer {
            get { return _hTransfer; }
            set { _hTransfer = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// The backing field _iIndexMajor is declared above szID, but protobuf-net writes members in
    /// field-number order, so szID (field 1) still goes first.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_GARNEMEX_DialogTarget")]
    public class Layer_GARNEMEX_DialogTarget : global::ProtoBuf.IExtensible
    {
        private int _iIndexMajor;

        /// <summary>
        /// Starts as "" so it never reads back null, and an empty ID is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"szID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string szID { get; set; } = "";
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iIndexMajor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iIndexMajor {
            get { return _iIndexMajor; }
            set { _iIndexMajor = value; }
        }

        private int _iIndexMinor;

        /// <summary>
        /// Independent of iIndexMajor; both are plain ints skipped when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iIndexMinor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iIndexMinor {
            get { return _iIndexMinor; }
            set { _iIndexMinor = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace ManagedLayer {
    /// <summary>
    /// Names a file with two int times. Nothing here checks that iEndTime is at least iStartTime.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Layer_GARNEMEX_FileTarget")]
    public class Layer_GARNEMEX_FileTarget : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized to "" so a missing field 1 reads back as empty, not null.
        /// </summary>
        private string _pPathFileName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pPathFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pPathFileName
        {
            get { return _pPathFileName; }
            set { _pPathFileName = value; }
        }

        private int _iStartTime;

        /// <summary>
        /// A varint under key 16; negative values take 10 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iStartTime {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        private int _iEndTime;

        /// <summary>
        /// Same encoding as iStartTime, under field 3 with key 24.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iEndTime {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Keeps any undeclared field numbers, so newer fields survive when this message is read
        /// and written back.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
