/*
 * Public entry points for loading and reading slices. getTimeSlice first runs each day's merge
 * pass, then writes each non-empty cell's dayTimeSlice into
 * max_Time_Slice[day].maxTimeSlice[period]. Entries for empty cells are left as they were, and the
 * method returns true.
 */
using System.Collections.Generic;using SelraRix;
using RectangleWeekData = SmartEyeManager.PUControlManager.PuConf_TimeSliceV2.RectangleWeekData;
namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_TimeSlice//show数据代码
    {
        public void showTimeSlice(Max_Time_Slice_Count[] max_Time_Slice)
        {
            showSlice(max_Time_Slice);
        }
        public bool getTimeSlice(Max_Time_Slice_Count[] max_Time_Slice)
        {
            foreach (TimeSliceWeek item in timeSliceWeekArray)
            {
                item.GetTimeSliceWeek(max_Time_Slice);
            }

            foreach (RectangleWeekData[] cellArray in SliceCellArray)
            {
                foreach (RectangleWeekData cell in cellArray)
                {
                    if (cell != null)//0度不返回
                        if (cell.isValuable())
                        {
                            max_Time_Slice[cell.m_timeSliceDes.iWeek].maxTimeSlice[cell.m_timeSliceDes.iPeriod] = cell.dtTime.dayTimeSlice;
                        }
                }
            }
            return true;
        }
        public void TimeSlice_Fill()
        {
            // Same as pressing the fill button: every cell is cleared, then each day's first
            // period is filled.
            button_fill_Click(null, null);
        }
    }//end this class
}
