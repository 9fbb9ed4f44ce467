/*
 * Lets the user tick online devices of the default session and send each one an immediate-upgrade
 * command that names a firmware file. The constructor fills the checked list from the session's
 * device list and wraps each device so the list shows its name and id. The Upgrade button builds
 * one upgrade structure, marshals it into unmanaged memory once per ticked device and calls the
 * SDK for each device, counting failures. The dialog closes with OK only when no call failed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备（组）升级：勾选在线设备，指定服务器上的固件文件名，让各设备立即升级。
    /// 升级进度在各设备的设备信息页查看。
    /// </summary>
    public class FormPuUpgrade : Form
    {
        private GlobalParam m_globalParam;
        private Label labelFile;
        private TextBox textBoxFile;
        private CheckedListBox checkedListBoxPu;
        private Button buttonUpgrade;
        private Button buttonCancel;

        public FormPuUpgrade()
        {
            m_globalParam = GlobalParam.GetInstance();
            InitializeComponent();
            // Without a default session the list stays empty, and the Upgrade button then refuses
            // to run.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            foreach (CuSession.Pu pu in m_globalParam.garnemexSession.DefaultSession.puList)
            {
                // Offline devices are skipped, so only devices reported online can be chosen.
                if (pu.onlineStatus)
                {
                    checkedListBoxPu.Items.Add(new PuItem(pu));
                }
            }
        }

        /// <summary>
        /// 列表项：显示设备名和ID。
        /// </summary>
        private class PuItem
        {
            public CuSession.Pu pu;

            public PuItem(CuSession.Pu pu)
            {
                this.pu = pu;
            }

            public override string ToString()
            {
                // Shown as the name followed by the id in parentheses.
                return pu.Name + "(" + pu.id + ")";
            }
        }

        private void InitializeComponent()
        {
            this.labelFile = new Label();
            this.textBoxFile = new TextBox();
            this.checkedListBoxPu = new CheckedListBox();
            this.buttonUpgrade = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new Point(12, 16);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "固件文件名:";
            this.textBoxFile.Location = new Point(100, 12);
            this.textBoxFile.MaxLength = 255;
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Width = 280;
            this.checkedListBoxPu.CheckOnClick = true;
            this.checkedListBoxPu.Location = new Point(12, 44);
            this.checkedListBoxPu.Name = "checkedListBoxPu";
            this.checkedListBoxPu.Size = new Size(368, 260);
            this.buttonUpgrade.Location = new Point(224, 314);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.Text = "升级";
            this.buttonUpgrade.Click += new EventHandler(this.buttonUpgrade_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(305, 314);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(392, 350);
            this.Controls.AddRange(new Control[] { this.labelFile, this.textBoxFile, this.checkedListBoxPu, this.buttonUpgrade, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPuUpgrade";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设备升级";
            this.Load += new EventHandler(this.FormPuUpgrade_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            string fileName = textBoxFile.Text.Trim();
            // All three conditions share one message: no file name, no ticked device, or no
            // session.
            if (fileName.Length == 0 || checkedListBoxPu.CheckedItems.Count == 0 || m_globalParam.garnemexSession.DefaultSession == null)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择设备并填写固件文件名"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            GARNEMEX_PUCFG_Upgrade upgrade = new GARNEMEX_PUCFG_Upgrade();
            upgrade.szFTPID = "";
            upgrade.szFilePath = "";
            upgrade.szFileName = fileName;
            // Non-zero asks for an immediate upgrade; the FTP id and path are left empty, so only
            // the file name identifies the firmware.
            upgrade.bPromptly = 1;
            int failed = 0;
            foreach (PuItem item in checkedListBoxPu.CheckedItems)
            {
                // Each device gets its own unmanaged copy of the same structure.
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Upgrade)));
                Marshal.StructureToPtr(upgrade, ptr, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuPuUpgrade(m_globalParam.garnemexSdkHandle,
                    item.pu.parent.session, Encoding.UTF8.GetBytes(item.pu.id), ptr)))
                {
                    Marshal.FreeHGlobal(ptr);
                    failed++;
                }
            }
            // Failures are reported as a count, and the dialog stays open.
            if (failed > 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "升级失败") + ": " + failed, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void FormPuUpgrade_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
