/*
 * Describes one audio codec's options: each ArrayList holds the choices for channel count, sample
 * width, sample rate or bit rate, and the matching Index field selects the current entry. The
 * constructor creates empty lists and leaves every index at 0.
 */
using System.Collections;

namespace SelraRix
{
    public class PuAudioParam
    {
        public int index;
        public int codecId;                               //音频编码id
        public ArrayList channelCount;//声道数
        public int channelCountIndex;               //当前声道数
        public ArrayList bitPerSample;//位宽
        public int bitPerSampleIndex;              //当前位宽
        public ArrayList samplePerSec;//采样频率
        public int samplePerSecIndex;             //当前采样率
        public ArrayList bitRate;//音频码率
        public int bitRateIndex;                    //当前音频码率
        public PuAudioParam(int index, int id)
        {
            this.index = index;
            codecId = id;
            channelCount = new ArrayList();
            bitPerSample = new ArrayList();
            samplePerSec = new ArrayList();
            bitRate = new ArrayList();
        }
    }
}
