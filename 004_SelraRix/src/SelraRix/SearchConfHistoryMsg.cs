/*
 * Sends history IM message searches for a conference ID or a receiver user name, limited to
 * messages from the last two days, through the SDK on the default session. Both public search
 * methods use BuildOnceSearch to clear and refill the shared m_request and m_IMMsgFilter, then
 * pass them to SearchInterface. SearchInterface copies the marshaled filter into the request's
 * pData bytes, marshals the request, and calls the SDK. SearchInterfaceToMsgManager makes the same
 * call but first stores the search info, filter and caller data in mUserDataDeposit and passes the
 * returned value as the SDK user data. GetUserDataByIndex reads those entries back. ClearData and
 * Dispose reset the success counter and the shared fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;

namespace SelraRix
{
	//会议消息
	public class SearchConfHistoryMsg : IDisposable
	{
		/// <summary>
		/// Selects which filter field BuildOnceSearch fills with the search string.
		/// </summary>
		enum SearchFilterId
		{
			ConfId = 0,
			UserName
		};
		/// <summary>
		/// Caps each request at 512 messages; BuildOnceSearch copies it into stSearchInfo.iCount.
		/// </summary>
		private const int SEARCH_MESSAGE_COUNT= 512;	//查询最大的消息数量
		GlobalParam m_globalParam;
		CuSession.Session m_session;			//会话
		/// <summary>
		/// Reused across searches: BuildOnceSearch clears and refills it before every call.
		/// </summary>
		GARNEMEX_Search_Request m_request;	//查询请求
		GARNEMEX_Search_IMMsgFilter m_IMMsgFilter;		//会议历史消息查询过滤条件

		/// <summary>
		/// Only successful SearchInterface calls increment this, and ClearData resets it;
		/// SearchInterfaceToMsgManager leaves it unchanged.
		/// </summary>
		int m_iSearchCount;				//记录查询总册数

		/// <summary>
		/// 查询的用户自定义数据
		/// </summary>
		UserDataDeposit mUserDataDeposit = new UserDataDeposit();

		public SearchConfHistoryMsg(GlobalParam globalParam)
		{
			m_globalParam  = globalParam;
			m_request = new GARNEMEX_Search_Request();
			// This 640-byte buffer does not survive a search, because BuildOnceSearch sets pData
			// to null before each one.
			m_request.pData = new byte[640];
			m_IMMsgFilter = new GARNEMEX_Search_IMMsgFilter();
		}
		/// <summary>
		/// 按会议Id查询会议消息
		/// </summary>
		/// <param name="confId"></param>
		/// <returns></returns>
		public bool SearchHistoryMsg_ConfId(string confId)
		{
			if (m_globalParam == null || m_globalParam.garnemexSession.DefaultSession == null)
			{
				return false;
			}
			// Empty IDs are rejected before any shared field changes; confId itself must be
			// non-null because Length is read directly.
			if (confId.Length == 0)
			{
				return false;
			}

			// Rebuilds the shared request and filter, then sends them.
			BuildOnceSearch(SearchFilterId.ConfId, confId);

			return SearchInterface(m_request, m_IMMsgFilter);
		}
		/// <summary>
		/// 按用户名称查询历史消息
		/// </summary>
		/// <param name="userName"></param>
		/// <returns></returns>
		public bool SearchHistoryMessage_UserName(string userName)
		{
			if (m_globalParam == null || m_globalParam.garnemexSession.DefaultSession == null)
			{
				return false;
			}
			if (userName.Length == 0)
			{
				return false;
			}
			// The user name is matched against the receiver user ID field, not the sender fields.
			BuildOnceSearch(SearchFilterId.UserName, userName);

			return SearchInterface(m_request, m_IMMsgFilter);
		}

		/// <summary>
		/// 查询第一次的查询个数
		/// </summary>
		public int SearchCount
		{
			get
			{
				return m_iSearchCount;
			}
		}

		/// <summary>
		/// 清除数据
		/// </summary>
		public void ClearData()
		{
			//查询次数重置
			m_iSearchCount = 0;
			//清空查询数据
			ClearSearchRequest();
			ClearSearchMsgFilter();
		}

		/// <summary>
		/// 清空查询数据请求的内容
		/// </summary>
		private void ClearSearchRequest()
		{
			m_request.stSearchInfo.iType		= 0;
			m_request.stSearchInfo.iPostition	= 0;
			m_request.stSearchInfo.iCount		= 0;
			m_request.stSearchInfo.iTotalCount	= 0;
			// With pData set to null, SearchInterface allocates a fresh buffer that is exactly the
			// size of the marshaled filter struct.
			m_request.pData						= null;
		}
		/// <summary>
		/// 清空查询数据请求的内容
		/// </summary>
		private void ClearSearchMsgFilter()
		{
			// Every filter field is reset, so a conference ID or user name from a previous search
			// never carries into the next one.
			m_IMMsgFilter.szSendDevID		= String.Empty;
			m_IMMsgFilter.szSendUserID	= String.Empty;
			m_IMMsgFilter.szConfID			= String.Empty;
			m_IMMsgFilter.szRecvDevID		= String.Empty;
			m_IMMsgFilter.szRecvUserID		= String.Empty;
			m_IMMsgFilter.iStartTime		= 0;
			m_IMMsgFilter.iEndTime		= 0;
			m_IMMsgFilter.iHasBeenRecv	= 0;
			m_IMMsgFilter.iMsgType		= 0;
			m_IMMsgFilter.stMsgContent	= String.Empty;
		}
		/// <summary>
		/// 构建一次查询的请求信息
		/// </summary>
		/// <param name="filterId"></param>
		/// <param name="id"></param>
		private void BuildOnceSearch(SearchFilterId filterId, string id)
		{
			//清空查询数据
			ClearSearchRequest();
			ClearSearchMsgFilter();

			// Type code 9, position 0 and count 512 are the same for every search built here; only
			// the filter field below varies.
			m_request.stSearchInfo.iType		= 9;
			m_request.stSearchInfo.iPostition	= 0;
			m_request.stSearchInfo.iCount		= (int)SEARCH_MESSAGE_COUNT;


			
			//构建查询数据
			switch(filterId)
			{
				case SearchFilterId.ConfId:
					m_IMMsgFilter.szConfID			= id;
					break;

				case SearchFilterId.UserName:
					m_IMMsgFilter.szRecvUserID 	= id;
					break;
				
				default:
					break;
			};
			//查询最近两天的消息
			DateTime nowTime = DateTime.Now;
			nowTime=nowTime.AddDays(- 2);
			// The start time is the current time minus two days, as UTC Unix seconds; the end time
			// stays 0 from the clear.
			m_IMMsgFilter.iStartTime		= getSec(nowTime, false);
			m_IMMsgFilter.iMsgType			= 0;
		}
		/// <summary>
		/// 请求界面
		/// </summary>
		/// <param name="request"></param>
		/// <param name="msgFilter"></param>
		/// <returns></returns>
		public bool SearchInterface(GARNEMEX_Search_Request request, GARNEMEX_Search_IMMsgFilter msgFilter)
		{
			IntPtr pSearchMsgFilter	= IntPtr.Zero;
			IntPtr pSearchRequest = IntPtr.Zero;
			
			int offset	= Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter));
			if (request.pData == null)
			{
				request.pData = new byte[offset];
			}
			
			//将BVCU_Search_IMMsgFilter结构 放置到 GARNEMEX_Search_Request 的pData成员中
			pSearchMsgFilter = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter)));
			Marshal.StructureToPtr(msgFilter, pSearchMsgFilter, false);
			if (pSearchMsgFilter == IntPtr.Zero)	return false;
			Marshal.Copy(pSearchMsgFilter, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter)));

			//将BVCU_Search_Request 结构托管
			pSearchRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
			// The request, including its pData, is marshaled to a second unmanaged block, and that
			// pointer is what the SDK receives; both blocks are freed right after the call
			// returns.
			Marshal.StructureToPtr(request, pSearchRequest, false);
			if (pSearchRequest == IntPtr.Zero) return false;
		
			//查询历史会议消息
			int ret = BVSDKAdapter.ManagedLayer_ConfSearchHistoryMsg(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pSearchRequest, IntPtr.Zero);
			//释放资源
			Marshal.FreeHGlobal(pSearchMsgFilter);
			Marshal.FreeHGlobal(pSearchRequest);


			//成功调用
			if (BVSDKAdapter.SUCCEEDED(ret))
			{
				m_iSearchCount++;
				return true;
			}
			//失败调用，返回失败信息，释放资源
			return false;
		}
		/// <summary>
		/// 请求界面数据放置到 mUserDataDeposit
		/// </summary>
		/// <param name="request"></param>
		/// <param name="msgFilter"></param>
		/// <returns></returns>
		public bool SearchInterfaceToMsgManager(GARNEMEX_Search_Request request, GARNEMEX_Search_IMMsgFilter msgFilter, object userData = null)
		{
			IntPtr pSearchMsgFilter = IntPtr.Zero;
			IntPtr pSearchRequest = IntPtr.Zero;
			int offset = Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter));
			if (request.pData == null) {
				request.pData = new byte[offset];
			}

			//将BVCU_Search_IMMsgFilter结构 放置到 GARNEMEX_Search_Request 的pData成员中
			pSearchMsgFilter = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter)));
			Marshal.StructureToPtr(msgFilter, pSearchMsgFilter, false);
			if (pSearchMsgFilter == IntPtr.Zero) return false;
			//获取内存大小
			Marshal.Copy(pSearchMsgFilter, request.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_IMMsgFilter)));

			//将BVCU_Search_Request 结构托管
			pSearchRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
			Marshal.StructureToPtr(request, pSearchRequest, false);
			if (pSearchRequest == IntPtr.Zero) return false;

			//放置到 mUserDataDeposit
			SearchCommon.SearchUserData memUserData;
			memUserData = new SearchCommon.SearchUserData();
			memUserData.stSearchInfo = request.stSearchInfo;
			memUserData.oData = msgFilter;
			memUserData.userData = userData;
			// Stores the search info, the filter and the caller's object, then casts the deposit's
			// return value to IntPtr so it can be passed as the SDK user-data argument.
			IntPtr pData = (IntPtr)mUserDataDeposit.DepositAData(memUserData);

			//查询历史会议消息
			if (m_globalParam.garnemexSession.DefaultSession == null)
			{
				Marshal.FreeHGlobal(pSearchMsgFilter);
				Marshal.FreeHGlobal(pSearchRequest);
				return false;
			}
			
			int ret = BVSDKAdapter.ManagedLayer_ConfSearchHistoryMsg(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pSearchRequest, pData);
			//释放资源
			Marshal.FreeHGlobal(pSearchMsgFilter);
			Marshal.FreeHGlobal(pSearchRequest);


			if (BVSDKAdapter.SUCCEEDED(ret)) {
				//成功调用
				return true;
			}
			//失败调用，返回失败信息，释放资源
			return false;
		}

		/// <summary>
		/// 根据函数放进去的唯一性序号，获得用户自定义数据
		/// </summary>
		/// <param name="iIndexUserData">放入时返回的唯一性序号</param>
		/// <returns>放入容器的数据</returns>
		public object GetUserDataByIndex(int iIndexUserData, bool bIsDelete = true)
		{
			// Delegates the lookup to the deposit; bIsDelete is forwarded unchanged and defaults
			// to true.
			return mUserDataDeposit.GetUserDataByIndex(iIndexUserData, bIsDelete);
		}

		/// <summary>
		/// 本地时间转 unix time stamp(秒)
		/// </summary>
		/// <param name="time">要转换的时间，必须是 DateTime 类型，如果要转换当前时间就直接使用DateTime.Now</param>
		/// <param name="isUTCTime">是否要转换成UTC时间</param>
		/// <returns></returns>
		public Int64 getSec(DateTime time, bool isUTCTime=false)
		{
			// The subtraction below ignores DateTime.Kind, so the input must already be in UTC
			// when it reaches it. Example: 1970-01-01 01:00 with isUTCTime true gives 3600;
			// fractional seconds are truncated by the cast.
			DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

			if (!isUTCTime) {
				TimeZone localZone = TimeZone.CurrentTimeZone;
				// A local input is converted to UTC with the current time zone before the epoch is
				// subtracted.
				time=localZone.ToUniversalTime(time);
			}

			return (Int64)(time - startTime).TotalSeconds;
		}

		/// <summary>
		/// Only resets the counter and clears the shared request and filter.
		/// </summary>
		public void Dispose()
		{
			//清空数据
			ClearData();
		}
	};
}
