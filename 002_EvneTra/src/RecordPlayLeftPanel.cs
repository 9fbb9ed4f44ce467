using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;

namespace EvneTra
{
    /// <summary>
    /// Left panel of the track playback page: the devices of the session, and the time span whose
    /// GPS track is played. Play looks up the device's .gps files on the storage server (SDK
    /// search, or the NRU's FTP when the search cannot be sent), downloads them, merges them into
    /// one track and hands it to RecordPlay. Devices whose track is on the map are shown bold.
    /// </summary>
    public class RecordPlayLeftPanel : UserControl
    {
        /// <summary>GPS file type bit of a file search.</summary>
        private const int FILE_TYPE_GPS = 4;

        /// <summary>One track being fetched: the device, the span, the files still to come.</summary>
        private class PlayRequest
        {
            public string puid;
            public string puName;
            public DateTime begin;
            public DateTime end;
            /// <summary>
            /// Counts the files not yet downloaded or failed. It is set when the search answers and
            /// counted down by onFileDone.
            /// </summary>
            public int pending;
            public List<string> localFiles = new List<string>();
        }

        private MonitorGlobalParam m_globalParam;
        private RecordPlayNru m_recordPlayNru;
        /// <summary>
        /// Holds one request per device id at a time; play refuses a device that is already here.
        /// </summary>
        private Dictionary<string, PlayRequest> m_requests = new Dictionary<string, PlayRequest>();
        /// <summary>
        /// Requests that went through the FTP search, keyed by the id passed as pUserData.
        /// </summary>
        private Dictionary<int, PlayRequest> m_ftpRequests = new Dictionary<int, PlayRequest>();
        private int m_lastFtpRequestId;
        private List<string> m_playingPuids = new List<string>();

        private TreeView treeViewPu;
        private Label labelBegin;
        private Label labelEnd;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private Button buttonPlay;
        private Label labelStatus;

        public RecordPlayLeftPanel(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            DateTime today = DateTime.Today;
            dateTimePickerBegin.Value = today;
            // Adds 86399 seconds to midnight, so the default span ends today at 23:59:59.
            dateTimePickerEnd.Value = today.AddSeconds(24 * 60 * 60 - 1);
            m_recordPlayNru = new RecordPlayNru(globalParam);
        }

        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        #region 设备树

        public void onSessionLoginOk(Session session)
        {
            refreshSession(session);
        }

        public void refreshSession(Session session)
        {
            // Callbacks may arrive off the UI thread. The call is queued to the UI thread and this
            // one returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Session>(refreshSession), session);
                return;
            }
            treeViewPu.BeginUpdate();
            // The tree is rebuilt from scratch, so the bold marks are restored from m_playingPuids
            // below.
            treeViewPu.Nodes.Clear();
            TreeNode sessionNode = treeViewPu.Nodes.Add(session.Name, session.Name);
            if (session.puList != null)
            {
                List<Pu> puList = new List<Pu>();
                foreach (object item in session.puList)
                {
                    Pu pu = item as Pu;
                    if (pu != null)
                    {
                        puList.Add(pu);
                    }
                }
                // Online devices first, each group by name.
                puList.Sort((a, b) => a.onlineStatus != b.onlineStatus ? (a.onlineStatus ? -1 : 1) : string.Compare(a.Name, b.Name, StringComparison.CurrentCulture));
                foreach (Pu pu in puList)
                {
                    // The node key is the device id, which is how setPuPlaying finds the nodes.
                    TreeNode node = sessionNode.Nodes.Add(pu.id, string.Format("{0}({1})", pu.Name, pu.id));
                    node.Tag = pu;
                    node.ForeColor = pu.onlineStatus ? Color.Green : Color.Gray;
                    if (m_playingPuids.Contains(pu.id))
                    {
                        node.NodeFont = new Font(treeViewPu.Font, FontStyle.Bold);
                    }
                }
            }
            sessionNode.Expand();
            treeViewPu.EndUpdate();
        }

