/*
 * Describes one audio output's enable flag, codec, channel, sample and volume settings, and the
 * constructor sets only those, leaving the index and names unset. DefaultName maps a zero-based
 * index string to a one-based name, so "0" gives AudioOut1, and it throws if the string is not an
 * integer.
 */
using System;

namespace SelraRix
{
    public class PuAudioOut
    {
        public enum AUDIO_CODEC
        {
            AUDIO_G726 = 0,
            AUDIO_AAC
        };
        public int enable;
        public int audioOutIndex;
        public string sourceName;
        public string sourceDiscription;
        public AUDIO_CODEC audioCodecType;
        public int channelCount;
        public int samplesPerSec;
        public int bitsPerSample;
        public int volume;

        public static String DefaultName(String index)
        {
            return "AudioOut" + (int.Parse(index) + 1);
        }
        public PuAudioOut(int able,AUDIO_CODEC audioType, int cc, int sp, int bps, int vol)
        {
            enable = able;
            audioCodecType = audioType;
            channelCount = cc;
            samplesPerSec = sp;
            bitsPerSample = bps;
            volume = vol;
        }
    }
}
