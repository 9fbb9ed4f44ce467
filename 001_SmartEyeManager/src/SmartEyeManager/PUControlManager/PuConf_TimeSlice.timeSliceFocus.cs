/*
 * Handles the quick-edit controls. The combo boxes move grid focus to the chosen day and period.
 * The two pickers share one handler that edits the focused cell: it derives the edit direction and
 * keeps begin before end. It then lets TimeSliceWeek resolve overlaps, for the focused day or,
 * with the everyday box checked, for the same period on every day. Fill and clear act on all
 * cells, and the language methods translate the captions.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using RectangleWeekData = SmartEyeManager.PUControlManager.PuConf_TimeSliceV2.RectangleWeekData;
namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_TimeSlice//快捷操作代码
    {
        private void comboBox_Week_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both boxes share this handler; it ignores changes while either box has no selection
            // or while setSelectItem is syncing them from code.
            if (comboBox_TimeDate.SelectedItem == null||comboBox_Week.SelectedItem==null||!isEnableSliceFocus)
            {
                return;
            }
            Enum_PeriodC epC = comboBox_TimeDate.SelectedItem as Enum_PeriodC;
            Enum_WeekC ewC = comboBox_Week.SelectedItem as Enum_WeekC;
            focus(ewC.EWeek, epC.EPeriod);
        }
        private void focus(Enum_Week eWeek, Enum_Period ePeriod)
        {
            int iWeek = eWeek.EnumToInt();
            int iPeriod = ePeriod.EnumToInt();
            puConf_TimeSliceInStance.SetFocus(iWeek, iPeriod);
        }
        #region "private"
        /// <summary>
        /// Assigns a picker value without re-entering the edit handler.
        /// </summary>
        private void setTimePickerDisableEvent(DateTimePicker dataTimePicker, DateTime dt)
        {
            setDateTimePickerChangeCall(false);
            dataTimePicker.Value = dt;
            setDateTimePickerChangeCall(true);
        }
        DateTime lastBegin = DateTime.MinValue;
        DateTime lastEnd = DateTime.MinValue;
        /// <summary>
        /// Trend example: with the last begin at 08:00 and the picker now at 07:59, the trend is
        /// DECREASE. When both pickers stay the same or move later, it is INCREASE.
        /// </summary>
        private void dateTimePicker_05Begin_ValueChanged(object sender, EventArgs e)//优先处理0度，再计算挤压度数。
        {
            if (lastFocusCell == null)
            {
                return;
            }
          Enum_dtP_trend eTrend = Enum_dtP_trend.NONE;
            if (lastBegin > dateTimePicker_05Begin.Value || lastEnd > dateTimePicker_05End.Value)
            {
                eTrend = Enum_dtP_trend.DECREASE;
            }
            else
            {
                eTrend = Enum_dtP_trend.INCREASE;
            }
            //一次修改要保证合格
            lastBegin = dateTimePicker_05Begin.Value;
            lastEnd = dateTimePicker_05End.Value;
            DateTimePicker dataTimePicker_Sendder = (sender as DateTimePicker);
            bool isBegin = (dataTimePicker_Sendder == dateTimePicker_05Begin);

            // A begin of 23:59 is pulled back one minute, so an end one minute later still fits in
            // the day.
            if (dateTimePicker_05Begin.Value.Hour == 23 && dateTimePicker_05Begin.Value.Minute == 59)
            {
                setTimePickerDisableEvent(dateTimePicker_05Begin,
                     dateTimePicker_05Begin.Value.AddMinutes(-1));
            }
            if (!isBegin)
            {
                // An end at 00:00 sets begin to 00:00 as well and stores that zero-length slice
                // without overlap checks.
                if (dateTimePicker_05End.Value.TimeOfDay == TimeSpan.Zero)

                {
                    setTimePickerDisableEvent(dateTimePicker_05Begin, dateTimePicker_05End.Value);
                    //不参加判断
                    lastFocusCell.SetDateTime(dateTimePicker_05Begin.Value, dateTimePicker_05End.Value
                       );
                    return;
                }
            }
            // Keeps begin strictly before end. Editing begin to 10:00 with end at 09:30 moves end
            // to 10:01. Editing end to 09:30 with begin at 10:00 moves begin to 09:29.
            if (dataTimePicker_Sendder == dateTimePicker_05Begin)
            {
                if ((dateTimePicker_05Begin.Value.TimeOfDay) >= (dateTimePicker_05End.Value.TimeOfDay))
                {
                    setTimePickerDisableEvent(dateTimePicker_05End, dateTimePicker_05Begin.Value.AddMinutes(1));
                }
            }
            if (sender == dateTimePicker_05End)
            {
                if ((dateTimePicker_05Begin.Value.TimeOfDay) >= (dateTimePicker_05End.Value.TimeOfDay))
                {
                    setTimePickerDisableEvent(dateTimePicker_05Begin, dateTimePicker_05End.Value.AddMinutes(-1));
                }
            }
            //获得新值
            DateTime _dtBegin = dateTimePicker_05Begin.Value;
            DateTime _dtEnd = dateTimePicker_05End.Value;

            if (!checkBox_Everyday.Checked)
            {
                lastFocusCell.SetDateTime(_dtBegin, _dtEnd);
                // When checkTime has moved the cell, the other picker is set silently. The edited
                // picker is assigned with the handler attached, so that assignment runs this
                // handler again on the adjusted times. If the picker already shows the right
                // value, the cell is written directly instead.
                if (!getTimeSliceWeek(lastFocusCell).checkTime(lastFocusCell, eTrend, isBegin))
                {
                    //checkTime已经对dtBegin dtEnd赋值新值
                        if (isBegin)
                        {
                            setTimePickerDisableEvent(dateTimePicker_05End, lastFocusCell.end);

                            if (dateTimePicker_05Begin.Value != lastFocusCell.begin)
                                dateTimePicker_05Begin.Value = lastFocusCell.begin;
                            else lastFocusCell.SetDateTime(
                                dateTimePicker_05Begin.Value,
                                dateTimePicker_05End.Value);
                        }
                        else//end
                        {
                            setTimePickerDisableEvent(dateTimePicker_05Begin, lastFocusCell.begin);
                            if (dateTimePicker_05End.Value != lastFocusCell.end)

                                dateTimePicker_05End.Value = lastFocusCell.end;
                            else lastFocusCell.SetDateTime(
                                dateTimePicker_05Begin.Value,
                                dateTimePicker_05End.Value);
                        }
                }
            }
            else//每天相同设置
            {
                RectangleWeekData rBackUp = lastFocusCell;                  //画新框。更新所有
                // The box is unchecked during the loop and checked again afterwards; the re-check
                // raises CheckedChanged, which calls SameSet.
                checkBox_Everyday.Checked = false;
                // For each day, the cell of the same period gets the new times and that day's
                // checker may adjust them. The pickers end up showing the last day processed,
                // Saturday.
                foreach (Enum_Week item in weekArray)
                {
                    lastFocusCell = getCellByCellDate(item.EnumToInt(), lastFocusCell.m_timeSliceDes.iPeriod);
                    lastFocusCell.SetDateTime(_dtBegin, _dtEnd);
                    timeSliceWeekArray[item.EnumToInt()].checkTime(lastFocusCell, eTrend, isBegin);
                    getCellByCellDate(item.EnumToInt(), lastFocusCell.m_timeSliceDes.iPeriod)
                        .SetDateTime(lastFocusCell.begin, lastFocusCell.end);
                }
                setTimePickerDisableEvent(dateTimePicker_05Begin, lastFocusCell.begin);
                setTimePickerDisableEvent(dateTimePicker_05End, lastFocusCell.end);

                //另一个会改变。
                checkBox_Everyday.Checked = true;
                // Restores the cell that was focused before the loop.
                lastFocusCell = rBackUp;
            }
        }

        #endregion "private"
        #region "public button"
        private void button_clear_Click(object sender, EventArgs e)
        {
            foreach (RectangleWeekData[] cellArray in SliceCellArray)
            {
                foreach (RectangleWeekData cell in cellArray)
                {
                    if (cell != null)
                        cell.Clean();
                }
            }
        }

        /// <summary>
        /// Clears every cell, then fills only the first-period cell of each day that has one.
        /// </summary>
        private void button_fill_Click(object sender, EventArgs e)
        {
            button_clear_Click(null, null);
            foreach (Enum_Week eWeek in weekArray)
            {
                RectangleWeekData rCell = getCellByCellDate(eWeek.EnumToInt(), Enum_Period.FIRST.EnumToInt());
                if (rCell != null)
                {
                    rCell.Fill();
                }
            }
        }
        #endregion
    #region "changes Languages"
        private void changeControlsLanguage()
        {
            changeControlLanguage(button_fill);
            changeControlLanguage(button_clear);
            changeControlLanguage(checkBox_Everyday);
            changeControlLanguage(label2);
            changeControlLanguage(label3);
            // Grid day and period labels are translated only while the grid reports no earlier
            // language change; the arrays have 7 and 6 slots to match the enums.
            if(!puConf_TimeSliceInStance.isLanguageChanged)
            {
            string[] weekStrArray = new string[7];
            foreach (Enum_Week item in weekArray)
            {
                weekStrArray[item.EnumToInt()] = LabelExtensions.EnumTranslate(item);
            }
            string[] periodStrArray = new string[6];
            foreach (Enum_Period item in periodArray)
            {
                periodStrArray[item.EnumToInt()] = LabelExtensions.EnumTranslate(item);
            }
            puConf_TimeSliceInStance.changeLanguage(weekStrArray, periodStrArray);
            }
        }
        private void changeControlLanguage(Control c)
        {
            // Looks up the text under section puConf_TimeSlice with the control name plus .Ct as
            // key, passing the current text along.
            c.Text = MultiLanguage.ConvertString("puConf_TimeSlice", c.Name + ".Ct", c.Text);
        }
        #endregion
    }
}
