/*
 * Two packed, explicit-layout structs each hold one native configuration struct at offset zero,
 * matching that struct's byte layout for interop.
 */
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// Because the field sits at offset zero with one-byte packing, this wrapper's bytes begin
    /// exactly where the wrapped channel info's bytes begin.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct StChannelParam
    {
        //BD_DECCFG_AddChannel
        [FieldOffset(0)]
        public GARNEMEX_DECCFG_BVDataChanInfo stBVChannelInfo;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct StIpChParam
    {
        //BD_DECCFG_AddPuChannel
        [FieldOffset(0)]
        public GARNEMEX_PUCFG_OnvifChannelInfo stOnvifChannelInfo;
    }
}
