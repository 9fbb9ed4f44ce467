/*
 * Binds the native VideoPlayer.dll for AAC playback and recording. A callback is registered
 * through init_aac, and playback events arrive through it as AACEvent values. Playback runs from
 * open_aac to close_aac, and recording runs from aac_record_start to aac_record_stop.
 */
using System;
using System.Runtime.InteropServices;

namespace EvneTra
{
    public class APIPlayer
    {
        /// <summary>
        /// Every import in the class resolves through this constant, so changing it moves all of
        /// the bindings at once.
        /// </summary>
        public const string LIB_NAME_VideoPlayer = "VideoPlayer.dll";
        #region AAC播放

        /// <summary>
        /// Cdecl matches the imports. Keep a reference to any delegate passed to init_aac while
        /// native code may call it, or the garbage collector can reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void Library_AAC_Event(AACEvent e, IntPtr str);
        /// <summary>
        /// These values must match the native numbering, because the callback receives them as raw
        /// integers.
        /// </summary>
        public enum AACEvent
        {
            PLAY_EVENT_PLAY = 1,
            PLAY_EVENT_CLOSE = 2,
            PLAY_EVENT_EOF = 3
        }
        [DllImport(LIB_NAME_VideoPlayer, CallingConvention = CallingConvention.Cdecl)]
        public static extern int init_aac(Library_AAC_Event cb);

        /// <summary>
        /// 打开AAC文件
        /// </summary>
        /// <param name="filename">文件路径</param>
        /// <param name="userdata">自定义数据</param>
        [DllImport(LIB_NAME_VideoPlayer, CallingConvention = CallingConvention.Cdecl)]
        public static extern int open_aac(byte[] filename, IntPtr userdata);

        /// <summary>
        /// 关闭AAC文件
        /// </summary>
        [DllImport(LIB_NAME_VideoPlayer, CallingConvention = CallingConvention.Cdecl)]
        public static extern int close_aac();


        /// <summary>
        /// 启动AAC录像，传入保存录像文件路径
        /// </summary>
        /// <param name="filename">文件路径</param>
        [DllImport(LIB_NAME_VideoPlayer, CallingConvention = CallingConvention.Cdecl)]
        public static extern int aac_record_start(byte[] filename);

        /// <summary>
        /// 关闭AAC录像
        /// </summary>
        [DllImport(LIB_NAME_VideoPlayer, CallingConvention = CallingConvention.Cdecl)]
        public static extern int aac_record_stop();

        #endregion
    }
}
