/*
 * Keeps the runtime list of NRU storage servers and runs record searches and FTP transfers against
 * them, reporting results and progress to the record-check UI. Searches are queued by device id
 * and type: searchNru stores the parameters and logs in when needed, and recordFileSearchNru,
 * called directly or from onLoginNruOk, sends the oldest queued query while onGetFilterResult
 * collects the replies into the Nru's Filter. Downloads first check the file against those
 * results; downloadNruJpgFile uses the Nru's own session, while downloadNruFtpFile opens a
 * dedicated login whose callback lets sendDownload start the transfer. When such a transfer
 * closes, a .mkv is followed by its .gps and the .gps by its .evt on the same session before
 * closeFtpTransferAndSession releases it. m_currentDownloadingNru marks the single download that
 * blocks a new downloadNruJpgFile.
 */
using SelraRix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FtpTransParam = SelraRix.CuFtp.FtpTransParam;
using SHOW_MSG_TYPE = SelraRix.CuToInterface.SHOW_MSG_TYPE;

namespace EvneTra
{
    public class NruList
    {
        /// <summary>
        /// The shared parameter object supplies the SDK handle, the login session, the FTP wrapper
        /// (cuFtp) and the UI objects every method here reports to.
        /// </summary>
        private MonitorGlobalParam m_globalParam = null;                    //系统参数对象

        /// <summary>
        /// Rebuilt from scratch by onGetNruList and emptied by onSessionDisconnect, so an Nru
        /// reference held elsewhere can go stale after either call.
        /// </summary>
        private ArrayList m_nruList = null;                                 //运行时存储的Nru列表

        /// <summary>返回nru列表</summary>
        public ArrayList List
        {
            // Returns the live list, not a copy; callers that modify it change this object's
            // state.
            get { return m_nruList; }
        }

        /// <summary>
        /// Holds one FtpTransParam per downloadNruFtpFile call while its dedicated FTP login and
        /// transfer are pending or running; closeFtpTransferAndSession is where an entry is
        /// removed.
        /// </summary>
        private ArrayList m_transParamList = new ArrayList();               //ftp传输参数列表

        /// <summary>
        /// Linear search returning the first entry whose login session matches, or null;
        /// onLoginNruOk and sendDownload use it to tie a login callback back to its pending
        /// download.
        /// </summary>
        public FtpTransParam findFtpTransParamWithSession(IntPtr ftpSession)
        {
            foreach (FtpTransParam transParam in m_transParamList)
            {
                if (transParam.ftpSession == ftpSession)
                    return transParam;
            }
            return null;
        }

        /// <summary>
        /// Maps a transfer handle from close and progress callbacks back to its entry; IntPtr.Zero
        /// matches any entry whose transfer has not started.
        /// </summary>
        public FtpTransParam findFtpTransParamWithTransHandle(IntPtr transferHandle)
        {
            foreach (FtpTransParam transParam in m_transParamList)
            {
                if (transParam.transferHandle == transferHandle)
                    return transParam;
            }

            return null;
        }

        /// <summary>
        /// Compares with String.Equals, so the match is exact and case-sensitive, unlike
        /// Filter.getRecordFileInfo, which ignores case.
        /// </summary>
        public FtpTransParam findFtpTransParamWithTransFile(string transFile)
        {
            foreach (FtpTransParam transParam in m_transParamList)
            {
                if (transParam.remoteFileName.Equals(transFile))
                    return transParam;
            }

            return null;
        }
        /// <summary>
        /// Together with puidList this forms the search queue: the dictionary holds the parameters
        /// per FlagIndex key and puidList keeps the keys in the order they were first queued, so
        /// recordFileSearchNru always takes puidList[0].
        /// </summary>
        private System.Collections.Generic.Dictionary<string, NruSearchInfo> m_nruSearchList = new System.Collections.Generic.Dictionary<string, NruSearchInfo>();//存查询参数
        private System.Collections.Generic.List<string> puidList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// At most one download is tracked here; it is set only after a transfer starts
        /// successfully and cleared by stopCurrentTransfer, clearAfterSwitch, onSessionDisconnect
        /// or closeFtpTransferAndSession, which the single-download check in downloadNruJpgFile
        /// relies on.
        /// </summary>
        private Nru m_currentDownloadingNru = null;                           //正在下载的Nru

        /// <summary>
        /// Read-only parameters of one record search, captured at construction and passed unchanged
        /// to cuFtp.searchRecordFile; pUserData is only carried through.
        /// </summary>
        public class NruSearchInfo
        {
            private int m_type;
            private string m_puid;
            private int m_channelIndex;
            private DateTime m_begin;
            private DateTime m_end;
            private IntPtr m_pUserData;

            public NruSearchInfo(int type, string puid, int channelIndex, DateTime dBegin, DateTime dEnd, IntPtr userData)
            {
                m_type = type;
                m_puid = puid;
                m_channelIndex = channelIndex;
                m_begin = dBegin;
                m_end = dEnd;
                m_pUserData = userData;
            }
            public IntPtr pUserData
            {
                get { return m_pUserData; }
            }

            public int iType
            {
                get { return m_type; }
            }

            public string sPuid
            {
                get { return m_puid; }
            }

