/*
 * Holds the integer codes used when talking to a UKEY device: result codes a command can return,
 * command codes, file-type codes, and a fixed-layout struct describing one file. Most results are
 * matched against a single code, but two families (0x61xx success and 0x63Cx verify failure) are
 * given as MIN/MAX pairs, so callers test a range. UkeyFileInfo is laid out for marshalling to
 * native code, and its name is read and written as bytes through BVSDKAdapter.
 */
using System;
using System.Runtime.InteropServices;//结构声明所需的命名空间

namespace SelraRix
{
    public class LibUkeyConst
    {
        public const int UKEY_CMD_RESULT_S_OK           = 0x9000;    // 命令正确执行
        /// <summary>
        /// Any code from 0x6100 through 0x61FF also counts as success; the high byte fixes the
        /// family and the low byte may take any of 256 values, so test with MIN &lt;= code &lt;=
        /// MAX rather than equality.
        /// </summary>
        public const int UKEY_CMD_RESULT_S_DATA_MIN     = 0x6100;    // 命令正确执行
        public const int UKEY_CMD_RESULT_S_DATA_MAX     = 0x61FF;    // 命令正确执行
        
        /// <summary>
        /// Verify failures span sixteen codes, 0x63C0 through 0x63CF, differing only in the low
        /// nibble; compare against both bounds instead of one value.
        /// </summary>
        public const int UKEY_CMD_RESULT_E_VERIFY_MIN   = 0x63C0;    // 密码校验错误
        public const int UKEY_CMD_RESULT_E_VERIFY_MAX   = 0x63CF;    // 密码校验错误
        public const int UKEY_CMD_RESULT_E_WRITE        = 0x6581;    // 写错误
        public const int UKEY_CMD_RESULT_E_DATALEN      = 0x6700;    // 长度错
        public const int UKEY_CMD_RESULT_E_STATUS       = 0x6901;    // 命令不符合安全状态
        public const int UKEY_CMD_RESULT_E_FILETYPE     = 0x6981;    // 文件类型错误
        public const int UKEY_CMD_RESULT_E_UNSAFE       = 0x6982;    // 安全操作不满足
        public const int UKEY_CMD_RESULT_E_LOCK         = 0x6983;    // 存储设备已经锁定
        public const int UKEY_CMD_RESULT_E_CONDITION    = 0x6985;    // 命令执行条件不满足
        public const int UKEY_CMD_RESULT_E_MESSAGE      = 0x6988;    // 信息类型不符合
        public const int UKEY_CMD_RESULT_E_DATAPARAM    = 0x6A80;    // 接收数据域参数不正确
        public const int UKEY_CMD_RESULT_E_UNSUPPORT    = 0x6A81;    // 不支持的操作
        public const int UKEY_CMD_RESULT_E_NOFILE       = 0x6A82;    // 找不到文件
        public const int UKEY_CMD_RESULT_E_NORECORD     = 0x6A83;    // 记录未找到
        public const int UKEY_CMD_RESULT_E_NOSPACE      = 0x6A84;    // 空间不足
        public const int UKEY_CMD_RESULT_E_SUBCODE      = 0x6A86;    // 子命令不正确
        public const int UKEY_CMD_RESULT_E_PARAM        = 0x6B00;    // 参数错误
        public const int UKEY_CMD_RESULT_E_INS          = 0x6D00;    // 指令不正确
        public const int UKEY_CMD_RESULT_E_CLA          = 0x6E00;    // 指令类型不正确
        public const int UKEY_CMD_RESULT_E_UNKNOWN      = 0x6F00;    // 其他错误
        public const int UKEY_CMD_RESULT_E_MAC          = 0x9302;    // MAC不正确
        public const int UKEY_CMD_RESULT_E_LOCKFOREVER  = 0x9303;    // 永久锁定
        public const int UKEY_CMD_RESULT_E_INSUFFICIENT = 0x9401;    // 余额不足
        public const int UKEY_CMD_RESULT_E_INDEX        = 0x9403;    // 算法与算法标识不匹配
        public const int UKEY_CMD_RESULT_E_UNMAC        = 0x9406;    // 不正确的 MAC 计算因子



        #region UKEY_CMD
        /// <summary>
        /// Command codes are nested so callers write LibUkeyConst.UKEY_CMD plus the name; they are
        /// plain ints with no tie to the result codes above.
        /// </summary>
        public class UKEY_CMD
        {
            public const int UKEY_CMD_CODE_SELECT_FILE       = 0xA400;   // 选择文件
            public const int UKEY_CMD_CODE_CREATE_FILE       = 0xE080;   // 创建文件
            public const int UKEY_CMD_CODE_ERASE_FILE        = 0x0E80;   // 删除文件
            public const int UKEY_CMD_CODE_READ_BINARY_INDEX = 0xB000;   // 从当前的二进制文件中由指定偏移量开始读出一定数 量的数据
            public const int UKEY_CMD_CODE_WRITE_BINARY_INDEX = 0xD600;   // 从指定指针开始写入数据
        }
        #endregion
        #region File Type
        /// <summary>
        /// Numeric file-type codes named for the same four kinds that UkeyFileInfo.iFileType
        /// describes.
        /// </summary>
        public class FileType
        {
            public const int UKEY_FILE_TYPE_DF    = 0x38;
            public const int UKEY_FILE_TYPE_BINARY    = 0x28;
            public const int UKEY_FILE_TYPE_RECORD     = 0x2A;
            public const int UKEY_FILE_TYPE_KEY     = 0x3f;
        }

        #endregion
        #region UKEY_FILE_INFO 
        //文件信息
        [StructLayout(LayoutKind.Sequential,  Pack=1)]
        public struct UkeyFileInfo
        {
            /// <summary>
            /// With sequential layout and Pack=1 the six ints fill bytes 0 to 23 in declaration
            /// order with no padding, then the 8-byte name follows, 32 bytes in all; reordering or
            /// adding fields changes what native code reads.
            /// </summary>
            public int iFileType; //指示是二进制文件还是记录文件还是密钥文件还是目录文件
            public int iReseve;
            public int iFileSize; //文件长度
            public int iReadRights; //读权限
            public int iWriteRights; //写权限 
            public int iReserve2;
            /// <summary>
            /// ByValArray with SizeConst 8 marshals the name inline as exactly 8 bytes, so m_cName
            /// must hold 8 bytes when the struct is passed out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            private byte[] m_cName; //名称
            public string szName
            {
                get { return BVSDKAdapter.GetUtf8Byte(m_cName); }
                // Passes 8 as the byte limit to match SizeConst above; the conversion writes into
                // m_cName by ref.
                set { BVSDKAdapter.String2Utf8Byte(value, ref m_cName, 8); }
            }
        }
        #endregion
    }
}
