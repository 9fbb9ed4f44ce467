/*
 * Lists files from search responses as fixed-height rows and downloads them one at a time into a
 * per-item folder under the configured save path. onGetSearchResponse adds rows, replacing
 * same-named rows that are not downloading, then starts the first new row when nothing is in
 * progress. DownloadFile opens a transfer with the current row as user data. The open-event and
 * progress callbacks update that row, and finish or failure moves CurrentDownloadFileItem to the
 * next row and downloads it, so the queue walks down the list until its end. Closing the window
 * only hides it, and a session disconnect empties the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SelraRix;
using static SelraRix.BVSDKAdapter;
using static SelraRix.CuToInterface;
using static SelraRix.Event;

using EvneTra;
using static SelraRix.FileTransferNew;

using System.Drawing.Design;

using System.Resources;
using static SelraRix.UserGroupInfo;
using System.Net.Sockets;


namespace EvneTra
{
    public class FormDownloadManage : Form
    {
        /// <summary>
        /// Vertical step between rows: each new row sits this far below the last one, and removing
        /// a row shifts every later row up by the same amount.
        /// </summary>
        private const int FILE_ITEM_HEIGHT = 52;//下载文件列表项高度

        private System.ComponentModel.IContainer components = null;
        private UCDownloadFileItemList m_ucDownloadFileItemList = null;//下载文件列表
        private UCDownloadFileItem m_currentDownloadFileItem = null;//当前下载文件
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Filled by FileTransferOpen through its ref argument in DownloadFile, and closed again by
        /// PauseDownload.
        /// </summary>
        public IntPtr m_hTransfer = IntPtr.Zero;  //文件传输句柄

        /// <summary>
        /// Both callbacks are created once and kept in fields, so every transfer reuses the same
        /// delegate instances and the form holds a reference to them while transfers run.
        /// </summary>
        DeleOpenTransferEvent deleOnTransferOpenEvent = null;
        DeleTickTransProgress deleOnTransProgress = null;

        public FormDownloadManage(MonitorGlobalParam globalParam)
        {
            // InitializeComponent must run first because BuildUCDownloadFileItemList sizes the
            // list from the form's Size, which is set here from ClientSize.
            InitializeComponent();
            BuildUCDownloadFileItemList();
            m_globalParam = globalParam;
            m_currentDownloadFileItem = null;
            m_hTransfer = IntPtr.Zero;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks FormClosing, so the close button hides the form instead of destroying it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormDownloadManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(754, 596);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormDownloadManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDownloadManage_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The row being transferred; null means idle, and onGetSearchResponse starts a new run
        /// only in that state.
        /// </summary>
        private UCDownloadFileItem CurrentDownloadFileItem
        {
            get { return m_currentDownloadFileItem; }
            set { m_currentDownloadFileItem = value; }
        }

        public MonitorGlobalParam GetGloabalParam()
        {
            return m_globalParam;
        }

        /// <summary>
        /// 构建下载文件列表
        /// </summary>
        private void BuildUCDownloadFileItemList()
        {
            m_ucDownloadFileItemList = new UCDownloadFileItemList();
            m_ucDownloadFileItemList.Dock = DockStyle.Fill;
            // Rows take their width from this list's Size when they are created, so the list is
            // given the form's size up front.
            m_ucDownloadFileItemList.Size = new System.Drawing.Size(Size.Width, Size.Height);
            this.Controls.Add(m_ucDownloadFileItemList);
        }

        /// <summary>
        /// 添加下载文件列表项
        /// </summary>
        /// <param name="searchFileInfo"></param>
        private void AddUCDownloadFileItem(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_FileInfo searchFileInfo)
        {
            if (m_ucDownloadFileItemList != null)
            {
                // Rows are matched by the file-name part after the last '/', so two remote paths
                // ending in the same name count as duplicates.
                UCDownloadFileItem iSameItem = FindUCDownloadFileItem(GetSingleFileName(searchFileInfo.filePath));
                if (iSameItem != null)
                {
                    // A duplicate that is still downloading is kept and the new row is added after
                    // it, so both rows then exist.
                    if (iSameItem.EDownloadStatus != UCDownloadFileItem.DownLoadStatus.Downloading)
                    {
                        DeleteUCDownloadFileItem(iSameItem);
                    }
                }

                int singleHeight = FILE_ITEM_HEIGHT;
                UCDownloadFileItem ucDownloadFileItem = new UCDownloadFileItem(m_globalParam, searchFileInfo);
                // Anchoring to the right lets each row stretch when the list's width changes.
                ucDownloadFileItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                int itemCount = m_ucDownloadFileItemList.Controls.Count;
                ucDownloadFileItem.Size = new System.Drawing.Size(m_ucDownloadFileItemList.Size.Width, singleHeight);
                if (itemCount > 0)
                {
                    // A new row goes one step below the last control. With rows at Y 0, 52 and
                    // 104, the next row lands at 156.
                    ucDownloadFileItem.Location = new System.Drawing.Point(m_ucDownloadFileItemList.Location.X, m_ucDownloadFileItemList.Controls[itemCount - 1].Location.Y + singleHeight);
                }
                else
                {
                    // Only reached with no rows, so itemCount is 0 and the first row sits at Y 0.
                    ucDownloadFileItem.Location = new System.Drawing.Point(m_ucDownloadFileItemList.Location.X, itemCount * singleHeight);
                }
                m_ucDownloadFileItemList.Controls.Add(ucDownloadFileItem);
            }
        }

        /// <summary>
        /// 查找UCDownloadFileItem
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private UCDownloadFileItem FindUCDownloadFileItem(string fileName)
        {
            // Returns the first row whose file name equals fileName, or null when there is no list
            // or no match.
            UCDownloadFileItem iItem = null;
            if (m_ucDownloadFileItemList != null)
            {
                for (int i = 0; i < m_ucDownloadFileItemList.Controls.Count; i++)
                {
                    UCDownloadFileItem item = (UCDownloadFileItem)m_ucDownloadFileItemList.Controls[i];
                    if (fileName.Equals(item.GetFileName()))
                    {
                        iItem = item;
                        break;
                    }
                }
            }
            return iItem;
        }

        /// <summary>
        /// 删除下载文件列表项
        /// </summary>
        /// <param name="dldFileItem"></param>
        private void DeleteUCDownloadFileItem(UCDownloadFileItem dldFileItem)
        {
            // Rows after the removed one move up by FILE_ITEM_HEIGHT. Removing the row at Y 52
            // from rows at 0, 52 and 104 moves the last row to 52.
            int itemIndex = m_ucDownloadFileItemList.Controls.IndexOf(dldFileItem);
            m_ucDownloadFileItemList.Controls.Remove(dldFileItem);
            for (int i = itemIndex; i < m_ucDownloadFileItemList.Controls.Count; i++)
            {
                UCDownloadFileItem item = (UCDownloadFileItem)m_ucDownloadFileItemList.Controls[i];
                item.Location = new System.Drawing.Point(item.Location.X, item.Location.Y - FILE_ITEM_HEIGHT);
            }
        }

        /// <summary>
        /// 选择文件下载列表项
        /// </summary>
        /// <param name="ucDownloadFileItem"></param>
        /// <returns></returns>
        public UCDownloadFileItem SelectUCDownloadFileItem(UCDownloadFileItem ucDownloadFileItem)
        {
            // Returns null for a null item or one that is not in this list. Otherwise it clears
            // every selected row first, so at most one row stays selected.
            if (ucDownloadFileItem == null || m_ucDownloadFileItemList == null)
            {
                return null;
            }
            if (!m_ucDownloadFileItemList.Controls.Contains(ucDownloadFileItem))
            {
                return null;
            }
            for (int i = 0; i < m_ucDownloadFileItemList.Controls.Count; i++)
            {
                UCDownloadFileItem item = (UCDownloadFileItem)m_ucDownloadFileItemList.Controls[i];
                if (item != null && item.Selected)
                {
                    item.CancelItemSelected();
                }
            }
            ucDownloadFileItem.ItemSelected();
            return ucDownloadFileItem;
        }

        public void onGetSearchResponse(string szTargetId, SelraRix.BVSearchResponse searchResponse)
        {
            // Only type-1 responses with at least one file add rows. Any other response shows the
            // "no result" message instead.
            if (searchResponse.searchInfo.iType == 1
                && searchResponse.fileInfo != null && searchResponse.fileInfo.Count > 0)
            {
                int oldCtrollCount = m_ucDownloadFileItemList.Controls.Count;
                // The old rows are copied before adding because AddUCDownloadFileItem may delete
                // some of them as duplicates.
                List<Control> oldItems = new List<Control>();
                foreach (Control c in m_ucDownloadFileItemList.Controls)
                {
                    oldItems.Add(c);
                }
                for (int i = 0; i < searchResponse.fileInfo.Count; i++)
                {
                    AddUCDownloadFileItem(searchResponse.fileInfo[i]);
                }
                // Old rows that were replaced are gone, so only the remaining old rows come first.
                oldCtrollCount = 0;
                // New rows are appended, so the count of surviving old rows is the index of the
                // first new row. With 2 old rows, one replaced, and 3 files added, 1 old row
                // survives and index 1 is the first new file.
                foreach (Control c in oldItems)
                {
                    if (m_ucDownloadFileItemList.Controls.Contains(c))
                    {
                        oldCtrollCount++;
                    }
                }

                // Without a save path the new rows stay listed, but the form is not shown and no
                // download starts.
                if (m_globalParam.config.DownloadFileSavePath.Length == 0)
                {
                    string msg = MultiLanguage.ConvertString("RecordCheckControl", "NO_VIDEO_SAVE_PATH", "请先设置下载录像保存路径");
                    CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    return;
                }

                Show();
                // When a download is already running, no new download starts here. The new rows
                // come after the current one, so GetNextDownloadItem reaches them later.
                if (CurrentDownloadFileItem == null)
                {
                    // The index is clamped so that it never points past the last row.
                    if (oldCtrollCount >= m_ucDownloadFileItemList.Controls.Count)
                    {
                        oldCtrollCount = m_ucDownloadFileItemList.Controls.Count - 1;
                    }
                    CurrentDownloadFileItem = (UCDownloadFileItem)m_ucDownloadFileItemList.Controls[oldCtrollCount];
                    DownloadFile();
                }
            }
            else
            {
                string msg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(msg), SHOW_MSG_TYPE.SHOW_MSG_INFOR);
            }
        }

        /// <summary>
        /// 获取单个元素的索引
        /// </summary>
        /// <param name="dldFileItem"></param>
        /// <returns></returns>
        private int GetItemIndex(UCDownloadFileItem dldFileItem)
        {
            // Uses reference equality against the list's controls. It returns -1 for a null item,
            // an empty list, or a row that has been removed.
            int index = -1;
            if (m_ucDownloadFileItemList != null && m_ucDownloadFileItemList.Controls.Count > 0)
            {
                for (int i = 0; i < m_ucDownloadFileItemList.Controls.Count; i++)
                {
                    if (dldFileItem == m_ucDownloadFileItemList.Controls[i])
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void DownloadFile()
        {
            // Needs a default session and a current row. Otherwise nothing happens and the queue
            // stops where it is.
            if (m_globalParam.garnemexSession.DefaultSession == null
                || CurrentDownloadFileItem == null)
            {
                return;
            }

            /// 初始化文件传输状态
            CurrentDownloadFileItem.IsManualStop = false;
            string remoteFileName = CurrentDownloadFileItem.RemoteFileName;
            GARNEMEX_File_TransferParam param = new GARNEMEX_File_TransferParam();

            param.hSession = m_globalParam.garnemexSession.DefaultSession.session;
            // A null local path means the target would resolve outside the voiceCallRecord folder.
            // It is reported as a failure, which also advances to the next row.
            string localFile = GetLocalStorageFile(remoteFileName);
            if (string.IsNullOrEmpty(localFile))
            {
                onDownLoadFileFailed(IntPtr.Zero, IntPtr.Zero, SelraRix.FileTransferNew.FTPVersion.FTP_NGP);
                return;
            }
            param.szRemoteFilePathName = remoteFileName;
            param.szLocalFilePathName = localFile;
            param.szTargetID = CurrentDownloadFileItem.SearchFileInfo.sourceID;
            param.reTransferType = ReTransferType.en_UpCenter;
            // The parameter object is stored on the row so the callbacks can fetch and release it
            // when the transfer ends.
            CurrentDownloadFileItem.userData = param;

            if (deleOnTransferOpenEvent == null)
            {
                deleOnTransferOpenEvent = new SelraRix.FileTransferNew.DeleOpenTransferEvent(this.OnTransferOpenEvent);
            }
            if (deleOnTransProgress == null)
            {
                deleOnTransProgress = new SelraRix.FileTransferNew.DeleTickTransProgress(this.OnTickTransProgress);
            }
            // The current row is passed as user data and comes back as userData in both callbacks.
            // The handle is written into m_hTransfer.
            int iRet = m_globalParam.fileTransNew.FileTransferOpen(ref m_hTransfer, param, deleOnTransferOpenEvent, deleOnTransProgress, CurrentDownloadFileItem);
            if (!iRet.SUCCEEDED())
            {
                // On a failed open, the failure handler marks the row and may already start the
                // next row before this transfer's parameters are released.
                CurrentDownloadFileItem.errorDes = iRet.ToString();
                onDownLoadFileFailed(IntPtr.Zero, IntPtr.Zero, SelraRix.FileTransferNew.FTPVersion.FTP_NGP);
                param.Release();
            }
        }

        public int PauseDownload(IntPtr hTransfer)
        {
            // Closes the transfer stored in m_hTransfer and returns the library's result code.
            int result = m_globalParam.fileTransNew.FileTransferClose(m_hTransfer);
            return result;
        }
        /// <summary>
        /// 获取本地全路径文件
        /// </summary>
        /// <param name="szRemotePath"></param>
        /// <returns></returns>
        private string GetLocalStorageFile(string szRemotePath)
        {
            // The local path is built as save path + "voiceCallRecord\" + the current row's desc1
            // + "\" + the file name.
            string remoteFileName = GetSingleFileName(szRemotePath);
            string localPath = GetLocalVoiceCallRecordPath();
            string localFile = localPath + remoteFileName;
            string baseFolder = m_globalParam.config.DownloadFileSavePath + "voiceCallRecord\\";
            // Both the folder and the file must resolve under the base folder. A desc1 or file
            // name whose ".." segments lead outside it yields null, and no directory is created.
            if (!IsUnderFolder(baseFolder, localPath) || !IsUnderFolder(baseFolder, localFile))
            {
                return null;
            }
            if (!Directory.Exists(localPath))
            {
                Directory.CreateDirectory(localPath);
            }

            if (CurrentDownloadFileItem != null)
            {
                // Records the final local path on the row so the row knows where its file is
                // stored.
                CurrentDownloadFileItem.SetLocalFileName(localFile);
            }
            return localFile;
        }

        private static bool IsUnderFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(baseFolder);
            // The trailing separator keeps a sibling such as "voiceCallRecord2" from matching the
            // base "voiceCallRecord" by prefix alone.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            // Both sides are full paths, so relative segments are resolved before the
            // case-insensitive prefix test.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取本地存储语音呼叫记录路径
        /// </summary>
        /// <returns></returns>
        private string GetLocalVoiceCallRecordPath()
        {
            string path = m_globalParam.config.DownloadFileSavePath + "voiceCallRecord\\";
            if (CurrentDownloadFileItem != null)
            {
                // Without a current row the path stops at the voiceCallRecord folder.
                path += CurrentDownloadFileItem.SearchFileInfo.desc1 + "\\";
            }
            return path;
        }

        /// <summary>
        /// 获取单个文件名
        /// </summary>
        /// <param name="remoteFileName"></param>
        /// <returns></returns>
        private string GetSingleFileName(string remoteFileName)
        {
            if (remoteFileName.Length <= 0)
            {
                return null;
            }
            // LastIndexOf returns -1 when there is no '/', so the whole string is kept.
            // "a/b/c.wav" gives "c.wav".
            return remoteFileName.Substring(remoteFileName.LastIndexOf("/") + 1);
        }

        internal void OnTransferOpenEvent(IntPtr hTransfer
                                    , int iEventCode
                                    , int iResult
                                    , Object userData
                                    , string strNruId)
        {
            // userData is the row passed to FileTransferOpen, so these updates reach that row even
            // if CurrentDownloadFileItem has moved on.
            UCDownloadFileItem DldFileItem = (UCDownloadFileItem)userData;
            GARNEMEX_File_TransferParam param = (GARNEMEX_File_TransferParam)(DldFileItem.userData);
            // Only code 1 (start) and code 3 (end) are handled. Any other event code is ignored.
            switch (iEventCode)
            {
                case 1:// 传输开始
                    if (!iResult.SUCCEEDED())
                    {
                        DldFileItem.errorDes = iResult.ToString();
                        onDownLoadFileFailed(System.IntPtr.Zero, System.IntPtr.Zero, SelraRix.FileTransferNew.FTPVersion.FTP_NGP);
                        return;
                    }
                    DldFileItem.EDownloadStatus = UCDownloadFileItem.DownLoadStatus.Downloading;
                    break;
                case 3:// 传输结束
                    if (iResult.SUCCEEDED())
                    {
                        DldFileItem.EDownloadStatus = UCDownloadFileItem.DownLoadStatus.Downloaded;
                        onDownloadFileFinish(System.IntPtr.Zero, System.IntPtr.Zero, DldFileItem, SelraRix.FileTransferNew.FTPVersion.FTP_NGP);
                    }
                    else if (DldFileItem.IsManualStop)// 手动停止传输.
                    {
                        DldFileItem.IsManualStop = false;
                    }
                    else
                    {
                        DldFileItem.errorDes = iResult.ToString();
                        onDownLoadFileFailed(System.IntPtr.Zero, System.IntPtr.Zero, SelraRix.FileTransferNew.FTPVersion.FTP_NGP);
                    }
                    // Every end event releases the transfer parameters, whether the transfer
                    // succeeded, was stopped or failed.
                    param.Release();
                    break;
            }
        }

        /// <summary>
        /// 刷新下载进度
        /// </summary>
        /// <param name="transferInfo"></param>
        /// <param name="userData"></param>
        private void OnTickTransProgress(SelraRix.BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo, object userData)
        {
            UCDownloadFileItem DldFileItem = (UCDownloadFileItem)userData;
            GARNEMEX_File_TransferParam param = (GARNEMEX_File_TransferParam)DldFileItem.userData;
            // Progress at 100% is skipped. Completion is reported through the end event instead.
            if (transferInfo.iTransferBytes == transferInfo.iTotalBytes)//传输进度已经结束.
            {
                return;
            }
            procFtpOnTransferProgress(System.IntPtr.Zero, transferInfo.iTransferBytes, transferInfo.iTotalBytes, System.IntPtr.Zero);
        }

        /// <summary>
        /// 处理传输过程操作
        /// </summary>
        /// <param name="hTransfer"></param>
        /// <param name="receivedKb"></param>
        /// <param name="totalKb"></param>
        /// <param name="pUserData"></param>
        private void procFtpOnTransferProgress(IntPtr hTransfer, uint receivedKb, uint totalKb, IntPtr pUserData)
        {
            // Progress is applied to CurrentDownloadFileItem, not to the row in the callback's
            // user data.
            if (CurrentDownloadFileItem != null)
            {
                CurrentDownloadFileItem.SetDownloadProgress(receivedKb, totalKb);
            }
        }

        /// <summary>
        /// 获取下一个要下载的文件，如果有的话
        /// </summary>
        private void GetNextDownloadItem()
        {
            // After a finish or failure, the row that follows the current one starts next. When
            // the current row is missing or last, the current row is cleared, so a later search
            // response can start a new run.
            int currentDldIndex = GetItemIndex(CurrentDownloadFileItem);
            if ((-1 != currentDldIndex) 
                && (m_ucDownloadFileItemList != null) 
                && (currentDldIndex + 1 < m_ucDownloadFileItemList.Controls.Count))
            {
                CurrentDownloadFileItem = (UCDownloadFileItem)m_ucDownloadFileItemList.Controls[currentDldIndex + 1];
                // DownloadFile can fail at once and call back into the failure handler, so
                // consecutive failing rows are stepped through one after another.
                DownloadFile();
            }
            else
            {
                CurrentDownloadFileItem = null;
            }
        }

        /// <summary>
        /// 下载文件完成
        /// </summary>
        private void onDownloadFileFinish(IntPtr hTransferHandle, IntPtr pUserData, object conferenceFile, FTPVersion fv = 0)
        {
            Console.WriteLine("下载成功");
            if (CurrentDownloadFileItem != null)
            {
                // The row is marked successful before the queue advances, because advancing
                // replaces CurrentDownloadFileItem.
                CurrentDownloadFileItem.OnTransferSuccessful();
                GetNextDownloadItem();
            }
        }

        /// <summary>
        /// 下载文件失败
        /// </summary>
        private void onDownLoadFileFailed(IntPtr hTransferHandle, IntPtr pUserData, FTPVersion fv = 0)
        {
            Console.WriteLine("下载失败");

            if (CurrentDownloadFileItem != null)
            {
                // The row is marked failed before the queue advances, for the same reason as in
                // the success handler.
                CurrentDownloadFileItem.OnTransferFaild();
                GetNextDownloadItem();
            }
        }

        public void onSessionDisconnect()
        {
            if (m_ucDownloadFileItemList != null)
            {
                // All rows are removed and the current row is cleared, so the next search response
                // starts downloading from its first row.
                m_ucDownloadFileItemList.Controls.Clear();
            }
            CurrentDownloadFileItem = null;
            Visible = false;
        }

        private void FormDownloadManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its rows alive, so a later Show() reuses the
            // same list and transfer state.
            e.Cancel = true;
            Visible = false;
        }
    }
}
