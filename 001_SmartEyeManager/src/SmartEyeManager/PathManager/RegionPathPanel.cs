/*
 * A WinForms panel for editing the paths of one map region. It builds a list and property fields,
 * hands those controls to the region's path manager to fill, and draws each path on the map. A
 * left click on the map appends a point to the path selected in the list, and a right click
 * removes that path's nearest point. UpdateMapRegion writes the fields back and sends the region
 * as a set or add command. PathPanel draws fold lines and has a width field; FencePanel draws
 * closed areas and has none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.PathManager;
using SPRouteMapFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo;

namespace CustomControl
{
    /// <summary>
    /// 区域编辑器中线路（PathPanel）和围栏（FencePanel）共用的控制器：列出当前区域的线路，
    /// 编辑选中线路的属性，在地图上单击加点、右击删点并画线。
    /// </summary>
    public abstract class RegionPathPanel : UserControl
    {
        protected FormMapRegion m_formMapRegion;
        protected MapRegionAPP m_region;
        private Map m_map;
        /// <summary>
        /// The selected row saved by ableListviewIndex and selected again by onGetSetRegionReply
        /// after the list is rebuilt; -1 means there is nothing to restore.
        /// </summary>
        private int m_savedIndex = -1;

        protected ListView listViewPathList;
        protected CheckBox checkBoxEnable;
        protected TextBox textBoxName;
        protected TextBox textBoxWidth;
        protected ComboBox comboBoxType;
        protected NumericUpDown numericUpDownMaxVel;
        protected NumericUpDown numericUpDownMinVel;
        protected DigitTextBox digitTextBoxBufferTime;

        /// <summary>
        /// hasWidth adds the width column and the width field; when it is false, textBoxWidth stays
        /// null, which ClearControlData and updatePath check.
        /// </summary>
        protected RegionPathPanel(bool hasWidth)
        {
            InitializeComponent(hasWidth);
        }

        private void InitializeComponent(bool hasWidth)
        {
            this.listViewPathList = new ListView();
            this.checkBoxEnable = new CheckBox();
            this.textBoxName = new TextBox();
            this.comboBoxType = new ComboBox();
            this.numericUpDownMaxVel = new NumericUpDown();
            this.numericUpDownMinVel = new NumericUpDown();
            this.digitTextBoxBufferTime = new DigitTextBox();
            this.SuspendLayout();
            this.listViewPathList.Columns.Add("名称", 120);
            this.listViewPathList.Columns.Add("启用", 50);
            if (hasWidth)
            {
                this.listViewPathList.Columns.Add("宽度", 60);
            }
            this.listViewPathList.FullRowSelect = true;
            this.listViewPathList.HideSelection = false;
            this.listViewPathList.Location = new Point(0, 0);
            this.listViewPathList.MultiSelect = false;
            this.listViewPathList.Name = "listViewPathList";
            this.listViewPathList.Size = new Size(250, 200);
            this.listViewPathList.View = View.Details;
            this.listViewPathList.SelectedIndexChanged += new EventHandler(this.listViewPathList_SelectedIndexChanged);
            int y = 208;
            addRow("labelName", "名称:", this.textBoxName, ref y);
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Text = "启用";
            addRow("labelEnable", "", this.checkBoxEnable, ref y);
            if (hasWidth)
            {
                this.textBoxWidth = new TextBox();
                addRow("labelWidth", "宽度(米):", this.textBoxWidth, ref y);
            }
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] { "未占道", "单边占道(离去)", "单边占道(进入)" });
            addRow("labelType", "类型:", this.comboBoxType, ref y);
            this.numericUpDownMaxVel.DecimalPlaces = 1;
            this.numericUpDownMaxVel.Maximum = 1000;
            addRow("labelMaxVel", "最高速度:", this.numericUpDownMaxVel, ref y);
            this.numericUpDownMinVel.DecimalPlaces = 1;
            this.numericUpDownMinVel.Maximum = 1000;
            addRow("labelMinVel", "最低速度:", this.numericUpDownMinVel, ref y);
            addRow("labelBufferTime", "缓冲时间(秒):", this.digitTextBoxBufferTime, ref y);
            this.Controls.Add(this.listViewPathList);
            this.Size = new Size(256, y + 4);
            this.Load += new EventHandler(this.RegionPathPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places a label and its input on one row at height y and moves y down 28 pixels; the
        /// label sits 4 pixels lower so it lines up with the input's text. Starting at 208, below
        /// the 200-pixel list, seven rows with width end at y = 404 and give a 408-pixel panel; six
        /// rows end at 376 and give 380.
        /// </summary>
        private void addRow(string labelName, string text, Control input, ref int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(0, y + 4);
            label.Name = labelName;
            label.Text = text;
            input.Location = new Point(90, y);
            input.Width = 150;
            this.Controls.Add(label);
            this.Controls.Add(input);
            y += 28;
        }

        /// <summary>
        /// 所属的区域编辑器。
        /// </summary>
        public void setRegion(FormMapRegion formMapRegion)
        {
            m_formMapRegion = formMapRegion;
        }

        public Map Map
        {
            set { m_map = value; }
            get { return m_map; }
        }

        /// <summary>
        /// 显示一个区域的线路并画到地图上。
        /// </summary>
        public void SetCurrentMapRegion(MapRegionAPP region)
        {
            // The order matters: EnableLinkage rebuilds the list before updateMapLine redraws
            // every path of the new region.
            m_region = region;
            EnableLinkage();
            updateMapLine();
        }

        /// <summary>
        /// 把本控制器的控件交给区域的线路管理，并按线路重建列表。
        /// </summary>
        public void EnableLinkage()
        {
            // Without a region there is no path manager to take the controls, so nothing is
            // rebuilt.
            if (m_region == null)
            {
                return;
            }
            m_region.MapPathAppManage.SetLinkageControl(listViewPathList, checkBoxEnable, textBoxName, textBoxWidth,
                comboBoxType, numericUpDownMaxVel, numericUpDownMinVel, digitTextBoxBufferTime);
            m_region.MapPathAppManage.PahtLinkage();
        }

        /// <summary>
        /// 选中ID为id的线路（按列表中的顺序）；id为null时不选。
        /// </summary>
        public void selectAnItemInListview(string id)
        {
            // Clearing first means a null or unknown id leaves no row selected.
            listViewPathList.SelectedItems.Clear();
            MapPathAPP path = (m_region == null || id == null) ? null : m_region.MapPathAppManage.GetPath(id);
            if (path == null)
            {
                return;
            }
            // The row is found by the path's position in PathList, which assumes the rows are in
            // PathList order; an index outside the rows selects nothing.
            int index = m_region.MapPathAppManage.PathList.IndexOf(path);
            if (index >= 0 && index < listViewPathList.Items.Count)
            {
                listViewPathList.Items[index].Selected = true;
                path.IsSelect = true;
            }
        }

        public void SetSelectPath(string pathID)
        {
            selectAnItemInListview(pathID);
        }

        /// <summary>
        /// 记下（或在删除全部时清除）当前选中的序号，重新显示时恢复。
        /// </summary>
        public void ableListviewIndex(bool isDeleteAll)
        {
            // Example: with row 3 selected and isDeleteAll false, 3 is saved; with isDeleteAll
            // true or no selection, -1 is saved and onGetSetRegionReply restores nothing.
            m_savedIndex = (isDeleteAll || listViewPathList.SelectedIndices.Count == 0) ? -1 : listViewPathList.SelectedIndices[0];
        }

        public void ClearControlData()
        {
            // While m_region is null, EnableLinkage, UpdateMapRegion and updateMapLine return
            // early and SelectedPath gives null, until SetCurrentMapRegion is called again.
            m_region = null;
            listViewPathList.Items.Clear();
            textBoxName.Text = "";
            if (textBoxWidth != null)
            {
                textBoxWidth.Text = "";
            }
        }

        /// <summary>
        /// 把控件中的属性写回选中的线路，再把区域交给平台：平台上已有的区域（IsModify）修改，新的添加。
        /// </summary>
        public void UpdateMapRegion()
        {
            if (m_region == null)
            {
                return;
            }
            // Only the selected path takes the field values; with no row selected, the region is
            // sent with its paths unchanged.
            MapPathAPP path = SelectedPath;
            if (path != null)
            {
                updatePath(path);
            }
            if (m_region.IsModify)
            {
                MapRegionCmd.SendCmdSet(m_region);
            }
            else
            {
                MapRegionCmd.SendCmdAdd(m_region);
            }
        }

        private void updatePath(MapPathAPP path)
        {
            MapPathManageAPP manage = m_region.MapPathAppManage;
            // Every control is read before anything is set: the path's name, enable and width
            // setters refill the controls from the path (IsSelect).
            string name = textBoxName.Text.Trim();
            bool isEnable = checkBoxEnable.Checked;
            double width = 0;
            bool hasWidth = textBoxWidth != null && double.TryParse(textBoxWidth.Text, out width);
            // SelectedIndex is -1 when nothing is chosen; Math.Max maps that to LimitType value 0.
            LimitType type = (LimitType)Math.Max(0, comboBoxType.SelectedIndex);
            double maxVel = (double)numericUpDownMaxVel.Value;
            double minVel = (double)numericUpDownMinVel.Value;
            int bufferTime;
            // Width and buffer time are written only when their text parses, so blank or invalid
            // text keeps the path's old value; the other fields are always written.
            bool hasBufferTime = int.TryParse(digitTextBoxBufferTime.Text, out bufferTime);
            // The SetPath overload is chosen by argument type, so the string name, bool enable,
            // double width, LimitType and int buffer time must keep these types to reach different
            // setters.
            manage.SetPath(path.ID, name);
            manage.SetPath(path.ID, isEnable);
            if (hasWidth)
            {
                manage.SetPath(path.ID, width);
            }
            manage.SetPath(path.ID, type);
            manage.SetPathMaxVel(path.ID, maxVel);
            manage.SetPathMinVel(path.ID, minVel);
            if (hasBufferTime)
            {
                manage.SetPath(path.ID, bufferTime);
            }
        }

        /// <summary>
        /// 区域设置成功：刷新列表并恢复选中。
        /// </summary>
        public void onGetSetRegionReply()
        {
            EnableLinkage();
            // The bounds check covers a list that has shrunk since the index was saved, for
            // example an index of 4 saved when only 3 rows are left.
            if (m_savedIndex >= 0 && m_savedIndex < listViewPathList.Items.Count)
            {
                listViewPathList.Items[m_savedIndex].Selected = true;
            }
        }

        /// <summary>
        /// 单击地图：给选中的线路加一个点。
        /// </summary>
        public void OnMapLClick(MAPPoint point)
        {
            MapPathAPP path = SelectedPath;
            if (path == null || m_map == null)
            {
                return;
            }
            PointMapping pointMapping = new PointMapping(point, point);
            path.AddPoint(pointMapping);
            // Count is read after AddPoint, so 1 means this was the first point: the line is
            // created then, and each later point only extends it.
            if (path.PointList.Count == 1)
            {
                createLine(path);
            }
            else
            {
                extendLine(path.ID, pointMapping);
            }
        }

        /// <summary>
        /// 右击地图：删除选中线路上离该点最近的点。
        /// </summary>
        protected void removeNearestPoint(MAPPoint point)
        {
            MapPathAPP path = SelectedPath;
            if (path == null || m_map == null || path.PointList.Count == 0)
            {
                return;
            }
            // A linear search starting from the first point; the strict < keeps the earlier point
            // when two are equally near.
            PointMapping nearest = path.PointList[0];
            foreach (PointMapping candidate in path.PointList)
            {
                if (distance(candidate.GpsPoint, point) < distance(nearest.GpsPoint, point))
                {
                    nearest = candidate;
                }
            }
            // The map point is deleted before the path's own point, and both use the stored
            // GpsPoint, so both get the same coordinates.
            deletePoint(path.ID, nearest.GpsPoint);
            path.DelPoint(nearest.GpsPoint);
        }

        /// <summary>
        /// 按线路重画地图上的线。
        /// </summary>
        public void updateMapLine()
        {
            if (m_region == null || m_map == null)
            {
                return;
            }
            foreach (MapPathAPP path in m_region.MapPathAppManage.PathList)
            {
                // Each path's old line is deleted before redrawing so that no line is drawn twice;
                // a path with no points is left with no line.
                m_map.DeleteMapLine(path.ID);
                if (path.PointList.Count > 0)
                {
                    createLine(path);
                }
            }
        }

        private MapPathAPP SelectedPath
        {
            get
            {
                // Maps the first selected row to the path at that index in PathList; a row index
                // past the end of PathList gives null.
                if (m_region == null || listViewPathList.SelectedIndices.Count == 0)
                {
                    return null;
                }
                int index = listViewPathList.SelectedIndices[0];
                List<MapPathAPP> paths = m_region.MapPathAppManage.PathList;
                return index < paths.Count ? paths[index] : null;
            }
        }

        private static double distance(MAPPoint a, MAPPoint b)
        {
            double dLng = (double)(a.Lng - b.Lng);
            double dLat = (double)(a.Lat - b.Lat);
            // Squared planar distance in degrees, with no square root, since only the ordering is
            // needed; for example, offsets of 0.003 and 0.004 give 0.000025.
            return dLng * dLng + dLat * dLat;
        }

        /// <summary>
        /// Subclasses draw a whole path, append one point and remove one point; OnMapLClick,
        /// removeNearestPoint and updateMapLine call these only when a map is set.
        /// </summary>
        protected abstract void createLine(MapPathAPP path);
        protected abstract void extendLine(string pathId, PointMapping point);
        protected abstract void deletePoint(string pathId, MAPPoint point);

        private void listViewPathList_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapPathAPP path = SelectedPath;
            if (path != null)
            {
                path.IsSelect = true;
            }
        }

        private void RegionPathPanel_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }

    /// <summary>
    /// 线路规划控制器：线路画成折线。
    /// </summary>
    public class PathPanel : RegionPathPanel
    {
        public PathPanel()
            : base(true)
        {
            Name = "PathPanel";
        }

        public void OnMapRClick(MAPPoint point)
        {
            removeNearestPoint(point);
        }

        protected override void createLine(MapPathAPP path)
        {
            // Paths are drawn as open blue fold lines, with all their points passed in one call.
            Map.CreateFoldLine(path.ID, path.Name, new MAPLineBaseAttribute(MAPLineColor.BVMAP_COLOR_BLUE, MAPLineStyle.BVMAP_LINE_STYLE_SOLID, 3, 0.8f), path.PointList);
        }

        protected override void extendLine(string pathId, PointMapping point)
        {
            Map.ExtendFoldLine(pathId, point);
        }

        protected override void deletePoint(string pathId, MAPPoint point)
        {
            Map.DeleteFoldLinePoint(pathId, point);
        }
    }

    /// <summary>
    /// 电子围栏控制器：围栏画成闭合区域。
    /// </summary>
    public class FencePanel : RegionPathPanel
    {
        public FencePanel()
            : base(false)
        {
            Name = "FencePanel";
        }

        public void pathOnMapRClick(MAPPoint point)
        {
            removeNearestPoint(point);
        }

        protected override void createLine(MapPathAPP path)
        {
            // Fences are drawn as red closed areas, so appending and deleting points use the
            // area-line calls.
            Map.CreateAreaLine(path.ID, path.Name, new MAPLineBaseAttribute(MAPLineColor.BVMAP_COLOR_RED, MAPLineStyle.BVMAP_LINE_STYLE_SOLID, 2, 0.5f), path.PointList);
        }

        protected override void extendLine(string pathId, PointMapping point)
        {
            Map.ExtendAreaLine(pathId, point);
        }

        protected override void deletePoint(string pathId, MAPPoint point)
        {
            Map.DeleteAreaLinePoint(pathId, point);
        }
    }
}
