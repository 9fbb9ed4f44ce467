/*
 * Asks for the name of a new view group and checks it against the existing names before closing
 * with OK. The caller then reads ReviewGroupName.
 */
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Names a new view group; an empty name or the name of an existing group is refused.
    /// </summary>
    public class FormCreateReviewGroup : Form
    {
        /// <summary>
        /// A reference to the combo box's own item list, not a copy, so the check sees the names
        /// that are in the combo box when OK is clicked.
        /// </summary>
        private ComboBox.ObjectCollection m_existingNames;
        private TextBox m_textBoxName = new TextBox();

        public FormCreateReviewGroup(ComboBox.ObjectCollection existingNames)
        {
            m_existingNames = existingNames;
            Text = MultiLanguage.ConvertString("FormCreateReviewGroup", "Title", "新建视频分组");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 80);
            m_textBoxName.Location = new Point(12, 12);
            m_textBoxName.Width = 276;
            Button ok = new Button { Text = MultiLanguage.ConvertString("FormCreateReviewGroup", "OK", "确定"), Location = new Point(132, 44) };
            Button cancel = new Button { Text = MultiLanguage.ConvertString("FormCreateReviewGroup", "Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(213, 44) };
            // The OK button has no DialogResult of its own, so a refused name leaves the dialog
            // open. Contains uses each item's Equals, so for string items a name differing only in
            // letter case counts as new.
            ok.Click += (s, e) =>
            {
                string name = m_textBoxName.Text.Trim();
                if (name.Length == 0 || m_existingNames.Contains(name))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG", "ReviewGroupNameInvalid", "分组名称为空或已存在"),
                        MessageBoxIcon.Warning, MessageBoxButtons.OK);
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { m_textBoxName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The getter trims, giving the same text that was checked. The setter fills the box in
        /// advance without any check.
        /// </summary>
        public string ReviewGroupName
        {
            get { return m_textBoxName.Text.Trim(); }
            set { m_textBoxName.Text = value; }
        }
    }
}
