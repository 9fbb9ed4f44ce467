using System;
using System.Drawing;
using System.IO;

namespace SelraRix
{
    public static class FileOperation
    {
        /// <summary>
        /// Deletes the file if it is there; true when it is gone afterwards.
        /// </summary>
        public static bool FileDelete(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                    File.Delete(fileName);
                }
                return !File.Exists(fileName);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// True when another process holds the file open so that it cannot be opened alone.
        /// </summary>
        public static bool FileIsUsed(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// The icon the system shows for the file; null when there is none.
        /// </summary>
        public static Icon GetFileIcon(string fileName)
        {
            try
            {
                return File.Exists(fileName) ? Icon.ExtractAssociatedIcon(fileName) : null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
