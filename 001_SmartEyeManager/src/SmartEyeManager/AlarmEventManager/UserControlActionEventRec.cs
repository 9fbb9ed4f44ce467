/*
 * Holds the recording server and duration of a platform-recording action. The combo box is filled
 * from nruManager.NruList in list order, so a selected index maps straight back to an Nru object.
 * ComBoText selects an entry by its shown text or by server ID, and RecordLength reads and writes
 * whole seconds from 0 to 86400.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 动作参数：平台录像的文件服务器（NRU）和录像时长（秒）。
    /// </summary>
    public class UserControlActionEventRec : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private Label labelNru;
        private ComboBox comboBoxNruList;
        private Label labelLength;
        private NumericUpDown numericUpDownLength;

        public UserControlActionEventRec(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            // 下拉项与NruList一一对应
            foreach (NruManage.Nru nru in m_globalParam.nruManager.NruList)
            {
                comboBoxNruList.Items.Add(nru.Name.Length > 0 ? nru.Name : nru.id);
            }
            if (comboBoxNruList.Items.Count > 0)
            {
                comboBoxNruList.SelectedIndex = 0;
            }
            // Default duration of 60 seconds; a stored value can replace it through RecordLength.
            numericUpDownLength.Value = 60;
        }

        private void InitializeComponent()
        {
            this.labelNru = new Label();
            this.comboBoxNruList = new ComboBox();
            this.labelLength = new Label();
            this.numericUpDownLength = new NumericUpDown();
            this.SuspendLayout();
            this.labelNru.AutoSize = true;
            this.labelNru.Location = new Point(10, 14);
            this.labelNru.Name = "labelNru";
            this.labelNru.Text = "文件服务器:";
            this.comboBoxNruList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxNruList.Location = new Point(120, 10);
            this.comboBoxNruList.Name = "comboBoxNruList";
            this.comboBoxNruList.Width = 240;
            this.labelLength.AutoSize = true;
            this.labelLength.Location = new Point(10, 44);
            this.labelLength.Name = "labelLength";
            this.labelLength.Text = "录像时间长度:";
            this.numericUpDownLength.Location = new Point(120, 40);
            this.numericUpDownLength.Maximum = 86400;
            this.numericUpDownLength.Name = "numericUpDownLength";
            this.numericUpDownLength.Width = 100;
            this.Controls.Add(this.labelNru);
            this.Controls.Add(this.comboBoxNruList);
            this.Controls.Add(this.labelLength);
            this.Controls.Add(this.numericUpDownLength);
            this.Name = "UserControlActionEventRec";
            this.Size = new Size(400, 200);
            this.Load += new EventHandler(this.UserControlActionEventRec_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 选中的文件服务器；没有可用服务器时为null。
        /// </summary>
        public NruManage.Nru Nru
        {
            get
            {
                // Returns null when nothing is selected (index -1) or the list holds no servers.
                if (comboBoxNruList.SelectedIndex < 0 || comboBoxNruList.SelectedIndex >= m_globalParam.nruManager.NruList.Count)
                {
                    return null;
                }
                return (NruManage.Nru)m_globalParam.nruManager.NruList[comboBoxNruList.SelectedIndex];
            }
        }

        /// <summary>
        /// 按显示文字（名称或ID）选择文件服务器。
        /// </summary>
        public string ComBoText
        {
            set
            {
                int index = comboBoxNruList.Items.IndexOf(value);
                // Runs only when the text matched no shown item, for example a server shown by
                // name but passed by id. The index < 0 test stops the loop at the first id that
                // matches.
                for (int i = 0; index < 0 && i < m_globalParam.nruManager.NruList.Count; i++)
                {
                    if (((NruManage.Nru)m_globalParam.nruManager.NruList[i]).id == value)
                    {
                        index = i;
                    }
                }
                // When neither the text nor an id matches, the current selection stays as it was.
                if (index >= 0)
                {
                    comboBoxNruList.SelectedIndex = index;
                }
            }
        }

        public int RecordLength
        {
            get { return (int)numericUpDownLength.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values below 0 or above the
            // 86400 maximum.
            set { numericUpDownLength.Value = value; }
        }

        private void UserControlActionEventRec_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
