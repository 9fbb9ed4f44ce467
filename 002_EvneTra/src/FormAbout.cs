/*
 * Builds the about dialog entirely in code: a logo box, a label with the product and program names
 * and the running program's version, and one OK button. The logo stays empty until a caller sets
 * Logo.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// About box: the program and product name, the version of the running program and a logo.
    /// </summary>
    public class FormAbout : Form
    {
        private PictureBox m_pictureBoxLogo = new PictureBox();

        public FormAbout(string programName, string productName)
        {
            Text = MultiLanguage.ConvertString("FormAbout", "Title", "关于");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 150);
            m_pictureBoxLogo.Location = new Point(12, 12);
            m_pictureBoxLogo.Size = new Size(96, 96);
            m_pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            Label label = new Label();
            label.Location = new Point(120, 12);
            label.Size = new Size(228, 96);
            // The version comes from the entry assembly, the executable that started the process,
            // not from the assembly that holds this class.
            label.Text = productName + " " + programName + "\r\n" + MultiLanguage.ConvertString("FormAbout", "Version", "版本") + " "
                + Assembly.GetEntryAssembly().GetName().Version;
            Button ok = new Button { Text = MultiLanguage.ConvertString("FormAbout", "OK", "确定"), DialogResult = DialogResult.OK, Location = new Point(273, 116) };
            Controls.AddRange(new Control[] { m_pictureBoxLogo, label, ok });
            // The same button serves as accept and cancel button, so Enter and Esc both close the
            // dialog with DialogResult.OK.
            AcceptButton = CancelButton = ok;
        }

        /// <summary>
        /// Reads or replaces the image in the logo box.
        /// </summary>
        public Image Logo
        {
            get { return m_pictureBoxLogo.Image; }
            set { m_pictureBoxLogo.Image = value; }
        }
    }
}
