/*
 * Parses the native message behind a map event into managed objects as soon as it is constructed.
 * The message's pData and iCount are walked as a packed array whose element type depends on the
 * event type: points for clicks and mouse moves, drag samples for drags. The results land in
 * MSGList, which stays empty for every other event type.
 */
using System;
using System.Collections.Generic;
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;
namespace SPMapFacade.SPMap.SPMapEvent.SPMAPEventData
{
    public class MAPEventInfo
    {
        private MAPEventType _mapEventType;
        private List<Object> _info;
        public MAPEventInfo(MAPEventType eventType, IntPtr info)
        {
            this._mapEventType = eventType;
            this._info = new List<object>();
            // Must come after _info is created, since analyze adds to MSGList.
            analyze(info);
        }
        /// <summary>
        /// 解析地图信息
        /// </summary>
        /// <param name="info"></param>
        private void analyze(IntPtr info)
        {
            IntPtr intptr = IntPtr.Zero;

            // PtrToStructure copies the message, so info must be a non-zero pointer to a
            // BVMAP_Message.
            BVMAP_Message msg = (BVMAP_Message)Marshal.PtrToStructure(info, typeof(BVMAP_Message));
            switch (this.MapEventType)
            {
                case MAPEventType.BVMAP_EVENT_TYPE_LCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_DCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_RCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_MOUSEMOVE:
                    {
                        intptr = msg.pData;
                        // The pointer advances by the marshalled struct size, so elements are
                        // assumed to be contiguous. If that size is 16, three points are read at
                        // offsets 0, 16 and 32. An iCount of zero or less skips the loop.
                        for (int i = 0; i < msg.iCount; i++)
                        {
                            BVMAP_Point point = (BVMAP_Point)Marshal.PtrToStructure(intptr, typeof(BVMAP_Point));
                            intptr = intptr + Marshal.SizeOf(typeof(BVMAP_Point));
                            MAPPoint mappoint = new MAPPoint(point.dLng, point.dLat);
                            MSGList.Add(mappoint);
                        }

                    } break;
                case MAPEventType.BVMAP_EVENT_TYPE_DRAG:
                    { intptr = msg.pData;
                      for (int i = 0; i < msg.iCount; i++)
                      {
                          BVMAP_DragData dragdata = (BVMAP_DragData)Marshal.PtrToStructure(intptr, typeof( BVMAP_DragData));
                          intptr = intptr + Marshal.SizeOf(typeof(BVMAP_DragData));
                          // Only a bEnd of exactly 1 counts as the end of a drag; 0, 2 or any
                          // other value gives false.
                          MAPDrag mapdrag = new MAPDrag(dragdata.bEnd == 1 ? true : false, new MAPPoint(dragdata.stPoint.dLng,dragdata.stPoint.dLat));
                          MSGList.Add(mapdrag);
                      }

                    } break;
                // These event types add nothing to MSGList and only write to the console.
                case MAPEventType.BVMAP_EVENT_TYPE_MAPINI: { Console.WriteLine("地图加载完成"); } break;
                case MAPEventType.BVMAP_EVENT_TYPE_UNKNOWN: { Console.WriteLine("未知"); } break;
                case MAPEventType.BVMAP_EVENT_TYPE_RESERVED: { } break;
                default: { Console.WriteLine("其他"); } break;
            }

        }
        public MAPEventType MapEventType { get { return _mapEventType; } }
        public List<Object> MSGList { get { return _info; } }

    }
}
