/*
 * Models one route: its name, ID, alarm type, enable flag, width, speed limits, buffer time and an
 * ordered list of PointMapping waypoints with a cursor over them. After SetLinkageControl,
 * assigning Name, ID, IsEnable or PathWidth sets IsSelect, which copies every field into the
 * linked controls and into the selected list view row. Previous, Next and Current move or read the
 * cursor and clamp it into range. AddPoint, DelPoint and SetPath edit the list and either
 * reposition the cursor or leave it where it is. Waypoints are matched by GpsPoint.Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SPMapFacade.SPMap.SPMapEvent;

namespace SPMapFacade
{
    public class MapPathAPP
    {
        private string _name;
        private bool _isEnable;
        private double _pathWidth;
        private LimitType _pathType;
        private string _id;
        private double _maxSpeed;
        private double _minSpeed;
        private int _bufferTime;

        public double MaxSpeed
        {
            get { return _maxSpeed; }
            set { _maxSpeed = value; }
        }

        public double MinSpeed {
            get { return _minSpeed; }
            set { _minSpeed = value; }
        }

        public int BufferTime {
            get { return _bufferTime; }
            set { _bufferTime = value; }
        }

        /// <summary>
        /// These are the form controls this route writes into. They stay null until
        /// SetLinkageControl runs, and IsSelect does nothing while the check box is null.
        /// </summary>
        private ListView _listViewPathListLinkage;
        private CheckBox _checkBoxEnablbeLinkage;
        private TextBox _pathNameLinkage;
        private TextBox _pathWeithLinkage;
        private ComboBox _pathTypeLinkage;
        private NumericUpDown _maxVel;
        private NumericUpDown _minVel;
        private SelraRix.DigitTextBox _tbxBufferTime;
        private List<PointMapping> _ptList = new List<PointMapping>();

        /// <summary>
        /// MaxSpeed and MinSpeed are not parameters here, so they start at 0 until assigned.
        /// </summary>
        public MapPathAPP(string pathName, string id, LimitType limitType, bool isEnable, double pathWith, int bufferTime) {
            _pathType = limitType;
            _isEnable = isEnable;
            _pathWidth = pathWith;
            _name = pathName;
            _id = id;
            _bufferTime = bufferTime;
        }

        /// <summary>
        /// 关联窗体控件
        /// </summary>
        /// <param name="listViewPathListLinkage">关联路径列表框控件</param>
        /// <param name="checkBoxEnablbeLinkage">关联路径启用控件</param>
        /// <param name="pathNameLinkage">关联路径名控件></param>
        /// <param name="pathWeithLinkage">关联路径宽度控件</param>
        /// <param name="pathTypeLinkage">关联路径报警类型控件</param>
        /// <param name="maxVel">关联路径最大速度控件</param>
        /// <param name="minVel">关联路径最小速度控件</param>
        public void SetLinkageControl(ListView listViewPathListLinkage, CheckBox checkBoxEnablbeLinkage, TextBox pathNameLinkage,
            TextBox pathWeithLinkage, ComboBox pathTypeLinkage, NumericUpDown maxVel, NumericUpDown minVel,
            SelraRix.DigitTextBox tbxBufferTime) {
            _listViewPathListLinkage = listViewPathListLinkage;
            _checkBoxEnablbeLinkage = checkBoxEnablbeLinkage;
            _pathNameLinkage = pathNameLinkage;
            _pathWeithLinkage = pathWeithLinkage;
            _pathTypeLinkage = pathTypeLinkage;
            _maxVel = maxVel;
            _minVel = minVel;
            _tbxBufferTime = tbxBufferTime;
        }

        /// <summary>
        /// Index into PointList. It can be left outside the list after edits, and the navigation
        /// methods clamp it back.
        /// </summary>
        private int pathCurrentIndex = 0;//获取途经地current游标

        public int PathCurrentIndex {
            get { return pathCurrentIndex; }
            set { pathCurrentIndex = value; }
        }

        /// <summary>
        /// 获取途经地前一个point
        /// </summary>
        /// <returns></returns>
        public MAPPoint Previous() {
            // Moves the cursor one step back without wrapping. With three points and the cursor at
            // 2, successive calls return points 1, 0 and 0. An empty list returns null and leaves
            // the cursor alone.
            if (PointList.Count == 0)
            {
                return null;
            }
            pathCurrentIndex--;
            if (pathCurrentIndex < 0) {
                pathCurrentIndex = 0;
            }
            return PointList[pathCurrentIndex % PointList.Count].GpsPoint;
        }

        /// <summary>
        /// 获取途经地后一个point
        /// </summary>
        /// <returns></returns>
        public MAPPoint Next() {
            if (PointList.Count == 0)
            {
                return null;
            }
            // Moves the cursor one step forward and stops at the last point. With three points and
            // the cursor at 0, successive calls return points 1, 2 and 2.
            pathCurrentIndex++;
            if (pathCurrentIndex >= PointList.Count)
            {
                pathCurrentIndex = PointList.Count - 1;
            }
            return PointList[pathCurrentIndex%PointList.Count].GpsPoint;
        }

        /// <summary>
        /// 获取当前途经点
        /// </summary>
        /// <returns></returns>
        public MAPPoint Current()
        {
            if (PointList.Count == 0)
            {
                return null;
            }
            // Clamping here repairs a cursor left out of range. For example, DelPoint can remove
            // the last of three points and set the cursor to 2 while only indices 0 and 1 remain.
            if (pathCurrentIndex >= PointList.Count)
            {
                pathCurrentIndex = PointList.Count-1;
            }
            if (pathCurrentIndex < 0)
            {
                pathCurrentIndex = 0;
            }
            return PointList[pathCurrentIndex % PointList.Count].GpsPoint;
        }
        public string Name {
            get { return _name; }
            set {
                _name = value;
                // Every assignment, even of an unchanged value, pushes all fields to the linked
                // controls through IsSelect.
                IsSelect = true;
            }
        }

        public string ID {
            get { return _id; }
            set {
                _id = value;
                IsSelect = true;
            }
        }

        public bool IsEnable {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                IsSelect = true;
            }
        }

        public double PathWidth {
            get { return _pathWidth; }
            set{
                _pathWidth = value;
                IsSelect = true;
            }
        }

        public List<PointMapping> PointList {
            get { return _ptList; }
            set { _ptList = value; }
        }

        /// <summary>
        /// Unlike Name, ID, IsEnable and PathWidth, changing PathType, MaxSpeed, MinSpeed or
        /// BufferTime does not refresh the controls.
        /// </summary>
        public LimitType PathType {
            get { return _pathType; }
            set { _pathType = value; }
        }

        public bool IsSelect {
            set{
                if (null == _checkBoxEnablbeLinkage) {
                    return;
                }

                // Apart from the width text box, every linked control is used without a null
                // check, so all of them must be set whenever the check box is set.
                if (value) {
                    _checkBoxEnablbeLinkage.Checked = IsEnable;

                    _pathNameLinkage.Text = this.Name;
                    // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                    // Minimum and Maximum, so both speeds must fit the controls' ranges.
                    _maxVel.Value = Convert.ToDecimal(this.MaxSpeed);
                    _minVel.Value = Convert.ToDecimal(this.MinSpeed);
                    if (_pathWeithLinkage != null) {
                        _pathWeithLinkage.Text = _pathWidth.ToString();
                    }

                    _tbxBufferTime.Text = BufferTime.ToString();
                    
                    _pathTypeLinkage.Enabled = true;
                    // The combo box items must be ordered none, leave, entry.
                    // PATH_ACTION_TYPE_LEAVE selects index 1, and any value not listed falls back
                    // to index 0.
                    switch (_pathType) {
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
                    ListViewItem.ListViewSubItemCollection subItems;
                    // The first selected row is taken to be this route's row. Sub-items 0 and 1
                    // get the name and Y or N, and sub-item 2 gets the width only when the row has
                    // at least three sub-items.
                    if (_listViewPathListLinkage.SelectedItems.Count > 0)
                    {
                        subItems = _listViewPathListLinkage.SelectedItems[0].SubItems;
                        subItems[0].Text = Name;
                        subItems[1].Text = IsEnable ? "Y" : "N";
                        if (subItems.Count >= 3) {
                            subItems[2].Text = PathWidth.ToString();
                        }
                    }
                    
                }
                else {

                    _checkBoxEnablbeLinkage.Checked = false;
                    
                    _pathNameLinkage.Text = "";
                    _maxVel.Value = 0;
                    _minVel.Value = 0;
                    if (_pathWeithLinkage != null) {
                        _pathWeithLinkage.Text = "";
                    }
                    _tbxBufferTime.Text =  "0";
                    _pathTypeLinkage.SelectedItem = "";
                }
            }
        }

        /// <summary>
        /// Replaces all waypoints, pairing each given point with a second MAPPoint of (0, 0). The
        /// cursor is not moved, so Current clamps it if the new list is shorter.
        /// </summary>
        public void SetPath(List<MAPPoint> pointList)
        {
            PointList.Clear();
            foreach (var mapPoint in pointList)
            {
                PointList.Add(new PointMapping(mapPoint, new MAPPoint(0, 0)));
            }
        }
        /// <summary>
        /// 增加路径上点
        /// </summary>
        /// <param name="addPoint">要被添加的点</param>
        public void AddPoint(PointMapping addPoint)
        {

            // A point whose GpsPoint equals an existing entry's replaces that entry in place and
            // keeps the cursor. A new point is appended and the cursor moves to it, so adding to a
            // two-point list sets the cursor to 2.
            int findIndex = -1;
            for (int i = 0; i < PointList.Count; i ++)
            {
                if (PointList[i].GpsPoint.Equals(addPoint.GpsPoint))
                {
                    findIndex = i;
                    break;
                }
            }
            if (-1 == findIndex)
            {
                PointList.Add(addPoint);
                pathCurrentIndex = PointList.Count - 1;
            }
            else
            {
                PointList[findIndex] = addPoint;
            }


        }

        //插入路径点
        /// <summary>
        /// 插入途经地指定的路径
        /// </summary>
        /// <param name="addPoint">要被添加的点</param>
        /// <param name="insertIndex">插入位置索引</param>
        public void AddPoint(PointMapping addPoint, int insertIndex)
        {
            // List.Insert throws ArgumentOutOfRangeException unless insertIndex lies between 0 and
            // Count. Afterwards the cursor becomes Count - 2 regardless of the insert position, so
            // inserting into a three-point list leaves it at 2.
            PointList.Insert(insertIndex, addPoint);
            pathCurrentIndex = PointList.Count - 2;
        }


        public void DelPoint(MAPPoint delPoint_GpsPoint)
        {
            // The scan has no break, so when several entries match, the last one is removed. The
            // cursor then holds the removed index, which now names the following point, or -1 once
            // the list is empty.
            int delIndex = -1;
            for (int i = 0; i < PointList.Count; i++)
            {
                if (PointList[i].GpsPoint.Equals(delPoint_GpsPoint))
                {
                    delIndex = i;
                }
            }
            if (-1 != delIndex)
            {
                PointList.RemoveAt(delIndex);
                if (PointList.Count != 0)
                    pathCurrentIndex = delIndex;
                else
                    pathCurrentIndex = -1;
            }
        }

        public void ModPoint(MAPPoint oldPoint_gps, MAPPoint newPoint_gps)
        {
            // Replaces the GpsPoint of every matching entry while keeping the PointMapping
            // objects, their positions and the cursor.
            for (int i = 0; i < PointList.Count; i++)
            {
                if (PointList[i].GpsPoint.Equals(oldPoint_gps))
                {
                    PointList[i].GpsPoint = newPoint_gps;
                }
            }
        }
    }
}
