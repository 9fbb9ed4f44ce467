using SelraRix;

namespace SelraRix
{
    public class PuSerial
    {
        public string sourceName;
        public string sourceDescription;

        /// <summary>
        /// Parses index as an int and adds one, so "0" gives "SerialPort1"; input that is not a
        /// number throws.
        /// </summary>
        public static string DefaultName(string index)
        {
            return "SerialPort" + (int.Parse(index) + 1);
        }
        private PuSerial()
        {

        }
    }
}
