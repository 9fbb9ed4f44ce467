/*
 * Keeps one session's registry of plugin subscribers for six notification kinds: PU list, server
 * event, server notify, user group list, user list and protobuf data. It also keeps a separate
 * list of GARNEMEXDataEvent objects. Each typed RegisterListener overload finds or creates a
 * single listener per plugin ID hash, then attaches the handler to it. Each protected
 * On...EventListener method walks the matching list and hands the args to every listener whose
 * plugin hash equals args.HashCode, or to all of them when Mode is EveryOne. Entries are only ever
 * added, never removed, by this class.
 */
using System;
using System.Collections.Generic;
using SelraRix;
using spPlugInterrelate;

namespace spPlugInterrelate_Event
{
    /// <summary>
    /// The dispatch methods are protected, so only this class or a subclass can fire notifications;
    /// outside code can only register.
    /// </summary>
    public class GARNEMEXSessionListenerManage
    {
        #region 接口函数
        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnGetPuList"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   spPlugInterrelate_Event.GARNEMEXEventHandler.GARNEMEXGetPuListEventHandler fOnGetPuList)
        {
            // Both checks must come before the ID.GetHashCode calls below, which would throw on a
            // null ID.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            // Plugins are matched by the hash of their ID, not by equality. Two IDs with the same
            // hash therefore share one listener, and a handler registered for either plugin
            // receives both plugins' notifications.
            for (int i = 0; i < GetPuListListenerList.Count; ++i)
            {
                GARNEMEXGetPuListListener listener = GetPuListListenerList[i];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    // Removing before adding keeps a handler from being attached twice when it is
                    // registered again. Removing a delegate that is not attached does nothing to a
                    // C# event.
                    listener.GetPuListEvent -= fOnGetPuList;
                    listener.GetPuListEvent += fOnGetPuList;
                    return true;
                }
            }

