/*
 * Audio-input page built on PuConfStructPage. showAudioIn clears the grid and requests the current
 * device's audio-input configuration, and onGetAudioIn shows the reply only when it belongs to
 * that device and index. apply parses the edited grid and sends it back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备音频输入的配置页。
    /// </summary>
    public class PuConf_AudioIn : PuConfStructPage
    {
        public PuConf_AudioIn(ManagerGlobalParam globalParam)
            : base(globalParam, "音频输入")
        {
            Name = "PuConf_AudioIn";
        }

        /// <summary>
        /// 向设备请求音频输入配置，返回后由onGetAudioIn显示。
        /// </summary>
        public void showAudioIn()
        {
            clearStruct();
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The request is asynchronous: the page stays disabled until onGetAudioIn shows the
            // reply.
            BVSDKAdapter.ManagedLayer_CuGetPuAudioIn(m_globalParam.garnemexSdkHandle, m_pu.parent.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex);
        }

        public void onGetAudioIn(CuSession.Pu pu, int device, GARNEMEX_PUCFG_AudioIn audioIn)
        {
            if (isCurrent(pu, device))
            {
                showStruct(audioIn);
            }
        }

        protected override void apply()
        {
            object value = readStruct();
            if (value != null)
            {
                // The set uses the default session, while the get used the device's parent
                // session.
                applyStruct(value, ptr => BVSDKAdapter.ManagedLayer_CuSetPuAudioIn(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, ptr));
            }
        }
    }
}
