/*
 * Shows each NRU as a root node of a tree with its storage schedules as child nodes, and turns
 * tree clicks and context-menu picks into queries and edits against those NRUs. Clicks and menu
 * actions either call the SDK adapter directly or queue a NetCommand through
 * m_globalParam.netCmdSender. Replies come back through the public on* methods, which rebuild or
 * patch nodes. Every menu handler acts on m_currentNode, which only the single-click handler sets,
 * and most actions return early when there is no default session. Download schedules keep a
 * "DOWN_" prefix in their stored names; the tree shows them without it, marks them with the
 * download icon, and puts the prefix back before any lookup by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.NruManage;
using static SelraRix.NetworkCmdSend;

namespace SmartEyeManager.NRUManager
{
    public class NRUManageLeftSetting : UserControl
    {
        /// <summary>
        /// Tree depths: root nodes are NRUs and their direct children are schedules, so
        /// TreeNode.Level tells which kind of node was hit.
        /// </summary>
        private const int TREEVIEW_LEVEL_NRU = 0;
        private const int TREEVIEW_LEVEL_SCHEDULE = 1;
        /// <summary>
        /// Image indices must match the key order that InitializeComponent sets on imageListNru
        /// (Nru, NruOffline, NruSchedule, NruDownload); the icon also serves as state, marking
        /// online NRUs and download schedules.
        /// </summary>
        private const int IMG_IDX_NRU_ONLINE = 0;
        private const int IMG_IDX_NRU_OFFLINE = 1;
        private const int IMG_IDX_NRU_SCHEDULEL = 2;
        private const int IMG_IDX_NRU_DOWNLOAD = 3;

        /// <summary>
        /// Shared context giving the NRU manager, the SDK handle and session, the command sender
        /// and the main page panel that the detail views are placed into.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Last node clicked with any mouse button; the context-menu handlers act on it, and it is
        /// reset to null when its node is removed.
        /// </summary>
        private TreeNode m_currentNode;

        /// <summary>
        /// Non-null only while the modal add-schedule dialog is open, so onGetPuList can forward
        /// its callback to it.
        /// </summary>
        private FormAddSchedule m_formAddSchedule;

        private FormAddDownloadSchedule m_formAddDownloadSchedule;
        private ContextMenuStrip contextMenuStripSchedule;
        private ToolStripMenuItem toolStripMenuItemDelSchedule;
        private ToolStripMenuItem ToolStripMenuItemAddDownloadSchedule;
        private ToolStripMenuItem toolStripMenuItemDeleteNRU;

        public NRUManageLeftSetting(ManagerGlobalParam globalParam)
        {
            this.m_globalParam = globalParam;
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds every root node from NruList; children are not loaded here. Node.Name holds the
        /// NRU id, which all later lookups use, while the text shows the name or falls back to the
        /// id.
        /// </summary>
        public void onGetNruList()
        {
            this.treeViewNruList.Nodes.Clear();
            TreeNode node;
            foreach (Nru nru in m_globalParam.nruManager.NruList)
            {
                node = new TreeNode();
                node.Name = nru.id;
                if (nru.Name.Length > 0)
                {
                    node.Text = nru.Name;
                }
                else
                {
                    node.Text = nru.id;
                }
                node.ContextMenuStrip = this.contextMenuStripNru;
                // The online/offline icon is what ToolStripMenuItemDeleteNRU_Click checks to
                // refuse deleting an online NRU.
                node.ImageIndex = node.SelectedImageIndex = (nru.onlineStatus ? IMG_IDX_NRU_ONLINE : IMG_IDX_NRU_OFFLINE);
                this.treeViewNruList.Nodes.Add(node);
                node.Expand();
            }
        }

        private void treeViewNruList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Stored before the session check, so a right-click still sets the target for the
            // context-menu handlers even with no session.
            m_currentNode = e.Node;

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (e.Node.Level == TREEVIEW_LEVEL_NRU)
            {
                getNruInfo(e.Node);
                showNruInfo(e.Node);
            }

            if (e.Node.Level == TREEVIEW_LEVEL_SCHEDULE)
            {
                if (IMG_IDX_NRU_DOWNLOAD == e.Node.ImageIndex)
                {
                    // The stored name of a download schedule carries the prefix, so it is added
                    // back before getSchedule and showScheduleInfo look the schedule up by
                    // node.Text; for example the shown "Night" becomes "DOWN_Night" for the lookup
                    // and is stripped again further down.
                    string flag = "DOWN_";
                    int index = e.Node.Text.IndexOf(flag);
                    if (index < 0)
                    {
                        e.Node.Text = e.Node.Text.Insert(0, flag);
                    }
                }
                getSchedule(e.Node);
                showScheduleInfo(e.Node);
                if (IMG_IDX_NRU_DOWNLOAD == e.Node.ImageIndex)
                {
                    string flag = "DOWN_";
                    int index = e.Node.Text.IndexOf(flag);
                    if (0 == index)
                    {
                        e.Node.Text = e.Node.Text.Substring(flag.Length);
                    }
                }
            }
        }

        /// <summary>
        /// The parent node's Name is the NRU id; if the NRU or a schedule with this exact text is
        /// missing, the panel is left as it is; otherwise its content is replaced by the schedule
        /// info view.
        /// </summary>
        private void showScheduleInfo(TreeNode node)
        {
            Nru nru = m_globalParam.nruManager.getNru(node.Parent.Name);
            if (null == nru)
            {
                return;
            }

            Schedule schedule = nru.getSchedule(node.Text);
            if (null == schedule)
            {
                return;
            }
            
            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.nruScheduleInfo.showNruSchedule(schedule); m_globalParam.globalPage.nruScheduleInfo.Dock = DockStyle.Fill;
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.nruScheduleInfo);
        }

        /// <summary>
        /// Replaces the main panel content with the NRU info view filled from the cached Nru
        /// object; getNruInfo only sends the request and does not wait for it.
        /// </summary>
        private void showNruInfo(TreeNode node)
        {
            Nru nru = m_globalParam.nruManager.getNru(node.Name);
            if (null == nru)
            {
                return;
            }

            m_globalParam.globalPage.panelMainPage.Controls.Clear();
            m_globalParam.globalPage.nruInfo.showNruInfo(nru); m_globalParam.globalPage.nruInfo.Dock = DockStyle.Fill;
            m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.nruInfo);
        }

        public void clearResource()
        {
            treeViewNruList.Nodes.Clear();
        }

        /// <summary>
        /// Double-click loads data without showing views: on an NRU it requests the schedule list,
        /// and on a schedule it requests that schedule, using the same prefix swap as the single
        /// click.
        /// </summary>
        private void treeViewNruList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (e.Node.Level == TREEVIEW_LEVEL_NRU)
            {
                getScheduleList(e.Node);
            }

            if (e.Node.Level == TREEVIEW_LEVEL_SCHEDULE)
            {
                if (IMG_IDX_NRU_DOWNLOAD == e.Node.ImageIndex)
                {
                    string flag = "DOWN_";
                    int index = e.Node.Text.IndexOf(flag);
                    if (index < 0)
                    {
                        e.Node.Text = e.Node.Text.Insert(0, flag);
                    }
                }
                getSchedule(e.Node);
                if (IMG_IDX_NRU_DOWNLOAD == e.Node.ImageIndex)
                {
                    string flag = "DOWN_";
                    int index = e.Node.Text.IndexOf(flag);
                    if (0 == index)
                    {
                        e.Node.Text = e.Node.Text.Substring(flag.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Queues a get-schedule command carrying the cached Schedule found by node.Text, with the
        /// Nru as userData and nruManager.getOneSchedule as the send function.
        /// </summary>
        private void getSchedule(TreeNode node)
        {
            Nru nru = m_globalParam.nruManager.getNru(node.Parent.Name);
            if (null == nru)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = nru.getSchedule(node.Text);
            cmd.userData = nru;
            cmd.pu = null;
            cmd.sendFunction = m_globalParam.nruManager.getOneSchedule;
            cmd.commandType = (int)GARNEMEX_CMD_TYPE.CMD_TYPE_NRU_GetSchedule;
            cmd.commandOper = BVSDK.SDK_OPER_GET;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Calls the SDK directly with the UTF-8 bytes of the NRU id; the return value is not
        /// checked here.
        /// </summary>
        private void getNruInfo(TreeNode node)
        {
            Nru nru = m_globalParam.nruManager.getNru(node.Name);
            if (null == nru)
            {
                return;
            }

            SelraRix.BVSDKAdapter.ManagedLayer_NruGetInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id));
        }

        /// <summary>
        /// Queues a schedule-list request for the NRU; onGetNruSchedule is the method here that
        /// rebuilds child nodes from nru.schedule.
        /// </summary>
        private void getScheduleList(TreeNode node)
        {
            Nru nru = m_globalParam.nruManager.getNru(node.Name);
            if (null == nru)
            {
                return;
            }

            NetCommand cmd = new NetCommand();
            cmd.commandData = nru;
            cmd.pu = null;
            cmd.sendFunction = m_globalParam.nruManager.getScheduleList;
            cmd.commandType = (int)GARNEMEX_CMD_TYPE.CMD_TYPE_NRU_GetScheduleList;
            cmd.commandOper = BVSDK.SDK_OPER_GET;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// This menu is attached only to root nodes, so m_currentNode is taken to be an NRU node
        /// and its Name to be the NRU id.
        /// </summary>
        private void toolStripMenuItemRefreshNru_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession
                || null==m_currentNode)
            {
                return;
            }

            getNruInfo(m_currentNode);
            getScheduleList(m_currentNode);
        }

        /// <summary>
        /// Replaces all children of the matching root with one node per entry in nru.schedule; an
        /// NRU with no root node is ignored.
        /// </summary>
        public void onGetNruSchedule(Nru nru)
        {
            if (null == nru)
            {
                return;
            }
            TreeNode nruNode = getNruNode(nru);
            if (null == nruNode)
            {
                return;
            }

            nruNode.Nodes.Clear();

            foreach (Schedule schedule in nru.schedule)
            {
                addScheduleNode(nruNode, schedule.name);
            }
            
        }

        /// <summary>
        /// Only a prefix at position 0 counts: "DOWN_Night" becomes a download node shown as
        /// "Night", while "Day" or "X_DOWN_" become ordinary schedule nodes shown unchanged.
        /// Node.Name is left empty, so later matching goes by text.
        /// </summary>
        private void addScheduleNode(TreeNode nruNode, string scheName)
        {
            TreeNode node = new TreeNode();
            string flag= "DOWN_";
            int index = scheName.IndexOf(flag);
            if (0 == index)
            {
                scheName = scheName.Substring(flag.Length);
                node.SelectedImageIndex = node.ImageIndex = IMG_IDX_NRU_DOWNLOAD;
            }
            else
            {
                node.SelectedImageIndex = node.ImageIndex = IMG_IDX_NRU_SCHEDULEL;
            }
            
            node.Text = scheName;
            node.ContextMenuStrip = this.contextMenuStripSchedule;
            nruNode.Nodes.Add(node);
        }

        public void onAddNruSchedule(string nruId, GARNEMEX_NRUCFG_Storage_Schedule schedule)
        {
            Nru nru = m_globalParam.nruManager.getNru(nruId);
            if (null == nru)
            {
                return;
            }
            TreeNode nruNode = this.getNruNode(nru);
            if (null == nruNode)
            {
                return;
            }

            // A child whose text equals szName already exists, so no second node is added.
            foreach (TreeNode node in nruNode.Nodes)
            {           
                if (node.Text.Equals(schedule.szName))
                {
                    return;
                }
            }

            this.addScheduleNode(nruNode, schedule.szName);
        }

        /// <summary>
        /// NRU ids are compared ignoring case. If scheName contains "DOWN_" anywhere, each child's
        /// shown text gets the prefix before the comparison, so "DOWN_Night" matches the child
        /// "Night". Only the first match is removed.
        /// </summary>
        public void onDelNruSchedule(string nruId, string scheName)
        {
            foreach (TreeNode nruNode in this.treeViewNruList.Nodes)
            {
                if (nruNode.Name.Equals(nruId, StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (TreeNode schedule in nruNode.Nodes)
                    {
                        string name = schedule.Text;

                        string flag = "DOWN_";
                        int index = scheName.IndexOf(flag);
                        if (index >= 0)
                        {
                            name = name.Insert(0, flag);
                        }

                        if (name.Equals(scheName))
                        {
                            nruNode.Nodes.Remove(schedule);
                            // If the removed node was the current one, the detail panel is emptied
                            // so it does not keep showing a deleted schedule.
                            if (this.m_currentNode == schedule)
                            {
                                this.m_currentNode = null;
                                this.m_globalParam.globalPage.panelMainPage.Controls.Clear();
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the root node by NRU id, ignoring case; returns null if the NRU is not in the
        /// tree.
        /// </summary>
        private TreeNode getNruNode(Nru nru)
        {
            foreach (TreeNode nruNode in this.treeViewNruList.Nodes)
            {
                if(nruNode.Name.Equals(nru.id, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nruNode;
                }
            }
            return null;
        }

        private void toolStripMenuItemAddSchedule_Click(object sender, EventArgs e)
        {
            if (null == m_currentNode)
            {
                return;
            }

            Nru nru = m_globalParam.nruManager.getNru(m_currentNode.Name);
            if (null == nru)
            {
                return;
            }

            // ShowDialog blocks until the dialog closes; the field is set only for that time so
            // PU-list replies reach the open dialog, and then the dialog is disposed.
            m_formAddSchedule = new FormAddSchedule(m_globalParam, nru);
            m_formAddSchedule.ShowDialog();
            m_formAddSchedule.Dispose();
            m_formAddSchedule = null;
        }

        public void onGetPuList()
        {
            if (null != m_formAddSchedule)
            {
                m_formAddSchedule.onGetPuList();
            }
        }

        private void toolStripMenuItemDelSchedule_Click(object sender, EventArgs e)
        {
            if (null == m_currentNode
                || null == m_currentNode.Parent
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // Rebuilds the stored name: a download node without the prefix gets "DOWN_" added, and
            // other nodes use their text. When a download node's text already contains the prefix,
            // the name stays empty and the check below returns.
            string schedule_name = "";
            if (IMG_IDX_NRU_DOWNLOAD == m_currentNode.ImageIndex)
            {                
                string flag = "DOWN_";
                int index = m_currentNode.Text.IndexOf(flag);
                if (index < 0)
                {
                    schedule_name = m_currentNode.Text.Insert(0, flag);
                }
            }
            else
            {
                schedule_name = m_currentNode.Text;
            }

            Nru nru = m_globalParam.nruManager.getNru(m_currentNode.Parent.Name);
            if(null == nru)
            {
                return;
            }

            if (0 == schedule_name.Length)
            {
                return;
            }

            // Nothing is sent unless the user confirms with OK.
            if (DialogResult.OK == CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "是否确认删除?"), MessageBoxIcon.Warning, MessageBoxButtons.OKCancel))
            {
                GARNEMEX_NRUCFG_Storage_Schedule_ListItem sche = new GARNEMEX_NRUCFG_Storage_Schedule_ListItem();
                sche.szName = schedule_name;

                // The list-item struct is marshalled into unmanaged memory because the SDK call
                // takes a pointer; the tree node is not removed here, only by onDelNruSchedule.
                IntPtr bufPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Schedule_ListItem)));
                System.Runtime.InteropServices.Marshal.StructureToPtr(sche, bufPtr, false);
                if (!BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_NruDelSchedule(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id), bufPtr)))
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(bufPtr);
                }
            }
        }

        /// <summary>
        /// Updates the icon to the new status, refreshes the info view if this NRU is current, and
        /// drops its schedule children, so they have to be fetched again by double-click or
        /// refresh.
        /// </summary>
        public void onNruOnlineStatusChange(Nru nru)
        {
            TreeNode node = getNruNode(nru);
            if (null == node)
            {
                return;
            }
            node.ImageIndex = node.SelectedImageIndex = (nru.onlineStatus ? IMG_IDX_NRU_ONLINE : IMG_IDX_NRU_OFFLINE);
            if (node == m_currentNode)
            {
                this.m_globalParam.globalPage.nruInfo.showNruInfo(nru);
            }
            node.Nodes.Clear();
        }

        /// <summary>
        /// Re-applies translated strings to this control after every selection change.
        /// </summary>
        private void treeViewNruList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ChangeLanguage();
        }
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
        }

        /// <summary>
        /// Same modal pattern as adding a schedule, but the download dialog gets no PU-list
        /// forwarding.
        /// </summary>
        private void ToolStripMenuItemAddDownloadSchedule_Click(object sender, EventArgs e)
        {
            if (null == m_currentNode)
            {
                return;
            }

            Nru nru = m_globalParam.nruManager.getNru(m_currentNode.Name);
            if (null == nru)
            {
                return;
            }

            m_formAddDownloadSchedule = new FormAddDownloadSchedule(m_globalParam, nru);
            m_formAddDownloadSchedule.ShowDialog();
            m_formAddDownloadSchedule.Dispose();
            m_formAddDownloadSchedule = null;
        }

        private void ToolStripMenuItemDeleteNRU_Click(object sender, EventArgs e)
        {
            if (null == m_currentNode
                || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // The check reads the node icon, not nru.onlineStatus, so it relies on the icon being
            // kept current by onGetNruList and onNruOnlineStatusChange.
            if (m_currentNode.ImageIndex == IMG_IDX_NRU_ONLINE)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG", "NRU_ONLINE_CANT_DETETE", "NRU在线状态下无法删除!"), MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }

            if (DialogResult.OK == CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "是否确认删除?"), MessageBoxIcon.Warning, MessageBoxButtons.OKCancel))
            {
                Nru nru = m_globalParam.nruManager.getNru(m_currentNode.Name);
                if (null == nru)
                {
                    return;
                }

                // The SDK result is not checked; the root node is removed from the tree right
                // after the call and the current node is cleared.
                BVSDKAdapter.ManagedLayer_NruDelete(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(nru.id));
                this.treeViewNruList.Nodes.Remove(m_currentNode);
                m_currentNode = null;
            }
        }

        #region 自动生成字段
        /// <summary>
        /// Applies the localized font when the control first loads.
        /// </summary>
        private void NRUManageLeftSetting_Load(object sender, EventArgs e)
        {
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        private IContainer components;
        private TreeView treeViewNruList;
        private ImageList imageListNru;
        private ContextMenuStrip contextMenuStripNru;
        private ToolStripMenuItem toolStripMenuItemRefreshNru;
        private ToolStripMenuItem toolStripMenuItemAddSchedule;

        /// <summary>
        /// components owns the image list and both context menus, so disposing it frees them with
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, the image list and two context menus: contextMenuStripNru is attached
        /// to root nodes in onGetNruList, and contextMenuStripSchedule to schedule nodes in
        /// addScheduleNode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NRUManageLeftSetting));
            this.treeViewNruList = new System.Windows.Forms.TreeView();
            this.imageListNru = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripNru = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRefreshNru = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAddDownloadSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteNRU = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSchedule = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDelSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNru.SuspendLayout();
            this.contextMenuStripSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewNruList
            // 
            this.treeViewNruList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewNruList.HideSelection = false;
            this.treeViewNruList.ImageIndex = 0;
            this.treeViewNruList.ImageList = this.imageListNru;
            this.treeViewNruList.Location = new System.Drawing.Point(0, 0);
            this.treeViewNruList.Name = "treeViewNruList";
            this.treeViewNruList.SelectedImageIndex = 0;
            this.treeViewNruList.Size = new System.Drawing.Size(285, 502);
            this.treeViewNruList.TabIndex = 0;
            this.treeViewNruList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNruList_AfterSelect);
            this.treeViewNruList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewNruList_NodeMouseClick);
            this.treeViewNruList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewNruList_NodeMouseDoubleClick);
            // 
            // imageListNru
            // 
            this.imageListNru.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNru.ImageStream")));
            this.imageListNru.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNru.Images.SetKeyName(0, "Nru.png");
            this.imageListNru.Images.SetKeyName(1, "NruOffline.png");
            this.imageListNru.Images.SetKeyName(2, "NruSchedule.png");
            this.imageListNru.Images.SetKeyName(3, "NruDownload.png");
            // 
            // contextMenuStripNru
            // 
            this.contextMenuStripNru.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRefreshNru,
            this.toolStripMenuItemAddSchedule,
            this.ToolStripMenuItemAddDownloadSchedule,
            this.toolStripMenuItemDeleteNRU});
            this.contextMenuStripNru.Name = "contextMenuStripNru";
            this.contextMenuStripNru.Size = new System.Drawing.Size(153, 114);
            // 
            // toolStripMenuItemRefreshNru
            // 
            this.toolStripMenuItemRefreshNru.Name = "toolStripMenuItemRefreshNru";
            this.toolStripMenuItemRefreshNru.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemRefreshNru.Text = "刷新";
            this.toolStripMenuItemRefreshNru.Click += new System.EventHandler(this.toolStripMenuItemRefreshNru_Click);
            // 
            // toolStripMenuItemAddSchedule
            // 
            this.toolStripMenuItemAddSchedule.Name = "toolStripMenuItemAddSchedule";
            this.toolStripMenuItemAddSchedule.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemAddSchedule.Text = "新建录像计划";
            this.toolStripMenuItemAddSchedule.Click += new System.EventHandler(this.toolStripMenuItemAddSchedule_Click);
            // 
            // ToolStripMenuItemAddDownloadSchedule
            // 
            this.ToolStripMenuItemAddDownloadSchedule.Name = "ToolStripMenuItemAddDownloadSchedule";
            this.ToolStripMenuItemAddDownloadSchedule.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemAddDownloadSchedule.Text = "新建下载计划";
            this.ToolStripMenuItemAddDownloadSchedule.Click += new System.EventHandler(this.ToolStripMenuItemAddDownloadSchedule_Click);
            // 
            // toolStripMenuItemDeleteNRU
            // 
            this.toolStripMenuItemDeleteNRU.Name = "toolStripMenuItemDeleteNRU";
            this.toolStripMenuItemDeleteNRU.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemDeleteNRU.Text = "删除";
            this.toolStripMenuItemDeleteNRU.Click += new System.EventHandler(this.ToolStripMenuItemDeleteNRU_Click);
            // 
            // contextMenuStripSchedule
            // 
            this.contextMenuStripSchedule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDelSchedule});
            this.contextMenuStripSchedule.Name = "contextMenuStripSchedule";
            this.contextMenuStripSchedule.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemDelSchedule
            // 
            this.toolStripMenuItemDelSchedule.Name = "toolStripMenuItemDelSchedule";
            this.toolStripMenuItemDelSchedule.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemDelSchedule.Text = "删除";
            this.toolStripMenuItemDelSchedule.Click += new System.EventHandler(this.toolStripMenuItemDelSchedule_Click);
            // 
            // NRUManageLeftSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewNruList);
            this.Name = "NRUManageLeftSetting";
            this.Size = new System.Drawing.Size(285, 502);
            this.Load += new System.EventHandler(this.NRUManageLeftSetting_Load);
            this.contextMenuStripNru.ResumeLayout(false);
            this.contextMenuStripSchedule.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
