/*
 * A panel for one route path: fields for number, name, type and radius, plus a point list in
 * degrees scaled by 1e7, which it draws as a green fold line. SetRouteManagerData loads a platform
 * route, reading its coordinates from native memory, and getRoutePathInfo writes the fields back.
 * While editing is on, left clicks append points and right clicks on the path tab remove the
 * nearest one. Field or point changes set the shared modify flag, but only for a route with a
 * platform ID. setMark makes the caller's list and this panel's list the same object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using SPRouteMapFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo;

namespace SmartEyeManager.RoutePlanning
{
    /// <summary>
    /// 线路管理：线路的编号、名称、类型和半径；编辑时在地图上单击加点、右击删点，点列表交给路线规划窗体。
    /// </summary>
    public class RouteManager : UserControl
    {
        private FormRouteMapRegion.ManagerMod m_manager;
        private Map m_map;
        private MapRegionAPP m_region;
        private List<GARNEMEX_Path_Coord> m_pointList = new List<GARNEMEX_Path_Coord>();
        private string m_routePathId = "";
        /// <summary>
        /// Controls map clicks and change marking; SetRouteParam and MapLineEdit turn it on, while
        /// loading, MapLineNoEdit and ClearData turn it off.
        /// </summary>
        private bool m_editable = false;

        private Label labelID;
        private TextBox textBoxID;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelType;
        private ComboBox comboBoxType;
        private Label labelWidth;
        private NumericUpDown numericUpDownWidth;

        public RouteManager(ref FormRouteMapRegion.JudgeMark mark)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelID = newLabel("labelID", "线路编号:", 12);
            this.textBoxID = new TextBox();
            this.labelName = newLabel("labelName", "线路名称:", 42);
            this.textBoxName = new TextBox();
            this.labelType = newLabel("labelType", "线路类型:", 72);
            this.comboBoxType = new ComboBox();
            this.labelWidth = newLabel("labelWidth", "线路半径(米):", 102);
            this.numericUpDownWidth = new NumericUpDown();
            this.SuspendLayout();
            this.textBoxID.Location = new Point(100, 8);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Width = 150;
            this.textBoxName.Location = new Point(100, 38);
            this.textBoxName.MaxLength = 63;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Width = 150;
            this.textBoxName.TextChanged += new EventHandler(this.valueChanged);
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] { "区域", "线路" });
            this.comboBoxType.Location = new Point(100, 68);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.SelectedIndex = 1;
            this.comboBoxType.Width = 150;
            this.comboBoxType.SelectedIndexChanged += new EventHandler(this.valueChanged);
            this.numericUpDownWidth.Location = new Point(100, 98);
            this.numericUpDownWidth.Maximum = 100000;
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Width = 150;
            this.numericUpDownWidth.ValueChanged += new EventHandler(this.valueChanged);
            this.Controls.AddRange(new Control[] { this.labelID, this.textBoxID, this.labelName, this.textBoxName,
                this.labelType, this.comboBoxType, this.labelWidth, this.numericUpDownWidth });
            this.Name = "RouteManager";
            this.Size = new Size(260, 130);
            this.Load += new EventHandler(this.RouteManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label newLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(6, y);
            label.Name = name;
            label.Text = text;
            return label;
        }

        public Map Map
        {
            set { m_map = value; }
        }

        public string TextBoxID
        {
            set { textBoxID.Text = value; }
        }

        /// <summary>
        /// 新建线路：打开编辑。
        /// </summary>
        public void SetRouteParam(FormRouteMapRegion.AddPathPlanningPreludeParma param)
        {
            textBoxID.Text = param.regionID;
            // A new route gets only the text box ID and not m_routePathId, so markModified sets no
            // flag for it.
            m_editable = true;
        }

        public void setRoutePathId(string routePathId)
        {
            m_routePathId = routePathId;
        }

        /// <summary>
        /// 修改的标记由本控件设置（字段或点改动时）。
        /// </summary>
        public void setMod(ref FormRouteMapRegion.ManagerMod manager)
        {
            m_manager = manager;
        }

        /// <summary>
        /// 当前线路的点列表由本控件填写（坐标为度乘10^7）。
        /// </summary>
        public void setMark(ref List<GARNEMEX_Path_Coord> pointList)
        {
            // The current points are copied into the caller's list, which then becomes
            // m_pointList, so later clicks change the caller's list directly; passing the same
            // list again changes nothing.
            if (pointList != m_pointList)
            {
                pointList.Clear();
                pointList.AddRange(m_pointList);
            }
            m_pointList = pointList;
        }

        /// <summary>
        /// 区域交给地图后（地图上的线已清掉）重画当前线路。
        /// </summary>
        public void SetCurrentMapRegion(MapRegionAPP region)
        {
            m_region = region;
            drawRoute();
        }

        /// <summary>
        /// 显示平台返回的线路并在地图上画出。
        /// </summary>
        public void SetRouteManagerData(GARNEMEX_Route_Path routePath)
        {
            m_routePathId = routePath.szID;
            textBoxID.Text = routePath.szID;
            textBoxName.Text = routePath.szName;
            // Type 0 shows as 区域 (index 0) and any other value as 线路 (index 1), so
            // getRoutePathInfo writes back only 0 or 1.
            comboBoxType.SelectedIndex = (routePath.iRouteType == 0) ? 0 : 1;
            // The value is clamped to the control's range of 0 to 100000, because setting Value
            // outside that range throws; for example, -5 shows as 0 and 250000 as 100000.
            numericUpDownWidth.Value = Math.Max(0, Math.Min(numericUpDownWidth.Maximum, routePath.iWidth));
            m_pointList.Clear();
            IntPtr ptr = routePath.pCoord;
            // Reads iCoordSize structures laid end to end from pCoord, each offset by the struct
            // size; a zero pointer loads no points.
            for (int i = 0; ptr != IntPtr.Zero && i < routePath.iCoordSize; i++)
            {
                m_pointList.Add((GARNEMEX_Path_Coord)Marshal.PtrToStructure(ptr + i * Marshal.SizeOf(typeof(GARNEMEX_Path_Coord)), typeof(GARNEMEX_Path_Coord)));
            }
            drawRoute();
            // Editing and the flag are reset after the fields are filled, because filling them
            // fires valueChanged, which may already have set the flag.
            m_editable = false;
            if (m_manager != null)
            {
                m_manager.bManagerM = false;
            }
        }

        /// <summary>
        /// 把控件中的名称、类型和半径写进线路信息；编号为空时用控件中的编号。
        /// </summary>
        public void getRoutePathInfo(ref GARNEMEX_Route_Path routePath)
        {
            // A route that already has an ID keeps it; only an empty ID is taken from the text
            // box.
            if (string.IsNullOrEmpty(routePath.szID))
            {
                routePath.szID = textBoxID.Text;
            }
            routePath.szName = textBoxName.Text.Trim();
            routePath.iRouteType = comboBoxType.SelectedIndex;
            routePath.iWidth = (int)numericUpDownWidth.Value;
        }

        public void MapLineEdit()
        {
            m_editable = true;
        }

        public void MapLineNoEdit()
        {
            m_editable = false;
        }

        public void ClearData()
        {
            textBoxID.Text = "";
            textBoxName.Text = "";
            numericUpDownWidth.Value = 0;
            m_pointList.Clear();
            m_region = null;
            m_routePathId = "";
            m_editable = false;
        }

        /// <summary>
        /// 编辑时单击地图：给线路加一个点。
        /// </summary>
        public void OnMapLClick(MAPPoint point)
        {
            if (!m_editable || m_map == null)
            {
                return;
            }
            string lineId = currentLineId;
            PointMapping pointMapping = new PointMapping(point, point);
            // The click also goes to a region path with the same ID, if there is one; the point
            // list and the map line change either way.
            MapPathAPP path = (m_region == null) ? null : m_region.MapPathAppManage.GetPath(lineId);
            if (path != null)
            {
                path.AddPoint(pointMapping);
            }
            m_pointList.Add(new GARNEMEX_Path_Coord((double)point.Lat, (double)point.Lng));
            // Count is taken after adding, so the first point creates the line and later points
            // extend it.
            if (m_pointList.Count == 1)
            {
                m_map.CreateFoldLine(lineId, textBoxName.Text, lineAttribute(), new List<PointMapping> { pointMapping });
            }
            else
            {
                m_map.ExtendFoldLine(lineId, pointMapping);
            }
            markModified();
        }

        /// <summary>
        /// 编辑线路（tabSelect为1）时右击地图：删除离该点最近的点。
        /// </summary>
        public void OnMapRClick(MAPPoint point, int tabSelect)
        {
            if (!m_editable || tabSelect != 1 || m_map == null || m_pointList.Count == 0)
            {
                return;
            }
            // Converts to the stored 1e7 scale, dropping the fraction; for example, 31.23456789
            // becomes 312345678, and a longitude of 180 gives 1.8e9, which still fits in int.
            int lat = (int)((double)point.Lat * 1e7);
            int lng = (int)((double)point.Lng * 1e7);
            int nearest = 0;
            for (int i = 1; i < m_pointList.Count; i++)
            {
                // Finds the nearest point by the sum of the absolute latitude and longitude
                // differences; the long casts keep differences up to about 3.6e9 from overflowing,
                // and the strict < keeps the earlier point on ties.
                if (Math.Abs((long)m_pointList[i].iLatitude - lat) + Math.Abs((long)m_pointList[i].iLongitude - lng)
                    < Math.Abs((long)m_pointList[nearest].iLatitude - lat) + Math.Abs((long)m_pointList[nearest].iLongitude - lng))
                {
                    nearest = i;
                }
            }
            // The map point is rebuilt from the stored coordinates rather than from the click,
            // longitude first as in drawRoute, so the coordinates deleted are the ones that were
            // drawn.
            MAPPoint removed = new MAPPoint(m_pointList[nearest].iLongitude / 1e7, m_pointList[nearest].iLatitude / 1e7);
            m_map.DeleteFoldLinePoint(currentLineId, removed);
            m_pointList.RemoveAt(nearest);
            markModified();
        }

        private void drawRoute()
        {
            if (m_map == null)
            {
                return;
            }
            List<PointMapping> points = new List<PointMapping>();
            foreach (GARNEMEX_Path_Coord coord in m_pointList)
            {
                MAPPoint point = new MAPPoint(coord.iLongitude / 1e7, coord.iLatitude / 1e7);
                points.Add(new PointMapping(point, point));
            }
            m_map.DeleteMapLine(currentLineId);
            if (points.Count > 0)
            {
                m_map.CreateFoldLine(currentLineId, textBoxName.Text, lineAttribute(), points);
            }
        }

        private string currentLineId
        {
            get { return m_routePathId.Length > 0 ? m_routePathId : textBoxID.Text; }
        }

        private static MAPLineBaseAttribute lineAttribute()
        {
            return new MAPLineBaseAttribute(MAPLineColor.BVMAP_COLOR_GREEN, MAPLineStyle.BVMAP_LINE_STYLE_SOLID, 3, 0.8f);
        }

        private void markModified()
        {
            // With an empty m_routePathId, meaning no route was set by SetRouteManagerData or
            // setRoutePathId, no modify flag is set.
            if (m_manager != null && m_routePathId.Length > 0)
            {
                m_manager.bManagerM = true;
            }
        }

        private void valueChanged(object sender, EventArgs e)
        {
            // Field changes count as modifications only while editing, so filling the fields while
            // editing is off sets nothing.
            if (m_editable)
            {
                markModified();
            }
        }

        private void RouteManager_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
