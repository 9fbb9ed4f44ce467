/*
 * Represents a time of day as hour, minute and second bytes, and a span of the day as a begin and
 * end pair of those points. Single points support minute stepping with wraparound, comparisons on
 * hour and minute, and conversions to and from DateTime. The span class formats itself as text and
 * converts field by field to and from SelraRix.GARNEMEX_DayTimeSlice. The stepping methods return
 * fresh copies and leave the instance they are called on unchanged.
 */
using System;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 每天的单个时间点
    /// </summary>
    public class date_Time_Check
    {
        public byte Hour;
        public byte Minute;
        public byte Second;

        /// <summary>
        /// Created once in the static constructor. The Zero and Max getters return this same
        /// instance every time, so a caller that wants to modify the value should Clone it first.
        /// </summary>
        private static date_Time_Check _Zero;

        private static date_Time_Check _Max;

        public date_Time_Check()
        {
            this.Hour = 0;
            this.Minute = 0;
            this.Second = 0;
        }

        static date_Time_Check()
        {
            _Zero = new date_Time_Check();
            _Max = new date_Time_Check();

            _Zero.Hour = 0;
            _Zero.Minute = 0;
            _Zero.Second = 0;

            _Max.Hour = 23;
            _Max.Minute = 59;
            _Max.Second = 59;
        }

        public static date_Time_Check Zero
        {
            get
            {
                return _Zero;
            }
        }

        public static date_Time_Check Max
        {
            get
            {
                return _Max;
            }
        }

        /// <summary>
        /// 复制构造函数
        /// </summary>
        public date_Time_Check(date_Time_Check obj)
        {
            this.Hour = obj.Hour;
            this.Minute = obj.Minute;
            this.Second = obj.Second;
        }

        /// <summary>
        /// 复制
        /// </summary>
        public date_Time_Check Clone()
        {
            return new date_Time_Check(this);
        }

        /// <summary>
        /// 自加分钟
        /// </summary>
        public date_Time_Check add()
        {
            // Works on a copy so the original stays as it was, and seconds carry over untouched.
            // At 23:59 the hour becomes (23 + 1) % 24 = 0 and the minute 0, giving 00:00.
            date_Time_Check ret = Clone();
            if (ret.Minute != 59)
            {
                ret.Minute++;
            }
            else
            {
                ret.Hour = (byte)((ret.Hour + 1) % 24);
                ret.Minute = 0;
            }
            return ret;
        }

        /// <summary>
        /// 自减分钟
        /// </summary>
        public date_Time_Check minus()
        {
            date_Time_Check ret = Clone();
            if (ret.Minute != 0)
            {
                ret.Minute--;
            }
            else
            {
                // Adding 23 modulo 24 steps the hour back by one without going below zero. From
                // 00:00 the hour becomes (0 + 23) % 24 = 23 and the minute 59.
                ret.Hour = (byte)((ret.Hour + 23) % 24);
                ret.Minute = 59;
            }
            return ret;
        }

        public static bool operator ==(date_Time_Check l, date_Time_Check r)
        {
            // Equality looks only at hour and minute, so 08:30:10 equals 08:30:45. A null operand
            // throws NullReferenceException because its fields are read directly.
            if (l.Hour == r.Hour && l.Minute == r.Minute) return true;
            else return false;
        }

        public static bool operator !=(date_Time_Check l, date_Time_Check r)
        {
            if (l.Hour != r.Hour || l.Minute != r.Minute) return true;
            else return false;
        }

        public static bool operator >=(date_Time_Check l, date_Time_Check r)
        {
            // Ordering compares the hour first, then the minute, and ignores seconds. For example,
            // 09:00 >= 08:59 is true from the hour alone.
            if (l.Hour > r.Hour) return true;
            else if (l.Hour < r.Hour) return false;
            else if (l.Hour == r.Hour)
            {
                if (l.Minute >= r.Minute) return true;
                else return false;
            }
            return false;
        }

        public static bool operator <=(date_Time_Check l, date_Time_Check r)
        {
            return r >= l || r == l;
        }


        public DateTime dateTime()
        {
            // Any field outside its clock range, such as Hour 24, makes this return midnight of
            // the fixed reference day instead of letting the DateTime constructor throw.
            if (Hour > 23 || Hour < 0 ||
                Minute > 59 || Minute < 0 ||
                Second > 59 || Second < 0)
            {
                return new DateTime(1970, 1, 1, 0, 0, 0);
            }
            return new DateTime(1970, 1, 1, Hour, Minute, Second);
        }

        public static implicit operator date_Time_Check(DateTime dateTime)
        {
            // Only the time of day is kept, and the date and any milliseconds of the source are
            // dropped.
            date_Time_Check ret = new date_Time_Check();
            ret.Hour = (byte)dateTime.Hour;
            ret.Minute = (byte)dateTime.Minute;
            ret.Second = (byte)dateTime.Second;
            return ret;
        }
    }


    /// <summary>
    /// 一段时间
    /// </summary>
    public class Date_Time_Check
    {
        public date_Time_Check begin;
        public date_Time_Check end;

        public Date_Time_Check()
        {
            begin = new date_Time_Check();
            end = new date_Time_Check();
        }

        public override string ToString()
        {
            // Seconds are left out, so a begin of 8:05 and an end of 17:30 print as "08:05 17:30".
            string bHour = getViewString(begin.Hour);
            string bMinute = getViewString(begin.Minute);
            string eHour = getViewString(end.Hour);
            string eMinute = getViewString(end.Minute);
            return bHour + ":" + bMinute + " " + eHour + ":" + eMinute;
        }

        private string getViewString(int value)
        {
            // Pads single digits with a leading zero, so 7 becomes "07" while 12 stays "12".
            if (value < 10)
            {
                return "0" + value.ToString();
            }
            return value.ToString();
        }

        public static implicit operator Date_Time_Check(SelraRix.GARNEMEX_DayTimeSlice dayTimeSlice)
        {
            // Copies all six begin and end fields from the slice into a new span.
            Date_Time_Check dtc = new Date_Time_Check();
            dtc.begin.Hour = dayTimeSlice.cHourBegin;
            dtc.begin.Minute = dayTimeSlice.cMinuteBegin;
            dtc.begin.Second = dayTimeSlice.cSecondBegin;
            dtc.end.Hour = dayTimeSlice.cHourEnd;
            dtc.end.Minute = dayTimeSlice.cMinuteEnd;
            dtc.end.Second = dayTimeSlice.cSecondEnd;
            return dtc;
        }

        public SelraRix.GARNEMEX_DayTimeSlice dayTimeSlice
        {
            get
            {
                // Each read builds a new slice from the current begin and end values, so later
                // edits to the span do not change a slice already obtained.
                SelraRix.GARNEMEX_DayTimeSlice slice = new SelraRix.GARNEMEX_DayTimeSlice();
                slice.cHourBegin = begin.Hour;
                slice.cMinuteBegin = begin.Minute;
                slice.cSecondBegin = begin.Second;
                slice.cHourEnd = end.Hour;
                slice.cMinuteEnd = end.Minute;
                slice.cSecondEnd = end.Second;
                return slice;
            }
        }
    }
}
