/*
 * Holds the options of an open-dialog action: the receiving user ID, whether to save the session
 * data, and which streams to receive. AVStreamDir combines the video and audio checkboxes into
 * GARNEMEX_AV_DIR bit flags. The two IsVisible methods only hide controls, so hidden checkboxes
 * keep their values and still feed the getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 动作参数：打开会话（视频、GPS或对讲）的接收用户、是否保存会话数据和音视频方向。
    /// </summary>
    public class UserControlActionOpenDialog : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private Label labelUser;
        private TextBox textBoxUserID;
        private CheckBox checkBoxSaveData;
        private CheckBox checkBoxVideo;
        private CheckBox checkBoxAudio;

        public UserControlActionOpenDialog(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelUser = new Label();
            this.textBoxUserID = new TextBox();
            this.checkBoxSaveData = new CheckBox();
            this.checkBoxVideo = new CheckBox();
            this.checkBoxAudio = new CheckBox();
            this.SuspendLayout();
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new Point(10, 14);
            this.labelUser.Name = "labelUser";
            this.labelUser.Text = "用户ID:";
            this.textBoxUserID.Location = new Point(120, 10);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Width = 240;
            this.checkBoxSaveData.AutoSize = true;
            this.checkBoxSaveData.Location = new Point(120, 40);
            this.checkBoxSaveData.Name = "checkBoxSaveData";
            this.checkBoxSaveData.Text = "保存会话数据";
            this.checkBoxVideo.AutoSize = true;
            this.checkBoxVideo.Checked = true;
            this.checkBoxVideo.Location = new Point(120, 70);
            this.checkBoxVideo.Name = "checkBoxVideo";
            this.checkBoxVideo.Text = "视频";
            this.checkBoxAudio.AutoSize = true;
            this.checkBoxAudio.Checked = true;
            this.checkBoxAudio.Location = new Point(200, 70);
            this.checkBoxAudio.Name = "checkBoxAudio";
            this.checkBoxAudio.Text = "音频";
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxUserID);
            this.Controls.Add(this.checkBoxSaveData);
            this.Controls.Add(this.checkBoxVideo);
            this.Controls.Add(this.checkBoxAudio);
            this.Name = "UserControlActionOpenDialog";
            this.Size = new Size(400, 200);
            this.Load += new EventHandler(this.UserControlActionOpenDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string szUserID
        {
            // Trimmed, so an ID of only spaces reads as empty.
            get { return textBoxUserID.Text.Trim(); }
            set { textBoxUserID.Text = value; }
        }

        public bool bSaveData
        {
            get { return checkBoxSaveData.Checked; }
            set { checkBoxSaveData.Checked = value; }
        }

        /// <summary>
        /// 选中的接收方向（GARNEMEX_AV_DIR位组合）。
        /// </summary>
        public int AVStreamDir
        {
            get
            {
                // Begins with no direction and ORs in one receive bit per checked box. With both
                // boxes checked, the result is VIDEO_RECV | AUDIO_RECV. With neither checked, it
                // stays GARNEMEX_AV_DIR_NULL.
                int dir = (int)GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_NULL;
                if (checkBoxVideo.Checked)
                {
                    dir |= (int)GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_VIDEO_RECV;
                }
                if (checkBoxAudio.Checked)
                {
                    dir |= (int)GARNEMEX_AV_DIR.GARNEMEX_AV_DIR_AUDIO_RECV;
                }
                return dir;
            }
        }

        public void IsVisibleSaveData(bool visible)
        {
            // Hiding the box does not clear it, so bSaveData still returns its last state.
            checkBoxSaveData.Visible = visible;
        }

        public void IsVisibleChannelDirection(bool visible)
        {
            // Hides or shows both direction boxes together; AVStreamDir still reads them while
            // they are hidden.
            checkBoxVideo.Visible = checkBoxAudio.Visible = visible;
        }

        private void UserControlActionOpenDialog_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
