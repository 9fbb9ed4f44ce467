/*
 * Lists the event sources of an alarm linkage. Each row shows a translated type name and a target
 * ID and keeps its GARNEMEX_Event_Source object in Tag. Rows come from setModifyInfo for an
 * existing linkage or from the FormCreateSource dialog, and the delete button removes the selected
 * row. EventSourceList collects the Tags back in display order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.AlarmEventAction;
using static SmartEyeManager.AlarmEventManager.AlarmConstant;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 报警联动的事件源列表：增加（新建事件源对话框）和删除；每行的Tag是GARNEMEX_Event_Source。
    /// </summary>
    public class UserControlAlarmSource : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private Button buttonAdd;
        private Button buttonDel;
        private ListView listViewSource;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderTarget;

        public UserControlAlarmSource(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.buttonAdd = new Button();
            this.buttonDel = new Button();
            this.listViewSource = new ListView();
            this.columnHeaderType = new ColumnHeader();
            this.columnHeaderTarget = new ColumnHeader();
            this.SuspendLayout();
            this.buttonAdd.Location = new Point(2, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(107, 23);
            this.buttonAdd.Text = "增加事件源...";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonDel.Location = new Point(115, 5);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new Size(75, 23);
            this.buttonDel.Text = "删除";
            this.buttonDel.Click += new EventHandler(this.buttonDel_Click);
            this.columnHeaderType.Text = "类型";
            this.columnHeaderType.Width = 150;
            this.columnHeaderTarget.Text = "对象";
            this.columnHeaderTarget.Width = 300;
            this.listViewSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewSource.Columns.AddRange(new ColumnHeader[] { this.columnHeaderType, this.columnHeaderTarget });
            this.listViewSource.FullRowSelect = true;
            this.listViewSource.HideSelection = false;
            this.listViewSource.Location = new Point(2, 34);
            this.listViewSource.MultiSelect = false;
            this.listViewSource.Name = "listViewSource";
            this.listViewSource.Size = new Size(480, 300);
            this.listViewSource.View = View.Details;
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.listViewSource);
            this.Name = "UserControlAlarmSource";
            this.Size = new Size(486, 338);
            this.Load += new EventHandler(this.UserControlAlarmSource_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 列表中的事件源（GARNEMEX_Event_Source），按显示顺序。
        /// </summary>
        public ArrayList EventSourceList
        {
            get
            {
                // Builds a new list on every call, so changes to it do not change the rows.
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in listViewSource.Items)
                {
                    list.Add(item.Tag);
                }
                return list;
            }
        }

        /// <summary>
        /// 用已有联动的事件源（GARNEMEX_Event_Source）替换列表。
        /// </summary>
        public void setModifyInfo(ArrayList sourceList)
        {
            // Clears first, so a call replaces the rows instead of appending to them.
            listViewSource.Items.Clear();
            foreach (GARNEMEX_Event_Source source in sourceList)
            {
                // The type column gets the translated name from EventTypeText; unknown codes show
                // as plain numbers.
                addItem(EventTypeText(source.iEventType), source.szID, source);
            }
        }

        private void addItem(string type, string target, GARNEMEX_Event_Source source)
        {
            ListViewItem item = new ListViewItem(type);
            item.SubItems.Add(target);
            item.Tag = source;
            listViewSource.Items.Add(item);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (FormCreateSource createSource = new FormCreateSource(m_globalParam))
            {
                // Adds nothing when the dialog is cancelled or returns no source. Duplicates of
                // rows already listed are not rejected.
                if (createSource.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                EventSource source = createSource.Source;
                if (source == null)
                {
                    return;
                }
                // The dialog supplies the row's type text and target text along with the source
                // object stored in Tag.
                addItem(source.type, source.target, source.source);
            }
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (listViewSource.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so at most one row is selected and deleted.
                listViewSource.Items.Remove(listViewSource.SelectedItems[0]);
            }
        }

        private void UserControlAlarmSource_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
