/*
 * Numbers custom method kinds as a protobuf-net enum whose values run without gaps from 0 to 0x0B:
 * five file-transfer kinds at 0 to 4, then seven dialog kinds at 5 to 11.
 */
using ProtoBuf;

namespace ManagedLayer
{
    /// <summary>
    /// Value 0 is LCMT_BVFileTransferSetGlobalParam, so default(LayerCustomMethodType) selects it.
    /// New kinds belong at 0x0C onward, since renumbering changes what already-serialized values
    /// decode to.
    /// </summary>
    [ProtoContract(Name = @"LayerCustomMethodType")]
    public enum LayerCustomMethodType
    {
        [ProtoEnum(Name = @"LCMT_BVFileTransferSetGlobalParam", Value = 0x00000000)]
        LCMT_BVFileTransferSetGlobalParam = 0x00000000,
        [ProtoEnum(Name = @"LCMT_BVFileTransferOpen", Value = 0x00000001)]
        LCMT_BVFileTransferOpen = 0x00000001,
        [ProtoEnum(Name = @"LCMT_BVFileTransferGetInfo", Value = 0x00000002)]
        LCMT_BVFileTransferGetInfo = 0x00000002,
        [ProtoEnum(Name = @"LCMT_BVFileTransferClose", Value = 0x00000003)]
        LCMT_BVFileTransferClose = 0x00000003,
        [ProtoEnum(Name = @"LCMT_BVFileTransferEvent", Value = 0x00000004)]
        LCMT_BVFileTransferEvent = 0x00000004,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_Open", Value = 0x00000005)]
        LCMT_GARNEMEX_Dialog_Open = 0x00000005,
        /// <summary>
        /// Close is 6 and Update is 7 here, the reverse of Layer_GARNEMEX_EVENT_DIALOG_Type, where
        /// UPDATE is 2 and CLOSE is 3. Converting between the two enums therefore needs an explicit
        /// mapping, not an offset.
        /// </summary>
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_Close", Value = 0x00000006)]
        LCMT_GARNEMEX_Dialog_Close = 0x00000006,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_Update", Value = 0x00000007)]
        LCMT_GARNEMEX_Dialog_Update = 0x00000007,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_GetDialogInfo", Value = 0x00000008)]
        LCMT_GARNEMEX_GetDialogInfo = 0x00000008,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_OnEvent", Value = 0x00000009)]
        LCMT_GARNEMEX_Dialog_OnEvent = 0x00000009,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_Control", Value = 0x0000000A)]
        LCMT_GARNEMEX_Dialog_Control = 0x0000000A,
        [ProtoEnum(Name = @"LCMT_GARNEMEX_Dialog_Snapshot", Value = 0x0000000B)]
        LCMT_GARNEMEX_Dialog_Snapshot = 0x0000000B
    }
}
