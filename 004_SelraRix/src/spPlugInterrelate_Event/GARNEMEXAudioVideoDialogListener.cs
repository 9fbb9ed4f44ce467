/*
 * Republishes audio/video dialog events on the main form's UI thread. With no subscribers, or no
 * global instance, nothing happens. Otherwise the subscribers are queued through BeginInvoke and
 * the method returns without waiting.
 */
namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 音视频会话事件监听器。
    /// </summary>
    public class GARNEMEXAudioVideoDialogListener : GARNEMEXBaseListener
    {
        #region Publish event
        /// <summary>
        /// 音视频会话事件。
        /// </summary>
        public event GARNEMEXEventHandler.GARNEMEXAudioVideoDialogEventHandler AudioVideoDialogEvent;
        #endregion

        #region Event Handle
        /// <summary>
        /// 处理音视频会话事件。
        /// </summary>
        /// <param name="sender">发送者。</param>
        /// <param name="e">事件数据。</param>
        public void OnAudioVideoDialogEvent(object sender, GARNEMEXAudioVideoDialogEventArgs e)
        {
            if (AudioVideoDialogEvent != null)
            {
                SelraRix.GlobalParam globalInstance = SelraRix.GlobalParam.GetInstance();
                if (null == globalInstance) return;
                // Subscribers later receive the same sender and arguments on the UI thread.
                // mainForm must exist and have a window handle, or BeginInvoke throws.
                globalInstance.mainForm.BeginInvoke(AudioVideoDialogEvent,sender,e);
            }
        }
        #endregion

    }
}