        public void refreshSessionSearchPUList(Session session, ArrayList puList, bool bFirstResult)
        {
            // The search result list is not used; the whole tree is rebuilt from the session.
            refreshSession(session);
        }

        public void onNotifyPu(ArrayList notifyPuList)
        {
            Session session = m_globalParam.garnemexSession.DefaultSession;
            if (session != null)
            {
                // Every notification rebuilds the whole tree, whichever devices it names.
                refreshSession(session);
            }
        }

        /// <summary>The page is shown: fill the tree if it is still empty.</summary>
        public void page_Refresh()
        {
            Session session = m_globalParam.garnemexSession.DefaultSession;
            if (treeViewPu.Nodes.Count == 0 && session != null)
            {
                refreshSession(session);
            }
        }

        public void onServerDisconnect()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(onServerDisconnect));
                return;
            }
            treeViewPu.Nodes.Clear();
            // Fetches under way are dropped. Their later callbacks find no request and are
            // ignored.
            m_requests.Clear();
            m_ftpRequests.Clear();
            labelStatus.Text = "";
            m_globalParam.recordPlay.onServerDisconnect();
        }

        private void setPuPlaying(string puid, bool playing)
        {
            // Removing first keeps each device in the list at most once.
            m_playingPuids.Remove(puid);
            if (playing)
            {
                m_playingPuids.Add(puid);
            }
            foreach (TreeNode sessionNode in treeViewPu.Nodes)
            {
                TreeNode[] nodes = sessionNode.Nodes.Find(puid, false);
                foreach (TreeNode node in nodes)
                {
                    // A null NodeFont falls back to the tree's font.
                    node.NodeFont = playing ? new Font(treeViewPu.Font, FontStyle.Bold) : null;
                }
            }
        }

        #endregion

        #region RecordPlay 的通知

        /// <summary>The track of the device was closed on the map.</summary>
        public void StopGPSPlay(string puid)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(StopGPSPlay), puid);
                return;
            }
            setPuPlaying(puid, false);
        }

        /// <summary>
        /// True when a track of the same device is already open; refpuName then names the device.
        /// </summary>
        public bool checkPuGpsExist(XmlGPS xmlGPS, ref string refpuName)
        {
            foreach (RecordPlayReplaceDialog dlg in m_globalParam.recordPlay.m_DialogList)
            {
                if (dlg.szPUID == xmlGPS.PuID)
                {
                    refpuName = puName(xmlGPS.PuID, xmlGPS.PuName);
                    return true;
                }
            }
            return false;
        }

        private string puName(string puid, string defaultName)
        {
            Session session = m_globalParam.garnemexSession.DefaultSession;
            Pu pu = session == null ? null : session.GetPuByID(puid);
            if (pu != null)
            {
                return pu.Name;
            }
            // Prefers the session's name for the device, then the given name, then the id.
            return string.IsNullOrEmpty(defaultName) ? puid : defaultName;
        }

        #endregion

        #region 查询

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // The session node has no Pu tag, so selecting it counts as no selection.
            Pu pu = treeViewPu.SelectedNode == null ? null : treeViewPu.SelectedNode.Tag as Pu;
            if (pu == null)
            {
                showMessage(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择设备"));
                return;
            }
            play(pu.id, pu.Name, dateTimePickerBegin.Value, dateTimePickerEnd.Value);
        }

        private void treeViewPu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is Pu)
            {
                // Plays the selected node, as the button does.
                buttonPlay_Click(sender, e);
            }
        }

        /// <summary>
        /// Starts fetching the track of one device for the span. Refused while the same device is
        /// being fetched, when the span is empty or reversed, and with no session.
        /// </summary>
        private void play(string puid, string name, DateTime begin, DateTime end)
        {
            // Equal times are refused as well.
            if (begin >= end)
            {
                showMessage(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "开始时间, 结束时间错误"));
                return;
            }
            Session session = m_globalParam.garnemexSession.DefaultSession;
            // Shows no message, so a second Play for a device being fetched is dropped silently.
            if (session == null || m_requests.ContainsKey(puid))
            {
                return;
            }
            PlayRequest request = new PlayRequest { puid = puid, puName = name, begin = begin, end = end };
            // Registered before the search so the response can be matched to it.
            m_requests[puid] = request;
            labelStatus.Text = MultiLanguage.ConvertString2("RecordPlayLeftPanel", "正在查询...");

            GARNEMEX_SearchInfo searchInfo = new GARNEMEX_SearchInfo();
            searchInfo.iPostition = 0;
            searchInfo.iCount = BVSearchLogAdapt.GARNEMEX_SearchConst.GARNEMEX_SEARCH_FILE_MAX;
            searchInfo.iType = (int)BVSearchLogAdapt.GARNEMEX_SearchType.GARNEMEX_SEARCH_LIST;
            BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter = new BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
            fileFilter.puID = puid;
            fileFilter.iChannelIndex = -1;
            fileFilter.iTimeBegin = SearchFile.getSec(begin);
            fileFilter.iTimeEnd = SearchFile.getSec(end);
            fileFilter.iFileType = FILE_TYPE_GPS;
            // The request travels as user data and comes back in onGetSearchResponse. On success,
            // the rest happens there.
            if (BVSDKAdapter.SUCCEEDED(SearchFile.SearchOnNru(m_globalParam.garnemexSdkHandle, session.session, searchInfo, fileFilter, request)))
            {
                return;
            }

            // The search cannot be sent: ask the storage server's FTP instead.
            NruList.Nru nru = m_globalParam.nruList.getNru();
            // Ids only grow, so a late callback of an old FTP search cannot reach a newer request.
            int id = ++m_lastFtpRequestId;
            CFtpInterface.SearchFileParam searchParam = new CFtpInterface.SearchFileParam();
            searchParam.puid = puid;
            searchParam.iIndex = -1;
            searchParam.beginTime = begin;
            searchParam.endTime = end;
            searchParam.type = FILE_TYPE_GPS;
            // The id, not the request, is carried through the FTP layer and looked up in
            // m_ftpRequests.
            searchParam.pUserData = (IntPtr)id;
            // Added before the search is sent, so its answer finds the request.
            m_ftpRequests[id] = request;
            if (nru == null || m_recordPlayNru.SearchNRU(nru.id, searchParam) != RecordPlayNru.RecordPlayResult.OK)
            {
                m_ftpRequests.Remove(id);
                // finish also drops the request from m_requests, so the device can be played
                // again.
                finish(request, MultiLanguage.ConvertString("SHOW_BOX_MSG", "SEARCH_FAILED", "查询文件失败"));
            }
        }

        /// <summary>Result of the SDK file search started by play.</summary>
        public void onGetSearchResponse(string szTargetId, BVSearchResponse searchResponse, IntPtr pUserData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, BVSearchResponse, IntPtr>(onGetSearchResponse), szTargetId, searchResponse, pUserData);
                return;
            }
            object userData = SearchFile.GetUserDataByIndex((int)pUserData, true);
            PlayRequest request = userData is SearchCommon.SearchUserData ? ((SearchCommon.SearchUserData)userData).userData as PlayRequest : null;
            // Dropped when the request was finished, or cleared on disconnect, in the meantime.
            if (request == null || !m_requests.ContainsKey(request.puid))
            {
                return;
            }
            List<string> files = new List<string>();
            if (searchResponse.fileInfo != null)
            {
                foreach (BVSearchLogAdapt.GARNEMEX_Search_FileInfo info in searchResponse.fileInfo)
                {
                    if (info.filePath.EndsWith(".gps", StringComparison.OrdinalIgnoreCase))
                    {
                        files.Add(info.filePath);
                    }
                }
            }
            // Set before any download starts, so downloads that cannot start count down at once.
            // With three files, one of which fails to start, the track waits for two completions.
            request.pending = files.Count;
            if (files.Count == 0)
            {
                finish(request, MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果"));
                return;
            }
            labelStatus.Text = MultiLanguage.ConvertString2("RecordPlayLeftPanel", "正在下载...");
            foreach (string file in files)
            {
                if (!BVSDKAdapter.SUCCEEDED(m_recordPlayNru.DownloadFileThroughNewFtp(szTargetId, request.puid, file, false)))
                {
                    // A download that cannot start counts as a failed file.
                    onFileDone(request, null);
                }
            }
        }

        /// <summary>Result of the FTP search on the storage server.</summary>
        public void onGetRecordFile(bool bResult, ArrayList records, IntPtr pUserData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool, ArrayList, IntPtr>(onGetRecordFile), bResult, records, pUserData);
                return;
            }
            PlayRequest request;
            if (!m_ftpRequests.TryGetValue((int)pUserData, out request))
            {
                return;
            }
            List<GARNEMEX_FTP_RecordFileInfo> files = new List<GARNEMEX_FTP_RecordFileInfo>();
            foreach (GARNEMEX_FTP_RecordFileInfo info in records)
            {
                if (info.szFileName.EndsWith(".gps", StringComparison.OrdinalIgnoreCase))
                {
                    files.Add(info);
                }
            }
            // Set before the result is checked; a failed search ends the request at once.
            request.pending = files.Count;
            if (!bResult || files.Count == 0)
            {
                m_ftpRequests.Remove((int)pUserData);
                finish(request, MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果"));
                return;
            }
            labelStatus.Text = MultiLanguage.ConvertString2("RecordPlayLeftPanel", "正在下载...");
            foreach (GARNEMEX_FTP_RecordFileInfo info in files)
            {
                if (m_recordPlayNru.downloadNruFtpFile(info, pUserData) != RecordPlayNru.RecordPlayResult.OK)
                {
                    onFtpFileDone(pUserData, null);
                }
            }
        }

        public void onQueryFaild(IntPtr hFtpHandle, IntPtr pUserData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IntPtr, IntPtr>(onQueryFaild), hFtpHandle, pUserData);
                return;
            }
            PlayRequest request;
            if (m_ftpRequests.TryGetValue((int)pUserData, out request))
            {
                m_ftpRequests.Remove((int)pUserData);
                finish(request, MultiLanguage.ConvertString("SHOW_BOX_MSG", "SEARCH_FAILED", "查询文件失败"));
            }
        }

        #endregion

        #region 下载

        public void onFtpDownloadOK(string localFileName, string remoteFileName, float percent, IntPtr pUserData)
        {
            // onFtpFileDone moves the work to the UI thread.
            onFtpFileDone(pUserData, localFileName);
        }

        public void onFtpDownloadGpsFaild(IntPtr pUserData)
        {
            onFtpFileDone(pUserData, null);
        }

        public void onFtpDownloadProgress(string localFileName, string remoteFileName, int percent, IntPtr pUserData)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string, int, IntPtr>(onFtpDownloadProgress), localFileName, remoteFileName, percent, pUserData);
                return;
            }
            labelStatus.Text = string.Format("{0} {1}%", System.IO.Path.GetFileName(remoteFileName), percent);
        }

        /// <summary>A file of the new file transfer is finished, well or not.</summary>
        public void onDownloadAGpsFileComplete(bool bSuccess, string szLocalPath, string szRemotePath, string szPuid, int iEventCode, int iResult)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool, string, string, string, int, int>(onDownloadAGpsFileComplete), bSuccess, szLocalPath, szRemotePath, szPuid, iEventCode, iResult);
                return;
            }
            PlayRequest request;
            if (m_requests.TryGetValue(szPuid, out request))
            {
                // Matched by device id, because this transfer reports the device rather than the
                // request id.
                onFileDone(request, bSuccess ? szLocalPath : null);
            }
        }

        private void onFtpFileDone(IntPtr pUserData, string localFile)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IntPtr, string>(onFtpFileDone), pUserData, localFile);
                return;
            }
            PlayRequest request;
            if (m_ftpRequests.TryGetValue((int)pUserData, out request))
            {
                // The id is dropped with the last file, when onFileDone brings pending to 0.
                // Callbacks after that are ignored.
                if (request.pending <= 1)
                {
                    m_ftpRequests.Remove((int)pUserData);
                }
                onFileDone(request, localFile);
            }
        }

        /// <summary>
        /// Counts one file of the request as done (localFile null: failed). After the last one the
        /// downloaded files are merged and the track is played.
        /// </summary>
        private void onFileDone(PlayRequest request, string localFile)
        {
            if (localFile != null)
            {
                request.localFiles.Add(localFile);
            }
            // Failed files count down too, so the track plays with whatever files came through.
            request.pending--;
            if (request.pending > 0)
            {
                return;
            }
            System.Xml.XmlDocument gpsXml = null;
            // If nothing was downloaded or the merge fails, the whole request fails.
            if (request.localFiles.Count == 0 || !XmlGPS.MergeMutiGPSFile(request.localFiles.ToArray(), ref gpsXml))
            {
                finish(request, MultiLanguage.ConvertString("SHOW_BOX_MSG", "DOWNLOAD_GPS_FILE_FAIL", "下载GPS文件失败"));
                return;
            }
            // finish runs before loading, so the device can be requested again even when loading
            // fails. A null error shows no message.
            finish(request, null);
            if (m_globalParam.recordPlay.LoadPlayBackXmlObj(gpsXml, request.puName, new RecordPlayProcessBar.Ticks(request.begin.Ticks, request.end.Ticks)))
            {
                // The device turns bold only when the track was loaded on the map.
                setPuPlaying(request.puid, true);
            }
        }

        private void finish(PlayRequest request, string error)
        {
            m_requests.Remove(request.puid);
            labelStatus.Text = "";
            if (error != null)
            {
                // The device name is put in front of the error.
                showMessage(request.puName + " " + error);
            }
        }

        #endregion

        private void showMessage(string text)
        {
            m_globalParam.cuToInterface.showMessageBox(new EventRecord(text), CuToInterface.SHOW_MSG_TYPE.WARNING);
        }

        private void InitializeComponent()
        {
            this.treeViewPu = new TreeView();
            this.labelBegin = new Label();
            this.labelEnd = new Label();
            this.dateTimePickerBegin = new DateTimePicker();
            this.dateTimePickerEnd = new DateTimePicker();
            this.buttonPlay = new Button();
            this.labelStatus = new Label();
            Panel panelFilter = new Panel();
            this.SuspendLayout();
            this.treeViewPu.Dock = DockStyle.Fill;
            this.treeViewPu.HideSelection = false;
            this.treeViewPu.Name = "treeViewPu";
            this.treeViewPu.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewPu_NodeMouseDoubleClick);
            panelFilter.Dock = DockStyle.Bottom;
            panelFilter.Height = 150;
            panelFilter.Name = "panelFilter";
            this.labelBegin.Location = new Point(5, 8);
            this.labelBegin.Name = "labelBegin";
            this.labelBegin.Size = new Size(180, 16);
            this.labelBegin.Text = "开始时间:";
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new Point(5, 26);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Width = 170;
            this.labelEnd.Location = new Point(5, 52);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new Size(180, 16);
            this.labelEnd.Text = "结束时间:";
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new Point(5, 70);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Width = 170;
            this.buttonPlay.Location = new Point(5, 98);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new Size(100, 25);
            this.buttonPlay.Text = "轨迹回放";
            this.buttonPlay.Click += new EventHandler(this.buttonPlay_Click);
            this.labelStatus.Location = new Point(5, 128);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(180, 16);
            panelFilter.Controls.AddRange(new Control[] { this.labelBegin, this.dateTimePickerBegin, this.labelEnd, this.dateTimePickerEnd, this.buttonPlay, this.labelStatus });
            this.Controls.Add(this.treeViewPu);
            this.Controls.Add(panelFilter);
            this.Name = "RecordPlayLeftPanel";
            this.Size = new Size(190, 500);
            this.ResumeLayout(false);
        }
    }
}
