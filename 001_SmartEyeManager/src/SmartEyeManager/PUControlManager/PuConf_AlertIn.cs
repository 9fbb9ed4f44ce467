/*
 * Alarm-input page built on PuConfStructPage. showAlertIn clears the grid and asks the SDK for the
 * current device's alarm-input configuration. onGetAlertIn shows the reply only when it is for the
 * same device and index, and apply parses the grid and sends the edited structure back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备报警输入的配置页。
    /// </summary>
    public class PuConf_AlertIn : PuConfStructPage
    {
        public PuConf_AlertIn(ManagerGlobalParam globalParam)
            : base(globalParam, "报警输入")
        {
            Name = "PuConf_AlertIn";
        }

        /// <summary>
        /// 向设备请求报警输入配置，返回后由onGetAlertIn显示。
        /// </summary>
        public void showAlertIn()
        {
            clearStruct();
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The request is asynchronous: nothing appears until onGetAlertIn receives the reply.
            BVSDKAdapter.ManagedLayer_CuGetPuAlertIn(m_globalParam.garnemexSdkHandle, m_pu.parent.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, 0);
        }

        public void onGetAlertIn(CuSession.Pu pu, int device, GARNEMEX_PUCFG_AlertIn alertIn)
        {
            if (isCurrent(pu, device))
            {
                showStruct(alertIn);
            }
        }

        protected override void apply()
        {
            object value = readStruct();
            if (value != null)
            {
                // The set goes through the default session, whereas the get used the device's
                // parent session.
                applyStruct(value, ptr => BVSDKAdapter.ManagedLayer_CuSetPuAlertIn(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, ptr));
            }
        }
    }
}
