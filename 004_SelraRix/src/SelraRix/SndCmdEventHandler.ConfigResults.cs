/*
 * Converts native configuration-query replies into managed values and hands them to the UI-side
 * handlers. Most public On/on methods copy their reply with Marshal.PtrToStructure or ReadArray.
 * If the main form has a window handle, they post a proc method through BeginInvoke, creating its
 * delegate field on first use. The proc method resolves the device or channel on the default
 * session, closes the matching GET command through GetDonePu or SessionDone, then calls
 * cuToInterface (serverCurrentTime for the server clock). Encoder, conference and NRU schedule
 * replies nest structs behind pointers, so those handlers follow the pointers before posting.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SelraRix
{
    /// <summary>
    /// The query results that OnQueryResult hands on: each copies its struct (or its array) out of
    /// the native reply on the SDK's thread, then posts it to the UI thread, where the device or
    /// channel is looked up on the default session and the result goes to cuToInterface.
    /// </summary>
    public partial class SndCmdEventHandler
    {
        /// <summary>
        /// Reads count structs of type T that sit back to back from data, stepping
        /// Marshal.SizeOf(T) bytes each time. For a 40-byte struct and count 3, the reads start at
        /// offsets 0, 40 and 80.
        /// </summary>
        private static T[] ReadArray<T>(IntPtr data, int count)
        {
            // A negative count gives an empty array instead of the exception a negative array size
            // would throw. With count zero, data is never read, so a zero pointer is not
            // dereferenced.
            T[] items = new T[Math.Max(count, 0)];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = (T)Marshal.PtrToStructure(IntPtr.Add(data, i * Marshal.SizeOf(typeof(T))), typeof(T));
            }
            return items;
        }

        /// <summary>
        /// BeginInvoke on a control whose handle is not yet created throws, so every poster checks
        /// this first. When it is false the reply is dropped: no proc method runs, so no pending
        /// command is closed and no handler is told.
        /// </summary>
        private bool CanPost()
        {
            return null != m_globalParam.mainForm && m_globalParam.mainForm.IsHandleCreated;
        }

        /// <summary>Closes the pending get command of this device (or channel) in the send queue.</summary>
        private CuSession.Pu GetDonePu(string puId, object commandData, int commandType)
        {
            // With no default session nothing is looked up and null comes back, so every caller
            // skips its cuToInterface call.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return null;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puId);
            if (pu != null)
            {
                NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
                // Callers pass the channel, the boxed request index, or null. Null falls back to
                // the device itself, so device-wide requests are closed with the pu as their
                // commandData.
                cmd.commandData = commandData ?? pu;
                cmd.pu = pu;
                cmd.commandType = commandType;
                // The operation is GET in every case, since these are all answers to get requests.
                // The command type passed in picks which kind of request is closed.
                cmd.commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET;
                m_globalParam.netCmdSender.sendDone(cmd);
            }
            // Returns the looked-up device, or null when it was not found or there is no default
            // session; callers use that null to skip their handler.
            return pu;
        }

        private CuSession.Channel GetChannel(string puId, int index)
        {
            // Same guard as GetDonePu: with no default session there is nothing to search, so the
            // channel handlers do nothing.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return null;
            }
            return m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, puId, index);
        }

        private void procVideoIn(string puId, int index, GARNEMEX_PUCFG_VideoIn videoIn)
        {
            // Channel-level result: the command is closed with the channel as its data, and only
            // when the channel resolves on the default session.
            CuSession.Channel channel = GetChannel(puId, index);
            if (channel != null)
            {
                // The command is closed before the handler runs, so it is closed even if the
                // handler then throws.
                GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_VIDEOIN);
                m_globalParam.cuToInterface.onGetVideoIn(channel, videoIn);
            }
        }

        public void OnGetVideoIn(IntPtr session, string puId, int index, IntPtr data)
        {
            // The struct is copied before posting, so the posted call carries a managed value
            // rather than the native pointer.
            GARNEMEX_PUCFG_VideoIn videoIn = (GARNEMEX_PUCFG_VideoIn)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_VideoIn));
            if (CanPost())
            {
                // The delegate is built once and kept in the field, so later replies reuse it
                // instead of allocating a new one each time.
                if (null == deleVideoIn) deleVideoIn = procVideoIn;
                // BeginInvoke returns at once; procVideoIn runs later on the UI thread, after any
                // calls posted earlier.
                m_globalParam.mainForm.BeginInvoke(deleVideoIn, new object[] { puId, index, videoIn });
            }
        }

        private void procImageExposure(string puId, int index, GARNEMEX_PUCFG_ImageExposure imageExposure)
        {
            CuSession.Channel channel = GetChannel(puId, index);
            if (channel != null)
            {
                // Same pattern as procVideoIn, closing the PU_VIDEOIN_CMOS request with the
                // channel as its data.
                GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_VIDEOIN_CMOS);
                m_globalParam.cuToInterface.onGetImageExposure(channel, imageExposure);
            }
        }

        public void OnGetImageExposure(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_ImageExposure exposure = (GARNEMEX_PUCFG_ImageExposure)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_ImageExposure));
            if (CanPost())
            {
                if (null == deleImageExposure) deleImageExposure = procImageExposure;
                m_globalParam.mainForm.BeginInvoke(deleImageExposure, new object[] { puId, index, exposure });
            }
        }

        private void procStorageSchedule(string puId, int index, GARNEMEX_PUCFG_Storage_Schedule storageSchedule)
        {
            CuSession.Channel channel = GetChannel(puId, index);
            if (channel != null)
            {
                // Closes the PU_STORAGE_SCHEDULE request with the channel as its data before
                // handing the schedule on.
                GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_STORAGE_SCHEDULE);
                m_globalParam.cuToInterface.onGetStorageSchedule(channel, storageSchedule);
            }
        }

        public void OnGetStorageSchedule(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_Storage_Schedule schedule = (GARNEMEX_PUCFG_Storage_Schedule)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Storage_Schedule));
            if (CanPost())
            {
                if (null == deleStorageSchedule) deleStorageSchedule = procStorageSchedule;
                m_globalParam.mainForm.BeginInvoke(deleStorageSchedule, new object[] { puId, index, schedule });
            }
        }

        private void procPuSnapshotParam(string puId, int index, GARNEMEX_PUCFG_SnapshotParam snapshotParam)
        {
            CuSession.Channel channel = GetChannel(puId, index);
            if (channel != null)
            {
                // Closes the PU_SNAPSHOTPARAM request with the channel as its data before handing
                // the parameters on.
                GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SNAPSHOTPARAM);
                m_globalParam.cuToInterface.onGetPuSnapshotParam(channel, snapshotParam);
            }
        }

        public void OnGetPuSnapshotParam(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_SnapshotParam param = (GARNEMEX_PUCFG_SnapshotParam)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_SnapshotParam));
            if (CanPost())
            {
                if (null == delePuSnapshotParam) delePuSnapshotParam = procPuSnapshotParam;
                m_globalParam.mainForm.BeginInvoke(delePuSnapshotParam, new object[] { puId, index, param });
            }
        }

        /// <summary>
        /// Receives a channel that OnGetEncoderParam has already filled, so this method only closes
        /// the PU_ENCODERCHANNEL request and notifies the interface.
        /// </summary>
        private void procEncoderParam(string puId, int index, CuSession.Channel channel)
        {
            GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ENCODERCHANNEL);
            m_globalParam.cuToInterface.onGetChannelEncoderInfo(channel);
        }

        /// <summary>The options a device offers (the entries not zero), each with its index in the device's table.</summary>
        private static ArrayList Options(IEnumerable table)
        {
            ArrayList options = new ArrayList();
            // i counts every table entry, including the skipped ones, so each kept option records
            // its position in the device's full table.
            int i = 0;
            foreach (object value in table)
            {
                // Zero entries are left out. For a table {0, 8000, 0, 16000} the result holds
                // (index 1, data 8000) and (index 3, data 16000).
                if (Convert.ToInt32(value) != 0)
                {
                    options.Add(new PuAVEncoderParam { index = i, data = Convert.ToInt32(value) });
                }
                i++;
            }
            return options;
        }

        /// <summary>One time slice of a stream as the encoder page reads it (the inverse of its getEncoderStreamParam).</summary>
        private static PuEncoderParam ReadEncoderParam(GARNEMEX_PUCFG_EncoderParam p)
        {
            PuVideoEncodecParam video = new PuVideoEncodecParam();
            // Any nonzero flag counts as enabled, not just 1.
            video.videoEnable = p.bVideoEnable != 0;
            video.PuSetSupportEncodecType(p.iVideoCodecAll, p.iVideoCodecIndex);
            video.SetVideoSupportRateControl(p.iRateControlAll, p.iRateControl);
            // Sizes with zero width are skipped but keep their table position as the rect index.
            // Widths {1920, 0, 720} give rects with indexes 0 and 2.
            for (int i = 0; i < p.iImageSizeAll.Length; i++)
            {
                if (p.iImageSizeAll[i].iWidth != 0)
                {
                    video.imageRect.Add(new ImageRect(i, new ImageSize(p.iImageSizeAll[i].iWidth, p.iImageSizeAll[i].iHeight), new ImagePos(0, 0)));
                }
            }
            // The raw device index into the full size table, which lines up with the rect indexes
            // above rather than with positions in imageRect.
            video.imageIndex = p.iImageSizeIndex;
            video.SetVideoEncodecParam(p.iVideoCodecIndex, p.iRateControl, p.iFramesPerSec, p.iKeyFrameInterval, p.iOverlay);
            video.SetVideoImageQuality(p.iImageQuality, p.iKbpsLimitMin, p.iKbpsLimitMax, p.iKbpsLimitCurrent, p.iKbpsCustom);
            video.stEncodeRect = p.stEncodeRect;
            PuAudioEncodecParam audio = new PuAudioEncodecParam(p.iAudioCodecIndex);
            audio.audioEnable = p.bAudioEnable != 0;
            // Audio codecs with a zero codec ID are skipped; each kept one keeps its table
            // position i as its index.
            for (int i = 0; i < p.iAudioCodecAll.Length; i++)
            {
                GARNEMEX_PUCFG_AudioEncoderParam codec = p.iAudioCodecAll[i];
                if (codec.iCodecID != 0)
                {
                    PuAudioParam param = new PuAudioParam(i, codec.iCodecID);
                    // Each option table is filtered by Options, while the matching *Index fields
                    // below are copied unchanged and so still refer to positions in the device's
                    // full table.
                    param.channelCount = Options(codec.iChannelCount);
                    param.bitPerSample = Options(codec.iBitsPerSample);
                    param.samplePerSec = Options(codec.iSamplesPerSec);
                    param.bitRate = Options(codec.iBitRate);
                    param.channelCountIndex = codec.iChannelCountIndex;
                    param.bitPerSampleIndex = codec.iBitsPerSampleIndex;
                    param.samplePerSecIndex = codec.iSamplesPerSecIndex;
                    param.bitRateIndex = codec.iBitRateIndex;
                    audio.audioCodec.Add(param);
                }
            }
            // The slice's begin and end times go into SliceTime field by field, and the audio and
            // video settings built above go with it.
            GARNEMEX_DayTimeSlice t = p.stTime;
            return new PuEncoderParam(new SliceTime(t.cHourBegin, t.cMinuteBegin, t.cSecondBegin, t.cHourEnd, t.cMinuteEnd, t.cSecondEnd), audio, video);
        }

        /// <summary>The encoder channel's indexes and its streams, each with its time slices, go onto the channel.</summary>
        public void OnGetEncoderParam(IntPtr session, string puId, int index, IntPtr data)
        {
            // This handler resolves and writes to the channel on the calling thread instead of in
            // its proc method. The stream and slice arrays hang off pointers in the reply, so they
            // are read here with it, and only the channel reference is posted.
            GARNEMEX_PUCFG_EncoderChannel encoder = (GARNEMEX_PUCFG_EncoderChannel)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_EncoderChannel));
            CuSession.Channel channel = GetChannel(puId, index);
            // With no channel or no form handle the stream arrays are not read, the channel is
            // left as it was, and no command is closed.
            if (channel == null || !CanPost())
            {
                return;
            }
            // These indexes are written straight onto the shared channel object before anything is
            // posted.
            channel.videoInIndex = encoder.iVideoInIndex;
            channel.audioInIndex = encoder.iAudioInIndex;
            channel.audioOutIndex = encoder.iAudioOutIndex;
            CuSession.ChannelDevice streams = new CuSession.ChannelDevice();
            // Streams come from pParams (iCount of them) and each stream's time slices from its
            // own pstParams. Two streams with 3 and 1 slices give two deviceInfo entries whose
            // encoderParamList holds 3 and 1 items.
            foreach (GARNEMEX_PUCFG_EncoderStreamParam stream in ReadArray<GARNEMEX_PUCFG_EncoderStreamParam>(encoder.pParams, encoder.iCount))
            {
                // A nonzero bEnableTransfer counts as transfer enabled.
                PuEncoderStreamParam param = new PuEncoderStreamParam(stream.iStreamType, stream.bEnableTransfer != 0);
                foreach (GARNEMEX_PUCFG_EncoderParam slice in ReadArray<GARNEMEX_PUCFG_EncoderParam>(stream.pstParams, stream.iCount))
                {
                    param.encoderParamList.Add(ReadEncoderParam(slice));
                }
                streams.deviceInfo.Add(param);
            }
            // The new stream list replaces the channel's previous one as a whole; old streams are
            // not merged in.
            channel.encoderStream = streams;
            if (null == deleEncoderParam) deleEncoderParam = procEncoderParam;
            m_globalParam.mainForm.BeginInvoke(deleEncoderParam, new object[] { puId, index, channel });
        }

        private void procAudioIn(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AudioIn audioIn)
        {
            // Device-level result: commandData is null, so the request is closed with the device
            // itself. The index goes only to the handler.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_AUDIOIN);
            if (pu != null) m_globalParam.cuToInterface.onGetAudioIn(pu, index, audioIn);
        }

        public void OnGetAudioIn(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_AudioIn audioIn = (GARNEMEX_PUCFG_AudioIn)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_AudioIn));
            if (CanPost())
            {
                if (null == deleAudioIn) deleAudioIn = procAudioIn;
                m_globalParam.mainForm.BeginInvoke(deleAudioIn, new object[] { session, puId, index, audioIn });
            }
        }

        private void procAudioOut(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AudioOut audioOut)
        {
            // Closes the PU_AUDIOOUT request for the device; the output index goes only to the
            // handler.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_AUDIOOUT);
            if (pu != null) m_globalParam.cuToInterface.onGetAudioOut(pu, index, audioOut);
        }

        public void OnGetAudioOut(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_AudioOut audioOut = (GARNEMEX_PUCFG_AudioOut)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_AudioOut));
            if (CanPost())
            {
                if (null == deleAudioOut) deleAudioOut = procAudioOut;
                m_globalParam.mainForm.BeginInvoke(deleAudioOut, new object[] { session, puId, index, audioOut });
            }
        }

        private void procAlertIn(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AlertIn alertIn)
        {
            // Closes the PU_ALERTIN request with the device as its data; the input index goes only
            // to the handler.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ALERTIN);
            if (pu != null) m_globalParam.cuToInterface.onGetAlertIn(pu, index, alertIn);
        }

        public void OnGetAlertIn(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_AlertIn alertIn = (GARNEMEX_PUCFG_AlertIn)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_AlertIn));
            if (CanPost())
            {
                if (null == deleAlertIn) deleAlertIn = procAlertIn;
                m_globalParam.mainForm.BeginInvoke(deleAlertIn, new object[] { session, puId, index, alertIn });
            }
        }

        private void procAlertOut(IntPtr session, string puId, int index, GARNEMEX_PUCFG_AlertOut alertOut)
        {
            CuSession.Pu pu = GetDonePu(puId, index, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ALERTOUT); // the preview page asks for each output by its index
            if (pu != null) m_globalParam.cuToInterface.onGetAlertOut(pu, index, alertOut);
        }

        public void OnGetAlertOut(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_AlertOut alertOut = (GARNEMEX_PUCFG_AlertOut)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_AlertOut));
            if (CanPost())
            {
                if (null == deleAlertOut) deleAlertOut = procAlertOut;
                m_globalParam.mainForm.BeginInvoke(deleAlertOut, new object[] { session, puId, index, alertOut });
            }
        }

        private void procSerialPort(IntPtr session, string puId, int index, GARNEMEX_PUCFG_SerialPort serialPort)
        {
            // Closes the PU_SERIALPORT request with the device as its data; the port index goes
            // only to the handler.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SERIALPORT);
            if (pu != null) m_globalParam.cuToInterface.onGetSerialPort(pu, index, serialPort);
        }

        public void OnGetSerialPort(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_SerialPort serialPort = (GARNEMEX_PUCFG_SerialPort)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_SerialPort));
            if (CanPost())
            {
                if (null == deleSerialPort) deleSerialPort = procSerialPort;
                m_globalParam.mainForm.BeginInvoke(deleSerialPort, new object[] { session, puId, index, serialPort });
            }
        }

        private void procPuGpsParam(IntPtr session, string puId, int index, GARNEMEX_PUCFG_GPSParam param)
        {
            // GPS results resolve through getGpsChannel rather than GetChannel, with the same
            // guard for a missing default session.
            CuSession.Channel gps = m_globalParam.garnemexSession.DefaultSession == null ? null : m_globalParam.garnemexSession.getGpsChannel(m_globalParam.garnemexSession.DefaultSessionName, puId, index);
            if (gps != null)
            {
                // Closes the PU_GPS request with the GPS channel as its data before the parameters
                // are handed on.
                GetDonePu(puId, gps, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_GPS);
                m_globalParam.cuToInterface.onGetGpsParam(gps, param);
            }
        }

        public void OnGetPuGpsParam(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_GPSParam param = (GARNEMEX_PUCFG_GPSParam)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_GPSParam));
            if (CanPost())
            {
                if (null == delePuGpsParam) delePuGpsParam = procPuGpsParam;
                m_globalParam.mainForm.BeginInvoke(delePuGpsParam, new object[] { session, puId, index, param });
            }
        }

        private void procPuGpsSpeedLimit(IntPtr session, string puId, int index, GARNEMEX_PUCFG_GPSSpeedLimit param)
        {
            // Same lookup as procPuGpsParam; here the PU_GPSSPEEDLIMIT request is closed with the
            // GPS channel.
            CuSession.Channel gps = m_globalParam.garnemexSession.DefaultSession == null ? null : m_globalParam.garnemexSession.getGpsChannel(m_globalParam.garnemexSession.DefaultSessionName, puId, index);
            if (gps != null)
            {
                GetDonePu(puId, gps, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_GPSSPEEDLIMIT);
                m_globalParam.cuToInterface.onGetGpsSpeedLimit(gps, param);
            }
        }

        public void OnGetPuGpsSpeedLimit(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_GPSSpeedLimit param = (GARNEMEX_PUCFG_GPSSpeedLimit)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_GPSSpeedLimit));
            if (CanPost())
            {
                if (null == delePuGpsSpeedLimit) delePuGpsSpeedLimit = procPuGpsSpeedLimit;
                m_globalParam.mainForm.BeginInvoke(delePuGpsSpeedLimit, new object[] { session, puId, index, param });
            }
        }

        private void procPuStorageMedia(IntPtr session, string puId, int index, GARNEMEX_PUCFG_Storage_Media[] media)
        {
            CuSession.Pu pu = GetDonePu(puId, index, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_STORAGE_MEDIA); // the request names the storage index
            if (pu != null) m_globalParam.cuToInterface.onGetStorageMedia(pu, index, media);
        }

        public void OnGetPuStorageMedia(IntPtr session, string puId, int index, IntPtr data, int count)
        {
            // An array reply of count media entries; a count of zero or less posts an empty array.
            GARNEMEX_PUCFG_Storage_Media[] media = ReadArray<GARNEMEX_PUCFG_Storage_Media>(data, count);
            if (CanPost())
            {
                if (null == delePuStorageMedia) delePuStorageMedia = procPuStorageMedia;
                m_globalParam.mainForm.BeginInvoke(delePuStorageMedia, new object[] { session, puId, index, media });
            }
        }

        private void procPuStorageRule(IntPtr session, string puId, int index, GARNEMEX_PUCFG_Storage_Rule rule)
        {
            CuSession.Pu pu = GetDonePu(puId, index, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_STORAGE_RULE); // the request names the storage index
            if (pu != null) m_globalParam.cuToInterface.onGetStorageRule(pu, index, rule);
        }

        public void OnGetPuStorageRule(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_Storage_Rule rule = (GARNEMEX_PUCFG_Storage_Rule)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Storage_Rule));
            if (CanPost())
            {
                if (null == delePuStorageRule) delePuStorageRule = procPuStorageRule;
                m_globalParam.mainForm.BeginInvoke(delePuStorageRule, new object[] { session, puId, index, rule });
            }
        }

        private void procPuStorageFormat(IntPtr session, string puId, int index, GARNEMEX_PUCFG_Storage_Format format)
        {
            CuSession.Pu pu = GetDonePu(puId, index, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_STORAGE_FORMAT); // the request names the storage index
            if (pu != null) m_globalParam.cuToInterface.onGetStorageFormat(pu, index, format);
        }

        public void OnGetPuStorageFormat(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_Storage_Format format = (GARNEMEX_PUCFG_Storage_Format)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Storage_Format));
            if (CanPost())
            {
                if (null == delePuStorageFormat) delePuStorageFormat = procPuStorageFormat;
                m_globalParam.mainForm.BeginInvoke(delePuStorageFormat, new object[] { session, puId, index, format });
            }
        }

        private void procPuDeviceTime(string puId, GARNEMEX_WallTime time)
        {
            // Device-wide result with no index: the PU_DEVICETIME request is closed with the
            // device as its data.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_DEVICETIME);
            if (pu != null) m_globalParam.cuToInterface.onGetPuDeviceTime(pu, time);
        }

        public void onGetPuDeviceTime(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_WallTime time = (GARNEMEX_WallTime)Marshal.PtrToStructure(data, typeof(GARNEMEX_WallTime));
            if (CanPost())
            {
                if (null == deleOnGetPuDeviceTime) deleOnGetPuDeviceTime = procPuDeviceTime;
                m_globalParam.mainForm.BeginInvoke(deleOnGetPuDeviceTime, new object[] { puId, time });
            }
        }

        private void procPuServerInfo(string puId, GARNEMEX_PUCFG_Servers servers)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_SERVERS);
            if (pu != null) m_globalParam.cuToInterface.onGetPuServerInfo(pu, servers);
        }

        public void OnGetPuServerInfo(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_Servers servers = (GARNEMEX_PUCFG_Servers)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Servers));
            if (CanPost())
            {
                if (null == delePuServerInfo) delePuServerInfo = procPuServerInfo;
                m_globalParam.mainForm.BeginInvoke(delePuServerInfo, new object[] { puId, servers });
            }
        }

        private void procPuEthernet(string puId, GARNEMEX_PUCFG_Ethernet ethernet)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ETHERNET);
            if (pu != null) m_globalParam.cuToInterface.onGetPuEthernet(pu, ethernet);
        }

        public void OnGetPuEthernet(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_Ethernet ethernet = (GARNEMEX_PUCFG_Ethernet)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Ethernet));
            if (CanPost())
            {
                if (null == delePuEthernet) delePuEthernet = procPuEthernet;
                m_globalParam.mainForm.BeginInvoke(delePuEthernet, new object[] { puId, ethernet });
            }
        }

        /// <summary>
        /// userData is an opaque native pointer that is passed through to the handler unchanged.
        /// </summary>
        private void procPuRadioNet(string puId, GARNEMEX_PUCFG_RadioNetwork[] radioNet, IntPtr userData)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_RADIONETWORK);
            if (pu != null) m_globalParam.cuToInterface.onGetPuRadioNet(pu, radioNet, userData);
        }

        public void OnGetPuRadioNetwork(IntPtr session, string puId, IntPtr data, int count, IntPtr userData)
        {
            // Reads count radio network entries; as in ReadArray, a nonpositive count yields an
            // empty array.
            GARNEMEX_PUCFG_RadioNetwork[] radioNet = ReadArray<GARNEMEX_PUCFG_RadioNetwork>(data, count);
            if (CanPost())
            {
                if (null == delePuRadioNet) delePuRadioNet = procPuRadioNet;
                m_globalParam.mainForm.BeginInvoke(delePuRadioNet, new object[] { puId, radioNet, userData });
            }
        }

        /// <summary>
        /// As with the radio network result, userData is passed through to the handler unchanged.
        /// </summary>
        private void procPuWifi(string puId, GARNEMEX_PUCFG_Wifi wifi, IntPtr userData)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_WIFI);
            if (pu != null) m_globalParam.cuToInterface.onGetPuWifi(pu, wifi, userData);
        }

        public void OnGetPuWifi(IntPtr session, string puId, IntPtr data, IntPtr userData)
        {
            GARNEMEX_PUCFG_Wifi wifi = (GARNEMEX_PUCFG_Wifi)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Wifi));
            if (CanPost())
            {
                if (null == delePuWifi) delePuWifi = procPuWifi;
                m_globalParam.mainForm.BeginInvoke(delePuWifi, new object[] { puId, wifi, userData });
            }
        }

        private void procPuPowerInfo(string puId, GARNEMEX_PUCFG_Power power)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_POWER);
            if (pu != null) m_globalParam.cuToInterface.onGetPuPowerInfo(pu, power);
        }

        public void OnGetPuPowerInfo(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_Power power = (GARNEMEX_PUCFG_Power)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_Power));
            if (CanPost())
            {
                if (null == delePuPowerInfo) delePuPowerInfo = procPuPowerInfo;
                m_globalParam.mainForm.BeginInvoke(delePuPowerInfo, new object[] { puId, power });
            }
        }

        private void procPuOnlineControl(string puId, GARNEMEX_PUCFG_OnlineControl onlineControl)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ONLINECONTROL);
            if (pu != null) m_globalParam.cuToInterface.onGetPuOnlineControl(pu, onlineControl);
        }

        public void OnGetPuOnlineControl(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_OnlineControl onlineControl = (GARNEMEX_PUCFG_OnlineControl)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_OnlineControl));
            if (CanPost())
            {
                if (null == delePuOnlineControl) delePuOnlineControl = procPuOnlineControl;
                m_globalParam.mainForm.BeginInvoke(delePuOnlineControl, new object[] { puId, onlineControl });
            }
        }

        private void procPuLightInfo(string puId, GARNEMEX_PUCFG_MiscHardware[] lightInfo)
        {
            // Closes the PU_MISCHARDWARE request; the array read by OnGetPuLightInfo goes to the
            // handler whole.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_MISCHARDWARE);
            if (pu != null) m_globalParam.cuToInterface.onGetPuLightInfo(pu, lightInfo);
        }

        public void OnGetPuLightInfo(IntPtr session, string puId, int count, IntPtr data)
        {
            // The count comes before the pointer in this callback's parameters, unlike most array
            // handlers here.
            GARNEMEX_PUCFG_MiscHardware[] lightInfo = ReadArray<GARNEMEX_PUCFG_MiscHardware>(data, count);
            if (CanPost())
            {
                if (null == delePuLightInfo) delePuLightInfo = procPuLightInfo;
                m_globalParam.mainForm.BeginInvoke(delePuLightInfo, new object[] { puId, lightInfo });
            }
        }

        private void procPuRecordStatus(string puId, GARNEMEX_PUCFG_RecordStatus recordStatus)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_RECORDSTATUS);
            if (pu != null) m_globalParam.cuToInterface.onGetPuRecordStatus(pu, recordStatus);
        }

        public void OnGetPuRecordInfo(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_RecordStatus recordStatus = (GARNEMEX_PUCFG_RecordStatus)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_RecordStatus));
            if (CanPost())
            {
                if (null == delePuRecordStatus) delePuRecordStatus = procPuRecordStatus;
                m_globalParam.mainForm.BeginInvoke(delePuRecordStatus, new object[] { puId, recordStatus });
            }
        }

        private void procPuCarInfo(string puId, GARNEMEX_PUCFG_CarInfo carInfo)
        {
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_CARINFO);
            if (pu != null) m_globalParam.cuToInterface.OnGetPuCarInfo(pu, carInfo);
        }

        public void OnGetPuCarInfo(IntPtr session, string puId, IntPtr data)
        {
            GARNEMEX_PUCFG_CarInfo carInfo = (GARNEMEX_PUCFG_CarInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_CarInfo));
            if (CanPost())
            {
                if (null == delePuCarInfo) delePuCarInfo = procPuCarInfo;
                m_globalParam.mainForm.BeginInvoke(delePuCarInfo, new object[] { puId, carInfo });
            }
        }

        private void procZFYInfo(string puId, GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
            // Closes the PU_ZFYINFO request for the device; an empty reply reaches here as a
            // default struct.
            CuSession.Pu pu = GetDonePu(puId, null, BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ZFYINFO);
            if (pu != null) m_globalParam.cuToInterface.OnGetZFYInfo(pu, zfyInfo);
        }

        /// <summary>An empty reply (IntPtr.Zero) gives the device an empty ZFY info.</summary>
        public void OnGetZFYInfo(IntPtr session, string puId, int index, IntPtr data)
        {
            GARNEMEX_PUCFG_ZFYInfo zfyInfo = data == IntPtr.Zero ? new GARNEMEX_PUCFG_ZFYInfo() : (GARNEMEX_PUCFG_ZFYInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_ZFYInfo));
            if (CanPost())
            {
                if (null == deleZFYInfo) deleZFYInfo = procZFYInfo;
                m_globalParam.mainForm.BeginInvoke(deleZFYInfo, new object[] { puId, zfyInfo });
            }
        }

        /// <summary>
        /// Not tied to a device, so the USER_ONLINE request is closed through SessionDone, with the
        /// default session as its data.
        /// </summary>
        private void procOnGetOnlineUser(ArrayList users)
        {
            SessionDone(BVSDKAdapter.GARNEMEX_SUBMETHOD.USER_ONLINE);
            m_globalParam.cuToInterface.onGetOnlineUserList(users);
        }

        public void OnGetOnlineUser(IntPtr session, IntPtr data, int count)
        {
            // The array elements are boxed into an ArrayList, the type the online-user handler
            // takes.
            ArrayList users = new ArrayList(ReadArray<GARNEMEX_UCFG_User_Online>(data, count));
            if (CanPost())
            {
                if (null == deleOnGetOnlineUser) deleOnGetOnlineUser = procOnGetOnlineUser;
                m_globalParam.mainForm.BeginInvoke(deleOnGetOnlineUser, new object[] { users });
            }
        }

        /// <summary>
        /// No pending command is closed here; the comparison result and the opaque userData go
        /// straight to the handler.
        /// </summary>
        private void procGetUserCmpResult(GARNEMEX_UCFG_User_CmpResult cmpResult, IntPtr userData)
        {
            m_globalParam.cuToInterface.onGetUserCmpResult(cmpResult, userData);
        }

        public void OnGetUserCmpResult(IntPtr session, IntPtr data, IntPtr userData)
        {
            GARNEMEX_UCFG_User_CmpResult cmpResult = (GARNEMEX_UCFG_User_CmpResult)Marshal.PtrToStructure(data, typeof(GARNEMEX_UCFG_User_CmpResult));
            if (CanPost())
            {
                if (null == deleGetUserCmpResult) deleGetUserCmpResult = procGetUserCmpResult;
                m_globalParam.mainForm.BeginInvoke(deleGetUserCmpResult, new object[] { cmpResult, userData });
            }
        }

        /// <summary>
        /// No command is closed for conference lists; iTargetIndex is passed through so the handler
        /// knows which target asked.
        /// </summary>
        private void procConfList(ArrayList confList, int iTargetIndex)
        {
            m_globalParam.cuToInterface.onGetConferenceList(confList, iTargetIndex);
        }

        public void OnGetConfList(IntPtr session, IntPtr data, int count, int iTargetIndex)
        {
            // Reads count conference base infos and boxes them into an ArrayList for the handler.
            ArrayList confList = new ArrayList(ReadArray<GARNEMEX_Conf_BaseInfo>(data, count));
            if (CanPost())
            {
                if (null == deleOnConfList) deleOnConfList = procConfList;
                m_globalParam.mainForm.BeginInvoke(deleOnConfList, new object[] { confList, iTargetIndex });
            }
        }

        /// <summary>
        /// Like procConfList, no command is closed; the list goes straight to the handler.
        /// </summary>
        private void procGetDeleteConfList(ArrayList confList)
        {
            m_globalParam.cuToInterface.onGetDelConferenceList(confList);
        }

        public void OnGetDelConfList(IntPtr session, IntPtr data, int count)
        {
            ArrayList confList = new ArrayList(ReadArray<GARNEMEX_Conf_BaseInfo>(data, count));
            if (CanPost())
            {
                if (null == deleOnGetDeleteConfList) deleOnGetDeleteConfList = procGetDeleteConfList;
                m_globalParam.mainForm.BeginInvoke(deleOnGetDeleteConfList, new object[] { confList });
            }
        }

        private void procGetConfInfo(ConferenceInfo info, int iTargetIndex)
        {
            m_globalParam.cuToInterface.onGetConfInfo(info, iTargetIndex);
        }

        /// <summary>
        /// The conference comes as its base info, then its creator, then the participators, each in
        /// the next content block of the chain.
        /// </summary>
        public void onGetConfInfo(IntPtr session, IntPtr data, int iTargetIndex)
        {
            // participators starts as an empty list, so a chain that ends early still posts a
            // usable list.
            ConferenceInfo info = new ConferenceInfo();
            info.participators = new ArrayList();
            // data points to the first content block, whose pData holds the struct and whose pNext
            // links to the next block, or is zero at the end.
            GARNEMEX_CmdMsgContent content = (GARNEMEX_CmdMsgContent)Marshal.PtrToStructure(data, typeof(GARNEMEX_CmdMsgContent));
            info.baseInfo = (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(content.pData, typeof(GARNEMEX_Conf_BaseInfo));
            // If the chain stops after the first block, creator stays a default struct and
            // participators stays empty.
            if (content.pNext != IntPtr.Zero)
            {
                content = (GARNEMEX_CmdMsgContent)Marshal.PtrToStructure(content.pNext, typeof(GARNEMEX_CmdMsgContent));
                info.creator = (GARNEMEX_Conf_Participator_Info)Marshal.PtrToStructure(content.pData, typeof(GARNEMEX_Conf_Participator_Info));
                if (content.pNext != IntPtr.Zero)
                {
                    content = (GARNEMEX_CmdMsgContent)Marshal.PtrToStructure(content.pNext, typeof(GARNEMEX_CmdMsgContent));
                    // The third block holds an array: iDataCount gives the number of
                    // participators. A count of 4 adds four entries.
                    info.participators.AddRange(ReadArray<GARNEMEX_Conf_Participator_Info>(content.pData, content.iDataCount));
                }
            }
            if (CanPost())
            {
                if (null == deleOnGetConfInfo) deleOnGetConfInfo = procGetConfInfo;
                m_globalParam.mainForm.BeginInvoke(deleOnGetConfInfo, new object[] { info, iTargetIndex });
            }
        }

        private void procConfParticipatorDefaultConf(GARNEMEX_Conf_BaseInfo confInfo, string szTargetID)
        {
            m_globalParam.cuToInterface.onConfParticipatorDefaultConf(confInfo, szTargetID);
        }

        public void OnGetConfParticipatorDefaultConf(IntPtr session, IntPtr data, int count, string szTargetID)
        {
            // A count of zero or less posts nothing, so the handler is not called for a target
            // with no default conference.
            if (count <= 0)
            {
                return;
            }
            // Only the first struct is read, even when count is greater than one.
            GARNEMEX_Conf_BaseInfo confInfo = (GARNEMEX_Conf_BaseInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_Conf_BaseInfo));
            if (CanPost())
            {
                if (null == deleOnConfParticipatorDefaultConf) deleOnConfParticipatorDefaultConf = procConfParticipatorDefaultConf;
                m_globalParam.mainForm.BeginInvoke(deleOnConfParticipatorDefaultConf, new object[] { confInfo, szTargetID });
            }
        }

        private void procNruList(GARNEMEX_NRUCFG_NRUItem[] nruList)
        {
            m_globalParam.cuToInterface.onGetNruList(nruList);
        }

        public void onGetNruList(IntPtr session, IntPtr data, int count)
        {
            // Reads count NRU items for the handler; nothing is closed in the send queue for this
            // result.
            GARNEMEX_NRUCFG_NRUItem[] nruList = ReadArray<GARNEMEX_NRUCFG_NRUItem>(data, count);
            if (CanPost())
            {
                if (null == deleOnNruList) deleOnNruList = procNruList;
                m_globalParam.mainForm.BeginInvoke(deleOnNruList, new object[] { nruList });
            }
        }

        private void procGetNruInfo(GARNEMEX_NRUCFG_NRUInfo nruInfo, GARNEMEX_NRUCFG_StorageMedia[] disks)
        {
            m_globalParam.cuToInterface.onGetNruInfo(nruInfo, disks);
        }

        public void onGetNruInfo(IntPtr session, IntPtr data)
        {
            GARNEMEX_NRUCFG_NRUInfo nruInfo = (GARNEMEX_NRUCFG_NRUInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_NRUCFG_NRUInfo));
            // A zero media pointer counts as zero media whatever iStorageMediaCount says, so
            // ReadArray never reads from address zero.
            GARNEMEX_NRUCFG_StorageMedia[] disks = ReadArray<GARNEMEX_NRUCFG_StorageMedia>(nruInfo.pStorageMedia, nruInfo.pStorageMedia == IntPtr.Zero ? 0 : nruInfo.iStorageMediaCount);
            if (CanPost())
            {
                if (null == deleGetNruInfo) deleGetNruInfo = procGetNruInfo;
                m_globalParam.mainForm.BeginInvoke(deleGetNruInfo, new object[] { nruInfo, disks });
            }
        }

        private void procNruScheduleList(string id, GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList)
        {
            m_globalParam.cuToInterface.onGetNruScheduleList(id, scheduleList);
        }

        public void onGetNruScheduleList(IntPtr session, string id, IntPtr data, int count)
        {
            // The id from the request is posted along with the list so the handler can tell which
            // NRU it belongs to.
            GARNEMEX_NRUCFG_Storage_Schedule_ListItem[] scheduleList = ReadArray<GARNEMEX_NRUCFG_Storage_Schedule_ListItem>(data, count);
            if (CanPost())
            {
                if (null == deleOnNruScheduleList) deleOnNruScheduleList = procNruScheduleList;
                m_globalParam.mainForm.BeginInvoke(deleOnNruScheduleList, new object[] { id, scheduleList });
            }
        }

        /// <summary>
        /// Splits a storage schedule into its devices and, per device, the list of its channels, for
        /// the schedule screens.
        /// </summary>
        private void parseStorageSchedule(GARNEMEX_NRUCFG_Storage_Schedule schedule, ref GARNEMEX_NRUCFG_Storage_PU[] listPUs, ref ArrayList[] listChannels)
        {
            // A zero pStoragePU pointer yields no devices, whatever iPUCount says.
            GARNEMEX_NRUCFG_Storage_PU[] pus = ReadArray<GARNEMEX_NRUCFG_Storage_PU>(schedule.pStoragePU, schedule.pStoragePU == IntPtr.Zero ? 0 : schedule.iPUCount);
            // Bounded by both arrays. The caller sizes listPUs from iPUCount, so when the device
            // pointer is zero the slots keep default structs and their channel lists stay null.
            for (int i = 0; i < pus.Length && i < listPUs.Length; i++)
            {
                listPUs[i] = pus[i];
                // Each device's channels are read the same way, with a zero pChannel giving an
                // empty list. A device with iChannelCount 3 gets a list of 3 channels.
                listChannels[i] = new ArrayList(ReadArray<GARNEMEX_NRUCFG_Storage_Channel>(pus[i].pChannel, pus[i].pChannel == IntPtr.Zero ? 0 : pus[i].iChannelCount));
            }
        }

        private void procGetNruSchedule(string id, GARNEMEX_NRUCFG_Storage_Schedule schedule, GARNEMEX_NRUCFG_Storage_PU[] puList, ArrayList[] channelLists)
        {
            m_globalParam.cuToInterface.onGetNruSchedule(id, schedule, puList, channelLists);
        }

        public void onGetNruSchedule(IntPtr session, string id, IntPtr data)
        {
            GARNEMEX_NRUCFG_Storage_Schedule schedule = (GARNEMEX_NRUCFG_Storage_Schedule)Marshal.PtrToStructure(data, typeof(GARNEMEX_NRUCFG_Storage_Schedule));
            // A negative iPUCount becomes zero here, so both arrays are empty and
            // parseStorageSchedule copies nothing.
            GARNEMEX_NRUCFG_Storage_PU[] puList = new GARNEMEX_NRUCFG_Storage_PU[Math.Max(schedule.iPUCount, 0)];
            ArrayList[] channelLists = new ArrayList[puList.Length];
            // parseStorageSchedule fills both arrays in place before posting, so the UI thread
            // gets fully read values.
            parseStorageSchedule(schedule, ref puList, ref channelLists);
            if (CanPost())
            {
                if (null == deleOnGetNruSchedule) deleOnGetNruSchedule = procGetNruSchedule;
                m_globalParam.mainForm.BeginInvoke(deleOnGetNruSchedule, new object[] { id, schedule, puList, channelLists });
            }
        }

        private void procVtduList(GARNEMEX_VTDUCFG_VTDUItem[] vtduList)
        {
            m_globalParam.cuToInterface.onGetVtduList(vtduList);
        }

        public void onGetVtduList(IntPtr session, IntPtr data, int count)
        {
            // Reads count VTDU items; as with the NRU list, no command is closed for this result.
            GARNEMEX_VTDUCFG_VTDUItem[] vtduList = ReadArray<GARNEMEX_VTDUCFG_VTDUItem>(data, count);
            if (CanPost())
            {
                if (null == deleOnVtduList) deleOnVtduList = procVtduList;
                m_globalParam.mainForm.BeginInvoke(deleOnVtduList, new object[] { vtduList });
            }
        }

        private void procGetVtduInfo(GARNEMEX_VTDUCFG_VTDUInfo vtduInfo)
        {
            m_globalParam.cuToInterface.onGetVtduInfo(vtduInfo);
        }

        public void onGetVtduInfo(IntPtr session, IntPtr data)
        {
            GARNEMEX_VTDUCFG_VTDUInfo vtduInfo = (GARNEMEX_VTDUCFG_VTDUInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_VTDUCFG_VTDUInfo));
            if (CanPost())
            {
                if (null == deleGetVtduInfo) deleGetVtduInfo = procGetVtduInfo;
                m_globalParam.mainForm.BeginInvoke(deleGetVtduInfo, new object[] { vtduInfo });
            }
        }

        /// <summary>The session's request of this kind (sent about the default session) has its answer.</summary>
        private void SessionDone(int commandType)
        {
            // The command's data is the default session object, not a device, so this serves
            // session-wide requests such as the online user list and the server time.
            m_globalParam.netCmdSender.sendDone(new NetworkCmdSend.NetCommand { commandType = commandType,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = m_globalParam.garnemexSession.DefaultSession });
        }

        private void procGetServerCurrentTime(GARNEMEX_CMSCFG_WallTime time)
        {
            // Closes the CMS time request on the default session, then passes the time to
            // serverCurrentTime rather than to cuToInterface.
            SessionDone(BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_CMS_TIME);
            m_globalParam.serverCurrentTime.onGetServerCurrentTime(time);
        }

        public void onGetServerCurrentTime(IntPtr session, IntPtr data)
        {
            GARNEMEX_CMSCFG_WallTime time = (GARNEMEX_CMSCFG_WallTime)Marshal.PtrToStructure(data, typeof(GARNEMEX_CMSCFG_WallTime));
            if (CanPost())
            {
                if (null == deleGetServerCurrentTime) deleGetServerCurrentTime = procGetServerCurrentTime;
                m_globalParam.mainForm.BeginInvoke(deleGetServerCurrentTime, new object[] { time });
            }
        }

        private void procLoginCMSChannelInfo(string puId, int index, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            // Channel-level like procVideoIn: the CMS dialog-info request is closed with the
            // channel as its data, and nothing happens when the channel does not resolve.
            CuSession.Channel channel = GetChannel(puId, index);
            if (channel != null)
            {
                GetDonePu(puId, channel, BVSDKAdapter.GARNEMEX_SUBMETHOD.GARNEMEX_SUBMETHOD_CMS_DIALOGINFO);
                m_globalParam.cuToInterface.getLoginCMSChannelInfo(channel, dialogInfoArray);
            }
        }
    }
}
