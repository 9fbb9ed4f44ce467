/*
 * Creates the map engine handle once through BVMapAdapter.ManagedLayer_BVMapInit, using the map
 * type from the global configuration to build the init parameter, and caches it in a static field.
 */
using System;
using System.Text;
using SelraRix;

namespace SPRouteMapFacade.SPRouteMap
{
    /// <summary>
	/// 地图句柄
	/// </summary>
    public class MAPSDKHandle
    {
        /// <summary>
        /// 默认地图事件回调
        /// </summary>
        /// <returns></returns>
        static int OnEvent(IntPtr handle, int handleType, int eventType, IntPtr message)
        {
            return 0;
        }

        public static IntPtr GetMapHandle()
        {
            return GetMapHandle(null);
        }

        public static IntPtr GetMapHandle(BVMapAdapter.OnEvent onEvent)
        {
            // Once a handle exists, later calls return it and their callback argument is ignored.
            if (IntPtr.Zero != _handle)
            {
                return _handle;
            }

            // The callback is kept in a static field, so the delegate stays reachable for as long
            // as the process runs.
            _onRouteEvent = onEvent;
            if (_onRouteEvent == null)
            {
                _onRouteEvent = new BVMapAdapter.OnEvent(OnEvent);
            }
            int iMapType = GlobalParam.GetInstance().config.EleMapType;
            // baseParam stays null for map types not listed below.
            byte[] baseParam = null;
            if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_FLASH == iMapType)
            {
                baseParam = Encoding.UTF8.GetBytes(GlobalParam.GetInstance().config.EleMapFilePath);
            }
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_GOOGLE == iMapType)
            {
                // A 32-byte buffer carries the language setting in its first byte, and the
                // remaining bytes are zero.
                baseParam = new byte[32];
                baseParam[0] = (byte)GlobalParam.GetInstance().config.BVMapLanguageType;
            }
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_BAIDU_OFFLINE == iMapType)
            {
                baseParam = Encoding.UTF8.GetBytes(GlobalParam.GetInstance().config.EleMapBDOfflineUrl);
            }
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_OSM_OFFLINE == iMapType)
            {
                baseParam = Encoding.UTF8.GetBytes(GlobalParam.GetInstance().config.EleMapOSMOfflineUrl);
            }
            // If init leaves the handle at IntPtr.Zero, the next call runs initialisation again.
            BVMapAdapter.ManagedLayer_BVMapInit(iMapType, baseParam, ref _handle, _onRouteEvent);

            return _handle;
        }

        static IntPtr _handle = IntPtr.Zero;
        static IntPtr _RouteHandle = IntPtr.Zero;
        static BVMapAdapter.OnEvent _onRouteEvent = null;
    }
}
