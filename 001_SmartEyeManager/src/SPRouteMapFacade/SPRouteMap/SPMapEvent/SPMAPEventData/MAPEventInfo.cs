/*
 * Decodes the native BVMAP_Message behind a map event pointer into managed objects as soon as it
 * is constructed. The event type picks the layout of the payload. Click and mouse-move events
 * carry an array of BVMAP_Point and drag events an array of BVMAP_DragData, and each element
 * becomes a MAPPoint or MAPDrag in MSGList. All other event types leave the list empty.
 */
using static SelraRix.BVMapAdapter;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData
{
    public class MAPEventInfo
    {
        private MAPEventType _mapEventType;
        private List<object> _info;

        /// <summary>
        /// The info pointer is read only inside this constructor and no reference to it is kept, so
        /// it need stay valid only for the duration of the call.
        /// </summary>
        public MAPEventInfo(MAPEventType eventType, IntPtr info)
        {
            this._mapEventType = eventType;
            this._info = new List<object>();
            analyze(info);
        }

        private void analyze(IntPtr info)
        {
            // The header is read before the switch for every event type, so info must point to a
            // readable BVMAP_Message even when the payload is ignored.
            BVMAP_Message msg = (BVMAP_Message)Marshal.PtrToStructure(info, typeof(BVMAP_Message));
            switch (this.MapEventType)
            {
                case MAPEventType.BVMAP_EVENT_TYPE_LCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_DCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_RCLICK:
                case MAPEventType.BVMAP_EVENT_TYPE_MOUSEMOVE:
                    IntPtr ptr2 = msg.pData;
                    // pData is walked as a packed array of iCount elements, stepping by the
                    // marshalled struct size, so the second point is read at pData plus one
                    // BVMAP_Point size; an iCount of zero or less adds nothing.
                    for (int i = 0; i < msg.iCount; i++)
                    {
                        BVMAP_Point point = (BVMAP_Point)Marshal.PtrToStructure(ptr2, typeof(BVMAP_Point));
                        ptr2 += Marshal.SizeOf(typeof(BVMAP_Point));
                        MAPPoint mPoint = new MAPPoint(point.dLng, point.dLat);
                        this.MSGList.Add(mPoint);
                    }
                    break;
                case MAPEventType.BVMAP_EVENT_TYPE_DRAG:
                    IntPtr ptr3 = msg.pData;
                    for (int i = 0; i < msg.iCount; i++)
                    {
                        BVMAP_DragData dragData = (BVMAP_DragData)Marshal.PtrToStructure(ptr3, typeof(BVMAP_DragData));
                        ptr3 += Marshal.SizeOf(typeof(BVMAP_DragData));
                        // bEnd is a native integer flag, and only the value 1 marks the final
                        // sample; any other value counts as still dragging.
                        MAPDrag mDrag = new MAPDrag(dragData.bEnd == 1, new MAPPoint(dragData.stPoint.dLng, dragData.stPoint.dLat));
                        this.MSGList.Add(mDrag);
                    }
                    break;
                case MAPEventType.BVMAP_EVENT_TYPE_MAPINI:
                    Console.WriteLine("地图加载完成");
                    break;
                case MAPEventType.BVMAP_EVENT_TYPE_UNKNOWN:
                    Console.WriteLine("未知");
                    break;
                case MAPEventType.BVMAP_EVENT_TYPE_RESERVED:
                    break;
                default:
                    Console.WriteLine("其他");
                    break;
            }

        }

        //事件类型
        public MAPEventType MapEventType
        {
            get { return _mapEventType; }
        }

        //消息数据
        public List<object> MSGList
        {
            get { return _info; }
        }

    }
}
