/*
 * A panel that shows one device's route plans and records plan additions and deletions in a shared
 * parameter object instead of sending them. The caller passes the device through getRoutePlanInfo,
 * GetRoutePlanInfo sends the query, and onGetRoutePlanInfo fills the list from the reply and
 * selects the last chosen row again. The add and delete buttons only set marks, ids and counts on
 * that object for a later send.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using SPRouteMapFacade;

namespace SmartEyeManager.RoutePlanning
{
    /// <summary>
    /// 设备规划：列出选中设备的运单计划，可新建（选线路和时间）、删除；改动由路线规划窗体的应用按钮发出。
    /// </summary>
    public class DevicePlan : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        private Map m_map;
        private MapRegionAPP m_region;
        private RoutePathMapRegionManageCMD m_routePathManage;
        private FormRouteMapRegion.devicePlanParam m_planParam;
        private string m_routePathId = "";
        /// <summary>
        /// Plans from the last reply, in row order, so a row index in the list is also an index
        /// here for deletion.
        /// </summary>
        private List<GARNEMEX_Route_Plan> m_planList = new List<GARNEMEX_Route_Plan>();
        /// <summary>
        /// 上次选中的计划序号，-1表示没有。
        /// </summary>
        public int iOld = -1;

        private Label labelPu;
        private ListView listViewPlan;
        private Button buttonAdd;
        private Button buttonDel;

        public DevicePlan(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelPu = new Label();
            this.listViewPlan = new ListView();
            this.buttonAdd = new Button();
            this.buttonDel = new Button();
            this.SuspendLayout();
            this.labelPu.AutoSize = true;
            this.labelPu.Location = new Point(6, 10);
            this.labelPu.Name = "labelPu";
            this.buttonAdd.Location = new Point(6, 32);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Text = "新建计划";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonDel.Location = new Point(90, 32);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Text = "删除计划";
            this.buttonDel.Click += new EventHandler(this.buttonDel_Click);
            this.listViewPlan.Columns.Add("计划名称", 100);
            this.listViewPlan.Columns.Add("线路", 80);
            this.listViewPlan.Columns.Add("启用", 40);
            this.listViewPlan.FullRowSelect = true;
            this.listViewPlan.HideSelection = false;
            this.listViewPlan.Location = new Point(6, 62);
            this.listViewPlan.MultiSelect = false;
            this.listViewPlan.Name = "listViewPlan";
            this.listViewPlan.Size = new Size(250, 300);
            this.listViewPlan.View = View.Details;
            this.listViewPlan.SelectedIndexChanged += new EventHandler(this.listViewPlan_SelectedIndexChanged);
            this.Controls.AddRange(new Control[] { this.labelPu, this.buttonAdd, this.buttonDel, this.listViewPlan });
            this.Name = "DevicePlan";
            this.Size = new Size(262, 370);
            this.Load += new EventHandler(this.DevicePlan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Map Map
        {
            set { m_map = value; }
        }

        public void SetCurrentMapRegion(MapRegionAPP region)
        {
            m_region = region;
        }

        public void setRoutePathId(string routePathId)
        {
            m_routePathId = routePathId;
        }

        /// <summary>
        /// 线路列表（新建计划时从中选线路）。
        /// </summary>
        public void TransRegionManage(ref RoutePathMapRegionManageCMD routePathManage)
        {
            m_routePathManage = routePathManage;
        }

        /// <summary>
        /// 选中设备后交来待发的计划参数（含设备ID和名称）；新建、删除时在其中做标记。
        /// </summary>
        public void getRoutePlanInfo(ref FormRouteMapRegion.devicePlanParam planParam)
        {
            m_planParam = planParam;
            labelPu.Text = MultiLanguage.ConvertString("DevicePlan", "labelPu", "设备:") + planParam.szPuName;
        }

        /// <summary>
        /// 向平台查询选中设备的计划，结果由onGetRoutePlanInfo显示。
        /// </summary>
        public void GetRoutePlanInfo()
        {
            // No query is sent without a device parameter or an open default session.
            if (m_planParam == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The left route panel's plan type is set to device before the request goes out.
            m_globalParam.globalPage.routeLeft.routePlanType = BVSDKAdapter.ERoutePlanType.eRouteType_Device;
            GARNEMEX_Route_Plan condition = new GARNEMEX_Route_Plan();
            // Only the third field, the selected device's target ID, is filled; the other fields
            // are empty strings.
            condition.SetInstance("", "", m_planParam.routePlanParam.szTargetID, "");
            BVSDKAdapter.ManagedLayer_CuGetRoutePlanInfo(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, condition.GetCIntPtr());
        }

        public void onGetRoutePlanInfo(List<GARNEMEX_Route_Plan> planList)
        {
            m_planList = planList;
            listViewPlan.Items.Clear();
            foreach (GARNEMEX_Route_Plan plan in planList)
            {
                ListViewItem item = new ListViewItem(plan.szName);
                item.SubItems.Add(plan.szRoutePathID);
                // Only a bEnable of 1 shows Y; any other value shows N.
                item.SubItems.Add(plan.bEnable == 1 ? "Y" : "N");
                listViewPlan.Items.Add(item);
            }
            // iOld survives the refill, so the row chosen before is selected again if it still
            // exists.
            if (iOld >= 0 && iOld < listViewPlan.Items.Count)
            {
                listViewPlan.Items[iOld].Selected = true;
            }
        }

        public void clearConctrolData()
        {
            listViewPlan.Items.Clear();
            m_planList = new List<GARNEMEX_Route_Plan>();
            labelPu.Text = "";
        }

        private void listViewPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewPlan.SelectedIndices.Count > 0)
            {
                // Deselecting leaves iOld unchanged, because SelectedIndexChanged also fires when
                // the selection becomes empty.
                iOld = listViewPlan.SelectedIndices[0];
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (m_planParam == null)
            {
                return;
            }
            // The name is cleared before the dialog opens, so a non-empty name afterwards means
            // the dialog set one.
            m_planParam.routePlanParam.szName = "";
            using (FormAddDevicePlan form = new FormAddDevicePlan(m_globalParam, ref m_planParam, m_routePathManage))
            {
                form.ShowDialog();
            }
            // 对话框没有选定线路或名称时计划名为空
            if (!string.IsNullOrEmpty(m_planParam.routePlanParam.szName))
            {
                // Each new plan that comes back with a name sets the add mark and raises addNum by
                // one.
                m_planParam.planMark.bAdd = true;
                m_planParam.addNum++;
            }
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (m_planParam == null || listViewPlan.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listViewPlan.SelectedIndices[0];
            // Only one delete id is held, so a second delete before sending replaces the first;
            // the row is removed from the view only, while m_planList keeps its entry.
            m_planParam.DelRoutePlanId = m_planList[index].szID;
            m_planParam.planMark.bDel = true;
            listViewPlan.Items.RemoveAt(index);
        }

        private void DevicePlan_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
