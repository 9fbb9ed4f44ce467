/*
 * Models a time-scale cursor and the coloured spans it can fall on, and picks the span that
 * matches the cursor's time.
 */
using System;
using System.Collections.Generic;

namespace TimeScale
{
    public class ColouredTimeSpan
    {
        public ColouredTimeSpan(DateTime start, DateTime end, int iRecordType)
        {
            StartTime = start;
            EndTime = end;
            RecordType = iRecordType;
        }
        public object Tag { get; set; }
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int RecordType { get; set; }
    }

    public class CursorNonius
    {
        int mX;
        public void UpdateX(int x) { mX = x; }
        public int X { get { return mX; } }
        int mIndex;
        public int Index { get { return mIndex; } }

        public DateTime CurrentTime { get; set; }

        public List<ColouredTimeSpan> TSList { get; set; }

        public string Lab { get; set; }

        public string ID { get; set; }
        public CursorNonius(int index)
        {
            mIndex = index;
            CurrentTime = DateTime.Now;
            TSList = new List<ColouredTimeSpan>();
            Lab = string.Empty;
            ID = string.Empty;
        }
        /// <summary>
        /// 获取当前矩形框
        /// </summary>
        /// <returns></returns>
        public ColouredTimeSpan GetCurrentTs(object lockObj)
        {
            // The caller's lock object guards TSList only if all code that changes the list locks
            // the same object.
            lock (lockObj)
            {
                var tempList = new List<ColouredTimeSpan>();
                foreach (var item in TSList)
                {
                    // Both ends are inclusive.
                    if (CurrentTime >= item.StartTime && CurrentTime <= item.EndTime)
                    {
                        tempList.Add(item);
                    }
                }
                // Among the spans that contain the time, one with RecordType 0 wins; otherwise the
                // first in list order is returned.
                foreach (var temp in tempList)
                {
                    if (temp.RecordType == 0)
                    {
                        return temp;
                    }
                }
                if (tempList.Count > 0)
                {
                    return tempList[0];
                }
                // If no span contains the time, the span that starts soonest after it is returned,
                // or null if none starts later; e.g. at 10:00 with spans starting at 9:00, 10:20
                // and 10:05, the 10:05 span is chosen.
                var closestTime = TimeSpan.MaxValue;
                ColouredTimeSpan ts = null;
                foreach (var item in TSList)
                {
                    var dt = item.StartTime - CurrentTime;
                    if (dt.Ticks > 0 && dt < closestTime)
                    {
                        closestTime = dt;
                        ts = item;
                    }
                }
                return ts;
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// GetCurrentTs does not set this property.
        /// </summary>
        public ColouredTimeSpan CurrentTs { get; set; }

        public bool Checked { get; set; }
    }
}
