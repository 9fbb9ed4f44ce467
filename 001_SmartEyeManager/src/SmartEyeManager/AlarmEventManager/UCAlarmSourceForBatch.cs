/*
 * Edits the event-source list of a batch linkage. The user picks an event type from EVENT_TYPES
 * and a channel, and each added row stores a GARNEMEX_Event_Source with an empty szID in its Tag.
 * The combo is filled in EVENT_TYPES order, so the selected index maps straight back to a type
 * code. addItem keeps one row per type-and-channel pair, both for manual adds and for rows loaded
 * by setModifyInfo. EventSourceList returns the Tags in display order.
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
    /// 批量报警联动的事件源：只选事件类型，设备由批量联动所选的设备决定；每行的Tag是GARNEMEX_Event_Source。
    /// </summary>
    public class UCAlarmSourceForBatch : UserControl
    {
        /// <summary>
        /// 可批量设置的设备事件类型。
        /// </summary>
        private static readonly int[] EVENT_TYPES = { 1, 4096, 4097, 4098, 4099, 4101, 4102, 4103, 4104, 4105, 4106, 4109, 4110, 4111, 4112, 4113, 4114 };

        private ComboBox comboBoxType;
        private NumericUpDown numericUpDownChannel;
        private Button buttonAdd;
        private Button buttonDel;
        private ListView listViewSource;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderChannel;

        public UCAlarmSourceForBatch()
        {
            InitializeComponent();
            // Combo items follow EVENT_TYPES order; buttonAdd relies on this to turn SelectedIndex
            // back into a code.
            foreach (int type in EVENT_TYPES)
            {
                comboBoxType.Items.Add(EventTypeText(type));
            }
            // Preselecting the first type means buttonAdd never indexes EVENT_TYPES with -1.
            comboBoxType.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.comboBoxType = new ComboBox();
            this.numericUpDownChannel = new NumericUpDown();
            this.buttonAdd = new Button();
            this.buttonDel = new Button();
            this.listViewSource = new ListView();
            this.columnHeaderType = new ColumnHeader();
            this.columnHeaderChannel = new ColumnHeader();
            this.SuspendLayout();
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new Point(2, 6);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new Size(120, 20);
            this.numericUpDownChannel.Location = new Point(128, 6);
            this.numericUpDownChannel.Maximum = 65535;
            this.numericUpDownChannel.Name = "numericUpDownChannel";
            this.numericUpDownChannel.Size = new Size(50, 21);
            this.buttonAdd.Location = new Point(184, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.Text = "增加";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonDel.Location = new Point(263, 5);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new Size(75, 23);
            this.buttonDel.Text = "删除";
            this.buttonDel.Click += new EventHandler(this.buttonDel_Click);
            this.columnHeaderType.Text = "类型";
            this.columnHeaderType.Width = 150;
            this.columnHeaderChannel.Text = "通道";
            this.columnHeaderChannel.Width = 100;
            this.listViewSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewSource.Columns.AddRange(new ColumnHeader[] { this.columnHeaderType, this.columnHeaderChannel });
            this.listViewSource.FullRowSelect = true;
            this.listViewSource.HideSelection = false;
            this.listViewSource.Location = new Point(2, 34);
            this.listViewSource.MultiSelect = false;
            this.listViewSource.Name = "listViewSource";
            this.listViewSource.Size = new Size(336, 300);
            this.listViewSource.View = View.Details;
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.numericUpDownChannel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.listViewSource);
            this.Name = "UCAlarmSourceForBatch";
            this.Size = new Size(340, 338);
            this.Load += new EventHandler(this.UCAlarmSourceForBatch_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 列表中的事件源（GARNEMEX_Event_Source），按显示顺序。
        /// </summary>
        public ArrayList EventSourceList
        {
            get
            {
                // Builds a new list on each call, so changing it does not change the rows.
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in listViewSource.Items)
                {
                    list.Add(item.Tag);
                }
                return list;
            }
        }

        /// <summary>
        /// 用已有批量联动的事件源（EventSource）替换列表。
        /// </summary>
        public void setModifyInfo(ArrayList sourceList)
        {
            listViewSource.Items.Clear();
            // Each element is cast to EventSource and null entries are skipped. Duplicate
            // type-and-channel pairs in the input collapse to one row through addItem.
            foreach (EventSource source in sourceList)
            {
                if (source != null)
                {
                    addItem(source.source);
                }
            }
        }

        private void addItem(GARNEMEX_Event_Source source)
        {
            // 同一类型和通道只保留一条
            foreach (ListViewItem existing in listViewSource.Items)
            {
                GARNEMEX_Event_Source old = (GARNEMEX_Event_Source)existing.Tag;
                // Example: with a row for type A on channel 2 already present, adding type A on
                // channel 2 again is ignored, while type A on channel 3 gets its own row.
                if (old.iEventType == source.iEventType && old.iSubDevIdx == source.iSubDevIdx)
                {
                    return;
                }
            }
            ListViewItem item = new ListViewItem(EventTypeText(source.iEventType));
            item.SubItems.Add(source.iSubDevIdx.ToString());
            item.Tag = source;
            listViewSource.Items.Add(item);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            GARNEMEX_Event_Source source = new GARNEMEX_Event_Source();
            // The combo index selects the code, for example index 0 gives EVENT_TYPES[0].
            source.iEventType = EVENT_TYPES[comboBoxType.SelectedIndex];
            source.iSubDevIdx = (int)numericUpDownChannel.Value;
            source.szID = "";
            addItem(source);
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, nothing
            // happens.
            if (listViewSource.SelectedItems.Count > 0)
            {
                listViewSource.Items.Remove(listViewSource.SelectedItems[0]);
            }
        }

        private void UCAlarmSourceForBatch_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
