/*
 * Mirrors a packed native region header with fixed 32- and 64-byte ID and name buffers, exposed as
 * UTF-8 strings through BVSDKAdapter. GetCIntPtr copies the struct into new unmanaged memory, and
 * Compare matches regions by ID.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    #region 数据结构

    #region GARNEMEX_Region_Base: 所有区域结构首成员，不可以改变长度
    /*!
	 * 结构体
	 * \brief 区域的基本属性. 区域结构体首成员.
	 * \note
	 *		- 所有区域结构体必须有相同的首成员 - GARNEMEX_Region_Base.
	 *		- 区域的ID作为各种区域操作的句柄使用.
	 */
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GARNEMEX_Region_Base
    {
        /*! \brief 区域ID. */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        private Byte[] m_szID;

        /*! \brief 区域名称. */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        private Byte[] m_szName;

        /*! \brief 结构体版本. */
        public Int32 iVersion;

        /*! \brief 区域类型. */
        public Int32 iRegionType;

        public String szID
        {
            get
            {
                return BVSDKAdapter.GetUtf8Byte(m_szID);
            }
            set
            {
                // 32 matches the ID buffer's SizeConst, keeping the marshaled layout's size.
                BVSDKAdapter.String2Utf8Byte(value, ref m_szID, 32);
            }
        }
        public String szName
        {
            get
            {
                return BVSDKAdapter.GetUtf8Byte(m_szName);
            }
            set
            {
                // 64 matches the name buffer's SizeConst.
                BVSDKAdapter.String2Utf8Byte(value, ref m_szName, 64);
            }
        }
        /*! \brief 设置区域基本信息. */
        public void SetInstance(String id, String name, Int32 version, Int32 type)
        {
            szID = id;
            szName = name;
            iVersion = version;
            iRegionType = type;
        }

        /*! \brief 获取指针. */
        public IntPtr GetCIntPtr()
        {
            // This unmanaged block is not freed here, so the caller owns the pointer and must
            // release it with Marshal.FreeHGlobal.
            IntPtr garnemexDevRegionInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
            // fDeleteOld is false because the new block holds no earlier structure to clean up.
            Marshal.StructureToPtr(this, garnemexDevRegionInfoPtr, false);
            return garnemexDevRegionInfoPtr;
        }

        /*! \brief 按区域ID比较. */
        public bool Compare(GARNEMEX_Region_Base region)
        {
            // Only the ID counts, so regions with equal IDs match even if name, version or type
            // differ.
            return szID.Equals(region.szID);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

    #endregion
    }
    #endregion
}
