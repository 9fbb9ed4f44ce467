/*
 * Holds an audio encoder's enable flag, a list of available codecs and the index of the current
 * codec.
 */
using System.Collections;

namespace SelraRix
{
    public class PuAudioEncodecParam
    {
        public bool audioEnable;
        public ArrayList audioCodec;
        public int audioCodecIndex;//当前音频编码
        public PuAudioEncodecParam(int codecIndex)
        {
            audioCodecIndex = codecIndex;
            audioCodec = new ArrayList();
        }
       
    }
}
