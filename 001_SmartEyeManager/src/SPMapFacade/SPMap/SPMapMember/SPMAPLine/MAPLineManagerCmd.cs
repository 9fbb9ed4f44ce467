/*
 * Keeps the managed list of map lines, unique by Info.ID, and pairs deletion and clearing with the
 * engine calls. Adding only records a MAPFoldLine that already exists on the map. Deleting and
 * clearing call the engine first and change the list only on success, so after a failure the list
 * still matches the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPMapFacade.SPMap.SPMapMember.SPMAPLine.SPMAPLineInfo;
using SelraRix;
using SPDebugFacade;

namespace SPMapFacade.SPMap.SPMapMember.SPMAPLine
{
    public class MAPLineManagerCmd
    {
        private IntPtr _hMapSDK;
        private IntPtr _hMap;

        //构造
        public MAPLineManagerCmd(IntPtr handleMapSDK, IntPtr handleMap)
        {
            _hMapSDK = handleMapSDK;
            _hMap = handleMap;
            MapLineList = new List<MAPFoldLine>();
        }

        /// <summary>
        /// 向地图中增加一条地图线
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public bool AddMapLine(MAPFoldLine line) {
            if (line == null) {
                return false;
            }
            // Contains goes through MAPFoldLine.Equals, which compares Info.ID, so both checks
            // reject a line whose ID is already listed.
            if (MapLineList.Contains(line)) {
                return false;
            }
            if (GetMapLine(line.Info.ID) == null) {
                MapLineList.Add(line);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取地图线
        /// </summary>
        public List<MAPFoldLine> MapLineList { get; set; }

        /// <summary>
        /// 按照地图线ID查寻地图中的地图线
        /// </summary>
        /// <param name="lineID"></param>
        /// <returns></returns>
        public MAPFoldLine GetMapLine(string lineID) {
            // Returns the first line whose Info.ID equals lineID, or null.
            foreach (MAPFoldLine line in MapLineList)
            {
                if (line.Info.ID.Equals(lineID))
                {
                    return line;
                }
            }
            return null;
        }

        /// <summary>
        /// 删除地图线
        /// </summary>
        /// <param name="lineID"></param>
        /// <returns></returns>
        public bool DeleteMapLine(string lineID)
        {
            MAPFoldLine line = GetMapLine(lineID);
            if (line != null) {
                // Deletion uses the SDK handle given to the constructor. On failure the error is
                // logged and the line stays in the list.
                int resultCode = BVMapAdapter.ManagedLayer_BVMapDeleteLine(_hMapSDK, line.Handle);

                if (BVSDKAdapter.SUCCEEDED(resultCode)) {
                    MapLineList.Remove(line);
                    return true;
                }
                else
                {
                    DebugHelper.Printf("删除地图线失败, 错误码: " + resultCode.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// 清空地图上所有的地图线
        /// </summary>
        /// <returns></returns>
        public bool ClearMapLine()
        {
            // Removes every line on the map named by the stored handles in a single engine call.
            int resultCode = BVMapAdapter.ManagedLayer_BVMapClearAllLines(_hMapSDK, _hMap);
            if (BVSDKAdapter.SUCCEEDED(resultCode))
            {
                MapLineList.Clear();
                return true;
            }
            return false;
        }
    }
}
