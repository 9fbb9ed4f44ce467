#region

using System;

#endregion

namespace spPlugInterrelate_Entity
{
    /// <summary>
    ///     音视频对话框对象管理
    /// </summary>
    public interface IBVCUAudioVideoManage : IBVCUBaseManage<IBVCUAudioVideo>
    {
        /// <summary>
        ///     获取对话框对象
        /// </summary>
        /// <param name="audioVideoID">对话框类型</param>
        /// <param name="audioVideo">对话框参数</param>
        /// <returns></returns>
        bool Get(int audioVideoID, out IBVCUAudioVideo audioVideo);

        /// <summary>
        ///     获取对话框对象
        /// </summary>
        /// <param name="audioVideoHandle">对话框句柄</param>
        /// <param name="audioVideo">对话框参数</param>
        /// <returns></returns>
        bool Get(IntPtr audioVideoHandle, out IBVCUAudioVideo audioVideo);

        /// <summary>
        ///     是否包含该实时对话
        /// </summary>
        /// <param name="audioVideoID">对话Id</param>
        /// <returns></returns>
        bool Contains(int audioVideoID);
    }
}
