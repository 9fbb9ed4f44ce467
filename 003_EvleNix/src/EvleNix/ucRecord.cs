using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelraRix;

namespace EvleNix
{
    /// <summary>
    /// 播放列表: the files played, newest last, kept with the player's config. A double click plays a file.
    /// </summary>
    public class ucRecord : UserControl
    {
        private Label mLabTitle;
        private ListBox mList;
        private PlayerConfig mConfig = new PlayerConfig();

        public event UcRecordItemClick RecordItemClick;

        public ucRecord()
        {
            this.mLabTitle = new Label();
            this.mLabTitle.Dock = DockStyle.Top;
            this.mLabTitle.Height = 22;
            this.mLabTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.mList = new ListBox();
            this.mList.Dock = DockStyle.Fill;
            this.mList.BorderStyle = BorderStyle.None;
            this.mList.FormattingEnabled = true;
            // 只显示文件名
            this.mList.Format += (s, e) => e.Value = Path.GetFileName((string)e.ListItem);
            this.mList.DoubleClick += new EventHandler(mList_DoubleClick);
            this.Controls.Add(this.mList);
            this.Controls.Add(this.mLabTitle);
        }

        public static string ConfigFile
        {
            get { return Path.Combine(PlayerConfig.ConfigFolder, "PlayerConfig.xml"); }
        }

        public void ChangeLanguage()
        {
            this.mLabTitle.Text = MultiLanguage.ConvertString("FormPlayer", "Key_Media_Play_List", "播放列表");
        }

        /// <summary>
        /// Reads the config file (a missing or unreadable one gives the defaults) and lists its files.
        /// </summary>
        public PlayerConfig LoadConfig()
        {
            string xml = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null;
            this.mConfig = XmlUtil.XmlDeserialize<PlayerConfig>(xml) ?? new PlayerConfig();
            this.mList.Items.Clear();
            foreach (string file in this.mConfig.RecordFiles)
            {
                this.mList.Items.Add(file);
            }
            this.mList.SelectedItem = this.mConfig.LastRecordFileName;
            return this.mConfig;
        }

        /// <summary>
        /// Saves the given config, or the one in use when null, with the list as it stands.
        /// </summary>
        public void SaveConfig(PlayerConfig config)
        {
            if (config != null)
            {
                this.mConfig = config;
            }
            this.mConfig.RecordFiles.Clear();
            foreach (string file in this.mList.Items)
            {
                this.mConfig.RecordFiles.Add(file);
            }
            Directory.CreateDirectory(PlayerConfig.ConfigFolder);
            File.WriteAllText(ConfigFile, XmlUtil.XmlSerializer(this.mConfig));
        }

        public void AddFile(string fileFullName)
        {
            if (!this.mList.Items.Contains(fileFullName))
            {
                this.mList.Items.Add(fileFullName);
            }
        }

        public void SetLastFileName(string fileFullName)
        {
            this.mConfig.LastRecordFileName = fileFullName;
            this.mList.SelectedItem = fileFullName;
        }

        /// <summary>
        /// The file after the last one played, back to the first after the end; null for an empty list.
        /// </summary>
        public string GetNextFile()
        {
            return mGetFile(1);
        }

        public string GetPreFile()
        {
            return mGetFile(-1);
        }

        private string mGetFile(int step)
        {
            int count = this.mList.Items.Count;
            if (count == 0)
            {
                return null;
            }
            int index = this.mList.Items.IndexOf(this.mConfig.LastRecordFileName);
            return (string)this.mList.Items[((index < 0 ? 0 : index + step) + count) % count];
        }

        private void mList_DoubleClick(object sender, EventArgs e)
        {
            if (this.mList.SelectedItem != null && this.RecordItemClick != null)
            {
                this.RecordItemClick((string)this.mList.SelectedItem);
            }
        }
    }
}
