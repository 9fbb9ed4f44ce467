using System;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.BVSearchLogAdapt;
using spPlugInterrelate_Cmd;
using GARNEMEX;

namespace SelraRix
{
    /// <summary>
    /// 向平台服务器发起录像检索相关
    /// </summary>
    public class SearchFile
    {
        /// <summary>
        /// Shared by every search: it maps an int index to the search's user data, so that data can
        /// travel through the native layer as a pointer-sized value.
        /// </summary>
        private static UserDataDeposit mUserDataDeposit = new UserDataDeposit();    //用户数据索引

        /// <summary>
        /// 向NRU检索录像
        /// </summary>
        /// <param name="handle">插件句柄</param>
        /// <param name="hSession">GARNEMEX SDK session 句柄</param>
        /// <param name="searchInfo">检索信息</param>
        /// <param name="fileFilter">检索过滤条件，录像才有的条件</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果</returns>
        public static int SearchOnNru(IntPtr handle, IntPtr hSession, GARNEMEX_SearchInfo searchInfo, GARNEMEX_Search_FileFilter fileFilter, object userData = null)
        {
            int iRet = 0;

            // An NRU search is a device search whose target ID is NORMAL_NRU_ID.
            iRet = SearchOnPu(handle, hSession, NORMAL_NRU_ID, searchInfo, fileFilter, userData);

            return iRet;
        }

        /// <summary>
        /// NRU ID 字符串表示
        /// </summary>
        public const string NORMAL_NRU_ID = "NRU_";



        /// <summary>
        /// 前端设备录像检索
        /// </summary>
        /// <param name="handle">插件句柄</param>
        /// <param name="hSession">BVCUSDK session 句柄</param>
        /// <param name="targetId">

        /// 连接的平台指定 ID，当指定该 ID 时，通过该 ID 的 PU 做录像检索，通常 iPuId 为前端 设备 ID;当 iPuId 指定为空或长度为 0 时，表示通过所有设备做录像检索</param>
        /// <param name="searchInfo">检索信息</param>
        /// <param name="fileFilter">检索过滤条件，录像才有的条件</param>
        /// <param name="userData">用户数据</param>
        /// <returns></returns>
        public static int SearchOnPu(IntPtr handle, IntPtr hSession, string targetId, GARNEMEX_SearchInfo searchInfo, GARNEMEX_Search_FileFilter fileFilter, object userData = null)
        {
            int iStructSize = Marshal.SizeOf(typeof(GARNEMEX_Search_FileFilter));

            GARNEMEX_Search_Request searchReq = new GARNEMEX_Search_Request();
            searchReq.stSearchInfo = searchInfo;

            //数据文件类型
            IntPtr pSearchFileFilter = IntPtr.Zero;

            //数据文件请求检索类型
            IntPtr pSearchReq = IntPtr.Zero;

            int iSearchFilterSize = Marshal.SizeOf( typeof(GARNEMEX_Search_FileFilter) );
            pSearchFileFilter = Marshal.AllocHGlobal(iSearchFilterSize);
            if (pSearchFileFilter == IntPtr.Zero)
            {
                // Nothing else has been allocated yet, so returning here leaks nothing.
                return -65536; 
            }

            //设置数据域指针
            searchReq.pData = GARNEMEX_Search_Request.CreateDataArray();

            //将数据存入非托管内存
            Marshal.StructureToPtr(fileFilter, pSearchFileFilter, false);

            //将数据拷贝到数据域
            Marshal.Copy(pSearchFileFilter, searchReq.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_FileFilter)));

