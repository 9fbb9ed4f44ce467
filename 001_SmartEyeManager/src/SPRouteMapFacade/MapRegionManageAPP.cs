/*
 * Models the routes edited on the map. PointMapping pairs a GPS point with a map point. MapPathAPP
 * holds one route's settings, its ordered point list and a cursor over it. MapPathManageAPP holds
 * the routes of one region, MapRegionAPP wraps one region and its route manager, and
 * MapRegionManageAPP keeps the regions by ID. The WinForms controls passed through the
 * SetLinkageControl methods are shared by every route of a manager. Setting a route's name, ID,
 * enable flag or width writes its values into those controls and into the selected list-view row.
 * All lookups are linear scans that return the first entry whose ID matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelraRix;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap;

namespace SPRouteMapFacade
{
    /// <summary>
    /// 与地图点绑定
    /// </summary>
    public class PointMapping
    {
        /// <summary>
        /// Backing fields for MapPoint and GpsPoint. Route searches in MapPathAPP match on the GPS
        /// point only.
        /// </summary>
        SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint _mapPoint;
        SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint _gpsPoint;
        /// <summary>
        /// 地图点绑定与GPS点
        /// </summary>
        /// <param name="gpsPoint"></param>
        /// <param name="mapPoint"></param>
        public PointMapping(SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint gpsPoint, SPRouteMapFacade.SPRouteMap.SPMapEvent.MAPPoint mapPoint)
        {
            this.GpsPoint = this.MapPoint = gpsPoint;
        }
        /// <summary>
        /// 地图 鼠标、键盘操作后 的点
        /// </summary>
        public SPMapEvent.MAPPoint MapPoint
        {
            get
            {
                return _mapPoint;
            }
            set
            {
                _mapPoint = value;
            }
        }
        /// <summary>
        /// 对应的GPS坐标点
        /// </summary>
        public SPMapEvent.MAPPoint GpsPoint
        {
            get
            {
                return _gpsPoint;
            }
            set
            {
                _gpsPoint = value;
            }
        }
        /// <summary>
        /// 比较地图点和GPS点
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            PointMapping point = obj as PointMapping;
            // Two mappings are equal only when both their GPS points and their map points compare
            // equal through MAPPoint.Equals.
            if (point.GpsPoint.Equals(this.GpsPoint) && point.MapPoint.Equals(this.MapPoint))
            {
                return true;
            }

            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }




    /// <summary>
    /// 地图线路描述
    /// </summary>
    public class MapPathAPP
    {
        /// <summary>
        /// 线路名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _isEnable;
        /// <summary>
        /// 线路宽度
        /// </summary>
        private double _pathWidth;
        /// <summary>
        /// 线路类型
        /// </summary>
        private LimitType _pathType;
        /// <summary>
        /// 线路id
        /// </summary>
        private string _id;
        /// <summary>
        /// 最大速度
        /// </summary>
        private double _maxSpeed;
        /// <summary>
        /// 最小速度
        /// </summary>
        private double _minSpeed;
        /// <summary>
        /// 缓存时间
        /// </summary>
        private int _bufferTime;

        /// <summary>
        /// Controls shared with the other routes of the same manager. They stay null until
        /// SetLinkageControl runs, and the IsSelect setter is the only code that writes to them.
        /// </summary>
        private ListView _listViewPathListLinkage;
        private CheckBox _checkBoxEnablbeLinkage;
        private TextBox _pathNameLinkage;
        private TextBox _pathWeithLinkage;
        private ComboBox _pathTypeLinkage;
        private NumericUpDown _maxVel;
        private NumericUpDown _minVel;
        private DigitTextBox _tbxBufferTime;

        /// <summary>
        /// Ordered route points. Previous, Next and Current index into this list through
        /// pathCurrentIndex.
        /// </summary>
        private List<PointMapping> _ptList = new List<PointMapping>();

        /// <summary>
        /// Unlike Name, ID, IsEnable and PathWidth, the setters of MaxSpeed, MinSpeed, BufferTime
        /// and PathType do not raise IsSelect, so changing them leaves the linked controls as they
        /// are.
        /// </summary>
        public double MaxSpeed
        {
            get { return _maxSpeed; }
            set { _maxSpeed = value; }
        }
        public double MinSpeed
        {
            get { return _minSpeed; }
            set { _minSpeed = value; }
        }
        public int BufferTime
        {
            get { return _bufferTime; }
            set { _bufferTime = value; }
        }

        /// <summary>
        /// 填充路线
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="id"></param>
        /// <param name="limitType"></param>
        /// <param name="isEnable"></param>
        /// <param name="pathWith"></param>
        /// <param name="bufferTime"></param>
        public MapPathAPP(string pathName,
            string id,
            LimitType limitType,
            bool isEnable,
            double pathWith,
            int bufferTime)
        {
            // Fields are assigned directly rather than through the properties, so construction
            // never touches the linked controls. MaxSpeed and MinSpeed start at 0 because they are
            // not parameters.
            this._pathType = limitType;
            this._isEnable = isEnable;
            this._pathWidth = pathWith;
            this._name = pathName;
            this._id = id;
            this._bufferTime = bufferTime;
        }
        /// <summary>
        /// 设置线路联动控件
        /// </summary>
        /// <param name="listViewPathListLinkage"></param>
        /// <param name="checkBoxEnablbeLinkage"></param>
        /// <param name="pathNameLinkage"></param>
        /// <param name="pathWeithLinkage"></param>
        /// <param name="pathTypeLinkage"></param>
        public void SetLinkageControl(
                ListView listViewPathListLinkage,
                CheckBox checkBoxEnablbeLinkage,
                TextBox pathNameLinkage,
                TextBox pathWeithLinkage,
                ComboBox pathTypeLinkage,
                NumericUpDown maxVel,
                NumericUpDown minVel,
                DigitTextBox tbxBufferTime
            )
        {
            this._listViewPathListLinkage = listViewPathListLinkage;
            this._checkBoxEnablbeLinkage = checkBoxEnablbeLinkage;
            this._pathNameLinkage = pathNameLinkage;
            this._pathWeithLinkage = pathWeithLinkage;
            this._pathTypeLinkage = pathTypeLinkage;
            this._maxVel = maxVel;
            this._minVel = minVel;
            this._tbxBufferTime = tbxBufferTime;
        }

        /// <summary>
        /// Cursor into PointList. AddPoint and DelPoint move it, Previous and Next step it, and all
        /// three readers clamp it into range before indexing.
        /// </summary>
        int pathCurrentIndex;
        /// <summary>
        /// 当前路线索引
        /// </summary>
        public int PathCurrentIndex
        {
            get { return pathCurrentIndex; }
            set { pathCurrentIndex = value; }
        }

        /// <summary>
        /// 获取前一个路线节点
        /// 内部自动索引-1
        /// </summary>
        /// <returns></returns>
        public MAPPoint Previous()
        {
            // Steps back one point and stops at the first point instead of wrapping: from index 0
            // it goes to -1 and is reset to 0. Unlike Current, there is no empty-list check, so
            // the list must hold at least one point.
            pathCurrentIndex--;
            if (pathCurrentIndex < 0)
            {
                pathCurrentIndex = 0;
            }

            return PointList[pathCurrentIndex % PointList.Count].GpsPoint;
        }
        /// <summary>
        /// 获取下一个路线节点
        /// 内部索引自动是+1
        /// </summary>
        /// <returns></returns>
        public MAPPoint Next()
        {
            // Steps forward one point and stops at the last point. With 3 points and the cursor at
            // 2, the cursor becomes 3, is clamped back to 2, and the last point is returned again.
            // The list must not be empty.
            pathCurrentIndex++;
            if (pathCurrentIndex >= PointList.Count)
            {
                pathCurrentIndex = PointList.Count - 1;
            }

            return PointList[pathCurrentIndex % PointList.Count].GpsPoint;
        }

        /// <summary>
        /// 当前路线节点
        /// </summary>
        /// <returns></returns>
        public MAPPoint Current()
        {
            // The only reader that handles an empty list: it returns null instead of indexing.
            if (PointList.Count == 0)
            {
                return null;
            }

            // Clamps the cursor into 0..Count-1, so a cursor left past the end by DelPoint, or at
            // -1 after the list was emptied, is repaired here.
            if (pathCurrentIndex >= PointList.Count)
            {
                pathCurrentIndex = PointList.Count - 1;
            }

            if (pathCurrentIndex < 0)
            {
                pathCurrentIndex = 0;
            }

            return PointList[pathCurrentIndex % PointList.Count].GpsPoint;
        }
        /// <summary>
        /// 线路名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // Every assignment refreshes the linked controls, even when the value is
                // unchanged.
                this.IsSelect = true;
            }
        }
        /// <summary>
        /// id
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                this.IsSelect = true;
            }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                this.IsSelect = true;
            }
        }
        /// <summary>
        /// 线路宽度
        /// </summary>
        public double PathWidth
        {
            get { return _pathWidth; }
            set
            {
                _pathWidth = value;
                this.IsSelect = true;
            }
        }
        /// <summary>
        /// 线路点列表
        /// </summary>
        public List<PointMapping> PointList
        {
            get { return _ptList; }
            set { _ptList = value; }
        }
        /// <summary>
        /// 线路类型
        /// </summary>
        public LimitType PathType
        {
            get { return _pathType; }
            set { _pathType = value; }
        }

        /// <summary>
        /// Write-only trigger. True pushes this route's values into the linked controls; false
        /// blanks them. Nothing happens when no checkbox is linked, which is the case for routes of
        /// a manager built with the parameterless constructor.
        /// </summary>
        public bool IsSelect
        {
            set
            {
                if (_checkBoxEnablbeLinkage == null)
                {
                    return;
                }
                // Once the checkbox is linked, every other control except the width box must be
                // linked too, because only the width box is null-checked here.
                if (value)
                {
                    _checkBoxEnablbeLinkage.Checked = this.IsEnable;
                    _pathNameLinkage.Text = this.Name;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException when the speed lies
                    // outside the control's Minimum..Maximum range, so those limits must cover the
                    // speeds being shown.
                    _maxVel.Value = Convert.ToDecimal(this.MaxSpeed);
                    _minVel.Value = Convert.ToDecimal(this.MinSpeed);
                    if (this._pathWeithLinkage != null)
                    {
                        _pathWeithLinkage.Text = _pathWidth.ToString();
                    }
                    ((Control)_tbxBufferTime).Text = this.BufferTime.ToString();
                    _pathTypeLinkage.Enabled = true;
                    // The combo box items must be in the order none, leave, entry. Any other
                    // LimitType falls back to index 0.
                    switch (_pathType)
                    {
                        case LimitType.PATH_ACTION_TYPE_NONE:
                            _pathTypeLinkage.SelectedIndex = 0;
                            break;
                        case LimitType.PATH_ACTION_TYPE_LEAVE:
                            _pathTypeLinkage.SelectedIndex = 1;
                            break;
                        case LimitType.PATH_ACTION_TYPE_ENTRY:
                            _pathTypeLinkage.SelectedIndex = 2;
                            break;
                        default:
                            _pathTypeLinkage.SelectedIndex = 0;
                            break;
                    }
                    // Only the first selected row is rewritten. The width cell is written only
                    // when the row has at least 3 cells, which matches the 3-column rows that
                    // PahtLinkage builds.
                    if (this._listViewPathListLinkage.SelectedItems.Count > 0)
                    {
                        ListViewItem.ListViewSubItemCollection item = _listViewPathListLinkage.SelectedItems[0].SubItems;
                        item[0].Text = this.Name;
                        item[1].Text = this.IsEnable ? "Y" : "N";
                        if (item.Count >= 3)
                        {
                            item[2].Text = this.PathWidth.ToString();
                        }
                    }
                }
                else
                {
                    // Clearing resets the speed boxes to 0, so the controls' Minimum must allow 0.
                    _checkBoxEnablbeLinkage.Checked = false;
                    _pathNameLinkage.Text = "";
                    this._maxVel.Value = 0;
                    this._minVel.Value = 0;
                    if (this._pathWeithLinkage != null)
                    {
                        _pathWeithLinkage.Text = "";
                    }
                    ((Control)_tbxBufferTime).Text = "0";
                    _pathTypeLinkage.SelectedItem = "";
                }
            }
        }

        /// <summary>
        /// 设置路线节点
        /// </summary>
        /// <param name="pointList"></param>
        public void SetPath(List<SPMapEvent.MAPPoint> pointList)
        {
            // Replaces the whole point list and wraps each GPS point in a new PointMapping. The
            // cursor keeps its old value and is clamped on the next Current call.
            this.PointList.Clear();
            foreach (SPMapEvent.MAPPoint point in pointList)
            {
                this.PointList.Add(new PointMapping(point, new MAPPoint(0m, 0m)));
            }
        }
        /// <summary>
        /// 添加 点
        /// </summary>
        /// <param name="addPoint"></param>
        public void AddPoint(PointMapping addPoint)
        {
            // Search by GPS point only. For example, adding a point whose GPS point matches entry
            // 2 overwrites entry 2 in place and leaves the cursor unchanged.
            int findIndex = -1;
            for (int i = 0; i < this.PointList.Count; i++)
            {
                if (this.PointList[i].GpsPoint.Equals(addPoint.GpsPoint))
                {
                    findIndex = i;
                    break;
                }
            }
            if (-1 == findIndex)
            {
                this.PointList.Add(addPoint);
                // A newly appended point becomes the current point.
                this.pathCurrentIndex = this.PointList.Count - 1;
            }
            else
            {   //如果已经存在线路点则 替换
                this.PointList[findIndex] = addPoint;
            }
        }
        /// <summary>
        /// 在指定的位置上添加 点
        /// </summary>
        /// <param name="addPoint"></param>
        /// <param name="insertIndex"></param>
        public void AddPoint(PointMapping addPoint, int insertIndex)
        {
            // List.Insert accepts 0..Count and throws outside that range. The cursor is then set
            // to the second-to-last entry regardless of where the point went.
            this.PointList.Insert(insertIndex, addPoint);
            this.pathCurrentIndex = this.PointList.Count - 2;
        }
        /// <summary>
        /// 删除点
        /// </summary>
        /// <param name="delPoint_GpsPoint"></param>
        public void DelPoint(SPMapEvent.MAPPoint delPoint_GpsPoint)
        {
            // The loop does not break, so when several entries share the GPS point the last one is
            // removed.
            int findIndex = -1;
            for (int i = 0; i < this.PointList.Count; i++)
            {
                if (this.PointList[i].GpsPoint.Equals(delPoint_GpsPoint))
                {
                    findIndex = i;
                }
            }
            if (-1 != findIndex)
            {
                this.PointList.RemoveAt(findIndex);
                if (this.PointList.Count != 0)
                {
                    // After removal the cursor holds the removed position, which now points at the
                    // following point. If the last point was removed, the cursor equals Count
                    // until Current clamps it.
                    this.pathCurrentIndex = findIndex;
                }
                else
                {
                    // -1 marks an emptied route. Current then returns null.
                    this.pathCurrentIndex = -1;
                }
            }
        }

        /// <summary>
        /// 修改点
        /// </summary>
        /// <param name="oldPoint_gps"></param>
        /// <param name="newPoint_gps"></param>
        public void ModPoint(SPMapEvent.MAPPoint oldPoint_gps, SPMapEvent.MAPPoint newPoint_gps)
        {
            // Every entry with the old GPS point gets the new one. MapPoint and the cursor are
            // left unchanged.
            for (int i = 0; i < this.PointList.Count; i++)
            {
                if (this.PointList[i].GpsPoint.Equals(oldPoint_gps))
                {
                    this.PointList[i].GpsPoint = newPoint_gps;
                }
            }
        }
    }
    //线路管理
    public class MapPathManageAPP
    {
        /// <summary>
        /// With this constructor no controls are linked, so routes added to this manager skip all
        /// control updates and PahtLinkage does nothing. MapRegionAPP builds its manager this way.
        /// </summary>
        public MapPathManageAPP() { }

        public MapPathManageAPP(
                        ListView listViewPathListLinkage,
                        CheckBox checkBoxEnablbeLinkage,
                        TextBox pathNameLinkage,
                        TextBox pathWeithLinkage,
                        ComboBox pathTypeLinkage,
                        NumericUpDown maxVle,
                        NumericUpDown minVel,
                        DigitTextBox tbxBufferTime
            )
        {
            this.SetLinkageControl(listViewPathListLinkage, checkBoxEnablbeLinkage, pathNameLinkage, pathWeithLinkage, pathTypeLinkage, maxVle, minVel, tbxBufferTime);
        }
        /// <summary>
        /// 设置联动控件
        /// </summary>
        /// <param name="listViewPathListLinkage"></param>
        public void SetLinkageControl(
                ListView listViewPathListLinkage,
                CheckBox checkBoxEnablbeLinkage,
                TextBox pathNameLinkage,
                TextBox pathWeithLinkage,
                ComboBox pathTypeLinkage,
                NumericUpDown maxVle,
                NumericUpDown minVel,
                DigitTextBox tbxBufferTime
            )
        {
            _listViewPathListLinkage = listViewPathListLinkage;
            _checkBoxEnablbeLinkage = checkBoxEnablbeLinkage;
            _pathNameLinkage = pathNameLinkage;
            _pathWeithLinkage = pathWeithLinkage;
            _pathTypeLinkage = pathTypeLinkage;
            _maxVel = maxVle;
            _minVel = minVel;
            _tbxBufferTime = tbxBufferTime;
            // Routes that already exist are relinked here. Routes added later receive the same
            // controls from AddPath.
            for (int i = 0; i < this._pathList.Count; i++)
            {
                _pathList[i].SetLinkageControl(
                    _listViewPathListLinkage,
                    _checkBoxEnablbeLinkage,
                    _pathNameLinkage,
                    _pathWeithLinkage,
                    _pathTypeLinkage,
                    _maxVel,
                    _minVel,
                    _tbxBufferTime
                );
            }
        }

        /// <summary>
        /// Controls shared with every route of this manager. AddPath passes them to each new route.
        /// </summary>
        ListView _listViewPathListLinkage;

        CheckBox _checkBoxEnablbeLinkage;

        TextBox _pathNameLinkage;
        TextBox _pathWeithLinkage;
        ComboBox _pathTypeLinkage;
        NumericUpDown _maxVel;
        NumericUpDown _minVel;
        DigitTextBox _tbxBufferTime;

        List<MapPathAPP> _pathList = new List<MapPathAPP>();

        /// <summary>
        /// 获取指定线路
        /// 如果没有，返回 null
        /// </summary>
        /// <param name="pathID"></param>
        /// <returns></returns>
        public MapPathAPP GetPath(string pathID)
        {
            foreach (MapPathAPP path in this.PathList)
            {
                // pathID must not be null, because Equals is called on it. The SetPath overloads
                // check this before they call here.
                if(pathID.Equals(path.ID))
                {
                    return path;
                }
            }

            return null;
        }

        /// <summary>
        /// 对象线路组
        /// </summary>
        public List<MapPathAPP> PathList
        {
            get { return _pathList; }
        }
        /// <summary>
        /// 删除指定线路
        /// </summary>
        /// <param name="pathID"></param>
        /// <returns></returns>
        public void DeletePath(string pathID)
        {
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                // The linked list view is not rebuilt here. PahtLinkage must be called to drop the
                // row.
                this._pathList.Remove(path);
            }
        }
        /// <summary>
        /// 添加线路
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="id"></param>
        /// <param name="isEnable"></param>
        /// <param name="pathWidth"></param>
        /// <param name="bufferTime"></param>
        /// <returns></returns>
        public bool AddPath(string pathName,
                                    string id,
                                    bool isEnable,
                                    double pathWidth,
                                    int bufferTime)
        { 
            //检查线路id是否存在，若存在，则不添加
            MapPathAPP path = this.GetPath(id);
            // A duplicate ID returns false and leaves the existing route untouched. A new route
            // always starts with type PATH_ACTION_TYPE_NONE and zero speeds.
            if (path == null)
            {
                path = new MapPathAPP(pathName, id, LimitType.PATH_ACTION_TYPE_NONE, isEnable, pathWidth, bufferTime);
                path.SetLinkageControl(_listViewPathListLinkage, _checkBoxEnablbeLinkage, _pathNameLinkage, _pathWeithLinkage, _pathTypeLinkage, _maxVel, _minVel, _tbxBufferTime);
                _pathList.Add(path);
                // Rebuilds the whole list view so that the new route gets its row.
                this.PahtLinkage();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 添加线路
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="id"></param>
        /// <param name="isEnable"></param>
        /// <param name="pathWidth"></param>
        /// <param name="ptList"></param>
        /// <param name="bufferTime"></param>
        /// <returns></returns>
        public bool AddPath(string pathName,
                                    string id,
                                    bool isEnable,
                                    double pathWidth,
                                    List<BVMapAdapter.BVMAP_Point> ptList,
                                    int bufferTime)
        {
            List<MAPPoint> pointList = new List<MAPPoint>();

            foreach (BVMapAdapter.BVMAP_Point point in ptList)
            {
                // BVMAP points become MAPPoint values with longitude first and latitude second.
                pointList.Add(new MAPPoint(point.dLng, point.dLat));
            }
            return AddPath(pathName, id, isEnable, pathWidth, pointList, bufferTime);
        }
        /// <summary>
        /// 添加线路
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="id"></param>
        /// <param name="isEnable"></param>
        /// <param name="pathWidth"></param>
        /// <param name="pointList"></param>
        /// <param name="bufferTime"></param>
        /// <returns></returns>
        public bool AddPath(string pathName,
                                    string id,
                                    bool isEnable,
                                    double pathWidth,
                                    List<SPMapEvent.MAPPoint> pointList,
                                    int bufferTime)
        {
            // The points are applied only when the route was newly created. For a duplicate ID
            // nothing changes and the result is false.
            if (AddPath(pathName, id, isEnable, pathWidth, bufferTime))
            {
                MapPathAPP pathApp = this.GetPath(id);
                if (pathApp != null)
                {
                    // GetPath finds the route just added, because duplicate IDs were rejected
                    // above.
                    pathApp.SetPath(pointList);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改某条线路名称
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newPathName"></param>
        public void SetPath(string pathID, string newPathName)
        {
            // The SetPath overloads are chosen by argument type. For example, SetPath(id, 5) binds
            // to the int overload and sets the buffer time, while SetPath(id, 5.0) sets the width.
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                // Goes through the Name setter, so the linked controls are refreshed.
                path.Name = newPathName;
            }
        }
        /// <summary>
        /// 修改某条线路宽度
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newPathWeith"></param>
        public void SetPath(string pathID, double newPathWeith)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                path.PathWidth = newPathWeith;
            }
        }
        /// <summary>
        /// 修改某条线路的缓存时间
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="bufferTime"></param>
        public void SetPath(string pathID, int bufferTime)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                // The BufferTime setter does not refresh the linked controls.
                path.BufferTime = bufferTime;
            }
        }
        /// <summary>
        /// 修改某条线路偏离类型
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newLimitType"></param>
        public void SetPath(string pathID, LimitType newLimitType)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                // PathType has no control refresh either. The combo box changes only on the next
                // IsSelect.
                path.PathType = newLimitType;
            }
        }
        /// <summary>
        /// 修改某条线路的启用/禁用状态
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        public void SetPath(string pathID, bool isEnable)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                // Goes through the IsEnable setter, which refreshes the checkbox and the Y/N cell
                // of the selected row.
                path.IsEnable = isEnable;
            }
        }
        /// <summary>
        /// 设置线路最大速度
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="maxVel"></param>
        public void SetPathMaxVel(string pathID, double maxVel)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                path.MaxSpeed = maxVel;
            }
        }
        /// <summary>
        /// 设置线路最小速度
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="minVel"></param>
        public void SetPathMinVel(string pathID, double minVel)
        {
            if (pathID == null)
            {
                return;
            }
            MapPathAPP path = this.GetPath(pathID);
            if (path != null)
            {
                path.MinSpeed = minVel;
            }
        }

        /// <summary>
        /// 内部线路联动（主要是用于指定的联动控件）
        /// </summary>
        public void PahtLinkage()
        {
            // Without a linked list view there is nothing to rebuild.
            if (_listViewPathListLinkage == null)
            {
                return;
            }
            this._listViewPathListLinkage.Items.Clear();
            foreach (MapPathAPP path in this._pathList)
            {
                string pathIsEnable = path.IsEnable ? "Y" : "N";
                ListViewItem vi = null;
                // The row shape follows the column count: name, Y/N and width when there are 3 or
                // more columns, otherwise only name and Y/N. The row Tag holds the route ID, so a
                // selected row can be resolved through GetPath.
                if (_listViewPathListLinkage.Columns.Count >= 3)
                {
                    vi = new ListViewItem(new string[] { path.Name, pathIsEnable, path.PathWidth.ToString() });
                    vi.Tag = path.ID;
                }
                else
                {
                    vi = new ListViewItem(new string[] { path.Name, pathIsEnable });
                    vi.Tag = path.ID;
                }
                this._listViewPathListLinkage.Items.Add(vi);
            }
        }

    }
    /// <summary>
    /// 地图轮廓描述
    /// </summary>
    public class MapRegionAPP
    {
        /// <summary>
        /// The manager starts without linked controls.
        /// MapRegionManageAPP.SetMapRegionPathLinkageControl links them later.
        /// </summary>
        public MapPathManageAPP _mapPathAppManage = null;

        private string _name;
        private string _id;
        private BVMapRegionType _regionType;
        private int _version;

        public MapRegionAPP(string name, string id, BVMapRegionType regionType, int version)
        {
            this.Name = name;
            this.ID = id;
            this.RegionType = regionType;
            this.Version = version;
            this._mapPathAppManage = new MapPathManageAPP();
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The flag reflects only the latest assignment. The constructor sets it to true
                // for any non-null name, because _name starts as null. Assigning the same name
                // again afterwards resets it to false.
                if (this._name != value)
                {
                    IsModifyRegionType = true;
                    this._name = value;
                }
                else
                {
                    IsModifyRegionType = false;
                }
            }
        }
        /// <summary>
        /// id
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// 路线管理器
        /// </summary>
        public MapPathManageAPP MapPathAppManage
        {
            get { return _mapPathAppManage; }
            set { _mapPathAppManage = value; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// 轮廓类型
        /// </summary>
        public BVMapRegionType RegionType
        {
            get { return _regionType; }
            set { _regionType = value; }
        }
        /// <summary>
        /// 是否需要 主动修改
        /// </summary>
        public bool IsModify
        {
            get;
            set;
        }
        /// <summary>
        /// 是否修改类型
        /// </summary>
        public bool IsModifyRegionType
        {
            get;
            set;
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public MapRegionAPP Copy()
        {
            // The copy's route manager has no linked controls.
            MapRegionAPP copy = new MapRegionAPP(this.Name, this.ID, this.RegionType, this.Version);
            foreach (MapPathAPP pathApp in this.MapPathAppManage.PathList)
            {
                List<MAPPoint> ptList = new List<MAPPoint>();
                foreach (PointMapping point in pathApp.PointList)
                {
                    // Each GPS point is rebuilt as a new MAPPoint from its longitude and latitude.
                    MAPPoint gpsPoint = new MAPPoint(point.GpsPoint.Lng, point.GpsPoint.Lat);
                    ptList.Add(gpsPoint);
                }
                // AddPath takes no speeds or type, so the copied routes have zero speeds and
                // PATH_ACTION_TYPE_NONE. Copy does not carry MaxSpeed, MinSpeed or PathType over.
                copy.MapPathAppManage.AddPath(pathApp.Name, pathApp.ID, pathApp.IsEnable, pathApp.PathWidth, ptList, pathApp.BufferTime);
            }
            return copy;
        }
    }

    /// <summary>
    /// 地图轮廓管理APP
    /// </summary>
    public class MapRegionManageAPP
    {
        /// <summary>
        /// 获取指定轮廓
        /// </summary>
        /// <param name="regionID"></param>
        /// <param name="outRegion"></param>
        /// <returns></returns>
        public bool GetMapRegion(string regionID, out MapRegionAPP outRegion)
        {
            int index = -1;
            // Delegates to the index overload. On a miss the out value is null and the result is
            // false.
            if (GetMapRegion(regionID, out index))
            {
                outRegion = this._regionList[index];
                return true;
            }
            outRegion = null;
            return false;
        }
        /// <summary>
        /// 获取轮廓
        /// </summary>
        /// <param name="regionID"></param>
        /// <param name="outRegionIndex"></param>
        /// <returns></returns>
        public bool GetMapRegion(string regionID, out int outRegionIndex)
        {
            for (int i = 0; i < this._regionList.Count; i++)
            {
                // IDs are compared with Equals, so every stored region must have a non-null ID.
                if (_regionList[i].ID.Equals(regionID))
                {
                    outRegionIndex = i;
                    return true;
                }
            }
            outRegionIndex = -1;
            return false;
        }
        /// <summary>
        /// 在此管理器中获取线路
        /// </summary>
        /// <param name="linePathID"></param>
        /// <returns>如果没有，则返回 null</returns>
        public MapPathAPP GetMapLinePath(string linePathID)
        {
            // Regions are searched in list order, and the first route with the ID in any region
            // wins.
            foreach (MapRegionAPP region in this._regionList)
            {
                MapPathAPP pathApp = region.MapPathAppManage.GetPath(linePathID);
                if (pathApp != null)
                {
                    return pathApp;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取指定线路
        /// </summary>
        /// <param name="linePathID"></param>
        /// <param name="linePath"></param>
        public bool GetMapLinePath(string linePathID, out MapPathAPP linePath)
        {
            linePath = GetMapLinePath(linePathID);
            if (linePath == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加轮廓
        /// 如果已经存在此id号的轮廓，则替换
        /// </summary>
        /// <param name="region"></param>
        public void AddMapRegion(MapRegionAPP region)
        {
            int index;
            // A region with an existing ID replaces the stored one at the same position, so the
            // list order is kept.
            if (GetMapRegion(region.ID, out index))
            {
                this._regionList[index] = region;
                return;
            }
            this._regionList.Add(region);
        }


        /// <summary>
        /// Regions in insertion order. Replacements keep their slot.
        /// </summary>
        List<MapRegionAPP> _regionList = new List<MapRegionAPP>();

        /// <summary>
        /// 设置路线联动控件
        /// </summary>
        /// <param name="listViewPathListLinkage"></param>
        /// <param name="checkBoxEnablbeLinkage"></param>
        /// <param name="pathNameLinkage"></param>
        /// <param name="pathWeithLinkage"></param>
        public void SetMapRegionPathLinkageControl(
            ListView listViewPathListLinkage,
            CheckBox checkBoxEnablbeLinkage,
            TextBox pathNameLinkage,
            TextBox pathWeithLinkage,
            ComboBox pathTypeLinkage,
            NumericUpDown maxVel,
            NumericUpDown minVel,
            DigitTextBox tbxBufferTime
        )
        {
            // Only regions already in the list are linked. Regions added afterwards keep whatever
            // controls their own managers had.
            for (int i = 0; i < this._regionList.Count; i++)
            {
                this._regionList[i].MapPathAppManage.SetLinkageControl(listViewPathListLinkage, checkBoxEnablbeLinkage, pathNameLinkage, pathWeithLinkage, pathTypeLinkage, maxVel, minVel, tbxBufferTime);
            }
        }
    }
}
