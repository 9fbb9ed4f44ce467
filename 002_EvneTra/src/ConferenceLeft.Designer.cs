namespace EvneTra
{
    partial class ConferenceLeft
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConferenceLeft));
            this.treeView_Conference = new System.Windows.Forms.TreeView();
            this.contextMenuStripCentre = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemFresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNewConference = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAttend = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemManage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMsgManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGeneralCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCreateConf = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlConfOrSingle = new System.Windows.Forms.TabControl();
            this.tabPageGroup = new System.Windows.Forms.TabPage();
            this.tabPageManageConference = new System.Windows.Forms.TabPage();
            this.treeViewManageConf = new System.Windows.Forms.TreeView();
            this.tabPageP2PTalk = new System.Windows.Forms.TabPage();
            this.treeViewP2PTalk = new System.Windows.Forms.TreeView();
            this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripManageConfSession = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemManageConfFresh = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripP2PTalkSession = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemP2PMsgManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGeneralCallV2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripCentre.SuspendLayout();
            this.contextMenuStripNode.SuspendLayout();
            this.tabControlConfOrSingle.SuspendLayout();
            this.tabPageGroup.SuspendLayout();
            this.tabPageManageConference.SuspendLayout();
            this.tabPageP2PTalk.SuspendLayout();
            this.contextMenuStripManageConfSession.SuspendLayout();
            this.contextMenuStripP2PTalkSession.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView_Conference
            // 
            this.treeView_Conference.BackColor = System.Drawing.Color.Azure;
            this.treeView_Conference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Conference.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView_Conference.HideSelection = false;
            this.treeView_Conference.ItemHeight = 24;
            this.treeView_Conference.Location = new System.Drawing.Point(3, 3);
            this.treeView_Conference.Name = "treeView_Conference";
            this.treeView_Conference.ShowNodeToolTips = true;
            this.treeView_Conference.Size = new System.Drawing.Size(266, 427);
            this.treeView_Conference.TabIndex = 0;
            this.treeView_Conference.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_Conference_DrawNode);
            this.treeView_Conference.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Conference_AfterSelect);
            this.treeView_Conference.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_Conference_NodeMouseClick);
            this.treeView_Conference.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_Conference_MouseDown);
            this.treeView_Conference.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView_Conference_MouseMove);
            this.treeView_Conference.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_Conference_MouseUp);
            // 
            // contextMenuStripCentre
            // 
            this.contextMenuStripCentre.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFresh,
            this.ToolStripMenuItemNewConference,
            this.ToolStripMenuItemAttend,
            this.ToolStripMenuItemManage,
            this.toolStripMenuItemMsgManager,
            this.toolStripMenuItemGeneralCall});
            this.contextMenuStripCentre.Name = "contextMenuStripCentre";
            this.contextMenuStripCentre.Size = new System.Drawing.Size(153, 158);
            // 
            // toolStripMenuItemFresh
            // 
            this.toolStripMenuItemFresh.Name = "toolStripMenuItemFresh";
            this.toolStripMenuItemFresh.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemFresh.Text = "刷新";
            this.toolStripMenuItemFresh.Click += new System.EventHandler(this.toolStripMenuItemFresh_Click);
            // 
            // ToolStripMenuItemNewConference
            // 
            this.ToolStripMenuItemNewConference.Name = "ToolStripMenuItemNewConference";
            this.ToolStripMenuItemNewConference.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemNewConference.Text = "新建会议";
            this.ToolStripMenuItemNewConference.Click += new System.EventHandler(this.ToolStripMenuItem_Create_Conference_Click);
            // 
            // ToolStripMenuItemAttend
            // 
            this.ToolStripMenuItemAttend.Name = "ToolStripMenuItemAttend";
            this.ToolStripMenuItemAttend.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemAttend.Text = "加入会议";
            this.ToolStripMenuItemAttend.Click += new System.EventHandler(this.toolStripMenuItemAttendConf_Click);
            // 
            // ToolStripMenuItemManage
            // 
            this.ToolStripMenuItemManage.Name = "ToolStripMenuItemManage";
            this.ToolStripMenuItemManage.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemManage.Text = "管理会议";
            this.ToolStripMenuItemManage.Visible = false;
            this.ToolStripMenuItemManage.Click += new System.EventHandler(this.ToolStripMenuItemManage_Click);
            // 
            // toolStripMenuItemMsgManager
            // 
            this.toolStripMenuItemMsgManager.Name = "toolStripMenuItemMsgManager";
            this.toolStripMenuItemMsgManager.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemMsgManager.Text = "消息管理器";
            this.toolStripMenuItemMsgManager.Click += new System.EventHandler(this.toolStripMenuItemMsgManager_Click);
            // 
            // toolStripMenuItemGeneralCall
            // 
            this.toolStripMenuItemGeneralCall.Name = "toolStripMenuItemGeneralCall";
            this.toolStripMenuItemGeneralCall.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemGeneralCall.Text = "全呼";
            this.toolStripMenuItemGeneralCall.Visible = false;
            this.toolStripMenuItemGeneralCall.Click += new System.EventHandler(this.toolStripMenuItemGeneralCall_Click);
            // 
            // contextMenuStripNode
            // 
            this.contextMenuStripNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCreateConf,
            this.ToolStripMenuItemDelete,
            this.toolStripMenuItemTop});
            this.contextMenuStripNode.Name = "contextMenuStripNode";
            this.contextMenuStripNode.Size = new System.Drawing.Size(125, 70);
            // 
            // toolStripMenuItemCreateConf
            // 
            this.toolStripMenuItemCreateConf.Name = "toolStripMenuItemCreateConf";
            this.toolStripMenuItemCreateConf.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemCreateConf.Text = "新建群组";
            this.toolStripMenuItemCreateConf.Click += new System.EventHandler(this.toolStripMenuItemCreateConf_Click);
            // 
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItemDelete.Text = "删除";
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            // 
            // toolStripMenuItemTop
            // 
            this.toolStripMenuItemTop.Name = "toolStripMenuItemTop";
            this.toolStripMenuItemTop.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemTop.Text = "置顶";
            this.toolStripMenuItemTop.Click += new System.EventHandler(this.toolStripMenuItemTop_Click);
            // 
            // tabControlConfOrSingle
            // 
            this.tabControlConfOrSingle.Controls.Add(this.tabPageGroup);
            this.tabControlConfOrSingle.Controls.Add(this.tabPageManageConference);
            this.tabControlConfOrSingle.Controls.Add(this.tabPageP2PTalk);
            this.tabControlConfOrSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlConfOrSingle.Location = new System.Drawing.Point(0, 0);
            this.tabControlConfOrSingle.Name = "tabControlConfOrSingle";
            this.tabControlConfOrSingle.SelectedIndex = 0;
            this.tabControlConfOrSingle.Size = new System.Drawing.Size(280, 459);
            this.tabControlConfOrSingle.TabIndex = 2;
            this.tabControlConfOrSingle.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlConfOrSingle_Selected);
            // 
            // tabPageGroup
            // 
            this.tabPageGroup.Controls.Add(this.treeView_Conference);
            this.tabPageGroup.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroup.Name = "tabPageGroup";
            this.tabPageGroup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGroup.Size = new System.Drawing.Size(272, 433);
            this.tabPageGroup.TabIndex = 0;
            this.tabPageGroup.Text = "群组";
            this.tabPageGroup.UseVisualStyleBackColor = true;
            // 
            // tabPageManageConference
            // 
            this.tabPageManageConference.Controls.Add(this.treeViewManageConf);
            this.tabPageManageConference.Location = new System.Drawing.Point(4, 22);
            this.tabPageManageConference.Name = "tabPageManageConference";
            this.tabPageManageConference.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManageConference.Size = new System.Drawing.Size(272, 433);
            this.tabPageManageConference.TabIndex = 1;
            this.tabPageManageConference.Text = "管理群组";
            this.tabPageManageConference.UseVisualStyleBackColor = true;
            // 
            // treeViewManageConf
            // 
            this.treeViewManageConf.BackColor = System.Drawing.Color.Azure;
            this.treeViewManageConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewManageConf.HideSelection = false;
            this.treeViewManageConf.Location = new System.Drawing.Point(3, 3);
            this.treeViewManageConf.Name = "treeViewManageConf";
            this.treeViewManageConf.Size = new System.Drawing.Size(266, 427);
            this.treeViewManageConf.TabIndex = 0;
            this.treeViewManageConf.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewManageConf_AfterSelect);
            this.treeViewManageConf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewManageConf_MouseDown);
            this.treeViewManageConf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewManageConf_MouseMove);
            this.treeViewManageConf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewManageConf_MouseUp);
            // 
            // tabPageP2PTalk
            // 
            this.tabPageP2PTalk.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPageP2PTalk.Controls.Add(this.treeViewP2PTalk);
            this.tabPageP2PTalk.Location = new System.Drawing.Point(4, 22);
            this.tabPageP2PTalk.Name = "tabPageP2PTalk";
            this.tabPageP2PTalk.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageP2PTalk.Size = new System.Drawing.Size(272, 433);
            this.tabPageP2PTalk.TabIndex = 2;
            this.tabPageP2PTalk.Text = "点对点聊天";
            // 
            // treeViewP2PTalk
            // 
            this.treeViewP2PTalk.BackColor = System.Drawing.Color.Azure;
            this.treeViewP2PTalk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewP2PTalk.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewP2PTalk.ImageIndex = 0;
            this.treeViewP2PTalk.ImageList = this.imageListGroupUser;
            this.treeViewP2PTalk.Location = new System.Drawing.Point(3, 3);
            this.treeViewP2PTalk.Name = "treeViewP2PTalk";
            this.treeViewP2PTalk.SelectedImageIndex = 0;
            this.treeViewP2PTalk.Size = new System.Drawing.Size(266, 427);
            this.treeViewP2PTalk.TabIndex = 0;
            this.treeViewP2PTalk.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewP2PTalk_DrawNode);
            this.treeViewP2PTalk.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewP2PTalk_NodeMouseClick);
            this.treeViewP2PTalk.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewP2PTalk_NodeMouseDoubleClick);
            // 
            // imageListGroupUser
            // 
            this.imageListGroupUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupUser.ImageStream")));
            this.imageListGroupUser.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
            this.imageListGroupUser.Images.SetKeyName(1, "user_online.png");
            this.imageListGroupUser.Images.SetKeyName(2, "user_offline.png");
            this.imageListGroupUser.Images.SetKeyName(3, "ServerOnLine.png");
            this.imageListGroupUser.Images.SetKeyName(4, "ServerOffLine.png");
            this.imageListGroupUser.Images.SetKeyName(5, "UaOnline.png");
            // 
            // contextMenuStripManageConfSession
            // 
            this.contextMenuStripManageConfSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemManageConfFresh});
            this.contextMenuStripManageConfSession.Name = "contextMenuStripManageConfSession";
            this.contextMenuStripManageConfSession.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemManageConfFresh
            // 
            this.toolStripMenuItemManageConfFresh.Name = "toolStripMenuItemManageConfFresh";
            this.toolStripMenuItemManageConfFresh.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemManageConfFresh.Text = "刷新";
            this.toolStripMenuItemManageConfFresh.Click += new System.EventHandler(this.toolStripMenuItemManageConfFresh_Click);
            // 
            // contextMenuStripP2PTalkSession
            // 
            this.contextMenuStripP2PTalkSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemP2PMsgManager,
            this.toolStripMenuItemGeneralCallV2});
            this.contextMenuStripP2PTalkSession.Name = "contextMenuStripP2PTalkSession";
            this.contextMenuStripP2PTalkSession.Size = new System.Drawing.Size(137, 48);
            // 
            // toolStripMenuItemP2PMsgManager
            // 
            this.toolStripMenuItemP2PMsgManager.Name = "toolStripMenuItemP2PMsgManager";
            this.toolStripMenuItemP2PMsgManager.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemP2PMsgManager.Text = "消息管理器";
            this.toolStripMenuItemP2PMsgManager.Click += new System.EventHandler(this.toolStripMenuItemP2PMsgManager_Click);
            // 
            // toolStripMenuItemGeneralCallV2
            // 
            this.toolStripMenuItemGeneralCallV2.Name = "toolStripMenuItemGeneralCallV2";
            this.toolStripMenuItemGeneralCallV2.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemGeneralCallV2.Text = "全呼";
            this.toolStripMenuItemGeneralCallV2.Click += new System.EventHandler(this.toolStripMenuItemGeneralCallV2_Click);
            // 
            // ConferenceLeft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlConfOrSingle);
            this.Name = "ConferenceLeft";
            this.Size = new System.Drawing.Size(280, 459);
            this.Load += new System.EventHandler(this.ConferenceLeft_Load);
            this.contextMenuStripCentre.ResumeLayout(false);
            this.contextMenuStripNode.ResumeLayout(false);
            this.tabControlConfOrSingle.ResumeLayout(false);
            this.tabPageGroup.ResumeLayout(false);
            this.tabPageManageConference.ResumeLayout(false);
            this.tabPageP2PTalk.ResumeLayout(false);
            this.contextMenuStripManageConfSession.ResumeLayout(false);
            this.contextMenuStripP2PTalkSession.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeView_Conference;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCentre;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNewConference;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAttend;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNode;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFresh;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemManage;
        private System.Windows.Forms.TabPage tabPageGroup;
        private System.Windows.Forms.TabPage tabPageManageConference;
        private System.Windows.Forms.TreeView treeViewManageConf;
        private System.Windows.Forms.TabControl tabControlConfOrSingle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMsgManager;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripManageConfSession;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemManageConfFresh;
        private System.Windows.Forms.TabPage tabPageP2PTalk;
        private System.Windows.Forms.TreeView treeViewP2PTalk;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGeneralCall;
        public System.Windows.Forms.ImageList imageListGroupUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateConf;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripP2PTalkSession;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemP2PMsgManager;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGeneralCallV2;

    }
}
