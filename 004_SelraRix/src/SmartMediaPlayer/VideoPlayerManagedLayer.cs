/*
 * Declares P/Invoke entry points into one native library, every one using the Cdecl convention, so
 * managed code can drive playback, AAC recording, format conversion, waveform reads, frame byte
 * processing and INI file access. File names go across as byte arrays, so the caller chooses the
 * text encoding before calling. Most imports return an int that this class passes straight back
 * without interpreting it. Delegates handed to init, convertformat and open_wave become native
 * function pointers, so the caller must keep each delegate instance referenced while the library
 * may still call it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SmartMediaPlayer
{
    /// <summary>
    /// 播放器底层封装
    /// </summary>
    public class VideoPlayerManagedLayer
    {

        /// <summary>
        /// The runtime resolves this name on the first call to any import, not when the class
        /// loads, so a missing or wrong-bitness DLL surfaces then as DllNotFoundException or
        /// BadImageFormatException.
        /// </summary>
        public const string LibraryName = @"VideoPlayer.dll";

        #region
        /// <summary>
        /// 开始录制AAC
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int aac_record_start(
           byte[] filename);


        /// <summary>
        /// 停止录制AAC
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int aac_record_stop();

        /// <summary>
        /// 播放器初始化
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int init(Library_Event e);

        /// <summary>
        /// 播放器去初始化
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int deinit();

        /// <summary>
        /// 打开播放文件
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int open(
           byte[] filename, IntPtr hwand);

        /// <summary>
        /// 关闭播放文件
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int close();

        /// <summary>
        /// 播放
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int play();

        /// <summary>
        /// 暂停
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pause();

        /// <summary>
        /// 跳转到指定进度
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int jump(double percent);


        /// <summary>
        /// 按照毫秒级时间戳跳转
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int jumpTs(long pts);


        /// <summary>
        /// Takes no arguments and returns the native int result, like the other playback controls.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int step();

        /// <summary>
        /// 音量
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int volume(double percent);

        /// <summary>
        /// 获取音量
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern double get_volume();


        /// <summary>
        /// 设置音量
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_volume(double percent);


        /// <summary>
        /// 设置静音
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_muted(int muted);

        /// <summary>
        /// 播放速度
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int speed(double percent);

        /// <summary>
        /// 截图
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int snapshot(byte[] filename, int quality);

        /// <summary>
        /// 格式转换
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int convertformat(byte[] input, byte[] output, bool onlyGetWav,ConvertProgress progress);


        /// <summary>
        /// Takes no arguments, so whatever it updates is state already held inside the native
        /// library.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int update_display();


        /// <summary>
        /// The callback becomes a native function pointer that does not keep the delegate alive, so
        /// the managed instance must stay referenced for as long as it may be called.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int open_wave(byte[] filename, wave_open_callback cb);


        /// <summary>
        /// Int16 is blittable, so the caller's array is pinned and filled in place; its length is
        /// not passed, so count is the only size the native side gets. wave_cont is by reference,
        /// so the native side can write a value back to it.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_wave_data_16(
            int channel_index,
            UInt64 count,
            long start_pos,
            long end_pos,
            [Out] Int16[] wave,
            ref long wave_cont);


        /// <summary>
        /// start_pos and count are by reference, so the native side can write results into them,
        /// and C# requires both to be assigned before the call.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_wave_layer_info(
            Int32 channel_index,
           Int32 layer,
           ref Int64 start_pos,
           ref Int64 count
        );

        /// <summary>
        /// With no CharSet given, char marshals as a single ANSI byte, and the void return gives no
        /// status. The memory at frame must stay valid for frameLength bytes during the call.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void mp_jpg_cryption(
            IntPtr frame,
            int frameLength,
            char isEncryption);

        /// <summary>
        /// Strings marshal as UTF-16, and the StringBuilder becomes a writable buffer. bufferSize
        /// is passed apart from the builder's capacity, so the two must match. The result is Int64,
        /// unlike most other imports here.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl,
         CharSet = CharSet.Unicode)]
        public static extern Int64 ReadIniFile(
            [MarshalAs(UnmanagedType.LPWStr)] string selection,
            [MarshalAs(UnmanagedType.LPWStr)] string key,
            [MarshalAs(UnmanagedType.LPWStr)] string defaultValue,
            [MarshalAs(UnmanagedType.LPWStr)] string fileName,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer,
            Int64 bufferSize);

        /// <summary>
        /// All four arguments marshal as UTF-16 input strings.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, 
              CharSet = CharSet.Unicode)]
        public static extern int WriteIniFile(
               [MarshalAs(UnmanagedType.LPWStr)] string pSelection,
                 [MarshalAs(UnmanagedType.LPWStr)] string pKey,
                 [MarshalAs(UnmanagedType.LPWStr)] string pValue,
                 [MarshalAs(UnmanagedType.LPWStr)] string pFileName);

        #endregion
    }
}
