namespace SmartMediaPlayer
{
    //播放事件类型定义
    public enum PlayEvent
    {
        PLAY_EVENT_OPEN = 0,	//文件打开事件
        PLAY_EVENT_PLAY = 1,	//开始播放事件
        PLAY_EVENT_CLOSE = 2,	//关闭播放事件
        PLAY_EVENT_MSG = 3,		//消息事件
        PLAY_EVENT_EOF = 4,		//录像播放正常结束事件
        /// <summary>
        /// Implicitly 5 and 6; inserting a member above shifts these values away from the native
        /// codes.
        /// </summary>
        PLAY_EVENT_Snapshot,	//截图结束
        PLAY_EVENT_PIX_CHANGE   //实时流图像宽高变化
    }
}
