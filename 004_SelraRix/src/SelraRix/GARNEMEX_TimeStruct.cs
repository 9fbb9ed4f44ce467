using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// A calendar time as the SDK passes it (year as a short, the rest as bytes; 255 marks "any").
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_WallTime
    {
        public short iYear;
        public byte iMonth;
        public byte iDay;
        public byte iHour;
        public byte iMinute;
        public byte iSecond;

        /// <summary>The time as the map shows it, for example "2024-03-02 08:04:05".</summary>
        public string ToTimeString()
        {
            return string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", iYear, iMonth, iDay, iHour, iMinute, iSecond);
        }
    }

    /// <summary>
    /// One slice of a day, begin and end as hour, minute, second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_DayTimeSlice
    {
        public byte cHourBegin;
        public byte cMinuteBegin;
        public byte cSecondBegin;
        public byte cHourEnd;
        public byte cMinuteEnd;
        public byte cSecondEnd;

        /// <summary>The slice's begin and end as times of 1970-01-01 (the week grid's day).</summary>
        public System.DateTime begin { get { return new System.DateTime(1970, 1, 1).AddHours(cHourBegin).AddMinutes(cMinuteBegin).AddSeconds(cSecondBegin); } }
        public System.DateTime end { get { return new System.DateTime(1970, 1, 1).AddHours(cHourEnd).AddMinutes(cMinuteEnd).AddSeconds(cSecondEnd); } }
    }
}