            public int iChannelIndex
            {
                get { return m_channelIndex; }
            }

            public DateTime begin
            {
                get { return m_begin; }
            }

            public DateTime end
            {
                get { return m_end; }
            }

            public string FlagIndex
            {
                // Queue key built from device id and type only, e.g. puid "PU_12" with type 1
                // gives "PU_12_1"; channel and time range are not part of the key, so a second
                // search for the same device and type replaces the queued one.
                get { return sPuid + "_" + this.iType; }
            }
        }

        /// <summary>
        /// Per-Nru search state: the time range last sent, its progress and the accumulated
        /// GARNEMEX_FTP_RecordFileInfo results that every download path looks files up in.
        /// </summary>
        public class Filter
        {
            public enum Status
            {
                Todo = 0,
                Begin = 1,
                Done = 2,
                Failed = 3,
            }
            public DateTime beginTime;
            public DateTime endTime;
            public Status status;
            public ArrayList records = new ArrayList();

            /// <summary>
            /// Returns the first record whose szFileName equals path ignoring case and copies it
            /// into result; on no match result is left unchanged and false is returned, which makes
            /// the download methods stop when the file is not in the latest search results.
            /// </summary>
            public bool getRecordFileInfo(string path, ref GARNEMEX_FTP_RecordFileInfo result)
            {
                foreach (GARNEMEX_FTP_RecordFileInfo info in records)
                {
                    if (info.szFileName.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = info;
                        return true;
                    }
                }
                return false;
            }
        }

        public class Nru
        {
            public class Todo
            {
                public const int NONE = 0;
                public const int SEARCH = 1;
                public const int UPLOAD = 2;
                public const int DOWNLOAD = 3;
            }

            public int todo;

            public string id;                   //NRU ID
            public string name;                 //NRU 名称
            public bool onlineStatus;           //NRU 在线状态
            /// <summary>
            /// IntPtr.Zero means no FTP login; openNru fills it by ref, and the logout and
            /// login-failure handlers reset it.
            /// </summary>
            internal IntPtr ftpHandle;          //NRU FTP Session
            public string currentUploadDir = "";//当前所在的上传目录名。空串代表FTP根目录
            public Filter filter;

            public IntPtr hTransfer;            //正在进行的文件传输句柄
            public string currentDownFileName;  //正在下载的文件名（目录名）
            public string localSaveFileName;    //本地保存的下载文件名（目录）
            public float transPercent;          //文件传输进度 0.0-完成

            public IntPtr hUploadTransfer = IntPtr.Zero;

            /// <summary>
            /// Whole kilobytes of the local file before a resumed download, e.g. 2,560 bytes gives
            /// 2 because of integer division.
            /// </summary>
            public int kbBeforeResume;         //续传前，文件已下载部分字节数

            public Nru(string id)
            {
                this.id = id;
                this.filter = new Filter();
                this.filter.status = Filter.Status.Todo;
                this.hTransfer = IntPtr.Zero;
                this.transPercent = 0;
            }
        }

        public NruList(MonitorGlobalParam global)
        {
            m_globalParam = global;
            m_nruList = new ArrayList();
        }

        /// <summary>
        /// 会话登录后，获得NRU列表
        /// </summary>
        public void onSessionLoginOk()
        {
            getNruList();
        }

