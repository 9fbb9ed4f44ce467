/*
 * Holds encoder configuration for a device: a stream setting carries an untyped list and a
 * transfer flag, and each encoder setting pairs a slice time with audio and video parameters. The
 * video parameters turn raw integer arrays into list entries that keep their array positions, and
 * two static helpers build one-based default names for alert inputs and outputs.
 */
using System.Collections;

namespace SelraRix
{
    public class PuEncoderParam
    {
        public SliceTime sliceTime;       
        public PuVideoEncodecParam videoEncoderParam;
        public PuAudioEncodecParam audioEncoderParam;

        public PuEncoderParam(SliceTime st, PuAudioEncodecParam aep, PuVideoEncodecParam vep)
        {
            sliceTime = st;
            audioEncoderParam = aep;
            videoEncoderParam = vep;
        }
    }

    public class PuEncoderStreamParam
    {
        /// <summary>
        /// Starts empty and is untyped, so readers must cast whatever was added.
        /// </summary>
        public ArrayList encoderParamList;
        public int streamType;
        public bool bEnableTransfer;    //使能转码
        public PuEncoderStreamParam(int streamType,   bool bEnableTransfer)
        {
            encoderParamList = new ArrayList();
            this.streamType = streamType;
            this.bEnableTransfer = bEnableTransfer;
        }
    }

    public class PuVideoEncodecParam
    {
        public bool videoEnable;
        public ArrayList supportCodec;
        public int codecIndex;
        public ArrayList supportRateControl;
        public int rateControl;
        public ArrayList imageRect;
        public int imageIndex;
        public int framesPerSec;
        public int keyFrameInterval;
        public int imageQuality;
        public ArrayList kbpsLimitMin;
        public int kbpsLimitMax;
        public int kbpsCurrent;
        public int iKbpsCustom;
        public int iOverlay;
        public GARNEMEX_PUCFG_EncodeRectParam stEncodeRect;
        /// <summary>
        /// Allocates all four lists up front so the setters can call Add and Clear without null
        /// checks; the scalar fields start at zero.
        /// </summary>
        public PuVideoEncodecParam()
        {
            supportCodec = new ArrayList();
            imageRect = new ArrayList();
            kbpsLimitMin = new ArrayList();
            supportRateControl = new ArrayList();
        }

        public void SetVideoEncodecParam(int codecIndex, int rateControl, int framesPerSec, int keyFrameInterval, int iOverlay)
        {
            this.codecIndex = codecIndex;
            this.rateControl = rateControl;
            this.framesPerSec = framesPerSec;
            this.keyFrameInterval = keyFrameInterval;
            this.iOverlay = iOverlay;
        }

        /// <summary>
        /// A null kbpsMin is skipped. The list is never cleared here, so repeated calls append:
        /// {64,128} adds (index 0, data 64) and (index 1, data 128) each time.
        /// </summary>
        public void SetVideoImageQuality(int imageQuality, int[] kbpsMin, int kbpsMax, int kbpsCurrent, int kbpsCustom)
        {
            this.imageQuality = imageQuality;
            for (int i = 0; kbpsMin != null && i < kbpsMin.Length; i++)
            {
                PuAVEncoderParam encoderParam = new PuAVEncoderParam();
                encoderParam.data = kbpsMin[i];
                encoderParam.index = i;
                this.kbpsLimitMin.Add(encoderParam);
            }

            this.kbpsLimitMax = kbpsMax;
            this.kbpsCurrent = kbpsCurrent;
            this.iKbpsCustom = kbpsCustom;
        }

        /// <summary>
        /// Zero entries are dropped but positions are kept: {5,0,7} yields (0,5) and (2,7).
        /// codecIndex is stored as given, not checked against the list, and a null array throws.
        /// </summary>
        public void PuSetSupportEncodecType(int[] codec, int codecIndex)
        {
            this.codecIndex = codecIndex;
            supportCodec.Clear();
            for (int i = 0; i < codec.Length; i++)
            {
                if (codec[i] != 0)
                {
                    PuAVEncoderParam aVEncoderParam = new PuAVEncoderParam();
                    aVEncoderParam.index = i;
                    aVEncoderParam.data = codec[i];
                    this.supportCodec.Add(aVEncoderParam);
                }
            }
        }

        /// <summary>
        /// Entries equal to -1 are dropped and the rest are stored as bare ints, so unlike
        /// supportCodec their original positions are lost.
        /// </summary>
        public void SetVideoSupportRateControl(int[] rateControlAll, int rateControlIndex)
        {
            rateControl = rateControlIndex;
            this.supportRateControl.Clear();
            for (int i = 0; i < rateControlAll.Length; i++)
            {
                if (-1 != rateControlAll[i])
                {
                    this.supportRateControl.Add(rateControlAll[i]);
                }
            }
        }
    }

    public class PuAlertIn
    {
        /// <summary>
        /// Turns a zero-based index string into a one-based name: "0" gives "AlertIn1". Non-numeric
        /// text makes int.Parse throw.
        /// </summary>
        public static string DefaultName(string index)
        {
            return "AlertIn" + (int.Parse(index) + 1);
        }

        /// <summary>
        /// The private constructor leaves the static helper as the only use.
        /// </summary>
        private PuAlertIn()
        { }
    }

    public class PuAlertOut
    {
        public static string DefaultName(string index)
        {
            return "AlertOut" + (int.Parse(index) + 1);
        }

        private PuAlertOut()
        { }
    }
}
