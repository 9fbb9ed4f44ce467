/*
 * A custom-drawn progress bar that maps a time range, given as DateTime ticks, onto the bar's
 * 0..Maximum value range and mirrors the times into four labels. initial must be called first: it
 * wires the value-changed callback, the mouse handlers, the flag buttons' LocationChanged events
 * and the LabelsOperation that every later update writes to. The two flag buttons carry the range
 * ends as long values in their Tag. Hovering turns the mouse X into a time, getTicks snaps it to
 * the nearest earlier entry of the list given to setSzTimes, and clicking jumps to that time
 * through OnJumpToAnotherTime and setValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    class RecordPlayDiffColorBar : System.Windows.Forms.ProgressBar
    {
        public RecordPlayDiffColorBar()
        {
            // UserPaint makes OnPaint below draw the whole control in place of the system progress
            // bar.
            this.SetStyle(ControlStyles.UserPaint, true);
            // setValue scales each time onto 0..Maximum, so a large Maximum lets small time steps
            // still change Value.
            Maximum = 100000000;
        }

        /// <summary>
        /// 进度条点击移动时间的响应
        /// </summary>
        /// <param name="timeTicks"></param>
        public delegate void DeleOnJumpToAnotherTime(long timeTicks);
        /// <summary>
        /// Called with the clicked time, but only when that time lies within [m_BeginTicks,
        /// m_EndTicks).
        /// </summary>
        public DeleOnJumpToAnotherTime OnJumpToAnotherTime
        {
            set;
            get;
        }

        long m_BeginTicks;
        /// <summary>
        /// m_BeginTicks, m_EndTicks and m_StrideTicks are set from the flag buttons' Tags in
        /// on_Button_Flag_LocationChanged.
        /// </summary>
        long m_EndTicks;
        //时间总跨度和进度条总长度的比例
        long m_StrideTicks;
        //当前在进度条上鼠标指向的时间
        long m_SuddlyTicks;

        Button m_startFlag = null;
        Button m_endFlag = null;

        /// <summary>
        /// Stays false until setValue first changes Value, and OnPaint draws nothing until then.
        /// </summary>
        bool isDraw = false;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (isDraw == false)
            {
                return;
            }

            SolidBrush tSb = null;

            #region 绘制背景色
            Rectangle tRec = new Rectangle(0, 0, this.Width, this.Height);
            // The background is inset 1 px on each side and turns gray when the control is
            // disabled.
            e.Graphics.FillRectangle(
                new SolidBrush(this.Enabled ? this.BackColor : Color.Gray),
                1, 1, tRec.Width - 2, tRec.Height - 2);
            #endregion

            #region 绘制进度色
            tRec.Height -= 4;
            // The filled width is proportional to Value/Maximum, less 4 px for the 2 px inset on
            // both sides. For example, width 404 at half of Maximum gives 202 - 4 = 198 px.
            tRec.Width = (int)((double)tRec.Width * ((double)Value / (double)Maximum)) - 4;
            tSb = new SolidBrush(this.Enabled ? this.ForeColor : Color.Gray);
            e.Graphics.FillRectangle(tSb, 2, 2, tRec.Width, tRec.Height);
            #endregion
        }

        public void initial(Button startFlag, Button endFlag, EventHandler onValueChange, LabelsOperation labelsOperation, DeleOnJumpToAnotherTime onJumpToAnotherTime)
        {
            m_startFlag = startFlag;
            m_endFlag = endFlag;
            m_LabelsOperation = labelsOperation;
            
            // ValueHasChange is raised by every accepted setValue, so it must be wired before
            // setValue runs.
            ValueHasChange += onValueChange;
            this.MouseMove += RecordPlayDiffColorBar_MouseMove;
            this.Click += RecordPlayDiffColorBar_Click;
            
            // Moving either flag refreshes the begin and end labels through
            // on_Button_LocationChanged.
            m_startFlag.LocationChanged += on_Button_LocationChanged;
            m_endFlag.LocationChanged += on_Button_LocationChanged;

            this.OnJumpToAnotherTime = onJumpToAnotherTime;
        }

        List<long> m_szTime = null;

        public void setSzTimes(List<long> m_szTime) {
            this.m_szTime = m_szTime;
        }

        /// <summary>
        /// setValue runs even when the callback is skipped, and it ignores times before
        /// m_BeginTicks by itself.
        /// </summary>
        void RecordPlayDiffColorBar_Click(object sender, EventArgs e)
        {
            if (OnJumpToAnotherTime != null)
            {
                if (m_SuddlyTicks >= m_BeginTicks && m_SuddlyTicks < m_EndTicks)
                {
                    OnJumpToAnotherTime.Invoke(m_SuddlyTicks);
                }
            }
            this.setValue(m_SuddlyTicks);
        }

        void RecordPlayDiffColorBar_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Linear mapping from pixel to time. With Width 200, X 50, begin 1000 and stride
                // 800, the result is 50/200*800 + 1000 = 1200.
                m_SuddlyTicks = (long)((double)e.Location.X / this.Width * m_StrideTicks + m_BeginTicks);
                //对齐
                m_SuddlyTicks = getTicks(m_SuddlyTicks); 
                //更新文字
                m_LabelsOperation.M_Suddly = new DateTime(m_SuddlyTicks);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 时间对齐,找到最近的有数据的一个值
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        long getTicks(long src)
        {
            // Snaps to the nearest earlier entry of the list, which is assumed to be sorted
            // ascending. With [100, 200, 300]: 50 gives 100, 250 gives 200, 350 gives 300. With no
            // list, src comes back unchanged.
            if (m_szTime != null)
            {
                if (src < m_szTime[0])
                {
                    return m_szTime[0];
                }

                long lastTime = m_szTime[m_szTime.Count - 1];
                if (src > m_szTime[m_szTime.Count - 1])
                {
                    return lastTime;
                }

                // The loop stops before the last entry, so a value equal to the last time falls
                // through and is returned as src, which is the same number.
                for (int i = 0; i < m_szTime.Count - 1; i++)
                {
                    if (m_szTime[i] == src)
                    {
                        return m_szTime[i];
                    }

                    if (m_szTime[i] < src && src < m_szTime[i + 1])
                    {
                        return m_szTime[i];
                    }
                }
            }

            return src;
        }

        //标志位大小变化，比如初始化的时候
        public void on_Button_Flag_LocationChanged(object sender, EventArgs e)
        {
            Button tBtn = sender as Button;
            if (tBtn != null)
            {
                // The bar spans the gap between the flags: its width is the end flag's X minus the
                // start flag's X minus the end flag's width.
                this.Width = m_endFlag.Location.X - m_startFlag.Location.X - m_endFlag.Width;
                if (tBtn == m_startFlag)
                {
                    // Only a move of the start flag shifts the bar, placing it just right of that
                    // flag.
                    this.Location = new Point(m_startFlag.Location.X + m_startFlag.Width, this.Location.Y);
                }
                // Both Tags must hold boxed long values, or the casts throw.
                m_BeginTicks = (long)m_startFlag.Tag;
                m_EndTicks = (long)m_endFlag.Tag;
                m_StrideTicks = m_EndTicks - m_BeginTicks;
                m_LabelsOperation.M_Begin = new DateTime(m_BeginTicks);
                m_LabelsOperation.M_End = new DateTime(m_EndTicks);
            }
        }
        //标志位位置变化，比如点击切换
        public void on_Button_LocationChanged(object sender, EventArgs e)
        {
            Button tBtn = sender as Button;
            // Only the labels are updated here, snapped through getTicks. The range fields and the
            // bar's geometry stay as they are.
            if (tBtn != null && m_startFlag.Tag != null)
            {
                long m_BeginTicks1 = getTicks((long)m_startFlag.Tag);
                long m_EndTicks1 = getTicks((long)m_endFlag.Tag);
                m_LabelsOperation.M_Begin = new DateTime(m_BeginTicks1);
                m_LabelsOperation.M_End = new DateTime(m_EndTicks1);
            }
        }
        private event EventHandler ValueHasChange;//定义事件
        public void setValue(long ticks){
            long tSetValue = ticks; ;
            //进度条长度不能为0
            //尺度长度不能负数
            if (m_EndTicks - m_BeginTicks != 0 && tSetValue - m_BeginTicks >= 0)
            {
                // Example: begin 1000, end 2000, ticks 1500 gives 0.5 * 100000000 = 50000000.
                int tCalcValue = (int)((double)(tSetValue - m_BeginTicks) /
                                        (m_EndTicks - m_BeginTicks) * Maximum);
                // Times past m_EndTicks give values above Maximum and are dropped, leaving Value
                // and the labels unchanged.
                if (tCalcValue > Maximum || tCalcValue < 0)
                {
                    return;
                }
                if ((int)Value != tCalcValue)
                {
                    isDraw = true;
                }
                Value = tCalcValue;
                m_LabelsOperation.M_Current = new DateTime(tSetValue);
                // The event is raised even when Value did not change.
                ValueHasChange(this, null);
            }
        }


        /// <summary>
        /// Pairs each of the four labels with a DateTime. Setting a property stores the time and
        /// rewrites that label's text at once, so the labels must be non-null before any property
        /// is set.
        /// </summary>
        public class LabelsOperation
        {
            Label m_Begin = null;
            Label m_End = null;
            Label m_Current = null;
            Label m_Suddly = null;
            public LabelsOperation(Label begin, Label end, Label current, Label suddly)
            {
                this.m_Begin = begin;
                this.m_End = end;
                this.m_Current = current;
                this.m_Suddly = suddly;
            }
            DateTime m_BeginD = new DateTime();
            DateTime m_EndD = new DateTime();
            DateTime m_CurrentD = new DateTime();
            DateTime m_SuddlyD = new DateTime();
            public DateTime M_Begin
            {
                set
                {
                    this.m_BeginD = value;
                    m_Begin.Text = value.ToString("");
                }
                get
                {
                    return m_BeginD;
                }
            }
            public DateTime M_End
            {
                set
                {
                    this.m_EndD = value;
                    m_End.Text = value.ToString("");
                }
                get
                {
                    return m_EndD;
                }
            }
            public DateTime M_Current
            {
                set
                {
                    this.m_CurrentD = value;
                    m_Current.Text = value.ToString("");
                }
                get
                {
                    return m_CurrentD;
                }
            }
            public DateTime M_Suddly
            {
                set
                {
                    this.m_SuddlyD = value;
                    m_Suddly.Text = value.ToString("");
                }
                get
                {
                    return m_SuddlyD;
                }
            }
        }

        LabelsOperation m_LabelsOperation = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecordPlayDiffColorBar
            // 
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ResumeLayout(false);

        }
    }
}
