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
    }
}
