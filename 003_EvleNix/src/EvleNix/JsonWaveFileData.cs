/*
 * Plain data holder with public fields and no behavior; its counts, times and positions are 64-bit
 * integers, while codec, sample rate and format are 32-bit ints.
 */
using System;

namespace EvleNix
{
    public class JsonWaveFileData
    {
        public int method;
        public int channel_count;
        public Int64 channel_1_sample_count;
        public Int64 channel_2_sample_count;
        public Int64 create_time;
        public Int64 duration;

        public Int64 start_pts;
        public Int64 end_pts;


        public int codec_id;
        public int sample_rate;
        public int sample_format;

        public Int64 process;

    }
}