            // searchReq.pData now holds its own copy of the filter bytes, taken from the unmanaged
            // buffer above.
            pSearchReq = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));

            if (pSearchReq == IntPtr.Zero)
            {
                //释放pSearchFileFilter指向的内存
                Marshal.FreeHGlobal(pSearchFileFilter);

                // The filter buffer is freed first so that this error path does not leak it.
                return -65536;
            }

            Marshal.StructureToPtr(searchReq, pSearchReq, false);

            //开辟非托管内存拷贝设备号
            IntPtr pPuId = Marshal.StringToHGlobalAnsi(targetId);

           
            // The search info and filter are stored with the caller's object so that the result
            // handler can recover all three from the index alone.
            SearchCommon.SearchUserData searchUserData = new SearchCommon.SearchUserData();
            searchUserData.stSearchInfo = searchInfo;
            searchUserData.oData = fileFilter;
            searchUserData.userData = userData;

            //保存用户数据，该索引对外部透明
            int iIndexUserData = mUserDataDeposit.DepositAData(searchUserData);

            // The deposit index is passed as the native user-data value; it is not an address. It
            // is turned back into data with GetUserDataByIndex.
            int iRet = BVSDKAdapter.ManagedLayer_Search_File(handle, hSession, pPuId, pSearchReq, (IntPtr)( iIndexUserData ));


            // All three buffers are freed as soon as the call returns, so the native layer must
            // not read them after it returns.
            Marshal.FreeHGlobal(pSearchFileFilter);
            Marshal.FreeHGlobal(pSearchReq);
            Marshal.FreeHGlobal(pPuId);


            return iRet;
        }

        /// <summary>
        /// 根据用户数据索引得到用户相关数据
        /// </summary>
        /// <param name="iIndexUserData">用户数据索引</param>
        /// <param name="bIsDelete">是否删除，是：从内容映射结构中删除 iIndexUserData所对应的数据</param>
        /// <returns>注册时的用户数据</returns>
        public static object GetUserDataByIndex(int iIndexUserData, bool bIsDelete = true)
        {
            // By default the entry is removed, so each index is normally read only once.
            return mUserDataDeposit.GetUserDataByIndex(iIndexUserData, bIsDelete);
        }

        /// <summary>
        /// 根据非托管内存的BVCU_Search_FileFilter结构体，返回相应的托管内存结构体
        /// </summary>
        /// <param name="pFileFilter">非托管内存中的BVCU_Search_FileFilter结构体指针</param>
        /// <returns>GARNEMEX_Search_FileFilter结构</returns>
        public static GARNEMEX_Search_FileFilter GetFileFilterByIntPtr(IntPtr pFileFilter)
        {
            // pFileFilter must point to a complete GARNEMEX_Search_FileFilter; the result is a managed
            // copy of it.
            GARNEMEX_Search_FileFilter fileFilter = (GARNEMEX_Search_FileFilter)Marshal.PtrToStructure(pFileFilter, typeof(GARNEMEX_Search_FileFilter));

            return fileFilter;
        }

        /// <summary>
        /// 释放pUserData指向的内存空间
        /// </summary>
        /// <param name="pUserData">用户数据指针</param>
        public static void FreePUserData(IntPtr pUserData)
        {
            // A zero pointer is ignored, so passing IntPtr.Zero is harmless.
            if (pUserData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pUserData);
            }
        }
        
        /// <summary>
        /// DateTime转换为CUS协议时间类型,即将本地时间转换为unix时间戳
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns></returns>
        public static long getSec(DateTime time)
        {
            // Both sides of the subtraction are treated as UTC. Fractional seconds are truncated,
            // and times before 1970 give negative values.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeZone zone = TimeZone.CurrentTimeZone;

            //将本地时间转换为UTC时间
            time = zone.ToUniversalTime(time);

            // For example, at UTC+8 the local time 1970-01-01 08:00:10 gives 10.
            return (long)((time - startTime).TotalSeconds);
        }

        /// <summary>
        /// 将DateTime 转换为CUS协议时间类型,unix时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long getSecByUTCTime(DateTime time)
        {
            //start_time不带UTCTime,默认使用开发机的时区
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            // No time zone conversion is done, so time must already be UTC. For example,
            // 1970-01-01 00:01:00 gives 60.
            return (long)((time - startTime).TotalSeconds);
        }
    }



}
