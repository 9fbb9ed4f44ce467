/*
 * Loads a vehicle's GPS track from XML, keeps a playback cursor over the points, and holds the
 * per-recording playback state that points to that track. A path load goes through m_LoadXML,
 * which repairs common damage in the file and may append a closing root tag to the file on disk.
 * Each Load then parses the child nodes into XmlGPSData by reflection, keeps only the requested
 * point types, and passes the list to GpsFilter.GPSFilte to drop invalid and repeated positions.
 * RecordPlayReplaceDialog clamps its tick window to the loaded track, and JumpToCurrentTicks moves
 * the XmlGPS cursor back inside that window. A Load must leave at least one point in the list
 * before ticks or JumpToCurrentTicks are used, because they read First and Last without null
 * checks.
 */
using System;
using System.Collections.Generic;

namespace EvneTra
{
    /// <summary>
    /// Holds the playback state for one recording and owns the XmlGPS track that its tick window
    /// and cursor refer to.
    /// </summary>
    public class RecordPlayReplaceDialog
    {
        /// <summary>
        /// 回放播放信息：
        /// 播放ID
        /// </summary>
        public IntPtr hRecPlayHandle;

        /// <summary>
        /// 地图上的回放点
        /// </summary>
        public IntPtr hPoint;

        /// <summary>
        /// 地图上的回放起始点
        /// </summary>
        public IntPtr hPointStart;

        /// <summary>
        /// 地图上的回放终止点
        /// </summary>
        public IntPtr hPointEnd;

        /// <summary>
        /// 完整的回放时长
        /// </summary>
        public int videoDuration;

        /// <summary>
        /// 回放速率
        /// </summary>
        public int playSpeed;

        /// <summary>
        /// 回放音量
        /// </summary>
        public int playVol;

        /// <summary>
        /// 已经播放的时长
        /// </summary>
        public int delayCount;

        /// <summary>
        /// 静音
        /// </summary>
        public bool bMute;

        public string szPUID = "PU_FFFFFFFF";

        /// <summary>
        /// 视频时长，格式：“小时：分钟：秒”
        /// </summary>
        public string szVideoDurationString = "";

        /// <summary>
        /// 回放同步ID
        /// </summary>
        public int iSyncGroupID = 0;

        /// <summary>
        /// 本地回放
        /// </summary>
        public bool isLocal = false;

        /// <summary>
        /// Created empty; a caller must Load it before ticks or JumpToCurrentTicks are read, since
        /// both dereference its First and Last points.
        /// </summary>
        public XmlGPS m_xmlGps = new XmlGPS();

        /// <summary>
        /// Cached playback window. It stays null until the ticks getter first runs or a value is
        /// assigned through the setter.
        /// </summary>
        private RecordPlayProcessBar.Ticks m_ticks;

        /// <summary>
        /// The getter builds the window lazily from the first and last GPS times. The setter clamps
        /// both ends into that same span, so the stored window never reaches outside the loaded
        /// track.
        /// </summary>
        public RecordPlayProcessBar.Ticks ticks
        {
            get
            {
                if (m_ticks == null)
                {
                    m_ticks = new RecordPlayProcessBar.Ticks(
                        m_xmlGps.First.time.Ticks,
                        m_xmlGps.Last.time.Ticks,
                        -1);
                }

                return m_ticks;
            }

            set
            {
                // Clamping example: with a track from tick 1000 to tick 5000, an incoming begin of
                // 200 becomes 1000 and a begin of 9000 becomes 5000. A value already inside the
                // span is kept.
                long startTicks = value.beginTicks;

                if (value.beginTicks > m_xmlGps.Last.time.Ticks)
                {
                    startTicks = m_xmlGps.Last.time.Ticks;
                }
                else if (value.beginTicks < m_xmlGps.First.time.Ticks)
                {
                    startTicks = m_xmlGps.First.time.Ticks;
                }

                // The end is clamped on its own against the same bounds. The code does not check
                // that begin stays at or below end.
                long endTicks = value.endTicks;

                if (value.endTicks > m_xmlGps.Last.time.Ticks)
                {
                    endTicks = m_xmlGps.Last.time.Ticks;
                }
                else if (value.endTicks < m_xmlGps.First.time.Ticks)
                {
                    endTicks = m_xmlGps.First.time.Ticks;
                }

                m_ticks = new RecordPlayProcessBar.Ticks(startTicks, endTicks, -1);
            }
        }

        public int mLastMapPointIndex = 0;

        /// <summary>
        /// 是否离线GPS回放
        /// </summary>
        public bool m_isOnlyPlayGpsFile = false;

        /// <summary>
        /// 是否正在回放
        /// </summary>
        public bool m_isOnlyPlayGpsFilePlaying = false;

        public System.Windows.Forms.Timer m_gpsTimer;

        /// <summary>
        /// 车辆运动轨迹的颜色
        /// </summary>
        public int lineColor;

        public IntPtr mapLine = IntPtr.Zero;

        /// <summary>
        /// 是否有多轨迹追踪
        /// </summary>
        public bool bLine;

        public PlaybackJump mJump;

        public bool bShowMeCenter;

        /// <summary>
        /// 颜色
        /// </summary>
        private static int s_color = 1;

        /// <summary>
        /// 回退
        /// </summary>
        public enum PlaybackJump
        {
            /// <summary>
            /// 不是回退
            /// </summary>
            NO_JUMP = 0,

            /// <summary>
            /// 回退
            /// </summary>
            JUMP_BACK = 1,

