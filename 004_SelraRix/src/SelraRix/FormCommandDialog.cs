/*
 * Shows a topmost request window for one open-dialog command, fills its read-only fields from the
 * command and its GARNEMEX_PUCFG_OpenDialog, and counts down the command's timeout once per
 * second. Allowing the request passes the stored request to cuToInterface.onPuOpenDialog and then
 * closes the window; refusing it, or running out of time, only closes it. Every close runs
 * FormCommandDialog_FormClosed, which unregisters the form from cuToInterface. The Load handler
 * fills the fields for the first time, after the language strings are set. Reset lets an open
 * window take a new request, restarting the countdown and refreshing the fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SelraRix
{
    public class FormCommandDialog : System.Windows.Forms.Form
    {
        #region ==== 成员变量 ====
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSourceID;
        private System.Windows.Forms.TextBox textBoxSourceID;
        private System.Windows.Forms.Label labelDialogAction;
        private System.Windows.Forms.TextBox textBoxDialogAction;
        private System.Windows.Forms.Label labelDeviceID;
        private System.Windows.Forms.TextBox textBoxDeviceID;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.TextBox textBoxChannel;
        private System.Windows.Forms.Label labelMediaDir;
        private System.Windows.Forms.TextBox textBoxMediaDir;
        private System.Windows.Forms.Label labelRecord;
        private System.Windows.Forms.TextBox textBoxRecord;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.CheckBox checkBoxIgnore;

        /// <summary>
        /// Countdown length in whole seconds, taken from the command's timeout in milliseconds.
        /// </summary>
        private int m_iTimeOut; //剩余秒数
        /// <summary>
        /// Timer ticks since the constructor or the last Reset; each tick is one second.
        /// </summary>
        private int m_iTickCount; //已运行的时间
        private GlobalParam m_globalParam;

        private GARNEMEX_Command m_command;
        private GARNEMEX_PUCFG_OpenDialog m_stOpenDialog;

        private CommandDialogParam m_dialogParam;

        /// <summary>
        /// Display-ready copy of a request, turning its flags and codes into the texts shown in the
        /// text boxes.
        /// </summary>
        public class CommandDialogParam
        {
            public string m_szSourceID;
            public string m_szDialogAction;
            public string m_szDeviceID;
            public int m_iChannelNo;
            public string m_szMediaDir;
            public bool m_bRecord;

            public CommandDialogParam(FormCommandDialog parent, GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
            {
                m_szSourceID = command.szSourceID;
                m_szDeviceID = stOpenDialog.szID;
                m_iChannelNo = stOpenDialog.iChannelIndex;
                // Any nonzero value counts as recording, so 2 gives true just as 1 does.
                m_bRecord = stOpenDialog.bRecord == 0 ? false : true;
                // Stream direction 0 is shown as a close request and every other value as an open
                // request; the texts come from the parent form, so they follow its language.
                m_szDialogAction = stOpenDialog.iAVStreamDir == 0 ? parent.GetString_CloseChanDialog() : parent.GetString_OpenChanDialog();
                m_szMediaDir = BVSDKAdapter.AVDirection.convertAVDir(stOpenDialog.iAVStreamDir);
            }
        }
        #endregion

        #region ==== 属性方法 ====
        //该函数给全局调用 向CU提供OPENdIALOG
        public GARNEMEX_PUCFG_OpenDialog STOpenDialog
        {
            // Returns the request passed to the constructor or to the latest Reset.
            get { return m_stOpenDialog; }
        }

        /// <summary>
        /// The operator's choice to show no more requests and refuse them, read by
        /// RemoveFormCommandDialog when the dialog closes.
        /// </summary>
        public bool IgnoreLater
        {
            get { return checkBoxIgnore.Checked; }
        }
        #endregion

        #region ==== 构造析构函数 ====
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelSourceID = new System.Windows.Forms.Label();
            this.textBoxSourceID = new System.Windows.Forms.TextBox();
            this.labelDialogAction = new System.Windows.Forms.Label();
            this.textBoxDialogAction = new System.Windows.Forms.TextBox();
            this.labelDeviceID = new System.Windows.Forms.Label();
            this.textBoxDeviceID = new System.Windows.Forms.TextBox();
            this.labelChannel = new System.Windows.Forms.Label();
            this.textBoxChannel = new System.Windows.Forms.TextBox();
            this.labelMediaDir = new System.Windows.Forms.Label();
            this.textBoxMediaDir = new System.Windows.Forms.TextBox();
            this.labelRecord = new System.Windows.Forms.Label();
            this.textBoxRecord = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelSourceID
            // 
            this.labelSourceID.AutoSize = true;
            this.labelSourceID.Location = new System.Drawing.Point(36, 23);
            this.labelSourceID.Name = "labelSourceID";
            this.labelSourceID.Size = new System.Drawing.Size(47, 12);
            this.labelSourceID.TabIndex = 0;
            this.labelSourceID.Text = "请求者:";
            // 
            // textBoxSourceID
            // 
            this.textBoxSourceID.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxSourceID.Location = new System.Drawing.Point(131, 20);
            this.textBoxSourceID.Name = "textBoxSourceID";
            this.textBoxSourceID.ReadOnly = true;
            this.textBoxSourceID.Size = new System.Drawing.Size(183, 21);
            this.textBoxSourceID.TabIndex = 1;
            // 
            // labelDialogAction
            // 
            this.labelDialogAction.AutoSize = true;
            this.labelDialogAction.Location = new System.Drawing.Point(36, 51);
            this.labelDialogAction.Name = "labelDialogAction";
            this.labelDialogAction.Size = new System.Drawing.Size(59, 12);
            this.labelDialogAction.TabIndex = 2;
            this.labelDialogAction.Text = "会话动作:";
            // 
            // textBoxDialogAction
            // 
            this.textBoxDialogAction.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxDialogAction.Location = new System.Drawing.Point(131, 48);
            this.textBoxDialogAction.Name = "textBoxDialogAction";
            this.textBoxDialogAction.ReadOnly = true;
            this.textBoxDialogAction.Size = new System.Drawing.Size(183, 21);
            this.textBoxDialogAction.TabIndex = 3;
            // 
            // labelDeviceID
            // 
            this.labelDeviceID.AutoSize = true;
            this.labelDeviceID.Location = new System.Drawing.Point(36, 79);
            this.labelDeviceID.Name = "labelDeviceID";
            this.labelDeviceID.Size = new System.Drawing.Size(35, 12);
            this.labelDeviceID.TabIndex = 4;
            this.labelDeviceID.Text = "设备:";
            // 
            // textBoxDeviceID
            // 
            this.textBoxDeviceID.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxDeviceID.Location = new System.Drawing.Point(131, 76);
            this.textBoxDeviceID.Name = "textBoxDeviceID";
            this.textBoxDeviceID.ReadOnly = true;
            this.textBoxDeviceID.Size = new System.Drawing.Size(183, 21);
            this.textBoxDeviceID.TabIndex = 5;
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(36, 107);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(35, 12);
            this.labelChannel.TabIndex = 6;
            this.labelChannel.Text = "通道:";
            // 
            // textBoxChannel
            // 
            this.textBoxChannel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxChannel.Location = new System.Drawing.Point(131, 104);
            this.textBoxChannel.Name = "textBoxChannel";
            this.textBoxChannel.ReadOnly = true;
            this.textBoxChannel.Size = new System.Drawing.Size(183, 21);
            this.textBoxChannel.TabIndex = 7;
            // 
            // labelMediaDir
            // 
            this.labelMediaDir.AutoSize = true;
            this.labelMediaDir.Location = new System.Drawing.Point(36, 135);
            this.labelMediaDir.Name = "labelMediaDir";
            this.labelMediaDir.Size = new System.Drawing.Size(59, 12);
            this.labelMediaDir.TabIndex = 8;
            this.labelMediaDir.Text = "媒体方向:";
            // 
            // textBoxMediaDir
            // 
            this.textBoxMediaDir.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxMediaDir.Location = new System.Drawing.Point(131, 132);
            this.textBoxMediaDir.Name = "textBoxMediaDir";
            this.textBoxMediaDir.ReadOnly = true;
            this.textBoxMediaDir.Size = new System.Drawing.Size(183, 21);
            this.textBoxMediaDir.TabIndex = 9;
            // 
            // labelRecord
            // 
            this.labelRecord.AutoSize = true;
            this.labelRecord.Location = new System.Drawing.Point(36, 163);
            this.labelRecord.Name = "labelRecord";
            this.labelRecord.Size = new System.Drawing.Size(59, 12);
            this.labelRecord.TabIndex = 10;
            this.labelRecord.Text = "是否录像:";
            // 
            // textBoxRecord
            // 
            this.textBoxRecord.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBoxRecord.Location = new System.Drawing.Point(131, 160);
            this.textBoxRecord.Name = "textBoxRecord";
            this.textBoxRecord.ReadOnly = true;
            this.textBoxRecord.Size = new System.Drawing.Size(183, 21);
            this.textBoxRecord.TabIndex = 11;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(131, 227);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(77, 27);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "允许";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 227);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(77, 27);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "拒绝";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // checkBoxIgnore
            // 
            this.checkBoxIgnore.AutoSize = true;
            this.checkBoxIgnore.Location = new System.Drawing.Point(38, 197);
            this.checkBoxIgnore.Name = "checkBoxIgnore";
            this.checkBoxIgnore.Size = new System.Drawing.Size(192, 16);
            this.checkBoxIgnore.TabIndex = 14;
            this.checkBoxIgnore.Text = "不再显示该对话框，并自动拒绝";
            this.checkBoxIgnore.UseVisualStyleBackColor = true;
            // 
            // FormCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(350, 276);
            this.Controls.Add(this.checkBoxIgnore);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxRecord);
            this.Controls.Add(this.labelRecord);
            this.Controls.Add(this.textBoxMediaDir);
            this.Controls.Add(this.labelMediaDir);
            this.Controls.Add(this.textBoxChannel);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.textBoxDeviceID);
            this.Controls.Add(this.labelDeviceID);
            this.Controls.Add(this.textBoxDialogAction);
            this.Controls.Add(this.labelDialogAction);
            this.Controls.Add(this.textBoxSourceID);
            this.Controls.Add(this.labelSourceID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCommandDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会话请求";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCommandDialog_FormClosed);
            this.Load += new System.EventHandler(this.FormCommandDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FormCommandDialog(GlobalParam globalParam, GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            m_command = command;
            m_stOpenDialog = stOpenDialog;
            // Integer division drops the remainder: 30000 ms gives 30 seconds and 1500 gives 1.
            // Anything under 1000 gives 0, which closes the dialog on the first tick.
            m_iTimeOut = command.iTimeOut / 1000;
            m_iTickCount = 0;
            // The designer code creates and enables the timer here, so the countdown fields are
            // set before this call.
            InitializeComponent();
            m_globalParam = globalParam;
        }
        #endregion

        #region ==== 成员方法 ====
        /// <summary>
        /// Copies the converted request into the read-only text boxes; a null parameter leaves them
        /// unchanged.
        /// </summary>
        private void UpdateDialog(CommandDialogParam dialogParam)
        {
            if (dialogParam == null)
            {
                return;
            }

            this.textBoxSourceID.Text = dialogParam.m_szSourceID;
            this.textBoxDialogAction.Text = dialogParam.m_szDialogAction;
            this.textBoxDeviceID.Text = dialogParam.m_szDeviceID;
            this.textBoxChannel.Text = dialogParam.m_iChannelNo.ToString();
            this.textBoxMediaDir.Text = dialogParam.m_szMediaDir;
            this.textBoxRecord.Text = dialogParam.m_bRecord == true ? this.GetString_Yes() : this.GetString_No();
        }

        public void Reset(GARNEMEX_Command command, GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            m_command = command;
            m_stOpenDialog = stOpenDialog;
            m_iTimeOut = command.iTimeOut / 1000;
            m_iTickCount = 0;
            // Builds a fresh display copy for the new request, while m_dialogParam still holds the
            // one made on Load.
            CommandDialogParam dialogParam = new CommandDialogParam(this, m_command, m_stOpenDialog);
            UpdateDialog(dialogParam);
        }
        #endregion

        #region ==== 消息方法 ====
        private void timer_Tick(object sender, System.EventArgs e)
        {
            // Example with a 30 s timeout: the first tick leaves 29 and shows the accept text
            // followed by (29). The thirtieth tick reaches 30 and closes the dialog.
            ++m_iTickCount;
            if (m_iTickCount >= m_iTimeOut)
            {
                // Closing on timeout acts like refusing: onPuOpenDialog is not called, and only
                // the unregistering in FormClosed happens.
                this.Close();
                return;
            }
            this.buttonOK.Text = GetString_Accept() + "(" + (m_iTimeOut - m_iTickCount) + ")";
        }

        private void FormCommandDialog_Load(object sender, System.EventArgs e)
        {
            // Language strings are loaded before CommandDialogParam is built, because that class
            // reads the action text through GetString_OpenChanDialog or GetString_CloseChanDialog.
            this.ChangeLanguage();
            this.Text = GetString_Title();
            m_dialogParam = new CommandDialogParam(this, m_command, m_stOpenDialog);
            this.UpdateDialog(m_dialogParam);
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        public string GetString_Title()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "FormCommandDialogTitle", "会话请求");
        }

        public string GetString_OpenChanDialog()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "RequestOpenDialog", "请求打开通道");
        }

        public string GetString_CloseChanDialog()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "RequestCloseDialog", "请求关闭通道");
        }

        public string GetString_Yes()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "Yes", "是");
        }

        public string GetString_No()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "No", "否");
        }

        public string GetString_Accept()
        {
            return SelraRix.MultiLanguage.ConvertString("FormCommandDialog", "Accept", "允许");

        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (m_globalParam != null && m_globalParam.cuToInterface != null)
            {
                // The stored request is forwarded only when a global parameter with cuToInterface
                // is present; otherwise the click just closes the window.
                m_globalParam.cuToInterface.onPuOpenDialog(m_stOpenDialog);
            }
            // Close raises FormClosed, so an allowed request is also unregistered afterwards.
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Refusing sends nothing; the only effect outside this form is the unregistering in
            // FormClosed.
            this.Close();
        }

        /// <summary>
        /// Runs for every way of closing, so the dialog is always unregistered from cuToInterface,
        /// whether allowed, refused or timed out, and passes on IgnoreLater with it.
        /// </summary>
        private void FormCommandDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_globalParam != null && m_globalParam.cuToInterface != null)
            {
                // Skipped when no global parameter or cuToInterface is set; in that case nothing
                // outside this form learns that it closed.
                m_globalParam.cuToInterface.RemoveFormCommandDialog(this);
            }
        }

        #endregion
    }
}
