/*
 * Keeps one FTP session to a device open at a time and uses it to list recorded files and to
 * download one of them into a local folder chosen from the file's name. Login is asynchronous.
 * searchPuFtp and downloadPuFtpFile log in when the device (or, for searches, the channel) changes
 * and store the pending action in m_currentCmd. onFtpLoginOk then runs sendSearchRecord or
 * sendDownload; when the session already matches, those are called directly. Filter results are
 * appended to m_searchRecord, and a download starts only for a remote path found there.
 * setTransferPercent turns received KB into a fraction for the record data sheet, and
 * onTransferCloseSuccess reports the final size, may open the file, and tears the session down
 * through clearPuFtp.
 */
using System;
using System.Text;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace EvneTra.RecordCheck
{
    public class PuFtpList
    {
        /// <summary>
        /// The FTP client, SDK handle, configuration, record-check view and data sheet used by this
        /// class all come from this object.
        /// </summary>
        private MonitorGlobalParam m_globalParam;

        private string m_currentPuId;
        private string m_currentChannelName;
        /// <summary>
        /// Filled through ref by loginFtp; the login, filter and failure callbacks compare against
        /// it and drop events for any other session. Zero means no session.
        /// </summary>
        private IntPtr m_currentSessionHandle = IntPtr.Zero;
        /// <summary>
        /// Action to run once the pending login succeeds: 1 sends the file search, 11 starts the
        /// download; onFtpLoginOk does nothing for other values.
        /// </summary>
        private int m_currentCmd;

        /// <summary>
        /// 下载中的文件名
        /// </summary>
        private string m_downloadingFileName = "";

        /// <summary>
        /// 下载中的本地文件名
        /// </summary>
        private string m_currentLocalFileName = "";
        /// <summary>
        /// Non-zero while a download is running, which makes downloadPuFtpFile refuse a second one;
        /// written through ref in sendDownload and reset to zero when the transfer is closed.
        /// </summary>
        private IntPtr m_transferHandle = IntPtr.Zero;
        //续传量转化成KB，
        int m_beforeResumeKb = 0;
        /// <summary>
        /// Records from onGetFilterResult, searched by remote name in findRecordInfo.
        /// onSessionDisconnect sets it to null; downloads then ask for a new search, and the next
        /// filter result recreates the list.
        /// </summary>
        private System.Collections.ArrayList m_searchRecord = new ArrayList();

        /// <summary>
        /// Size in bytes given to downloadPuFtpFile; setTransferPercent divides by its whole-KB
        /// value.
        /// </summary>
        private long m_totalFileSize = 0;
        /// <summary>
        /// Set from bToTempDir each time a local folder is computed; when true,
        /// onTransferCloseSuccess opens the finished file once and clears it.
        /// </summary>
        private bool m_bOpen = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        public PuFtpList(MonitorGlobalParam global)
        {
            // No session, device or transfer exists until searchPuFtp or downloadPuFtpFile logs
            // in.
            this.m_globalParam = global;
            m_currentSessionHandle = IntPtr.Zero;
            m_currentPuId = "";
            m_currentChannelName = "";

            m_downloadingFileName = "";
            m_currentLocalFileName = "";
            m_transferHandle = IntPtr.Zero;

        }

        /// <summary>
        /// 当前的puid
        /// </summary>
        public string CurrentPuId
        {
            get { return m_currentPuId; }
        }

        /// <summary>
        /// 查询pu ftp文件列表
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="channelName"></param>
        /// <param name="type"></param>
        public void searchPuFtp(string puId, string channelName, int type)
        {
            // A new login is needed when no device is selected or the device or channel differs,
            // ignoring case; otherwise the open session is reused and the search is sent at once.
            if (m_currentPuId.Length == 0 ||
                !m_currentPuId.Equals(puId, StringComparison.CurrentCultureIgnoreCase) ||
                !m_currentChannelName.Equals(channelName, StringComparison.CurrentCultureIgnoreCase))
            {
                //下载中，先终止下载
                stopCurrentDownload();

                // Recorded before logging in so onFtpLoginOk knows to search; the previous session
                // is logged out first so only one session is held.
                m_currentCmd = 1;
                m_globalParam.cuFtp.logoutFtp(m_currentSessionHandle);

                this.m_currentPuId = puId;
                this.m_currentChannelName = channelName;

                // The search is not sent here but from onFtpLoginOk once the login callback
                // reports this handle. If loginFtp fails at once, the state is cleared so the next
                // call logs in again.
                if (!m_globalParam.cuFtp.loginFtp(puId, ref m_currentSessionHandle))
                {
                    this.m_currentPuId = ""; this.m_currentChannelName = "";
                    m_currentSessionHandle = IntPtr.Zero;
                }

            }
            else
            {
                // The type argument only applies on this path; after a fresh login the search uses
                // recordCheck.FilterFileType instead.
                sendSearchRecord(type);
            }
        }

        /// <summary>
        /// 过滤录像失败。
        /// </summary>
        /// <param name="ftpSession"></param>
        public void onFilterFailed(IntPtr ftpSession)
        {
            // Drops any transfer and the session, so the next search logs in again.
            clearPuFtp();
        }

        /// <summary>
        /// ftp 登录成功
        /// </summary>
        /// <param name="sessionHandle"></param>
        public void onFtpLoginOk(IntPtr sessionHandle)
        {
            // Callbacks for any session other than the current one are ignored.
            if (sessionHandle != m_currentSessionHandle)
            {
                return;
            }
            //当前是查询文件列表
            if (1 == m_currentCmd)
            {
                sendSearchRecord(m_globalParam.recordCheck.FilterFileType);
            }
            else if (11 == m_currentCmd)
            {
                sendDownload();
            }
        }

        /// <summary>
        /// ftp 登录失败
        /// </summary>
        /// <param name="sessionHandle"></param>
        public void onFtpLoginFailed(IntPtr sessionHandle)
        {
            if (sessionHandle != m_currentSessionHandle)
            {
                return;
            }
            clearPuFtp();
        }

        private void sendSearchRecord(int type)
        {

            // Unmanaged copy of the record-check view's device id, passed as the last argument of
            // searchRecordFile.
            IntPtr strId = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(m_globalParam.recordCheck.CurrentPuId);
            // Dates, device and channel index all come from the record-check view, not from
            // m_currentPuId.
            if (!m_globalParam.cuFtp.searchRecordFile(this.m_currentSessionHandle,
                m_globalParam.recordCheck.BeginDate, m_globalParam.recordCheck.EndDate,
                m_globalParam.recordCheck.CurrentPuId, m_globalParam.recordCheck.CurrentChannelInex, type, strId))
            {
                string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SEARCH_FAIL_MSG", "查询失败");
                EventRecord record = new EventRecord(strText);
                m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.FAIL);
                // On a failed search the session is logged out and the state cleared, so the next
                // searchPuFtp logs in again instead of reusing it.
                m_globalParam.cuFtp.logoutFtp(m_currentSessionHandle);
                m_currentPuId = ""; this.m_currentChannelName = ""; m_currentSessionHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// 清除 puftp
        /// </summary>
        public void clearPuFtp()
        {
            // An open transfer is closed first and its download fields reset; the logout below
            // runs in every case, even with a zero session handle.
            if (m_transferHandle != IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, m_transferHandle);
                m_transferHandle = IntPtr.Zero;
                this.clearCurrentDownload();
            }
            m_globalParam.cuFtp.logoutFtp(m_currentSessionHandle);
            m_currentSessionHandle = IntPtr.Zero;
            m_currentPuId = "";
            m_currentChannelName = "";
        }

        /// <summary>
        /// Resets the four download fields but leaves m_transferHandle, which callers close and
        /// zero separately.
        /// </summary>
        public void clearCurrentDownload()
        {
            m_downloadingFileName = "";
            m_currentLocalFileName = "";
            m_beforeResumeKb = 0;
            m_totalFileSize = 0;
        }

        /// <summary>
        /// 查询结果列表
        /// </summary>
        public ArrayList SearchRecords
        {
            get { return m_searchRecord; }
        }

        #region 接口处理回调事件
        /// <summary>
        /// 过滤FTP录像或图片文件完成
        /// </summary>
        /// <param name="sessionHandle"></param>
        /// <param name="records"></param>
        /// <param name="result">1是成功，2是失败（超过1000条）</param>
        public void onGetFilterResult(IntPtr sessionHandle, GARNEMEX_FTP_RecordFileInfo[] records, int result)
        {
            if (m_currentSessionHandle != sessionHandle)//先判断是否当前界面操作的设备
            {
                return;
            }
            if ((records.Length == 0))//查询结果为空
            {
                // The condition reduces to showing the message unless result is 0 and the data
                // sheet already holds rows, so an empty reply with result 0 stays silent when
                // earlier results are on screen.
                if (result != 0 || (result == 0 && !m_globalParam.recordDataSheet.hasRecord()))
                {

                    string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                    EventRecord record = new EventRecord(strText);
                    m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.FAIL);

                }
            }

            //添加到列表
            if (m_searchRecord == null)
            {
                // The list is null after onSessionDisconnect.
                m_searchRecord = new ArrayList();
            }
            // Records are appended to earlier ones rather than replacing them; this class itself
            // only drops the list in onSessionDisconnect.
            foreach (GARNEMEX_FTP_RecordFileInfo record in records)
            {
                m_searchRecord.Add(record);
            }

            // The view is notified even when nothing was added.
            m_globalParam.recordCheck.onGetPuFtpFilterResult();
        }

        #endregion

        /// <summary>
        /// 当前正在下载的文件名
        /// </summary>
        /// <returns></returns>
        public string currentDownloadingFileName(string puId)
        {
            // Returns the remote path of the active download, or an empty string when none; puId
            // is not used.
            return m_downloadingFileName;
        }

        /// <summary>
        /// 下载记录文件
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="remotePath"></param>
        public void downloadPuFtpFile(string puId, string remotePath, long totalSize, bool bToTempDir = false)
        {
            // Only one transfer at a time: while a handle is open, the user is told which remote
            // file is downloading and the call ends.
            if (m_transferHandle != IntPtr.Zero)
            {

                string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOADING_FILE", "正在下载文件: ");
                CuToInterface.showWinMsgBox(strText + m_downloadingFileName, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // Marks the pending login action as download; it is set before the checks below, so it
            // stays 11 even if one of them returns.
            m_currentCmd = 11;
            // Null only after onSessionDisconnect; a search must run first.
            if (m_searchRecord == null)
            {
                string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "QUERY_FILE_LIST", "请先查询文件列表");
                CuToInterface.showWinMsgBox(strText, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            GARNEMEX_FTP_RecordFileInfo fileInfo = new GARNEMEX_FTP_RecordFileInfo();
            // The remote path must match a record from the last search, ignoring case, to obtain
            // the record's file name.
            if (!findRecordInfo(remotePath, ref fileInfo))
            {
                string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                CuToInterface.showWinMsgBox(strText, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            //文件的本地路径    
            string path = getLocalPath(puId, fileInfo.szFileName, bToTempDir);
            // getLocalPath derives the folder from the device id and date in the file name;
            // createDirectory's result decides whether to go on.
            if (!m_globalParam.recordCheck.createDirectory(path))
            {
                return;
            }
            //文件的本地全路径
            path = path + "\\" + fileInfo.szFileName.Substring(fileInfo.szFileName.LastIndexOf('/') + 1);

            // The local file is named after the part following the last '/' of the record's name.
            // An existing file counts as a partial download: its size in whole KB, by integer
            // division, becomes the resume offset, e.g. 5,000,000 bytes gives 4882.
            if (System.IO.File.Exists(path))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                m_beforeResumeKb = (int)(fi.Length / 1024);
            }
            else
            {
                m_beforeResumeKb = 0;
            }

            // Remote path, local path and size are stored before any login so sendDownload and the
            // progress handlers can use them later.
            this.m_downloadingFileName = remotePath;
            m_currentLocalFileName = path;
            m_totalFileSize = totalSize;


            // Only the device is compared here, not the channel. A different device tears down the
            // session through the global puFtpList and logs in; onFtpLoginOk then calls
            // sendDownload because m_currentCmd is 11.
            if (m_currentPuId.Length == 0 ||
            !m_currentPuId.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
            {
                m_globalParam.puFtpList.clearPuFtp();
                this.m_currentPuId = puId;

                if (!m_globalParam.cuFtp.loginFtp(puId, ref m_currentSessionHandle))
                {
                    m_currentPuId = "";
                    m_currentSessionHandle = IntPtr.Zero;
                }
            }
            else
            {
                // Same device: the open session is reused and the download starts now.
                sendDownload();
            }
        }

        private void sendDownload()
        {
            GARNEMEX_FTP_RecordFileInfo fileInfo = new GARNEMEX_FTP_RecordFileInfo();
            // The record is looked up again by the stored remote path, since this may run later
            // from onFtpLoginOk.
            if (!findRecordInfo(m_downloadingFileName, ref fileInfo))
            {
                string strText = MultiLanguage.ConvertString("SHOW_BOX_MSG", "RE_QUERY_FILE_LIST", "下载失败，请重新查询文件列表");
                CuToInterface.showWinMsgBox(strText, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            // Remote and local names go to the SDK as UTF-8 bytes; the transfer handle comes back
            // through ref and progress events go to cuFtp.OnTransferEvent.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVFtpDownload(this.m_globalParam.garnemexSdkHandle, ref this.m_transferHandle, m_currentSessionHandle,
                System.Text.Encoding.UTF8.GetBytes(fileInfo.szFileName), System.Text.Encoding.UTF8.GetBytes(m_currentLocalFileName), m_globalParam.cuFtp.OnTransferEvent)))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "下载视频文件失败"),
                              System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                // Reset so that a failed start does not block the next downloadPuFtpFile.
                m_transferHandle = IntPtr.Zero;
                return;
            }
        }

        public void setTransferPercent(IntPtr hTransfer, float receivedKb, RecordCheckWorkingArea.EmumDownloadProgressType eDType = RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD)
        {
            // Fraction is (KB received now + KB already on disk) over the total in whole KB. E.g.
            // a total of 10,485,760 bytes is 10240 KB; with 2048 KB resumed and 3072 KB received,
            // (3072 + 2048) / 10240 = 0.5.
            float percent = (receivedKb + m_beforeResumeKb) / (m_totalFileSize / 1024);
            // Rounded to four decimals and capped at 1, because the truncated whole-KB total can
            // be smaller than the data actually held.
            percent = (float)Math.Round((double)percent, 4);
            if (percent > 1)
            {
                percent = 1;
            }
            // Reported by local and remote name; hTransfer is not checked.
            m_globalParam.recordDataSheet.onFtpDownloadProgress(m_currentLocalFileName, m_downloadingFileName, percent, eDType);
        }

        public string GetLocalSaveDir(string puId, string fullName, bool bToTempDir = false)
        {
            // Builds DownloadFileSavePath + "Device\<puId>_<puId>\<kind>\<today as yyyyMMdd>",
            // where kind is Video for .mkv or .dav, Gps for .gps, Image for .jpg or .jpeg, and
            // File otherwise. The save path is joined with no separator added. bToTempDir only
            // sets m_bOpen and does not change the folder; any exception is logged and yields an
            // empty string.
            try
            {
                FileInfo fileInfo = new FileInfo(fullName);
                String strTempPath = String.Empty;
                string szPuId = puId;
                string szPuName = szPuId;

                string szDate = DateTime.Now.ToString("yyyyMMdd");
                if (puId == "NRU_")
                {
                    szPuName = "NRU_";
                }
                string szExtension = fileInfo.Extension;//文件扩展名
                string szType = "Device";

                // 视频文件
                if (szExtension.Equals(".mkv", StringComparison.OrdinalIgnoreCase) ||
                    szExtension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
                {
                    // 视频
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".jpg", StringComparison.OrdinalIgnoreCase)
                    || szExtension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\File\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                m_bOpen = bToTempDir;
                return strTempPath;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Error(String.Format("获取目录失败:{0}", ex.Message));
            }
            return String.Empty;
        }

        //原存放方式下载
        public string getLocalPath2(string puId, string fullName, bool bToTempDir = false)
        {
            // Same layout and today's date as GetLocalSaveDir, but the name part is the device
            // name from the session when GetPuByID finds it; otherwise the miss is logged and puId
            // is used.
            try
            {
                FileInfo fileInfo = new FileInfo(fullName);
                String strTempPath = String.Empty;
                string szPuId = puId;
                string szPuName = szPuId;
                Pu oPu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(szPuId);
                if (null != oPu)
                {
                    szPuName = oPu.Name;
                }
                else
                {
                    LogUtility.Logger.Error("m_globalParam.garnemexSession.DefaultSession.GetPuByID fail " + szPuId);
                }
                string szDate = DateTime.Now.ToString("yyyyMMdd");
                string szExtension = fileInfo.Extension;//文件扩展名
                string szType = "Device";

                // 视频文件
                if (szExtension.Equals(".mkv", StringComparison.OrdinalIgnoreCase) ||
                    szExtension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
                {
                    // 视频
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".jpg", StringComparison.OrdinalIgnoreCase)
                    || szExtension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\File\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                m_bOpen = bToTempDir;
                return strTempPath;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Error(String.Format("获取目录失败:{0}", ex.Message));
            }
            return String.Empty;
        }

        //去掉0填充
        public string getLocalPath(string puId, string fullName, bool bToTempDir = false)
        {
            try
            {
                // FileInfo.Name keeps only the last path segment, so a remote path with '/'
                // separators reduces to the bare file name.
                FileInfo fileInfo = new FileInfo(fullName);

                //PU_000019CC_16_20170622_111655_720
                string szRegexPuIdDate = "PU_(?<puid>[0-9,a-z,A-Z,_]{1,})_(?<chanel>[0-9]{2})_(?<date>[0-9]{8})_(?<time>[0-9]{6}).{0,}\\.[a-z,A-Z]*";

                // The name must look like PU_<id>_<2-digit channel>_<8-digit date>_<6-digit time>,
                // then anything, then an extension; otherwise an empty string is returned and
                // callers get no folder.
                Match matchResult = Regex.Match(fileInfo.Name, szRegexPuIdDate, RegexOptions.None);
                if (!matchResult.Success)
                {
                    LogUtility.Logger.Error("文件名不匹配:" + fileInfo.Name);
                    return String.Empty;
                }

                // Leading zeros are dropped from the id, so 000019CC in the example above becomes
                // PU_19CC, the form passed to GetPuByID. The date folder comes from the file name,
                // unlike the other two builders, which use today's date.
                string szPuId = "PU_" + matchResult.Result("${puid}").TrimStart('0');
                string szDate = matchResult.Result("${date}");
                string szPuName = szPuId;
                // If the device is unknown the id doubles as the name, giving folders like
                // PU_19CC_PU_19CC.
                Pu oPu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(szPuId);
                if (null != oPu)
                {
                    szPuName = oPu.Name;
                }
                else
                {
                    LogUtility.Logger.Error("m_globalParam.garnemexSession.DefaultSession.GetPuByID fail " + szPuId);
                }

                string szExtension = fileInfo.Extension; //文件扩展名
                string szType = "Device";

                String strTempPath = String.Empty;

                // 视频文件
                if (szExtension.Equals(".mkv", StringComparison.OrdinalIgnoreCase) ||
                    szExtension.Equals(".dav", StringComparison.OrdinalIgnoreCase))
                {
                    // 视频
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Video\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".gps", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Gps\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else if (szExtension.Equals(".jpg", StringComparison.OrdinalIgnoreCase)
                    || szExtension.Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\Image\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                else
                {
                    strTempPath = String.Format("{0}{1}\\{2}_{3}\\File\\{4}",
                        m_globalParam.config.DownloadFileSavePath, szType, szPuName, szPuId, szDate);
                }
                // As in the other builders, bToTempDir only sets m_bOpen and does not change the
                // folder.
                m_bOpen = bToTempDir;
                return strTempPath;
            }
            catch (Exception ex)
            {
                LogUtility.Logger.Error(String.Format("获取目录失败:{0}", ex.Message));
            }
            return String.Empty;
        }

        /// <summary>
        /// 查找文件的本地路径
        /// </summary>
        /// <param name="puId"></param>
        /// <param name="fullName"></param>
        /// <returns></returns>
        public string getLocalFolderFromFileName(string puId, string fullName)
        {
            // Folder from getLocalPath plus the file name from ParsePathGetFileName; empty when
            // the name does not match the pattern. getLocalPath runs with bToTempDir false, so
            // this call also resets m_bOpen.
            string szFileName = BVSDKAdapter.ParsePathGetFileName(fullName, -1);
            string szPath = getLocalPath(puId, fullName);
            if (szPath.Length == 0)
            {
                return "";
            }
            szPath += "\\" + szFileName;
            return szPath;
        }

        /// <summary>
        /// 查找record录像信息
        /// </summary>
        /// <param name="remotePath"></param>
        /// <param name="fileInfo"></param>
        private bool findRecordInfo(string remotePath, ref GARNEMEX_FTP_RecordFileInfo fileInfo)
        {
            // Linear scan; the first case-insensitive match wins.
            foreach (GARNEMEX_FTP_RecordFileInfo rf in m_searchRecord)
            {
                if (rf.szFileName.Equals(remotePath, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    fileInfo = rf;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///  stop current download
        /// </summary>
        public void stopCurrentDownload()
        {
            // Acts only when both a remote name and an open transfer exist; the resume offset and
            // total size are left unchanged.
            if (m_downloadingFileName.Length == 0 || m_transferHandle == IntPtr.Zero)
            {
                return;
            }
            BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, m_transferHandle);
            m_transferHandle = IntPtr.Zero;
            m_downloadingFileName = "";
            m_currentLocalFileName = "";
        }

        public void onSessionDisconnect()
        {
            // Resets all device and download state. The transfer close is sent whenever the SDK
            // handle exists, even with a zero transfer handle, and logout happens only when an FTP
            // client exists.
            m_beforeResumeKb = 0;
            m_totalFileSize = 0;

            m_currentPuId = "";
            m_currentChannelName = "";

            m_downloadingFileName = "";
            m_currentLocalFileName = "";

            if (m_globalParam.garnemexSdkHandle != System.IntPtr.Zero)
            {
                BVSDKAdapter.ManagedLayer_BVFtpTransClose(m_globalParam.garnemexSdkHandle, m_transferHandle);
            }

            if (null != m_globalParam.cuFtp)
            {
                m_globalParam.cuFtp.logoutFtp(this.m_currentSessionHandle);
            }
            m_transferHandle = IntPtr.Zero;
            // Null rather than empty, so downloadPuFtpFile asks for a new search and
            // onGetFilterResult recreates the list.
            m_searchRecord = null;
            m_currentSessionHandle = IntPtr.Zero;
        }

        public void onTransferCloseSuccess(IntPtr hTransfer)
        {
            // Closes of other transfers are ignored.
            if (hTransfer != m_transferHandle)
            {
                return;
            }
            FileInfo fi = new FileInfo(m_currentLocalFileName);
            // The final report uses the local file's size; subtracting the resume offset here
            // cancels its addition in setTransferPercent, so the fraction is file KB over total
            // KB, e.g. 10240 KB on disk of a 10240 KB total gives 1.
            setTransferPercent(hTransfer, fi.Length / 1024F - m_beforeResumeKb,
                RecordCheckWorkingArea.EmumDownloadProgressType.DOWNLOAD_CLOSED);
            // Opens the file once when the local folder was built with bToTempDir true.
            if (m_bOpen)
            {
                m_bOpen = false;
                m_globalParam.recordDataSheet.openFile(m_currentLocalFileName, RecordCheckWorkingArea.OpenMode.OPEN_MODE_DEFAULT);
            }
            // With the handle still set, clearPuFtp closes the transfer, resets the download
            // fields and logs out, so the next search or download logs in again.
            this.clearPuFtp();
        }
    }
}
