/*
 * Hosts a map in the right pane of a split container and swaps a route-editing panel
 * (RouteManager) or a device-plan panel (DevicePlan) into the left pane. Map events are filtered
 * and forwarded to the route panel. The add-path prelude creates a fresh route-plan region. The
 * Apply button reads the pending add/modify/delete marks, marshals route paths or route plans into
 * unmanaged memory and sends them over the default GARNEMEX session, then clears every mark.
 * InitializationMap must run before any method that touches the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SelraRix;
using static SmartEyeManager.BVManager;
using SPRouteMapFacade;

namespace SmartEyeManager.RoutePlanning
{
    /// <summary>
    /// Map settings panel for route paths and device route plans; the Apply button sends pending
    /// route or plan changes through the GARNEMEX session of the shared global parameters.
    /// </summary>
    public class FormRouteMapRegion : UserControl
    {

        #region 释放资源

        /// <summary>
        /// Disposes the designer-created components only on an explicit dispose. Base disposal
        /// always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗口设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonPanelSwitch = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.isWorklabel = new System.Windows.Forms.Label();
            this.isCurrentConfigWork = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.splitContainerRoutePath = new System.Windows.Forms.SplitContainer();
            this.panelPlanCtrl = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRoutePath)).BeginInit();
            this.splitContainerRoutePath.Panel1.SuspendLayout();
            this.splitContainerRoutePath.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.buttonPanelSwitch);
            this.panel1.Controls.Add(this.buttonApply);
            this.panel1.Controls.Add(this.isWorklabel);
            this.panel1.Controls.Add(this.isCurrentConfigWork);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 33);
            this.panel1.TabIndex = 24;
            // 
            // buttonPanelSwitch
            // 
            this.buttonPanelSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPanelSwitch.Location = new System.Drawing.Point(631, 3);
            this.buttonPanelSwitch.Name = "buttonPanelSwitch";
            this.buttonPanelSwitch.Size = new System.Drawing.Size(29, 27);
            this.buttonPanelSwitch.TabIndex = 1;
            this.buttonPanelSwitch.Text = "◀";
            this.buttonPanelSwitch.UseVisualStyleBackColor = true;
            this.buttonPanelSwitch.Visible = false;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(667, 3);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 27);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "应用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // isWorklabel
            // 
            this.isWorklabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.isWorklabel.AutoSize = true;
            this.isWorklabel.Location = new System.Drawing.Point(351, 12);
            this.isWorklabel.Name = "isWorklabel";
            this.isWorklabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.isWorklabel.Size = new System.Drawing.Size(0, 12);
            this.isWorklabel.TabIndex = 12;
            this.isWorklabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // isCurrentConfigWork
            // 
            this.isCurrentConfigWork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.isCurrentConfigWork.AutoSize = true;
            this.isCurrentConfigWork.Location = new System.Drawing.Point(242, 11);
            this.isCurrentConfigWork.Name = "isCurrentConfigWork";
            this.isCurrentConfigWork.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.isCurrentConfigWork.Size = new System.Drawing.Size(101, 12);
            this.isCurrentConfigWork.TabIndex = 11;
            this.isCurrentConfigWork.Text = "配置是否已生效：";
            this.isCurrentConfigWork.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.isCurrentConfigWork.Visible = false;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label9.Location = new System.Drawing.Point(4, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 20);
            this.label9.TabIndex = 0;
            this.label9.Text = "配置中心";
            // 
            // splitContainerRoutePath
            // 
            this.splitContainerRoutePath.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerRoutePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerRoutePath.Location = new System.Drawing.Point(3, 42);
            this.splitContainerRoutePath.Name = "splitContainerRoutePath";
            // 
            // splitContainerRoutePath.Panel1
            // 
            this.splitContainerRoutePath.Panel1.AutoScroll = true;
            this.splitContainerRoutePath.Panel1.Controls.Add(this.panelPlanCtrl);
            this.splitContainerRoutePath.Size = new System.Drawing.Size(752, 384);
            this.splitContainerRoutePath.SplitterDistance = 162;
            this.splitContainerRoutePath.TabIndex = 25;
            // 
            // panelPlanCtrl
            // 
            this.panelPlanCtrl.AutoSize = true;
            this.panelPlanCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPlanCtrl.Location = new System.Drawing.Point(3, 164);
            this.panelPlanCtrl.Name = "panelPlanCtrl";
            this.panelPlanCtrl.Size = new System.Drawing.Size(0, 0);
            this.panelPlanCtrl.TabIndex = 25;
            // 
            // FormRouteMapRegion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerRoutePath);
            this.Controls.Add(this.panel1);
            this.Name = "FormRouteMapRegion";
            this.Size = new System.Drawing.Size(758, 440);
            this.Load += new System.EventHandler(this.FormRouteMapRegion_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainerRoutePath.Panel1.ResumeLayout(false);
            this.splitContainerRoutePath.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRoutePath)).EndInit();
            this.splitContainerRoutePath.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion



        /// <summary>
        /// Container for designer components; Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button buttonPanelSwitch;
        private System.Windows.Forms.Button buttonApply;
        public System.Windows.Forms.Label isWorklabel;
        private System.Windows.Forms.Label isCurrentConfigWork;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.SplitContainer splitContainerRoutePath;
        /// <summary>
        /// true展开
        /// </summary>
        public bool isPanel1Expand = true;
        /// <summary>
        /// Left-pane panel for plan controls; ClearControlData empties it.
        /// </summary>
        private System.Windows.Forms.Panel panelPlanCtrl;
        /// <summary>
        /// Handed by reference to routeManager.setMark in SetCurrentMapRegion. Its coordinates are
        /// what the modify branch of Apply sends.
        /// </summary>
        List<GARNEMEX_Path_Coord> retPointList = new List<GARNEMEX_Path_Coord>();
        GARNEMEX_Route_Path currentRoutePath = new GARNEMEX_Route_Path();

        /// <summary>
        /// Set by setRoutePathId; the modify branch of Apply uses it as the route ID.
        /// </summary>
        string lastRoutePathId = "";
        /// <summary>
        /// Filled by savePathId from the current region ID, or emptied when everything is deleted.
        /// </summary>
        public string CMSID;
        public ManagerGlobalParam m_globalParam;
        public Map map;

        //区域
        public RouteManager routeManager;
        /// <summary>
        /// Handed to routeManager.setMod by reference. A true bManagerM makes Apply send a route
        /// modification, and Apply resets it to false.
        /// </summary>
        ManagerMod manager = new ManagerMod();
        /// <summary>
        /// 设备区域配置
        /// </summary>
        public DevicePlan devicePlan;  //设备区域配置
        /// <summary>
        /// Not read or written here; only the declaration is present.
        /// </summary>
        public bool isFirstTimeOpenThePanel;		

        //线路以及点路径规划
        private MapRegionAPP _currentCtrlMapRegion;

        /// <summary>
        /// Add/modify marks for route paths; Apply reads them in the route branch and clears them
        /// at the end.
        /// </summary>
        public JudgeMark routeMark;
        /// <summary>
        /// Passed by reference to the RouteManager constructor.
        /// </summary>
        public JudgeMark ManagerMark;
        /// <summary>
        /// Pending route-plan change and its add/delete/modify marks, read by the plan branch of
        /// Apply.
        /// </summary>
        private devicePlanParam pathPlanParam;
        /// <summary>
        /// Last map event whose handle type was LINE, POINT or REGION; Map_MapEvents uses it to
        /// drop the event that follows a line or point event.
        /// </summary>
        private SPRouteMap.SPMapEvent.SPMAPEventData.MAPEventData eRecord;
        /// <summary>
        /// 1 while the route panel is shown, 2 while the device-plan panel is shown (SetDate can
        /// also set it); passed to OnMapRClick.
        /// </summary>
        private int tabSelect;
        /// <summary>
        /// Set by AddPathPlanningPrelude; the add branch of Apply finds the drawn path through its
        /// regionID and returns early while it is null.
        /// </summary>
        private AddPathPlanningPreludeParma mAddPathPlanningPreludeParma;
        /// <summary>
        /// Chooses the Apply branch: 1 for routes, 2 for route plans. A right click on the map and
        /// leftSelect set it.
        /// </summary>
        private int LeftSelect;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globalParam"></param>
        public FormRouteMapRegion(ManagerGlobalParam globalParam)
        {
            // Must run first, since the lines below use splitContainerRoutePath.
            InitializeComponent();
            m_globalParam = globalParam;
            ManagerMark = new JudgeMark();
            routeMark = new JudgeMark();
            devicePlan = new DevicePlan(m_globalParam);
            routeManager = new RouteManager(ref ManagerMark);
            if (m_globalParam.mapReviewer == null)
            {
                // Creates the shared map reviewer only when the global parameters have none yet.
                m_globalParam.mapReviewer = new MapReviewer((SelraRix.GlobalParam)m_globalParam);
            }
            // The left pane starts collapsed until a route or plan panel is shown.
            splitContainerRoutePath.Panel1Collapsed = true;
            pathPlanParam = new devicePlanParam();
            // With all three plan marks false, Apply sends no plan request until a mark is set.
            pathPlanParam.planMark.bAdd = false;
            pathPlanParam.planMark.bDel = false;
            pathPlanParam.planMark.bMod = false;
        }

        /// <summary>
        /// 初始化地图
        /// </summary>
        /// <param name="mapHandleInfo"></param>
        public void InitializationMap(ref CMapHandleInfo mapHandleInfo)
        {
            // Creates the map only once. Repeated calls keep the existing map and its single event
            // subscription.
            if (map == null)
            {
                map = new Map(splitContainerRoutePath.Panel2, "BaiduMap", ref mapHandleInfo);
                map.MapEvents += new SPRouteMap.SPMapEvent.MapEvent.MAPEventHandle(Map_MapEvents);
                // The route and plan panels draw on this same map instance.
                routeManager.Map = map;
                devicePlan.Map = map;
            }
        }

        private void Map_MapEvents(IntPtr sender, SPRouteMap.SPMapEvent.SPMAPEventData.MAPEventData e)
        {

            // On the map-initialised event, centres the map on the configured startup point, but
            // only when both coordinates differ from INVALID_POSITION. This runs before the
            // empty-message check below, so it does not depend on the event carrying points.
            if (e.MapEventInfo.MapEventType == SPRouteMap.SPMapEvent.MAPEventType.BVMAP_EVENT_TYPE_MAPINI
                && map != null
                && m_globalParam.config.StartupLatitude != Configuration.INVALID_POSITION
                && m_globalParam.config.StartupLongitude != Configuration.INVALID_POSITION)
            {
                map.SetCenterPoint(new SPRouteMap.SPMapEvent.MAPPoint(m_globalParam.config.StartupLongitude, m_globalParam.config.StartupLatitude));

            }
            // Line, point and region events are remembered. For any other handle type, if the
            // remembered event was a line or point, the record is cleared and this event is
            // dropped. Example: a LINE event, then one of another type: the second is ignored and
            // the one after it is handled normally.
            if (e.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.LINE || e.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.POINT || e.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.REGION)
            {
                eRecord = e;
            }
            else
            {
                if (eRecord != null)
                {
                    if (eRecord.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.LINE || eRecord.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.POINT)
                    {
                        eRecord = null;
                        return;
                    }
                }
            }
            // Events carrying no points stop here, before any click handling.
            if (e.MapEventInfo.MSGList == null || e.MapEventInfo.MSGList.Count == 0)
            {
                return;
            }
            switch (e.MapEventInfo.MapEventType)
            {
                // Double clicks are deliberately ignored.
                case SPRouteMap.SPMapEvent.MAPEventType.BVMAP_EVENT_TYPE_DCLICK:
                    break;
                case SPRouteMap.SPMapEvent.MAPEventType.BVMAP_EVENT_TYPE_RCLICK:
                    // A right click switches Apply to the route branch even when the click itself
                    // is then ignored.
                    LeftSelect = 1;
                    if (e.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.LINE)
                    {
                        // Right clicks on lines are not forwarded.
                        return;
                    }
                    else if (e.MapHandleType == SPRouteMap.SPMapEvent.MAPHandleType.REGION)
                    {
                        foreach (SPRouteMap.SPMapEvent.MAPPoint mapPoint in e.MapEventInfo.MSGList)
                        {
                            // Each point of a region right click goes to the route panel together
                            // with the visible tab (1 route, 2 plan).
                            routeManager.OnMapRClick(mapPoint, tabSelect);
                        }
                    }
                    break;
                case SPRouteMap.SPMapEvent.MAPEventType.BVMAP_EVENT_TYPE_LCLICK:
                    // Every point of a left click is forwarded, whatever the handle type.
                    foreach (SPRouteMap.SPMapEvent.MAPPoint mapPoint in e.MapEventInfo.MSGList)
                    {
                        routeManager.OnMapLClick(mapPoint);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 清空所有数据
        /// </summary>
        public void ClearControlData()
        {

            // Resets the plan pane, the drawn lines and both panels' data. It uses map without a
            // null check, so InitializationMap must have run.
            panelPlanCtrl.Controls.Clear();
            map.MapLineManagerCmd.ClearMapLine();
            routeManager.ClearData();
            devicePlan.clearConctrolData();
        }

        

        /// <summary>
        /// 设置新文件信息
        /// </summary>
        /// <param name="regionApp"></param>
        public void SetCurrentMapRegion(MapRegionAPP regionApp)
        {
            // A null region is ignored and the current region stays unchanged.
            if (regionApp == null)
            {
                return;
            }
            // Registers the region with the map and wipes existing lines before it becomes the
            // current one.
            map.MapRegionManageApp.AddMapRegion(regionApp);
            map.MapLineManagerCmd.ClearMapLine();
            _currentCtrlMapRegion = regionApp;
            // Only route-plan regions are pushed into the route and plan panels; other region
            // types are only registered and remembered.
            if (regionApp.RegionType == BVMapRegionType.REGION_EDIT_MAP_ROUTE_PLAN)
            {
                routeManager.SetCurrentMapRegion(regionApp);
                // Lets the route panel fill retPointList, which Apply later reads for a
                // modification.
                routeManager.setMark(ref retPointList);
                devicePlan.SetCurrentMapRegion(regionApp);
            }
        }

        internal void Clear()
        {
            // Hides mark points only when a map exists; the left pane is collapsed either way.
            if (map != null)
            {
                map.HideMarkPoint();
            }
            splitContainerRoutePath.Panel1Collapsed = true;
        }

        public void savePathId(bool isDeleteAll = false)
        {
            // Stores the collapsed state of the left pane as it stands.
            isPanel1Expand = splitContainerRoutePath.Panel1Collapsed;
            // Deleting all clears CMSID. Otherwise CMSID takes the current region ID, or keeps its
            // old value when no region has been set.
            if (isDeleteAll)
            {
                CMSID = "";
                return;
            }
            if (_currentCtrlMapRegion != null)
            {
                CMSID = _currentCtrlMapRegion.ID;
            }
        }

        /// <summary>
        /// 展示设备规划
        /// </summary>
        public void showDevicePlan()
        {
            // Expands the left pane and replaces its content with the device-plan panel. tabSelect
            // 2 marks this tab for right clicks.
            splitContainerRoutePath.Panel1Collapsed = false;
            splitContainerRoutePath.Panel1.Controls.Clear();
            splitContainerRoutePath.Panel1.Controls.Add(devicePlan);
            tabSelect = 2;
        }

        public void showRouteManager()
        {
            // Same as showDevicePlan but for the route panel; tabSelect becomes 1.
            splitContainerRoutePath.Panel1Collapsed = false;
            splitContainerRoutePath.Panel1.Controls.Clear();
            splitContainerRoutePath.Panel1.Controls.Add(routeManager);
            tabSelect = 1;
        }

        private void clrearRouteManager()
        {
            // Clears route data before re-adding the panel so the left pane shows an empty route
            // form.
            routeManager.ClearData();
            splitContainerRoutePath.Panel1.Controls.Clear();
            splitContainerRoutePath.Panel1.Controls.Add(routeManager);
        }

        /// <summary>
        /// 添加路线
        /// </summary>
        /// <param name="para"></param>
        public void AddPathPlanningPrelude(AddPathPlanningPreludeParma para)
        {
            // Shows an empty route panel, then starts a new route in add mode: routeMark is reset
            // with only bAdd left true.
            splitContainerRoutePath.Panel1Collapsed = false;
            splitContainerRoutePath.Panel1.Controls.Clear();
            splitContainerRoutePath.Panel1.Controls.Add(routeManager);
            clrearRouteManager();
            mAddPathPlanningPreludeParma = para;
            routeMark.setData();
            routeMark.bAdd = true;

            // One new ID serves as the route panel ID, the region ID and name, and the path ID.
            // Apply later finds the drawn path by looking up this ID as both region and path.
            string id = BVSDKAdapter.CreateId();
            routeManager.TextBoxID = id;
            mAddPathPlanningPreludeParma.regionID = id;
            MapRegionAPP regionApp = new MapRegionAPP(mAddPathPlanningPreludeParma.regionID,
                                                        mAddPathPlanningPreludeParma.regionID,
                                                        BVMapRegionType.REGION_EDIT_MAP_ROUTE_PLAN,
                                                        1);
            regionApp.IsModify = false;
            map.MapRegionManageApp.AddMapRegion(regionApp);
            // Since the region is a route-plan region, this also pushes it into the route and plan
            // panels.
            SetCurrentMapRegion(regionApp);
            map.MapLineManagerCmd.ClearMapLine();
            // Route parameters are passed on only for the PATH type; PU_PATH and UNKNOWN skip
            // this.
            if (para.type == AddPathPlanningType.PATH)
            {
                routeManager.SetRouteParam(mAddPathPlanningPreludeParma);
            }
            regionApp.MapPathAppManage.AddPath(id, id, false, 2.0, 0);
        }

        #region 线路点 路线Box点击事件
        /// <summary>
        /// applyButton点击触发函数
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // LeftSelect picks the branch. Any other value sends nothing, but the marks are still
            // cleared at the end.
            if (LeftSelect == 1)
            {
                // Adding a route requires the prelude to have run. A missing prelude, an empty
                // name, a zero width or a path with no points returns early, so the marks stay set
                // and Apply can be pressed again after correcting.
                if (routeMark.bAdd)         //线路添加
                {
                    if (mAddPathPlanningPreludeParma == null)
                    {
                        return;
                    }
                    GARNEMEX_Route_Path routePathInfo = new GARNEMEX_Route_Path();
                    if (routeManager != null)
                    {
                        routeManager.getRoutePathInfo(ref routePathInfo);
                    }
                    if (routePathInfo.szName == "")
                    {
                        string msg = MultiLanguage.ConvertString("FormRouteMapRegion", "RouteName", "线路名称不能为空");
                        if (m_globalParam != null && m_globalParam.cuToInterface != null)
                        {
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_ERROR);
                        }
                        return;
                    }
                    if (routePathInfo.iWidth == 0)
                    {
                        string msg = MultiLanguage.ConvertString("FormRouteMapRegion", "RouteRadius", "线路半径不能为0");
                        if (m_globalParam != null && m_globalParam.cuToInterface != null)
                        {
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_ERROR);
                        }
                        return;
                    }
                    MapRegionAPP _pathPlanningCurrentRegion = null;
                    MapPathAPP _pathPlanningMapPath = null;
                    // Looks up the region and the path created by AddPathPlanningPrelude, both
                    // under the prelude's regionID.
                    if (map != null && map.MapRegionManageApp != null)
                    {
                        map.MapRegionManageApp.GetMapRegion(mAddPathPlanningPreludeParma.regionID, out _pathPlanningCurrentRegion);
                        if (_pathPlanningCurrentRegion != null && _pathPlanningCurrentRegion.MapPathAppManage != null)
                        {
                            _pathPlanningMapPath = _pathPlanningCurrentRegion.MapPathAppManage.GetPath(mAddPathPlanningPreludeParma.regionID);
                        }
                    }
                    if (_pathPlanningMapPath == null || _pathPlanningMapPath.PointList == null || _pathPlanningMapPath.PointList.Count == 0)
                    {
                        string msg = MultiLanguage.ConvertString("FormRouteMapRegion", "MapNoLine", "地图未画线！");
                        if (m_globalParam != null && m_globalParam.cuToInterface != null)
                        {
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_TYPE_ERROR);
                        }
                        return;
                    }
                    // Clears the prelude's add flag once validation has passed.
                    mAddPathPlanningPreludeParma.bRoutePathAdd = false;
                    IntPtr coords;
                    // One contiguous block of PointList.Count coordinates. With 3 points and s =
                    // SizeOf(GARNEMEX_Path_Coord), the entries sit at offsets 0, s and 2s.
                    coords = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)) * _pathPlanningMapPath.PointList.Count);
                    for (int n = 0; n < _pathPlanningMapPath.PointList.Count; n++)
                    {
                        // Each map point becomes a coordinate built from latitude then longitude.
                        // fDeleteOld is false because the block is freshly allocated.
                        GARNEMEX_Path_Coord coord = new GARNEMEX_Path_Coord((double)_pathPlanningMapPath.PointList[n].MapPoint.Lat, (double)_pathPlanningMapPath.PointList[n].MapPoint.Lng);
                        Marshal.StructureToPtr(coord, coords + n * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)), false);
                    }
                    // The route struct points into the coordinate block, so that block has to stay
                    // allocated until the SDK call below returns.
                    routePathInfo.iCoordSize = _pathPlanningMapPath.PointList.Count;
                    routePathInfo.pCoord = coords;

                    //设置路径信息
                    IntPtr routePathInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Path)));
                    Marshal.StructureToPtr(routePathInfo, routePathInfoPtr, false);

                    // The request is sent only when a default session exists. Both blocks are
                    // freed afterwards either way.
                    if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                    {
                        BVSDKAdapter.ManagedLayer_CuAddRoutePathInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, routePathInfoPtr);
                    }
                    Marshal.FreeHGlobal(coords);
                    Marshal.FreeHGlobal(routePathInfoPtr);
                    // Requests the route list again, whether or not the add request was sent.
                    MapRegionCmd.SendGetRouteList();

                }

                // Runs independently of the add branch, so one click can send both an add and a
                // modification.
                if ((manager != null && manager.bManagerM == true) || routeMark.bMod)                       //线路修改
                {
                    GARNEMEX_Route_Path routePathInfo = new GARNEMEX_Route_Path();
                    // The ID saved by setRoutePathId is set before the route panel fills in the
                    // rest of the route info.
                    routePathInfo.szID = lastRoutePathId;
                    if (routeManager != null)
                    {
                        routeManager.getRoutePathInfo(ref routePathInfo);
                        // Leaves line-editing mode on the map after the edited values have been
                        // read.
                        routeManager.MapLineNoEdit();
                    }
                    if (retPointList != null)
                    {
                        IntPtr coords;
                        coords = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)) * retPointList.Count);
                        for (int n = 0; n < retPointList.Count; n++)
                        {
                            // Coordinates come from retPointList, filled by the route panel
                            // through setMark, not from the drawn map path.
                            GARNEMEX_Path_Coord coord = new GARNEMEX_Path_Coord(retPointList[n].iLatitude, retPointList[n].iLongitude);
                            Marshal.StructureToPtr(coord, coords + n * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)), false);
                        }
                        routePathInfo.iCoordSize = retPointList.Count;
                        routePathInfo.pCoord = coords;
                        if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            BVSDKAdapter.ManagedLayer_CuModRoutePathInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, routePathInfo.GetCIntPtr());
                        }
                        MapRegionCmd.SendGetRouteList();
                    }
                }
            }
            else if (LeftSelect == 2)
            {
                // The plan marks are checked one after another, so one click can send an add, a
                // delete and a modification in that order.
                if (pathPlanParam != null)
                {
                    if (pathPlanParam.planMark.bAdd)
                    {
                        // Resets the add counter before the plan add is sent.
                        pathPlanParam.addNum = 0;
                        if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            BVSDKAdapter.ManagedLayer_CuAddRoutePlanInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pathPlanParam.routePlanParam.GetCIntPtr());
                        }
                    }
                    if (pathPlanParam.planMark.bDel)
                    {

                        // A delete request carries only the ID of the plan to remove.
                        GARNEMEX_Route_Plan delRoutePlanParam = new GARNEMEX_Route_Plan();
                        delRoutePlanParam.szID = pathPlanParam.DelRoutePlanId;
                        if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            BVSDKAdapter.ManagedLayer_CuDelRoutePlanInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, delRoutePlanParam.GetCIntPtr());
                        }
                    }
                    if (pathPlanParam.planMark.bMod)
                    {
                        // Marshals the plan struct into a fresh unmanaged block and frees it after
                        // the call, whether or not a session existed.
                        IntPtr modRoutePlanParamInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Route_Plan)));
                        Marshal.StructureToPtr(pathPlanParam.routePlanParam, modRoutePlanParamInfoPtr, false);
                        if (m_globalParam != null && m_globalParam.garnemexSession != null && m_globalParam.garnemexSession.DefaultSession != null)
                        {
                            BVSDKAdapter.ManagedLayer_CuModRoutePlanInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, modRoutePlanParamInfoPtr);
                        }
                        Marshal.FreeHGlobal(modRoutePlanParamInfoPtr);
                    }
                }
            }
            // All plan and route marks, and the manager modify flag, are cleared after every click
            // that reaches this point.
            if (pathPlanParam != null)
            {
                pathPlanParam.planMark.bAdd = false;
                pathPlanParam.planMark.bDel = false;
                pathPlanParam.planMark.bMod = false;
            }
            routeMark.bAdd = false;
            routeMark.bMod = false;
            if (manager != null)
            {
                manager.bManagerM = false;
            }
        }

        internal void SetDate(GARNEMEX_Route_Path regionInfo, int index)
        {
            // Keeps a deep clone of the route info and switches tabSelect to the given index.
            currentRoutePath = BVSDKAdapter.DeepClone(regionInfo);
            tabSelect = index;
        }
        #endregion

        internal void setRoutePathId(string lastRoutePathId)
        {
            // Shows the route panel and gives the route ID to both panels. The manager object goes
            // to the route panel so it can raise bManagerM.
            splitContainerRoutePath.Panel1Collapsed = false;
            splitContainerRoutePath.Panel1.Controls.Add(routeManager);
            this.lastRoutePathId = lastRoutePathId;
            devicePlan.setRoutePathId(lastRoutePathId);
            routeManager.setRoutePathId(lastRoutePathId);
            routeManager.setMod(ref manager);
        }
        /// <summary>
        /// A reference type, so the route panel can set bManagerM on the object it receives, and
        /// this form reads it in Apply.
        /// </summary>
        public class ManagerMod
        {
            public bool bManagerM;
        }

        internal void setPuInfo(SelraRix.CuSession.Pu puInfo)
        {
            // Creates the plan parameters when they are missing. The device's ID and name are
            // filled in before the plan panel reads them by reference.
            if (pathPlanParam == null)
            {
                pathPlanParam = new devicePlanParam();
            }
            pathPlanParam.routePlanParam.szTargetID = puInfo.id;
            pathPlanParam.szPuName = puInfo.Name;
            devicePlan.getRoutePlanInfo(ref pathPlanParam);
        }

        internal void leftSelect(int LeftSelect)
        {
            // Selects the route (1) or plan (2) branch of the next Apply.
            this.LeftSelect = LeftSelect;
        }

        private void FormRouteMapRegion_Load(object sender, EventArgs e)
        {
            // Applies translated texts and fonts once the control has loaded.
            ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        internal void judgetMarkSetData(bool add, bool mod, bool del)
        {
            // Clears all three marks, then sets them field by field. The order of this method's
            // arguments (add, mod, del) differs from setData (add, del, mod).
            routeMark.setData();
            routeMark.bAdd = add;
            routeMark.bMod = mod;
            routeMark.bDel = del;
        }

        /// <summary>
        /// A value type, so assignments copy it; the route panel shares ManagerMark only through
        /// the ref constructor argument.
        /// </summary>
        public struct JudgeMark
        {
            public bool bAdd;
            public bool bDel;
            public bool bMod;

            /// <summary>
            /// With no arguments it clears all three marks.
            /// </summary>
            public void setData(bool add = false, bool del = false, bool mod = false)
            {
                bAdd = add;
                bDel = del;
                bMod = mod;
            }
        }

        /// <summary>
        /// Pending route-plan change: the plan to send on add or modify, the ID to delete, and the
        /// marks that decide which requests Apply sends.
        /// </summary>
        public class devicePlanParam
        {
            public GARNEMEX_Route_Plan routePlanParam;
            public String DelRoutePlanId;
            public String szPuName;
            public String routeName;
            public JudgeMark planMark;
            public int addNum;
            public DateTime startTime;
            public DateTime endTime;

            public devicePlanParam()
            {
                // Starts at zero; Apply resets it to zero when a plan add is sent.
                addNum = 0;
            }
        }


        #region  新增路网相关

        /// <summary>
        /// PATH is 1 and PU_PATH 2 by implicit numbering. Only PATH passes route parameters to the
        /// route panel in the prelude.
        /// </summary>
        public enum AddPathPlanningType
        {
            UNKNOWN = 0,
            PATH,
            PU_PATH,
        }

        /// <summary>
        /// Input to AddPathPlanningPrelude. Its regionID is overwritten with the new ID, and
        /// bRoutePathAdd is cleared once an add passes validation.
        /// </summary>
        public class AddPathPlanningPreludeParma
        {
            public AddPathPlanningType type;
            public string regionID;
            public bool bRoutePathAdd;
        }

        #endregion
    }
}
