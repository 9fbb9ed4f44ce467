/*
 * Holds the recipients, copy, blind-copy addresses and body text of an email action in four text
 * boxes, which callers read and write through the properties. The three address getters trim
 * surrounding whitespace, while the body is returned exactly as typed. When the control loads,
 * MultiLanguage translates its texts and adjusts its fonts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 动作参数：发送电子邮件的收件人、抄送、暗送和正文。
    /// </summary>
    public class UserControlActionEmail : UserControl
    {
        private Label labelSendTo;
        private TextBox textBoxSendTo;
        private Label labelCopyTo;
        private TextBox textBoxCopyTo;
        private Label labelSilentCopyTo;
        private TextBox textBoxSilentCopyTo;
        private Label labelText;
        private TextBox textBoxText;

        public UserControlActionEmail()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelSendTo = new Label();
            this.textBoxSendTo = new TextBox();
            this.labelCopyTo = new Label();
            this.textBoxCopyTo = new TextBox();
            this.labelSilentCopyTo = new Label();
            this.textBoxSilentCopyTo = new TextBox();
            this.labelText = new Label();
            this.textBoxText = new TextBox();
            this.SuspendLayout();
            this.labelSendTo.AutoSize = true;
            this.labelSendTo.Location = new Point(10, 14);
            this.labelSendTo.Name = "labelSendTo";
            this.labelSendTo.Text = "发送到:";
            this.textBoxSendTo.Location = new Point(120, 10);
            this.textBoxSendTo.Name = "textBoxSendTo";
            this.textBoxSendTo.Width = 240;
            this.labelCopyTo.AutoSize = true;
            this.labelCopyTo.Location = new Point(10, 44);
            this.labelCopyTo.Name = "labelCopyTo";
            this.labelCopyTo.Text = "抄送到:";
            this.textBoxCopyTo.Location = new Point(120, 40);
            this.textBoxCopyTo.Name = "textBoxCopyTo";
            this.textBoxCopyTo.Width = 240;
            this.labelSilentCopyTo.AutoSize = true;
            this.labelSilentCopyTo.Location = new Point(10, 74);
            this.labelSilentCopyTo.Name = "labelSilentCopyTo";
            this.labelSilentCopyTo.Text = "暗送到:";
            this.textBoxSilentCopyTo.Location = new Point(120, 70);
            this.textBoxSilentCopyTo.Name = "textBoxSilentCopyTo";
            this.textBoxSilentCopyTo.Width = 240;
            this.labelText.AutoSize = true;
            this.labelText.Location = new Point(10, 104);
            this.labelText.Name = "labelText";
            this.labelText.Text = "邮件正文:";
            this.textBoxText.Location = new Point(120, 100);
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Width = 240;
            this.textBoxText.Multiline = true;
            this.textBoxText.Height = 60;
            this.Controls.Add(this.labelSendTo);
            this.Controls.Add(this.textBoxSendTo);
            this.Controls.Add(this.labelCopyTo);
            this.Controls.Add(this.textBoxCopyTo);
            this.Controls.Add(this.labelSilentCopyTo);
            this.Controls.Add(this.textBoxSilentCopyTo);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.textBoxText);
            this.Name = "UserControlActionEmail";
            this.Size = new Size(400, 200);
            this.Load += new EventHandler(this.UserControlActionEmail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string EmailAddr
        {
            // Trimmed on read, so an address typed with stray spaces, or only spaces, comes back
            // clean or empty.
            get { return textBoxSendTo.Text.Trim(); }
            set { textBoxSendTo.Text = value; }
        }

        public string Copy2Addr
        {
            get { return textBoxCopyTo.Text.Trim(); }
            set { textBoxCopyTo.Text = value; }
        }

        public string SlientCopy2Addr
        {
            get { return textBoxSilentCopyTo.Text.Trim(); }
            set { textBoxSilentCopyTo.Text = value; }
        }

        public string EmailText
        {
            // Not trimmed, so leading blank lines and trailing whitespace in the multiline body
            // are kept.
            get { return textBoxText.Text; }
            set { textBoxText.Text = value; }
        }

        private void UserControlActionEmail_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
