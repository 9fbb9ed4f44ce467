using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class SearchCommon
    {
        public SearchCommon()
        {
        }

        /// <summary>
        /// 查询用户数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SearchUserData
        {
            /// <summary>
            /// Pack = 1 keeps these fields in declared order with no padding between them.
            /// </summary>
            public GARNEMEX_SearchInfo stSearchInfo;
            public IntPtr pData;
            public object oData;
            public object userData;
        }

    };
}
