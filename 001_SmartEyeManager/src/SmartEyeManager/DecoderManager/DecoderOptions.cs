/*
 * Shows a decoder's option set in a settings panel, lets the user edit it, and sends the edited
 * values back to the device. One of the two GetDecoderOptions overloads loads controls from a
 * GARNEMEX_DECCFG_Options value. The other does the same from a CDecoderDevice and also remembers
 * that device. SetDecoderOptions builds a new options value from the controls, copies it into
 * unmanaged memory, and queues a command whose callback, setDecoderDeviceOptions, passes that
 * memory to the SDK. The CheckedChanged handlers keep each retry-count spinner enabled only while
 * its "assign count" radio button is selected.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.NetworkCmdSend;
using static SelraRix.CDecoderManage;
using static SelraRix.Event;
using static SelraRix.CuToInterface;

namespace SmartEyeManager.DecoderManager
{
    public partial class DecoderOptions : UserControl
    {
        /// <summary>
        /// Provides the command sender, the default session, the SDK handle and the message-box
        /// interface used when saving.
        /// </summary>
        private ManagerGlobalParam m_globalParam = null;
        // 解码器设备
        private CDecoderDevice m_decoderDevice = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globalParam"></param>
        public DecoderOptions(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        /// <summary>
        /// 得到解码器选项参数
        /// </summary>
        /// <param name="decoderOptions"></param>
        public void GetDecoderOptions(GARNEMEX_DECCFG_Options decoderOptions)
        {
            // 会话命令超时时间
            if (decoderOptions.iTimeOut >= 0)
            {
                // The other numeric fields are range-checked against the spinner limits set in the
                // designer, but this one is only checked for being non-negative.
                this.numericUpDownExTimeOut.Value = decoderOptions.iTimeOut;
            }
            // Retry counts use a three-way encoding: 0 selects "always retry", -1 selects "no
            // retry", and a positive number selects "assign count" and fills the spinner. For
            // example, 3 checks the assign button, enables the spinner and shows 3. Any other
            // negative value leaves the radio buttons and spinner as they were.
            if (decoderOptions.iSMSRetryCount == 0)
            {
                // 服务器断线重连试
                this.radioButtonAlwaysRetrying.Checked = true;
                this.numericUpDownExSMSRetryCount.Enabled = false;
            }
            else if (-1 == decoderOptions.iSMSRetryCount)
            {
                // 不断线重连
                this.radioButtonNoneRetrying.Checked = true;
                this.numericUpDownExSMSRetryCount.Enabled = false;
            }
            else if (decoderOptions.iSMSRetryCount > 0)
            {
                // 指定服务器断线重连次数
                this.radioButtonAssignRetryCount.Checked = true;
                // Checking the radio button above already fires its CheckedChanged handler, which
                // enables the spinner. The value is set after the check so that no handler can
                // reset it to 0 afterwards.
                this.numericUpDownExSMSRetryCount.Enabled = true;
                this.numericUpDownExSMSRetryCount.Value = decoderOptions.iSMSRetryCount;
            }
            if (decoderOptions.iChanRetryCount == 0)
            {
                // 一直断线重连试
                this.radioButtonAlwaysChanRetrying.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = false;
            }
            else if (-1 == decoderOptions.iChanRetryCount)
            {
                // 不断线重连
                this.radioButtonNoneChanRetrying.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = false;
            }
            else if (decoderOptions.iChanRetryCount > 0)
            {
                // 指定断线重连次数
                this.radioButtonAssignChanRetryCount.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = true;
                this.numericUpDownExChanRetryCount.Value = decoderOptions.iChanRetryCount;
            }
            // 断线重连时间间隔
            if (decoderOptions.iRetryDelay >= 0)
            {
                this.numericUpDownExRetryDelay.Value = decoderOptions.iRetryDelay;
            }
            // 音频采集音量
            if (decoderOptions.iCaptureVolume >= 0 && decoderOptions.iCaptureVolume <= 100)
            {
                // Volume is accepted only in 0..100; a value outside that range leaves the control
                // at its previous value.
                this.numericUpDownExCaptureVolume.Value = decoderOptions.iCaptureVolume;
            }
            // 在显示中叠加信息
            this.checkBoxbOSD.Checked = 1 == decoderOptions.bOSD;
            // 最大允许的延时
            if (decoderOptions.iDelayMax >= 0 && decoderOptions.iDelayMax <= 10000)
            {
                // The 0..10000 bound matches the spinner Maximum set in the designer.
                this.numericUpDownExDelayMax.Value = decoderOptions.iDelayMax;
            }
            // 最小允许的延时
            if (decoderOptions.iDelayMin >= 0 && decoderOptions.iDelayMin <= 10000)
            {
                this.numericUpDownExDelayMin.Value = decoderOptions.iDelayMin;
            }
            // 播放延迟实时性与流畅性的调节
            if (decoderOptions.iDelayVsSmooth >= 1 && decoderOptions.iDelayVsSmooth <= 10)
            {
                // The track bar has Minimum 1 and the default Maximum of 10, so this check keeps
                // the assignment within its range.
                this.trackBarSmoothDelayVsSmooth.Value = decoderOptions.iDelayVsSmooth;
            }
        }

        /// <summary>
        /// 得到设备信息
        /// </summary>
        /// <param name="decoderDevice"></param>
        public void GetDecoderOptions(CDecoderDevice decoderDevice)
        {
            // Storing the device here is what makes a later SetDecoderOptions do anything. Loading
            // through the struct overload leaves m_decoderDevice unset, so saving then returns
            // early.
            m_decoderDevice = decoderDevice;
            // 会话命令超时时间
            if (decoderDevice.m_decoderOptions.iTimeOut >= 0)
            {
                this.numericUpDownExTimeOut.Value = decoderDevice.m_decoderOptions.iTimeOut;
            }
            if (decoderDevice.m_decoderOptions.iSMSRetryCount == 0)
            {
                // 服务器断线重连试
                this.radioButtonAlwaysRetrying.Checked = true;
                this.numericUpDownExSMSRetryCount.Enabled = false;
            }
            else if (-1 == decoderDevice.m_decoderOptions.iSMSRetryCount)
            {
                // 不断线重连
                this.radioButtonNoneRetrying.Checked = true;
                this.numericUpDownExSMSRetryCount.Enabled = false;
            }
            else if (decoderDevice.m_decoderOptions.iSMSRetryCount > 0)
            {
                // 指定服务器断线重连次数
                this.radioButtonAssignRetryCount.Checked = true;
                this.numericUpDownExSMSRetryCount.Enabled = true;
                this.numericUpDownExSMSRetryCount.Value = decoderDevice.m_decoderOptions.iSMSRetryCount;
            }
            if (decoderDevice.m_decoderOptions.iChanRetryCount == 0)
            {
                // 一直断线重连试
                this.radioButtonAlwaysChanRetrying.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = false;
            }
            else if (-1 == decoderDevice.m_decoderOptions.iChanRetryCount)
            {
                // 不断线重连
                this.radioButtonNoneChanRetrying.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = false;
            }
            else if (decoderDevice.m_decoderOptions.iChanRetryCount > 0)
            {
                // 指定断线重连次数
                this.radioButtonAssignChanRetryCount.Checked = true;
                this.numericUpDownExChanRetryCount.Enabled = true;
                this.numericUpDownExChanRetryCount.Value = decoderDevice.m_decoderOptions.iChanRetryCount;
            }
            // 断线重连时间间隔
            if (decoderDevice.m_decoderOptions.iRetryDelay >= 0)
            {
                this.numericUpDownExRetryDelay.Value = decoderDevice.m_decoderOptions.iRetryDelay;
            }
            // 音频采集音量
            if (decoderDevice.m_decoderOptions.iCaptureVolume >= 0 && decoderDevice.m_decoderOptions.iCaptureVolume <= 100)
            {
                this.numericUpDownExCaptureVolume.Value = decoderDevice.m_decoderOptions.iCaptureVolume;
            }
            // 在显示中叠加信息
            this.checkBoxbOSD.Checked = 1 == decoderDevice.m_decoderOptions.bOSD;
            // 最大允许的延时
            if (decoderDevice.m_decoderOptions.iDelayMax >= 0 && decoderDevice.m_decoderOptions.iDelayMax <= 10000)
            {
                this.numericUpDownExDelayMax.Value = decoderDevice.m_decoderOptions.iDelayMax;
            }
            // 最小允许的延时
            if (decoderDevice.m_decoderOptions.iDelayMin >= 0 && decoderDevice.m_decoderOptions.iDelayMin <= 10000)
            {
                this.numericUpDownExDelayMin.Value = decoderDevice.m_decoderOptions.iDelayMin;
            }
            // 播放延迟实时性与流畅性的调节
            if (decoderDevice.m_decoderOptions.iDelayVsSmooth >= 1 && decoderDevice.m_decoderOptions.iDelayVsSmooth <= 10)
            {
                this.trackBarSmoothDelayVsSmooth.Value = decoderDevice.m_decoderOptions.iDelayVsSmooth;
            }
        }

        /// <summary>
        /// 设置解码器设备选项参数
        /// </summary>
        public void SetDecoderOptions()
        {
            // If no device was loaded through the CDecoderDevice overload, there is no target
            // device id, so nothing is sent.
            if (null == m_decoderDevice)
            {
                return;
            }
            // A fresh options value is built entirely from the controls; no field is copied from
            // the device's current options.
            GARNEMEX_DECCFG_Options decoderOptions = new GARNEMEX_DECCFG_Options();

            // 会话命令超时时间
            decoderOptions.iTimeOut = (int)this.numericUpDownExTimeOut.Value;

            // 服务器的断线重连次数
            if (this.radioButtonAssignRetryCount.Checked)
            {
                // Encodes the radio selection back into the same 0 / -1 / positive scheme that
                // GetDecoderOptions decodes.
                decoderOptions.iSMSRetryCount = (int)this.numericUpDownExSMSRetryCount.Value;
            }
            else if (this.radioButtonNoneRetrying.Checked)
            {
                decoderOptions.iSMSRetryCount = -1;
            }
            else if (this.radioButtonAlwaysRetrying.Checked)
            {
                decoderOptions.iSMSRetryCount = 0;
            }

            // 数据通道断线重连次数
            if (this.radioButtonAssignChanRetryCount.Checked)
            {
                decoderOptions.iChanRetryCount = (int)this.numericUpDownExChanRetryCount.Value;
            }
            else if (this.radioButtonNoneChanRetrying.Checked)
            {
                decoderOptions.iChanRetryCount = -1;
            }
            else if (this.radioButtonAlwaysRetrying.Checked)
            {
                decoderOptions.iChanRetryCount = 0;
            }
            // 断线重连时间间隔
            decoderOptions.iRetryDelay = (int)this.numericUpDownExRetryDelay.Value;
            // 音频采集音量
            decoderOptions.iCaptureVolume = (int)this.numericUpDownExCaptureVolume.Value;
            // 在显示中叠加信息
            decoderOptions.bOSD = (checkBoxbOSD.Checked == true) ? 1 : 0;
            // 最大允许的延时
            decoderOptions.iDelayMax = (int)this.numericUpDownExDelayMax.Value;
            // 最小允许的延时         
            decoderOptions.iDelayMin = (int)this.numericUpDownExDelayMin.Value;
            // 播放延迟实时性与流畅性的调节
            decoderOptions.iDelayVsSmooth = this.trackBarSmoothDelayVsSmooth.Value;

            // The command is marked with a fixed operation and type code, and its payload travels
            // through userData as an unmanaged pointer.
            NetCommand cmd = new NetCommand();
            cmd.commandOper = -1;
            cmd.commandType = 69889;
            // The struct is marshalled into a new HGlobal block sized by Marshal.SizeOf.
            // fDeleteOld is false because the block is freshly allocated and holds no earlier
            // structure to release.
            IntPtr ptrOptions = Marshal.AllocHGlobal(Marshal.SizeOf(decoderOptions));
            Marshal.StructureToPtr(decoderOptions, ptrOptions, false);
            cmd.userData = ptrOptions;
            // setDecoderDeviceOptions is the send function the command sender invokes, and it
            // receives this same NetCommand as its argument.
            cmd.sendFunction = new NetCommand.SndCommandFunc(setDecoderDeviceOptions);
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }
        /// <summary>
        /// 设置设备信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private object setDecoderDeviceOptions(object obj)
        {
            // Runs as the NetCommand send function. It reads the unmanaged options pointer that
            // SetDecoderOptions stored in userData.
            NetCommand cmd = (NetCommand)obj;
            // This starting value is what gets tested by SUCCEEDED when no default session exists
            // and the SDK call is skipped.
            int retVal = -65536;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                // The device id is passed to the SDK as UTF-8 bytes, together with the SDK handle,
                // the default session, and the options pointer.
                retVal = BVSDKAdapter.ManagedLayer_DecoderSetOptions(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_decoderDevice.deviceId), (IntPtr)cmd.userData);
            }
            if (!BVSDKAdapter.SUCCEEDED(retVal))
            {
                // Shows a localized error, falling back to the Chinese text when no translation
                // exists, then releases the unmanaged options block on this path.
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(MultiLanguage.ConvertString("DecoderOptions", "SET_OPTIONS_FAILED", "设置解码器选项参数失败")), SHOW_MSG_TYPE.RESULT_ERROR);
                Marshal.FreeHGlobal((IntPtr)cmd.userData);
                return 10002;
            }
            // On success the SDK result code is returned unchanged.
            return retVal;
        }

        /// <summary>
        /// CheckedChanged fires for both the button being checked and the one being unchecked, so
        /// each handler acts only when its own button is now checked.
        /// </summary>
        private void radioButtonAssignRetryCount_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAssignRetryCount.Checked)
            {
                if (!numericUpDownExSMSRetryCount.Enabled)
                {
                    numericUpDownExSMSRetryCount.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Moving to "no retry" clears the spinner to 0 and disables it. The Enabled test skips the
        /// reset when the spinner is already disabled.
        /// </summary>
        private void radioButtonNoneRetrying_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNoneRetrying.Checked)
            {
                if (numericUpDownExSMSRetryCount.Enabled)
                {
                    numericUpDownExSMSRetryCount.Value = 0;
                    numericUpDownExSMSRetryCount.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Same reset as the "no retry" handler: the count is irrelevant when retrying never stops.
        /// </summary>
        private void radioButtonAlwaysRetrying_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAlwaysRetrying.Checked)
            {
                if (numericUpDownExSMSRetryCount.Enabled)
                {
                    numericUpDownExSMSRetryCount.Value = 0;
                    numericUpDownExSMSRetryCount.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Mirrors the server-retry handler for the data-channel group.
        /// </summary>
        private void radioButtonAssignChanRetryCount_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAssignChanRetryCount.Checked)
            {
                if (!numericUpDownExChanRetryCount.Enabled)
                {
                    numericUpDownExChanRetryCount.Enabled = true;
                }
            }
        }
        private void radioButtonNoneChanRetrying_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNoneChanRetrying.Checked)
            {
                if (numericUpDownExChanRetryCount.Enabled)
                {
                    numericUpDownExChanRetryCount.Value = 0;
                    numericUpDownExChanRetryCount.Enabled = false;
                }
            }
        }
        private void radioButtonAlwaysChanRetrying_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAlwaysChanRetrying.Checked)
            {
                if (numericUpDownExChanRetryCount.Enabled)
                {
                    numericUpDownExChanRetryCount.Value = 0;
                    numericUpDownExChanRetryCount.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies translations and fonts once the control is loaded.
        /// </summary>
        private void DecoderOptions_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// MultiLanguage.ReadConvertString and ChangeFont both receive this control itself. The
        /// method is public and virtual, so it can also be called again after load and overridden
        /// by a subclass.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
