/*
 * Dialog that shows an operator ID, collects a free-text comment exposed through Comment, and
 * applies the current language on load. Any attempt to close it is refused while the comment is
 * too long.
 */
using System;
using System.Windows.Forms;
using SelraRix;

namespace SelraRix
{
    public partial class FormAlarmOper : Form
    {
        public FormAlarmOper(string usrId)
        {
            InitializeComponent();

            this.labelOperatorId.Text = usrId;
        }

        public string Comment
        {
            get
            {
                return textBoxComment.Text;
            }
        }

        private void FormAlarmOper_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The limit counts UTF-8 bytes, not characters: 42 characters of three bytes each
            // (126) pass, but 43 (129) keep the dialog open after the message box.
            if (System.Text.Encoding.UTF8.GetBytes(this.textBoxComment.Text).Length > 127)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "备注文字超长"), MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        public virtual void ChangeLanguage()
        { 
            MultiLanguage.ReadConvertString(this); 
            MultiLanguage.ChangeFont(this);
 
        }

        private void FormAlarmOper_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }
    }
}
