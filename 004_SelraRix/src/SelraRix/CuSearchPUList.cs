/*
 * Runs a paged device-list search through the SDK. It searches online devices first, then offline
 * ones, and reports begin and finish to the UI. GetSearchPUList checks the session,
 * SendSearchPUListCmd posts a begin notice, and BeginSearchPUList resets state and sends the first
 * online request through SearchPUList. The SDK answers through OnBeginGetResult and
 * OnSearchPUListResult, which add each page to the running counts, rebuild the shared m_request
 * and m_puListFilter, and post procOnContinueSearch onto the main form's thread to send the next
 * page. When an offline page reaches the reported total, the search is marked finished and a
 * finish notice is posted; FinishSearchPUList clears the counters on start, disconnect and
 * Dispose.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// 检索设备列表类
    /// </summary>
    public class CuSearchPUList : IDisposable
    {
        #region 内部定义        
        /// <summary>
        /// 单次最大检索设备数
        /// </summary>
        private const int iMaxDeviceCount = 256;

        /// <summary>
        /// 最大检索序次
        /// </summary>
        private const int iMaxSearchSeq = 20;

        /// <summary>
        /// 检索设备类型——所有
        /// </summary>
        private const int SEARCH_DEVICE_ALL = 0;

        /// <summary>
        /// 检索设备类型——在线
        /// </summary>
        private const int SEARCH_DEVICE_ONLINE = 1;

        /// <summary>
        /// 检索设备类型——不在线
        /// </summary>
        private const int SEARCH_DEVICE_OFFLINE = 2;

        /// <summary>
        ///搜索设备列表的通知事件
        /// </summary>
        public enum SearchPuListNotifyCode
        {
            // 开始搜索设备列表
            SEARCH_PULIST_CODE_BEGIN,
            // 搜索设备列表完成
            SEARCH_PULIST_CODE_FINISH
        }

        
        /// <summary>
        /// Signature of procOnContinueSearch, so the next request and filter can be handed to
        /// BeginInvoke and sent later from the main form's thread.
        /// </summary>
        private delegate void OnContinueSearch(GARNEMEX_Search_Request requese, GARNEMEX_Search_PUListFilter filter);
        #endregion



        #region 私有变量
        
        /// <summary>
        /// 全局数据
        /// </summary>
        private GlobalParam m_globalParam;

        /// <summary>
        /// 是否支持检索功能——服务器支持
        /// </summary>
        private bool m_bServerSupport;

        /// <summary>
        /// 检索请求体
        /// </summary>
        private GARNEMEX_Search_Request m_request;

        /// <summary>
        /// PU列表过滤器
        /// </summary>
        private GARNEMEX_Search_PUListFilter m_puListFilter;

        /// <summary>
        /// 保存搜索到的真实设备个数和设备列表
        /// </summary>
        private CuSession.Session m_session;


        /// <summary>
        /// 检索序次（包括第一次检索，每第一次检索完毕都会发起第二次检索）
        /// </summary>
        private int m_iSearchSequence;

        
        /// <summary>
        /// 在线设备总数
        /// </summary>
        private int m_iOnlineCounts;

        /// <summary>
        /// 设备总数
        /// </summary>
        private int m_iDeviceCounts;

        /// <summary>
        /// 离线设备总数
        /// </summary>
        private int m_iOfflineCounts;

        /// <summary>
        /// 是否已检索完所有设备
        /// </summary>
        private bool m_bSearchFinished;


        /// <summary>
        /// 有效检索序次:只有每次检索到的设备个数大于0
        /// </summary>
        private int m_iValidSearchSeq;

        /// <summary>
        /// 是否为第一次有设备可检索的
        /// </summary>
        private bool m_bFirstResult;
        #endregion        
        

        /// <summary>
        /// 继续检索的委托
        /// </summary>
       private OnContinueSearch m_deleContinueSearch;

       #region 委托及事件

       /// <summary>
       /// 搜索设备列表回调接口,用来传递设备状态必不可少的
       /// </summary>
       public OnSearchPuListNotify deleSearchPuListNotify;

        /// <summary>
        /// 搜索设备列表回调函数
        /// </summary>
        /// <param name="iNotifyCode"></param>
        /// <param name="userData"></param>
        public delegate void OnSearchPuListNotify(int iNotifyCode, object userData);

        #endregion

       #region

       /// <summary>
       /// 是否支持检索功能——服务器支持
       /// </summary>
       public bool bServerSupport
       {
           get { return m_bServerSupport; }
           // Overwritten by BeginSearchPUList (true) and FinishSearchPUList (false), so a value
           // set here lasts only until the next search starts or the state is reset.
           set { m_bServerSupport = value; }
       }

       /// <summary>
       /// 是否是第一次检索——回调函数内部使用
       /// </summary>
       public bool bSearchFirst
       {
           get
           {
               // m_iSearchSequence counts requests the SDK accepted, so this is true before any
               // request and through the first one (0 or 1), and false from the second accepted
               // request on.
               if (1 >= m_iSearchSequence)
               {
                   return true;
               }

               return false;
           }
       }

       /// <summary>
       /// 是否已检索完所有设备
       /// </summary>
       public bool bSearchFinished
       {
           get { return m_bSearchFinished; }
       }


       /// <summary>
       /// 是否为第一次有设备可检索的
       /// </summary>
       public bool bFirstResult
       {
           // Set by OnBeginGetResult: true only when the latest response is the first non-empty
           // one after a start or after an empty response.
           get { return m_bFirstResult; }
       }
        #endregion

        /// <summary>
        /// Constructor function
        /// </summary>
        /// <param name="globalParam"></param>
        public CuSearchPUList(GlobalParam globalParam)
        {
            //Initialize member variables.
            m_globalParam = globalParam;
            m_bServerSupport = false;
            // The request and filter objects are created once here, then reused and overwritten
            // for every page of every search.
            m_request = new GARNEMEX_Search_Request();
            m_puListFilter = new GARNEMEX_Search_PUListFilter();

            // Counters start at zero, and FinishSearchPUList returns them to these values.
            m_iSearchSequence = 0;

            m_iOnlineCounts = 0;
            m_iDeviceCounts = 0;
            m_iOfflineCounts = 0;
            m_iValidSearchSeq = 0;
            // Afterwards only SearchPUList (back to false) and the final offline page (to true)
            // change this; FinishSearchPUList leaves it as it is.
            m_bSearchFinished = false;
            m_bFirstResult = false;
        }

        #region
        /// <summary>
        /// 作为参数值的引用传递给其他会话对象,用来刷新数据,session就是当前的session,eg.成功后的tree
        /// 搜索PU列表
        /// </summary>
        /// <param name="session"></param>
        public void GetSearchPUList(CuSession.Session session)
        {
            //判断1
            if (null == session)
            {
                // Without a session there is no device list to fill, so no search starts and no
                // notice is sent.
                return;
            }
            /// 判断2
            if (null == m_globalParam)
            {
                return;
            }

            bool bFind = false;
            //检查待查询的设备列表中是否存在传进来的session
            foreach (CuSession.Session session2 in m_globalParam.garnemexSession.SessionList)
            {
                // The session must be the very same object held in the global session list; an
                // equal but separate instance is rejected and nothing is sent.
                if (object.ReferenceEquals(session2, session))
                {
                    bFind = true;
                    break;
                }
            }
            if (false == bFind)
            {
                return;
            }


            // Kept so BeginSearchPUList can clear this session's puList once the first request is
            // accepted.
            m_session = session;
            //赋值查询无错误,执行Invoke执行回调通知
            if (null == deleSearchPuListNotify)
            {
                // Bound only when no handler is set yet, so a handler assigned earlier by the
                // caller is kept.
                deleSearchPuListNotify = new OnSearchPuListNotify(m_globalParam.cuToInterface.OnSearchPuListNotify);
            }

            SendSearchPUListCmd();
        }

        

        /// <summary>
        /// 查询数据,这里完成检索结构体的查询请求
        /// </summary>
        private void SendSearchPUListCmd()
        {
            // The begin notice is posted asynchronously to the main form's thread, and only if the
            // form exists, has a window handle and a handler is bound; otherwise the search still
            // runs without it.
            if ((null != m_globalParam.mainForm)
                && m_globalParam.mainForm.IsHandleCreated
                && (null != deleSearchPuListNotify))
            {
                //通知开始搜索设备列表
                m_globalParam.mainForm.BeginInvoke(
                    deleSearchPuListNotify,
                    (int)SearchPuListNotifyCode.SEARCH_PULIST_CODE_BEGIN,
                    null);
            }

            //数据加载
            BeginSearchPUList();
        }
        #endregion



        /// <summary>
        /// 开始搜索设备列表
        /// </summary>
        private void BeginSearchPUList()
        {
            //重置检索状态
            FinishSearchPUList();

            // Set after FinishSearchPUList, which clears it to false, so the reset does not undo
            // it.
            m_bServerSupport = true;


            //清空查询请求
            ClearSearchRequest();
            //赋值检索结构体：检索类型为PU列表
            m_request.stSearchInfo.iType = 6;
            // The first page starts at position 0 and asks for up to iMaxDeviceCount devices;
            // iTotalCount starts at 0 in the request.
            m_request.stSearchInfo.iPostition = 0;
            m_request.stSearchInfo.iCount = iMaxDeviceCount;
            m_request.stSearchInfo.iTotalCount = 0;

            // A new data buffer is needed because ClearSearchRequest set pData to null, and
            // SearchPUList copies the marshaled filter bytes into it.
            m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

            //清空设备列表过滤器
            ClearPuListFilter();
            //赋值设备列表过滤器
            m_puListFilter.iOnlineStatus = SEARCH_DEVICE_ONLINE;

            //这里搜索序列为0次
            m_iSearchSequence = 0;

            // Prints the sequence plus one, so the first request shows as search 1; the session's
            // device list is cleared only when the SDK accepts this request, so on failure the old
            // list stays.
            Console.WriteLine("第{0}次检索", (m_iSearchSequence + 1));
            //发送第一次检索
            if (true == SearchPUList(m_request, m_puListFilter))
            {
                //清空PU列表
                m_session.puList.Clear();

            }
        }
        #region 检索赋值

        /// <summary>
        ///  清空检索
        /// </summary>
        private void ClearSearchRequest()
        {
            // Zeroes the paging fields and drops the data buffer; any caller that sends afterwards
            // must set iType again and call CreateDataArray.
            m_request.stSearchInfo.iType = 0;
            m_request.stSearchInfo.iPostition = 0;
            m_request.stSearchInfo.iCount = 0;
            m_request.stSearchInfo.iTotalCount = 0;
            m_request.pData = null;
        }
        /// <summary>
        /// 清空设备列表过滤器
        /// </summary>
        private void ClearPuListFilter()
        {
            // Resets the filter to all devices with no time, ID-or-name or group limits; each
            // caller then sets the online status it needs.
            m_puListFilter.iOnlineStatus = SEARCH_DEVICE_ALL;

            m_puListFilter.iTimeBegin = 0;
            m_puListFilter.iTimeEnd = 0;

            m_puListFilter.szIDOrName = string.Empty;
            m_puListFilter.szGroupID = string.Empty;
        }
        #endregion

        #region 使用SDK进行命令型检索
        /// <summary>
        /// 使用SDK接口进行检索
        /// </summary>
        /// <param name="request"></param>
        /// <param name="puFilter"></param>
        /// <returns>检索成功，返回true</returns>
        private bool SearchPUList(GARNEMEX_Search_Request request, GARNEMEX_Search_PUListFilter puListFilter)
        {

            // Without a default session no request is sent, false is returned and
            // m_iSearchSequence stays as it is.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return false;
            }

            if (true == m_bSearchFinished)
            {// 正在检索
                // Any new request marks the search as running again, so bSearchFinished reads true
                // only between the final offline page and the next request.
                m_bSearchFinished = false;
            }

            IntPtr pUserData = IntPtr.Zero;
            IntPtr pUserData2 = IntPtr.Zero;

            // The filter is marshaled into an unmanaged block, and its bytes are copied into
            // request.pData so they travel inside the request; the same block is also passed to
            // the SDK as the last argument.
            pUserData2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_PUListFilter)));
            Marshal.StructureToPtr(puListFilter, pUserData2, false);
            Marshal.Copy(pUserData2, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_PUListFilter)));//pUserData2开始处向後进行复制值
            if (IntPtr.Zero == pUserData2)
            {
                return false;
            }

            // 请求检索设备
            pUserData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));//m_request到pUserData
            // The request is marshaled into a second block, which is needed only for the call and
            // is freed right after it.
            Marshal.StructureToPtr(request, pUserData, false);
            int iRet = BVSDKAdapter.ManagedLayer_Search_PUListV2(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pUserData, pUserData2);

            Marshal.FreeHGlobal(pUserData);

            if (BVSDKAdapter.SUCCEEDED(iRet))
            {//成功
                // Only accepted requests raise the sequence, so a failed send leaves it unchanged.
                m_iSearchSequence++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs on the main form's thread through BeginInvoke and sends the page prepared by
        /// OnSearchPUListResult; a failure is only logged, and no further page is requested from
        /// here.
        /// </summary>
        private void procOnContinueSearch(GARNEMEX_Search_Request requese, GARNEMEX_Search_PUListFilter filter)
        {
            Console.WriteLine("第{0}次检索", (m_iSearchSequence + 1));

            if (false == SearchPUList(requese, filter))
            {
                Console.WriteLine("检索失败");
            }
        }

        /// <summary>
        /// 结束搜索设备列表
        /// </summary>
        private void FinishSearchPUList()
        {
            //清空查询请求
            ClearSearchRequest();
            //清空设备列表过滤器
            ClearPuListFilter();

            //检索序列
            m_iSearchSequence = 0;

            // All tallies restart at zero so a new search or a reconnect counts from scratch;
            // m_bSearchFinished and m_session are not touched here.
            m_iOnlineCounts = 0;
            m_iDeviceCounts = 0;
            m_iOfflineCounts = 0;
            m_iValidSearchSeq = 0;

            //服务器支持检索功能
            m_bServerSupport = false;
        }
        #endregion

        #region SDK检索带来的回调
        /// <summary>
        /// 开始搜索设备列表,检索回调，始搜索设备列表
        /// </summary>
        /// <param name="response"></param>
        public void OnBeginGetResult(GARNEMEX_Search_Response response)
        {
            // An empty response resets the streak, so m_iValidSearchSeq counts non-empty responses
            // in a row; for example counts 0, 5, 3 give 0, 1, 2, and bFirstResult is true only
            // after the 5.
            if (0 >= response.iCount)
            {
                //搜索结果为0
                m_iValidSearchSeq = 0;
            }
            else
            {
                //搜索结果大于0
                m_iValidSearchSeq++;
            }

            //是否是第一次
            m_bFirstResult = (1 == m_iValidSearchSeq) ? true : false;

        }


        /// <summary>
        /// 搜索设备列表回调
        /// </summary>
        /// <param name="response"></param>
        /// <param name="userData"></param>
        public void OnSearchPUListResult(GARNEMEX_Search_Response response, IntPtr userData)
        {
            // Ignores responses whose type differs from the value every request in this class
            // sets.
            if (6 != response.stSearchInfo.iType)
            {//检索结果类型与请求的不同
                return;
            }

            GARNEMEX_Search_PUListFilter puListFilter = new GARNEMEX_Search_PUListFilter();

            // userData is read as a search filter, the kind of block SearchPUList passes with each
            // request; its online status tells which phase this page belongs to.
            puListFilter = 
                (GARNEMEX_Search_PUListFilter)Marshal.PtrToStructure(userData, typeof(GARNEMEX_Search_PUListFilter));

            // The block is freed right after reading and must not be used again; SearchPUList does
            // not free it itself.
            Marshal.FreeHGlobal(userData);

            if (SEARCH_DEVICE_ONLINE == puListFilter.iOnlineStatus)
            {
                // No online devices at all: the offline phase starts, at position m_iDeviceCounts
                // - 1 if devices were already counted, otherwise at 0.
                if ((0 >= response.iCount) && (0 == response.stSearchInfo.iTotalCount))
                {//无在线设备，开始检索不在线设备
                    ClearSearchRequest();
                    m_request.stSearchInfo.iType = 6;
                    if (0 < m_iDeviceCounts)
                    {
                        m_request.stSearchInfo.iPostition = m_iDeviceCounts - 1;
                    }
                    else
                    {
                        m_request.stSearchInfo.iPostition = 0;
                    }
                    m_request.stSearchInfo.iCount = iMaxDeviceCount;
                    m_request.stSearchInfo.iTotalCount = 0;
                    m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

                    ClearPuListFilter();

                    m_puListFilter.iOnlineStatus = SEARCH_DEVICE_OFFLINE;

                    Console.WriteLine("当前设备总数{0}， 在线设备数{1}, 不在线设备数{2}",
                        m_iDeviceCounts, m_iOnlineCounts, m_iOfflineCounts);


                    //进入搜索设备事件的任务循环中
                    if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
                    {
                        // The continuation delegate is created once and reused; if the main form
                        // is missing or has no handle, nothing is posted and the search stops at
                        // this page.
                        if (null == m_deleContinueSearch)
                        {
                            m_deleContinueSearch = new OnContinueSearch(procOnContinueSearch);
                        }
                        // BeginInvoke returns at once, so the next request is sent later from the
                        // form's message loop rather than inside this SDK callback.
                        m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, m_request, m_puListFilter);
                    }


                }

                ///过滤器为在线列表:
                else if (((0 < response.iCount) && (iMaxDeviceCount >= response.iCount) && (response.stSearchInfo.iTotalCount == response.iCount))
                    || (0 == response.iCount))//当查看的设备数小于iCount最大搜索设备数,不用发起第二次检索,直接进行检索属性等列表等发起
                {//设备小于等于256
                    // Reached when all online devices fit in one page (a count of 1 to 256 equal
                    // to the reported total), or for an empty page with a nonzero total; for
                    // example 40 of 40 online adds 40 to both tallies and starts the offline
                    // phase.
                    m_iOnlineCounts += response.iCount;
                    m_iDeviceCounts += response.iCount;

                    
                    // Offline paging restarts at position 0 instead of continuing from the online
                    // count.
                    m_request.stSearchInfo.iPostition = 0;//重头开始
                    m_request.stSearchInfo.iCount = iMaxDeviceCount;
                    m_request.stSearchInfo.iTotalCount = 0;
                    m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

                    ClearPuListFilter();
                    m_puListFilter.iOnlineStatus = SEARCH_DEVICE_OFFLINE;

                    Console.WriteLine("当前设备总数{0}， 在线设备数{1}， 不在线设备数{2}",
                        m_iDeviceCounts, m_iOnlineCounts, m_iOfflineCounts);


                    //在线设备检索完毕，发起不在线设备检索
                    if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
                    {
                        if (null == m_deleContinueSearch)
                        {
                            m_deleContinueSearch = new OnContinueSearch(procOnContinueSearch);
                        }
                        m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, m_request, m_puListFilter);
                    }

                }
               
                //内部体现的是大于256个设备时使用
                else if((response.iCount <= iMaxDeviceCount) && (m_iDeviceCounts < response.stSearchInfo.iTotalCount))//设备超过256
                {
                    // Reached for online pages while fewer devices have been counted than the
                    // reported total, and the next online page is requested; for example a first
                    // page of 256 out of 600 makes m_iOnlineCounts 256, and the next request
                    // starts at position 255.
                    m_iOnlineCounts += response.iCount;
                    m_iDeviceCounts += response.iCount;


                    if (0 < m_iDeviceCounts)
                    {
                        m_request.stSearchInfo.iPostition = m_iOnlineCounts - 1;
                    }
                    else
                    {
                        m_request.stSearchInfo.iPostition = 0;
                    }

                    m_request.stSearchInfo.iCount = iMaxDeviceCount;
                    m_request.stSearchInfo.iTotalCount = 0;
                    m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

                    ClearPuListFilter();
                    // The filter stays online, so the next response comes back into this same
                    // online branch.
                    m_puListFilter.iOnlineStatus = SEARCH_DEVICE_ONLINE;

                    Console.WriteLine("当前设备总数{0}， 在线设备数{1}， 不在线设备数{2}",
                        m_iDeviceCounts, m_iOnlineCounts, m_iOfflineCounts);

                    //设备列表中设备大于256,就要发起第二次进入,直到设备数量小于256,(设备大于256,是以256为界限的一一发起的查询)
                    if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
                    {
                        if (null == m_deleContinueSearch)
                        {
                            m_deleContinueSearch = new OnContinueSearch(procOnContinueSearch);
                        }
                        m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, m_request, m_puListFilter);
                    }
                }


            }

            //不在线设备检索
            else if (SEARCH_DEVICE_OFFLINE == puListFilter.iOnlineStatus)
            {
                Console.WriteLine("在线设备已经检索完毕，接下来的设备都是不在线");

                // A full page of 256, with the offline tally plus this page still below the total,
                // means more pages follow; for example with 300 offline devices the first page
                // gives 0 + 256 < 300, so m_iOfflineCounts becomes 256 and the next request starts
                // at position 255.
                if ((response.iCount == iMaxDeviceCount) && (m_iOfflineCounts + response.iCount < response.stSearchInfo.iTotalCount))
                {//不在线设备尚未检索完
                    m_iDeviceCounts += response.iCount;
                    m_iOfflineCounts += response.iCount;

                    if (0 < m_iOfflineCounts)
                    {
                        m_request.stSearchInfo.iPostition = m_iOfflineCounts - 1;
                    }
                    else
                    {
                        m_request.stSearchInfo.iPostition = 0;
                    }
                    m_request.stSearchInfo.iCount = iMaxDeviceCount;
                    m_request.stSearchInfo.iTotalCount = 0;
                    m_request.pData = GARNEMEX_Search_Request.CreateDataArray();

                    ClearPuListFilter();
                    // The filter stays offline, so the next page returns to this branch.
                    m_puListFilter.iOnlineStatus = SEARCH_DEVICE_OFFLINE;

                    Console.WriteLine("当前设备总数{0}， 在线设备数{1}， 不在线设备数{2}",
                        m_iDeviceCounts, m_iOnlineCounts, m_iOfflineCounts);

                    //继续检索下一批不在线设备
                    if ((null != m_globalParam.mainForm) && m_globalParam.mainForm.IsHandleCreated)
                    {
                        if (null == m_deleContinueSearch)
                        {
                            m_deleContinueSearch = new OnContinueSearch(procOnContinueSearch);
                        }
                        m_globalParam.mainForm.BeginInvoke(m_deleContinueSearch, m_request, m_puListFilter);
                    }

                    
                    
                }
                else if ((0 <= response.iCount)
                    && (iMaxDeviceCount >= response.iCount)
                    && (m_iOfflineCounts + response.iCount >= response.stSearchInfo.iTotalCount))
                {
                    // Last offline page: the tallies reach the total, for example the remaining 44
                    // give 256 + 44 >= 300, and the search is marked finished.
                    m_iDeviceCounts += response.iCount;
                    m_iOfflineCounts += response.iCount;

                    Console.WriteLine("检索完毕, 当前设备总数{0}， 在线设备数{1}， 不在线设备数{2}",
                        m_iDeviceCounts, m_iOnlineCounts, m_iOfflineCounts);

                    //检索完毕
                    if (false == m_bSearchFinished)
                    {
                        // Stays true until SearchPUList sends another request.
                        m_bSearchFinished = true;
                    }

                    //搜索设备列表：完成事件
                    if ((null != m_globalParam.mainForm) 
                        && m_globalParam.mainForm.IsHandleCreated 
                        && (null != deleSearchPuListNotify))
                    {
                        // Posted under the same form, handle and handler checks as the begin
                        // notice.
                        m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify,
                            (int)SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH,
                            null);
                    }

                   
                }
            }


        }


        /// <summary>
        /// 结束GetResult接口
        /// </summary>
        public void OnFinishGetResult()
        {
            //搜索设备列表：完成事件
            if ((null != m_globalParam.mainForm) 
                && m_globalParam.mainForm.IsHandleCreated 
                && (null != deleSearchPuListNotify))
            {
                // Posts the finish code regardless of m_bSearchFinished or the current counts.
                m_globalParam.mainForm.BeginInvoke(deleSearchPuListNotify,
                    (int)SearchPuListNotifyCode.SEARCH_PULIST_CODE_FINISH,
                    null);
            }
        }

        /// <summary>
        /// 获取当前已检索的在线设备总数
        /// </summary>
        /// <returns></returns>
        public int GetOnlineDeviceCounts()
        {
            // A running tally: read during a search it gives the devices counted so far, and
            // FinishSearchPUList sets it back to 0.
            return m_iOnlineCounts;
        }

        /// <summary>
        /// 获取当前检索的设备总数
        /// </summary>
        /// <returns></returns>
        public int GetDeviceCounts()
        {
            return m_iDeviceCounts;
        }

        /// <summary>
        /// 获取当前的检索序次
        /// </summary>
        /// <returns></returns>
        public int GetSearchSequence()
        {
            // Number of requests the SDK accepted since the last reset.
            return m_iSearchSequence;
        }

        #endregion

        /// <summary>
        /// 通知——断开与服务的连接
        /// </summary>
        public void onServerDisconnect()
        {
            // A disconnect only clears counters and request state; no notice is posted and the
            // session's puList is left as it is.
            FinishSearchPUList();
        }

        /// <summary>
        /// 实现IDisposable接口
        /// </summary>
        public void Dispose()
        {
            // Does the same reset as a disconnect and frees no unmanaged memory itself.
            FinishSearchPUList();
        }
    }
}
