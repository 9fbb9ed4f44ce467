/*
 * Hosts a search tree and two LogManager.DateTimeSet pickers, one for the start time and one for
 * the end time. It turns their values into a FilterInfo whose time slice is in seconds since the
 * Unix epoch, UTC. The constructor creates the pickers, initialFilterInfo stacks them above the
 * search tree, and isTimeEffective is registered to run when a time is set. isTimeEffective
 * compares start with end and moves the other picker by a day when they cross. getFilterInfo reads
 * the pickers again on every call, so callers always get their current values.
 */
using System;
using System.Windows.Forms;
using SelraRix;
namespace SmartEyeManager
{
    public partial class LogFilter : UserControl
    {
        #region 成员
        public SearchTree m_SearchTree;
        private FilterInfo filterInfo;       //整个过滤条件的结构体
        private bool isTimeSetLegal;//开始结束时间是否合法
        public LogManager.DateTimeSet dateTimeSetStart;
        public LogManager.DateTimeSet dateTimeSetEnd;
        private ManagerGlobalParam m_globalParam;//全局变量
        #endregion
        #region 结构
        public enum LogType //过滤条件中的日志类型
        {
            CU_LOG = 0,
            PU_LOG = 1,
            DIALOG_LOG = 2,
            UNKNOW = 3
        };
        public enum WhoseLog  //过滤条件中的载体类型
        {
            SESSION = 0,
            PU = 1,
            CHANNEL = 2,
            USER = 3
        };
        public struct FilterInfo //整个过滤条件的结构
        {
            public TimeSlice timeSlice;
            public LogType logType;
            public WhoseLog whoseLog;
        };
        public struct TimeSlice
        {
            public Int64 startTime;
            public Int64 endTime;
        };
        #endregion
        #region 方法
        /// <summary>
        /// Returns default(DateTime) when the picker is null; EndTime below does the same with the
        /// end picker.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                if (dateTimeSetStart != null)
                {
                    return dateTimeSetStart.StartDateTime;
                }
                return new DateTime();
            }
        }
        public DateTime EndTime
        {
            get
            {
                if (dateTimeSetEnd != null)
                {
                    return dateTimeSetEnd.endDateTime;
                }
                return new DateTime();
            }
        }
        /// <summary>
        /// The pickers must exist before initialFilterInfo reads and adds them. InitializeComponent
        /// must also run before it, because it creates m_SearchTree, which initialFilterInfo docks.
        /// </summary>
        public LogFilter()
        {
            dateTimeSetStart = new LogManager.DateTimeSet(LogManager.DateTimeSet.type.START);
            dateTimeSetEnd = new LogManager.DateTimeSet(LogManager.DateTimeSet.type.ENDDING);
            this.isTimeSetLegal = true;
            // The callback is registered through the DateTimeSet type, not through either picker
            // instance.
            LogManager.DateTimeSet.setOnTimeSeted(new LogManager.DateTimeSet.DeleOnTimeSeted(isTimeEffective));
            InitializeComponent();
            initialFilterInfo();
        }
        public void SetGlobalParam(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_SearchTree.SetGlobalParam(m_globalParam);
        }
        private void initialFilterInfo()
        {
            this.filterInfo = new LogFilter.FilterInfo();
            this.filterInfo.timeSlice.endTime = DateTime.Now.ToBinary();
            this.filterInfo.timeSlice.startTime = getMilliSec(dateTimeSetStart.StartDateTime);


            // With Dock set to Top, the control added last docks first. After these adds, the
            // start picker sits topmost, the end picker below it, and the search tree under both.
            this.Controls.Add(this.dateTimeSetEnd);
            dateTimeSetEnd.Dock = DockStyle.Top;
            this.Controls.Add(this.dateTimeSetStart);
            dateTimeSetStart.Dock = DockStyle.Top;
            this.m_SearchTree.Dock = DockStyle.Top;
        }
        public FilterInfo getFilterInfo()//获取过滤条件
        {
            filterInfo.timeSlice.startTime = getMilliSec(dateTimeSetStart.StartDateTime);
            // getMilliSec returns milliseconds; integer division turns them into whole seconds, so
            // 10999 ms becomes 10.
            filterInfo.timeSlice.startTime /= 1000;
            filterInfo.timeSlice.endTime = getMilliSec(dateTimeSetEnd.endDateTime);
            filterInfo.timeSlice.endTime /= 1000;
            return this.filterInfo;
        }
        public bool isTimeLegal
        {
            get
            {
                return this.isTimeSetLegal;
            }
        }
        public bool isTimeEffective(LogManager.DateTimeSet.type index)
        {
            filterInfo.timeSlice.startTime = getMilliSec(dateTimeSetStart.StartDateTime);
            filterInfo.timeSlice.startTime /= 1000;
            filterInfo.timeSlice.endTime = getMilliSec(dateTimeSetEnd.endDateTime);
            filterInfo.timeSlice.endTime /= 1000;

            // Example: start 12:00 and end 08:00 on the same day. If the end picker raised the
            // callback, the end moves to 12:00 the next day. If the callback came with index 0,
            // the start moves to 08:00 the previous day.
            if (filterInfo.timeSlice.startTime > filterInfo.timeSlice.endTime)
            {
                this.isTimeSetLegal = false;
                MessageBox.Show(MultiLanguage.ConvertString("ShowLogQurryResult", "TimeSetError", "Time set error,please reset!"));
                if (index == LogManager.DateTimeSet.type.ENDDING)
                {
                    dateTimeSetEnd.setValue(dateTimeSetStart.StartDateTime.AddDays(1));
                }
                else if (index == 0)
                {
                    dateTimeSetStart.setValue(dateTimeSetEnd.endDateTime.AddDays(-1));
                }
            }
            this.isTimeSetLegal = true;
            return true;
        }
        /// <summary>
        /// Converts the local time to UTC and then subtracts the Unix epoch. A local time equal to
        /// ten seconds past the epoch in UTC yields 10000.
        /// </summary>
        private long getMilliSec(DateTime time)
        {
            DateTime start = new DateTime(1970, 1, 01, 00, 00, 00, 000);
            TimeZone tz = TimeZone.CurrentTimeZone;
            time = tz.ToUniversalTime(time);
            TimeSpan ts = time - start;
            return (long)(Convert.ToDouble(ts.TotalMilliseconds));
        }
        #endregion

        private void LogFilter_Load(object sender, EventArgs e)
        {
            SelraRix.MultiLanguage.ChangeFont(this);
        }
    }
}
