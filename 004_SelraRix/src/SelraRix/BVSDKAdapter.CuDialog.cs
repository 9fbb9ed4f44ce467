using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    // The ManagedLayer.dll entry points of CuDialog's dialogs: a media dialog of a channel rendered
    // into a window, its media direction changed, and the GPS and serial-port (TSP) dialogs; their
    // events come to CuDialogEventHandler's callbacks. Closing, volume, window and recording use the
    // Cu*Dialog functions declared with the others.
    public partial class BVSDKAdapter
    {
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuOpenDialog(IntPtr sdkHandle, ref IntPtr hDialog, IntPtr session, byte[] puId, int channelIndex,
            IntPtr hWnd, ref GARNEMEX_Rect rect, int mediaDir, int volume, ref GARNEMEX_DialogControlParam_Network network,
            CuDialogEventHandler.GARNEMEX_Dialog_OnDialogEvent onDialogEvent, CuDialogEventHandler.GARNEMEX_Dialog_OnStorageEvent onStorageEvent);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuUpdateDialog(IntPtr sdkHandle, IntPtr hDialog, int mediaDir);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuOpenGpsDialog(IntPtr sdkHandle, ref IntPtr hDialog, IntPtr session, byte[] puId, int channelIndex,
            CuDialogEventHandler.GARNEMEX_GpsDialog_OnEvent onEvent, CuDialogEventHandler.GARNEMEX_GpsDialog_OnData onData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuOpenTspDialog(IntPtr sdkHandle, ref IntPtr hDialog, IntPtr session, byte[] puId, int channelIndex,
            int readEnable, int writeEnable, CuDialogEventHandler.GARNEMEX_TspDialog_OnEvent onEvent, CuDialogEventHandler.GARNEMEX_TspDialog_OnData onData);

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_CuWriteTspDialog(IntPtr sdkHandle, IntPtr hDialog, byte[] data, int len);
    }
}
