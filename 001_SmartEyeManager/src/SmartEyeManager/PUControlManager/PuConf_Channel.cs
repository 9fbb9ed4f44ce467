/*
 * Shows and applies the configuration of one device channel in a tabbed user control. The owner
 * stores the channel with setPuChannelEncorder, then passes channel data to
 * onGetPuEncorderChannelInfo. That call fills the read-only device fields, the media-direction
 * summary and the name. When the channel has encoder streams, it also attaches an encoder tab and
 * loads each stream into the shared PuConf_AVEncoderParam page. Apply dispatches on the selected
 * tab: basic info and encoder settings are packed into unmanaged buffers and sent as commands
 * whose callbacks call the SDK, while tabs owned by other pages in globalPage are applied by those
 * pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using SelraRix;
using static SelraRix.CuSession;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_Channel : UserControl
    {
        /// <summary>
        /// Supplies the session, SDK handle, command sender, message box and the sibling pages
        /// reached through globalPage. The tab-change handler tolerates null here, but the Apply
        /// path reads it directly.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Channel currently shown. Refreshes for any other channel are ignored, and the apply
        /// methods look up a fresh copy by its parent id and channel number.
        /// </summary>
        public Channel m_channel;

        // 通道编码设置
        PuConf_AVEncoderParam EncoderPage = new PuConf_AVEncoderParam();
        /// <summary>
        /// Created once and reused. onGetPuEncorderChannelInfo places it at index 1 of the tab
        /// control, and getEncoderChannel relies on that position.
        /// </summary>
        TabPage tabPageEncoder = new TabPage();
        private AutoResetEvent m_autoEvetn = new AutoResetEvent(false);
        /// <summary>
        /// Reset when a refresh starts and set only after encoder streams are loaded into
        /// EncoderPage; GetMinFrameRate waits on it.
        /// </summary>
        ManualResetEvent m_mrEvent = new ManualResetEvent(false);

        public PuConf_Channel(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }
        
        /// <summary>
        /// Only records which channel is current; nothing is displayed until
        /// onGetPuEncorderChannelInfo or onSetPuChannelInfo runs.
        /// </summary>
        public void setPuChannelEncorder(Channel channelInfo)
        {
            m_channel = channelInfo;
        }

        /// <summary>
        /// Refreshes just the name box from m_channel and leaves the other fields as they are;
        /// m_channel must already be set.
        /// </summary>
        public void onSetPuChannelInfo()
        {
            tNumEditBoxName.Text = m_channel.channelRealName;
        }

        public void onGetPuEncorderChannelInfo(Channel channelInfo)
        {
            // Reset first so GetMinFrameRate waits for this refresh. If the method returns early,
            // for a different channel or no encoder streams, the event stays reset and that wait
            // runs to its timeout.
            m_mrEvent.Reset();
            string strAudioReceive = "音频接收";
            string strAudioSend = "音频发送";
            string strVideoReceive = "视频接收";
            string strVideoSend = "视频发送";
            string strDataReceive = "数据接收";
            string strDataSend = "数据发送";
            // Each label is looked up in the "PuConf_Channel" section, with the built-in Chinese
            // text as the fallback.
            strAudioReceive = MultiLanguage.ConvertString("PuConf_Channel", "strAudioReceive", strAudioReceive);
            strAudioSend = MultiLanguage.ConvertString("PuConf_Channel", "strAudioSend", strAudioSend);
            strVideoReceive = MultiLanguage.ConvertString("PuConf_Channel", "strVideoReceive", strVideoReceive);
            strVideoSend = MultiLanguage.ConvertString("PuConf_Channel", "strVideoSend", strVideoSend);
            strDataReceive = MultiLanguage.ConvertString("PuConf_Channel", "strDataReceive", strDataReceive);
            strDataSend = MultiLanguage.ConvertString("PuConf_Channel", "strDataSend", strDataSend);
            
            // Reference comparison: data for any channel other than the stored one is dropped and
            // the display stays unchanged.
            if (m_channel != channelInfo)
            {
                return;
            }
            // Apply follows the device's config permission but is forced off while the
            // channel-status tab is selected, the same rule the tab-change handler applies.
            buttonConfig.Enabled = channelInfo.parent.ConfigPermission;
            if (m_globalParam != null && m_globalParam.globalPage != null && m_globalParam.globalPage.puChannelStatus != null && tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puChannelStatus.TabPageChannelStatus)
            {
                buttonConfig.Enabled = false;
            }
            // An index of 255 shows a placeholder; any other index is shown one-based, so
            // videoInIndex 0 becomes "VideoIn1".
            textBoxUsedVideoInDevice.Text = (channelInfo.videoInIndex == 255) ? "无" : "VideoIn" + (channelInfo.videoInIndex + 1);
            textBoxUsedAudioInDevice.Text = (channelInfo.audioInIndex == 255) ? "无" : "AudioIn" + (channelInfo.audioInIndex + 1);
            textBoxUsedAudioOutDevice.Text = (channelInfo.audioOutIndex == 255) ? "无" : "AudioOut" + (channelInfo.audioOutIndex + 1);
            textBoxUsedPtzDevice.Text = (channelInfo.PTZIdx == 255) ? "无" : "PTZ" + (channelInfo.PTZIdx + 1);
            // Builds the summary from six direction flags in a fixed order, each followed by ";".
            // Data receive starts a new line when text precedes it, and data send gets no trailing
            // separator. With only audioRecv and dataSnd set, the result is the audio-receive
            // label, ";", then the data-send label.
            textBoxMediaDir.Text = "";
            if (channelInfo.avDirection.audioRecv == true)
            {
                textBoxMediaDir.Text += strAudioReceive + ";";
            }
            if (channelInfo.avDirection.audioSnd == true)
            {
                textBoxMediaDir.Text += strAudioSend + ";";
            }
            if (channelInfo.avDirection.videoRecv == true)
            {
                textBoxMediaDir.Text += strVideoReceive + ";";
            }
            if (channelInfo.avDirection.videoSnd == true)
            {
                textBoxMediaDir.Text += strVideoSend + ";";
            }
            if (channelInfo.avDirection.dataRecv == true)
            {
                if (textBoxMediaDir.Text.Length != 0)
                    textBoxMediaDir.Text += "\n";
                textBoxMediaDir.Text += strDataReceive+";";
            }
            if (channelInfo.avDirection.dataSnd == true)
            {
                textBoxMediaDir.Text += strDataSend;
            }

            tNumEditBoxName.Text = channelInfo.channelRealName;

            // Without encoder streams no encoder tab is attached and the event is never set for
            // this refresh.
            if (m_channel.encoderStream == null)
            {
                return;
            }
            tabPageEncoder.Text = MultiLanguage.ConvertString("PuConf_Channel", "tabPageEncoder.Ct", "编码参数");
            // With only one tab present the encoder tab is appended; otherwise, if it is missing,
            // it is inserted at index 1. Either way it follows the basic-info tab while that tab
            // exists.
            if (tabControlEncoderChannel.TabPages.Count <= 1)
            {
                tabPageEncoder.Controls.Add(EncoderPage);
                EncoderPage.Parent = tabPageEncoder; // 增加长度大小总为0的问题
                EncoderPage.Dock = DockStyle.Fill;
                tabControlEncoderChannel.TabPages.Add(tabPageEncoder);
            }
            else if (-1 == tabControlEncoderChannel.TabPages.IndexOf(tabPageEncoder))
            {
                tabPageEncoder.Controls.Add(EncoderPage);
                EncoderPage.Parent = tabPageEncoder; // 增加长度大小总为0的问题
                EncoderPage.Dock = DockStyle.Fill;
                tabControlEncoderChannel.TabPages.Insert(1, tabPageEncoder);
            }
            // Clears the page's earlier stream types and time-slice data, so streams from a
            // previous channel do not accumulate.
            EncoderPage.setTimeSliceTmpClear();
            EncoderPage.setcomboBoxEncodeStreamTypeClear();
            // Each stream of the channel's encoder device is handed to the page in list order.
            foreach (PuEncoderStreamParam encoder in ((PuDevice)m_channel.encoderStream).deviceInfo)
            {
                EncoderPage.setEncoderParam(encoder);
            }
            m_mrEvent.Set();
        }

        public int GetMinFrameRate()
        {
            // Blocks the caller for up to 3000 ms, then reads the minimum frame rate whether or
            // not the wait succeeded.
            m_mrEvent.WaitOne(3000);
            return EncoderPage.getMinFrameRateofTransferStream();
        }

        public void SetFpsMax(int iFpsMax)
        {
            // Forwards the frame-rate ceiling to the encoder page.
            EncoderPage.SetFpsMax(iFpsMax);
        }

        // 配置  ///////////////////////////////////////////////////////////////
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // Tabs are checked in order and the first match applies. The four video-input related
            // tabs all apply through applyVideoIn, the snapshot and storage-schedule tabs use
            // their own pages, and any other tab does nothing.
            if (tabControlEncoderChannel.SelectedTab == tabPageNormalInfo)
            {
                applyNormalInfo();
                return;
            }
            if (tabControlEncoderChannel.SelectedTab == tabPageEncoder)
            {
                applyEncoderChannelConfig();
                return;
            }
            // These tab references are read from globalPage without null checks. Reaching this
            // point therefore requires the video-input and input-source pages to exist.
            if (tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigVideoIn.tabPageTimeParam  ||
                tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigVideoIn.tabPageVideoCapture ||
                tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigVideoIn.tabPageOSDInfo ||
                tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigSourceOfInput.tabPage_SourceOfInput)
            {
                m_globalParam.globalPage.puConfigVideoIn.applyVideoIn();
                return;
            }
            if (tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigVideoIn.tabPageSnapshotParam)
            {
                m_globalParam.globalPage.puConfigVideoIn.applySnapshotParam();
                return;
            }
            if (tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puConfigStorageSchedule.tabPageStorage_Schedule)
            {
                m_globalParam.globalPage.puConfigStorageSchedule.applyStorageSchedule();
                return;
            }
        }

        /// <summary>
        /// 应用 基本信息
        /// </summary>
        private void applyNormalInfo()
        {
            // Re-reads the channel from the default session; if it is not found, nothing is sent.
            Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_channel.parent.id, m_channel.channelNo);
            if (null == channel)
            {
                return;
            }

            NetworkCmdSend.NetCommand cmdNode = new NetworkCmdSend.NetCommand();
            cmdNode = new NetworkCmdSend.NetCommand();
            // The command carries the looked-up channel, its parent device, the unmanaged buffer
            // from getChannelInfo as userData, and setChannelInfo as the send callback.
            cmdNode.commandType = (int)NetworkCmdSend.NetCommand.COMMAND_TYPE.CMD_CHN_SET_NAME;
            cmdNode.commandOper = -1;
            cmdNode.commandData = channel;
            cmdNode.pu = channel.parent;
            cmdNode.userData = getChannelInfo(channel);
            cmdNode.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(setChannelInfo);

            if ((IntPtr)cmdNode.userData != System.IntPtr.Zero)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmdNode);
            }
        }

        /// <summary>
        /// 应用编码通道
        /// </summary>
        private void applyEncoderChannelConfig()
        {
            // Same session lookup as applyNormalInfo; a missing channel sends nothing.
            Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_channel.parent.id, m_channel.channelNo);
            if (null == channel)
            {
                return;
            }

            NetworkCmdSend.NetCommand cmdNode = new NetworkCmdSend.NetCommand();
            cmdNode.commandType = (int)NetworkCmdSend.NetCommand.COMMAND_TYPE.CMD_SET_CHANNEL_ENCODE;
            cmdNode.commandOper = -1;
            cmdNode.commandData = channel;
            cmdNode.pu = channel.parent;
            cmdNode.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(setChannelEncodeInfo);
            // getEncoderChannel returns IntPtr.Zero when there are no streams, no stream types, or
            // the page rejects a value, and then no command is sent.
            cmdNode.userData = getEncoderChannel(channel);
            if ((IntPtr)cmdNode.userData != System.IntPtr.Zero)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(cmdNode);
            }
        }

        // 获取PU基本信息
        private IntPtr getChannelInfo(Channel channel)
        {
            // Describes the whole parent device, not one channel. Every channel of the parent is
            // packed, and only the edited one takes its name from the text box.
            GARNEMEX_PUChannelInfo puChannelInfo = new GARNEMEX_PUChannelInfo();
            puChannelInfo.szPUID = channel.parent.id;
            puChannelInfo.szPUName = channel.parent.Name;
            puChannelInfo.iChannelCount = channel.parent.channel.DeviceCount;
            puChannelInfo.iGPSCount = (byte)channel.parent.gpsInfo.DeviceCount;
            puChannelInfo.iOnlineStatus = (int)GARNEMEX_PU_ONLINESTATUS_TYPE.GARNEMEX_PU_ONLINESTATUS_ON;

            // 获取通道信息
            puChannelInfo.pChannel = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo)) * puChannelInfo.iChannelCount);
            // Cursor over one unmanaged array of iChannelCount records. With 4 channels the block
            // holds 4 records and the cursor advances 4 times by the struct size.
            IntPtr ptr = puChannelInfo.pChannel;
            for (int i = 0; i < puChannelInfo.iChannelCount; i++)
            {
                GARNEMEX_PUOneChannelInfo onePUChannelInfo = new GARNEMEX_PUOneChannelInfo();
                // Expects deviceInfo to hold at least DeviceCount entries, each a Channel.
                Channel deviceInfo = (Channel)channel.parent.channel.deviceInfo[i];
                onePUChannelInfo.iChannelIndex = deviceInfo.channelNo;
                // Matched by channel number, so every other channel keeps its current name.
                if (deviceInfo.channelNo == channel.channelNo)
                {
                    onePUChannelInfo.szName = tNumEditBoxName.Text;
                }
                else
                {
                    onePUChannelInfo.szName = deviceInfo.channelName;
                }
                // The SDK adapter packs the direction flags into a single integer.
                onePUChannelInfo.iMediaDir = SelraRix.BVSDKAdapter.GetAVDirectionInt(deviceInfo.avDirection);
                onePUChannelInfo.iPTZIndex = (byte)deviceInfo.PTZIdx;

                Marshal.StructureToPtr(onePUChannelInfo, ptr, false);
                ptr += Marshal.SizeOf(typeof(GARNEMEX_PUOneChannelInfo));
            }
            
            // The header goes into a second unmanaged block. Its pChannel still points at the
            // array, so releasing the data needs both blocks freed, as the failure path in
            // setChannelInfo does.
            IntPtr operBuff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUChannelInfo)));
            Marshal.StructureToPtr(puChannelInfo, operBuff, false);

            return operBuff;
        }
        
        // 设置PU基本信息
        private object setChannelInfo(object obj)
        {
            // Stays the unknown-error code, returned as is, when there is no default session.
            int ret = (int)GARNEMEX_Result.BVC_E_UNKOWNERROR;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand cmdNode = (NetworkCmdSend.NetCommand)obj;
                Channel channel = (Channel)cmdNode.commandData;
                // Passes the buffer built by getChannelInfo straight to the SDK.
                ret = BVSDKAdapter.ManagedLayer_CuSetPuChannelInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, (IntPtr)cmdNode.userData);

                if (BVSDKAdapter.SUCCEEDED(ret))
                {
                    return (int)CommandResult.COMMAND_RET_SUCCESS;
                }
                else
                {
                    string strMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONF_CHANNEL_ENCODED", "设置通道编码失败");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strMessage), CuToInterface.SHOW_MSG_TYPE.USER_MESSAGE);
                    IntPtr intPtr = (IntPtr)cmdNode.userData;
                    // Reads the header back from unmanaged memory to recover the array address,
                    // then frees the array before the header that holds it.
                    GARNEMEX_PUChannelInfo cfg1 = (GARNEMEX_PUChannelInfo)Marshal.PtrToStructure(intPtr, typeof(GARNEMEX_PUChannelInfo));
                    Marshal.FreeHGlobal(cfg1.pChannel);
                    Marshal.FreeHGlobal(intPtr);
                    return (int)CommandResult.COMMAND_RET_FAILURE;
                }
            }
            return ret;
        }

        //////////////////////////////////////////////////////////////////////////
        private IntPtr getEncoderChannel(Channel channel)
        {
            GARNEMEX_PUCFG_EncoderChannel chn;
            chn = new GARNEMEX_PUCFG_EncoderChannel();
            // The name is set only for a non-default channel name; otherwise szName keeps its
            // default.
            if (!channel.IsDefaultName)
            {
                chn.szName = channel.channelName;
            }
            // Returns before any allocation when the channel has no encoder streams.
            if (channel.encoderStream == null || ((PuDevice)channel.encoderStream).deviceInfo == null)
            {
                return System.IntPtr.Zero;
            }
            chn.iCount = ((PuDevice)channel.encoderStream).deviceInfo.Count;
            chn.iVideoInIndex = (byte)channel.videoInIndex;
            chn.iAudioInIndex = (byte)channel.audioInIndex;
            chn.iAudioOutIndex = (byte)channel.audioOutIndex;
            chn.iPTZIndex = (byte)channel.PTZIdx;
            // Array sized by the device's stream count; each record below is written at the next
            // struct offset.
            chn.pParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderStreamParam)) * chn.iCount);
            IntPtr ptr = chn.pParams;

            TabPage tabpage1 = new TabPage();
            // Takes the encoder page from tab index 1 and its first child control. This depends on
            // onGetPuEncorderChannelInfo having placed tabPageEncoder there with EncoderPage
            // inside.
            tabpage1 = tabControlEncoderChannel.TabPages[1];
            PuConf_AVEncoderParam EncoderPage = (PuConf_AVEncoderParam)(tabpage1.Controls[0]);

            bool check = false;
            int iCount = EncoderPage.getcomboBoxEncodeStreamTypeCount();
            // With no stream types there is nothing to send, so the array is freed and zero is
            // returned.
            if (0 == iCount)
            {
                Marshal.FreeHGlobal(chn.pParams);
                return System.IntPtr.Zero;
            }
            for (int i=0; i<iCount; i++)
            {
                // Selects each stream type in turn so getEncoderStreamParam reads that stream's
                // fields. A false check aborts, frees the array and returns zero.
                EncoderPage.setcomboBoxEncodeStreamTypeItem(i);
                GARNEMEX_PUCFG_EncoderStreamParam deviceInfo = EncoderPage.getEncoderStreamParam(out check);
                if (!check)
                {
                    Marshal.FreeHGlobal(chn.pParams);
                    return System.IntPtr.Zero;
                }

                Marshal.StructureToPtr(deviceInfo, ptr, false);
                ptr += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderStreamParam));
            }

            // Same two-block layout as getChannelInfo: a header pointing at the record array.
            IntPtr operBuff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderChannel)));
            Marshal.StructureToPtr(chn, operBuff, false);
            return operBuff;
        }

        private object setChannelEncodeInfo(object obj)
        {
            NetworkCmdSend.NetCommand cmdNode = (NetworkCmdSend.NetCommand)obj;
            int ret = (int)GARNEMEX_Result.BVC_E_UNKOWNERROR;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                Channel channel = (Channel)cmdNode.commandData;
                // The device id is passed as UTF-8 bytes. With no default session, ret keeps the
                // unknown-error code and takes the failure branch below.
                ret = BVSDKAdapter.ManagedLayer_CuSetPuEncoderChannel(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.UTF8Encoding.UTF8.GetBytes(channel.parent.id), channel.channelNo, (IntPtr)cmdNode.userData);
            }

            if (BVSDKAdapter.SUCCEEDED(ret))
            {
                return (int)CommandResult.COMMAND_RET_SUCCESS;
            }
            else
            {
                string strMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONF_CHANNEL_ENCODED", "设置通道编码失败");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strMessage), CuToInterface.SHOW_MSG_TYPE.USER_MESSAGE);
                IntPtr intPtr = (IntPtr)cmdNode.userData;
                GARNEMEX_PUCFG_EncoderChannel cfg1 = (GARNEMEX_PUCFG_EncoderChannel)Marshal.PtrToStructure(intPtr, typeof(GARNEMEX_PUCFG_EncoderChannel));
                IntPtr ptr = cfg1.pParams;
                // Frees from inner to outer: each record's pstParams block first, then the record
                // array, then the header. No address is read after its block is released.
                for (int i = 0; i < cfg1.iCount; i++)
                {
                    Marshal.FreeHGlobal(((GARNEMEX_PUCFG_EncoderStreamParam)(Marshal.PtrToStructure(ptr, typeof(GARNEMEX_PUCFG_EncoderStreamParam)))).pstParams);
                    ptr += Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderStreamParam));
                }
                Marshal.FreeHGlobal(cfg1.pParams);
                Marshal.FreeHGlobal(intPtr);
                return (int)CommandResult.COMMAND_RET_FAILURE;
            }
        }

        /// <summary>
        /// 增加TabPage
        /// </summary>
        /// <param name="tabPage">TabPage</param>
        public void addTabPage(TabPage tabPage)
        {
            // Adds a page only if absent, so repeated calls never duplicate a tab.
            if (!tabControlEncoderChannel.TabPages.Contains(tabPage))
            {
                tabControlEncoderChannel.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// 判断TabPage是否存在
        /// </summary>
        /// <param name="tabPage">TabPage</param>
        public bool IsTabPageExist(TabPage tabPage)
        {
            // Checks membership in this control's tab collection only.
            return tabControlEncoderChannel.TabPages.Contains(tabPage);
        }

        /// <summary>
        /// 减少TabPage
        /// </summary>
        /// <param name="tabPage">TabPage</param>
        public void removeTabPage(TabPage tabPage)
        {
            if (tabControlEncoderChannel.TabPages.Contains(tabPage))
            {
                // Pages not present are ignored, so removal is safe to repeat.
                tabControlEncoderChannel.TabPages.Remove(tabPage);
            }
        }

        private void PuConf_Channel_Load(object sender, EventArgs e)
        {
            // Translated text and fonts are applied once the control loads; ChangeLanguage is
            // virtual so a subclass can extend it.
            ChangeLanguage();
        }

        //多语言切换
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// The channel-status tab disables Apply; any other tab follows the device's config permission.
        /// </summary>
        private void tabControlEncoderChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a context or globalPage, the button state is left unchanged.
            if (m_globalParam != null && m_globalParam.globalPage != null)
            {
                if (m_globalParam.globalPage.puChannelStatus != null && tabControlEncoderChannel.SelectedTab == m_globalParam.globalPage.puChannelStatus.TabPageChannelStatus)
                {
                    buttonConfig.Enabled = false;
                }
                else
                {
                    // A null m_channel disables Apply; otherwise it follows the parent device's
                    // config permission.
                    buttonConfig.Enabled = m_channel != null && m_channel.parent.ConfigPermission;
                }
            }
        }
    }
}
