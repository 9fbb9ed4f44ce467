/*
 * Lets the user change the program's software name. The constructor builds a fixed-size dialog
 * whose text box starts with config.SoftwareName. The OK handler checks the trimmed text and
 * stores it in the configuration file. It then passes the name to MultiLanguage and calls the
 * global parameter's ChangeLanguage. Cancel only closes the form through its DialogResult, and
 * nothing is saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Renames the software: the name is kept in the configuration, stands for the product name in
    /// every text (MultiLanguage.setSoftwareName), and the open windows take it at once.
    /// </summary>
    public class SetSoftwareNameDialog : Form
    {
        private MonitorGlobalParam m_globalParam;
        private Configuration m_config;
        private TextBox m_textBoxName = new TextBox();

        public SetSoftwareNameDialog(MonitorGlobalParam globalParam, Configuration config)
        {
            m_globalParam = globalParam;
            m_config = config;
            Text = MultiLanguage.ConvertString("SetSoftwareNameDialog", "Title", "设置软件名称");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Label label = new Label { Text = MultiLanguage.ConvertString("SetSoftwareNameDialog", "Name", "软件名称:"), Location = new Point(12, 12), Size = new Size(276, 20) };
            m_textBoxName.Location = new Point(12, 38);
            m_textBoxName.Width = 276;
            // The box is pre-filled with the stored name, so the user edits it rather than
            // retyping it; trimming happens only on OK.
            m_textBoxName.Text = config.SoftwareName;
            Button ok = new Button { Text = MultiLanguage.ConvertString("SetSoftwareNameDialog", "OK", "确定"), Location = new Point(132, 74) };
            // The OK button has no DialogResult of its own, so the dialog stays open until the
            // handler sets one for a valid name. Cancel's DialogResult closes the form directly.
            ok.Click += buttonOK_Click;
            Button cancel = new Button { Text = MultiLanguage.ConvertString("SetSoftwareNameDialog", "Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(213, 74) };
            Controls.AddRange(new Control[] { label, m_textBoxName, ok, cancel });
            // Enter runs the same checking handler as a click, and Escape acts as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Whitespace is trimmed first, so an entry of only spaces counts as empty. For
            // example, "  " becomes length 0 and is rejected with a warning, and the dialog stays
            // open.
            string name = m_textBoxName.Text.Trim();
            if (name.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "软件名称不能为空"), MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }
            // The name is stored and written to disk before it is pushed into MultiLanguage and
            // ChangeLanguage is called. The texts therefore change only after the configuration
            // already holds the new name.
            m_config.SoftwareName = name;
            m_config.writeConfigFile();
            MultiLanguage.setSoftwareName(name);
            m_globalParam.ChangeLanguage();
            // Setting DialogResult here closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
