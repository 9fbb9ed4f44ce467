/*
 * Holds the alarm regions, at most one per ID. It finds regions by ID and finds routes by ID
 * across all regions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraRix;

namespace SPMapFacade
{
    public class MapRegionManageAPP
    {

        private List<MapRegionAPP> _regionList = new List<MapRegionAPP>();


        public MapRegionManageAPP()
        {

        }

        public bool GetMapRegion(string regionID, out MapRegionAPP outRegion) {

            // The index overload does the search. On a miss, outRegion is null and false is
            // returned.
            int dex = -1;
            if (GetMapRegion(regionID, out dex))
            {
                outRegion = _regionList[dex];
                return true;
            }
            outRegion = null;
            return false;
        }

        public bool GetMapRegion(string regionID, out int outRegionIndex) {
            for (int i = 0; i < _regionList.Count; i++) {
                // Every stored region needs a non-null ID, because each one's ID is dereferenced.
                // A miss gives index -1.
                if (_regionList[i].ID.Equals(regionID)) {
                    outRegionIndex = i;
                    return true;
                }
            }
            outRegionIndex = -1;
            return false;
        }

        public MapPathAPP GetMapLinePath(string linePathID)
        {
            // Regions are searched in list order, and the first region holding a route with that
            // ID supplies it. linePathID must not be null, because GetPath dereferences it.
            foreach (var rgn in _regionList)
            {
                MapPathAPP path = rgn.MapPathAppManage.GetPath(linePathID);
                if (path != null)
                {
                    return path;
                }
            }
            return null;
        }

        public bool GetMapLinePath(string linePathID, out MapPathAPP linePath)
        {
            linePath = GetMapLinePath(linePathID);
            if (linePath == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 增加警戒区域
        /// </summary>
        /// <param name="region"></param>
        public void AddMapRegion(MapRegionAPP region) {
            int dex;
            // An existing ID is replaced at the same index, so region order is kept; otherwise the
            // region is appended.
            if (GetMapRegion(region.ID, out dex))
            {
                _regionList[dex] = region;
            }
            else
            {
                _regionList.Add(region);
            }
        }

        public void SetMapRegionPathLinkageControl(ListView listViewPathListLinkage, CheckBox checkBoxEnablbeLinkage,
            TextBox pathNameLinkage, TextBox pathWeithLinkage, ComboBox pathTypeLinkage, NumericUpDown maxVel, NumericUpDown minVel,
            DigitTextBox tbxBufferTime) {
            // Only regions present now get the controls. A region added later keeps whatever
            // controls its route manager already has.
            for (int i = 0; i < _regionList.Count; i++) {
                _regionList[i].MapPathAppManage.SetLinkageControl(listViewPathListLinkage, checkBoxEnablbeLinkage,
                    pathNameLinkage, pathWeithLinkage, pathTypeLinkage, maxVel, minVel, tbxBufferTime);
            }
        }
    }
}
