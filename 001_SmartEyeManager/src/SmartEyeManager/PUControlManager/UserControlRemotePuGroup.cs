/*
 * A page showing one device group: id, name, description, parent and a member list. setInfo stores
 * the group and fills the boxes. It also rebuilds the list, child groups first and then devices,
 * one row each with type, name and id. Apply rejects a blank name and passes the trimmed name and
 * the description to remotePuGroup.modGroup. The page is refreshed by calling setInfo again. Text
 * and fonts are localized when the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备分组信息页：编号、名称、描述、上级分组、子分组和组内设备；可修改名称和描述。
    /// </summary>
    public class UserControlRemotePuGroup : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// The group last passed to setInfo; while it is null, Apply does nothing.
        /// </summary>
        private RemotePuGroup.Group m_group;
        private Label labelId;
        private TextBox textBoxId;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Label labelParent;
        private TextBox textBoxParent;
        private ListView listViewMember;
        private Button buttonApply;

        public UserControlRemotePuGroup(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelId = newLabel("labelId", "分组编号:", 12);
            this.textBoxId = newTextBox("textBoxId", 8, true);
            this.labelName = newLabel("labelName", "分组名称:", 42);
            this.textBoxName = newTextBox("textBoxName", 38, false);
            this.labelDescription = newLabel("labelDescription", "描述:", 72);
            this.textBoxDescription = newTextBox("textBoxDescription", 68, false);
            this.labelParent = newLabel("labelParent", "上级分组:", 102);
            this.textBoxParent = newTextBox("textBoxParent", 98, true);
            this.listViewMember = new ListView();
            this.buttonApply = new Button();
            this.SuspendLayout();
            this.listViewMember.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewMember.Columns.Add("类型", 80);
            this.listViewMember.Columns.Add("名称", 200);
            this.listViewMember.Columns.Add("编号", 200);
            this.listViewMember.FullRowSelect = true;
            this.listViewMember.Location = new Point(10, 132);
            this.listViewMember.Name = "listViewMember";
            this.listViewMember.Size = new Size(560, 280);
            this.listViewMember.View = View.Details;
            this.buttonApply.Location = new Point(400, 36);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "应用";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.Controls.AddRange(new Control[] { this.labelId, this.textBoxId, this.labelName, this.textBoxName,
                this.labelDescription, this.textBoxDescription, this.labelParent, this.textBoxParent, this.listViewMember, this.buttonApply });
            this.Name = "UserControlRemotePuGroup";
            this.Size = new Size(580, 420);
            this.Load += new EventHandler(this.UserControlRemotePuGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Labels sit at x 10 and boxes at x 90, with each box 4 pixels above its label. For
        /// example, labelName is at 42 and textBoxName at 38, and rows are 30 pixels apart.
        /// </summary>
        private static Label newLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(10, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private static TextBox newTextBox(string name, int y, bool readOnly)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(90, y);
            textBox.Name = name;
            textBox.ReadOnly = readOnly;
            textBox.Width = 290;
            return textBox;
        }

        /// <summary>
        /// 显示分组；分组信息更新后再次调用以刷新。
        /// </summary>
        public void setInfo(RemotePuGroup.Group group)
        {
            m_group = group;
            // A null group is stored, but the old text and rows stay on screen; only Apply sees
            // the change and does nothing.
            if (group == null)
            {
                return;
            }
            textBoxId.Text = group.id;
            textBoxName.Text = group.name;
            textBoxDescription.Text = group.description;
            // A group without a parent shows an empty parent box.
            textBoxParent.Text = group.parent == null ? "" : group.parent.name;
            // The list is cleared first so that calling setInfo again, to refresh, does not
            // duplicate rows.
            listViewMember.Items.Clear();
            foreach (RemotePuGroup.Group child in group.childGroupList)
            {
                ListViewItem item = new ListViewItem(MultiLanguage.ConvertString("UserControlRemotePuGroup", "strGroup", "分组"));
                item.SubItems.Add(child.name);
                item.SubItems.Add(child.id);
                listViewMember.Items.Add(item);
            }
            foreach (string puId in group.puList)
            {
                // Without a default session, or when getPu finds nothing, the name column falls
                // back to the raw id, so the same id then appears in both columns.
                CuSession.Pu pu = m_globalParam.garnemexSession.DefaultSession == null ? null
                    : m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puId);
                ListViewItem item = new ListViewItem(MultiLanguage.ConvertString("UserControlRemotePuGroup", "strDevice", "设备"));
                item.SubItems.Add(pu == null ? puId : pu.Name);
                item.SubItems.Add(puId);
                listViewMember.Items.Add(item);
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_group == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The name is trimmed before checking, so a name of only spaces, such as "  ", has
            // length 0 and is rejected.
            if (textBoxName.Text.Trim().Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "名字不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // The name is sent trimmed, but the description is sent exactly as typed.
            m_globalParam.remotePuGroup.modGroup(m_group, textBoxName.Text.Trim(), textBoxDescription.Text);
        }

        private void UserControlRemotePuGroup_Load(object sender, EventArgs e)
        {
            // Localization runs on Load rather than in the constructor, once the child controls
            // exist.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
