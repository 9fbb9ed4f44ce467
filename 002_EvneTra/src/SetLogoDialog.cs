using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Picks the image of the main window's logo (SET_LOGO: the path is kept in the configuration
    /// and the logo box shows it at once) or of the start animation (SET_ANIMATION: the image is
    /// copied to FormPerviousAnimtion.AnimationFile and shown at the next start).
    /// </summary>
    public class SetLogoDialog : Form
    {
        public enum Enum_Function
        {
            SET_LOGO,
            SET_ANIMATION
        }

        private Configuration m_config;
        private Enum_Function m_function;
        private Control m_target;
        private PictureBox m_pictureBox = new PictureBox();
        private TextBox m_textBoxPath = new TextBox();

        public SetLogoDialog(Configuration config, Enum_Function function, Control target)
        {
            m_config = config;
            m_function = function;
            m_target = target;
            Text = function == Enum_Function.SET_LOGO
                ? MultiLanguage.ConvertString("SetLogoDialog", "TitleLogo", "设置Logo")
                : MultiLanguage.ConvertString("SetLogoDialog", "TitleAnimation", "设置启动动画");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 220);
            m_pictureBox.Location = new Point(12, 12);
            m_pictureBox.Size = new Size(336, 120);
            m_pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            m_pictureBox.BorderStyle = BorderStyle.FixedSingle;
            m_textBoxPath.Location = new Point(12, 144);
            m_textBoxPath.Width = 255;
            m_textBoxPath.ReadOnly = true;
            Button browse = new Button { Text = MultiLanguage.ConvertString("SetLogoDialog", "Browse", "浏览..."), Location = new Point(273, 142) };
            browse.Click += buttonBrowse_Click;
            Button ok = new Button { Text = MultiLanguage.ConvertString("SetLogoDialog", "OK", "确定"), Location = new Point(192, 182) };
            ok.Click += buttonOK_Click;
            Button cancel = new Button { Text = MultiLanguage.ConvertString("SetLogoDialog", "Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(273, 182) };
            Controls.AddRange(new Control[] { m_pictureBox, m_textBoxPath, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // A missing file, or no logo path in the configuration, leaves the preview empty and
            // the path blank.
            string current = function == Enum_Function.SET_LOGO ? config.LogoPath : FormPerviousAnimtion.AnimationFile;
            if (current != null && File.Exists(current))
            {
                showImage(current);
            }
        }

        /// <summary>
        /// Draws a copy of the image and disposes the one read from disk. Image.FromFile keeps the
        /// file locked until that image is disposed, and a locked file would block File.Copy onto
        /// AnimationFile later.
        /// </summary>
        private void showImage(string path)
        {
            using (Image image = Image.FromFile(path))
            {
                m_pictureBox.Image = new Bitmap(image);
            }
            // The path is set only after the image has loaded. A file that throws leaves the
            // previous path and preview unchanged, and OK uses that path.
            m_textBoxPath.Text = path;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = m_function == Enum_Function.SET_LOGO ? "(*.png;*.jpg;*.bmp)|*.png;*.jpg;*.bmp" : "(*.gif)|*.gif";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // An unreadable image throws from Image.FromFile. The message box is shown instead
                // and the dialog stays open.
                try
                {
                    showImage(dlg.FileName);
                }
                catch (Exception)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "图片文件无效"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string path = m_textBoxPath.Text;
            // An empty path means nothing was chosen and nothing was shown at start. OK then
            // closes without changing anything.
            if (path.Length > 0)
            {
                if (m_function == Enum_Function.SET_LOGO)
                {
                    m_config.LogoPath = path;
                    m_config.writeConfigFile();
                    PictureBox logo = m_target as PictureBox;
                    if (logo != null)
                    {
                        // The logo box gets its own copy of the preview bitmap.
                        logo.Image = new Bitmap(m_pictureBox.Image);
                    }
                }
                else if (path != FormPerviousAnimtion.AnimationFile)
                {
                    // The copy is skipped when the chosen file already is AnimationFile, since
                    // File.Copy cannot copy a file onto itself. CreateDirectory does nothing if
                    // the folder exists. File.Copy needs the folder, and overwrite replaces the
                    // previous animation.
                    Directory.CreateDirectory(Path.GetDirectoryName(FormPerviousAnimtion.AnimationFile));
                    File.Copy(path, FormPerviousAnimtion.AnimationFile, true);
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
