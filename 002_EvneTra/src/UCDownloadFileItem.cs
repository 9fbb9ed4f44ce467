/*
 * A WinForms row control that shows one file download in a download list: the file name, a
 * progress line, a pause/resume icon and an open-folder link. Outside code builds it from a search
 * result and then drives it by calling SetDownloadProgress while data arrives, SetLocalFileName
 * once the target path is known, and OnTransferSuccessful or OnTransferFaild at the end. Clicks go
 * back to the manager form held in the global parameters, both for row selection and for pausing
 * or resuming through the stored transfer handle. Hover and selection share the BackColor
 * property, so the hover handlers check the selected flag before changing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;


namespace EvneTra
{
    public class UCDownloadFileItem : UserControl
    {
        /// <summary>
        /// Row state read by the pause/resume click handler; it starts as Downloading and becomes
        /// Pause on a user pause and Downloaded in OnTransferSuccessful.
        /// </summary>
        public enum DownLoadStatus
        {
            Download_Failed = 0,
            Downloading = 1,
            Pause = 2,
            Downloaded = 3,
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelProcessInfo;
        private System.Windows.Forms.LinkLabel linkLabelOpenFolder;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.ToolTip toolTipFileName;
        private System.Windows.Forms.PictureBox pictureBoxFile;
        private System.Windows.Forms.ProgressBar progressBarFileTransfer;
        private System.Windows.Forms.Label labelPauseOrStart;
        private System.Windows.Forms.LinkLabel linkLabelOpenFile;
        /// <summary>
        /// Background colours for the normal, hover and selected row, assigned in the constructor.
        /// </summary>
        private Color m_defaultColor;
        private Color m_hoverColor;
        private Color m_selectedColor;
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Read by the hover handlers so that a mouse move does not overwrite the selected colour.
        /// </summary>
        private bool m_bSelected;
        private BVSearchLogAdapt.GARNEMEX_Search_FileInfo m_searchFileInfo;
        private string m_remoteFileName;
        /// <summary>
        /// Empty until SetLocalFileName runs; the open-folder handler takes the directory from this
        /// path by cutting at the last backslash.
        /// </summary>
        private string m_localStorageFileName;
        public object userData;
        /// <summary>
        /// Transfer handle passed to PauseDownload; it stays IntPtr.Zero until the HTransfer
        /// property is set.
        /// </summary>
        public System.IntPtr m_hTransfer;
        /// <summary>
        /// Appended to the failure text by OnTransferFaild, so it needs to be set before that call.
        /// </summary>
        public string errorDes;
        private DownLoadStatus m_downloadStatus;
        /// <summary>
        /// Set to true when the user pauses; resuming does not reset it.
        /// </summary>
        private bool m_bIsManualStop;

        /**
         * Dispose some components
         * @return void
         **/
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /**
         * Design component layout
         * @return void
         **/
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelProcessInfo = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.toolTipFileName = new System.Windows.Forms.ToolTip(this.components);
            this.progressBarFileTransfer = new System.Windows.Forms.ProgressBar();
            this.labelPauseOrStart = new System.Windows.Forms.Label();
            this.linkLabelOpenFile = new System.Windows.Forms.LinkLabel();
            this.linkLabelOpenFolder = new System.Windows.Forms.LinkLabel();
            this.pictureBoxFile = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).BeginInit();
            this.SuspendLayout();
            // 
            // labelProcessInfo
            // 
            this.labelProcessInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProcessInfo.AutoSize = true;
            this.labelProcessInfo.Location = new System.Drawing.Point(322, 22);
            this.labelProcessInfo.Name = "labelProcessInfo";
            this.labelProcessInfo.Size = new System.Drawing.Size(95, 12);
            this.labelProcessInfo.TabIndex = 16;
            this.labelProcessInfo.Text = "下载进度：0.00%";
           
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(70, 22);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(77, 12);
            this.labelFileName.TabIndex = 14;
            this.labelFileName.Text = "showFileName";
            this.toolTipFileName.SetToolTip(this.labelFileName, "showFileName");
            // 
            // progressBarFileTransfer
            // 
            this.progressBarFileTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFileTransfer.Location = new System.Drawing.Point(106, 37);
            this.progressBarFileTransfer.Name = "progressBarFileTransfer";
            this.progressBarFileTransfer.Size = new System.Drawing.Size(0, 0);
            this.progressBarFileTransfer.TabIndex = 13;
            // 
            // labelPauseOrStart
            // 
            this.labelPauseOrStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPauseOrStart.Image = EvneTra.Properties.Resources.downloadPause;
            this.labelPauseOrStart.Location = new System.Drawing.Point(508, 18);
            this.labelPauseOrStart.Name = "labelPauseOrStart";
            this.labelPauseOrStart.Size = new System.Drawing.Size(20, 20);
            this.labelPauseOrStart.TabIndex = 17;
            this.labelPauseOrStart.Visible = false;
            this.labelPauseOrStart.Click += new System.EventHandler(this.labelPauseOrStart_Click);
            this.labelPauseOrStart.MouseEnter += new System.EventHandler(this.labelPauseOrStart_MouseEnter);
            this.labelPauseOrStart.MouseLeave += new System.EventHandler(this.labelPauseOrStart_MouseLeave);
            // 
            // linkLabelOpenFile
            // 
            this.linkLabelOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelOpenFile.Image = EvneTra.Properties.Resources.file;
            this.linkLabelOpenFile.Location = new System.Drawing.Point(438, 16);
            this.linkLabelOpenFile.Name = "linkLabelOpenFile";
            this.linkLabelOpenFile.Size = new System.Drawing.Size(24, 24);
            this.linkLabelOpenFile.TabIndex = 15;
            this.linkLabelOpenFile.Visible = false;
            this.linkLabelOpenFile.Click += new System.EventHandler(this.linkLabelOpenFile_Click);
            // 
            // linkLabelOpenFolder
            // 
            this.linkLabelOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelOpenFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelOpenFolder.Image = EvneTra.Properties.Resources.folder;
            this.linkLabelOpenFolder.Location = new System.Drawing.Point(476, 16);
            this.linkLabelOpenFolder.Name = "linkLabelOpenFolder";
            this.linkLabelOpenFolder.Size = new System.Drawing.Size(24, 24);
            this.linkLabelOpenFolder.TabIndex = 15;
            this.linkLabelOpenFolder.Visible = false;
            this.linkLabelOpenFolder.Click += new System.EventHandler(this.linkLabelOpenFolder_Click);
            // 
            // pictureBoxFile
            // 
            this.pictureBoxFile.Image = EvneTra.Properties.Resources.downloadFile;
            this.pictureBoxFile.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxFile.Name = "pictureBoxFile";
            this.pictureBoxFile.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxFile.TabIndex = 12;
            this.pictureBoxFile.TabStop = false;
            // 
            // UCDownloadFileItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelPauseOrStart);
            this.Controls.Add(this.labelProcessInfo);
            this.Controls.Add(this.linkLabelOpenFile);
            this.Controls.Add(this.linkLabelOpenFolder);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.progressBarFileTransfer);
            this.Controls.Add(this.pictureBoxFile);
            this.Name = "UCDownloadFileItem";
            this.Size = new System.Drawing.Size(534, 52);
            this.Load += new System.EventHandler(this.UCDownloadFileItem_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCDownloadChatFile_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UCDownloadFileItem_MouseClick);
            this.MouseEnter += new System.EventHandler(this.UCDownloadFileItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.UCDownloadChatFile_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /**
         * Component construtor
         * @return void
         **/
        public UCDownloadFileItem(MonitorGlobalParam globalParam, BVSearchLogAdapt.GARNEMEX_Search_FileInfo searchFileInfo)
        {
      
            // This must run first because SetFileName below writes to the label and the tooltip it
            // creates.
            this.InitializeComponent();
            m_defaultColor = Color.FromArgb(255, 255, 255);
            m_hoverColor = Color.FromArgb(245, 245, 245);
            m_selectedColor = Color.FromArgb(220, 220, 220);
            m_globalParam = globalParam;
            m_searchFileInfo = searchFileInfo;
            m_remoteFileName = m_searchFileInfo.filePath;
            m_bSelected = false;
            userData = null;
            m_hTransfer = IntPtr.Zero;
            errorDes = string.Empty;
            m_localStorageFileName = string.Empty;
            // New rows start as Downloading, so the first click on the pause icon pauses the
            // transfer.
            m_downloadStatus = DownLoadStatus.Downloading;
            m_bIsManualStop = false;
            // The label shows only the last path segment, and the tooltip shows the full remote
            // path.
            SetFileName(RemoteFileName);
        }

        /**
         * Properties list.
         **/
        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
            }
        }
        public BVSearchLogAdapt.GARNEMEX_Search_FileInfo SearchFileInfo
        {
            get
            {
                return m_searchFileInfo;
            }
        }

        public string RemoteFileName
        {
            get
            {
                return m_remoteFileName;
            }
        }

        public System.IntPtr HTransfer
        {
            get
            {
                return m_hTransfer;
            }

            set
            {
                m_hTransfer = value;
            }

        }

        public DownLoadStatus EDownloadStatus
        {
            get
            {
                return m_downloadStatus;
            }

            set
            {
                m_downloadStatus = value;
            }

        }

        public bool IsManualStop
        {
            get
            {
                return m_bIsManualStop;
            }

            set
            {
                m_bIsManualStop = value;
            }
        }
        /**
         * Cancel user control item selected
         * @return void
         **/
        public void CancelItemSelected()
        {
            this.BackColor = m_defaultColor;
            Selected = false;
        }

        /**
         * User control item is selected.
         * @return void
         **/
        public void ItemSelected()
        {
            this.BackColor = m_selectedColor;
            m_bSelected = true;
        }

        /**
         * Get file name from full path.
         * @param [in] remoteFileName  remote file path.
         * @return single file name.
         **/
        private string GetSingleFileName(string remoteFileName)
        {
            // An empty path returns null rather than being sliced. Otherwise the text after the
            // last '/' is returned: "/logs/a/x.dat" has its last slash at index 7, which gives
            // "x.dat"; a path with no slash gives -1 + 1 = 0 and is returned whole.
            if (remoteFileName.Length <= 0)
            {
                return null;
            }
            return remoteFileName.Substring(remoteFileName.LastIndexOf("/") + 1);
        }

        /**
         * Set user control item file name.
         * @param [in] path  Record remote file full path.
         * @return void
         **/
        public void SetFileName(string path)
        {
            labelFileName.Text = GetSingleFileName(path);
            SetToolTipText(path);
        }

        /**
         * Get file name
         * @return file name 
         **/
        public string GetFileName()
        {
            // Returns the short displayed name, not the full remote path held in RemoteFileName.
            return labelFileName.Text;
        }

        /**
         * Set tool tip show text
         * @param [in] path  Record remote file full path.
         * @return void
         **/
        private void SetToolTipText(string path)
        {
            toolTipFileName.SetToolTip(labelFileName, path);
        }

        /**
         * Set local file name
         * @param [in] fileName local file path and name
         * @return void
         **/
        public void SetLocalFileName(string fileName)
        {
            m_localStorageFileName = fileName;
        }
        public void SetDownloadProgress(uint receivedKb, uint totalKb)
        {
            // Both counts are converted to double before dividing, so 512 of 2048 gives 0.25,
            // which "P2" formats as a percentage with two decimals, 25.00% in most cultures.
            double progress = (double)receivedKb / (double)totalKb;
            // The pause icon appears on the first report below 100%; a report that is already
            // complete leaves it hidden.
            if(progress < 1.0 && (false == labelPauseOrStart.Visible))
            {
                 labelPauseOrStart.Visible = true;
            }
            // Localized prefix, with built-in fallback text when no translation is found.
            string str = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strDownloadPrgress", "下载进度：");
            labelProcessInfo.Text = str + progress.ToString("P2");
        }

        public void OnTransferSuccessful()
        {
            // Passing (1,1) makes the ratio exactly 1.0, so the label shows 100% and the pause
            // icon is not revealed; the icon is then hidden and the folder link shown.
            SetDownloadProgress(1, 1);
            linkLabelOpenFolder.Visible = true;
            labelPauseOrStart.Visible = false;
            EDownloadStatus = DownLoadStatus.Downloaded;
        }

        public void OnTransferFaild()
        {
            // Changes only the label text; the status and the icon visibility stay as they were.
            string str = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strDownloadFailed", "下载错误：");
            labelProcessInfo.Text = str + errorDes;
        }

        private void UCDownloadChatFile_Paint(object sender, PaintEventArgs e)
        {
            // A one-pixel light grey border; Width - 1 and Height - 1 keep the right and bottom
            // edges inside the client area.
            Pen pen = new Pen(Color.LightGray);
            e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }

        private void UCDownloadFileItem_MouseEnter(object sender, EventArgs e)
        {
            // A selected row keeps its selected colour while hovered.
            if (Selected)
            {
                return;
            }
            this.BackColor = m_hoverColor;
        }

        private void UCDownloadChatFile_MouseLeave(object sender, EventArgs e)
        {
            if (m_bSelected)
            {
                return;
            }
            this.BackColor = m_defaultColor;
        }

        private void UCDownloadFileItem_MouseClick(object sender, MouseEventArgs e)
        {
            // Selection is handed to the manager form; with no manager form the click has no
            // effect.
            if (m_globalParam.formDownloadManage != null)
            {
                m_globalParam.formDownloadManage.SelectUCDownloadFileItem(this);
            }

        }

        private void linkLabelOpenFile_Click(object sender, EventArgs e)
        {
        }

        private void linkLabelOpenFolder_Click(object sender, EventArgs e)
        {
            ///截取路径
            int pos = m_localStorageFileName.LastIndexOf("\\");
            // Keeps everything before the last backslash: in "D:\dl\x.dat" the last backslash is
            // at index 5, which gives "D:\dl".
            string path = m_localStorageFileName.Substring(0,pos);

            try
            {
                // Any exception from starting Explorer is caught and shown as a localized error
                // box.
                System.Diagnostics.Process.Start("explorer.exe", path);
            }
            catch
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

        }

        private void UCDownloadFileItem_Load(object sender, EventArgs e)
        {
            // On load the progress text is reset to zero and localized tooltips are set on the
            // three icon buttons.
            string str = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strDownloadPrgress", "下载进度：");
            labelProcessInfo.Text = str + "0.00%";
            string strOpenFolder = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strOpenFolder", "打开文件夹");
            toolTipFileName.SetToolTip(linkLabelOpenFolder, strOpenFolder);
            string strOpenFile = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strOpenFile", "打开文件");
            toolTipFileName.SetToolTip(linkLabelOpenFile, strOpenFile);
            string strPause = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strPause", "暂停");
            toolTipFileName.SetToolTip(labelPauseOrStart, strPause);
        }

        private void labelPauseOrStart_MouseEnter(object sender, EventArgs e)
        {
            // Grey hover highlight; on leave the icon takes the row's current background, whether
            // normal, hover or selected.
            labelPauseOrStart.BackColor = Color.Gray;
        }

        private void labelPauseOrStart_MouseLeave(object sender, EventArgs e)
        {
            labelPauseOrStart.BackColor = this.BackColor;
        }

        private void labelPauseOrStart_Click(object sender, EventArgs e)
        {
            // Toggles between pausing and resuming; when the status is Downloaded or
            // Download_Failed the click does nothing.
            if (EDownloadStatus == DownLoadStatus.Downloading)
            {
                if (m_globalParam.formDownloadManage != null)
                {
                    m_globalParam.formDownloadManage.PauseDownload(m_hTransfer);
                }
                m_bIsManualStop = true;
                // After a pause the icon switches to the start image and the tooltip to resume
                // text, so the next click takes the resume branch.
                EDownloadStatus = DownLoadStatus.Pause;
                labelPauseOrStart.Image = EvneTra.Properties.Resources.downloadStart;
                string strPause = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strPause", "继续");
                toolTipFileName.SetToolTip(labelPauseOrStart, strPause);
            }
            else if (EDownloadStatus == DownLoadStatus.Pause)
            {
                if (m_globalParam.formDownloadManage != null)
                {
                    // Resume calls DownloadFile with no arguments rather than passing this row's
                    // handle.
                    m_globalParam.formDownloadManage.DownloadFile();
                }
                EDownloadStatus = DownLoadStatus.Downloading;
                labelPauseOrStart.Image = EvneTra.Properties.Resources.downloadPause;
                string strPause = SelraRix.MultiLanguage.ConvertString("UCDownloadFileItem", "strPause", "暂停");
                toolTipFileName.SetToolTip(labelPauseOrStart, strPause);


            }
        }
    }
}
