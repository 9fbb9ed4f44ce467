namespace SmartEyeManager.CentralServerManager
{
    partial class CentralServer_Info
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CentralServer_Info));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelConfigurationCenter = new System.Windows.Forms.Label();
            this.buttonApplication = new System.Windows.Forms.Button();
            this.tabControlCentralServer = new System.Windows.Forms.TabControl();
            this.tabPageCentralServer_Info = new System.Windows.Forms.TabPage();
            this.labelCentralServerConfig = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labServerID = new System.Windows.Forms.Label();
            this.tbxServerID = new System.Windows.Forms.TextBox();
            this.labServerName = new System.Windows.Forms.Label();
            this.tbxServerName = new System.Windows.Forms.TextBox();
            this.labServerVersion = new System.Windows.Forms.Label();
            this.tbxServerVersion = new System.Windows.Forms.TextBox();
            this.tabPageBlackWhiteList = new System.Windows.Forms.TabPage();
            this.gbxAddBWList = new System.Windows.Forms.GroupBox();
            this.dgvAddBWList = new System.Windows.Forms.DataGridView();
            this.clmTargetID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmBWListType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnAddByExcel = new System.Windows.Forms.Button();
            this.btnAddByPUList = new System.Windows.Forms.Button();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.tbxPUID = new System.Windows.Forms.TextBox();
            this.rdbtWList = new System.Windows.Forms.RadioButton();
            this.rdbtBList = new System.Windows.Forms.RadioButton();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelPUID = new System.Windows.Forms.Label();
            this.groupBoxBWList = new System.Windows.Forms.GroupBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.rdbSearchWhiteList = new System.Windows.Forms.RadioButton();
            this.rdbSearchBalckList = new System.Windows.Forms.RadioButton();
            this.rdbSearchAll = new System.Windows.Forms.RadioButton();
            this.panelBWList = new System.Windows.Forms.Panel();
            this.dgvSearchBWList = new System.Windows.Forms.DataGridView();
            this.ColumnTargetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTargetID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBWListType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDelete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label_CurrentPage = new System.Windows.Forms.Label();
            this.label_TotalPage = new System.Windows.Forms.Label();
            this.button_Frist = new System.Windows.Forms.Button();
            this.button_Prev = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Last = new System.Windows.Forms.Button();
            this.gbxBWListConfigInfo = new System.Windows.Forms.GroupBox();
            this.cbxEnableBWList = new System.Windows.Forms.ComboBox();
            this.labelEnableBWList = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.tabControlCentralServer.SuspendLayout();
            this.tabPageCentralServer_Info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.tabPageBlackWhiteList.SuspendLayout();
            this.gbxAddBWList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddBWList)).BeginInit();
            this.groupBoxManual.SuspendLayout();
            this.groupBoxBWList.SuspendLayout();
            this.panelBWList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearchBWList)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.gbxBWListConfigInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelTop.Controls.Add(this.labelConfigurationCenter);
            this.panelTop.Controls.Add(this.buttonApplication);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1093, 33);
            this.panelTop.TabIndex = 95;
            // 
            // labelConfigurationCenter
            // 
            this.labelConfigurationCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConfigurationCenter.AutoSize = true;
            this.labelConfigurationCenter.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelConfigurationCenter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelConfigurationCenter.Location = new System.Drawing.Point(3, 5);
            this.labelConfigurationCenter.Name = "labelConfigurationCenter";
            this.labelConfigurationCenter.Size = new System.Drawing.Size(93, 20);
            this.labelConfigurationCenter.TabIndex = 0;
            this.labelConfigurationCenter.Text = "配置中心";
            // 
            // buttonApplication
            // 
            this.buttonApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonApplication.Location = new System.Drawing.Point(1000, 3);
            this.buttonApplication.Name = "buttonApplication";
            this.buttonApplication.Size = new System.Drawing.Size(75, 27);
            this.buttonApplication.TabIndex = 1;
            this.buttonApplication.Text = "应用";
            this.buttonApplication.UseVisualStyleBackColor = true;
            this.buttonApplication.Click += new System.EventHandler(this.buttonApplication_Click);
            // 
            // tabControlCentralServer
            // 
            this.tabControlCentralServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlCentralServer.Controls.Add(this.tabPageCentralServer_Info);
            this.tabControlCentralServer.Controls.Add(this.tabPageBlackWhiteList);
            this.tabControlCentralServer.Location = new System.Drawing.Point(0, 34);
            this.tabControlCentralServer.Name = "tabControlCentralServer";
            this.tabControlCentralServer.SelectedIndex = 0;
            this.tabControlCentralServer.Size = new System.Drawing.Size(1093, 595);
            this.tabControlCentralServer.TabIndex = 96;
            // 
            // tabPageCentralServer_Info
            // 
            this.tabPageCentralServer_Info.Controls.Add(this.labelCentralServerConfig);
            this.tabPageCentralServer_Info.Controls.Add(this.pictureBoxIcon);
            this.tabPageCentralServer_Info.Controls.Add(this.labServerID);
            this.tabPageCentralServer_Info.Controls.Add(this.tbxServerID);
            this.tabPageCentralServer_Info.Controls.Add(this.labServerName);
            this.tabPageCentralServer_Info.Controls.Add(this.tbxServerName);
            this.tabPageCentralServer_Info.Controls.Add(this.labServerVersion);
            this.tabPageCentralServer_Info.Controls.Add(this.tbxServerVersion);
            this.tabPageCentralServer_Info.Location = new System.Drawing.Point(4, 22);
            this.tabPageCentralServer_Info.Name = "tabPageCentralServer_Info";
            this.tabPageCentralServer_Info.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCentralServer_Info.Size = new System.Drawing.Size(1085, 569);
            this.tabPageCentralServer_Info.TabIndex = 0;
            this.tabPageCentralServer_Info.Text = "中心服务器配置";
            this.tabPageCentralServer_Info.UseVisualStyleBackColor = true;
            // 
            // labelCentralServerConfig
            // 
            this.labelCentralServerConfig.AutoSize = true;
            this.labelCentralServerConfig.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelCentralServerConfig.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelCentralServerConfig.Location = new System.Drawing.Point(64, 29);
            this.labelCentralServerConfig.Name = "labelCentralServerConfig";
            this.labelCentralServerConfig.Size = new System.Drawing.Size(149, 19);
            this.labelCentralServerConfig.TabIndex = 96;
            this.labelCentralServerConfig.Text = "中心服务器配置";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxIcon.BackgroundImage")));
            this.pictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIcon.Image")));
            this.pictureBoxIcon.Location = new System.Drawing.Point(28, 22);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxIcon.TabIndex = 97;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labServerID
            // 
            this.labServerID.Location = new System.Drawing.Point(198, 59);
            this.labServerID.Name = "labServerID";
            this.labServerID.Size = new System.Drawing.Size(110, 23);
            this.labServerID.TabIndex = 18;
            this.labServerID.Text = "服务器ID: ";
            this.labServerID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerID
            // 
            this.tbxServerID.Location = new System.Drawing.Point(330, 60);
            this.tbxServerID.Name = "tbxServerID";
            this.tbxServerID.ReadOnly = true;
            this.tbxServerID.Size = new System.Drawing.Size(350, 21);
            this.tbxServerID.TabIndex = 21;
            // 
            // labServerName
            // 
            this.labServerName.Location = new System.Drawing.Point(187, 103);
            this.labServerName.Name = "labServerName";
            this.labServerName.Size = new System.Drawing.Size(121, 23);
            this.labServerName.TabIndex = 19;
            this.labServerName.Text = "服务器名: ";
            this.labServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerName
            // 
            this.tbxServerName.Location = new System.Drawing.Point(330, 105);
            this.tbxServerName.Name = "tbxServerName";
            this.tbxServerName.ReadOnly = true;
            this.tbxServerName.Size = new System.Drawing.Size(350, 21);
            this.tbxServerName.TabIndex = 22;
            // 
            // labServerVersion
            // 
            this.labServerVersion.Location = new System.Drawing.Point(103, 151);
            this.labServerVersion.Name = "labServerVersion";
            this.labServerVersion.Size = new System.Drawing.Size(205, 23);
            this.labServerVersion.TabIndex = 20;
            this.labServerVersion.Text = "服务器版本号: ";
            this.labServerVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerVersion
            // 
            this.tbxServerVersion.Location = new System.Drawing.Point(330, 151);
            this.tbxServerVersion.Name = "tbxServerVersion";
            this.tbxServerVersion.ReadOnly = true;
            this.tbxServerVersion.Size = new System.Drawing.Size(350, 21);
            this.tbxServerVersion.TabIndex = 23;
            // 
            // tabPageBlackWhiteList
            // 
            this.tabPageBlackWhiteList.Controls.Add(this.gbxAddBWList);
            this.tabPageBlackWhiteList.Controls.Add(this.groupBoxBWList);
            this.tabPageBlackWhiteList.Controls.Add(this.gbxBWListConfigInfo);
            this.tabPageBlackWhiteList.Location = new System.Drawing.Point(4, 22);
            this.tabPageBlackWhiteList.Name = "tabPageBlackWhiteList";
            this.tabPageBlackWhiteList.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBlackWhiteList.Size = new System.Drawing.Size(1085, 569);
            this.tabPageBlackWhiteList.TabIndex = 1;
            this.tabPageBlackWhiteList.Text = "黑白名单";
            this.tabPageBlackWhiteList.UseVisualStyleBackColor = true;
            // 
            // gbxAddBWList
            // 
            this.gbxAddBWList.Controls.Add(this.dgvAddBWList);
            this.gbxAddBWList.Controls.Add(this.btnAddByExcel);
            this.gbxAddBWList.Controls.Add(this.btnAddByPUList);
            this.gbxAddBWList.Controls.Add(this.groupBoxManual);
            this.gbxAddBWList.Location = new System.Drawing.Point(568, 9);
            this.gbxAddBWList.Name = "gbxAddBWList";
            this.gbxAddBWList.Size = new System.Drawing.Size(380, 547);
            this.gbxAddBWList.TabIndex = 10;
            this.gbxAddBWList.TabStop = false;
            this.gbxAddBWList.Text = "添加黑白名单(应用后生效)";
            // 
            // dgvAddBWList
            // 
            this.dgvAddBWList.AllowUserToAddRows = false;
            this.dgvAddBWList.AllowUserToDeleteRows = false;
            this.dgvAddBWList.AllowUserToResizeRows = false;
            this.dgvAddBWList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvAddBWList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAddBWList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddBWList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTargetID,
            this.clmBWListType,
            this.clmDelete});
            this.dgvAddBWList.Location = new System.Drawing.Point(7, 122);
            this.dgvAddBWList.MultiSelect = false;
            this.dgvAddBWList.Name = "dgvAddBWList";
            this.dgvAddBWList.ReadOnly = true;
            this.dgvAddBWList.RowHeadersVisible = false;
            this.dgvAddBWList.RowTemplate.Height = 23;
            this.dgvAddBWList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAddBWList.Size = new System.Drawing.Size(365, 419);
            this.dgvAddBWList.TabIndex = 9;
            this.dgvAddBWList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddBWList_CellContentClick);
            // 
            // clmTargetID
            // 
            this.clmTargetID.HeaderText = "目标ID";
            this.clmTargetID.Name = "clmTargetID";
            this.clmTargetID.ReadOnly = true;
            this.clmTargetID.Width = 120;
            // 
            // clmBWListType
            // 
            this.clmBWListType.HeaderText = "黑白名单类型";
            this.clmBWListType.Name = "clmBWListType";
            this.clmBWListType.ReadOnly = true;
            this.clmBWListType.Width = 120;
            // 
            // clmDelete
            // 
            dataGridViewCellStyle1.NullValue = "删除";
            this.clmDelete.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmDelete.HeaderText = "";
            this.clmDelete.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.clmDelete.Name = "clmDelete";
            this.clmDelete.ReadOnly = true;
            // 
            // btnAddByExcel
            // 
            this.btnAddByExcel.Location = new System.Drawing.Point(213, 93);
            this.btnAddByExcel.Name = "btnAddByExcel";
            this.btnAddByExcel.Size = new System.Drawing.Size(142, 23);
            this.btnAddByExcel.TabIndex = 2;
            this.btnAddByExcel.Text = "从Excel表格导入...";
            this.btnAddByExcel.UseVisualStyleBackColor = true;
            this.btnAddByExcel.Click += new System.EventHandler(this.btnAddByExcel_Click);
            // 
            // btnAddByPUList
            // 
            this.btnAddByPUList.Location = new System.Drawing.Point(6, 93);
            this.btnAddByPUList.Name = "btnAddByPUList";
            this.btnAddByPUList.Size = new System.Drawing.Size(142, 23);
            this.btnAddByPUList.TabIndex = 1;
            this.btnAddByPUList.Text = "从设备列表添加...";
            this.btnAddByPUList.UseVisualStyleBackColor = true;
            this.btnAddByPUList.Click += new System.EventHandler(this.btnAddByPUList_Click);
            // 
            // groupBoxManual
            // 
            this.groupBoxManual.Controls.Add(this.tbxPUID);
            this.groupBoxManual.Controls.Add(this.rdbtWList);
            this.groupBoxManual.Controls.Add(this.rdbtBList);
            this.groupBoxManual.Controls.Add(this.buttonAdd);
            this.groupBoxManual.Controls.Add(this.labelPUID);
            this.groupBoxManual.Location = new System.Drawing.Point(6, 20);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.Size = new System.Drawing.Size(349, 67);
            this.groupBoxManual.TabIndex = 0;
            this.groupBoxManual.TabStop = false;
            this.groupBoxManual.Text = "手动输入设备ID";
            // 
            // tbxPUID
            // 
            this.tbxPUID.Location = new System.Drawing.Point(99, 40);
            this.tbxPUID.Name = "tbxPUID";
            this.tbxPUID.Size = new System.Drawing.Size(151, 21);
            this.tbxPUID.TabIndex = 3;
            // 
            // rdbtWList
            // 
            this.rdbtWList.AutoSize = true;
            this.rdbtWList.Location = new System.Drawing.Point(191, 20);
            this.rdbtWList.Name = "rdbtWList";
            this.rdbtWList.Size = new System.Drawing.Size(59, 16);
            this.rdbtWList.TabIndex = 2;
            this.rdbtWList.Text = "白名单";
            this.rdbtWList.UseVisualStyleBackColor = true;
            // 
            // rdbtBList
            // 
            this.rdbtBList.AutoSize = true;
            this.rdbtBList.Checked = true;
            this.rdbtBList.Location = new System.Drawing.Point(50, 20);
            this.rdbtBList.Name = "rdbtBList";
            this.rdbtBList.Size = new System.Drawing.Size(59, 16);
            this.rdbtBList.TabIndex = 1;
            this.rdbtBList.TabStop = true;
            this.rdbtBList.Text = "黑名单";
            this.rdbtBList.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(268, 39);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "添加";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // labelPUID
            // 
            this.labelPUID.Location = new System.Drawing.Point(6, 40);
            this.labelPUID.Name = "labelPUID";
            this.labelPUID.Size = new System.Drawing.Size(89, 23);
            this.labelPUID.TabIndex = 0;
            this.labelPUID.Text = "设备ID:";
            this.labelPUID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxBWList
            // 
            this.groupBoxBWList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxBWList.Controls.Add(this.buttonSearch);
            this.groupBoxBWList.Controls.Add(this.rdbSearchWhiteList);
            this.groupBoxBWList.Controls.Add(this.rdbSearchBalckList);
            this.groupBoxBWList.Controls.Add(this.rdbSearchAll);
            this.groupBoxBWList.Controls.Add(this.panelBWList);
            this.groupBoxBWList.Location = new System.Drawing.Point(10, 74);
            this.groupBoxBWList.Name = "groupBoxBWList";
            this.groupBoxBWList.Size = new System.Drawing.Size(538, 489);
            this.groupBoxBWList.TabIndex = 7;
            this.groupBoxBWList.TabStop = false;
            this.groupBoxBWList.Text = "黑白名单列表";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(8, 47);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(110, 23);
            this.buttonSearch.TabIndex = 7;
            this.buttonSearch.Text = "查询";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // rdbSearchWhiteList
            // 
            this.rdbSearchWhiteList.AutoSize = true;
            this.rdbSearchWhiteList.Location = new System.Drawing.Point(374, 20);
            this.rdbSearchWhiteList.Name = "rdbSearchWhiteList";
            this.rdbSearchWhiteList.Size = new System.Drawing.Size(59, 16);
            this.rdbSearchWhiteList.TabIndex = 6;
            this.rdbSearchWhiteList.Text = "白名单";
            this.rdbSearchWhiteList.UseVisualStyleBackColor = true;
            this.rdbSearchWhiteList.CheckedChanged += new System.EventHandler(this.rdbBWListDisplay_CheckedChanged);
            // 
            // rdbSearchBalckList
            // 
            this.rdbSearchBalckList.AutoSize = true;
            this.rdbSearchBalckList.Location = new System.Drawing.Point(186, 20);
            this.rdbSearchBalckList.Name = "rdbSearchBalckList";
            this.rdbSearchBalckList.Size = new System.Drawing.Size(59, 16);
            this.rdbSearchBalckList.TabIndex = 6;
            this.rdbSearchBalckList.Text = "黑名单";
            this.rdbSearchBalckList.UseVisualStyleBackColor = true;
            this.rdbSearchBalckList.CheckedChanged += new System.EventHandler(this.rdbBWListDisplay_CheckedChanged);
            // 
            // rdbSearchAll
            // 
            this.rdbSearchAll.AutoSize = true;
            this.rdbSearchAll.Checked = true;
            this.rdbSearchAll.Location = new System.Drawing.Point(6, 20);
            this.rdbSearchAll.Name = "rdbSearchAll";
            this.rdbSearchAll.Size = new System.Drawing.Size(47, 16);
            this.rdbSearchAll.TabIndex = 6;
            this.rdbSearchAll.TabStop = true;
            this.rdbSearchAll.Text = "全部";
            this.rdbSearchAll.UseVisualStyleBackColor = true;
            this.rdbSearchAll.CheckedChanged += new System.EventHandler(this.rdbBWListDisplay_CheckedChanged);
            // 
            // panelBWList
            // 
            this.panelBWList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBWList.Controls.Add(this.dgvSearchBWList);
            this.panelBWList.Controls.Add(this.panelBottom);
            this.panelBWList.Location = new System.Drawing.Point(6, 79);
            this.panelBWList.Name = "panelBWList";
            this.panelBWList.Size = new System.Drawing.Size(526, 403);
            this.panelBWList.TabIndex = 5;
            // 
            // dgvSearchBWList
            // 
            this.dgvSearchBWList.AllowUserToAddRows = false;
            this.dgvSearchBWList.AllowUserToDeleteRows = false;
            this.dgvSearchBWList.AllowUserToResizeRows = false;
            this.dgvSearchBWList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSearchBWList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSearchBWList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearchBWList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTargetName,
            this.ColumnTargetID,
            this.ColumnBWListType,
            this.ColumnDelete});
            this.dgvSearchBWList.Location = new System.Drawing.Point(0, 0);
            this.dgvSearchBWList.MultiSelect = false;
            this.dgvSearchBWList.Name = "dgvSearchBWList";
            this.dgvSearchBWList.ReadOnly = true;
            this.dgvSearchBWList.RowHeadersVisible = false;
            this.dgvSearchBWList.RowTemplate.Height = 23;
            this.dgvSearchBWList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSearchBWList.Size = new System.Drawing.Size(526, 368);
            this.dgvSearchBWList.TabIndex = 8;
            this.dgvSearchBWList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSearchBWList_CellContentClick);
            // 
            // ColumnTargetName
            // 
            this.ColumnTargetName.HeaderText = "目标名称";
            this.ColumnTargetName.Name = "ColumnTargetName";
            this.ColumnTargetName.ReadOnly = true;
            this.ColumnTargetName.Width = 120;
            // 
            // ColumnTargetID
            // 
            this.ColumnTargetID.HeaderText = "目标ID";
            this.ColumnTargetID.Name = "ColumnTargetID";
            this.ColumnTargetID.ReadOnly = true;
            this.ColumnTargetID.Width = 120;
            // 
            // ColumnBWListType
            // 
            this.ColumnBWListType.HeaderText = "黑白名单类型";
            this.ColumnBWListType.Name = "ColumnBWListType";
            this.ColumnBWListType.ReadOnly = true;
            this.ColumnBWListType.Width = 120;
            // 
            // ColumnDelete
            // 
            dataGridViewCellStyle2.NullValue = "删除";
            this.ColumnDelete.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnDelete.HeaderText = "";
            this.ColumnDelete.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.ColumnDelete.Name = "ColumnDelete";
            this.ColumnDelete.ReadOnly = true;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.label_CurrentPage);
            this.panelBottom.Controls.Add(this.label_TotalPage);
            this.panelBottom.Controls.Add(this.button_Frist);
            this.panelBottom.Controls.Add(this.button_Prev);
            this.panelBottom.Controls.Add(this.button_Next);
            this.panelBottom.Controls.Add(this.button_Last);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 368);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(526, 35);
            this.panelBottom.TabIndex = 4;
            // 
            // label_CurrentPage
            // 
            this.label_CurrentPage.AutoSize = true;
            this.label_CurrentPage.Location = new System.Drawing.Point(183, 10);
            this.label_CurrentPage.Name = "label_CurrentPage";
            this.label_CurrentPage.Size = new System.Drawing.Size(53, 12);
            this.label_CurrentPage.TabIndex = 7;
            this.label_CurrentPage.Text = "当前页:1";
            // 
            // label_TotalPage
            // 
            this.label_TotalPage.AutoSize = true;
            this.label_TotalPage.Location = new System.Drawing.Point(14, 10);
            this.label_TotalPage.Name = "label_TotalPage";
            this.label_TotalPage.Size = new System.Drawing.Size(53, 12);
            this.label_TotalPage.TabIndex = 8;
            this.label_TotalPage.Text = "总页数:1";
            // 
            // button_Frist
            // 
            this.button_Frist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Frist.Location = new System.Drawing.Point(319, 5);
            this.button_Frist.Name = "button_Frist";
            this.button_Frist.Size = new System.Drawing.Size(35, 23);
            this.button_Frist.TabIndex = 3;
            this.button_Frist.Text = "<<";
            this.button_Frist.UseVisualStyleBackColor = true;
            this.button_Frist.Click += new System.EventHandler(this.button_Frist_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Prev.Location = new System.Drawing.Point(369, 5);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(35, 23);
            this.button_Prev.TabIndex = 4;
            this.button_Prev.Text = "|<";
            this.button_Prev.UseVisualStyleBackColor = true;
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            // 
            // button_Next
            // 
            this.button_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Next.Location = new System.Drawing.Point(421, 5);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(35, 23);
            this.button_Next.TabIndex = 5;
            this.button_Next.Text = ">|";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Last
            // 
            this.button_Last.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Last.Location = new System.Drawing.Point(468, 5);
            this.button_Last.Name = "button_Last";
            this.button_Last.Size = new System.Drawing.Size(35, 23);
            this.button_Last.TabIndex = 6;
            this.button_Last.Text = ">>";
            this.button_Last.UseVisualStyleBackColor = true;
            this.button_Last.Click += new System.EventHandler(this.button_Last_Click);
            // 
            // gbxBWListConfigInfo
            // 
            this.gbxBWListConfigInfo.Controls.Add(this.cbxEnableBWList);
            this.gbxBWListConfigInfo.Controls.Add(this.labelEnableBWList);
            this.gbxBWListConfigInfo.Location = new System.Drawing.Point(10, 9);
            this.gbxBWListConfigInfo.Name = "gbxBWListConfigInfo";
            this.gbxBWListConfigInfo.Size = new System.Drawing.Size(403, 56);
            this.gbxBWListConfigInfo.TabIndex = 0;
            this.gbxBWListConfigInfo.TabStop = false;
            this.gbxBWListConfigInfo.Text = "黑白名单配置信息(应用后生效)";
            // 
            // cbxEnableBWList
            // 
            this.cbxEnableBWList.FormattingEnabled = true;
            this.cbxEnableBWList.Location = new System.Drawing.Point(188, 21);
            this.cbxEnableBWList.Name = "cbxEnableBWList";
            this.cbxEnableBWList.Size = new System.Drawing.Size(198, 20);
            this.cbxEnableBWList.TabIndex = 1;
            // 
            // labelEnableBWList
            // 
            this.labelEnableBWList.Location = new System.Drawing.Point(6, 21);
            this.labelEnableBWList.Name = "labelEnableBWList";
            this.labelEnableBWList.Size = new System.Drawing.Size(176, 23);
            this.labelEnableBWList.TabIndex = 0;
            this.labelEnableBWList.Text = "是否启用黑白名单:";
            this.labelEnableBWList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CentralServer_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControlCentralServer);
            this.Controls.Add(this.panelTop);
            this.Name = "CentralServer_Info";
            this.Size = new System.Drawing.Size(1093, 628);
            this.Load += new System.EventHandler(this.CentralServer_Info_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.tabControlCentralServer.ResumeLayout(false);
            this.tabPageCentralServer_Info.ResumeLayout(false);
            this.tabPageCentralServer_Info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.tabPageBlackWhiteList.ResumeLayout(false);
            this.gbxAddBWList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddBWList)).EndInit();
            this.groupBoxManual.ResumeLayout(false);
            this.groupBoxManual.PerformLayout();
            this.groupBoxBWList.ResumeLayout(false);
            this.groupBoxBWList.PerformLayout();
            this.panelBWList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearchBWList)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.gbxBWListConfigInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelConfigurationCenter;
        private System.Windows.Forms.Button buttonApplication;
        private System.Windows.Forms.TabControl tabControlCentralServer;
        private System.Windows.Forms.TabPage tabPageCentralServer_Info;
        private System.Windows.Forms.TabPage tabPageBlackWhiteList;
        private System.Windows.Forms.Label labServerID;
        private System.Windows.Forms.TextBox tbxServerID;
        private System.Windows.Forms.Label labServerName;
        private System.Windows.Forms.TextBox tbxServerName;
        private System.Windows.Forms.Label labServerVersion;
        private System.Windows.Forms.TextBox tbxServerVersion;
        private System.Windows.Forms.Label labelCentralServerConfig;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.GroupBox gbxBWListConfigInfo;
        private System.Windows.Forms.ComboBox cbxEnableBWList;
        private System.Windows.Forms.Label labelEnableBWList;
        private System.Windows.Forms.GroupBox gbxAddBWList;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.LinkLabel m_lkLabDelete = new System.Windows.Forms.LinkLabel();
        private System.Windows.Forms.Label label_CurrentPage;
        private System.Windows.Forms.Label label_TotalPage;
        private int m_itemsPerPage = 128;
        private int m_currentPage = 1;
        private System.Windows.Forms.Button button_Frist;
        private System.Windows.Forms.Button button_Prev;
        private System.Windows.Forms.Button button_Next;
        private System.Windows.Forms.Button button_Last;
        private string m_strBList = string.Empty;
        private string m_strWList = string.Empty;
        private string m_strDelete = string.Empty;
        private System.Windows.Forms.GroupBox groupBoxManual;
        private System.Windows.Forms.TextBox tbxPUID;
        private System.Windows.Forms.RadioButton rdbtWList;
        private System.Windows.Forms.RadioButton rdbtBList;
        private System.Windows.Forms.Label labelPUID;
        private System.Windows.Forms.Panel panelBWList;
        private System.Windows.Forms.GroupBox groupBoxBWList;
        private System.Windows.Forms.RadioButton rdbSearchAll;
        private System.Windows.Forms.RadioButton rdbSearchWhiteList;
        private System.Windows.Forms.RadioButton rdbSearchBalckList;
        private System.Windows.Forms.DataGridView dgvSearchBWList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTargetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTargetID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBWListType;
        private System.Windows.Forms.DataGridViewLinkColumn ColumnDelete;
        private System.Windows.Forms.DataGridView dgvAddBWList;
        private System.Windows.Forms.Button btnAddByExcel;
        private System.Windows.Forms.Button btnAddByPUList;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTargetID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBWListType;
        private System.Windows.Forms.DataGridViewLinkColumn clmDelete;
        private System.Windows.Forms.Button buttonSearch;
    }
}
