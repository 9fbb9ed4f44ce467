/*
 * Shows a fixed-size dialog with a storage-schedule editor above an OK/Cancel strip. On OK it
 * checks the editor against the given server, builds the struct and passes it to addSchedule,
 * closing with OK only when that call succeeds. Device-list updates reach the editor through
 * onGetPuList while the dialog is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.NruManage;

namespace SmartEyeManager.NRUManager
{
    /// <summary>
    /// 新建存储计划对话框：内嵌NRU_Schedule_Conf，确定后向NRU添加计划。
    /// </summary>
    public class FormAddSchedule : Form
    {
        private ManagerGlobalParam m_globalParam;
        private Nru m_nru;
        private NRU_Schedule_Conf m_scheduleConf;
        private Button buttonOK;
        private Button buttonCancel;

        public FormAddSchedule(ManagerGlobalParam globalParam, Nru nru)
        {
            // Assigned before InitializeComponent because it passes m_globalParam to the editor's
            // constructor.
            m_globalParam = globalParam;
            m_nru = nru;
            InitializeComponent();
            // Runs after InitializeComponent, since the editor only exists once that call has
            // created it.
            m_scheduleConf.setSchedule(null);
        }

        private void InitializeComponent()
        {
            this.m_scheduleConf = new NRU_Schedule_Conf(m_globalParam);
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.m_scheduleConf.Dock = DockStyle.Top;
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.ClientSize = new Size(m_scheduleConf.Width, m_scheduleConf.Height + 40);
            this.buttonOK.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 32);
            this.buttonCancel.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 32);
            this.Controls.Add(this.m_scheduleConf);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddSchedule";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新建存储计划";
            this.Load += new EventHandler(this.FormAddSchedule_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设备列表更新后刷新计划中的设备树。
        /// </summary>
        public void onGetPuList()
        {
            m_scheduleConf.onGetPuList();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!m_scheduleConf.checkValid(m_nru))
            {
                return;
            }
            object schedule = m_scheduleConf.getScheduleStruct();
            if (schedule == null)
            {
                return;
            }
            // On a failed add the editor frees the struct's memory and the dialog stays open.
            if (!m_globalParam.nruManager.addSchedule(m_nru, (GARNEMEX_NRUCFG_Storage_Schedule)schedule))
            {
                m_scheduleConf.freeMem((GARNEMEX_NRUCFG_Storage_Schedule)schedule);
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "添加存储计划失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // Only this line closes the dialog with OK, because OK has no DialogResult of its own.
            DialogResult = DialogResult.OK;
        }

        private void FormAddSchedule_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
