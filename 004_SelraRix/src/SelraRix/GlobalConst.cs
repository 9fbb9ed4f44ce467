using System;
using System.Diagnostics;

namespace SelraRix
{
    /// <summary>
    /// Names shared by the programs: the single-instance mutexes and the field splitter of the log
    /// and index files.
    /// </summary>
    public static class GlobalConst
    {
        public const string gsLogContentSplitter = "|#|";
        public const string gsSingletonManager = "SelraRix_Singleton_Manager";
        public const string gsSingletonMonitor = "SelraRix_Singleton_Monitor";

        /// <summary>
        /// Brings the copy that is already running forward: its main window by process name, else the
        /// window with that title; a minimized window is restored first.
        /// </summary>
        public static void RestoreInstance(string processName, string windowTitle)
        {
            IntPtr hwnd = IntPtr.Zero;
            int self = Process.GetCurrentProcess().Id;
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                if (p.Id != self && p.MainWindowHandle != IntPtr.Zero)
                {
                    hwnd = p.MainWindowHandle;
                    break;
                }
            }
            if (hwnd == IntPtr.Zero)
            {
                hwnd = NativeMethods.FindWindow(null, windowTitle);
            }
            if (hwnd == IntPtr.Zero || !NativeMethods.IsWindow(hwnd))
            {
                return;
            }
            if (NativeMethods.IsIconic(hwnd))
            {
                NativeMethods.ShowWindow(hwnd, NativeMethods.SW_RESTORE);
            }
            NativeMethods.SetForegroundWindow(hwnd);
        }
    }
}
