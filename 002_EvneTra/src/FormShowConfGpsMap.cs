/*
 * Shows a ConferenceDialogGps map control in a form, feeds it this machine's position from a
 * GeoCoordinateWatcher, and lets the user jump to typed coordinates or send the map's current GPS
 * data to a parent send dialog. The constructor creates the map control, and Load docks it, hides
 * the send and search controls in track mode, shows the map and starts a fresh CLocation.
 * FormClosed stops that locator. The send button does nothing until setParentDlg has been called.
 * SetGpsData passes outside GPS data straight to the map control.
 */
using System;
using System.ComponentModel;
using System.Device.Location;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using EvneTra.Properties;

namespace EvneTra
{
    public class FormShowConfGpsMap : Form
    {
        /// <summary>
        /// Picks which of the two sender fields buttonSendMap_Click uses, as set by setParentDlg.
        /// </summary>
        enum ESendDlg
        {
            confDlgSend,
            P2PDlgSend
        }
        private ConferenceDialogGps.DialogType m_dlgType;
        private GlobalParam m_globalParam;
        private ConferenceDialogGps m_dialogGps;
        private ConferenceDialogSend m_confDialogSend;
        private P2PTalkSend m_P2PTalkSend;
        /// <summary>
        /// Defaults to confDlgSend, the first member, until setParentDlg runs; the null checks in
        /// the click handler keep the default from sending anything.
        /// </summary>
        private ESendDlg sendDlg;
        private IContainer components;
        private Button buttonSendMap;
        private TextBox textBoxLocation;
        private Button buttonSearch;
        private CLocation m_location;
        public FormShowConfGpsMap(GlobalParam globalParam, ConferenceDialogGps.DialogType dlgType)
        {
            InitializeComponent();
            // The watcher is released on close rather than in Dispose.
            this.FormClosed += new FormClosedEventHandler(this.FormShowConfGpsMap_FormClosed);
            m_globalParam = globalParam;
            m_dialogGps = new ConferenceDialogGps(ConferenceDialogGps.ShowType.ShowMap);
            m_dlgType = dlgType;
            m_dialogGps.SetGlobalParam(m_globalParam);
        }

        /// <summary>
        /// 显示地图窗口载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormShowConfGpsMap_Load(object sender, EventArgs e)
        {
            changeLanguage();
            m_dialogGps.Dock = DockStyle.Fill;
            // The guard keeps a second Load from adding the same control twice.
            if (!this.Controls.Contains(m_dialogGps))
            {
                // Controls added later sit lower in the z-order, so the Fill-docked map lies
                // behind the designer's buttons and text box, which stay visible over it.
                Controls.Add(m_dialogGps);
            }
            if (m_dlgType == ConferenceDialogGps.DialogType.ShowTrack)
            {
                this.buttonSendMap.Visible = false;
                this.textBoxLocation.Visible = false;
                this.buttonSearch.Visible = false;
            }
            m_dialogGps.showMap(m_dlgType, this);
            // Any earlier locator is stopped before it is replaced, so it no longer raises
            // position updates into the map.
            if (m_location != null)
            {
                m_location.Stop();
            }
            m_location = new CLocation(m_dialogGps);
            m_location.GetLocationEvent();
        }

