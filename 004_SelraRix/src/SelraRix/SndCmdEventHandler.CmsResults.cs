/*
 * Converts results that arrive as unmanaged pointers into managed data and hands them to the UI
 * thread. The data covers channel dialogs, black/white lists, event link actions, map regions and
 * routes, regions and remote PU groups. Most readers copy a struct, or a run of structs, by moving
 * a pointer forward one Marshal.SizeOf step at a time. If the main form exists and has a window
 * handle, they post a cached delegate with BeginInvoke. The posted proc method runs on the form's
 * thread, often rechecks the default session, and forwards to cuToInterface, the main form,
 * alarmEventAction or remotePuGroup. addBWList instead unpacks and forwards on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace SelraRix
{
    public partial class SndCmdEventHandler
    {
        /// <summary>获得Login PU接口的返回信息，
        /// 返回该PU下的业务通道的dialog
        /// </summary>
        /// <param name="session"></param>
        /// <param name="puId"></param>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <param name="dataCount"></param>
        private void getLoginCMSChannelInfo(IntPtr session, string puId, Int32 index, IntPtr data, int dataCount)
        {
            // Reads dataCount GARNEMEX_CMSCFG_DialogInfo structs laid end to end from data and
            // posts them as one array together with puId and index.
            IntPtr unmanagedAddr = data;
            // The array is sized from dataCount alone: zero gives an empty array that is still
            // posted, and a negative count makes the allocation throw OverflowException.
            GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray = new GARNEMEX_CMSCFG_DialogInfo[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                // Each pass copies one struct and then moves the pointer by that struct's
                // marshaled size. For a size of S bytes and dataCount 3, the reads happen at data,
                // data+S and data+2S.
                dialogInfoArray[i] = (GARNEMEX_CMSCFG_DialogInfo)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_CMSCFG_DialogInfo));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_DialogInfo)));
            }
            // BeginInvoke on a control whose handle is not yet created throws
            // InvalidOperationException, so the handle check comes first. If either test fails,
            // the copied array is discarded and no handler runs.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                // The delegate is built on the first result and kept in this field for every later
                // one.
                if (deleLoginCMSChannelInfo == null)
                {
                    deleLoginCMSChannelInfo = new OnLoginCMSChannelInfo(this.procLoginCMSChannelInfo);
                }
                // The queued call runs procLoginCMSChannelInfo on the form's thread with puId,
                // index and the array, in that order. This method returns without waiting for it.
                m_globalParam.mainForm.BeginInvoke(deleLoginCMSChannelInfo, new object[] { puId, index, dialogInfoArray });
            }
            
        }

        /// <summary>通道会话详细信息
        /// </summary>
        /// <param name="vtduId"></param>
        /// <param name="dialogInfoArray"></param>
        void procGetChannelStatusInfo(string vtduId, GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray)
        {
            // The default session can go away between posting and running, so a missing session
            // drops the result here on the UI thread.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.getChannelStatusInfo(vtduId, dialogInfoArray);
        }

        /// <summary>通道会话详细信息
        /// </summary>
        /// <param name="session"></param>
        /// <param name="vtduId"></param>
        /// <param name="data"></param>
        /// <param name="dataCount"></param>
        private void getChannelStatusInfo(IntPtr session, string vtduId, IntPtr data, int dataCount)
        {
            // Same copy loop as getLoginCMSChannelInfo: dataCount consecutive dialog structs from
            // data, posted as one array keyed by vtduId.
            IntPtr unmanagedAddr = data;
            GARNEMEX_CMSCFG_DialogInfo[] dialogInfoArray = new GARNEMEX_CMSCFG_DialogInfo[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                dialogInfoArray[i] = (GARNEMEX_CMSCFG_DialogInfo)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_CMSCFG_DialogInfo));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_DialogInfo)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleGetChannelStatusInfo == null)
                {
                    deleGetChannelStatusInfo = new OnGetChannelStatusInfo(this.procGetChannelStatusInfo);
                }
                // The object[] is matched to procGetChannelStatusInfo by position, so vtduId must
                // come before the array.
                m_globalParam.mainForm.BeginInvoke(deleGetChannelStatusInfo, new object[] { vtduId, dialogInfoArray });
            }
        }

        /// <summary>
        /// 黑白名单	
        /// </summary>
        /// <param name="cmsID"></param>
        /// <param name="info"></param>
        void procGetBWListConfigInfo(string cmsID, GARNEMEX_CMSCFG_BWList_Info info)
        {
            // Any missing link from m_globalParam down to DefaultSession drops the configuration
            // before it reaches cuToInterface.
            if (m_globalParam == null ||
                m_globalParam.garnemexSession == null || 
                m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.getBWListConfigInfo(cmsID, info);
        }

        /// <summary>
        /// 获得黑白名单配置信息
        /// </summary>
        /// <param name="session">对话ID</param>
        /// <param name="cmsID">CMS的ID</param>
        /// <param name="data">数据结构指针,GARNEMEX_CMSCFG_BWList_Info*</param>
        /// <param name="dataCount">数据结构数组成员个数</param>
        private void getBWListConfigInfo(IntPtr session, string cmsID, IntPtr data, int dataCount)
        {
            // A null data pointer ends the call before any read, so nothing is posted. dataCount
            // is not used, and only a single struct is read from data.
            if (data == IntPtr.Zero)
            {
                return;
            }
            IntPtr unmanagedAddr = data;
            // PtrToStructure copies the struct's fields into a managed value, and that value is
            // what the queued call receives.
            GARNEMEX_CMSCFG_BWList_Info info = (GARNEMEX_CMSCFG_BWList_Info)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_CMSCFG_BWList_Info));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleGetBWListConfigInfo == null)
                {
                    deleGetBWListConfigInfo = new OnGetBWListConfigInfo(this.procGetBWListConfigInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleGetBWListConfigInfo, new object[] { cmsID, info });
            }
        }

        /// <summary>
        /// Runs on the form's thread and returns quietly when any object it needs is null,
        /// cuToInterface included.
        /// </summary>
        private void procGetBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList, ArrayList itemList)
        {
            if (m_globalParam == null ||
                m_globalParam.garnemexSession == null ||
                m_globalParam.garnemexSession.DefaultSession == null ||
                m_globalParam.cuToInterface == null)
            {
                return;
            }
            m_globalParam.cuToInterface.getBWList(cmsID, bwList, itemList);
        }

        /// <summary>
        /// Reads a list header whose pList points at iCount item structs and copies every item into
        /// prtList. It then posts the header, the items and the CMS ID together. dataCount and
        /// userData are not read.
        /// </summary>
        private void getBWList(IntPtr session, string cmsID, IntPtr data, IntPtr userData, int dataCount)
        {
            if (data == IntPtr.Zero)
            {
                return;
            }
            GARNEMEX_CMSCFG_BWList bwList = (GARNEMEX_CMSCFG_BWList)Marshal.PtrToStructure(data, typeof(GARNEMEX_CMSCFG_BWList));
            // Items are read from the header's own pointer, not from data, so data only has to
            // hold the header.
            IntPtr unmanagedAddr = bwList.pList;
            // An ArrayList is used, so each item is boxed. The receiver has to cast it back to
            // GARNEMEX_CMSCFG_BWList_Item.
            ArrayList prtList = new ArrayList();
            // iCount from the header drives the loop. Zero gives an empty list that is still
            // posted.
            for (int i = 0; i < bwList.iCount; i++)
            {
                GARNEMEX_CMSCFG_BWList_Item item = new GARNEMEX_CMSCFG_BWList_Item();
                item = (GARNEMEX_CMSCFG_BWList_Item)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_CMSCFG_BWList_Item));
                prtList.Add(item);
                // Advances by the item's marshaled size; with a size of S, the third item is read
                // at pList+2S.
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleGetBWList == null)
                {
                    deleGetBWList = new OnGetBWList(this.procGetBWList);
                }
                // The header travels with the items, so the receiver still sees iCount and pList
                // alongside the copied items in prtList.
                m_globalParam.mainForm.BeginInvoke(deleGetBWList, new object[] { cmsID, bwList, prtList });
            }
        }

        /// <summary>
        /// Does the same item unpacking as getBWList, but runs on the calling thread with no
        /// BeginInvoke. The items are copied from pList before the null checks below, so the list
        /// is read even when the call then returns.
        /// </summary>
        private void addBWList(string cmsID, GARNEMEX_CMSCFG_BWList bwList)
        {
            IntPtr unmanagedAddr = bwList.pList;
            ArrayList prtList = new ArrayList();
            for (int i = 0; i < bwList.iCount; i++)
            {
                GARNEMEX_CMSCFG_BWList_Item item = new GARNEMEX_CMSCFG_BWList_Item();
                item = (GARNEMEX_CMSCFG_BWList_Item)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_CMSCFG_BWList_Item));
                prtList.Add(item);
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)));
            }
            // Only after the copy are the globals checked; any null one drops the list.
            if (m_globalParam == null ||
               m_globalParam.garnemexSession == null ||
               m_globalParam.garnemexSession.DefaultSession == null ||
               m_globalParam.cuToInterface == null)
            {
                return ;
            }
            m_globalParam.cuToInterface.addBWList(cmsID, bwList, prtList);
        }

        /// <summary>
        /// alarmEventAction receives the array before cuToInterface is told, with no arguments,
        /// that the list arrived. The notification therefore always follows the store call.
        /// </summary>
        void procOnAlarmEventActionList(GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.alarmEventAction.onGetAlarmActionList(actionBases);
            m_globalParam.cuToInterface.onGetAlarmEventActionList();
        }

        /// <summary>
        /// 返回事件链接动作列表
        /// </summary>
        /// <param name="session">对话ID</param>
        /// <param name="data">数据结构指针, GARNEMEX_Event_LinkAction_Base*</param>
        /// <param name="dataCount">数据结构数组成员个数</param>
        private void onGetAlarmEventActionList(IntPtr session, IntPtr data, int dataCount)
        {
            // Copies dataCount link-action base structs from data in order. An empty count posts
            // an empty array.
            IntPtr unmanagedAddr = data;
            GARNEMEX_Event_LinkAction_Base[] actionBases = new GARNEMEX_Event_LinkAction_Base[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                GARNEMEX_Event_LinkAction_Base actionBase = new GARNEMEX_Event_LinkAction_Base();
                actionBase = (GARNEMEX_Event_LinkAction_Base)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Event_LinkAction_Base));
                actionBases[i] = actionBase;
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnAlarmEventActionList == null)
                {
                    deleOnAlarmEventActionList = new OnAlarmEventActionList(this.procOnAlarmEventActionList);
                }
                // The queued procOnAlarmEventActionList takes the array as its only parameter.
                m_globalParam.mainForm.BeginInvoke(deleOnAlarmEventActionList, new object[] { actionBases });
            }
        }

        /// <summary>
        /// Forwards straight to the main form rather than to cuToInterface, once a default session
        /// is confirmed.
        /// </summary>
        void ProcGetMapRegionList(List<GARNEMEX_Region_Base> baseRegionList)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return ;
            }
            m_globalParam.mainForm.OnGetMapRegionList(baseRegionList);
        }

        private void OnGetMapRegionList(IntPtr session, IntPtr userData, Int32 userDataCount)
        {
            // The list is created with capacity userDataCount, and the loop below runs up to
            // Capacity, which for this constructor equals that count. A negative count throws
            // ArgumentOutOfRangeException here.
            List<GARNEMEX_Region_Base> baseRegionList = new List<GARNEMEX_Region_Base>(userDataCount);
            IntPtr unmanagedAddr = userData;
            // Adding within the preset capacity never grows the list, so Capacity stays fixed and
            // the loop reads exactly userDataCount structs. For example, 4 regions are read at
            // userData, +S, +2S and +3S.
            for (int i = 0; i < baseRegionList.Capacity; i++)
            {
                GARNEMEX_Region_Base regionInfo = (GARNEMEX_Region_Base)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Region_Base));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
                baseRegionList.Add(regionInfo);
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (dgtOnGetMapRegionList == null)
                {
                    // Cached like the other delegates, so it is created once and reused on later
                    // results.
                    dgtOnGetMapRegionList = new DgtOnGetMapRegionList(ProcGetMapRegionList);
                }
                m_globalParam.mainForm.BeginInvoke(dgtOnGetMapRegionList, new object[] { baseRegionList });
            }
        }

        void ProcGetRoutePathMapRegionInfo(GARNEMEX_Route_Path baseRegionInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.mainForm.OnGetRoutePathMapRegionInfo(baseRegionInfo);
        }

        /// <summary>
        /// Reads a single GARNEMEX_Route_Path from userData; there is no count. The value is posted
        /// for ProcGetRoutePathMapRegionInfo to pass to the main form.
        /// </summary>
        private void OnGetRoutePathMapRegionInfo(IntPtr session, IntPtr userData)
        {
            IntPtr unmanagedAddr = userData;
            GARNEMEX_Route_Path regionInfo = (GARNEMEX_Route_Path)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Route_Path));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (dgtOnGetRoutePathMapRegionInfo == null)
                {
                    dgtOnGetRoutePathMapRegionInfo = new DgtOnGetRoutePathMapRegionInfo(ProcGetRoutePathMapRegionInfo);
                }
                m_globalParam.mainForm.BeginInvoke(dgtOnGetRoutePathMapRegionInfo, new object[] { regionInfo });
            }
        }

        /// <summary>
        /// Hands one region's configuration to the main form, provided a default session still
        /// exists.
        /// </summary>
        void ProcGetMapRegionInfo(GARNEMEX_Region_Info baseRegionInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.mainForm.OnGetMapRegionInfo(baseRegionInfo);
        }

        /// <summary>
        /// The marshaled region is replaced by the result of its own Copy method before posting,
        /// and that result is what reaches the main form.
        /// </summary>
        private void OnGetMapRegionInfo(IntPtr session, IntPtr userData)
        {
            GARNEMEX_Region_Info regionInfo = (GARNEMEX_Region_Info)Marshal.PtrToStructure(userData, typeof(GARNEMEX_Region_Info));
            regionInfo = regionInfo.Copy();
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (dgtOnGetMapRegionInfo == null)
                {
                    dgtOnGetMapRegionInfo = new DgtOnGetMapRegionInfo(ProcGetMapRegionInfo);
                }
                m_globalParam.mainForm.BeginInvoke(dgtOnGetMapRegionInfo, new object[] { regionInfo });
            }
        }

        /// <summary>
        /// Passes the route path list to the main form's OnGetMapRegionRouteList once the session
        /// check passes.
        /// </summary>
        void ProcGetMapRegionRouteList( List<GARNEMEX_Route_Path> baseRegionInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.mainForm.OnGetMapRegionRouteList(baseRegionInfo);
        }

        /// <summary>
        /// Same capacity-bounded loop as OnGetMapRegionList, here over GARNEMEX_Route_Path structs,
        /// posted to ProcGetMapRegionRouteList.
        /// </summary>
        private void OnGetRouteMapRegionRouteList(IntPtr session, IntPtr userData, int userDataCount)
        {
            List<GARNEMEX_Route_Path> baseRegionInfo = new List<GARNEMEX_Route_Path>(userDataCount);
            IntPtr unmanagedAddr = userData;
            for (int i = 0; i < baseRegionInfo.Capacity; i++)
            {
                GARNEMEX_Route_Path regionInfo = (GARNEMEX_Route_Path)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Route_Path));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Route_Path)));
                baseRegionInfo.Add(regionInfo);
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (dgtOnGetMapRegionRouteList == null)
                {
                    dgtOnGetMapRegionRouteList = new DgtOnGetMapRegionRouteList(ProcGetMapRegionRouteList);
                }
                m_globalParam.mainForm.BeginInvoke(dgtOnGetMapRegionRouteList, new object[] { baseRegionInfo });
            }
        }

        void ProcGetRouteMapRegionInfo(List<GARNEMEX_Route_Plan> routePlanInfo)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.mainForm.OnGetRouteMapRegionInfo(routePlanInfo);
        }

        /// <summary>
        /// Reads userDataCount GARNEMEX_Route_Plan structs through the same capacity-bounded loop
        /// and posts them through dgtOnGetRouteMapRegionList.
        /// </summary>
        private void OnGetRouteMapRegionInfo(IntPtr session, IntPtr userData, int userDataCount)
        {
            List<GARNEMEX_Route_Plan> baseRegionInfo = new List<GARNEMEX_Route_Plan>(userDataCount);
            IntPtr unmanagedAddr = userData;
            for (int i = 0; i < baseRegionInfo.Capacity; i++)
            {
                GARNEMEX_Route_Plan regionInfo = (GARNEMEX_Route_Plan)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Route_Plan));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Route_Plan)));
                baseRegionInfo.Add(regionInfo);
            }
            if ( userData == IntPtr.Zero)
            {
                return;
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (dgtOnGetRouteMapRegionList == null)
                {
                    dgtOnGetRouteMapRegionList = new DgtOnGetRouteMapRegionList(ProcGetRouteMapRegionInfo);
                }
                m_globalParam.mainForm.BeginInvoke(dgtOnGetRouteMapRegionList, new object[] { baseRegionInfo });
            }
        }

        /// <summary>
        /// 返回区域列表
        /// </summary>
        /// <param name="regionBases">区域列表</param>
        private void procOnRegionList(GARNEMEX_Region_Base[] regionBases)
        {
            // Passes the region array to cuToInterface only while a default session exists.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            m_globalParam.cuToInterface.onGetRegionList(regionBases);
        }
        private void onGetRegionList(IntPtr session, IntPtr data, int dataCount)
        {
            // Copies dataCount region base structs into an array. A count of zero posts an empty
            // array.
            IntPtr unmanagedAddr = data;
            GARNEMEX_Region_Base[] regionBases = new GARNEMEX_Region_Base[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                GARNEMEX_Region_Base regionBase = (GARNEMEX_Region_Base)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Region_Base));
                regionBases[i] = regionBase;
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnRegionList == null)
                {
                    deleOnRegionList = new OnRegionList(this.procOnRegionList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnRegionList, new object[] { regionBases });
            }
        }

        /// <summary>
        /// 返回区域配置
        /// </summary>
        /// <param name="regionInfo">区域配置</param>
        void procOnGetRegion(GARNEMEX_Region_Info regionInfo)
        {
            // Forwards the region to cuToInterface without the session check that procOnRegionList
            // makes.
            m_globalParam.cuToInterface.onGetRegion(regionInfo);
        }
        private void onGetRegion(IntPtr session, IntPtr data)
        {
            // As in OnGetMapRegionInfo, the struct read from data is replaced by its Copy result.
            // Here the result goes to cuToInterface rather than the main form.
            GARNEMEX_Region_Info regionInfo = (GARNEMEX_Region_Info)Marshal.PtrToStructure(data, typeof(GARNEMEX_Region_Info));
            regionInfo = regionInfo.Copy();
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetRegion == null)
                {
                    deleOnGetRegion = new OnGetRegion(this.procOnGetRegion);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetRegion, new object[] { regionInfo });
            }
        }

        /// <summary>
        /// 返回区域设备列表
        /// </summary>
        /// <param name="puid">PU的ID</param>
        /// <param name="regionBases">区域列表</param>
        private void procOnPuRegionList(string puid, GARNEMEX_Region_Base[] regionBases)
        {
            // The PU is looked up by the default session's name. A missing session or an unknown
            // puid ends the call, so the pending query is not closed and the list is not
            // delivered.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu( m_globalParam.garnemexSession.DefaultSessionName, puid);
            if (pu == null)
            {
                return;
            }
            // The pending region query for this PU is closed by result GARNEMEX_RESULT_UNKNOW, and
            // only then is the list handed to the interface.
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.commandType = GARNEMEX_Method.GARNEMEX_METHOD_REGION_QUERY;
            cmd.commandOper = GARNEMEX_Result.GARNEMEX_RESULT_UNKNOW;
            m_globalParam.netCmdSender.sendDone(cmd);
            m_globalParam.cuToInterface.onGetPuRegionList(pu, regionBases);
        }
        private void onGetPuRegionList(IntPtr session, string puid, IntPtr data, int dataCount)
        {
            // Copies dataCount region bases for one PU and posts them with its puid. The PU object
            // itself is looked up later, on the UI thread.
            IntPtr unmanagedAddr = data;
            GARNEMEX_Region_Base[] regionBases = new GARNEMEX_Region_Base[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                GARNEMEX_Region_Base regionBase = (GARNEMEX_Region_Base)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Region_Base));
                regionBases[i] = regionBase;
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Region_Base)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnPuRegionList == null)
                {
                    deleOnPuRegionList = new OnPuRegionList(this.procOnPuRegionList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnPuRegionList, new object[] { puid, regionBases });
            }
        }

        /// <summary>
        /// 返回区域设备配置
        /// </summary>
        /// <param name="regionInfo">区域配置</param>
        /// <param name="id">PU的ID</param>
        private void procOnGetPuRegion(GARNEMEX_Region_Info regionInfo, string id)
        {
            // This method takes the region first and the ID second, while cuToInterface takes the
            // ID first.
            m_globalParam.cuToInterface.onGetPuRegion(id, regionInfo);
        }
        private void onGetPuRegion(IntPtr session, string puid, IntPtr data)
        {
            GARNEMEX_Region_Info regionInfo = (GARNEMEX_Region_Info)Marshal.PtrToStructure(data, typeof(GARNEMEX_Region_Info));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetPuRegion == null)
                {
                    deleOnGetPuRegion = new OnGetPuRegion(this.procOnGetPuRegion);
                }
                // The object[] follows procOnGetPuRegion's order, regionInfo before puid, which is
                // the reverse of this method's own parameters. Swapping them would make the
                // delegate call fail on a type mismatch.
                m_globalParam.mainForm.BeginInvoke(deleOnGetPuRegion, new object[] { regionInfo, puid });
            }
        }

        /// <summary>
        /// 添加区域中的设备
        /// </summary>
        /// <param name="regionBase">区域</param>
        /// <param name="puid">PU的ID</param>
        private void procOnAddPuRegion(GARNEMEX_Region_Base regionBase, string puid)
        {
            m_globalParam.cuToInterface.onAddPuRegion(puid, regionBase);
        }
        /// <summary>
        /// usrData is read as a full GARNEMEX_Region_Info, but only its stBase part is posted, and
        /// result is not read.
        /// </summary>
        private void onAddPuRegion(IntPtr usrData, string puid, int result)
        {
            GARNEMEX_Region_Info info =  (GARNEMEX_Region_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Region_Info));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnAddPuRegion == null)
                {
                    deleOnAddPuRegion = new OnAddPuRegion(this.procOnAddPuRegion);
                }
                // stBase comes before puid to match procOnAddPuRegion's parameters.
                m_globalParam.mainForm.BeginInvoke(deleOnAddPuRegion, new object[] { info.stBase, puid });
            }
        }

        /// <summary>
        /// 设置区域中的设备
        /// </summary>
        /// <param name="regionBase">区域</param>
        /// <param name="puid">PU的ID</param>
        private void procOnSetPuRegion(GARNEMEX_Region_Base regionBase, string puid)
        {
            m_globalParam.cuToInterface.onSetPuRegion(puid, regionBase);
        }
        /// <summary>
        /// Same shape as onAddPuRegion: it reads the full region info, posts stBase and puid, and
        /// does not read result.
        /// </summary>
        private void onSetPuRegion(IntPtr usrData, string puid, int result)
        {
            GARNEMEX_Region_Info info = (GARNEMEX_Region_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Region_Info));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnSetPuRegion == null)
                {
                    deleOnSetPuRegion = new OnSetPuRegion(this.procOnSetPuRegion);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnSetPuRegion, new object[] { info.stBase, puid });
            }
        }
        /// <summary>
        /// 设置区域配置
        /// </summary>
        /// <param name="regionBase">区域</param>
        /// <param name="result">是否成功</param>
        private void procOnSetRegionReply(GARNEMEX_Region_Base regionBase, bool result)
        {
            // The bool result comes first here, ahead of the region, to match cuToInterface's
            // parameter order.
            m_globalParam.cuToInterface.onSetRegionReply(result, regionBase);
        }
        /// <summary>
        /// Reads a full region info from usrData and posts its stBase with a success flag derived
        /// from result.
        /// </summary>
        private void onSetRegionReply(IntPtr usrData, int result)
        {
            GARNEMEX_Region_Info info =  (GARNEMEX_Region_Info)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Region_Info));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnSetRegionReply == null)
                {
                    deleOnSetRegionReply = new OnSetRegionReply(this.procOnSetRegionReply);
                }
                // The integer result becomes a bool by comparison with 1. A result of 1 gives
                // true, while 0, -1 or any other value gives false.
                m_globalParam.mainForm.BeginInvoke(deleOnSetRegionReply, new object[] { info.stBase, result==1 });
            }
        }

        /// <summary>
        /// 删除区域中的设备
        /// </summary>
        /// <param name="regionBase">区域</param>
        /// <param name="puid">PU的ID</param>
        private void procOnDelPuRegion(GARNEMEX_Region_Base regionBase, string puid)
        {
            m_globalParam.cuToInterface.onDelPuRegion(puid, regionBase);
        }
        private void onDelPuRegion(IntPtr usrData, string puid, int result)
        {
            // Unlike the add and set replies, usrData is read directly as a GARNEMEX_Region_Base,
            // and that whole struct is posted. result is not read.
            GARNEMEX_Region_Base info =  (GARNEMEX_Region_Base)Marshal.PtrToStructure(usrData, typeof(GARNEMEX_Region_Base));
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnDelPuRegion == null)
                {
                    deleOnDelPuRegion = new OnDelPuRegion(this.procOnDelPuRegion);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnDelPuRegion, new object[] { info, puid });
            }
        }

        /// <summary>
        /// alarmEventAction takes the sources before the actions and parameter objects, which
        /// differs from this method's order. cuToInterface then gets only the link action's name.
        /// </summary>
        void procOnGetAlarmEventAction(GARNEMEX_Event_LinkAction linkAction, ArrayList actions, ArrayList actionObjs, ArrayList sources)
        {
            m_globalParam.alarmEventAction.onEventLinkAction(linkAction, sources, actions, actionObjs);
            m_globalParam.cuToInterface.onGetAlarmEventAction(linkAction.stBase.szName);
        }

        /// <summary>
        /// Unpacks one link action into three lists. Action headers come from pAction, each
        /// header's typed parameter struct comes from that header's own pAction, and the event
        /// sources come from pSource.
        /// </summary>
        private void onGetAlarmEventAction(IntPtr session, IntPtr data)
        {
            GARNEMEX_Event_LinkAction linkAction = (GARNEMEX_Event_LinkAction)Marshal.PtrToStructure(data, typeof(GARNEMEX_Event_LinkAction));
            IntPtr actionPtr = linkAction.pAction;
            IntPtr sourcePtr = linkAction.pSource;
            ArrayList prlActionBases = new ArrayList();
            ArrayList prlActionObjs = new ArrayList();
            ArrayList prlSources = new ArrayList();
            // The pointer step sits in the for header, so it runs after every header even when the
            // switch matches no case. With a header size of S, action i is read at pAction+i*S.
            for (int i = 0; i < linkAction.iActionCount; actionPtr = IntPtr.Add(actionPtr, Marshal.SizeOf(typeof(GARNEMEX_Event_Action))), i++)
            {
                GARNEMEX_Event_Action action = (GARNEMEX_Event_Action)Marshal.PtrToStructure(actionPtr, typeof(GARNEMEX_Event_Action));
                prlActionBases.Add(action);
                // Each case picks the struct type for the parameters that action.pAction points
                // to. An action type not listed adds a header but no parameter object, so
                // prlActionObjs lines up with prlActionBases by index only when every type is
                // handled.
                switch (action.iAction)
                {
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_PUMANUALREC:
                        {
                            GARNEMEX_Event_Action_PURecord actionParam = (GARNEMEX_Event_Action_PURecord)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PURecord));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_ALARMOUTPUT:
                        {
                            GARNEMEX_Event_Action_AlertOut actionParam = (GARNEMEX_Event_Action_AlertOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AlertOut));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_SNAPSHOT:
                        {
                            GARNEMEX_Event_Action_Snapshot actionParam = (GARNEMEX_Event_Action_Snapshot)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Snapshot));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_PTZSTART:
                        {
                            GARNEMEX_Event_Action_PTZ actionParam = (GARNEMEX_Event_Action_PTZ)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_PTZ));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_VOICEPLAY:
                        {
                            GARNEMEX_Event_Action_AudioOut actionParam = (GARNEMEX_Event_Action_AudioOut)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_AudioOut));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_SMS:
                        {
                            GARNEMEX_Event_Action_SMS actionParam = (GARNEMEX_Event_Action_SMS)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_SMS));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_EMAIL:
                        {
                            GARNEMEX_Event_Action_Email actionParam = (GARNEMEX_Event_Action_Email)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_Email));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_WINTEXT:
                        {
                            GARNEMEX_Event_Action_ShowMsg actionParam = (GARNEMEX_Event_Action_ShowMsg)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_ShowMsg));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_EVENTRECORD:
                        {
                            GARNEMEX_Event_Action_EventRecord actionParam = (GARNEMEX_Event_Action_EventRecord)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_EventRecord));
                            prlActionObjs.Add(actionParam);
                        }
                        break;
                    case GARNEMEX_LinkAction.GARNEMEX_EVENT_ACTION_OPENDIALOG:
                    {
                        GARNEMEX_Event_Action_OpenDialog actionParam = (GARNEMEX_Event_Action_OpenDialog)Marshal.PtrToStructure(action.pAction, typeof(GARNEMEX_Event_Action_OpenDialog));
                        prlActionObjs.Add(actionParam);
                    }
                    break;
                }
            }
            // Sources form a separate array at pSource, iSourceCount long, walked the same way in
            // steps of the source struct's marshaled size.
            for ( int i =0; i < linkAction.iSourceCount; i ++)
            {
                GARNEMEX_Event_Source eventSource = (GARNEMEX_Event_Source)Marshal.PtrToStructure(sourcePtr, typeof(GARNEMEX_Event_Source));
                prlSources.Add(eventSource);
                sourcePtr = IntPtr.Add(sourcePtr, Marshal.SizeOf(typeof(GARNEMEX_Event_Source)));
            }

            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetAlarmEventAction == null)
                {
                    deleOnGetAlarmEventAction = new OnGetAlarmEventAction(this.procOnGetAlarmEventAction);
                }
                // The posted order matches procOnGetAlarmEventAction: link action, headers,
                // parameter objects, sources.
                m_globalParam.mainForm.BeginInvoke(deleOnGetAlarmEventAction, new object[] { linkAction, prlActionBases, prlActionObjs, prlSources });
            }
        }

        /// <summary>
        /// The session pointer is carried through the queued call but not used. The group list goes
        /// to remotePuGroup first, and cuToInterface is then notified with no arguments.
        /// </summary>
        void procOnGetRemotePuGroupList(IntPtr session, GARNEMEX_PUCFG_GroupItem[] itemList)
        {
            m_globalParam.remotePuGroup.onGetGroupList(itemList);
            m_globalParam.cuToInterface.onGetRemotePuGroupList();
        }

        private void onGetRemotePuGroupList(IntPtr session, IntPtr data, int dataCount)
        {
            // Copies dataCount group items from data. The session pointer is posted with them as
            // the first argument.
            GARNEMEX_PUCFG_GroupItem[] itemList = new GARNEMEX_PUCFG_GroupItem[dataCount];
            IntPtr unmanagedAddr = data;
            for (int i = 0; i < dataCount; i++)
            {
                itemList[i] = (GARNEMEX_PUCFG_GroupItem)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_PUCFG_GroupItem));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupItem)));

            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetRemotePuGroupList == null)
                {
                    deleOnGetRemotePuGroupList = new OnGetRemotePuGroupList(this.procOnGetRemotePuGroupList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetRemotePuGroupList, new object[] { session, itemList });
            }

        }

        /// <summary>
        /// remotePuGroup receives the group header and its members, and cuToInterface is then given
        /// only the group's szID.
        /// </summary>
        void procOnGetRemotePuGroupInfo(GARNEMEX_PUCFG_GroupInfo info, GARNEMEX_PUCFG_GroupPU[] puList)
        {
            m_globalParam.remotePuGroup.onGetGroupInfo(info, puList);
            m_globalParam.cuToInterface.onGetRemotePuGroupInfo(info.szID);
        }

        /// <summary>
        /// Reads the group header from data, then iPUCount member entries from the header's pPU
        /// pointer rather than from data. The header and the member array are posted together.
        /// </summary>
        private void onGetRemotePuGroupInfo(IntPtr session, IntPtr data)
        {
            GARNEMEX_PUCFG_GroupInfo info = (GARNEMEX_PUCFG_GroupInfo)Marshal.PtrToStructure(data, typeof(GARNEMEX_PUCFG_GroupInfo));
            GARNEMEX_PUCFG_GroupPU[] puList = new GARNEMEX_PUCFG_GroupPU[info.iPUCount];
            IntPtr unmanagedAddr = info.pPU;
            for (int i = 0; i < info.iPUCount; i++)
            {
                puList[i] = (GARNEMEX_PUCFG_GroupPU)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_PUCFG_GroupPU));
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_PUCFG_GroupPU)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnGetRemotePuGroupInfo == null)
                {
                    deleOnGetRemotePuGroupInfo = new OnGetRemotePuGroupInfo(this.procOnGetRemotePuGroupInfo);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnGetRemotePuGroupInfo, new object[] { info, puList });
            }
        }

        /// <summary>
        /// As in procOnPuRegionList, a missing session or an unknown puid returns before the
        /// command is closed or the list delivered.
        /// </summary>
        void procOnPuLinkActionList(string puid, GARNEMEX_Event_LinkAction_Base[] actionBases)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puid);
            if ( pu == null)
            {
                return;
            }
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.commandType = GARNEMEX_Method.GARNEMEX_METHOD_EVENT_LINKACTION_GET;
            cmd.commandOper = GARNEMEX_Result.GARNEMEX_RESULT_UNKNOW;
            // The command is closed with the PU as its data and result GARNEMEX_RESULT_UNKNOW, and
            // only then does the interface receive the list.
            m_globalParam.netCmdSender.sendDone(cmd);
            m_globalParam.cuToInterface.onGetPuLinkActionList(pu, actionBases);
        }

        /// <summary>
        /// Copies dataCount link-action bases for one PU and posts them with its puid, so the PU
        /// lookup happens on the UI thread.
        /// </summary>
        private void onGetPuLinkActionList(IntPtr session, string puid, IntPtr data, int dataCount)
        {
            IntPtr unmanagedAddr = data;
            GARNEMEX_Event_LinkAction_Base[] actionBases = new GARNEMEX_Event_LinkAction_Base[dataCount];
            for (int i = 0; i < dataCount; i++)
            {
                GARNEMEX_Event_LinkAction_Base actionBase = new GARNEMEX_Event_LinkAction_Base();
                actionBase = (GARNEMEX_Event_LinkAction_Base)Marshal.PtrToStructure(unmanagedAddr, typeof(GARNEMEX_Event_LinkAction_Base));
                actionBases[i] = actionBase;
                unmanagedAddr = IntPtr.Add(unmanagedAddr, Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
            }
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                if (deleOnPuLinkActionList == null)
                {
                    deleOnPuLinkActionList = new OnPuLinkActionList(this.procOnPuLinkActionList);
                }
                m_globalParam.mainForm.BeginInvoke(deleOnPuLinkActionList, new object[] { puid, actionBases });
            }
        }

        /// <summary>
        /// Forwards the link action to cuToInterface with the ID first, the reverse of this
        /// method's parameter order.
        /// </summary>
        void procOnGetPuLinkAction(GARNEMEX_Event_LinkAction linkAction, string id)
        {
            m_globalParam.cuToInterface.onGetPuLinkAction(id, linkAction);
        }
    }
}
