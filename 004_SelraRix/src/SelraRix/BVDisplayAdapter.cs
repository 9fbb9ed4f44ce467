/*
 * Declares native bindings for drawing text on a window: a font is created under an index, text is
 * drawn into a rectangle using that index and a color, and the font is deleted. A separate call
 * registers a callback that receives a dialog pointer and a timestamp.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    class BVDisplayAdapter
    {
        public const int BVDISPLAY_TEXT_EFFECT_NOEFFECT = 0;
        public const int BVDISPLAY_TEXT_EFFECT_OUTLINE = 1;
        public const int BVDISPLAY_TEXT_EFFECT_SHADOW = 2;
        public const int BVDISPLAY_TEXT_EFFECT_BACKGROUND = 3;
        public const int FONT_DISPLAY_MODE_SIZE = 36;

        /// <summary>
        /// Passed by ref to native code, so the field order (format, then RGBA) sets the memory
        /// layout; the constructor always sets format to 0.
        /// </summary>
        public struct Color
        {
            public int format;

            public uint RGBA;

            public Color(uint color)
            {
                this.format = 0;
                this.RGBA = color;
            }

        };

        /// <summary>
        /// The nine values follow horizontal*3 + vertical; for example, right (2) and center (1)
        /// give 7.
        /// </summary>
        public const int BV_DISPLAY_TEXT_ALIGN_LEFT_TOP		= 0;
        public const int BV_DISPLAY_TEXT_ALIGN_LEFT_CENTER	= 1;
        public const int BV_DISPLAY_TEXT_ALIGN_LEFT_BOTTOM	= 2;

        public const int BV_DISPLAY_TEXT_ALIGN_MIDDLE_TOP		= 3;
        public const int BV_DISPLAY_TEXT_ALIGN_MIDDLE_CENTER	= 4;
        public const int BV_DISPLAY_TEXT_ALIGN_MIDDLE_BOTTOM	= 5;

        public const int BV_DISPLAY_TEXT_ALIGN_RIGHT_TOP		= 6;
        public const int BV_DISPLAY_TEXT_ALIGN_RIGHT_CENTER	= 7;
        public const int BV_DISPLAY_TEXT_ALIGN_RIGHT_BOTTOM	= 8;

        public const int BVDISPLAY_INVALID_INDEX = -1;
        /// <summary>
        /// A delegate handed to native code must stay referenced from managed code, or the garbage
        /// collector may collect it while native code still calls it.
        /// </summary>
        public delegate void GetTimestamp(System.IntPtr dialog, Int64 timeStamp);



        [DllImport("ManagedLayer.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ManagedLayer_DispSetDisplayFontFunc(GetTimestamp dispFontFunc);

        /// <summary>
        /// fontIdx is passed by ref so the native side can set it, and strings are marshaled as
        /// UTF-16 (LPWStr).
        /// </summary>
        [DllImport("bvdisplay.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BVDisplay_CreateFont(IntPtr hwnd, ref int fontIdx, int fontSize, [MarshalAs(UnmanagedType.LPWStr)]string fontName);
        [DllImport("bvdisplay.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BVDisplay_DeleteFont(IntPtr hwnd, int fontIdx);
        [DllImport("bvdisplay.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int BVDisplay_DisplayFont(IntPtr hwnd,
                                                int fontIdx, 
                                                ref GARNEMEX_Rect dispRect, 
                                                ref Color color,
                                                [MarshalAs(UnmanagedType.LPWStr)]string text);



    }
}
