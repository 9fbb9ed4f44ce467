/*
 * Edits the wireless dial-up module settings of one device in a tabbed control, with one tab per
 * module. onGetRadioNetInfo copies the device's module array into m_radioList, rebuilds the tabs
 * and fills a single shared panel that is moved into whichever tab is active. setPu only records
 * the device and copies the array. When the user switches tabs, the panel is validated, its values
 * are written back into m_radioList for the tab being left, and it is refilled for the new tab.
 * applyConfig writes the current panel into the selected entry, marshals the whole array into
 * unmanaged memory and sends it through the SDK adapter, showing a message box when that call
 * fails.
 */
namespace SmartEyeManager.PUControlManager
{
    using SelraRix;
    using static SelraRix.Event;
    using SmartEyeManager;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class PuConf_RadioNetwork : UserControl
    {
        private IContainer components;
        /// <summary>
        /// The one panel holding every editor; it is re-parented into the selected tab rather than
        /// built once per tab.
        /// </summary>
        private Panel panelContainer;
        private Label label28;
        private Label label69;
        private Label label29;
        private Label label68;
        private Label label27;
        private TextBox textBoxRadioSpeedUpload;
        private Label label30;
        private TextBox textBoxRadioSpeedDownload;
        private Label label26;
        private TextBox textBoxRadioUploadTraffic;
        private Label label31;
        private TextBox textBoxRadioUserName;
        private Label label25;
        private TextBox textBoxRadioOnlineTime;
        private Label label32;
        private TextBox textBoxRadioPassword;
        private Label label24;
        private TextBox textBoxRadioPhoneNum;
        private ComboBox comboBoxNetType;
        private TextBox textBoxRadioAccessNum;
        private Button buttonResetTime;
        private TextBox textBoxRadioAPN;
        private Label label23;
        private TextBox textBoxRadioStatus;
        private Button buttonResetTraffic;
        private Label label5;
        private CheckBox checkBoxModelEnable;
        private Label label4;
        private Label label22;
        private PictureBox pictureBox4;
        private TextBox textBoxModulName;
        private ListView listViewSignalStrenth;
        private TextBox textBoxDownloadTraffic;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Shared application state that supplies the SDK handle, the default session and the
        /// message display used by applyConfig.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Device being edited; set by setPu and compared by id in onGetRadioNetInfo so that
        /// updates for other devices are ignored.
        /// </summary>
        private CuSession.Pu m_currentPu;
        /// <summary>
        /// Working copy of the per-module settings; entry i is shown on tab i and collects edits
        /// until applyConfig sends the whole array.
        /// </summary>
        private GARNEMEX_PUCFG_RadioNetwork[] m_radioList;
        private TabControl tabControlRadio;
        private TabPage tabPageRadio1;
        private Label labelCardOnlineTime;
        private Label labelTrafficUpload;
        private Label labelSpeedDownload;
        private Label labelMonthDay;
        private TextBox textBoxMonthDay;
        private Label label15;
        private TextBox textBoxStLastTime;
        private Label label13;
        private Label labelTrafficLastTime;
        private TextBox textBoxTrafficLastTime;
        private Label label11;
        private Label labelTrafficDay;
        private Label labelTrafficMonth;
        private TextBox textBoxTrafficDay;
        private TextBox textBoxTrafficMonth;
        private Label label8;
        private Label label7;
        private Label labelTrafficYear;
        private TextBox textBoxTrafficYear;
        private Label label3;
        private CheckBox checkBoxDiaFidRbtDev;
        private Label label6;
        private ToolTip toolTip1;

        /// <summary>
        /// Stores the global parameters before building the controls; texts are translated later,
        /// in the Load handler.
        /// </summary>
        public PuConf_RadioNetwork(ManagerGlobalParam global)
        {
            this.m_globalParam = global;
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the selected module's online time to -1, which setRadioPanel displays as 0, and
        /// sends the configuration straight away.
        /// </summary>
        private void buttonResetTime_Click(object sender, EventArgs e)
        {
            if (this.tabControlRadio.SelectedIndex <= this.m_radioList.Length)
            {
                GARNEMEX_PUCFG_RadioNetwork garnemex_pucfg_radionetwork = this.m_radioList[this.tabControlRadio.SelectedIndex];
                garnemex_pucfg_radionetwork.iOnlineTime = -1;
                this.m_currentPu.radioNet.deviceInfo[0] = garnemex_pucfg_radionetwork;
                this.applyConfig();
            }
        }

        /// <summary>
        /// Works like the time reset, but sets both the upload and download traffic to -1 before
        /// applying.
        /// </summary>
        private void buttonResetTraffic_Click(object sender, EventArgs e)
        {
            if (this.tabControlRadio.SelectedIndex <= this.m_radioList.Length)
            {
                GARNEMEX_PUCFG_RadioNetwork garnemex_pucfg_radionetwork;
                garnemex_pucfg_radionetwork = this.m_radioList[this.tabControlRadio.SelectedIndex];
                // The chained assignment gives num the value -1, so both traffic counters end up
                // -1.
                int num = garnemex_pucfg_radionetwork.iTrafficUpload = -1;
                garnemex_pucfg_radionetwork.iTrafficDownload = num;
                this.m_currentPu.radioNet.deviceInfo[0] = garnemex_pucfg_radionetwork;
                this.applyConfig();
            }
        }

        /// <summary>
        /// Checks each free-text field against a 64-byte UTF-8 limit, shows a message and returns
        /// false on the first field that is too long. Bytes are counted, not characters: a
        /// 22-character Chinese module name passes the 31-character MaxLength but takes 66 bytes,
        /// so it is rejected.
        /// </summary>
        private bool checkValid()
        {
            if (Encoding.UTF8.GetByteCount(this.textBoxModulName.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "模块名称超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxRadioUserName.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "用户名称超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxRadioPassword.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "用户密码超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxRadioAPN.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "APN超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxRadioAccessNum.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "接入号超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(this.textBoxRadioPhoneNum.Text) > 0x40)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "本卡号码超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without sending anything when there is no session, module list, device or
        /// module, or when validation fails.
        /// </summary>
        public bool applyConfig()
        {
            if (((this.m_globalParam.garnemexSession.DefaultSession == null) || (this.m_radioList == null)) || ((this.m_currentPu == null) || (this.m_currentPu.radioNet.DeviceCount == 0)))
            {
                return false;
            }
            if (!this.checkValid() || (this.tabControlRadio.SelectedIndex > this.m_radioList.Length))
            {
                return false;
            }
            // Folds the panel's current edits into the selected entry first, so the marshalled
            // array includes them even when no tab switch has happened.
            this.m_radioList[this.tabControlRadio.SelectedIndex] = this.setRadioNet(this.m_radioList[this.tabControlRadio.SelectedIndex]);
            // One contiguous block holds every entry back to back: with two modules of size S it
            // is 2S bytes, and entry 1 starts at ptr + S.
            IntPtr ptr = Marshal.AllocHGlobal((int) (Marshal.SizeOf(typeof(GARNEMEX_PUCFG_RadioNetwork)) * this.m_radioList.Length));
            // ptr2 walks through the block while ptr keeps its start for the SDK call and for
            // freeing.
            IntPtr ptr2 = ptr;
            for (int i = 0; i < this.m_radioList.Length; i++)
            {
                // Passes false because the block is freshly allocated and holds no earlier
                // structure whose fields would need releasing.
                Marshal.StructureToPtr(this.m_radioList[i], ptr2, false);
                ptr2 += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_RadioNetwork));
            }
            // The device id is sent as UTF-8 bytes together with the module count, so the SDK
            // knows how many entries follow the pointer.
            int index = BVSDKAdapter.ManagedLayer_CuSetPuRadioNet(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(this.m_currentPu.id), ptr, this.m_radioList.Length);
            if (!BVSDKAdapter.SUCCEEDED(index))
            {
                string str2 = MultiLanguage.ConvertString("PuConf_RadioNetwork", "CONF_NETWORK_FAIL_MSG", "配置设备无线参数失败");
                EventRecord record = new EventRecord(str2);
                this.m_globalParam.cuToInterface.showMessageBox(record, CuToInterface.SHOW_MSG_TYPE.MSG_BOX_CRITICAL);
                Marshal.FreeHGlobal(ptr);
            }
            return true;
        }

        /// <summary>
        /// Translates the control's texts and font, then sets tooltips on three labels from their
        /// new text; these labels have fixed sizes, so the tooltip carries the full translated
        /// text.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
            this.toolTip1.SetToolTip(this.label15, this.label15.Text);
            this.toolTip1.SetToolTip(this.label13, this.label13.Text);
            this.toolTip1.SetToolTip(this.label11, this.label11.Text);
        }

        /// <summary>
        /// Releases the designer-created components, such as the tooltip, along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: every editor sits on panelContainer inside a single
        /// placeholder tab, which onGetRadioNetInfo replaces with one tab per module. The tab
        /// events and the reset buttons are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PuConf_RadioNetwork));
            this.panelContainer = new Panel();
            this.checkBoxDiaFidRbtDev = new CheckBox();
            this.labelMonthDay = new Label();
            this.textBoxMonthDay = new TextBox();
            this.label15 = new Label();
            this.textBoxStLastTime = new TextBox();
            this.label13 = new Label();
            this.labelTrafficLastTime = new Label();
            this.textBoxTrafficLastTime = new TextBox();
            this.label11 = new Label();
            this.labelTrafficDay = new Label();
            this.labelTrafficMonth = new Label();
            this.textBoxTrafficDay = new TextBox();
            this.textBoxTrafficMonth = new TextBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.labelTrafficYear = new Label();
            this.textBoxTrafficYear = new TextBox();
            this.label3 = new Label();
            this.labelSpeedDownload = new Label();
            this.labelTrafficUpload = new Label();
            this.labelCardOnlineTime = new Label();
            this.label2 = new Label();
            this.textBoxDownloadTraffic = new TextBox();
            this.label1 = new Label();
            this.listViewSignalStrenth = new ListView();
            this.textBoxModulName = new TextBox();
            this.pictureBox4 = new PictureBox();
            this.label28 = new Label();
            this.label69 = new Label();
            this.label29 = new Label();
            this.label68 = new Label();
            this.label27 = new Label();
            this.textBoxRadioSpeedUpload = new TextBox();
            this.label30 = new Label();
            this.textBoxRadioSpeedDownload = new TextBox();
            this.label26 = new Label();
            this.textBoxRadioUploadTraffic = new TextBox();
            this.label31 = new Label();
            this.textBoxRadioUserName = new TextBox();
            this.label25 = new Label();
            this.textBoxRadioOnlineTime = new TextBox();
            this.label32 = new Label();
            this.textBoxRadioPassword = new TextBox();
            this.label24 = new Label();
            this.textBoxRadioPhoneNum = new TextBox();
            this.comboBoxNetType = new ComboBox();
            this.textBoxRadioAccessNum = new TextBox();
            this.buttonResetTime = new Button();
            this.textBoxRadioAPN = new TextBox();
            this.label6 = new Label();
            this.label23 = new Label();
            this.textBoxRadioStatus = new TextBox();
            this.buttonResetTraffic = new Button();
            this.label5 = new Label();
            this.checkBoxModelEnable = new CheckBox();
            this.label4 = new Label();
            this.label22 = new Label();
            this.tabControlRadio = new TabControl();
            this.tabPageRadio1 = new TabPage();
            this.toolTip1 = new ToolTip(this.components);
            this.panelContainer.SuspendLayout();
            ((ISupportInitialize) this.pictureBox4).BeginInit();
            this.tabControlRadio.SuspendLayout();
            this.tabPageRadio1.SuspendLayout();
            base.SuspendLayout();
            this.panelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelContainer.AutoScroll = true;
            this.panelContainer.BackColor = SystemColors.ControlLightLight;
            this.panelContainer.Controls.Add(this.checkBoxDiaFidRbtDev);
            this.panelContainer.Controls.Add(this.labelMonthDay);
            this.panelContainer.Controls.Add(this.textBoxMonthDay);
            this.panelContainer.Controls.Add(this.label15);
            this.panelContainer.Controls.Add(this.textBoxStLastTime);
            this.panelContainer.Controls.Add(this.label13);
            this.panelContainer.Controls.Add(this.labelTrafficLastTime);
            this.panelContainer.Controls.Add(this.textBoxTrafficLastTime);
            this.panelContainer.Controls.Add(this.label11);
            this.panelContainer.Controls.Add(this.labelTrafficDay);
            this.panelContainer.Controls.Add(this.labelTrafficMonth);
            this.panelContainer.Controls.Add(this.textBoxTrafficDay);
            this.panelContainer.Controls.Add(this.textBoxTrafficMonth);
            this.panelContainer.Controls.Add(this.label8);
            this.panelContainer.Controls.Add(this.label7);
            this.panelContainer.Controls.Add(this.labelTrafficYear);
            this.panelContainer.Controls.Add(this.textBoxTrafficYear);
            this.panelContainer.Controls.Add(this.label3);
            this.panelContainer.Controls.Add(this.labelSpeedDownload);
            this.panelContainer.Controls.Add(this.labelTrafficUpload);
            this.panelContainer.Controls.Add(this.labelCardOnlineTime);
            this.panelContainer.Controls.Add(this.label2);
            this.panelContainer.Controls.Add(this.textBoxDownloadTraffic);
            this.panelContainer.Controls.Add(this.label1);
            this.panelContainer.Controls.Add(this.listViewSignalStrenth);
            this.panelContainer.Controls.Add(this.textBoxModulName);
            this.panelContainer.Controls.Add(this.pictureBox4);
            this.panelContainer.Controls.Add(this.label28);
            this.panelContainer.Controls.Add(this.label69);
            this.panelContainer.Controls.Add(this.label29);
            this.panelContainer.Controls.Add(this.label68);
            this.panelContainer.Controls.Add(this.label27);
            this.panelContainer.Controls.Add(this.textBoxRadioSpeedUpload);
            this.panelContainer.Controls.Add(this.label30);
            this.panelContainer.Controls.Add(this.textBoxRadioSpeedDownload);
            this.panelContainer.Controls.Add(this.label26);
            this.panelContainer.Controls.Add(this.textBoxRadioUploadTraffic);
            this.panelContainer.Controls.Add(this.label31);
            this.panelContainer.Controls.Add(this.textBoxRadioUserName);
            this.panelContainer.Controls.Add(this.label25);
            this.panelContainer.Controls.Add(this.textBoxRadioOnlineTime);
            this.panelContainer.Controls.Add(this.label32);
            this.panelContainer.Controls.Add(this.textBoxRadioPassword);
            this.panelContainer.Controls.Add(this.label24);
            this.panelContainer.Controls.Add(this.textBoxRadioPhoneNum);
            this.panelContainer.Controls.Add(this.comboBoxNetType);
            this.panelContainer.Controls.Add(this.textBoxRadioAccessNum);
            this.panelContainer.Controls.Add(this.buttonResetTime);
            this.panelContainer.Controls.Add(this.textBoxRadioAPN);
            this.panelContainer.Controls.Add(this.label6);
            this.panelContainer.Controls.Add(this.label23);
            this.panelContainer.Controls.Add(this.textBoxRadioStatus);
            this.panelContainer.Controls.Add(this.buttonResetTraffic);
            this.panelContainer.Controls.Add(this.label5);
            this.panelContainer.Controls.Add(this.checkBoxModelEnable);
            this.panelContainer.Controls.Add(this.label4);
            this.panelContainer.Controls.Add(this.label22);
            this.panelContainer.Location = new Point(6, 6);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(0x2b1, 0x242);
            this.panelContainer.TabIndex = 0x62;
            this.checkBoxDiaFidRbtDev.AutoSize = true;
            this.checkBoxDiaFidRbtDev.Location = new Point(0x199, 0x3e);
            this.checkBoxDiaFidRbtDev.Name = "checkBoxDiaFidRbtDev";
            this.checkBoxDiaFidRbtDev.Size = new Size(120, 0x10);
            this.checkBoxDiaFidRbtDev.TabIndex = 0x7c;
            this.checkBoxDiaFidRbtDev.Text = "拨号失败重启设备";
            this.checkBoxDiaFidRbtDev.UseVisualStyleBackColor = true;
            this.labelMonthDay.AutoSize = true;
            this.labelMonthDay.Location = new Point(660, 0x1e5);
            this.labelMonthDay.Name = "labelMonthDay";
            this.labelMonthDay.Size = new Size(0x41, 12);
            this.labelMonthDay.TabIndex = 0x7b;
            this.labelMonthDay.Text = "日（1-31）";
            this.textBoxMonthDay.Location = new Point(0x1f7, 0x1e1);
            this.textBoxMonthDay.Name = "textBoxMonthDay";
            this.textBoxMonthDay.Size = new Size(0x97, 0x15);
            this.textBoxMonthDay.TabIndex = 0x7a;
            this.label15.Location = new Point(0x15a, 0x1e1);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x97, 0x15);
            this.label15.TabIndex = 0x79;
            this.label15.Text = "每月计费日：";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxStLastTime.Location = new Point(0x1f7, 0x1f9);
            this.textBoxStLastTime.Name = "textBoxStLastTime";
            this.textBoxStLastTime.ReadOnly = true;
            this.textBoxStLastTime.Size = new Size(0x97, 0x15);
            this.textBoxStLastTime.TabIndex = 0x77;
            this.label13.Location = new Point(0x15c, 0x1f9);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x95, 0x15);
            this.label13.TabIndex = 0x76;
            this.label13.Text = "上次上线日日期：";
            this.label13.TextAlign = ContentAlignment.MiddleRight;
            this.labelTrafficLastTime.AutoSize = true;
            this.labelTrafficLastTime.Location = new Point(0x296, 0x217);
            this.labelTrafficLastTime.Name = "labelTrafficLastTime";
            this.labelTrafficLastTime.Size = new Size(0x11, 12);
            this.labelTrafficLastTime.TabIndex = 0x75;
            this.labelTrafficLastTime.Text = "MB";
            this.textBoxTrafficLastTime.Location = new Point(0x1f7, 530);
            this.textBoxTrafficLastTime.Name = "textBoxTrafficLastTime";
            this.textBoxTrafficLastTime.ReadOnly = true;
            this.textBoxTrafficLastTime.Size = new Size(0x97, 0x15);
            this.textBoxTrafficLastTime.TabIndex = 0x74;
            this.label11.Location = new Point(0x15c, 530);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x95, 0x15);
            this.label11.TabIndex = 0x73;
            this.label11.Text = "上次上线日总流量：";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            this.labelTrafficDay.AutoSize = true;
            this.labelTrafficDay.Location = new Point(0x143, 0x216);
            this.labelTrafficDay.Name = "labelTrafficDay";
            this.labelTrafficDay.Size = new Size(0x11, 12);
            this.labelTrafficDay.TabIndex = 0x72;
            this.labelTrafficDay.Text = "MB";
            this.labelTrafficMonth.AutoSize = true;
            this.labelTrafficMonth.Location = new Point(0x143, 0x1fd);
            this.labelTrafficMonth.Name = "labelTrafficMonth";
            this.labelTrafficMonth.Size = new Size(0x11, 12);
            this.labelTrafficMonth.TabIndex = 0x71;
            this.labelTrafficMonth.Text = "MB";
            this.textBoxTrafficDay.Location = new Point(0xa6, 530);
            this.textBoxTrafficDay.Name = "textBoxTrafficDay";
            this.textBoxTrafficDay.ReadOnly = true;
            this.textBoxTrafficDay.Size = new Size(0x97, 0x15);
            this.textBoxTrafficDay.TabIndex = 0x70;
            this.textBoxTrafficMonth.Location = new Point(0xa6, 0x1f9);
            this.textBoxTrafficMonth.Name = "textBoxTrafficMonth";
            this.textBoxTrafficMonth.ReadOnly = true;
            this.textBoxTrafficMonth.Size = new Size(0x97, 0x15);
            this.textBoxTrafficMonth.TabIndex = 0x6f;
            this.label8.Location = new Point(0x11, 530);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x91, 0x15);
            this.label8.TabIndex = 110;
            this.label8.Text = "今天当前消耗流量：";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            this.label7.Location = new Point(0x13, 0x1f9);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x8f, 0x15);
            this.label7.TabIndex = 0x6d;
            this.label7.Text = "月消耗总流量：";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            this.labelTrafficYear.AutoSize = true;
            this.labelTrafficYear.Location = new Point(0x143, 0x1e6);
            this.labelTrafficYear.Name = "labelTrafficYear";
            this.labelTrafficYear.Size = new Size(0x11, 12);
            this.labelTrafficYear.TabIndex = 0x6c;
            this.labelTrafficYear.Text = "MB";
            this.textBoxTrafficYear.Location = new Point(0xa6, 0x1e1);
            this.textBoxTrafficYear.Name = "textBoxTrafficYear";
            this.textBoxTrafficYear.ReadOnly = true;
            this.textBoxTrafficYear.Size = new Size(0x97, 0x15);
            this.textBoxTrafficYear.TabIndex = 0x6b;
            this.label3.Location = new Point(0x13, 0x1e1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x8f, 0x15);
            this.label3.TabIndex = 0x6a;
            this.label3.Text = "年消耗总流量：";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.labelSpeedDownload.AutoSize = true;
            this.labelSpeedDownload.Location = new Point(0x143, 410);
            this.labelSpeedDownload.Name = "labelSpeedDownload";
            this.labelSpeedDownload.Size = new Size(0x11, 12);
            this.labelSpeedDownload.TabIndex = 0x69;
            this.labelSpeedDownload.Text = "MB";
            this.labelTrafficUpload.AutoSize = true;
            this.labelTrafficUpload.Location = new Point(0x143, 0x181);
            this.labelTrafficUpload.Name = "labelTrafficUpload";
            this.labelTrafficUpload.Size = new Size(0x11, 12);
            this.labelTrafficUpload.TabIndex = 0x68;
            this.labelTrafficUpload.Text = "MB";
            this.labelCardOnlineTime.AutoSize = true;
            this.labelCardOnlineTime.Location = new Point(0x143, 0x167);
            this.labelCardOnlineTime.Name = "labelCardOnlineTime";
            this.labelCardOnlineTime.Size = new Size(0x11, 12);
            this.labelCardOnlineTime.TabIndex = 0x67;
            this.labelCardOnlineTime.Text = "秒";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x194, 0xb0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x71, 12);
            this.label2.TabIndex = 0x66;
            this.label2.Text = "(留空表示采用默认)";
            this.textBoxDownloadTraffic.Location = new Point(0xa6, 0x196);
            this.textBoxDownloadTraffic.Name = "textBoxDownloadTraffic";
            this.textBoxDownloadTraffic.ReadOnly = true;
            this.textBoxDownloadTraffic.Size = new Size(0x97, 0x15);
            this.textBoxDownloadTraffic.TabIndex = 0x65;
            this.label1.Location = new Point(0x11, 0x196);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x91, 0x15);
            this.label1.TabIndex = 100;
            this.label1.Text = "下载流量：";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.listViewSignalStrenth.GridLines = true;
            this.listViewSignalStrenth.Location = new Point(0xa6, 0x59);
            this.listViewSignalStrenth.Name = "listViewSignalStrenth";
            this.listViewSignalStrenth.Size = new Size(0x16b, 0x2f);
            this.listViewSignalStrenth.TabIndex = 0x63;
            this.listViewSignalStrenth.UseCompatibleStateImageBehavior = false;
            this.listViewSignalStrenth.View = View.Details;
            this.textBoxModulName.Location = new Point(0xa6, 10);
            this.textBoxModulName.MaxLength = 0x1f;
            this.textBoxModulName.Name = "textBoxModulName";
            this.textBoxModulName.Size = new Size(0xd3, 0x15);
            this.textBoxModulName.TabIndex = 0x62;
            this.pictureBox4.Image = (Image) resources.GetObject("pictureBox4.Image");
            this.pictureBox4.Location = new Point(0x11, 10);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(0x20, 0x20);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 0x61;
            this.pictureBox4.TabStop = false;
            this.label28.Location = new Point(0x4f, 0x3e);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x53, 0x15);
            this.label28.TabIndex = 13;
            this.label28.Text = "状态：";
            this.label28.TextAlign = ContentAlignment.MiddleRight;
            this.label69.AutoSize = true;
            this.label69.Location = new Point(0x143, 0x1cc);
            this.label69.Name = "label69";
            this.label69.Size = new Size(0x41, 12);
            this.label69.TabIndex = 0x1f;
            this.label69.Text = "(kbps/sec)";
            this.label29.Location = new Point(0x4f, 0x6a);
            this.label29.Name = "label29";
            this.label29.Size = new Size(0x53, 0x15);
            this.label29.TabIndex = 14;
            this.label29.Text = "信号强度：";
            this.label29.TextAlign = ContentAlignment.MiddleRight;
            this.label68.AutoSize = true;
            this.label68.Location = new Point(0x143, 0x1b3);
            this.label68.Name = "label68";
            this.label68.Size = new Size(0x41, 12);
            this.label68.TabIndex = 0x1e;
            this.label68.Text = "(kbps/sec)";
            this.label27.Location = new Point(0x4d, 0xad);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x53, 0x15);
            this.label27.TabIndex = 10;
            this.label27.Text = "APN：";
            this.label27.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioSpeedUpload.Location = new Point(0xa6, 0x1c8);
            this.textBoxRadioSpeedUpload.Name = "textBoxRadioSpeedUpload";
            this.textBoxRadioSpeedUpload.ReadOnly = true;
            this.textBoxRadioSpeedUpload.Size = new Size(0x97, 0x15);
            this.textBoxRadioSpeedUpload.TabIndex = 0x1c;
            this.label30.Location = new Point(0x4d, 0x101);
            this.label30.Name = "label30";
            this.label30.Size = new Size(0x53, 0x15);
            this.label30.TabIndex = 0x10;
            this.label30.Text = "本卡号码：";
            this.label30.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioSpeedDownload.Location = new Point(0xa6, 0x1af);
            this.textBoxRadioSpeedDownload.Name = "textBoxRadioSpeedDownload";
            this.textBoxRadioSpeedDownload.ReadOnly = true;
            this.textBoxRadioSpeedDownload.Size = new Size(0x97, 0x15);
            this.textBoxRadioSpeedDownload.TabIndex = 0x1a;
            this.label26.Location = new Point(0x4d, 0x11d);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0x53, 0x15);
            this.label26.TabIndex = 8;
            this.label26.Text = "接入号：";
            this.label26.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioUploadTraffic.Location = new Point(0xa6, 0x17d);
            this.textBoxRadioUploadTraffic.Name = "textBoxRadioUploadTraffic";
            this.textBoxRadioUploadTraffic.ReadOnly = true;
            this.textBoxRadioUploadTraffic.Size = new Size(0x97, 0x15);
            this.textBoxRadioUploadTraffic.TabIndex = 0x15;
            this.label31.Location = new Point(0x11, 0x163);
            this.label31.Name = "label31";
            this.label31.Size = new Size(0x91, 0x15);
            this.label31.TabIndex = 0x12;
            this.label31.Text = "本卡在线时间：";
            this.label31.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioUserName.Location = new Point(0xa6, 0xc9);
            this.textBoxRadioUserName.MaxLength = 0x1f;
            this.textBoxRadioUserName.Name = "textBoxRadioUserName";
            this.textBoxRadioUserName.Size = new Size(0xd3, 0x15);
            this.textBoxRadioUserName.TabIndex = 5;
            this.label25.Location = new Point(0x4d, 0xe5);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x53, 0x15);
            this.label25.TabIndex = 6;
            this.label25.Text = "用户密码：";
            this.label25.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioOnlineTime.Location = new Point(0xa6, 0x163);
            this.textBoxRadioOnlineTime.Name = "textBoxRadioOnlineTime";
            this.textBoxRadioOnlineTime.ReadOnly = true;
            this.textBoxRadioOnlineTime.Size = new Size(0x97, 0x15);
            this.textBoxRadioOnlineTime.TabIndex = 0x13;
            this.label32.Location = new Point(0x11, 0x17d);
            this.label32.Name = "label32";
            this.label32.Size = new Size(0x91, 0x15);
            this.label32.TabIndex = 20;
            this.label32.Text = "上载流量：";
            this.label32.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioPassword.Location = new Point(0xa6, 0xe5);
            this.textBoxRadioPassword.MaxLength = 0x3f;
            this.textBoxRadioPassword.Name = "textBoxRadioPassword";
            this.textBoxRadioPassword.Size = new Size(0xd3, 0x15);
            this.textBoxRadioPassword.TabIndex = 7;
            this.label24.AutoSize = true;
            this.label24.Location = new Point(0x20e, -22);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x35, 12);
            this.label24.TabIndex = 4;
            this.label24.Text = "用户名：";
            this.textBoxRadioPhoneNum.Location = new Point(0xa6, 0x101);
            this.textBoxRadioPhoneNum.MaxLength = 0x3f;
            this.textBoxRadioPhoneNum.Name = "textBoxRadioPhoneNum";
            this.textBoxRadioPhoneNum.Size = new Size(0xd3, 0x15);
            this.textBoxRadioPhoneNum.TabIndex = 0x11;
            this.comboBoxNetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxNetType.FormattingEnabled = true;
            this.comboBoxNetType.Location = new Point(0xa6, 0x24);
            this.comboBoxNetType.Name = "comboBoxNetType";
            this.comboBoxNetType.Size = new Size(0xd3, 20);
            this.comboBoxNetType.TabIndex = 3;
            this.textBoxRadioAccessNum.Location = new Point(0xa6, 0x11d);
            this.textBoxRadioAccessNum.MaxLength = 0x1f;
            this.textBoxRadioAccessNum.Name = "textBoxRadioAccessNum";
            this.textBoxRadioAccessNum.Size = new Size(0xd3, 0x15);
            this.textBoxRadioAccessNum.TabIndex = 9;
            this.buttonResetTime.Location = new Point(0x175, 0x162);
            this.buttonResetTime.Name = "buttonResetTime";
            this.buttonResetTime.Size = new Size(0x4b, 0x17);
            this.buttonResetTime.TabIndex = 0x16;
            this.buttonResetTime.Text = "复位时间";
            this.buttonResetTime.UseVisualStyleBackColor = true;
            this.buttonResetTime.Click += new EventHandler(this.buttonResetTime_Click);
            this.textBoxRadioAPN.Location = new Point(0xa6, 0xad);
            this.textBoxRadioAPN.MaxLength = 0x1f;
            this.textBoxRadioAPN.Name = "textBoxRadioAPN";
            this.textBoxRadioAPN.Size = new Size(0xd3, 0x15);
            this.textBoxRadioAPN.TabIndex = 11;
            this.label6.Location = new Point(0x4d, 0xc9);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x53, 0x15);
            this.label6.TabIndex = 2;
            this.label6.Text = "用户名：";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            this.label23.Location = new Point(0x4f, 0x24);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0x53, 0x15);
            this.label23.TabIndex = 2;
            this.label23.Text = "网络模式：";
            this.label23.TextAlign = ContentAlignment.MiddleRight;
            this.textBoxRadioStatus.Location = new Point(0xa6, 0x3e);
            this.textBoxRadioStatus.Name = "textBoxRadioStatus";
            this.textBoxRadioStatus.ReadOnly = true;
            this.textBoxRadioStatus.Size = new Size(0xd3, 0x15);
            this.textBoxRadioStatus.TabIndex = 12;
            this.buttonResetTraffic.Location = new Point(0x175, 0x17d);
            this.buttonResetTraffic.Name = "buttonResetTraffic";
            this.buttonResetTraffic.Size = new Size(0x4b, 0x17);
            this.buttonResetTraffic.TabIndex = 0x17;
            this.buttonResetTraffic.Text = "清除流量";
            this.buttonResetTraffic.UseVisualStyleBackColor = true;
            this.buttonResetTraffic.Click += new EventHandler(this.buttonResetTraffic_Click);
            this.label5.Location = new Point(0x13, 0x1c8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x8f, 0x15);
            this.label5.TabIndex = 0x1b;
            this.label5.Text = "当前上传速度：";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            this.checkBoxModelEnable.AutoSize = true;
            this.checkBoxModelEnable.Location = new Point(0x197, 11);
            this.checkBoxModelEnable.Name = "checkBoxModelEnable";
            this.checkBoxModelEnable.Size = new Size(0x48, 0x10);
            this.checkBoxModelEnable.TabIndex = 0x18;
            this.checkBoxModelEnable.Text = "模块使能";
            this.checkBoxModelEnable.UseVisualStyleBackColor = true;
            this.label4.Location = new Point(0x11, 0x1af);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x91, 0x15);
            this.label4.TabIndex = 0x19;
            this.label4.Text = "当前下载速度：";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.label22.Location = new Point(0x4f, 10);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x53, 0x15);
            this.label22.TabIndex = 0;
            this.label22.Text = "拨号模块：";
            this.label22.TextAlign = ContentAlignment.MiddleRight;
            this.tabControlRadio.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControlRadio.Controls.Add(this.tabPageRadio1);
            this.tabControlRadio.Location = new Point(3, 3);
            this.tabControlRadio.Name = "tabControlRadio";
            this.tabControlRadio.SelectedIndex = 0;
            this.tabControlRadio.Size = new Size(0x2c5, 0x265);
            this.tabControlRadio.TabIndex = 0x63;
            this.tabControlRadio.Selecting += new TabControlCancelEventHandler(this.tabControlRadio_Selecting);
            this.tabControlRadio.Deselected += new TabControlEventHandler(this.tabControlRadio_Deselected);
            this.tabPageRadio1.Controls.Add(this.panelContainer);
            this.tabPageRadio1.Location = new Point(4, 0x16);
            this.tabPageRadio1.Name = "tabPageRadio1";
            this.tabPageRadio1.Padding = new Padding(3);
            this.tabPageRadio1.Size = new Size(0x2bd, 0x24b);
            this.tabPageRadio1.TabIndex = 0;
            this.tabPageRadio1.Text = "无线模块1";
            this.tabPageRadio1.UseVisualStyleBackColor = true;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ControlLightLight;
            base.Controls.Add(this.tabControlRadio);
            base.Name = "PuConf_RadioNetwork";
            base.Size = new Size(0x2cd, 0x26b);
            base.Load += new EventHandler(this.PuConf_RadioNetwork_Load);
            this.panelContainer.ResumeLayout(false);
            this.panelContainer.PerformLayout();
            ((ISupportInitialize) this.pictureBox4).EndInit();
            this.tabControlRadio.ResumeLayout(false);
            this.tabPageRadio1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the current language when the control is first loaded.
        /// </summary>
        private void PuConf_RadioNetwork_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
        }

        /// <summary>
        /// Records the device and, when its first deviceInfo entry is a module array, copies that
        /// array into m_radioList. Any other entry type leaves m_radioList unchanged, and the panel
        /// itself is filled only by onGetRadioNetInfo.
        /// </summary>
        public void setPu(CuSession.Pu pu)
        {
            this.m_currentPu = pu;
            if (pu.radioNet.deviceInfo.Count > 0)
            {
                GARNEMEX_PUCFG_RadioNetwork[] list = pu.radioNet.deviceInfo[0] as GARNEMEX_PUCFG_RadioNetwork[];
                if (list == null)
                {
                    return;
                }
                this.setRadioList(list);
            }
        }

        public void onGetRadioNetInfo(CuSession.Pu pu)
        {
            // Acts only on the device being shown, matching ids without regard to case, and only
            // when that device carries module data.
            if ((this.m_currentPu != null) && this.m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                if (pu.radioNet.deviceInfo.Count != 0)
                {
                    GARNEMEX_PUCFG_RadioNetwork[] deviceInfo = (GARNEMEX_PUCFG_RadioNetwork[]) pu.radioNet.deviceInfo[0];
                    if (!this.Enabled)
                    {
                        // Re-enables the control when data arrives, if it had been disabled.
                        this.Enabled = true;
                    }
                    // Keeps the current tab when it still exists in the new list and otherwise
                    // falls back to tab 0. For example, with tab 2 selected and a new list of two
                    // modules, index 2 is out of range, so tab 0 is used. The index is read before
                    // the pages are cleared, while the old selection still exists.
                    int selectedIndex = 0;
                    this.setRadioList(deviceInfo);
                    if ((this.tabControlRadio.TabCount != 0) && (this.tabControlRadio.SelectedIndex < deviceInfo.Length))
                    {
                        selectedIndex = this.tabControlRadio.SelectedIndex;
                    }
                    // The pages are rebuilt from scratch, one per module, each named with the
                    // translated title followed by a number starting at 1.
                    this.tabControlRadio.TabPages.Clear();
                    string str = MultiLanguage.ConvertString("PuConf_RadioNetwork", "WirelessMode", "无线模块");
                    for (int i = 0; i < deviceInfo.Length; i++)
                    {
                        this.tabControlRadio.TabPages.Add(str + (i + 1).ToString());
                    }
                    this.tabControlRadio.SelectedIndex = selectedIndex;
                    // Moves the shared panel into the newly selected tab before filling it, since
                    // its old tab page has just been removed.
                    this.tabControlRadio.SelectedTab.Controls.Add(this.panelContainer);
                    this.setRadioPanel(deviceInfo[selectedIndex]);
                }
            }
        }

        /// <summary>
        /// Copies the entries into a new array, so storing into m_radioList[i] leaves the caller's
        /// array slots untouched.
        /// </summary>
        private void setRadioList(GARNEMEX_PUCFG_RadioNetwork[] list)
        {
            this.m_radioList = new GARNEMEX_PUCFG_RadioNetwork[list.Length];
            for (int i = 0; i < list.Length; i++)
            {
                this.m_radioList[i] = list[i];
            }
        }

        /// <summary>
        /// Copies the editable controls into the given entry and returns it; callers store the
        /// result back into m_radioList. Check boxes become 1 or 0, and iTypeIndex is the position
        /// in the filtered network-type list built by setRadioPanel.
        /// </summary>
        private GARNEMEX_PUCFG_RadioNetwork setRadioNet(GARNEMEX_PUCFG_RadioNetwork radio)
        {
            radio.bEnable = this.checkBoxModelEnable.Checked ? 1 : 0;
            radio.bRebootAfterDialingFatalErr = this.checkBoxDiaFidRbtDev.Checked ? 1 : 0;
            radio.iTypeIndex = this.comboBoxNetType.SelectedIndex;
            radio.szModuleName = this.textBoxModulName.Text;
            radio.szUserName = this.textBoxRadioUserName.Text;
            radio.szPassword = this.textBoxRadioPassword.Text;
            radio.szAPN = this.textBoxRadioAPN.Text;
            radio.szAccessNum = this.textBoxRadioAccessNum.Text;
            radio.szCardNum = this.textBoxRadioPhoneNum.Text;
            // textBoxMonthDay must hold integer text, since int.Parse throws a FormatException
            // otherwise.
            radio.iMonthDay = int.Parse(this.textBoxMonthDay.Text);
            return radio;
        }

        /// <summary>
        /// Fills every control on the shared panel from one module entry and rebuilds the
        /// network-type choices and the signal table.
        /// </summary>
        private void setRadioPanel(GARNEMEX_PUCFG_RadioNetwork radioNet)
        {
            string text = "网络类型";
            string str2 = "信号强度";
            text = MultiLanguage.ConvertString("PuConf_RadioNetwork", "NetworkType", "网络类型");
            str2 = MultiLanguage.ConvertString("PuConf_RadioNetwork", "NetworkSignalStrength", "信号强度");
            // Docking makes the panel fill whichever tab currently owns it.
            this.panelContainer.Dock = DockStyle.Fill;
            this.checkBoxModelEnable.Checked = radioNet.bEnable == 1;
            this.checkBoxDiaFidRbtDev.Checked = radioNet.bRebootAfterDialingFatalErr == 1;
            this.comboBoxNetType.Items.Clear();
            this.listViewSignalStrenth.Columns.Clear();
            this.listViewSignalStrenth.Columns.Add(text);
            // The table has a single row: its first cell is the signal-strength caption, and each
            // further cell holds the level under its network-type column.
            ListViewItem item = new ListViewItem();
            item.SubItems.Clear();
            item.SubItems[0].Text = str2;
            // Zero entries in iTypeAll are skipped, and iSignalLevel is read at the same index.
            // With iTypeAll {2, 0, 5}, the combo gets the names at 2 and 5, the list gets two type
            // columns, and the row gets iSignalLevel[0] and iSignalLevel[2].
            for (int i = 0; i < radioNet.iTypeAll.Length; i++)
            {
                if (radioNet.iTypeAll[i] != 0)
                {
                    this.comboBoxNetType.Items.Add(PuRadioNet.radioNetWorkType[radioNet.iTypeAll[i]]);
                    this.listViewSignalStrenth.Columns.Add(PuRadioNet.radioNetWorkType[radioNet.iTypeAll[i]]);
                    radioNet.iSignalLevel[i].ToString();
                    Console.WriteLine("radioNet.iSignalLevel = " + radioNet.iSignalLevel[i].ToString());
                    item.SubItems.Add(radioNet.iSignalLevel[i].ToString());
                }
            }
            this.listViewSignalStrenth.Items.Clear();
            this.listViewSignalStrenth.Items.Add(item);
            this.listViewSignalStrenth.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // iTypeIndex indexes the filtered combo list; when it falls outside that list, no item
            // is selected and the combo is disabled.
            if (this.comboBoxNetType.Items.Count > radioNet.iTypeIndex)
            {
                this.comboBoxNetType.SelectedIndex = radioNet.iTypeIndex;
                this.comboBoxNetType.Enabled = true;
            }
            else
            {
                this.comboBoxNetType.Enabled = false;
            }
            this.textBoxModulName.Text = radioNet.szModuleName;
            this.textBoxRadioUserName.Text = radioNet.szUserName;
            this.textBoxRadioPassword.Text = radioNet.szPassword;
            this.textBoxRadioAPN.Text = radioNet.szAPN;
            this.textBoxRadioAccessNum.Text = radioNet.szAccessNum;
            this.textBoxRadioPhoneNum.Text = radioNet.szCardNum;
            if (radioNet.bOnline == 1)
            {
                this.textBoxRadioStatus.Text = "On-line";
            }
            else
            {
                this.textBoxRadioStatus.Text = "Off-line";
            }
            // -1 is the value the reset buttons write, and it is displayed as 0; the traffic
            // counters below follow the same rule.
            if (radioNet.iOnlineTime == -1)
            {
                this.textBoxRadioOnlineTime.Text = "0";
            }
            else
            {
                this.textBoxRadioOnlineTime.Text = radioNet.iOnlineTime.ToString();
            }
            if (radioNet.iTrafficUpload == -1)
            {
                this.textBoxRadioUploadTraffic.Text = "0";
            }
            else
            {
                this.textBoxRadioUploadTraffic.Text = radioNet.iTrafficUpload.ToString();
            }
            if (radioNet.iTrafficDownload == -1)
            {
                this.textBoxDownloadTraffic.Text = "0";
            }
            else
            {
                this.textBoxDownloadTraffic.Text = radioNet.iTrafficDownload.ToString();
            }
            // The remaining statistics are shown as received; their text boxes are read-only and
            // setRadioNet does not read them back.
            this.textBoxRadioSpeedUpload.Text = radioNet.iSpeedUpload.ToString();
            this.textBoxRadioSpeedDownload.Text = radioNet.iSpeedDownload.ToString();
            this.textBoxTrafficYear.Text = radioNet.iTrafficYear.ToString();
            this.textBoxTrafficMonth.Text = radioNet.iTrafficMonth.ToString();
            this.textBoxTrafficDay.Text = radioNet.iTrafficDay.ToString();
            this.textBoxTrafficLastTime.Text = radioNet.iTrafficLasTime.ToString();
            this.textBoxStLastTime.Text = radioNet.StLastTime;
            this.textBoxMonthDay.Text = radioNet.iMonthDay.ToString();
        }

        /// <summary>
        /// Saves the panel's values into the entry of the tab being left, so they survive when the
        /// panel is refilled for the next tab. An index of -1 or one past the list is ignored.
        /// </summary>
        private void tabControlRadio_Deselected(object sender, TabControlEventArgs e)
        {
            if ((e.TabPageIndex != -1) && (e.TabPageIndex < this.m_radioList.Length))
            {
                this.m_radioList[e.TabPageIndex] = this.setRadioNet(this.m_radioList[e.TabPageIndex]);
            }
        }

        /// <summary>
        /// Refuses the tab change while a text field is over its byte limit. Otherwise it moves the
        /// shared panel into the target tab and fills it from m_radioList.
        /// </summary>
        private void tabControlRadio_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (this.checkValid())
            {
                if ((e.TabPage != null) && (e.TabPageIndex < this.m_radioList.Length))
                {
                    e.TabPage.Controls.Add(this.panelContainer);
                    this.setRadioPanel(this.m_radioList[e.TabPageIndex]);
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
    }
}
