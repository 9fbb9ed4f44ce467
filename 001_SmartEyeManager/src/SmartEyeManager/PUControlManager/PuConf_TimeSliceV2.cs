/*
 * Draws a grid with a header column of six periods and a header row of seven weekdays, and lets
 * the user focus one cell at a time to show or set its begin and end times. The constructor builds
 * every cell up front. Each paint pass lays the cells out from the current size and stores their
 * rectangles, which the mouse handler then hit-tests. Cells keep their own times and repaint only
 * their own area through a callback. The control tracks the focused cell and raises AfterClickCell
 * before moving focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    public class PuConf_TimeSliceV2 : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        //尺子点
        private int iMarginX = 2;
        /// <summary>
        /// Inset in pixels of the outer border from each edge; it is also subtracted twice when the
        /// step sizes are worked out.
        /// </summary>
        private int iMarginY = 2;

        //字符串
        private string[] Periods = new string[] { "时段一", "时段二", "时段三", "时段四", "时段五", "时段六" };
        private string[] Weeks = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        /// <summary>
        /// Fixed width in pixels of the left header column that holds the period labels.
        /// </summary>
        private int iXpixels = 80;

        //字符串显示格式
        private StringFormat format = new StringFormat();
        private Font font = new Font("sinsun", 9);
        private Font fontCommonBold = new Font("sinsun", 12);
        private Font fontLargeBold = new Font("sinsun", 12, FontStyle.Bold);
        private Brush titleBrush = Brushes.CornflowerBlue;

        //矩形
        private float fX;
        /// <summary>
        /// Scratch layout values that drawString overwrites for each cell it draws.
        /// </summary>
        private float fY;
        private float fWidth;
        private float fHeight;

        /// <summary>
        /// Indexed [period][week], with index 0 of each dimension holding the header cells; [0][0]
        /// stays null because the corner cell is never created.
        /// </summary>
        private RectangleWeekData[][] rectangleDataArray;
        /// <summary>
        /// The cell that currently has focus; it starts as cell [1][1] and changes only to cells
        /// that are not headers.
        /// </summary>
        private RectangleWeekData LastWeekData;

        int iXStepping
        {
            // Width of one period column. For example, a Width of 684 gives (684 - 80 - 4) / 6 =
            // 100.
            get { return (Width - iXpixels - iMarginX * 2) / 6; }
        }
        int iYiXStepping
        {
            // Height of one row across eight rows, a header plus seven weekdays. For example, a
            // Height of 324 gives (324 - 4) / 8 = 40.
            get { return (Height - iMarginY * 2) / 8; }
        }

        public PuConf_TimeSliceV2()
        {
            InitializeComponent();
            // Creates all the cell objects so that paint and mouse code can index them right away.
            formatInitial();
            // ResizeRedraw repaints on every resize, which is also what refreshes the cell
            // rectangles used for hit-testing; the double-buffering flags stop flicker.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #region 刻度线
        private void PuConf_TimeSlice_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Semi-transparent pen, with alpha 180 out of 255.
            Pen pen = new Pen(Color.FromArgb(180, 100, 149, 237), 2);
            g.DrawRectangle(pen, iMarginX, iMarginY, Width - iMarginX * 2, Height - iMarginY * 2);
            // This divider separates the header column from the six period columns; the loop below
            // adds the five lines between those columns.
            g.DrawLine(pen, iXpixels, iMarginY, iXpixels, Height - iMarginY);
            int iXsite = iXpixels;
            for (int i = 0; i < 5; i++)
            {
                iXsite += iXStepping;
                g.DrawLine(pen, iXsite, iMarginY, iXsite, Height - iMarginY);
            }
            int iYsite = iMarginY;
            // Seven horizontal lines split the height into eight rows.
            for (int i = 0; i < 7; i++)
            {
                iYsite += iYiXStepping;
                g.DrawLine(pen, iMarginX, iYsite, Width - iMarginX, iYsite);
            }

            // The bounds are inclusive because each dimension has one more slot than labels, for
            // the header; the corner (0,0) is skipped since it has no cell.
            for (int i = 0; i <= Periods.Length; i++)
            {
                for (int j = 0; j <= Weeks.Length; j++)
                {
                    if (i != 0 || j != 0)
                    {
                        drawString(g, i, j);
                    }
                }
            }
        }

        private void formatInitial()
        {
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            initialRectangleWeekData();
        }
        private void drawString(Graphics g, int iIndexX, int iIndexY)
        {
            // Column 0 is the header column at x = 0 with width iXpixels. Period column i starts
            // at 80 + (i - 1) * step, so with a step of 100 column 3 starts at x = 280.
            fX = iIndexX == 0 ? 0 : iXpixels + (iIndexX - 1) * iXStepping;
            fY = iIndexY * iYiXStepping;
            fWidth = iIndexX > 0 ? iXStepping : iXpixels;
            fHeight = iYiXStepping;

            RectangleF rectangleF = new RectangleF(fX, fY, fWidth, fHeight);
            RectangleWeekData cell = rectangleDataArray[iIndexX][iIndexY];
            // Drawing is also where each cell learns its current bounds, so a cell cannot be hit
            // by the mouse until the control has painted at least once.
            cell.setRect(rectangleF);

            g.DrawString(cell.strDraw, cell.font, cell.brush, rectangleF, format);
        }
        #endregion
        #region 鼠标事件

        private void initialRectangleWeekData()
        {
            // One extra slot in each dimension holds the header row and header column.
            rectangleDataArray = new RectangleWeekData[Periods.Length + 1][];
            for (int i = 0; i <= Periods.Length; i++)
            {
                rectangleDataArray[i] = new RectangleWeekData[Weeks.Length + 1];
            }

            for (int i = 0; i <= Periods.Length; i++)
            {
                for (int j = 0; j <= Weeks.Length; j++)
                {
                    if (i != 0 || j != 0)
                    {
                        fillRectangleWeekData(i, j);
                    }
                }
            }
        }
        private void fillRectangleWeekData(int iPeroid, int iWeek)
        {
            if (rectangleDataArray[iPeroid][iWeek] == null)
            {
                // freshCall is bound to Invalidate(Rectangle), so a cell's changes repaint only
                // its own area.
                rectangleDataArray[iPeroid][iWeek] = new RectangleWeekData(iPeroid, iWeek);
                rectangleDataArray[iPeroid][iWeek].freshCall = this.Invalidate;

                // Cell [1][1] is the first period on the first weekday; it is focused at startup
                // so that LastWeekData is set before any click.
                if (iPeroid == 1 && iWeek == 1)
                {
                    rectangleDataArray[iPeroid][iWeek].focus();
                    LastWeekData = rectangleDataArray[iPeroid][iWeek];
                }
            }
        }

        private void PuConf_TimeSlice_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (RectangleWeekData[] array in rectangleDataArray)
            {
                foreach (RectangleWeekData data in array)
                {
                    if (data != null)
                    {
                        // The strict comparisons mean a click exactly on a cell edge matches no
                        // cell.
                        if (data.rectangleF.X < e.X && e.X < data.rectangleF.X + data.rectangleF.Width &&
                            data.rectangleF.Y < e.Y && e.Y < data.rectangleF.Y + data.rectangleF.Height)
                        {
                            if (!data.bIsValueAble)
                            {
                                // Header cells ignore clicks; break leaves only the inner loop,
                                // and the other columns cannot match because cells do not overlap.
                                break;
                            }
                            else
                            {
                                // Subscribers are notified even when the clicked cell already has
                                // focus; only the focus change is skipped in that case.
                                CallCellAfterClick(data);
                                if (LastWeekData != null)
                                {
                                    if (LastWeekData == data)
                                    {
                                        return;
                                    }
                                    LastWeekData.disable();
                                }
                                data.focus();
                                LastWeekData = data;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #region AfterClickCell Event
        public delegate void DeleAfterClick(RectangleWeekData data);
        DeleAfterClick afterClickCell;
        private void CallCellAfterClick(RectangleWeekData date)
        {
            // The delegate is copied into a local first, so a concurrent unsubscribe cannot make
            // it null between the check and the call.
            DeleAfterClick handler = afterClickCell;
            if (handler != null)
            {
                handler(date);
            }
        }
        public event DeleAfterClick AfterClickCell
        {
            add
            {
                // Lock-free subscribe: it combines the handler with the current list and swaps it
                // in only if no other thread changed the list in the meantime, otherwise it
                // retries with the newer value.
                DeleAfterClick current = afterClickCell;
                DeleAfterClick previous;
                do
                {
                    previous = current;
                    DeleAfterClick updated = (DeleAfterClick)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref afterClickCell, updated, previous);
                } while (current != previous);
            }
            remove
            {
                DeleAfterClick current = afterClickCell;
                DeleAfterClick previous;
                do
                {
                    previous = current;
                    DeleAfterClick updated = (DeleAfterClick)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref afterClickCell, updated, previous);
                } while (current != previous);
            }
        }
        #endregion
        #endregion

        #region
        public void SetDateTime(DateTime begin, DateTime end)
        {
            // Applies only to the focused cell; header cells and unchanged times are ignored by
            // the cell itself.
            if (LastWeekData != null)
            {
                LastWeekData.SetDateTime(begin, end);
            }
        }
        #endregion

        #region 显示时间数组

        /// <summary>
        /// Expects at least seven day entries, indexed by weekday, each with at least six period
        /// entries. Returns true only if every weekday matches index 0 in begin and end hour and
        /// minute for all six periods, and along the way loads every period time into its matching
        /// cell.
        /// </summary>
        internal bool ShowSlice(Max_Time_Slice_Count[] max_Time_Slice)
        {
            bool sameEveryDay = true;
            GARNEMEX_DayTimeSlice dts;
            RectangleWeekData data = null;
            for (int iPeriod = 5; iPeriod >= 0; iPeriod--)
            {
                for (int iWeek = 6; iWeek >= 0; iWeek--)
                {
                    if (max_Time_Slice[0].maxTimeSlice[iPeriod].cHourBegin != max_Time_Slice[iWeek].maxTimeSlice[iPeriod].cHourBegin
                     || max_Time_Slice[0].maxTimeSlice[iPeriod].cMinuteBegin != max_Time_Slice[iWeek].maxTimeSlice[iPeriod].cMinuteBegin
                     || max_Time_Slice[0].maxTimeSlice[iPeriod].cHourEnd != max_Time_Slice[iWeek].maxTimeSlice[iPeriod].cHourEnd
                     || max_Time_Slice[0].maxTimeSlice[iPeriod].cMinuteEnd != max_Time_Slice[iWeek].maxTimeSlice[iPeriod].cMinuteEnd)
                    {
                        sameEveryDay = false;
                    }

                    dts = max_Time_Slice[iWeek].maxTimeSlice[iPeriod];
                    data = getCellByWeekPeriod(iWeek, iPeriod);

                    if (data != null)
                    {
                        data.SetDateTime(dts.begin, dts.end);
                    }
                }
            }
            return sameEveryDay;
        }
        internal RectangleWeekData[][] getCellArray()
        {
            return rectangleDataArray;
        }

        internal RectangleWeekData getCellByWeekPeriod(int iWeek, int iPeriod)
        {
            // Converts zero-based week and period to array indices by skipping the header row and
            // column; for example (0, 0) maps to [1][1]. A week outside 0–6 or a period outside
            // 0–5 throws.
            return rectangleDataArray[iPeriod + 1][iWeek + 1];
        }
        internal RectangleWeekData[] getWeekCellArray(int iWeek)
        {
            // Returns the six period cells of one weekday, in period order.
            RectangleWeekData[] data = new RectangleWeekData[6];
            for (int i = 0; i < 6; i++)
            {
                data[i] = getCellByWeekPeriod(iWeek, i);
            }
            return data;
        }
        /// <summary>
        /// Does the same as a mouse click on a data cell: it raises AfterClickCell first and then
        /// moves focus, with no change when the cell is already focused.
        /// </summary>
        internal void SetFocus(int iWeek, int iPeriod)
        {
            RectangleWeekData data = getCellByWeekPeriod(iWeek, iPeriod);
            if (data != null)
            {
                CallCellAfterClick(data);
            }
            if (LastWeekData != null)
            {
                if (LastWeekData == data)
                {
                    return;
                }
                LastWeekData.disable();
            }
            if (data != null)
            {
                data.focus();
                LastWeekData = data;
            }
        }
        #endregion

        #region 语言变更
        /// <summary>
        /// Public flag that allows only one language change; clearing it permits another.
        /// </summary>
        public bool isLanguageChanged;
        internal void changeLanguage(string[] strWeeks, string[] strPeriods)
        {
            if (!isLanguageChanged)
            {
                // The label arrays are static, so this changes labels for every instance of
                // RectangleWeekData, not just this control's cells.
                RectangleWeekData.Periods = strPeriods;
                RectangleWeekData.Weeks = strWeeks;
                // Copies only as many labels as both arrays hold, so a shorter array leaves the
                // remaining headers unchanged.
                for (int i = 1; i <= Periods.Length && i <= strPeriods.Length; i++)
                {
                    rectangleDataArray[i][0].strDraw = strPeriods[i - 1];
                }
                for (int j = 1; j <= Weeks.Length && j <= strWeeks.Length; j++)
                {
                    rectangleDataArray[0][j].strDraw = strWeeks[j - 1];
                }
                Invalidate();
                isLanguageChanged = true;
            }
        }
        #endregion

        #region 应用于所有周的时段

        /// <summary>
        /// 应用于所有周
        /// </summary>
        public void SameSet()
        {
            if (LastWeekData != null)
            {
                // m_IWeek is the one-based column index, so subtracting 1 gives the zero-based
                // weekday that getWeekCellArray expects.
                RectangleWeekData[] dateArray = getWeekCellArray(LastWeekData.m_IWeek-1);
                RectangleWeekData data = null;
                for (int iPeriod = 5; iPeriod >= 0; iPeriod--)
                {
                    for (int iWeek = 6; iWeek >= 0; iWeek--)
                    {
                        data = getCellByWeekPeriod(iWeek, iPeriod);
                        if (data != null)
                        {
                            // Every weekday, including the source one, gets the focused weekday's
                            // time for the same period; cells whose time already matches do not
                            // repaint.
                            data.SetDateTime(dateArray[iPeriod].begin, dateArray[iPeriod].end);
                        }
                    }
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PuConf_TimeSliceV2";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PuConf_TimeSlice_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PuConf_TimeSlice_MouseUp);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One grid cell: a header label when either index is 0, otherwise a period on a weekday
        /// with begin and end times, its drawn bounds, and its focus state.
        /// </summary>
        public class RectangleWeekData
        {
            /// <summary>
            /// One-based column indices into the parent grid, where 0 marks a header row or header
            /// column.
            /// </summary>
            public int m_IWeek;
            public int m_IPeriod;
            public RectangleF rectangleF;
            /// <summary>
            /// Integer copy of rectangleF used for the repaint callback.
            /// </summary>
            public Rectangle rectangle;
            bool isRectBeSeted = false;
            public string strDraw;
            /// <summary>
            /// False for header cells, which makes them ignore clicks, SetDateTime and Clean.
            /// </summary>
            public bool bIsValueAble;

            /// <summary>
            /// Midnight on the fixed date that all cell times use; Clean resets cells to this
            /// value.
            /// </summary>
            static DateTime _Zero = new DateTime(1970, 1, 1, 0, 0, 0);
            public static string[] Periods = new string[] { "时段一", "时段二", "时段三", "时段四", "时段五", "时段六" };
            public static string[] Weeks = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

            private TimeSlice m_Begin_time;
            private TimeSlice m_End_time;
            public PuConf_TimeSlice.TimeSliceDes m_timeSliceDes;

            public Date_Time_Check dtTime;
            public class TimeSlice
            {
                public int m_IHour;
                /// <summary>
                /// SetDateTime stores the minute here, and begin and end read it back as the
                /// minute.
                /// </summary>
                public int m_ISecond;
                public TimeSlice(int iHour, int iSecond)
                {
                    m_IHour = iHour;
                    m_ISecond = iSecond;
                }
                public override string ToString()
                {
                    // Pads each part to two digits; for example 9 and 5 give "09:05".
                    string strTime = "";
                    if (m_IHour < 10)
                    {
                        strTime = "0" + m_IHour.ToString();
                    }
                    else
                    {
                        strTime = m_IHour.ToString();
                    }

                    if (m_ISecond < 10)
                    {
                        strTime += ":0" + m_ISecond.ToString();
                    }
                    else
                    {
                        strTime += ":" + m_ISecond.ToString();
                    }

                    return strTime;
                }

                public bool isValuable
                {
                    get
                    {
                        // Only 00:00 counts as unset.
                        return m_IHour != 0 || m_ISecond != 0;
                    }
                }
            }

            /// <summary>
            /// Accepts the times when begin is not later than end, comparing hours and then
            /// minutes; for example 08:30–08:15 fails, while equal times pass.
            /// </summary>
            bool compareTime()
            {
                if (begin.Hour < end.Hour)
                {
                    return true;
                }

                if (begin.Hour == end.Hour && begin.Minute < end.Minute)
                {
                    return true;
                }

                if (begin.Hour == end.Hour && begin.Minute == end.Minute)
                {
                    return true;
                }

                if (begin.Hour == 0 && end.Hour == 0 && begin.Minute == 0 && end.Minute == 0 && begin.Second == 0 && end.Second == 0)
                {
                    return true;
                }
                return false;
            }

            public bool isValuable()
            {
                return bIsValueAble && compareTime();
            }

            /// <summary>
            /// Times are rebuilt on the fixed date 1970-01-01 with seconds always 0.
            /// </summary>
            public DateTime begin { get { return new DateTime(1970, 1, 1, m_Begin_time.m_IHour, m_Begin_time.m_ISecond, 0); } }
            public DateTime end { get { return new DateTime(1970, 1, 1, m_End_time.m_IHour, m_End_time.m_ISecond, 0); } }

            public void SetDateTime(DateTime begin, DateTime end)
            {
                if (!bIsValueAble)
                {
                    return;
                }
                // Only hours and minutes are stored and compared, so seconds are dropped; for
                // example Fill's 23:59:59 end is kept as 23:59.
                if (m_End_time.m_IHour == end.Hour && m_End_time.m_ISecond == end.Minute && m_Begin_time.m_IHour == begin.Hour && m_Begin_time.m_ISecond == begin.Minute)
                {
                    return;
                }
                m_End_time.m_IHour = end.Hour; m_End_time.m_ISecond = end.Minute;
                m_Begin_time.m_IHour = begin.Hour; m_Begin_time.m_ISecond = begin.Minute;
                if (dtTime == null)
                {
                    dtTime = new Date_Time_Check();
                }

                // dtTime receives the full values passed in, seconds included, unlike the hour and
                // minute fields above.
                dtTime.begin = begin;
                dtTime.end = end;

                // The cell text becomes begin and end separated by a space, such as "08:00 17:30",
                // followed by a repaint of this cell only.
                strDraw = getTime();
                freshCall(rectangle);
            }
            

            #region 字体和颜色
            Font fontCommonBold = new Font("sinsun", 12);
            Font fontLargeBold = new Font("sinsun", 12, FontStyle.Bold);
            public Font font
            {
                get
                {
                    // The focused cell is drawn in bold.
                    if (isFocus)
                    {
                        return fontLargeBold;
                    }
                    return fontCommonBold;
                }
            }

            public Brush brush
            {
                get
                {
                    if (m_IWeek == 0 || m_IPeriod == 0)
                    {
                        // Header cells are drawn in blue, data cells with any non-zero time in
                        // turquoise, and 00:00–00:00 cells in black.
                        return Brushes.CornflowerBlue;
                    }
                    else
                    {
                        if (m_Begin_time.isValuable || m_End_time.isValuable)
                        {
                            return Brushes.MediumTurquoise;
                        }
                        return Brushes.Black;
                    }

                }
            }
            #endregion
            /// <summary>
            /// The rectangle is stored on the first call and replaced whenever a later call, such as
            /// a repaint after a resize, passes a different one.
            /// </summary>
            public void setRect(RectangleF rectF)
            {
                if (!isRectBeSeted || rectangleF != rectF)
                {
                    rectangleF = rectF;
                    rectangle = new Rectangle((int)rectF.X, (int)rectF.Y, (int)rectF.Width, (int)rectF.Height);
                    isRectBeSeted = true;
                }
            }
            public RectangleWeekData(int iPeroid, int iWeek)
            {
                m_IPeriod = iPeroid;
                m_IWeek = iWeek;
                bIsValueAble = true;
                m_Begin_time = new TimeSlice(0, 0);
                m_End_time = new TimeSlice(0, 0);
                // The descriptor takes zero-based week and period, so header cells get -1 for one
                // index.
                m_timeSliceDes = new PuConf_TimeSlice.TimeSliceDes(iWeek - 1, iPeroid - 1);
                isRectBeSeted = false;
                if (iWeek == 0 && iPeroid != 0)
                {
                    strDraw = Periods[iPeroid - 1];
                    bIsValueAble = false;
                }
                else if (iPeroid == 0 && iWeek != 0)
                {
                    strDraw = Weeks[iWeek - 1];
                    bIsValueAble = false;
                }
                else if (iPeroid != 0 && iWeek != 0)
                {
                    // A new data cell starts as "00:00 00:00".
                    strDraw = getTime();
                }

                dtTime = new Date_Time_Check();
            }

            private string getTime()
            {
                return m_Begin_time.ToString() + " " + m_End_time.ToString();
            }

            #region 样式和刷新控制
            bool isFocus = false;

            public delegate void DeleFresh(Rectangle rc);
            public DeleFresh freshCall;
            public void focus()
            {
                isFocus = true;
                // Before the first paint the rectangle is empty, so no repaint is requested; the
                // cell appears bold when it is first drawn.
                if (isRectBeSeted)
                {
                    freshCall(rectangle);
                }
            }

            internal void disable()
            {
                isFocus = false;
                freshCall(rectangle);
            }
            #endregion 样式和刷新控制

            #region 重构和清空
            public bool isZero()
            {
                // Compares hours and minutes only; seconds are ignored.
                if (begin.Hour == 0 && end.Hour == 0 && begin.Minute == 0 && end.Minute == 0)
                {
                    return true;
                }
                return false;
            }

            internal void UpdateDisplay()
            {
                freshCall(rectangle);
            }

            internal void Clean()
            {
                // Header cells are skipped; data cells return to 00:00–00:00.
                if (bIsValueAble)
                {
                    SetDateTime(_Zero, _Zero);
                }
            }

            internal void Fill()
            {
                // Covers the whole day; the end is stored as 23:59 because seconds are dropped.
                SetDateTime(new DateTime(1970, 1, 1, 0, 0, 0), new DateTime(1970, 1, 1, 23, 59, 59));
            }
            #endregion 重构和清空
        }
    }
}
