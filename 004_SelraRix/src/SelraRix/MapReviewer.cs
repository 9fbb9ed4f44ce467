/*
 * Connects a WinForms client to a native map engine through BVMapAdapter and keeps the managed
 * records for everything it draws. The constructor initializes the engine and registers
 * procOnMapEvent as its single callback. createMapPanel then attaches views: index 0 of
 * m_mapReviewPanel is the main map and index 1, when present, is the conference map. Engine events
 * are decoded from native structs and posted to the main form with BeginInvoke, which forwards
 * them to cuToInterface. Public methods add, move, restyle and delete Pu markers, custom marks,
 * share points, track lines and fences, mostly by reading a point or line parameter block,
 * changing some fields and writing it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using LogUtility;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SelraRix
{
    public class MapReviewer : IDisposable
    {
        /// <summary>
        /// Every line created here passes this value as iMaxPointCount. 32767 equals
        /// short.MaxValue.
        /// </summary>
        public const int MAX_LINE_POINT_COUNT = 32767;  //线条数量限制

        //与地图引擎交互回调
        BVMapAdapter.OnEvent m_deleOnMapEvent;
        //全局参数
        GlobalParam m_globalParam;
        //地图窗口句柄
        public ArrayList m_mapReviewPanel;
        //会议地图句柄
        private Dictionary<IntPtr, BVMapAdapter.BVMAP_Point> m_mapConferenceHandle;
        /// <summary>
        /// Returns the dictionary itself, so callers can add and remove entries. This class only
        /// allocates it in the constructor and never writes to it.
        /// </summary>
        public Dictionary<IntPtr, BVMapAdapter.BVMAP_Point> MapConferenceHandle { get { return m_mapConferenceHandle; } }
        //地图鼠标所在位置
        BVMapAdapter.BVMAP_Point m_currentMousePoint;
        //处理右键地图事件的委托
        private OnPointRClick deleOnRButtonClick;
        //处理右键地图上图元的委托
        private OnPointRClick deleOnPointRButtonClick;
        //处理点拖动的委托
        private OnPointDrag deleOnPointDrag;
        //处理右键地图上线的委托
        private OnLineRClick deleOnLineRClick;
        //处理地图初始化完成事件的委托
        OnMapInitFinshed deleOnMapInitFinish;
        //处理地图图元左键单击事件
        OnPointLClick deleOnPointLClick;
        //处理地图左键单击事件
        OnPointLClick deleOnLButtonClick;
        //保存已添加的执法记录仪
        ArrayList m_puPosPoints;
        //标志错误消息是否显示过
        bool bIsShowErrorInfo = true;
        //标志当前地图图标，当前位于INDOOR地图的INDOOR图元
        protected IntPtr mCurrntMapMarkPoint = IntPtr.Zero;
        /// <summary>
        /// Counts failed BVMapUpdatePoint calls in both setPuPoint overloads and is never reset.
        /// Each failure shows a box while bIsShowErrorInfo is true, and the failure that brings the
        /// count to a multiple of 3 turns the boxes off. Failures 1, 2 and 3 each show a box, and
        /// failure 3 silences the rest. A later success turns boxes back on but keeps the count, so
        /// after that success failures 4 and 5 show boxes and failure 6 silences them again.
        /// </summary>
        int iErrorCount = 0;
        //记录执法仪消息弹框选中的那个执法仪对象
        CuSession.Pu m_CurrentMapPu = null;
        /// <summary>
        /// Holds the marker whose message box was opened by selectPuPointShowMsgBox. That method
        /// closes this box before opening another, centralizePuPoint centers the map on it, and
        /// onSessionDisconnect clears it.
        /// </summary>
        PuPosPoint m_currentSelectPuPoint = null;
        //指挥*的标记位置hPoint
        IntPtr m_sharePointV2 = IntPtr.Zero;
        /// <summary>
        /// Receives the handle from the two-argument showSharePointV2 overload. Each call adds a
        /// new point and overwrites this field, and the earlier point is not deleted.
        /// </summary>
        IntPtr m_sharePointV2_temp = IntPtr.Zero;
        //指挥位置hPoint
        IntPtr m_sharePoint = IntPtr.Zero;
        //轨迹线列表
        ArrayList m_trackLines;
        /// <summary>
        /// Next colour index that getLineColor hands out. It cycles through 1..16.
        /// </summary>
        int lineColor = 1;
        //实时定位
        ArrayList m_puListForShowInstantGps;
        //记录上次时间戳
        DateTime mLastMapEventTime = DateTime.MinValue;
        //记录点击的点句柄
        List<IntPtr> m_SzPuHandle = new List<IntPtr>();


        //点聚合的点句柄集合
        List<IntPtr> pointHandList = new List<IntPtr>();
        //点聚合的点句柄下的选中状态集合
        List<bool> pointHandSelectList = new List<bool>();

        /// <summary>
        /// The constructor fills a 256-byte init buffer according to EleMapType. Flash gets the
        /// UTF-8 file path, offline Baidu and offline OSM get their configured URLs, and Google
        /// gets only the language type in the first byte. Any other type leaves the buffer all
        /// zero. The callback delegate is stored in a field so it stays reachable by the garbage
        /// collector for as long as this object lives, while native code holds a pointer to it.
        /// </summary>
        public MapReviewer(GlobalParam global)
        {
            m_globalParam = global;
            m_deleOnMapEvent = new BVMapAdapter.OnEvent(this.procOnMapEvent);
            int nMapType = m_globalParam.config.EleMapType;
            byte[] mapFilePath = new byte[256];

            if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_FLASH == nMapType)
            {
                BVSDKAdapter.String2Utf8Byte(m_globalParam.config.EleMapFilePath, ref mapFilePath, mapFilePath.Length);
            }
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_GOOGLE == nMapType)
            {
                mapFilePath[0] = (Byte)m_globalParam.config.BVMapLanguageType;
            }
            //offline BD
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_BAIDU_OFFLINE == nMapType)
            {
                BVSDKAdapter.String2Utf8Byte(m_globalParam.config.EleMapBDOfflineUrl, ref mapFilePath, mapFilePath.Length);
            }
            //offline mapbox
            else if (BVMapAdapter.BVMAP_Map_Type.BVMAP_MAP_TYPE_OSM_OFFLINE == nMapType)
            {
                BVSDKAdapter.String2Utf8Byte(m_globalParam.config.EleMapOSMOfflineUrl, ref mapFilePath, mapFilePath.Length);
            }

            // The engine writes the map handle back into the shared GlobalParam through the ref
            // argument, and every later engine call in this class uses it. The init result goes
            // through BVSDKAdapter.FAILED, and construction continues whatever it returns.
            BVSDKAdapter.FAILED(BVMapAdapter.ManagedLayer_BVMapInit(m_globalParam.config.EleMapType, mapFilePath, ref m_globalParam.bvMapHandle, m_deleOnMapEvent));
            m_mapReviewPanel = new ArrayList();
            m_puPosPoints = new ArrayList();
            m_trackLines = new ArrayList();
            m_puListForShowInstantGps = new ArrayList();
            m_SzPuHandle = new List<IntPtr>();
            //会议地图
            m_mapConferenceHandle = new Dictionary<IntPtr, BVMapAdapter.BVMAP_Point>();
        }

        //创建地图图控件
        public void createMapPanel(Control panel)
        {
            // MapDisplayPanel is a struct, and the ArrayList stores a boxed copy of it. The handle
            // must therefore be filled in by BVMapCreate before Add; changing the local afterwards
            // would not update the stored entry. The view is appended only when creation succeeds.
            // The first successful call becomes the main map at index 0, and a second becomes the
            // conference map at index 1.
            MapDisplayPanel mapDisplayPanel;
            mapDisplayPanel = new MapDisplayPanel();
            mapDisplayPanel.panel = panel;

            // The engine embeds the view in the control's native window handle. The last argument
            // is an empty UTF-8 byte array.
            if (BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapCreate(m_globalParam.bvMapHandle, ref mapDisplayPanel.handle, panel.Handle, Encoding.UTF8.GetBytes(""))))
            {
                m_mapReviewPanel.Add(mapDisplayPanel);
            }
        }
        //删除地图控件
        public void delMapPanel(Control panel)
        {
            // The panel argument is not consulted. Only the view at index 0 is deleted in the
            // engine, and then the whole list is cleared, including any second entry.
            if (m_mapReviewPanel.Count == 0)
                return;

            MapDisplayPanel mpReviewPanel = (MapDisplayPanel)m_mapReviewPanel[0];
            BVMapAdapter.ManagedLayer_BVMapDelete(m_globalParam.bvMapHandle, mpReviewPanel.handle);
            m_mapReviewPanel.Clear();
        }
        //响应地图右键
        void procOnRButtonClick(IntPtr mapHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            // Runs on the main form's thread, posted by procOnMapEvent for a right click on the
            // map itself. pointPos is the position decoded from the engine message. The same value
            // stays in m_currentMousePoint, where addPuAtCurrentPos, showSharePoint and
            // CurrentPoint use it.
            m_globalParam.cuToInterface.onBVMapRButtonClick(mapHandle, pointPos);
        }
        
        //响应图元右键
        void procOnPointRButtionClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            // Posted to the UI thread for a right click on a marker. pointHandle is the engine's
            // point handle, which can be matched against PuPosPoint.hPoint or the share point
            // handles.
            m_globalParam.cuToInterface.onBVMapOnPointRButtonClick(pointHandle, pointPos);
        }

        //响应图元拖动
        void procOnPointDrag(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            // Posted only at the end of a marker drag. Nothing is reported while no default
            // session exists. When the dragged marker is the share point, the share-point handler
            // runs first and then the general drag handler also runs, so both see the same drag.
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            //修改指挥对象的坐标
            if (pointHandle == m_sharePoint)
                 m_globalParam.cuToInterface.onBVMapSharePointDrag(pointHandle, pointPos);
           
            //执法仪拖动改变坐标
            m_globalParam.cuToInterface.onBVMapPointDrag(pointHandle, pointPos);
        }

        //响应线条的右键
        void proOnLineRClick(IntPtr lineHandle, BVMapAdapter.BVMAP_Point postion)
        {
            // Posted for a right click on a line. lineHandle matches the handles kept in
            // Line.handle or in custom line marks.
            m_globalParam.cuToInterface.onBVMapOnLineRButtonClick(lineHandle, postion);
        }

        //响应地图加载完毕
        void procOnMapInitFinish(IntPtr mapHandle)
        {
            // Notifies the interface first, then centers every view on the configured startup
            // position. Centering happens only when both latitude and longitude differ from
            // Configuration.INVALID_POSITION; otherwise the engine keeps its own initial view.
            m_globalParam.cuToInterface.onBVMapInitFinish(mapHandle);

            // 设置地图的默认打开位置
            if(m_globalParam.config.StartupLatitude != Configuration.INVALID_POSITION
                && m_globalParam.config.StartupLongitude != Configuration.INVALID_POSITION)
                showMapAtDefaultPos();
        }

        //定义图元左击回调处理
        void procOnPointLClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point point)
        {
            // Posted for a left click on a marker and forwards the handle and click position
            // unchanged.
            m_globalParam.cuToInterface.onBVMapPointLClick(pointHandle, point);
        }

        //定义左键单击的回调处理
        void procOnLButtonClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point point)
        {
            // Posted for a left click on the map background. pointHandle here carries the map
            // handle from the callback.
            m_globalParam.cuToInterface.onLButtonClick(pointHandle, point);
        }

        /// <summary>
        /// The engine's single callback for every map, point and line. It always returns 0. Native
        /// message structs are copied out with Marshal.PtrToStructure before anything else happens,
        /// and work is handed to the UI thread with BeginInvoke, so the callback returns without
        /// waiting for the UI. Each handler delegate is created on first use and cached in its
        /// field.
        /// </summary>
        int procOnMapEvent(IntPtr handle, int handleType, int eventType, IntPtr message)
        {
            // mLastMapEventTime is updated only by point and line events, and map-level events are
            // checked against it. For example, a point event at time t followed by a map event at
            // t+3 ms drops the map event, while a map event at t+6 ms is handled. Events dropped
            // this way return before the switch runs.
            DateTime thisTime = DateTime.Now;
            if (handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_MAP)
            {
                TimeSpan timeSpan = thisTime - mLastMapEventTime;
                if (timeSpan.TotalMilliseconds < 5)         //单位毫秒
                {       //5ms内的回调不予处理
                    return 0;
                }
            }
            else
            {
                //记录下来上次的事件时间
                mLastMapEventTime = thisTime;
            }

            switch (eventType)
            {
                // Right click. The message's pData points to a BVMAP_Point, which is stored in
                // m_currentMousePoint before dispatch. Posting needs the main form's handle to
                // exist, because Control.BeginInvoke throws when the handle has not been created.
                // Map, point and line handles each go to their own handler.
                case 3:     //右键
                    if (message != IntPtr.Zero)
                    {
                        BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                        m_currentMousePoint = (BVMapAdapter.BVMAP_Point)System.Runtime.InteropServices.Marshal.PtrToStructure(mapMsg.pData,
                            typeof(BVMapAdapter.BVMAP_Point));

                        if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                        {
                            if (handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_MAP)
                            {
                                if (null == deleOnRButtonClick)
                                    deleOnRButtonClick = new OnPointRClick(procOnRButtonClick);
                                m_globalParam.mainForm.BeginInvoke(deleOnRButtonClick, handle, m_currentMousePoint);
                            }
                            else if (handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_POINT)
                            {
                                if (null == deleOnPointRButtonClick)
                                    deleOnPointRButtonClick = new OnPointRClick(procOnPointRButtionClick);
                                m_globalParam.mainForm.BeginInvoke(deleOnPointRButtonClick, handle, m_currentMousePoint);
                            }
                            else if (handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_LINE)
                            {
                                if (null == deleOnLineRClick)
                                    deleOnLineRClick = new OnLineRClick(proOnLineRClick);
                                m_globalParam.mainForm.BeginInvoke(deleOnLineRClick, handle, m_currentMousePoint);
                            }
                        }
                    }
                    break;
                // The map-initialization event carries no payload beyond the handle.
                // procOnMapInitFinish may recenter the views once posted.
                case 5:     //地图初始化完成
                    if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                    {
                        if (null == deleOnMapInitFinish)
                            deleOnMapInitFinish = new OnMapInitFinshed(procOnMapInitFinish);
                        m_globalParam.mainForm.BeginInvoke(deleOnMapInitFinish, handle);
                    }
                    break;
                // Drag events for markers only. dragData.bEnd selects the final event of a drag,
                // so intermediate moves are ignored and the interface sees one drag per gesture,
                // at dragData.stPoint.
                case 4:     //拖动
                    if (message != IntPtr.Zero && handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_POINT)
                    {
                        BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                        BVMapAdapter.BVMAP_DragData dragData = (BVMapAdapter.BVMAP_DragData)System.Runtime.InteropServices.Marshal.PtrToStructure(mapMsg.pData,
                            typeof(BVMapAdapter.BVMAP_DragData));
                        if (1 == dragData.bEnd)
                        {
                            if (null == deleOnPointDrag)
                                deleOnPointDrag = new OnPointDrag(procOnPointDrag);
                            m_globalParam.mainForm.BeginInvoke(deleOnPointDrag, handle, dragData.stPoint);
                        }
                    }
                    break;
                // Left click, branched on the raw handleType values 0, 1 and 2. All three read a
                // BVMAP_Point from pData. The value 1 goes to the marker handler and 2 to the line
                // handler, and those two require the form handle to exist. The line click is
                // posted through an inline Action, with no cached delegate field.
                case 1:     //左键
                    if (0 == handleType)
                    {
                        BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                        BVMapAdapter.BVMAP_Point point = (BVMapAdapter.BVMAP_Point)System.Runtime.InteropServices.Marshal.PtrToStructure(mapMsg.pData,
                            typeof(BVMapAdapter.BVMAP_Point));

                        if (null == deleOnLButtonClick)
                            deleOnLButtonClick = new OnPointLClick(procOnLButtonClick);
                        m_globalParam.mainForm.BeginInvoke(deleOnLButtonClick, handle, point);
                    }
                    else if (1 == handleType)//图元
                    {
                        BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                        BVMapAdapter.BVMAP_Point point = (BVMapAdapter.BVMAP_Point)System.Runtime.InteropServices.Marshal.PtrToStructure(mapMsg.pData,
                            typeof(BVMapAdapter.BVMAP_Point));

                        if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                        {
                            if (null == deleOnPointLClick)
                                deleOnPointLClick = new OnPointLClick(procOnPointLClick);
                            m_globalParam.mainForm.BeginInvoke(deleOnPointLClick, handle, point);
                        }
                    }
                    else if (2 == handleType)//线段
                    {
                        BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                        BVMapAdapter.BVMAP_Point point = (BVMapAdapter.BVMAP_Point)System.Runtime.InteropServices.Marshal.PtrToStructure(mapMsg.pData,
                            typeof(BVMapAdapter.BVMAP_Point));

                        if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
                        {
                            FormMain mainForm = m_globalParam.mainForm;
                            mainForm.BeginInvoke(new Action<IntPtr, BVMapAdapter.BVMAP_Point>(
                                delegate(IntPtr lineHandle, BVMapAdapter.BVMAP_Point clickPoint)
                            {
                                m_globalParam.cuToInterface.onBVMapOnLineLButtonClick(lineHandle, clickPoint);
                            }), handle, point);
                        }
                    }
                    break;

                // 点击了多个点
                case 7:
                    {
                        // The multi-point event from the map handle. pData is read as an array of
                        // iCount 32-bit integers, each turned into a point handle. For example,
                        // iCount = 2 reads offsets 0 and 4. Handles that match no PuPosPoint are
                        // skipped. Every matching handle toggles its selection, and then the whole
                        // current selection is reported once.
                        if (message != IntPtr.Zero && handleType == BVMapAdapter.BVMAP_HandleType.BVMAP_HANDLE_TYPE_MAP)
                        {
                            BVMapAdapter.BVMAP_Message mapMsg = (BVMapAdapter.BVMAP_Message)System.Runtime.InteropServices.Marshal.PtrToStructure(message, typeof(BVMapAdapter.BVMAP_Message));
                            for(int i=0;i<mapMsg.iCount;i++)
                            {
                                
                                int intPus = Marshal.ReadInt32(mapMsg.pData, i* Marshal.SizeOf(typeof(int)));
                                IntPtr pHand = new IntPtr(intPus);
                                //处理Pu执法仪点集合
                                bool isPuPHand = getPuPosPointByGpsPointHandle(pHand) != null ? true : false;
                                if (isPuPHand)
                                {
                                    onGetPHandle(pHand);
                                }

                            }

                            // m_SzPuHandle is passed after all toggles in this batch, so the
                            // interface receives the complete selected set and not just the
                            // handles clicked this time.
                            notifySelectPuChange(m_SzPuHandle);
                            Console.WriteLine("");
                        }
                    }
                    break;

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Toggles the selection of one marker. pointHandList and pointHandSelectList are parallel
        /// lists: the same index holds a handle and its selected flag, and a new handle enters with
        /// false. The flipped flag chooses animation argument 1 when selected or 2 when not, and
        /// m_SzPuHandle gains or loses the handle to match. For example, the first toggle gives
        /// true, animation 1 and an add; the second gives false, animation 2 and a remove. Entries
        /// in the parallel lists are never removed.
        /// </summary>
        private void onGetPHandle(IntPtr pHand)
        {
            // 保存点击图标之前的的图标句柄和图标是否选中状态的布尔值到指定存储集合里面

            if (!pointHandList.Contains(pHand))
            {
                // 如果不包含此时点击的图标句柄才存储到地图标记句柄集合里面
                pointHandList.Add(pHand);

                // 记录此时图标句柄对应的未点击前的选中状态
                pointHandSelectList.Add(false);
            }
            // 判断之前是否点击过，点击过把布尔值设置为true 或者 false 其他情况不存储 
            int iIndex = pointHandList.IndexOf(pHand);
            if (iIndex >= 0)
            {
                // 取反获取当前选中的状态
                pointHandSelectList[iIndex] = !pointHandSelectList[iIndex];

                bool bIsSelected = pointHandSelectList[iIndex];

                // 点击选中状态为true 执行涟漪动态效果 false 执行取消涟漪效果。根据客户画面需求更改参数
                BVMapAdapter.ManagedLayer_BVMapControlPoint_Animation(m_globalParam.bvMapHandle, pHand, bIsSelected ? 1 : 2);

                if (bIsSelected)
                {
                    // 点击执法仪为true 的时候 把执法仪句柄添加到执法仪句柄集合里面
                    if (!m_SzPuHandle.Contains(pHand))
                    {
                        m_SzPuHandle.Add(pHand);
                    }
                }
                else
                {
                    // 否则 从执法仪句柄集合移除此时句柄
                    if (m_SzPuHandle.Contains(pHand))
                    {
                        m_SzPuHandle.Remove(pHand);
                    }
                }
            }
        }

        /// <summary>
        /// 设置是否选中地图标记句柄
        /// </summary>
        /// <param name="hPoint">地图标记句柄</param>
        /// <param name="isSelected">是否选中</param>
        private void onPHandleEnforce(IntPtr hPoint, bool isSelected)
        {
            // （如果图标的句柄没有存储在 图标标记句柄的全局集合里面 那么存储）
            if (!pointHandList.Contains(hPoint))
            {

                // 保存图标句柄
                pointHandList.Add(hPoint);

                // 构建一个默认的是否选中值，为了让点击事件执行正确选中状态，这里赋值false
                pointHandSelectList.Add(false);
            }
            // 判断之前是否点击过，点击过把布尔值设置为true 或者 false 其他情况不存储 
            int iIndex = pointHandList.IndexOf(hPoint);

            // 由于是强制设置状态，这里先将 isSelected 取反后赋值给 pointHandSelectList[iIndex]，后面方法里面会再取反，得到 isSelected
            pointHandSelectList[iIndex] = !isSelected;

            // 存储 地图上执法仪的句柄 hPoint。
            // isSelected判断规则根据 pointHandSelectList[iIndex] 存储的值判断：
            // true：点击过选中该执法仪
            // false：没有选中
            onGetPHandle(hPoint);
        }



        #region IDisposable 成员

        /// <summary>
        /// Shuts the engine down through its map handle. Views, markers and lines are not deleted
        /// one by one first.
        /// </summary>
        public void Dispose()
        {
            BVMapAdapter.ManagedLayer_BVMapFinish(m_globalParam.bvMapHandle);
        }

        /// <summary>
        /// Returns the live list of PuPosPoint records that every lookup and marker update in this
        /// class searches, so callers that change it change those results too.
        /// </summary>
        public ArrayList PuPosPoints
        {
            get { return m_puPosPoints; }
        }
        #endregion

        /// <summary>
        /// Builds the engine's info and param structs for a new marker and returns the engine's
        /// result. The picture starts at 48×48 with anchor 0,0 and takes the image's real size when
        /// Image.FromFile can load the file. A load failure is logged and the 48×48 default is
        /// kept, so a bad path still produces a marker. Summary display follows
        /// config.IsShowGeneralInfo, and isDragAble becomes 1 or 0.
        /// </summary>
        int AddMapPoint(ref IntPtr handPoint, IntPtr mapHandle, string id, string name,
            BVMapAdapter.BVMAP_Point pos, string picture, bool isDragAble, string time)
        {
            BVMapAdapter.BVMAP_PointParam param;
            param = new SelraRix.BVMapAdapter.BVMAP_PointParam();
            param.iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            param.stPoint = pos;
            param.iShowSummaryInfo = (Int16)(this.m_globalParam.config.IsShowGeneralInfo ? 1 : 0);
            param.sGpsTime = time;

            BVMapAdapter.BVMAP_PointInfo info;
            info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
            info.iSize = Marshal.SizeOf(info);
            info.pMap = mapHandle;
            info.sID = id;
            info.sName = name;
            info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
            info.szPicture.iHeight = info.szPicture.iWidth = 48;
            info.szPicture.sPicture = picture;

            try
            {
                Image img = Image.FromFile(picture);
                info.szPicture.iWidth = img.Width;
                info.szPicture.iHeight = img.Height;

            }
            catch (Exception exp)
            {
                Logger.Exception("获取地图标记图片大小错误:" + exp.Message);
            }

            return BVMapAdapter.ManagedLayer_BVMapAddPoint(mapHandle,
                ref handPoint, ref info, ref param, isDragAble == true ? 1 : 0);
        }
        
        public void AddLButtonPoint(IntPtr mapHandle, string id, string name, BVMapAdapter.BVMAP_Point pos, string picture, string time = "")
        {
         
        }

        /// <summary>
        /// 在执法地图上添加自定义标记点
        /// </summary>
        /// <param name="mapHandle"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="pos"></param>
        /// <param name="picture"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public int AddCustomMapPoint(IntPtr mapHandle, string id, string name, BVMapAdapter.BVMAP_Point pos, string picture, string time = "")
        {
            // Targets the main view when mapHandle is zero or equal to the index-0 view handle,
            // and records the mark as Point_Parent_Map_Review. Any other handle keeps
            // Point_Parent_Record_Play. With no views, panel.handle stays zero, so a zero
            // mapHandle stays zero. On success the new handle and its data are stored in
            // localData.mapCustomMarkPoint, which UpdateCustomMark later replays.
            MapDisplayPanel panel = new MapDisplayPanel();
            panel.handle = IntPtr.Zero;
            if (m_mapReviewPanel.Count > 0)
            {
                panel = (MapDisplayPanel)m_mapReviewPanel[0];
            }

            int ret;
            IntPtr intPtr = IntPtr.Zero;
            //地图图标不允许被拖动
            bool bIsDragAble = false;

            MapObjectParent objParent = MapObjectParent.Point_Parent_Record_Play;
            if (mapHandle == IntPtr.Zero || mapHandle == panel.handle)
            {
                mapHandle = panel.handle;
                objParent = MapObjectParent.Point_Parent_Map_Review;
            }


            ret = AddMapPoint(ref intPtr, mapHandle, id, name, pos, picture, bIsDragAble, time);

            if (BVSDKAdapter.SUCCEEDED(ret))
            {
                CustomMapMarkPoint mark = new CustomMapMarkPoint(intPtr, objParent, id, name, pos, picture);
                this.m_globalParam.localData.mapCustomMarkPoint.AddMark(mark);
            }


            return ret;
        }

        /// <summary>
        /// Turns dragging on or off for an existing marker, using 1 or 0, through the engine's map
        /// handle. The result code is returned unchanged.
        /// </summary>
        public int UpdateCustomMapPoint(IntPtr mapHandle, IntPtr pointHandle, bool isDragAble)
        {
            int ret = BVMapAdapter.ManagedLayer_BVMapControlPoint_drag(m_globalParam.bvMapHandle, pointHandle,
                isDragAble ? 1 : 0);

            return ret;
        }

        /// <summary>
        /// Renames a Pu marker to the Pu's name, with the alert type in parentheses when one is
        /// given. For example, name "A1" with type "SOS" gives "A1(SOS)", and an empty type
        /// restores "A1". The name is UTF-8 encoded into a 256-byte buffer. Without a marker for
        /// puId nothing changes and -1 is returned.
        /// </summary>
        public int SetCustomAlertInfo(string puId, string alertEventType = "")
        {
            int ret = -1;

            PuPosPoint pt = getPuPosPoint(puId);
            if (pt != null)
            {
                string customName = pt.pu.Name;
                if (alertEventType.Length > 0)
                {
                    customName += string.Format("({0})", alertEventType);
                }
                byte[] bufs = new byte[256];
                BVSDKAdapter.String2Utf8Byte(customName, ref bufs, bufs.Length);
                ret = BVMapAdapter.ManagedLayer_BVMapControlPoint_name(m_globalParam.bvMapHandle, pt.hPoint, bufs);
            }

            return ret;
        }

        public int UpdateCustomMapPoint(IntPtr mapHandle, IntPtr pointHandle, 
            BVMapAdapter.BVMAP_Point pos, string name = null, string picture = null)
        {
            // Runs up to three steps in order: rename when name is non-empty, replace the picture
            // when picture is non-empty, then always move. Each failing step returns its code at
            // once, so later steps are skipped. The rename and picture calls use mapHandle, while
            // the parameter read and update use the engine's map handle.
            int ret = -65535;

            if (null != name && name.Length > 0)
            {
                byte[] bufs = new byte[256];
                BVSDKAdapter.String2Utf8Byte(name, ref bufs, bufs.Length);
                ret = BVMapAdapter.ManagedLayer_BVMapControlPoint_name(mapHandle, pointHandle, bufs);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    LogUtility.Logger.Error("ManagedLayer_BVMapControlPoint_name fail " + ret.ToString());
                    return ret;
                }
            }

            if (null != picture && picture.Length > 0)
            {
                BVMapAdapter.BVMAP_Picture picinfo;
                picinfo = new BVMapAdapter.BVMAP_Picture();

                picinfo.iAnchorX = picinfo.iAnchorY = 0;
                picinfo.sPicture = picture;
                picinfo.iHeight = picinfo.iWidth = 48;
                // Sizing works as in AddMapPoint: 48×48 by default, the image's size when it
                // loads. The struct is then copied into unmanaged memory that is freed right after
                // the engine call.
                try
                {
                    Image img = Image.FromFile(picture);
                    picinfo.iWidth = img.Width;
                    picinfo.iHeight = img.Height;

                }
                catch (Exception exp)
                {
                    Logger.Exception("获取地图标记图片大小错误:" + exp.Message);
                }

                // 修改地图点标图像
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Picture)));
                Marshal.StructureToPtr(picinfo, ptr, false);
                ret = BVMapAdapter.ManagedLayer_BVMapControlPoint_picture(mapHandle, pointHandle, ptr);
                Marshal.FreeHGlobal(ptr);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    LogUtility.Logger.Exception("ManagedLayer_BVMapControlPoint_picture fail " + ret.ToString());
                    return ret;
                }
            }

            // Reads the marker's current parameters into an unmanaged buffer and copies them out,
            // so only stPoint changes and the stored time, description and other fields are
            // written back as they were. The buffer is freed on both the failure and success
            // paths.
            IntPtr pPtParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
            ret = BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, pointHandle, pPtParam);
            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                //读取历史的数据失败，也不在继续进行
                Marshal.FreeHGlobal(pPtParam);
                return ret;
            }
            // 获取地图点标参数
            BVMapAdapter.BVMAP_PointParam param = (BVMapAdapter.BVMAP_PointParam)Marshal
                .PtrToStructure(pPtParam, typeof(BVMapAdapter.BVMAP_PointParam));

            param.stPoint = pos;

            ret = BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle, pointHandle, ref param);

            Marshal.FreeHGlobal(pPtParam);

            if (!BVSDKAdapter.SUCCEEDED(ret))
                return ret;

            return ret;
        }

        public int DeleteMapPoint(IntPtr mapHandle, IntPtr pointHandle)
        {
            return BVMapAdapter.ManagedLayer_BVMapDelPoint(mapHandle, pointHandle);
        }

        /// <summary>
        /// Builds a full icon path under the executable's folder, found by cutting the main module
        /// file name at its last slash or backslash. A NORMAL mark, or a police mark whose type is
        /// GARNEMEX_POLICETYPE_NULL, uses BVMapAdapter.GetGpsMapImage with config.mapIcon,
        /// direction and speed. Other police marks use data\mapIcon\&lt;last underscore-separated
        /// part of the police-type enum name&gt;\&lt;status name&gt;.png. For example, a type name
        /// ending "_ABC" with status MOVE gives data\mapIcon\ABC\MOVE.png. The result is "" when
        /// GlobalParam or its config is null, or when a police mark has no params.
        /// </summary>
        public string GetMarkPointPicPath(BVMapAdapter.BVMAP_PointParam param, MarkPointType mpType = MarkPointType.NORMAL
            , MarkPoliceParams markPoliceParams = null)
        {
            string filePath = "";

            if(mpType == MarkPointType.NORMAL || (markPoliceParams != null && markPoliceParams.policeType == BVSDKAdapter.GARNEMEX_POLICETYPE.GARNEMEX_POLICETYPE_NULL))
            {
                if (m_globalParam != null)
                {
                    if (m_globalParam.config != null)
                    {
                        filePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0,
                        System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' }))
                        + "\\" + BVMapAdapter.GetGpsMapImage(m_globalParam.config.mapIcon, param.dDirection, param.dSpeed);
                    }
                }
            }
            else
            {
                if(markPoliceParams != null)
                {
                    string strPoliceType = System.Enum.GetName(typeof(BVSDKAdapter.GARNEMEX_POLICETYPE), markPoliceParams.policeType);
                    string[] sArray = strPoliceType.Split('_');

                    if(sArray.Length > 0)
                    {
                        filePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0,
                            System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' }))
                            + "\\data\\mapIcon\\" + sArray[sArray.Length-1] + "\\" + System.Enum.GetName(typeof(PoliceStatus), markPoliceParams.policeStatus) 
                            + ".png";
                    }
                }
            }

            return filePath;
        }

        /// <summary>
        /// Changes only the marker's description to strZfyInfo and keeps its position, time and
        /// other fields. At least one view must exist and the Pu must have a marker. Freeing the
        /// buffer before the update does not affect the call, because param is already a managed
        /// copy. A failed update shows a message box.
        /// </summary>
        public void updatePuPointZfyInfo(string puId, string strZfyInfo)
        {
            if (m_mapReviewPanel.Count == 0)
                return;

            PuPosPoint point = getPuPosPoint(puId);
            if (point == null)
            {
                Trace.WriteLine("get point infomation failed");
                return;
            }
            Trace.WriteLine(string.Format("updatePuPointZfyInfo--point:{0}|{1}", point.pu.Name, point.pu.id));
            if (point != null)
            {
                IntPtr pPtParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle,
                    point.hPoint, pPtParam)))
                {
                    Trace.WriteLine(string.Format("get history location failed"));
                    Marshal.FreeHGlobal(pPtParam);
                    return;
                }
                // 获取地图点标参数
                BVMapAdapter.BVMAP_PointParam param = (BVMapAdapter.BVMAP_PointParam)Marshal
                    .PtrToStructure(pPtParam, typeof(BVMapAdapter.BVMAP_PointParam));

                param.sDescription = strZfyInfo;
              
                Trace.WriteLine(string.Format("history location: lat={0} lng={1} time={2}", 
                param.stPoint.dLat, param.stPoint.dLng,
                param.sGpsTime));
              
                Marshal.FreeHGlobal(pPtParam);

                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle,
                    point.hPoint, ref param)))
                {
                    Trace.WriteLine(string.Format("updata location failed"));
                    Event.EventRecord evt = new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG",
                    "更新执法仪信息失败"));                  
                    m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                }

                Trace.WriteLine(string.Format("updata location: lat={0} lng={1} time={2}",
                param.stPoint.dLat, param.stPoint.dLng,
                param.sGpsTime));
            }
        }

        /// <summary>
        /// Adds or updates the marker for a Pu. Nothing happens until at least one view exists.
        /// Lookup is by Pu id, ignoring case, so a Pu keeps a single marker across calls.
        /// </summary>
        public void setPuPoint(CuSession.Pu pu, BVMapAdapter.BVMAP_PointParam param, string strPicture)
        {
            if (this.m_mapReviewPanel == null || this.m_mapReviewPanel.Count == 0)
                return;

            //已经添加过的执法仪
            PuPosPoint puPoint = getPuPosPoint(pu);
            if (puPoint != null)
            {
                Trace.WriteLine(string.Format("setPuPoint--point:{0}|{1}", puPoint.pu.Name, puPoint.pu.id));
                IntPtr param_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle,
                    puPoint.hPoint, param_p)))
                {
                    Marshal.FreeHGlobal(param_p);
                    return;
                }
                // 获取地图点标参数
                BVMapAdapter.BVMAP_PointParam temp = (BVMapAdapter.BVMAP_PointParam)Marshal
                    .PtrToStructure(param_p, typeof(BVMapAdapter.BVMAP_PointParam));
                Trace.WriteLine(string.Format("history location: lat={0} lng={1} time={2}", temp.stPoint.dLat, temp.stPoint.dLng, temp.sGpsTime));
                // Fixes that are older than the marker's current GPS time are dropped. An equal
                // time still updates. The check is skipped when either time is empty; otherwise
                // both strings must parse as dates, or DateTime.Parse throws.
                if (!string.IsNullOrEmpty(param.sGpsTime) && !string.IsNullOrEmpty(temp.sGpsTime)
                    && DateTime.Parse(param.sGpsTime) < DateTime.Parse(temp.sGpsTime))
                {
                    Marshal.FreeHGlobal(param_p);
                    Trace.WriteLine(string.Format("point:{0}|{1} don't need updata,receive message time={2}", 
                        puPoint.pu.Name,puPoint.pu.id,temp.sGpsTime));
                    return;
                }
                // Only these seven fields come from the caller. Everything else in the stored
                // parameter block stays as the engine last held it.
                temp.stPoint = param.stPoint;
                temp.dDirection = param.dDirection;
                temp.dHeight = param.dHeight;
                temp.dSpeed = param.dSpeed;
                temp.iShowSummaryInfo = param.iShowSummaryInfo;
                temp.sDescription = param.sDescription;
                temp.sGpsTime = param.sGpsTime;
                Marshal.FreeHGlobal(param_p);

                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle,
                    puPoint.hPoint, ref temp)))
                {
                    // The failure path counts the error and shows at most the boxes allowed by the
                    // throttle described at iErrorCount, then returns without retrying.
                    iErrorCount++;
                    if (this.bIsShowErrorInfo)
                    {
                        string strMessageBoxContent = string.Format("lat:{0} lng: {1}, hPoint: {2}", param.stPoint.dLat, param.stPoint.dLng, puPoint.hPoint);
                        Event.EventRecord evt = new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG",
                        "更改位置错误" + strMessageBoxContent));                  
                        m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                    }
                    if (this.bIsShowErrorInfo && iErrorCount % 3 == 0)
                    {
                        this.bIsShowErrorInfo = false;
                    }
                    return;
                }
                Trace.WriteLine(string.Format("updata location: lat={0} lng={1} time={2}", temp.stPoint.dLat, temp.stPoint.dLng, temp.sGpsTime));
                // A successful update re-enables error boxes, but iErrorCount is left unchanged.
                this.bIsShowErrorInfo = true;
                return;
            }

            //之前没有添加过的执法仪，添加执法仪
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            BVMapAdapter.BVMAP_PointInfo info;
            info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
            info.iSize = Marshal.SizeOf(info);
            info.pMap = panel.handle;
            info.sID = pu.id;
            info.sName = pu.Name;
            info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
            info.szPicture.iHeight = info.szPicture.iWidth = 48;
            info.szPicture.sPicture = strPicture;
            PuPosPoint puPos = new PuPosPoint();
            puPos.pu = pu;

            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle,
                ref puPos.hPoint, ref info, ref param, 0)))
            {
                Event.EventRecord evt = new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG",
                        "添加位置失败"));                  
                m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }
            m_puPosPoints.Add(puPos);
        }

        /// <summary>
        /// Same add-or-update flow as the three-argument overload, with two differences: it drops
        /// no fixes by GPS time, and it attaches objData to the record. On update, ObjData is
        /// replaced before the engine call, so it changes even when the update fails. The indoor
        /// flag is set only on new records; existing records keep theirs.
        /// </summary>
        public void setPuPoint(CuSession.Pu pu, BVMapAdapter.BVMAP_PointParam param, string strPicture, object objData,bool bIndoorMapPoint = false)
        {
            if (this.m_mapReviewPanel == null || this.m_mapReviewPanel.Count == 0)
                return;

            //已经添加过的执法仪
            PuPosPoint puPoint=getPuPosPoint(pu);
            if (puPoint != null)
            { 
                System.Diagnostics.Trace.WriteLine(string.Format("setPuPoint2--point:{0}|{1}", puPoint.pu.Name, puPoint.pu.id));
                IntPtr param_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle,
                    puPoint.hPoint, param_p)))
                {
                    Marshal.FreeHGlobal(param_p);
                    return;
                }
                // 获取地图点标参数
                BVMapAdapter.BVMAP_PointParam temp = (BVMapAdapter.BVMAP_PointParam)Marshal
                    .PtrToStructure(param_p, typeof(BVMapAdapter.BVMAP_PointParam));
                System.Diagnostics.Trace.WriteLine(string.Format("history location: lat={0} lng={1} time={2}", temp.stPoint.dLat, temp.stPoint.dLng, temp.sGpsTime));
                temp.stPoint = param.stPoint;
                temp.dDirection = param.dDirection;
                temp.dHeight = param.dHeight;
                temp.dSpeed = param.dSpeed;
                temp.iShowSummaryInfo = param.iShowSummaryInfo;
                temp.sDescription = param.sDescription;
                temp.sGpsTime = param.sGpsTime;
                Marshal.FreeHGlobal(param_p);
                puPoint.ObjData = objData;

                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle,
                    puPoint.hPoint, ref temp)))
                {
                    iErrorCount++;
                    if (this.bIsShowErrorInfo)
                    {
                        string strMessageBoxContent = string.Format("lat:{0} lng: {1}, hPoint: {2}", param.stPoint.dLat, param.stPoint.dLng, puPoint.hPoint);
                        Event.EventRecord evt = new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG",
                        "更改位置错误" + strMessageBoxContent));
                        m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                    }
                    if (this.bIsShowErrorInfo && iErrorCount % 3 == 0)
                    {
                        this.bIsShowErrorInfo = false;
                    }
                    return;
                }
                System.Diagnostics.Trace.WriteLine(string.Format("updata location: lat={0} lng={1} time={2}", temp.stPoint.dLat, temp.stPoint.dLng, temp.sGpsTime));
                bIsShowErrorInfo = true;
                return;
            }
            
            //之前没有添加过的执法仪，添加执法仪
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            BVMapAdapter.BVMAP_PointInfo info;
            info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
            info.iSize = Marshal.SizeOf(info);
            info.pMap = panel.handle;
            info.sID = pu.id;
            info.sName = pu.Name;
            info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
            info.szPicture.iHeight = info.szPicture.iWidth = 48;
            info.szPicture.sPicture = strPicture;
            PuPosPoint puPos = new PuPosPoint();
            puPos.pu = pu;
            puPos.ObjData = objData;
            puPos.IsIndoorMapPoint = bIndoorMapPoint;

            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle,
                ref puPos.hPoint, ref info, ref param, 0)))
            {
                Event.EventRecord evt = new Event.EventRecord(MultiLanguage.ConvertString2("SHOW_BOX_MSG",
                        "添加位置失败"));                  
                m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }
            m_puPosPoints.Add(puPos);
        }

        /// <summary>
        /// Places a Pu at the last right-click position. The new param has only its size, summary
        /// flag and position set, so direction and speed are zero when the icon path is chosen. The
        /// icon comes from GetMarkPointPicPath with its default NORMAL type, called through
        /// GlobalParam.mapReviewer.
        /// </summary>
        public void addPuAtCurrentPos(CuSession.Pu pu)
        {
            BVMapAdapter.BVMAP_PointParam param;
            param = new SelraRix.BVMapAdapter.BVMAP_PointParam();
            param.iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            param.iShowSummaryInfo = (Int16)(this.m_globalParam.config.IsShowGeneralInfo ? 1 : 0);
            param.stPoint = this.m_currentMousePoint;

            this.setPuPoint(pu, param, this.m_globalParam.mapReviewer.GetMarkPointPicPath(param));
        }


        /// <summary>
        /// Keeps at most one message box open for marks shown through this method, separately from
        /// the Pu selection. The previously opened box is closed first, and a failure there returns
        /// before the new one opens. Any nonzero result counts as failure and is logged, and the
        /// new handle is remembered only after its box opens. The result is returned; it is -65535
        /// only if neither engine call ran.
        /// </summary>
        public int SetMapMarkPointMsgBox(IntPtr pointHandle, bool isShowMsgBox)
        {
            int iRet = -65535;

            if (mCurrntMapMarkPoint != IntPtr.Zero)
            {
                iRet = BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(this.m_globalParam.bvMapHandle,
                    mCurrntMapMarkPoint, 0);
                if (0 != iRet)
                {
                    LogUtility.Logger.Error("ManagedLayer_BVMapShowPointMsgBox fail" + iRet);
                    return iRet;
                }
            }

            iRet = BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(this.m_globalParam.bvMapHandle, pointHandle, 1);
            if (0 != iRet)
            {
                LogUtility.Logger.Error("ManagedLayer_BVMapShowPointMsgBox fail" + iRet);
                return iRet;
            }

            mCurrntMapMarkPoint = pointHandle;

            return iRet;
        }

        /// <summary>
        /// Set only by centralizePuPoint, after the map has been centered.
        /// </summary>
        public CuSession.Pu CurrentMapPu
        {
            get { return m_CurrentMapPu; }
        }

        /// <summary>
        /// Opens the Pu's message box first, then reads the selected marker's stored position and
        /// centers the main view on it. Nothing is centered when no view exists or nothing has ever
        /// been selected, or when the parameter read fails; in those cases CurrentMapPu is left
        /// unchanged.
        /// </summary>
        public void centralizePuPoint(CuSession.Pu pu)
        {
            selectPuPointShowMsgBox(pu);

            if (m_mapReviewPanel.Count == 0 || null == m_currentSelectPuPoint)
                return;

            IntPtr param_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle,
                m_currentSelectPuPoint.hPoint, param_p)))
            {
                Marshal.FreeHGlobal(param_p);
                return;
            }
            // 获取地图点标参数
            BVMapAdapter.BVMAP_PointParam temp = (BVMapAdapter.BVMAP_PointParam)Marshal
                .PtrToStructure(param_p, typeof(BVMapAdapter.BVMAP_PointParam));
            Marshal.FreeHGlobal(param_p);

            // 设置当前地图中心的位置
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
            BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle, panel.handle, ref temp.stPoint);
            m_CurrentMapPu = pu;
        }

        /// <summary>
        /// Centers the main view at index 0 on a given point and returns the engine result.
        /// </summary>
        public int CenterMapPoint(BVMapAdapter.BVMAP_Point center)
        {
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
            return BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle, panel.handle, ref center);
        }

        /// <summary>
        /// Keeps one Pu message box open: the box of the current selection is closed with flag 0
        /// before the new one opens with flag 1. A Pu without a marker changes nothing, and the
        /// previous selection stays open.
        /// </summary>
        public void selectPuPointShowMsgBox(CuSession.Pu pu)
        {
            PuPosPoint pt = getPuPosPoint(pu);
            if (pt == null)
                return;

            //取消当前的弹出框显示
            if (m_currentSelectPuPoint != null)
            {
                BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(m_globalParam.bvMapHandle,
                    m_currentSelectPuPoint.hPoint, 0);
            }

            BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(m_globalParam.bvMapHandle, pt.hPoint, 1);
            this.m_currentSelectPuPoint = pt;
        }

        /// <summary>
        /// Closes the selected Pu's message box and then centers the main view.
        /// m_currentSelectPuPoint keeps its value, so a later selectPuPointShowMsgBox closes that
        /// marker's box again before opening another.
        /// </summary>
        public void centralizeMapAtPoint(BVMapAdapter.BVMAP_Point center)
        {
            if (m_mapReviewPanel.Count == 0)
                return;

            //取消当前的弹出框显示
            if (m_currentSelectPuPoint != null)
            {
                BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(m_globalParam.bvMapHandle,
                    m_currentSelectPuPoint.hPoint, 0);
            }

            if (m_mapReviewPanel.Count == 0)
                return;

            // 设置当前地图中心的位置
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
            BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle, panel.handle, ref center);
        }

        /// <summary>
        /// Centers every view, including the conference map, on the configured startup coordinates.
        /// Null entries are skipped. A fresh struct is built for each view because it is passed by
        /// ref to the engine.
        /// </summary>
        public void showMapAtDefaultPos()
        {
            if (m_mapReviewPanel != null)
            {
                for (int n = 0; n < m_mapReviewPanel.Count; n++)
                {
                    BVMapAdapter.BVMAP_Point center;
                    center = new SelraRix.BVMapAdapter.BVMAP_Point();
                    center.dLat = m_globalParam.config.StartupLatitude;
                    center.dLng = m_globalParam.config.StartupLongitude;

                    // 设置当前地图中心的位置
                    if (m_mapReviewPanel[n] != null)
                    {
                        MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[n]);
                        BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle, panel.handle,ref center);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the Pu's marker in the engine and its record, so later setPuPoint calls add a
        /// new marker with a new handle.
        /// </summary>
        public void deletePuPoint(CuSession.Pu pu)
        {
            PuPosPoint pt = getPuPosPoint(pu);
            if (pt == null)
                return;

            BVMapAdapter.ManagedLayer_BVMapDelPoint(m_globalParam.bvMapHandle, pt.hPoint);

            m_puPosPoints.Remove(pt);
        }
        /// <summary>
        /// Removes all session-related drawing. Every Pu marker and the share point are deleted in
        /// the engine, and all lines are cleared on every view. The GPS list, the right-click
        /// position and the Pu selection are reset. The share point handle returns to zero, so the
        /// next showSharePoint creates the marker again.
        /// </summary>
        public void onSessionDisconnect()
        {
            foreach (PuPosPoint pt in m_puPosPoints)
            {
                BVMapAdapter.ManagedLayer_BVMapDelPoint(m_globalParam.bvMapHandle, pt.hPoint);
            }

            m_puPosPoints.Clear();

            //清除指挥的记录
            if (m_sharePoint != IntPtr.Zero)
            {
                BVMapAdapter.ManagedLayer_BVMapDelPoint(m_globalParam.bvMapHandle, m_sharePoint);
                m_sharePoint = IntPtr.Zero;
            }

            //移除线
            foreach (MapDisplayPanel panel in m_mapReviewPanel)
            {
                BVMapAdapter.ManagedLayer_BVMapClearAllLines(m_globalParam.bvMapHandle, panel.handle);
            }

            //实时定位
            m_puListForShowInstantGps.Clear();

            //右键所在位置
            m_currentMousePoint = new SelraRix.BVMapAdapter.BVMAP_Point();

            m_currentSelectPuPoint = null;
        }

      

        /// <summary>
        /// Linear search by Pu id using a case-insensitive comparison under the current culture.
        /// The first match is returned, or null when none matches.
        /// </summary>
        public PuPosPoint getPuPosPoint(CuSession.Pu pu)
        {
            foreach (PuPosPoint pp in m_puPosPoints)
            {
                if (pp.pu.id.Equals(pu.id, StringComparison.CurrentCultureIgnoreCase) == true)
                    return pp;
            }

            return null;
        }

        public PuPosPoint getPuPosPoint(string puID)
        {
            foreach (PuPosPoint pp in m_puPosPoints)
            {
                if (pp.pu.id.Equals(puID, StringComparison.CurrentCultureIgnoreCase) == true)
                    return pp;
            }

            return null;
        }

        /// <summary>
        /// Matches the engine's point handle exactly; callbacks use this to map a clicked handle
        /// back to its Pu.
        /// </summary>
        public PuPosPoint getPuPosPoint(IntPtr pointHandle)
        {
            foreach (PuPosPoint pp in m_puPosPoints)
            {
                if (pp.hPoint == pointHandle)
                    return pp;
            }
            return null;
        }

        /// <summary>
        /// Links a Pu to its marker on the main view. hPoint is written by the engine through the
        /// ref argument in setPuPoint, and isFlicker follows PuFlicker and RelievePuFlicker.
        /// </summary>
        public class PuPosPoint
        {
            public CuSession.Pu pu;
            public IntPtr hPoint;
            public bool isFlicker;
            public bool m_bFirstTimeGetData = true;
            public string szAlertInfo;
            private object m_objData;
            private bool m_bIsIndoorMapPoint = false;

            public object ObjData
            {
                get
                {
                    return m_objData;
                }
                set
                {
                    m_objData = value;
                }
            }

            public bool IsIndoorMapPoint
            {
                get
                {
                    return m_bIsIndoorMapPoint;
                }

                set
                {
                    m_bIsIndoorMapPoint = value;
                }
            }
        }

        /// <summary>
        /// Chooses the icon folder and file in GetMarkPointPicPath: the police type selects the
        /// folder and the status name the file.
        /// </summary>
        public class MarkPoliceParams
        {
            public BVSDKAdapter.GARNEMEX_POLICETYPE policeType;
            public PoliceStatus policeStatus;
        }

        /// <summary>
        /// A value type, so each cast out of m_mapReviewPanel produces a copy. Changes to a copy
        /// never reach the stored entry.
        /// </summary>
        public struct MapDisplayPanel
        {
            public Control panel;
            public IntPtr handle;
        }

        /// <summary>
        /// Normal is an alias with the same value as NORMAL, so both pass the equality test in
        /// GetMarkPointPicPath.
        /// </summary>
        public enum MarkPointType
        {
            NORMAL = 0,
            POLICE = 1,
            Normal = NORMAL,
        }

        /// <summary>
        /// Member names are used as PNG file names by GetMarkPointPicPath, so renaming one changes
        /// which icon file is loaded.
        /// </summary>
        public enum PoliceStatus
        {
            ALARM = 0,
            MOVE = 1,
            OFFLINE = 2,
            STATIC = 3,
        }

        /// <summary>
        /// Signatures used with Control.BeginInvoke to carry decoded engine events onto the UI
        /// thread. Instances are created on first use and cached in the handler fields.
        /// </summary>
        private delegate void OnDelegate();
        private delegate void OnLineRClick(IntPtr lineHandle, BVMapAdapter.BVMAP_Point postion);
        private delegate void OnMapInitFinshed(IntPtr mapHandle);
        private delegate void OnPointDrag(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos);
        private delegate void OnPointLClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point point);
        private delegate void OnPointRClick(IntPtr pointHandle, BVMapAdapter.BVMAP_Point pointPos);

        /// <summary>
        /// The position of the last right click on the map, or a zeroed point after
        /// onSessionDisconnect.
        /// </summary>
        public BVMapAdapter.BVMAP_Point CurrentPoint
        {
            get { return m_currentMousePoint; }
        }

        /// <summary>
        /// Removes the conference view entry only when exactly two views exist; no engine delete
        /// call is made here.
        /// </summary>
        public void deleConferMap()
        {
            if (2 == m_mapReviewPanel.Count)
            {
                m_mapReviewPanel.RemoveAt(1);
            }
        }
        /// <summary>
        /// Lets callers replace or clear the conference share point handle. Setting it to
        /// IntPtr.Zero makes the next showSharePointV2 create a new marker.
        /// </summary>
        public IntPtr pbSharePointV2
        {
            get { return m_sharePointV2; }

            set { m_sharePointV2 = value; }
        }

        /// <summary>
        /// Shows the share point on the conference view at index 1 and keeps the map centered on
        /// it. It does nothing without two views, or when BVMapAdapter.ValidLatLngValue rejects the
        /// latitude; the longitude is not checked. The marker is created once with a fixed ID and
        /// icon, and is draggable because the last argument is 1. After that, each call only moves
        /// it. A draggable point's drag ends are reported through procOnPointDrag.
        /// </summary>
        public void showSharePointV2(BVMapAdapter.BVMAP_PointParam ptParam)
        {
            if (m_mapReviewPanel.Count == 0 || !BVMapAdapter.ValidLatLngValue(ptParam.stPoint.dLat))
                return;

           if (m_mapReviewPanel.Count < 2)
               return;

            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[1]);

            if (m_sharePointV2 == IntPtr.Zero)
            {
                BVMapAdapter.BVMAP_PointInfo info;
                info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
                info.iSize = Marshal.SizeOf(info);
                info.pMap = panel.handle;
                info.sID = "BVMap_SharePointV2";
                info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
                info.szPicture.iHeight = info.szPicture.iWidth = 48;
                info.szPicture.sPicture = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0, System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' }))
                        + "\\data\\mapIcon\\PuGPS.png";

                BVMapAdapter.BVMAP_PointParam point = ptParam;
                point.stPoint = ptParam.stPoint;

                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle,
                    ref m_sharePointV2, ref info, ref point, 1)))
                {
                    Event.EventRecord evt = new Event.EventRecord("添加位置失败");
                    m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return;
                }
            }

            // Calls ManagedLayer_BVMapControlPoint with 0; hideSharePoint makes the same call with
            // 1 for the main share point.
            BVMapAdapter.ManagedLayer_BVMapControlPoint(m_globalParam.bvMapHandle, m_sharePointV2, 0);

            // Reads the stored parameters, replaces position, direction, height and speed, and
            // writes them back, so the name and other fields set at creation stay. The view is
            // then centered on the new position, and a failed centering shows a box.
            IntPtr param_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
            BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, m_sharePointV2, param_p);
            BVMapAdapter.BVMAP_PointParam temp = (BVMapAdapter.BVMAP_PointParam)Marshal
                .PtrToStructure(param_p, typeof(BVMapAdapter.BVMAP_PointParam));

            temp.stPoint = ptParam.stPoint;
            temp.dDirection = ptParam.dDirection;
            temp.dHeight = ptParam.dHeight;
            temp.dSpeed = ptParam.dSpeed;
            BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle, m_sharePointV2, ref temp);

            // 设置当前地图中心的位置
            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle,
                    panel.handle, ref temp.stPoint)))
            {


                Event.EventRecord evt = new Event.EventRecord("Conference:更改位置中心失败");
                m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }

            Marshal.FreeHGlobal(param_p);
        }

        /// <summary>
        /// Adds a new draggable share marker on the given map handle on every call, then centers
        /// that map on it. The handle is kept in m_sharePointV2_temp, which each call overwrites.
        /// </summary>
        public void showSharePointV2(BVMapAdapter.BVMAP_PointParam ptParam,IntPtr handle)
        {
            if (m_mapReviewPanel.Count == 0 || !BVMapAdapter.ValidLatLngValue(ptParam.stPoint.dLat))
                return;

            BVMapAdapter.BVMAP_PointInfo info;
            info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
            info.iSize = Marshal.SizeOf(info);
            info.pMap = handle;
            info.sID = "BVMap_SharePointV2_temp";
            info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
            info.szPicture.iHeight = info.szPicture.iWidth = 48;
            info.szPicture.sPicture = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0, System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' }))
                    + "\\data\\mapIcon\\PuGPS.png";

            BVMapAdapter.BVMAP_PointParam point = ptParam;
            point.stPoint = ptParam.stPoint;

            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle,
                ref m_sharePointV2_temp, ref info, ref point, 1)))
            {
                Event.EventRecord evt = new Event.EventRecord("添加位置失败");
                m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }

            // 会议地图视野中心的位置
            if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.BVMapUpdate_Adapter(m_globalParam.bvMapHandle,
                    handle, ref point.stPoint)))
            {

                Event.EventRecord evt = new Event.EventRecord("Conference:更改位置中心失败");
                m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }
        }


        /// <summary>
        /// Same flow as showSharePointV2, but on the main view at index 0 with its own handle and
        /// ID. A new marker is first placed at the last right-click position, then moved to
        /// ptParam's position by the parameter update below. procOnPointDrag compares drag handles
        /// with this one to report share-point drags.
        /// </summary>
        public void showSharePoint(BVMapAdapter.BVMAP_PointParam ptParam)
        {
            if (m_mapReviewPanel.Count == 0 || !BVMapAdapter.ValidLatLngValue(ptParam.stPoint.dLat))
                return;

            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            if (m_sharePoint == IntPtr.Zero)
            {
                BVMapAdapter.BVMAP_PointInfo info;
                info = new SelraRix.BVMapAdapter.BVMAP_PointInfo();
                info.iSize = Marshal.SizeOf(info);
                info.pMap = panel.handle;
                info.sID = "BVMap_SharePoint";
                info.szPicture.iAnchorX = info.szPicture.iAnchorY = 0;
                info.szPicture.iHeight = info.szPicture.iWidth = 48;
                info.szPicture.sPicture = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0, System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' }))
                        + "\\data\\mapIcon\\PuGPS.png";

                BVMapAdapter.BVMAP_PointParam point = ptParam;
                point.stPoint = this.m_currentMousePoint;

                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle,
                    ref m_sharePoint, ref info, ref point, 1)))
                {
                    Event.EventRecord evt = new Event.EventRecord("添加位置失败");
                    m_globalParam.cuToInterface.showMessageBox(evt, CuToInterface.SHOW_MSG_TYPE.SHOW);
                    return;
                }
            }

            BVMapAdapter.ManagedLayer_BVMapControlPoint(m_globalParam.bvMapHandle, m_sharePoint,
                0);

            IntPtr param_p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
            BVMapAdapter.ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, m_sharePoint, param_p);
            BVMapAdapter.BVMAP_PointParam temp = (BVMapAdapter.BVMAP_PointParam)Marshal
                .PtrToStructure(param_p, typeof(BVMapAdapter.BVMAP_PointParam));

            temp.stPoint = ptParam.stPoint;
            temp.dDirection = ptParam.dDirection;
            temp.dHeight = ptParam.dHeight;
            temp.dSpeed = ptParam.dSpeed;
            BVMapAdapter.ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle, m_sharePoint, ref temp);
            Marshal.FreeHGlobal(param_p);
        }


        /// <summary>
        /// Hides the main share point with flag 1 and keeps its handle, so showSharePoint reuses
        /// the marker.
        /// </summary>
        public void hideSharePoint()
        {
            BVMapAdapter.ManagedLayer_BVMapControlPoint(m_globalParam.bvMapHandle, m_sharePoint, 1);
        }

        /// <summary>
        /// Bounds are exclusive: latitude must lie strictly between -90 and 90, and longitude
        /// strictly between -180 and 180. For example, (89.9, 179.9) passes, while a latitude of 90
        /// fails, as does the -200 placeholder used elsewhere.
        /// </summary>
        public bool validPoint(BVMapAdapter.BVMAP_Point point)
        {
            if( point.dLat <= -90 || point.dLat >= 90 || point.dLng <= -180 || point.dLng >= 180)
                return false;

            return true;
        }


        /// <summary>
        /// Clears the engine's lines on the main view only; the m_trackLines records are left in
        /// place.
        /// </summary>
        public void clearAllLines()
        {
            if (m_mapReviewPanel.Count == 0)
                return;
           
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
            BVMapAdapter.ManagedLayer_BVMapClearAllLines(m_globalParam.bvMapHandle, panel.handle);
        }

        /// <summary>
        /// Returns the current index and then advances it, wrapping after 16. A call that returns
        /// 16 sets the next value to 1, so successive track lines cycle through 16 colours.
        /// </summary>
        int getLineColor()
        {
            int color = this.lineColor;
            this.lineColor++;
            if(this.lineColor > 16)
            {
                this.lineColor = 1;
            }
            
            return color;
        }

        /// <summary>
        /// A Pu's track line: the engine line handle plus the Pu id used to find it, with case
        /// ignored in most lookups.
        /// </summary>
        public class Line
        {
            public Line(string id, IntPtr pt)
            {
                handle = pt;
                puId = id;
            }

            public IntPtr handle;
            public string puId;
            public bool isFlicker;
        }

        /// <summary>
        /// Linear search by Pu id, ignoring case under the current culture; returns the first match
        /// or null.
        /// </summary>
        public Line findTrackLine(CuSession.Pu pu)
        {
            foreach (Line line in m_trackLines)
            {
                if (pu.id.Equals(line.puId, StringComparison.CurrentCultureIgnoreCase))
                    return line;
            }

            return null;
        }

        Line findTrackLine(string puID)
        {
            foreach (Line line in m_trackLines)
            {
                if (puID.Equals(line.puId, StringComparison.CurrentCultureIgnoreCase))
                    return line;
            }

            return null;
        }

        public int getLineCount()
        {
            return m_trackLines.Count;
        }

        /// <summary>
        /// Starts a track line for a Pu on the main view, with one initial point, full opacity,
        /// solid style and the next rotating colour. The info, param and point structs are copied
        /// into unmanaged blocks for the call, and all three are freed after it whatever the
        /// result. A Line record is added only on success.
        /// </summary>
        public void createLine(CuSession.Pu pu,  BVMapAdapter.BVMAP_Point point)
        {
            if (m_mapReviewPanel.Count == 0)
                return;

            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            IntPtr handle = IntPtr.Zero;

            
            BVMapAdapter.BVMAP_LineInfo lineInfo;
            lineInfo = new SelraRix.BVMapAdapter.BVMAP_LineInfo();
            lineInfo.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo));
            lineInfo.sID = pu.id;
            lineInfo.pMap = panel.handle;
            lineInfo.szLine.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineOptions));
            lineInfo.szLine.fOpacity = 1.0f;
            lineInfo.szLine.iColor = getLineColor();  //颜色索引：1为红色、2为蓝色、3为黄色、4为绿色
            lineInfo.szLine.iStyle = 1;         //# 1为实线，2为虚线，3为点线（int类型）
            lineInfo.iMaxPointCount = MAX_LINE_POINT_COUNT;
            IntPtr pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo)));
            Marshal.StructureToPtr(lineInfo, pInfo, true);
            
            
            IntPtr pParam=Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new SelraRix.BVMapAdapter.BVMAP_LineParam();
            lineParam.iSize=Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)); 
            lineParam.bShowInfo = lineParam.bCleanOldPoints = 0;
            lineParam.iPoint = 1;
            lineParam.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
            Marshal.StructureToPtr(point, lineParam.pPoint, true);
            

            Marshal.StructureToPtr(lineParam, pParam,true);
            
            if (BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapCreateLine(m_globalParam.bvMapHandle,
                ref handle, pInfo, pParam)))
            {
                Line line = new Line(pu.id, handle);
                m_trackLines.Add(line);
            }

            Marshal.FreeHGlobal(lineParam.pPoint);
            Marshal.FreeHGlobal(pParam);
            Marshal.FreeHGlobal(pInfo);
        }

        /// <summary>
        /// Returns -65535 without calling the engine when no main view exists or the point list is
        /// null or empty. The line is created with only the first point; on success
        /// UpdateCustomMapLine sends the whole list, batched and starting with a clearing batch
        /// when the count is not a multiple of 30. The three unmanaged blocks are freed after both
        /// steps.
        /// </summary>
        int mCreateLine(
    IntPtr mapHandle, ref IntPtr lineHandle, string lineID, string lineName, string lineDesc, BVMapAdapter.BVMAP_LineOptions lineOption,
    List<BVMapAdapter.BVMAP_Point> pointList)
        {
            int iRet = -65535;

            if (null == m_mapReviewPanel
                || 0 == m_mapReviewPanel.Count
                || null == m_mapReviewPanel[0]
                || null == pointList
                || 0 == pointList.Count)
            {
                return iRet;
            }

            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            BVMapAdapter.BVMAP_LineInfo lineInfo;
            lineInfo = new SelraRix.BVMapAdapter.BVMAP_LineInfo();
            lineInfo.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo));
            lineInfo.sID = lineID;
            lineInfo.sName = lineName;
            lineInfo.pMap = mapHandle;
            lineInfo.szLine.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineOptions));
            lineInfo.szLine.fOpacity = lineOption.fOpacity;
            lineInfo.szLine.iColor =lineOption.iColor;
            lineInfo.szLine.iStyle = lineOption.iStyle;         //# 1为实线，2为虚线，3为点线（int类型）
            lineInfo.szLine.iWeight = lineOption.iWeight;
            lineInfo.iMaxPointCount = MAX_LINE_POINT_COUNT;
            IntPtr pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo)));
            Marshal.StructureToPtr(lineInfo, pInfo, false);

            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new SelraRix.BVMapAdapter.BVMAP_LineParam();
            lineParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam));
            lineParam.bShowInfo = lineParam.bCleanOldPoints = 0;
            lineParam.sDescription = lineDesc;
            lineParam.iPoint = 1;
            lineParam.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
            Marshal.StructureToPtr(pointList[0], lineParam.pPoint, false);
            IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
            Marshal.StructureToPtr(lineParam, pParam, false);

            iRet = BVMapAdapter.ManagedLayer_BVMapCreateLine(
                mapHandle, ref lineHandle, pInfo, pParam);

            if (BVMapAdapter.Success(iRet))
            {
                UpdateCustomMapLine(mapHandle, lineHandle, pointList);
            }
            
            Marshal.FreeHGlobal(lineParam.pPoint);
            Marshal.FreeHGlobal(pParam);
            Marshal.FreeHGlobal(pInfo);
            bool bVal=BVSDKAdapter.SUCCEEDED(iRet);
            return iRet;
        }

        /// <summary>
        /// Turns the engine's editing mode for a line on or off, using 1 or 0.
        /// </summary>
        public int UpdateCustomMapLine(IntPtr mapHandle, IntPtr lineHandle, bool isEditAble)
        {
            int ret = BVMapAdapter.ManagedLayer_BVMapControlLineEnableEdit(mapHandle, lineHandle,
                isEditAble ? 1 : 0);

            return ret;
        }


        /// <summary>
        /// Runs two independent read-modify-write steps. The first sets the description with
        /// bCleanOldPoints = 1 and writes the line parameters back. The second writes the new style
        /// straight into the engine-provided pLine memory and passes the name as a null-terminated
        /// UTF-8 copy. The result of the last step attempted is returned, so a failed
        /// control-parameter read hides a successful first step.
        /// </summary>
        public int UpdateCustomMapLine(IntPtr mapHandle, IntPtr lineHandle, string lineName, string lineDesc, 
            BVMapAdapter.BVMAP_LineOptions  lineOption)
        {
            int iRet = 0;

            //获取线属性参数
            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new BVMapAdapter.BVMAP_LineParam();
            lineParam.iPoint = 0;
            iRet = BVMapAdapter.ManagedLayer_BVMapGetLineParam(mapHandle, lineHandle, ref lineParam);
            if (BVMapAdapter.Success(iRet))
            {
                lineParam.bCleanOldPoints = 1;
                lineParam.sDescription = lineDesc;

                //设置线属性参数
                iRet = BVMapAdapter.ManagedLayer_BVMapUpdateLineParam(mapHandle, lineHandle, ref lineParam);
                BVMapAdapter.Success(iRet);
            }

            //获取控件参数
            BVMapAdapter.BVMAP_LineControlParam lineControlParam;
            lineControlParam = new BVMapAdapter.BVMAP_LineControlParam();
            iRet = BVMapAdapter.ManagedLayer_BVMapGetLineCtrlParam(mapHandle, lineHandle, ref lineControlParam);
            if (BVMapAdapter.Success(iRet))
            {
                //设置线条图标
                BVMapAdapter.BVMAP_LineOptions lineOld = (BVMapAdapter.BVMAP_LineOptions)
                    Marshal.PtrToStructure(lineControlParam.pLine, typeof(BVMapAdapter.BVMAP_LineOptions));
                Marshal.StructureToPtr(lineOption, lineControlParam.pLine, false);

                //设置线条名称
                byte[] spNameByte = Encoding.UTF8.GetBytes(lineName);
                // Two spare bytes are allocated past the UTF-8 bytes; one of them receives the
                // terminating zero. The block is freed right after the update call.
                lineControlParam.spName = Marshal.AllocHGlobal((spNameByte.Length + 2) * Marshal.SizeOf(typeof(byte)));
                Marshal.Copy(spNameByte, 0, lineControlParam.spName, spNameByte.Length);
                Marshal.WriteByte(lineControlParam.spName, spNameByte.Length, 0);

                iRet = BVMapAdapter.ManagedLayer_BVMapUpdateLineCtrlParam(mapHandle, lineHandle, ref lineControlParam);
                Marshal.FreeHGlobal(lineControlParam.spName);
                BVMapAdapter.Success(iRet);
            }

            return iRet;
        }

        /// <summary>
        /// Replaces or extends a line's points. It reads the current parameters, points them at a
        /// packed unmanaged array of pointList.Count BVMAP_Point structs, and sets bCleanOldPoints
        /// from isClearOldPoint. For example, 3 points give a block of 3 × sizeof(BVMAP_Point)
        /// filled in order. The array is freed after the update, and nothing is sent if the read
        /// fails.
        /// </summary>
        protected int mUdpdateCustomMapLine(
            IntPtr mapHandle, IntPtr lineHandle, List<BVMapAdapter.BVMAP_Point> pointList, bool isClearOldPoint)
        {
            int iRet = 0;

            //获取线属性参数
            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new BVMapAdapter.BVMAP_LineParam();
            lineParam.iPoint = 1;
            iRet = BVMapAdapter.ManagedLayer_BVMapGetLineParam(mapHandle, lineHandle, ref lineParam);
            if (BVMapAdapter.Success(iRet))
            {
                //节点列表信息
                lineParam.iPoint = pointList.Count;
                IntPtr pointArray = Marshal.AllocHGlobal(lineParam.iPoint * Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
                IntPtr pPoint = pointArray;
                lineParam.pPoint = pointArray;
                for (int n = 0; n < lineParam.iPoint; ++n)
                {
                    Marshal.StructureToPtr(pointList[n], pPoint, false);
                    pPoint += Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point));
                }
                lineParam.bCleanOldPoints = isClearOldPoint ? 1 : 0;

                //设置线属性参数
                iRet = BVMapAdapter.ManagedLayer_BVMapUpdateLineParam(mapHandle, lineHandle, ref lineParam);

                Marshal.FreeHGlobal(lineParam.pPoint);
                BVMapAdapter.Success(iRet);
            }

            return iRet;
        }

        /// <summary>
        /// Sends points in batches of 30. The first batch holds the remainder and clears the old
        /// points; full batches of 30 follow and are appended. For example, 65 points send points
        /// 0–4 with clearing, then 5–34 and 35–64. When the count is a multiple of 30 there is no
        /// remainder batch, so every batch appends. An empty list sends nothing and returns 0;
        /// otherwise the last batch's result is returned.
        /// </summary>
        public int UpdateCustomMapLine(IntPtr mapHandle, IntPtr lineHandle, List<BVMapAdapter.BVMAP_Point> pointList)
        {
            int pointSize = pointList.Count;
            int size = pointSize / 30;
            int yushu = pointSize % 30;

            int iRet = 0;

            List<BVMapAdapter.BVMAP_Point> tmpList = null;
            if (yushu > 0)
            {
                tmpList = pointList.GetRange(0, yushu);
                iRet = mUdpdateCustomMapLine(mapHandle, lineHandle, tmpList, true);
            }

            for (int i = 0; i < size; i++)
            {
                tmpList = pointList.GetRange(yushu + i * 30, 30);
                iRet = mUdpdateCustomMapLine(mapHandle, lineHandle, tmpList, false);
            }

            return iRet;
        }

       /// <summary>
       /// Chooses the map and the parent kind the same way AddCustomMapPoint does. On success the
       /// line is stored in localData.mapCustomMarkLine with the caller's point list reference, its
       /// options, name and description.
       /// </summary>
       public int CreateLine(IntPtr mapHandle, ref IntPtr lineHandle, string lineId, string lineName, string lineDesc, BVMapAdapter.BVMAP_LineOptions lineOption
           , List<BVMapAdapter.BVMAP_Point> pointList)
        {
            MapObjectParent objParent = MapObjectParent.Point_Parent_Record_Play;

            MapDisplayPanel panel;
            if (null != m_mapReviewPanel
                && 0 < m_mapReviewPanel.Count
                && null != m_mapReviewPanel[0])
            {
                panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
                if (mapHandle == IntPtr.Zero || mapHandle == panel.handle)
                {
                    mapHandle = panel.handle;
                    objParent = MapObjectParent.Point_Parent_Map_Review;
                }
            }

            int ret = mCreateLine(mapHandle, ref lineHandle, lineId, lineName, lineDesc, lineOption, pointList);
            if (BVSDKAdapter.SUCCEEDED(ret))
            {
                CustomMapMarkLine mark = new CustomMapMarkLine(lineHandle, objParent, lineId);

                mark.PointList = pointList;
                mark.Option = lineOption;
                mark.Name = lineName;
                mark.Desc = lineDesc;


                this.m_globalParam.localData.mapCustomMarkLine.AddMark(mark);
            }

            return ret;
        }


        /// <summary>
        /// 新建线条
        /// </summary>
        /// <param name="mapHandle"></param>
        /// <param name="lineHandle"></param>
        /// <param name="lineId"></param>
        /// <param name="lineName"></param>
        /// <param name="lineDesc"></param>
        /// <param name="lineOption"></param>
        /// <param name="markPointList"></param>
        /// <returns></returns>
        public int CreateLine(IntPtr mapHandle, ref IntPtr lineHandle, string lineId, string lineName,
            string lineDesc, BVMapAdapter.BVMAP_LineOptions lineOption, List<CustomMapMarkPoint> markPointList)
        {
            // Builds the engine line from the Pos of each CustomMapMarkPoint, in list order. On
            // success it keeps the mark objects themselves in a CustomMapMarkPointLine, so
            // single-point appends can later compare against them.
            MapObjectParent objParent = MapObjectParent.Point_Parent_Record_Play;

            MapDisplayPanel panel;
            if (null != m_mapReviewPanel
                && 0 < m_mapReviewPanel.Count
                && null != m_mapReviewPanel[0])
            {
                panel = (MapDisplayPanel)(m_mapReviewPanel[0]);
                if (mapHandle == IntPtr.Zero || mapHandle == panel.handle)
                {
                    mapHandle = panel.handle;
                    objParent = MapObjectParent.Point_Parent_Map_Review;
                }
            }

            List<BVMapAdapter.BVMAP_Point> pointList = new List<BVMapAdapter.BVMAP_Point>();
            foreach (CustomMapMarkPoint mark in markPointList)
            {
                pointList.Add(mark.Pos);
            }

            int ret = mCreateLine(mapHandle, ref lineHandle, lineId, lineName, lineDesc, lineOption, pointList);
            if (BVSDKAdapter.SUCCEEDED(ret))
            {
                CustomMapMarkPointLine mark = new CustomMapMarkPointLine(lineHandle, objParent, lineId);

                foreach (CustomMapMarkPoint item in markPointList)
                {
                    mark.Add(item);
                }
                mark.Option = lineOption;
                mark.Name = lineName;
                mark.Desc = lineDesc;


                this.m_globalParam.localData.mapCustomMarkPointLine.AddMark(mark);
            }

            return ret;
        }


        /// <summary>
        /// 更新线条的一个点
        /// </summary>
        /// <param name="mapHandle"></param>
        /// <param name="lineHandle"></param>
        /// <param name="markPoint"></param>
        /// <returns></returns>
        public int UpdateCustomMapLine(IntPtr mapHandle, IntPtr lineHandle, CustomMapMarkPoint markPoint)
        {
            // Appends one mark point to a line stored in mapCustomMarkPointLine, without clearing.
            // It returns -65535 when no stored line is found, when the line has no points, or when
            // markPoint == the last stored point, so the same point cannot be appended twice in a
            // row. The mark gains the point only after the engine accepts it.
            CustomMapMarkPointLine mark = this.m_globalParam.localData.mapCustomMarkPointLine.GetMark(lineHandle);

            if (null != mark && 0 < mark.PointList.Count)
            {
                if (markPoint == (CustomMapMarkPoint)mark.PointList[mark.PointList.Count - 1])
                {
                    return -65535;
                }

                List<BVMapAdapter.BVMAP_Point> pointList = new List<BVMapAdapter.BVMAP_Point>();
                pointList.Add(markPoint.Pos);
                int ret = mUdpdateCustomMapLine(mapHandle, lineHandle, pointList, false);
                if (BVMapAdapter.Success(ret))
                {
                    mark.Add(markPoint);
                }

                return ret;
            }

            return -65535;
        }

        public int UpdateCustomMapLine(IntPtr mapHandle, IntPtr lineHandle, CustomMapMarkPointLine markPointLine)
        {
            // Rebuilds the whole engine line from the mark's points through the batched update,
            // whose first batch clears the old points when the count is not a multiple of 30.
            int ret = 0;

            List<BVMapAdapter.BVMAP_Point> pointList = new List<BVMapAdapter.BVMAP_Point>();
            foreach (CustomMapMarkPoint mark in markPointLine.PointList)
            {
                pointList.Add(mark.Pos);
            }

            ret = UpdateCustomMapLine(mapHandle, lineHandle, pointList);
            BVMapAdapter.Success(ret);

            return ret;
        }

        public int DeleteMapLine(IntPtr mapHandle, IntPtr lineHandle)
        {
            // Deletes the line on the given map handle; stored custom marks are not touched.
            int ret = BVMapAdapter.ManagedLayer_BVMapDeleteLine(mapHandle, lineHandle);

            return ret;
        }

        /// <summary>
        /// Draws a path as a solid line on the main view, named region name + "-" + path name, with
        /// the description prefixed by "@". Coordinates are integers scaled by 10^7; for example,
        /// an iLatitude of 301234567 becomes 30.1234567. All points go in one call, and the three
        /// unmanaged blocks are freed afterwards. It always returns true; regionHandle holds
        /// whatever handle the engine wrote, or zero.
        /// </summary>
        public bool CreateLine(string regionName, string lineDescription, GARNEMEX_Path_Info pathInfo,out IntPtr regionHandle)
        {

            regionHandle = IntPtr.Zero;

            IntPtr pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo)));
            BVMapAdapter.BVMAP_LineInfo lineInfo;
            lineInfo = new SelraRix.BVMapAdapter.BVMAP_LineInfo();
            lineInfo.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineInfo));
            lineInfo.sID = pathInfo.szBase.szID;
            lineInfo.sName = regionName + "-" + pathInfo.szBase.szPathName;
            lineInfo.pMap = ((MapDisplayPanel)m_mapReviewPanel[0]).handle;
            lineInfo.szLine.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineOptions));
            lineInfo.szLine.fOpacity = 1.0f;
            lineInfo.szLine.iColor = 1;     // 1 # 默认为红色线条(颜色索引：1为红色、2为蓝色、3为黄色、4为绿色，默认为0即红色） （int类型）
            lineInfo.szLine.iStyle = 1;         //# 1为实线，2为虚线，3为点线（int类型）
            lineInfo.iMaxPointCount = MAX_LINE_POINT_COUNT;
            Marshal.StructureToPtr(lineInfo, pInfo, true);

            IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new SelraRix.BVMapAdapter.BVMAP_LineParam();
            lineParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam));
            lineParam.bShowInfo = lineParam.bCleanOldPoints = 0;
            lineParam.sDescription = "@" + lineDescription;
            lineParam.iPoint = pathInfo.CoordPointList.Count;
            lineParam.pPoint = Marshal.AllocHGlobal(lineParam.iPoint * Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
            IntPtr pPoint = lineParam.pPoint;
            for (int n = 0; n < pathInfo.CoordPointList.Count;++n )
            {
                GARNEMEX_Path_Coord coord = (GARNEMEX_Path_Coord)pathInfo.CoordPointList[n];
                BVMapAdapter.BVMAP_Point point;
                point.dLat = (coord.iLatitude) / 10000000.0;
                point.dLng = (coord.iLongitude) / 10000000.0;
                Marshal.StructureToPtr(point, pPoint, true);
                pPoint = pPoint + Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)); 
            }

            Marshal.StructureToPtr(lineParam, pParam, true);
            IntPtr outCoordHand = new IntPtr();
            BVMapAdapter.ManagedLayer_BVMapCreateLine(m_globalParam.bvMapHandle,
                ref outCoordHand, pInfo, pParam);   
            regionHandle = outCoordHand;

            Marshal.FreeHGlobal(pInfo);
            Marshal.FreeHGlobal(lineParam.pPoint);
            Marshal.FreeHGlobal(pParam);
            return true;
        }

        /// <summary>
        /// Replays every stored custom point, line and point line onto mapHandle. When an add
        /// fails, each reference whose parent is Point_Parent_Record_Play is updated in place:
        /// name, icon and position for points, and name, description, style and the full point list
        /// for lines.
        /// </summary>
        public void UpdateCustomMark(IntPtr mapHandle)
        {
            int ret;
            //标记点
            foreach (CustomMapMarkPoint mark in this.m_globalParam.localData.mapCustomMarkPoint.PointList)
            {
                ret = m_globalParam.mapReviewer.AddCustomMapPoint(mapHandle, mark.Id, mark.Name, mark.Pos,
                    mark.Icon, "");
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    foreach (MapObjectMatchData matchData in mark.RefList)
                    {
                        if (MapObjectParent.Point_Parent_Record_Play == matchData.Parent)
                        {
                            m_globalParam.mapReviewer.UpdateCustomMapPoint(mapHandle, matchData.hand, 
                                mark.Pos, mark.Name, mark.Icon);
                        }
                    }
                }

            }

            IntPtr hLine;

            //标记线条
            foreach (CustomMapMarkLine mark in this.m_globalParam.localData.mapCustomMarkLine.LineList)
            {
                hLine = IntPtr.Zero;
                ret = m_globalParam.mapReviewer.CreateLine(mapHandle, ref hLine, mark.Id, mark.Name, mark.Desc, mark.Option, mark.PointList);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    foreach (MapObjectMatchData matchData in mark.RefList)
                    {
                        if (MapObjectParent.Point_Parent_Record_Play == matchData.Parent)
                        {
                            m_globalParam.mapReviewer.UpdateCustomMapLine(mapHandle, matchData.hand, mark.Name, mark.Desc,
                                mark.Option);
                            m_globalParam.mapReviewer.UpdateCustomMapLine(mapHandle, matchData.hand, mark.PointList);
                        }
                    }
                }

            }

            //标记线段
            foreach (CustomMapMarkPointLine mark in this.m_globalParam.localData.mapCustomMarkPointLine.LineList)
            {
                hLine = IntPtr.Zero;
                ret = m_globalParam.mapReviewer.CreateLine(mapHandle, ref hLine, mark.Id, mark.Name, mark.Desc, mark.Option, mark.PointList);
                if (!BVSDKAdapter.SUCCEEDED(ret))
                {
                    foreach (MapObjectMatchData matchData in mark.RefList)
                    {
                        if (MapObjectParent.Point_Parent_Record_Play == matchData.Parent)
                        {
                            m_globalParam.mapReviewer.UpdateCustomMapLine(mapHandle, matchData.hand, mark.Name, mark.Desc,
                                mark.Option);
                            m_globalParam.mapReviewer.UpdateCustomMapLine(mapHandle, matchData.hand, mark);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates the line through CreateLine, then returns false when no handle came back or the
        /// region has no coordinates. Otherwise it sends a one-point update at the first
        /// coordinate, scaled by 10^7, with the "@"-prefixed description.
        /// </summary>
        public bool CreateFence(string regionName, string fenceDescription, GARNEMEX_Path_Info regionInfo, out IntPtr regionHandle)
        {
            CreateLine(regionName, fenceDescription,regionInfo, out regionHandle);
            if (regionHandle == IntPtr.Zero)
                return false;
            if (regionInfo.CoordPointList == null || regionInfo.CoordPointList.Count == 0)
                return false;
            //设置标注本身的属性
            BVMapAdapter.BVMAP_Point point;
            point.dLat = regionInfo.CoordPointList[0].iLatitude / 10000000.0f;
            point.dLng = regionInfo.CoordPointList[0].iLongitude / 10000000.0f;


            IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
            BVMapAdapter.BVMAP_LineParam lineParam;
            lineParam = new SelraRix.BVMapAdapter.BVMAP_LineParam();
            lineParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam));
            lineParam.bShowInfo = lineParam.bCleanOldPoints = 0;
            lineParam.sDescription = "@" + fenceDescription;
            lineParam.iPoint = 1;
            lineParam.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
            Marshal.StructureToPtr(point, lineParam.pPoint, true);
            
          
            Marshal.StructureToPtr(lineParam, pParam, true);
            BVMapAdapter.ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle,  regionHandle,  pParam);
            Marshal.FreeHGlobal(lineParam.pPoint);
            Marshal.FreeHGlobal(pParam);
            return true;
        }


        /// <summary>
        /// Appends one point to a Pu's track line. It does nothing when no track lines exist or
        /// when line belongs to another Pu. When the update returns -252, the Pu's line is deleted
        /// and recreated starting at this point, and the update is sent again with line.handle of
        /// the Line passed in. The unmanaged blocks are freed after either path.
        /// </summary>
        public void addPt2Line(Line line, CuSession.Pu pu, BVMapAdapter.BVMAP_Point point)
        {
            if (m_trackLines.Count == 0)
                return;

           if(!pu.id.Equals(line.puId, StringComparison.CurrentCultureIgnoreCase))
               return;

           IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam)));
           BVMapAdapter.BVMAP_LineParam lineParam;
           lineParam = new SelraRix.BVMapAdapter.BVMAP_LineParam();
           lineParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_LineParam));
           lineParam.bShowInfo = lineParam.bCleanOldPoints = 0;
           lineParam.iPoint = 1;
           lineParam.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_Point)));
           Marshal.StructureToPtr(point, lineParam.pPoint, true);
                   
           Marshal.StructureToPtr(lineParam, pParam, true);
           if (BVMapAdapter.ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle, line.handle, pParam) == -252)
           {
               deleteLine(pu);
               createLine(pu, point);
               BVMapAdapter.ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle, line.handle, pParam);
           }

           Marshal.FreeHGlobal(lineParam.pPoint);
           Marshal.FreeHGlobal(pParam);
        }

        public void deleteLine(CuSession.Pu pu)
        {

            // Deletes the engine line and drops the record, so findTrackLine and isPuBeTracked
            // stop reporting the Pu.
            Line line = findTrackLine(pu);
            if (line != null)
            {
                BVMapAdapter.ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, line.handle);

                m_trackLines.Remove(line);
            }

        }


        /// <summary>
        /// Deletes every track line in the engine, skipping entries that are not Line objects, then
        /// empties the list.
        /// </summary>
        public void clearLine()
        {
            Line item;
            foreach (Object obj in m_trackLines)
            {
                item = obj as Line;
                if (item != null)
                {
                    BVMapAdapter.ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, item.handle);
                }
            }

            m_trackLines.Clear();
        }

        #region 实时定位

        /// <summary>
        /// Returns the live list of ShowInstantGpsPu entries, so callers see and cause every add
        /// and remove.
        /// </summary>
        public ArrayList InstantGpsPuList
        {
            get { return m_puListForShowInstantGps; }
        }

        /// <summary>
        /// Pairs a Pu with a display position. The constructor puts the point at (-200, -200),
        /// outside the range validPoint accepts, and setting pu copies pu.position into point.
        /// </summary>
        public class ShowInstantGpsPu
        {
            ///点的当前位置信息
            private CuSession.Pu m_pu;
            public CuSession.Pu pu
            {
                set
                {
                    m_pu = value;
                    this.point = m_pu.position;                    
                }
                get
                {
                    return m_pu;
                }
            }
            
            public BVMapAdapter.BVMAP_Point point;

            public ShowInstantGpsPu()
            {
                this.point.dLat = this.point.dLng = -200;
            }
        }

        //添加正在实时定位的执法仪
        public ShowInstantGpsPu addShowGpsPu(CuSession.Pu pu)
        {
            // Returns the existing entry for the Pu id, ignoring case, or adds one, so each Pu
            // appears at most once.
            ShowInstantGpsPu si = findInstantGpsPu(pu);
            if (si == null)
            {
                si = new ShowInstantGpsPu();
                si.pu = pu;
                m_puListForShowInstantGps.Add(si);
            }

            return si;
        }

        public void removeGpsPu(CuSession.Pu pu)
        {
            // The loop stops right after Remove, because moving an ArrayList enumerator on after
            // the list has changed throws InvalidOperationException. Only the first match is
            // removed.
            foreach (ShowInstantGpsPu ps in m_puListForShowInstantGps)
            {
                if (pu.id.Equals(ps.pu.id, StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    m_puListForShowInstantGps.Remove(ps);
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search by Pu id, ignoring case; returns null when the Pu is not in the list.
        /// </summary>
        public ShowInstantGpsPu findInstantGpsPu(CuSession.Pu pu)
        {
            foreach (ShowInstantGpsPu ps in m_puListForShowInstantGps)
            {
                if (pu.id.Equals(ps.pu.id, StringComparison.CurrentCultureIgnoreCase) == true)
                    return ps;
            }

            return null;
        }
        #endregion 

        /// <summary>
        /// Starts flickering the Pu's marker with a UTF-8 description and sets isFlicker. It also
        /// flickers the Pu's track line when one exists, found through GlobalParam.mapReviewer. A
        /// Pu without a marker changes nothing, so its line is left as it was.
        /// </summary>
        public void PuFlicker(string puID, string flickerDesc)
        {
            PuPosPoint pt = getPuPosPoint(puID);
            if (pt == null)
                return;

            byte[] bytes =Encoding.UTF8.GetBytes(flickerDesc);

            BVMapAdapter.ManagedLayer_BVMapControlPoint_Flicker(m_globalParam.bvMapHandle, pt.hPoint,
                1, 1000,  bytes); 
            pt.isFlicker = true;                        


            Line line = m_globalParam.mapReviewer.findTrackLine(puID);
            if (line != null)
            {
                BVMapAdapter.ManagedLayer_BVMapControlLineFlicker(m_globalParam.bvMapHandle, line.handle,
                    1, 2600, null);
                line.isFlicker = true;
            }
        }

        /// <summary>
        /// Stops the marker flicker and the track line's flicker with 0 arguments and clears both
        /// flags. A Pu without a marker returns early, so its line flicker is not touched.
        /// </summary>
        public void RelievePuFlicker(string puID)
        {
            PuPosPoint pt = getPuPosPoint(puID);
            if (pt == null)
                return;


            BVMapAdapter.ManagedLayer_BVMapControlPoint_Flicker(m_globalParam.bvMapHandle, pt.hPoint,
                0, 1000, null); 
            pt.isFlicker = false;

            Line line = m_globalParam.mapReviewer.findTrackLine(puID);
            if (line != null)
            {
                BVMapAdapter.ManagedLayer_BVMapControlLineFlicker(m_globalParam.bvMapHandle, line.handle,
                    0, 0, null);
                line.isFlicker = false;
            }
        }

        /// <summary>
        /// Deletes at most one track line per call: the first one whose puId matches no entry of
        /// szPuNames, compared ignoring case. For example, lines for A, B and C with names [A, C]
        /// delete B only. The Pu is looked up through the default session, and nothing is deleted
        /// when that lookup returns null.
        /// </summary>
        public void deleteAOfflineGPS_PU_Line(string[] szPuNames)
        {
           
            bool isExistPu = true;
            string outLinePuName = null;
            foreach (Line line in m_trackLines)
            {
                isExistPu = true;
                foreach (string item in szPuNames)
                {
                    if (item.Equals(line.puId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        isExistPu = false;
                        break;
                    }
                }
                if (isExistPu)
                {
                    outLinePuName = line.puId;
                    break;
                }
            }

            if (outLinePuName != null)
            {
                CuSession.Pu pu = this.m_globalParam.garnemexSession.getPu(this.m_globalParam.garnemexSession.DefaultSession.session,
    outLinePuName);
                if (pu != null)
                {
                    deleteLine(pu);
                }
            }

        }

        /// <summary>
        /// Uses ordinal, case-sensitive ==, unlike the case-insensitive lookups elsewhere in this
        /// class, so an id that differs only in case is not found.
        /// </summary>
        public bool isPuBeTracked(string puid)
        {
            foreach (Line line in m_trackLines)
            {
                if (line.puId == puid) return true;
            }
            return false;
        }

        #region 设置地图是否可点选执法仪
        //是否启动用户单击执法仪并将消息推送到js
        public int EnableSelectPu(bool isEnable)
        {
            // Returns -1 without any view. Otherwise it calls BVMapUpdate on the main view with a
            // (-200, -200) point, -1, and 1 to enable or 2 to disable, and returns the engine
            // result.
            if (this.m_mapReviewPanel.Count <= 0)
            {
                return -1;
            }
            MapDisplayPanel panel = (MapDisplayPanel)(m_mapReviewPanel[0]);

            BVMapAdapter.BVMAP_Point pt = new BVMapAdapter.BVMAP_Point();
            pt.dLat = pt.dLng=-200;

            int isSwitch = isEnable? 1 : 2;
            int iRet = BVMapAdapter.ManagedLayer_BVMapUpdate(m_globalParam.bvMapHandle,panel.handle, ref pt,
                -1, isSwitch);

            BVMapAdapter.Success(iRet);
            return iRet;
        }


        /// <summary>
        /// Converts selected handles to Pu ids, skipping handles with no marker, and always reports
        /// the list, even an empty one, so the interface can clear its selection.
        /// </summary>
        private void notifySelectPuChange(List<IntPtr> szPuHandle)
        {
            PuPosPoint ppPosPoint;
            List<string> puIdList = new List<string>();
            foreach (IntPtr item in szPuHandle)
            {
                ppPosPoint=getPuPosPointByGpsPointHandle(item);
                if (ppPosPoint != null)
                {
                    puIdList.Add(ppPosPoint.pu.id);
                }
               
            }
            this.m_globalParam.cuToInterface.mapOnSelectedPuOver(puIdList);
            
        }

        private PuPosPoint getPuPosPointByGpsPointHandle(IntPtr szPuHandle)
        {
            foreach (PuPosPoint pp in m_puPosPoints)
            {
                if (pp.hPoint == szPuHandle)
                    return pp;
            }
            return null;
        }

        /// <summary>
        /// Returns IntPtr.Zero when no marker matches; AnimationOperateMarkerPointByPuid treats
        /// zero as not found.
        /// </summary>
        private IntPtr getPointHandleByPuid(string puid)
        {
            foreach (PuPosPoint pp in m_puPosPoints)
            {
                if (pp.pu.id.Equals(puid, StringComparison.CurrentCultureIgnoreCase) == true)
                    return pp.hPoint;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Forces a Pu marker's selection to isActive. onPHandleEnforce stores the inverse, and
        /// onGetPHandle then toggles it, so the animation and m_SzPuHandle end in the requested
        /// state. Unlike a multi-point click, no selection change is reported to the interface. It
        /// returns -1 when the Pu has no marker.
        /// </summary>
        public int AnimationOperateMarkerPointByPuid(bool isActive, string puid)
        {
            IntPtr hPoint = getPointHandleByPuid(puid);
            if (hPoint == IntPtr.Zero)
            {
                return -1;
            }
            onPHandleEnforce(hPoint,isActive);
            return 0;
        }
        #endregion 设置地图可点选执法仪
    }
}
