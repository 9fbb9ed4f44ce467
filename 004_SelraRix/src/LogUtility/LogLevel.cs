/*
 * Orders log severities from INFO at 0 up to FATAL at 100, in steps of 25.
 */
using System.Windows.Forms;

namespace LogUtility
{
    internal enum LogLevel
    {
        INFO = 0,
        DEBUG = 25,
        EXCEPTION = 50,
        ERROR = 75,
        FATAL = 100
    }
}
