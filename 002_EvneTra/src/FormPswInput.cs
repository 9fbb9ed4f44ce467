/*
 * A modal password prompt. The caller shows it, checks for DialogResult.OK and then reads
 * Password, which returns the text exactly as typed, without trimming. Enter and Escape press OK
 * and Cancel through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Asks for a password (joining a conference, the lock-screen password) with the given prompt.
    /// </summary>
    public class FormPswInput : Form
    {
        private TextBox m_textBoxPassword = new TextBox();

        public FormPswInput(string message)
        {
            Text = MultiLanguage.ConvertString("FormPswInput", "Title", "密码");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Label label = new Label { Text = message, Location = new Point(12, 12), Size = new Size(276, 20) };
            // Masks the typed characters with the system password character.
            m_textBoxPassword.UseSystemPasswordChar = true;
            m_textBoxPassword.Location = new Point(12, 38);
            m_textBoxPassword.Width = 276;
            // Giving the buttons a DialogResult closes the modal form without any click handler.
            Button ok = new Button { Text = MultiLanguage.ConvertString("FormPswInput", "OK", "确定"), DialogResult = DialogResult.OK, Location = new Point(132, 74) };
            Button cancel = new Button { Text = MultiLanguage.ConvertString("FormPswInput", "Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(213, 74) };
            Controls.AddRange(new Control[] { label, m_textBoxPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Password
        {
            get { return m_textBoxPassword.Text; }
        }
    }
}
