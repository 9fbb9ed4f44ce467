/*
 * A device's Wi-Fi page: an enable checkbox above a PuConf_WifiGeneral parameter panel. setPu
 * picks the device. onGetPuWifi fills the controls from that device's first Wi-Fi entry.
 * applyConfig copies the controls back into that entry, marshals it to unmanaged memory and sends
 * it through the SDK.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备Wi-Fi的配置页：启用开关和Wi-Fi参数（PuConf_WifiGeneral）。
    /// </summary>
    public class PuConf_Wifi : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private CuSession.Pu m_currentPu;
        private CheckBox checkBoxEnable;
        private PuConf_WifiGeneral puConf_WifiGeneral;

        public PuConf_Wifi(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.checkBoxEnable = new CheckBox();
            this.puConf_WifiGeneral = new PuConf_WifiGeneral();
            this.SuspendLayout();
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new Point(10, 8);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Text = "启用Wi-Fi";
            this.puConf_WifiGeneral.Location = new Point(0, 32);
            this.puConf_WifiGeneral.Name = "puConf_WifiGeneral";
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.puConf_WifiGeneral);
            this.Name = "PuConf_Wifi";
            this.Size = new Size(560, 460);
            this.Load += new EventHandler(this.PuConf_Wifi_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void setPu(CuSession.Pu pu)
        {
            m_currentPu = pu;
        }

        public void onGetPuWifi(CuSession.Pu pu)
        {
            // 只显示当前设备的第一个Wi-Fi配置
            if (m_currentPu == null || !m_currentPu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase)
                || pu.wifiNet.deviceInfo.Count == 0)
            {
                return;
            }
            GARNEMEX_PUCFG_Wifi wifi = (GARNEMEX_PUCFG_Wifi)pu.wifiNet.deviceInfo[0];
            // The device reports enablement as an integer, and only the value 1 ticks the box.
            checkBoxEnable.Checked = wifi.bEnable == 1;
            puConf_WifiGeneral.setParam(wifi.stGeneral);
            Enabled = true;
        }

        public bool applyConfig()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_currentPu == null || m_currentPu.wifiNet.deviceInfo.Count == 0)
            {
                return false;
            }
            // Invalid parameters stop the method before anything is changed and return false, as a
            // missing session, device or entry does.
            if (!puConf_WifiGeneral.checkValid())
            {
                return false;
            }
            GARNEMEX_PUCFG_Wifi wifi = (GARNEMEX_PUCFG_Wifi)m_currentPu.wifiNet.deviceInfo[0];
            // The checkbox is written back as 1 or 0, matching how onGetPuWifi reads it.
            wifi.bEnable = checkBoxEnable.Checked ? 1 : 0;
            wifi.stGeneral = puConf_WifiGeneral.getGeneral();
            // The buffer is sized with Marshal.SizeOf of the struct type. StructureToPtr is passed
            // false because the fresh buffer has no earlier contents to release.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_Wifi)));
            Marshal.StructureToPtr(wifi, ptr, false);
            // When the SDK reports failure, the buffer is freed and a message box is shown. The
            // method still returns true, because only the checks before sending return false.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuWifi(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_currentPu.id), ptr)))
            {
                Marshal.FreeHGlobal(ptr);
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "配置设备Wi-Fi失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
            }
            return true;
        }

        private void PuConf_Wifi_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
