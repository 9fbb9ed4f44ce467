/*
 * Searches for and downloads record files on a storage server (NRU) over one FTP session per
 * operation, and also offers a second download path through the shared FileTransferNew object.
 * Each search or download gets its own CFtpInterface and RecordPlayHelper, and the helper is
 * stored in dicRecordPlayHelper under the session handle that login returns. Every FTP callback
 * finds its operation through that key, so an operation that is no longer in the dictionary is
 * ignored. Control runs from the login callback to the search or download start, then through
 * search-batch, progress and close callbacks, to a notice on recordPlayLeftPanel, and finally to
 * onNeedToRemoveHelper. Finished session handles are queued and logged out in batches by a Windows
 * Forms timer, and local save paths are built from fields parsed out of the remote file name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.Event;
using System;

namespace EvneTra
{
    /// <summary>
    /// 存储系统回放
    /// </summary>
    public class RecordPlayNru
    {
        /// <summary>
        /// 主程序配置信息类
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Callback delegates created once in init_Ftp and passed to every LoginFtp, SearchFileFtp
        /// and DownloadFileFtp call, so all sessions share the same instances.
        /// </summary>
        private SelraRix.CFtpInterface.FTP_OnLoginEvent m_ftpOnLoginEvent;
        private SelraRix.CFtpInterface.FTP_OnTransferProgress m_ftpOnTransferProgress;
        private SelraRix.CFtpInterface.FTP_OnTransferClose m_ftpOnTransferClose;
        private SelraRix.CFtpInterface.FTP_OnSearchFileEvent m_ftpOnSearchFileEvent;

        /// <summary>
        /// FIFO queue of FTP session handles whose operations have finished. onNeedToRemoveHelper
        /// appends to it and logoutFtpSessionTimer_Tick drains it.
        /// </summary>
        ArrayList m_FtpHandleListNeedToLogout;
        Timer logoutFtpSessionTimer;
        /// <summary>
        /// Tick interval of the logout timer, in milliseconds as Windows Forms timers use.
        /// </summary>
        int logoutTimerInterval = 100;
        /// <summary>
        /// Number of queued handles at which onNeedToRemoveHelper starts the logout timer. Smaller
        /// queues wait until more operations finish.
        /// </summary>
        int MAX_FTPHANDLE_COUNT = 5; 
        /// <summary>
        /// Both delegates are created on the first call to DownloadFileThroughNewFtp and reused on
        /// later calls.
        /// </summary>
        private SelraRix.FileTransferNew.DeleOpenTransferEvent deleOnTransferOpenEvent = null;
        private SelraRix.FileTransferNew.DeleTickTransProgress deleTickTransProgress = null;

        #region 统一回放下载辅助类

        /// <summary>
        /// 统一回放下载辅助类
        /// </summary>
        class RecordPlayHelper
        {
            /// <summary>
            /// 上次进度,用于判断进度每次改变5%进行通知
            /// </summary>
            public int m_iLastPercentage;

            /// <summary>
            /// 任务句柄
            /// </summary>
            public IntPtr hFtpHandle;

            /// <summary>
            /// 文件传输句柄
            /// </summary>
            public IntPtr hTransHandle;

            /// <summary>
            /// 该任务进行的操作
            /// </summary>
            public RecordPlayNru.DoWhat e_doWhat;

            /// <summary>
            /// 查询文件的参数
            /// </summary>
            public SelraRix.CFtpInterface.SearchFileParam m_searchFileParam;

            /// <summary>
            /// 下载文件的参数
            /// </summary>
            public SelraRix.CFtpInterface.FtpTransferFileParam m_ftpTransferFileParam;

            /// <summary>
            /// FTP操作的类
            /// </summary>
            public SelraRix.CFtpInterface m_ftpInterface;

            /// <summary>
            /// 查询得到的录像文件
            /// </summary>
            public ArrayList records = new System.Collections.ArrayList();

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="ftpInterface"></param>
            public RecordPlayHelper(SelraRix.CFtpInterface ftpInterface)
            {
                // Starting at -1 sets when the first progress notice fires. At 0% the difference
                // is only 1, so nothing is sent. At 4% the difference is 4 - (-1) = 5, so the
                // panel is notified and the stored value becomes 4.
                this.m_iLastPercentage = -1;
                this.m_ftpInterface = ftpInterface;
            }

            /// <summary>
            /// 继续获取下一些文件
            /// </summary>
            /// <param name="infos"></param>
            public void onContinueGetGpsRecord(SelraRix.GARNEMEX_FTP_RecordFileInfo[] infos)
            {

                // Each search callback with result 3 delivers one batch, and the batches are
                // appended here in arrival order until the final callback hands over the whole
                // list.
                foreach (SelraRix.GARNEMEX_FTP_RecordFileInfo info in infos)
                {
                    records.Add(info);
                }
            }
        }

        #endregion

        /// <summary>
        /// The operation of a helper. It selects what onLoginFtpOk starts once login succeeds, and
        /// which failure notice onLoginFtpFaild and onFtpLogout send.
        /// </summary>
        enum DoWhat
        {
            SEARCH,
            DOWNLOAD,

            /// <summary>
            /// 上传
            /// </summary>
            UPLOAD
        }

        /// <summary>
        /// 统一回放操作的字典,这样就支持了并发回放操作--不知道FTP效率如何?
        /// </summary>
        Dictionary<IntPtr, RecordPlayHelper> dicRecordPlayHelper;

        /// <summary>
        /// Timeout passed to every LoginFtp call. Being static, it is shared by all instances.
        /// </summary>
        private static int m_iTimeOut = 5000;

        /// <summary>
        /// Return codes of SearchNRU and downloadNruFtpFile. OK only means the login request was
        /// issued; the real outcome arrives later through the panel callbacks.
        /// </summary>
        public enum RecordPlayResult
        {
            /// <summary>
            /// 成功
            /// </summary>
            OK = 0,

            /// <summary>
            /// 没有接口
            /// </summary>
            NO_INTERFACE,

            /// <summary>
            /// 失败
            /// </summary>
            FAILD
        }

        /// <summary>
        /// 统一回放对象的构造函数
        /// </summary>
        /// <param name="globalParam">全局参数</param>
        public RecordPlayNru(MonitorGlobalParam globalParam)
        {
            // The global parameters must be set first, because getFtpInterface and all notices go
            // through them.
            this.m_globalParam = globalParam;

            // init_Ftp creates the helper dictionary and the callback delegates, and initFtpLogout
            // creates the logout queue and timer. Both must run before any search or download,
            // since the callbacks and onNeedToRemoveHelper use these objects.
            this.init_Ftp();
            initFtpLogout();
        }

        #region 统一回放FTP文件操作

        /// <summary>
        /// 获取一个FTP操作的接口
        /// </summary>
        /// <returns>获取到的FTP操作接口</returns>
        private CFtpInterface getFtpInterface()
        {
            // A new interface is created for every operation, and onNeedToRemoveHelper releases it
            // once the operation ends.
            return new CFtpInterface(this.m_globalParam);
        }

        /// <summary>
        /// 释放FTP操作的接口
        /// </summary>
        /// <param name="ftpInterface">FTP操作的接口</param>
        private void releaseFtpInterface(CFtpInterface ftpInterface)
        {
            ftpInterface.Finish();
        }

        #region 初始化

        /// <summary>
        /// 初始化FTP
        /// </summary>
        private void init_Ftp()
        {
            // Maps each FTP session handle to its operation, which lets several searches and
            // downloads run at the same time.
            this.dicRecordPlayHelper = new Dictionary<IntPtr, RecordPlayHelper>();

            this.m_ftpOnLoginEvent = new CFtpInterface.FTP_OnLoginEvent(this.ftpOnLoginEvent);
            this.m_ftpOnTransferProgress = new CFtpInterface.FTP_OnTransferProgress(this.ftpOnTransferProgress);
            this.m_ftpOnTransferClose = new CFtpInterface.FTP_OnTransferClose(this.ftpOnTransferClose);
            this.m_ftpOnSearchFileEvent = new CFtpInterface.FTP_OnSearchFileEvent(this.ftpOnSearchFileEvent);
        }

        /// <summary>
        /// 统一回放FTP操作
        /// </summary>
        /// <param name="session">ftp操作的session</param>
        /// <param name="infos">文件信息</param>
        /// <param name="result">结果</param>
        /// <param name="pUserData">自定义数据</param>
        private void ftpOnSearchFileEvent(IntPtr session, SelraRix.GARNEMEX_FTP_RecordFileInfo[] infos, int result, IntPtr pUserData)
        {
            // 先检测字典中是否含有改ftp操作session,没有的话直接返回--先检测该回放操作是否还起作用
            if (!dicRecordPlayHelper.ContainsKey(session)) return;

            // A helper is looked up only after the ContainsKey check, so an operation already
            // removed by onNeedToRemoveHelper gets no further notices.
            RecordPlayHelper helper = dicRecordPlayHelper[session];
            if (helper == null
                || (result != 0 && result != 3))
            {
                // A search result other than 0 or 3 ends the search as failed. onSearchFaild
                // notifies the panel and removes the helper.
                onSearchFaild(session);
                return;
            }

            if (result == 3)
            {
                // Result 3 means more files follow. The batch is kept and the helper stays
                // registered for the next callback.
                helper.onContinueGetGpsRecord(infos);
                return;
            }

            if (result == 0)
            {
                // Result 0 ends the search. The panel receives the list gathered from earlier
                // result-3 calls (the infos passed with this call are not appended), and the
                // session is then queued for logout.
                onGetSearchResult(session, helper.records, pUserData);
                onNeedToRemoveHelper(helper);
                return;
            }
        }

        /// <summary>
        /// 文件传输关闭后回调的函数--下载
        /// </summary>
        /// <param name="hTransfer">传输句柄</param>
        /// <param name="iResult">结果</param>
        /// <param name="pUserData">自定义数据</param>
        private void ftpOnTransferClose(IntPtr hTransfer, int iResult, IntPtr pUserData)
        {
            // The close callback only carries the transfer handle, so the session is recovered by
            // scanning the helpers for the hTransHandle stored when the download started.
            // IntPtr.Zero means no helper matched.
            IntPtr hFtpSession = getFtpHandleByTransHandle(hTransfer);
            if (iResult != 0)
            {
                if (hFtpSession != IntPtr.Zero)
                {
                    // A failure with no matching session is dropped, because there is no helper to
                    // notify.
                    onDownloadFaild(hFtpSession);
                }
            }
            else
            {
                // On success the session may be IntPtr.Zero; onDownLoalOk then finds no helper and
                // returns without a notice.
                onDownLoalOk(hFtpSession, pUserData);
            }
        }

        /// <summary>
        /// 下载完成--成功
        /// </summary>
        /// <param name="hFtpSession">ftp操作的session</param>
        /// <param name="pUserData">自定义数据</param>
        private void onDownLoalOk(IntPtr hFtpSession, IntPtr pUserData)
        {
            // 先检测字典中是否含有改ftp操作session,没有的话直接返回--先检测该回放操作是否还起作用
            if (!dicRecordPlayHelper.ContainsKey(hFtpSession)) return;

            RecordPlayHelper helper = dicRecordPlayHelper[hFtpSession];
            if (helper == null) return;

            // A finished download is reported with a progress of 1f, together with the local and
            // remote names kept from downloadNruFtpFile.
            this.m_globalParam.recordPlayLeftPanel.onFtpDownloadOK(helper.m_ftpTransferFileParam.localFileName, helper.m_ftpTransferFileParam.remoteFileName, 1f, pUserData);

            onNeedToRemoveHelper(helper);
        }

        /// <summary>
        /// 文件传输进度的回调
        /// </summary>
        /// <param name="hTransfer">传输句柄</param>
        /// <param name="receivedKb">已传输大小</param>
        /// <param name="totalKb">总大小</param>
        /// <param name="pUserData">自定义数据</param>
        private void ftpOnTransferProgress(IntPtr hTransfer, uint receivedKb, uint totalKb, IntPtr pUserData)
        {
            // Same lookup as in ftpOnTransferClose: the transfer handle is mapped back to its FTP
            // session, and stray handles fall out at the ContainsKey check.
            IntPtr hFtpSession = getFtpHandleByTransHandle(hTransfer);

            // 先检测字典中是否含有改ftp操作session,没有的话直接返回--先检测该回放操作是否还起作用
            if (!dicRecordPlayHelper.ContainsKey(hFtpSession)) return;

            RecordPlayHelper helper = dicRecordPlayHelper[hFtpSession];
            if (helper == null) return;

            // Computed in double and then truncated. For example, 512 of 2048 KB gives 25.
            int percen = (int)(receivedKb * 100d / totalKb);

            // 改变超过5%或者上次的百分比大于此次的百分比则认为进度可以更新了
            if (percen - helper.m_iLastPercentage >= 5 || helper.m_iLastPercentage > percen)
            {
                helper.m_iLastPercentage = percen;
                this.m_globalParam.recordPlayLeftPanel.onFtpDownloadProgress(helper.m_ftpTransferFileParam.localFileName, helper.m_ftpTransferFileParam.remoteFileName, percen, pUserData);
            }
        }

        /// <summary>
        /// 登录/登出回调
        /// </summary>
        /// <param name="hSession">FTP操作的句柄--登录/登出</param>
        /// <param name="eventCode">返回的事件码:登录有3中,登出有1种</param>
        /// <param name="iResult">返回的成功/失败</param>
        private void ftpOnLoginEvent(IntPtr hSession, int eventCode, int iResult)
        {
            // Event code 1 carries the login result and 2 a logout. Other codes are ignored.
            switch (eventCode)
            {
                case 1:
                    if (iResult == 0)
                    {
                        onLoginFtpOk(hSession);
                        return;
                    }
                    onLoginFtpFaild(hSession, iResult);
                    return;
                case 2:
                    onFtpLogout(hSession, iResult);
                    return;
            }
        }

        #region 登录FTP相关事件

        /// <summary>
        /// 登录FTP成功,根据操作进行相关的处理
        /// </summary>
        /// <param name="hFtpHandle">FTP操作的句柄</param>
        private void onLoginFtpOk(IntPtr hFtpHandle)
        {
            // The helper must already be in the dictionary, so this step only acts once the caller
            // of openFTP has added it under the returned handle.
            if (!dicRecordPlayHelper.ContainsKey(hFtpHandle)) return;
            RecordPlayHelper helper = dicRecordPlayHelper[hFtpHandle];
            if (helper == null) return;
            bool result = false;

            switch (helper.e_doWhat)
            {
                case DoWhat.SEARCH:
                    result = helper.m_ftpInterface.SearchFileFtp(hFtpHandle, helper.m_searchFileParam, this.m_ftpOnSearchFileEvent);
                    if (!result)
                    {
                        onSearchFaild(hFtpHandle);
                    }
                    return;
                case DoWhat.DOWNLOAD:
                    // The download needs the session handle inside its parameters, and that handle
                    // only exists once login has completed.
                    helper.m_ftpTransferFileParam.ftpSession = hFtpHandle;
                    // DownloadFileFtp writes the transfer handle into the helper, and the progress
                    // and close callbacks later use it to find this session.
                    result = helper.m_ftpInterface.DownloadFileFtp(helper.m_ftpTransferFileParam, ref helper.hTransHandle, this.m_ftpOnTransferProgress, this.m_ftpOnTransferClose);
                    if (!result)
                    {
                        onDownloadFaild(hFtpHandle);
                    }
                    return;
            }
        }

        /// <summary>
        /// 登录FTP失败,根据操作进行相关的处理
        /// </summary>
        /// <param name="hFtpHandle">FTP操作的句柄</param>
        /// <param name="iResult">结果--错误码</param>
        private void onLoginFtpFaild(IntPtr hFtpHandle, int iResult)
        {
            // A failed login ends the operation with the same notice as a failed search or
            // download, and that path also removes the helper.
            if (!dicRecordPlayHelper.ContainsKey(hFtpHandle)) return;
            RecordPlayHelper helper = dicRecordPlayHelper[hFtpHandle];
            if (helper == null) return;

            switch (helper.e_doWhat)
            {
                case DoWhat.SEARCH:
                    onSearchFaild(hFtpHandle);
                    return;
                case DoWhat.DOWNLOAD:
                    onDownloadFaild(hFtpHandle);
                    return;
            }
        }

        /// <summary>
        /// Ftp操作完成后登出FTP了
        /// </summary>
        /// <param name="hFtpHandle">FTP操作的句柄</param>
        /// <param name="iResult">结果--错误码</param>
        private void onFtpLogout(IntPtr hFtpHandle, int iResult)
        {
            // onNeedToRemoveHelper takes finished operations out of the dictionary before their
            // session is logged out, so a logout event that reaches this point belongs to an
            // operation still running and is reported as its failure.
            if (!dicRecordPlayHelper.ContainsKey(hFtpHandle)) return;
            RecordPlayHelper helper = dicRecordPlayHelper[hFtpHandle];
            if (helper == null) return;

            switch (helper.e_doWhat)
            {
                case DoWhat.SEARCH:
                    onSearchFaild(hFtpHandle);
                    return;
                case DoWhat.DOWNLOAD:
                    onDownloadFaild(hFtpHandle);
                    return;
            }
        }

        /// <summary>
        /// 通知需要移除字典中的元素
        /// </summary>
        /// <param name="helper">操作辅助对象</param>
        private void onNeedToRemoveHelper(RecordPlayHelper helper)
        {
            ///原来移除字典放到接口了,会造成死锁,为了不影响接口的调用统一在这里通过定时器调用
            if (helper != null)
            {
                // The dictionary is keyed by session, so the key for this helper is found by a
                // linear scan of the entries.
                if (dicRecordPlayHelper.ContainsValue(helper))
                {
                    IntPtr hFtpHandle = IntPtr.Zero;
                    foreach (KeyValuePair<IntPtr, RecordPlayHelper> helperfind in dicRecordPlayHelper)
                    {
                        if (helperfind.Value == helper)
                        {
                            hFtpHandle = helperfind.Key;
                            break;
                        }
                    }
                    if (hFtpHandle != IntPtr.Zero)
                    {
                        // The entry is removed here rather than in the logout call. The session is
                        // only queued, and the timer logs it out later.
                        this.dicRecordPlayHelper.Remove(hFtpHandle);

                        m_FtpHandleListNeedToLogout.Add(hFtpHandle);

                        // The timer only starts once five or more handles are waiting. With fewer,
                        // the handles stay queued until enough operations finish.
                        if (m_FtpHandleListNeedToLogout.Count >= MAX_FTPHANDLE_COUNT)
                        {
                            logoutFtpSessionTimer.Start();
                        }
                    }

                }
                
                // The FTP interface is released even when the helper was not found in the
                // dictionary.
                releaseFtpInterface(helper.m_ftpInterface);
            }
        }

        #endregion

        /// <summary>
        /// 调用FTP的登录函数
        /// </summary>
        /// <param name="nruid">登录的NRU的id</param>
        /// <param name="ftpHandle">FTP操作的句柄</param>
        /// <param name="helper">回放辅助对象</param>
        /// <returns>调用是否成功</returns>
        private bool openFTP(string nruid, out IntPtr ftpHandle, RecordPlayHelper helper)
        {
            ftpHandle = IntPtr.Zero;
            // LoginFtp only starts the login; the result arrives in ftpOnLoginEvent under the
            // handle written here. On failure the handle is reset to IntPtr.Zero so that callers
            // never register a partial value.
            bool bRet = helper.m_ftpInterface.LoginFtp(nruid, ref ftpHandle, m_iTimeOut, this.m_ftpOnLoginEvent);
            if (!bRet) ftpHandle = IntPtr.Zero;
            return bRet;
        }

        #endregion

        #region 初始化

        void initFtpLogout()
        {
            m_FtpHandleListNeedToLogout = new ArrayList();

            // A System.Windows.Forms timer, so Tick runs on the thread that pumps the UI message
            // loop.
            logoutFtpSessionTimer = new Timer();
            logoutFtpSessionTimer.Tick += new EventHandler(logoutFtpSessionTimer_Tick);
            logoutFtpSessionTimer.Interval = logoutTimerInterval;
        }

        void logoutFtpSessionTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so each start produces one drain of the queue, and
            // onNeedToRemoveHelper starts it again when the queue fills.
            logoutFtpSessionTimer.Stop();

            while (m_FtpHandleListNeedToLogout.Count > 0)
            {
                // The queue is drained in FIFO order, and each session is logged out through the
                // SDK handle held in the global parameters.
                IntPtr hFtpSession = (IntPtr)m_FtpHandleListNeedToLogout[0];
                m_FtpHandleListNeedToLogout.RemoveAt(0);
                //目前NRU统一回放FTP存在线程安全问题，试用日期外的bug，暂时只在回调中释放。
                BVSDKAdapter.ManagedLayer_BVFtpLogout(m_globalParam.garnemexSdkHandle, hFtpSession);
            }
        }

        #endregion


        #region public 接口 search

        /// <summary>
        /// 通过SDK查询绑定到指定NRU中的NVR录像文件
        /// </summary>
        /// <param name="nruid">NRU设备ID</param>
        /// <param name="searchFileParam">查询录像文件参数</param>
        /// <returns>调用是否成功</returns>
        public RecordPlayResult SearchNRU(string nruid, SelraRix.CFtpInterface.SearchFileParam searchFileParam)
        {
            // 获取一个FTP接口
            CFtpInterface ftpInterface = getFtpInterface();
            // On a failed login the method returns before the helper is added, so no callback will
            // ever find this operation.
            if (ftpInterface == null) return RecordPlayResult.NO_INTERFACE;

            // 创建一个统一回放操作的辅助类
            RecordPlayHelper helper = new RecordPlayHelper(ftpInterface);

            // 设置查询参数
            helper.m_searchFileParam = searchFileParam;

            // 设置当前该任务的操作类型:查询
            helper.e_doWhat = RecordPlayNru.DoWhat.SEARCH;

            // 打开FTP
            if (!openFTP(nruid, out helper.hFtpHandle, helper))
            {
                // The helper is added only after openFTP returns a handle, because every later
                // callback looks the helper up by that handle.
                return RecordPlayResult.FAILD;
            }

            // 添加到字典中
            dicRecordPlayHelper.Add(helper.hFtpHandle, helper);

            return RecordPlayResult.OK;
        }

        /// <summary>
        /// 获取查询得到的录像
        /// </summary>
        /// <param name="hFtpHandle">FTP操作的句柄</param>
        /// <param name="records">查询到的录像文件</param>
        /// <param name="pUserData">回传的用户参数,为回放关联对象</param>
        private void onGetSearchResult(IntPtr hFtpHandle, ArrayList records, IntPtr pUserData)
        {
            // The hFtpHandle argument is not passed on. The panel receives the success flag, the
            // gathered records and the user data from the search callback.
            this.m_globalParam.recordPlayLeftPanel.onGetRecordFile(true, records, pUserData);
        }

        #region 查询失败的通知
        /// <summary>
        /// 查询录像文件失败,通知上层
        /// </summary>
        /// <param name="hFtpHandle">Ftp操作掉的句柄</param>
        private void onSearchFaild(IntPtr hFtpHandle)
        {
            // Shared failure path for all search errors. The notice carries the pUserData stored
            // in the search parameters, not the one from a callback, and the helper is then
            // removed.
            if (!dicRecordPlayHelper.ContainsKey(hFtpHandle)) return;

            RecordPlayHelper helper = dicRecordPlayHelper[hFtpHandle];
            if (helper == null) return;

            this.m_globalParam.recordPlayLeftPanel.onQueryFaild(hFtpHandle, helper.m_searchFileParam.pUserData);
            onNeedToRemoveHelper(helper);
        }

        #endregion

        #endregion

        #region public 接口 download

        /// <summary>
        /// 通过SDK从指定NRU中下载指定录像文件
        /// </summary>
        /// <param name="nruid">NRU设备ID</param>
        /// <param name="downloadFileParam">下载文件的参数</param>
        /// <returns>是否成功</returns>
        private RecordPlayResult download(string nruid, SelraRix.CFtpInterface.FtpTransferFileParam downloadFileParam)
        {
            // 获取一个FTP接口
            CFtpInterface ftpInterface = getFtpInterface();
            // Same flow as SearchNRU, except that the operation is DOWNLOAD, so a successful login
            // starts DownloadFileFtp with these parameters.
            if (ftpInterface == null) return RecordPlayResult.NO_INTERFACE;

            // 创建一个统一回放操作的辅助类
            RecordPlayHelper helper = new RecordPlayHelper(ftpInterface);

            // 设置查询参数
            helper.m_ftpTransferFileParam = downloadFileParam;

            // 设置当前该任务的操作类型:查询
            helper.e_doWhat = RecordPlayNru.DoWhat.DOWNLOAD;

            // 打开FTP
            if (!openFTP(nruid, out helper.hFtpHandle, helper))
            {
                return RecordPlayResult.FAILD;
            }

            // 添加到字典中
            dicRecordPlayHelper.Add(helper.hFtpHandle, helper);

            return RecordPlayResult.OK;
        }

        // Downloads one record file from the storage server (NRU) into its local save folder.
        public RecordPlayResult downloadNruFtpFile(SelraRix.GARNEMEX_FTP_RecordFileInfo fileinfo, IntPtr pUserData)
        {
            // The checks run in this order: an NRU must exist, it must be online, and a save
            // folder must be available. Each failure returns FAILD, and the first two also show a
            // warning.
            SelraRix.CFtpInterface.FtpTransferFileParam ftpParam = new SelraRix.CFtpInterface.FtpTransferFileParam();

            NruList.Nru nruInstance = m_globalParam.nruList.getNru();
            if (nruInstance == null)
            {
                string strNoNru = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strNoNru), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return RecordPlayResult.FAILD;
            }

            // 必须离线时立即返回失败
            if (nruInstance.onlineStatus == false)
            {
                string strNruOnline = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strNruOnline), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return RecordPlayResult.FAILD;
            }

            SelraRix.GARNEMEX_FTP_RecordFileInfo file = fileinfo;

            // 获取本地的保存路径
            string localPath = getLocalSaveDir(nruInstance.id, file.szFileName);
            // getLocalSaveDir returns an empty string when the name does not match the expected
            // pattern or the folder cannot be created, and it has already logged or shown the
            // reason.
            if (localPath == null || localPath.Length == 0) return RecordPlayResult.FAILD;

            // 拼接路径
            localPath = localPath + "\\" + BVSDKAdapter.ParsePathGetFileName(file.szFileName); // 文件名

            // 如果存在文件则删除
            if (System.IO.File.Exists(localPath))
            {
                // An existing local file with the same name is deleted before the download starts.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(localPath);
                fileInfo.Delete();
            }

            ftpParam.remoteFileName = file.szFileName;
            ftpParam.localFileName = localPath;
            ftpParam.pUserData = pUserData;

            // Only the NRU id and the filled parameters are passed on. The download itself starts
            // later, from onLoginFtpOk.
            return download(nruInstance.id, ftpParam);
        }

        /// <summary>
        /// 获取本地存储路径
        /// </summary>
        /// <param name="szFileName"></param>
        /// <returns></returns>
        public string GetLocalSaveDir(string szFileName)
        {
            // Builds the same path as downloadNruFtpFile, using the fixed id "NRU_" in place of a
            // real NRU id, and appends the file name. It returns an empty string when no folder is
            // available.
            var filePath = getLocalSaveDir("NRU_", szFileName);
            if (string.IsNullOrEmpty(filePath)) return string.Empty;
            return filePath+"\\" +  BVSDKAdapter.ParsePathGetFileName(szFileName);
        }

        /// <summary>
        /// 获取本地的保存路径
        /// </summary>
        /// <param name="nruid">下载文件的nruid</param>
        /// <param name="szFileName">下载文件的文件名</param>
        /// <returns>本地目录</returns>
        private string getLocalSaveDir(string nruid, string szFileName)
        {
            // 获取puid, 对应客户端相应的文件夹路径
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(szFileName);

            // The file name must hold PU_, a puid of three or more characters, a 2-digit channel,
            // an 8-digit field and a 6-digit field, each separated by an underscore and followed
            // by an extension. For example, "PU_0042_01_11112222_333444.mkv" gives puid "0042" and
            // day "11112222".
            string patternDefult = @"PU_(?<puid>[0-9,a-z,A-Z,_]{3,})_(?<chanel>[0-9]{2})_(?<date>[0-9]{8})_(?<time>[0-9]{6}).{0,}\.[a-z,A-Z]*";

            Match mDefault = Regex.Match(fileInfo.Name, patternDefult, RegexOptions.None);
            if (!mDefault.Success)
            {
                LogUtility.Logger.Error("文件名不匹配:" + fileInfo.Name);
                return string.Empty;
            }

            // Leading zeros are trimmed from the puid and the PU_ prefix is put back, so "0042"
            // becomes "PU_42". That form is used both for the lookup and in the folder name.
            string puid = "PU_" + mDefault.Result("${puid}").TrimStart('0');
            string day = mDefault.Result("${date}");

            string puName = puid;
            // If no device is found under that id, the folder uses the puid in place of the device
            // name, and only an error is logged.
            SelraRix.CuSession.Pu StPu = this.m_globalParam.garnemexSession.DefaultSession.GetPuByID(puid);
            if (StPu != null)
            {
                puName = StPu.Name;
            }
            else
            {
                LogUtility.Logger.Error("m_globalParam.garnemexSession.DefaultSession.GetPuByID fail " + puid);
            }

            string localPath = string.Empty;
            // The extension is tested first. The directory-name tests (Upload, Face, Snapshot)
            // only apply to other extensions, and anything left over goes to File. For example,
            // ".mkv" with nruid "NRU_" and puid "PU_42" gives DownloadFileSavePath +
            // "NRU_\<name>_PU_42\Video\11112222".
            string szKeyFileName = fileInfo.Extension; // 文件后缀
            string szNruid = nruid;
            if (szKeyFileName.Equals(".mkv", StringComparison.OrdinalIgnoreCase)
                || szKeyFileName.Equals(".dav", StringComparison.OrdinalIgnoreCase))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else if (szKeyFileName.Equals(".gps", StringComparison.OrdinalIgnoreCase))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else if (szKeyFileName.Equals(".jpg", StringComparison.OrdinalIgnoreCase)
                     || szKeyFileName.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else if (fileInfo.DirectoryName.Contains("Upload"))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Upload\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else if (fileInfo.DirectoryName.Contains("Face"))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Face\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else if (fileInfo.DirectoryName.Contains("Snapshot"))
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\Snapshot\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }
            else
            {
                localPath = String.Format("{0}{1}\\{2}_{3}\\File\\{4}", this.m_globalParam.config.DownloadFileSavePath, szNruid, puName, puid, day);
            }

            // 创建文件夹
            if (!System.IO.Directory.Exists(localPath))
            {
                // A failed creation shows a warning with the path and returns an empty string,
                // which callers treat as failure. Access errors get their own message, and other
                // errors are also logged.
                try
                {
                    System.IO.Directory.CreateDirectory(localPath);
                }
                catch (UnauthorizedAccessException)
                {
                    string warning = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_UN_AUTHORIZED_ACCESS", "没有权限创建文件夹");
                    this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(warning + localPath), CuToInterface.SHOW_MSG_TYPE.WARNING);
                    return string.Empty;
                }
                catch (System.Exception ex)
                {
                    string warning = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_CREATE_FOLDER_FAIL", "创建文件夹失败");
                    this.m_globalParam.cuToInterface.showMessageBox(new EventRecord(warning + localPath), CuToInterface.SHOW_MSG_TYPE.WARNING);
                    LogUtility.Logger.Exception(string.Format("创建文件夹失败:{0}, {1}", localPath, ex.Message));
                    return string.Empty;
                }
            }

            return localPath;
        }

        /// <summary>
        /// 下载失败时的处理
        /// </summary>
        /// <param name="hFtpHandle">FTP操作句柄</param>
        private void onDownloadFaild(IntPtr hFtpHandle)
        {
            // Download failure from any stage (login, start, logout or transfer close) is reported
            // with the pUserData stored in the transfer parameters, and the helper is then
            // removed.
            if (!dicRecordPlayHelper.ContainsKey(hFtpHandle)) return;

            RecordPlayHelper helper = dicRecordPlayHelper[hFtpHandle];
            if (helper == null) return;

            this.m_globalParam.recordPlayLeftPanel.onFtpDownloadGpsFaild(helper.m_ftpTransferFileParam.pUserData);
            onNeedToRemoveHelper(helper);
        }
        #endregion

        /// <summary>
        /// 存储系统自带的下载文件处理
        /// </summary>
        /// <param name="remotePath"></param>
        /// <returns></returns>
        internal int DownloadFileThroughNewFtp(string targetId, string puid, string remotePath, bool bIsShowResult)
        {
            // Second download path. It goes through the shared FileTransferNew object and the
            // default session instead of a per-operation FTP session, and it returns the SDK code,
            // where success is judged by BVSDKAdapter.SUCCEEDED.
            BVSDKAdapter.GARNEMEX_File_TransferParam userData = new BVSDKAdapter.GARNEMEX_File_TransferParam();
            userData.hSession = m_globalParam.garnemexSession.DefaultSession.session;
            userData.szRemoteFilePathName = remotePath;
            // The local path comes from GetLocalSaveDir, so it uses the "NRU_" folder whatever
            // targetId is given.
            string sz = GetLocalSaveDir(remotePath);
            userData.szLocalFilePathName = sz;

            //临时解决服务器返回的不是nruid的问题
            if (targetId == "")
            {
                // An empty targetId is replaced with "NRU_".
                userData.szTargetID = "NRU_";
            }
            else
            {
                userData.szTargetID = targetId;
            }

            userData.reTransferType = BVSDKAdapter.ReTransferType.DOWNLOAD;
            if (deleOnTransferOpenEvent == null)
            {
                deleOnTransferOpenEvent = new SelraRix.FileTransferNew.DeleOpenTransferEvent(OnTransferOpenEvent);
            }

            if (deleTickTransProgress == null)
            {
                deleTickTransProgress = new SelraRix.FileTransferNew.DeleTickTransProgress(OnTickTransProgress);
            }

            SelraRix.FileTransferNew fileTrans = this.m_globalParam.fileTransNew;
            RecordPlayNruUserData _userData = new RecordPlayNruUserData();
            _userData.szPuid = puid;
            _userData.szLocalPath = sz;
            _userData.szRemotePath = remotePath;
            _userData.userData = userData;

            // The transfer outcome arrives in OnTransferOpenEvent with _userData as its object
            // argument.
            int iReturn = fileTrans.FileTransferOpen(ref _userData.hTransfer, userData, this.deleOnTransferOpenEvent, this.deleTickTransProgress, _userData);
            if (!BVSDKAdapter.SUCCEEDED(iReturn))
            {
                // On a failed open the transfer parameters are released here, because no callback
                // will release them.
                userData.Release();

                // The caller asks through bIsShowResult whether the failure is shown.
                if (bIsShowResult)
                {
                    if (m_globalParam != null && m_globalParam.cuToInterface != null)
                    {
                        string strNoNru = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                        strNoNru = string.Format("{0}; iReturnCode: {1}, remotePath:{2},localPath:{3},szTargetID:{4}", strNoNru, iReturn, userData.szRemoteFilePathName, userData.szLocalFilePathName, userData.szTargetID);
                        m_globalParam.cuToInterface.showMessageBox(new EventRecord(strNoNru), CuToInterface.SHOW_MSG_TYPE.WARNING);
                    }
                }
            }

            return iReturn;
        }

        /// <summary>
        /// 通过sdk FTP下载文件
        /// </summary>
        /// <param name="hTransfer">传输句柄</param>
        /// <param name="iEventCode">事件码</param>
        /// <param name="iResult">结果</param>
        /// <param name="userData">传入数据</param>
        /// <param name="strNruId">返回的nruid</param>
        internal void OnTransferOpenEvent(IntPtr hTransfer, int iEventCode, int iResult, object userData, String strNruId)
        {
            // The cast assumes the object is the RecordPlayNruUserData built in
            // DownloadFileThroughNewFtp; any other type throws.
            RecordPlayNruUserData _userData = (RecordPlayNruUserData)userData;
            BVSDKAdapter.GARNEMEX_File_TransferParam param = (BVSDKAdapter.GARNEMEX_File_TransferParam)_userData.userData;
            // Event 1 with result 0 does nothing. Event 1 with an error, and every event 3, report
            // completion to the panel with success set to iResult == 0 and release the transfer
            // parameters. Event 2 and other codes do nothing.
            switch (iEventCode)
            {
                case 2:
                    break;
                case 1:
                    if (iResult == 0)
                    {
                        break;
                    }
                    this.m_globalParam.recordPlayLeftPanel.onDownloadAGpsFileComplete(iResult == 0, _userData.szLocalPath, _userData.szRemotePath, _userData.szPuid, iEventCode, iResult);
                    param.Release();
                    break;
                case 3:
                    this.m_globalParam.recordPlayLeftPanel.onDownloadAGpsFileComplete(iResult == 0, _userData.szLocalPath, _userData.szRemotePath, _userData.szPuid, iEventCode, iResult);
                    param.Release();
                    break;
            }
        }


        /// <summary>
        /// 文件传输回调
        /// </summary>
        /// <param name="transferInfo">传输文件类型</param>
        /// <param name="userData">传输进度</param>
        public void OnTickTransProgress(BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo, object userData)
        {
            return;
        }

        #endregion

        /// <summary>
        /// 根据FTP传输句柄查找FTP操作句柄
        /// </summary>
        /// <param name="hTransHandle">传输句柄</param>
        /// <returns>FTP操作句柄</returns>
        private IntPtr getFtpHandleByTransHandle(System.IntPtr hTransHandle)
        {
            // Linear scan of all helpers. It returns IntPtr.Zero when no helper holds this
            // transfer handle.
            IntPtr hSession = IntPtr.Zero;
            foreach (KeyValuePair<IntPtr, RecordPlayHelper> helperfind in dicRecordPlayHelper)
            {
                if (helperfind.Value.hTransHandle == hTransHandle)
                {
                    hSession = helperfind.Key;
                    break;
                }
            }

            return hSession;
        }

        #region 该类专用的结构体
        /// <summary>
        /// NRU下载日志文件
        /// </summary>
        private struct RecordPlayNruUserData
        {
            /// <summary>
            /// This struct is copied when it is boxed as the object argument of FileTransferOpen.
            /// The callback's copy does not see later changes to the local, including hTransfer set
            /// through ref.
            /// </summary>
            public string szPuid;
            public string szLocalPath;
            public string szRemotePath;
            public IntPtr hTransfer;
            public object userData;
        }
        #endregion

    }
}
