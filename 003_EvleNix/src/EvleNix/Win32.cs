using System;
using System.Runtime.InteropServices;

namespace EvleNix
{
    /// <summary>
    /// user32 calls of the skinned windows: double-click time, and moving or sizing the window by hand.
    /// </summary>
    public class Win32
    {
        [DllImport("user32.dll")]
        public static extern uint GetDoubleClickTime();

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