            /// <summary>
            /// 前进
            /// </summary>
            JUMP_FORWARD = 2,
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RecordPlayReplaceDialog()
        {
            this.hRecPlayHandle = IntPtr.Zero;
            this.hPoint = IntPtr.Zero;
            this.videoDuration = 0;
            this.playSpeed = 4;//1倍速回放，1-8倍可调
            this.playVol = 0;
            this.delayCount = 0;
            this.bMute = true;
            this.szPUID = "PU_FFFFFFFF";
            this.szVideoDurationString = "";
            this.iSyncGroupID = 0;
            // The static counter is shared by every instance, so colours cycle from 1 to 16. When
            // the 16th instance takes 16, the counter reaches 17 and is reset, so the 17th
            // instance gets 1 again.
            this.lineColor = s_color++;
            if (s_color > 16)
            {
                s_color = 1;
            }
            isLocal = false;
        }
        /// <summary>
        /// Re-positions the track cursor when it has left the playback window, and leaves it alone
        /// otherwise.
        /// </summary>
        public void JumpToCurrentTicks()
        {
            // The bounds are exclusive. A cursor point whose time equals the begin or end tick
            // still counts as outside and triggers a jump, as does a cursor past the end, where
            // Current is null.
            if (m_xmlGps.Current == null
                || m_xmlGps.Current.time.Ticks <= ticks.beginTicks
                || m_xmlGps.Current.time.Ticks >= ticks.endTicks)
            {
                // JumpTimeTick moves to the later point of the first pair that brackets the tick.
                // For a begin tick equal to the first point's time, the cursor therefore lands on
                // index 1, not 0.
                m_xmlGps.JumpTimeTick(ticks.beginTicks);
            }
        }
    };
    /// <summary>
    /// One parsed track point. Coordinates are integers scaled by 10^7, as ToString shows when it
    /// divides them back.
    /// </summary>
    public class XmlGPSData
    {
        public XmlGPSData()
        {
            // A node with no time attribute keeps DateTime.MinValue, because Load only sets time
            // when the attribute is present and parses.
            this.time = DateTime.MinValue;
        }


        public int lng{get;set;}


        public int lat {get;set;}


        public int height {get;set;}


        public int angle{get;set;}


        public int speed{get;set;}


        public int starCount{get;set;}


        public int antennaState {get;set;}


        public int orientationState {get;set;}

        public DateTime time {get;set;}

        public string GetStrTime()
        {
            return this.time.ToString();
        }

        public override string ToString()
        {
            // Example: lat 399000000 and lng 1164000000 print as (39.9, 116.4), in
            // latitude-then-longitude order.
            return string.Format("{0}, ({1}, {2})", time, lat*1.0/Math.Pow(10,7), lng*1.0/Math.Pow(10,7));
        }

        /// <summary>
        /// Compares position, height, speed, angle and the two state fields, but not time. Two
        /// fixes at the same place with the same readings count as equal even when they are hours
        /// apart, and GPSFilte relies on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            XmlGPSData data = obj as XmlGPSData;
            return data != null &&
                height == data.height
                && speed == data.speed
                && lng == data.lng
                && lat == data.lat
                && angle == data.angle
                && starCount == data.starCount
                && orientationState == data.orientationState
                && antennaState == data.antennaState;
        }

        /// <summary>
        /// Any point with a positive starCount counts as GPS; zero or negative counts as LBS. Load
        /// uses this to decide which points to keep for the requested types.
        /// </summary>
        public SelraRix.Configuration.RECORD_PLAY_POINT_TYPE GPSLocationType()
        {
            if (starCount > 0)
            {
                return SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.GPS;
            }
            return SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.LBS;
        }

        /// <summary>
        /// The bounds are exclusive. At the 10^7 scale they equal ±90 degrees of latitude and ±180
        /// of longitude, so exactly 900000000 is rejected.
        /// </summary>
        public bool bVaild()
        {
            return lat < 900000000 &&
                    lat > -900000000 &&
                    lng < 1800000000 &&
                    lng > -1800000000;
        }
    }

    /// <summary>
    /// Keeps the loaded point list and a single cursor, m_current_index, that Current, Next, Front
    /// and Jump all move. When m_gpsDateListSelected is non-null, the cursor indexes that list
    /// instead of the full one.
    /// </summary>
    public class XmlGPS
    {
        private string m_puId = string.Empty;

        public string PuID { get { return m_puId; } }
        public string m_puName = string.Empty;

        public string PuName{get {return m_puName;}}

        private string m_path = string.Empty;

        public string Path { get { return m_path; } }

        /// <summary>
        /// Load and its overloads replace this list, so a reference taken from GpsDataList before a
        /// reload may point to the old list.
        /// </summary>
        private List<XmlGPSData> m_gpsDataList = new List<XmlGPSData>();

        public List<XmlGPSData> GpsDataList
        {
            get
            {
                return this.m_gpsDataList;
            }
        }

        /// <summary>
        /// Orders points by time only. Jump(DateTime) uses it for BinarySearch, which assumes
        /// GpsDataList is already sorted by time.
        /// </summary>
        private class XmlGpsDataComparer : IComparer<XmlGPSData>
        {
            public int Compare(XmlGPSData l, XmlGPSData r)
            {
                return l.time.CompareTo(r.time);
            }
        }

