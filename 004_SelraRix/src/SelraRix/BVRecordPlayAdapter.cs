/*
 * Declares the managed side of a native record-playback interface exported by ManagedLayer.dll:
 * constant tables, structures laid out to match native ones, a callback delegate and Cdecl
 * imports. Open takes the file names and a session, and has ref parameters for a handle and for
 * file info; the handle is then passed to Control with GARNEMEX_RECORDPLAY_CTRL codes, to
 * CallBack, to Query and finally to Close. Every import returns an Int32 code, which FAILED and
 * SUCCEEDED classify by sign.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class BVRecordPlayAdapter
    {
        public class SAV_PICTURE_TYPE
        {
            public const Int32 SAV_PICTURE_TYPE_NONE = 0;
            public const Int32 SAV_PICTURE_TYPE_I = 1;
            public const Int32 SAV_PICTURE_TYPE_P = 2;
            public const Int32 SAV_PICTURE_TYPE_B = 3;
            public const Int32 SAV_PICTURE_TYPE_S = 4;
            public const Int32 SAV_PICTURE_TYPE_SI = 5;
            public const Int32 SAV_PICTURE_TYPE_SP = 6;
            public const Int32 SAV_PICTURE_TYPE_BI = 7;
        }

        #region Structure

        /// <summary>
        /// C# structs default to sequential layout, so these fields marshal in declaration order
        /// with natural padding; reordering or retyping one field shifts every later field out of
        /// step with the native struct.
        /// </summary>
        public struct SAV_Packet
        {
            public Int32 iSize;
            public Int64 iPTS;
            public Int64 iDuration;
            public IntPtr pData;
            public Int32 iDataSize;
            public Int32 iStreamIndex;
            public Int32 iFlags;
            public Int32 ePictType;
        }

        public struct BVRect
        {
            /// <summary>
            /// Four Int32 fields make each BVRect 16 bytes, and the structs below embed it by
            /// value.
            /// </summary>
            public Int32 left;
            public Int32 top;
            public Int32 right;
            public Int32 bottom;
        }

        /// <summary>
        /// Each LPStr field is marshalled as a pointer to a null-terminated ANSI copy that lives
        /// only for the duration of the call.
        /// </summary>
        public struct GARNEMEX_RecordPlay_FileParam
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String szMediaFileName;
            [MarshalAs(UnmanagedType.LPStr)]
            public String szGPSFileName;
            [MarshalAs(UnmanagedType.LPStr)]
            public String szEventFileName;
        };

        public struct GARNEMEX_RecordPlay_FileInfo
        {
            public Int64 iCreationTime;
            public Int32 iDuration;
            public Int32 iVideoWidth;
            public Int32 iVideoHeight;
            public Int32 iReason;
            public Int32 iAudioChannel;
            public Int32 bGPS;
            public Int32 bEvent;
        };

        public struct GARNEMEX_RecordPlay_SizeCtrl
        {
            /// <summary>
            /// hWnd is a raw window handle, followed by two BVRect values stored inline rather than
            /// as pointers.
            /// </summary>
            public IntPtr hWnd;
            public BVRect rcSource;
            public BVRect rcDisplay;
        };

        public struct GARNEMEX_RecordPlay_ColorCtrl
        {
            public Int32 iBrightness;
            public Int32 iContrast;
            public Int32 iSaturation;
        };

        /// <summary>
        /// Snapshot of the playback state returned by ManagedLayer_BVRecordPlayQuery. Field order
        /// and types must match the native struct exactly, because the marshaller copies the fields
        /// in sequence. iPlayState holds one of the GARNEMEX_RECORDPLAY_STATE codes.
        /// </summary>
        public struct GARNEMEX_RecordPlay_PlayInfo
        {
            public Int32 iTimeOffset;
            public GARNEMEX_RecordPlay_SizeCtrl stSizeCtrl;
            public GARNEMEX_RecordPlay_ColorCtrl stColorCtrl;
            public Int32 iAudioDevice;
            public Int32 iPlaybackChannel;
            public Int32 iPlaybackVolume;
            public Int32 iSpeed;
            public Int32 iPlayState;
            public Int32 iSyncGroupID;
            [MarshalAs(UnmanagedType.LPStr)]
            public String szSaveFileName;
            public Int32 iKBps;
            public Int32 iFullness;
        };

        /// <summary>
        /// The GPS data struct is embedded by value, so its own layout must also match the native
        /// one.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct GARNEMEX_RecordPlay_GPSData
        {
            public Int64 iTimeOffset;
            public GARNEMEX_PUCFG_GPSData stData;
        };

        public struct GARNEMEX_RecordPlay_EventData
        {
            public Int64         iTimeOffset;
            public GARNEMEX_WallTime stTime;
            /// <summary>
            /// Fixed 32-byte buffer stored inline in the struct; szID reads and writes it through
            /// BVSDKAdapter helpers, passing 32 as the size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public Byte[]        m_szTargetID;
            /// <summary>
            /// Because this is a struct, setting szID on a copy, such as a local read from an array
            /// element, changes only that copy.
            /// </summary>
            public String szID
            {
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_szTargetID, 32); }
                get { return BVSDKAdapter.GetUtf8Byte(m_szTargetID); }
            }
        };

        public class GARNEMEX_RECORDPLAY_STATE
        {
            public const Int32 GARNEMEX_RECORDPLAY_STATE_IDLE = 0;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_OPENED = 1;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_PLAYING = 2;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_PAUSE = 3;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_STEP = 4;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_CLOSEING = 5;
            public const Int32 GARNEMEX_RECORDPLAY_STATE_CLOSEED = 6;
        };

        public class GARNEMEX_RECORDPLAY_CTRL
        {
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_RESIZE = 1;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_VOLUME = 2;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_AUDIOCHANNEL = 3;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_SPEED = 4;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_COLOR = 5;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_JUMP = 6;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_PAUSE = 7;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_PLAY = 8;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_STEP = 9;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_CALLBACK = 10;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_SYNCGROUPID = 11;
            public const Int32 GARNEMEX_RECORDPLAY_CTRL_SAVEFILE = 12;
        };

        /// <summary>
        /// The IntPtr fields refer to native memory; managed code has to copy the data out, for
        /// example with Marshal.PtrToStructure, before using it.
        /// </summary>
        public struct GARNEMEX_RecordPlay_CallbackParam
        {
            public Int32 bStateChanged;
            public Int32 iErrorCode;
            public IntPtr pGPSData;
            public IntPtr pEventData;
            public IntPtr pVideoData;
            public IntPtr pAudioData;
        };
        #endregion

        #region Callback

        /// <summary>
        /// An instance passed to ManagedLayer_BVRecordPlayCallBack must stay referenced from
        /// managed code as long as native code may call it; otherwise the garbage collector can
        /// reclaim the delegate while native code still holds a pointer to it.
        /// </summary>
        public delegate void OnGpsData
        (
            IntPtr handle,
            IntPtr callbackParam
        );
        #endregion

        #region ManagedLayerDLLImport

        /// <summary>
        /// pHandler and fileInfo are passed by reference so the native side can write into them,
        /// and the strings in fileParam are converted to ANSI for the call.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRecordPlayOpen
        (
            ref IntPtr pHandler,
            ref GARNEMEX_RecordPlay_FileParam fileParam,
            ref GARNEMEX_RecordPlay_FileInfo fileInfo,
            IntPtr hSession
        );

        /// <summary>
        /// param is an untyped pointer: the caller supplies memory laid out for whatever iCtrlCode
        /// expects and keeps it valid for the duration of the call.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRecordPlayControl
        (
            IntPtr hHandler,
            Int32 iCtrlCode,
            IntPtr param
        );

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRecordPlayCallBack
        (
            IntPtr hHandler,
            OnGpsData onGpsData
        );

        /// <summary>
        /// playInfo is passed by reference, so its fields are marshalled both in and out.
        /// </summary>
        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRecordPlayQuery
        (
            IntPtr hHandler,
            ref GARNEMEX_RecordPlay_PlayInfo playInfo
        );

        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRecordPlayClose(IntPtr hHandler);
        #endregion

        #region Others
        /// <summary>
        /// Negative codes are failures: FAILED(-1) is true, while FAILED(0) and FAILED(1) are
        /// false.
        /// </summary>
        public static bool FAILED(Int32 result)
        {
            if ((result < 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The exact complement of FAILED: zero and every positive code count as success.
        /// </summary>
        public static bool SUCCEEDED(Int32 result)
        {
            if ((result >= 0))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
