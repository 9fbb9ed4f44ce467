/*
 * Holds GPGLimit records in a list that can be added to, cleared and searched by path ID.
 */
using System.Collections.Generic;
using SelraRix;

namespace EvneTra
{
    class GPSLimitManage
    {
        /// <summary>
        /// Scans in insertion order and stops at the first record whose PathInfo.szBase.szID equals
        /// pathID, so the earliest of any duplicates wins; with no match it returns false and limit
        /// stays null.
        /// </summary>
        public bool Find(string pathID, out GPGLimit limit)
        {
            var find = false;
            limit = null;
            foreach (var GpsLimit in limitList)
            {
                var base0 = GpsLimit.PathInfo.szBase;
                if (base0.szID.Equals(pathID))
                {
                    limit = GpsLimit;
                    find = true;
                    break;
                }
            }
            return find;
        }
        /// <summary>
        /// Appends without checking whether the path ID is already present.
        /// </summary>
        public void Add(GPGLimit limit)
        {
            limitList.Add(limit);
        }
        public void Clear()
        {
            limitList.Clear();
        }

        private readonly List<GPGLimit> limitList = new List<GPGLimit>();
    }
}
