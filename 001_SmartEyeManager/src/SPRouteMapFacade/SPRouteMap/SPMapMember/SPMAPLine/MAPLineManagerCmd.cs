/*
 * Keeps the managed list of lines on one map and pairs list changes with native delete and clear
 * calls. Lines are added only after they already exist natively. Null lines and any line whose ID
 * is already registered are refused. Removal and clearing change the list only when the native
 * call reports success, so a failed call leaves the list as it was.
 */
using SelraRix;
using static SelraRix.BVMapAdapter;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine
{
    public class MAPLineManagerCmd
    {
        private IntPtr _hMapSDK;
        private IntPtr _hMap;
        public MAPLineManagerCmd(IntPtr handleMapSDK, IntPtr handleMap)
        {
            this._hMapSDK = handleMapSDK;
            this._hMap = handleMap;
            this.MapLineList = new List<MAPFoldLine>();
        }

        public bool AddMapLine(MAPFoldLine line)
        {
            if (line == null) { return false; }
            if (MapLineList.Contains(line)) { return false; }
            // Contains already matches by ID through MAPFoldLine.Equals; this lookup repeats the
            // check by scanning the list.
            if (this.GetMapLine(line.Info.ID) == null)
            {
                this.MapLineList.Add(line);
                return true;
            }
            return false;
        }

        public List<MAPFoldLine> MapLineList { get; set; }


        /// <summary>
        /// A linear scan that returns the first line with an equal ID, or null when none matches.
        /// </summary>
        public MAPFoldLine GetMapLine(string lineID)
        {
            foreach (MAPFoldLine line in this.MapLineList)
            {
                if (line.Info.ID.Equals(lineID))
                {
                    return line;
                }
            }

            return null;
        }

        public bool DeleteMapLine(string lineID)
        {
            MAPFoldLine line = GetMapLine(lineID);
            if (line != null)
            {
                // An unknown ID returns false without any native call.
                int iRet = BVMapManager.ManagedLayer_BVMapDeleteLine(_hMapSDK, line.Handle);
                if (BVSDKAdapter.SUCCEEDED(iRet))
                {
                    MapLineList.Remove(line);
                    return true;
                }
                else 
                {
                    SPDebugFacade.DebugHelper.Printf("删除地图线失败, 错误码: "+ iRet.ToString());
                }
            }

            return false;
        }

        public bool ClearMapLine()
        {
            int iRet = BVMapManager.ManagedLayer_BVMapClearAllLines(_hMapSDK, _hMap);
            if (BVSDKAdapter.SUCCEEDED(iRet))
            {
                MapLineList.Clear();
                return true;
            }

            return false;
        }

    }
}
