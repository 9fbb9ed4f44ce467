/*
 * First page of the wizard that creates or edits a user group. It shows five labelled text boxes:
 * account, name, abbreviation, parent and description. For a new group the constructor fills the
 * read-only parent box. For an existing group, setModifyGroupInterface loads its values and locks
 * the account box, which also turns off the duplicate-account check in ValidInput. The wizard
 * reads the values through the four properties and should query ValidInput first, because that
 * getter shows its own error box and stops at the first problem it finds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.UserGroupInfo;

namespace SmartEyeManager
{
    /// <summary>
    /// 新建或修改用户组向导的第一页：组帐号、组名、简称、上级组和描述。
    /// </summary>
    public class AddGroupOne : UserControl
    {
        /// <summary>
        /// Used only by ValidInput, to look up whether an account is already taken.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        private Label labelGroupId;
        private TextBox textBoxGroupId;
        private Label labelGroupName;
        private TextBox textBoxGroupName;
        private Label labelAbbreviation;
        private TextBox textBoxAbbreviation;
        private Label labelParent;
        private TextBox textBoxParent;
        private Label labelDescription;
        private TextBox textBoxDescription;

        /// <summary>
        /// groupName是上级组的名称（新建时）。
        /// </summary>
        public AddGroupOne(ManagerGlobalParam global, string groupName)
        {
            m_globalParam = global;
            InitializeComponent();
            // Set after InitializeComponent because the text box does not exist before that call.
            textBoxParent.Text = groupName;
        }

        /// <summary>
        /// Rows are 35 pixels apart, and each text box sits 4 pixels above its label's y; for
        /// example, the label is at 20 and its box at 16.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGroupId = newLabel("labelGroupId", "组帐号:", 20);
            this.textBoxGroupId = newTextBox("textBoxGroupId", 16);
            this.labelGroupName = newLabel("labelGroupName", "组名称:", 55);
            this.textBoxGroupName = newTextBox("textBoxGroupName", 51);
            this.labelAbbreviation = newLabel("labelAbbreviation", "简称:", 90);
            this.textBoxAbbreviation = newTextBox("textBoxAbbreviation", 86);
            this.labelParent = newLabel("labelParent", "上级组:", 125);
            this.textBoxParent = newTextBox("textBoxParent", 121);
            this.labelDescription = newLabel("labelDescription", "描述:", 160);
            this.textBoxDescription = newTextBox("textBoxDescription", 156);
            this.SuspendLayout();
            this.textBoxParent.ReadOnly = true;
            this.textBoxGroupId.MaxLength = 31;
            this.textBoxGroupName.MaxLength = 63;
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Height = 80;
            this.Controls.AddRange(new Control[] { this.labelGroupId, this.textBoxGroupId, this.labelGroupName, this.textBoxGroupName,
                this.labelAbbreviation, this.textBoxAbbreviation, this.labelParent, this.textBoxParent, this.labelDescription, this.textBoxDescription });
            this.Name = "AddGroupOne";
            this.Size = new Size(480, 260);
            this.Load += new EventHandler(this.AddGroupOne_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every label sits at x 30 and sizes itself to its text, so the caller supplies only the
        /// row's y.
        /// </summary>
        private static Label newLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(30, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Every text box starts at x 120 with width 240, so all of them form one column to the
        /// right of the labels.
        /// </summary>
        private static TextBox newTextBox(string name, int y)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(120, y);
            textBox.Name = name;
            textBox.Width = 240;
            return textBox;
        }

        /// <summary>
        /// 修改已有组：组帐号不可改。
        /// </summary>
        public void setModifyGroupInterface(GroupInfo group)
        {
            textBoxGroupId.Text = group.id;
            // Disabling the box both stops edits to the account and makes ValidInput skip its
            // duplicate check, since the group's own account would otherwise count as taken.
            textBoxGroupId.Enabled = false;
            textBoxGroupName.Text = group.name;
            textBoxAbbreviation.Text = group.Abbreviation;
            textBoxDescription.Text = group.description;
            // A group without parentInfo shows an empty parent box.
            textBoxParent.Text = group.parentInfo == null ? "" : group.parentInfo.Name;
        }

        public string UserId
        {
            // Returns the group account box, trimmed, despite the property's name.
            get { return textBoxGroupId.Text.Trim(); }
        }

        public string UserName
        {
            get { return textBoxGroupName.Text.Trim(); }
        }

        public string Abbreviation
        {
            get { return textBoxAbbreviation.Text.Trim(); }
        }

        public string Description
        {
            // Unlike the other three properties, the description is returned untrimmed, so leading
            // and trailing spaces and line breaks are kept.
            get { return textBoxDescription.Text; }
        }

        /// <summary>
        /// 检查输入；不合法时提示并返回false。
        /// </summary>
        public bool ValidInput
        {
            get
            {
                // Checks run in this order: empty account, taken account, empty name. For example,
                // an empty account and an empty name together report only the account, and the
                // abbreviation and description are never checked.
                if (UserId.Length == 0)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "帐号不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }
                // 新建时组帐号不能与已有组重复；修改时帐号框不可用
                if (textBoxGroupId.Enabled && m_globalParam.userGroupInfo.getGroup(UserId) != null)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "不能与现有用户组重名"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }
                if (UserName.Length == 0)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("AddGroupOne", "GROUP_NAME_NOT_NULL", "用户组名称不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }
                return true;
            }
        }

        private void AddGroupOne_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
