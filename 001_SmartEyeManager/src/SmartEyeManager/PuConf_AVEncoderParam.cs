/*
 * Edits the audio and video encoder settings of up to three encoder streams (storage, transfer,
 * unknown), each split into time slots, and packs them into an unmanaged structure for the caller.
 * The host registers each stream with setEncoderParam, which adds it to the stream combo and
 * selects it. Selecting a stream refills the time-slot combo, and selecting a slot fills every
 * control either from that slot's saved TimeSliceAVParam or, on the first visit, from the stream's
 * own values, creating the record. Control event handlers then write each user change into the
 * record of the selected slot in m_timeSliceAVParam, and that array is also kept per stream type
 * so edits survive switching streams. getEncoderStreamParam walks every slot of the shown stream,
 * uses saved records where they exist and the stream's values elsewhere, and turns combo positions
 * back into the stream's own indices.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using System.Runtime.InteropServices;

namespace SmartEyeManager
{
    public partial class PuConf_AVEncoderParam : UserControl
    {
        /// <summary>
        /// Marks a combo position that has not been chosen yet. Assigning it to a ComboBox
        /// SelectedIndex clears the selection instead of throwing.
        /// </summary>
        private const int INVALID_INDEX = -1;//非法逻辑值
        /// <summary>
        /// The stream whose time slots are on screen. The stream-combo handler and
        /// setcomboBoxEncodeStreamTypeItem switch it among the three per-type streams below. Nearly
        /// every handler reads its encoderParamList at the selected slot position, so it must be
        /// set before any slot is selected.
        /// </summary>
        public PuEncoderStreamParam m_encoderStream = null;

        /// <summary>
        /// Stream type of each entry of comboBoxEncodeStreamType, by combo position.
        /// setEncoderParam fills it in call order, and the stream-combo handler reads it to learn
        /// which cached stream a position means. It has one place for each of the three stream
        /// types.
        /// </summary>
        private int[] ArrayStreamType = new int[3];
        /// <summary>
        /// One registered stream per type, set by setEncoderParam. Registering a second stream of
        /// the same type replaces the first.
        /// </summary>
        public PuEncoderStreamParam m_encoderStreamTransfer = null;
        public PuEncoderStreamParam m_encoderStreamStorage = null;
        public PuEncoderStreamParam m_encoderStreamUnknow = null;

        /// <summary>
        /// Combo position that the next setEncoderParam call writes into ArrayStreamType and then
        /// selects. It restarts at 0 whenever the stream combo is empty.
        /// </summary>
        private int iComboIndexCount;

        /// <summary>
        /// Combo positions, not option values, chosen for the four audio settings of one audio
        /// codec. Every field starts at INVALID_INDEX until SetAudioEncoderParam selects the
        /// defaults and the four audio combo handlers write the chosen positions back.
        /// </summary>
        class AudioEncoderParam
        {
            public int channelCntIdx;
            public int bitPerSampleIdx;
            public int bitRateIdx;
            public int sampleRateIdx;

            public AudioEncoderParam() 
            {
                channelCntIdx = INVALID_INDEX;
                bitPerSampleIdx = INVALID_INDEX;
                bitRateIdx = INVALID_INDEX;
                sampleRateIdx = INVALID_INDEX;
            }
        }
        /// <summary>
        /// Edits of one time slot as the user left them. Most index fields hold combo positions.
        /// rateCtrlIdx holds the rate-control type value, and frameRate holds frames per second
        /// times 1000, so 25 fps is stored as 25000. The record also holds the enable flags, the
        /// overlay bits and the custom bit rate with its on flag.
        /// </summary>
        class TimeSliceAVParam
        {
            public bool videoEnable;
            public int videoEncoderIdx;
            public int rateCtrlIdx;
            public int imgRectIdx;
            /// <summary>
            /// Quality level shown by trackBarImageQuality; it selects which minimum bit rate
            /// setMinMaxKbpsOnImageQuality applies.
            /// </summary>
            public int codecQuality;
            /// <summary>
            /// Bit rate shown in numericUpDownExKbps. It is kept inside the range that
            /// setMinMaxKbpsOnImageQuality gives that box.
            /// </summary>
            public int kpbs;
            public int frameRate;
            public int frameInterval;

            /// <summary>
            /// Bit set of GARNEMEX_OverlayFlag values. Each overlay check box sets or clears only
            /// its own bit.
            /// </summary>
            public int iOverlay;
            public bool audioEnable;
            public int audioEncoderIdx;
            /// <summary>
            /// One entry per audio codec of the slot, by list position. The array is created on the
            /// first audio codec selection, and each entry is created the first time its codec is
            /// shown.
            /// </summary>
            public AudioEncoderParam[] audioParam = null;

            public int kbpsCustom;//自定义码率
            /// <summary>
            /// Whether the custom bit rate is on. IsConvert folds this flag into the sign bit of
            /// kbpsCustom when the slot is packed.
            /// </summary>
            public bool kbpscust_Enable;

            /// <summary>
            /// Only the four combo indices start at INVALID_INDEX. The numeric fields stay 0 and
            /// the flags false until the slot handler fills them.
            /// </summary>
            public TimeSliceAVParam()
            {
                videoEncoderIdx = INVALID_INDEX;
                rateCtrlIdx = INVALID_INDEX;
                imgRectIdx = INVALID_INDEX;
                audioEncoderIdx = INVALID_INDEX;
            }
        }
        /// <summary>
        /// Records of the shown stream, one per time slot. An entry is null until its slot is first
        /// selected. The next three fields keep each stream type's array, so returning to a stream
        /// restores its earlier edits.
        /// </summary>
        private TimeSliceAVParam[] m_timeSliceAVParam;
        private TimeSliceAVParam[] m_timeSliceAVParamStorage;
        private TimeSliceAVParam[] m_timeSliceAVParamTransfor;
        private TimeSliceAVParam[] m_timeSliceAVParamUnknow;

        public PuConf_AVEncoderParam()
        {
            InitializeComponent();
            // The user cannot change the two enable boxes. Code still sets their Checked state
            // from the slot data, and their handlers still record it.
            checkBoxEnableVideoEncoder.Enabled = false;
            checkBoxEnableAudioEncoder.Enabled = false;
        }

        /// <summary>
        /// Registers one stream. It records the stream's type at the next combo position, adds the
        /// stream's localized name, keeps the stream in its per-type field, and selects that
        /// position. Selecting raises comboBoxEncodeStreamType_SelectedIndexChanged, which loads
        /// the stream's slots. Example: a storage call then a transfer call give ArrayStreamType
        /// {storage, transfer}, two items, and selections 0 then 1. A type outside the three cases
        /// adds no item, so the check below sends the selection back to position 0.
        /// </summary>
        public void setEncoderParam(PuEncoderStreamParam encoderStream)
        {
            string strStoreStream = "存储流";
            string strTransStream = "传输流";
            string strUnknowStream = "未知流";
            strStoreStream = SelraRix.MultiLanguage.ConvertString("PuConf_AVEncoderParam", "StorageStream", "存储流");
            strTransStream = SelraRix.MultiLanguage.ConvertString("PuConf_AVEncoderParam", "TransferStream", "传输流");
            strUnknowStream = SelraRix.MultiLanguage.ConvertString("PuConf_AVEncoderParam", "UnKnownStream", "未知流");
            // Drops the current slot array. If the cache of the stream about to be selected is
            // still empty, the slot handler then builds a fresh array sized for this stream
            // instead of writing into the previous stream's array.
            m_timeSliceAVParam = null;             
            //清零
            if (comboBoxEncodeStreamType.Items.Count == 0)
            {
                iComboIndexCount = 0;
            }

            ArrayStreamType[iComboIndexCount] = encoderStream.streamType;
            switch (ArrayStreamType[iComboIndexCount])
            {
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_STORAGE:
                    //存储流
                    comboBoxEncodeStreamType.Items.Add(strStoreStream);
                    m_encoderStreamStorage = encoderStream;
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_TRANSFER:
                    //传输流
                    comboBoxEncodeStreamType.Items.Add(strTransStream);
                    m_encoderStreamTransfer = encoderStream;
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_UNKNOWN:
                    //未知流
                    comboBoxEncodeStreamType.Items.Add(strUnknowStream);
                    m_encoderStreamUnknow = encoderStream;
                    break;
            }                     

            // Keeps the position inside the combo when this call added no item.
            if (iComboIndexCount > comboBoxEncodeStreamType.Items.Count - 1)
            {
                iComboIndexCount = 0;
            }

            // Setting SelectedIndex raises the stream handler only when the index actually
            // changes.
            if (comboBoxEncodeStreamType.Items.Count != 0)
            {
                comboBoxEncodeStreamType.SelectedIndex = iComboIndexCount;
                 
            }
            // Moves to the next position for the next registration. At most three streams fit
            // between clears, which is the size of ArrayStreamType.
            iComboIndexCount++;
        }
         
        /// <summary>
        /// Forgets the saved edits of all three stream types. The next time each stream is shown,
        /// its slots are rebuilt from the stream's own values.
        /// </summary>
        public void setTimeSliceTmpClear()
        {
            m_timeSliceAVParamStorage = null;
            m_timeSliceAVParamTransfor = null;
            m_timeSliceAVParamUnknow = null;
        }

        /// <summary>
        /// Label of one slot in comboBoxTimeSlot: the begin time and the end time joined by "---".
        /// </summary>
        private string getSliceTimeString(PuEncoderParam encoderParam)
        {
            return encoderParam.sliceTime.GetBeginTimeString() + "---" + encoderParam.sliceTime.GetEndTimeString();
        }
        /// <summary>
        /// Display name of a codec stream ID, used by both the video and the audio encoder combos.
        /// Both HEVC IDs show as "H265". The combos are read back by position, so two equal labels
        /// do not mix up the choice. Unknown IDs get a fixed fallback label.
        /// </summary>
        private string getSavCodecString(int codecId)
        {
            switch (codecId)
            {
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_VIDEO0:
                    return "FIRST VIDEO";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_H264:
                    return "H264";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_MJPEG:
                    return "MJPEG";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_AUDIO0:
                    return "FIRST AUDIO";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_G726:
                    return "G726";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_AAC:
                    return "AAC";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_G711A:
                    return "G711A";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_HEVCIFRAME:
                    return "H265";
                case (int)GARNEMEX_STREAM_ID.GARNEMEX_STREAMID_HEVCGPSTEXTIVSEI:
                    return "H265";
                default:
                    return "未知编码";
            }
        }
        /// <summary>
        /// Maps rate-control values 0, 1 and 2 to "CBR", "VBR" and "CVBR", the same names the
        /// designer lists. Any other value gives "INVALID_VALNUE", which the slot handler treats as
        /// a type not to list.
        /// </summary>
        private string getSavRateControlString(int RateControlIndex)
        {
            string strTmp="";
            switch (RateControlIndex)
            {
                case 0:
                    strTmp = "CBR";
                    break;
                case 1:
                    strTmp = "VBR";
                    break;
                case 2:
                    strTmp = "CVBR";
                    break;
                default:
                    strTmp = "INVALID_VALNUE";
                    break;
            }
            return strTmp;
        }
        /// <summary>
        /// Inverse of getSavRateControlString through GARNEMEX_PuCfg_VideoRateControlType. A null
        /// or unknown name gives INVALID_INDEX. It stores the chosen rate type and tells whether
        /// CVBR is selected.
        /// </summary>
        private int getSavRateControlIndex(string RateControl)
        {
            int iTmp = INVALID_INDEX;
            if (RateControl == "CBR")
            {
                iTmp = (int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_CBR;
            }
            else if (RateControl == "VBR")
            {
                iTmp = (int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_VBR;
            }
            else if (RateControl == "CVBR")
            {
                iTmp = (int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_CVBR;
            }

            return iTmp;
        }

        /// <summary>
        /// Loads the selected slot of m_encoderStream into the controls. First it rebuilds the
        /// video encoder, rate control, resolution and audio encoder lists from the slot's values
        /// and notes each list's default label. If the slot has a saved record, the record is
        /// restored. Otherwise a record is created and filled, together with the controls, from the
        /// stream's values. Many of these assignments raise other handlers that write into the
        /// record. The method ends by filing the array under the stream's type and deciding whether
        /// the kbps box is enabled.
        /// </summary>
        private void comboBoxTimeSlot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores a slot position past the end of the stream's list.
            if (comboBoxTimeSlot.SelectedIndex >= m_encoderStream.encoderParamList.Count)
            {
                return;
            }

            PuEncoderParam encoderParam = (PuEncoderParam)m_encoderStream.encoderParamList[comboBoxTimeSlot.SelectedIndex];
            if (null == encoderParam)
            {
                return;
            }

            //先设置视频编码器
            string strEncoderDefault = "";
            // Lists every supported video codec in list order, so a combo position is also a
            // position in supportCodec. The default is the codec whose index equals codecIndex.
            comboBoxVideoEncoder.Items.Clear();
            foreach (PuAVEncoderParam param in encoderParam.videoEncoderParam.supportCodec)
            {
                string strTmp = getSavCodecString(param.data);
                comboBoxVideoEncoder.Items.Add(strTmp);
                if (param.index == encoderParam.videoEncoderParam.codecIndex)
                {
                    strEncoderDefault = strTmp;
                }
            }

            //设置视频码率类型
            System.Collections.ArrayList rateControlTypeArray = new System.Collections.ArrayList();
            // Copies supportRateControl without repeats and keeps the order of first appearance.
            // Example: {0, 1, 0, 2} becomes {0, 1, 2}.
            if (encoderParam.videoEncoderParam.supportRateControl.Count > 0)
            {
                foreach (int RateControlSaveConf in encoderParam.videoEncoderParam.supportRateControl)
                {
                    if (rateControlTypeArray.Count > 0)
                    {
                        int isNewValue = 0;//定义一个整形变量，用来判断是否重复
                        foreach (int rateControlTypeValue in rateControlTypeArray)
                        {
                            if (RateControlSaveConf == rateControlTypeValue)
                            {
                                isNewValue = 1;
                            }
                        }

                        if (isNewValue == 0)
                        {
                            rateControlTypeArray.Add(RateControlSaveConf);
                        }
                    }
                    else
                    {
                        rateControlTypeArray.Add(RateControlSaveConf);
                    }
                }
            }
            string strRateControlTypeDefault = "";
            // The combo is rebuilt only when the slot lists some rate type. With an empty list it
            // keeps its previous items, which at first are the designer's three. Values that
            // getSavRateControlString does not know are left out, so positions here can differ
            // from positions in supportRateControl.
            if (rateControlTypeArray.Count > 0)
            {
                comboBoxVideoRateControl.Items.Clear();
                foreach (int rateControlTypeValue in rateControlTypeArray)
                {
                    string strTmp = getSavRateControlString(rateControlTypeValue);
                    if (strTmp.Length > 0)
                    {
                        if ("INVALID_VALNUE" != strTmp)
                        {
                            comboBoxVideoRateControl.Items.Add(strTmp);
                            if (encoderParam.videoEncoderParam.rateControl == rateControlTypeValue)
                            {
                                strRateControlTypeDefault = strTmp;
                            }
                        }
                    }
                }
            }

            //编码分辨率
            string strImageRectDefault = "";
            // Each resolution is shown as "width X height", in list order.
            comboBoxImageRect.Items.Clear();
            foreach (ImageRect param in encoderParam.videoEncoderParam.imageRect)
            {
                string strTmp = string.Format("{0} X {1}", param.imageSize.width, param.imageSize.height);
                comboBoxImageRect.Items.Add(strTmp);
                if (param.index == encoderParam.videoEncoderParam.imageIndex)
                {
                    strImageRectDefault = strTmp;
                }

                // Falls back to the first entry until a match is found. Example: entries indexed 0
                // (352 X 288) and 1 (704 X 576) with imageIndex 1. The first pass takes "352 X
                // 288" as a fallback, and the second pass replaces it with the match "704 X 576".
                if (strImageRectDefault.Length <= 0)
                {
                    strImageRectDefault = strTmp;
                }
            }

            //音频编码器
            string strAudioEncoderDefault = "";
            // Audio codecs are listed by position as well. The default is the codec whose index
            // equals audioCodecIndex.
            comboBoxAudioEncoder.Items.Clear();
            foreach (PuAudioParam param in encoderParam.audioEncoderParam.audioCodec)
            {
                string strTmp = getSavCodecString(param.codecId);
                comboBoxAudioEncoder.Items.Add(strTmp);
                if (param.index == encoderParam.audioEncoderParam.audioCodecIndex)
                {
                    strAudioEncoderDefault = strTmp;
                }
            }

            //分段数据
            if (m_timeSliceAVParam == null)
            {
                // Created once per shown stream with one entry per slot. Each entry stays null
                // until its slot is shown.
                m_timeSliceAVParam = new TimeSliceAVParam[m_encoderStream.encoderParamList.Count];
            }

            // The slot was shown before, so the controls come from its saved record.
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] != null)
            {
                //视频编码
                checkBoxEnableVideoEncoder.Checked = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEnable;
                // Each overlay box is checked when its flag bit is set in the saved iOverlay.
                // Setting Checked from code does not raise the boxes' Click handlers, so the bits
                // are not rewritten here.
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME == (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME))
                {
                    checkBoxEncodeTime.Checked = true;
                }
                else
                {
                    checkBoxEncodeTime.Checked = false;
                }
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT == (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT))
                {
                    checkBoxEncodeText.Checked = true;
                }
                else
                {
                    checkBoxEncodeText.Checked = false;
                }
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS == (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS))
                {
                    checkBoxEncodeGPS.Checked = true;
                }
                else
                {
                    checkBoxEncodeGPS.Checked = false;
                }
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM == (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM))
                {
                    checkBoxEncodeAlarm.Checked = true;
                }
                else
                {
                    checkBoxEncodeAlarm.Checked = false;
                }
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME == (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME))
                {
                    checkBoxEncodeName.Checked = true;
                }
                else
                {
                    checkBoxEncodeName.Checked = false;
                }
                try
                {
                    // A position the rebuilt list cannot hold throws ArgumentOutOfRangeException.
                    // The exception is swallowed and the combo keeps no selection. A valid
                    // position raises the encoder handler, which writes the same value back.
                    comboBoxVideoEncoder.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEncoderIdx;//选择编码器
                }
                catch
                {
                }
                //码率控制模式
                try
                {
                    // When only one rate type is listed, that type is selected whatever was saved.
                    // With more than one, the saved type is looked up by name. A name that is not
                    // in the list leaves the selection unchanged.
                    if (comboBoxVideoRateControl.Items.Count == 1)
                    {
                        comboBoxVideoRateControl.SelectedIndex = 0;
                    }
                    else if (comboBoxVideoRateControl.Items.Count > 1)
                    {
                        comboBoxVideoRateControl.SelectedItem = getSavRateControlString(m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].rateCtrlIdx);
                    }
                }
                catch
                {
                }
                //编码区域
                try
                {
                    // A saved position the list cannot hold falls back to the first resolution,
                    // and 0 is also written into the record.
                    comboBoxImageRect.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].imgRectIdx;
                }
                catch
                {
                    if (comboBoxImageRect.Items.Count > 0)
                    {
                        comboBoxImageRect.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].imgRectIdx = 0;
                    }
                }
                //Kpbs
                try
                {
                    // A saved level outside the trackbar's range throws, and the level falls back
                    // to ConstVideoQuality_Sixth. A change of Value raises
                    // trackBarImageQuality_ValueChanged, which sets the kbps range for that level.
                    // The line after this stores the level actually shown.
                    trackBarImageQuality.Value = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].codecQuality;
                }
                catch
                {
                    trackBarImageQuality.Value = (int)ConstDef.videoAvQualityLevel.ConstVideoQuality_Sixth;
                }
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].codecQuality = trackBarImageQuality.Value;

                // The saved bit rate is clamped to the box's current range. Example: with a range
                // of 512 to 8000, a saved 9000 shows as 8000. The shown value is then written back
                // into the record.
                if (numericUpDownExKbps.Maximum < m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs)
                {
                    numericUpDownExKbps.Value = numericUpDownExKbps.Maximum;
                }
                else if (numericUpDownExKbps.Minimum > m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs)
                {
                    numericUpDownExKbps.Value = numericUpDownExKbps.Minimum;
                }
                else
                {
                    numericUpDownExKbps.Value = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs;
                }
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs = (int)numericUpDownExKbps.Value;

                //FPS
                int iTmpValue = (int)m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameRate / 1000;
                // The saved rate is in thousandths, so 25000 shows as 25. Integer division drops
                // the rest, and the result is clamped to the box's range.
                if (numericUpDownExFramesPerSec.Maximum < iTmpValue)
                {
                    numericUpDownExFramesPerSec.Value = numericUpDownExFramesPerSec.Maximum;
                }
                else if (numericUpDownExFramesPerSec.Minimum > iTmpValue)
                {
                    numericUpDownExFramesPerSec.Value = numericUpDownExFramesPerSec.Minimum;
                }
                else
                {
                    numericUpDownExFramesPerSec.Value = iTmpValue;
                }
                
                //KeyframeInterval
                iTmpValue = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameInterval;
                // The key frame interval is clamped in the same way. The designer sets the box's
                // maximum to 9999.
                if (numericUpDownExKeyFrameInterval.Maximum < iTmpValue)
                {
                    numericUpDownExKeyFrameInterval.Value = numericUpDownExKeyFrameInterval.Maximum;
                }
                else if (numericUpDownExKeyFrameInterval.Minimum > iTmpValue)
                {
                    numericUpDownExKeyFrameInterval.Value = numericUpDownExKeyFrameInterval.Minimum;
                }
                else
                {
                    numericUpDownExKeyFrameInterval.Value = iTmpValue;
                }
                
                // The audio enable box is restored the same way; its handler records the value.
                checkBoxEnableAudioEncoder.Checked = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEnable;
                // Selecting the saved audio codec raises
                // comboBoxAudioEncoder_SelectedIndexChanged. That handler fills the four audio
                // combos from this codec's saved positions.
                comboBoxAudioEncoder.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEncoderIdx;//选择编码器
                //自定义码率
                changeTime_kbpsCustom(m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex]);
            }
            else
            {
                // First visit to the slot. The record is created before any control is set,
                // because the handlers those assignments raise write into it.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] = new TimeSliceAVParam();
                //视频编码
                checkBoxEnableVideoEncoder.Checked = encoderParam.videoEncoderParam.videoEnable;
                // Each overlay box is cleared and then set from the stream's overlay bits. Code
                // assignments do not raise Click, so iOverlay is copied into the record explicitly
                // afterwards.
                checkBoxEncodeTime.Checked = false;
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME == (encoderParam.videoEncoderParam.iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME))
                {
                    checkBoxEncodeTime.Checked = true;
                }
                checkBoxEncodeText.Checked = false;
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT == (encoderParam.videoEncoderParam.iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT))
                {
                    checkBoxEncodeText.Checked = true;
                }
                checkBoxEncodeGPS.Checked = false;
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS == (encoderParam.videoEncoderParam.iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS))
                {
                    checkBoxEncodeGPS.Checked = true;
                }
                checkBoxEncodeAlarm.Checked = false;
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM == (encoderParam.videoEncoderParam.iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM))
                {
                    checkBoxEncodeAlarm.Checked = true;
                }
                checkBoxEncodeName.Checked = false;
                if ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME == (encoderParam.videoEncoderParam.iOverlay & (int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME))
                {
                    checkBoxEncodeName.Checked = true;
                }

                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay = encoderParam.videoEncoderParam.iOverlay;
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEnable = encoderParam.videoEncoderParam.videoEnable;
                // Holds the stream's codec index for now. Selecting the default label below raises
                // the encoder handler, which replaces it with the combo position. If no codec
                // matched, the raw codecIndex stays.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEncoderIdx = encoderParam.videoEncoderParam.codecIndex;

                if (strEncoderDefault.Length != 0)
                {
                    comboBoxVideoEncoder.SelectedItem = strEncoderDefault;
                }

                // Stores the stream's rate-type value. Any selection made below raises the rate
                // handler, which stores the selected type's value and resets the kbps range.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].rateCtrlIdx = encoderParam.videoEncoderParam.rateControl;
                if (strRateControlTypeDefault.Length != 0)
                {
                    comboBoxVideoRateControl.SelectedItem = strRateControlTypeDefault;
                }
                else if (1 == comboBoxVideoRateControl.Items.Count)
                {
                    comboBoxVideoRateControl.SelectedIndex = 0;
                }
                else if (comboBoxVideoRateControl.Items.Count > 1)
                {
                    comboBoxVideoRateControl.SelectedItem = getSavRateControlString(m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].rateCtrlIdx);
                }

                //编码区域
                if (encoderParam.videoEncoderParam.imageIndex < encoderParam.videoEncoderParam.imageRect.Count && encoderParam.videoEncoderParam.imageIndex >= 0)
                {
                    m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].imgRectIdx = encoderParam.videoEncoderParam.imageIndex;
                }
                else
                {
                    m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].imgRectIdx = 0;
                }

                if (strImageRectDefault.Length != 0)
                {
                    comboBoxImageRect.SelectedItem = strImageRectDefault;
                }

                // Selecting the default codec raises the audio handler. That handler creates
                // audioParam and fills the four audio combos. With no default, the four combos are
                // emptied so they do not keep another slot's lists.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEncoderIdx = encoderParam.audioEncoderParam.audioCodecIndex;
                //音频编码
                if (strAudioEncoderDefault.Length != 0)
                {
                    comboBoxAudioEncoder.SelectedItem = strAudioEncoderDefault;
                }
                else
                {
                    comboBoxChannelCount.Items.Clear();
                    comboBoxBitsPerSample.Items.Clear();
                    comboBoxBitRate.Items.Clear();
                    comboBoxSamplesPerSec.Items.Clear();
                    //整体音频清空
                }

                //KPBS质量
                try
                {
                    // Same fallback as in the restore branch: a level outside the trackbar range
                    // gives ConstVideoQuality_Sixth.
                    trackBarImageQuality.Value = encoderParam.videoEncoderParam.imageQuality;
                }
                catch
                {
                    trackBarImageQuality.Value = (int)ConstDef.videoAvQualityLevel.ConstVideoQuality_Sixth;
                }
                // The range call below runs even if the level did not change. The trackbar raises
                // ValueChanged only on a change, so without this call the kbps range could keep
                // the previous slot's limits.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].codecQuality = trackBarImageQuality.Value;

                //码率
                setMinMaxKbpsOnImageQuality(trackBarImageQuality.Value);
                // The stream's current bit rate is clamped to the range just set, then written
                // into the record.
                if (numericUpDownExKbps.Maximum < encoderParam.videoEncoderParam.kbpsCurrent)
                {
                    numericUpDownExKbps.Value = numericUpDownExKbps.Maximum;
                }
                else if (numericUpDownExKbps.Minimum > encoderParam.videoEncoderParam.kbpsCurrent)
                {
                    numericUpDownExKbps.Value = numericUpDownExKbps.Minimum;
                }
                else
                {
                    numericUpDownExKbps.Value = encoderParam.videoEncoderParam.kbpsCurrent;
                }
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs = (int)numericUpDownExKbps.Value;

                //FPS
                int iTmpValue = encoderParam.videoEncoderParam.framesPerSec / 1000;
                // The stream gives frames per second in thousandths, so 25000 shows as 25, clamped
                // to the box's range.
                if (numericUpDownExFramesPerSec.Maximum < iTmpValue)
                {
                    numericUpDownExFramesPerSec.Value = numericUpDownExFramesPerSec.Maximum;
                }
                else if (numericUpDownExFramesPerSec.Minimum > iTmpValue)
                {
                    numericUpDownExFramesPerSec.Value = numericUpDownExFramesPerSec.Minimum;
                }
                else
                {
                    numericUpDownExFramesPerSec.Value = iTmpValue;
                }
                // Stored after the box is set, so the raw value, such as 12500, replaces the value
                // times 1000 that the box handler may just have written.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameRate = encoderParam.videoEncoderParam.framesPerSec;

                //KeyframeInterval
                iTmpValue = encoderParam.videoEncoderParam.keyFrameInterval;
                if (numericUpDownExKeyFrameInterval.Maximum < iTmpValue)
                {
                    numericUpDownExKeyFrameInterval.Value = numericUpDownExKeyFrameInterval.Maximum;
                }
                else if (numericUpDownExKeyFrameInterval.Minimum > iTmpValue)
                {
                    numericUpDownExKeyFrameInterval.Value = numericUpDownExKeyFrameInterval.Minimum;
                }
                else
                {
                    numericUpDownExKeyFrameInterval.Value = iTmpValue;
                }
                // The record keeps the clamped interval that the box shows.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameInterval = (int)numericUpDownExKeyFrameInterval.Value;

                checkBoxEnableAudioEncoder.Checked = encoderParam.audioEncoderParam.audioEnable;
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEnable = encoderParam.audioEncoderParam.audioEnable;
                
                //自定义码率
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpsCustom = encoderParam.videoEncoderParam.iKbpsCustom;
                // A positive custom rate from the stream means the custom rate is on. Zero and
                // negative values mean off.
                if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpsCustom > 0)
                {
                    m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpscust_Enable = true;
                }
                else
                {
                    m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpscust_Enable = false;
                }       
                // Sets the custom check box and the text. Their handlers write kbpscust_Enable and
                // the parsed text back into this record.
                setKbpsCustom(m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpsCustom);
            }

            // Files the array under the shown stream's type, so leaving and returning to the
            // stream restores its edits. Type 0 is taken as storage here, and the other two types
            // are compared by enum.
            if (m_encoderStream.streamType == 0)//storage流
            {
                m_timeSliceAVParamStorage = m_timeSliceAVParam;
            }
            else if (GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_TRANSFER == (GARNEMEX_PUCfg_EncoderStreamType)m_encoderStream.streamType)//传输流
            {
                m_timeSliceAVParamTransfor = m_timeSliceAVParam;
            }
            else if (GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_UNKNOWN == (GARNEMEX_PUCfg_EncoderStreamType)m_encoderStream.streamType)//未知流
            {
                m_timeSliceAVParamUnknow = m_timeSliceAVParam;
            }

            // Runs after setKbpsCustom and the custom box handler have changed the box's state. So
            // after a slot is loaded, the kbps box is enabled exactly when the selected rate type
            // is CVBR.
            if (comboBoxVideoRateControl.SelectedItem == null || getSavRateControlIndex((string)comboBoxVideoRateControl.SelectedItem) != (int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_CVBR)
            {
                numericUpDownExKbps.Enabled = false;
            }
            else
            {
                numericUpDownExKbps.Enabled = true;
            }
        }

        /// <summary>
        /// Enables the kbps box only for CVBR, then sets the box's range for the quality level. The
        /// maximum is kbpsLimitMax, and the minimum comes from the kbpsLimitMin entry whose index
        /// equals the level. The range is also shown in labelKbpsLimit, and the box value is
        /// clamped into it. A level outside ConstVideoQuality_First to ConstVideoQuality_Sixth
        /// changes only the enabled state.
        /// </summary>
        private void setMinMaxKbpsOnImageQuality(int qualityValue)
        {
            PuEncoderParam encoderParam = (PuEncoderParam)m_encoderStream.encoderParamList[comboBoxTimeSlot.SelectedIndex];
            if (null == encoderParam)
            {
                return;
            }

            if (comboBoxVideoRateControl.SelectedItem == null || getSavRateControlIndex((string)comboBoxVideoRateControl.SelectedItem) != (int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_CVBR)
            {
                numericUpDownExKbps.Enabled = false;
            }
            else
            {
                numericUpDownExKbps.Enabled = true;
            }

            if (qualityValue < (int)ConstDef.videoAvQualityLevel.ConstVideoQuality_First || qualityValue > (int)ConstDef.videoAvQualityLevel.ConstVideoQuality_Sixth)
            {
                return;
            }

            // The label reads the minimum at list position qualityValue − 1. Example: at level 3,
            // with a third entry of 512 and kbpsLimitMax 8000, the label reads "(512-8000)".
            labelKbpsLimit.Text = "(" + ((PuAVEncoderParam)encoderParam.videoEncoderParam.kbpsLimitMin[qualityValue - 1]).data + "-" + encoderParam.videoEncoderParam.kbpsLimitMax + ")";

            // The maximum is set before the minimum is searched. If no entry's index matches the
            // level, Minimum keeps its previous value.
            numericUpDownExKbps.Maximum = encoderParam.videoEncoderParam.kbpsLimitMax;
            foreach (PuAVEncoderParam item in encoderParam.videoEncoderParam.kbpsLimitMin)
            {
                if (qualityValue == item.index)
                {
                    numericUpDownExKbps.Minimum = item.data;
                    break;
                }
            }
            // Pulls the value into the new range. The assignment raises the kbps handler, which
            // stores the clamped value in the slot record.
            if (numericUpDownExKbps.Value > numericUpDownExKbps.Maximum)
            {
                numericUpDownExKbps.Value = numericUpDownExKbps.Maximum;
            }
            else if (numericUpDownExKbps.Value < numericUpDownExKbps.Minimum)
            {
                numericUpDownExKbps.Value = numericUpDownExKbps.Minimum;
            }
        }
        /// <summary>
        /// Sets the range first, so the bit rate is clamped for the new level before the level is
        /// stored. Without a record, only the range changes.
        /// </summary>
        private void trackBarImageQuality_ValueChanged(object sender, EventArgs e)
        {
            setMinMaxKbpsOnImageQuality(trackBarImageQuality.Value);
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }

            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].codecQuality = trackBarImageQuality.Value;
        }

        //触发事件：音频下拉选择列表切换
        public void SetAudioEncoderParam(PuAudioParam audio)//默认参数或数据库参数
        {
            // Fills the four audio combos with one codec's option values in list order. defValue
            // to defValue4 keep the label whose index equals the codec's current index for each
            // list. Called from the audio encoder handler, which has already created audioParam
            // for the slot.
            string defValue = "";
            //default value
            comboBoxChannelCount.Items.Clear();
            foreach (PuAVEncoderParam param in audio.channelCount)
            {
                comboBoxChannelCount.Items.Add(param.data.ToString());

                if (audio.channelCountIndex == param.index)
                {
                    defValue = param.data.ToString();
                }
            }


            string defValue2 = "";
            comboBoxBitsPerSample.Items.Clear();
            foreach (PuAVEncoderParam param in audio.bitPerSample)
            {
                comboBoxBitsPerSample.Items.Add(param.data.ToString());

                if (audio.bitPerSampleIndex == param.index)
                {
                    defValue2 = param.data.ToString();
                }
            }

            string defValue3 = "";
            comboBoxBitRate.Items.Clear();
            foreach (PuAVEncoderParam param in audio.bitRate)
            {
                comboBoxBitRate.Items.Add(param.data.ToString());

                if (audio.bitRateIndex == param.index)
                {
                    defValue3 = param.data.ToString();
                }
            }

            string defValue4 = "";
            comboBoxSamplesPerSec.Items.Clear();
            foreach (PuAVEncoderParam param in audio.samplePerSec)
            {
                comboBoxSamplesPerSec.Items.Add(param.data.ToString());

                if (audio.samplePerSecIndex == param.index)
                {
                    defValue4 = param.data.ToString();
                }
            }

            // First time this codec is shown in this slot. The record is created before the
            // defaults are selected, because the four combo handlers skip a null record. Example:
            // channel counts 1 and 2 with the current index pointing at 2 select "2", and the
            // handler stores position 1.
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex] == null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex] = new AudioEncoderParam();

                if (defValue.Length != 0)
                {
                    comboBoxChannelCount.SelectedItem = defValue;
                }

                if (defValue2.Length != 0)
                {
                    comboBoxBitsPerSample.SelectedItem = defValue2;
                }

                if (defValue3.Length != 0)
                {
                    comboBoxBitRate.SelectedItem = defValue3;
                }

                if (defValue4.Length != 0)
                {
                    comboBoxSamplesPerSec.SelectedItem = defValue4;
                }
            }
            else
            {
                // Later visits restore the saved positions. A position a list cannot hold throws,
                // which stops the restore at that combo and leaves the later combos as they are.
                try
                {
                    comboBoxChannelCount.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].channelCntIdx;
                    comboBoxBitsPerSample.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].bitPerSampleIdx;
                    comboBoxBitRate.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].bitRateIdx;
                    comboBoxSamplesPerSec.SelectedIndex = m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].sampleRateIdx;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Records the chosen codec position for the slot and creates audioParam on first use,
        /// sized to the slot's codec count. It then loads the codec at that position into the audio
        /// combos. Position −1 matches no codec, so nothing is loaded.
        /// </summary>
        private void comboBoxAudioEncoder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEncoderIdx = comboBoxAudioEncoder.SelectedIndex;

            PuEncoderParam encoderParam = (PuEncoderParam)m_encoderStream.encoderParamList[comboBoxTimeSlot.SelectedIndex];
            if (null == encoderParam)
            {
                return;
            }

            // One entry per codec, so the position from comboBoxAudioEncoder indexes it directly.
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam == null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam = new AudioEncoderParam[encoderParam.audioEncoderParam.audioCodec.Count];
            }

            foreach (PuAudioParam audio in encoderParam.audioEncoderParam.audioCodec)//编码器集合
            {
                // Looks up the codec at the combo position in the device list.
                if (comboBoxAudioEncoder.SelectedIndex == encoderParam.audioEncoderParam.audioCodec.IndexOf(audio))//当前编码器的音频参数设置
                {
                    SetAudioEncoderParam(audio);//默认参数或数据库参数
                    break;
                }
            }
        }

        /// <summary>
        /// Packs every time slot of the current stream into one unmanaged array of
        /// GARNEMEX_PUCFG_EncoderParam. On success the caller owns param.pstParams and must release it
        /// with Marshal.FreeHGlobal. On every failure path it is freed here, valid is false, and
        /// the returned pointer must not be used.
        /// </summary>
        public GARNEMEX_PUCFG_EncoderStreamParam getEncoderStreamParam(out bool valid)
        {
            GARNEMEX_PUCFG_EncoderStreamParam param = new GARNEMEX_PUCFG_EncoderStreamParam();
            // iCount and the block size use the same slot count, so the packed block holds one
            // structure per slot.
            param.iCount = m_encoderStream.encoderParamList.Count;
            param.bEnableTransfer = checkBoxCanTrans.Checked ? (int)GARNEMEX_BOOL.GARNEMEX_TRUE : (int)GARNEMEX_BOOL.GARNEMEX_FALSE;
            param.iStreamType = m_encoderStream.streamType;
            // Block size is the structure size times the slot count. Example: 3 slots of size S
            // take 3S bytes, and slot i starts at offset i × S.
            param.pstParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderParam)) * m_encoderStream.encoderParamList.Count);

            IntPtr pstParams = param.pstParams;
            for (int i = 0; i < m_encoderStream.encoderParamList.Count; i++)
            {
                PuEncoderParam encoderParamList = (PuEncoderParam)m_encoderStream.encoderParamList[i];
                GARNEMEX_PUCFG_EncoderParam encoderParam = new GARNEMEX_PUCFG_EncoderParam();
                // Slice times are truncated to bytes for the packed structure.
                encoderParam.stTime.cHourBegin = (byte)encoderParamList.sliceTime.hourBegin;
                encoderParam.stTime.cHourEnd = (byte)encoderParamList.sliceTime.hourEnd;
                encoderParam.stTime.cMinuteBegin = (byte)encoderParamList.sliceTime.minuteBegin;
                encoderParam.stTime.cMinuteEnd = (byte)encoderParamList.sliceTime.minuteEnd;
                encoderParam.stTime.cSecondBegin = (byte)encoderParamList.sliceTime.secBegin;
                encoderParam.stTime.cSecondEnd = (byte)encoderParamList.sliceTime.secEnd;
                // The capability tables have fixed sizes from the *_NUM values and are filled at
                // each item's own index. So every item.index must be below its table size.
                encoderParam.iVideoCodecAll = new int[(int)GARNEMEX_PuCfg_VideoCodecType.GARNEMEX_PUCFG_VIDEOCODEC_NUM];
                foreach (PuAVEncoderParam item in encoderParamList.videoEncoderParam.supportCodec)
                {
                    encoderParam.iVideoCodecAll[item.index] = item.data;
                }

                // The rate-control table is filled by list position, unlike the other tables,
                // which are filled by the item's index.
                encoderParam.iRateControlAll = new int[(int)GARNEMEX_PuCfg_VideoRateControlType.GARNEMEX_PUCFG_VIDEORATECONTROL_NUM];
                int index = 0;
                foreach (int data in encoderParamList.videoEncoderParam.supportRateControl)
                {
                    encoderParam.iRateControlAll[index] = data;
                    index++;
                }

                encoderParam.iImageSizeAll = new GARNEMEX_ImageSize[(int)GARNEMEX_PUCfg_VideoImageSizeType.GARNEMEX_PUCFG_VIDEOIMAGESIZE_NUM];
                foreach (ImageRect item in encoderParamList.videoEncoderParam.imageRect)
                {
                    encoderParam.iImageSizeAll[item.index] = new GARNEMEX_ImageSize();
                    encoderParam.iImageSizeAll[item.index].iHeight = item.imageSize.height;
                    encoderParam.iImageSizeAll[item.index].iWidth = item.imageSize.width;
                }

                // Minimum bit rates are filled at their quality index.
                encoderParam.iKbpsLimitMin = new int[(int)GARNEMEX_PuCfg_VideoKbpsQualityLevel.GARNEMEX_PUCFG_VIDEOKBPS_QUALITYLEVELNUM];
                foreach (PuAVEncoderParam item in encoderParamList.videoEncoderParam.kbpsLimitMin)
                {
                    encoderParam.iKbpsLimitMin[item.index] = item.data;
                }

                // Each audio codec gets its own entry at its codec index, with four option tables,
                // each filled at the option's index. Channel counts and sample bit depths are cast
                // to bytes.
                encoderParam.iAudioCodecAll = new GARNEMEX_PUCFG_AudioEncoderParam[(int)GARNEMEX_PuCfg_AudioCodecType.GARNEMEX_PUCFG_AUDIOCODEC_NUM];
                foreach (PuAudioParam item in encoderParamList.audioEncoderParam.audioCodec)
                {
                    encoderParam.iAudioCodecAll[item.index] = new GARNEMEX_PUCFG_AudioEncoderParam();
                    encoderParam.iAudioCodecAll[item.index].iCodecID = item.codecId;
                    encoderParam.iAudioCodecAll[item.index].iChannelCount = new byte[(int)GARNEMEX_PuCfg_AudioChannelCountType.GARNEMEX_PUCFG_AUDIOCHNCOUNT_NUM];
                    foreach (PuAVEncoderParam channelCount in item.channelCount)
                    {

                        encoderParam.iAudioCodecAll[item.index].iChannelCount[channelCount.index] = (byte)channelCount.data;
                    }

                    encoderParam.iAudioCodecAll[item.index].iBitsPerSample = new byte[(int)GARNEMEX_PuCfg_AudioBitPerSampleType.GARNEMEX_PUCFG_AUDIOBITSPERSAMPLE_NUM];
                    foreach (PuAVEncoderParam bitPerSample in item.bitPerSample)
                    {
                        encoderParam.iAudioCodecAll[item.index].iBitsPerSample[bitPerSample.index] = (byte)bitPerSample.data;
                    }

                    encoderParam.iAudioCodecAll[item.index].iSamplesPerSec = new int[(int)GARNEMEX_PuCfg_AudioSamplesType.GARNEMEX_PUCFG_AUDIOSAMPLES_NUM];
                    foreach (PuAVEncoderParam item2 in item.samplePerSec)
                    {
                        encoderParam.iAudioCodecAll[item.index].iSamplesPerSec[item2.index] = item2.data;
                    }

                    encoderParam.iAudioCodecAll[item.index].iBitRate = new int[(int)GARNEMEX_PuCfg_AudioBitRateType.GARNEMEX_PUCFG_AUDIOBITRATE_NUM];
                    foreach (PuAVEncoderParam bitPerSample in item.bitRate)
                    {
                        encoderParam.iAudioCodecAll[item.index].iBitRate[bitPerSample.index] = bitPerSample.data;
                    }
                }

                encoderParam.iKbpsLimitMax = encoderParamList.videoEncoderParam.kbpsLimitMax;
                // The slot was edited, so the record is used. Its combo positions are turned back
                // into the stream's own indices.
                if (m_timeSliceAVParam[i] != null)
                {
                    //视频
                    encoderParam.bVideoEnable = m_timeSliceAVParam[i].videoEnable ? (int)GARNEMEX_BOOL.GARNEMEX_TRUE : (int)GARNEMEX_BOOL.GARNEMEX_FALSE;
                    encoderParam.iOverlay = m_timeSliceAVParam[i].iOverlay;

                    // A codec position at or past the end of the list shows an error. The block is
                    // freed, valid is set to false, and the method stops.
                    if (encoderParamList.videoEncoderParam.supportCodec.Count <= m_timeSliceAVParam[i].videoEncoderIdx)
                    {
                        CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备不支持当前选择的视频编码方式"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        valid = false;
                        Marshal.FreeHGlobal(param.pstParams);
                        return param;
                    }

                    // Turns the combo position into the codec's own index.
                    encoderParam.iVideoCodecIndex = ((PuAVEncoderParam)encoderParamList.videoEncoderParam.supportCodec[m_timeSliceAVParam[i].videoEncoderIdx]).index;

                    // The rate type is already stored as a type value and is copied as it is.
                    encoderParam.iRateControl = m_timeSliceAVParam[i].rateCtrlIdx;

                    if (encoderParamList.videoEncoderParam.imageRect.Count <= m_timeSliceAVParam[i].imgRectIdx)
                    {
                        CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备不支持当前选择的视频编码区域"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        valid = false;
                        Marshal.FreeHGlobal(param.pstParams);
                        return param;
                    }

                    // Turns the resolution position into the resolution's own index. The encode
                    // rectangle always comes from the stream.
                    encoderParam.iImageSizeIndex = ((ImageRect)encoderParamList.videoEncoderParam.imageRect[m_timeSliceAVParam[i].imgRectIdx]).index;
                    encoderParam.stEncodeRect = encoderParamList.videoEncoderParam.stEncodeRect;
                    // The frame rate goes out in thousandths, as stored.
                    encoderParam.iFramesPerSec = m_timeSliceAVParam[i].frameRate;
                    encoderParam.iKeyFrameInterval = m_timeSliceAVParam[i].frameInterval;
                    encoderParam.iImageQuality = m_timeSliceAVParam[i].codecQuality;
                    encoderParam.iKbpsLimitCurrent = m_timeSliceAVParam[i].kpbs;

                    //音频
                    encoderParam.bAudioEnable = m_timeSliceAVParam[i].audioEnable ? (int)GARNEMEX_BOOL.GARNEMEX_TRUE : (int)GARNEMEX_BOOL.GARNEMEX_FALSE;

                    //自定义码率
                    encoderParam.iKbpsCustom = IsConvert(m_timeSliceAVParam[i]);

                    // Same check for the chosen audio codec. IsConvert has already folded the
                    // custom-rate flag into iKbpsCustom above.
                    if (encoderParamList.audioEncoderParam.audioCodec.Count <= m_timeSliceAVParam[i].audioEncoderIdx)
                    {
                        CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备不支持当前选择的音频编码方式"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        valid = false;
                        Marshal.FreeHGlobal(param.pstParams);
                        return param;
                    }

                    // The audio codec index is written only when the slot has audio codecs.
                    // Otherwise the field keeps its initial value.
                    if (0 != encoderParamList.audioEncoderParam.audioCodec.Count)
                    {
                        encoderParam.iAudioCodecIndex = ((PuAudioParam)encoderParamList.audioEncoderParam.audioCodec[m_timeSliceAVParam[i].audioEncoderIdx]).index;
                    }

                    // Audio was never opened for this slot, so every codec gets the stream's
                    // default option indices.
                    if (m_timeSliceAVParam[i].audioParam == null)
                    {
                        //初始化默认播放参数
                        fillAudioParam(ref encoderParam, encoderParamList);
                    }
                    else
                    {
                        // For each codec, either its saved positions or the stream's defaults are
                        // used. Positions are cast to bytes, so a position still at INVALID_INDEX
                        // (−1) becomes 255 in the default unchecked context.
                        for (int j = 0; j < m_timeSliceAVParam[i].audioParam.Length; ++j)
                        {
                            if (encoderParamList.audioEncoderParam.audioCodec.Count <= m_timeSliceAVParam[i].audioEncoderIdx)
                            {
                                CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备不支持当前选择的音频编码方式"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                                valid = false;
                                Marshal.FreeHGlobal(param.pstParams);
                                return param;
                            }

                            PuAudioParam encoderAudio = (PuAudioParam)encoderParamList.audioEncoderParam.audioCodec[j];
                            if (m_timeSliceAVParam[i].audioParam[j] == null)//当前音频编码器参数没有值
                            {
                                //初始化默认播放参数
                                encoderParam.iAudioCodecAll[encoderAudio.index].iBitRateIndex = (byte)encoderAudio.bitRateIndex;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iBitsPerSampleIndex = (byte)encoderAudio.bitPerSampleIndex;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iChannelCountIndex = (byte)encoderAudio.channelCountIndex;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iSamplesPerSecIndex = (byte)encoderAudio.samplePerSecIndex;
                            }
                            else
                            {
                                encoderParam.iAudioCodecAll[encoderAudio.index].iBitRateIndex = (byte)m_timeSliceAVParam[i].audioParam[j].bitRateIdx;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iBitsPerSampleIndex = (byte)m_timeSliceAVParam[i].audioParam[j].bitPerSampleIdx;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iChannelCountIndex = (byte)m_timeSliceAVParam[i].audioParam[j].channelCntIdx;
                                encoderParam.iAudioCodecAll[encoderAudio.index].iSamplesPerSecIndex = (byte)m_timeSliceAVParam[i].audioParam[j].sampleRateIdx;
                            }
                        }
                    }
                }
                else
                {
                    //视频
                    encoderParam.bVideoEnable = encoderParamList.videoEncoderParam.videoEnable ? (int)GARNEMEX_BOOL.GARNEMEX_TRUE : (int)GARNEMEX_BOOL.GARNEMEX_FALSE;
                    // The slot was never shown, so the stream's values are copied unchanged,
                    // including the raw iKbpsCustom.
                    encoderParam.iVideoCodecIndex = encoderParamList.videoEncoderParam.codecIndex;//编码器
                    encoderParam.iRateControl = encoderParamList.videoEncoderParam.rateControl;
                    encoderParam.iImageSizeIndex = encoderParamList.videoEncoderParam.imageIndex;
                    encoderParam.stEncodeRect = encoderParamList.videoEncoderParam.stEncodeRect;
                    encoderParam.iFramesPerSec = encoderParamList.videoEncoderParam.framesPerSec;
                    encoderParam.iKeyFrameInterval = encoderParamList.videoEncoderParam.keyFrameInterval;
                    encoderParam.iImageQuality = encoderParamList.videoEncoderParam.imageQuality;
                    encoderParam.iKbpsLimitCurrent = encoderParamList.videoEncoderParam.kbpsCurrent;

                    //音频
                    encoderParam.bAudioEnable = encoderParamList.audioEncoderParam.audioEnable ? (int)GARNEMEX_BOOL.GARNEMEX_TRUE : (int)GARNEMEX_BOOL.GARNEMEX_FALSE;
                    encoderParam.iAudioCodecIndex = encoderParamList.audioEncoderParam.audioCodecIndex;//编码器

                    encoderParam.iKbpsCustom = encoderParamList.videoEncoderParam.iKbpsCustom;
                    //封装初始化默认参数
                    fillAudioParam(ref encoderParam, encoderParamList);

                }
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(encoderParam, pstParams, false);
                // Moves to the next structure in the block.
                pstParams = (IntPtr)(pstParams + Marshal.SizeOf(typeof(GARNEMEX_PUCFG_EncoderParam)));
            }

            valid = true;
            return param;
        }

        /// <summary>
        /// Writes the stream's default option indices of each audio codec into that codec's entry.
        /// The option tables themselves were already filled by getEncoderStreamParam.
        /// </summary>
        private void fillAudioParam(ref GARNEMEX_PUCFG_EncoderParam encoderParam, PuEncoderParam param)
        {
            foreach (PuAudioParam encoderAudio in param.audioEncoderParam.audioCodec)
            {
                encoderParam.iAudioCodecAll[encoderAudio.index].iBitRateIndex = (byte)encoderAudio.bitRateIndex;
                encoderParam.iAudioCodecAll[encoderAudio.index].iBitsPerSampleIndex = (byte)encoderAudio.bitPerSampleIndex;
                encoderParam.iAudioCodecAll[encoderAudio.index].iChannelCountIndex = (byte)encoderAudio.channelCountIndex;
                encoderParam.iAudioCodecAll[encoderAudio.index].iSamplesPerSecIndex = (byte)encoderAudio.samplePerSecIndex;
            }
        }

        /// <summary>
        /// Records the video enable state in the selected slot's record, if one exists.
        /// </summary>
        private void checkBoxEnableVideoEncoder_CheckedChanged(object sender, EventArgs e)
        {
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] != null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEnable = checkBoxEnableVideoEncoder.Checked;
            }
        }

        /// <summary>
        /// Stores the combo position. getEncoderStreamParam later turns it back into the codec's
        /// own index.
        /// </summary>
        private void comboBoxVideoEncoder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] != null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].videoEncoderIdx = comboBoxVideoEncoder.SelectedIndex;
            }
        }

        /// <summary>
        /// Stores the type value of the selected name, then resets the kbps range and the box's
        /// enabled state for that type.
        /// </summary>
        private void comboBoxVideoRateControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].rateCtrlIdx = getSavRateControlIndex((string)comboBoxVideoRateControl.SelectedItem);
            //联动码率控制
            setMinMaxKbpsOnImageQuality(trackBarImageQuality.Value);//对应于实际的码率类型选择，定值时为码率，CVBR时为最大码率
        }

        /// <summary>
        /// Stores the resolution's combo position in the selected slot's record.
        /// </summary>
        private void comboBoxImageRect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] != null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].imgRectIdx = comboBoxImageRect.SelectedIndex;
            }
        }

        /// <summary>
        /// Records the audio enable state in the selected slot's record, if one exists.
        /// </summary>
        private void checkBoxEnableAudioEncoder_CheckedChanged(object sender, EventArgs e)
        {
            if (m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex] != null)
            {
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioEnable = checkBoxEnableAudioEncoder.Checked;
            }
        }

        /// <summary>
        /// Skips until the codec's record exists, so filling the lists in SetAudioEncoderParam
        /// records nothing until the defaults are selected.
        /// </summary>
        private void comboBoxChannelCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex])
            {
                return;
            }

            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].channelCntIdx = comboBoxChannelCount.SelectedIndex;
        }

        /// <summary>
        /// Same pattern: stores the bits-per-sample position once the codec's record exists.
        /// </summary>
        private void comboBoxBitsPerSample_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex])
            {
                return;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].bitPerSampleIdx = comboBoxBitsPerSample.SelectedIndex;
        }

        /// <summary>
        /// Same pattern: stores the audio bit-rate position.
        /// </summary>
        private void comboBoxBitRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex])
            {
                return;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].bitRateIdx = comboBoxBitRate.SelectedIndex;
        }

        /// <summary>
        /// Same pattern: stores the sample-rate position.
        /// </summary>
        private void comboBoxSamplesPerSec_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex])
            {
                return;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].audioParam[comboBoxAudioEncoder.SelectedIndex].sampleRateIdx = comboBoxSamplesPerSec.SelectedIndex;
        }

        /// <summary>
        /// Logs the new box value and the old record value, then stores the box value. Programmatic
        /// clamps also pass through here.
        /// </summary>
        private void numericUpDownExKbps_ValueChanged(object sender, EventArgs e)
        {
            if (null != m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                Console.WriteLine("------------------------------------------------------");
                Console.WriteLine("numericUpDownExKbps.Value = {0}", numericUpDownExKbps.Value);
                Console.WriteLine("m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs = {0}", m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs);
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kpbs = (int)numericUpDownExKbps.Value;
            }
        }

        private void numericUpDownExFramesPerSec_ValueChanged(object sender, EventArgs e)
        {
            if (null != m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                // Stored in thousandths: 25 in the box becomes 25000.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameRate = (int)numericUpDownExFramesPerSec.Value * 1000;
            }
        }

        private void numericUpDownExKeyFrameInterval_ValueChanged(object sender, EventArgs e)
        {
            if (null != m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                // Stores the key frame interval shown in the box.
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].frameInterval = (int)numericUpDownExKeyFrameInterval.Value;
            }
        }

        public void setcomboBoxEncodeStreamTypeClear()
        {
            // With the combo empty, the next setEncoderParam call restarts numbering at position
            // 0.
            comboBoxEncodeStreamType.Items.Clear();//重置下拉框
        }

        /// <summary>
        /// The bit rate of the selected time slot, for the log; empty when no slot of the list is
        /// selected.
        /// </summary>
        private string selectedSliceKbps()
        {
            // Guards the position and a null record, so the log line never throws.
            int slot = comboBoxTimeSlot.SelectedIndex;
            return (slot >= 0 && slot < m_timeSliceAVParam.Length && m_timeSliceAVParam[slot] != null) ? m_timeSliceAVParam[slot].kpbs.ToString() : "";
        }

        /// <summary>
        /// Maps the combo position to its stream type and stream. The saved slot array of that
        /// stream is restored if it exists; otherwise m_timeSliceAVParam keeps its current array.
        /// The method then lists the stream's slots and selects the first, which raises the slot
        /// handler.
        /// </summary>
        private void comboBoxEncodeStreamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = comboBoxEncodeStreamType.SelectedIndex;
            // Only positions 0 to 2 exist in ArrayStreamType.
            if (iIndex < 0 || iIndex > 2)
            {
                return;
            }
            int itmp = ArrayStreamType[iIndex];
            switch (itmp)
            {
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_STORAGE:
                    m_encoderStream = m_encoderStreamStorage;
                    if (m_timeSliceAVParamStorage != null)
                    {
                        m_timeSliceAVParam = m_timeSliceAVParamStorage;
                        Console.WriteLine("切换到存储流，value = {0}", selectedSliceKbps());
                    }
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_TRANSFER:
                    m_encoderStream = m_encoderStreamTransfer;
                    if (m_timeSliceAVParamTransfor != null)
                    { 
                        m_timeSliceAVParam = m_timeSliceAVParamTransfor;
                        Console.WriteLine("切换到传输流，value = {0}", selectedSliceKbps());
                    }
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_UNKNOWN:
                    m_encoderStream = m_encoderStreamUnknow;
                    if (m_timeSliceAVParamUnknow != null)
                    {
                        m_timeSliceAVParam = m_timeSliceAVParamUnknow;
                    }
                    break;
            }

            comboBoxTimeSlot.Items.Clear();
            // No stream was registered for this type. A message is shown and the slot list stays
            // empty.
            if (null == m_encoderStream)
            {
                MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "获取传输流类型失败"));
                return;
            }
            foreach (PuEncoderParam encoderParam in m_encoderStream.encoderParamList)
            {
                comboBoxTimeSlot.Items.Add(getSliceTimeString(encoderParam));
            }
            // The transfer check box comes from the stream. getEncoderStreamParam reads it back as
            // bEnableTransfer.
            checkBoxCanTrans.Checked = m_encoderStream.bEnableTransfer;
            if (comboBoxTimeSlot.Items.Count != 0)
            {
                // After Clear the selection is −1, so selecting 0 always raises the slot handler
                // here.
                comboBoxTimeSlot.SelectedIndex = 0;
            }
        }
        public int getcomboBoxEncodeStreamTypeCount()
        {
            // The item count, which is 0 for an empty combo.
            if (comboBoxEncodeStreamType.Items.Count > 0)
            {
                return comboBoxEncodeStreamType.Items.Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Points the control at the stream registered at position index and at that stream's saved
        /// array, which is null if the stream was never shown. No combo is changed. It then turns
        /// video and audio on in every saved slot. Slots never shown keep the stream's own values
        /// when packed. index must be 0 to 2.
        /// </summary>
        public void setcomboBoxEncodeStreamTypeItem(int index)
        {
            switch (ArrayStreamType[index])
            {
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_STORAGE:
                    m_encoderStream = m_encoderStreamStorage;
                    m_timeSliceAVParam = m_timeSliceAVParamStorage;
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_TRANSFER:
                    m_encoderStream = m_encoderStreamTransfer;
                    m_timeSliceAVParam = m_timeSliceAVParamTransfor;
                    break;
                case (int)GARNEMEX_PUCfg_EncoderStreamType.GARNEMEX_PUCFG_ENCODERSTREAM_UNKNOWN:
                    m_encoderStream = m_encoderStreamUnknow;
                    m_timeSliceAVParam = m_timeSliceAVParamUnknow;
                    break;
            }
            if (m_timeSliceAVParam != null)
            {
                for (int i = 0; i < m_timeSliceAVParam.Length; i++)
                {
                    if (m_timeSliceAVParam[i] != null)
                    {
                        m_timeSliceAVParam[i].videoEnable = true;
                        m_timeSliceAVParam[i].audioEnable = true;
                    }
                }
            }
        }

        private void PuConf_AVEncoderParam_Load(object sender, EventArgs e)
        {
            // The control's texts are localized when it loads.
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            // The texts are translated first, so the two tooltips set below carry the translated
            // label texts.
            MultiLanguage.ReadConvertString(this);

            MultiLanguage.ChangeFont(this);
            //tooltip
            toolTip1.SetToolTip(label2, label2.Text);
            toolTip1.SetToolTip(label12, label12.Text);
        }
        /// <summary>
        /// Click is raised after the box toggles, so Checked is already the new state. Only the
        /// time bit changes. Unchecking, for example, clears that bit and leaves the other overlay
        /// bits as they are.
        /// </summary>
        private void checkBoxEncodeTime_Click(object sender, EventArgs e)
        {
            Console.WriteLine("checkBoxEncodeTime was Clicked!!!");
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            if (checkBoxEncodeTime.Checked)
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = true");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay |= ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME);
            }
            else
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = false");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay &= ~((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TIME);
            }
        }

        /// <summary>
        /// Same pattern as the time box, for the text overlay bit.
        /// </summary>
        private void checkBoxEncodeText_Click(object sender, EventArgs e)
        {
            Console.WriteLine("checkBoxEncodeText was Clicked!!!");
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            if (checkBoxEncodeText.Checked)
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = true");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay |= ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT);
            }
            else
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = false");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay &= ~((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_TEXT);
            }
        }
        /// <summary>
        /// Same pattern, for the GPS overlay bit.
        /// </summary>
        private void checkBoxEncodeGPS_Click(object sender, EventArgs e)
        {
            Console.WriteLine("checkBoxEncodeGPS was Clicked!!!");
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            if (checkBoxEncodeGPS.Checked)
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = true");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay |= ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS);
            }
            else
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = false");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay &= ~((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_GPS);
            }
        }

        /// <summary>
        /// Same pattern, for the alarm overlay bit.
        /// </summary>
        private void checkBoxEncodeAlarm_Click(object sender, EventArgs e)
        {
            Console.WriteLine("checkBoxEncodeAlarm was Clicked!!!");
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            if (checkBoxEncodeAlarm.Checked)
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = true");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay |= ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM);
            }
            else
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = false");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay &= ~((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_ALARM);
            }
        }

        /// <summary>
        /// Same pattern, for the channel-name overlay bit.
        /// </summary>
        private void checkBoxEncodeName_Click(object sender, EventArgs e)
        {
            Console.WriteLine("checkBoxEncodeName was Clicked!!!");
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }
            if (checkBoxEncodeName.Checked)
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = true");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay |= ((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME);
            }
            else
            {
                Console.WriteLine("checkBoxEncodeTime.Checked = false");
                m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].iOverlay &= ~((int)GARNEMEX_OverlayFlag.GARNEMEX_OVERLAY_SHOW_CHNNL_NAME);
            }
        }
        //1.获取传输流分段中最小的帧率
        public int getMinFrameRateofTransferStream()
        {
            // Returns -1 when the transfer stream has never been shown. A slot not shown yet has
            // no entry, so the device's rate stands for it. For example, 25000 and 15000 give 15.
            if (null == m_timeSliceAVParamTransfor)
            {
                return (-1);//非法参数 错误，转存流参数未获取
            }
            else
            {
                // Starts from the first slot's saved rate, then compares every slot. Slots with no
                // saved record use the stream's own rate.
                int iMinFrameRate = m_timeSliceAVParamTransfor[0].frameRate;
                for (int i = 0; i < m_timeSliceAVParamTransfor.Length; i++)
                {
                    int iFrameRate = (null != m_timeSliceAVParamTransfor[i]) ? m_timeSliceAVParamTransfor[i].frameRate
                        : ((PuEncoderParam)m_encoderStreamTransfer.encoderParamList[i]).videoEncoderParam.framesPerSec;
                    if (iFrameRate < iMinFrameRate)
                    {
                        iMinFrameRate = iFrameRate;
                    }
                }
                // Integer division drops the fraction: a minimum of 14985 gives 14.
                return iMinFrameRate / 1000;
            }
        }
        /// <summary>
        /// A positive value caps the fps box. Zero or a negative value restores 999, the designer's
        /// maximum.
        /// </summary>
        public void SetFpsMax(int iFpsMax)//帧率
        {
            if (iFpsMax > 0)
            {
                numericUpDownExFramesPerSec.Maximum = iFpsMax;
            }
            else
            {
                numericUpDownExFramesPerSec.Maximum = 999;
            }
        }

        /// <summary>
        /// A checked box makes the text box the only bit-rate input and turns off the quality
        /// trackbar and the kbps box. The flag is stored in the slot record, and IsConvert folds it
        /// into the packed value.
        /// </summary>
        private void checkBoxKbpsCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxKbpsCustom.Checked == true)
            {
                textBoxKbpsCustom.Enabled = true;
                trackBarImageQuality.Enabled = false;
                numericUpDownExKbps.Enabled = false;
            }
            else
            {
                textBoxKbpsCustom.Enabled = false;
                trackBarImageQuality.Enabled = true;
                numericUpDownExKbps.Enabled = true;
            }
            m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpscust_Enable = checkBoxKbpsCustom.Checked;
        }

        /// <summary>
        /// Shows a custom rate coming from the stream. Example: 2048 gives a checked box and
        /// "2048". −2147481600, which is 2048 with the sign bit set, gives an unchecked box and
        /// "2048". 0 gives an unchecked box and "0". The Checked and Text assignments raise
        /// handlers that write the flag and the parsed number into the current slot's record.
        /// </summary>
        private void setKbpsCustom(int kbpsValue)
        {
            checkBoxKbpsCustom.Checked = false;
            textBoxKbpsCustom.Enabled = false;
            trackBarImageQuality.Enabled = true;
            numericUpDownExKbps.Enabled = true;

            if (kbpsValue > 0)
            {
                checkBoxKbpsCustom.Checked = true;
            }

            if (kbpsValue < 0)
            {
                kbpsValue = kbpsValue & int.MaxValue;
            }

            textBoxKbpsCustom.Text = kbpsValue.ToString();
        }
        /// <summary>
        /// Only digits and backspace (char 8) reach the text. Every other key is dropped.
        /// </summary>
        private void textBoxKbpsCustom_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只允许输入数字
            if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }

        }


        /// <summary>
        /// Stores the typed rate. Empty text or text that does not parse leaves the record as it
        /// is. For example, "9999999999" fits the ten-character limit but exceeds int.MaxValue, so
        /// the record keeps its old value.
        /// </summary>
        private void textBoxKbpsCustom_TextChanged(object sender, EventArgs e)
        {
            if (null == m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex])
            {
                return;
            }

            if ((textBoxKbpsCustom.Text != "") && (textBoxKbpsCustom.Text != null))//新增文本为空异常捕获
            {
                int kbpsCustom;
                if (int.TryParse(textBoxKbpsCustom.Text, out kbpsCustom))
                {
                    m_timeSliceAVParam[comboBoxTimeSlot.SelectedIndex].kbpsCustom = kbpsCustom;
                }
            }
        }

        /// <summary>
        /// Puts the on flag into the sign bit and changes the record itself. Example: 2048 with the
        /// flag on stays 2048. With the flag off it becomes 2048 | int.MinValue = −2147481600.
        /// </summary>
        private int IsConvert(TimeSliceAVParam timeParam)//有符号转无符号，第一位符号位置0或1
        {
            if (timeParam.kbpscust_Enable == true)
            {
                timeParam.kbpsCustom = timeParam.kbpsCustom & int.MaxValue;
            }
            else
            {
                timeParam.kbpsCustom = timeParam.kbpsCustom | int.MinValue;
            }

            return timeParam.kbpsCustom;
        }

        /// <summary>
        /// Restores a saved custom rate. Setting the check box raises its handler, which sets the
        /// enabled states and stores the flag. When the flag is off, the sign bit is cleared so the
        /// text shows the number itself. The text assignment then stores the parsed value back.
        /// </summary>
        private void changeTime_kbpsCustom(TimeSliceAVParam timeParam)
        {
            if (timeParam.kbpscust_Enable == true)
            {
                checkBoxKbpsCustom.Checked = true;
            }
            else
            {
                checkBoxKbpsCustom.Checked = false;
                timeParam.kbpsCustom = timeParam.kbpsCustom & int.MaxValue;
            }
            textBoxKbpsCustom.Text = timeParam.kbpsCustom.ToString();
        }
    }
}
