/*
 * Lets the user pick a map point, by left click or by typing "lng,lat", keeps it as fixed-point
 * GPS data and uploads it through whichever parent dialog was registered. The caller sets
 * bCreateMap and calls initMap, which builds the map inside panelMap and keys the point by the
 * handle of the review panel at index 1 in MapConferenceHandle. Picks and searches both go through
 * onLButtonClick, which replaces m_GpsData, highlights the point and echoes it to the text box.
 * buttonSend routes m_GpsData to the conference or P2P sender chosen by setParentDlg. Closing
 * undoes the registration and disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using SelraRix;

namespace EvneTra
{
    public partial class FormConfShowMapV2 : Form
    {
        /// <summary>
        /// Records which sender setParentDlg stored; while it is UNKOWN, buttonSend sends nothing.
        /// </summary>
        public enum ESendDlg
        {
            UNKOWN = 0,
            CONFDLGSEND = 1,
            P2PDLGSEND = 2
        }
        #region 某些成员变量
        
        MonitorGlobalParam m_globalParam = null;
        /// <summary>
        /// Gates both initMap overloads; the closing handler sets it back to true.
        /// </summary>
        bool _bCreateMap = false;

        public bool bCreateMap
        {
            set
            {
                _bCreateMap = value;
            }
            get
            {
                return _bCreateMap;
            }
        }

        /// <summary>
        /// Last picked point in units of 1e-7 degrees; both fields zero means nothing has been
        /// picked yet.
        /// </summary>
        GARNEMEX_PUCFG_GPSData m_GpsData = new GARNEMEX_PUCFG_GPSData();
        private BVMapAdapter.BVMAP_Point mLastMapRClickPos = new BVMapAdapter.BVMAP_Point(); 

        ESendDlg sendDlg = ESendDlg.UNKOWN;

        ConferenceDialogSend m_confDialogSend = null;
        P2PTalkSend m_P2PTalkSend = null;

        #endregion

        #region 构造函数

        public FormConfShowMapV2(MonitorGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;

        }
        public FormConfShowMapV2()
        {
            InitializeComponent();

        }
        #endregion

        #region map
        /// <summary>
        /// Does nothing unless bCreateMap is true; registers a newly constructed point only when at
        /// least two review panels exist.
        /// </summary>
        public void initMap()
        {
            if (_bCreateMap)
            {
                m_globalParam.mapReviewer.createMapPanel(this.panelMap);
                if (m_globalParam.mapReviewer.m_mapReviewPanel.Count > 1)
                {
                    m_globalParam.mapReviewer.MapConferenceHandle.Add(((MapReviewer.MapDisplayPanel)m_globalParam.mapReviewer.m_mapReviewPanel[1]).handle,
                                    new BVMapAdapter.BVMAP_Point());
                }
                
            }
        }
        /// <summary>
        /// Same as initMap() but registers pointPos and also writes it to the text box, still only
        /// when bCreateMap is true.
        /// </summary>
        public void initMap(BVMapAdapter.BVMAP_Point pointPos)
        {
            if (_bCreateMap)
            {
                m_globalParam.mapReviewer.createMapPanel(this.panelMap);
                if (m_globalParam.mapReviewer.m_mapReviewPanel.Count > 1)
                {
                    m_globalParam.mapReviewer.MapConferenceHandle.Add(((MapReviewer.MapDisplayPanel)m_globalParam.mapReviewer.m_mapReviewPanel[1]).handle,
                                    pointPos);
                }

                putGpsToText(pointPos);
            }
        }

        //输入到输入框
        private void putGpsToText(BVMapAdapter.BVMAP_Point pointPos)
        {
            this.textBoxLocation.Clear();
            // Longitude comes first, the order buttonSearch splits on; for example lng 116.4 and
            // lat 39.9 give "116.4,39.9".
            string locs = String.Format("{0},{1}", pointPos.dLng, pointPos.dLat);
            this.textBoxLocation.Text = locs;
        }
        /// <summary>
        /// only update globelSession parament
        /// </summary>
        /// <param name="pointPos"></param>
        public void SetGpsDataToGlb(BVMapAdapter.BVMAP_Point pointPos)
        {
            // Assigns through the indexer under the same key initMap adds, so it relies on
            // m_mapReviewPanel having an entry at index 1.
            m_globalParam.mapReviewer.MapConferenceHandle[((MapReviewer.MapDisplayPanel)m_globalParam.mapReviewer.m_mapReviewPanel[1]).handle]
                            = pointPos;
        }

        /// <summary>
        /// 单击客户区事
        /// incoming:left button down.
        /// 但实际上测试没有效果,暂时改成left button clicked.
        /// </summary>
        /// <param name="mapHandle"></param>
        /// <param name="pointPos"></param>
        internal void onLButtonClick(IntPtr mapHandle, BVMapAdapter.BVMAP_Point pointPos)
        {
            //reset
            m_GpsData = new GARNEMEX_PUCFG_GPSData();

            mLastMapRClickPos = pointPos; //记录当前坐标每左键点击一次就记录一次

            BVMapAdapter.BVMAP_PointParam pointParam = new BVMapAdapter.BVMAP_PointParam();
            // iSize is set to the marshaled size of the struct before it is handed to
            // showSharePointV2.
            pointParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            pointParam.stPoint = pointPos;
            // The cast truncates toward zero, e.g. 116.39745 becomes 1163974500; ±180 degrees
            // scales to ±1.8e9, which fits in an int.
            m_GpsData.iLongitude = (int)(pointPos.dLng * 10000000.0);//经度
            m_GpsData.iLatitude = (int)(pointPos.dLat * 10000000.0);//纬度
            m_globalParam.mapReviewer.showSharePointV2(pointParam);

            putGpsToText(pointPos);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            string txt = "";
            BVMapAdapter.BVMAP_Point point = new BVMapAdapter.BVMAP_Point();
            // Empty text skips parsing and goes on with a newly constructed point; otherwise the
            // text must be exactly two non-empty comma-separated doubles, such as "12.5,40", or
            // the method returns silently.
            if ((txt = this.textBoxLocation.Text) != "")
            {
                string[] loc = txt.Split(new Char[] { ',' });
                if (loc.Length == 2 && loc[0] != "" && loc[1] != "")
                {
                    double lng, lat;
                    if (!double.TryParse(loc[0], out lng) || !double.TryParse(loc[1], out lat))
                    {
                        return;
                    }
                    point.dLng = lng;
                    point.dLat = lat;
                }
                else
                {
                    return;
                }
            }

            // Only the latitude is checked. IntPtr.Zero is passed as the handle, which
            // onLButtonClick does not read.
            if (BVMapAdapter.ValidLatLngValue(point.dLat))
            {
                onLButtonClick(IntPtr.Zero, point);
            }
        }

        /// <summary>
        /// Hides the send and search buttons, shows the overlay panel and highlights a copy of the
        /// point; m_GpsData is left unchanged.
        /// </summary>
        public void showEnlargeMapImg(BVMapAdapter.BVMAP_Point pointPos)
        {
            ControlVisible(false);
            BVMapAdapter.BVMAP_PointParam pointParam = new BVMapAdapter.BVMAP_PointParam();
            pointParam.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));
            pointParam.stPoint = new BVMapAdapter.BVMAP_Point { dLat = pointPos.dLat, dLng = pointPos.dLng };
            m_globalParam.mapReviewer.showSharePointV2(pointParam);
        }

        public void ShowPointOnMap()
        {
        }
        #endregion

        #region 发送信令处理函数
        /// <summary>
        /// 发送地图在线会话信令 txt.edit
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // A point at exactly 0,0 also counts as no pick and is never sent.
            if (0 == m_GpsData.iLatitude && 0 == m_GpsData.iLongitude)
            {
                return;
            }

            if (sendDlg == ESendDlg.CONFDLGSEND)
            {
                m_confDialogSend.UpLoadMapMsg(m_GpsData);
            }
            else if (sendDlg == ESendDlg.P2PDLGSEND)
            {
                m_P2PTalkSend.UpLoadMapMsg(m_GpsData);
            }
        }

        public ESendDlg pbSendDlg
        {
            get 
            {
                return sendDlg;
            }
        }

        /// <summary>
        /// Any parent other than a ConferenceDialogSend is cast to P2PTalkSend; a null parent takes
        /// that branch and leaves m_P2PTalkSend null.
        /// </summary>
        internal void setParentDlg(Object parent)
        {
            if (parent is ConferenceDialogSend)
            {
                m_confDialogSend = (ConferenceDialogSend)parent;
                sendDlg = ESendDlg.CONFDLGSEND;
            }
            else
            {
                m_P2PTalkSend = (P2PTalkSend)parent;
                sendDlg = ESendDlg.P2PDLGSEND;
            }
        }
        #endregion

        private void FormConfShowMapV2_FormClosing(object sender, FormClosingEventArgs e)
        {            
            // Setting _bCreateMap to true lets a later initMap build the map again.
            e.Cancel = false;
            //X11 MapReviewer的_pointInsert为0，容易再次清除，导致不能打开地图。
            m_globalParam.mapReviewer.pbSharePointV2 = IntPtr.Zero;
            _bCreateMap = true;

            // Removes the entry under the same panel-index-1 handle that initMap added, before the
            // conference map is deleted and the form disposed.
            m_globalParam.mapReviewer.MapConferenceHandle.Remove(((MapReviewer.MapDisplayPanel)m_globalParam.mapReviewer.m_mapReviewPanel[1]).handle);
            //删除会话地图
            m_globalParam.mapReviewer.deleConferMap();
            this.Dispose();
        }

        private void FormConfShowMapV2_Load(object sender, EventArgs e)
        {
            changeLanguage();
        }

        #region 界面多语言改变
        public void changeLanguage()
        {
            // Runs on Load, so translated text and fonts are applied before the form is first
            // shown.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        #endregion

        /// <summary>
        /// The overlay is visible exactly when the buttons are hidden; the location text box is
        /// never toggled.
        /// </summary>
        public void ControlVisible(bool bVisible)
        {
            this.buttonSend.Visible = bVisible;
            this.transparentPanelMapOpa.Visible = !bVisible;
            this.buttonSearch.Visible = bVisible;
        }
          
    }
}
