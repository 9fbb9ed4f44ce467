/*
 * Edits one decoder data channel in a modal dialog. The protocol list is filled in a fixed order,
 * which protocolIndex and ProtoType translate to and from DeviceProtocolType values. Choosing a
 * protocol enables the device ID and channel fields only for the platform protocol.
 * SetDataDecChanInfo loads a channel object, and OK writes the fields back into that same object,
 * or into a new one when none was loaded; GetDecDataChanInfo then returns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CDecoderManage;

namespace SmartEyeManager.DecoderManager
{
    /// <summary>
    /// 解码通道的一个数据通道：协议、是否使用，平台协议时还有设备ID和通道号。
    /// </summary>
    public class FormDecoderDataChanInfo : Form
    {
        private CDecoderChannelParam.CDataChannelInfo m_dataChanInfo;
        private Label labelProtocol;
        private ComboBox comboBoxProtocol;
        private CheckBox checkBoxEnable;
        private Label labelDeviceId;
        private TextBox textBoxDeviceId;
        private Label labelChannel;
        private NumericUpDown numericUpDownChannel;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Starts on the platform protocol, list index 0.
        /// </summary>
        public FormDecoderDataChanInfo()
            : this((int)DeviceProtocolType.SmartEye)
        {
        }

        public FormDecoderDataChanInfo(int protoType)
        {
            InitializeComponent();
            // Item order must match protocolIndex and ProtoType: 0 platform, 1 ONVIF, 2 HIK.
            comboBoxProtocol.Items.AddRange(new object[] {
                MultiLanguage.ConvertString("DecChan_StartInfo", "SMARTEYE_PROTOCOL", "平台协议"),
                MultiLanguage.ConvertString("DecChan_StartInfo", "ONVIF_PROTOCOL", "ONVIF协议"),
                MultiLanguage.ConvertString("DecChan_StartInfo", "HIK_PROTOCOL", "海康协议") });
            // Setting SelectedIndex raises SelectedIndexChanged, which sets the enabled state of
            // the device ID and channel fields.
            comboBoxProtocol.SelectedIndex = protocolIndex(protoType);
        }

        private void InitializeComponent()
        {
            this.labelProtocol = new Label();
            this.comboBoxProtocol = new ComboBox();
            this.checkBoxEnable = new CheckBox();
            this.labelDeviceId = new Label();
            this.textBoxDeviceId = new TextBox();
            this.labelChannel = new Label();
            this.numericUpDownChannel = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new Point(20, 20);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Text = "协议:";
            this.comboBoxProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.Location = new Point(100, 16);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Width = 200;
            this.comboBoxProtocol.SelectedIndexChanged += new EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.Location = new Point(100, 48);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Text = "使用";
            this.labelDeviceId.AutoSize = true;
            this.labelDeviceId.Location = new Point(20, 82);
            this.labelDeviceId.Name = "labelDeviceId";
            this.labelDeviceId.Text = "设备ID:";
            this.textBoxDeviceId.Location = new Point(100, 78);
            this.textBoxDeviceId.MaxLength = 31;
            this.textBoxDeviceId.Name = "textBoxDeviceId";
            this.textBoxDeviceId.Width = 200;
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new Point(20, 114);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "通道号:";
            this.numericUpDownChannel.Location = new Point(100, 110);
            this.numericUpDownChannel.Maximum = 65535;
            this.numericUpDownChannel.Name = "numericUpDownChannel";
            this.numericUpDownChannel.Width = 100;
            this.buttonOK.Location = new Point(144, 150);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(225, 150);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "取消";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(320, 186);
            this.Controls.AddRange(new Control[] { this.labelProtocol, this.comboBoxProtocol, this.checkBoxEnable, this.labelDeviceId,
                this.textBoxDeviceId, this.labelChannel, this.numericUpDownChannel, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDecoderDataChanInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据通道";
            this.Load += new EventHandler(this.FormDecoderDataChanInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Any value other than ONVIF or HIK, including unknown ones, selects index 0, the platform
        /// protocol.
        /// </summary>
        private static int protocolIndex(int protoType)
        {
            switch (protoType)
            {
                case (int)DeviceProtocolType.ONVIF: return 1;
                case (int)DeviceProtocolType.HIK_PROTOCOL: return 2;
                default: return 0;
            }
        }

        private int ProtoType
        {
            get
            {
                // Index -1, with nothing selected, also gives the platform protocol.
                switch (comboBoxProtocol.SelectedIndex)
                {
                    case 1: return (int)DeviceProtocolType.ONVIF;
                    case 2: return (int)DeviceProtocolType.HIK_PROTOCOL;
                    default: return (int)DeviceProtocolType.SmartEye;
                }
            }
        }

        /// <summary>
        /// 显示一个数据通道（CDataChannelInfo）以便修改。
        /// </summary>
        public void SetDataDecChanInfo(object dataChanInfo)
        {
            m_dataChanInfo = dataChanInfo as CDecoderChannelParam.CDataChannelInfo;
            if (m_dataChanInfo == null)
            {
                return;
            }
            comboBoxProtocol.SelectedIndex = protocolIndex(m_dataChanInfo.dataChannelType);
            checkBoxEnable.Checked = m_dataChanInfo.enable;
            textBoxDeviceId.Text = m_dataChanInfo.channelParam.stBVChannelInfo.szPUID;
            // NumericUpDown throws when Value is outside 0..65535, so the stored index is clamped
            // first: -1 shows as 0 and 70000 as 65535.
            numericUpDownChannel.Value = Math.Max(0, Math.Min(65535, m_dataChanInfo.channelParam.stBVChannelInfo.iChannelIndex));
        }

        /// <summary>
        /// 确定后修改过的数据通道（CDataChannelInfo）；没有数据通道时为null。
        /// </summary>
        public object GetDecDataChanInfo()
        {
            return m_dataChanInfo;
        }

        private void comboBoxProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 只有平台协议的数据通道以设备ID和通道号指定
            textBoxDeviceId.Enabled = numericUpDownChannel.Enabled = (ProtoType == (int)DeviceProtocolType.SmartEye);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the platform protocol requires a device ID; for other protocols the disabled
            // fields' values are still stored.
            if (ProtoType == (int)DeviceProtocolType.SmartEye && textBoxDeviceId.Text.Trim().Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备ID不能为空"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (m_dataChanInfo == null)
            {
                m_dataChanInfo = new CDecoderChannelParam.CDataChannelInfo();
            }
            // Writes into the loaded object itself, so the caller's channel changes on OK; Cancel
            // leaves it as it was.
            m_dataChanInfo.dataChannelType = ProtoType;
            m_dataChanInfo.enable = checkBoxEnable.Checked;
            m_dataChanInfo.channelParam.stBVChannelInfo.szPUID = textBoxDeviceId.Text.Trim();
            m_dataChanInfo.channelParam.stBVChannelInfo.iChannelIndex = (int)numericUpDownChannel.Value;
            // Setting DialogResult closes the modal dialog; the early return above keeps it open.
            DialogResult = DialogResult.OK;
        }

        private void FormDecoderDataChanInfo_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
