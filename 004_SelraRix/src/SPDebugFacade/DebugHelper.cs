/*
 * Appends error lines to a per-day text file under the configured error log location, with one
 * folder for each year and month.
 */
using System;
using SelraRix;
using System.IO;
using System.Windows.Forms;

namespace SPDebugFacade
{
    public class DebugHelper
    {
        public static void Printf(object msg)
        {
        }

        private static void RecordLog(int errorNum, String strErrorDescription)
        {
            String strErrLevel;
            DateTime dt1 = DateTime.Now;
            String strPath;
            try
            {
                strPath = GlobalParam.GetInstance().localData.ErrorLogLocation;
                if (Directory.Exists(strPath) == false)
                {
                    Directory.CreateDirectory(strPath);
                }

                // Under the root there is a folder per yyyy-MM, each holding one file per day of
                // month named dd.txt, so all entries from the same day go to the same file.
                strPath = strPath + "\\" + dt1.ToString("yyyy-MM");
                if (Directory.Exists(strPath) == false)
                {
                    Directory.CreateDirectory(strPath);
                }

                strPath = strPath + "\\" + dt1.ToString("dd") + ".txt";

                strErrLevel = errorNum + " , " + strErrorDescription;
                // append log records
                StreamWriter sw_log = new StreamWriter(strPath, true);
                sw_log.WriteLine("Time: " + dt1.ToString("HH:mm:ss") + "  Level: " + strErrLevel);
                sw_log.Close();
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }
    }
}
