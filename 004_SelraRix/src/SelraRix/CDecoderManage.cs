using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// 平台上的解码器设备及其解码通道、显示通道参数的本地副本；请求经NetCommand发出，结果由界面转交。
    /// </summary>
    public class CDecoderManage
    {
        /// <summary>
        /// 解码通道的解码状态。
        /// </summary>
        public enum DecoderStatus
        {
            DECODER_STATUS_NOT_START = 0,
            DECODER_STATUS_DECODING = 1,
            DECODER_STATUS_REMOTE_PLAYINY = 2,
        }

        /// <summary>
        /// 解码通道参数。
        /// </summary>
        public class CDecoderChannelParam
        {
            /// <summary>
            /// 解码通道的一个数据通道（要解码的设备通道）。
            /// </summary>
            public class CDataChannelInfo
            {
                public bool enable = true;
                public int dataChannelType;
                public StChannelParam channelParam;
                public GARNEMEX_DECCFG_DataChanStatus stStatus;
            }

            public int decoderChannelIndex;
            /// <summary>
            /// 0 停止，1 主动解码，2 远程回放。
            /// </summary>
            public int decoderEnable;
            public int poolTime;
            public int dataChannelMaxCount;
            public int decoderStatus;
            public List<CDataChannelInfo> dataChannelInfoList = new List<CDataChannelInfo>();

            public CDecoderChannelParam(int index)
            {
                decoderChannelIndex = index;
            }
        }

        /// <summary>
        /// 显示通道参数。
        /// </summary>
        public class CDisplayChannelParam
        {
            public int displayChannelIndex;
            public int audioWindowIndex = -1;
            public int fullWindowIndex = -1;
            public int playbackVolme;
            public int dispFormatSupport;
            public GARNEMEX_ImageSize resolution;
            public int videoFormat;
            public byte[] WindowModeSup = new byte[12];
            public int WindowMode;
            public int[] decChanIndex = new int[32];
            public GARNEMEX_DECCFG_DisplayStatus stStatus;

            public CDisplayChannelParam(int index)
            {
                displayChannelIndex = index;
                for (int i = 0; i < decChanIndex.Length; i++)
                {
                    decChanIndex[i] = -1;
                }
            }
        }

        /// <summary>
        /// 一台解码器。
        /// </summary>
        public class CDecoderDevice
        {
            public string deviceId;
            public string decoderName = "";
            public bool onlineStatus;
            public string manufacturer = "";
            public string productName = "";
            public string softwareVersion = "";
            public string hardwareVersion = "";
            public int puType;
            public int[] language = new int[0];
            public int languageIndex;
            public int onlineThrough;
            public int bootduration;
            public GARNEMEX_WallTime bootTime;
            public GARNEMEX_WallTime onlineTime;
            public int decChanCount;
            public int dispChanCount;
            public GARNEMEX_ImageSize[] stVgaSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stHdmiSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stDviSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stYpbprSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_DECCFG_Options m_decoderOptions;

            private Dictionary<int, CDecoderChannelParam> m_decoderChannels = new Dictionary<int, CDecoderChannelParam>();
            private Dictionary<int, CDisplayChannelParam> m_displayChannels = new Dictionary<int, CDisplayChannelParam>();

            public CDecoderDevice(string id)
            {
                deviceId = id;
            }

            /// <summary>
            /// 解码通道参数；还没有时建一个空的。
            /// </summary>
            public CDecoderChannelParam getDecoderChannelParam(int index)
            {
                CDecoderChannelParam param;
                if (!m_decoderChannels.TryGetValue(index, out param))
                {
                    param = new CDecoderChannelParam(index);
                    m_decoderChannels[index] = param;
                }
                return param;
            }

            /// <summary>
            /// 显示通道参数；还没有时建一个空的。
            /// </summary>
            public CDisplayChannelParam getDisplayChannelParam(int index)
            {
                CDisplayChannelParam param;
                if (!m_displayChannels.TryGetValue(index, out param))
                {
                    param = new CDisplayChannelParam(index);
                    m_displayChannels[index] = param;
                }
                return param;
            }
        }

        private GlobalParam m_globalParam;
        private ArrayList m_decoderDeviceList = new ArrayList();

        public CDecoderManage(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public ArrayList DecoderDeviceList
        {
            get { return m_decoderDeviceList; }
        }

        public CDecoderDevice getDecoderDevice(string id)
        {
            foreach (CDecoderDevice device in m_decoderDeviceList)
            {
                if (device.deviceId.Equals(id, StringComparison.CurrentCultureIgnoreCase))
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// NetCommand.sendFunction：请求解码器列表。
        /// </summary>
        public object getDecoderDeviceList(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null
                || !BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_DecoderDeviceGetList(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, 0)))
            {
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK;
        }

        #region 平台返回
        /// <summary>
        /// 列表整体替换；已知解码器的参数保留。
        /// </summary>
        public void OnGetDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderDeviceList)
        {
            ArrayList list = new ArrayList();
            foreach (GARNEMEX_DECCFG_BaseInfo info in decoderDeviceList)
            {
                CDecoderDevice device = getDecoderDevice(info.szDeviceID);
                if (device == null)
                {
                    device = new CDecoderDevice(info.szDeviceID);
                }
                device.decoderName = info.szName == null ? "" : info.szName;
                device.onlineStatus = info.iOnlineStatus == 1;
                list.Add(device);
            }
            m_decoderDeviceList = list;
        }

        public void OnGetDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo info)
        {
            CDecoderDevice device = getDecoderDevice(info.szDeviceID);
            if (device == null)
            {
                return;
            }
            device.decoderName = info.szName;
            device.manufacturer = info.szManufacturer;
            device.productName = info.szProductName;
            device.softwareVersion = info.szSoftwareVersion;
            device.hardwareVersion = info.szHardwareVersion;
            device.puType = info.iPUType;
            device.language = info.iLanguage;
            device.languageIndex = info.iLanguageIndex;
            device.onlineThrough = info.iOnlineThrough;
            device.bootduration = info.iBootDuration;
            device.decChanCount = info.iDecChanCount;
            device.dispChanCount = info.iDispChanCount;
            device.stVgaSupportResolution = info.stVgaSupportResolution;
            device.stHdmiSupportResolution = info.stHdmiSupportResolution;
            device.stDviSupportResolution = info.stDviSupportResolution;
            device.stYpbprSupportResolution = info.stYpbprSupportResolution;
            // 开机时刻由开机时长（秒）倒推；上线时刻取收到信息的时刻
            device.bootTime = toWallTime(DateTime.Now.AddSeconds(-info.iBootDuration));
            device.onlineTime = toWallTime(DateTime.Now);
        }

        public void OnGetDecoderOperions(GARNEMEX_DECCFG_Options options, string decoderId)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            if (device != null)
            {
                device.m_decoderOptions = options;
            }
        }

        /// <summary>
        /// 数据通道表（pDataChanInfo）在这里复制出来。
        /// </summary>
        public void OnGetDecoderChannelParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            if (device == null)
            {
                return;
            }
            CDecoderChannelParam param = device.getDecoderChannelParam(decChanIndex);
            param.decoderChannelIndex = decoderParam.iDecChanIndex;
            param.decoderEnable = decoderParam.bDecodeEnable;
            param.poolTime = decoderParam.iPoolTime;
            param.dataChannelMaxCount = decoderParam.iDataChanMaxCount;
            param.decoderStatus = decoderParam.iDecodeStatus;
            param.dataChannelInfoList.Clear();
            IntPtr ptr = decoderParam.pDataChanInfo;
            for (int i = 0; ptr != IntPtr.Zero && i < decoderParam.iDataChanCount; i++)
            {
                GARNEMEX_DECCFG_DataChanInfo dataChan = (GARNEMEX_DECCFG_DataChanInfo)Marshal.PtrToStructure(ptr, typeof(GARNEMEX_DECCFG_DataChanInfo));
                CDecoderChannelParam.CDataChannelInfo item = new CDecoderChannelParam.CDataChannelInfo();
                item.enable = dataChan.bEnable == 1;
                item.dataChannelType = dataChan.iDataChanType;
                item.channelParam = dataChan.stChannelParam;
                item.stStatus = dataChan.stStatus;
                param.dataChannelInfoList.Add(item);
                ptr += Marshal.SizeOf(typeof(GARNEMEX_DECCFG_DataChanInfo));
            }
        }

        public void OnGetDisplayChannelParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            if (device == null)
            {
                return;
            }
            CDisplayChannelParam param = device.getDisplayChannelParam(disChanIndex);
            param.displayChannelIndex = displayParam.iDispChanIndex;
            param.audioWindowIndex = displayParam.iAudioWindowIdx;
            param.fullWindowIndex = displayParam.iFullWindowIdx;
            param.playbackVolme = displayParam.iPlaybackVolume;
            param.dispFormatSupport = displayParam.iDispFormatSup;
            param.resolution = displayParam.stResolution;
            param.videoFormat = displayParam.iVideoFormat;
            if (displayParam.iWindowModeSup != null)
            {
                param.WindowModeSup = displayParam.iWindowModeSup;
            }
            param.WindowMode = displayParam.iWindowMode;
            if (displayParam.iDecChanIndex != null)
            {
                param.decChanIndex = displayParam.iDecChanIndex;
            }
            param.stStatus = displayParam.stStatus;
        }
        #endregion

        private static GARNEMEX_WallTime toWallTime(DateTime time)
        {
            GARNEMEX_WallTime wallTime = new GARNEMEX_WallTime();
            wallTime.iYear = (short)time.Year;
            wallTime.iMonth = (byte)time.Month;
            wallTime.iDay = (byte)time.Day;
            wallTime.iHour = (byte)time.Hour;
            wallTime.iMinute = (byte)time.Minute;
            wallTime.iSecond = (byte)time.Second;
            return wallTime;
        }
    }
}
