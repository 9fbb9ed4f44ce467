/*
 * PTZ configuration page for one PTZ of a device. It shows the 485 address, protocol list and
 * serial settings, the preset names (which can be renamed in place) and the cruise paths, and it
 * can open or close a live preview of the PTZ channel. onGetPtzInfo fills the controls from a
 * PuPtz object and keeps it as m_ptz. Apply writes the controls back into that object, and
 * applyPtzAttr converts the whole object into one fixed-size attribute structure sent to the
 * device. Deleting a cruise path sends the structure at once, while adding or editing a path
 * happens in a separate dialog.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuDialog;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 云台配置页：485地址、协议和串口参数，预置点名称，巡航路径（新建、修改、删除），可打开通道预览。
    /// </summary>
    public class PuConf_PTZConf : UserControl
    {
        /// <summary>
        /// These are array sizes of the attribute structure; unused slots are marked with -1.
        /// </summary>
        private const int MAX_PRESET = 256;
        private const int MAX_CRUISE = 32;
        private const int MAX_CRUISE_POINT = 32;

        private ManagerGlobalParam m_globalParam;
        private PuPtz m_ptz;
        /// <summary>
        /// The preview dialog currently open for this PTZ, or null; the browse button toggles on
        /// it.
        /// </summary>
        private Dialog m_browseDialog;

        private Label labelAddress;
        private NumericUpDown numericUpDownAddress;
        private Label labelProtocol;
        private ComboBox comboBoxProtocol;
        private Label labelBaudRate;
        private ComboBox comboBoxBaudRate;
        private Label labelDataBit;
        private NumericUpDown numericUpDownDataBit;
        private Label labelStopBit;
        private NumericUpDown numericUpDownStopBit;
        private Label labelParity;
        private ComboBox comboBoxParity;
        private Label labelFlowControl;
        private ComboBox comboBoxFlowControl;
        private ListView listViewPreset;
        private ListView listViewCruise;
        private Button buttonAddCruise;
        private Button buttonModCruise;
        private Button buttonDelCruise;
        private Button buttonBrowse;
        private Button buttonApply;

        public PuConf_PTZConf(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelAddress = newLabel("labelAddress", "485地址:", 10, 12);
            this.numericUpDownAddress = new NumericUpDown();
            this.labelProtocol = newLabel("labelProtocol", "云台协议:", 10, 42);
            this.comboBoxProtocol = new ComboBox();
            this.labelBaudRate = newLabel("labelBaudRate", "波特率:", 10, 72);
            this.comboBoxBaudRate = new ComboBox();
            this.labelDataBit = newLabel("labelDataBit", "数据位:", 250, 12);
            this.numericUpDownDataBit = new NumericUpDown();
            this.labelStopBit = newLabel("labelStopBit", "停止位:", 250, 42);
            this.numericUpDownStopBit = new NumericUpDown();
            this.labelParity = newLabel("labelParity", "校验:", 250, 72);
            this.comboBoxParity = new ComboBox();
            this.labelFlowControl = newLabel("labelFlowControl", "流控:", 250, 102);
            this.comboBoxFlowControl = new ComboBox();
            this.listViewPreset = new ListView();
            this.listViewCruise = new ListView();
            this.buttonAddCruise = new Button();
            this.buttonModCruise = new Button();
            this.buttonDelCruise = new Button();
            this.buttonBrowse = new Button();
            this.buttonApply = new Button();
            this.SuspendLayout();
            this.numericUpDownAddress.Location = new Point(90, 8);
            this.numericUpDownAddress.Maximum = 255;
            this.numericUpDownAddress.Name = "numericUpDownAddress";
            this.numericUpDownAddress.Width = 120;
            this.comboBoxProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.Location = new Point(90, 38);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Width = 120;
            this.comboBoxBaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.comboBoxBaudRate.Location = new Point(90, 68);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Width = 120;
            this.numericUpDownDataBit.Location = new Point(320, 8);
            this.numericUpDownDataBit.Maximum = 8;
            this.numericUpDownDataBit.Minimum = 5;
            this.numericUpDownDataBit.Name = "numericUpDownDataBit";
            this.numericUpDownDataBit.Width = 120;
            this.numericUpDownStopBit.Location = new Point(320, 38);
            this.numericUpDownStopBit.Maximum = 2;
            this.numericUpDownStopBit.Minimum = 1;
            this.numericUpDownStopBit.Name = "numericUpDownStopBit";
            this.numericUpDownStopBit.Width = 120;
            this.comboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParity.Items.AddRange(new object[] { "无", "奇校验", "偶校验" });
            this.comboBoxParity.Location = new Point(320, 68);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Width = 120;
            this.comboBoxFlowControl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFlowControl.Items.AddRange(new object[] { "无", "软件", "硬件" });
            this.comboBoxFlowControl.Location = new Point(320, 98);
            this.comboBoxFlowControl.Name = "comboBoxFlowControl";
            this.comboBoxFlowControl.Width = 120;
            this.listViewPreset.Columns.Add("序号", 50);
            this.listViewPreset.Columns.Add("预置点名称", 160);
            this.listViewPreset.FullRowSelect = true;
            this.listViewPreset.LabelEdit = true;
            this.listViewPreset.Location = new Point(10, 136);
            this.listViewPreset.Name = "listViewPreset";
            this.listViewPreset.Size = new Size(230, 240);
            this.listViewPreset.View = View.Details;
            this.listViewCruise.Columns.Add("序号", 50);
            this.listViewCruise.Columns.Add("巡航路径", 160);
            this.listViewCruise.FullRowSelect = true;
            this.listViewCruise.HideSelection = false;
            this.listViewCruise.Location = new Point(250, 136);
            this.listViewCruise.MultiSelect = false;
            this.listViewCruise.Name = "listViewCruise";
            this.listViewCruise.Size = new Size(230, 240);
            this.listViewCruise.View = View.Details;
            this.listViewCruise.DoubleClick += new EventHandler(this.buttonModCruise_Click);
            this.buttonAddCruise.Location = new Point(490, 136);
            this.buttonAddCruise.Name = "buttonAddCruise";
            this.buttonAddCruise.Text = "新建巡航";
            this.buttonAddCruise.Click += new EventHandler(this.buttonAddCruise_Click);
            this.buttonModCruise.Location = new Point(490, 166);
            this.buttonModCruise.Name = "buttonModCruise";
            this.buttonModCruise.Text = "修改巡航";
            this.buttonModCruise.Click += new EventHandler(this.buttonModCruise_Click);
            this.buttonDelCruise.Location = new Point(490, 196);
            this.buttonDelCruise.Name = "buttonDelCruise";
            this.buttonDelCruise.Text = "删除巡航";
            this.buttonDelCruise.Click += new EventHandler(this.buttonDelCruise_Click);
            this.buttonBrowse.Location = new Point(490, 8);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Text = "预览";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.buttonApply.Location = new Point(490, 38);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "应用";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.Controls.AddRange(new Control[] {
                this.labelAddress, this.numericUpDownAddress, this.labelProtocol, this.comboBoxProtocol,
                this.labelBaudRate, this.comboBoxBaudRate, this.labelDataBit, this.numericUpDownDataBit,
                this.labelStopBit, this.numericUpDownStopBit, this.labelParity, this.comboBoxParity,
                this.labelFlowControl, this.comboBoxFlowControl, this.listViewPreset, this.listViewCruise,
                this.buttonAddCruise, this.buttonModCruise, this.buttonDelCruise, this.buttonBrowse, this.buttonApply });
            this.Name = "PuConf_PTZConf";
            this.Size = new Size(580, 390);
            this.Load += new EventHandler(this.PuConf_PTZConf_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label newLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            // Placed 4 pixels below the given row y, beside inputs placed at that y.
            label.Location = new Point(x, y + 4);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// 选中云台；参数由onGetPtzInfo显示。
        /// </summary>
        public void setPtz(PuPtz ptz)
        {
            // Switching to another PTZ closes any preview of the previous one.
            if (m_ptz != ptz)
            {
                closeBrowse();
            }
            m_ptz = ptz;
        }

        public void onGetPtzInfo(PuPtz ptz)
        {
            // Replies for another device or PTZ index are ignored, and any reply is accepted while
            // no PTZ has been chosen.
            if (m_ptz != null && (m_ptz.parent != ptz.parent || m_ptz.ptzIndex != ptz.ptzIndex))
            {
                return;
            }
            m_ptz = ptz;
            // Device values are clamped into the spinner range, because setting Value outside
            // Minimum..Maximum throws; for example, address 300 shows as 255.
            numericUpDownAddress.Value = Math.Max(numericUpDownAddress.Minimum, Math.Min(numericUpDownAddress.Maximum, ptz.address485));
            comboBoxProtocol.Items.Clear();
            foreach (PuPtz.SupportProto proto in ptz.supportProtocol)
            {
                comboBoxProtocol.Items.Add(proto.protocol);
                // The device's current protocol becomes the selection; if none matches, nothing is
                // selected.
                if (proto.protocol == ptz.protocol)
                {
                    comboBoxProtocol.SelectedIndex = comboBoxProtocol.Items.Count - 1;
                }
            }
            // The baud rate goes into the editable text, so a value missing from the list still
            // shows.
            comboBoxBaudRate.Text = ptz.baudRate.ToString();
            numericUpDownDataBit.Value = Math.Max(numericUpDownDataBit.Minimum, Math.Min(numericUpDownDataBit.Maximum, ptz.dataBit));
            numericUpDownStopBit.Value = Math.Max(numericUpDownStopBit.Minimum, Math.Min(numericUpDownStopBit.Maximum, ptz.stopBit));
            // Parity or flow-control codes outside the list fall back to the first entry.
            comboBoxParity.SelectedIndex = (ptz.parity >= 0 && ptz.parity < comboBoxParity.Items.Count) ? ptz.parity : 0;
            comboBoxFlowControl.SelectedIndex = (ptz.flowControl >= 0 && ptz.flowControl < comboBoxFlowControl.Items.Count) ? ptz.flowControl : 0;
            listViewPreset.Items.Clear();
            foreach (PuPresetPoint preset in ptz.presetArray)
            {
                // Lists show indices one-based, so preset index 0 appears as 1; the Tag keeps the
                // preset object so names can be written back.
                ListViewItem item = new ListViewItem((preset.index + 1).ToString());
                item.SubItems.Add(preset.name);
                item.Tag = preset;
                listViewPreset.Items.Add(item);
            }
            refreshCruiseList();
            Enabled = true;
        }

        private void refreshCruiseList()
        {
            listViewCruise.Items.Clear();
            // The list is rebuilt from m_ptz each time, so a PTZ must already be set.
            foreach (PuCruiseLine cruise in m_ptz.cruiseLineArray)
            {
                ListViewItem item = new ListViewItem((cruise.index + 1).ToString());
                item.SubItems.Add(cruise.name);
                item.Tag = cruise;
                listViewCruise.Items.Add(item);
            }
        }

        #region 预览
        public void onBrowseOpenOk(Dialog cuDlg)
        {
            // Keeps the opened dialog so the next click closes it, and relabels the button.
            m_browseDialog = cuDlg;
            buttonBrowse.Text = MultiLanguage.ConvertString("PuConf_PTZConf", "strStopBrowse", "停止预览");
        }

        public void onCloseBrowse()
        {
            m_browseDialog = null;
            buttonBrowse.Text = MultiLanguage.ConvertString("PuConf_PTZConf", "buttonBrowse.Text", "预览");
        }

        /// <summary>
        /// 关闭正在进行的预览（离开云台页时调用）。
        /// </summary>
        public void closeBrowse()
        {
            if (m_browseDialog != null)
            {
                // onCloseBrowse then clears the reference and restores the button text.
                m_globalParam.garnemexDialog.closeBrowse(m_browseDialog);
                onCloseBrowse();
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // A click during a preview stops it instead of opening another.
            if (m_browseDialog != null)
            {
                closeBrowse();
                return;
            }
            if (m_ptz == null || m_ptz.PtzChannel == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // a channel not browsed yet has no dialog to update: its dialog is opened
            if (!m_globalParam.garnemexDialog.updateDialog(m_ptz.PtzChannel, false, true, EDlgOpenType.EDOT_BROWSE, 1))
                m_globalParam.garnemexDialog.createNewDialog(m_ptz.PtzChannel, null, 0, 0, 0, "", false, 0);
        }
        #endregion

        #region 巡航
        private void buttonAddCruise_Click(object sender, EventArgs e)
        {
            if (m_ptz == null)
            {
                return;
            }
            // At most MAX_CRUISE paths are allowed; with 32 existing paths, adding is refused.
            if (m_ptz.cruiseLineArray.Count >= MAX_CRUISE)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "巡航路径已满"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // 新路径取第一个未用的序号
            int index = 0;
            // For example, with paths 0, 1 and 3 in use, the new path gets 2.
            while (findCruise(index) != null)
            {
                index++;
            }
            using (PuConf_Cruise cruise = new PuConf_Cruise(m_globalParam, m_ptz, index))
            {
                cruise.ShowDialog();
            }
        }

        private void buttonModCruise_Click(object sender, EventArgs e)
        {
            if (listViewCruise.SelectedItems.Count == 0)
            {
                return;
            }
            // Edits the path object held in the selected item's Tag.
            using (PuConf_Cruise cruise = new PuConf_Cruise(m_globalParam, (PuCruiseLine)listViewCruise.SelectedItems[0].Tag))
            {
                cruise.ShowDialog();
            }
        }

        private void buttonDelCruise_Click(object sender, EventArgs e)
        {
            if (listViewCruise.SelectedItems.Count == 0)
            {
                return;
            }
            // Removes the path object itself, redraws the list, and sends the full PTZ structure
            // so the device drops the path too.
            m_ptz.cruiseLineArray.Remove(listViewCruise.SelectedItems[0].Tag);
            refreshCruiseList();
            applyPtzAttr();
        }

        private PuCruiseLine findCruise(int index)
        {
            foreach (PuCruiseLine cruise in m_ptz.cruiseLineArray)
            {
                if (cruise.index == index)
                {
                    return cruise;
                }
            }
            return null;
        }
        #endregion

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_ptz == null)
            {
                return;
            }
            int baudRate;
            // The baud rate is typed freely, so it is parsed before anything changes; a bad value
            // leaves m_ptz untouched.
            if (!int.TryParse(comboBoxBaudRate.Text, out baudRate))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "波特率错误"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            m_ptz.address485 = (int)numericUpDownAddress.Value;
            if (comboBoxProtocol.SelectedIndex >= 0)
            {
                // The combo items were added in supportProtocol order, so the selected index picks
                // the same entry.
                m_ptz.protocol = ((PuPtz.SupportProto)m_ptz.supportProtocol[comboBoxProtocol.SelectedIndex]).protocol;
            }
            m_ptz.baudRate = baudRate;
            m_ptz.dataBit = (int)numericUpDownDataBit.Value;
            m_ptz.stopBit = (int)numericUpDownStopBit.Value;
            // Parity and flow control are stored as list positions, matching how onGetPtzInfo
            // selected them.
            m_ptz.parity = comboBoxParity.SelectedIndex;
            m_ptz.flowControl = comboBoxFlowControl.SelectedIndex;
            // Names edited in place in the list are copied back into their preset objects through
            // the Tag.
            foreach (ListViewItem item in listViewPreset.Items)
            {
                ((PuPresetPoint)item.Tag).name = item.SubItems[1].Text;
            }
            applyPtzAttr();
        }

        /// <summary>
        /// 由云台对象生成云台属性结构发给设备；预置点和巡航列表以序号-1结束。
        /// </summary>
        private void applyPtzAttr()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            GARNEMEX_PUCFG_PTZAttr attr = new GARNEMEX_PUCFG_PTZAttr();
            attr.iAddress = m_ptz.address485;
            // Each supported protocol goes into the slot at its own index, and the slot holding
            // the current protocol becomes the active index.
            attr.iPTZProtocolAll = new int[32];
            foreach (PuPtz.SupportProto proto in m_ptz.supportProtocol)
            {
                attr.iPTZProtocolAll[proto.index] = proto.protocol;
                if (proto.protocol == m_ptz.protocol)
                {
                    attr.iPTZProtocolIndex = proto.index;
                }
            }
            attr.stRS232.iBaudRate = m_ptz.baudRate;
            attr.stRS232.iDataBit = m_ptz.dataBit;
            attr.stRS232.iStopBit = m_ptz.stopBit;
            attr.stRS232.iParity = m_ptz.parity;
            attr.stRS232.iFlowControl = m_ptz.flowControl;
            attr.szPreset = new GARNEMEX_PUCFG_Preset[MAX_PRESET];
            // Every preset slot starts at -1, so unused slots end the list.
            for (int i = 0; i < MAX_PRESET; i++)
            {
                attr.szPreset[i].iIndex = -1;
            }
            // Used presets fill slots from 0 in list order; for example, 3 presets occupy slots 0
            // to 2 and slot 3 stays -1.
            for (int i = 0; i < m_ptz.presetArray.Count && i < MAX_PRESET; i++)
            {
                PuPresetPoint preset = (PuPresetPoint)m_ptz.presetArray[i];
                attr.szPreset[i].iIndex = preset.index;
                attr.szPreset[i].szPreset = preset.name;
            }
            attr.stCruise = new GARNEMEX_PUCFG_Cruise[MAX_CRUISE];
            // Each cruise slot, and each point slot inside it, is first marked -1.
            for (int i = 0; i < MAX_CRUISE; i++)
            {
                attr.stCruise[i].iIndex = -1;
                attr.stCruise[i].stPoints = new GARNEMEX_PUCFG_CruisePoint[MAX_CRUISE_POINT];
                for (int j = 0; j < MAX_CRUISE_POINT; j++)
                {
                    attr.stCruise[i].stPoints[j].iPreset = -1;
                }
            }
            for (int i = 0; i < m_ptz.cruiseLineArray.Count && i < MAX_CRUISE; i++)
            {
                PuCruiseLine cruise = (PuCruiseLine)m_ptz.cruiseLineArray[i];
                attr.stCruise[i].iIndex = cruise.index;
                attr.stCruise[i].szName = cruise.name;
                // Points beyond MAX_CRUISE_POINT are dropped, and preset index and speed are
                // narrowed to short.
                for (int j = 0; j < cruise.cruisePoints.Count && j < MAX_CRUISE_POINT; j++)
                {
                    PuCruisePoint point = (PuCruisePoint)cruise.cruisePoints[j];
                    attr.stCruise[i].stPoints[j].iPreset = (short)point.presetIdx;
                    attr.stCruise[i].stPoints[j].iSpeed = (short)point.speed;
                    attr.stCruise[i].stPoints[j].iDuration = point.duration;
                }
            }
            attr.iActiveCruiseID = PuPtz.NO_ACTIVE_CRUISE_ID;
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_PTZAttr)));
            Marshal.StructureToPtr(attr, ptr, false);
            // Sent through the default session for the PTZ's parent device and PTZ index.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuPtzAttr(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_ptz.parent.id), m_ptz.ptzIndex, ptr)))
            {
                Marshal.FreeHGlobal(ptr);
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "配置云台失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
            }
        }

        private void PuConf_PTZConf_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
