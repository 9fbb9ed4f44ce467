/*
 * Fixed positions, 0 through 27, that AlarmEventMode uses to index the per-event alarm mode list
 * and the audio path settings, and to choose default tones. They are contiguous, so a config list
 * needs 28 entries to cover every event type.
 */
namespace SelraRix
{
    public class EventSourceIndex
    {
        /// <summary>
        /// Changing a value changes which config entry an event reads, so these values must stay in
        /// step with the stored alarm settings.
        /// </summary>
        public const int INDEX_DISKERROR = 0;
        public const int INDEX_FACE = 1;
        public const int INDEX_VIDEOLOST = 2;
        public const int INDEX_VIDEOMD = 3;
        public const int INDEX_VIDEOOCCLUSION = 4;
        public const int INDEX_ALERTIN = 5;
        public const int INDEX_PERIOD = 6;
        public const int INDEX_PUONLINE = 7;
        public const int INDEX_PUOFFLINE = 8;
        public const int INDEX_LOWTEMPERATURE = 9;
        public const int INDEX_HIGHTEMPERATURE = 10;
        public const int INDEX_SLOWSPEED = 11;
        public const int INDEX_OVERSPEED = 12;
        public const int INDEX_INTOREGION = 13;
        public const int INDEX_OUTREGION = 14;
        public const int INDEX_LOWVOLTAGE = 15;
        public const int INDEX_HIGHVOLTAGE = 16;
        public const int INDEX_DEVICESTILL = 17;
        public const int INDEX_DEVICEINVERTED = 18;
        public const int INDEX_REMBATTERY = 19;
        public const int INDEX_DISASSEMBLE = 20;
        public const int INDEX_LOWPOWER = 21;
        public const int INDEX_INTROUTE = 22;
        public const int INDEX_OUTROUTE = 23;
        public const int INDEX_NRUONLINE = 24;
        public const int INDEX_NRUOFFLINE = 25;
        public const int INDEX_USERLOGIN = 26;
        public const int INDEX_USERLOGOUT = 27;
    }
}
