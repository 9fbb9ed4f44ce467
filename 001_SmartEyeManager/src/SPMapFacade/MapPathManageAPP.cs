/*
 * Keeps the routes of one region in a list and keeps a ListView and a set of edit controls in step
 * with them. The routes share these controls, so a route's own property setters can refresh the
 * editor. Lookups go by ID through GetPath, and every SetPath overload and both speed setters
 * ignore a null or unknown ID. PahtLinkage rebuilds the ListView rows from the list; AddPath calls
 * it, but DeletePath and the setters do not.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SPMapFacade.SPMap.SPMapEvent;
using SelraRix;

namespace SPMapFacade
{
    public class MapPathManageAPP
    {
        private ListView _listViewPathListLinkage;
        private CheckBox _checkBoxEnablbeLinkage;
        private TextBox _pathNameLinkage;
        private TextBox _pathWeithLinkage;
        private ComboBox _pathTypeLinkage;
        private NumericUpDown _maxVel;
        private NumericUpDown _minVel;
        private DigitTextBox _tbxBufferTime;
        /// <summary>
        /// Route order here is the row order that PahtLinkage writes to the ListView.
        /// </summary>
        private List<MapPathAPP> _pathList = new List<MapPathAPP>();
        
        /// <summary>
        /// With this constructor the controls stay null until SetLinkageControl runs. Routes added
        /// in the meantime get null controls, so their IsSelect does nothing and PahtLinkage
        /// returns at once.
        /// </summary>
        public MapPathManageAPP()
        {

        }

        public MapPathManageAPP(ListView listViewPathListLinkage, CheckBox checkBoxEnablbeLinkage, TextBox pathNameLinkage, TextBox pathWeithLinkage, ComboBox pathTypeLinkage, NumericUpDown maxVle, NumericUpDown minVel, DigitTextBox tbxBufferTime)
        {
            SetLinkageControl(listViewPathListLinkage, checkBoxEnablbeLinkage, pathNameLinkage, pathWeithLinkage, pathTypeLinkage, maxVle, minVel, tbxBufferTime);
        }


        public void SetLinkageControl(ListView listViewPathListLinkage, CheckBox checkBoxEnablbeLinkage, TextBox pathNameLinkage, TextBox pathWeithLinkage, ComboBox pathTypeLinkage, NumericUpDown maxVle, NumericUpDown minVel, DigitTextBox tbxBufferTime)
        {
            _listViewPathListLinkage = listViewPathListLinkage;
            _checkBoxEnablbeLinkage = checkBoxEnablbeLinkage;
            _pathNameLinkage = pathNameLinkage;
            _pathWeithLinkage = pathWeithLinkage;
            _pathTypeLinkage = pathTypeLinkage;
            _maxVel = maxVle;
            _minVel = minVel;
            _tbxBufferTime = tbxBufferTime;
            // Routes already present receive the controls here; routes added later through AddPath
            // receive them when they are added.
            for (int i = 0; i < _pathList.Count; i++)
            {
                _pathList[i].SetLinkageControl(_listViewPathListLinkage, _checkBoxEnablbeLinkage, _pathNameLinkage, _pathWeithLinkage, _pathTypeLinkage, _maxVel, _minVel, tbxBufferTime);
            }
        }

        /// <summary>
        /// 按照路径ID获取路径
        /// </summary>
        /// <param name="pathID">路径ID</param>
        /// <returns></returns>
        public MapPathAPP GetPath(string pathID)
        {
            // Linear search that returns the first route whose ID equals pathID, or null. pathID
            // is dereferenced, so it must not be null.
            foreach (MapPathAPP path in _pathList) {
                if (pathID.Equals(path.ID)) {
                    return path;
                }
            }
            return null;
        }

        public List<MapPathAPP> PathList
        {
            get { return _pathList; }
        }

        /// <summary>
        /// 删除路径
        /// </summary>
        /// <param name="pathID"></param>
        public void DeletePath(string pathID)
        {
            // Only the list entry is removed; the ListView keeps its row until PahtLinkage runs
            // again.
            MapPathAPP pathFind = GetPath(pathID);
            if (pathFind != null) { 
                _pathList.Remove(pathFind);
            }
        }

        /// <summary>
        /// 增加路径
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="id"></param>
        /// <param name="isEnable"></param>
        /// <param name="pathWidth"></param>
        /// <param name="bufferTime"></param>
        public bool AddPath(string pathName, string id, bool isEnable, double pathWidth, int bufferTime) {
            // An ID already present makes this return false and change nothing. A new route starts
            // as PATH_ACTION_TYPE_NONE with no points and zero speeds. It receives the current
            // controls, and the ListView is rebuilt to include it.
            MapPathAPP path = GetPath(id);
            if (null == path) {
                path = new MapPathAPP(pathName, id, LimitType.PATH_ACTION_TYPE_NONE, isEnable, pathWidth, bufferTime);
                path.SetLinkageControl(_listViewPathListLinkage, _checkBoxEnablbeLinkage, _pathNameLinkage, _pathWeithLinkage, _pathTypeLinkage, _maxVel, _minVel, _tbxBufferTime);
                _pathList.Add(path);
                PahtLinkage();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 增加路径2
        /// </summary>
        /// <param name="pathName">路径名0</param>
        /// <param name="id">路径id</param>
        /// <param name="isEnable">是否启动警戒</param>
        /// <param name="pathWidth">路径宽度（公里）</param>
        /// <param name="ptList">路径坐标集合</param>
        public bool AddPath(string pathName, string id, bool isEnable, double pathWidth, List<BVMapAdapter.BVMAP_Point> ptList, int bufferTime) {
            // Each adapter point is converted field by field, dLng first and dLat second, before
            // the MAPPoint overload does the work.
            List<MAPPoint> mapPointList = new List<MAPPoint>();
            foreach (var item in ptList)
            {
                mapPointList.Add(new MAPPoint(item.dLng, item.dLat));
            }
            return AddPath(pathName, id, isEnable, pathWidth, mapPointList, bufferTime);
        }

        /// <summary>
        /// 增加路径3
        /// </summary>
        /// <param name="pathName">路径名称</param>
        /// <param name="id">路径ID</param>
        /// <param name="isEnable">是否启动警戒</param>
        /// <param name="pathWidth">路径宽度（公里）</param>
        /// <param name="pointList">途经点集合</param>
        public bool AddPath(string pathName, string id, bool isEnable, double pathWidth, List<MAPPoint> pointList, int bufferTime)
        {
            // Points are set only on a newly created route. If the ID exists, false is returned
            // and that route's points stay as they were.
            if (AddPath(pathName, id, isEnable, pathWidth, bufferTime)) {
                MapPathAPP mapPathAPP = GetPath(id);
                if (mapPathAPP != null) {
                    mapPathAPP.SetPath(pointList);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置路径名
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newPathName"></param>
        public void SetPath(string pathID, string newPathName)
        {
            // Setting Name refreshes the linked editor through the route's IsSelect.
            if (null == pathID) {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null) {
                path.Name = newPathName;
            }
        }

        /// <summary>
        /// 设置路径宽度
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newPathWeith"></param>
        public void SetPath(string pathID, double newPathWeith)
        {
            // Setting PathWidth also refreshes the editor and the selected row.
            if (null == pathID)
            {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null)
            {
                path.PathWidth = newPathWeith;
            }
        }

        /// <summary>
        /// 设置路径警戒时间
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="bufferTime"></param>
        public void SetPath(string pathID, int bufferTime)
        {
            // BufferTime has a plain setter, so the editor is not refreshed here.
            if (null == pathID)
            {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null)
            {
                path.BufferTime = bufferTime;
            }
        }

        /// <summary>
        /// 设置路径警戒类型
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="newLimitType"></param>
        public void SetPath(string pathID, LimitType newLimitType)
        {
            // PathType has a plain setter, so the combo box is not updated until a later refresh.
            if (null == pathID) {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null) {
                path.PathType = newLimitType;
            }
        }

        /// <summary>
        /// 设置路径启动状态
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="isEnable"></param>
        public void SetPath(string pathID, bool isEnable)
        {
            // Setting IsEnable refreshes the check box and the Y or N cell of the selected row.
            if (null == pathID)
            {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null) {
                path.IsEnable = isEnable;
            }
        }

        /// <summary>
        /// 设置路径最大速度值
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="maxVel"></param>
        public void SetPathMaxVel(string pathID, double maxVel)
        {
            // This is a plain assignment; the speed control shows the new value only after a later
            // refresh.
            if (null == pathID)
            {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null)
            {
                path.MaxSpeed = maxVel;
            }
        }

        /// <summary>
        /// 设置路径最小速度值
        /// </summary>
        /// <param name="pathID"></param>
        /// <param name="minVel"></param>
        public void SetPathMinVel(string pathID, double minVel)
        {
            if (null == pathID)
            {
                return;
            }
            MapPathAPP path = GetPath(pathID);
            if (path != null)
            {
                path.MinSpeed = minVel;
            }
        }

        /// <summary>
        /// 路径视图联动
        /// </summary>
        public void PahtLinkage()
        {
            // Does nothing until a ListView is linked. Otherwise every row is discarded and one
            // row per route is rebuilt, with the route ID in Tag. A ListView with at least three
            // columns also gets the width, so an enabled route named A with width 3 becomes A, Y,
            // 3.
            if (_listViewPathListLinkage == null)
            {
                return;
            }
            _listViewPathListLinkage.Items.Clear();

            string isEnable;
            ListViewItem tempListViewItem;

            foreach (MapPathAPP path in _pathList) 
            {
                isEnable = path.IsEnable ? "Y" : "N";

                tempListViewItem = null;
                if (_listViewPathListLinkage.Columns.Count >= 3)
                {
                    tempListViewItem = new ListViewItem(new string[] { path.Name, isEnable, path.PathWidth.ToString()});
                    tempListViewItem.Tag = path.ID;
                }
                else
                {
                    tempListViewItem = new ListViewItem(new string[] { path.Name, isEnable});
                    tempListViewItem.Tag = path.ID;
                }

                _listViewPathListLinkage.Items.Add(tempListViewItem);

            }
        }

    }
}
