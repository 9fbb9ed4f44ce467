/*
 * Shows one file of a group or peer chat as a row and drives its transfer through a
 * ConferenceFileUpDownLoad helper, which is given this control so its public callbacks can update
 * the row. m_fileStatus moves from Initalize to Handling in OnTransferProgress and to Finish in
 * OnTransferSuccessful, while onTransferFaild puts it back to Initalize and records an error in
 * mTransResult. The two link labels change meaning with FileType, status and that result: receive,
 * open or retry on the first, and save as or open folder on the second. Callers set FileType, the
 * message data, and m_Conf for group chats or UserAccount and ApplyId for peer chats before a
 * transfer is started.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class ConferenceDialogFile : UserControl
    {
        /// <summary>
        /// The chat type defaults to GROUP. The helper starts as a FILE download, and setting
        /// FileType later switches it to upload for sent files.
        /// </summary>
        public ConferenceDialogFile(ConferenceFileUpDownLoad.ChatType chatType = ConferenceFileUpDownLoad.ChatType.GROUP)
        {
            InitializeComponent();

            // Clears the designer's placeholder texts until a file name or progress is known.
            labelFileName.Text = string.Empty;
            labelProcessInfo.Text = string.Empty;

            pictureBoxFile.Image = EvneTra.Properties.Resources.FileShow;

            //初始化上传、下载类
            m_fileUpDownload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.DOWNLOAD, ConferenceFileUpDownLoad.FileType.FILE, chatType);
            // Starting at Initalize makes a first click on either link begin a receive or open the
            // save-as dialog.
            m_fileStatus = File_Status.Initalize;
            m_fileLocalPath = string.Empty;
            // Zero means no total has been reported yet, and OnTransferSuccessful then measures
            // the file on disk for the size text.
            m_iFileTotalKb = 0;//初始化长度为0
            m_localMsgId = 0;

            m_UserAccount = string.Empty;
            m_iApplyId = 0;

            m_eChatType = chatType;
        }

        #region 变量定义

        /// <summary>
        /// Last nonzero total in KB passed to OnTransferProgress. Zero means no usable total
        /// arrived.
        /// </summary>
        private UInt32 m_iFileTotalKb;

        /// <summary>
        /// Receive maps to the helper's DOWNLOAD mode and Send maps to UPLOAD in the FileType
        /// setter.
        /// </summary>
        public enum File_Type
        {
            Receive = 0, 
            Send = 1
        }
        /// <summary>
        /// Each status decides what the links do. Initalize means waiting, or waiting again after a
        /// failure. Handling means a transfer is running with both links disabled. Finish means the
        /// file can be opened.
        /// </summary>
        public enum File_Status
        {
            Unknow = 0,
            Initalize, //初始化，保存按钮有效，显示另存为，接收
            Handling, //传输中，保存按钮无效，显示取消
            Finish //传输完成，保存按钮无效，显示打开文件夹，打开
        };

        /// <summary>
        /// Outcome of the last attempt. It is set to an error only by onTransferFaild and cleared
        /// by the retry branches of linkLabelReceiveOpen_LinkClicked. Any error value turns the
        /// first link into a retry.
        /// </summary>
        enum Trans_Result
        {
            EeverThingOk = 0,
            SendError,
            ReceiveError
        }

        private File_Type m_fileType;
        private File_Status m_fileStatus;
        /// <summary>
        /// Only the IMMsgData getter creates this lazily. The click handlers, UpLoadFile,
        /// DownLoadFile, OnTransferSuccessful and SetFileIcon read the field directly, so it must
        /// be assigned before they run.
        /// </summary>
        private SelraRix.SingleIMMsgData m_imMsgData;
        private ConferenceFileUpDownLoad m_fileUpDownload;

        public ConferenceFileUpDownLoad.ConferenceFile FileData;
        /// <summary>
        /// Conference used as the target of group-chat transfers.
        /// </summary>
        public Conference.Conf m_Conf;
        /// <summary>
        /// For sent files, UpLoadFile sets this to the source path. For received files, it is
        /// filled from the helper's GetLocalFilePath when the file or folder is opened.
        /// </summary>
        private string m_fileLocalPath;

        /// <summary>
        /// UserAccount and ApplyId are used only for P2P transfers.
        /// </summary>
        private string m_UserAccount;
        private int m_iApplyId;

        private ConferenceFileUpDownLoad.ChatType m_eChatType;
        private int m_localMsgId;

        private Trans_Result mTransResult;

        /// <summary>
        /// Setting FileType also keeps the helper's direction in step, so set it before UpLoadFile
        /// or any download starts.
        /// </summary>
        public File_Type FileType
        {
            get
            {
                return m_fileType;
            }
            set
            {
                m_fileType = value;
                // For example, File_Type.Send sets the helper to LoadType.UPLOAD, and Receive sets
                // it to DOWNLOAD.
                m_fileUpDownload.ELoadType = (ConferenceFileUpDownLoad.LoadType)(m_fileType == File_Type.Receive ? ConferenceFileUpDownLoad.LoadType.DOWNLOAD : ConferenceFileUpDownLoad.LoadType.UPLOAD);
            }
        }

        public File_Status FileStatus
        {
            get
            {
                return m_fileStatus;
            }
            set
            {
                m_fileStatus = value;
            }
        }

        /// <summary>
        /// The getter never returns null, because it creates an empty message on first read. The
        /// setter can still store null.
        /// </summary>
        public SelraRix.SingleIMMsgData IMMsgData
        {
            get
            {
                if (null == m_imMsgData)
                {
                    m_imMsgData = new SelraRix.SingleIMMsgData();
                }
                return m_imMsgData;
            }
            set
            {
                m_imMsgData = value;
            }
        }

        public string FileLocalPath
        {
            get
            {
                return m_fileLocalPath;
            }
            set
            {
                m_fileLocalPath = value;
            }
        }

        public int LocalMsgId
        {
            get
            {
                return m_localMsgId;
            }
            set
            {
                m_localMsgId = value;
            }
        }

        public String UserAccount
        {
            get
            {
                return m_UserAccount;
            }
            set
            {
                m_UserAccount = value;
            }
        }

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

        public ConferenceFileUpDownLoad.ChatType EChatType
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

        #endregion

        /// <summary>
        /// The first link's action is chosen by the last result, then by direction, then by status.
        /// While Handling, the link is disabled and this does nothing.
        /// </summary>
        private void linkLabelReceiveOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            #region 失败等于重试，发送端项重新发送，接收端重新接收

            if (mTransResult == Trans_Result.EeverThingOk)
            {
                if (FileType == File_Type.Receive)//是接收文件
                {
                    // "接收" starts a download to the helper's default location. No save path is set
                    // here, unlike the save-as branch.
                    if (m_fileStatus == File_Status.Initalize)
                    {
                        if (null != m_imMsgData)
                        {
                            DownLoadFile();
                        }
                    }
                    else if (m_fileStatus == File_Status.Finish)
                    {
                        // The path comes from the helper if it is not known yet. An empty result
                        // means nothing can be opened, so the click is ignored.
                        if (string.IsNullOrEmpty(m_fileLocalPath))
                        {
                            m_fileLocalPath = m_fileUpDownload.GetLocalFilePath();
                            if (m_fileLocalPath == string.Empty)
                            {
                                return;
                            }
                        }
                        //视频文件点击打开需要调用软件的视频播放器（QQ影音）播放，调其他播放器会出现不播放情况
                        //IMDialog/Player.exe
                        if (m_fileLocalPath.EndsWith(".mkv") || m_fileLocalPath.EndsWith(".dav"))
                        {
                            // .mkv and .dav files open in Player.exe from the application folder.
                            // The path is quoted so a path with spaces arrives as one argument.
                            // EndsWith here is case-sensitive, so ".MKV" takes the plain-open
                            // branch.
                            openLocalFile(Application.StartupPath + "\\Player.exe", "\"" + m_fileLocalPath + "\"");
                        }
                        else
                        {
                            openLocalFile(m_fileLocalPath, string.Empty);
                        }
                    }
                }
                else if (FileType == File_Type.Send)
                {
                    // A sent file can only be opened once its upload has finished. Before that,
                    // the click does nothing.
                    if (FileStatus == File_Status.Finish)//是发送端的文件
                    {
                        if (string.IsNullOrEmpty(m_fileLocalPath))
                        {
                            m_fileLocalPath = m_fileUpDownload.GetLocalFilePath();
                            if (m_fileLocalPath == string.Empty)
                            {
                                return;
                            }
                        }
                        openLocalFile(m_fileLocalPath, string.Empty);
                    }
                }
            }
            else
            {
                // Retry branch. Status is back at Initalize after onTransferFaild, which the
                // checks below require.
                if (mTransResult == Trans_Result.SendError)
                {
                    if (FileStatus == File_Status.Initalize)
                    {
                        // UpLoadFile acts only when FileType is Send and status is Initalize. The
                        // result is cleared after the upload is started.
                        UpLoadFile();
                        mTransResult = Trans_Result.EeverThingOk;
                    }
                }
                else if (mTransResult == Trans_Result.ReceiveError)
                {
                    // A download retry also needs the message data. Here the result is cleared
                    // before the download is restarted.
                    if (FileStatus == File_Status.Initalize && null != m_imMsgData)
                    {
                        mTransResult = Trans_Result.EeverThingOk;
                        DownLoadFile();
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// The second link's action depends on direction and status. For a received file it is save
        /// as while waiting and open folder when finished. For a sent file it is open folder only
        /// when finished.
        /// </summary>
        private void linkLabelSaveAsOpenFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (FileType == File_Type.Receive)//是接收端的文件
            {
                #region 文件打开
                if (m_fileStatus == File_Status.Initalize)//需要打开另存为对话框
                {
                    // The localized dialog title falls back to the Chinese text when no
                    // translation exists.
                    string folderBrowsetTitle = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPath", "请选择保存的路径");
                    string strFilePath = string.Empty;
                    //配置另存为对话框
                    FolderBrowserDialog folder = new FolderBrowserDialog();
                    folder.Description = folderBrowsetTitle;
                    if (DialogResult.OK == folder.ShowDialog())                 //打开另存为对话框
                    {
                        strFilePath = folder.SelectedPath;
                        if (strFilePath == string.Empty)
                        {
                            folderBrowsetTitle = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPathCannotEmpty", "保存的文件路径不可为空");
                            SelraRix.CuToInterface.showWinMsgBox("保存的文件路径不可为空", MessageBoxIcon.Error, MessageBoxButtons.OK);
                            return;
                        }
                        // For example, folder "D:\Recv" and remote path "files/a/report.doc" give
                        // "D:\Recv\report.doc". The helper is told to write there before the
                        // download starts.
                        strFilePath = strFilePath + "\\" + GetReceivedFileName(m_imMsgData.stFile.FilePath);
                        m_fileUpDownload.SetFileLocationPath(strFilePath);
                        // Uses the same chat-type dispatch as DownLoadFile, but only after the
                        // save location has been set.
                        if (EChatType == ConferenceFileUpDownLoad.ChatType.GROUP)
                        {
                            m_fileUpDownload.DownloadFile(m_Conf, this, m_imMsgData.stFile);
                        }
                        else if (EChatType == ConferenceFileUpDownLoad.ChatType.P2P)
                        {
                            m_fileUpDownload.DownloadFile(UserAccount, ApplyId, this, m_imMsgData.stFile);
                        }
                    }
                }
                else if (m_fileStatus == File_Status.Finish)                                   //打开文件夹
                {
                    // The folder is the local path cut just before the received file name. For
                    // example, "D:\Recv\report.doc" finds "report.doc" at 8 and opens "D:\Recv\"
                    // through the shell.
                    m_fileLocalPath = m_fileUpDownload.GetLocalFilePath();
                    if (m_fileLocalPath == string.Empty)
                    {
                        return;
                    }
                    int nPLocalFilePath = m_fileLocalPath.IndexOf(GetReceivedFileName(m_imMsgData.stFile.FilePath));
                    string openFolderPath = m_fileLocalPath.Substring(0, nPLocalFilePath);
                    System.Diagnostics.Process.Start(openFolderPath);
                }
                #endregion

            }
            else if (FileType == File_Type.Send)//是发送端的文件
            {
                #region 文件夹打开
                // Opens the folder of the source file once its upload has finished.
                if (m_fileStatus == File_Status.Finish)//是需要打开已发送文件目录
                {
                    if (m_fileLocalPath == string.Empty)
                    {
                        return;
                    }
                    int nPLocalFilePath = m_fileLocalPath.IndexOf(GetSingleFileName(m_imMsgData.stFile.FilePath));
                    // GetSingleFileName splits only on '/'. A Windows path such as "C:\docs\a.txt"
                    // therefore comes back whole and is found at 0, so the cut falls at the last
                    // backslash, giving "C:\docs". Otherwise the cut falls where the name begins.
                    string openFolderPath = (nPLocalFilePath == 0) ? m_fileLocalPath.Substring(0, m_fileLocalPath.LastIndexOf("\\")) : m_fileLocalPath.Substring(0, nPLocalFilePath);
                    System.Diagnostics.Process.Start(openFolderPath);
                }
                #endregion

            }


        }

        /// <summary>
        /// Progress callback from the helper. Both branches mark the row Handling, disable both
        /// links, and show received/total KB. They differ only in the status text key.
        /// </summary>
        public void OnTransferProgress(UInt32 receivedKb, UInt32 totalKb)
        {
            if (FileType == File_Type.Receive)//是接收文件
            {
                m_fileStatus = File_Status.Handling;
                linkLabelReceiveOpen.Enabled = false;
                linkLabelSaveAsOpenFolder.Enabled = false;
                labelFileName.Text = IMMsgData.stFile.FilePath;
                SetToolTipText(IMMsgData.stFile.FilePath);

                string strChineseStatus = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "BeginDownload", "开始接收文件");
                string strKB = string.Format(":{0}Kb/{1}Kb", receivedKb, totalKb);
                labelProcessInfo.Text = strChineseStatus + strKB;

                if (totalKb > 0)
                {
                    // Widens to ulong before multiplying, because a UInt32 KB count times 100 can
                    // overflow. For example, 512 of 2048 gives 25, and a received count above the
                    // total is capped at 100. A zero total skips the bar to avoid dividing by zero
                    // and leaves m_iFileTotalKb at 0.
                    progressBarFileTransfer.Value = (int)Math.Min(100UL, (ulong)receivedKb * 100 / totalKb);

                    m_iFileTotalKb = totalKb;
                }
            }
            else//发送文件
            {
                m_fileStatus = File_Status.Handling;
                linkLabelReceiveOpen.Enabled = false;
                linkLabelSaveAsOpenFolder.Enabled = false;
                labelFileName.Text = IMMsgData.stFile.FilePath;
                SetToolTipText(IMMsgData.stFile.FilePath);

                string strChineseStatus = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "BeginUpload", "开始上传文件");
                string strKB = string.Format(":{0}Kb/{1}Kb", receivedKb, totalKb);
                labelProcessInfo.Text = strChineseStatus + strKB;

                if (totalKb > 0)
                {
                    progressBarFileTransfer.Value = (int)Math.Min(100UL, (ulong)receivedKb * 100 / totalKb);
                    m_iFileTotalKb = totalKb;
                }
            }
        }

        /// <summary>
        /// Success callback. Moves the row to Finish, re-enables the links as Open and Open folder,
        /// shows the size, and finally refreshes the icon from the finished file.
        /// </summary>
        public void OnTransferSuccessful()
        {
            if (FileType == File_Type.Receive)//是接收端的文件
            {
                m_fileStatus = File_Status.Finish;
                linkLabelReceiveOpen.Enabled = true;
                linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "Open", "打开");
                linkLabelSaveAsOpenFolder.Enabled = true;
                linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "OpenFolder", "打开文件夹");

                // The label shows the part after the last '/', and the tooltip keeps the full
                // remote path.
                labelFileName.Text = GetSingleFileName(m_imMsgData.stFile.FilePath);
                SetToolTipText(m_imMsgData.stFile.FilePath);

                string strChineseStatus = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "FinishReceive", "接收完毕");

                // With no reported total, the size is read from the downloaded file. For example,
                // 1536 bytes shows 1.5KB and 1000 bytes shows 0.977KB after rounding to three
                // decimals. A missing or empty file shows only the status text.
                if (m_iFileTotalKb == 0)
                {
                    string localFile = m_fileUpDownload.GetLocalFilePath();
                    if (null != localFile && localFile.Length > 0)
                    {
                        long localFileLength = GetFileSize(localFile);

                        if (localFileLength > 0)
                        {
                            double localFileLengthKB = (double)localFileLength / 1024;
                            localFileLengthKB = Math.Round(localFileLengthKB, 3);
                            string strKB = string.Format("({0}KB)", localFileLengthKB);
                            labelProcessInfo.Text = strChineseStatus + strKB;
                        }
                        else
                        {
                            labelProcessInfo.Text = strChineseStatus;
                        }
                    }
                    else
                    {
                        labelProcessInfo.Text = strChineseStatus;
                    }
                }
                else
                {
                    // A reported total is shown as-is, for example 2048 becomes "(2048KB)".
                    string strKB = string.Format("({0}KB)", (double)m_iFileTotalKb);
                    labelProcessInfo.Text = strChineseStatus + strKB;

                }

                // The bar is filled even if no progress report arrived.
                progressBarFileTransfer.Value = 100;
            }
            else
            {
                m_fileStatus = File_Status.Finish;
                linkLabelReceiveOpen.Enabled = true;
                linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "Open", "打开");
                linkLabelSaveAsOpenFolder.Enabled = true;
                linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "OpenFolder", "打开文件夹");

                labelFileName.Text = (m_imMsgData.stFile.FilePath.Substring(m_fileLocalPath.LastIndexOf("\\") + 1));
                SetToolTipText(m_imMsgData.stFile.FilePath);

                string strChineseStatus = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "FinishUpload", "上传完毕");


                if (m_iFileTotalKb == 0)
                {
                    // For uploads, the size is measured on the source file named in the message.
                    long fileLength = GetFileSize(m_imMsgData.stFile.FilePath);

                    if (fileLength > 0)
                    {
                        double fileLengthKB = (double)fileLength / 1024;
                        fileLengthKB = Math.Round(fileLengthKB, 3);
                        string strKB = string.Format("({0}KB)", fileLengthKB);
                        labelProcessInfo.Text = strChineseStatus + strKB;
                    }
                    else
                    {
                        labelProcessInfo.Text = strChineseStatus;
                    }


                }
                else
                {
                    string strKB = string.Format("({0}KB)", (double)m_iFileTotalKb);
                    labelProcessInfo.Text = strChineseStatus + strKB;
                }
                progressBarFileTransfer.Value = 100;
            }

            // Runs after the status is Finish, so SetFileIcon picks the local path rather than the
            // message path.
            SetFileIcon();
        }

        //获取单个文件名
        private string GetSingleFileName(string remoteFileName)
        {
            // Empty input returns null. With no '/', LastIndexOf gives -1 and the whole string is
            // returned. For example, "a/b/c.txt" gives "c.txt".
            if (0 >= remoteFileName.Length)
            {
                return null;
            }
            else
            {
                int nP = remoteFileName.LastIndexOf("/");
                return remoteFileName.Substring(nP + 1);
            }
        }

        //获取接收文件保存用的文件名（不含任何目录部分）
        private string GetReceivedFileName(string remoteFileName)
        {
            // Also drops anything before a backslash. For example, "dir/sub\x.txt" gives "x.txt".
            // Null or empty results pass through unchanged.
            string name = GetSingleFileName(remoteFileName);
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            return name.Substring(name.LastIndexOf('\\') + 1);
        }


        public void ChangeStatusShow()
        {
            #region 根据接收还是传输改变等待打开状态

            // With no error, texts change only while Initalize, so the Open texts set at Finish
            // are left alone.
            if (mTransResult == Trans_Result.EeverThingOk)
            {
                if (m_fileStatus != File_Status.Initalize)
                {
                    return;
                }

                // A sent file waiting at Initalize is already local, so its links read Open and
                // Open folder.
                if (FileType == File_Type.Send)
                {
                    linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "Open", "打开");
                    linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "OpenFolder", "打开文件夹");
                }
                else if (FileType == File_Type.Receive)
                {
                    linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "Receive", "接收");
                    linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "SaveAs", "另存为");
                }
            }
            else
            {
                // After a failure in either direction, the first link reads retry. The click
                // handler restarts the transfer from that state.
                if (mTransResult == Trans_Result.SendError)
                {
                    linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "TryAgain", "重试");
                    linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "OpenFolder", "打开文件夹");
                }
                else if (mTransResult == Trans_Result.ReceiveError)
                {
                    linkLabelReceiveOpen.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "TryAgain", "重试");
                    linkLabelSaveAsOpenFolder.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogFile", "OpenFolder", "打开文件夹");
                }
            }
            #endregion
        }

        /// <summary>
        /// The source path is recorded as the local path so the open and open-folder actions can
        /// use it after Finish. Nothing happens unless the row is a sent file at Initalize.
        /// </summary>
        public void UpLoadFile()
        {
            if (FileType == File_Type.Send)//是发送端的文件
            {
                if (m_fileStatus == File_Status.Initalize)
                {
                    m_fileLocalPath = m_imMsgData.stFile.FilePath;
                    if (EChatType == ConferenceFileUpDownLoad.ChatType.GROUP)
                    {
                        m_fileUpDownload.UploadFile(m_Conf, this, m_imMsgData.stFile.FilePath);
                    }
                    else if (EChatType == ConferenceFileUpDownLoad.ChatType.P2P)
                    {
                        m_fileUpDownload.UploadFile(UserAccount, ApplyId, this, m_imMsgData.stFile.FilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the received file through the group's or the peer's chat.
        /// </summary>
        private void DownLoadFile()
        {
            // Chat types other than GROUP and P2P start nothing.
            if (EChatType == ConferenceFileUpDownLoad.ChatType.GROUP)
            {
                m_fileUpDownload.DownloadFile(m_Conf, this, m_imMsgData.stFile);
            }
            else if (EChatType == ConferenceFileUpDownLoad.ChatType.P2P)
            {
                m_fileUpDownload.DownloadFile(UserAccount, ApplyId, this, m_imMsgData.stFile);
            }
        }

        /// <summary>
        /// Starts fileName with its arguments (empty: none); a start that fails is shown.
        /// </summary>
        private void openLocalFile(string fileName, string arguments)
        {
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = fileName;
                p.StartInfo.Arguments = arguments;
                // Shell execute lets a document or folder open with its associated program instead
                // of needing an executable.
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            catch
            {
                SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        private void ConferenceDialogFile_Load(object sender, EventArgs e)
        {
            // Applies the current language once the control is loaded.
            ChangeLanguage();
        }
        /// <summary>
        /// Loads this control's translated texts and font through SelraRix.MultiLanguage.
        /// Subclasses can override it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Returns 0 for a missing file. Callers treat 0 as an unknown size and omit the KB text.
        /// </summary>
        public static long GetFileSize(string sFullName)
        {
            long lSize = 0L;

            if (System.IO.File.Exists(sFullName))
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(sFullName);
                lSize = fInfo.Length;
            }

            return lSize;
        }
        /// <summary>
        /// Failure callback. The direction picks which error is recorded: download errors show the
        /// text as given, and upload errors are prefixed.
        /// </summary>
        public void onTransferFaild(ConferenceFileUpDownLoad.LoadType m_ELoadType, String errorDes)
        {
            if (m_ELoadType == ConferenceFileUpDownLoad.LoadType.DOWNLOAD)
            {
                mTransResult = Trans_Result.ReceiveError;
                labelProcessInfo.Text = errorDes;
            }
            else if (m_ELoadType == ConferenceFileUpDownLoad.LoadType.UPLOAD)
            {
                mTransResult = Trans_Result.SendError;
                labelProcessInfo.Text = "send faild," + errorDes;
            }

            // Going back to Initalize is what lets the retry branches in
            // linkLabelReceiveOpen_LinkClicked run. ChangeStatusShow then relabels the first link
            // as retry.
            m_fileStatus = File_Status.Initalize;
            ChangeStatusShow();
        }

        //设置显示的文件名并且添加tooltip
        public void setFileName(string path)
        {
            // The label shows the part after the last '/', and the tooltip keeps the full path
            // given.
            labelFileName.Text = GetSingleFileName(path);
            SetToolTipText(path);
        }

        private void SetToolTipText(string path)
        {
            toolTipFileName.SetToolTip(labelFileName, path);
        }

        public void SetFileIcon()
        {
            // Before Finish, the icon comes from the message's path. After Finish, it comes from
            // the source path for sends or the helper's saved path for receives. A null icon keeps
            // the current image, initially the FileShow resource set in the constructor.
            String localLink = string.Empty;
            localLink = m_imMsgData.stFile.FilePath;
            if (m_fileStatus == File_Status.Finish)
            {
                if (m_fileType == File_Type.Send)
                {
                    localLink = m_fileLocalPath;
                }
                else if (m_fileType == File_Type.Receive)
                {
                    localLink = m_fileUpDownload.GetLocalFilePath();
                }
            }

            System.Drawing.Icon icon = SelraRix.FileOperation.GetFileIcon(localLink);
            if (icon != null)
            {
                pictureBoxFile.Image = icon.ToBitmap();
            }
        }
    }
}
