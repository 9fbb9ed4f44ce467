/*
 * Flashes the taskbar button of one main form through the Win32 FlashWindowEx call. An instance
 * keeps the form passed to its constructor. StartTaskBarBlink flashes only the tray button, five
 * times at 500 ms, and StopTaskBarBlink sends the stop flag. Both do nothing when no form was
 * given.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvneTra
{
    public class TaskBarBlink
    {
        [DllImport("user32.dll", EntryPoint = "FlashWindowEx")]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        public struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        };

        public enum FlashType : uint
        {
            //停止闪烁
            FLASHW_STOP = 0,
            //闪烁窗口
            FALSHW_CAPTION = 0x00000001,
            //闪烁任务栏
            FLASHW_TRAY = 0x00000002,
            //同时闪烁窗口和任务栏
            FLASHW_ALL = (FALSHW_CAPTION | FLASHW_TRAY),
            FLASHW_PARAM1 = 0x00000004,
            FLASHW_PARAM2 = 0x0000000C,
            FLASHW_TIMER = 0x00000004 | 0x00000002,
            FLASHW_TIMERNOFG = 0x0000000C | 0x00000002,
        };

        public static bool FlashTaskBar(IntPtr hWnd, FlashType type)
        {
            FLASHWINFO info = new FLASHWINFO();
            // cbSize must hold the struct's own marshalled size, as FlashWindowEx requires.
            info.cbSize = Convert.ToUInt32(Marshal.SizeOf(info));
            info.hwnd = hWnd;//窗口句柄
            info.dwFlags = (uint)type;
            // The count and the timeout are fixed for every caller.
            info.uCount = 5;//闪烁次数
            info.dwTimeout = 500;//闪烁频率

            return FlashWindowEx(ref info);
        }

        /// <summary>
        /// 闪动任务栏
        /// </summary>
        public bool StartTaskBarBlink()
        {
            if (null == m_mainForm)
            {
                return false;
            }

            return TaskBarBlink.FlashTaskBar(m_mainForm.Handle, FlashType.FLASHW_TRAY);
        }

        /// <summary>
        /// 停止任务栏闪动
        /// </summary>
        public void StopTaskBarBlink()
        {
            if (null == m_mainForm)
            {
                return;
            }

            // Flag 0 ends a flash that is still running.
            TaskBarBlink.FlashTaskBar(m_mainForm.Handle, FlashType.FLASHW_STOP);
        }

        public TaskBarBlink(Form mainForam)
        {
            m_mainForm = mainForam;
        }

        private Form m_mainForm;
    }
}
