/*
 * Wraps one native map window created through the BVMapAdapter SDK and keeps its drawn fold lines
 * and closed areas in step with path records held in MapRegionManageApp. The constructor obtains
 * the SDK handle with a callback bound to OnEvent, creates the map on the given control, and
 * writes the map handle and callback back into the caller's CMapHandleInfo. Native callbacks
 * carrying this map's handle are parsed and raised through MapEvents; any other callback is passed
 * on to the caller's route delegate. Each line or area edit first updates a path record, then
 * deletes the native line and recreates it from that record's point list rather than patching it
 * in place. A single movable marker and caller-owned custom points are added and removed through
 * native point handles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static SelraRix.BVMapAdapter;
using SelraRix;
using SPRouteMapFacade.SPRouteMap;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo;

namespace SPRouteMapFacade
{
    public class Map
    {
        #region 类成员
        #region 类成员变量
        /// <summary>
        /// Static, so every Map instance shares it, and each constructor overwrites it with the
        /// handle returned for that instance's callback; all native calls here pass it as the SDK
        /// handle.
        /// </summary>
        static IntPtr MapSDKHandle = IntPtr.Zero;	                                //地图SDK句柄
        /// <summary>
        /// Filled by ManagedLayer_BVMapCreate through ref in InitMap; stays IntPtr.Zero if creation
        /// fails, and is passed as the owning map to every line and point created later.
        /// </summary>
        IntPtr _handle = IntPtr.Zero;												//地图句柄

        /// <summary>
        /// Its window handle becomes the parent of the native map, so InitMap refuses to run when
        /// it is null.
        /// </summary>
        System.Windows.Forms.Control _mapControl;					                //地图控件
        /// <summary>
        /// Passed to the native create call as UTF-8 bytes.
        /// </summary>
        string _mapName = "";								                        //地图名称
        /// <summary>
        /// Assigned only after InitMap succeeds, so it is still null if the constructor returns
        /// early on failure.
        /// </summary>
        private MAPLineManagerCmd _mapLineManager;                                  //折线管理器                                          
        private MapRegionManageCMD _mapRegionManageCmd = new MapRegionManageCMD();  //区域管理器

        /// <summary>
        /// Copy of the map handle that OnEvent compares against to decide whether a callback
        /// belongs to this map or must be forwarded.
        /// </summary>
        IntPtr checkMapHandle = IntPtr.Zero;

        /// <summary>
        /// Source of the path records that CreateFoldLine, CreateAreaLine and the edit methods read
        /// and update; the setter lets a caller swap in another manager, which changes where all of
        /// those lookups go.
        /// </summary>
        private MapRegionManageAPP _mapRegionManageApp = new MapRegionManageAPP();


        #endregion
        #endregion

        public MAPLineManagerCmd MapLineManagerCmd
        {
            get
            {
                return _mapLineManager;
            }
        }

        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
        }
        public MapRegionManageAPP MapRegionManageApp
        {
            get
            {
                return _mapRegionManageApp;
            }
            set
            {
                _mapRegionManageApp = value;
            }
        }
        public MapRegionManageCMD MapRegionManageCmd
        {
            get
            {
                return _mapRegionManageCmd;
            }
        }
        #region 构造&析构函数
        //构造函数
        public Map(
            System.Windows.Forms.Control mapControl
            , string mapName
            , ref SmartEyeManager.BVManager.CMapHandleInfo mapHandleInfo)
        {
            // The SDK handle must exist before InitMap, which passes it to the native create call.
            MapSDKHandle = MAPSDKHandle.GetMapHandle(
                new SelraRix.BVMapAdapter.OnEvent(OnEvent));

            _mapControl = mapControl;
            _mapName = mapName;

            // Gives the caller a delegate bound to this instance's OnEvent so its own code can
            // route SDK callbacks here.
            mapHandleInfo.onEvent = new SelraRix.BVMapAdapter.OnEvent(OnEvent);
            // On failure a message box is shown and the constructor returns early, leaving the
            // line manager null, checkMapHandle zero and no forwarding delegate set.
            if (!InitMap())
            {
                System.Windows.Forms.MessageBox.Show("创建地图失败", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            // Built with both handles so the line manager can create and delete native lines on
            // this map.
            _mapLineManager = new MAPLineManagerCmd(MapSDKHandle, Handle); 
            // Publishes the new map handle to the caller and records it for callback routing in
            // one assignment.
            checkMapHandle = mapHandleInfo.MapHandle = _handle;

            // Callbacks for handles other than this map are handed to this delegate in OnEvent.
            onCheckEvent = mapHandleInfo.onRouteEvent;           

        }



        #endregion


        #region 地图处理事件

        //回调地图消息
        private void Map_MapEvents(IntPtr sender, SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData.MAPEventData e)
        {
            // Appends one record per event to a text file, opened and closed on every call.
            using(System.IO.StreamWriter sw = new System.IO.StreamWriter(@"C:\MapFacade.txt", true))
            {
                // The header line carries time, sender, handle type, event type and message count;
                // the switch below appends per-message detail.
                string str = string.Format("Time:[{0}] Sender: {1}, MapHandleType:{2}, MapEventType:{3}, MSGCount: {4}\n",
                    DateTime.Now.ToString(), sender, e.MapHandleType, e.MapEventInfo.MapEventType, e.MapEventInfo.MSGList.Count);


                // Detail is added only when there is at least one message; otherwise only the
                // header is written.
                if (e.MapEventInfo.MSGList != null && e.MapEventInfo.MSGList.Count > 0)
                {
                    switch (e.MapEventInfo.MapEventType)
                    {
                        // A left click adds nothing beyond the header line.
                        case MAPEventType.BVMAP_EVENT_TYPE_LCLICK: //左键单击消息

                            break;
                        // Right click, double click and mouse move each treat every message as a
                        // MAPPoint and add one "(lng, lat)" line per point.
                        case MAPEventType.BVMAP_EVENT_TYPE_RCLICK://右键单击消息
                            foreach (var item in e.MapEventInfo.MSGList)
                            {
                                str += String.Format("({0}, {1})\n", ((MAPPoint)item).Lng, ((MAPPoint)item).Lat);
                            }
                            break;
                        case MAPEventType.BVMAP_EVENT_TYPE_UNKNOWN://未知的事件
                            str += "未知事件";
                            break;
                        case MAPEventType.BVMAP_EVENT_TYPE_DCLICK://双击消息
                            foreach (var item in e.MapEventInfo.MSGList)
                            {
                                str += String.Format("({0}, {1})\n", ((MAPPoint)item).Lng, ((MAPPoint)item).Lat);
                            }
                            break;
                        case MAPEventType.BVMAP_EVENT_TYPE_MOUSEMOVE://鼠标移动消息 
                            foreach (var item in e.MapEventInfo.MSGList)
                            {
                                str += String.Format("({0}, {1})\n", ((MAPPoint)item).Lng, ((MAPPoint)item).Lat);
                            }
                            break;
                        // Drag messages are treated as MAPDrag, and each adds its end flag and
                        // current point, for example "IsEndDrag:True, CurrentPoint(116.3, 39.9)".
                        case MAPEventType.BVMAP_EVENT_TYPE_DRAG://地图拖动消息
                            foreach(var item in e.MapEventInfo.MSGList)
                            {
                                str += String.Format("IsEndDrag:{0}, CurrentPoint({1}, {2})\n", ((MAPDrag)item).IsEndDrag, 
                                    ((MAPDrag)item).CurrentPoint.Lng, ((MAPDrag)item).CurrentPoint.Lat);
                            }
                            break;
                        case MAPEventType.BVMAP_EVENT_TYPE_MAPINI://数据为空
                            str += "MapIni 数据为空\n";
                            break;
                        case MAPEventType.BVMAP_EVENT_TYPE_RESERVED://后续值保留库内部使用
                            str += "后续值保留库内部使用\n";
                            break;
                        // Any event type not listed gets a generic note rather than being skipped.
                        default:
                            str += "其它事件\n";
                            break;
                    }
                }
                sw.WriteLine(str);
            }
        }

        /// <summary>
        /// Fallback receiver for SDK callbacks on handles other than this map; when it is null
        /// those callbacks are answered with 0.
        /// </summary>
        public SelraRix.BVMapAdapter.OnEvent onCheckEvent;
        /// <summary>
        /// Entry point the SDK calls for map events. A callback whose handle matches checkMapHandle
        /// is parsed by MapEvent.AnalyzeMapMsg and raised to MapEvents subscribers, and the method
        /// returns 0. Any other handle is forwarded to onCheckEvent, whose return value is passed
        /// back to the SDK.
        /// </summary>
        private int OnEvent(IntPtr handle, int handleType, int eventType, IntPtr message)
        {
            if (handle == checkMapHandle)
            {
                SPMAPEventData.MAPEventData mapData = MapEvent.AnalyzeMapMsg(handleType, eventType, message);
                // With no subscribers the message is still parsed but then dropped.
                if (MapEvents != null)
                {
                    MapEvents(handle, mapData);
                }
            }
            else
            {
                if (onCheckEvent == null)
                {
                    return 0;
                }
                return onCheckEvent(handle, handleType, eventType, message);
            }
            return 0;
        }

        #endregion
        #region 外部事件处理
        /// <summary>
        /// Raised from OnEvent with the native handle and the parsed event data for this map only.
        /// </summary>
        public event MapEvent.MAPEventHandle MapEvents;//外部事件
        #endregion
        //初始化地图
        private bool InitMap()
        {
            // Without a control there is no parent window, so creation is refused before any
            // native call.
            if (_mapControl == null)
            {
                return false;
            }

            byte[] name = System.Text.Encoding.UTF8.GetBytes(_mapName);

            // On success the SDK writes the new map handle into _handle through the ref argument.
            int iRet = ManagedLayer_BVMapCreate(MapSDKHandle, ref _handle, _mapControl.Handle, name);
            if (iRet != 0)
            {
                // A nonzero code is passed to BVSDKAdapter.FAILED and creation is reported as
                // failed.
                SelraRix.BVSDKAdapter.FAILED(iRet);
                return false;
            }

            return true;
        }

        // 创建折线
        public bool CreateFoldLine(string id, string name, MAPLineBaseAttribute lineBaseAttribute, List<PointMapping> pointList)
        {
            // Each input point is drawn at its map coordinate unless both map latitude and
            // longitude are exactly 0, in which case its GPS coordinate is used. For example
            // MapPoint (0, 0) with GpsPoint (116.3, 39.9) is drawn at (116.3, 39.9), while
            // MapPoint (116.31, 39.91) is drawn as given.
            List<MAPPoint> point_list = new List<MAPPoint>();
            foreach (PointMapping item in pointList)
            {
                if (0 == item.MapPoint.Lat && 0 == item.MapPoint.Lng)
                {
                    point_list.Add(item.GpsPoint);
                }
                else
                {
                    point_list.Add(item.MapPoint);
                }
            }

            // The line is bound to this map's handle; the BaseAttribute passed here is read back
            // by the edit methods when they redraw the line.
            MAPLineInfo mapLineInfo = new MAPLineInfo(_handle, id, name, 255, lineBaseAttribute);
            MAPLineParam mapLineParam = new MAPLineParam(point_list);

            try
            {
                // Creating a MAPFoldLine draws it natively; IsCreateLineSuss reports whether that
                // worked, and only then is the line registered with the manager.
                MAPFoldLine myLine = new MAPFoldLine(mapLineInfo, mapLineParam);
                if (myLine.IsCreateLineSuss)
                {
                    _mapLineManager.AddMapLine(myLine);
                    MapPathAPP mapLineRegion = null;
                    //增加根区域的region
                    if (this.MapRegionManageApp.GetMapLinePath(id, out mapLineRegion))
                    {
                        for (int i = 0; i < pointList.Count; i++)
                        {
                            mapLineRegion.AddPoint(pointList[i]);
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions during creation are printed to the console in dark red, the previous
                // colour is restored, and the method falls through to false.
                ConsoleColor old = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex.Message + ex.StackTrace);
                Console.ForegroundColor = old;
            }

            return false;
        }

        //伴随一键规划功能的折线追加点接口
        public bool RoutePlanExtendFoldLine(string lineID, PointMapping point,MapRegionAPP currentCtrlMapRegion)
        {
            // The path is looked up in the region passed by the caller rather than in
            // MapRegionManageApp, and the method stops early if either that path or the drawn line
            // is missing.
            MapPathAPP mapRegion_line = currentCtrlMapRegion.MapPathAppManage.GetPath(lineID);
            if (mapRegion_line == null)
            {
                return false;
            }
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }
            // The drawn line's style is kept so the recreated line looks the same.
            MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;

            MapPathAPP myregion = currentCtrlMapRegion.MapPathAppManage.GetPath(lineID);
            // The new point goes into the path record first, so the redraw below uses the full
            // extended list.
            myregion.AddPoint(point);
            // The old line must be deleted before recreating under the same id; if the delete
            // fails nothing is redrawn and false is returned even though the record already holds
            // the new point.
            if (DeleteMapLine(lineID))
            {
                //创建的内容就是有序的了
                if (CreateFoldLine(myregion.ID, myregion.Name, polyLineBaseAttribute, myregion.PointList))
                {
                    return true;
                }
            }
            return false;
        }

        //折线追加点
        public bool ExtendFoldLine(string lineID, PointMapping point)
        {
            // Same append-delete-recreate sequence as RoutePlanExtendFoldLine, but the path record
            // comes from MapRegionManageApp; both the record and the drawn line must exist.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            MapPathAPP mapRegion_line = null;
            if (!MapRegionManageApp.GetMapLinePath(lineID, out mapRegion_line))
            {
                return false;
            }
            if (currMapLine == null)
            {
                return false;
            }

            mapRegion_line.AddPoint(point);
            if (DeleteMapLine(lineID))
            {
                //创建的内容就是有序的了
                if (CreateFoldLine(mapRegion_line.ID, mapRegion_line.Name, currMapLine.Info.BaseAttribute, mapRegion_line.PointList))
                {
                    return true;
                }
            }
            return false;            
        }

        // 修改折线的点
        public bool ModFoldLinePoint(string lineID, MAPPoint oldPoint_gps, MAPPoint newPoint_gps)
        {
            // Updates one point of a fold line and redraws the whole line from the path record.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }
            MapPathAPP mapRegion_line = null;
            if (!MapRegionManageApp.GetMapLinePath(currMapLine.Info.ID, out mapRegion_line))
            {
                return false;
            }
            //设置原来的内容
            mapRegion_line.ModPoint(oldPoint_gps, newPoint_gps);

            //重绘点
            List<BVMAP_Point> point_list = new List<BVMAP_Point>();
            BVMAP_Point point = new BVMAP_Point();
            point.dLat = Convert.ToDouble(newPoint_gps.Lat);
            point.dLng = Convert.ToDouble(newPoint_gps.Lng);
            point_list.Add(point);

            // Built from the new point in both positions, so the redraw draws the new coordinate
            // whether CreateFoldLine picks the map or the GPS field.
            PointMapping mynewMapping= new PointMapping(newPoint_gps,newPoint_gps);
            List<PointMapping> pointMappingList = new List<PointMapping>();
            // Every entry whose GPS point equals the new point is replaced by that mapping, and
            // all entries, changed or not, are copied in order into the list used for the redraw.
            for (int index = 0; index < mapRegion_line.PointList.Count; index++)
			{
                if (mapRegion_line.PointList[index].GpsPoint.Equals(newPoint_gps))
                {
                    mapRegion_line.PointList[index] = mynewMapping;
                }
                pointMappingList.Add(mapRegion_line.PointList[index]);
		    }
            
             
               
            //变更内容
            string id = currMapLine.Info.ID;
            string name = currMapLine.Info.Name;
            MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;

            // Delete and recreate results are not checked; the method returns true once the record
            // has been found and updated.
            DeleteMapLine(id);//重绘点
            CreateFoldLine(id, name, polyLineBaseAttribute, pointMappingList);

            return true;
        }

        //根据lineID删除线路
        public bool DeleteMapLine(string lineID)
        {
            // Checks the manager first so an unknown id returns false without asking the manager
            // to delete it.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }

            return _mapLineManager.DeleteMapLine(lineID);
        }

        //删除线路中某一点
        public bool DeleteFoldLinePoint(string lineID, MAPPoint delPoint_GpsPoint)
        {
            // Removes one GPS point from a fold line and redraws it, or removes the line entirely
            // when it held a single point.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }

            List<PointMapping> length_list = new List<PointMapping>();
            // This overload returns the record directly, or null when no path exists for the
            // line's id.
            MapPathAPP mapRegion_line = MapRegionManageApp.GetMapLinePath(currMapLine.Info.ID);
            if (mapRegion_line == null)
            {
                return false;
            }

            // With one point left, removing it leaves nothing to draw, so the line is deleted and
            // true is returned.
            if (1 == mapRegion_line.PointList.Count)
            {//规划路线
                mapRegion_line.DelPoint(delPoint_GpsPoint);
                this.DeleteMapLine(lineID);
                return true;

            }
            else
            {
                // The point is removed from the record first; the remaining entries are copied so
                // the redraw does not read the record's own list.
                mapRegion_line.DelPoint(delPoint_GpsPoint);

                foreach (var item in mapRegion_line.PointList)
                {
                    length_list.Add(item);
                }
                // If no points remain, false is returned and the existing line is left on the map.
                if (length_list.Count == 0)
                {
                    return false;
                }
                MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;
                DeleteMapLine(lineID); //重绘点

                // The redrawn line keeps the old style except for its colour, which is set to
                // green.
                polyLineBaseAttribute.LineColor = MAPLineColor.BVMAP_COLOR_GREEN;
                // The recreate result is ignored; true is returned whenever this branch is
                // reached.
                CreateFoldLine(currMapLine.Info.ID, currMapLine.Info.Name, polyLineBaseAttribute, length_list);

            }
            return true;
        }

        #region 区域处理接口
        // 创建区域
        public bool CreateAreaLine(string id, string name, MAPLineBaseAttribute lineBaseAttribute, List<PointMapping> pointList)
        {
            // Same per-point choice as CreateFoldLine: map coordinate unless it is exactly (0, 0),
            // then the GPS coordinate.
            List<MAPPoint> point_list = new List<MAPPoint>();
            foreach (PointMapping item in pointList)
            {
                if (0 == item.MapPoint.Lat && 0 == item.MapPoint.Lng)
                {
                    point_list.Add(item.GpsPoint);
                }
                else
                {
                    point_list.Add(item.MapPoint);
                }
            }

            // An empty list returns false before anything is drawn.
            if (pointList.Count < 1)
            {
                return false;
            }

            // The first point is appended again to close the ring, so points A, B, C are drawn as
            // A, B, C, A; the path record below still receives only the original entries.
            if (0 == pointList[0].MapPoint.Lat && 0 == pointList[0].MapPoint.Lng)
            {
                point_list.Add(pointList[0].GpsPoint);
            }
            else
            {
                point_list.Add(pointList[0].MapPoint);
            }

            MAPLineInfo mapLineInfo = new MAPLineInfo(_handle, id, name, 255, lineBaseAttribute);

            MAPLineParam mapLineParam = new MAPLineParam(point_list);
            // Set to 1 here, whereas CreateFoldLine leaves this field unset; otherwise both draw
            // through MAPFoldLine.
            mapLineParam.PloyType = 1;



            try
            {
                // As with fold lines, the area is registered with the manager and its path record
                // filled only when native creation succeeds.
                MAPFoldLine myArea = new MAPFoldLine(mapLineInfo, mapLineParam);
                if (myArea.IsCreateLineSuss)
                {
                    _mapLineManager.AddMapLine(myArea);
                    MapPathAPP mapRegion_line = null;
                    //增加根区域的region
                    if (MapRegionManageApp.GetMapLinePath(id, out mapRegion_line))
                    {
                        for (int i = 0; i < pointList.Count; i++)
                        {
                            mapRegion_line.AddPoint(pointList[i]);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                ConsoleColor old = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex.Message + ex.StackTrace);
                Console.ForegroundColor = old;
            }
            return false;
        }

        //区域追加点
        public bool ExtendAreaLine(string lineID, PointMapping point)
        {
            // Unlike ExtendFoldLine this also requires a nonzero native handle on the drawn area
            // before appending.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }

            if (currMapLine.Handle == IntPtr.Zero)
            {
                return false;
            }

            MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;
            MapPathAPP mapRegion_line = null;
            // The point goes into the record before the redraw; with no record the method returns
            // false without changing anything.
            if (MapRegionManageApp.GetMapLinePath(lineID, out mapRegion_line))
            {
                mapRegion_line.AddPoint(point);
            }
            else
            {
                return false;
            }

            // The area is deleted and recreated from the record's full list, and CreateAreaLine
            // closes the ring again from the new list.
            if (DeleteMapLine(mapRegion_line.ID))
            {
                //创建的内容就是有序的了
                if (CreateAreaLine(mapRegion_line.ID, mapRegion_line.Name, polyLineBaseAttribute, mapRegion_line.PointList))
                {
                    return true;
                }
            }
            return false;
        }

        //删除区域中某一点
        public bool DeleteAreaLinePoint(string lineID, MAPPoint delPoint_GpsPoint)
        {
            // Removes one GPS point from an area and redraws it, following the same rules as
            // DeleteFoldLinePoint.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }

            List<PointMapping> length_list = new List<PointMapping>();
            MapPathAPP mapRegion_line = MapRegionManageApp.GetMapLinePath(currMapLine.Info.ID);
            if (mapRegion_line == null)
            {
                return false;
            }

            // Removing the only point leaves nothing to draw, so the area is deleted and true is
            // returned.
            if (1 == mapRegion_line.PointList.Count)
            {//规划路线
                mapRegion_line.DelPoint(delPoint_GpsPoint);
                this.DeleteMapLine(lineID);
                return true;
            }
            else
            {
                mapRegion_line.DelPoint(delPoint_GpsPoint);

                foreach (var item in mapRegion_line.PointList)
                {
                    length_list.Add(item);
                }

                // Two empty checks guard the same case; either way false is returned with the old
                // area still drawn.
                if (mapRegion_line.PointList.Count == 0)
                {
                    return false;
                }

                if (length_list.Count == 0)
                {
                    return false;
                }
                MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;
                DeleteMapLine(lineID); //重绘点

                // The redrawn area is forced to green while keeping the rest of its old style, and
                // its recreate result is not checked.
                polyLineBaseAttribute.LineColor = MAPLineColor.BVMAP_COLOR_GREEN;
                CreateAreaLine(currMapLine.Info.ID, currMapLine.Info.Name, polyLineBaseAttribute, length_list);
            }
            return true;
        }

        // 修改区域的点
        public bool ModAreaLinePoint(string lineID, MAPPoint oldPoint_gps, MAPPoint newPoint_gps)
        {
            // Updates one point of an area and redraws it, matching ModFoldLinePoint except that
            // the redraw goes through CreateAreaLine and is therefore closed again.
            MAPFoldLine currMapLine = _mapLineManager.GetMapLine(lineID);
            if (currMapLine == null)
            {
                return false;
            }

            MapPathAPP mapRegion_line = null;
            if (!MapRegionManageApp.GetMapLinePath(currMapLine.Info.ID, out mapRegion_line))
            {
                return false;
            }
            //设置原来到内容
            mapRegion_line.ModPoint(oldPoint_gps, newPoint_gps);

            //重绘点
            List<BVMAP_Point> point_list = new List<BVMAP_Point>();
            BVMAP_Point point = new BVMAP_Point();
            point.dLat = Convert.ToDouble(newPoint_gps.Lat);
            point.dLng = Convert.ToDouble(newPoint_gps.Lng);
            point_list.Add(point);

            //变更内容
            PointMapping mynewMapping = new PointMapping(newPoint_gps, newPoint_gps);
            List<PointMapping> pointMappingList = new List<PointMapping>();
            // Entries whose GPS point equals the new point are replaced by a mapping holding the
            // new point twice, and every entry is copied in order for the redraw.
            for (int index = 0; index < mapRegion_line.PointList.Count; index++)
            {
                if (mapRegion_line.PointList[index].GpsPoint.Equals(newPoint_gps))
                {
                    mapRegion_line.PointList[index] = mynewMapping;
                }
                pointMappingList.Add(mapRegion_line.PointList[index]);
            }

            //变更内容
            string id = currMapLine.Info.ID;
            string name = currMapLine.Info.Name;
            MAPLineBaseAttribute polyLineBaseAttribute = currMapLine.Info.BaseAttribute;

            // Results are not checked; true is returned once the record was found and updated.
            DeleteMapLine(id);//重绘点
            CreateAreaLine(id, name, polyLineBaseAttribute, pointMappingList);
            return true;
        }
        #endregion

        #region 设置中心点，和显示播放位置
        //设置点到中心

        public void SetCenterPoint(MAPPoint centerPoint)
        {
            BVMAP_Point gpsPoint = new BVMAP_Point();
            gpsPoint.dLat = Convert.ToDouble(centerPoint.Lat);
            gpsPoint.dLng = Convert.ToDouble(centerPoint.Lng);

            // Both the SDK handle and this map's handle are passed, so only this map is recentred.
            BVMapUpdate_Adapter(MapSDKHandle, Handle, ref gpsPoint);
        }

            


        //显示在地图上面
        public void ShowMarkPoint(MAPPoint markPoint)
        {
            // Keeps a single marker on the map: the first call adds it and later calls move the
            // same native point.
            BVMAP_PointParam pointParam = new BVMAP_PointParam();
            // The struct's own size is written into it before it is handed to the native call.
            pointParam.iSize = Marshal.SizeOf(typeof(BVMAP_PointParam));
            pointParam.stPoint = new BVMAP_Point();
            pointParam.stPoint.dLng = Convert.ToDouble(markPoint.Lng);
            pointParam.stPoint.dLat = Convert.ToDouble(markPoint.Lat);

            if (pMarkPoint != IntPtr.Zero)
            {
                // With a marker already present only its position is updated; a failure shows a
                // localized error box and the old position stays.
                int iRes = ManagedLayer_BVMapUpdatePoint(this.Handle, pMarkPoint,ref pointParam);
                if (!SelraRix.BVSDKAdapter.SUCCEEDED(iRes))
                {
                    SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "移动标识失败"),
                          System.Windows.Forms.MessageBoxIcon.Error);

                }
            }
            else
            {
                BVMAP_PointInfo pointInfo = new BVMAP_PointInfo();
                pointInfo.iSize = Marshal.SizeOf(pointInfo);
                pointInfo.pMap = this.Handle;
                // A fresh GUID serves as both id and name, so each newly added marker has a
                // distinct id.
                pointInfo.sID = Guid.NewGuid().ToString();
                pointInfo.sName = pointInfo.sID;
                pointInfo.szPicture.iAnchorX = pointInfo.szPicture.iAnchorY = 0;
                // The icon is drawn 48 by 48 with its anchor at offset 0, 0.
                pointInfo.szPicture.iHeight = pointInfo.szPicture.iWidth = 48;
                // The icon path is built from the folder of the running executable, so an
                // executable at D:\App\X.exe loads D:\App\data\mapIcon\PuGPS.png.
                pointInfo.szPicture.sPicture = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Substring(0, System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.LastIndexOfAny(new[] { '\\', '/' })) + "\\data\\mapIcon\\PuGPS.png";

                // The SDK writes the new point handle into pMarkPoint, which later calls use to
                // move or delete this marker.
                int iRes = ManagedLayer_BVMapAddPoint(this.Handle, ref pMarkPoint, ref pointInfo
                    , ref pointParam, 0);


                if (!SelraRix.BVSDKAdapter.SUCCEEDED(iRes))
                {
                    SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "添加标识失败"),
                          System.Windows.Forms.MessageBoxIcon.Error);

                }
            }

        }

        /// <summary>
        /// Handle of the marker owned by ShowMarkPoint and HideMarkPoint; IntPtr.Zero means no
        /// marker is shown.
        /// </summary>
        IntPtr pMarkPoint = IntPtr.Zero;
        //隐藏
        public void HideMarkPoint()
        {
            if (pMarkPoint != IntPtr.Zero)
            {
                // The delete result is not checked; the handle is reset either way so the next
                // ShowMarkPoint adds a new marker.
                ManagedLayer_BVMapDelPoint(this.Handle, pMarkPoint);
                pMarkPoint = IntPtr.Zero;
            }
        }


        /// <summary>
        /// Deletes a point whose handle the caller holds, such as one returned by
        /// AddCustomMapPoint; a zero handle returns false without a native call.
        /// </summary>
        public bool DelPointOnMap(IntPtr hPoint)
        {
            if (hPoint != IntPtr.Zero)
            {
                int iRes = ManagedLayer_BVMapDelPoint(this.Handle, hPoint);
                return SelraRix.BVSDKAdapter.SUCCEEDED(iRes);
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Adds a point with a caller-chosen id, name and icon path; on success the native handle
        /// is returned through hrPoint for a later DelPointOnMap.
        /// </summary>
        public bool AddCustomMapPoint(ref IntPtr hrPoint,string pointID, string pointName, MAPPoint point, string ico)
        {
            BVMAP_PointInfo myPointInfo = new BVMAP_PointInfo();
            BVMAP_PointParam pointParam = new BVMAP_PointParam();
            pointParam.iSize = Marshal.SizeOf(typeof(BVMAP_PointParam));
            pointParam.stPoint = new BVMAP_Point();
            pointParam.stPoint.dLng = Convert.ToDouble(point.Lng);
            pointParam.stPoint.dLat = Convert.ToDouble(point.Lat);
            myPointInfo.iSize = Marshal.SizeOf(myPointInfo);
            myPointInfo.sID = pointID;
            myPointInfo.pMap = this.Handle;
            myPointInfo.sName = pointName;
            myPointInfo.szPicture.iAnchorX = myPointInfo.szPicture.iAnchorY = 0;
            myPointInfo.szPicture.iHeight = myPointInfo.szPicture.iWidth = 48;
            myPointInfo.szPicture.sPicture = ico;



            // Uses the same 48 by 48 icon layout as ShowMarkPoint but passes 1 rather than 0 as
            // the last argument.
            int iRes = ManagedLayer_BVMapAddPoint(this.Handle, ref hrPoint, ref myPointInfo
                , ref pointParam, 1);

            // Failure shows a localized error box and returns false.
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(iRes))
            {
                SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "添加标识失败"),
                        System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
