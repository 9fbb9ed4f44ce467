/*
 * Lists recording files from three sources (local disk, an FTP listing, and a server-side search)
 * in one paged grid, with a per-row download percentage worked out from the size of the locally
 * saved copy. Each source is turned into RecordCheckControl.LocalFileRecord items. m_recordsBackup
 * keeps the full converted list and m_records the working copy that date filters trim, and the
 * refreshDataSheet overloads draw one page of it from m_currentPage and m_itemsPerPage. Search
 * results go through the nested RecordCache, which keeps a few fetched windows and calls
 * showRecords back through a static delegate with the slice for the requested page. The paging
 * buttons and page-size labels move or reset m_currentPage, clear the grid and redraw, from
 * m_records for FTP lists or from the cache for search lists. Row menus open, download, pause,
 * delete, locate or export files, and they resolve the local path differently for FTP and search
 * records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using System.Diagnostics;
using System.IO;
using BrariDex;
using System.Xml.Serialization;

namespace EvneTra
{
    /// <summary>
    /// User control holding the record grid above a docked paging bar. It needs the shared
    /// MonitorGlobalParam at construction, because many handlers reach the record-check panel, the
    /// config and the main form through it.
    /// </summary>
    public class RecordCheckWorkingArea : UserControl
    {
        #region parameters
        /// <summary>
        /// Source of the listed records. Local rows open straight from the path in their file-path
        /// cell. Device and Remote rows get a download percentage from the saved copy and open only
        /// once that percentage reaches 100.
        /// </summary>
        public enum RecordType
        {
            Local,
            Device,
            Remote
        };
        /// <summary>
        /// Selects how openFile launches a media file. DEFAULT and SELRARIX_PLAYER both start
        /// Player.exe from the application folder. SYSTEM_PLAYER hands the path to the shell, and
        /// PLAYBACK switches the main form to record play and loads the file there.
        /// </summary>
        public enum OpenMode
        {
            OPEN_MODE_DEFAULT,          // 默认方式打开
            OPEN_MODE_SYSTEM_PLAYER,    // 系统默认播放器打开
            OPEN_MODE_SELRARIX_PLAYER,  // 自带播放器打开
            OPEN_MODE_SELRARIX_PLAYBACK // 回放方式打开
        };

        /// <summary>
        /// One-based page number. setCountPage pulls it down to the page total, and the paging
        /// handlers reset it to 1 or step it.
        /// </summary>
        private int m_currentPage = 1;                              // 当前页数
        /// <summary>
        /// Window cache for search results. Its szTargetId also fills the ID column in
        /// refreshDataSheet(ArrayList) for FTP lists, because showRecordFiles copies the current PU
        /// ID into it.
        /// </summary>
        private RecordCache m_RecordCache = new RecordCache();      // 页缓存
        /// <summary>
        /// Can be 20, 50, 100 or 10000, set by the page-size labels. The default of 20 matches
        /// label_20, which starts out with the ControlDark highlight in the designer.
        /// </summary>
        private int m_itemsPerPage = 20;                            // 每页显示个数
        /// <summary>
        /// Filled by setCountPageView with the records of checked types, then sorted and redrawn by
        /// column-header clicks.
        /// </summary>
        private ArrayList m_recordList = new ArrayList();
        /// <summary>
        /// Sort direction for the next column-header click, flipped after each sort.
        /// data_Sort_CompareHandle also reads it while the sort is running, before the flip.
        /// </summary>
        private bool flag = true;                                   // 升降序


        #region 相关常量
        /// <summary>
        /// The column indexes follow the AddRange order in InitializeComponent: num 0, puId 1,
        /// channelNo 2, reason 3, beginTime 4, endTime 5, fileType 6, fileSize 7, downloadPercent
        /// 8, fileName 9, filePath 10, and the two description columns 11 and 12. Reordering the
        /// columns breaks every Cells[...] lookup that uses these constants.
        /// </summary>
        private const int PUID_INDEX = 1;
        private const int RECORD_BEGIN_TIME_COLUMN_INDEX = 4;
        // 文件大小
        private const int TOTAL_FILE_SIZE = 7;
        // 下载百分比
        private const int DOWNLOAD_PERCENT_INDEX = 8;
        // 文件路径
        private const int FILE_PATH_COLUMN_INDEX = 10;
        #endregion

        #region 枚举
        // 记录的需求类型:从FTP的请求;从搜素查询的列表得到
        public enum RecordThrough
        {
            /// <summary>
            /// Default value of m_recordThrough. While it holds, the paging handlers clear the grid
            /// but take neither redraw branch.
            /// </summary>
            UNKNOW,
            /// <summary>
            /// Set by refreshLocalDataSheet and showRecordFiles. Pages are cut locally from
            /// m_records, and the local path comes from GetRemoteFileLocalSavePath.
            /// </summary>
            THROUGH_FTP,
            /// <summary>
            /// Set by the search methods. Pages come from RecordCache, row numbers are offset by
            /// the page start, and local paths come from getLocalStoragePath with the cache's PU
            /// and target IDs.
            /// </summary>
            THROUGH_SEARCH,
        }

        /// <summary>
        /// 日志查询开始下载文件时，对外返回最近进度（还是下载完成时存在文件大小为0的情况，进度无法获得）
        /// </summary>
        public enum EmumDownloadProgressType
        {
            /// <summary>
            /// 正在下载
            /// </summary>
            DOWNLOAD,
            /// <summary>
            /// 已经下载(包含下载已经完成回传进度1.0或者下载没有完成但是连接已经关闭的情况 都代表下载完成)
            /// </summary>
            DOWNLOAD_CLOSED,
        }

        #endregion

        #region 界面test

        /// <summary>
        /// Owns the two context menus and the tooltip, so Dispose releases them with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLocal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenFolder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenFile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRemote;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDownload;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFolder;
        #endregion
        /// <summary>
        /// Shared application state passed to the constructor. It gives access to the record-check
        /// panel (filter boxes, tabs), the download save path, the main form's left panel and the
        /// playback view.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Local, Device or Remote, taken from the last show call. Only Device and Remote rows get
        /// a measured download percentage. Local rows are fixed at 100.
        /// </summary>
        private RecordType m_currentType;
        /// <summary>
        /// Unfiltered list from the last showRecordFiles or showRecords call. The date filters
        /// rebuild m_records from a clone of it, so successive filters do not narrow each other.
        /// </summary>
        private ArrayList m_recordsBackup;
        /// <summary>
        /// Working list the FTP pages are cut from. For search lists it holds only the current page
        /// slice, and the paging handlers just check that it is non-empty.
        /// showSearchRecordFilesByPUGroup appends to it.
        /// </summary>
        private ArrayList m_records;
        /// <summary>
        /// Record-check panel passed to each show method. It supplies the file-type filter, path
        /// resolution and download start/stop, so the handlers that use it need one of those calls
        /// to have run first.
        /// </summary>
        private RecordCheckControl m_recordLeftCtrl;
        /// <summary>
        /// Row of the last mouse-up in the grid, or -1 on the header. Double-click, open and delete
        /// checks read the download percent of this row.
        /// </summary>
        private int m_currentRowIndex;
        private RecordThrough m_recordThrough;
        private BVSearchLogAdapt.GARNEMEX_Search_FileFilter m_fileFilter;

        // 记录每一种文件最后的个数
        private int gpsCount;
        /// <summary>
        /// Per-type counts from the last recount. Only types whose box is checked on the
        /// record-check panel are counted. setCountFilterType and setCountPageView zero them first,
        /// and setCountPage sums them into the page total.
        /// </summary>
        private int videoCount;
        private int figureCount ;
        private int  audioCount ;
        private int logCount;
        #endregion

        #region 翻页条

        /// <summary>
        /// Paging bar. The 20/50/100/all labels act as one radio group, and the selected one is
        /// marked only by its ControlDark background.
        /// </summary>
        private Button button_Frist;
        private Button button_Prev;
        private Button button_Next;
        private Button button_Last;
        private Label label_20;
        private Label label_50;
        private Label label_100;
        private Label label_all;
        private Panel panel1;
        private Label label_Items;
        private Label label_TotalPage;
        private Label label_CurrentPage;
        /// <summary>
        /// Page entry box, limited to 1 through int.MaxValue. button_Jump clamps a value above the
        /// page total down to the last page.
        /// </summary>
        private NumericUpDown numericUpDown_CurrentPage;
        private Button button_Jump;
        #endregion



        /// <summary>
        /// Open-with submenu. Its three items share menuItemOpenModeToolStripMenuItem_Click, which
        /// tells them apart by sender. contextMenuStripRemote_Opening enables the submenu only for
        /// a fully downloaded .mkv or .dav file.
        /// </summary>
        private ToolStripMenuItem m_menuItemOpenMode;
        private ToolStripMenuItem m_menuItemOpenModePlayBack;
        private ToolStripMenuItem m_menuItemOpenModeSelraRixPlayer;
        private ToolStripMenuItem m_menuItemOpenModeSystemPlayer;
        private ToolStripMenuItem ToolStripMenuItemDeleteFile;
        private DataGridViewTextBoxColumn num;
        private DataGridViewTextBoxColumn puId;
        private DataGridViewTextBoxColumn channelNo;
        private DataGridViewTextBoxColumn reason;
        private DataGridViewTextBoxColumn beginTime;
        private DataGridViewTextBoxColumn endTime;
        private DataGridViewTextBoxColumn fileType;
        private DataGridViewTextBoxColumn fileSize;
        private DataGridViewTextBoxColumn downloadPercent;
        private DataGridViewTextBoxColumn fileName;
        private DataGridViewTextBoxColumn filePath;
        private DataGridViewTextBoxColumn description1;
        private DataGridViewTextBoxColumn description2;
        /// <summary>
        /// Public record grid. Each row's Tag holds its LocalFileRecord, and the percent column
        /// holds a boxed float that getRowDownPercent unboxes.
        /// </summary>
        public DataGridView dataGridViewRecord;
        private ToolTip toolTip;
        private ToolStripMenuItem ToolStripMenuItemExport;
        private ToolStripMenuItem ToolStripMenuItemRemoteExport;
        /// <summary>
        /// Running row number for showSearchRecordFilesByPUGroup appends. It carries on across
        /// batches until clearRecords sets it back to 0.
        /// </summary>
        private int m_DataSheetItemIndex;

        private System.Collections.ArrayList m_ExportRecord = new ArrayList();

        /// <summary>
        /// Releases the designer container, and through it the context menus and the tooltip, when
        /// disposing is true.
        /// </summary>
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
        /// Designer layout. It builds 13 read-only grid columns, the local menu (open, delete,
        /// folder, export), the remote menu (download, open-with, folder, delete, export), and the
        /// paging panel docked at the bottom, then wires every handler used below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle percentCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewRecord = new System.Windows.Forms.DataGridView();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.puId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.channelNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beginTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.downloadPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.description1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.description2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripLocal = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRemote = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenMode = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenModePlayBack = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenModeSelraRixPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenModeSystemPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRemoteExport = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Frist = new System.Windows.Forms.Button();
            this.button_Prev = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Last = new System.Windows.Forms.Button();
            this.label_20 = new System.Windows.Forms.Label();
            this.label_50 = new System.Windows.Forms.Label();
            this.label_100 = new System.Windows.Forms.Label();
            this.label_all = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numericUpDown_CurrentPage = new System.Windows.Forms.NumericUpDown();
            this.label_CurrentPage = new System.Windows.Forms.Label();
            this.label_TotalPage = new System.Windows.Forms.Label();
            this.label_Items = new System.Windows.Forms.Label();
            this.button_Jump = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecord)).BeginInit();
            this.contextMenuStripLocal.SuspendLayout();
            this.contextMenuStripRemote.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CurrentPage)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewRecord
            // 
            this.dataGridViewRecord.AllowUserToAddRows = false;
            this.dataGridViewRecord.AllowUserToDeleteRows = false;
            this.dataGridViewRecord.AllowUserToResizeRows = false;
            this.dataGridViewRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRecord.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRecord.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewRecord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRecord.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridViewRecord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewRecord.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.num,
            this.puId,
            this.channelNo,
            this.reason,
            this.beginTime,
            this.endTime,
            this.fileType,
            this.fileSize,
            this.downloadPercent,
            this.fileName,
            this.filePath,
            this.description1,
            this.description2});
            this.dataGridViewRecord.Location = new System.Drawing.Point(3, -3);
            this.dataGridViewRecord.Name = "dataGridViewRecord";
            this.dataGridViewRecord.ReadOnly = true;
            this.dataGridViewRecord.RowHeadersVisible = false;
            rowsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowsCellStyle.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewRecord.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridViewRecord.RowTemplate.Height = 25;
            this.dataGridViewRecord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRecord.Size = new System.Drawing.Size(855, 464);
            this.dataGridViewRecord.TabIndex = 0;
            this.dataGridViewRecord.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRecord_CellDoubleClick);
            this.dataGridViewRecord.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewRecord_CellMouseUp);
            this.dataGridViewRecord.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewRecord_ColumnHeaderMouseClick);
            this.dataGridViewRecord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewRecord_KeyUp);
            // 
            // num
            // 
            this.num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.num.HeaderText = "序号";
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.Width = 60;
            // 
            // puId
            // 
            this.puId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.puId.HeaderText = "设备ID";
            this.puId.Name = "puId";
            this.puId.ReadOnly = true;
            this.puId.Width = 72;
            // 
            // channelNo
            // 
            this.channelNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.channelNo.HeaderText = "通道号";
            this.channelNo.Name = "channelNo";
            this.channelNo.ReadOnly = true;
            this.channelNo.Width = 72;
            // 
            // reason
            // 
            this.reason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.reason.HeaderText = "录像原因";
            this.reason.Name = "reason";
            this.reason.ReadOnly = true;
            this.reason.Width = 84;
            // 
            // beginTime
            // 
            this.beginTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.beginTime.HeaderText = "开始时间";
            this.beginTime.Name = "beginTime";
            this.beginTime.ReadOnly = true;
            this.beginTime.Width = 84;
            // 
            // endTime
            // 
            this.endTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.endTime.HeaderText = "结束时间";
            this.endTime.Name = "endTime";
            this.endTime.ReadOnly = true;
            this.endTime.Width = 84;
            // 
            // fileType
            // 
            this.fileType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.fileType.HeaderText = "文件类型";
            this.fileType.Name = "fileType";
            this.fileType.ReadOnly = true;
            this.fileType.Width = 84;
            // 
            // fileSize
            // 
            this.fileSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.fileSize.HeaderText = "文件大小(MB)";
            this.fileSize.Name = "fileSize";
            this.fileSize.ReadOnly = true;
            this.fileSize.Width = 108;
            // 
            // downloadPercent
            // 
            this.downloadPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            percentCellStyle.Format = "N2";
            percentCellStyle.NullValue = null;
            this.downloadPercent.DefaultCellStyle = percentCellStyle;
            this.downloadPercent.HeaderText = "下载进度(%)";
            this.downloadPercent.Name = "downloadPercent";
            this.downloadPercent.ReadOnly = true;
            this.downloadPercent.Width = 102;
            // 
            // fileName
            // 
            this.fileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.fileName.HeaderText = "文件名";
            this.fileName.Name = "fileName";
            this.fileName.ReadOnly = true;
            this.fileName.Width = 160;
            // 
            // filePath
            // 
            this.filePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.filePath.HeaderText = "存储路径";
            this.filePath.MinimumWidth = 140;
            this.filePath.Name = "filePath";
            this.filePath.ReadOnly = true;
            // 
            // description1
            // 
            this.description1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.description1.HeaderText = "描述1";
            this.description1.MinimumWidth = 80;
            this.description1.Name = "description1";
            this.description1.ReadOnly = true;
            this.description1.Width = 80;
            // 
            // description2
            // 
            this.description2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.description2.HeaderText = "描述2";
            this.description2.MinimumWidth = 80;
            this.description2.Name = "description2";
            this.description2.ReadOnly = true;
            this.description2.Width = 80;
            // 
            // contextMenuStripLocal
            // 
            this.contextMenuStripLocal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenFile,
            this.toolStripMenuItemDel,
            this.toolStripMenuItemOpenFolder,
            this.ToolStripMenuItemExport});
            this.contextMenuStripLocal.Name = "contextMenuStrip";
            this.contextMenuStripLocal.Size = new System.Drawing.Size(158, 92);
            // 
            // toolStripMenuItemOpenFile
            // 
            this.toolStripMenuItemOpenFile.Name = "toolStripMenuItemOpenFile";
            this.toolStripMenuItemOpenFile.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemOpenFile.Text = "打开文件";
            this.toolStripMenuItemOpenFile.Click += new System.EventHandler(this.toolStripMenuItemOpenFile_Click);
            // 
            // toolStripMenuItemDel
            // 
            this.toolStripMenuItemDel.Name = "toolStripMenuItemDel";
            this.toolStripMenuItemDel.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemDel.Text = "删除";
            this.toolStripMenuItemDel.Click += new System.EventHandler(this.toolStripMenuItemDel_Click);
            // 
            // toolStripMenuItemOpenFolder
            // 
            this.toolStripMenuItemOpenFolder.Name = "toolStripMenuItemOpenFolder";
            this.toolStripMenuItemOpenFolder.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemOpenFolder.Text = "打开文件目录...";
            this.toolStripMenuItemOpenFolder.Click += new System.EventHandler(this.toolStripMenuItemOpenFolder_Click);
            // 
            // ToolStripMenuItemExport
            // 
            this.ToolStripMenuItemExport.Name = "ToolStripMenuItemExport";
            this.ToolStripMenuItemExport.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItemExport.Text = "文件导出";
            this.ToolStripMenuItemExport.Click += new System.EventHandler(this.ToolStripMenuItemExport_Click);
            // 
            // contextMenuStripRemote
            // 
            this.contextMenuStripRemote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDownload,
            this.m_menuItemOpenMode,
            this.toolStripMenuItemFolder,
            this.ToolStripMenuItemDeleteFile,
            this.ToolStripMenuItemRemoteExport});
            this.contextMenuStripRemote.Name = "contextMenuStripRemote";
            this.contextMenuStripRemote.Size = new System.Drawing.Size(158, 114);
            this.contextMenuStripRemote.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripRemote_Opening);
            // 
            // toolStripMenuItemDownload
            // 
            this.toolStripMenuItemDownload.Name = "toolStripMenuItemDownload";
            this.toolStripMenuItemDownload.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemDownload.Text = "下载";
            this.toolStripMenuItemDownload.Click += new System.EventHandler(this.toolStripMenuItemDownload_Click);
            // 
            // m_menuItemOpenMode
            // 
            this.m_menuItemOpenMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemOpenModePlayBack,
            this.m_menuItemOpenModeSelraRixPlayer,
            this.m_menuItemOpenModeSystemPlayer});
            this.m_menuItemOpenMode.Name = "m_menuItemOpenMode";
            this.m_menuItemOpenMode.Size = new System.Drawing.Size(157, 22);
            this.m_menuItemOpenMode.Text = "打开方式";
            // 
            // m_menuItemOpenModePlayBack
            // 
            this.m_menuItemOpenModePlayBack.Name = "m_menuItemOpenModePlayBack";
            this.m_menuItemOpenModePlayBack.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemOpenModePlayBack.Text = "回放";
            this.m_menuItemOpenModePlayBack.Click += new System.EventHandler(this.menuItemOpenModeToolStripMenuItem_Click);
            // 
            // m_menuItemOpenModeSelraRixPlayer
            // 
            this.m_menuItemOpenModeSelraRixPlayer.Name = "m_menuItemOpenModeSelraRixPlayer";
            this.m_menuItemOpenModeSelraRixPlayer.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemOpenModeSelraRixPlayer.Text = "播放器";
            this.m_menuItemOpenModeSelraRixPlayer.Click += new System.EventHandler(this.menuItemOpenModeToolStripMenuItem_Click);
            // 
            // m_menuItemOpenModeSystemPlayer
            // 
            this.m_menuItemOpenModeSystemPlayer.Name = "m_menuItemOpenModeSystemPlayer";
            this.m_menuItemOpenModeSystemPlayer.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemOpenModeSystemPlayer.Text = "系统默认播放器";
            this.m_menuItemOpenModeSystemPlayer.Click += new System.EventHandler(this.menuItemOpenModeToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFolder
            // 
            this.toolStripMenuItemFolder.Name = "toolStripMenuItemFolder";
            this.toolStripMenuItemFolder.Size = new System.Drawing.Size(157, 22);
            this.toolStripMenuItemFolder.Text = "打开文件目录...";
            this.toolStripMenuItemFolder.Click += new System.EventHandler(this.toolStripMenuItemFolder_Click);
            // 
            // ToolStripMenuItemDeleteFile
            // 
            this.ToolStripMenuItemDeleteFile.Name = "ToolStripMenuItemDeleteFile";
            this.ToolStripMenuItemDeleteFile.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItemDeleteFile.Text = "删除";
            this.ToolStripMenuItemDeleteFile.Click += new System.EventHandler(this.ToolStripMenuItemDeleteFile_Click);
            // 
            // ToolStripMenuItemRemoteExport
            // 
            this.ToolStripMenuItemRemoteExport.Name = "ToolStripMenuItemRemoteExport";
            this.ToolStripMenuItemRemoteExport.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItemRemoteExport.Text = "文件导出";
            this.ToolStripMenuItemRemoteExport.Click += new System.EventHandler(this.ToolStripMenuItemExport_Click);
            // 
            // button_Frist
            // 
            this.button_Frist.Location = new System.Drawing.Point(13, 3);
            this.button_Frist.Name = "button_Frist";
            this.button_Frist.Size = new System.Drawing.Size(35, 23);
            this.button_Frist.TabIndex = 2;
            this.button_Frist.Text = "<<";
            this.button_Frist.UseVisualStyleBackColor = true;
            this.button_Frist.Click += new System.EventHandler(this.button_Frist_Click);
            // 
            // button_Prev
            // 
            this.button_Prev.Location = new System.Drawing.Point(62, 3);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(35, 23);
            this.button_Prev.TabIndex = 2;
            this.button_Prev.Text = "|<";
            this.button_Prev.UseVisualStyleBackColor = true;
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            // 
            // button_Next
            // 
            this.button_Next.Location = new System.Drawing.Point(111, 3);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(35, 23);
            this.button_Next.TabIndex = 2;
            this.button_Next.Text = ">|";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Last
            // 
            this.button_Last.Location = new System.Drawing.Point(160, 3);
            this.button_Last.Name = "button_Last";
            this.button_Last.Size = new System.Drawing.Size(35, 23);
            this.button_Last.TabIndex = 2;
            this.button_Last.Text = ">>";
            this.button_Last.UseVisualStyleBackColor = true;
            this.button_Last.Click += new System.EventHandler(this.button_Last_Click);
            // 
            // label_20
            // 
            this.label_20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_20.AutoSize = true;
            this.label_20.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_20.Location = new System.Drawing.Point(714, 8);
            this.label_20.Name = "label_20";
            this.label_20.Size = new System.Drawing.Size(19, 14);
            this.label_20.TabIndex = 3;
            this.label_20.Text = "20";
            this.label_20.Click += new System.EventHandler(this.label_20_Click);
            // 
            // label_50
            // 
            this.label_50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_50.AutoSize = true;
            this.label_50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_50.Location = new System.Drawing.Point(742, 8);
            this.label_50.Name = "label_50";
            this.label_50.Size = new System.Drawing.Size(19, 14);
            this.label_50.TabIndex = 3;
            this.label_50.Text = "50";
            this.label_50.Click += new System.EventHandler(this.label_50_Click);
            // 
            // label_100
            // 
            this.label_100.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_100.AutoSize = true;
            this.label_100.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_100.Location = new System.Drawing.Point(770, 8);
            this.label_100.Name = "label_100";
            this.label_100.Size = new System.Drawing.Size(25, 14);
            this.label_100.TabIndex = 3;
            this.label_100.Text = "100";
            this.label_100.Click += new System.EventHandler(this.label_100_Click);
            // 
            // label_all
            // 
            this.label_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_all.AutoSize = true;
            this.label_all.BackColor = System.Drawing.SystemColors.Control;
            this.label_all.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_all.Location = new System.Drawing.Point(804, 8);
            this.label_all.Name = "label_all";
            this.label_all.Size = new System.Drawing.Size(31, 14);
            this.label_all.TabIndex = 3;
            this.label_all.Text = "全部";
            this.label_all.Visible = false;
            this.label_all.Click += new System.EventHandler(this.label_all_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.numericUpDown_CurrentPage);
            this.panel1.Controls.Add(this.button_Frist);
            this.panel1.Controls.Add(this.label_CurrentPage);
            this.panel1.Controls.Add(this.label_TotalPage);
            this.panel1.Controls.Add(this.label_Items);
            this.panel1.Controls.Add(this.label_all);
            this.panel1.Controls.Add(this.button_Prev);
            this.panel1.Controls.Add(this.label_100);
            this.panel1.Controls.Add(this.button_Next);
            this.panel1.Controls.Add(this.label_50);
            this.panel1.Controls.Add(this.button_Jump);
            this.panel1.Controls.Add(this.button_Last);
            this.panel1.Controls.Add(this.label_20);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 467);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 29);
            this.panel1.TabIndex = 4;
            // 
            // numericUpDown_CurrentPage
            // 
            this.numericUpDown_CurrentPage.Location = new System.Drawing.Point(339, 4);
            this.numericUpDown_CurrentPage.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_CurrentPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_CurrentPage.Name = "numericUpDown_CurrentPage";
            this.numericUpDown_CurrentPage.Size = new System.Drawing.Size(41, 21);
            this.numericUpDown_CurrentPage.TabIndex = 31;
            this.numericUpDown_CurrentPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label_CurrentPage
            // 
            this.label_CurrentPage.Location = new System.Drawing.Point(289, 8);
            this.label_CurrentPage.Name = "label_CurrentPage";
            this.label_CurrentPage.Size = new System.Drawing.Size(47, 12);
            this.label_CurrentPage.TabIndex = 3;
            this.label_CurrentPage.Text = "当前页:";
            this.label_CurrentPage.MouseHover += new System.EventHandler(this.label_TotalPage_MouseHover);
            // 
            // label_TotalPage
            // 
            this.label_TotalPage.Location = new System.Drawing.Point(213, 8);
            this.label_TotalPage.Name = "label_TotalPage";
            this.label_TotalPage.Size = new System.Drawing.Size(70, 12);
            this.label_TotalPage.TabIndex = 3;
            this.label_TotalPage.Text = "总页数:1";
            this.label_TotalPage.MouseHover += new System.EventHandler(this.label_TotalPage_MouseHover);
            // 
            // label_Items
            // 
            this.label_Items.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Items.Location = new System.Drawing.Point(560, 8);
            this.label_Items.Name = "label_Items";
            this.label_Items.Size = new System.Drawing.Size(142, 12);
            this.label_Items.TabIndex = 3;
            this.label_Items.Text = "每页显示条目:";
            this.label_Items.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button_Jump
            // 
            this.button_Jump.Location = new System.Drawing.Point(389, 3);
            this.button_Jump.Name = "button_Jump";
            this.button_Jump.Size = new System.Drawing.Size(42, 23);
            this.button_Jump.TabIndex = 2;
            this.button_Jump.Text = "跳转";
            this.button_Jump.UseVisualStyleBackColor = true;
            this.button_Jump.Click += new System.EventHandler(this.button_Jump_Click);
            // 
            // RecordCheckWorkingArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridViewRecord);
            this.Name = "RecordCheckWorkingArea";
            this.Size = new System.Drawing.Size(858, 496);
            this.Load += new System.EventHandler(this.RecordCheckWorkingArea_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRecord)).EndInit();
            this.contextMenuStripLocal.ResumeLayout(false);
            this.contextMenuStripRemote.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CurrentPage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The static RecordCache.m_showRecords is pointed at this instance's showRecords. Because
        /// the field is static, cache hits from any RecordCache draw into the most recently
        /// constructed control.
        /// </summary>
        public RecordCheckWorkingArea(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // InitializeComponent must run before the tooltip call, because label_TotalPage and
            // toolTip exist only after it.
            InitializeComponent();
            // The tooltip repeats the total-page label text. Every place that rewrites the label
            // sets the tooltip again so the two stay equal.
            toolTip.SetToolTip(this.label_TotalPage, this.label_TotalPage.Text);
            RecordCache.m_showRecords = new RecordCache.DeleShowRecords(showRecords);
        }

        /// <summary>
        /// Shows a local file list. It marks the source as Local and THROUGH_FTP, copies the
        /// records into a fresh m_records, draws them with the three-argument refreshDataSheet
        /// (optionally appending), then gives every row the local menu.
        /// </summary>
        public void refreshLocalDataSheet(RecordCheckControl recordLeftCtrl, ArrayList records, bool append)
        {
            m_recordLeftCtrl = recordLeftCtrl;
            m_recordThrough = RecordThrough.THROUGH_FTP;

            m_currentType = RecordType.Local;
            this.m_records = new ArrayList();
            this.m_records.Clear();
            // Each item is cast to LocalFileRecord, so an element of any other type throws
            // InvalidCastException here, before the grid changes.
            foreach (RecordCheckControl.LocalFileRecord record in records)
            {
                m_records.Add(record);
            }
            // 刷新表格
            refreshDataSheet(records, append, m_currentType);
            // Runs after the draw because setRecordContextMenuStrip only reaches rows that already
            // exist.
            setRecordContextMenuStrip(contextMenuStripLocal);
        }
        /// <summary>
        /// Assigns the menu to rows that exist now. Rows added later have none until this runs
        /// again, so each redraw path calls it after adding rows.
        /// </summary>
        private void setRecordContextMenuStrip(ContextMenuStrip strip)
        {
            foreach (DataGridViewRow row in this.dataGridViewRecord.Rows)
            {
                row.ContextMenuStrip = strip;
            }
        }
        /// <summary>
        /// Draws local records into the grid, continuing the numbering when appending. It updates
        /// the page-total label from m_records, then takes records from the start of the list until
        /// index reaches m_itemsPerPage * m_currentPage. Records hidden by the file-type filter or
        /// with an unusable begin date add no row and do not advance index.
        /// </summary>
        private void refreshDataSheet(ArrayList records, bool append, RecordType type)
        {
            int index = 0;

            // Ceiling division. For example, 45 records at 20 per page give 2 + 1 = 3 pages, and
            // 40 records give exactly 2.
            int iTotalPage = m_records.Count / m_itemsPerPage + (m_records.Count % m_itemsPerPage == 0 ? 0 : 1);
            // An empty list still reports one page, so the label never reads zero.
            if (iTotalPage == 0)
            {
                iTotalPage = 1;
            }

            label_TotalPage.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TotalPage", "总页数") + ":" + iTotalPage.ToString();
            toolTip.SetToolTip(this.label_TotalPage, this.label_TotalPage.Text);
            numericUpDown_CurrentPage.Value = m_currentPage;
            // A grid that already holds a full page is left as it is, so an append onto a full
            // page adds nothing.
            if (dataGridViewRecord.Rows.Count >= m_itemsPerPage)
            {
                return;
            }

            if (append == false)
            {
                dataGridViewRecord.Rows.Clear();
            }
            else// 追加数据
            {
                // When appending, numbering and the page limit carry on from the rows already
                // present.
                index = dataGridViewRecord.Rows.Count;
            }
            // 计算文件总数
            int recordsCount = records.Count;
            // Row numbers are zero-padded to the digit count of the record total. For example, 250
            // records give the format "000", so the seventh row reads "007".
            int strLen = recordsCount.ToString().Length;
            string noStr = "";
            for (int k = 0; k < strLen; k++)
            {
                noStr += "0";
            }
            // 记录文件名细节
            foreach (RecordCheckControl.LocalFileRecord record in records)
            {
                // Stops at the end of the current page. index counts only rows actually added.
                if (index >= m_itemsPerPage * m_currentPage)
                {
                    break;
                }
                string strType = "";
                string strTimeEnd = "";
                String strTimeBegin = "";
                // A begin time in 1970 is shown with the invalid-time text instead of a formatted
                // date.
                if (record.beginTime.Year != 1970)
                {
                    strTimeBegin = record.beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strTimeBegin = "无效时间";
                }
                // Sets the type text and applies the panel's FilterFileType bit mask: 1 video, 2
                // snapshot, 4 GPS, 8 audio, 16 log, and 0 for no filter. For example, a mask of 5
                // (video and GPS) skips a snapshot, because 5 & 2 is 0. Snapshots never get an end
                // time.
                switch (record.fileType)
                {
                    case RecordCheckControl.FileType.FIGURE:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_IMG", "截图文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 2) != 2)
                            continue;
                        break;

                    case RecordCheckControl.FileType.VIDEO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_VIDEO", "视频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (m_recordLeftCtrl.FilterFileType & 1) != 1)
                            continue;
                        // End times in 1970 keep only the clock part. Every other end time gets
                        // the full date and time.
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.GPS:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_GPS", "GPS文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 4) != 4)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.AUDIO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_AUDIO", "音频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 8) != 8)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.LOG:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_LOG", "日志文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 16) != 16)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;
                }
                // Only records that pass this begin-date check get a row. The others are dropped
                // without touching index.
                if (record.beginTime.Year >= 1970 
                    && record.beginTime.Month >= 1 && record.beginTime.Month <= 12 
                    && record.beginTime.Day >= 1 && record.beginTime.Day <= 31)
                {
                    // 解析路径
                    string strFileName = BVSDKAdapter.ParsePathGetFileName(record.filePath, -1);

                    // The ID is the text before the first underscore, or before the second
                    // underscore when the first segment is "PU". For example,
                    // "PU_1234_03_rest.mkv" gives the ID "PU_1234", then the channel text "03".
                    int begin = 0;
                    int end = strFileName.IndexOf('_');

                    // 代理视频
                    if (strFileName.Substring(begin, end).Equals("PU", StringComparison.CurrentCultureIgnoreCase))
                    {
                        end = strFileName.IndexOf('_', end + 1);
                    }

                    // begin is 0 here, so end doubles as the substring length.
                    string strID = strFileName.Substring(begin,end);

                    begin = end + 1;
                    end = strFileName.IndexOf('_', begin);
                    int iChannelNo = 0;
                    // A channel segment that is not an integer becomes -1, which is later shown as
                    // "X".
                    if (!int.TryParse(strFileName.Substring(begin, end - begin), out iChannelNo))
                    {
                        iChannelNo = -1;
                    }
                    // Local rows stay at 1.0, which shows as 100 percent. Only Device and Remote
                    // rows measure the saved copy.
                    float downloadPercent = 1.0f;

                    if (m_currentType == RecordType.Remote || m_currentType == RecordType.Device)
                    {
                        // Passes the method's type argument, where the other redraw paths pass the
                        // record's own recordType.
                        downloadPercent = scanRemoteSaveFolderPercent(record.filePath, record.FileSize, type);
                    }
                    //下载完成时存在文件大小为0的情况，进度无法获得
                    float percent = (float)Math.Round(downloadPercent * 100, 2);
                    // Size in MB rounded to two places, matching the N2 format of the percent
                    // column.
                    float fileSize = (float)Math.Round(record.FileSize, 2);

                    // Two-digit channel. For example, channel 3 is shown as "03".
                    string str = iChannelNo.ToString("00");
                    if (iChannelNo == -1)
                    {
                        str = "X";
                    }

                    string strReason = record.reason;
                    // Only a reason equal to the user-operation literal is translated. Every other
                    // reason text is shown as stored.
                    if (strReason.Equals("用户操作"))
                    {
                        strReason = MultiLanguage.ConvertString("RecordCheckWorkingArea", "RECORD_REASON_USER OPERATION", "用户操作");
                    }

                    // The file-name cell drops the "ID_channel_" prefix, so "PU_1234_03_rest.mkv"
                    // shows "rest.mkv". Only 11 values are supplied, so both description columns
                    // stay empty on these rows.
                    object[] objs = { (index + 1).ToString(noStr), strID, str, strReason,strTimeBegin, strTimeEnd, strType, fileSize, percent, strFileName.Replace(strID + "_" + str + "_", ""), record.filePath };
                    int rowIndex = dataGridViewRecord.Rows.Add(objs);
                    // The Tag keeps the record, so the download handlers can read its FileSize and
                    // the sort can read its path.
                    dataGridViewRecord.Rows[rowIndex].Tag = record;
                    index++;
                }
            }
        }

        /// <summary>
        /// 重新设置页码 设置当前页为首页
        /// </summary>
        public void resetPageNumber()
        {
            // Goes back to page 1 and resets the label to one page without counting records. The
            // next setCountPage or redraw sets the real total.
            m_currentPage = 1;
            label_TotalPage.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TotalPage", "总页数") + ":1";
            toolTip.SetToolTip(this.label_TotalPage, this.label_TotalPage.Text);
            numericUpDown_CurrentPage.Value = m_currentPage;
        }

        // 根据过滤条件统计各种文件的个数
        private void setCountFilterType()
        {
            // Recounts records per type, counting a type only when its box is checked on
            // m_globalParam.recordCheck. Without that panel, or without records, the previous
            // counts stay as they were.
            if (m_globalParam == null || m_globalParam.recordCheck == null)
                return;
            if (m_records == null)
                return;
            gpsCount = 0;
            videoCount = 0;
            figureCount = 0;
            audioCount = 0;
            logCount = 0;
            for (int i = 0; i < m_records.Count; i++)
            {
                // Each element is cast to LocalFileRecord, so m_records must hold only those
                // records.
                RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)m_records[i];
                if (m_globalParam.recordCheck.getCheckGPS() && record.fileType == RecordCheckControl.FileType.GPS)
                {
                    gpsCount++;
                }
                if (m_globalParam.recordCheck.getCheckVideo() && record.fileType == RecordCheckControl.FileType.VIDEO)
                {
                    videoCount++;
                }
                if (m_globalParam.recordCheck.getCheckFigure() && record.fileType == RecordCheckControl.FileType.FIGURE)
                {
                    figureCount++;
                }
                if (m_globalParam.recordCheck.getCheckAudio() && record.fileType == RecordCheckControl.FileType.AUDIO)
                {
                    audioCount++;
                }
                if (m_globalParam.recordCheck.getCheckLog() && record.fileType == RecordCheckControl.FileType.LOG)
                {
                    logCount++;
                }
            }
        }

        // 设置总页数
        private int setCountPage()
        {
            // Works out the page total for the current source, stores it in the label, and pulls
            // m_currentPage back inside it. Next, Last and Jump use the return value as their
            // upper bound.
            RecordCheckControl rcc = m_globalParam.recordCheck;
            if (rcc == null)
                return 0;
            int iTotalPage = 0;
            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                // With the GPS, video, snapshot, audio and log boxes all checked, the full count is
                // used. Otherwise only the checked types are summed. For example, 12 GPS and 30
                // video at 20 per page gives 42, which is 3 pages.
                if (rcc.getCheckGPS() && rcc.getCheckVideo() && rcc.getCheckFigure() && rcc.getCheckAudio() && rcc.getCheckLog())
                {
                    // Ceiling of the full count when nothing is filtered out.
                    iTotalPage = m_records.Count / m_itemsPerPage + (m_records.Count % m_itemsPerPage == 0 ? 0 : 1);
                }
                else
                {
                    // Refreshes the per-type counters before summing them, so the total follows
                    // the current checkboxes.
                    setCountFilterType();
                    iTotalPage = (gpsCount + videoCount + figureCount + audioCount + logCount) / m_itemsPerPage + ((gpsCount + videoCount + figureCount + audioCount + logCount) % m_itemsPerPage == 0 ? 0 : 1);
                }
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                // Search paging uses the server-reported iTotal, not m_records, which holds only
                // one page. For example, an iTotal of 205 at 50 per page gives 4 + 1 = 5 pages.
                iTotalPage = m_RecordCache.iTotal / m_itemsPerPage + (m_RecordCache.iTotal % m_itemsPerPage == 0 ? 0 : 1);
            }
            // Zero records still count as one page.
            if (iTotalPage == 0)
            {
                iTotalPage = 1;
            }
            // Keeps the current page valid after the total shrinks. For example, being on page 4
            // when a filter leaves 2 pages moves to page 2 and updates the page box.
            if (m_currentPage > iTotalPage)
            {
                m_currentPage = iTotalPage;
                if (numericUpDown_CurrentPage != null)
                {
                    numericUpDown_CurrentPage.Value = m_currentPage;
                }
            }
            label_TotalPage.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TotalPage", "总页数") + ":" + iTotalPage.ToString();
            toolTip.SetToolTip(this.label_TotalPage, this.label_TotalPage.Text);
            // The returned total is the same value just written to the label.
            return iTotalPage;
        }

        /// <summary>
        /// Main renderer for FTP and search lists. It first settles the page count, then clears the
        /// grid, optionally filters by type, and adds the rows of the current page with their
        /// measured download percent. Finally it attaches the local or remote menu depending on the
        /// selected tab.
        /// </summary>
        private void refreshDataSheet(ArrayList records)
        {
            // Runs first so m_currentPage is already clamped when it is used below to choose the
            // slice.
            setCountPage();

            numericUpDown_CurrentPage.Value = m_currentPage;

            // Callers clear the grid before calling. If the grid already holds a full page, it
            // keeps its rows and nothing is redrawn.
            if (dataGridViewRecord.Rows.Count >= m_itemsPerPage)
            {
                return;
            }

            dataGridViewRecord.Rows.Clear();

            // FTP lists are filtered by type before slicing, so pages are cut from the visible
            // records only. Search slices are taken as they come.
            if (m_recordThrough == RecordThrough.THROUGH_FTP && records.Count > 0 && m_recordLeftCtrl.FilterFileType != 0)
            {
                records = filterRecordsByFileType(records);
            }

            // A search list is already just the page slice, so it starts at 0. An FTP list starts
            // at the page offset. For example, page 3 at 20 per page draws indexes 40 to 59.
            int index = m_recordThrough == RecordThrough.THROUGH_SEARCH ? 0 : m_itemsPerPage * (m_currentPage - 1);
            // 计算文件总数
            int recordsCount = records.Count;
            int strLen = recordsCount.ToString().Length;
            string noStr = "";
            for (int k = 0; k < strLen; k++)
            {
                noStr += "0";
            }
            // 记录文件名细节
            for (; index < records.Count && index < m_itemsPerPage * m_currentPage; index++)
            {
                // The cast requires every element to be a LocalFileRecord.
                RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)records[index];
                string strType = "";
                string strTimeEnd = "";
                String strTimeBegin = "";
                if (record.beginTime.Year != 1970)
                {
                    strTimeBegin = record.beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strTimeBegin = "无效时间";
                }
                // Same type text and bit-mask filter as the local renderer. Here continue still
                // advances index, so a record skipped in this switch leaves the page one row short
                // instead of pulling in the next record.
                switch (record.fileType)
                {
                    case RecordCheckControl.FileType.FIGURE:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_IMG", "截图文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 2) != 2)
                            continue;
                        break;

                    case RecordCheckControl.FileType.VIDEO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_VIDEO", "视频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (m_recordLeftCtrl.FilterFileType & 1) != 1)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.GPS:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_GPS", "GPS文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 4) != 4)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.AUDIO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_AUDIO", "音频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 8) != 8)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.LOG:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_LOG", "日志文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 16) != 16)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;
                }
                // Records that fail the begin-date check are not drawn, although they still use up
                // a slot in the page range.
                if (record.beginTime.Year >= 1970
                    && record.beginTime.Month >= 1 && record.beginTime.Month <= 12
                    && record.beginTime.Day >= 1 && record.beginTime.Day <= 31)
                {
                    // 解析路径
                    string strFileName = BVSDKAdapter.ParsePathGetFileName(record.filePath, -1);
                    // This parser has no -1 result, so the "X" branch below is not reached from
                    // here.
                    int iChannelNo;
                    // The channel is the segment after the ID in ID_channel_rest, a leading "PU"
                    // segment being part of the ID. TryParse leaves 0 when there is no such segment
                    // or it is not an integer, which shows as "00".
                    int begin = strFileName.IndexOf('_');
                    if (begin > 0 && strFileName.Substring(0, begin).Equals("PU", StringComparison.CurrentCultureIgnoreCase))
                    {
                        begin = strFileName.IndexOf('_', begin + 1);
                    }
                    // If there is no underscore at all, begin is -1, the search starts at 0 and
                    // finds nothing, and the channel parses from an empty string. For example, in
                    // "PU_1234_03_x" begin moves from 2 to 7, end is 10, and Substring(8, 2) gives
                    // "03".
                    int end = strFileName.IndexOf('_', begin + 1);
                    int.TryParse(end > begin ? strFileName.Substring(begin + 1, end - begin - 1) : "", out iChannelNo);

                    // 文件存储情况
                    float downloadPercent = 1;
                    // Uses the record's own recordType, which the show methods set to the list
                    // type they were called with.
                    if (m_currentType == RecordType.Remote || m_currentType == RecordType.Device)
                    {
                        downloadPercent = scanRemoteSaveFolderPercent(record.filePath, record.FileSize, record.recordType);
                    }
                    float percent = (float)Math.Round(downloadPercent * 100, 2);
                    float fileSize = (float)Math.Round(record.FileSize, 2);

                    // 通道号
                    string str = iChannelNo.ToString("00");
                    if (iChannelNo == -1)
                    {
                        str = "X";
                    }

                    // The ID cell shows the cache's target ID rather than text parsed from the
                    // file name. For FTP lists that is the PU ID copied in by showRecordFiles.
                    string strID = this.m_RecordCache.szTargetId;
                    // Search indexes restart at 0 on every page, so the page start is added to the
                    // row number. For example, page 3 at 20 per page numbers its rows from 41. FTP
                    // indexes already include the page start.
                    int offset = (m_recordThrough == RecordThrough.THROUGH_SEARCH) ? (m_currentPage - 1) * m_itemsPerPage : 0;

                    // Unlike the local renderer, the file-name cell keeps the full name and both
                    // description columns are filled.
                    object[] objs = { (offset + index + 1).ToString(noStr), strID,
                                        str, record.reason, strTimeBegin, strTimeEnd, strType, fileSize, percent, strFileName, record.filePath,record.des1,record.des2};
                    int rowIndex = dataGridViewRecord.Rows.Add(objs);
                    dataGridViewRecord.Rows[rowIndex].Tag = record;
                }
            }

            // Any tab other than the local-record tab gets the remote menu, with download and
            // open-with entries.
            if (m_globalParam.recordCheck.tabControl.SelectedTab != m_globalParam.recordCheck.tabPageLocalRecord)
            {
                setRecordContextMenuStrip(contextMenuStripRemote);
            }
            else
            {
                setRecordContextMenuStrip(contextMenuStripLocal);
            }
        }
        /// <summary>
        /// The records whose type box is checked in the filter; a record of another type is kept.
        /// </summary>
        private ArrayList filterRecordsByFileType(ArrayList records)
        {
            ArrayList result = new ArrayList();
            foreach (RecordCheckControl.LocalFileRecord record in records)
            {
                bool shown = true;
                // Reads the checkboxes of m_recordLeftCtrl, while setCountFilterType counts with
                // m_globalParam.recordCheck.
                switch (record.fileType)
                {
                    case RecordCheckControl.FileType.VIDEO: shown = m_recordLeftCtrl.getCheckVideo(); break;
                    case RecordCheckControl.FileType.FIGURE: shown = m_recordLeftCtrl.getCheckFigure(); break;
                    case RecordCheckControl.FileType.GPS: shown = m_recordLeftCtrl.getCheckGPS(); break;
                    case RecordCheckControl.FileType.AUDIO: shown = m_recordLeftCtrl.getCheckAudio(); break;
                    case RecordCheckControl.FileType.LOG: shown = m_recordLeftCtrl.getCheckLog(); break;
                }
                if (shown)
                {
                    result.Add(record);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the fraction of the remote file already saved locally: the local size in MB
        /// divided by remoteSize in MB. It returns 0 when no save folder is configured, no local
        /// path resolves, or the file does not exist.
        /// </summary>
        public float scanRemoteSaveFolderPercent(string filePath, float remoteSize, RecordType type)
        {//扫描保存路径，计算文件下载的进度
            // With no download folder configured, every remote row reports 0 percent.
            if (m_globalParam.config.DownloadFileSavePath == "")
            {
                return 0;
            }

            string localName = m_recordLeftCtrl.GetRemoteFileLocalSavePath(filePath, type);
            float ret = 0;
            try
            {
                // FTP records resolve the local name from the remote path and list type. Search
                // records build it from the cache's PU and target IDs.
                if (m_recordThrough == RecordThrough.THROUGH_FTP)//通过获取录像文件ftp方式
                //通过setting方式去获取本地录像文件路径
                {
                    localName = m_recordLeftCtrl.GetRemoteFileLocalSavePath(filePath, type);
                }
                else//通过search search方式
                {
                    // If either cache ID is empty, both are set to "NRU_" in the cache itself, so
                    // later path lookups for this search use that value too.
                    if (m_RecordCache.szPuid == "" || m_RecordCache.szTargetId == "")
                    {
                        m_RecordCache.szPuid = m_RecordCache.szTargetId = "NRU_";

                    }

                    localName = m_recordLeftCtrl.getLocalStoragePath(m_RecordCache.szPuid, m_RecordCache.szTargetId, filePath);
                }
                if (localName == null || localName.Length == 0)
                {
                    return 0;
                }

                // A missing local copy means nothing has been downloaded, so the result is 0.
                if (!File.Exists(localName))
                {
                    return 0;
                }
                FileInfo file = new FileInfo(localName);
               
                // For example, a 15 MB local file against a remoteSize of 30 gives 0.5, which is
                // shown as 50.00. Float division does not throw: a remoteSize of 0 gives Infinity
                // for a non-empty file and NaN for an empty one.
                ret = file.Length / 1024f / 1024f / remoteSize;
                // A .gps copy counts only when its size matches exactly. A partial or larger copy
                // is deleted from disk and reported as 0, so it is fetched again in full.
                if (localName.EndsWith(".gps"))
                {
                    if ((ret > 0 && ret < 1.0f) || ret > 1.0f)
                    {
                        file.Delete();
                        ret = 0;
                    }
                }
            }
            catch(Exception e )
            {
                // Any I/O failure is shown in a message box, and the method returns the fraction
                // computed so far, which is 0 if the failure came before the division.
                string exceptionStr = string.Format("[msg:{0}]  [stackTrace:{1}]",e.Message,e.StackTrace);
                CuToInterface.showWinMsgBox(exceptionStr, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
            }
            return ret;
        }

        /// <summary>
        /// Empties the grid and the working list and disables the panel's filter button.
        /// m_recordsBackup and the cache are kept.
        /// </summary>
        public void clearDataSheet()
        {
            dataGridViewRecord.Rows.Clear();
            if (m_records != null)
            {
                m_records.Clear();
            }
            this.m_globalParam.recordCheck.enable_buttonFilter(false);
        }

        private void dataGridViewRecord_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // m_currentRowIndex comes from the last mouse-up. If that row no longer exists, the
            // double-click is ignored.
            if (dataGridViewRecord.Rows.Count <= m_currentRowIndex)
            {
                return;
            }
            // A double-click on the header row gives -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // 本地文件
            if (m_currentType == RecordType.Local)
            {
                // For local rows, the file-path cell already holds the full local path.
                openFile((string)dataGridViewRecord.Rows[e.RowIndex].Cells[FILE_PATH_COLUMN_INDEX].Value, OpenMode.OPEN_MODE_DEFAULT);
            }
            // 下载文件
            else if (m_currentType == RecordType.Remote || m_currentType == RecordType.Device)
            {
                // Remote rows open only when complete. The percent is read from the mouse-up row,
                // while the path is taken from the selected row.
                if (this.getRowDownPercent(m_currentRowIndex) >= 100.0f)
                {
                    // The FTP branch resolves the local copy from the remote path and list type.
                    // The search branch builds it from the cache IDs.
                    string path = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;

                    string Path = "";
                    if (m_recordThrough == RecordThrough.THROUGH_FTP)
                    {
                        Path = m_recordLeftCtrl.getRemoteFileLocalSavePath(path, m_currentType);
                    }
                    else
                    {
                        Path = m_recordLeftCtrl.getLocalStoragePath(m_RecordCache.szPuid, m_RecordCache.szTargetId, path);
                    }

                    openFile(Path, OpenMode.OPEN_MODE_DEFAULT);
                    return;
                }
                else
                {
                    // 当前为截图时,双击自动下载
                    string recFile = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
                    // Only snapshots start downloading on double-click. An incomplete video, GPS,
                    // audio or log row does nothing.
                    if (recFile.EndsWith(".jpg"))
                    {
                        // The record size is in MB, so it is converted back to bytes. For example,
                        // 2.5 MB gives 2621440 bytes.
                        long totalBytes = (long)(((RecordCheckControl.LocalFileRecord)dataGridViewRecord.SelectedRows[0].Tag).FileSize * 1024f * 1024f);

                        if (m_recordThrough == RecordThrough.THROUGH_FTP)
                        {
                            m_recordLeftCtrl.saveRemoteRecord((string)dataGridViewRecord.SelectedRows[0].Cells[PUID_INDEX].Value, recFile, totalBytes, true);
                        }
                        else
                        {
                            string userIP = (string)dataGridViewRecord.SelectedRows[0].Cells[PUID_INDEX].Value;
                            m_recordLeftCtrl.DownloadFileThroughNewFtp(userIP, m_RecordCache.szTargetId, recFile, totalBytes, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Behind the Download, Pause, Continue and Open menu text. Below 100 percent it stops a
        /// running download or starts one. At 100 percent it opens the local copy in the chosen
        /// mode.
        /// </summary>
        private void mOpenSelectFile(OpenMode openMode = OpenMode.OPEN_MODE_DEFAULT)
        {
            if (dataGridViewRecord.Rows.Count <= m_currentRowIndex)
            {
                return;
            }
            // All values come from the selected row, with the PU ID cell used as the address
            // argument for downloads.
            float percent = getRowDownPercent(m_currentRowIndex);

            string userIP = (string)dataGridViewRecord.SelectedRows[0].Cells[PUID_INDEX].Value;
            string path = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
            long totalBytes = (long)(((RecordCheckControl.LocalFileRecord)dataGridViewRecord.SelectedRows[0].Tag).FileSize * 1024f * 1024f);
            // The same entry acts as a toggle: a download in progress is stopped, otherwise a
            // download is started or resumed.
            if (percent < 100)
            {
                if (m_recordThrough == RecordThrough.THROUGH_FTP)
                {
                    // FTP downloads go through saveRemoteRecord. Search downloads go through
                    // DownloadFileThroughNewFtp and need a target ID.
                    if (this.m_recordLeftCtrl.fileIsDownloading(path, RecordThrough.THROUGH_FTP))
                        m_recordLeftCtrl.StopDownload(path);
                    else
                        m_recordLeftCtrl.saveRemoteRecord(userIP, path, totalBytes, false);
                }
                else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
                {
                    if (this.m_recordLeftCtrl.fileIsDownloading(path, RecordThrough.THROUGH_SEARCH))
                        m_recordLeftCtrl.StopNewDownload(path);
                    else
                    {
                        string iTargetId = m_RecordCache.szTargetId;
                        // A null target ID falls back to "NRU_". The open branch below also
                        // replaces an empty one.
                        if (iTargetId == null)
                        {
                            iTargetId = "NRU_";
                        }
                        m_recordLeftCtrl.DownloadFileThroughNewFtp(userIP, iTargetId, path, totalBytes, true);
                    }
                }
            }
            else
            {
                string path2 = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
                string localPath = "";

                if (m_recordThrough == RecordThrough.THROUGH_FTP)
                {
                    // FTP lists resolve against the currently selected tab's type.
                    localPath = m_recordLeftCtrl.GetRemoteFileLocalSavePath(path2, m_globalParam.recordCheck.selectdTab());
                }
                else
                {
                    string iTargetId = m_RecordCache.szTargetId;
                    if (iTargetId == null || iTargetId == "")
                    {
                        iTargetId = "NRU_";
                    }
                    // The search branch uses the row's ID cell as the PU ID, where the path scan
                    // uses the cache's szPuid.
                    localPath = m_recordLeftCtrl.getLocalStoragePath(userIP, iTargetId, path);
                }
                openFile(localPath, openMode);
            }
        }
        /// <summary>
        /// Picks how to open a path from its extension. Video, snapshot and audio extensions follow
        /// openMode. .gps always goes to the playback view. Anything else is handed to the shell.
        /// Launch failures show an error box.
        /// </summary>
        public void openFile(string filePath, OpenMode openMode = OpenMode.OPEN_MODE_DEFAULT)
        {
            // EndsWith is case-sensitive here, so a name ending in ".MKV" falls through to the
            // shell branch.
            if (filePath.EndsWith(".mkv") || filePath.EndsWith(".dav") || filePath.EndsWith(".mp4") || filePath.EndsWith(".jpg")
                || filePath.EndsWith(".aac"))
            {

                // Player.exe is expected next to the application executable. The path is quoted so
                // spaces survive as one argument.
                if (openMode == OpenMode.OPEN_MODE_DEFAULT || openMode == OpenMode.OPEN_MODE_SELRARIX_PLAYER)
                {
                    try
                    {
                        string extreComonent = System.IO.Path.Combine(Application.StartupPath, "Player.exe");
                        string extreCommandParam = "\"" + filePath + "\"";
                        Process process = new Process();
                        process.StartInfo.FileName = extreComonent;
                        process.StartInfo.Arguments = extreCommandParam;
                        process.StartInfo.UseShellExecute = true;

                        process.Start();

                    }
                    catch
                    {
                        SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                }
                else if (openMode == OpenMode.OPEN_MODE_SELRARIX_PLAYBACK)
                {
                    // The main form is switched to the record-play panel first, so the file loads
                    // into the view that is showing.
                    m_globalParam.MonitorMainForm.leftPanelShiftButton.buttonRecordPlay_Click(null, null);
                    m_globalParam.recordPlay.OpenPlayBackFile(filePath);
                }
                else if (openMode == OpenMode.OPEN_MODE_SYSTEM_PLAYER)
                {
                    try
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = filePath;
                        process.StartInfo.UseShellExecute = true;
                        process.Start();
                    }
                    catch
                    {
                        SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                    }
                }
            }
            else if (filePath.EndsWith(".gps"))
            {
                m_globalParam.MonitorMainForm.leftPanelShiftButton.buttonRecordPlay_Click(null, null);
                m_globalParam.recordPlay.OpenPlayBackFile(filePath);
            }
            else
            {
                // UseShellExecute lets the operating system pick the program registered for the
                // extension.
                try
                {
                    Process process = new Process();
                    process.StartInfo.FileName = filePath;
                    process.StartInfo.UseShellExecute = true;
                    process.Start();
                }
                catch
                {
                    SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Keeps only records whose begin date falls on the given day, rebuilding from
        /// m_recordsBackup each time. If no list has been shown yet, nothing changes. Any exception
        /// is swallowed and leaves whatever state was reached.
        /// </summary>
        public void filterOneDayRecord(DateTime date)
        {
            if (m_recordsBackup == null)
            {
                return;
            }
            m_records = (ArrayList)m_recordsBackup.Clone();
            try
            {
                // Walking backwards means RemoveAt never shifts an element that has not been
                // visited yet.
                for (int i = m_records.Count; i > 0; i--)
                {
                    RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)m_records[i - 1];
                    // Only the date parts are compared, so any time of day on that date matches.
                    if (record.beginTime.Date != date.Date)
                    {
                        m_records.RemoveAt(i - 1);
                    }
                }
                dataGridViewRecord.Rows.Clear();
                // m_currentPage is not reset here. setCountPage inside the redraw pulls it back if
                // the filtered list has fewer pages.
                refreshDataSheet(m_records);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps records whose begin time lies within begin and end, both ends included, again
        /// starting from the unfiltered backup.
        /// </summary>
        public void filterDayPeriodRecord(DateTime begin, DateTime end)
        {
            if (m_recordsBackup == null)
            {
                return;
            }
            m_records = (ArrayList)m_recordsBackup.Clone();
            try
            {
                for (int i = m_records.Count; i > 0; i--)
                {
                    RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)m_records[i - 1];
                    // For example, with the range 08:00 to 10:00, records beginning at exactly
                    // 08:00 or 10:00 stay and one at 10:00:01 is removed.
                    if (record.beginTime < begin || record.beginTime > end)
                    {
                        m_records.RemoveAt(i - 1);
                    }
                }
                dataGridViewRecord.Rows.Clear();
                refreshDataSheet(m_records);
            }
            catch
            {
            }
        }


        /// <summary>
        /// The Delete key uses the same path as the Delete menu entry.
        /// </summary>
        private void dataGridViewRecord_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                deleteCurrentRowFile();
            }
        }

        private void toolStripMenuItemDel_Click(object sender, EventArgs e)
        {
            deleteCurrentRowFile();
        }

        /// <summary>
        /// Deletes the selected row's file after confirmation. On success it removes the record
        /// from the panel and the row from the grid. m_records is not changed, so a later redraw
        /// can show the row again.
        /// </summary>
        private void deleteCurrentRowFile()
        {
            if (dataGridViewRecord.SelectedRows.Count == 0)
            {
                return;
            }
            string path = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
            string localPath = "";
            // On the local tab the path cell is the file itself. On the other tabs it is a remote
            // path, and the local copy is resolved from it.
            if (m_globalParam.recordCheck.tabControl.SelectedTab != m_globalParam.recordCheck.tabPageLocalRecord)
            {
                if (m_recordThrough == RecordThrough.THROUGH_FTP)
                {
                    localPath = m_recordLeftCtrl.GetRemoteFileLocalSavePath(path, m_globalParam.recordCheck.selectdTab());
                }
                else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
                {
                    localPath = m_recordLeftCtrl.getLocalStoragePath(m_RecordCache.szPuid, m_RecordCache.szTargetId, path);
                }
            }
            else
            {
                localPath = path;
            }

            // An empty resolved path, including the case where m_recordThrough is UNKNOW on a
            // remote tab, ends with a failure box.
            if ("" == localPath)
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "删除文件失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (dataGridViewRecord.SelectedRows.Count == 0)
            {
                return;
            }
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "是否删除文件 ") + localPath, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The row is removed only when FileDelete reports success.
                if (FileOperation.FileDelete(localPath) == true)
                {
                    this.m_recordLeftCtrl.removeRecord(localPath);
                    dataGridViewRecord.Rows.RemoveAt(dataGridViewRecord.SelectedRows[0].Index);
                }
            }
        }

        private void toolStripMenuItemOpenFolder_Click(object sender, EventArgs e)
        {
            if (dataGridViewRecord.SelectedRows.Count == 0)
            {
                return;
            }
            string filePath =(string) dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
            // The folder is the text before the last backslash. For example, "C:\rec\a.mkv" opens
            // "C:\rec".
            filePath = filePath.Substring(0, filePath.LastIndexOf("\\"));
            try
            {
                Process.Start("explorer.exe", filePath);
            }
            catch
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        private float getRowDownPercent(int rowIndex)
        {
            // The cell must hold a boxed float, which is true for the rows added here and for
            // onFtpDownloadProgress updates. Any other value type throws InvalidCastException.
            float percent = (float)(this.dataGridViewRecord.Rows[rowIndex].Cells[DOWNLOAD_PERCENT_INDEX].Value);
            return percent;
        }

        private void dataGridViewRecord_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recorded on every mouse-up, including the header, where it becomes -1.
            m_currentRowIndex = e.RowIndex;
            // A right-click first selects just that row, so later SelectedRows[0] reads refer to
            // it.
            if ((e.Button == MouseButtons.Right) && (e.RowIndex >= 0))
            {
                this.dataGridViewRecord.ClearSelection();
                this.dataGridViewRecord.Rows[e.RowIndex].Selected = true;
                // 菜单上下文 Remote
                float fPercent = getRowDownPercent(e.RowIndex);
                if (m_currentType == RecordType.Remote || m_currentType == RecordType.Device)
                {
                    this.toolStripMenuItemFolder.Enabled = true;//层量打开文件目录
                    this.ToolStripMenuItemDeleteFile.Enabled = true;//批量删除
                    // At 0 percent the entry reads Download, and the folder and delete entries are
                    // disabled because there is no local copy. At 100 or more it reads Open. In
                    // between it reads Pause while a transfer runs, and Continue otherwise.
                    if (fPercent == 0)
                    {
                        toolStripMenuItemDownload.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TSMI_DOWNLOAD", "下载");

                        this.toolStripMenuItemFolder.Enabled = false;
                        this.ToolStripMenuItemDeleteFile.Enabled = false;
                    }
                    else if (fPercent >= 100)
                    {
                        toolStripMenuItemDownload.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TSMI_OPEN", "打开");
                    }
                    else
                    {//文件正在下载时
                        if (this.m_recordLeftCtrl.fileIsDownloading((string)this.dataGridViewRecord.Rows[e.RowIndex].Cells[FILE_PATH_COLUMN_INDEX].Value, this.m_recordThrough))
                        {
                            //文件正在下载时,且浏览进度的线程正在工作，应该明确显示暂停
                            toolStripMenuItemDownload.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TSMI_PAUSE", "暂停");
                        }
                        else
                        {
                            //文件正在下载中，但是浏览进度的线程并没有工作这时候候需要继续下载
                            toolStripMenuItemDownload.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TSMI_CONTINUE_TRANSMISSION", "续传");
                        }
                    }
                }
            }
            //通用菜单
            if (this.dataGridViewRecord.Rows.Count == 0)
            {
                // The local delete and folder entries follow only whether the grid has any rows.
                this.toolStripMenuItemDel.Enabled = false;
                this.toolStripMenuItemOpenFolder.Enabled = false;
            }
            else
            {
                this.toolStripMenuItemDel.Enabled = true;
                this.toolStripMenuItemOpenFolder.Enabled = true;
            }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // the row's menu (Mono's grid shows none of its own)
                this.dataGridViewRecord.Rows[e.RowIndex].ContextMenuStrip?.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Opens the selected row's path directly, as the local menu does. With no selected row,
        /// SelectedRows[0] throws.
        /// </summary>
        private void toolStripMenuItemOpenFile_Click(object sender, EventArgs e)
        {
            openFile((string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value, OpenMode.OPEN_MODE_DEFAULT);
        }

        #region FTP获得的远程文件列表
        /// <summary>
        /// Shows an FTP file listing. Each entry becomes a LocalFileRecord with converted times,
        /// size in MB and a type guessed from the extension. The list becomes both the backup and
        /// the working copy, and the grid is redrawn from it.
        /// </summary>
        public void showRecordFiles(RecordCheckControl recordCheck, IList records, RecordType type)
        {
            m_recordThrough = RecordThrough.THROUGH_FTP;

            m_recordLeftCtrl = recordCheck;
            m_currentType = type;
            // The FTP view's current PU ID becomes the ID shown in every row.
            m_RecordCache.szTargetId = m_globalParam.puFtpList.CurrentPuId;
            ArrayList recordList = new ArrayList();
            foreach (GARNEMEX_FTP_RecordFileInfo record in records)
            {
                RecordCheckControl.LocalFileRecord record2 = new RecordCheckControl.LocalFileRecord();
                // FTP times go to getDateTimeFromMicroSecond as they are, while the search paths
                // multiply their times by 1000000 first.
                record2.beginTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeBegin);
                record2.endTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeEnd);
                record2.filePath = record.szFileName;
                // Bytes to MB. For example, 5242880 bytes become 5.0.
                record2.FileSize = ((float)record.iFileSize) / 1048576f;
                // The extension is the text after the last dot, or the whole name if there is no
                // dot. A name matching none of the checks below keeps the default fileType of a
                // new record.
                string strExtension = record.szFileName.Substring(record.szFileName.LastIndexOf(".") + 1);
                if (strExtension.Equals("dav", StringComparison.CurrentCultureIgnoreCase) || strExtension.Equals("mkv", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.VIDEO;
                }
                if (strExtension.Equals("jpg", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.FIGURE;
                }
                if (strExtension.Equals("gps", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.GPS;
                }
                if (strExtension.Equals("AAC", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.AUDIO;
                }
                if (strExtension.Equals("text", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.LOG;
                }
                //0：全部     1：告警录像  2：告警录像并且转储ftp服务器  4：手动录像  8：定时录像  16：视频丢失 32：图像遮挡 10013：文本日志 10007：其他
                record2.reason = BVSDKAdapter.GetRecordReason(record.iRecordType);
                // Stores the list type on each record, so the path scan and the sort can resolve
                // paths per record.
                record2.recordType = type;
                record2.recordThrough = RecordThrough.THROUGH_FTP;
                record2.des1 = "";
                record2.des2 = "";
                recordList.Add(record2);
            }
            // The working list is a clone, so later date filters can rebuild from the untouched
            // backup.
            m_recordsBackup = recordList;
            m_records = (ArrayList)m_recordsBackup.Clone();

            // 刷新表格
            refreshDataSheet(m_records);
        }
        public RecordThrough recordThrough
        {
            get
            {
                return m_recordThrough;
            }
        }
        #endregion
        #region 实时查询得到的录像列表
        /// <summary>
        /// Hands a search reply to the cache, then asks it for the current page. On a hit the cache
        /// calls showRecords through its static delegate. For example, page 3 at 20 per page
        /// requests position 40, count 20.
        /// </summary>
        public void showSearchRecordFiles(RecordCheckControl recordCheck, string szTargetId, GARNEMEX_SearchInfo searchInfo, BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter, List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> records, RecordType type)
        {
            m_recordThrough = RecordThrough.THROUGH_SEARCH;
            m_recordLeftCtrl = recordCheck;
            m_currentType = type;
            // 增加页缓存管理成员

            m_RecordCache.OnGetSearchResult(szTargetId, searchInfo, fileFilter, records);
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
        }
        /// <summary>
        /// Converts one page of search results and draws it. It replaces both m_recordsBackup and
        /// m_records with that page alone, so the date filters work only within the page.
        /// </summary>
        public void showRecords(IList records)
        {
            ArrayList recordList = new ArrayList();
            foreach (BVSearchLogAdapt.GARNEMEX_Search_FileInfo record in records)
            {
                RecordCheckControl.LocalFileRecord record2 = new RecordCheckControl.LocalFileRecord();

                // Search times are multiplied by 1000000 before the same conversion the FTP
                // listing uses.
                record2.beginTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeBegin * 1000000L);
                record2.endTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeEnd * 1000000L);

                record2.filePath = record.filePath;//文件保存路径，含文件名？
                record2.FileSize = ((float)record.iFileSize / 1048576f);
                // The numeric type codes match the FilterFileType bits: 1 video, 2 snapshot, 4
                // GPS, 8 audio, 16 log. Any other code leaves the default fileType.
                if (record.iFileType == 8)
                {
                    record2.fileType = RecordCheckControl.FileType.AUDIO;
                }
                else if (record.iFileType == 1)
                {
                    record2.fileType = RecordCheckControl.FileType.VIDEO;
                }
                else if (record.iFileType == 2)
                {
                    record2.fileType = RecordCheckControl.FileType.FIGURE;
                }
                else if (record.iFileType == 4)
                {
                    record2.fileType = RecordCheckControl.FileType.GPS;
                }
                else if (record.iFileType == 16)
                {
                    record2.fileType = RecordCheckControl.FileType.LOG;
                }
                //0：全部     1：告警录像  2：告警录像并且转储ftp服务器  4：手动录像  8：定时录像  16：视频丢失 32：图像遮挡 10013：文本日志 10007：其他
                record2.reason = BVSDKAdapter.GetRecordReason(record.iRecordType);

                // Records take the list type from the last show call, not from the search reply.
                record2.recordType = m_currentType;
                record2.recordThrough = RecordThrough.THROUGH_SEARCH;
                record2.des1 = record.desc1;
                record2.des2 = record.desc2;
                record2.sourceID = record.sourceID;
                recordList.Add(record2);
            }
            m_recordsBackup = recordList;
            m_records = (ArrayList)m_recordsBackup.Clone();
            // 刷新表格
            refreshDataSheet(m_records);
        }
        #endregion
        /// <summary>
        /// The Download entry's changing text (Download, Pause, Continue, Open) all goes through
        /// mOpenSelectFile in default mode.
        /// </summary>
        private void toolStripMenuItemDownload_Click(object sender, EventArgs e)
        {
            mOpenSelectFile();
        }

        #region FTP下载文件的进度和状态
        //ftp下载进度
        public void onFtpDownloadProgress(string localFileName, string downFileName, float percent, EmumDownloadProgressType edtype = EmumDownloadProgressType.DOWNLOAD)
        {
            // Progress is ignored unless the main form's left panel is on button index 1.
            if (this.m_globalParam.MonitorMainForm.leftPanelShiftButton.CurrentButtonIdx != 1)
                return;


            foreach (DataGridViewRow row in dataGridViewRecord.Rows)
            {

                // Rows are matched by their remote path cell. Every row with that path is updated.
                if (((string)row.Cells[FILE_PATH_COLUMN_INDEX].Value).Equals(downFileName))
                {
                    // While a transfer is still running, progress is capped at 0.99. For example,
                    // a DOWNLOAD report of 1.0 shows 99.00, and only a DOWNLOAD_CLOSED report can
                    // show 100, which is what enables Open.
                    if (edtype == EmumDownloadProgressType.DOWNLOAD)
                    {
                        if (percent >= 1.0f)
                            percent = 0.99f;
                    }
                    ((DataGridViewCell)row.Cells[DOWNLOAD_PERCENT_INDEX]).Value = (float)Math.Round(percent * 100, 2);
                }
            }
        }
        #endregion

        private void toolStripMenuItemFolder_Click(object sender, EventArgs e)
        {
            string path = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
            string localPath = "";
            if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                // For search lists the PU ID comes from the cache, or from the row's ID cell when
                // the cache has none. A null target ID falls back to "NRU_".
                string strID = m_RecordCache.szPuid;
                if (strID == null || strID == "")
                {
                    strID = (string)(dataGridViewRecord.SelectedRows[0].Cells[PUID_INDEX].Value);
                }
                string iTargetId = m_RecordCache.szTargetId;
                if (iTargetId == null)
                {
                    iTargetId = "NRU_";
                }
                localPath = m_recordLeftCtrl.getLocalStoragePath(strID, iTargetId, path);
            }
            else
            {
                // FTP lists resolve the local copy against the selected tab's type.
                localPath = m_recordLeftCtrl.GetRemoteFileLocalSavePath(path, m_globalParam.recordCheck.selectdTab());
            }
            if ("" == localPath)
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开文件目录失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // Explorer opens the folder of the resolved local copy, not of the remote path.
            string folderPath = BVSDKAdapter.ParsePathGetFileDir(localPath);
            try
            {
                Process.Start("explorer.exe", folderPath);
            }
            catch
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Resolves where an FTP record's file is saved locally, always treating it as a Remote
        /// record and using its szFilePath.
        /// </summary>
        public string getLocalStorageRoute(GARNEMEX_FTP_RecordFileInfo record)
        {
            //本地监控文件路径来进行文件查看
            string path = record.szFilePath;//监控文件路径

            string Path = m_recordLeftCtrl.getRemoteFileLocalSavePath(path, RecordType.Remote);

            return Path;
        }

        /// <summary>
        /// 查询数据快照
        /// </summary>
        /// <returns>如果有数据返回true,否则返回false</returns>
        public bool hasRecord()
        {
            // True when the grid shows at least one row, whatever page or filter is active.
            if (this.dataGridViewRecord.Rows.Count == 0)
                return false;
            else
                return true;
        }
        #region public virtual void ChangeLanguage()

        /// <summary>
        /// Reapplies the translated texts and fonts. The total-page label is reset to one page,
        /// whatever the real count, until the next redraw.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            //使用多语言

            SelraRix.MultiLanguage.ReadConvertString(this);
            // Each tooltip is set again after its label's text changes, so the two stay equal.
            label_TotalPage.Text = SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TotalPage", "总页数") + ":1";
            toolTip.SetToolTip(this.label_TotalPage, this.label_TotalPage.Text);

            toolTip.SetToolTip(this.label_CurrentPage, this.label_CurrentPage.Text);
            toolTip.SetToolTip(this.label_Items, this.label_Items.Text);

            SelraRix.MultiLanguage.ChangeFont(this);


        }
        #endregion

        private void RecordCheckWorkingArea_Load(object sender, EventArgs e)
        {
            // Translations are applied once the control has loaded.
            ChangeLanguage();
        }

        private void label_20_Click(object sender, EventArgs e)
        {
            // Clicking the size already selected does nothing. Otherwise the highlight moves to
            // this label and the page size changes even when nothing is listed.
            if (this.label_20.BackColor == SystemColors.ControlDark)
            {
                return;
            }
            label_20.BackColor = SystemColors.ControlDark;
            label_50.BackColor = SystemColors.Control;
            label_100.BackColor = SystemColors.Control;
            label_all.BackColor = SystemColors.Control;

            m_itemsPerPage = 20;

            // With no records the new size is only stored and used by the next show call.
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            // Changing the size returns to page 1. The grid is cleared first because
            // refreshDataSheet leaves a full grid as it is.
            m_currentPage = 1;

            dataGridViewRecord.Rows.Clear();
            // FTP lists redraw from m_records. Search lists ask the cache for the first page at
            // the new size, which may trigger a server request.
            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Same flow as label_20_Click with 50 rows per page.
        /// </summary>
        private void label_50_Click(object sender, EventArgs e)
        {
            if (this.label_50.BackColor == SystemColors.ControlDark)
            {
                return;
            }
            label_20.BackColor = SystemColors.Control;
            label_50.BackColor = SystemColors.ControlDark;
            label_100.BackColor = SystemColors.Control;
            label_all.BackColor = SystemColors.Control;

            m_itemsPerPage = 50;

            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            m_currentPage = 1;

            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Same flow as label_20_Click with 100 rows per page.
        /// </summary>
        private void label_100_Click(object sender, EventArgs e)
        {
            if (this.label_100.BackColor == SystemColors.ControlDark)
            {
                return;
            }
            label_20.BackColor = SystemColors.Control;
            label_50.BackColor = SystemColors.Control;
            label_100.BackColor = SystemColors.ControlDark;
            label_all.BackColor = SystemColors.Control;

            m_itemsPerPage = 100;
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            m_currentPage = 1;

            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Selects a page size of 10000, in practice one page. Unlike the other sizes, it always
        /// redraws from m_records, even for search lists.
        /// </summary>
        private void label_all_Click(object sender, EventArgs e)
        {
            if (this.label_all.BackColor == SystemColors.ControlDark)
            {
                return;
            }
            label_20.BackColor = SystemColors.Control;
            label_50.BackColor = SystemColors.Control;
            label_100.BackColor = SystemColors.Control;
            label_all.BackColor = SystemColors.ControlDark;

            m_itemsPerPage = 10000;
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            m_currentPage = 1;
            dataGridViewRecord.Rows.Clear();
            refreshDataSheet(m_records);
        }

        /// <summary>
        /// Goes to page 1 unless already there, clearing the grid before the redraw.
        /// </summary>
        private void button_Frist_Click(object sender, EventArgs e)
        {
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            if (1 == m_currentPage)
                return;

            m_currentPage = 1;

            dataGridViewRecord.Rows.Clear();
            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Steps back one page. Page 1 is the lower bound.
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            if (m_currentPage <= 1)
                return;

            m_currentPage--;

            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// setCountPage both gives the upper bound and refreshes the label. On the last page the
        /// click does nothing.
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e)
        {
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }

            if (m_currentPage >= setCountPage())
                return;

            m_currentPage++;

            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Jumps to the page total just computed, doing nothing when already there.
        /// </summary>
        private void button_Last_Click(object sender, EventArgs e)
        {
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }

            int _iTotalPage = setCountPage();

            if (_iTotalPage == m_currentPage)
                return;

            m_currentPage = _iTotalPage;

            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// The page box cannot go below 1. A value above the total is clamped to the last page
        /// before the redraw.
        /// </summary>
        private void button_Jump_Click(object sender, EventArgs e)
        {
            if (m_records == null || m_records.Count == 0)
            {
                return;
            }
            int _iTotalPage = setCountPage();
            if (numericUpDown_CurrentPage.Value > _iTotalPage)
            {
                m_currentPage = _iTotalPage;
            }
            else
            {
                m_currentPage = (int)numericUpDown_CurrentPage.Value;
            }
            dataGridViewRecord.Rows.Clear();

            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                refreshDataSheet(m_records);
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);
            }
        }

        /// <summary>
        /// Row count of the grid, which is the rows drawn for the current page.
        /// </summary>
        public int return_dataGridViewRecord_count()
        {
            int count = this.dataGridViewRecord.RowCount;
            return dataGridViewRecord.RowCount;
        }

        /// <summary>
        /// Rebuilds m_recordList from m_records with only the checked file types, recounts each
        /// type and refreshes the page total. A record's type matches at most one check, so it is
        /// added once.
        /// </summary>
        public void setCountPageView()
        {
            if (m_globalParam == null || m_globalParam.recordCheck == null)
                return;
            // 记录锁闭的记录
            if (m_recordList != null)
            {
                // m_recordList is created with the control, so this guard always passes.
                m_recordList.Clear();
            }
            gpsCount = 0;
            videoCount = 0;
            figureCount = 0;
            audioCount = 0;
            logCount = 0;
            if (m_records == null)
                return;

            for (int i = 0; i < m_records.Count; i++)
            {
                RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)m_records[i];
                if (m_globalParam.recordCheck.getCheckGPS() && record.fileType == RecordCheckControl.FileType.GPS)
                {
                    gpsCount++;
                    m_recordList.Add(record);
                }
                if (m_globalParam.recordCheck.getCheckVideo() && record.fileType == RecordCheckControl.FileType.VIDEO)
                {
                    videoCount++;
                    m_recordList.Add(record);
                }
                if (m_globalParam.recordCheck.getCheckFigure() && record.fileType == RecordCheckControl.FileType.FIGURE)
                {
                    figureCount++;
                    m_recordList.Add(record);
                }
                if (m_globalParam.recordCheck.getCheckAudio() && record.fileType == RecordCheckControl.FileType.AUDIO)
                {
                    audioCount++;
                    m_recordList.Add(record);
                }
                if (m_globalParam.recordCheck.getCheckLog() && record.fileType == RecordCheckControl.FileType.LOG)
                {
                    logCount++;
                    m_recordList.Add(record);
                }
            }
            // Updates the total-page label and clamps the current page from the fresh counts.
            setCountPage();
        }

        /// <summary>
        /// Each header click recounts. Clicks on channel, begin, end, type, size or percent
        /// (columns 2 and 4 to 8) also sort m_recordList, alternating the direction between clicks,
        /// and redraw from it. Other columns do not sort.
        /// </summary>
        private void dataGridViewRecord_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            setCountPageView();
            if (2 == e.ColumnIndex || 4 == e.ColumnIndex || 5 == e.ColumnIndex || 6 == e.ColumnIndex || 7 == e.ColumnIndex || 8 == e.ColumnIndex)
            {
                if (m_recordList != null)
                {
                    // The direction given to dataGridView_Sort is 1 when flag is true and -1
                    // otherwise. flag flips only after Sort returns.
                    if (flag == true)// 升序排序
                    {
                        RecordCheck.dataGridView_Sort data_sort = new RecordCheck.dataGridView_Sort(1, e.ColumnIndex);
                        data_sort.CompareHandle += new RecordCheck.LocalFileRecordCompare(data_Sort_CompareHandle);
                        m_recordList.Sort(data_sort);
                        flag = false;
                    }
                    else
                    {
                        RecordCheck.dataGridView_Sort data_sort = new RecordCheck.dataGridView_Sort(-1, e.ColumnIndex);
                        data_sort.CompareHandle += new RecordCheck.LocalFileRecordCompare(data_Sort_CompareHandle);
                        m_recordList.Sort(data_sort);
                        flag = true;
                    }
                    // Cleared first because refreshDataSheet leaves a full grid as it is.
                    dataGridViewRecord.Rows.Clear();
                    refreshDataSheet(m_recordList);
                }
                return;
            }
        }
        /// <summary>
        /// Compares two records by their measured download fraction, scaled by 10000 so two decimal
        /// places of percent survive the int cast. For example, 0.4567 against 0.4512 differ by 55.
        /// </summary>
        public int data_Sort_CompareHandle(RecordCheckControl.LocalFileRecord mx, RecordCheckControl.LocalFileRecord my)
        {
            float tmpx = scanRemoteSaveFolderPercent(mx.filePath, mx.FileSize, mx.recordType) * 10000f;
            float tmpy = scanRemoteSaveFolderPercent(my.filePath, my.FileSize, my.recordType) * 10000f;

            // flag still holds its pre-sort value during the sort. While it is true the result is
            // y minus x, so larger fractions compare as smaller.
            if (flag == true)
            {
                return (int)(tmpy - tmpx);
            }
            else
            {
                return (int)(tmpx - tmpy);
            }
        }

        /// <summary>
        /// FTP右键选项 - 控制批量功能开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStripRemote_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                String p = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
                String path = m_recordLeftCtrl.getRemoteFileLocalSavePath(p, m_globalParam.recordCheck.selectdTab());

                System.IO.FileInfo FI = new System.IO.FileInfo(path);

                String submenuName = FI.Extension;

                // Disabled before the check, so any other extension or an incomplete download
                // leaves it off.
                this.m_menuItemOpenMode.Enabled = false;
                if (submenuName.Equals(".mkv", StringComparison.OrdinalIgnoreCase) || submenuName.Equals(".dav", StringComparison.OrdinalIgnoreCase))
                {
                    float fPercent = getRowDownPercent(m_currentRowIndex);
                    if (fPercent >= 100)
                    {
                        this.m_menuItemOpenMode.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }          
        }

        /// <summary>
        /// Maps the clicked submenu item to its open mode by reference comparison with sender.
        /// </summary>
        private void menuItemOpenModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_menuItemOpenModePlayBack == sender)
            {
                mOpenSelectFile(OpenMode.OPEN_MODE_SELRARIX_PLAYBACK);
            }
            else if (this.m_menuItemOpenModeSelraRixPlayer == sender)
            {
                mOpenSelectFile(OpenMode.OPEN_MODE_SELRARIX_PLAYER);
            }
            else if (this.m_menuItemOpenModeSystemPlayer == sender)
            {
                mOpenSelectFile(OpenMode.OPEN_MODE_SYSTEM_PLAYER);
            }
        }

        /// <summary>
        /// 判断文件是否在下载,如果文件正在下载，不能删除，弹出提示
        /// </summary>
        /// <returns></returns>
        private bool isDownloading()
        {
            float fPercent = getRowDownPercent(m_currentRowIndex);        
            if (fPercent > 0 && fPercent < 100 && toolStripMenuItemDownload.Text == SelraRix.MultiLanguage.ConvertString("RecordCheckWorkingArea", "TSMI_PAUSE", "暂停"))
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "文件占用,请暂停后删除"), MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return true;
            }
            return false;

        }
        /// <summary>
        /// Deletes the local copy of a remote row after confirmation, refusing while its download
        /// is running. On success the record leaves the panel and the row leaves the grid.
        /// </summary>
        private void ToolStripMenuItemDeleteFile_Click(object sender, EventArgs e)
        {
            string path = (string)dataGridViewRecord.SelectedRows[0].Cells[FILE_PATH_COLUMN_INDEX].Value;
            string localPath = "";
            if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                localPath = m_recordLeftCtrl.GetRemoteFileLocalSavePath(path, m_globalParam.recordCheck.selectdTab());
            }
            else if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                string strID = m_RecordCache.szPuid;
                // The ID cell is used only when the cache's PU ID is null. An empty one is passed
                // on as it is.
                if (strID == null)
                {
                    strID = (string)(dataGridViewRecord.SelectedRows[0].Cells[PUID_INDEX].Value);
                }
                string iTargetId = m_RecordCache.szTargetId;
                if (iTargetId == null)
                {
                    iTargetId = "NRU_";
                }
                localPath = m_recordLeftCtrl.getLocalStoragePath(strID, iTargetId, path);
            }

            if ("" == localPath)
            {
                SelraRix.CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "删除文件失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (dataGridViewRecord.SelectedRows.Count == 0)
            {
                return;
            }
            if (CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "是否删除文件 ") + localPath, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The busy check runs after the user confirms, so a refused delete comes after the
                // confirmation box.
                if (isDownloading() == true)
                {
                    return;
                }

                if (FileOperation.FileDelete(localPath) == true)
                {
                    this.m_recordLeftCtrl.removeRecord(localPath);
                    dataGridViewRecord.Rows.RemoveAt(dataGridViewRecord.SelectedRows[0].Index);
                }
            }
        }
        internal void onServerDisconnect()
        {
            // A server disconnect empties the grid and working list through clearDataSheet.
            this.clearDataSheet();
        }
        #region 查询的录像列表
        /// <summary>
        /// Appends one batch of PU-group search results. Each record is added to m_records and only
        /// the new batch is drawn, so earlier rows stay. m_records must exist first, and
        /// clearRecords creates it when null.
        /// </summary>
        public void showSearchRecordFilesByPUGroup(RecordCheckControl recordCheck, List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> records, RecordType type)
        {
            m_recordThrough = RecordThrough.THROUGH_SEARCH;
            m_recordLeftCtrl = recordCheck;
            m_currentType = type;
            ArrayList recordList = new ArrayList();

            foreach (BVSearchLogAdapt.GARNEMEX_Search_FileInfo record in records)
            {
                RecordCheckControl.LocalFileRecord record2 = new RecordCheckControl.LocalFileRecord();

                record2.beginTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeBegin * 1000000L);
                record2.endTime = BVSDKAdapter.getDateTimeFromMicroSecond(record.iTimeEnd * 1000000L);

                record2.filePath = record.filePath;//文件保存路径，含文件名？
                record2.FileSize = ((float)record.iFileSize / 1048576f);

                // Unlike showRecords, the type here comes from the file extension. A name with
                // none of the checked extensions keeps the default fileType.
                string sExtension = record.filePath.Substring(record.filePath.LastIndexOf(".") + 1);
                if (sExtension.Equals("dav", StringComparison.CurrentCultureIgnoreCase) || sExtension.Equals("mkv", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.VIDEO;
                }
                if (sExtension.Equals("jpg", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.FIGURE;
                }
                if (sExtension.Equals("gps", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.GPS;
                }
                if (sExtension.Equals("AAC", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.AUDIO;
                }
                if (sExtension.Equals("text", StringComparison.CurrentCultureIgnoreCase))
                {
                    record2.fileType = RecordCheckControl.FileType.LOG;
                }
               
                record2.reason = BVSDKAdapter.GetRecordReason(record.iRecordType);

                record2.recordType = m_currentType;
                record2.recordThrough = RecordThrough.THROUGH_SEARCH;
                record2.des1 = record.desc1;
                record2.des2 = record.desc2;
                record2.sourceID = record.sourceID;
                recordList.Add(record2);//将本次查询的添加到recordlist末尾
                // Appended, so m_records grows across batches until something replaces or clears
                // it.
                this.m_records.Add(record2);
            }// 刷新表格
            // Draws only this batch. Rows from earlier batches are left in place.
            refreshDataSheetByPUGroup(recordList);
        }

        private void refreshDataSheetByPUGroup(ArrayList records)
        {            
            // 记录文件名细节
            for (int i = 0; i < records.Count; i++)
            {
                RecordCheckControl.LocalFileRecord record = (RecordCheckControl.LocalFileRecord)records[i];
                string strType = "";
                string strTimeEnd = "";
                String strTimeBegin = "";
                if (record.beginTime.Year != 1970)
                {
                    strTimeBegin = record.beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strTimeBegin = "无效时间";
                }
                // Same bit-mask filtering and end-time rules as the other renderers. Skipped
                // records do not advance the running number.
                switch (record.fileType)
                {
                    case RecordCheckControl.FileType.FIGURE:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_IMG", "截图文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 2) != 2)
                            continue;
                        break;
                    case RecordCheckControl.FileType.VIDEO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_VIDEO", "视频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (m_recordLeftCtrl.FilterFileType & 1) != 1)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.GPS:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_GPS", "GPS文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 4) != 4)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.AUDIO:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_AUDIO", "音频文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 8) != 8)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;

                    case RecordCheckControl.FileType.LOG:
                        strType = MultiLanguage.ConvertString("RecordCheckWorkingArea", "FILE_TYPE_LOG", "日志文件");
                        if (this.m_recordLeftCtrl.FilterFileType != 0 && (this.m_recordLeftCtrl.FilterFileType & 16) != 16)
                            continue;
                        if (record.endTime.Year != 1970)
                        {
                            strTimeEnd = record.endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strTimeEnd = record.endTime.ToString("HH:mm:ss");
                        }
                        break;
                }
                // There is no paging in this path. Every record that passes the date and type
                // checks gets a row.
                if (record.beginTime.Year >= 1970
                    && record.beginTime.Month >= 1 && record.beginTime.Month <= 12
                    && record.beginTime.Day >= 1 && record.beginTime.Day <= 31)
                {
                    // 解析路径
                    string strFileName = BVSDKAdapter.ParsePathGetFileName(record.filePath, -1);

                    // Same ID and channel parsing as the local renderer. The ID here also picks
                    // the local storage path for the percent.
                    int begin = 0;
                    int end = strFileName.IndexOf('_');

                    // 代理视频
                    if (strFileName.Substring(begin, end).Equals("PU", StringComparison.CurrentCultureIgnoreCase))
                    {
                        end = strFileName.IndexOf('_', end + 1);
                    }

                    string strPUID = strFileName.Substring(begin, end);

                    begin = end + 1;
                    end = strFileName.IndexOf('_', begin);
                    int iChannelNo = 0;
                    if (!int.TryParse(strFileName.Substring(begin, end - begin), out iChannelNo))
                    {
                        iChannelNo = -1;
                    }
                    // 文件存储情况
                    float downloadPercent = 1.0f;
                    if (m_currentType == RecordType.Remote || m_currentType == RecordType.Device)
                    {
                        // Percent is measured with the PU ID parsed from the file name and the
                        // fixed "NRU_" target, not the cache IDs.
                        downloadPercent = scanRemoteSaveFolderPercentByPUGroup(record.filePath, record.FileSize, record.recordType, strPUID);
                    }
                    //下载完成时存在文件大小为0的情况，进度无法获得
                    float percent = (float)Math.Round(downloadPercent * 100, 2);
                    float fileSize = (float)Math.Round(record.FileSize, 2);

                    // 通道号
                    string str = iChannelNo.ToString("00");
                    if (iChannelNo == -1)
                    {
                        str = "X";
                    }
                    
                    // 录像设备终端编号_录像源设备通道编号_时间_类型.后缀
                    object[] objs = { (m_DataSheetItemIndex + 1).ToString(), strPUID, str, record.reason , strTimeBegin, strTimeEnd, strType, fileSize, percent, strFileName.Replace(strPUID + "_" + str + "_", ""), record.filePath, record.des1, record.des2 };
                    // Row numbers come from m_DataSheetItemIndex without zero padding, and the
                    // counter advances only when a row is added.
                    int rowIndex = dataGridViewRecord.Rows.Add(objs);
                    m_DataSheetItemIndex++;
                    dataGridViewRecord.Rows[rowIndex].Tag = record;
                }
            }
            // After every batch, all rows, old and new, get the remote menu.
            setRecordContextMenuStrip(contextMenuStripRemote);
        }
        #endregion

        private void label_TotalPage_MouseHover(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Same measurement as scanRemoteSaveFolderPercent, except the local path always comes from
        /// getLocalStoragePath with the given puId and "NRU_". Returns the local-to-remote size
        /// ratio, or 0 when there is no save folder, no path or no file.
        /// </summary>
        public float scanRemoteSaveFolderPercentByPUGroup(string filePath, float remoteSize, RecordType type,string puId)
        {//扫描保存路径，计算文件下载的进度
            if (m_globalParam.config.DownloadFileSavePath == "")
            {
                return 0;
            }

            string localName = m_recordLeftCtrl.GetRemoteFileLocalSavePath(filePath, type);
            float ret = 0;
            try
            {
                // This assignment replaces the name resolved just above, so only the storage-path
                // lookup decides which file is measured.
                localName = m_recordLeftCtrl.getLocalStoragePath(puId, "NRU_", filePath);
                if (localName == null || localName.Length == 0)
                {
                    return 0;
                }

                if (!File.Exists(localName))
                {
                    return 0;
                }
                FileInfo file = new FileInfo(localName);

                // For example, a 4 MB local copy of an 8 MB file gives 0.5. A .gps copy that is
                // partial or larger is deleted and reported as 0.
                ret = file.Length / 1024f / 1024f / remoteSize;
                if (localName.EndsWith(".gps"))
                {
                    if ((ret > 0 && ret < 1.0f) || ret > 1.0f)
                    {
                        file.Delete();
                        ret = 0;
                    }
                }
            }
            catch (Exception e)
            {
                string exceptionStr = string.Format("[msg:{0}]  [stackTrace:{1}]", e.Message, e.StackTrace);
                CuToInterface.showWinMsgBox(exceptionStr, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
            }
            return ret;
        }


        #region 清空列表
        /// <summary>
        /// 清空列表
        /// </summary>
        public void clearRecords()
        {
            // Restarts group numbering at 1 for the next batch. An existing m_records is kept as
            // it is, and a new one is created only when missing.
            this.m_DataSheetItemIndex = 0;
            if (m_records == null)
            {
                m_records = new ArrayList();
            }
        }
        #endregion

        public void panelIsEnable()
        {
            // PU-group and PU-type searches disable the whole paging bar. Every other filter type
            // enables it.
            if (m_globalParam.recordCheck.CurrentSearchFilterType == RecordCheckControl.SearchFilterType.SearchFilterType_PUGroup ||
                m_globalParam.recordCheck.CurrentSearchFilterType == RecordCheckControl.SearchFilterType.SearchFilterType_PUType)
            {
                panel1.Enabled = false;
                return;
            }
            else
            {
                panel1.Enabled = true;
            }
        }
        private void GetExportInfo()
        {
            if (m_recordThrough == RecordThrough.THROUGH_SEARCH)
            {
                int _iTotalPage = m_RecordCache.iTotal;
            }
            else if (m_recordThrough == RecordThrough.THROUGH_FTP)
            {
                int _iTotalPage = m_records.Count;
            }
        }

        private void ToolStripMenuItemExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            // The default file name is stamped with the current time to the second.
            fileDialog.FileName = "Event Manager " + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            fileDialog.Filter = "Excel 工作薄（*.xls）|*.xls";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create truncates an existing file of that name. A failure to create
                    // the file, or an exception from the export dialog, shows the create-failed
                    // message.
                    FileStream fileStream = new FileStream(fileDialog.FileName, FileMode.Create);
                    FormEventExportStatus exportExcel = new FormEventExportStatus(this.dataGridViewRecord, fileStream);
                    exportExcel.ShowDialog();
                    exportExcel = null;
                }
                catch
                {
                    string hintCreateFileFail = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "CreateExcelFileFailed", "创建Excel文件失败！");
                    CuToInterface.showWinMsgBox(hintCreateFileFail, MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
                }
            }
        }

        #region RecordCache(缓存)

        /// <summary>
        /// Cache of search result windows keyed by PU, channel and filter. It serves page slices
        /// from stored windows and, on a miss, asks the server for 100 records through a static
        /// delegate.
        /// </summary>
        public class RecordCache
        {
            #region parameters
            /// <summary>
            /// Number of windows kept at once.
            /// </summary>
            public static int INFO_SIZE = 5;

            /// <summary>
            /// One fetched window: the records from position iStart, iCount of them. An iStart of
            /// -1 marks an empty slot.
            /// </summary>
            public class Info
            {
                public int iStart;
                public int iCount;
                public List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> records;

                public Info()
                {
                    iStart = -1;
                }
            }

            /// <summary>
            /// Static hooks shared by every cache. m_showRecords receives a hit slice. While
            /// m_searchRecords is null, a miss requests nothing.
            /// </summary>
            public static DeleShowRecords m_showRecords;
            public static DeleSearchRecords m_searchRecords;

            /// <summary>
            /// Signature for asking the server for a window of results.
            /// </summary>
            public delegate void DeleSearchRecords(string szTargetId, GARNEMEX_SearchInfo searchInfo,
                BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter);

            /// <summary>
            /// Signature for handing a slice to a renderer.
            /// </summary>
            public delegate void DeleShowRecords(IList records);

            /// <summary>
            /// The PU and channel of the cached search, compared with each new reply. A change in
            /// either discards all windows.
            /// </summary>
            public string szPuid;
            public string szTargetId;
            public int iTargetId;
            /// <summary>
            /// Total result count reported by the server. It bounds page requests and marks the
            /// tail window.
            /// </summary>
            public int iTotal;
            /// <summary>
            /// Slot array allocated by clear(), INFO_SIZE entries long.
            /// </summary>
            public Info[] szInfo;
            private BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter;
            #endregion

            /***************************缓存的处理*********************************/
            public void OnGetSearchResult(string szTargetId, GARNEMEX_SearchInfo searchInfo,
                BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter, List<BVSearchLogAdapt.GARNEMEX_Search_FileInfo> records)
            {
                // Any change in PU, channel or the rest of the filter empties every slot. On the
                // first call the fields hold their defaults, so a differing key takes this branch
                // and clear() also allocates szInfo.
                if ((this.szPuid != fileFilter.puID) ||
                    (this.iTargetId != fileFilter.iChannelIndex) ||
                    (!fileFilter.Equals(this.fileFilter)))
                {
                    clear();
                }
                // The IDs and total are updated on every reply, cached or not.
                this.szTargetId = szTargetId;
                this.szPuid = fileFilter.puID;
                this.iTargetId = fileFilter.iChannelIndex;
                this.iTotal = searchInfo.iTotalCount;

                // The reply goes into an empty slot, or else the one starting farthest from its
                // position. If no slot is chosen, the reply is not cached.
                Info info = getAInfo(searchInfo);
                if (info != null)
                {
                    info.iStart = searchInfo.iPostition;
                    info.iCount = searchInfo.iCount;
                    info.records = records;
                }
                this.fileFilter = fileFilter;
            }

            private void clear()
            {
                // Fresh slots, all marked empty by the Info constructor.
                szInfo = new Info[INFO_SIZE];
                for (int i = 0; i < INFO_SIZE; i++)
                {
                    szInfo[i] = new Info();
                }
            }

            /// <summary>
            /// Chooses a slot for a new window: the first empty one, or else the slot whose start
            /// is farthest from the new position, the first on a tie. For example, starts 0, 100,
            /// 200, 300 and 400 with a new position of 250 give distances 250, 150, 50, 50 and 150,
            /// so the slot at 0 is replaced.
            /// </summary>
            private Info getAInfo(GARNEMEX_SearchInfo searchInfo)
            {
                Info ret = null;
                int distance = 0;
                int a;
                foreach (Info info in szInfo)
                {
                    if (info.iStart == -1)
                    {
                        ret = info;
                        break;
                    }

                    // When every slot starts exactly at the new position, all distances stay 0 and
                    // null is returned.
                    a = Math.Abs(searchInfo.iPostition - info.iStart);
                    if (a > distance)
                    {
                        ret = info;
                        distance = a;
                    }
                }
                return ret;
            }

            /// <summary>
            /// Returns a cached slice for the range, or null on a miss. A window must either cover
            /// the whole range or be the tail window ending at iTotal.
            /// </summary>
            private IList getRecords(int iPosition, int iCount)
            {
                foreach (Info info in szInfo)
                {
                    if (info.iStart != -1 && info.iStart <= iPosition)
                    {
                        // Full cover. For example, a window at 100 holding 100 records serves
                        // position 140, count 20 as GetRange(40, 20).
                        if (info.iStart + info.iCount >= iPosition + iCount)
                        {
                            return info.records.GetRange(iPosition - info.iStart, iCount);
                        }
                        // Tail case. For example, with iTotal 205 and a window at 200 holding 5
                        // records, position 200, count 20 gets those 5.
                        if (info.iStart + info.iCount == iTotal)
                        {
                            //尾部
                            int pos = iPosition - info.iStart;
                            return info.records.GetRange(pos, info.records.Count - pos);
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Shows the slice at iPosition through m_showRecords when cached. On a miss it asks
            /// the server for a new window starting there.
            /// </summary>
            public void show(int iPosition, int iCount)
            {
                // With a positive iCount, a request runs only when iPosition is below iTotal. A
                // page past the end does nothing.
                if ((iPosition + iCount <= iTotal) || (iPosition < iTotal))
                {
                    IList records = getRecords(iPosition, iCount);
                    if (records != null)
                    {
                        if (m_showRecords != null)
                        {
                            m_showRecords(records);
                        }
                    }
                    else if (m_searchRecords != null)
                    {
                        //缓存未命中，从服务器请求
                        GARNEMEX_SearchInfo sendSearchInfo = new GARNEMEX_SearchInfo();
                        // A miss requests 100 records from the position, whatever iCount is, so
                        // one fetch can cover several later pages of 20 or 50.
                        sendSearchInfo.iCount = 100;
                        sendSearchInfo.iPostition = iPosition;
                        sendSearchInfo.iType = 1;
                        m_searchRecords(szTargetId, sendSearchInfo, fileFilter);
                    }
                }
            }
        }
        #endregion

    }
}
