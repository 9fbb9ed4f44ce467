/*
 * Declares user32 functions to find a top-level window by class or title, check whether it exists
 * or is minimized, and restore it and bring it to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    internal static class NativeMethods
    {
        /// <summary>
        /// ShowWindow command 9 restores a minimized window to its earlier size and position.
        /// </summary>
        public const int SW_RESTORE = 9;

        [DllImport("user32.dll ", EntryPoint = "SetForegroundWindow")]
        internal static extern void SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll ", EntryPoint = "FindWindow")]
        internal static extern IntPtr FindWindow(string classname, string title);

        [DllImport("user32.dll ", EntryPoint = "IsIconic")]
        internal static extern bool IsIconic(IntPtr hwnd);

        [DllImport("user32.dll ", EntryPoint = "IsWindow")]
        internal static extern bool IsWindow(IntPtr hwnd);

        [DllImport("user32.dll ", EntryPoint = "ShowWindow")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
