/*
 * Keeps an in-memory list of GARNEMEX_Route_Plan records with insert-or-replace behaviour;
 * matching is decided by each record's Compare method.
 */
using System.Collections.Generic;
using SelraRix;

namespace SPRouteMapFacade
{
    public class RouteMapRegionManageCMD
    {
        List<GARNEMEX_Route_Plan> _mapRegionList = new List<GARNEMEX_Route_Plan>();
        public List<GARNEMEX_Route_Plan> MapRegionList
        {
            get
            {
                return _mapRegionList;
            }
        }

        /// <summary>
        /// A plan that matches an existing entry replaces it through Set. Set removes the old entry
        /// and appends the new one, so an updated plan moves to the end of the list.
        /// </summary>
        public void Add(GARNEMEX_Route_Plan baseRegion)
        {
            int idx = -1;
            if (Get(baseRegion, out idx))
            {
                this.Set(baseRegion);
                return;
            }
            this.MapRegionList.Add(baseRegion);
        }

        /// <summary>
        /// Linear scan that returns the first match's index, or -1 and false when nothing matches.
        /// </summary>
        public bool Get(GARNEMEX_Route_Plan baseRegion, out int regionInfoIndex)
        {
            for (int i = 0; i < MapRegionList.Count; ++i)
            {
                if (this.MapRegionList[i].Compare(baseRegion))
                {
                    regionInfoIndex = i;
                    return true;
                }
            }
            regionInfoIndex = -1;
            return false;
        }

        public void Set(GARNEMEX_Route_Plan regionInfo)
        {
            int posIndex = -1;
            if (this.Get(regionInfo, out posIndex))
            {
                this.MapRegionList.RemoveAt(posIndex);
                this.MapRegionList.Add(regionInfo);
            }
        }

        public void Clear()
        {
            this.MapRegionList.Clear();
        }
    }
}
