/*
 * Shows the event records of one chosen day in a grid that is filtered and loaded in batches, and
 * lets a user mark alarms as handled on the server. The constructor builds the filter combo boxes
 * and one tree node per kept day, calls FirstLoadListData and selects today's node. Each
 * AfterSelect on the tree runs loadLocalEventFile_BatchLoad, which fills m_eventList from the
 * day's log file and today's in-memory records. GetBeLoadedEventList copies the rows that pass the
 * filter into m_beLoadedEventList, and ShowEventData appends them to the grid in batches as the
 * user scrolls down. A right-click on a row sets m_currentRowIndex, and the menu's handlers then
 * pass that row to eventOper. Server events arrive through searchServerEvent and the public
 * callbacks, and are inserted straight into the grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using SelraRix;
using SelraRix;
using SelraRix;
using NPOI.HSSF.UserModel;

namespace SelraRix
{
    public class FormEventManager : Form
    {
        /// <summary>
        /// Runs the steps in a set order: InitializeComponent creates the controls the later lines
        /// fill; the lists must be built before FirstLoadListData; today's node is selected last,
        /// so any reload it starts finds the batch lists already created.
        /// </summary>
        public FormEventManager( GlobalParam global)
        {
            m_globalParam = global;
            m_globalParam.eventLog.deleteOverDateFile();
            InitializeComponent();
            // Entry 0 is the "view all" choice; showFilterEvent reads entry i (i ≥ 1) as
            // MainEventType value i - 1, and ChangeComboBoxEventTypeSub switches on the same
            // indices 0 to 4, so the order of these five entries must not change.
            string[] strMainType = { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "LOCAL_OPERATE", "本地操作"), MultiLanguage.ConvertString("String", "REMOTE_OPERATE", "远端操作"), MultiLanguage.ConvertString("String", "ALARM", "报警"), MultiLanguage.ConvertString("String", "SYSTEM_LOG", "系统日志") };
            // This first sub-type list joins the local, remote and system-log lists below, leaving
            // out only the alarm list; it is replaced as soon as the main type changes.
            string[] strTypeSub = { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "SET_MOD", "设置修改"), MultiLanguage.ConvertString("String", "OPEN_DIALOG", "打开对话"), MultiLanguage.ConvertString("String", "MOD_DIALOG_STATE", "更改对话状态"), MultiLanguage.ConvertString("String", "CLOSE_DIALOG", "关闭对话"), MultiLanguage.ConvertString("String", "DEV_REP_CONN", "设备断线重连"), MultiLanguage.ConvertString("String", "USER_MOD", "修改用户"), MultiLanguage.ConvertString("String", "GROUP_MOD", "修改组"), MultiLanguage.ConvertString("String", "DEV_CONFIG", "配置设备"), MultiLanguage.ConvertString("String", "DEV_DEL", "删除设备"), MultiLanguage.ConvertString("String", "DEV_REBOOT", "重启设备"), MultiLanguage.ConvertString("String", "YUNTAI_CONFIG", "云台设置"), MultiLanguage.ConvertString("String", "ENCODE_CHANNEL_CONFIG", "编码通道设置"), MultiLanguage.ConvertString("String", "DEV_ONLINE", "设备上线"), MultiLanguage.ConvertString("String", "DEV_OFFLINE", "设备下线"), MultiLanguage.ConvertString("String", "USER_LOGIN", "用户登录"), MultiLanguage.ConvertString("String", "USER_LOGIN_OUT", "用户注销"), MultiLanguage.ConvertString("String", "DIS_CONN_SERVER", "服务器断线"), MultiLanguage.ConvertString("String", "RECORD_ERROR", "录像出错") };

            // In each sub-type list, entry 0 is the "view all" text that JugeTypeSubStr and
            // showFilterEvent match against any row; the other entries are compared as text with
            // the grid's sub-type cells.
            strTypeSubAlarm = new string[] { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "EVENT_DISKERROR", "磁盘错误"), MultiLanguage.ConvertString("String", "EVENT_VIDEOLOST", "视频丢失"), MultiLanguage.ConvertString("String", "EVENT_VIDEOMD", "运动检测"), MultiLanguage.ConvertString("String", "EVENT_VIDEOOCCLUSION", "视频遮挡"), MultiLanguage.ConvertString("String", "EVENT_ALERTIN", "报警输入"), MultiLanguage.ConvertString("String", "EVENT_PERIOD", "周期报警"), MultiLanguage.ConvertString("String", "EVENT_PUONLINE", "设备上线"), MultiLanguage.ConvertString("String", "EVENT_PUOFFLINE", "设备下线"), MultiLanguage.ConvertString("String", "ALERM_LOW_TEMPERATURE", "低温报警"), MultiLanguage.ConvertString("String", "ALERM_HIGH_TEMPERATURE", "高温报警"), MultiLanguage.ConvertString("String", "ALERM_LOW_VELOCITY", "低速报警"), MultiLanguage.ConvertString("String", "ALERM_HIGH_VELOCITY", "超速报警"), MultiLanguage.ConvertString("String", "AREA_IN", "进入区域"), MultiLanguage.ConvertString("String", "AREA_OUT", "出区域报警"), MultiLanguage.ConvertString("String", "EVENT_OUTROUTE", "偏移线路报警"), MultiLanguage.ConvertString("String", "ALERM_LOW_PRESSURE", "低压报警"), MultiLanguage.ConvertString("String", "ALERM_HIGH_PRESSURE", "高压报警"), MultiLanguage.ConvertString("String", "ALERM_ACTIONLESS", "设备静止不动报警"), MultiLanguage.ConvertString("String", "ALERM_UPEND", "设备被倒立放置报警"), MultiLanguage.ConvertString("String", "EVENT_NRUONLINE", "存储服务器上线"), MultiLanguage.ConvertString("String", "EVENT_NRUOFFLINE", "存储服务器下线"), MultiLanguage.ConvertString("String", "EVENT_VTDUONLINE", "VTDU上线"), MultiLanguage.ConvertString("String", "EVENT_VTDUOFFLINE", "VTDU下线"), MultiLanguage.ConvertString("String", "EVENT_CMSONLINE", "服务器上线"), MultiLanguage.ConvertString("String", "EVENT_CMSOFFLINE", "服务器下线"), MultiLanguage.ConvertString("String", "EVENT_USERLOGIN", "用户登录"), MultiLanguage.ConvertString("String", "EVENT_USERLOGOUT", "用户退出"), MultiLanguage.ConvertString("String", "EVENT_CUSTOM", "用户自定义事件") };
            strTypeSubLocalOpration = new string[] { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "SET_MOD", "设置修改"), MultiLanguage.ConvertString("String", "OPEN_DIALOG", "打开对话"), MultiLanguage.ConvertString("String", "MOD_DIALOG_STATE", "更改对话状态"), MultiLanguage.ConvertString("String", "CLOSE_DIALOG", "关闭对话"), MultiLanguage.ConvertString("String", "DEV_REP_CONN", "设备断线重连") };
            strTypeSubRemoteOpration = new string[] { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "USER_MOD", "修改用户"), MultiLanguage.ConvertString("String", "GROUP_MOD", "修改组"), MultiLanguage.ConvertString("String", "DEV_CONFIG", "配置设备"), MultiLanguage.ConvertString("String", "DEV_DEL", "删除设备"), MultiLanguage.ConvertString("String", "DEV_REBOOT", "重启设备"), MultiLanguage.ConvertString("String", "YUNTAI_CONFIG", "云台设置"), MultiLanguage.ConvertString("String", "ENCODE_CHANNEL_CONFIG", "编码通道设置") };
            strTypeSubSystemLog = new string[] { MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部"), MultiLanguage.ConvertString("String", "DEV_ONLINE", "设备上线"), MultiLanguage.ConvertString("String", "DEV_OFFLINE", "设备下线"), MultiLanguage.ConvertString("String", "USER_LOGIN", "用户登录"), MultiLanguage.ConvertString("String", "USER_LOGIN_OUT", "用户注销"), MultiLanguage.ConvertString("String", "DIS_CONN_SERVER", "服务器断线"), MultiLanguage.ConvertString("String", "RECORD_ERROR", "录像出错") };
            // Each call adds one more DrawItem handler, so each combo box is set up once here and
            // never again.
            SetComboBoxLineHeight(comboBoxEventTypeMain, 20);
            comboBoxEventTypeMain.Items.Clear();
            for (int i = 0; i < strMainType.Length; i++)
            {
                comboBoxEventTypeMain.Items.Add(strMainType[i]);
            }

            // While m_eventList is still null, any selection handler this assignment may raise
            // finds no rows to filter or show.
            if (comboBoxEventTypeMain.Items.Count > 0)
            {
                comboBoxEventTypeMain.SelectedIndex = 0;
            }
            SetComboBoxLineHeight(comboBoxEventTypeSub, 20);

            comboBoxEventTypeSub.Items.Clear();
            for (int i = 0; i < strTypeSub.Length; i++)
            {
                comboBoxEventTypeSub.Items.Add(strTypeSub[i]);
            }

            if (comboBoxEventTypeSub.Items.Count > 0)
            {
                comboBoxEventTypeSub.SelectedIndex = 0;
            }

            // Counts how many times Application_Idle is subscribed; Application_Idle and
            // FormClosed unsubscribe it that many times and bring the count back to zero.
            iIdles = 0;
            System.Windows.Forms.TreeNode node = null;
            // The tree covers the larger of the two day settings; with settings 7 and 30, count is
            // 30 and the loop below makes 31 nodes.
            int count = (m_globalParam.config.EventCmsLogDayCount > m_globalParam.config.EventFileSaveDayCnt ? m_globalParam.config.EventCmsLogDayCount : m_globalParam.config.EventFileSaveDayCnt);
            DateTime now = DateTime.Now;
            DateTime day = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // Offsets run from -count up to 0, so the oldest day is added first and today last;
            // with count 2 the nodes are today-2, today-1, today.
            for (int i = 0; i <= count; i++)//升序插入
            {   
                string dayString = Event.getDateString(day.AddDays(i - count));
                node = this.treeView.Nodes.Add(dayString);
            }
            // Finds the node whose text equals the text made for today; if none matches, the block
            // below appends one, so node ends up as today's node in either case.
            bool flag = false;
            string dayString1 = Event.getDateString(DateTime.Now);
            foreach (System.Windows.Forms.TreeNode tempnode in treeView.Nodes)
            {
                if (tempnode.Text.Equals(dayString1))
                {
                    flag = true;
                    node = tempnode;
                    break;
                }
            }

            if (!flag)
            {
                System.Windows.Forms.TreeNode supnode = new System.Windows.Forms.TreeNode(dayString1);
                node = supnode;
                this.treeView.Nodes.Add(supnode);
            }
            // Runs before the selection so that m_eventList and m_beLoadedEventList exist when the
            // reload path starts clearing and filling them.
            FirstLoadListData();
            if (node != null)
            {
                this.treeView.SelectedNode = node;
            }
        }
        int iIdles;
        string[] strRowText = new string[]{ "", "","", "", "", "", "", "", "" };
        /// <summary>
        /// Batch size for GetWillShowEventList; FirstLoadListData sets it back to 100.
        /// </summary>
        int EACH_TIME_GET_EVENT_NUMBER = 100;//每次取得过滤展示的报警条目数目
        /// <summary>
        /// Text copy of the grid that Application_Idle fills: one row per grid row and nine
        /// columns, matching grid columns 0 to 8.
        /// </summary>
        string[,] g_strContext;
        /// <summary>
        /// Number of rows held in g_strContext.
        /// </summary>
        int g_iItemCounts;
        private GlobalParam m_globalParam;
        /// <summary>
        /// Column positions in the grid, in the order InitializeComponent adds the columns; log
        /// file lines get a leading "no" field, so file field k lands in column k.
        /// </summary>
        private const int DGV_COLUMN_INDEX_NOT_POLICE = 0;//0：尚未处警
        private const int DGV_COLUMN_INDEX_Time = 1;//1：时间
        private const int DGV_COLUMN_INDEX_User = 2;//2：用户
        private const int DGV_COLUMN_INDEX_Server = 3;//3：服务器
        private const int DGV_COLUMN_INDEX_Client_Type = 4;//4：客户端类型
        private const int DGV_COLUMN_INDEX_Event_Type = 5;//5：事件类型
        private const int DGV_COLUMN_INDEX_Event_Subtype = 6;//6：事件子类型
        private const int DGV_COLUMN_INDEX_Event_Source = 7;//7：事件来源
        private const int DGV_COLUMN_INDEX_Event_Description = 8;//8：事件描述
        private const int DGV_COLUMN_INDEX_Note = 9;//9：备注
        private const int DATA_GRID_VIEW_COLUMN_COUNT = 10;

        string[] strTypeSubAlarm;
        string[] strTypeSubLocalOpration;
        string[] strTypeSubRemoteOpration;
        string[] strTypeSubSystemLog;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetting;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDataGrid;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemComment;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOper;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxEventTypeMain;
        private System.Windows.Forms.ComboBox comboBoxEventTypeSub;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNeedOper;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnServer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCompType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEventTypeMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEventTypeSub;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
        private System.Windows.Forms.Button buttonExport;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing controls, it wires every grid, tree, menu, combo box
        /// and form handler below; the grid is read-only with single full-row selection, and export
        /// starts disabled until ShowEventData enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnNeedOper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCompType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEventTypeMain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEventTypeSub = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.treeView = new System.Windows.Forms.TreeView();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDataGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOper = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEventTypeMain = new System.Windows.Forms.ComboBox();
            this.comboBoxEventTypeSub = new System.Windows.Forms.ComboBox();
            this.buttonExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.contextMenuStripDataGrid.SuspendLayout();
            this.contextMenuStripDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNeedOper,
            this.ColumnTime,
            this.ColumnUser,
            this.ColumnServer,
            this.ColumnCompType,
            this.ColumnEventTypeMain,
            this.ColumnEventTypeSub,
            this.ColumnSource,
            this.ColumnEvent,
            this.ColumnComment});
            this.dataGridView.Location = new System.Drawing.Point(197, 54);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.Size = new System.Drawing.Size(668, 408);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_Scroll);
            this.dataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView_KeyPress);
            // 
            // ColumnNeedOper
            // 
            this.ColumnNeedOper.HeaderText = "尚未处警";
            this.ColumnNeedOper.Name = "ColumnNeedOper";
            this.ColumnNeedOper.ReadOnly = true;
            this.ColumnNeedOper.Width = 78;
            // 
            // ColumnTime
            // 
            this.ColumnTime.HeaderText = "时间";
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.ReadOnly = true;
            this.ColumnTime.Width = 170;
            // 
            // ColumnUser
            // 
            this.ColumnUser.HeaderText = "用户";
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            this.ColumnUser.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnServer
            // 
            this.ColumnServer.HeaderText = "服务器";
            this.ColumnServer.Name = "ColumnServer";
            this.ColumnServer.ReadOnly = true;
            this.ColumnServer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnServer.Width = 120;
            // 
            // ColumnCompType
            // 
            this.ColumnCompType.HeaderText = "客户端类型";
            this.ColumnCompType.Name = "ColumnCompType";
            this.ColumnCompType.ReadOnly = true;
            this.ColumnCompType.Width = 90;
            // 
            // ColumnEventTypeMain
            // 
            this.ColumnEventTypeMain.HeaderText = "事件类型";
            this.ColumnEventTypeMain.Name = "ColumnEventTypeMain";
            this.ColumnEventTypeMain.ReadOnly = true;
            this.ColumnEventTypeMain.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEventTypeMain.Width = 90;
            // 
            // ColumnEventTypeSub
            // 
            this.ColumnEventTypeSub.HeaderText = "事件子类型";
            this.ColumnEventTypeSub.Name = "ColumnEventTypeSub";
            this.ColumnEventTypeSub.ReadOnly = true;
            this.ColumnEventTypeSub.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEventTypeSub.Width = 90;
            // 
            // ColumnSource
            // 
            this.ColumnSource.HeaderText = "事件来源";
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.ReadOnly = true;
            this.ColumnSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSource.Width = 60;
            // 
            // ColumnEvent
            // 
            this.ColumnEvent.HeaderText = "事件描述";
            this.ColumnEvent.Name = "ColumnEvent";
            this.ColumnEvent.ReadOnly = true;
            this.ColumnEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEvent.Width = 120;
            // 
            // ColumnComment
            // 
            this.ColumnComment.HeaderText = "备注";
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            this.ColumnComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnComment.Width = 35;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeView.HideSelection = false;
            this.treeView.ItemHeight = 20;
            this.treeView.Location = new System.Drawing.Point(12, 54);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(143, 408);
            this.treeView.TabIndex = 1;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTools});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(877, 25);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip1";
            // 
            // toolStripMenuItemTools
            // 
            this.toolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSetting});
            this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
            this.toolStripMenuItemTools.Size = new System.Drawing.Size(44, 21);
            this.toolStripMenuItemTools.Text = "工具";
            // 
            // toolStripMenuItemSetting
            // 
            this.toolStripMenuItemSetting.Name = "toolStripMenuItemSetting";
            this.toolStripMenuItemSetting.Size = new System.Drawing.Size(109, 22);
            this.toolStripMenuItemSetting.Text = "设置...";
            this.toolStripMenuItemSetting.Click += new System.EventHandler(this.toolStripMenuItemSetting_Click);
            // 
            // contextMenuStripDataGrid
            // 
            this.contextMenuStripDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemComment,
            this.toolStripMenuItemOper});
            this.contextMenuStripDataGrid.Name = "contextMenuStripDataGrid";
            this.contextMenuStripDataGrid.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItemComment
            // 
            this.toolStripMenuItemComment.Name = "toolStripMenuItemComment";
            this.toolStripMenuItemComment.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemComment.Text = "处警...";
            this.toolStripMenuItemComment.Click += new System.EventHandler(this.toolStripMenuItemComment_Click);
            // 
            // toolStripMenuItemOper
            // 
            this.toolStripMenuItemOper.Name = "toolStripMenuItemOper";
            this.toolStripMenuItemOper.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemOper.Text = "默认处警";
            this.toolStripMenuItemOper.Click += new System.EventHandler(this.toolStripMenuItemOper_Click);
            // 
            // contextMenuStripDate
            // 
            this.contextMenuStripDate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearch});
            this.contextMenuStripDate.Name = "contextMenuStripDate";
            this.contextMenuStripDate.Size = new System.Drawing.Size(161, 26);
            // 
            // toolStripMenuItemSearch
            // 
            this.toolStripMenuItemSearch.Name = "toolStripMenuItemSearch";
            this.toolStripMenuItemSearch.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemSearch.Text = "查询服务器事件";
            this.toolStripMenuItemSearch.Click += new System.EventHandler(this.toolStripMenuItemSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(137, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "过滤条件：";
            // 
            // comboBoxEventTypeMain
            // 
            this.comboBoxEventTypeMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEventTypeMain.FormattingEnabled = true;
            this.comboBoxEventTypeMain.Location = new System.Drawing.Point(380, 28);
            this.comboBoxEventTypeMain.Name = "comboBoxEventTypeMain";
            this.comboBoxEventTypeMain.Size = new System.Drawing.Size(159, 20);
            this.comboBoxEventTypeMain.TabIndex = 4;
            this.comboBoxEventTypeMain.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventTypeMain_SelectedIndexChanged);
            // 
            // comboBoxEventTypeSub
            // 
            this.comboBoxEventTypeSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEventTypeSub.FormattingEnabled = true;
            this.comboBoxEventTypeSub.Location = new System.Drawing.Point(557, 28);
            this.comboBoxEventTypeSub.Name = "comboBoxEventTypeSub";
            this.comboBoxEventTypeSub.Size = new System.Drawing.Size(217, 20);
            this.comboBoxEventTypeSub.TabIndex = 5;
            this.comboBoxEventTypeSub.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventTypeSub_SelectedIndexChanged);
            // 
            // buttonExport
            // 
            this.buttonExport.Enabled = false;
            this.buttonExport.Location = new System.Drawing.Point(790, 28);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 6;
            this.buttonExport.Text = "导出";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // FormEventManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 474);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.comboBoxEventTypeSub);
            this.Controls.Add(this.comboBoxEventTypeMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.menuStrip);
            this.Name = "FormEventManager";
            this.Text = "事件管理";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEventManager_FormClosed);
            this.Load += new System.EventHandler(this.FormEventManager_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormEventManager_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuStripDataGrid.ResumeLayout(false);
            this.contextMenuStripDate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Unsubscribes itself as many times as iIdles counts. The new delegate instance still
        /// matches because delegate equality compares target and method. It then reloads the day
        /// with loadLocalEventFile and copies the first nine cell texts of every grid row into
        /// g_strContext.
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            if (iIdles > 0)
            {
                while (iIdles > 0)
                {
                    System.Windows.Forms.Application.Idle -= new EventHandler(Application_Idle);
                    iIdles--;
                }

                loadLocalEventFile();
                if (dataGridView.RowCount > 0)
                {
                    int rowCounts = dataGridView.RowCount;
                    this.g_iItemCounts = rowCounts;
                    this.g_strContext = new string[rowCounts, 9];
                    for (int i = 0; i < rowCounts; i++)
                    {
                        for (int j = 0; j < 9; j++)
                        {
                            this.g_strContext[i, j] = dataGridView.Rows[i].Cells[j].Value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 of the main combo box passes every record. Otherwise the record's main type must
        /// equal SelectedIndex - 1, and the sub-type must be either the "view all" text or equal to
        /// the sub combo box's text. For example, index 3 requires MainEventType value 2;
        /// &amp;&amp; binds tighter than ||, so each alternative carries the main-type test.
        /// </summary>
        private bool showFilterEvent(Event.EventRecord record, string subTypeString)
        {
            Event.MainEventType selectedMainType = (Event.MainEventType)(comboBoxEventTypeMain.SelectedIndex - 1);
            if (comboBoxEventTypeMain.SelectedIndex == 0)
            {
                return true;
            }
            string strCheckAll = MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部");
            if (record.mainType == selectedMainType && comboBoxEventTypeSub.Text == strCheckAll || record.mainType == selectedMainType && subTypeString == comboBoxEventTypeSub.Text)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles one new live record. If no tree node exists for the record's date, it adds one.
        /// When today's node is selected, it stores the record's row in m_eventList whatever the
        /// filter, and puts it at the top of the grid only when the filter passes. If a node was
        /// added, it then sorts and prunes the tree.
        /// </summary>
        public void onInstantEventArrayChanged(Event.EventRecord record)
        {
            if (treeView.SelectedNode != null)
            {
                // Despite its name, this ends true when a node for the record's date already
                // exists.
                bool needAddNodeFlag = false;
                foreach (System.Windows.Forms.TreeNode tempnode in treeView.Nodes)
                {
                    if (tempnode.Text.Equals(Event.getDateString(record.time)))
                    {
                        needAddNodeFlag = true;
                    }
                }

                if (!needAddNodeFlag)
                {
                    System.Windows.Forms.TreeNode supnode = new System.Windows.Forms.TreeNode();
                    supnode.Text = Event.getDateString(record.time);
                    this.treeView.Nodes.Add(supnode);
                }

                // Today is recognised by matching both year and day-of-year of the selected node's
                // date with the clock.
                DateTime slelectday = DateTime.Parse(treeView.SelectedNode.Text);
                try
                {
                    if (slelectday.Year == DateTime.Now.Year)
                    {
                        if (slelectday.DayOfYear == DateTime.Now.DayOfYear)
                        {
                            string topStr = record.needOper ? "yes" : "no";
                            string subTypeString = "";
                            if (record.mainType != Event.MainEventType.Alarm)
                            {
                                // Non-alarm sub-types come from the table indexed by main type and
                                // then sub code; alarm sub-codes go through the SDK adapter's
                                // conversion.
                                subTypeString = Event.SUB_EVENT_STR[(int)record.mainType][record.subType];
                            }
                            else
                            {
                                subTypeString = BVSDKAdapter.ConvertEvent2String(record.subType);
                            }
                            // The time text is the short date followed by the time of day cut at
                            // the first '.', so 14:03:07.1234567 becomes 14:03:07. Only nine cells
                            // are filled here; the note column is left empty.
                            string[] rowData = {topStr, record.time.Date.ToShortDateString()+" "+record.time.TimeOfDay.ToString().Split(new char[]{'.'})[0],
                                                getUserCombinationText(record.usrName), record.sessionName,
                                             m_globalParam.componentType.ToString(),Event.MAIN_EVENT_TYPE_STR[(int)record.mainType],
                                             subTypeString, 
                                             Event.EVENT_SOURCE[(int)record.source],record.message };
                            DataGridViewRow dvrData = new DataGridViewRow();
                            dvrData.Tag = record;
                            if (record.needOper)
                            {
                                dvrData.ContextMenuStrip = this.contextMenuStripDataGrid;
                            }
                            dvrData.CreateCells(dataGridView, rowData);
                            // The row goes into m_eventList before the filter test, so a later
                            // filter change can still show it.
                            AddEvent(dvrData);
                            if (!showFilterEvent(record, subTypeString))
                            {
                                // This return skips the tree sort and pruning below for a record
                                // the filter hides.
                                return;
                            }
                            // Inserting at index 0 keeps the newest row on top; the row is then
                            // selected and made current.
                            dataGridView.Rows.Insert(0, dvrData);
                            dataGridView.ClearSelection();
                            dataGridView.Rows[0].Selected = true;
                            dataGridView.CurrentCell = dataGridView.SelectedRows[0].Cells[0];
                            
                        }
                    }
                }
                catch
                {
                    return;
                }
                
                if (!needAddNodeFlag)
                {
                    // Sort orders the nodes by their text.
                    treeView.Sort();//效率应该很高
                    for (int i = 0; i < treeView.Nodes.Count; i++)//始终最多保存最近的N天，通过日期算出差的天数，超出的日期节点都删掉。避免因时间调整而导致的问题
                    {
                        try
                        {
                            DateTime DateOfTreeView = DateTime.Parse(treeView.Nodes[i].Text);
                            // Counts the day distance as 365 days per year plus the day-of-year
                            // difference. With the node on day 364 of last year and today on day
                            // 2, the distance is 365 + (2 - 364) = 3. A node is removed when the
                            // distance is greater than EventFileSaveDayCnt, even though the
                            // constructor may have built more days than that.
                            if (Math.Abs((DateTime.Now.Year - DateOfTreeView.Year) * 365 + (DateTime.Now.DayOfYear - DateOfTreeView.DayOfYear)) > m_globalParam.config.EventFileSaveDayCnt)
                            {
                                // i-- keeps the loop on the node that slides into the removed
                                // slot.
                                treeView.Nodes.RemoveAt(i--);
                            }
                        }
                        catch
                        { }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the selected day straight into the grid without batching, applying the filter to
        /// each line. Every 100 lines it pumps the message loop and stops if the user has since
        /// selected another day. For today it then appends the in-memory records. Any exception
        /// while reading ends the file pass silently, and the rows already inserted stay.
        /// </summary>
        private void loadLocalEventFile()
        {
            System.Windows.Forms.TreeNode selectNode = treeView.SelectedNode;
            if (selectNode == null || selectNode.TreeView == null)
            {
                return;
            }
            string dayString = selectNode.Text;
            dataGridView.Rows.Clear();
            // Flushes the event log before the file is opened, then builds the file path from the
            // log folder and the node text plus ".log".
            m_globalParam.eventLog.flushEvent();
            string path = m_globalParam.eventLog.getEventLogFolderPath() + dayString + ".log";
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    string line = "";
                    int j = 0; ;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                        {
                            // Lines that contain "Version=" are skipped as header lines.
                            if (!line.Contains("Version="))
                            {
                                // Adds a leading field for the "not yet handled" column.
                                // RemoveEmptyEntries drops empty fields, so an empty field in the
                                // middle of a line moves the fields after it one column to the
                                // left.
                                line = "no" + GlobalConst.gsLogContentSplitter + line;
                                string[] array = line.Split(GlobalConst.gsLogContentSplitter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                if (array.Length >= 9)
                                {
                                    int mainEventType = -1, subEventType = -1;
                                    // Numeric codes are replaced by display text only when they
                                    // parse and fall inside the tables; text that does not parse
                                    // is kept as it is.
                                    if (Int32.TryParse(array[5], out mainEventType))
                                    {
                                        if (mainEventType >= 0 && mainEventType < Event.MAIN_EVENT_TYPE_STR.Length)
                                        {
                                            array[5] = Event.MAIN_EVENT_TYPE_STR[mainEventType];
                                        }
                                    }

                                    if (Int32.TryParse(array[6], out subEventType))
                                    {
                                        if (mainEventType != -1)
                                        {
                                            // Main type 2 uses the SDK adapter's sub-type
                                            // conversion, the same path the live records take for
                                            // Event.MainEventType.Alarm.
                                            if (mainEventType != 2)
                                            {
                                                array[6] = Event.SUB_EVENT_STR[mainEventType][subEventType];
                                            }
                                            else
                                            {
                                                array[6] = BVSDKAdapter.ConvertEvent2String(subEventType);
                                            }
                                        }
                                    }

                                    // mainEventType is reused here for the source code in field 7.
                                    if (Int32.TryParse(array[7], out mainEventType))
                                    {
                                        if (mainEventType >= 0 && mainEventType <= Event.EVENT_SOURCE.Length)
                                        {
                                            array[7] = Event.EVENT_SOURCE[mainEventType];
                                        }
                                    }
                                }

                                if (JugeStrTypeForGruidView(array))
                                {
                                    // Only the first nine fields are shown, and the user field is
                                    // replaced by the combined user text.
                                    string[] rowShow = { array[0], array[1], getUserCombinationText(array[2]), array[3], array[4], array[5], array[6], array[7],array[8] };

                                    // Each line goes above the one before it, so the grid shows
                                    // the file's last line first.
                                    dataGridView.Rows.Insert(0, rowShow);
                                }
                            }
                        }
                        // j counts every line, including empty and header lines, so the message
                        // loop is pumped every 100 lines read.
                        ++j;
                        if (j >= 100)
                        {
                            Application.DoEvents();
                            j = 0;

                            // DoEvents can process a tree click, so a change in the selected node
                            // ends this load and leaves the newer load in charge.
                            if (!selectNode.Text.Equals(treeView.SelectedNode.Text))
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Today's in-memory records are added after the file and without the filter.
            try
            {
                DateTime slelectday = DateTime.Parse(selectNode.Text);
                if (slelectday.Year == DateTime.Now.Year)
                {
                    if (slelectday.DayOfYear == DateTime.Now.DayOfYear)
                    {
                        loadInstantRecord();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// A row passes only if it has at least nine entries and both its main-type and sub-type
        /// texts match the combo box selections.
        /// </summary>
        bool JugeStrTypeForGruidView(string[] str)
        {
            if (str == null)
            {
                return false;
            }
            if (str.Length >= 9)
            {
                bool flag1 = JugeMainTypeStr(str[DGV_COLUMN_INDEX_Event_Type]);
                if (!flag1)
                {
                    return false;
                }
                bool flag2 = JugeTypeSubStr(str[DGV_COLUMN_INDEX_Event_Subtype]);
                if (!flag2)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches when the main combo box shows the "view all" text, or when its text equals str
        /// exactly; a null str never matches.
        /// </summary>
        bool JugeMainTypeStr(string str)
        {
            if (str == null)
            {
                return false;
            }
            string texter = comboBoxEventTypeMain.SelectedItem.ToString();
            if (MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部") == texter)
            {
                return true;
            }
            else
            {
                if (texter != str)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same test against the sub-type combo box. When the main type is "view all",
        /// ChangeComboBoxEventTypeSub selects entry 0 (the "view all" text) of whichever list is
        /// loaded, so every row passes.
        /// </summary>
        bool JugeTypeSubStr(string str)
        {
            if (str == null)
            {
                return false;
            }
            string texter = comboBoxEventTypeSub.SelectedItem.ToString();
            if (MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部") == texter)
            {
                return true;
            }
            else
            {
                if (texter != str)
                {
                    return false;
                }
            }
            return true;
        }

        private void FormEventManager_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is left off, so the form gets this only when no child control consumes
            // the key; the grid has its own handler below.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character, so Escape also closes the form while the grid has focus.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Puts every in-memory record at the top of the grid, with no filter and nine cells. It
        /// then makes the last row current. The catch covers an empty grid, where index Rows.Count
        /// - 1 is -1.
        /// </summary>
        private void loadInstantRecord()
        {
            foreach (Event.EventRecord record in m_globalParam.eventLog.AllEvent)
            {
                string topStr = record.needOper ? "yes" : "no";
                string subTypeString = "";
                if (record.mainType != Event.MainEventType.Alarm)
                {
                    subTypeString = Event.SUB_EVENT_STR[(int)record.mainType][record.subType];
                }
                else
                {
                    subTypeString = BVSDKAdapter.ConvertEvent2String(record.subType);
                }

                string[] rowData = { topStr, record.time.Date.ToShortDateString() + " " + record.time.TimeOfDay.ToString().Split(new char[]{'.'})[0],
                                     getUserCombinationText(record.usrName), record.sessionName,
                                     m_globalParam.componentType.ToString(), 
                                     Event.MAIN_EVENT_TYPE_STR[(int)record.mainType],
                                     subTypeString, 
                                     Event.EVENT_SOURCE[(int)record.source], 
                                     record.message };

                DataGridViewRow dvrData = new DataGridViewRow();
                dvrData.Tag = record;
                if (record.needOper)
                {
                    dvrData.ContextMenuStrip = this.contextMenuStripDataGrid;
                }
                dvrData.CreateCells(dataGridView, rowData);

                dataGridView.Rows.Insert(0, dvrData);
            }

            try
            {
                dataGridView.CurrentCell = dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Settings are applied only when the dialog returns OK.
        /// </summary>
        private void toolStripMenuItemSetting_Click(object sender, EventArgs e)
        {
            FormEventSetting setting = new FormEventSetting(m_globalParam, this);
            DialogResult result = setting.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.onSettingChange(setting);
            }
        }

        /// <summary>
        /// Stores the three values in the config, writes the config file, and only then tells the
        /// event log, in that order.
        /// </summary>
        public void onSettingChange(FormEventSetting setting)
        {
            m_globalParam.config.saveEventConfig(setting.EventFileSaveDayCnt, setting.EventMsgBoxAppearSecond, setting.EventCmsLogDayCount);
            m_globalParam.config.writeConfigFile();
            m_globalParam.eventLog.onSettingChange();
        }

        private void FormEventManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the event log's CMS transfer state and its reference to this form. It then
            // removes any idle handler still subscribed and deletes the log files downloaded while
            // the form was open.
            m_globalParam.eventLog.clearCmsFtp();
            m_globalParam.eventLog.m_formEventManager = null;
            while (iIdles > 0)
            {
                System.Windows.Forms.Application.Idle -= new EventHandler(Application_Idle);
                iIdles--;
            }

            //关闭报警界面时删除日志文件
            if (m_logFileFromCmsFtp != null)
            {
                foreach (string file in m_logFileFromCmsFtp)
                {
                    File.Delete(file);
                }
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // Every selection change reloads the grid from scratch through the batch path.
                loadLocalEventFile_BatchLoad();
            }
        }

        private void toolStripMenuItemComment_Click(object sender, EventArgs e)
        {
            // The comment dialog comes first; the session and user checks below only decide
            // whether the comment is sent.
            FormAlarmOper dlg = new FormAlarmOper(m_globalParam.currentUser.name);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (m_globalParam.garnemexSession.DefaultSession == null || m_globalParam.currentUser == null)
            {
                return;
            }
            eventOper(dlg.Comment);
        }

        /// <summary>
        /// Sends "handled" for the row at m_currentRowIndex. A local record copies its stored event
        /// source with index -1. A server event rebuilds the source from its fields, narrowing the
        /// year to short and the other time parts to byte, and passes its server id as the index.
        /// Only when the SDK call succeeds are the row's cells, its record and its menu updated.
        /// </summary>
        void eventOper(string msg)
        {

            GARNEMEX_Event_SourceSaved stCmsEvent = new GARNEMEX_Event_SourceSaved();
            if (dataGridView.Rows[m_currentRowIndex].Tag is Event.EventRecord)
            {
                Event.EventRecord record = (Event.EventRecord)dataGridView.Rows[m_currentRowIndex].Tag;
                stCmsEvent.stEvent = record.eventSource;
                stCmsEvent.iEventIndex = -1;
            }
            else if (dataGridView.Rows[m_currentRowIndex].Tag is Event.CmsEvent)
            {
                Event.CmsEvent cmsEvent = (Event.CmsEvent)dataGridView.Rows[m_currentRowIndex].Tag;
                stCmsEvent.stEvent.iEventType = cmsEvent.eventType;
                stCmsEvent.stEvent.iSubDevIdx = cmsEvent.subDeviceIdx;
                stCmsEvent.stEvent.stTime.iYear = (short)cmsEvent.time.Year;
                stCmsEvent.stEvent.stTime.iMonth = (byte)cmsEvent.time.Month;
                stCmsEvent.stEvent.stTime.iDay = (byte)cmsEvent.time.Day;
                stCmsEvent.stEvent.stTime.iHour = (byte)cmsEvent.time.Hour;
                stCmsEvent.stEvent.stTime.iMinute = (byte)cmsEvent.time.Minute;
                stCmsEvent.stEvent.stTime.iSecond = (byte)cmsEvent.time.Second;
                stCmsEvent.stEvent.szID = cmsEvent.deviceId;
                stCmsEvent.iEventIndex = cmsEvent.id;
            }

            stCmsEvent.bProcessed = 1;
            stCmsEvent.szProcesserID = m_globalParam.currentUser.id;
            stCmsEvent.szProcesserDesc = msg;
            // The structure is marshalled into unmanaged memory, because the SDK call takes a
            // pointer.
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SourceSaved)));
            Marshal.StructureToPtr(stCmsEvent, data, true);
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_BVEventProcess(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, data)))
            {
                // Shows the row as handled and its note, then removes the row's menu so it cannot
                // be handled twice.
                dataGridView.Rows[m_currentRowIndex].Cells[DGV_COLUMN_INDEX_NOT_POLICE].Value = "否";
                dataGridView.Rows[m_currentRowIndex].Cells[DGV_COLUMN_INDEX_Note].Value = msg;
                if (dataGridView.Rows[m_currentRowIndex].Tag is Event.EventRecord)
                {
                    Event.EventRecord record = (Event.EventRecord)dataGridView.Rows[m_currentRowIndex].Tag;
                    record.comment = msg;
                    record.needOper = false; // handled: the day's list shows it so when opened again
                }
                else if (dataGridView.Rows[m_currentRowIndex].Tag is Event.CmsEvent)
                {
                    Event.CmsEvent record = (Event.CmsEvent)dataGridView.Rows[m_currentRowIndex].Tag;
                    record.processerDesc = msg;
                    record.processed = true;
                }
                dataGridView.Rows[m_currentRowIndex].ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Row index of the last mouse-up in the grid; it is -1 for header clicks and is read by
        /// eventOper.
        /// </summary>
        private int m_currentRowIndex;
        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recorded before the right-click menu opens, so the menu's handlers act on this row.
            m_currentRowIndex = e.RowIndex;
            if (m_currentRowIndex >= 0)
            {
                dataGridView.Rows[e.RowIndex].Selected = true;
                // Mono's grid opens no row's own shortcut menu (the comment's): it opens here
                if (e.Button == MouseButtons.Right && dataGridView.Rows[e.RowIndex].ContextMenuStrip != null)
                {
                    dataGridView.Rows[e.RowIndex].ContextMenuStrip.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Default handling sends an empty note.
        /// </summary>
        private void toolStripMenuItemOper_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null || m_globalParam.currentUser == null)
            {
                return;
            }
            eventOper("");
        }

        private void treeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            switch (e.Button)
            {
                case MouseButtons.Right:
                    break;
                default: break;
            }
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // WinForms does not select a node on right-click by itself; this makes any click
            // select it, so AfterSelect reloads the day.
            treeView.SelectedNode = e.Node;
        }

        private void toolStripMenuItemSearch_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Clears the grid and asks for the first page of the selected day's server events; the
            // rows arrive later through getServerEventList.
            dataGridView.Rows.Clear();
            searchServerEvent(0);
        }

        public DateTime SearchCmsDate
        {
            get
            {
                // Reads the selected node's text and converts it with Event.getDateFromString.
                string dateString = treeView.SelectedNode.Text;
                return Event.getDateFromString(dateString);
            }
        }

        public void onLoginCmsFtpFailed(IntPtr ftpSession)
        {
        }
        public void onLoginCmsFtpSuccess(IntPtr ftpSession)
        {
        }
        /// <summary>
        /// Paths of log files received from the CMS transfer; each path is kept once and deleted
        /// when the form closes.
        /// </summary>
        private ArrayList m_logFileFromCmsFtp;
        /// <summary>
        /// Records the path if it is new (found by a linear search), shows a message when the CMS
        /// event list is empty, and inserts every listed CMS event at the top of the grid. These
        /// rows bypass m_eventList, so a filter change clears them.
        /// </summary>
        public void onTransferFileSuccess(string path)
        {
            if (m_logFileFromCmsFtp == null)
            {
                m_logFileFromCmsFtp = new ArrayList();
            }
            bool fileExists = false;
            foreach (string file in m_logFileFromCmsFtp)
            {
                if (file.Equals(path))
                {
                    fileExists = true;
                    break;
                }
            }
            if (!fileExists)
            {
                m_logFileFromCmsFtp.Add(path);
            }

            if (m_globalParam.eventLog.CmsEventList.Count == 0)
            {
                String strExportFailed = MultiLanguage.ConvertDynamicString("FormEventManager_RemoteRecordNull"); 
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strExportFailed), CuToInterface.SHOW_MSG_TYPE.SHOW);
            }
            foreach (Event.CmsEvent record in m_globalParam.eventLog.CmsEventList)
            {
                DataGridViewRow dvrData = new DataGridViewRow();
                dvrData.Tag = record;
                string willOperTitle = "";
                if (record.processerId.Length > 0)
                {
                    willOperTitle = "处警人：" + record.processerId;
                }
                // Column 0 is set from the processed flag, and the note column holds the handler's
                // id when one is known; ten cells are filled, the sub-type one left empty.
                string topStr = record.processed ? "否" : "是";
                string[] rowData = {topStr,
                                    record.time.ToShortDateString()+" "+record.time.TimeOfDay.ToString(),
                                    getUserCombinationText(m_globalParam.currentUser.id), m_globalParam.garnemexSession.DefaultSessionName,
                                    "CMS",
                                    Event.cmsEventCode2Str(record.eventType), "", record.deviceId, record.processerDesc,willOperTitle };

                if (record.processed == false)
                {
                    dvrData.ContextMenuStrip = this.contextMenuStripDataGrid;
                }
                dvrData.CreateCells(dataGridView, rowData);
                dataGridView.Rows.Insert(0, dvrData);
            }
        }

        public virtual void ChangeLanguage()
        {
            // Called from Load, so translated texts and fonts are applied once the controls exist.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void FormEventManager_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        public static void SetComboBoxLineHeight(ComboBox combBox, int itemHeight)
        {
            // Owner drawing with a fixed height is what lets ItemHeight take effect; the handler
            // draws the background, the focus frame and the item text 3 pixels below the top of
            // its bounds.
            combBox.DropDownStyle = ComboBoxStyle.DropDownList;
            combBox.ItemHeight = itemHeight;
            combBox.DrawMode = DrawMode.OwnerDrawFixed;
            combBox.DrawItem += (sender, e) =>
            {
                // Index -1 is sent for the box with no item to draw, so nothing is drawn.
                if (e.Index < 0)
                {
                    return;
                }

                e.DrawBackground();
                e.DrawFocusRectangle();
                e.Graphics.DrawString(combBox.Items[e.Index].ToString(), e.Font,
                                      new SolidBrush(e.ForeColor),
                                      e.Bounds.X, e.Bounds.Y + 3);
            };
        }

        /// <summary>
        /// Index 0 hides the sub-type box and selects its entry 0; indices 1 to 4 load the matching
        /// sub-type list and select its first entry; any other index leaves the box unchanged. In
        /// cases 1 to 4, selecting entry 0 after clearing changes the index from -1 to 0, which
        /// raises comboBoxEventTypeSub_SelectedIndexChanged and refilters the grid once before the
        /// main handler does it again.
        /// </summary>
        void ChangeComboBoxEventTypeSub(int iIndex)
        {
            if (iIndex < 0 || iIndex > 4)
            {
                return;
            }
            String strCheckAll = MultiLanguage.ConvertString("String", "CHECK_ALL", "查看全部");
            String strLocalOpration = MultiLanguage.ConvertString("String", "LOCAL_OPERATE", "本地操作");
            String strRemoteOpration = MultiLanguage.ConvertString("String", "REMOTE_OPERATE", "远端操作"); 
            String strAlarm = MultiLanguage.ConvertString("String", "ALARM", "报警");
            String strSystemLog = MultiLanguage.ConvertString("String", "SYSTEM_LOG", "系统日志");
            switch (iIndex)
            {
                case 0:
                    if (comboBoxEventTypeSub.Items.Count > 0)
                    {
                        comboBoxEventTypeSub.SelectedIndex = 0;
                    }
                    comboBoxEventTypeSub.Visible = false; break;
                case 1: {
                    if (!comboBoxEventTypeSub.Visible)
                    {
                        comboBoxEventTypeSub.Visible = true;
                    }
                    comboBoxEventTypeSub.Items.Clear();
                    for (int i = 0; i < strTypeSubLocalOpration.Length; i++)
                    {
                        comboBoxEventTypeSub.Items.Add(strTypeSubLocalOpration[i]);
                    }
                   
                    if (comboBoxEventTypeSub.Items.Count > 0)
                    {
                        comboBoxEventTypeSub.SelectedIndex = 0;
                    }
                    break;
                }
                case 2: {
                    
                     if (!comboBoxEventTypeSub.Visible)
                    {
                        comboBoxEventTypeSub.Visible = true;
                    }
                    comboBoxEventTypeSub.Items.Clear();
                    for (int i = 0; i < strTypeSubRemoteOpration.Length; i++)
                    {
                        comboBoxEventTypeSub.Items.Add(strTypeSubRemoteOpration[i]);
                    }
                    
                    if (comboBoxEventTypeSub.Items.Count > 0)
                    {
                        comboBoxEventTypeSub.SelectedIndex = 0;
                    }
                    break;
                }              
                case 3:
                    {
                        if (!comboBoxEventTypeSub.Visible)
                        {
                            comboBoxEventTypeSub.Visible = true;
                        }
                        comboBoxEventTypeSub.Items.Clear();
                        for (int i = 0; i < strTypeSubAlarm.Length; i++)
                        {
                            comboBoxEventTypeSub.Items.Add(strTypeSubAlarm[i]);
                        }
                        
                        if (comboBoxEventTypeSub.Items.Count > 0)
                        {
                            comboBoxEventTypeSub.SelectedIndex = 0;
                        }
                        break;
                    }
                case 4: {
                   
                   if (!comboBoxEventTypeSub.Visible)
                    {
                        comboBoxEventTypeSub.Visible = true;
                    }
                    comboBoxEventTypeSub.Items.Clear();
                    for (int i = 0; i < strTypeSubSystemLog.Length; i++)
                    {
                        comboBoxEventTypeSub.Items.Add(strTypeSubSystemLog[i]);
                    }
                   
                    if (comboBoxEventTypeSub.Items.Count > 0)
                    {
                        comboBoxEventTypeSub.SelectedIndex = 0;
                    }
                    break;
                }
            }
        }

        #region 第一次通过client查询服务器事件时，本机未保存
        /// <summary>
        /// Every row for the selected day, newest first, since AddEvent inserts at index 0. These
        /// row objects are never placed in the grid; ShowEventData adds copies of them.
        /// </summary>
        private ArrayList m_eventList; // 所有事件
        /// <summary>
        /// Rows from m_eventList that pass the current filter, in the same order. FirstLoadListData
        /// sets it to a shallow copy of the whole list.
        /// </summary>
        private ArrayList m_beLoadedEventList;//要显示在gridView上的报警列表

        /// <summary>
        /// Start and end of the searched day in seconds, set by getPeriodFromString and copied into
        /// the server search filter.
        /// </summary>
        private long iTimeBegin;
        private long iTimeEnd;

        private FormEventExportStatus m_logExportStatus = null;

        //获取时间戳（秒）
        public long getSecond(DateTime time)
        {
            // Converts local time to UTC with the process time zone, then counts whole seconds
            // from the epoch. The cast to long comes before the division by 1000, so fractions are
            // dropped; in a UTC+8 zone, a local time eight hours after the epoch gives 0.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeZone localZone = TimeZone.CurrentTimeZone;
            time = localZone.ToUniversalTime(time);
            long t = (long)(time - startTime).TotalMilliseconds / 1000;
            return (long)t;
        }
        /// <summary>
        /// Expects year-month-day separated by '-'. int.Parse throws on any other shape. The range
        /// runs from 00:00:00 to 23:59:59 local time, 86399 seconds apart on a day without a clock
        /// change.
        /// </summary>
        public void getPeriodFromString(string dateString)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            char[] charSplit = { '-' };
            string[] strArr = dateString.Split(charSplit);
            year = int.Parse(strArr[0]);
            month = int.Parse(strArr[1]);
            day = int.Parse(strArr[2]);
            DateTime beginTime = new DateTime(year, month, day, 0, 0, 0);
            iTimeBegin = getSecond(beginTime);
            DateTime endTime = new DateTime(year, month, day, 23, 59, 59);
            iTimeEnd = getSecond(endTime);
        }
        // 查询服务器的报警/事件
        public void searchServerEvent(int postition, int count = 128)
        {
            // Without a default session nothing is sent. The filter asks for sub-device -1 and
            // processed -1, and a time range covering the selected day. position and count choose
            // the page; the default count is 128.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            BVSearchLogAdapt.GARNEMEX_Search_EventFilter filter = new BVSearchLogAdapt.GARNEMEX_Search_EventFilter();
            filter.iSubDevIdx = -1;
            filter.bProcessed = -1;

            string dateString = treeView.SelectedNode.Text;//以日期查询，那么1天开始结束
            getPeriodFromString(dateString);

            filter.iTimeBegin = this.iTimeBegin;
            filter.iTimeEnd = this.iTimeEnd;

            GARNEMEX_Search_Request searchRequest = new GARNEMEX_Search_Request();
            searchRequest.pData = GARNEMEX_Search_Request.CreateDataArray();
            searchRequest.stSearchInfo = new GARNEMEX_SearchInfo();
            searchRequest.stSearchInfo.iType = (int)GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_EVENT_PROCESSED;
            searchRequest.stSearchInfo.iPostition = postition;
            searchRequest.stSearchInfo.iCount = count;
            IntPtr filterDataPtr = IntPtr.Zero;
            IntPtr searchRequestDataPtr = IntPtr.Zero;

            // The filter is marshalled to unmanaged memory and its bytes are copied into the
            // request's pData array; the whole request is then marshalled again for the SDK call.
            filterDataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_EventFilter)));
            Marshal.StructureToPtr(filter, filterDataPtr, false);
            Marshal.Copy(filterDataPtr, searchRequest.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_EventFilter)));
            if (IntPtr.Zero == filterDataPtr)
            {
                return;
            }

            searchRequestDataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
            Marshal.StructureToPtr(searchRequest, searchRequestDataPtr, false);
            BVSearchLogAdapt.ManagedLayer_SearchLog(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, searchRequestDataPtr);

            // Both buffers are freed once the call returns; results come back through
            // getServerEventList, not from this call.
            Marshal.FreeHGlobal(searchRequestDataPtr);
            Marshal.FreeHGlobal(filterDataPtr);
        }

        /// <summary>
        /// Builds a date string from the first result, with the month and day padded to two digits
        /// (month 3 and day 9 give "-03-09"), and compares it with the selected node's text, so
        /// replies for a day no longer selected are ignored. When position plus the received count
        /// is below the total, it asks for the next page: position 0, count 128 and total 300 lead
        /// to a request at 128.
        /// </summary>
        public void getServerEventList(GARNEMEX_Search_Response response, GARNEMEX_Event_SourceSaved[] sourceSavedList)
        {
            if (sourceSavedList.Length == 0)
            {
                String strExportFailed = MultiLanguage.ConvertDynamicString("FormEventManager_RemoteRecordNull"); 
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strExportFailed), CuToInterface.SHOW_MSG_TYPE.SHOW);
                return;
            }
            string searchDate = string.Format("{0:D}-{1,2:D2}-{2,2:D2}", sourceSavedList[0].stEvent.stTime.iYear, sourceSavedList[0].stEvent.stTime.iMonth, sourceSavedList[0].stEvent.stTime.iDay);
            if (this.treeView.SelectedNode.Text.Equals(searchDate))
            {
                this.displayServerEvent();//显示

                //动态查询当前所有记录  
                if ((response.stSearchInfo.iPostition + response.iCount) < response.stSearchInfo.iTotalCount)//未查询完时  
                {
                    this.searchServerEvent(response.stSearchInfo.iPostition + response.stSearchInfo.iCount, 128);
                }
            }

        }

        /// <summary>
        /// Inserts every event in the event log's CMS list at the top of the grid, with a menu on
        /// unprocessed ones. These rows bypass m_eventList, so a filter change or a new day
        /// selection clears them.
        /// </summary>
        public void displayServerEvent()
        {
            if (m_globalParam.eventLog.CmsEventList.Count == 0)
            {
                String strExportFailed = MultiLanguage.ConvertDynamicString("FormEventManager_RemoteRecordNull"); 
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strExportFailed), CuToInterface.SHOW_MSG_TYPE.SHOW);
            }
            foreach (Event.CmsEvent record in m_globalParam.eventLog.CmsEventList)
            {
                DataGridViewRow dvrData = new DataGridViewRow();
                dvrData.Tag = record;
                string willOperTitle = "";
                if (record.processerId.Length > 0)
                {
                    willOperTitle = "处警人：" + record.processerId;
                }
                string topStr = record.processed ? "no" : "yes";
                string[] rowData = {topStr,
                                    record.time.ToShortDateString()+" "+record.time.TimeOfDay.ToString(),
                                    getUserCombinationText(m_globalParam.currentUser.id), m_globalParam.garnemexSession.DefaultSessionName,
                                    "CMS",
                                    Event.cmsEventCode2Str(record.eventType), "", record.deviceId, record.processerDesc,willOperTitle };

                if (record.processed == false)
                {
                    dvrData.ContextMenuStrip = this.contextMenuStripDataGrid;
                }
                dvrData.CreateCells(dataGridView, rowData);
                dataGridView.Rows.Insert(0, dvrData);
            }
        }

        private string getUserCombinationText(string userAccount)
        {
            return m_globalParam.userGroupInfo.getUserNameAndAccountText(userAccount);            
        }

        //根据界面显示区域大小来决定每次显示的报警条目数目，保证读取速度。但EACH_TIME_GET_EVENT_NUMBER要大于等于可视的条目数目(否则当用鼠标滚轮滚动时前半部OK但后半部会出现空白区)
        private void SetEachTimeGetEventNumber()
        {
            // With a grid 408 pixels high and rows 23 pixels high, this gives 408 / 23 + 2 = 17 +
            // 2 = 19.
            EACH_TIME_GET_EVENT_NUMBER = dataGridView.Height / dataGridView.RowTemplate.Height + 2;//“+2”则显示2次：1次向前翻1页用；1次为了在页面底部时接着向后翻显示页面，就目前来看，不会，但无碍，只是更早地给与更多的显示记录，因为都在这个数目的前半部或后半部分。
        }
        private void InitBatchLoadData()
        {
            // Resets the batch cursor; it is called whenever m_beLoadedEventList is rebuilt.
            m_iWillLoadEventListStartIndex = 0;
        }
        private void ClearEventList()
        {
            if (m_eventList != null)
            {
                m_eventList.Clear();
            }
        }
        private void ClearBeLoadedEventList()
        {
            if (m_beLoadedEventList != null)
            {
                m_beLoadedEventList.Clear();
            }
        }
        /// <summary>
        /// Before FirstLoadListData creates the list, rows passed here are dropped.
        /// </summary>
        private void AddEvent(DataGridViewRow row)
        {
            if (m_eventList != null)
            {
                m_eventList.Insert(0, row);//在文件中的顺序是顶到底，所以插在着而不是append尾巴后
            }
        }
        /// <summary>
        /// Appends to m_beLoadedEventList without clearing it, so callers clear it first. Rows with
        /// fewer than seven cells, or with a null type or sub-type cell, are left out.
        /// </summary>
        private void GetBeLoadedEventList()
        {
            if (m_eventList != null)
            {
                for (int i = 0; i < m_eventList.Count; i++)
                {
                    DataGridViewRow rowData = m_eventList[i] as DataGridViewRow;
                    if (rowData.Cells.Count > 6)
                    {
                        bool flag1 = false;
                        bool flag2 = false;
                        if (rowData.Cells[DGV_COLUMN_INDEX_Event_Type].Value != null && rowData.Cells[DGV_COLUMN_INDEX_Event_Subtype].Value != null)
                        {
                            string str5 = rowData.Cells[DGV_COLUMN_INDEX_Event_Type].Value as string;
                            flag1 = JugeMainTypeStr(str5);
                            string str6 = rowData.Cells[DGV_COLUMN_INDEX_Event_Subtype].Value as string;
                            flag2 = JugeTypeSubStr(str6);
                        }

                        if (flag1)
                        {
                            if (flag2)
                            {
                                m_beLoadedEventList.Add(rowData);
                            }
                        }
                    }
                }
            }
        }
        int m_iWillLoadEventListStartIndex = 0;//要显示的
        /// <summary>
        /// Returns the next slice from m_beLoadedEventList and moves the cursor forward. With 250
        /// rows and a batch size of 100, the calls return rows 0-99, 100-199 and 200-249, after
        /// which the cursor is 250 and each call returns an empty list.
        /// </summary>
        private ArrayList GetWillShowEventList()
        {
            ArrayList willShowEventList = new ArrayList();
            if (m_iWillLoadEventListStartIndex < m_beLoadedEventList.Count)
            {
                if (m_iWillLoadEventListStartIndex + EACH_TIME_GET_EVENT_NUMBER <= m_beLoadedEventList.Count)
                {
                    willShowEventList = m_beLoadedEventList.GetRange(m_iWillLoadEventListStartIndex, EACH_TIME_GET_EVENT_NUMBER);
                    m_iWillLoadEventListStartIndex += EACH_TIME_GET_EVENT_NUMBER;
                }
                else
                {
                    willShowEventList = m_beLoadedEventList.GetRange(m_iWillLoadEventListStartIndex, m_beLoadedEventList.Count - m_iWillLoadEventListStartIndex);
                    m_iWillLoadEventListStartIndex = m_beLoadedEventList.Count;//使得接下来再调用时返回的列表为空，防止多余的加载
                    return willShowEventList;
                }
            }
            return willShowEventList;
        }
        /// <summary>
        /// Adds the next batch to the bottom of the grid. When nothing is left to add, export
        /// stays enabled only while the grid holds rows.
        /// </summary>
        private void ShowEventData()
        {
            // Also covers a null m_beLoadedEventList, which happens while the constructor's combo
            // box handlers run.
            if (m_beLoadedEventList == null || m_iWillLoadEventListStartIndex >= m_beLoadedEventList.Count)
            {
                buttonExport.Enabled = dataGridView.Rows.Count > 0;
                return;
            }
            buttonExport.Enabled = true;

            ArrayList willShowEventList = GetWillShowEventList();

            foreach (DataGridViewRow row in willShowEventList)
            {
                // Adds a new row with the same menu, Tag and cell texts instead of the stored row,
                // so the rows in m_eventList stay outside the grid and can be shown again after a
                // filter change. Cell values that are not strings become null.
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.ContextMenuStrip = row.ContextMenuStrip;
                newRow.Tag = row.Tag;
                string[] vs = new string[row.Cells.Count];
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].Value != null)
                    {
                        vs[i] = row.Cells[i].Value as string;
                    }
                }
                newRow.CreateCells(dataGridView, vs);
                dataGridView.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// Builds ten-cell rows, including the comment, from every in-memory record. It adds them
        /// to m_eventList when today's node is selected or no node is selected. If the selected day
        /// is in another year it stops at the first record; if it is another day of this year, each
        /// record is skipped.
        /// </summary>
        private void loadInstantRecord_BatchLoad()
        {
            foreach (Event.EventRecord record in m_globalParam.eventLog.AllEvent)
            {
                string topStr = record.needOper ? "yes" : "no";
                string subTypeString = "";
                if (record.mainType != Event.MainEventType.Alarm)
                {
                    subTypeString = Event.SUB_EVENT_STR[(int)record.mainType][record.subType];
                }
                else
                {
                    subTypeString = BVSDKAdapter.ConvertEvent2String(record.subType);
                }

                string[] rowData = { topStr, record.time.Date.ToShortDateString() + " " + record.time.TimeOfDay.ToString().Split(new char[]{'.'})[0],
                                     getUserCombinationText(record.usrName), record.sessionName,
                                     m_globalParam.componentType.ToString(), 
                                     Event.MAIN_EVENT_TYPE_STR[(int)record.mainType],
                                     subTypeString,
                                     Event.EVENT_SOURCE[(int)record.source], 
                                     record.message, record.comment };

                DataGridViewRow dvrData = new DataGridViewRow();
                dvrData.Tag = record;
                if (record.needOper)
                {
                    dvrData.ContextMenuStrip = this.contextMenuStripDataGrid;
                }
                dvrData.CreateCells(dataGridView, rowData);
                if (this.treeView.SelectedNode != null)
                {
                    DateTime slelectday = DateTime.Parse(this.treeView.SelectedNode.Text);
                    if (slelectday.Year == DateTime.Now.Year)
                    {
                        if (slelectday.DayOfYear == DateTime.Now.DayOfYear)
                        {
                            AddEvent(dvrData);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    AddEvent(dvrData);
                }
            }
        }
        /// <summary>
        /// Prepares the lists, resets the cursor and sets the batch size, then loads today's
        /// in-memory records. The filtered list becomes a shallow copy of the full list, because
        /// the combo boxes start on "view all". The first batch is shown and the last row is made
        /// current.
        /// </summary>
        private void FirstLoadListData()//更新显示日志事件的前置工作：每次载入可视单元格个数，加载当前预初始化，日志工具条数
        {
            if (m_eventList == null)
            {
                m_eventList = new ArrayList();
            }
            if (m_beLoadedEventList == null)
            {
                m_beLoadedEventList = new ArrayList();
            }
            InitBatchLoadData();
            EACH_TIME_GET_EVENT_NUMBER = 100;//1000太大，每次加载会使GetWillShowEventList()迭代很多次后才能结束
            loadInstantRecord_BatchLoad();//Instant即时
            m_beLoadedEventList = m_eventList.Clone() as ArrayList;

            ShowEventData();

            int rowCounts = dataGridView.Rows.Count;
            if (rowCounts > 0 && dataGridView.Rows[rowCounts - 1] != null && dataGridView.Rows[rowCounts - 1].Cells.Count > 0)
            {
                dataGridView.CurrentCell = dataGridView.Rows[rowCounts - 1].Cells[0];
            }
        }
        /// <summary>
        /// Main reload path for a selected day. It clears the grid and both lists, rebuilds
        /// m_eventList from the day's log file and, for today, the in-memory records (which end up
        /// above the file rows), then filters it and shows the first batch. File rows carry no Tag
        /// and no menu, so they cannot be handled from the grid.
        /// </summary>
        private void loadLocalEventFile_BatchLoad()
        {
            System.Windows.Forms.TreeNode selectNode = treeView.SelectedNode;
            if (selectNode == null || selectNode.TreeView == null)
            {
                return;
            }
            dataGridView.Rows.Clear();
            ClearEventList();
            ClearBeLoadedEventList();

            //由于切换日期需要流化，所以过滤状态数据要初始化
            InitBatchLoadData();

            //以下此if要先于loadInstantRecord，否则报错csharp memory access。
            if (m_globalParam != null && m_globalParam.eventLog != null)
            {
                m_globalParam.eventLog.flushEvent();
                string path = m_globalParam.eventLog.getEventLogFolderPath() + selectNode.Text + ".log";
                try
                {
                    using (StreamReader sr = new StreamReader(path))
                    {
                        string line = "";
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Length > 0)
                            {
                                if (!line.Contains("Version="))
                                {
                                    line = "no" + GlobalConst.gsLogContentSplitter + line;
                                    string[] array = line.Split(GlobalConst.gsLogContentSplitter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                    if (array.Length >= 9)
                                    {
                                        int mainEventType = -1, subEventType = -1;
                                        if (Int32.TryParse(array[5], out mainEventType))
                                        {
                                            if (mainEventType >= 0 && mainEventType < Event.MAIN_EVENT_TYPE_STR.Length)
                                            {
                                                array[5] = Event.MAIN_EVENT_TYPE_STR[mainEventType];
                                            }
                                        }

                                        if (Int32.TryParse(array[6], out subEventType))
                                        {
                                            if (mainEventType != -1)
                                            {
                                                if (mainEventType != 2)
                                                {
                                                    array[6] = Event.SUB_EVENT_STR[mainEventType][subEventType];
                                                }
                                                else
                                                {
                                                    array[6] = BVSDKAdapter.ConvertEvent2String(subEventType);
                                                }
                                            }
                                        }

                                        if (Int32.TryParse(array[7], out mainEventType))
                                        {
                                            if (mainEventType >= 0 && mainEventType <= Event.EVENT_SOURCE.Length)
                                            {
                                                array[7] = Event.EVENT_SOURCE[mainEventType];
                                            }
                                        }

                                    }

                                    // The user field is replaced by the combined text before the
                                    // row is built; every field of the line becomes a cell.
                                    array[2] = getUserCombinationText(array[2]);
                                    DataGridViewRow dvrData2 = new DataGridViewRow();
                                    dvrData2.CreateCells(dataGridView, array);

                                    // A row is kept, and reading continues, only while the
                                    // selected node still shows the day this load began with.
                                    if (selectNode.Text.Equals(treeView.SelectedNode.Text))
                                    {
                                        AddEvent(dvrData2);
                                    }

                                }
                            }
                            if (!selectNode.Text.Equals(treeView.SelectedNode.Text))
                            {
                                return;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // The in-memory records are added after the file rows; AddEvent inserts at the front,
            // so they come first in the list.
            if (!string.IsNullOrEmpty(selectNode.Text))
            {
                DateTime slelectday = DateTime.Parse(selectNode.Text);
                if (slelectday.Year == DateTime.Now.Year)
                {
                    if (slelectday.DayOfYear == DateTime.Now.DayOfYear)
                    {
                        loadInstantRecord_BatchLoad();
                    }
                }
            }

            GetBeLoadedEventList();

            ShowEventData();
        }
        private void comboBoxEventTypeMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the grid first, then swaps the sub-type list, which may already refilter
            // once. It then refilters from m_eventList and shows the first batch; the log file is
            // not read again.
            dataGridView.Rows.Clear();
            ChangeComboBoxEventTypeSub(comboBoxEventTypeMain.SelectedIndex);
            ClearBeLoadedEventList();
            InitBatchLoadData();
            GetBeLoadedEventList();
            ShowEventData();
        }

        private void comboBoxEventTypeSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilters the rows already held in m_eventList from the start; nothing is reloaded
            // from disk.
            dataGridView.Rows.Clear();
            ClearBeLoadedEventList();
            InitBatchLoadData();
            GetBeLoadedEventList();
            ShowEventData();
        }
        private void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Loads the next batch once the last row is in view. With 100 rows and 17 rows fully
            // shown, scrolling to first row 83 gives 83 + 17 = 100 and adds the next batch.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && (e.NewValue + dataGridView.DisplayedRowCount(false) == dataGridView.Rows.Count))
            {
                ShowEventData();
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The default file name carries the current time, so repeated exports do not clash.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = "Event Manager " + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            saveDialog.Filter = "Excel 工作薄（*.xls）|*.xls";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            FileStream newFile = null;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create replaces an existing file. The stream is handed to the
                    // export dialog, which shows modally; an exception from creating the file or
                    // from the dialog shows the failure message.
                    newFile = new FileStream(saveDialog.FileName, FileMode.Create);
                    m_logExportStatus = new FormEventExportStatus(dataGridView, newFile);//newFile传进去以后关闭 会在传进去的线程里面
                    m_logExportStatus.ShowDialog();
                    m_logExportStatus = null;
                }
                catch
                {
                    String strExportFailed = MultiLanguage.ConvertString("ShowLogQurryResult", "CreateExcelFileFailed", "创建Excel文件失败！"); 
                    CuToInterface.showWinMsgBox(strExportFailed, MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
                }
            }
        }
        #endregion
    }
}
