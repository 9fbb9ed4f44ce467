/*
 * Pages through a user list in requests of at most 256 users, starting at position 0 when
 * StartGetUserList is given a session found in the shared session list. Requests go to the default
 * session; the session passed in is only checked and stored. Each request is marshaled into
 * unmanaged memory with a user-data block recording the search type. Results fed in through
 * SearchUserListResult are moved onto the main form's thread, unpacked and sent to the manual or
 * automatic handler. The automatic handler keeps requesting the next page until a page reports no
 * users or covers the total, updating the shared counters. Progress is posted as notification
 * codes to the delegate bound in StartGetUserList.
 */
using System;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public class SearchUserList : IDisposable
    {
        /// <summary>
        /// 检索通知类型
        /// </summary>
        public enum SearchUserListNotifyType
        {
            /// <summary>
            /// 一次检索开始
            /// </summary>
            OneBegin = 0,

            /// <summary>
            /// 一次检索结束
            /// </summary>
            OneFinish = 1,

            /// <summary>
            /// 检索结束
            /// </summary>
            AllFinish = 2,

            /// <summary>
            /// 服务器支持检索
            /// </summary>
            ServerSupport = 3,

            /// <summary>
            /// 服务器不支持检索
            /// </summary>
            ServerUnsupport = 4,

            /// <summary>
            /// 检索超时
            /// </summary>
            TimeOut = 5,
        };

        /// <summary>
        /// 检索类型
        /// </summary>
        public enum SearchUserListType
        {
            /// <summary>
            /// 无效类型
            /// </summary>
            SearchType_Invalid = -1,

            /// <summary>
            /// 未知类型
            /// </summary>
            SearchType_Unknow = 0,

            /// <summary>
            /// 手动检索
            /// </summary>
            SearchType_Manual = 1,

            /// <summary>
            /// 自动检索
            /// </summary>
            SearchType_Auto = 2,
        };

        /// <summary>
        /// 连接服务器的用户数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SearchUserList_UserData
        {
            /// <summary>
            /// 用户过滤器
            /// </summary>
            public GARNEMEX_Search_UserFilter UserFilter;

            /// <summary>
            /// 检索类型
            /// </summary>
            public SearchUserListType SearchType;
        };

        /// <summary>
        /// Upper bound on users per request; BuildSearchData rejects larger counts, and the
        /// automatic search always asks for this many.
        /// </summary>
        private const int SINGLE_SEARCH_COUNT = 256;

        private GlobalParam m_globalParam;// 全局参数

        /// <summary>
        /// Stored by StartGetUserList; the requests themselves use the default session, not this
        /// one.
        /// </summary>
        private CuSession.Session m_session;// 会话

        /// <summary>
        /// 检索请求
        /// </summary>
        private GARNEMEX_Search_Request m_request;

        /// <summary>
        /// 检索请求的数据
        /// </summary>
        private SearchCommon.SearchUserData m_userData;

        /// <summary>
        /// 用户数据
        /// </summary>
        private SearchUserList_UserData m_thisUserData;

        /// <summary>
        /// 服务器是否支持搜索功能
        /// </summary>
        private bool m_bServerSupport;

        /// <summary>
        /// 搜索是否已经结束标志
        /// </summary>
        private bool m_bSearchFinished;

        /// <summary>
        /// 判断检索返回是否是第一个的
        /// </summary>
        private bool m_bFirstResult;

        /// <summary>
        /// 自动检索是否立即执行,终止检索
        /// </summary>
        private bool m_bAutoSearchStart;

        /// <summary>
        /// 搜索次数
        /// </summary>
        private int m_iSearchSequence;

        /// <summary>
        /// 获取的用户数(不包含代理设备)
        /// </summary>
        private int m_iLoadUserCount;

        /// <summary>
        /// 总的用户数
        /// </summary>
        private int m_iAllUserCount;

        /// <summary>
        /// /有效搜索次数
        /// </summary>
        private int m_iValidSearchSeq;

        /// <summary>
        /// 当前检索的位置
        /// </summary>
        private int m_iSearchPuPosition;

        /// <summary>
        /// 搜索结果回调Dele
        /// </summary>
        private OnSearchUserListResult m_deleOnSearchPuListResult;

        /// <summary>
        /// 继续检索
        /// </summary>
        private OnContinueSearch m_deleContinueSearch;

        //搜索设备结果回调Dele
        public OnSearchUserListNotify m_deleSearchUserListNotify;

        /// <summary>
        /// Set to true by procOnSearchUserListResult on any response and back to false by
        /// ClearResource.
        /// </summary>
        public bool BServerSuppot
        {
            set
            {
                m_bServerSupport = value;
            }
            get
            {
                return m_bServerSupport;
            }
        }

        /// <summary>
        /// Set only when the automatic search reaches its last page, and cleared by ClearResource;
        /// while it is true, SearchInterface sends nothing.
        /// </summary>
        public bool BSearchFinished
        {
            get
            {
                return m_bSearchFinished;
            }
        }

        /// <summary>
        /// 是否第一次检索结果
        /// </summary>
        /// <returns></returns>
        public bool BFirstResult
        {
            // Derived from the count of requests the SDK accepted, not from m_bFirstResult: true
            // before the first request and right after it, false from the second on.
            get
            {
                if (1 < m_iSearchSequence)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Turned on by StartGetUserList; setting it to false from outside halts automatic paging
        /// at the next response or the next non-first request.
        /// </summary>
        public bool BAutoSearchStart
        {
            set
            {
                m_bAutoSearchStart = value;
            }
            get
            {
                return m_bAutoSearchStart;
            }
        }

        /// <summary>
        /// 已获取的用户个数
        /// </summary>
        /// <returns></returns>
        public int LoadedUserCount
        {
            get
            {
                return m_iLoadUserCount;
            }
        }

        /// <summary>
        /// 获取用户总数
        /// </summary>
        /// <returns></returns>
        public int AllUserCount
        {
            get
            {
                return m_iAllUserCount;
            }
        }

        /// <summary>
        /// Signature of procOnContinueSearch, so the next page can be requested on the main form's
        /// thread.
        /// </summary>
        private delegate void OnContinueSearch(GARNEMEX_Search_Request request, SearchUserList_UserData thisData, SearchCommon.SearchUserData userData);

        /// <summary>
        /// iNotifyCode carries a SearchUserListNotifyType value; every post in this class passes
        /// null as userData.
        /// </summary>
        public delegate void OnSearchUserListNotify(int iNotifyCode, object userData);

        /// <summary>
        /// Creates empty request and user-data structures; nothing is searched until
        /// StartGetUserList is called.
        /// </summary>
        public SearchUserList(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_request = new GARNEMEX_Search_Request();
            m_userData = new SearchCommon.SearchUserData();
            m_thisUserData = new SearchUserList_UserData();
        }

        public void StartGetUserList(CuSession.Session session)
        {
            // A null session, missing global parameters or a session absent from the session list
            // end the call before any state changes.
            if (null == session)
                return;

            if (null == m_globalParam)
                return;


            bool inList = false;

            foreach (var item in m_globalParam.garnemexSession.SessionList)
            {
                if (item == session)
                {
                    inList = true;
                    break;
                }
            }

            if (false == inList)
                return;

            m_session = session;

            // Counters, flags and both request structures are reset, so a repeated call starts
            // over from position 0.
            ClearResource();

            // Because the notification delegate is bound here, none of the On... notifiers posts
            // anything before the first StartGetUserList.
            m_deleSearchUserListNotify = new OnSearchUserListNotify(m_globalParam.cuToInterface.OnSearchUserListNotify);

            OnBeginOneSearch();
            // SearchInterface skips its auto check for the first request, but Callback_AutoSearch
            // stops paging if this flag is false.
            m_bAutoSearchStart = true;

            // The result is not checked; position 0, count 256 and the automatic type always pass
            // validation.
            BuildSearchData(0, SINGLE_SEARCH_COUNT, String.Empty, SearchUserListType.SearchType_Auto);
            SearchInterface(m_request, m_thisUserData, m_userData);
        }

        public void Dispose()
        {
            ClearResource();
        }

        /// <summary>
        /// Zeroes the request header and drops its data array; BuildSearchData creates a fresh
        /// array.
        /// </summary>
        private void ClearSearchRequest()
        {
            m_request.stSearchInfo.iType = 0;
            m_request.stSearchInfo.iPostition = 0;
            m_request.stSearchInfo.iCount = 0;
            m_request.stSearchInfo.iTotalCount = 0;
            m_request.pData = null;
        }

        private void ClearUserData()
        {
            m_userData.stSearchInfo.iType = 0;
            m_userData.stSearchInfo.iPostition = 0;
            m_userData.stSearchInfo.iCount = 0;
            m_userData.stSearchInfo.iTotalCount = 0;
            m_userData.pData = IntPtr.Zero;

            m_thisUserData.SearchType = SearchUserListType.SearchType_Unknow;
            m_thisUserData.UserFilter.szGroupId = String.Empty;
        }

        /// <summary>
        /// Returns the search to its initial state; the notification delegate and the cached
        /// BeginInvoke delegates are kept.
        /// </summary>
        private void ClearResource()
        {
            ClearSearchRequest();
            ClearUserData();

            m_bServerSupport = false;
            m_bSearchFinished = false;
            m_bFirstResult = false;
            m_bAutoSearchStart = false;
            m_iSearchSequence = 0;
            m_iLoadUserCount = 0;
            m_iAllUserCount = 0;
            m_iValidSearchSeq = 0;
            m_iSearchPuPosition = 0;
        }

        /// <summary>
        /// 构造搜索请求的数据
        /// </summary>
        /// <param name="iPosition">检索的起始索引号</param>
        /// <param name="iSingleCount">检索个数(每页 0–256个)</param>
        /// <param name="szGroupId">组织树ID</param>
        /// <param name="enSearchType"></param>
        private bool BuildSearchData(int iPosition, int iSingleCount, string szGroupId, SearchUserListType enSearchType)
        {
            // Invalid input returns false before any field changes, which leaves the previous
            // request in place; a count of 0 is allowed.
            if ((iPosition < 0)
                || (iSingleCount < 0)
                || (iSingleCount > SINGLE_SEARCH_COUNT)
                || (SearchUserListType.SearchType_Unknow == enSearchType)
                || (SearchUserListType.SearchType_Invalid == enSearchType))
            {
                return false;
            }

            ClearSearchRequest();
            // Responses whose type differs from this value are dropped in
            // procOnSearchUserListResult, so the two must match.
            m_request.stSearchInfo.iType = 8;
            m_request.stSearchInfo.iPostition = iPosition;
            m_request.stSearchInfo.iCount = iSingleCount;
            m_request.stSearchInfo.iTotalCount = 0;
            m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

            ClearUserData();
            // The user-data header mirrors the request header; pData stays zero until
            // SearchInterface points it at the marshaled SearchUserList_UserData.
            m_userData.stSearchInfo = m_request.stSearchInfo;
            m_userData.pData = IntPtr.Zero;

            m_thisUserData.UserFilter.szGroupId = szGroupId;
            m_thisUserData.SearchType = enSearchType;

            return true;
        }

        /// <summary>
        /// Marshals the filter, request and user data into unmanaged memory and sends one request;
        /// on success the count behind BFirstResult grows by one.
        /// </summary>
        private bool SearchInterface(
            GARNEMEX_Search_Request request,
            SearchUserList_UserData thisUserData,
            SearchCommon.SearchUserData userData)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return false;
            }

            // A finished search posts OneFinish instead of sending, matching the OneBegin that
            // both callers post beforehand.
            if (m_bSearchFinished)
            {
                OnFinishOneSearch();
                return false;
            }

            // From the second request on, an automatic search whose start flag was turned off ends
            // here in the same way.
            if (!BFirstResult
                && (SearchUserListType.SearchType_Auto == thisUserData.SearchType)
                && (false == m_bAutoSearchStart))
            {
                OnFinishOneSearch();
                return false;
            }

            IntPtr pThisUserFilter = IntPtr.Zero;
            IntPtr pRequest = IntPtr.Zero;
            IntPtr pUserData = IntPtr.Zero;

            pThisUserFilter = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_UserFilter)));
            Marshal.StructureToPtr(thisUserData.UserFilter, pThisUserFilter, false);

            if (IntPtr.Zero == pThisUserFilter)
            {
                return false;
            }

            // The serialized filter is copied into request.pData, which must be at least the size
            // of GARNEMEX_Search_UserFilter.
            Marshal.Copy(pThisUserFilter, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_UserFilter)));

            pRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            Marshal.StructureToPtr(request, pRequest, false);

            if (IntPtr.Zero == pRequest)
            {
                return false;
            }

            IntPtr pTheUserData = IntPtr.Zero;
            pTheUserData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchUserList_UserData)));
            Marshal.StructureToPtr(thisUserData, pTheUserData, false);

            if (IntPtr.Zero == pTheUserData)
            {
                return false;
            }

            userData.pData = pTheUserData;

            pUserData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchCommon.SearchUserData)));
            Marshal.StructureToPtr(userData, pUserData, false);

            int lRet = BVSDKAdapter.ManagedLayer_Search_UserList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pRequest, pUserData);

            // Only the filter and request blocks are freed here. pTheUserData and pUserData stay
            // allocated, and procOnSearchUserListResult frees the user-data pointer it receives
            // and the pData inside it.
            Marshal.FreeHGlobal(pThisUserFilter);
            Marshal.FreeHGlobal(pRequest);

            // m_iSearchSequence counts only requests the SDK accepted, so a failed first request
            // keeps BFirstResult true.
            if (BVSDKAdapter.SUCCEEDED(lRet))
            {
                ++m_iSearchSequence;
                return true;
            }

            return false;
        }

        private void Callback_ManualSearch(GARNEMEX_Search_Response response, SearchUserList_UserData data)
        {
            // 如果不是手动查询，直接返回
            if (data.SearchType != SearchUserListType.SearchType_Manual)
            {
                return;
            }

            // The next start position is the response's position plus its count; a page at 256
            // holding 256 users moves it to 512.
            m_iSearchPuPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
            // The loaded count adds the response's own iCount, while the total comes from the
            // search header.
            m_iLoadUserCount += response.iCount;
            m_iAllUserCount = response.stSearchInfo.iTotalCount;

            // A manual search reports one finished page and does not request another.
            OnFinishOneSearch();
        }

        /// <summary>
        /// 自动查询
        /// </summary>
        /// <param name="response"></param>
        /// <param name="data"></param>
        private void Callback_AutoSearch(GARNEMEX_Search_Response response, SearchUserList_UserData data)
        {
            if (data.SearchType != SearchUserListType.SearchType_Auto)
            {
                return;
            }

            // Paging was turned off from outside, so the page is reported finished and nothing
            // more is requested.
            if (false == m_bAutoSearchStart)
            {
                OnFinishOneSearch();
                return;
            }

            // This is the last page when the header count is 0 or reaches the total. For example,
            // with a total of 600 and header counts of 256, 256 and 88, each stays below 600. A
            // fourth request then starts at 600, and when it reports 0 the search ends.
            if (0 >= response.stSearchInfo.iCount || response.stSearchInfo.iCount >= response.stSearchInfo.iTotalCount)
            {
                m_iLoadUserCount += response.iCount;
                m_iAllUserCount = response.stSearchInfo.iTotalCount;

                if (m_iLoadUserCount != m_iAllUserCount)
                {
                    // On the last page the loaded count is forced to the total, so LoadedUserCount
                    // equals AllUserCount once BSearchFinished is set.
                    m_iLoadUserCount = m_iAllUserCount;
                }

                m_bSearchFinished = true;
                OnFinishAll();
                return;
            }

            m_iSearchPuPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
            m_iAllUserCount = response.stSearchInfo.iTotalCount;
            m_iLoadUserCount += response.iCount;

            // The next request starts where this page ended and asks for another full page.
            BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, String.Empty, SearchUserListType.SearchType_Auto);
            // Both this and the OneFinish below are posted to the same form queue, so the next
            // request is sent before this page's OneFinish is handled, and the OneBegin it posts
            // is handled after that OneFinish.
            SendContinueSearch(m_request, m_thisUserData, m_userData);
            OnFinishOneSearch();
        }

        /// <summary>
        /// 发送继续查询信息 
        /// </summary>
        /// <param name="request">查询请求</param>
        /// <param name="userData">用户数据</param>
        private void SendContinueSearch(
            GARNEMEX_Search_Request request, 
            SearchUserList_UserData thisData, 
            SearchCommon.SearchUserData userData)
        {
            // Without a main form whose handle exists, nothing is posted and automatic paging
            // stops silently.
            if ((null != m_globalParam.mainForm)
                && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == m_deleContinueSearch)
                {
                    // Created once and reused for every later page.
                    m_deleContinueSearch = new OnContinueSearch(this.procOnContinueSearch);
                }

                m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, m_request, thisData, userData);
            }
        }

        /// <summary>
        /// 预处理继续查询信息 
        /// </summary>
        /// <param name="request">查询请求</param>
        /// <param name="userData">用户数据</param>
        private void procOnContinueSearch(
            GARNEMEX_Search_Request request,
            SearchUserList_UserData thisData,
            SearchCommon.SearchUserData userData)
        {
            // OneBegin is posted before the request, so every page opens with a begin
            // notification, even when SearchInterface then declines and posts OneFinish.
            OnBeginOneSearch();

            if (false == SearchInterface(request, thisData, userData))
            {
                Console.WriteLine("检索失败");
            }
        }

        /// <summary>
        /// 接收搜索结果
        /// </summary>
        /// <param name="response">搜索结果</param>
        /// <param name="userData">用户数据</param>
        private void procOnSearchUserListResult(
            GARNEMEX_Search_Response response,
            IntPtr userData)
        {
            // Any response marks the server as supporting search, even one dropped below.
            if (m_bServerSupport == false)
            {
                m_bServerSupport = true;
            }

            if (response.stSearchInfo.iType != 8)
            {
                return;
            }

            if (userData == IntPtr.Zero)
            {
                return;
            }

            SearchCommon.SearchUserData searchUserData = new SearchCommon.SearchUserData();
            // The user-data block and the SearchUserList_UserData it points to are read back with
            // the same types SearchInterface wrote them with.
            searchUserData = (SearchCommon.SearchUserData)Marshal.PtrToStructure(userData, typeof(SearchCommon.SearchUserData));
            if ((IntPtr.Zero == searchUserData.pData) || (searchUserData.stSearchInfo.iType != 8))
            {
                // With no inner block, only the outer one is freed.
                Marshal.FreeHGlobal(userData);
                return;
            }

            SearchUserList_UserData thisUserData = new SearchUserList_UserData();
            thisUserData = (SearchUserList_UserData)Marshal.PtrToStructure(searchUserData.pData, typeof(SearchUserList_UserData));

            // Both blocks are freed only after PtrToStructure has built managed copies, so the
            // switch below works on those copies.
            Marshal.FreeHGlobal(searchUserData.pData);
            Marshal.FreeHGlobal(userData);

            // Dispatch goes by the search type stored with the request, and each handler also
            // ignores responses of the other type.
            switch (thisUserData.SearchType)
            {
                case SearchUserListType.SearchType_Manual:
                    //手动查询的回调函数
                    Callback_ManualSearch(response, thisUserData);
                    break;

                case SearchUserListType.SearchType_Auto:
                    //开启自动查询的回调函数
                    Callback_AutoSearch(response, thisUserData);
                    break;

                default: break;
            }
        }

        private delegate void OnSearchUserListResult(GARNEMEX_Search_Response response, IntPtr userData);
        /// <summary>
        /// Posts each response to the main form's thread, so all counters are updated there;
        /// without a created form handle the response is dropped and userData is not freed.
        /// </summary>
        public void SearchUserListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null == m_deleOnSearchPuListResult)
                {
                    m_deleOnSearchPuListResult = new OnSearchUserListResult(this.procOnSearchUserListResult);
                }

                m_globalParam.mainForm.BeginInvoke(m_deleOnSearchPuListResult, response, userData);
            }
        }

        /// <summary>
        /// Counts consecutive responses that carry users and resets on an empty one; m_bFirstResult
        /// is true only when that count is exactly 1, so responses with 5, then 3, then 0 users set
        /// it to true, false, false.
        /// </summary>
        public void OnBeginGetResult(
            GARNEMEX_Search_Response response)
        {
            if (0 >= response.iCount)
            {
                m_iValidSearchSeq = 0;
            }
            else
            {
                ++m_iValidSearchSeq;
            }

            m_bFirstResult = (1 == m_iValidSearchSeq) ? true : false;
        }

        /// <summary>
        /// Each notifier posts one code to the main form's thread and does nothing before
        /// StartGetUserList binds the delegate or while the form handle is missing.
        /// </summary>
        public void OnBeginOneSearch()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.OneBegin, null);
                }
            }
        }

        public void OnFinishOneSearch()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.OneFinish, null);
                }
            }
        }

        public void OnFinishAll()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.AllFinish, null);
                }
            }
        }

        public void OnSupportSearch()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.ServerSupport, null);

                }
            }
        }

        public void OnUnsupportSearch()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.ServerUnsupport, null);

                }
            }
        }

        public void OnSearchTimeOut()
        {
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.TimeOut, null);

                }
            }
        }

        /// <summary>
        /// Resets all counters and flags, so a later StartGetUserList starts again from position 0;
        /// the bound delegate survives the reset, so a notification is still posted.
        /// </summary>
        public void OnServerDisconnect()
        {
            ClearResource();
            if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
            {
                if (null != m_deleSearchUserListNotify)
                {
                    m_globalParam.mainForm.BeginInvoke(m_deleSearchUserListNotify, SearchUserListNotifyType.ServerSupport, null);
                }
            }
        }
    }
}
