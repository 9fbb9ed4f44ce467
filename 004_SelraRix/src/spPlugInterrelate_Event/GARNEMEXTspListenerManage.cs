/*
 * Keeps two lists of per-plugin listeners, one for TSP dialog data and one for TSP dialog events,
 * matched by the hash code of a plugin's ID. Registration reuses an existing listener for that
 * plugin or creates a new one when the plugin is found in the main form's PlugManage.PlugList. The
 * two protected broadcast overloads, told apart only by their argument type, deliver to one
 * matching listener or to all of them.
 */
using System;
using System.Collections.Generic;
using spPlugInterrelate_Event;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Cmd;
using SelraRix;
namespace spPlugInterrelate_Event
{
    /// <summary>
    /// 监听器管理类
    /// </summary>
    public class GARNEMEXTspListenerManage
    {
        /// <summary>
        /// At most one listener per plugin-ID hash is added here, because registration updates a
        /// listener it finds instead of adding another.
        /// </summary>
        IList<GARNEMEXTspDialogDataListener> TspDialogDataListenerList = new List<GARNEMEXTspDialogDataListener>();
        IList<GARNEMEXTspDialogEventListener> TspDialogEventListenerList = new List<GARNEMEXTspDialogEventListener>();
        #region Tsp数据监听器

        /// <summary>
        /// 注册Tsp对话框API事件监听器，某一控件的消息、事件，目前只提供地址消息通知
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnGetTspDialogData"></param>
        /// <returns></returns>
        public bool RegisterListener(GARNEMEXPlugInformation info, spPlugInterrelate_Event.GARNEMEXEventHandler.GARNEMEXTspDialogDataHandler fOnGetTspDialogData)
        {
            int i;
            //判断是否已经存在了
            for (i = 0; i < TspDialogDataListenerList.Count; i++)
            {
                GARNEMEXTspDialogDataListener ls = TspDialogDataListenerList[i];

                // Plugins count as the same when the hash codes of their IDs are equal.
                if (ls.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    //已经存在，更新
                    ls.TspDialogData -= fOnGetTspDialogData;
                    // Removing before adding keeps this handler attached only once, even when the
                    // same plugin registers it repeatedly; any other handlers already on the
                    // listener stay attached.
                    ls.TspDialogData += fOnGetTspDialogData;
                    return true;
                }
            }

            // GlobalParam is needed only for a new listener; updating an existing one works even
            // without it.
            GlobalParam globalParam = GlobalParam.GetInstance();
            //获取组件，如果未找到对应的组件，直接返回false
            if (null == globalParam)
            {
                return false;
            }

            //添加

            foreach (spPlugInterrelate.PlugInterface plug in globalParam.mainForm.PlugManage.PlugList)
            {
                // Only a plugin already loaded in PlugManage can get a listener; an unknown ID
                // ends with false below.
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXTspDialogDataListener ls = new GARNEMEXTspDialogDataListener();
                    // The listener stores the loaded plugin's own Info, not the info object passed
                    // in.
                    ls.PlugInfo = plug.Info;

                    ls.TspDialogData -= fOnGetTspDialogData;
                    ls.TspDialogData += fOnGetTspDialogData;

                    TspDialogDataListenerList.Add(ls);

                    return true;
                }
            }
            // Reached when no loaded plugin matches, so nothing is added.
            return false;
        }

        /// <summary>
        /// 向监听器广播Tsp对话框本身事件
        /// </summary>
        /// <param name="args"></param>
        protected void OnTspDialogDataListener(GARNEMEXTspDialogDataArgs args)
        {
            int i;
            for (i = 0; i < TspDialogDataListenerList.Count; i++)
            {
                // Mode EveryOne matches every listener; otherwise the listener whose ID hash
                // equals args.HashCode is matched.
                if (args.Mode == TouchListenerMode.EveryOne || TspDialogDataListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    // The listener receives args.Sender as the sender along with the same args.
                    TspDialogDataListenerList[i].OnGetGpsDialogData(args.Sender, args);
                    // The break stops after the first match, so at most one listener is notified
                    // per call, except in EveryOne mode.
                    if (args.Mode != TouchListenerMode.EveryOne)
                        break;
                }
            }
        }
        #endregion

        #region TSP对话框的相关事件
        /// <summary>
        /// 监控TSP对话框设置字符串
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnTspDialogEvent"></param>
        /// <returns></returns>
        public bool RegisterListener(GARNEMEXPlugInformation info, spPlugInterrelate_Event.GARNEMEXEventHandler.GARNEMEXTspDialogEventHandler fOnTspDialogEvent)
        {
            // Follows the same rules as the data overload: update an existing listener for the
            // plugin-ID hash, or create one for a loaded plugin, and otherwise return false.
            int i;
            //判断是否已经存在了
            for (i = 0; i < TspDialogEventListenerList.Count; i++)
            {
                GARNEMEXTspDialogEventListener ls = TspDialogEventListenerList[i];

                if (ls.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    //已经存在，更新
                    ls.TspDialogEvent -= fOnTspDialogEvent;
                    ls.TspDialogEvent += fOnTspDialogEvent;
                    return true;
                }
            }

            GlobalParam globalParam = GlobalParam.GetInstance();
            //获取组件，如果未找到对应的组件，直接返回false
            if (null == globalParam)
            {
                return false;
            }

            //添加

            foreach (spPlugInterrelate.PlugInterface plug in globalParam.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXTspDialogEventListener ls = new GARNEMEXTspDialogEventListener();
                    ls.PlugInfo = plug.Info;

                    // A fresh listener has no handlers yet, so the removal has no effect here.
                    ls.TspDialogEvent -= fOnTspDialogEvent;
                    ls.TspDialogEvent += fOnTspDialogEvent;

                    TspDialogEventListenerList.Add(ls);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 向监听器队列广播Tsp对话框设置字符串事件
        /// </summary>
        /// <param name="args"></param>
        protected void OnTspDialogDataListener(GARNEMEXTspDialogEventArgs args)
        {
            int i;
            for (i = 0; i < TspDialogEventListenerList.Count; i++)
            {
                // Same delivery rule: the first listener that matches receives the event,
                // then the loop ends, unless the mode is EveryOne.
                if (args.Mode == TouchListenerMode.EveryOne || TspDialogEventListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    // The event listener's OnTspDialogEvent gets the sender and args, in contrast
                    // to OnGetGpsDialogData used for data.
                    TspDialogEventListenerList[i].OnTspDialogEvent(args.Sender, args);
                    if (args.Mode != TouchListenerMode.EveryOne)
                        break;
                }
            }
        }
        #endregion
    }
}
