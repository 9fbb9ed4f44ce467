/*
 * Draws a horizontal time ruler with one row per cursor beneath it, and lets the mouse pan, zoom
 * and move those cursors. A single linear mapping places mStartTime at pixel mOffset and advances
 * mTsSection for every mPixSection pixels. The three mGet conversion methods use that mapping for
 * all drawing and hit tests. Mouse down picks either a timeline drag or a cursor drag. Mouse move
 * applies it incrementally, and mouse up raises NoniusTimeChanged. The cursor list is guarded by
 * mlockObjNonius, and mIsAbleSetNoniusPos makes SetNoniusCurrentTime drop outside position updates
 * while the user is interacting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TimeScale
{
    /// <summary>
    /// Signature for the event that reports a start and end time.
    /// </summary>
    public delegate void DateTimeSpanChangedHandle(DateTime startTime, DateTime endTime);
    /// <summary>
    /// Raised from OnMouseUp and MoveToNextTs with the cursor whose time was changed, after its
    /// CurrentTs has been re-resolved.
    /// </summary>
    public delegate void NoniusTimeChangedHandle(CursorNonius nonius);
    public partial class UCTimeScale : UserControl
    {
        /// <summary>
        /// Default pixel spacing between ticks, and also the lowest spacing that Ctrl+wheel zooming
        /// allows.
        /// </summary>
        private const int TICK_PIX = 50;
        public event DateTimeSpanChangedHandle DateTimeSpanChanged;
        public event NoniusTimeChangedHandle NoniusTimeChanged;

        /// <summary>
        /// Records what the current mouse press is doing: nothing, panning the whole timeline, or
        /// moving one cursor.
        /// </summary>
        private enum MouseDownForType
        {
            NO = 0,
            Drag = 2,
            Nonius = 4,
        }
        /// <summary>
        /// Time shown at pixel mOffset; panning and wheel zooming move this anchor.
        /// </summary>
        private DateTime mStartTime =DateTime.Now;//标尺起始时间
        private int mPixSection = TICK_PIX;//刻度尺上的每一刻度间距像素数量
        /// <summary>
        /// Must stay positive, because several calculations divide by its Ticks.
        /// </summary>
        private TimeSpan mTsSection = new TimeSpan(1, 0, 0);//两PixSection间相隔的时间段
        /// <summary>
        /// Height of the ruler band at the top; the rest of the control height is split evenly
        /// among the cursor rows.
        /// </summary>
        private int mRulerHeight=20;//刻度尺大小
        /// <summary>
        /// One entry per row, in row order; an entry's position in the list is the row it is drawn
        /// in.
        /// </summary>
        private List<CursorNonius> mNonius = new List<CursorNonius>();
        private object mlockObjNonius = new object();        
        /// <summary>
        /// While false, SetNoniusCurrentTime ignores calls. It is cleared on every mouse down and
        /// restored on mouse up, or three seconds later after a cursor drag.
        /// </summary>
        private bool mIsAbleSetNoniusPos = true;
        /// <summary>
        /// Pixel x at which mStartTime sits; the wheel handler sets it to the pointer position.
        /// </summary>
        private int mOffset;//掩藏偏移多少pix才开始画标尺 
        private Cursor mOpenHandle;
        private Cursor mCloseHandle;
        private Cursor mMoveHandle = Cursors.SizeAll;
        
        #region 画图使用到的工具        
        private Brush mBrushBackground = new SolidBrush(Color.FromArgb(240, 191, 191, 191));
        private Brush mBrushForeground = new SolidBrush(Color.FromArgb(240, 126, 165, 153));
        private Brush mBrushForeground2 = new SolidBrush(Color.FromArgb(240, 110, 152, 137));
        private Pen mPenLine = new Pen(Color.FromArgb(240, 80, 80, 80));
        private Pen mPenLineDaySpan = new Pen(Color.FromArgb(240, 204, 32, 32));
        private Brush mBrushText = new SolidBrush(Color.FromArgb(240, 80, 80, 80));
        private Brush mBrushTextDaySpan = new SolidBrush(Color.FromArgb(240, 204, 32, 32));
        private Font mFontText = new Font("Tahoma", 8);
        private Brush mBrushNonius = new SolidBrush(Color.OrangeRed);
        #endregion

        /// <summary>
        /// Set on every paint to the times at x = 0 and x = Width, so these hold the visible range
        /// from the last paint.
        /// </summary>
        private DateTime mDataStart = DateTime.MinValue;
        private DateTime mDataEnd = DateTime.MinValue;

        private MouseDownForType mMouseDownForType;
        private CursorNonius mMouseDownNonius;
        /// <summary>
        /// Last pointer x seen during a press; each move event measures from it and then updates
        /// it, so steps add up instead of being measured from the press point.
        /// </summary>
        private int mMouseDownX = -1;
        /// <summary>
        /// True once any move event arrives during a press; OnMouseUp uses it to tell a click from
        /// a drag.
        /// </summary>
        private bool mIsMoveOnMouseDown;

        /// <summary>
        /// Zoom levels for plain wheel zooming, from coarsest to finest; the list is filled on the
        /// first wheel event.
        /// </summary>
        private List<TimeSpan> mZoomTs=new List<TimeSpan>();
        private bool mIsCtrlDown;
        /// <summary>
        /// Position in mZoomTs. It starts at 0 (four hours) regardless of the initial one-hour
        /// mTsSection, so the first forward notch selects two hours.
        /// </summary>
        private int index=0;
        /// <summary>
        /// Tick spacing used only by Ctrl+wheel zooming; SetTickPix does not update it, so an
        /// external spacing is replaced at the next Ctrl+wheel.
        /// </summary>
        private int pix = TICK_PIX;

        /// <summary>
        /// Loads the hand cursors from files resolved against the current working directory; if
        /// either fails to load, both fall back to the default cursor.
        /// </summary>
        public UCTimeScale()
        {
            this.mInit();
            try
            {
                this.mOpenHandle = new Cursor("openhand.cur");
                this.mCloseHandle = new Cursor("closedhand.cur");
            }
            catch (Exception ex)
            {
                this.mOpenHandle = Cursors.Default;
                this.mCloseHandle = Cursors.Default;
            }
        }

        /// <summary>
        /// Re-allows SetNoniusCurrentTime without waiting for a mouse release or the three-second
        /// delay.
        /// </summary>
        public void EnableSetNoniusPos()
        {
            this.mIsAbleSetNoniusPos = true;
        }

        /// <summary>
        /// 设置刻度时间
        /// </summary>
        /// <param name="span"></param>
        public void SetTickTime(TimeSpan span)
        {
            // A zero or negative span is ignored; this keeps the divisions by mTsSection.Ticks in
            // the conversions and in DrawRuler valid.
            if (span.TotalSeconds <= 0)
            {
                return;
            }
            this.mTsSection = span;
            this.Invalidate();
        }

        /// <summary>
        /// 设置间隔像素数
        /// </summary>
        /// <param name="pix"></param>
        public void SetTickPix(int pix)
        {
            // A zero or negative value is ignored; mGetOffsetDateTime divides by it, and
            // DrawRuler's loops rely on it to advance.
            if (pix <= 0)
            {
                return;
            }
            this.mPixSection = pix;
            this.Invalidate();
        }

        /// <summary>
        /// 设置时间偏移量
        /// </summary>
        /// <param name="time"></param>
        public void SetOffsetTime(DateTime time)
        {
            // Together with SetOffsetPix, this defines the anchor: this time is drawn at the pixel
            // offset.
            this.mStartTime = time;
            this.Invalidate();
        }

        /// <summary>
        /// 设置像素偏移量
        /// </summary>
        /// <param name="offset"></param>
        public void SetOffsetPix(int offset)
        {
            this.mOffset = offset;
            this.Invalidate();
        }

        /// <summary>
        /// Replaces every cursor with a fresh one indexed 0 to count-1, dropping earlier labels and
        /// spans. A count of zero or less leaves the existing cursors unchanged.
        /// </summary>
        public void SetNoniusCount(int count)
        {
            if (count <= 0)
            {
                return;
            }
            lock (this.mlockObjNonius)
            {
                this.mNonius.Clear();
                for (int i = 0; i < count; i++)
                {
                    CursorNonius nonius = new CursorNonius(i);
                    this.mNonius.Add(nonius);
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Replaces the spans of the cursor at index and moves it to the start of the first span. A
        /// null list or an out-of-range index changes nothing, but the control still repaints.
        /// </summary>
        public void SetNoniusIndexTime(int index, List<ColouredTimeSpan> tsList, string lab, string Id)
        {
            lock (this.mlockObjNonius)
            {
                if (tsList != null && index >= 0 && index < this.mNonius.Count)
                {
                    CursorNonius nonius = this.mNonius[index] as CursorNonius;
                    if (nonius != null)
                    {
                        nonius.TSList.Clear();
                        nonius.CurrentTs = null;
                        // A null label or ID keeps the cursor's existing value, so callers can
                        // replace the spans alone.
                        if (lab != null)
                        {
                            nonius.Lab = lab;
                        }
                        if (Id != null)
                        {
                            nonius.ID = Id;
                        }
                        if (tsList.Count > 0)
                        {
                            // The list's items are copied into the cursor's own list, so adding to
                            // or removing from tsList afterwards does not affect the cursor.
                            nonius.TSList.AddRange(tsList);
                            nonius.CurrentTime = tsList[0].StartTime;
                            nonius.CurrentTs = tsList[0];
                        }
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// An index of -1 resets every cursor, any other index resets only that row, and an index
        /// out of range resets none.
        /// </summary>
        public void Clear(int index = -1)
        {
            lock (this.mlockObjNonius)
            {
                for (int i = 0; i < this.mNonius.Count; i++)
                {
                    CursorNonius nonius = this.mNonius[i] as CursorNonius;
                    if (nonius != null)
                    {
                        if (index == i || index == -1)
                        {
                            nonius.TSList.Clear();
                            nonius.Lab = string.Empty;
                            nonius.ID = string.Empty;
                            nonius.CurrentTime = DateTime.Now;
                            nonius.CurrentTs = null;
                            // A null Tag makes this cursor a candidate for GetEmptyNonius again.
                            nonius.Tag = null;
                            nonius.Checked = false;
                        }
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Returns the first cursor whose ID equals noniusID, or null if there is none. noniusID
        /// must not be null, because Equals is called on it.
        /// </summary>
        public CursorNonius GetNonius(string noniusID)
        {
            lock (this.mlockObjNonius)
            {
                for (int i = 0; i < this.mNonius.Count; i++)
                {
                    CursorNonius nonius = this.mNonius[i];
                    if (nonius != null && noniusID.Equals(nonius.ID))
                    {
                        return nonius;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first cursor in row order whose Tag is null, or null if every row is tagged.
        /// </summary>
        public CursorNonius GetEmptyNonius()
        {
            lock (this.mlockObjNonius)
            {
                for (int i = 0; i < this.mNonius.Count; i++)
                {
                    CursorNonius nonius = this.mNonius[i];
                    if (nonius != null && nonius.Tag == null)
                    {
                        return nonius;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 设置当前睡眠游标位置时间
        /// </summary>
        /// <param name="time"></param>
        public void SetNoniusCurrentTime(int index, DateTime time)
        {
            // Ignored while the user is pressing the mouse, and for three seconds after a cursor
            // drag, so outside updates do not fight the user's positioning.
            if (this.mIsAbleSetNoniusPos)
            {
                lock (this.mlockObjNonius)
                {
                    if (index >= 0 && index < this.mNonius.Count)
                    {
                        this.mNonius[index].CurrentTime = time;
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Marks only the row at index as checked; an out-of-range index unchecks all rows. Checked
        /// rows get a red frame in DrawNonius.
        /// </summary>
        public void SetCurrentNonius(int index)
        {
            lock (this.mlockObjNonius)
            {
                for (int i = 0; i < this.mNonius.Count; i++)
                {
                    if (i == index)
                    {
                        this.mNonius[i].Checked = true;
                    }
                    else
                    {
                        this.mNonius[i].Checked = false;
                    }
                }
            }
            this.Invalidate();
        }
        #region 本类方法--计算

        /// <summary>
        /// Converts a pixel x to a time. Example with mOffset 0, 50 px per hour and x = 100: os =
        /// 100 and ticks = 36,000,000,000 × 100 / 50, which is two hours after mStartTime.
        /// Multiplying before dividing keeps sub-pixel precision.
        /// </summary>
        protected DateTime mGetOffsetDateTime(int offset)
        {
            int os = offset - this.mOffset;
            long ticks = this.mTsSection.Ticks * os / this.mPixSection;
            return this.mStartTime.Add(new TimeSpan(ticks));
        }

        /// <summary>
        /// Inverse of mGetOffsetDateTime. Example with 50 px per hour: a time 90 minutes after
        /// mStartTime gives 50 × 54e9 / 36e9 = 75, so the result is mOffset + 75. Times far from
        /// the anchor give very large values, which DrawNonius checks before use.
        /// </summary>
        protected int mGetDateTimeOffset(DateTime time)
        {
            TimeSpan span = time - this.mStartTime;
            long pos = this.mPixSection * span.Ticks / this.mTsSection.Ticks;
            return (int)((long)this.mOffset + pos);
        }

        /// <summary>
        /// Width in pixels of a duration, truncated toward zero. Example: 15 minutes at 50 px per
        /// hour gives 12.5, so 12.
        /// </summary>
        protected int mGetTimeSpanWidth(TimeSpan ts)
        {
            return (int)((double)this.mPixSection * ((double)ts.Ticks / this.mTsSection.Ticks));
        }

        /// <summary>
        /// Row heights and the visible time range depend on the control size, so a resize must
        /// repaint.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            this.Invalidate();
        }

        #endregion

        #region 本类方法--画图

        /// <summary>
        /// Paints the background first so that the ruler and then the rows and cursors are drawn
        /// over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Visible range: times at the left and right edges under the current mapping.
            DateTime start = this.mGetOffsetDateTime(0);
            DateTime end = this.mGetOffsetDateTime(this.Width);

            if (this.mDataStart != start)
            {
                this.mDataStart = start;
            }
            if (this.mDataEnd != end)
            {
                this.mDataEnd = end;
            }

            e.Graphics.FillRectangle(this.mBrushBackground, 0, 0, this.Width, this.Height);
            this.DrawRuler(e.Graphics, this.mStartTime, this.mOffset);

            this.DrawNonius(e.Graphics);
        }

        /// <summary>
        /// Splits the area below the ruler into equal rows. Example: height 39, ruler 20 and two
        /// cursors give (39 - 20) / 2 = 9 px rows at y 20 and 29. The remainder of the integer
        /// division stays blank at the bottom.
        /// </summary>
        protected void DrawNonius(Graphics g)
        {
            if (this.mNonius.Count == 0)
            {
                return;
            }

            lock (this.mlockObjNonius)
            {
                int totalHeight = this.mNonius.Count;//总高度
                int eachNoniusHeight = (this.Height - this.mRulerHeight) / totalHeight;//每个睡眠游的高度
                int MiddleTop = this.mRulerHeight;//分割上边界

                // Draws the separator at the bottom edge of each row; i starts at 1 because the
                // ruler baseline already marks the top of the first row.
                for (int i = 1; i <= totalHeight; i++)
                {
                    g.DrawLine(this.mPenLine, 0, eachNoniusHeight * i + MiddleTop, this.Width, eachNoniusHeight * i + MiddleTop);
                }

                int y = MiddleTop;
                int h = eachNoniusHeight;
                for (int m = 0; m < totalHeight; m++)
                {
                    CursorNonius nonius = this.mNonius[m];
                    List<ColouredTimeSpan> sleepTsList = nonius.TSList;
                    if (sleepTsList != null)
                    {
                        for (int i = 0; i < sleepTsList.Count; i++)
                        {
                            int x = this.mGetDateTimeOffset(sleepTsList[i].StartTime);
                            int width = this.mGetTimeSpanWidth(sleepTsList[i].EndTime - sleepTsList[i].StartTime);
                            // Very short spans would round to zero or one pixel, so every span is
                            // at least 3 px wide and stays visible.
                            if (width < 3)//保证显示统一宽度
                            {
                                width = 3;
                            }
                            // Alternates the two fill shades by position in the list, so adjacent
                            // spans can be told apart.
                            Brush brush = (i % 2 == 0 ? this.mBrushForeground : this.mBrushForeground2);
                            g.FillRectangle(brush, x, y, width, h);
                        }
                    }

                    int timePos = this.mGetDateTimeOffset(nonius.CurrentTime);
                    // Positions beyond two million pixels are treated as off-screen: the time is
                    // logged to the console and the cursor is parked 20 px left of the control.
                    if (Math.Abs(timePos) > 2000000)
                    {
                        Console.WriteLine("nonius.CurrentTime: {0}, x: {1}", nonius.CurrentTime, timePos);

                        // UpdateX stores the drawn position that OnMouseDown later uses for hit
                        // testing, so a cursor must be painted before it can be grabbed.
                        nonius.UpdateX(-20);
                    }
                    else
                    {
                        nonius.UpdateX(timePos);
                    }
                    this.DrawNonius(g, MiddleTop, nonius.X, y, h, nonius.CurrentTime, nonius.Lab);
                    y += eachNoniusHeight;
                }

                // Frames are drawn in a separate pass after all rows, so the red outline is on top
                // of the spans and cursors.
                for (int i = 0; i < totalHeight; i++)
                {
                    CursorNonius nonius = this.mNonius[i] as CursorNonius;
                    if (nonius.Checked)
                    {
                        int top = eachNoniusHeight * i + MiddleTop;
                        int bottom = eachNoniusHeight * (i + 1) + MiddleTop;
                        g.DrawLine(Pens.Red, 0, top, this.Width, top);
                        g.DrawLines(Pens.Red, new Point[] { new Point(0, top), new Point(this.Width, top), new Point(this.Width, bottom), new Point(0, bottom) });
                    }
                }
            }
        }

        /// <summary>
        /// Draws one cursor: a 5 px marker centred on x in the middle third of the row, and a
        /// vertical line from offset (the ruler baseline) down to the row's bottom. The time is
        /// drawn to the right of the line and the label at the left edge.
        /// </summary>
        protected void DrawNonius(Graphics g, int offset, int x, int y, int h, DateTime noniusTime, string lab)
        {
            int rec = 5;
            int rech = h / 3;

            g.FillRectangle(this.mBrushNonius, x - (rec / 2), y + rech, rec, rech);
            g.DrawLine(Pens.OrangeRed, x, offset, x, y + h);
           
            g.DrawString(noniusTime.ToString("yyyy-MM-dd HH:mm:ss"), this.mFontText, Brushes.DarkRed, x + 5, y + 3);
            g.DrawString(lab, this.mFontText, Brushes.Black, 3, y + 3);
        }

        /// <summary>
        /// Called from the constructor before the cursor files are loaded. The double-buffering
        /// styles make every paint go through OnPaint into an off-screen buffer.
        /// </summary>
        protected void mInit()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Silver;
            this.Font = new Font("Tahoma", 10);
            this.BorderStyle = BorderStyle.None;
            try
            {
                this.Cursor = this.mOpenHandle;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Aligns the first tick to a multiple of mTsSection counted from midnight. Example: 10:40
        /// with a one-hour section gives multi = 10, subTicks = 40 minutes and subPix = 50 × 40 /
        /// 60 = 33, so the 10:00 tick is drawn 33 px left of offset.
        /// </summary>
        private void DrawRuler(Graphics g, DateTime offfsetTime, int offset)
        {
            int width = this.Width;
            int height = this.mRulerHeight;

            g.DrawLine(this.mPenLine, 0, height, width, height);

            long ticks = this.mTsSection.Ticks;
            long origin = offfsetTime.TimeOfDay.Ticks;
            long multi = origin / ticks;
            long subTicks = origin - multi * ticks;
            long subPix = this.mPixSection * subTicks / this.mTsSection.Ticks;
            TimeSpan tsOffset = new TimeSpan(origin - subTicks);

            int tickHeight = 3;

            // Midnight of the anchor's day plus the whole sections gives the time of that aligned
            // tick.
            DateTime offsetInticks = offfsetTime.Subtract(offfsetTime.TimeOfDay);
            DateTime startTime = offsetInticks.Add(tsOffset);
            {
                // The forward pass starts at the aligned tick and walks right until it passes the
                // control width.
                int xPos = offset - (int)subPix;
                while (xPos < width)
                {
                    int tickH = tickHeight;
                    string text = string.Format("{0:D2}:{1:D2}", startTime.Hour, startTime.Minute);
                    Brush brush = this.mBrushText;
                    Pen pen = this.mPenLine;
                    // A tick landing exactly on midnight is drawn in red, taller, and labelled
                    // with month and day. Every zoom level in mZoomTs divides a day evenly, so at
                    // those levels midnight always falls on a tick.
                    if (startTime.Hour == 0 && startTime.Minute == 0)
                    {
                        brush = this.mBrushTextDaySpan;
                        pen = this.mPenLineDaySpan;
                        tickH = 5;
                        text = string.Format("{0:D2}-{1:D2}", startTime.Month, startTime.Day);
                    }

                    this.DrawTick(g, pen, xPos, height, tickH);
                    this.DrawTickLabel(g, this.mFontText, brush, text, xPos, height, tickH);

                    startTime = startTime.Add(this.mTsSection);
                    xPos += this.mPixSection;
                }
            }
            // The backward pass restarts at the same aligned tick and walks left while x stays
            // positive, so that tick is drawn by both passes.
            startTime = offfsetTime.Subtract(offfsetTime.TimeOfDay).Add(tsOffset);
            {
                int xPos = offset - (int)subPix;
                while (xPos > 0)
                {
                    int tickH = tickHeight;
                    string text = string.Format("{0:D2}:{1:D2}", startTime.Hour, startTime.Minute);
                    Brush brush = this.mBrushText;
                    Pen pen = this.mPenLine;
                    if (startTime.Hour == 0 && startTime.Minute == 0)
                    {
                        brush = this.mBrushTextDaySpan;
                        pen = this.mPenLineDaySpan;
                        tickH = 5;
                        text = string.Format("{0:D2}-{1:D2}", startTime.Month, startTime.Day);
                    }

                    this.DrawTick(g, pen, xPos, height, tickH);
                    this.DrawTickLabel(g, this.mFontText, brush, text, xPos, height, tickH);

                    startTime = startTime.Subtract(this.mTsSection);
                    xPos -= this.mPixSection;
                }
            }
        }

        /// <summary>
        /// Draws the tick upward from the ruler baseline at bottom.
        /// </summary>
        private void DrawTick(Graphics g, Pen pen, int xPos, int bottom, int tickHeight)
        {
            g.DrawLine(pen, xPos, bottom, xPos, bottom - tickHeight);
        }

        /// <summary>
        /// Shifts the label 16 px left of the tick and places it above the tick by the control
        /// font's height, although the text itself uses the smaller font passed in.
        /// </summary>
        private void DrawTickLabel(Graphics g, Font font, Brush brush, string text, int xPos, int bottom, int height)
        {
            g.DrawString(text, font, brush, xPos - 16, bottom - height - this.Font.Height);
        }

        #endregion

        #region Mouse
        /// <summary>
        /// 检查Nonius
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        protected CursorNonius CheckMouseClick(int X, int Y)
        {
            // Finds the row containing Y and moves that row's cursor to the time at X. The
            // comparisons are strict, so a click on a separator line or in the ruler finds
            // nothing. Repaints only when a cursor moved.
            CursorNonius findNonius = null;
            if (this.mNonius.Count == 0)
            {
                return findNonius;
            }

            lock (this.mlockObjNonius)
            {
                int totalHeight = this.mNonius.Count;//总高度
                int eachNoniusHeight = (this.Height - this.mRulerHeight) / totalHeight;//每个睡眠游的高度
                int MiddleTop = this.mRulerHeight;//分割上边界

                for (int i = 0; i < totalHeight; i++)
                {
                    if (Y > eachNoniusHeight * i + MiddleTop && Y < eachNoniusHeight * (i + 1) + MiddleTop)
                    {
                        this.mNonius[i].CurrentTime = this.mGetOffsetDateTime(X);
                        findNonius = this.mNonius[i];
                        break;
                    }
                }
            }
            if (findNonius != null)
            {
                this.Invalidate();
            }
            return findNonius;
        }

        /// <summary>
        /// Every press starts as a timeline drag and blocks outside positioning. It switches to a
        /// cursor drag if the press is inside a row and from 5 px left to 100 px right of that
        /// row's cursor, an area that also covers the time text drawn after the cursor.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            
            this.Cursor = this.mCloseHandle;
            this.mIsAbleSetNoniusPos = false;
            this.mMouseDownX = e.X;
            this.mMouseDownForType = MouseDownForType.Drag;
            if (this.mNonius.Count == 0)
            {
                return;
            }
            //查看目标是不是睡眠游标上的
            lock (this.mlockObjNonius)
            {
                int totalHeight = this.mNonius.Count;//总高度
                int eachNoniusHeight = (this.Height - this.mRulerHeight) / totalHeight;//每个睡眠游的高度
                int MiddleTop = this.mRulerHeight;//分割上边界
                
                for (int i = 0; i < totalHeight; i++)
                {
                    int x = this.mNonius[i].X;
                    if (e.X >= x - 5 && e.X <= x + 100 && e.Y >= (MiddleTop + i * eachNoniusHeight) && e.Y <= (MiddleTop + (i + 1) * eachNoniusHeight))
                    {
                        this.mMouseDownNonius = this.mNonius[i];
                        this.mMouseDownForType = MouseDownForType.Nonius;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A release with no movement is a click: the cursor in that row jumps to the pointer and
        /// outside positioning is re-allowed at once. A release after moving finishes either a
        /// cursor drag or a pan. All press state is reset at the end.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.mIsMoveOnMouseDown == false)
            {
                //检查是否点击游标
                CursorNonius nonius = this.CheckMouseClick(e.X, e.Y);

                //如果点击了游标，激发NoniusTimeChanged事件
                if (nonius != null)
                {
                    if (this.NoniusTimeChanged != null)
                    {
                        // CheckMouseClick has already moved the cursor even with no subscribers;
                        // its current span is only re-resolved when someone is listening.
                        nonius.CurrentTs = nonius.GetCurrentTs(this.mlockObjNonius);
                        this.NoniusTimeChanged(nonius);
                    }
                }
                this.mIsAbleSetNoniusPos = true;
            }
            else
            {
                if (this.mMouseDownForType == MouseDownForType.Nonius)
                {
                    //激发移动事件
                    if (this.mMouseDownNonius != null)
                    {
                        if (this.NoniusTimeChanged != null)
                        {
                            this.mMouseDownNonius.CurrentTs = this.mMouseDownNonius.GetCurrentTs(this.mlockObjNonius);
                            this.NoniusTimeChanged(this.mMouseDownNonius);
                        }
                    }

                    // After a cursor drag, outside positioning stays blocked for another three
                    // seconds. The flag is set back from a thread-pool task, so
                    // SetNoniusCurrentTime calls arriving in that window are still dropped.
                    Task.Factory.StartNew(delegate(object obj)
                    {
                        Thread.Sleep(3000); 
                        UCTimeScale uc = obj as UCTimeScale;
                        uc.mIsAbleSetNoniusPos = true;
                        return;
                    }, this);
                }
                else if (this.mMouseDownForType == MouseDownForType.Drag)
                {
                    // A pan does not move any cursor, so outside positioning is re-allowed
                    // immediately.
                    this.mIsAbleSetNoniusPos = true;
                }
            }
            this.mMouseDownForType = MouseDownForType.NO;
            this.Cursor = this.mOpenHandle;
            this.mMouseDownNonius = null;
            this.mIsMoveOnMouseDown = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.mMouseDownForType != MouseDownForType.NO)
            {
                // Any move event during a press turns the eventual release into a drag, not a
                // click.
                this.mIsMoveOnMouseDown = true;
            }
            //拖动
            if (this.mMouseDownForType == MouseDownForType.Drag)
            {
                // The sign is reversed so content follows the pointer. Example at 50 px per hour:
                // dragging right by 25 px gives move = -25, so mStartTime moves 30 minutes
                // earlier.
                int move = this.mMouseDownX - e.X;
                if (move != 0)
                {
                    this.mMouseDownX = e.X;
                    long ticks = this.mTsSection.Ticks * move / this.mPixSection;
                    this.mStartTime = this.mStartTime.Add(new TimeSpan(ticks));
                    this.Invalidate();
                }
            }
            //拖动Nonius
            if (this.mMouseDownForType == MouseDownForType.Nonius)
            {
                if (this.mMouseDownNonius==null)
                {
                    return;
                }
                // Pointer positions outside the control are skipped without updating mMouseDownX,
                // so the cursor resumes from its last in-bounds position.
                if (e.X < 0 || e.X > this.Width)
                {
                    return;
                }
                // The sign is not reversed here, so the cursor moves in the same direction as the
                // pointer by the equivalent time.
                int move = e.X - this.mMouseDownX;
                if (move != 0)
                {
                    this.mMouseDownX = e.X;
                    long ticks = this.mTsSection.Ticks * move / this.mPixSection;
                    this.mMouseDownNonius.CurrentTime = this.mMouseDownNonius.CurrentTime.Add(new TimeSpan(ticks));
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Advances the cursor to one second after the end of its current span and re-resolves the
        /// span, raising NoniusTimeChanged if one is found. It does nothing without subscribers,
        /// needs a non-null CurrentTs, and the position update is dropped while outside positioning
        /// is blocked.
        /// </summary>
        public void MoveToNextTs(CursorNonius nonius)
        {
            if (nonius != null)
            {
                if (this.NoniusTimeChanged != null)
                {
                    this.SetNoniusCurrentTime(nonius.Index, nonius.CurrentTs.EndTime.AddSeconds(1.0));
                    ColouredTimeSpan span = nonius.GetCurrentTs(this.mlockObjNonius);
                    if (span != null)
                    {
                        nonius.CurrentTs = span;
                        this.NoniusTimeChanged(nonius);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Ctrl state is tracked here for the wheel handler; it only updates while the control has
        /// keyboard focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.ControlKey)
            {
                this.mIsCtrlDown = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.ControlKey)
            {
                this.mIsCtrlDown = false;
            }
        }

        /// <summary>
        /// Re-anchors the mapping at the pointer: the time under the pointer becomes mStartTime at
        /// offset e.X, so that point stays fixed while the scale changes.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            this.mStartTime = this.mGetOffsetDateTime(e.X);
            this.mOffset = e.X;

            if (this.mIsCtrlDown)
            {
                // Each wheel event changes the spacing by 5 px whatever the size of Delta. The
                // spacing cannot go below TICK_PIX and has no upper limit.
                pix += e.Delta > 0 ? 5 : -5;
                if (pix <= TICK_PIX)
                {
                    pix = TICK_PIX;
                }
                this.SetTickPix(pix);
            }
            else
            {
                if (this.mZoomTs.Count == 0)
                {
                    this.mZoomTs.Add(new TimeSpan(4, 0, 0));
                    this.mZoomTs.Add(new TimeSpan(2, 0, 0));
                    this.mZoomTs.Add(new TimeSpan(1, 0, 0));
                    this.mZoomTs.Add(new TimeSpan(0, 30, 0));
                    this.mZoomTs.Add(new TimeSpan(0, 15, 0));
                    this.mZoomTs.Add(new TimeSpan(0, 10, 0));
                    this.mZoomTs.Add(new TimeSpan(0, 5, 0));
                    this.mZoomTs.Add(new TimeSpan(0, 1, 0));
                }

                // Wheeling forward moves toward finer sections. The index is clamped to the list,
                // so zooming stops at four hours and at one minute.
                this.index += e.Delta > 0 ? 1 : -1;
                if (this.index >= this.mZoomTs.Count)
                {
                    this.index = this.mZoomTs.Count - 1;
                }
                if (this.index < 0)
                {
                    this.index = 0;
                }
                this.mTsSection = this.mZoomTs[index % this.mZoomTs.Count];
            }
            this.Invalidate();
        }
    }
}
