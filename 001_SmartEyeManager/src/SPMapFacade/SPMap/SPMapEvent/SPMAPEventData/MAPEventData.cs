/*
 * Pairs the map handle type with the parsed event info, so a handler receives both in one object
 * built by MapEvent.AnalyzeMapMsg.
 */
using static SelraRix.BVMapAdapter;
namespace SPMapFacade.SPMap.SPMapEvent.SPMAPEventData
{
    /// <summary>
    /// 地图事件参数
    /// </summary>
    public class MAPEventData
    {
        /// <summary>
        /// Both fields are set only in the constructor and exposed read-only.
        /// </summary>
        private MAPHandleType _mapHandleType;
        private MAPEventInfo _mapEventInfo;
        /// <summary>
        /// 地图事件参数
        /// </summary>
        /// <param name="handleType">地图类型</param>
        /// <param name="mapEventInfo">地图事件信息</param>
        public MAPEventData(MAPHandleType handleType,MAPEventInfo mapEventInfo)
        {
            this._mapHandleType = handleType;
            this._mapEventInfo = mapEventInfo;
        }

        public  MAPHandleType MapHandleType { get { return _mapHandleType; } }
        public MAPEventInfo MapEventInfo { get { return _mapEventInfo; } }
    }
}