        /// <summary> 
        /// 按时间片段获取GPS数据列表
        /// </summary>
        public List<XmlGPSData> GetGpsDataListByTimeSlice(
            long startTicks,
            long endTicks)
        {
            // Returns the cached selection only when one exists and both ticks match the cached
            // pair.
            if (m_gpsDateListSelected != null &&
                startTicks == m_StartTicks && endTicks == m_EndTicks)
            {
                return this.m_gpsDateListSelected;
            }

            // Both ends are mapped to the point at or before each tick, so a slice inside a single
            // gap between two points gives the same index twice.
            int iBegin = this.getTimeTickIndex(startTicks);
            int iEnd = this.getTimeTickIndex(endTicks);

            // Widens a zero-length slice. If both ends sit on the last point, the begin moves to
            // 0; otherwise the end moves to the last point.
            if (iBegin == iEnd)
            {
                if (iBegin == m_gpsDataList.Count - 1)
                {
                    iBegin = 0;
                }
                else
                {
                    iEnd = m_gpsDataList.Count - 1;
                }
            }

            // Only a slice that covers the whole file, from exactly First's tick to exactly Last's
            // tick, gets a list back. Any other slice returns null and leaves the selection and
            // cursor unchanged. This line needs a non-empty list, since First would be null.
            if(startTicks == this.First.time.Ticks)
            {
                if (endTicks == Last.time.Ticks)
                {
                    m_gpsDateListSelected = null;
                    if (iBegin != m_current_index)
                    {
                        // Rebases the cursor by the difference between the old and new interval
                        // starts, then floors it at 0. Example: cursor 12, previous interval begin
                        // 5, new begin 0 gives 12 + 5 - 0 = 17.
                        m_current_index = m_current_index + iIntervalBegin - iBegin;
                        m_current_index = m_current_index < 0 ? 0 : m_current_index;
                        iIntervalBegin = iBegin;
                        iIntervalEnd = iEnd;
                    }
                    return this.m_gpsDataList;
                }
            }

            return null;
        }

        // 获取播放列表
        private List<XmlGPSData> m_gpsDateListSelected;
        private long m_StartTicks;
        private long m_EndTicks;
        private int iIntervalBegin;
        private int iIntervalEnd;

        /// <summary>
        /// The shared playback position. It may run one or more past the end after Next, which is
        /// how IsToEnd and a null Current signal the end.
        /// </summary>
        private int m_current_index = 0;

        public int CurrentIndex
        {
            get
            {
                return m_current_index;
            }
        }

        /// <summary>
        /// True once the cursor reaches the full list's count, or the active selection's count when
        /// a selection exists.
        /// </summary>
        public bool IsToEnd
        {
            get
            {
                return m_current_index >= GpsDataList.Count ||
                    (this.m_gpsDateListSelected != null
                    && m_current_index >= this.m_gpsDateListSelected.Count);
            }
        }

