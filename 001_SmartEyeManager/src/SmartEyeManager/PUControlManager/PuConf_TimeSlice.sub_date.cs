/*
 * Connects grid clicks to the editing controls. initialDes subscribes to the grid's click event
 * and, on its first call, builds a TimeSliceWeek for each day over that day's cells. A click makes
 * the cell the focused one and notifies the receiver. It then loads the cell's times into the
 * pickers with their handler detached, so loading is not taken as an edit. Finally it selects the
 * matching combo box items with refocusing suppressed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelraRix;
using RectangleWeekData = SmartEyeManager.PUControlManager.PuConf_TimeSliceV2.RectangleWeekData;
namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_TimeSlice//绘图区函数
    {
        #region "slice图形绘制事件"

        //初始化
        private void initialDes()
        {
            puConf_TimeSliceInStance.AfterClickCell += new PuConf_TimeSliceV2.DeleAfterClick(c_onSliceClick);
            // Only the first call fetches SliceCellArray and builds the per-day checkers.
            if (SliceCellArray == null)
            {
                SliceCellArray = puConf_TimeSliceInStance.getCellArray();
                foreach (Enum_Week eWeek in weekArray)
                {
                    int iWeek = eWeek.EnumToInt();
                    RectangleWeekData[] TimeSliceWeekArray = puConf_TimeSliceInStance.getWeekCellArray(iWeek);

                    timeSliceWeekArray[iWeek] = new TimeSliceWeek(TimeSliceWeekArray, eWeek);
                }
            }

        }
        TimeSliceWeek getTimeSliceWeek(RectangleWeekData data)
        {
            return timeSliceWeekArray[data.m_timeSliceDes.eWeek.EnumToInt()];
        }
        void c_onSliceClick(RectangleWeekData sender)
        {
            lastFocusCell = sender;
            onSelectedSliceChange(sender.m_timeSliceDes);

            setDateTimePickerChangeCall(false);
            dateTimePicker_05End.Value = sender.end;
            dateTimePicker_05Begin.Value = sender.begin;
            // Recording the loaded values gives the next edit a baseline, so its trend is measured
            // against these times rather than the previous cell's.
            lastBegin = dateTimePicker_05Begin.Value;
            lastEnd = dateTimePicker_05End.Value;
            setDateTimePickerChangeCall(true);



            setSelectItem(sender.m_timeSliceDes);
        }
        private void setDateTimePickerChangeCall(bool isAdd)
        {
            if (isAdd)
            {
                dateTimePicker_05Begin.ValueChanged += new EventHandler(dateTimePicker_05Begin_ValueChanged);
                dateTimePicker_05End.ValueChanged += new EventHandler(dateTimePicker_05Begin_ValueChanged);
            }
            else
            {
                dateTimePicker_05Begin.ValueChanged -= new EventHandler(dateTimePicker_05Begin_ValueChanged);
                dateTimePicker_05End.ValueChanged -= new EventHandler(dateTimePicker_05Begin_ValueChanged);
            }
        }
        private void setSelectItem(TimeSliceDes timeSliceDes)
        {
            isEnableSliceFocus = false;
            Enum_PeriodC ePc = getSelectItem(timeSliceDes.ePeriod);
            Enum_WeekC eWc = getSelectItem(timeSliceDes.eWeek);
            // getSelectItem returns the very object held in Items, so the reference comparison
            // works and an item that is already selected is not selected again.
            if (comboBox_Week.SelectedItem != eWc)
            {
                comboBox_Week.SelectedItem = eWc;
            }
            if (comboBox_TimeDate.SelectedItem != ePc)
            {
                comboBox_TimeDate.SelectedItem = ePc;
            }
            isEnableSliceFocus = true;
        }
        /// <summary>
        /// Linear search over the box's items; returns null when no item has that period.
        /// </summary>
        private Enum_PeriodC getSelectItem(Enum_Period ePeriod)
        {
            foreach (var item in comboBox_TimeDate.Items)
            {
                if (((Enum_PeriodC)item).EPeriod == ePeriod)
                    return (Enum_PeriodC)item;
            }
            return null;
        }
        private Enum_WeekC getSelectItem(Enum_Week eWeek)
        {
            foreach (var item in comboBox_Week.Items)
            {
                if (((Enum_WeekC)item).EWeek == eWeek)
                    return (Enum_WeekC)item;
            }
            return null;
        }
        #endregion "slice图形绘制事件"
    }
}
