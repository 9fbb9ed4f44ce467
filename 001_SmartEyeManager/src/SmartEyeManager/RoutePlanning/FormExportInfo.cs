/*
 * Lets the user pick a day range for one route, queries the plans in that range through
 * BVSDKAdapter, lists them, and hands them to FormPlanInfoExportStatus to be written to an .xls
 * file. buttonSearch_Click only sends the query. onGetRoutePlanInfo later fills listViewRouteInfo
 * and devicePlanInfoList, and it enables export only when at least one plan came back. The shared
 * routeLeft.routePlanType flag is set to Path before the query and put back to Device in
 * onGetRoutePlanInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.RoutePlanning;

namespace SmartEyeManager.RoutePlanning
{
    public class FormExportInfo : Form
    {
        /// <summary>
        /// Shared application state: supplies the SDK handle, the default session, and the
        /// routeLeft page used for the query flag and for route-name lookups.
        /// </summary>
        public ManagerGlobalParam m_globalParam = null;
        /// <summary>
        /// Holds one entry per plan from the latest non-empty result, in list order. It stays null
        /// until then, which makes buttonExport_Click do nothing.
        /// </summary>
        public List<FormRouteMapRegion.devicePlanParam> devicePlanInfoList;
        private FormPlanInfoExportStatus m_planInfoExportStatus;

        private System.ComponentModel.IContainer components = null;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private ListView listViewRouteInfo;
        private ColumnHeader columnHeaderPlanName;
        private ColumnHeader columnHeaderStartTime;
        private ColumnHeader columnHeaderEndTime;
        private ColumnHeader columnHeaderPuID;
        private Label labelStartName;
        private Label labelEndTime;
        private Label labelRouteName;
        private TextBox textBoxRouteName;
        private Button buttonSearch;
        private ColumnHeader columnHeaderPathName;
        private Button buttonExport;

        /// <summary>
        /// False while the begin picker's calendar is open. checkBeginTime reports and corrects
        /// only while this is true, so a bad pick is reported once on CloseUp rather than on every
        /// ValueChanged while browsing.
        /// </summary>
        private bool m_bDateTimePicker_CloseUp = true;
        private bool m_bDateTimePickerEnd_CloseUp = true;

        /// <summary>
        /// An empty route name is shown as "all". The route ID is kept both for the search
        /// condition and for naming the result rows.
        /// </summary>
        public FormExportInfo(ManagerGlobalParam globalParam,GARNEMEX_Route_Path routeRegion)
        {
            InitializeComponent();

            this.m_globalParam = globalParam;
            this.textBoxRouteName.Text = routeRegion.szName == "" ? "all" : routeRegion.szName;
            this.routeID = routeRegion.szID;
        }

        /// <summary>
        /// Route whose plans are queried. When it is empty, each row is named from its own plan's
        /// szRoutePathID instead.
        /// </summary>
        public string routeID
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the fields one by one with narrowing casts and drops milliseconds and Kind, so
        /// callers convert to UTC first.
        /// </summary>
        private GARNEMEX_WallTime convertWallTime(DateTime time)
        {
            GARNEMEX_WallTime walltime = new GARNEMEX_WallTime();

            walltime.iYear = (Int16)time.Year;
            walltime.iMonth = (byte)time.Month;
            walltime.iDay = (byte)time.Day;
            walltime.iHour = (byte)time.Hour;
            walltime.iMinute = (byte)time.Minute;
            walltime.iSecond = (byte)time.Second;
            
            return walltime;
        }

        /// <summary>
        /// 将结构体的BVC_WallTime格式转换为字符串，参考平台上的时间都是UTC时间，显示的时候转为本地时间，
        /// 采用这种函数将获得的时间显示，正常的TimeZoneInfo只判断当地是否为夏令时，然后减去固定差，
        /// 导致参考平台在这块的转换显示出错。
        /// </summary>
        /// <param name="walltime"></param>
        /// <returns></returns>
        private string ConvertDataTime(GARNEMEX_WallTime walltime)
        {
            // Builds the time from the struct fields as they are, then adds only the Hours part of
            // BaseUtcOffset. For example, in UTC+8 a value of 16:00:00 becomes 00:00:00 of the
            // next day.
            DateTime normaldt = new DateTime(walltime.iYear, walltime.iMonth, walltime.iDay, walltime.iHour,
                walltime.iMinute, walltime.iSecond);
            return normaldt.AddHours(TimeZoneInfo.Local.BaseUtcOffset.Hours).ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // The route ID goes in as the fourth SetInstance argument; the time range is filled in
            // below.
            GARNEMEX_Route_Plan searchCondition = new GARNEMEX_Route_Plan();
            searchCondition.SetInstance("", "", "", routeID);
            DateTime startTime = dateTimePickerBegin.Value;
            DateTime endTime = dateTimePickerEnd.Value;
            // Begin is the chosen day's local midnight sent as UTC. In UTC+8, local 00:00 goes out
            // as 16:00 of the previous day.
            searchCondition.stBeginTime = this.convertWallTime(dateTimePickerBegin.Value.Date.ToUniversalTime());
            // End is 23:59:59 local on the chosen end day, so that whole day is included. In UTC+8
            // it goes out as 15:59:59 UTC of the same day.
            searchCondition.stEndTime = this.convertWallTime(dateTimePickerEnd.Value.Date.AddDays(1).AddSeconds(-1).ToUniversalTime());

            //标识为线路运单详情查询
            this.m_globalParam.globalPage.routeLeft.routePlanType = BVSDKAdapter.ERoutePlanType.eRouteType_Path;
            // Returns nothing. The rows arrive later through onGetRoutePlanInfo, which also resets
            // the Path flag set just above.
            BVSDKAdapter.ManagedLayer_CuGetRoutePlanInfo(this.m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                searchCondition.GetCIntPtr());
        }

        /// <summary>
        /// 运单计划查询回调
        /// </summary>
        /// <param name="routePlanInfoList"></param>
        public void onGetRoutePlanInfo(List<GARNEMEX_Route_Plan> routePlanInfoList)
        {
            listViewRouteInfo.Items.Clear();

            //复原
            this.m_globalParam.globalPage.routeLeft.routePlanType = BVSDKAdapter.ERoutePlanType.eRouteType_Device;
            // On an empty result export is disabled, and devicePlanInfoList keeps whatever it held
            // before.
            if (routePlanInfoList.Count == 0)
            {
                buttonExport.Enabled = false;
                return;
            }
            buttonExport.Enabled = true;
            devicePlanInfoList = new List<FormRouteMapRegion.devicePlanParam>();

            int routeListCount = 0;//线路条数
            foreach (GARNEMEX_Route_Plan plan in routePlanInfoList)
            {
                string szRouteName = "";

                if (routeListCount < routePlanInfoList.Count)
                {
                    FormRouteMapRegion.devicePlanParam devicePlan = new FormRouteMapRegion.devicePlanParam();

                    devicePlan.routePlanParam = plan;
                    devicePlanInfoList.Add(devicePlan);
                    devicePlanInfoList[routeListCount].routePlanParam = plan;

                    // With a route ID, every row gets that route's name. With an empty ID, each
                    // name is looked up from the plan's own szRoutePathID. The name is stored for
                    // the export and shown in the last column.
                    if (this.routeID != "")
                    {
                        szRouteName = devicePlanInfoList[routeListCount].routeName =
                        this.m_globalParam.globalPage.routeLeft._RoutePathRegionMamageCmd.Get(routeID);
                    }
                    else
                    {
                        szRouteName = devicePlanInfoList[routeListCount].routeName =
                        this.m_globalParam.globalPage.routeLeft._RoutePathRegionMamageCmd.Get(plan.szRoutePathID);
                    }    

                    routeListCount++;
                }
                // Columns follow the header order: plan name, begin, end, target ID, route name.
                // Times are shown as local text.
                ListViewItem lvItem = new ListViewItem();
                lvItem.Text = plan.szName;
                lvItem.SubItems.Add(ConvertDataTime(plan.stBeginTime));
                lvItem.SubItems.Add(ConvertDataTime(plan.stEndTime));
                lvItem.SubItems.Add(plan.szTargetID);
                lvItem.SubItems.Add(szRouteName);
                this.listViewRouteInfo.Items.Add(lvItem);
            }
            this.listViewRouteInfo.ListViewItemSorter = new ListViewItemComparer(0);
            this.listViewRouteInfo.Sort();
        }

        /// <summary>
        /// 开始导出运单信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (this.devicePlanInfoList == null)
            {
                return;
            }

            SaveFileDialog path = new SaveFileDialog();
            path.FileName = "PathPlanTabel"+ DateTime.Now.ToString("_yyyyMMdd_HHmmss");
            path.Filter = "Excel (*.xls)|*.xls";
            path.FilterIndex = 1;
            path.RestoreDirectory = true;
            if (path.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //创建文件
                    System.IO.FileStream file = new System.IO.FileStream(path.FileName, System.IO.FileMode.Create);
                    // The status form fills the workbook in its constructor and writes it to this
                    // stream when it closes. Path mode adds a target-ID column.
                    m_planInfoExportStatus = new FormPlanInfoExportStatus(this.devicePlanInfoList, file,BVSDKAdapter.ERoutePlanType.eRouteType_Path);
                    m_planInfoExportStatus.ShowDialog();
                    file.Close();
                    m_planInfoExportStatus = null;
                }
                catch
                {
                    // Any exception from creating the file or from running the status form shows
                    // the create-failed message.
                    string str = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "CreateExcelFileFailed", "创建Excel文件失败！");
                    CuToInterface.showWinMsgBox(str, MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// 按列排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewRouteInfo_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each click builds a new comparer, so sorting is always ascending by the clicked
            // column.
            this.listViewRouteInfo.ListViewItemSorter = new ListViewItemComparer(e.Column);
            this.listViewRouteInfo.Sort();
        }

        private void dateTimePickerBegin_CloseUp(object sender, EventArgs e)
        {
            m_bDateTimePicker_CloseUp = true;
            checkBeginTime();
        }

        private void dateTimePickerBegin_DropDown(object sender, EventArgs e)
        {
            m_bDateTimePicker_CloseUp = false;
        }

        private void dateTimePickerBegin_ValueChanged(object sender, EventArgs e)
        {
            checkBeginTime();
        }

        private void dateTimePickerEnd_CloseUp(object sender, EventArgs e)
        {
            m_bDateTimePickerEnd_CloseUp = true;
            checkEndTime();
        }

        private void dateTimePickerEnd_DropDown(object sender, EventArgs e)
        {
            m_bDateTimePickerEnd_CloseUp = false;
        }

        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            checkEndTime();
        }

        /// <summary>
        /// 结束时间不能小于开始时间
        /// </summary>
        private void checkEndTime()
        {
            // Compares the full values including time of day, unlike checkBeginTime, which
            // compares dates only.
            if (dateTimePickerEnd.Value < dateTimePickerBegin.Value)
            {
                string tipContent = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");

                // Nothing is reported while the calendar is open; CloseUp runs this check again.
                // Setting the value re-raises ValueChanged, but the two values are then equal, so
                // no second message appears.
                if (m_bDateTimePickerEnd_CloseUp)
                {
                    CuToInterface.showWinMsgBox(tipContent, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    dateTimePickerEnd.Value = dateTimePickerBegin.Value;
                }
            }
        }

        /// <summary>
        /// 开始时间不能大于结束时间
        /// </summary>
        private void checkBeginTime()
        {
            DateTime tempBeginDatetime = dateTimePickerBegin.Value;
            if (tempBeginDatetime.Date > dateTimePickerEnd.Value.Date)
            {
                string tipContent = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "ENDTIME_BEFOUR_STARTTIME", "开始时间不能在结束时间之后");

                if (m_bDateTimePicker_CloseUp)
                {
                    CuToInterface.showWinMsgBox(tipContent, MessageBoxIcon.Error, MessageBoxButtons.OK);

                    // After this assignment, the re-raised ValueChanged finds both dates equal and
                    // stops.
                    dateTimePickerBegin.Value = dateTimePickerEnd.Value;
                }
            }
        }

        private void FormExportInfo_Load(object sender, System.EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// The column header texts are set by key after the form-wide pass, and the font change
        /// comes last.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            this.columnHeaderPlanName.Text = MultiLanguage.ConvertString("FormExportInfo", "columnHeaderPlanName.ColHeader");
            this.columnHeaderStartTime.Text = MultiLanguage.ConvertString("FormExportInfo", "columnHeaderStartTime.ColHeader");
            this.columnHeaderEndTime.Text = MultiLanguage.ConvertString("FormExportInfo", "columnHeaderEndTime.ColHeader");
            this.columnHeaderPuID.Text = MultiLanguage.ConvertString("FormExportInfo", "columnHeaderPuID.ColHeader");
            this.columnHeaderPathName.Text = MultiLanguage.ConvertString("FormExportInfo", "columnHeaderPathName.ColHeader");

            SelraRix.MultiLanguage.ChangeFont(this); //用于修改字体
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.listViewRouteInfo = new System.Windows.Forms.ListView();
            this.columnHeaderPlanName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStartTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEndTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPuID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPathName = new System.Windows.Forms.ColumnHeader();
            this.labelStartName = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.labelRouteName = new System.Windows.Forms.Label();
            this.textBoxRouteName = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new System.Drawing.Point(172, 42);
            this.dateTimePickerBegin.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new System.Drawing.Size(114, 21);
            this.dateTimePickerBegin.TabIndex = 2;
            this.dateTimePickerBegin.CloseUp += new System.EventHandler(this.dateTimePickerBegin_CloseUp);
            this.dateTimePickerBegin.ValueChanged += new System.EventHandler(this.dateTimePickerBegin_ValueChanged);
            this.dateTimePickerBegin.DropDown += new System.EventHandler(this.dateTimePickerBegin_DropDown);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(172, 69);
            this.dateTimePickerEnd.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(114, 21);
            this.dateTimePickerEnd.TabIndex = 3;
            this.dateTimePickerEnd.CloseUp += new System.EventHandler(this.dateTimePickerEnd_CloseUp);
            this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
            this.dateTimePickerEnd.DropDown += new System.EventHandler(this.dateTimePickerEnd_DropDown);
            // 
            // listViewRouteInfo
            // 
            this.listViewRouteInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPlanName,
            this.columnHeaderStartTime,
            this.columnHeaderEndTime,
            this.columnHeaderPuID,
            this.columnHeaderPathName});
            this.listViewRouteInfo.FullRowSelect = true;
            this.listViewRouteInfo.GridLines = true;
            this.listViewRouteInfo.Location = new System.Drawing.Point(3, 96);
            this.listViewRouteInfo.MultiSelect = false;
            this.listViewRouteInfo.Name = "listViewRouteInfo";
            this.listViewRouteInfo.Size = new System.Drawing.Size(504, 205);
            this.listViewRouteInfo.TabIndex = 4;
            this.listViewRouteInfo.UseCompatibleStateImageBehavior = false;
            this.listViewRouteInfo.View = System.Windows.Forms.View.Details;
            this.listViewRouteInfo.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewRouteInfo_ColumnClick);
            // 
            // columnHeaderPlanName
            // 
            this.columnHeaderPlanName.Text = "规划名称";
            this.columnHeaderPlanName.Width = 72;
            // 
            // columnHeaderStartTime
            // 
            this.columnHeaderStartTime.Text = "开始时间";
            this.columnHeaderStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderStartTime.Width = 146;
            // 
            // columnHeaderEndTime
            // 
            this.columnHeaderEndTime.Text = "结束时间";
            this.columnHeaderEndTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderEndTime.Width = 138;
            // 
            // columnHeaderPuID
            // 
            this.columnHeaderPuID.Text = "设备ID";
            this.columnHeaderPuID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderPuID.Width = 80;
            // 
            // columnHeaderPathName
            // 
            this.columnHeaderPathName.Text = "线路名称";
            this.columnHeaderPathName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderPathName.Width = 72;
            // 
            // labelStartName
            // 
            this.labelStartName.Location = new System.Drawing.Point(56, 42);
            this.labelStartName.Name = "labelStartName";
            this.labelStartName.Size = new System.Drawing.Size(100, 23);
            this.labelStartName.TabIndex = 5;
            this.labelStartName.Text = "开始时间:";
            this.labelStartName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEndTime
            // 
            this.labelEndTime.Location = new System.Drawing.Point(56, 69);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(100, 23);
            this.labelEndTime.TabIndex = 5;
            this.labelEndTime.Text = "结束时间:";
            this.labelEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRouteName
            // 
            this.labelRouteName.Location = new System.Drawing.Point(56, 15);
            this.labelRouteName.Name = "labelRouteName";
            this.labelRouteName.Size = new System.Drawing.Size(100, 23);
            this.labelRouteName.TabIndex = 6;
            this.labelRouteName.Text = "线路名称:";
            this.labelRouteName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxRouteName
            // 
            this.textBoxRouteName.Location = new System.Drawing.Point(172, 15);
            this.textBoxRouteName.Name = "textBoxRouteName";
            this.textBoxRouteName.ReadOnly = true;
            this.textBoxRouteName.Size = new System.Drawing.Size(114, 21);
            this.textBoxRouteName.TabIndex = 7;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(315, 67);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "查询";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Enabled = false;
            this.buttonExport.Location = new System.Drawing.Point(405, 67);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 9;
            this.buttonExport.Text = "导出";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // FormExportInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 308);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxRouteName);
            this.Controls.Add(this.labelRouteName);
            this.Controls.Add(this.labelEndTime);
            this.Controls.Add(this.labelStartName);
            this.Controls.Add(this.listViewRouteInfo);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.dateTimePickerBegin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出总表";
            this.Load += new System.EventHandler(this.FormExportInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Compares two rows by the text of one column, ascending and culture-sensitive. The time
        /// columns still sort in time order because the yyyy/MM/dd HH:mm:ss text has a fixed width.
        /// </summary>
        public class ListViewItemComparer : IComparer
        {
            private int col;
            private int j;
            public ListViewItemComparer(int column)
            {
                col = column;
            }
            public int Compare(object x, object y)
            {
                return String.Compare(((ListViewItem)x).SubItems[col].Text.ToString(),
                ((ListViewItem)y).SubItems[col].Text.ToString());
            }
        }
    }
}
