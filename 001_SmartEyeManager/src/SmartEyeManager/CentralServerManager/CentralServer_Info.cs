/*
 * Shows the central server's identity, edits the black/white list mode, pages through the server's
 * list entries and stages new entries to send. A search packs a filter into unmanaged memory and
 * hands it to BVSDKAdapter; the reply comes back later through OnGetBWList, which stores it in
 * RecordCache and asks the cache to show the current page. RecordCache.show either passes a cached
 * slice to displayBWList or requests a new chunk through searchBWList, using static delegates set
 * in the constructor. Staged additions go out in batches of at most 128 when Apply is pressed, and
 * OnAddBWList sends each further batch as the previous reply arrives.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using SelraRix;
using static SelraRix.CuSession;

namespace SmartEyeManager.CentralServerManager
{
    public partial class CentralServer_Info : UserControl
    {

        /// <summary>
        /// Supplies the session, SDK handle, left panel (for the CMS ID) and message box used by
        /// every server call; each call checks its parts for null first and does nothing if one is
        /// missing.
        /// </summary>
        ManagerGlobalParam m_globalParam = null;
        /// <summary>
        /// Holds the chunks fetched from the server; the paging buttons, the delete handler and
        /// OnGetBWList all read page data through it.
        /// </summary>
        private RecordCache m_RecordCache;
        /// <summary>
        /// Index in m_bwListArray of the next item to send; getOnceCommandNeedAddBWList advances it
        /// by one batch.
        /// </summary>
        private int m_bwListStartIndex;
        /// <summary>
        /// Items collected from the add grid when Apply is pressed, sent to the server in slices of
        /// up to 128.
        /// </summary>
        private ArrayList m_bwListArray;

        #region  RecordCache
        /// <summary>
        /// Keeps up to INFO_SIZE chunks of server records, each tagged with its start position, and
        /// serves page requests from them before asking the server for more.
        /// </summary>
        public class RecordCache
        {
            public delegate void DeleShowRecords(ArrayList records);
            public delegate void DeleSearchRecords(GARNEMEX_CMSCFG_BWList_Filter filter);

            /// <summary>
            /// Number of chunk slots; clear() builds exactly this many, and getAInfo evicts one
            /// when all are full.
            /// </summary>
            public static int INFO_SIZE = 5;
            /// <summary>
            /// One cached chunk; iStart of -1 marks a free slot, and the other fields are only
            /// meaningful once iStart is set.
            /// </summary>
            public class Info
            {
                public int iStart;
                public int iCount;
                public ArrayList records;

                public Info()
                {
                    iStart = -1;
                }
            };

            /// <summary>
            /// 使用委托进行事件绑定
            /// </summary>
            public static DeleShowRecords m_showRecords;
            /// <summary>
            /// Static, so these are shared by every instance; each new CentralServer_Info replaces
            /// them, and the most recently constructed control receives all cache output.
            /// </summary>
            public static DeleSearchRecords m_searchRecords;

            /// <summary>
            /// 记录的总数量
            /// </summary>
            public int iTotal;

            /// <summary>
            /// 缓存的信息
            /// </summary>
            public Info[] szInfo;

            /// <summary>
            /// 查询条件
            /// </summary>
            private GARNEMEX_CMSCFG_BWList_Filter bwListFilter;

            /// <summary>
            /// 字段需求的数量
            /// </summary>
            private int onceSearchCount = 128;//设置为128个一页

            /// <summary>
            /// szInfo stays null until clear() runs; a type of -1 never equals the 0, 1 or 2 that
            /// getSearchBWListType produces, so the first result always goes through clear() in
            /// OnGetSearchResult.
            /// </summary>
            public RecordCache()
            {
                bwListFilter.iBWType = -1;
            }

            /// <summary>
            /// 查询结束返回的结果
            /// </summary>
            public void OnGetSearchResult(GARNEMEX_CMSCFG_BWList bwList, ArrayList records)
            {
                // A result for a different list type makes every cached chunk stale, e.g.
                // switching from all (0) to black (1) drops the chunks of the earlier query.
                if (bwList.filter.iBWType != bwListFilter.iBWType)
                {
                    clear();
                }
                // The server's total is taken as is and drives page counting and the end-of-data
                // checks in show and getRecords.
                iTotal = bwList.iTotalCount;

                Info info = getAInfo(bwList.filter.iPosition);
                // getAInfo returns null only when every slot is used and each starts exactly at
                // iPosition, since a distance of 0 never beats the initial limit of 0; clearing
                // then guarantees a free slot.
                if (info == null)
                {
                    clear();
                    info = getAInfo(bwList.filter.iPosition);
                }

                // Overwrites the chosen slot in place, so a re-fetch of the same position replaces
                // the older chunk.
                info.iStart = bwList.filter.iPosition;
                info.iCount = bwList.iCount;
                info.records = records;

                // Remembered so that later cache misses in show request the same list type.
                bwListFilter = bwList.filter;
            }

            /// <summary>
            /// 清空缓存
            /// </summary>
            public void clear()
            {
                // Replaces the array rather than emptying the old slots, so every slot starts free
                // with iStart -1.
                szInfo = new Info[INFO_SIZE];

                for (int i = 0; i < INFO_SIZE; ++i)
                {
                    szInfo[i] = new Info();
                }

                iTotal = 0;
                // Resetting the type forces the next result to be treated as a new query.
                bwListFilter.iBWType = -1;
            }

            /// <summary>
            /// 寻找可以使用或者更新的某段记录
            /// </summary>
            private Info getAInfo(int iPosition)
            {
                // Takes the first free slot; if none is free, evicts the slot whose start is
                // farthest from iPosition. Example: starts 0,128,256,384,512 and iPosition 640
                // evict the slot at 0 (distance 640).
                Info info = null;
                int absLimit = 0;

                foreach (Info t in szInfo)
                {
                    if (t.iStart == -1)
                    {
                        info = t;
                        break;
                    }

                    int absTemp = Math.Abs(iPosition - t.iStart);
                    if (absTemp > absLimit)
                    {
                        info = t;
                        absLimit = absTemp;
                    }
                }
                return info;
            }

            /// <summary>
            /// 获取记录
            /// </summary>
            private ArrayList getRecords(int iPosition, int iCount)
            {
                // Scans for a chunk that starts at or before iPosition and can satisfy the
                // request; a null return tells show to fetch from the server.
                foreach (Info t in szInfo)
                {
                    if (t.iStart == -1)
                    {
                        continue;
                    }

                    if (t.iStart > iPosition)
                    {
                        continue;
                    }

                    // Full cover. Example: chunk start 128, count 128, request position 128 count
                    // 128 gives 256 >= 256, so GetRange(0, 128).
                    if ((t.iStart + t.iCount) >= (iPosition + iCount))
                    {
                        return t.records.GetRange(iPosition - t.iStart, iCount);
                    }
                    else if ((t.iStart + t.iCount) == iTotal)
                    {
                        // The chunk reaches the end of the data, so the rest of it is returned
                        // even if short. Example: start 128, count 50, total 178, request 128
                        // gives offset 0 and 50 records.
                        int offset = iPosition - t.iStart;
                        return t.records.GetRange(offset, t.records.Count - offset);
                    }
                    else if (t.iStart == iPosition && t.iCount < iCount)
                    {
                        // The chunk starts exactly at the request but holds fewer records than
                        // asked, so all of them are returned.
                        return t.records.GetRange(iPosition - t.iStart, t.iCount);
                    }
                }
                return null;
            }

            /// <summary>
            /// 展示记录信息
            /// </summary>
            public void show(int iPosition, int iCount)
            {
                // Since the count is positive, this returns whenever iPosition >= iTotal; with a
                // total of 0 nothing is shown and no request is made.
                if ((iPosition + iCount) > iTotal &&
                        iPosition >= iTotal)
                {
                    return;
                }

                // On a hit the slice goes straight to the display delegate. On a miss, a chunk of
                // onceSearchCount records starting at iPosition is requested, and its reply
                // reaches show again through OnGetBWList.
                ArrayList list = getRecords(iPosition, iCount);
                if (list != null)
                {
                    if (m_showRecords != null)
                    {
                        m_showRecords(list);
                    }
                }
                else
                {
                    if (m_searchRecords != null)
                    {
                        GARNEMEX_CMSCFG_BWList_Filter filter;
                        filter = new GARNEMEX_CMSCFG_BWList_Filter();
                        filter.iPosition = iPosition;
                        filter.iCount = onceSearchCount;
                        // Reuses the type of the last stored result so the new chunk matches the
                        // cached ones.
                        filter.iBWType = bwListFilter.iBWType;

                        if (m_searchRecords != null)
                        {
                            m_searchRecords(filter);
                        }
                    }
                }
            }

            /// <summary>
            /// 减少总的记录数
            /// </summary>
            public void TotalMinus()
            {
                // Keeps the total from going below zero when deletions outnumber the recorded
                // total.
                if (iTotal == 0)
                {
                    return;
                }

                iTotal--;
            }

            /// <summary>
            /// Marks the slot at index free and shifts the start of every occupied slot after it in
            /// the array down by one chunk size. Example: slot 1 emptied, slot 2 at 256 becomes
            /// 128.
            /// </summary>
            public void ModifyInfoStartValue(int index)
            {
                for (int i = index; i < szInfo.Length; i++)
                {
                    if (szInfo[i] != null)
                    {
                        if (i == index)
                        {
                            szInfo[i].iStart = -1;
                            // Only called from DeleteOneRecord after a record was removed from
                            // this slot, so records is set.
                            szInfo[i].records.Clear();
                        }
                        else
                        {
                            if (-1 != szInfo[i].iStart)
                            {
                                szInfo[i].iStart = szInfo[i].iStart - onceSearchCount;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 删除一条记录
            /// </summary>
            public bool DeleteOneRecord(long id)
            {
                // Removes the record with the given iBWID. The break only ends the inner loop, so
                // every slot is searched and a match in several slots is removed from each,
                // lowering iTotal each time. Returns whether anything was removed.
                bool ret = false;
                for (int i = 0; i < szInfo.Length; i++)
                {
                    Info szInfoItem = szInfo[i];
                    if (szInfoItem != null)
                    {
                        if (szInfoItem.records != null)
                        {
                            for (int j = 0; j < szInfoItem.records.Count; j++)
                            {
                                if (((GARNEMEX_CMSCFG_BWList_Item)szInfoItem.records[j]).iBWID == id)
                                {
                                    szInfoItem.records.RemoveAt(j);
                                    // Keeps iCount equal to records.Count so the range checks in
                                    // getRecords stay valid.
                                    szInfoItem.iCount--;

                                    // An emptied chunk frees its slot and shifts later slots so
                                    // that their positions follow the shortened data.
                                    if (szInfoItem.iCount == 0)
                                    {
                                        ModifyInfoStartValue(i);
                                    }

                                    TotalMinus();
                                    ret = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                return ret;
            }
        }
        #endregion
        
        
        /// <summary>
        /// Connects the cache's static delegates to this instance's display and search methods,
        /// then sets the default radio choices for searching (all) and adding (black).
        /// </summary>
        public CentralServer_Info(ManagerGlobalParam globalParam)
        {
            InitializeComponent();
            m_globalParam = globalParam;

            //***********黑白名单列表查询
            m_RecordCache = new RecordCache();
            RecordCache.m_showRecords = new RecordCache.DeleShowRecords(displayBWList);
            RecordCache.m_searchRecords = new RecordCache.DeleSearchRecords(searchBWList);
            rdbSearchAll.Checked = true;

            //***********黑白名单添加控制
            rdbtBList.Checked = true;
            m_bwListArray = new ArrayList();
            m_bwListStartIndex = 0;

        }
        /// <summary>
        /// The item order fixes the meaning of SelectedIndex: 0 closed, 1 black list, 2 white list.
        /// That index is sent as bEnableBW and set back from it. Load calls this only after
        /// m_strBList and m_strWList are filled.
        /// </summary>
        private void cbxEnableBWList_AddItem()
        {
            string strClose = MultiLanguage.ConvertString("CentralServer_Info", "strCloseBWList", "关闭黑白名单");
            object[] items = { strClose, m_strBList, m_strWList };
            cbxEnableBWList.Items.AddRange(items);
        }

        /// <summary>
        /// Only a group id of exactly "Admin" enables the control; any other group disables it, and
        /// a missing user or group leaves the state unchanged.
        /// </summary>
        public void IsEnable()
        {
            if (m_globalParam == null
                || m_globalParam.currentUser == null
                || m_globalParam.currentUser.groupInfo == null)
            {
                return;
            }
            if (m_globalParam.currentUser.groupInfo.id.Equals("Admin"))
            {
                if (!this.Enabled)
                {
                    this.Enabled = true;
                }
            }
            else
            {
                if (this.Enabled)
                {
                    this.Enabled = false;
                }
            }
        }

        #region  清空数据

        /// <summary>
        /// 清空中心服务器信息
        /// </summary>
        public void ClearServerInfo()
        {
            tbxServerID.Text = string.Empty;
            tbxServerName.Text = string.Empty;
            tbxServerVersion.Text = string.Empty;
        }

        public void ClearBWListConfigInfo()
        {
            // -1 clears the selection, so no mode is shown until the server's config arrives.
            cbxEnableBWList.SelectedIndex = -1;
        }

        public void ClearInterfaceData_SearchBWList()
        {
            // Also resets the page labels to 1 of 1, but does not touch RecordCache;
            // firstSearchBWList clears that.
            dgvSearchBWList.Rows.Clear();
            resetPageNumber();
        }

        public void ClearInterfaceData_AddBWList()
        {
            dgvAddBWList.Rows.Clear();
            tbxPUID.Text = string.Empty;
        }

        #endregion

        #region  session事件处理
        /// <summary>
        /// The control stays disabled after login until IsEnable checks the user's group.
        /// </summary>
        public void OnSessionLoginOk()
        {
            this.Enabled = false;
        }

        /// <summary>
        /// Clears both tabs and the paging labels and disables the control, so no data from the old
        /// session remains on screen.
        /// </summary>
        public void onSessionDisconnect()
        {
            ClearServerInfo();
            ClearBWListConfigInfo();
            ClearInterfaceData_SearchBWList();
            ClearInterfaceData_AddBWList();
            this.Enabled = false;
        }
        #endregion

        #region 显示获取到的中心服务器信息
        public void ShowCentralServerInfo(GARNEMEX_SessionInfo info)
        {
            tbxServerID.Text = info.szServerID;
            tbxServerName.Text = info.szServerName;
            tbxServerVersion.Text = info.szServerVersion;
        }

        public void OnGetBWListConfigInfo(GARNEMEX_CMSCFG_BWList_Info info)
        {
            // The server value is used as the combo index directly, e.g. 2 selects the white-list
            // item; the combo has only three items (0 to 2).
            cbxEnableBWList.SelectedIndex = info.bEnableBW;
        }

        /// <summary>
        /// Sends the combo's index as bEnableBW for the CMS ID reported by the left panel, encoded
        /// as UTF-8 bytes. The struct is first copied into unmanaged memory sized to the struct.
        /// </summary>
        private void setBWListConfigInfo()
        {
            if (m_globalParam == null
                || m_globalParam.garnemexSession == null
                || m_globalParam.garnemexSession.DefaultSession == null
                || m_globalParam.globalPage == null
                || m_globalParam.globalPage.centralServerManagerLeft == null)
            {
                return;
            }

            GARNEMEX_CMSCFG_BWList_Info info = new GARNEMEX_CMSCFG_BWList_Info();
            info.bEnableBW = cbxEnableBWList.SelectedIndex;
            IntPtr sendBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Info)));
            Marshal.StructureToPtr(info, sendBuffer, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_setBWListConfigInfo(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(m_globalParam.globalPage.centralServerManagerLeft.GetCMSID()),
                sendBuffer)))
            {
                Marshal.FreeHGlobal(sendBuffer);
            }

        }

        #endregion

        #region  显示获取的白名单列表
        public void ClearBWListPageRecords()
        {
            dgvSearchBWList.Rows.Clear();
        }

        /// <summary>
        /// 设置页数
        /// </summary>
        private int setCountPage()
        {
            // Ceiling division of the total by the page size. Example: 300 records at 128 per page
            // gives 2 + 1 = 3 pages; 256 gives exactly 2; 0 is raised to 1 so the label never
            // shows zero pages.
            int countPage = m_RecordCache.iTotal / m_itemsPerPage + (m_RecordCache.iTotal % m_itemsPerPage == 0 ? 0 : 1);
            if (countPage == 0)
            {
                countPage = 1;
            }

            // After deletions shrink the total, the current page is pulled back to the last page
            // that still exists.
            if (m_currentPage > countPage)
            {
                m_currentPage = countPage;
                label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页")
                    + ":" + m_currentPage.ToString();
            }
            label_TotalPage.Text = MultiLanguage.ConvertString("FormMessageManager", "TotalPage", "总页数")
                    + ":" + countPage.ToString();

            return countPage;
        }

        public void resetPageNumber()
        {
            m_currentPage = 1;
            label_TotalPage.Text = MultiLanguage.ConvertString("FormMessageManager", "TotalPage", "总页数") + ":1";
            label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页") + ":" + m_currentPage.ToString();
        }

        /// <summary>
        /// Maps the search radios to the filter type: 0 all, 1 black, 2 white; 0 is also the
        /// fallback when no radio is checked.
        /// </summary>
        private int getSearchBWListType()
        {
            if (rdbSearchAll.Checked)
            {
                return 0;
            }
            else if (rdbSearchBalckList.Checked)
            {
                return 1;
            }
            else if (rdbSearchWhiteList.Checked)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// 搜索黑白名单
        /// </summary>
        public void firstSearchBWList()
        {
            // A new search empties the grid, goes back to page 1 and drops all cached chunks, so
            // that records of the old query are never mixed into the new one.
            ClearBWListPageRecords();

            resetPageNumber();

            if (m_RecordCache != null)
            {
                m_RecordCache.clear();
            }

            GARNEMEX_CMSCFG_BWList_Filter filter;
            filter = new GARNEMEX_CMSCFG_BWList_Filter();
            filter.iPosition = 0;
            // 128 matches both m_itemsPerPage and the cache's onceSearchCount, so the first reply
            // fills exactly page 1.
            filter.iCount = 128;
            filter.iBWType = getSearchBWListType();

            searchBWList(filter);
        }

        /// <summary>
        /// 搜索黑白名单
        /// </summary>
        private void searchBWList(GARNEMEX_CMSCFG_BWList_Filter filter)
        {
            // Returns as soon as the request is handed over; the records arrive later through
            // OnGetBWList. Called both directly and through RecordCache's m_searchRecords
            // delegate.
            if (m_globalParam == null
                || m_globalParam.garnemexSession == null
                || m_globalParam.garnemexSession.DefaultSession == null
                || m_globalParam.globalPage == null
                || m_globalParam.globalPage.centralServerManagerLeft == null)
            {
                return;
            }

            GARNEMEX_CMSCFG_BWList_Filter SendBWListFilter;
            SendBWListFilter = new GARNEMEX_CMSCFG_BWList_Filter();
            SendBWListFilter = filter;

            // The filter is copied into unmanaged memory sized to the filter struct before the
            // call.
            IntPtr sendBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Filter)));
            Marshal.StructureToPtr(SendBWListFilter, sendBuffer, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_getBWList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(m_globalParam.globalPage.centralServerManagerLeft.GetCMSID()),
                sendBuffer)))
            {
                Marshal.FreeHGlobal(sendBuffer);
            }
        }

        /// <summary>
        /// Refreshes both page labels even when list is null, then adds one row per item that
        /// matches the selected radio.
        /// </summary>
        private void displayBWList(ArrayList list)
        {
            int countPage = setCountPage();
            label_CurrentPage.Text = MultiLanguage.ConvertString("FormMessageManager", "CurrentPage", "当前页")
                + ":" + m_currentPage.ToString();

            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                Pu pu = null;
                GARNEMEX_CMSCFG_BWList_Item bwItem = (GARNEMEX_CMSCFG_BWList_Item)(list[i]);

                // Besides the type already sent to the server, items are filtered here by bBlack
                // (1 black, 0 white), so switching radios and then paging hides rows of the other
                // type.
                if ((rdbSearchBalckList.Checked == true) && (bwItem.bBlack != 1))
                {
                    continue;
                }
                if ((rdbSearchWhiteList.Checked == true) && (bwItem.bBlack != 0))
                {
                    continue;
                }

                if (m_globalParam != null && m_globalParam.garnemexSession != null)
                {
                    // Looks up the ID in the default session; when getPu finds a match, its Name
                    // fills the name column, otherwise the ID is repeated there.
                    pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, bwItem.szObjID);
                }

                DataGridViewRow dgvr = new DataGridViewRow();
                DataGridViewTextBoxCell textCellTargetName = new DataGridViewTextBoxCell();
                if (pu != null)
                {
                    textCellTargetName.Value = pu.Name;
                }
                else
                {
                    textCellTargetName.Value = bwItem.szObjID;
                }

                DataGridViewTextBoxCell textCellTargetID = new DataGridViewTextBoxCell();
                textCellTargetID.Value = bwItem.szObjID;

                DataGridViewTextBoxCell textCellBWType = new DataGridViewTextBoxCell();
                // Any bBlack value other than 0 or 1 leaves the type cell empty.
                if (1 == bwItem.bBlack)
                {
                    textCellBWType.Value = m_strBList;
                }
                else if (0 == bwItem.bBlack)
                {
                    textCellBWType.Value = m_strWList;
                }

                DataGridViewLinkCell linkDeleteCell = new DataGridViewLinkCell();
                linkDeleteCell.Value = m_strDelete;

                dgvr.Cells.AddRange(new DataGridViewCell[] { textCellTargetName, textCellTargetID, textCellBWType, linkDeleteCell });
                // The row keeps the whole item so the delete link can send it back to the server
                // unchanged.
                dgvr.Tag = bwItem;
                dgvSearchBWList.Rows.Add(dgvr);
            }
        }
        #endregion

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            firstSearchBWList();
        }

        /// <summary>
        /// Handles the search reply: the chunk is cached, then the current page is shown from the
        /// cache. Example: page 3 asks for position (3-1)*128 = 256, count 128.
        /// </summary>
        public void OnGetBWList(GARNEMEX_CMSCFG_BWList bwList, ArrayList list)
        {
            m_RecordCache.OnGetSearchResult(bwList, list);
            m_RecordCache.show((m_currentPage - 1) * m_itemsPerPage, m_itemsPerPage);

            // A reply with no items shows an error box; the grid was already refreshed by show
            // above.
            if (0 == bwList.iCount)
            {
                string strError = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strError), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            }
        }

        /// <summary>
        /// Packs the items back to back into one unmanaged block and points the list struct's pList
        /// at it. It returns false when a required reference is missing, the list is empty or the
        /// adapter call fails.
        /// </summary>
        private bool deleteBWList(ArrayList list)
        {
            if (m_globalParam == null
                || m_globalParam.garnemexSession == null
                || m_globalParam.garnemexSession.DefaultSession == null
                || m_globalParam.globalPage == null
                || m_globalParam.globalPage.centralServerManagerLeft == null)
            {
                return false;
            }

            if (list == null || list.Count == 0)
            {
                return false;
            }

            GARNEMEX_CMSCFG_BWList bwList = new GARNEMEX_CMSCFG_BWList();
            bwList.iCount = list.Count;
            IntPtr listBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList)));
            IntPtr itemBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)) * list.Count);
            IntPtr temp = itemBuffer;
            foreach (GARNEMEX_CMSCFG_BWList_Item item in list)
            {
                Marshal.StructureToPtr(item, temp, false);
                // Steps the write pointer by one item size, so item n sits at itemBuffer + n *
                // size.
                temp = (IntPtr)(temp.ToInt64() + Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)));
            }
            bwList.pList = itemBuffer;
            Marshal.StructureToPtr(bwList, listBuffer, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_deleteBWList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(m_globalParam.globalPage.centralServerManagerLeft.GetCMSID()),
                listBuffer)))
            {
                Marshal.FreeHGlobal(itemBuffer);
                Marshal.FreeHGlobal(listBuffer);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 响应对搜索框表格的操作
        /// </summary>
        private void dgvSearchBWList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the delete link column in a real row (RowIndex >= 0, not the header)
            // act.
            if (dgvSearchBWList.Columns[e.ColumnIndex].Name.Equals("ColumnDelete") && e.RowIndex >= 0)
            {
                DataGridViewRow dataGridViewRow = dgvSearchBWList.Rows[e.RowIndex];
                if (dataGridViewRow != null)
                {
                    if (dataGridViewRow.Tag != null)
                    {
                        GARNEMEX_CMSCFG_BWList_Item item = (GARNEMEX_CMSCFG_BWList_Item)dataGridViewRow.Tag;
                        ArrayList list = new ArrayList();
                        list.Add(item);
                        // The cache and the grid change only after the adapter accepts the delete
                        // request.
                        if (deleteBWList(list))
                        {
                            m_RecordCache.DeleteOneRecord(item.iBWID);
                            dgvSearchBWList.Rows.RemoveAt(e.RowIndex);
                            // When the page becomes empty, a later page would otherwise stay
                            // hidden, so the page is reloaded.
                            if (0 == dgvSearchBWList.Rows.Count)
                            {
                                if (m_currentPage <= 1)
                                {
                                    // On the first page, setCountPage refreshes the total-page
                                    // label after the deletion, and the page is refilled from the
                                    // cache, which may request a new chunk.
                                    if (m_currentPage > setCountPage())
                                    {
                                        return;
                                    }
                                    ClearBWListPageRecords();
                                    m_RecordCache.show(((m_currentPage - 1) * m_itemsPerPage), m_itemsPerPage);
                                }
                                else
                                {
                                    // On a later page the previous page is loaded instead.
                                    button_Prev_Click(null, null);
                                }
                            }
                            
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Each navigation button sets m_currentPage, clears the grid and asks the cache for
        /// (page-1)*128 onward; a cache miss fills the grid only when the server replies.
        /// </summary>
        private void button_Frist_Click(object sender, EventArgs e)
        {
            if (1 == m_currentPage)
            {
                return;
            }
            m_currentPage = 1;
            ClearBWListPageRecords();
            m_RecordCache.show(((m_currentPage - 1) * m_itemsPerPage), m_itemsPerPage);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            // The first page cannot go back, so nothing is cleared or requested.
            if (m_currentPage <= 1)
            {
                return;
            }
            m_currentPage--;
            ClearBWListPageRecords();
            m_RecordCache.show(((m_currentPage - 1) * m_itemsPerPage), m_itemsPerPage);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            // setCountPage also refreshes the total label, so the upper limit reflects deletions
            // made since the last search.
            if (m_currentPage >= setCountPage())
            {
                return;
            }
            m_currentPage++;
            ClearBWListPageRecords();
            m_RecordCache.show(((m_currentPage - 1) * m_itemsPerPage), m_itemsPerPage);
        }

        private void button_Last_Click(object sender, EventArgs e)
        {
            // Jumps to the computed last page; e.g. 300 records go to page 3 at position 256,
            // which holds 44 records.
            int totalCount = setCountPage();
            if (totalCount == m_currentPage)
            {
                return;
            }
            m_currentPage = totalCount;
            ClearBWListPageRecords();
            m_RecordCache.show(((m_currentPage - 1) * m_itemsPerPage), m_itemsPerPage);
        }

        /// <summary>
        /// The radios are read by getSearchBWListType at the next search and by displayBWList on
        /// every page shown, so changing one alone does not refresh the grid.
        /// </summary>
        private void rdbBWListDisplay_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region 保存黑白名单相关

        private void buttonApplication_Click(object sender, EventArgs e)
        {

            // Apply acts only while the black/white list tab is selected; it sends the enable mode
            // first and then starts the first batch of additions.
            if (tabControlCentralServer.SelectedTab == tabPageBlackWhiteList)
            {
                setBWListConfigInfo();
                startAddBWList();
            }

        }

        public int BWListStartIndex
        {
            set { m_bwListStartIndex = value; }
            get { return m_bwListStartIndex; }
        }

        public ArrayList BWListArray
        {
            set { m_bwListArray = value; }
            get { return m_bwListArray; }
        }

        /// <summary>
        /// Takes the next slice of at most 128 items and moves the start index past it. Example:
        /// 300 items give 0-127, 128-255, then 256-299 (44 items); once all are taken, an empty
        /// list is returned.
        /// </summary>
        private ArrayList getOnceCommandNeedAddBWList()
        {
            ArrayList list = new ArrayList();
            if (BWListStartIndex < BWListArray.Count)
            {
                if ((BWListStartIndex + 128) <= BWListArray.Count)
                {
                    list = BWListArray.GetRange(BWListStartIndex, 128);
                    BWListStartIndex += 128;
                }
                else
                {
                    list = BWListArray.GetRange(BWListStartIndex, BWListArray.Count - BWListStartIndex);
                    BWListStartIndex = BWListArray.Count;
                }

            }
            return list;
        }

        /// <summary>
        /// Rebuilds the pending list from the Tag of every row in the add grid and resets the
        /// index, so pressing Apply again resends the whole grid.
        /// </summary>
        private void startAddBWList()
        {
            if (BWListArray != null)
            {
                BWListArray.Clear();
            }
            BWListArray = new ArrayList();
            BWListStartIndex = 0;

            for (int i = 0; i < dgvAddBWList.Rows.Count; i++)
            {
                DataGridViewRow dataGridViewRow = dgvAddBWList.Rows[i];
                if (dataGridViewRow != null)
                {
                    if (dataGridViewRow.Tag != null)
                    {
                        BWListArray.Add((GARNEMEX_CMSCFG_BWList_Item)dataGridViewRow.Tag);
                    }
                }
            }

            addBWList();
        }

        /// <summary>
        /// Sends one batch packed the same way as in deleteBWList. It returns false, and no request
        /// goes out, when a reference is missing or no items remain.
        /// </summary>
        private bool addBWList()
        {
            if (m_globalParam == null
                || m_globalParam.garnemexSession == null
                || m_globalParam.garnemexSession.DefaultSession == null
                || m_globalParam.globalPage == null
                || m_globalParam.globalPage.centralServerManagerLeft == null)
            {
                return false;
            }

            ArrayList list = getOnceCommandNeedAddBWList();
            if (list == null || list.Count == 0)
            {
                return false;
            }

            GARNEMEX_CMSCFG_BWList bwList = new GARNEMEX_CMSCFG_BWList();
            IntPtr listBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList)));
            IntPtr itemBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)) * list.Count);
            IntPtr temp = itemBuffer;
            foreach (GARNEMEX_CMSCFG_BWList_Item item in list)
            {
                Marshal.StructureToPtr(item, temp, false);
                temp = (IntPtr)(temp.ToInt64() + Marshal.SizeOf(typeof(GARNEMEX_CMSCFG_BWList_Item)));
            }
            // iCount tells the receiver how many items follow pList in the block.
            bwList.iCount = list.Count;
            bwList.pList = itemBuffer;
            Marshal.StructureToPtr(bwList, listBuffer, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_addBWList(
                m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(m_globalParam.globalPage.centralServerManagerLeft.GetCMSID()),
                listBuffer)))
            {
                Marshal.FreeHGlobal(itemBuffer);
                Marshal.FreeHGlobal(listBuffer);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called when a batch reply arrives. An item whose iBWID is below 1 counts as failed, and
        /// the failure count is shown only if it is above zero.
        /// </summary>
        public void OnAddBWList(GARNEMEX_CMSCFG_BWList bwList, ArrayList list)
        {
            int nCount = 0;
            foreach (GARNEMEX_CMSCFG_BWList_Item item in list)
            {
                if (item.iBWID < 1)
                {
                    nCount++;
                }
            }
            string strInfo = MultiLanguage.ConvertString("CentralServer_Info", "strBWListAddFailCount", "黑白名单添加失败数为") + nCount;
            if (nCount > 0 && m_globalParam != null && m_globalParam.cuToInterface != null)
            {
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strInfo), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            }

            // Sends the next batch while items remain. After the last batch the add grid and ID
            // box are cleared, including rows whose items failed.
            if (BWListStartIndex < BWListArray.Count)
            {
                addBWList();
            }
            else
            {
                ClearInterfaceData_AddBWList();
            }
        }
        #endregion

        #region  添加到黑白名单
        /// <summary>
        /// A duplicate must match both the ID and the type, so the same ID can be staged once as
        /// black and once as white.
        /// </summary>
        private bool rowIsExistInDGV(string puID, int bBlack)
        {
            if (dgvAddBWList != null && dgvAddBWList.Rows != null)
            {
                for (int i = 0; i < dgvAddBWList.Rows.Count; i++)
                {
                    DataGridViewRow dataGridViewRow = dgvAddBWList.Rows[i];
                    if (dataGridViewRow != null)
                    {
                        if (dataGridViewRow.Tag != null)
                        {
                            GARNEMEX_CMSCFG_BWList_Item item = (GARNEMEX_CMSCFG_BWList_Item)dataGridViewRow.Tag;
                            if (item.szObjID.Equals(puID) && item.bBlack == bBlack)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rejects an empty ID, any type other than 0 or 1, and an exact duplicate; Excel import
        /// and the manual button both go through here.
        /// </summary>
        public void AddBWListToDGV(string puID, int bBlack)
        {
            if (string.IsNullOrEmpty(puID))
            {
                return;
            }

            if (1 != bBlack && 0 != bBlack)
            {
                return;
            }

            if (rowIsExistInDGV(puID, bBlack))
            {
                return;
            }

            GARNEMEX_CMSCFG_BWList_Item item = new GARNEMEX_CMSCFG_BWList_Item();
            item.bBlack = bBlack;
            item.iObjType = 1;//设备
            item.szObjID = puID;

            DataGridViewRow dgvr = new DataGridViewRow();

            DataGridViewTextBoxCell textCellPUID = new DataGridViewTextBoxCell();
            textCellPUID.Value = item.szObjID;

            DataGridViewTextBoxCell textCellBWType = new DataGridViewTextBoxCell();
            string strBWType_UseDefaultLanguage = string.Empty;
            if (1 == item.bBlack)
            {
                strBWType_UseDefaultLanguage = m_strBList;
            }
            else if (0 == item.bBlack)
            {
                strBWType_UseDefaultLanguage = m_strWList;
            }
            // The type cell shows the number followed by the localized name, e.g. "1 (黑名单)" with
            // the default strings.
            textCellBWType.Value = item.bBlack + " (" + strBWType_UseDefaultLanguage + ")";
            
            DataGridViewLinkCell linkDeleteCell = new DataGridViewLinkCell();
            linkDeleteCell.Value = m_strDelete;

            dgvr.Cells.AddRange(new DataGridViewCell[] { textCellPUID, textCellBWType, linkDeleteCell });
            dgvr.Tag = item;
            dgvAddBWList.Rows.Add(dgvr);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // With no message target the empty ID falls through, and AddBWListToDGV then rejects
            // it.
            if (string.IsNullOrEmpty(tbxPUID.Text))
            {
                if (m_globalParam != null && m_globalParam.cuToInterface != null)
                {
                    string strError = MultiLanguage.ConvertString("CentralServer_Info", "strPUIDNotNull", "设备ID不能为空");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strError), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                    return;
                }
            }

            // The radios are exclusive, so at most one of the two adds runs.
            if (rdbtBList.Checked)
            {
                AddBWListToDGV(tbxPUID.Text, 1);
            }
            if (rdbtWList.Checked)
            {
                AddBWListToDGV(tbxPUID.Text, 0);
            }
        }

        private void btnAddByPUList_Click(object sender, EventArgs e)
        {
            // On OK the dialog's own AddBWListToDGV is called; the dialog is disposed whichever
            // button closed it.
            FormAddBWListByPUList formAdd = new FormAddBWListByPUList(m_globalParam);
            if (formAdd.ShowDialog() == DialogResult.OK)
            {
                formAdd.AddBWListToDGV();
            }

            formAdd.Dispose();
            formAdd = null;
        }

        public void ExcelToDGV(string filePath)
        {
            FileStream fileStream = null;
            NPOI.SS.UserModel.IWorkbook workbook = null;
            try
            {
                using (fileStream = File.OpenRead(filePath))
                {
                    // ".xlsx" is tested first because ".xls" is also found inside ".xlsx"; a path
                    // with neither leaves workbook null and nothing is imported.
                    if (filePath.IndexOf(".xlsx") > 0) // 2007版本  
                    {
                        workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fileStream);
                    }
                    else if (filePath.IndexOf(".xls") > 0) // 2003版本  
                    {
                        workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fileStream);
                    }

                    if (workbook != null)
                    {
                        // Only the first sheet is read.
                        NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);//读取对应的第一个工作簿   
                        if (sheet != null)
                        {
                            int rowCount = sheet.LastRowNum;//总行数  
                            if (rowCount > 0)
                            {
                                // LastRowNum is a zero-based index, so <= reaches the last row;
                                // starting at 1 skips row 0 as a header.
                                for (int i = 1; i <= rowCount; i++)
                                {
                                    NPOI.SS.UserModel.IRow row = sheet.GetRow(i);//读取当前行数据   
                                    if (row != null)
                                    {
                                        // Needs the ID as a text cell in column 0 and the type as
                                        // a numeric cell in column 1; other rows are skipped
                                        // without a message.
                                        if (row.Cells.Count >= 2)
                                        {
                                            NPOI.SS.UserModel.ICell cell = row.GetCell(0);
                                            if ((cell != null) && (cell.CellType == NPOI.SS.UserModel.CellType.String))
                                            {
                                                if (cell.StringCellValue != null)
                                                {
                                                    string strID = cell.StringCellValue;
                                                    cell = row.GetCell(1);
                                                    if ((cell != null) && (cell.CellType == NPOI.SS.UserModel.CellType.Numeric))
                                                    {
                                                        // The cast truncates, e.g. 1.7 becomes 1; types
                                                        // other than 0 or 1 are dropped by AddBWListToDGV.
                                                        int iType = (int)cell.NumericCellValue;
                                                        AddBWListToDGV(strID, iType);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(System.Exception)
            {
                // Rows added before the exception stay in the grid; the failure message does not
                // say how far the import got.
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                string strError = MultiLanguage.ConvertString("CentralServer_Info", "strExcelImportFailed", "从Excel表格导入黑白名单失败");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(strError), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            }
        }

        private void btnAddByExcel_Click(object sender, EventArgs e)
        {
            // Single selection limited to .xls and .xlsx files; cancelling the dialog does
            // nothing.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Multiselect = false;
            openFile.Title = "Choose file";
            openFile.Filter = "Excel 工作簿(xls,xlsx)|*.xls;*.xlsx;";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(openFile.FileName))
                {
                    return;
                }
                ExcelToDGV(openFile.FileName);
            }
        }

        private void dgvAddBWList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Removes only the staged row; nothing is sent to the server until Apply.
            if (dgvAddBWList.Columns[e.ColumnIndex].Name.Equals("clmDelete") && e.RowIndex >= 0)
            {
                dgvAddBWList.Rows.RemoveAt(e.RowIndex);
            }
        }

        #endregion

        private void CentralServer_Info_Load(object sender, EventArgs e)
        {
            // These strings must be set before cbxEnableBWList_AddItem and before any grid rows
            // are built, since both read them.
            m_strBList = MultiLanguage.ConvertString("CentralServer_Info", "strBlacklist", "黑名单");
            m_strWList = MultiLanguage.ConvertString("CentralServer_Info", "strWhitelist", "白名单");
            m_strDelete = MultiLanguage.ConvertString("CentralServer_Info", "strDelete", "删除");
            ColumnTargetName.HeaderText = MultiLanguage.ConvertString("CentralServer_Info", "ColumnTargetName", "目标名称");
            ColumnTargetID.HeaderText = MultiLanguage.ConvertString("CentralServer_Info", "ColumnTargetID", "目标ID");
            ColumnBWListType.HeaderText = MultiLanguage.ConvertString("CentralServer_Info", "ColumnBWListType", "黑白名单类型");
            clmTargetID.HeaderText = MultiLanguage.ConvertString("CentralServer_Info", "ColumnTargetID", "目标ID");
            clmBWListType.HeaderText = MultiLanguage.ConvertString("CentralServer_Info", "ColumnBWListType", "黑白名单类型");
            cbxEnableBWList_AddItem();
            ChangeLanguage();
        }

        //修改界面语言显示
        public virtual void ChangeLanguage()
        {
            // Re-reads the localized texts and fonts for every control on this control.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

    }

}
