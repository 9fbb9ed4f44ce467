/*
 * Hosts a SettingDialog page inside panel1, with a left navigation strip and a tips header placed
 * over the background picture. Navigation choices, OK, Apply and the lock-password button are
 * forwarded to the SettingDialog, which does the work. This form only decides whether to stay open
 * and keeps the tips header in step. When the form closes, it runs the dialog's parent-closed and
 * cleanup calls.
 */
using System;
using System.Windows.Forms;


namespace EvneTra
{
    public partial class SettingDialogSwitch : Form
    {

        /// <summary>
        /// SettingDialog is created after InitializeComponent because it is given this form.
        /// onLoadAction runs last, after the page is in panel1 and the strips are reparented, and
        /// receives the status label and the left strip.
        /// </summary>
        public SettingDialogSwitch(MonitorGlobalParam globalParam)
        {
            this.m_globalParam = globalParam;
            InitializeComponent();
            this.settingDialog = new SettingDialog(this.m_globalParam, this);
            this.changeLanguage();
            

            this.panel1.Controls.Add(this.settingDialog);
            // Reparenting onto the picture box lets the strips' transparent BackColor show the
            // background image instead of the form.
            this.settingDialogLeft.Parent = this.pictureBoxBackGround;
            this.settingTips.Parent = this.pictureBoxBackGround;
            // Mono stacks the background picture over the page each time the window is shown
            // (BringToFront restacks only when the index changes)
            this.VisibleChanged += delegate { if (this.Visible) { this.Controls.SetChildIndex(this.panel1, 1); this.panel1.BringToFront(); } };
            settingDialog.onLoadAction(m_globalParam, applyInfoButton, settingDialogLeft);
        }

        public SettingDialog pbSettingDialog
        {
            get
            {
                return this.settingDialog;
            }
        }

        #region Action
        //界面点击OK按钮
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // buttonOK_Click returns true when the save fails; the dialog then stays open.
            if (settingDialog.buttonOK_Click() == true)
            {
                // Setting None keeps a modally shown dialog open so the user can correct the
                // settings.
                DialogResult = DialogResult.None;
            }
            else
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        // 界面点Apply按钮
        private void buttonApply_Click(object sender, EventArgs e)
        {
            settingDialog.buttonApply_Click(sender, e);
        }

        private void settingDialogLeft_SelectTabpage(SettingDialogLeft.SettingType settingType)
        {
            // The page switch and the header tip are updated together, so the header always names
            // the page shown.
            settingDialog.selectTabpage_Click(settingType);
            settingTips.setContent(settingType, this.settingDialogLeft.getStrTip());
        }

        //配置锁屏密码事件处理
        private void buttonLockPwd_Click(object sender, EventArgs e)
        {
            settingDialogLeft.hideButton();
            // The left strip's buttons are hidden while the lock-password page is shown.
            settingTips.setContent(SettingDialogLeft.SettingType.LOCKPWD, "配置锁屏密码。");
            settingDialog.selectTabpage_Click(SettingDialogLeft.SettingType.LOCKPWD);
        }

        /// <summary>
        /// Opens the lock-password page from code by running the button handler with null sender
        /// and args.
        /// </summary>
        public void CfgLockScreenPswd()
        {
            buttonLockPwd_Click(null, null);
        }

        #endregion 
     
        #region 其他方法
               
        private void changeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
			SelraRix.MultiLanguage.ChangeFont(this);
        }

        // 切换语言
        public void ChangeLanguage()
        {
            // The page and the left strip are relabelled before this form's own strings and fonts
            // are reloaded; doBackAction runs last.
            settingDialog.ChangeLanguage();
            settingDialogLeft.ChangeLanguage();
            changeLanguage();
            settingDialogLeft.doBackAction();
        }


        private void SettingDialogSwitch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including Cancel and the title-bar button, so the page is
            // notified and its resources are released whatever the result.
            settingDialog.onParentBeClosed();
            settingDialog.clearResource();
        }
        #endregion

        private MonitorGlobalParam m_globalParam;
        private SettingDialog settingDialog;
    }
}
