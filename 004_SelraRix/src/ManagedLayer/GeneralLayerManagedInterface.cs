/*
 * Enum contracts that protobuf-net writes by number: media-direction bits, stream pathway, display
 * mode, dialog and storage event kinds, codec identifiers and media types. Each ProtoEnum Value
 * equals its C# value, so the number on the wire is the same number the code compares, and a raw
 * uint can be cast straight to the enum.
 */
using ProtoBuf;

namespace ManagedLayer
{
    /// <summary>
    /// Members other than TALKONLY are single bits and can be OR-ed together. The enum has no Flags
    /// attribute, so ToString on a combined value such as VIDEOSEND | VIDEORECV = 3 prints "3"
    /// rather than member names.
    /// </summary>
    [ProtoContract(Name = @"Layer_GARNEMEX_MEDIADIR_Type")]
    public enum Layer_GARNEMEX_MEDIADIR_Type
    {
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_VIDEOSEND", Value = 0x00000001)]
        GARNEMEX_MEDIADIR_VIDEOSEND = 0x00000001,
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_VIDEORECV", Value = 0x00000002)]
        GARNEMEX_MEDIADIR_VIDEORECV = 0x00000002,
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_AUDIOSEND", Value = 0x00000004)]
        GARNEMEX_MEDIADIR_AUDIOSEND = 0x00000004,
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_AUDIORECV", Value = 0x00000008)]
        GARNEMEX_MEDIADIR_AUDIORECV = 0x00000008,
        /// <summary>
        /// This is not a bit of its own: 0x4 | 0x8 = 0xC, both audio bits together. Test it with
        /// (dir &amp; 0xC) == 0xC when other bits may also be set.
        /// </summary>
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_TALKONLY", Value = 0x0000000C)]
        GARNEMEX_MEDIADIR_TALKONLY = 0x0000000C,
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_DATASEND", Value = 0x00000010)]
        GARNEMEX_MEDIADIR_DATASEND = 0x00000010,
        [ProtoEnum(Name = @"GARNEMEX_MEDIADIR_DATARECV", Value = 0x00000020)]
        GARNEMEX_MEDIADIR_DATARECV = 0x00000020
    }

    /// <summary>
    /// AUTO is 0, so default(Layer_GARNEMEX_STREAM_PATHWAY_Type) and a zeroed field already mean
    /// AUTO.
    /// </summary>
    [ProtoContract(Name = @"Layer_GARNEMEX_STREAM_PATHWAY_Type")]
    public enum Layer_GARNEMEX_STREAM_PATHWAY_Type
    {
        [ProtoEnum(Name = @"GARNEMEX_STREAM_PATHWAY_AUTO", Value = 0x00000000)]
        GARNEMEX_STREAM_PATHWAY_AUTO = 0x00000000,
        [ProtoEnum(Name = @"GARNEMEX_STREAM_PATHWAY_VTDU", Value = 0x00000001)]
        GARNEMEX_STREAM_PATHWAY_VTDU = 0x00000001,
        [ProtoEnum(Name = @"GARNEMEX_STREAM_PATHWAY_P2P", Value = 0x00000002)]
        GARNEMEX_STREAM_PATHWAY_P2P = 0x00000002
    }

    [ProtoContract(Name = @"Layer_GARNEMEX_DISPLAY_MODE_Type")]
    public enum Layer_GARNEMEX_DISPLAY_MODE_Type
    {
        [ProtoEnum(Name = @"GARNEMEX_DISPLAY_MODE_FILL", Value = 0)]
        GARNEMEX_DISPLAY_MODE_FILL = 0,
        [ProtoEnum(Name = @"GARNEMEX_DISPLAY_MODE_AUTO_ZOOM", Value = 1)]
        GARNEMEX_DISPLAY_MODE_AUTO_ZOOM = 1,
        [ProtoEnum(Name = @"GARNEMEX_DISPLAY_MODE_ZOOM", Value = 2)]
        GARNEMEX_DISPLAY_MODE_ZOOM = 2
    }

    /// <summary>
    /// Numbering starts at 1, so default(Layer_GARNEMEX_EVENT_DIALOG_Type) is 0 and equals no
    /// member. Values 1 to 3 are the dialog kinds and 4 to 7 the storage kinds.
    /// </summary>
    [ProtoContract(Name = @"Layer_GARNEMEX_EVENT_DIALOG_Type")]
    public enum Layer_GARNEMEX_EVENT_DIALOG_Type
    {
        [ProtoEnum(Name = @"GARNEMEX_EVENT_DIALOG_OPEN", Value = 1)]
        GARNEMEX_EVENT_DIALOG_OPEN = 1,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_DIALOG_UPDATE", Value = 2)]
        GARNEMEX_EVENT_DIALOG_UPDATE = 2,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_DIALOG_CLOSE", Value = 3)]
        GARNEMEX_EVENT_DIALOG_CLOSE = 3,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_STORAGE_FILE_REQUIRENAME", Value = 4)]
        GARNEMEX_EVENT_STORAGE_FILE_REQUIRENAME = 4,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_STORAGE_FILE_OPEN", Value = 5)]
        GARNEMEX_EVENT_STORAGE_FILE_OPEN = 5,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_STORAGE_FILE_CLOSE", Value = 6)]
        GARNEMEX_EVENT_STORAGE_FILE_CLOSE = 6,
        [ProtoEnum(Name = @"GARNEMEX_EVENT_STORAGE_ERROR", Value = 7)]
        GARNEMEX_EVENT_STORAGE_ERROR = 7
    }

