/*
 * Declares protobuf-net message contracts about a dialog. Layer_GARNEMEX_DialogInfo gathers nested
 * parameter and codec messages with times, a status code and long-term and short-term packet,
 * frame, loss-rate, frame-rate and bitrate figures. Layer_LCMT_GARNEMEX_Dialog_OnEvent pairs a
 * dialog handle and an event code with two optional payloads, Layer_GARNEMEX_Event_Common and
 * Layer_GARNEMEX_Event_Storage. Layer_LCMT_GARNEMEX_Dialog_Snapshot names a dialog handle, a file
 * name and a quality. Each property is bound by ProtoMember to a fixed tag; absent members keep
 * their initializer values, and unknown tags go to the extension store.
 */
namespace ManagedLayer
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Tags 1 to 23 are used without gaps, in the same order as the field declarations; the
    /// shuffled property order has no wire effect. A field key is tag × 8 + wire type, so tags 1 to
    /// 15 fit in one key byte. Tag 16 gives 128, which needs two bytes, so the members from 0x10
    /// upward cost one extra byte each when written.
    /// </summary>
    [Serializable, ProtoContract(Name="Layer_GARNEMEX_DialogInfo")]
    public class Layer_GARNEMEX_DialogInfo : IExtensible
    {
        /// <summary>
        /// The five nested message fields (tags 1 to 5) stay null until they are assigned or read
        /// from input. A null one is not written.
        /// </summary>
        private Layer_GARNEMEX_DialogParam _stParam;
        private Layer_GARNEMEX_DialogControlParam _stControlParam;
        private Layer_SAVCodec_Context _stVideoCodecRemote;
        private Layer_SAVCodec_Context _stAudioCodecRemote;
        private Layer_SAVCodec_Context _stAudioCodecLocal;
        /// <summary>
        /// The times and totals are signed longs. Under TwosComplement a negative value is written
        /// as a full ten-byte varint, while a non-negative value takes one byte per seven bits.
        /// </summary>
        private long _iCreateTime;
        private long _iOnlineTime;
        private int _iStatus;
        private long _iVideoTotalPackets;
        private long _iAudioTotalPackets;
        private long _iVideoTotalFrames;
        private long _iAudioTotalFrames;
        /// <summary>
        /// The rate, frame-rate and bitrate fields are ints with the same plain varint encoding. A
        /// negative int is also sent as ten bytes, because it is sign-extended to 64 bits.
        /// </summary>
        private int _iVideoLostRateLongTerm;
        private int _iAudioLostRateLongTerm;
        private int _iVideoRecvFPSLongTerm;
        private int _iVideoKbpsLongTerm;
        private int _iAudioKbpsLongTerm;
        private int _iVideoLostRateShortTerm;
        private int _iAudioLostRateShortTerm;
        private int _iVideoRecvFPSShortTerm;
        private int _iVideoKbpsShortTerm;
        private int _iAudioKbpsShortTerm;
        private int _iVideoRenderFPS;
        /// <summary>
        /// Keeps tags from a peer with a wider schema, so they survive a read and re-write.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// As with every numeric member here, the value 0 is not written, and an absent tag reads
        /// back as 0.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(6, IsRequired=false, Name="iCreateTime", DataFormat=DataFormat.TwosComplement)]
        public long iCreateTime
        {
            get
            {
                return this._iCreateTime;
            }
            set
            {
                this._iCreateTime = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(10, IsRequired=false, Name="iAudioTotalPackets", DataFormat=DataFormat.TwosComplement)]
        public long iAudioTotalPackets
        {
            get
            {
                return this._iAudioTotalPackets;
            }
            set
            {
                this._iAudioTotalPackets = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(12, IsRequired=false, Name="iAudioTotalFrames", DataFormat=DataFormat.TwosComplement)]
        public long iAudioTotalFrames
        {
            get
            {
                return this._iAudioTotalFrames;
            }
            set
            {
                this._iAudioTotalFrames = value;
            }
        }

        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="iAudioLostRateLongTerm", DataFormat=DataFormat.TwosComplement)]
        public int iAudioLostRateLongTerm
        {
            get
            {
                return this._iAudioLostRateLongTerm;
            }
            set
            {
                this._iAudioLostRateLongTerm = value;
            }
        }

        [DefaultValue(0), ProtoMember(15, IsRequired=false, Name="iVideoRecvFPSLongTerm", DataFormat=DataFormat.TwosComplement)]
        public int iVideoRecvFPSLongTerm
        {
            get
            {
                return this._iVideoRecvFPSLongTerm;
            }
            set
            {
                this._iVideoRecvFPSLongTerm = value;
            }
        }

        [ProtoMember(17, IsRequired=false, Name="iAudioKbpsLongTerm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iAudioKbpsLongTerm
        {
            get
            {
                return this._iAudioKbpsLongTerm;
            }
            set
            {
                this._iAudioKbpsLongTerm = value;
            }
        }

        [ProtoMember(19, IsRequired=false, Name="iAudioLostRateShortTerm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iAudioLostRateShortTerm
        {
            get
            {
                return this._iAudioLostRateShortTerm;
            }
            set
            {
                this._iAudioLostRateShortTerm = value;
            }
        }

        [ProtoMember(21, IsRequired=false, Name="iVideoKbpsShortTerm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iVideoKbpsShortTerm
        {
            get
            {
                return this._iVideoKbpsShortTerm;
            }
            set
            {
                this._iVideoKbpsShortTerm = value;
            }
        }

        [ProtoMember(22, IsRequired=false, Name="iAudioKbpsShortTerm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iAudioKbpsShortTerm
        {
            get
            {
                return this._iAudioKbpsShortTerm;
            }
            set
            {
                this._iAudioKbpsShortTerm = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(7, IsRequired=false, Name="iOnlineTime", DataFormat=DataFormat.TwosComplement)]
        public long iOnlineTime
        {
            get
            {
                return this._iOnlineTime;
            }
            set
            {
                this._iOnlineTime = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="iVideoTotalPackets", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long iVideoTotalPackets
        {
            get
            {
                return this._iVideoTotalPackets;
            }
            set
            {
                this._iVideoTotalPackets = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(11, IsRequired=false, Name="iVideoTotalFrames", DataFormat=DataFormat.TwosComplement)]
        public long iVideoTotalFrames
        {
            get
            {
                return this._iVideoTotalFrames;
            }
            set
            {
                this._iVideoTotalFrames = value;
            }
        }

        /// <summary>
        /// 0xd is tag 13. The hex tags in this class are ordinary numbers: 0x10 = 16, 0x12 = 18 and
        /// 0x17 = 23.
        /// </summary>
        [ProtoMember(0xd, IsRequired=false, Name="iVideoLostRateLongTerm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iVideoLostRateLongTerm
        {
            get
            {
                return this._iVideoLostRateLongTerm;
            }
            set
            {
                this._iVideoLostRateLongTerm = value;
            }
        }

        /// <summary>
        /// Tag 16 is the first in this class whose key needs two bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(0x10, IsRequired=false, Name="iVideoKbpsLongTerm", DataFormat=DataFormat.TwosComplement)]
        public int iVideoKbpsLongTerm
        {
            get
            {
                return this._iVideoKbpsLongTerm;
            }
            set
            {
                this._iVideoKbpsLongTerm = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x12, IsRequired=false, Name="iVideoLostRateShortTerm", DataFormat=DataFormat.TwosComplement)]
        public int iVideoLostRateShortTerm
        {
            get
            {
                return this._iVideoLostRateShortTerm;
            }
            set
            {
                this._iVideoLostRateShortTerm = value;
            }
        }

        [DefaultValue(0), ProtoMember(20, IsRequired=false, Name="iVideoRecvFPSShortTerm", DataFormat=DataFormat.TwosComplement)]
        public int iVideoRecvFPSShortTerm
        {
            get
            {
                return this._iVideoRecvFPSShortTerm;
            }
            set
            {
                this._iVideoRecvFPSShortTerm = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x17, IsRequired=false, Name="iVideoRenderFPS", DataFormat=DataFormat.TwosComplement)]
        public int iVideoRenderFPS
        {
            get
            {
                return this._iVideoRenderFPS;
            }
            set
            {
                this._iVideoRenderFPS = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="iStatus", DataFormat=DataFormat.TwosComplement)]
        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }

        /// <summary>
        /// A sub-message member is written as a length-delimited embedded message when it is set
        /// and is omitted when it is null. An absent tag leaves the property null, so a reader must
        /// test stParam, stControlParam and the three codec members for null before using them.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="stControlParam", DataFormat=DataFormat.Default), DefaultValue((object) null)]
        public Layer_GARNEMEX_DialogControlParam stControlParam
        {
            get
            {
                return this._stControlParam;
            }
            set
            {
                this._stControlParam = value;
            }
        }

        [ProtoMember(1, IsRequired=false, Name="stParam", DataFormat=DataFormat.Default), DefaultValue((object) null)]
        public Layer_GARNEMEX_DialogParam stParam
        {
            get
            {
                return this._stParam;
            }
            set
            {
                this._stParam = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="stAudioCodecRemote", DataFormat=DataFormat.Default), DefaultValue((object) null)]
        public Layer_SAVCodec_Context stAudioCodecRemote
        {
            get
            {
                return this._stAudioCodecRemote;
            }
            set
            {
                this._stAudioCodecRemote = value;
            }
        }

        [DefaultValue((object) null), ProtoMember(5, IsRequired=false, Name="stAudioCodecLocal", DataFormat=DataFormat.Default)]
        public Layer_SAVCodec_Context stAudioCodecLocal
        {
            get
            {
                return this._stAudioCodecLocal;
            }
            set
            {
                this._stAudioCodecLocal = value;
            }
        }

        [DefaultValue((object) null), ProtoMember(3, IsRequired=false, Name="stVideoCodecRemote", DataFormat=DataFormat.Default)]
        public Layer_SAVCodec_Context stVideoCodecRemote
        {
            get
            {
                return this._stVideoCodecRemote;
            }
            set
            {
                this._stVideoCodecRemote = value;
            }
        }
    }

    /// <summary>
    /// Tags 1 to 4 come first, then 20 (szTargetID) and 21 (iTargetIndex); tags 5 to 19 are not
    /// used by this class. The class does not tie iEventCode to which payload is set, so either
    /// payload, both or neither may be present.
    /// </summary>
    [ProtoContract(Name="Layer_LCMT_GARNEMEX_Dialog_OnEvent"), Serializable]
    public class Layer_LCMT_GARNEMEX_Dialog_OnEvent : IExtensible
    {
        private long _hDialog;
        /// <summary>
        /// The field is initialized to GARNEMEX_EVENT_DIALOG_OPEN, the same value as its
        /// DefaultValue. An event with that code is sent without tag 2, and the receiver gets OPEN
        /// only because its field starts there. If the two values differed, OPEN would read back as
        /// the initializer instead.
        /// </summary>
        private Layer_GARNEMEX_EVENT_DIALOG_Type _iEventCode = Layer_GARNEMEX_EVENT_DIALOG_Type.GARNEMEX_EVENT_DIALOG_OPEN;
        private Layer_GARNEMEX_Event_Common _paramEventDialog;
        private Layer_GARNEMEX_Event_Storage _paramEventStorage;
        private int _iTargetIndex = 0;
        private string _szTargetID = "";
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// hDialog is a signed 64-bit value. An absent tag and an explicit 0 read back the same.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(1, IsRequired=false, Name="hDialog", DataFormat=DataFormat.TwosComplement)]
        public long hDialog
        {
            get
            {
                return this._hDialog;
            }
            set
            {
                this._hDialog = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="iEventCode", DataFormat=DataFormat.TwosComplement), DefaultValue(Layer_GARNEMEX_EVENT_DIALOG_Type.GARNEMEX_EVENT_DIALOG_OPEN)]
        public Layer_GARNEMEX_EVENT_DIALOG_Type iEventCode
        {
            get
            {
                return this._iEventCode;
            }
            set
            {
                this._iEventCode = value;
            }
        }

        /// <summary>
        /// 0x15 is tag 21, which takes a two-byte key. An index of 0 is not written.
        /// </summary>
        [ProtoMember(0x15, IsRequired=false, Name="iTargetIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iTargetIndex
        {
            get
            {
                return this._iTargetIndex;
            }
            set
            {
                this._iTargetIndex = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="paramEventDialog", DataFormat=DataFormat.Default), DefaultValue((object) null)]
        public Layer_GARNEMEX_Event_Common paramEventDialog
        {
            get
            {
                return this._paramEventDialog;
            }
            set
            {
                this._paramEventDialog = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="paramEventStorage", DataFormat=DataFormat.Default), DefaultValue((object) null)]
        public Layer_GARNEMEX_Event_Storage paramEventStorage
        {
            get
            {
                return this._paramEventStorage;
            }
            set
            {
                this._paramEventStorage = value;
            }
        }

        /// <summary>
        /// szTargetID uses tag 20 and starts as "", so an empty target ID is not sent and reads
        /// back as "" rather than null.
        /// </summary>
        [DefaultValue(""), ProtoMember(20, IsRequired=false, Name="szTargetID", DataFormat=DataFormat.Default)]
        public string szTargetID
        {
            get
            {
                return this._szTargetID;
            }
            set
            {
                this._szTargetID = value;
            }
        }
    }

    /// <summary>
    /// Event_Common has a single field, iResult, on tag 1. A result of 0 produces an empty message
    /// body but still reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name="Layer_GARNEMEX_Event_Common")]
    public class Layer_GARNEMEX_Event_Common : IExtensible
    {
        private int _iResult = 0;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="iResult", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iResult
        {
            get
            {
                return this._iResult;
            }
            set
            {
                this._iResult = value;
            }
        }
    }

    /// <summary>
    /// Event_Storage uses tags 1 to 3. The initializers 0 and "" match the DefaultValue attributes,
    /// so the unset values are not written and come back unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name="Layer_GARNEMEX_Event_Storage")]
    public class Layer_GARNEMEX_Event_Storage : IExtensible
    {
        private int _iResult = 0;
        private string _szFileName = "";
        private long _iTimestamp;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="iResult", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int iResult
        {
            get
            {
                return this._iResult;
            }
            set
            {
                this._iResult = value;
            }
        }

        /// <summary>
        /// iTimestamp is a long on tag 3. A negative value costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="iTimestamp", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long iTimestamp
        {
            get
            {
                return this._iTimestamp;
            }
            set
            {
                this._iTimestamp = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="szFileName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string szFileName
        {
            get
            {
                return this._szFileName;
            }
            set
            {
                this._szFileName = value;
            }
        }
    }

    /// <summary>
    /// The snapshot contract uses tags 1 to 3 for hDialog, szFileName and iQuality.
    /// </summary>
    [Serializable, ProtoContract(Name="Layer_LCMT_GARNEMEX_Dialog_Snapshot")]
    public class Layer_LCMT_GARNEMEX_Dialog_Snapshot : IExtensible
    {
        private long _hDialog;
        private string _szFileName = "";
        private int _iQuality;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue((long) 0L), ProtoMember(1, IsRequired=false, Name="hDialog", DataFormat=DataFormat.TwosComplement)]
        public long hDialog
        {
            get
            {
                return this._hDialog;
            }
            set
            {
                this._hDialog = value;
            }
        }

        /// <summary>
        /// iQuality has no range check in this class. Any int, including a negative one, is sent as
        /// given, and 0 is omitted.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="iQuality", DataFormat=DataFormat.TwosComplement)]
        public int iQuality
        {
            get
            {
                return this._iQuality;
            }
            set
            {
                this._iQuality = value;
            }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="szFileName", DataFormat=DataFormat.Default)]
        public string szFileName
        {
            get
            {
                return this._szFileName;
            }
            set
            {
                this._szFileName = value;
            }
        }
    }
}
