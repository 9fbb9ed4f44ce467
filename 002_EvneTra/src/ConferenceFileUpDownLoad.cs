/*
 * Queues chat picture, file and voice transfers for one group conference or one peer chat, and
 * runs them one at a time, either through the newer transfer API on the global parameters or
 * through an FTP interface driven by login callbacks. Each public entry method wraps its request
 * in a ConferenceFile, stores it on the dialog control, appends it to uploadArray and calls
 * loadFile, which starts a waiting item only when none is in flight. Open, progress, close and
 * failure callbacks find the dialog again from the window handle kept in the item, update it, send
 * the IM message after an upload, remove the item and call loadFile again for the next one. The
 * instance's load type, file type and chat type choose every branch, and retryTransfer re-enters
 * the same entry methods from an item's stored fields.
 */
using static EvneTra.Conference;
using SelraRix;
using static SelraRix.Event;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// One instance serves one file type, chosen at construction, and one load direction. The
    /// uploadArray queue and the currentFileData, m_imFile, m_remoteFileName and m_localFileName
    /// fields are shared by all its callbacks, so at most one item per instance is marked as
    /// transferring.
    /// </summary>
    public class ConferenceFileUpDownLoad
    {
        /// <summary>
        /// Picks the local storage folder for downloads and the IM message type sent after an
        /// upload. CONF_AUDIO is handled like AUDIO on upload and on failure, but the download
        /// branches only test AUDIO.
        /// </summary>
        public enum FileType
        {
            FILE,// 文件
            PICTURE, // 图片
            AUDIO, // 语音
            CONF_AUDIO // 纪要里的语音
        }

        /// <summary>
        /// GROUP sends through the conference id and ConferenceDialogReceivedItem dialogs; P2P
        /// sends through the peer account and P2PTalkMsgDialog dialogs.
        /// </summary>
        public enum ChatType
        {
            GROUP,
            P2P
        }

        /// <summary>
        /// Checked by loadFile and by the finish handlers to choose between upload and download.
        /// </summary>
        public enum LoadType
        {
            DOWNLOAD,
            UPLOAD
        }

        /// <summary>
        /// One queued transfer request. It carries either a conference (group) or a peer account
        /// with apply id (P2P), plus the handle of the dialog control that displays it. isDownload
        /// chooses the branch in retryTransfer, and isUploadingOrDownloading marks the item that
        /// holds the queue.
        /// </summary>
        public class ConferenceFile
        {
            public Conference.Conf DesConf;
            /// <summary>
            /// Window handle of the dialog control; callbacks turn it back into the control with
            /// Control.FromHandle, which gives null once no control owns the handle.
            /// </summary>
            public IntPtr ptUserData;
            public string FilePath;
            /// <summary>
            /// Remote file description: downloads read its FilePath and ID, and audio uploads copy
            /// its size and duration into the sent message.
            /// </summary>
            public GARNEMEX_IM_File m_imFile;
            public Boolean isDownload;
            /// <summary>
            /// Set to retryTransfer of the creating instance when the item is first made, so a
            /// retry goes back to an instance with the same file and chat type.
            /// </summary>
            public DeleRetry retry;
            /// <summary>
            /// Holds the GARNEMEX_File_TransferParam built for the new API, so the close event can
            /// cast it back and Release it.
            /// </summary>
            public object userData;
            /// <summary>
            /// Filled by FileTransferOpen through its ref argument.
            /// </summary>
            public IntPtr hTransfer;
            /// <summary>
            /// Text handed to the dialog's onTransferFaild: "file is busy", "local path
            /// unavailable", or the numeric result code as a string.
            /// </summary>
            public string errorDes;
            /// <summary>
            /// True from a successful FileTransferOpen until a failed open or a close event; while
            /// any queued item has it set, getConferenceFile returns null and nothing new starts.
            /// </summary>
            public Boolean isUploadingOrDownloading = false;
            /// <summary>
            /// Starts as the strNruId constant; a successful open event replaces it with the id the
            /// transfer layer reports, and an upload sends it as the IM file ID.
            /// </summary>
            private string m_NruId;
            private string m_UserAccount;
            private string m_DeviceId;
            private int m_iApplyId;

            /// <summary>
            /// Group upload from a local path; no IM file is kept.
            /// </summary>
            public ConferenceFile(Conference.Conf desConf, IntPtr userdata, string path)
            {
                DesConf = desConf;
                ptUserData = userdata;
                FilePath = path;
                isDownload = false;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }

            /// <summary>
            /// Group download of a remote file described by mFile.
            /// </summary>
            public ConferenceFile(Conference.Conf desConf, IntPtr userdata, GARNEMEX_IM_File mFile)
            {
                DesConf = desConf;
                ptUserData = userdata;
                m_imFile = mFile;
                isDownload = true;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }

            /// <summary>
            /// Group upload that also keeps the IM file, so an audio upload can copy its size and
            /// duration into the message.
            /// </summary>
            public ConferenceFile(Conference.Conf desConf, IntPtr userdata, string path, GARNEMEX_IM_File imFile)
            {
                DesConf = desConf;
                ptUserData = userdata;
                FilePath = path;
                m_imFile = imFile;
                isDownload = false;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }

            /// <summary>
            /// Peer upload from a local path, keyed by account and apply id.
            /// </summary>
            public ConferenceFile(string userAccount, int applyId, IntPtr userdata, string path)
            {
                m_UserAccount = userAccount;
                m_iApplyId = applyId;
                ptUserData = userdata;
                FilePath = path;
                isDownload = false;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }

            /// <summary>
            /// Peer download keyed by account and apply id.
            /// </summary>
            public ConferenceFile(string userAccount, int applyId, IntPtr userdata, GARNEMEX_IM_File mFile)
            {
                m_UserAccount = userAccount;
                m_iApplyId = applyId;
                ptUserData = userdata;
                m_imFile = mFile;
                isDownload = true;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }

            /// <summary>
            /// Peer upload that keeps the IM file; the apply id stays 0.
            /// </summary>
            public ConferenceFile(string userAccount, IntPtr userdata, string path, GARNEMEX_IM_File imFile)
            {
                m_UserAccount = userAccount;
                ptUserData = userdata;
                FilePath = path;
                m_imFile = imFile;
                isDownload = false;
                isUploadingOrDownloading = false;
                m_NruId = ConferenceFileUpDownLoad.strNruId;
            }
            /// <summary>
            /// 接收的自动群组识别NruId
            /// </summary>
            public string NruId
            {
                get { return m_NruId; }
                set
                {
                    // A null or empty value is ignored, so the default or an earlier id survives
                    // an open event that reports none.
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_NruId = value;
                    }
                }
            }

            /// <summary>
            /// 获取对端账号
            /// </summary>
            public string UserAccount
            {
                get { return m_UserAccount; }
                set { m_UserAccount = value; }
            }

            /// <summary>
            /// 获取申请ID编号
            /// </summary>
            public int ApplyId
            {
                get
                {
                    return m_iApplyId;
                }
                set
                {
                    m_iApplyId = value;
                }
            }
        };

        /// <summary>
        /// Signature of ConferenceFile.retry; retryTransfer matches it.
        /// </summary>
        public delegate void DeleRetry(ConferenceFile data);
        /// <summary>
        /// Default target id: written into uploads and into downloads whose IM file ID is empty,
        /// and the starting NruId of each item.
        /// </summary>
        const string strNruId = "NRU_";

        /// <summary>
        /// Read by loadFile, the open/close event and the finish and failure handlers; the public
        /// setter can change it after construction.
        /// </summary>
        private LoadType m_ELoadType;
        private ChatType m_eChatType;
        /// <summary>
        /// Created lazily by the m_ftpInterface property on first read.
        /// </summary>
        private CFtpInterface _m_ftpInterface;

        public LoadType ELoadType
        {
            get
            {
                return m_ELoadType;
            }
            set
            {
                if (m_ELoadType != value)
                {
                    m_ELoadType = value;
                }
            }
        }

        public ChatType EChatType
        {
            get
            {
                return m_eChatType;
            }
            set
            {
                m_eChatType = value;
            }
        }

        /// <summary>
        /// Static, so every instance shares it; the first constructor fills it from
        /// GlobalParam.GetInstance.
        /// </summary>
        private static MonitorGlobalParam m_globalParam;
        /// <summary>
        /// FTP session handle; onFtpLoginOk acts only when the reported session equals it, and the
        /// FTP paths reset it to zero after a transfer ends or fails.
        /// </summary>
        private IntPtr m_ftpHandle;
        private string m_ftpAddress;
        private string m_fileName;
        private string m_remoteFileName;
        /// <summary>
        /// Local path of the latest download; starts empty and SetFileLocationPath may preset it.
        /// On the FTP path a non-empty value is used as the target for FILE downloads.
        /// </summary>
        private string m_localFileName = "";

        /// <summary>
        /// Static callback delegates handed to the FTP layer; the fields keep them referenced while
        /// that layer may call them, and each read of m_ftpInterface replaces all three.
        /// </summary>
        private static CFtpInterface.FTP_OnLoginEvent m_ftpOnLoginEvent;
        private static CFtpInterface.FTP_OnTransferProgress m_ftpOnTransferProgress;
        private static CFtpInterface.FTP_OnTransferClose m_ftpOnTransferClose;

        /// <summary>
        /// Queue for both directions despite its name: every entry method appends, and the finish
        /// and failure handlers remove items by reference, so removing an item that is not present
        /// does nothing.
        /// </summary>
        private ArrayList uploadArray = new ArrayList();
        /// <summary>
        /// loadFile starts work only while this is false; the finish and failure handlers reset it
        /// to false before asking for the next item.
        /// </summary>
        private Boolean isDoingUploadPicture;

        /// <summary>
        /// Built once per instance on the first new-API transfer and reused; keeping them in fields
        /// keeps them referenced while transfers run.
        /// </summary>
        private FileTransferNew.DeleOpenTransferEvent deleOnTransferOpenEvent;
        private FileTransferNew.DeleTickTransProgress deleOnTransProgress;

        /// <summary>
        /// Copy of the IM file of the download being started, overwritten by each new download.
        /// </summary>
        private GARNEMEX_IM_File m_imFile;
        /// <summary>
        /// Item most recently handed to a transfer; FTP-path callbacks only get the dialog handle,
        /// so onUpLoadFileFinish and onDownloadFileFinish take the item from here in that case.
        /// </summary>
        private ConferenceFile currentFileData;

        /// <summary>
        /// The file type defaults to PICTURE and the chat type to GROUP; both decide which dialog
        /// class the callbacks cast handles to.
        /// </summary>
        public ConferenceFileUpDownLoad(LoadType eLoadType, FileType fileType = FileType.PICTURE, ChatType chatType = ChatType.GROUP)
        {
            m_ELoadType = eLoadType;
            // Also clears m_localFileName, so a new instance starts without a download path.
            InitFileUpDownload(fileType);
            isDoingUploadPicture = false;
            // Only the first instance fetches the global parameters; ftpInitial and every transfer
            // need them.
            if (m_globalParam == null)
            {
                m_globalParam = (MonitorGlobalParam)GlobalParam.GetInstance();
            }

            m_eChatType = chatType;
        }
        /// <summary>
        /// Reading this also sets m_ftpHandle to zero and builds three new static callback
        /// delegates, not only the lazy interface.
        /// </summary>
        private CFtpInterface m_ftpInterface
        {
            get
            {
                // The interface is created once per instance, on the first read.
                if (null == _m_ftpInterface)
                {
                    ftpInitial();
                }
                m_ftpHandle = IntPtr.Zero;
                m_ftpOnLoginEvent = new CFtpInterface.FTP_OnLoginEvent(procFtpOnLoginEvent);
                m_ftpOnTransferProgress = new CFtpInterface.FTP_OnTransferProgress(procFtpOnTransferProgress);
                m_ftpOnTransferClose = new CFtpInterface.FTP_OnTransferClose(procFtpOnTransferClose);

                return _m_ftpInterface;
            }
        }


        #region 新增直接从频道群组发送/下载
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="desConf">目标会话</param>
        /// <param name="userData"></param>
        /// <param name="path"></param>
        public void uploadPicture(Conference.Conf desConf, ConferenceDialogReceivedItem userData, string path)
        {
            // A null dialog drops the request without any message. If the dialog already holds a
            // FileData, that object is queued again with its earlier NruId and errorDes, which is
            // how a retry reuses the item.
            if (userData == null)
            {
                return;
            }
            // Storing the new item on the dialog lets the failure handler find it again through
            // the dialog and remove it from the queue.
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, path);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            // Append, then try to start; loadFile does nothing while another item is in flight,
            // and the handler that ends that transfer calls loadFile again.
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Peer variant of uploadPicture; the item is keyed by account and apply id.
        /// </summary>
        public void uploadPicture(string userAccount, int applyId, P2PTalkMsgDialog userData, string path)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, applyId, userData.Handle, path);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="desConf"></param>
        /// <param name="userData"></param>
        /// <param name="m_imFile"></param>
        public void downloadPicture(Conference.Conf desConf, ConferenceDialogReceivedItem userData, GARNEMEX_IM_File m_imFile)
        {
            // Same queuing as uploadPicture, with an item marked as a download that carries the IM
            // file.
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, m_imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Peer variant of downloadPicture.
        /// </summary>
        public void downloadPicture(string userAccount, int applyId, P2PTalkMsgDialog userData, GARNEMEX_IM_File m_imFile)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, applyId, userData.Handle, m_imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// 重试/再次下载
        /// </summary>
        /// <param name="conferenceFileData"></param>
        public void retryTransfer(ConferenceFile conferenceFileData)
        {
            // Rebuilds the request from the item's stored fields and the dialog found by its
            // handle. The branch is chosen by the item's isDownload, then by this instance's file
            // type and chat type. Because the dialog still holds this item as FileData, the entry
            // method queues the same object again. A handle with no control gives null and the
            // entry method returns; a control of another class makes the cast throw.
            if (conferenceFileData == null)
            {
                return;
            }

            // Download items were made by the constructors that take only an IM file.
            if (conferenceFileData.isDownload)
            {
                #region 下载
                if (m_fileType == FileType.PICTURE)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        // Group picture download reuses the conference, the dialog and the stored
                        // IM file.
                        downloadPicture(conferenceFileData.DesConf, (ConferenceDialogReceivedItem)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        downloadPicture(conferenceFileData.UserAccount, conferenceFileData.ApplyId, (P2PTalkMsgDialog)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                }
                else if (m_fileType == FileType.FILE)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        DownloadFile(conferenceFileData.DesConf, (ConferenceDialogFile)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        DownloadFile(conferenceFileData.UserAccount, conferenceFileData.ApplyId, (ConferenceDialogFile)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                }
                else if (m_fileType == FileType.AUDIO)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        DownloadAudio(conferenceFileData.DesConf, (ConferenceDialogAudio)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        // The peer audio download entry takes no apply id; it creates the item
                        // with 0.
                        DownloadAudio(conferenceFileData.UserAccount, (ConferenceDialogAudio)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.m_imFile);
                    }
                }
                #endregion
            } else
            {
                #region 上传
                 // Upload branch: reuses the stored local path.
                 if (m_fileType == FileType.PICTURE)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        uploadPicture(conferenceFileData.DesConf, (ConferenceDialogReceivedItem)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        uploadPicture(conferenceFileData.UserAccount, conferenceFileData.ApplyId, (P2PTalkMsgDialog)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                      
                    }
                }
                else if (m_fileType == FileType.FILE)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        UploadFile(conferenceFileData.DesConf, (ConferenceDialogFile)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        UploadFile(conferenceFileData.UserAccount, conferenceFileData.ApplyId, (ConferenceDialogFile)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                    }
                }
                else if (m_fileType == FileType.CONF_AUDIO || m_fileType == FileType.AUDIO)
                {
                    if (this.EChatType == ChatType.GROUP)
                    {
                        UploadAudio(conferenceFileData.DesConf, (ConferenceDialogAudio)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        UploadAudio(conferenceFileData.UserAccount, (ConferenceDialogAudio)Control.FromHandle(conferenceFileData.ptUserData), conferenceFileData.FilePath);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 上传/下载功能
        /// </summary>
        private void loadFile()
        {
            // Starts only when the gate is clear and something is queued; getConferenceFile makes
            // a second call return early while an item is transferring.
            if (!isDoingUploadPicture && uploadArray.Count > 0)
            {
                // Both branches use the new transfer API; the FTP path is reached only through
                // login events.
                if (m_ELoadType == LoadType.UPLOAD)
                {
                    UploadFileNewFtp();
                } else if (m_ELoadType == LoadType.DOWNLOAD)
                {
                    DownloadFileNewFtp();
                }
            }
        }

        private void UploadFileNewFtp()
        {
            // An empty queue ends here; getConferenceFile would also return null.
            if (uploadArray.Count == 0)
            {
                return;
            }

            // Null also when another item is in flight, so a call made during a transfer does
            // nothing.
            currentFileData = getConferenceFile();
            if (null == currentFileData)
            {
                return;
            }

            m_fileName = currentFileData.FilePath;
            // An empty path leaves the item queued and not in flight, so the next loadFile picks
            // the same item again.
            if (m_fileName.Length <= 0)
            {
                return;
            }

            // The remote folder is "/temp/" plus the current local date as year-month-day, with
            // month and day padded to two digits: month 3 and day 5 give "-03-05/".
            DateTime dt = new DateTime();
            dt = DateTime.Now;
            string month = dt.Month.ToString().PadLeft(2, '0');
            string day = dt.Day.ToString().PadLeft(2, '0');
            string strY = "" + dt.Year + "-" + month + "-" + day + "/";
            string remoteFileName = "/temp/" + strY;
            //远程文件名称
            string remote = BVSDKAdapter.ParsePathGetFileName(m_fileName);


            // Reading the file for its MD5 can throw if it is missing or locked; that is reported
            // as "file is busy" and the failure handler removes the item and moves on.
            String szFileMd5 = "";
            try
            {
                szFileMd5 = MD5Encrypt.GetMD5HashFromFile(currentFileData.FilePath);
            }
            catch (System.Exception)
            {
                currentFileData.errorDes = "file is busy";
                onUpDownLoadFileFailed(IntPtr.Zero, currentFileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                return;
            }
            // The content hash goes into the remote name, so the remote name follows the file's
            // content.
            remote = BVSDKAdapter.FileAddMd5(remote, szFileMd5);
            remoteFileName = remoteFileName + remote;

            BVSDKAdapter.GARNEMEX_File_TransferParam userData = new BVSDKAdapter.GARNEMEX_File_TransferParam();
            userData.bIsUpload = true;
            userData.szLocalFilePathName = m_fileName;
            userData.szRemoteFilePathName = remoteFileName;
            // Uploads always target the default id; the real id comes back in the open event as
            // NruId.
            userData.szTargetID = strNruId;
            /* 默认使用分段传输 */
            userData.reTransferType = BVSDKAdapter.ReTransferType.BV_TRANSFER_FILE_C_REQUEST;
            userData.hSession = m_globalParam.garnemexSession.DefaultSession.session;

            // Shared field: onUpLoadFileFinish sends it as the IM file path, and it matches this
            // item because only one transfer runs at a time.
            m_remoteFileName = remoteFileName;
            // Kept on the item so the close event can Release the parameter block.
            currentFileData.userData = userData;

            // Created on first use and reused by later transfers of this instance.
            if (null == deleOnTransferOpenEvent)
            {
                deleOnTransferOpenEvent = new FileTransferNew.DeleOpenTransferEvent(OnTransferOpenEvent);
            }
            if (null == deleOnTransProgress)
            {
                deleOnTransProgress = new FileTransferNew.DeleTickTransProgress(OnTickTransProgress);
            }

            // currentFileData is passed as the user object and comes back as userData in
            // OnTransferOpenEvent and OnTickTransProgress; hTransfer is written into the item.
            int iRet = m_globalParam.fileTransNew.FileTransferOpen(ref currentFileData.hTransfer, userData, deleOnTransferOpenEvent, deleOnTransProgress, currentFileData);
            // If the open call fails, the item is reported failed, which also removes it from the
            // queue, and the parameter block is released here because no close event will do it.
            if (!BVSDKAdapter.SUCCEEDED(iRet))
            {
                currentFileData.errorDes = iRet.ToString();
                onUpDownLoadFileFailed(IntPtr.Zero, currentFileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                userData.Release();
                return;
            }
            // Marking the item makes getConferenceFile return null until the close or failed open
            // event clears the flag.
            currentFileData.isUploadingOrDownloading = true;
        }

        private ConferenceFile getConferenceFile()
        {
            // Returns the first queued item that is not transferring, or null when the queue is
            // empty or any item is transferring. For [A waiting, B transferring] the loop takes A,
            // then meets B and returns null.
            ConferenceFile itemWating = null;
            foreach (ConferenceFile item in uploadArray)
            {
                // One transferring item anywhere in the queue blocks all the others.
                if (item.isUploadingOrDownloading)
                {
                    return null;
                } else if (itemWating == null)
                {
                    itemWating = item;
                }
            }

            return itemWating;
        }

        private void DownloadFileNewFtp()
        {            
            // With an empty queue getConferenceFile returns null, so no separate count check is
            // needed here.
            currentFileData = getConferenceFile();
            if (null == m_globalParam.garnemexSession.DefaultSession || null == currentFileData)
            {
                return;
            }

            // Shared copy of the IM file; later code in this method reads it for the remote path.
            m_imFile = currentFileData.m_imFile;

            // Only logged to the console below.
            string remoteFileName = m_imFile.FilePath;
            BVSDKAdapter.GARNEMEX_File_TransferParam userData = new BVSDKAdapter.GARNEMEX_File_TransferParam();

            userData.hSession = m_globalParam.garnemexSession.DefaultSession.session;

            // An empty local path means the directory could not be made or the path was refused.
            // The item is then reported as failed and removed from the queue.
            string szLocalFilePath = GetLocalStorageFile(currentFileData.m_imFile.FilePath);
            if (string.IsNullOrEmpty(szLocalFilePath))
            {
                currentFileData.errorDes = "local path unavailable";
                uploadArray.Remove(currentFileData);
                onUpDownLoadFileFailed(IntPtr.Zero, currentFileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                return;
            }

            Console.WriteLine("========================");
            Console.WriteLine("[remoteFileName:{0}]" +
                   "   [szLocalFilePath:{1}]", remoteFileName, szLocalFilePath);

            // Remote path is the IM file's path as given; the local path was checked to stay under
            // the storage folder.
            userData.szRemoteFilePathName = m_imFile.FilePath;
            userData.szLocalFilePathName = szLocalFilePath;
            m_localFileName = szLocalFilePath;
            // An empty IM file ID uses the default target id; any other value targets that id.
            if (currentFileData.m_imFile.ID == "")
            {
                userData.szTargetID = strNruId;
            }
            else
            {
                userData.szTargetID = currentFileData.m_imFile.ID;
            }
            /* 默认使用分段传输 */
            userData.reTransferType = BVSDKAdapter.ReTransferType.BV_TRANSFER_FILE_C_REQUEST;

            currentFileData.userData = userData;


            if (null == deleOnTransferOpenEvent)
            {
                deleOnTransferOpenEvent = new FileTransferNew.DeleOpenTransferEvent(OnTransferOpenEvent);
            }
            if (null == deleOnTransProgress)
            {
                deleOnTransProgress = new FileTransferNew.DeleTickTransProgress(OnTickTransProgress);
            }
            // Same open call and failure handling as an upload; only the parameters differ.
            int iRet = m_globalParam.fileTransNew.FileTransferOpen(ref currentFileData.hTransfer, userData, deleOnTransferOpenEvent, deleOnTransProgress, currentFileData);
            if (!BVSDKAdapter.SUCCEEDED(iRet))
            {
                currentFileData.errorDes = iRet.ToString();
                onUpDownLoadFileFailed(IntPtr.Zero, currentFileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                userData.Release();
                return;
            }
            // Blocks the queue until the close event or a failed open event.
            currentFileData.isUploadingOrDownloading = true;
        }

        internal void OnTransferOpenEvent(IntPtr hTransfer, int iEventCode, int iResult, object userData, string strNruId)
        {
            // Called by the transfer layer for both directions; userData is the ConferenceFile
            // given to FileTransferOpen, and the strNruId parameter hides the class constant
            // inside this method.
            ConferenceFile fileData = (ConferenceFile)userData;
            BVSDKAdapter.GARNEMEX_File_TransferParam transferParam = (BVSDKAdapter.GARNEMEX_File_TransferParam)fileData.userData;

            // Result codes are judged with BVSDKAdapter.SUCCEEDED, and any other event code is
            // ignored.
            switch ((BVSDKAdapter.EVENT_FILE_TRANSFER)iEventCode)
            {
                case BVSDKAdapter.EVENT_FILE_TRANSFER.BV_EVENT_FILE_TRANSFER_OPENED:
                    {
                        // A failed open clears the flag first, so the failure handler's loadFile
                        // can start another item.
                        if (!BVSDKAdapter.SUCCEEDED(iResult))
                        {
                            fileData.isUploadingOrDownloading = false;
                            fileData.errorDes = iResult.ToString();
                            onUpDownLoadFileFailed(IntPtr.Zero, fileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                            return;
                        }
                        // The reported id is kept for the IM message; the setter ignores an empty
                        // one.
                        fileData.NruId = strNruId;
                    }
                    break;
                // Completion needs no action; results are handled on the close event.
                case BVSDKAdapter.EVENT_FILE_TRANSFER.BV_EVENT_FILE_TRANSFER_COMPETED:
                    break;
                case BVSDKAdapter.EVENT_FILE_TRANSFER.BV_EVENT_FILE_TRANSFER_CLOSED:
                    {
                        // Cleared before the handlers run, so their loadFile call is not blocked
                        // by this item.
                        fileData.isUploadingOrDownloading = false;
                        if (BVSDKAdapter.SUCCEEDED(iResult))
                        {
                            // The direction comes from this instance's load type, not from the
                            // item's isDownload.
                            if (m_ELoadType == LoadType.UPLOAD)
                            {
                                onUpLoadFileFinish(IntPtr.Zero, fileData.ptUserData, fileData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                            }
                            else if (m_ELoadType == LoadType.DOWNLOAD)
                            {
                                onDownloadFileFinish(IntPtr.Zero, fileData.ptUserData, fileData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                            }
                        }
                        else
                        {
                            fileData.errorDes = iResult.ToString();
                            onUpDownLoadFileFailed(IntPtr.Zero, fileData.ptUserData, FileTransferNew.FTPVersion.FTP_VERSION_NEW);
                        }
                        // The parameter block is released after either outcome has been handled.
                        transferParam.Release();
                    }
                    break;
            }
        }

        private void OnTickTransProgress(BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo, object userData)
        {
            // Progress from the new API is turned into a call to the FTP-path progress handler.
            ConferenceFile fileData = (ConferenceFile)userData;
            BVSDKAdapter.GARNEMEX_File_TransferParam transferParam = (BVSDKAdapter.GARNEMEX_File_TransferParam)fileData.userData;

            // 如果是上传，且进度为100的情况
            if (m_ELoadType == LoadType.UPLOAD && transferInfo.iTransferBytes == transferInfo.iTotalBytes)
            {
                // A finished upload skips this tick, so the full value is set by
                // onUpLoadFileFinish.
                return;
            }

            // Byte counts go into parameters named for kB; the handler's percentage uses only
            // their ratio.
            procFtpOnTransferProgress(IntPtr.Zero, transferInfo.iTransferBytes, transferInfo.iTotalBytes, fileData.ptUserData);
        }

        private string GetLocalStorageFile(string szRemotePath)
        {
            // The result is base folder, then a sub path taken from the remote path, then the file
            // name after the last '/'.
            string szFileName = GetSingleFileName(szRemotePath);
            // Sub path from the remote path, with any "/temp/" removed first.
            string szSubPath = GetSingleFileNameAddMd5AsPrePath(szRemotePath);

            // 本地存储，默认在用户目录下
            string pathLocalFile = m_globalParam.localData.ChatPictureLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                m_globalParam.currentUser.name, m_globalParam.currentUser.id);

            // 文件存储，但是非实时文件
            if (m_fileType == FileType.FILE)
            {
                // FILE with no chosen location uses the chat file folder; with a location set
                // through SetFileLocationPath that exact path is returned, and the sub path and
                // containment check below are skipped.
                if (String.IsNullOrEmpty(m_fileLocation))
                {
                    pathLocalFile = m_globalParam.localData.ChatFileLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                m_globalParam.currentUser.name, m_globalParam.currentUser.id);
                }
                else
                {
                    try
                    {
                        // The parent folder is the text before the last backslash; with no
                        // backslash Substring gets a negative length and throws, which lands in
                        // the catch below.
                        var strDir = m_fileLocation.Substring(0, m_fileLocation.LastIndexOf("\\"));
                        //提前检测目录是否存在,创建目录
                        if (!Directory.Exists(strDir))
                        {
                            Directory.CreateDirectory(strDir);
                        }
                        return m_fileLocation;
                    }
                    catch (System.Exception)
                    {
                        // Shows a message box, then returns "", which DownloadFileNewFtp turns
                        // into a failed item.
                        string szErrMsg = MultiLanguage.ConvertString("ConferenceDialogFile", "CreateDirectoryFailed", "创建目录失败");
                        CuToInterface.showWinMsgBox(szErrMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        return "";
                    }
                }
            }
            // 语音一法，非实时路径，
            else if (m_fileType == FileType.AUDIO)
            {
                // Any other type, CONF_AUDIO included, keeps the picture folder chosen above.
                pathLocalFile = m_globalParam.localData.ChatAudioLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                    m_globalParam.currentUser.name, m_globalParam.currentUser.id);
            }

            // The base folder is taken before the sub path is added, so the check below compares
            // against the storage root itself.
            string baseLocalFolder = pathLocalFile.Replace("/", "\\");
            // Every '/' becomes '\' so the sub path joins the base as Windows folders.
            pathLocalFile += szSubPath + '\\';
            pathLocalFile = pathLocalFile.Replace("/", "\\");
            string fullLocalFile = pathLocalFile + szFileName;
            // A resolved path outside the base folder, for example a sub path with ".." that
            // climbs above it, gives "" and the caller fails the item without creating any folder.
            if (!IsPathUnderFolder(fullLocalFile, baseLocalFolder))
            {
                return "";
            }
            // The folder is created only after the path has passed the check.
            if (!Directory.Exists(pathLocalFile))
            {
                Directory.CreateDirectory(pathLocalFile);
            }

            return fullLocalFile;
        }

        private static bool IsPathUnderFolder(string path, string folder)
        {
            // Both paths are made absolute, so ".." parts are resolved before comparing: folder
            // "C:\data\pic" and path "C:\data\pic\..\x.png" become "C:\data\pic\" and
            // "C:\data\x.png", giving false.
            try
            {
                // The folder is normalised to end in exactly one separator. Without it,
                // "C:\a\chat" would also match a path under "C:\a\chatX". An empty folder means
                // the current directory.
                string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                // Case-insensitive ordinal prefix test, matching how Windows treats file name
                // case.
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception)
            {
                // Paths that GetFullPath refuses count as outside the folder.
                return false;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="hFtpSession"></param>
        #region 新的FTP接口
        private void DownloadFile(IntPtr hFtpSession)
        {
            // FTP-path download of the queue head; it expects at least one queued item, because
            // indexing an empty ArrayList throws.
            currentFileData = uploadArray[0] as ConferenceFile;
            m_imFile = currentFileData.m_imFile;

            // A zero session returns and leaves the item queued.
            if (IntPtr.Zero == hFtpSession)
            {
                return;
            }

            string remoteFileName = m_imFile.FilePath;
            IntPtr hTransfer = IntPtr.Zero;
            CFtpInterface.FtpTransferFileParam tagTransferParam = new CFtpInterface.FtpTransferFileParam();
            tagTransferParam.ftpSession = hFtpSession;
            tagTransferParam.remoteFileName = remoteFileName;
            // The local name is the text after the last '/'. It is refused if empty, "." or "..",
            // or if it contains '\', '/' or ':', so it cannot point outside the target folder; a
            // refused name also leaves the item queued.
            m_fileName = GetSingleFileName(remoteFileName);
            if (string.IsNullOrEmpty(m_fileName) || m_fileName.IndexOfAny(new char[] { '\\', '/', ':' }) >= 0
                || m_fileName == "." || m_fileName == "..")
            {
                return;
            }

            if (m_fileType == FileType.PICTURE)
            {
                // Pictures go straight into the picture folder; this branch creates no folder.
                tagTransferParam.localFileName = m_globalParam.localData.ChatPictureLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                m_globalParam.currentUser.name, m_globalParam.currentUser.id) + m_fileName;
                m_localFileName = tagTransferParam.localFileName;
            }
            else if (m_fileType == FileType.FILE)
            {
                // An empty m_localFileName means the chat file folder, created if missing; any
                // non-empty value, including one from SetFileLocationPath, is used as the full
                // target path.
                if (m_localFileName == string.Empty)
                {
                    if (!Directory.Exists(m_globalParam.localData.ChatFileLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                        m_globalParam.currentUser.name, m_globalParam.currentUser.id)))
                    {
                        Directory.CreateDirectory(m_globalParam.localData.ChatFileLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                        m_globalParam.currentUser.name, m_globalParam.currentUser.id));
                    }
                    tagTransferParam.localFileName = m_globalParam.localData.ChatFileLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                    m_globalParam.currentUser.name, m_globalParam.currentUser.id) + m_fileName;
                    m_localFileName = tagTransferParam.localFileName;
                }
                else
                {
                    tagTransferParam.localFileName = m_localFileName;
                }
            }
            else if (m_fileType == FileType.AUDIO)
            {
                // Audio files go into the chat audio folder, which is created if missing.
                if (!Directory.Exists(m_globalParam.localData.ChatAudioLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                    m_globalParam.currentUser.name, m_globalParam.currentUser.id)))
                {
                    Directory.CreateDirectory(m_globalParam.localData.ChatAudioLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                    m_globalParam.currentUser.name, m_globalParam.currentUser.id));
                }
                tagTransferParam.localFileName = m_globalParam.localData.ChatAudioLocation(m_globalParam.garnemexSession.DefaultSession.ip,
                m_globalParam.currentUser.name, m_globalParam.currentUser.id) + m_fileName;
                m_localFileName = tagTransferParam.localFileName;
            }
            // The dialog handle goes along as user data and comes back in the progress and close
            // callbacks.
            tagTransferParam.pUserData = currentFileData.ptUserData;

            // If the FTP download cannot start, a message is shown, the transfer closed, the
            // session logged out, the gate reset and the whole queue cleared, not only this item.
            if (!m_ftpInterface.DownloadFileFtp(tagTransferParam, ref hTransfer, m_ftpOnTransferProgress, m_ftpOnTransferClose))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "下载失败"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                m_ftpInterface.TransferClose(hTransfer);
                hTransfer = IntPtr.Zero;

                m_ftpInterface.LogoutFtp();
                m_ftpHandle = IntPtr.Zero;
                isDoingUploadPicture = false;
                uploadArray.Clear();
            }
        }

        private string GetSingleFileName(string remoteFileName)
        {
            // An empty string gives null; callers test for it.
            if (remoteFileName.Length <= 0)
            {
                return null;
            }

            // LastIndexOf gives -1 when there is no '/', so the whole string is returned;
            // "/temp/x/a.png" gives "a.png".
            return remoteFileName.Substring(remoteFileName.LastIndexOf("/") + 1);
        }

        private string GetSingleFileNameAddMd5AsPrePath(string remoteFileName)
        {
            if (remoteFileName.Length <= 0)
            {
                return null;
            }

            string tmpFileName;
            // Replace removes every "/temp/" in the string, not only a leading one.
            if (remoteFileName.StartsWith("/temp/"))
            {
                tmpFileName = remoteFileName.Replace("/temp/", "");
            }
            else
            {
                //下载文件不以/temp/开始
                tmpFileName = remoteFileName;
            }

            string fileNameOut = tmpFileName.Substring(0, tmpFileName.LastIndexOf("/") - 1);

            return fileNameOut;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="hFtpSession"></param>
        private void UpLoadFile(IntPtr hFtpSession)
        {
            // FTP-path upload of the queue head, reached from onFtpLoginOk.
            if (uploadArray.Count == 0)
            {
                return;
            }

            // The head is taken directly, with no check for an item already transferring.
            currentFileData = uploadArray[0] as ConferenceFile;
            if (null == currentFileData)
            {
                return;
            }

            m_fileName = currentFileData.FilePath;
            // An empty path or a zero session returns and leaves the item queued.
            if (m_fileName.Length <= 0 || IntPtr.Zero == hFtpSession)
            {
                return;
            }

            DateTime dt = new DateTime();
            dt = DateTime.Now;
            string month = dt.Month.ToString().PadLeft(2, '0');
            string day = dt.Day.ToString().PadLeft(2, '0');
            string strY = "" + dt.Year + "-" + month + "-" + day + "/";
            string remoteFileName = "/temp/" + strY;
            //远程文件名称
            string remote = BVSDKAdapter.ParsePathGetFileName(m_fileName);
            // The remote name is built in the same way as in UploadFileNewFtp: dated folder, then
            // file name combined with the MD5.
            string szFileMd5 = MD5Encrypt.GetMD5HashFromFile(currentFileData.FilePath);

            remote = BVSDKAdapter.FileAddMd5(remote, szFileMd5);
            remoteFileName = remoteFileName + remote;

            // Read by onUpLoadFileFinish as the IM file path.
            m_remoteFileName = remoteFileName;
            IntPtr hTransfer = IntPtr.Zero;
            CFtpInterface.FtpTransferFileParam tagTransferParam = new CFtpInterface.FtpTransferFileParam();

            tagTransferParam.ftpSession = hFtpSession;
            tagTransferParam.remoteFileName = remoteFileName;
            tagTransferParam.localFileName = m_fileName;
            tagTransferParam.pUserData = currentFileData.ptUserData;
            // On failure a message is shown and the transfer closed, and the item stays in the
            // queue.
            if (!m_ftpInterface.UploadFileFtp(tagTransferParam, ref hTransfer, m_ftpOnTransferProgress, m_ftpOnTransferClose))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "上传失败"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                m_ftpInterface.TransferClose(hTransfer);
                hTransfer = IntPtr.Zero;
                m_globalParam.cuFtp.logoutFtp(m_ftpHandle);
                m_ftpHandle = IntPtr.Zero;
                return;
            }
            Console.WriteLine("传输连接的句柄 {0}", hTransfer);
        }


        private void onUpLoadFileFinish(IntPtr hTransferHandle, IntPtr pUserData, object conferenceFile, FileTransferNew.FTPVersion fv = FileTransferNew.FTPVersion.FTP_VERSION_OLD)
        {
            // Shared by both paths. The FTP path, marked by the OLD default, closes the transfer
            // and logs out here; the new API is released by OnTransferOpenEvent after this
            // returns.
            Console.WriteLine("上传成功");
            if (fv == FileTransferNew.FTPVersion.FTP_VERSION_OLD)
            {
                m_ftpInterface.TransferClose(hTransferHandle);
                m_ftpInterface.LogoutFtp();
                m_ftpHandle = IntPtr.Zero;
            }
            // The FTP close callback passes a null item, so that path uses currentFileData.
            ConferenceFile fileData;
            if (fv == FileTransferNew.FTPVersion.FTP_VERSION_OLD)
            {
                fileData = currentFileData;
            }
            else
            {
                fileData = (ConferenceFile)conferenceFile;
            }

            // 上传图片
            GARNEMEX_IM_File imFile = new GARNEMEX_IM_File();
            // The message carries the id from the open event, the remote path of this upload and
            // the local file's length cast to uint.
            imFile.ID = fileData.NruId;
            imFile.FilePath = m_remoteFileName;
            FileInfo fi = new FileInfo(fileData.FilePath);
            // FileInfo.Length throws if the local file is gone by now.
            imFile.iFileSize = (uint)fi.Length;
            SingleIMMsgData singleMsgData = new SingleIMMsgData();
            singleMsgData.stFile = imFile;
            IMMsgData listData = new IMMsgData();
            // Image
            if (m_fileType == FileType.PICTURE)
            {
                // Pictures are sent as an image message with the dialog's first message data and
                // local id; the dialog shows 100 only if the send succeeds.
                singleMsgData.imMsgType = GARNEMEX_IM_TYPE.IM_TYPE_IMAGE;
                listData.MsgList.Add(singleMsgData);
                if (this.EChatType == ChatType.GROUP)
                {
                    ConferenceDialogReceivedItem item = (ConferenceDialogReceivedItem)Control.FromHandle(pUserData);
                    // A group picture is sent only when the dialog still exists and has its list
                    // data.
                    if (item != null && 
                        null != item.ListData &&
                        m_globalParam.conference.sendIMMessage(fileData.DesConf.id, GARNEMEX_IM_TYPE.IM_TYPE_IMAGE, imFile, item.ListData.listData[0].singleIMMsgData, item.ListData.LocalMsgId))
                    {
                        item.IPercentProcess = 100;
                    }
                }
                else if (EChatType == ChatType.P2P)
                {
                    P2PTalkMsgDialog item = (P2PTalkMsgDialog)Control.FromHandle(pUserData);
                    // A peer picture needs the dialog and its talk message; the first entry of
                    // that message is sent again with the new file data.
                    if (item != null && item.TalkMsgNode.GetP2PTalkMsg() != null)
                    {
                        int localMsgId =  item.TalkMsgNode.GetP2PTalkMsg().LocalMsgId;
                        P2PTalkMsg talkMsg = item.TalkMsgNode.GetP2PTalkMsg();
                        if (m_globalParam.conference.sendIMMessage(fileData.UserAccount, GARNEMEX_IM_TYPE.IM_TYPE_IMAGE, imFile, talkMsg.m_TalkMsgList[0].m_singleIMMsgData, localMsgId))
                        {
                            item.IPercentProcess = 100;
                        }
                    }
                }
            }
            else if (m_fileType == FileType.FILE)
            {
                // For FILE the dialog's own message gets the uploaded file data and is sent as a
                // one-entry list under the dialog's local id; nothing is sent if the dialog is
                // gone.
                ConferenceDialogFile item = (ConferenceDialogFile)Control.FromHandle(pUserData);
                singleMsgData.imMsgType = GARNEMEX_IM_TYPE.IM_TYPE_FILE;
                if (item != null)
                {
                    item.IMMsgData.stFile = singleMsgData.stFile;
                    listData.MsgList.Add(item.IMMsgData);
                }
                if (item != null)
                {
                    // The dialog is told of success before the message is sent.
                    item.OnTransferSuccessful();
                    if (this.EChatType == ChatType.GROUP)
                    {
                        m_globalParam.conference.SendIMMessageList(fileData.DesConf.id, listData, item.LocalMsgId);
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        m_globalParam.conference.SendIMMessageList(fileData.UserAccount, listData, item.LocalMsgId);
                    }
                }
            }
            else if (m_fileType == FileType.CONF_AUDIO || m_fileType == FileType.AUDIO)
            {
                // Voice uploads are sent only through the dialog's message data; size and duration
                // come from the IM file kept when the item was queued, replacing the local length.
                singleMsgData.imMsgType = GARNEMEX_IM_TYPE.IM_TYPE_VOICE_BROADCAST;
                listData.MsgList.Add(singleMsgData);
                ConferenceDialogAudio item = (ConferenceDialogAudio)Control.FromHandle(pUserData);
                if (item != null)
                {
                    item.OnTransferSuccessful();
                    // Overrides the local file length set above.
                    imFile.iFileSize = fileData.m_imFile.iFileSize;
                    imFile.iDuration = fileData.m_imFile.iDuration;
                    if (this.EChatType == ChatType.GROUP)
                    {
                        // Group voice uses the dialog's own message type; the peer branch below
                        // always uses IM_TYPE_VOICEBOX_BROADCAST.
                        GARNEMEX_IM_TYPE type = item.IMMsgData.imMsgType;
                        if (!m_globalParam.conference.sendIMMessage(fileData.DesConf.id, type,imFile , item.IMMsgData,item.LocalMsgId))
                        {
                            String strInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "SendVoiceClipMessageFailed", "发送语音片段消息失败");
                            m_globalParam.cuToInterface.showMessageBox(new EventRecord(strInfo), CuToInterface.SHOW_MSG_TYPE.SMT_TIP);
                        }
                    }
                    else if (EChatType == ChatType.P2P)
                    {
                        // A failed send only shows a tip; the item is still removed below.
                        if (!m_globalParam.conference.sendIMMessage(fileData.UserAccount, GARNEMEX_IM_TYPE.IM_TYPE_VOICEBOX_BROADCAST, imFile,item.IMMsgData, item.LocalMsgId))                       
                        {
                            String strInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "SendVoiceClipMessageFailed", "发送语音片段消息失败");
                            m_globalParam.cuToInterface.showMessageBox(new EventRecord(strInfo), CuToInterface.SHOW_MSG_TYPE.SMT_TIP);
                        }
                    }
                }
            }
            // Whatever the send result, the item leaves the queue, the gate is reset and the next
            // item is started.
            uploadArray.Remove(fileData);
            isDoingUploadPicture = false;
            if (uploadArray.Count > 0)
            {
                loadFile();
            }
        }

        private void onDownloadFileFinish(IntPtr hTransferHandle, IntPtr pUserData, object conferenceFile, FileTransferNew.FTPVersion fv = FileTransferNew.FTPVersion.FTP_VERSION_OLD)
        {
            // Shared by both paths; only the FTP path, marked by the OLD default, closes and logs
            // out here.
            Console.WriteLine("下载成功");
            if (fv == FileTransferNew.FTPVersion.FTP_VERSION_OLD)
            {
                m_ftpInterface.TransferClose(hTransferHandle);
                m_ftpInterface.LogoutFtp();
                m_ftpHandle = IntPtr.Zero;
            }

            // The dialog reloads its image from m_localFileName, which is this item's path because
            // only one download runs at a time and the next has not started yet.
            if (m_fileType == FileType.PICTURE)
            {
                if (this.EChatType == ChatType.GROUP)
                {
                    ConferenceDialogReceivedItem dialog = (ConferenceDialogReceivedItem)Control.FromHandle(pUserData);
                    if (dialog != null)
                    {
                        // The dialog is given the path where the download was saved.
                        dialog.resetImage(m_localFileName);
                        if (m_ELoadType == LoadType.DOWNLOAD)
                        {
                            dialog.IPercentProcess = 100;
                        }
                    }
                }
                else if (EChatType == ChatType.P2P)
                {
                    P2PTalkMsgDialog dialog = (P2PTalkMsgDialog)Control.FromHandle(pUserData);
                    if (dialog != null)
                    {
                        dialog.resetImage(m_localFileName);
                        if (m_ELoadType == LoadType.DOWNLOAD)
                        {
                            dialog.IPercentProcess = 100;
                        }
                    }
                }

            }
            else if (m_fileType == FileType.FILE)
            {
                // FILE and AUDIO dialogs are only told of success; pictures also reload their
                // image.
                ConferenceDialogFile dialog = (ConferenceDialogFile)Control.FromHandle(pUserData); ;
                if (dialog != null)
                {
                    dialog.OnTransferSuccessful();
                }
            }

            else if (m_fileType == FileType.AUDIO)
            {
                ConferenceDialogAudio dialog = (ConferenceDialogAudio)Control.FromHandle(pUserData);
                if (dialog != null)
                {
                    dialog.OnTransferSuccessful();
                }
            }

            // The FTP path has no item object, so it removes currentFileData; the new API removes
            // the item it was given.
            if (fv == FileTransferNew.FTPVersion.FTP_VERSION_OLD)
            {
                uploadArray.Remove(currentFileData);
            }
            else
            {
                uploadArray.Remove((ConferenceFile)conferenceFile);
            }
            // Taken before loadFile, because starting the next download overwrites
            // m_localFileName.
            string szFinishedLocalFile = m_localFileName;
            isDoingUploadPicture = false;
            // The next transfer starts before the size checks below, so a size warning does not
            // delay the queue.
            if (uploadArray.Count > 0)
            {
                loadFile();
            }

            if (m_fileType == FileType.PICTURE)
            {
                FileInfo fi = new FileInfo(szFinishedLocalFile);
                long size = fi.Length;
                // The picture limit is 10485760 bytes, 10 × 1024 × 1024; a larger file only brings
                // a message box, and the file stays on disk.
                if (size > 10485760L)
                {
                    CuToInterface.showWinMsgBox("接收到的图片文件过大", MessageBoxIcon.Hand, MessageBoxButtons.OK);
                    return;
                }               
            }
            else if (m_fileType == FileType.FILE)
            {
                FileInfo fi = new FileInfo(szFinishedLocalFile);
                long size = fi.Length;
                // ChatMaxFileSize is in megabytes: 50 gives 50 × 1024 × 1024 = 52428800 bytes. A
                // larger file only brings a warning.
                if (size > m_globalParam.config.ChatMaxFileSize * 1024 * 1024)
                {
                    String strInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "strReceivedFileTooLarge", "接收到的文件过大");
                    CuToInterface.showWinMsgBox(strInfo, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                }
            }
        }

        private void onUpDownLoadFileFailed(IntPtr hTransferHandle, IntPtr pUserData, FileTransferNew.FTPVersion fv = FileTransferNew.FTPVersion.FTP_VERSION_OLD)
        {
            // Used for both directions; errors from either API arrive here.
            if (m_ELoadType == LoadType.UPLOAD)
            {
                Console.WriteLine("上传失败");
            }
            else
            {
                Console.WriteLine("下载失败");
            }

            // Only the FTP path, marked by the OLD default, closes the transfer and logs out here.
            if (fv == FileTransferNew.FTPVersion.FTP_VERSION_OLD)
            {
                m_ftpInterface.TransferClose(hTransferHandle);
                m_ftpInterface.LogoutFtp();
                m_ftpHandle = IntPtr.Zero;
            }

            // The queued item is found through the dialog's FileData, the same object the entry
            // methods queued, and removed; the dialog then gets the direction and errorDes. When
            // the dialog is gone, nothing is removed here.
            if (m_fileType == FileType.PICTURE)
            {
                if (this.EChatType == ChatType.GROUP)
                {
                    ConferenceDialogReceivedItem item = (ConferenceDialogReceivedItem)Control.FromHandle(pUserData);
                    if (item != null)
                    {
                        // FileData is read before onTransferFaild is called, so the dialog sees
                        // this item's error text.
                        uploadArray.Remove(item.FileData);
                        item.onTransferFaild(m_ELoadType, item.FileData.errorDes);
                    }
                }
                else if (EChatType == ChatType.P2P)
                {
                    P2PTalkMsgDialog dialog = (P2PTalkMsgDialog)Control.FromHandle(pUserData);
                    if (dialog != null)
                    {
                        uploadArray.Remove(dialog.FileData);
                        dialog.onTransferFaild(m_ELoadType, dialog.FileData.errorDes);
                    }
                }


            }
            else if (m_fileType == FileType.FILE)
            {
                // FILE dialogs are handled the same way as pictures, without the chat type split.
                ConferenceDialogFile dialog = (ConferenceDialogFile)Control.FromHandle(pUserData); ;
                if (dialog != null)
                {
                    uploadArray.Remove(dialog.FileData);
                    dialog.onTransferFaild(m_ELoadType, dialog.FileData.errorDes);
                }
            }

            else if (m_fileType == FileType.AUDIO || m_fileType == FileType.CONF_AUDIO)
            {
                ConferenceDialogAudio dialog = (ConferenceDialogAudio)Control.FromHandle(pUserData);
                if (dialog != null)
                {
                    uploadArray.Remove(dialog.FileData);
                    dialog.onTransferFaild(m_ELoadType, dialog.FileData.errorDes);
                }
            }
            // The gate is reset and any remaining item started, whatever the outcome above.
            isDoingUploadPicture = false;
            if (uploadArray.Count > 0)
            {
                loadFile();
            }
        }

        public void onFtpLoginOk(System.IntPtr hFtpSession)
        {
            // Login events for any other session are ignored.
            if (hFtpSession != m_ftpHandle)
            {
                return;
            }

            // Transfers need the default session; without it the login result is dropped.
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            GARNEMEX_FTP_SessionInfo info = new GARNEMEX_FTP_SessionInfo();
            // The session info must be readable; if not, m_ftpAddress is cleared and no transfer
            // starts.
            if (true == m_ftpInterface.GetFtpSessionInfo(ref info))
            {
                m_ftpAddress = info.stParam.szID;
            }
            else
            {
                m_ftpAddress = "";
                return;
            }
            // The direction comes from this instance's load type.
            if (m_ELoadType == LoadType.UPLOAD)
            {
                UpLoadFile(hFtpSession);
            }
            else if (m_ELoadType == LoadType.DOWNLOAD)
            {
                DownloadFile(hFtpSession);
            }
        }


        private void onFtpLoginFailed(IntPtr hFtpSession)
        {
            // Only the handle is cleared; the queued item is neither failed nor removed.
            hFtpSession = IntPtr.Zero;
            m_ftpHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Builds the FTP interface from the shared global parameters, which the constructor made
        /// sure exist.
        /// </summary>
        private void ftpInitial()
        {
            //创建FTP Dll对象
            _m_ftpInterface = new CFtpInterface(m_globalParam);
        }

        private void procFtpOnLoginEvent(System.IntPtr hSession, Int32 eventCode, Int32 iResult)
        {
            // Events for a zero session are ignored.
            if (IntPtr.Zero == hSession)
            {
                return;
            }
            switch ((CFtpInterface.eFTP_Event)eventCode)
            {
                case CFtpInterface.eFTP_Event.FTP_Event_Login:
                    // A result of 0 means success; any other value counts as a failed login.
                    if (0 == iResult)
                    {
                        Console.WriteLine("登录FTP成功");
                        onFtpLoginOk(hSession);
                    }
                    else
                    {
                        Console.WriteLine("登录FTP失败");
                        onFtpLoginFailed(hSession);
                    }
                    break;

                // Logout results are only written to the console.
                case CFtpInterface.eFTP_Event.FTP_Event_Logout:
                    if (0 == iResult)
                    {
                        Console.WriteLine("退出FTP成功");
                    }
                    else
                    {
                        Console.WriteLine("退出FTP失败");
                    }
                    break;
            }
        }

        /// <summary>
        /// 进度条进度更新
        /// </summary>
        /// <param name="hTransfer"></param>
        /// <param name="receivedKb"></param>
        /// <param name="totalKb"></param>
        /// <param name="pUserData"></param>
        private void procFtpOnTransferProgress(System.IntPtr hTransfer, UInt32 receivedKb, UInt32 totalKb, IntPtr pUserData)
        {
            // Picture progress becomes an integer percent: 512 of 2048 gives 51200 / 2048 = 25. A
            // total of 0 skips the update, which also avoids dividing by zero.
            if (m_fileType == FileType.PICTURE)
            {
                if (this.EChatType == ChatType.GROUP)
                {
                    ConferenceDialogReceivedItem dialog = (ConferenceDialogReceivedItem)Control.FromHandle(pUserData);
                    // Invalidate makes the dialog repaint with the new value.
                    if (dialog != null && totalKb != 0)
                    {
                        dialog.IPercentProcess = (int)((receivedKb * 100) / totalKb);
                        dialog.Invalidate();
                    }
                }
                else if (EChatType == ChatType.P2P)
                {
                    P2PTalkMsgDialog dialog = (P2PTalkMsgDialog)Control.FromHandle(pUserData);
                    if (dialog != null && totalKb != 0)
                    {
                        dialog.IPercentProcess = (int)((receivedKb * 100) / totalKb);
                        dialog.Invalidate();
                    }
                }
            }
            else if (m_fileType == FileType.FILE)
            {
                // FILE dialogs get the raw counts and do their own maths; audio gets no progress.
                ConferenceDialogFile dialog = (ConferenceDialogFile)Control.FromHandle(pUserData);
                if (dialog != null)
                {

                    dialog.OnTransferProgress(receivedKb, totalKb);
                }
            }

        }

        private void procFtpOnTransferClose(IntPtr hTransfer, Int32 iResult, IntPtr pUserData)
        {
            // Any nonzero result is an error; only a zero result counts as a finished transfer.
            if (0 != iResult)
            {
                // This one code only shows a tip and skips the failure handler, so the item stays
                // in the queue and the gate is not reset here.
                if (iResult == -65525)
                {
                    string szErrMsg = " " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "失败");
                    szErrMsg = szErrMsg + "\n" + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "当前有别的文件在上传，请稍后重试！");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(szErrMsg), CuToInterface.SHOW_MSG_TYPE.SMT_TIP);
                }
                else
                {
                    onUpDownLoadFileFailed(hTransfer, pUserData);
                }
                return;
            }
            // Success goes to the finish handler for this instance's direction, with a null item
            // so that handler uses currentFileData.
            if (m_ELoadType == LoadType.UPLOAD)
            {
                onUpLoadFileFinish(hTransfer, pUserData, null);
            }
            else if (m_ELoadType == LoadType.DOWNLOAD)
            {
                onDownloadFileFinish(hTransfer, pUserData, null);
            }
        }
        #endregion

        /// <summary>
        /// Group voice download; queues an item marked as a download.
        /// </summary>
        public void DownloadAudio(Conference.Conf desConf, ConferenceDialogAudio userData, GARNEMEX_IM_File imFile)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        public void uploadVoiceClip(Conference.Conf desConf, string path, GARNEMEX_IM_File imFile)
        {
        }

        /// <summary>
        /// Group voice upload; the dialog's IM file is kept on the item so its size and duration
        /// reach the sent message.
        /// </summary>
        public void UploadAudio(Conference.Conf desConf, ConferenceDialogAudio userData, string path)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, path, userData.IMMsgData.stFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }


        /// <summary>
        /// Peer file upload keyed by account and apply id.
        /// </summary>
        public void UploadFile(string userAccount, int applyId, ConferenceDialogFile userData, string path)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, applyId, userData.Handle, path);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Peer file download keyed by account and apply id.
        /// </summary>
        public void DownloadFile(string userAccount, int applyId, ConferenceDialogFile userData, GARNEMEX_IM_File imFile)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, applyId, userData.Handle, imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Group file upload from a local path.
        /// </summary>
        public void UploadFile(Conference.Conf desConf, ConferenceDialogFile userData, string path)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, path);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Group file download of the given IM file.
        /// </summary>
        public void DownloadFile(Conference.Conf desConf, ConferenceDialogFile userData, GARNEMEX_IM_File imFile)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(desConf, userData.Handle, imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Peer voice download; the item's apply id is 0.
        /// </summary>
        public void DownloadAudio(string userAccount, ConferenceDialogAudio userData, GARNEMEX_IM_File imFile)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, 0, userData.Handle, imFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }

        /// <summary>
        /// Peer voice upload; keeps the dialog's IM file and leaves the apply id at 0.
        /// </summary>
        public void UploadAudio(string userAccount, ConferenceDialogAudio userData, string path)
        {
            if (userData == null)
            {
                return;
            }
            ConferenceFile fileData = userData.FileData;
            if (null == fileData)
            {
                fileData = new ConferenceFile(userAccount, userData.Handle, path, userData.IMMsgData.stFile);
                fileData.retry = retryTransfer;
                userData.FileData = fileData;
            }
            uploadArray.Add(fileData);
            loadFile();
        }
        #endregion

        #region 文件上传/下载
        /// <summary>
        /// Called only from the constructor, which fixes the file type for the life of the
        /// instance.
        /// </summary>
        private void InitFileUpDownload(FileType type)
        {
            m_fileType = type;
            m_localFileName = string.Empty;
        }

        /// <summary>
        /// 设置下载文件保存路径
        /// </summary>
        /// <param name="fileLocation"></param>
        public void SetFileLocationPath(string fileLocation)
        {
            // Sets both fields: m_fileLocation steers GetLocalStorageFile for FILE downloads, and
            // m_localFileName steers the FTP path and GetLocalFilePath. For GetLocalStorageFile
            // the path needs a backslash before the file name.
            m_localFileName = fileLocation;
            m_fileLocation = fileLocation;
        }

        /// <summary>
        /// 获取下载文件保存路径
        /// </summary>
        /// <returns></returns>
        public string GetLocalFilePath()
        {
            // After a download this is where the file was saved; before any download it is empty
            // or the preset location.
            return m_localFileName;
        }

        /// <summary>
        /// Set once by InitFileUpDownload; picks storage folders, message types and dialog casts
        /// everywhere.
        /// </summary>
        private FileType m_fileType;
        /// <summary>
        /// Full local path chosen by the caller; empty means the default chat file folder.
        /// </summary>
        private string m_fileLocation;

        #endregion
    }
}
