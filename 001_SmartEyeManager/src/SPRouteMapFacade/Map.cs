/*
 * Wraps one native map control hosted in a WinForms control. The constructor registers OnEvent
 * with the SDK, creates the map on the control's window, and hands the map handle and event
 * callbacks back through CMapHandleInfo. OnEvent then splits incoming SDK events: it raises
 * MapEvents for this map's handle and passes all others to the external callback. Fold lines are
 * drawn through the native map and tracked in MAPLineManagerCmd, while their points are mirrored
 * into MapPathAPP objects. Extending a line appends one point locally, then deletes and recreates
 * the whole line. A single GPS marker is added, moved or removed through the handle kept in
 * pMarkPoint.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SPRouteMapFacade.SPRouteMap;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static SmartEyeManager.BVManager;
using SelraRix;
namespace SPRouteMapFacade
{
    public class Map
    {
        /// <summary>
        /// Shared by every Map instance: each constructor replaces it with the handle returned for
        /// its own OnEvent callback. Map creation, the line manager and SetCenterPoint all use
        /// whatever value was stored last.
        /// </summary>
        static IntPtr MapRouteSDKHandle = IntPtr.Zero;
        //地图控件组件句柄
        private IntPtr _handle = IntPtr.Zero;

        public IntPtr Handle
        {
            get { return _handle; }
        }

        private Control _mapControl;
        private string _mapName = "";

        //线路管理模块
        MapRegionManageCMD _mapRegionManageCmd = new MapRegionManageCMD();

        private MAPLineManagerCmd _mapLineManager;

        public MAPLineManagerCmd MapLineManagerCmd
        {
            get { return _mapLineManager; }
        }

        /// <summary>
        /// Copy of the map handle that OnEvent uses to tell this map's events from others. It stays
        /// zero when map creation fails, so every event then goes to onCheckEvent.
        /// </summary>
        private IntPtr checkMapHandle = IntPtr.Zero;


        //地图事件处理 
        //地图事件内部对象
        public event MapEvent.MAPEventHandle MapEvents;

        //地图事件外部回调对象
        public BVMapAdapter.OnEvent onCheckEvent;
        /// <summary>
        /// Order matters here: the SDK handle must exist before InitMap creates the map, and the
        /// line manager needs both handles. If creation fails, a message box is shown and the
        /// constructor returns early. That leaves MapLineManagerCmd null, RouteMapHandle unassigned
        /// and onCheckEvent unset.
        /// </summary>
        public Map(Control mapControl, string mapName, ref CMapHandleInfo mapHandleInfo)
        {
            MapRouteSDKHandle = MAPSDKHandle.GetMapHandle(OnEvent);
            _mapControl = mapControl;
            _mapName = mapName;
            // The caller's info receives this instance's dispatcher even when map creation fails
            // afterwards.
            mapHandleInfo.onRouteEvent = OnEvent;
            if (!this.InitMap())
            {
                MessageBox.Show("创建地图失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ///线路初始化

            _mapLineManager = new MAPLineManagerCmd(MapRouteSDKHandle, this.Handle);

            checkMapHandle = mapHandleInfo.RouteMapHandle = _handle;
            onCheckEvent = mapHandleInfo.onEvent;
        }

        /// <summary>
        /// Events whose handle matches this map are decoded by MapEvent.AnalyzeMapMsg and raised
        /// through MapEvents. Any other handle is passed unchanged to onCheckEvent and its result
        /// returned. The method returns 0 when no external callback is set and after raising
        /// MapEvents.
        /// </summary>
        int OnEvent(IntPtr handle, int handleType, int eventType, IntPtr message)
        {
            if (handle != checkMapHandle)
            {
                if (onCheckEvent == null)
                {
                    return 0;
                }
                return onCheckEvent(handle, handleType, eventType, message);
            }
            SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData.MAPEventData mapEventData = MapEvent.AnalyzeMapMsg(handleType, eventType, message);
            if (MapEvents != null)
            {
                MapEvents(handle, mapEventData);
            }
            return 0;
        }

        MapRegionManageAPP _mapRegionManageApp = new MapRegionManageAPP();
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
        bool InitMap()
        {
            if (_mapControl != null)
            {
                // 控件窗口就绪 创建MAP对象
                // get control handle
                IntPtr hWnd = _mapControl.Handle;

                //create map component
                byte[] szPath = System.Text.Encoding.UTF8.GetBytes(this._mapName);
                // Reading Control.Handle above creates the window if it does not exist yet. The
                // map name is passed as UTF-8 bytes and the new map handle is written into
                // _handle. A return of 0 means success; any other code goes to BVSDKAdapter.FAILED
                // and the method reports false.
                int iFunRet = BVMapAdapter.ManagedLayer_BVMapCreate(MapRouteSDKHandle, ref _handle, hWnd, szPath);
                if (iFunRet == 0)
                {
                    return true;
                }
                else
                {
                    BVSDKAdapter.FAILED(iFunRet);
                    return false;
                }
            }
            // Reached only when no control was given; the SDK is not called at all.
            return false;
        }


        /// <summary>
        /// 创建折曲
        /// </summary>
        /// <param name="id">线路id</param>
        /// <param name="name">线路名称</param>
        /// <param name="lineBaseAttribute">折线属性</param>
        /// <param name="pointList">折线坐标点列表</param>
        /// <returns>TURE 成功 FALSE失败</returns>
        public bool CreateFoldLine(string id, string name, MAPLineBaseAttribute lineBaseAttribute, List<PointMapping> pointList)
        {
            // Builds the drawn point list. Each point uses its map coordinate unless both map
            // latitude and longitude are exactly 0, in which case its GPS coordinate is used.
            // Example: MapPoint (0, 0) with GpsPoint (30.5, 120.1) contributes (30.5, 120.1).
            List<MAPPoint> pointMapList = new List<MAPPoint>();

            //折线经纬度坐标小数点后6位
            foreach (PointMapping point in pointList)
            {
                if (0 == point.MapPoint.Lat && 0 == point.MapPoint.Lng)
                {
                    pointMapList.Add(point.GpsPoint);
                }
                else
                {
                    pointMapList.Add(point.MapPoint);
                }
            }

            // The line is created on this map's handle with the caller's id, name and base
            // attributes.
            MAPLineInfo lineInfo = new MAPLineInfo(this._handle, id, name, 255, lineBaseAttribute);
            MAPLineParam lineParam = new MAPLineParam(pointMapList);
            try
            {
                MAPFoldLine foldLine = new MAPFoldLine(lineInfo, lineParam);
                // Only a line the SDK reports as created is registered with the line manager;
                // otherwise control falls through to return false.
                if (foldLine.IsCreateLineSuss == true)
                {
                    _mapLineManager.AddMapLine(foldLine);


                    //Update Mapapp (local)
                    MapPathAPP mapPathAppUpdate = null;
                    // If MapRegionManageApp holds a path with this id, every input point is
                    // appended to it as well. A missing path does not make the call fail.
                    if (MapRegionManageApp.GetMapLinePath(id, out mapPathAppUpdate))
                    {
                        for (int pointIndex = 0; pointIndex < pointList.Count; ++pointIndex)
                        {
                            mapPathAppUpdate.AddPoint(pointList[pointIndex]);
                        }
                    }
                   
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from creating or registering the line are printed with their stack
                // trace in dark red. The previous console colour is then restored and false is
                // returned.
                ConsoleColor color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex.Message + ex.StackTrace);
                Console.ForegroundColor = color;
            }

            return false;
        }


        /// <summary>
        /// 扩展折线点列
        /// </summary>
        /// <param name="lineID">线路id</param>
        /// <param name="point">扩展的坐标点</param>
        /// <returns>TURE 成功 FALSE失败</returns>
        public bool ExtendFoldLine(string lineID, PointMapping point)
        {
            // Needs both the drawn line and the local path for the id; if either is missing, the
            // method returns false with nothing changed.
            MAPFoldLine foldLine = _mapLineManager.GetMapLine(lineID);

            MapPathAPP mapPath = null;
            if (!MapRegionManageApp.GetMapLinePath(lineID, out mapPath))
            {
                return false;
            }
            if (null == foldLine)
            {
                return false;
            }

            //Update Local data
            mapPath.AddPoint(point);
            // The point is appended to the local path first, so it stays there even if the delete
            // or the recreate fails. The line is then rebuilt from the path's full point list with
            // the old line's base attributes. The recreate runs only after a successful delete.
            if (this.DeleteMapLine(lineID) && this.CreateFoldLine(mapPath.ID, mapPath.Name, foldLine.Info.BaseAttribute, mapPath.PointList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for an id the line manager does not know; otherwise returns the manager's
        /// own delete result.
        /// </summary>
        public bool DeleteMapLine(string lineID)
        {
            MAPFoldLine foldLine = this._mapLineManager.GetMapLine(lineID);
            if (null == foldLine)
            {
                return false;
            }
            if (this._mapLineManager.DeleteMapLine(lineID))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 规划路线专用
        /// </summary>
        /// <param name="lineID">折线id</param>
        /// <param name="point">经纬度</param>
        /// <param name="currentCtrlMapRegion">当前区域</param>
        /// <returns></returns>
        public bool RoutePlanExtendFoldLine(string lineID, PointMapping point, MapRegionAPP currentCtrlMapRegion)
        {
            // Uses the same delete-and-recreate scheme as ExtendFoldLine, but takes the path from
            // the given region's path manager instead of MapRegionManageApp. The point is added
            // through a second GetPath lookup with the same id before the line is removed.
            MapPathAPP pathApp = currentCtrlMapRegion.MapPathAppManage.GetPath(lineID);
            if (pathApp == null)
            {
                return false;
            }
            MAPFoldLine foldLine = this._mapLineManager.GetMapLine(lineID);
            if (null == foldLine)
            {
                return false;
            }
            MapPathAPP mapRegionPathList = currentCtrlMapRegion.MapPathAppManage.GetPath(lineID);
            //Update Local data
            mapRegionPathList.AddPoint(point);
            if (this.DeleteMapLine(lineID))
            {
                // The recreated line's name is built from the path name and the region Version;
                // for example, name "A" and Version 3 give " name:A width:3". The id and point
                // list come from the path.
                if (this.CreateFoldLine(pathApp.ID, " name:" + pathApp.Name + " width:" + currentCtrlMapRegion.Version, foldLine.Info.BaseAttribute, pathApp.PointList))
                {
                    return true;
                }

            }
            return false;
        }


        /// <summary>
        /// 设置地图的中心点
        /// </summary>
        /// <param name="centerPoint">需要定位的地理位置点</param>
        public void SetCenterPoint(MAPPoint centerPoint)
        {
            // Coordinates are converted to double for the native point struct. The update call
            // takes both the shared SDK handle and this map's handle.
            BVMapAdapter.BVMAP_Point mapCenter = new BVMapAdapter.BVMAP_Point();
            mapCenter.dLat = Convert.ToDouble(centerPoint.Lat);
            mapCenter.dLng = Convert.ToDouble(centerPoint.Lng);
            BVMapAdapter.BVMapUpdate_Adapter(MapRouteSDKHandle, this.Handle, ref mapCenter);
        }

        /// <summary>
        /// Native handle of the single marker this map shows. Zero means no marker is on the map,
        /// so the next ShowMarkPoint adds one instead of moving it.
        /// </summary>
        IntPtr pMarkPoint = IntPtr.Zero;
        public void ShowMarkPoint(MAPPoint markPoint)
        {
            BVMapAdapter.BVMAP_PointParam stPointParamIn = new BVMapAdapter.BVMAP_PointParam();
            // The marshalled struct size goes into iSize before the struct is passed by reference
            // to either the add or the update call.
            stPointParamIn.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            stPointParamIn.stPoint = new BVMapAdapter.BVMAP_Point()
            {
                dLng = Convert.ToDouble(markPoint.Lng),
                dLat = Convert.ToDouble(markPoint.Lat)
                
            };

            if (pMarkPoint == IntPtr.Zero)
            {
                // On the first call the marker gets a fresh GUID as both id and name, and a 48 by
                // 48 picture anchored at (0, 0). The icon file is data\mapIcon\PuGPS.png under the
                // directory of the running executable. The add call writes the new marker handle
                // into pMarkPoint; a failed add shows a localized error box.
                BVMapAdapter.BVMAP_PointInfo stPointInfo = new BVMapAdapter.BVMAP_PointInfo();
                stPointInfo.iSize = Marshal.SizeOf(stPointInfo);
                stPointInfo.pMap = this.Handle;
                stPointInfo.sID = Guid.NewGuid().ToString();
                stPointInfo.sName = stPointInfo.sID;

                stPointInfo.szPicture.iAnchorX = stPointInfo.szPicture.iAnchorY = 0;
                stPointInfo.szPicture.iHeight = stPointInfo.szPicture.iWidth = 48;

                stPointInfo.szPicture.sPicture = Process.GetCurrentProcess().MainModule.FileName.Substring(0, Process.GetCurrentProcess().MainModule.FileName.LastIndexOf('\\'))+ @"\data\mapIcon\PuGPS.png";

                //添加点,返回点句柄
                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapAddPoint(this.Handle, ref pMarkPoint, ref stPointInfo, ref stPointParamIn, 0)))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG","添加标识失败"),
                        MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }
            else
            {
                // Later calls only move the existing marker to the new position; a failure shows a
                // localized error box.
                if (!BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapUpdatePoint(this.Handle, pMarkPoint, ref stPointParamIn)))
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG","移动标识失败"),
                        MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }

            return;
        }

        public void HideMarkPoint()
        {
            // Resetting the handle after the delete lets the next ShowMarkPoint add a new marker.
            if (pMarkPoint != IntPtr.Zero)
            {
                BVMapAdapter.ManagedLayer_BVMapDelPoint(this.Handle, pMarkPoint);
                pMarkPoint = IntPtr.Zero;
            }

        }

    }
}
