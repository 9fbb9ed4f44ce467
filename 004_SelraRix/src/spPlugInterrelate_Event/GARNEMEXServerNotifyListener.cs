/********************************************************************
	FileName:	VS2005/spPlugInterrelate_Event/GARNEMEXServerNotifyListener.cs
	Purpose:	提供插件联动/CU服务器通知 事件源
*********************************************************************/
using System;
using System.Collections.Generic;
using spPlugInterrelate_Cmd;
using spPlugInterrelate;
using System.Windows.Forms;

namespace spPlugInterrelate_Event
{
	/// <summary>
	/// 监听服务器通知事件
	/// </summary>
	public class GARNEMEXServerNotifyListener : GARNEMEXBaseListener
	{
        /// <summary>
        /// 监听服务器通知事件
        /// </summary>
        public event GARNEMEXEventHandler.GARNEMEXServerNotifyEventHandler ServerNortify;

        /// <summary>
        /// 触发监听服务器通知事件
        /// </summary>
        public void OnServerNortify(object sender, GARNEMEXServerNortifyArgs e)
        {
            // With no subscribers nothing is dispatched.
            if (ServerNortify == null)
            {
                return;
            }

            SelraRix.GlobalParam globalParam = SelraRix.GlobalParam.GetInstance();

            // Without the global instance there is no main form to dispatch through, so the
            // notification is dropped.
            if (globalParam == null)
            {
                return;
            }

            // BeginInvoke queues the handlers to run on the main form's UI thread with sender and
            // e as arguments, and returns without waiting for them.
            globalParam.mainForm.BeginInvoke(ServerNortify, sender, e);
        }
	}

	/// <summary>
	/// 监听视频播放请求事件管理类
	/// </summary>
	public class GARNEMEXAudioVideoListenerManage
	{
		/// <summary>
		/// 监听视频播放请求事件集合
		/// </summary>
		IList<GARNEMEXAudioVideoDialogListener> AudioVideoDialogEventListenerList = new List<GARNEMEXAudioVideoDialogListener>(); 

		/// <summary>
		/// 注册监听对象
		/// </summary>
		/// <param name="info"></param>
		/// <param name="fOnAudioVideoDialogEvent"></param>
		/// <returns></returns>
		public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info, GARNEMEXEventHandler.GARNEMEXAudioVideoDialogEventHandler fOnAudioVideoDialogEvent)
		{
			int i;
			//遍历已经注册的标签，有则添加事件在返回成功
			for (i = 0; i < AudioVideoDialogEventListenerList.Count; i++)
			{
				GARNEMEXAudioVideoDialogListener l = AudioVideoDialogEventListenerList[i];
				if (l.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
				{
					// Removing before adding keeps the same handler from being subscribed twice
					// when a plug-in registers again.
					l.AudioVideoDialogEvent -= fOnAudioVideoDialogEvent;
					l.AudioVideoDialogEvent += fOnAudioVideoDialogEvent;
					return true;
				}
			}

			SelraRix.GlobalParam globalParam = SelraRix.GlobalParam.GetInstance();
			if (globalParam == null) 
			{
				return false;
			}
			//未找到插件
			foreach (PlugInterface plugInterface in globalParam.mainForm.PlugManage.PlugList)
			{
				if (plugInterface.Info.ID.GetHashCode() == info.ID.GetHashCode())
				{
					GARNEMEXAudioVideoDialogListener l = new GARNEMEXAudioVideoDialogListener();
					{
						// The listener keeps the loaded plug-in's own Info object, not the one
						// passed in.
						l.PlugInfo = plugInterface.Info;
						l.AudioVideoDialogEvent -= fOnAudioVideoDialogEvent;
						l.AudioVideoDialogEvent += fOnAudioVideoDialogEvent;
						AudioVideoDialogEventListenerList.Add(l);
					}
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// 触发监听事件设备通道信息
		/// </summary>
		protected void OnVideoDialogEventListener(GARNEMEXAudioVideoDialogEventArgs args)
		{
			//为每一个监听是事件的插件发送消息
			for (int i = 0; i < AudioVideoDialogEventListenerList.Count; i++)
			{
				// In EveryOne mode every listener is notified; otherwise the loop stops after
				// the first delivery.
				if (args.Mode == TouchListenerMode.EveryOne || AudioVideoDialogEventListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
				{
					// Handlers run synchronously in registration order and receive args.Sender as
					// the sender.
					AudioVideoDialogEventListenerList[i].OnAudioVideoDialogEvent(args.Sender, args);
					if (args.Mode != TouchListenerMode.EveryOne)
					{
						break;
					}
				}
			}
		}
	}
}
