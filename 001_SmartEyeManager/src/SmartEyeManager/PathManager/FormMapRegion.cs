/*
 * Hosts an editor for one map region, here called a CMS, on a split view: the left panel holds the
 * CMS name, rule type, path name and version fields, and the right panel holds the map created by
 * InitializationMap. Selecting the rule type swaps pathPanel (index 0) or fencePanel (index 1)
 * into panelPlanCtrl, and map clicks and most commands go to whichever one matches
 * comboBoxType.SelectedIndex. The region being edited is kept in _currentCtrlMapRegion. A prelude
 * method or SetCurrentMapRegion loads it, the add and import buttons put paths into it, and Apply
 * writes the form back, has the active panel update the region, then clears the form. Several
 * methods need map to have been set by InitializationMap first.
 */
using static SmartEyeManager.BVManager;
using CustomControl;
using SelraRix;
using static SelraRix.Event;
using SPRouteMapFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmartEyeManager.PathManager
{
	public class FormMapRegion : UserControl
	{
		private IContainer components = null;
		/// <summary>
		/// 配置中心最上栏.
		/// </summary>
		private Panel panel1;
		/// <summary>
		/// 配置中心最上栏内的应用按钮.
		/// </summary>
		private Button buttonApply;
		/// <summary>
		/// 配置中心最上栏内的标题文本.
		/// </summary>
		private Label label9;
		/// <summary>
		/// 左右排版.
		/// </summary>
		public SplitContainer splitContainer1;
		/// <summary>
		/// 类型标签.
		/// </summary>
		private Label label2;
		/// <summary>
		/// 规则类型.
		/// </summary>
		public ComboBox comboBoxType;
		/// <summary>
		/// 路线名标签.
		/// </summary>
		private Label label1;
		/// <summary>
		/// 路线名.
		/// </summary>
		private TextBox tbxPathName;
		/// <summary>
		/// 版本标签.
		/// </summary>
		private Label label3;
		/// <summary>
		/// 版本.
		/// </summary>
		private ComboBox cbxVersion;
		/// <summary>
		/// 添加新的规则.
		/// </summary>
		private Button btnAdd;
		/// <summary>
		/// CMS ID.
		/// </summary>
		private TextBox tbxCMS;
		/// <summary>
		/// CMS 标签.
		/// </summary>
		private Label labRegion;
		/// <summary>
		/// 配置中心最上栏中，配置生效状态.
		/// </summary>
		public Label isWorklabel;
		/// <summary>
		/// Fixed caption shown before isWorklabel; its text never changes after
		/// InitializeComponent.
		/// </summary>
		private Label isCurrentConfigWork;
		/// <summary>
		/// 规则控制器的容器.
		/// </summary>
		private Panel panelPlanCtrl;
		/// <summary>
		/// 从文件导入.
		/// </summary>
		private Button button1;
		/// <summary>
		/// One error provider serves both the CMS box and the path name box; an empty message
		/// clears the icon on that control.
		/// </summary>
		private ErrorProvider errorProviderCMSName;
		/// <summary>
		/// Hidden until buttonSwitchSet runs when a region is loaded, and hidden again by CloseSet.
		/// </summary>
		public Button buttonPanelSwitch;

		/// <summary>
		/// Set by savePathId: the ID of the region being edited, or an empty string after
		/// DeleteCMS.
		/// </summary>
		public string CMSID;
		public ManagerGlobalParam m_globalParam;
		/// <summary>
		/// Created once by InitializationMap and shared with pathPanel and fencePanel.
		/// </summary>
		public Map map;
		public bool isFirstTimeOpenThePanel;
		/// <summary>
		/// The region being edited, or null when none is loaded; the type combo handler changes a
		/// region only when this is non-null.
		/// </summary>
		private MapRegionAPP _currentCtrlMapRegion;

		/// <summary>
		/// Disposes the designer container, which owns the error provider, before the base control
		/// cleans up its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires the click, text and selection handlers. The type combo
		/// starts disabled with placeholder items that ChangeLanguage replaces, and the version
		/// combo offers only "1".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonApply = new System.Windows.Forms.Button();
			this.isWorklabel = new System.Windows.Forms.Label();
			this.isCurrentConfigWork = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button1 = new System.Windows.Forms.Button();
			this.panelPlanCtrl = new System.Windows.Forms.Panel();
			this.tbxCMS = new System.Windows.Forms.TextBox();
			this.labRegion = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.cbxVersion = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbxPathName = new System.Windows.Forms.TextBox();
			this.errorProviderCMSName = new System.Windows.Forms.ErrorProvider(this.components);
			this.buttonPanelSwitch = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderCMSName)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.buttonPanelSwitch);
			this.panel1.Controls.Add(this.buttonApply);
			this.panel1.Controls.Add(this.isWorklabel);
			this.panel1.Controls.Add(this.isCurrentConfigWork);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(752, 33);
			this.panel1.TabIndex = 23;
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApply.Location = new System.Drawing.Point(667, 3);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 27);
			this.buttonApply.TabIndex = 1;
			this.buttonApply.Text = "应用";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// isWorklabel
			// 
			this.isWorklabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.isWorklabel.AutoSize = true;
			this.isWorklabel.Location = new System.Drawing.Point(351, 12);
			this.isWorklabel.Name = "isWorklabel";
			this.isWorklabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.isWorklabel.Size = new System.Drawing.Size(0, 12);
			this.isWorklabel.TabIndex = 12;
			this.isWorklabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// isCurrentConfigWork
			// 
			this.isCurrentConfigWork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.isCurrentConfigWork.AutoSize = true;
			this.isCurrentConfigWork.Location = new System.Drawing.Point(242, 11);
			this.isCurrentConfigWork.Name = "isCurrentConfigWork";
			this.isCurrentConfigWork.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.isCurrentConfigWork.Size = new System.Drawing.Size(101, 12);
			this.isCurrentConfigWork.TabIndex = 11;
			this.isCurrentConfigWork.Text = "配置是否已生效：";
			this.isCurrentConfigWork.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label9.Location = new System.Drawing.Point(4, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(93, 20);
			this.label9.TabIndex = 0;
			this.label9.Text = "配置中心";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Location = new System.Drawing.Point(3, 41);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.AutoScroll = true;
			this.splitContainer1.Panel1.Controls.Add(this.button1);
			this.splitContainer1.Panel1.Controls.Add(this.panelPlanCtrl);
			this.splitContainer1.Panel1.Controls.Add(this.tbxCMS);
			this.splitContainer1.Panel1.Controls.Add(this.labRegion);
			this.splitContainer1.Panel1.Controls.Add(this.btnAdd);
			this.splitContainer1.Panel1.Controls.Add(this.cbxVersion);
			this.splitContainer1.Panel1.Controls.Add(this.label3);
			this.splitContainer1.Panel1.Controls.Add(this.label2);
			this.splitContainer1.Panel1.Controls.Add(this.comboBoxType);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.tbxPathName);
			this.splitContainer1.Size = new System.Drawing.Size(752, 384);
			this.splitContainer1.SplitterDistance = 210;
			this.splitContainer1.TabIndex = 24;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(202, 94);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(84, 23);
			this.button1.TabIndex = 26;
			this.button1.Text = "从文件导入";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// panelPlanCtrl
			// 
			this.panelPlanCtrl.AutoSize = true;
			this.panelPlanCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelPlanCtrl.Location = new System.Drawing.Point(3, 164);
			this.panelPlanCtrl.Name = "panelPlanCtrl";
			this.panelPlanCtrl.Size = new System.Drawing.Size(0, 0);
			this.panelPlanCtrl.TabIndex = 25;
			// 
			// tbxCMS
			// 
			this.tbxCMS.Location = new System.Drawing.Point(65, 18);
			this.tbxCMS.Name = "tbxCMS";
			this.tbxCMS.Size = new System.Drawing.Size(120, 21);
			this.tbxCMS.TabIndex = 9;
			this.tbxCMS.TextChanged += new System.EventHandler(this.tbxCMS_TextChanged);
			// 
			// labRegion
			// 
			this.labRegion.AutoSize = true;
			this.labRegion.Location = new System.Drawing.Point(25, 21);
			this.labRegion.Name = "labRegion";
			this.labRegion.Size = new System.Drawing.Size(35, 12);
			this.labRegion.TabIndex = 8;
			this.labRegion.Text = "CMS：";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(152, 141);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(62, 23);
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = "增加";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnPathAdd_Click);
			// 
			// cbxVersion
			// 
			this.cbxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxVersion.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cbxVersion.FormattingEnabled = true;
			this.cbxVersion.Items.AddRange(new object[] {
            "1"});
			this.cbxVersion.Location = new System.Drawing.Point(65, 143);
			this.cbxVersion.Name = "cbxVersion";
			this.cbxVersion.Size = new System.Drawing.Size(79, 20);
			this.cbxVersion.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 146);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "版本：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "类型：";
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Enabled = false;
			this.comboBoxType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Items.AddRange(new object[] {
            "线路规划",
            "电子围栏"});
			this.comboBoxType.Location = new System.Drawing.Point(65, 54);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(121, 20);
			this.comboBoxType.TabIndex = 2;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 98);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "路径：";
			// 
			// tbxPathName
			// 
			this.tbxPathName.Location = new System.Drawing.Point(65, 95);
			this.tbxPathName.Name = "tbxPathName";
			this.tbxPathName.Size = new System.Drawing.Size(118, 21);
			this.tbxPathName.TabIndex = 0;
			this.tbxPathName.TextChanged += new System.EventHandler(this.tbxPathName_TextChanged);
			// 
			// errorProviderCMSName
			// 
			this.errorProviderCMSName.ContainerControl = this;
			// 
			// buttonPanelSwitch
			// 
			this.buttonPanelSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPanelSwitch.Location = new System.Drawing.Point(631, 3);
			this.buttonPanelSwitch.Name = "buttonPanelSwitch";
			this.buttonPanelSwitch.Size = new System.Drawing.Size(29, 27);
			this.buttonPanelSwitch.TabIndex = 1;
			this.buttonPanelSwitch.Text = "◀";
			this.buttonPanelSwitch.UseVisualStyleBackColor = true;
			this.buttonPanelSwitch.Visible = false;
			this.buttonPanelSwitch.Click += new System.EventHandler(this.buttonPanelSwitch_Click);
			// 
			// FormMapRegion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Name = "FormMapRegion";
			this.Size = new System.Drawing.Size(758, 440);
			this.Load += new System.EventHandler(this.FormCreateInfo_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderCMSName)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 电子围栏控制器.
		/// </summary>
		public FencePanel fencePanel = new FencePanel();
		/// <summary>
		/// 线路规划控制器.
		/// </summary>
		public PathPanel pathPanel = new PathPanel();

		/// <summary>
		/// 保存路径ID.
		/// </summary>
		/// <param name="isDeleteAll">如果为True，表示要删除全部的路径ID，这种情况主要用在删除CMS的时候.</param>
		public void savePathId(bool isDeleteAll = false)
		{
			// Stores the current Panel1Collapsed state in isPanel1Expand, so the field is true
			// when the left panel is collapsed.
			isPanel1Expand = splitContainer1.Panel1Collapsed;

			// Only the panel for the active rule type updates its list view indices; with no type
			// selected (-1), neither panel is called.
			if (comboBoxType.SelectedIndex == 0)
			{
				pathPanel.ableListviewIndex(isDeleteAll);
			}
			else if (1 == comboBoxType.SelectedIndex)
			{
				fencePanel.ableListviewIndex(isDeleteAll);
			}

			if (isDeleteAll)
			{
				CMSID = "";
			}
			else
			{
				// With no region loaded, CMSID keeps its previous value.
				if ( null != _currentCtrlMapRegion)
				{
					CMSID = _currentCtrlMapRegion.ID;
				}
			}
		}

		/// <summary>
		/// Written only by savePathId, as a copy of Panel1Collapsed.
		/// </summary>
		public bool isPanel1Expand = true;

        /// <summary>
        /// Static initializers run before instance field initializers, so this copies the already
        /// translated "cannot be empty" text.
        /// </summary>
        public string strPathNameInvalue = strCMSNameInvalue;
		/// <summary>
		/// CMS 不可用.
		/// </summary>
        private static string strCMSNameInvalue = SelraRix.MultiLanguage.ConvertString("FormMapRegion", "strCMSNameInvalue", "不能为空");
        /// <summary>
        /// Status text for a configuration that was changed but has not taken effect;
        /// onAnythingChangeOnWorkSpace shows it in red.
        /// </summary>
        public string strConfigNotSave = SelraRix.MultiLanguage.ConvertString("FormMapRegion", "strConfigNotWork", "已修改，未生效");
        public string strConfigSaved = SelraRix.MultiLanguage.ConvertString("FormMapRegion", "strConfigNotWorkd", "已生效");

		/// <summary>
		/// 构造函数.
		/// </summary>
		/// <param name="globalParam">全局参数.</param>
		public FormMapRegion(ManagerGlobalParam globalParam)
		{
			// Controls must exist before anything below touches the split container or hands this
			// control to the panels.
			InitializeComponent();
			m_globalParam = globalParam;
            // The reviewer lives on the shared global parameters, so it is created by the first
            // editor built with them and reused afterwards.
            if (m_globalParam.mapReviewer == null)
            {
                m_globalParam.mapReviewer = new MapReviewer(m_globalParam);
            }
			// Gives both panels a back reference to this editor before any map or region is
			// attached.
			pathPanel.setRegion(this);
			fencePanel.setRegion(this);

            // The editor opens with the form panel collapsed, so only the map area is visible.
            splitContainer1.Panel1Collapsed = true;
		}

		/// <summary>
		/// 初始化地图控件.
		/// </summary>
		/// <param name="mapHandleInfo">地图句柄信息.</param>
		public void InitializationMap(ref CMapHandleInfo mapHandleInfo)
		{
			// A repeated call is ignored, so the map and its event subscription are created only
			// once, inside Panel2.
			if (map == null)
			{
				map = new Map(splitContainer1.Panel2, "BaiduMap", ref mapHandleInfo);
				map.MapEvents += Map_MapEvents;
				pathPanel.Map = map;
				fencePanel.Map = map;
			}
		}

        /// <summary>
        /// 添加可拖动条.
        /// </summary>
        private void addDragBar()
        {
            addDragOnPanel(null);
        }

        /// <summary>
        /// 将可拖动条放置到指定面板上.
        /// </summary>
        /// <param name="panel">放置可拖动条的panel. 为空时则根据展开状态自动选择放置面板.</param>
        private void addDragOnPanel(Panel panel = null)
        {
            // The bar is created once, using the collapsed state at that moment, and moved between
            // panels afterwards.
            if (pathDragBar == null)
            {
                pathDragBar = new PathDragBar(this, splitContainer1.Panel1Collapsed);
            }

            if (panel == null)
            {
                if (splitContainer1.Panel1Collapsed)
                {
                    panel = splitContainer1.Panel2;
                }
                else
                {
                    panel = splitContainer1.Panel1;
                }
            }

            // Adding the bar to another panel's Controls removes it from its previous parent, so
            // it never appears twice.
            panel.Controls.Add(pathDragBar);
            // Places the bar at the bottom with a gap of 0.3 of its height; for a bar 40 high in a
            // panel 300 high, the gap is 12 and the top is 300 - 40 - 12 = 248.
            double bottomSpace = 0.3 * pathDragBar.Height;
            int left = 0;
            // In the form panel the bar is aligned to the right edge; in the map panel it stays at
            // the left edge.
            if (panel == splitContainer1.Panel1)
            {
                left = panel.Width - pathDragBar.Width;
            }
            
            pathDragBar.Location = new Point(left, panel.Height - pathDragBar.Height - (int)bottomSpace);
            pathDragBar.BringToFront();
        }

        /// <summary>
        /// 点击Cmb 规则类型, 产生逻辑规则.
        /// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The old controller is removed first, so at most one of pathPanel and fencePanel is
			// hosted at a time; index -1 leaves the host empty.
			panelPlanCtrl.Controls.Clear();
			if (comboBoxType.SelectedIndex == 0)
			{
				pathPanel.Location = new Point(3, 3);
				panelPlanCtrl.Controls.Add(pathPanel);
                panelPlanCtrl.AutoScroll = true;

                // When a region is loaded, changing the type rewrites that region's type and marks
                // it as retyped before handing it to the new controller.
                if (_currentCtrlMapRegion != null)
                {
                    _currentCtrlMapRegion.RegionType = BVMapRegionType.BV_MAP_REGION_TYPE_PATH;
                    _currentCtrlMapRegion.IsModifyRegionType = true;
                    pathPanel.SetCurrentMapRegion(_currentCtrlMapRegion);
                }
            }
			else if (comboBoxType.SelectedIndex == 1)
			{
				fencePanel.Location = new Point(3, 3);
				panelPlanCtrl.Controls.Add(fencePanel);
                panelPlanCtrl.AutoScroll = true;

                if (_currentCtrlMapRegion != null)
                {
                    _currentCtrlMapRegion.RegionType = BVMapRegionType.BV_MAP_REGION_TYPE_FENCE;
                    _currentCtrlMapRegion.IsModifyRegionType = true;
                    fencePanel.SetCurrentMapRegion(_currentCtrlMapRegion);
                }
            }
		}

		/// <summary>
		/// The last map event whose handle type was LINE, POINT or NONE, or null after one event of
		/// another type has been dropped.
		/// </summary>
		SPMAPEventData.MAPEventData eRecord;
		/// <summary>
		/// 地图事件.
		/// </summary>
		/// <param name="sender">窗体对象指针.</param>
		/// <param name="e">地图数据.</param>
		private void Map_MapEvents(System.IntPtr sender, SPMAPEventData.MAPEventData e)
		{
			// A line or point event followed by an event of any other handle type causes that
			// following event to be swallowed once; the record is then reset so the next such
			// event passes through.
			if (e.MapHandleType == MAPHandleType.LINE || e.MapHandleType == MAPHandleType.POINT || e.MapHandleType == MAPHandleType.NONE)
			{
				eRecord = e;
			}
			else if (eRecord != null)
			{
				if (eRecord.MapHandleType == MAPHandleType.LINE || eRecord.MapHandleType == MAPHandleType.POINT)
				{
					eRecord = null;
					return;
				}
			}

			// Events without points are ignored before the type switch, so every branch below has
			// at least one MAPPoint.
			if (e.MapEventInfo.MSGList == null || e.MapEventInfo.MSGList.Count == 0)
			{
				return;
			}
			switch (e.MapEventInfo.MapEventType)
			{
			case MAPEventType.BVMAP_EVENT_TYPE_DCLICK:
				break;
			case MAPEventType.BVMAP_EVENT_TYPE_RCLICK:
				// Right clicks reach the active panel only when nothing was hit (NONE); line hits
				// return early, and point hits fall through to break without effect.
				if (comboBoxType.SelectedIndex == 0)
				{
					if (e.MapHandleType == MAPHandleType.LINE)
					{
						return;
					}
					else if (e.MapHandleType == MAPHandleType.NONE)
					{
						foreach (MAPPoint nodeInfo in e.MapEventInfo.MSGList)
						{
							pathPanel.OnMapRClick(nodeInfo);
						}
					}
				}
				else if (1 == comboBoxType.SelectedIndex)
				{
					if (e.MapHandleType == MAPHandleType.LINE)
					{
						return;
					}
					else if (e.MapHandleType == MAPHandleType.NONE)
					{
						foreach (MAPPoint nodeInfo in e.MapEventInfo.MSGList)
						{
							fencePanel.pathOnMapRClick(nodeInfo);
						}
					}
				}

				break;
			case MAPEventType.BVMAP_EVENT_TYPE_LCLICK:
				// Left clicks are forwarded for every handle type, one call per point in the
				// message list.
				foreach (MAPPoint nodeInfo in e.MapEventInfo.MSGList)
				{
					if (comboBoxType.SelectedIndex == 0)
					{
						pathPanel.OnMapLClick(nodeInfo);
					}
					else if (1 == comboBoxType.SelectedIndex)
					{
						fencePanel.OnMapLClick(nodeInfo);
					}
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Applies translations on load, which refills the type combo with localized names.
		/// </summary>
		private void FormCreateInfo_Load(object sender, EventArgs e)
		{
			ChangeLanguage();
			isFirstTimeOpenThePanel = true;
		}

		/// <summary>
		/// 设置多语言.
		/// </summary>
		virtual public void ChangeLanguage()
		{
			SelraRix.MultiLanguage.ReadConvertString(this);
			string pathPlanning = SelraRix.MultiLanguage.ConvertString("FormCreateInfo", "path.item");
			string fencePlanning = SelraRix.MultiLanguage.ConvertString("FormCreateInfo", "fence.item");

			// Items are re-added in path, fence order because every handler treats index 0 as path
			// and index 1 as fence.
			comboBoxType.Items.Clear();
			comboBoxType.Items.Add(pathPlanning);
			comboBoxType.Items.Add(fencePlanning);
			SelraRix.MultiLanguage.ChangeFont(this);
		}

		/// <summary>
		/// 增加规则.
		/// </summary>
		/// <param name="sender">窗体对象指针.</param>
		/// <param name="e">事件参数.</param>
		private void btnPathAdd_Click(object sender, EventArgs e)
		{
            // Without a map there is no region manager to look up the CMS in, so the click does
            // nothing.
            if (map == null)
			{
				return;
			}
			// Despite the name, true means at least one check failed; each failure is reported
			// before the single return below.
			bool isValid = false;

			// The CMS box's Tag holds the region ID set by a prelude method or
			// SetCurrentMapRegion, while its Text holds the display name.
			string cmsId = tbxCMS.Tag as string;
			MapRegionAPP regionApp = null;
			

			string strText = tbxPathName.Text;
            string strID = Guid.NewGuid().ToString();

			// The new path's GUID is put on the path name box before validation, so the Tag
			// changes even when the add is rejected.
			tbxPathName.Tag = strID;
			if ((tbxCMS.Text == null) || (tbxCMS.Text.Trim().Length == 0))
			{
                showInfoOnLabel(tbxCMS, strCMSNameInvalue);
                isValid = true;
			}
			if ((cmsId == null) || (cmsId.Trim().Length == 0))
			{
				MessageBox.Show("无效CMS");
				isValid = true;
			}
			else if (!map.MapRegionManageApp.GetMapRegion(cmsId, out regionApp))
			{
				MessageBox.Show("无效CMS");
				isValid = true;
			}

			if (strText.Length == 0)
			{
                showInfoOnLabel(tbxPathName, strPathNameInvalue);
                isValid = true;
			}
            else
            {
                showInfoOnLabel(tbxPathName, "");
            }

			if (isValid)
			{
				return;
			}
			// The name box is cleared only after every check has passed; strText still holds the
			// name for AddPath.
			tbxPathName.Text = "";
			switch (comboBoxType.SelectedIndex)
			{
			case 0:
				//添加一个线路.
                regionApp.MapPathAppManage.AddPath(strText, strID, false, 2.0, 0);
				// Both branches add the path the same way; they differ only in which panel enables
				// linkage and selects the new item by its GUID.
				pathPanel.EnableLinkage();
                pathPanel.selectAnItemInListview(strID);
				break;
			case 1:
				//添加一个围栏.
				regionApp.MapPathAppManage.AddPath(strText, strID, false, 2.0, 0);
				fencePanel.EnableLinkage();
                fencePanel.selectAnItemInListview(strID);
				break;
			default:
				break;
			}
		}

		public void AddPathPlanningPrelude()
		{
			// The new GUID becomes the region ID and is kept in the CMS box's Tag for later
			// lookups.
			string planId = Guid.NewGuid().ToString();

			tbxCMS.Text = "";
			tbxCMS.Tag = planId;
			// Selecting index 0 here fires the type handler, which hosts pathPanel before any map
			// check.
			if (comboBoxType.Items.Count > 0)
			{
                comboBoxType.SelectedIndex = 0;
			}
			if (cbxVersion.Items.Count > 0)
			{
				cbxVersion.SelectedIndex = 0;
			}

			// Without a map the form is reset, but no region is created or loaded.
			if (map == null)
			{
				return;
			}

			map.MapLineManagerCmd.ClearMapLine();

			// The region is built with the name just cleared from the CMS box, version 1, and
			// IsModify false.
			MapRegionAPP regionApp = new MapRegionAPP(tbxCMS.Text, planId, BVMapRegionType.BV_MAP_REGION_TYPE_PATH, 1);

            regionApp.IsModify = false;
            map.MapRegionManageApp.AddMapRegion(regionApp);

            SetCurrentMapRegion(regionApp);
		}

		public void AddFencingPlanningPrelude()
		{
			string planId = Guid.NewGuid().ToString();
			tbxCMS.Text = "";
            // Unlike the path prelude, this one flags both required boxes right away.
            showInfoOnLabel(tbxCMS, strCMSNameInvalue);
            showInfoOnLabel(tbxPathName, strPathNameInvalue);
			tbxCMS.Tag = planId;
			// Needs at least two items so that index 1, the fence type, exists.
			if (comboBoxType.Items.Count > 1)
			{
                comboBoxType.SelectedIndex = 1;
			}
			if (cbxVersion.Items.Count > 0)
			{
				cbxVersion.SelectedIndex = 0;
			}

			if (map == null)
			{
				return;
			}

			map.MapLineManagerCmd.ClearMapLine();

            MapRegionAPP regionApp = new MapRegionAPP(tbxCMS.Text, planId, BVMapRegionType.BV_MAP_REGION_TYPE_FENCE, 1);

            regionApp.IsModify = false;
            map.MapRegionManageApp.AddMapRegion(regionApp);


            SetCurrentMapRegion(regionApp);
		}

		/// <summary>
		/// 关闭CMS后, 清除数据.
		/// </summary>
		public void ClearControlData()
		{
			// The Tag is emptied together with the text, so btnPathAdd_Click rejects adds until
			// another region is loaded.
			tbxCMS.Text = "";
			tbxCMS.Tag = "";

			tbxPathName.Text = "";

			comboBoxType.Text = "";
			// Setting index -1 fires the type handler, which empties the controller host; the
			// explicit clear below also covers the case where the index was already -1.
			comboBoxType.SelectedIndex = -1;
			cbxVersion.Text = "";
			cbxVersion.SelectedIndex = -1;

			//清空Panel.
			panelPlanCtrl.Controls.Clear();
			// Needs map to be set; callers reach this only after a region was loaded on the map.
			map.MapLineManagerCmd.ClearMapLine();

			pathPanel.ClearControlData();
			fencePanel.ClearControlData();

            // Hides the panel switch button until the next region is loaded.
            CloseSet();
		}

		/// <summary>
		/// 界面数据和后台数据绑定.
		/// </summary>
		private bool UpdateCurrentRegionByForm()
		{
			// Stays -1 and is not written when the parse fails, so the region keeps its previous
			// version.
			int version = -1;

			bool isValid = false;

			// Returns false without touching the form when no region is loaded; Apply then stops
			// before clearing anything.
			if (_currentCtrlMapRegion == null)
			{
				return false;
			}

			if (tbxCMS.Text.Trim().Length == 0)
			{
                showInfoOnLabel(tbxCMS, strCMSNameInvalue);
                isValid = true;
			}

            if (isValid)
            {
                return false;
            }

			_currentCtrlMapRegion.Name = tbxCMS.Text;
            if (Int32.TryParse(cbxVersion.SelectedText, out version))
			{
				_currentCtrlMapRegion.Version = version;
			}

			// Index 0 maps to path; any other index, including -1, maps to fence.
			_currentCtrlMapRegion.RegionType = (comboBoxType.SelectedIndex == 0) ? BVMapRegionType.BV_MAP_REGION_TYPE_PATH : BVMapRegionType.BV_MAP_REGION_TYPE_FENCE;
			return true;
		}

        /// <summary>
        /// True while Apply runs, so tbxCMS_TextChanged does not flag the CMS box when
        /// ClearControlData empties it.
        /// </summary>
        private bool isEnterApply = false;

        //保存配置.
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Set first so that every text change made during Apply skips CMS validation.
            isEnterApply = true;

            //将地图数据保存到Path信息中.
            if (0 == comboBoxType.SelectedIndex)
            {
                //路径规划比较特殊，会多一层PathList.
                pathPanel.updateMapLine();
            }
            
            // Runs before the form is copied into the region, so list view indices and CMSID are
            // saved while the region is still loaded.
            savePathId(false);
            if (!UpdateCurrentRegionByForm())
            {
                // On failure the form stays as it is, so the user can correct the CMS name and
                // apply again.
                isEnterApply = false;
                return;
            }
            switch (comboBoxType.SelectedIndex)
            {
                case 0:
                    pathPanel.UpdateMapRegion();
                    break;
                case 1:
                    fencePanel.UpdateMapRegion();
                    break;
            }
            //应用的时候会关闭应用区域.
            ClearControlData();

            isEnterApply = false;
        }

        /// <summary>
        /// 在界面上显示提示信息.
        /// </summary>
        /// <param name="str">帮助信息.</param>
        private void showInfoOnLabel(Control control, string str, bool isDelay = true)
        {
            // With isDelay true the message appears as an error provider icon on the control;
            // otherwise it replaces the control's own text.
            if (isDelay)
            {
                this.errorProviderCMSName.SetError(control, str);
            }
            else
            {
                control.Text = str;
            }

        }

        /// <summary>
        /// 在工作空间有变动后的事件.
        /// </summary>
        /// <param name="isWorked">默认为是否工作，false为不工作.</param>
        public void onAnythingChangeOnWorkSpace(bool isWorked = false)
        {
            // True shows the effective text in green; false shows the changed but not yet
            // effective text in red.
            if (isWorked)
            {
                showInfoOnLabel(isWorklabel, strConfigSaved, false);
                this.isWorklabel.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                showInfoOnLabel(isWorklabel, strConfigNotSave, false);
                this.isWorklabel.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// 设置当前编辑的CMS.
        /// </summary>
        /// <param name="regionApp">CMS区域.</param>
        public void SetCurrentMapRegion(MapRegionAPP regionApp)
        {
            // A null region is ignored and leaves the current form untouched.
            if (null == regionApp)
            {
                return;
            }
            // The region is added to the map's manager again, even when a prelude method has just
            // added it.
            map.MapRegionManageApp.AddMapRegion(regionApp);

			tbxCMS.Text = regionApp.Name;
			tbxCMS.Tag = regionApp.ID;
			tbxPathName.Text = "";//路径名稍后赋值.
            _currentCtrlMapRegion = null;
            comboBoxType.SelectedIndex = -1;
            // Resetting to -1 first makes SelectedIndexChanged fire even when the type is
            // unchanged, so the controller panel is rebuilt. The index is the region type minus
            // one, so path must stay item 0 and fence item 1. While these events run,
            // _currentCtrlMapRegion is null, so no region is changed by them.
            comboBoxType.SelectedIndex = (int)regionApp.RegionType - 1;
            // Version 1 maps to index 0, the only item in the version list.
            cbxVersion.SelectedIndex = regionApp.Version - 1;

            // Assigned only after both combo changes, so the type handler's retyping branch cannot
            // run while the region loads.
            _currentCtrlMapRegion = regionApp;

            // Lines from the previous region are cleared before the matching panel draws this one.
            map.MapLineManagerCmd.ClearMapLine();

            if (regionApp.RegionType == BVMapRegionType.BV_MAP_REGION_TYPE_PATH)
            {
                pathPanel.SetCurrentMapRegion(regionApp);
            }
            else if (regionApp.RegionType == BVMapRegionType.BV_MAP_REGION_TYPE_FENCE)
            {
                fencePanel.SetCurrentMapRegion(regionApp);
            }

            buttonSwitchSet();
        }

        /// <summary>
        /// The path ID goes to whichever panel matches the selected type; with no type selected,
        /// the call is ignored.
        /// </summary>
        public void SetSelectPath(string pathID)
        {
            if (0 == comboBoxType.SelectedIndex)
            {
                pathPanel.SetSelectPath(pathID);
            }
            else if (1 == comboBoxType.SelectedIndex)
            {
                fencePanel.SetSelectPath(pathID);
            }
        }

        /// <summary>
        /// Hides map markers and collapses the form panel; the loaded region and form contents are
        /// left as they are.
        /// </summary>
        internal void Clear()
        {
            if (map != null)
            {
                map.HideMarkPoint();
            }

            splitContainer1.Panel1Collapsed = true;

        }

		/// <summary>
		/// 设置panel的展开与缩放.
		/// </summary>
		/// <returns>展开的状态.</returns>
        public bool dragPanel()
        {
            // Toggles Panel1Collapsed and returns its new value, so true means the form panel is
            // now collapsed; the drag bar then moves to the panel that is visible.
            bool isExpand = splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            addDragOnPanel(null);
            return isExpand;
        }

        /// <summary>
        /// 当CMS名称改变时，进行相应的合法性判断.
        /// </summary>
		private void tbxCMS_TextChanged(object sender, EventArgs e)
		{
			// The handler is wired only to tbxCMS, so the cast yields that box.
			TextBox box = sender as TextBox;
            if (isEnterApply)
            {
                return;
            }
            if (box.Text.Trim().Length == 0)
            {
                this.errorProviderCMSName.SetError(box, strCMSNameInvalue);
            }
            else
            {
                this.errorProviderCMSName.SetError(box, "");
            }
		}

        /// <summary>
        /// Shows the status text according to result, then notifies only the panel whose type
        /// matches the region type in the reply.
        /// </summary>
        internal void onGetSetRegionReply(bool result,GARNEMEX_Region_Base regionBase)
        {
            if (result)
            {
                showInfoOnLabel(isWorklabel, strConfigNotSave, false);
                this.isWorklabel.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                showInfoOnLabel(isWorklabel, strConfigSaved, false);
                this.isWorklabel.ForeColor = System.Drawing.Color.Green;
            }
            if (regionBase.iRegionType == (int)BVMapRegionType.BV_MAP_REGION_TYPE_PATH)
            {//路径规划.
                pathPanel.onGetSetRegionReply();
            }
            else if (regionBase.iRegionType == (int)BVMapRegionType.BV_MAP_REGION_TYPE_FENCE)
            {//电子围栏.
                fencePanel.onGetSetRegionReply();
            }
        }

        /// <summary>
        /// 删除CMS.
        /// </summary>
        internal void DeleteCMS()
        {
            // Passing true makes the active panel handle all its path IDs and resets CMSID to an
            // empty string.
            savePathId(true);
        }

        /// <summary>
        /// Created lazily by addDragOnPanel.
        /// </summary>
        PathDragBar pathDragBar;
        /// <summary>
        /// 从配置文件中获取规则.
        /// </summary>
        /// <param name="sender">窗体对象指针.</param>
        /// <param name="e">事件参数.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Filter = "地图标记文件|*.xml|所有文件|*.*";

            //清空显示信息.
            showInfoOnLabel(tbxPathName, "");

            DialogResult dr = ofd.ShowDialog();
            if (dr == DialogResult.OK || dr == DialogResult.Yes)
            {
                // The loader fills the static MapPathManagerLine.lineList, which is read right
                // after the dialog closes.
                MapPathManagerLine.LoadMapCustomMark(ofd.FileName);//加载标记文件到MapPathManagerLine.LineList.

                //事件记录器.
                EventRecord eRecord = new EventRecord(string.Empty);
                int countItems = 0;

                if (MapPathManagerLine.lineList == null)
                {
                    return;
                }

                //线路.
                foreach (CustomMapMarkLine line in MapPathManagerLine.lineList)
                {
                    // Lines without a name are imported under the fixed name "anonymous".
                    if (line.Name == null || line.Name == "")
                    {
                        line.Name = "anonymous";
                    }
                    //根据目的CMSid更改.
                    string pathGuid = line.Id.Replace(line.Id.Substring(0, 8), this._currentCtrlMapRegion.ID.Substring(0, 8));
                    if (_currentCtrlMapRegion.MapPathAppManage.AddPath(line.Name, pathGuid, false,2.0, line.PointList, 0))//将标记文件的Line加入到路径规划中.
                    {
                        switch (comboBoxType.SelectedIndex)
                        {
                            case 0:
                                //线路规划.
                                pathPanel.EnableLinkage();//导入线路后使能联动按键.
                                break;
                            case 1:
                                //电子围栏.
                                fencePanel.EnableLinkage();//导入线路后使能联动按键.
                                break;
                        }
                        // Only paths that AddPath accepted are counted in the summary.
                        countItems++;
                    }
                }
                switch (comboBoxType.SelectedIndex)
                {
                    case 0:
                        //线路规划.
                        pathPanel.selectAnItemInListview(null);
                        break;
                    case 1:
                        //电子围栏.
                        fencePanel.selectAnItemInListview(null);
                        break;
                }

                //message确定框.
                eRecord.message = string.Format("{0} paths add success",countItems);
                m_globalParam.cuToInterface.showMessageBox(eRecord, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
            }

        }

		/// <summary>
		/// 增加CMS, 路径规则ID变化时, 擦除错误提示.
		/// </summary>
		private void tbxPathName_TextChanged(object sender, EventArgs e)
		{
			Control box = sender as Control;
			// Errors are only cleared here and never raised; an empty name is flagged by
			// btnPathAdd_Click or a prelude.
			if (box.Text.Length > 0)
			{
				//消除错误提示.
				if (errorProviderCMSName.GetError(box).Length > 0)
				{
					showInfoOnLabel(box, "");
				}
			}
		}

        /// <summary>
        /// 展开/缩小窗口按钮.
        /// </summary>
        private void buttonPanelSwitch_Click(object sender, EventArgs e)
        {
            //展开/关闭panel.
            Boolean isExpand = splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            // True means the form panel is now collapsed, shown as ">>"; "<<" means it is open.
            if (isExpand)
            {
                buttonPanelSwitch.Text = ">>";
            }
            else
            {
                buttonPanelSwitch.Text = "<<";
            }
        }

        public void CloseSet()
        {
            buttonPanelSwitch.Visible = false;
        }

        /// <summary>
        /// Makes the switch button visible and sets its arrow from the current collapse state,
        /// using the same mapping as buttonPanelSwitch_Click.
        /// </summary>
        private void buttonSwitchSet()
        {
            buttonPanelSwitch.Visible = true;
            Boolean isExpand = splitContainer1.Panel1Collapsed;
            if (isExpand)
            {
                buttonPanelSwitch.Text = ">>";
            }
            else
            {
                buttonPanelSwitch.Text = "<<";
            }
        }

	}
}
