/*
 * Peripheral-hardware page that lives inside its own TabPage and hides its Apply button; the owner
 * adds or removes that tab and calls applyLightInfo from its own button. When a device's hardware
 * list arrives, the entries are copied into an array and shown as one row per element field.
 * applyLightInfo marshals the edited array into one contiguous unmanaged block for the SDK.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备外设（补光灯、红外灯、风扇等）的配置，作为设备信息页中的一个标签页；由设备信息页的配置按钮应用。
    /// </summary>
    public class PuConf_Infrared : PuConfStructPage
    {
        public TabPage tabPageMiscHardware;

        public PuConf_Infrared(ManagerGlobalParam globalParam)
            : base(globalParam, "外设")
        {
            Name = "PuConf_Infrared";
            // Hidden because applying goes through applyLightInfo, which is called from outside.
            buttonApply.Visible = false;
            tabPageMiscHardware = new TabPage(labelTitle.Text);
            tabPageMiscHardware.Name = "tabPageMiscHardware";
            Dock = DockStyle.Fill;
            // The page fills its own tab page, so the tab's size sets the grid's size.
            tabPageMiscHardware.Controls.Add(this);
        }

        public void addTabPages_Infrared(TabControl tabControl)
        {
            // The Contains check keeps repeated calls from adding the tab twice.
            if (!tabControl.TabPages.Contains(tabPageMiscHardware))
            {
                tabControl.TabPages.Add(tabPageMiscHardware);
            }
        }

        public void clearTabPages_Infrared(TabControl tabControl)
        {
            tabControl.TabPages.Remove(tabPageMiscHardware);
        }

        public void onGetPuMiscHardwareInfo(CuSession.Pu pu)
        {
            // A device of -1 accepts any device index, and an empty hardware list leaves the grid
            // unchanged.
            if (!isCurrent(pu, -1) || pu.MiscHardware.deviceInfo.Count == 0)
            {
                return;
            }
            GARNEMEX_PUCFG_MiscHardware[] hardware = new GARNEMEX_PUCFG_MiscHardware[pu.MiscHardware.deviceInfo.Count];
            pu.MiscHardware.deviceInfo.CopyTo(hardware);
            showStruct(hardware);
        }

        /// <summary>
        /// 把修改后的外设参数发给设备。
        /// </summary>
        public void applyLightInfo()
        {
            GARNEMEX_PUCFG_MiscHardware[] hardware = readStruct() as GARNEMEX_PUCFG_MiscHardware[];
            if (hardware == null || hardware.Length == 0 || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            int size = Marshal.SizeOf(typeof(GARNEMEX_PUCFG_MiscHardware));
            // One buffer holds all elements back to back; for example, 3 entries of size s sit at
            // offsets 0, s and 2s.
            IntPtr ptr = Marshal.AllocHGlobal(size * hardware.Length);
            for (int i = 0; i < hardware.Length; i++)
            {
                Marshal.StructureToPtr(hardware[i], ptr + i * size, false);
            }
            // The element count is passed together with the pointer.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuMiscHardwareInfo(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), hardware.Length, ptr)))
            {
                Marshal.FreeHGlobal(ptr);
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设置外设信息失败")),
                    CuToInterface.SHOW_MSG_TYPE.SHOW);
            }
        }
    }
}
