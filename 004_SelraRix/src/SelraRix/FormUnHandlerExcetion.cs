/*
 * Shows one shared modal dialog for an unhandled exception and records what the user wants to do
 * next. The static ShowDialog loads the exception and an extra description into the single reused
 * instance, then shows it. On OK, if reporting is ticked, it emails a report built from the
 * message, stack trace, the user's note, the public IP and the description, then stores the chosen
 * radio option. Callers read that choice from the static CheckResult after the dialog returns.
 * Focus handlers give the note box placeholder text, and the details button reveals the stack
 * trace by resizing the form.
 */
using System.Windows.Forms;
using SelraRixEmail;
using System;
using Microsoft.Win32;
using System.Net;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;

namespace SelraRix
{
    /// <summary>
    /// 程序异常提示窗口
    /// </summary>
    public class FormUnHandlerExcetion : Form
    {
        private IContainer components;
        private GroupBox gbMsg;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chbSenderErrMsg;
        private RadioButton rbReboot;
        private RadioButton rbIgnore;
        private RadioButton rbClose;
        private Button btnErrMsg;
        private TextBox tbxErrorMsg;
        private TextBox tbxTouchError;
        /// <summary>
        /// Filled through the Exception setter and read by btnOK_Click, which sends a report only
        /// when it is non-null.
        /// </summary>
        protected Exception m_exception = null;
        private bool m_isShowErrMsg = false;
        /// <summary>
        /// Placeholder prompt. The focus and text handlers compare against it, and the report
        /// strips it from the note.
        /// </summary>
        private string m_tip = "这个问题是如何出现的？";
        /// <summary>
        /// Created once when the type initializes and only hidden, never closed, so its fields and
        /// typed note carry over between calls.
        /// </summary>
        private static readonly FormUnHandlerExcetion sm_instance = new FormUnHandlerExcetion();
        private string m_desc = string.Empty;
        /// <summary>
        /// Starts as Ignore and keeps the last recorded choice across dialogs.
        /// </summary>
        private static CheckResult sm_checkResult = CheckResult.Ignore;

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
            this.gbMsg = new System.Windows.Forms.GroupBox();
            this.tbxTouchError = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chbSenderErrMsg = new System.Windows.Forms.CheckBox();
            this.rbReboot = new System.Windows.Forms.RadioButton();
            this.rbIgnore = new System.Windows.Forms.RadioButton();
            this.rbClose = new System.Windows.Forms.RadioButton();
            this.btnErrMsg = new System.Windows.Forms.Button();
            this.tbxErrorMsg = new System.Windows.Forms.TextBox();
            this.gbMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMsg
            // 
            this.gbMsg.Controls.Add(this.tbxTouchError);
            this.gbMsg.Location = new System.Drawing.Point(12, 12);
            this.gbMsg.Name = "gbMsg";
            this.gbMsg.Size = new System.Drawing.Size(360, 153);
            this.gbMsg.TabIndex = 0;
            this.gbMsg.TabStop = false;
            this.gbMsg.Text = "信息";
            // 
            // tbxTouchError
            // 
            this.tbxTouchError.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.tbxTouchError.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxTouchError.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.tbxTouchError.Location = new System.Drawing.Point(6, 20);
            this.tbxTouchError.Multiline = true;
            this.tbxTouchError.Name = "tbxTouchError";
            this.tbxTouchError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxTouchError.Size = new System.Drawing.Size(348, 127);
            this.tbxTouchError.TabIndex = 2;
            this.tbxTouchError.TextChanged += new System.EventHandler(this.tbxTouchError_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(208, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(289, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chbSenderErrMsg
            // 
            this.chbSenderErrMsg.AutoSize = true;
            this.chbSenderErrMsg.Checked = true;
            this.chbSenderErrMsg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSenderErrMsg.Location = new System.Drawing.Point(12, 171);
            this.chbSenderErrMsg.Name = "chbSenderErrMsg";
            this.chbSenderErrMsg.Size = new System.Drawing.Size(96, 16);
            this.chbSenderErrMsg.TabIndex = 3;
            this.chbSenderErrMsg.Text = "发送错误报告";
            this.chbSenderErrMsg.UseVisualStyleBackColor = true;
            // 
            // rbReboot
            // 
            this.rbReboot.AutoSize = true;
            this.rbReboot.Location = new System.Drawing.Point(191, 170);
            this.rbReboot.Name = "rbReboot";
            this.rbReboot.Size = new System.Drawing.Size(71, 16);
            this.rbReboot.TabIndex = 4;
            this.rbReboot.Text = "重启程序";
            this.rbReboot.UseVisualStyleBackColor = true;
            // 
            // rbIgnore
            // 
            this.rbIgnore.AutoSize = true;
            this.rbIgnore.Checked = true;
            this.rbIgnore.Location = new System.Drawing.Point(114, 170);
            this.rbIgnore.Name = "rbIgnore";
            this.rbIgnore.Size = new System.Drawing.Size(71, 16);
            this.rbIgnore.TabIndex = 4;
            this.rbIgnore.TabStop = true;
            this.rbIgnore.Text = "忽略异常";
            this.rbIgnore.UseVisualStyleBackColor = true;
            // 
            // rbClose
            // 
            this.rbClose.AutoSize = true;
            this.rbClose.Location = new System.Drawing.Point(268, 170);
            this.rbClose.Name = "rbClose";
            this.rbClose.Size = new System.Drawing.Size(71, 16);
            this.rbClose.TabIndex = 4;
            this.rbClose.Text = "关闭程序";
            this.rbClose.UseVisualStyleBackColor = true;
            // 
            // btnErrMsg
            // 
            this.btnErrMsg.Location = new System.Drawing.Point(12, 203);
            this.btnErrMsg.Name = "btnErrMsg";
            this.btnErrMsg.Size = new System.Drawing.Size(96, 23);
            this.btnErrMsg.TabIndex = 5;
            this.btnErrMsg.Text = ">> 错误信息";
            this.btnErrMsg.UseVisualStyleBackColor = true;
            this.btnErrMsg.Click += new System.EventHandler(this.btnErrMsg_Click);
            // 
            // tbxErrorMsg
            // 
            this.tbxErrorMsg.Location = new System.Drawing.Point(12, 242);
            this.tbxErrorMsg.Multiline = true;
            this.tbxErrorMsg.Name = "tbxErrorMsg";
            this.tbxErrorMsg.ReadOnly = true;
            this.tbxErrorMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxErrorMsg.Size = new System.Drawing.Size(354, 178);
            this.tbxErrorMsg.TabIndex = 8;
            // 
            // FormUnHandlerExcetion
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 232);
            this.Controls.Add(this.tbxErrorMsg);
            this.Controls.Add(this.btnErrMsg);
            this.Controls.Add(this.rbClose);
            this.Controls.Add(this.rbIgnore);
            this.Controls.Add(this.rbReboot);
            this.Controls.Add(this.chbSenderErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnHandlerExcetion";
            this.ShowInTaskbar = false;
            this.Text = "出错了, 很抱歉";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormUnHandlerExcetion_Shown);
            this.gbMsg.ResumeLayout(false);
            this.gbMsg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Read by callers after ShowDialog returns, to decide whether to ignore, close or reboot.
        /// </summary>
        public static CheckResult CheckResult
        {
            get
            {
                return sm_checkResult;
            }
        }

        /// <summary>
        /// The exception is assigned before showing so the detail box is already filled when the
        /// form appears.
        /// </summary>
        public static DialogResult ShowDialog(Exception e, string desc = "")
        {
            sm_instance.Exception = e;
            sm_instance.m_desc = desc;
            return sm_instance.ShowDialog();
        }

        protected FormUnHandlerExcetion()
        {
            InitializeComponent();

            // The form opens with the placeholder in place. GotFocus and LostFocus share one
            // handler, and the details button stays disabled until an exception is assigned.
            tbxTouchError.Text = m_tip;
            tbxTouchError.GotFocus += tbxTouchError_ForceChanged;
            tbxTouchError.LostFocus += tbxTouchError_ForceChanged;
            btnErrMsg.Enabled = false;
        }

        public Exception Exception
        {
            set
            {
                m_exception = value;
                if (m_exception != null)
                {
                    // The detail text is the message, a newline, then the stack trace.
                    tbxErrorMsg.Text = string.Format("{0}{1}{2}",
                        m_exception.Message, Environment.NewLine, m_exception.StackTrace);
                    btnErrMsg.Enabled = true;
                }
                else
                {
                    tbxErrorMsg.Text = string.Empty;
                    btnErrMsg.Enabled = true;
                }
            }
        }

        private void btnErrMsg_Click(object sender, EventArgs e)
        {
            // Each click toggles the state. 470 is tall enough to expose tbxErrorMsg (top 242,
            // height 178), and 270 cuts it off below the buttons at 203–226.
            m_isShowErrMsg = !m_isShowErrMsg;
            if (m_isShowErrMsg)
            {
                this.Height = 470;
            }
            else
            {
                this.Height = 270;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.chbSenderErrMsg.Checked && m_exception != null)
            {
                if (m_desc !=null)
                {
                    // The body uses <br/> as its line break, so the description's newlines are
                    // converted to match.
                    m_desc = m_desc.Replace("\n", "<br/>");
                }
                string subject = "SelraRix错误报告: " + m_exception.Message;
                StringBuilder strM = new StringBuilder();
                strM.AppendFormat("错误信息:{0}<br/>", m_exception.Message)
                    .AppendFormat("调用堆栈:{0}<br/>", m_exception.StackTrace.Replace("\n", "<br/>"))
                    .AppendFormat("触发事件:{0}<br/>", tbxTouchError.Text.Replace(m_tip, ""))
                    .AppendFormat("IP:{0}<br/>", GetClientInternetIP())
                    .AppendFormat("{0}<br/>",m_desc);
                string body = strM.ToString();
                E_Mail email = new E_Mail("error-log@mail.example", "reporter@mail.example", "smtp.163.com", "SMTP_USER", "SMTP_PASSWORD",
                    subject, body, true, false, 25);
                // Send runs synchronously, and disabling the form blocks a second click while it
                // runs.
                this.Enabled = false;
                email.Send();
                this.Enabled = true;
            }
            // If no radio button is checked, the previous sm_checkResult is kept.
            if (rbIgnore.Checked)
            {
                sm_checkResult = CheckResult.Ignore;
            }
            else if (rbClose.Checked)
            {
                sm_checkResult = CheckResult.Close;
            }
            else if (rbReboot.Checked)
            {
                sm_checkResult = CheckResult.Reboot;
            }
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel records Reboot rather than Ignore.
            sm_checkResult = CheckResult.Reboot;
            this.Hide();
        }

        private void tbxTouchError_TextChanged(object sender, EventArgs e)
        {
            // Dark grey marks user text and light grey marks the placeholder.
            if (tbxTouchError.Text != m_tip)
            {
                tbxTouchError.ForeColor = Color.FromArgb(50, 50, 50);
            }
            else
            {
                tbxTouchError.ForeColor = Color.FromArgb(200, 200, 200);
            }
        }

        /// <summary>
        /// On focus, the placeholder is cleared. On leaving, a blank or whitespace-only note gets
        /// the placeholder back.
        /// </summary>
        private void tbxTouchError_ForceChanged(object sender, EventArgs e)
        {
            if (tbxTouchError.Focused)
            {
                if (tbxTouchError.Text == m_tip)
                {
                    tbxTouchError.Text = "";
                }
            }
            else
            {
                if (tbxTouchError.Text.Trim().Length == 0)
                {
                    tbxTouchError.Text = m_tip;
                }
            }
        }

        private void FormUnHandlerExcetion_Shown(object sender, EventArgs e)
        {
            // Focusing OK first means Enter confirms the dialog instead of going into the note
            // box.
            btnOK.Focus();
        }

        /// <summary>
        /// Returns the response body as text, or null on any failure. AppendFormat writes null as
        /// an empty string.
        /// </summary>
        private static string GetClientInternetIP()
        {
            string result = null;
            using (WebClient client = new WebClient())
            {
                try
                {
                    byte[] bufferByte = client.DownloadData("http://ip.chinaz.com/getip.aspx");
                    result = Encoding.UTF8.GetString(bufferByte);
                }
                catch(Exception)
                {
                }
            }
            return result;
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the base load so the strings and fonts on the built controls get
            // translated.
            this.ChangeLanguage();
        }


        private void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
