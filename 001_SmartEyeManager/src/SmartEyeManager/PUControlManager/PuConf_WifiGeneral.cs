/*
 * A Windows Forms control that edits one Wi-Fi settings record: SSID, security and encryption
 * choices, four WEP keys, a WPA key, IP addressing and DNS. setParam copies a received record into
 * the controls, checkValid checks lengths and required fields, and getGeneral builds a fresh
 * record from whatever the controls hold. The automatic and manual choices for IP and for DNS are
 * kept opposite by their CheckedChanged handlers, which also enable or disable the matching text
 * boxes. Captions are translated when the control loads, and the PPPoE box is hidden at
 * construction but its value is still carried through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SmartEyeManager.PUControlManager
{
	public class PuConf_WifiGeneral : UserControl
	{
		private IContainer components;

		private RadioButton radioButtonManualDNS;

		private RadioButton radioButtonAutoIp;

		private Label label14;

		private Label label12;

		private Label label13;

		/// <summary>
		/// Holds the manual-IP radio button and the three address boxes. Its caption is blank
		/// spaces, and the radio button sits at its top edge.
		/// </summary>
		private GroupBox groupBox6;

		private RadioButton radioButtonManualIP;

		private Label label15;

		private RadioButton radioButtonAutoDNS;

		private CheckBox checkBoxUserPPPOE;

		private Label label19;

		private GroupBox groupBox1;

		private Label label1;

		private TextBox textBoxSSID;

		private Label label2;

		/// <summary>
		/// Four fixed items. The record's iSecurityType is the item index, so reordering the items
		/// changes the numbers read and written.
		/// </summary>
		private ComboBox comboBoxSecurityType;

		private Label label3;

		private TextBox textBoxWPAKey;

		private Label label4;

		private Label label5;

		private Label label6;

		private Label label7;

		private TextBox textBoxWEPKey1;

		private TextBox textBoxWEPKey2;

		private TextBox textBoxWEPKey3;

		private TextBox textBoxWEPKey4;

		private Label label8;

		private Label label9;

		private Label label11;

		private TextBox textBoxGateway;

		private TextBox textBoxMask;

		private TextBox textBoxIP;

		private TextBox textBoxDNS2;

		private TextBox textBoxDNS1;

		private Label label10;

		/// <summary>
		/// Five fixed items, used as index values in the same way as the security type list.
		/// </summary>
		private ComboBox comboBoxEncryType;

		private CheckBox checkBoxShowPsw;

		private GroupBox groupBox2;

		private GroupBox groupBox3;

		private Label net_current_status;

		/// <summary>
		/// Disabled and read-only. setParam fills it and getGeneral never reads it back.
		/// </summary>
		private TextBox textBox_net_current_status;

		/// <summary>
		/// InitializeComponent must come first, because HideControls uses controls that it creates.
		/// </summary>
		public PuConf_WifiGeneral()
		{
			InitializeComponent();
			HideControls();
		}

		/// <summary>
		/// Example with bDHCP = 0: AutoIp is set to false, which it already is, so no event fires.
		/// Setting ManualIP to true fires its handler, which enables the three address boxes, and
		/// then szIP, szNetMask and szGateway are copied in.
		/// </summary>
		public void setParam(SelraRix.GARNEMEX_PUCFG_WifiGeneral wifi)
		{
			checkBoxUserPPPOE.Checked = (wifi.bPPPoE == 1);
			// A value of -1 leaves the box unchecked and also disables it. Any value other than 1
			// reads as unchecked.
			if (wifi.bPPPoE == -1)
			{
				checkBoxUserPPPOE.Enabled = false;
			}
			textBoxSSID.Text = wifi.szSSID;
			// An index at or past the item count is ignored, so the previous selection stays.
			if (wifi.iSecurityType < comboBoxSecurityType.Items.Count)
			{
				comboBoxSecurityType.SelectedIndex = wifi.iSecurityType;
			}
			if (wifi.iCryptType < comboBoxEncryType.Items.Count)
			{
				comboBoxEncryType.SelectedIndex = wifi.iCryptType;
			}
			textBoxWPAKey.Text = wifi.szWPAKey;
			textBoxWEPKey1.Text = wifi.szWEPKey1;
			textBoxWEPKey2.Text = wifi.szWEPKey2;
			textBoxWEPKey3.Text = wifi.szWEPKey3;
			textBoxWEPKey4.Text = wifi.szWEPKey4;
			radioButtonAutoIp.Checked = (wifi.bDHCP == 1);
			// Both buttons start unchecked. If AutoIp was already false, its handler never fires,
			// so ManualIP must be set here for its handler to enable the address boxes.
			radioButtonManualIP.Checked = !radioButtonAutoIp.Checked;
			// wifiStatus is passed both as the lookup key and as the third argument.
			textBox_net_current_status.Text = SelraRix.MultiLanguage.ConvertString("PuConf_WifiGeneral", wifi.wifiStatus, wifi.wifiStatus);
			// -1 also counts as not automatic, so the manual choice is selected while the
			// automatic one is disabled.
			if (wifi.bDHCP == -1)
			{
				radioButtonAutoIp.Enabled = false;
			}
			// In automatic mode the address boxes keep whatever text they held before.
			if (!radioButtonAutoIp.Checked)
			{
				textBoxIP.Text = wifi.szIP;
				textBoxMask.Text = wifi.szNetMask;
				textBoxGateway.Text = wifi.szGateway;
			}
			// Example with bAutoDNS = 1: AutoDNS turns on and its handler sets ManualDNS to false,
			// which it already is, so no event fires. The DNS boxes keep the disabled state the
			// designer gave them, and their text is left untouched.
			radioButtonAutoDNS.Checked = (wifi.bAutoDNS == 1);
			radioButtonManualDNS.Checked = !radioButtonAutoDNS.Checked;
			// Here -1 disables the manual DNS choice instead.
			if (wifi.bAutoDNS == -1)
			{
				radioButtonManualDNS.Enabled = false;
			}
			if (!radioButtonAutoDNS.Checked)
			{
				textBoxDNS1.Text = wifi.szDNS1;
				textBoxDNS2.Text = wifi.szDNS2;
			}
		}

		/// <summary>
		/// Stops at the first failing field, shows one message and returns false. It does not
		/// change any field.
		/// </summary>
		public bool checkValid()
		{
			// Manual DNS needs at least one of the two servers. Manual addressing needs all three
			// fields.
			if (radioButtonManualDNS.Checked && textBoxDNS1.Text.Length == 0 && textBoxDNS2.Text.Length == 0)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "域名服务器地址为空"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (radioButtonManualIP.Checked)
			{
				// Only emptiness is checked, not the form of an address, so text such as "abc"
				// passes.
				if (textBoxIP.Text.Length == 0)
				{
					SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "IP地址为空"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
					return false;
				}
				if (textBoxMask.Text.Length == 0)
				{
					SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "IP地址掩码为空"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
					return false;
				}
				if (textBoxGateway.Text.Length == 0)
				{
					SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "网关地址为空"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
					return false;
				}
			}
			// Limits count UTF-8 bytes, not characters. Eleven Chinese characters are 33 bytes, so
			// such an SSID fails the 32 limit. These checks run even for disabled fields.
			if (Encoding.UTF8.GetByteCount(textBoxSSID.Text) > 32)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "SSID超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxWEPKey1.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "WEP 1超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxWEPKey2.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "WEP 2超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxWEPKey3.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "WEP 3超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxWEPKey4.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "WEP 4超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxWPAKey.Text) > 64)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "WPA超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			// The address boxes have MaxLength 15, while this check allows up to 16 bytes.
			if (Encoding.UTF8.GetByteCount(textBoxIP.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "IP超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxMask.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "IP地址掩码超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxGateway.Text) > 16)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "网关地址超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			// The DNS boxes allow 128 characters but this counts bytes. For example, 50 Chinese
			// characters are 150 bytes and fail.
			if (Encoding.UTF8.GetByteCount(textBoxDNS1.Text) > 128)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "域名服务器地址1超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			if (Encoding.UTF8.GetByteCount(textBoxDNS2.Text) > 128)
			{
				SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "域名服务器地址2超长"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This does no validation of its own; checkValid is separate. Address and DNS fields are
		/// copied only in manual mode and otherwise stay at their default values.
		/// </summary>
		public SelraRix.GARNEMEX_PUCFG_WifiGeneral getGeneral()
		{
			SelraRix.GARNEMEX_PUCFG_WifiGeneral result = default(SelraRix.GARNEMEX_PUCFG_WifiGeneral);
			result.szSSID = textBoxSSID.Text;
			// Like iCryptType, this is -1 when nothing was ever selected.
			result.iSecurityType = comboBoxSecurityType.SelectedIndex;
			// SelectedIndex is -1 when nothing was ever selected.
			result.iCryptType = comboBoxEncryType.SelectedIndex;
			result.szWEPKey1 = textBoxWEPKey1.Text;
			result.szWEPKey2 = textBoxWEPKey2.Text;
			result.szWEPKey3 = textBoxWEPKey3.Text;
			result.szWEPKey4 = textBoxWEPKey4.Text;
			result.szWPAKey = textBoxWPAKey.Text;
			result.bDHCP = (radioButtonAutoIp.Checked ? 1 : 0);
			result.bAutoDNS = (radioButtonAutoDNS.Checked ? 1 : 0);
			// The PPPoE box is hidden but still read, so its checked state is always sent.
			result.bPPPoE = (checkBoxUserPPPOE.Checked ? 1 : 0);
			// The fields left out here stay at the default of a string, so szIP, szNetMask,
			// szGateway, szDNS1 and szDNS2 come back null, not empty, in automatic mode.
			if (radioButtonManualIP.Checked)
			{
				result.szIP = textBoxIP.Text;
				result.szNetMask = textBoxMask.Text;
				result.szGateway = textBoxGateway.Text;
			}
			if (radioButtonManualDNS.Checked)
			{
				result.szDNS1 = textBoxDNS1.Text;
				result.szDNS2 = textBoxDNS2.Text;
			}
			return result;
		}

		/// <summary>
		/// All five key boxes are switched together. The SSID box is never masked. The designer
		/// also sets '*', so unchecking restores the starting state.
		/// </summary>
		private void checkBoxShowPsw_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxShowPsw.Checked)
			{
				// A PasswordChar of '\0' turns masking off and shows the keys as plain text.
				textBoxWPAKey.PasswordChar = '\0';
				textBoxWEPKey1.PasswordChar = '\0';
				textBoxWEPKey2.PasswordChar = '\0';
				textBoxWEPKey3.PasswordChar = '\0';
				textBoxWEPKey4.PasswordChar = '\0';
			}
			else
			{
				textBoxWPAKey.PasswordChar = '*';
				textBoxWEPKey1.PasswordChar = '*';
				textBoxWEPKey2.PasswordChar = '*';
				textBoxWEPKey3.PasswordChar = '*';
				textBoxWEPKey4.PasswordChar = '*';
			}
		}

		/// <summary>
		/// Each automatic/manual pair sits in different containers, so Windows Forms does not make
		/// them mutually exclusive. These handlers mirror each pair by hand. The recursion stops
		/// because a value that is reassigned unchanged raises no further CheckedChanged.
		/// </summary>
		private void radioButtonAutoIp_CheckedChanged(object sender, EventArgs e)
		{
			radioButtonManualIP.Checked = !radioButtonAutoIp.Checked;
		}

		/// <summary>
		/// Example when the user picks AutoIp: its handler sets ManualIP to false. This handler
		/// then sets AutoIp to true, which is unchanged, so the chain stops, and it disables the
		/// address boxes. Only this handler changes those boxes' Enabled state, so the AutoIp
		/// handler depends on this chain.
		/// </summary>
		private void radioButtonManualIP_CheckedChanged(object sender, EventArgs e)
		{
			radioButtonAutoIp.Checked = !radioButtonManualIP.Checked;
			if (radioButtonManualIP.Checked)
			{
				textBoxIP.Enabled = true;
				textBoxMask.Enabled = true;
				textBoxGateway.Enabled = true;
			}
			else
			{
				textBoxIP.Enabled = false;
				textBoxMask.Enabled = false;
				textBoxGateway.Enabled = false;
			}
		}

		private void radioButtonAutoDNS_CheckedChanged(object sender, EventArgs e)
		{
			radioButtonManualDNS.Checked = !radioButtonAutoDNS.Checked;
		}

		/// <summary>
		/// Works like the IP pair: only this handler enables or disables the two DNS boxes.
		/// </summary>
		private void radioButtonManualDNS_CheckedChanged(object sender, EventArgs e)
		{
			radioButtonAutoDNS.Checked = !radioButtonManualDNS.Checked;
			if (radioButtonManualDNS.Checked)
			{
				textBoxDNS1.Enabled = true;
				textBoxDNS2.Enabled = true;
			}
			else
			{
				textBoxDNS1.Enabled = false;
				textBoxDNS2.Enabled = false;
			}
		}

		/// <summary>
		/// Translation runs at Load, after InitializeComponent has set the built-in Chinese
		/// captions.
		/// </summary>
		private void PuConf_WifiGeneral_Load(object sender, EventArgs e)
		{
			ChangeLanguage();
		}

		/// <summary>
		/// Public and virtual. It translates the control's text first and then changes its font.
		/// </summary>
		public virtual void ChangeLanguage()
		{
			SelraRix.MultiLanguage.ReadConvertString(this);
			SelraRix.MultiLanguage.ChangeFont(this);
		}

		/// <summary>
		/// Called once from the constructor. It only hides these controls; setParam and getGeneral
		/// still use the PPPoE box.
		/// </summary>
		private void HideControls()
		{
			label8.Visible = false;
			checkBoxUserPPPOE.Visible = false;
		}

		/// <summary>
		/// components is disposed only when disposing is true. The base call runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control, suspends layout while setting positions, sizes, captions and
		/// limits, and wires the CheckedChanged and Load handlers. The address and DNS boxes start
		/// disabled with neither radio button checked, until setParam or a click triggers the
		/// handlers. Nesting matters: groupBox6 sits in groupBox2 next to radioButtonAutoIp, and
		/// groupBox1 sits in groupBox3 next to radioButtonAutoDNS. Each pair's two buttons
		/// therefore have different parents. The combo box item lists fixed here define the index
		/// values that setParam and getGeneral use.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButtonManualDNS = new System.Windows.Forms.RadioButton();
			this.radioButtonAutoIp = new System.Windows.Forms.RadioButton();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.textBoxGateway = new System.Windows.Forms.TextBox();
			this.textBoxMask = new System.Windows.Forms.TextBox();
			this.textBoxIP = new System.Windows.Forms.TextBox();
			this.radioButtonManualIP = new System.Windows.Forms.RadioButton();
			this.label15 = new System.Windows.Forms.Label();
			this.radioButtonAutoDNS = new System.Windows.Forms.RadioButton();
			this.checkBoxUserPPPOE = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxDNS2 = new System.Windows.Forms.TextBox();
			this.textBoxDNS1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxSSID = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxSecurityType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxWPAKey = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxWEPKey1 = new System.Windows.Forms.TextBox();
			this.textBoxWEPKey2 = new System.Windows.Forms.TextBox();
			this.textBoxWEPKey3 = new System.Windows.Forms.TextBox();
			this.textBoxWEPKey4 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBoxEncryType = new System.Windows.Forms.ComboBox();
			this.checkBoxShowPsw = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.net_current_status = new System.Windows.Forms.Label();
			this.textBox_net_current_status = new System.Windows.Forms.TextBox();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonManualDNS
			// 
			this.radioButtonManualDNS.AutoSize = true;
			this.radioButtonManualDNS.Location = new System.Drawing.Point(6, 0);
			this.radioButtonManualDNS.Name = "radioButtonManualDNS";
			this.radioButtonManualDNS.Size = new System.Drawing.Size(161, 16);
			this.radioButtonManualDNS.TabIndex = 13;
			this.radioButtonManualDNS.TabStop = true;
			this.radioButtonManualDNS.Text = "使用下面的DNS服务器地址";
			this.radioButtonManualDNS.UseVisualStyleBackColor = true;
			this.radioButtonManualDNS.CheckedChanged += new System.EventHandler(this.radioButtonManualDNS_CheckedChanged);
			// 
			// radioButtonAutoIp
			// 
			this.radioButtonAutoIp.AutoSize = true;
			this.radioButtonAutoIp.Location = new System.Drawing.Point(6, 20);
			this.radioButtonAutoIp.Name = "radioButtonAutoIp";
			this.radioButtonAutoIp.Size = new System.Drawing.Size(107, 16);
			this.radioButtonAutoIp.TabIndex = 15;
			this.radioButtonAutoIp.TabStop = true;
			this.radioButtonAutoIp.Text = "自动获取IP地址";
			this.radioButtonAutoIp.UseVisualStyleBackColor = true;
			this.radioButtonAutoIp.CheckedChanged += new System.EventHandler(this.radioButtonAutoIp_CheckedChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(38, 65);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(65, 12);
			this.label14.TabIndex = 4;
			this.label14.Text = "子网掩码：";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(10, 72);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(95, 12);
			this.label12.TabIndex = 10;
			this.label12.Text = "备用DNS服务器：";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(50, 35);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(53, 12);
			this.label13.TabIndex = 3;
			this.label13.Text = "IP地址：";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.textBoxGateway);
			this.groupBox6.Controls.Add(this.textBoxMask);
			this.groupBox6.Controls.Add(this.textBoxIP);
			this.groupBox6.Controls.Add(this.radioButtonManualIP);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Location = new System.Drawing.Point(0, 39);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(276, 118);
			this.groupBox6.TabIndex = 14;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "                    ";
			// 
			// textBoxGateway
			// 
			this.textBoxGateway.Enabled = false;
			this.textBoxGateway.Location = new System.Drawing.Point(109, 92);
			this.textBoxGateway.MaxLength = 15;
			this.textBoxGateway.Name = "textBoxGateway";
			this.textBoxGateway.Size = new System.Drawing.Size(161, 21);
			this.textBoxGateway.TabIndex = 8;
			// 
			// textBoxMask
			// 
			this.textBoxMask.Enabled = false;
			this.textBoxMask.Location = new System.Drawing.Point(109, 62);
			this.textBoxMask.MaxLength = 15;
			this.textBoxMask.Name = "textBoxMask";
			this.textBoxMask.Size = new System.Drawing.Size(161, 21);
			this.textBoxMask.TabIndex = 7;
			// 
			// textBoxIP
			// 
			this.textBoxIP.Enabled = false;
			this.textBoxIP.Location = new System.Drawing.Point(109, 32);
			this.textBoxIP.MaxLength = 15;
			this.textBoxIP.Name = "textBoxIP";
			this.textBoxIP.Size = new System.Drawing.Size(161, 21);
			this.textBoxIP.TabIndex = 6;
			// 
			// radioButtonManualIP
			// 
			this.radioButtonManualIP.AutoSize = true;
			this.radioButtonManualIP.Location = new System.Drawing.Point(6, 3);
			this.radioButtonManualIP.Name = "radioButtonManualIP";
			this.radioButtonManualIP.Size = new System.Drawing.Size(119, 16);
			this.radioButtonManualIP.TabIndex = 0;
			this.radioButtonManualIP.TabStop = true;
			this.radioButtonManualIP.Text = "使用下面的IP地址";
			this.radioButtonManualIP.UseVisualStyleBackColor = true;
			this.radioButtonManualIP.CheckedChanged += new System.EventHandler(this.radioButtonManualIP_CheckedChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(38, 95);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(65, 12);
			this.label15.TabIndex = 5;
			this.label15.Text = "默认网关：";
			// 
			// radioButtonAutoDNS
			// 
			this.radioButtonAutoDNS.AutoSize = true;
			this.radioButtonAutoDNS.Location = new System.Drawing.Point(6, 20);
			this.radioButtonAutoDNS.Name = "radioButtonAutoDNS";
			this.radioButtonAutoDNS.Size = new System.Drawing.Size(149, 16);
			this.radioButtonAutoDNS.TabIndex = 16;
			this.radioButtonAutoDNS.TabStop = true;
			this.radioButtonAutoDNS.Text = "自动获取DNS服务器地址";
			this.radioButtonAutoDNS.UseVisualStyleBackColor = true;
			this.radioButtonAutoDNS.CheckedChanged += new System.EventHandler(this.radioButtonAutoDNS_CheckedChanged);
			// 
			// checkBoxUserPPPOE
			// 
			this.checkBoxUserPPPOE.AutoSize = true;
			this.checkBoxUserPPPOE.Location = new System.Drawing.Point(255, 31);
			this.checkBoxUserPPPOE.Name = "checkBoxUserPPPOE";
			this.checkBoxUserPPPOE.Size = new System.Drawing.Size(72, 16);
			this.checkBoxUserPPPOE.TabIndex = 6;
			this.checkBoxUserPPPOE.Text = "使用拨号";
			this.checkBoxUserPPPOE.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(10, 36);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(95, 12);
			this.label19.TabIndex = 8;
			this.label19.Text = "首选DNS服务器：";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxDNS2);
			this.groupBox1.Controls.Add(this.textBoxDNS1);
			this.groupBox1.Controls.Add(this.radioButtonManualDNS);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Location = new System.Drawing.Point(0, 42);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 94);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "                          ";
			// 
			// textBoxDNS2
			// 
			this.textBoxDNS2.Enabled = false;
			this.textBoxDNS2.Location = new System.Drawing.Point(111, 69);
			this.textBoxDNS2.MaxLength = 128;
			this.textBoxDNS2.Name = "textBoxDNS2";
			this.textBoxDNS2.Size = new System.Drawing.Size(161, 21);
			this.textBoxDNS2.TabIndex = 14;
			// 
			// textBoxDNS1
			// 
			this.textBoxDNS1.Enabled = false;
			this.textBoxDNS1.Location = new System.Drawing.Point(111, 33);
			this.textBoxDNS1.MaxLength = 128;
			this.textBoxDNS1.Name = "textBoxDNS1";
			this.textBoxDNS1.Size = new System.Drawing.Size(161, 21);
			this.textBoxDNS1.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(156, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 18;
			this.label1.Text = "SSID：";
			// 
			// textBoxSSID
			// 
			this.textBoxSSID.Location = new System.Drawing.Point(203, 60);
			this.textBoxSSID.Name = "textBoxSSID";
			this.textBoxSSID.Size = new System.Drawing.Size(124, 21);
			this.textBoxSSID.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(194, 17);
			this.label2.TabIndex = 20;
			this.label2.Text = "安全类型：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxSecurityType
			// 
			this.comboBoxSecurityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSecurityType.FormattingEnabled = true;
			this.comboBoxSecurityType.Items.AddRange(new object[]
			{
				"OPEN",
				"SHARED",
				"WPA_PSK",
				"WPA2_PSK"
			});
			this.comboBoxSecurityType.Location = new System.Drawing.Point(203, 94);
			this.comboBoxSecurityType.Name = "comboBoxSecurityType";
			this.comboBoxSecurityType.Size = new System.Drawing.Size(124, 20);
			this.comboBoxSecurityType.TabIndex = 21;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 162);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(188, 18);
			this.label3.TabIndex = 22;
			this.label3.Text = "WPA密钥：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxWPAKey
			// 
			this.textBoxWPAKey.Location = new System.Drawing.Point(203, 162);
			this.textBoxWPAKey.MaxLength = 64;
			this.textBoxWPAKey.Name = "textBoxWPAKey";
			this.textBoxWPAKey.PasswordChar = '*';
			this.textBoxWPAKey.Size = new System.Drawing.Size(124, 21);
			this.textBoxWPAKey.TabIndex = 23;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(339, 63);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 24;
			this.label4.Text = "WEP密钥1：";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(339, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 25;
			this.label5.Text = "WEP密钥2：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(339, 133);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 26;
			this.label6.Text = "WEP密钥3：";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(339, 165);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 27;
			this.label7.Text = "WEP密钥4：";
			// 
			// textBoxWEPKey1
			// 
			this.textBoxWEPKey1.Location = new System.Drawing.Point(410, 60);
			this.textBoxWEPKey1.MaxLength = 16;
			this.textBoxWEPKey1.Name = "textBoxWEPKey1";
			this.textBoxWEPKey1.PasswordChar = '*';
			this.textBoxWEPKey1.Size = new System.Drawing.Size(124, 21);
			this.textBoxWEPKey1.TabIndex = 28;
			// 
			// textBoxWEPKey2
			// 
			this.textBoxWEPKey2.Location = new System.Drawing.Point(410, 94);
			this.textBoxWEPKey2.MaxLength = 16;
			this.textBoxWEPKey2.Name = "textBoxWEPKey2";
			this.textBoxWEPKey2.PasswordChar = '*';
			this.textBoxWEPKey2.Size = new System.Drawing.Size(124, 21);
			this.textBoxWEPKey2.TabIndex = 29;
			// 
			// textBoxWEPKey3
			// 
			this.textBoxWEPKey3.Location = new System.Drawing.Point(410, 128);
			this.textBoxWEPKey3.MaxLength = 16;
			this.textBoxWEPKey3.Name = "textBoxWEPKey3";
			this.textBoxWEPKey3.PasswordChar = '*';
			this.textBoxWEPKey3.Size = new System.Drawing.Size(124, 21);
			this.textBoxWEPKey3.TabIndex = 30;
			// 
			// textBoxWEPKey4
			// 
			this.textBoxWEPKey4.Location = new System.Drawing.Point(410, 162);
			this.textBoxWEPKey4.MaxLength = 16;
			this.textBoxWEPKey4.Name = "textBoxWEPKey4";
			this.textBoxWEPKey4.PasswordChar = '*';
			this.textBoxWEPKey4.Size = new System.Drawing.Size(124, 21);
			this.textBoxWEPKey4.TabIndex = 31;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(60, 30);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(173, 14);
			this.label8.TabIndex = 35;
			this.label8.Text = "动态IP地址获取协议设置";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(0, 61);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(127, 14);
			this.label9.TabIndex = 37;
			this.label9.Text = "安全认证";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.label11.Location = new System.Drawing.Point(60, 221);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(67, 14);
			this.label11.TabIndex = 41;
			this.label11.Text = "网络设置";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(3, 128);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(194, 21);
			this.label10.TabIndex = 42;
			this.label10.Text = "加密类型：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxEncryType
			// 
			this.comboBoxEncryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEncryType.FormattingEnabled = true;
			this.comboBoxEncryType.Items.AddRange(new object[]
			{
				"无",
				"WEP 40",
				"WEP 104",
				"TKIP",
				"AES"
			});
			this.comboBoxEncryType.Location = new System.Drawing.Point(203, 130);
			this.comboBoxEncryType.Name = "comboBoxEncryType";
			this.comboBoxEncryType.Size = new System.Drawing.Size(124, 20);
			this.comboBoxEncryType.TabIndex = 43;
			// 
			// checkBoxShowPsw
			// 
			this.checkBoxShowPsw.AutoSize = true;
			this.checkBoxShowPsw.Location = new System.Drawing.Point(456, 189);
			this.checkBoxShowPsw.Name = "checkBoxShowPsw";
			this.checkBoxShowPsw.Size = new System.Drawing.Size(72, 16);
			this.checkBoxShowPsw.TabIndex = 44;
			this.checkBoxShowPsw.Text = "查看密码";
			this.checkBoxShowPsw.UseVisualStyleBackColor = true;
			this.checkBoxShowPsw.CheckedChanged += new System.EventHandler(this.checkBoxShowPsw_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.groupBox6);
			this.groupBox2.Controls.Add(this.radioButtonAutoIp);
			this.groupBox2.Location = new System.Drawing.Point(140, 241);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(292, 162);
			this.groupBox2.TabIndex = 45;
			this.groupBox2.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.groupBox1);
			this.groupBox3.Controls.Add(this.radioButtonAutoDNS);
			this.groupBox3.Location = new System.Drawing.Point(140, 406);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(292, 136);
			this.groupBox3.TabIndex = 46;
			this.groupBox3.TabStop = false;
			// 
			// net_current_status
			// 
			this.net_current_status.AutoSize = true;
			this.net_current_status.Location = new System.Drawing.Point(138, 223);
			this.net_current_status.Name = "net_current_status";
			this.net_current_status.Size = new System.Drawing.Size(65, 12);
			this.net_current_status.TabIndex = 102;
			this.net_current_status.Text = "当前状态：";
			// 
			// textBox_net_current_status
			// 
			this.textBox_net_current_status.Enabled = false;
			this.textBox_net_current_status.Location = new System.Drawing.Point(200, 220);
			this.textBox_net_current_status.MaxLength = 31;
			this.textBox_net_current_status.Name = "textBox_net_current_status";
			this.textBox_net_current_status.ReadOnly = true;
			this.textBox_net_current_status.Size = new System.Drawing.Size(165, 21);
			this.textBox_net_current_status.TabIndex = 103;
			// 
			// PuConf_WifiGeneral
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.Controls.Add(this.textBox_net_current_status);
			this.Controls.Add(this.net_current_status);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.checkBoxShowPsw);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBoxEncryType);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBoxWEPKey4);
			this.Controls.Add(this.textBoxSSID);
			this.Controls.Add(this.textBoxWEPKey3);
			this.Controls.Add(this.checkBoxUserPPPOE);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBoxWEPKey2);
			this.Controls.Add(this.comboBoxSecurityType);
			this.Controls.Add(this.textBoxWEPKey1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBoxWPAKey);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Name = "PuConf_WifiGeneral";
			this.Size = new System.Drawing.Size(728, 548);
			this.Load += new System.EventHandler(this.PuConf_WifiGeneral_Load);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