        private void FormShowConfGpsMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_location != null)
            {
                m_location.Stop();
                m_location = null;
            }
        }

        /// <summary>
        /// multi language
        /// </summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// 设置GPS数据
        /// </summary>
        /// <param name="bvGpsData"></param>
        public void SetGpsData(GARNEMEX_PUCFG_GPSData bvGpsData)
        {
            this.m_dialogGps.SetShowGpsData(bvGpsData);
        }

        /// <summary>
        /// The map's m_GpsData is uploaded, including a position set by the locator or a search.
        /// The button's DialogResult is OK, so a modally shown form closes after the click.
        /// </summary>
        private void buttonSendMap_Click(object sender, EventArgs e)
        {
            if (m_confDialogSend != null && sendDlg == ESendDlg.confDlgSend)
            {
                m_confDialogSend.UpLoadMapMsg(m_dialogGps.m_GpsData);
            }
            else if (m_P2PTalkSend != null && sendDlg == ESendDlg.P2PDlgSend)
            {
                m_P2PTalkSend.UpLoadMapMsg(m_dialogGps.m_GpsData);
            }
        }
        /// <summary>
        /// 设置父窗体
        /// </summary>
        /// <param name="parent"></param>
        internal void setParentDlg(Object parent)
        {
            // Any other object is cast to P2PTalkSend. A null parent gives a null m_P2PTalkSend,
            // so the send button then does nothing.
            if (parent is ConferenceDialogSend)
            {
                m_confDialogSend = (ConferenceDialogSend)parent;
                sendDlg = ESendDlg.confDlgSend;
            }
            else
            {
                m_P2PTalkSend = (P2PTalkSend)parent;
                sendDlg = ESendDlg.P2PDlgSend;
            }
        }

        /// <summary>
        /// 设置位置
        /// </summary>
        /// <param name="v"></param>
        internal void setLocation(string v)
        {
            this.textBoxLocation.Text = v;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Input must be "longitude,latitude". For example, "116.4,39.9" centres the map at
            // 116.4, 39.9. Input such as "116.4", "a,39.9" or "1,2,3" is ignored silently. Parsing
            // follows the current culture.
            string location = "";
            double logtude=0, lattude=0;
            if((location = this.textBoxLocation.Text) != "")
            {
                string[] str = location.Split(',');
                if(str.Length == 2 && str[0] != "" && str[1] != "")
                {
                    if (!double.TryParse(str[0], out logtude) || !double.TryParse(str[1], out lattude))
                    {
                        return;
                    }
                    this.m_dialogGps.GpsLocation(logtude, lattude);
                }
            }
        }
        #region 超 链    接
        /// <summary>
        /// Hovering swaps in the highlighted search image, and leaving restores the normal one.
        /// </summary>
        private void buttonSearch_MouseHover(object sender, EventArgs e)
        {
            this.buttonSearch.Image = Resources.hoverSearch;
        }
        private void buttonSearch_MouseLeave(object sender, EventArgs e)
        {
            this.buttonSearch.Image = Resources.search;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bottom row sits near the 478-pixel client height and is anchored to the bottom, so
        /// it follows the form when it is resized.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormShowConfGpsMap));
            this.buttonSendMap = new Button();
            this.textBoxLocation = new TextBox();
            this.buttonSearch = new Button();
            this.SuspendLayout();
            // 
            // buttonSendMap
            // 
            this.buttonSendMap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSendMap.BackColor = Color.Transparent;
            this.buttonSendMap.DialogResult = DialogResult.OK;
            this.buttonSendMap.FlatAppearance.BorderSize = 0;
            this.buttonSendMap.FlatStyle = FlatStyle.Flat;
            this.buttonSendMap.Location = new Point(910, 455);
            this.buttonSendMap.Name = "buttonSendMap";
            this.buttonSendMap.Size = new Size(75, 23);
            this.buttonSendMap.TabIndex = 0;
            this.buttonSendMap.Text = "发送";
            this.buttonSendMap.UseVisualStyleBackColor = false;
            this.buttonSendMap.Click += new EventHandler(this.buttonSendMap_Click);
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Anchor = AnchorStyles.Bottom;
            this.textBoxLocation.Location = new Point(649, 457);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new Size(207, 21);
            this.textBoxLocation.TabIndex = 1;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = AnchorStyles.Bottom;
            this.buttonSearch.BackColor = SystemColors.Window;
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.FlatStyle = FlatStyle.Flat;
            this.buttonSearch.Image = Resources.search;
            this.buttonSearch.Location = new Point(853, 456);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(25, 22);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.buttonSearch.MouseLeave += new EventHandler(this.buttonSearch_MouseLeave);
            this.buttonSearch.MouseHover += new EventHandler(this.buttonSearch_MouseHover);
            // 
            // FormShowConfGpsMap
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 478);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.buttonSendMap);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "FormShowConfGpsMap";
            this.Text = "Show GPS map";
            this.Load += new EventHandler(this.FormShowConfGpsMap_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 定位类
        /// </summary>
        private class CLocation
        {
            /// <summary>
            /// Null until GetLocationEvent runs, and null again after Stop.
            /// </summary>
            private GeoCoordinateWatcher watcher;
            private ConferenceDialogGps m_dialogGps;
            public CLocation(ConferenceDialogGps gps)
            {
                m_dialogGps = gps;
            }
            /// <summary>
            /// 获取定位
            /// </summary>
            public void GetLocationEvent()
            {
                watcher = new GeoCoordinateWatcher();
                watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);
                // Passing false asks for no permission prompt, and the call waits up to 2000 ms.
                // On failure, only a console message is written; the watcher is kept and stays
                // subscribed.
                Boolean locationStatus = watcher.TryStart(false, TimeSpan.FromMilliseconds(2000));
                if (!locationStatus)
                {
                    Console.WriteLine("GeoCoordinateWatcher timed out on start.");
                }
            }

            /// <summary>
            /// 坐标显示
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
            {
                // Each position event first stores the coordinates in the map control and then
                // recentres it. Both calls take longitude before latitude.
                m_dialogGps.setGpsDate(e.Position.Location.Longitude, e.Position.Location.Latitude);
                m_dialogGps.GpsLocation(e.Position.Location.Longitude, e.Position.Location.Latitude);
            }

            private void SetPosition(double Latitude, double Longitude)
            {
            }

            public void Stop()
            {
                if (watcher != null)
                {
                    // The handler is removed before stopping so no further events reach the map.
                    // The null check makes repeated calls harmless.
                    watcher.PositionChanged -= watcher_PositionChanged;
                    watcher.Stop();
                    watcher.Dispose();
                    watcher = null;
                }
            }

        }

    }
}
