/*
 * Declares P/Invoke bindings into ManagedLayer.dll for a native map component that manages maps,
 * points and lines, plus the constants and packed structs those calls exchange. Init-style calls
 * fill a session handle through a ref IntPtr. Create and the point and line calls take that handle
 * as their first argument and return further handles for maps, points and lines. The native side
 * reports events back through an OnEvent callback. Static helpers pick icon file paths from icon
 * type, direction and speed, recenter a map with a chosen zoom, and test result codes and
 * coordinate ranges.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class BVMapAdapter
    {

# region 库名
        /// <summary>
        /// Every DllImport below names this library. The other two names are constants only.
        /// </summary>
        public const string LIB_NAME_MangedLayer = "ManagedLayer.dll";
        public const string LIB_NAME_Display = "bvdisplay.dll";
        public const string LIB_NAME_VideoPlayer = "VideoPlayer.dll";

        //必须大于32
        public const int BVMAP_ID_LEN = 32;
        //必须大于64
        public const int BVMAP_NAME_LEN = 64;
        //必须大于256
        public const int BVMAP_PATH_LEN = 256;

        /// <summary>
        /// -200 lies outside ±180, so ValidLatLngValue rejects it. BVMapUpdate_Adapter turns a
        /// point with both coordinates at this value into (0,0).
        /// </summary>
        public const double INVALID_LAT_LNG_VALUE = -200; //默认的无效值，用于标识GPS没有被初始化

        public const int MAX_LOAD_MAP_RETRY_TIMES = 100; //最大重试

        /**
 * 地图事件处理函数.
 * 
 * @param   handle 
 *				地图句柄
 * @param   handleType 
 *				地图事件类型(见#BVMap_HandleType)
 * @param   eventType 
 *				地图事件类型(见#BVMap_EventType)
 * @param   message
 *				事件对应的消息(见#BVMap_Message)
 *
 * @return  0 - 成功
 *          其他 - 失败
 */
        public delegate Int32 OnEvent(
            IntPtr handle,
            int handleType,
            int eventType,
            IntPtr message);

        /// <summary>
        /// The native side keeps the OnEvent delegate as a function pointer. The caller must hold a
        /// managed reference to it for as long as callbacks can arrive, or the garbage collector
        /// may reclaim it. map_file_path is passed as a pointer to its first byte, so it carries
        /// whatever encoding and terminator the caller built.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer, EntryPoint="ManagedLayer_BVMapInit", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapInit(int mapType,byte[] map_file_path,ref IntPtr handle, OnEvent onEvent);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVRoutePathMapInit", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRoutePathMapInit(int mapType, byte[] map_file_path, ref IntPtr handle, OnEvent onEvent);
        /// <summary>
        /// Same as ManagedLayer_BVMapInit but without a map file path.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapInitV2",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapInitV2(int mapType,ref IntPtr handle, OnEvent onEvent);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapFinish",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapFinish(IntPtr handle);
        /// <summary>
        /// Takes the handle filled by an Init call and returns a map handle bound to the window
        /// hWNd through mapHandle.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapCreate",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapCreate(IntPtr handle,ref IntPtr mapHandle,IntPtr hWNd, byte[] name);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVRoutePathMapCreate", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVRoutePathMapCreate(IntPtr handle, ref IntPtr mapHandle, IntPtr hWNd, byte[] name);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapUpdate",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapUpdate(IntPtr handle,IntPtr mapHandle,ref BVMAP_Point centralPoint,
            Int32 iZoom,Int32 iSelectMarker);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapDelete",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapDelete(IntPtr handle,IntPtr mapHandle);
        /// <summary>
        /// ptInfo and ptParam are marshalled as pointers to the packed structs below. The new
        /// point's handle comes back through hPoint.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapAddPoint",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapAddPoint(IntPtr handle,ref IntPtr hPoint, ref BVMAP_PointInfo ptInfo,
            ref BVMAP_PointParam ptParam,Int32 drag);
        /// <summary>
        /// point is a raw pointer, so the caller supplies and frees memory large enough for
        /// whatever the native side writes there.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapGetPointParam",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapGetPointParam(IntPtr handle,IntPtr hPoint,IntPtr point);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapDelPoint",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapDelPoint(IntPtr handle,IntPtr hPoint);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapUpdatePoint",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapUpdatePoint(IntPtr handle,IntPtr hPoint,
            ref BVMAP_PointParam newPoint);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapShowPointMsgBox",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapShowPointMsgBox(IntPtr handle,IntPtr hPoint,Int32 show);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapControlPoint",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapControlPoint(IntPtr handle,IntPtr hPoint, Int32 hide);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapControlPoint_drag", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapControlPoint_drag(IntPtr handle, IntPtr hPoint, int isDragAble);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapControlPoint_Animation", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapControlPoint_Animation(IntPtr handle, IntPtr hPoint, int iAnimation);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapControlPoint_name",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapControlPoint_name(IntPtr handle,IntPtr hPoint, byte[] name);
        [DllImport(LIB_NAME_MangedLayer,EntryPoint="ManagedLayer_BVMapControlPoint_picture",CallingConvention=CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapControlPoint_picture(IntPtr handle,IntPtr hPoint,IntPtr picture);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapControlPoint_Flicker", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 ManagedLayer_BVMapControlPoint_Flicker(IntPtr mapHandle, IntPtr hPoint, Int32 isFlicker, Int32 interval, byte[] description);
#region 线
        /// <summary>
        /// Info and param go as raw pointers here, unlike the typed ref structs used by the Get and
        /// Update calls below.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapCreateLine", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapCreateLine(IntPtr handle, ref IntPtr hLine, IntPtr pInfo, IntPtr param);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapDeleteLine", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapDeleteLine(IntPtr hMapSDK, IntPtr hLine);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapGetLineInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapGetLineInfo(IntPtr mapHandle, IntPtr hLine, ref BVMAP_LineInfo pLineInfo);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapUpdateLine", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapUpdateLine(IntPtr handle, IntPtr hLine, IntPtr param);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapGetLineParam", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapGetLineParam(IntPtr mapHandle, IntPtr hLine, ref BVMAP_LineParam pLineParam);
        /// <summary>
        /// This binds to the same native entry point as ManagedLayer_BVMapUpdateLine. It passes a
        /// typed ref BVMAP_LineParam instead of a raw pointer, so both declarations reach one
        /// native function.
        /// </summary>
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapUpdateLine", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapUpdateLineParam(IntPtr mapHandle, IntPtr hLine, ref BVMAP_LineParam pLineParam);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapGetLineCtrlParam", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapGetLineCtrlParam(IntPtr mapHandle, IntPtr hLine, ref BVMAP_LineControlParam pControlParam);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapUpdateLineCtrlParam", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapUpdateLineCtrlParam(IntPtr mapHandle, IntPtr hLine, ref BVMAP_LineControlParam pControlParam);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapControlLineEnableEdit", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapControlLineEnableEdit(IntPtr mapHandle, IntPtr hLine, int isEnableEdit);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapControlLineFlicker", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapControlLineFlicker(IntPtr mapHandle, IntPtr hLine, int isFlicker, int interval, byte[] description);
        [DllImport(LIB_NAME_MangedLayer, EntryPoint = "ManagedLayer_BVMapClearAllLines", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ManagedLayer_BVMapClearAllLines(IntPtr handle, IntPtr mapHandle);
#endregion
#endregion

        /// <summary>
        /// Codes for OnEvent's eventType argument. Value 2 has no constant here.
        /// </summary>
        public class BVMAP_EventType
        {
            public const int BVMAP_EVENT_TYPE_LCLICK = 1; //点击左键事件
            public const int BVMAP_EVENT_TYPE_RCLICK = 3; //点击右键事件
            public const int BVMAP_EVENT_TYPE_DRAG = 4; //拖拽事件
            public const int BVMAP_EVENT_TYPE_MAPINI = 5; //初始化完成事件
            public const int BVMAP_EVENT_TYPE_MOUSEMOVE = 6; //鼠标移动
            public const int BVMAP_EVENT_TYPE_SELECT_MARKER_POINT = 7;//选中标记点
        }

        /// <summary>
        /// Codes for OnEvent's handleType argument.
        /// </summary>
        public class BVMAP_HandleType
        {
            public const int BVMAP_HANDLE_TYPE_MAP = 0; //地图句柄
            public const int BVMAP_HANDLE_TYPE_POINT = 1; //点句柄
            public const int BVMAP_HANDLE_TYPE_LINE = 2; //线句柄
        }

        /// <summary>
        /// Coordinate system codes. Wgs2BaiduChange.dataType uses the same 0 and 1 values.
        /// </summary>
        public class PointType
        {
            public const int WGS = 0;
            public const int BAIDU = 1;
        }

        /// <summary>
        /// Color codes. 0 means no valid color.
        /// </summary>
        public class BVMAP_Color
        {
            public const int BVMAP_COLOR_INVALID = 0;
            public const int BVMAP_COLOR_RED = 1;
            public const int BVMAP_COLOR_BLUE = 2;
            public const int BVMAP_COLOR_GREEN = 3;
            public const int BVMAP_COLOR_ORANGE = 4;
            public const int BVMAP_COLOR_YELLOW = 5;
            public const int BVMAP_COLOR_BLANK = 6;
            public const int BVMAP_COLOR_CADETBLUE = 7;
            public const int BVMAP_COLOR_GREY = 8;
            public const int BVMAP_COLOR_BROWN = 9;
            public const int BVMAP_COLOR_CYAN = 10;
            public const int BVMAP_COLOR_INDIANRED = 11;
            public const int BVMAP_COLOR_DARKVIOLET = 12;
            public const int BVMAP_COLOR_DODGERBLUE = 13;
            public const int BVMAP_COLOR_LIME = 14;
            public const int BVMAP_COLOR_TAN = 15;
            public const int BVMAP_COLOR_GOLD = 16;
        }

        public class BVMAP_Line_STYLE
        {
            public const int BVMAP_LINE_STYLE_INVALID = 0;
            public const int BVMAP_LINE_STYLE_SOLID = 1;
            public const int BVMAP_LINE_STYLE_DASHED = 2;
        }

        /// <summary>
        /// 16 bytes, latitude then longitude. Native code reads them in this order, so the field
        /// order must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_Point
        {
            public double dLat;
            public double dLng;
        };

        /// <summary>
        /// With Pack=1 this is 256 path bytes followed by four ints, 272 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_Picture
        {
            /// <summary>
            /// A fixed inline buffer of BVMAP_PATH_LEN bytes. Callers reach it only through
            /// sPicture.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_PATH_LEN)]
            private byte[] m_sPicture;

            public string sPicture
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sPicture); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sPicture, BVMapAdapter.BVMAP_PATH_LEN); }
            }
            public int iAnchorX;
            public int iAnchorY;
            public int iWidth;
            public int iHeight;
        };


        /// <summary>
        /// Size with Pack=1 is 4 (iSize) + pointer + 32 + 64 + 272 (picture). That is 376 bytes in
        /// a 32-bit process and 380 in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_PointInfo
        {
            public int iSize;
            public IntPtr pMap;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_ID_LEN)]
            private byte[] m_sID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_NAME_LEN)]
            private byte[] m_sName;
            /// <summary>
            /// Each string property here converts through the BVSDKAdapter helpers using its
            /// field's length constant. Changing BVMAP_ID_LEN or BVMAP_NAME_LEN changes both the
            /// marshalled layout and that conversion length.
            /// </summary>
            public string sID
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sID); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sID, BVMapAdapter.BVMAP_ID_LEN); }
            }
            public string sName
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sName); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sName, BVMapAdapter.BVMAP_NAME_LEN); }
            }
            /// <summary>
            /// Embedded by value, so its 272 bytes sit inline in this struct rather than behind a
            /// pointer.
            /// </summary>
            public BVMAP_Picture szPicture;
        };

        //线信息
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_LineInfo
        {
            public int iSize;
            public IntPtr pMap;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_ID_LEN)]
            private byte[] m_sID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_NAME_LEN)]
            private byte[] m_sName;
            public string sID
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sID); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sID, BVMapAdapter.BVMAP_ID_LEN); }
            }
            public string sName
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sName); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sName, BVMapAdapter.BVMAP_NAME_LEN); }
            }
            /// <summary>
            /// The line options are embedded inline (20 bytes) before iMaxPointCount.
            /// </summary>
            public BVMAP_LineOptions szLine;
            public int iMaxPointCount;			/**< 最大点数目 */
        };

        /// <summary>
        /// 地图点参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_PointParam
        {
            /// <summary>
            /// The two flags are 2-byte shorts, so with Pack=1 the offsets are: iSize 0, flags 4
            /// and 6, stPoint 8, height 24, speed 32, direction 40, description 48 (512 bytes), GPS
            /// time 560 (256 bytes). The total is 816 bytes, and native code reads at these exact
            /// offsets.
            /// </summary>
            public int iSize;
            //信息是否显示 
            public short bShowInfo;
            //信息是否显示
            public Int16 iShowSummaryInfo;
            //地图上的点
            public BVMAP_Point stPoint;

            public double dHeight;      // 高度
            public double dSpeed;       // 速度
            public double dDirection;   // 方向

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_DESCRIPTION_LEN)]
            private byte[] m_sDescription;  // "PU信息"

            public string sDescription
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sDescription); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sDescription, BVMapAdapter.BVMAP_DESCRIPTION_LEN); }
            }

            /// <summary>
            /// This time buffer is sized with BVMAP_PATH_LEN (256) and has no length constant of
            /// its own.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_PATH_LEN)]
            private byte[] m_sGpsTime;      // "GPS时间"

            public string sGpsTime
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sGpsTime); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sGpsTime, BVMapAdapter.BVMAP_PATH_LEN); }
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_LineParam
        {
            /// <summary>
            /// Unlike BVMAP_PointParam, every flag here is a 4-byte int. pPoint is a raw pointer
            /// with iPoint as its count, so the memory it names belongs to the caller and must stay
            /// valid for the call.
            /// </summary>
            public int iSize;
            public int bShowInfo;
            public int bCleanOldPoints;	/**< 清除旧的GPS点 */
            public int iPolyType;		/**< 轨迹类型 */
            public int iPoint;			/**< 点数目 */
            public IntPtr pPoint;		/**< 点信息 */


            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_DESCRIPTION_LEN)]
            private byte[] m_sDescription;  // "PU信息"
            public string sDescription
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sDescription); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sDescription, BVMapAdapter.BVMAP_DESCRIPTION_LEN); }
            }
        };


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_LineControlParam
        {
            //这个结构体的大小
            public int iSize;
            /// <summary>
            /// spName and pLine are raw pointers. Any memory they name is owned and freed by the
            /// caller.
            /// </summary>
            public IntPtr spName;
            public IntPtr pLine;
            //是否隐藏
            public int bHide;
            public int bEnableEditing;	/**< GPS轨迹是否可编辑 */
            public int bFlicker;		/**< GPS轨迹是否闪烁 */
            public int iInterval;		/**< 闪烁时间间隔 */

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = BVMAP_DESCRIPTION_LEN)]
            private byte[] m_sDescription;

            public string sDescription
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_sDescription); }
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_sDescription, BVMapAdapter.BVMAP_DESCRIPTION_LEN); }
            }
        };

        /// <summary>
        /// Map type codes; 4 has no entry. These are static fields, not const, so they cannot
        /// appear as switch case labels.
        /// </summary>
        public class BVMAP_Map_Type
        {
            //类型类型不支持
            public static int BVMAP_MAP_TYPE_UNKNOWN = 0;
            //百度地图
            public static int BVMAP_MAP_TYPE_BAIDU = 1;
            //谷歌地图
            public static int BVMAP_MAP_TYPE_GOOGLE = 2;
            //百度地图bitmap模式
            public static int BVMAP_MAP_TYPE_FLASH = 3;
            //高德地图
            public static int BVMAP_MAP_TYPE_GAODE = 5;
            //百度地图离线
            public static int BVMAP_MAP_TYPE_BAIDU_OFFLINE = 6;
            public static int BVMAP_MAP_TYPE_OSM_OFFLINE = 7;
        }

        /// <summary>
        /// Language codes, also static fields rather than constants.
        /// </summary>
        public class BVMAP_Language_Type
        {
            public static int BVMAP_LANGUAGE_TYPE_LOCAL = 0;
            public static int BVMAP_LANGUAGE_TYPE_CHINESE = 1;
            public static int BVMAP_LANGUAGE_TYPE_TRADICHINESE = 2;
            public static int BVMAP_LANGUAGE_TYPE_ENGLISH = 3;
            public static int BVMAP_LANGUAGE_TYPE_ITALIAN = 4;
            public static int BVMAP_LANGUAGE_TYPE_RUSSIAN = 5;
            public static int BVMAP_LANGUAGE_TYPE_POLISH = 6;
        }

        /// <summary>
        /// With Pack=1, bEnd sits at offset 0, the three reserved ints fill offsets 4 to 15, and
        /// stPoint starts at 16. The reserved array keeps that offset in line with the native
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_DragData
        {
            public Int32 bEnd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            private Int32[] reserved;
            public BVMAP_Point stPoint;
        };


        /// <summary>
        /// Inline buffer size for the description field of BVMAP_PointParam, BVMAP_LineParam and
        /// BVMAP_LineControlParam.
        /// </summary>
        public const int BVMAP_DESCRIPTION_LEN = 512;
        /// <summary>
        /// The zoom BVMapUpdate_Adapter passes unless the center is exactly (0,0).
        /// </summary>
        public const int BVMAP_DEFAULE_ZOOM = -1;

        /// <summary>
        /// Five 4-byte fields, 20 bytes packed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_LineOptions
        {
            public int iSize;
            public int iColor;		/**< 颜色*/
            public int iWeight;		/**< 线粗细*/
            public float fOpacity;  /**< 透明度*/
            public int iStyle;       /**< 线类型*/
        }

        public const int USER_DATA_TYPE_POINT = 0;
        public const int USER_DATA_TYPE_HANDLE = 1;


        /// <summary>
        /// With Pack=1 this is pointer, Int32, pointer: 12 bytes in a 32-bit process and 20 in a
        /// 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BVMAP_Message
        {
            public IntPtr next;
            public Int32 iCount;
            public IntPtr pData;
        }



        /// <summary>
        /// Icon width and height.
        /// </summary>
        public const int PU_MAPIMAGE_SIZE = 48;//图片大小宽高
        public const string PU_MAPIMAGE_PATH = @"data\mapIcon\"; //图片路劲

        /// <summary>
        /// A full relative path. The direction names below are only suffixes, which GetGpsMapImage
        /// joins to PU_MAPIMAGE_PATH and an icon type.
        /// </summary>
        public const string PU_MAPIMAGE_PU_GPS = @"data\mapIcon\PuGPS.png";
        public const string PU_MAPIMAGE_O = "00.png";
        public const string PU_MAPIMAGE_N = "01.png";
        public const string PU_MAPIMAGE_NE = "02.png";
        public const string PU_MAPIMAGE_E = "03.png";
        public const string PU_MAPIMAGE_SE = "04.png";
        public const string PU_MAPIMAGE_S = "05.png";
        public const string PU_MAPIMAGE_SW = "06.png";
        public const string PU_MAPIMAGE_W = "07.png";
        public const string PU_MAPIMAGE_NW = "08.png";

        /// <summary>
        /// All three prefixes are the same "CM_", so the prefix alone cannot tell a custom point
        /// from a line.
        /// </summary>
        public const string MAP_CUSTOM_POINT_PRE = "CM_"; //自定义点标记前缀
        public const string MAP_CUSTOM_LINE_PRE = "CM_";  //自定义线标记前缀
        public const string MAP_CUSTOM_PLINE_PRE = "CM_"; //自定义多段线前缀

        public static string MAP_CUSTOM_POINT_DEFAULT_ICO
        {
            get
            {
                // Rebuilt on every read from the MapIcoLocation setting in GlobalParam, joined
                // with a backslash.
                return GlobalParam.GetInstance().localData.MapIcoLocation + @"\map_custom_mark.png";
            }
        }

        /// <summary>
        /// For example, icon type "car" gives "data\mapIcon\car_pugps.png".
        /// </summary>
        public static string GetPuGpsMapImage(string mapIconType)
        {
            return string.Format("{0}{1}_pugps.png", PU_MAPIMAGE_PATH, mapIconType);
        }

        /// <summary>
        /// Chooses one of nine icons from the compass direction in degrees. Each 45-degree sector
        /// around 45, 90, 135 and so on takes a suffix from 02 to 08. Boundary angles go to the
        /// cardinal direction: 67.5 gives E, and 22.5 gives N. For example, ("car", 90, 5) gives
        /// "data\mapIcon\car_03.png". Negative angles and angles of 337.5 or more give N (01). A
        /// NaN direction matches no branch and keeps 00.
        /// </summary>
        public static string GetGpsMapImage(string mapIconType, double direction, double speed)
        {
            String addr_image = PU_MAPIMAGE_O;

            // Speed is tested first, so a stopped or reversing target shows 00.png whatever its
            // direction.
            if (speed <= 0)
                addr_image = PU_MAPIMAGE_O;
            else if (direction > 22.5 && direction < 67.5)
                addr_image = PU_MAPIMAGE_NE;
            else if (direction >= 67.5 && direction <= 112.5)
                addr_image = PU_MAPIMAGE_E;
            else if (direction > 112.5 && direction < 157.5)
                addr_image = PU_MAPIMAGE_SE;
            else if (direction >= 157.5 && direction <= 202.5)
                addr_image = PU_MAPIMAGE_S;
            else if (direction > 202.5 && direction < 247.5)
                addr_image = PU_MAPIMAGE_SW;
            else if (direction >= 247.5 && direction <= 292.5)
                addr_image = PU_MAPIMAGE_W;
            else if (direction > 292.5 && direction < 337.5)
                addr_image = PU_MAPIMAGE_NW;
            else if (direction >= 337.5 || direction <= 22.5)
                addr_image = PU_MAPIMAGE_N;

            return string.Format("{0}{1}_{2}", PU_MAPIMAGE_PATH, mapIconType, addr_image);
        }
        /// <summary>
        /// The IMAGE_TYPE_ members are aliases with the same values as END and START.
        /// </summary>
        public enum IMAGE_TYPE
        {
            END = 0,
            START = 1,
            IMAGE_TYPE_END = END, IMAGE_TYPE_START = START,
        }
        /// <summary>
        /// START yields "start" and every other value yields "end". For example, ("car", START)
        /// gives "data\mapIcon\car_start.png".
        /// </summary>
        public static string GetGpsMapImage(string mapIconType, IMAGE_TYPE type) {
            string str_type = "";
            if (type == IMAGE_TYPE.START) {
                str_type = "start";
            } else {
                str_type = "end";
            }
            return string.Format("{0}{1}_{2}{3}", PU_MAPIMAGE_PATH, mapIconType, str_type, ".png");
        }

        /// <summary>
        /// Recenters the map through ManagedLayer_BVMapUpdate with iSelectMarker 0. The zoom is
        /// BVMAP_DEFAULE_ZOOM unless the center is exactly (0,0), in which case it is 6.
        /// </summary>
        public static int BVMapUpdate_Adapter(IntPtr handle, IntPtr mapHandle, ref BVMAP_Point centralPoint) {
            int nZoom = BVMapAdapter.BVMAP_DEFAULE_ZOOM;
            // The zoom test runs before the invalid-value test. A point at (-200,-200) is
            // rewritten to (0,0) but keeps zoom -1. Because centralPoint is passed by ref, the
            // caller's point is changed too.
            if (centralPoint.dLat == 0 && centralPoint.dLng == 0) {
                nZoom = 6;
            }
            if (centralPoint.dLat == BVMapAdapter.INVALID_LAT_LNG_VALUE && centralPoint.dLng == BVMapAdapter.INVALID_LAT_LNG_VALUE) {
                centralPoint.dLat = 0;
                centralPoint.dLng = 0;
            }

            return BVMapAdapter.ManagedLayer_BVMapUpdate(handle, mapHandle, ref centralPoint, nZoom, 0);
        }
        /// <summary>
        /// Any non-negative code, including 0, counts as success.
        /// </summary>
        public static Boolean Success(int result) {
            return (result >= 0) ? true : false;
        }
        /// <summary>
        /// Bounds are inclusive, so -180 and 180 pass. The same ±180 range is applied to latitude
        /// and longitude. NaN fails both comparisons and so returns true.
        /// </summary>
        public static Boolean ValidLatLngValue(double value) {
            if (value > 180 || value < -180) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This attribute applies to the struct below, despite the comment lines between them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]

        //百度图转换器的参数
        public struct Wgs2BaiduChange
        {
            //数据类型  (0 :  Wgs  , 1 baidu)
            public Int32 dataType;
            /// <summary>
            /// A raw pointer whose memory is owned by the caller. dataType tells which coordinate
            /// system it holds.
            /// </summary>
            public IntPtr data;
        }
    }
}