    /// <summary>
    /// Ids are neither contiguous nor declared in numeric order. FIRST_AUDIO is 65536 and
    /// FIRST_SUBTITLE is 94208, and every audio id shown, from G711A at 65543 to AAC at 86018, lies
    /// between them, so a range comparison against these markers separates the kinds.
    /// </summary>
    [ProtoContract(Name = @"Layer_SAVCodec_ID")]
    public enum Layer_SAVCodec_ID
    {
        [ProtoEnum(Name = @"SAVCODEC_ID_NONE", Value = 0x00000000)]
        SAVCODEC_ID_NONE = 0x00000000,
        [ProtoEnum(Name = @"SAVCODEC_ID_FIRST_VIDEO", Value = 0x00000001)]
        SAVCODEC_ID_FIRST_VIDEO = 0x00000001,
        [ProtoEnum(Name = @"SAVCODEC_ID_MJPEG", Value = 8)]
        SAVCODEC_ID_MJPEG = 8,
        [ProtoEnum(Name = @"SAVCODEC_ID_H264", Value = 28)]
        SAVCODEC_ID_H264 = 28,
        [ProtoEnum(Name = @"SAVCODEC_ID_HEVC", Value = 174)]
        SAVCODEC_ID_HEVC = 174,
        [ProtoEnum(Name = @"SAVCODEC_ID_FIRST_AUDIO", Value = 0x00010000)]
        SAVCODEC_ID_FIRST_AUDIO = 0x00010000, ///< A dummy id pointing at the start of audio codecs
        [ProtoEnum(Name = @"SAVCODEC_ID_G726", Value = 69643)]
        SAVCODEC_ID_G726 = 69643, ///< G.726
        [ProtoEnum(Name = @"SAVCODEC_ID_AAC", Value = 86018)]
        SAVCODEC_ID_AAC = 86018,
        [ProtoEnum(Name = @"SAVCODEC_ID_G711A", Value = 65543)]
        SAVCODEC_ID_G711A = 65543,
        [ProtoEnum(Name = @"SAVCODEC_ID_MP3", Value = 86017)]
        SAVCODEC_ID_MP3 = 86017, ///< preferred ID for decoding MPEG audio layer 1, 2 or 3
        [ProtoEnum(Name = @"SAVCODEC_ID_FIRST_SUBTITLE", Value = 0x00017000)]
        SAVCODEC_ID_FIRST_SUBTITLE = 0x00017000, ///< A dummy ID pointing at the start of subtitle codecs.
        [ProtoEnum(Name = @"SAVCODEC_ID_TEXT", Value = 94210)]
        SAVCODEC_ID_TEXT = 94210 ///< raw UTF-8 text
    }

    /// <summary>
    /// UNKNOWN is -1. As a protobuf varint, a negative value is sign-extended to 64 bits and takes
    /// ten bytes, while 0 to 5 take one.
    /// </summary>
    [ProtoContract(Name = @"Layer_SAV_MediaType")]
    public enum Layer_SAV_MediaType
    {
        [ProtoEnum(Name = @"SAV_MEDIATYPE_UNKNOWN", Value = -1)]
        SAV_MEDIATYPE_UNKNOWN = -1,
        [ProtoEnum(Name = @"SAV_MEDIATYPE_VIDEO", Value = 0x00000000)]
        SAV_MEDIATYPE_VIDEO = 0x00000000,
        [ProtoEnum(Name = @"SAV_MEDIATYPE_AUDIO", Value = 0x00000001)]
        SAV_MEDIATYPE_AUDIO = 0x00000001,
        [ProtoEnum(Name = @"SAV_MEDIATYPE_DATA", Value = 0x00000002)]
        SAV_MEDIATYPE_DATA = 0x00000002, //< Opaque data information usually continuous
        [ProtoEnum(Name = @"SAV_MEDIATYPE_SUBTITLE", Value = 0x00000003)]
        SAV_MEDIATYPE_SUBTITLE = 0x00000003, //< Opaque data information usually sparse
        [ProtoEnum(Name = @"SAV_MEDIATYPE_ATTACHMENT", Value = 0x00000004)]
        SAV_MEDIATYPE_ATTACHMENT = 0x00000004, //< Opaque data information usually sparse
        /// <summary>
        /// Its value 5 equals the number of members from VIDEO through ATTACHMENT, so it can size
        /// an array indexed by media type. UNKNOWN at -1 falls outside such an array.
        /// </summary>
        [ProtoEnum(Name = @"SAV_MEDIATYPE_NB", Value = 0x00000005)]
        SAV_MEDIATYPE_NB = 0x00000005
    }
}
