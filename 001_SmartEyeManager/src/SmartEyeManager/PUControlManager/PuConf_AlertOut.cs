/*
 * Alarm-output page built on PuConfStructPage. showAlertOut clears the grid and requests the
 * current device's alarm-output configuration, and onGetAlertOut shows the reply only when it
 * matches that device and index. apply parses the edited grid and sends it back through
 * applyStruct.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备报警输出的配置页。
    /// </summary>
    public class PuConf_AlertOut : PuConfStructPage
    {
        public PuConf_AlertOut(ManagerGlobalParam globalParam)
            : base(globalParam, "报警输出")
        {
            Name = "PuConf_AlertOut";
        }

        /// <summary>
        /// 向设备请求报警输出配置，返回后由onGetAlertOut显示。
        /// </summary>
        public void showAlertOut()
        {
            clearStruct();
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The request is asynchronous; the grid is filled later by onGetAlertOut.
            BVSDKAdapter.ManagedLayer_CuGetPuAlertOut(m_globalParam.garnemexSdkHandle, m_pu.parent.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex);
        }

        public void onGetAlertOut(CuSession.Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
            if (isCurrent(pu, device))
            {
                showStruct(alertOut);
            }
        }

        protected override void apply()
        {
            object value = readStruct();
            if (value != null)
            {
                // readStruct returns null on a bad cell, so nothing is sent unless every row
                // parsed.
                applyStruct(value, ptr => BVSDKAdapter.ManagedLayer_CuSetPuAlertOut(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, ptr));
            }
        }
    }
}
