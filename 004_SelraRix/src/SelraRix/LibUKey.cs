/*
 * Declares the managed side of a native key-device library as cdecl entry points in LibUKey.dll:
 * library start and finish, device listing, connecting by name, reading info, formatting, creating
 * time-limited codes, changing and checking passwords, and raw commands. It also declares
 * byte-packed structures whose layout must match the native ones. Most calls take a connection
 * handle that UKey_Connect writes back through a ref argument and that UKey_Disconnect later
 * receives. Calls return an Int32 status whose named values are in UkeyResult, and text fields sit
 * in fixed byte arrays exposed as strings through the adapter's UTF-8 helpers.
 */
namespace SelraRix
{
    public class LibUkey
    {
        /// <summary>
        /// 最大UKEY个数，&lt; 10
        /// </summary>
        public const int UKEY_MAX_COUNT = 10;
        /// <summary>
        /// UKEY名称最大长度
        /// </summary>
         public const int UKEY_MAX_NAME_LEN = 256;
        /// <summary>
        /// 最大用户数据长度
        /// </summary>
        public const int UKEY_MAX_DATA_LEN = 128;

        /// <summary>
        /// UKEY ID 最大长度
        /// </summary>
         public const int UKEY_MAX_ID_LEN = 32;

        /// <summary>
        /// 时限码最大长度
        /// </summary>
         public const int UKEY_MAX_CODE_LEN = 64;

#region UkeyIni
        /// <summary>
        /// Takes an untyped pointer, so the caller marshals any parameter block into unmanaged
        /// memory itself and keeps it valid for the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern System.Int32 UKey_Initialize(nint pParam);

        [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern System.Int32 UKey_Finish();
#endregion UkeyIni

#region GetList
        /// <summary>
        /// The list buffer is a raw pointer that the caller allocates and reads back. iCount is
        /// passed by reference, so the native side can write a count into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern System.Int32 UKey_GetUKeyList(nint pUkeyListBuf, ref System.Int32 iCount);
#endregion GetList

#region Connect_UKey
        /// <summary>
        /// The handle comes back through the ref argument. The name is a byte array, which marshals
        /// as a pointer to its first element, so the caller chooses the encoding and any
        /// terminator.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
        public static extern System.Int32 UKey_Connect(ref nint phConnect, byte[] szUkeyName);

        /// <summary>
        /// Takes the handle by value, so the caller's copy is left unchanged by the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
        public static extern System.Int32 UKey_Disconnect(nint phConnect);
#endregion Connect_UKey

#region UKEY_STATUS
         /// <summary>
         /// These are plain Int32 constants rather than an enum, so they compare directly with
         /// Int32 values such as UkeyBase.iState.
         /// </summary>
         public class UkeyConnectState                   //连接状态
         {
             public const System.Int32 UKEY_STATUS_DISCONNECTED = 0;        //未连接状态
             public const System.Int32 UKEY_STATUS_CONNECTED = 1;           //已连接状态
         }
#endregion UKEY_STATUS

#region UKEY_EVENT
         public class UkeyRemoveInsert                   //UKEY插拔事件
         {
             public const System.Int32 UKEY_EVENT_REMOVE_UKEY = 0;       //UKey 拔出
             public const System.Int32 UKEY_EVENT_INSERT_UKEY = 1;       //UKey 插入
        
         }
#endregion UKEY_EVENT

#region Get_UKeyInfo
         /// <summary>
         /// The info block is a raw pointer. If it is read back as UkeyInfo, the buffer must be at
         /// least Marshal.SizeOf(typeof(UkeyInfo)) bytes.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
         public static extern System.Int32 UKey_GetInfo(nint phConnect, nint pUkeyInfo);
#endregion Get_UKeyInfo

#region Format
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
         public static extern System.Int32 UKey_Format(nint phConnect);
#endregion Format

#region CreateCode
         /// <summary>
         /// iSecond is passed straight through, and its range is not checked on the managed side.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
         public static extern System.Int32 UKey_CreateCode(nint phConnect, System.Int32 iSecond);
#endregion CreateCode

#region Modify_Password
         /// <summary>
         /// Old and new passwords go as byte arrays, so, as with UKey_Connect, encoding and
         /// termination are up to the caller.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
         public static extern System.Int32 UKey_ModPassword(nint phConnect, byte[] pOPasswd, byte[] pNPasswd);
#endregion Modify_Password

#region Validation
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
         public static extern System.Int32 UKey_PasswordValidation(nint phConnect, byte[] pPasswd);
#endregion Validation

#region ExecCmd
         /// <summary>
         /// Both arguments are by reference, so UkeyCmd is marshaled in and copied back out after
         /// the call, and the native side may write pResult.
         /// </summary>
         [System.Runtime.InteropServices.DllImport("LibUKey.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl )]
         public static extern System.Int32 UKey_ExecCmd(nint phConnect, ref UkeyCmd pCmd, ref System.Int32 pResult);
#endregion ExecCmd

#region UKEY_STRUCT
         /// <summary>
         /// With Pack = 1 there is no padding, so the layout is 64 code bytes plus two 8-byte
         /// UkeyTime blocks, 80 bytes in all.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyCode                  //时限码
         {
             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = LibUkey.UKEY_MAX_CODE_LEN)]
             private byte[] m_cCode;            //时限码
             public UkeyTime stBeginTime;            //授权生效时间
             public UkeyTime stEndTime;            //授权结束时间
             /// <summary>
             /// UkeyCode is a struct, so the setter changes only the copy it is called on. Assign
             /// through a variable or field, not through a value returned from a method or
             /// property.
             /// </summary>
             public string szCode
             {
                 get
                 {
                     return BVSDKAdapter.GetUtf8Byte(this.m_cCode);
                 }
                 set
                 {
                     // The buffer is passed by ref so the helper can allocate or replace the
                     // 64-byte array.
                     BVSDKAdapter.String2Utf8Byte(value, ref this.m_cCode, LibUkey.UKEY_MAX_CODE_LEN);
                 }
             }
         }

         /// <summary>
         /// Packed as 256 name bytes, three 4-byte fields and a pointer-sized hConnect. Its size is
         /// therefore 272 bytes in a 32-bit process and 276 in a 64-bit one, while hUkeyHandle
         /// stays 4 bytes in both.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyBase                  //ukey基础信息
         {
             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = LibUkey.UKEY_MAX_NAME_LEN)]
             private byte[] m_cUkeyName;        //ukey名称
             public System.Int32 iState;                     //UKEY状态
             public nint hConnect;                  //UKEY连接句柄
             public System.UInt32 iUkeyProtocol;              //ukey插件协议标识，用于区分底层协议
             public System.UInt32 hUkeyHandle;                //ukey插件句柄