        /// <summary>
        /// Logs out every Nru that still has an FTP session before dropping the whole list and the
        /// current-download marker, so the next login starts from an empty list.
        /// </summary>
        public void onSessionDisconnect()
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.ftpHandle != IntPtr.Zero)
                {
                    m_globalParam.cuFtp.logoutFtp(nru.ftpHandle);
                }
            }
            m_nruList.Clear();
            m_currentDownloadingNru = null;
        }
        /// <summary>
        /// 获取NRU列表
        /// </summary>
        public void getNruList()
        {
            // 判断是否登录成功
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                // Without a default session there is nothing to query and the list keeps its
                // previous contents.
                return;
            }
            // Nothing is returned here; m_nruList is filled when onGetNruList receives the items.
            BVSDKAdapter.ManagedLayer_NruGetList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, 0);
        }
        /// <summary>
        /// Discards all existing Nru objects, including their FTP handles and search results, and
        /// creates fresh ones; only iOnlineStatus equal to 1 counts as online.
        /// </summary>
        public void onGetNruList(GARNEMEX_NRUCFG_NRUItem[] list)
        {
            m_nruList.Clear();

            foreach (GARNEMEX_NRUCFG_NRUItem item in list)
            {
                Nru nru = new Nru(item.szID);
                nru.name = item.szName;
                nru.onlineStatus = (item.iOnlineStatus == 1);
                m_nruList.Add(nru);
            }
        }
        /// <summary>
        /// First Nru whose id equals the given one ignoring case, or null.
        /// </summary>
        public Nru getNru(string id)
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.id.Equals(id, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nru;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on ftpHandle, the key that FTP callbacks carry; passing IntPtr.Zero returns the
        /// first Nru that is not logged in.
        /// </summary>
        public Nru getNru(IntPtr sessionId)
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.ftpHandle == sessionId)
                {
                    return nru;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the download transfer handle; IntPtr.Zero returns the first Nru without a
        /// running transfer.
        /// </summary>
        public Nru getNruWithTransfer(IntPtr hTransfer)
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.hTransfer == hTransfer)
                {
                    return nru;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取当前默认的nru节点，如果根本没有任何节点，则返回空
        /// </summary>
        /// <returns></returns>
        public Nru getNru()
        {
            // 先遍历查找在线设备
            if (m_nruList == null || m_nruList.Count <= 0)
            {
                // An empty list yields null, which the download methods report as no storage
                // server.
                return null;
            }

            // Picks the first online Nru; if none is online the first entry is returned anyway,
            // e.g. [offline A, online B] gives B and [offline A, offline B] gives A.
            Nru firstNru = null;
            foreach (Nru tmpNru in m_nruList)
            {
                if (tmpNru.onlineStatus)
                {
                    firstNru = tmpNru;
                    break;
                }
            }

            // 都不在线则，缺省首节点
            if (firstNru == null)
                return (Nru)m_nruList[0];

            return firstNru;
        }

        #region Filter
        /// <summary>
        /// Filter nru, 异步方法，完成后将检阅界面刷新
        /// </summary>
        /// <param name="nru"></param>
        /// <param name="searchInfo"></param>
        public void searchNru(Nru nru, NruSearchInfo searchInfo)
        {
            // A null nru aborts before anything is queued.
            if (nru == null)
            {
                return;
            }
            // A key not yet queued (or any key when the dictionary is empty) is appended to
            // puidList; a key already queued keeps its place and only its old parameters are
            // removed, so the Add below never hits a duplicate key. Example: with queue [X_1], a
            // new search for X_1 replaces its parameters and X_1 stays first.
            if (m_nruSearchList.Count == 0 || !puidList.Contains(searchInfo.FlagIndex))
            {
                puidList.Add(searchInfo.FlagIndex);
            }
            else
            {
                m_nruSearchList.Remove(searchInfo.FlagIndex);
            }
            m_nruSearchList.Add(searchInfo.FlagIndex, searchInfo);

            // Previous results are dropped so the results of the new query are not mixed with
            // them.
            nru.filter.records.Clear();
            // Without a login the search waits: openNru starts the login and onLoginNruOk runs
            // recordFileSearchNru for the queued entry once the session is up.
            if (nru.ftpHandle == IntPtr.Zero)
            {
                // 如果尚未登录，则登录，登录成功以后再去索取列表
                openNru(nru);
                nru.filter.status = Filter.Status.Todo;
                return;
            }
            // 已经登录进行搜索
            recordFileSearchNru(nru);
        }
        //保证同一时间内 只查询有序
        private void recordFileSearchNru(Nru nru)
        {
            if (puidList.Count == 0)
            {
                return;
            }
            // The oldest queued entry supplies the parameters, whichever device it was queued for.
            NruSearchInfo info = m_nruSearchList[puidList[0]];
            //连续两次查询一样信息，如果前一次已经获取到结果返回上一次的结果
            if (nru.filter.beginTime.Date.Equals(info.begin.Date) && nru.filter.endTime.Date.Equals(info.end.Date) &&
                nru.filter.records.Count != 0)
            {
                // Same calendar dates as the last query and results already present: the stored
                // records are handed to the UI again and the queue entry stays in place.
                m_globalParam.recordCheck.onGetNruFtpSearchResult(nru);
                return;
            }
            // The range is stored on the filter before the call, so the next request can be
            // compared against it.
            nru.filter.status = Filter.Status.Begin;
            nru.filter.beginTime = info.begin;
            nru.filter.endTime = info.end;
            // On failure every FTP session is logged out through clearAfterSwitch, so the next
            // search has to log in again.
            if (!m_globalParam.cuFtp.searchRecordFile(nru.ftpHandle, nru.filter.beginTime, nru.filter.endTime, info.sPuid, info.iChannelIndex, info.iType, info.pUserData))
            {
                nru.filter.status = Filter.Status.Failed;
                string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "QUERY_FAIL_MSG", "查询失败,请重新查询");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                clearAfterSwitch();
            }
            // The entry leaves the queue whether or not the query could be sent, so a failed query
            // is not retried automatically.
            m_nruSearchList.Remove(info.FlagIndex);
            puidList.Remove(info.FlagIndex);
        }

        /// <summary>
        /// Called with the FTP session of the failed search; its results are discarded and all
        /// sessions closed.
        /// </summary>
        public void onFilterFailed(IntPtr ftpSession)
        {
            Nru nru = getNru(ftpSession);
            if (nru == null)
            {
                return;
            }
            nru.filter.records.Clear();

            clearAfterSwitch();
        }
        /// <summary>
        /// Results can arrive over several calls and are appended to filter.records; only result 0
        /// marks the search Done, and the UI is refreshed after every call.
        /// </summary>
        public void onGetFilterResult(Nru nru, GARNEMEX_FTP_RecordFileInfo[] records, int result, IntPtr pUserData)
        {
            // 没有搜索到记录，弹窗提示
            if (records.Length == 0)
            {
                //result == 0表示搜索完成
                if (result != 0 || (result == 0 && m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx == 1 && !m_globalParam.recordDataSheet.hasRecord()))
                {
                    // The message appears for an empty batch when the search ended with a non-zero
                    // result, or when it completed while the left panel button index is 1 and the
                    // record data sheet is empty; e.g. an empty completed batch with button index
                    // 0 shows nothing.
                    string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                }
            }
            foreach (GARNEMEX_FTP_RecordFileInfo info in records)
            {
                nru.filter.records.Add(info);
            }
            if (result == 0)
            {
                nru.filter.status = Filter.Status.Done;
            }
            m_globalParam.recordCheck.onGetNruFtpSearchResult(nru);
        }
        public void onLoginNruOk(IntPtr ftpSession)
        {
            // 先搜索当前界面的录像
            Nru nru = getNru(ftpSession);
            // A session belonging to an Nru came from openNru for a search; otherwise it is looked
            // up among the dedicated download logins from downloadNruFtpFile.
            if (nru != null)
            {
                recordFileSearchNru(nru);
                return;
            }

            FtpTransParam transParam = findFtpTransParamWithSession(ftpSession);

            // 再发送下载命令
            if (transParam != null && ((int)FtpTransParam.Cmd.Download) == transParam.ftpCMD)
            {
                // Only entries created with the Download command start a transfer here.
                sendDownload(ftpSession);
            }
        }
        public void onLoginNruFailed(IntPtr ftpSessionId)
        {
            Nru nru = getNru(ftpSessionId);
            if (nru == null)
            {
                return;
            }
            // Resetting the handle makes the next searchNru try to log in again.
            nru.ftpHandle = IntPtr.Zero;
        }
        #endregion
        public void onLogoutNru(IntPtr ftpSession)
        {
            Nru nru = getNru(ftpSession);
            if (nru != null)
            {
                // A logout for an unknown session is ignored.
                nru.ftpHandle = IntPtr.Zero;
            }
        }

        private void openNru(Nru nru)
        {
            // loginFtp writes the handle through ref; on failure it is forced back to IntPtr.Zero
            // so getNru(IntPtr) and the check in searchNru see no login.
            if (!m_globalParam.cuFtp.loginFtp(nru.id, ref nru.ftpHandle))
            {
                nru.ftpHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Set by every successful getLocalSaveDir call from its bToTempDir argument and read once
        /// by onTransferCloseSuccess for .jpg files, so the most recent caller decides whether the
        /// next finished picture is opened.
        /// </summary>
        private bool m_bOpen = false;

        /// <summary>
        /// Logs out each Nru that has an FTP session and clears its download fields; the
        /// current-download marker is reset as well, but only stopCurrentTransfer closes a transfer
        /// through the SDK.
        /// </summary>
        public void clearAfterSwitch()
        {
            foreach (Nru nru in m_nruList)
            {
                if (nru.ftpHandle != IntPtr.Zero)
                {
                    m_globalParam.cuFtp.logoutFtp(nru.ftpHandle);
                    nru.currentDownFileName = "";
                    nru.ftpHandle = IntPtr.Zero;
                    nru.hTransfer = IntPtr.Zero;
                }
            }
            if (m_currentDownloadingNru != null)
            {
                m_currentDownloadingNru.currentDownFileName = "";
                m_currentDownloadingNru.ftpHandle = IntPtr.Zero;
                m_currentDownloadingNru.hTransfer = IntPtr.Zero;
                m_currentDownloadingNru = null;
            }
        }

        public string currentDownloadingFile(string nruId)
        {
            // Returns "" when no download is tracked, otherwise the remote name of the tracked
            // download.
            if (m_currentDownloadingNru == null)
            {
                return "";
            }
            return m_currentDownloadingNru.currentDownFileName;
        }

        public void stopCurrentTransfer()
        {
            if (m_currentDownloadingNru == null)
            {
                return;
            }

            // Closes the tracked Nru's transfer handle and then clears the marker so another
            // download can start.
            BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, m_currentDownloadingNru.hTransfer);
            m_currentDownloadingNru.currentDownFileName = "";
            m_currentDownloadingNru.hTransfer = IntPtr.Zero;
            m_currentDownloadingNru = null;
        }

        public void closeFtpTransferAndSession(FtpTransParam transParam)
        {
            if (transParam == null)
            {
                return;
            }

            // The SDK is only called while its handle is valid; the entry's handles are zeroed in
            // any case so later callbacks cannot match them.
            if (m_globalParam.garnemexSdkHandle != IntPtr.Zero)
            {
                if (transParam.transferHandle != IntPtr.Zero)
                {
                    BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, transParam.transferHandle);
                }
                transParam.transferHandle = IntPtr.Zero;

                if (transParam.ftpSession != IntPtr.Zero)
                {
                    BVSDKAdapter.ManagedLayer_BVFtpLogout(m_globalParam.garnemexSdkHandle, transParam.ftpSession);
                }
                transParam.ftpSession = IntPtr.Zero;
            }

            // Names are compared without extension, so closing the .gps or .evt follow-up of
            // "rec/a.mkv" still clears a marker for "rec/a.mkv": Path.ChangeExtension with null
            // turns both into "rec/a".
            if (m_currentDownloadingNru != null && m_currentDownloadingNru.id == transParam.id && !String.IsNullOrEmpty(m_currentDownloadingNru.currentDownFileName)
                && Path.ChangeExtension(m_currentDownloadingNru.currentDownFileName, null) == Path.ChangeExtension(transParam.remoteFileName, null))
            {
                m_currentDownloadingNru.currentDownFileName = "";
                m_currentDownloadingNru.hTransfer = IntPtr.Zero;
                m_currentDownloadingNru = null;
            }

            // After removal, callbacks that still carry this entry's handles find nothing and are
            // ignored.
            m_transParamList.Remove(transParam);
        }

        /// <summary>
        /// 下载NFS 上的文件
        /// </summary>
        /// <param name="remoteFilePath"></param>
        /// <param name="bToTempDir"></param>
        public void downloadNruJpgFile(string remoteFilePath, bool bToTempDir = false)
        {
            // 判断本地是否正在下载文件,没有下载完成
            if ((m_currentDownloadingNru != null) && (m_currentDownloadingNru.currentDownFileName != ""))
            {
                // Only one download is tracked at a time; while one is in progress a message shows
                // its name and nothing starts.
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOADING_FILE", "正在下载文件: ");
                CuToInterface.showWinMsgBox(strMsg + m_currentDownloadingNru.currentDownFileName, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                return;
            }
            if (!nru.onlineStatus)
            {
                string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                return;
            }

            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();

            // The file must be in the latest search results; otherwise the call ends silently.
            if (!nru.filter.getRecordFileInfo(remoteFilePath, ref info))
                return;

            // An empty directory means the name did not match or the directory could not be
            // created, both already logged or shown.
            String localSaveDir = getLocalSaveDir(nru, info, bToTempDir);
            if (localSaveDir == null || localSaveDir.Length == 0)
            {
                return;
            }

            // Appends the file name part of the remote path, giving the full local target path.
            localSaveDir += ("\\" + BVSDKAdapter.ParsePathGetFileName(info.szFileName));

            if (File.Exists(localSaveDir))
            {
                FileInfo fileInfo = new FileInfo(localSaveDir);
                // An existing partial file is measured for resume progress, e.g. 1,536,000 bytes
                // gives 1500.
                nru.kbBeforeResume = (int)(fileInfo.Length / 1024);
            }
            else
            {
                nru.kbBeforeResume = 0;
            }

            // The transfer runs on the Nru's own search session; on failure the handle is reset so
            // getNruWithTransfer does not find a transfer that never started.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownload(
                m_globalParam.garnemexSdkHandle,
                ref nru.hTransfer,
                nru.ftpHandle,
                info.m_szFileName,
                System.Text.Encoding.UTF8.GetBytes(localSaveDir),
                m_globalParam.cuFtp.OnTransferEvent)))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_FILE_FAIL", "下载文件失败");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                nru.hTransfer = IntPtr.Zero;
                return;
            }
            // Bookkeeping happens only after the SDK accepted the download.
            nru.currentDownFileName = remoteFilePath;
            nru.localSaveFileName = localSaveDir;
            m_currentDownloadingNru = nru;
        }

        /// <summary>
        /// Prepares a download on a dedicated FTP login instead of the search session; the transfer
        /// itself starts in sendDownload once onLoginNruOk reports this login, and the entry is
        /// only added to m_transParamList at the end, so every early return discards it.
        /// </summary>
        public void downloadNruFtpFile(string remoteFilePath, IntPtr pUserData, bool bToTempDir = false)
        {
            FtpTransParam ftpTransParam = new FtpTransParam();
            ftpTransParam.ftpCMD = (int)FtpTransParam.Cmd.Download;
            ftpTransParam.pUserdata = pUserData;

            Nru nru = m_globalParam.nruList.getNru();
            if (nru == null)
            {
                string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_NRU_INSTANCE", "没有获取到存储服务器");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                return;
            }

            if (!nru.onlineStatus)
            {
                string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_OFFLINE", "存储服务器不在线");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg), SHOW_MSG_TYPE.MBOX);
                return;
            }

            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();

            if (!nru.filter.getRecordFileInfo(remoteFilePath, ref info))
                return;

            String localSaveDir = getLocalSaveDir(nru, info, bToTempDir);
            if (localSaveDir == null || localSaveDir.Length == 0)
            {
                return;
            }

            localSaveDir += ("\\" + BVSDKAdapter.ParsePathGetFileName(info.szFileName));
            if (File.Exists(localSaveDir))
            {
                FileInfo fileInfo = new FileInfo(localSaveDir);
                // Used by setTransferPercent to count the part already on disk.
                ftpTransParam.beforeResumeKb = (int)(fileInfo.Length / 1024);
            }
            else
            {
                ftpTransParam.beforeResumeKb = 0;
            }
            ftpTransParam.remoteFileName = remoteFilePath;
            ftpTransParam.localFileName = localSaveDir;
            ftpTransParam.id = nru.id;
            // Used as the denominator of the progress reported when a .gps transfer on this entry
            // closes.
            ftpTransParam.totalFileSize = info.iFileSize;
            // A failed login leaves ftpSession at IntPtr.Zero; the entry is added to the list in
            // both cases.
            if (!m_globalParam.cuFtp.loginFtp(ftpTransParam.id, ref ftpTransParam.ftpSession))
            {
                ftpTransParam.ftpSession = IntPtr.Zero;
            }
            m_transParamList.Add(ftpTransParam);
        }
        void sendDownload(IntPtr ftpSession)
        {
            // Nothing happens for a session without a pending entry.
            FtpTransParam ftpTransParam = findFtpTransParamWithSession(ftpSession);
            if (ftpTransParam == null)
                return;

            Nru nru = getNru(ftpTransParam.id);
            if (nru == null)
                return;
            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();

            // The record is looked up again because a search started in the meantime may have
            // cleared filter.records.
            if (!nru.filter.getRecordFileInfo(ftpTransParam.remoteFileName, ref info))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // Uses szFileName encoded as UTF-8 and the per-download callback and user data, unlike
            // downloadNruJpgFile, which passes m_szFileName and OnTransferEvent.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownloadV2(
                m_globalParam.garnemexSdkHandle,
                ref ftpTransParam.transferHandle,
                ftpTransParam.ftpSession,
                System.Text.Encoding.UTF8.GetBytes(info.szFileName),
                System.Text.Encoding.UTF8.GetBytes(ftpTransParam.localFileName),
                m_globalParam.cuFtp.OnTransCFtpCallEvent,
                ftpTransParam.pUserdata)))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_VIDEO_FAIL", "下载视频文件失败");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                ftpTransParam.transferHandle = IntPtr.Zero;
                return;
            }
            // Copies the transfer into the Nru so the single-download check and
            // currentDownloadingFile see it.
            nru.currentDownFileName = ftpTransParam.remoteFileName;
            nru.localSaveFileName = ftpTransParam.localFileName;
            nru.hTransfer = ftpTransParam.transferHandle;
            m_currentDownloadingNru = nru;
        }

        public void uploadLocalFile(string nruId, string localFile)
        {
            Nru nru = getNru(nruId);
            if (nru == null)
            {
                return;
            }

            // Only the file name part of the local path is sent as the remote name.
            string szRemoteFile = BVSDKAdapter.ParsePathGetFileName(localFile);
            // Uses the Nru's search session and its hTransfer field, the same field a download on
            // that Nru uses.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpUpload(
                m_globalParam.garnemexSdkHandle,
                ref nru.hTransfer,
                nru.ftpHandle,
                System.Text.Encoding.UTF8.GetBytes(szRemoteFile),
                System.Text.Encoding.UTF8.GetBytes(localFile),
                m_globalParam.cuFtp.OnTransferEvent)))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "UPLOAD_FILE_FAIL", "上传文件失败");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                nru.hTransfer = IntPtr.Zero;
            }
        }

        private string getLocalSaveDir(Nru nru, GARNEMEX_FTP_RecordFileInfo info, bool bToTempDir = false)
        {
            // 文件类型判断、解析
            FileInfo fileInfo = new FileInfo(info.szFileName);
            // Expects names like "PU_00012AB_03_20140601_214038.mkv", which give puid "00012AB",
            // channel "03", date "20140601" and time "214038"; the pattern is not anchored and its
            // character classes also admit commas.
            string strRx = @"PU_(?<puid>[0-9,a-z,A-Z,_]{3,})_(?<chanel>[0-9]{2})_(?<date>[0-9]{8})_(?<time>[0-9]{6}).{0,}\.[a-z,A-Z]*";

            Match match = Regex.Match(fileInfo.Name, strRx, RegexOptions.None);
            if (!match.Success)
            {
                LogUtility.Logger.Error("文件名不匹配:" + fileInfo.Name);
                return String.Empty;
            }

            // Leading zeros are stripped, so the example gives "PU_12AB"; the channel and time
            // groups are not used.
            string puid = "PU_" + match.Result("${puid}").TrimStart(new char[1] { '0' });
            string date = match.Result("${date}");

            //以设备名显示
            string deviceName = puid;
            // Falls back to the puid when the device is not known in the default session.
            CuSession.Pu device = m_globalParam.garnemexSession.DefaultSession.GetPuByID(puid);
            if (device != null)
            {
                deviceName = device.Name;
            }
            else
            {
                LogUtility.Logger.Error("m_globalParam.garnemexSession.DefaultSession.GetPuByID fail " + puid);
            }

            string saveDir = String.Empty;
            string extension = fileInfo.Extension;
            string nruId = nru.id;

            // The extension chooses Video, Gps or Image; other files are sorted by case-sensitive
            // substrings of their directory name, checked in the order Upload, Face, Snapshot,
            // with File for the rest. With save path "D:\Down\", Nru "N1" and device "Cam" the
            // example becomes "D:\Down\N1\Cam_PU_12AB\Video\20140601"; no separator is added after
            // the configured path.
            if (extension.Equals(".mkv", StringComparison.OrdinalIgnoreCase) || extension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Video\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else if (extension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Gps\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else if (extension.Equals(".jpg", StringComparison.OrdinalIgnoreCase) || extension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Image\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else if (fileInfo.DirectoryName.Contains("Upload"))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Upload\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else if (fileInfo.DirectoryName.Contains("Face"))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Face\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else if (fileInfo.DirectoryName.Contains("Snapshot"))
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\Snapshot\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }
            else
            {
                saveDir = string.Format("{0}{1}\\{2}_{3}\\File\\{4}", m_globalParam.config.DownloadFileSavePath, nruId, deviceName, puid, date);
            }

            // Creation failures are shown to the user and return an empty string, which every
            // caller treats as abort.
            if (!Directory.Exists(saveDir))
            {
                try
                {
                    Directory.CreateDirectory(saveDir);
                }
                catch (UnauthorizedAccessException)
                {
                    string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_UN_AUTHORIZED_ACCESS", "没有权限创建文件夹");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg + saveDir), SHOW_MSG_TYPE.MBOX);
                    return String.Empty;
                }
                catch (Exception e)
                {
                    string m_strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "WARING_CREATE_FOLDER_FAIL", "创建文件夹失败");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(m_strMsg + saveDir), SHOW_MSG_TYPE.MBOX);
                    LogUtility.Logger.Exception(string.Format("创建文件夹失败:{0}, {1}", saveDir, e.Message));
                    return String.Empty;
                }
            }

            // m_bOpen changes only on the success path.
            m_bOpen = bToTempDir;
            return saveDir;
        }

        public string getRemoteFileSavePath(Nru nru, string filePath)
        {
            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();
            // Returns "" when the file is not in the latest search results.
            if (!nru.filter.getRecordFileInfo(filePath, ref info))
                return "";
            return getRemoteFileSavePath(nru, filePath, info);
        }

        public string getRemoteFileSavePath(Nru nru, string filepath, GARNEMEX_FTP_RecordFileInfo fileinfo)
        {
            // If getLocalSaveDir fails it returns an empty string, and the result is just a
            // backslash followed by the file name.
            string filename = String.Format("{0}\\{1}", getLocalSaveDir(nru, fileinfo), BVSDKAdapter.ParsePathGetFileName(filepath));
            return filename;
        }

        /// <summary>当文件传输 关闭成功</summary>
        /// <param name="hTransfer"></param>
        public void onTransferCloseSuccess(IntPtr hTransfer)
        {
            // Transfers started by downloadNruJpgFile have no entry here and are ignored.
            FtpTransParam transParam = findFtpTransParamWithTransHandle(hTransfer);
            if (transParam == null)
                return;
            FileInfo info = new FileInfo(transParam.localFileName);
            // An empty download leaves no file behind.
            if (info.Length == 0)
            {
                FileOperation.FileDelete(transParam.localFileName);
            }

            // A finished .mkv keeps its entry and session open to fetch the matching .gps, and the
            // .gps in turn fetches the .evt; the .evt close, a .jpg, any other name or an aborted
            // step ends in closeFtpTransferAndSession.
            if (transParam.remoteFileName.EndsWith(".mkv"))
            {
                downloadRemoteGpsFile(transParam);
                return;
            }
            if (transParam.remoteFileName.EndsWith(".gps"))
            {
                // Progress is the local length over totalFileSize, which still holds the .mkv size
                // because the entry is reused.
                m_globalParam.recordDataSheet.onFtpDownloadProgress(transParam.localFileName, transParam.remoteFileName, (float)info.Length / transParam.totalFileSize, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
                downloadNruEvtFile(transParam);
                return;
            }
            if (transParam.remoteFileName.EndsWith(".jpg"))
            {
                m_globalParam.recordDataSheet.onFtpDownloadProgress(transParam.localFileName, transParam.remoteFileName, 1f, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
                // Opens the picture only when the last getLocalSaveDir call asked for it, and
                // clears the flag.
                if (m_bOpen)
                {
                    m_bOpen = false;
                    m_globalParam.recordDataSheet.openFile(transParam.localFileName, RecordCheckWorkingArea.OpenMode.OPEN_MODE_DEFAULT);
                }
            }
            closeFtpTransferAndSession(transParam);
        }
        public void onTransferCloseFailed(IntPtr hTransfer)
        {
            // The default Nru's tracked transfer is stopped first; otherwise a dedicated download
            // entry with this handle is closed.
            Nru nru = getNru();
            FtpTransParam transParam = findFtpTransParamWithTransHandle(hTransfer);
            if (nru != null && nru.hTransfer == hTransfer)
            {
                stopCurrentTransfer();
            }
            else if (transParam != null)
            {
                closeFtpTransferAndSession(transParam);
            }
        }
        /// <summary>
        /// 下载GPS文件
        /// </summary>
        /// <param name="transParam"></param>
        private void downloadRemoteGpsFile(FtpTransParam transParam)
        {
            Nru nru = getNru(transParam.id);
            if (nru == null)
                return;

            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();

            // The chain needs the original .mkv record, which also decides the local directory
            // below.
            if (!nru.filter.getRecordFileInfo(transParam.remoteFileName, ref info))
            {
                closeFtpTransferAndSession(transParam);
                return;
            }

            // Replace acts on every occurrence of ".mkv" in the names, not only on the extension.
            transParam.remoteFileName = transParam.remoteFileName.Replace(".mkv", ".gps");
            transParam.localFileName = transParam.localFileName.Replace(".mkv", ".gps");

            string strGps = transParam.localFileName;
            FileOperation.FileDelete(strGps);
            //下载gps文件时，优先查看本地是否有同名的gps文件，有则复制过来
            string strGpsName = Path.GetFileName(strGps);
            int nIndex = 0;
            // Extracts device id and time stamp, e.g. "PU_15_06_20140601_214038.gps": the first
            // '_' is at 2 and the "PU" prefix moves the search to the second at 5, so puid is
            // "PU_15"; the next '_' at 8 gives start 9 and ".gps" at 24, so filename is
            // "20140601_214038". Substring(nIndex, nIndex2) works as a length only because nIndex
            // is 0, and a name without '_' makes Substring throw.
            int nIndex2 = strGpsName.IndexOf('_');
            //PU_015
            if (strGpsName.Substring(nIndex, nIndex2).Equals("PU"))//有PU标准
            {
                //再跳过第一个_
                nIndex2 = strGpsName.IndexOf('_', nIndex2 + 1);
            }
            string puid = strGpsName.Substring(nIndex, nIndex2);
            //_PU_10000000902_06_20140601_214038.mkv
            nIndex = strGpsName.IndexOf('_', nIndex2 + 1) + 1;
            //_PU_10000000902_06_20140601_214038 
            nIndex2 = strGpsName.LastIndexOf(".gps");
            string filename = strGpsName.Substring(nIndex, nIndex2 - nIndex);

            // Built from the .mkv record, so it is the directory the .mkv was saved in; the
            // default argument also sets m_bOpen to false.
            String localSaveDir = getLocalSaveDir(nru, info);
            if (localSaveDir == null || localSaveDir.Length == 0)
            {
                return;
            }

            // A local GPS file with the same id and time stamp is copied instead of being
            // downloaded. File.Copy throws if strGps still exists, which is why it was
            // deleted above.
            IEnumerable<string> sDirs = Directory.EnumerateFiles(localSaveDir);
            // A match needs the .gps extension, the puid ignoring case and the exact time stamp
            // text in the path.
            foreach (string dir in sDirs)
            {
                if (dir.EndsWith(".gps") && dir.ToLower().Contains(puid.ToLower()) && dir.Contains(filename))
                {
                    File.Copy(dir, strGps);
                    closeFtpTransferAndSession(transParam);
                    return;
                }
            }

            // Otherwise the .gps is downloaded on the same session, overwriting transferHandle, so
            // its close callback again finds this entry.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownload(
                    m_globalParam.garnemexSdkHandle,
                    ref transParam.transferHandle,
                    transParam.ftpSession,
                    System.Text.Encoding.UTF8.GetBytes(transParam.remoteFileName),
                    System.Text.Encoding.UTF8.GetBytes(strGps),
                    m_globalParam.cuFtp.OnTransferEvent)))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_GPS_FILE_FAIL", "下载GPS文件失败");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                closeFtpTransferAndSession(transParam);
            }
        }

        /// <summary>
        /// 下载NRU EVT文件
        /// </summary>
        /// <param name="transParam"></param>
        private void downloadNruEvtFile(FtpTransParam transParam)
        {
            Nru nru = getNru(transParam.id);
            if (nru == null)
                return;

            // The entry arrives named .gps and is turned back to .mkv only to confirm the
            // recording is still in the search results.
            transParam.remoteFileName = transParam.remoteFileName.Replace(".gps", ".mkv");
            transParam.localFileName = transParam.localFileName.Replace(".gps", ".mkv");
            GARNEMEX_FTP_RecordFileInfo info = new GARNEMEX_FTP_RecordFileInfo();

            if (!nru.filter.getRecordFileInfo(transParam.remoteFileName, ref info))
            {
                closeFtpTransferAndSession(transParam);
                return;
            }

            transParam.remoteFileName = transParam.remoteFileName.Replace(".mkv", ".evt");
            transParam.localFileName = transParam.localFileName.Replace(".mkv", ".evt");
            // An .evt file already on disk ends the chain without downloading.
            if (File.Exists(transParam.localFileName))
            {
                closeFtpTransferAndSession(transParam);
                return;
            }

            // Same session and entry again; when this transfer closes, onTransferCloseSuccess
            // reaches the general close because .evt matches none of the extension branches.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownload(
                m_globalParam.garnemexSdkHandle,
                ref transParam.transferHandle,
                transParam.ftpSession,
                System.Text.Encoding.UTF8.GetBytes(transParam.remoteFileName),
                System.Text.Encoding.UTF8.GetBytes(transParam.localFileName),
                m_globalParam.cuFtp.OnTransferEvent)))
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_EVENT_FAIL_FAIL", "下载事件文件失败");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                closeFtpTransferAndSession(transParam);
            }
        }
        public void setTransferPercent(IntPtr hTransfer, int received, int total, IntPtr pUserData)
        {
            FtpTransParam transParam = findFtpTransParamWithTransHandle(hTransfer);
            if (transParam == null)
                return;
            // Adds the already-present part to both counts, e.g. received 500, total 1000 and
            // beforeResumeKb 1500 give 2000/2500 = 0.8; a zero sum divides floats by zero without
            // throwing.
            float percent = (float)(received + transParam.beforeResumeKb) / (float)(total + transParam.beforeResumeKb);
            // Rounded to four decimals and capped at 1 before the UI receives it.
            percent = (float)Math.Round(percent, 4);
            if (percent > 1) percent = 1;
            m_globalParam.recordDataSheet.onFtpDownloadProgress(transParam.localFileName, transParam.remoteFileName, percent, RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD);
        }
    }
}
