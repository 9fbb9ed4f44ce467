/*
 * Describes one audio input. The index constructor names it from a zero-based index shown
 * one-based, so index 0 gives AudioIn1, while the second constructor sets only the capture format
 * and volume and leaves the index and names unset.
 */
using System;

namespace SelraRix
{
    public class PuAudioIn
    {
        public enum AUDIOIN_INPUT_TYPE
        {
            AUDIOIN_INPUT_MIC = 0,
            AUDIOIN_INPUT_LINEIN
        };
        public int audioInIndex;
        public string sourceName;
        public string sourceDiscription;
        public AUDIOIN_INPUT_TYPE inputType;
        public int channelCount;
        public int samplesPerSec;
        public int bitsPerSample;
        public int volume;

        public PuAudioIn(int index)
        {
            audioInIndex = index;
            int value = (int)(audioInIndex + 1);
            sourceName = "AudioIn" + value.ToString();
        }

        /// <summary>
        /// index must be a decimal integer string or int.Parse throws; "2" gives AudioIn3.
        /// </summary>
        public static String DefaultName(String index)
        {
            return "AudioIn" + (int.Parse(index) + 1);
        }
        public PuAudioIn(AUDIOIN_INPUT_TYPE it, int cc, int sps, int bps,int vol )
        {
            inputType = it;
            channelCount = cc;
            samplesPerSec = sps;
            bitsPerSample = bps;
            volume = vol;
        }
    }
}
