/*
 * Keeps the decoders reported by the server and, for each one, the latest device information,
 * options, decoding channels and display channels. getDecoderDeviceList sends the request through
 * the default session, and the On… handlers store the SDK structures they receive. Decoders are
 * matched by deviceId without regard to case, and channel entries are created the first time their
 * index is asked for. OnGetDecoderDeviceList rebuilds the whole list, and OnGetDecoderDeviceInfo
 * adds a decoder it does not know. The options and channel handlers drop data for a decoder that
 * is not listed yet, so the list or the device information must arrive first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// The decoders the server knows (video wall decoders): the list, and for each decoder what was
    /// last read of its device information, options, decoding channels and display channels.
    /// </summary>
    public class CDecoderManage
    {
        public enum DecoderStatus
        {
            DECODER_STATUS_NOT_START = 0,
            DECODER_STATUS_DECODING = 1,
            DECODER_STATUS_REMOTE_PLAYINY = 2
        }

        /// <summary>
        /// One decoding channel: the streams it decodes in turn.
        /// </summary>
        public class CDecoderChannelParam
        {
            /// <summary>
            /// One stream of a decoding channel, built from a GARNEMEX_DECCFG_DataChanInfo in
            /// OnGetDecoderChannelParam; enable is true when bEnable is nonzero.
            /// </summary>
            public class CDataChannelInfo
            {
                public bool enable;
                public int dataChannelType;
                public StChannelParam channelParam;
                public GARNEMEX_DECCFG_DataChanStatus stStatus;
            }

            public int decoderChannelIndex;
            public int decoderEnable;
            public int poolTime;
            public int dataChannelMaxCount;
            public int decoderStatus;
            /// <summary>
            /// Cleared and rebuilt on each read, so it holds only the entries of the latest read:
            /// at most iDataChanCount, and none when the native pointer is zero.
            /// </summary>
            public List<CDataChannelInfo> dataChannelInfoList = new List<CDataChannelInfo>();
        }

        /// <summary>
        /// One display output: its windows and the decoding channels shown in them.
        /// </summary>
        public class CDisplayChannelParam
        {
            public int displayChannelIndex;
            public int audioWindowIndex;
            public int playbackVolme;
            public int fullWindowIndex;
            public int dispFormatSupport;
            public GARNEMEX_ImageSize resolution;
            public int videoFormat;
            /// <summary>
            /// Starts empty and is set to an empty array when the SDK gives null, so readers never
            /// see null.
            /// </summary>
            public byte[] WindowModeSup = new byte[0];
            public int WindowMode;
            public int[] decChanIndex = new int[0];
            public GARNEMEX_DECCFG_DisplayStatus stStatus;
        }

        /// <summary>
        /// One decoder, found by deviceId; the object is reused across list refreshes, so its
        /// channels and options survive as long as the decoder stays listed.
        /// </summary>
        public class CDecoderDevice
        {
            public string deviceId = "";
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
            /// <summary>
            /// Seconds since the decoder started.
            /// </summary>
            public int bootduration;
            public int decChanCount;
            public int dispChanCount;
            /// <summary>
            /// When the decoder started and when it came online (UTC).
            /// </summary>
            public GARNEMEX_WallTime bootTime;
            /// <summary>
            /// Stamped with the current UTC time only when a list refresh sees the decoder go from
            /// offline to online; it is left unchanged when the decoder goes offline.
            /// </summary>
            public GARNEMEX_WallTime onlineTime;
            public GARNEMEX_ImageSize[] stVgaSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stHdmiSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stDviSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_ImageSize[] stYpbprSupportResolution = new GARNEMEX_ImageSize[0];
            public GARNEMEX_DECCFG_Options m_decoderOptions;

            /// <summary>
            /// Channel entries keyed by channel index; an entry stays until the device object
            /// itself is dropped.
            /// </summary>
            private Dictionary<int, CDecoderChannelParam> m_decoderChannels = new Dictionary<int, CDecoderChannelParam>();
            private Dictionary<int, CDisplayChannelParam> m_displayChannels = new Dictionary<int, CDisplayChannelParam>();

            /// <summary>
            /// The decoding channel (created empty when it was not read yet).
            /// </summary>
            public CDecoderChannelParam getDecoderChannelParam(int index)
            {
                CDecoderChannelParam param;
                // Stores a new entry on a miss, so later calls for the same index return the same
                // object, even for an index the decoder never reported.
                if (!m_decoderChannels.TryGetValue(index, out param))
                {
                    param = new CDecoderChannelParam();
                    param.decoderChannelIndex = index;
                    m_decoderChannels[index] = param;
                }
                return param;
            }

            public CDisplayChannelParam getDisplayChannelParam(int index)
            {
                CDisplayChannelParam param;
                if (!m_displayChannels.TryGetValue(index, out param))
                {
                    param = new CDisplayChannelParam();
                    param.displayChannelIndex = index;
                    m_displayChannels[index] = param;
                }
                return param;
            }
        }

        private GlobalParam m_globalParam;
        /// <summary>
        /// Replaced as a whole by OnGetDecoderDeviceList, so a reference taken earlier through
        /// DecoderDeviceList keeps the old list and misses later changes.
        /// </summary>
        private List<CDecoderDevice> m_decoderDeviceList = new List<CDecoderDevice>();

        public CDecoderManage(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public List<CDecoderDevice> DecoderDeviceList
        {
            get { return m_decoderDeviceList; }
        }

        public CDecoderDevice getDecoderDevice(string deviceId)
        {
            // First match or null; OrdinalIgnoreCase makes "ab12" and "AB12" the same decoder.
            return m_decoderDeviceList.Find(d => string.Equals(d.deviceId, deviceId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Send function of the command that asks the server for its decoders.
        /// </summary>
        public object getDecoderDeviceList(object obj)
        {
            CuSession.Session session = m_globalParam.garnemexSession.DefaultSession;
            // Without a default session the command fails at once; otherwise the boxed value is
            // whatever the SDK call returns.
            if (session == null)
            {
                return (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED;
            }
            return BVSDKAdapter.ManagedLayer_DecoderDeviceGetList(m_globalParam.garnemexSdkHandle, session.session, 0);
        }

        /// <summary>
        /// Drops sub-second precision; the year fits a short and the other fields fit a byte.
        /// </summary>
        private static GARNEMEX_WallTime ToWallTime(DateTime time)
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

        /// <summary>
        /// The list replaces the decoders known so far; what was read of a decoder still listed is kept.
        /// </summary>
        public void OnGetDecoderDeviceList(GARNEMEX_DECCFG_BaseInfo[] decoderDeviceList)
        {
            List<CDecoderDevice> list = new List<CDecoderDevice>();
            foreach (GARNEMEX_DECCFG_BaseInfo baseInfo in decoderDeviceList)
            {
                // Looks in the old list, which is replaced only after the loop, so known decoders
                // keep their stored data. A duplicate ID that is already known adds the same
                // object twice, while a duplicate new ID adds two separate objects.
                CDecoderDevice device = getDecoderDevice(baseInfo.szDeviceID) ?? new CDecoderDevice();
                // Must run before onlineStatus is updated below. For example, a decoder with false
                // that is reported with iOnlineStatus 1 gets onlineTime set; one already online
                // keeps its earlier time. A new device starts false, so it is stamped if it is
                // online.
                if (!device.onlineStatus && baseInfo.iOnlineStatus != 0)
                {
                    device.onlineTime = ToWallTime(DateTime.UtcNow);
                }
                device.deviceId = baseInfo.szDeviceID;
                device.decoderName = baseInfo.szName;
                device.onlineStatus = baseInfo.iOnlineStatus != 0;
                list.Add(device);
            }
            // Decoders missing from the reply are dropped together with their channel data.
            m_decoderDeviceList = list;
        }

        public void OnGetDecoderDeviceInfo(GARNEMEX_DECCFG_DeviceInfo info)
        {
            CDecoderDevice device = getDecoderDevice(info.szDeviceID);
            // Unlike the other handlers, this one adds an unknown decoder to the current list
            // instead of ignoring the data.
            if (device == null)
            {
                device = new CDecoderDevice();
                device.deviceId = info.szDeviceID;
                m_decoderDeviceList.Add(device);
            }
            device.decoderName = info.szName;
            device.manufacturer = info.szManufacturer;
            device.productName = info.szProductName;
            device.softwareVersion = info.szSoftwareVersion;
            device.hardwareVersion = info.szHardwareVersion;
            device.puType = info.iPUType;
            // Null arrays from the SDK become empty arrays, here and for the resolutions below.
            device.language = info.iLanguage ?? new int[0];
            device.languageIndex = info.iLanguageIndex;
            device.onlineThrough = info.iOnlineThrough;
            device.bootduration = info.iBootDuration;
            // Derived from the local clock: with iBootDuration 3600 read at 12:00:00 UTC, bootTime
            // is 11:00:00. It is recomputed on every read, so it can shift by a second between
            // reads.
            device.bootTime = ToWallTime(DateTime.UtcNow.AddSeconds(-info.iBootDuration));
            device.decChanCount = info.iDecChanCount;
            device.dispChanCount = info.iDispChanCount;
            device.stVgaSupportResolution = info.stVgaSupportResolution ?? new GARNEMEX_ImageSize[0];
            device.stHdmiSupportResolution = info.stHdmiSupportResolution ?? new GARNEMEX_ImageSize[0];
            device.stDviSupportResolution = info.stDviSupportResolution ?? new GARNEMEX_ImageSize[0];
            device.stYpbprSupportResolution = info.stYpbprSupportResolution ?? new GARNEMEX_ImageSize[0];
        }

        public void OnGetDecoderOperions(GARNEMEX_DECCFG_Options options, string decoderId)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            // Options that arrive before the decoder is listed are lost.
            if (device != null)
            {
                device.m_decoderOptions = options;
            }
        }

        /// <summary>
        /// Reads the channel's streams (iDataChanCount GARNEMEX_DECCFG_DataChanInfo at pDataChanInfo).
        /// </summary>
        public void OnGetDecoderChannelParam(GARNEMEX_DECCFG_DecoderParam decoderParam, string decoderId, int decChanIndex)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            if (device == null)
            {
                return;
            }
            // Creates the channel entry when this index has not been read before.
            CDecoderChannelParam param = device.getDecoderChannelParam(decChanIndex);
            param.decoderEnable = decoderParam.bDecodeEnable;
            param.poolTime = decoderParam.iPoolTime;
            param.dataChannelMaxCount = decoderParam.iDataChanMaxCount;
            param.decoderStatus = decoderParam.iDecodeStatus;
            // Cleared first, so streams from an earlier read do not remain when the new count is
            // smaller.
            param.dataChannelInfoList.Clear();
            IntPtr cur = decoderParam.pDataChanInfo;
            // Walks a contiguous native array, stepping by the marshalled size S: with a count of
            // 3 it reads at p, p+S and p+2S. A zero pointer or a count of zero or less reads
            // nothing.
            for (int i = 0; cur != IntPtr.Zero && i < decoderParam.iDataChanCount; i++)
            {
                // Copies each element into a managed structure, so the list keeps values rather
                // than the native pointer.
                GARNEMEX_DECCFG_DataChanInfo info = (GARNEMEX_DECCFG_DataChanInfo)Marshal.PtrToStructure(cur, typeof(GARNEMEX_DECCFG_DataChanInfo));
                CDecoderChannelParam.CDataChannelInfo item = new CDecoderChannelParam.CDataChannelInfo();
                item.enable = info.bEnable != 0;
                item.dataChannelType = info.iDataChanType;
                item.channelParam = info.stChannelParam;
                item.stStatus = info.stStatus;
                param.dataChannelInfoList.Add(item);
                cur += Marshal.SizeOf(typeof(GARNEMEX_DECCFG_DataChanInfo));
            }
        }

        public void OnGetDisplayChannelParam(GARNEMEX_DECCFG_DisplayParam displayParam, string decoderId, int disChanIndex)
        {
            CDecoderDevice device = getDecoderDevice(decoderId);
            if (device == null)
            {
                return;
            }
            // Creates the display entry when this index has not been read before; all fields are
            // then overwritten with the new read.
            CDisplayChannelParam param = device.getDisplayChannelParam(disChanIndex);
            param.audioWindowIndex = displayParam.iAudioWindowIdx;
            param.playbackVolme = displayParam.iPlaybackVolume;
            param.fullWindowIndex = displayParam.iFullWindowIdx;
            param.dispFormatSupport = displayParam.iDispFormatSup;
            param.resolution = displayParam.stResolution;
            param.videoFormat = displayParam.iVideoFormat;
            // Null arrays from the SDK become empty, for both WindowModeSup and decChanIndex
            // below.
            param.WindowModeSup = displayParam.iWindowModeSup ?? new byte[0];
            param.WindowMode = displayParam.iWindowMode;
            param.decChanIndex = displayParam.iDecChanIndex ?? new int[0];
            param.stStatus = displayParam.stStatus;
        }
    }
}
