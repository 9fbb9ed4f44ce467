using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class SearchCommon
    {
        /// <summary>
        /// The search a query result belongs to (stSearchInfo.iType of the user data).
        /// </summary>
        public const int USER_SEARCG_PU = (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_PULIST_V2;
        public const int USER_SEARCH_USER = (int)BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_USERLIST;

        /// <summary>
        /// Kinds of file search: recordings, GPS tracks, police recordings.
        /// </summary>
        public enum SearchType
        {
            SEARCH_TYPE_RECORD = BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_TYPE_FILE,
            SEARCH_TYPE_GPS = 11,
            SEARCH_TYPE_POLICE_RECORD = 12
        }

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
