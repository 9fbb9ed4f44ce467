/*
 * Shows a bold title with a plain description line below it at the top of a settings area.
 * setContent takes the title from the label that SettingDialogLeft.MyLabel.findLabel returns for
 * the type, and uses the enum name when no label is found.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The header of the settings window: the name of the chosen settings page and what it sets.
    /// </summary>
    public class SettingTips : UserControl
    {
        private Label m_labelTitle = new Label();
        private Label m_labelContent = new Label();

        public SettingTips()
        {
            // The title font uses the control's inherited font family at 12 points, bold. The
            // content label keeps the default font and sits below the title at y 34.
            m_labelTitle.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            m_labelTitle.AutoSize = true;
            m_labelTitle.Location = new Point(8, 6);
            m_labelContent.AutoSize = true;
            m_labelContent.Location = new Point(8, 34);
            Controls.Add(m_labelTitle);
            Controls.Add(m_labelContent);
        }

        public void setContent(SettingDialogLeft.SettingType settingType, string content)
        {
            SettingDialogLeft.MyLabel label = SettingDialogLeft.MyLabel.findLabel(settingType);
            m_labelTitle.Text = label != null ? label.Text : settingType.ToString();
            m_labelContent.Text = content;
        }
    }
}
