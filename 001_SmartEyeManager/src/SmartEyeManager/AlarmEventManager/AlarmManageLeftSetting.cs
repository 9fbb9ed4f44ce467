/*
 * Keeps a tree with one root node for the default session and one child per alarm linkage, keyed
 * by the linkage name. Platform replies arrive through the on-methods, which rebuild, add or
 * remove children. Clicks and menu items place either the linkage info page or the batch info page
 * in globalPage.panelMainPage. While the create dialog is open modally it is held in
 * m_formCreateAlarmEvent, so PTZ and online-user replies go to it instead of to the info page.
 * Delete and refresh only send requests; the tree changes when the matching reply comes back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    /// <summary>
    /// 报警联动的左侧面板：服务器节点下列出平台的报警联动，可新建、批量新建、删除、刷新，选中后在主页面显示联动信息。
    /// </summary>
    public class AlarmManageLeftSetting : UserControl
    {
        /// <summary>
        /// Indices into imageListAlarm that match the order in which InitializeComponent adds its
        /// two images.
        /// </summary>
        private const int IMAGE_INDEX_SESSION = 0;
        private const int IMAGE_INDEX_LINKAGE = 1;

        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// 新建动作对话框打开时为true，此时在线用户列表转给正在编辑的动作列表。
        /// </summary>
        public bool m_bGetUserOnline = false;
        /// <summary>
        /// 正在显示的新建报警联动对话框。
        /// </summary>
        private FormCreateAlarmEvent m_formCreateAlarmEvent;

        /// <summary>
        /// Non-null only while toolStripMenuItemAdd_Click's ShowDialog is running, which is what
        /// the routing in onGetPtzInfo and onGetOnlineCuUsrList tests.
        /// </summary>
        private TreeView treeViewAlarm;
        private ImageList imageListAlarm;
        private ContextMenuStrip contextMenuStripSession;
        private ToolStripMenuItem toolStripMenuItemAdd;
        private ToolStripMenuItem toolStripMenuItemAddBatch;
        private ToolStripMenuItem toolStripMenuItemRefresh;
        private ContextMenuStrip contextMenuStripLinkage;
        private ToolStripMenuItem toolStripMenuItemBatchInfo;
        private ToolStripMenuItem toolStripMenuItemDelete;

        public AlarmManageLeftSetting(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.treeViewAlarm = new TreeView();
            this.imageListAlarm = new ImageList();
            this.contextMenuStripSession = new ContextMenuStrip();
            this.toolStripMenuItemAdd = new ToolStripMenuItem();
            this.toolStripMenuItemAddBatch = new ToolStripMenuItem();
            this.toolStripMenuItemRefresh = new ToolStripMenuItem();
            this.contextMenuStripLinkage = new ContextMenuStrip();
            this.toolStripMenuItemBatchInfo = new ToolStripMenuItem();
            this.toolStripMenuItemDelete = new ToolStripMenuItem();
            this.SuspendLayout();
            this.imageListAlarm.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListAlarm.ImageSize = new Size(16, 16);
            this.imageListAlarm.Images.Add(CommResource.Instance.ICOImgList.Images[CommResource.ICOSelectIndex.PuServerOnLine]);
            this.imageListAlarm.Images.Add(CommResource.Instance.ICOImgList.Images[CommResource.ICOSelectIndex.fencing]);
            this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
            this.toolStripMenuItemAdd.Text = "新建报警联动";
            this.toolStripMenuItemAdd.Click += new EventHandler(this.toolStripMenuItemAdd_Click);
            this.toolStripMenuItemAddBatch.Name = "toolStripMenuItemAddBatch";
            this.toolStripMenuItemAddBatch.Text = "新建批量报警联动";
            this.toolStripMenuItemAddBatch.Click += new EventHandler(this.toolStripMenuItemAddBatch_Click);
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Text = "刷新";
            this.toolStripMenuItemRefresh.Click += new EventHandler(this.toolStripMenuItemRefresh_Click);
            this.contextMenuStripSession.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemAdd, this.toolStripMenuItemAddBatch, this.toolStripMenuItemRefresh });
            this.contextMenuStripSession.Name = "contextMenuStripSession";
            this.toolStripMenuItemBatchInfo.Name = "toolStripMenuItemBatchInfo";
            this.toolStripMenuItemBatchInfo.Text = "批量报警联动信息";
            this.toolStripMenuItemBatchInfo.Click += new EventHandler(this.toolStripMenuItemBatchInfo_Click);
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Text = "删除报警联动";
            this.toolStripMenuItemDelete.Click += new EventHandler(this.toolStripMenuItemDelete_Click);
            this.contextMenuStripLinkage.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItemBatchInfo, this.toolStripMenuItemDelete });
            this.contextMenuStripLinkage.Name = "contextMenuStripLinkage";
            this.treeViewAlarm.Dock = DockStyle.Fill;
            this.treeViewAlarm.HideSelection = false;
            this.treeViewAlarm.ImageList = this.imageListAlarm;
            this.treeViewAlarm.Name = "treeViewAlarm";
            this.treeViewAlarm.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeViewAlarm_NodeMouseClick);
            this.Controls.Add(this.treeViewAlarm);
            this.Name = "AlarmManageLeftSetting";
            this.Size = new Size(260, 600);
            this.Load += new EventHandler(this.AlarmManageLeftSetting_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The root built by createSessionNode, or null when the tree is empty, so every platform
        /// reply that arrives before login or after ClearAllNode is ignored.
        /// </summary>
        private TreeNode SessionNode
        {
            get { return treeViewAlarm.Nodes.Count > 0 ? treeViewAlarm.Nodes[0] : null; }
        }

        /// <summary>
        /// 登录成功后建立服务器节点。
        /// </summary>
        public void createSessionNode()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The root is labelled with the session alias.
            TreeNode node = new TreeNode(m_globalParam.garnemexSession.DefaultSession.Alias);
            node.SelectedImageIndex = node.ImageIndex = IMAGE_INDEX_SESSION;
            node.ContextMenuStrip = contextMenuStripSession;
            // Clearing first means a repeated call replaces the root instead of adding a second
            // one, and it also drops any old linkage children.
            treeViewAlarm.Nodes.Clear();
            treeViewAlarm.Nodes.Add(node);
        }

        /// <summary>
        /// 会话断开后清空。
        /// </summary>
        public void ClearAllNode()
        {
            treeViewAlarm.Nodes.Clear();
        }

        #region 平台返回
        /// <summary>
        /// 联动列表返回：按列表重建联动节点。
        /// </summary>
        public void onGetEventActionList()
        {
            TreeNode sessionNode = SessionNode;
            if (sessionNode == null)
            {
                return;
            }
            // The list reply replaces all children. Null names and names repeated in
            // LinkActionNames are skipped by addLinkageNode.
            sessionNode.Nodes.Clear();
            foreach (string name in m_globalParam.alarmEventAction.LinkActionNames)
            {
                addLinkageNode(name);
            }
            sessionNode.Expand();
        }

        /// <summary>
        /// 新建联动成功。
        /// </summary>
        public void onAddEventActionOk(string name)
        {
            addLinkageNode(name);
        }

        /// <summary>
        /// 一个联动的内容返回：正在显示该联动时刷新主页面。
        /// </summary>
        public void onGetEventAction(string name)
        {
            // Adds the node first, so a linkage the tree has not seen before still appears.
            addLinkageNode(name);
            TreeNode selected = treeViewAlarm.SelectedNode;
            // The page is refreshed only when the selected node is a linkage child with this name;
            // the root fails the Parent test.
            if (selected == null || selected.Parent == null || selected.Name != name)
            {
                return;
            }
            // Refreshes whichever of the two pages is currently in the panel; if neither is shown,
            // nothing is redrawn.
            if (m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.alarmEventActionInfo))
            {
                m_globalParam.globalPage.alarmEventActionInfo.showAlarmEventActionInfo(name);
            }
            else if (m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.batchAlarmLinkageInfo))
            {
                showBatchInfo(name);
            }
        }

        public void onDelEventAction(string name)
        {
            TreeNode sessionNode = SessionNode;
            if (sessionNode == null || !sessionNode.Nodes.ContainsKey(name))
            {
                return;
            }
            TreeNode node = sessionNode.Nodes[name];
            // Clears the main panel when the deleted linkage is the selected one, so its details
            // do not stay on screen.
            if (node == treeViewAlarm.SelectedNode)
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
            }
            sessionNode.Nodes.Remove(node);
        }

        /// <summary>
        /// 云台信息转给正在编辑的动作列表（新建联动对话框或联动信息页）。
        /// </summary>
        public void onGetPtzInfo(PuPtz puPtz)
        {
            // The open create dialog takes priority; otherwise the reply goes to the action list
            // of the linkage info page.
            if (m_formCreateAlarmEvent != null)
            {
                m_formCreateAlarmEvent.onGetPuPtz(puPtz);
            }
            else
            {
                m_globalParam.globalPage.alarmEventActionInfo.m_eventAction.onGetPtzInfo(puPtz);
            }
        }

        /// <summary>
        /// 在线用户列表只在新建动作对话框打开时转给正在编辑的动作列表。
        /// </summary>
        public void onGetOnlineCuUsrList(ArrayList userList)
        {
            // Replies are dropped while the flag is false. toolStripMenuItemAdd_Click resets it
            // once its dialog closes.
            if (!m_bGetUserOnline)
            {
                return;
            }
            if (m_formCreateAlarmEvent != null)
            {
                m_formCreateAlarmEvent.onGetOnlineCuUsrList(userList);
            }
            else
            {
                m_globalParam.globalPage.alarmEventActionInfo.m_eventAction.onGetOnlineCuUsrList(userList);
            }
        }
        #endregion

        private void addLinkageNode(string name)
        {
            TreeNode sessionNode = SessionNode;
            // Null names and names already present are ignored, so replies may safely report the
            // same linkage again.
            if (sessionNode == null || name == null || sessionNode.Nodes.ContainsKey(name))
            {
                return;
            }
            TreeNode node = new TreeNode(name);
            // The node's Name is what ContainsKey, Nodes[name] and onGetEventAction's name
            // comparison match against.
            node.Name = name;
            node.SelectedImageIndex = node.ImageIndex = IMAGE_INDEX_LINKAGE;
            node.ContextMenuStrip = contextMenuStripLinkage;
            sessionNode.Nodes.Add(node);
        }

        private void showMainPage(Control page)
        {
            // If the page is already shown it is left in place; otherwise whatever the panel holds
            // is replaced by it.
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(page))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                page.Dock = DockStyle.Fill;
                m_globalParam.globalPage.panelMainPage.Controls.Add(page);
            }
        }

        private void showBatchInfo(string name)
        {
            bool exist;
            GARNEMEX_Event_LinkAction linkAction = m_globalParam.alarmEventAction.getLinkAction(name, out exist);
            showMainPage(m_globalParam.globalPage.batchAlarmLinkageInfo);
            // The second argument is true only when the linkage is found and its base type equals
            // GARNEMEX_EVTYPE_ALL. An unknown name gives false.
            m_globalParam.globalPage.batchAlarmLinkageInfo.ShowBatchAlarmEventActionInfo(name,
                exist && linkAction.stBase.iType == (int)GARNEMEX_Event_Type.GARNEMEX_EVTYPE_ALL);
        }

        private void treeViewAlarm_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selects on any button, so the context-menu handlers, which read SelectedNode, act on
            // the node that was right-clicked.
            treeViewAlarm.SelectedNode = e.Node;
            // Clicking the root, or clicking with any button other than left, only changes the
            // selection.
            if (e.Node.Parent == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            showMainPage(m_globalParam.globalPage.alarmEventActionInfo);
            m_globalParam.globalPage.alarmEventActionInfo.showAlarmEventActionInfo(e.Node.Name);
        }

        private void toolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // 对话框打开期间云台和在线用户信息转给它
            m_formCreateAlarmEvent = new FormCreateAlarmEvent(m_globalParam);
            // ShowDialog blocks until the dialog closes. Afterwards the field and m_bGetUserOnline
            // are cleared, so later replies go to the info page again.
            m_formCreateAlarmEvent.ShowDialog();
            m_formCreateAlarmEvent.Dispose();
            m_formCreateAlarmEvent = null;
            m_bGetUserOnline = false;
        }

        private void toolStripMenuItemAddBatch_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Inital has to run before ShowDialog; the using block disposes the form once the
            // dialog closes.
            using (FormCreateBatchAlarmLinkage form = new FormCreateBatchAlarmLinkage())
            {
                form.Inital(m_globalParam);
                form.ShowDialog();
            }
        }

        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            // The answer arrives through onGetEventActionList, which rebuilds the children.
            m_globalParam.alarmEventAction.sndGetAlarmActionListCmd();
        }

        private void toolStripMenuItemBatchInfo_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewAlarm.SelectedNode;
            if (node != null && node.Parent != null)
            {
                showBatchInfo(node.Name);
            }
        }

        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewAlarm.SelectedNode;
            // Needs a selected linkage child, not the root, and a live default session.
            if (node == null || node.Parent == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "是否确认删除?"),
                MessageBoxIcon.Warning, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // 平台级联动按名字删除；结果回来后由onDelEventAction移除节点
            GARNEMEX_Event_LinkAction_Base linkActionBase = new GARNEMEX_Event_LinkAction_Base();
            linkActionBase.szName = node.Name;
            // The SDK takes the struct by pointer, so it is copied into unmanaged memory sized to
            // its marshalled layout.
            IntPtr pBase = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
            Marshal.StructureToPtr(linkActionBase, pBase, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventDelPuLinkAction(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(""), pBase)))
            {
                Marshal.FreeHGlobal(pBase);
            }
        }

        private void AlarmManageLeftSetting_Load(object sender, EventArgs e)
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
