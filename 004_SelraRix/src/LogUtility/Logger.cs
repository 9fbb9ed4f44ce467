using System;
using System.IO;
using SelraRix;

namespace LogUtility
{
    /// <summary>
    /// Appends one line per call to a daily file in the user's log folder (GlobalLocalData.LogLocation),
    /// like DebugHelper's error log; records below Level are dropped. Writing never throws to the caller.
    /// </summary>
    public static class Logger
    {
        private static readonly object fileLock = new object();

        internal static LogLevel Level = LogLevel.INFO;

        public static void Debug(string message)
        {
            Write(LogLevel.DEBUG, message);
        }

        public static void Exception(string message)
        {
            Write(LogLevel.EXCEPTION, message);
        }

        public static void Error(string message)
        {
            Write(LogLevel.ERROR, message);
        }

        private static void Write(LogLevel level, string message)
        {
            if (level < Level)
            {
                return;
            }
            DateTime now = DateTime.Now;
            string line = now.ToString("HH:mm:ss.fff") + "  " + level + "  " + message;
            Console.WriteLine(line);
            try
            {
                GlobalParam globalParam = GlobalParam.GetInstance();
                if (globalParam == null || globalParam.localData == null)
                {
                    return;
                }
                string path = globalParam.localData.LogLocation;
                lock (fileLock)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    File.AppendAllText(path + "\\" + now.ToString("yyyy-MM-dd") + ".log", line + Environment.NewLine);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
