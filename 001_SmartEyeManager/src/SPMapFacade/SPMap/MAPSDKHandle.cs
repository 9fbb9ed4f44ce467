/*
 * Creates the map engine's handle once and returns that same handle to every later caller. The
 * first call chooses the startup data from the configured map type and registers an event
 * callback. Later calls return the cached handle and ignore their argument.
 */
using System;
using System.Text;

namespace SPMapFacade.SPMap
{
    public class MAPSDKHandle
    {
        private static IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// Keeping the callback in a static field keeps the delegate reachable while native code
        /// may still call it.
        /// </summary>
        private static SelraRix.BVMapAdapter.OnEvent _onEvent = null;

        public static IntPtr GetMapHandle()
        {
            return GetMapHandle(null);
        }
        /// <summary>
        /// 获取地图操作句柄
        /// </summary>
        /// <returns></returns>
        public static IntPtr GetMapHandle(SelraRix.BVMapAdapter.OnEvent onEvent)
        {
            if (_handle != IntPtr.Zero) {
                return _handle;
            }

            _onEvent = onEvent;
            if (_onEvent == null) {
                _onEvent = new SelraRix.BVMapAdapter.OnEvent(OnEvent);
            }
            int mapType = SelraRix.GlobalParam.GetInstance().config.EleMapType;
            byte[] mapDataFile = null;
            // Startup data depends on the map type. The flash type passes the map file path, and
            // the two offline types pass their configured URL, each as UTF-8 bytes. The Google
            // type passes a 32-byte buffer whose first byte is the language, and any other type
            // passes null.
            if (SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_FLASH == mapType) {
                mapDataFile = System.Text.Encoding.UTF8.GetBytes(SelraRix.GlobalParam.GetInstance().config.EleMapFilePath);
            }
            else if (SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_GOOGLE == mapType) {
                mapDataFile = new byte[32];
                mapDataFile[0] = (byte)SelraRix.GlobalParam.GetInstance().config.BVMapLanguageType;
            }
            else if (SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_BAIDU_OFFLINE == mapType)
            {
                mapDataFile = System.Text.Encoding.UTF8.GetBytes(SelraRix.GlobalParam.GetInstance().config.EleMapBDOfflineUrl);
            }
            else if (SelraRix.BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_OSM_OFFLINE == mapType)
            {
                mapDataFile = System.Text.Encoding.UTF8.GetBytes(SelraRix.GlobalParam.GetInstance().config.EleMapOSMOfflineUrl);

            }
            // If initialisation leaves the handle at IntPtr.Zero, the next call tries again.
            SelraRix.BVMapAdapter.ManagedLayer_BVMapInit(mapType, mapDataFile, ref _handle, _onEvent);
            return _handle;
        }
        
        private static int OnEvent(IntPtr handle, int handleType, int eventType, IntPtr message)
        {
            return 0;
        }
    }
}
