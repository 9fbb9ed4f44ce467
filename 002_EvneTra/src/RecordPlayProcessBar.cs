/*
 * A WinForms playback timeline control. setTimeSlice fixes the overall time range and turns the
 * GPS sample times into a tick list that goes to the colour bar. The same tick list is cut into
 * time blocks that are painted as a strip above the common bar. The two flag buttons mark a play
 * sub-range. The ticks for each button are kept in its Tag, derived from its pixel position, and
 * sent to m_globalParam.recordPlay on mouse-up. Resizing the common bar repositions the buttons
 * from their Tags and rescales the strip, because every pixel position is a fraction of that bar's
 * width.
 */
namespace EvneTra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class RecordPlayProcessBar : UserControl
    {
        private IContainer components = null;
        private Label labelStartTime;
        private Label labelEndTime;
        private Button buttonFlagStart;
        private Button buttonFlagEnd;
        private RecordPlayDiffColorBar recordPlayDiffColorBar;
        private RecordPlayCommonBar recordPlayCommonBar1;
        private Label labelFlagBegin;
        private Label labelBtnEnd;
        private Label labelPlaySelectionFlag;
        private Label labelCurrentPlayFlag;
        /// <summary>
        /// Must be set through RecordPlayProcessBarInitial before any jump or range change, because
        /// OnJumpToAnotherTime and changeTicks dereference it.
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        private long m_BeginTicks;
        private long m_EndTicks;
        /// <summary>
        /// Span of the whole slice (end minus begin). It scales tick offsets to pixels along
        /// recordPlayCommonBar1 for the flag buttons.
        /// </summary>
        private long m_StrickTicks;

        private Point startPoint;// 拖动控件时鼠标按下是的开始位置  
        private Point endPoint;// 拖动控件时鼠标按下是的结束位置  

        /// <summary>
        /// Blocks produced by buildRectangle, in time order. They are read by Paint and by the
        /// hover lookup.
        /// </summary>
        List<RectangleInfoRecord> szRectangle;

        /// <summary>
        /// Tracks whether the hover tooltip is up, so mouse moves inside the same block do not call
        /// Show again.
        /// </summary>
        private bool isToolTipShown;

        /// <summary>
        /// Plain tick triple. When current is left at -1, currentTicks keeps its default of 0.
        /// </summary>
        public class Ticks
        {
            public long beginTicks, endTicks, currentTicks;

            /// <summary>
            /// 默认构造函数
            /// </summary>
            /// <param name="begin"></param>
            /// <param name="end"></param>
            /// <param name="current"></param>
            public Ticks(long begin, long end, long current = -1)
            {
                this.beginTicks = begin;
                this.endTicks = end;
                if (current != -1)
                {
                    this.currentTicks = current;
                }
            }
        }

        /// <summary>
        /// 处理时间块
        /// </summary>
        private class RectangleInfoRecord
        {
            /// <summary>
            /// NOT_SET until the first setEffective call. EFFECTIVE marks a run of samples spaced
            /// within intervalSlice. INVALID marks a run made of larger gaps.
            /// </summary>
            public enum Effectiveness
            { 
                NOT_SET,
                EFFECTIVE,
                INVALID
            }

            /// <summary>
            /// These geometry and state fields are static, so every instance of the control in the
            /// process shares one strip layout, one draw flag and one cache.
            /// </summary>
            private static int m_height = 10;
            public static int m_width = 0;
            private static Point m_point;
            private static long m_total;
            /// <summary>
            /// In DateTime ticks of 100 ns this is 100,000,000, i.e. 10 seconds. The comparison in
            /// buildRectangle is strict, so a gap of exactly that length still counts as effective.
            /// </summary>
            public static long intervalSlice = 5 * 20 * 1000 * 1000;//一次数据时间间隔超过10S，则预览不统计在内
            public static bool bIsDraw = false;                     //是否画入界面中

            private static Brush br = new SolidBrush(Color.FromArgb(200, Color.MediumAquamarine));//时间块画刷

            private static Brush b = new SolidBrush(Color.FromArgb(70, Color.Gray));//背景画刷

            /// <summary>
            /// Reused for each rectangleF call. Rectangle is a struct, so callers get a copy.
            /// </summary>
            private Rectangle m_RectangleF;
            private static Rectangle m_BackRectangleF;

            private long beginTicks;
            private long endTicks;
            /// <summary>
            /// Absolute tick of the first sample. beginTicks and endTicks are offsets from it.
            /// </summary>
            private long ticksStart;
            private DateTime begin;
            private DateTime end;
            private long intervalTicks;
            private Effectiveness m_effective = Effectiveness.NOT_SET;

            
            /// <summary>
            /// 缓存上次命中的时间块
            /// </summary>
            private static RectangleInfoRecord recordCache;

            public RectangleInfoRecord( long ticksStart)
            {
                this.ticksStart = ticksStart;
            }

            /// <summary>
            /// The first call fixes the state and returns true. Later calls never change it and
            /// return whether the given state matches. buildRectangle uses a false result to close
            /// the current block.
            /// </summary>
            public bool setEffective(Effectiveness effective)
            {
                if(m_effective == Effectiveness.NOT_SET)
                {
                    m_effective = effective;
                    
                    return true;
                }
                else
                {
                    if(effective != m_effective)
                    {
                        return false;
                    }

                    return true;
                }
            }

            public bool isEffective
            {
                get
                {
                    return m_effective == Effectiveness.EFFECTIVE ? true : false;
                }
            }


            /// <summary>
            /// 初始化总矩形参数
            /// </summary>
            /// <param name="width"></param>
            public static void initRectangle( long m_total ,int width , Point point)
            {
                RectangleInfoRecord.m_total = m_total;
                m_width = width;
                m_point = point;
            }

            /// <summary>
            /// Offsets are relative to ticksStart. The absolute DateTimes are rebuilt only for the
            /// tooltip text.
            /// </summary>
            public void setTicks( long begin , long end)
            {
                this.beginTicks = begin;
                this.endTicks = end;

                this.intervalTicks = end - begin;

                this.begin = new DateTime(begin + ticksStart);
                this.end = new DateTime(end + ticksStart);
                
                
            }

            /// <summary>
            /// Gives month/day and 24-hour time for both ends, with no year.
            /// </summary>
            public string getTimeSliceDes()
            {
                return string.Format("[{0},{1}]", this.begin.ToString("MM/dd HH:mm:ss"), this.end.ToString("MM/dd HH:mm:ss"));
            }
            /// <summary>
            /// 所占矩形
            /// </summary>
            public Rectangle rectangleF
            {
                // x and width are the block's share of m_total scaled to m_width. Example: m_total
                // 100 s, width 500 px, block 20 s to 21 s gives x = 100 and width = 5. The block
                // is drawn 1 px inside the 10 px band that lies just above m_point.Y.
                get
                {
                    double x = this.beginTicks * 1.0 / m_total * m_width;
                    double height = this.intervalTicks * 1.0 / m_total * m_width;

                    m_RectangleF.Location = new Point((int)(m_point.X + x), m_point.Y - m_height + 1);
                    m_RectangleF.Height = m_height - 2;
                    m_RectangleF.Width = (int)height;
                    // A short block would truncate to 0 px. It is widened to 1 px so it still
                    // paints.
                    if (m_RectangleF.Width == 0)
                    {
                        m_RectangleF.Width = 1;
                    }

                    return m_RectangleF;
                }
            }

            /// <summary>
            /// 背景
            /// </summary>
            public static Rectangle BackRectangle
            {
                get
                {

                    // The band runs the full strip width and ends at m_point.Y, the top of the
                    // common bar.
                    m_BackRectangleF.Location = new Point(m_point.X, m_point.Y - m_height);
                    m_BackRectangleF.Height = m_height;
                    m_BackRectangleF.Width = m_width;
                    return m_BackRectangleF;
                }
            }

            /// <summary>
            /// 画笔
            /// </summary>
            public Brush brush
            {
                get
                {
                    return br;
                }
            }

            public static Brush brushback
            {
                get
                {
                    return b;
                }
            }

            /// <summary>
            /// isChanged is true only when a block other than the cached one is found. A cache hit
            /// and a miss both give false, and the caller re-shows the tooltip only on true. The
            /// search covers INVALID blocks too, although Paint skips them, so hovering a gap also
            /// returns its range.
            /// </summary>
            public static RectangleInfoRecord getRecordByLocation(Point location , List<RectangleInfoRecord> szRectangle , out bool isChanged)
            {
                

                // The Contains check drops a cache left over from an earlier szRectangle list that
                // buildRectangle has since replaced.
                if( recordCache != null && szRectangle.Contains(recordCache) && RectangleInfoRecord.isLocationInRectangle(location, recordCache.rectangleF))
                {
                    isChanged = false;
                    return recordCache;
                }
                
                foreach( var record in szRectangle)
                {
                    if( RectangleInfoRecord.isLocationInRectangle(location , record.rectangleF))
                    {
                        isChanged = true;
                        recordCache = record;
                        return record;
                    }
                }

                isChanged = false;
                return null;

            }

            public static bool isLocationInRectangle(Point location, Rectangle rect)
            {
                int x = location.X;
                int y = location.Y;

                // All four bounds are strict, so points on the border count as outside.
                if( x > rect.X && x < (rect.X + rect.Width)
                    && y > rect.Y && y < (rect.Y + rect.Height))
                {
                    return true;
                }
                return false;
            }
        }

        public RecordPlayProcessBar()
        {
            this.InitializeComponent();
            // Hands the colour bar the two flag buttons, the value-change callback, the four
            // floating labels and the jump callback, so it can move labels and request seeks
            // itself.
            this.recordPlayDiffColorBar.initial(this.buttonFlagStart, this.buttonFlagEnd, new EventHandler(this.onValueChange), new RecordPlayDiffColorBar.LabelsOperation(this.labelFlagBegin, this.labelBtnEnd, this.labelCurrentPlayFlag, this.labelPlaySelectionFlag),new RecordPlayDiffColorBar.DeleOnJumpToAnotherTime(OnJumpToAnotherTime));
            // Double buffering keeps the strip painted in Paint from flickering during mouse moves
            // and invalidations.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void RecordPlayProcessBarInitial(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        /// <summary>
        /// 时间段，包括轨迹数据
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="szGpsData"></param>
        public void setTimeSlice(DateTime begin, DateTime end, List<XmlGPSData> szGpsData)
        {
            this.m_BeginTicks = begin.Ticks;
            this.m_EndTicks = end.Ticks;
            // The slice span sets the scale for the flag buttons. The block strip uses its own
            // span from the first to the last GPS time.
            this.m_StrickTicks = this.m_EndTicks - this.m_BeginTicks;
            this.labelStartTime.Text = begin.ToString();
            this.labelEndTime.Text = end.ToString();

            // This call also rebuilds the block strip as a side effect of getSzTimesByXmlGpsData.
            this.recordPlayDiffColorBar.setSzTimes(getSzTimesByXmlGpsData(szGpsData));
        }

        /// <summary>
        /// The list keeps GPS order. buildRectangle takes the first and last entries as the range
        /// ends and treats consecutive differences as gaps, so the input is expected in ascending
        /// time and must not be empty.
        /// </summary>
        public List<long> getSzTimesByXmlGpsData(List<XmlGPSData> gpslist)
        {
            List<long> szValue = new List<long>(gpslist.Count);
            for( int i = 0 ; i < gpslist.Count ; i ++)
            {
                DateTime t = gpslist[i].time;
                szValue.Add(t.Ticks);
            }

            //构造轨迹时间块
            buildRectangle(szValue);

            return szValue;
        }

        /// <summary>
        /// The start button is placed so its right edge sits at beginTicks, and the end button so
        /// its left edge sits at endTicks, matching getButtonCurrentTicks. Example: bar X 125,
        /// width 500, button width 16, span 100 s, begin 20 s gives X = 109 + 100 = 209, so the
        /// right edge is at 225.
        /// </summary>
        public void setPlaySlice(long beginTicks, long endTicks)
        {
            Point point = this.recordPlayCommonBar1.Location;
            double num = point.X - this.buttonFlagStart.Width;
            // A begin at or before the slice start leaves the start button at its leftmost
            // position, just left of the bar.
            if ((beginTicks - this.m_BeginTicks) > 0L)
            {
                num = (long)((((beginTicks - this.m_BeginTicks) * 1.0) / ((double)this.m_StrickTicks) * this.recordPlayCommonBar1.Width) + num);
            }
            long num2 = endTicks - this.m_BeginTicks;
            double num3 = endTicks - this.m_EndTicks;
            // An end past the slice end is clamped to the right end of the bar.
            if (num3 > 0.0)
            {
                num2 = this.m_EndTicks - this.m_BeginTicks;
            }
            num2 = (long)(1.0 * num2 / ((double)this.m_StrickTicks) * this.recordPlayCommonBar1.Width + this.recordPlayCommonBar1.Location.X);
            // The Tags store the requested ticks unclamped, even when the buttons were clamped.
            this.setDateToButton(new Ticks(beginTicks, endTicks));
            this.buttonFlagStart.Location = new Point((int)num, this.buttonFlagStart.Location.Y);
            this.buttonFlagEnd.Location = new Point((int)num2, this.buttonFlagEnd.Location.Y);
            this.recordPlayDiffColorBar.on_Button_Flag_LocationChanged(this.buttonFlagStart, null);
        }

        public long Value
        {
            set
            {
                this.recordPlayDiffColorBar.setValue(value);
            }
        }

        /// <summary>
        /// Both buttons share this handler. The press point is in button coordinates and is the
        /// offset used by MouseMove during the drag.
        /// </summary>
        private void buttonFlagEnd_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Button btn = sender as Button;
                if (btn == this.buttonFlagStart)
                {
                    this.startPoint = e.Location;
                }
                else if (btn == this.buttonFlagEnd)
                {
                    this.endPoint = e.Location;
                }
            }
        }

        private void buttonFlagEnd_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Button btn = sender as Button;
                Point point = (btn == this.buttonFlagStart) ? this.startPoint : this.endPoint;
                // The button moves by the mouse's horizontal distance from the press point. Y
                // stays fixed.
                Point point2 = new Point(btn.Location.X + (e.X - point.X), btn.Location.Y);
                // When the buttons are a button width or less apart, the end button is pushed 10
                // px past the start button's right edge and the drag step is dropped.
                if ((this.buttonFlagEnd.Location.X - this.buttonFlagStart.Location.X) <= this.buttonFlagStart.Width)
                {
                    this.buttonFlagEnd.Location = new Point(this.buttonFlagStart.Location.X + this.buttonFlagStart.Width + 10, this.buttonFlagEnd.Location.Y);
                }
                else if ((point2.X >= (this.recordPlayCommonBar1.Location.X - this.buttonFlagStart.Width)) && (point2.X <= (this.recordPlayCommonBar1.Location.X + this.recordPlayCommonBar1.Width)))
                {
                    if ((this.buttonFlagEnd.Location.X - this.buttonFlagStart.Location.X) >= this.buttonFlagStart.Width)
                    {
                        btn.Location = point2;
                        // While dragging, the Tags follow the pixel positions. The playback range
                        // is only pushed on mouse-up through changeTicks.
                        this.setDateToButton(this.getButtonCurrentTicks);
                        this.recordPlayDiffColorBar.on_Button_LocationChanged(this.buttonFlagStart, null);
                    }
                }
            }
        }

        private void setDateToButton(Ticks ticks)
        {
            this.buttonFlagStart.Tag = ticks.beginTicks;
            this.buttonFlagEnd.Tag = ticks.endTicks;
        }

        

        private Ticks getButtonCurrentTicks
        {
            get
            {
                // The start tick is read at the start button's right edge and the end tick at the
                // end button's left edge. Both are a fraction of the bar width times
                // m_StrickTicks, added to m_BeginTicks.
                long beginTicks = (long)((((this.buttonFlagStart.Location.X + this.buttonFlagStart.Width) - this.recordPlayCommonBar1.Location.X) * 1.0) / ((double)this.recordPlayCommonBar1.Width) * this.m_StrickTicks + this.m_BeginTicks);
                long endTicks = (long)((((this.buttonFlagEnd.Location.X - this.recordPlayCommonBar1.Location.X) * 1.0) / ((double)this.recordPlayCommonBar1.Width)) * this.m_StrickTicks + this.m_BeginTicks);

                return new Ticks(beginTicks, endTicks);
            }
        }

        /// <summary>
        /// Shared by both buttons. The begin label is shifted left by the label width (taken from
        /// labelBtnEnd) minus the button width, so its right edge lines up with the start button's
        /// right edge. The end label starts at the end button's left edge.
        /// </summary>
        private void buttonFlagStart_LocationChanged(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == this.buttonFlagStart)
            {
                this.labelFlagBegin.Location = new Point(this.buttonFlagStart.Location.X - (this.labelBtnEnd.Width - this.buttonFlagStart.Width), this.labelFlagBegin.Location.Y);
            }
            else if (btn == this.buttonFlagEnd)
            {
                this.labelBtnEnd.Location = new Point(this.buttonFlagEnd.Location.X, this.labelBtnEnd.Location.Y);
            }
        }

        private void recordPlayDiffColorBar_MouseEnter(object sender, EventArgs e)
        {
            this.labelPlaySelectionFlag.Visible = true;
        }

        private void recordPlayDiffColorBar_MouseLeave(object sender, EventArgs e)
        {
            this.labelPlaySelectionFlag.Visible = false;
        }

        private void recordPlayDiffColorBar_MouseMove(object sender, MouseEventArgs e)
        {
            // Any move over the colour bar drops the strip tooltip.
            toolTipInfoShow.Hide(this);
            isToolTipShown = false;

            // e.X is in colour-bar coordinates. Adding the bar's X and subtracting half the label
            // width centres the label on the cursor.
            this.labelPlaySelectionFlag.Location = new Point(e.X + this.recordPlayDiffColorBar.Location.X - (this.labelPlaySelectionFlag.Width / 2), this.labelPlaySelectionFlag.Location.Y);

        }

        private void OnProgressBarValueChange()
        {
            // Centres the label at Value/Maximum of the colour bar's width. Example: Value at a
            // quarter of Maximum, bar X 100, width 400, label width 120 gives 100 + 100 - 60 =
            // 140.
            this.labelCurrentPlayFlag.Location = new Point((int)(((this.recordPlayDiffColorBar.Value * 1.0) / ((double)this.recordPlayDiffColorBar.Maximum)) * this.recordPlayDiffColorBar.Width + this.recordPlayDiffColorBar.Location.X - this.labelCurrentPlayFlag.Width / 2.0), this.labelCurrentPlayFlag.Location.Y);
        }

        /// <summary>
        /// Button positions and block geometry are fractions of this bar's width, so both are
        /// recomputed here. The Tags are the source of truth for the buttons.
        /// </summary>
        private void recordPlayCommonBar1_SizeChanged(object sender, EventArgs e)
        {
            this.OnProgressBarValueChange();
            if ((this.buttonFlagStart.Tag != null) && (this.buttonFlagEnd.Tag != null))
            {
                long beginTicks = (long)this.buttonFlagStart.Tag;
                long endTicks = (long)this.buttonFlagEnd.Tag;
                this.setPlaySlice(beginTicks, endTicks);
                this.OnProgressBarValueChange();

            }

            //轨迹矩形重画
            if(RectangleInfoRecord.bIsDraw)
            {
                RectangleInfoRecord.bIsDraw = false;
                // Only the width is refreshed, and m_point keeps the origin from the last
                // buildRectangle. Clearing bIsDraw around the update stops a paint with mixed
                // values.
                RectangleInfoRecord.m_width = this.recordPlayCommonBar1.Width;
                RectangleInfoRecord.bIsDraw = true;
                Invalidate();
            }
        }

        private void onValueChange(object sender, EventArgs e)
        {
            OnProgressBarValueChange();
        }

        private void recordPlayDiffColorBar_SizeChanged(object sender, EventArgs e)
        {
        }

        private void buttonFlag_MouseUp(object sender, MouseEventArgs e)
        {
            // Finalises the colour bar from the released button, re-centres the play label, then
            // sends the Tag range to playback.
            this.recordPlayDiffColorBar.on_Button_Flag_LocationChanged(sender, null);
            this.OnProgressBarValueChange();
            this.changeTicks();
        }

        public void OnJumpToAnotherTime(long timeTicks)
        {
            m_globalParam.recordPlay.JumpToDesTicks(timeTicks);
        }

        private void changeTicks()
        {
            // Both Tags must already hold boxed longs, from setPlaySlice or a drag.
            long beginTicks = (long)this.buttonFlagStart.Tag;
            long endTicks = (long)this.buttonFlagEnd.Tag;
            Ticks ticks = new Ticks(beginTicks, endTicks);

            m_globalParam.recordPlay.changeTicks(ticks);
        }

        /// <summary>
        /// One tooltip is reused for every block hover. Both colour-bar moves and disabling the
        /// control hide it.
        /// </summary>
        private ToolTip toolTipInfoShow = new ToolTip();
        /// <summary>
        /// Disabling resets the colour bar value, stops strip drawing and hides the tooltip.
        /// Enabling leaves bIsDraw alone, so the strip returns only after the next buildRectangle.
        /// </summary>
        public void reset(bool bIsEnable)
        {
           
            if (bIsEnable)
            {
                this.Enabled = true;
                this.recordPlayDiffColorBar.Enabled = true;
            }
            else
            {
                this.Enabled = false;
                this.recordPlayDiffColorBar.Enabled = false;
                this.recordPlayDiffColorBar.Value = 0;
               
                RectangleInfoRecord.bIsDraw = false;
                toolTipInfoShow.Hide(this);
                isToolTipShown = false;
                Invalidate();
            }

            this.labelBtnEnd.Visible = bIsEnable;
            this.labelCurrentPlayFlag.Visible = bIsEnable;
            this.labelFlagBegin.Visible = bIsEnable;
            this.labelStartTime.Visible = bIsEnable;
            this.labelEndTime.Visible = bIsEnable;
        }


        /// <summary>
        /// Walks consecutive sample pairs and groups them into runs of one state. When the state
        /// flips, i steps back one so the boundary sample both ends one block and starts the next.
        /// Example in seconds: times 0,1,2,20,21 give blocks [0,2] EFFECTIVE, [2,20] INVALID and
        /// [20,21] EFFECTIVE. With a single sample no block is produced.
        /// </summary>
        private void buildRectangle( List<long> m_szTime)
        {
            // Drawing is off while the static geometry is reset, so a paint in between cannot use
            // half-built state.
            RectangleInfoRecord.bIsDraw = false;

            List<RectangleInfoRecord> szRectangle = new List<RectangleInfoRecord>();

            long m_total = m_szTime[m_szTime.Count - 1] - m_szTime[0];

            Point point = new Point(this.recordPlayCommonBar1.Location.X, this.recordPlayCommonBar1.Location.Y);
            RectangleInfoRecord.initRectangle(m_total, this.recordPlayCommonBar1.Width, point);

            bool bRefreshBeginTime = true;

            RectangleInfoRecord record = null;

            long timeBeginTicks = 0;
            long timeEndTicks = 0;

            for (int i = 0; i < m_szTime.Count; )
            {
                if (bRefreshBeginTime)
                {
                    timeBeginTicks = m_szTime[i] - m_szTime[0];

                    // Every block is based on the first sample, so its offsets and m_total share
                    // one origin.
                    record = new RectangleInfoRecord(m_szTime[0]);

                    bRefreshBeginTime = false;

                    i++;

                }
                else
                {
                    RectangleInfoRecord.Effectiveness effective = RectangleInfoRecord.Effectiveness.EFFECTIVE;

                    if ((m_szTime[i] - m_szTime[i - 1]) > RectangleInfoRecord.intervalSlice)
                    {
                        effective = RectangleInfoRecord.Effectiveness.INVALID;
                    }

                    bool bSameState = record.setEffective(effective);
                    // A block is closed on a state change or at the last sample. On a change i has
                    // not moved, so the decrement makes i point back at the previous sample.
                    if (!bSameState || (i == m_szTime.Count - 1))
                    {
                        if (!bSameState)
                        {
                            i--;
                        }

                        timeEndTicks = m_szTime[i] - m_szTime[0];

                        record.setTicks(timeBeginTicks, timeEndTicks);

                        szRectangle.Add(record);
                        bRefreshBeginTime = true;

                        // Stops the loop after the final block. Otherwise the refresh branch would
                        // run again with no samples left.
                        if (i == (m_szTime.Count - 1))
                        {
                            break;
                        }

                    }
                    else
                    {
                        i++;
                    }
                }
            }

            this.szRectangle = szRectangle;

            RectangleInfoRecord.bIsDraw = true;
            Invalidate();

        }


        /// <summary>
        /// The grey band is drawn first, then only EFFECTIVE blocks on top, so gaps show as bare
        /// band.
        /// </summary>
        private void RecordPlayProcessBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (RectangleInfoRecord.bIsDraw)
            {
                Rectangle rect = RectangleInfoRecord.BackRectangle;
                g.FillRectangle(RectangleInfoRecord.brushback, rect.X, rect.Y, rect.Width, rect.Height);

                foreach (RectangleInfoRecord record in this.szRectangle)
                {
                    if (record.isEffective)
                    {
                        rect = record.rectangleF;
                        g.FillRectangle(record.brush, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
            
        }

        private void RecordPlayProcessBar_MouseMove(object sender, MouseEventArgs e)
        {
            if(RectangleInfoRecord.bIsDraw)
            {
                Rectangle back = RectangleInfoRecord.BackRectangle;

                // Hover handling only runs inside the band. Leaving it hides the tooltip.
                if (RectangleInfoRecord.isLocationInRectangle(e.Location, back))
                {
                    bool isChanged = false;
                    RectangleInfoRecord record = RectangleInfoRecord.getRecordByLocation(e.Location, this.szRectangle, out isChanged);
                    if (record != null)
                    {
                        if (!isToolTipShown || isChanged)
                        {
                            Rectangle loc = record.rectangleF;
                            isToolTipShown = true;
                            // The tooltip is centred on the block horizontally and placed 8 px
                            // above a point one band height above the band's top, in this
                            // control's client coordinates.
                            toolTipInfoShow.Show(record.getTimeSliceDes(), this, (int)(loc.X + loc.Width / 2.0), back.Y - back.Height - 8);
                        }
                    }
                }
                else if (isToolTipShown)
                {
                    toolTipInfoShow.Hide(this);
                    isToolTipShown = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the labels, flag buttons, colour bar and common bar. Both flag
        /// buttons get the same mouse and location handlers, and those handlers tell the buttons
        /// apart by sender. Paint and MouseMove are hooked for the block strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStartTime = new Label();
            this.labelEndTime = new Label();
            this.buttonFlagStart = new Button();
            this.buttonFlagEnd = new Button();
            this.labelFlagBegin = new Label();
            this.labelBtnEnd = new Label();
            this.labelPlaySelectionFlag = new Label();
            this.labelCurrentPlayFlag = new Label();
            this.recordPlayDiffColorBar = new RecordPlayDiffColorBar();
            this.recordPlayCommonBar1 = new RecordPlayCommonBar();
            base.SuspendLayout();
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelStartTime.Location = new Point(3, 0x17);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new Size(0x77, 12);
            this.labelStartTime.TabIndex = 0x16;
            this.labelStartTime.Text = "0000/00/00 00:00:00";
            this.labelStartTime.TextAlign = ContentAlignment.MiddleRight;
            this.labelEndTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelEndTime.Location = new Point(0x289, 0x16);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new Size(0x77, 12);
            this.labelEndTime.TabIndex = 0x15;
            this.labelEndTime.Text = "0000/00/00 00:00:00";
            this.labelEndTime.TextAlign = ContentAlignment.MiddleRight;
            this.buttonFlagStart.FlatStyle = FlatStyle.Popup;
            this.buttonFlagStart.Location = new Point(0xb0, 15);
            this.buttonFlagStart.Name = "buttonFlagStart";
            this.buttonFlagStart.Size = new Size(0x10, 0x19);
            this.buttonFlagStart.TabIndex = 0x19;
            this.buttonFlagStart.UseVisualStyleBackColor = true;
            this.buttonFlagStart.LocationChanged += new EventHandler(this.buttonFlagStart_LocationChanged);
            this.buttonFlagStart.MouseDown += new MouseEventHandler(this.buttonFlagEnd_MouseDown);
            this.buttonFlagStart.MouseMove += new MouseEventHandler(this.buttonFlagEnd_MouseMove);
            this.buttonFlagStart.MouseUp += new MouseEventHandler(this.buttonFlag_MouseUp);
            this.buttonFlagEnd.FlatStyle = FlatStyle.Popup;
            this.buttonFlagEnd.Location = new Point(0xd4, 15);
            this.buttonFlagEnd.Name = "buttonFlagEnd";
            this.buttonFlagEnd.Size = new Size(0x10, 0x19);
            this.buttonFlagEnd.TabIndex = 0x1a;
            this.buttonFlagEnd.UseVisualStyleBackColor = true;
            this.buttonFlagEnd.LocationChanged += new EventHandler(this.buttonFlagStart_LocationChanged);
            this.buttonFlagEnd.MouseDown += new MouseEventHandler(this.buttonFlagEnd_MouseDown);
            this.buttonFlagEnd.MouseMove += new MouseEventHandler(this.buttonFlagEnd_MouseMove);
            this.buttonFlagEnd.MouseUp += new MouseEventHandler(this.buttonFlag_MouseUp);
            this.labelFlagBegin.AutoSize = true;
            this.labelFlagBegin.BackColor = Color.Transparent;
            this.labelFlagBegin.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelFlagBegin.Location = new Point(0x68, 3);
            this.labelFlagBegin.Name = "labelFlagBegin";
            this.labelFlagBegin.Size = new Size(0x77, 12);
            this.labelFlagBegin.TabIndex = 0x1d;
            this.labelFlagBegin.Text = "0000/00/00 00:00:00";
            this.labelFlagBegin.TextAlign = ContentAlignment.MiddleRight;
            this.labelBtnEnd.AutoSize = true;
            this.labelBtnEnd.BackColor = Color.Transparent;
            this.labelBtnEnd.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelBtnEnd.Location = new Point(0x217, 3);
            this.labelBtnEnd.Name = "labelBtnEnd";
            this.labelBtnEnd.Size = new Size(0x77, 12);
            this.labelBtnEnd.TabIndex = 30;
            this.labelBtnEnd.Text = "0000/00/00 00:00:00";
            this.labelBtnEnd.TextAlign = ContentAlignment.MiddleRight;
            this.labelPlaySelectionFlag.AutoSize = true;
            this.labelPlaySelectionFlag.BackColor = Color.Transparent;
            this.labelPlaySelectionFlag.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelPlaySelectionFlag.Location = new Point(0x117, 3);
            this.labelPlaySelectionFlag.Name = "labelPlaySelectionFlag";
            this.labelPlaySelectionFlag.Size = new Size(0x77, 12);
            this.labelPlaySelectionFlag.TabIndex = 0x1f;
            this.labelPlaySelectionFlag.Text = "0000/00/00 00:00:00";
            this.labelPlaySelectionFlag.TextAlign = ContentAlignment.MiddleRight;
            this.labelPlaySelectionFlag.Visible = false;
            this.labelCurrentPlayFlag.AutoSize = true;
            this.labelCurrentPlayFlag.BackColor = Color.Transparent;
            this.labelCurrentPlayFlag.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.labelCurrentPlayFlag.Location = new Point(0x182, 0x27);
            this.labelCurrentPlayFlag.Name = "labelCurrentPlayFlag";
            this.labelCurrentPlayFlag.Size = new Size(0x77, 12);
            this.labelCurrentPlayFlag.TabIndex = 0x20;
            this.labelCurrentPlayFlag.Text = "0000/00/00 00:00:00";
            this.labelCurrentPlayFlag.TextAlign = ContentAlignment.MiddleRight;
            this.recordPlayDiffColorBar.BackColor = SystemColors.MenuHighlight;
            this.recordPlayDiffColorBar.ForeColor = SystemColors.ScrollBar;
            this.recordPlayDiffColorBar.Location = new Point(0xc0, 20);
            this.recordPlayDiffColorBar.Maximum = 0x2710;
            this.recordPlayDiffColorBar.Name = "recordPlayDiffColorBar";
            this.recordPlayDiffColorBar.OnJumpToAnotherTime = null;
            this.recordPlayDiffColorBar.Size = new Size(20, 0x10);
            this.recordPlayDiffColorBar.TabIndex = 0x1b;
            this.recordPlayDiffColorBar.Value = 30;
            this.recordPlayDiffColorBar.SizeChanged += new EventHandler(this.recordPlayDiffColorBar_SizeChanged);
            this.recordPlayDiffColorBar.MouseEnter += new EventHandler(this.recordPlayDiffColorBar_MouseEnter);
            this.recordPlayDiffColorBar.MouseLeave += new EventHandler(this.recordPlayDiffColorBar_MouseLeave);
            this.recordPlayDiffColorBar.MouseMove += new MouseEventHandler(this.recordPlayDiffColorBar_MouseMove);
            this.recordPlayCommonBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.recordPlayCommonBar1.BackColor = SystemColors.ActiveBorder;
            this.recordPlayCommonBar1.Location = new Point(0x7d, 20);
            this.recordPlayCommonBar1.Name = "recordPlayCommonBar1";
            this.recordPlayCommonBar1.Size = new Size(0x1f7, 0x10);
            this.recordPlayCommonBar1.TabIndex = 0x1c;
            this.recordPlayCommonBar1.SizeChanged += new EventHandler(this.recordPlayCommonBar1_SizeChanged);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.buttonFlagStart);
            base.Controls.Add(this.buttonFlagEnd);
            base.Controls.Add(this.labelCurrentPlayFlag);
            base.Controls.Add(this.labelPlaySelectionFlag);
            base.Controls.Add(this.labelBtnEnd);
            base.Controls.Add(this.labelFlagBegin);
            base.Controls.Add(this.recordPlayDiffColorBar);
            base.Controls.Add(this.labelStartTime);
            base.Controls.Add(this.labelEndTime);
            base.Controls.Add(this.recordPlayCommonBar1);
            base.Name = "RecordPlayProcessBar";
            base.Size = new Size(0x303, 0x79);
            this.Paint += new PaintEventHandler(RecordPlayProcessBar_Paint);
            this.MouseMove += new MouseEventHandler(RecordPlayProcessBar_MouseMove);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
