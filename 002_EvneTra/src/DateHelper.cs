/*
 * Converts between Unix-epoch seconds and DateTime values, and works out a time zone by matching a
 * timestamp embedded in a file name against an epoch-seconds value converted through every system
 * zone. ConvertFileTime parses the name, GetTimeZoneInfo uses its result to pick a zone, and
 * ConvertIntDateTime can then apply that zone or fall back to the machine's local zone. The same
 * namespace also holds TreeSortByString, a comparer that orders tree nodes by kind, alarm flicker,
 * online state, channel number and finally text.
 */
using System;
using System.Collections.Generic;

namespace EvneTra
{
    class DateHelper
    {
        public static DateTime ConvertFileTime(string filefullname)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(filefullname);
            string filename = fi.Name;
            // Fields 3 and 4 must hold the date and the time, e.g. "a_b_c_20200101_120000.dat"
            // splits into a, b, c, 20200101, 120000, dat and yields "20200101120000".
            string[] filenameParam = filename.Split(new char[] { '_', '.' });
            if (filenameParam != null && filenameParam.Length >= 5)
            {
                string srcTime = string.Format("{0}{1}", filenameParam[3], filenameParam[4]);
                DateTime destTime;
                if (DateTime.TryParseExact(srcTime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out destTime))
                {
                    return destTime;
                }
            }

            // DateTime.MinValue is the "no timestamp" sentinel that GetTimeZoneInfo checks for.
            return DateTime.MinValue;
        }

        public static TimeZoneInfo GetTimeZoneInfo(string filefullname, Double utcSec)
        {
            DateTime filetime = ConvertFileTime(filefullname);
            if (filetime == DateTime.MinValue)
            {
                Console.WriteLine("get file time fail {0}", filefullname);
                return null;
            }

            // The Unix epoch plus utcSec gives the UTC instant the file time is compared against.
            DateTime utcTime = new DateTime(1970, 1, 1).AddSeconds(utcSec);

            System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> timeZoneInfoArr = TimeZoneInfo.GetSystemTimeZones();
            foreach (TimeZoneInfo zoneObj in timeZoneInfoArr)
            {
                DateTime sztime = TimeZoneInfo.ConvertTimeFromUtc(utcTime, zoneObj);
                // DateTime equality compares ticks only, so the zone must reproduce the file time
                // to the second; when several zones share an offset, the first one enumerated
                // wins, and null is returned if none matches.
                if (filetime == sztime)
                {
                    return zoneObj;
                }
            }

            return null;
        }

        /// <summary>
        /// Convert seconds type of CTime to C# data
        /// </summary>
        public static DateTime ConvertIntDateTime(Double sec, TimeZoneInfo zoneInfo=null)
        {
            // UTC time, need convert to local time 
            DateTime time = new DateTime(1970, 1, 1).AddSeconds(sec);
            // A supplied zone, usually from GetTimeZoneInfo, takes priority; e.g. sec 86400 gives
            // 1970-01-02 00:00 UTC shifted into that zone.
            if (zoneInfo != null)
            {
                return TimeZoneInfo.ConvertTimeFromUtc(time, zoneInfo);
            }

            // Without a zone, the machine's current local zone is used.
            return TimeZone.CurrentTimeZone.ToLocalTime(time);

        }
        /// <summary>
        /// Convert C# data type to seconds of CTime 
        /// </summary>
        public static Double ConvertDateTimeInt(System.DateTime time)
        {
            double intResult = 0;
            // Shifting the epoch into local time makes the input read as local wall time, so this
            // reverses ConvertIntDateTime when that call had no zone.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            intResult = (time - startTime).TotalSeconds;
            return intResult;
        }
    }


    /// <summary>
    /// Sorts PuFolder nodes first, then RemoteGroup nodes, then compares Flicker for two Pu nodes
    /// and Online for any pair, highest first, before Normal, channel and text rules.
    /// </summary>
    class TreeSortByString : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNodeInType treeNodeInTypeX = x as TreeNodeInType;
            TreeNodeInType treeNodeInTypeY = y as TreeNodeInType;
            if (treeNodeInTypeX == null || treeNodeInTypeY == null)
            {
                // Objects that are not TreeNodeInType compare as equal, so they keep no defined
                // order.
                return 0;
            }

            // channel is lower than Folder
            if (TreeNodeInType.Type.PuFolder == treeNodeInTypeX.type && TreeNodeInType.Type.PuFolder != treeNodeInTypeY.type)
            {
                return -1;
            }
            else if (TreeNodeInType.Type.PuFolder != treeNodeInTypeX.type && TreeNodeInType.Type.PuFolder == treeNodeInTypeY.type)
            {
                return 1;
            }
            // RemoteGroup Folder is lower than others folder
            if (TreeNodeInType.Type.RemoteGroup == treeNodeInTypeX.type && TreeNodeInType.Type.RemoteGroup != treeNodeInTypeY.type)
            {
                return -1;
            }
            else if (TreeNodeInType.Type.RemoteGroup != treeNodeInTypeX.type && TreeNodeInType.Type.RemoteGroup == treeNodeInTypeY.type)
            {
                return 1;
            }

            // PU sort by flicker alarm icon
            if (treeNodeInTypeX.type == TreeNodeInType.Type.Pu && treeNodeInTypeY.type == TreeNodeInType.Type.Pu)
            {
                if (treeNodeInTypeX.Flicker > treeNodeInTypeY.Flicker)
                {
                    return -1;
                }

                if (treeNodeInTypeX.Flicker < treeNodeInTypeY.Flicker)
                {
                    return 1;
                }
            }

            // Online pu must lower
            if (treeNodeInTypeX.Online > treeNodeInTypeY.Online)
            {
                // A larger Online value sorts earlier; this applies to every node type that
                // reaches here.
                return -1;
            }
            else if (treeNodeInTypeX.Online < treeNodeInTypeY.Online)
            {
                return 1;
            }

            if (treeNodeInTypeX.type == TreeNodeInType.Type.Normal && treeNodeInTypeY.type == TreeNodeInType.Type.Normal)
            {
                // Two Normal nodes with equal Online values count as equal and are never ordered
                // by text.
                return 0;
            }

            // Channel sort by ChannelNo
            if (TreeNodeInType.Type.Channel == treeNodeInTypeX.type && TreeNodeInType.Type.Channel == treeNodeInTypeY.type)
            {
                // Channels sort by ascending ChannelNo, and equal numbers count as equal without a
                // text tie-break.
                if (treeNodeInTypeX.ChannelNo < treeNodeInTypeY.ChannelNo)
                {
                    return -1;
                }
                else if (treeNodeInTypeX.ChannelNo > treeNodeInTypeY.ChannelNo)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // All remaining pairs fall back to culture-sensitive comparison of the node text.
            return treeNodeInTypeX.Text.CompareTo(treeNodeInTypeY.Text);

        }
    }
}
