/*
 * Shows paged log search results in three grids (login, operation and channel) and exports them to
 * Excel. Each grid is driven by a nested LogDataControl that caches at most two batches of results
 * and turns the current page number into a row range. It draws rows from that cache and, through
 * the sendRequire delegate the owner assigns, asks for the next or previous batch when a page
 * falls outside it. Replies come back through onResponse, which routes each one to the grid for
 * its search type, or to an open export form instead. The paging buttons, the jump box and the
 * 20/50/100 labels all act on currentControl, which follows the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;

using System.IO;

namespace SmartEyeManager
{
    /// <summary>
    /// UserControl that hosts the tab control and the shared paging bar. The paging state lives in
    /// each tab's LogDataControl; this class holds only the settings common to all tabs (rows per
    /// page, batch size) and the widgets that display them.
    /// </summary>
    public class ShowLogQurryResult : UserControl
    {
        /// <summary>
        /// Callback used to ask for more results: search type, a starting position and a count.
        /// Within this class requireResult passes an item offset, not a page number, as the second
        /// argument.
        /// </summary>
        public delegate void DeleSendRequire(SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE index, int page, int iCount);
        /// <summary>
        /// The first three values index logDataControl. CULOGINLOG has no slot of its own and is
        /// mapped onto the PULOGINLOG grid wherever it is used.
        /// </summary>
        public enum iType : int
        {
            PULOGINLOG = 0,
            OPERATELOG = 1,
            DIALOGLOG = 2,
            CULOGINLOG = 3,
        }
        /// <summary>
        /// Static, so every instance and the static helpers share it. Each constructor overwrites
        /// it, and showLogQurryDisplay and the nested classes read it, so a constructor must have
        /// run before they are used.
        /// </summary>
        private static ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Must be assigned by the owner before any page outside the cache is shown, because
        /// requireResult invokes it without a null check.
        /// </summary>
        public DeleSendRequire sendRequire;
        /// <summary>
        /// The grid that the paging bar, the jump box and the export currently act on. It is
        /// changed by tab selection and by onResponse.
        /// </summary>
        public LogDataControl currentControl;
        /// <summary>
        /// Rows per page, one of 20, 50 or 100, set only through setCurrentLable.
        /// </summary>
        public int itemsPerPage;
        /// <summary>
        /// Batch size for each request. LogDataControl copies it on every response, and its cache
        /// slides instead of growing once it holds twice this many items (400 by default).
        /// </summary>
        public int iCountPerResult = 200;
        public int icurrentPage;
        private Label currentLable = null;
        /// <summary>
        /// Set only while the log export dialog is open. While it is non-null, onResponse hands
        /// replies to that form rather than to a grid.
        /// </summary>
        private FormLogExportStatus m_logExportStatus = null;

        /// <summary>
        /// Set only while the login export dialog is open, with the same effect on onResponse
        /// routing as m_logExportStatus.
        /// </summary>
        private FormPuLoginLogExportStatus m_formPuLoginLogExportStatus;

        /// <summary>
        /// InitializeComponent has to run before the LogDataControl objects are built, because they
        /// keep references to the grids it creates. The control starts at 20 rows per page on the
        /// login grid and page 0, then applies the language strings.
        /// </summary>
        public ShowLogQurryResult(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            logDataControl[(int)iType.PULOGINLOG] 
                = new LogDataControl(dataGridViewLoginLog, null, this);
            logDataControl[(int)iType.DIALOGLOG]
                = new LogDataControl(dataGridViewChannel, null, this);
            logDataControl[(int)iType.OPERATELOG]
                = new LogDataControl(dataGridViewOperationLog, null, this);
            setCurrentLable(label20perP_);
            currentControl = logDataControl[(int)iType.PULOGINLOG];
            // Sets the page box to 0, overriding the designer's initial value of 1.
            setICurrentPage(0);
            changeLanguage();
        }
        /// <summary>
        /// CULOGINLOG shares the login grid, so it clears slot PULOGINLOG; indexing the array with
        /// 3 directly would go past its three entries. Afterwards the matching tab is brought to
        /// the front.
        /// </summary>
        public void clearTable(iType type)
        {
            if (type == iType.CULOGINLOG)
            {
                logDataControl[(int)iType.PULOGINLOG].clear();
            }
            else
            {
                logDataControl[(int)type].clear();
            }
            selectTable(type);
        }
        /// <summary>
        /// Drops the cached results and rows of all three grids and releases a log export form that
        /// is still set, so a new search starts from an empty state.
        /// </summary>
        public void clearAllPage()
        {
            foreach (var item in logDataControl)
            {
                item.clear();
            }
            if (m_logExportStatus != null)
            {
                m_logExportStatus.clearResource();
                m_logExportStatus = null;
            }
        }
        /// <summary>
        /// Both login types share one tab; only the ID and name column headers are swapped, using
        /// localized text with an English fallback. Setting SelectedTab to a different tab raises
        /// SelectedIndexChanged, which moves currentControl.
        /// </summary>
        public void selectTable(iType type)
        {
            switch (type)
            {
                case iType.CULOGINLOG:
                    tabControl1.SelectedTab = tabPageLoginLog;
                    pu_CuId.HeaderText = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "CUID", "Cu ID");
                    userName.HeaderText = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "CuName", "Cu Name");
                    break;
                case iType.PULOGINLOG:
                    tabControl1.SelectedTab = tabPageLoginLog;
                    pu_CuId.HeaderText = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "PUID", "Pu ID");
                    userName.HeaderText = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", "PuName", "Pu Name"); 
                    break;
                case iType.OPERATELOG:
                    tabControl1.SelectedTab = tabPageOperationLog;
                    break;
                case iType.DIALOGLOG:
                    tabControl1.SelectedTab = tabPageChannelLog;
                    break;
            }
        }
        /// <summary>
        /// One LogDataControl per tab, indexed by the iType values 0 to 2 and filled in the
        /// constructor.
        /// </summary>
        private LogDataControl[] logDataControl = new LogDataControl[3];

        /// <summary>
        /// Entry point for every search reply. An empty reply shows a no-result message but is
        /// still routed on, so the grid gets cleared. With no export form open, the reply's search
        /// type picks the grid and currentControl follows it. Otherwise the reply goes to whichever
        /// export form is set.
        /// </summary>
        public void onResponse(SelraRix.LogResult logResult)
        {
            if (logResult.searchInfo.iCount == 0)
            {
                string strNoResult = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG",
                    "NO_SEARCH_RESULT_MSG", "无查询结果");
                m_globalParam.cuToInterface.showMessageBox(
                    new SelraRix.Event.EventRecord(strNoResult),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.NORMAL);
            }
            if (m_logExportStatus == null && m_formPuLoginLogExportStatus == null)
            {
                switch (logResult.searchInfo.iType)
                {
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_PU_LOGIN_LOG:
                        currentControl = logDataControl[(int)iType.PULOGINLOG];                       
                        break;
                    // CU login replies are shown in the same grid as PU login replies.
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_CU_LOGIN_LOG:
                        currentControl = logDataControl[(int)iType.PULOGINLOG];
                        break;
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_DIALOG_LOG:
                        currentControl = logDataControl[(int)iType.DIALOGLOG];
                        break;
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_OPERATE_LOG:
                        currentControl = logDataControl[(int)iType.OPERATELOG];
                        break;
                }
                // Merges the batch into that grid's cache and redraws its current page.
                currentControl.onResponse(logResult);
                
            }
            else if (m_logExportStatus != null && m_formPuLoginLogExportStatus==null)
            {
                m_logExportStatus.onResponse(logResult);
            }
            // Checked separately from the chain above; with both export forms set, the reply goes
            // to neither of them.
            if(m_formPuLoginLogExportStatus != null && m_logExportStatus == null)
            {
                m_formPuLoginLogExportStatus.onResponse(logResult);
            }
        }
        /// <summary>
        /// Puts the shared result view into the main panel, replacing whatever was there, and docks
        /// it to fill. It does nothing when the view is already in the panel, so repeated calls
        /// keep the current grids and paging.
        /// </summary>
        public static void showLogQurryDisplay()
        {
            if (!m_globalParam.globalPage.panelMainPage.Contains(m_globalParam.globalPage.logQurryResult))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.logQurryResult);
                m_globalParam.globalPage.logQurryResult.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Shows the result view only when the main page's current control button, read as a byte,
        /// equals 0x02.
        /// </summary>
        public static void procOnSelectButtonChange()
        {
            if(0x02 ==
                (Byte)m_globalParam.globalPage.mainPage.m_CurrentCtrlButton)
            {
                showLogQurryDisplay();
            }
        }

        /// <summary>
        /// Maps the clicked label to rows per page: the 20 label gives 20, the 50 label gives 50,
        /// and any other label gives 100. The chosen label is then highlighted.
        /// </summary>
        private void setCurrentLable(Label label)
        {
            currentLable = label;
            if (currentLable == label20perP_)
            {
                itemsPerPage = 20;
            }
            else if (currentLable == label50perP_)
            {
                itemsPerPage = 50;
            }
            else
            {
                itemsPerPage = 100;
            }
            activeLabelPerPage(label);
        }
        /// <summary>
        /// Resets all three labels to the normal color and darkens the chosen one, so exactly one
        /// appears selected.
        /// </summary>
        private void activeLabelPerPage(Label label)
        {
            label20perP_.BackColor = SystemColors.Control;
            label50perP_.BackColor = SystemColors.Control;
            label100perP_.BackColor = SystemColors.Control;
            label.BackColor = SystemColors.ControlDark;
        }
        /// <summary>
        /// Clicking the label that is already selected does nothing. Otherwise the new page size
        /// applies to all tabs. The other grids lose their cached results and rows and are
        /// recomputed for the new size. The current grid keeps its cache and is redrawn from page 0
        /// with a recomputed total.
        /// </summary>
        private void labelItemsPerP_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (currentLable == label)
                return;
            setCurrentLable(label);
            foreach (var item in logDataControl)
            {
                if (item == currentControl)
                    continue;
                item.clear();
                item.updateAfterTablePageChange();
                item.showLogQurryResultCurrent(); 
            }
            currentControl.showLogQurryResultCurrent();
        }
        /// <summary>
        /// Shows a 1-based page number; LogDataControl passes its 0-based page plus one.
        /// </summary>
        public void setICurrentPage(int iPage)
        {
            numericUpDown_CurrentPage.Value = iPage;
        }
        /// <summary>
        /// Only updates the label; LogDataControl keeps the count itself in iTotalPage.
        /// </summary>
        public void setITotalPage(int iPage)
        {
            labelTotalPage.Text = iPage.ToString();
        }
        /// <summary>
        /// All four paging buttons share this handler and are told apart by sender. buttonPageUp
        /// moves to the next page, buttonPageDown to the previous one, buttonAhead to the first and
        /// buttonPagefear to the last. Afterwards the name cache is trimmed; PuNames.clear only
        /// empties it once it holds more than 10 entries.
        /// </summary>
        private void buttonPage_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == buttonPageUp)
            {
                currentControl.onPageUp();
            }
            if (button == buttonPageDown)
            {
                currentControl.onPageDown();
            }
            if (button == buttonAhead)
            {
                currentControl.onPageAhead();
            }
            if (button == buttonPagefear)
            {
                currentControl.onPageFear();
            }
            if (currentControl.puNames != null)
            {
                currentControl.puNames.clear();
            }
        }
        /// <summary>
        /// Points currentControl at the grid on the newly selected tab and refreshes the paging
        /// bar, since the page and total shown still belong to the previous tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageLoginLog)
            {
                currentControl = logDataControl[(int)iType.PULOGINLOG];
            }
            if (tabControl1.SelectedTab == tabPageOperationLog)
            {
                currentControl = logDataControl[(int)iType.OPERATELOG];
            }
            if (tabControl1.SelectedTab == tabPageChannelLog)
            {
                currentControl = logDataControl[(int)iType.DIALOGLOG];
            }
            currentControl.updateAfterTablePageChange();
        }

        /// <summary>
        /// The box holds a 1-based page; setJumpCurrentPage converts it and clamps it to the valid
        /// range.
        /// </summary>
        private void button_Jump_Click(object sender, EventArgs e)
        {
            currentControl.setJumpCurrentPage((int)numericUpDown_CurrentPage.Value);
        }

        /// <summary>
        /// Exposes the tab control to the rest of the program.
        /// </summary>
        public TabControl MyTabControl
        {
            get { return tabControl1; }
        }

        /// <summary>
        /// Paging engine for one grid. It keeps m_LogResult, a cached run of results that starts at
        /// searchInfo.iPostition and holds searchInfo.iCount items, along with the total reported
        /// in the replies. Pages are 0-based internally and 1-based on screen. Each page change
        /// recomputes the row range, draws what the cache covers and requests batches around it.
        /// </summary>
        public class LogDataControl
        {
            /// <summary>
            /// Cached pair of an ID and the name looked up for it; an empty name means the lookup
            /// found none.
            /// </summary>
            private struct PuInfo
            {
                public string puId;
                public string puName;
            }
            /// <summary>
            /// Memo of ID-to-name lookups, so grid rows do not repeat the search. The lookup
            /// delegate is bound lazily to logLeft.searchPuid, so setDeleSearchPuId must have run
            /// before getPuName misses the cache.
            /// </summary>
            public class PuNames
            {
                public delegate string DeleSearchPuID(string puId);
                DeleSearchPuID searchPuId = null;
                /// <summary>
                /// Binds only once; later calls keep the existing delegate.
                /// </summary>
                public void setDeleSearchPuId()
                {
                    if (searchPuId != null)
                    {
                        return;
                    }
                    searchPuId = new DeleSearchPuID(m_globalParam.globalPage.logLeft.searchPuid);
                }
                private List<PuInfo> puInfos = new List<PuInfo>();
                /// <summary>
                /// Keeps the cache while it has 10 or fewer entries and empties it entirely beyond
                /// that, so it cannot grow without bound across page changes.
                /// </summary>
                public void clear()
                {
                    if (puInfos.Count > 10)
                    {
                        puInfos.Clear();
                    }
                }
                /// <summary>
                /// Searches the cache linearly. On a miss it calls the lookup delegate and stores
                /// the result even when the name is empty, so that ID is not looked up again until
                /// the cache is cleared. An empty name is shown as the ID itself.
                /// </summary>
                public string getPuName(string puId)
                {
                    foreach (var item in puInfos)
                    {
                        if (item.puId == puId)
                        {
                            return item.puName.Length==0?
                                puId : item.puName;
                        }
                    }
                    string puName = searchPuId(puId);
                    PuInfo puInfo = buildPuinfo(puId, puName);
                    puInfos.Add(puInfo);
                    return puName.Length==0?
                                puId : puName;
                }
                private PuInfo buildPuinfo(string puId,string puName)
                {
                    PuInfo puInfo = new PuInfo();
                    puInfo.puId = puId;
                    puInfo.puName = puName;
                    return puInfo;
                }
            };
            private ListView m_listView;
            public DataGridView m_DataGridView;
            /// <summary>
            /// Cached run of results; null until the first reply and again after clear. Its
            /// searchInfo position and count tell which absolute item indexes the lists hold.
            /// </summary>
            public SelraRix.LogResult m_LogResult = null;
            /// <summary>
            /// Copied from the owner on each response; addMLogResult uses it to decide when the
            /// cache is full.
            /// </summary>
            private int iCountPerResult = 0;
            /// <summary>
            /// Index of the last item across the whole search, which is the total minus one, or -1
            /// when there are no items.
            /// </summary>
            private int iLastItemIndex;
            private int itemCount;
            /// <summary>
            /// Records the direction of the last page move: true after next or first, false after
            /// previous or last.
            /// </summary>
            private bool isIncrease;
            private bool isOverRange;
            public ShowLogQurryResult m_ShowLogResult;
            /// <summary>
            /// Total reported in the replies, kept so showLogQurryResultCurrent can recompute the
            /// pages after a page size change.
            /// </summary>
            private int iTotalItems;
            /// <summary>
            /// 0-based current page, together with the page count that setTotalItems derives.
            /// </summary>
            public int iCurrentPage;
            public int iTotalPage;
            public PuNames puNames = new PuNames();
            /// <summary>
            /// Set true at creation and by openUpdate, and false when a page before the cache is
            /// requested.
            /// </summary>
            private bool isFirstTime = true;

            /// <summary>
            /// Counts rows and sets isOverRange once the count passes rows per page;
            /// initialItemCount resets both.
            /// </summary>
            private void itemAdd()
            {
                ++itemCount;
                if (itemCount > m_ShowLogResult.itemsPerPage)
                {
                    isOverRange = true;
                }
            }

            private void initialItemCount()
            {
                itemCount = 0;
                isOverRange = false;
            }
            /// <summary>
            /// Keeps the grid it draws into and the owning control, whose itemsPerPage,
            /// iCountPerResult and sendRequire it reads.
            /// </summary>
            public LogDataControl(DataGridView dataGridView,ListView listView, ShowLogQurryResult showLogResult)
            {
                m_listView = listView;
                m_ShowLogResult = showLogResult;
                m_DataGridView = dataGridView;
                isIncrease = true;
            }
            /// <summary>
            /// Merges a new batch into the cache. A first batch, or one of another search type,
            /// replaces the cache. A batch that starts right after the cache is appended, one that
            /// ends exactly where the cache starts is prepended, and any other batch replaces the
            /// cache. Once the cache holds 2 × iCountPerResult items, it slides instead of growing:
            /// half is dropped from the far side so the count stays the same. The four blocks below
            /// do the same work for the four log lists.
            /// </summary>
            private void addMLogResult(SelraRix.LogResult logResult)
            {
                if (m_LogResult == null || m_LogResult.searchInfo.iType != logResult.searchInfo.iType)
                {
                    m_LogResult = logResult;
                    return;
                }
                if (m_LogResult.searchInfo.iType ==
                    (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_PU_LOGIN_LOG)
                {
                    // Full cache, for example position 0 and count 400 with a batch size of 200. A
                    // batch at position 400 drops the first 200 items, moves the position to 200
                    // and is appended, leaving items 200 to 599 with the count still 400.
                    if (m_LogResult.searchInfo.iCount == 2 * iCountPerResult)
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.puLoginLog.RemoveRange(0, m_LogResult.searchInfo.iCount / 2);
                            m_LogResult.searchInfo.iPostition += m_LogResult.searchInfo.iCount / 2;
                            m_LogResult.puLoginLog.AddRange(logResult.puLoginLog);
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            // Backward slide, for example a cache at 400 with count 400 and a
                            // batch of 200 items at position 200. The last 200 cached items are
                            // dropped, the batch's list is put in front, and the position becomes
                            // 200. The incoming list object then replaces the cached one.
                            m_LogResult.puLoginLog.RemoveRange(m_LogResult.searchInfo.iCount / 2, m_LogResult.searchInfo.iCount / 2);
                            logResult.puLoginLog.AddRange(m_LogResult.puLoginLog);
                            m_LogResult.puLoginLog = logResult.puLoginLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                        }
                        else
                        {
                            // Not adjacent on either side, so the cache restarts from this batch.
                            m_LogResult = logResult;
                        }
                    }
                    else
                    {
                        // Cache not full yet, so it grows. For example, position 0 with count 200
                        // plus a batch at position 200 gives count 400.
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.puLoginLog.AddRange(logResult.puLoginLog);
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            // Prepending reuses the incoming batch's list with the cached items
                            // after it, then moves the position back by the batch size and adds to
                            // the count.
                            logResult.puLoginLog.AddRange(m_LogResult.puLoginLog);
                            m_LogResult.puLoginLog = logResult.puLoginLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                }
                // Same merge rules for the CU login list. The type checks are separate ifs, but by
                // this point the cache and the batch have the same type, so only one block runs.
                if (m_LogResult.searchInfo.iType ==
                    (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_CU_LOGIN_LOG)
                {
                    if (m_LogResult.searchInfo.iCount == 2 * iCountPerResult)
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.cuLoginLog.RemoveRange(0, m_LogResult.searchInfo.iCount / 2);
                            m_LogResult.searchInfo.iPostition += m_LogResult.searchInfo.iCount / 2;
                            m_LogResult.cuLoginLog.AddRange(logResult.cuLoginLog);
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            m_LogResult.cuLoginLog.RemoveRange(m_LogResult.searchInfo.iCount / 2, m_LogResult.searchInfo.iCount / 2);
                            logResult.cuLoginLog.AddRange(m_LogResult.cuLoginLog);
                            m_LogResult.cuLoginLog = logResult.cuLoginLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                    else
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.cuLoginLog.AddRange(logResult.cuLoginLog);
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            logResult.cuLoginLog.AddRange(m_LogResult.cuLoginLog);
                            m_LogResult.cuLoginLog = logResult.cuLoginLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                }
                // Same merge rules for the dialog log list.
                if (m_LogResult.searchInfo.iType ==
                    (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_DIALOG_LOG)
                {
                    if (m_LogResult.searchInfo.iCount == 2 * iCountPerResult)
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.dialogLog.RemoveRange(0, m_LogResult.searchInfo.iCount / 2);
                            m_LogResult.searchInfo.iPostition += m_LogResult.searchInfo.iCount / 2;
                            m_LogResult.dialogLog.AddRange(logResult.dialogLog);
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            m_LogResult.dialogLog.RemoveRange(m_LogResult.searchInfo.iCount / 2, m_LogResult.searchInfo.iCount / 2);
                            logResult.dialogLog.AddRange(m_LogResult.dialogLog);
                            m_LogResult.dialogLog = logResult.dialogLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                    else
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.dialogLog.AddRange(logResult.dialogLog);
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            logResult.dialogLog.AddRange(m_LogResult.dialogLog);
                            m_LogResult.dialogLog = logResult.dialogLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                }
                // Same merge rules for the operation log list.
                if (m_LogResult.searchInfo.iType ==
                    (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_OPERATE_LOG)
                {
                    if (m_LogResult.searchInfo.iCount == 2 * iCountPerResult)
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.operateLog.RemoveRange(0, m_LogResult.searchInfo.iCount / 2);
                            m_LogResult.searchInfo.iPostition += m_LogResult.searchInfo.iCount / 2;
                            m_LogResult.operateLog.AddRange(logResult.operateLog);
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            m_LogResult.operateLog.RemoveRange(m_LogResult.searchInfo.iCount / 2, m_LogResult.searchInfo.iCount / 2);
                            logResult.operateLog.AddRange(m_LogResult.operateLog);
                            m_LogResult.operateLog = logResult.operateLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                    else
                    {
                        if (logResult.searchInfo.iPostition ==
                            (m_LogResult.searchInfo.iPostition + m_LogResult.searchInfo.iCount))
                        {
                            m_LogResult.operateLog.AddRange(logResult.operateLog);
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else if (logResult.searchInfo.iPostition + logResult.searchInfo.iCount == m_LogResult.searchInfo.iPostition)
                        {
                            logResult.operateLog.AddRange(m_LogResult.operateLog);
                            m_LogResult.operateLog = logResult.operateLog;
                            m_LogResult.searchInfo.iPostition -= logResult.searchInfo.iCount;
                            m_LogResult.searchInfo.iCount += logResult.searchInfo.iCount;
                        }
                        else
                        {
                            m_LogResult = logResult;
                        }
                    }
                }
            }

            /// <summary>
            /// Takes the current batch size, merges the batch, then updates the totals from the
            /// reply's iTotalCount. An empty reply clears the grid. Otherwise the current page is
            /// redrawn, which may in turn request more batches.
            /// </summary>
            public void onResponse(SelraRix.LogResult logResult)
            {
                iCountPerResult = m_ShowLogResult.iCountPerResult;

                addMLogResult(logResult);
                setTotalItems(logResult.searchInfo.iTotalCount);

                if (logResult.searchInfo.iCount == 0)
                {
                    m_DataGridView.Rows.Clear();
                }
                else
                {
                    // Redraws the page the user is on, now that the new batch may cover it.
                    setICurrentPage(iCurrentPage);
                }
            }
            /// <summary>
            /// Resets isFirstTime to true.
            /// </summary>
            public void openUpdate()
            {
                isFirstTime = true;
            }
            /// <summary>
            /// Called when this grid becomes active or the page size changes. It republishes its
            /// page count to the shared bar, falls back to page 0 when the current page is past the
            /// total, then redraws.
            /// </summary>
            public void updateAfterTablePageChange()
            {
                setITotalPage(iTotalPage);
                if (iCurrentPage > iTotalPage)
                {
                    iCurrentPage = 0;
                }
                setICurrentPage(iCurrentPage);
            }

            /// <summary>
            /// Recomputes the page count from the stored total with the current rows per page and
            /// redraws from page 0.
            /// </summary>
            public void showLogQurryResultCurrent()
            {
                setTotalItems(iTotalItems);
                iCurrentPage = 0;
                setICurrentPage(0);
            }
            /// <summary>
            /// Turns a 0-based page into absolute item indexes and compares them with the cache
            /// range from iBeginLResult to iEndLResult. Nothing happens while no results are
            /// cached.
            /// </summary>
            public void showLogQurryResult(int page)
            {
                if (m_LogResult != null)
                {
                    int iCount;
                    int iBeginLResult, iEndLResult,
                        iBeginPage, iEndPage;
                    iBeginLResult = m_LogResult.searchInfo.iPostition;
                    iEndLResult = (m_LogResult.searchInfo.iPostition
                        + m_LogResult.searchInfo.iCount - 1);
                    // For example, 20 rows per page and page 3 give items 60 to 79. The end is cut
                    // to iLastItemIndex on the last page, so 45 items give page 2 the range 40 to
                    // 44.
                    iBeginPage = page * m_ShowLogResult.itemsPerPage;
                    iEndPage = (iBeginPage + m_ShowLogResult.itemsPerPage) <= (iLastItemIndex) ?
                                (iBeginPage + m_ShowLogResult.itemsPerPage - 1) : iLastItemIndex;
                    if (iBeginPage >= iBeginLResult)
                    {
                        // The whole page is cached, so the grid is cleared and refilled. With a
                        // cache of items 0 to 399 and a page of 60 to 79, 339 items remain past
                        // the page start, so all 20 rows are drawn.
                        if (iEndPage <= iEndLResult)
                        {
                            if (iEndLResult - iBeginPage >= m_ShowLogResult.itemsPerPage)
                            {
                                iCount = m_ShowLogResult.itemsPerPage;
                            }
                            else
                            {
                                iCount = iEndLResult - iBeginPage + 1;
                            }
                            displayRespone(m_LogResult, false, iBeginPage, iCount);
                        }
                        else
                        {
                            // The page runs past the cache end. Rows still cached are drawn, and
                            // when they make less than a full page they are added without clearing
                            // the grid. A batch starting at the page's first item is then
                            // requested, and its reply redraws the page through onResponse. For
                            // example, a cache of 0 to 399 and a page of 400 to 419 give a count
                            // of 0, so no rows are drawn and a batch from 400 is requested.
                            if (iEndLResult - iBeginPage >= m_ShowLogResult.itemsPerPage)
                            {
                                iCount = m_ShowLogResult.itemsPerPage;
                            }
                            else
                            {
                                iCount = iEndLResult - iBeginPage + 1;
                            }

                            if (iCount < m_ShowLogResult.itemsPerPage)
                            {
                                displayRespone(m_LogResult, true, iBeginPage, iCount);
                            }
                            else
                            {
                                displayRespone(m_LogResult, false, iBeginPage, iCount);
                            }
                            requireResult(m_LogResult, iBeginPage);
                        }
                    }
                    // The page starts before the cache. A batch starting one batch size before the
                    // page's first item is requested (requireResult raises a negative start to 0),
                    // and isFirstTime is cleared.
                    if (iBeginPage < iBeginLResult)
                    {
                        requireResult(m_LogResult, iBeginPage - m_ShowLogResult.iCountPerResult);
                        isFirstTime = false;
                    }
                    // Prefetch, done only when more than one batch lies both before and after the
                    // cache. If the page sits strictly inside the cache and the next page would
                    // cross the cache end, the batch after the cache is requested. If the previous
                    // page would cross the cache start, the batch before it is requested.
                    if (iBeginLResult > m_ShowLogResult.iCountPerResult
                        && (iLastItemIndex - iEndLResult) > m_ShowLogResult.iCountPerResult)
                    {
                        if (iBeginPage > iBeginLResult
                            && iEndPage < iEndLResult)
                        {
                            if (iEndPage + m_ShowLogResult.itemsPerPage > iEndLResult)
                            {
                                requireResult(m_LogResult, iEndLResult + 1);
                            }
                            if (iBeginPage - m_ShowLogResult.itemsPerPage < iBeginLResult)
                            {
                                requireResult(m_LogResult, iBeginLResult - m_ShowLogResult.iCountPerResult);
                            }
                        }
                    }
                }

            }
            /// <summary>
            /// Requests one batch of iCountPerResult items of the cached search type, starting at
            /// startItem, through the owner's sendRequire. A negative start becomes 0. The reply
            /// arrives later through onResponse and is merged by addMLogResult.
            /// </summary>
            private void requireResult(SelraRix.LogResult logResult, int startItem)
            {
                if (startItem < 0)
                {
                    startItem = 0;
                }
                int iCount = m_ShowLogResult.iCountPerResult;
                if (iCount == m_ShowLogResult.iCountPerResult)
                {
                    m_ShowLogResult.sendRequire(
                        (SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE)logResult.searchInfo.iType,
                        startItem, iCount);
                }
                if (iCount < m_ShowLogResult.iCountPerResult)
                {
                    m_ShowLogResult.sendRequire(
                        (SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE)logResult.searchInfo.iType,
                        startItem,iCount
                        );
                }

            }
            /// <summary>
            /// Rounds the page count up. 1001 items at 20 per page leave a remainder of 1, giving
            /// 50 + 1 = 51 pages; 1000 items give exactly 50. 0 items give 0 pages and an
            /// iLastItemIndex of -1. The result is stored and shown through setITotalPage.
            /// </summary>
            private void setTotalItems(int iTotalItems)
            {
                this.iTotalItems = iTotalItems;
                iLastItemIndex = iTotalItems - 1;
                int iPage = iTotalItems % m_ShowLogResult.itemsPerPage;
                if (iPage != 0)
                {
                    iPage = iTotalItems / m_ShowLogResult.itemsPerPage + 1;
                }
                else
                {
                    iPage = iTotalItems / m_ShowLogResult.itemsPerPage;
                }
                setITotalPage(iPage);

            }
            /// <summary>
            /// Single path for every page change: stores the 0-based page, shows it 1-based in the
            /// page box, then draws it.
            /// </summary>
            private void setICurrentPage(int iPage)
            {
                iCurrentPage = iPage;
                m_ShowLogResult.setICurrentPage(iPage + 1);
                showLogQurryResult(iPage);
            }
            /// <summary>
            /// Takes a 1-based page from the jump box. Above the total it goes to the last page, so
            /// 51 pages and an input of 60 give index 50. Below 1 it goes to page 0; otherwise it
            /// subtracts one.
            /// </summary>
            public void setJumpCurrentPage(int iPage)
            {
                if(iPage > iTotalPage)
                {
                    setICurrentPage(iTotalPage-1);
                    return;
                }
                if(iPage < 1)
                {
                    setICurrentPage(0);
                    return;
                }
                setICurrentPage(iPage-1);
            }
            /// <summary>
            /// Keeps the count for the paging checks and shows it in the shared label.
            /// </summary>
            private void setITotalPage(int iPage)
            {
                iTotalPage = iPage;
                m_ShowLogResult.setITotalPage(iPage);
            }

            /// <summary>
            /// Moves to the next page only if one exists, that is, when current + 1 is below the
            /// total.
            /// </summary>
            public void onPageUp()
            {
                if (iCurrentPage + 1 < iTotalPage)
                {
                    iCurrentPage++;
                    setICurrentPage(iCurrentPage);
                    isIncrease = true;
                }
            }

            /// <summary>
            /// Moves back one page unless already on page 0.
            /// </summary>
            public void onPageDown()
            {
                if (iCurrentPage > 0)
                {
                    iCurrentPage--;
                    setICurrentPage(iCurrentPage);
                    isIncrease = false;
                }
            }
            /// <summary>
            /// Jumps to page 0; does nothing when already there.
            /// </summary>
            public void onPageAhead()
            {
                if (iCurrentPage != 0)
                {
                    iCurrentPage = 0;
                    setICurrentPage(iCurrentPage);
                    isIncrease = true;
                }
            }
            /// <summary>
            /// Jumps to the last page, the total minus one, unless already there.
            /// </summary>
            public void onPageFear()
            {
                if (iCurrentPage != iTotalPage - 1)
                {
                    iCurrentPage = iTotalPage - 1;
                    setICurrentPage(iCurrentPage);
                    isIncrease = false;
                }
            }

            /// <summary>
            /// Draws count rows starting at the absolute item relStart. iStart converts that to an
            /// index in the cached lists. With the cache at position 200 and relStart 260, rows
            /// come from index 60 onward and are numbered 261, 262 and so on, so the serial column
            /// is 1-based across the whole search. When isAdd is false the grid is cleared first;
            /// when true the rows are appended.
            /// </summary>
            private void displayRespone(SelraRix.LogResult logResult,bool isAdd,int relStart,int count)
            {
                setTotalItems(logResult.searchInfo.iTotalCount);
                int iStart = relStart - logResult.searchInfo.iPostition;
                if (isAdd == false)
                {
                    m_DataGridView.Rows.Clear();
                }
                switch (logResult.searchInfo.iType)
                {
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_PU_LOGIN_LOG:
                        // PU login and dialog rows resolve names through PuNames, so its lookup
                        // delegate is bound before they are built.
                        puNames.setDeleSearchPuId();
                        for (int i = 0; i < count; i++)
                        {
                            displayPuLoginPage(logResult.puLoginLog[iStart + i], relStart + i + 1);

                        }
                        break;
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_CU_LOGIN_LOG:
                        for (int i = 0; i < count; i++)
                        {
                            displayCuLoginPage(logResult.cuLoginLog[iStart + i], relStart + i + 1);
                        }
                        break;
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_DIALOG_LOG:
                        puNames.setDeleSearchPuId();
                        for (int i = 0; i < count; i++)
                        {
                            displayTheDialogPage
                                (logResult.dialogLog[iStart + i], relStart + i + 1);
                        }
                        break;
                    case (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_OPERATE_LOG:
                        for (int i = 0; i < count; i++)
                        {
                            displayTheOperationPage(
                                logResult.operateLog[iStart + i], relStart + i + 1);
                        }
                        break;
                }
            }

            /// <summary>
            /// Drops the cache and rows and returns to page 0. Totals and the shared bar keep their
            /// values until the next response or redraw.
            /// </summary>
            public void clear()
            {
                iCurrentPage = 0;
                m_DataGridView.Rows.Clear();
                m_LogResult = null;
            }
            /// <summary>
            /// Scratch row and cell shared by the display methods. Each builder creates a new row,
            /// addRow appends cells to it, and the row is then added to the grid. The order of the
            /// addRow calls must match the grid's column order set in InitializeComponent.
            /// </summary>
            private DataGridViewRow dataGridViewRow;
            private DataGridViewTextBoxCell textBoxCell;

            /// <summary>
            /// Row height spreads the grid's visible height over one page, with a minimum of 25
            /// pixels. For example, a 461-pixel grid with a 21-pixel header at 20 rows gives 22,
            /// which is raised to 25.
            /// </summary>
            private void displayPuLoginPage(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_PULoginLog puLoginLog,int SN)
            {
                dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.Height = (m_DataGridView.Height - m_DataGridView.ColumnHeadersHeight) / m_ShowLogResult.itemsPerPage;
                if (dataGridViewRow.Height < 25)
                {
                    dataGridViewRow.Height = 25;
                }
                addRow(SN.ToString());
                addRow(puLoginLog.puID);
                // Shows the looked-up name, or the ID again when the lookup returned an empty
                // name.
                addRow(puNames.getPuName(puLoginLog.puID));
                addRow(puLoginLog.IP);
                addRow(puLoginLog.iPort.ToString());
                addRow(puLoginLog.iApplierId.ToString());
                addRow(puLoginLog.onlineTime);
                addRow(puLoginLog.offlineTime);
                addRow(puLoginLog.duration);
                addRow(puLoginLog.totalDuration);

                m_DataGridView.Rows.Add(dataGridViewRow);
            }
            /// <summary>
            /// Appends one text cell to the row under construction.
            /// </summary>
            private void addRow(string text)
            {
                textBoxCell = new DataGridViewTextBoxCell();
                textBoxCell.Value = text;
                dataGridViewRow.Cells.Add(textBoxCell);
            }

            /// <summary>
            /// Shows a known account as its display name with the account in parentheses, as
            /// name(account); an unknown account is shown as it is.
            /// </summary>
            public string getUserCombinationName(string userAccount)
            {
                string str = "";
                SelraRix.UserGroupInfo.UserInfo user = ShowLogQurryResult.m_globalParam.userGroupInfo.getUser(userAccount);
                if (user != null)
                {
                    str = user.Name + "(" + userAccount + ")";
                }
                else
                {
                    str = userAccount;
                }
                return str;
            }

            /// <summary>
            /// Same layout as the PU login row, except that the name column shows the user account
            /// through getUserCombinationName instead of a PuNames lookup.
            /// </summary>
            private void displayCuLoginPage(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_CULoginLog cuLoginLog, int SN)
            {
                dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.Height = (m_DataGridView.Height - m_DataGridView.ColumnHeadersHeight) / m_ShowLogResult.itemsPerPage;
                if (dataGridViewRow.Height < 25)
                {
                    dataGridViewRow.Height = 25;
                }
                addRow(SN.ToString());
                addRow(cuLoginLog.cuID);
                addRow(getUserCombinationName(cuLoginLog.userName));
                addRow(cuLoginLog.iP);
                addRow(cuLoginLog.iPort.ToString());
                addRow(cuLoginLog.iApplierId.ToString());
                addRow(cuLoginLog.onlineTime);
                addRow(cuLoginLog.offlineTime);
                addRow(cuLoginLog.duration);
                addRow(cuLoginLog.totalDuration);

                m_DataGridView.Rows.Add(dataGridViewRow);
            }
            /// <summary>
            /// Eleven cells in the order of the operation grid's columns.
            /// </summary>
            private void displayTheOperationPage(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_OperateLog operateLog, int SN)
            {
                dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.Height = (m_DataGridView.Height - m_DataGridView.ColumnHeadersHeight) / m_ShowLogResult.itemsPerPage;
                if (dataGridViewRow.Height < 25)
                {
                    dataGridViewRow.Height = 25;
                }
                addRow(SN.ToString());
                addRow(operateLog.method);
                addRow(operateLog.subMethod);
                addRow(operateLog.sourseID);
                addRow(getUserCombinationName(operateLog.userName));
                addRow(operateLog.iApplierId.ToString());
                addRow(operateLog.targetID);
                addRow(operateLog.targetIndex);
                addRow(operateLog.operateTime);
                addRow(operateLog.result);
                addRow(operateLog.description);

                m_DataGridView.Rows.Add(dataGridViewRow);
            }

            /// <summary>
            /// The second column shows the name from PuNames, falling back to the ID, followed by
            /// ten more cells in the channel grid's column order.
            /// </summary>
            private void displayTheDialogPage(SelraRix.BVSearchLogAdapt.GARNEMEX_Search_DialogLog dialogLog, int SN)
            {
                dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.Height = (m_DataGridView.Height - m_DataGridView.ColumnHeadersHeight) / m_ShowLogResult.itemsPerPage;
                if (dataGridViewRow.Height < 25)
                {
                    dataGridViewRow.Height = 25;
                }
                addRow(SN.ToString());
                addRow(puNames.getPuName(dialogLog.puID));
                addRow(dialogLog.channelIndex);
                addRow(dialogLog.mediaDir);
                addRow(dialogLog.sourceID);
                addRow(getUserCombinationName(dialogLog.userName));
                addRow(dialogLog.iApplierId.ToString());
                addRow(dialogLog.openTime);
                addRow(dialogLog.closeTime);
                addRow(dialogLog.duration);
                addRow(dialogLog.cuPUDuration);
                m_DataGridView.Rows.Add(dataGridViewRow);
            }
        }
        #region windos designer
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPageLoginLog;
        private TabPage tabPageOperationLog;
        private TabPage tabPageChannelLog;
        private Button buttonPageUp;
        private Button buttonPageDown;
        private Button buttonAhead;
        private Button buttonPagefear;
        private Label label1;
        private Label label3;
        private Label labelTotalPage;
        private Label label4;
        private NumericUpDown numericUpDown_CurrentPage;
        private Button button_Jump;
        private DataGridView dataGridViewLoginLog;
        private DataGridView dataGridViewOperationLog;
        private DataGridView dataGridViewChannel;

        /// <summary>
        /// Disposes the designer components, which include the export context menu, then the base
        /// control.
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
        /// Designer layout: three tabs, each holding one read-only grid with full-row selection and
        /// a fixed set of columns, with the paging bar below them and the 20/50/100 labels at the
        /// bottom right. It also wires the handlers for tab changes, right-click on each grid, the
        /// four paging buttons, the jump button, the per-page labels and the export menu item.
        /// label20perP_ starts dark, matching the 20 rows per page chosen in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLoginLog = new System.Windows.Forms.TabPage();
            this.dataGridViewLoginLog = new System.Windows.Forms.DataGridView();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pu_CuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applieRID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onLineTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.offLineTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageOperationLog = new System.Windows.Forms.TabPage();
            this.dataGridViewOperationLog = new System.Windows.Forms.DataGridView();
            this.oSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oApplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oTargetID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oTargetIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageChannelLog = new System.Windows.Forms.TabPage();
            this.dataGridViewChannel = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.channelIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaDir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cApplierID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.closeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cuPuDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripExportLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMIExportLogToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPageUp = new System.Windows.Forms.Button();
            this.buttonPageDown = new System.Windows.Forms.Button();
            this.buttonAhead = new System.Windows.Forms.Button();
            this.buttonPagefear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelTotalPage = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_CurrentPage = new System.Windows.Forms.NumericUpDown();
            this.button_Jump = new System.Windows.Forms.Button();
            this.label20perP_ = new System.Windows.Forms.Label();
            this.label50perP_ = new System.Windows.Forms.Label();
            this.label100perP_ = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageLoginLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoginLog)).BeginInit();
            this.tabPageOperationLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOperationLog)).BeginInit();
            this.tabPageChannelLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannel)).BeginInit();
            this.contextMenuStripExportLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CurrentPage)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageLoginLog);
            this.tabControl1.Controls.Add(this.tabPageOperationLog);
            this.tabControl1.Controls.Add(this.tabPageChannelLog);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(987, 487);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageLoginLog
            // 
            this.tabPageLoginLog.Controls.Add(this.dataGridViewLoginLog);
            this.tabPageLoginLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLoginLog.Name = "tabPageLoginLog";
            this.tabPageLoginLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoginLog.Size = new System.Drawing.Size(979, 461);
            this.tabPageLoginLog.TabIndex = 0;
            this.tabPageLoginLog.Text = "Login Log";
            this.tabPageLoginLog.UseVisualStyleBackColor = true;
            // 
            // dataGridViewLoginLog
            // 
            this.dataGridViewLoginLog.AllowUserToAddRows = false;
            this.dataGridViewLoginLog.AllowUserToDeleteRows = false;
            this.dataGridViewLoginLog.AllowUserToResizeRows = false;
            this.dataGridViewLoginLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLoginLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLoginLog.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewLoginLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLoginLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewLoginLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewLoginLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.num,
            this.pu_CuId,
            this.userName,
            this.iPAddress,
            this.strPort,
            this.applieRID,
            this.onLineTime,
            this.offLineTime,
            this.duration,
            this.totalDuration});
            this.dataGridViewLoginLog.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewLoginLog.Name = "dataGridViewLoginLog";
            this.dataGridViewLoginLog.ReadOnly = true;
            this.dataGridViewLoginLog.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewLoginLog.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewLoginLog.RowTemplate.Height = 23;
            this.dataGridViewLoginLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLoginLog.Size = new System.Drawing.Size(979, 461);
            this.dataGridViewLoginLog.TabIndex = 3;
            this.dataGridViewLoginLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // num
            // 
            this.num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.num.HeaderText = "序号";
            this.num.MinimumWidth = 60;
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.num.Width = 60;
            // 
            // pu_CuId
            // 
            this.pu_CuId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.pu_CuId.HeaderText = "设备ID";
            this.pu_CuId.Name = "pu_CuId";
            this.pu_CuId.ReadOnly = true;
            this.pu_CuId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pu_CuId.Width = 53;
            // 
            // userName
            // 
            this.userName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.userName.HeaderText = "登录用户名";
            this.userName.Name = "userName";
            this.userName.ReadOnly = true;
            this.userName.Width = 96;
            // 
            // iPAddress
            // 
            this.iPAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.iPAddress.HeaderText = "登录IP地址";
            this.iPAddress.Name = "iPAddress";
            this.iPAddress.ReadOnly = true;
            this.iPAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.iPAddress.Width = 77;
            // 
            // strPort
            // 
            this.strPort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.strPort.HeaderText = "端口号";
            this.strPort.Name = "strPort";
            this.strPort.ReadOnly = true;
            this.strPort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.strPort.Width = 53;
            // 
            // applieRID
            // 
            this.applieRID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.applieRID.HeaderText = "登陆分配的标识";
            this.applieRID.Name = "applieRID";
            this.applieRID.ReadOnly = true;
            this.applieRID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.applieRID.Width = 101;
            // 
            // onLineTime
            // 
            this.onLineTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.onLineTime.HeaderText = "上线时间";
            this.onLineTime.Name = "onLineTime";
            this.onLineTime.ReadOnly = true;
            this.onLineTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // offLineTime
            // 
            this.offLineTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.offLineTime.HeaderText = "下线时间";
            this.offLineTime.Name = "offLineTime";
            this.offLineTime.ReadOnly = true;
            this.offLineTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // duration
            // 
            this.duration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.duration.HeaderText = "本次上线时长";
            this.duration.Name = "duration";
            this.duration.ReadOnly = true;
            this.duration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // totalDuration
            // 
            this.totalDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.totalDuration.DefaultCellStyle = dataGridViewCellStyle3;
            this.totalDuration.HeaderText = "总上线时长";
            this.totalDuration.Name = "totalDuration";
            this.totalDuration.ReadOnly = true;
            this.totalDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPageOperationLog
            // 
            this.tabPageOperationLog.Controls.Add(this.dataGridViewOperationLog);
            this.tabPageOperationLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageOperationLog.Name = "tabPageOperationLog";
            this.tabPageOperationLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOperationLog.Size = new System.Drawing.Size(979, 461);
            this.tabPageOperationLog.TabIndex = 1;
            this.tabPageOperationLog.Text = "Operation Log";
            this.tabPageOperationLog.UseVisualStyleBackColor = true;
            // 
            // dataGridViewOperationLog
            // 
            this.dataGridViewOperationLog.AllowUserToAddRows = false;
            this.dataGridViewOperationLog.AllowUserToDeleteRows = false;
            this.dataGridViewOperationLog.AllowUserToResizeRows = false;
            this.dataGridViewOperationLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewOperationLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewOperationLog.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOperationLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewOperationLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewOperationLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewOperationLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.oSN,
            this.mainMethod,
            this.subMethod,
            this.sourceID,
            this.oUserName,
            this.oApplierID,
            this.oTargetID,
            this.oTargetIndex,
            this.operateTime,
            this.operateResult,
            this.cmdDescription});
            this.dataGridViewOperationLog.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewOperationLog.Name = "dataGridViewOperationLog";
            this.dataGridViewOperationLog.ReadOnly = true;
            this.dataGridViewOperationLog.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewOperationLog.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewOperationLog.RowTemplate.Height = 23;
            this.dataGridViewOperationLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOperationLog.Size = new System.Drawing.Size(976, 454);
            this.dataGridViewOperationLog.TabIndex = 4;
            this.dataGridViewOperationLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // oSN
            // 
            this.oSN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.oSN.HeaderText = "序号";
            this.oSN.MinimumWidth = 60;
            this.oSN.Name = "oSN";
            this.oSN.ReadOnly = true;
            this.oSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oSN.Width = 60;
            // 
            // mainMethod
            // 
            this.mainMethod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.mainMethod.HeaderText = "主命令";
            this.mainMethod.Name = "mainMethod";
            this.mainMethod.ReadOnly = true;
            this.mainMethod.Width = 72;
            // 
            // subMethod
            // 
            this.subMethod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subMethod.HeaderText = "子命令";
            this.subMethod.Name = "subMethod";
            this.subMethod.ReadOnly = true;
            this.subMethod.Width = 72;
            // 
            // sourceID
            // 
            this.sourceID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sourceID.HeaderText = "命令源ID";
            this.sourceID.Name = "sourceID";
            this.sourceID.ReadOnly = true;
            this.sourceID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sourceID.Width = 65;
            // 
            // oUserName
            // 
            this.oUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oUserName.HeaderText = "用户名";
            this.oUserName.Name = "oUserName";
            this.oUserName.ReadOnly = true;
            this.oUserName.Width = 72;
            // 
            // oApplierID
            // 
            this.oApplierID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oApplierID.HeaderText = "命令源登录标识";
            this.oApplierID.Name = "oApplierID";
            this.oApplierID.ReadOnly = true;
            this.oApplierID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oApplierID.Width = 101;
            // 
            // oTargetID
            // 
            this.oTargetID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oTargetID.HeaderText = "命令目标设备";
            this.oTargetID.Name = "oTargetID";
            this.oTargetID.ReadOnly = true;
            this.oTargetID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oTargetID.Width = 89;
            // 
            // oTargetIndex
            // 
            this.oTargetIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.oTargetIndex.HeaderText = "目标子设备号";
            this.oTargetIndex.Name = "oTargetIndex";
            this.oTargetIndex.ReadOnly = true;
            this.oTargetIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oTargetIndex.Width = 89;
            // 
            // operateTime
            // 
            this.operateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.operateTime.HeaderText = "操作发生时间";
            this.operateTime.Name = "operateTime";
            this.operateTime.ReadOnly = true;
            this.operateTime.Width = 108;
            // 
            // operateResult
            // 
            this.operateResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.operateResult.HeaderText = "命令执行结果";
            this.operateResult.Name = "operateResult";
            this.operateResult.ReadOnly = true;
            this.operateResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmdDescription
            // 
            this.cmdDescription.HeaderText = "       操作描述       ";
            this.cmdDescription.Name = "cmdDescription";
            this.cmdDescription.ReadOnly = true;
            // 
            // tabPageChannelLog
            // 
            this.tabPageChannelLog.Controls.Add(this.dataGridViewChannel);
            this.tabPageChannelLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageChannelLog.Name = "tabPageChannelLog";
            this.tabPageChannelLog.Size = new System.Drawing.Size(979, 461);
            this.tabPageChannelLog.TabIndex = 2;
            this.tabPageChannelLog.Text = "Channel Log";
            this.tabPageChannelLog.UseVisualStyleBackColor = true;
            // 
            // dataGridViewChannel
            // 
            this.dataGridViewChannel.AllowUserToAddRows = false;
            this.dataGridViewChannel.AllowUserToDeleteRows = false;
            this.dataGridViewChannel.AllowUserToResizeRows = false;
            this.dataGridViewChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewChannel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChannel.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewChannel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewChannel.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewChannel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewChannel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.channelIndex,
            this.mediaDir,
            this.cSourceID,
            this.cUserName,
            this.cApplierID,
            this.openTime,
            this.closeTime,
            this.cDuration,
            this.cuPuDuration});
            this.dataGridViewChannel.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewChannel.Name = "dataGridViewChannel";
            this.dataGridViewChannel.ReadOnly = true;
            this.dataGridViewChannel.RowHeadersVisible = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(3);
            this.dataGridViewChannel.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewChannel.RowTemplate.Height = 23;
            this.dataGridViewChannel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewChannel.Size = new System.Drawing.Size(976, 461);
            this.dataGridViewChannel.TabIndex = 5;
            this.dataGridViewChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn11.HeaderText = "序号";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 60;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn12.HeaderText = "设备ID";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 72;
            // 
            // channelIndex
            // 
            this.channelIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.channelIndex.HeaderText = "通道号";
            this.channelIndex.Name = "channelIndex";
            this.channelIndex.ReadOnly = true;
            this.channelIndex.Width = 72;
            // 
            // mediaDir
            // 
            this.mediaDir.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.mediaDir.HeaderText = "打开的媒体方向";
            this.mediaDir.Name = "mediaDir";
            this.mediaDir.ReadOnly = true;
            this.mediaDir.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mediaDir.Width = 101;
            // 
            // cSourceID
            // 
            this.cSourceID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cSourceID.HeaderText = "命令源ID";
            this.cSourceID.Name = "cSourceID";
            this.cSourceID.ReadOnly = true;
            this.cSourceID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cSourceID.Width = 65;
            // 
            // cUserName
            // 
            this.cUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cUserName.HeaderText = "命令源登录用户名";
            this.cUserName.Name = "cUserName";
            this.cUserName.ReadOnly = true;
            this.cUserName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cUserName.Width = 113;
            // 
            // cApplierID
            // 
            this.cApplierID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cApplierID.HeaderText = "命令源登录标识";
            this.cApplierID.Name = "cApplierID";
            this.cApplierID.ReadOnly = true;
            this.cApplierID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cApplierID.Width = 101;
            // 
            // openTime
            // 
            this.openTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.openTime.HeaderText = "打开通道时间";
            this.openTime.Name = "openTime";
            this.openTime.ReadOnly = true;
            this.openTime.Width = 108;
            // 
            // closeTime
            // 
            this.closeTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.closeTime.HeaderText = "关闭通道时间";
            this.closeTime.Name = "closeTime";
            this.closeTime.ReadOnly = true;
            this.closeTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.closeTime.Width = 89;
            // 
            // cDuration
            // 
            this.cDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.cDuration.HeaderText = "本次打开通道时长";
            this.cDuration.Name = "cDuration";
            this.cDuration.ReadOnly = true;
            this.cDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cDuration.Width = 113;
            // 
            // cuPuDuration
            // 
            this.cuPuDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = null;
            this.cuPuDuration.DefaultCellStyle = dataGridViewCellStyle8;
            this.cuPuDuration.HeaderText = "打开该设备本通道的总时长";
            this.cuPuDuration.Name = "cuPuDuration";
            this.cuPuDuration.ReadOnly = true;
            this.cuPuDuration.Width = 180;
            // 
            // contextMenuStripExportLog
            // 
            this.contextMenuStripExportLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIExportLogToExcel});
            this.contextMenuStripExportLog.Name = "contextMenuStripExportLog";
            this.contextMenuStripExportLog.Size = new System.Drawing.Size(142, 26);
            // 
            // tSMIExportLogToExcel
            // 
            this.tSMIExportLogToExcel.Name = "tSMIExportLogToExcel";
            this.tSMIExportLogToExcel.Size = new System.Drawing.Size(141, 22);
            this.tSMIExportLogToExcel.Text = "导出为Excel";
            this.tSMIExportLogToExcel.Click += new System.EventHandler(this.tSMIExportLogToExcel_Click);
            // 
            // buttonPageUp
            // 
            this.buttonPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPageUp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPageUp.Location = new System.Drawing.Point(127, 492);
            this.buttonPageUp.Name = "buttonPageUp";
            this.buttonPageUp.Size = new System.Drawing.Size(35, 23);
            this.buttonPageUp.TabIndex = 1;
            this.buttonPageUp.Text = ">|";
            this.buttonPageUp.UseVisualStyleBackColor = false;
            this.buttonPageUp.Click += new System.EventHandler(this.buttonPage_Click);
            // 
            // buttonPageDown
            // 
            this.buttonPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPageDown.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPageDown.Location = new System.Drawing.Point(69, 493);
            this.buttonPageDown.Name = "buttonPageDown";
            this.buttonPageDown.Size = new System.Drawing.Size(35, 23);
            this.buttonPageDown.TabIndex = 2;
            this.buttonPageDown.Text = "|<";
            this.buttonPageDown.UseVisualStyleBackColor = false;
            this.buttonPageDown.Click += new System.EventHandler(this.buttonPage_Click);
            // 
            // buttonAhead
            // 
            this.buttonAhead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAhead.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAhead.Location = new System.Drawing.Point(31, 493);
            this.buttonAhead.Name = "buttonAhead";
            this.buttonAhead.Size = new System.Drawing.Size(35, 23);
            this.buttonAhead.TabIndex = 4;
            this.buttonAhead.Text = "<<";
            this.buttonAhead.UseVisualStyleBackColor = false;
            this.buttonAhead.Click += new System.EventHandler(this.buttonPage_Click);
            // 
            // buttonPagefear
            // 
            this.buttonPagefear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPagefear.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPagefear.Location = new System.Drawing.Point(168, 492);
            this.buttonPagefear.Name = "buttonPagefear";
            this.buttonPagefear.Size = new System.Drawing.Size(35, 23);
            this.buttonPagefear.TabIndex = 5;
            this.buttonPagefear.Text = ">>";
            this.buttonPagefear.UseVisualStyleBackColor = false;
            this.buttonPagefear.Click += new System.EventHandler(this.buttonPage_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(684, 498);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "Items/Page";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(227, 497);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "Total";
            // 
            // labelTotalPage
            // 
            this.labelTotalPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTotalPage.AutoSize = true;
            this.labelTotalPage.Location = new System.Drawing.Point(268, 498);
            this.labelTotalPage.Name = "labelTotalPage";
            this.labelTotalPage.Size = new System.Drawing.Size(17, 12);
            this.labelTotalPage.TabIndex = 11;
            this.labelTotalPage.Text = "20";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(291, 498);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "Current:";
            // 
            // numericUpDown_CurrentPage
            // 
            this.numericUpDown_CurrentPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDown_CurrentPage.Location = new System.Drawing.Point(350, 493);
            this.numericUpDown_CurrentPage.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDown_CurrentPage.Name = "numericUpDown_CurrentPage";
            this.numericUpDown_CurrentPage.Size = new System.Drawing.Size(41, 21);
            this.numericUpDown_CurrentPage.TabIndex = 33;
            this.numericUpDown_CurrentPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button_Jump
            // 
            this.button_Jump.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Jump.Location = new System.Drawing.Point(397, 492);
            this.button_Jump.Name = "button_Jump";
            this.button_Jump.Size = new System.Drawing.Size(42, 23);
            this.button_Jump.TabIndex = 32;
            this.button_Jump.Text = "跳转";
            this.button_Jump.UseVisualStyleBackColor = true;
            this.button_Jump.Click += new System.EventHandler(this.button_Jump_Click);
            // 
            // label20perP_
            // 
            this.label20perP_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label20perP_.AutoSize = true;
            this.label20perP_.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label20perP_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label20perP_.Location = new System.Drawing.Point(874, 496);
            this.label20perP_.Name = "label20perP_";
            this.label20perP_.Size = new System.Drawing.Size(19, 14);
            this.label20perP_.TabIndex = 34;
            this.label20perP_.Text = "20";
            this.label20perP_.UseCompatibleTextRendering = true;
            this.label20perP_.Click += new System.EventHandler(this.labelItemsPerP_Click);
            // 
            // label50perP_
            // 
            this.label50perP_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label50perP_.AutoSize = true;
            this.label50perP_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label50perP_.Location = new System.Drawing.Point(905, 496);
            this.label50perP_.Name = "label50perP_";
            this.label50perP_.Size = new System.Drawing.Size(19, 14);
            this.label50perP_.TabIndex = 5;
            this.label50perP_.Text = "50";
            this.label50perP_.UseCompatibleTextRendering = true;
            this.label50perP_.Click += new System.EventHandler(this.labelItemsPerP_Click);
            // 
            // label100perP_
            // 
            this.label100perP_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label100perP_.AutoSize = true;
            this.label100perP_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label100perP_.Location = new System.Drawing.Point(938, 495);
            this.label100perP_.Name = "label100perP_";
            this.label100perP_.Size = new System.Drawing.Size(25, 14);
            this.label100perP_.TabIndex = 35;
            this.label100perP_.Text = "100";
            this.label100perP_.UseCompatibleTextRendering = true;
            this.label100perP_.Click += new System.EventHandler(this.labelItemsPerP_Click);
            // 
            // ShowLogQurryResult
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label100perP_);
            this.Controls.Add(this.label50perP_);
            this.Controls.Add(this.label20perP_);
            this.Controls.Add(this.numericUpDown_CurrentPage);
            this.Controls.Add(this.button_Jump);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelTotalPage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonPagefear);
            this.Controls.Add(this.buttonAhead);
            this.Controls.Add(this.buttonPageDown);
            this.Controls.Add(this.buttonPageUp);
            this.Controls.Add(this.tabControl1);
            this.Name = "ShowLogQurryResult";
            this.Size = new System.Drawing.Size(993, 516);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLoginLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLoginLog)).EndInit();
            this.tabPageOperationLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOperationLog)).EndInit();
            this.tabPageChannelLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChannel)).EndInit();
            this.contextMenuStripExportLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CurrentPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Applies the localized strings and font to this control and its children; it runs after
        /// the grids exist.
        /// </summary>
        private void changeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Shows a localized query-failure message through the shared message box.
        /// </summary>
        internal void onGetSearchListFailed(string id)
        {
            string strSearchRequestFailed = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG",
                "QUERY_FAIL_MSG", "查询失败,请重新查询");
            m_globalParam.cuToInterface.showMessageBox(
            new SelraRix.Event.EventRecord(strSearchRequestFailed),
            SelraRix.CuToInterface.SHOW_MSG_TYPE.NORMAL);
        }

        /// <summary>
        /// Creates one cell in the given column with the shared style and a string value.
        /// </summary>
        private void addCell(IRow row, int index, ICellStyle cellStyle, string text)
        {
            ICell cell = row.CreateCell(index);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(text);
        }

        /// <summary>
        /// Builds an .xls workbook from the current grid. The header row is copied from the grid's
        /// column headers, followed by one row per cached item of m_LogResult, which can span more
        /// than one page. Rows are numbered from 1 within the cache. The sheet and the default file
        /// name take the selected tab's text, and nothing is written unless the save dialog returns
        /// OK.
        /// </summary>
        private void exportLog()
        {
            HSSFWorkbook workBook = new HSSFWorkbook();
            ISheet workSheet = workBook.CreateSheet(tabControl1.SelectedTab.Text);

            ICellStyle cellStyle = workBook.CreateCellStyle();
            //水平位置
            cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            //垂直位置
            cellStyle.VerticalAlignment = VerticalAlignment.Center; 
            //设置表头信息

            IRow tableHeadRow = workSheet.CreateRow(0);
            // Header cells come from whatever columns the current grid has, including headers
            // renamed by selectTable.
            for (int index = 0; index < currentControl.m_DataGridView.ColumnCount; index++)
            {
                ICell cell = tableHeadRow.CreateCell(index);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(currentControl.m_DataGridView.Columns[index].HeaderText);
                // NPOI column widths are in 1/256 of a character, so a 4-character header gives 4
                // × 6 × 256 = 6144, about 24 characters wide.
                workSheet.SetColumnWidth(index, currentControl.m_DataGridView.Columns[index].HeaderText.Length * 6 * 256);
            }
            if (currentControl.m_LogResult != null)
            {
                // The column order in each branch matches the grid rows drawn by the display
                // methods.
                if (currentControl.m_LogResult.searchInfo.iType == (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_PU_LOGIN_LOG)
                {
                    for (int index = 0; index < currentControl.m_LogResult.puLoginLog.Count; index++)
                    {
                        IRow row = workSheet.CreateRow(index + 1);
                        SelraRix.BVSearchLogAdapt.GARNEMEX_Search_PULoginLog log = currentControl.m_LogResult.puLoginLog[index];
                        addCell(row, 0, cellStyle, (index + 1).ToString());
                        addCell(row, 1, cellStyle, log.puID);
                        // PuNames needs its lookup delegate bound first; displayRespone binds it
                        // when a PU login page is drawn.
                        addCell(row, 2, cellStyle, currentControl.puNames.getPuName(log.puID));
                        addCell(row, 3, cellStyle, log.IP);
                        addCell(row, 4, cellStyle, log.iPort.ToString());
                        addCell(row, 5, cellStyle, log.iApplierId.ToString());
                        addCell(row, 6, cellStyle, log.onlineTime);
                        addCell(row, 7, cellStyle, log.offlineTime);
                        addCell(row, 8, cellStyle, log.duration);
                        addCell(row, 9, cellStyle, log.totalDuration);
                    }
                }
                else if (currentControl.m_LogResult.searchInfo.iType == (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_CU_LOGIN_LOG)
                {
                    for (int index = 0; index < currentControl.m_LogResult.cuLoginLog.Count; index++)
                    {
                        IRow row = workSheet.CreateRow(index + 1);
                        SelraRix.BVSearchLogAdapt.GARNEMEX_Search_CULoginLog log = currentControl.m_LogResult.cuLoginLog[index];
                        addCell(row, 0, cellStyle, (index + 1).ToString());
                        addCell(row, 1, cellStyle, log.cuID);
                        addCell(row, 2, cellStyle, currentControl.getUserCombinationName(log.userName));
                        addCell(row, 3, cellStyle, log.iP);
                        addCell(row, 4, cellStyle, log.iPort.ToString());
                        addCell(row, 5, cellStyle, log.iApplierId.ToString());
                        addCell(row, 6, cellStyle, log.onlineTime);
                        addCell(row, 7, cellStyle, log.offlineTime);
                        addCell(row, 8, cellStyle, log.duration);
                        addCell(row, 9, cellStyle, log.totalDuration);
                    }
                }
                else if (currentControl.m_LogResult.searchInfo.iType == (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_OPERATE_LOG)
                {
                    for (int index = 0; index < currentControl.m_LogResult.operateLog.Count; index++)
                    {
                        IRow row = workSheet.CreateRow(index + 1);
                        SelraRix.BVSearchLogAdapt.GARNEMEX_Search_OperateLog log = currentControl.m_LogResult.operateLog[index];
                        addCell(row, 0, cellStyle, (index + 1).ToString());
                        addCell(row, 1, cellStyle, log.method);
                        addCell(row, 2, cellStyle, log.subMethod);
                        addCell(row, 3, cellStyle, log.sourseID);
                        addCell(row, 4, cellStyle, currentControl.getUserCombinationName(log.userName));
                        addCell(row, 5, cellStyle, log.iApplierId.ToString());
                        addCell(row, 6, cellStyle, log.targetID);
                        addCell(row, 7, cellStyle, log.targetIndex);
                        addCell(row, 8, cellStyle, log.operateTime);
                        addCell(row, 9, cellStyle, log.result);
                        addCell(row, 10, cellStyle, log.description);
                    }
                }
                else if (currentControl.m_LogResult.searchInfo.iType == (int)SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_DIALOG_LOG)
                {
                    for (int index = 0; index < currentControl.m_LogResult.dialogLog.Count; index++)
                    {
                        IRow row = workSheet.CreateRow(index + 1);
                        SelraRix.BVSearchLogAdapt.GARNEMEX_Search_DialogLog log = currentControl.m_LogResult.dialogLog[index];
                        addCell(row, 0, cellStyle, (index + 1).ToString());
                        addCell(row, 1, cellStyle, currentControl.puNames.getPuName(log.puID));
                        addCell(row, 2, cellStyle, log.channelIndex);
                        addCell(row, 3, cellStyle, log.mediaDir);
                        addCell(row, 4, cellStyle, log.sourceID);
                        addCell(row, 5, cellStyle, currentControl.getUserCombinationName(log.userName));
                        addCell(row, 6, cellStyle, log.iApplierId.ToString());
                        addCell(row, 7, cellStyle, log.openTime);
                        addCell(row, 8, cellStyle, log.closeTime);
                        addCell(row, 9, cellStyle, log.duration);
                        addCell(row, 10, cellStyle, log.cuPUDuration);
                    }
                }
            }
            SaveFileDialog sfd = new SaveFileDialog();
            // The default name is the tab text followed by the current time in
            // year_month_day_hour_minute_second form.
            sfd.FileName = tabControl1.SelectedTab.Text + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            sfd.Filter = "Excel 工作薄（*.xls）|*.xls";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                FileStream file = new FileStream(sfd.FileName, FileMode.Create);
                workBook.Write(file);
                file.Close();
            }
        }

        /// <summary>
        /// Asks for the target file first. On the login tab while the left panel's device tab is
        /// active, the export goes through FormPuLoginLogExportStatus with the file name. Otherwise
        /// the file is created here and handed to FormLogExportStatus. Either form is shown
        /// modally, and while its field is set, onResponse routes search replies to it. Any
        /// exception on this path shows a localized file-creation failure message.
        /// </summary>
        private void tSMIExportLogToExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = tabControl1.SelectedTab.Text + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            sfd.Filter = "Excel 工作薄（*.xls）|*.xls";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Each link of the global chain is checked before IsDeviceTabPage is read; the
                    // login export form is used only on the login tab.
                    if (m_globalParam != null
                        && m_globalParam.globalPage != null
                        && m_globalParam.globalPage.logLeft != null
                        && m_globalParam.globalPage.logLeft.IsDeviceTabPage
                        && tabControl1.SelectedTab == tabPageLoginLog)
                    {
                        m_formPuLoginLogExportStatus = 
                            new FormPuLoginLogExportStatus(m_globalParam, this, sfd.FileName);
                        // ShowDialog blocks until the export form closes; the field is then
                        // cleared so replies go back to the grids.
                        m_formPuLoginLogExportStatus.ShowDialog();
                        m_formPuLoginLogExportStatus.Dispose();
                        m_formPuLoginLogExportStatus = null;
                    }
                    else
                    {
                        FileStream file = new FileStream(sfd.FileName, FileMode.Create);
                        m_logExportStatus = new FormLogExportStatus(this, file);
                        m_logExportStatus.ShowDialog();
                        m_logExportStatus = null;
                    }
                }
                catch
                {
                    string strCreateExcelFailed = SelraRix.MultiLanguage.ConvertString("ShowLogQurryResult", 
                        "CreateExcelFileFailed", "创建Excel文件失败！");
                    if (m_globalParam != null && m_globalParam.cuToInterface != null)
                    {
                        m_globalParam.cuToInterface.showMessageBox(
                            new SelraRix.Event.EventRecord(strCreateExcelFailed),
                            SelraRix.CuToInterface.SHOW_MSG_TYPE.NORMAL
                            );
                    }
                }
            }
        }
       

        /// <summary>
        /// A right-click on any grid opens the export menu at the cursor, with the export item
        /// disabled while that grid has no rows.
        /// </summary>
        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView thisDataGridView = (DataGridView)sender;
                if (thisDataGridView.Rows.Count <= 0)
                {
                    tSMIExportLogToExcel.Enabled = false;
                }
                else
                {
                    tSMIExportLogToExcel.Enabled = true;
                }
                this.contextMenuStripExportLog.Show(thisDataGridView.PointToScreen(e.Location));
            }
        }
        /// <summary>
        /// Designer-created columns; selectTable rewrites the headers of the login grid's pu_CuId
        /// and userName columns.
        /// </summary>
        private DataGridViewTextBoxColumn num;
        private DataGridViewTextBoxColumn pu_CuId;
        private DataGridViewTextBoxColumn userName;
        private DataGridViewTextBoxColumn iPAddress;
        private DataGridViewTextBoxColumn strPort;
        private DataGridViewTextBoxColumn applieRID;
        private DataGridViewTextBoxColumn onLineTime;
        private DataGridViewTextBoxColumn offLineTime;
        private DataGridViewTextBoxColumn duration;
        private DataGridViewTextBoxColumn totalDuration;
        private DataGridViewTextBoxColumn oSN;
        private DataGridViewTextBoxColumn mainMethod;
        private DataGridViewTextBoxColumn subMethod;
        private DataGridViewTextBoxColumn sourceID;
        private DataGridViewTextBoxColumn oUserName;
        private DataGridViewTextBoxColumn oApplierID;
        private DataGridViewTextBoxColumn oTargetID;
        private DataGridViewTextBoxColumn oTargetIndex;
        private DataGridViewTextBoxColumn operateTime;
        private DataGridViewTextBoxColumn operateResult;
        private DataGridViewTextBoxColumn cmdDescription;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn channelIndex;
        private DataGridViewTextBoxColumn mediaDir;
        private DataGridViewTextBoxColumn cSourceID;
        private DataGridViewTextBoxColumn cUserName;
        private DataGridViewTextBoxColumn cApplierID;
        private DataGridViewTextBoxColumn openTime;
        private DataGridViewTextBoxColumn closeTime;
        private DataGridViewTextBoxColumn cDuration;
        private DataGridViewTextBoxColumn cuPuDuration;
        private Label label20perP_;
        private Label label50perP_;
        private Label label100perP_;
        private ContextMenuStrip contextMenuStripExportLog;
        private ToolStripMenuItem tSMIExportLogToExcel;
    }
}
