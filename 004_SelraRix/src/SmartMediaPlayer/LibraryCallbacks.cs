using System;
using System.Runtime.InteropServices;

namespace SmartMediaPlayer
{
    //事件回调函数
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void Library_Event(PlayEvent e, IntPtr xml);
    //对讲回调
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void wave_open_callback(IntPtr strJson, int len);
    //数据转换进度回调
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ConvertProgress(IntPtr filename, int len, Int64 curr, Int64 total);
}
