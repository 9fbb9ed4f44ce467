/*
 * Pairs the handle type that raised a map event with its decoded MAPEventInfo; both values are
 * fixed at construction. MapEvent.AnalyzeMapMsg builds it, and handlers receive it through
 * MAPEventHandle.
 */
namespace SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData
{
    public class MAPEventData
    {
        private MAPHandleType _mapHandleType;
        private MAPEventInfo _mapEventInfo;

        public MAPEventData(MAPHandleType handleType, MAPEventInfo mapEventInfo)
        {
            this._mapHandleType = handleType;
            this._mapEventInfo = mapEventInfo;
        }

        //句柄类型
        public MAPHandleType MapHandleType
        {
            get { return _mapHandleType; }
        }

        //事件信息
        public MAPEventInfo MapEventInfo 
        {
            get { return _mapEventInfo; }
        }

    }
}
