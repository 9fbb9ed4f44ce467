/*
 * A modal dialog whose OK closes it only when both password boxes hold the same text; Password
 * then returns that text, and any other result gives an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager
{
    /// <summary>
    /// 批量导入用户时输入统一密码的对话框（两次输入须一致）。
    /// </summary>
    public class FormSetPassword : Form
    {
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelConfirm;
        private TextBox textBoxConfirm;
        private Button buttonOK;
        private Button buttonCancel;

        public FormSetPassword()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.labelConfirm = new Label();
            this.textBoxConfirm = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(20, 22);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "密码:";
            this.textBoxPassword.Location = new Point(100, 18);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Width = 180;
            this.labelConfirm.AutoSize = true;
            this.labelConfirm.Location = new Point(20, 56);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Text = "确认密码:";
            this.textBoxConfirm.Location = new Point(100, 52);
            this.textBoxConfirm.Name = "textBoxConfirm";
            this.textBoxConfirm.PasswordChar = '*';
            this.textBoxConfirm.Width = 180;
            this.buttonOK.Location = new Point(124, 92);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(205, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(300, 130);
            this.Controls.AddRange(new Control[] { this.labelPassword, this.textBoxPassword, this.labelConfirm, this.textBoxConfirm, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetPassword";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置密码";
            this.Load += new EventHandler(this.FormSetPassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 确定后输入的密码；取消时为空。
        /// </summary>
        public string Password
        {
            get { return DialogResult == DialogResult.OK ? textBoxPassword.Text : ""; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive with no trimming; two empty boxes match,
            // so an empty password can be confirmed.
            if (!textBoxPassword.Text.Equals(textBoxConfirm.Text))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "两次输入密码不一致"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // Setting DialogResult closes the dialog and makes Password return the entered text.
            DialogResult = DialogResult.OK;
        }

        private void FormSetPassword_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
