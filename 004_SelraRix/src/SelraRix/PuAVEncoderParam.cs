namespace SelraRix
{
    /// <summary>
    /// 音视频编码器选项
    /// </summary>
    public class PuAVEncoderParam
    {
        /// <summary>
        /// Encoder option stored as an index and its value.
        /// </summary>
        public int index;   /* 选项索引*/
        public int data;    /* 选项数据*/
    }
}
