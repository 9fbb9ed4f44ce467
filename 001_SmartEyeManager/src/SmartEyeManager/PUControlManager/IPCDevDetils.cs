/*
 * Shows one IP channel record in a dialog that views it read-only, edits it, or builds a new one,
 * depending on the ScanStyle given to the constructor. The Load handler locks controls by mode
 * and, for view and edit, fills them from the record through showIPCDevDetils, turning numeric
 * codes into list text. On Apply outside view mode, applySelfDefine turns control text back into
 * codes in new_IPCChannelInfo and checks interval, port and IP address. Only when all pass is the
 * record handed to OnvifChannelInfoChangedFunc and the form closed; the validation flag and
 * bad-field list are shared between those two methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    public class IPCDevDetils : Form
    {
        // 获取到更改后的IPChannelInfo结构体
        public delegate void OnvifChannelInfoChanged(GARNEMEX_PUCFG_IPChannelInfo newIPChannelInfo, 
            ScanStyle scanStyle);

        /// <summary>
        /// Onvif part of the incoming record, read by showIPCDevDetils to fill the text boxes and
        /// combo lists.
        /// </summary>
        private GARNEMEX_PUCFG_OnvifChannelInfo m_OnvifChannelInfo;
        /// <summary>
        /// Record that applySelfDefine writes the control values into and that writeNewOnvifChannel
        /// passes to the callback; starts from the incoming record, so fields the form does not
        /// touch are taken from it.
        /// </summary>
        private GARNEMEX_PUCFG_IPChannelInfo new_IPCChannelInfo;
        /// <summary>
        /// Incoming record as given to the constructor, used as the display source for status,
        /// interval, protocol and enable flag.
        /// </summary>
        private GARNEMEX_PUCFG_IPChannelInfo m_IPChannelInfo;
        private ScanStyle m_ScanStyle;
        public OnvifChannelInfoChanged OnvifChannelInfoChangedFunc;
       
        /// <summary>
        /// SCAN shows the record read-only, FIX edits it with identity, status and protocol locked,
        /// NEW starts an empty record with default selections.
        /// </summary>
        public enum ScanStyle
        {
            SCAN,
            FIX,
            NEW
        }

        /// <summary>
        /// Static and shared by every instance; each constructor adds one to it.
        /// </summary>
        public static int IPCDevDetilsAmount = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.button_IPCDevDetilsConcel = new System.Windows.Forms.Button();
            this.button_IPCDevDetils = new System.Windows.Forms.Button();
            this.turnAskTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.configName = new System.Windows.Forms.TextBox();
            this.devName = new System.Windows.Forms.TextBox();
            this.devId = new System.Windows.Forms.TextBox();
            this.portNumber = new System.Windows.Forms.TextBox();
            this.userName = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.translateProtcol = new System.Windows.Forms.ComboBox();
            this.remoteDevNum = new System.Windows.Forms.ComboBox();
            this.nVRMainDevEncode = new System.Windows.Forms.ComboBox();
            this.nVRDevSubEncode = new System.Windows.Forms.ComboBox();
            this.onlineStatus = new System.Windows.Forms.ComboBox();
            this.netProtcol = new System.Windows.Forms.ComboBox();
            this.iPAddress = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "在线状态";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "轮询时间";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(290, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "网络通信协议";
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(30, 47);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(72, 16);
            this.checkBoxEnable.TabIndex = 3;
            this.checkBoxEnable.Text = "是否使能";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // button_IPCDevDetilsConcel
            // 
            this.button_IPCDevDetilsConcel.Location = new System.Drawing.Point(444, 415);
            this.button_IPCDevDetilsConcel.Name = "button_IPCDevDetilsConcel";
            this.button_IPCDevDetilsConcel.Size = new System.Drawing.Size(75, 23);
            this.button_IPCDevDetilsConcel.TabIndex = 5;
            this.button_IPCDevDetilsConcel.Text = "取消";
            this.button_IPCDevDetilsConcel.UseVisualStyleBackColor = true;
            this.button_IPCDevDetilsConcel.Click += new System.EventHandler(this.button_IPCDevDetilsConcel_Click);
            // 
            // button_IPCDevDetils
            // 
            this.button_IPCDevDetils.Location = new System.Drawing.Point(268, 415);
            this.button_IPCDevDetils.Name = "button_IPCDevDetils";
            this.button_IPCDevDetils.Size = new System.Drawing.Size(75, 23);
            this.button_IPCDevDetils.TabIndex = 6;
            this.button_IPCDevDetils.Text = "应用";
            this.button_IPCDevDetils.UseVisualStyleBackColor = true;
            this.button_IPCDevDetils.Click += new System.EventHandler(this.button_IPCDevDetils_Click);
            // 
            // turnAskTime
            // 
            this.turnAskTime.Location = new System.Drawing.Point(132, 121);
            this.turnAskTime.MaxLength = 10;
            this.turnAskTime.Name = "turnAskTime";
            this.turnAskTime.Size = new System.Drawing.Size(90, 21);
            this.turnAskTime.TabIndex = 8;
            this.turnAskTime.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "配置名称";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(290, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "设备名称";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "设备ID";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(290, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "IP地址";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(290, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "端口号";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 240);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "用户名";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(290, 240);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "密码";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(278, 281);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 17;
            this.label11.Text = "远程设备通信号";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(28, 281);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "传输协议类型";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 331);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(227, 12);
            this.label13.TabIndex = 19;
            this.label13.Text = "NVR本地主码流使用的远程IP设备码流类型";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(28, 367);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(227, 12);
            this.label14.TabIndex = 20;
            this.label14.Text = "NVR本地子码流使用的远程IP设备码流类型";
            // 
            // configName
            // 
            this.configName.Location = new System.Drawing.Point(132, 158);
            this.configName.MaxLength = 32;
            this.configName.Name = "configName";
            this.configName.Size = new System.Drawing.Size(90, 21);
            this.configName.TabIndex = 21;
            this.configName.Text = "Config_";
            // 
            // devName
            // 
            this.devName.Location = new System.Drawing.Point(417, 119);
            this.devName.MaxLength = 32;
            this.devName.Name = "devName";
            this.devName.Size = new System.Drawing.Size(102, 21);
            this.devName.TabIndex = 22;
            this.devName.Text = "Dev_";
            // 
            // devId
            // 
            this.devId.Location = new System.Drawing.Point(132, 197);
            this.devId.MaxLength = 32;
            this.devId.Name = "devId";
            this.devId.Size = new System.Drawing.Size(90, 21);
            this.devId.TabIndex = 23;
            this.devId.Text = "123456";
            // 
            // portNumber
            // 
            this.portNumber.Location = new System.Drawing.Point(417, 197);
            this.portNumber.MaxLength = 5;
            this.portNumber.Name = "portNumber";
            this.portNumber.Size = new System.Drawing.Size(102, 21);
            this.portNumber.TabIndex = 25;
            this.portNumber.Text = "9701";
            // 
            // userName
            // 
            this.userName.Location = new System.Drawing.Point(132, 237);
            this.userName.MaxLength = 32;
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(90, 21);
            this.userName.TabIndex = 26;
            this.userName.Text = "admin";
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(419, 237);
            this.password.MaxLength = 32;
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(100, 21);
            this.password.TabIndex = 27;
            this.password.Text = "123456";
            // 
            // translateProtcol
            // 
            this.translateProtcol.FormattingEnabled = true;
            this.translateProtcol.Location = new System.Drawing.Point(132, 278);
            this.translateProtcol.Name = "translateProtcol";
            this.translateProtcol.Size = new System.Drawing.Size(90, 20);
            this.translateProtcol.TabIndex = 28;
            // 
            // remoteDevNum
            // 
            this.remoteDevNum.FormattingEnabled = true;
            this.remoteDevNum.Location = new System.Drawing.Point(419, 278);
            this.remoteDevNum.Name = "remoteDevNum";
            this.remoteDevNum.Size = new System.Drawing.Size(100, 20);
            this.remoteDevNum.TabIndex = 29;
            // 
            // nVRMainDevEncode
            // 
            this.nVRMainDevEncode.FormattingEnabled = true;
            this.nVRMainDevEncode.Location = new System.Drawing.Point(340, 328);
            this.nVRMainDevEncode.Name = "nVRMainDevEncode";
            this.nVRMainDevEncode.Size = new System.Drawing.Size(179, 20);
            this.nVRMainDevEncode.TabIndex = 30;
            // 
            // nVRDevSubEncode
            // 
            this.nVRDevSubEncode.FormattingEnabled = true;
            this.nVRDevSubEncode.Location = new System.Drawing.Point(340, 364);
            this.nVRDevSubEncode.Name = "nVRDevSubEncode";
            this.nVRDevSubEncode.Size = new System.Drawing.Size(179, 20);
            this.nVRDevSubEncode.TabIndex = 31;
            // 
            // onlineStatus
            // 
            this.onlineStatus.FormattingEnabled = true;
            this.onlineStatus.Items.AddRange(new object[] {
            "online",
            "offline"});
            this.onlineStatus.Location = new System.Drawing.Point(132, 85);
            this.onlineStatus.Name = "onlineStatus";
            this.onlineStatus.Size = new System.Drawing.Size(90, 20);
            this.onlineStatus.TabIndex = 32;
            // 
            // netProtcol
            // 
            this.netProtcol.FormattingEnabled = true;
            this.netProtcol.Items.AddRange(new object[] {
            "Unknow",
            "Onvif",
            "Hik"});
            this.netProtcol.Location = new System.Drawing.Point(417, 85);
            this.netProtcol.Name = "netProtcol";
            this.netProtcol.Size = new System.Drawing.Size(102, 20);
            this.netProtcol.TabIndex = 33;
            // 
            // iPAddress
            // 
            this.iPAddress.Location = new System.Drawing.Point(417, 155);
            this.iPAddress.MaxLength = 15;
            this.iPAddress.Name = "iPAddress";
            this.iPAddress.Size = new System.Drawing.Size(102, 21);
            this.iPAddress.TabIndex = 24;
            this.iPAddress.Text = "192.168.1.1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(142, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(0, 16);
            this.label15.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(69, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(0, 12);
            this.label16.TabIndex = 35;
            // 
            // IPCDevDetils
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 458);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.netProtcol);
            this.Controls.Add(this.onlineStatus);
            this.Controls.Add(this.nVRDevSubEncode);
            this.Controls.Add(this.nVRMainDevEncode);
            this.Controls.Add(this.remoteDevNum);
            this.Controls.Add(this.translateProtcol);
            this.Controls.Add(this.password);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.portNumber);
            this.Controls.Add(this.iPAddress);
            this.Controls.Add(this.devId);
            this.Controls.Add(this.devName);
            this.Controls.Add(this.configName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.turnAskTime);
            this.Controls.Add(this.button_IPCDevDetils);
            this.Controls.Add(this.button_IPCDevDetilsConcel);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPCDevDetils";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.IPCDevDetils_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;//Required designer variable
        private Label label1;
        private Label label2;
        private Label label3;
        private CheckBox checkBoxEnable;
        private Button button_IPCDevDetilsConcel;
        private Button button_IPCDevDetils;
        private TextBox turnAskTime;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private TextBox configName;
        private TextBox devName;
        private TextBox devId;
        private TextBox portNumber;
        private TextBox userName;
        private TextBox password;
        private ComboBox translateProtcol;
        private ComboBox remoteDevNum;
        private ComboBox nVRMainDevEncode;
        private ComboBox nVRDevSubEncode;
        private ComboBox onlineStatus;
        private ComboBox netProtcol;
        private TextBox iPAddress;
        private Label label15;
        private Label label16;
        /// <summary>
        /// Set to false by applySelfDefine when any checked field is invalid; read and reset to
        /// true by the Apply click handler.
        /// </summary>
        private bool isFormatRight;
        /// <summary>
        /// Comma-terminated names of failed fields, e.g. "Port,IPAddress,", shown in label16 before
        /// the error text.
        /// </summary>
        private string invalidFields;

        /// <summary>
        /// ChangeLanguage runs after InitializeComponent so the controls already exist when it is
        /// called.
        /// </summary>
        public IPCDevDetils(GARNEMEX_PUCFG_IPChannelInfo iPChannelInfo, ScanStyle scanStyle)
        {
            InitializeComponent();
            m_IPChannelInfo = iPChannelInfo;
            m_OnvifChannelInfo = iPChannelInfo.stIpChParam.stOnvifChannelInfo;
            new_IPCChannelInfo = m_IPChannelInfo;
            m_ScanStyle = scanStyle;
            ++IPCDevDetilsAmount;
            this.isFormatRight = true;
            this.invalidFields = "";
            ChangeLanguage();
        }

        /// <summary>
        /// Creates an empty record and forces NEW mode, so Load takes the add path and applies
        /// default selections.
        /// </summary>
        public IPCDevDetils()
        {
            InitializeComponent();
            m_IPChannelInfo = new GARNEMEX_PUCFG_IPChannelInfo();
            m_OnvifChannelInfo = m_IPChannelInfo.stIpChParam.stOnvifChannelInfo;
            new_IPCChannelInfo = m_IPChannelInfo;
            m_ScanStyle = ScanStyle.NEW;
            this.isFormatRight = true;
            ++IPCDevDetilsAmount;
            ChangeLanguage();
            invalidFields = "";
        }

        /// <summary>
        /// Runs once when the form loads and picks the control setup from m_ScanStyle.
        /// </summary>
        private void IPCDevDetils_Load(object sender, EventArgs e)
        {
            if (m_ScanStyle == ScanStyle.SCAN)
            {
                // Disables every control whose Name lacks "label", which includes both buttons, so
                // the Apply button is re-enabled and relabelled below to act as the close button.
                foreach (Control contorl in Controls)
                {
                    if ( !contorl.Name.Contains("label") )
                        contorl.Enabled = false;
                }

                button_IPCDevDetilsConcel.Visible = false;
                button_IPCDevDetils.Enabled = true;
                button_IPCDevDetils.Text = "确定";
                label15.Text = MultiLanguage.ConvertString("IPCDevDetils", "ViewIPCCfg", "View IPC Cfg");
                showIPCDevDetils();
            }else if ( m_ScanStyle == ScanStyle.FIX )
            {
                // In FIX mode these fields stay read-only; applySelfDefine still copies their
                // shown values back into the record.
                devId.Enabled = false;
                devName.Enabled = false;
                onlineStatus.Enabled = false;
                netProtcol.Enabled = false;
                label15.Text = MultiLanguage.ConvertString("IPCDevDetils", "ChangeIPCCfg", "Change IPC Cfg");
                showIPCDevDetils();
            }
            else
            {
                // NEW mode does not call showIPCDevDetils, so remoteDevNum and the two stream
                // combos get no items and leave their text empty for applySelfDefine.
                label15.Text = MultiLanguage.ConvertString("IPCDevDetils", "AddIPCCfg", "Add IPC Cfg");
                onlineStatus.Enabled = false;
                checkBoxEnable.Checked = true;
                // Index 1 is "Onvif" in the designer item list.
                if (netProtcol.Items.Count > 1)
                {
                    netProtcol.SelectedIndex = 1;
                }
                // 网络协议
                netProtcol.SelectedIndex = 1;
                // 传输协议
                if (translateProtcol.Items.Count <= 0)
                {
                    // Order matches the codes applySelfDefine maps from this text: tcp 0, udp 1,
                    // MutiBroadcast 2, auto -1.
                    translateProtcol.Items.Add("tcp");
                    translateProtcol.Items.Add("udp");
                    translateProtcol.Items.Add("MutiBroadcast");
                    translateProtcol.Items.Add("auto");
                }
                if (translateProtcol.Items.Count > 0)
                {
                    translateProtcol.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Copies the record into the controls, rebuilding each combo list from the record's list
        /// of allowed codes instead of using fixed items.
        /// </summary>
        private void showIPCDevDetils()
        {
            onlineStatus.Text = m_IPChannelInfo.iStatus == 1 ? "online" : "offline";
            turnAskTime.Text = m_IPChannelInfo.iIntervalTime.ToString();
            // Sets upper-case text such as "ONVIF" while the list items are "Onvif";
            // setNetProtocol upper-cases before matching, so either spelling maps back to the same
            // code.
            netProtcol.Text = getNetProtocol(m_IPChannelInfo.iNetProtocol);
            checkBoxEnable.Checked = m_IPChannelInfo.bEnable == 1;
            configName.Text = m_OnvifChannelInfo.iPConfigName;
            devName.Text = m_OnvifChannelInfo.iPDevName;
            devId.Text = m_OnvifChannelInfo.iPDevID;
            iPAddress.Text = m_OnvifChannelInfo.Addr;
            userName.Text = m_OnvifChannelInfo.userName;
            password.Text = m_OnvifChannelInfo.password;
            portNumber.Text = m_OnvifChannelInfo.iPort.ToString();

            // 传输协议
            if (m_OnvifChannelInfo.iTransportProtocolList != null)
            {
                string protocol = "";
                // Cleared only when the record carries a list; otherwise the combo keeps whatever
                // items it already has.
                translateProtcol.Items.Clear();
                foreach (int p in m_OnvifChannelInfo.iTransportProtocolList)
                {
                    switch (p)
                    {
                        case 0:
                            protocol = "tcp";
                            break;
                        case 1:
                            protocol = "udp";
                            break;
                        case 2:
                            protocol = "MutiBroadcast";
                            break;
                        case -1:
                            protocol = "auto";
                            break;
                    }
                    if ( !translateProtcol.Items.Contains(protocol) )
                        translateProtcol.Items.Add(protocol);
                    
                    // Selects the entry whose code equals the record's current transport protocol,
                    // e.g. code 1 selects "udp".
                    if ( m_OnvifChannelInfo.iTransportProtocol == p )
                        translateProtcol.SelectedItem = protocol;
                }
            }
            // 远程设备通道号
            if (m_OnvifChannelInfo.iRemoteChannelList != null)
            {
                remoteDevNum.Items.Clear();
                foreach (int i in m_OnvifChannelInfo.iRemoteChannelList)
                {
                    // Skips -1 entries and duplicates; items are stored as strings so the
                    // selection below must also be a string.
                    if ( i != -1 && !remoteDevNum.Items.Contains(i.ToString()) )
                        remoteDevNum.Items.Add(i.ToString());
                }
                remoteDevNum.SelectedItem = m_OnvifChannelInfo.iRemoteChannelIndex.ToString();
            }
            // NVR本地主码流使用的远程IP设备码流类型
            // NVR本地子码流使用的远程IP设备码流类型
            if (m_OnvifChannelInfo.iTransStreamModeList != null)
            {
                string streamMode;
                nVRMainDevEncode.Items.Clear();
                nVRDevSubEncode.Items.Clear();
                // Both stream combos get the same list; codes other than 0, 1 and 2 produce an
                // empty name and are left out.
                foreach (int m in m_OnvifChannelInfo.iTransStreamModeList)
                {
                    switch (m)
                    {
                        case 0:
                            streamMode = "auto";
                            break;
                        case 1:
                            streamMode = "main stream";
                            break;
                        case 2:
                            streamMode = "sub stream";
                            break;
                        default:
                            streamMode = "";
                            break;
                    }

                    if (streamMode != "")
                    {
                        if (!nVRMainDevEncode.Items.Contains(streamMode))
                            nVRMainDevEncode.Items.Add(streamMode);

                        if (!nVRDevSubEncode.Items.Contains(streamMode))
                            nVRDevSubEncode.Items.Add(streamMode);

                        // The same code can match both local main and sub stream settings, so the
                        // checks are separate ifs.
                        if(m_OnvifChannelInfo.iTransStreamModeForLocalMainStream == m )
                        {
                            nVRMainDevEncode.SelectedItem = streamMode;
                        }

                        if (m_OnvifChannelInfo.iTransStreamModeForLocalSubStream == m)
                        {
                            nVRDevSubEncode.SelectedItem = streamMode;
                        }
                    }
                        
                }
            }
        }

        /// <summary>
        /// Invoked without a null check, so the owner must assign OnvifChannelInfoChangedFunc
        /// before Apply can succeed in FIX or NEW mode.
        /// </summary>
        private void writeNewOnvifChannel()
        {
            OnvifChannelInfoChangedFunc(new_IPCChannelInfo, m_ScanStyle);
        }

        /// <summary>
        /// Maps 0, 1, 2 to "UNKNOW", "ONVIF", "HIK"; any other code gives an empty string.
        /// </summary>
        private string getNetProtocol(int iNetProtocol)
        {
            switch (iNetProtocol)
            {
                case 0:
                    return "UNKNOW";             
                case 1:
                    return "ONVIF";
                case 2:
                    return "HIK";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Inverse of getNetProtocol, matched case-insensitively; null or unmatched text, e.g. an
        /// empty combo, stores -1.
        /// </summary>
        private void setNetProtocol(ref GARNEMEX_PUCFG_IPChannelInfo new_OnvifChannelInfo ,string netProtocol)
        {
            switch ((netProtocol ?? "").ToUpperInvariant())
            {
                case "UNKNOW":
                    new_OnvifChannelInfo.iNetProtocol = 0;             
                    break;
                case "ONVIF":
                    new_OnvifChannelInfo.iNetProtocol = 1;
                    break;
                case "HIK":
                    new_OnvifChannelInfo.iNetProtocol = 2;
                    break;
                default:
                    new_OnvifChannelInfo.iNetProtocol = -1;
                    break;
            }
        }

        /// <summary>
        /// In SCAN mode the button only closes; otherwise the callback fires only after validation
        /// passes, and on failure the form stays open with the message in label16.
        /// </summary>
        private void button_IPCDevDetils_Click(object sender, EventArgs e)
        {
            if (m_ScanStyle != ScanStyle.SCAN)
            {
                applySelfDefine();
                if (isFormatRight)
                {
                    writeNewOnvifChannel();
                    Close();
                }
                else
                {
                    label16.Text = invalidFields + "填写出错,请重新填写!";
                    // applySelfDefine only ever sets isFormatRight to false and appends to invalidFields,
                    // so both are reset here; otherwise one failed Apply would block every later
                    // Apply and repeat old field names in the message.
                    invalidFields = "";
                    isFormatRight = true;
                }
            }
            else
            {
                Close();
            }
        }

        private void button_IPCDevDetilsConcel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes every control into new_IPCChannelInfo and records failures in isFormatRight and
        /// invalidFields; it writes even when checks fail, but the callback only sees the record
        /// after a fully valid pass.
        /// </summary>
        private void applySelfDefine()
        {
            // 轮询时间
            if ( !int.TryParse(turnAskTime.Text.Trim(), out new_IPCChannelInfo.iIntervalTime) || new_IPCChannelInfo.iIntervalTime < 0 )
            {
                turnAskTime.Text = "";
                isFormatRight = false;
                invalidFields += "turnAskTime,";
            }
            // 验证端口号，端口号必须在0到65535之间
            if ( !int.TryParse(portNumber.Text, out new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPort) 
                || new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPort < 0 
                || new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPort > 65535 )
            {
                portNumber.Text = "";
                this.isFormatRight = false;
                invalidFields += "Port,";
            }
            new_IPCChannelInfo.bEnable = this.checkBoxEnable.Checked ? 1 : 0;
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPConfigName = configName.Text.Trim();
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPDevName = devName.Text.Trim();
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iPDevID = devId.Text.Trim();

            // 验证IP地址是否合法
            string[] IPStrs = iPAddress.Text.Trim().Split('.');
            int IP;
            bool isIPRight = true;
            if (IPStrs.Length == 4)
            {
                foreach (string ipStr in IPStrs)
                {                    
                    // Every bad part clears the box again, but the field name is appended only
                    // once, below.
                    if (!int.TryParse(ipStr, out IP) || IP < 0 || IP > 255)
                    {
                        isIPRight = false;
                        iPAddress.Text = "";
                        isFormatRight = false;
                    }
                }
                if ( !int.TryParse(IPStrs[3], out IP) || IP < 1 || IP > 255 )
                {
                    isIPRight = false;
                    iPAddress.Text = "";
                    isFormatRight = false;
                }
            }else
            {
                isIPRight = false;
                iPAddress.Text = "";
                isFormatRight = false;
            }

            if (isIPRight)
            {
                // Addr is written only on success, so an invalid address keeps the value the
                // record already had.
                new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.Addr = iPAddress.Text.Trim();
            }
            else
            {
                invalidFields += "IPAddress,";
            }

            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.userName = userName.Text.Trim();
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.password = password.Text.Trim();
            int curBoxIndex = 0;
            setNetProtocol( ref new_IPCChannelInfo, netProtcol.Text.Trim() );
            // Text other than "online" or "offline" leaves iStatus as it was.
            if (onlineStatus.Text == "online")
            {
                new_IPCChannelInfo.iStatus = 1;
            }
            if (onlineStatus.Text == "offline")
            {
                new_IPCChannelInfo.iStatus = 0;
            }
            // Unmatched transport text leaves curBoxIndex at its initial 0, the tcp code.
            if (translateProtcol.Text == "tcp")
            {
                curBoxIndex = 0;
            }
            if (translateProtcol.Text == "udp")
            {
                curBoxIndex = 1;
            }
            if (translateProtcol.Text == "MutiBroadcast")
            {
                curBoxIndex = 2;
            }
            if (translateProtcol.Text == "auto")
            {
                curBoxIndex = -1;
            }
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iTransportProtocol = curBoxIndex;

            // A failed parse, such as the empty text in NEW mode, sets curBoxIndex to 0.
            int.TryParse(remoteDevNum.Text, out curBoxIndex);
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iRemoteChannelIndex = curBoxIndex;

            // Starts from the stored value so that text matching none of the three names keeps the
            // current setting.
            curBoxIndex = new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iTransStreamModeForLocalMainStream;
            if (nVRMainDevEncode.Text == "auto")
            {
                curBoxIndex = 0;
            }
            if (nVRMainDevEncode.Text == "main stream")
            {
                curBoxIndex = 1;
            }
            if (nVRMainDevEncode.Text == "sub stream")
            {
                curBoxIndex = 2;
            }
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iTransStreamModeForLocalMainStream = curBoxIndex;

            // Same fallback as the main stream: unmatched text keeps the stored sub stream code.
            curBoxIndex = new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iTransStreamModeForLocalSubStream;
            if (nVRDevSubEncode.Text == "auto")
            {
                curBoxIndex = 0;
            }
            if (nVRDevSubEncode.Text == "main stream")
            {
                curBoxIndex = 1;
            }
            if (nVRDevSubEncode.Text == "sub stream")
            {
                curBoxIndex = 2;
            }
            new_IPCChannelInfo.stIpChParam.stOnvifChannelInfo.iTransStreamModeForLocalSubStream = curBoxIndex;
            new_IPCChannelInfo.bEnable = this.checkBoxEnable.Checked ? 1 : 0;
        }


        /// <summary>
        /// Virtual and called from both constructors, so an override runs at the end of
        /// construction.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
