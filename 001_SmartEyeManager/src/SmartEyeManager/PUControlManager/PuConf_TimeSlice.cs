/*
 * Core of the time-slice editor, with one cell per day and period held by the grid. Each day's
 * cells are wrapped in a TimeSliceWeek that keeps them from overlapping. When a cell is edited,
 * checkTime sorts the day's other non-empty cells by start and builds the free gaps between them.
 * It then classifies where the edited cell's ends fall and moves or clamps the cell into a gap.
 * Before values are read out, a merge pass joins touching cells into the lower-numbered period.
 * The control also tracks the focused cell and forwards selection changes to one registered
 * receiver.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using SelraRix;
using RectangleWeekData = SmartEyeManager.PUControlManager.PuConf_TimeSliceV2.RectangleWeekData;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_TimeSlice : UserControl
    {
        /// <summary>
        /// Callback contract for the single listener registered through regReceived; it is told
        /// which day and period became selected.
        /// </summary>
        public interface ReceivedTimeSliceInterface
        {
            void onSelectedTimeSlice(TimeSliceDes timeSliceDes);
        }

        #region variable
        private WeekLabel[] weekList = new WeekLabel[7];
        private PeriodLabel[] periodList = new PeriodLabel[7];
        /// <summary>
        /// One overlap checker per day, indexed by the day's numeric value and filled by
        /// initialDes.
        /// </summary>
        private TimeSliceWeek[] timeSliceWeekArray = new TimeSliceWeek[7];

        /// <summary>
        /// Cleared while setSelectItem changes the combo boxes from code, so their change handler
        /// does not refocus the grid in response.
        /// </summary>
        private bool isEnableSliceFocus = true;
        /// <summary>
        /// Enum.GetValues returns the values sorted by value, so loops over these arrays visit
        /// Sunday to Saturday and FIRST to SIXTH in order.
        /// </summary>
        private Array weekArray = Enum.GetValues(typeof(Enum_Week));
        private Array periodArray = Enum.GetValues(typeof(Enum_Period));
        #endregion "variable"

        #region "enum"
        /// <summary>
        /// The numeric values 0 to 6 double as indexes into the per-day arrays and into
        /// max_Time_Slice.
        /// </summary>
        public enum Enum_Week
        {
            E_SUNDAY,
            E_MONDAY,
            E_TUESDAY,
            E_WEDNESDAY,
            E_THURSDAY,
            E_FRIDAY,
            E_SATURDAY,
        };

        /// <summary>
        /// Values 0 to 5 index a day's period cells and the maxTimeSlice entries.
        /// </summary>
        public enum Enum_Period { FIRST, SECOND, THIRD, FOURTH, FIFTH, SIXTH };

        /// <summary>
        /// Direction of the latest picker edit: DECREASE when a time moved earlier, INCREASE
        /// otherwise. checkTime uses it to choose which neighbouring gap the edited cell is pushed
        /// into.
        /// </summary>
        private enum Enum_dtP_trend { NONE, INCREASE, DECREASE };

        #endregion "enum"
        #region "class define"

        public class TimeSliceDes
        {
            #region "variable"
            public int iWeek;
            /// <summary>
            /// Kept as an int; the enum view casts on read and converts back on write.
            /// </summary>
            public Enum_Week eWeek
            {
                get { return (Enum_Week)iWeek; }
                set { iWeek = value.EnumToInt(); }
            }

            public int iPeriod;
            public Enum_Period ePeriod
            {
                get { return (Enum_Period)iPeriod; }
            }
            #endregion "variable"
            #region "functions"
            /// <summary>
            /// Negative indexes become 0, so (-3, 2) gives Sunday, period 2; values above the range
            /// are stored unchanged.
            /// </summary>
            public TimeSliceDes(int iWeek, int iPeriod)
            {
                if (iWeek >= 0)
                    this.iWeek = iWeek;
                else
                    this.iWeek = 0;
                if (iPeriod >= 0)
                    this.iPeriod = iPeriod;
                else
                    this.iPeriod = 0;

            }
            public TimeSliceDes(Enum_Week eWeek, Enum_Period ePeriod)
            {
                iWeek = eWeek.EnumToInt();
                iPeriod = ePeriod.EnumToInt();
            }
            #endregion "functions"
        }
        /// <summary>
        /// Label that only carries a day and a period for the designer; unlike WeekLabel, it does
        /// not change its own text.
        /// </summary>
        private class ContentLabel : Label
        {
            #region "variable"
            public Enum_Week eWeek { set; get; }
            public Enum_Period ePeriod { set; get; }
            #endregion "functions"
        }

        /// <summary>
        /// Keeps one day's period cells from overlapping. It calls SetDateTime, Clean and
        /// UpdateDisplay on the RectangleWeekData objects it was given, so its adjustments act on
        /// the cells the grid shows.
        /// </summary>
        private class TimeSliceWeek
        {
            #region "variable"
            /// <summary>
            /// Where the edited cell's ends fall relative to one free gap: END_OUT_OF_RANGE means
            /// only its end is inside, BEGIN_OUT_OF_RANGE only its begin, ALL_In_SAME_RANGE both
            /// and NONE_OUT_OF_RANGE neither. OUT_NULL marks a gap that was not checked.
            /// </summary>
            private enum Enum_Result
            {
                END_OUT_OF_RANGE,
                NONE_OUT_OF_RANGE,
                ALL_In_SAME_RANGE,
                BEGIN_OUT_OF_RANGE,
                OUT_NULL,                
            }
            /// <summary>
            /// Free gaps rebuilt by each checkTime call: entry i lies between the (i-1)th and ith
            /// sorted cells, and the outer gaps are open-ended at Zero and Max.
            /// </summary>
            private sliceCell[] sliceCellArray;
            private RectangleWeekData[] _TimeSliceWeekArray;

            /// <summary>
            /// Number of other non-empty cells found by the latest checkTime; gap slots 0 to
            /// valuableData are filled.
            /// </summary>
            private int valuableData;
            /// <summary>
            /// Scratch buffers reused as sorted period lists, ePA by checkTime and ePAAppay by the
            /// merge pass; only the first valuableData or applyCount entries are meaningful.
            /// </summary>
            private Enum_Period[] ePA = (Enum_Period[])Enum.GetValues(typeof(Enum_Period));
            private Enum_Period[] ePAAppay = (Enum_Period[])Enum.GetValues(typeof(Enum_Period));
            private Enum_Week mEWeek;
            public Date_Time_Check LastDate { get { return _lastDate; } }
            /// <summary>
            /// Set by checkTime to the times it recorded or gave the edited cell.
            /// </summary>
            private Date_Time_Check _lastDate = new Date_Time_Check();
            private int applyCount = 0;
            #endregion "variable"
            #region "functions"

            #region "const functions"
            public TimeSliceWeek(RectangleWeekData[] TimeSliceWeekArray, Enum_Week eWeek)
            {
                _TimeSliceWeekArray = TimeSliceWeekArray;
                 mEWeek = eWeek;
            }
            #endregion "const functions"

            #region "private functions"
            /// <summary>
            /// Finds the gap next to the existing cell that contains the edited end point. Gap i
            /// ends where sorted cell i begins and gap i+1 starts where it ends, so the test asks
            /// whether the point lies inside cell i. DECREASE then returns gap i and INCREASE gap
            /// i+1. Example: with cells 08:00-10:00 and 12:00-14:00 and a begin at 09:00, DECREASE
            /// gives 0 and INCREASE gives 1. The result is -1 when one gap holds the whole edited
            /// cell or the point lies in no cell.
            /// </summary>
            private int getNearestCellBydt(bool isBegin, Enum_dtP_trend eTrend,RectangleWeekData sCell)
            {
                //先判断各个块之间的总体相对位置
                if (getNearestCellByEnum_Result(Enum_Result.ALL_In_SAME_RANGE) != null)
                {
                    return -1;
                }
                date_Time_Check _dtCheckMax;
                if (isBegin)
                {
                    _dtCheckMax = (date_Time_Check)sCell.begin;
                }
                else
                {
                    _dtCheckMax = (date_Time_Check)sCell.end;
                }
                for (int i = 0; i < valuableData; i++)
                {
                    if (sliceCellArray[i].dtEnd <= _dtCheckMax && _dtCheckMax <= sliceCellArray[i + 1].dtBegin)
                    {
                        if (eTrend == Enum_dtP_trend.DECREASE)
                            return i;
                        else if (eTrend == Enum_dtP_trend.INCREASE)
                            return i + 1;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Returns the first classified gap with the given result, skipping the null slots past
            /// valuableData, or null if there is none.
            /// </summary>
            private sliceCell getNearestCellByEnum_Result(Enum_Result eResult)
            {
                foreach (sliceCell item in sliceCellArray)
                {
                    if (item == null)
                        continue;
                    if (item.eResult == eResult)
                        return item;
                }

                return null;
            }
            #endregion "private functions"
            #region "public functions"

            /// <summary>
            /// Returns true when sCell is kept as set and false when it was moved or clamped. The
            /// steps are: insertion-sort the other non-empty cells by begin, build the gaps around
            /// them and classify each gap against sCell. Then, if the edited end lies inside
            /// another cell, push sCell into a neighbouring gap; otherwise clamp its far end to the
            /// gap that holds the edited end.
            /// </summary>
            public bool checkTime(RectangleWeekData sCell, Enum_dtP_trend eTrend, bool isBegin)
            {
                bool _result = true;
                if (!sCell.isValuable())//0度不会记录在暂存区。
                    return _result;

                valuableData = 0;
                foreach (RectangleWeekData item in _TimeSliceWeekArray)
                {
                    //待检测的过滤掉0度的块
                    if (sCell == item || item.isZero())
                    {
                        continue;
                    }
                    if (valuableData == 0)
                    {
                        ePA[0] = item.m_timeSliceDes.ePeriod;
                    }
                    else
                    {
                        //生序排序
                        int j;
                        // Insertion sort by begin: an item that starts at or before an existing
                        // entry goes ahead of it after the tail shifts one slot right, so among
                        // equal begins the later-seen cell comes first.
                        for (j = 0; j < valuableData; j++)
                        {
                            if (item.begin <= _TimeSliceWeekArray[(ePA[j]).EnumToInt()].begin)
                            {
                                for (int k = valuableData; k > j; k--)
                                    ePA[k] = ePA[k - 1];
                                break;
                            }
                        }
                        ePA[j] = item.m_timeSliceDes.ePeriod;
                    }
                    valuableData++;
                }
                if (valuableData == 0)//没有可调整时间段
                {
                    return true;
                }
                #region "sliceCellArray refact"
                sliceCellArray = new sliceCell[7];//slice在当前周里，所以有7个情况，包括与自己的重合。
                #region "refaction"
                RectangleWeekData rBegin, rEnd;
                // Builds valuableData+1 gaps. With sorted cells A and B they are [Zero, A.begin],
                // [A.end, B.begin] and [B.end, Max].
                for (int i = 0; i <= valuableData; i++)
                {
                     rBegin = rEnd = null;
                     if (i != 0)
                        rBegin = _TimeSliceWeekArray[ePA[i - 1].EnumToInt()];
                    if (i != valuableData)
                        rEnd = _TimeSliceWeekArray[ePA[i].EnumToInt()];

                    sliceCellArray[i] = new sliceCell(rBegin, rEnd);
                }
                #endregion "refaction."
                #endregion "sliceCellArray refact"

                #region "处理溢出"
                if (valuableData > 0)
                {
                    checkCell(sCell);//检查各个slice的状态
                    int _iInsertPoint;
                    _iInsertPoint = getNearestCellBydt(isBegin, eTrend, sCell);//最近的插入之处
                    if (_iInsertPoint != -1)//挤压处理
                    {
                        // The current times are recorded first; the branches below overwrite them
                        // whenever sCell is moved.
                        _lastDate.begin = (date_Time_Check)sCell.begin;
                        _lastDate.end = (date_Time_Check)sCell.end;
                        if (eTrend == Enum_dtP_trend.INCREASE)//“插播”，需强制调整时间段
                        {
                            // Scans forward to the first gap with nonzero width, wrapping to gap 0
                            // when none is left. sCell becomes a one-step slice at that gap's
                            // start through add(), or a zero-length one if the gap is empty. With
                            // the example cells, sCell becomes 10:00 to 10:00 plus one step.
                            for (; _iInsertPoint < valuableData + 1 && !sliceCellArray[_iInsertPoint].isValuable;
                                _iInsertPoint++);
                            if (_iInsertPoint == valuableData + 1)
                            {
                                _iInsertPoint = 0;
                            }
                            if (sliceCellArray[_iInsertPoint].isValuable)
                            {
                                sCell.SetDateTime(sliceCellArray[_iInsertPoint].dtBegin.dateTime(), sliceCellArray[_iInsertPoint].dtBegin.add().dateTime());
                                _lastDate.begin = sliceCellArray[_iInsertPoint].dtBegin;
                                _lastDate.end = sliceCellArray[_iInsertPoint].dtBegin.add();
                            }
                            else
                            {
                                sCell.SetDateTime(sliceCellArray[_iInsertPoint].dtBegin.dateTime(), sliceCellArray[_iInsertPoint].dtBegin.dateTime());
                                _lastDate.begin = sliceCellArray[_iInsertPoint].dtBegin;
                                _lastDate.end = sliceCellArray[_iInsertPoint].dtBegin;
                            }
                            _result =  false;
                        }
                        else if (eTrend == Enum_dtP_trend.DECREASE)//关联处理
                        {
                            // Mirror of the INCREASE case: scan backward, wrapping to gap
                            // valuableData-1, and place sCell as a one-step slice ending at that
                            // gap's end through minus(). With the example cells and DECREASE, it
                            // ends at 08:00.
                            for (; _iInsertPoint >= 0 && !sliceCellArray[_iInsertPoint].isValuable;
                                --_iInsertPoint) ;
                            if (_iInsertPoint == -1)
                            {
                                _iInsertPoint = valuableData - 1;
                            }
                            if (sliceCellArray[_iInsertPoint].isValuable )
                            {
                                sCell.SetDateTime(sliceCellArray[_iInsertPoint].dtEnd.minus().dateTime(), sliceCellArray[_iInsertPoint].dtEnd.dateTime());
                                _lastDate.begin = sliceCellArray[_iInsertPoint].dtEnd.minus();
                                _lastDate.end = sliceCellArray[_iInsertPoint].dtEnd;
                            }
                            else
                            {
                                sCell.SetDateTime(sliceCellArray[_iInsertPoint].dtEnd.dateTime(), sliceCellArray[_iInsertPoint].dtEnd.dateTime());
                                _lastDate.begin = sliceCellArray[_iInsertPoint].dtEnd;
                                _lastDate.end = sliceCellArray[_iInsertPoint].dtEnd;
                            }
                            _result = false;
                        }
                    }
                    else
                    {
                        // No edited end lies inside another cell, so the opposite end is clamped
                        // to the gap holding the edited end. Example: cells 08:00-10:00 and
                        // 12:00-14:00, with begin edited to 10:30 and end at 13:00. Gap [10:00,
                        // 12:00] holds only the begin, so the end is cut to 12:00.
                        if (isBegin)
                        {
                            sliceCell res = getNearestCellByEnum_Result(Enum_Result.BEGIN_OUT_OF_RANGE);
                            if (res != null)
                            {
                                if (sCell.dtTime.end >= res.dtEnd)
                                {
                                    if (sCell.dtTime.end != res.dtEnd)
                                    {
                                        sCell.dtTime.end = res.dtEnd;
                                        _lastDate.end = res.dtEnd;
                                        _result = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            sliceCell res = getNearestCellByEnum_Result(Enum_Result.END_OUT_OF_RANGE);
                            if (res != null)
                            {
                                if (sCell.dtTime.begin <= res.dtBegin)
                                {
                                    if (sCell.dtTime.begin != res.dtBegin)
                                    {
                                        sCell.dtTime.begin = res.dtBegin;
                                        _lastDate.begin = res.dtBegin;
                                        _result = false;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion "处理溢出"
                    return _result;
            }
            /// <summary>
            /// Sorts this day's non-zero cells by dtTime.begin into ePAAppay, inserting each before
            /// the first entry that starts at or after it, and leaves the count in applyCount.
            /// </summary>
            private void sortCells()
            {
                applyCount = 0;
                foreach (RectangleWeekData applyCell in _TimeSliceWeekArray)
                {
                    if (applyCell.isZero())
                        continue;
                    if (applyCount == 0)
                    {
                        ePAAppay[0] = applyCell.m_timeSliceDes.ePeriod;
                    }
                    else
                    {
                        int i;
                        for (i = 0; i < applyCount; i++)
                        {
                            if (_TimeSliceWeekArray[ePAAppay[i].EnumToInt()].dtTime.begin
                                >= applyCell.dtTime.begin)
                            {
                                for (int k = applyCount; k > i; k--)
                                    ePAAppay[k] = ePAAppay[k-1];
                                break;
                            }
                        }
                        ePAAppay[i] = applyCell.m_timeSliceDes.ePeriod;
                    }
                    applyCount++;
                } 
            }
            /// <summary>
            /// Classifies every gap of nonzero width against sCell; zero-width gaps keep OUT_NULL
            /// and are never matched.
            /// </summary>
            private void checkCell(RectangleWeekData sCell)
            {
                for (int i = 0; i < valuableData+1; i++)
                {
                    if (sliceCellArray[i].isValuable)
                        sliceCellArray[i].check(sCell);
                }
            }
            /// <summary>
            /// Runs the merge pass on this day's cells; getTimeSlice calls it before reading the
            /// values out.
            /// </summary>
            public void GetTimeSliceWeek(SelraRix.Max_Time_Slice_Count[] max_Time_Slice)
            {
                onApplyTimeSlice();                
            }

            /// <summary>
            /// Walks neighbouring pairs in start order. When one cell ends exactly where the next
            /// begins, the pair is merged into the cell with the lower period number and the other
            /// is cleaned. Example: period 2 at 08:00-09:00 and period 0 at 09:00-10:00 become
            /// period 0 at 08:00-10:00, with period 2 emptied. Pairs with equal period numbers are
            /// left alone.
            /// </summary>
            private void onApplyTimeSlice()
            {
                int p0 = -1, p1 = -1;
                sortCells();
                if (applyCount <= 1)
                    return;
                for (int j = 1; j < applyCount; j++)
                {
                    p0 = ePAAppay[j - 1].EnumToInt();
                    p1 = ePAAppay[j].EnumToInt();
                    if (_TimeSliceWeekArray[p0].dtTime.end
                        == _TimeSliceWeekArray[p1].dtTime.begin)
                    {
                        if (_TimeSliceWeekArray[p0].m_timeSliceDes.iPeriod
                            < _TimeSliceWeekArray[p1].m_timeSliceDes.iPeriod)
                        {
                            _TimeSliceWeekArray[p0].dtTime.end
                                = _TimeSliceWeekArray[p1].dtTime.end;
                            _TimeSliceWeekArray[p0].UpdateDisplay();
                            _TimeSliceWeekArray[p1].Clean();
                        }
                        else if (_TimeSliceWeekArray[p0].m_timeSliceDes.iPeriod
                            > _TimeSliceWeekArray[p1].m_timeSliceDes.iPeriod)
                        {
                            _TimeSliceWeekArray[p1].dtTime.begin
                                = _TimeSliceWeekArray[p0].dtTime.begin;
                            _TimeSliceWeekArray[p1].UpdateDisplay();
                            _TimeSliceWeekArray[p0].Clean();
                        }
                    }
                }
            }
            #endregion "public functions"
            #endregion "functions"

            #region "internal class"
            /// <summary>
            /// A free gap bounded by two sorted cells: a null begin means the gap starts at Zero,
            /// and a null end means it runs to Max.
            /// </summary>
            private class sliceCell
            {
                #region "variable"
                public RectangleWeekData begin, end;
                public int index;

                public date_Time_Check dtBegin
                {
                    get
                    {
                        if (begin == null && end == null)
                            return null;
                        if (begin == null)
                            return date_Time_Check.Zero;
                        return begin.dtTime.end;
                    }
                }
                public date_Time_Check dtEnd
                {
                    get
                    {
                        if (begin == null && end == null)
                            return null;
                        if (end== null)
                            return date_Time_Check.Max;
                        return end.dtTime.begin;
                    }
                }

                public bool isValuable = true;//为0删除此sliceCel

                public Enum_Result eResult = Enum_Result.OUT_NULL;
                #endregion "variable"

                #region "functions"

                #region "constructor"
                public sliceCell(RectangleWeekData begin, RectangleWeekData end)
                {
                    this.begin = begin;
                    this.end = end;
                    // A gap whose bounds are equal, as between two touching cells, has no room, so
                    // checkCell and the insert scans skip it.
                    if (dtBegin == dtEnd)
                        isValuable = false;
                }
                #endregion "constructor"

                #region "public functions"
                /// <summary>
                /// Scores the cell's ends against this gap with inclusive bounds: a begin inside
                /// adds 2 and an end inside subtracts 1. A total of 2 means only the begin is
                /// inside, -1 only the end, 1 both and 0 neither.
                /// </summary>
                public void check(RectangleWeekData cell)
                {
                    bool _beginCheck = false, _endCheck = false;
                    int i = 0;
                    date_Time_Check _bt, _et;
                    _bt = dtBegin;
                    _et = dtEnd;

                    _beginCheck = (cell.dtTime.begin >= _bt) && (cell.dtTime.begin <= _et );
                    _endCheck = (cell.dtTime.end >= _bt) && (cell.dtTime.end <= _et );
                    if (_beginCheck)
                        i+=2;
                    if (_endCheck)
                        i--;

                    switch (i)
                    {
                        case -1:
                            eResult = Enum_Result.END_OUT_OF_RANGE;
                            break;
                        case 0:
                            eResult = Enum_Result.NONE_OUT_OF_RANGE;
                            break;
                        case 1:
                            eResult = Enum_Result.ALL_In_SAME_RANGE;
                            break;
                        case 2:
                            eResult = Enum_Result.BEGIN_OUT_OF_RANGE;
                            break;
                    }
                }
                #endregion "public functions"
                #endregion "functions"
            }
            #endregion "internal class"

        }//end timeSlice class
        #endregion class define

        public bool isBSetEveryday { get { return checkBox_Everyday.Checked; } }
        private RectangleWeekData sliceCellFindByEnum(Enum_Week eWeek, Enum_Period ePeriod)
        {
            int iWeek = eWeek.EnumToInt();
            int iPeriod = ePeriod.EnumToInt();
            return getCellByCellDate(iWeek, iPeriod);
        }
        private RectangleWeekData _lastFocusCell;

        /// <summary>
        /// The change hook runs while the old cell is still stored, before the new one is assigned;
        /// assigning the same cell does nothing.
        /// </summary>
        private RectangleWeekData lastFocusCell
        {
            get { return _lastFocusCell; }
            set
            {
                if (_lastFocusCell != value)
                {
                    onLastFocusCellChanged();
                    _lastFocusCell = value;
                }
            }
        }

        private void onLastFocusCellChanged()
        {
        }


        /// <summary>
        /// Loads slices into the grid and uses its returned flag as the everyday box state; a
        /// change to checked raises CheckedChanged, which calls SameSet. Focus then returns to the
        /// last focused cell, or to Sunday's first period when there is none.
        /// </summary>
        private void showSlice(Max_Time_Slice_Count[] max_Time_Slice)
        {
            bCheckEveryday = true;
            bCheckEveryday = puConf_TimeSliceInStance.ShowSlice(max_Time_Slice);//展示已有，匹配isBCheck值。
            checkBox_Everyday.Checked = bCheckEveryday;
            if (lastFocusCell != null)
            {
                focus(lastFocusCell.m_timeSliceDes.eWeek, lastFocusCell.m_timeSliceDes.ePeriod);
            }
            else
            {
                focus(Enum_Week.E_SUNDAY, Enum_Period.FIRST);
            }
        }
        bool bCheckEveryday = false;

        private RectangleWeekData[][] SliceCellArray;

        private RectangleWeekData getCellByCellDate(int iWeek, int iPeriod)
        {
            return puConf_TimeSliceInStance.getCellByWeekPeriod(iWeek, iPeriod);
        }

        private ReceivedTimeSliceInterface receiver;

        /// <summary>
        /// Only one receiver is kept; a later registration replaces the earlier one.
        /// </summary>
        public void regReceived(ReceivedTimeSliceInterface reveiv)
        {
            receiver = reveiv;
        }

        /// <summary>
        /// Does nothing while no receiver is registered.
        /// </summary>
        private void onSelectedSliceChange(TimeSliceDes timeSliceDes)
        {
            if (receiver != null)
            {
                receiver.onSelectedTimeSlice(timeSliceDes);
            }
        }
    }
}
