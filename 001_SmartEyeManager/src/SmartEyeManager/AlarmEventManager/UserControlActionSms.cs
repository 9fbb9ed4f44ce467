/*
 * Holds the phone number of an SMS action in a single text box. The number is trimmed when read
 * and stored as given when written; translation runs when the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 动作参数：发送手机短信的号码。
    /// </summary>
    public class UserControlActionSms : UserControl
    {
        private Label labelPhone;
        private TextBox textBoxPhoneNumber;

        public UserControlActionSms()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelPhone = new Label();
            this.textBoxPhoneNumber = new TextBox();
            this.SuspendLayout();
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new Point(10, 14);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Text = "手机号码:";
            this.textBoxPhoneNumber.Location = new Point(120, 10);
            this.textBoxPhoneNumber.Name = "textBoxPhoneNumber";
            this.textBoxPhoneNumber.Width = 240;
            this.Controls.Add(this.labelPhone);
            this.Controls.Add(this.textBoxPhoneNumber);
            this.Name = "UserControlActionSms";
            this.Size = new Size(400, 200);
            this.Load += new EventHandler(this.UserControlActionSms_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string PhoneNumber
        {
            // Whitespace around the number is dropped, so a blank entry reads as an empty string.
            get { return textBoxPhoneNumber.Text.Trim(); }
            set { textBoxPhoneNumber.Text = value; }
        }

        private void UserControlActionSms_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
