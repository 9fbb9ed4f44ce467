/*
 * Builds a tree of route-path regions under the current session, lets the user pick one region and
 * fill in plan details, then copies the result into the devicePlanParam held in the deviceParam
 * field. The constructor must run InitializeComponent, then Initialization (session and
 * "PathPlanning" nodes), then addTreeNode (route paths), because addTreeNode finds its parent
 * nodes by key. A left click on a region node stores it in NodeMouseClick and TreeNodeData.
 * buttonOK_Click reads those two fields together with the DevicePlanInfo control's values, and an
 * empty routePlanParam.szName marks that no plan was produced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SelraRix;
using SPRouteMapFacade;

namespace SmartEyeManager.RoutePlanning
{
    public partial class  FormAddDevicePlan : Form
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Output of the dialog; buttonOK_Click fills its routePlanParam and time fields, or sets
        /// szName to "" when nothing usable was chosen.
        /// </summary>
        private FormRouteMapRegion.devicePlanParam deviceParam;
        /// <summary>
        /// Source of the route list; if the constructor receives null it stays null and addTreeNode
        /// adds no route nodes.
        /// </summary>
        private SPRouteMapFacade.RoutePathMapRegionManageCMD RoutePathRegionMamageCmd;                 
        private DevicePlanInfo m_devicePlanInfo;
        /// <summary>
        /// Set by any click on a node with a non-empty route ID, whatever the mouse button.
        /// </summary>
        private TreeNode NodeMouseClick = null;

        /// <summary>
        /// Set only by a left click, so a right click alone leaves this null and OK yields an empty
        /// plan name.
        /// </summary>
        private MapRegionTreeNodeTag TreeNodeData = null;
        public FormAddDevicePlan(ManagerGlobalParam global,ref FormRouteMapRegion.devicePlanParam deviceParam,SPRouteMapFacade.RoutePathMapRegionManageCMD RoutePathRegionMamageCmd)
        {
            m_globalParam = global;
            this.deviceParam = deviceParam;
            if (RoutePathRegionMamageCmd!=null)
            {
                this.RoutePathRegionMamageCmd = RoutePathRegionMamageCmd;
            }
            InitializeComponent();

            // Must precede addTreeNode, which returns early when the "session" node is absent.
            this.Initialization();

            addTreeNode();
       

            // Expands after the route nodes exist so they are visible on first show.
            this.trMapRegionList.ExpandAll();
            trMapRegionList.Dock = System.Windows.Forms.DockStyle.Top;

            m_devicePlanInfo = new DevicePlanInfo();
            panel1.Controls.Add(m_devicePlanInfo);

            m_devicePlanInfo.Dock = DockStyle.Fill;

            trMapRegionList.ImageList = CommResource.Instance.ICOImgList;

          
        }

        private void addTreeNode()
        {
            // No session node means the global parameter or session was missing, so there is
            // nothing to attach routes to.
            if (trMapRegionList.Nodes["session"] == null)
            { return; }
            trMapRegionList.Nodes["session"].Nodes["PathPlanning"].Nodes.Clear();
            TreeNodeCollection tnc = trMapRegionList.Nodes["session"].Nodes;
           
            TreeNodeCollection path = tnc["PathPlanning"].Nodes;
             if (RoutePathRegionMamageCmd == null)
            { return; }
           
            foreach (SelraRix.GARNEMEX_Route_Path baseInfo in RoutePathRegionMamageCmd.mapRegionRoutePathList)
            {
                // Only routes with iRouteType 1 are listed; each node is keyed by szID so the
                // following lines can find it with path[szID], which returns the first node with
                // that key if IDs repeat.
                if (1 == baseInfo.iRouteType)//区域类型为 1 线路区域
                {
                    path.Add(baseInfo.szID, baseInfo.szName);
                    path[baseInfo.szID].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Region, baseInfo);
                    path[baseInfo.szID].SelectedImageIndex = path[baseInfo.szID].ImageIndex = CommResource.ICOSelectIndex.path;
                }
            }
        }

        /// <summary>
        /// Value holder returned by m_devicePlanInfo.getDeviceInfo(); iEnable and iActionType are
        /// copied unchanged into routePlanParam.
        /// </summary>
        public class DevicePlanAttr 
        {
            public string szPlanName;
            public int iEnable;
            public DateTime startTime;
            public DateTime endTime;

            public int iActionType;


            public DevicePlanAttr(string planName, int enable, DateTime startTime, DateTime endTime,int ationType) 
            {


                szPlanName = planName;
                iEnable = enable;
                this.startTime = startTime;
                this.endTime = endTime;

                iActionType = ationType;
            
            }
        
            
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both a clicked node and its tag are required; otherwise the plan name is cleared so
            // the caller sees no plan.
            if (NodeMouseClick == null || TreeNodeData == null)
            {
                this.deviceParam.routePlanParam.szName = "";
                return;
            }
            DevicePlanAttr attr;

            MapRegionTreeNodeType mapRegionType;
            // Only a Region node writes plan data; for any other node type deviceParam is left as
            // it was and the form still closes.
            switch (TreeNodeData.NodeType)
            {
                case MapRegionTreeNodeType.Region:
                    mapRegionType = TreeNodeData.NodeType;
                    this.deviceParam.routePlanParam.szRoutePathID = TreeNodeData.RoutePathBaseRegion.szID;
                    attr = m_devicePlanInfo.getDeviceInfo();
                    if (attr == null)
                    {
                        this.deviceParam.routePlanParam.szName = "";
                        return;
                    }
                    this.deviceParam.routePlanParam.szName = attr.szPlanName;
                    this.deviceParam.routePlanParam.iActionType = attr.iActionType;
                    // Times go to UTC before narrowing, while the untouched local DateTime values
                    // are kept in startTime and endTime.
                    this.deviceParam.routePlanParam.stBeginTime = convertWallTime(attr.startTime.ToUniversalTime());
                    this.deviceParam.routePlanParam.stEndTime = convertWallTime(attr.endTime.ToUniversalTime());
                    this.deviceParam.startTime = attr.startTime;
                    this.deviceParam.endTime = attr.endTime;

                    this.deviceParam.routePlanParam.bEnable = attr.iEnable;
                    break;
            
            }
            this.Close();
        }

        /// <summary>
        /// Precision stops at whole seconds, so milliseconds are dropped. Each field is narrowed to
        /// the width used by GARNEMEX_WallTime.
        /// </summary>
        private GARNEMEX_WallTime convertWallTime(DateTime time)
        {
            GARNEMEX_WallTime vtimeT = new GARNEMEX_WallTime();
            // For 13:45:30.900 the fields become iHour 13, iMinute 45, iSecond 30; the year fits a
            // short since DateTime years stay within 1 to 9999.
            vtimeT.iYear = (short)time.Year;
            vtimeT.iMonth = (byte)time.Month;
            vtimeT.iDay = (byte)time.Day;
            vtimeT.iHour = (byte)time.Hour;
            vtimeT.iMinute = (byte)time.Minute;
            vtimeT.iSecond = (byte)time.Second;
            return vtimeT;
        
        }

        public void Initialization()
        {
            this.trMapRegionList.Nodes.Clear();
            if (m_globalParam == null)
            {
                return;
            }
            CuSession sessionNode = m_globalParam.garnemexSession;
            if (sessionNode == null)
            {
                return;
            }
            if (sessionNode.DefaultSession == null)
            {
                return;
            }
            // A session name of ":0" is shown as "no connect", but the tag keeps the raw name.
            this.trMapRegionList.Nodes.Add("session", sessionNode.DefaultSessionName == ":0" ? "no connect" : sessionNode.DefaultSessionName);
            this.trMapRegionList.Nodes["session"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.Session, sessionNode.DefaultSessionName);

            TreeNodeCollection typeNodes = this.trMapRegionList.Nodes["session"].Nodes;

            // Localized label, with the Chinese text as fallback.
            string strPath = MultiLanguage.ConvertString("PathManagerLeftSetting", "PathPlanning", "线路规划");

            typeNodes.Add("PathPlanning", strPath);

            // Tagged as RegionType so the click handler ignores this grouping node.
            typeNodes["PathPlanning"].Tag = new MapRegionTreeNodeTag(MapRegionTreeNodeType.RegionType, BVMapRegionType.BVMapPathPlanning);

        }

        private void trMapRegionList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MapRegionTreeNodeTag tag = (MapRegionTreeNodeTag)(e.Node.Tag);

            GARNEMEX_Route_Path id = tag.RoutePathBaseRegion;
            // Nodes whose route ID is empty are ignored entirely and are not even recorded as
            // clicked.
            if (id.szID == "")
            {
                return;
            }
            // Recorded before the button check, so a right click also replaces the remembered
            // node.
            NodeMouseClick = e.Node;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            TreeNode tn = e.Node;
            if (tn == null) return;
            var node = TreeNodeData = (MapRegionTreeNodeTag)(tn.Tag);
            if (node == null) return;
            switch (node.NodeType)
            {

                case MapRegionTreeNodeType.Session:
                case MapRegionTreeNodeType.RegionType:

                    break;
                case MapRegionTreeNodeType.Region:
                    // Prefills the plan name from the node and requests that route path's details.
                    m_devicePlanInfo.SetPlanName(node.routePlan.szName);
                    MapRegionCmd.SendCmdGetRoutePathInfo(node.RoutePathBaseRegion);
                    break;
                case MapRegionTreeNodeType.Path:
                    break;
            }   
        }

        private void trMapRegionList_Leave(object sender, EventArgs e)
        {
            if (this.trMapRegionList.SelectedNode != null)
            {
                // Keeps the selection visible in gray and white after the tree loses focus.
                this.trMapRegionList.SelectedNode.BackColor = Color.Gray;
                this.trMapRegionList.SelectedNode.ForeColor = Color.White;
            }
        }

        private void trMapRegionList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.trMapRegionList.SelectedNode != null)
            {
                // Restores the previous node's default colors before the new selection is drawn.
                this.trMapRegionList.SelectedNode.BackColor = Color.Empty;
                this.trMapRegionList.SelectedNode.ForeColor = Color.Black;
            }
        }

        private void FormAddDevicePlan_Load(object sender, EventArgs e)
        {
            // Language and font are applied at Load, after the constructor has built the tree and
            // panel.
            ChangeLanguage();
        }
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
