/*
 * Audio-output page built on PuConfStructPage. showAudioOut clears the grid and requests the
 * current device's audio-output configuration, and onGetAudioOut shows the reply only when it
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
    /// 设备音频输出的配置页。
    /// </summary>
    public class PuConf_AudioOut : PuConfStructPage
    {
        public PuConf_AudioOut(ManagerGlobalParam globalParam)
            : base(globalParam, "音频输出")
        {
            Name = "PuConf_AudioOut";
        }

        /// <summary>
        /// 向设备请求音频输出配置，返回后由onGetAudioOut显示。
        /// </summary>
        public void showAudioOut()
        {
            clearStruct();
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The request is asynchronous; onGetAudioOut fills the grid later.
            BVSDKAdapter.ManagedLayer_CuGetPuAudioOut(m_globalParam.garnemexSdkHandle, m_pu.parent.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex);
        }

        public void onGetAudioOut(CuSession.Pu pu, int device, GARNEMEX_PUCFG_AudioOut audioOut)
        {
            if (isCurrent(pu, device))
            {
                showStruct(audioOut);
            }
        }

        protected override void apply()
        {
            object value = readStruct();
            if (value != null)
            {
                // Nothing is sent when any row failed to parse, because readStruct then returns
                // null.
                applyStruct(value, ptr => BVSDKAdapter.ManagedLayer_CuSetPuAudioOut(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, ptr));
            }
        }
    }
}