             public string szUkeyName
             {
                 get
                 {
                     return BVSDKAdapter.GetUtf8Byte(this.m_cUkeyName); ;
                 }
                 set
                 {
                     BVSDKAdapter.String2Utf8Byte(value, ref this.m_cUkeyName, LibUkey.UKEY_MAX_NAME_LEN);

                 }
             }

             /// <summary>
             /// Sets all five fields in one call. The name goes through szUkeyName, so it is stored
             /// as bytes in the fixed buffer.
             /// </summary>
             public void SetInstance(string UkeyName, System.Int32 UkeyState, nint UkeyConnect, System.UInt32 UkeyProtocol, System.UInt32 UkeyHandle)
             {
                 szUkeyName = UkeyName;
                 iState = UkeyState;
                 hConnect = UkeyConnect;
                 iUkeyProtocol = UkeyProtocol;
                 hUkeyHandle = UkeyHandle;
             }
         }


         /// <summary>
         /// Its size depends on bitness because it embeds UkeyBase: 4 + 272 + 4 + 32 + 80 = 392
         /// bytes in a 32-bit process, and 396 in a 64-bit one.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyInfo
         {
             public System.Int32 iSize;
             public UkeyBase stBase;         //基本信息

             public System.Int32 bFormat;         //格式化

             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = LibUkey.UKEY_MAX_ID_LEN)]
             private byte[] m_cUkeyID;        //ukey序列号
             public UkeyCode stCode;            //时限码
             public string szUkeyID
             {
                 get
                 {
                     return BVSDKAdapter.GetUtf8Byte(this.m_cUkeyID);
                 }
                 set
                 {
                     BVSDKAdapter.String2Utf8Byte(value, ref this.m_cUkeyID, LibUkey.UKEY_MAX_ID_LEN);
                 }
             }
         }

         /// <summary>
         /// Packed as two 2-byte fields, two 4-byte fields and the inline 128-byte data block: 2 +
         /// 2 + 4 + 4 + 128 = 140 bytes.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyCmd
         {
             public System.UInt16 iCommand;                      //命令
             public System.UInt16 iSubsidiary;                   //副命令
             public System.UInt32 iRequestLen;                   //请求长度
             public System.UInt32 iDataLen;                      //数据长度
             /// <summary>
             /// ByValArray marshals as an inline 128-byte block, so SizeConst here reserves
             /// inline space.
             /// </summary>
             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = LibUkey.UKEY_MAX_DATA_LEN)]
             public System.Byte[] szData;                        //用户数据内容
         }

         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyCmdResult
         {
             public System.UInt32 iResult;                        //命令返回： >= 0 成功， < 0 失败
             public System.UInt32 iDataLen;                      //数据长度
             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = LibUkey.UKEY_MAX_DATA_LEN)]
             public System.Byte[] szData;                        //用户数据内容
         }

         /// <summary>
         /// OnUKeyEvent is a raw pointer, so a managed delegate must be turned into a function
         /// pointer (for example with Marshal.GetFunctionPointerForDelegate) and kept referenced
         /// for as long as native code may call it.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyGlobalParam       //UKEY全局参数
         {
             public System.Int32 iSize;                          //结构体大小 sizeof(Ukey_GlobalParam)
             public nint OnUKeyEvent;           //UKEY 事件回调 原型 UKey_OnUKeyEvent
         }


         /// <summary>
         /// Backed by int, so an Int32 status from the calls above can be cast to it directly.
         /// </summary>
         public enum UkeyResult : int
         {
             UKEY_RESULT_OK = 0,                                                  //成功
             UKEY_RESULT_IGNORE = 1,                                                        //忽略
             /// <summary>
             /// 0xFFFF0000 read as Int32 is -65536, and each later error adds one, up to -65527 for
             /// UKEY_RESULT_E_VERIFY. Every error is therefore negative, while OK and IGNORE are 0
             /// and 1.
             /// </summary>
             UKEY_RESULT_E_FAILED = unchecked((System.Int32)0xFFFF0000),                      //失败
             UKEY_RESULT_UNINIT = unchecked((System.Int32)0xFFFF0000 + 1),                //未初始化
             UKEY_RESULT_E_INVALID_HANDLE = unchecked((System.Int32)0xFFFF0000 + 2),                  //无效句柄
             UKEY_RESULT_E_CHECK = unchecked((System.Int32)0xFFFF0000 + 3),                //参数检查错误
             UKEY_RESULT_E_NONE_UKEY = unchecked((System.Int32)0xFFFF0000 + 4),                       //没有找到UKEY
             UKEY_RESULT_E_CONNECT = unchecked((System.Int32)0xFFFF0000 + 5),                        //连接失败
             UKEY_RESULT_E_PARAM = unchecked((System.Int32)0xFFFF0000 + 6),                  //无效函数调用参数
             UKEY_RESULT_E_NONE_FILE = unchecked((System.Int32)0xFFFF0000 + 7),                       //文件不存在
             UKEY_RESULT_E_FINEINDEX = unchecked((System.Int32)0xFFFF0000 + 8),                       //未找到索引
             UKEY_RESULT_E_VERIFY = unchecked((System.Int32)0xFFFF0000 + 9),                 //验证错误
             
         }



         /// <summary>
         /// Six one-byte fields plus 2 reserved bytes make 8 bytes. Only hour, minute and second
         /// are held, with no date part.
         /// </summary>
         [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
         public struct UkeyTime
         {
             public System.Byte cHourBegin;                       //授权起始时间 时
             public System.Byte cMinuteBegin;                     //授权起始时间 分
             public System.Byte cSecondBegin;                     //授权起始时间 秒
             public System.Byte cHourEnd;                         //授权结束时间 时
             public System.Byte cMinuteEnd;                       //授权结束时间 分
             public System.Byte cSecondEnd;                       //授权结束时间 秒

             [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
             public System.Byte[] cReserved;                      //预留字段
         }
#endregion UKEY_STRUCT
    }
}
