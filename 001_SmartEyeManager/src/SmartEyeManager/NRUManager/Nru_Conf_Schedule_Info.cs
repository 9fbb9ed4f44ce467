/*
 * Shows one storage schedule in a page with an Apply button, choosing the editor by the schedule
 * name. Names starting with DOWN_ use the download editor and all others use the general one. Both
 * editors are created once and swapped into a scrolling panel. Apply builds the struct from
 * whichever editor is showing and sends it through addSchedule under the same name. New schedule
 * and device results are passed in from outside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.NruManage;

namespace SmartEyeManager.NRUManager
{
    /// <summary>
    /// 存储计划信息页：显示一个计划（下载计划用下载计划控件），应用时以同名重新添加。
    /// </summary>
    public class Nru_Conf_Schedule_Info : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private Schedule m_schedule;
        private NRU_Schedule_Conf m_scheduleConf;
        private NRU_Conf_AddDownloadSchedule m_downloadScheduleConf;
        private Panel panelTop;
        private Label labelTitle;
        private Button buttonApply;
        private Panel panelSchedule;

        public Nru_Conf_Schedule_Info(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            // 计划名不可修改，应用时不做重名检查
            m_scheduleConf.ScheduleNameEnable = false;
            m_downloadScheduleConf.setTextNameReadOnly();
        }

        /// <summary>
        /// panelSchedule is added before panelTop, so the top strip is docked first and the Fill
        /// panel takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.labelTitle = new Label();
            this.buttonApply = new Button();
            this.panelSchedule = new Panel();
            this.m_scheduleConf = new NRU_Schedule_Conf(m_globalParam);
            this.m_downloadScheduleConf = new NRU_Conf_AddDownloadSchedule(m_globalParam);
            this.SuspendLayout();
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new Point(8, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "存储计划";
            this.buttonApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonApply.Location = new Point(500, 5);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "应用";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.panelTop.Controls.Add(this.labelTitle);
            this.panelTop.Controls.Add(this.buttonApply);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 34;
            this.panelTop.Name = "panelTop";
            this.panelSchedule.AutoScroll = true;
            this.panelSchedule.Dock = DockStyle.Fill;
            this.panelSchedule.Name = "panelSchedule";
            this.Controls.Add(this.panelSchedule);
            this.Controls.Add(this.panelTop);
            this.Name = "Nru_Conf_Schedule_Info";
            this.Size = new Size(580, 520);
            this.Load += new EventHandler(this.Nru_Conf_Schedule_Info_Load);
            this.ResumeLayout(false);
        }

        private bool isDownloadSchedule
        {
            // A case-sensitive prefix test. It is false when no schedule is shown.
            get { return m_schedule != null && m_schedule.name.StartsWith("DOWN_"); }
        }

        public void showNruSchedule(Schedule schedule)
        {
            m_schedule = schedule;
            // Clear only detaches the previous editor; that editor stays alive and is added back
            // on a later call.
            panelSchedule.Controls.Clear();
            if (isDownloadSchedule)
            {
                panelSchedule.Controls.Add(m_downloadScheduleConf);
                m_downloadScheduleConf.setSchedule(schedule);
            }
            else
            {
                panelSchedule.Controls.Add(m_scheduleConf);
                m_scheduleConf.setSchedule(schedule);
            }
            // Apply is enabled only while the owning server is reported online.
            buttonApply.Enabled = schedule.parent.onlineStatus;
        }

        /// <summary>
        /// 计划内容取回后，若正是当前显示的计划则刷新。
        /// </summary>
        public void onGetSchedule(Schedule schedule)
        {
            // This is a reference comparison. Only the same Schedule object triggers a refresh,
            // which works because NruManage reuses schedule objects by name.
            if (schedule == m_schedule)
            {
                showNruSchedule(schedule);
            }
        }

        public void onGetPuList()
        {
            m_scheduleConf.onGetPuList();
            m_downloadScheduleConf.onGetPuList();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_schedule == null)
            {
                return;
            }
            Nru nru = m_schedule.parent;
            object schedule;
            if (isDownloadSchedule)
            {
                if (!m_downloadScheduleConf.checkValid(nru) || null == (schedule = m_downloadScheduleConf.getScheduleStruct()))
                {
                    return;
                }
            }
            else
            {
                if (!m_scheduleConf.checkValid(nru) || null == (schedule = m_scheduleConf.getScheduleStruct()))
                {
                    return;
                }
            }
            if (!m_globalParam.nruManager.addSchedule(nru, (GARNEMEX_NRUCFG_Storage_Schedule)schedule))
            {
                // isDownloadSchedule is read again here. m_schedule has not changed since the
                // struct was built, so the editor that built the struct is the one that frees it.
                if (isDownloadSchedule)
                {
                    m_downloadScheduleConf.freeMem((GARNEMEX_NRUCFG_Storage_Schedule)schedule);
                }
                else
                {
                    m_scheduleConf.freeMem((GARNEMEX_NRUCFG_Storage_Schedule)schedule);
                }
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "修改存储计划失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        private void Nru_Conf_Schedule_Info_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
