/*
 * Shows and edits one device's Ethernet settings: PPPoE dial-up, automatic or static IP, and
 * automatic or assigned DNS. setPu picks the device, and onGetEthernetInfo fills the controls from
 * the first entry in that device's Ethernet info, but only when the ids match. applyConfig runs
 * paramValidCheck, builds a GARNEMEX_PUCFG_Ethernet from the controls, copies it to unmanaged
 * memory and hands it to ManagedLayer_CuSetPuEthernet. Each pair of radio buttons sits in a
 * different group box, so the CheckedChanged handlers keep the pairs exclusive and enable the
 * matching text boxes.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using System.Runtime.InteropServices;
using System.Text;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_Ethernet : UserControl
    {
        /// <summary>
        /// Shared application state; it supplies the session, the SDK handle and the message-box
        /// interface used by applyConfig.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Set only by setPu; while it is null, onGetEthernetInfo ignores every call and
        /// applyConfig returns false.
        /// </summary>
        private SelraRix.CuSession.Pu m_currentPu;

        public PuConf_Ethernet(ManagerGlobalParam global)
        {
            m_globalParam = global;
            InitializeComponent();
            // Must follow InitializeComponent, because the status controls are created there.
            HideControls();
        }

        private void HideControls()
        {
            net_current_status.Visible = false;
            textBox_net_current_status.Visible = false;
        }

        /// <summary>
        /// Only records the device; the controls change when onGetEthernetInfo later delivers data
        /// whose id matches this one.
        /// </summary>
        public void setPu(SelraRix.CuSession.Pu pu)
        {            
            m_currentPu = pu;
        }

        public void onGetEthernetInfo(SelraRix.CuSession.Pu pu)
        {
            // The id match ignores case, so data for "AB01" is accepted while "ab01" is selected;
            // data for any other device is dropped.
            if (m_currentPu == null || !m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            // With no info entries, the controls keep their previous contents.
            if (pu.etherNet.deviceInfo.Count == 0)
            {
                return;
            }

            // Only the first entry is used; an entry of another type makes this cast throw
            // InvalidCastException.
            GARNEMEX_PUCFG_Ethernet pucfg_eth = (GARNEMEX_PUCFG_Ethernet)pu.etherNet.deviceInfo[0];

            // The raw status string is both the lookup key and the fallback text.
            textBox_net_current_status.Text = SelraRix.MultiLanguage.ConvertString("PuConf_Ethernet", pucfg_eth.ethernetStatus, pucfg_eth.ethernetStatus);
            if (!Enabled)
            {
                Enabled = true;
            }

            // A flag of 1 checks the box and -1 leaves it unchecked and disabled; any other value
            // leaves it unchecked but editable. Checking it fires its handler, which enables the
            // name and password boxes.
            checkBoxUsePPPOE.Checked = (pucfg_eth.bPPPoE == 1);
            checkBoxUsePPPOE.Enabled = true;
            if (pucfg_eth.bPPPoE == -1)
            {
                checkBoxUsePPPOE.Enabled = false;
            }
            // When PPPoE is off, the name and password boxes keep whatever they held before.
            if (checkBoxUsePPPOE.Checked)
            {
                textBoxPPPOEName.Text = pucfg_eth.szPPPoEUserName;
                textBoxPPPOEPassword.Text = pucfg_eth.szPPPoEPassword;
            }

            // bDHCP of -1 unchecks and disables the automatic option, so the static option is
            // selected and the address boxes become editable.
            radioButtonAutoIp.Checked = (pucfg_eth.bDHCP == 1);
            radioButtonAutoIp.Enabled = true;
            radioButtonAssigndIp.Checked = !radioButtonAutoIp.Checked;
            if (pucfg_eth.bDHCP == -1)
            {
                radioButtonAutoIp.Enabled = false;
            }
            if (!radioButtonAutoIp.Checked)
            {
                textBoxIPAddr.Text = pucfg_eth.szIP;
                textBoxIPGateway.Text = pucfg_eth.szGateway;
                textBoxIPMask.Text = pucfg_eth.szNetMask;
            }

            // When neither PPPoE nor DHCP is available, automatic DNS is forced off and disabled
            // and both servers are loaded. For example, bPPPoE=-1, bDHCP=-1, bAutoDNS=1 still
            // shows assigned DNS.
            if (pucfg_eth.bPPPoE == -1 && pucfg_eth.bDHCP == -1)
            {
                radioButtonAutoDNS.Checked = false;
                radioButtonAutoDNS.Enabled = false;
                textBoxDns1.Text = pucfg_eth.szDNS1;
                textBoxDns2.Text = pucfg_eth.szDNS2;
            }
            else
            {
                radioButtonAutoDNS.Enabled = true;
                radioButtonAutoDNS.Checked = (pucfg_eth.bAutoDNS == 1);
                if (!radioButtonAutoDNS.Checked)
                {
                    textBoxDns1.Text = pucfg_eth.szDNS1;
                    textBoxDns2.Text = pucfg_eth.szDNS2;
                }
            }

            // CheckedChanged fires only when a value changes, so this explicit assignment keeps
            // the pair consistent even when radioButtonAutoDNS kept its old state.
            radioButtonAssignDNS.Checked = !radioButtonAutoDNS.Checked;
        }

        /// <summary>
        /// Returns false when there is no default session, no device or no device entries, or when
        /// validation fails. A failed SDK call is reported through a warning box, not through the
        /// return value.
        /// </summary>
        public bool applyConfig()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentPu == null ||
                m_currentPu.etherNet.DeviceCount == 0)
            {
                return false;
            }

            if (!paramValidCheck())
            {
                return false;
            }

            // The struct is new, so the fields of sections the user did not choose keep their
            // default values. Each flag is written as 1 or 0, never -1.
            GARNEMEX_PUCFG_Ethernet pucfg_eth = new GARNEMEX_PUCFG_Ethernet();
            pucfg_eth.bDHCP = radioButtonAutoIp.Checked ? 1 : 0;
            pucfg_eth.bPPPoE = checkBoxUsePPPOE.Checked ? 1 : 0;
            pucfg_eth.bAutoDNS = radioButtonAutoDNS.Checked ? 1 : 0;
            if (radioButtonAssigndIp.Checked)
            {
                pucfg_eth.szIP = textBoxIPAddr.Text;
                pucfg_eth.szGateway = textBoxIPGateway.Text;
                pucfg_eth.szNetMask = textBoxIPMask.Text;
            }
            if (radioButtonAssignDNS.Checked)
            {
                pucfg_eth.szDNS1 = textBoxDns1.Text;
                pucfg_eth.szDNS2 = textBoxDns2.Text;
            }
            if (checkBoxUsePPPOE.Checked)
            {
                pucfg_eth.szPPPoEUserName = textBoxPPPOEName.Text;
                pucfg_eth.szPPPoEPassword = textBoxPPPOEPassword.Text;
            }

            // Allocates an unmanaged buffer the size of the struct and copies the struct into it;
            // fDeleteOld is false because the buffer holds no previous struct.
            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Ethernet)));
            Marshal.StructureToPtr(pucfg_eth, intPtr, false);
            
            // The device id is passed as UTF-8 bytes together with the SDK handle and the session.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuEthernet(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), intPtr)))
            {
                string showMsg = MultiLanguage.ConvertString("PuConf_Ethernet", "CONF_EQUIPMENT_FAIL_MSG", "配置设备以太网失败");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(showMsg), CuToInterface.SHOW_MSG_TYPE.SMT_WARNING);
                Marshal.FreeHGlobal(intPtr);
            }

            return true;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, showing its message. The
        /// automatic DNS rule is skipped when that option is disabled, which is the case where both
        /// PPPoE and DHCP are unavailable.
        /// </summary>
        private bool paramValidCheck()
        {
            if (radioButtonAutoDNS.Checked && radioButtonAutoDNS.Enabled && 
                !radioButtonAutoIp.Checked && !checkBoxUsePPPOE.Checked)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ATUO_DNS_DESC", "自动DNS仅在自动获取IP或使能PPPOE时才有效");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (checkBoxUsePPPOE.Checked && textBoxPPPOEName.Text.Length == 0)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PPPOE_USERNAME_NULL", "PPPOE用户名不能为空");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (radioButtonAssigndIp.Checked)
            {
                if (textBoxIPAddr.Text.Length == 0)
                {
                    string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "IP_NULL", "IP地址不能为空");
                    CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;

                }
                if (textBoxIPGateway.Text.Length == 0)
                {
                    string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GATEWAY_IP_NULL", "网关IP地址不能为空");
                    CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;

                }
                if (textBoxIPMask.Text.Length == 0)
                {
                    string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "IP_MASKCODE_NULL", "IP地址掩码不能为空");
                    CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }
            }
            // An assigned DNS setup needs at least one of the two servers; either one alone
            // passes.
            if (radioButtonAssignDNS.Checked && textBoxDns1.Text.Length == 0 && textBoxDns2.Text.Length == 0)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DNS_SERVER_NULL", "DNS服务器不能为空");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxIPAddr.Text) > 16)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "IP_ILLEGAL", "指定的IP地址不合法");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }

            if (Encoding.UTF8.GetByteCount(textBoxIPGateway.Text) > 16)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GATEWAY_ILLEGAL", "指定的网关地址不合法");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxIPMask.Text) > 16)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "IP_MASK_ILLEGAL", "指定的地址掩码不合法");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDns1.Text) > 128)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DNS_IP_ILLEGAL_1", "指定的DNS 1地址不合法");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxDns2.Text) > 128)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "DNS_IP_ILLEGAL_2", "指定的DNS 2地址不合法");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxPPPOEName.Text) > 64)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PPPOE_USRENAME_LONG", "指定的PPPOE用户名超长");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            if (Encoding.UTF8.GetByteCount(textBoxPPPOEPassword.Text) > 64)
            {
                string errorMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PPPOE_PWD_LONG", "指定的PPPOE密码超长");
                CuToInterface.showWinMsgBox(errorMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both PPPoE boxes follow the check box, so they are editable only while dial-up is on.
        /// </summary>
        private void checkBoxUsePPPOE_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPPPOEPassword.Enabled = textBoxPPPOEName.Enabled = checkBoxUsePPPOE.Checked;
        }

        /// <summary>
        /// The handlers for this pair call each other; the chain ends because assigning a value a
        /// button already has does not raise CheckedChanged.
        /// </summary>
        private void radioButtonAutoIp_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonAssigndIp.Checked = !radioButtonAutoIp.Checked;            
        }

        /// <summary>
        /// Only this handler changes the address boxes; the automatic handler reaches it by
        /// changing this button.
        /// </summary>
        private void radioButtonAssigndIp_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonAutoIp.Checked = !radioButtonAssigndIp.Checked;

            textBoxIPMask.Enabled = textBoxIPGateway.Enabled = textBoxIPAddr.Enabled =
                radioButtonAssigndIp.Checked;
        }

        /// <summary>
        /// This pair works like the IP pair, with the server boxes handled by the assigned-DNS
        /// handler.
        /// </summary>
        private void radioButtonAutoDNS_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonAssignDNS.Checked = !radioButtonAutoDNS.Checked;
        }

        private void radioButtonAssignDNS_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonAutoDNS.Checked = !radioButtonAssignDNS.Checked;
            textBoxDns1.Enabled = textBoxDns2.Enabled = radioButtonAssignDNS.Checked;
        }

        /// <summary>
        /// Translation and font changes are applied again on every repaint of the panel.
        /// </summary>
        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);

            // The tooltips repeat the translated label texts, which can be cut off in these
            // fixed-size labels.
            toolTip1.SetToolTip(label49, label49.Text);
            toolTip1.SetToolTip(label50, label50.Text);
            toolTip1.SetToolTip(label35, label35.Text);
            toolTip1.SetToolTip(label36, label36.Text);
            toolTip1.SetToolTip(label37, label37.Text);
            toolTip1.SetToolTip(label48, label48.Text);

        }
    }
}
