using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SmartEyeManager
{
    /// <summary>
    /// A tree view that tells when it is scrolled (Scroll: vertically or by the wheel;
    /// HorizontalScroll) and reads and sets its horizontal scroll position, so a device list that is
    /// rebuilt can be put back where the user had scrolled it.
    /// </summary>
    public class TreeViewScroll : TreeView
    {
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int SB_HORZ = 0;
        private const int SB_THUMBPOSITION = 4;

        [DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public event ScrollEventHandler Scroll;

        public event ScrollEventHandler HorizontalScroll;

        /// <summary>The position of the horizontal scroll bar.</summary>
        public int HScrollPos
        {
            get { return GetScrollPos(Handle, SB_HORZ); }
        }

        /// <summary>Moves the scroll bar nBar to nPos and scrolls the nodes with it.</summary>
        public void SetHScrollPos(int nBar, int nPos, bool bRedraw)
        {
            SetScrollPos(Handle, nBar, nPos, bRedraw);
            SendMessage(Handle, WM_HSCROLL, (IntPtr)(SB_THUMBPOSITION | (nPos << 16)), IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                if (Scroll != null)
                {
                    Scroll(this, new ScrollEventArgs(ScrollEventType.EndScroll, 0, ScrollOrientation.VerticalScroll));
                }
            }
            else if (m.Msg == WM_HSCROLL)
            {
                if (HorizontalScroll != null)
                {
                    HorizontalScroll(this, new ScrollEventArgs(ScrollEventType.EndScroll, HScrollPos, ScrollOrientation.HorizontalScroll));
                }
            }
        }
    }
}