        /// <summary>
        /// Reads from the selection when one exists, otherwise from the full list. It returns null
        /// for any index outside the active list instead of throwing.
        /// </summary>
        public XmlGPSData Current
        {
            get
            {
                if (m_gpsDateListSelected == null && m_current_index < GpsDataList.Count && m_current_index >= 0)
                {
                    return GpsDataList[m_current_index];
                }
                if (m_gpsDateListSelected != null && m_current_index < m_gpsDateListSelected.Count && m_current_index >= 0)
                {
                    return m_gpsDateListSelected[m_current_index];
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the point under the cursor, then advances, so successive reads walk the list in
        /// order. At the end it still increments and returns null.
        /// </summary>
        public XmlGPSData Next
        {
            get
            {
                XmlGPSData xmlGpsData = Current;

                m_current_index++;

                return xmlGpsData;
            }
        }

        /// <summary>
        /// Steps the cursor back one place and stops at 0.
        /// </summary>
        public void Front()
        {
            if (m_current_index > 0)
            {
                m_current_index--;
            }
        }

        /// <summary>
        /// Returns null only when there is no non-empty selection and the full list is empty.
        /// </summary>
        public XmlGPSData PlayFirst
        {
            get
            {
                if(this.m_gpsDateListSelected != null && m_gpsDateListSelected.Count > 0)
                {
                    return m_gpsDateListSelected[0];
                }
                return First;
            }
        }

        /// <summary>
        /// 返回已播放的当前点，即[m_current_index-1]的值，索引为0时返回首个点
        /// </summary>
        public XmlGPSData PlayCurrent
        {
            get
            {
                if (m_gpsDateListSelected != null && m_gpsDateListSelected.Count > 0 && m_current_index < m_gpsDateListSelected.Count)
                {
                    if(m_current_index>0)
                    {
                        return m_gpsDateListSelected[m_current_index - 1];
                    }
                    else
                    {
                        return m_gpsDateListSelected[0];
                    }
                }

                // Without a selection, this returns the point just before the cursor, the last one
                // handed out by Next.
                if (m_current_index > 0 && m_current_index < GpsDataList.Count)
                {
                    return GpsDataList[m_current_index - 1];
                }
                // Reached for cursor 0 and for any cursor at or past the list's end, so after
                // playback finishes this returns the first point. It throws if the list is empty.
                return GpsDataList[0];
            }
        }

        public XmlGPSData First
        {
            get
            {
                if (GpsDataList.Count > 0)
                {
                    return GpsDataList[0];
                }
                return null;
            }
        }

        public XmlGPSData Last
        {
            get
            {
                if (GpsDataList.Count > 0)
                {
                    return GpsDataList[GpsDataList.Count-1];
                }
                return null;
            }
        }

        /// <summary>
        /// Span from the first to the last point in 100-nanosecond ticks. Example: points ten
        /// minutes apart give 6,000,000,000. It is zero when there are fewer than two points.
        /// </summary>
        public long FileDuration
        {
            get
            {
                if(this.GpsDataList.Count > 1)
                {
                    return GpsDataList[GpsDataList.Count - 1].time.Ticks - GpsDataList[0].time.Ticks;
                }
                return 0;
            }
        }

        /// <summary>
        /// Moves the cursor only when the index is valid for the active list. Otherwise it returns
        /// null and leaves the cursor where it was.
        /// </summary>
        public XmlGPSData Jump(int index)
        {
            List<XmlGPSData> list = m_gpsDateListSelected != null ? this.m_gpsDateListSelected : GpsDataList;
            if (index < list.Count && index >= 0)
            {
                m_current_index = index;
                return list[m_current_index];
            }
            return null;
        }

        public XmlGPSData Jump(DateTime dateTime)
        {

            XmlGPSData xmlGpsData = new XmlGPSData();
            xmlGpsData.time = dateTime;

            // BinarySearch returns a negative value when no point has exactly this time, and Jump
            // then returns null. Only an exact time match moves the cursor, and only when the list
            // is sorted by time.
            int index = GpsDataList.BinarySearch(xmlGpsData, new XmlGpsDataComparer());

            return Jump(index);

        }

        public XmlGPSData JumpTimeTick(long timeTick)
        {
            List<XmlGPSData> list = m_gpsDateListSelected != null ? this.m_gpsDateListSelected : GpsDataList;
            // Scans adjacent pairs and jumps to the later point of the first pair with earlier <=
            // tick <= later. Example with times 10, 20 and 30: tick 15 gives index 1, and tick 20
            // also gives index 1. A tick before the first point or after the last returns null and
            // moves nothing.
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i - 1].time.Ticks <= timeTick
                    && list[i].time.Ticks >= timeTick)
                {
                    return Jump(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the index of the point at or before the tick. A tick that exactly equals an
        /// inner point's time returns that point's index. An empty list returns -1.
        /// </summary>
        public int getTimeTickIndex(long timeTick)
        {
            if (GpsDataList.Count > 0)
            {
                if (timeTick <= GpsDataList[0].time.Ticks)
                {
                    return 0;
                }
            }

            // The point at i-1 is chosen when the tick falls in [time(i-1), time(i)). A tick at or
            // beyond the last point's time falls through to Count - 1.
            for (int i = 1; i < GpsDataList.Count; i++)
            {
                if (GpsDataList[i - 1].time.Ticks <= timeTick
                    && GpsDataList[i].time.Ticks > timeTick)
                {
                    return (i - 1);
                }
            }
            return GpsDataList.Count - 1;
        }

        /// <summary>
        /// Linear search for an exact time match. It returns -1 when no point matches, and only the
        /// first of several points with the same time is found.
        /// </summary>
        public int getIndexByTime(DateTime time)
        {
            if (this.GpsDataList == null)
            {
                return -1;
            }
            for (int i = 0; i < this.GpsDataList.Count; i++)
            {
                if (this.GpsDataList[i].time == time)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 on success, -65535 when the file cannot be read as XML, -65527 when no points
        /// survive, and -65536 on an exception. A -65535 return exits before the old list is
        /// cleared, so earlier data stays. The other failures leave the list already cleared.
        /// </summary>
        public int Load(
            string path,
            List<SelraRix.Configuration.RECORD_PLAY_POINT_TYPE> listPointType)
        {

            bool isGpsType = false;
            bool isLbsType = false;
            // An empty or unrelated type list keeps no points at all, and Load then returns
            // -65527.
            foreach (SelraRix.Configuration.RECORD_PLAY_POINT_TYPE type in listPointType)
            {
                if (type == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.GPS)
                {
                    isGpsType = true;
                }
                else if (type == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.LBS)
                {
                    isLbsType = true;
                }
            }

            try
            {
                // m_LoadXML may append a closing root tag to the file on disk before parsing it.
                System.Xml.XmlDocument document = m_LoadXML(path);
                if (document == null)
                {
                    return -65535;
                }
                System.Xml.XmlElement xmlElement = document.DocumentElement;

                m_puId = xmlElement.GetAttribute("id");
                m_puName = xmlElement.GetAttribute("name");

                // The cursor and path are reset along with the list, so no index from an earlier
                // track survives a reload.
                m_gpsDataList.Clear();
                m_current_index = 0;
                m_path = string.Empty;
                foreach (System.Xml.XmlNode node in xmlElement.ChildNodes)
                {
                    XmlGPSData gpsData = new XmlGPSData();

                    bool isLoadSuccess = true;
                    // Any attribute that fails to parse drops the whole node, because the break
                    // also skips the add below.
                    foreach (System.Xml.XmlAttribute attribute in node.Attributes)
                    {

                        string name = attribute.Name;
                        string value = attribute.Value;

                        if (name.Equals("time"))
                        {
                            DateTime time = DateTime.Now;
                            // Appending " GMT" makes DateTime.TryParse read the text as UTC and
                            // return it converted to local time.
                            if (!DateTime.TryParse(string.Format("{0} GMT", value), out time))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            gpsData.time = time;
                        }
                        else
                        {
                            int v = 0;
                            // Every attribute other than time must be an integer, even one that
                            // matches no property.
                            if (!int.TryParse(value, out v))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            // Attribute names are matched case-sensitively against XmlGPSData
                            // property names. Unknown attributes are parsed and then ignored.
                            foreach (System.Reflection.PropertyInfo info in gpsData.GetType().GetProperties())
                            {
                                if (info.Name.Equals(name))
                                {
                                    info.SetValue(gpsData, v, null);
                                    break;
                                }
                            }
                        }
                    }
                    // A point is kept when it passed parsing and its GPSLocationType is among the
                    // requested types.
                    if (isLoadSuccess)
                    {
                        // 判断是否需要此数据点
                        if ((isGpsType
                            && gpsData.GPSLocationType() == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.GPS)
                            || (isLbsType
                            && gpsData.GPSLocationType() == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.LBS))
                        {
                            m_gpsDataList.Add(gpsData);
                        }
                    }
                }
                GC.Collect();

                // The path is recorded only after the nodes were read. It stays empty if the load
                // fails earlier.
                m_path = path;

                // The filter runs only with two or more points, so a single point is kept even if
                // it would fail bVaild.
                if (m_gpsDataList.Count >= 2)
                {
                    m_gpsDataList = GpsFilter.GPSFilte(m_gpsDataList);
                }

                if (m_gpsDataList.Count == 0)
                {
                    return -65527;
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return -65536;
            }
        }

        /// <summary>
        /// Same parsing and type filtering as the path overload, but from a document already in
        /// memory. Path stays empty after this load.
        /// </summary>
        public int Load(
            System.Xml.XmlDocument gpsXml,
            List<SelraRix.Configuration.RECORD_PLAY_POINT_TYPE> listPointType)
        {

            bool isGpsType = false;
            bool isLbsType = false;
            foreach (SelraRix.Configuration.RECORD_PLAY_POINT_TYPE type in listPointType)
            {
                if (type == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.GPS)
                {
                    isGpsType = true;
                }
                else if (type == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.LBS)
                {
                    isLbsType = true;
                }
            }

            try
            {
                System.Xml.XmlDocument document = gpsXml;
                if (document == null)
                {
                    return -65535;
                }
                System.Xml.XmlElement xmlElement = document.DocumentElement;

                m_puId = xmlElement.GetAttribute("id");
                m_puName = xmlElement.GetAttribute("name");

                m_gpsDataList.Clear();
                m_current_index = 0;
                m_path = string.Empty;
                foreach (System.Xml.XmlNode node in xmlElement.ChildNodes)
                {
                    XmlGPSData gpsData = new XmlGPSData();

                    bool isLoadSuccess = true;
                    foreach (System.Xml.XmlAttribute attribute in node.Attributes)
                    {

                        string name = attribute.Name;
                        string value = attribute.Value;

                        if (name.Equals("time"))
                        {
                            DateTime time = DateTime.Now;
                            if (!DateTime.TryParse(string.Format("{0} GMT", value), out time))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            gpsData.time = time;
                        }
                        else
                        {
                            int v = 0;
                            if (!int.TryParse(value, out v))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            foreach (System.Reflection.PropertyInfo info in gpsData.GetType().GetProperties())
                            {
                                if (info.Name.Equals(name))
                                {
                                    info.SetValue(gpsData, v, null);
                                    break;
                                }
                            }
                        }
                    }
                    if (isLoadSuccess)
                    {
                        // 判断是否需要此数据点
                        if ((isGpsType
                            && gpsData.GPSLocationType() == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.GPS)
                            || (isLbsType
                            && gpsData.GPSLocationType() == SelraRix.Configuration.RECORD_PLAY_POINT_TYPE.LBS))
                        {
                            m_gpsDataList.Add(gpsData);
                        }
                    }
                }
                GC.Collect();

                if (m_gpsDataList.Count >= 2)
                {
                    m_gpsDataList = GpsFilter.GPSFilte(m_gpsDataList);
                }

                if (m_gpsDataList.Count == 0)
                {
                    return -65527;
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return -65536;
            }
        }

        /// <summary>
        /// Keeps every parsed point regardless of type and reads times as given, without the GMT
        /// suffix.
        /// </summary>
        public int Load(System.Xml.XmlDocument gpsXml)
        {
            try
            {
                System.Xml.XmlDocument document = gpsXml;
                if (document == null)
                {
                    return -65535;
                }
                System.Xml.XmlElement xmlElement = document.DocumentElement;

                m_puId = xmlElement.GetAttribute("id");
                m_puName = xmlElement.GetAttribute("name");

                m_gpsDataList.Clear();
                m_current_index = 0;
                m_path = string.Empty;
                foreach (System.Xml.XmlNode node in xmlElement.ChildNodes)
                {
                    XmlGPSData gpsData = new XmlGPSData();

                    bool isLoadSuccess = true;
                    foreach (System.Xml.XmlAttribute attribute in node.Attributes)
                    {

                        string name = attribute.Name;
                        string value = attribute.Value;

                        if (name.Equals("time"))
                        {
                            DateTime time = DateTime.Now;
                            if (!DateTime.TryParse(value, out time))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            gpsData.time = time;
                        }
                        else
                        {
                            int v = 0;
                            if (!int.TryParse(value, out v))
                            {
                                isLoadSuccess = false;
                                break;
                            }
                            foreach (System.Reflection.PropertyInfo info in gpsData.GetType().GetProperties())
                            {
                                if (info.Name.Equals(name))
                                {
                                    info.SetValue(gpsData, v, null);
                                    break;
                                }
                            }
                        }
                    }
                    if (isLoadSuccess)
                    {
                        // No type filtering here; each node that parsed is kept.
                        m_gpsDataList.Add(gpsData);
                    }
                }
                // The filter always runs in this overload, even on an empty list.
                m_gpsDataList = GpsFilter.GPSFilte(m_gpsDataList);

                // This overload needs at least two points after filtering; the other two accept
                // one.
                if (m_gpsDataList.Count < 2)
                {
                    return -65527;
                }
                GC.Collect();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                GC.Collect();
                return -65536;
            }
        }

        /// <summary>
        /// Rebuilds the file's text line by line and joins lines with no separator. It stops at the
        /// first line holding the closing root tag and cuts off anything after that tag on the same
        /// line. The checks below look only at lines that begin with the tag at column zero.
        /// </summary>
        private static string ReadXmlFileAutoFix(System.IO.StreamReader streamReader)
        {
            string strXmlTranslated = "";
            int line = 0;
            string readLine;
            string exception = "";
            string exceptionAll = "";
            while (!streamReader.EndOfStream)
            {
                readLine = streamReader.ReadLine();
                line++;
                // A truncated XML declaration is replaced with a complete one, and the damaged
                // line is dropped.
                if (readLine.StartsWith("<?xml") && !readLine.EndsWith("?>"))
                {
                    exception = string.Format("XML line {0} error: {1}, auto fixed", line, readLine);
                    Console.WriteLine(exception);
                    strXmlTranslated += "<?xml version=\"1.0\" encoding=\"utf - 8\" standalone=\"no\" ?>";
                    continue;
                }
                // A truncated root opening tag cannot be repaired. The text is emptied, which
                // makes m_LoadXML return null.
                if (readLine.StartsWith("<Pu") && !readLine.EndsWith(">"))
                {
                    exception = string.Format("Pu line {0} error: {1}, con't fixed", line, readLine);
                    Console.WriteLine(exception);

                    strXmlTranslated = "";
                    exceptionAll += exception;
                    break;
                }
                // A truncated GPSData line is skipped, so one damaged point does not stop the
                // load.
                if (readLine.StartsWith("<GPSData") && !readLine.EndsWith(">"))
                {
                    exception = string.Format("XML line {0} error: {1}, be ignored", line, readLine);
                    Console.WriteLine(exception);
                    continue;
                }

                int xmlEndIndex = readLine.IndexOf(puEndElement);
                if (xmlEndIndex >= 0)
                {
                    readLine = readLine.Substring(0, readLine.IndexOf("</Pu>") + puEndElement.Length);
                    strXmlTranslated += readLine;
                    break;
                }

                strXmlTranslated += readLine;
            }
            return strXmlTranslated;
        }
        /// <summary>
        /// Returns a parsed document or null. It writes to the file at path when the root element
        /// has no closing tag.
        /// </summary>
        protected static System.Xml.XmlDocument m_LoadXML(string path)
        {
            string strXmlTranslated = "";
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            try
            {
                System.IO.StreamReader streamReader = new System.IO.StreamReader(path);

                strXmlTranslated = ReadXmlFileAutoFix(streamReader);
                streamReader.Close();
                // Empty text means the file was empty or had a truncated root tag.
                if (strXmlTranslated.Length == 0)
                {
                    return null;
                }

                String strEndXmlTag = "</Pu>";
                // The missing closing tag is appended both to the file itself and to the text in
                // memory, so later reads of the file find it closed.
                if (-1 == strXmlTranslated.LastIndexOf(strEndXmlTag)
                    && strXmlTranslated.IndexOf("<Pu") >= 0)
                {
                    System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, true);
                    streamWriter.Write(Environment.NewLine + strEndXmlTag);
                    streamWriter.Flush();
                    streamWriter.Close();
                    strXmlTranslated += strEndXmlTag;
                }

                //过滤乱码 除去<pu>字符串前的乱码。
                if (strXmlTranslated.Contains("<Pu id") && strXmlTranslated.Contains("<Pu name"))
                {
                    // When both root-tag forms appear, the first text matching a root tag that
                    // begins with name is removed before parsing.
                    string strreg = "<Pu name=\"[\\s\\S]*.\">";
                    strreg = filterSrcXml(strXmlTranslated, strreg);
                    if (strreg == null)
                    {
                        return null;
                    }
                    strXmlTranslated = strXmlTranslated.Replace(strreg, "");
                }
                // Any parse failure here moves on to the second repair below instead of returning.
                xmlDoc.LoadXml(strXmlTranslated);
                return xmlDoc;
            }

            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // Text that held both root forms gets no second attempt.
            if (strXmlTranslated.Contains("<Pu id") && strXmlTranslated.Contains("<Pu name"))
            { return null; }
            //过滤乱码 除去</pu>字符串后的乱码 防止服务器返回来的XML中包含乱码。如果存在name
            string strPrexmlreg = "<Pu id=\"[\\s\\S]*.\" name=\"[\\s\\S]*.\">";
            // Second repair, which blanks the name attribute's value. Example: for a match of <Pu
            // id="A" name="B">, the inner match is <Pu id="A" name=, which leaves "B">, and every
            // occurrence of that is replaced with "">.
            strPrexmlreg = filterSrcXml(strXmlTranslated, strPrexmlreg);
            if (strPrexmlreg == null) //如果不存在name
            {
                return null;
            }
            string strreg1 = "<Pu id=\"[\\s\\S]*. name=";
            strreg1 = filterSrcXml(strPrexmlreg, strreg1);
            strPrexmlreg = strPrexmlreg.Replace(strreg1, "");
            strXmlTranslated = strXmlTranslated.Replace(strPrexmlreg, "\"\">");

            try
            {
                xmlDoc.LoadXml(strXmlTranslated);
                return xmlDoc;
            }

            catch (Exception eror)
            {
                Console.WriteLine(eror.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the text of the first case-insensitive match of the pattern, or null when
        /// nothing matches.
        /// </summary>
        private static string filterSrcXml(string xmldes, string strreg)
        {
            string strreg1 = strreg;

            System.Text.RegularExpressions.Regex _regPrexmlreg = new System.Text.RegularExpressions.Regex(strreg1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match _matchPreImagUrlreg = _regPrexmlreg.Match(xmldes);
            string _retmatchPreImagUrl = null;
            if (_matchPreImagUrlreg.Success)
            {
                _retmatchPreImagUrl = _matchPreImagUrlreg.ToString();
                return _retmatchPreImagUrl;
            }
            return _retmatchPreImagUrl;
        }
        //合并多段回播放GPS
        public static bool MergeMutiGPSFile(string[] szSrcMutiGpsFile, ref System.Xml.XmlDocument refMergedGpsFile)
        {
            //源对象
            System.Xml.XmlDocument xmlSrcDoc = null;

            // Merges several .gps files into the document of the earliest file and returns it
            // through the ref parameter. It returns false when no file qualifies.
            string strFile = "";
            string[] splitStr;

            long llLoginTime;

            List<long> lstLoginTime = new List<long>();

            Dictionary<long, System.Xml.XmlDocument> dictFileInfo = new Dictionary<long, System.Xml.XmlDocument>();

            System.Xml.XmlElement ele;

            foreach (string strTemp in szSrcMutiGpsFile)
            {
                // Only paths ending in .gps are used; other paths are skipped.
                if (!strTemp.EndsWith(".gps"))
                {
                    continue;
                }
                // Loading goes through m_LoadXML, so merging can also append closing tags to the
                // source files.
                xmlSrcDoc = m_LoadXML(strTemp);
                if (null == xmlSrcDoc)
                {
                    continue;
                }

                ele = xmlSrcDoc.DocumentElement;
                if (null == ele)
                {
                    continue;
                }

                // Each occurrence of the root id plus an underscore and each ".gps" are removed
                // from the file name, and the rest is split on underscores.
                strFile = ele.GetAttribute("id") + "_";
                strFile = System.IO.Path.GetFileName(strTemp).Replace(strFile, "").Replace(".gps", "");

                // The second and third fields are joined as text to form the sort key. Example: id
                // A and file A_0_123_456.gps give 0_123_456, and the key becomes 123456. Names
                // with fewer than three fields, or fields that are not numeric, are skipped.
                splitStr = strFile.Split('_');
                if (splitStr.Length < 3 || !long.TryParse(splitStr[1] + splitStr[2], out llLoginTime))
                {
                    continue;
                }

                // Two files with the same key make Dictionary.Add throw, which ends the merge with
                // an exception.
                dictFileInfo.Add(llLoginTime, xmlSrcDoc);
                lstLoginTime.Add(llLoginTime);
            }

            // Files are merged in ascending key order. The GPSData nodes are not re-sorted by
            // time, so the merged order follows this key.
            lstLoginTime.Sort();

            if (lstLoginTime.Count > 0 && dictFileInfo.ContainsKey(lstLoginTime[0]))
            {
                System.Xml.XmlDocument mergeXml = dictFileInfo[lstLoginTime[0]];
                System.Xml.XmlNode mergeRootNode = null;

                if (mergeXml.SelectNodes("/Pu").Count > 0)
                {
                    mergeRootNode = mergeXml.SelectNodes("/Pu")[0];
                }
                // GPSData nodes from each later file are deep-imported and appended under the
                // first file's root.
                for (int i = 1; i < lstLoginTime.Count; i++)
                {
                    System.Xml.XmlNodeList tempNodeList = dictFileInfo[lstLoginTime[i]].SelectNodes("/Pu/GPSData");

                    foreach (System.Xml.XmlNode tempNode in tempNodeList)
                    {
                        System.Xml.XmlNode xmlNewNode = mergeXml.ImportNode(tempNode, true);
                        mergeRootNode.AppendChild(xmlNewNode);
                    }

                }

                // The caller gets the first file's document, now holding every merged point.
                refMergedGpsFile = dictFileInfo[lstLoginTime[0]];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used by ReadXmlFileAutoFix to find and cut at the closing root tag.
        /// </summary>
        private static string puEndElement = "</Pu>";


    }

    /// <summary>
    /// Cleans a parsed track. GPSFilte drops points that are out of range or lie on a zero
    /// coordinate, and collapses runs of equal consecutive points.
    /// </summary>
    public class GpsFilter
    {
        /// <summary>
        /// Compares a point with its neighbours and computes great-circle distances.
        /// </summary>
        private class Helper
        {
            /// <summary>
            /// Radius in kilometres, which sets the unit of GetDistance.
            /// </summary>
            private const double EARTH_RADIUS = 6378.137;
            private const double MAX_SPEED_METER_PER_SECOND = 1200.0;
            /// <summary>
            /// Equals 10,000,000 raw units. At the 10^7 coordinate scale this is one degree.
            /// </summary>
            private const double m_limitvalue = 100000000*0.1;
            public double dFrontSlopeLat = 0;
            public double dFrontSlopeLng = 0;
            public double dBehindSlopeLat = 0;
            public double dBehindSlopeLng = 0;
            public bool _issamebehind = false;
            public bool _issamefront = false;
            public bool _issameall = false;
            public bool _ischangeSuddenlyfront = false;
            public bool _ischangeSuddenlybehind = false;
            public bool _ischangeSuddenly = false;
            public XmlGPSData Front = null;
            public XmlGPSData Current = null;
            public XmlGPSData Behind = null;

            /// <summary>
            /// Computes absolute coordinate differences and sets flags for a jump larger than the
            /// limit and for equal positions. Front, current and behind must all be non-null.
            /// </summary>
            public Helper(XmlGPSData Front, XmlGPSData current, XmlGPSData behind)
            {
                this.Front = Front;
                this.Current = current;
                this.Behind = behind;
                dFrontSlopeLat = Current.lat - this.Front.lat;
                dFrontSlopeLng = Current.lng - this.Front.lng;
                dBehindSlopeLat = Behind.lat - Behind.lat;
                dBehindSlopeLng = Behind.lng - Behind.lng;

                // Absolute values, so jumps in either direction are treated the same.
                dFrontSlopeLat = dFrontSlopeLat < 0 ? -1 * dFrontSlopeLat : dFrontSlopeLat;
                dFrontSlopeLng = dFrontSlopeLng < 0 ? -1 * dFrontSlopeLng : dFrontSlopeLng;
                dBehindSlopeLat = dBehindSlopeLat < 0 ? -1 * dBehindSlopeLat : dBehindSlopeLat;
                dBehindSlopeLng = dBehindSlopeLng < 0 ? -1 * dBehindSlopeLng : dBehindSlopeLng;

                //绝对值大于极限赋值为真。
                if (dFrontSlopeLat > m_limitvalue || dFrontSlopeLng > m_limitvalue)
                {
                    _ischangeSuddenlyfront = true;
                }
                if (dBehindSlopeLat > m_limitvalue || dBehindSlopeLng > m_limitvalue)
                {
                    _ischangeSuddenlybehind = true;
                }

                //任意前后的点有跳跃的点，则将当前位置丢弃掉。
                _ischangeSuddenly = _ischangeSuddenlybehind || _ischangeSuddenlyfront;
                // Positions match only when both integer coordinates are equal; height, time and
                // other fields are ignored.
                _issamefront = isSame(this.Front, Current);
                _issamebehind = isSame(Behind, Current);
                _issameall = _issamefront && _issamebehind;
            }

            private bool isSame(XmlGPSData da, XmlGPSData db)
            {
                return da.lng == db.lng && da.lat == db.lat;
            }

            /// <summary>
            /// Converts degrees to radians.
            /// </summary>
            private static double rad(double d)
            {
                return d * Math.PI / 180.0;
            }

            /**
            *功能描述：计算两点位置的距离，返回两点的直线距离，单位 公里
            *参数：
            *       lat1 入参 纬度（单位：度，计算时用rad()转换成弧度）
            *       lng1 入参 经度
            *       lat2 入参 纬度（单位：度，计算时用rad()转换成弧度）
            *       lng2 入参 经度
            *
            *返回值说明
            *       成功 返回直线距离
            **/
            public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
            {
                // Haversine formula on a sphere of EARTH_RADIUS. Example: two points one degree of
                // latitude apart on the same meridian give about 111.3195 km.
                double radLat1 = rad(lat1);
                double radLat2 = rad(lat2);
                double latDifference = radLat1 - radLat2;
                double lngDifferrence = rad(lng1) - rad(lng2);
                double distance = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(latDifference / 2.0), 2.0)
                    + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(lngDifferrence / 2.0), 2.0)));
                distance = distance * EARTH_RADIUS;
                // Rounds to four decimal places, which is 0.1 metre.
                distance = Math.Round(distance * 10000.0) / 10000.0;
                return distance;
            }
        }

        /// <summary>
        /// Returns a new list and leaves the input untouched. Each point is checked against the
        /// last point kept, not simply the point just before it in the input.
        /// </summary>
        public static List<XmlGPSData> GPSFilte(List<XmlGPSData> xmldatalist)
        {
            List<XmlGPSData> listGpsData = new List<XmlGPSData>();

            bool isfirstitem = false;
            bool issame = false;
            bool isvalide = false;
            int iLastpos = -1;

            for (int iState = 0; iState < xmldatalist.Count; iState++)
            {
                // The first item is the first point that passes validation. Invalid points at the
                // start never set iLastpos.
                isfirstitem = (iLastpos == -1);

                if (!isfirstitem)
                {
                    // Set true when the point differs from the last kept point. Because Equals
                    // ignores time, a point repeated with a later timestamp is dropped, while a
                    // point that comes back later (A, B, A) is kept.
                    issame = !xmldatalist[iState].Equals(
                        xmldatalist[iLastpos]);
                }

                // Points outside bVaild's range, or with a latitude or longitude of exactly zero,
                // are dropped.
                isvalide = xmldatalist[iState].bVaild()
                    && xmldatalist[iState].lat != 0 && xmldatalist[iState].lng != 0;

                if (isvalide)
                {
                    if (isfirstitem || issame)
                    {
                        listGpsData.Add(xmldatalist[iState]);
                        iLastpos = iState;
                    }
                }
            }
            return listGpsData;
        }
    }
}
