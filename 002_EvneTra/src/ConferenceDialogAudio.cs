using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The voice clip of a chat message (group or one-to-one): its length, a click to play it
    /// through APIPlayer (VideoPlayer.dll's aac player, one clip at a time, routed by
    /// ConferenceRight), downloading it first when it was received, and the upload of a clip
    /// sent from here.
    /// </summary>
    public class ConferenceDialogAudio : UserControl
    {
        public enum Audio_Type
        {
            Receive = 0,
            Send = 1
        }

        private enum Audio_Status
        {
            Initalize = 0,  //未传输
            Handling,       //传输中
            Finish,         //传输完成
            Failed          //传输失败，点击重试
        }

        private MonitorGlobalParam m_globalParam;
        private ConferenceFileUpDownLoad m_fileUpDownload;
        private Audio_Type m_audioType;
        private Audio_Status m_audioStatus;
        private SingleIMMsgData m_imMsgData;
        private string m_localFilePath;
        private string m_UserAccount;
        private int m_localMsgId;
        private uint m_iRecordTimeLen;
        private bool m_bPlayAfterDownload;
        private bool m_bPlaying;
        private ConferenceFileUpDownLoad.ChatType m_eChatType;

        public ConferenceFileUpDownLoad.ConferenceFile FileData;
        public Conference.Conf m_Conf;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxAudio;
        private System.Windows.Forms.Label labelTimeLen;
        private System.Windows.Forms.Label labelPPT;
        private System.Windows.Forms.ToolTip toolTipAudio;

        /// <param name="bPPTTextVisible">shows the push-to-talk mark, for clips spoken in a group</param>
        public ConferenceDialogAudio(bool bPPTTextVisible, ConferenceFileUpDownLoad.ChatType chatType = ConferenceFileUpDownLoad.ChatType.GROUP)
        {
            InitializeComponent();
            labelPPT.Visible = bPPTTextVisible;
            m_eChatType = chatType;
            m_fileUpDownload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.DOWNLOAD, ConferenceFileUpDownLoad.FileType.AUDIO, chatType);
            m_audioType = Audio_Type.Receive;
            m_audioStatus = Audio_Status.Initalize;
            m_localFilePath = string.Empty;
            m_UserAccount = string.Empty;
            m_localMsgId = 0;
            m_bPlayAfterDownload = false;
            m_bPlaying = false;
        }

        #region 属性
        public Audio_Type AudioType
        {
            get { return m_audioType; }
            set
            {
                m_audioType = value;
                m_fileUpDownload.ELoadType = (m_audioType == Audio_Type.Receive ? ConferenceFileUpDownLoad.LoadType.DOWNLOAD : ConferenceFileUpDownLoad.LoadType.UPLOAD);
            }
        }

        public SingleIMMsgData IMMsgData
        {
            get
            {
                if (null == m_imMsgData)
                {
                    m_imMsgData = new SingleIMMsgData();
                }
                return m_imMsgData;
            }
            set { m_imMsgData = value; }
        }

        public int LocalMsgId
        {
            get { return m_localMsgId; }
            set { m_localMsgId = value; }
        }

        /// <summary>
        /// The other party of a one-to-one chat.
        /// </summary>
        public string UserAccount
        {
            get { return m_UserAccount; }
            set { m_UserAccount = value; }
        }
        #endregion

        public void SetGlobalParam(GlobalParam globalParam)
        {
            m_globalParam = globalParam as MonitorGlobalParam;
        }

        public void SetPPTTextIsVisible(bool bVisible)
        {
            labelPPT.Visible = bVisible;
        }

        /// <summary>
        /// Shows the clip's length, given in milliseconds, in whole seconds rounded up.
        /// </summary>
        public void setRecordTimeLen(uint iTimeLen)
        {
            m_iRecordTimeLen = iTimeLen;
            ChangeStatusShow();
        }

        public void ChangeStatusShow()
        {
            if (m_audioStatus == Audio_Status.Failed)
            {
                labelTimeLen.Text = MultiLanguage.ConvertString("ConferenceDialogFile", "TryAgain", "重试");
            }
            else
            {
                labelTimeLen.Text = string.Format("{0}\"", (m_iRecordTimeLen + 999) / 1000);
            }
            pictureBoxAudio.BackColor = m_bPlaying ? Color.LightSkyBlue : Color.Transparent;
        }

        /// <summary>
        /// Uploads the clip of a sent message; the message itself goes out once it is uploaded.
        /// </summary>
        public void UpLoadAudio()
        {
            if (m_audioType != Audio_Type.Send)
            {
                return;
            }
            m_localFilePath = IMMsgData.stFile.FilePath;
            m_audioStatus = Audio_Status.Handling;
            if (m_eChatType == ConferenceFileUpDownLoad.ChatType.GROUP)
            {
                m_fileUpDownload.UploadAudio(m_Conf, this, m_localFilePath);
            }
            else
            {
                m_fileUpDownload.UploadAudio(m_UserAccount, this, m_localFilePath);
            }
        }

        private void DownLoadAudio()
        {
            m_audioStatus = Audio_Status.Handling;
            if (m_eChatType == ConferenceFileUpDownLoad.ChatType.GROUP)
            {
                m_fileUpDownload.DownloadAudio(m_Conf, this, IMMsgData.stFile);
            }
            else
            {
                m_fileUpDownload.DownloadAudio(m_UserAccount, this, IMMsgData.stFile);
            }
        }

        public void OnTransferSuccessful()
        {
            m_audioStatus = Audio_Status.Finish;
            if (m_audioType == Audio_Type.Receive)
            {
                m_localFilePath = m_fileUpDownload.GetLocalFilePath();
                if (m_bPlayAfterDownload)
                {
                    m_bPlayAfterDownload = false;
                    Play();
                }
            }
            ChangeStatusShow();
        }

        public void onTransferFaild(ConferenceFileUpDownLoad.LoadType eLoadType, string errorDes)
        {
            m_audioStatus = Audio_Status.Failed;
            m_bPlayAfterDownload = false;
            toolTipAudio.SetToolTip(labelTimeLen, errorDes);
            ChangeStatusShow();
        }

        /// <summary>
        /// A click plays the clip, or stops it while it plays; a clip not yet received is downloaded
        /// and then played; a failed transfer is tried again.
        /// </summary>
        private void Audio_Click(object sender, EventArgs e)
        {
            if (m_audioStatus == Audio_Status.Handling)
            {
                return;
            }
            if (m_bPlaying)
            {
                APIPlayer.close_aac();
                return;
            }
            if (m_audioStatus == Audio_Status.Failed)
            {
                m_audioStatus = Audio_Status.Initalize;
                toolTipAudio.SetToolTip(labelTimeLen, string.Empty);
                ChangeStatusShow();
                if (m_audioType == Audio_Type.Send)
                {
                    UpLoadAudio();
                    return;
                }
            }
            if (GetPlayFilePath() != null)
            {
                Play();
            }
            else if (m_audioType == Audio_Type.Receive)
            {
                m_bPlayAfterDownload = true;
                DownLoadAudio();
            }
        }

        private string GetPlayFilePath()
        {
            if (!string.IsNullOrEmpty(m_localFilePath) && File.Exists(m_localFilePath))
            {
                return m_localFilePath;
            }
            if (!string.IsNullOrEmpty(IMMsgData.stFile.FilePath) && File.Exists(IMMsgData.stFile.FilePath))
            {
                return IMMsgData.stFile.FilePath;
            }
            return null;
        }

        private void Play()
        {
            string path = GetPlayFilePath();
            if (path == null || m_globalParam == null || m_globalParam.conferenceRight == null)
            {
                return;
            }
            // ConferenceRight closes the clip playing and routes the player's events here.
            m_globalParam.conferenceRight.setConfDialogAudio(this);
            if (APIPlayer.open_aac(System.Text.Encoding.UTF8.GetBytes(path + "\0"), Handle) != 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The player's events for this clip (it may call from its own thread).
        /// </summary>
        public void playStausChange(APIPlayer.AACEvent msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<APIPlayer.AACEvent>(playStausChange), msg);
                return;
            }
            m_bPlaying = (msg == APIPlayer.AACEvent.PLAY_EVENT_PLAY);
            ChangeStatusShow();
        }

        /// <summary>
        /// Another clip took the player over.
        /// </summary>
        public void OnStop()
        {
            m_bPlaying = false;
            ChangeStatusShow();
        }

        private void ConferenceDialogAudio_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            labelPPT.Text = MultiLanguage.ConvertString("ConferenceDialogAudio", "strPPT", "对讲");
            MultiLanguage.ChangeFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxAudio = new System.Windows.Forms.PictureBox();
            this.labelTimeLen = new System.Windows.Forms.Label();
            this.labelPPT = new System.Windows.Forms.Label();
            this.toolTipAudio = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudio)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAudio
            // 
            this.pictureBoxAudio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxAudio.Image = global::EvneTra.Properties.Resources.Play;
            this.pictureBoxAudio.Location = new System.Drawing.Point(4, 6);
            this.pictureBoxAudio.Name = "pictureBoxAudio";
            this.pictureBoxAudio.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxAudio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAudio.TabIndex = 0;
            this.pictureBoxAudio.TabStop = false;
            this.pictureBoxAudio.Click += new System.EventHandler(this.Audio_Click);
            // 
            // labelTimeLen
            // 
            this.labelTimeLen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTimeLen.Location = new System.Drawing.Point(32, 10);
            this.labelTimeLen.Name = "labelTimeLen";
            this.labelTimeLen.Size = new System.Drawing.Size(40, 16);
            this.labelTimeLen.TabIndex = 1;
            this.labelTimeLen.Text = "0\"";
            this.labelTimeLen.Click += new System.EventHandler(this.Audio_Click);
            // 
            // labelPPT
            // 
            this.labelPPT.ForeColor = System.Drawing.Color.DimGray;
            this.labelPPT.Location = new System.Drawing.Point(74, 10);
            this.labelPPT.Name = "labelPPT";
            this.labelPPT.Size = new System.Drawing.Size(36, 16);
            this.labelPPT.TabIndex = 2;
            this.labelPPT.Text = "对讲";
            // 
            // ConferenceDialogAudio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBoxAudio);
            this.Controls.Add(this.labelTimeLen);
            this.Controls.Add(this.labelPPT);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "ConferenceDialogAudio";
            this.Size = new System.Drawing.Size(113, 36);
            this.Click += new System.EventHandler(this.Audio_Click);
            this.Load += new System.EventHandler(this.ConferenceDialogAudio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudio)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
