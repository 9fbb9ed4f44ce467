using ProtoBuf;

namespace GARNEMEX
{
    /// <summary>
    /// The main method of a protobuf request or reply (LayerRequest.method), as the facade sends
    /// them: 1 for the database (searches), 0x7FFFF for the client layer's own methods.
    /// </summary>
    [ProtoContract(Name = @"MethodType")]
    public enum MethodType
    {
        [ProtoEnum(Name = @"Database", Value = 0x00000001)]
        Database = 0x00000001,
        [ProtoEnum(Name = @"Custom", Value = 0x0007FFFF)]
        Custom = 0x0007FFFF
    }

    public class Database
    {
        /// <summary>
        /// Sub methods of the database method (LayerRequest.submethod).
        /// </summary>
        [ProtoContract(Name = @"Subdir")]
        public enum Subdir
        {
            [ProtoEnum(Name = @"Search", Value = 0x00001800)]
            Search = 0x00001800
        }
    }
}

namespace GARNEMEX.Search
{
    /// <summary>
    /// What a search looks for (SearchInfo.iType), as BVSDKAdapter.GARNEMEX_SEARCH_TYPE numbers it.
    /// </summary>
    [ProtoContract(Name = @"SearchType")]
    public enum SearchType
    {
        [ProtoEnum(Name = @"Unknown", Value = 0)]
        Unknown = 0,
        [ProtoEnum(Name = @"File", Value = 1)]
        File = 1
    }
}

namespace ManagedLayer
{
    /// <summary>
    /// The client layer's own notices that arrive as protobuf replies (customType of a Custom method).
    /// </summary>
    [ProtoContract(Name = @"MethodType_LCMT_Custom")]
    public enum MethodType_LCMT_Custom
    {
        [ProtoEnum(Name = @"FileTransfer", Value = (int)LayerCustomMethodType.LCMT_BVFileTransferEvent)]
        FileTransfer = (int)LayerCustomMethodType.LCMT_BVFileTransferEvent,
        [ProtoEnum(Name = @"GARNEMEX_Dialog", Value = (int)LayerCustomMethodType.LCMT_GARNEMEX_Dialog_OnEvent)]
        GARNEMEX_Dialog = (int)LayerCustomMethodType.LCMT_GARNEMEX_Dialog_OnEvent
    }
}
