/*
 * Hosts a Baidu map in a WebBrowser control, built from an HTML template and script strings. A
 * position is stored in m_GpsData as integer degrees times 10,000,000. Script strings are appended
 * to the template, and the result is assigned to the browser's DocumentText. When the document
 * completes, the stored position is scaled back to degrees. It is then sent through BeginInvoke on
 * the main form to the page's SetCenter function. Page clicks reach LocateInfo through
 * window.external, which stores the point and forwards it to a linked FormShowConfGpsMap. Separate
 * routines convert coordinates from WGS84 to GCJ02 and then to BD09.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// COM visibility lets the WebBrowser expose this control to page script through
    /// ObjectForScripting, so window.external.LocateInfo can reach it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ConferenceDialogGps : UserControl
    {
        #region overrideFunction

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region eumn
        /// <summary>
        /// IMMessage keeps the map above an enlarge button and loads it lazily. ShowMap makes the
        /// map fill the control and hides the button.
        /// </summary>
        public enum ShowType
        {
            IMMessage = 0,
            ShowMap = 1,
        };

        /// <summary>
        /// 地图类型
        /// </summary>
        public enum MapType
        {
            Baidu = 0,      /// 百度地图
            Google = 1,     /// google地图
            Gaode = 2,      /// 高德地图

        };
        #endregion

        #region CONST 与常规经纬度差距
        /// <summary>
        /// These constants are used only by the coordinate conversion routines below. ee enters the
        /// 1 - ee·sin²(lat) term, _a scales the longitude offset, and x_pi is the angle factor in
        /// BD09_Encode.
        /// </summary>
        private const double M_PI = 3.141592653589793;
        private const double ee = 0.006693421622965943;
        private const double _a = 6378245.0;
        private const double x_pi = 52.35987755982988;
        #endregion

        private void InitializeComponent()
        {
            this.panelShowConfMap = new System.Windows.Forms.Panel();
            this.buttonShowOnMap = new System.Windows.Forms.Button();
            this.webBrowserShowGps = new System.Windows.Forms.WebBrowser();
            this.panelShowConfMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelShowConfMap
            // 
            this.panelShowConfMap.Controls.Add(this.webBrowserShowGps);
            this.panelShowConfMap.Location = new System.Drawing.Point(0, 0);
            this.panelShowConfMap.Name = "panelShowConfMap";
            this.panelShowConfMap.Size = new System.Drawing.Size(300, 189);
            this.panelShowConfMap.TabIndex = 1;
            // 
            // buttonShowOnMap
            // 
            this.buttonShowOnMap.BackColor = System.Drawing.Color.Transparent;
            this.buttonShowOnMap.FlatAppearance.BorderSize = 0;
            this.buttonShowOnMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonShowOnMap.ForeColor = System.Drawing.Color.DarkGray;
            this.buttonShowOnMap.Location = new System.Drawing.Point(0, 189);
            this.buttonShowOnMap.Name = "buttonShowOnMap";
            this.buttonShowOnMap.Size = new System.Drawing.Size(300, 31);
            this.buttonShowOnMap.TabIndex = 2;
            this.buttonShowOnMap.Text = "放大显示";
            this.buttonShowOnMap.UseVisualStyleBackColor = false;
            this.buttonShowOnMap.Click += new System.EventHandler(this.buttonShowOnMap_Click);
            // 
            // webBrowserShowGps
            // 
            this.webBrowserShowGps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserShowGps.Location = new System.Drawing.Point(0, 0);
            this.webBrowserShowGps.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserShowGps.Name = "webBrowserShowGps";
            this.webBrowserShowGps.Size = new System.Drawing.Size(300, 189);
            this.webBrowserShowGps.TabIndex = 0;
            this.webBrowserShowGps.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserShowGps_DocumentCompleted);
            // 
            // ConferenceDialogGps
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonShowOnMap);
            this.Controls.Add(this.panelShowConfMap);
            this.DoubleBuffered = true;
            this.Name = "ConferenceDialogGps";
            this.Size = new System.Drawing.Size(300, 220);
            this.Load += new System.EventHandler(this.ConferenceDialogGps_Load);
            this.panelShowConfMap.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.WebBrowser webBrowserShowGps;
        private System.Windows.Forms.Panel panelShowConfMap;
        private System.Windows.Forms.Button buttonShowOnMap;

        /// <summary>
        /// Base page with no map script; showMap and SetShowGpsData append script strings to this
        /// field and assign the result to the browser.
        /// </summary>
        private string m_baiduMapHtml = "<!DOCTYPE html><html><head> " +
                                        "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />" +
                                        "<style type = \"text/css\" >" +
                                        "body, html,#allmap {width: 100%;height: 100%;overflow: hidden;margin:0;}" +
                                        "#l-map{height:100%;width:78%;float:left;border-right:2px solid #bcbcbc;}" +
                                        "#r-result{height:100%;width:20%;float:left;}" +
                                        "</style> " +
                                        "<script type = \"text/javascript\" src=\"https://api.map.baidu.com/api?v=2.0&ak=YOUR_BAIDU_AK&s=1\"></script>" +
                                        "<script type = \"text/javascript\" src=\"https://api.map.baidu.com/library/DistanceTool/1.2/src/DistanceTool_min.js\"></script>" +
                                        "<script type = \"text/javascript\" src=\"https://api.map.baidu.com/library/DrawingManager/1.4/src/DrawingManager_min.js\"></script>" +
                                        "<link rel = \"stylesheet\"  href=\"https://api.map.baidu.com/library/DrawingManager/1.4/src/DrawingManager_min.css\" /> " +
                                        "<title></title> </head>" +
                                        "<body><div id = \"geo\" style=\"display:none\"></div>" +
                                        "<div id = \"lng\" style=\"display:none\"></div>" +
                                        "<div id = \"lat\" style=\"display:none\"></div>" +
                                        "<div id = \"allmap\" ></ div ></ body ></ html >";

        /// <summary>
        /// Creates the global map variable that the other script strings rely on, centered on a
        /// fixed point at zoom 15 with a marker.
        /// </summary>
        private string m_baiduMiniMapJs = "<script type=\"text/javascript\">var map = new BMap.Map(\"allmap\");map.centerAndZoom(new BMap.Point(116.404, 39.915), 15);   var marker = new BMap.Marker(new BMap.Point(116.404, 39.915));map.centerAndZoom(new BMap.Point(116.404, 39.915), 15);map.addOverlay(marker); map.setCurrentCity(\"合肥\");</script>";
        /// <summary>
        /// Adds map controls and a click handler that reports the clicked point through
        /// window.external.LocateInfo and recenters with SetCenter.
        /// </summary>
        private string m_baiduMapJsCode1 = "<script type=\"text/javascript\"> var map = new BMap.Map(\"allmap\");map.centerAndZoom(new BMap.Point(117.209339, 31.854891), 11);  map.addControl(new BMap.NavigationControl());     map.addControl(new BMap.ScaleControl());      map.addControl(new BMap.OverviewMapControl());    map.enableScrollWheelZoom();     map.addControl(new BMap.MapTypeControl());   map.setCurrentCity(\"北京\");map.addEventListener(\"click\", function(e){    document.getElementById(\"lng\").innerText = e.point.lng;    document.getElementById(\"lat\").innerText = e.point.lat;    window.external.LocateInfo(e.point.lng,e.point.lat);    SetCenter(e.point.lng, e.point.lat);});function SetCenter(lng, lat){map.clearOverlays();var marker = new BMap.Marker(new BMap.Point(lng, lat));map.centerAndZoom(new BMap.Point(lng, lat), 15);map.addOverlay(marker);}; var myDis = new BMapLib.DistanceTool(map); //var styleOptions = {strokeColor: \"red\",fillColor: \"red\", strokeWeight: 3,strokeOpacity: 0.8,fillOpacity: 0.6, strokeStyle: 'solid' }var drawingManager = new BMapLib.DrawingManager(map, {isOpen: false, enableDrawingTool: true, drawingToolOptions: {anchor: BMAP_ANCHOR_BOTTOM_RIGHT,offset: new BMap.Size(5, 5), scale: 0.8 },circleOptions: styleOptions, polylineOptions: styleOptions, polygonOptions: styleOptions, rectangleOptions: styleOptions });</script>";
        /// <summary>
        /// Adds map controls and defines SetCenter, which GpsLocation calls, plus a geolocation
        /// helper.
        /// </summary>
        private string m_baiduMapJsCode2 = "<script> map.addControl(new BMap.NavigationControl());     map.addControl(new BMap.ScaleControl());      map.addControl(new BMap.OverviewMapControl());    map.enableScrollWheelZoom();     function SetCenter(lng, lat){map.clearOverlays();var marker = new BMap.Marker(new BMap.Point(lng, lat));map.centerAndZoom(new BMap.Point(lng, lat), 15);map.addOverlay(marker);}; function GetLocation(){  var geolocation = new BMap.Geolocation();geolocation.getCurrentPosition(function(r) {if (this.getStatus() == BMAP_STATUS_SUCCESS){var mk = new BMap.Marker(r.point);map.addOverlay(mk);map.panTo(r.point);alert('您的位置：' + r.point.lng + ',' + r.point.lat);}else{alert('failed' + this.getStatus());}}, { enableHighAccuracy: true })}</script>";

        /// <summary>
        /// 弹出独立窗口显示地图
        /// </summary>
        private void buttonShowOnMap_Click(object sender, EventArgs e)
        {
            // Opens a separate modal map window in DialogGps mode with the current position. This
            // needs SetGlobalParam to have been called first.
            FormShowConfGpsMap formShowConfGpsMap = new FormShowConfGpsMap(m_globalParam, DialogType.DialogGps);
            formShowConfGpsMap.SetGpsData(m_GpsData);
            formShowConfGpsMap.StartPosition = FormStartPosition.CenterParent;
            formShowConfGpsMap.ShowDialog();

        }

        /// <summary>
        /// 显示类型IMMessage or MapShow
        /// </summary>
        public ShowType GpsShowType
        {
            get { return m_showType; }
            set { m_showType = value; }
        }

        /// <summary>
        /// 地图类型baidu、google、gaode
        /// </summary>
        public MapType GpsMapType
        {
            get { return m_mapType; }
            set { m_mapType = value; }
        }

        private ShowType m_showType;
        private MapType m_mapType;

        /// <summary>
        /// InitializeComponent must run before InitalizeMap, because the ShowMap branch changes the
        /// dock and visibility of controls it creates.
        /// </summary>
        public ConferenceDialogGps(ShowType showType = ShowType.IMMessage)
        {
            m_showType = showType;
            m_mapType = MapType.Baidu;
            InitializeComponent();

            /// 读取地图到Form上
            InitalizeMap();
        }

        /// <summary>
        /// 点击弹出显示地图按钮，显示地图
        /// </summary>
        public void showMap(DialogType dlgType, FormShowConfGpsMap formShowConfGpsMap)
        {
            // Keeps the window so that later positions from LocateInfo or setGpsDate are forwarded
            // to it.
            m_formShowConfGpsMap = formShowConfGpsMap;
            // ShowTrack has the same value as DialogGps, so it takes the DialogGps branch.
            if (dlgType == DialogType.DialogSend)
            {
                m_baiduMapHtml = m_baiduMapHtml + m_baiduMiniMapJs;
                m_baiduMapHtml = m_baiduMapHtml + m_baiduMapJsCode1;
                webBrowserShowGps.DocumentText = m_baiduMapHtml;
            }
            else if (dlgType == DialogType.DialogGps)
            {
                m_baiduMapHtml = m_baiduMapHtml + m_baiduMiniMapJs;
                m_baiduMapHtml = m_baiduMapHtml + m_baiduMapJsCode2;
                webBrowserShowGps.DocumentText = m_baiduMapHtml;
            }
        }

        /// <summary>
        /// 设置Gps坐标位置
        /// </summary>
        internal void setGpsDate(double longitude, double latitude)
        {
            // Degrees are stored as int times 10,000,000, and the cast truncates toward zero. For
            // example, 117.209339 becomes 1172093390, which fits within int's limit of about 214.7
            // degrees.
            m_GpsData.iLongitude = (int)(longitude * 10000000);
            m_GpsData.iLatitude = (int)(latitude * 10000000);
            if (m_formShowConfGpsMap != null)
                m_formShowConfGpsMap.setLocation(longitude.ToString() + "," + latitude.ToString ());
        }

        #region DialogType
        public enum DialogType
        {
            DialogGps = 0,
            DialogSend = 1,
            /// <summary>
            /// An alias of DialogGps, so switches and comparisons cannot tell the two apart.
            /// </summary>
            ShowTrack = DialogGps, // a shared position shown, neither searched nor sent
        };
        #endregion

        #region 地图中心坐标转换到控件上
        /// <summary>
        /// 初始化Browse的地图，根据显示方式不同，选择不同地图加载方式（加载与全程加载）
        /// </summary>
        public bool InitalizeMap()
        {
            // IMMessage mode clears the loaded flag and the stored position. The page is then
            // loaded on the first SetShowGpsData call instead of here.
            if (m_showType == ShowType.IMMessage)
            {
                m_bLoaded = false;
                m_GpsData = new GARNEMEX_PUCFG_GPSData();
                m_onGpsLocation = new OnGpsLocation(procGpsLocation);

                return true;
            }
            else
            {
                panelShowConfMap.Dock = DockStyle.Fill;
                buttonShowOnMap.Visible = false;

                return true;
            }

        }

        /// <summary>
        /// Must be called before the document finishes loading or the enlarge button is clicked,
        /// since both paths dereference m_globalParam.
        /// </summary>
        public void SetGlobalParam(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        private GlobalParam m_globalParam;
        /// <summary>
        /// js默认方法
        /// </summary>
        public void LocateInfo(string szLng, string szLat)
        {
            // double.Parse uses the current culture and throws on text it cannot parse, such as a
            // comma decimal separator under some cultures.
            double lng = double.Parse(szLng);
            double lat = double.Parse(szLat);
            // Stored with the same ×10,000,000 scaling as setGpsDate. The original strings, not
            // the rounded ints, are forwarded to the window.
            m_GpsData.iLongitude = (int)(lng * 10000000);
            m_GpsData.iLatitude = (int)(lat * 10000000);
            if (m_formShowConfGpsMap != null)
                m_formShowConfGpsMap.setLocation(szLng + "," + szLat);
        }

        /// <summary>
        /// 用于地图上显示GPS位置
        /// </summary>
        private delegate void OnGpsLocation(double lng, double lat);
        private OnGpsLocation m_onGpsLocation;
        public GARNEMEX_PUCFG_GPSData m_GpsData;
        /// <summary>
        /// In IMMessage mode the position is accepted only until the map has been centered once.
        /// Later calls return without changing anything.
        /// </summary>
        public void SetShowGpsData(GARNEMEX_PUCFG_GPSData bvGpsData)
        {
            if (m_showType == ShowType.IMMessage)
            {
                if (m_bLoaded)
                    return;
                else
                    m_GpsData = bvGpsData;
                // The page is built only while the browser has no document, so repeated calls
                // before loading completes do not reload it.
                if (webBrowserShowGps.DocumentText.Length <= 0)
                {
                    if (m_mapType == MapType.Baidu)
                    {
                        m_baiduMapHtml = m_baiduMapHtml + m_baiduMiniMapJs;
                        m_baiduMapHtml = m_baiduMapHtml + m_baiduMapJsCode2;
                        webBrowserShowGps.DocumentText = m_baiduMapHtml;
                    }
                }
            }

            else
            {
                m_GpsData = bvGpsData;
            }
        }

        /// <summary>
        /// InvokeScript needs a loaded document that defines SetCenter, so this is called only from
        /// procGpsLocation after DocumentCompleted.
        /// </summary>
        public void GpsLocation(double lng, double lat)
        {
            object[] paramValue = new object[2];
            paramValue[0] = lng;
            paramValue[1] = lat;

            this.webBrowserShowGps.Document.InvokeScript("SetCenter", paramValue);
        }

        private FormShowConfGpsMap m_formShowConfGpsMap;
        /// <summary>
        /// javascript 加载startWith("file")时会调用此函数
        /// 服务器中仅仅调用此函数，加载地图；本地文件加载地图，也会调用此函数
        /// 本地加载文件：Browse加载javascript后，Document为空，必须等到加载完成后才会
        /// </summary>
        private void webBrowserShowGps_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            /// showtype 为 0：消息中心地图控制范围；showtype 为 1：独立显示地图
            if (m_showType == ShowType.IMMessage)
            {
                // Reverses the storage scaling; for example, 1172093390 / 10,000,000.0 gives
                // 117.209339.
                double Lon = m_GpsData.iLongitude / 10000000.0;
                double Lat = m_GpsData.iLatitude / 10000000.0;

                //// 通过BeginInvoke讲ui操作放到主线程上，此处必须这样写。否则会出现
                /// 加载失败与崩溃
                if (m_onGpsLocation == null)
                    m_onGpsLocation = new OnGpsLocation(procGpsLocation);

                ((Control)m_globalParam.mainForm).BeginInvoke(m_onGpsLocation, Lon, Lat);
            }
            else
            {
                // Same steps as the IMMessage branch; the stored WGS84-named values are passed to
                // the map without conversion.
                double wglon = m_GpsData.iLongitude / 10000000.0;
                double wglat = m_GpsData.iLatitude / 10000000.0;

                //// 通过BeginInvoke讲ui操作放到主线程上，此处必须这样写。否则会出现
                /// 加载失败与崩溃
                if (m_onGpsLocation == null)
                    m_onGpsLocation = new OnGpsLocation(procGpsLocation);

                ((Control)m_globalParam.mainForm).BeginInvoke(m_onGpsLocation, wglon, wglat);
            }
        }

        #region coordinate map
        /// <summary>
        /// Chains the two conversions: WGS84 to GCJ02 first, then that result to BD09.
        /// </summary>
        private void WGS84_to_BAIDU(double wgLat, double wgLon, ref double dLat, ref double dLng)
        {
            double gcjLat = 0.0, gcjLon = 0.0;
            WGS84_to_GCJ02(wgLat, wgLon, ref gcjLat, ref gcjLon);
            BD09_Encode(gcjLat, gcjLon, ref dLat, ref dLng);
        }


        /// <summary>
        /// Computes offsets relative to longitude 105 and latitude 35. It converts them to degrees
        /// with the latitude-dependent radius terms, then adds them to the input point.
        /// </summary>
        private void WGS84_to_GCJ02(double wgLat, double wgLon, ref double dLat, ref double dLng)
        {
            dLat = transformLat(wgLon - 105.0, wgLat - 35.0);
            dLng = transformLon(wgLon - 105.0, wgLat - 35.0);
            double pi = wgLat / 180.0 * M_PI;
            double t = Math.Sin(pi);
            t = 1 - ee * t * t;
            double sqrt = Math.Sqrt(t);
            // Here t holds 1 - ee·sin²(lat) and sqrt its root. Latitude is divided by a radius
            // scaled by t^1.5, and longitude by _a / sqrt · cos(lat).
            dLat = (dLat * 180.0) / ((6335552.717000426 / (t * sqrt)) * M_PI);
            dLng = (dLng * 180.0) / (_a / sqrt * Math.Cos(pi) * M_PI);

            dLat = wgLat + dLat;
            dLng = wgLon + dLng;
        }

        /// <summary>
        /// Polynomial in the shifted coordinates plus sine terms, each scaled by 2/3. At x = y = 0
        /// every term vanishes except -100.
        /// </summary>
        private double transformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * M_PI) + 20.0 * Math.Sin(2.0 * x * M_PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * M_PI) + 40.0 * Math.Sin(y / 3.0 * M_PI)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * M_PI) + 320 * Math.Sin(y * M_PI / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        /// <summary>
        /// Companion to transformLat with different coefficients; at x = y = 0 the result is 300.
        /// </summary>
        private double transformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * M_PI) + 20.0 * Math.Sin(2.0 * x * M_PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * M_PI) + 40.0 * Math.Sin(x / 3.0 * M_PI)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * M_PI) + 300.0 * Math.Sin(x / 30.0 * M_PI)) * 2.0 / 3.0;
            return ret;
        }

        /// <summary>
        /// Treats the input as a point in polar form. It nudges the radius by a sine term and the
        /// angle by a cosine term, converts back, and shifts by 0.0065 longitude and 0.006
        /// latitude.
        /// </summary>
        private void BD09_Encode(double wgLat, double wgLon, ref double dLat, ref double dLng)
        {
            double z = Math.Sqrt(wgLon * wgLon + wgLat * wgLat) + 0.00002 * Math.Sin(wgLat * x_pi);
            double theta = Math.Atan2(wgLat, wgLon) + 0.000003 * Math.Cos(wgLon * x_pi);
            dLng = z * Math.Cos(theta) + 0.0065;
            dLat = z * Math.Sin(theta) + 0.006;
        }


        /// <summary>
        /// 存在百度地图不下载的情况，因此获得gps信息后需要调用GpsLocation，
        /// 加载完成后的函数必须放到主线程上操作，否则会出现崩溃
        /// </summary>
        /// <param name="lng"></param>
        /// <param name="lat"></param>
        private void procGpsLocation(double lng, double lat)
        {
            // Sets the loaded flag only after SetCenter has been invoked. From then on,
            // SetShowGpsData ignores new data in IMMessage mode.
            GpsLocation(lng, lat);
            m_bLoaded = true;
        }
        private bool m_bLoaded;
        #endregion
        #endregion

        #region 加载地图完成后调用
        private void ConferenceDialogGps_Load(object sender, EventArgs e)
        {
            // Exposing this control here, at load time, lets page script call LocateInfo through
            // window.external.
            webBrowserShowGps.ObjectForScripting = this;
            changeLanguage();
        }
        #endregion

        public void changeLanguage() {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }



    }
}