            // The main form is consulted only when this plugin has no listener yet.
            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            // The new listener stores the loaded plugin's own Info object from PlugList, not the
            // caller's info. Later hash matching therefore uses the loaded plugin's ID.
            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXGetPuListListener data = new GARNEMEXGetPuListListener();
                    data.PlugInfo = plug.Info;
                    // On a freshly created listener this removal has nothing to remove; it only
                    // mirrors the pattern used on an existing listener.
                    data.GetPuListEvent -= fOnGetPuList;
                    data.GetPuListEvent += fOnGetPuList;
                    GetPuListListenerList.Add(data);
                    return true;
                }
            }

            // The plugin is not loaded in the main form, so nothing is added and the registration
            // fails.
            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnGetPuListEventListener(spPlugInterrelate_Event.GARNEMEXPuListArgs args)
        {
            // Dispatch rule shared by every typed list. With Mode EveryOne all listeners receive
            // the args. Otherwise, if args.HashCode equals the hash of plugin A's ID, only A's
            // listener is called.
            for (int i = 0; i < GetPuListListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    GetPuListListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    // The listener decides on which thread its handlers run; the user-list
                    // listener, for example, queues them through the main form's BeginInvoke.
                    GetPuListListenerList[i].OnGetPuList(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnServerEvent"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   GARNEMEXEventHandler.GARNEMEXServerEventEventHandler fOnServerEvent)
        {
            // Follows the same validate, reuse, then create flow as the PU list overload, but uses
            // the server event list.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            for (int i = 0; i < ServerEventListenerList.Count; ++i)
            {
                GARNEMEXServerEventListener listener = ServerEventListenerList[i];
                // If a listener already exists for this plugin hash, the handler is attached to it
                // and success is returned without the main form being checked.
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.ServerEvent -= fOnServerEvent;
                    listener.ServerEvent += fOnServerEvent;
                    return true;
                }
            }

            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXServerEventListener data = new GARNEMEXServerEventListener();
                    data.PlugInfo = plug.Info;
                    data.ServerEvent -= fOnServerEvent;
                    data.ServerEvent += fOnServerEvent;
                    ServerEventListenerList.Add(data);
                    return true;
                }
            }

            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnServerEventEventListener(spPlugInterrelate_Event.GARNEMEXServerEventArgs args)
        {
            // Server events use the same EveryOne-or-hash-match rule as the PU list dispatch.
            for (int i = 0; i < ServerEventListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    ServerEventListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    ServerEventListenerList[i].OnServerEvent(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnServerNortify"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   GARNEMEXEventHandler.GARNEMEXServerNotifyEventHandler fOnServerNortify)
        {
            // Follows the same flow again, this time for the server notify list and its
            // ServerNortify event.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            for (int i = 0; i < ServerNortifyListenerList.Count; ++i)
            {
                GARNEMEXServerNotifyListener listener = ServerNortifyListenerList[i];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.ServerNortify -= fOnServerNortify;
                    listener.ServerNortify += fOnServerNortify;
                    return true;
                }
            }

            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXServerNotifyListener data = new GARNEMEXServerNotifyListener();
                    data.PlugInfo = plug.Info;
                    data.ServerNortify -= fOnServerNortify;
                    data.ServerNortify += fOnServerNortify;
                    ServerNortifyListenerList.Add(data);
                    return true;
                }
            }

            // Registration fails here without adding anything when no loaded plugin's ID hash
            // matches.
            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnServerNortifyEventListener(spPlugInterrelate_Event.GARNEMEXServerNortifyArgs args)
        {
            for (int i = 0; i < ServerNortifyListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    ServerNortifyListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    ServerNortifyListenerList[i].OnServerNortify(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnGetUserGroupList"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   spPlugInterrelate_Event.GARNEMEXEventHandler.GARNEMEXGetUserGroupListEventHandler fOnGetUserGroupList)
        {
            // Follows the same flow for the user group list listeners.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            for (int i = 0; i < GetUserGroupListListenerList.Count; ++i)
            {
                GARNEMEXGetUserGroupListListener listener = GetUserGroupListListenerList[i];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.GetUserGroupListEvent -= fOnGetUserGroupList;
                    listener.GetUserGroupListEvent += fOnGetUserGroupList;
                    return true;
                }
            }

            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXGetUserGroupListListener data = new GARNEMEXGetUserGroupListListener();
                    data.PlugInfo = plug.Info;
                    data.GetUserGroupListEvent -= fOnGetUserGroupList;
                    data.GetUserGroupListEvent += fOnGetUserGroupList;
                    GetUserGroupListListenerList.Add(data);
                    return true;
                }
            }

            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnGetUserGroupListEventListener(spPlugInterrelate_Event.GARNEMEXUserGroupListArgs args)
        {
            // User group list args reach every listener when Mode is EveryOne, and otherwise reach
            // only the listener whose plugin hash matches.
            for (int i = 0; i < GetUserGroupListListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    GetUserGroupListListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    GetUserGroupListListenerList[i].OnGetUserGroupList(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fOnGetUserList"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   spPlugInterrelate_Event.GARNEMEXEventHandler.GARNEMEXGetUserListEventHandler fOnGetUserList)
        {
            // Follows the same flow for the user list listeners, whose handlers run through the
            // main form's BeginInvoke.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            for (int i = 0; i < GetUserListListenerList.Count; ++i)
            {
                GARNEMEXGetUserListListener listener = GetUserListListenerList[i];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.GetUserListEvent -= fOnGetUserList;
                    listener.GetUserListEvent += fOnGetUserList;
                    return true;
                }
            }

            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXGetUserListListener data = new GARNEMEXGetUserListListener();
                    data.PlugInfo = plug.Info;
                    data.GetUserListEvent -= fOnGetUserList;
                    data.GetUserListEvent += fOnGetUserList;
                    GetUserListListenerList.Add(data);
                    return true;
                }
            }

            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnGetUserListEventListener(spPlugInterrelate_Event.GARNEMEXUserListArgs args)
        {
            for (int i = 0; i < GetUserListListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    GetUserListListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    // Because OnGetUserList queues its handlers, this loop returns before any
                    // user-list subscriber has run.
                    GetUserListListenerList[i].OnGetUserList(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// 接口函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fProtbufDataHandler"></param>
        /// <returns></returns>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info,
                   GARNEMEXEventHandler.GARNEMEXProtobufEventHandler fProtbufDataHandler)
        {
            // Follows the same flow for raw protobuf data listeners.
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            for (int i = 0; i < ProtobufDataListenerList.Count; ++i)
            {
                GARNEMEXProtobufDataListener listener = ProtobufDataListenerList[i];
                if (listener.PlugInfo.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    listener.ProtbufEvent -= fProtbufDataHandler;
                    listener.ProtbufEvent += fProtbufDataHandler;
                    return true;
                }
            }

            GlobalParam param = GlobalParam.GetInstance();
            if (param == null)
            {
                LogUtility.Logger.Error(string.Format("注册服务器事件错误,内部错误. 插件({0}: {1}).", info.Name, info.ID));
                return false;
            }

            foreach (spPlugInterrelate.PlugInterface plug in param.mainForm.PlugManage.PlugList)
            {
                if (plug.Info.ID.GetHashCode() == info.ID.GetHashCode())
                {
                    GARNEMEXProtobufDataListener data = new GARNEMEXProtobufDataListener();
                    data.PlugInfo = plug.Info;
                    data.ProtbufEvent -= fProtbufDataHandler;
                    data.ProtbufEvent += fProtbufDataHandler;
                    ProtobufDataListenerList.Add(data);
                    return true;
                }
            }

            LogUtility.Logger.Error(string.Format("注册服务器事件错误, 插件({0}: {1})未加载", info.Name, info.ID));
            return false;
        }

        /// <summary>
        /// 触发
        /// </summary>
        /// <param name="args"></param>
        protected void OnProtobufDataEventListener(spPlugInterrelate_Event.GARNEMEXProtobufDataArgs args)
        {
            // Protobuf data args are dispatched by the same EveryOne-or-hash-match rule.
            for (int i = 0; i < ProtobufDataListenerList.Count; ++i)
            {
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne ||
                    ProtobufDataListenerList[i].PlugInfo.ID.GetHashCode() == args.HashCode)
                {
                    ProtobufDataListenerList[i].OnProtbufData(args.Sender, args);
                }
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one keys entries by the GARNEMEXDataEvent object itself,
        /// not by plugin. One plugin can register several objects, and it doesn't need to be loaded
        /// in the main form.
        /// </summary>
        public bool RegisterListener(spPlugInterrelate_Entity.GARNEMEXPlugInformation info, GARNEMEXDataEvent dataEvent)
        {
            if (info == null || info.ID == null)
            {
                LogUtility.Logger.Error("注册服务器事件错误, 无效的插件信息");
                return false;
            }

            // A null dataEvent fails quietly; unlike the invalid-info case, nothing is logged.
            if (dataEvent == null)
            {
                return false;
            }

            // Duplicates are detected by reference identity. Casting both sides to object makes ==
            // compare references even if the type overloads that operator. Registering the same
            // object again returns true and keeps its first Info.
            for (int i = 0; i < DataEventList.Count; ++i)
            {
                if ((object)dataEvent == (object)DataEventList[i].DataEvent)
                {
                    return true;
                }
            }

            // The caller's info is stored directly without a PlugList lookup. Dispatch later
            // matches on the hash of this info's ID.
            GARNEMEXDataEvent2 new_data = new GARNEMEXDataEvent2();
            new_data.DataEvent = dataEvent;
            new_data.Info = info;
            DataEventList.Add(new_data);
            return true;
        }

        /// <summary>
        /// Decodes the response payload by method and sub-method and calls the matching
        /// GARNEMEXDataEvent callback. Unlike the listener classes, this runs on the caller's thread,
        /// not through the main form.
        /// </summary>
        protected void OnDataEventListener(spPlugInterrelate_Event.DataEventArgs args)
        {
            // The DataEventArgs are decoded separately for every listener that passes the filter.
            for (int i = 0; i < DataEventList.Count; ++i)
            {
                GARNEMEXDataEvent2 listener = DataEventList[i];
                if (args.Mode == spPlugInterrelate_Cmd.TouchListenerMode.EveryOne || 
                    listener.Info.ID.GetHashCode() == args.HashCode)
                {
                    // 搜索文件列表
                    if (args.Method == (int)GARNEMEX.MethodType.Database && args.SubMethod == (int)GARNEMEX.Database.Subdir.Search)
                    {
                        // The payload is parsed again for each matching listener rather than once
                        // per call.
                        GARNEMEX.Search.Search_Response response = SpProtoBuf.Help.ParseFromArray<GARNEMEX.Search.Search_Response>(args.Response.Payload);
                        // Only searches whose type is File are forwarded. A Database/Search
                        // response of any other search type, or one that fails to parse, reaches
                        // no callback.
                        if (response != null && response.stSearchInfo.iType == (uint)GARNEMEX.Search.SearchType.File)
                        {
                            // The numeric result code from the response is cast straight to
                            // ResultValue and passed along with the file list.
                            listener.DataEvent.OnSearchFile((spPlugInterrelate_Cmd.ResultValue)args.Response.iResult, response.pFileInfo);
                        }
                    }

                    // 自定义消息
                    if (args.Method == (int)GARNEMEX.MethodType.Custom)
                    {
                        // 文件传输通知
                        if (args.CustomMethod == (int)ManagedLayer.MethodType_LCMT_Custom.FileTransfer)
                        {
                            ManagedLayer.Layer_LCMT_File_TransferParam_OnEvent message = SpProtoBuf.Help.ParseFromArray<ManagedLayer.Layer_LCMT_File_TransferParam_OnEvent>(args.Response.Payload);
                            listener.DataEvent.FileTransferOnEvent((spPlugInterrelate_Cmd.ResultValue)args.Response.iResult, message);
                        }

                        // 对讲通知
                        else if (args.CustomMethod == (int)ManagedLayer.MethodType_LCMT_Custom.GARNEMEX_Dialog)
                        {
                            ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_OnEvent message = SpProtoBuf.Help.ParseFromArray<ManagedLayer.Layer_LCMT_GARNEMEX_Dialog_OnEvent>(args.Response.Payload);
                            // Dialog events are passed on without the response's result code,
                            // unlike the search and file-transfer callbacks.
                            listener.DataEvent.OnDialogEvent(message);
                        }
                    }
                }
            }
        }

        #endregion




        #region Variables
        /// <summary>
        /// Each typed list below holds at most one listener per plugin ID hash, because
        /// registration reuses an existing entry before creating one.
        /// </summary>
        private IList<GARNEMEXGetPuListListener> GetPuListListenerList = new List<GARNEMEXGetPuListListener>();

        private IList<GARNEMEXServerEventListener> ServerEventListenerList = new List<GARNEMEXServerEventListener>();

        private IList<GARNEMEXServerNotifyListener> ServerNortifyListenerList = new List<GARNEMEXServerNotifyListener>();

        private IList<GARNEMEXGetUserGroupListListener> GetUserGroupListListenerList = new List<GARNEMEXGetUserGroupListListener>();

        private IList<GARNEMEXGetUserListListener> GetUserListListenerList = new List<GARNEMEXGetUserListListener>();

        private IList<GARNEMEXProtobufDataListener> ProtobufDataListenerList = new List<GARNEMEXProtobufDataListener>();

        /// <summary>
        /// Pairs a registered GARNEMEXDataEvent with the plugin info used to filter its dispatch by
        /// hash.
        /// </summary>
        private class GARNEMEXDataEvent2
        {
            public spPlugInterrelate_Entity.GARNEMEXPlugInformation Info { get; set; }
            public GARNEMEXDataEvent DataEvent { get; set; }
        };

        /// <summary>
        /// Entries are keyed by the DataEvent object itself, so one plugin can appear several times
        /// with different objects.
        /// </summary>
        private IList<GARNEMEXDataEvent2> DataEventList = new List<GARNEMEXDataEvent2>();
        #endregion
    }
}
