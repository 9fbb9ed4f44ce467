/*
 * Pages the device (PU) and UA lists from the server in batches through
 * BVSDKAdapter.ManagedLayer_Search_PUListV2 and reports progress to
 * cuToInterface.OnManualSearchPuListNotify. Each request carries a searchType tag that is copied
 * into unmanaged memory. The SDK hands that block back with the response. SearchPuListResult and
 * SearchUAListResult then post it to the main form's thread with BeginInvoke, and the proc
 * handlers free the block and dispatch on the tag. The Online and Auto callbacks advance
 * m_iSearchPuPosition and may queue the next batch themselves, while Manual and keyword searches
 * wait for the caller to ask again. GetSearchPuList is the entry point: it binds the session,
 * resets the counters through ClearResource and creates the notify delegate that the finish
 * notifications need.
 */
using SelraRix;
using static SelraRix.SessionEventHandler;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// Holds the search state for the bound session; the counters, positions and flags here are
    /// reset together by ClearResource, which GetSearchPuList, OnServerDisconnect and Dispose call.
    /// </summary>
    public class SearchPuListManual : IDisposable
    {

        #region 私有变量
        private const int DEVICE_STATUS_ALL = 0;
        private const int DEVICE_STATUS_ONLINE = 1;
        private const int DEVICE_STATUS_OFFLINE = 2;
        /// <summary>
        /// BuildSearchData and BuildUASearchData reject any larger count, but SearchDevice fills
        /// its request directly and asks for 256.
        /// </summary>
        private const int SINGLE_SEARCH_COUNT = 64;         //分批查询每次查询条数

        private GlobalParam m_globalParam;
        private CuSession.Session m_session;
        private GARNEMEX_Search_Request m_request;
        private GARNEMEX_Search_Request m_UARequest;
        private GARNEMEX_Search_PUListFilter m_puListFilter;

        /// <summary>
        /// Set to true by procOnSearchPuListResult on any device response, before its type is
        /// checked, and back to false by ClearResource.
        /// </summary>
        private bool m_bServerSupport;              //服务器是够支持批量检索设备列表	

        /// <summary>
        /// Zeroed by BeginSearchPUList and ClearResource and incremented by SearchPuList only when
        /// the SDK call succeeds, so after the first accepted request it is 1.
        /// </summary>
        public int m_iSearchSequence;                    //设备检索次数	
        /// <summary>
        /// Follows the same rule as m_iSearchSequence for the UA requests sent through
        /// SearchUAList, zeroed by BeginSearhUAList and ClearResource.
        /// </summary>
        public int m_iUASearchSequence;
        /// <summary>
        /// Written only through LoadedDeviceCount and UpdateLoadedDeviceCount; nothing in this
        /// class counts received entries itself.
        /// </summary>
        private int m_iLoadDeviceCount;             //已加载设备数量
        /// <summary>
        /// Taken from iTotalCount of each Manual, Online or Auto response that is not a final one.
        /// </summary>
        private int m_iAllDeviceCount;              //总设备数量
        private int m_iLoadUADeviceCount;             //已加载UA数量
        private int m_iAllUADeviceCount;              //总UA数量
        /// <summary>
        /// Once true, SearchPuList and SearchUAList refuse every request, keyword and manual ones
        /// included, until ClearResource clears it.
        /// </summary>
        private bool m_bSearchFinished;                //是否批量检索完成	
        /// <summary>
        /// Counts consecutive non-empty responses reported to OnBeginGetResult; an empty response
        /// resets it to 0.
        /// </summary>
        private int m_iValidSearchSeq;                   //有效检索次数
        private bool m_bFirstResult;                //是否第一次检索返回设备

        /// <summary>
        /// Next offset to request; each device callback sets it to iPostition + iCount of the
        /// response, for example 0 + 64 = 64 after the first full batch.
        /// </summary>
        public int m_iSearchPuPosition;              //设备检索偏移位置		 
        public int m_iSearchUAPosition;              //UA检索偏移位置		 
        public SearchPuList_UserData m_searchPuListData;
        public SearchCommon.SearchUserData m_searchUserData;

        public SearchUAList_UserData m_searchUAListData;
        public SearchCommon.SearchUserData m_UAsearchUserData;

        /// <summary>
        /// Checked by SearchPuList and Callback_AutoSearch; clearing it ends the auto chain at the
        /// next response.
        /// </summary>
        private bool m_bAutoSearchStart;            //是否已开始自动检索	
        /// <summary>
        /// Keeps the current keyword and how many matches have already been paged, so repeating
        /// SearchDevice with the same text continues from there.
        /// </summary>
        private KeyWord_SearchData m_keyWordSearchData; //按关键词检索设备时的局部变量

        /// <summary>
        /// Set by the first SearchPuList or SearchUAList call, even one that returns early, and
        /// cleared by ClearResource.
        /// </summary>
        private bool m_bStarted;
        /// <summary>
        /// True from a SearchPuList send until the matching result reaches
        /// procOnSearchPuListResult; it is set whether or not the SDK call succeeded.
        /// </summary>
        public bool m_bSendSearchCmd;
        public bool m_bSendUASearchCmd;

        /// <summary>
        /// The result and continue delegates are created on first use and kept, so each BeginInvoke
        /// reuses the same instance.
        /// </summary>
        private OnSearchPuListResult m_deleOnSearchPuListResult = null;
        private OnSearchUAListResult m_deleOnSearchUAListResult = null;

        private OnContinueSearch m_deleContinueSearch = null;
        /// <summary>
        /// Target of every progress notification; the finish, support and timeout senders post
        /// nothing while it is null, so GetSearchPuList, OnBeginOneSearch and OnBeginOneUASearch
        /// create it.
        /// </summary>
        public OnSearchPuListNotify deleSearchPuListNotify = null;
        



        #endregion

        #region 属性

        public bool bServerSupport
        {
            get { return m_bServerSupport; }
            set { m_bServerSupport = value; }
        }

        /// <summary>
        /// True until a second device request has been accepted: an m_iSearchSequence of 0 or 1
        /// both count as the first search.
        /// </summary>
        public bool bSearchFirst
        {
            get
            {
                if (m_iSearchSequence > 1)
                    return false;
                return true;
            }
        }

        public int SearchSequence
        {
            get { return m_iSearchSequence; }
        }

        public bool bSearchFinished
        {
            get { return m_bSearchFinished; }
        }

        public bool bFirstResult
        {
            get { return m_bFirstResult; }
        }

        public int LoadedUADeviceCount
        {
            get { return m_iLoadUADeviceCount; }
            set { m_iLoadUADeviceCount = value; }
        }

        public int AllUADeviceCount
        {
            get { return m_iAllUADeviceCount; }
        }
        public int LoadedDeviceCount
        {
            get { return m_iLoadDeviceCount; }
            set { m_iLoadDeviceCount = value; }
        }

        public int AllDeviceCount
        {
            get { return m_iAllDeviceCount; }
        }

        public bool bStarted
        {
            get { return m_bStarted; }
        }

        public bool bAutoSearchStart
        {
            get { return m_bAutoSearchStart; }
            set { m_bAutoSearchStart = value; }
        }

        public bool bSendSearchCmd
        {
            get { return m_bSendSearchCmd; }
        }

        public bool bSendUASearchCmd
        {
            get { return m_bSendUASearchCmd; }
        }

        /// <summary>
        /// Reflects the tag of the last device request built, not of the last response received.
        /// </summary>
        public SearchType CurrentSearchType
        {
            get { return this.m_searchPuListData.searchType; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// m_session stays null until GetSearchPuList binds one; BeginSearchPUList relies on it to
        /// clear the device list.
        /// </summary>
        public SearchPuListManual(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            m_bServerSupport = false;
            m_bSearchFinished = false;
            m_request = new GARNEMEX_Search_Request();
            m_puListFilter = new GARNEMEX_Search_PUListFilter();
            m_searchUserData = new SearchCommon.SearchUserData();
            m_searchPuListData = new SearchPuList_UserData();
            m_iSearchPuPosition = 0;
            m_keyWordSearchData = new KeyWord_SearchData();
            m_bStarted = false;
            m_bSendSearchCmd = false;
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// The session must be one of the sessions already registered in garnemexSession; otherwise
        /// nothing happens and no state is cleared.
        /// </summary>
        public void GetSearchPuList(CuSession.Session session)
        {
            if (session == null)
            {
                return;
            }

            if (m_globalParam == null)
            {
                return;
            }

            bool bExist = false;
            foreach (var element in m_globalParam.garnemexSession.SessionList)
            {
                if (element == session)
                {
                    bExist = true;
                    break;
                }
            }

            if (!bExist)
            {
                return;
            }

            // ClearResource zeroes both positions here, so UA and device paging both restart at
            // offset 0 for the new session.
            m_session = session;
            ClearResource();

            // The delegate must exist before OnSupportSearch, which posts nothing while it is
            // null.
            if (deleSearchPuListNotify == null)
            {
                deleSearchPuListNotify = new OnSearchPuListNotify(this.m_globalParam.cuToInterface.OnManualSearchPuListNotify);
            }

            OnSupportSearch();


            //先检索UA
            this.BeginSearhUAList();
            // Blocks the calling thread for 500 ms between sending the UA request and the device
            // request.
            Thread.Sleep(500);
            //再检索设备
            this.BeginSearchPUList();

        }

        /// <summary>
        /// Reads response.iCount, not stSearchInfo.iCount. Example: responses with 10, 10, 0 and 5
        /// entries give m_iValidSearchSeq 1, 2, 0, 1, so m_bFirstResult is true, false, false,
        /// true.
        /// </summary>
        public void OnBeginGetResult(GARNEMEX_Search_Response response)
        {
            if (response.iCount <= 0)
            {
                m_iValidSearchSeq = 0;
            }
            else
            {
                m_iValidSearchSeq++;
            }
            m_bFirstResult = (m_iValidSearchSeq == 1) ? true : false;
        }

        /// <summary>
        /// Sends one batch from the current m_iSearchPuPosition; Callback_ManualSearch only
        /// advances the position, so each further batch needs another call.
        /// </summary>
        public bool SearchManual()
        {
            Console.WriteLine("手动批量检索设备");
            OnBeginOneSearch();
            BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Manual);
            return SearchPuList(m_request, m_searchPuListData, m_searchUserData);
        }

        /// <summary>
        /// Uses the Online tag so procOnSearchUAListResult routes the answer to
        /// Callback_SearchUAOnline; unlike SearchManual, it posts no BEGIN notification.
        /// </summary>
        public bool SearchUAManual()
        {
            BuildUASearchData(m_iSearchUAPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Online);
            return SearchUAList(m_UARequest, m_searchUAListData, m_UAsearchUserData);
        }

        /// <summary>
        /// Pages keyword matches 256 at a time from m_keyWordSearchData.iSearchCount, building the
        /// request here rather than through BuildSearchData, so the 64-entry check does not apply.
        /// </summary>
        public void SearchDevice(string deviceName)
        {
            if (deviceName.Length <= 0)
            {
                return;
            }

            // A new keyword restarts paging at offset 0; the same keyword continues from the count
            // that Callback_TreeNodeSearch accumulated.
            if (m_keyWordSearchData.sSearchKey != deviceName)
            {
                m_keyWordSearchData.sSearchKey = deviceName;
                m_keyWordSearchData.iSearchCount = 0;
            }

            ClearSearchRequest();

            m_request.stSearchInfo.iType = (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_PULIST_V2;
            m_request.stSearchInfo.iPostition = m_keyWordSearchData.iSearchCount;
            m_request.stSearchInfo.iCount = 256;
            m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

            ClearPuListUserData();
            m_searchPuListData.searchType = SearchType.SearchType_SearchTree;
            m_searchPuListData.puListFilter.szIDOrName = deviceName;
            m_searchPuListData.puListFilter.iOnlineStatus = DEVICE_STATUS_ALL;
            // stSearchInfo is copied into the user data so procOnSearchPuListResult can confirm
            // the PULIST_V2 type when the block comes back.
            m_searchUserData.stSearchInfo = m_request.stSearchInfo;
            m_searchUserData.pData = IntPtr.Zero;

            OnBeginOneSearch();
            SearchPuList(m_request, m_searchPuListData, m_searchUserData);
        }

        /// <summary>
        /// Returns false without sending once m_bSearchFinished is set; otherwise SearchAuto sets
        /// the auto flag and sends the first batch.
        /// </summary>
        public bool AutoSearchPuListAll()
        {
            if (m_bSearchFinished)
            {
                return false;
            }

            return SearchAuto();
        }

        /// <summary>
        /// Only clears the flag. A response already in flight still arrives, and
        /// Callback_AutoSearch then reports FINISH and ONLINE_FINISH instead of continuing.
        /// </summary>
        public void StopAutoSearchPuList()
        {
            if (m_bAutoSearchStart)
            {
                m_bAutoSearchStart = false;
            }
        }

        public void UpdateLoadedDeviceCount(int iLoadedDeviceCount)
        {
            m_iLoadDeviceCount = iLoadedDeviceCount;
        }

        /// <summary>
        /// Defers handling to the main form's thread; when the form or its handle is missing, the
        /// response is not processed at all.
        /// </summary>
        public void SearchUAListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (m_deleOnSearchUAListResult == null)
                {
                    m_deleOnSearchUAListResult = new OnSearchUAListResult(procOnSearchUAListResult);
                }
                m_globalParam.mainForm.BeginInvoke(m_deleOnSearchUAListResult, new object[] { response, userData });
            }
        }

        /// <summary>
        /// Runs on the form thread. It accepts only UALIST responses that carry the user-data block
        /// built by SearchUAList.
        /// </summary>
        private void procOnSearchUAListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            if (response.stSearchInfo.iType != (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_UALIST)
            {
                return;
            }
            if (userData == IntPtr.Zero)
            {
                return;
            }
            SearchCommon.SearchUserData tempUserData = new SearchCommon.SearchUserData();
            // The user data is a two-level block: the outer SearchUserData carries pData, which
            // points at the copied SearchUAList_UserData. Both blocks were allocated when the
            // request was sent and are released here.
            tempUserData = (SearchCommon.SearchUserData)Marshal.PtrToStructure(userData, typeof(SearchCommon.SearchUserData));
            // When the inner pointer is missing or the type does not match, only the outer block
            // is released before returning.
            if (tempUserData.pData == IntPtr.Zero || tempUserData.stSearchInfo.iType !=
                (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_UALIST)
            {
                Marshal.FreeHGlobal(userData);
                return;
            }
            SearchPuList_UserData tempData = new SearchPuList_UserData();
            SearchUAList_UserData uaData = (SearchUAList_UserData)Marshal.PtrToStructure(tempUserData.pData, typeof(SearchUAList_UserData));
            // Only the tag is carried over into a SearchPuList_UserData; the UA filter read back
            // is not used further.
            tempData.searchType = uaData.searchType;
            Marshal.FreeHGlobal(tempUserData.pData);
            Marshal.FreeHGlobal(userData);

            if (m_bSendUASearchCmd)
            {
                m_bSendUASearchCmd = false;
            }

            // The Online tag and any unknown or invalid tag update the UA position; Auto, Manual
            // and SearchTree tags are ignored for UA answers.
            switch (tempData.searchType)
            {
                case SearchType.SearchType_Online:
                    Callback_SearchUAOnline(response, tempData);
                    break;

                case SearchType.SearchType_Auto:
                case SearchType.SearchType_Manual:
                case SearchType.SearchType_SearchTree:
                    break;

                case SearchType.SearchType_Unknow:
                case SearchType.SearchType_Invalid:
                default:
                    Callback_SearchUAOnline(response, tempData);
                    break;
            }
        }

        /// <summary>
        /// Stores the next UA offset as iPostition + iCount and the total; no follow-up UA request
        /// is sent from here.
        /// </summary>
        private void Callback_SearchUAOnline(GARNEMEX_Search_Response response, SearchPuList_UserData data)
        {
            m_iSearchUAPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
            m_iAllUADeviceCount = response.stSearchInfo.iTotalCount;
        }


        /// <summary>
        /// Receives the response together with the user-data pointer that SearchPuList passed to
        /// the SDK; it does not handle them itself but queues them for the form thread with
        /// BeginInvoke.
        /// </summary>
        public void SearchPuListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (m_deleOnSearchPuListResult == null)
                {
                    m_deleOnSearchPuListResult = new OnSearchPuListResult(procOnSearchPuListResult);
                }
                m_globalParam.mainForm.BeginInvoke(m_deleOnSearchPuListResult, new object[] { response, userData });
            }
        }

        private void procOnSearchPuListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            if (!m_bServerSupport)
            {
                m_bServerSupport = true;
            }

            // Responses of other search types return here without their user data being read or
            // freed.
            if (response.stSearchInfo.iType != (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_PULIST_V2)
            {
                return;
            }
            if (userData == IntPtr.Zero)
            {
                return;
            }
            SearchCommon.SearchUserData tempUserData = new SearchCommon.SearchUserData();
            tempUserData = (SearchCommon.SearchUserData)Marshal.PtrToStructure(userData, typeof(SearchCommon.SearchUserData));
            if (tempUserData.pData == IntPtr.Zero || tempUserData.stSearchInfo.iType !=
                (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_PULIST_V2)
            {
                Marshal.FreeHGlobal(userData);
                return;
            }
            SearchPuList_UserData tempData = new SearchPuList_UserData();
            // Reads back the copy that SearchPuList marshaled; after the two FreeHGlobal calls,
            // only this managed copy remains.
            tempData = (SearchPuList_UserData)Marshal.PtrToStructure(tempUserData.pData, typeof(SearchPuList_UserData));
            Marshal.FreeHGlobal(tempUserData.pData);
            Marshal.FreeHGlobal(userData);

            if (m_bSendSearchCmd)
            {
                m_bSendSearchCmd = false;
            }

            // The tag set when the request was built selects the callback; each callback checks it
            // again and returns if it does not match.
            switch (tempData.searchType)
            {
                case SearchType.SearchType_Manual:
                    Callback_ManualSearch(response, tempData);
                    break;

                case SearchType.SearchType_Online:
                    Callback_SearchOnline(response, tempData);
                    break;

                case SearchType.SearchType_Auto:
                    Callback_AutoSearch(response, tempData);
                    break;

                case SearchType.SearchType_SearchTree:
                    Callback_TreeNodeSearch(response, tempData);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Records the next offset and total, then reports FINISH and ONLINE_FINISH; it neither
        /// sends another batch nor sets m_bSearchFinished.
        /// </summary>
        private void Callback_ManualSearch(GARNEMEX_Search_Response response, SearchPuList_UserData data)
        {
            if (data.searchType != SearchType.SearchType_Manual)
            {
                return;
            }
            m_iSearchPuPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
            m_iAllDeviceCount = response.stSearchInfo.iTotalCount;

            OnFinishOneSearch();
            OnFinishOnline();
        }

        /// <summary>
        /// The end test compares the batch size with the total, not the offset. With 200 devices
        /// and no offline entries, batches at 0, 64 and 128 return 64 each and continue. The batch
        /// at 192 returns 8, still below 200, so a request at 200 follows, and its empty answer
        /// sets m_bSearchFinished. With 50 devices, the first batch of 50 ends at once.
        /// </summary>
        private void Callback_SearchOnline(GARNEMEX_Search_Response response, SearchPuList_UserData data)
        {
            if (data.searchType != SearchType.SearchType_Online)
            {
                return;
            }
            if (response.stSearchInfo.iCount <= 0 || response.stSearchInfo.iCount >= response.stSearchInfo.iTotalCount)
            {
                m_bSearchFinished = true;
                OnFinishAll();
                OnFinishOnline();
                return;
            }
            else
            {
                m_iSearchPuPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
                m_iAllDeviceCount = response.stSearchInfo.iTotalCount;

                // Paging stops at the first batch that contains an offline entry. It reports
                // ONLINE_FINISH while m_bSearchFinished stays false, so a later
                // AutoSearchPuListAll resumes from m_iSearchPuPosition.
                if (!this.OnlinePuIsLoadFinish(response))
                {
                    BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Online);
                    // The next request is posted with BeginInvoke, so it is sent only after this
                    // handler has returned.
                    SendContinueSearch(m_request, m_searchPuListData, m_searchUserData);
                }
                else
                {
                    OnFinishOnline();
                }
            }

            // This FINISH is queued after the continue request, whose BEGIN is queued only when it
            // runs, so the form sees FINISH for this batch before BEGIN for the next.
            OnFinishOneSearch();
        }


        /// <summary>
        /// Returns true when the response has no entries, or when any entry in this batch has
        /// iOnlineStatus 0. Entries are read as consecutive GARNEMEX_PUChannelInfo structs starting at
        /// pData.
        /// </summary>
        private bool OnlinePuIsLoadFinish(GARNEMEX_Search_Response searchResponse)
        {

            bool state = false;

            GARNEMEX_SearchInfo info = searchResponse.stSearchInfo;
            // This tests response.iCount, while the loop below runs over stSearchInfo.iCount
            // entries.
            if (searchResponse.iCount <= 0)
            {
                state = true;
            }

            IntPtr p = searchResponse.pData;
            for (int i = 0; i < info.iCount; i++)
            {
                PuInfo puInfo = new PuInfo();
                puInfo.puChannelInfo = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(p, typeof(GARNEMEX_PUChannelInfo));
                if (puInfo.puChannelInfo.iOnlineStatus == 0)
                {
                    state = true;
                    break;
                }
                // Entries are packed back to back, so the pointer advances by the marshaled struct
                // size; if the third entry is offline, the loop reads three entries and stops.
                p = p + Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo));
            }

            return state;
        }



        /// <summary>
        /// When auto search has been stopped, this reports FINISH and ONLINE_FINISH and sends
        /// nothing more. Otherwise it applies the same end test as the online path, but every
        /// non-final batch is followed by another regardless of the entries' online status.
        /// </summary>
        private void Callback_AutoSearch(GARNEMEX_Search_Response response, SearchPuList_UserData data)
        {
            if (!m_bAutoSearchStart)
            {
                OnFinishOneSearch();
                OnFinishOnline();
            }
            else
            {
                if (data.searchType != SearchType.SearchType_Auto)
                {
                    return;
                }
                if (response.stSearchInfo.iCount <= 0 || response.stSearchInfo.iCount >= response.stSearchInfo.iTotalCount)
                {
                    m_bSearchFinished = true;
                    OnFinishAll();
                    OnFinishOnline();
                    return;
                }
                else
                {
                    m_iSearchPuPosition = response.stSearchInfo.iCount + response.stSearchInfo.iPostition;
                    m_iAllDeviceCount = response.stSearchInfo.iTotalCount;
                    BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Auto);
                    SendContinueSearch(m_request, m_searchPuListData, m_searchUserData);
                }

                OnFinishOneSearch();
            }
        }

        /// <summary>
        /// A response for a keyword other than the current one only produces FINISH. The end test
        /// runs before the count is added: with 300 matches, the first call gets 256 (0 &lt; 300,
        /// count becomes 256) and the second gets 44 (count becomes 300). Only a third call, at
        /// offset 300, reports KEYWORD_FINISH.
        /// </summary>
        private void Callback_TreeNodeSearch(GARNEMEX_Search_Response response, SearchPuList_UserData data)
        {
            if (data.searchType != SearchType.SearchType_SearchTree)
            {
                return;
            }
            Console.WriteLine(" === iCoutn: {0},   iTotalCount: {1} === ", response.iCount, response.stSearchInfo.iTotalCount);
            if (m_keyWordSearchData.sSearchKey == data.puListFilter.szIDOrName)
            {
                if ((response.stSearchInfo.iCount <= 0) || (m_keyWordSearchData.iSearchCount >= response.stSearchInfo.iTotalCount))
                {
                    OnFinishKeywordSearch(m_keyWordSearchData.sSearchKey);
                }
                m_keyWordSearchData.iSearchCount += response.stSearchInfo.iCount;
            }

            OnFinishOneSearch();
        }

        /// <summary>
        /// Only resets state through ClearResource; the unmanaged user-data blocks are released by
        /// the result handlers, not here.
        /// </summary>
        public void Dispose()
        {
            ClearResource();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Starts UA paging at m_iSearchUAPosition, which ClearResource has just set to 0 when this
        /// is reached from GetSearchPuList.
        /// </summary>
        private void BeginSearhUAList()
        {
            m_iUASearchSequence = 0;
            BuildUASearchData(m_iSearchUAPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Online);
            OnBeginOneSearch();
            SearchUAList(m_UARequest, m_searchUAListData, m_UAsearchUserData);
        }

        private void BeginSearchPUList()
        {
            m_iSearchSequence = 0;
            BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Online);
            Console.WriteLine("第 {0} 次检索", m_iSearchSequence + 1);
            OnBeginOneSearch();
            // If the send fails, the session's existing device list is kept.
            if (SearchPuList(m_request, m_searchPuListData, m_searchUserData))
            {
                m_session.puList.Clear(); // 发送检索后，才清空设备列表
            }
        }

        /// <summary>
        /// Drops the data array; BuildSearchData and SearchDevice create a fresh one with
        /// CreateDataArray before any send.
        /// </summary>
        private void ClearSearchRequest()
        {
            m_request.stSearchInfo.iType = 0;
            m_request.stSearchInfo.iPostition = 0;
            m_request.stSearchInfo.iCount = 0;
            m_request.stSearchInfo.iTotalCount = 0;
            m_request.pData = null;
        }

        private void ClearUASearchRequest()
        {
            m_UARequest.stSearchInfo.iType = 0;
            m_UARequest.stSearchInfo.iPostition = 0;
            m_UARequest.stSearchInfo.iCount = 0;
            m_UARequest.stSearchInfo.iTotalCount = 0;
            m_UARequest.pData = null;
        }

        private void ClearPuListFilter()
        {
            m_puListFilter.iOnlineStatus = DEVICE_STATUS_ALL;
            m_puListFilter.iTimeBegin = 0;
            m_puListFilter.iTimeEnd = 0;
            m_puListFilter.szIDOrName = string.Empty;
            m_puListFilter.szGroupID = string.Empty;
        }

        /// <summary>
        /// Resets the tag to SearchType_Unknow, which procOnSearchPuListResult dispatches to no
        /// callback, so callers set searchType after calling this.
        /// </summary>
        private void ClearPuListUserData()
        {
            m_searchUserData.stSearchInfo.iType = 0;
            m_searchUserData.stSearchInfo.iPostition = 0;
            m_searchUserData.stSearchInfo.iCount = 0;
            m_searchUserData.stSearchInfo.iTotalCount = 0;
            m_searchUserData.pData = IntPtr.Zero;

            m_searchPuListData.searchType = SearchType.SearchType_Unknow;
            m_searchPuListData.puListFilter.iOnlineStatus = 0;
            m_searchPuListData.puListFilter.iTimeBegin = 0;
            m_searchPuListData.puListFilter.iTimeEnd = 0;
            m_searchPuListData.puListFilter.szIDOrName = string.Empty;
            m_searchPuListData.puListFilter.szGroupID = string.Empty;
        }

        /// <summary>
        /// An SearchType_Unknow tag left here would be routed to Callback_SearchUAOnline by the
        /// default branch.
        /// </summary>
        private void ClearUAListUserData()
        {
            m_UAsearchUserData.stSearchInfo.iType = 0;
            m_UAsearchUserData.stSearchInfo.iPostition = 0;
            m_UAsearchUserData.stSearchInfo.iCount = 0;
            m_UAsearchUserData.stSearchInfo.iTotalCount = 0;
            m_UAsearchUserData.pData = IntPtr.Zero;

            m_searchUAListData.searchType = SearchType.SearchType_Unknow;
            m_searchUAListData.UAListFilter.szDevIDOrName = string.Empty;
            m_searchUAListData.UAListFilter.szUserIDOrName = string.Empty;
        }

        private void ClearKeySearchData()
        {
            m_keyWordSearchData.sSearchKey = string.Empty;
            m_keyWordSearchData.iSearchCount = 0;
        }

        /// <summary>
        /// Resets the device request, device user data, counters, both positions, flags and
        /// keyword; the UA request and UA user data are not touched here.
        /// </summary>
        public void ClearResource()
        {
            ClearSearchRequest();
            ClearPuListUserData();

            m_bServerSupport = false;             //服务器是够支持批量检索设备列表	
            m_iSearchSequence = 0;                    //设备检索次数	
            m_iUASearchSequence = 0;                    //UA检索次数	
            
            m_iLoadDeviceCount = 0;             //已加载设备数量
            m_iAllDeviceCount = 0;              //总设备数量

            m_iLoadUADeviceCount = 0;             //已加载UA数量
            m_iAllUADeviceCount = 0;              //总UA数量

            m_bSearchFinished = false;                //是否批量检索完成	
            m_iValidSearchSeq = 0;                   //有效检索次数
            m_bFirstResult = false;                //是否第一次检索返回设备

            m_iSearchPuPosition = 0;              //设备检索偏移位置		 
            m_iSearchUAPosition = 0;              //UA检索偏移位置		 
            m_bAutoSearchStart = false;            //是否已开始自动检索		 
            m_keyWordSearchData.iSearchCount = 0;
            m_keyWordSearchData.sSearchKey = string.Empty;
            m_bStarted = false;
            m_bSendSearchCmd = false;

        }

        /// <summary>
        /// 对UA信息检索请求进行初始化
        /// </summary>
        /// <param name="iPosition">分批检索信息的偏移位置</param>
        /// <param name="iSingleCount">单次检索数量，最多64个</param>
        /// <param name="iOnlineStatus">在线状态(0-所有,1-在线,2-离线)</param>
        /// <param name="enSearchType">检索方式</param>
        /// <returns>初始化成功，返回true;否则返回false，表示参数错误</returns>
        private bool BuildUASearchData(int iPosition, int iSingleCount, int iOnlineStatus, SearchType enSearchType)
        {
            // For example, an iSingleCount of 65 or an iOnlineStatus of 3 returns false and leaves
            // the previous request as it was. iOnlineStatus is only range-checked and is not
            // stored for UA requests.
            if (iPosition < 0
                || iSingleCount < 0
                || iSingleCount > SINGLE_SEARCH_COUNT
                || iOnlineStatus < DEVICE_STATUS_ALL || iOnlineStatus > DEVICE_STATUS_OFFLINE)
            {
                return false;
            }
            ClearUASearchRequest();

            m_UARequest.stSearchInfo.iPostition = iPosition;
            m_UARequest.stSearchInfo.iCount = iSingleCount;
            m_UARequest.stSearchInfo.iTotalCount = 0;
            m_UARequest.stSearchInfo.iType = (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_UALIST;
            m_UARequest.pData = GARNEMEX_Search_Request.CreateDataArray();

            // The user data is cleared after the request is filled and then given a copy of its
            // stSearchInfo, which procOnSearchUAListResult checks for the UALIST type.
            ClearUAListUserData();
            this.m_UAsearchUserData.stSearchInfo = m_UARequest.stSearchInfo;
            this.m_UAsearchUserData.pData = IntPtr.Zero;
            this.m_searchUAListData.searchType = enSearchType;

            return true;
        }

        /// <summary>
        /// 对设备信息检索请求进行初始化
        /// </summary>
        /// <param name="iPosition">分批检索信息的偏移位置</param>
        /// <param name="iSingleCount">单次检索数量，最多64个</param>
        /// <param name="iOnlineStatus">在线状态(0-所有,1-在线,2-离线)</param>
        /// <param name="enSearchType">检索方式</param>
        /// <returns>初始化成功，返回true;否则返回false，表示参数错误</returns>
        private bool BuildSearchData(int iPosition, int iSingleCount, int iOnlineStatus, SearchType enSearchType)
        {
            if (iPosition < 0
                || iSingleCount < 0
                || iSingleCount > SINGLE_SEARCH_COUNT
                || iOnlineStatus < DEVICE_STATUS_ALL || iOnlineStatus > DEVICE_STATUS_OFFLINE)
            {
                return false;
            }
            ClearSearchRequest();

            m_request.stSearchInfo.iPostition = iPosition;
            m_request.stSearchInfo.iCount = iSingleCount;
            m_request.stSearchInfo.iTotalCount = 0;
            m_request.stSearchInfo.iType = (int)Def.BV_SEARCH_TYPE.BV_SEARCH_TYPE_PULIST_V2;
            m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

            ClearPuListUserData();
            this.m_searchUserData.stSearchInfo = m_request.stSearchInfo;
            this.m_searchUserData.pData = IntPtr.Zero;
            // The online status is stored only in the filter that SearchPuList copies into the
            // request's data array.
            this.m_searchPuListData.puListFilter.iOnlineStatus = iOnlineStatus;
            this.m_searchPuListData.searchType = enSearchType;

            return true;
        }

        /// <summary>
        /// Uses the same SDK entry point as device searches; the UALIST type in the request tells
        /// the answers apart. The data and request blocks are freed here, and the two user-data
        /// blocks are freed in procOnSearchUAListResult.
        /// </summary>
        private bool SearchUAList(GARNEMEX_Search_Request request, SearchUAList_UserData searchData, SearchCommon.SearchUserData searchUserData)
        {
            if (!m_bStarted)
            {
                m_bStarted = true;
            }

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            if (m_bSearchFinished)
            {
                OnFinishOneSearch();
                return false;
            }

            if ((searchData.searchType == SearchType.SearchType_Auto) && (!m_bAutoSearchStart))
            {
                OnFinishOneSearch();
                return false;
            }

            IntPtr data = IntPtr.Zero;
            IntPtr searchPtr = IntPtr.Zero;
            IntPtr userPtr = IntPtr.Zero;
            IntPtr userData = IntPtr.Zero;

            data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_UAListFilter)));
            Marshal.StructureToPtr(searchData.UAListFilter, data, false);
            if (data == IntPtr.Zero)
            {
                return false;
            }
            Marshal.Copy(data, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_UAListFilter)));

            searchPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            Marshal.StructureToPtr(request, searchPtr, false);
            if (searchPtr == IntPtr.Zero)
            {
                return false;
            }

            userData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchUAList_UserData)));
            Marshal.StructureToPtr(searchData, userData, false);
            if (userData == IntPtr.Zero)
            {
                return false;
            }
            searchUserData.pData = userData;

            userPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchCommon.SearchUserData)));
            Marshal.StructureToPtr(searchUserData, userPtr, false);

            int iRet = BVSDKAdapter.ManagedLayer_Search_PUListV2(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchPtr, userPtr);
            if (!this.m_bSendUASearchCmd)
            {
                this.m_bSendUASearchCmd = true;
            }

            Marshal.FreeHGlobal(data);
            Marshal.FreeHGlobal(searchPtr);
            if (BVSDKAdapter.SUCCEEDED(iRet))
            {
                m_iUASearchSequence++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检索设备信息
        /// </summary>
        /// <param name="request">检索请求</param>
        private bool SearchPuList(GARNEMEX_Search_Request request, SearchPuList_UserData searchData, SearchCommon.SearchUserData searchUserData)
        {
            if (!m_bStarted)
            {
                m_bStarted = true;
            }

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return false;
            }
            // A finished search still posts FINISH, so the form sees an end for the BEGIN already
            // sent by the caller.
            if (m_bSearchFinished)
            {
                OnFinishOneSearch();
                return false;
            }

            if ((searchData.searchType == SearchType.SearchType_Auto) && (!m_bAutoSearchStart))
            {
                OnFinishOneSearch();
                return false;
            }

            IntPtr data = IntPtr.Zero;
            IntPtr searchPtr = IntPtr.Zero;
            IntPtr userPtr = IntPtr.Zero;
            IntPtr userData = IntPtr.Zero;

            data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_PUListFilter)));
            Marshal.StructureToPtr(searchData.puListFilter, data, false);
            if (data == IntPtr.Zero)
            {
                return false;
            }
            // Copies the marshaled filter bytes into the request's data array, so the filter
            // travels inside the request block.
            Marshal.Copy(data, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_PUListFilter)));

            searchPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            Marshal.StructureToPtr(request, searchPtr, false);
            if (searchPtr == IntPtr.Zero)
            {
                return false;
            }

            // The tagged user data is copied to unmanaged memory, and its address is stored in
            // pData before the outer block is marshaled, so the result handler can reach the tag
            // through the single pointer the SDK returns.
            userData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchPuList_UserData)));
            Marshal.StructureToPtr(searchData, userData, false);
            if (userData == IntPtr.Zero)
            {
                return false;
            }
            searchUserData.pData = userData;

            userPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SearchCommon.SearchUserData)));
            Marshal.StructureToPtr(searchUserData, userPtr, false);

            int iRet = BVSDKAdapter.ManagedLayer_Search_PUListV2(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchPtr, userPtr);
            if (!this.m_bSendSearchCmd)
            {
                this.m_bSendSearchCmd = true;
            }

            // Only the filter and request blocks are freed here; both user-data blocks stay
            // allocated until procOnSearchPuListResult frees them.
            Marshal.FreeHGlobal(data);
            Marshal.FreeHGlobal(searchPtr);
            if (BVSDKAdapter.SUCCEEDED(iRet))
            {
                m_iSearchSequence++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 发送继续检索的消息
        /// </summary>
        private void SendContinueSearch(GARNEMEX_Search_Request request, SearchPuList_UserData thisData, SearchCommon.SearchUserData userData)
        {
            // When the form or its handle is missing, nothing is queued and the paging chain ends
            // here.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (m_deleContinueSearch == null)
                {
                    m_deleContinueSearch = new OnContinueSearch(procOnContinueSearch);
                }
                m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, new object[] { m_request, thisData, userData });
            }
        }

        /// <summary>
        /// Runs on the form thread after the triggering callback has returned; a failed send is
        /// only written to the console.
        /// </summary>
        private void procOnContinueSearch(GARNEMEX_Search_Request request, SearchPuList_UserData thisData, SearchCommon.SearchUserData userData)
        {
            OnBeginOneSearch();
            if (!SearchPuList(request, thisData, userData))
            {
                Console.WriteLine("检索失败");
            }
        }

        /// <summary>
        /// Unlike the finish senders, this creates the delegate when it is missing, so it can be
        /// the first notification sent.
        /// </summary>
        public void OnBeginOneSearch()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleSearchPuListNotify == null)
                {
                    deleSearchPuListNotify = new OnSearchPuListNotify(this.m_globalParam.cuToInterface.OnManualSearchPuListNotify);
                }

                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN, null });
            }
        }

        public void OnBeginOneUASearch()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleSearchPuListNotify == null)
                {
                    deleSearchPuListNotify = new OnSearchPuListNotify(m_globalParam.cuToInterface.OnManualSearchPuListNotify);
                }

                // SEARCH_UALIST_CODE_BEGIN has the value 0, the same as SEARCH_PULIST_CODE_BEGIN,
                // and goes to the same handler.
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchUAListNotifyCode.SEARCH_UALIST_CODE_BEGIN, null });
            }
        }

        public void OnFinishOneSearch()
        {
            // Like the other finish senders, this posts only when the form handle exists and the
            // delegate has already been created.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH, null });
            }
        }

        public void OnFinishOnline()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_CODE_ONLINE_FINISH, null });
            }
        }

        public void OnFinishAll()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_CODE_ALLFINISH, null });
            }
        }

        /// <summary>
        /// Passes the keyword as the notification's userData, so the receiver can tell which
        /// keyword search ended.
        /// </summary>
        public void OnFinishKeywordSearch(string keyWord = null)
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, SearchPuListNotifyCode.SEARCH_PULIST_KEYWORD_FINISH, keyWord);
            }
        }

        public void OnNotSupportSearch()
        {
        }

        public void OnSupportSearch()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_SUPPORT, null });
            }
        }

        public void OnSearchTimeout()
        {
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_TIMEOUT, null });
            }
        }

        /// <summary>
        /// Resets all search state first, then posts SEARCH_PULIST_SUPPORT to the same handler.
        /// </summary>
        public void OnServerDisconnect()
        {
            ClearResource();

            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated && deleSearchPuListNotify != null)
            {
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify, new object[] { SearchPuListNotifyCode.SEARCH_PULIST_SUPPORT, null });
            }
        }

        /// <summary>
        /// The flag must be set before SearchPuList runs, because it rejects Auto requests while
        /// the flag is false.
        /// </summary>
        private bool SearchAuto()
        {
            Console.WriteLine("自动批量检索设备");
            if (!m_bAutoSearchStart)
            {
                m_bAutoSearchStart = true;
            }

            OnBeginOneSearch();
            BuildSearchData(m_iSearchPuPosition, SINGLE_SEARCH_COUNT, DEVICE_STATUS_ALL, SearchType.SearchType_Auto);
            return SearchPuList(m_request, m_searchPuListData, m_searchUserData);
        }

        #endregion

        #region 结构定义

        /// <summary>
        /// Used with BeginInvoke; the arguments arrive in an object array, so their order must
        /// match the arrays built by the senders.
        /// </summary>
        private delegate void OnSearchPuListResult(GARNEMEX_Search_Response response, IntPtr userData);
        private delegate void OnSearchUAListResult(GARNEMEX_Search_Response response, IntPtr userData);

        private delegate void OnContinueSearch(GARNEMEX_Search_Request request, SearchPuList_UserData thisData, SearchCommon.SearchUserData userData);
        /// <summary>
        /// iNotifyCode carries the notify-code values below; userData is null except for
        /// KEYWORD_FINISH, which carries the keyword.
        /// </summary>
        public delegate void OnSearchPuListNotify(int iNotifyCode, object userData);

        /// <summary>
        /// Marshaled with each request and read back with its response, this value decides which
        /// callback handles the answer.
        /// </summary>
        public enum SearchType
        {
            SearchType_Unknow,      //未知的检索类型
            SearchType_Invalid,     //无效的检索类型
            SearchType_Auto,        //自动检索所有设备信息
            SearchType_Manual,      //手动检索设备信息
            SearchType_SearchTree,  //按关键字检索
            SearchType_Online,      //获取在线设备列表
        }

        /// <summary>
        /// Values after BEGIN = 0 are implicit, so inserting a member changes the codes the
        /// receiver sees.
        /// </summary>
        public enum SearchPuListNotifyCode
        {
            SEARCH_PULIST_CODE_BEGIN = 0,       //检索设备
            SEARCH_PULIST_CODE_FINISH,          //完成设备检索（0-20）
            SEARCH_PULIST_CODE_ONLINE_FINISH,   //完成在线设备检索（0-20）
            SEARCH_PULIST_CODE_ALLFINISH,       //完成全部设备检索（0-20）

            SEARCH_PULIST_SUPPORT,              //服务器支持批量检索设备
            SEARCH_PULIST_UNSUPPORT,            //服务器不支持批量检索设备
            SEARCH_PULIST_TIMEOUT,              //批量检索返回超时
            SEARCH_PULIST_KEYWORD_FINISH,       //关键词检索完成
        }


        public enum SearchUAListNotifyCode
        {
            SEARCH_UALIST_CODE_BEGIN = 0,       //检索UA列表
            SEARCH_UALIST_CODE_FINISH,          //完成UA列表检索（0-20）
        }

        /// <summary>
        /// 检索设备信息(大内存)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SearchPuList_UserData
        {
            /// <summary>
            /// Laid out with Pack = 1 and copied to and from unmanaged memory with Marshal, so
            /// SearchPuList and procOnSearchPuListResult must keep using this same type.
            /// </summary>
            public GARNEMEX_Search_PUListFilter puListFilter;
            public SearchType searchType;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SearchUAList_UserData
        {
            /// <summary>
            /// Written by SearchUAList and read back by procOnSearchUAListResult; only searchType
            /// is used after the round trip.
            /// </summary>
            public GARNEMEX_Search_UAListFilter UAListFilter;
            public SearchType searchType;
        }

        /// <summary>
        /// 按关键字检索数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct KeyWord_SearchData
        {
            /// <summary>
            /// Total matches received so far for sSearchKey, and the offset of the next keyword
            /// request.
            /// </summary>
            public string sSearchKey;
            public int iSearchCount;
        }

        #endregion
    }
}
