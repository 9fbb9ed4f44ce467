/*
 * Turns a raw native map callback (handle type, event type and message pointer) into a
 * MAPEventData by casting both integers to their enums and decoding the message at once.
 */
using SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData;
using static SelraRix.BVMapAdapter;
using System;

namespace SPRouteMapFacade.SPRouteMap.SPMapEvent
{
    public class MapEvent
    {
        public delegate void MAPEventHandle(IntPtr sender, MAPEventData e);

        public static MAPEventData AnalyzeMapMsg(int handleType, int eventType, IntPtr info)
        {
            MAPHandleType type = (MAPHandleType)handleType;
            MAPEventType eType = (MAPEventType)eventType;
            return new MAPEventData(type, new MAPEventInfo(eType, info));
        }
    }
}
