/*
 * Holds two helpers for device addressing. GARNEMEXMediaDir turns a bit mask of audio, video and
 * data directions into six independent send and receive flags. ChannelIndexValueRange maps a
 * sub-device index to a channel type by testing which fixed numeric range contains it.
 */
namespace spPlugInterrelate_Cmd
{
    public class GARNEMEXMediaDir
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public GARNEMEXMediaDir()
        {
            AudioSend = false;
            AudioRecv = false;
            VideoSend = false;
            VideoRecv = false;
            DataSend = false;
            DataRecv = false;
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="meidaDir"></param>
        /// <returns></returns>
        public static GARNEMEXMediaDir Convert(int meidaDir)
        {
            // Each flag is true when its own mask bit is set in the input, independently of the
            // others. An input of 0 leaves all six false.
            GARNEMEXMediaDir dir = new GARNEMEXMediaDir();
            dir.AudioRecv = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_AUDIO_RECV) != 0) ? true : false;
            dir.AudioSend = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_AUDIO_SEND) != 0) ? true : false;
            dir.VideoRecv = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_VIDEO_RECV) != 0) ? true : false;
            dir.VideoSend = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_VIDEO_SEND) != 0) ? true : false;
            dir.DataRecv = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_DATA_RECV) != 0) ? true : false;
            dir.DataSend = ((meidaDir & (int)GARNEMEXMediaDirMask.GARNEMEX_MEDIADIR_MASK_DATA_SEND) != 0) ? true : false;

            return dir;
        }

        /// <summary>
        /// 语音发送
        /// </summary>
        public bool AudioSend { get; set; }

        /// <summary>
        /// 语音接收
        /// </summary>
        public bool AudioRecv { get; set; }

        /// <summary>
        /// 视频发送
        /// </summary>
        public bool VideoSend { get; set; }

        /// <summary>
        /// 视频接收
        /// </summary>
        public bool VideoRecv { get; set; }

        /// <summary>
        /// 数据发送
        /// </summary>
        public bool DataSend { get; set; }

        /// <summary>
        /// 数据接收
        /// </summary>
        public bool DataRecv { get; set; }

        public override string ToString()
        {
            // Names are added in a fixed receive-before-send order, each with a space on both
            // sides. AudioRecv plus VideoSend gives " AudioRecv  VideoSend ", and no flags give an
            // empty string.
            string str = "";
            str += (AudioRecv) ? " AudioRecv " : "";
            str += (AudioSend) ? " AudioSend " : "";
            str += (VideoRecv) ? " VideoRecv " : "";
            str += (VideoSend) ? " VideoSend " : "";
            str += (DataRecv) ? " DataRecv " : "";
            str += (DataSend) ? " DataSend " : "";

            return str;
        }
    }
    public static class ChannelIndexValueRange
    {
        /// <summary>
        /// Audio and video channels span 0 to 65535.
        /// </summary>
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CHANNEL = 0x00000000;
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CHANNEL = 0x0000FFFF;

        /// <summary>
        /// GPS indexes span 65536 to 65791, which is 256 values.
        /// </summary>
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS = 0x00010000;
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MAX_GPS = 0x000100FF;

        /// <summary>
        /// TSP indexes span 65792 to 66047, directly after the GPS range.
        /// </summary>
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP = 0x00010100;
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MAX_TSP = 0X000101FF;


        /// <summary>
        /// Custom indexes span 15728640 to 15728895.
        /// </summary>
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CUSTOM = 0x00F00000;
        public static long GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CUSTOM = 0x00F000FF;



        /// <summary>
        /// The int is widened to long for each comparison, and the ranges do not overlap, so test
        /// order does not change the result. 65540 gives GPS, while a value in a gap such as 70000,
        /// or any negative value, falls through to IUNKNOW.
        /// </summary>
        public static ChannelType GetChannelType(int channelNumber)
        {
            if (channelNumber >= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CHANNEL && channelNumber <= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CHANNEL)
            {
                return ChannelType.Audio_Video;
            }
            else if (channelNumber >= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_GPS && channelNumber <= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MAX_GPS)
            {
                return ChannelType.GPS;
            }
            else if (channelNumber >= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_TSP && channelNumber <= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MAX_TSP)
            {
                return ChannelType.TSP;
            }
            else if (channelNumber >= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MIN_CUSTOM && channelNumber <= ChannelIndexValueRange.GARNEMEX_SUBDEV_INDEXMAJOR_MAX_CUSTOM)
            {
                return ChannelType.CUSTOM;
            }
            else
            {
                return ChannelType.IUNKNOW;
            }
        }

    }
}
